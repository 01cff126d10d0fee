/*
 * Builds the text elements of an order position. It always writes a short text, writes a long text
 * and a modification text unless the article is an unmodified original, and writes an item text
 * when one exists. The constructor fixes the article state once: a non-article position or a user
 * article is UserDefined, an article with special text is ModifiedOriginal, and anything else is
 * Original. GetXmlRepresentation uses that state to choose the texts. Each text is requested from
 * the position split with c_MAXLINELEN (80), and every line becomes a numbered vTextContent
 * element.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using RenraDex.Logging;
using RenraDex.OexOrders.Config;
using RenraDex.OexOrders.PositionData;
using RenraDex.OexOrders.Export.v2_1_0;
using RenraDex.Properties;

using NLog;

namespace RenraDex.OexOrders.Export.v2_1_0_plus {
    internal class itmText {

        internal enum Type {
              ARTS_ShortText
            , ARTL_LongText
            , ARTM_ModificationText
            , ITEM_ItemText
        }

        /// <summary>
        /// TranslateArticleStateToOexAttribute turns these into the codes "O", "M" and "C".
        /// GetXmlRepresentation does not use that method itself.
        /// </summary>
        internal enum ArtState {
            Original,
            ModifiedOriginal,
            UserDefined,
        }

        // constants
        private const int c_MAXLINELEN = 80;
        private const string c_CLASSNAME = "itmText";
        // fields
        private static readonly Logger m_log;
        private readonly tmpPosition m_position;
        private readonly OexProperties m_oexprops;
        private XmlDocument m_xmldoc;
        private string m_projlang;
        // properties
        private readonly ArtState m_state;
        public ArtState State {
            get {
                return m_state;
            }
        }

        // class constructor
        static itmText() {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }

        // instance constructors
        public itmText(XmlDocument p_xmldoc,
                         OexProperties p_oexprops, tmpPosition p_position) {
            m_log.Trace("Enter.");

            m_xmldoc     = p_xmldoc;
            m_oexprops   = p_oexprops;
            m_projlang   = m_oexprops.HeaderData.ProjLanguage;
            m_position   = p_position;
            tmpArticle tmp_article = p_position as tmpArticle;
            // m_position must be assigned before this line, because iDetermineArticleState reads
            // the special text through it. A position that is not a tmpArticle is always
            // UserDefined.
            m_state = tmp_article == null ? ArtState.UserDefined :
                                 iDetermineArticleState(tmp_article.IsUserArticle);

            // operation completed
            m_log.Trace("Leave.");
        }

        /// <summary>
        /// Whether the article is a user article is checked first, so a user article is UserDefined
        /// even if it has special text.
        /// </summary>
        private ArtState iDetermineArticleState(bool p_isuserarticle) {
            ArtState retartstate;
            if (p_isuserarticle) {
                retartstate = ArtState.UserDefined;
            }
            else if (iIsSpecialTextPresent()) {
                retartstate = ArtState.ModifiedOriginal;
            }
            else {
                retartstate = ArtState.Original;
            }
            return retartstate;
        }

        // methods
        public static string TranslateArticleStateToOexAttribute(ArtState p_artstate) {
            string str;
            switch (p_artstate) {
                case ArtState.Original:
                    str = "O";
                    break;
                case ArtState.ModifiedOriginal:
                    str = "M";
                    break;
                case ArtState.UserDefined:
                    str = "C";
                    break;
                default:
                    // Throws for any value outside the three declared states.
                    throw new ArgumentException();
            }
            return str;
        }

        public XmlElement[] GetXmlRepresentation() {
            m_log.Trace("Enter.");

            List<XmlElement> list = new List<XmlElement>();
            XmlElement xmlelem;
            string[] lines;

            // ShortText ALWAYS
            lines = iRetrieveArticleShortText();
            // An empty short text still yields one empty line, so the short text element is always
            // present.
            if (lines.Length <= 0) {
                lines = new[] { string.Empty };
            }
            xmlelem = iCreateItemTextElement(Type.ARTS_ShortText, lines, true);
            list.Add(xmlelem);

            // LongText unless original article
            if (m_state != ArtState.Original) {
                lines = iRetrieveArticleLongText();
                if (lines.Length <= 0) {
                    lines = new[] { string.Empty };
                }
                xmlelem = iCreateItemTextElement(Type.ARTL_LongText, lines, false);
                list.Add(xmlelem);
            }

            // ItemText if present
            if (iIsAdditionalTextPresent()) {
                lines = iRetrieveArticleAdditionalText();
                xmlelem = iCreateItemTextElement(Type.ITEM_ItemText, lines, false);
                list.Add(xmlelem);
            }

            // SpecialText unless original article
            if (m_state != ArtState.Original) {
                lines = iRetrieveArticleSpecialText();
                if (lines.Length <= 0) {
                    lines = new[] { string.Empty };
                }
                xmlelem = iCreateItemTextElement(Type.ARTM_ModificationText, lines, false);
                list.Add(xmlelem);
            }

            // operation completed
            m_log.Trace("Leave.");
            return list.ToArray();
        }

        private XmlElement iCreateItemTextElement(Type p_type, string[] p_lines, bool p_singleline) {
            m_log.Trace("Enter.");

            string typstr = iTranslateTypeToMnemonic(p_type);
            int lincnt    = p_lines.Length;

            string warnmsg;
            if (p_singleline && (p_lines.Length > 1)) {
                lincnt = 1;
                warnmsg = Resources.itmText_WarnMsgShortTextLinesDiscarded;
                warnmsg = string.Format(warnmsg, m_position.PositionNumber);
                m_oexprops.ExportContext.OexDocLog.WarnMsg(warnmsg);
            }

            XmlElement retxmlelem_mainpl = iCreateItemTextElement(typstr, p_lines, lincnt);

            // operation completed
            m_log.Trace("Leave.");
            return retxmlelem_mainpl;
        }

        private string iTranslateTypeToMnemonic(Type p_type) {
            string retmnemonic;
            switch (p_type) {
                case (Type.ARTS_ShortText):
                    retmnemonic = "ARTS";
                    break;
                case (Type.ARTL_LongText):
                    retmnemonic = "ARTL";
                    break;
                case (Type.ARTM_ModificationText):
                    retmnemonic = "ARTM";
                    break;
                case (Type.ITEM_ItemText):
                    retmnemonic = "ITEM";
                    break;
                default:
                    throw new ArgumentException(
                                    string.Format(Resources.Generic_ExMsgUnknownEnumValue, p_type.ToString()),
                                        "p_type");
            }
            return retmnemonic;
        }

        /// <summary>
        /// Writes the first p_cnt lines. p_cnt must not exceed the line count, and a null or empty
        /// array is replaced by one empty line, which allows p_cnt up to 1.
        /// </summary>
        private XmlElement iCreateItemTextElement(string p_type, string[] p_txtlines, int p_cnt) {
            m_log.Trace("Enter.");

            XmlElement retxmlelem_mainpl, xmlelem;
            retxmlelem_mainpl = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME);

            // vTextType
            xmlelem = Helper.CreateNewXmlElement(m_xmldoc, ("vTextType"), p_type);
            retxmlelem_mainpl.AppendChild(xmlelem);

            // vTextLanguage
            string lngstr = m_oexprops.HeaderData.ProjLanguage;
            xmlelem = Helper.CreateNewXmlElement(m_xmldoc, ("vTextLanguage"), lngstr);
            retxmlelem_mainpl.AppendChild(xmlelem);

            // vTextContent(s)
            string[] tmp_txt_array = p_txtlines ?? new[] { string.Empty };
            tmp_txt_array = (tmp_txt_array.Length <= 0) ? new[] { string.Empty } : tmp_txt_array;
            for (int i = 0; i < p_cnt; i++) {
                xmlelem = Helper.CreateNewXmlElement(m_xmldoc, ("vTextContent"), tmp_txt_array[i]);
                // Line numbers start at 1, and every line gets the same aLineFormat value, a
                // single backslash.
                xmlelem.SetAttribute("aTextLineNo", (i + 1).ToString());
                xmlelem.SetAttribute(("aLineFormat"), @"\");
                retxmlelem_mainpl.AppendChild(xmlelem);
            }

            // operation completed
            m_log.Trace("Leave.");
            return retxmlelem_mainpl;
        }

        private string[] iRetrieveArticleShortText() {
            // The four retrieve methods differ only in which text of PositionTexts they read, and
            // all pass the same maximum of 80.
            return m_position.PositionTexts.Short.GetLines(c_MAXLINELEN);
        }

        private string[] iRetrieveArticleLongText() {
            return m_position.PositionTexts.Long.GetLines(c_MAXLINELEN);
        }

        private string[] iRetrieveArticleAdditionalText() {
            return m_position.PositionTexts.Add.GetLines(c_MAXLINELEN);
        }

        private string[] iRetrieveArticleSpecialText() {
            return m_position.PositionTexts.Special.GetLines(c_MAXLINELEN);
        }

        private bool iIsAdditionalTextPresent() {
            return (iRetrieveArticleAdditionalText().Length > 0);
        }

        private bool iIsSpecialTextPresent() {
            return (iRetrieveArticleSpecialText().Length > 0);
        }

    }
}
