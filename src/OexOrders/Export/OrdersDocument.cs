/*
 * Produces the order export as an XmlDocument. The constructor keeps the OexProperties, and each
 * GetXmlDocument call builds a fresh document. iCreateXmlDocument writes a version 1.0, UTF-8
 * declaration, then appends the root element returned by a frame object chosen from the spec
 * version ID in the registry settings. Null reference, argument, not-implemented and XML
 * exceptions raised while building are wrapped in an OrdersDocumentException that carries a
 * resource message. Any other exception type passes through unchanged.
 */
using System;
using System.Xml;
using RenraDex.Logging;



namespace RenraDex.OexOrders.Export
   {
   internal class
   OrdersDocument
      {
      #region Construction

      private static readonly NLog.Logger m_log;
      /// <summary>
      /// Never null after construction; it is handed on to whichever version-specific frame
      /// iGetOexDocFrameInstance creates.
      /// </summary>
      private OexProperties m_oexprops;



      /// <summary>
      /// Static constructor.
      /// </summary>
      static
      OrdersDocument()
         {
         m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
         }



      public
      OrdersDocument(OexProperties p_oexprops)
         {
         m_log.Trace("Enter.");



         // Rejected here so that a missing properties object fails at construction instead of
         // later inside iCreateXmlDocument.
         if(null == p_oexprops)
            {
            throw new ArgumentNullException("p_oexprops");
            }



         m_oexprops = p_oexprops;



         m_log.Trace("Leave.");
         }



      public
      XmlDocument
      GetXmlDocument()
         {
         m_log.Trace("Enter.");



         XmlDocument xdoc;

         try
            {
            xdoc = iCreateXmlDocument();
            }

         catch(NullReferenceException ex)
            {
            throw iCreateNewOrdersDocumentException(ex);
            }

         catch(ArgumentNullException ex)
            {
            throw iCreateNewOrdersDocumentException(ex);
            }

         catch(ArgumentException ex)
            {
            // ArgumentNullException derives from ArgumentException, so its catch has to stay above
            // this one. This clause catches the remaining argument errors, such as an unknown spec
            // version or an invalid XML element name from Helper.
            throw iCreateNewOrdersDocumentException(ex);
            }

         catch(NotImplementedException ex)
            {
            throw iCreateNewOrdersDocumentException(ex);
            }

         catch(XmlException ex)
            {
            throw iCreateNewOrdersDocumentException(ex);
            }



         m_log.Trace("Leave.");
         return xdoc;
         }



      OrdersDocumentException
      iCreateNewOrdersDocumentException(Exception p_ex)
         {
         return new OrdersDocumentException(Properties.Resources.OrdersDocument_ExMsgExceptionProvoked, p_ex);
         }

      #endregion Construction



      /// <summary>
      /// Extracts/Transforms the raw specific data from Icad into a DOM, which is completely
      /// independent from any input version.
      /// </summary>
      /// <returns></returns>
      XmlDocument
      iCreateXmlDocument()
         {
         m_log.Trace("Enter.");



         XmlDeclaration xmldecl;
         XmlElement oordtag;
         XmlDocument xdoc = new XmlDocument();



         /* Create header: */
         xmldecl = xdoc.CreateXmlDeclaration("1.0", "UTF-8", null);
         // The declaration is added before the root element so that it is the document's first
         // node.
         xdoc.AppendChild(xmldecl);



		   /* Structure follows spec.:  */
		   oordtag = iGetOexDocFrameInstance(m_oexprops.RegSettings.SpecVersion.ID, xdoc).GetXmlRepresentation();
		   // The frame was created with this same xdoc, so its element belongs to this document
		   // and can be appended directly as the single root.
		   xdoc.AppendChild(oordtag);



         m_log.Trace("Leave.");
         return xdoc;
         }



      IoexDocFrame
      iGetOexDocFrameInstance(SpecVersionID p_specversid, XmlDocument p_xmldoc)
         {
         m_log.Trace("Enter.");



         IoexDocFrame instance;

         switch(p_specversid)
            {
            case(SpecVersionID.v1_1_1):
               instance = new RenraDex.OexOrders.Export.v1_1_1.oexDocFrame(p_xmldoc, m_oexprops);
               break;



            case(SpecVersionID.v2_1_0):
               instance = new RenraDex.OexOrders.Export.v2_1_0.oexDocFrame(p_xmldoc, m_oexprops);
               break;



            case(SpecVersionID.v2_1_0_plus):
               instance = new RenraDex.OexOrders.Export.v2_1_0_plus.oexDocFrame(p_xmldoc, m_oexprops);
               break;



            // Any spec version without a case here reaches the caller of GetXmlDocument as an
            // OrdersDocumentException.
            default:
               throw new ArgumentException(String.Format(Properties.Resources.Generic_ExMsgUnknownEnumValue, p_specversid.ToString()), "p_specversid");
            }



         m_log.Trace("Leave.");
         return instance;
         }
      }
   }
