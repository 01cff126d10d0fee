using System.Xml;
using System.Collections.Generic;

namespace RenraDex.OexOrders.ProjectData
{
  static class StdXmlHelper
  {
    /// <summary>
    /// Holt die Werte aus einem ChildElement eines XmlNode
    /// </summary>
    /// <param name="p_node"></param>
    /// <param name="p_tagname"></param>
    /// <returns></returns>
    public static string GetValueFromChildElement( XmlNode p_node, string p_tagname )
    {
      // A missing child element gives an empty string, not null, because text extraction starts
      // from an empty value.
      return StdXmlHelper.GetTextFromElement( StdXmlHelper.FindFirstChildElementByTagName( p_node, p_tagname ) );
    }

    #region Allgemeine Hilfsmittel

    /// <summary>
    /// Ermittelt alle Alle ChildElemente unterhalb des XmlNode mit dem angegebnen TagName
    /// </summary>
    /// <param name="p_node">the node</param>
    /// <param name="p_tagname">the taname</param>
    /// <returns>List of all child elements</returns>
    public static XmlElement[] FindAllChildElementsByTagName( XmlNode p_node, string p_tagname )
    {
      // Find the necessary tag element
      List<XmlElement> newelements = new List<XmlElement>();

      // A null node or an empty tag name gives an empty array, never null, so callers can loop
      // without checking.
      if( null != p_node && !string.IsNullOrEmpty( p_tagname ) )
      {
        XmlNodeList nodes = p_node.ChildNodes;
        foreach( XmlNode node in nodes )
        {
          // Only direct children are examined; deeper descendants with the same tag are not found.
          if( StdXmlHelper.IsElementWithTagName( node, p_tagname ) )
          {
            newelements.Add( node as XmlElement );
          }
        }
      }
      return newelements.ToArray();
    }

    /// <summary>
    /// Ermittelt alle Alle ChildElemente unterhalb des XmlNode mit dem angegebnen TagName
    /// </summary>
    /// <param name="p_node">the node</param>
    /// <param name="p_tagname">the taname</param>
    /// <param name="p_attr1_name"></param>
    /// <param name="p_attr1_value"></param>
    /// <returns>List of all child elements</returns>
    public static XmlElement[] FindAllChildElementsByTagName( XmlNode p_node, string p_tagname, string p_attr1_name, string p_attr1_value )
    {
      // Find the necessary tag element
      List<XmlElement> elements = new List<XmlElement>();
      XmlElement[] allelements = StdXmlHelper.FindAllChildElementsByTagName( p_node, p_tagname );
      foreach( XmlElement element in allelements )
      {
        // An element that lacks the attribute never matches, even when the wanted value is empty
        // or null.
        if( null != element && !string.IsNullOrEmpty( p_attr1_name ) && element.HasAttribute( p_attr1_name ) && element.GetAttribute( p_attr1_name ) == p_attr1_value )
        {
          elements.Add( element );
        }
      }
      return elements.ToArray();
    }

    /// <summary>
    /// Ermittelt alle Alle ChildElemente unterhalb des XmlNode mit dem angegebnen TagName
    /// </summary>
    /// <param name="p_node">the node</param>
    /// <param name="p_tagname">the taname</param>
    /// <param name="p_attr1_name"></param>
    /// <param name="p_attr1_value"></param>
    /// <param name="p_attr2_name"></param>
    /// <param name="p_attr2_value"></param>
    /// <returns>List of all child elements</returns>
    public static XmlElement[] FindAllChildElementsByTagName( XmlNode p_node, string p_tagname, string p_attr1_name, string p_attr1_value, string p_attr2_name, string p_attr2_value )
    {
      // Find the necessary tag element
      List<XmlElement> elements = new List<XmlElement>();
      // The second attribute filter runs on the result of the first, so both attributes must
      // match.
      XmlElement[] allelements = StdXmlHelper.FindAllChildElementsByTagName( p_node, p_tagname, p_attr1_name, p_attr1_value );
      foreach( XmlElement element in allelements )
      {
        if( null != element && !string.IsNullOrEmpty( p_attr2_name ) && element.HasAttribute( p_attr2_name ) && element.GetAttribute( p_attr2_name ) == p_attr2_value )
        {
          elements.Add( element );
        }
      }
      return elements.ToArray();
    }
    /// <summary>
    /// Ermittelt das erste ChildElement unterhalb des XmlNode mit dem angegebnen TagName
    /// </summary>
    /// <param name="p_node">the node</param>
    /// <param name="p_tagname">the taname</param>
    /// <returns>first match child element</returns>
    public static XmlElement FindFirstChildElementByTagName( XmlNode p_node, string p_tagname )
    {
      // Find the necessary tag element
      XmlElement returnelement = null;

      // Returns null rather than throwing when the node or tag name is missing, or no child
      // matches.
      if( null != p_node && !string.IsNullOrEmpty( p_tagname ) )
      {
        XmlNodeList nodes = p_node.ChildNodes;
        foreach( XmlNode node in nodes )
        {
          if( StdXmlHelper.IsElementWithTagName( node, p_tagname ) )
          {
            returnelement = node as XmlElement;
            break;
          }
        }
      }
      return returnelement;
    }

    /// <summary>
    /// Ermittelt die Alle ChildElemente unterhalb des XmlNode mit dem angegebnen TagName
    /// </summary>
    /// <param name="p_node">the node</param>
    /// <param name="p_tagname">the taname</param>
    /// <param name="p_attr1_name">Attrinbut-Name</param>
    /// <param name="p_attr1_value">Attribut-Wert</param>
    /// <returns>Erstes ChildElement, das den Vorgaben entspricht</returns>
    public static XmlElement FindFirstChildElementByTagName( XmlNode p_node, string p_tagname, string p_attr1_name, string p_attr1_value )
    {
      // Find the necessary tag element
      XmlElement returnelement = null;
      XmlElement[] elements = StdXmlHelper.FindAllChildElementsByTagName( p_node, p_tagname );
      foreach( XmlElement element in elements )
      {
        // Stops at the first element in document order that has the attribute with this exact,
        // case-sensitive value.
        if( null != element && !string.IsNullOrEmpty( p_attr1_name ) && element.HasAttribute( p_attr1_name ) && element.GetAttribute( p_attr1_name ) == p_attr1_value )
        {
          returnelement = element;
          break;
        }
      }
      return returnelement;
    }

    /// <summary>
    /// Ermittelt die Alle ChildElemente unterhalb des XmlNode mit dem angegebnen TagName
    /// </summary>
    /// <param name="p_node">the node</param>
    /// <param name="p_tagname">the taname</param>
    /// <param name="p_attr1_name"></param>
    /// <param name="p_attr1_value"></param>
    /// <param name="p_attr2_name"></param>
    /// <param name="p_attr2_value"></param>
    /// <returns>Erstes ChildElement, das den Vorgaben entspricht</returns>
    public static XmlElement FindFirstChildElementByTagName( XmlNode p_node, string p_tagname, string p_attr1_name, string p_attr1_value, string p_attr2_name, string p_attr2_value )
    {
      // Find the necessary tag element
      XmlElement returnelement = null;
      XmlElement[] elements = StdXmlHelper.FindAllChildElementsByTagName( p_node, p_tagname, p_attr1_name, p_attr1_value );
      foreach( XmlElement element in elements )
      {
        if( null != element && !string.IsNullOrEmpty( p_attr2_name ) && element.HasAttribute( p_attr2_name ) && element.GetAttribute( p_attr2_name ) == p_attr2_value )
        {
          returnelement = element;
          break;
        }
      }
      return returnelement;
    }

    /// <summary>
    /// Prüft ob der XmlNode ein Element mit dem angegebnem TagName ist
    /// </summary>
    /// <param name="p_node">the node</param>
    /// <param name="p_tagname">the taname</param>
    /// <returns>true, wenn der Node ein Element mit dem TagName ist</returns>
    public static bool IsElementWithTagName( XmlNode p_node, string p_tagname )
    {
      // Name is compared exactly, including any namespace prefix, so "x:Tag" does not match "Tag".
      return ( ( XmlNodeType.Element == p_node.NodeType ) && ( p_node.Name == p_tagname ) );
    }

    /// <summary>
    /// Holt den Text eines Elements
    /// </summary>
    /// <param name="p_element">the element</param>
    /// <returns>the text</returns>
    public static string GetTextFromElement( XmlElement p_element )
    {
      // Only direct text children are joined; CDATA sections and text inside nested elements are
      // left out.
      return StdXmlHelper.iGetTextFromNode( p_element );
    }

    /// <summary>
    /// Holt den Text eines Nodes
    /// </summary>
    /// <param name="p_node">the node</param>
    /// <returns>the text</returns>
    private static string iGetTextFromNode( XmlNode p_node )
    {
      string retvalue = string.Empty;

      if( null != p_node )
      {
        XmlNodeList nodes = p_node.ChildNodes;
        for( int i = 0;i < nodes.Count;i++ )
        {
          XmlNode node = nodes.Item( i );
          // For "a<b/>c" the result is "ac": each text node is appended in order.
          if( XmlNodeType.Text == node.NodeType )
          {
            XmlCharacterData textnode = node as XmlCharacterData;
            retvalue += textnode.Data;
          }
        }
      }
      return retvalue;
    }
    #endregion
  }
}
