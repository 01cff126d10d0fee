using System.Xml;

namespace RenraDex.OexOrders.Export.v2_1_0
{
    using NLog;
    using RenraDex.Logging;

    /// <summary>
    /// DESC: This class represents a class for the top node in the Document.
    /// 
    /// </summary>
    internal class oexFile
    {
        #region Fields

        private const string c_CLASSNAME = "oexFile";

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
        static oexFile()
        {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }

        public oexFile(XmlDocument p_xmldoc, OexProperties p_oexprops)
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

            // create the root node
            XmlElement xmlnewele = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);
            xmlnewele.SetAttribute("aDocumentCount", "1");

            // write all subnodes

            // get OexOrders spec version:
            OexOrdersSpecVersion specver = m_oexprops.RegSettings.SpecVersion;
            // The version is taken from the registry settings, so the attributes follow the
            // configured spec version and not this namespace's folder name.
            XmlElement xmlsubele = Helper.CreateNewXmlElement(m_xmldoc, "vDocumentType", "ORDERS");
            xmlsubele.SetAttribute("aMajor", specver.Major.ToString());
            xmlsubele.SetAttribute("aMinor", specver.Minor.ToString());
            xmlsubele.SetAttribute("aBuild", specver.Build.ToString());
            xmlnewele.AppendChild(xmlsubele);
 
            // The document is appended after the type element, so the document type always comes
            // first in the file.
            oexDocument cls_oexdocument = new oexDocument(m_xmldoc, m_oexprops);
            xmlsubele = cls_oexdocument.GetXmlRepresentation();
            xmlnewele.AppendChild(xmlsubele);

            m_log.Trace("Leave.");
            return xmlnewele;
        }
    }
}
