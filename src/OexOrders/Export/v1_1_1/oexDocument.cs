/*
 * Builds the oexDocument element of an order: the document header, one flat sequence of item
 * elements, and an item count. Positions come either from a flat table or from a tree in the
 * export context. Each position is converted by one of four reusable item builders, chosen by its
 * position type. Every item gets its own number and its parent's number, so a tree is flattened
 * depth-first while its hierarchy survives through those references.
 */
using System;
using System.Xml;
using NLog;
using RenraDex.Logging;
using RenraDex.OexOrders.Export.v1_1_1;
using RenraDex.OexOrders.PositionData;

namespace RenraDex.OexOrders.Export.v1_1_1
{
    /// <summary>
    /// OEX order document handling.
    /// </summary>
    internal class oexDocument
    {
        #region "Internal Constants"
        private const string c_classname    = "oexDocument";
        #endregion

        #region "Internal Class Variables"
        private static readonly Logger m_log;

        private readonly OexProperties m_oexprops;
        private readonly XmlDocument m_xmldoc;

        /// <summary>
        /// One builder per position type, created once and reset via Reinitialize for each
        /// position. Its element is taken right after the reset, before the next position is
        /// loaded.
        /// </summary>
        private docItemA m_cls_docItemA;
        private docItemF m_cls_docItemF;
        private docItemD m_cls_docItemD;
        private docItemT m_cls_docItemT;
        #endregion
        #region "Construtor"
        static oexDocument()
        {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }

        public oexDocument(XmlDocument p_xmldoc, OexProperties p_oexprops)
        {
            m_log.Trace("Enter.");

            // Both arguments are checked here because the four item builders are created from them
            // immediately below.
            if (p_xmldoc == null)
            {
                throw new ArgumentNullException("p_xmldoc");
            }
            if (p_oexprops == null)
            {
                throw new ArgumentNullException("p_oexprops");
            }

            m_xmldoc    = p_xmldoc;
            m_oexprops  = p_oexprops;

            m_cls_docItemA  = new docItemA(m_xmldoc, m_oexprops);
            m_cls_docItemF  = new docItemF(m_xmldoc, m_oexprops);
            m_cls_docItemD  = new docItemD(m_xmldoc, m_oexprops);
            m_cls_docItemT  = new docItemT(m_xmldoc, m_oexprops);

            m_log.Trace("Leave.");
        }
        #endregion

        #region "Main function"
        public XmlElement GetXmlRepresentation()
        {
            m_log.Trace("Enter.");

            XmlElement xmlelemnt;

            XmlElement docelem       = Helper.CreateNewXmlElement(m_xmldoc, c_classname, null);
            // Fixed to 1, matching the single document announced by oexFile.
            docelem.SetAttribute("aDocNo", "1");

            docHeader cls_docHdr = new docHeader(m_xmldoc, m_oexprops);
            xmlelemnt = cls_docHdr.GetXmlRepresentation();
            docelem.AppendChild(xmlelemnt);

            tmpPosition[]       postable    = m_oexprops.ExportContext.PositionTable;
            tmpPositionList     postree     = m_oexprops.ExportContext.PositionTree;

            // Exactly one source must be set; both or neither throws OrdersDocumentException.
            int position_count;
            if ((null != postable) && (null == postree))
            {
                position_count = this.iPositionTableToXML(docelem, postable);
            }
            else if ((null == postable) && (null != postree))
            {
                position_count = this.iPositionTreeToXML(docelem, postree);
            }
            else
            {
                throw new OrdersDocumentException();
            }

            // Set only after the items are built, because the count is known only then.
            docelem.SetAttribute("aItemCount", position_count.ToString());

            m_log.Trace("Leave.");
            return docelem;
        }
        #endregion

        #region "Internal Helpers"
        private int iPositionTreeToXML(XmlElement p_xmlfather, tmpPositionList p_postree)
        {
            return this.iPositionTreeToXMLRecursion(p_xmlfather, p_postree.RootPosition, 0);
        }

        /// <returns>Count of created positions below the father position.</returns>
        private int iPositionTreeToXMLRecursion(XmlElement p_xml, tmpPosition p_fatherpos, int p_refidx)
        {
            // Pre-order numbering: a child's number is p_refidx plus the items counted so far, and
            // its reference is the father's number (0 at top level). Example: top-level A with
            // children A1 and A2, then B. This gives A 1/ref 0, A1 2/ref 1, A2 3/ref 1, B 4/ref 0,
            // and returns 4. All items go under the same document element, not nested.
            XmlElement xmlitem;
            tmpPosition[] childrens;
            tmpPosition childpos;
            int count                   = 0;

            childrens                   = p_fatherpos.Children;
            for (int i = 0; i < childrens.Length; i++)
            {
                count++;
                childpos                = childrens[i];
                xmlitem                 = this.iPosToXml(childpos, p_refidx + count, p_refidx);
                p_xml.AppendChild(xmlitem);

                // Adds the whole subtree size, so the next sibling's number skips past every
                // descendant just written.
                count                   += this.iPositionTreeToXMLRecursion(p_xml, childpos, p_refidx + count);
            }
            return count;
        }

        /// <summary>
        /// Flat numbering: item i gets number i+1 with reference 0, and the return value is the
        /// table length.
        /// </summary>
        private int iPositionTableToXML(XmlElement p_xml, tmpPosition[] p_postable)
        {
            XmlElement xmlitem;
            tmpPosition childpos;
            for (int i = 0; i < p_postable.Length; i++)
            {
                childpos                = p_postable[i];
                xmlitem                 = this.iPosToXml(childpos, i + 1, 0);
                p_xml.AppendChild(xmlitem);
            }
            return p_postable.Length;
        }

        /// <summary>
        /// Casts the position to the concrete type matching its Type and reinitialises that type's
        /// builder. A type outside the four handled values throws InvalidOperationException naming
        /// it.
        /// </summary>
        private XmlElement iPosToXml(tmpPosition p_pos, int p_idx, int p_refidx)
        {
            docItem otref;
            tmpPositionType positiontype;

            positiontype = p_pos.Type;
            switch (positiontype)
            {
            case tmpPositionType.Article:
                tmpArticle      artpos  = (tmpArticle) p_pos;
                otref                   = this.m_cls_docItemA.Reinitialize(artpos, (uint)p_idx, (uint)p_refidx);
                break;

            case tmpPositionType.Folder:
                tmpFolder       foldpos = (tmpFolder) p_pos;
                otref                   = this.m_cls_docItemF.Reinitialize(foldpos, (uint)p_idx, (uint)p_refidx);
                break;

            case tmpPositionType.TextPos:
                tmpTextPos      txtpos  = (tmpTextPos) p_pos;
                otref                   = this.m_cls_docItemT.Reinitialize(txtpos, (uint)p_idx, (uint)p_refidx);
                break;

            case tmpPositionType.Dummy:
                tmpDummy dumpos         = (tmpDummy) p_pos;
                otref                   = this.m_cls_docItemD.Reinitialize(dumpos, (uint)p_idx, (uint)p_refidx);
                break;

            default:
                const string msg  = "Unknown position type \"{0}\".";
                positiontype            = p_pos.Type;
                throw new InvalidOperationException(string.Format(msg, positiontype.ToString()));
            }

            return otref.GetXmlRepresentation();
        }

        #endregion
    }
}
