/*
 * Edits the default vendor's ILN, vendor, client and condition numbers plus a free description,
 * copying them to and from ProjectData.tmpVendorData and a plain string. The numbers can be typed,
 * with each box checked by its own InputValidation, or filled from VendorSelectionDlg through the
 * select button. Initialize must be called with the server application before that button is used,
 * because the click handler passes m_serverapp to the dialog and reads its PackageManager.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using RALVOTIAServer;

using RenraDex.OexOrders;
using ProjectData = RenraDex.OexOrders.ProjectData;
using RenraDex;

namespace RenraDex.Dialogs.UserControls
{
    internal partial class VendorMask : UserControl
    {
        #region Member

        /// <summary>
        /// Set only by Initialize; the select button uses it to open the vendor dialog and resolve
        /// the manufacturer name.
        /// </summary>
        private RALVOTIAServer.Application m_serverapp;

        #endregion;

        #region Constructors

        public VendorMask()
        {
            // InitializeComponent must run first because iSetInputValidation hooks the text boxes
            // it creates.
            InitializeComponent();
            //..set input validation:
            this.iSetInputValidation();
        }
        #endregion

        #region Public Methods:
        public void Initialize(RALVOTIAServer.Application p_serverapp)
        {
            m_serverapp = p_serverapp;
        }
        #endregion
        #region Methods
        /// <summary>
        /// Each of the four identifier boxes gets its own ErrorProvider and an InputValidation
        /// stored in its Tag, where the shared txtBox_TextChanged and txtBox_Validating handlers
        /// find it. The ILN box uses _Char13 and the other three use _Value; the third constructor
        /// argument is true for the vendor and client numbers and false for the ILN and condition
        /// number.
        /// </summary>
        private void iSetInputValidation()
        {
            //..routing ID: (ILN)
            ErrorProvider ep = this.iCreateErrorProvider(this.txtBoxDefaultVendorVendorILN, true);
            RenraDex.OexOrders.InputValidation inp_validation = new InputValidation(RenraDex.OexOrders.OexDataTypes._Char13, ep, false);
            this.txtBoxDefaultVendorVendorILN.Tag = inp_validation;
            this.txtBoxDefaultVendorVendorILN.TextChanged += new EventHandler(this.txtBox_TextChanged);
            this.txtBoxDefaultVendorVendorILN.Validating += new CancelEventHandler(this.txtBox_Validating);

            //..vendor number:
            ep = this.iCreateErrorProvider(this.txtBoxDefaultVendorVendorNo, true);
            inp_validation = new InputValidation(RenraDex.OexOrders.OexDataTypes._Value, ep, true);
            this.txtBoxDefaultVendorVendorNo.Tag = inp_validation;
            this.txtBoxDefaultVendorVendorNo.TextChanged += new EventHandler(this.txtBox_TextChanged);
            this.txtBoxDefaultVendorVendorNo.Validating += new CancelEventHandler(this.txtBox_Validating);

            //..client number:
            ep = this.iCreateErrorProvider(this.txtBoxDefaultVendorClientNo, true);
            inp_validation = new InputValidation(RenraDex.OexOrders.OexDataTypes._Value, ep, true);
            this.txtBoxDefaultVendorClientNo.Tag = inp_validation;
            this.txtBoxDefaultVendorClientNo.TextChanged += new EventHandler(this.txtBox_TextChanged);
            this.txtBoxDefaultVendorClientNo.Validating += new CancelEventHandler(this.txtBox_Validating);

            //..condition number:
            ep = this.iCreateErrorProvider(this.txtBoxDefaultVendorCondNo, true);
            inp_validation = new InputValidation(RenraDex.OexOrders.OexDataTypes._Value, ep, false);
            this.txtBoxDefaultVendorCondNo.Tag = inp_validation;
            this.txtBoxDefaultVendorCondNo.TextChanged += new EventHandler(this.txtBox_TextChanged);
            this.txtBoxDefaultVendorCondNo.Validating += new CancelEventHandler(this.txtBox_Validating);
        }

        /// <summary>
        /// Writes into the caller's object rather than returning a new one; the text is copied as
        /// typed, with no validation checked here.
        /// </summary>
        public void GetVendorData(ProjectData.tmpVendorData p_vdata)
        {
            p_vdata.ILN = this.txtBoxDefaultVendorVendorILN.Text;
            p_vdata.VendorNumber = this.txtBoxDefaultVendorVendorNo.Text;
            p_vdata.ClientNumber = this.txtBoxDefaultVendorClientNo.Text;
            p_vdata.ConditionNumber = this.txtBoxDefaultVendorCondNo.Text;
        }
        public string GetDescriptionData()
        {
            return this.txtBoxDefaultVendorDescription.Text;
        }
        /// <summary>
        /// Assigning each Text raises TextChanged, so the validators also see the loaded values.
        /// </summary>
        public void SetVendorData(ProjectData.tmpVendorData p_vdata)
        {
            txtBoxDefaultVendorVendorILN.Text = p_vdata.ILN;
            txtBoxDefaultVendorVendorNo.Text = p_vdata.VendorNumber;
            txtBoxDefaultVendorClientNo.Text = p_vdata.ClientNumber;
            txtBoxDefaultVendorCondNo.Text = p_vdata.ConditionNumber;
        }
        public void SetDescriptionData(string p_descr)
        {
            // A null description is shown as an empty box.
            p_descr = (p_descr != null) ? p_descr : string.Empty;
            this.txtBoxDefaultVendorDescription.Text = p_descr;
        }
        #endregion

        #region Form-Events

        //..Vendor specific data:
        private void btnDefaultVendorSelect_Click(object sender, EventArgs e)
        {
            //..get vendor from backend:
            VendorSelectionDlg vendorSelection = new VendorSelectionDlg(m_serverapp);
            // Modal; the form is filled only when the dialog closes with OK and returns a selected
            // entry.
            vendorSelection.ShowDialog();

            if (System.Windows.Forms.DialogResult.OK == vendorSelection.DialogResult)
            {
                ProjectData.tmpVendorEntry entry = vendorSelection.SelectedVendorEntry;

                if (null != entry)
                {
                    string manname = ProjectData.tmpVendorEntry.ResolveToManName(m_serverapp.PackageManager, entry.ManID, true);
                    // The description is the manufacturer ID, two spaces, a hyphen, two spaces and
                    // the resolved name, e.g. ID 42 with name Foo gives "42  -  Foo".
                    manname = string.Format("{0}  -  {1}", entry.ManID, manname);
                    //..fill form:
                    this.txtBoxDefaultVendorDescription.Text = manname;
                    this.txtBoxDefaultVendorVendorILN.Text = entry.ILN;
                    this.txtBoxDefaultVendorVendorNo.Text = entry.VendorNumber;
                    this.txtBoxDefaultVendorClientNo.Text = entry.ClientNumber;
                    this.txtBoxDefaultVendorCondNo.Text = entry.ConditionNumber;
                }
            }
        }
        #endregion
        #region Input Validation
        /// <summary>
        /// show ErrorProvider icon (aligned on either left or right edge of the provided control):
        /// </summary>
        private ErrorProvider iCreateErrorProvider(Control p_control, bool p_leftaligned)
        {
            // Throws on a null control; every call in this class passes true, so all icons sit at
            // the middle left of their box and never blink.
            if (p_control == null)
                throw new ArgumentNullException("p_control");
            ErrorIconAlignment align = (p_leftaligned) ? ErrorIconAlignment.MiddleLeft : ErrorIconAlignment.MiddleRight;
            ErrorProvider errorprovider = new ErrorProvider();
            errorprovider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            errorprovider.SetIconAlignment(p_control, align);
            return errorprovider;
        }
        /// <summary>
        /// Senders that are not text boxes, or whose Tag holds no InputValidation, are ignored;
        /// e.Cancel is never set here, so this handler itself does not keep focus in the box.
        /// </summary>
        private void txtBox_Validating(object sender, CancelEventArgs e)
        {
            TextBox txtbox = sender as TextBox;
            if (null != txtbox)
            {
                InputValidation inp_validator = txtbox.Tag as InputValidation;
                if (null != inp_validator)
                    inp_validator.ValidatingHandler(txtbox, true);
            }
        }
        /// <summary>
        /// Same Tag lookup as the Validating handler, forwarding each edit to TextChangedHandler.
        /// </summary>
        private void txtBox_TextChanged(object sender, EventArgs e)
        {
            TextBox txtbox = sender as TextBox;
            if (null != txtbox)
            {
                InputValidation inp_validator = txtbox.Tag as InputValidation;
                if (null != inp_validator)
                    inp_validator.TextChangedHandler(txtbox, true);
            }
        }


        #endregion


    }
}
