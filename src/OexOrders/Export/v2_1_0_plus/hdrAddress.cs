using System;
using System.Text.RegularExpressions;
using NLog;
using RenraDex.Logging;
using RenraDex.OexOrders.ProjectData;
using RenraDex.Properties;
using System.Xml;

namespace RenraDex.OexOrders.Export.v2_1_0_plus
{
    /// <summary>Creates the address element of the order document header,
    /// including an optional person in charge.</summary>
    internal class hdrAddress
    {
        // NOTE Name of the created XML element, also used as reference in log messages.
        private static string c_CLASSNAME = "hdrAddress";
        /// <summary>Local logger instance.</summary>
        private static readonly Logger m_log = null;

        /// <summary>Common OEX properties.</summary>
        private OexProperties m_oexprops = null;
        /// <summary>XML-DOM document this instance will be a part of.</summary>
        private XmlDocument m_xmldoc = null;

        /// <remarks>Class initialization.</remarks>
        static hdrAddress()
        {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }

        /// <param name="p_xmldoc">The XML-DOM document to associate this item with.</param>
        /// <param name="p_oexprops">The common OEX properties relevant for the export.</param>
        public hdrAddress(XmlDocument p_xmldoc, OexProperties p_oexprops)
        {
            m_log.Trace("Enter.");

            m_xmldoc = p_xmldoc;
            m_oexprops = p_oexprops;

            m_log.Trace("Leave.");
        }

        /// <param name="p_type">Is one of the fixed (enumerated) address types.</param>
        /// <param name="p_address">The address data container object.</param>
        /// <returns>A XML element representing an address of type 'p_type'.</returns>
        public XmlElement GetXmlRepresentation(hdrAddress.Type p_type, tmpAddressEntry p_address)
        {
            // The container is always written with vAddressType, vName1, vStreet, vCountryCode,
            // vPostalCode and vLocation, even if their values are empty. The remaining elements
            // are written only when they have a value.
            m_log.Trace("Enter.");

            string xs;
            // Translate to the XML format reference mnemonic. Validate!
            xs = iTranslateTypeToMnemonic(p_type);

            // Verify we have an address container.
            if (null == p_address)
            {
                throw new System.ArgumentNullException("p_address");
            }

            // And collect the data.
            #region --- == Retrieve and validate all address information (incl. contact). == ---
            XmlElement xelem_container, xaddress_elem;

            xelem_container = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);


            // Create a definite address type element.
            xaddress_elem = Helper.CreateNewXmlElement(m_xmldoc, "vAddressType", xs);
            xelem_container.AppendChild(xaddress_elem);

            // Create an optional address number element.
            xs = p_address.AddressNumber;
            if (!String.IsNullOrEmpty(xs))
            {
                xaddress_elem = Helper.CreateNewXmlElement(m_xmldoc, "vAddressNumber", xs);
                xelem_container.AppendChild(xaddress_elem);
            }

            // Create optional name element Name1..
            int xcapacity = 35;
            xs = p_address.Name1;
            // Names are clipped to 35 characters with no warning in the log, unlike the location.
            if (!String.IsNullOrEmpty(xs) && xs.Length > xcapacity)
            {
                xs = xs.Substring(0, xcapacity);
            }
            // NOTE Finally clipped silently. We assume address data already has been prepared after parsing!
            xaddress_elem = Helper.CreateNewXmlElement(m_xmldoc, "vName1", xs);
            xelem_container.AppendChild(xaddress_elem);
            // ... Name2.
            xs = p_address.Name2;
            if (!String.IsNullOrEmpty(xs))
            {
                if (xs.Length > xcapacity)
                {
                    xs = xs.Substring(0, xcapacity);
                }
                xaddress_elem = Helper.CreateNewXmlElement(m_xmldoc, "vName2", xs);
                xelem_container.AppendChild(xaddress_elem);
            }
            // ... Name3.
            xs = p_address.Name3;
            if (!String.IsNullOrEmpty(xs))
            {
                if (xs.Length > xcapacity)
                {
                    // Same 35-character limit for every name line.
                    xs = xs.Substring(0, xcapacity);;
                }
                xaddress_elem = Helper.CreateNewXmlElement(m_xmldoc, "vName3", xs);
                xelem_container.AppendChild(xaddress_elem);
            }
            // ... Name4.
            xs = p_address.Name4;
            if (!String.IsNullOrEmpty(xs))
            {
                if (xs.Length > xcapacity)
                {
                    xs = xs.Substring(0, xcapacity);
                }
                xaddress_elem = Helper.CreateNewXmlElement(m_xmldoc, "vName4", xs);
                xelem_container.AppendChild(xaddress_elem);
            }

            // Create optional street string.
            xcapacity = 35;
            xs = p_address.Street;
            if (!String.IsNullOrEmpty(xs) && xs.Length > xcapacity)
            {
                xs = xs.Substring(0, xcapacity);
            }
            xaddress_elem = Helper.CreateNewXmlElement(m_xmldoc, "vStreet", xs);
            xelem_container.AppendChild(xaddress_elem);
            // . . . street number string (optional).
            xs = p_address.StreetNo;
            if (!String.IsNullOrEmpty(xs))
            {
                xaddress_elem = Helper.CreateNewXmlElement(m_xmldoc, "vStreetNo", xs);
                xelem_container.AppendChild(xaddress_elem);
            }

            // Create an optional country code element.
            xs = null == p_address.CountryCode ? null : p_address.CountryCode.ToUpperInvariant();
            // Only two-letter codes are passed to the check; codes of any other length are written
            // unchanged.
            if (!String.IsNullOrEmpty(xs) && 2 == xs.Length)
            {
                // The result of the check is not used, so the code is written whatever the check
                // returns.
                iIsISO3166_1(xs);
            }
            xaddress_elem = Helper.CreateNewXmlElement(m_xmldoc, "vCountryCode", xs);
            xelem_container.AppendChild(xaddress_elem);

            // Create an optional postal code element.
            xcapacity = 10;
            xs = p_address.PostalCode;
            if (!String.IsNullOrEmpty(xs) && xs.Length > xcapacity)
            {
                xs = xs.Substring(0, xcapacity);
            }
            // Check the character set of the postal code.
            iIsType_CharPostal(xs);
            xaddress_elem = Helper.CreateNewXmlElement(m_xmldoc, "vPostalCode", xs);
            xelem_container.AppendChild(xaddress_elem);

            // Create an optional location element.
            xcapacity = 35;
            xs = p_address.Location;
            // A missing location only logs a warning; the empty element is still written.
            if (String.IsNullOrEmpty(xs))
            {
                string xwarnmsg = "A location (city) entry is missing.";
                xwarnmsg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + xwarnmsg;
                m_oexprops.ExportContext.OexDocLog.WarnMsg(xwarnmsg);
            }
            else if (xs.Length > xcapacity)
            {
                xs = xs.Substring(0, xcapacity);
                string xwarnmsg = "The location (city) entry has been clipped to the maximum allowed length of {0} characters.";
                xwarnmsg = String.Format(xwarnmsg, xcapacity);
                xwarnmsg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + xwarnmsg;
                m_oexprops.ExportContext.OexDocLog.WarnMsg(xwarnmsg);
            }
            xaddress_elem = Helper.CreateNewXmlElement(m_xmldoc, "vLocation", xs);
            xelem_container.AppendChild(xaddress_elem);

            // Create an optional PO box element.
            xs = p_address.POBox;
            if (!String.IsNullOrEmpty(xs))
            {
                xaddress_elem = Helper.CreateNewXmlElement(m_xmldoc, "vPOBox", xs);
                xelem_container.AppendChild(xaddress_elem);
            }

            // Create an optional PIC element.
            hdrContact xcontact = new hdrContact(m_xmldoc, m_oexprops);
            hdrContact.Args xcontact_args = new hdrContact.Args();
            xcontact_args.Title = p_address.Title;
            xcontact_args.FirstName = p_address.FirstName;
            xcontact_args.LastName = p_address.LastName;
            // The person in charge is added only if title, first name or last name is set, so
            // GetXmlRepresentation is never called here with data that makes it throw.
            if (true == xcontact.IsDataSufficient(xcontact_args))
            {
                xaddress_elem = xcontact.GetXmlRepresentation(hdrContact.Type.PersonInCharge, xcontact_args);
                xelem_container.AppendChild(xaddress_elem);
            }
            #endregion

            // Finally return the prepared address element.
            m_log.Trace("Leave.");
            return xelem_container;
        }

        // NOTE address types as provided by OEXML 2.10 reference file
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
        };

        /// <summary>
        /// Each member of Type maps to one fixed mnemonic; a new member needs its own case here, or
        /// it reaches the default branch and throws.
        /// </summary>
        private string iTranslateTypeToMnemonic(hdrAddress.Type p_type)
        {
            string xret;
            switch (p_type)
            {
                case hdrAddress.Type.Orderer:
                    xret = "SO";
                    break;
                case hdrAddress.Type.Shipping:
                    xret = "SH";
                    break;
                case hdrAddress.Type.Invoice:
                    xret = "IN";
                    break;
                case hdrAddress.Type.Regulator:
                    xret = "PA";
                    break;
                case hdrAddress.Type.Carrier:
                    xret = "CA";
                    break;
                case hdrAddress.Type.Supplier:
                    xret = "SU";
                    break;
                case Type.EndCustomer:
                    xret = "EU";
                    break;
                case Type.Subsidary:
                    xret = "BR";
                    break;
                default:
                    throw new System.ArgumentException(
                        String.Format(Resources.Generic_ExMsgUnknownEnumValue,
                                      p_type.ToString()),
                        "p_type");
            }
            return xret;
        }

        private bool iIsISO3166_1(string p_str)
        {
            bool IsValid = true;
            return IsValid;
        }

        private bool iIsType_CharPostal(string p_str)
        {
            // Matches uppercase letters, digits and hyphens; spaces are allowed only between the
            // first and last character. Lowercase, null and empty strings all fail.
            return null != p_str && Regex.IsMatch(p_str, @"^[-A-Z0-9]+[- A-Z0-9]*[-A-Z0-9]+$|^[-A-Z0-9]+$");
        }
    }
}
