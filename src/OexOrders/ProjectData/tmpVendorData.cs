/*
 * Holds the four identifiers of a vendor for an order (ILN, vendor number, client number and
 * condition number) and writes and reads them as a VendorData element with one child element per
 * field. The same layout is produced in two XML forms: the EAICOM DOM used for bsk XML, and
 * System.Xml. Public To and From methods handle the VendorData wrapper and hand the children to
 * protected virtual helpers, so a subclass can add or read further children inside the same
 * wrapper. It also rates how complete the data is, copies itself field by field and tests two
 * instances for equality.
 */
using System;
using System.Xml;
using EAICOM;

namespace RenraDex.OexOrders.ProjectData
{
    /// <summary>
    /// tmpVendorData encapsulates data describing a vendor in 
    /// context with an order.
    /// </summary>
    internal class tmpVendorData : IComparable<tmpVendorData>
    {
        #region XML tag strings

        const string c_THISTAGNAME = "VendorData";

        // subnode 1: the ILN number
        const string c_TAG_ILN = "VendorILN";

        // subnode 2: the vendor number
        const string c_TAG_VENDORNO = "VendorNumber";

        // subnode 3: the customer number
        const string c_TAG_CLIENTNO = "ClientNumber";

        // subnode 4: the condition number
        const string c_TAG_CONDNO = "ConditionNumber";

        #endregion XML tag strings

        #region data

        // ILN of the target vendor: string
        private string m_iln;
        /// <summary>
        /// Getter and setter both turn null into an empty string, and the other three properties do
        /// the same, so callers never see null.
        /// </summary>
        public string ILN
        {
            get
            {
                return m_iln ?? string.Empty;
            }
            set
            {
                m_iln = (value == null ? string.Empty : value);
            }
        }

        // vendor number: string
        private string m_vendorno;
        public string VendorNumber
        {
            get
            {
                return m_vendorno ?? string.Empty;
            }
            set
            {
                m_vendorno = (value == null ? string.Empty : value);
            }
        }

        // customer number, as in dealer site identification: string
        private string m_clientno;
        public string ClientNumber
        {
            get
            {
                return m_clientno ?? string.Empty;
            }
            set
            {
                m_clientno = (value == null ? string.Empty : value);
            }
        }

        // condition number: string
        private string m_condno;
        public string ConditionNumber
        {
            get
            {
                return m_condno ?? string.Empty;
            }
            set
            {
                m_condno = (value == null ? string.Empty : value);
            }
        }
        #endregion


        /// <summary>
        /// implements constructor.
        /// </summary>
        public tmpVendorData()
        {
            // Assigning through the setters fills every backing field, which IsEmptyDataSet and
            // CompareTo read directly.
            this.ILN = string.Empty;
            this.VendorNumber = string.Empty;
            this.ClientNumber = string.Empty;
            this.ConditionNumber = string.Empty;
        }

        #region bsk xml

        /// <summary>
        /// Builds a xml subtree to represent the vendor data. Example:
        /// <VendorData>
        ///   <VendorILN>1233434890</VendorILN>
        ///   <VendorNumber>SN2398</VendorNumber>
        ///   <ClientNumber>2020283019</ClientNumber>
        ///   <ConditionNumber></ConditionNumber>
        /// </VendorData>
        /// </summary>
        public virtual DomNode ToBskXml(DomDocument p_doc)
        {
            DomNode node = (DomNode)p_doc.CreateElement(c_THISTAGNAME);

            // Virtual hook: a subclass override that calls the base method keeps these four
            // children and can append its own inside the same VendorData element.
            this.xAppendBskXmlChildDataElements(p_doc, node);

            return node;
        }

        /// <summary>
        /// Appends the child data elements to p_node.
        /// </summary>
        protected virtual void xAppendBskXmlChildDataElements(DomDocument p_doc, DomNode p_node)
        {
            // Children are written in a fixed order (ILN, vendor, client, condition), and an empty
            // value still produces an empty element.
            p_node.AppendChild(this.iToBskXml(p_doc, c_TAG_ILN, this.ILN));

            p_node.AppendChild(this.iToBskXml(p_doc, c_TAG_VENDORNO, this.VendorNumber));

            p_node.AppendChild(this.iToBskXml(p_doc, c_TAG_CLIENTNO, this.ClientNumber));

            p_node.AppendChild(this.iToBskXml(p_doc, c_TAG_CONDNO, this.ConditionNumber));
        }

        private DomNode iToBskXml(DomDocument p_doc, string p_tag, string p_value)
        {
            DomElement node0 = p_doc.CreateElement(p_tag);

            DomText text0 = p_doc.CreateTextNode(p_value);

            DomNode node = (DomNode)node0;

            node.AppendChild(text0);

            return node;
        }
        #endregion bsk xml

        #region std xml
        /// <summary>
        /// Builds a xml subtree to represent the vendor data. Example:
        /// <VendorData>
        ///   <VendorILN>1233434890</VendorILN>
        ///   <VendorNumber>SN2398</VendorNumber>
        ///   <ClientNumber>2020283019</ClientNumber>
        ///   <ConditionNumber></ConditionNumber>
        /// </VendorData>
        /// </summary>
        public virtual XmlNode ToStdXml(XmlDocument p_doc)
        {
            XmlNode node = p_doc.CreateElement(c_THISTAGNAME);

            // Same hook pattern as the bsk path, using System.Xml types.
            this.xAppendStdXmlChildDataElements(p_doc, node);

            return node;
        }

        /// <summary>
        /// Appends the child data elements to p_node.
        /// </summary>
        protected virtual void xAppendStdXmlChildDataElements(XmlDocument p_doc, XmlNode p_node)
        {
            p_node.AppendChild(this.iToStdXml(p_doc, c_TAG_ILN, this.ILN));

            p_node.AppendChild(this.iToStdXml(p_doc, c_TAG_VENDORNO, this.VendorNumber));

            p_node.AppendChild(this.iToStdXml(p_doc, c_TAG_CLIENTNO, this.ClientNumber));

            p_node.AppendChild(this.iToStdXml(p_doc, c_TAG_CONDNO, this.ConditionNumber));
        }

        private XmlNode iToStdXml(XmlDocument p_doc, string p_tag, string p_value)
        {
            XmlElement node0 = p_doc.CreateElement(p_tag);

            XmlText text0 = p_doc.CreateTextNode(p_value);

            node0.AppendChild(text0);

            return node0;
        }

        #endregion std xml

        #region bsk xml
        /// <summary>
        /// Retrieve the vendor data from the child node "VendorData" of p_node.
        /// </summary>
        /// <param name="p_node"></param>
        public virtual void FromBskXml(DomNode p_node)
        {
            // Only the first VendorData child of p_node is read; without one, every field keeps
            // its previous value.
            DomElement node0 = BskXmlHelper.FindFirstChildElementByTagName(p_node, c_THISTAGNAME);

            DomNode node_data = node0 as DomNode;

            if (node_data != null)
            {
                this.xRetrieveBskXmlChildDataElements(node_data);
            }
        }

        /// <summary>
        /// Retrieves the data from a xml subtree. Example:
        /// <VendorData>
        ///   <VendorILN>1233434890</VendorILN>
        ///   <VendorNumber>SN2398</VendorNumber>
        ///   <ClientNumber>2020283019</ClientNumber>
        ///   <ConditionNumber></ConditionNumber>
        /// </VendorData>
        /// </summary>
        protected virtual void xRetrieveBskXmlChildDataElements(DomNode p_node)
        {
            // Each field is overwritten, and a null from the helper becomes an empty string
            // through the setter.
            this.ILN = BskXmlHelper.GetValueFromChildElement(p_node, c_TAG_ILN);

            this.VendorNumber = BskXmlHelper.GetValueFromChildElement(p_node, c_TAG_VENDORNO);

            this.ClientNumber = BskXmlHelper.GetValueFromChildElement(p_node, c_TAG_CLIENTNO);

            this.ConditionNumber = BskXmlHelper.GetValueFromChildElement(p_node, c_TAG_CONDNO);
        }
        #endregion

        #region std xml

        /// <summary>
        /// Retrieve the vendor data from the child node "VendorData" of p_node.
        /// </summary>
        /// <param name="p_node"></param>
        public virtual void FromStdXml(XmlNode p_node)
        {
            // Null or non-element input is ignored and leaves the fields unchanged.
            if (p_node == null || p_node.NodeType != XmlNodeType.Element)
                return;

            XmlNode node0 = StdXmlHelper.FindFirstChildElementByTagName(p_node, c_THISTAGNAME);

            if (node0 != null)
            {
                this.xRetrieveStdXmlChildDataElements(node0);
            }
        }

        /// <summary>
        /// Retrieves the data from a xml subtree. Example:
        /// <VendorData>
        ///   <VendorILN>1233434890</VendorILN>
        ///   <VendorNumber>SN2398</VendorNumber>
        ///   <ClientNumber>2020283019</ClientNumber>
        ///   <ConditionNumber></ConditionNumber>
        /// </VendorData>
        /// </summary>
        protected virtual void xRetrieveStdXmlChildDataElements(XmlNode p_node)
        {
            this.ILN = StdXmlHelper.GetValueFromChildElement(p_node, c_TAG_ILN);

            this.VendorNumber = StdXmlHelper.GetValueFromChildElement(p_node, c_TAG_VENDORNO);

            this.ClientNumber = StdXmlHelper.GetValueFromChildElement(p_node, c_TAG_CLIENTNO);

            this.ConditionNumber = StdXmlHelper.GetValueFromChildElement(p_node, c_TAG_CONDNO);
        }
        #endregion

        /// <summary>
        /// Only vendor number and client number decide completeness. Both set gives Complete
        /// whatever ILN and condition number hold, all four empty gives Empty, and anything else
        /// gives Incomplete. For example, only ILN set gives Incomplete, while vendor SN2398 and
        /// client 2020283019 with an empty ILN give Complete.
        /// </summary>
        public IntegrityState GetIntegrityState()
        {
    	    // Are all fields empty?
            bool hasiln = !string.IsNullOrEmpty(this.ILN);
            bool hasvendorno = !string.IsNullOrEmpty(this.VendorNumber);
            bool hasclientno = !string.IsNullOrEmpty(this.ClientNumber);
            bool hascondno = !string.IsNullOrEmpty(this.ConditionNumber);

            // True when neither the vendor number nor the client number is set.
            bool vendorclientempty = !(hasvendorno || hasclientno);
            bool vendorclientset = hasvendorno && hasclientno;
            bool ilncondempty = !(hasiln || hascondno);

            IntegrityState eState;

            if (vendorclientempty && ilncondempty)
                eState = IntegrityState.Empty;
            else if (vendorclientset)
                eState = IntegrityState.Complete;
            else
                eState = IntegrityState.Incomplete;

            return eState;
        }

        /// <summary>
        /// Returns a new plain tmpVendorData with the four strings copied, so a subclass instance
        /// loses its type and any extra data in the copy.
        /// </summary>
        public tmpVendorData GetVendorData()
        {
            tmpVendorData vdata = new tmpVendorData();
            vdata.ILN = this.ILN;
            vdata.VendorNumber = this.VendorNumber;
            vdata.ClientNumber = this.ClientNumber;
            vdata.ConditionNumber = this.ConditionNumber;
            return vdata;
        }

        /// <summary>
        /// Copies the four fields from p_vdata; a null argument throws ArgumentNullException before
        /// anything is changed.
        /// </summary>
        public void SetVendorData(tmpVendorData p_vdata)
        {
            if(p_vdata == null)
                throw new ArgumentNullException("p_vdata");

            this.ILN = p_vdata.ILN;
            this.VendorNumber = p_vdata.VendorNumber;
            this.ClientNumber = p_vdata.ClientNumber;
            this.ConditionNumber = p_vdata.ConditionNumber;
        }

        /// <summary>
        /// Reads the backing fields directly; the non-short-circuit &amp; evaluates all four tests,
        /// which gives the same result as &amp;&amp;.
        /// </summary>
        public virtual bool IsEmptyDataSet()
        {
            // all data are not set
            return (string.IsNullOrEmpty(this.m_iln) &
                string.IsNullOrEmpty(this.m_vendorno) &
                string.IsNullOrEmpty(this.m_clientno) &
                string.IsNullOrEmpty(this.m_condno));
        }

        #region IComparable<tmpVendorData> Members

        /// <summary>
        /// Returns 0 when all four fields are equal by ordinal, case-sensitive string comparison, 1
        /// when any differs, and -1 for null; it tells equal from unequal, not which comes first.
        /// Being an explicit implementation, it is reachable only through
        /// IComparable&lt;tmpVendorData&gt;.
        /// </summary>
        int IComparable<tmpVendorData>.CompareTo(tmpVendorData p_vdata)
        {
            int ret = -1;
            
            if (p_vdata != null)
            {
                ret = (this.m_iln == p_vdata.ILN 
                    & this.m_vendorno == p_vdata.VendorNumber 
                    & this.m_clientno == p_vdata.ClientNumber
                    & this.m_condno == p_vdata.ConditionNumber) 
                    ? 0 : 1;
            }

            return ret;
        }

        #endregion

    }
}
