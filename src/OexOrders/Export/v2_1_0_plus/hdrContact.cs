using System;
using NLog;
using RenraDex.Logging;
using RenraDex.OexOrders.ProjectData;
using RenraDex.Properties;
using System.Xml;

namespace RenraDex.OexOrders.Export.v2_1_0_plus
{
    /// <summary>Creates the contact element (person in charge) of an address
    /// in the order document header.</summary>
    internal class hdrContact
    {
        // NOTE Name of the created XML element, also used as reference in log messages.
        private const string c_CLASSNAME = "hdrContact";
        /// <summary>Local logger instance.</summary>
        private static readonly Logger m_log = null;

        /// <summary>Common OEX properties.</summary>
        private OexProperties m_oexprops = null;
        /// <summary>XML-DOM document this instance will be a part of.</summary>
        private XmlDocument m_xmldoc = null;


        /// <remarks>Class initialization.</remarks>
        static hdrContact()
        {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }

        /// <param name="p_xmldoc">The XML-DOM document to associate this item with.</param>
        /// <param name="p_oexprops">The common OEX properties relevant for the export.</param>
        public hdrContact(XmlDocument p_xmldoc, OexProperties p_oexprops)
        {
            m_log.Trace("Enter.");

            m_xmldoc = p_xmldoc;
            m_oexprops = p_oexprops;

            m_log.Trace("Leave.");
        }

        // Type of the contact.
        internal enum Type
        {
            PersonInCharge
        };

        /// <remarks>This is a struct only to bunch together all of them.
        /// There are no constraints in property settings.
        /// Custom functions must be used for value validation/logic.</remarks>
        internal struct Args
        {
            public string Title;
            public string FirstName;
            public string LastName;
        };

        /// <param name="p_type">Is one of the fixed (enumerated) contact types.</param>
        /// <param name="p_args">Container for all necessary contact data members.</param>
        /// <returns>A XML element representing a contact of type 'p_type'.</returns>
        public XmlElement GetXmlRepresentation(hdrContact.Type p_type, Args p_args)
        {
            m_log.Trace("Enter.");

            string xs;
            // Determine and check mnemonic for requested contact type.
            if (Type.PersonInCharge == p_type)
            {
                // Person in charge is the only contact type, so vContactType is always "SU".
                xs = "SU"; // Supplier PIC (See: EANCOM standard)
            }
            else
            {
                xs = Resources.Generic_ExMsgUnknownEnumValue;
                xs = String.Format(xs, p_type.ToString());
                throw new System.ArgumentException(xs, "p_type");
            }

            // Check for sufficient information available.
            if (false == IsDataSufficient(p_args))
            {
                xs = Resources.Generic_ExMsgInsufficientData;
                // Throws when title, first name and last name are all empty; callers check
                // IsDataSufficient first to avoid this.
                throw new System.ArgumentException(xs, "p_address");
            }

            #region --- == Retrieve and validate all address information (incl. contact). == ---
            XmlElement xelem_container, xaddress_elem;

            xelem_container = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);


            // Create a definite contact type element.
            xaddress_elem = Helper.CreateNewXmlElement(m_xmldoc, "vContactType", xs);
            xelem_container.AppendChild(xaddress_elem);

            // Create an optional title element.
            xs = p_args.Title;
            if (!String.IsNullOrEmpty(xs))
            {
                // The title is not clipped.
                xaddress_elem = Helper.CreateNewXmlElement(m_xmldoc, "vTitle", xs);
                xelem_container.AppendChild(xaddress_elem);
            }


            // Create an optional first name element.
            int xcapacity = 35;
            xs = p_args.FirstName;
            if (!String.IsNullOrEmpty(xs))
            {
                if (xs.Length > xcapacity)
                {
                    xs = xs.Substring(0, xcapacity);
                    string xwarnmsg = Resources.Generic_WarnMsgElementClipped;
                    xwarnmsg = String.Format(xwarnmsg, "vFirstName", xcapacity);
                    xwarnmsg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + xwarnmsg;
                    m_oexprops.ExportContext.OexDocLog.WarnMsg(xwarnmsg);
                }
                xaddress_elem = Helper.CreateNewXmlElement(m_xmldoc, "vFirstName", xs);
                xelem_container.AppendChild(xaddress_elem);
            }


            // Create a definite last name element.
            xcapacity = 35;
            xs = p_args.LastName;
            // vLastName is always written: when the last name is missing, the element is left
            // empty and a warning is logged.
            if (String.IsNullOrEmpty(xs))
            {
                xs = String.Empty; // Finally silently empty. We assume contact data already has been prepared after parsing!
                string xwarnmsg = Resources.Generic_WarnMsgElementEmpty;
                xwarnmsg = String.Format(xwarnmsg, "vLastName");
                xwarnmsg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + xwarnmsg;
                m_oexprops.ExportContext.OexDocLog.WarnMsg(xwarnmsg);
            }
            else if (xs.Length > xcapacity)
            {
                // Example: a last name of 40 characters keeps its first 35 and one clipping
                // warning is logged.
                xs = xs.Substring(0, xcapacity);
                string xwarnmsg = Resources.Generic_WarnMsgElementClipped;
                xwarnmsg = String.Format(xwarnmsg, "vLastName", xcapacity);
                xwarnmsg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + xwarnmsg;
                m_oexprops.ExportContext.OexDocLog.WarnMsg(xwarnmsg);
            }
            xaddress_elem = Helper.CreateNewXmlElement(m_xmldoc, "vLastName", xs);
            xelem_container.AppendChild(xaddress_elem);
            #endregion

            // Finally return the prepared contact element.
            m_log.Trace("Leave.");
            return xelem_container;
        }

        /// <summary>
        /// Returns true if at least one of title, first name or last name is non-empty. A title
        /// alone is enough.
        /// </summary>
        public bool IsDataSufficient(Args p_args)
        {
            bool xret = (!String.IsNullOrEmpty(p_args.Title) ||
                         !String.IsNullOrEmpty(p_args.FirstName) ||
                         !String.IsNullOrEmpty(p_args.LastName));
            return xret;
        }
    }
}
