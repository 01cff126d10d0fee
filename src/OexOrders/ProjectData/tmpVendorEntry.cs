using System;
using EAICOM;
using System.Xml;
using PackageManager = EAICOM.PackageManager;
using System.Text.RegularExpressions;
using RenraDex.Properties;

namespace RenraDex.OexOrders.ProjectData {
	/** Represents a vendor entry in a vendor data object.
	 * 
	 */ 
	internal class tmpVendorEntry : tmpVendorData, IComparable<tmpVendorEntry> {
		/// <summary>
		/// The manufacturer ID (text bytes as Char(32)).
		/// </summary>
		private string m_manid;
		
		
		/// <summary>
		/// Name of the enclosing XML element.
		/// </summary>
		private const string   c_THISTAGNAME	= "VendorEntry";
		
		/// <summary>
		/// Name of the primary XML attribute.
		/// </summary>
		private const string   c_THISATTRNAME	= "manid";
		
		
		/// <summary>
		/// Gets the manufacturer ID (text bytes as Char(32)).
		/// </summary>
		public string ManID {
			get { return m_manid; }
		}//prop ManID
		
		
		/// <summary>
		/// Constructor to create vendor entry with empty (null) vendor data.
		/// </summary>
		/// <param name="p_manid">Manufacturer ID (text bytes as Char(32)).</param>
		/// <exception cref="System.ArgumentNullException">
		/// <paramref name="p_manid"/> is <see langword="null"/>.
		/// </exception>
		/// <exception cref="System.ArgumentException"><paramref name="p_manid"/> is empty
		/// string or invalid.
		/// </exception>
		public tmpVendorEntry(string p_manid) : this(p_manid, /* p_vdata = */ null)
			{}//ctor
		
		
		/// <summary>
		/// Constructor to create vendor entry with nonempty vendor data.
		/// </summary>
		/// <param name="p_manid">Manufacturer ID (text bytes as Char(32)).</param>
		/// <param name="p_vdata">The vendor data. If <see langword="null"/>
		/// it is ignored.</param>
		/// <exception cref="System.ArgumentNullException">
		/// <paramref name="p_manid"/> is <see langword="null"/>.
		/// </exception>
		/// <exception cref="System.ArgumentException"><paramref name="p_manid"/> is empty
		/// string or invalid.
		/// </exception>
		public tmpVendorEntry(string p_manid, tmpVendorData p_vdata)
		{
			#region Normalize arguments
			
			if (p_manid == null) {
				throw new ArgumentNullException("p_manid");
			}
			
			// This check comes before the pattern test, which also rejects empty strings, so that
			// an empty ID gets its own message.
			if (string.Empty == p_manid) {
				throw new ArgumentException(Properties.Resources.tmpVendorEntry_ExMsgManIdIsEmptyString, "p_manid");
			}
			
			if (! IsValidManId(p_manid)) {
				throw new ArgumentException(Properties.Resources.tmpVendorEntry_ExMsgManIdIsInvalid, "p_manid");
			}
			#endregion Normalize arguments
			
			
			m_manid = p_manid;
			
			// With null vendor data the inherited data set stays empty.
			if (p_vdata != null) {
				SetVendorData(p_vdata);
			}
		}//ctor
		
		
		public override EAICOM.DomNode ToBskXml(EAICOM.DomDocument p_doc)
		{
			EAICOM.DomElement thisel = p_doc.CreateElement(c_THISTAGNAME);
			
			thisel.SetAttribute(c_THISATTRNAME, ManID);
			
			EAICOM.DomNode thisnode = (EAICOM.DomNode) thisel;
			xAppendBskXmlChildDataElements(p_doc, thisnode);
			
			return thisnode;
		}//ToBskXml
		
		/// <summary>
		/// Gets an XML element representation of this element with non-varying data.
		/// Non-varying child elements and attributes are stored as standard XML strings.
		/// </summary>
		/// <param name="p_doc"></param>
		/// <returns>
		/// XML element.
		/// </returns>
		/// <exception cref="System.ArgumentNullException">
		/// <paramref name="p_doc"/> is <see langword="null"/>.
		/// </exception>
		/// <exception cref="System.Xml.XmlException">Error occurred while creating
		/// the XML element.
		/// </exception>
		public override System.Xml.XmlNode ToStdXml(System.Xml.XmlDocument p_doc)
		{
			XmlElement thisel = p_doc.CreateElement(c_THISTAGNAME);
			
			thisel.SetAttribute(c_THISATTRNAME, ManID);
			
			XmlNode thisnode = thisel;
			xAppendStdXmlChildDataElements(p_doc, thisnode);
			
			return thisnode;
		}//ToStdXml
		
		
		public static tmpVendorEntry CreateFromBskXml(EAICOM.DomNode p_node)
		{
			if ((p_node == null) || ! BskXmlHelper.IsElementWithTagName(p_node, c_THISTAGNAME)) return null;
			
			string sManId    = ((EAICOM.DomElement) p_node).GetAttribute(c_THISATTRNAME);
			// Checking the ID here returns null for a bad node instead of letting the constructor
			// throw. A missing attribute reads as an empty string in System.Xml and is rejected
			// the same way.
			if (string.IsNullOrEmpty(sManId) || ! IsValidManId(sManId))  return null;
			
			// Proceed (after all necessary checks) because node is correctly formatted.
			
			var vendor = new tmpVendorEntry(sManId);
			
			vendor.xRetrieveBskXmlChildDataElements(p_node);
			
			return vendor;
		}//CreateFromBskXml
		
		
		/// <summary>
		/// Creates and returns a vendor data item based on an XML element.
		/// </summary>
		/// <param name="p_node">Standard XML node representing in serialized form
		/// an instance of this data type.</param>
		/// <returns>
		/// An instance of <see cref="tmpVendorEntry"/> or <see langword="null"/> if
		/// <paramref name="p_node"/> was <see langword="null"/> or did not represent
		/// a valid instance of the data type.
		/// </returns>
		public static tmpVendorEntry CreateFromStdXml(System.Xml.XmlNode p_node)
		{
			if ((p_node == null) || ! StdXmlHelper.IsElementWithTagName(p_node, c_THISTAGNAME)) return null;
			
			
			string sManId    = ((XmlElement) p_node).GetAttribute(c_THISATTRNAME);
			// Checking the ID here returns null for a bad node instead of letting the constructor
			// throw. A missing attribute reads as an empty string and is rejected the same way.
			if (string.IsNullOrEmpty(sManId) || ! IsValidManId(sManId))  return null;
			
			// Proceed (after all necessary checks) because node is correctly formatted.
			
			var vendor = new tmpVendorEntry(sManId);
			
			vendor.xRetrieveStdXmlChildDataElements(p_node);
			
			return vendor;
		}//CreateFromStdXml
		
		/// <summary>
		/// Determines whether a text string is a valid manufacturer ID.
		/// </summary>
		/// <param name="p_manid">Manufacturer ID to test (text bytes as Char(32)).</param>
		/// <returns>
		/// <see langword="true"/> if <paramref name="p_manid"/> was valid.
		/// <see langword="false"/> if it was <see langword="null"/>, empty or invalid.
		/// </returns>
		public static bool IsValidManId(string p_manid)
		{
			bool bValid = false;
			// Null or empty input returns false without running the regex.
			if (! string.IsNullOrEmpty(p_manid)) {
				// Singleline lets '.' in the pattern match newlines, and CultureInvariant keeps
				// the result the same for every thread culture.
				RegexOptions opts = RegexOptions.Singleline | RegexOptions.CultureInvariant;
				bValid = Regex.IsMatch(p_manid, OexDataTypes._Char32_VendorID_NotInSpec.RegexStrict, opts);
			}
			return bValid;
		}//IsValidManId
		
		/// <summary>
		/// Empty string means the ID is valid but has no name, and null means the ID is invalid or
		/// the package manager rejected it. With p_retunknown set, both are turned into bracketed
		/// display text.
		/// </summary>
		public static string ResolveToManName(PackageManager p_pkgman, string p_manid, bool p_retunknown)
		{
			string sManName = string.Empty;
			
			// A null manager or empty ID leaves the empty string, so with p_retunknown set these
			// cases show as unknown rather than invalid.
			if ((p_pkgman != null) && ! string.IsNullOrEmpty(p_manid)) {
				
				if (IsValidManId(p_manid)) {
					try {
						sManName = p_pkgman.GetManufacturerName(p_manid);
						// A null name from the manager counts as unknown, not invalid.
						sManName = sManName ?? string.Empty;
					}
					catch (ArgumentException) {  sManName = null;  }
				}
				else {  sManName = null;  }
			}
			
			if (p_retunknown && (sManName == null)) {
				sManName = RenraDex.Properties.Resources.Generic_Invalid_InAngleBrackets;
			}
			else if (p_retunknown && (string.Empty == sManName)) {
				sManName = RenraDex.Properties.Resources.Generic_Unknown_InAngleBrackets;
			}
			
			return sManName;
		}//ResolveToManName
		#region Misc overrides
		
		/// <summary>
		/// Returns a value indicating whether the data set in this object is empty.
		/// </summary>
		public override bool IsEmptyDataSet()
		{
			return base.IsEmptyDataSet();
		}//IsEmptyDataSet
		
		public override string ToString()
		{
			return "ManID = \"" + ManID + "\""
				+ " (" + (IsEmptyDataSet() ? "empty" : "not empty") + ")";
		}
		#endregion Misc overrides
		
		
		#region IComparable<tmpVendorEntry> Implementation
		
		/// <summary>
		/// Only -1, 0 or 1 come out: a -1 from the base data comparison is kept, otherwise the
		/// result is 0 only when the data compare equal and the IDs match by ordinal,
		/// case-sensitive string equality, and 1 in every other case.
		/// </summary>
		int IComparable<tmpVendorEntry>.CompareTo(tmpVendorEntry p_ventry)
		{
			int iRet = ((IComparable<tmpVendorData>) this).CompareTo(p_ventry);
			if (-1 != iRet) {
				iRet = ((0 == iRet) && (m_manid == p_ventry.m_manid))  ?  0 : 1;
			}
			return iRet;
		}//IComparable<tmpVendorEntry>.CompareTo
		#endregion IComparable<tmpVendorEntry> Implementation
	}//class tmpVendorEntry
}//ns RenraDex.OexOrders.ProjectData
