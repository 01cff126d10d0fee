using System;
using System.Xml;
using System.Text.RegularExpressions;

using RenraDex.OexOrders.ProjectData;
using RenraDex.Logging;

using StrTxt = RenraDex.Properties.Resources; // abbreviation for ressource text

namespace RenraDex.OexOrders.Export.v1_1_1
{
  /// <summary>
  /// Builds one vAddress element for a header address type and its entry.
  /// </summary>
  internal class hdrAddress
  {
  #region fields

    static private readonly NLog.Logger m_log;

    private OexProperties   m_oexprops;
    private XmlDocument     m_xmldoc;

  #endregion // fields


  #region private constants

    private static String   c_CLASSNAME = "hdrAddress";

  #endregion // private constants


  #region public enums

    // Type - Address Types on Header Level
    //  Number of types: 8
    //  Defined types: OEX_TABLE07_DE
    internal enum Type  : int {
      /// <summary>
      /// The numeric values are only used by the switch in GetXmlRepresentation. A new member needs
      /// a mnemonic there, or it throws ArgumentException.
      /// </summary>
      Orderer       = 0     // Orderer: Person who must pay the invoice / is recipient of the message / is taxpayer acc. to local regulations
                            //          Note - In each OEX document an orderer must be defined.
                            //               - In each OEX document only one orderer can be defined.
      , Shipping    = 1     // Goods recipient / receiving address
      , Invoice     = 2     // The address to which the invoice shall be sent (if other than orderer)
      , Regulator   = 3     // Authority providing funding for order scheme and to which rebates are paid.
      , Carrier     = 4     // Carrier agency
      , Supplier    = 5     // Production location / manufacturing plant
      , EndCustomer = 6     // End costumer
      , Subsidary   = 7     // Subsidary which have asked for this special order
    };

  #endregion // public enums


  #region constructor and destructor

    static hdrAddress()
      {
        m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
      }


    public hdrAddress(XmlDocument p_xmldoc, OexProperties p_oexprops)
      {
        m_log.Trace("Enter.");

        m_xmldoc   = p_xmldoc;
        m_oexprops = p_oexprops;

        m_log.Trace("Leave.");
      }

  #endregion // constructor and destructor


  #region public methods

    // should not get any XmlElements as parameters using the interface
    // e.g type of contact address - ship, invoice, etc.
    public XmlElement GetXmlRepresentation(hdrAddress.Type p_type, tmpAddressEntry p_address)
      {
        m_log.Trace("Enter.");

        XmlElement      hdrAddr, xmlelem;
        hdrContact      hdrContact;
        hdrContact.Args cargs = new hdrContact.Args ();
        String          tstr;


        //----------------------------------------
        // Translate input parameter in OEX data types

        // Enumeration: mnemonics of addresstypes
        switch (p_type)
          {
          case Type.Orderer      : tstr = "SO"; break;
          case Type.Shipping     : tstr = "SH"; break;
          case Type.Invoice      : tstr = "IN"; break;
          case Type.Regulator    : tstr = "PA"; break;
          case Type.Carrier      : tstr = "CA"; break;
          case Type.Supplier     : tstr = "SU"; break;
          case Type.EndCustomer  : tstr = "EU"; break;
          case Type.Subsidary    : tstr = "BR"; break;

          default: throw new ArgumentException(String.Format (StrTxt.Generic_ExMsgUnknownEnumValue, p_type.ToString()), "p_type");
          }


        // Object: p_address reference checkup
        if (null == p_address)
          throw new ArgumentNullException("p_address");


        //----------------------------------------

        hdrAddr = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);


        // vAddressType
        // 0 .. 1
        xmlelem = Helper.CreateNewXmlElement(m_xmldoc, "vAddressType", tstr);
        hdrAddr.AppendChild(xmlelem);


        // vAddressNumber
        // 0 .. 1
        tstr = p_address.AddressNumber;
        if (!String.IsNullOrEmpty(tstr))
          {
            xmlelem = Helper.CreateNewXmlElement(m_xmldoc, "vAddressNumber", tstr);
            hdrAddr.AppendChild(xmlelem);
          }


        // vName1
        // required 1 to 5x
        Int32 len = 35;
        tstr = p_address.Name1;
        // Names are clipped to 35 characters without a warning, unlike the header fields. vName1
        // is always written, possibly empty, while Name2 to Name4 are written only when non-empty.
        if (!String.IsNullOrEmpty(tstr) && tstr.Length > len)
          {
            tstr = tstr.Substring(0, len);
          }
        xmlelem = Helper.CreateNewXmlElement(m_xmldoc, "vName1", tstr);
        hdrAddr.AppendChild(xmlelem);

        tstr = p_address.Name2;
        if (!String.IsNullOrEmpty(tstr))
          {
            if (tstr.Length > len)
              {
                tstr = tstr.Substring(0, len);
              }
            xmlelem = Helper.CreateNewXmlElement(m_xmldoc, "vName2", tstr);
            hdrAddr.AppendChild(xmlelem);
          }

        tstr = p_address.Name3;
        if (!String.IsNullOrEmpty(tstr))
          {
            if (tstr.Length > len)
              {
                tstr = tstr.Substring(0, len);
              }
            xmlelem = Helper.CreateNewXmlElement(m_xmldoc, "vName3", tstr);
            hdrAddr.AppendChild(xmlelem);
          }

        tstr = p_address.Name4;
        if (!String.IsNullOrEmpty(tstr))
          {
            if (tstr.Length > len)
              {
                tstr = tstr.Substring(0, len);
              }
            xmlelem = Helper.CreateNewXmlElement(m_xmldoc, "vName4", tstr);
            hdrAddr.AppendChild(xmlelem);
          }


        // vStreet
        len = 35;
        //      0 .. 1
        tstr = p_address.Street;
        // Street, postal code, location and country code are always written, even when empty.
        if (!String.IsNullOrEmpty(tstr) && tstr.Length > len)
          {
            tstr = tstr.Substring(0, len);
          }
        xmlelem = Helper.CreateNewXmlElement(m_xmldoc, "vStreet", tstr);
        hdrAddr.AppendChild(xmlelem);


        // vStreetNo
        //      0 .. 1
        tstr = p_address.StreetNo;
        if (!String.IsNullOrEmpty(tstr))
          {
            xmlelem = Helper.CreateNewXmlElement(m_xmldoc, "vStreetNo", tstr);
            hdrAddr.AppendChild(xmlelem);
          }


        // vCountryCode
        tstr = p_address.CountryCode.ToUpperInvariant();
        if (!String.IsNullOrEmpty(tstr) && 2 == tstr.Length)
          {
            // The result of this check is discarded, and so is the postal code check below.
            // Neither one affects the output.
            iIsISO3166_1(tstr);
          }
        xmlelem = Helper.CreateNewXmlElement(m_xmldoc, "vCountryCode", tstr);
        hdrAddr.AppendChild(xmlelem);


        // vPostalCode
        len = 10;
        //      0 .. 1
        tstr = p_address.PostalCode;
        if (!String.IsNullOrEmpty(tstr) && tstr.Length > len)
          {
            tstr = tstr.Substring(0, len);
          }
        // The postal code is checked after clipping to 10 characters.
        iIsType_CharPostal(tstr);
        xmlelem = Helper.CreateNewXmlElement(m_xmldoc, "vPostalCode", tstr);
        hdrAddr.AppendChild(xmlelem);


        // vLocation
        len = 35;
        //      0 .. 1
        tstr = p_address.Location;
        if (!String.IsNullOrEmpty(tstr) && tstr.Length > len)
          {
            tstr = tstr.Substring(0, len);
          }
        xmlelem = Helper.CreateNewXmlElement(m_xmldoc, "vLocation", tstr);
        hdrAddr.AppendChild(xmlelem);


        // vPOBox
        //      0 .. n
        tstr = p_address.POBox;
        if (!String.IsNullOrEmpty(tstr))
          {
            xmlelem = Helper.CreateNewXmlElement(m_xmldoc, "vPOBox", tstr);
            hdrAddr.AppendChild(xmlelem);
          }


        // vContact
        //      0 .. n
        hdrContact = new hdrContact(m_xmldoc, m_oexprops);
        cargs.Title     = p_address.Title;
        cargs.FirstName = p_address.FirstName;
        cargs.LastName  = p_address.LastName;

        // A contact person element is added only when the title and names are judged sufficient.
        if (hdrContact.IsDataSufficient(cargs)) {
          xmlelem = hdrContact.GetXmlRepresentation(hdrContact.Type.PersonInCharge, cargs);
          hdrAddr.AppendChild(xmlelem);
        }


        m_log.Trace("Leave.");
        return hdrAddr;
      }

  #endregion // public methods


  #region private methods

    private bool iIsISO3166_1(String p_str)
      {
        return true;  // No check implemented yet
      }


    private Boolean iIsType_CharPostal(String p_str)
      {
        if (String.IsNullOrEmpty(p_str))
          return false;

        // the regular expression:
        // ("-", "0" -> "9", "A" -> "Z", " ") matches zero or mor characters
        //  Note - The regular expression does not match an empty string
        Regex anc    = new Regex("^[-A-Z0-9]+[- A-Z0-9]*[-A-Z0-9]+$|^[-A-Z0-9]+$");

        return anc.IsMatch(p_str);
      }

  #endregion // private methods
  }
}
