/*
 * A modal dialog that edits an existing vendor entry or creates a new one from a manufacturer ID.
 * The constructor hangs an InputValidation object, with its own ErrorProvider, on the Tag of each
 * of the five editable text boxes, and the shared TextChanged and Validating handlers read it back
 * from there. On Load the boxes are filled from the given entry, or blanked with the manufacturer
 * ID unlocked when none was given. OK validates all boxes again and writes the texts into the
 * entry, creating it if needed. Cancel leaves ResultingVendor null.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EAICOM;
using RALVOTIAServer;
using RenraDex.OexOrders;
using RenraDex.OexOrders.ProjectData;

namespace RenraDex.Dialogs
{
    internal partial class VendorInputDlg : Form
    {
        private RALVOTIAServer.Application m_serverapp;
        private tmpVendorEntry m_ventry;

        /// <summary>
        /// After OK this is the passed entry, changed in place, or a newly created one. After
        /// Cancel it is null.
        /// </summary>
        public tmpVendorEntry ResultingVendor { get { return m_ventry; } }

        public VendorInputDlg(RALVOTIAServer.Application p_serverapp, tmpVendorEntry p_ventry)
        {
            // The server application is needed later for message boxes and for resolving the
            // manufacturer name, so it is rejected up front.
            if (p_serverapp == null) throw new ArgumentNullException("p_serverapp");
            InitializeComponent();
            m_serverapp = p_serverapp;
            m_ventry = p_ventry;
            // This must follow InitializeComponent, because the text boxes whose Tag it sets are
            // only created there.
            SetInputValidation();
        }

        private void SetInputValidation()
        {
            ErrorProvider emp;

            ///// manid
            emp = iCreateErrorProvider(txtBoxManID, true);
            // btnOK_Click casts each of these five Tags and uses the result without a null check,
            // so every box it reads must get an InputValidation here.
            txtBoxManID.Tag = new InputValidation(
                OexDataTypes._Char32_VendorID_NotInSpec,
                emp,
                true);
            ///// ILN
            emp = iCreateErrorProvider(txtBoxVendorILN, true);
            txtBoxVendorILN.Tag = new InputValidation(
                OexDataTypes._Char13,
                emp,
                false);
            ///// VendorNo.
            emp = iCreateErrorProvider(txtBoxVendorNo, true);
            txtBoxVendorNo.Tag = new InputValidation(
                OexDataTypes._Value,
                emp,
                true);
            ///// ClientNo
            emp = iCreateErrorProvider(txtBoxClientNo, true);
            txtBoxClientNo.Tag = new InputValidation(
                OexDataTypes._Value,
                emp,
                true);
            ///// CondNo
            emp = iCreateErrorProvider(txtBoxCondNo, true);
            txtBoxCondNo.Tag = new InputValidation(
                OexDataTypes._Value,
                emp,
                false);
        }

        /// <summary>
        /// Every caller passes true, so each icon sits top left. Each call builds a separate
        /// provider, so one box's error does not replace another's.
        /// </summary>
        private ErrorProvider iCreateErrorProvider(Control p_control, bool p_leftaligned)
        {
            if (p_control == null) throw new ArgumentNullException("p_control");
            ErrorIconAlignment iconalign = p_leftaligned ? ErrorIconAlignment.TopLeft : ErrorIconAlignment.TopRight;
            ErrorProvider emp = new ErrorProvider()
            {
                BlinkStyle = ErrorBlinkStyle.NeverBlink,
            };
            emp.SetIconAlignment(p_control, iconalign);
            return emp;
        }

        private void VendorInputDlg_Load(object sender, EventArgs e)
        {
            if (m_ventry != null)
            {
                // On edit the manufacturer ID stays locked. It is only read into a new
                // tmpVendorEntry on the create path in btnOK_Click. Assigning Text below raises
                // TextChanged when the value differs, which fills the read-only name box.
                txtBoxManID.ReadOnly = true;
                /////
                txtBoxManID.Text = m_ventry.ManID;
                txtBoxVendorILN.Text = m_ventry.ILN;
                txtBoxVendorNo.Text = m_ventry.VendorNumber;
                txtBoxClientNo.Text = m_ventry.ClientNumber;
                txtBoxCondNo.Text = m_ventry.ConditionNumber;
            }
            else
            {
                txtBoxManID.ReadOnly = false;
                /////
                txtBoxManID.Text = string.Empty;
                txtBoxVendorILN.Text = string.Empty;
                txtBoxVendorNo.Text = string.Empty;
                txtBoxClientNo.Text = string.Empty;
                txtBoxCondNo.Text = string.Empty;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            MBButton btnValue;
            InputValidation iv;
            string id;
            string msg;

            bool incompleteData = false;

            ///// man-id
            iv = txtBoxManID.Tag as InputValidation;
            iv.ValidatingHandler(txtBoxManID, true);
            // A failed manufacturer ID blocks OK outright. Failures in vendor and client number
            // only lead to a question. ILN and condition number are validated but their messages
            // are not checked here.
            bool invalidManId = !string.IsNullOrEmpty(iv.LastValidationMsg);
            ///// vendor-no
            iv = txtBoxVendorNo.Tag as InputValidation;
            iv.ValidatingHandler(txtBoxVendorNo, true);
            incompleteData |= !string.IsNullOrEmpty(iv.LastValidationMsg);
            ///// client-no
            iv = txtBoxClientNo.Tag as InputValidation;
            iv.ValidatingHandler(txtBoxClientNo, true);
            incompleteData |= !string.IsNullOrEmpty(iv.LastValidationMsg);
            ///// vendor-iln
            iv = txtBoxVendorILN.Tag as InputValidation;
            iv.ValidatingHandler(txtBoxVendorILN, true);
            ///// cond-no
            iv = txtBoxCondNo.Tag as InputValidation;
            iv.ValidatingHandler(txtBoxCondNo, true);
            /////
            if (invalidManId)
            {
                msg = global::RenraDex.Properties.Resources.VendorInputDlg_ErrMsgValidManIdReqired;
                PrirolioMsgBox.Error(m_serverapp, msg);
                return;
            }
            /////
            if (incompleteData)
            {
                msg = global::RenraDex.Properties.Resources.VendorInputDlg_QuestGoBackToIncompleteData;
                btnValue = PrirolioMsgBox.Warning_YesNo(m_serverapp, msg, true, true);
                // Only No proceeds with incomplete data; any other answer returns to the
                // form.
                if (btnValue != MBButton.No) return;
            }
            /////
            if (m_ventry == null)
            {
                // Only a new entry takes its ID from the box. CharacterCasing.Upper means the text
                // is already upper case.
                id = txtBoxManID.Text;
                m_ventry = new tmpVendorEntry(id);
            }
            /////
            m_ventry.ILN = txtBoxVendorILN.Text;
            m_ventry.VendorNumber = txtBoxVendorNo.Text;
            m_ventry.ClientNumber = txtBoxClientNo.Text;
            m_ventry.ConditionNumber = txtBoxCondNo.Text;

            // Setting DialogResult ends the modal loop. The entry stays reachable through
            // ResultingVendor because it is held in a field.
            this.DialogResult = DialogResult.OK;
            this.Dispose();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Clearing the entry makes ResultingVendor null even when one was passed in. That
            // entry itself is untouched, because only OK writes to it.
            m_ventry = null;
            this.DialogResult = DialogResult.Cancel;
            this.Dispose();
        }


        private void txtBoxManID_TextChanged(object sender, EventArgs e)
        {
            // The generic validation runs first, then the manufacturer name is looked up through
            // the package manager on every text change.
            txtBox_TextChanged(sender, e);
            txtBoxManName.Text = tmpVendorEntry.ResolveToManName(m_serverapp.PackageManager, txtBoxManID.Text, true);
        }

        private void txtBox_Validating(object sender, CancelEventArgs e)
        {
            InputValidation iv;
            TextBox txtbox = sender as TextBox;
            if (txtbox != null)
            {
                iv = txtbox.Tag as InputValidation;
                if (iv != null)
                {
                    // e.Cancel is never set, so focus may leave a box whose input failed
                    // validation.
                    iv.ValidatingHandler(txtbox, true);
                }
            }
        }

        private void txtBox_TextChanged(object sender, EventArgs e)
        {
            InputValidation iv;
            TextBox txtbox = sender as TextBox;
            if (txtbox != null)
            {
                iv = txtbox.Tag as InputValidation;
                if (iv != null)
                {
                    iv.TextChangedHandler(txtbox, true);
                }
            }
        }
    }
}
