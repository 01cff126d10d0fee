using System;
using EAICOM;

namespace RenraDex.OexOrders.ProjectData
{
  /// <summary>
  /// Projekt-Daten vom Kunden
  /// </summary>
  abstract class tmpCustomDataBase
  {
    /// <summary>
    /// Typ-Name von OEX-Base
    /// </summary>
    public abstract string TypeName { get; }
    /// <summary>
    /// Typ-Version von OEX-Base
    /// </summary>
    public abstract string TypeVersion { get; }
    /// <summary>
    /// TypeLogo
    /// </summary>
    public abstract System.Drawing.Image Logo { get;}
    /// <summary>
    /// Speichern der CustumData
    /// </summary>
    /// <param name="p_node"></param>
    /// <returns></returns>
    public abstract DomNode ToBskXml( DomNode p_node );
    /// <summary>
    /// Laden der CustumData
    /// </summary>
    /// <param name="p_node"></param>
    public abstract void FromBskXml( DomNode p_node );
  }
}
