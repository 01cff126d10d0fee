using System.Xml;

using RenraDex.Logging;
using RenraDex.OexOrders.Export.v2_1_0;
using RenraDex.Properties;

using NLog;

namespace RenraDex.OexOrders.Export.v2_1_0_plus {
    /// <summary>
    ///   internal class that represents the root element <b>oexDocFrame</b>
    /// </summary>
    /// <remarks>
    ///   purpose: provide the basic document's attributes.<br/>
    /// </remarks>
    internal class oexDocFrame : IoexDocFrame {
        // constants
        private const string c_CLASSNAME = "oexDocFrame";
        /// <summary>
        /// Builds the root element. The schema instance namespace is declared so
        /// noNamespaceSchemaLocation can point at the XSD file.
        /// </summary>
        private const string c_NAMESPACEURI = "http://www.w3.org/2001/XMLSchema-instance";
        private const string c_XSDFILENAME = "oex-orders_2.1.0.xsd";
        // fields
        private static readonly Logger m_log;
        private OexProperties m_oexprops;
        private XmlDocument m_xmldoc;

        // class constructor
        static oexDocFrame() {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }

        // instance constructor
        public oexDocFrame(XmlDocument p_xmldoc, OexProperties p_oexprops) {
            m_log.Trace("Enter.");

            m_xmldoc = p_xmldoc;
            m_oexprops = p_oexprops;

            // operation completed
            m_log.Trace("Leave.");
        }

        // methods
        /// <summary>
        ///   returns the DOM representation of the internal oexDocFrame element
        /// </summary>
        /// <returns>
        ///   <b>XmlElement</b> - root element of the DOM representation
        ///                       of the oexDocFrame incl. all children
        /// </returns>
        XmlElement IoexDocFrame.GetXmlRepresentation() {
            m_log.Trace("Enter.");

            // DocumentFrame
            XmlElement retxmlelem_mainpl, xmlelem;
            retxmlelem_mainpl = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME);

            retxmlelem_mainpl.SetAttribute(("aMajor"), m_oexprops.RegSettings.SpecVersion.Major.ToString());
            // set fixed known attributes
            retxmlelem_mainpl.SetAttribute("xmlns:xsi", c_NAMESPACEURI);
            // The three-argument overload puts this attribute in the xsi namespace declared above.
            retxmlelem_mainpl.SetAttribute(
                                "noNamespaceSchemaLocation",
                                c_NAMESPACEURI, c_XSDFILENAME
                            );
            // Test transfer mode marks the document with "T". Otherwise the attribute is left out.
            if (m_oexprops.RegSettings.TestTransferMode) {
                retxmlelem_mainpl.SetAttribute("aTransferMode", "T");
            }

            // Data Exchange System (DES) Information
            // see oexApplication
            oexApplication oex_app = new oexApplication(m_xmldoc, m_oexprops);
            xmlelem = oex_app.GetXmlRepresentation();
            retxmlelem_mainpl.AppendChild(xmlelem);

            // producer's comment
            // set the comment iff non-empty
            string tmpstr = m_oexprops.ProducerComment;
            // The producer comment is written as an XML comment and only when non-empty. It sits
            // between the application element and the order data.
            if (!string.IsNullOrEmpty(tmpstr)) {
                XmlComment xmlcomm = m_xmldoc.CreateComment(tmpstr);
                retxmlelem_mainpl.AppendChild(xmlcomm);
            }

            // Order Data Frame
            // see oexFile
            oexFile oex_file = new oexFile(m_xmldoc, m_oexprops);
            xmlelem = oex_file.GetXmlRepresentation();
            retxmlelem_mainpl.AppendChild(xmlelem);

            // operation completed
            m_log.Trace("Leave.");
            return retxmlelem_mainpl;
        }
    }
}
