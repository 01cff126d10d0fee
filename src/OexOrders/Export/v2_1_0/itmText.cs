using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using RenraDex.OexOrders.PositionData;

namespace RenraDex.OexOrders.Export.v2_1_0
{
    using NLog;
    using RenraDex.Logging;
    using RenraDex.Properties;

    /// <summary>
    /// Builds the text blocks of one position; each block becomes an element named after this class
    /// holding type, language and numbered content lines of at most 80 characters.
    /// </summary>
    internal class itmText
    {
        //
        // max line length is 80
        //
        private const int c_MAXLINELEN = 80;
        private const string c_CLASSNAME = "itmText";


        //
        // Begin of class members.
        //
        #region Class Members

        /// <summary>
        /// declaration and forward initialization of the class logger.
        /// </summary>
        private static readonly Logger m_log;

        //
        // Initialize our logger.
        static itmText()
        {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }

        #endregion Class Members
        //
        // End of class members.
        //


        //
        // Begin of instance members.
        //
        #region Instance Members

        //
        // Position record we work with.
        //
        readonly tmpPosition m_position;
        //
        // Class of various parameters from filter dialog.
        readonly OexProperties m_oexprops;
        //
        // XML document to which the xmlobjects are append.
        XmlDocument m_xmldoc;
        //
        // Project language.
        string m_projlang;
        //
        // Article state is defined at construction time.
        readonly ArtState m_state;
        public ArtState State { get { return m_state; } }


        /// <summary>
        /// This enum enables us to categorize
        /// text blocks as we need it; each block has different rules.
        /// </summary>
        internal enum Type
        {
            /// <summary>
            /// Article short text.
            /// </summary>
            ARTS_ShortText,

            /// <summary>
            /// Article long text.
            /// </summary>
            ARTL_LongText,

            /// <summary>
            /// Article special text.
            /// </summary>
            ARTM_ModificationText,

            /// <summary>
            /// Position additional text.
            /// </summary>
            ITEM_ItemText
        };

        /// <summary>
        /// This enum enables us to handle any article in different way,
        /// due to various rules.
        /// </summary>
        internal enum ArtState
        {
            Original,
            ModifiedOriginal,
            UserDefined
        };


        /// <param name="p_position">
        /// Article we need to extract information from.
        /// </param>
        public itmText(XmlDocument p_xmldoc, OexProperties p_oexprops, tmpPosition p_position)
        {
            m_log.Trace("Enter.");

            m_xmldoc = p_xmldoc;
            m_oexprops = p_oexprops;
            m_projlang = m_oexprops.HeaderData.ProjLanguage;

            m_position = p_position;
            tmpArticle artdata = p_position as tmpArticle;
            // Any position that is not a tmpArticle (folder, text, dummy) is treated as user
            // defined, so it always gets long and modification blocks.
            m_state = (artdata != null) ? iDetermineArticleState(artdata.IsUserArticle) : ArtState.UserDefined;

            m_log.Trace("Leave.");
        }

        /// <summary>
        /// An original catalog article counts as modified as soon as it carries any special text;
        /// additional text alone does not change the state.
        /// </summary>
        private ArtState iDetermineArticleState(bool p_isuserarticle)
        {
            if (p_isuserarticle == false)
            {
                // when we're dealing with an article
                // from the original catalog, we need
                // to assure it has not been modified yet;
                // that is, if there are additional or
                // special texts, we're dealing with an
                // modified original article.
                if (iIsSpecialTextPresent())
                {
                    // it's an modified original article.
                    return ArtState.ModifiedOriginal;
                }
                else
                {
                    // it's an original article.
                    return ArtState.Original;
                }
            }
            else
            {
                // it's an user defined article.
                return ArtState.UserDefined;
            }
        }

        /// <summary>
        /// Maps the state to the one-letter attribute value written to the file; an unknown enum
        /// value throws instead of writing a wrong letter.
        /// </summary>
        public static string TranslateArticleStateToOexAttribute(ArtState p_artstate)
        {
            string result;

            switch (p_artstate)
            {
                case ArtState.Original:
                    result = "O";
                    break;
                case ArtState.ModifiedOriginal:
                    result = "M";
                    break;
                case ArtState.UserDefined:
                    result = "C";
                    break;
                default:
                    throw new System.ArgumentException();
            }

            return result;
        }


        //
        // Build the Article Text block for current article.
        //
        public XmlElement[] GetXmlRepresentation()
        {
            m_log.Trace("Enter.");

            List<XmlElement> objects = new List<XmlElement>();

            //
            // First of all there is the short text block - it
            // is always available, even if it is empty.
            //
            XmlElement objShortText;
            // The short text block is always written first and always has at least one line, even
            // an empty one.
            string[] lines = iRetrieveArticleShortText();
            lines = (lines.Length != 0) ? lines : new string[] { string.Empty };
            objShortText = iCreateItemTextElement(Type.ARTS_ShortText, lines, true);
            objects.Add(objShortText);

            //
            // If the article is not an unchanged original, there goes the
            // block with detailed text; 
            //
            if (m_state != ArtState.Original)
            {
                XmlElement objLongText;
                lines = iRetrieveArticleLongText();
                lines = (lines.Length != 0) ? lines : new string[] { string.Empty };
                objLongText = iCreateItemTextElement(Type.ARTL_LongText, lines, false);
                objects.Add(objLongText);
            }

            //
            // There may be an additional text for the article.
            // It is valid for user defined articles also.
            //
            if (iIsAdditionalTextPresent())
            {
                XmlElement objAddText;
                lines = iRetrieveArticleAdditionalText();
                objAddText = iCreateItemTextElement(Type.ITEM_ItemText, lines, false);
                objects.Add(objAddText);
            }

            //
            // If the article is not an unchanged original,
            // there goes the modification text.
            //
            if (m_state != ArtState.Original)
            {
                XmlElement objSpecText;
                lines = iRetrieveArticleSpecialText();
                lines = (lines.Length != 0) ? lines : new string[] { string.Empty };
                objSpecText = iCreateItemTextElement(Type.ARTM_ModificationText, lines, false);
                objects.Add(objSpecText);
            }

            m_log.Trace("Leave.");
            return objects.ToArray();
        }


        //
        // Base routine for creating any item text element.
        // p_singleline specifies whether to handle collected
        // lines as array of fine strings (false) or to merge
        // all collected lines into one string with single line
        // only (true).
        //
        private XmlElement iCreateItemTextElement(Type p_type, string[] p_lines, bool p_singleline)
        {
            m_log.Trace("Enter.");

            string strType = iTranslateTypeToMnemonic(p_type);
            int cntLinesToUse = p_lines.Length;
            // Short text must be a single line; with three wrapped lines only the first is written
            // and a warning naming the position number goes to the document log.
            if (p_singleline && (p_lines.Length > 1))
            {
                cntLinesToUse = 1;
                string msg = Resources.itmText_WarnMsgShortTextLinesDiscarded;
                msg = string.Format(msg, m_position.PositionNumber);
                m_oexprops.ExportContext.OexDocLog.WarnMsg(msg);
            }
            // The count passed on decides how many lines are written, not the array length.
            XmlElement result = iCreateItemTextElement(strType, p_lines, cntLinesToUse);
            m_log.Trace("Leave.");
            return result;
        }

        //
        // Used for translating the enum item type values to strings, that will be placed in the file.
        //
        private string iTranslateTypeToMnemonic(Type p_type)
        {
            string result;

            switch (p_type)
            {
                case itmText.Type.ARTS_ShortText:
                    result = "ARTS";
                    break;
                case itmText.Type.ARTL_LongText:
                    result = "ARTL";
                    break;
                case itmText.Type.ARTM_ModificationText:
                    result = "ARTM";
                    break;
                case itmText.Type.ITEM_ItemText:
                    result = "ITEM";
                    break;
                default:
                    throw new System.ArgumentException(string.Format(Resources.Generic_ExMsgUnknownEnumValue, p_type.ToString()), "p_type");
            }

            return result;
        }


        //
        // Build an XML element according to specifications of using item text (block name).
        // This routine is used when we need to generate several text blocks with different names.
        //
        private XmlElement iCreateItemTextElement(string p_type, string[] p_txtlines, int p_cnt)
        {
            m_log.Trace("Enter.");

            XmlElement mainnd, subnd;

            // main node:
            mainnd = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);

            // set "blocktype" element:
            subnd = Helper.CreateNewXmlElement(m_xmldoc, "vTextType", p_type);
            mainnd.AppendChild(subnd);

            // set "language of the current text entry" element:
            string language = m_oexprops.HeaderData.ProjLanguage;
            // The language is read again from the header data rather than from m_projlang; both
            // hold the same project language.
            subnd = Helper.CreateNewXmlElement(m_xmldoc, "vTextLanguage", language);
            mainnd.AppendChild(subnd);

            // process incoming list of lines:
            // - must be at least one entry, even if it is empty;
            string[] linestoadd = (p_txtlines == null) ? new string[] { string.Empty } : p_txtlines;
            // Null or empty input becomes one empty line, so every block has at least one content
            // element.
            linestoadd = (linestoadd.Length == 0) ? new string[] { string.Empty } : linestoadd;

            // p_cnt must not exceed the line count; with an empty input only a count of 0 or 1 is
            // within range.
            for (int i = 0; i < p_cnt; i++)
            {
                subnd = Helper.CreateNewXmlElement(m_xmldoc, "vTextContent", linestoadd[i]);
                // Line numbers start at 1, so the third line is written as aTextLineNo "3".
                subnd.SetAttribute("aTextLineNo", (i + 1).ToString());
                subnd.SetAttribute("aLineFormat", "\\");
                mainnd.AppendChild(subnd);
            }

            m_log.Trace("Leave.");
            return mainnd;
        }

        //
        // Returns all short text lines for current article.
        //
        private string[] iRetrieveArticleShortText()
        {
            // Texts are wrapped to the 80-character limit; a longer line comes back as several
            // lines.
            return m_position.PositionTexts.Short.GetLines(c_MAXLINELEN);
        }

        //
        // Returns all long text lines for the article.
        //
        private string[] iRetrieveArticleLongText()
        {
            return m_position.PositionTexts.Long.GetLines(c_MAXLINELEN);
        }

        //
        // Returns all additional text lines for the article.
        //
        private string[] iRetrieveArticleAdditionalText()
        {
            return m_position.PositionTexts.Add.GetLines(c_MAXLINELEN);
        }

        //
        // Returns all lines of the special modification text
        // for the article.
        //
        private string[] iRetrieveArticleSpecialText()
        {
            return m_position.PositionTexts.Special.GetLines(c_MAXLINELEN);
        }

        //
        // Returns true when the text scea exists,
        // that is the lines count is greater then 0.
        //
        private bool iIsAdditionalTextPresent()
        {
            string[] origlines = iRetrieveArticleAdditionalText();
            // An empty array means no text; the lines are fetched again later when the block is
            // written.
            return origlines.Length > 0;
        }

        //
        // Returns true when the text scea exists,
        // that is the lines count is greater then 0.
        //
        private bool iIsSpecialTextPresent()
        {
            string[] origlines = iRetrieveArticleSpecialText();
            return origlines.Length > 0;
        }
        #endregion Instance Members
        //
        // End of instance members.
        //
    }
}
