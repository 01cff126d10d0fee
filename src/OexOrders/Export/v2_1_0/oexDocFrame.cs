using System.Xml;

namespace RenraDex.OexOrders.Export.v2_1_0
{
    using NLog;
    using RenraDex.Logging;

    /// <summary>
    /// -This class generates the root element "oexDocFrame"
    /// -Signing the object out of Application context
    ///  (the object in interface IoexDocFrame [Export.cs]),
    ///  corresponding to the XML-Schema "ordes.xsd".
    /// </summary>
    internal class oexDocFrame : IoexDocFrame
    {
        #region Fields

        private const string c_CLASSNAME = "oexDocFrame";
        private const string c_NAMESPACEURI = "http://www.w3.org/2001/XMLSchema-instance";
        private const string c_XSDFILENAME = "oex-orders_2.1.0.xsd";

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
        static oexDocFrame()
        {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }

        public oexDocFrame(XmlDocument p_xmldoc, OexProperties p_oexprops)
        {
            m_log.Trace("Enter.");
            m_xmldoc = p_xmldoc;
            m_oexprops = p_oexprops;
            m_log.Trace("Leave.");
        }

        #endregion Constructor

        // Attention! We use here an explicit implementation
        // of an interface, which is only allowed here (again)
        // within the individual XML-class files.
        XmlElement IoexDocFrame.GetXmlRepresentation()
        {
            m_log.Trace("Enter.");
            
            //
            // Create the root node.
            //
            XmlElement xmlnewele = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);

            //
            // Write root node specific attributes.
            //
            xmlnewele.SetAttribute("aMajor", m_oexprops.RegSettings.SpecVersion.Major.ToString());
            // The xsi prefix is declared as a plain attribute so the next call can bind
            // noNamespaceSchemaLocation to that namespace.
            xmlnewele.SetAttribute("xmlns:xsi", c_NAMESPACEURI);
            xmlnewele.SetAttribute("noNamespaceSchemaLocation", c_NAMESPACEURI, c_XSDFILENAME);
            if (m_oexprops.RegSettings.TestTransferMode)
            {
                // The transfer mode attribute is written only in test mode; without it the order
                // counts as a normal transfer.
                xmlnewele.SetAttribute("aTransferMode", "T");
            }


            //
            // <oexApplication> begins here.
            //
            oexApplication cls_oexApplication = new oexApplication(m_xmldoc, m_oexprops);
            XmlElement xmlobject = cls_oexApplication.GetXmlRepresentation();
            xmlnewele.AppendChild(xmlobject);

            string comment = m_oexprops.ProducerComment;
            // The comment is placed after the application element, and only when text is present,
            // so no empty comment is written.
            if (!string.IsNullOrEmpty(comment))
            {
                XmlComment node = m_xmldoc.CreateComment(comment);
                xmlnewele.AppendChild(node);
            }
            //
            // </oexApplication> ends here.
            //


            //
            // <oexFile> begins here.
            //
            oexFile cls_oexFile = new oexFile(m_xmldoc, m_oexprops);
            xmlobject = cls_oexFile.GetXmlRepresentation();
            xmlnewele.AppendChild(xmlobject);
            //
            // </oexFile> ends here.
            //

            m_log.Trace("Leave.");
            return xmlnewele;
        }
    }
}
