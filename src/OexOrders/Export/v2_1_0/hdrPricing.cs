using System;
using System.Collections.Generic;
using System.Xml;

using NLog;

using RenraDex.OexOrders.Config;
using RenraDex.OexOrders.HeaderData;
using RenraDex.OexOrders.Pricing;



namespace RenraDex.OexOrders.Export.v2_1_0 {
	/// <summary>
	/// Summary description for hdrPricing.
	/// </summary>
	internal class hdrPricing {
		// class name, for messages
		private const string c_CLASSNAME = "hdrPricing";
		// logging
		private readonly static Logger m_log;


		// members
		private tmpHeaderData m_headerdata;
		private tmpHeaderPricing m_pricing;
		private OexProperties m_oexprops;
		private XmlDocument m_xmldoc;


		#region impl. ctor

		/// <summary>
		/// Static ctor. Used for initialize class members.
		/// </summary>
		static hdrPricing() {
			m_log = Logging.OexNLogManager.LogFactory.GetCurrentClassLogger();
		}


        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="p_xmldoc">xml document to work on</param>
        /// <param name="p_oexprops">OEX properties</param>
		public hdrPricing(XmlDocument p_xmldoc, OexProperties p_oexprops) {
			m_log.Trace("Enter.");

			// parameters
			m_xmldoc = p_xmldoc;
			m_oexprops = p_oexprops;

			// own
			m_headerdata = p_oexprops.HeaderData;
			m_pricing   = m_headerdata.ProjPricing;

			m_log.Trace("Leave.");
		}

		#endregion



        /// <summary>
        /// Entry point for the header pricing conditions. A changed config is validated before any
        /// element is built, so a config that fails validation stops the export before output
        /// exists.
        /// </summary>
        public XmlElement[] GetXmlRepresentation(HeaderPricingConfig p_cfg) {
			m_log.Trace("Enter.");
			
			if (p_cfg == null) { throw new ArgumentNullException("p_cfg"); }
			// ensure changes are valid
			if (p_cfg.Changed) { p_cfg.Validate(); }

			XmlElement[] retval = this.iGetXmlRepresentation(p_cfg);

			m_log.Trace("Leave.");
			return retval;
		}
		/// <summary>
		/// Conditions are numbered consecutively from 1 in the order they are added. A skipped
		/// condition takes no number, so later numbers shift down. For example, with purchase
		/// prices off, sales gross gets 1 and sales net gets 2.
		/// </summary>
		private XmlElement[] iGetXmlRepresentation(HeaderPricingConfig p_cfg) {
			m_log.Trace("Enter.");

			// created data
			List<XmlElement> pricets = new List<XmlElement>();
            XmlElement pricetag;
            XmlElement[] hdiscounttags;
            tmpPriceComponent prccmpnt;

            const int condstart = 1;
            int condno = condstart;
			// -1 marks a reference condition that was not exported. The discount check below
			// refuses the export when a needed reference is still -1.
			int refno_ic_sgross   = -1;
			int refno_ic_snet     = -1;

			// mandatory element. The same put every client in there..
            if (p_cfg.ExportPurchaseGrossPrice) {   // hdrPricing - MATLGRO
				prccmpnt = m_pricing.PurchaseGrossPrice;
                pricetag = iCreatePricingElementAbs(condno++, true, "TGRO", prccmpnt);
                pricets.Add(pricetag);
            }
            if (p_cfg.ExportPurchaseNetPrice) {     // hdrPricing - MATLNET
				prccmpnt = m_pricing.PurchaseNetPrice;
                pricetag = iCreatePricingElementAbs(condno++, true, "TNET", prccmpnt);
                pricets.Add(pricetag);
			}
            if (p_cfg.ExportSalesGrossPrice) {     // hdrPricing - MATSGRO
                // The number is captured before the post-increment, so discounts refer to this
                // exact condition.
                refno_ic_sgross = condno;
                prccmpnt = m_pricing.SalesGrossPrice;
                pricetag = iCreatePricingElementAbs(condno++, false, "TGRO", prccmpnt);
                pricets.Add(pricetag);
            }
            if (p_cfg.ExportSalesNetPrice) {       // hdrPricing - MATSNET
                // Sales net serves both as the reference for gross-relative discounts and as the
                // start of the incremental discount chain.
                refno_ic_snet  = condno;
                prccmpnt = m_pricing.SalesNetPrice;
                pricetag = iCreatePricingElementAbs(condno++, false, "TNET", prccmpnt);
                pricets.Add(pricetag);
            }
            if (p_cfg.ExportHeaderDiscounts) {
                // Discounts are skipped as a whole, not partly exported, when a referenced sales
                // price is not in the output.
                if (iIsHeaderDiscountExportPossible_WithCurrentConfig(p_cfg)) {
                    hdiscounttags = iExportHeaderDiscounts(ref condno, refno_ic_sgross, refno_ic_snet, refno_ic_snet);
					pricets.AddRange(hdiscounttags);
                } else {
					const string thisme = "Can not export header discounts due to missing reference value(s).";
					m_oexprops.ExportContext.OexDocLog.WarnMsg(thisme);
                }
            }

			// Header total net comes after the discounts so its number follows theirs.
			if (p_cfg.ExportHeaderNetPrice) {		// hdrPricing - MATNET - Header total net price
				prccmpnt = m_pricing.HeaderTotalNetPrice;
				pricetag = iCreatePricingElementAbs(condno++, false, "TNEH", prccmpnt);
				pricets.Add(pricetag);
			}


			m_log.Trace("Leave.");
            return pricets.ToArray();
		}

		/// <summary>
		/// Check if sales header discounts are referenced
		/// </summary>
		/// <param name="p_dstlist">discount sub total list</param>
		/// <returns>true if yes, else false</returns>
		private bool iExistRefsToSalesTotalPrice(tmpDiscountSubTotal[] p_dstlist) {
			// Counts the sales-total-relative discounts over all sub total lists. An empty list
			// gives false.
			int retval = 0;

			foreach (tmpDiscountSubTotal dst in p_dstlist) { retval += dst.SalesTotalRelativeDiscountList.Length; }

			return (retval > 0);
		}
		/// <summary>
		/// Check if there are gross relative discounts.
		/// </summary>
		/// <param name="p_dstlist">discount sub total list</param>
		/// <returns>true if yes, else false</returns>
		private bool iExistRefsToGrossRelativePrice(tmpDiscountSubTotal[] p_dstlist) {
			// Only the first sub total list's incremental discounts count here. Later lists chain
			// onto the preceding subtotal condition, not onto sales net.
			int inccount = 0;
			int grscount = 0;

			// if there are more than 0
			if (p_dstlist.Length != 0) {
				// incremental discounts of the first sub total list
				tmpDiscountSubTotal dst = p_dstlist[0];
				inccount += dst.IncrementalDiscountList.Length;
			}
			// all other discounts
			foreach (tmpDiscountSubTotal dst in p_dstlist) {
				grscount += dst.GrossRelativeDiscountList.Length;
			}

			return ((inccount > 0) || (grscount > 0));
		}

		/// <summary>
		/// Check if exporting header discounts is possible with the current configuration.
		/// </summary>
		/// <param name="p_cfg">current configuration</param>
		/// <returns>true, if possible, else false</returns>
		private bool iIsHeaderDiscountExportPossible_WithCurrentConfig(HeaderPricingConfig p_cfg) {
			m_log.Trace("Enter.");

			// check references
			bool missingref_sgross  = iExistRefsToSalesTotalPrice(m_pricing.HeaderDiscountSubTotalList);
			// A reference is only an error when discounts need it and the config leaves the
			// referenced price out.
			if (missingref_sgross) { missingref_sgross = !p_cfg.ExportSalesGrossPrice; }

			bool missingref_snet = iExistRefsToGrossRelativePrice(m_pricing.HeaderDiscountSubTotalList);
			if (missingref_snet) { missingref_snet = !p_cfg.ExportSalesNetPrice; }
			
			// result value
			bool retval = !(missingref_sgross || missingref_snet);

			m_log.Trace("Leave.");
			return retval;
		}

		/// <summary>
		/// Export document header discounts as sales prices.
		/// </summary>
		/// <param name="p_condno">condition number</param>
		/// <param name="refno_sgross">condition reference sales gross</param>
		/// <param name="refno_snet">condition reference sales net</param>
		/// <param name="refno_incr">incremental reference</param>
		/// <returns>list of xml elements</returns>
		private XmlElement[] iExportHeaderDiscounts(ref int p_condno, int refno_sgross, int refno_snet, int refno_incr) {
			m_log.Trace("Enter.");

			// dataholder
			XmlElement dt;
			List<XmlElement> lst;
			// source
			tmpDiscountSubTotal[] dstlist;
			tmpDiscountSubTotal dst;
			int refindex;

			// result value
			lst = new List<XmlElement>();

			// get data
			dstlist = m_pricing.HeaderDiscountSubTotalList;
			

			// usefull data
			
			// start with incremental ref value
			int refno = refno_incr;
			// are there more than one sub total lists?
			bool writesubtotals = (dstlist.Length > 1);
			// export
			for (int i = 0; i < dstlist.Length; i++) {
				// current sub total list
				dst = dstlist[i];
				
				// incremental discounts
				refindex = refno;
				
				foreach (tmpRelDiscount dc in dst.IncrementalDiscountList) {
					dt = iCreatePricingElementRelAbs(p_condno, refindex, false, dc);
					lst.Add(dt);
					// update index
					refindex = p_condno++;
				}
				
				// discounts referring to sales total price
				foreach (tmpRelDiscount dc in dst.SalesTotalRelativeDiscountList) {
					// All of these refer directly to sales gross, not to the chain.
					dt = iCreatePricingElementRelAbs(p_condno, refno_sgross, false, dc);
					p_condno++;
					lst.Add(dt);
				}
				
				// discounts referring to gross relative price
				foreach (tmpRelDiscount dc in dst.GrossRelativeDiscountList) {
					// All of these refer to sales net, even in later sub total lists.
					dt = iCreatePricingElementRelAbs(p_condno, refno_snet, false, dc);
					p_condno++;
					lst.Add(dt);
				}
			
				// if there are more sub total lists and this isnt the last one this have to be done
				if (writesubtotals && ((i + 1) < dstlist.Length)) {
					// subtotal tag
					refindex = p_condno++;
					refno = refindex;
					dt = iCreatePricingElementAbs(refindex, false, "SUBH", dst.SubTotal.Single);
					lst.Add(dt);
				}
			
			}


			m_log.Trace("Leave.");
			return lst.ToArray();
		}

		/// <summary>
		/// Builds a plain value condition. aCondArea is P for purchase and S for sales.
		/// </summary>
		private XmlElement iCreatePricingElementAbs(int p_condno, bool p_ispurchase, string p_typestr, tmpPriceComponent p_pc) {
			// Create condition element
			XmlElement element, spnode;

			element = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);
			element.SetAttribute("aCondNo", p_condno.ToString());

			// condition type
			spnode = Helper.CreateNewXmlElement(m_xmldoc, "vConditionType", p_typestr);

			spnode.SetAttribute("aCondArea", (p_ispurchase ? "P" : "S"));

			element.AppendChild(spnode);

			// condition value
			string tmpstr = Helper.PriceToString(p_pc.Value);
			spnode = Helper.CreateNewXmlElement(m_xmldoc, "vConditionValue", tmpstr);
			element.AppendChild(spnode);


			// conditions currency if value is converted
			tmpstr = p_pc.Currency.ToUpperInvariant();
			string currency = m_oexprops.HeaderData.ProjCurrency.ToUpperInvariant();
			// Currency is emitted only when it differs from the project currency, compared
			// case-insensitively. The emitted code is upper-cased.
			if (tmpstr != currency) {
				spnode = Helper.CreateNewXmlElement(m_xmldoc, "vCondCurrency", tmpstr);
				element.AppendChild(spnode);
			}

			return element;
		}

		private XmlElement iCreatePricingElementRelAbs(int p_condno, int p_refcondno, bool p_ispurchase, tmpRelDiscount p_reldcnt) {

			XmlElement element, spnode;

			// discount/surcharge
			// value percentage & sign
			decimal cvalue = p_reldcnt.Single.Value;
			decimal cprcnt = p_reldcnt.Percentage;
			string condtypeattrval, condtypeattrstr, condtypestr ,csign;
			// A negative percentage means surcharge. Rate and value are both negated, so the XML
			// always carries a non-negative rate, and the direction goes in aCondSign. A zero
			// percentage is written as a discount.
			if (decimal.Zero > cprcnt) {
				// SURCHARGE
				csign = "+";
				condtypestr = "SURH";
				
				condtypeattrstr = "aTypeSur";
				condtypeattrval = "S1";

				// change value into positive value
				cprcnt *= decimal.MinusOne;
				cvalue *= decimal.MinusOne;
			} else {
				// DISCOUNT
				csign = "-";
				condtypestr = "DISH";
				
				condtypeattrstr = "aTypeDis";
				condtypeattrval = "D1";
			}

			// Create condition element
			element = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);
			element.SetAttribute("aCondNo", p_condno.ToString());

			// condition type
			spnode = Helper.CreateNewXmlElement(m_xmldoc, "vConditionType", condtypestr);

			spnode.SetAttribute("aCondArea", (p_ispurchase ? "P" : "S"));
			spnode.SetAttribute("aCondRef", p_refcondno.ToString());

			spnode.SetAttribute(condtypeattrstr, condtypeattrval);
			spnode.SetAttribute("aCondSign", csign);

			element.AppendChild(spnode);

			// condition value
			string tmpstr = Helper.PriceToString(cvalue);
			spnode = Helper.CreateNewXmlElement(m_xmldoc, "vConditionValue", tmpstr);
			element.AppendChild(spnode);

			// condition rate
			tmpstr = Helper.PriceToString(cprcnt);
			spnode = Helper.CreateNewXmlElement(m_xmldoc, "vConditionRate", tmpstr);
			element.AppendChild(spnode);


			// conditions currency if value is converted
			string currency = m_oexprops.HeaderData.ProjCurrency.ToUpperInvariant();
			tmpstr = p_reldcnt.Single.Currency.ToUpperInvariant();
			if (tmpstr != currency) {
				spnode = Helper.CreateNewXmlElement(m_xmldoc, "vCondCurrency", tmpstr);
				element.AppendChild(spnode);
			}

            // Header Discount Text
            tmpstr = p_reldcnt.Label;
            // The text element is left out for null or empty labels.
            if (!string.IsNullOrEmpty(tmpstr)) {
                spnode = Helper.CreateNewXmlElement(m_xmldoc, "vConditionText", tmpstr);
                element.AppendChild(spnode);
            }

			return element;
		}

	}
}
