/*
 * Keeps a dealer's ILN and order number. It writes them as a Dealer element with ILN and
 * OrderNumber children and reads them back from the first Dealer child of a given element.
 */
using EAICOM;

namespace RenraDex.OexOrders.ProjectData
{
  /// <summary>
  /// Dealer
  /// </summary>
  class tmpDealerEntry
  {
    const string c_THISTAGNAME = "Dealer";
    const string c_TAGNAME_ILN = "ILN";
    const string c_TAGNAME_ORDERNO = "OrderNumber";
    private string m_iln;
    private string m_orderno;

    public string ILN
    {
      get{ return m_iln; }
      set{ m_iln = value; }
    }

    public string OrderNumber
    {
      get{ return m_orderno; }
      set{ m_orderno = value; }
    }

    /// <summary>
    /// Dealer
    /// </summary>
    public tmpDealerEntry()
    {
      // Both values start empty, so ToBskXml has text to write before any load.
      m_iln = string.Empty;
      m_orderno = string.Empty;
    }

    /// <summary>
    /// Die Daten speichern
    /// </summary>
    internal DomNode ToBskXml( DomDocument p_doc )
    {
      DomNode node = p_doc.CreateElement( c_THISTAGNAME ) as DomNode;
      node.AppendChild( iToBskXml( p_doc, c_TAGNAME_ILN, ILN ) );
      node.AppendChild( iToBskXml( p_doc, c_TAGNAME_ORDERNO, OrderNumber ) );
      return node;
    }

    /// <summary>
    /// Wraps the value in a single text node under a new element named p_tag.
    /// </summary>
    private DomNode iToBskXml( DomDocument p_doc, string p_tag, string p_value )
    {
      DomElement element = p_doc.CreateElement( p_tag );
      DomText txtvalue = p_doc.CreateTextNode( p_value );
      DomNode retnode = element as DomNode;
      retnode.AppendChild( txtvalue as DomNode );
      return retnode;
    }


    /// <summary>
    /// Die Daten laden
    /// </summary>
    /// <param name="p_node">the node</param>
    internal void FromBskXml( DomNode p_node )
    {
      // A null or non-element node leaves both values unchanged.
      if( null == p_node || DomNodeType.ntELEMENT != p_node.NodeType )
      {
        return;
      }

      // Only the first Dealer child is read. When there is none, the previous values stay.
      DomNode settings = BskXmlHelper.FindFirstChildElementByTagName( p_node, c_THISTAGNAME ) as DomNode;

      if( null != settings )
      {
        ILN = BskXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_ILN );
        OrderNumber = BskXmlHelper.GetValueFromChildElement( settings, c_TAGNAME_ORDERNO );
      }
    }
  }
}
