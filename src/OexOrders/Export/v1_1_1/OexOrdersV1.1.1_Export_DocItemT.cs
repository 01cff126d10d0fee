/*
 * Builds the version 1.1.1 docItem element for a tmpTextPos entry. Construction happens once. Each
 * Reinitialize call then attaches a tmpTextPos with its item and parent numbers and returns the
 * same object for GetXmlRepresentation to serialise. Until Reinitialize has run, the position is
 * null and GetXmlRepresentation cannot succeed. Vendor fields carry no text, the quantity is zero,
 * and the organisation division is "TextPos". As a result, items differ only in numbering,
 * position number and the texts that itmText adds.
 */
using System;
using System.Xml;
using RenraDex.Logging;
using RenraDex.OexOrders;
using RenraDex.OexOrders.Export;
using RenraDex.OexOrders.PositionData;



namespace RenraDex.OexOrders.Export.v1_1_1
   {
   internal class
   docItemT : docItem
      {
      private tmpTextPos        m_textpos;
      private tmpPosition       m_position;



      public
      docItemT(XmlDocument p_xmldoc, OexProperties p_oexprops) : base(p_xmldoc, p_oexprops)
         {
         m_log.Trace("Enter.");



         m_textpos          = null;
         m_position         = null;
         


         m_log.Trace("Leave.");
         }



      public
      docItem
      Reinitialize(tmpTextPos p_textpos, uint p_itemno, uint p_parentno)
         {
         m_log.Trace("Enter.");



         m_textpos = p_textpos;
         // The text position's position object is fetched once and shared by the position number
         // and the itmText call.
         m_position = m_textpos.PositionInterface;



         xSetItemNumbers(p_itemno, p_parentno);



         m_log.Trace("Leave.");
         return this;
         }



      public
      override
      XmlElement
      GetXmlRepresentation()
         {
         m_log.Trace("Enter.");



         XmlElement[]   texttags;
         XmlElement     tempelem;
         XmlElement     itemtag;
         string         tempstr;



         /* Create tag of type "docItem": */



         tempstr = m_itemno.ToString(); // Mandatory for root of this tag. Mustn't be empty.

         // Mandatory for root of any existing doc_Item_X tag:
         itemtag = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);
         itemtag.SetAttribute("aItemNo", tempstr);



         // Mandatory:
         tempstr = m_itemno.ToString();

         tempelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrderItemNumber", tempstr);
         // Children are appended in a fixed sequence, which is the order in which they appear in
         // the output.
         itemtag.AppendChild(tempelem);



         // Parent number 0 is the initial value set by the base class and stands for a top-level
         // item, which gets no vOrderTopLevelNo.
         if(0 != m_parentno)
            {
            // Optional:
            tempstr = m_parentno.ToString();

            tempelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrderTopLevelNo", tempstr);
            itemtag.AppendChild(tempelem);
            }



         // Mandatory:
         tempstr = null;

         tempelem = Helper.CreateNewXmlElement(m_xmldoc, "vVendorArticleNo", tempstr);
         // The status is always "C", the mapping of UserDefined, regardless of what state itmText
         // determines for the texts.
         tempstr = itmText.TranslateArticleStateToOexAttribute(itmText.ArtState.UserDefined);
         tempelem.SetAttribute("aStatus", tempstr);
         itemtag.AppendChild(tempelem);



         // Mandatory:
         tempstr = null;

         tempelem = Helper.CreateNewXmlElement(m_xmldoc, "vVendorID", tempstr);
         itemtag.AppendChild(tempelem);



         // Mandatory:
         tempstr = null;

         tempelem = Helper.CreateNewXmlElement(m_xmldoc, "vVendorSeries", tempstr);
         itemtag.AppendChild(tempelem);



         // Mandatory:
         tempstr = xQuantityToString(0.0d);

         // Formatting 0.0 with the base's "###########0.###" pattern gives "0".
         tempelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrderQuantity", tempstr);
         itemtag.AppendChild(tempelem);



         // Mandatory:
         tempstr = "C62"; // Piece.

         tempelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrderUnit", tempstr);
         itemtag.AppendChild(tempelem);



         /* Create position data element: */
         itmOrgData orgdata = new itmOrgData(m_xmldoc);



         // Mandatory:
         tempstr = "TextPos";

         tempelem = orgdata.GetXmlRepresentation(itmOrgData.Type.DIV, tempstr);
         itemtag.AppendChild(tempelem);



         // Optional:
         tempstr = m_position.PositionNumber;

         tempelem = orgdata.GetXmlRepresentation(itmOrgData.Type.POS, tempstr);
         itemtag.AppendChild(tempelem);



         /* Create its data text(s): */
         itmText itemtxt = new itmText(m_xmldoc, m_oexprops, m_position);
         // itmText yields at least the short-text element; all its elements are placed after the
         // organisation data.
         texttags = itemtxt.GetXmlRepresentation();

         for(int i=0; i<texttags.Length; i++)
            {
            itemtag.AppendChild(texttags[i]);
            }



         m_log.Trace("Leave.");
         return itemtag;
         }
      }
   }
