/*
 * Shared base of the version 1.1.1 item builders. It holds the target document, the export
 * properties and the item and parent numbers, which stay 0 until a subclass's Reinitialize calls
 * xSetItemNumbers. Subclasses override GetXmlRepresentation and use the common docItem tag name
 * and the quantity formatting.
 */
using System.Xml;
using System.Globalization;
using RenraDex.Logging;
using RenraDex.OexOrders.PositionData;



namespace RenraDex.OexOrders.Export.v1_1_1
   {
   abstract
   internal class
   docItem
      {
      #region Construction / Initialization

      protected const string c_CLASSNAME = "docItem";

      protected static readonly NLog.Logger m_log;
      protected readonly OexProperties m_oexprops;
      protected readonly XmlDocument m_xmldoc;
      protected uint m_parentno;
      protected uint m_itemno;



      /// <summary>
      /// Static constructor.
      /// </summary>
      static
      docItem()
         {
         m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
         }



      public
      docItem(XmlDocument p_xmldoc, OexProperties p_oexprops)
         {
         m_log.Trace("Enter.");



         m_xmldoc = p_xmldoc;
         m_oexprops = p_oexprops;

         m_parentno = 0;
         m_itemno = 0;



         m_log.Trace("Leave.");
         }



      abstract
      public
      XmlElement
      GetXmlRepresentation();

      #endregion Construction



      protected
      void
      xSetItemNumbers(uint p_itemno, uint p_parentno)
         {
         m_parentno = p_parentno;
         m_itemno = p_itemno;
         }



      protected
      string
      xQuantityToString(double p_value)
         {
         // Uses the invariant culture with up to three decimals and no grouping: 0.0 gives "0",
         // 2.5 gives "2.5", and 1234.5678 gives "1234.568".
         return p_value.ToString("###########0.###", NumberFormatInfo.InvariantInfo);
         }
      }
   }
