using System;
using System.Linq;
using System.Xml;

namespace RenraDex.OexOrders.Export.v2_1_0
{
    using NLog;
    using RenraDex.Logging;
    using RenraDex.OexOrders.PositionData;

    /// <summary>
    /// 
    /// DESC: This class is used to create the XML document object
    ///       and to feed the whole text.
    /// </summary>
    internal class oexDocument
    {
        #region Fields

        private const string c_classname = "oexDocument";
        /// <summary>
        /// declaration and forward initialization of the class logger.
        /// </summary>
        private static readonly Logger m_log;

        private readonly OexProperties m_oexprops;
        private readonly XmlDocument m_xmldoc;

        // Used for generating the article data;
        private docItemA m_cls_docItemA;

        // Used for generating the folder data
        private docItemF m_cls_docItemF;

        // Used for generating the dummy position data.
        private docItemD m_cls_docItemD;

        // Used for generating the text position data.
        private docItemT m_cls_docItemT;
        #endregion Fields

        #region Constructor

        //
        // Initialize our logger.
        //
        static oexDocument()
        {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }

        public oexDocument(XmlDocument p_xmldoc, OexProperties p_oexprops)
        {
            m_log.Trace("Enter.");

            // validate parameters
            if (p_xmldoc == null)
            {
                throw new System.ArgumentNullException("p_xmldoc");
            }
            if (p_oexprops == null)
            {
                throw new System.ArgumentNullException("p_oexprops");
            }

            m_xmldoc = p_xmldoc;
            m_oexprops = p_oexprops;

            //
            // Position data type classes must be initialized - suppose to be.
            //
            m_cls_docItemA = new docItemA(m_xmldoc, m_oexprops);
            m_cls_docItemF = new docItemF(m_xmldoc, m_oexprops);
            m_cls_docItemD = new docItemD(m_xmldoc, m_oexprops);
            m_cls_docItemT = new docItemT(m_xmldoc, m_oexprops);

            m_log.Trace("Leave.");
        }
        #endregion Constructor


        /// <summary>
        /// Builds up the xml object structure from current document.
        /// </summary>
        /// <returns></returns>
        public XmlElement GetXmlRepresentation()
        {
            m_log.Trace("Enter.");

            XmlElement xmlnewele = Helper.CreateNewXmlElement(m_xmldoc, c_classname, null);
            // Only one document is written per file, matching aDocumentCount "1" in oexFile.
            xmlnewele.SetAttribute("aDocNo", "1");

            //
            // Document header.
            //
            docHeader clsDocHeader = new docHeader(m_xmldoc, m_oexprops);
            XmlElement xmldata = clsDocHeader.GetXmlRepresentation();
            xmlnewele.AppendChild(xmldata);

            //
            // Positions.
            //
            tmpPosition[] postable = m_oexprops.ExportContext.PositionTable;
            tmpPositionList postree = m_oexprops.ExportContext.PositionTree;
            int cntmainpositems = 0;

            // Exactly one of the position lists must be available.
            if ((postable != null) && (postree == null))
            {
                cntmainpositems = iPositionTableToXML(xmlnewele, postable);
            }
            else if ((postable == null) && (postree != null))
            {
                cntmainpositems = iPositionTreeToXML(xmlnewele, postree);
            }
            else
            {
                throw new OrdersDocumentException();
            }

            // time to give back the count of main items written.
            xmlnewele.SetAttribute("aItemCount", cntmainpositems.ToString());
            m_log.Trace("Leave.");
            return xmlnewele;
        }

        //
        // Write all objects from a position tree.
        //
        private int iPositionTreeToXML(XmlElement p_xmlfather, tmpPositionList p_postree)
        {
            return iPositionTreeToXMLRecursion(p_xmlfather, p_postree.RootPosition, 0);
        }

        /// <summary>
        /// Walks the tree depth first and numbers positions in output order; each child gets its
        /// parent's number as reference.
        /// </summary>
        private int iPositionTreeToXMLRecursion(XmlElement p_xml, tmpPosition p_fatherpos, int p_refidx)
        {
            int iCurItemCount = 0;
            XmlElement docItem;
            tmpPosition[] currentpositions = p_fatherpos.Children;
            for (int i = 0; i < currentpositions.Length; i++)
            {
                // For children A(with child A1) and B under the root, A gets 1, A1 gets 2 with
                // reference 1, and B gets 3.
                iCurItemCount++;
                tmpPosition position = currentpositions[i];
                docItem = iPosToXml(position, p_refidx + iCurItemCount, p_refidx);
                p_xml.AppendChild(docItem);
                // The subtree count is added so the next sibling's number skips past all
                // descendants.
                iCurItemCount += iPositionTreeToXMLRecursion(p_xml, position, (p_refidx + iCurItemCount));
            }// for

            // Returns the number of all positions below p_fatherpos, not only its direct children.
            return iCurItemCount;
        }


        //
        // Write all objects from a plain sequence.
        //
        private int iPositionTableToXML(XmlElement p_xml, tmpPosition[] p_postable)
        {
            {
                // iteration 2 - for the article list
                XmlElement docItem;
                tmpPosition position;
                for (int i = 0; i < p_postable.Length; i++)
                {
                    position = p_postable[i];
                    // A flat table has no parents, so each position is numbered from 1 with
                    // reference 0.
                    docItem = iPosToXml(position, i + 1, 0);
                    p_xml.AppendChild(docItem);
                }
            }
            return p_postable.Length;
        }


        //
        // Delegate processing of different position types to other classes.
        //
        private XmlElement iPosToXml(tmpPosition p_pos, int p_idx, int p_refidx)
        {
            docItem docitemX;

            switch (p_pos.Type)
            {
                case tmpPositionType.Article:
                    // perform a cast
                    tmpArticle article = (tmpArticle)p_pos;
                    // The shared builder is overwritten for each position, so its XML must be
                    // taken before the next call.
                    docitemX = m_cls_docItemA.Reinitialize(article, (uint)p_idx, (uint)p_refidx);
                    break;

                case tmpPositionType.Folder:
                    tmpFolder folder = (tmpFolder)p_pos;
                    docitemX = m_cls_docItemF.Reinitialize(folder, (uint)p_idx, (uint)p_refidx);
                    break;

                case tmpPositionType.TextPos:
                    tmpTextPos textpos = (tmpTextPos)p_pos;
                    docitemX = m_cls_docItemT.Reinitialize(textpos, (uint)p_idx, (uint)p_refidx);
                    break;

                case tmpPositionType.Dummy:
                    tmpDummy dummy = (tmpDummy)p_pos;
                    docitemX = m_cls_docItemD.Reinitialize(dummy, (uint)p_idx, (uint)p_refidx);
                    break;

                default:
                    throw new InvalidOperationException(
                        string.Format("Unknown position type \"{0}\".", p_pos.Type.ToString()));
            }

            return docitemX.GetXmlRepresentation();
        }

    }
}
