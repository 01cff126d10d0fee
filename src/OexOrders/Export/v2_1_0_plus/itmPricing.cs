/*
 * Builds the pricing condition elements of an exported order item, each a child element named
 * "itmPricing" under the shared XmlDocument. Subclasses decide which conditions to emit by
 * overriding GetXmlRepresentation, and they call the three protected builders here. One builder
 * handles relative discounts and surcharges, one handles absolute price components, and one
 * handles tax. All three give the condition number as attribute aCondNo and add a vCondCurrency
 * child only when the amount's currency differs from the project currency. The constructor only
 * stores the document and the properties, so elements are created and returned but never attached
 * here.
 */
using System;
using System.Xml;

using RenraDex.Logging;
using RenraDex.OexOrders.Config;
using RenraDex.OexOrders.PositionData;
using RenraDex.OexOrders.Pricing;
using RenraDex.Properties;

using NLog;

namespace RenraDex.OexOrders.Export.v2_1_0_plus {
    /// <summary>
    /// Elements are created through m_xmldoc, and the caller must append the returned elements to a
    /// node of that same document.
    /// </summary>
    internal abstract class itmPricing {
        // constants
        protected const string c_CLASSNAME = "itmPricing";
        // fields
        protected static readonly Logger m_log;
        /// <summary>
        /// The builders read the project currency from HeaderData here, and each amount's currency
        /// is compared against it.
        /// </summary>
        protected readonly OexProperties  m_oexprops;
        protected readonly XmlDocument    m_xmldoc;

        /// <summary>
        /// Each value becomes the aCondArea attribute through iTranslateCondAreaToString: Purchase
        /// as "P", Sales as "S", OriginalPurchase as "OP" and OriginalSales as "OS".
        /// </summary>
        internal enum CondArea {
            Purchase,
            Sales,
            OriginalPurchase,
            OriginalSales,
        }

        // class constructor
        static itmPricing() {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }

        // instance constructors
        public itmPricing(XmlDocument p_xmldoc, OexProperties p_oexprops) {
            m_log.Trace("Enter.");

            m_xmldoc  = p_xmldoc;
            m_oexprops= p_oexprops;
            // operation completed
            m_log.Trace("Leave.");
        }
   
        // methods
        public abstract XmlElement[] GetXmlRepresentation(ItemPricingConfig p_cfg);

        /// <summary>
        /// Emits one relative condition. It has a vConditionType with area, reference condition
        /// number, type attribute and sign, then the absolute amount, the rate, an optional
        /// currency and an optional label text. p_refcondno is the condition the percentage applies
        /// to, and p_usetotal selects the total or the single amount.
        /// </summary>
        protected XmlElement xCreatePricingElementRelAbs(int p_condno, int p_refcondno, CondArea p_condarea,
                                                           tmpRelDiscount p_reldcnt, bool p_usetotal) {
            m_log.Trace("Enter.");

            XmlElement retxmlelem_mainpl, xmlelem;
            // The amount and the currency further down must come from the same component, so both
            // test p_usetotal.
            decimal price  = p_usetotal ? p_reldcnt.Total.Value : p_reldcnt.Single.Value;
            decimal reldcnt= p_reldcnt.Percentage;

            string cndtyp_attr, discsur, cndtyp, cndsign;
            // A negative percentage is written as a surcharge and a zero or positive one as a
            // discount. For example, -5 % with an amount of -2.50 gives type "SURI", attribute
            // aTypeSur="S1", sign "+", rate 5 and value 2.50. A value of 5 % gives "DISI",
            // aTypeDis="D1" and sign "-" with the values unchanged.
            if (decimal.Zero > reldcnt) {
                cndsign = "+";
                cndtyp  = "SURI";
                cndtyp_attr = "aTypeSur";
                discsur = "S1";
                // convert all values to absolute values
                price  *= decimal.MinusOne;
                // Both values are multiplied by -1, so only their sign changes. The sign
                // information is carried by aCondSign and the type attribute.
                reldcnt*= decimal.MinusOne;
            }
            else {
                cndsign = "-";
                cndtyp  = "DISI";
                cndtyp_attr = "aTypeDis";
                discsur = "D1";
            }

            // The element name comes from the base-class constant, so subclass output is always
            // named "itmPricing".
            retxmlelem_mainpl = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME);
            retxmlelem_mainpl.SetAttribute("aCondNo", p_condno.ToString());

            xmlelem = Helper.CreateNewXmlElement(m_xmldoc, ("vConditionType"), cndtyp);
            string ctystr, curstr;
            ctystr = iTranslateCondAreaToString(p_condarea);
            xmlelem.SetAttribute(("aCondArea"), ctystr);
            xmlelem.SetAttribute(("aCondRef"), p_refcondno.ToString());
            xmlelem.SetAttribute(cndtyp_attr, discsur);
            xmlelem.SetAttribute(("aCondSign"), cndsign);
            retxmlelem_mainpl.AppendChild(xmlelem);

            ctystr = Helper.PriceToString(price);
            xmlelem = Helper.CreateNewXmlElement(m_xmldoc, ("vConditionValue"), ctystr);
            retxmlelem_mainpl.AppendChild(xmlelem);

            ctystr = Helper.PriceToString(reldcnt);
            xmlelem = Helper.CreateNewXmlElement(m_xmldoc, ("vConditionRate"), ctystr);
            retxmlelem_mainpl.AppendChild(xmlelem);

            // The comparison is case-insensitive, but the currency is written with the case it had
            // in the discount entry.
            curstr = m_oexprops.HeaderData.ProjCurrency.ToUpperInvariant();
            ctystr = p_usetotal ? p_reldcnt.Total.Currency : p_reldcnt.Single.Currency;
            if (ctystr.ToUpperInvariant() != curstr) {
                xmlelem = Helper.CreateNewXmlElement(m_xmldoc, ("vCondCurrency"), ctystr);
                retxmlelem_mainpl.AppendChild(xmlelem);
            }

            ctystr = p_reldcnt.Label;
            // Both a null label and an empty label leave out vConditionText.
            if (!string.IsNullOrEmpty(ctystr)) {
                xmlelem = Helper.CreateNewXmlElement(m_xmldoc, ("vConditionText"), ctystr);
                retxmlelem_mainpl.AppendChild(xmlelem);
            }

            // operation completed
            m_log.Trace("Leave.");
            return retxmlelem_mainpl;
        }

        /// <summary>
        /// Emits an absolute condition with no reference and no rate. It contains the given type
        /// string, the area, the value of p_pc and, when it differs from the project currency, the
        /// currency.
        /// </summary>
        protected XmlElement xCreatePricingElementAbs(int p_condno, CondArea p_condarea, string p_typestr, tmpPriceComponent p_pc) {
            m_log.Trace("Enter.");

            XmlElement retxmlelem_mainpl, xmlelem;

            retxmlelem_mainpl = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME);
            retxmlelem_mainpl.SetAttribute("aCondNo", p_condno.ToString());

            xmlelem = Helper.CreateNewXmlElement(m_xmldoc, ("vConditionType"), p_typestr);
            string ctystr, curstr;
            ctystr = iTranslateCondAreaToString(p_condarea);
            xmlelem.SetAttribute(("aCondArea"), ctystr);
            retxmlelem_mainpl.AppendChild(xmlelem);

            ctystr = Helper.PriceToString(p_pc.Value);
            xmlelem = Helper.CreateNewXmlElement(m_xmldoc, ("vConditionValue"), ctystr);
            retxmlelem_mainpl.AppendChild(xmlelem);

            curstr = m_oexprops.HeaderData.ProjCurrency.ToUpperInvariant();
            // Unlike the relative and tax builders, this one writes the currency in upper case
            // because ctystr itself is converted.
            ctystr = p_pc.Currency.ToUpperInvariant();
            if (ctystr != curstr) {
                xmlelem = Helper.CreateNewXmlElement(m_xmldoc, ("vCondCurrency"), ctystr);
                retxmlelem_mainpl.AppendChild(xmlelem);
            }

            // operation completed
            m_log.Trace("Leave.");
            return retxmlelem_mainpl;
        }

        /// <summary>
        /// Emits a tax condition. The area comes directly from p_ispurchase instead of CondArea,
        /// and p_taxcode is written as aTaxCode. The amount and currency come from the total or
        /// single component of p_vat, and the rate is the VAT percentage.
        /// </summary>
        protected XmlElement xCreatePricingElementTax(int p_condno, bool p_ispurchase, string p_typestr,
                                                        int p_taxcode, tmpVAT p_vat, bool p_usetotal) {
            m_log.Trace("Enter.");

            XmlElement retxmlelem_mainpl, xmlelem;

            retxmlelem_mainpl = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME);
            retxmlelem_mainpl.SetAttribute("aCondNo", p_condno.ToString());

            xmlelem = Helper.CreateNewXmlElement(m_xmldoc, ("vConditionType"), p_typestr);
            string ctystr, curstr;
            ctystr = p_ispurchase ? "P" : "S";
            xmlelem.SetAttribute(("aCondArea"), ctystr);
            xmlelem.SetAttribute(("aTaxCode"), p_taxcode.ToString());
            retxmlelem_mainpl.AppendChild(xmlelem);

            string pricestr= Helper.PriceToString(p_usetotal ? p_vat.Total.Value : p_vat.Single.Value);
            xmlelem = Helper.CreateNewXmlElement(m_xmldoc, ("vConditionValue"), pricestr);
            retxmlelem_mainpl.AppendChild(xmlelem);

            pricestr = Helper.PriceToString(p_vat.Percentage);
            xmlelem = Helper.CreateNewXmlElement(m_xmldoc, ("vConditionRate"), pricestr);
            retxmlelem_mainpl.AppendChild(xmlelem);

            curstr = m_oexprops.HeaderData.ProjCurrency.ToUpperInvariant();
            ctystr = p_usetotal ? p_vat.Total.Currency : p_vat.Single.Currency;
            if (ctystr.ToUpperInvariant() != curstr) {
                xmlelem = Helper.CreateNewXmlElement(m_xmldoc, ("vCondCurrency"), ctystr);
                retxmlelem_mainpl.AppendChild(xmlelem);
            }

            // operation completed
            m_log.Trace("Leave.");
            return retxmlelem_mainpl;
        }

        /// <summary>
        /// Converts a CondArea to its attribute code. Only the four declared values get a code.
        /// </summary>
        private string iTranslateCondAreaToString(CondArea p_which) {
            string typestr = null;

            switch (p_which) {
                case (CondArea.Purchase):
                    typestr = "P";
                    break;
                case (CondArea.Sales):
                    typestr = "S";
                    break;
                case (CondArea.OriginalPurchase):
                    typestr = "OP";
                    break;
                case (CondArea.OriginalSales):
                    typestr = "OS";
                    break;
            }
            return typestr;
        }
    }
}
