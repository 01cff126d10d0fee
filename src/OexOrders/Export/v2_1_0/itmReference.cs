using System;
using System.Xml;

using NLog;



namespace RenraDex.OexOrders.Export.v2_1_0 {
	/// <summary>
	/// Summary description for itmReference.
	/// </summary>
	internal class itmReference {
		// class name, for messages
		private static string c_CLASSNAME = "itmReference";
		// logging
		private readonly static Logger m_log = null;

		// members
		private OexProperties m_oexprops;
        private XmlDocument m_xmldoc;


        /// <summary>
        /// Static ctor. Used for initialize class members.
        /// </summary>
		static itmReference() {
			m_log = Logging.OexNLogManager.LogFactory.GetCurrentClassLogger();
		}
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="p_xmldoc">xml document to generate elements</param>
        /// <param name="p_oexprops">OEX file properties</param>
        public itmReference(XmlDocument p_xmldoc, OexProperties p_oexprops) {
			m_log.Trace("Enter.");

			m_xmldoc = p_xmldoc;
			m_oexprops = p_oexprops;

			m_log.Trace("Leave.");
		}


		/// <summary>
		/// Returns the instance represented in xml
		/// </summary>
		/// <param name="p_type">type of set of data</param>
		/// <param name="p_entry">entry</param>
		/// <param name="p_descr">a description</param>
		/// <returns>instance as xml element representation</returns>
		public XmlElement GetXmlRepresentation(Type p_type, string p_entry, string p_descr) {
			m_log.Trace("Enter.");

			XmlElement data;
			// translate
			string typestr = iTranslateTypeToMnemonic(p_type);

            XmlElement element = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);

            // element: reference type
            data = Helper.CreateNewXmlElement(m_xmldoc, "vReferenceType", typestr);
            element.AppendChild(data);


			// element: reference value
			string vref = p_entry;
			string warntxt;
			if (string.IsNullOrEmpty(vref)) {
				// is a mandatory value
				vref = null;
				warntxt = "Element hdrReference.vReferenceValue is mandatory but empty.";
				m_oexprops.ExportContext.OexDocLog.WarnMsg(warntxt);
				m_log.Warn(warntxt);
			}
			data = Helper.CreateNewXmlElement(m_xmldoc, "vReferenceValue", vref);
            element.AppendChild(data);


			// element: reference description
			string vdescr = p_descr;
			if (string.IsNullOrEmpty(vdescr)) {
				// is a mandatory value
				vdescr = null;
				warntxt = "Element hdrReference.vReferenceDesc is mandatory but empty.";
				m_oexprops.ExportContext.OexDocLog.WarnMsg(warntxt);
				m_log.Warn(warntxt);
			}
			data = Helper.CreateNewXmlElement(m_xmldoc, "vReferenceDesc", vdescr);
            element.AppendChild(data);


			m_log.Trace("Leave.");
            return element;
		}

		/// <summary>
		/// Translates the <see cref="Type"/> into a mnemonic.
		/// </summary>
		/// <param name="p_type">the type enum value</param>
		/// <returns>the reference type as a string</returns>
		private string iTranslateTypeToMnemonic(Type p_type) {
			string retval;

			// Only Link maps. Any other value throws ArgumentException.
			switch (p_type) {
				// link
				case Type.Link:
					retval = "LNK";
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
			Link
		}
	}
}
