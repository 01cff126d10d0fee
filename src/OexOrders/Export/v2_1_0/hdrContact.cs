using System;
using System.Xml;

using NLog;

using RenraDex.Logging;
using RenraDex.Properties;


namespace RenraDex.OexOrders.Export.v2_1_0
	{	
    ///////////////////////////////////////////////////////////////////////////////////////////////
    internal class hdrContact
        {
        // DECLARATIONS   /////////////////////////////////////////////////////////////////////////
        internal enum Type
            {
            PersonInCharge
            }

        internal struct Args
            {
            public string Title;
            public String FirstName;
            public String LastName;
            }


        // MEMBERS    /////////////////////////////////////////////////////////////////////////////
        private const String c_CLASSNAME = "hdrContact";
        private static readonly Logger m_log;
        private OexProperties m_oexprops;
        private XmlDocument m_xmldoc;


        // CLASS INTERFACE    /////////////////////////////////////////////////////////////////////
        static hdrContact()
            {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
            }


        /// <summary>Class constructor.</summary>
        /// <param name="p_xmldoc">Defines the document to which the available data should be exported.</param>
        /// <param name="p_oexprops">Defines the context information needed to localize this class.</param>
        public hdrContact(XmlDocument p_xmldoc, OexProperties p_oexprops)
            {
            m_log.Trace("Enter.");

            m_xmldoc = p_xmldoc;
            m_oexprops = p_oexprops;

            m_log.Trace("Leave.");
            }


        /// <summary>Returns an XML element which represents the requested header contact data.</summary>
        /// <param name="p_type">Defines the contact type used to classify the generic contact data in a more descriptive manner.</param>
        /// <param name="p_args">Defines the OEX compatible arguments and data required to construct the requested XML element.</param>
        /// <returns>Returns an XML element.</returns>
        /// <exception cref="ArgumentException">Thrown if no valid representation can be produced.</exception>
        public XmlElement GetXmlRepresentation(Type p_type, Args p_args)
            {
            m_log.Trace("Enter.");

            // Helper variables.
            XmlElement xroot, xchild;
            String str, strCheckFailure;

            // Translate arguments according to the rules given in the implementation handbook.
            String mnemonic;
            // Only PersonInCharge is mapped, to "SU". Any other value throws.
            if (p_type == Type.PersonInCharge)
                {
                mnemonic = "SU";
                }
            else
                {
                strCheckFailure = Resources.Generic_ExMsgUnknownEnumValue;
                strCheckFailure = String.Format(strCheckFailure, p_type.ToString());
                throw new ArgumentException(strCheckFailure, "p_type");
                }

            // Test for plausibility.
            if (!this.IsDataSufficient(p_args))
                {
                strCheckFailure = Resources.Generic_ExMsgInsufficientData;
                throw new ArgumentException(strCheckFailure, "p_address");
                }

            // Create header section.
            xroot = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME);

            xchild = Helper.CreateNewXmlElement(m_xmldoc, "vContactType", mnemonic);
            xroot.AppendChild(xchild);

            str = p_args.Title;
            if (!String.IsNullOrEmpty(str))
                {
                xchild = Helper.CreateNewXmlElement(m_xmldoc, "vTitle", str);
                xroot.AppendChild(xchild);
                }

            int maxlen_str1 = 35;
            str = p_args.FirstName;
            if (!String.IsNullOrEmpty(str))
                {
                if (str.Length > maxlen_str1)
                    {
                    str = str.Substring(0, maxlen_str1);
                    strCheckFailure = Resources.Generic_WarnMsgElementClipped;
                    strCheckFailure = String.Format(strCheckFailure, "vFirstName", maxlen_str1);
                    strCheckFailure = Helper.EncapsulateClassName(c_CLASSNAME) + " " + strCheckFailure;
                    m_oexprops.ExportContext.OexDocLog.WarnMsg(strCheckFailure);
                    }

                xchild = Helper.CreateNewXmlElement(m_xmldoc, "vFirstName", str);
                xroot.AppendChild(xchild);
                }

            int maxlen_str2 = 35;
            str = p_args.LastName;
            // vLastName is always written. An empty last name becomes an empty element with a
            // warning, for example when only a title or first name made the data sufficient.
            if (String.IsNullOrEmpty(str))
                {
                str = String.Empty;
                strCheckFailure = Resources.Generic_WarnMsgElementEmpty;
                strCheckFailure = String.Format(strCheckFailure, "vLastName");
                strCheckFailure = Helper.EncapsulateClassName(c_CLASSNAME) + " " + strCheckFailure;
                m_oexprops.ExportContext.OexDocLog.WarnMsg(strCheckFailure);
                }
            else if (str.Length > maxlen_str2)
            {
                str = str.Substring(0, maxlen_str2);
                strCheckFailure = Resources.Generic_WarnMsgElementClipped;
                strCheckFailure = String.Format(strCheckFailure, "vLastName", maxlen_str2);
                strCheckFailure = Helper.EncapsulateClassName(c_CLASSNAME) + " " + strCheckFailure;
                m_oexprops.ExportContext.OexDocLog.WarnMsg(strCheckFailure);
                }

            xchild = Helper.CreateNewXmlElement(m_xmldoc, "vLastName", str);
            xroot.AppendChild(xchild);

            m_log.Trace("Leave.");
            return xroot;
            }


        /// <summary>Tests whether the given contact data contains enough information to create a valid document.</summary>
        /// <param name="p_args">Defines the contact data which must be interpreted regarding data sufficiency.</param>
        /// <returns>Returns true if at least one of title, first name or last name is given. False else.</returns>
        public Boolean IsDataSufficient(Args p_args)
            {
            Boolean result;

            // Any one non-empty field is enough, so data with only a title passes.
            result = false;
            result |= (!String.IsNullOrEmpty(p_args.Title));
            result |= (!String.IsNullOrEmpty(p_args.FirstName));
            result |= (!String.IsNullOrEmpty(p_args.LastName));

            return result;
            }
        } // class hdrContact
    } // namespace
