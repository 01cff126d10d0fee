/*
 * Builds the itmConfigText element for one configured article option: the project language, the
 * option's text, and its value text split into numbered lines. itmConfiguration creates one per
 * option and nests the result.
 */
using System.Xml;
using NLog;
using RenraDex.Logging;
using RenraDex.OexOrders.Export.v1_1_1;
using RenraDex.OexOrders.PositionData;

namespace RenraDex.OexOrders.Export.v1_1_1
{
    internal class itmConfigText
    {
        #region "Internal Constants"
        
        private const string c_CLASSNAME    = "itmConfigText";

        /// <summary>
        /// Line length limit handed to Helper.LimitTextLines for the value text.
        /// </summary>
        private const int c_CHARS_PER_LINE  = 80;

        #endregion
        #region "Internals - Class Variables"

        private static readonly Logger m_log;

        private readonly OexProperties m_oexprops;
        private readonly XmlDocument   m_xmldoc;

        #endregion
        #region "Construtor"

        static itmConfigText()
        {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }

        public itmConfigText(XmlDocument p_xmldoc, OexProperties p_oexprops)
        {
            m_log.Trace("Enter.");

            m_xmldoc    = p_xmldoc;
            m_oexprops  = p_oexprops;

            m_log.Trace("Leave.");
        }

        #endregion

        #region "Main function"

        public XmlElement GetXmlRepresentation(tmpArtOption p_option)
        {
            m_log.Trace("Enter.");

            string[] text_lines;
            XmlElement xmlval;

            XmlElement xml = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);

            string str = m_oexprops.HeaderData.ProjLanguage;
            xmlval = Helper.CreateNewXmlElement(m_xmldoc, "vTextLanguage", str);
            xml.AppendChild(xmlval);

            str = p_option.IdText;
            xmlval = Helper.CreateNewXmlElement(m_xmldoc, "vOptionText", str);
            xml.AppendChild(xmlval);

            // Lines are split first and then limited, and each resulting line gets its own
            // vValueText element; when no lines result, none are written.
            text_lines  = Helper.SeparateTextLines(p_option.ValueText);
            text_lines  = Helper.LimitTextLines(text_lines, c_CHARS_PER_LINE);
            for (int i = 0; i < text_lines.Length; i++)
            {
                xmlval = Helper.CreateNewXmlElement(m_xmldoc, "vValueText", text_lines[i]);
                // Numbering is 1-based in output order, e.g. three lines get aTextLineNo 1, 2 and
                // 3.
                xmlval.SetAttribute("aTextLineNo", (i + 1).ToString());
                xml.AppendChild(xmlval);
            }

            m_log.Trace("Leave.");
            return xml;
        }
        #endregion
    }
}
