using System;
using System.Xml;

using NLog;

using RenraDex.Logging;
using RenraDex.Properties;


namespace RenraDex.OexOrders.Export.v2_1_0
	{	
    ///////////////////////////////////////////////////////////////////////////////////////////////
    internal class hdrOrgData
        {
        // DECLARATIONS   /////////////////////////////////////////////////////////////////////////
        internal enum Type
            {
            PJN_ProjectNumber,
            CON_ConditionNumber
            }


        // MEMBERS    /////////////////////////////////////////////////////////////////////////////
        private const String c_CLASSNAME = "hdrOrgData";
        private static readonly Logger m_log;
        private OexProperties m_oexprops;
        private XmlDocument m_xmldoc;


        // CLASS INTERFACE    /////////////////////////////////////////////////////////////////////
        static hdrOrgData()
            {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
            }


        /// <summary>Class constructor.</summary>
        /// <param name="p_xmldoc">Defines the document to which the available data should be exported.</param>
        /// <param name="p_oexprops">Defines the context information needed to localize this class.</param>
        public hdrOrgData(XmlDocument p_xmldoc, OexProperties p_oexprops)
            {
            m_log.Trace("Enter.");

            m_xmldoc = p_xmldoc;
            m_oexprops = p_oexprops;

            m_log.Trace("Leave.");
            }


        /// <summary>Returns an XML element which represents an instance of the document's organization data.</summary>
        public XmlElement GetXmlRepresentation(Type p_type, String p_orgvalue)
            {
            m_log.Trace("Enter.");

            // Translate abstract type into OEX informal specification type.
            String mnemonic = this.iTranslateTypeToMnemonic(p_type);

            // Create header section.
            XmlElement xroot = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME);

            XmlElement xchild = Helper.CreateNewXmlElement(m_xmldoc, "vOrgDataType", mnemonic);
            xroot.AppendChild(xchild);

            String value = p_orgvalue;
            // An empty value is not rejected. The element is still written with a null value, and
            // warnings go to both the document log and NLog.
            if (String.IsNullOrEmpty(value))
                {
                value = null;
                String str = "Element vOrgDataValue is mandatory but empty.";
                str = Helper.EncapsulateClassName(c_CLASSNAME) + " " + str;
                m_oexprops.ExportContext.OexDocLog.WarnMsg(str);
                m_log.Warn(str);
                }
            xchild = Helper.CreateNewXmlElement(m_xmldoc, "vOrgDataValue", value);
            xroot.AppendChild(xchild);

            m_log.Trace("Leave.");
            return xroot;
            } // GetXmlRepresentation


        /// <summary>Returns the value which addresses the provided abstract type best regarding the SAP OrderEntry standard.</summary>
        /// <param name="p_type">Defines the abstract organization data type.</param>
        /// <returns>Returns a mnemonic.</returns>
        /// <exception cref="ArgumentException">Is thrown if the value provided by p_type is unknown or not mapped properly.</exception>
        private String iTranslateTypeToMnemonic(Type p_type)
            {
            // Unknown enum values, such as casted integers, throw ArgumentException instead of
            // producing an element.
            String result;
            switch (p_type)
                {
                case Type.PJN_ProjectNumber: result = "PJN"; break;
                case Type.CON_ConditionNumber: result = "CON"; break;
                default:
                    {
                    String str = String.Format(Resources.Generic_ExMsgUnknownEnumValue, p_type.ToString());
                    throw new ArgumentException(str, "p_type");
                    }
                }
            return result;
            }
        } // class hdrOrgData
    } // namespace
