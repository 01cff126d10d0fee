/*
 * Holds the General block of an order and converts it to and from the bsk XML held in the EAICOM
 * DOM. tmpGeneral owns a dealer entry, a description string, a tmpVendorData and a
 * tmpDeliveryEntry. Its ToBskXml appends their subtrees under a General element, and its
 * FromBskXml finds the first General child of the given node and passes that element to each part,
 * which looks up its own child. tmpDeliveryEntry carries the requested delivery date, with its
 * export flag and display format, and the partial-delivery flag. When the stored date can't be
 * parsed, it falls back to 21 days from now and records that in RequestedDateIssue.
 */
using System;
using EAICOM;

namespace RenraDex.OexOrders.ProjectData
{
    #region Entry: RequestedDateEntry

    /// <summary>
    /// This entry type holds data for "Delivery".
    /// </summary>
    internal class tmpDeliveryEntry
    {
        /// <summary>
        /// Only the setter of RequestedDate replaces this object; FromBskXml rewrites its Value,
        /// Export and format in place.
        /// </summary>
        tmpDateEntry m_daterequested;

        bool m_partialdelivery;

        #region XML tag strings

        const string c_THISTAGNAME = "Delivery";

        // subnode 1: the requested date
        const string c_TAG_DATEREQESTED = "RequestedDate";

        // attribute of subnode 1: the flag for export
        const string c_ATTR_DATEREQ_EXPORT = "export";

        // attribute of subnode 1: the format
        const string c_ATTR_DATEREQ_FORMAT = "format";

        // subnode 2: the flag for partial delivery
        const string c_TAG_PARTDELIVERY = "PartialDelivery";

        /// <summary>
        /// The hyphens are quoted so they are written literally and not replaced by the culture's
        /// date separator.
        /// </summary>
        const string c_DATE_FORMAT = "yyyy'-'MM'-'dd"; // 2005-08-25

        #endregion XML tag strings

        #region props

        public tmpDateEntry RequestedDate
        {
            get
            {
                return m_daterequested;
            }

            set
            {
                m_daterequested = value;
            }
        }

        public bool PartialDelivery
        {
            get
            {
                return m_partialdelivery;
            }

            set
            {
                m_partialdelivery = value;
            }
        }

        /// <summary>
        /// Set only by FromBskXml when the stored date can't be parsed; nothing resets it, so it
        /// stays true for the rest of this instance's life.
        /// </summary>
        bool m_RequestedDateIssue;
        public bool RequestedDateIssue
        {
            get
            {
                return m_RequestedDateIssue;
            }
        }

        #endregion props

        public tmpDeliveryEntry()
        {
            m_daterequested = new tmpDateEntry();
            m_daterequested.Value = this.iInitialValue_RequestedDate();
            m_RequestedDateIssue = false;
            m_partialdelivery = false;
        }

        /// <summary>
        /// The default keeps the current time of day: called at 14:30 on the 1st, it gives the 22nd
        /// at 14:30. ToBskXml writes only the date part.
        /// </summary>
        private DateTime iInitialValue_RequestedDate()
        {
            return DateTime.Now.AddDays(21);
        }

        #region bsk xml

        /// <summary>
        /// Create (subnode of "General"):
        /// <RequestedDate export="true" format="Medium Date"> 2005-08-16 </RequestedDate>
        /// </summary>
        internal DomNode ToBskXml(DomDocument p_doc)
        {
            DomElement node0 = p_doc.CreateElement(c_THISTAGNAME);            
            DomNode node_delivery = (DomNode)node0;

            {// add the requested date nodes
                DateTime d = m_daterequested.Value.Date;
                string str = d.ToString(c_DATE_FORMAT);
                // The helper returns DomNode; casting back to DomElement makes SetAttribute
                // available, while node_delivery still holds the Delivery element.
                node0 = (DomElement)this.iToBskXml(p_doc, c_TAG_DATEREQESTED, str);
                
                // bool.ToString writes "True" or "False", which bool.TryParse in FromBskXml reads
                // back regardless of case.
                str = this.RequestedDate.Export.ToString();
                node0.SetAttribute(c_ATTR_DATEREQ_EXPORT, str);

                str = this.RequestedDate.FormatToString();
                node0.SetAttribute(c_ATTR_DATEREQ_FORMAT, str);

                node_delivery.AppendChild(node0);
            }

            {// add the partial delivery flag
                string str = this.PartialDelivery.ToString();
                node_delivery.AppendChild(this.iToBskXml(p_doc, c_TAG_PARTDELIVERY, str));
            }

            return node_delivery;
        }

        private DomNode iToBskXml(DomDocument p_doc, string p_tagname, string p_value)
        {
            DomNode node = (DomNode)p_doc.CreateElement(p_tagname);

            DomText text = p_doc.CreateTextNode(p_value);

            node.AppendChild(text);

            return node;
        }
        #endregion bsk xml

        #region bsk xml

        /// <summary>
        /// Retrieve:
        /// <RequestedDate export="true" format="Medium Date"> 2005-08-16 </RequestedDate>
        /// <PartialDelivery> true </PartialDelivery>
        /// </summary>
        internal void FromBskXml(DomNode p_node)
        {
            // Null or non-element input returns at once and leaves every field unchanged,
            // RequestedDateIssue included.
            if (p_node == null || p_node.NodeType != DomNodeType.ntELEMENT)
                return;

            // p_node is the parent, such as the General element, and only its first Delivery child
            // is read.
            DomElement node0 = BskXmlHelper.FindFirstChildElementByTagName(p_node, c_THISTAGNAME);

            DomNode node_delivery = node0 as DomNode;

            if (node_delivery == null)
                return;

            {// retrieve the requested date
                string value;
                
                // A missing element or attribute yields an empty string, which fails TryParse and
                // sets Export to false.
                value = this.iFromBskXmlAttrib(node_delivery, c_TAG_DATEREQESTED, c_ATTR_DATEREQ_EXPORT);
                bool export;
                if (!bool.TryParse(value, out export))
                    export = false;

                this.m_daterequested.Export = export;

                value = this.iFromBskXmlAttrib(node_delivery, c_TAG_DATEREQESTED, c_ATTR_DATEREQ_FORMAT);
                this.m_daterequested.FormatFromString(value);
               
                // retrieve the date and parse
                value = BskXmlHelper.GetValueFromChildElement(node_delivery, c_TAG_DATEREQESTED);
                DateTime d;
                // The date is parsed as local time, so it reads back as the day that was written.
                if (DateTime.TryParseExact(value, c_DATE_FORMAT, null, System.Globalization.DateTimeStyles.AssumeLocal, out d))
                {
                    m_daterequested.Value = d.ToLocalTime().Date;
                }
                else
                {
                    // When the date text is missing or malformed, the 21-day default is used and
                    // RequestedDateIssue is raised.
                    m_daterequested.Value = this.iInitialValue_RequestedDate();
                    m_RequestedDateIssue = true;
                }
            }

            {// retrieve the flag for partial delivery

                string val;
                val = BskXmlHelper.GetValueFromChildElement(node_delivery, c_TAG_PARTDELIVERY);

                // Upper-casing both sides makes the test case-insensitive: "true" and "TRUE" give
                // true, and any other text, empty included, gives false.
                val = val.ToUpperInvariant();

                this.PartialDelivery = (bool.TrueString.ToUpperInvariant() == val) ? true : false;
            }
        }
        
        /// <summary>
        /// Returns the attribute value of the first child element named p_tagname. It returns an
        /// empty string when the node, that child or the attribute is missing, and never returns
        /// null.
        /// </summary>
        private string iFromBskXmlAttrib(DomNode p_node, string p_tagname, string p_attr)
        {
            string ret = string.Empty;
            if (p_node == null || p_node.NodeType != DomNodeType.ntELEMENT)
                return ret;

            DomElement node = BskXmlHelper.FindFirstChildElementByTagName(p_node, p_tagname);

            if (node != null)
            {
                if (node.HasAttribute(p_attr))
                {
                    ret = node.GetAttribute(p_attr) ?? string.Empty;
                }
            }

            return ret;
        }

        #endregion bsk xml
    }
    #endregion Entry: RequestedDateEntry

    /// <summary>
    /// tmpGeneral contains input fields for subnode "General"
    /// </summary>
    /// <remarks>
    /// Support for new data scheme "OrderData_20050620.xsd": 
    /// 
    /// General	
    /// |	
    /// |--Dealer
    /// |	|
    /// |	|--VAD (obsolete)
    /// |	|--CustomerNumber
    /// |	|--OrderNumber
    /// |
    /// |--Description
    /// |
    /// |--Vendor
    /// |	|
    /// |	|--VendorNumber
    /// |	|--OrderNumber (obsolete)
    /// |
    /// |--Delivery
        /// </remarks>
    internal class tmpGeneral
    {
        #region props

        /// <summary>
        /// Dealer, Vendor and Delivery are get-only and created once in the constructor, so
        /// FromBskXml fills these same objects rather than replacing them.
        /// </summary>
        tmpDealerEntry m_dealer;
        public tmpDealerEntry Dealer
        {
            get
            {
                return m_dealer;
            }
        }

        string m_description;
        public string Description
        {
            get
            {
                return m_description;
            }

            set
            {
                m_description = value;
            }
        }

        tmpVendorData m_vendor;
        public tmpVendorData Vendor
        {
            get
            {
                return m_vendor;
            }
        }

        tmpDeliveryEntry m_delivery;
        public tmpDeliveryEntry Delivery
        {
            get
            {
                return m_delivery;
            }
        }

        #endregion props

        /// <summary>
        /// implements constructor.
        /// </summary>
        public tmpGeneral()
        {
            m_dealer = new tmpDealerEntry();

            m_description = string.Empty;

            m_vendor = new tmpVendorData();

            m_delivery = new tmpDeliveryEntry();
        }

        #region bsk xml

        /// <summary>
        /// implements bsk xml output. The function creates the DOM xml 
        /// node that stores our data;
        /// Example:
        /// <General>
        /// <Dealer>
        ///   <VAD>121342</VAD>
        ///   <CustomerNumber>2020283019</CustomerNumber>
        ///   <OrderNumber>10902</OrderNumber>
        /// <Dealer>
        /// <Description>my top priority job..</Description>
        /// <Vendor>
        ///   <VendorNumber>1239872345</VendorNumber>
        ///   <OrderNumber>1233234</OrderNumber>
        /// </Vendor>
        /// <Delivery>
        ///   <RequestedDate export="true" format="Medium Date"> 2005-08-16 </RequestedDate>
        ///   <PartialDelivery>true</PartialDelivery>
        /// </Delivery>
        /// </General>
        /// </summary>
        /// <param name="p_doc"></param>
        /// <returns></returns>
        internal DomNode ToBskXml(DomDocument p_doc)
        {
            const string c_THISTAGNAME = "General";

            // Children are appended as dealer, Description, vendor and Delivery subtrees, each
            // built by its owner against the same document.
            DomNode node = (DomNode)p_doc.CreateElement(c_THISTAGNAME);
            
            node.AppendChild(this.Dealer.ToBskXml(p_doc)); 

            // An empty description still produces an empty Description element.
            node.AppendChild(this.iToBskXml(p_doc, c_TAGNAME_DESCRIPTION, this.m_description));

            node.AppendChild(this.Vendor.ToBskXml(p_doc));

            node.AppendChild(this.Delivery.ToBskXml(p_doc));

            return node;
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

        #region bsk xml

        const string c_TAGNAME_DESCRIPTION = "Description";

        /// <summary>
        /// Retrieve string data for general input fields from p_node.
        /// </summary>
        /// <param name="p_node"></param>
        internal void FromBskXml(DomNode p_node)
        {
            if (p_node == null || p_node.NodeType != DomNodeType.ntELEMENT)
                return;

            const string c_THISTAGNAME = "General";

            // Only the first General child of p_node is used; when there is none, nothing is
            // changed.
            DomNode node0 = BskXmlHelper.FindFirstChildElementByTagName(p_node, c_THISTAGNAME) as DomNode;

            if (node0 != null)
            {
                // Each part receives the General element and looks up its own child element by tag
                // name.
                this.Dealer.FromBskXml(node0);
                
                // Description is overwritten with whatever the helper returns for the Description
                // child.
                this.m_description = BskXmlHelper.GetValueFromChildElement(node0, c_TAGNAME_DESCRIPTION);

                this.Vendor.FromBskXml(node0);

                // Delivery's reader checks the node type itself and sets RequestedDateIssue when
                // its date text can't be parsed.
                this.Delivery.FromBskXml(node0);
            }
        }
        #endregion bsk xml
    }
}
