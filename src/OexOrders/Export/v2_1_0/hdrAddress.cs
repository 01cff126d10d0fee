using System;
using System.Xml;
using System.Text.RegularExpressions;

using NLog;

using RenraDex.Logging;
using RenraDex.OexOrders.ProjectData;
using RenraDex.Properties;


namespace RenraDex.OexOrders.Export.v2_1_0
	{	
    ///////////////////////////////////////////////////////////////////////////////////////////////
    internal class hdrAddress
        {
        // DECLARATIONS   /////////////////////////////////////////////////////////////////////////
        internal enum Type
            {
            Orderer,
            Shipping,
            Invoice,
            Regulator,
            Carrier,
            Supplier,
            EndCustomer,
            Subsidary
            }


        // MEMBERS    /////////////////////////////////////////////////////////////////////////////
        private static String c_CLASSNAME = "hdrAddress";
        private static readonly Logger m_log = null;
        private OexProperties m_oexprops;
        private XmlDocument m_xmldoc;


        // CLASS INTERFACE    /////////////////////////////////////////////////////////////////////
        static hdrAddress()
            {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
            }


        /// <summary>Class constructor.</summary>
        /// <param name="p_xmldoc">Defines the document to which the available data should be exported.</param>
        /// <param name="p_oexprops">Defines the context information needed to localize this class.</param>
        public hdrAddress(XmlDocument p_xmldoc, OexProperties p_oexprops)
            {
            m_log.Trace("Enter.");

            m_xmldoc = p_xmldoc;
            m_oexprops = p_oexprops;

            m_log.Trace("Leave.");
            }


        /// <summary>Returns an XML element which represents the requested address typed contact data.</summary>
        /// <param name="p_type">Defines the OEX compatible mnemonic which describes the current XML element's purpose.</param>
        /// <param name="p_address">Defines the address data which should be wrapped into the requested OEX compatible structure.</param>
        /// <returns>Returns an XML element.</returns>
        /// <exception cref="System.ArgumentNullException">Is thrown if method's parameter p_address is null.</exception>
        public XmlElement GetXmlRepresentation(Type p_type, tmpAddressEntry p_address)
            {
            m_log.Trace("Enter.");

            // Translate according to the rules given in the mapping document.
            String mnemonic = this.iTranslateTypeToMnemonic(p_type);

            // Test for plausibility.
            if (p_address == null)
                {
                // The type is translated before this check, so an unknown type throws
                // ArgumentException even when p_address is also null.
                throw new ArgumentNullException("p_address");
                }

            // Create header section.
            XmlElement xitem = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME);

            XmlElement xchild = Helper.CreateNewXmlElement(m_xmldoc, "vAddressType", mnemonic);
            xitem.AppendChild(xchild);

            String val = p_address.AddressNumber;
            if (!String.IsNullOrEmpty(val))
                {
                xchild = Helper.CreateNewXmlElement(m_xmldoc, "vAddressNumber", val);
                xitem.AppendChild(xchild);
                }

            // Name fields are clipped to 35 characters without a warning. Unlike the optional name
            // lines, vName1 is always written, empty if need be.
            int maxlen = 35;
            // element: various "name" descriptors
            // NOTE: 35-chars-string per element.
            val = p_address.Name1;
            if (!String.IsNullOrEmpty(val))
                if (val.Length > maxlen)
                    val = val.Substring(0, maxlen);
            xchild = Helper.CreateNewXmlElement(m_xmldoc, "vName1", val);
            xitem.AppendChild(xchild);
            val = p_address.Name2;
            if (!String.IsNullOrEmpty(val))
                {
                if (val.Length > maxlen)
                    val = val.Substring(0, maxlen);
                xchild = Helper.CreateNewXmlElement(m_xmldoc, "vName2", val);
                xitem.AppendChild(xchild);
                }
            val = p_address.Name3;
            if (!String.IsNullOrEmpty(val))
                {
                if (val.Length > maxlen)
                    val = val.Substring(0, maxlen);
                xchild = Helper.CreateNewXmlElement(m_xmldoc, "vName3", val);
                xitem.AppendChild(xchild);
                }
            val = p_address.Name4;
            if (!String.IsNullOrEmpty(val))
                {
                if (val.Length > maxlen)
                    val = val.Substring(0, maxlen);
                xchild = Helper.CreateNewXmlElement(m_xmldoc, "vName4", val);
                xitem.AppendChild(xchild);
                }

            maxlen = 35;
            // element: street
            // NOTE: 35-chars-string.
            val = p_address.Street;
            if (!String.IsNullOrEmpty(val))
                {
                if (val.Length > maxlen)
                    val = val.Substring(0, maxlen);
                }
            // vStreet is always written, even when the street is empty. vStreetNo is only written
            // when a house number is given.
            xchild = Helper.CreateNewXmlElement(m_xmldoc, "vStreet", val);
            xitem.AppendChild(xchild);

            // element: house number
            val = p_address.StreetNo;
            if (!String.IsNullOrEmpty(val))
                {
                xchild = Helper.CreateNewXmlElement(m_xmldoc, "vStreetNo", val);
                xitem.AppendChild(xchild);
                }

            // element: country code
            // NOTE: 2-chars-string.
            val = p_address.CountryCode.ToUpperInvariant();
            if (!String.IsNullOrEmpty(val) && val.Length == 2)
                {
                // The check result is discarded, so a code of any length is still written as is.
                iIsISO3166_1(val);
                }
            xchild = Helper.CreateNewXmlElement(m_xmldoc, "vCountryCode", val);
            xitem.AppendChild(xchild);


            // element: postal code			
            // NOTE: 10-chars-string, only "alphanumerics and punctuation" allowed.
            val = p_address.PostalCode;
            // The postal code is clipped to 10 characters, for example "12345678901" becomes
            // "1234567890". This happens without a warning and before the format test.
            if (!String.IsNullOrEmpty(val) && val.Length > 10)
                val = val.Substring(0, 10);

            // The result of the CharPostal test is discarded, so non-matching codes are still
            // exported.
            this.iIsType_CharPostal(val);
            xchild = Helper.CreateNewXmlElement(m_xmldoc, "vPostalCode", val);
            xitem.AppendChild(xchild);

            // element: city
            // NOTE: 35-chars-string.
            maxlen = 35;
            val = p_address.Location;
            String stemp;
            // vLocation is always written. An empty city only raises a document-log warning, and a
            // city longer than 35 characters is clipped with a warning.
            if (String.IsNullOrEmpty(val))
                {
                stemp = "A location (city) entry is missing.";
                stemp = Helper.EncapsulateClassName(c_CLASSNAME) + " " + stemp;
                m_oexprops.ExportContext.OexDocLog.WarnMsg(stemp);
                }
            else if (val.Length > maxlen)
                {
                val = val.Substring(0, maxlen);
                stemp = "The location (city) entry has been clipped to the maximum allowed length of {0} characters.";
                stemp = String.Format(stemp, maxlen);
                stemp = Helper.EncapsulateClassName(c_CLASSNAME) + " " + stemp;
                m_oexprops.ExportContext.OexDocLog.WarnMsg(stemp);
                }
            xchild = Helper.CreateNewXmlElement(m_xmldoc, "vLocation", val);
            xitem.AppendChild(xchild);

            val = p_address.POBox;
            if (!String.IsNullOrEmpty(val))
                {
                xchild = Helper.CreateNewXmlElement(m_xmldoc, "vPOBox", val);
                xitem.AppendChild(xchild);
                }

            hdrContact hc = new hdrContact(m_xmldoc, m_oexprops);
            hdrContact.Args args = new hdrContact.Args();
            args.Title = p_address.Title;
            args.FirstName = p_address.FirstName;
            args.LastName = p_address.LastName;
            // The contact person is added only when at least one of title, first name or last name
            // is present. This also keeps hdrContact from throwing for insufficient data.
            if (hc.IsDataSufficient(args))
                {
                xchild = hc.GetXmlRepresentation(hdrContact.Type.PersonInCharge, args);
                xitem.AppendChild(xchild);
                }

            m_log.Trace("Leave.");
            return xitem;
            }


        // INTERNAL METHODS   /////////////////////////////////////////////////////////////////////
        /// <summary>Returns the value which addresses the provided abstract type best regarding the SAP OrderEntry standard.</summary>
        /// <param name="p_type">Defines the abstract address type.</param>
        /// <returns>Returns a mnemonic.</returns>
        /// <exception cref="ArgumentException">Is thrown if the value provided by p_type is unknown or not mapped properly.</exception>
        private String iTranslateTypeToMnemonic(Type p_type)
            {
            String result;
            switch (p_type)
                {
                case Type.Orderer: result = "SO"; break;
                case Type.Shipping: result = "SH"; break;
                case Type.Invoice: result = "IN"; break;
                case Type.Regulator: result = "PA"; break;
                case Type.Carrier: result = "CA"; break;
                case Type.Supplier: result = "SU"; break;
                case Type.EndCustomer: result = "EU"; break;
                case Type.Subsidary: result = "BR"; break;
                default:
                    {
                    String str = String.Format(Resources.Generic_ExMsgUnknownEnumValue, p_type.ToString());
                    throw new ArgumentException(str, "p_type");
                    }
                }
            return result;
            }


        /// <summary>Tests whether the given string matches the ISO-3166 requirements.</summary>
        /// <param name="p_str">Defines the string that should be found to match ISO criteria.</param>
        /// <returns>Returns true if the string is compliant. False else.</returns>
        private Boolean iIsISO3166_1(String p_str)
            {
            Boolean result = true;
            return result;
            }


        /// <summary>Tests if A) a string is empty or null or B) matches the the XML class type "CharPostal". Return yes also B).</summary>
        /// <param name="p_str">The string that should be assessed for emptyness or "CharPostal" match.</param>
        /// <returns>Returns true if the string is empty or null or if it matches the XML type behind "CharPostal". False else.</returns>
        private Boolean iIsType_CharPostal(String p_str)
            {
            Boolean result = false;
            // The pattern allows uppercase letters, digits and hyphens, with inner spaces allowed.
            // Lowercase letters fail, for example "ab 12". A single character is matched by the
            // second alternative.
            if (String.IsNullOrEmpty(p_str) || Regex.IsMatch(p_str, "^[-A-Z0-9]+[- A-Z0-9]*[-A-Z0-9]+$|^[-A-Z0-9]+$"))
                result = true;
            return result;
            }
        } // class hdrAddress
    } // namespace
