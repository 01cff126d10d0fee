using System;
using System.Xml;

using NLog;
using RenraDex;
using RenraDex.Logging;

namespace RenraDex.OexOrders.Export.v1_1_1 {

	/// <summary>
	/// Class supporting the export of header contact information.
	/// </summary>
	/// <seealso cref="ExportOexOrder1_1_1Class"/>
	internal class hdrContact {

		internal enum Type {
			PersonInCharge
		}
		internal struct Args {
			public string Title, FirstName, LastName;
		}

		private const string c_CLASSNAME = "hdrContact";
		private static readonly Logger m_log;
		private OexProperties m_oexprops;
		private XmlDocument m_xmldoc; // the XML file

		static hdrContact() {
			m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="p_xmldoc">Export XML document.</param>
		/// <param name="p_oexprops">Infrastructure.</param>
		public hdrContact(XmlDocument p_xmldoc, OexProperties p_oexprops) {
			m_log.Trace("Enter.");
			m_xmldoc = p_xmldoc;
			m_oexprops = p_oexprops;
			m_log.Trace("Leave.");
		}

		/// <summary>
		/// Method to export all contact information based on the given arguments.
		/// </summary>
		/// <param name="p_type">Contact type.</param>
		/// <param name="p_args">Further contact information.</param>
		/// <returns>Complete OEX Orders 1.x file header contact XML element.</returns>
		public XmlElement GetXmlRepresentation(Type p_type, Args p_args) {
			// Throws for an unknown type or when title, first name and last name are all empty.
			m_log.Trace("Enter.");
			// variables
			XmlElement header_contact;
			XmlElement contact_element;
			string contact_type, error_msg;
			// code
			switch ( p_type ) {
				case Type.PersonInCharge:
					contact_type = "SU";
					break;
				default:
					error_msg = Properties.Resources.Generic_ExMsgUnknownEnumValue;
					error_msg = string.Format(error_msg, p_type.ToString());
					throw new ArgumentException(error_msg, "p_type");
			}
			if ( !IsDataSufficient(p_args) ) {
				error_msg = Properties.Resources.Generic_ExMsgInsufficientData;
				// The parameter name given here differs from this method's parameter name
				// "p_args".
				throw new ArgumentException(error_msg, "p_address");
			}
			header_contact = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME);
			// Mandatory contact type.
			contact_element = Helper.CreateNewXmlElement(m_xmldoc, "vContactType", contact_type);
			header_contact.AppendChild(contact_element);
			// Optional title argument with regard to person.
			string title_str = p_args.Title;
			if ( !string.IsNullOrEmpty(title_str) ) {
				contact_element = Helper.CreateNewXmlElement(m_xmldoc, "vTitle", title_str);
				header_contact.AppendChild(contact_element);
			}
			// Optional first name with regard to person.
			{
				// First names longer than 35 characters are clipped to 35 and a warning is logged;
				// the element is left out when empty.
				int MAX_FIRSTNAME_LENGTH = 35;

				string first_name_str = p_args.FirstName;
				if ( !string.IsNullOrEmpty(first_name_str) ) {
					// Check restriction of the first name string.
					if ( (first_name_str.Length) > MAX_FIRSTNAME_LENGTH ) {
						// Clip the first name string
						first_name_str = first_name_str.Substring(0, MAX_FIRSTNAME_LENGTH);
						error_msg = Properties.Resources.Generic_WarnMsgElementClipped;
						error_msg = string.Format(error_msg, @"vFirstName", MAX_FIRSTNAME_LENGTH);
						error_msg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + error_msg;
						m_oexprops.ExportContext.OexDocLog.WarnMsg(error_msg);
					}
					contact_element = Helper.CreateNewXmlElement(m_xmldoc, "vFirstName", first_name_str);
					header_contact.AppendChild(contact_element);
				}
			}
			// Mandatory last name with regard to person.
			{
				// The last name element is always written, even as an empty string with a warning,
				// because it is mandatory; a title or first name alone is enough to get here.
				int MAX_SURNAME_LENGTH = 35;

				string last_name_str = p_args.LastName;
				if ( string.IsNullOrEmpty(last_name_str) ) {
					// Set the last name string to an empty string and log the respective warning.
					last_name_str = string.Empty;
					error_msg = Properties.Resources.Generic_WarnMsgElementEmpty;
					error_msg = string.Format(error_msg, "vLastName");
					error_msg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + error_msg;
					m_oexprops.ExportContext.OexDocLog.WarnMsg(error_msg);
				} else {
					if ( last_name_str.Length > MAX_SURNAME_LENGTH ) {
						// Clip the last name string
						last_name_str = last_name_str.Substring(0, MAX_SURNAME_LENGTH);
						error_msg = Properties.Resources.Generic_WarnMsgElementClipped;
						error_msg = string.Format(error_msg, @"vLastName", MAX_SURNAME_LENGTH);
						error_msg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + error_msg;
						m_oexprops.ExportContext.OexDocLog.WarnMsg(error_msg);
					}
				}
				contact_element = Helper.CreateNewXmlElement(m_xmldoc, "vLastName", last_name_str);
			}
			header_contact.AppendChild(contact_element);
			m_log.Trace("Leave.");
			// return
			return header_contact;
		}

		/// <summary>
		/// True when at least one of title, first name or last name is non-empty.
		/// </summary>
		public bool IsDataSufficient(Args p_args) {
			return (!string.IsNullOrEmpty(p_args.Title) ||
				!string.IsNullOrEmpty(p_args.FirstName) ||
				!string.IsNullOrEmpty(p_args.LastName));
		}
	}
}
