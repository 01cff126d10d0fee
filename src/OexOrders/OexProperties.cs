/*
 * Gathers the data an OEX order export needs from the running server application. The constructor
 * validates its two arguments, takes the basket, the current project and the application name from
 * the server object, builds the producer comment, and parses the application version, failing if
 * it is not four dot-separated numbers. Header data is then filled by two calls that must follow
 * construction, in order: InitHeaderData_Part1 sets currency, language and project number, and
 * InitHeaderData_Part2 fills header pricing and header texts. The pricing step groups the basket's
 * additional charges and markups into discount subtotals. It prices each subtotal by deleting
 * later discounts from a calculation and reading its net price.
 */
using System;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using System.Xml;
using RenraDex.BasketTypes;
using RenraDex.Logging;
using RenraDex.OexOrders.Config;
using RenraDex.OexOrders.HeaderData;
using RenraDex.OexOrders.HeaderData.Impl;
using RenraDex.OexOrders.Pricing.Impl;
using RenraDex.OexOrders.Export;
using NLog;
using RenraDex.VersionInfo;
using RenraDex.OexOrders.ProjectData;
using EAICOM;

namespace RenraDex.OexOrders
{
    /// <summary>
    /// Enumerates and provides all properties needed for individual OEX Order Exports.
    /// </summary>
    internal class OexProperties
    {
        #region Properties, public

        /// <summary>
        /// OEX registry settings.
        /// </summary>
        public RegistrySettings RegSettings
        {
            get
            {
                return m_regset;
            }
        }

        /// <summary>
        /// Header Data object.
        /// </summary>
        public tmpHeaderData HeaderData
        {
            get
            {
                return m_headerdata;
            }
        }

        /// <summary>
        /// ProjectService data object.
        /// </summary>
        public ExtProjData ExtProjData
        {
            get
            {
                return m_extprjdata;
            }
        }

        /// <summary>
        /// ProjectService export data object.
        /// </summary>
        public OexExportContext ExportContext
        {
            get
            {
                return m_context;
            }
        }

        /// <summary>
        /// Application name of the server application.
        /// </summary>
        public string ApplicationName
        {
            get
            {
                return m_appname;
            }
        }

        /// <summary>
        /// Application version of the server application (Major number).
        /// </summary>
        public int BasketVersionMJ
        {
            get
            {
                return m_vers_mj;
            }
        }

        /// <summary>
        /// Application version of the server application (minor number).
        /// </summary>
        public int BasketVersionMN
        {
            get
            {
                return m_vers_mn;
            }
        }

        /// <summary>
        /// XML fragment with an oexProducer root and children for assembly name, edition and
        /// version, built once in the constructor by iGetProducerComment; it stays fixed for the
        /// lifetime of the instance.
        /// </summary>
        public string ProducerComment
        {
            get
            {
                return m_producercomment;
            }
        }

        /// <summary>
        /// Customization used for export to spreadsheet.
        /// </summary>
        public static OexCustomization Customization
        {
            get
            {
                // Static and independent of any instance: every read returns
                // OexCustomization.StandardOEX.
                return OexCustomization.StandardOEX;
            }
        }
        #endregion

        #region Properties, private

        /// <summary>
        /// Current project at construction time; InitHeaderData_Part1 reads the project number from
        /// it.
        /// </summary>
        private readonly Project2 m_project;
        /// <summary>
        /// Basket taken from the server's basket module at construction; header pricing and header
        /// texts are both read from it.
        /// </summary>
        private readonly Basket2 m_basket;
        /// <summary>
        /// Server application that the basket, project, name and version are read from;
        /// InitHeaderData_Part1 also queries its locale.
        /// </summary>
        private readonly RALVOTIAServer.Application m_serverapp;

        #endregion

        #region Members, Instance creation

        private static readonly Logger m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();

        private readonly RegistrySettings m_regset;
        /// <summary>
        /// Created empty in the constructor and filled only by InitHeaderData_Part1 and
        /// InitHeaderData_Part2, so readers of HeaderData see partial data until both have run.
        /// </summary>
        private readonly tmpHeaderData_ m_headerdata;
        private readonly ExtProjData m_extprjdata;
        private readonly OexExportContext m_context;
        private string m_appname;
        private int m_vers_mj;
        private int m_vers_mn;
        private string m_producercomment;

        /// <summary>
        /// Create new instance.
        /// </summary>
        /// <param name="p_serverapp">Global RALVOTIA server application object.</param>
        /// <param name="p_regset">OEX registry settings.</param>
        public OexProperties(RALVOTIAServer.Application p_serverapp, RegistrySettings p_regset)
        {
            m_log.Trace("Enter.");

            #region parameter checks
            // Null arguments are logged at error level before the exception leaves the
            // constructor; nothing is stored until both checks pass.
            if (p_serverapp == null)
            {
                ArgumentNullException ex = new ArgumentNullException("p_serverapp");
                m_log.Error(ex.Message);
                throw ex;
            }

            if (p_regset == null)
            {
                ArgumentNullException ex = new ArgumentNullException("p_regset");
                m_log.Error(ex.Message);
                throw ex;
            }
            #endregion

            // store server APP object
            m_serverapp = p_serverapp;

            // store BASKET object
            m_basket = (Basket2)p_serverapp.BasketModule.Basket;

            // store PROJECT object
            m_project = (Project2)p_serverapp.ProjectManager.CurrentProject;

            // store reference to settings object
            m_regset = p_regset;

            // create header data
            m_headerdata = tmpHeaderDataClass.CreateNewInstance();

            // create project service data
            m_extprjdata = new ExtProjData(m_serverapp);

            // create export context object
            m_context = new OexExportContext();

            // determine application name
            m_appname = m_serverapp.ApplicationName;

            // determine producer comment
            m_producercomment = iGetProducerComment();

            // determine version numbers
            iInitVersionNumbers(ref m_vers_mj, ref m_vers_mn);

            m_log.Trace("Leave.");
        }

        #endregion

        #region Members, Initialization
        /// <summary>
        /// Process/fetch additional custom data in the first part of the initialization step.
        /// Call this method after the OexProperties-Object's construction phase.
        /// </summary>
        public void InitHeaderData_Part1()
        {
            // The basket object is read through its BasketConfig interface to get the project
            // currency.
            BasketConfig cfg = (BasketConfig)m_basket;
            m_headerdata.ProjCurrency_ = cfg.Currency;

            // The first effective product data language becomes the project language, and
            // InitHeaderData_Part2 later selects header texts in that language; an empty array
            // makes the index below throw IndexOutOfRangeException.
            string[] edpl = (string[])m_serverapp.Locale.GetEffectiveProductDataLanguages();
            string language = edpl[0];
            m_headerdata.ProjLanguage_ = language;

            // determine project number
            m_headerdata.ProjNumber_ = m_project.ProjectSettings.ProjectNumber;
        }

        /// <summary>
        /// Process/fetch additional custom data in the second part of the initialization step.
        /// Call this method after the OexProperties-Object's construction  and InitData step 1.
        /// </summary>
        /// <param name="p_exportview"></param>
        /// <param name="p_aviidtable"></param>
        public void InitHeaderData_Part2(BasketView p_exportview, string[] p_aviidtable)
        {
            #region parameter validation.
            // Both arguments are checked before any header data is touched, so a null argument
            // leaves pricing and texts unchanged.
            if (p_exportview == null)
            {
                throw new ArgumentNullException("p_exportview");
            }
            if (p_aviidtable == null)
            {
                throw new ArgumentNullException("p_aviidtable");
            }
            #endregion

            // process project prices
            iProcessProjectPricing(m_basket, m_headerdata.ProjPricing_, p_exportview, p_aviidtable);

            // process project texts
            iProcessProjectTexts(m_basket, m_headerdata.ProjLanguage, m_headerdata.ProjTexts_);
        }

        /// <summary>
        /// Processes project's calculation components.
        /// </summary>
        /// <param name="p_bsk"></param>
        /// <param name="p_hdrpricing"></param>
        /// <param name="p_exportview"></param>
        /// <param name="p_aviidtable"></param>
        private void iProcessProjectPricing(Basket2 p_bsk, tmpHeaderPricing_ p_hdrpricing
                                          , BasketView p_exportview, string[] p_aviidtable)
        {
            // This calculation is read throughout the method; the subtotal helper fetches its own
            // calculation through a separate GetCalculation(true) call before it deletes
            // discounts.
            BasketCalculation bcalc = p_bsk.GetCalculation(true);
            Calculation ecom_calc = (Calculation)bcalc;
            // Subtotals are appended below, so the list is emptied first; without this, a second
            // call to InitHeaderData_Part2 would duplicate them.
            p_hdrpricing.HeaderDiscountSubTotalList_.Clear();

            // process totals
            tmpDiscountSubTotal_ cursubtotal = null;
            tmpRelDiscount_ reldiscount;

            // workaround...
            CalcEntry ce = iWorkaround_GetGrossPurchasePrice(p_bsk, p_exportview, p_aviidtable);
            // The gross purchase price comes from an article group calculation over the export
            // view items, not from the basket calculation used for the other totals.
            iProcessHdrPriceComponent(ce, p_hdrpricing.PurchaseGrossPrice_);

            // total purchase price
            ce = new CalcEntry((object[])bcalc.GetPurchasePrice());
            iProcessHdrPriceComponent(ce, p_hdrpricing.PurchaseNetPrice_);

            // total sales gross price
            ce = new CalcEntry((object[])bcalc.GetSalesPrice());
            iProcessHdrPriceComponent(ce, p_hdrpricing.SalesGrossPrice_);

            // total sales net price
            ce = new CalcEntry((object[])bcalc.GetNetArticleTotal());
            iProcessHdrPriceComponent(ce, p_hdrpricing.SalesNetPrice_);

            // get header discounts...
            DiscountType batype = DiscountType.eBviDiscountType_AdditionalCharge;

            // Additional charges are grouped first, with their values kept as they are (negate
            // false). Each pass of the outer loop creates one subtotal and either consumes at
            // least one discount or throws.
            int numdiscounts = ecom_calc.GetNumDiscounts(batype);
            bool negate = false;
            int i = 0;
            while (i < numdiscounts)
            {
                // iold marks where this subtotal started, so the check after both inner loops can
                // tell whether any discount was consumed.
                int iold = i;

                // create new sub total container object
                cursubtotal = p_hdrpricing.CreateNewDiscountSubTotal();
                // The new subtotal's three lists are emptied before filling, whatever
                // CreateNewDiscountSubTotal puts into them.
                cursubtotal.IncrementalDiscountList_.Clear();
                cursubtotal.GrossRelativeDiscountList_.Clear();
                cursubtotal.SalesTotalRelativeDiscountList_.Clear();

                // The subtotal is added to the header list before it is filled; the list holds the
                // same object, so the entries added below appear in it.
                p_hdrpricing.HeaderDiscountSubTotalList_.Add(cursubtotal);

                // First, the run of consecutive incremental discounts starting at i goes into the
                // incremental list; the first non-incremental discount ends the run.
                for (; i < numdiscounts; ++i)
                {
                    if (!iIsDiscountIncremental(ecom_calc, batype, i))
                    {
                        break;
                    }

                    reldiscount = iTranslateToRelativeDiscount(ecom_calc, batype, i, negate);
                    cursubtotal.IncrementalDiscountList_.Add(reldiscount);
                }

                // Then relative discounts follow until an entry of neither kind: base flags of
                // zero mean relative to the sales total, and the article-total bit means relative
                // to the gross amount. Example: charges [incremental, incremental, zero-flag,
                // incremental, article-total] give one subtotal with two incremental entries and
                // one sales-total entry, stopping at index 3 if its flags lack the article-total
                // bit. A second subtotal then gets one incremental entry and one gross entry.
                for (; i < numdiscounts; ++i)
                {
                    const int discountflagsmask = (int)CalcItemFlags.cifBaseMask;
                    const int articletotalflag = (int)CalcItemFlags.cifBaseArticleTotal;
                    int flags = ecom_calc.GetDiscountFlags(batype, i);
                    flags &= discountflagsmask;
                    if (flags == 0)
                    {
                        reldiscount = iTranslateToRelativeDiscount(ecom_calc, batype, i, negate);
                        cursubtotal.SalesTotalRelativeDiscountList_.Add(reldiscount);
                        continue;
                    }
                    if ((flags & articletotalflag) != 0)
                    {
                        reldiscount = iTranslateToRelativeDiscount(ecom_calc, batype, i, negate);
                        cursubtotal.GrossRelativeDiscountList_.Add(reldiscount);
                        continue;
                    }

                    // we're encountering a discount configuration hitherto unknown
                    break;
                }

                // If neither loop moved forward, the entry at i fits no known category. Throwing
                // here is what stops the outer while loop from running forever.
                if (i == iold)
                {
                    ++i;
                    throw new InvalidOperationException(String.Format("Can not handle unexpected header discount type. Label: \"{0}\"", ecom_calc.GetDiscountLabel(batype, iold)));
                }

                // Here i is the index of the first charge not in this subtotal. The helper keeps
                // only the charges below i, removes all markups, and stores the resulting net
                // price as the subtotal price.
                iWorkaround_GetSubTotalPrice(p_bsk, cursubtotal.SubTotal_, i, false);
            }




            // prevsubtotal is true when the additional-charge pass created at least one subtotal;
            // cursubtotal then still refers to the last one.
            bool prevsubtotal = cursubtotal != null;
            batype = DiscountType.eBviDiscountType_Markup;
            numdiscounts = ecom_calc.GetNumDiscounts(batype);
            // Markup values are multiplied by -1 in iTranslateToRelativeDiscount, so a markup of
            // 10 is stored as -10.
            negate = true;
            i = 0;
            while (i < numdiscounts)
            {
                int iold = i;

                // Only the first markup iteration may continue the last additional-charge
                // subtotal; after that, prevsubtotal stays false.
                prevsubtotal = prevsubtotal && i == 0;
                // A new subtotal is opened unless a charge subtotal exists and the first markup is
                // not incremental. Example: after charge subtotal S1, markups [zero-flag,
                // incremental] put the zero-flag markup into S1's sales-total list and recompute
                // S1's price with only the markups below index 1. S2 is then opened for the
                // incremental markup.
                if (!prevsubtotal
                    || iIsDiscountIncremental(ecom_calc, batype, i))
                {
                    // create new sub total container object
                    cursubtotal = p_hdrpricing.CreateNewDiscountSubTotal();
                    cursubtotal.IncrementalDiscountList_.Clear();
                    cursubtotal.GrossRelativeDiscountList_.Clear();
                    cursubtotal.SalesTotalRelativeDiscountList_.Clear();

                    p_hdrpricing.HeaderDiscountSubTotalList_.Add(cursubtotal);
                }

                for (; i < numdiscounts; ++i)
                {
                    if (!iIsDiscountIncremental(ecom_calc, batype, i))
                    {
                        break;
                    }

                    reldiscount = iTranslateToRelativeDiscount(ecom_calc, batype, i, negate);
                    cursubtotal.IncrementalDiscountList_.Add(reldiscount);
                }

                for (; i < numdiscounts; ++i)
                {
                    const int discountflagsmask = (int)CalcItemFlags.cifBaseMask;
                    const int articletotalflag = (int)CalcItemFlags.cifBaseArticleTotal;
                    int flags = ecom_calc.GetDiscountFlags(batype, i);
                    flags &= discountflagsmask;
                    if (flags == 0)
                    {
                        reldiscount = iTranslateToRelativeDiscount(ecom_calc, batype, i, negate);
                        cursubtotal.SalesTotalRelativeDiscountList_.Add(reldiscount);
                        continue;
                    }
                    if ((flags & articletotalflag) != 0)
                    {
                        reldiscount = iTranslateToRelativeDiscount(ecom_calc, batype, i, negate);
                        cursubtotal.GrossRelativeDiscountList_.Add(reldiscount);
                        continue;
                    }

                    // we're encountering a discount configuration hitherto unknown
                    break;
                }

                // Same no-progress guard as for additional charges; the message reports the label
                // of the markup at iold.
                if (i == iold)
                {
                    ++i;
                    throw new InvalidOperationException(String.Format("Can not handle unexpected header discount type. Label: \"{0}\"", ecom_calc.GetDiscountLabel(batype, iold)));
                }

                // With the markup argument true, the helper keeps every additional charge and only
                // the markups below i, so this subtotal price includes all charges plus the
                // markups consumed so far.
                iWorkaround_GetSubTotalPrice(p_bsk, cursubtotal.SubTotal_, i, true);
                prevsubtotal = false;
            }

            // Read from the calculation fetched at the start of this method, after all subtotals
            // are built.
            ce = new CalcEntry((object[])bcalc.GetNetPrice());
            iProcessHdrPriceComponent(ce, p_hdrpricing.HeaderTotalNetPrice_);
        }

        /// <summary>
        /// Masks the discount's flags with the base mask and tests the incremental bit; bits
        /// outside the mask do not count.
        /// </summary>
        private bool iIsDiscountIncremental(Calculation p_ecom_calc, DiscountType p_dct, int p_idx)
        {
            int flags;
            const int discountflagsmask = (int)CalcItemFlags.cifBaseMask;
            const int incrementalflag = (int)CalcItemFlags.cifBaseIncremental;

            flags = p_ecom_calc.GetDiscountFlags(p_dct, p_idx);
            flags &= discountflagsmask;
            return ((flags & incrementalflag) != 0);
        }

        /// <summary>
        /// Initializes an article group calculation over the export view and the given view item
        /// ids, and returns the total value of its gross purchase price.
        /// </summary>
        private CalcEntry iWorkaround_GetGrossPurchasePrice(Basket2 p_bsk, BasketView p_exportview, string[] p_viewids)
        {
            ArticleGroupCalculation agcalc = p_bsk.CreateArticleGroupCalculation();
            agcalc.Initialize2(p_exportview, true, p_viewids);

            CalcItem ci = new CalcItem((object[])((ArticleCalculation2)agcalc).GetGrossPurchasePrice());
            return ci.TotalValue;
        }

        /// <summary>
        /// Writes the same calculation entry into both the single and the total component, so a
        /// subtotal's single and total prices are always equal.
        /// </summary>
        private void iProcessHdrPriceEntry(CalcEntry p_ce, tmpPriceEntry_ p_pe)
        {
            iProcessHdrPriceComponent(p_ce, p_pe.Single_);
            iProcessHdrPriceComponent(p_ce, p_pe.Total_);
        }

        /// <summary>
        /// Copies the value and the currency name, upper-cased with the invariant culture; for
        /// example, "eur" becomes "EUR".
        /// </summary>
        private void iProcessHdrPriceComponent(CalcEntry p_ce, tmpPriceComponent_ p_pc)
        {
            p_pc.Currency_ = (p_ce.Currency.Name.ToUpperInvariant());
            p_pc.Value_ = p_ce.Currency.Value;
        }

        /// <summary>
        /// Reads one discount by type and index, and copies its relative value as Percentage_, its
        /// single and total values with upper-cased currency names, its visibility and its label.
        /// </summary>
        private tmpRelDiscount_ iTranslateToRelativeDiscount(Calculation p_calc, DiscountType p_dctype, int p_idx, bool p_negate)
        {
            CalcItem ci;
            // rfactor is -1 for markups and 1 for additional charges; a markup with relative value
            // 5 and total 20 yields Percentage_ -5 and Total_ -20.
            decimal rfactor = p_negate ? decimal.MinusOne : decimal.One;
            tmpRelDiscount_ retval = tmpRelDiscountClass.CreateNewInstance();

            ci = new CalcItem((object[])p_calc.GetDiscount(p_dctype, p_idx));

            retval.Percentage_ = ci.RelativeValue.Currency.Value * rfactor;

            retval.Single_.Value_ = ci.SingleValue.Currency.Value * rfactor;
            retval.Single_.Currency_ = ci.SingleValue.Currency.Name.ToUpperInvariant();

            retval.Total_.Value_ = ci.TotalValue.Currency.Value * rfactor;
            retval.Total_.Currency_ = ci.TotalValue.Currency.Name.ToUpperInvariant();

            retval.Visible_ = ci.IsVisible;
            retval.Label_ = p_calc.GetDiscountLabel(p_dctype, p_idx);
            return retval;
        }

        /// <summary>
        /// Deletes discounts from the end of each list backward, so the indexes still to be deleted
        /// stay valid, then reads the net price of what remains into p_pe. For an additional-charge
        /// subtotal, every markup and every charge at index p_lastidx or above is deleted; for a
        /// markup subtotal, only markups at p_lastidx or above are deleted. Example: five charges
        /// with p_lastidx 3 leave charges 0 to 2.
        /// </summary>
        private void iWorkaround_GetSubTotalPrice(Basket2 p_basket, tmpPriceEntry_ p_pe, int p_lastidx, bool p_ismarkup)
        {
            BasketCalculation bcalc = p_basket.GetCalculation(true);
            Calculation ecom_calc = (Calculation)bcalc;
            DiscountType dt;
            int idx;

            if (!p_ismarkup)
            {
                dt = DiscountType.eBviDiscountType_Markup;
                idx = ecom_calc.GetNumDiscounts(dt);

                while (idx > 0)
                {
                    --idx;
                    ecom_calc.DeleteDiscount(dt, idx);
                }
                dt = DiscountType.eBviDiscountType_AdditionalCharge;
                idx = ecom_calc.GetNumDiscounts(dt);

                while (idx > p_lastidx)
                {
                    --idx;
                    ecom_calc.DeleteDiscount(dt, idx);
                }
            }
            else
            {
                dt = DiscountType.eBviDiscountType_Markup;
                idx = ecom_calc.GetNumDiscounts(dt);

                while (idx > p_lastidx)
                {
                    --idx;
                    ecom_calc.DeleteDiscount(dt, idx);
                }
            }

            CalcEntry ce = new CalcEntry((object[])bcalc.GetNetPrice());
            iProcessHdrPriceEntry(ce, p_pe);
        }

        /// <summary>
        /// Appends, in row order, the lines of every visible basket text row that has text in
        /// p_lang to the common header text. CommonHeaderText_ is not cleared here, so any earlier
        /// lines stay.
        /// </summary>
        private void iProcessProjectTexts(Basket2 p_bsk, string p_lang, tmpHeaderTexts_ p_hdrtexts)
        {
            TextManager2 tm = (TextManager2)p_bsk.CreateBasketTextManager();

            string[] langs = null;
            foreach (object o in (object[])tm.GetTableRows(p_bsk))
            {
                TextTableRow row = new TextTableRow((object[])o);

                if (row.IsVisible)
                {
                    // A row with no text in the project language adds no line.
                    langs = (string[])tm.GetTextLanguages(p_bsk, row.TextID);
                    if (0 > Array.IndexOf(langs, p_lang))
                        continue;
                    // Helper.SeparateTextLines splits the row's text into lines, and each line is
                    // added as its own entry.
                    string[] commontxt = Helper.SeparateTextLines(tm.GetText(p_bsk, row.TextID, p_lang));
                    p_hdrtexts.CommonHeaderText_.AddRange(commontxt);
                }
            }
        }


        /// <summary>
        /// Produces a short string containing information about this producer instance and its configuration.
        /// </summary>
        /// <returns></returns>
        private string iGetProducerComment()
        {
            // Serves only as the factory for elements; the root is never appended to it, and only
            // the root's OuterXml is returned.
            XmlDocument xdoc = new XmlDocument();

            AsmVersion asminfo = new AsmVersion(typeof(OexProperties));



            // root element: <oexProducer>
            XmlElement xroot = xdoc.CreateElement("oexProducer");

            //  <vName>assembly name</vName>
            XmlElement xsubcur;
            // Name and version come from the assembly containing OexProperties, not from the
            // server application.
            string xsubElText = asminfo.AsmName;
            xsubcur = Helper.CreateNewXmlElement(xdoc, "vName", xsubElText);
            xroot.AppendChild(xsubcur);

            //  <vEdition>Standard</vEdition>
            xsubElText = "Standard";
            xsubcur = Helper.CreateNewXmlElement(xdoc, "vEdition", xsubElText);
            xroot.AppendChild(xsubcur);

            //  <vVersionMajor>major version</vVersionMajor>
            xsubElText = asminfo.Major.ToString();
            xsubcur = Helper.CreateNewXmlElement(xdoc, "vVersionMajor", xsubElText);
            xroot.AppendChild(xsubcur);

            //  <vVersionMinor>minor version</vVersionMinor>
            xsubElText = asminfo.Minor.ToString();
            xsubcur = Helper.CreateNewXmlElement(xdoc, "vVersionMinor", xsubElText);
            xroot.AppendChild(xsubcur);

            //  <vVersionName>version name (plus)</vVersionName>
            xsubElText = asminfo.GetVersionName() + " (plus)";
            xsubcur = Helper.CreateNewXmlElement(xdoc, "vVersionName", xsubElText);
            xroot.AppendChild(xsubcur);

            // Returns the root element's markup only, without an XML declaration, with its five
            // children in the order they were appended.
            return xroot.OuterXml;
        }

        /// <summary>
        /// Parses the server's ApplicationVersion into the ref arguments, which the constructor
        /// passes as m_vers_mj and m_vers_mn; any string that does not match four dot-separated
        /// numbers throws a logged OexExportException.
        /// </summary>
        private void iInitVersionNumbers(ref int p_mj, ref int p_mn)
        {
            m_log.Trace("Enter.");

            // One version part is either 0 or a decimal from 1 to 65535 with no leading zero; "0",
            // "42" and "65535" match, while "007" and "65536" do not.
            const string group = @"0|[1-9][0-9]{0,3}|[1-5][0-9]{4}|6[0-4][0-9]{3}|65[0-4][0-9]{2}|655[0-2][0-9]|6553[0-5]";

            // example match: "1.2.7036.0"
            Regex re = new Regex("^(" + group + @")\.(" + group + @")\.("
                                    + group + @")\.(" + group + @")$");
            // The pattern is anchored at both ends, so "1.2.3" and "1.2.3.4.5" fail; a null
            // version string makes Match throw ArgumentNullException.
            Match m = re.Match(m_serverapp.ApplicationVersion);

            bool isok_p_mj = false;
            bool isok_p_mn = false;

            if (m.Success)
            {
                // Groups 1 and 2 are the major and minor parts; because the pattern caps them at
                // 65535, int.TryParse succeeds whenever the match does.
                isok_p_mj = int.TryParse(m.Groups[1].ToString(), out p_mj);
                isok_p_mn = int.TryParse(m.Groups[2].ToString(), out p_mn);
            }

            // Without a match both flags stay false, so this one check covers both a failed match
            // and a failed parse.
            if ((!isok_p_mj) || (!isok_p_mn))
            {
                OexExportException e = new OexExportException(Properties.Resources.OexProperties_ErrParsingAppVerName);
                m_log.Error(e);
                throw e;
            }

            m_log.Trace("Leave.");
        }
        #endregion
    }
}
