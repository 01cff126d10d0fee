/*
 * Keeps vendor entries in memory, loaded from an XML file under the user's application-data
 * folder. Open reads the file and fills the list only when the root element name and its version
 * attribute match the constants, and it returns false on any failure. Lookups work on the
 * in-memory list, and UpdateDataSet adds an entry and then stores the whole list. After Dispose
 * drops the list, lookups return null or an empty array.
 */
using System;
using System.Security;
using System.IO;
using System.Xml;

using NLog;


namespace RenraDex.OexOrders.ProjectData.VendorDB
{
	/// <summary>
	/// Implements the IVendorDB interface for a local XML file.
	/// </summary>
	internal class VendorDB_XMLFile : IVendorDB, IDisposable
	{
		#region Definitions.
		/// <summary>
		/// Root name and version the file must carry; a file with any other version is rejected by
		/// Open without loading.
		/// </summary>
		private const string	c_THISTAGNAME = "OexVendorDB";
		private const string	c_ATTR_VERSIONAME = "Version";
		private const string	c_ATTR_VERSIONVALUE = "1.0.0";
		#endregion

		#region Data members.
		private tmpVendors				m_vendors;
		#endregion


		#region Constructors, destructor, initialization etc.
		public VendorDB_XMLFile(string p_path)
		{
			m_vendors = new tmpVendors();
		}
		#endregion

		
		#region IVendorDB methods.
		bool IVendorDB.Open()
		{
			XmlDocument	xdoc;
			XmlElement	xeDocEl;
			XmlAttribute	xaVer;
			string	sFileName;
			bool	fRet = false;

			try
			{
				sFileName = iGetPathForVendorDB();
				// Creates the folder if it is missing, and an existing folder is no error; the
				// file itself is not created, so a first Open fails in Load and returns false.
				Directory.CreateDirectory(sFileName);
				sFileName += "\\" + iGetFilenameForVendorDB();
				xdoc = new XmlDocument();
				// With no resolver, loading does not fetch external resources that the document
				// refers to.
				xdoc.XmlResolver = null;
		    	xdoc.Load(sFileName);
				xeDocEl = xdoc.DocumentElement;
				// A root element with another name leaves the list unchanged and makes Open return
				// false.
				if (c_THISTAGNAME == xeDocEl.Name)
				{
					xaVer = xeDocEl.Attributes[c_ATTR_VERSIONAME];
					if ((null != xaVer) && (c_ATTR_VERSIONVALUE == xaVer.Value))
					{
						m_vendors.FromStdXml(xeDocEl);
						fRet = true;
					}
				}
			}
			catch (System.Exception)
			{
				fRet = false;
			}

			return fRet;
		}
		

		void IVendorDB.Close()
		{ /* Nothing to be done. */ }

		
		string IVendorDB.GetVersionString()
		{
			return null;
		}


		/// <summary>
		/// Returns null once Dispose has run; otherwise the result comes from GetEntry.
		/// </summary>
		tmpVendorEntry IVendorDB.GetDataSet(string p_manid)
		{
			if (null == m_vendors)
				return null;
			return m_vendors.GetEntry(p_manid);
		}


		tmpVendorEntry[] IVendorDB.GetAllDataSets()
		{
			if (null == m_vendors)
				return new tmpVendorEntry[0];
			return m_vendors.Entries;
		}

		bool IVendorDB.UpdateDataSet(tmpVendorEntry p_ventry)
		{
			bool	fRet = false;

			if (null != p_ventry)
			{
				m_vendors.Add(p_ventry, true);
				// the opened list, with the entry, is written back to the file
				fRet = new tmpVendorDB().Store(m_vendors);
			}

			return fRet;
		}

		bool IVendorDB.UpdateDataSets(tmpVendorEntry[] p_ventries)
		{
			return false;
		}
		#endregion


		#region IDisposable methods.
		void System.IDisposable.Dispose()
		{
			// Afterwards GetDataSet returns null and GetAllDataSets returns an empty array.
			m_vendors = null;
		}
		#endregion
		

		#region Methods.
		private string iGetPathForVendorDB()
		{
			return	Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
					@"\PeltaVo\pCon.basket\plugins\oex";
		}


		private string iGetFilenameForVendorDB()
		{
			return	@"vendordb.xml";
		}
		#endregion
	}
}
