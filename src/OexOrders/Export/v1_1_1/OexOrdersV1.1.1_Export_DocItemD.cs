/*
 * Builds the version 1.1.1 docItem element for a tmpDummy entry. An instance is constructed once.
 * Reinitialize then binds it to a tmpDummy with its item and parent numbers and returns the
 * object, after which GetXmlRepresentation emits the element. Calling GetXmlRepresentation before
 * Reinitialize fails, because the position is still null. Vendor fields are written without text,
 * the quantity is zero, and the organisation data sets the division to "Dummy". Only the
 * numbering, the position number and the texts produced by itmText differ between items.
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
   docItemD : docItem
      {
      private tmpDummy        m_dummy;
      private tmpPosition     m_position;



      public
      docItemD(XmlDocument p_xmldoc, OexProperties p_oexprops) : base(p_xmldoc, p_oexprops)
         {
         m_log.Trace("Enter.");



         m_dummy        = null;
         m_position     = null;
         


         m_log.Trace("Leave.");
         }



      public
      docItem
      Reinitialize(tmpDummy p_dummy, uint p_itemno, uint p_parentno)
         {
         m_log.Trace("Enter.");



         m_dummy = p_dummy;
         // The position is taken from the tmpDummy once here and is reused for the position number
         // and for itmText.
         m_position = m_dummy.PositionInterface;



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



         // Zero is the base class's value for "no parent", so top-level items get no
         // vOrderTopLevelNo.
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
         // ArtState.UserDefined always maps to "C", so every dummy item gets that status, whatever
         // state itmText later derives for its texts.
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

         // With the base's "###########0.###" format, xQuantityToString(0.0) yields "0".
         tempelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrderQuantity", tempstr);
         itemtag.AppendChild(tempelem);



         // Mandatory:
         tempstr = "C62"; // Piece.

         tempelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrderUnit", tempstr);
         itemtag.AppendChild(tempelem);



         /* Create position data element: */
         itmOrgData orgdata = new itmOrgData(m_xmldoc);



         // Mandatory:
         tempstr = "Dummy";

         tempelem = orgdata.GetXmlRepresentation(itmOrgData.Type.DIV, tempstr);
         itemtag.AppendChild(tempelem);



         // Optional:
         tempstr = m_position.PositionNumber;

         tempelem = orgdata.GetXmlRepresentation(itmOrgData.Type.POS, tempstr);
         itemtag.AppendChild(tempelem);



         /* Create its data text(s): */
         itmText itemtxt = new itmText(m_xmldoc, m_oexprops, m_position);
         // itmText returns at least the short-text element; its elements follow the organisation
         // data.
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
