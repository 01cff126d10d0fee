/*
 * Checks the rules the export jobs depend on, below the full export: a basket is prepared the way
 * the export prepares it, and the pricing and item classes are then called directly. Prepared
 * loads a basket, optionally edited, and runs header initialisation and position filtering in the
 * order the export needs. OneArticle narrows it to one priced article, with discounts given in a
 * short text form. Groups and Price render subtotal groups as compact strings for comparison, and
 * Wrap gathers written elements under one parent for Job.Conditions.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using RenraDex.OexOrders;
using RenraDex.OexOrders.Config;
using RenraDex.OexOrders.Export;
using RenraDex.OexOrders.PositionData;
using RenraDex.OexOrders.PositionData.Impl;
using RenraDex.OexOrders.Pricing;
using Xunit;

namespace RenraDex.Tests
{
    /// <summary>
    /// The rules the export jobs rest on: discount grouping and subtotals, the pricing options, the
    /// pricing elements each version writes, the quantity checks.
    /// </summary>
    public class ExportRuleTests
    {
        // One article, quantity 1, gross purchase price 100, sales price 200, with the given discounts
        // ("type/label/percent/flags"); the basket has the given discounts, charges and markups.
        [Theory]
        [InlineData("Vendor/a/10/8 Vendor/b/10/16 Vendor/c/10/8", "G(a:10.00)=90.00 | I(b:9.00)G(c:10.00)=71.00 -> 71.00", "-> 200.00")]
        [InlineData("Vendor/a/10/16 Vendor/b/10/16 Vendor/c/10/8", "I(a:10.00,b:9.00)G(c:10.00)=71.00 -> 71.00", "-> 200.00")]
        [InlineData("CatalogGross/a/10/0 CatalogGross/b/10/16 Gross/c/10/0 Gross/d/10/16 Gross/e/10/0", "-> 100.00",
            "G(a:20.00)=180.00 | I(b:18.00)G(c:20.00)=142.00 | I(d:14.20)G(e:20.00)=107.80 -> 107.80")]
        [InlineData("Gross/a/10/16 Gross/b/10/0", "-> 100.00", "I(a:20.00)G(b:20.00)=160.00 -> 160.00")]
        [InlineData("Gross/a/0/0 Gross/b/0/16", "-> 100.00", "-> 200.00")]
        public void ArticleDiscountsAreGroupedIntoSubtotals(string p_discounts, string p_purchase, string p_sales)
        {
            // Flag 16 makes a discount incremental, taking its percent of the running subtotal;
            // flag 8 on Vendor and flag 0 on Gross and CatalogGross make it gross-relative. Vendor
            // discounts change only the purchase price, Gross and CatalogGross only the sales
            // price. An incremental discount after a non-incremental one opens a new group. First
            // row: a takes 10 of 100, leaving 90; b takes 10% of 90, which is 9; c takes 10 of the
            // gross; the result is 71. Zero-percent discounts form no group.
            tmpArtPricing pricing = Prepared.OneArticle(p_discounts, "").Article.ArtPricing;

            Assert.Equal(p_purchase, Groups(pricing.Purchase.DiscountSubTotalList, pricing.Purchase.NetPrice.Single));
            Assert.Equal(p_sales, Groups(pricing.Sales.DiscountSubTotalList, pricing.Sales.NetPrice.Single));
        }

        // Basket net article total and sales total 200; markups are held negated.
        [Theory]
        [InlineData("AdditionalCharge/x/2/0 AdditionalCharge/y/3/16 AdditionalCharge/z/1/4 Markup/m/5/0 Markup/n/5/16",
            "S(x:4.00)=196.00 | I(y:5.88)G(z:2.00)S(m:-10.00)=198.12 | I(n:-9.91)=208.03 -> 208.03")]
        [InlineData("AdditionalCharge/x/3/16 AdditionalCharge/y/2/16", "I(x:6.00,y:3.88)=190.12 -> 190.12")]
        [InlineData("Markup/m/5/16 Markup/n/5/4", "I(m:-10.00)G(n:-10.00)=220.00 -> 220.00")]
        public void BasketDiscountsAreGroupedIntoSubtotals(string p_discounts, string p_expected)
        {
            // For charges and markups, flag 0 is relative to the sales total, 4 is gross-relative
            // and 16 is incremental; a markup's negated amount raises the subtotal. First row: x
            // takes 2% of 200, which is 4, leaving 196; y takes 3% of 196, which is 5.88; z takes
            // 1% of 200, which is 2; m adds 10, giving 198.12; n adds 5% of that, 9.906, shown as
            // 9.91, for 208.03.
            var pricing = Prepared.OneArticle("", p_discounts).Props.HeaderData.ProjPricing;

            Assert.Equal(p_expected, Groups(pricing.HeaderDiscountSubTotalList, pricing.HeaderTotalNetPrice));
        }

        /// <summary>
        /// Each discount labelled odd uses a flag its type rejects: 0 on Vendor, 8 on CatalogGross,
        /// 4 on Gross, and 8 on AdditionalCharge and Markup. A valid discount before it does not
        /// prevent the failure.
        /// </summary>
        [Theory]
        [InlineData("Vendor/odd/10/0", "")]
        [InlineData("CatalogGross/odd/10/8", "")]
        [InlineData("Gross/x/10/0 Gross/odd/10/4", "")]
        [InlineData("", "AdditionalCharge/odd/2/8")]
        [InlineData("", "Markup/x/2/16 Markup/odd/2/8")]
        public void DiscountsOfUnknownKindStopTheExportNamingTheirLabel(string p_article, string p_basket)
        {
            // The exception comes while Prepared is being built, before any export job is
            // involved.
            var ex = Assert.Throws<InvalidOperationException>(() => Prepared.OneArticle(p_article, p_basket));

            Assert.EndsWith("Label: \"odd\"", ex.Message);
        }

        [Theory]
        [InlineData(false, true, "ExportPurchaseDiscounts PurchaseDiscountExportMode=PercentageAndAbsolute", "")]
        [InlineData(false, false, "ExportPurchaseDiscounts PurchaseDiscountExportMode=PercentageAndAbsolute",
            "ExportPurchaseDiscounts ExportPurchaseGrossPrice PurchaseDiscountExportMode=PercentageAndAbsolute")]
        [InlineData(false, true, "ExportSalesDiscounts ExportSalesGrossPrice", "ExportSalesGrossPrice")]
        [InlineData(false, false, "ExportSalesDiscounts ExportSalesGrossPrice", "ExportSalesDiscounts ExportSalesGrossPrice SalesDiscountExportMode=PercentageAndAbsolute")]
        [InlineData(false, true, "ExportVAT", "")]
        [InlineData(false, false, "ExportVAT", "ExportSalesNetPrice ExportVAT")]
        [InlineData(true, true, "ExportHeaderDiscounts HeaderDiscountExportMode=PercentageAndAbsolute ExportSalesGrossPrice", "ExportSalesGrossPrice")]
        [InlineData(true, false, "ExportHeaderDiscounts", "ExportHeaderDiscounts ExportSalesGrossPrice ExportSalesNetPrice HeaderDiscountExportMode=PercentageAndAbsolute")]
        public void PricingOptionsAreMadeConsistent(bool p_header, bool p_restrictive, string p_set, string p_expected)
        {
            // Reflection lets one body cover both config types. Judging by the rows, a restrictive
            // instance drops an option whose prerequisites are off, while a permissive one turns
            // those prerequisites on.
            object cfg = p_header ? (object)HeaderPricingConfigClass.CreateNewInstance(p_restrictive) : ItemPricingConfigClass.CreateNewInstance(p_restrictive);
            Type type = p_header ? typeof(HeaderPricingConfig) : typeof(ItemPricingConfig);
            // Clearing every option first leaves only the ones named in p_set set before Validate
            // runs.
            type.GetMethod("ApplyPreset_Nothing").Invoke(cfg, null);
            // An option is either a bare name, set to true, or name=value, with the value parsed
            // into the property's enum type.
            foreach (string[] option in p_set.Split(' ').Select(o => o.Split('=')))
            {
                PropertyInfo prop = type.GetProperty(option[0]);
                prop.SetValue(cfg, option.Length == 1 ? (object)true : Enum.Parse(prop.PropertyType, option[1]));
            }

            // First two rows: purchase discounts without the purchase gross price are dropped when
            // restrictive, but pull in ExportPurchaseGrossPrice when permissive.
            type.GetMethod("Validate").Invoke(cfg, null);

            // Lists each Export property and each DiscountExportMode property whose value is not
            // false or None, sorted ordinally, as a bare name for true and name=value otherwise.
            Assert.Equal(p_expected, string.Join(" ", type.GetProperties().Where(p => p.Name.StartsWith("Export") || p.PropertyType == typeof(DiscountExportMode))
                .Select(p => new { p.Name, Value = p.GetValue(cfg) }).Where(p => !false.Equals(p.Value) && !DiscountExportMode.None.Equals(p.Value))
                .Select(p => true.Equals(p.Value) ? p.Name : p.Name + "=" + p.Value).OrderBy(n => n, StringComparer.Ordinal)));
        }

        // The chair of basket-two-manufacturers.xml (6 pieces), all its prices exported: two
        // purchase and two sales subtotal groups, which OEX 1.x can't express.
        [Theory]
        [InlineData(SpecVersionID.v2_1_0_plus, PricingExportDetails.TotalPricesOnly, 0, "OP:SGRO=180.00 P:TGRO=1080.00 P:DISI>2=432.00 P:SUBI=648.00 P:DISI>4=32.40"
            + " P:TNET=615.60 OS:SGRO=320.00 S:TGRO=1920.00 S:DISI>8=96.00 S:DISI>8=38.40 S:SUBI=1785.60 S:DISI>11=178.56 S:TNET=1607.04 S:TTAX=305.34@19.00")]
        [InlineData(SpecVersionID.v2_1_0, PricingExportDetails.SinglePricesOnly, 0, "P:SGRO=180.00 P:DISI>1=72.00 P:SUBI=108.00 P:DISI>3=5.40 P:SNET=102.60"
            + " S:SGRO=320.00 S:DISI>6=16.00 S:DISI>6=6.40 S:SUBI=297.60 S:DISI>9=29.76 S:SNET=267.84 S:TTAX=50.89@19.00")]
        [InlineData(SpecVersionID.v1_1_1, PricingExportDetails.SingleAndTotal, 2, "P:SGRO=180.00 P:TGRO=1080.00 P:SNET=102.60 P:TNET=615.60"
            + " S:SGRO=320.00 S:TGRO=1920.00 S:SNET=267.84 S:TNET=1607.04 S:TTAX=305.34@19.00")]
        public void EachVersionWritesTheArticlePricesItCanExpress(SpecVersionID p_version, PricingExportDetails p_details, int p_warnings, string p_expected)
        {
            var prepared = new Prepared("basket-two-manufacturers.xml", null);
            // A restrictive config with every price switched on, then narrowed to the row's detail
            // level.
            ItemPricingConfig cfg = ItemPricingConfigClass.CreateNewInstance(true);
            cfg.ApplyPreset_Completely();
            cfg.DetailLevel = p_details;
            var xml = new XmlDocument();
            var article = (tmpArticle)prepared.Filter.ArtPosTable[0];

            // Each version has its own pricing class. All of them write into the same document, so
            // their elements can be wrapped together.
            XmlElement[] elements = p_version == SpecVersionID.v1_1_1 ? new OexOrders.Export.v1_1_1.itmPricing(xml, article, prepared.Props).GetXmlRepresentation(cfg)
                : p_version == SpecVersionID.v2_1_0 ? new OexOrders.Export.v2_1_0.itmPricingA(xml, article, prepared.Props).GetXmlRepresentation(cfg)
                : new OexOrders.Export.v2_1_0_plus.itmPricingA(xml, article, prepared.Props).GetXmlRepresentation(cfg);

            // Purchase: 180 per piece is 1080 for six; 432 is 40% of 1080, leaving 648; 32.40 is
            // 5% of that, giving 615.60, six times the single net of 102.60. The sales tax of
            // 305.34 is 19% of 1607.04.
            Assert.Equal(p_expected, Job.Conditions(Wrap(xml, elements), "itmPricing"));
            // The 1.1.1 row leaves out discounts and subtotals and expects two warnings in the
            // document log; the 2.x rows expect none.
            Assert.Equal(p_warnings, prepared.Props.ExportContext.OexDocLog.NumWarnMsgs);
        }

        // The basket of basket-two-manufacturers.xml: two subtotal groups of its charges and markup.
        [Theory]
        [InlineData(SpecVersionID.v2_1_0, 0, "P:TGRO=5540.00 P:TNET=3410.10 S:TGRO=9742.00 S:TNET=9375.64 S:DISH>4=281.27 S:SURH>3=146.13 S:SUBH=9240.50"
            + " S:SURH>7=184.81 S:TNEH=9425.31")]
        [InlineData(SpecVersionID.v1_1_1, 1, "P:TGRO=5540.00 P:TNET=3410.10 S:TGRO=9742.00 S:TNET=9375.64 S:TNEH=9425.31")]
        public void EachVersionWritesTheBasketPricesItCanExpress(SpecVersionID p_version, int p_warnings, string p_expected)
        {
            var prepared = new Prepared("basket-two-manufacturers.xml", null);
            HeaderPricingConfig cfg = HeaderPricingConfigClass.CreateNewInstance(true);
            cfg.ApplyPreset_Completely();
            var xml = new XmlDocument();

            XmlElement[] elements = p_version == SpecVersionID.v1_1_1 ? new OexOrders.Export.v1_1_1.hdrPricing(xml, prepared.Props).GetXmlRepresentation(cfg)
                : new OexOrders.Export.v2_1_0.hdrPricing(xml, prepared.Props).GetXmlRepresentation(cfg);

            // In 2.1.0, the header discount 281.27 is 3% of the net total 9375.64 and the second
            // surcharge 184.81 is 2% of the subtotal 9240.50. 1.1.1 keeps only the totals and the
            // final net 9425.31, and logs one warning.
            Assert.Equal(p_expected, Job.Conditions(Wrap(xml, elements), "hdrPricing"));
            Assert.Equal(p_warnings, prepared.Props.ExportContext.OexDocLog.NumWarnMsgs);
        }

        [Theory]
        [InlineData("2.5", "2.500", "2.5", "has a fractional part")]
        [InlineData("2.0005", "2.001", "2.001", "was rounded to 3 decimal places")]
        [InlineData("0.0004", "0.000", "0", "is zero")]
        [InlineData("-1", null, null, "is negative")]
        [InlineData("NaN", null, null, "is not a finite number")]
        [InlineData("Infinity", null, null, "is not a finite number")]
        public void QuantitiesAreCheckedAndRounded(string p_quantity, string p_written, string p_written_1x, string p_message)
        {
            var prepared = new Prepared("basket-small.xml", null);
            var article = (tmpArticle_)prepared.Filter.ArtPosTable[0];
            // Parsing with the invariant culture reads the decimal point, NaN and Infinity the
            // same under any system culture.
            article.Quantity_ = double.Parse(p_quantity, CultureInfo.InvariantCulture);

            foreach (SpecVersionID version in new[] { SpecVersionID.v1_1_1, SpecVersionID.v2_1_0, SpecVersionID.v2_1_0_plus })
            {
                // The log is cleared for each version, so a warning left by an earlier version
                // cannot satisfy the check for a later one.
                prepared.Props.ExportContext.OexDocLog.Clear();
                var xml = new XmlDocument();
                // Wrapping construction in a Func lets the rejecting rows hand it to Assert.Throws
                // and the others simply call it.
                Func<XmlElement> item = version == SpecVersionID.v1_1_1 ? () => new OexOrders.Export.v1_1_1.docItemA(xml, prepared.Props).Reinitialize(article, 1, 0).GetXmlRepresentation()
                    : version == SpecVersionID.v2_1_0 ? () => new OexOrders.Export.v2_1_0.docItemA(xml, prepared.Props).Reinitialize(article, 1, 0).GetXmlRepresentation()
                    : (Func<XmlElement>)(() => new OexOrders.Export.v2_1_0_plus.docItemA(xml, prepared.Props).Reinitialize(article, 1, 0).GetXmlRepresentation());

                // Negative and non-finite quantities stop the item with an exception naming the
                // article and its position.
                if (null == p_written)
                {
                    Assert.Contains("SC-100 at position 1 " + p_message, Assert.Throws<OrdersDocumentException>(item).Message);
                }
                else
                {
                    // 2.x writes three decimals (2.5 becomes 2.500), while 1.1.1 drops trailing
                    // zeros. 0.0004 rounds to zero and is still written, with only a warning.
                    Assert.Equal(version == SpecVersionID.v1_1_1 ? p_written_1x : p_written, item()["vOrderQuantity"].InnerText);
                    Assert.Contains(prepared.Props.ExportContext.OexDocLog.GetWarnMessages(), w => w.Contains("SC-100 at position 1 " + p_message));
                }
            }
        }

        /// <summary>Subtotal groups as I(incremental)G(gross-relative)S(sales-total-relative)=subtotal, then -> net.</summary>
        private static string Groups(tmpDiscountSubTotal[] p_groups, tmpPriceComponent p_net)
        {
            // An empty list renders as an empty string, so a group shows only the kinds it
            // actually has.
            Func<string, tmpRelDiscount[], string> list = (k, ds) => ds.Length == 0 ? "" : k + "(" + string.Join(",", ds.Select(d => d.Label + ":" + Price(d.Single))) + ")";
            // Groups are joined with a trailing " | " that TrimEnd removes. With no groups, the
            // result is just the arrow and the net, as in "-> 200.00".
            return string.Join("", p_groups.Select(g => list("I", g.IncrementalDiscountList) + list("G", g.GrossRelativeDiscountList)
                + list("S", g.SalesTotalRelativeDiscountList) + "=" + Price(g.SubTotal.Single) + " | ")).TrimEnd(' ', '|') + (p_groups.Length == 0 ? "" : " ") + "-> " + Price(p_net);
        }

        private static string Price(tmpPriceComponent p_price)
        {
            // Two decimals in the invariant culture, so 9.906 prints as 9.91.
            return p_price.Value.ToString("0.00", CultureInfo.InvariantCulture);
        }

        private static XmlElement Wrap(XmlDocument p_xml, XmlElement[] p_elements)
        {
            // Job.Conditions takes a single element, so the written elements are gathered under a
            // throwaway wrapper.
            XmlElement wrapper = p_xml.CreateElement("wrapper");
            foreach (XmlElement element in p_elements) { wrapper.AppendChild(element); }
            return wrapper;
        }

        /// <summary>
        /// A basket in the stand-in prepared as the export prepares it: the properties with the header
        /// data, the export view, the filtered positions with their prices.
        /// </summary>
        private sealed class Prepared
        {
            public readonly OexProperties Props;
            public readonly ViewItemFilter Filter;

            public Prepared(string p_example, Action<XmlDocument> p_edit)
            {
                var basket = new TestBasket(p_example, p_edit);
                RegistrySettings regset = basket.Settings();
                Props = new OexProperties(basket.App, regset);
                // Part1 runs before the filter because the filter needs the project language from
                // the header data. Part2 runs after PreparePositionLists because it takes the
                // filter's ArtViewIdTable.
                Props.InitHeaderData_Part1();
                var views = new ViewController(basket.App.BasketModule, null);
                views.SetExportView();
                Filter = new ViewItemFilter(basket.App.BasketModule.Basket, views.ExportView, basket.App.GetImageFactory(), regset, Props.HeaderData.ProjLanguage);
                Filter.PreparePositionLists(null);
                Props.InitHeaderData_Part2(views.ExportView, Filter.ArtViewIdTable);
            }

            public tmpArticle Article
            {
                // Assumes the first filtered position is an article; otherwise the cast throws.
                get { return (tmpArticle)Filter.ArtPosTable[0]; }
            }

            /// <summary>basket-small.xml with its first article alone, quantity 1, purchase 100, sales 200.</summary>
            public static Prepared OneArticle(string p_discounts, string p_basketdiscounts)
            {
                return new Prepared("basket-small.xml", doc =>
                {
                    // The first item is held by reference, detached by RemoveAll (which also
                    // clears the items element's attributes) and then appended again, so it is the
                    // only item left.
                    XmlNode items = doc.SelectSingleNode("//items");
                    var article = (XmlElement)items.FirstChild;
                    items.RemoveAll();
                    items.AppendChild(article);
                    article.SetAttribute("quantity", "1");
                    // The article's own calculation is replaced by one holding the given discounts
                    // and the prices 100 and 200.
                    article.RemoveChild(article.SelectSingleNode("calculation"));
                    XmlElement calc = Calculation(doc, p_discounts);
                    calc.SetAttribute("purchase", "100");
                    calc.SetAttribute("sales", "200");
                    article.AppendChild(calc);
                    // The basket-level calculation is appended even when it holds no discounts.
                    doc.DocumentElement.AppendChild(Calculation(doc, p_basketdiscounts));
                });
            }

            private static XmlElement Calculation(XmlDocument p_doc, string p_discounts)
            {
                XmlElement calc = p_doc.CreateElement("calculation");
                // RemoveEmptyEntries turns an empty string into a calculation with no discounts.
                // Each entry must have four slash-separated parts: type, label, percent and flags.
                foreach (string[] d in p_discounts.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(d => d.Split('/')))
                {
                    XmlElement discount = p_doc.CreateElement("discount");
                    discount.SetAttribute("type", d[0]);
                    discount.SetAttribute("label", d[1]);
                    discount.SetAttribute("percent", d[2]);
                    discount.SetAttribute("flags", d[3]);
                    calc.AppendChild(discount);
                }
                return calc;
            }
        }
    }
}
