/*
 * Builds one itmReference element of the version 1.1.1 export from a reference type, a value and a
 * description. GetXmlRepresentation writes vReferenceType, vReferenceValue and vReferenceDesc in
 * that order; Link, the only type, becomes "LNK". A null or empty value or description still
 * produces its element, but without text. It also adds a warning to both the export's document log
 * and the class logger.
 */
using System;
using System.Xml;
using RenraDex.Logging;
using RenraDex.OexOrders.Export;



namespace RenraDex.OexOrders.Export.v1_1_1
   {
   internal class
   itmReference
      {
      #region Definitions

      internal
      enum
      Type
         {
		   Link
         }

      #endregion Definitions



      #region Construction / Initialization

      static string c_CLASSNAME = "itmReference";

      private static readonly NLog.Logger m_log = null;
      private OexProperties m_oexprops;
      private XmlDocument m_xmldoc;



      /// <summary>
      /// Static constructor.
      /// </summary>
      static
      itmReference()
         {
         m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
         }



      public
      itmReference(XmlDocument p_xmldoc, OexProperties p_oexprops)
         {
         m_log.Trace("Enter.");



         m_xmldoc = p_xmldoc;
         // Used to reach the export's document log when writing warnings.
         m_oexprops = p_oexprops;



         m_log.Trace("Leave.");
         }



      #endregion Construction



      public
      XmlElement
      GetXmlRepresentation(Type p_type, string p_entry, string p_descr)
         {
         m_log.Trace("Enter.");



         XmlElement    reftag;
         XmlElement    tempelem;
         string        str;
         string        reftype;



         reftype = iTranslateTypeToMnemonic(p_type);

         // Helper checks the element name and throws ArgumentException if it is not a valid XML
         // name.
         reftag = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);



         /* Create the sub-elements: */



         // Mandatory:
         tempelem = Helper.CreateNewXmlElement(m_xmldoc, "vReferenceType", reftype);
         reftag.AppendChild(tempelem);



         str = p_entry;

         // Null and empty are treated alike: str is set to null so that Helper adds no inner text
         // to the element.
         if(String.IsNullOrEmpty(str))
            {
            str = null;
            string wmsg = @"Element hdrReference.vReferenceValue is mandatory but empty.";
            m_oexprops.ExportContext.OexDocLog.WarnMsg(wmsg);
            m_log.Warn(wmsg);
            }
         
         // Mandatory:
         tempelem = Helper.CreateNewXmlElement(m_xmldoc, "vReferenceValue", str);
         reftag.AppendChild(tempelem);



         str = p_descr;

         // The description follows the same rule as the value.
         if(String.IsNullOrEmpty(str))
            {
            str = null;
            string wmsg = @"Element hdrReference.vReferenceDesc is mandatory but empty.";
            m_oexprops.ExportContext.OexDocLog.WarnMsg(wmsg);
            m_log.Warn(wmsg);
            }
         
         // Mandatory:
         tempelem = Helper.CreateNewXmlElement(m_xmldoc, "vReferenceDesc", str);
         reftag.AppendChild(tempelem);
         


         m_log.Trace("Leave.");
         return reftag;
         }



      string
      iTranslateTypeToMnemonic(Type p_type)
         {
         string type;

         switch(p_type)
            {
            case(Type.Link):
               type = "LNK";
               break;

            default:
               // Any Type value other than Link ends here.
               throw new ArgumentException(String.Format(Properties.Resources.Generic_ExMsgUnknownEnumValue, p_type.ToString()), "p_type");
            }

         return type;
         }
      }
   }
