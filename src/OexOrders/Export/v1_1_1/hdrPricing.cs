/*
 * Builds the header pricing conditions of an order export as a flat array of hdrPricing XML
 * elements, read from the project pricing in the header data of the export properties.
 * GetXmlRepresentation validates a changed config, then emits in a fixed order, each only when
 * enabled: purchase gross and net, sales gross and net, the header discounts and the header net
 * total. One running counter numbers them 1, 2, 3 and so on. Discount elements reference the
 * condition number of the sales gross or sales net price, so those numbers are remembered when
 * assigned. Discounts are skipped with a warning when a price they need is not exported.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using NLog;
using RenraDex.Logging;
using RenraDex.OexOrders.Config;
using RenraDex.OexOrders.Export.v1_1_1;
using RenraDex.OexOrders.HeaderData;
using RenraDex.OexOrders.Pricing;
using RenraDex.Properties;

namespace RenraDex.OexOrders.Export.v1_1_1
{
    internal class hdrPricing
    {
        #region "Internal Constants"
        /// <summary>
        /// Element name of every condition element this class creates, and the prefix of the
        /// subtotal warning.
        /// </summary>
        private const string c_CLASSNAME = "hdrPricing";
        #endregion

        #region "Internal Class Variables"
        private static readonly Logger m_log;

        private tmpHeaderData m_headerdata = null;

        private tmpHeaderPricing m_pricing = null;

        private OexProperties m_oexprops;

        private XmlDocument m_xmldoc;

        #endregion
        #region "Construtor"
        static hdrPricing()
        {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }

        public hdrPricing(XmlDocument p_xmldoc, OexProperties p_oexprops)
        {
            m_log.Trace("Enter.");

            m_xmldoc    = p_xmldoc;
            m_oexprops  = p_oexprops;

            // Pricing is cached here, so the properties must already hold header data with project
            // pricing when the builder is constructed.
            m_headerdata    = p_oexprops.HeaderData;
            m_pricing       = m_headerdata.ProjPricing;

            m_log.Trace("Leave.");
        }
        #endregion

        #region "Main function"
        /// <summary>
        /// Rejects a null config with ArgumentNullException and runs Validate only when the config
        /// reports Changed. Returns an empty array when no export flag is set.
        /// </summary>
        public XmlElement[] GetXmlRepresentation(HeaderPricingConfig p_cfg)
        {
            m_log.Trace("Enter.");

            if (p_cfg == null)
            {
                throw new ArgumentNullException("p_cfg");
            }

            if (p_cfg.Changed)
            {
                p_cfg.Validate();
            }

            XmlElement[] ret_val = iGetXmlRepresentation(p_cfg);

            m_log.Trace("Leave.");

            return ret_val;
        }
        #endregion

        #region "Internal Functions"
        private XmlElement[] iGetXmlRepresentation(HeaderPricingConfig p_cfg)
        {
            m_log.Trace("Enter.");

            // condno always holds the next free number. With every flag on and one discount in
            // each list the numbers are: purchase gross 1, purchase net 2, sales gross 3, sales
            // net 4, discounts 5 to 7, header net 8.
            int condno    = 1;
            // -1 marks a sales price that was not exported; it is replaced only when the matching
            // price element is written.
            int condnosalgross  = -1;
            int condnosalnet    = -1;

            XmlElement     xml;
            List<XmlElement> xmllist    = new List<XmlElement>();

            if (p_cfg.ExportPurchaseGrossPrice == true)
            {
                tmpPriceComponent priceobj    = m_pricing.PurchaseGrossPrice;
                xml = iCreatePricingElementAbs(condno++, true, "TGRO", priceobj);
                xmllist.Add(xml);
            }
            if (p_cfg.ExportPurchaseNetPrice == true)
            {
                tmpPriceComponent priceobj    = m_pricing.PurchaseNetPrice;
                xml = iCreatePricingElementAbs(condno++, true, "TNET", priceobj);
                xmllist.Add(xml);
            }

            if (p_cfg.ExportSalesGrossPrice == true)
            {
                // Stored before the post-increment below, so it is this element's own number.
                condnosalgross = condno;

                tmpPriceComponent priceobj    = m_pricing.SalesGrossPrice;
                xml = iCreatePricingElementAbs(condno++, false, "TGRO", priceobj);
                xmllist.Add(xml);
            }
            if (p_cfg.ExportSalesNetPrice == true)
            {
                condnosalnet = condno;

                tmpPriceComponent priceobj    = m_pricing.SalesNetPrice;
                xml = iCreatePricingElementAbs(condno++, false, "TNET", priceobj);
                xmllist.Add(xml);
            }

            // Discounts come after all four prices so that the sales reference numbers are already
            // known.
            if (p_cfg.ExportHeaderDiscounts == true)
            {
                if (this.iIsHeaderDiscountExportPossible_WithCurrentConfig(p_cfg))
                {
                    // condno is passed by ref so the header net price continues after the last
                    // discount number.
                    XmlElement[] dcntxmllist = iExportHeaderDiscounts(ref condno, condnosalgross, condnosalnet);
                    xmllist.AddRange(dcntxmllist);
                }
                else
                {
                    const string warnmsg    = "Can not export header discounts due to "
                                            + "missing reference value(s).";

                    // Only a document-log warning; the export goes on without discount elements,
                    // and numbering continues unchanged.
                    m_oexprops.ExportContext.OexDocLog.WarnMsg(warnmsg);
                }
            }
            
            if (p_cfg.ExportHeaderNetPrice == true)
            {
                // No reference required.
                tmpPriceComponent priceobj    = m_pricing.HeaderTotalNetPrice;
                xml = iCreatePricingElementAbs(condno++, false, "TNEH", priceobj);
                xmllist.Add(xml);
            }

            m_log.Trace("Leave.");
            return xmllist.ToArray();
        }

        /// <summary>
        /// True when at least one sales-total-relative discount exists in any subtotal; these
        /// reference the sales gross number in iExportHeaderDiscounts.
        /// </summary>
        private bool iExistRefsToSalesTotalPrice(tmpDiscountSubTotal[] p_dstlist)
        {
            int refs    = 0;

            foreach (tmpDiscountSubTotal t in p_dstlist)
            {
                refs    += t.SalesTotalRelativeDiscountList.Length;
            }

            return (refs > 0);
        }

        /// <summary>
        /// True when the first subtotal has incremental discounts or any subtotal has
        /// gross-relative discounts; both kinds reference the sales net number in
        /// iExportHeaderDiscounts.
        /// </summary>
        private bool iExistRefsToGrossRelativePrice(tmpDiscountSubTotal[] p_dstlist)
        {
            int refs1    = 0;
            int refs2    = 0;

            // Just incremental discount of first subtotal if existing.
            if (null != p_dstlist && p_dstlist.Length >= 1)
            {
                tmpDiscountSubTotal st = p_dstlist[0];
                refs1    += st.IncrementalDiscountList.Length;
            }

            foreach (tmpDiscountSubTotal t in p_dstlist)
            {
                refs2    += t.GrossRelativeDiscountList.Length;
            }

            return ((refs1 > 0) || (refs2 > 0));
        }

        /// <summary>
        /// False when some discount would reference a sales price the config leaves out, e.g.
        /// sales-total-relative discounts exist but ExportSalesGrossPrice is off. True when no
        /// discounts exist.
        /// </summary>
        private bool iIsHeaderDiscountExportPossible_WithCurrentConfig(HeaderPricingConfig p_cfg)
        {
            m_log.Trace("Enter.");

            bool xpsalgross  = this.iExistRefsToSalesTotalPrice(m_pricing.HeaderDiscountSubTotalList);
            xpsalgross       = xpsalgross && (false == p_cfg.ExportSalesGrossPrice);
            
            bool xpsalnet    = this.iExistRefsToGrossRelativePrice(m_pricing.HeaderDiscountSubTotalList);
            xpsalnet         = xpsalnet && (false == p_cfg.ExportSalesNetPrice);

            bool ret_value   = !(xpsalgross || xpsalnet);

            m_log.Trace("Leave.");
            return ret_value;
        }

        private bool iIsHeaderDiscountExportPossible_ForOEX_1x()
        {
            m_log.Trace("Enter.");

            // Zero or one discount subtotal is allowed.
            bool ret_val    = m_pricing.HeaderDiscountSubTotalList.Length <= 1;

            m_log.Trace("Leave.");
            return ret_val;
        }

        /// <summary>
        /// Writes the discounts of the subtotal as sales-area relative conditions, advancing
        /// p_condno once per element. Incremental discounts form a chain. Sales-total-relative ones
        /// all reference the sales gross number, and gross-relative ones the sales net number.
        /// </summary>
        private XmlElement[] iExportHeaderDiscounts(ref int p_condno, int p_refno_sgross, int p_refno_snet)
        {
            m_log.Trace("Enter.");

            XmlElement       xml;
            List<XmlElement> xmllist    = new List<XmlElement>();

            if (this.iIsHeaderDiscountExportPossible_ForOEX_1x())
            {
                foreach (tmpDiscountSubTotal ds in m_pricing.HeaderDiscountSubTotalList)
                {
                    // Example: sales net is 4 and p_condno is 5. Incremental discounts get 5 (ref
                    // 4) and 6 (ref 5), which leaves p_condno at 7.
                    int refidx  = p_refno_snet;

                    foreach (tmpRelDiscount d in ds.IncrementalDiscountList)
                    {
                        xml = this.iCreatePricingElementRelAbs(p_condno, refidx, false, d);
                        xmllist.Add(xml);
                        // The post-increment stores this element's number before advancing, so the
                        // next incremental discount refers to this one.
                        refidx    = p_condno++;
                    }

                    foreach (tmpRelDiscount d in ds.SalesTotalRelativeDiscountList)
                    {
                        xml = this.iCreatePricingElementRelAbs(p_condno, p_refno_sgross, false, d);
                        p_condno++;
                        xmllist.Add(xml);
                    }

                    foreach (tmpRelDiscount d in ds.GrossRelativeDiscountList)
                    {
                        xml = this.iCreatePricingElementRelAbs(p_condno, p_refno_snet, false, d);
                        p_condno    = p_condno + 1;
                        xmllist.Add(xml);
                    }
                }
            }
            else
            {
                // More than one subtotal: nothing is written, p_condno is unchanged, and a
                // resource warning prefixed with the encapsulated class name goes to the document
                // log.
                string warnmsg      = Resources.hdrPricing_WarnDiscExpImpossible;

                warnmsg             = Helper.EncapsulateClassName(c_CLASSNAME)
                                    + " " + warnmsg;

                m_oexprops.ExportContext.OexDocLog.WarnMsg(warnmsg);
            }

            m_log.Trace("Leave.");
            return xmllist.ToArray();
        }

        /// <summary>
        /// Absolute condition: aCondNo, the type code with area P or S, and the formatted value.
        /// vCondCurrency is added only when the price currency differs from the project currency,
        /// comparing both upper-cased.
        /// </summary>
        private XmlElement iCreatePricingElementAbs(int p_condno, bool p_ispurchase, string p_typestr, tmpPriceComponent p_pc)
        {
            XmlElement xml;
            XmlElement xmlparent;

            xmlparent   = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);
            xmlparent.SetAttribute("aCondNo", p_condno.ToString());

            xml = Helper.CreateNewXmlElement(m_xmldoc, "vConditionType", p_typestr);
            xml.SetAttribute("aCondArea", p_ispurchase ? "P" : "S");
            xmlparent.AppendChild(xml);

            string cond	= Helper.PriceToString(p_pc.Value);
            xml = Helper.CreateNewXmlElement(m_xmldoc, "vConditionValue", cond);
            xmlparent.AppendChild(xml);

            cond    = p_pc.Currency.ToUpperInvariant();
            string invcurr  = m_oexprops.HeaderData.ProjCurrency.ToUpperInvariant();
            if (cond != invcurr)
            {
                xml = Helper.CreateNewXmlElement(m_xmldoc, "vCondCurrency", cond);
                xmlparent.AppendChild(xml);
            }
            
            return xmlparent;
        }

        /// <summary>
        /// A negative percentage gives tag SURH with sign +, and negates both rate and amount; e.g.
        /// -5 with amount -12.50 becomes rate 5 and value 12.50. Zero or positive gives DISH with
        /// sign - and unchanged numbers. Either way the written rate is never negative.
        /// </summary>
        private XmlElement iCreatePricingElementRelAbs(int p_condno, 
                                                       int p_refcondno, 
                                                       bool p_ispurchase, 
                                                       tmpRelDiscount p_reldcnt)
        {
            XmlElement xml, xmlparent;
            XmlComment xmlcomm;

            decimal amount  = p_reldcnt.Single.Value;
            decimal perc    = p_reldcnt.Percentage;
            string tag, sign;

            if (Decimal.Zero > perc)
            {
                // Discount is increment => positive rate expected.
                sign    = "+";
                tag     = "SURH";   // Price increment with header reference 
                perc    *= Decimal.MinusOne;
                amount  *= Decimal.MinusOne;
            }
            else
            {
                // Discount is discount => negative rate expected.
                sign    = "-";
                tag     = "DISH";   // Price discount with header reference 
            }

            xmlparent   = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);
            xmlparent.SetAttribute("aCondNo", p_condno.ToString());

            xml = Helper.CreateNewXmlElement(m_xmldoc, "vConditionType", tag);
            xml.SetAttribute("aCondArea", p_ispurchase ? "P" : "S");
            xml.SetAttribute("aCondRef", p_refcondno.ToString());
            xml.SetAttribute("aCondSign", sign);
            xmlparent.AppendChild(xml);

            string cond	= p_reldcnt.Label;
            xml = Helper.CreateNewXmlElement(m_xmldoc, "vConditionName", cond);
            // The label is not written as an element: the vConditionName markup is placed inside
            // an XML comment.
            xmlcomm = m_xmldoc.CreateComment(xml.OuterXml);
            xmlparent.AppendChild(xmlcomm);

            cond    = Helper.PriceToString(amount);
            xml = Helper.CreateNewXmlElement(m_xmldoc, "vConditionValue", cond);
            xmlparent.AppendChild(xml);        

            cond    = Helper.PriceToString(perc);
            xml = Helper.CreateNewXmlElement(m_xmldoc, "vConditionRate", cond);
            xmlparent.AppendChild(xml);

            // Same currency rule as for absolute prices, using the currency of the discount's
            // single amount.
            cond    = p_reldcnt.Single.Currency.ToUpperInvariant();
            string invcurr  = m_oexprops.HeaderData.ProjCurrency.ToUpperInvariant();
            if (cond != invcurr)
            {
                xml = Helper.CreateNewXmlElement(m_xmldoc, "vCondCurrency", cond);
                xmlparent.AppendChild(xml);
            }

            return xmlparent;
        }
        #endregion
    }
}
