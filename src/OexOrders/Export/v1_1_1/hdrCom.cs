/*
 * Builds a communication entry element. GetXmlRepresentation maps the Type enum to a three-letter
 * code, and iCreateHdrComElement wraps that code and the given content as vComType and vComValue
 * children. The content is passed through without checks.
 */
using System;
using System.Xml;

using RenraDex.Logging;

using StrTxt = RenraDex.Properties.Resources; // abbreviation for ressource text

namespace RenraDex.OexOrders.Export.v1_1_1
{
  internal class hdrCom
  {
  #region fields

    static private readonly NLog.Logger m_log;

    private OexProperties   m_oexprops;
    private XmlDocument     m_xmldoc;

  #endregion // fields


  #region private constants

    /// <summary>
    /// Used as the tag name of the element built by iCreateHdrComElement.
    /// </summary>
    private const String    c_CLASSNAME   = "hdrCom";

  #endregion // private constants


  #region pubic enums

    // Type: Communication data type format
    //  Number of Types: 5
    //  As OEX defined: OEX_TABLE08_DE
    internal enum Type  : int {
      /// <summary>
      /// Each of the five members maps to one code in the switch of GetXmlRepresentation.
      /// </summary>
      Telephone   = 0
      , FAX       = 1
      , Mobile    = 2
      , WWW       = 3
      , EMail     = 4
    };

  #endregion // pubic enums


  #region constructor and destructor

    static hdrCom()
      {
        m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
      }


    public hdrCom(XmlDocument p_xmldoc, OexProperties p_oexprops)
      {
        m_log.Trace("Enter.");

        m_xmldoc   = p_xmldoc;
        m_oexprops = p_oexprops;

        m_log.Trace("Leave.");
      }

  #endregion // constructor and destructor


  #region public methods

    // Create a communication entry.
    public XmlElement GetXmlRepresentation(Type p_type, String p_content)
      {
        m_log.Trace("Enter.");

        String    tstr;

        switch (p_type)
          {
          case Type.Telephone   : tstr = "TEL"; break;
          case Type.FAX         : tstr = "FAX"; break;
          case Type.Mobile      : tstr = "MOB"; break;
          case Type.WWW         : tstr = "WWW"; break;
          case Type.EMail       : tstr = "EMA"; break;
          // A value outside the five members, such as (Type)7, throws ArgumentException naming
          // p_type.
          default: throw new ArgumentException(String.Format (StrTxt.Generic_ExMsgUnknownEnumValue, p_type.ToString()), "p_type");
          }

        XmlElement retelem = iCreateHdrComElement(tstr, p_content);

        m_log.Trace("Leave.");
        return retelem;
      }

  #endregion // public methods


  #region private methods

    private XmlElement iCreateHdrComElement(String p_typstr, String p_content)
      {
        m_log.Trace("Enter.");

        // vComType is appended before vComValue, which fixes their order in the output.
        XmlElement retelem = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);
        XmlElement subelem = Helper.CreateNewXmlElement(m_xmldoc, "vComType", p_typstr);
        retelem.AppendChild(subelem);
        subelem = Helper.CreateNewXmlElement(m_xmldoc, "vComValue", p_content);
        retelem.AppendChild(subelem);

        m_log.Trace("Leave.");
        return retelem;
      }

  #endregion // private methods
  }
}
