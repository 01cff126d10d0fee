/*
 * Holds two reference entries, a link and a document, for the References block and converts them
 * to and from the bsk XML DOM. On writing, tmpReferences produces a References element with two
 * ReferenceEntry children whose type attribute is "Link" or "Document". On reading, it finds the
 * first References child and asks each entry to pick out its own ReferenceEntry by that type
 * attribute. Each tmpReferenceEntry writes Value and Description children, even when they are
 * empty.
 */
using EAICOM;

namespace RenraDex.OexOrders.ProjectData
{
    /// <summary>
    /// contains input fields for subnode "General/References"
    /// 
    /// General	
    /// |	
    /// |--References
    /// |	|--ReferenceEntry type="Link"
    /// |	|--ReferenceEntry type="Document"
    /// </summary>
    internal class tmpReferences
    {
        /// <summary>
        /// Both are created in the constructor, and ToBskXml and FromBskXml call into them with no
        /// null check, so they must stay non-null.
        /// </summary>
        public tmpReferenceEntry Link;
        public tmpReferenceEntry Document;

        const string c_THISTAGNAME = "References";

        /// <summary>
        /// These values go into the type attribute; the element name is ReferenceEntry for both.
        /// </summary>
        const string c_TAGNAME_LINK = "Link";
        const string c_TAGNAME_DOCUMENT = "Document";

        public tmpReferences()
        {
            this.Link = new tmpReferenceEntry();
            this.Document = new tmpReferenceEntry();
        }

        #region bsk xml

        /// <summary>
        /// Example:
        /// <References>
        ///   <ReferenceEntry type="Link">
        ///     <Description>Our flagship farming machine</Description>
        ///   </ReferenceEntry>
        /// </References>
        /// </summary>
        internal DomNode ToBskXml(DomDocument p_doc)
        {
            DomNode node = (DomNode)p_doc.CreateElement(c_THISTAGNAME);

            node.AppendChild(this.Link.ToBskXml(p_doc, c_TAGNAME_LINK));

            node.AppendChild(this.Document.ToBskXml(p_doc, c_TAGNAME_DOCUMENT));

            return node;
        }

        #endregion bsk xml

        #region bsk xml

        internal void FromBskXml(DomNode p_node)
        {
            if (p_node == null || p_node.NodeType != DomNodeType.ntELEMENT)
                return;

            DomNode node0 = BskXmlHelper.FindFirstChildElementByTagName(p_node, c_THISTAGNAME) as DomNode;

            if (node0 != null)
            {
                // Each entry is selected by its type attribute, Link or Document, not by its
                // position among the children.
                this.Link.FromBskXml(node0, c_TAGNAME_LINK);

                this.Document.FromBskXml(node0, c_TAGNAME_DOCUMENT);
            }
        }
        #endregion bsk xml
    }

    /// <summary>
    /// Contains data of a reference tag:
    /// <ReferenceEntry type="Link">
    /// <Description>Our flagship farming machine</Description>
    /// </ReferenceEntry>
    /// 
    /// and:
    /// <References>
    /// <ReferenceEntry type="Link">
    ///   <Description>Our flagship farming machine</Description>
    /// </ReferenceEntry>
    /// 
    /// <ReferenceEntry type="Document">
    ///   <Description>cool comment</Description>
    /// </ReferenceEntry>
    /// </References>
    /// </summary>
    internal class tmpReferenceEntry
    {
        /// <summary>
        /// These public fields start as empty strings, and ToBskXml writes them even when empty.
        /// </summary>
        public string Value;
        public string Description;

        const string c_THISTAGNAME = "ReferenceEntry";

        const string c_ATTR_TYPE_NAME = "type";

        const string c_TAGNAME_VALUE = "Value";
        const string c_TAGNAME_DESCRIPTION = "Description";

        public tmpReferenceEntry()
        {
            this.Value = string.Empty;
            this.Description = string.Empty;
        }

        #region bsk xml

        /// <summary>
        /// <ReferenceEntry type="Document">
        ///   <Description>cool comment</Description>
        /// </ReferenceEntry>
        /// </summary>
        internal DomNode ToBskXml(DomDocument p_doc, string p_name)
        {
            DomElement node0 = p_doc.CreateElement(c_THISTAGNAME);
            // p_name becomes the type attribute that FromBskXml later matches against p_type.
            node0.SetAttribute(c_ATTR_TYPE_NAME, p_name);

            DomNode node = (DomNode)node0;

            // Value is written first, then Description, each as an element with a text child.
            node.AppendChild(this.iToBskXml(p_doc, c_TAGNAME_VALUE, this.Value));

            node.AppendChild(this.iToBskXml(p_doc, c_TAGNAME_DESCRIPTION, this.Description));

            return node;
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

        internal void FromBskXml(DomNode p_node, string p_type)
        {
            if (p_node == null || p_node.NodeType != DomNodeType.ntELEMENT)
                return;

            // Takes the first ReferenceEntry child whose type attribute equals p_type.
            DomNode node0 = BskXmlHelper.FindFirstChildElementByTagName(p_node,
                c_THISTAGNAME, c_ATTR_TYPE_NAME, p_type) as DomNode;

            // With no match, Value and Description keep their previous contents.
            if (node0 != null)
            {
                // Both fields are overwritten with whatever the helper returns for their child
                // elements.
                this.Value = BskXmlHelper.GetValueFromChildElement(node0, c_TAGNAME_VALUE);

                this.Description = BskXmlHelper.GetValueFromChildElement(node0, c_TAGNAME_DESCRIPTION);
            }
        }
        #endregion bsk xml
    }
}
