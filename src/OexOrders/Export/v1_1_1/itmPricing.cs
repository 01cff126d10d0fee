/*
 * Builds the pricing condition elements for one article position in the OEX-ORDERS export
 * document. The constructor binds an instance to one article, its position and its pricing data.
 * GetXmlRepresentation checks the configuration and hands off to iGetXmlElements. That method
 * walks purchase gross, purchase net, sales gross, sales net and VAT in this fixed order, emitting
 * only what the configuration selects. A single condition counter, passed by ref into the discount
 * helpers, numbers every element in sequence. Discount elements point back through aCondRef either
 * to their gross price or to the discount before them.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using RenraDex;
using RenraDex.Logging;
using NLog;
using RenraDex.OexOrders.PositionData;
using RenraDex.OexOrders.Pricing;
using RenraDex.OexOrders.Config;

namespace RenraDex.OexOrders.Export.v1_1_1 {

	internal class itmPricing {

		private const string c_CLASSNAME = "itmPricing";
		private static readonly Logger m_log;

		// constant parameters

		private readonly tmpArticle m_article;
		/// <summary>
		/// Read from the article and used only to name the position in warning messages.
		/// </summary>
		private readonly tmpPosition m_position;
		private readonly tmpArtPricing m_pricing;
		private readonly OexProperties m_oexprops;
		private readonly XmlDocument m_xmldoc;

		static itmPricing() {
			m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
		}

		/// <summary>
		/// Reads PositionInterface and ArtPricing once, so later changes to the article's pricing
		/// reference are not seen. A null article throws NullReferenceException when
		/// PositionInterface is read.
		/// </summary>
		public itmPricing(XmlDocument p_xmldoc, tmpArticle p_article, OexProperties p_oexprops) {
			m_log.Trace("Enter.");
			m_article = p_article;
			m_position = m_article.PositionInterface;
			m_pricing = p_article.ArtPricing;
			m_xmldoc = p_xmldoc;
			m_oexprops = p_oexprops;
			m_log.Trace("Leave.");
		}

		/// <summary>
		/// Validate is called only when the configuration reports Changed. Alternative articles get
		/// an empty array, so no pricing conditions are written for them.
		/// </summary>
		public XmlElement[] GetXmlRepresentation(ItemPricingConfig p_cfg) {
			m_log.Trace("Enter.");
			if (p_cfg == null) {
				throw new ArgumentNullException("p_cfg");
			}
			if (p_cfg.Changed) {
				p_cfg.Validate();
			}
			XmlElement[] elements = (m_article.IsAlternative) ? new XmlElement[0] : iGetXmlElements(p_cfg);
			m_log.Trace("Leave.");
			return elements;
		}

		/// <summary>
		/// condno starts at 1 and is incremented once per element created, including inside the
		/// discount helpers. With SingleAndTotal and every flag set, purchase SGRO=1 and TGRO=2,
		/// followed by purchase discounts, purchase SNET/TNET, sales gross, sales discounts, sales
		/// net, and finally TTAX.
		/// </summary>
		private XmlElement[] iGetXmlElements(ItemPricingConfig p_cfg) {
			m_log.Trace("Enter.");
			// constants
			int condno = 1;
			// variables
			XmlElement pricing_element;
			XmlElement[] pricing_element_set;
			List<XmlElement> pricing_element_list;
			tmpPriceComponent price_component;
			tmpPriceEntry price_entry;
			tmpVAT vat_info;
			bool do_export_single, do_export_total;
			int gross_single_refno, gross_total_refno;
			int ref_no;
			// code
			pricing_element_list = new List<XmlElement>();
			// Detail levels other than the three listed leave both flags false. Then no gross or
			// net elements are built, but discounts and VAT still follow their own flags.
			do_export_single =
				(p_cfg.DetailLevel == PricingExportDetails.SinglePricesOnly) ||
				(p_cfg.DetailLevel == PricingExportDetails.SingleAndTotal);
			do_export_total =
				(p_cfg.DetailLevel == PricingExportDetails.TotalPricesOnly) ||
				(p_cfg.DetailLevel == PricingExportDetails.SingleAndTotal);
			if ( p_cfg.ExportPurchaseGrossPrice ) {
				price_entry = m_pricing.Purchase.GrossPrice;
				// Reset to 0 so that a discount reference is 0 when no gross element was written
				// in this block.
				gross_single_refno = 0;
				gross_total_refno = 0;
				if ( do_export_single ) {
					gross_single_refno = condno;
					price_component = price_entry.Single;
					pricing_element = iCreatePricingElementAbs(condno++, true, "SGRO", price_component);
					pricing_element_list.Add(pricing_element);
				}
				if ( do_export_total ) {
					gross_total_refno = condno;
					price_component = price_entry.Total;
					pricing_element = iCreatePricingElementAbs(condno++, true, "TGRO", price_component);
					pricing_element_list.Add(pricing_element);
				}
				if ( p_cfg.ExportPurchaseDiscounts ) {
					// Prepare reference number of gross purchase price.
					ref_no = do_export_total ? gross_total_refno : gross_single_refno;
					// When totals are exported, discounts refer to the total gross condition and
					// use total values; otherwise they refer to the single gross condition.
					// Example: SingleAndTotal gives SGRO=1, TGRO=2, so ref_no is 2. condno is
					// passed by ref so numbering continues after the discounts.
					pricing_element_set = iExportPurchaseDiscounts(ref condno, ref_no, do_export_total);
					pricing_element_list.AddRange(pricing_element_set);
				}
			}
			if ( p_cfg.ExportPurchaseNetPrice ) {
				price_entry = m_pricing.Purchase.NetPrice;
				if ( do_export_single ) {
					price_component = price_entry.Single;
					pricing_element = iCreatePricingElementAbs(condno++, true, "SNET", price_component);
					pricing_element_list.Add(pricing_element);
				}
				if ( do_export_total ) {
					price_component = price_entry.Total;
					pricing_element = iCreatePricingElementAbs(condno++, true, "TNET", price_component);
					pricing_element_list.Add(pricing_element);
				}
			}
			if ( p_cfg.ExportSalesGrossPrice ) {
				price_entry = m_pricing.Sales.GrossPrice;
				gross_single_refno = 0;
				gross_total_refno = 0;
				if ( do_export_single ) {
					gross_single_refno = condno;
					price_component = price_entry.Single;
					pricing_element = iCreatePricingElementAbs(condno++, false, "SGRO", price_component);
					pricing_element_list.Add(pricing_element);
				}
				if ( do_export_total ) {
					gross_total_refno = condno;
					price_component = price_entry.Total;
					pricing_element = iCreatePricingElementAbs(condno++, false, "TGRO", price_component);
					pricing_element_list.Add(pricing_element);
				}
				if ( p_cfg.ExportSalesDiscounts ) {
					// Prepare reference number of gross sales price.
					ref_no = do_export_total ? gross_total_refno : gross_single_refno;
					pricing_element_set = iExportSalesDiscounts(ref condno, ref_no, do_export_total);
					pricing_element_list.AddRange(pricing_element_set);
				}
			}
			if ( p_cfg.ExportSalesNetPrice ) {
				price_entry = m_pricing.Sales.NetPrice;
				if ( do_export_single ) {
					price_component = price_entry.Single;
					pricing_element = iCreatePricingElementAbs(condno++, false, "SNET", price_component);
					pricing_element_list.Add(pricing_element);
				}
				if ( do_export_total ) {
					price_component = price_entry.Total;
					pricing_element = iCreatePricingElementAbs(condno++, false, "TNET", price_component);
					pricing_element_list.Add(pricing_element);
				}
				// VAT is written only inside the sales net branch. Its tax code is fixed at 1, and
				// it uses total values whenever totals are exported.
				if ( p_cfg.ExportVAT ) {
					vat_info = m_pricing.VAT;
					pricing_element = iCreatePricingElementTax(condno++, false, "TTAX", 1, vat_info, do_export_total);
					pricing_element_list.Add(pricing_element);
				}
			}
			m_log.Trace("Leave.");
			return pricing_element_list.ToArray();
		}

		/// <summary>
		/// Incremental discounts form a chain: the first refers to the gross condition and each
		/// later one to the discount just before it. Gross-relative discounts all refer to the
		/// gross condition. Example: gross ref 2, condno 3, two incremental and one gross-relative
		/// discount give 3→2, 4→3 and 5→2, leaving condno at 6.
		/// </summary>
		private XmlElement[] iExportPurchaseDiscounts(ref int p_condno, int p_grosspurch_refno, bool p_exptotal) {
			m_log.Trace("Enter.");
			// variables
			XmlElement pricing_element;
			List<XmlElement> pcl_elements_list;
			tmpDiscountSubTotal[] sub_total_set;
			tmpDiscountSubTotal sub_total;
			int ref_no;
			string warn_msg;
			// code
			pcl_elements_list = new List<XmlElement>();
			// With more than one sub total nothing is exported and condno is not advanced; only a
			// warning goes to the export document log.
			if ( iIsPurchaseDiscountExportPossible() ) {
				sub_total_set = m_pricing.Purchase.DiscountSubTotalList;
				for (int i = 0; i < sub_total_set.Length; i++) {
					// The chain restarts at the gross condition for each sub total.
					ref_no = p_grosspurch_refno;
					sub_total = sub_total_set[i];
					foreach (tmpRelDiscount reldcnt in sub_total.IncrementalDiscountList) {
						pricing_element = iCreatePricingElementRelAbs(p_condno, ref_no, true, reldcnt, p_exptotal);
						pcl_elements_list.Add(pricing_element);
						// give the price "a new home"
						ref_no = p_condno++;
					}
					foreach (tmpRelDiscount reldcnt in sub_total.GrossRelativeDiscountList) {
						pricing_element = iCreatePricingElementRelAbs(p_condno, p_grosspurch_refno, true, reldcnt, p_exptotal);
						p_condno++;
						pcl_elements_list.Add(pricing_element);
					}
				}
			} else {
				// Unlike the sales branch, this message is built inline here and carries no
				// class-name prefix.
				warn_msg  = "For article \"{0}\" at position {1} the export of purchase discounts is ";
				warn_msg += "not possible, due to restrictions of the OEX-ORDERS 1.x specification.";
				warn_msg = string.Format(warn_msg, m_article.ArticleNumber.BaseArticleNumber, m_position.PositionNumber);
				m_oexprops.ExportContext.OexDocLog.WarnMsg(warn_msg);
			}
			m_log.Trace("Leave.");
			// return
			return pcl_elements_list.ToArray();
		}

		private bool iIsPurchaseDiscountExportPossible() {
			m_log.Trace("Enter.");
			// An empty sub total list also passes, producing no discount elements.
			bool result = (m_pricing.Purchase.DiscountSubTotalList.Length <= 1);
			m_log.Trace("Leave.");
			return result;
		}

		/// <summary>
		/// Mirrors iExportPurchaseDiscounts, but marks the elements with area "S" and builds its
		/// warning from a resource string.
		/// </summary>
		private XmlElement[] iExportSalesDiscounts(ref int p_condno, int p_grosssales_refno, bool p_exptotal) {
			m_log.Trace("Enter.");
			// variables
			XmlElement pricing_element;
			List<XmlElement> pcl_element_list;
			tmpDiscountSubTotal[] sub_total_set;
			tmpDiscountSubTotal sub_total;
			int ref_no;
			string warn_msg_tail;
			string warn_msg;
			// code
			pcl_element_list = new List<XmlElement>();
			if ( iIsSalesDiscountExportPossible() ) {
				sub_total_set = m_pricing.Sales.DiscountSubTotalList;
				for (int i = 0; i < sub_total_set.Length; i++) {
					ref_no = p_grosssales_refno;
					sub_total = sub_total_set[i];
					foreach (tmpRelDiscount reldcnt in sub_total.IncrementalDiscountList) {
						pricing_element = iCreatePricingElementRelAbs(p_condno, ref_no, false, reldcnt, p_exptotal);
						pcl_element_list.Add(pricing_element);
						// give the price "a new home"
						ref_no = p_condno++;
					}
					foreach (tmpRelDiscount reldcnt in sub_total.GrossRelativeDiscountList) {
						pricing_element = iCreatePricingElementRelAbs(p_condno, p_grosssales_refno, false, reldcnt, p_exptotal);
						p_condno++;
						pcl_element_list.Add(pricing_element);
					}
				}
			} else {
				warn_msg_tail = m_position.PositionNumber;
				warn_msg = Properties.Resources.itmPricing_WarnMsgDiscExpImpossible;
				warn_msg = string.Format(warn_msg, m_article.ArticleNumber.BaseArticleNumber, warn_msg_tail);
				warn_msg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + warn_msg;
				m_oexprops.ExportContext.OexDocLog.WarnMsg(warn_msg);
			}
			m_log.Trace("Leave.");
			// return
			return pcl_element_list.ToArray();
		}

		private bool iIsSalesDiscountExportPossible() {
			m_log.Trace("Enter.");
			bool result = (m_pricing.Sales.DiscountSubTotalList.Length <= 1);
			m_log.Trace("Leave.");
			return result;
		}

		/// <summary>
		/// Writes one relative discount or markup. aCondRef links it to the condition it is
		/// computed from, and value and rate come from the single or total part as chosen by
		/// p_usetotal.
		/// </summary>
		private XmlElement iCreatePricingElementRelAbs(int p_condno, int p_refcondno, bool p_ispurchase, tmpRelDiscount p_reldcnt, bool p_usetotal) {
			m_log.Trace("Enter.");
			// variables
			XmlComment comment;
			XmlElement conditiontype, parent;
			decimal value, percentage;
			string typestr, signstr;
			// code
			// Check whether it is a markup (percentage < 0) or a discount (percentage > 0).
			value = p_usetotal ? p_reldcnt.Total.Value : p_reldcnt.Single.Value;
			percentage = p_reldcnt.Percentage;
			// A negative percentage is treated as a markup, SURI with sign "+". Value and
			// percentage are multiplied by -1, so a percentage of -5 is written as 5. Zero or
			// positive percentages become DISI with sign "-".
			if ( decimal.Zero > percentage ) {
				signstr = "+";
				typestr = "SURI";
				// convert into decimal sign = "-"
				value *= decimal.MinusOne;
				percentage *= decimal.MinusOne;
			} else {
				signstr = "-";
				typestr = "DISI";
			}
			// Create the element as wrapper of the discount, ...
			parent = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME);
			parent.SetAttribute("aCondNo", p_condno.ToString());
			// ... the condition sign,
			conditiontype = Helper.CreateNewXmlElement(m_xmldoc, "vConditionType", typestr);
			string condarea = p_ispurchase ? "P" : "S";
			conditiontype.SetAttribute("aCondArea", condarea);
			conditiontype.SetAttribute("aCondRef", p_refcondno.ToString());
			conditiontype.SetAttribute("aCondSign", signstr);
			parent.AppendChild(conditiontype);
			// ... the condition name,
			condarea = p_reldcnt.Label;
			conditiontype = Helper.CreateNewXmlElement(m_xmldoc, "vConditionName", condarea);
			// The condition name is not added as an element. Its markup is wrapped in an XML
			// comment, so the label appears in the output only as a comment.
			comment = m_xmldoc.CreateComment(conditiontype.OuterXml);
			parent.AppendChild(comment);
			// ... the condition value, and ...
			condarea = Helper.PriceToString(value);
			conditiontype = Helper.CreateNewXmlElement(m_xmldoc, "vConditionValue", condarea);
			parent.AppendChild(conditiontype);
			// ... the condition rate.
			condarea = Helper.PriceToString(percentage);
			conditiontype = Helper.CreateNewXmlElement(m_xmldoc, "vConditionRate", condarea);
			parent.AppendChild(conditiontype);
			// Optionally add the currency of the pricing element.
			string currstr = m_oexprops.HeaderData.ProjCurrency.ToUpperInvariant();
			condarea = p_usetotal ? p_reldcnt.Total.Currency : p_reldcnt.Single.Currency;
			// The currency is written only when it differs from the project currency, compared
			// without regard to case. Here it keeps its original casing, while
			// iCreatePricingElementAbs writes it upper-cased.
			if ( condarea.ToUpperInvariant() != currstr ) {
				conditiontype = Helper.CreateNewXmlElement(m_xmldoc, "vCondCurrency", condarea);
				parent.AppendChild(conditiontype);
			}
			m_log.Trace("Leave.");
			// return
			return parent;
		}

		/// <summary>
		/// Writes an absolute price such as SGRO or TNET, with no aCondRef, aCondSign or rate.
		/// </summary>
		private XmlElement iCreatePricingElementAbs(int p_condno, bool p_ispurchase, string p_typestr, tmpPriceComponent p_pc) {
			m_log.Trace("Enter.");
			// variables
			XmlElement parent;
			XmlElement conditiontype;
			// code
			// Create the element as wrapper of the price, ...
			parent = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME);
			parent.SetAttribute("aCondNo", p_condno.ToString());
			// ... the condition sign and ...
			conditiontype = Helper.CreateNewXmlElement(m_xmldoc, "vConditionType", p_typestr);
			string condarea = p_ispurchase ? "P" : "S";
			conditiontype.SetAttribute("aCondArea", condarea);
			parent.AppendChild(conditiontype);
			// ... the condition value.
			condarea = Helper.PriceToString(p_pc.Value);
			conditiontype = Helper.CreateNewXmlElement(m_xmldoc, "vConditionValue", condarea);
			parent.AppendChild(conditiontype);
			// Optionally add the currency of the pricing element.
			string currstr = m_oexprops.HeaderData.ProjCurrency.ToUpperInvariant();
			// Upper-cased before the comparison, so the emitted vCondCurrency is also upper-case.
			condarea = p_pc.Currency.ToUpperInvariant();
			if ( condarea != currstr ) {
				conditiontype = Helper.CreateNewXmlElement(m_xmldoc, "vCondCurrency", condarea);
				parent.AppendChild(conditiontype);
			}
			m_log.Trace("Leave.");
			// return
			return parent;
		}

		/// <summary>
		/// Writes the tax condition with an aTaxCode attribute. p_usetotal only chooses which value
		/// and currency are used; the rate is always the VAT percentage.
		/// </summary>
		private XmlElement iCreatePricingElementTax(int p_condno, bool p_ispurchase, string p_typestr, int p_taxcode, tmpVAT p_vat, bool p_usetotal) {
			m_log.Trace("Enter.");
			// variables
			XmlElement parent;
			XmlElement conditiontype;
			// code
			// Create the element as wrapper of the all information, ...
			parent = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME);
			parent.SetAttribute("aCondNo", p_condno.ToString());
			// ... the condition sign and ...
			conditiontype = Helper.CreateNewXmlElement(m_xmldoc, "vConditionType", p_typestr);
			string condarea = p_ispurchase ? "P" : "S";
			conditiontype.SetAttribute("aCondArea", condarea);
			conditiontype.SetAttribute("aTaxCode", p_taxcode.ToString());
			parent.AppendChild(conditiontype);
			// ... the condition value and ...
			condarea = Helper.PriceToString((p_usetotal) ? p_vat.Total.Value : p_vat.Single.Value);
			conditiontype = Helper.CreateNewXmlElement(m_xmldoc, "vConditionValue", condarea);
			parent.AppendChild(conditiontype);
			// ... the condition rate.
			condarea = Helper.PriceToString(p_vat.Percentage);
			conditiontype = Helper.CreateNewXmlElement(m_xmldoc, "vConditionRate", condarea);
			parent.AppendChild(conditiontype);
			// Optionally add the currency of the pricing element.
			string currstr = m_oexprops.HeaderData.ProjCurrency.ToUpperInvariant();
			condarea = p_usetotal ? p_vat.Total.Currency : p_vat.Single.Currency;
			if ( condarea.ToUpperInvariant() != currstr ) {
				conditiontype = Helper.CreateNewXmlElement(m_xmldoc, "vCondCurrency", condarea);
				parent.AppendChild(conditiontype);
			}
			m_log.Trace("Leave.");
			// return
			return parent;
		}
	}
}
