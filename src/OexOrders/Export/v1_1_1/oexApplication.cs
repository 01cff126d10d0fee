/*
 * Builds the oexApplication element, which names the producing application and its version from
 * the export properties; oexDocFrame appends it directly under the root.
 */
using System.Xml;
using NLog;
using RenraDex.Logging;
using RenraDex.OexOrders.Export.v1_1_1;

namespace RenraDex.OexOrders.Export.v1_1_1
{
    internal class oexApplication
    {
        #region "Internal Constants"
        private const string c_CLASSNAME = "oexApplication";
        #endregion

        #region "Internal Class Variables"
        private static readonly Logger m_log;

        private OexProperties m_oexprops;

        private XmlDocument m_xmldoc;

        #endregion
        #region "Construtor"
        static oexApplication()
        {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }

        public oexApplication(XmlDocument p_xmldoc, OexProperties p_oexprops)
        {
            m_log.Trace("Enter.");

            m_xmldoc    = p_xmldoc;
            m_oexprops  = p_oexprops;

            m_log.Trace("Leave.");
        }
        #endregion
        
        #region "Main function"
        public XmlElement GetXmlRepresentation()
        {
            m_log.Trace("Enter.");

            // Children are appended in the order vAppName, then eAppVersion.
            XmlElement xmlparent    = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);

            XmlElement xml;

            string str                      = m_oexprops.ApplicationName;
            xml                             = Helper.CreateNewXmlElement(m_xmldoc, "vAppName", str);
            xmlparent.AppendChild(xml);

            // eAppVersion has no text. The version is carried only in its aMajor and aMinor
            // attributes, taken from the basket version numbers rather than the OEX spec version.
            xml                             = Helper.CreateNewXmlElement(m_xmldoc, "eAppVersion", null);
            xml.SetAttribute("aMajor",  m_oexprops.BasketVersionMJ.ToString());
            xml.SetAttribute("aMinor",  m_oexprops.BasketVersionMN.ToString());
            xmlparent.AppendChild(xml);

            m_log.Trace("Leave.");
            return xmlparent;
        }
        #endregion
    }
}
