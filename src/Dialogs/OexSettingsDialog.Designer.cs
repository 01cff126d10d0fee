using RenraDex.VersionInfo;

namespace RenraDex.Dialogs {
    partial class OexSettingsDialog {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OexSettingsDialog));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.cboSpecVersion = new System.Windows.Forms.ComboBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageExportMode = new System.Windows.Forms.TabPage();
            this.grpBoxExpPerMan_True = new System.Windows.Forms.GroupBox();
            this.label3_ExpPerMan_True = new System.Windows.Forms.Label();
            this.label2_ExpPerMan_True = new System.Windows.Forms.Label();
            this.label1_ExpPerMan_True = new System.Windows.Forms.Label();
            this.rbtnExpPerMan_True = new System.Windows.Forms.RadioButton();
            this.grpBoxExpPerMan_False = new System.Windows.Forms.GroupBox();
            this.label1_ExpPerMan_False = new System.Windows.Forms.Label();
            this.label3_ExpPerMan_False = new System.Windows.Forms.Label();
            this.label2_ExpPerMan_False = new System.Windows.Forms.Label();
            this.rbtnExpPerMan_False = new System.Windows.Forms.RadioButton();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.grpBoxBasic = new System.Windows.Forms.GroupBox();
            this.chkBoxTestTransferMode = new System.Windows.Forms.CheckBox();
            this.chkBoxValidateXml = new System.Windows.Forms.CheckBox();
            this.tabPagePricing = new System.Windows.Forms.TabPage();
            this.grpBoxItemPricingExport = new System.Windows.Forms.GroupBox();
            this.chkBoxItmVAT = new System.Windows.Forms.CheckBox();
            this.chkBoxItmSalesGrossPrice = new System.Windows.Forms.CheckBox();
            this.chkBoxItmSalesNetPrice = new System.Windows.Forms.CheckBox();
            this.chkBoxItmSalesDiscounts = new System.Windows.Forms.CheckBox();
            this.chkBoxItmPurchaseGrossPrice = new System.Windows.Forms.CheckBox();
            this.chkBoxItmPurchaseNetPrice = new System.Windows.Forms.CheckBox();
            this.chkBoxItmPurchaseDiscounts = new System.Windows.Forms.CheckBox();
            this.grpBoxHeaderPricingExport = new System.Windows.Forms.GroupBox();
            this.chkBoxHdrSalesDiscount = new System.Windows.Forms.CheckBox();
            this.chkBoxHdrPurchaseDiscount = new System.Windows.Forms.CheckBox();
            this.chkBoxHdrNetPrice = new System.Windows.Forms.CheckBox();
            this.chkBoxHdrDiscounts = new System.Windows.Forms.CheckBox();
            this.chkBoxHdrSalesNetPrice = new System.Windows.Forms.CheckBox();
            this.chkBoxHdrPurchaseGrossPrice = new System.Windows.Forms.CheckBox();
            this.chkBoxHdrSalesGrossPrice = new System.Windows.Forms.CheckBox();
            this.chkBoxHdrPurchaseNetPrice = new System.Windows.Forms.CheckBox();
            this.tabPageOexExtensions = new System.Windows.Forms.TabPage();
            this.grpBoxOexExtensions = new System.Windows.Forms.GroupBox();
            this.chkBoxGeneratedImage = new System.Windows.Forms.CheckBox();
            this.rtextBoxOexExtensionWarning = new System.Windows.Forms.RichTextBox();
            this.chkBoxStructuralInformation = new System.Windows.Forms.CheckBox();
            this.chkBoxOnlyAffectedItems = new System.Windows.Forms.CheckBox();
            this.tabPageDefExpPath = new System.Windows.Forms.TabPage();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.chkBoxUseDefExpPath = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.tboxPath = new System.Windows.Forms.TextBox();
            this.tboxSamplePath = new System.Windows.Forms.TextBox();
            this.pictBoxCustomLogo = new System.Windows.Forms.PictureBox();
            this.panelWorkaround = new System.Windows.Forms.Panel();
            this.labelVersionInfo = new System.Windows.Forms.Label();
            this.tabControl.SuspendLayout();
            this.tabPageExportMode.SuspendLayout();
            this.grpBoxExpPerMan_True.SuspendLayout();
            this.grpBoxExpPerMan_False.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.grpBoxBasic.SuspendLayout();
            this.tabPagePricing.SuspendLayout();
            this.grpBoxItemPricingExport.SuspendLayout();
            this.grpBoxHeaderPricingExport.SuspendLayout();
            this.tabPageOexExtensions.SuspendLayout();
            this.grpBoxOexExtensions.SuspendLayout();
            this.tabPageDefExpPath.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxCustomLogo)).BeginInit();
            this.panelWorkaround.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cboSpecVersion
            // 
            this.cboSpecVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSpecVersion.FormattingEnabled = true;
            resources.ApplyResources(this.cboSpecVersion, "cboSpecVersion");
            this.cboSpecVersion.Name = "cboSpecVersion";
            this.cboSpecVersion.SelectedIndexChanged += new System.EventHandler(this.cboSpecVersion_SelectedIndexChanged);
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.tabPageExportMode);
            this.tabControl.Controls.Add(this.tabPageGeneral);
            this.tabControl.Controls.Add(this.tabPagePricing);
            this.tabControl.Controls.Add(this.tabPageOexExtensions);
            this.tabControl.Controls.Add(this.tabPageDefExpPath);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tabPageExportMode
            // 
            this.tabPageExportMode.Controls.Add(this.grpBoxExpPerMan_True);
            this.tabPageExportMode.Controls.Add(this.rbtnExpPerMan_True);
            this.tabPageExportMode.Controls.Add(this.grpBoxExpPerMan_False);
            this.tabPageExportMode.Controls.Add(this.rbtnExpPerMan_False);
            resources.ApplyResources(this.tabPageExportMode, "tabPageExportMode");
            this.tabPageExportMode.Name = "tabPageExportMode";
            this.tabPageExportMode.UseVisualStyleBackColor = true;
            // 
            // grpBoxExpPerMan_True
            // 
            this.grpBoxExpPerMan_True.Controls.Add(this.label3_ExpPerMan_True);
            this.grpBoxExpPerMan_True.Controls.Add(this.label2_ExpPerMan_True);
            this.grpBoxExpPerMan_True.Controls.Add(this.label1_ExpPerMan_True);
            resources.ApplyResources(this.grpBoxExpPerMan_True, "grpBoxExpPerMan_True");
            this.grpBoxExpPerMan_True.Name = "grpBoxExpPerMan_True";
            this.grpBoxExpPerMan_True.TabStop = false;
            // 
            // label3_ExpPerMan_True
            // 
            resources.ApplyResources(this.label3_ExpPerMan_True, "label3_ExpPerMan_True");
            this.label3_ExpPerMan_True.Name = "label3_ExpPerMan_True";
            // 
            // label2_ExpPerMan_True
            // 
            resources.ApplyResources(this.label2_ExpPerMan_True, "label2_ExpPerMan_True");
            this.label2_ExpPerMan_True.Name = "label2_ExpPerMan_True";
            // 
            // label1_ExpPerMan_True
            // 
            resources.ApplyResources(this.label1_ExpPerMan_True, "label1_ExpPerMan_True");
            this.label1_ExpPerMan_True.Name = "label1_ExpPerMan_True";
            // 
            // rbtnExpPerMan_True
            // 
            resources.ApplyResources(this.rbtnExpPerMan_True, "rbtnExpPerMan_True");
            this.rbtnExpPerMan_True.Name = "rbtnExpPerMan_True";
            this.rbtnExpPerMan_True.UseVisualStyleBackColor = true;
            this.rbtnExpPerMan_True.CheckedChanged += new System.EventHandler(this.rbtnExpPerMan_CheckedChanged);
            // 
            // grpBoxExpPerMan_False
            // 
            this.grpBoxExpPerMan_False.Controls.Add(this.label1_ExpPerMan_False);
            this.grpBoxExpPerMan_False.Controls.Add(this.label3_ExpPerMan_False);
            this.grpBoxExpPerMan_False.Controls.Add(this.label2_ExpPerMan_False);
            this.grpBoxExpPerMan_False.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.grpBoxExpPerMan_False, "grpBoxExpPerMan_False");
            this.grpBoxExpPerMan_False.Name = "grpBoxExpPerMan_False";
            this.grpBoxExpPerMan_False.TabStop = false;
            // 
            // label1_ExpPerMan_False
            // 
            this.label1_ExpPerMan_False.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label1_ExpPerMan_False, "label1_ExpPerMan_False");
            this.label1_ExpPerMan_False.Name = "label1_ExpPerMan_False";
            // 
            // label3_ExpPerMan_False
            // 
            resources.ApplyResources(this.label3_ExpPerMan_False, "label3_ExpPerMan_False");
            this.label3_ExpPerMan_False.Name = "label3_ExpPerMan_False";
            // 
            // label2_ExpPerMan_False
            // 
            resources.ApplyResources(this.label2_ExpPerMan_False, "label2_ExpPerMan_False");
            this.label2_ExpPerMan_False.Name = "label2_ExpPerMan_False";
            // 
            // rbtnExpPerMan_False
            // 
            resources.ApplyResources(this.rbtnExpPerMan_False, "rbtnExpPerMan_False");
            this.rbtnExpPerMan_False.Name = "rbtnExpPerMan_False";
            this.rbtnExpPerMan_False.UseVisualStyleBackColor = true;
            this.rbtnExpPerMan_False.CheckedChanged += new System.EventHandler(this.rbtnExpPerMan_CheckedChanged);
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.grpBoxBasic);
            resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // grpBoxBasic
            // 
            this.grpBoxBasic.Controls.Add(this.chkBoxTestTransferMode);
            this.grpBoxBasic.Controls.Add(this.chkBoxValidateXml);
            this.grpBoxBasic.Controls.Add(this.cboSpecVersion);
            resources.ApplyResources(this.grpBoxBasic, "grpBoxBasic");
            this.grpBoxBasic.Name = "grpBoxBasic";
            this.grpBoxBasic.TabStop = false;
            // 
            // chkBoxTestTransferMode
            // 
            resources.ApplyResources(this.chkBoxTestTransferMode, "chkBoxTestTransferMode");
            this.chkBoxTestTransferMode.Name = "chkBoxTestTransferMode";
            this.chkBoxTestTransferMode.UseVisualStyleBackColor = true;
            this.chkBoxTestTransferMode.CheckedChanged += new System.EventHandler(this.chkBoxTestTransferMode_CheckedChanged);
            // 
            // chkBoxValidateXml
            // 
            resources.ApplyResources(this.chkBoxValidateXml, "chkBoxValidateXml");
            this.chkBoxValidateXml.Name = "chkBoxValidateXml";
            this.chkBoxValidateXml.UseVisualStyleBackColor = true;
            this.chkBoxValidateXml.CheckedChanged += new System.EventHandler(this.chkBoxValidateXml_CheckedChanged);
            // 
            // tabPagePricing
            // 
            this.tabPagePricing.Controls.Add(this.grpBoxItemPricingExport);
            this.tabPagePricing.Controls.Add(this.grpBoxHeaderPricingExport);
            resources.ApplyResources(this.tabPagePricing, "tabPagePricing");
            this.tabPagePricing.Name = "tabPagePricing";
            this.tabPagePricing.UseVisualStyleBackColor = true;
            // 
            // grpBoxItemPricingExport
            // 
            this.grpBoxItemPricingExport.Controls.Add(this.chkBoxItmVAT);
            this.grpBoxItemPricingExport.Controls.Add(this.chkBoxItmSalesGrossPrice);
            this.grpBoxItemPricingExport.Controls.Add(this.chkBoxItmSalesNetPrice);
            this.grpBoxItemPricingExport.Controls.Add(this.chkBoxItmSalesDiscounts);
            this.grpBoxItemPricingExport.Controls.Add(this.chkBoxItmPurchaseGrossPrice);
            this.grpBoxItemPricingExport.Controls.Add(this.chkBoxItmPurchaseNetPrice);
            this.grpBoxItemPricingExport.Controls.Add(this.chkBoxItmPurchaseDiscounts);
            resources.ApplyResources(this.grpBoxItemPricingExport, "grpBoxItemPricingExport");
            this.grpBoxItemPricingExport.Name = "grpBoxItemPricingExport";
            this.grpBoxItemPricingExport.TabStop = false;
            // 
            // chkBoxItmVAT
            // 
            resources.ApplyResources(this.chkBoxItmVAT, "chkBoxItmVAT");
            this.chkBoxItmVAT.Name = "chkBoxItmVAT";
            this.chkBoxItmVAT.UseVisualStyleBackColor = true;
            this.chkBoxItmVAT.CheckedChanged += new System.EventHandler(this.chkBoxItmPricing_CheckedChanged);
            // 
            // chkBoxItmSalesGrossPrice
            // 
            resources.ApplyResources(this.chkBoxItmSalesGrossPrice, "chkBoxItmSalesGrossPrice");
            this.chkBoxItmSalesGrossPrice.Name = "chkBoxItmSalesGrossPrice";
            this.chkBoxItmSalesGrossPrice.UseVisualStyleBackColor = true;
            this.chkBoxItmSalesGrossPrice.CheckedChanged += new System.EventHandler(this.chkBoxItmPricing_CheckedChanged);
            // 
            // chkBoxItmSalesNetPrice
            // 
            resources.ApplyResources(this.chkBoxItmSalesNetPrice, "chkBoxItmSalesNetPrice");
            this.chkBoxItmSalesNetPrice.Name = "chkBoxItmSalesNetPrice";
            this.chkBoxItmSalesNetPrice.UseVisualStyleBackColor = true;
            this.chkBoxItmSalesNetPrice.CheckedChanged += new System.EventHandler(this.chkBoxItmPricing_CheckedChanged);
            // 
            // chkBoxItmSalesDiscounts
            // 
            resources.ApplyResources(this.chkBoxItmSalesDiscounts, "chkBoxItmSalesDiscounts");
            this.chkBoxItmSalesDiscounts.Name = "chkBoxItmSalesDiscounts";
            this.chkBoxItmSalesDiscounts.UseVisualStyleBackColor = true;
            this.chkBoxItmSalesDiscounts.CheckedChanged += new System.EventHandler(this.chkBoxItmPricing_CheckedChanged);
            // 
            // chkBoxItmPurchaseGrossPrice
            // 
            resources.ApplyResources(this.chkBoxItmPurchaseGrossPrice, "chkBoxItmPurchaseGrossPrice");
            this.chkBoxItmPurchaseGrossPrice.Name = "chkBoxItmPurchaseGrossPrice";
            this.chkBoxItmPurchaseGrossPrice.UseVisualStyleBackColor = true;
            this.chkBoxItmPurchaseGrossPrice.CheckedChanged += new System.EventHandler(this.chkBoxItmPricing_CheckedChanged);
            // 
            // chkBoxItmPurchaseNetPrice
            // 
            resources.ApplyResources(this.chkBoxItmPurchaseNetPrice, "chkBoxItmPurchaseNetPrice");
            this.chkBoxItmPurchaseNetPrice.Name = "chkBoxItmPurchaseNetPrice";
            this.chkBoxItmPurchaseNetPrice.UseVisualStyleBackColor = true;
            this.chkBoxItmPurchaseNetPrice.CheckedChanged += new System.EventHandler(this.chkBoxItmPricing_CheckedChanged);
            // 
            // chkBoxItmPurchaseDiscounts
            // 
            resources.ApplyResources(this.chkBoxItmPurchaseDiscounts, "chkBoxItmPurchaseDiscounts");
            this.chkBoxItmPurchaseDiscounts.Name = "chkBoxItmPurchaseDiscounts";
            this.chkBoxItmPurchaseDiscounts.UseVisualStyleBackColor = true;
            this.chkBoxItmPurchaseDiscounts.CheckedChanged += new System.EventHandler(this.chkBoxItmPricing_CheckedChanged);
            // 
            // grpBoxHeaderPricingExport
            // 
            this.grpBoxHeaderPricingExport.Controls.Add(this.chkBoxHdrSalesDiscount);
            this.grpBoxHeaderPricingExport.Controls.Add(this.chkBoxHdrPurchaseDiscount);
            this.grpBoxHeaderPricingExport.Controls.Add(this.chkBoxHdrNetPrice);
            this.grpBoxHeaderPricingExport.Controls.Add(this.chkBoxHdrDiscounts);
            this.grpBoxHeaderPricingExport.Controls.Add(this.chkBoxHdrSalesNetPrice);
            this.grpBoxHeaderPricingExport.Controls.Add(this.chkBoxHdrPurchaseGrossPrice);
            this.grpBoxHeaderPricingExport.Controls.Add(this.chkBoxHdrSalesGrossPrice);
            this.grpBoxHeaderPricingExport.Controls.Add(this.chkBoxHdrPurchaseNetPrice);
            resources.ApplyResources(this.grpBoxHeaderPricingExport, "grpBoxHeaderPricingExport");
            this.grpBoxHeaderPricingExport.Name = "grpBoxHeaderPricingExport";
            this.grpBoxHeaderPricingExport.TabStop = false;
            // 
            // chkBoxHdrSalesDiscount
            // 
            resources.ApplyResources(this.chkBoxHdrSalesDiscount, "chkBoxHdrSalesDiscount");
            this.chkBoxHdrSalesDiscount.Name = "chkBoxHdrSalesDiscount";
            this.chkBoxHdrSalesDiscount.UseVisualStyleBackColor = true;
            this.chkBoxHdrSalesDiscount.CheckedChanged += new System.EventHandler(this.chkBoxHdrPricing_CheckedChanged);
            // 
            // chkBoxHdrPurchaseDiscount
            // 
            resources.ApplyResources(this.chkBoxHdrPurchaseDiscount, "chkBoxHdrPurchaseDiscount");
            this.chkBoxHdrPurchaseDiscount.Name = "chkBoxHdrPurchaseDiscount";
            this.chkBoxHdrPurchaseDiscount.UseVisualStyleBackColor = true;
            this.chkBoxHdrPurchaseDiscount.CheckedChanged += new System.EventHandler(this.chkBoxHdrPricing_CheckedChanged);
            // 
            // chkBoxHdrNetPrice
            // 
            resources.ApplyResources(this.chkBoxHdrNetPrice, "chkBoxHdrNetPrice");
            this.chkBoxHdrNetPrice.Name = "chkBoxHdrNetPrice";
            this.chkBoxHdrNetPrice.UseVisualStyleBackColor = true;
            this.chkBoxHdrNetPrice.CheckedChanged += new System.EventHandler(this.chkBoxHdrPricing_CheckedChanged);
            // 
            // chkBoxHdrDiscounts
            // 
            resources.ApplyResources(this.chkBoxHdrDiscounts, "chkBoxHdrDiscounts");
            this.chkBoxHdrDiscounts.Name = "chkBoxHdrDiscounts";
            this.chkBoxHdrDiscounts.UseVisualStyleBackColor = true;
            this.chkBoxHdrDiscounts.CheckedChanged += new System.EventHandler(this.chkBoxHdrPricing_CheckedChanged);
            // 
            // chkBoxHdrSalesNetPrice
            // 
            resources.ApplyResources(this.chkBoxHdrSalesNetPrice, "chkBoxHdrSalesNetPrice");
            this.chkBoxHdrSalesNetPrice.Name = "chkBoxHdrSalesNetPrice";
            this.chkBoxHdrSalesNetPrice.UseVisualStyleBackColor = true;
            this.chkBoxHdrSalesNetPrice.CheckedChanged += new System.EventHandler(this.chkBoxHdrPricing_CheckedChanged);
            // 
            // chkBoxHdrPurchaseGrossPrice
            // 
            resources.ApplyResources(this.chkBoxHdrPurchaseGrossPrice, "chkBoxHdrPurchaseGrossPrice");
            this.chkBoxHdrPurchaseGrossPrice.Name = "chkBoxHdrPurchaseGrossPrice";
            this.chkBoxHdrPurchaseGrossPrice.UseVisualStyleBackColor = true;
            this.chkBoxHdrPurchaseGrossPrice.CheckedChanged += new System.EventHandler(this.chkBoxHdrPricing_CheckedChanged);
            // 
            // chkBoxHdrSalesGrossPrice
            // 
            resources.ApplyResources(this.chkBoxHdrSalesGrossPrice, "chkBoxHdrSalesGrossPrice");
            this.chkBoxHdrSalesGrossPrice.Name = "chkBoxHdrSalesGrossPrice";
            this.chkBoxHdrSalesGrossPrice.UseVisualStyleBackColor = true;
            this.chkBoxHdrSalesGrossPrice.CheckedChanged += new System.EventHandler(this.chkBoxHdrPricing_CheckedChanged);
            // 
            // chkBoxHdrPurchaseNetPrice
            // 
            resources.ApplyResources(this.chkBoxHdrPurchaseNetPrice, "chkBoxHdrPurchaseNetPrice");
            this.chkBoxHdrPurchaseNetPrice.Name = "chkBoxHdrPurchaseNetPrice";
            this.chkBoxHdrPurchaseNetPrice.UseVisualStyleBackColor = true;
            this.chkBoxHdrPurchaseNetPrice.CheckedChanged += new System.EventHandler(this.chkBoxHdrPricing_CheckedChanged);
            // 
            // tabPageOexExtensions
            // 
            this.tabPageOexExtensions.Controls.Add(this.grpBoxOexExtensions);
            resources.ApplyResources(this.tabPageOexExtensions, "tabPageOexExtensions");
            this.tabPageOexExtensions.Name = "tabPageOexExtensions";
            this.tabPageOexExtensions.UseVisualStyleBackColor = true;
            // 
            // grpBoxOexExtensions
            // 
            this.grpBoxOexExtensions.Controls.Add(this.chkBoxGeneratedImage);
            this.grpBoxOexExtensions.Controls.Add(this.rtextBoxOexExtensionWarning);
            this.grpBoxOexExtensions.Controls.Add(this.chkBoxStructuralInformation);
            this.grpBoxOexExtensions.Controls.Add(this.chkBoxOnlyAffectedItems);
            resources.ApplyResources(this.grpBoxOexExtensions, "grpBoxOexExtensions");
            this.grpBoxOexExtensions.Name = "grpBoxOexExtensions";
            this.grpBoxOexExtensions.TabStop = false;
            // 
            // chkBoxGeneratedImage
            // 
            resources.ApplyResources(this.chkBoxGeneratedImage, "chkBoxGeneratedImage");
            this.chkBoxGeneratedImage.Name = "chkBoxGeneratedImage";
            this.chkBoxGeneratedImage.UseVisualStyleBackColor = true;
            this.chkBoxGeneratedImage.CheckedChanged += new System.EventHandler(this.chkBoxImageData_CheckedChanged);
            // 
            // rtextBoxOexExtensionWarning
            // 
            this.rtextBoxOexExtensionWarning.BackColor = System.Drawing.SystemColors.Control;
            this.rtextBoxOexExtensionWarning.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.rtextBoxOexExtensionWarning, "rtextBoxOexExtensionWarning");
            this.rtextBoxOexExtensionWarning.ForeColor = System.Drawing.Color.Maroon;
            this.rtextBoxOexExtensionWarning.Name = "rtextBoxOexExtensionWarning";
            this.rtextBoxOexExtensionWarning.ReadOnly = true;
            // 
            // chkBoxStructuralInformation
            // 
            resources.ApplyResources(this.chkBoxStructuralInformation, "chkBoxStructuralInformation");
            this.chkBoxStructuralInformation.Name = "chkBoxStructuralInformation";
            this.chkBoxStructuralInformation.UseVisualStyleBackColor = true;
            this.chkBoxStructuralInformation.CheckedChanged += new System.EventHandler(this.chkBoxExportStructuralInformation_CheckedChanged);
            // 
            // chkBoxOnlyAffectedItems
            // 
            resources.ApplyResources(this.chkBoxOnlyAffectedItems, "chkBoxOnlyAffectedItems");
            this.chkBoxOnlyAffectedItems.Name = "chkBoxOnlyAffectedItems";
            this.chkBoxOnlyAffectedItems.UseVisualStyleBackColor = true;
            this.chkBoxOnlyAffectedItems.CheckedChanged += new System.EventHandler(this.chkBoxOnlyAffectedItems_CheckedChanged);
            // 
            // tabPageDefExpPath
            // 
            this.tabPageDefExpPath.Controls.Add(this.btnBrowse);
            this.tabPageDefExpPath.Controls.Add(this.chkBoxUseDefExpPath);
            this.tabPageDefExpPath.Controls.Add(this.groupBox3);
            this.tabPageDefExpPath.Controls.Add(this.tboxPath);
            this.tabPageDefExpPath.Controls.Add(this.tboxSamplePath);
            resources.ApplyResources(this.tabPageDefExpPath, "tabPageDefExpPath");
            this.tabPageDefExpPath.Name = "tabPageDefExpPath";
            this.tabPageDefExpPath.UseVisualStyleBackColor = true;
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // chkBoxUseDefExpPath
            // 
            resources.ApplyResources(this.chkBoxUseDefExpPath, "chkBoxUseDefExpPath");
            this.chkBoxUseDefExpPath.Name = "chkBoxUseDefExpPath";
            this.chkBoxUseDefExpPath.UseVisualStyleBackColor = true;
            this.chkBoxUseDefExpPath.CheckedChanged += new System.EventHandler(this.chkBoxUseDefExpPath_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.textBox4);
            this.groupBox3.Controls.Add(this.textBox3);
            this.groupBox3.Controls.Add(this.textBox2);
            this.groupBox3.Controls.Add(this.textBox1);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // textBox4
            // 
            this.textBox4.BackColor = System.Drawing.SystemColors.Control;
            this.textBox4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBox4, "textBox4");
            this.textBox4.Name = "textBox4";
            this.textBox4.ReadOnly = true;
            // 
            // textBox3
            // 
            this.textBox3.BackColor = System.Drawing.SystemColors.Control;
            this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBox3, "textBox3");
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.SystemColors.Control;
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.Control;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            // 
            // tboxPath
            // 
            resources.ApplyResources(this.tboxPath, "tboxPath");
            this.tboxPath.Name = "tboxPath";
            this.tboxPath.TextChanged += new System.EventHandler(this.tboxPath_TextChanged);
            // 
            // tboxSamplePath
            // 
            this.tboxSamplePath.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(this.tboxSamplePath, "tboxSamplePath");
            this.tboxSamplePath.Name = "tboxSamplePath";
            this.tboxSamplePath.ReadOnly = true;
            // 
            // pictBoxCustomLogo
            // 
            this.pictBoxCustomLogo.BackColor = System.Drawing.Color.Transparent;
            this.pictBoxCustomLogo.InitialImage = null;
            resources.ApplyResources(this.pictBoxCustomLogo, "pictBoxCustomLogo");
            this.pictBoxCustomLogo.Name = "pictBoxCustomLogo";
            this.pictBoxCustomLogo.TabStop = false;
            // 
            // panelWorkaround
            // 
            this.panelWorkaround.Controls.Add(this.labelVersionInfo);
            resources.ApplyResources(this.panelWorkaround, "panelWorkaround");
            this.panelWorkaround.Name = "panelWorkaround";
            // 
            // labelVersionInfo
            // 
            resources.ApplyResources(this.labelVersionInfo, "labelVersionInfo");
            this.labelVersionInfo.Name = "labelVersionInfo";
            // 
            // OexSettingsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panelWorkaround);
            this.Controls.Add(this.pictBoxCustomLogo);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OexSettingsDialog";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.Dialog_Load);
            this.tabControl.ResumeLayout(false);
            this.tabPageExportMode.ResumeLayout(false);
            this.tabPageExportMode.PerformLayout();
            this.grpBoxExpPerMan_True.ResumeLayout(false);
            this.grpBoxExpPerMan_False.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.grpBoxBasic.ResumeLayout(false);
            this.grpBoxBasic.PerformLayout();
            this.tabPagePricing.ResumeLayout(false);
            this.grpBoxItemPricingExport.ResumeLayout(false);
            this.grpBoxItemPricingExport.PerformLayout();
            this.grpBoxHeaderPricingExport.ResumeLayout(false);
            this.grpBoxHeaderPricingExport.PerformLayout();
            this.tabPageOexExtensions.ResumeLayout(false);
            this.grpBoxOexExtensions.ResumeLayout(false);
            this.grpBoxOexExtensions.PerformLayout();
            this.tabPageDefExpPath.ResumeLayout(false);
            this.tabPageDefExpPath.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxCustomLogo)).EndInit();
            this.panelWorkaround.ResumeLayout(false);
            this.panelWorkaround.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ComboBox cboSpecVersion;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.TabPage tabPageDefExpPath;
        private System.Windows.Forms.CheckBox chkBoxUseDefExpPath;
        private System.Windows.Forms.TextBox tboxPath;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox tboxSamplePath;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.TabPage tabPageExportMode;
        private System.Windows.Forms.GroupBox grpBoxExpPerMan_False;
        private System.Windows.Forms.RadioButton rbtnExpPerMan_False;
        private System.Windows.Forms.GroupBox grpBoxExpPerMan_True;
        private System.Windows.Forms.RadioButton rbtnExpPerMan_True;
        private System.Windows.Forms.Label label3_ExpPerMan_True;
        private System.Windows.Forms.Label label2_ExpPerMan_True;
        private System.Windows.Forms.Label label1_ExpPerMan_True;
        private System.Windows.Forms.Label label3_ExpPerMan_False;
        private System.Windows.Forms.Label label2_ExpPerMan_False;
        private System.Windows.Forms.Label label1_ExpPerMan_False;
        private System.Windows.Forms.GroupBox grpBoxBasic;
        private System.Windows.Forms.CheckBox chkBoxValidateXml;
        private System.Windows.Forms.PictureBox pictBoxCustomLogo;
        private System.Windows.Forms.TabPage tabPageOexExtensions;
        private System.Windows.Forms.CheckBox chkBoxOnlyAffectedItems;
        private System.Windows.Forms.CheckBox chkBoxStructuralInformation;
        private System.Windows.Forms.GroupBox grpBoxOexExtensions;
        private System.Windows.Forms.TabPage tabPagePricing;
        private System.Windows.Forms.GroupBox grpBoxHeaderPricingExport;
        private System.Windows.Forms.CheckBox chkBoxHdrSalesGrossPrice;
        private System.Windows.Forms.CheckBox chkBoxHdrPurchaseNetPrice;
        private System.Windows.Forms.CheckBox chkBoxHdrPurchaseGrossPrice;
        private System.Windows.Forms.GroupBox grpBoxItemPricingExport;
        private System.Windows.Forms.CheckBox chkBoxItmPurchaseGrossPrice;
        private System.Windows.Forms.CheckBox chkBoxItmPurchaseNetPrice;
        private System.Windows.Forms.CheckBox chkBoxItmPurchaseDiscounts;
        private System.Windows.Forms.RichTextBox rtextBoxOexExtensionWarning;
        private System.Windows.Forms.Panel panelWorkaround;
        private System.Windows.Forms.Label labelVersionInfo;
        private System.Windows.Forms.CheckBox chkBoxHdrSalesNetPrice;
        private System.Windows.Forms.CheckBox chkBoxHdrNetPrice;
        private System.Windows.Forms.CheckBox chkBoxHdrDiscounts;
        private System.Windows.Forms.CheckBox chkBoxItmSalesGrossPrice;
        private System.Windows.Forms.CheckBox chkBoxItmSalesNetPrice;
        private System.Windows.Forms.CheckBox chkBoxItmSalesDiscounts;
        private System.Windows.Forms.CheckBox chkBoxItmVAT;
        private System.Windows.Forms.CheckBox chkBoxHdrPurchaseDiscount;
        private System.Windows.Forms.CheckBox chkBoxHdrSalesDiscount;
        private System.Windows.Forms.CheckBox chkBoxTestTransferMode;
        private System.Windows.Forms.CheckBox chkBoxGeneratedImage;
    }
}
