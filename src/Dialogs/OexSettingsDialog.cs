/*
 * A modal settings dialog that edits the RegistrySettings object handed to its constructor. The
 * constructor keeps that reference, creates local item and header pricing configs and binds the
 * spec-version combo. Dialog_Load then fills every control from the settings. Checkbox handlers
 * keep the pricing configs consistent through Validate, using suspend flags so that the dialog's
 * own writes back to the boxes don't re-enter them, and they set m_changed. Only btnOK_Click
 * writes control and config values back into the shared settings object; Cancel leaves it
 * untouched, and Changed reports whether any handler ran after loading.
 */
using RenraDex;
using RenraDex.OexOrders;
using RenraDex.OexOrders.Config;
using RenraDex.Properties;
using RenraDex.VersionInfo;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RenraDex.Dialogs {
    public partial class OexSettingsDialog : System.Windows.Forms.Form {
        // -------------
        // - M E M B E R S --------------------------------------------------------
        // --------------
        bool m_changed;
        /// <summary>
        /// Bound to cboSpecVersion, which shows each DisplayStr and reports its SpecVerID through
        /// SelectedValue; the array order is the drop-down order.
        /// </summary>
        readonly SpecVersionEntry[] c_specvers = new SpecVersionEntry[] {
            new SpecVersionEntry("OEX-Orders 1.1.1", SpecVersionID.v1_1_1),
            new SpecVersionEntry("OEX-Orders 2.1.0", SpecVersionID.v2_1_0),
            new SpecVersionEntry("OEX-Orders 2.1.0 plus", SpecVersionID.v2_1_0_plus)
            };

        // all registry settings in local memory
        RegistrySettings m_regset;
        /// <summary>
        /// Version for the current combo selection, used only to build the sample path preview; the
        /// registry gets a new Factory instance on OK instead.
        /// </summary>
        RenraDex.OexOrders.OexOrdersSpecVersion m_specvers;
        /// <summary>
        /// Working copies changed by the pricing checkboxes; the registry's configs change only in
        /// btnOK_Click.
        /// </summary>
        ItemPricingConfig m_ipcfg;
        HeaderPricingConfig m_hpcfg;
        /// <summary>
        /// True while code writes the pricing checkboxes, so their CheckedChanged handlers skip
        /// validation and don't treat those writes as user edits.
        /// </summary>
        bool m_suspend_item_pricing_elements; // suspend checkbox events
        bool m_suspend_header_pricing_elements; // suspend checkbox events
        // --------------------
        // - P R O P E R T I E S --------------------------------------------------
        // --------------------
        /// <summary>
        /// Gets if any settings has been modified by the user
        /// </summary>
        public bool Changed {
            // Dialog_Load resets this to false after its own control writes; any later handler
            // sets it, and nothing clears it again.
            get { return m_changed; }
        }

        // -------------------
        // - C / D T O R - s ------------------------------------------------------
        // -------------------
        /// <summary>
        /// Initializes the Configuration Dialog with the Registry-Settings <see cref="RegistrySettings"/>
        /// </summary>
        /// <param name="p_regset">Registry-Settings</param>
        public OexSettingsDialog(RegistrySettings p_regset, string p_params) {
            // Must run first, because every control used below is created here.
            InitializeComponent();
            m_regset = p_regset; // save reference
            // Seeded from the registry so the sample path preview has a version before any combo
            // event rebuilds it.
            m_specvers = p_regset.SpecVersion;
            // local copies of pricing options
            m_ipcfg = ItemPricingConfigClass.CreateNewInstance(false);
            m_hpcfg = HeaderPricingConfigClass.CreateNewInstance(false);

            iPopulateVersionInfoLabel();

            // DisplayMember and ValueMember are set before DataSource so the binding uses them;
            // Dialog_Load later selects the stored version and clears m_changed, so events raised
            // by binding don't leave the dialog marked changed.
            cboSpecVersion.DisplayMember = "DisplayStr";
            cboSpecVersion.ValueMember = "SpecVerID";
            cboSpecVersion.DataSource = c_specvers;

            if (OexProperties.Customization == OexCustomization.Calbevo0_CustomLogo) {
                pictBoxCustomLogo.Image = null;
            }
        }

        // -------------------
        // - M E T H O D - s ------------------------------------------------------
        // -------------------
        private void iPopulateVersionInfoLabel() {
            AsmVersion version = new AsmVersion(typeof(OexSettingsDialog));
            string strFormat = Resources.OexSettingsDialog_labelVersionInfo;
            // The resource string is a format whose first placeholder receives the assembly's
            // version name.
            labelVersionInfo.Text = string.Format(strFormat, version.GetVersionName());
        }

        /// <summary>
        /// The clicks let rbtnExpPerMan_CheckedChanged set the label states for both groups; the
        /// assignments that follow select the stored mode, and if they change a check the handler
        /// runs again with the final state.
        /// </summary>
        private void Dialog_Load(object sender, EventArgs e) {
            rbtnExpPerMan_False.PerformClick();
            rbtnExpPerMan_True.PerformClick();
            rbtnExpPerMan_False.Checked = !m_regset.ExportPerMan;
            rbtnExpPerMan_True.Checked = m_regset.ExportPerMan;

            // When the ID matches an entry in c_specvers, the combo selects it and its handler
            // rebuilds m_specvers and the sample path.
            cboSpecVersion.SelectedValue = m_regset.SpecVersion.ID;
            chkBoxValidateXml.Checked = m_regset.ValidateXml;
            chkBoxTestTransferMode.Checked = m_regset.TestTransferMode;
            chkBoxUseDefExpPath.Checked = m_regset.UseDefExpPath;
            // Set explicitly because chkBoxUseDefExpPath_CheckedChanged runs only when Checked
            // actually changes, not when it stays at its current value.
            btnBrowse.Enabled = m_regset.UseDefExpPath;
            tboxPath.Enabled = m_regset.UseDefExpPath;
            // Setting Text raises tboxPath_TextChanged, which refreshes the sample path from this
            // template.
            tboxPath.Text = m_regset.DefExportPath;

            // load and restrict ItmPricingConfig
            {
                // Copies the stored values into the local config; Validate applies its
                // restrictions only when the copy reports Changed, and the result is shown with
                // the suspend flag set so the item handler doesn't run its own validation.
                m_ipcfg.SetContentFrom(m_regset.ItemPricingCfg);
                if (m_ipcfg.Changed) {
                    m_ipcfg.Validate(); // impose restrictions
                }

                m_suspend_item_pricing_elements = true;
                iSetDlgElementsFromItemPricingConfig();
                m_suspend_item_pricing_elements = false;
            }

            // load and restrict HeaderPricingConfig
            {
                m_hpcfg.SetContentFrom(m_regset.HeaderPricingCfg);
                if (m_hpcfg.Changed) {
                    m_hpcfg.Validate(); // impose restrictions
                }

                m_suspend_header_pricing_elements = true;
                iSetDlgElementsFromHeaderPricingConfig();
                m_suspend_header_pricing_elements = false;
            }

            chkBoxStructuralInformation.Checked = m_regset.ExportStructure;
            // Always shown disabled and unchecked; btnOK_Click likewise forces ExportMinStructure
            // to false.
            chkBoxOnlyAffectedItems.Enabled = false;  // this option is read-only
            chkBoxOnlyAffectedItems.Checked = false;
            chkBoxGeneratedImage.Checked = m_regset.ExportGeneratedImages;

            // dialog initialized, changes will be saved
            m_changed = false;
        }

        // helper
        void iSetRegSettingsFromItemPricingConfig() {
            // This is the registry's own object, so each assignment updates the settings directly;
            // values come from m_ipcfg, which was validated on every item checkbox change.
            ItemPricingConfig itmpricecfg = m_regset.ItemPricingCfg;

            itmpricecfg.ExportPurchaseGrossPrice = m_ipcfg.ExportPurchaseGrossPrice;
            itmpricecfg.ExportPurchaseDiscounts = m_ipcfg.ExportPurchaseDiscounts;
            itmpricecfg.ExportPurchaseNetPrice = m_ipcfg.ExportPurchaseNetPrice;
            itmpricecfg.ExportSalesGrossPrice = m_ipcfg.ExportSalesGrossPrice;
            itmpricecfg.ExportSalesDiscounts = m_ipcfg.ExportSalesDiscounts;
            itmpricecfg.ExportSalesNetPrice = m_ipcfg.ExportSalesNetPrice;
            itmpricecfg.ExportVAT = m_ipcfg.ExportVAT;
        }
        void iSetItemPricingConfigFromDlgElements() {
            m_ipcfg.ExportPurchaseGrossPrice = this.chkBoxItmPurchaseGrossPrice.Checked;
            m_ipcfg.ExportPurchaseDiscounts = this.chkBoxItmPurchaseDiscounts.Checked;
            m_ipcfg.ExportPurchaseNetPrice = this.chkBoxItmPurchaseNetPrice.Checked;
            m_ipcfg.ExportSalesGrossPrice = this.chkBoxItmSalesGrossPrice.Checked;
            m_ipcfg.ExportSalesDiscounts = this.chkBoxItmSalesDiscounts.Checked;
            m_ipcfg.ExportSalesNetPrice = this.chkBoxItmSalesNetPrice.Checked;
            m_ipcfg.ExportVAT = this.chkBoxItmVAT.Checked;

        }
        void iSetDlgElementsFromItemPricingConfig() {
            this.chkBoxItmPurchaseGrossPrice.Checked = m_ipcfg.ExportPurchaseGrossPrice;
            this.chkBoxItmPurchaseDiscounts.Checked = m_ipcfg.ExportPurchaseDiscounts;
            this.chkBoxItmPurchaseNetPrice.Checked = m_ipcfg.ExportPurchaseNetPrice;
            this.chkBoxItmSalesGrossPrice.Checked = m_ipcfg.ExportSalesGrossPrice;
            this.chkBoxItmSalesDiscounts.Checked = m_ipcfg.ExportSalesDiscounts;
            this.chkBoxItmSalesNetPrice.Checked = m_ipcfg.ExportSalesNetPrice;
            this.chkBoxItmVAT.Checked = m_ipcfg.ExportVAT;
        }

        /// <summary>
        /// Reads the checkboxes rather than m_hpcfg; after each header handler run the boxes match
        /// m_hpcfg, whether or not Validate rewrote them.
        /// </summary>
        void iSetRegSettingsFromHeaderPricingConfig() {
            m_regset.HeaderPricingCfg.ExportPurchaseGrossPrice = this.chkBoxHdrPurchaseGrossPrice.Checked;
            m_regset.HeaderPricingCfg.ExportPurchaseNetPrice = this.chkBoxHdrPurchaseNetPrice.Checked;
            m_regset.HeaderPricingCfg.ExportSalesGrossPrice = this.chkBoxHdrSalesGrossPrice.Checked;
            m_regset.HeaderPricingCfg.ExportSalesNetPrice = this.chkBoxHdrSalesNetPrice.Checked;
            m_regset.HeaderPricingCfg.ExportHeaderDiscounts = this.chkBoxHdrDiscounts.Checked;
            m_regset.HeaderPricingCfg.ExportHeaderNetPrice = this.chkBoxHdrNetPrice.Checked;
        }
        void iSetHeaderPricingConfigFromDlgElements() {
            m_hpcfg.ExportPurchaseGrossPrice = this.chkBoxHdrPurchaseGrossPrice.Checked;
            m_hpcfg.ExportPurchaseNetPrice = this.chkBoxHdrPurchaseNetPrice.Checked;
            m_hpcfg.ExportSalesGrossPrice = this.chkBoxHdrSalesGrossPrice.Checked;
            m_hpcfg.ExportSalesNetPrice = this.chkBoxHdrSalesNetPrice.Checked;
            m_hpcfg.ExportHeaderNetPrice = this.chkBoxHdrNetPrice.Checked;
            m_hpcfg.ExportHeaderDiscounts = this.chkBoxHdrDiscounts.Checked;
        }
        /// <summary>
        /// The two discount boxes have no field in the config here and are cleared each time the
        /// config is shown.
        /// </summary>
        void iSetDlgElementsFromHeaderPricingConfig() {
            this.chkBoxHdrPurchaseGrossPrice.Checked = m_hpcfg.ExportPurchaseGrossPrice;
            this.chkBoxHdrPurchaseDiscount.Checked = false;
            this.chkBoxHdrPurchaseNetPrice.Checked = m_hpcfg.ExportPurchaseNetPrice;
            this.chkBoxHdrSalesGrossPrice.Checked = m_hpcfg.ExportSalesGrossPrice;
            this.chkBoxHdrSalesDiscount.Checked = false;
            this.chkBoxHdrSalesNetPrice.Checked = m_hpcfg.ExportSalesNetPrice;
            this.chkBoxHdrDiscounts.Checked = m_hpcfg.ExportHeaderDiscounts;
            this.chkBoxHdrNetPrice.Checked = m_hpcfg.ExportHeaderNetPrice;

        }

        /// <summary>
        /// user pressed OK, save changed settings to registry
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            m_regset.ExportPerMan = !this.rbtnExpPerMan_False.Checked;  // bReExport = false ->  export all, else export changed
            SpecVersionID oexordconfid = (SpecVersionID)cboSpecVersion.SelectedValue;
            // Builds a new spec-version object for the selected ID instead of reusing m_specvers.
            m_regset.SpecVersion = Factory.CreateNew_OexOrdersSpecVersion(oexordconfid);
            m_regset.ValidateXml = chkBoxValidateXml.Checked;
            m_regset.TestTransferMode = chkBoxTestTransferMode.Checked;
            m_regset.UseDefExpPath = chkBoxUseDefExpPath.Checked;
            m_regset.DefExportPath = tboxPath.Text;
            iSetRegSettingsFromItemPricingConfig();
            iSetRegSettingsFromHeaderPricingConfig();
            m_regset.ExportStructure = chkBoxStructuralInformation.Checked;
            m_regset.ExportMinStructure = false;
            m_regset.ExportGeneratedImages = chkBoxGeneratedImage.Checked;
            this.DialogResult = DialogResult.OK;
            // All settings are written before Dispose; the caller reads the result from its
            // RegistrySettings object.
            this.Dispose();
        }

        /// <summary>
        /// user pressed Cancel, do nothing in registry
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            // Nothing is written to m_regset, so edits held in m_ipcfg, m_hpcfg and m_specvers are
            // dropped.
            this.DialogResult = DialogResult.Cancel;
            this.Dispose();
        }

        private void cboSpecVersion_SelectedIndexChanged(object sender, EventArgs e) {
            // validate XML version
            SpecVersionID oexordconfid = (SpecVersionID)cboSpecVersion.SelectedValue;
            m_specvers = Factory.CreateNew_OexOrdersSpecVersion(oexordconfid);
            // Called directly because the path text itself hasn't changed, yet the preview depends
            // on the version just selected.
            tboxPath_TextChanged(cboSpecVersion, EventArgs.Empty);  // update path(containing version)
            m_changed = true;
        }

        /// <summary>
        /// The path box, browse button and sample path are enabled together with the checkbox.
        /// </summary>
        private void chkBoxUseDefExpPath_CheckedChanged(object sender, EventArgs e) {
            this.tboxPath.Enabled = this.chkBoxUseDefExpPath.Checked;
            this.btnBrowse.Enabled = this.chkBoxUseDefExpPath.Checked;
            this.tboxSamplePath.Enabled = chkBoxUseDefExpPath.Checked;
            m_changed = true;
        }

        private void btnBrowse_Click(object sender, EventArgs e) {
            // The chosen file name, not just a folder, becomes the path template; m_changed is set
            // only when the user confirms, although the text change flags it as well.
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.CheckFileExists = false;
            dlg.CheckPathExists = true;
            dlg.OverwritePrompt = true;
            dlg.DefaultExt = "xml";
            dlg.Filter = Resources.Generic_SaveFileDlgFilter_ForXmlFiles;

            if (DialogResult.OK == dlg.ShowDialog()) {
                tboxPath.Text = dlg.FileName;
                m_changed = true;
            }
        }

        private void tboxPath_TextChanged(object sender, EventArgs e) {
            // The preview expands the template with the selected version and the current time;
            // ExpandPath also receives the fixed "EG" argument, and the resource label prefixes
            // the result.
            FormatedPath fmp = new FormatedPath(m_specvers,System.DateTime.Now);
            tboxSamplePath.Text = Resources.OexSettingsDialog_Example+": " + fmp.ExpandPath(this.tboxPath.Text, "EG"); 
            m_changed = true;
        }

        /// <summary>
        /// These handlers only flag a change; the control values are read in btnOK_Click.
        /// </summary>
        private void chkBoxValidateXml_CheckedChanged(object sender, EventArgs e) {
            m_changed = true;
        }

        private void chkBoxExportStructuralInformation_CheckedChanged(object sender, EventArgs e) {
            m_changed = true;
        }

        private void chkBoxOnlyAffectedItems_CheckedChanged(object sender, EventArgs e) {
            m_changed = true;
        }

        private void rbtnExpPerMan_CheckedChanged(object sender, EventArgs e) {
            // Both radio buttons share this handler, so one switch runs it twice; the label states
            // depend only on whether the False button ends checked.
            bool bUnChecked = rbtnExpPerMan_False.Checked;
            this.label1_ExpPerMan_False.Enabled = bUnChecked;
            this.label2_ExpPerMan_False.Enabled = bUnChecked;
            this.label3_ExpPerMan_False.Enabled = bUnChecked;
            this.label1_ExpPerMan_True.Enabled = !bUnChecked;
            this.label2_ExpPerMan_True.Enabled = !bUnChecked;
            this.label3_ExpPerMan_True.Enabled = !bUnChecked;
            m_changed = true;
        }

        private void chkBoxItmPricing_CheckedChanged(object sender, EventArgs e) {
            if (!m_suspend_item_pricing_elements) {
                // The flag stays set while validated values are written back to the checkboxes, so
                // those writes do not re-enter this handler. Only when Validate returns true are
                // the boxes rewritten; the user's change is flagged either way.
                m_suspend_item_pricing_elements = true;
                iSetItemPricingConfigFromDlgElements();
                if (m_ipcfg.Validate()) {
                    iSetDlgElementsFromItemPricingConfig();
                }
                m_changed = true;
                m_suspend_item_pricing_elements = false;
            }
        }

        /// <summary>
        /// Same pattern as the item pricing handler: validate the edited header config and, when
        /// Validate returns true, write it back to the boxes while the flag blocks re-entry.
        /// </summary>
        private void chkBoxHdrPricing_CheckedChanged(object sender, EventArgs e) {
            if (!m_suspend_header_pricing_elements) {
                m_suspend_header_pricing_elements = true;
                iSetHeaderPricingConfigFromDlgElements();
                if (m_hpcfg.Validate()) {
                    iSetDlgElementsFromHeaderPricingConfig();
                }
                m_changed = true;
                m_suspend_header_pricing_elements = false;
            }
        }

        private void chkBoxTestTransferMode_CheckedChanged(object sender, EventArgs e) {
            m_changed = true;
        }

        private void chkBoxImageData_CheckedChanged(object sender, EventArgs e) {
            m_changed = true;
        }
    }
}
