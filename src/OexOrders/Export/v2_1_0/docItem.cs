/*
 * Three item builders turn one bound position object (a dummy, a folder or a text position) into
 * an itemEntry XML element for the export document. Each builder is created once with the document
 * and properties, then Reinitialize binds a source object and its item and parent numbers, and
 * GetXmlRepresentation builds the element from that binding. Reinitialize must therefore run
 * before GetXmlRepresentation, because the position is only read from the bound object. All three
 * emit the same skeleton: item number, optional parent number, empty vendor fields, zero quantity,
 * DIV and POS org data and item text. They differ in the DIV descriptor, and only the folder
 * builder appends pricing.
 */
using System;
using System.Xml;

using NLog;

using RenraDex.OexOrders.Config;
using RenraDex.OexOrders.PositionData;


namespace RenraDex.OexOrders.Export.v2_1_0
	{
    /////////////////////////////////////////////////////////////////////////////////////////////////
    internal class docItemD : docItem
        {
        // MEMBERS    /////////////////////////////////////////////////////////////////////////////
        private tmpDummy m_dummy;
        /// <summary>
        /// Cached from the bound dummy's PositionInterface in Reinitialize; it supplies the POS org
        /// data value and the item text.
        /// </summary>
        private tmpPosition m_position;


        // CLASS INTERFACE    /////////////////////////////////////////////////////////////////////
        public docItemD(XmlDocument p_xmldoc, OexProperties p_oexprops)
            : base(p_xmldoc, p_oexprops)
            {
            m_log.Trace("Enter.");

            // Both fields stay null until Reinitialize binds a dummy.
            m_dummy = null;
            m_position = null;

            m_log.Trace("Leave.");
            }


        /// <summary>
        /// Rebinds this instance to another dummy and its numbers, so one builder can serve many
        /// items; a p_parentno of 0 later suppresses vOrderTopLevelNo. Returns this as docItem so a
        /// caller can go straight on to GetXmlRepresentation.
        /// </summary>
        public docItem Reinitialize(tmpDummy p_dummy, UInt32 p_itemno, UInt32 p_parentno)
            {
            m_log.Trace("Enter.");

            m_dummy = p_dummy;
            // A null p_dummy fails here, before the item numbers are set.
            m_position = m_dummy.PositionInterface;
            xSetItemNumbers(p_itemno, p_parentno);

            m_log.Trace("Leave.");
            return this;
            }


        /// <summary>
        /// Children are appended in the order below, and the quantity and vendor values are fixed
        /// rather than taken from the dummy; only the numbers and the position vary per item.
        /// </summary>
        public override XmlElement GetXmlRepresentation()
            {
            m_log.Trace("Enter.");

            // Helper variables.
            XmlElement[] elems;
            XmlElement xelem, xitem;

            // Create itemEntry...
            String str = m_itemno.ToString();
            // aItemNo carries the raw decimal number, for example 3 gives "3", while
            // vOrderItemNumber uses the base class's position-number formatting of the same value.
            xitem = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME);
            xitem.SetAttribute("aItemNo", str);

            // ...and order item number.
            str = base.xFormatAs_PosNo(m_itemno);
            xelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrderItemNumber", str);
            xitem.AppendChild(xelem);

            // Create parent item number.
            if (m_parentno != 0)
                {
                // Reached only for a nonzero parent number; a top-level item passes 0 and gets no
                // vOrderTopLevelNo element.
                str = base.xFormatAs_PosNo(m_parentno);
                xelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrderTopLevelNo", str);
                xitem.AppendChild(xelem);
                }

            // Create vendor article number...
            str = null;
            // The element is created with no text value, and only its aStatus attribute is set,
            // from the UserDefined article state.
            xelem = Helper.CreateNewXmlElement(m_xmldoc, "vVendorArticleNo", str);
            str = itmText.TranslateArticleStateToOexAttribute(itmText.ArtState.UserDefined);
            xelem.SetAttribute("aStatus", str);
            xitem.AppendChild(xelem);

            // vendor id.
            str = null;
            xelem = Helper.CreateNewXmlElement(m_xmldoc, "vVendorID", str);
            xitem.AppendChild(xelem);

            // vendor series.
            str = null;
            xelem = Helper.CreateNewXmlElement(m_xmldoc, "vVendorSeries", str);
            xitem.AppendChild(xelem);

            // quantity...
            str = this.xQuantityToString(0.0);
            // The quantity is always 0.0, formatted through the base class's quantity formatter.
            xelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrderQuantity", str);
            xitem.AppendChild(xelem);
            // ...and unit.
            str = "C62";
            xelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrderUnit", str);
            xitem.AppendChild(xelem);

            // Create orgData.type=DIV...
            itmOrgData pOrgData = new itmOrgData(m_xmldoc);
            // ...and descriptor.
            str = "Dummy";	// mandatory
            // The DIV descriptor "Dummy" is what sets this item apart from the folder ("Folder")
            // and text position ("TextPos") variants.
            xelem = pOrgData.GetXmlRepresentation(itmOrgData.Type.DIV, str);
            xitem.AppendChild(xelem);
            // Create orgData.type=POS with the position number...
            str = m_position.PositionNumber;	// mandatory
            // The POS value is the bound position's number, so the item can be traced back to its
            // position.
            xelem = pOrgData.GetXmlRepresentation(itmOrgData.Type.POS, str);
            xitem.AppendChild(xelem);

            // Finally, create itemText.
            itmText pItmText = new itmText(m_xmldoc, m_oexprops, m_position);
            // Every element returned by the item text builder is appended in order; an empty array
            // adds nothing.
            elems = pItmText.GetXmlRepresentation();
            for (int i = 0; i < elems.Length; i++)
                xitem.AppendChild(elems[i]);

            m_log.Trace("Leave.");
            return xitem;
            } // GetXmlRepresentation
        } // class docItemD


    /////////////////////////////////////////////////////////////////////////////////////////////////
    internal class docItemF : docItem
        {
        // MEMBERS    /////////////////////////////////////////////////////////////////////////////
        private tmpFolder m_folder;
        /// <summary>
        /// Cached from the bound folder's PositionInterface in Reinitialize; it is used for the POS
        /// value and the item text.
        /// </summary>
        private tmpPosition m_position;

        /// <summary>
        /// Built once per instance in the constructor and reused for every folder this builder
        /// exports.
        /// </summary>
        private readonly ItemPricingConfig m_ipcfg;


        // CLASS INTERFACE    /////////////////////////////////////////////////////////////////////
        public docItemF(XmlDocument p_xmldoc, OexProperties p_oexprops)
            : base(p_xmldoc, p_oexprops)
            {
            m_log.Trace("Enter.");

            m_folder = null;
            m_position = null;

            // The nothing preset is applied first so that the settings after it are the only ones
            // enabled: the sales net price, at total-price detail, with restrictive validation.
            // Validate runs last so that it checks this final combination.
            m_ipcfg = ItemPricingConfigClass.CreateNewInstance (true);
            m_ipcfg.ApplyPreset_Nothing ();
            m_ipcfg.ExportSalesNetPrice = true;
            m_ipcfg.DetailLevel = PricingExportDetails.TotalPricesOnly;
            m_ipcfg.RestrictiveValidation = true;
            m_ipcfg.Validate ();

            m_log.Trace("Leave.");
            }


        /// <summary>
        /// Same binding contract as the dummy variant; the folder is kept as well as its position
        /// because pricing later reads PriceIsVisible and TotalNetPrice from it.
        /// </summary>
        public docItem Reinitialize(tmpFolder p_folder, UInt32 p_itemno, UInt32 p_parentno)
            {
            m_log.Trace("Enter.");

            m_folder = p_folder;
            m_position = m_folder.PositionInterface;
            xSetItemNumbers(p_itemno, p_parentno);

            m_log.Trace("Leave.");
            return this;
            }


        /// <summary>
        /// Identical to the dummy layout up to the item text, then optionally followed by pricing
        /// elements.
        /// </summary>
        public override XmlElement GetXmlRepresentation()
            {
            m_log.Trace("Enter.");

            // Helper variables.
            XmlElement[] elems;
            XmlElement xelem, xitem;

            // Create itemEntry...
            String str = m_itemno.ToString();
            xitem = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME);
            xitem.SetAttribute("aItemNo", str);

            // ...and order item number.
            str = base.xFormatAs_PosNo(m_itemno);
            xelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrderItemNumber", str);
            xitem.AppendChild(xelem);

            // Create parent item number.
            if (m_parentno != 0)
                {
                str = base.xFormatAs_PosNo(m_parentno);
                xelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrderTopLevelNo", str);
                xitem.AppendChild(xelem);
                }

            // Create vendor article number...
            str = null;
            xelem = Helper.CreateNewXmlElement(m_xmldoc, "vVendorArticleNo", str);
            str = itmText.TranslateArticleStateToOexAttribute(itmText.ArtState.UserDefined);
            xelem.SetAttribute("aStatus", str);
            xitem.AppendChild(xelem);

            // vendor id.
            str = null;
            xelem = Helper.CreateNewXmlElement(m_xmldoc, "vVendorID", str);
            xitem.AppendChild(xelem);

            // vendor series.
            str = null;
            xelem = Helper.CreateNewXmlElement(m_xmldoc, "vVendorSeries", str);
            xitem.AppendChild(xelem);

            // quantity...
            str = this.xQuantityToString(0.0);
            xelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrderQuantity", str);
            xitem.AppendChild(xelem);
            // ...and unit.
            str = "C62";
            xelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrderUnit", str);
            xitem.AppendChild(xelem);

            // Create orgData.type=DIV...
            itmOrgData pOrgData = new itmOrgData(m_xmldoc);
            // ...and descriptor.
            str = "Folder";	// mandatory
            // "Folder" marks this item kind in the DIV org data.
            xelem = pOrgData.GetXmlRepresentation(itmOrgData.Type.DIV, str);
            xitem.AppendChild(xelem);
            // Create orgData.type=POS with the position number...
            str = m_position.PositionNumber;	// mandatory
            xelem = pOrgData.GetXmlRepresentation(itmOrgData.Type.POS, str);
            xitem.AppendChild(xelem);

            // Create itemText.
            itmText pItmText = new itmText(m_xmldoc, m_oexprops, m_position);
            elems = pItmText.GetXmlRepresentation();
            for (int i = 0; i < elems.Length; i++)
                xitem.AppendChild(elems[i]);

            // Last, append itemPricing, if folder's price is visible.
            if (m_folder.PriceIsVisible)
                {
                // Pricing is built from the folder's total net price and filtered through m_ipcfg.
                // Its elements come after the item text, so when the price is hidden the item
                // simply ends with the text.
                itmPricingF pItmPricing = new itmPricingF(m_xmldoc, m_folder.TotalNetPrice, m_oexprops);
                elems = pItmPricing.GetXmlRepresentation(m_ipcfg);
                foreach (XmlElement e in elems)
                    xitem.AppendChild(e);
                }

            m_log.Trace("Leave.");
            return xitem;
            } // GetXmlRepresentation
        } // class docItemF


    /////////////////////////////////////////////////////////////////////////////////////////////////
    internal class docItemT : docItem
        {
        // MEMBERS    /////////////////////////////////////////////////////////////////////////////
        private tmpTextPos m_textpos;
        /// <summary>
        /// Cached from the bound text position's PositionInterface in Reinitialize; it is used for
        /// the POS value and the item text.
        /// </summary>
        private tmpPosition m_position;


        // CLASS INTERFACE    /////////////////////////////////////////////////////////////////////
        public docItemT(XmlDocument p_xmldoc, OexProperties p_oexprops)
            : base(p_xmldoc, p_oexprops)
            {
            m_log.Trace("Enter.");

            m_textpos = null;
            m_position = null;

            m_log.Trace("Leave.");
            }


        /// <summary>
        /// Same binding contract as the other variants. A null p_textpos fails when
        /// PositionInterface is read, before any number is stored.
        /// </summary>
        public docItem Reinitialize(tmpTextPos p_textpos, UInt32 p_itemno, UInt32 p_parentno)
            {
            m_log.Trace("Enter.");

            m_textpos = p_textpos;
            m_position = m_textpos.PositionInterface;
            xSetItemNumbers(p_itemno, p_parentno);

            m_log.Trace("Leave.");
            return this;
            }


        /// <summary>
        /// Same layout as the dummy variant; only the DIV descriptor differs, and no pricing is
        /// added.
        /// </summary>
        public override XmlElement GetXmlRepresentation()
            {
            m_log.Trace("Enter.");

            // Helper variables.
            XmlElement[] elems;
            XmlElement xelem, xitem;

            // Create itemEntry...
            String str = m_itemno.ToString();
            xitem = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME);
            xitem.SetAttribute("aItemNo", str);

            // ...and order item number.
            str = base.xFormatAs_PosNo(m_itemno);
            xelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrderItemNumber", str);
            xitem.AppendChild(xelem);

            // Create parent item number.
            if (m_parentno != 0)
                {
                str = base.xFormatAs_PosNo(m_parentno);
                xelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrderTopLevelNo", str);
                xitem.AppendChild(xelem);
                }

            // Create vendor article number...
            str = null;
            xelem = Helper.CreateNewXmlElement(m_xmldoc, "vVendorArticleNo", str);
            str = itmText.TranslateArticleStateToOexAttribute(itmText.ArtState.UserDefined);
            xelem.SetAttribute("aStatus", str);
            xitem.AppendChild(xelem);

            // vendor id.
            str = null;
            xelem = Helper.CreateNewXmlElement(m_xmldoc, "vVendorID", str);
            xitem.AppendChild(xelem);

            // vendor series.
            str = null;
            xelem = Helper.CreateNewXmlElement(m_xmldoc, "vVendorSeries", str);
            xitem.AppendChild(xelem);

            // quantity...
            str = this.xQuantityToString(0.0);
            xelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrderQuantity", str);
            xitem.AppendChild(xelem);
            // ...and unit.
            str = "C62";
            xelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrderUnit", str);
            xitem.AppendChild(xelem);

            // Create orgData.type=DIV...
            itmOrgData pOrgData = new itmOrgData(m_xmldoc);
            // ...and descriptor.
            str = "TextPos";	// mandatory
            // "TextPos" marks this item kind in the DIV org data.
            xelem = pOrgData.GetXmlRepresentation(itmOrgData.Type.DIV, str);
            xitem.AppendChild(xelem);
            // Create orgData.type=POS with the position number...
            str = m_position.PositionNumber;	// mandatory
            xelem = pOrgData.GetXmlRepresentation(itmOrgData.Type.POS, str);
            xitem.AppendChild(xelem);

            // Finally, create itemText.
            itmText pItmText = new itmText(m_xmldoc, m_oexprops, m_position);
            elems = pItmText.GetXmlRepresentation();
            for (int i = 0; i < elems.Length; i++)
                xitem.AppendChild(elems[i]);

            m_log.Trace("Leave.");
            return xitem;
            } // GetXmlRepresentation
        } // class docItemT
    } // namespace
