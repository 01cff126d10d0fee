/*
 * Exports the pricing of an item that has only a fixed total net price. At most one sales "TNET"
 * condition is emitted, with number 1, taken from the price component given to the constructor. Of
 * the configuration, only ExportSalesNetPrice is read when the elements are built.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using RenraDex.Logging;
using RenraDex.OexOrders.Config;
using RenraDex.OexOrders.Pricing;
using RenraDex.Properties;

using NLog;

namespace RenraDex.OexOrders.Export.v2_1_0_plus {
    internal class itmPricingF : itmPricing {

        private readonly tmpPriceComponent m_tnetprice;

        public itmPricingF(XmlDocument p_xmldoc, tmpPriceComponent p_tnetprice,
                             OexProperties p_oexprops) : base(p_xmldoc, p_oexprops) {
            m_log.Trace("Enter.");

            m_tnetprice = p_tnetprice;

            // operation completed
            m_log.Trace("Leave.");
        }

        // methods
        public override XmlElement[] GetXmlRepresentation(ItemPricingConfig p_cfg) {
            m_log.Trace("Enter.");
            // check mandatory parameter
            if (p_cfg == null) {
                throw new ArgumentNullException("p_cfg");
            }
            // check argument(s)
            if (p_cfg.Changed) {
                p_cfg.Validate();
            }
            // Unlike itmPricingA there is no check for alternatives. DetailLevel and every other
            // export flag are ignored, so a disabled sales net price yields an empty array.
            XmlElement[] retarray = iGetXmlElements(p_cfg);
            // operation completed
            m_log.Trace("Leave.");
            return retarray;
        }

        private XmlElement[] iGetXmlElements(ItemPricingConfig p_cfg) {
            m_log.Trace("Enter.");

            XmlElement pricing_element;
            List<XmlElement> list = new List<XmlElement>();

            int cndno = 1;

            // Sales Net Price
            if (p_cfg.ExportSalesNetPrice) {
                pricing_element = xCreatePricingElementAbs(cndno++, CondArea.Sales, "TNET", m_tnetprice);
                list.Add(pricing_element);
            }

            // operation completed
            m_log.Trace("Leave.");
            return list.ToArray();
        }
    }
}
