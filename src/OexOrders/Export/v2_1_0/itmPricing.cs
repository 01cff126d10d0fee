using System;
using System.Xml;
using NLog;
using RenraDex.OexOrders.Config;
using RenraDex.OexOrders.PositionData;
using RenraDex.OexOrders.Pricing;



namespace RenraDex.OexOrders.Export.v2_1_0 {
	/// <summary>
	/// Summary description for itmPricing.
	/// </summary>
	internal abstract class itmPricing {
		#region data
		protected const string c_CLASSNAME = "itmPricing";
		protected readonly static Logger m_log;

        // tag contents
		protected readonly OexProperties m_oexprops;
        protected readonly XmlDocument m_xmldoc;
		#endregion data



		#region impl. ctor

		/// <summary>
		/// Static ctor. Used for initialize class members.
		/// </summary>
		static itmPricing() {
			m_log = Logging.OexNLogManager.LogFactory.GetCurrentClassLogger();
		}

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="p_xmldoc">xml document to generate elements</param>
        /// <param name="p_oexprops">OEX file properties</param>
        public itmPricing(XmlDocument p_xmldoc, OexProperties p_oexprops) {
			m_log.Trace("Enter.");

			m_xmldoc = p_xmldoc;

			m_oexprops = p_oexprops;

			m_log.Trace("Leave.");
		}

		#endregion impl. ctor


		#region xml creation procedures

		/// <summary>
        /// XML represenation
        /// </summary>
        /// <param name="p_cfg">current config. must be valid</param>
        /// <returns>xml elements</returns>
        public abstract XmlElement[] GetXmlRepresentation(ItemPricingConfig p_cfg);


		#region != APC order
		/// <summary>
		/// Create a relative/absolute pricing element.
		/// </summary>
		/// <param name="p_condno"></param>
		/// <param name="p_refcondno"></param>
		/// <param name="p_ispurchase"></param>
		/// <param name="p_reldcnt">the discount or surcharge</param>
		/// <param name="p_usetotal">if true, uses p_reldcnt.Total, else Single</param>
		/// <returns></returns>
		protected XmlElement xCreatePricingElementRelAbs(int p_condno, int p_refcondno, bool p_ispurchase, tmpRelDiscount p_reldcnt, bool p_usetotal) {
			m_log.Trace("Enter.");

			// Create condition element
			XmlElement element, spnode;

			element = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);
			element.SetAttribute("aCondNo", p_condno.ToString());

			// discount/surcharge
			// value percentage & sign
			decimal cvalue = p_usetotal ? p_reldcnt.Total.Value : p_reldcnt.Single.Value;
			decimal cprcnt = p_reldcnt.Percentage;
			string condtypeattrval, condtypeattrstr, condtypestr, csign;
			// A negative percentage is a surcharge. Value and rate are made non-negative, and the
			// direction goes in aCondSign. Zero counts as a discount.
			if (decimal.Zero > cprcnt) {
				// SURCHARGE
				csign = "+";
				condtypestr = "SURI";
				
				condtypeattrstr = "aTypeSur";
				condtypeattrval = "S1";

				// change value into positive value
				cvalue *= decimal.MinusOne;
				cprcnt *= decimal.MinusOne;
			} else {
				// DISCOUNT
				csign = "-";
				condtypestr = "DISI";
				
				condtypeattrstr = "aTypeDis";
				condtypeattrval = "D1";
			}

			// condition type
			spnode = Helper.CreateNewXmlElement(m_xmldoc, "vConditionType", condtypestr);

			string tmpstr = (p_ispurchase ? "P" : "S");
			spnode.SetAttribute("aCondArea", tmpstr);
			spnode.SetAttribute("aCondRef", p_refcondno.ToString());

			spnode.SetAttribute(condtypeattrstr, condtypeattrval);
			spnode.SetAttribute("aCondSign", csign);

			element.AppendChild(spnode);

			// condition value
			tmpstr = Helper.PriceToString(cvalue);
			spnode = Helper.CreateNewXmlElement(m_xmldoc, "vConditionValue", tmpstr);
			element.AppendChild(spnode);

			// condition rate
			tmpstr = Helper.PriceToString(cprcnt);
			spnode = Helper.CreateNewXmlElement(m_xmldoc, "vConditionRate", tmpstr);
			element.AppendChild(spnode);


			// conditions currency if value is converted
			string currency = m_oexprops.HeaderData.ProjCurrency.ToUpperInvariant();
			tmpstr = p_usetotal ? p_reldcnt.Total.Currency : p_reldcnt.Single.Currency;
			// The comparison ignores case, but the currency is written as given, not upper-cased
			// as in the plain element.
			if (tmpstr.ToUpperInvariant() != currency) {
				spnode = Helper.CreateNewXmlElement(m_xmldoc, "vCondCurrency", tmpstr);
				element.AppendChild(spnode);
			}

            // Discount Text
            tmpstr = p_reldcnt.Label;
            if (!string.IsNullOrEmpty(tmpstr)) {
                spnode = Helper.CreateNewXmlElement(m_xmldoc, "vConditionText", tmpstr);
                element.AppendChild(spnode);
            }


			m_log.Trace("Leave.");

			return element;
		}


		/// <summary>
		/// Create a plain pricing element not using absolute/relative values.
		/// </summary>
		/// <param name="p_condno"></param>
		/// <param name="p_ispurchase"></param>
		/// <param name="p_typestr"></param>
		/// <param name="p_pc"></param>
		/// <returns></returns>
		protected XmlElement xCreatePricingElementAbs(int p_condno, bool p_ispurchase, string p_typestr, tmpPriceComponent p_pc) {
			m_log.Trace("Enter.");

			// Create condition element
			XmlElement element, spnode;

			element = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);
			element.SetAttribute("aCondNo", p_condno.ToString());

			// condition type
			spnode = Helper.CreateNewXmlElement(m_xmldoc, "vConditionType", p_typestr);

			string tmpstr = (p_ispurchase ? "P" : "S");
			spnode.SetAttribute("aCondArea", tmpstr);

			element.AppendChild(spnode);

			// condition value
			tmpstr = Helper.PriceToString(p_pc.Value);
			spnode = Helper.CreateNewXmlElement(m_xmldoc, "vConditionValue", tmpstr);
			element.AppendChild(spnode);

			// conditions currency if value is converted
			string currency = m_oexprops.HeaderData.ProjCurrency.ToUpperInvariant();
			tmpstr = p_pc.Currency.ToUpperInvariant();
			if (tmpstr != currency) {
				spnode = Helper.CreateNewXmlElement(m_xmldoc, "vCondCurrency", tmpstr);
				element.AppendChild(spnode);
			}


			m_log.Trace("Leave.");

			return element;
		}
		#endregion != APC order



		/// <summary>
		/// Create pricing xml element for tax
		/// </summary>
		/// <param name="p_condno"></param>
		/// <param name="p_ispurchase"></param>
		/// <param name="p_typestr"></param>
		/// <param name="p_taxcode"></param>
		/// <param name="p_vat"></param>
		/// <param name="p_usetotal"></param>
		/// <returns></returns>
		protected XmlElement xCreatePricingElementTax(int p_condno, bool p_ispurchase, string p_typestr, int p_taxcode, tmpVAT p_vat, bool p_usetotal) {
			m_log.Trace("Enter.");

			// Create condition element
			XmlElement element, spnode;

			element = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);
			element.SetAttribute("aCondNo", p_condno.ToString());

			// condition type
			spnode = Helper.CreateNewXmlElement(m_xmldoc, "vConditionType", p_typestr);

			string tmpstr = (p_ispurchase ? "P" : "S");
			spnode.SetAttribute("aCondArea", tmpstr);
			spnode.SetAttribute("aTaxCode", p_taxcode.ToString());

			element.AppendChild(spnode);

			// condition value
			tmpstr = Helper.PriceToString(p_usetotal ? p_vat.Total.Value : p_vat.Single.Value);
			spnode = Helper.CreateNewXmlElement(m_xmldoc, "vConditionValue", tmpstr);
			element.AppendChild(spnode);

			// condition rate
			tmpstr = Helper.PriceToString(p_vat.Percentage);
			spnode = Helper.CreateNewXmlElement(m_xmldoc, "vConditionRate", tmpstr);
			element.AppendChild(spnode);


			// conditions currency if value is converted
			string currency = m_oexprops.HeaderData.ProjCurrency.ToUpperInvariant();
			tmpstr = p_usetotal ? p_vat.Total.Currency : p_vat.Single.Currency;
			// Currency is added only when it differs from the project currency, ignoring case.
			if (tmpstr.ToUpperInvariant() != currency) {
				spnode = Helper.CreateNewXmlElement(m_xmldoc, "vCondCurrency", tmpstr);
				element.AppendChild(spnode);
			}


			m_log.Trace("Leave.");

			return element;
		}

		#endregion
	}
}
