/*
 * Builds the root element of an OEX orders export and drives the rest of the tree. The root gets
 * the spec major version, the schema location and an optional test-transfer flag. The application
 * element, an optional producer comment and the oexFile element follow; oexFile in turn builds the
 * order document. GetXmlRepresentation is an explicit IoexDocFrame implementation, so it is
 * reachable only through that interface.
 */
using System.Xml;
using NLog;
using RenraDex.Logging;
using RenraDex.OexOrders.Export.v1_1_1;

namespace RenraDex.OexOrders.Export.v1_1_1
{
    internal class oexDocFrame : IoexDocFrame
    {
        #region "Internal Constants"
        private const string c_CLASSNAME = "oexDocFrame";
        private const string c_NAMESPACEURI = @"http://www.w3.org/2001/XMLSchema-instance";
        #endregion
        
        #region "Internal Class Variables"
        private static readonly Logger m_log;

        private OexProperties m_oexprops;
        private XmlDocument m_xmldoc;

        #endregion
        #region "Construtor"
        static oexDocFrame()
        {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }

        public oexDocFrame(XmlDocument p_xmldoc, OexProperties p_oexprops)
        {
            m_log.Trace("Enter.");

            m_xmldoc    = p_xmldoc;
            m_oexprops  = p_oexprops;

            m_log.Trace("Leave.");
        }
        #endregion

        #region "Main function"
        XmlElement IoexDocFrame.GetXmlRepresentation()
        {
            m_log.Trace("Enter.");

            XmlComment xmlcom;
            const string nmspturi               = c_NAMESPACEURI;

            XmlElement xmlelemnt;

            XmlElement xmloex                   = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);
            xmloex.SetAttribute("aMajor",               m_oexprops.RegSettings.SpecVersion.Major.ToString());
            // The xsi namespace is declared on the root before the schema location attribute is
            // set in that same namespace URI.
            xmloex.SetAttribute("xmlns:xsi",            nmspturi);
            xmloex.SetAttribute("noNamespaceSchemaLocation", nmspturi, this.iGetXsdFilename());

            // aTransferMode is written only in test mode; otherwise the attribute is absent.
            if (m_oexprops.RegSettings.TestTransferMode == true)
            {
                xmloex.SetAttribute("aTransferMode", "T");
            }

            oexApplication cls_oexapp   = new oexApplication(m_xmldoc, m_oexprops);
            xmlelemnt                   = cls_oexapp.GetXmlRepresentation();
            xmloex.AppendChild(xmlelemnt);

            // The producer comment sits between the application and file elements; null or empty
            // skips it.
            string comment              = m_oexprops.ProducerComment;
            if (!string.IsNullOrEmpty(comment))
            {
                xmlcom                  = m_xmldoc.CreateComment(comment); 
                xmloex.AppendChild(xmlcom);
            }

            oexFile cls_oexfile         = new oexFile(m_xmldoc, m_oexprops);
            xmlelemnt                   = cls_oexfile.GetXmlRepresentation();
            xmloex.AppendChild(xmlelemnt);

            m_log.Trace("Leave.");
            return xmloex;
        }
        #endregion

        #region "Internal Helpers"

        /// <summary>
        /// The schema file name is the prefix oex-orders_, followed by the spec version's ToString
        /// text and the .xsd extension.
        /// </summary>
        private string iGetXsdFilename()
        {
            m_log.Trace("Enter.");

            const string OEXFILENAME	= @"oex-orders_";
            string xsdname              = OEXFILENAME
                                        + m_oexprops.RegSettings.SpecVersion.ToString()
                                        + @".xsd";

            m_log.Trace("Leave.");
            return xsdname;
        }

        #endregion
    }
}
