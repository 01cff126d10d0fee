// Stand-in of the host's type library (EAICOM): the DOM of the project's application data.
namespace EAICOM
{
    public interface DomNode
    {
        DomNodeType NodeType { get; }
        string NodeName { get; }
        DomNodeList ChildNodes { get; }
        DomDocument OwnerDocument { get; }
        DomNode AppendChild(DomNode p_newchild);
        DomNode ReplaceChild(DomNode p_newchild, DomNode p_oldchild);
    }

    public interface DomNodeList
    {
        int Length { get; }
        DomNode Item(int p_idx);
    }

    public interface DomDocument : DomNode
    {
        DomElement CreateElement(string p_tagname);
        DomText CreateTextNode(string p_data);
    }

    public interface DomElement : DomNode
    {
        bool HasAttribute(string p_name);
        string GetAttribute(string p_name);
        void SetAttribute(string p_name, string p_value);
    }

    public interface DomCharacterData : DomNode
    {
        string Data { get; }
    }

    public interface DomText : DomCharacterData
    {
    }
}
