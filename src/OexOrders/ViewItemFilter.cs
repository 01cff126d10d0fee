/*
 * Translates the whole basket view, starting at its top folder, into a position tree for export,
 * and then derives data per manufacturer from that tree. PreparePositionLists walks the view items
 * depth-first and checks each one. It converts each item by type into an article, folder, dummy or
 * text position, fills in texts, image, options and purchase, sales and VAT pricing, and attaches
 * the result under its parent. From the finished tree it groups articles by manufacturer id, tags
 * the ancestors of every article, and builds one copy of the tree per manufacturer, in which the
 * articles of other manufacturers become dummies. The results are exposed through read-only
 * properties, which stay null until PreparePositionLists has returned true.
 */
using System;
using System.Linq;

namespace RenraDex.OexOrders
{
    #region Using Directives

    using System.Collections.Generic;
    using RenraDex.OexOrders.Config;
    using RenraDex.OexOrders.PositionData;

    using NLogManager = RenraDex.Logging.OexNLogManager;
    using RenraDex.OexOrders.PositionData.Impl;

    using EAICOM;
    using RenraDex.OexOrders.Pricing.Impl;
    using RenraDex.BasketTypes;
    using RenraDex.OexOrders.Pricing;
    using RenraDex.Properties;

    #endregion

    /// <summary>
    /// Wraps one basket and one of its views. A call to PreparePositionLists that returns false
    /// leaves results from an earlier call in place.
    /// </summary>
    internal class ViewItemFilter
    {
        #region Log

        private static readonly NLog.Logger m_log = NLogManager.LogFactory.GetCurrentClassLogger();

        #endregion Log

        #region Fields

        #region external

        private readonly Basket m_basket;
        private readonly BasketView m_view;

        private readonly RegistrySettings m_regset;
        /// <summary>
        /// Created from the basket in the constructor; every item text is read through it in
        /// m_projlang.
        /// </summary>
        private readonly TextManager2 m_txtmngr;
        private readonly ImageFactory m_imgfactory;

        /// <summary>
        /// Supplies the text ids used for the short, long, variant, additional and special texts of
        /// each item.
        /// </summary>
        private readonly ItemTextConfig m_itmtxtcfg;

        /// <summary>
        /// Language passed to every text lookup; the constructor rejects null and empty values.
        /// </summary>
        private readonly string m_projlang;

        #endregion external

        #region calculated

        /// <summary>
        /// Keys of m_manpostables, copied into an array by iExtractManIds.
        /// </summary>
        private string[] m_manids;
        /// <summary>
        /// Maps each manufacturer id to the article positions carrying that id, in the order the
        /// depth-first walk of the tree met them.
        /// </summary>
        private Dictionary<string, tmpPosition[]> m_manpostables;
        private tmpPosition[] m_artpostable;
        private string[] m_artviewidtable;
        /// <summary>
        /// The complete translated tree, including folders, text positions and dummies.
        /// </summary>
        private tmpPositionList m_postree;
        /// <summary>
        /// One tree per manufacturer id, each with the same shape and position numbers as
        /// m_postree.
        /// </summary>
        private Dictionary<string, tmpPositionList> m_manpostrees;

        #endregion calculated

        #endregion

        #region Properties

        #region calculated

        /// <summary>
        /// This and the other calculated properties return null until PreparePositionLists has
        /// returned true.
        /// </summary>
        public string[] ManIds
        {
            get { return m_manids; }
        }

        public Dictionary<string, tmpPosition[]> ManPosTables
        {
            get { return m_manpostables; }
        }

        public tmpPosition[] ArtPosTable
        {
            get { return m_artpostable; }
        }

        public string[] ArtViewIdTable
        {
            get { return m_artviewidtable; }
        }

        public tmpPositionList PositionTree
        {
            get { return m_postree; }
        }

        public Dictionary<string, tmpPositionList> ManPosTrees
        {
            get { return m_manpostrees; }
        }

        #endregion calculated

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Validates all arguments before storing anything, so a failed construction leaves no
        /// partly built object. The text manager is created from the basket and must be a
        /// TextManager2, otherwise the cast throws.
        /// </summary>
        public ViewItemFilter(Basket p_basket, BasketView p_bskview, ImageFactory p_imgfactory, RegistrySettings p_regset, string p_prjlang)
        {
            m_log.Trace("Enter.");
            if (p_basket == null) { throw new ArgumentNullException("p_basket"); }
            if (p_bskview == null) { throw new ArgumentNullException("p_bskview"); }
            if (p_imgfactory == null) { throw new ArgumentNullException("p_imgfactory"); }
            if (p_regset == null) { throw new ArgumentNullException("p_regset"); }
            if (p_prjlang == null) { throw new ArgumentNullException("p_prjlang"); }
            if (String.Empty == p_prjlang) { throw new ArgumentException("A valid project language is mandatory", "p_prjlang"); }

            m_basket = p_basket;
            m_view = p_bskview;
            m_regset = p_regset;
            m_txtmngr = (TextManager2)p_basket.CreateArticleTextManager();
            // Text ids are resolved against the view's top folder, the same item the translation
            // walk starts from.
            m_itmtxtcfg = new ItemTextConfig(m_txtmngr, m_view.TopFolder);
            m_imgfactory = p_imgfactory;
            m_projlang = p_prjlang;

            // Calculated results start out null; only a successful PreparePositionLists fills
            // them.
            m_manids = null;
            m_artpostable = null;
            m_artviewidtable = null;
            m_postree = null;
            m_manpostables = null;
            m_manpostrees = null;

            m_log.Trace("Leave.");
        }

        #endregion Constructors

        #region Methods

        #region Interface

        /// <summary>
        /// Builds all calculated results for the whole view when p_itemids is null, and throws
        /// NotSupportedException for any other value. Returns true only if at least one article was
        /// found. A view with folders but no articles throws OexExportException. A view with
        /// neither returns false and leaves the properties unchanged.
        /// </summary>
        public bool PreparePositionLists(string[] p_itemids)
        {
            m_log.Trace("Enter.");

            BasketViewItem3 startitem;
            tmpPositionList_ poslista;
            bool retval = false;

            if (null == p_itemids)
            {
                // The top folder itself is not translated; its children become the children of the
                // list's root position.
                startitem = (BasketViewItem3)m_view.TopFolder;
                poslista = tmpPositionListClass.CreateNewInstance();

                iPositionTranslationRecursion(poslista, poslista.RootPosition_, startitem);

                if (0 != poslista.NumArticles)
                {
                    // Order matters: the manufacturer id array is taken from m_manpostables, and
                    // the per-manufacturer trees need that array.
                    m_manpostables = iCollectAvailableManIDs(poslista);
                    m_manids = iExtractManIds(m_manpostables);
                    m_artpostable = poslista.GetArtPosTable();
                    m_artviewidtable = poslista.GetViewItemIdTable();
                    m_postree = poslista;
                    // Builds one copy of poslista per manufacturer id; m_postree keeps the
                    // unfiltered original.
                    m_manpostrees = iCreateManSpecificPosTrees(m_manids, poslista);
                    retval = true;
                }
                else if (0 != poslista.NumFolders) { throw new OexExportException("Can not export only folders."); }
            }
            else { throw new NotSupportedException("Preparing position lists for selected items is not supported."); }

            m_log.Trace("Leave.");

            return retval;
        }

        #endregion Interface


        #region Processing

        /// <summary>
        /// Translates every child of p_parent into a position, attaches it under p_position and
        /// then recurses into that child. Siblings are therefore added in view order, and each
        /// subtree is complete before the next sibling is handled. Any inconsistent item,
        /// incomplete user article, undefined type or unknown type aborts the whole walk with
        /// OexExportException.
        /// </summary>
        private void iPositionTranslationRecursion(tmpPositionList_ p_poslist, tmpPosition_ p_position, BasketViewItem3 p_parent)
        {
            // The view is read as its configuration only to stamp ViewId on every created
            // position.
            BasketViewConfig cfg = (BasketViewConfig)m_view;

            object[] children = (object[])p_parent.Children;

            tmpPosition_ childpos;

            foreach (BasketViewItem3 child in children)
            {
                childpos = null;

                // Both checks run before the type switch, so they also apply to items that the
                // switch later ignores.
                iCheckForInconsistency(child);
                iCheckUserArticleForMissingInformation(child);

                switch (child.Type2)
                {
                    case ItemType.eBviTypeArticle:
                    case ItemType.eBviTypeArticleExcess:
                    case ItemType.eBviTypeArticlePlanning:
                    case ItemType.eBviTypeArticleSetArticle:
                        // Catalog articles, excess, planning and set-article parts all become
                        // ordinary articles; only the user-article flag differs from the next
                        // case.
                        childpos = iTranslateArticleToArticle(p_poslist, (ArticleViewItem3)child, false).PositionInterface_;
                        break;

                    case ItemType.eBviTypeUserArticle:
                        childpos = iTranslateArticleToArticle(p_poslist, (ArticleViewItem3)child, true).PositionInterface_;
                        break;

                    case ItemType.eBviTypeFolder:
                    case ItemType.eBviTypeSetArticle:
                        // Set articles are exported as folders, so their parts end up as child
                        // positions beneath them.
                        childpos = iTranslateFolderToFolder(p_poslist, (FolderViewItem)child).PositionInterface_;
                        break;

                    case ItemType.eBviTypeUserArticleSetArticle:
                        // A user-defined set article also becomes a folder, but its name and total
                        // are taken from the article's own data.
                        childpos = iTranslateSetArticleToFolder(p_poslist, (ArticleViewItem3)child).PositionInterface_;
                        break;

                    case ItemType.eBviTypePartialPlanning:
                    case ItemType.eBviTypePartialPlanningSetArticle:
                        // Partial plannings become dummies; dummies get no item texts further
                        // down.
                        childpos = iTranslatePartialPlanningToDummy(p_poslist, (ArticleViewItem3)child).PositionInterface_;
                        break;

                    case ItemType.eBviTypeGroup:
                        childpos = iTranslateGroupToFolder(p_poslist, (ArticleViewItem3)child).PositionInterface_;
                        break;

                    case ItemType.eBviTypeAddText:
                        childpos = iTranslateAddTextToTextPos(p_poslist, (AddTextViewItem)child).PositionInterface_;
                        break;

                    // Representatives produce no position; childpos stays null, so the else branch
                    // below reports any children being dropped.
                    case ItemType.eBviTypeRepresentative:
                        string msg = "Item \"{0}\" at position {1} has been ignored (type = {2}).";
                        msg = String.Format(msg, child.Label, child.PositionNumber, child.Type2.ToString());
                        m_log.Warn(msg);
                        break;

                    case ItemType.eBviTypeUndefined:
                        msg = "Inconsistent basket state.";
                        throw new OexExportException(msg);

                    default:
                        msg = "Found an unknown item type at position {0}.";
                        msg = String.Format(msg, child.PositionNumber);
                        throw new OexExportException(msg);
                }

                // A null childpos occurs only for ignored item types; every translated item has a
                // position here.
                if (null != childpos)
                {
                    // Texts are cleared for every position, so dummies end up with empty texts
                    // rather than stale ones.
                    childpos.PositionTexts_.Clear();

                    if (childpos.Type != tmpPositionType.Dummy) { iRetrieveItemTexts(child, childpos.PositionTexts_); }

                    // Links the position back to both the basket item and the view item, so
                    // exported data can be matched to its source.
                    childpos.BasketItemId_ = child.BasketItem.ItemId;
                    childpos.ViewItemId_ = child.ItemId;
                    childpos.ViewId_ = cfg.ViewId;
                    childpos.UserDefinedFlag_ = false;

                    // The child is attached before recursing, so its own children have a parent
                    // chain that iTrackBackAndTagParents can later follow.
                    p_position.AddChildPosition(childpos);

                    iPositionTranslationRecursion(p_poslist, childpos, child);
                }
                else
                {
                    // Children of an ignored item are not translated at all; a warning is logged
                    // only when there were any.
                    object[] subchildren = (object[])child.Children;
                    if (null != subchildren && 0 != subchildren.Length)
                    {
                        String msg = @"Item ""{0}"" at position {1} has been dropped. ";
                        msg += "All of its child items will be ignored.";
                        msg = String.Format(msg, child.Label, child.PositionNumber);
                        m_log.Warn(msg);
                    }
                }
            }
        }

        /// <summary>
        /// Only items that are ArticleViewItem2 can be flagged inconsistent; other item types pass
        /// unchecked.
        /// </summary>
        private void iCheckForInconsistency(BasketViewItem3 p_bvi)
        {
            ArticleViewItem2 artitem = p_bvi as ArticleViewItem2;

            if (null != artitem)
            {
                if (artitem.Inconsistency)
                {
                    string msg = String.Format(@"Item ""{0}"" at position {1} is in an inconsistent state.", p_bvi.Label, p_bvi.PositionNumber.ToString());
                    msg += " Reason: {0}";
                    msg = String.Format(msg, artitem.InconsistencyReason);
                    throw new OexExportException(msg);
                }
            }
        }

        /// <summary>
        /// A user article needs a base article number, a manufacturer id and a series id; if any
        /// one of them is null or empty, the export stops.
        /// </summary>
        private void iCheckUserArticleForMissingInformation(BasketViewItem3 p_bvi)
        {
            ItemType type = p_bvi.Type2;

            if (ItemType.eBviTypeUserArticle == type)
            {
                ArticleViewItem2 userart = (ArticleViewItem2)p_bvi;
                if ((string.IsNullOrEmpty(userart.BaseArticleNumber) | string.IsNullOrEmpty(userart.ManufacturerId) | string.IsNullOrEmpty(userart.SeriesId)))
                {
                    throw new OexExportException(string.Format(@"For the user article ""{0}"" at position {1} some mandatory information is still missing (e.g. base article number, manufacturer id, series id).", p_bvi.Label, p_bvi.PositionNumber.ToString()));
                }
            }
        }

        /// <summary>
        /// Creates an article position from a view article: identity, quantity, image, article
        /// number, options and pricing. p_userarticle only sets IsUserArticle_; the rest of the
        /// translation is the same for both kinds.
        /// </summary>
        private tmpArticle_ iTranslateArticleToArticle(tmpPositionList_ p_poslist, ArticleViewItem3 p_avi, bool p_userarticle)
        {
            BasketViewItem3 bvi = (BasketViewItem3)p_avi;

            tmpArticle_ art = p_poslist.CreateNewArticle(bvi.PositionNumber, p_avi.BaseArticleNumber);
            // Every article gets the same fixed unit code, whatever the view item holds.
            art.Unit_ = "C62";
            art.ManID_ = p_avi.ManufacturerId;
            art.SeriesID_ = p_avi.SeriesId;
            // Parts of a set article are scaled by the set's own quantity; see
            // iGetQuantityCorretionFactor.
            art.Quantity_ = (p_avi.Quantity * iGetQuantityCorretionFactor(bvi));
            art.IsAlternative_ = p_avi.AlternativePosition;
            art.IsUserArticle_ = p_userarticle;
            // Null when the view article has no generated image URI.
            art.Image_ = iGetViewArticleImage(p_avi.GeneratedImage);

            tmpArtNumber_ artnum = art.ArticleNumber_;
            artnum.Clear();
            artnum.FinalArticleNumber_ = p_avi.FinalArticleNumber;
            artnum.VariantCode_ = p_avi.VariantCode;

            // Options are rebuilt from the item's current features, one option per feature, with
            // the class text left empty.
            art.ClearArtOptions();
            var features = RenraDex.BasketTypes.ArticleFeature.ConvertToArticleFeatureArray(p_avi.GetAllArticleFeatures() as object[]);
            foreach (RenraDex.BasketTypes.ArticleFeature feat in features)
            {
                tmpArtOption_ opt = art.CreateNewArtOption(String.Empty, feat.OptionID);
                opt.Visible_ = feat.IsVisible;
                opt.ClassText_ = String.Empty;
                opt.IdText_ = feat.OptionName;
                opt.Value_ = feat.ValueID;
                opt.ValueText_ = feat.ValueText;
            }

            iProcessArticlePricing(p_avi, art.ArtPricing_);

            return art;
        }

        /// <summary>
        /// Returns 1.0 for items outside a set article. For a set-article part it returns the
        /// quantity of the owning set, looked up through SetArticleId. Example: part quantity 2
        /// inside a set of quantity 3 gives an exported quantity of 2 × 3 = 6.
        /// </summary>
        private double iGetQuantityCorretionFactor(BasketViewItem3 p_bvi)
        {
            double retval = 1.0;

            if (p_bvi.IsSetArticlePart)
            {
                ArticleViewItem avi = (ArticleViewItem)m_view.GetItem(p_bvi.SetArticleId);
                retval = avi.GetCalculation(true).Quantity;
            }

            return retval;
        }

        /// <summary>
        /// Loads the image behind a URI as bytes by letting the image factory write it to a
        /// temporary file and reading that file back. A null or empty URI returns null without
        /// touching the file system.
        /// </summary>
        private byte[] iGetViewArticleImage(string p_imguri)
        {
            string tmpfile = null;
            byte[] image = null;

            if (!string.IsNullOrEmpty(p_imguri))
            {
                try
                {
                    tmpfile = System.IO.Path.GetTempFileName();
                    m_imgfactory.SaveImageFromURI(p_imguri, tmpfile);
                    image = System.IO.File.ReadAllBytes(tmpfile);
                }
                catch(Exception) { throw; }
                finally
                {
                    // The temporary file is removed even when saving or reading fails. An error
                    // during deletion is swallowed, so it cannot hide the original exception.
                    if (System.IO.File.Exists(tmpfile))
                    {
                        try { System.IO.File.Delete(tmpfile); }
                        catch (Exception) { }
                    }
                }
            }

            return image;
        }

        /// <summary>
        /// Fills the purchase, sales and VAT sections of an article's pricing. Each discount list
        /// is cut into subtotals: a run of incremental discounts followed by a run of
        /// gross-relative ones. After each subtotal, iWorkaround_GetSubTotalPrice records the price
        /// reached at that point. Example: vendor discounts flagged I, I, G, I, G give two
        /// subtotals, [I, I | G] and [I | G].
        /// </summary>
        private void iProcessArticlePricing(ArticleViewItem3 p_avi, tmpArtPricing_ p_artpricing)
        {
            const int discountflagsmask = (int)BasketTypes.CalcItemFlags.cifBaseMask;
            const int grossrelativeflag = (int)BasketTypes.CalcItemFlags.cifBaseGrossPurchasePrice;

            ArticleCalculation2 cal = (ArticleCalculation2)p_avi.GetCalculation(true);
            Calculation cb = (Calculation)cal;
            tmpDiscountSubTotal_ subtotal;
            tmpRelDiscount_ sectiondiscount;
            int startidx;
            int idx;

            // Purchase section: original price from the price data, gross purchase price and net
            // purchase price from the calculation, then the vendor discounts.
            tmpPricingSection_ sec = p_artpricing.Purchase_;
            sec.DiscountSubTotalList_.Clear();

            Currency currency = new Currency(p_avi.PDPurchasePrice as object[]);
            iProcessPriceComponent(currency, sec.OriginalPrice_);

            CalcItem calitem = new CalcItem(cal.GetGrossPurchasePrice() as object[]);
            iProcessPriceEntry(calitem, sec.GrossPrice_);

            calitem = new CalcItem(cal.GetPurchasePrice() as object[]);
            iProcessPriceEntry(calitem, sec.NetPrice_);

            // One pass of this loop builds one subtotal and moves idx past the discounts it
            // consumed.
            DiscountType dctype = DiscountType.eBviDiscountType_Vendor;
            int numdis = cb.GetNumDiscounts(dctype);
            idx = 0;
            while (idx < numdis)
            {
                startidx = idx;

                subtotal = tmpDiscountSubTotalClass.CreateNewInstance();
                subtotal.IncrementalDiscountList_.Clear();
                subtotal.GrossRelativeDiscountList_.Clear();
                subtotal.SalesTotalRelativeDiscountList_.Clear();
                sec.DiscountSubTotalList_.Add(subtotal);

                // First run: consecutive discounts whose masked flags carry the incremental bit.
                for (; idx < numdis && iIsDiscountIncremental(cb, dctype, idx); idx++)
                {
                    sectiondiscount = iTranslateToRelativeDiscount(cb, dctype, idx);
                    subtotal.IncrementalDiscountList_.Add(sectiondiscount);
                }

                // Second run for vendor discounts: the masked flags must carry the
                // gross-purchase-price bit. The sales loops below instead require all masked flag
                // bits to be clear.
                for (; idx < numdis && 0 != (cb.GetDiscountFlags(dctype, idx) & discountflagsmask & grossrelativeflag); idx++)
                {
                    sectiondiscount = iTranslateToRelativeDiscount(cb, dctype, idx);
                    subtotal.GrossRelativeDiscountList_.Add(sectiondiscount);
                }

                // If neither run consumed a discount, idx would never advance and the loop would
                // not end, so the unknown discount kind is reported instead.
                if (idx == startidx)
                {
                    throw new InvalidOperationException(String.Format("Can not handle unexpected vendor discount type. Label: \"{0}\"", cb.GetDiscountLabel(dctype, idx)));
                }

                // idx now points just past this subtotal, so discounts up to that point are kept
                // for the purchase price read back.
                iWorkaround_GetSubTotalPrice(p_avi, subtotal.SubTotal_, idx, true, false);
            }

            // Sales section: original sales price, gross sales price and net price, then
            // catalog-gross discounts followed by gross discounts.
            sec = p_artpricing.Sales_;
            sec.DiscountSubTotalList_.Clear();
            // Reset so that subtotal is non-null afterwards only if the catalog-gross loop created
            // at least one subtotal.
            subtotal = null;

            currency = new Currency(p_avi.PDSalesPrice as object[]);
            iProcessPriceComponent(currency, sec.OriginalPrice_);

            calitem = new CalcItem(cal.GetSalesPrice() as object[]);
            iProcessPriceEntry(calitem, sec.GrossPrice_);

            calitem = new CalcItem(cal.GetNetPrice() as object[]);
            iProcessPriceEntry(calitem, sec.NetPrice_);

            dctype = DiscountType.eBviDiscountType_CatalogGross;
            numdis = cb.GetNumDiscounts(dctype);
            idx = 0;
            while (idx < numdis)
            {
                startidx = idx;

                subtotal = tmpDiscountSubTotalClass.CreateNewInstance();
                subtotal.IncrementalDiscountList_.Clear();
                subtotal.GrossRelativeDiscountList_.Clear();
                subtotal.SalesTotalRelativeDiscountList_.Clear();
                sec.DiscountSubTotalList_.Add(subtotal);

                for (; idx < numdis && iIsDiscountIncremental(cb, dctype, idx); idx++)
                {
                    sectiondiscount = iTranslateToRelativeDiscount(cb, dctype, idx);
                    subtotal.IncrementalDiscountList_.Add(sectiondiscount);
                }

                for (; idx < numdis && 0 == (cb.GetDiscountFlags(dctype, idx) & discountflagsmask); idx++)
                {
                    sectiondiscount = iTranslateToRelativeDiscount(cb, dctype, idx);
                    subtotal.GrossRelativeDiscountList_.Add(sectiondiscount);
                }

                if (idx == startidx)
                {
                    throw new InvalidOperationException(String.Format("Can not handle unexpected sales discount type. Label: \"{0}\"", cb.GetDiscountLabel(dctype, idx)));
                }

                iWorkaround_GetSubTotalPrice(p_avi, subtotal.SubTotal_, idx, false, false);
            }

            // True when catalog-gross subtotals exist. In that case the first gross discounts may
            // continue the last of those subtotals instead of opening a new one.
            bool containsXGDs = null != subtotal;
            dctype = DiscountType.eBviDiscountType_Gross;
            numdis = cb.GetNumDiscounts(dctype);
            idx = 0;
            while (idx < numdis)
            {
                // When every gross discount has a relative value of zero, none of them is exported
                // and no subtotal is added for them.
                if (iHasJustDiscountsWithZeroValues(cb, dctype))
                {
                    // Special case: Vendor Discount Gross without SAP data.
                    // The values of all discounts (one or more) are 0.000.
                    // In such cases these dummy values are ignored.
                    break;
                }

                startidx = idx;
                // Only the first pass (idx 0) may reuse the catalog-gross subtotal; later passes
                // always open a new one.
                containsXGDs = containsXGDs && 0 == idx;

                // A new subtotal is opened unless catalog-gross subtotals exist and the first
                // gross discount is gross-relative. Example: catalog-gross subtotal [I | G]
                // followed by gross discounts G, I, G gives [I | G, G] and then [I | G].
                if (!containsXGDs || iIsDiscountIncremental(cb, dctype, idx))
                {
                    subtotal = tmpDiscountSubTotalClass.CreateNewInstance();
                    subtotal.IncrementalDiscountList_.Clear();
                    subtotal.GrossRelativeDiscountList_.Clear();
                    subtotal.SalesTotalRelativeDiscountList_.Clear();
                    sec.DiscountSubTotalList_.Add(subtotal);
                }

                for (; idx < numdis && iIsDiscountIncremental(cb, dctype, idx); idx++)
                {
                    sectiondiscount = iTranslateToRelativeDiscount(cb, dctype, idx);
                    subtotal.IncrementalDiscountList_.Add(sectiondiscount);
                }

                for (; idx < numdis && 0 == (cb.GetDiscountFlags(dctype, idx) & discountflagsmask); idx++)
                {
                    sectiondiscount = iTranslateToRelativeDiscount(cb, dctype, idx);
                    subtotal.GrossRelativeDiscountList_.Add(sectiondiscount);
                }

                if (idx == startidx)
                {
                    throw new InvalidOperationException(String.Format("Can not handle unexpected sales discount type. Label: \"{0}\"", cb.GetDiscountLabel(dctype, idx)));
                }

                // The add-charge flag makes the workaround trim only gross discounts and read the
                // net price.
                iWorkaround_GetSubTotalPrice(p_avi, subtotal.SubTotal_, idx, false, true);
                // Cleared so that every further pass opens its own subtotal.
                containsXGDs = false;
            }

            // VAT percentage comes from the relative value; single and total amounts are copied
            // with upper-cased currency names.
            tmpVAT_ vat = p_artpricing.VAT_;

            calitem = new CalcItem(cb.GetVAT() as object[]);
            vat.Percentage_ = calitem.RelativeValue.Currency.Value;
            iProcessPriceComponent(calitem.SingleValue, vat.Single_);
            iProcessPriceComponent(calitem.TotalValue, vat.Total_);
        }

        /// <summary>
        /// True when the discount's flags, reduced to the base mask, include the incremental bit.
        /// </summary>
        private bool iIsDiscountIncremental(Calculation p_ecom_calc, DiscountType p_dct, int p_idx)
        {
            const int discountflagsmask = (int)BasketTypes.CalcItemFlags.cifBaseMask;
            const int incrementalflag = (int)BasketTypes.CalcItemFlags.cifBaseIncremental;
            int flags;

            flags = p_ecom_calc.GetDiscountFlags(p_dct, p_idx);
            flags &= discountflagsmask;

            return 0 != (flags & incrementalflag);
        }

        private void iProcessPriceEntry(CalcItem p_ci, tmpPriceEntry_ p_pe)
        {
            iProcessPriceComponent(p_ci.SingleValue, p_pe.Single_);
            iProcessPriceComponent(p_ci.TotalValue, p_pe.Total_);
        }

        private void iProcessPriceComponent(CalcEntry p_ce, tmpPriceComponent_ p_pc)
        {
            iProcessPriceComponent(p_ce.Currency, p_pc);
        }

        /// <summary>
        /// Currency names are upper-cased with the invariant culture, so output does not depend on
        /// the machine's locale.
        /// </summary>
        private void iProcessPriceComponent(Currency p_cu, tmpPriceComponent_ p_pc)
        {
            p_pc.Currency_ = p_cu.Name.ToUpperInvariant();
            p_pc.Value_ = p_cu.Value;
        }

        /// <summary>
        /// Returns true when no discount of the given type has a non-zero relative value. With zero
        /// discounts it also returns true, but the only caller checks this inside a loop that runs
        /// only when discounts exist.
        /// </summary>
        private bool iHasJustDiscountsWithZeroValues(Calculation p_calc, DiscountType p_dctype)
        {
            bool containsonlyzeros = true;

            {
                int numdiscounts = p_calc.GetNumDiscounts(p_dctype);
                for (int iidx = 0; iidx < numdiscounts; iidx++)
                {
                    CalcItem calitem = new CalcItem(p_calc.GetDiscount(p_dctype, iidx) as object[]);
                    if (decimal.Zero != calitem.RelativeValue.Currency.Value)
                    {
                        containsonlyzeros = false;
                        break;
                    }
                }
            }

            return containsonlyzeros;
        }

        /// <summary>
        /// Copies one discount into a new relative discount: percentage, single and total amounts
        /// with upper-cased currencies, visibility, and the label taken from the calculation.
        /// </summary>
        private tmpRelDiscount_ iTranslateToRelativeDiscount(Calculation p_calc, DiscountType p_dctype, int p_idx)
        {
            tmpRelDiscount_ disc = tmpRelDiscountClass.CreateNewInstance();

            CalcItem discput = new CalcItem(p_calc.GetDiscount(p_dctype, p_idx) as object[]);
            disc.Percentage_ = discput.RelativeValue.Currency.Value;

            disc.Single_.Value_ = discput.SingleValue.Currency.Value;
            disc.Single_.Currency_ = discput.SingleValue.Currency.Name.ToUpperInvariant();

            disc.Total_.Value_ = discput.TotalValue.Currency.Value;
            disc.Total_.Currency_ = discput.TotalValue.Currency.Name.ToUpperInvariant();

            disc.Visible_ = discput.IsVisible;
            disc.Label_ = p_calc.GetDiscountLabel(p_dctype, p_idx);

            return disc;
        }

        /// <summary>
        /// Reads the price reached after the discounts before p_lastidx by deleting discounts from
        /// the calculation returned by GetCalculation(true). Purchase deletes vendor discounts from
        /// p_lastidx on and reads the purchase price. Catalog-gross deletes all gross discounts and
        /// catalog-gross discounts from p_lastidx on, then reads the net price. Add-charge deletes
        /// gross discounts from p_lastidx on, then reads the net price. Purchase combined with
        /// add-charge is rejected.
        /// </summary>
        private void iWorkaround_GetSubTotalPrice(ArticleViewItem3 p_avi, tmpPriceEntry_ p_pe, int p_lastidx, bool p_ispurchase, bool p_isaddcharge)
        {
            // !!! THIS IS AN UGLY WORKAROUND. EXPLICIT CONVERSION OF PURCHASE PRICE ITEMS INTO SUBTOTALS WITHOUT KNOWLEDGE ABOUT SAP BACKEND DATA. !!!
            // !!! SAP BACKAND DATA ARE CALCULATED TOTALS, FOR INSTANCE:                                                                              !!!
            // !!! - Ven. RED. [%]                                                                                                                    !!!
            // !!! - Ven. ADJ. [%]                                                                                                                    !!!
            // !!! SUCH VALUES SHOULD BE INCOMING FOR EVERY CALCULATION.                                                                              !!!

            if(p_isaddcharge & p_ispurchase) { throw new ArgumentException(); }

            ArticleCalculation artcalc = p_avi.GetCalculation(true);
            Calculation calc = (Calculation)artcalc;

            if (!p_isaddcharge)
            {
                if (!p_ispurchase)
                {
                    DiscountType dctype = DiscountType.eBviDiscountType_Gross;
                    int nd = calc.GetNumDiscounts(dctype);
                    // All gross discounts go, so the net price read below reflects catalog-gross
                    // discounts only.
                    while (nd > 0) { calc.DeleteDiscount(dctype, --nd); }
                }
                DiscountType dctype_ = p_ispurchase ? DiscountType.eBviDiscountType_Vendor : DiscountType.eBviDiscountType_CatalogGross;
                int count = calc.GetNumDiscounts(dctype_);
                // Deletes from the end towards p_lastidx, so the indices still to be deleted stay
                // valid. Example: 5 discounts with p_lastidx 3 deletes indices 4 and 3 and keeps 0
                // to 2.
                while (count > p_lastidx) { calc.DeleteDiscount(dctype_, --count); }
            }
            else if (!p_ispurchase)
            {
                DiscountType dctype = DiscountType.eBviDiscountType_Gross;
                int count = calc.GetNumDiscounts(dctype);
                while (count > p_lastidx) { calc.DeleteDiscount(dctype, --count); }
            }

            // The single and total values of this price become the subtotal entry.
            CalcItem gprit = new CalcItem(p_ispurchase ? artcalc.GetPurchasePrice() as object[] : artcalc.GetNetPrice() as object[]);
            iProcessPriceEntry(gprit, p_pe);
        }

        /// <summary>
        /// Rebuilds the four text groups of a position from the item texts, in the order short,
        /// long, additional, special.
        /// </summary>
        private void iRetrieveItemTexts(BasketViewItem p_bvi, tmpArtTexts_ p_texts)
        {
            p_texts.Clear();

            // The short text needs to be written first.
            string[] txtids_short = new string[] { m_itmtxtcfg.TextID_Short };
            iRetrieveMultipleItemTexts(p_bvi, txtids_short, p_texts.Short_);

            string[] txtids_long = new string[] { m_itmtxtcfg.TextID_Long };
            iRetrieveMultipleItemTexts(p_bvi, txtids_long, p_texts.Long_);

            // Variant text and additional text are combined into one entry, variant text first.
            string[] txtids_add = new string[] { m_itmtxtcfg.TextID_Var, m_itmtxtcfg.TextID_Add };
            iRetrieveMultipleItemTexts(p_bvi, txtids_add, p_texts.Add_);

            string[] txtids_special = new string[] { m_itmtxtcfg.TextID_Special };
            iRetrieveMultipleItemTexts(p_bvi, txtids_special, p_texts.Special_);
        }

        /// <summary>
        /// Appends the text for each id in array order. Null or empty ids and empty texts are
        /// skipped. A lookup that throws is only logged, so one missing text does not stop the
        /// export.
        /// </summary>
        private void iRetrieveMultipleItemTexts(BasketViewItem p_bvi, string[] p_txtids, tmpArtTextEntry_ p_txtentry)
        {
            if (null != p_txtids)
            {
                string txttext;

                foreach (string txtid in p_txtids)
                {
                    if (!string.IsNullOrEmpty(txtid))
                    {
                        try
                        {
                            txttext = m_txtmngr.GetText(p_bvi, txtid, m_projlang);
                            if (!string.IsNullOrEmpty(txttext)) { p_txtentry.Append(txttext); }
                        }
                        catch (Exception) { m_log.Warn(@"Item text for text ID """ + txtid + @""" not available."); }
                    }
                } // foreach (string txtid in p_txtids)
            }
        }

        /// <summary>
        /// Compares ids without regard to case. A null entry in p_txtids would throw.
        /// </summary>
        private bool iArrayContainsTextId(string[] p_txtids, string p_id)
        {
            string txtid = p_id.ToLowerInvariant();
            bool contains = false;

            // Stops at the first match; an empty array gives false.
            foreach (string id in p_txtids)
            {
                if (id.ToLowerInvariant() == txtid)
                {
                    contains = true;
                    break;
                }
            }

            return contains;
        }

        /// <summary>
        /// A folder keeps its name, its subtotal as total net price, and whether that subtotal is
        /// shown.
        /// </summary>
        private tmpFolder_ iTranslateFolderToFolder(tmpPositionList_ p_poslist, FolderViewItem p_fvi)
        {
            BasketViewItem bvi = p_fvi as BasketViewItem;
            tmpFolder_ fld = p_poslist.CreateNewFolder(bvi.PositionNumber, p_fvi.Name);

            Currency price = new Currency(p_fvi.SubTotal as object[]);

            fld.PriceIsVisible_ = p_fvi.ShowSubTotal;
            fld.TotalNetPrice_.Value_ = price.Value;
            fld.TotalNetPrice_.Currency_ = price.Name.ToUpperInvariant();

            return fld;
        }

        /// <summary>
        /// Uses the short description as folder name and the total of the net price as folder
        /// total; PriceIsVisible_ is not set here.
        /// </summary>
        private tmpFolder_ iTranslateSetArticleToFolder(tmpPositionList_ p_poslist, ArticleViewItem p_avi)
        {
            BasketViewItem bvi = p_avi as BasketViewItem;
            tmpFolder_ fld = p_poslist.CreateNewFolder(bvi.PositionNumber, p_avi.ShortDescription);

            CalcItem ci = new CalcItem(p_avi.GetCalculation(true).GetNetPrice() as object[]);
            iProcessPriceComponent(ci.TotalValue.Currency, fld.TotalNetPrice_);

            return fld;
        }

        /// <summary>
        /// A dummy carries only the position number and label.
        /// </summary>
        private tmpDummy_ iTranslatePartialPlanningToDummy(tmpPositionList_ p_poslist, ArticleViewItem p_avi)
        {
            BasketViewItem bvi = p_avi as BasketViewItem;
            return p_poslist.CreateNewDummy(bvi.PositionNumber, bvi.Label);
        }

        /// <summary>
        /// Groups become folders named by their label, without a price.
        /// </summary>
        private tmpFolder_ iTranslateGroupToFolder(tmpPositionList_ p_poslist, ArticleViewItem p_avi)
        {
            BasketViewItem bvi = p_avi as BasketViewItem;
            return p_poslist.CreateNewFolder(bvi.PositionNumber, bvi.Label);
        }

        /// <summary>
        /// The text position carries the view item's text.
        /// </summary>
        private tmpTextPos_ iTranslateAddTextToTextPos(tmpPositionList_ p_poslist, AddTextViewItem p_tvi)
        {
            BasketViewItem bvi = p_tvi as BasketViewItem;
            return p_poslist.CreateNewTextPos(bvi.PositionNumber, p_tvi.Text);
        }

        /// <summary>
        /// Groups article positions by manufacturer id and, as a side effect, resets
        /// UserDefinedFlag_ on every position and sets it on the ancestors of each article. A null
        /// list gives an empty dictionary.
        /// </summary>
        private Dictionary<string, tmpPosition[]> iCollectAvailableManIDs(tmpPositionList_ p_poslist)
        {
            Dictionary<string, tmpPosition[]> retval = new Dictionary<string, tmpPosition[]>();

            if (null != p_poslist)
            {
                // The root is cleared explicitly because the recursion only visits children.
                p_poslist.RootPosition_.UserDefinedFlag_ = false;
                Dictionary<string, List<tmpPosition>> dict = new Dictionary<string, List<tmpPosition>>();
                iCollectAvailableManIDsRecursion(dict, p_poslist.RootPosition_);
                foreach (KeyValuePair<string, List<tmpPosition>> kvp in dict) { retval.Add(kvp.Key, kvp.Value.ToArray()); }
            }

            return retval;
        }

        private void iCollectAvailableManIDsRecursion(Dictionary<string, List<tmpPosition>> p_dict, tmpPosition_ p_pos)
        {
            foreach (tmpPosition_ child in p_pos.Children_)
            {
                // Each position is cleared before its own subtree is visited. A flag set by
                // iTrackBackAndTagParents on an ancestor is therefore not cleared again, because
                // ancestors are visited first.
                child.UserDefinedFlag_ = false;
                if (child is tmpArticle)
                {
                    // A null ManID would make the dictionary lookup throw.
                    if (!p_dict.ContainsKey(((tmpArticle)child).ManID)) { p_dict[((tmpArticle)child).ManID] = new List<tmpPosition>(); }
                    p_dict[((tmpArticle)child).ManID].Add(child);
                    // Tags this article and its folders up to, but not including, the root.
                    iTrackBackAndTagParents(child);
                }

                // Recursion continues below articles too, since articles may have child positions.
                iCollectAvailableManIDsRecursion(p_dict, child);
            }
        }

        /// <summary>
        /// For each manufacturer id, builds a new position list holding a full copy of the source
        /// tree.
        /// </summary>
        private Dictionary<string, tmpPositionList> iCreateManSpecificPosTrees(string[] p_manids, tmpPositionList p_srcposlist)
        {
            Dictionary<string, tmpPositionList> retval = new Dictionary<string, tmpPositionList>();

            tmpPositionList_ dstposlist;
            foreach (string manid in p_manids)
            {
                dstposlist = tmpPositionListClass.CreateNewInstance();
                iCreateManSpecificPosTreeRecursion(manid, p_srcposlist.RootPosition, dstposlist.RootPosition_);
                retval.Add(manid, dstposlist);
            }

            return retval;
        }

        /// <summary>
        /// Copies the children of p_srcpos under p_dstparentpos, depth-first. Articles of p_manid
        /// are copied; articles of other manufacturers become dummies with the same position number
        /// and an empty label. Folders, text positions and dummies are always copied, so every
        /// per-manufacturer tree keeps the full structure and numbering.
        /// </summary>
        private void iCreateManSpecificPosTreeRecursion(string p_manid, tmpPosition p_srcpos, tmpPosition_ p_dstparentpos)
        {
            tmpPositionList_ dstposlist = p_dstparentpos.PositionList_;

            tmpPosition_ dstpos;
            foreach (tmpPosition srcpos in p_srcpos.Children)
            {
                switch (srcpos.Type)
                {
                    case tmpPositionType.Article:
                        tmpArticle art = (tmpArticle)srcpos;
                        // Copied or replaced, the new position takes the source article's place in
                        // the tree.
                        if (art.ManID == p_manid) { dstpos = dstposlist.CreateNewArticle(art).PositionInterface_; }
                        else { dstpos = dstposlist.CreateNewDummy(srcpos.PositionNumber, "").PositionInterface_; }
                        break;

                    case tmpPositionType.Folder:
                        tmpFolder fld = (tmpFolder)srcpos;
                        dstpos = dstposlist.CreateNewFolder(fld).PositionInterface_;
                        break;

                    case tmpPositionType.TextPos:
                        tmpTextPos txt = (tmpTextPos)srcpos;
                        dstpos = dstposlist.CreateNewTextPos(txt).PositionInterface_;
                        break;

                    case tmpPositionType.Dummy:
                        tmpDummy dmm = (tmpDummy)srcpos;
                        dstpos = dstposlist.CreateNewDummy(dmm).PositionInterface_;
                        break;

                    default:
                        throw new ArgumentException(String.Format(Resources.Generic_ExMsgUnknownEnumValue, srcpos.Type), "t_srcchild.Type");
                }

                // Attached before recursing, so the copied children end up under the new position.
                p_dstparentpos.AddChildPosition(dstpos);

                iCreateManSpecificPosTreeRecursion(p_manid, srcpos, dstpos);
            }
        }

        /// <summary>
        /// Tags p_pos and walks upward. It stops at a null parent, at a parent already tagged by an
        /// earlier article, or at the parent whose position number equals the root's. Shared
        /// ancestors are therefore walked only once.
        /// </summary>
        private void iTrackBackAndTagParents(tmpPosition_ p_pos)
        {
            p_pos.UserDefinedFlag_ = true;
            if (null != p_pos.Parent_ && !p_pos.Parent_.UserDefinedFlag_ && p_pos.Parent_.PositionNumber != p_pos.PositionList_.RootPosition_.PositionNumber) { iTrackBackAndTagParents(p_pos.Parent_); }
        }

        /// <summary>
        /// Returns the dictionary keys as an array; a null dictionary gives an empty array.
        /// </summary>
        private string[] iExtractManIds(Dictionary<string, tmpPosition[]> p_dict)
        {
            List<string> retval = new List<string>();

            if (null != p_dict) { retval = new List<string>(p_dict.Keys); }

            return retval.ToArray();
        }
        #endregion

        #endregion
    }
}
