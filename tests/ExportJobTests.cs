/*
 * Runs whole exports through the plug-in against TestBasket projects and checks the OEX XML files
 * written. It checks document type, header and item values, header texts, the folder structure or
 * flat list, pricing conditions, the split per manufacturer, and the log file after a failed run.
 * Each test seeds the settings with UseDefaultPath and answers the project information dialog
 * through Job.ProjectInfo, usually filled by Job.Order. It then loads the file that the result
 * entry names. Job.Values joins the texts of child paths, and Job.Conditions renders each pricing
 * condition as area:type, an optional >reference, =value and @rate, so one string comparison
 * covers a whole price list.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using RenraDex.Dialogs.UserControls;
using RenraDex.OexOrders;
using RenraDex.OexOrders.ProjectData;
using Xunit;

namespace RenraDex.Tests
{
    /// <summary>The export jobs, each from the plug-in's start through the host stand-in.</summary>
    public class ExportJobTests
    {
        /// <summary>
        /// In 2.1.0 plus, OP:SGRO leads the item prices and OS:SGRO ends them, and the discount's
        /// reference is one higher than in the other versions. 1.1.1 writes item numbers and
        /// quantities without padding or decimals.
        /// </summary>
        [Theory]
        [InlineData(SpecVersionID.v2_1_0_plus, "2.1.0", "000001", "4.000", "de", "", "OP:SGRO=180.00 P:SGRO=180.00 P:TGRO=720.00 P:DISI>3=288.00 P:SNET=108.00 P:TNET=432.00 OS:SGRO=320.00")]
        [InlineData(SpecVersionID.v2_1_0, "2.1.0", "000001", "4.000", "de", "", "P:SGRO=180.00 P:TGRO=720.00 P:DISI>2=288.00 P:SNET=108.00 P:TNET=432.00")]
        [InlineData(SpecVersionID.v1_1_1, "1.1.1", "1", "4", "de", "Büro 2. OG|Lieferung|frei Haus", "P:SGRO=180.00 P:TGRO=720.00 P:DISI>2=288.00 P:SNET=108.00 P:TNET=432.00")]
        [InlineData(SpecVersionID.v1_1_1, "1.1.1", "1", "4", "en", "", "P:SGRO=180.00 P:TGRO=720.00 P:DISI>2=288.00 P:SNET=108.00 P:TNET=432.00")]
        public void ExportsTheBasketAsOneDocument(SpecVersionID p_version, string p_doctype, string p_itemno, string p_qty, string p_hdrlang, string p_hdrtext, string p_prices)
        {
            // A visible header text of three lines with mixed line ends, in the project language (de) or
            // only in another, and a hidden one; only 1.1.1 writes header texts. The filing cabinet has no short text.
            var basket = new TestBasket(p_edit: d =>
            {
                d.DocumentElement.InnerXml += "<headertexts><row type='Additional' id='HeaderText'/>"
                    + "<row type='Additional' id='InternalNote' visible='false'/></headertexts><text id='HeaderText' lang='" + p_hdrlang + "'>Büro 2. OG&#13;&#10;Lieferung&#10;frei Haus</text>"
                    + "<text id='InternalNote' lang='de'>Nicht exportieren</text>";
                XmlNode text = d.SelectSingleNode("//article[@base='FC-3']/text");
                text.ParentNode.RemoveChild(text);
            });
            // UseDefaultPath returns the path the export must write to; header pricing is set
            // complete so that the totals below are written.
            string path = basket.UseDefaultPath(p_version, s => s.HeaderPricingCfg.ApplyPreset_Completely());

            OexExportResults results = basket.Export(Job.ProjectInfo(Job.Order));

            Assert.Equal(path, Job.SavedValid(results).FilePath);
            XmlDocument doc = Job.Load(path);
            var type = (XmlElement)doc.SelectSingleNode("//vDocumentType");
            // The version is spread over three attributes and joined here with dots for one
            // comparison.
            Assert.Equal(p_doctype, type.GetAttribute("aMajor") + "." + type.GetAttribute("aMinor") + "." + type.GetAttribute("aBuild"));
            XmlNode header = doc.SelectSingleNode("//docHeader");
            // Values skips paths that select nothing, so a missing element shortens the string and
            // fails the comparison.
            Assert.Equal("PO-4711 C-1 V-1 EUR P-2024-001", Job.Values(header, "vOrderNumber", "vClientNumber", "vVendorNumber", "vDocCurrency",
                "hdrOrgData[vOrgDataType='PJN']/vOrgDataValue"));
            // At most one hdrText element: none when the expected text is empty, whether because
            // of the version or because the text exists only in a language other than the
            // project's.
            Assert.Equal(p_hdrtext == "" ? 0 : 1, header.SelectNodes("hdrText").Count);
            Assert.Equal(p_hdrtext, string.Join("|", header.SelectNodes("hdrText[vTextType='HEAD']/vTextContent").Cast<XmlNode>().Select(n => n.InnerText)));
            // Totals of the host: purchase gross 180*4+400*2+250, net 108*4+240*2+250; sales gross
            // 320*4+690*2+420, net 288*4+690*2+420.
            Assert.Equal("P:TGRO=1770.00 P:TNET=1162.00 S:TGRO=3080.00 S:TNET=2952.00 S:TNEH=2952.00", Job.Conditions(header, "hdrPricing"));
            XmlNodeList items = doc.SelectNodes("//docItem");
            Assert.Equal(3, items.Count);
            XmlNode chair = items[0];
            // The chair is the first item.
            Assert.Equal(p_itemno + " SC-100 ACME SEAT " + p_qty + " 1 SC-100-BLK COL=BLK Drehstuhl", Job.Values(chair, "vOrderItemNumber", "vVendorArticleNo", "vVendorID",
                "vVendorSeries", "vOrderQuantity", "itmOrgData[vOrgDataType='POS']/vOrgDataValue", "itmOrgData[vOrgDataType='ITM']/vOrgDataValue",
                "itmOrgData[vOrgDataType='CNF']/vOrgDataValue", "itmText[vTextType='ARTS']/vTextContent"));
            // Each configuration option is rendered as option=value:text, joined with spaces.
            Assert.Equal("COL=BLK:black ARM=Y:with armrests", string.Join(" ", chair.SelectNodes("itmConfiguration").Cast<XmlNode>()
                .Select(c => Job.Values(c, "vOptionID") + "=" + Job.Values(c, "vValueID") + ":" + Job.Values(c, "itmConfigText/vValueText"))));
            Assert.Equal(p_prices, Job.Conditions(chair, "itmPricing"));
        }

        [Fact]
        public void ExportsOneDocumentPerManufacturerWithItsVendorData()
        {
            var basket = new TestBasket("basket-two-manufacturers.xml");
            string path = basket.UseDefaultPath(SpecVersionID.v2_1_0_plus, s => s.ExportPerMan = true);

            OexExportResults results = basket.Export(Job.ProjectInfo(f =>
            {
                Ui.Get<TextBox>(f, "txtBoxDealerOrderNumber").Text = "PO-4711";
                // Merges vendor data for both manufacturers, so each document can take its own
                // client number, vendor number and ILN.
                Ui.Get<VendorsMask>(f, "vendorsMask").MergeVendorEntries(new[] {
                    VendorDbFile.Entry("ACME", "4000001000001", "V-ACME", "C-ACME", ""), VendorDbFile.Entry("NORD", "4000002000002", "V-NORD", "C-NORD", "") }, false);
            }));

            Assert.Equal(OexExportResultsState.FinishedCompletely, results.StateCode);
            // The order of the result entries is not fixed, so the manufacturer IDs are sorted
            // before comparing.
            Assert.Equal(new[] { "ACME", "NORD" }, results.ResultEntries.Select(e => e.ManID).OrderBy(m => m));
            foreach (OexExportResultEntry entry in results.ResultEntries)
            {
                Assert.Null(entry.ValidationMsg);
                // Each file is named after the default path with the manufacturer inserted. For
                // example, order.xml becomes order.ACME.xml.
                Assert.Equal(Path.ChangeExtension(path, entry.ManID + ".xml"), entry.FilePath);
                XmlDocument doc = Job.Load(entry.FilePath);
                Assert.Equal("C-" + entry.ManID + " V-" + entry.ManID + " " + (entry.ManID == "ACME" ? "4000001000001" : "4000002000002"),
                    Job.Values(doc.SelectSingleNode("//docHeader"), "vClientNumber", "vVendorNumber", "vVendorILN"));
                Assert.Equal(entry.ManID == "ACME" ? 4 : 3, doc.SelectNodes("//docItem").Count);
                // Every item of a document belongs to that document's manufacturer.
                Assert.All(doc.SelectNodes("//docItem/vVendorID").Cast<XmlNode>(), v => Assert.Equal(entry.ManID, v.InnerText));
            }
        }

        [Theory]
        [InlineData(true, "1:Folder 1.1:Article^1 1.2:Article^1 1.3:Alternative^1 2:Folder 2.1:Folder^5 2.1.1:Article^6 2.1.2:Article^6 2.2:Article^5 2.3:Article^5 2.4:TextPos^5",
            "1:2087.64 2.1:6040.00")]
        [InlineData(false, "1.1:Article 1.2:Article 1.3:Alternative 2.1.1:Article 2.1.2:Article 2.2:Article 2.3:Article", "")]
        // A manufacturer's document keeps the folders with their subtotals.
        [InlineData(true, "1:Folder 1.1:Dummy^1 1.2:Article^1 1.3:Alternative^1 2:Folder 2.1:Folder^5 2.1.1:Dummy^6 2.1.2:Dummy^6 2.2:Dummy^5 2.3:Article^5 2.4:TextPos^5",
            "1:2087.64 2.1:6040.00", "NORD")]
        public void ExportsWithTheFolderStructureOrFlat(bool p_structure, string p_items, string p_foldertotals, string p_manid = "")
        {
            var basket = new TestBasket("basket-two-manufacturers.xml");
            // One document per manufacturer is chosen only when a manufacturer is given.
            string path = basket.UseDefaultPath(SpecVersionID.v2_1_0_plus, s => { s.ExportStructure = p_structure; s.ExportPerMan = "" != p_manid; });

            OexExportResults results = basket.Export(Job.ProjectInfo(Job.Order));
            // With one document, it must be saved and valid; with one per manufacturer, only that
            // manufacturer's file is read.
            if ("" == p_manid) { Job.SavedValid(results); }
            else { path = results.ResultEntries.Single(e => e.ManID == p_manid).FilePath; }

            // Each item: position, division and ^ the item number of its folder.
            XmlNode[] items = Job.Load(path).SelectNodes("//docItem").Cast<XmlNode>().ToArray();
            Func<XmlNode, string, string> org = (i, t) => Job.Values(i, "itmOrgData[vOrgDataType='" + t + "']/vOrgDataValue");
            // int.Parse turns the folder's item number into a plain integer before it is compared.
            Assert.Equal(p_items, string.Join(" ", items.Select(i => org(i, "POS") + ":" + org(i, "DIV")
                + (null == i["vOrderTopLevelNo"] ? "" : "^" + int.Parse(i["vOrderTopLevelNo"].InnerText)))));
            // Folder subtotals are the host's net totals of the articles beneath (no alternatives).
            Assert.Equal(p_foldertotals, string.Join(" ", items.Where(i => "Folder" == org(i, "DIV") && null != i["itmPricing"])
                .Select(i => org(i, "POS") + ":" + Job.Values(i, "itmPricing[vConditionType='TNET']/vConditionValue"))));
        }

        [Fact]
        public void PricingOptionsShapeTheItemAndHeaderPrices()
        {
            var basket = new TestBasket("basket-two-manufacturers.xml");
            // Complete presets for both levels, with purchase discounts switched off for the
            // items.
            string path = basket.UseDefaultPath(SpecVersionID.v2_1_0_plus, s =>
            {
                s.ItemPricingCfg.ApplyPreset_Completely();
                s.ItemPricingCfg.ExportPurchaseDiscounts = false;
                s.HeaderPricingCfg.ApplyPreset_Completely();
            });

            // SavedValid fails unless the single document was saved and passed validation.
            Job.SavedValid(basket.Export(Job.ProjectInfo(Job.Order)));

            XmlDocument doc = Job.Load(path);
            // The chair (6 pieces): sales 320 less catalog 5 % incremental and season 2 % of 320, a
            // subtotal, customer 10 % incremental of it; VAT 19 % of the net; no purchase discounts.
            Assert.Equal("OP:SGRO=180.00 P:SGRO=180.00 P:TGRO=1080.00 P:SNET=102.60 P:TNET=615.60 OS:SGRO=320.00 S:SGRO=320.00 S:TGRO=1920.00"
                + " S:DISI>8=96.00 S:DISI>8=38.40 S:SUBI=1785.60 S:DISI>11=178.56 S:SNET=267.84 S:TNET=1607.04 S:TTAX=305.34@19.00",
                Job.Conditions(doc.SelectSingleNode("//docItem"), "itmPricing"));
            // The basket (no alternatives, the set by its parts): project discount 3 % incremental of
            // the net article total, freight -1.5 % of the sales total, a subtotal, handling markup 2 %
            // incremental of it.
            Assert.Equal("P:TGRO=5540.00 P:TNET=3410.10 S:TGRO=9742.00 S:TNET=9375.64 S:DISH>4=281.27 S:SURH>3=146.13 S:SUBH=9240.50 S:SURH>7=184.81 S:TNEH=9425.31",
                Job.Conditions(doc.SelectSingleNode("//docHeader"), "hdrPricing"));
        }

        [Fact]
        public void WritesTheLogFileInTheLogFolder()
        {
            // The reason is unique, so a matching log entry can only come from this run.
            string reason = "reason-" + Guid.NewGuid().ToString("N");
            // The attribute on the first article makes the export end with an exception, whose
            // reason the log must contain.
            var basket = new TestBasket(p_edit: d => ((XmlElement)d.SelectSingleNode("//article")).SetAttribute("inconsistency", reason));
            basket.UseDefaultPath(SpecVersionID.v2_1_0_plus);

            OexExportResults results = basket.Export();

            Assert.True(results.ExOccured);
            string appdata = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // Searches the whole application data folder for an *_oex.log file inside a folder
            // named log that holds this run's reason.
            Assert.Contains(Directory.GetFiles(appdata, "*_oex.log", SearchOption.AllDirectories),
                f => "log" == Path.GetFileName(Path.GetDirectoryName(f)) && Job.ReadShared(f).Contains("Reason: " + reason));
        }
    }

    /// <summary>Helpers of the export tests.</summary>
    internal static class Job
    {
        /// <summary>Answers the project information dialog: p_fill, then OK.</summary>
        public static Func<Form, bool> ProjectInfo(Action<Form> p_fill)
        {
            // The returned callback fills the dialog, then confirms it.
            return form =>
            {
                p_fill(form);
                return Ui.Confirm(form);
            };
        }

        /// <summary>Enters the order number and the default vendor, which a valid document needs.</summary>
        public static void Order(Form p_dialog)
        {
            Ui.Get<TextBox>(p_dialog, "txtBoxDealerOrderNumber").Text = "PO-4711";
            Ui.Get<VendorMask>(p_dialog, "vendorMask").SetVendorData(VendorDbFile.Entry("ACME", "4000001000001", "V-1", "C-1", ""));
        }

        /// <summary>The one result entry of a finished export: saved, validated, valid.</summary>
        public static OexExportResultEntry SavedValid(OexExportResults p_results)
        {
            // State and message are joined into one string, so a failure shows the exception or
            // the result message. The expected trailing space holds only when the message is null
            // or empty.
            Assert.Equal(OexExportResultsState.FinishedCompletely + " ", p_results.StateCode + " " + (p_results.ExOccured ? p_results.ExInfo.GetLoggableExceptionMessage() : p_results.ResultMsg));
            OexExportResultEntry entry = Assert.Single(p_results.ResultEntries);
            // Shows the entry's exception message, if any, on failure.
            Assert.Null(entry.ExInfo == null ? null : entry.ExInfo.GetLoggableExceptionMessage());
            Assert.Equal(OexExportResultEntryState.XmlDocSaved, entry.StateCode);
            Assert.True(entry.Validated);
            Assert.Null(entry.ValidationMsg);
            return entry;
        }

        public static XmlDocument Load(string p_path)
        {
            var doc = new XmlDocument();
            doc.Load(p_path);
            return doc;
        }

        public static string ReadShared(string p_path)
        {
            // Sharing read/write and delete lets the file be read while another handle may still
            // hold it open.
            using (var stream = new FileStream(p_path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (var reader = new StreamReader(stream)) { return reader.ReadToEnd(); }
        }

        /// <summary>The texts of the first nodes the paths select, space separated; null when none is there.</summary>
        public static string Values(XmlNode p_node, params string[] p_paths)
        {
            // Nodes that are missing are skipped, not rendered as empty.
            string[] values = p_paths.Select(p => p_node.SelectSingleNode(p)).Where(n => n != null).Select(n => n.InnerText).ToArray();
            return values.Length == 0 ? null : string.Join(" ", values);
        }

        /// <summary>
        /// The pricing conditions as area:type, the condition referred to (>n), =value and the rate
        /// of taxes (@rate).
        /// </summary>
        public static string Conditions(XmlNode p_node, string p_element)
        {
            return string.Join(" ", p_node.SelectNodes(p_element).Cast<XmlElement>().Select(c =>
            {
                var type = (XmlElement)c.SelectSingleNode("vConditionType");
                string reference = type.HasAttribute("aCondRef") ? ">" + type.GetAttribute("aCondRef") : "";
                string rate = type.HasAttribute("aTaxCode") ? "@" + Values(c, "vConditionRate") : "";
                return type.GetAttribute("aCondArea") + ":" + type.InnerText + reference + "=" + Values(c, "vConditionValue") + rate;
            }));
        }
    }
}
