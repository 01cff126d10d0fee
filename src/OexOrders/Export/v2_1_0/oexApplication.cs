using System.Xml;

namespace RenraDex.OexOrders.Export.v2_1_0
{
    using NLog;
    using RenraDex.Logging;

    /// <summary>
    /// -This class is necassary for the root element <oexDocFrame>;
    /// -Corrseponds to oex-orders_2.1.0.xsd;
    /// </summary>
    internal class oexApplication
    {
        #region Fields

        private const string c_CLASSNAME = "oexApplication";

        /// <summary>
        /// declaration and forward initialization of the class logger.
        /// </summary>
        private static readonly Logger m_log;

        //
        // Logger Module internal object references.
        //
        private OexProperties m_oexprops;
        private XmlDocument m_xmldoc;
        #endregion Fields

        #region Constructor

        //
        // Initialize our logger.
        //
        static oexApplication()
        {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }

        public oexApplication(XmlDocument p_xmldoc, OexProperties p_oexprops)
        {
            m_log.Trace("Enter.");
            m_xmldoc = p_xmldoc;
            m_oexprops = p_oexprops;
            m_log.Trace("Leave.");
        }
        #endregion Constructor

        public XmlElement GetXmlRepresentation()
        {
            m_log.Trace("Enter.");

            // create the main node
            XmlElement xmlnewele = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);
            
            // write all subnodes
            XmlElement xmlsubele;
            string value;
            value = m_oexprops.ApplicationName;
            xmlsubele = Helper.CreateNewXmlElement(m_xmldoc, "vAppName", value);
            xmlnewele.AppendChild(xmlsubele);
            xmlsubele = Helper.CreateNewXmlElement(m_xmldoc, "eAppVersion", null);
            // The basket version goes into two attributes, so version 3.12 becomes aMajor "3" and
            // aMinor "12".
            xmlsubele.SetAttribute("aMajor", m_oexprops.BasketVersionMJ.ToString());
            xmlsubele.SetAttribute("aMinor", m_oexprops.BasketVersionMN.ToString());
            xmlnewele.AppendChild(xmlsubele);

            m_log.Trace("Leave.");
            return xmlnewele;
        }
    }
}
