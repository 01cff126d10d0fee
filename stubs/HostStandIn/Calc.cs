// Stand-in of the host: the calculations, with the host's own arithmetic. Net and purchase prices
// are worked out from the gross price and the discounts that remain; values come back as the
// object[] shapes of the type library (currency, calc entry, calc item).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using EAICOM;

namespace HostStandIn
{
    internal class Disc
    {
        public DiscountType Type;
        public string Label;
        public decimal Percent;
        public int Flags;
        public bool Visible;
        public CalcItemType Item;
    }

    internal abstract class Calc : Calculation
    {
        protected const int Incremental = 16;
        protected const int GrossRelative = 8;
        protected const int ArticleTotalRelative = 4;

        protected readonly string m_cur;
        protected List<Disc> m_discs;

        protected Calc(XmlElement p_calc, string p_cur)
        {
            m_cur = p_cur;
            m_discs = new List<Disc>();
            if (null == p_calc) { return; }
            foreach (XmlElement el in p_calc.SelectNodes("discount"))
            {
                DiscountType type = (DiscountType)Enum.Parse(typeof(DiscountType), "eBviDiscountType_" + el.GetAttribute("type"));
                string item = DiscountType.eBviDiscountType_Markup == type ? "citMaterialMarkup"
                    : DiscountType.eBviDiscountType_AdditionalCharge == type ? "citContingentAdd" : "citFreeDiscount";
                m_discs.Add(new Disc
                {
                    Type = type,
                    Label = el.GetAttribute("label"),
                    Percent = StandInHost.Dec(el, "percent", 0),
                    Flags = int.Parse(StandInHost.Attr(el, "flags", "0")),
                    Visible = StandInHost.Bool(el, "visible", true),
                    Item = (CalcItemType)Enum.Parse(typeof(CalcItemType), StandInHost.Attr(el, "item", item))
                });
            }
        }

        internal static object[] Cur(decimal p_value, string p_cur) { return new object[] { p_value, p_cur }; }
        internal static object[] Entry(decimal p_value, string p_cur) { return new object[] { default(CalcEntryState), Cur(p_value, p_cur) }; }

        internal static object[] Item(CalcItemType p_type, bool p_visible, decimal p_rel, decimal p_single, decimal p_total, string p_cur)
        {
            return new object[] { p_type, p_visible, Entry(p_rel, "%"), Entry(p_single, p_cur), Entry(p_total, p_cur) };
        }

        /// <summary>A copy with its own discount list, so deleting from it leaves this one as it is.</summary>
        internal Calc Copy()
        {
            Calc copy = (Calc)MemberwiseClone();
            copy.m_discs = new List<Disc>(m_discs);
            return copy;
        }

        /// <summary>The factor from single to total values.</summary>
        protected abstract decimal Qty { get; }

        /// <summary>Runs the discounts of the section that p_type belongs to, noting each amount in p_amounts.</summary>
        protected abstract decimal iRun(DiscountType p_type, Dictionary<Disc, decimal> p_amounts);

        /// <summary>
        /// Applies the discounts of p_types in order to p_start. Each is p_percent of its base: the
        /// running value (flag 16), the gross purchase price (8), the article total (4) or else the
        /// sales price. Markups add, all other types take off.
        /// </summary>
        protected decimal iApply(decimal p_start, decimal p_sales, decimal p_arttotal, decimal p_grosspp, Dictionary<Disc, decimal> p_amounts, params DiscountType[] p_types)
        {
            decimal value = p_start;
            foreach (DiscountType type in p_types)
            {
                foreach (Disc disc in iDiscountsOf(type))
                {
                    decimal basevalue = 0 != (disc.Flags & Incremental) ? value : 0 != (disc.Flags & GrossRelative) ? p_grosspp
                        : 0 != (disc.Flags & ArticleTotalRelative) ? p_arttotal : p_sales;
                    decimal amount = Math.Round(basevalue * disc.Percent / 100, 2);
                    if (null != p_amounts) { p_amounts[disc] = amount; }
                    value += DiscountType.eBviDiscountType_Markup == type ? amount : -amount;
                }
            }
            return value;
        }

        private List<Disc> iDiscountsOf(DiscountType p_type) { return m_discs.Where(d => d.Type == p_type).ToList(); }

        public int GetNumDiscounts(DiscountType p_type) { return iDiscountsOf(p_type).Count; }
        public int GetDiscountFlags(DiscountType p_type, int p_idx) { return iDiscountsOf(p_type)[p_idx].Flags; }
        public string GetDiscountLabel(DiscountType p_type, int p_idx) { return iDiscountsOf(p_type)[p_idx].Label; }
        public void DeleteDiscount(DiscountType p_type, int p_idx) { m_discs.Remove(iDiscountsOf(p_type)[p_idx]); }

        public object GetDiscount(DiscountType p_type, int p_idx)
        {
            Disc disc = iDiscountsOf(p_type)[p_idx];
            Dictionary<Disc, decimal> amounts = new Dictionary<Disc, decimal>();
            iRun(p_type, amounts);
            return Item(disc.Item, disc.Visible, disc.Percent, amounts[disc], amounts[disc] * Qty, m_cur);
        }

        public abstract object GetVAT();
    }

    /// <summary>
    /// An article's calculation: vendor discounts lead from the gross purchase price to the purchase
    /// price, all other discounts from the sales price to the net price. As a group calculation it
    /// holds the sums of the articles it is initialized with.
    /// </summary>
    internal class ArtCalc : Calc, ArticleCalculation2, ArticleGroupCalculation
    {
        private static readonly DiscountType[] SalesTypes = { DiscountType.eBviDiscountType_CatalogGross, DiscountType.eBviDiscountType_Gross,
            DiscountType.eBviDiscountType_AdditionalCharge, DiscountType.eBviDiscountType_Markup };

        internal decimal m_purchase, m_sales, m_pdpurchase, m_pdsales, m_vat;
        private double m_qty;
        private readonly bool m_alt;

        internal ArtCalc(XmlElement p_calc, string p_cur, double p_qty, bool p_alt) : base(p_calc, p_cur)
        {
            m_purchase = StandInHost.Dec(p_calc, "purchase", 0);
            m_sales = StandInHost.Dec(p_calc, "sales", 0);
            m_pdpurchase = StandInHost.Dec(p_calc, "pdpurchase", m_purchase);
            m_pdsales = StandInHost.Dec(p_calc, "pdsales", m_sales);
            m_vat = StandInHost.Dec(p_calc, "vat", 0);
            m_qty = p_qty;
            m_alt = p_alt;
        }

        protected override decimal Qty { get { return (decimal)m_qty; } }

        protected override decimal iRun(DiscountType p_type, Dictionary<Disc, decimal> p_amounts)
        {
            return DiscountType.eBviDiscountType_Vendor == p_type
                ? iApply(m_purchase, m_sales, m_sales, m_purchase, p_amounts, DiscountType.eBviDiscountType_Vendor)
                : iApply(m_sales, m_sales, m_sales, m_purchase, p_amounts, SalesTypes);
        }

        private decimal iNet() { return iRun(DiscountType.eBviDiscountType_Gross, null); }
        private decimal iVat() { return Math.Round(iNet() * m_vat / 100, 2); }
        private object iPrice(CalcItemType p_type, decimal p_single) { return Item(p_type, true, 0, p_single, p_single * Qty, m_cur); }

        internal decimal NetTotal { get { return iNet() * Qty; } }
        internal decimal PurchaseTotal { get { return iRun(DiscountType.eBviDiscountType_Vendor, null) * Qty; } }
        internal decimal SalesTotal { get { return m_sales * Qty; } }
        internal decimal GrossPurchaseTotal { get { return m_purchase * Qty; } }
        internal decimal VATTotal { get { return iVat() * Qty; } }

        public bool AlternativePosition { get { return m_alt; } }
        public double Quantity { get { return m_qty; } }
        public object GetPurchasePrice() { return iPrice(CalcItemType.citTotal, iRun(DiscountType.eBviDiscountType_Vendor, null)); }
        public object GetSalesPrice() { return iPrice(CalcItemType.citArticleTotal, m_sales); }
        public object GetNetPrice() { return iPrice(CalcItemType.citTotal, iNet()); }
        public object GetGrossPurchasePrice() { return iPrice(CalcItemType.citGrossPurchasePrice, m_purchase); }

        public override object GetVAT()
        {
            decimal vat = iVat();
            return Item(CalcItemType.citVATAdd, true, m_vat, vat, vat * Qty, m_cur);
        }

        #region The discounts by index: vendor, gross and additional charges
        public int NumVendorDiscounts { get { return GetNumDiscounts(DiscountType.eBviDiscountType_Vendor); } }
        public bool IsVendorDiscountIncremental(int pIdx) { return 0 != (GetDiscountFlags(DiscountType.eBviDiscountType_Vendor, pIdx) & Incremental); }
        public object GetVendorDiscount(int pIdx) { return GetDiscount(DiscountType.eBviDiscountType_Vendor, pIdx); }
        public string GetVendorDiscountLabel(int pIdx) { return GetDiscountLabel(DiscountType.eBviDiscountType_Vendor, pIdx); }
        public int NumDiscounts { get { return GetNumDiscounts(DiscountType.eBviDiscountType_Gross); } }
        public bool IsDiscountIncremental(int pIdx) { return 0 != (GetDiscountFlags(DiscountType.eBviDiscountType_Gross, pIdx) & Incremental); }
        public object GetDiscount(int pIdx) { return GetDiscount(DiscountType.eBviDiscountType_Gross, pIdx); }
        public string GetDiscountLabel(int pIdx) { return GetDiscountLabel(DiscountType.eBviDiscountType_Gross, pIdx); }
        public int NumAddCharges { get { return GetNumDiscounts(DiscountType.eBviDiscountType_AdditionalCharge); } }
        public bool IsAddChargeIncremental(int pIdx) { return 0 != (GetDiscountFlags(DiscountType.eBviDiscountType_AdditionalCharge, pIdx) & Incremental); }
        public object GetAddCharge(int pIdx) { return GetDiscount(DiscountType.eBviDiscountType_AdditionalCharge, pIdx); }
        public string GetAddChargeLabel(int pIdx) { return GetDiscountLabel(DiscountType.eBviDiscountType_AdditionalCharge, pIdx); }
        #endregion

        /// <summary>Sums the gross prices of the given articles that count (see VItem.iArticles), quantity 1, no discounts.</summary>
        public void Initialize2(BasketView p_view, bool p_flag, string[] p_itemids)
        {
            AItem[] items = ((VItem)p_view.TopFolder).iArticles().Where(a => p_itemids.Contains(a.ItemId)).ToArray();
            m_purchase = m_pdpurchase = items.Sum(a => a.m_calc.GrossPurchaseTotal);
            m_sales = m_pdsales = items.Sum(a => a.m_calc.SalesTotal);
            m_qty = 1;
            m_discs.Clear();
        }
    }

    /// <summary>
    /// The basket's calculation: sums the articles that count (see VItem.iArticles) and applies its
    /// own discounts, charges and markups to their net total.
    /// </summary>
    internal class BskCalc : Calc, BasketCalculation
    {
        private readonly Bsk m_bsk;

        internal BskCalc(Bsk p_bsk, XmlElement p_calc) : base(p_calc, p_bsk.m_currency) { m_bsk = p_bsk; }

        private decimal iSum(Func<ArtCalc, decimal> p_value) { return m_bsk.m_top.iArticles().Sum(a => p_value(a.m_calc)); }

        protected override decimal Qty { get { return 1; } }

        protected override decimal iRun(DiscountType p_type, Dictionary<Disc, decimal> p_amounts)
        {
            return iApply(iSum(c => c.NetTotal), iSum(c => c.SalesTotal), iSum(c => c.NetTotal), iSum(c => c.GrossPurchaseTotal), p_amounts,
                (DiscountType[])Enum.GetValues(typeof(DiscountType)));
        }

        public object GetPurchasePrice() { return Entry(iSum(c => c.PurchaseTotal), m_cur); }
        public object GetSalesPrice() { return Entry(iSum(c => c.SalesTotal), m_cur); }
        public object GetNetArticleTotal() { return Entry(iSum(c => c.NetTotal), m_cur); }
        public object GetNetPrice() { return Entry(iRun(DiscountType.eBviDiscountType_Markup, null), m_cur); }

        public override object GetVAT()
        {
            decimal vat = iSum(c => c.VATTotal);
            return Item(CalcItemType.citVATAdd, true, 0, vat, vat, m_cur);
        }
    }
}
