using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace RenraDex.OexOrders
{
    internal class OexOrdersValidation
    {
        /// <summary>
        /// Returns TRUE if xml document to validate is valid, otherwise FALSE.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return m_isvalid;
            }
        }

        /// <summary>
        /// Returns error messages from the last validation process.
        /// Oher than string.Empty if process validation failed.
        /// </summary>
        public string ErrorMsg
        {
            get
            {
                return m_errormsg;
            }
        }

        private bool m_isvalid;
        /// <summary>
        /// Holds the message of the last validation error or exception. A later successful
        /// validation does not reset it to empty.
        /// </summary>
        private string m_errormsg = string.Empty;


        /// <summary>
        /// Create default instance.
        /// </summary>
        public OexOrdersValidation()
        {
            // initialize validator
            m_isvalid = false;
            m_errormsg = string.Empty;
        }


        /// <summary>
        /// Validate p_xmlstr according to p_xsds.
        /// </summary>
        /// <param name="p_xmlstr">The whole oex orders document or string being valid according to the XSD schema contained in p_xsds parameter.</param>
        /// <param name="p_xsds">Location/content of one or more parts of the schema document(s).</param>
        /// <param name="p_ispath">TRUE if p_xsds are a paths to schema parts; FALSE if p_xds represent the schema itself.</param>
        public bool ValidateString(string p_xmlstr, string[] p_xsds, bool p_ispath)
        {
            // An empty string is rejected in the same way as null, with ArgumentNullException.
            if (string.IsNullOrEmpty(p_xmlstr))
            {
                m_isvalid = false;
                throw new ArgumentNullException("p_xmlstr");
            }
            // ... ok

            try
            {
                using (StringReader stringreader = new StringReader(p_xmlstr))
                {
                    using (XmlReader xreader = XmlReader.Create(stringreader))
                    {
                        // Parse and schema load errors are caught below. They become a false
                        // result with their message kept, instead of being thrown.
                        m_isvalid = iValidate(xreader, p_xsds, p_ispath);
                    }
                }
            }
            catch (Exception ex)
            {
                m_errormsg = ex.Message;
                m_isvalid = false;
            }

            return m_isvalid;
        }


        /// <summary>
        /// Validate p_xmldoc according to p_xsds.
        /// </summary>
        /// <param name="p_xmldoc">The whole oex orders document being valid according to the XSD schema contained in p_xsds parameter.</param>
        /// <param name="p_xsds">Location/content of one or more parts of the schema document(s).</param>
        /// <param name="p_ispath">TRUE if p_xsds are a paths to schema parts; FALSE if p_xds represent the schema itself.</param>
        public bool ValidateXmlDoc(XmlDocument p_xmldoc, string[] p_xsds, bool p_ispath)
        {
            if (p_xmldoc == null)
            {
                m_isvalid = false;
                throw new ArgumentNullException("p_xmldoc");
            }
            // ... ok

            try
            {
                // The document is serialised and parsed again, so validation runs on the text form
                // rather than on the in-memory nodes.
                using (StringWriter stringwriter = new StringWriter())
                {
                    using (XmlTextWriter xwriter = new XmlTextWriter(stringwriter))
                    {
                        p_xmldoc.WriteTo(xwriter);
                    }
                    using (StringReader stringreader = new StringReader(stringwriter.ToString()))
                    {
                        using (XmlTextReader xreader = new XmlTextReader(stringreader))
                        {
                            // The reader resolves no external resources while the document is
                            // validated.
                            xreader.XmlResolver = null;
                            m_isvalid = iValidate(xreader, p_xsds, p_ispath);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                m_errormsg = ex.Message;
                m_isvalid = false;
            }

            return m_isvalid;
        }


        private bool iValidate(XmlReader p_xreader, string[] p_xsds, bool p_ispath)
        {
            if (p_xreader == null)
            {
                throw new ArgumentNullException("p_sreader");
            }
            if (p_xsds == null)
            {
                throw new ArgumentNullException("p_xsds");
            }
            // ... ok


            XmlSchemaSet schemaset = new XmlSchemaSet();

            if (p_ispath)
            {
                foreach (string loc in p_xsds)
                {
                    schemaset.Add(null, loc);
                }
            }
            else
            {
                foreach (string xsdstr in p_xsds)
                {
                    using (StringReader stringreader = new StringReader(xsdstr))
                    {
                        using (XmlTextReader txreader = new XmlTextReader(stringreader))
                        {
                            // With a null resolver, includes or imports inside inline schema
                            // strings are not resolved.
                            txreader.XmlResolver = null;
                            schemaset.Add(null, txreader);
                        }
                    }
                }
            }

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
            settings.ValidationEventHandler += iValidationHandler;
            settings.Schemas = schemaset;


            // Cleared to false by iValidationHandler. Reading stops at the first validation error,
            // so only that first message is kept.
            m_isvalid = true;
            // Validation happens while the document is read. Without a handler, a schema error
            // would throw instead of being recorded.
            using (XmlReader xreader = XmlReader.Create(p_xreader, settings))
            {

                while (xreader.Read())
                {
                    if (!m_isvalid)
                    {
                        break;
                    }
                }

            }

            return m_isvalid;
        }

        private void iValidationHandler(object p_sender, ValidationEventArgs p_args)
        {
            m_isvalid = false;
            m_errormsg = p_args.Message;
        }
    }
}
