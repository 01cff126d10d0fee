/*
 * Holds the address blocks of a project in memory and moves them to and from XML. tmpAddresses
 * keeps eight tmpAddressEntry slots, one per role. It writes them as one Addresses element whose
 * AddressEntry children are told apart by a type attribute holding the role name. Reading walks
 * the same path back: it finds Addresses under the given node, then each entry by its type.
 * tmpAddressEntry also has a second pair of methods over System.Xml, which names the element after
 * the caller's tag instead of using a type attribute, and it can be filled from an
 * orgAddressEntry.
 */
using EAICOM;

namespace RenraDex.OexOrders.ProjectData
{
  /// <summary>
  /// Eintrag im import/export Bereich von BSK
  /// </summary>
  class tmpAddressEntry
  {
    /// <summary>
    /// Written first in every serialized entry. It is read back as true only when the stored text
    /// equals bool.TrueString exactly, so text such as true in lower case gives false.
    /// </summary>
    public bool ShowInExport;

    public string AddressNumber;
    public string AddressILN;
    public string Title;
    public string FirstName;
    public string LastName;
    public string Name1;
    public string Name2;
    public string Name3;
    public string Name4;
    public string Street;
    public string StreetNo;
    public string CountryCode;
    public string PostalCode;
    public string Location;
    public string PostalCodePOBox;
    public string POBox;

    /// <summary>
    /// Element name of one entry in the Bsk form. The role is carried by the type attribute named
    /// below, not by the element name, so all eight entries of tmpAddresses share this tag.
    /// </summary>
    const string c_THISTAGNAME = "AddressEntry";
    const string c_ATTR_NAME_TYPE = "type";
    //
    const string c_TAGNAME_SHOWINEXPORT = "ShowInExport";

    /// <summary>
    /// Child tag names shared by the Bsk and the System.Xml form, so both formats use the same
    /// inner layout of an entry.
    /// </summary>
    const string c_TAGNAME_ADDRESSNUMBER = "AddressNumber";
    const string c_TAGNAME_ADDRESSILN = "AddressILN";
    const string c_TAGNAME_TITLE = "Title";
    const string c_TAGNAME_FIRSTNAME = "FirstName";
    const string c_TAGNAME_LASTNAME = "LastName";
    const string c_TAGNAME_NAME1 = "Name1";
    const string c_TAGNAME_NAME2 = "Name2";
    const string c_TAGNAME_NAME3 = "Name3";
    const string c_TAGNAME_NAME4 = "Name4";
    const string c_TAGNAME_STREET = "Street";
    const string c_TAGNAME_STREETNO = "StreetNo";
    const string c_TAGNAME_COUNTRYCODE = "CountryCode";
    const string c_TAGNAME_POSTALCODE = "PostalCode";
    const string c_TAGNAME_LOCATION = "Location";
    const string c_TAGNAME_POSTALCODEPOBOX = "PostalCodePOBox";
    const string c_TAGNAME_POBOX = "POBox";

    /// <summary>
    /// Eintrages im import/export Bereich von BSK
    /// </summary>
    public tmpAddressEntry( bool p_enabled )
    {
      // Only the export flag comes from the caller. Every text field starts empty, so an entry
      // that was never loaded still serializes without null values.
      ShowInExport = p_enabled;

      AddressNumber = string.Empty;
      AddressILN = string.Empty;
      Title = string.Empty;
      FirstName = string.Empty;
      LastName = string.Empty;
      Name1 = string.Empty;
      Name2 = string.Empty;
      Name3 = string.Empty;
      Name4 = string.Empty;
      Street = string.Empty;
      StreetNo = string.Empty;
      CountryCode = string.Empty;
      PostalCode = string.Empty;
      Location = string.Empty;
      PostalCodePOBox = string.Empty;
      POBox = string.Empty;
    }



    /// <summary>
    /// Die Daten speichern
    /// </summary>
    internal DomNode ToBskXml( DomDocument p_doc, string p_typename )
    {
      // FromBskXml later matches on this type attribute, so both sides must pass the same type
      // name; for example, tmpAddresses writes the Invoice entry with Invoice and reads it back
      // with Invoice.
      DomElement newelem = p_doc.CreateElement( c_THISTAGNAME );
      newelem.SetAttribute( c_ATTR_NAME_TYPE, p_typename );
      DomNode retnode = newelem as DomNode;

      // bool.ToString yields True or False, the exact forms that FromBskXml and FromStdXml compare
      // against.
      retnode.AppendChild( iToBskXml( p_doc, c_TAGNAME_SHOWINEXPORT, ShowInExport.ToString() ) );

      retnode.AppendChild( iToBskXml( p_doc, c_TAGNAME_ADDRESSNUMBER, AddressNumber ) );
      retnode.AppendChild( iToBskXml( p_doc, c_TAGNAME_ADDRESSILN, AddressILN ) );
      retnode.AppendChild( iToBskXml( p_doc, c_TAGNAME_TITLE, Title ) );
      retnode.AppendChild( iToBskXml( p_doc, c_TAGNAME_FIRSTNAME, FirstName ) );
      retnode.AppendChild( iToBskXml( p_doc, c_TAGNAME_LASTNAME, LastName ) );
      retnode.AppendChild( iToBskXml( p_doc, c_TAGNAME_NAME1, Name1 ) );
      retnode.AppendChild( iToBskXml( p_doc, c_TAGNAME_NAME2, Name2 ) );
      retnode.AppendChild( iToBskXml( p_doc, c_TAGNAME_NAME3, Name3 ) );
      retnode.AppendChild( iToBskXml( p_doc, c_TAGNAME_NAME4, Name4 ) );
      retnode.AppendChild( iToBskXml( p_doc, c_TAGNAME_STREET, Street ) );
      retnode.AppendChild( iToBskXml( p_doc, c_TAGNAME_STREETNO, StreetNo ) );
      retnode.AppendChild( iToBskXml( p_doc, c_TAGNAME_COUNTRYCODE, CountryCode ) );
      retnode.AppendChild( iToBskXml( p_doc, c_TAGNAME_POSTALCODE, PostalCode ) );
      retnode.AppendChild( iToBskXml( p_doc, c_TAGNAME_LOCATION, Location ) );
      retnode.AppendChild( iToBskXml( p_doc, c_TAGNAME_POSTALCODEPOBOX, PostalCodePOBox ) );
      retnode.AppendChild( iToBskXml( p_doc, c_TAGNAME_POBOX, POBox ) );
      return retnode;
    }

    /// <summary>
    /// Builds one child element that holds the value as a single text node, with no attributes.
    /// </summary>
    private DomNode iToBskXml( DomDocument p_doc, string p_tagname, string p_value )
    {
      DomNode element = p_doc.CreateElement( p_tagname ) as DomNode;
      DomText txtvalue = p_doc.CreateTextNode( p_value );
      element.AppendChild( txtvalue as DomNode );
      return element;
    }

    /// <summary>
    /// Daten speichern in Standard XML
    /// </summary>
    /// <param name="p_doc"></param>
    /// <param name="p_name"></param>
    /// <returns></returns>
    internal System.Xml.XmlNode ToStdXml( System.Xml.XmlDocument p_doc, string p_name )
    {
      // Unlike ToBskXml, the caller's name becomes the element name and no type attribute is
      // written. This matches FromStdXml, which looks the entry up by tag name alone.
      System.Xml.XmlElement retelement = p_doc.CreateElement( p_name );

      // Same True or False text as in the Bsk form.
      retelement.AppendChild( iToStdXml( p_doc, c_TAGNAME_SHOWINEXPORT, ShowInExport.ToString() ) );

      retelement.AppendChild( iToStdXml( p_doc, c_TAGNAME_ADDRESSNUMBER, AddressNumber ) );
      retelement.AppendChild( iToStdXml( p_doc, c_TAGNAME_ADDRESSILN, AddressILN ) );
      retelement.AppendChild( iToStdXml( p_doc, c_TAGNAME_TITLE, Title ) );
      retelement.AppendChild( iToStdXml( p_doc, c_TAGNAME_FIRSTNAME, FirstName ) );
      retelement.AppendChild( iToStdXml( p_doc, c_TAGNAME_LASTNAME, LastName ) );
      retelement.AppendChild( iToStdXml( p_doc, c_TAGNAME_NAME1, Name1 ) );
      retelement.AppendChild( iToStdXml( p_doc, c_TAGNAME_NAME2, Name2 ) );
      retelement.AppendChild( iToStdXml( p_doc, c_TAGNAME_NAME3, Name3 ) );
      retelement.AppendChild( iToStdXml( p_doc, c_TAGNAME_NAME4, Name4 ) );
      retelement.AppendChild( iToStdXml( p_doc, c_TAGNAME_STREET, Street ) );
      retelement.AppendChild( iToStdXml( p_doc, c_TAGNAME_STREETNO, StreetNo ) );
      retelement.AppendChild( iToStdXml( p_doc, c_TAGNAME_COUNTRYCODE, CountryCode ) );
      retelement.AppendChild( iToStdXml( p_doc, c_TAGNAME_POSTALCODE, PostalCode ) );
      retelement.AppendChild( iToStdXml( p_doc, c_TAGNAME_LOCATION, Location ) );
      retelement.AppendChild( iToStdXml( p_doc, c_TAGNAME_POSTALCODEPOBOX, PostalCodePOBox ) );
      retelement.AppendChild( iToStdXml( p_doc, c_TAGNAME_POBOX, POBox ) );
      return retelement;
    }

    /// <summary>
    /// System.Xml counterpart of iToBskXml: one element holding the value as its only text node.
    /// </summary>
    private System.Xml.XmlNode iToStdXml( System.Xml.XmlDocument p_doc, string p_tagname, string p_value )
    {
      System.Xml.XmlElement element = p_doc.CreateElement( p_tagname );
      System.Xml.XmlText txtvalue = p_doc.CreateTextNode( p_value );
      element.AppendChild( txtvalue as System.Xml.XmlNode );
      return element as System.Xml.XmlNode;
    }


    /// <summary>
    /// Die Daten laden
    /// </summary>
    /// <param name="p_node">the node</param>
    /// <param name="p_typename">the type name</param>
    internal void FromBskXml( DomNode p_node, string p_typename )
    {
      // Only an element can hold the AddressEntry children. A null or any other kind of node
      // leaves every field as it was.
      if( null == p_node || DomNodeType.ntELEMENT != p_node.NodeType )
      {
        return;
      }

      // Picks the first AddressEntry child whose type attribute equals p_typename. When none
      // matches, the fields keep their current values, such as the empty strings set by the
      // constructor.
      DomNode settings = BskXmlHelper.FindFirstChildElementByTagName( p_node, c_THISTAGNAME, c_ATTR_NAME_TYPE, p_typename ) as DomNode;

      if( null != settings )
      {
        string showinexport = BskXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_SHOWINEXPORT );
        // Case-sensitive: True sets the flag, while true, False or empty text clears it.
        ShowInExport = ( bool.TrueString == showinexport );
        //
        AddressNumber = BskXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_ADDRESSNUMBER );
        AddressILN = BskXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_ADDRESSILN );
        Title = BskXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_TITLE );
        FirstName = BskXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_FIRSTNAME );
        LastName = BskXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_LASTNAME );
        Name1 = BskXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_NAME1 );
        Name2 = BskXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_NAME2 );
        Name3 = BskXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_NAME3 );
        Name4 = BskXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_NAME4 );
        Street = BskXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_STREET );
        StreetNo = BskXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_STREETNO );
        CountryCode = BskXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_COUNTRYCODE );
        PostalCode = BskXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_POSTALCODE );
        Location = BskXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_LOCATION );
        PostalCodePOBox = BskXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_POSTALCODEPOBOX );
        POBox = BskXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_POBOX );
      }
    }

    /// <summary>
    /// Die Daten laden
    /// </summary>
    /// <param name="p_node">the node</param>
    /// <param name="p_tagname">the tag name</param>
    internal void FromStdXml( System.Xml.XmlNode p_node, string p_tagname )
    {
      // A null node or an empty tag name returns at once and changes nothing.
      if( null == p_node || string.IsNullOrEmpty( p_tagname ) )
      {
        return;
      }

      // A document node is accepted as well, so a whole XmlDocument whose root element carries the
      // entry's tag can be read directly.
      if( System.Xml.XmlNodeType.Element != p_node.NodeType && System.Xml.XmlNodeType.Document != p_node.NodeType )
      {
        return;
      }

      // Only direct children are searched, and the first one with a matching name wins.
      System.Xml.XmlNode settings = StdXmlHelper.FindFirstChildElementByTagName( p_node, p_tagname );
      if( null != settings )
      {
        // StdXmlHelper.GetValueFromChildElement returns an empty string when the child tag is
        // absent and joins only plain text nodes. A missing tag therefore clears its field here
        // instead of keeping the old value.
        string showinexport = StdXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_SHOWINEXPORT );
        ShowInExport = ( bool.TrueString == showinexport );
        //
        AddressNumber = StdXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_ADDRESSNUMBER );
        AddressILN = StdXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_ADDRESSILN );
        Title = StdXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_TITLE );
        FirstName = StdXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_FIRSTNAME );
        LastName = StdXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_LASTNAME );
        Name1 = StdXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_NAME1 );
        Name2 = StdXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_NAME2 );
        Name3 = StdXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_NAME3 );
        Name4 = StdXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_NAME4 );
        Street = StdXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_STREET );
        StreetNo = StdXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_STREETNO );
        CountryCode = StdXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_COUNTRYCODE );
        PostalCode = StdXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_POSTALCODE );
        Location = StdXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_LOCATION );
        PostalCodePOBox = StdXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_POSTALCODEPOBOX );
        POBox = StdXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_POBOX );
      }
    }

    /// <summary>
    /// Import statt load
    /// </summary>
    /// <param name="p_orgaddr">The origin InoAppKernel Address</param>
    internal void ImportFromOrgAddress( orgAddressEntry p_orgaddr )
    {
      // A null source leaves the entry untouched.
      if( null != p_orgaddr )
      {
        // Name3, Name4, StreetNo and CountryCode are cleared. AddressILN, PostalCodePOBox and
        // ShowInExport are not touched and keep whatever they held before.
        AddressNumber = p_orgaddr.CustomerID;
        Title = p_orgaddr.Title;
        FirstName = p_orgaddr.FirstName;
        LastName = p_orgaddr.LastName;
        // Organization and department go into the first two name lines.
        Name1 = p_orgaddr.Organization;
        Name2 = p_orgaddr.Department;
        Name3 = string.Empty;
        Name4 = string.Empty;
        Street = p_orgaddr.Street;
        StreetNo = string.Empty;
        CountryCode = string.Empty;
        PostalCode = p_orgaddr.PostCode;
        Location = p_orgaddr.City;
        POBox = p_orgaddr.POBox;
      }
    }

    /// <summary>
    /// Neuer Adress-Eintrag mit zugehörigen Daten
    /// </summary>
    /// <param name="p_orgaddr">Die Vorlage vom originalen InoAppKernal-Eintrag</param>
    /// <param name="p_export">Exprotieren ja/nein</param>
    /// <returns>Eintrag im import/export Bereich von BSK</returns>
    internal static tmpAddressEntry CreateFromOrgAddress( orgAddressEntry p_orgaddr, bool p_export )
    {
      // Returns null for a null source, so callers must check the result. Otherwise the new entry
      // takes its export flag from p_export and its text from the source.
      tmpAddressEntry newentry = null;
      if( null != p_orgaddr )
      {
        newentry = new tmpAddressEntry( p_export );
        newentry.ImportFromOrgAddress( p_orgaddr );
      }
      return newentry;
    }
  }


  /// <summary>
  /// Die Adressdaten
  /// </summary>
  class tmpAddresses
  {
    /// <summary>
    /// ToBskXml and FromBskXml call these entries without null checks, so each role must keep a
    /// non-null entry; the constructor fills all eight.
    /// </summary>
    public tmpAddressEntry Orderer;
    public tmpAddressEntry Shipping;
    public tmpAddressEntry Invoice;
    public tmpAddressEntry Regulator;
    public tmpAddressEntry Carrier;
    public tmpAddressEntry Supplier;
    public tmpAddressEntry EndCustomer;
    public tmpAddressEntry Subsidary;

    const string c_THISTAGNAME = "Addresses";
    /// <summary>
    /// These strings are the type attribute values that tell the entries apart inside Addresses.
    /// Changing one means stored entries of that role no longer match on load.
    /// </summary>
    const string c_TYPENAME_ORDERER = "Orderer";
    const string c_TYPENAME_SHIPPING = "Shipping";
    const string c_TYPENAME_INVOICE = "Invoice";
    const string c_TYPENAME_REGULATOR = "Regulator";
    const string c_TYPENAME_CARRIER = "Carrier";
    const string c_TYPENAME_SUPPLIER = "Supplier";
    const string c_TYPENAME_ENDCUSTOMER = "EndCustomer";
    const string c_TYPENAME_SUBSIDARY = "Subsidary";

    /// <summary>
    /// Die Adressdaten
    /// </summary>
    public tmpAddresses()
    {
      // All roles start with export disabled and empty text.
      Orderer = new tmpAddressEntry( false );
      Shipping = new tmpAddressEntry( false );
      Invoice = new tmpAddressEntry( false );
      Regulator = new tmpAddressEntry( false );
      Carrier = new tmpAddressEntry( false );
      Supplier = new tmpAddressEntry( false );
      EndCustomer = new tmpAddressEntry( false );
      Subsidary = new tmpAddressEntry( false );
    }

    #region speichern - laden - kopieren

    /// <summary>
    /// Die Daten speichern
    /// </summary>
    internal DomNode ToBskXml( DomDocument p_doc )
    {
      // Children are written in the order of the roles, but loading matches by type, so their
      // order carries no meaning on load.
      DomNode node = p_doc.CreateElement( c_THISTAGNAME ) as DomNode;
      node.AppendChild( Orderer.ToBskXml( p_doc, c_TYPENAME_ORDERER ) );
      node.AppendChild( Shipping.ToBskXml( p_doc, c_TYPENAME_SHIPPING ) );
      node.AppendChild( Invoice.ToBskXml(  p_doc, c_TYPENAME_INVOICE ) );
      node.AppendChild( Regulator.ToBskXml(  p_doc, c_TYPENAME_REGULATOR ) );
      node.AppendChild( Carrier.ToBskXml(  p_doc, c_TYPENAME_CARRIER ) );
      node.AppendChild( Supplier.ToBskXml(  p_doc, c_TYPENAME_SUPPLIER ) );
      node.AppendChild( EndCustomer.ToBskXml(  p_doc, c_TYPENAME_ENDCUSTOMER ) );
      node.AppendChild( Subsidary.ToBskXml(  p_doc, c_TYPENAME_SUBSIDARY ) );
      return node;
    }

    /// <summary>
    /// Die Daten laden
    /// </summary>
    /// <param name="p_node">the node</param>
    internal void FromBskXml( DomNode p_node )
    {
      // ExtProjData passes its ExtendedProjData element here. A null or non-element node leaves
      // all eight entries unchanged.
      if( null == p_node || DomNodeType.ntELEMENT != p_node.NodeType )
      {
        return;
      }

      // When there is no Addresses child, every entry keeps its prior values.
      DomNode settings = BskXmlHelper.FindFirstChildElementByTagName( p_node, c_THISTAGNAME) as DomNode;

      if( null != settings )
      {
        // Each role reads its own AddressEntry by type, so a missing role only leaves that one
        // entry as it was.
        Orderer.FromBskXml( settings, c_TYPENAME_ORDERER );
        Shipping.FromBskXml( settings, c_TYPENAME_SHIPPING );
        Invoice.FromBskXml( settings, c_TYPENAME_INVOICE );
        Regulator.FromBskXml( settings, c_TYPENAME_REGULATOR );
        Carrier.FromBskXml( settings, c_TYPENAME_CARRIER );
        Supplier.FromBskXml( settings, c_TYPENAME_SUPPLIER );
        EndCustomer.FromBskXml( settings, c_TYPENAME_ENDCUSTOMER );
        Subsidary.FromBskXml( settings, c_TYPENAME_SUBSIDARY );
      }
    }
    #endregion
  }
}
