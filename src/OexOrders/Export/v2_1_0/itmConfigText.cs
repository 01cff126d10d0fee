using System.Xml;

using NLog;

using RenraDex.OexOrders.Config;
using RenraDex.OexOrders.PositionData;



namespace RenraDex.OexOrders.Export.v2_1_0 {
	/// <summary>
	/// Summary description for itmConfigText.
	/// </summary>
	internal class itmConfigText {
		private const string c_CLASSNAME = "itmConfigText";
		private const int c_CHARS_PER_LINE = 80;
		// logging
		private readonly static Logger m_log;


		private readonly OexProperties m_oexprops;
        private readonly XmlDocument m_xmldoc;



		/// <summary>
		/// Static ctor. Used for initialize class members.
		/// </summary>
		static itmConfigText() {
			m_log = Logging.OexNLogManager.LogFactory.GetCurrentClassLogger();
		}
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="p_xmldoc">xml document to generate elements</param>
        /// <param name="p_oexprops">OEX file properties</param>
		public itmConfigText(XmlDocument p_xmldoc, OexProperties p_oexprops) {
			m_log.Trace("Enter.");

			m_xmldoc = p_xmldoc;
			m_oexprops = p_oexprops;

			m_log.Trace("Leave.");
		}


        /// <summary>
		/// Returns the instance represented as xml.
		/// </summary>
		/// <param name="p_option">the article option</param>
		/// <returns>instance xml representation</returns>
		public XmlElement GetXmlRepresentation(tmpArtOption p_option) {
			m_log.Trace("Enter.");

            string[] lines;
			
            XmlElement data;

			XmlElement element = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);


			// element: long text language
			string langstr = m_oexprops.HeaderData.ProjLanguage;
            data = Helper.CreateNewXmlElement(m_xmldoc, "vTextLanguage", langstr);
            element.AppendChild(data);


			// element: option id for long text
			string optidstr = p_option.IdText;
            data = Helper.CreateNewXmlElement(m_xmldoc, "vOptionText", optidstr);
            element.AppendChild(data);


			// multiple elements: optional text lines
			lines = Helper.SeparateTextLines(p_option.ValueText);
			lines = Helper.LimitTextLines(lines, c_CHARS_PER_LINE);
			for (int i = 0; i < lines.Length; i++) {
				data = Helper.CreateNewXmlElement(m_xmldoc, "vValueText", lines[i]);
                data.SetAttribute("aTextLineNo", (i + 1).ToString());
                data.SetAttribute("aLineFormat", @"\");
                element.AppendChild(data);
			}


			m_log.Trace("Leave.");
			return element;
		}
	}
}
