/*
 * Runs whole exports through TestBasket and checks how they end: schema validation of the saved
 * document, how the target path is chosen, and the ways an export stops without writing a file.
 * Each test sets up a basket and its settings, then calls Export with a callback. The callback
 * answers each form the plug-in opens and returns whether it handled it. FillProjInfo and
 * AnswerSaveDialog are such callbacks. AssertEnded checks a run that stopped before any document
 * was recorded.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using RenraDex.Dialogs;
using RenraDex.OexOrders;
using RenraDex.Properties;
using Xunit;

namespace RenraDex.Tests
{
    /// <summary>Schema validation and the export path, each from the plug-in's start through the host stand-in.</summary>
    public class ExportPathAndValidationTests
    {
        /// <summary>Fills the project information dialog with what the schemas require, then presses OK.</summary>
        private static bool FillProjInfo(Form p_form)
        {
            // Sets the order number and the default vendor's vendor and client numbers. The vendor
            // fields sit inside the dialog's vendorMask control, so they are looked up on that
            // control rather than on the form.
            Ui.Get<TextBox>(p_form, "txtBoxDealerOrderNumber").Text = "ORD-1";
            object vendor = Ui.Get<object>(p_form, "vendorMask");
            Ui.Get<TextBox>(vendor, "txtBoxDefaultVendorVendorNo").Text = "V-1";
            Ui.Get<TextBox>(vendor, "txtBoxDefaultVendorClientNo").Text = "C-1";
            return Ui.Confirm(p_form);
        }

        /// <summary>Mono's save dialog: a managed form whose owner is the SaveFileDialog; null file name cancels.</summary>
        private static bool AnswerSaveDialog(Form p_form, string p_filename)
        {
            // The project information dialog is confirmed unchanged. Any other form is taken to be
            // the save dialog, and the type assertion below fails the test if its owner is not a
            // SaveFileDialog.
            if (p_form is OexExtProjInfoDialog) { return Ui.Confirm(p_form); }
            object dialog = Ui.Get<object>(p_form, "owner");
            Assert.IsType<SaveFileDialog>(dialog);
            // The buttons and the file name box are non-public fields of FileDialog, read by
            // reflection from the dialog found above.
            Func<string, object> field = name => typeof(FileDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
            if (p_filename == null)
            {
                ((Button)field("cancelButton")).PerformClick();
                return true;
            }
            ((ComboBox)field("fileNameComboBox")).Text = p_filename;
            ((Button)field("openSaveButton")).PerformClick();
            return true;
        }

        private static void AssertEnded(OexExportResults p_results, OexExportResultsState p_state, string p_msg)
        {
            // The exception message is passed as the failure text, so a run that threw shows why,
            // not just a false flag.
            Assert.False(p_results.ExOccured, p_results.ExOccured ? p_results.ExInfo.GetLoggableExceptionMessage() : null);
            Assert.Equal(p_state, p_results.StateCode);
            Assert.Equal(p_msg, p_results.ResultMsg);
            // No entries means the run ended before any document, saved or failed, was recorded.
            Assert.Empty(p_results.ResultEntries);
        }

        [Fact]
        public void SavesADocumentThatBreaksItsSchemaWithTheValidationMessage()
        {
            var basket = new TestBasket();
            // Validation is on, but the callback leaves the dialog unfilled, so the saved document
            // breaks the 2.1.0-plus schema.
            string path = basket.UseDefaultPath(SpecVersionID.v2_1_0_plus, s => s.ValidateXml = true);

            // The dialog is left empty, so the required order number is empty.
            OexExportResults results = basket.Export();

            // A failed validation does not stop the save. The entry is saved and marked validated,
            // its message names vOrderNumber, and it counts among the successes with warnings.
            OexExportResultEntry entry = Assert.Single(results.ResultEntries);
            Assert.Equal(OexExportResultEntryState.XmlDocSaved, entry.StateCode);
            Assert.True(entry.Validated);
            Assert.Contains("vOrderNumber", entry.ValidationMsg);
            Assert.True(File.Exists(path));
            Assert.Same(entry, Assert.Single(results.SucceedList_WithWarnings));
        }

        [Theory]
        [InlineData(SpecVersionID.v1_1_1)]
        [InlineData(SpecVersionID.v2_1_0)]
        [InlineData(SpecVersionID.v2_1_0_plus)]
        public void AValidExportPassesItsVersionsSchemaAndABrokenCopyFailsIt(SpecVersionID p_version)
        {
            var basket = new TestBasket();
            string path = basket.UseDefaultPath(p_version, s => s.ValidateXml = true);

            OexExportResults results = basket.Export(f => FillProjInfo(f));

            OexExportResultEntry entry = Assert.Single(results.ResultEntries);
            Assert.Equal(OexExportResultEntryState.XmlDocSaved, entry.StateCode);
            Assert.True(entry.Validated);
            Assert.Null(entry.ValidationMsg);

            // Reloads the file written to disk and validates it apart from the export, against the
            // same schema set the export uses for this version.
            var doc = new XmlDocument();
            doc.Load(path);
            var validator = new OexOrdersValidation();
            Assert.True(validator.ValidateXmlDoc(doc, Schemas(p_version), false), validator.ErrorMsg);
            // Removing vDocCurrency from docHeader breaks the schema. The test expects the message
            // to name vPartialDelivery rather than the removed element.
            XmlNode currency = doc.SelectSingleNode("//docHeader/vDocCurrency");
            currency.ParentNode.RemoveChild(currency);
            Assert.False(validator.ValidateXmlDoc(doc, Schemas(p_version), false));
            Assert.Contains("vPartialDelivery", validator.ErrorMsg);
        }

        /// <summary>The schema pairs of OexExportClass.iValidateOexDocument.</summary>
        internal static string[] Schemas(SpecVersionID p_version)
        {
            // v1_1_1 validates against one schema and v2_1_0 against an orders and a global
            // schema. Any other version, v2_1_0_plus included, falls to the plus pair.
            switch (p_version)
            {
                case SpecVersionID.v1_1_1: return new[] { Resources.oex_orders_1_1_1 };
                case SpecVersionID.v2_1_0: return new[] { Resources.oex_orders_2_1_1, Resources.oex_global_2_1_0 };
                default: return new[] { Resources.oex_orders_2_1_1_plus, Resources.oex_global_2_1_0_plus };
            }
        }

        [Fact]
        public void AsksForThePathWithTheSaveDialogWhenNoDefaultPathIsSet()
        {
            var basket = new TestBasket();
            // No UseDefaultPath here, so the export has no path and must ask for one; the answer
            // puts the file in the basket's directory.
            string path = Path.Combine(basket.Dir, "chosen.xml");

            OexExportResults results = basket.Export(f => AnswerSaveDialog(f, path));

            Assert.Equal(OexExportResultsState.FinishedCompletely, results.StateCode);
            OexExportResultEntry entry = Assert.Single(results.ResultEntries);
            Assert.Equal(OexExportResultEntryState.XmlDocSaved, entry.StateCode);
            Assert.Equal(path, entry.FilePath);
            Assert.True(File.Exists(path));
        }

        [Theory]
        [InlineData("basket-small.xml", false)]
        [InlineData("basket-two-manufacturers.xml", true)]
        public void CancellingTheSaveDialogEndsTheExportAsUserAbort(string p_example, bool p_perman)
        {
            var basket = new TestBasket(p_example);
            basket.Settings(s => s.ExportPerMan = p_perman);
            // Counts only save dialogs; the project information dialog adds zero.
            int asked = 0;

            OexExportResults results = basket.Export(f => { asked += f is OexExtProjInfoDialog ? 0 : 1; return AnswerSaveDialog(f, null); });

            AssertEnded(results, OexExportResultsState.UserAbort, Resources.OexExportClass_ResMsgExportCanceledManually);
            // Only one save dialog appears, even in the per-manufacturer row with two
            // manufacturers: cancelling the first ends the whole export instead of moving on to
            // the next.
            Assert.Equal(1, asked);
            // basket.xml is the only XML file left in the directory, so no export file was written
            // for either manufacturer.
            Assert.Equal(new[] { "basket.xml" }, Directory.GetFiles(basket.Dir, "*.xml").Select(Path.GetFileName));
        }

        [Fact]
        public void CancellingTheProjectInformationDialogEndsTheExportAsUserAbort()
        {
            var basket = new TestBasket();
            string path = basket.UseDefaultPath(SpecVersionID.v2_1_0_plus);

            // Cancelling the project information dialog ends the export before anything is written
            // to the default path.
            OexExportResults results = basket.Export(Ui.Cancel);

            AssertEnded(results, OexExportResultsState.UserAbort, Resources.OexExportClass_ResMsgExportCanceledManually);
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void BuildsThePathFromTheDefaultPathPattern()
        {
            var basket = new TestBasket();
            // The date placeholders are filled from the entry's start time and the version
            // placeholders from the chosen version, so v1_1_1 yields the name ending in
            // _v1.1.1.xml.
            basket.UseDefaultPath(SpecVersionID.v1_1_1, s => s.DefExportPath = Path.Combine(basket.Dir, "${YEAR}${MONTH}${DAY}_v${MAJOR}.${MINOR}.${BUILD}.xml"));

            OexExportResults results = basket.Export();

            OexExportResultEntry entry = Assert.Single(results.ResultEntries);
            Assert.Equal(OexExportResultEntryState.XmlDocSaved, entry.StateCode);
            // Comparing with entry.TimeBegin rather than the current date keeps the expectation
            // right even if the run crosses midnight.
            Assert.Equal(Path.Combine(basket.Dir, entry.TimeBegin.ToString("yyyyMMdd") + "_v1.1.1.xml"), entry.FilePath);
            Assert.True(File.Exists(entry.FilePath));
        }

        [Theory]
        [InlineData("order_${MANID}.xml", "order_acme.xml", "order_nord.xml")]
        [InlineData("order.xml", "order.ACME.xml", "order.NORD.xml")]
        public void PerManufacturerExportPutsEachManufacturersIdIntoThePath(string p_pattern, string p_first, string p_second)
        {
            var basket = new TestBasket("basket-two-manufacturers.xml");
            // Both rows export per manufacturer. A ${MANID} placeholder takes the lower-case
            // manufacturer id, while a pattern without one gets the upper-case id inserted before
            // the extension.
            basket.UseDefaultPath(SpecVersionID.v2_1_0_plus, s => { s.ExportPerMan = true; s.DefExportPath = Path.Combine(basket.Dir, p_pattern); });

            OexExportResults results = basket.Export(Ui.Confirm);

            // State and exception message are joined into one string, so a failed run shows its
            // exception in the assertion's diff.
            Assert.Equal(OexExportResultsState.FinishedCompletely + " ", results.StateCode + " " + (results.ExOccured ? results.ExInfo.GetLoggableExceptionMessage() : ""));
            // Names are sorted ordinally because the test does not rely on the order of the
            // entries.
            Assert.Equal(new[] { p_first, p_second }, results.ResultEntries.Select(e => Path.GetFileName(e.FilePath)).OrderBy(n => n, StringComparer.Ordinal));
            Assert.All(results.ResultEntries, e => Assert.True(File.Exists(e.FilePath)));
        }

        [Fact]
        public void ARequestedDeliveryDateInThePastMakesTheExportImpossible()
        {
            var basket = new TestBasket();
            string path = basket.UseDefaultPath(SpecVersionID.v2_1_0_plus);

            OexExportResults results = basket.Export(f =>
            {
                // The requested date lives in the dialog's dateReqDelivery control. Ticking its
                // checkbox makes the fixed date count, and yesterday is already in the past.
                object date = Ui.Get<object>(f, "dateReqDelivery");
                Ui.Get<CheckBox>(date, "chkBoxUseThisDate").Checked = true;
                Ui.Get<DateTimePicker>(date, "dateFixedDate").Value = DateTime.Today.AddDays(-1);
                return Ui.Confirm(f);
            });

            AssertEnded(results, OexExportResultsState.ExportNotPossible, Resources.OexExportClass_ResMsgDeliveryDateInThePast);
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void AnEmptyBasketMakesTheExportImpossible()
        {
            // Removing all children of /basket/items leaves a basket with no articles.
            var basket = new TestBasket(p_edit: doc => doc.SelectSingleNode("/basket/items").RemoveAll());
            string path = basket.UseDefaultPath(SpecVersionID.v2_1_0_plus);

            OexExportResults results = basket.Export();

            AssertEnded(results, OexExportResultsState.ExportNotPossible, Resources.OexExportClass_ErrNoArticles);
            Assert.False(File.Exists(path));
        }
    }
}
