/*
 * Looks up direct child elements of an EAICOM DOM node by exact tag name, optionally narrowed by
 * one or two attribute name and value pairs, and reads element text. The attribute overloads build
 * on the plain tag search, so every variant returns children in document order, and the
 * first-match variants return the earliest of them. A null node or an empty tag name yields an
 * empty array, a null element or empty text rather than an exception.
 */
using System.Collections.Generic;
using System.Linq;
using EAICOM;

namespace RenraDex.OexOrders.ProjectData
{
    /// <summary>
    /// Tool box to help reading elements from project xml fragments for OEX order exports.
    /// </summary>
    internal static class BskXmlHelper
    {
        /// <summary>
        /// Combines the first child with the tag and its direct text; returns string.Empty when no
        /// such child exists, so a missing element and an empty one look the same.
        /// </summary>
        static public string GetValueFromChildElement(DomNode p_node, string p_tagname)
        {
            return GetTextFromElement(FindFirstChildElementByTagName(p_node, p_tagname));
        }



        /// <summary>
        /// Scans only the node's direct children, not deeper descendants; a null node or an empty
        /// tag name returns an empty array, never null.
        /// </summary>
        static public DomElement[] FindAllChildElementsByTagName(DomNode p_node, string p_tagname)
        {
            List<DomElement> retval = new List<DomElement>();
            if (p_node != null && !string.IsNullOrEmpty(p_tagname))
            {
                DomNodeList childlist = p_node.ChildNodes;
                DomNode curchild;


                for (int i = 0; i < childlist.Length; ++i)
                {
                    curchild = childlist.Item(i);
                    if (IsElementWithTagName(curchild, p_tagname))
                    {
                        retval.Add((DomElement)curchild);
                    }
                }
            }

            return retval.ToArray();
        }
        /// <summary>
        /// Keeps candidates whose attribute exists and equals p_attr1_value by ordinal string
        /// comparison. An empty attribute name matches nothing, and HasAttribute is checked first
        /// so an absent attribute never matches, whatever value is expected.
        /// </summary>
        static public DomElement[] FindAllChildElementsByTagName(DomNode p_node, string p_tagname
                                                            , string p_attr1_name, string p_attr1_value)
        {
            List<DomElement> tmp = new List<DomElement>();
            DomElement[] candidates = FindAllChildElementsByTagName(p_node, p_tagname);

            foreach (DomElement candidate in candidates)
            {
                if (candidate != null && !string.IsNullOrEmpty(p_attr1_name))
                {
                    if (candidate.HasAttribute(p_attr1_name) &&
                            candidate.GetAttribute(p_attr1_name) == p_attr1_value)
                    {
                        tmp.Add(candidate);
                    }
                }
            }

            return tmp.ToArray();
        }
        /// <summary>
        /// Applies the second attribute test to the result of the one-attribute overload, so both
        /// pairs must match; an empty name in either pair yields an empty array.
        /// </summary>
        static public DomElement[] FindAllChildElementsByTagName(DomNode p_node, string p_tagname
                , string p_attr1_name, string p_attr1_value, string p_attr2_name, string p_attr2_value)
        {
            List<DomElement> tmp = new List<DomElement>();
            DomElement[] candidates = FindAllChildElementsByTagName(p_node, p_tagname, p_attr1_name, p_attr1_value);

            foreach (DomElement candidate in candidates)
            {
                if (candidate != null && !string.IsNullOrEmpty(p_attr2_name))
                {
                    if (candidate.HasAttribute(p_attr2_name) &&
                            candidate.GetAttribute(p_attr2_name) == p_attr2_value)
                    {
                        tmp.Add(candidate);
                    }
                }
            }

            return tmp.ToArray();
        }



        /// <summary>
        /// Stops at the first direct child element with the tag; returns null when none matches or
        /// when the node is null or the tag name is empty.
        /// </summary>
        static public DomElement FindFirstChildElementByTagName(DomNode p_node, string p_tagname)
        {
            DomElement retval = null;
            if (p_node != null && !string.IsNullOrEmpty(p_tagname))
            {
                DomNodeList childlist = p_node.ChildNodes;
                DomNode curchild;

                for (int i = 0; i < childlist.Length; ++i)
                {
                    curchild = childlist.Item(i);
                    if (IsElementWithTagName(curchild, p_tagname))
                    {
                        retval = (DomElement)curchild;
                        break;
                    }
                }
            }

            return retval;
        }
        /// <summary>
        /// Collects all children with the tag and returns the first one whose attribute matches,
        /// under the same rules as the all-matches overload.
        /// </summary>
        static public DomElement FindFirstChildElementByTagName(DomNode p_node, string p_tagname
                                                            , string p_attr1_name, string p_attr1_value)
        {
            DomElement retval = null;
            DomElement[] candidates = FindAllChildElementsByTagName(p_node, p_tagname);

            foreach (DomElement candidate in candidates)
            {
                if (candidate != null && !string.IsNullOrEmpty(p_attr1_name))
                {
                    if (candidate.HasAttribute(p_attr1_name) &&
                            candidate.GetAttribute(p_attr1_name) == p_attr1_value)
                    {
                        retval = candidate;
                        break;
                    }
                }
            }

            return retval;
        }
        static public DomElement FindFirstChildElementByTagName(DomNode p_node, string p_tagname
                , string p_attr1_name, string p_attr1_value, string p_attr2_name, string p_attr2_value)
        {
            DomElement retval = null;
            DomElement[] candidates = FindAllChildElementsByTagName(p_node, p_tagname, p_attr1_name, p_attr1_value);

            foreach (DomElement candidate in candidates)
            {
                if (candidate != null && !string.IsNullOrEmpty(p_attr2_name))
                {
                    if (candidate.HasAttribute(p_attr2_name) &&
                            candidate.GetAttribute(p_attr2_name) == p_attr2_value)
                    {
                        retval = candidate;
                        break;
                    }
                }
            }

            return retval;
        }



        /// <summary>
        /// Uses the non-short-circuit &amp; operator, so both sides are always evaluated; tag names
        /// are compared exactly and case-sensitively.
        /// </summary>
        static public bool IsElementWithTagName(DomNode p_node, string p_tagname)
        {
            return (DomNodeType.ntELEMENT == p_node.NodeType) &
                    (p_node.NodeName == p_tagname);
        }
        static public string GetTextFromElement(DomElement p_element)
        {
            return iGetTextFromNode(p_element as DomNode);
        }

        /// <summary>
        /// Concatenates only the node's direct text children and skips element children, so text x,
        /// then a child element holding y, then text z gives "xz"; a null node gives string.Empty.
        /// </summary>
        static private string iGetTextFromNode(DomNode p_node)
        {
            string retval = string.Empty;
            if (p_node != null)
            {
                DomCharacterData chardata;
                DomNodeList childlist = p_node.ChildNodes;
                DomNode curchild;

                for (int i = 0; i < childlist.Length; ++i)
                {
                    curchild = childlist.Item(i);
                    if (DomNodeType.ntTEXT == curchild.NodeType)
                    {
                        chardata = (DomCharacterData)curchild;
                        retval += chardata.Data;
                    }
                }
            }
            return retval;
        }
    }
}
