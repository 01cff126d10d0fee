using System;
using System.Xml;
using NLog;



namespace RenraDex.OexOrders.Export.v2_1_0 {
	/// <summary>
	/// Summary description for itmOrgData.
	/// </summary>
	internal class itmOrgData {

		// class name, for messages
		private const string c_CLASSNAME = "itmOrgData";
		// logging
		private readonly static Logger m_log;



        private readonly XmlDocument m_xmldoc;


		/// <summary>
		/// Static ctor. Used for initialize class members.
		/// </summary>
		static itmOrgData() {
			m_log = Logging.OexNLogManager.LogFactory.GetCurrentClassLogger();
		}
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="p_xmldoc">xml document to generate elements</param>
		public itmOrgData(XmlDocument p_xmldoc) {
			m_log.Trace("Enter.");

			m_xmldoc = p_xmldoc;

			m_log.Trace("Leave.");
		}


        /// <summary>
		/// Returns the instance represented as xml.
		/// </summary>
		/// <param name="p_odtype">type of data</param>
		/// <param name="p_valuestr">string representation of value</param>
		/// <returns>instance xml representation</returns>
		public XmlElement GetXmlRepresentation(Type p_odtype, string p_valuestr) {
			// The value is written unchanged. Unlike references, an empty value raises no warning.
			m_log.Trace("Enter.");

			XmlElement data;
			// translate
			string dtypestr = iTranslateTypeToMnemonic(p_odtype);

            XmlElement element = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);

            // original data type
            data = Helper.CreateNewXmlElement(m_xmldoc, "vOrgDataType", dtypestr);
            element.AppendChild(data);

            // Content - Changing data to that reference
            data = Helper.CreateNewXmlElement(m_xmldoc, "vOrgDataValue", p_valuestr);
            element.AppendChild(data);

            return element;
		}

		/// <summary>
		/// Translates the <see cref="Type"/> into a mnemonic.
		/// </summary>
		/// <param name="p_type">the type enum value</param>
		/// <returns>the reference type as a string</returns>
		private string iTranslateTypeToMnemonic(Type p_type) {
			string retval;

			// Each enum member maps to its own name. An unmapped value throws ArgumentException.
			switch (p_type) {
				case Type.CNF:
					retval = "CNF";
					break;
				case Type.DIV:
					retval = "DIV";
					break;
				case Type.ITM:
					retval = "ITM";
					break;
				case Type.LOC:
					retval = "LOC";
					break;
				case Type.POS:
					retval = "POS";
					break;
				default:
					throw new ArgumentException(
                        string.Format(Properties.Resources.Generic_ExMsgUnknownEnumValue, p_type.ToString()),
						"p_type");
			}

			return retval;
		}


        // local data
		internal enum Type {
			ITM,
			CNF,
			POS,
			LOC,
			DIV
		}
	}
}
