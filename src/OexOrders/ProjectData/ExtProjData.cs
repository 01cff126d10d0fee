using System;
using EAICOM;
using RALVOTIAServer;

namespace RenraDex.OexOrders.ProjectData
{
  /// <summary>
  /// Die Erweiterungs-ProjektDaten - speichert den Typ und die Data in der Projektdatei
  /// </summary>
  class ExtProjData
  {
    /// <summary>
    /// Die OEX-Base Projektdaten
    /// </summary>
    RALVOTIAServer.Application m_serverapp;
   
    /// <summary>
    /// Die aktuellen OEX-Base-Adress-Daten
    /// </summary>
    tmpAddresses m_addresses;
    /// <summary>
    /// Die aktuellen OEX-Base-Vendor-Daten
    /// </summary>
    tmpVendors m_vendors;
    /// <summary>
    /// Die aktuellen OEX-Base-Allgemeinen-Daten
    /// </summary>
    tmpGeneral m_general;
    /// <summary>
    /// Die aktuellen OEX-Base-Referenz-Daten
    /// </summary>
    tmpReferences m_references;

    /// <summary>
    /// Die aktuell Kunden-Projekt-DatenSpeicherung
    /// </summary>
    tmpCustomDataBase m_customdata;
    
    /// <summary>
    /// Xml-Stuktur
    /// 
    /// .) Die OEX-Datentypen
    /// .) Alle Projekttypen   | Meine OEX-BASE Projektdaten | m_vendors
    /// .) Dieser OEX-Projekty | Meine OEX-BASE Projektdaten | m_addresses
    /// .) Dieser OEX-Projekty | Meine OEX-BASE Projektdaten | m_references
    /// .) Dieser OEX-Projekty | Meine OEX-BASE Projektdaten | m_general
    /// .) Dieser Kundenprojekt| Meine Kundendaten           | m_customdata
    /// </summary>
    const string c_ROOT_TAGNAME = "ECOM-OEX";
    /// <summary>
    /// Every extended-data element carries this tag; the Type and Version attributes tell the
    /// standard block apart from each customer block under the same root.
    /// </summary>
    const string c_THISTAGNAME = "ExtendedProjData";
    const string c_ATTR_TYPE_NAME = "Type";
    const string c_ATTR_TYPE_VALUE = "StandardOEX";
    const string c_ATTR_VERS_NAME = "Version";
    /// <summary>
    /// Loading only matches nodes with exactly this version, so changing it makes blocks saved
    /// under the old value invisible to LoadFromBskProjXml, and a store then appends a second block
    /// instead of replacing the old one.
    /// </summary>
    const string c_ATTR_VERS_VALUE = "6";


    #region Properties

    /// <summary>
    /// Die aktuellen OEX-Base-Adress-Daten
    /// </summary>
    internal tmpAddresses Addresses
    {
      get
      {
        return m_addresses;
      }
    }

    /// <summary>
    /// Die aktuellen OEX-Base-Vendor-Daten
    /// </summary>
    internal tmpVendors Vendors
    {
      get
      {
        return m_vendors;
      }
    }

    /// <summary>
    /// Die aktuellen OEX-Base-Allgemeinen-Daten
    /// </summary>
    internal tmpGeneral General
    {
      get
      {
        return m_general;
      }
    }

    /// <summary>
    /// Die aktuellen OEX-Base-Referenz-Daten
    /// </summary>
    internal tmpReferences References
    {
      get
      {
        return m_references;
      }
    }

    /// <summary>
    /// Die aktuell Kunden-Projekt-DatenSpeicherung
    /// </summary>
    internal tmpCustomDataBase CustomData
    {
      get
      {
        return m_customdata;
      }
      set
      {
        m_customdata = value;
      }
    }
    #endregion

    /// <summary>
    /// ExtendedProjData die Erweiterungs-ProjektDaten - hält die aktuellen Projekt-Daten im Speicher
    /// </summary>
    /// <param name="p_serverapp">Die Serverapp von OEX-Base</param>
    public ExtProjData(RALVOTIAServer.Application p_serverapp)
    {
      //Erst alles initialisieren
      m_serverapp = p_serverapp;
      // The sub-objects are created before loading so the properties are never null, even when the
      // project holds no matching node and they keep their defaults.
      m_addresses = new tmpAddresses();
      m_vendors = new tmpVendors();
      m_general = new tmpGeneral();
      m_references = new tmpReferences();
      // Custom data stays null here; it is only written by StoreInBskProjXml once something sets
      // CustomData.
      m_customdata = null;
      //Dann Daten holen
      LoadFromBskProjXml();
    }

    /// <summary>
    /// Läd die OEX-Base-Informationen aus dem OEX-Base-Projecty aus der Projektdatei
    /// </summary>
    public void LoadFromBskProjXml()
    {
      // The application data under the root tag is fetched on every call, so the current project
      // at call time is the one read.
      DomNode rootnode = (DomNode)( (EAICOM.ProjectSettings2)( (EAICOM._ProjectManager)m_serverapp.ProjectManager ).CurrentProject.ProjectSettings ).GetAppData( c_ROOT_TAGNAME );
      // Only the standard type and current version are matched; custom blocks under the same tag
      // are skipped because their Type attribute differs.
      DomNode node = iFindExtProjDataNode( rootnode, c_ATTR_TYPE_VALUE, c_ATTR_VERS_VALUE );
      if( null != node )
      {
        // Each part looks up its own child element, so a missing child leaves that part's defaults
        // in place rather than failing the whole load.
        General.FromBskXml( node );
        Vendors.FromBskXml( node );
        Addresses.FromBskXml( node );
        References.FromBskXml( node );

        //Nicht Customdata Load !!! Sonder im CoreProzess
      }

      // The customization is read here but its value is not used in this method.
      OexCustomization customization = OexProperties.Customization;
    }

    /// <summary>
    /// Find the extended project data node with the given type and version
    /// </summary>
    /// <param name="p_rootnode">The root node</param>
    /// <param name="p_type">The type</param>
    /// <param name="p_version">The version</param>
    /// <returns>The matching node or null</returns>
    private DomNode iFindExtProjDataNode( DomNode p_rootnode, string p_type, string p_version )
    {
      // A missing root or a null type or version yields null, which callers treat as "no stored
      // data".
      if( null == p_rootnode || null == p_type || null == p_version )
      {
        return null;
      }
      // The first child whose tag, Type and Version all match wins; any later duplicates are
      // ignored.
      return BskXmlHelper.FindFirstChildElementByTagName( p_rootnode, c_THISTAGNAME, c_ATTR_TYPE_NAME, p_type, c_ATTR_VERS_NAME, p_version ) as DomNode;
    }

    /// <summary>
    /// Speichert die OEX-Base-Informationen im OEX-Base-Projecty in der Projektdatei
    /// </summary>
    internal void StoreInBskProjXml()
    {
      // Holen OEX-Host-Projektxml
      DomNode rootnode = (DomNode)((EAICOM.ProjectSettings2)((EAICOM._ProjectManager)m_serverapp.ProjectManager).CurrentProject.ProjectSettings).GetAppData(c_ROOT_TAGNAME);
      // New nodes must come from the document that owns the root, or they could not be inserted
      // under it.
      DomDocument doc = rootnode.OwnerDocument;

      DomElement newelem = doc.CreateElement(c_THISTAGNAME);
      newelem.SetAttribute(c_ATTR_TYPE_NAME, c_ATTR_TYPE_VALUE);
      newelem.SetAttribute(c_ATTR_VERS_NAME, c_ATTR_VERS_VALUE);
      DomNode newnode = newelem as DomNode;
      // The child order General, Vendors, Addresses, References is the order the block is written
      // in; loading finds each part by tag name, so reading does not rely on it.
      newnode.AppendChild(General.ToBskXml(doc));
      newnode.AppendChild(Vendors.ToBskXml(doc));
      newnode.AppendChild(Addresses.ToBskXml(doc));
      newnode.AppendChild(References.ToBskXml(doc));

      // Replacing the existing node in place keeps one standard block per version instead of
      // growing the project file on each save.
      DomNode oldnode = iFindExtProjDataNode(rootnode, c_ATTR_TYPE_VALUE, c_ATTR_VERS_VALUE );
      if( null != oldnode )
      {
        rootnode.ReplaceChild( newnode, oldnode );
      }
      else
      {
        rootnode.AppendChild(newnode);
      }

      // With no custom data set, any custom block already in the project is left unchanged.
      if( null != m_customdata )
      {
        DomElement customelem = doc.CreateElement( c_THISTAGNAME );
        customelem.SetAttribute( c_ATTR_TYPE_NAME, m_customdata.TypeName );
        customelem.SetAttribute( c_ATTR_VERS_NAME, m_customdata.TypeVersion );
        DomNode customnode = customelem as DomNode;
        // The custom object fills the prepared element itself and also supplies the Type and
        // Version used to find its earlier copy.
        m_customdata.ToBskXml( customnode );

        DomNode oldcustomnode = iFindExtProjDataNode( rootnode, m_customdata.TypeName, m_customdata.TypeVersion );
        if( null != oldcustomnode )
        {
          rootnode.ReplaceChild( customnode, oldcustomnode );
        }
        else
        {
          rootnode.AppendChild( customnode );
        }
      }
    }

  }
}
