/*
 * Keeps the vendor list in memory and saves it to, or fills it from, a persistent vendor database.
 * Load opens an IVendorDB backed by an XML file, adds every entry it returns into the tmpVendors
 * store with overwriting, and moves the state from Virgin to Loaded. Store wraps the list's
 * standard-XML subtree in an OexVendorDB root with a Version attribute and saves it in a fixed
 * folder under the user's application data. Both methods report failure as false rather than
 * throwing, except where noted below.
 */
using System;
using System.Xml;

namespace RenraDex.OexOrders.ProjectData.VendorDB
{
    /// <summary>
    /// defines an interface for database access.
    /// </summary>
    internal class tmpVendorDB
    {
        #region XML tag strings

        const string c_THISTAGNAME = "OexVendorDB";

        #region xml attribute strings

        // attribute 1: file version name
        const string c_ATTR_VERSIONAME = "Version";

        // attribute 1: file version number
        const string c_ATTR_VERSIONVALUE = "1.0.0";

        #endregion xml attribute strings


        #endregion XML tag strings

        /// <summary>
        /// Load adds into this store instead of replacing it, while Store(tmpVendors) swaps in the
        /// caller's object itself, so later edits to that object reach the next Store().
        /// </summary>
        private tmpVendors m_vendors;

        /// <summary>
        /// Only a successful Load changes this; Store leaves it alone.
        /// </summary>
        private VendorDBState m_state;

        #region properties

        #region properties state

        public tmpVendors Vendors
        {
            get
            {
                return m_vendors;
            }
        }

        /// <summary>
        /// property State gets the operational state of this instance.
        /// </summary>
        public VendorDBState State
        {
            get
            {
                return m_state;
            }
        }
        #endregion properties state


        #endregion properties

        public tmpVendorDB()
        {
            this.m_vendors = new tmpVendors();

            this.m_state = VendorDBState.Virgin;
        }

        public bool Load()
        {
            bool ret = false;

            try
            {
                // Reads the file that Store writes; a missing or unreadable file leaves the state
                // as it is and returns false.
                using (IVendorDB vendordb = new VendorDB_XMLFile(null))
                {
                    ret = vendordb.Open();
                    if (ret)
                    {
                        // Entries are keyed by upper-cased ManID, so a loaded entry replaces an
                        // in-memory one whose ID differs only in case.
                        this.m_vendors.Add(vendordb.GetAllDataSets(), true);
                        this.m_state = VendorDBState.Loaded;
                    }
                }
            }
            catch (Exception)
            {
                ret = false;
            }

            return ret;
        }

        public bool Store(tmpVendors p_vendors)
        {
            if (p_vendors == null)
                throw new ArgumentNullException("p_vendors");

            this.m_vendors = p_vendors;
            return this.Store();
        }

        public bool Store()
        {
		    // Data from the current instance (in memory) are stored
		    // to the resource according to object state 

            XmlDocument xdoc = new XmlDocument();

            // The document is built outside the try block, so an exception from ToStdXml reaches
            // the caller instead of turning into false.
            XmlElement node1 = xdoc.CreateElement(c_THISTAGNAME);
            node1.SetAttribute(c_ATTR_VERSIONAME, c_ATTR_VERSIONVALUE);
            node1.AppendChild(this.m_vendors.ToStdXml(xdoc));
            xdoc.AppendChild(node1);

            bool ret = false;

            try
            {
                string filepath = this.iGetPathForVendorDB();
                // CreateDirectory creates any missing parent folders and does nothing if the
                // folder already exists.
                System.IO.Directory.CreateDirectory(filepath);

                filepath = filepath + "\\" + this.iGetFilenameForVendorDB();

                xdoc.Save(filepath);
                ret = true;
            }
            catch(Exception)
            {
                ret = false;
            }

            return ret;
        }

        private string iGetPathForVendorDB()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            path = path + "\\" + "PeltaVo\\pCon.basket\\plugins\\oex";
            return path;
        }

        private string iGetFilenameForVendorDB()
        {
            return "vendordb.xml";
        }

        public enum VendorDBState
        {
            Virgin = 0, // nothing happened
            Loaded = 1,
        }
    }
}
