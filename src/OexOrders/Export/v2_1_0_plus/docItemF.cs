using System;
using System.Linq.Expressions;
using NLog;
using RenraDex.OexOrders.Config;
using RenraDex.OexOrders.PositionData;
using RenraDex.OexOrders.ProjectData;
using RenraDex.Properties;
using System.Xml;

namespace RenraDex.OexOrders.Export.v2_1_0_plus
{
    /// <remarks>
    /// This class can be used for all types of folders.
    /// </remarks>
    internal class docItemF: docItem
    {
        // Local container for fast access advantage.
        private tmpFolder m_folder = null;
        /// <summary>
        /// Set only by Reinitialize; GetXmlRepresentation needs it to be set first.
        /// </summary>
        private tmpPosition m_position = null;

        // Local container for fast access advantage.
        private readonly ItemPricingConfig m_ipcfg;

        /// <param name="p_xmldoc">The XML-DOM document to assoiate this item with.</param>
        /// <param name="p_oexprops">The common OEX properties relevant for the export.</param>
        public docItemF(XmlDocument p_xmldoc, OexProperties p_oexprops)
            : base(p_xmldoc, p_oexprops)
        {
            m_log.Trace("Enter.");

            m_folder = null;
            m_position = null;

            // Initialize local pricing configuration instance.
            m_ipcfg = ItemPricingConfigClass.CreateNewInstance(true);
            // Start from a state with nothing enabled, then enable only the net sales total, so no
            // other price kind is exported.
            m_ipcfg.ApplyPreset_Nothing(); // Initialize 
            m_ipcfg.ExportSalesNetPrice = true; // Allow net sales price only.
            m_ipcfg.DetailLevel = PricingExportDetails.TotalPricesOnly;
            m_ipcfg.RestrictiveValidation = true; // Do not allow to clip out of bound values.
            // Validation must run after all the settings above; settings changed later would not
            // be checked.
            m_ipcfg.Validate(); // NOTE Finalize pricing settings.

            m_log.Trace("Leave.");
        }

        /// <param name="p_folder">The folder to export.</param>
        /// <param name="p_itemno">Position number to set.</param>
        /// <param name="p_parentno">Parent item container number to set.
        /// Zero indicated the item is a top level element.</param>
        /// <returns>A reference to the item is returned directly.</returns>
        /// <returns>A reference to this object. It allows to assign this item
        /// with a call chain e.g. x = new docItemA(xml).Reinitialize(a, i, 5);</returns>
        public docItem Reinitialize(tmpFolder p_folder, uint p_itemno, uint p_parentno)
        {
            m_log.Trace("Enter.");

            m_folder = p_folder;
            // The position interface is taken from the folder, so p_folder must not be null.
            m_position = m_folder.PositionInterface;
            this.xSetItemNumbers(p_itemno, p_parentno);

            m_log.Trace("Leave."); return this;
        }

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
            prop = "Folder";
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

            // Export folder net total as sales net price, optionally and only netto.
            if (m_folder.PriceIsVisible)
            {
                Pricing.tmpPriceComponent xprice = m_folder.TotalNetPrice;
                // The folder's total net price is passed as a single value; it is not built from
                // the items inside the folder.
                itmPricingF xfoldprice = new itmPricingF(m_xmldoc, xprice, m_oexprops);
                XmlElement[] xpricelist = xfoldprice.GetXmlRepresentation(m_ipcfg);
                foreach (XmlElement xprice_elem in xpricelist)
                {
                    xitem.AppendChild(xprice_elem);
                }
            }


            m_log.Trace("Leave.");
            return xitem;
        }
    }
}
