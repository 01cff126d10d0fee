/*
 * Drives the vendor part of the export from the plug-in's start. VendorDbFile moves the user's
 * vendor database file aside for each test and puts it back afterwards. Run opens the project
 * information dialog and hands it to a test script, records every host message box in m_messages
 * and answers each one from m_buttons. Press sets m_answer before clicking a button, so that the
 * dialog the click opens modally is answered by Run's form handler, which takes the answer and
 * clears it. Kept then reads what the saved project holds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using HostStandIn;
using RenraDex.Dialogs;
using RenraDex.Dialogs.UserControls;
using RenraDex.OexOrders;
using RenraDex.OexOrders.ProjectData;
using RenraDex.OexOrders.ProjectData.VendorDB;
using Xunit;

namespace RenraDex.Tests
{
    /// <summary>
    /// The user's vendor database file (where VendorDB_XMLFile(null) reads and tmpVendorDB writes it), moved
    /// aside while a test runs and put back afterwards.
    /// </summary>
    internal sealed class VendorDbFile : IDisposable
    {
        /// <summary>
        /// Backslashes in the directory constant are turned into the platform's separator, so the
        /// path also works where the separator differs.
        /// </summary>
        public static readonly string FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
            + CONSTANTS.VENDORDB_DIRNAME.Replace('\\', Path.DirectorySeparatorChar), CONSTANTS.VENDORDB_FILENAME);
        /// <summary>
        /// The backup sits next to the file, under a suffix of its own.
        /// </summary>
        private static readonly string s_backup = FilePath + ".renradex-tests-backup";

        public VendorDbFile()
        {
            // The file is moved only if no backup exists yet, so a backup left from an earlier run
            // is not overwritten. The delete then removes any file that was not moved.
            if (File.Exists(FilePath) && !File.Exists(s_backup)) { File.Move(FilePath, s_backup); }
            File.Delete(FilePath);
        }

        /// <summary>Writes the entries with the plug-in's own writer.</summary>
        public void Store(params tmpVendorEntry[] p_entries)
        {
            var vendors = new tmpVendors();
            vendors.Add(p_entries, true);
            // With no entries this writes a database that holds none.
            Assert.True(new tmpVendorDB().Store(vendors));
        }

        public void Dispose()
        {
            File.Delete(FilePath);
            // The test's file is removed first, so the backup can take its place.
            if (File.Exists(s_backup)) { File.Move(s_backup, FilePath); }
        }

        public static tmpVendorEntry Entry(string p_manid, string p_iln, string p_vendorno, string p_clientno, string p_condno)
        {
            return new tmpVendorEntry(p_manid) { ILN = p_iln, VendorNumber = p_vendorno, ClientNumber = p_clientno, ConditionNumber = p_condno };
        }
    }

    /// <summary>
    /// The vendor entries of the per-manufacturer tab and the default vendor, from the plug-in's start
    /// through the host stand-in, each dialog driven through its own controls.
    /// </summary>
    public class VendorJobTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test starts with the database moved
        /// aside, and Dispose restores it.
        /// </summary>
        private readonly VendorDbFile m_db = new VendorDbFile();
        /// <summary>
        /// Each message box is recorded as "Kind: text", which is the form the assertions compare
        /// against.
        /// </summary>
        private readonly List<string> m_messages = new List<string>();
        /// <summary>Answers the next dialog that a button of the project information dialog opens.</summary>
        private Action<Form> m_answer;
        /// <summary>Index of the button pressed in the next host message boxes (default: the first).</summary>
        private readonly Queue<int> m_buttons = new Queue<int>();

        public void Dispose() { m_db.Dispose(); }

        /// <summary>
        /// A basket of two manufacturers of its own (VACME, VNORD), so that the vendor database of a test
        /// matches no other test's basket.
        /// </summary>
        private TestBasket Basket(bool p_permanufacturer)
        {
            // The ids are prefixed in the manufacturer elements and in every manufacturer
            // attribute alike, so references still match their manufacturers.
            var basket = new TestBasket("basket-two-manufacturers.xml", doc =>
            {
                foreach (XmlElement el in doc.SelectNodes("//manufacturer"))
                {
                    el.SetAttribute("id", "V" + el.GetAttribute("id"));
                }
                foreach (XmlElement el in doc.SelectNodes("//*[@manufacturer]"))
                {
                    el.SetAttribute("manufacturer", "V" + el.GetAttribute("manufacturer"));
                }
            });
            // Tests that pass true use the per-manufacturer list (vendorsMask). Tests that pass
            // false use the default vendor mask.
            basket.UseDefaultPath(SpecVersionID.v2_1_0_plus, s => s.ExportPerMan = p_permanufacturer);
            return basket;
        }

        /// <summary>
        /// Runs the export from the start; p_script works the project information dialog in its own message loop
        /// and closes it (it is cancelled if the script doesn't).
        /// </summary>
        private OexExportResults Run(TestBasket p_basket, Action<OexExtProjInfoDialog> p_script)
        {
            Exception failure = null;
            StandInHost.MessageBoxHook = (kind, msg, labels) =>
            {
                m_messages.Add(kind + ": " + msg);
                // The return value is the index of the pressed button. Without a queued index it
                // is 0, the first button.
                return m_buttons.Count > 0 ? m_buttons.Dequeue() : 0;
            };
            OexExportResults results = p_basket.Export(form =>
            {
                var dlg = form as OexExtProjInfoDialog;
                if (dlg != null)
                {
                    // The script is posted to the dialog's own message loop, so this tick returns
                    // at once and the dialog is counted as handled before the script opens nested
                    // modal dialogs. Those dialogs come back to this handler on later ticks.
                    dlg.BeginInvoke((Action)(() =>
                    {
                        try { p_script(dlg); }
                        catch (Exception ex) { failure = ex; }
                        finally { if (!dlg.IsDisposed) { dlg.btnCancel.PerformClick(); } if (!dlg.IsDisposed) { dlg.Dispose(); } }
                    }));
                    return true;
                }
                // An answer serves one dialog only. Press checks that it was used.
                Action<Form> answer = m_answer;
                m_answer = null;
                try
                {
                    if (answer == null) { throw new InvalidOperationException("Unexpected dialog " + form.GetType().Name); }
                    answer(form);
                    // An answer has to close its dialog. A dialog left open would block the
                    // export.
                    if (!form.IsDisposed && form.Visible) { throw new InvalidOperationException(form.GetType().Name + " was left open"); }
                }
                catch (Exception ex)
                {
                    failure = failure ?? ex;
                    // The failing dialog is closed so that its modal loop ends. Only the first
                    // failure is kept.
                    form.Close();
                }
                return true;
            });
            // The hook is removed so that later host message boxes in other tests don't write to
            // this test's list.
            StandInHost.MessageBoxHook = null;
            if (failure != null) { throw new Exception("The dialog script failed", failure); }
            return results;
        }

        /// <summary>Presses p_button, whose dialog is answered with p_answer.</summary>
        private void Press(Button p_button, Action<Form> p_answer)
        {
            m_answer = p_answer;
            p_button.PerformClick();
            // A click that opened no dialog leaves the answer set, and this check fails.
            Assert.Null(m_answer);
        }

        private static void Fill(Form p_input, string p_manid, string p_vendorno, string p_clientno)
        {
            // Null leaves the ID box alone, as the edit dialog shows it read-only.
            if (p_manid != null) { Ui.Get<TextBox>(p_input, "txtBoxManID").Text = p_manid; }
            Ui.Get<TextBox>(p_input, "txtBoxVendorNo").Text = p_vendorno;
            Ui.Get<TextBox>(p_input, "txtBoxClientNo").Text = p_clientno;
        }

        private static ListView List(OexExtProjInfoDialog p_dlg) { return Ui.Get<ListView>(p_dlg.vendorsMask, "listView"); }
        private static Button Button(object p_owner, string p_name) { return Ui.Get<Button>(p_owner, p_name); }

        private static ListViewItem Row(OexExtProjInfoDialog p_dlg, string p_manid)
        {
            // Gives null when no row has the id, and throws if more than one row has it.
            return List(p_dlg).Items.Cast<ListViewItem>().SingleOrDefault(i => i.Text == p_manid);
        }

        /// <summary>Group, vendor number and client number of the row, or null without a row.</summary>
        private static string RowText(OexExtProjInfoDialog p_dlg, string p_manid)
        {
            ListViewItem row = Row(p_dlg, p_manid);
            // The group name is the entry's state: "new", "incomplete" or "complete".
            return row == null ? null : row.Group.Name + " " + row.SubItems["VendorNo"].Text + " " + row.SubItems["ClientNo"].Text;
        }

        private static void Select(OexExtProjInfoDialog p_dlg, string p_manid)
        {
            // Clearing first leaves exactly one row selected.
            List(p_dlg).SelectedItems.Clear();
            Row(p_dlg, p_manid).Selected = true;
        }

        /// <summary>Edits the row through the edit dialog.</summary>
        private void Edit(OexExtProjInfoDialog p_dlg, string p_manid, string p_vendorno, string p_clientno)
        {
            Select(p_dlg, p_manid);
            Press(Button(p_dlg.vendorsMask, "btnEdit"), f => { Fill(f, null, p_vendorno, p_clientno); Ui.Confirm(f); });
        }

        /// <summary>The vendor entry the project keeps for the manufacturer: vendor number and client number.</summary>
        private static string Kept(TestBasket p_basket, string p_manid)
        {
            XmlNode entry = p_basket.Saved().SelectSingleNode("//Vendors/VendorEntry[@manid='" + p_manid + "']");
            // A kept entry with empty numbers reads " ".
            return entry == null ? null : entry["VendorNumber"].InnerText + " " + entry["ClientNumber"].InnerText;
        }

        [Fact]
        public void AddsAVendorEntryWithAValidManufacturerId()
        {
            var basket = Basket(true);
            bool refused = false;

            OexExportResults results = Run(basket, dlg =>
            {
                Assert.Equal("new  ", RowText(dlg, "VACME"));
                Press(Button(dlg.vendorsMask, "btnAdd"), f =>
                {
                    // An id with a space is refused with an error message, and the dialog stays
                    // open, which the next line records.
                    Fill(f, "V Z", "V-Z", "C-Z");
                    Ui.Confirm(f);
                    refused = f.Visible;
                    Ui.Get<TextBox>(f, "txtBoxManID").Text = "VZETA";
                    Ui.Confirm(f);
                });
                Assert.Equal("complete V-Z C-Z", RowText(dlg, "VZETA"));
                dlg.btnOK.PerformClick();
            });

            Assert.True(refused);
            Assert.Equal(new[] { "Error: A valid manufacturer ID is required." }, m_messages);
            Assert.Equal(OexExportResultsState.FinishedCompletely, results.StateCode);
            Assert.Equal("V-Z C-Z", Kept(basket, "VZETA"));
            // The basket's own manufacturer is kept with empty numbers.
            Assert.Equal(" ", Kept(basket, "VACME"));
        }

        [Fact]
        public void EditsAnEntryAndAsksOnIncompleteData()
        {
            var basket = Basket(true);
            string manid = null;

            Run(basket, dlg =>
            {
                Select(dlg, "VACME");
                Press(Button(dlg.vendorsMask, "btnEdit"), f =>
                {
                    // Records whether the ID box is read-only and what it shows.
                    manid = Ui.Get<TextBox>(f, "txtBoxManID").ReadOnly + " " + Ui.Get<TextBox>(f, "txtBoxManID").Text;
                    Fill(f, null, "V-A", "");
                    m_buttons.Enqueue(0); // Yes: go back to the form
                    Ui.Confirm(f);
                    Assert.True(f.Visible);
                    m_buttons.Enqueue(1); // No: keep the incomplete data
                    Ui.Confirm(f);
                });
                // Keeping the data puts the row in the "incomplete" group.
                Assert.Equal("incomplete V-A ", RowText(dlg, "VACME"));
                Edit(dlg, "VACME", "V-A", "C-A");
                Assert.Equal("complete V-A C-A", RowText(dlg, "VACME"));
                dlg.btnOK.PerformClick();
            });

            Assert.Equal("True VACME", manid);
            // Both confirms asked the question: the first was answered Yes, the second No.
            Assert.Equal(2, m_messages.Count(m => m == "Warning: Some entries are incomplete. Do you want to go back and complete them?"));
            Assert.Equal("V-A C-A", Kept(basket, "VACME"));
        }

        [Fact]
        public void RemovesAnEntryAfterTheQuestionButNoRequiredOne()
        {
            var basket = Basket(true);

            Run(basket, dlg =>
            {
                Press(Button(dlg.vendorsMask, "btnAdd"), f => { Fill(f, "VZETA", "V-Z", "C-Z"); Ui.Confirm(f); });
                Select(dlg, "VACME");
                // A manufacturer of the basket cannot be removed. Only the added VZETA can.
                Assert.False(Button(dlg.vendorsMask, "btnRemove").Enabled);
                Select(dlg, "VZETA");
                m_buttons.Enqueue(1); // No
                // The queued No keeps the row. The next question gets the default answer, index 0,
                // and removes it.
                Button(dlg.vendorsMask, "btnRemove").PerformClick();
                Assert.NotNull(Row(dlg, "VZETA"));
                Button(dlg.vendorsMask, "btnRemove").PerformClick();
                Assert.Null(Row(dlg, "VZETA"));
                dlg.btnOK.PerformClick();
            });

            Assert.Equal(2, m_messages.Count(m => m == "Question: Do you want to remove the entry for manufacturer ID VZETA?"));
            Assert.Null(Kept(basket, "VZETA"));
            Assert.Equal(" ", Kept(basket, "VACME"));
        }

        [Fact]
        public void TakesEntriesFromTheVendorDatabaseInEachRun()
        {
            // VACME has an ILN and VNORD has a condition number, so both optional fields are
            // present in the database.
            m_db.Store(VendorDbFile.Entry("VACME", "4012345000009", "V-A", "C-A", ""), VendorDbFile.Entry("VNORD", "", "V-N", "C-N", "K-N"));
            var basket = Basket(true);
            Run(basket, dlg =>
            {
                Assert.Equal("complete V-A C-A", RowText(dlg, "VACME"));
                Assert.Equal("4012345000009", Row(dlg, "VACME").SubItems["VendorILN"].Text);
                // VNORD is changed away from its database values, which the next run highlights.
                Edit(dlg, "VNORD", "mine", "C-N");
                dlg.btnOK.PerformClick();
            });

            // the next run: the entry that differs from the database is highlighted until it is synchronized
            Run(basket, dlg =>
            {
                Assert.Equal(System.Drawing.Color.Red, Row(dlg, "VNORD").ForeColor);
                Assert.Equal(System.Drawing.Color.Black, Row(dlg, "VACME").ForeColor);
                Select(dlg, "VNORD");
                // Synchronizing the selected row takes the database values into it.
                Button(dlg.vendorsMask, "btnSyncSelected").PerformClick();
                Assert.Equal("complete V-N C-N", RowText(dlg, "VNORD"));
                Assert.Equal(System.Drawing.Color.Black, Row(dlg, "VNORD").ForeColor);
                dlg.btnOK.PerformClick();
            });

            // Neither run shows a message box.
            Assert.Empty(m_messages);
            Assert.Equal("V-N C-N", Kept(basket, "VNORD"));
        }

        [Fact]
        public void SyncWritesTheEntriesToTheVendorDatabaseForTheNextProject()
        {
            Run(Basket(true), dlg =>
            {
                Edit(dlg, "VACME", "V-A", "C-A");
                // Sync All writes the project's entries into the database, which is read directly
                // below.
                Button(dlg.vendorsMask, "btnSyncAll").PerformClick();
                dlg.btnOK.PerformClick();
            });
            var vendordb = new tmpVendorDB();
            Assert.True(vendordb.Load());
            Assert.Equal("V-A", vendordb.Vendors.GetEntry("VACME").VendorNumber);

            // another project takes the entry from the database
            Run(Basket(true), dlg =>
            {
                Assert.Equal("complete V-A C-A", RowText(dlg, "VACME"));
                dlg.btnCancel.PerformClick();
            });
        }

        /// <summary>
        /// A conflict dialog asks about each entry that differs from the database. Yes takes the
        /// database value, No keeps the project's, and Yes to All takes all of them after one
        /// dialog. Cancel, or closing the dialog, ends the sync after that dialog.
        /// </summary>
        [Theory]
        [InlineData("btnYes", "btnNo", 2, "complete V-A C-A|complete mine-N C-N", "1 entry was updated")]
        [InlineData("btnYesToAll", "btnYesToAll", 1, "complete V-A C-A|complete V-N C-N", "2 entries were updated")]
        [InlineData("btnCancel", "btnCancel", 1, "complete mine-A C-A|complete mine-N C-N", null)]
        [InlineData("", "", 1, "complete mine-A C-A|complete mine-N C-N", null)] // closed without a button
        public void SyncsAllEntriesWithTheConflictDialog(string p_acme, string p_nord, int p_dialogs, string p_rows, string p_summary)
        {
            m_db.Store(VendorDbFile.Entry("VACME", "", "V-A", "C-A", ""), VendorDbFile.Entry("VNORD", "", "V-N", "C-N", ""));
            // This snapshot is what a cancelled sync must leave unchanged.
            string db = File.ReadAllText(VendorDbFile.FilePath);
            var shown = new List<string>();
            string rows = null;
            Action<Form> answer = null;
            // The answer re-arms itself because Run clears m_answer before each dialog, so the
            // next conflict dialog gets the same handler. It is declared first so that the lambda
            // can refer to itself.
            answer = f =>
            {
                string old = Ui.Get<TextBox>(f, "txtBoxOldVendorNo").Text;
                shown.Add(old + ">" + Ui.Get<TextBox>(f, "txtBoxNewVendorNo").Text);
                m_answer = answer;
                // Each dialog is matched to its manufacturer by the project's old vendor number it
                // shows.
                string name = old == "mine-A" ? p_acme : p_nord;
                if (name == "") { f.Close(); } else { Button(f, name).PerformClick(); }
            };

            OexExportResults results = Run(Basket(true), dlg =>
            {
                Edit(dlg, "VACME", "mine-A", "C-A");
                Edit(dlg, "VNORD", "mine-N", "C-N");
                m_answer = answer;
                Button(dlg.vendorsMask, "btnSyncAll").PerformClick();
                // The answer left armed by the last conflict dialog is cleared, so it can't answer
                // an unrelated dialog later.
                m_answer = null;
                rows = RowText(dlg, "VACME") + "|" + RowText(dlg, "VNORD");
                dlg.btnOK.PerformClick();
            });

            Assert.Equal(OexExportResultsState.FinishedCompletely, results.StateCode);
            Assert.Equal(p_dialogs, shown.Count);
            // The test doesn't fix which manufacturer's conflict comes first.
            Assert.Contains(shown[0], new[] { "mine-A>V-A", "mine-N>V-N" });
            Assert.Equal(p_rows, rows);
            if (p_summary == null)
            {
                // a cancelled sync ends at once and leaves the vendor database as it was
                Assert.Empty(m_messages);
                Assert.Equal(db, File.ReadAllText(VendorDbFile.FilePath));
                return;
            }
            Assert.Equal(new[] { "Information: Synchronization finished: " + p_summary + "." }, m_messages);
        }

        [Fact]
        public void ChoosesTheDefaultVendorFromTheVendorDatabase()
        {
            m_db.Store(VendorDbFile.Entry("VACME", "", "V-A", "C-A", ""), VendorDbFile.Entry("VNORD", "", "V-N", "C-N", "K-N"));
            var basket = Basket(false);
            int rows = 0;

            Run(basket, dlg =>
            {
                // This is the default vendor mask, which is a different control from the
                // per-manufacturer vendorsMask.
                var mask = Ui.Get<VendorMask>(dlg, "vendorMask");
                Press(Button(mask, "btnDefaultVendorSelect"), f =>
                {
                    ListView list = Ui.Get<ListView>(((VendorSelectionDlg)f).vendorsMask2, "listView");
                    // The selection dialog lists the two database entries.
                    rows = list.Items.Count;
                    Ui.Confirm(f); // nothing selected yet
                    list.Items.Cast<ListViewItem>().Single(i => i.Text == "VNORD").Selected = true;
                    Ui.Confirm(f);
                });
                // The description joins the manufacturer id and its name with "  -  ".
                Assert.Equal("VNORD  -  Nordlicht Leuchten", Ui.Get<TextBox>(mask, "txtBoxDefaultVendorDescription").Text);
                dlg.btnOK.PerformClick();
            });

            Assert.Equal(2, rows);
            Assert.Equal(new[] { "Information: No item selected." }, m_messages);
            // The default vendor's description, and its vendor, client and condition numbers from
            // the database, are kept under General.
            XmlNode general = basket.Saved().SelectSingleNode("//General");
            Assert.Equal("VNORD  -  Nordlicht Leuchten|V-N|C-N|K-N", general["Description"].InnerText + "|"
                + general["VendorData"]["VendorNumber"].InnerText + "|" + general["VendorData"]["ClientNumber"].InnerText + "|"
                + general["VendorData"]["ConditionNumber"].InnerText);
        }

        /// <summary>
        /// The rows cover no file at all, a file with Version "0.9", and a file that isn't XML.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("<OexVendorDB Version=\"0.9\"><Vendors/></OexVendorDB>")]
        [InlineData("no xml")]
        public void ReportsAMissingOrUnreadableVendorDatabase(string p_content)
        {
            // Store writes a database file, and the row's content then replaces it.
            if (p_content != null) { m_db.Store(); File.WriteAllText(VendorDbFile.FilePath, p_content); }
            string description = null;

            Run(Basket(false), dlg =>
            {
                var mask = Ui.Get<VendorMask>(dlg, "vendorMask");
                // If the selection dialog opens, it is closed. If it doesn't open, the answer is
                // cleared unused.
                m_answer = f => f.Close(); // when the selection dialog doesn't close itself
                Button(mask, "btnDefaultVendorSelect").PerformClick();
                m_answer = null;
                description = Ui.Get<TextBox>(mask, "txtBoxDefaultVendorDescription").Text;
                dlg.btnCancel.PerformClick();
            });

            Assert.Equal("", description);
            // Both errors are shown, in this order, and no default vendor is chosen.
            Assert.Equal(new[] { "Error: The vendor database could not be loaded.", "Error: The vendor entries could not be loaded." }, m_messages);
        }
    }
}
