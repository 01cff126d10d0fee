/*
 * Builds XML elements of the OeX 2.1 order format: header date/time, document number,
 * organisational data, pricing conditions and references, plus item configuration and item
 * organisational data. Each class is given the target XmlDocument (and, except itmOrgData, the
 * export properties) in its constructor, creates nodes through Helper.CreateNewXmlElement in that
 * document, and returns them unattached for the caller to insert. Empty mandatory values are
 * logged as warnings to the export document log and NLog, and the element is still written. Enum
 * values without a mapping throw ArgumentException before any node is built. hdrPricing numbers
 * its conditions in one running sequence, and itmConfiguration delegates each option's text to
 * itmConfigText.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Xml;

using RenraDex.Logging;
using RenraDex.OexOrders.HeaderData;
using RenraDex.OexOrders.PositionData;
using RenraDex.OexOrders.Pricing;
using RenraDex.Properties;


namespace RenraDex.OexOrders.Export.v2_1_0_plus
{
    #region hdrDateTime

    /// <summary>
    /// Represents element hdrDateTime of the OeX Standard 2.1
    /// </summary>
    internal class hdrDateTime
    {
        #region ctor

        /// <summary />
        /// <param name="p_xmldoc" />
        /// <param name="p_oexprops" />
        public hdrDateTime(XmlDocument p_xmldoc, OexProperties p_oexprops)
        {
            // The constructor only stores its arguments and checks neither for null; any problem
            // shows up later, when GetXmlRepresentation uses them.
            m_log.Trace("Enter.");

            // Every element is later created by this document, so the caller can append the
            // results to it directly; a node created by a different XmlDocument would have to be
            // imported first.
            m_xmldoc = p_xmldoc;
            m_oexprops = p_oexprops;

            m_log.Trace("Leave.");
        }

        #endregion ctor

        #region methods

        /// <summary />
        /// <param name="p_type"></param>
        /// <param name="p_fmt"></param>
        /// <param name="p_dt"></param>
        public XmlElement GetXmlRepresentation(Type p_type, Format p_fmt, DateTime p_dt)
        {
            // Builds one hdrDateTime element. The date, time, zone and format strings are prepared
            // first, then the type decides the vDateTimeType mnemonic and whether a time survives.
            // The children are appended in a fixed order: type, zone, date with its format
            // attribute, then the optional time.
            m_log.Trace("Enter.");

            XmlElement chldelem, elemtoreturn;
            string     datetypestr;

            string datestr, timestr, fmtstr, tzonestr;
            // The strings are prepared before the type is checked, so for an unknown type this
            // work is done and then discarded by the exception below.
            iPrepareDateAndTimeStringComponents(p_dt, p_fmt, out datestr, out timestr, out tzonestr, out fmtstr);

            switch (p_type)
            {
                case Type.DOC_DocumentCreation:
                    datetypestr = "DOC";
                    break;
                // Requested and latest delivery dates never carry a time, even when DayAndTime is
                // asked for; only DOC keeps the time produced for that format.
                case Type.CRD_RequestedDelivery:
                    datetypestr = "CRD";
                    timestr = null;  // Set to null due to OeX Standard.
                    break;
                case Type.LPD_LatestPossibleDelivery:
                    datetypestr = "LPD";
                    timestr = null;  // Set to null due to OeX Standard.
                    break;
                // An enum value added later without a case here ends the export with an
                // ArgumentException, not a warning.
                default:
                    throw new ArgumentException(
                        string.Format(Properties.Resources.Generic_ExMsgUnknownEnumValue, p_type.ToString()),
                        "p_type");
            }

            // Create ' hdrDateTime' element
            elemtoreturn = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);

            // Create and append ' hdrDateTime.vDateTimeType' element
            chldelem = Helper.CreateNewXmlElement(m_xmldoc, "vDateTimeType", datetypestr);
            elemtoreturn.AppendChild(chldelem);

            // Create and append child element 'hdrDateTime.vTimeZone'
            chldelem = Helper.CreateNewXmlElement(m_xmldoc, "vTimeZone", tzonestr);
            elemtoreturn.AppendChild(chldelem);

            // Create and append 'hdrDateTime.vDateValue' element
            chldelem = Helper.CreateNewXmlElement(m_xmldoc, "vDateValue", datestr);
            // aDateFormat is "D" for the yyyyMMdd layout or "W" for the year-week layout, so a
            // reader knows how to parse vDateValue.
            chldelem.SetAttribute("aDateFormat", fmtstr);
            elemtoreturn.AppendChild(chldelem);

            // Create 'hdrDateTime.vTimeValue' element
            if (!string.IsNullOrEmpty(timestr))
            {
                chldelem = Helper.CreateNewXmlElement(m_xmldoc, "vTimeValue", timestr);
                elemtoreturn.AppendChild(chldelem);
            }

            m_log.Trace("Leave.");

            return elemtoreturn;
        }

        #endregion methods

        #region auxiliary methods

        /// <summary />
        private void iPrepareDateAndTimeStringComponents(
            DateTime p_dt, Format p_fmt, out string p_date, out string p_time, out string p_tzone, out string p_format)
        {
            // The zone string is computed for both formats, so even a week value carries a
            // vTimeZone offset.
            p_tzone = iRetrieveTimeZoneString(p_dt);

            // Any Format other than DayAndTime takes the week branch.
            if (Format.DayAndTime == p_fmt)
            {
                // The date is eight digits: four for the year, then two each for month and day.
                // The time is six digits; for example 14:07:09 gives "140709".
                p_date = p_dt.ToString(c_FORMAT_STR_DATE);
                p_time = p_dt.ToString(c_FORMAT_STR_TIME);
                p_format = "D";
            }
            else
            {
                // The week branch sets the format to "W" and leaves the time null, so even a DOC
                // date in Week format has no vTimeValue.
                p_date   = iConvertToISOWeekNumber(p_dt);
                p_time   = null;        // No time value for DateFormat=Week
                p_format = "W";
            }
        }

        /// <summary />
        private string iRetrieveTimeZoneString(DateTime p_dt)
        {
            // The offset is the local machine's zone at the given moment, so a daylight-saving
            // offset applies only to dates that fall inside it.
            TimeSpan tmspan = TimeZone.CurrentTimeZone.GetUtcOffset(p_dt);
            // Duration() makes the span positive, so the sign is added separately. An offset of
            // minus 5:30 gives "-0530", plus one hour gives "+0100", and a zero offset gives
            // "+0000" because only a negative span gets "-".
            string tz = ((TimeSpan.Zero > tmspan) ? "-" : "+") +
                        tmspan.Duration().Hours.ToString("00") +
                        tmspan.Duration().Minutes.ToString("00");

            return tz;
        }

        /// <summary />
        private string iConvertToISOWeekNumber(DateTime p_dt)
        {
            int weeknum, year;
            // The year written out comes from the same helper call as the week number, not from
            // p_dt.Year, so the two digit groups always describe one week.
            Helper.GetIsoWeek(p_dt, out weeknum, out year);

            // The year is written as four digits and then the week as two. Example: week 7 of 2024
            // gives "202407".
            return year.ToString("0000") + weeknum.ToString("00");
        }

        #endregion auxiliary methods

        #region aux nested enums

        /// <summary>
        /// Indicating the type of the date and time - element' hdrDateTime.vDateTimeType'.
        /// </summary>
        internal enum Type
        {
            /// <summary>
            /// Each member has its own case in GetXmlRepresentation's switch, which maps it to the
            /// three-letter code before the underscore.
            /// </summary>
            DOC_DocumentCreation,
            CRD_RequestedDelivery,
            LPD_LatestPossibleDelivery
        }

        /// <summary>
        /// Indicating the format of the date and time string.
        /// </summary>
        internal enum Format
        {
            DayAndTime,  // Date and time - child element hdrDateTime.vDateValue and optionally hdrDateTime.vTimeValue.
            Week         // Calendar week - child element hdrDateTime.vDateValue
        }

        #endregion aux nested enums

        #region aux fields

        /// <summary />
        private static readonly Logger m_log;

        // Helper fields for cleaner interfaces (avoid too longish parameter lists).
        private OexProperties m_oexprops;

        /// <summary />
        private XmlDocument   m_xmldoc;

        /// <summary />
        private const string c_FORMAT_STR_DATE = "yyyyMMdd";
        /// <summary>
        /// "HH" is the 24-hour clock, so morning and afternoon times stay distinct without an AM/PM
        /// marker.
        /// </summary>
        private const string c_FORMAT_STR_TIME = "HHmmss";

        // Our classname
        private const string c_CLASSNAME = "hdrDateTime";

        #endregion aux fields

        #region ctor/dtor etc
        /// <summary>
        /// The static constructor runs before the first instance is built, so m_log is ready for
        /// the instance constructor's trace calls. One logger is shared by all instances of the
        /// class.
        /// </summary>
        static hdrDateTime()
        {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }
        #endregion  ctor/dtor etc
    } // hdrDateTime 

    #endregion hdrDateTime

    #region hdrDocNo 

    /// <summary>
    /// Represents element 'hdrDocNo' of the OeX Standard 2.1
    /// </summary>
    internal class hdrDocNo
    {
        #region ctor

        /// <summary />
        /// <param name="p_xmldoc" />
        /// <param name="p_oexprops" />
        public hdrDocNo(XmlDocument p_xmldoc, OexProperties p_oexprops)
        {
            m_log.Trace("Enter.");

            m_xmldoc = p_xmldoc;
            m_oexprops = p_oexprops;

            m_log.Trace("Leave.");
        }

        #endregion ctor

        #region methods

        /// <summary />
        public XmlElement GetXmlRepresentation(Type p_type, string p_value)
        {
            // Builds one hdrDocNo element with a vDocNoType child (mnemonic plus context
            // attribute) followed by a vDocNo child holding the value.
            m_log.Trace("Enter.");

            XmlElement chldelem;
            // The mnemonic is resolved before anything is created, so an unknown type throws
            // without leaving a half-built element.
            string mnemonic = iTranslateTypeToMnemonic(p_type);

            XmlElement elemtoreturn = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);

            // Create hdrDocNo.vDocNoType child element
            chldelem = Helper.CreateNewXmlElement(m_xmldoc, "vDocNoType", mnemonic);
            // aDocContext is the fixed value "R" for every document number written here.
            chldelem.SetAttribute("aDocContext", "R");
            elemtoreturn.AppendChild(chldelem);

            {
                // Create hdrDocNo.vDocNo child element
                string vDocNo, errmisc;

                // 35 characters is the limit checked below; it is only used for the warning.
                int maxdocnolen = 35;
                {
                    vDocNo = p_value;

                    // vDocNo not set, mandatory element.
                    if (string.IsNullOrEmpty(vDocNo))
                    {
                        // Null and empty input are treated alike: both end up as a null value, and
                        // a warning is logged to the export document log and NLog.
                        vDocNo = null;
                        errmisc = "Element vDocNoValue is mandatory but empty.";
                        errmisc = Helper.EncapsulateClassName(c_CLASSNAME) + " " + errmisc;

                        m_oexprops.ExportContext.OexDocLog.WarnMsg(errmisc);
                        m_log.Warn(errmisc);
                    }
                        // Too long: issue warning
                    else if (vDocNo.Length > maxdocnolen)
                    {
                        // A value longer than 35 characters is not shortened. It is written in
                        // full and only a warning is logged; for example, a 40-character number
                        // still appears unchanged.
                        errmisc = string.Format("Element vDocNoValue excceeds the maximum length of {0} characters.", maxdocnolen);
                        errmisc = Helper.EncapsulateClassName(c_CLASSNAME) + " " + errmisc;
                        m_oexprops.ExportContext.OexDocLog.WarnMsg(errmisc);
                        m_log.Warn(errmisc);
                    }
                }

                // Create element 'vDocNo'
                chldelem = Helper.CreateNewXmlElement(m_xmldoc, "vDocNo", vDocNo);
                elemtoreturn.AppendChild(chldelem);
            }

            m_log.Trace("Leave.");

            return elemtoreturn;
        }

        #endregion methods

        #region auxiliary methods

        /// <summary />
        private string iTranslateTypeToMnemonic(Type p_type)
        {
            string mnemonic;

            switch (p_type)
            {
                // CON is the only mapped value, so this switch's default throws for any integer
                // cast into Type that is not CON_ConditionNumber.
                case Type.CON_ConditionNumber:
                    mnemonic = "CON"; break;
                default:
                    throw new ArgumentException(
                        string.Format(Properties.Resources.Generic_ExMsgUnknownEnumValue, p_type.ToString()),
                        "p_type");
            }

            return mnemonic;
        }

        #endregion auxiliary methods

        #region aux nested enums

        /// <summary>
        /// Indicating the type of the hdrDocNo element (child elements 'vDocNoType' and 'vDocNo').
        /// </summary>
        internal enum Type
        {
            CON_ConditionNumber
        }

        #endregion aux nested enums

        #region aux fields

        /// <summary />
        private static readonly Logger m_log;

        // Helper fields for cleaner interfaces (avoid too longish parameter lists).
        private OexProperties m_oexprops;

        /// <summary />
        private XmlDocument   m_xmldoc;

        // Our classname
        private const string c_CLASSNAME = "hdrDocNo";

        #endregion aux fields

        #region ctor/dtor etc
        static hdrDocNo()
        {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }
        #endregion  ctor/dtor etc
    } // hdrDocNo

    #endregion hdrDocNo

    #region hdrOrgData 

    /// <summary>
    /// Represents element hdrOrgData of the OeX Standard 2.1
    /// </summary>
    internal class hdrOrgData
    {
        #region ctor

        /// <summary />
        /// <param name="p_xmldoc" />
        /// <param name="p_oexprops" />
        public hdrOrgData(XmlDocument p_xmldoc, OexProperties p_oexprops)
        {
            m_log.Trace("Enter.");

            m_xmldoc = p_xmldoc;
            m_oexprops = p_oexprops;

            m_log.Trace("Leave.");
        }

        #endregion ctor

        #region methods

        /// <summary />
        public XmlElement GetXmlRepresentation(Type p_type, string p_orgvalue)
        {
            // Builds one hdrOrgData element with a vOrgDataType mnemonic followed by
            // vOrgDataValue. There is no length check, only the empty check.
            m_log.Trace("Enter.");

            XmlElement chldelem;
            // Translating first means an unknown type throws before any node is created.
            string mnemonic = iTranslateTypeToMnemonic(p_type);

            XmlElement elemtoreturn = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);

            // Create hdrOrgData.vOrgDataType child element
            chldelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrgDataType", mnemonic);
            elemtoreturn.AppendChild(chldelem);

            // Create hdrOrgData.vOrgDataValue child element
            {
                string orgvalue;

                orgvalue = p_orgvalue;

                // OrgValue not set, mandatory element.
                if (string.IsNullOrEmpty(orgvalue))
                {
                    // An empty or null value becomes null, is reported to both logs with the class
                    // name in front, and the element is still appended so the output keeps its
                    // structure.
                    orgvalue = null;
                    string errmsg = "Element vOrgDataValue is mandatory but empty.";
                    errmsg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + errmsg;

                    m_oexprops.ExportContext.OexDocLog.WarnMsg(errmsg);
                    m_log.Warn(errmsg);
                }

                // hdrOrgData.vOrgDataValue element to create
                chldelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrgDataValue", orgvalue);
                elemtoreturn.AppendChild(chldelem);
            }

            m_log.Trace("Leave.");

            return elemtoreturn;
        }

        #endregion methods

        #region auxiliary methods

        /// <summary />
        private string iTranslateTypeToMnemonic(Type p_type)
        {
            string mnemonic;

            switch (p_type)
            {
                // PJN and CON are the two mapped values; anything else throws ArgumentException.
                case Type.PJN_ProjectNumber:
                    mnemonic = "PJN"; break;
                case Type.CON_ConditionNumber:
                    mnemonic = "CON"; break;
                default:
                    throw new ArgumentException(
                        string.Format(Properties.Resources.Generic_ExMsgUnknownEnumValue, p_type.ToString()),
                        "p_type");
            }

            return mnemonic;
        }

        #endregion auxiliary methods

        #region aux nested enums

        /// <summary />
        internal enum Type
        {
            PJN_ProjectNumber,
            CON_ConditionNumber
        }

        #endregion aux nested enums

        #region aux fields

        /// <summary />
        private static readonly Logger m_log;

        // Helper fields for cleaner interfaces (avoid too longish parameter lists).
        private OexProperties m_oexprops;

        /// <summary />
        private XmlDocument   m_xmldoc;

        // Our classname
        private const string c_CLASSNAME = "hdrOrgData";

        #endregion aux fields

        #region ctor/dtor etc
        static hdrOrgData()
        {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }
        #endregion  ctor/dtor etc
    } // hdrOrgData

    #endregion hdrOrgData 

    #region hdrPricing 

    /// <summary>
    /// Represents the abstraction of element hdrPricing of the OeX Standard 2.1
    /// </summary>
    internal class hdrPricing
    {
        #region ctor

        /// <summary />
        /// <param name="p_xmldoc" />
        /// <param name="p_oexprops" />
        public hdrPricing(XmlDocument p_xmldoc, OexProperties p_oexprops)
        {
            // The constructor reads HeaderData.ProjPricing from the properties right away, so
            // p_oexprops and its HeaderData must not be null at construction time.
            m_log.Trace("Enter.");

            m_xmldoc = p_xmldoc;
            m_oexprops = p_oexprops;
            m_headerdata = p_oexprops.HeaderData;
            // The pricing object is taken once here and used by every later call, so the instance
            // always works from the pricing object held by the header data at construction.
            m_pricing    = m_headerdata.ProjPricing;

            m_log.Trace("Leave.");
        }

        #endregion ctor

        #region methods

        /// <summary />
        public XmlElement[] GetXmlRepresentation(Config.HeaderPricingConfig p_cfg)
        {
            // Returns the hdrPricing elements selected by the configuration, in output order, with
            // their aCondNo values already numbered.
            m_log.Trace("Enter.");

            // A null configuration throws before any element is built.
            if (null == p_cfg)
            {
                throw new ArgumentNullException("p_cfg");
            }

            // Validate is called only when the configuration reports a change, so an unchanged
            // configuration goes straight to the export.
            if (p_cfg.Changed)
            {
                p_cfg.Validate();
            }

            XmlElement[] elems = iGetXmlRepresentation(p_cfg);

            m_log.Trace("Leave.");

            return elems;
        }

        #endregion methods

        #region auxiliary methods

        /// <summary />
        private XmlElement[] iGetXmlRepresentation(Config.HeaderPricingConfig p_cfg)
        {
            // Emits conditions in a fixed order (purchase gross, purchase net, sales gross, sales
            // net, header discounts, header net) and numbers them from 1 upward across the whole
            // list. Example: with purchase gross, sales gross and sales net enabled, they get 1, 2
            // and 3, the discounts start at 4, and header net takes the number after the last
            // discount.
            m_log.Trace("Enter.");

            XmlElement                 pricingelem;
            XmlElement[]               newelems;
            List<XmlElement>           elems;
            tmpPriceComponent          prcgrp;
            int                        condno, refno_sgross, refno_snet;

            // The export starts with 1
            condno = 1;

            // -1 marks a sales price that was not exported. The header discount check refuses the
            // discount export whenever a discount would have to reference a price still at -1.
            refno_sgross = refno_snet = -1;

            elems = new List<XmlElement>();

            // Purchase prices are flagged with purchase area "P"; all other conditions in this
            // class use sales area "S".
            if (p_cfg.ExportPurchaseGrossPrice)
            {
                prcgrp = m_pricing.PurchaseGrossPrice;
                pricingelem = iCreatePricingElementAbs(condno++, true, "TGRO", prcgrp);
                elems.Add(pricingelem);
            }

            if (p_cfg.ExportPurchaseNetPrice)
            {
                prcgrp = m_pricing.PurchaseNetPrice;
                pricingelem = iCreatePricingElementAbs(condno++, true, "TNET", prcgrp);
                elems.Add(pricingelem);
            }

            if (p_cfg.ExportSalesGrossPrice)
            {
                // The number is recorded before condno is incremented, so it equals this element's
                // aCondNo.
                refno_sgross = condno;

                prcgrp = m_pricing.SalesGrossPrice;
                pricingelem = iCreatePricingElementAbs(condno++, false, "TGRO", prcgrp);
                elems.Add(pricingelem);
            }

            if (p_cfg.ExportSalesNetPrice)
            {
                // As with sales gross, the number is taken before the increment, so discounts can
                // reference the sales net element by its aCondNo.
                refno_snet = condno;

                prcgrp = m_pricing.SalesNetPrice;
                pricingelem = iCreatePricingElementAbs(condno++, false, "TNET", prcgrp);
                elems.Add(pricingelem);
            }

            // condno is passed by ref so the discounts continue the same numbering, and header net
            // after them gets the next free number.
            if (p_cfg.ExportHeaderDiscounts)
            {
                if (iIsHeaderDiscountExportPossible_WithCurrentConfig(p_cfg))
                {
                    // The sales net number is passed twice: once as the reference for
                    // gross-relative discounts, and once as the start of the first subtotal's
                    // incremental chain.
                    newelems = iExportHeaderDiscounts(ref condno, refno_sgross, refno_snet, refno_snet);
                    elems.AddRange(newelems);
                }
                else
                {
                    // When the check fails, every header discount is dropped, a warning goes only
                    // to the export document log, and the remaining prices are still exported.
                    string msg = "Can not export header discounts due to missing reference value(s).";
                    m_oexprops.ExportContext.OexDocLog.WarnMsg(msg);
                }
            }

            if (p_cfg.ExportHeaderNetPrice)
            {
                prcgrp = m_pricing.HeaderTotalNetPrice;
                pricingelem = iCreatePricingElementAbs(condno++, false, "TNEH", prcgrp);
                elems.Add(pricingelem);
            }

            m_log.Trace("Leave.");

            return elems.ToArray();
        }
        
        /// <summary />
        private bool iExistRefsToSalesTotalPrice(tmpDiscountSubTotal[] p_dstlist)
        {
            // Adds up the sales-total-relative discounts of all subtotals and reports whether
            // there is at least one. An empty subtotal list gives false.
            int dctcount = 0;
            foreach (tmpDiscountSubTotal dst in p_dstlist)
            {
                dctcount += dst.SalesTotalRelativeDiscountList.Length;
            }

            return (0 < dctcount);
        }

        /// <summary />
        private bool iExistRefsToGrossRelativePrice(tmpDiscountSubTotal[] p_dstlist)
        {
            // Reports whether any discount will reference the sales net price: either incremental
            // discounts of the first subtotal or gross-relative discounts of any subtotal.
            int inccount, grscount;

            inccount = grscount = 0;

            // Only the first subtotal's incremental discounts count here, because later subtotals
            // start their chains from the SUBH element written before them, not from the sales net
            // price.
            if (0 < p_dstlist.Length)
            {
                tmpDiscountSubTotal dst = p_dstlist[0];
                inccount += dst.IncrementalDiscountList.Length;
            }

            foreach (tmpDiscountSubTotal dst in p_dstlist)
            {
                grscount += dst.GrossRelativeDiscountList.Length;
            }

            bool exists = (0 < inccount) || (0 < grscount);

            return exists;
        }

        /// <summary />
        private bool iIsHeaderDiscountExportPossible_WithCurrentConfig (Config.HeaderPricingConfig p_cfg)
        {
            // Returns false only when discounts need a sales price that the configuration does not
            // export. Example: if some subtotal has sales-total-relative discounts and
            // ExportSalesGrossPrice is off, the first flag ends true and the result is false.
            m_log.Trace("Enter.");

            bool missingref_sgross   = iExistRefsToSalesTotalPrice(m_pricing.HeaderDiscountSubTotalList);
            bool missingref_snet = iExistRefsToGrossRelativePrice(m_pricing.HeaderDiscountSubTotalList);

                 // Each flag first says whether discounts need that price; after the AND with the
                 // inverted export switch it says whether that price is needed but missing.
                 missingref_sgross   = missingref_sgross && !p_cfg.ExportSalesGrossPrice;
            missingref_snet      = missingref_snet && !p_cfg.ExportSalesNetPrice;

            bool retval = !(missingref_sgross || missingref_snet);

            m_log.Trace("Leave.");

            return retval;
        }

        /// <summary />
        private XmlElement[] iExportHeaderDiscounts(ref int p_condno, int p_refno_sgross, int p_refno_snet, int p_refno_incr)
        {
            // Writes the discounts of every subtotal in list order, advancing the caller's condno
            // with each element. Between subtotals it inserts a SUBH element that the next
            // subtotal's incremental chain then references.
            m_log.Trace("Enter.");

            XmlElement          discelem;
            List<XmlElement>    elems;
            tmpDiscountSubTotal[]  dstarr;
            tmpDiscountSubTotal    dst;
            int                 refno;

            refno = p_refno_incr;
            elems = new List<XmlElement>();

            dstarr = m_pricing.HeaderDiscountSubTotalList;
            // Subtotal elements are only written when there are at least two subtotals; a single
            // subtotal produces discounts only.
            bool printsub = (1 < dstarr.Length);
            for (int i=0; i<dstarr.Length; ++i)
            {
                dst = dstarr[i];

                int incrrefno;

                // OeX 2.1.
                incrrefno = refno;
                foreach (tmpRelDiscount discount in dst.IncrementalDiscountList)
                {
                    // Example chain: with the reference at 3 and condno at 4, the first
                    // incremental discount gets 4 and references 3, and the second gets 5 and
                    // references 4.
                    discelem = iCreatePricingElementRelAbs(p_condno, incrrefno, false, discount);
                    elems.Add(discelem);

                    // Assigning before incrementing makes incrrefno the number just given to
                    // this discount. The next discount in the chain then points to it.
                    incrrefno = p_condno++;
                }

                // OeX 2.1
                foreach (tmpRelDiscount discount in dst.SalesTotalRelativeDiscountList)
                {
                    // Sales-total-relative discounts all reference the sales gross element
                    // directly, not each other, so their order does not change their references.
                    discelem = iCreatePricingElementRelAbs(p_condno, p_refno_sgross, false, discount);
                    p_condno ++;
                    elems.Add(discelem);
                }

                // OeX 2.1
                foreach (tmpRelDiscount discount in dst.GrossRelativeDiscountList)
                {
                    // Gross-relative discounts all reference the sales net element regardless of
                    // the subtotal they belong to.
                    discelem = iCreatePricingElementRelAbs(p_condno, p_refno_snet, false, discount);
                    p_condno++;
                    elems.Add(discelem);
                }

                // A SUBH is written after every subtotal except the last. With three subtotals,
                // two SUBH elements appear, each placed after the discounts of the subtotal it
                // closes.
                if (printsub && 
                    (i+1 < dstarr.Length))
                {
                    // OeX 2.1.
                    refno = p_condno++;
                    // The SUBH takes the next condition number, and that number also becomes the
                    // chain start for the following subtotal's incremental discounts.
                    discelem = iCreatePricingElementAbs(refno, false, "SUBH", dst.SubTotal.Single);
                    elems.Add(discelem);
                }
            }

            m_log.Trace("Leave.");

            return elems.ToArray();
        }

        /// <summary />
        private XmlElement iCreatePricingElementAbs(int p_condno, bool p_ispurchase, string p_typestr, tmpPriceComponent p_pc)
        {
            // Create 'hdrPricing' element
            XmlElement prcelem = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);
            // Every absolute condition gets the caller's running number as aCondNo; relative
            // conditions point back to these numbers through aCondRef.
            prcelem.SetAttribute("aCondNo", p_condno.ToString());

            // Create 'hdrPricing' child element - 'vConditionType'
            XmlElement cldelem = Helper.CreateNewXmlElement(m_xmldoc, "vConditionType", p_typestr);
            // aCondArea is "P" for purchase and "S" for sales.
            cldelem.SetAttribute("aCondArea", (p_ispurchase ? "P" : "S"));
            prcelem.AppendChild(cldelem);

            {
                // Create child element - 'vConditionValue'
                string prcvalstr = Helper.PriceToString(p_pc.Value);
                // The amount text comes from Helper.PriceToString, so every condition value in
                // this class uses the same number format.
                cldelem = Helper.CreateNewXmlElement(m_xmldoc, "vConditionValue", prcvalstr);
                prcelem.AppendChild(cldelem);

                // Create child element - 'vCondCurrency'
                prcvalstr = p_pc.Currency.ToUpperInvariant();
                // Both currencies are upper-cased before the comparison, so "eur" against "EUR"
                // counts as equal and vCondCurrency is omitted. The element appears only for a
                // currency that differs from the project currency, and it is written in upper
                // case.
                string projcurrencystr = m_oexprops.HeaderData.ProjCurrency.ToUpperInvariant();
                if (prcvalstr != projcurrencystr)
                {
                    cldelem = Helper.CreateNewXmlElement(m_xmldoc, "vCondCurrency", prcvalstr);
                    prcelem.AppendChild(cldelem);
                }
            }

            return prcelem;
        }

        /// <summary />
        /// <param name="p_condno">Object: ALL elems.</param>
        /// <param name="p_refcondno">Object: ALL elems.</param>
        /// <param name="p_ispurchase">Object: ALL elems.</param>
        /// <param name="p_reldcnt">Object: ALL elems.</param>
        private XmlElement iCreatePricingElementRelAbs(int p_condno, int p_refcondno, bool p_ispurchase, tmpRelDiscount p_reldcnt)
        {
            XmlElement prcelem, chelem;

            // The amount comes from the discount's Single price component and the rate from
            // Percentage; the sign of the rate alone chooses between surcharge and discount.
            decimal value_abs = p_reldcnt.Single.Value;
            decimal rate = p_reldcnt.Percentage;

            string 
                condtypeattrstr, 
                condtypeattrval,
                condtypestr, 
                condsign;

            // Item p_reldcnt.Value.ValueAsPercentage represents a (POSITIVE)RATE given
            // by the customer AS IS (not part of the OeX standard). This object's value
            // is subtracted or added to/from the value of REFERENCE object p_condno according 
            // to its SIGN (+/-); the sign comes with the p_reldcnt.Percentage value, see below.
            // So, if the p_reldcnt.Value.ValueAsPercentage represents
            //      -3%:        negate sign => SURCHARGE, this rate is to be ADDED
            //      3%:         keep sign   => DISCOUNT, this rate is to be SUBTRACTED
            if (decimal.Zero > rate) 
            { 
                // If rate is negative => SURCHARGE
                condsign = "+"; 
                // Example: a rate of -3 with an amount of -12.50 becomes SURH with sign "+", rate
                // 3 and amount 12.50.
                condtypestr = "SURH";
                condtypeattrstr = "aTypeSur";
                condtypeattrval = "S1";
                rate *= -1;             // Transform to POSITIVE rate.
                value_abs *= -1;        // Transform to POSITIVE value.
            }
            else 
            { 
                // If rate is positive => DISCOUNT.
                condsign = "-";
                // A zero rate also lands here and is written as a discount with sign "-". In this
                // branch the amount is written with the sign it has.
                condtypestr = "DISH";
                condtypeattrstr = "aTypeDis";
                condtypeattrval = "D1";
            }

            // 'hdrPricing'
            prcelem = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);
            prcelem.SetAttribute("aCondNo", p_condno.ToString());

            // 'hdrPricing.vConditionType'
            chelem = Helper.CreateNewXmlElement(m_xmldoc, "vConditionType", condtypestr);
            chelem.SetAttribute("aCondArea", (p_ispurchase ? "P" : "S"));
            // aCondRef carries the number of the condition this discount or surcharge applies to,
            // as chosen by iExportHeaderDiscounts.
            chelem.SetAttribute("aCondRef", p_refcondno.ToString());
            // The attribute name depends on the branch: aTypeSur="S1" for surcharges,
            // aTypeDis="D1" for discounts.
            chelem.SetAttribute(condtypeattrstr, condtypeattrval);
            chelem.SetAttribute("aCondSign", condsign);
            prcelem.AppendChild(chelem);

            {
                // 'hdrPricing.' child element - 'vConditionValue'
                string prcvalstr = Helper.PriceToString(value_abs);
                chelem = Helper.CreateNewXmlElement(m_xmldoc, "vConditionValue", prcvalstr);
                prcelem.AppendChild(chelem);

                // 'hdrPricing.' child element - 'vConditionRate'
                prcvalstr = Helper.PriceToString(rate);
                // The rate goes through the same PriceToString formatting as the amounts.
                chelem = Helper.CreateNewXmlElement(m_xmldoc, "vConditionRate", prcvalstr);
                prcelem.AppendChild(chelem);

                // 'hdrPricing.' child element - 'vCondCurrency'
                prcvalstr = p_reldcnt.Single.Currency.ToUpperInvariant();
                // The currency rule matches the absolute conditions: vCondCurrency is written only
                // when the currency differs case-insensitively from the project currency.
                string projcurrencystr = m_oexprops.HeaderData.ProjCurrency.ToUpperInvariant();
                if (prcvalstr != projcurrencystr)
                {
                    chelem = Helper.CreateNewXmlElement(m_xmldoc, "vCondCurrency", prcvalstr);
                    prcelem.AppendChild(chelem);
                }
            }

            // 'hdrPricing.' child element - 'vConditionText'
            {
                string prcvalstr = p_reldcnt.Label;
                // vConditionText is added only for a non-empty label, so unlabelled discounts have
                // no text child.
                if (!string.IsNullOrEmpty(prcvalstr))
                {
                    chelem = Helper.CreateNewXmlElement(m_xmldoc, "vConditionText", prcvalstr);
                    prcelem.AppendChild(chelem);
                }
            }

            return prcelem;
        }

        #endregion auxiliary methods

        #region aux fields

        /// <summary />
        private static readonly Logger m_log;

        // Helper fields for cleaner interfaces (avoid too longish parameter lists).
        private tmpHeaderPricing m_pricing;
        private tmpHeaderData    m_headerdata;
        private OexProperties    m_oexprops;

        /// <summary />
        private XmlDocument  m_xmldoc;

        // Our classname
        private const string c_CLASSNAME = "hdrPricing";

        #endregion aux fields

        #region ctor/dtor etc
        static hdrPricing()
        {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }
        #endregion  ctor/dtor etc
    } // hdrPricing 

    #endregion hdrPricing

    #region hdrReference 

    /// <summary>
    /// Represents element hdrReference of the OeX Standard 2.1
    /// </summary>
    internal class hdrReference
    {
        #region ctor

        /// <summary />
        /// <param name="p_xmldoc" />
        /// <param name="p_oexprops" />
        public hdrReference(XmlDocument p_xmldoc, OexProperties p_oexprops)
        {
            m_log.Trace("Enter.");

            m_xmldoc = p_xmldoc;
            m_oexprops = p_oexprops;

            m_log.Trace("Leave.");
        }

        #endregion ctor

        #region methods

        /// <summary />
        public XmlElement GetXmlRepresentation(Type p_type, string p_entry, string p_descr)
        {
            // Builds one hdrReference element with three children in fixed order: the type
            // mnemonic, the reference value and the description.
            m_log.Trace("Enter.");

            XmlElement chldelem; string mnemonic;

            // An unmapped type throws here, before any element exists.
            mnemonic = iTranslateTypeToMnemonic(p_type);

            XmlElement elemtoreturn = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);

            // Create hdrReference.vReferenceType child element
            chldelem = Helper.CreateNewXmlElement(m_xmldoc, "vReferenceType", mnemonic);
            elemtoreturn.AppendChild(chldelem);

            {
                // Create hdrReference.vReferenceValue child element
                string refvalue, errmisc;

                refvalue = p_entry;

                // vReferenceValue p_entry not set, mandatory element.
                if (string.IsNullOrEmpty(refvalue))
                {
                    // An empty value becomes null and is warned about in both logs; unlike the
                    // other header classes, the message has no class-name prefix added.
                    refvalue = null;
                    errmisc = "Element hdrReference.vReferenceValue is mandatory but empty.";
                    m_oexprops.ExportContext.OexDocLog.WarnMsg(errmisc);
                    m_log.Warn(errmisc);
                }

                // Create element 'vReferenceValue'
                chldelem = Helper.CreateNewXmlElement(m_xmldoc, "vReferenceValue", refvalue);
                elemtoreturn.AppendChild(chldelem);
            }

            {
                // Create hdrReference.vReferenceDesc child element
                string refdesc, errmisc;

                refdesc = p_descr;

                // vReferenceDesc not set, mandatory element.
                if (string.IsNullOrEmpty(refdesc))
                {
                    // The description is checked the same way as the value; when both are empty,
                    // two separate warnings are logged.
                    refdesc = null;
                    errmisc = "Element hdrReference.vReferenceDesc is mandatory but empty.";
                    m_oexprops.ExportContext.OexDocLog.WarnMsg(errmisc);
                    m_log.Warn(errmisc);
                }

                // Create element 'vReferenceDesc'
                chldelem = Helper.CreateNewXmlElement(m_xmldoc, "vReferenceDesc", refdesc);
                elemtoreturn.AppendChild(chldelem);
            }

            m_log.Trace("Leave.");

            return elemtoreturn;

        }

        #endregion methods

        #region auxiliary methods

        /// <summary />
        private string iTranslateTypeToMnemonic(Type p_type)
        {
            string mnemonic;

            switch (p_type)
            {
                // Link maps to "LNK" and Document to "DOC"; other values throw.
                case Type.Link:
                    mnemonic = "LNK"; break;
                case Type.Document:
                    mnemonic = "DOC"; break;
                default:
                    throw new ArgumentException(
                        string.Format(Properties.Resources.Generic_ExMsgUnknownEnumValue, p_type.ToString()),
                        "p_type");
            }

            return mnemonic;
        }

        #endregion auxiliary methods

        #region aux nested enums

        /// <summary />
        internal enum Type
        {
            Link, 
            Document
        }

        #endregion aux nested enums

        #region aux fields

        /// <summary />
        private static readonly Logger m_log;

        // Helper fields for cleaner interfaces (avoid too longish parameter lists).
        private OexProperties m_oexprops;

        /// <summary />
        private XmlDocument   m_xmldoc;

        // Our classname
        private static string c_CLASSNAME;

        #endregion aux fields

        #region ctor/dtor etc
        /// <summary>
        /// c_CLASSNAME is a static field set here rather than a constant, so it is assigned before
        /// any instance can use it in GetXmlRepresentation.
        /// </summary>
        static hdrReference()
        {
            c_CLASSNAME = "hdrReference";
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }
        #endregion  ctor/dtor etc
    } // hdrReference 

    #endregion hdrReference

    #region itmConfigText 

    /// <summary>
    /// Represents the abstraction of element itmConfigText of the OeX Standard 2.1
    /// </summary>
    internal class itmConfigText
    {
        #region ctor

        /// <summary />
        /// <param name="p_xmldoc" />
        /// <param name="p_oexprops" />
        public itmConfigText(XmlDocument p_xmldoc, OexProperties p_oexprops)
        {
            m_log.Trace("Enter.");

            m_xmldoc = p_xmldoc;
            m_oexprops = p_oexprops;

            m_log.Trace("Leave.");
        }

        #endregion ctor
        #region methods

        /// <summary />
        public XmlElement GetXmlRepresentation(tmpArtOption p_option)
        {
            // Builds one itmConfigText element: language, option text, then one vValueText per
            // output line of the option's value text.
            m_log.Trace("Enter.");

            string[] linestrsplit;
            XmlElement chldelem;
            string tgtstr;

            // Create itmConfigText element
            XmlElement elemtoreturn = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);

            // The language comes from the project header data, not from the option, so all
            // configuration texts of one export share it.
            tgtstr = m_oexprops.HeaderData.ProjLanguage;
            chldelem = Helper.CreateNewXmlElement(m_xmldoc, "vTextLanguage", tgtstr);
            elemtoreturn.AppendChild(chldelem);

            tgtstr = p_option.IdText;
            chldelem = Helper.CreateNewXmlElement(m_xmldoc, "vOptionText", tgtstr);
            elemtoreturn.AppendChild(chldelem);

            // Child element - can be 1..n. vValueText. Split into line(s) and limit line length according to standard.
            linestrsplit = Helper.SeparateTextLines(p_option.ValueText);
            // Lines are first split at their line breaks, then passed with a limit of 80
            // characters, so the number of vValueText elements can exceed the number of source
            // lines.
            linestrsplit = Helper.LimitTextLines(linestrsplit, c_CHARS_PER_LINE);

            // Add the child element(s).
            for (int i = 0; i < linestrsplit.Length; ++i)
            {
                chldelem = Helper.CreateNewXmlElement(m_xmldoc, "vValueText", linestrsplit[i]);
                // aTextLineNo counts from 1, so the first line is "1".
                chldelem.SetAttribute("aTextLineNo", (i + 1).ToString());
                // The C# literal "\\" is a single backslash character, written on every line.
                chldelem.SetAttribute("aLineFormat", "\\");
                elemtoreturn.AppendChild(chldelem);
            }

            m_log.Trace("Leave.");

            return elemtoreturn;
        }

        #endregion methods

        #region aux fields

        /// <summary />
        private static readonly Logger m_log;

        private const int c_CHARS_PER_LINE = 80;

        // Helper fields for cleaner interfaces (avoid too longish parameter lists).
        private readonly OexProperties m_oexprops;

        /// <summary />
        private readonly XmlDocument m_xmldoc;

        // Our classname
        private const string c_CLASSNAME = "itmConfigText";

        #endregion aux fields

        #region ctor/dtor etc
        static itmConfigText()
        {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }
        #endregion  ctor/dtor etc
    } // itmConfigText 

    #endregion itmConfigText

    #region itmConfiguration 

    /// <summary>
    /// Represents the abstraction of element itmConfiguration of the OeX Standard 2.1
    /// </summary>
    internal class itmConfiguration
    {
        #region ctor

        /// <summary />
        /// <param name="p_art" />
        /// <param name="p_xmldoc" />
        /// <param name="p_oexprops" />
        public itmConfiguration(tmpArticle p_art, XmlDocument p_xmldoc, OexProperties p_oexprops)
        {
            // p_art supplies the options to export; the document and properties are passed on
            // unchanged to each itmConfigText this class creates.
            m_log.Trace("Enter.");

            m_article   = p_art;
            m_xmldoc    = p_xmldoc;
            m_oexprops  = p_oexprops;
            m_regset    = p_oexprops.RegSettings;

            m_log.Trace("Leave.");
        }

        #endregion ctor
        #region methods

        /// <summary />
        public XmlElement[] GetXmlRepresentation()
        {
            // Returns one itmConfiguration element per article option, in the order of ArtOptions;
            // an article with no options gives an empty array.
            m_log.Trace("Enter.");

            XmlElement currelem;
            List<XmlElement> confelems = new List<XmlElement>();

            foreach (tmpArtOption artopt in m_article.ArtOptions)
            {
                currelem = iCreateItemConfigElement(artopt);
                confelems.Add(currelem);
            }

            m_log.Trace("Leave.");

            return confelems.ToArray();
        }

        #endregion methods
        #region auxiliary methods

        /// <summary />
        private XmlElement iCreateItemConfigElement(tmpArtOption p_option)
        {
            m_log.Trace("Enter.");

            const string c_COMMENT = "invisible feature";

            XmlComment comment;
            XmlElement chldelem;

            XmlElement elemtoreturn = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);

            // Create comment for invisible
            if (!p_option.Visible)
            {
                // For a hidden option, an XML comment is created in the same document and appended
                // first, so it precedes vOptionID inside the element.
                string commenttext = c_COMMENT;
                comment = m_xmldoc.CreateComment(commenttext);
                elemtoreturn.AppendChild(comment);
            }

            // Create itmConfiguration.vOptionID child element
            chldelem = Helper.CreateNewXmlElement(m_xmldoc, "vOptionID", p_option.Id);
            elemtoreturn.AppendChild(chldelem);

            // Create itmConfiguration.vValueID child element
            chldelem = Helper.CreateNewXmlElement(m_xmldoc, "vValueID", p_option.Value);
            elemtoreturn.AppendChild(chldelem);

            // Create element 'itmConfiguration.itmConfigText'
            itmConfigText clsconftext = new itmConfigText(m_xmldoc, m_oexprops);
            // A new itmConfigText is made for each option, sharing this instance's document and
            // properties, and its element becomes the last child.
            chldelem = clsconftext.GetXmlRepresentation(p_option);
            elemtoreturn.AppendChild(chldelem);

            m_log.Trace("Leave.");

            return elemtoreturn;
        }

        #endregion auxiliary methods
        #region aux fields

        /// <summary />
        private static readonly Logger m_log;

        // Helper fields for cleaner interfaces (avoid too longish parameter lists).
        private readonly tmpArticle m_article;
        private readonly OexProperties m_oexprops;
        private readonly Config.RegistrySettings m_regset;

        /// <summary />
        private readonly XmlDocument m_xmldoc;

        // Our classname
        private const string c_CLASSNAME = "itmConfiguration";

        #endregion aux fields

        #region ctor/dtor etc
        static itmConfiguration()
        {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }
        #endregion  ctor/dtor etc
    } // itmConfiguration 

    #endregion itmConfiguration

    #region itmOrgData 

    /// <summary>
    /// Represents element itmOrgData of the OeX Standard 2.1
    /// </summary>
    internal class itmOrgData
    {
        #region ctor

        /// <summary />
        /// <param name="p_xmldoc" />
        public itmOrgData(XmlDocument p_xmldoc)
        {
            // Only the document is taken, so this class has no export log to write warnings to.
            m_log.Trace("Enter.");

            m_xmldoc = p_xmldoc;

            m_log.Trace("Leave.");
        }

        #endregion ctor
        #region methods

        /// <summary />
        public XmlElement GetXmlRepresentation(Type p_odtype, string p_valuestr)
        {
            // Builds one itmOrgData element with the type mnemonic and the value as given; unlike
            // hdrOrgData, an empty value is not checked or warned about. No leave trace is written
            // before returning.
            m_log.Trace("Enter.");

            XmlElement chldelem;
            string tgtstr;

            // The translation runs before the element is created, so an unmapped type throws
            // without building anything.
            tgtstr = iTranslateTypeToMnemonic(p_odtype);

            // Create itmOrgData element
            XmlElement elemtoreturn = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);

            // Create itmOrgData.vOrgDataType child element
            chldelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrgDataType", tgtstr);
            elemtoreturn.AppendChild(chldelem);

            // Create itmOrgData.vOrgDataValue child element
            chldelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrgDataValue", p_valuestr);
            elemtoreturn.AppendChild(chldelem);

            return elemtoreturn;
        }

        #endregion methods
        #region auxiliary methods

        /// <summary />
        private string iTranslateTypeToMnemonic(Type p_type)
        {
            string mnemonic;

            switch (p_type)
            {
                // Each enum member maps to a mnemonic spelled the same as the member name.
                case Type.ITM: mnemonic = "ITM"; break;
                case Type.CNF: mnemonic = "CNF"; break;
                case Type.POS: mnemonic = "POS"; break;
                case Type.LOC: mnemonic = "LOC"; break;
                case Type.DIV: mnemonic = "DIV"; break;
                default:
                    throw new ArgumentException(
                        string.Format(Properties.Resources.Generic_ExMsgUnknownEnumValue, p_type.ToString()),
                        "p_type");
            }

            return mnemonic;
        }

        #endregion auxiliary methods
        #region aux nested enums

        /// <summary />
        internal enum Type
        {
            ITM,
            CNF,
            POS,
            LOC,
            DIV
        }

        #endregion aux nested enums
        #region aux fields

        /// <summary />
        private static readonly Logger m_log;

        /// <summary />
        private readonly XmlDocument m_xmldoc;

        // Our classname
        private const string c_CLASSNAME = "itmOrgData";

        #endregion aux fields

        #region ctor/dtor etc
        static itmOrgData()
        {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }
        #endregion  ctor/dtor etc
    } // itmOrgData 

    #endregion itmOrgData
}
