// Stand-in of the host: the DOM of the project's application data, a thin wrapper of System.Xml.
using System.Xml;
using EAICOM;

namespace HostStandIn
{
    internal class DNode : DomNode
    {
        internal readonly XmlNode m_node;

        internal DNode(XmlNode p_node) { m_node = p_node; }

        internal static DNode Wrap(XmlNode p_node)
        {
            return p_node == null ? null : p_node is XmlDocument ? new DDoc(p_node) : p_node is XmlElement ? new DElem(p_node)
                : p_node is XmlText ? new DText(p_node) : new DNode(p_node);
        }

        /// <summary>System.Xml numbers the node types as the W3C DOM does.</summary>
        public DomNodeType NodeType { get { return (DomNodeType)m_node.NodeType; } }
        public string NodeName { get { return m_node.Name; } }
        public DomNodeList ChildNodes { get { return new DList(m_node.ChildNodes); } }
        public DomDocument OwnerDocument { get { return (DomDocument)Wrap(m_node.OwnerDocument); } }
        public DomNode AppendChild(DomNode p_newchild) { return Wrap(m_node.AppendChild(((DNode)p_newchild).m_node)); }

        public DomNode ReplaceChild(DomNode p_newchild, DomNode p_oldchild)
        {
            return Wrap(m_node.ReplaceChild(((DNode)p_newchild).m_node, ((DNode)p_oldchild).m_node));
        }
    }

    internal class DElem : DNode, DomElement
    {
        internal DElem(XmlNode p_node) : base(p_node) { }
        public bool HasAttribute(string p_name) { return ((XmlElement)m_node).HasAttribute(p_name); }
        public string GetAttribute(string p_name) { return ((XmlElement)m_node).GetAttribute(p_name); }
        public void SetAttribute(string p_name, string p_value) { ((XmlElement)m_node).SetAttribute(p_name, p_value); }
    }

    internal class DText : DNode, DomText
    {
        internal DText(XmlNode p_node) : base(p_node) { }
        public string Data { get { return m_node.Value; } }
    }

    internal class DDoc : DNode, DomDocument
    {
        internal DDoc(XmlNode p_node) : base(p_node) { }
        public DomElement CreateElement(string p_tagname) { return (DomElement)Wrap(((XmlDocument)m_node).CreateElement(p_tagname)); }
        public DomText CreateTextNode(string p_data) { return (DomText)Wrap(((XmlDocument)m_node).CreateTextNode(p_data)); }
    }

    internal class DList : DomNodeList
    {
        private readonly XmlNodeList m_list;
        internal DList(XmlNodeList p_list) { m_list = p_list; }
        public int Length { get { return m_list.Count; } }
        public DomNode Item(int p_idx) { return DNode.Wrap(m_list[p_idx]); }
    }
}
