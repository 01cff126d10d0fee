/*
 * Builds the version 1.1.1 docItem element for a tmpFolder entry. The object is constructed once.
 * Reinitialize binds it to a tmpFolder with its item and parent numbers and returns the object,
 * and GetXmlRepresentation then creates the element. Because the position stays null until
 * Reinitialize, GetXmlRepresentation must not be called first. The vendor fields have no text, the
 * quantity is zero, and the division in the organisation data is "Folder". Only the numbering, the
 * position number and the itmText output vary from item to item.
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
   docItemF : docItem
      {
      private tmpFolder          m_folder;
      private tmpPosition       m_position;



      public
      docItemF(XmlDocument p_xmldoc, OexProperties p_oexprops) : base(p_xmldoc, p_oexprops)
         {
         m_log.Trace("Enter.");



         m_folder          = null;
         m_position         = null;
         


         m_log.Trace("Leave.");
         }



      public
      docItem
      Reinitialize(tmpFolder p_folder, uint p_itemno, uint p_parentno)
         {
         m_log.Trace("Enter.");



         m_folder = p_folder;
         // The folder's position is read once here and is used later both for the position number
         // and as itmText's source.
         m_position = m_folder.PositionInterface;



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



         XmlElement[]      texttags;
         XmlElement        tempelem;
         XmlElement        itemtag;
         string            tempstr;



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



         // An m_parentno of 0, the base class's initial value, means the item has no parent, so
         // vOrderTopLevelNo is left out.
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
         // UserDefined always translates to "C", so folder items get that status independent of
         // the state itmText computes for their texts.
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

         // The base's "###########0.###" format turns 0.0 into "0".
         tempelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrderQuantity", tempstr);
         itemtag.AppendChild(tempelem);



         // Mandatory:
         tempstr = "C62"; // Piece.

         tempelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrderUnit", tempstr);
         itemtag.AppendChild(tempelem);



         /* Create position data element: */
         itmOrgData orgdata = new itmOrgData(m_xmldoc);



         // Mandatory:
         tempstr = "Folder";

         tempelem = orgdata.GetXmlRepresentation(itmOrgData.Type.DIV, tempstr);
         itemtag.AppendChild(tempelem);



         // Optional:
         tempstr = m_position.PositionNumber;

         tempelem = orgdata.GetXmlRepresentation(itmOrgData.Type.POS, tempstr);
         itemtag.AppendChild(tempelem);



         /* Create its data text(s): */
         itmText itemtxt = new itmText(m_xmldoc, m_oexprops, m_position);
         // At least the short-text element comes back from itmText, and its elements follow the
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
