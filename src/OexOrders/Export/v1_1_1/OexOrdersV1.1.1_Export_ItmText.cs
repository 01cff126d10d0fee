/*
 * Turns the texts of one position into itmText elements for the version 1.1.1 export. The
 * constructor fixes the article state once. A tmpArticle that is not a user article is Original,
 * or ModifiedOriginal when it has special text; a user article or any other position type is
 * UserDefined. GetXmlRepresentation fetches each text through GetLines with an 80-character limit.
 * The two iCreateItemTextElement overloads then wrap the lines in elements holding the type
 * mnemonic, the project language and one numbered vTextContent per line. Warnings about dropped
 * short-text lines go to the export's document log.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using RenraDex.Logging;
using RenraDex.OexOrders.Export;



namespace RenraDex.OexOrders.Export.v1_1_1
   {
   internal class
   itmText
      {
      #region Definitions

      internal
      enum
      ArtState
         {
         Original,
         ModifiedOriginal,
         UserDefined
         }



      internal
      enum
      Type
         {
		   ARTS_ShortText,
		   ARTL_LongText,
		   ARTM_ModificationText,
		   ITEM_ItemText
         }

      #endregion Definitions



      #region Construction / Initialization

      /// <summary>
      /// Passed to every GetLines call as the line-length limit.
      /// </summary>
      private const int c_MAXLINELEN = 80;
      private const string c_CLASSNAME = "itmText";

      private static readonly NLog.Logger m_log;
      private readonly RenraDex.OexOrders.PositionData.tmpPosition m_position;
      private readonly OexProperties m_oexprops;
      private XmlDocument m_xmldoc;
      private string m_projlang;
      /// <summary>
      /// Set once in the constructor; it decides whether long and modification texts are emitted.
      /// </summary>
      private readonly ArtState m_state;



      /// <summary>
      /// Exposes the state fixed in the constructor.
      /// </summary>
      public ArtState State { get { return m_state; } }



      /// <summary>
      /// Static constructor.
      /// </summary>
      static
      itmText()
         {
         m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
         }



      public
      itmText
         (
         XmlDocument p_xmldoc, OexProperties p_oexprops,
         RenraDex.OexOrders.PositionData.tmpPosition p_position
         )
         {
         m_log.Trace("Enter.");



         m_xmldoc = p_xmldoc;
         m_oexprops = p_oexprops;
         m_projlang = m_oexprops.HeaderData.ProjLanguage;

         m_position = p_position;
         RenraDex.OexOrders.PositionData.tmpArticle tmparticle = m_position as RenraDex.OexOrders.PositionData.tmpArticle;
         // A position that is not a tmpArticle is treated as UserDefined without its texts being
         // examined.
         m_state = ((null != tmparticle) ? iDetermineArticleState(tmparticle.IsUserArticle) : ArtState.UserDefined);



         m_log.Trace("Leave.");
         }

      #endregion Construction



      ArtState
      iDetermineArticleState(bool p_isuserarticle)
         {
         ArtState artstate;

         if(false == p_isuserarticle)
            {
            // Checking for special text means fetching it here; an empty result keeps the article
            // Original.
            artstate = (iIsSpecialTextPresent() ? ArtState.ModifiedOriginal : ArtState.Original);
            }
         else
            {
            artstate = ArtState.UserDefined;
            }

         return artstate;
         }



      /// <summary>
      /// Static so that the docItem classes can map a state without an instance; for example,
      /// ModifiedOriginal gives "M".
      /// </summary>
      public
      static
      string
      TranslateArticleStateToOexAttribute(ArtState p_artstate)
         {
         string strstate;

         switch(p_artstate)
            {
            case(ArtState.Original):
               strstate = "O";
               break;

            case(ArtState.ModifiedOriginal):
               strstate = "M";
               break;

            case(ArtState.UserDefined):
               strstate = "C";
               break;

            // Reached only for a value outside the three declared states.
            default:
               throw new ArgumentException();
            }

         return strstate;
         }



      public
      XmlElement[]
      GetXmlRepresentation()
         {
         m_log.Trace("Enter.");



         List<XmlElement>      texttags;
         string[]              txtlines;
         XmlElement            texttag;
            


         texttags = new List<XmlElement>();



         txtlines = iRetrieveArticleShortText();
         // An empty result is replaced by one empty line so that the element still gets one empty
         // vTextContent.
         txtlines = (0 == txtlines.Length) ? new string[] {String.Empty} : txtlines;

         // Short text is always written, and it is the only type limited to a single line.
         texttag = iCreateItemTextElement(Type.ARTS_ShortText, txtlines, true);
         texttags.Add(texttag);

         // Original articles carry only short text plus any additional text; long and modification
         // texts are written for the other two states.
         if(ArtState.Original != m_state)
            {
            txtlines = iRetrieveArticleLongText();
            txtlines = (0 == txtlines.Length) ? new string[] {String.Empty} : txtlines;

            texttag = iCreateItemTextElement(Type.ARTL_LongText, txtlines, false);
            texttags.Add(texttag);
            }

         // The additional text is fetched once for this check and again below. Since the check
         // requires a non-empty result, no empty-line fallback is applied to it.
         if(iIsAdditionalTextPresent())
            {
            txtlines = iRetrieveArticleAdditionalText();
            
            texttag = iCreateItemTextElement(Type.ITEM_ItemText, txtlines, false);
            texttags.Add(texttag);
            }

         // Placed after the additional text, so the output order is ARTS, ARTL, ITEM, ARTM.
         if(ArtState.Original != m_state)
            {
            txtlines = iRetrieveArticleSpecialText();
            txtlines = (0 == txtlines.Length) ? new string[] {String.Empty} : txtlines;

            texttag = iCreateItemTextElement(Type.ARTM_ModificationText, txtlines, false);
            texttags.Add(texttag);
            }



         m_log.Trace("Leave.");
         return texttags.ToArray();
         }



      XmlElement
      iCreateItemTextElement(Type p_type, string[] p_lines, bool p_singleline)
         {
         m_log.Trace("Enter.");



         string   type = iTranslateTypeToMnemonic(p_type);
         string   str;

         int   cnt = p_lines.Length;

         if(true == p_singleline)
            {
            if(1 < p_lines.Length)
               {
               cnt = 1;

               // Warning: Lines not exported!
               str = Properties.Resources.itmText_WarnMsgShortTextLinesDiscarded;
               str = String.Format(str, m_position.PositionNumber);
               m_oexprops.ExportContext.OexDocLog.WarnMsg(str);
               }
            }



         // cnt, not the array length, bounds how many lines the other overload writes.
         XmlElement texttag = iCreateItemTextElement(type, p_lines, cnt);



         m_log.Trace("Leave.");
         return texttag;
         }



      string iTranslateTypeToMnemonic(Type p_type)
         {
         string mnem;

         switch(p_type)
            {
            case(Type.ARTS_ShortText):
               mnem = "ARTS";
               break;

            case(Type.ARTL_LongText):
               mnem = "ARTL";
               break;

            case(Type.ARTM_ModificationText):
               mnem = "ARTM";
               break;

            case(Type.ITEM_ItemText):
               mnem = "ITEM";
               break;

            default:
               throw new ArgumentException(String.Format(Properties.Resources.Generic_ExMsgUnknownEnumValue, p_type.ToString()), "p_type");
            }

         return mnem;
         }



      XmlElement
      iCreateItemTextElement(string p_type, string[] p_txtlines, int p_cnt)
         {
         m_log.Trace("Enter.");



         XmlElement someelem;
         XmlElement itemtext = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);

         // Mandatory:
         someelem = Helper.CreateNewXmlElement(m_xmldoc, "vTextType", p_type);
         itemtext.AppendChild(someelem);



         string[] txtlines;
		   // The language is read from the header data each time an element is built.
		   string tmplang = m_oexprops.HeaderData.ProjLanguage;

         // Mandatory:
         someelem = Helper.CreateNewXmlElement(m_xmldoc, "vTextLanguage", tmplang);
         itemtext.AppendChild(someelem);



         txtlines = ((null == p_txtlines) ? new string[] {String.Empty} : p_txtlines);
         txtlines = (0 == txtlines.Length ? new string[] {String.Empty} : txtlines);

         // Mandatory:
         for(int lidx = 0; lidx < p_cnt; lidx++)
            {
            // Line numbers are 1-based; for example, lines "a" and "b" with p_cnt 2 give
            // aTextLineNo "1" and "2".
            someelem = Helper.CreateNewXmlElement(m_xmldoc, "vTextContent", txtlines[lidx]);
            someelem.SetAttribute("aTextLineNo", (lidx + 1).ToString());
            itemtext.AppendChild(someelem);
            }



         m_log.Trace("Leave.");
         return itemtext;
         }



      /// <summary>
      /// Makes a string list from the arguments passed to "position.<whatever>Text()".
      /// </summary>
      /// <returns>A list of strings containing the lines from above mentioned function. Never NULL though its length might be 0.</returns>
      string[] iRetrieveArticleShortText()
         {
         // Parsed from input string.
         return m_position.PositionTexts.Short.GetLines(c_MAXLINELEN);
         }



      /// <summary>
      /// Makes a string list from the cad body only.
      /// </summary>
      /// <returns></returns>
      string[] iRetrieveArticleLongText()
         {
         // Parsed from cad object's record.
         return m_position.PositionTexts.Long.GetLines(c_MAXLINELEN);
         }



      /// <summary>
      /// Makes a string list from the arguments passed to "position.<whatever>Text()".
      /// </summary>
      /// <returns>A list of strings containing the lines from above mentioned function. Never NULL though its length might be 0.</returns>
      string[] iRetrieveArticleAdditionalText()
         {
         // Parsed from cad object's record.
         return m_position.PositionTexts.Add.GetLines(c_MAXLINELEN);
         }



      /// <summary>
      /// Makes a string list from the arguments passed to "position.<whatever>Text()".
      /// </summary>
      /// <returns>A list of strings containing the lines from above mentioned function. Never NULL though its length might be 0.</returns>
      string[] iRetrieveArticleSpecialText()
         {
         // Parsed from input string.
         return m_position.PositionTexts.Special.GetLines(c_MAXLINELEN);
         }
      
      
      
      /// <summary>
      /// Calls GetLines again; the text counts as present when the result has at least one line.
      /// </summary>
      bool iIsAdditionalTextPresent()
         {
         return (0 != (iRetrieveArticleAdditionalText()).Length);
         }



      bool iIsSpecialTextPresent()
         {
         return (0 != (iRetrieveArticleSpecialText()).Length);
         }
      }
   }
