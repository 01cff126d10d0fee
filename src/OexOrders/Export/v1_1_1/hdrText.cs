using System;
using System.Xml;

using NLog;
using RenraDex;
using RenraDex.Logging;

namespace RenraDex.OexOrders.Export.v1_1_1 {

	/// <summary>
	/// Class defining a text and supporting its export.
	/// </summary>
	/// <seealso cref="ExportOexOrder1_1_1Class"/>
	internal class hdrText {

		internal enum Type {
			HEAD_HeaderText,
			PAYC_PaymentConditions,
			DCON_DeliveryConditions
		}

		private const string c_CLASSNAME = "hdrText";
		private static readonly Logger m_log;
		private OexProperties m_oexprops;
		private XmlDocument m_xmldoc; // the XML file

		static hdrText() {
			m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="p_xmldoc">Export XML document.</param>
		/// <param name="p_oexprops">Infrastructure.</param>
		public hdrText(XmlDocument p_xmldoc, OexProperties p_oexprops) {
			m_log.Trace("Enter.");
			m_xmldoc = p_xmldoc;
			m_oexprops = p_oexprops;
			m_log.Trace("Leave.");
		}

		// XML export method
		/// <summary>
		/// Method to export a header text based on the given arguments.
		/// </summary>
		/// <param name="p_type">Text type.</param>
		/// <param name="p_text">Text description.</param>
		/// <returns>Complete OEX Orders 1.x file header text XML element.</returns>
		public XmlElement GetXmlRepresentation(Type p_type, string p_text) {
			m_log.Trace("Enter.");
			// variables
			string[] text_lines;
			string type;
			// code
			switch ( p_type ) {
				case Type.HEAD_HeaderText:
					type = "HEAD";
					break;
				case Type.PAYC_PaymentConditions:
					type = "PAYC";
					break;
				case Type.DCON_DeliveryConditions:
					type = "DCON";
					break;
				default:
					throw new ArgumentException(string.Format(Properties.Resources.Generic_ExMsgUnknownEnumValue, p_type.ToString()), "p_type");
			}
			// Lines are split first, then limited to 80 characters each.
			text_lines = Helper.SeparateTextLines(p_text);
			text_lines = Helper.LimitTextLines(text_lines, 80);
			XmlElement result = iCreateHeaderTextElement(type, text_lines);
			m_log.Trace("Leave.");
			// return
			return result;
		}

		// internal methods

		private XmlElement iCreateHeaderTextElement(string p_type, string[] p_txtlines) {
			m_log.Trace("Enter.");
			// variables
			XmlElement header_text, text_element;
			string[] t_txtlines;
			// code
			header_text = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME);
			// export text type
			text_element = Helper.CreateNewXmlElement(m_xmldoc, "vTextType", p_type);
			header_text.AppendChild(text_element);
			// export the language
			string tlang = m_oexprops.HeaderData.ProjLanguage;
			text_element = Helper.CreateNewXmlElement(m_xmldoc, "vTextLanguage", tlang);
			header_text.AppendChild(text_element);
			// export the actual text ...
			if ( null == p_txtlines ) {
				t_txtlines = new string[] { string.Empty };
			} else {
				if ( 0 == p_txtlines.Length )
					t_txtlines = new string[] { string.Empty };
				else
					t_txtlines = p_txtlines;
			}
			// ... output one text element for every line
			for(int i = 0; i < t_txtlines.Length; i++) {
				text_element = Helper.CreateNewXmlElement(m_xmldoc, "vTextContent", t_txtlines[i]);
				// Line numbers are 1-based.
				text_element.SetAttribute("aTextLineNo", (i + 1).ToString());
				header_text.AppendChild(text_element);
			}
			m_log.Trace("Leave.");
			// return
			return header_text;
		}
	}
}
