/*
 * Drives the plug-in's settings and project information dialogs from start to finish. Each test
 * builds a TestBasket and starts a plug-in call. Drive hands each dialog that call opens to a
 * callback, which checks and edits named controls and then confirms or cancels. A failed check
 * inside a callback is caught and the dialog is closed so the plug-in call can return; the first
 * failure is rethrown afterwards. Address, Press, Boxes, Flag and CheckShown reach controls nested
 * inside the address, vendor and date masks. CheckShown expects exactly the values the first
 * dialog of ProjectDataIsKeptInTheProjectAndShownAgain enters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HostStandIn;
using Microsoft.Win32;
using RenraDex.Dialogs;
using RenraDex.Dialogs.UserControls;
using RenraDex.OexOrders;
using Xunit;

namespace RenraDex.Tests
{
    /// <summary>The settings and project information dialog jobs, from the plug-in's start through the host stand-in.</summary>
    public class DialogJobTests
    {
        [Fact]
        public void SettingsOkWritesTheRegistryAndTheNextExportFollows()
        {
            var basket = new TestBasket();
            // Seeds the stored settings; the first checks inside the dialog confirm these seeded
            // values are what it shows on opening.
            basket.Settings(s => { s.SpecVersion = Factory.CreateNew_OexOrdersSpecVersion(SpecVersionID.v2_1_0); s.ValidateXml = false; s.ExportPerMan = true; });
            // The ${MAJOR}, ${MINOR} and ${BUILD} placeholders stay unexpanded in the stored path;
            // only the sample box and the export expand them from the chosen version.
            string pattern = Path.Combine(basket.Dir, "order-${MAJOR}.${MINOR}.${BUILD}.xml");
            bool ok = false;

            // ok captures what Settings returns once the dialog has closed.
            Drive(() => ok = new OexPlugin(basket.App).Settings(), form =>
            {
                var cbo = Ui.Get<ComboBox>(form, "cboSpecVersion");
                Assert.Equal(SpecVersionID.v2_1_0, cbo.SelectedValue);
                Assert.False(Ui.Get<CheckBox>(form, "chkBoxValidateXml").Checked);
                Assert.True(Ui.Get<RadioButton>(form, "rbtnExpPerMan_True").Checked);
                Assert.False(Ui.Get<TextBox>(form, "tboxPath").Enabled);
                // The versions are listed in this order, so the later SelectedIndex = 0 picks
                // 1.1.1.
                Assert.Equal(new[] { "OEX-Orders 1.1.1", "OEX-Orders 2.1.0", "OEX-Orders 2.1.0 plus" }, cbo.Items.Cast<SpecVersionEntry>().Select(e => e.DisplayStr));

                Ui.Get<RadioButton>(form, "rbtnExpPerMan_False").Checked = true;
                Ui.Get<CheckBox>(form, "chkBoxValidateXml").Checked = true;
                Ui.Get<CheckBox>(form, "chkBoxUseDefExpPath").Checked = true;
                Ui.Get<TextBox>(form, "tboxPath").Text = pattern;
                // With 2.1.0 still selected, the pattern expands to order-2.1.0.xml.
                Assert.EndsWith(Path.Combine(basket.Dir, "order-2.1.0.xml"), Ui.Get<TextBox>(form, "tboxSamplePath").Text);
                // The preview follows the version chosen.
                cbo.SelectedIndex = 0;
                Assert.EndsWith(Path.Combine(basket.Dir, "order-1.1.1.xml"), Ui.Get<TextBox>(form, "tboxSamplePath").Text);
                // Sales discounts need the sales gross price, which the dialog ticks with them.
                Ui.Get<CheckBox>(form, "chkBoxItmSalesDiscounts").Checked = true;
                Assert.True(Ui.Get<CheckBox>(form, "chkBoxItmSalesGrossPrice").Checked);
                return Ui.Confirm(form);
            });

            // Every change made in the dialog must appear in the settings read back, including
            // version 1.1.1 from index 0 and the sales gross price that the dialog ticked by
            // itself.
            Assert.True(ok);
            var regset = basket.Settings();
            Assert.Equal(SpecVersionID.v1_1_1, regset.SpecVersion.ID);
            Assert.True(regset.ValidateXml && regset.UseDefExpPath && !regset.ExportPerMan && regset.ItemPricingCfg.ExportSalesDiscounts && regset.ItemPricingCfg.ExportSalesGrossPrice);
            // The pattern is stored as typed, placeholders included.
            Assert.Equal(pattern, regset.DefExportPath);
            // One document for the whole basket names one default vendor.
            OexExportResults results = Export(basket, form =>
            {
                // With per-manufacturer export now off, the default vendor tab must be among the
                // main tabs.
                Assert.Contains(Ui.Get<TabPage>(form, "tabDefaultVendor"), Ui.Get<TabControl>(form, "tabControlMain").TabPages.Cast<TabPage>());
                return Ui.Confirm(form);
            });
            OexExportResultEntry entry = Assert.Single(results.ResultEntries);
            // The export expands the stored pattern with the stored version 1.1.1, and the entry
            // is validated because validation was switched on.
            Assert.Equal(Path.Combine(basket.Dir, "order-1.1.1.xml"), entry.FilePath);
            Assert.True(entry.Validated);
        }

        [Fact]
        public void SettingsCancelWritesNothing()
        {
            var basket = new TestBasket();
            // ok starts true, so the later false can only come from Settings' return value.
            bool ok = true;

            Drive(() => ok = new OexPlugin(basket.App).Settings(), form =>
            {
                Ui.Get<ComboBox>(form, "cboSpecVersion").SelectedIndex = 0;
                Ui.Get<CheckBox>(form, "chkBoxUseDefExpPath").Checked = true;
                return Ui.Cancel(form);
            });

            Assert.False(ok);
            // Nothing was seeded for this basket, so the application's key under the current user
            // must still be missing after the cancel.
            Assert.Null(Registry.CurrentUser.OpenSubKey(@"Software\PeltaVo\" + TestBasket.AppKey));
        }

        [Theory]
        [InlineData("chkBoxItmVAT")]
        [InlineData("chkBoxHdrPurchaseGrossPrice")]
        public void SettingsFlagsAPricingBoxThatValidationKeeps(string p_box)
        {
            var basket = new TestBasket();
            // The complete presets tick every pricing box, so the toggle below unticks the chosen
            // one.
            basket.Settings(s => { s.ItemPricingCfg.ApplyPreset_Completely(); s.HeaderPricingCfg.ApplyPreset_Completely(); });

            Drive(() => new OexPlugin(basket.App).Settings(), form =>
            {
                // XOR with true flips the box whatever its state; one flip alone must mark the
                // dialog as changed.
                Ui.Get<CheckBox>(form, p_box).Checked ^= true;
                Assert.True(((OexSettingsDialog)form).Changed);
                return Ui.Cancel(form);
            });
        }

        /// <summary>
        /// Suffixes of the address mask names ("addrMask" + kind) and of their sub tabs ("tab" +
        /// kind).
        /// </summary>
        private static readonly string[] c_addresses = { "Orderer", "Shipping", "Invoice", "Regulator", "Carrier", "Supplier", "EndCustomer", "Subsidary" };
        /// <summary>
        /// Each box gets its name's length plus its characters 6 to 9. For example,
        /// txtBoxDealerOrderNumber (23 characters) gets "23Deal".
        /// </summary>
        private static readonly string[] c_general = { "txtBoxDealerOrderNumber", "txtBoxDealerILN", "txtBoxReferenceLink", "txtBoxReferenceLinkDescr", "txtBoxReferenceDocument", "txtBoxReferenceDocumentDescr" };
        /// <summary>
        /// Each vendor box gets its name from index 20 onward. For example,
        /// txtBoxDefaultVendorCondNo gets "ondNo".
        /// </summary>
        private static readonly string[] c_vendor = { "txtBoxDefaultVendorDescription", "txtBoxDefaultVendorVendorILN", "txtBoxDefaultVendorVendorNo", "txtBoxDefaultVendorClientNo", "txtBoxDefaultVendorCondNo" };

        [Fact]
        public void ProjectDataIsKeptInTheProjectAndShownAgain()
        {
            var basket = new TestBasket();
            basket.UseDefaultPath(SpecVersionID.v2_1_0_plus);
            // Week and year are entered for next year.
            int year = DateTime.Today.Year + 1;
            DateTime fixeddate = DateTime.Today.AddDays(30);
            // weekdate is filled from the picker inside the first dialog and is checked after it
            // closes.
            DateTime weekdate = DateTime.MinValue;

            OexExportResults results = Export(basket, form =>
            {
                // The order number is required; the dealer ILN takes 13 characters at most.
                var order = Ui.Get<TextBox>(form, "txtBoxDealerOrderNumber");
                var iln = Ui.Get<TextBox>(form, "txtBoxDealerILN");
                // A 14-character ILN, one over the limit, so validation must flag it while the
                // empty order number gets the mandatory-entry message.
                iln.Text = "40123450000091";
                form.ValidateChildren();
                Assert.Equal(Properties.Resources.InputValidation_ErrMsgEntryIsMandatory, Flag(order));
                Assert.NotEqual("", Flag(iln));
                // This overwrites the ILN box too, with "15Deal", a valid length, so both flags
                // clear on the next validation.
                foreach (string name in c_general) { Ui.Get<TextBox>(form, name).Text = name.Length.ToString() + name.Substring(6, 4); }
                var vendor = Ui.Get<VendorMask>(form, "vendorMask");
                foreach (string name in c_vendor) { Ui.Get<TextBox>(vendor, name).Text = name.Substring(20); }
                Ui.Get<CheckBox>(form, "chkBoxPartialDelivery").Checked = true;
                var date = Ui.Get<DateMask>(form, "dateReqDelivery");
                Ui.Get<CheckBox>(date, "chkBoxUseThisDate").Checked = true;
                Ui.Get<RadioButton>(date, "rbtnDateWeekly").Checked = true;
                Ui.Get<TextBox>(date, "txtBoxWeek").Text = "10";
                Ui.Get<TextBox>(date, "txtBoxYear").Text = year.ToString();
                // Read after the weekly fields are set, the picker holds the date derived from
                // week 10 of that year.
                weekdate = Ui.Get<DateTimePicker>(date, "dateFixedDate").Value;
                form.ValidateChildren();
                // Both errors must be empty: "" + " " + "" gives " ".
                Assert.Equal(" ", Flag(order) + " " + Flag(iln));
                foreach (string name in c_addresses)
                {
                    var mask = Ui.Get<AddressMask>(form, "addrMask" + name);
                    Ui.Get<CheckBox>(mask, "chkBoxEnabled").Checked = true;
                    Ui.Get<TextBox>(mask, "txtBoxName1").Text = name;
                    // The PO box gets the kind's length. For example, Orderer gives "7".
                    Ui.Get<TextBox>(mask, "txtBoxPOBox").Text = name.Length.ToString();
                }
                return Ui.Confirm(form);
            });
            Assert.Equal(OexExportResultsState.FinishedCompletely, results.StateCode);
            // The derived date must fall in week 10, counted with the first-four-day-week rule and
            // weeks starting on Monday.
            Assert.Equal(10, System.Globalization.CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(weekdate, System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday));

            // The second dialog must show the values kept from the first, then switches the
            // delivery date to a fixed date.
            Export(basket, form =>
            {
                CheckShown(form);
                var date = Ui.Get<DateMask>(form, "dateReqDelivery");
                Assert.True(Ui.Get<RadioButton>(date, "rbtnDateWeekly").Checked);
                Assert.Equal("10 " + year, Ui.Get<TextBox>(date, "txtBoxWeek").Text + " " + Ui.Get<TextBox>(date, "txtBoxYear").Text);
                Assert.Equal(weekdate.Date, Ui.Get<DateTimePicker>(date, "dateFixedDate").Value.Date);
                Ui.Get<RadioButton>(date, "rbtnDateFixed").Checked = true;
                Ui.Get<DateTimePicker>(date, "dateFixedDate").Value = fixeddate;
                return Ui.Confirm(form);
            });

            // Saving and loading a fresh host from the basket file make the third dialog read the
            // data back from the file rather than from the running host.
            basket.Saved();
            basket.App = StandInHost.Load(basket.BasketPath);
            results = Export(basket, form =>
            {
                CheckShown(form);
                var date = Ui.Get<DateMask>(form, "dateReqDelivery");
                Assert.True(Ui.Get<RadioButton>(date, "rbtnDateFixed").Checked);
                // fixeddate comes from DateTime.Today and has no time part, so it compares equal
                // to the picker's date part.
                Assert.Equal(fixeddate, Ui.Get<DateTimePicker>(date, "dateFixedDate").Value.Date);
                return Ui.Cancel(form);
            });
            // Cancelling the project dialog ends the export as a user abort.
            Assert.Equal(OexExportResultsState.UserAbort, results.StateCode);
        }

        [Fact]
        public void DefaultAddressIsStoredAndRestored()
        {
            var basket = new TestBasket();
            string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // Points XDG_CONFIG_HOME at the basket's folder for this test only; finally restores
            // the previous value, which may be null.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", basket.Dir);
            try
            {
                Export(basket, form =>
                {
                    var mask = Address(form, "Shipping");
                    Ui.Get<CheckBox>(mask, "chkBoxEnabled").Checked = true;
                    Ui.Get<TextBox>(mask, "txtBoxStreet").Text = "Hauptstr.";
                    Ui.Get<TextBox>(mask, "txtBoxLastName").Text = "Muster";
                    Press(mask, "btnDefineDefault");
                    // Wiping after defining the default proves that the later restore refills the
                    // fields from the stored default and not from the boxes.
                    Press(mask, "btnWipeAllFields");
                    Assert.Equal("", Ui.Get<TextBox>(mask, "txtBoxStreet").Text);
                    // The default is kept per address kind.
                    Press(Address(form, "Invoice"), "btnRestoreDefault");
                    Assert.Equal("", Ui.Get<TextBox>(Address(form, "Invoice"), "txtBoxStreet").Text);
                    return Ui.Cancel(form);
                });
                // A second dialog, opened after the first was cancelled, must still restore the
                // Shipping default.
                Export(basket, form =>
                {
                    var mask = Address(form, "Shipping");
                    Press(mask, "btnRestoreDefault");
                    Assert.True(Ui.Get<CheckBox>(mask, "chkBoxEnabled").Checked);
                    // The trailing space means Name1, never entered, is restored empty; the
                    // enabled box is restored checked.
                    Assert.Equal("Hauptstr. Muster ", Ui.Get<TextBox>(mask, "txtBoxStreet").Text + " " + Ui.Get<TextBox>(mask, "txtBoxLastName").Text + " " + Ui.Get<TextBox>(mask, "txtBoxName1").Text);
                    return Ui.Cancel(form);
                });
            }
            finally { Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config); }
        }

        [Fact]
        public void AllFieldsOfAnAddressAreWiped()
        {
            var basket = new TestBasket();
            basket.UseDefaultPath(SpecVersionID.v2_1_0_plus);
            Export(basket, form =>
            {
                var mask = Address(form, "Orderer");
                Ui.Get<CheckBox>(mask, "chkBoxEnabled").Checked = true;
                // Every text box in the mask, nested ones included, gets characters 6 to 8 of its
                // name. For example, txtBoxStreet gets "Str".
                foreach (TextBox box in Boxes(mask)) { box.Text = box.Name.Substring(6, 3); }
                return Ui.Confirm(form);
            });

            Export(basket, form =>
            {
                var mask = Address(form, "Orderer");
                // After a confirm and a new dialog, every box shows its value again.
                Assert.All(Boxes(mask), box => Assert.Equal(box.Name.Substring(6, 3), box.Text));
                // Wiping and confirming must be stored, which the reload below checks.
                Press(mask, "btnWipeAllFields");
                return Ui.Confirm(form);
            });

            basket.Saved();
            basket.App = StandInHost.Load(basket.BasketPath);
            Export(basket, form =>
            {
                var mask = Address(form, "Orderer");
                // After the wipe, save and reload, the enabled box is unchecked and every box is
                // empty.
                Assert.False(Ui.Get<CheckBox>(mask, "chkBoxEnabled").Checked);
                Assert.All(Boxes(mask), box => Assert.Equal("", box.Text));
                return Ui.Cancel(form);
            });
        }

        /// <summary>Shows the address tab of that kind, as a user does before pressing its buttons.</summary>
        private static AddressMask Address(Form p_form, string p_kind)
        {
            // Selects the main Addresses tab and then the kind's sub tab, so the mask's buttons
            // are on the visible page.
            Ui.Get<TabControl>(p_form, "tabControlMain").SelectedTab = Ui.Get<TabPage>(p_form, "tabAddresses");
            Ui.Get<TabControl>(p_form, "tabControlSub").SelectedTab = Ui.Get<TabPage>(p_form, "tab" + p_kind);
            return Ui.Get<AddressMask>(p_form, "addrMask" + p_kind);
        }

        /// <summary>Presses a button of the mask, which must lie within the dialog for a user to reach it.</summary>
        private static void Press(Control p_owner, string p_button)
        {
            var button = Ui.Get<Button>(p_owner, p_button);
            // Walks from the button up to the first Form, checking that each control's bounds lie
            // inside its parent's client area, so a button placed out of reach fails before it is
            // clicked.
            for (Control control = button; !(control is Form); control = control.Parent)
            {
                Assert.True(control.Parent.ClientRectangle.Contains(control.Bounds), control.Name + " lies outside " + control.Parent.Name);
            }
            button.PerformClick();
        }

        /// <summary>
        /// Collects the text boxes beneath a control depth first, a box before any boxes nested in
        /// it.
        /// </summary>
        private static List<TextBox> Boxes(Control p_control)
        {
            var boxes = new List<TextBox>();
            foreach (Control child in p_control.Controls)
            {
                if (child is TextBox) { boxes.Add((TextBox)child); }
                boxes.AddRange(Boxes(child));
            }
            return boxes;
        }

        /// <summary>The error that the box's input validation shows beside it.</summary>
        private static string Flag(TextBox p_box)
        {
            // The error provider is looked up on the box's Tag, so each checked box's Tag must
            // hold the control that owns m_errorprov; GetError gives an empty string when no error
            // is set.
            return Ui.Get<ErrorProvider>(p_box.Tag, "m_errorprov").GetError(p_box);
        }

        private static void CheckShown(Form p_form)
        {
            // Uses the same formulas as the first dialog: the name's length plus characters 6 to
            // 9, and the vendor name from index 20 onward.
            foreach (string name in c_general) { Assert.Equal(name.Length.ToString() + name.Substring(6, 4), Ui.Get<TextBox>(p_form, name).Text); }
            var vendor = Ui.Get<VendorMask>(p_form, "vendorMask");
            foreach (string name in c_vendor) { Assert.Equal(name.Substring(20), Ui.Get<TextBox>(vendor, name).Text); }
            Assert.True(Ui.Get<CheckBox>(p_form, "chkBoxPartialDelivery").Checked);
            Assert.True(Ui.Get<CheckBox>(Ui.Get<DateMask>(p_form, "dateReqDelivery"), "chkBoxUseThisDate").Checked);
            foreach (string name in c_addresses)
            {
                var mask = Ui.Get<AddressMask>(p_form, "addrMask" + name);
                Assert.True(Ui.Get<CheckBox>(mask, "chkBoxEnabled").Checked);
                // Name1 holds the kind and the PO box its length. For example: "Carrier 7".
                Assert.Equal(name + " " + name.Length, Ui.Get<TextBox>(mask, "txtBoxName1").Text + " " + Ui.Get<TextBox>(mask, "txtBoxPOBox").Text);
            }
        }

        private static OexExportResults Export(TestBasket p_basket, Func<Form, bool> p_onform)
        {
            // results is assigned inside the action that Ui.Drive runs and is read only after
            // Drive returns.
            OexExportResults results = null;
            Drive(() => results = new OexPlugin(p_basket.App).Export(), p_onform);
            return results;
        }

        /// <summary>Drives the dialogs; a failed check inside a dialog closes it and is thrown after the run.</summary>
        private static void Drive(Action p_action, Func<Form, bool> p_onform)
        {
            Exception failure = null;
            // Every dialog opened during the action goes through this wrapper, so a failure in any
            // one of them is kept.
            Ui.Drive(p_action, form =>
            {
                try { return p_onform(form); }
                catch (Exception ex) { failure = failure ?? ex; form.Close(); return true; }
            });
            // The caught exception is passed as the inner exception, so its stack trace survives.
            if (failure != null) { throw new Exception("In a dialog: " + failure.Message, failure); }
        }
    }
}
