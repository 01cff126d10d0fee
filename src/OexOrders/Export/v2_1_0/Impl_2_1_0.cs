using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using NLog;
using RenraDex.Logging;
using RenraDex.OexOrders.Config;
using RenraDex.OexOrders.Pricing;
using RenraDex.OexOrders.PositionData;
using RenraDex.OexOrders.ProjectData;
using RenraDex.Properties;


namespace RenraDex.OexOrders.Export.v2_1_0
{
    /// <summary>
    /// A base class to realize pricing informations of articles (incl. alternative article).
    /// </summary>
    /// <remarks>
    /// Who to use: OEX 2.1
    /// </remarks>
    internal class itmPricingA : itmPricing
    {
        /// <summary>
        /// The regarded article (might be an alternative article).
        /// </summary>
        protected readonly tmpArticle m_article;

        /// <summary>
        /// The pricing data of the article.
        /// </summary>
        protected readonly tmpArtPricing m_pricing;

        /// <summary>
        /// Constructor, initializes a new instance of the itmPricingA class.
        /// </summary>
        /// <param name="p_xmldoc">The XML document.</param>
        /// <param name="p_art">The regarded article.</param>
        /// <param name="p_oexprops">The OEX properties.</param>
        public itmPricingA(XmlDocument p_xmldoc, tmpArticle p_art,
                                    OexProperties p_oexprops)
            : base(p_xmldoc, p_oexprops)
        {
            m_log.Trace("Enter.");

            m_article = p_art;
            m_pricing = m_article.ArtPricing;

            m_log.Trace("Leave.");
        }

        /// <summary>
        /// Gets the XML representation of the pricing data.
        /// </summary>
        /// <param name="p_cfg">Pricing configuration of the exporter.</param>
        /// <returns>An array of xml elements.</returns>
        /// <exception cref="System.ArgumentNullException">If parameter p_cfg is invalid.</exception>
        public override XmlElement[] GetXmlRepresentation(ItemPricingConfig p_cfg)
        {
            m_log.Trace("Enter.");

            if (p_cfg == null)
            {
                throw new ArgumentNullException("p_cfg");
            }
            // Validation runs only when the configuration reports a change, so an unchanged
            // configuration is trusted as last validated.
            if (p_cfg.Changed)
            {
                p_cfg.Validate();
            }

            XmlElement[] result;

            // In cases of an alternative article we don't have prices.
            if (!m_article.IsAlternative)
            {
                result = iGetXmlElements(p_cfg);
            }
            else
            {
                // An alternative article yields an empty array rather than null, so callers can
                // always iterate the result.
                result = new XmlElement[0];
            }

            m_log.Trace("Leave.");
            return result;
        } // GetXmlRepresentation(ItemPricingConfig)


        private XmlElement[] iGetXmlElements(ItemPricingConfig p_cfg)
        {
            m_log.Trace("Enter.");

            XmlElement newel;
            XmlElement[] buf;
            tmpPriceComponent pricecomp;
            tmpPriceEntry price;
            tmpVAT tax;

            int sngno;                          // Single pricing condition numbers...
            int totno;                          // ... and for totals
            // The counter is shared by purchase and sales conditions, so sales numbers continue
            // after purchase ones. With single and total on, purchase gross plus net take 1 to 4
            // and the sales gross starts at 5.
            int condno = 1;                      // next condition number

            List<XmlElement> elements = new List<XmlElement>();

            // SingleAndTotal sets both flags; any other detail level sets at most one. A level
            // that matches neither leaves both off, and then only discounts and VAT can be
            // written.
            bool expsngs = (PricingExportDetails.SingleAndTotal == p_cfg.DetailLevel ||
                            PricingExportDetails.SinglePricesOnly == p_cfg.DetailLevel);
            bool exptots = (PricingExportDetails.TotalPricesOnly == p_cfg.DetailLevel ||
                            PricingExportDetails.SingleAndTotal == p_cfg.DetailLevel);

            // PURCHASE

            // Now, the gross price must be exported. Base, discounts and net.
            if (p_cfg.ExportPurchaseGrossPrice)
            {
                price = m_pricing.Purchase.GrossPrice;
                // Reset so a stale number from an earlier block can never serve as the discount
                // reference.
                sngno = 0;
                totno = 0;

                // SINGLE BASE
                if (expsngs)
                {
                    sngno = condno;
                    pricecomp = price.Single;
                    // Condition numbers are handed out in emission order from condno, starting at
                    // 1. Each added element takes the next number, so the order of these blocks
                    // fixes every number the discounts later refer to.
                    newel = this.xCreatePricingElementAbs(condno++, true /* EK */, "SGRO", pricecomp);
                    elements.Add(newel);
                }

                // TOTAL BASE
                if (exptots)
                {
                    totno = condno;
                    pricecomp = price.Total;
                    newel = this.xCreatePricingElementAbs(condno++, true /* EK */, "TGRO", pricecomp);
                    elements.Add(newel);
                }

                // Now, the discounts...
                if (p_cfg.ExportPurchaseDiscounts)
                {
                    // The discounts chain from the total gross condition when totals are exported,
                    // otherwise from the single one. If neither is exported the reference stays 0,
                    // which names no condition.
                    int refno = exptots ? totno : sngno;
                    buf = this.iExportPurchaseDiscounts(ref condno, refno, exptots);
                    elements.AddRange(buf);
                }
            } // if ...

            // Now, the final net price only
            if (p_cfg.ExportPurchaseNetPrice)
            {
                price = m_pricing.Purchase.NetPrice;

                // single net price
                if (expsngs)
                {
                    pricecomp = price.Single;
                    newel = this.xCreatePricingElementAbs(condno++, true /* EK */, "SNET", pricecomp);
                    elements.Add(newel);
                }

                // total net price
                if (exptots)
                {
                    pricecomp = price.Total;
                    newel = this.xCreatePricingElementAbs(condno++, true /* EK */, "TNET", pricecomp);
                    elements.Add(newel);
                }
            } // if ...

            // SALES

            // Now, the gross price must be exported. Base, discounts and net.
            if (p_cfg.ExportSalesGrossPrice)
            {
                price = m_pricing.Sales.GrossPrice;
                sngno = 0;
                totno = 0;

                // SINGLE BASE
                if (expsngs)
                {
                    sngno = condno;
                    pricecomp = price.Single;
                    newel = xCreatePricingElementAbs(condno++, false /* VK */, "SGRO", pricecomp);
                    elements.Add(newel);
                }

                // TOTAL BASE
                if (exptots)
                {
                    totno = condno;
                    pricecomp = price.Total;
                    newel = xCreatePricingElementAbs(condno++, false /* VK */, "TGRO", pricecomp);
                    elements.Add(newel);
                }

                // Now, the discounts...
                if (p_cfg.ExportSalesDiscounts)
                {
                    int refno = exptots ? totno : sngno;
                    buf = this.iExportSalesDiscounts(ref condno, refno, exptots);
                    elements.AddRange(buf);
                }
            } // if ...

            // Now, the final net price only
            if (p_cfg.ExportSalesNetPrice)
            {
                price = m_pricing.Sales.NetPrice;

                // SINGLE NET
                if (expsngs)
                {
                    pricecomp = price.Single;
                    newel = xCreatePricingElementAbs(condno++, false /* VK */, "SNET", pricecomp);
                    elements.Add(newel);
                }
                if (exptots)
                {
                    pricecomp = price.Total;
                    newel = xCreatePricingElementAbs(condno++, false /* VK */, "TNET", pricecomp);
                    elements.Add(newel);
                }

                // VAT
                if (p_cfg.ExportVAT)
                {
                    tax = m_pricing.VAT;
                    // VAT is written only inside the sales net branch, so it is never exported
                    // without the sales net price being requested. It takes the next condition
                    // number after the sales net prices.
                    newel = xCreatePricingElementTax(condno++, false /* VK */, "TTAX", 1, tax, exptots);
                    elements.Add(newel);
                } // if (p_cfg.ExportVAT)

            } // if (p_cfg.ExportSalesNetPrice)

            m_log.Trace("Leave.");
            return elements.ToArray();
        } // iGetXmlElements(ItemPricingConfig)


        /// <summary>
        /// p_condno is passed by ref so the caller's counter advances past every discount and
        /// subtotal written here. On return it holds the next free condition number.
        /// </summary>
        private XmlElement[] iExportPurchaseDiscounts(ref int p_condno, int p_purchgross_refno,
                                                      bool p_exptotal)
        {
            m_log.Trace("Enter.");

            XmlElement newel;
            List<XmlElement> elements = new List<XmlElement>();
            tmpDiscountSubTotal[] blocks;
            tmpDiscountSubTotal block;

            int refno = p_purchgross_refno;

            blocks = m_pricing.Purchase.DiscountSubTotalList;
            int incrrefno;
            // A single block needs no subtotal; with N blocks only the first N-1 get one, since
            // the last block ends in the net price.
            bool writesubtotals = (blocks.Length > 1);
            for (int i = 0; i < blocks.Length; i++)
            {
                block = blocks[i];
                // Each block's incremental chain starts from the current reference, which is the
                // gross price for the first block and the previous block's subtotal afterwards.
                incrrefno = refno;

                // Incremental discounts first,
                // where the first has the gross price as ref number,
                // the others pointing at the previous one.
                tmpRelDiscount[] discounts;
                discounts = block.IncrementalDiscountList;
                foreach (tmpRelDiscount incrdisc in discounts)
                {
                    newel = this.xCreatePricingElementRelAbs(p_condno, incrrefno, true /* EK */,
                        incrdisc, p_exptotal);
                    elements.Add(newel);
                    // The condition just written becomes the reference of the next incremental
                    // discount. Three discounts numbered 3, 4 and 5 from gross 1 refer to 1, 3 and
                    // 4.
                    incrrefno = p_condno++;
                }

                // Gross relative discounts, each pointing to the preceding gross price.
                discounts = block.GrossRelativeDiscountList;
                foreach (tmpRelDiscount grossdisc in discounts)
                {
                    // Gross relative discounts always refer to the original gross condition passed
                    // in, never to a subtotal, whatever block they are in.
                    newel = this.xCreatePricingElementRelAbs(p_condno, p_purchgross_refno, true /* EK */,
                            grossdisc, p_exptotal);
                    p_condno++;
                    elements.Add(newel);
                }

                // A subtotal (if not the last ...), pointing always to the preceding gross price.
                if (writesubtotals && (i + 1 < blocks.Length))
                {
                    // The subtotal takes its own condition number, and that number becomes the
                    // starting reference for the next block's incremental discounts.
                    refno = p_condno++;
                    tmpPriceComponent subtotal;
                    // The subtotal amount follows the same single or total choice as the discount
                    // reference, so the two stay consistent.
                    if (p_exptotal)
                    {
                        subtotal = block.SubTotal.Total;
                    }
                    else
                    {
                        subtotal = block.SubTotal.Single;
                    }
                    newel = xCreatePricingElementAbs(refno, true /* EK */, "SUBI",
                                                             subtotal);
                    elements.Add(newel);
                }

            } // for (int i...)

            m_log.Trace("Leave.");
            return elements.ToArray();
        } // iExportPurchaseDiscounts(ref int, int, bool)


        /// <summary>
        /// Sales counterpart of iExportPurchaseDiscounts with identical numbering rules; the two
        /// must be changed together to keep purchase and sales numbering in step.
        /// </summary>
        private XmlElement[] iExportSalesDiscounts(ref int p_condno, int p_salesgross_refno,
                                                   bool p_exptotal)
        {
            m_log.Trace("Enter.");

            XmlElement newel;
            List<XmlElement> elements = new List<XmlElement>();
            tmpDiscountSubTotal[] blocks;
            tmpDiscountSubTotal block;

            int refno = p_salesgross_refno;

            blocks = m_pricing.Sales.DiscountSubTotalList;
            int incrrefno;
            bool writesubtotals = (blocks.Length > 1);
            for (int i = 0; i < blocks.Length; i++)
            {
                block = blocks[i];
                incrrefno = refno;

                // Incremental discounts first,
                // where the first has the gross price as ref number,
                // the others pointing at the previous one.
                tmpRelDiscount[] discounts;
                discounts = block.IncrementalDiscountList;
                foreach (tmpRelDiscount incrdisc in discounts)
                {
                    newel = this.xCreatePricingElementRelAbs(p_condno, incrrefno, false /* VK */,
                                incrdisc, p_exptotal);
                    elements.Add(newel);
                    // Chains each incremental discount to the one before it, as in the purchase
                    // variant.
                    incrrefno = p_condno++;
                }

                // Gross relative discounts, each pointing to the preceding gross price.
                discounts = block.GrossRelativeDiscountList;
                foreach (tmpRelDiscount grossdisc in discounts)
                {
                    newel = this.xCreatePricingElementRelAbs(p_condno, p_salesgross_refno, false /* VK */,
                            grossdisc, p_exptotal);
                    p_condno++;
                    elements.Add(newel);
                }

                // A subtotal (if not the last ...), pointing always to the preceding gross price.
                if (writesubtotals && (i + 1 < blocks.Length))
                {
                    // Becomes the reference for the next block's incremental discounts.
                    refno = p_condno++;
                    tmpPriceComponent subtotal;
                    if (p_exptotal)
                    {
                        subtotal = block.SubTotal.Total;
                    }
                    else
                    {
                        subtotal = block.SubTotal.Single;
                    }
                    newel = xCreatePricingElementAbs(refno, false /* VK */, "SUBI",
                                                             subtotal);
                    elements.Add(newel);
                }

            } // for (int i...)

            m_log.Trace("Leave.");
            return elements.ToArray();
        } // iExportSalesDiscounts(ref int, int, bool)

    } // class itmPricingA


    /// <summary>
    /// A base class to realize pricing informations of an article's configuration components.
    /// </summary>
    /// <remarks>
    /// Who to use: OEX 2.1
    /// </remarks>
    internal class itmPricingF : itmPricing
    {
        /// <summary>
        /// The total net price of the article to export.
        /// </summary>
        /// <remarks>
        /// Pricing data are set from the outside of this class.
        /// </remarks>
        private readonly tmpPriceComponent m_tnetprice;

        /// <summary>
        /// Constructor, initializes a new instance of the itmPricingF class.
        /// </summary>
        /// <param name="p_xmldoc">The XML document.</param>
        /// <param name="p_tnetprice">he total net price of the article to export.</param>
        /// <param name="p_oexprops">The OEX properties.</param>
        public itmPricingF(XmlDocument p_xmldoc, tmpPriceComponent p_tnetprice,
                                    OexProperties p_oexprops)
            : base(p_xmldoc, p_oexprops)
        {
            m_log.Trace("Enter.");

            m_tnetprice = p_tnetprice;

            m_log.Trace("Leave.");
        } // constructor


        /// <summary>
        /// Gets the XML representation of the item's pricing data.
        /// </summary>
        /// <param name="p_cfg">Pricing configuration of the exporter.</param>
        /// <returns>An array of xml elements.</returns>
        /// <exception cref="System.ArgumentNullException">If parameter p_cfg is invalid.</exception>
        public override XmlElement[] GetXmlRepresentation(ItemPricingConfig p_cfg)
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

            XmlElement[] result = iGetXmlElements(p_cfg);

            m_log.Trace("Leave.");
            return result;
        } // GetXmlRepresentation(ItemPricingConfig)


        private XmlElement[] iGetXmlElements(ItemPricingConfig p_cfg)
        {
            m_log.Trace("Enter.");

            XmlElement newel;
            List<XmlElement> elements = new List<XmlElement>();

            // Numbering starts at 1 for each item, as in itmPricingA. Only the total net sales
            // price is written, and nothing at all when ExportSalesNetPrice is off.
            int condno = 1;                      // next condition number

            // Now, the final net price only
            if (p_cfg.ExportSalesNetPrice)
            {
                // total net price
                newel = this.xCreatePricingElementAbs(condno++, false /* VK */, "TNET",
                                                                  m_tnetprice);
                elements.Add(newel);
            }

            m_log.Trace("Leave.");
            return elements.ToArray();
        } // iGetXmlElements(ItemPricingConfig)

    } // class itmPricingF


    /// <summary>
    /// A class to create a XML representation of an order's doc number.
    /// </summary>
    /// <remarks>
    /// Who to use: OEX 2.1
    /// </remarks>
    internal class hdrDocNo
    {
        /// <summary>
        /// The name of the class as it's used in messages.
        /// </summary>
        private const string c_CLASSNAME = "hdrDocNo";

        /// <summary>
        /// The NLog logger.
        /// </summary>
        private static readonly Logger m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();

        /// <summary>
        /// Type of a doc number.
        /// </summary>
        internal enum Type
        {
            /// <summary>
            /// A condition number.
            /// </summary>
            CON_ConditionNumber
        }


        /// <summary>
        /// Reference to the OEX properties.
        /// </summary>
        private OexProperties m_oexprops;

        /// <summary>
        /// Reference to the XML document of the ORDERS message to export.
        /// </summary>
        private XmlDocument m_xmldoc;


        /// <summary>
        /// Contructor, initializes a new instance of the hdrDocNo class.
        /// </summary>
        /// <param name="p_xmldoc">The XML document of the ORDERS message.</param>
        /// <param name="p_oexprops">The OEX properties.</param>
        public hdrDocNo(XmlDocument p_xmldoc, OexProperties p_oexprops)
        {
            m_log.Trace("Enter.");

            // Initialization.
            m_xmldoc = p_xmldoc;
            m_oexprops = p_oexprops;

            m_log.Trace("Leave.");
        }


        /// <summary>
        /// Gets an XML element which represents an order's document number.
        /// </summary>
        /// <param name="p_type">Type of a document number.</param>
        /// <param name="p_value">Value of a document number.</param>
        /// <returns>The XML element which represents the doc number.</returns>
        /// <exception cref="System.ArgumentException">
        /// Parameter p_type is a unknown value.
        /// </exception>
        public XmlElement GetXmlRepresentation(Type p_type, string p_value)
        {
            m_log.Trace("Enter.");

            // Type as string representation.
            string vdocnotype = this.iTranslateTypeToMnemonic(p_type);

            // Doc number element.
            XmlElement docno = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME);

            // doc number type
            XmlElement elem = Helper.CreateNewXmlElement(m_xmldoc, "vDocNoType", vdocnotype);
            elem.SetAttribute("aDocContext", "R");
            docno.AppendChild(elem);

            string val;
            int maxlen = 35;

            // Value of the doc number(10).
            val = p_value;
            // A missing value is written as null after warning, so the element is still emitted
            // and the document structure stays complete.
            if (string.IsNullOrEmpty(val))
            {
                val = null;
                string msg = "Element vDocNoValue is mandatory but empty.";
                msg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + msg;
                m_oexprops.ExportContext.OexDocLog.WarnMsg(msg);
                m_log.Warn(msg);
            }
            else if (val.Length > maxlen)
            {
                string msg = "Element vDocNoValue excceeds the maximum length of {0} characters.";
                msg = string.Format(msg, maxlen);
                msg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + msg;
                m_oexprops.ExportContext.OexDocLog.WarnMsg(msg);
                m_log.Warn(msg);
            }
            elem = Helper.CreateNewXmlElement(m_xmldoc, "vDocNo", val);
            docno.AppendChild(elem);

            m_log.Trace("Leave.");
            return docno;
        } // GetXmlRepresentation(Type, string)


        /// <summary>
        /// Translates a Type of a reference to a its mnemonic code.
        /// </summary>
        /// <param name="p_type">The type of a doc number.</param>
        /// <returns>The mnemonic code as string.</returns>
        /// <exception cref="System.ArgumentException">
        /// Parameter p_type is a unknown value.
        /// </exception>
        private string iTranslateTypeToMnemonic(Type p_type)
        {
            string mnemonic;

            // Only CON is known; any other enum value, including an undefined cast, throws
            // ArgumentException.
            if (Type.CON_ConditionNumber == p_type)
            {
                mnemonic = "CON";
            }
            else
            {
                string paramname = "p_type";

                string msg = string.Format(Resources.Generic_ExMsgUnknownEnumValue,
                                                   p_type.ToString());

                throw new System.ArgumentException(msg, paramname);
            }

            return mnemonic;
        } // iTranslateTypeToMnemonic(Type)

    } // class hdrDocNo


    /// <summary>
    /// A class to export project specific content related to
    /// the header of an ORDERS document.
    /// </summary>
    /// <remarks>
    /// Who to use: OEX 2.1
    /// </remarks>
    internal class docHeader
    {
        /// <summary>
        /// The name of the class as it's used in messages.
        /// </summary>
        private const string c_CLASSNAME = "docHeader";

        /// <summary>
        /// The NLog logger.
        /// </summary>
        private static readonly Logger m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();


        /// <summary>
        /// Reference to the OEX properties.
        /// </summary>
        private readonly OexProperties m_oexprops;

        private readonly OexExportContext m_context;

        /// <summary>
        /// Reference to the XML document of the ORDERS message to export.
        /// </summary>
        private readonly XmlDocument m_xmldoc;


        /// <summary>
        /// Contructor, initializes a new instance of the doc class.
        /// </summary>
        /// <param name="p_xmldoc">The XML document of the ORDERS message.</param>
        /// <param name="p_oexprops">The OEX properties.</param>
        public docHeader(XmlDocument p_xmldoc, OexProperties p_oexprops)
        {
            m_log.Trace("Enter.");

            // Initialization.
            m_xmldoc = p_xmldoc;
            m_oexprops = p_oexprops;
            m_context = m_oexprops.ExportContext;

            m_log.Trace("Leave.");
        } // constructor of doc


        /// <summary>
        /// Gets an XML element with project specific content related to the ORDERS header.
        /// </summary>
        /// <returns>An XmlElement which mirrors the ORDERS header</returns>
        public XmlElement GetXmlRepresentation()
        {
            m_log.Trace("Enter.");

            XmlElement docheader = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME);
            XmlElement el;
            hdrOrgData orgData;
            hdrOrgData.Type odType;
            hdrDateTime hdrDtTime;
            hdrAddress address;
            hdrReference reference;
            hdrReference.Type refType;

            tmpAddresses aAddresses;
            tmpDateEntry aReqDate;
            tmpReferences aReferences;
            tmpReferenceEntry aRefEnt;
            RenraDex.OexOrders.Config.HeaderPricingConfig aHdrPrcCfg;

            string bufstring;
            string nodename;   // XML node name, also used for warn messages
            string val;     // value of the node
            string msg;     // message, translated from resource files
            int maxlen = 35;

            // vOrderNumber
            nodename = "vOrderNumber";
            val = m_oexprops.ExtProjData.General.Dealer.OrderNumber;
            // Empty order numbers are written as null after a warning; values over 35 characters
            // are clipped to the first 35.
            if (string.IsNullOrEmpty(val))
            {
                val = null;
                msg = Resources.Generic_WarnMsgElementEmpty;
                msg = string.Format(msg, nodename);
                msg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + msg;
                m_context.OexDocLog.WarnMsg(msg);
            }
            else if (val.Length > maxlen)
            {
                val = val.Substring(0, maxlen);
                msg = Resources.Generic_WarnMsgElementClipped;
                msg = string.Format(msg, nodename, maxlen);
                msg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + msg;
                m_context.OexDocLog.WarnMsg(msg);
            }
            el = Helper.CreateNewXmlElement(m_xmldoc, nodename, val);
            docheader.AppendChild(el);

            // Vendors client number (maxlen 35) from provide setting at vendor profile
            nodename = "vClientNumber";
            val = m_context.VendorData.ClientNumber;
            // The client number is warned about when empty but never checked for length.
            if (string.IsNullOrEmpty(val))
            {
                val = null;
                msg = Resources.Generic_WarnMsgElementEmpty;
                msg = string.Format(msg, nodename);
                msg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + msg;
                m_context.OexDocLog.WarnMsg(msg);
            }
            el = Helper.CreateNewXmlElement(m_xmldoc, nodename, val);
            docheader.AppendChild(el);

            // Vendors client ILN (maxlen 13) from project
            maxlen = 13;
            nodename = "vClientILN";
            val = m_oexprops.ExtProjData.General.Dealer.ILN;
            // ILN elements are optional: omitted entirely when empty, and clipped to 13 characters
            // otherwise.
            if (!string.IsNullOrEmpty(val))
            {
                if (val.Length > maxlen)
                {
                    val = val.Substring(0, maxlen);
                    msg = Resources.Generic_WarnMsgElementClipped;
                    msg = string.Format(msg, nodename, maxlen);
                    msg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + msg;
                    m_context.OexDocLog.WarnMsg(msg);
                }
                el = Helper.CreateNewXmlElement(m_xmldoc, nodename, val);
                docheader.AppendChild(el);
            }

            // Vendors id number as set by the client (maxlen 35) from vendor profile.
            nodename = "vVendorNumber";
            val = m_context.VendorData.VendorNumber;
            if (string.IsNullOrEmpty(val))
            {
                val = null;
                msg = Resources.Generic_WarnMsgElementEmpty;
                msg = string.Format(msg, nodename);
                msg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + msg;
                m_context.OexDocLog.WarnMsg(msg);
            }
            el = Helper.CreateNewXmlElement(m_xmldoc, nodename, val);
            docheader.AppendChild(el);

            // Vendors ILN (maxlen 13) as set by the client from vendor profile
            maxlen = 13;
            nodename = "vVendorILN";
            val = m_context.VendorData.ILN;
            if (!string.IsNullOrEmpty(val))
            {
                if (val.Length > maxlen)
                {
                    val = val.Substring(0, maxlen);
                    msg = Resources.Generic_WarnMsgElementClipped;
                    msg = string.Format(msg, nodename, maxlen);
                    msg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + msg;
                    m_context.OexDocLog.WarnMsg(msg);
                }
                el = Helper.CreateNewXmlElement(m_xmldoc, nodename, val);
                docheader.AppendChild(el);
            }

            // Document currency (3), mandatory
            bufstring = m_oexprops.HeaderData.ProjCurrency;
            el = Helper.CreateNewXmlElement(m_xmldoc, "vDocCurrency", bufstring);
            docheader.AppendChild(el);

            // Partial deliveries allowed Y/N
            bufstring = m_oexprops.ExtProjData.General.Delivery.PartialDelivery ? "Y" : "N";
            el = Helper.CreateNewXmlElement(m_xmldoc, "vPartialDelivery", bufstring);
            docheader.AppendChild(el);

            // Document language (3), mandatory
            bufstring = m_oexprops.HeaderData.ProjLanguage;
            el = Helper.CreateNewXmlElement(m_xmldoc, "vDocLanguage", bufstring);
            docheader.AppendChild(el);

            // Doc numbers
            {
                hdrDocNo docno = new hdrDocNo(m_xmldoc, m_oexprops);
                hdrDocNo.Type dndtype;

                // Condition number
                dndtype = hdrDocNo.Type.CON_ConditionNumber;
                bufstring = m_context.VendorData.ConditionNumber;
                // The doc number element is added only when a condition number exists, so hdrDocNo
                // never sees an empty value from here.
                if (!string.IsNullOrEmpty(bufstring))
                {
                    el = docno.GetXmlRepresentation(dndtype, bufstring);
                    docheader.AppendChild(el);
                }
            }

            hdrDtTime = new hdrDateTime(m_xmldoc, m_oexprops);

            // Date of document creation (12)
            el = hdrDtTime.GetXmlRepresentation(hdrDateTime.Type.DOC_DocumentCreation,
                                                hdrDateTime.Format.DayAndTime,
                                                m_context.TimeStart);
            docheader.AppendChild(el);

            // Requested delivery date (8
            aReqDate = m_oexprops.ExtProjData.General.Delivery.RequestedDate;
            if (aReqDate.Export)
            {
                // The week format is used only when the date entry asks for it; every other format
                // falls back to day.
                el = hdrDtTime.GetXmlRepresentation(hdrDateTime.Type.CRD_RequestedDelivery,
                                                    tmpDateEntry.Format.Week == aReqDate.DateFormat
                                                    ? hdrDateTime.Format.Week : hdrDateTime.Format.DayAndTime,
                                                    aReqDate.Value);
                docheader.AppendChild(el);
            }

            orgData = new hdrOrgData(m_xmldoc, m_oexprops);

            // Project number (25) as set by the Client
            odType = hdrOrgData.Type.PJN_ProjectNumber;
            val = m_oexprops.HeaderData.ProjNumber;
            if (!string.IsNullOrEmpty(val))
            {
                el = orgData.GetXmlRepresentation(odType, val);
                docheader.AppendChild(el);
            }
            else
            {
                msg = Resources.docHeader_WarnMsgNoProjNumberDefined;
                msg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + msg;
                m_context.OexDocLog.WarnMsg(msg);
            }

            // Addresses
            address = new hdrAddress(m_xmldoc, m_oexprops);
            aAddresses = m_oexprops.ExtProjData.Addresses;
            // The dictionary only pairs each type with its entry; Add throws on a duplicate key,
            // so each type may appear once.
            Dictionary<hdrAddress.Type, tmpAddressEntry> adrlist = new Dictionary<hdrAddress.Type, tmpAddressEntry>(8);
            adrlist.Add(hdrAddress.Type.Orderer, aAddresses.Orderer);
            adrlist.Add(hdrAddress.Type.Shipping, aAddresses.Shipping);
            adrlist.Add(hdrAddress.Type.Invoice, aAddresses.Invoice);
            adrlist.Add(hdrAddress.Type.Regulator, aAddresses.Regulator);
            adrlist.Add(hdrAddress.Type.Carrier, aAddresses.Carrier);
            adrlist.Add(hdrAddress.Type.Supplier, aAddresses.Supplier);
            adrlist.Add(hdrAddress.Type.EndCustomer, aAddresses.EndCustomer);
            adrlist.Add(hdrAddress.Type.Subsidary, aAddresses.Subsidary);
            // Only addresses flagged ShowInExport are written.
            foreach (KeyValuePair<hdrAddress.Type, tmpAddressEntry> curr in adrlist)
            {
                if (curr.Value.ShowInExport)
                {
                    el = address.GetXmlRepresentation(curr.Key, curr.Value);
                    docheader.AppendChild(el);
                }
            } // foreach (yadda)

            // References
            reference = new hdrReference(m_xmldoc, m_oexprops);
            aReferences = m_oexprops.ExtProjData.References;

            // Project link
            refType = hdrReference.Type.Link;
            aRefEnt = aReferences.Link;
            val = aRefEnt.Value;
            string aFileDesc = aRefEnt.Description;
            // A reference is written only when its value is present; the description may still be
            // empty.
            if (!string.IsNullOrEmpty(val))
            {
                el = reference.GetXmlRepresentation(refType, val, aFileDesc);
                docheader.AppendChild(el);
            }

            // Project specific doc
            refType = hdrReference.Type.Document;
            aRefEnt = aReferences.Document;
            val = aRefEnt.Value;
            aFileDesc = aRefEnt.Description;
            if (!string.IsNullOrEmpty(val))
            {
                el = reference.GetXmlRepresentation(refType, val, aFileDesc);
                docheader.AppendChild(el);
            }

            // Pricing information
            aHdrPrcCfg = m_oexprops.RegSettings.HeaderPricingCfg;
            if (m_context.UseProjectPricing)
            {
                hdrPricing pricing = new hdrPricing(m_xmldoc, m_oexprops);

                // Header pricing validates non-restrictively, unlike item pricing, so a header
                // configuration with temporary errors still exports.
                if (aHdrPrcCfg.Changed)
                {
                    // We allow temporary errors.
                    aHdrPrcCfg.RestrictiveValidation = false;
                    aHdrPrcCfg.Validate();
                }

                XmlElement[] prcels;
                prcels = pricing.GetXmlRepresentation(aHdrPrcCfg);
                foreach (XmlElement prcel in prcels)
                {
                    docheader.AppendChild(prcel);
                }
            }

            // Thats it.

            m_log.Trace("Leave.");
            return docheader;
        } // GetXmlRepresentation()
    } // class docHeader


    /// <summary>
    /// An abstract base class to create an XML representation of an ORDERS item.
    /// </summary>
    /// <remarks>
    /// Who to use: OEX 2.1
    /// </remarks>
    internal abstract class docItem
    {
        /// <summary>
        /// The name of the class as it's used in messages.
        /// </summary>
        protected const string c_CLASSNAME = "docItem";

        /// <summary>
        /// The NLog logger.
        /// </summary>
        protected static readonly Logger m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();


        /// <summary>
        /// Reference to the OEX properties.
        /// </summary>
        protected readonly OexProperties m_oexprops;

        /// <summary>
        /// Reference to the XML document of the ORDERS message to export.
        /// </summary>
        protected readonly XmlDocument m_xmldoc;

        /// <summary>
        /// Number of the parent item.
        /// </summary>
        protected uint m_parentno;

        /// <summary>
        /// Number of this item.
        /// </summary>
        protected uint m_itemno;


        /// <summary>
        /// Constructor, initializes a new instance of the docItem class.
        /// </summary>
        /// <param name="p_xmldoc">The XML document of the ORDERS message.</param>
        /// <param name="p_oexprops">The OEX properties.</param>
        public docItem(XmlDocument p_xmldoc, OexProperties p_oexprops)
        {
            m_log.Trace("Enter.");

            // Initialization.
            m_xmldoc = p_xmldoc;
            m_oexprops = p_oexprops;
            m_parentno = 0;
            m_itemno = 0;

            m_log.Trace("Leave.");
        }


        /// <summary>
        /// Gets an XML element which mirrors an ORDERS item.
        /// </summary>
        /// <returns>An XmlElement which mirrors an ORDERS item.</returns>
        public abstract XmlElement GetXmlRepresentation();


        /// <summary>
        /// Sets item numbers.
        /// </summary>
        /// <param name="p_itemno">The number of this item.</param>
        /// <param name="p_parentno">The number of the parent item.</param>
        protected void xSetItemNumbers(uint p_itemno, uint p_parentno)
        {
            m_parentno = p_parentno;
            m_itemno = p_itemno;
        }


        /// <summary>
        /// Creates an output string by formatting a number as position number.
        /// </summary>
        /// <param name="p_number">The numeric value to format.</param>
        /// <returns>The formatted string.</returns>
        protected string xFormatAs_PosNo(uint p_number)
        {
            // Six-digit zero padding, so 42 becomes "000042"; values above 999999 come out longer
            // than six digits.
            return p_number.ToString("000000");
        }


        /// <summary>
        /// Formats a quantity value to a string.
        /// </summary>
        /// <param name="p_value">The value to be formatted.</param>
        /// <returns>The value as formatted string.</returns>
        protected string xQuantityToString(double p_value)
        {
            // Invariant culture keeps the dot as decimal separator; there are always three
            // decimals, so 2 becomes "2.000".
            string result = p_value.ToString("###########0.000",
                                NumberFormatInfo.InvariantInfo);
            return result;
        } // xQuantityToString(double)
        
    } // class docItem


    /// <summary>
    /// A class to export project specific content related to items of an ORDERS document.
    /// </summary>
    /// <remarks>
    /// Who to use: OEX 2.1
    /// </remarks>
    internal class docItemA : docItem
    {
        /// <summary>
        /// The regarded article.
        /// </summary>
        private tmpArticle m_article;

        /// <summary>
        /// The position by which the article has been added.
        /// </summary>
        private tmpPosition m_position;

        /// <summary>
        /// Constructor, initializes a new instance of the class.
        /// </summary>
        /// <param name="p_xmldoc">The XML document of the ORDERS message.</param>
        /// <param name="p_oexprops">The OEX properties.</param>
        public docItemA(XmlDocument p_xmldoc, OexProperties p_oexprops)
            : base(p_xmldoc, p_oexprops)
        {
            m_log.Trace("Enter.");

            m_article = null;
            m_position = null;

            m_log.Trace("Leave.");
        }


        /// <summary>
        /// Set an article for preparing a XML representation of it.
        /// </summary>
        /// <param name="p_article">The regarded article.</param>
        /// <param name="p_itemno">Item number to assign.</param>
        /// <param name="p_parentno">Parents item number to assign.</param>
        /// <returns>
        /// Ourself to support inline method calls.
        /// </returns>
        public docItem Reinitialize(tmpArticle p_article, uint p_itemno, uint p_parentno)
        {
            m_log.Trace("Enter.");

            m_article = p_article;
            // Reinitialize lets one instance be reused for many articles; it must be called before
            // GetXmlRepresentation, or m_article is null.
            m_position = m_article.PositionInterface;
            this.xSetItemNumbers(p_itemno, p_parentno);

            m_log.Trace("Leave.");
            return this;
        }


        /// <summary>
        /// Gets an XML element with project specific content for an ORDERS article item.
        /// </summary>
        /// <returns>An XmlElement which mirrors an ORDERS article item.</returns>
        public override XmlElement GetXmlRepresentation()
        {
            m_log.Trace("Enter.");

            itmText itemtext;
            ItemPricingConfig aPricingConfig;
            XmlElement[] articlesecs;
            XmlElement el;
            XmlElement result;

            string bufstr;
            string nodename;        // XML node name, also used for warn messages
            string val;             // value of the node
            string msg;             // message, translated from resource files

            bufstr = this.m_itemno.ToString();
            result = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME);
            result.SetAttribute("aItemNo", bufstr);

            // Number of the item
            bufstr = this.xFormatAs_PosNo(this.m_itemno);
            el = Helper.CreateNewXmlElement(m_xmldoc, "vOrderItemNumber", bufstr);
            result.AppendChild(el);

            // A parent number of 0 marks a top-level item, so vOrderTopLevelNo is omitted.
            if (this.m_parentno != 0)
            {
                // Position number of the top level article
                bufstr = this.xFormatAs_PosNo(this.m_parentno);
                el = Helper.CreateNewXmlElement(m_xmldoc, "vOrderTopLevelNo", bufstr);
                result.AppendChild(el);
            }

            // Article number (25) (maximum length already checked).
            bufstr = this.m_article.ArticleNumber.BaseArticleNumber;
            el = Helper.CreateNewXmlElement(m_xmldoc, "vVendorArticleNo", bufstr);

            // Status
            itemtext = new itmText(m_xmldoc, m_oexprops, m_position);
            bufstr   = itmText.TranslateArticleStateToOexAttribute(itemtext.State);
            el.SetAttribute("aStatus", bufstr);
            result.AppendChild(el);

            int maxlen;

            // Man ID (4), truncate if longer
            maxlen = 4;
            nodename = "vVendorID";
            val = m_article.ManID.ToUpperInvariant();
            // The manufacturer ID is clipped only when ExportPerMan is set; otherwise a longer ID
            // is written in full without a warning.
            if ((val.Length > maxlen) && m_oexprops.RegSettings.ExportPerMan)
            {
                val = val.Substring(0, maxlen);
                msg = Resources.Generic_WarnMsgElementClipped;
                msg = string.Format(msg, nodename, maxlen);
                msg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + msg;
                m_oexprops.ExportContext.OexDocLog.WarnMsg(msg);
            }
            el = Helper.CreateNewXmlElement(m_xmldoc, nodename, val);
            result.AppendChild(el);

            // Series (4)
            maxlen = 4;
            nodename = "vVendorSeries";
            val = m_article.SeriesID.ToUpperInvariant();
            if (val.Length > maxlen)
            {
                val = val.Substring(0, maxlen);
                msg = Resources.Generic_WarnMsgElementClipped;
                msg = string.Format(msg, nodename, maxlen);
                msg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + msg;
                m_oexprops.ExportContext.OexDocLog.WarnMsg(msg);
            }
            el = Helper.CreateNewXmlElement(m_xmldoc, nodename, val);
            result.AppendChild(el);


            // Quantity
            bufstr = this.xQuantityToString(iCheckupAndPrepareQuantityValue());
            el = Helper.CreateNewXmlElement(m_xmldoc, "vOrderQuantity", bufstr);
            result.AppendChild(el);

            // Unit of measurement (3 digits, upper case; DIN 55350-16/ISO 1000),
            // default PC (checked when setting the value)
            bufstr = this.m_article.Unit.ToUpperInvariant();
            el = Helper.CreateNewXmlElement(m_xmldoc, "vOrderUnit", bufstr);
            result.AppendChild(el);

            itmConfiguration itmconfig;
            itmconfig = new itmConfiguration(m_article, m_xmldoc, m_oexprops);
            articlesecs = itmconfig.GetXmlRepresentation();
            foreach (XmlElement curr in articlesecs)
            {
                result.AppendChild(curr);
            }

            // Divisional number (maxlen 35)
            itmOrgData orgdata = new itmOrgData(m_xmldoc);
            bufstr = (m_article.IsAlternative) ? "Alternative" : "Article";
            el = orgdata.GetXmlRepresentation(itmOrgData.Type.DIV, bufstr);
            result.AppendChild(el);

            // Item number as set by the client (maxlen 25) translated to position number,
            // in our case a 6 digits value.
            bufstr = this.m_position.PositionNumber;
            el = orgdata.GetXmlRepresentation(itmOrgData.Type.POS, bufstr);
            result.AppendChild(el);

            // Item number as set by the vendor (maxlen 35).
            bufstr = this.m_article.ArticleNumber.FinalArticleNumber;
            el = orgdata.GetXmlRepresentation(itmOrgData.Type.ITM, bufstr);
            result.AppendChild(el);

            // Configuration (maxlen 35). For alternative articles this should be a
            // variant code string.
            bufstr = this.m_article.ArticleNumber.VariantCode;
            el = orgdata.GetXmlRepresentation(itmOrgData.Type.CNF, bufstr);
            result.AppendChild(el);

            // Individual text.
            articlesecs = itemtext.GetXmlRepresentation();
            for (int i = 0; i < articlesecs.Length; i++)
            {
                result.AppendChild(articlesecs[i]);
            }

            // Image
            if (m_oexprops.RegSettings.ExportGeneratedImages)
            {
                // Nothing is added when there is no image, since a null buffer yields a null
                // string.
                bufstr = this.iGetDataUriEncodedFileContent(m_article.Image);
                if ((bufstr != null) && (bufstr.Length > 0))
                {
                    itmReference itmRef = new itmReference(m_xmldoc, m_oexprops);
                    el = itmRef.GetXmlRepresentation(itmReference.Type.Link,
                                                        bufstr, "Image data URI.");
                    result.AppendChild(el);
                }
            }

            // Item pricing. Prepare the pricing configuration.
            aPricingConfig = m_oexprops.RegSettings.ItemPricingCfg;
            // Item pricing validates restrictively, unlike the header configuration.
            if (aPricingConfig.Changed)
            {
                // We don't allow temporary errors.
                aPricingConfig.RestrictiveValidation = true;
                aPricingConfig.Validate();
            }

            // Ok, now we can get the pricing representation.
            itmPricingA pricing;

            pricing = new itmPricingA(m_xmldoc, m_article, m_oexprops);

            articlesecs = pricing.GetXmlRepresentation(aPricingConfig);
            foreach (XmlElement curr in articlesecs)
            {
                result.AppendChild(curr);
            }

            // That's it, I guess.

            m_log.Trace("Leave.");
            return result;
        } // GetXmlRepresentation()


        /// <summary>
        /// Returns the quantity as double value. We do some checkups.
        /// </summary>
        /// <returns>A rounded double value.</returns>
        private double iCheckupAndPrepareQuantityValue()
        {
            m_log.Trace("Enter.");

            string msg;
            double value = m_article.Quantity;
            // Rounded to three decimals with midpoint away from zero, so 1.0005 becomes 1.001,
            // matching the three places of xQuantityToString.
            double rounded = System.Math.Round(value, 3, MidpointRounding.AwayFromZero);
            string basearticlenumber = m_article.ArticleNumber.BaseArticleNumber;
            string articleposno = m_position.PositionNumber;

            if ((double.IsNaN(value)) || (double.IsInfinity(value)))
            {
                msg = RenraDex.Properties.Resources.docItem_ExMsgQuantityIsInftyOrNaN;
                msg = string.Format(msg, basearticlenumber, articleposno);
                throw new OrdersDocumentException(msg);
            }
            // Runs after the NaN check, because CompareTo orders NaN below every number and would
            // report it as negative.
            if (value.CompareTo(0D) < 0) // Not Greater Or Equal
            {
                msg = RenraDex.Properties.Resources.docItem_ExMsgQuantityIsNegative;
                msg = string.Format(msg, basearticlenumber, articleposno);
                throw new OrdersDocumentException(msg);
            }

            // Seems to be ok, but maybe pseudo decimals?
            if (value.CompareTo(System.Math.Truncate(value)) != 0)
            {
                // Oops, slipped something's thru our fingers?
                if (value.CompareTo(rounded) != 0)
                {
                    msg = RenraDex.Properties.Resources.docItem_WarnMsgRoundedQuantity;
                    msg = string.Format(msg, basearticlenumber, articleposno, 3);
                }
                else
                {
                    msg = RenraDex.Properties.Resources.docItem_WarnMsgQuantityHasFraction;
                    msg = string.Format(msg, basearticlenumber, articleposno);
                }
                msg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + msg;
                m_oexprops.ExportContext.OexDocLog.WarnMsg(msg);
            }

            // Well, order value shouldn't be zero.
            if (rounded.CompareTo(0D) == 0)
            {
                msg = RenraDex.Properties.Resources.docItem_WarnMsgQuantityIsZero;
                msg = string.Format(msg, basearticlenumber, articleposno);
                msg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + msg;
                m_oexprops.ExportContext.OexDocLog.WarnMsg(msg);
            }

            m_log.Trace("Leave.");
            return rounded;
        } // iCheckupAndPrepareQuantityValue()


        /// <summary>
        /// Gets the content of a file as data URI.
        /// </summary>
        /// <param name="p_buffer">The buffer to be encoded.</param>
        /// <returns>The base64 encoded data as data URI.</returns>
        private string iGetDataUriEncodedFileContent(byte[] p_buffer)
        {
            string retstr = null;

            if (p_buffer != null)
            {
                retstr = "data:image/jpeg;base64,";
                // InsertLineBreaks splits the Base64 text every 76 characters, so the URI contains
                // line breaks. The media type is always declared as JPEG, whatever the buffer
                // holds.
                retstr += Convert.ToBase64String(p_buffer, Base64FormattingOptions.InsertLineBreaks);
            }

            return retstr;
        } // iGetDataUriEncodedFileContent(byte[])

    } // class docItemA

} // Namespace
