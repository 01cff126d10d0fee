/*
 * Exports the pricing of a catalogue article as a numbered list of conditions. Purchase conditions
 * come first, then sales. For each side the order is original gross price, gross price, discounts
 * and then net price, with VAT after the sales net price. A single counter passed by ref gives
 * every condition a number one higher than the previous one. Discount conditions name the
 * condition they apply to, which is a gross price, an earlier discount or a subtotal. The
 * configuration's DetailLevel decides whether single amounts, total amounts or both are emitted.
 * Alternative articles yield no conditions.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using RenraDex.Logging;
using RenraDex.OexOrders.Config;
using RenraDex.OexOrders.PositionData;
using RenraDex.OexOrders.Pricing;
using RenraDex.Properties;

using NLog;

namespace RenraDex.OexOrders.Export.v2_1_0_plus {
    /// <summary>
    /// Works together with the base-class builders, which create the individual elements, while
    /// this class chooses their order and numbering.
    /// </summary>
    internal class itmPricingA : itmPricing {

        protected readonly tmpArticle     m_article;
        protected readonly tmpArtPricing  m_pricing;

        public itmPricingA(XmlDocument p_xmldoc,
                             tmpArticle p_art, OexProperties p_oexprops)
                                : base(p_xmldoc, p_oexprops) {
            m_log.Trace("Enter.");

            m_article = p_art;
            // The pricing is read once in the constructor, so later changes to the article's
            // ArtPricing reference are not seen.
            m_pricing = m_article.ArtPricing;

            // operation completed
            m_log.Trace("Leave.");
        }

        // methods
        public override XmlElement[] GetXmlRepresentation(ItemPricingConfig p_cfg) {
            m_log.Trace("Enter.");
            // check mandatory parameter
            if (p_cfg == null) {
                // Validate runs only when the configuration reports Changed, so an unchanged
                // configuration is used as it stands.
                throw new ArgumentNullException("p_cfg");
            }
            // check argument(s)
            if (p_cfg.Changed) {
                p_cfg.Validate();
            }
            // An alternative article returns an empty array, not null, so callers can iterate it
            // without a null check.
            XmlElement[] retarray = m_article.IsAlternative ?
                                        new XmlElement[0] :
                                        iGetXmlElements(p_cfg);
            // operation completed
            m_log.Trace("Leave.");
            return retarray;
        }

        private XmlElement[] iGetXmlElements(ItemPricingConfig p_cfg) {
            m_log.Trace("Enter.");

            XmlElement     pricing_element;
            XmlElement[]   disc_array;
            List<XmlElement> list = new List<XmlElement>();

            // simple or compound
            int sgross_cndno;
            bool expsingle, exptotal;
            // SingleAndTotal sets both flags. If DetailLevel is none of the three values tested,
            // both stay false and only the original prices, discounts and VAT can appear.
            expsingle = (p_cfg.DetailLevel == PricingExportDetails.SinglePricesOnly)  ||
                        (p_cfg.DetailLevel == PricingExportDetails.SingleAndTotal);
            exptotal  = (p_cfg.DetailLevel == PricingExportDetails.TotalPricesOnly) ||
                        (p_cfg.DetailLevel == PricingExportDetails.SingleAndTotal);

            tmpPriceComponent pc;
            tmpPriceEntry pe;
            tmpVAT vat;
            // Numbering starts at 1 and cndno++ is applied after every emitted element, so the
            // numbers are consecutive across purchase and sales.
            int cndno = 1;

            // Original Purchase Gross Price
            pc = m_pricing.Purchase.OriginalPrice;
            // The original purchase price is always emitted, whatever the configuration flags say.
            pricing_element = xCreatePricingElementAbs(cndno++, CondArea.OriginalPurchase,"SGRO", pc);
            list.Add(pricing_element);

            // Purchase Gross Price
            if (p_cfg.ExportPurchaseGrossPrice) {
                pe = m_pricing.Purchase.GrossPrice;
                sgross_cndno = 0;
                int purchgross_cndno = 0;
                if (expsingle) {
                    sgross_cndno = cndno;
                    pc = pe.Single;
                    pricing_element = xCreatePricingElementAbs(cndno++, CondArea.Purchase, "SGRO", pc);
                    list.Add(pricing_element);
                }
                if (exptotal) {
                    purchgross_cndno = cndno;
                    pc = pe.Total;
                    pricing_element = xCreatePricingElementAbs(cndno++, CondArea.Purchase, "TGRO", pc);
                    list.Add(pricing_element);
                }
                // purchase discounts
                if (p_cfg.ExportPurchaseDiscounts) {
                    // When both single and total are exported, discounts reference the total gross
                    // condition and use total amounts. For example, with SingleAndTotal the
                    // original purchase price is 1, the single gross price is 2 and the total
                    // gross price is 3, so the first discount references 3.
                    int cndrefno = (exptotal) ? purchgross_cndno : sgross_cndno;
                    // cndno is passed by ref, so the numbers used by the discounts are taken up
                    // here and the net price continues after them.
                    disc_array = iExportPurchaseDiscounts(ref cndno, cndrefno, exptotal);
                    list.AddRange(disc_array);
                }
            }

            // Purchase Net Price
            if (p_cfg.ExportPurchaseNetPrice) {
                pe = m_pricing.Purchase.NetPrice;
                if (expsingle) {
                    pc = pe.Single;
                    pricing_element = xCreatePricingElementAbs(cndno++, CondArea.Purchase, "SNET", pc);
                    list.Add(pricing_element);
                }
                if (exptotal) {
                    pc = pe.Total;
                    pricing_element = xCreatePricingElementAbs(cndno++, CondArea.Purchase, "TNET", pc);
                    list.Add(pricing_element);
                }
            }

            // Original Sales Gross Price
            pc = m_pricing.Sales.OriginalPrice;
            // The original sales price is also always emitted. It takes the next free number after
            // every purchase condition.
            pricing_element = xCreatePricingElementAbs(cndno++, CondArea.OriginalSales,"SGRO", pc);
            list.Add(pricing_element);

            // Sales Gross Price
            if (p_cfg.ExportSalesGrossPrice) {
                pe = m_pricing.Sales.GrossPrice;
                sgross_cndno = 0;
                int sales_gross_cndno = 0;
                if (expsingle) {
                    sgross_cndno = cndno;
                    pc = pe.Single;
                    pricing_element = xCreatePricingElementAbs(cndno++, CondArea.Sales, "SGRO", pc);
                    list.Add(pricing_element);
                }
                if (exptotal) {
                    sales_gross_cndno = cndno;
                    pc = pe.Total;
                    pricing_element = xCreatePricingElementAbs(cndno++, CondArea.Sales, "TGRO", pc);
                    list.Add(pricing_element);
                }
                // sales discounts
                if (p_cfg.ExportSalesDiscounts) {
                    // Uses the same reference rule as for purchase: the total gross number when
                    // totals are exported, and otherwise the single gross number.
                    int cndrefno = (exptotal) ? sales_gross_cndno : sgross_cndno;
                    disc_array = iExportSalesDiscounts(ref cndno, cndrefno,  exptotal);
                    list.AddRange(disc_array);
                }
            }

            // Sales Net Price
            if (p_cfg.ExportSalesNetPrice) {
                pe = m_pricing.Sales.NetPrice;
                if (expsingle) {
                    pc = pe.Single;
                    pricing_element = xCreatePricingElementAbs(cndno++, CondArea.Sales, "SNET", pc);
                    list.Add(pricing_element);
                }
                if (exptotal) {
                    pc = pe.Total;
                    pricing_element = xCreatePricingElementAbs(cndno++, CondArea.Sales, "TNET", pc);
                    list.Add(pricing_element);
                }
                // VAT is emitted only inside the sales net block, so it needs both
                // ExportSalesNetPrice and ExportVAT. It is always written as a sales tax with tax
                // code 1, from the total amount when totals are exported and otherwise from the
                // single amount.
                if (p_cfg.ExportVAT) {
                    vat = m_pricing.VAT;
                    pricing_element = xCreatePricingElementTax(cndno++, false, "TTAX", 1, vat, exptotal);
                    list.Add(pricing_element);
                }
            }

            // operation completed
            m_log.Trace("Leave.");
            return list.ToArray();
        }

        /// <summary>
        /// Walks the purchase discount subtotal groups in order. Incremental discounts form a
        /// chain, where each one references the previous condition. Gross-relative discounts always
        /// reference the gross price passed in. Between groups a "SUBI" subtotal condition is
        /// emitted, which becomes the base of the next group's chain. For example, with reference
        /// 3, next number 4 and one group holding two incremental discounts and one relative
        /// discount, the result is 4→3, 5→4 and 6→3, and p_condno ends at 7.
        /// </summary>
        private XmlElement[] iExportPurchaseDiscounts(ref int p_condno, int p_purchgross_refno, bool p_exptotal) {
            m_log.Trace("Enter.");

            XmlElement pricing_element;
            List<XmlElement> list = new List<XmlElement>();

            int purchgross_cndno = p_purchgross_refno;

            tmpDiscountSubTotal[] dst_array = m_pricing.Purchase.DiscountSubTotalList;
            int cndrefno;
            // With a single group no subtotal is written, and the last group never gets a trailing
            // subtotal.
            bool iscompound = (dst_array.Length > 1);
            for (int dst_ind = 0; dst_ind < dst_array.Length; dst_ind++) {
                tmpDiscountSubTotal dst = dst_array[dst_ind];

                // Each group's chain starts again from the current base, which is the gross price
                // or the previous group's subtotal.
                cndrefno = purchgross_cndno;

                // incremental discount group
                tmpRelDiscount[] discounts = dst.IncrementalDiscountList;
                for (int i = 0; i < discounts.Length; i++) {
                    tmpRelDiscount discount = discounts[i];

                    // create pricing element
                    pricing_element = xCreatePricingElementRelAbs(p_condno, cndrefno, CondArea.Purchase, discount, p_exptotal);
                    list.Add(pricing_element);

                    // remember predecessor condition
                    cndrefno = p_condno++;
                }

                // relative discount group
                discounts = dst.GrossRelativeDiscountList;
                for (int i = 0; i < discounts.Length; i++) {
                    tmpRelDiscount discount = discounts[i];

                    // create pricing element
                    pricing_element = xCreatePricingElementRelAbs(p_condno, p_purchgross_refno, CondArea.Purchase, discount, p_exptotal);
                    p_condno++;
                    list.Add(pricing_element);
                }

                // compound ? => gross sub-total ReNo
                if (iscompound && (dst_ind + 1 < dst_array.Length)) {
                    // The subtotal takes its number here and becomes the base for the incremental
                    // discounts of the next group.
                    purchgross_cndno = p_condno++;
                    pricing_element = xCreatePricingElementAbs(purchgross_cndno, CondArea.Purchase,"SUBI",
                                                    p_exptotal ? dst.SubTotal.Total : dst.SubTotal.Single);
                    list.Add(pricing_element);
                }
            }

            // operation completed
            m_log.Trace("Leave.");
            return list.ToArray();
        }

        /// <summary>
        /// Mirrors iExportPurchaseDiscounts for the sales side: incremental discounts chain,
        /// gross-relative discounts reference p_salesgross_refno, and a "SUBI" subtotal is placed
        /// between groups.
        /// </summary>
        private XmlElement[] iExportSalesDiscounts(ref int p_condno, int p_salesgross_refno, bool p_exptotal) {
            m_log.Trace("Enter.");

            XmlElement pricing_element;
            List<XmlElement> list = new List<XmlElement>();

            int salesgross_cndno = p_salesgross_refno;

            tmpDiscountSubTotal[] dst_array = m_pricing.Sales.DiscountSubTotalList;
            int cndrefno;
            bool iscompound = (dst_array.Length > 1);
            for (int dst_ind = 0; dst_ind < dst_array.Length; dst_ind++) {
                tmpDiscountSubTotal dst = dst_array[dst_ind];

                cndrefno = salesgross_cndno;

                // incremental discount group
                tmpRelDiscount[] discounts = dst.IncrementalDiscountList;
                for (int i = 0; i < discounts.Length; i++) {
                    tmpRelDiscount discount = discounts[i];

                    // create pricing element
                    pricing_element = xCreatePricingElementRelAbs(p_condno, cndrefno, CondArea.Sales, discount, p_exptotal);
                    list.Add(pricing_element);

                    // remember predecessor condition
                    cndrefno = p_condno++;
                }

                // relative discount group
                discounts = dst.GrossRelativeDiscountList;
                for (int i = 0; i < discounts.Length; i++) {
                    tmpRelDiscount discount = discounts[i];

                    // create the pricing element
                    pricing_element = xCreatePricingElementRelAbs(p_condno, p_salesgross_refno, CondArea.Sales, discount, p_exptotal);
                    p_condno++;
                    list.Add(pricing_element);
                }

                // compound ? => gross sub-total ReNo
                if (iscompound && (dst_ind + 1 < dst_array.Length)) {
                    salesgross_cndno = p_condno++;
                    pricing_element = xCreatePricingElementAbs(salesgross_cndno, CondArea.Sales,"SUBI",
                                                    p_exptotal ? dst.SubTotal.Total : dst.SubTotal.Single);
                    list.Add(pricing_element);
                }
            }

            // operation completed
            m_log.Trace("Leave.");
            return list.ToArray();
        }
    }
}
