/*
 * Turns the options of one article into itmConfiguration elements, one per entry of ArtOptions and
 * in that order. Each element holds the option and value IDs, followed by a nested itmConfigText.
 * That text comes from a fresh itmConfigText builder sharing the same XML document and properties.
 */
using System.Collections.Generic;
using System.Xml;
using NLog;
using RenraDex.Logging;
using RenraDex.OexOrders.Config;
using RenraDex.OexOrders.Export.v1_1_1;
using RenraDex.OexOrders.PositionData;
using RenraDex.Properties;

namespace RenraDex.OexOrders.Export.v1_1_1
{
    internal class itmConfiguration
    {
        #region "Internal Constants"

        private const string c_CLASSNAME = "itmConfiguration";

        #endregion
        
        #region "Internal Class Variables"

        private static readonly Logger m_log;

        /// <summary>
        /// Article whose options are exported, fixed at construction.
        /// </summary>
        private readonly tmpArticle m_article;

        private readonly OexProperties m_oexprops;

        private readonly RegistrySettings m_regset;

        private readonly XmlDocument m_xmldoc;

        #endregion
        #region "Construtor"

        static itmConfiguration()
        {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }

        public itmConfiguration(tmpArticle p_art, XmlDocument p_xmldoc, OexProperties p_oexprops)
        {
            m_log.Trace("Enter.");

            m_article   = p_art;
            m_xmldoc    = p_xmldoc;
            m_oexprops  = p_oexprops;

            m_regset    = m_oexprops.RegSettings;

            m_log.Trace("Leave.");
        }

        #endregion

        #region "Main function"
        /// <summary>
        /// Returns an empty array when the article has no options; the elements are returned for
        /// the caller to place.
        /// </summary>
        public XmlElement[] GetXmlRepresentation()
        {
            m_log.Trace("Enter.");

            List<XmlElement> ret_val    = new List<XmlElement>();

            foreach (tmpArtOption op in m_article.ArtOptions)
            {
                XmlElement artopt = this.iCreateItemConfigElement(op);
                ret_val.Add(artopt);
            }

            m_log.Trace("Leave.");
            return ret_val.ToArray();
        }

        #endregion

        #region "Internal Helpers"
        private XmlElement iCreateItemConfigElement(tmpArtOption p_option)
        {
            m_log.Trace("Enter.");

            XmlElement xml;

            XmlElement xmlitem_cfg = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);

            // Hidden options are still exported in full; only an XML comment placed ahead of the
            // IDs marks them as invisible.
            if (p_option.Visible == false)
            {
                const string comment_invisible = "invisible feature";
                XmlComment cmt_invisible = m_xmldoc.CreateComment(comment_invisible);
                xmlitem_cfg.AppendChild(cmt_invisible);
            }

            xml = Helper.CreateNewXmlElement(m_xmldoc, "vOptionID", p_option.Id);
            xmlitem_cfg.AppendChild(xml);

            xml = Helper.CreateNewXmlElement(m_xmldoc, "vValueID", p_option.Value);
            xmlitem_cfg.AppendChild(xml);

            // A new builder per option; it holds nothing besides the shared document and
            // properties, so reuse would change nothing.
            itmConfigText cls_itmconftxt = new itmConfigText(m_xmldoc, m_oexprops);
            xml = cls_itmconftxt.GetXmlRepresentation(p_option);
            xmlitem_cfg.AppendChild(xml);

            m_log.Trace("Leave.");
            return xmlitem_cfg;
        }
        #endregion
    }
}
