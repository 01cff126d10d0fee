/*
 * Builds an "itmReference" element holding a reference type mnemonic, a reference value and a
 * description, created in the shared XmlDocument. Empty inputs still produce their child elements,
 * and a warning is written to both the export document log and NLog.
 */
using System;
using System.Xml;

using RenraDex.Logging;
using RenraDex.OexOrders.Config;
using RenraDex.OexOrders.Export.v2_1_0;
using RenraDex.Properties;

using NLog;

namespace RenraDex.OexOrders.Export.v2_1_0_plus {
    internal class itmReference {

        internal enum Type {
            Link,
        }

        // constants
        private static string c_CLASSNAME = "itmReference";
        // fields
        private static readonly Logger  m_log = null;
        private OexProperties  m_oexprops;
        private XmlDocument    m_xmldoc;

        // class constructor
        static itmReference() {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }

        // instance constructors
        public itmReference(XmlDocument p_xmldoc, OexProperties p_oexprops) {
            m_log.Trace("Enter.");

            m_xmldoc = p_xmldoc;
            m_oexprops = p_oexprops;
            // operation completed
            m_log.Trace("Leave.");
        }

        // methods
        public XmlElement GetXmlRepresentation(Type p_type, string p_entry, string p_descr) {
            m_log.Trace("Enter.");

            string typstr, desstr;
            XmlElement retxmlelem_mainpl, xmlelem;

            // The type is translated before any element is created, so an unknown type throws and
            // no partial element is built.
            typstr = iTranslateTypeToMnemonic(p_type);

            retxmlelem_mainpl = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME);
            xmlelem = Helper.CreateNewXmlElement(m_xmldoc, ("vReferenceType"), typstr);
            retxmlelem_mainpl.AppendChild(xmlelem);

            // mandatory !!! otherwise Validation WILL fail
            desstr = p_entry;
            string msgmanda;
            // An empty string is turned into null before the element is created, so a null or
            // empty entry is handled the same way. The warning goes to the export document log as
            // well as to the class logger.
            if (string.IsNullOrEmpty(desstr)) {
                desstr = null;
                msgmanda = "Element hdrReference.vReferenceValue is mandatory but empty.";
                m_oexprops.ExportContext.OexDocLog.WarnMsg(msgmanda);
                m_log.Warn(msgmanda);
            }
            xmlelem = Helper.CreateNewXmlElement(m_xmldoc, ("vReferenceValue"), desstr);
            retxmlelem_mainpl.AppendChild(xmlelem);

            // mandatory !!! otherwise Validation WILL fail
            desstr = p_descr;
            // The description follows the same rule as the value: the element is always added, and
            // empty input only adds warnings.
            if (string.IsNullOrEmpty(desstr)) {
                desstr = null;
                msgmanda = "Element hdrReference.vReferenceDesc is mandatory but empty.";
                m_oexprops.ExportContext.OexDocLog.WarnMsg(msgmanda);
                m_log.Warn(msgmanda);
            }
            xmlelem = Helper.CreateNewXmlElement(m_xmldoc, ("vReferenceDesc"), desstr);
            retxmlelem_mainpl.AppendChild(xmlelem);

            // operation completed
            m_log.Trace("Leave.");
            return retxmlelem_mainpl;
        }

        /// <summary>
        /// Link is the only value that maps, to "LNK". Any other value throws ArgumentException
        /// with the unknown value named in the message.
        /// </summary>
        private string iTranslateTypeToMnemonic(Type p_type) {
            string retmnemonic;
            switch (p_type) {
                case (Type.Link):
                    retmnemonic = "LNK";
                    break;
                default:
                    throw new ArgumentException(
                                    string.Format(Resources.Generic_ExMsgUnknownEnumValue, p_type.ToString()),
                                        "p_type");
            }
            return retmnemonic;
        }

    }
}
