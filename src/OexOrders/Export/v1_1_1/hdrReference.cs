/*
 * Builds one hdrReference element for an order header, holding a reference type mnemonic, a value
 * and a description. The nested enum selects the type, which is mapped to LNK or DOC. An empty
 * value or description is still written as an element, but is also reported as a warning to both
 * the document log and NLog.
 */
using System;
using System.Xml;
using NLog;
using RenraDex.Logging;
using RenraDex.OexOrders.Export.v1_1_1;
using RenraDex.Properties;

namespace RenraDex.OexOrders.Export.v1_1_1
{
    /// <summary>
    /// Handling of all references called "hdrReference" described by OEX.
    /// </summary>
    internal class hdrReference
    {
        #region "Type Definitions"
        internal enum Type
        {
            Link        = 0
        ,   Document
        }
        #endregion

        #region "Internal Constants"
        /// <summary>
        /// Element name, assigned in the static constructor, which runs before any instance exists.
        /// </summary>
        private static string c_CLASSNAME;
        #endregion

        #region "Internal Class Variables"
        private static readonly Logger m_log;

        private OexProperties m_oexprops;
        private XmlDocument m_xmldoc;

        #endregion
        #region "Construtor"
        static hdrReference()
        {
            c_CLASSNAME = "hdrReference";
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }

        public hdrReference(XmlDocument p_xmldoc, OexProperties p_oexprops)
        {
            m_log.Trace("Enter.");

            m_xmldoc    = p_xmldoc;
            m_oexprops  = p_oexprops;

            m_log.Trace("Leave.");
        }
        #endregion


        #region "Main function"
        /// <summary>
        /// Child order is fixed: vReferenceType, vReferenceValue, vReferenceDesc. An unknown type
        /// throws before any element is created.
        /// </summary>
        public XmlElement GetXmlRepresentation(Type p_type, string p_entry, string p_descr)
        {
            m_log.Trace("Enter.");
            
            XmlElement  xml;

            string reftypestr           = this.iTranslateTypeToMnemonic(p_type);

            XmlElement xmlparent        = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);
            
            xml                         = Helper.CreateNewXmlElement(m_xmldoc, "vReferenceType", reftypestr);
            xmlparent.AppendChild(xml);

            string val                  = p_entry;
            string msg;
            // Null and empty are treated alike: the value is normalised to null and still passed
            // on, so the mandatory element is emitted rather than omitted.
            if (string.IsNullOrEmpty(val))
            {
                val                    = null;
                msg                    = "Element hdrReference.vReferenceValue is mandatory but empty.";
                m_oexprops.ExportContext.OexDocLog.WarnMsg(msg);
                m_log.Warn(msg);
            }
            xml                         = Helper.CreateNewXmlElement(m_xmldoc, "vReferenceValue", val);
            xmlparent.AppendChild(xml);

            val                         = p_descr;
            if (string.IsNullOrEmpty(val))
            {
                val                    = null;
                msg                    = "Element hdrReference.vReferenceDesc is mandatory but empty.";
                m_oexprops.ExportContext.OexDocLog.WarnMsg(msg);
                m_log.Warn(msg);
            }
            xml                         = Helper.CreateNewXmlElement(m_xmldoc, "vReferenceDesc", val);
            xmlparent.AppendChild(xml);

            m_log.Trace("Leave.");
            return xmlparent;
        }
        #endregion
        
        #region "Internal Functions"
        /// <summary>
        /// Maps each enum member to its three-letter code. A value outside the enum, such as a cast
        /// integer 5, throws ArgumentException naming p_type.
        /// </summary>
        private string iTranslateTypeToMnemonic(Type p_type)
        {
            string ret_str;
            switch (p_type)
            {
            case hdrReference.Type.Link:
                ret_str     = "LNK";
                break;

            case hdrReference.Type.Document:
                ret_str     = "DOC";
                break;

            default:
                throw new ArgumentException(string.Format(Resources.Generic_ExMsgUnknownEnumValue, p_type.ToString()), "p_type");
            }

            return ret_str;
        }
        #endregion
    }
}
