using System;
using NLog;
using RenraDex.OexOrders.Config;
using RenraDex.OexOrders.PositionData;
using RenraDex.Properties;
using System.Xml;

namespace RenraDex.OexOrders.Export.v2_1_0_plus
{
    /// <remarks>
    /// This class can be used for all types of articles.
    /// </remarks>
    internal class docItemA : docItem
    {
        // Local container for fast access advantage.
        private tmpArticle m_article = null;
        /// <summary>
        /// Set only by Reinitialize; GetXmlRepresentation dereferences both fields, so it must not
        /// run before Reinitialize has been called.
        /// </summary>
        private tmpPosition m_position = null;

        /// <param name="p_xmldoc">The XML-DOM document to assoiate this item with.</param>
        /// <param name="p_oexprops">The common OEX properties relevant for the export.</param>
        public docItemA(XmlDocument p_xmldoc, OexProperties p_oexprops)
            : base(p_xmldoc, p_oexprops)
        {
            m_log.Trace("Enter.");

            m_article = null;
            m_position = null;

            m_log.Trace("Leave."); 
        }

        /// <param name="p_article">The article to export.</param>
        /// <param name="p_itemno">Position number to set.</param>
        /// <param name="p_parentno">Parent item container number to set.
        /// Zero indicated the item is a top level element.</param>
        /// <returns>A reference to this object. It allows to assign this item
        /// with a call chain e.g. x = new docItemA(xml).Reinitialize(a, i, 5);</returns>
        public docItem Reinitialize(tmpArticle p_article, uint p_itemno, uint p_parentno)
        {
            m_log.Trace("Enter.");

            m_article = p_article;
            // The position interface is taken from the article, so p_article must not be null.
            m_position = m_article.PositionInterface;
            // Zero as parent number marks a top-level item; GetXmlRepresentation then omits
            // vOrderTopLevelNo.
            this.xSetItemNumbers(p_itemno, p_parentno);

            m_log.Trace("Leave."); return this;
        }

        /// <summary>
        /// Element order follows the append order below, so moving a block changes the element
        /// sequence in the document.
        /// </summary>
        public override XmlElement GetXmlRepresentation()
        {
            m_log.Trace("Enter.");

            XmlElement xitem;
            xitem = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);
            // The attribute carries the raw item number, while vOrderItemNumber carries the
            // formatted form of the same number.
            xitem.SetAttribute("aItemNo", m_itemno.ToString());

            // Create a item number level 1 element. (See XML schema.)
            string posno = xFormatAs_PosNo(m_itemno);
            XmlElement xpos = Helper.CreateNewXmlElement(m_xmldoc, "vOrderItemNumber", posno);
            xitem.AppendChild(xpos);

            // Optionally create an item number level 0 element. (See XML schema.)
            if (0 != m_parentno)
            {
                posno = xFormatAs_PosNo(m_parentno);
                xpos = Helper.CreateNewXmlElement(m_xmldoc, "vOrderTopLevelNo", posno);
                xitem.AppendChild(xpos);
            }

            // Create a vendor article number element (BUYER ARTICLE NUMBER). (See XML schema.)
            string xs = m_article.ArticleNumber.BaseArticleNumber;
            XmlElement xartnum = Helper.CreateNewXmlElement(m_xmldoc, "vVendorArticleNo", xs);

            // Create an attribute to reflect the fate of the article's supply.
            itmText xitem_txt = new itmText(m_xmldoc, m_oexprops, m_position);
            // The status comes from the article's text state, so the text helper is created here,
            // before its text elements are appended further down.
            xs = itmText.TranslateArticleStateToOexAttribute(xitem_txt.State);
            xartnum.SetAttribute("aStatus", xs);

            // Add the elementto the container element.
            xitem.AppendChild(xartnum);


            // Create a manufacturer element (VENDOR CODE). (See XML schema.)
            int xcapacity = 4;
            xs = "vVendorID";
            // ToUpperInvariant gives the same result under every culture, and it throws if ManID
            // is null.
            string xval = m_article.ManID.ToUpperInvariant();
            // Clipping applies only when export per manufacturer is enabled; otherwise a code
            // longer than four characters is written in full, with no warning.
            if (xval.Length > xcapacity && m_oexprops.RegSettings.ExportPerMan)
            {
                // Example: a manufacturer ID "abcdef" is written as "ABCD" and one warning is
                // logged.
                xval = xval.Substring(0, xcapacity);
                string xwarnmsg = Properties.Resources.Generic_WarnMsgElementClipped;
                xwarnmsg = String.Format(xwarnmsg, xs, xcapacity);
                xwarnmsg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + xwarnmsg;
                m_oexprops.ExportContext.OexDocLog.WarnMsg(xwarnmsg);
            }
            xpos = Helper.CreateNewXmlElement(m_xmldoc, xs, xval);
            xitem.AppendChild(xpos);

            // Create a series element (VENDOR CODE OF SERIES) (See XML schema.)
            xcapacity = 4;
            xs = "vVendorSeries";
            xval = m_article.SeriesID.ToUpperInvariant();
            // Unlike the vendor ID, the series code is clipped to four characters whatever the
            // settings are.
            if (xval.Length > xcapacity)
            {
                xval = xval.Substring(0, xcapacity);
                string xwarnmsg = Properties.Resources.Generic_WarnMsgElementClipped;
                xwarnmsg = String.Format(xwarnmsg, xs, xcapacity);
                xwarnmsg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + xwarnmsg;
                m_oexprops.ExportContext.OexDocLog.WarnMsg(xwarnmsg);
            }
            xpos = Helper.CreateNewXmlElement(m_xmldoc, xs, xval);
            xitem.AppendChild(xpos);

            // Create a quantity element. (See XML schema.)
            xs = xQuantityToString(iCheckupAndPrepareQuantityValue());
            xpos = Helper.CreateNewXmlElement(m_xmldoc, "vOrderQuantity", xs);
            xitem.AppendChild(xpos);

            // Create a quantity unit element. (See XML schema.)
            xs = m_article.Unit.ToUpperInvariant();
            xpos = Helper.CreateNewXmlElement(m_xmldoc, "vOrderUnit", xs);
            xitem.AppendChild(xpos);

            // Create configuration element tree (according to article type).
            itmConfiguration xitem_cfg = new itmConfiguration(m_article, m_xmldoc, m_oexprops);
            // Configuration elements come after the unit and before the original data elements.
            XmlElement[] xconfig = xitem_cfg.GetXmlRepresentation();
            for (int i = 0; i < xconfig.Length; i++)
            {
                xitem.AppendChild(xconfig[i]);
            }

            // Create original data element(s). (See XML schema.)
            itmOrgData xitem_od = new itmOrgData(m_xmldoc);

            // Division (= alternative/article)
            xs = m_article.IsAlternative ? "Alternative" : "Article";
            // Original data elements are written in the order DIV, POS, ITM, CNF.
            xpos = xitem_od.GetXmlRepresentation(itmOrgData.Type.DIV, xs);
            xitem.AppendChild(xpos);

            // Position number
            xs = m_position.PositionNumber;
            xpos = xitem_od.GetXmlRepresentation(itmOrgData.Type.POS, xs);
            xitem.AppendChild(xpos);

            // Article/Item number
            xs = m_article.ArticleNumber.FinalArticleNumber;
            xpos = xitem_od.GetXmlRepresentation(itmOrgData.Type.ITM, xs);
            xitem.AppendChild(xpos);

            // Configuration number
            xs = m_article.ArticleNumber.VariantCode;
            xpos = xitem_od.GetXmlRepresentation(itmOrgData.Type.CNF, xs);
            xitem.AppendChild(xpos);


            // Retrieve text element list. (See XML schema.)
            XmlElement[] xtext = xitem_txt.GetXmlRepresentation();
            for (int i = 0; i < xtext.Length; i++)
            {
                xitem.AppendChild(xtext[i]);
            }

            // Retrieve and append optional new embedded article image.
            if (m_oexprops.RegSettings.ExportGeneratedImages)
            {
                // A null image yields null and is skipped; an empty array yields only the data URI
                // prefix, which is still appended.
                xs = iGetDataUriEncodedFileContent(m_article.Image);
                if (xs != null && xs.Length != 0)
                {
                    // Create a reference element (data URI image).
                    itmReference xref = new itmReference(m_xmldoc, m_oexprops);
                    xpos = xref.GetXmlRepresentation(itmReference.Type.Link, xs, "Image data URI.");
                    xitem.AppendChild(xpos);
                }
            }

            // Create as many vendor pricing elements as enabled in the exporter/validator object.
            // If the pricing configuration has been changed the validate() method must be called
            // before use again. With it the new config is checked and prepared.
            ItemPricingConfig xpricecfg = m_oexprops.RegSettings.ItemPricingCfg;
            // A changed configuration is validated restrictively before use, so out-of-bound
            // settings are not clipped while preparing the prices.
            if (xpricecfg.Changed)
            {
                xpricecfg.RestrictiveValidation = true;
                xpricecfg.Validate();
            }
            // A configuration that has not changed is used as it is, without being validated again
            // here.
            itmPricingA xvendprice = new itmPricingA(m_xmldoc, m_article, m_oexprops);
            xconfig = xvendprice.GetXmlRepresentation(xpricecfg);
            foreach (XmlElement xelem in xconfig)
            {
                xitem.AppendChild(xelem);
            }


            m_log.Trace("Leave.");
            return xitem;
        }


        // Prepare quantity value. Check for infty and NaN, check sign, intergrality,
        // create a warning for non-integer values and round to three decimal places.
        private double iCheckupAndPrepareQuantityValue()
        {
            m_log.Trace("Enter.");
            // Checks run in a fixed order: the invalid-value exceptions first, then the fraction
            // warning, then the zero warning.
            double xqty = m_article.Quantity;
            // Rounded to three decimals, with midpoint values rounded away from zero. Example:
            // 2.0005 becomes 2.001 and 1.23449 becomes 1.234.
            double xqty_rounded = Math.Round(xqty, 3, MidpointRounding.AwayFromZero);
            string xmsg;
            // We need this information in cas of an exception!
            string xtheartno = m_article.ArticleNumber.BaseArticleNumber;
            string xpos = m_position.PositionNumber;

            // ... infinity or NaN.
            if (Double.IsNaN(xqty) || Double.IsInfinity(xqty))
            {
                xmsg = Resources.docItem_ExMsgQuantityIsInftyOrNaN;
                xmsg = String.Format(xmsg, xtheartno, xpos);
                throw new OrdersDocumentException(xmsg);
            }
            // ... negative value?
            if (0 > xqty.CompareTo(0.0))
            {
                xmsg = Resources.docItem_ExMsgQuantityIsNegative;
                xmsg = String.Format(xmsg, xtheartno, xpos);
                throw new OrdersDocumentException(xmsg);
            }
            // ... rounding required?
            if (0 != xqty.CompareTo(Math.Truncate(xqty)))
            {
                // If the value is unchanged by rounding, it has at most three decimals and only a
                // fraction warning is logged; otherwise a rounding warning is logged.
                if (0 != xqty.CompareTo(xqty_rounded))
                {
                    xmsg = Resources.docItem_WarnMsgRoundedQuantity;
                    xmsg = String.Format(xmsg, xtheartno, xpos, 3);
                }
                else
                {
                    xmsg = Resources.docItem_WarnMsgQuantityHasFraction;
                    xmsg = String.Format(xmsg, xtheartno, xpos);
                }
                xmsg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + xmsg;
                m_oexprops.ExportContext.OexDocLog.WarnMsg(xmsg);
            }
            // ... zero quantity?
            if (0 == xqty_rounded.CompareTo(0.0))
            {
                xmsg = Resources.docItem_WarnMsgQuantityIsZero;
                xmsg = String.Format(xmsg, xtheartno, xpos);
                xmsg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + xmsg;
                m_oexprops.ExportContext.OexDocLog.WarnMsg(xmsg);
            }

            m_log.Trace("Leave."); return xqty_rounded;
        }

        // Return the file content encoded with RFC 2397 compliant text only data URI.
        private string iGetDataUriEncodedFileContent(byte[] p_buffer)
        {
            string xret = null;

            // A null buffer returns null and no image reference is written.
            if (null != p_buffer)
            {
                // NOTE The content is always announced as a JPEG image.
                xret = "data:image/jpeg;base64,";
                // InsertLineBreaks wraps the Base64 text every 76 characters, so the URI contains
                // line breaks.
                xret += Convert.ToBase64String(p_buffer, Base64FormattingOptions.InsertLineBreaks);
            }
            return xret;
        }
    }
}
