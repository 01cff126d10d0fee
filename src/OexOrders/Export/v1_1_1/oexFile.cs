/*
 * Builds the oexFile element that wraps the single order document. It declares a document count of
 * 1 and writes document type ORDERS with the major, minor and build numbers of the configured spec
 * version. It then appends the oexDocument element, built from the same XML document and
 * properties.
 */
using System.Xml;
using NLog;
using RenraDex.Logging;
using RenraDex.OexOrders.Export.v1_1_1;

namespace RenraDex.OexOrders.Export.v1_1_1
{
    internal class oexFile
    {
        #region "Internal Constants"
        private const string c_CLASSNAME = @"oexFile";
        #endregion
        
        #region "Internal Class Variables"
        private static readonly Logger m_log;

        private OexProperties m_oexprops;
        private XmlDocument m_xmldoc;

        #endregion
        #region "Construtor"
        static oexFile()
        {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }

        public oexFile(XmlDocument p_xmldoc, OexProperties p_oexprops)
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
            
            XmlElement xml;
            XmlElement xmloexfile   = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);
            // Hard-coded because exactly one oexDocument child is appended below.
            xmloexfile.SetAttribute("aDocumentCount", @"1");
            
            const string doctype   = @"ORDERS";

            OexOrdersSpecVersion ver    = m_oexprops.RegSettings.SpecVersion;
            xml                       	= Helper.CreateNewXmlElement(m_xmldoc, @"vDocumentType", doctype);
            xml.SetAttribute("aMajor", ver.Major.ToString());
            xml.SetAttribute("aMinor", ver.Minor.ToString());
            xml.SetAttribute("aBuild", ver.Build.ToString());
            xmloexfile.AppendChild(xml);

            // The document is built last, so exceptions from oexDocument, such as a missing or
            // ambiguous position source, surface from this call.
            oexDocument cls_oexdoc    = new oexDocument(m_xmldoc, m_oexprops);
            xml                       = cls_oexdoc.GetXmlRepresentation();
            xmloexfile.AppendChild(xml);

            m_log.Trace("Leave.");
            return xmloexfile;
        }
        #endregion
    }
}
