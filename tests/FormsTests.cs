using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using HostStandIn;
using RenraDex.Dialogs;
using RenraDex.OexOrders;
using RenraDex.OexOrders.ProjectData;
using Xunit;

namespace RenraDex.Tests
{
    /// <summary>Each form of src/Dialogs, with its user controls, opens as the program opens it and closes.</summary>
    public class FormsTests
    {
        [Theory]
        [InlineData("OexSettingsDialog", false)]
        [InlineData("OexExtProjInfoDialog", false)]   // VendorMask, DateMask, AddressMask
        [InlineData("OexExtProjInfoDialog", true)]    // VendorsMask
        [InlineData("VendorSelectionDlg", false)]     // VendorsMask2, from VendorMask's Select...
        [InlineData("VendorInputDlg", true)]          // from VendorsMask's Add...
        [InlineData("VendorSyncDlg", false)]
        public void FormOpensAndCloses(string p_form, bool p_perman)
        {
            var basket = new TestBasket("basket-two-manufacturers.xml");
            basket.Settings(s => s.ExportPerMan = p_perman);
            var messages = new List<string>();
            StandInHost.MessageBoxHook = (kind, msg, buttons) => { messages.Add(msg); return buttons.Length - 1; };
            var errors = new List<Exception>();
            ThreadExceptionEventHandler onerror = (s, e) => errors.Add(e.Exception);
            var opened = new List<string>();
            OexExportResults results = null;
            var vendordb = new VendorDbFile();
            // The vendor selection dialog lists the vendor database; without one it reports and closes.
            vendordb.Store(VendorDbFile.Entry("ACME", "4000001000001", "V-1", "C-1", ""));
            Application.ThreadException += onerror;
            try
            {
                Action open = () => results = new OexPlugin(basket.App).Export();
                if (p_form == "OexSettingsDialog") { open = () => new OexPlugin(basket.App).Settings(); }
                if (p_form == "VendorSyncDlg") { open = () => new VendorSyncDlg(new tmpVendorEntry("ACME"), new tmpVendorEntry("ACME")).ShowDialog(); }
                // The button of the project information dialog that opens the form (a nested dialog opens
                // from the form's own message loop, not from the timer tick that drives the forms).
                string[] opener = p_form == "VendorSelectionDlg" ? new[] { "vendorMask", "btnDefaultVendorSelect" }
                    : p_form == "VendorInputDlg" ? new[] { "vendorsMask", "btnAdd" } : null;
                Ui.Drive(open, form =>
                {
                    bool first = !opened.Contains(form.Name);
                    if (first) { opened.Add(form.Name); }
                    if (opener != null && form.Name == "OexExtProjInfoDialog")
                    {
                        if (first) { form.BeginInvoke(new Action(Ui.Get<Button>(Ui.Get<object>(form, opener[0]), opener[1]).PerformClick)); }
                        if (!opened.Contains(p_form) || Application.OpenForms.Count > 1) { return false; }
                    }
                    return Ui.Cancel(form);
                });
            }
            finally { Application.ThreadException -= onerror; vendordb.Dispose(); }

            Assert.Empty(errors);
            if (results != null) { Assert.Equal(OexExportResultsState.UserAbort + " ", results.StateCode + " " + (results.ExOccured ? results.ExInfo.GetLoggableExceptionMessage() : "")); }
            Assert.Empty(messages);
            Assert.Contains(p_form, opened);
            Assert.Empty(Application.OpenForms.Cast<Form>());
        }
    }
}
