/*
 * Builds the "oexApplication" element from the export properties. It holds the application name as
 * vAppName and an eAppVersion element carrying aMajor and aMinor. The element is created in the
 * shared XmlDocument and returned to the caller to append, with no checks on the property values.
 */
using System;
using System.Xml;

using RenraDex.Logging;
using RenraDex.OexOrders.Export.v2_1_0;
using RenraDex.Properties;

using NLog;

namespace RenraDex.OexOrders.Export.v2_1_0_plus {
    // The Application Element
    //   Holds information concerning the software that has produced the document
    internal class oexApplication {
        // constants
        private const string c_CLASSNAME = "oexApplication";
        // fields
        private static readonly Logger m_log;
        private OexProperties m_oexprops;
        private XmlDocument m_xmldoc;

        // class constructor
        static oexApplication() {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }

        // instance constructors
        public oexApplication(XmlDocument p_xmldoc, OexProperties p_oexprops) {
            m_log.Trace("Enter.");

            m_xmldoc   = p_xmldoc;
            m_oexprops = p_oexprops;

            // operation completed
            m_log.Trace("Leave.");
        }

        // methods
        public XmlElement GetXmlRepresentation() {
            m_log.Trace("Enter.");

            XmlElement retxmlelem_mainpl, xmlelem;
            retxmlelem_mainpl = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME);

            string tmpstr;
            // The Application Name
            tmpstr = m_oexprops.ApplicationName;
            xmlelem = Helper.CreateNewXmlElement(m_xmldoc, ("vAppName"), tmpstr);
            retxmlelem_mainpl.AppendChild(xmlelem);

            // The Application Version
            xmlelem = Helper.CreateNewXmlElement(m_xmldoc, ("eAppVersion"), null);
            xmlelem.SetAttribute(("aMajor"), m_oexprops.BasketVersionMJ.ToString());
            xmlelem.SetAttribute(("aMinor"), m_oexprops.BasketVersionMN.ToString());
            retxmlelem_mainpl.AppendChild(xmlelem);

            // operation completed
            m_log.Trace("Leave.");
            return retxmlelem_mainpl;
        }
    }
}
