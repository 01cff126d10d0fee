/*
 * Builds the XML element for one order document. It gets a fixed aDocNo of 1, then the header
 * element from docHeader, then one element per position, and finally aItemCount with the number of
 * positions written. Positions come from the export context either as a flat table or as a tree,
 * and exactly one of the two must be present. Four item builders, one per position type, are
 * created once in the constructor and reset through Reinitialize for each position.
 */
using System;
using System.Xml;

using NLog;
using RenraDex.Logging;
using RenraDex.OexOrders.PositionData;

namespace RenraDex.OexOrders.Export.v2_1_0_plus
{  
  internal class oexDocument
  {
    private const String c_classname = "oexDocument";
    #region LOGGER
    private static readonly Logger m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
    #endregion

    private readonly OexProperties m_oexprops;
    private readonly XmlDocument m_xmldoc;

    private docItemA m_cls_docItemA;
    private docItemF m_cls_docItemF;
    private docItemD m_cls_docItemD;
    private docItemT m_cls_docItemT;

    public oexDocument(XmlDocument p_xmldoc, OexProperties p_oexprops)
    {
      m_log.Trace("Enter.");
      if (p_xmldoc == null) { throw new ArgumentNullException("p_xmldoc"); }
      if (p_oexprops == null) { throw new ArgumentNullException("p_oexprops"); }
      m_xmldoc = p_xmldoc;
      m_oexprops = p_oexprops;
      m_cls_docItemA = new docItemA(m_xmldoc, m_oexprops);
      m_cls_docItemF = new docItemF(m_xmldoc, m_oexprops);
      m_cls_docItemD = new docItemD(m_xmldoc, m_oexprops);
      m_cls_docItemT = new docItemT(m_xmldoc, m_oexprops);
      m_log.Trace("Leave.");
    }

    #region create XmlElement (Representation) method
    public XmlElement GetXmlRepresentation()
    {
      m_log.Trace("Enter.");
      tmpPosition[] l_postable;
      tmpPositionList l_postree;
      XmlElement l_xml_docheader;
      int l_itemcount = 0;

      XmlElement l_xml_doc = Helper.CreateNewXmlElement(m_xmldoc, c_classname, null);
      l_xml_doc.SetAttribute("aDocNo", "1");

      docHeader l_docheader = new docHeader(m_xmldoc, m_oexprops);
      l_xml_docheader = l_docheader.GetXmlRepresentation();
      l_xml_doc.AppendChild(l_xml_docheader);

      l_postable = m_oexprops.ExportContext.PositionTable;
      l_postree = m_oexprops.ExportContext.PositionTree;
      // If both the table and the tree are set, or neither is, OrdersDocumentException is thrown.
      if (l_postable != null && l_postree == null)
      {
        l_itemcount = iPositionTableToXML(l_xml_doc, l_postable);
      }
      else if (l_postable == null && l_postree != null)
      {
        l_itemcount = iPositionTreeToXML(l_xml_doc, l_postree);
      }
      else
      {
        throw new OrdersDocumentException();
      }

      // Set after the items because only then is the count known; for a tree it counts every
      // emitted descendant of the root.
      l_xml_doc.SetAttribute("aItemCount", l_itemcount.ToString());

      m_log.Trace("Leave.");
      return l_xml_doc;
    }
    #endregion


    #region methods for tree conversion
    /// <summary>
    /// The root position itself is not emitted; numbering starts with its children, whose reference
    /// is 0.
    /// </summary>
    private int iPositionTreeToXML(XmlElement p_xmlfather, tmpPositionList p_postree)
    {
      return iPositionTreeToXMLRecursion(p_xmlfather, p_postree.RootPosition, p_refidx: 0);
    }

    /// <summary>
    /// Numbers positions depth-first in pre-order and appends all of them directly under p_xml, not
    /// nested. Each element gets its running index and its parent's index as reference, and the
    /// method returns how many descendants it wrote. Example: A (with child A1) and B under the
    /// root → A=1 ref 0, A1=2 ref 1, B=3 ref 0, returns 3.
    /// </summary>
    private int iPositionTreeToXMLRecursion(XmlElement p_xml, tmpPosition p_fatherpos, int p_refidx)
    {
      XmlElement l_xmlelem;
      tmpPosition[] l_children;
      tmpPosition l_childpos;
      int l_childcount = 0;

      l_children = p_fatherpos.Children;

      for (int c = 0; c < l_children.Length; c++)
      {
        l_childcount++;
        l_childpos = l_children[c];
        l_xmlelem = iPosToXml(l_childpos, p_refidx + l_childcount, p_refidx);
        p_xml.AppendChild(l_xmlelem);

        // Adds the subtree size so the next sibling's index skips past all of this child's
        // descendants.
        l_childcount += iPositionTreeToXMLRecursion(p_xml, l_childpos, p_refidx + l_childcount);
      }

      return l_childcount;
    }
    #endregion


    #region methods for table conversion
    private int iPositionTableToXML(XmlElement p_xml, tmpPosition[] p_postable)
    {
      XmlElement l_elem;
      tmpPosition l_p;

      for (int p = 0; p < p_postable.Length; p++)
      {
        l_p = p_postable[p];
        // Table entries get 1-based indices and reference 0, so all of them sit at top level.
        l_elem = iPosToXml(l_p, p + 1, 0);
        p_xml.AppendChild(l_elem);
      }

      return p_postable.Length;
    }
    #endregion

    

    /// <summary>
    /// Casts the position to the concrete type matching its Type tag and lets that type's shared
    /// builder produce the element. An unknown tag throws InvalidOperationException.
    /// </summary>
    private XmlElement iPosToXml(tmpPosition p_pos, int p_idx, int p_refidx)
    {
      docItem l_posdoc;

      switch (p_pos.Type)
      {
        case tmpPositionType.Article:
          tmpArticle l_article = (tmpArticle)p_pos;
          l_posdoc = m_cls_docItemA.Reinitialize(l_article, (uint)p_idx, (uint)p_refidx);
          break;
        case tmpPositionType.Folder:
          tmpFolder l_folder = (tmpFolder)p_pos;
          l_posdoc = m_cls_docItemF.Reinitialize(l_folder, (uint)p_idx, (uint)p_refidx);
          break;
        case tmpPositionType.TextPos:
          tmpTextPos l_textpos = (tmpTextPos)p_pos;
          l_posdoc = m_cls_docItemT.Reinitialize(l_textpos, (uint)p_idx, (uint)p_refidx);
          break;
        case tmpPositionType.Dummy:
          tmpDummy l_dummy = (tmpDummy)p_pos;
          l_posdoc = m_cls_docItemD.Reinitialize(l_dummy, (uint)p_idx, (uint)p_refidx);
          break;
        default:
          throw new InvalidOperationException(String.Format("Unknown position type \"{0}\".", p_pos.Type.ToString()));
      }

      return l_posdoc.GetXmlRepresentation();
    }
  }
}
