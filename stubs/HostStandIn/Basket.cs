// Stand-in of the host: the basket, its views, view items and text managers, read from a basket file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using EAICOM;

namespace HostStandIn
{
    /// <summary>Texts by text id and language, from the text elements of an item or the basket.</summary>
    internal class TextOwner
    {
        internal readonly Dictionary<string, string> m_texts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        protected void iReadTexts(XmlElement p_el)
        {
            foreach (XmlElement text in p_el.SelectNodes("text")) { m_texts[text.GetAttribute("id") + "|" + text.GetAttribute("lang")] = text.InnerText; }
        }
    }

    internal class TextMgr : TextManager2
    {
        private readonly object[] m_rows;

        internal TextMgr(object[] p_rows) { m_rows = p_rows; }

        public object GetTableRows(object p_item) { return m_rows; }

        public object GetTextLanguages(object p_item, string p_textid)
        {
            return ((TextOwner)p_item).m_texts.Keys.Where(k => k.StartsWith(p_textid + "|", StringComparison.OrdinalIgnoreCase))
                .Select(k => k.Substring(p_textid.Length + 1)).ToArray();
        }

        /// <summary>An empty string when the item has no such text.</summary>
        public string GetText(object p_item, string p_textid, string p_lang)
        {
            string text;
            return ((TextOwner)p_item).m_texts.TryGetValue(p_textid + "|" + p_lang, out text) ? text : "";
        }
    }

    internal class Bsk : TextOwner, Basket2, BasketConfig
    {
        internal const string StandardViewId = "5726009a-756d-11d6-9c21-00e029099a4b";

        internal readonly string m_currency;
        internal readonly string m_dir;
        internal readonly VItem m_top;
        internal View m_current;
        internal int m_lastid;
        private readonly List<View> m_views = new List<View>();
        private readonly BskCalc m_calc;
        private readonly object[] m_artrows;
        private readonly object[] m_hdrrows;

        internal Bsk(XmlElement p_root, string p_dir)
        {
            m_currency = StandInHost.Attr(p_root, "currency", "EUR");
            m_dir = p_dir;
            iReadTexts(p_root);
            m_artrows = iRows(p_root.SelectSingleNode("texttable") as XmlElement, "<row type='Short' id='ShortText'/><row type='Long' id='LongText'/>"
                + "<row type='Variant' id='VariantText'/><row type='Additional' id='AddText'/><row type='Special' id='SpecialText'/>");
            m_hdrrows = iRows(p_root.SelectSingleNode("headertexts") as XmlElement, "<row type='Additional' id='HeaderText'/>");
            m_top = new VItem(this, null, (XmlElement)p_root.SelectSingleNode("items") ?? p_root.OwnerDocument.CreateElement("items"), "");
            m_calc = new BskCalc(this, p_root.SelectSingleNode("calculation") as XmlElement);

            foreach (XmlElement el in p_root.SelectNodes("view"))
            {
                View view = new View(this, el.GetAttribute("id"), (SetArticleMode)Enum.Parse(typeof(SetArticleMode), StandInHost.Attr(el, "setarticles", "OnArticleBasis")));
                m_views.Add(view);
                if (StandInHost.Bool(el, "current", false)) { m_current = view; }
            }
            if (null == GetView(StandardViewId)) { m_views.Add(new View(this, StandardViewId, SetArticleMode.OnArticleBasis)); }
            m_current = m_current ?? m_views[0];
        }

        /// <summary>Text table rows { type, id, name, read-only, visible }; p_default when the table is missing.</summary>
        private static object[] iRows(XmlElement p_table, string p_default)
        {
            if (null == p_table)
            {
                p_table = new XmlDocument().CreateElement("rows");
                p_table.InnerXml = p_default;
            }
            return p_table.SelectNodes("row").Cast<XmlElement>().Select(r => (object)new object[] {
                (int)Enum.Parse(typeof(BskTMTextType), "eBskTMTextType_" + r.GetAttribute("type")), r.GetAttribute("id"),
                StandInHost.Attr(r, "name", r.GetAttribute("id")), StandInHost.Bool(r, "readonly", false), StandInHost.Bool(r, "visible", true) }).ToArray();
        }

        public string Currency { get { return m_currency; } }

        public BasketView GetView(string p_viewid)
        {
            return m_views.FirstOrDefault(v => string.Equals(v.ViewId, p_viewid, StringComparison.OrdinalIgnoreCase));
        }

        public object CreateArticleTextManager() { return new TextMgr(m_artrows); }
        public object CreateBasketTextManager() { return new TextMgr(m_hdrrows); }
        public BasketCalculation GetCalculation(bool p_copy) { return p_copy ? (BasketCalculation)m_calc.Copy() : m_calc; }
        public ArticleGroupCalculation CreateArticleGroupCalculation() { return new ArtCalc(null, m_currency, 1, false); }
    }

    /// <summary>All views show the basket's one item tree.</summary>
    internal class View : BasketView, BasketViewConfig2
    {
        private readonly Bsk m_bsk;
        private readonly string m_id;
        private readonly SetArticleMode m_mode;

        internal View(Bsk p_bsk, string p_id, SetArticleMode p_mode)
        {
            m_bsk = p_bsk;
            m_id = p_id;
            m_mode = p_mode;
        }

        public FolderViewItem TopFolder { get { return m_bsk.m_top; } }
        public BasketViewItem GetItem(string p_itemid) { return m_bsk.m_top.iFind(p_itemid); }
        public string ViewId { get { return m_id; } }
        public SetArticleMode SetArticleMode { get { return m_mode; } }
    }

    /// <summary>
    /// A folder, add-text or (as AItem) article item. Ids and position numbers not given in the
    /// file are made up: ITEMn, and the parent's position number dot the item's place.
    /// </summary>
    internal class VItem : TextOwner, BasketViewItem3, FolderViewItem, AddTextViewItem, BasketItem
    {
        protected readonly Bsk m_bsk;
        protected readonly XmlElement m_el;
        protected readonly VItem m_parent;
        protected readonly List<VItem> m_children = new List<VItem>();
        private readonly string m_id;
        private readonly string m_pos;
        private readonly ItemType m_type;

        internal VItem(Bsk p_bsk, VItem p_parent, XmlElement p_el, string p_pos)
        {
            m_bsk = p_bsk;
            m_parent = p_parent;
            m_el = p_el;
            m_pos = p_pos;
            m_id = StandInHost.Attr(p_el, "id", "ITEM" + ++p_bsk.m_lastid);
            m_type = null == p_parent || "folder" == p_el.Name ? ItemType.eBviTypeFolder : "addtext" == p_el.Name ? ItemType.eBviTypeAddText
                : (ItemType)Enum.Parse(typeof(ItemType), "eBviType" + StandInHost.Attr(p_el, "type", "Article"));
            iReadTexts(p_el);

            int n = 0;
            foreach (XmlElement el in p_el.ChildNodes.OfType<XmlElement>().Where(e => "folder" == e.Name || "article" == e.Name || "addtext" == e.Name))
            {
                string pos = StandInHost.Attr(el, "pos", ("" == p_pos ? "" : p_pos + ".") + ++n);
                m_children.Add("article" == el.Name ? new AItem(p_bsk, this, el, pos) : new VItem(p_bsk, this, el, pos));
            }
        }

        internal VItem iFind(string p_id)
        {
            return string.Equals(m_id, p_id, StringComparison.OrdinalIgnoreCase) ? this : m_children.Select(c => c.iFind(p_id)).FirstOrDefault(i => null != i);
        }

        /// <summary>The articles whose prices count in this item's sum: no alternatives, and a set by its parts.</summary>
        internal IEnumerable<AItem> iArticles()
        {
            foreach (VItem child in m_children.Where(c => !(c is AItem) || !((AItem)c).AlternativePosition))
            {
                if (child is AItem && !child.m_children.Any(c => c is AItem)) { yield return (AItem)child; }
                else { foreach (AItem article in child.iArticles()) { yield return article; } }
            }
        }

        public string ItemId { get { return m_id; } }
        string BasketItem.ItemId { get { return StandInHost.Attr(m_el, "basketid", m_id); } }
        public BasketItem BasketItem { get { return this; } }
        public string PositionNumber { get { return m_pos; } }
        public string Label { get { return m_el.GetAttribute("label"); } }
        public object Children { get { return m_children.ToArray<object>(); } }
        public ItemType Type2 { get { return m_type; } }
        public bool IsSetArticlePart { get { return m_parent is AItem; } }
        public string SetArticleId { get { return IsSetArticlePart ? m_parent.m_id : ""; } }
        public string Name { get { return Label; } }
        public object SubTotal { get { return Calc.Cur(iArticles().Sum(a => a.m_calc.NetTotal), m_bsk.m_currency); } }
        public bool ShowSubTotal { get { return StandInHost.Bool(m_el, "showsubtotal", true); } }
        public string Text { get { return m_el.GetAttribute("text"); } }
    }

    /// <summary>
    /// An article. The quantity of a set part is per set, so its calculation counts it times the
    /// set's; a set without a calculation of its own is priced as the sum of its parts, with the
    /// VAT rate of the first.
    /// </summary>
    internal class AItem : VItem, ArticleViewItem4
    {
        internal readonly ArtCalc m_calc;

        internal AItem(Bsk p_bsk, VItem p_parent, XmlElement p_el, string p_pos) : base(p_bsk, p_parent, p_el, p_pos)
        {
            XmlElement calc = p_el.SelectSingleNode("calculation") as XmlElement;
            m_calc = new ArtCalc(calc, p_bsk.m_currency, iCalcQuantity(), AlternativePosition);
            AItem[] parts = m_children.OfType<AItem>().ToArray();
            if (null == calc && 0 != parts.Length)
            {
                m_calc.m_purchase = m_calc.m_pdpurchase = parts.Sum(a => a.m_calc.m_purchase * (decimal)a.Quantity);
                m_calc.m_sales = m_calc.m_pdsales = parts.Sum(a => a.m_calc.m_sales * (decimal)a.Quantity);
                m_calc.m_vat = parts[0].m_calc.m_vat;
            }
        }

        private double iCalcQuantity() { return Quantity * (m_parent is AItem ? ((AItem)m_parent).iCalcQuantity() : 1); }

        public string ShortDescription { get { return Label; } }
        public string BaseArticleNumber { get { return m_el.GetAttribute("base"); } }
        public string FinalArticleNumber { get { return StandInHost.Attr(m_el, "final", BaseArticleNumber); } }
        public string VariantCode { get { return m_el.GetAttribute("variant"); } }
        public string ManufacturerId { get { return m_el.GetAttribute("manufacturer"); } }
        public string SeriesId { get { return m_el.GetAttribute("series"); } }
        public double Quantity { get { return double.Parse(StandInHost.Attr(m_el, "quantity", "1"), CultureInfo.InvariantCulture); } }
        public bool AlternativePosition { get { return StandInHost.Bool(m_el, "alternative", false); } }
        public bool Inconsistency { get { return "" != InconsistencyReason; } }
        public string InconsistencyReason { get { return m_el.GetAttribute("inconsistency"); } }
        public object PDPurchasePrice { get { return Calc.Cur(m_calc.m_pdpurchase, m_bsk.m_currency); } }
        public object PDSalesPrice { get { return Calc.Cur(m_calc.m_pdsales, m_bsk.m_currency); } }

        /// <summary>A relative image path is taken from the basket file's folder.</summary>
        public string GeneratedImage
        {
            get
            {
                string image = m_el.GetAttribute("image");
                return "" == image || Uri.IsWellFormedUriString(image, UriKind.Absolute) ? image : Path.Combine(m_bsk.m_dir, image);
            }
        }

        public ArticleCalculation GetCalculation(bool pCopy) { return pCopy ? (ArticleCalculation)m_calc.Copy() : m_calc; }

        public object GetAllArticleFeatures()
        {
            return m_el.SelectNodes("feature").Cast<XmlElement>().Select(f => (object)new object[] { f.GetAttribute("option"),
                f.GetAttribute("name"), f.GetAttribute("value"), f.GetAttribute("text"), StandInHost.Bool(f, "visible", true) ? 1 : 0 }).ToArray();
        }
    }
}
