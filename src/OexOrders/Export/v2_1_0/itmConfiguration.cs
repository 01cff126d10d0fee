using System.Collections.Generic;
using System.Xml;
using NLog;
using RenraDex.OexOrders.Config;
using RenraDex.OexOrders.PositionData;



namespace RenraDex.OexOrders.Export.v2_1_0 {
	/// <summary>
	/// Summary description for itmConfiguration.
	/// </summary>
	internal class itmConfiguration {

		// class name, for messages
		private const string c_CLASSNAME = "itmConfiguration";
		// logging
		private readonly static Logger m_log;


		// members
		private readonly tmpArticle m_article;
		private readonly OexProperties m_oexprops;
		private readonly RegistrySettings m_regset;
        private readonly XmlDocument m_xmldoc;


        /// <summary>
		/// Static ctor. Used for initialize class members.
		/// </summary>
		static itmConfiguration() {
			m_log = Logging.OexNLogManager.LogFactory.GetCurrentClassLogger();
		}
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="p_art">current article</param>
        /// <param name="p_xmldoc">xml document to generate elements</param>
        /// <param name="p_oexprops">OEX file properties</param>
        public itmConfiguration(tmpArticle p_art, XmlDocument p_xmldoc, OexProperties p_oexprops) {
			m_log.Trace("Enter.");

			m_article = p_art;
			m_xmldoc = p_xmldoc;
			m_oexprops = p_oexprops;

			m_regset = m_oexprops.RegSettings;

			m_log.Trace("Leave.");
		}


        /// <summary>
        /// Returns the instance represented as xml.
        /// </summary>
        /// <returns>instance xml representation</returns>
		public XmlElement[] GetXmlRepresentation() {
			m_log.Trace("Enter.");

			List<XmlElement> lst = new List<XmlElement>();

			XmlElement element;
			// One element per article option, in option order. No options gives an empty array.
			foreach (tmpArtOption artopt in m_article.ArtOptions) {
				element = iCreateItemConfigElement(artopt);
				lst.Add(element);
			}

			m_log.Trace("Leave.");
			return lst.ToArray();
		}

        /// <summary>
        /// Creates the xml representation of the article option.
        /// </summary>
        /// <param name="p_option">article option</param>
        /// <returns>single ccm element</returns>
		private XmlElement iCreateItemConfigElement(tmpArtOption p_option) {
			m_log.Trace("Enter.");

			XmlComment commt;

			// property class
			XmlElement itemcfg = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);

			// comment - marks a property that is not visible,
			// for better analyzing of the document.
			if (!p_option.Visible) {
				string invprop = "invisible feature";
				commt = m_xmldoc.CreateComment(invprop);
				itemcfg.AppendChild(commt);
			}


			// property name
			XmlElement optelement = Helper.CreateNewXmlElement(m_xmldoc, "vOptionID", p_option.Id);
			itemcfg.AppendChild(optelement);

			// property value
			XmlElement valelement = Helper.CreateNewXmlElement(m_xmldoc, "vValueID", p_option.Value);
			itemcfg.AppendChild(valelement);

			// property value as long text
			itmConfigText vt = new itmConfigText(m_xmldoc, m_oexprops);
			XmlElement txtelement = vt.GetXmlRepresentation(p_option);
			itemcfg.AppendChild(txtelement);


			m_log.Trace("Leave.");
			return itemcfg;
		}
		
	}
}
