// Stand-in of the host: the DOM of the project's application data, a thin wrapper of System.Xml.
using System.Xml;
using EAICOM;

namespace HostStandIn
{
    internal class DNode : DomNode
    {
        internal readonly XmlNode m_x;

        internal DNode(XmlNode p_x) { m_x = p_x; }

        internal static DNode Wrap(XmlNode p_x)
        {
            return p_x == null ? null : p_x is XmlDocument ? new DDoc(p_x) : p_x is XmlElement ? new DElem(p_x)
                : p_x is XmlText ? new DText(p_x) : new DNode(p_x);
        }

        /// <summary>System.Xml numbers the node types as the W3C DOM does.</summary>
        public DomNodeType NodeType { get { return (DomNodeType)(int)m_x.NodeType; } }
        public string NodeName { get { return m_x.Name; } }
        public DomNodeList ChildNodes { get { return new DList(m_x.ChildNodes); } }
        public DomDocument OwnerDocument { get { return (DomDocument)Wrap(m_x.OwnerDocument); } }
        public DomNode AppendChild(DomNode p_newchild) { return Wrap(m_x.AppendChild(((DNode)p_newchild).m_x)); }

        public DomNode ReplaceChild(DomNode p_newchild, DomNode p_oldchild)
        {
            return Wrap(m_x.ReplaceChild(((DNode)p_newchild).m_x, ((DNode)p_oldchild).m_x));
        }
    }

    internal class DElem : DNode, DomElement
    {
        internal DElem(XmlNode p_x) : base(p_x) { }
        public bool HasAttribute(string p_name) { return ((XmlElement)m_x).HasAttribute(p_name); }
        public string GetAttribute(string p_name) { return ((XmlElement)m_x).GetAttribute(p_name); }
        public void SetAttribute(string p_name, string p_value) { ((XmlElement)m_x).SetAttribute(p_name, p_value); }
    }

    internal class DText : DNode, DomText
    {
        internal DText(XmlNode p_x) : base(p_x) { }
        public string Data { get { return m_x.Value; } }
    }

    internal class DDoc : DNode, DomDocument
    {
        internal DDoc(XmlNode p_x) : base(p_x) { }
        public DomElement CreateElement(string p_tagname) { return (DomElement)Wrap(((XmlDocument)m_x).CreateElement(p_tagname)); }
        public DomText CreateTextNode(string p_data) { return (DomText)Wrap(((XmlDocument)m_x).CreateTextNode(p_data)); }
    }

    internal class DList : DomNodeList
    {
        private readonly XmlNodeList m_list;
        internal DList(XmlNodeList p_list) { m_list = p_list; }
        public int Length { get { return m_list.Count; } }
        public DomNode Item(int p_idx) { return DNode.Wrap(m_list[p_idx]); }
    }
}
