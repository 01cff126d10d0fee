using System;
using NLog;
using RenraDex.OexOrders.Config;
using RenraDex.OexOrders.PositionData;
using RenraDex.OexOrders.ProjectData;
using RenraDex.Properties;
using System.Xml;

namespace RenraDex.OexOrders.Export.v2_1_0_plus
{
    /// <remarks>
    /// This class can be used for all types of dummies.
    /// </remarks>
    internal class docItemD: docItem
    {
        // Local container for fast access advantage.
        private tmpDummy m_dummy = null;
        /// <summary>
        /// Set only by Reinitialize; GetXmlRepresentation needs it to be set first.
        /// </summary>
        private tmpPosition m_position = null;

        /// <param name="p_xmldoc">The XML-DOM document to assoiate this item with.</param>
        /// <param name="p_oexprops">The common OEX properties relevant for the export.</param>
        public docItemD(XmlDocument p_xmldoc, OexProperties p_oexprops)
            : base(p_xmldoc, p_oexprops)
        {
            m_log.Trace("Enter.");

            m_dummy = null;
            m_position = null;

            m_log.Trace("Leave.");
        }

        /// <param name="p_dummy">The dummy to export.</param>
        /// <param name="p_itemno">Position number to set.</param>
        /// <param name="p_parentno">Parent item container number to set.
        /// Zero indicated the item is a top level element.</param>
        /// <returns>A reference to the item is returned directly.</returns>
        /// <returns>A reference to this object. It allows to assign this item
        /// with a call chain e.g. x = new docItemA(xml).Reinitialize(a, i, 5);</returns>
        public docItem Reinitialize(tmpDummy p_dummy, uint p_itemno, uint p_parentno)
        {
            m_log.Trace("Enter.");

            m_dummy = p_dummy;
            // The position interface is taken from the dummy, so p_dummy must not be null.
            m_position = m_dummy.PositionInterface;
            this.xSetItemNumbers(p_itemno, p_parentno);

            m_log.Trace("Leave."); return this;
        }

        /// <summary>
        /// A dummy has no article data: article number, vendor and series are written as empty
        /// elements, and the quantity is always zero.
        /// </summary>
        public override XmlElement GetXmlRepresentation()
        {
            m_log.Trace("Enter.");

            XmlElement xitem;
            xitem = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);
            xitem.SetAttribute("aItemNo", m_itemno.ToString());

            // Create a item number level 1 element. (See XML schema.)
            string prop = xFormatAs_PosNo(m_itemno);
            XmlElement xpos = Helper.CreateNewXmlElement(m_xmldoc, "vOrderItemNumber", prop);
            xitem.AppendChild(xpos);

            // Optionally create an item number level 0 element. (See XML schema.)
            if (0 != m_parentno)
            {
                prop = xFormatAs_PosNo(m_parentno);
                xpos = Helper.CreateNewXmlElement(m_xmldoc, "vOrderTopLevelNo", prop);
                xitem.AppendChild(xpos);
            }

            // Create an empty vendor article number element (ITEM BUYER CODE). (See XML schema.)
            prop = null;
            // The empty element is still written, so the item keeps the same element sequence as
            // an article item.
            XmlElement xartnum = Helper.CreateNewXmlElement(m_xmldoc, "vVendorArticleNo", prop);
            // ... create an attribute to reflect the fate of the article's supply.
            prop = itmText.TranslateArticleStateToOexAttribute(itmText.ArtState.UserDefined);
            xartnum.SetAttribute("aStatus", prop);
            xitem.AppendChild(xartnum);

            // Create an empty vendor element (VENDOR CODE). (See XML schema.)
            prop = null;
            XmlElement xvendor = Helper.CreateNewXmlElement(m_xmldoc, "vVendorID", prop);
            xitem.AppendChild(xvendor);

            // Create an empty series element (VENDOR CODE OF SERIES). (See XML schema.)
            prop = null;
            XmlElement xseries = Helper.CreateNewXmlElement(m_xmldoc, "vVendorSeries", prop);
            xitem.AppendChild(xseries);

            // Create a quantity element. (See XML schema.)
            prop = xQuantityToString(0.0);
            XmlElement xqty = Helper.CreateNewXmlElement(m_xmldoc, "vOrderQuantity", prop);
            xitem.AppendChild(xqty);

            // Create a quantity unit element (C62: UNITS). (See XML schema.)
            prop = "C62";
            XmlElement xunit = Helper.CreateNewXmlElement(m_xmldoc, "vOrderUnit", prop);
            xitem.AppendChild(xunit);

            // Create a original data element(s). (See XML schema.)
            itmOrgData xitem_od = new itmOrgData(m_xmldoc);
            // Create 'Division/Alternative' tags
            prop = "Dummy";
            // The DIV value tells a dummy apart from articles, folders and text positions.
            xpos = xitem_od.GetXmlRepresentation(itmOrgData.Type.DIV, prop);
            xitem.AppendChild(xpos);
            // Create position number tags for article reference.
            prop = m_position.PositionNumber;
            xpos = xitem_od.GetXmlRepresentation(itmOrgData.Type.POS, prop);
            xitem.AppendChild(xpos);

            // Retrieve text element list. (See XML schema.)
            itmText xitem_txt = new itmText(m_xmldoc, m_oexprops, m_position);
            XmlElement[] xtext = xitem_txt.GetXmlRepresentation();
            for (int i = 0; i < xtext.Length; i++)
            {
                xitem.AppendChild(xtext[i]);
            }

            m_log.Trace("Leave.");
            return xitem;
        }
    }
}
