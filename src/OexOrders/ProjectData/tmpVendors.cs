using System;
using System.Collections;
using System.Xml;
using EAICOM;

namespace RenraDex.OexOrders.ProjectData
{

    /// <summary>
    /// tmpVendors manages vendor entries.
    /// </summary>
    internal class tmpVendors
    {
        #region XML tag strings

        const string c_THISTAGNAME = "Vendors";

        #endregion XML tag strings

        #region members

        /// <summary>
        /// The key is the ManID in upper case (invariant culture) and the value is the entry, so
        /// IDs that differ only in case share one slot.
        /// </summary>
        private Hashtable m_vendors;

        /// <summary>
        /// Returns a new array each time, in Hashtable order, which is not the order the entries
        /// were added in.
        /// </summary>
        public tmpVendorEntry[] Entries
        {
            get
            {
                int n = 0;
                tmpVendorEntry[] ret = new tmpVendorEntry[this.m_vendors.Count];
                foreach (DictionaryEntry de in this.m_vendors)
                {
                    ret[n++] = (tmpVendorEntry)de.Value;
                }
                return ret;
            }
        }

        #endregion members

        #region implementation: constructor

        public tmpVendors()
        {
            m_vendors = new Hashtable();
        }

        #endregion implementation: constructor

        #region operations

        /// <summary>
        /// implements clear. removes all data from the vendor store.
        /// </summary>
        internal void Clear()
        {
            this.m_vendors.Clear();
        }

        /// <summary>
        /// Add(tmpVendorEntry) will add the vendor entry p_ventry to the vendor list.
        /// 
        /// p_overwrite determines whether an entry for an existing ManID shall
        /// be overwritten.
        /// </summary>
        internal tmpVendorEntry Add(tmpVendorEntry p_ventry, bool p_overwrite)
        {
            tmpVendorEntry newventry = null;

            if (p_ventry != null)
            {
                string manid = this.iUnifiyCase(p_ventry.ManID);

                if (p_overwrite || !this.m_vendors.ContainsKey(manid))
                {
                    this.m_vendors[manid] = p_ventry;
                }

                newventry = (tmpVendorEntry)this.m_vendors[manid];
            }


            return newventry;
        }

        /// <summary>
        /// Add(tmpVendorEntry[]) will add all non-null vendor entries
        /// p_ventries to the vendor list.
        /// 
        /// p_overwrite determines whether an entry for an existing ManID shall
        /// be overwritten.
        /// </summary>
        internal tmpVendorEntry[] Add(tmpVendorEntry[] p_ventries, bool p_overwrite)
        {
            tmpVendorEntry[] newentries = null;

            if(p_ventries != null)
            {   
                newentries = new tmpVendorEntry[p_ventries.Length];
                for(int i = 0; i < p_ventries.Length; i++)
                {
                    // Result slots line up with the input, so a null input entry gives a null
                    // slot.
                    newentries[i] = this.Add(p_ventries[i], p_overwrite);
                }
            }


            return newentries;
        }

        /// <summary>
        /// Merge(string) will merge a vendor identified by its ILN with its 
        /// database entry and return all of its parameters.
        /// </summary>
        /// <param name="p_manid"></param>
        internal tmpVendorEntry Merge(string p_manid)
        {
            tmpVendorEntry newent = null;
            if(p_manid != null && tmpVendorEntry.IsValidManId(p_manid))
            {
                newent = this.Add(new tmpVendorEntry(p_manid), false);
            }

            return newent;
        }

        internal tmpVendorEntry[] Merge(string[] p_manids)
        {
            tmpVendorEntry[] newentries = null;
            if(p_manids != null)
            {
                tmpVendorEntry newentry;
                ArrayList sink = new ArrayList();
                for(int i = 0; i < p_manids.Length; i++)
                {
                    newentry = this.Merge(p_manids[i]);
                    sink.Add(newentry);
                }

                newentries = (tmpVendorEntry[])sink.ToArray(typeof(tmpVendorEntry));
            }

            return newentries;
        }

        /// <summary>
        /// Contains(string p_id) tests whether an entry for id p_manid 
        /// is already stored.
        /// </summary>
        internal bool Contains(string p_manid)
        {
            string manid;
            bool ret = false;
            // Invalid IDs count as not stored and are not looked up.
            if (tmpVendorEntry.IsValidManId(p_manid))
            {
                manid = this.iUnifiyCase(p_manid);
                ret = this.m_vendors.ContainsKey(manid);
            }

            return ret;
        }

        /// <summary>
        /// Contains(string[]) tests whether all entries for ids p_manids
        /// are stored.
        /// </summary>
        internal bool Contains(string[] p_manids)
        {
            int i;
            bool ret = false;

            if (p_manids != null)
            {
                for (i = 0; i < p_manids.Length; i++)
                {
                    ret = this.Contains(p_manids[i]);
                    if (!ret)
                        break;
                }
            }

            return ret;
        }

        /// <summary>
        /// GetEntry(string) will return the entry for vendor p_manid.
        /// </summary>
        /// <param name="p_manid"></param>
        /// <returns></returns>
        internal tmpVendorEntry GetEntry(string p_manid)
        {
            tmpVendorEntry ret = null;
            if (p_manid != null && tmpVendorEntry.IsValidManId(p_manid))
            {
                string manid = this.iUnifiyCase(p_manid);
                if (this.Contains(manid))
                {
                    ret = (tmpVendorEntry)this.m_vendors[manid];
                }
            }

            return ret;
        }

        /// <summary>
        /// iUnifiyCase(string) will return a version of p_str, which is
        /// uniquely cased.
        /// </summary>
        private string iUnifiyCase(string p_str)
        {
            return p_str.ToUpperInvariant();
        }


        #endregion operations

        /// <summary>
        /// will serialize the instance of this class to a bsk xml structure.
        /// </summary>
        internal DomNode ToBskXml(DomDocument p_doc)
        {
            DomNode bnode = (DomNode)p_doc.CreateElement(c_THISTAGNAME);

            // Entries are written in Hashtable order, so the element order can differ between
            // runs.
            foreach (DictionaryEntry de in m_vendors)
            {
                tmpVendorEntry ventry = (tmpVendorEntry)de.Value;
                bnode.AppendChild(ventry.ToBskXml(p_doc));
            }

            return bnode;
        }

        internal XmlNode ToStdXml(XmlDocument p_doc)
        {
            XmlNode bnode = p_doc.CreateElement(c_THISTAGNAME);

            foreach (DictionaryEntry de in m_vendors)
            {
                tmpVendorEntry ventry = (tmpVendorEntry)de.Value;
                bnode.AppendChild(ventry.ToStdXml(p_doc));
            }

            return bnode;
        }

        /// <summary>
        /// Retrieve the vendor entries from p_node.
        /// </summary>
        /// <param name="p_node"></param>
        internal void FromBskXml(DomNode p_node)
        {
            if (p_node == null || p_node.NodeType != DomNodeType.ntELEMENT)
                return;

            DomNodeList nlist;

            DomNode node0 = BskXmlHelper.FindFirstChildElementByTagName(p_node, c_THISTAGNAME) as DomNode;

            if(node0 != null)
            {
                nlist = node0.ChildNodes;
                for(int i = 0; i < nlist.Length; i++)
                {
                    tmpVendorEntry newentry = tmpVendorEntry.CreateFromBskXml(nlist.Item(i));
                    if(newentry != null)
                    {
                        this.Add(newentry, false);
                    }
                }
            }
        }

        internal void FromStdXml(XmlNode p_node)
        {
            if (p_node == null || p_node.NodeType != XmlNodeType.Element)
                return;

            tmpVendorEntry newentry;
            XmlNodeList nlist;
            
            XmlNode node0 = StdXmlHelper.FindFirstChildElementByTagName(p_node, c_THISTAGNAME);

            if (node0 != null)
            {
                nlist = node0.ChildNodes;
                for (int i = 0; i < nlist.Count; i++)
                {
                    newentry = tmpVendorEntry.CreateFromStdXml(nlist.Item(i));
                    if (newentry != null)
                    {
                        this.Add(newentry, false);
                    }
                }
            }
        }
    }
}
