/*
 * A modal dialog that loads the vendor database, lists its entries in a VendorsMask2 control and
 * returns the one the user picks. A failed load is reported in the constructor. Load checks the
 * database state again, reports the failure and closes the dialog. The mask receives btnOK_Click
 * as a callback, so it can trigger the same confirmation path as the OK button. OK only closes
 * when an entry is selected, so SelectedVendorEntry is null after Cancel.
 */
using System;
using System.Windows.Forms;
using RALVOTIAServer;
using RenraDex.Dialogs.UserControls;

namespace RenraDex.Dialogs
{
    internal partial class VendorSelectionDlg : Form
    {
        private RALVOTIAServer.Application m_serverapp;
        private RenraDex.OexOrders.ProjectData.VendorDB.tmpVendorDB m_vendordb;
        private RenraDex.OexOrders.ProjectData.tmpVendorEntry m_ventry;

        public RenraDex.OexOrders.ProjectData.tmpVendorEntry SelectedVendorEntry { get { return m_ventry; } }

        /// <param name="p_serverapp">
        /// The servers database manager must be connected yet (not immediately).
        /// </param>
        public VendorSelectionDlg(RALVOTIAServer.Application p_serverapp)
        {
            if (p_serverapp == null) throw new ArgumentNullException("p_serverapp");
            m_serverapp = p_serverapp;
            m_ventry = null;
            m_vendordb = new RenraDex.OexOrders.ProjectData.VendorDB.tmpVendorDB();
            // Construction goes on after a failed load, so the form still exists.
            // VendorSelectionDlg_Load handles that state.
            if (!m_vendordb.Load())
            {
                string msg = global::RenraDex.Properties.Resources.Generic_ErrMsgVendorDBNotLoaded;
                PrirolioMsgBox.Error(m_serverapp, msg);
            }
            InitializeComponent();
            // This must follow InitializeComponent, which creates vendorsMask2.
            this.vendorsMask2.Initialize(m_serverapp, new EventHandler(btnOK_Click));
        }

        private void VendorSelectionDlg_Load(object sender, EventArgs e)
        {
            if (m_vendordb.State == RenraDex.OexOrders.ProjectData.VendorDB.tmpVendorDB.VendorDBState.Loaded)
            {
                RenraDex.OexOrders.ProjectData.tmpVendorEntry[] ventries = m_vendordb.Vendors.Entries;
                // A loaded database with no entry array leaves the list empty while the dialog
                // stays open.
                if (ventries == null) return;
                foreach (var ventry in ventries)
                {
                    vendorsMask2.InsertLine(ventry, null, false, false);
                }
            }
            else
            {
                string msg = global::RenraDex.Properties.Resources.VendorSelectionDlg_ErrMsgLoadingVendorEntriesFailed;
                PrirolioMsgBox.Error(m_serverapp, msg);
                // Cancel closes the dialog once it has loaded.
                this.Close();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            m_ventry = vendorsMask2.GetSelectedEntry();
            // With nothing selected, the dialog stays open and the result remains null.
            if (m_ventry == null) return;
            this.DialogResult = DialogResult.OK;
            this.Dispose();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Dispose();
        }
    }
}
