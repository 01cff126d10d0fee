using System;

namespace RenraDex.Dialogs.UserControls
{
  partial class AddressMask
  {
    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddressMask));
        this.chkBoxEnabled = new System.Windows.Forms.CheckBox();
        this.labelLocation = new System.Windows.Forms.Label();
        this.txtBoxPOBox = new System.Windows.Forms.TextBox();
        this.labelPOBox = new System.Windows.Forms.Label();
        this.labelCountryCode = new System.Windows.Forms.Label();
        this.labelStreet = new System.Windows.Forms.Label();
        this.labelLastName = new System.Windows.Forms.Label();
        this.labelFirstName = new System.Windows.Forms.Label();
        this.labelTitle = new System.Windows.Forms.Label();
        this.labelName2 = new System.Windows.Forms.Label();
        this.txtBoxCountryCode = new System.Windows.Forms.TextBox();
        this.txtBoxPostalCode = new System.Windows.Forms.TextBox();
        this.txtBoxStreetNo = new System.Windows.Forms.TextBox();
        this.txtBoxLocation = new System.Windows.Forms.TextBox();
        this.txtBoxStreet = new System.Windows.Forms.TextBox();
        this.txtBoxLastName = new System.Windows.Forms.TextBox();
        this.txtBoxFirstName = new System.Windows.Forms.TextBox();
        this.txtBoxTitle = new System.Windows.Forms.TextBox();
        this.txtBoxName2 = new System.Windows.Forms.TextBox();
        this.txtBoxName1 = new System.Windows.Forms.TextBox();
        this.txtBoxAddressNo = new System.Windows.Forms.TextBox();
        this.labelName1 = new System.Windows.Forms.Label();
        this.labelAddressNo = new System.Windows.Forms.Label();
        this.btnQueryDB = new System.Windows.Forms.Button();
        this.btnDefineDefault = new System.Windows.Forms.Button();
        this.btnRestoreDefault = new System.Windows.Forms.Button();
        this.btnWipeAllFields = new System.Windows.Forms.Button();
        this.txtBoxPostalCodePOBox = new System.Windows.Forms.TextBox();
        this.labelAddressILN = new System.Windows.Forms.Label();
        this.txtBoxAddressILN = new System.Windows.Forms.TextBox();
        this.labelName3 = new System.Windows.Forms.Label();
        this.labelName4 = new System.Windows.Forms.Label();
        this.txtBoxName3 = new System.Windows.Forms.TextBox();
        this.txtBoxName4 = new System.Windows.Forms.TextBox();
        this.grpBoxContact = new System.Windows.Forms.GroupBox();
        this.grpBoxAddressMeta = new System.Windows.Forms.GroupBox();
        this.grpBoxAddressContent = new System.Windows.Forms.GroupBox();
        this.grpBoxContact.SuspendLayout();
        this.grpBoxAddressMeta.SuspendLayout();
        this.grpBoxAddressContent.SuspendLayout();
        this.SuspendLayout();
        // 
        // chkBoxEnabled
        // 
        this.chkBoxEnabled.AccessibleDescription = null;
        this.chkBoxEnabled.AccessibleName = null;
        resources.ApplyResources(this.chkBoxEnabled, "chkBoxEnabled");
        this.chkBoxEnabled.BackgroundImage = null;
        this.chkBoxEnabled.Font = null;
        this.chkBoxEnabled.Name = "chkBoxEnabled";
        this.chkBoxEnabled.UseVisualStyleBackColor = true;
        this.chkBoxEnabled.CheckedChanged += new System.EventHandler(this.chkBoxEnabled_CheckedChanged);
        // 
        // labelLocation
        // 
        this.labelLocation.AccessibleDescription = null;
        this.labelLocation.AccessibleName = null;
        resources.ApplyResources(this.labelLocation, "labelLocation");
        this.labelLocation.Font = null;
        this.labelLocation.Name = "labelLocation";
        // 
        // txtBoxPOBox
        // 
        this.txtBoxPOBox.AccessibleDescription = null;
        this.txtBoxPOBox.AccessibleName = null;
        resources.ApplyResources(this.txtBoxPOBox, "txtBoxPOBox");
        this.txtBoxPOBox.BackgroundImage = null;
        this.txtBoxPOBox.Font = null;
        this.txtBoxPOBox.Name = "txtBoxPOBox";
        // 
        // labelPOBox
        // 
        this.labelPOBox.AccessibleDescription = null;
        this.labelPOBox.AccessibleName = null;
        resources.ApplyResources(this.labelPOBox, "labelPOBox");
        this.labelPOBox.Font = null;
        this.labelPOBox.Name = "labelPOBox";
        // 
        // labelCountryCode
        // 
        this.labelCountryCode.AccessibleDescription = null;
        this.labelCountryCode.AccessibleName = null;
        resources.ApplyResources(this.labelCountryCode, "labelCountryCode");
        this.labelCountryCode.Font = null;
        this.labelCountryCode.Name = "labelCountryCode";
        // 
        // labelStreet
        // 
        this.labelStreet.AccessibleDescription = null;
        this.labelStreet.AccessibleName = null;
        resources.ApplyResources(this.labelStreet, "labelStreet");
        this.labelStreet.Font = null;
        this.labelStreet.Name = "labelStreet";
        // 
        // labelLastName
        // 
        this.labelLastName.AccessibleDescription = null;
        this.labelLastName.AccessibleName = null;
        resources.ApplyResources(this.labelLastName, "labelLastName");
        this.labelLastName.Font = null;
        this.labelLastName.Name = "labelLastName";
        // 
        // labelFirstName
        // 
        this.labelFirstName.AccessibleDescription = null;
        this.labelFirstName.AccessibleName = null;
        resources.ApplyResources(this.labelFirstName, "labelFirstName");
        this.labelFirstName.Font = null;
        this.labelFirstName.Name = "labelFirstName";
        // 
        // labelTitle
        // 
        this.labelTitle.AccessibleDescription = null;
        this.labelTitle.AccessibleName = null;
        resources.ApplyResources(this.labelTitle, "labelTitle");
        this.labelTitle.Font = null;
        this.labelTitle.Name = "labelTitle";
        // 
        // labelName2
        // 
        this.labelName2.AccessibleDescription = null;
        this.labelName2.AccessibleName = null;
        resources.ApplyResources(this.labelName2, "labelName2");
        this.labelName2.Font = null;
        this.labelName2.Name = "labelName2";
        // 
        // txtBoxCountryCode
        // 
        this.txtBoxCountryCode.AccessibleDescription = null;
        this.txtBoxCountryCode.AccessibleName = null;
        resources.ApplyResources(this.txtBoxCountryCode, "txtBoxCountryCode");
        this.txtBoxCountryCode.BackgroundImage = null;
        this.txtBoxCountryCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        this.txtBoxCountryCode.Font = null;
        this.txtBoxCountryCode.Name = "txtBoxCountryCode";
        // 
        // txtBoxPostalCode
        // 
        this.txtBoxPostalCode.AccessibleDescription = null;
        this.txtBoxPostalCode.AccessibleName = null;
        resources.ApplyResources(this.txtBoxPostalCode, "txtBoxPostalCode");
        this.txtBoxPostalCode.BackgroundImage = null;
        this.txtBoxPostalCode.Font = null;
        this.txtBoxPostalCode.Name = "txtBoxPostalCode";
        // 
        // txtBoxStreetNo
        // 
        this.txtBoxStreetNo.AccessibleDescription = null;
        this.txtBoxStreetNo.AccessibleName = null;
        resources.ApplyResources(this.txtBoxStreetNo, "txtBoxStreetNo");
        this.txtBoxStreetNo.BackgroundImage = null;
        this.txtBoxStreetNo.Font = null;
        this.txtBoxStreetNo.Name = "txtBoxStreetNo";
        // 
        // txtBoxLocation
        // 
        this.txtBoxLocation.AccessibleDescription = null;
        this.txtBoxLocation.AccessibleName = null;
        resources.ApplyResources(this.txtBoxLocation, "txtBoxLocation");
        this.txtBoxLocation.BackgroundImage = null;
        this.txtBoxLocation.Font = null;
        this.txtBoxLocation.Name = "txtBoxLocation";
        // 
        // txtBoxStreet
        // 
        this.txtBoxStreet.AccessibleDescription = null;
        this.txtBoxStreet.AccessibleName = null;
        resources.ApplyResources(this.txtBoxStreet, "txtBoxStreet");
        this.txtBoxStreet.BackgroundImage = null;
        this.txtBoxStreet.Font = null;
        this.txtBoxStreet.Name = "txtBoxStreet";
        // 
        // txtBoxLastName
        // 
        this.txtBoxLastName.AccessibleDescription = null;
        this.txtBoxLastName.AccessibleName = null;
        resources.ApplyResources(this.txtBoxLastName, "txtBoxLastName");
        this.txtBoxLastName.BackgroundImage = null;
        this.txtBoxLastName.Font = null;
        this.txtBoxLastName.Name = "txtBoxLastName";
        // 
        // txtBoxFirstName
        // 
        this.txtBoxFirstName.AccessibleDescription = null;
        this.txtBoxFirstName.AccessibleName = null;
        resources.ApplyResources(this.txtBoxFirstName, "txtBoxFirstName");
        this.txtBoxFirstName.BackgroundImage = null;
        this.txtBoxFirstName.Font = null;
        this.txtBoxFirstName.Name = "txtBoxFirstName";
        // 
        // txtBoxTitle
        // 
        this.txtBoxTitle.AccessibleDescription = null;
        this.txtBoxTitle.AccessibleName = null;
        resources.ApplyResources(this.txtBoxTitle, "txtBoxTitle");
        this.txtBoxTitle.BackgroundImage = null;
        this.txtBoxTitle.Font = null;
        this.txtBoxTitle.Name = "txtBoxTitle";
        // 
        // txtBoxName2
        // 
        this.txtBoxName2.AccessibleDescription = null;
        this.txtBoxName2.AccessibleName = null;
        resources.ApplyResources(this.txtBoxName2, "txtBoxName2");
        this.txtBoxName2.BackgroundImage = null;
        this.txtBoxName2.Font = null;
        this.txtBoxName2.Name = "txtBoxName2";
        // 
        // txtBoxName1
        // 
        this.txtBoxName1.AccessibleDescription = null;
        this.txtBoxName1.AccessibleName = null;
        resources.ApplyResources(this.txtBoxName1, "txtBoxName1");
        this.txtBoxName1.BackgroundImage = null;
        this.txtBoxName1.Font = null;
        this.txtBoxName1.Name = "txtBoxName1";
        // 
        // txtBoxAddressNo
        // 
        this.txtBoxAddressNo.AccessibleDescription = null;
        this.txtBoxAddressNo.AccessibleName = null;
        resources.ApplyResources(this.txtBoxAddressNo, "txtBoxAddressNo");
        this.txtBoxAddressNo.BackgroundImage = null;
        this.txtBoxAddressNo.Font = null;
        this.txtBoxAddressNo.Name = "txtBoxAddressNo";
        // 
        // labelName1
        // 
        this.labelName1.AccessibleDescription = null;
        this.labelName1.AccessibleName = null;
        resources.ApplyResources(this.labelName1, "labelName1");
        this.labelName1.Font = null;
        this.labelName1.Name = "labelName1";
        // 
        // labelAddressNo
        // 
        this.labelAddressNo.AccessibleDescription = null;
        this.labelAddressNo.AccessibleName = null;
        resources.ApplyResources(this.labelAddressNo, "labelAddressNo");
        this.labelAddressNo.Font = null;
        this.labelAddressNo.Name = "labelAddressNo";
        // 
        // btnQueryDB
        // 
        this.btnQueryDB.AccessibleDescription = null;
        this.btnQueryDB.AccessibleName = null;
        resources.ApplyResources(this.btnQueryDB, "btnQueryDB");
        this.btnQueryDB.BackgroundImage = null;
        this.btnQueryDB.Font = null;
        this.btnQueryDB.Name = "btnQueryDB";
        this.btnQueryDB.UseVisualStyleBackColor = true;
        this.btnQueryDB.Click += new System.EventHandler(this.btnQueryDB_Click);
        // 
        // btnDefineDefault
        // 
        this.btnDefineDefault.AccessibleDescription = null;
        this.btnDefineDefault.AccessibleName = null;
        resources.ApplyResources(this.btnDefineDefault, "btnDefineDefault");
        this.btnDefineDefault.BackgroundImage = null;
        this.btnDefineDefault.Font = null;
        this.btnDefineDefault.Name = "btnDefineDefault";
        this.btnDefineDefault.UseVisualStyleBackColor = true;
        this.btnDefineDefault.Click += new System.EventHandler(this.btnDefineDefault_Click);
        // 
        // btnRestoreDefault
        // 
        this.btnRestoreDefault.AccessibleDescription = null;
        this.btnRestoreDefault.AccessibleName = null;
        resources.ApplyResources(this.btnRestoreDefault, "btnRestoreDefault");
        this.btnRestoreDefault.BackgroundImage = null;
        this.btnRestoreDefault.Font = null;
        this.btnRestoreDefault.Name = "btnRestoreDefault";
        this.btnRestoreDefault.UseVisualStyleBackColor = true;
        this.btnRestoreDefault.Click += new System.EventHandler(this.btnRestoreDefault_Click);
        // 
        // btnWipeAllFields
        // 
        this.btnWipeAllFields.AccessibleDescription = null;
        this.btnWipeAllFields.AccessibleName = null;
        resources.ApplyResources(this.btnWipeAllFields, "btnWipeAllFields");
        this.btnWipeAllFields.BackgroundImage = null;
        this.btnWipeAllFields.Font = null;
        this.btnWipeAllFields.Name = "btnWipeAllFields";
        this.btnWipeAllFields.UseVisualStyleBackColor = true;
        this.btnWipeAllFields.Click += new System.EventHandler(this.btnWipeAllFields_Click);
        // 
        // txtBoxPostalCodePOBox
        // 
        this.txtBoxPostalCodePOBox.AccessibleDescription = null;
        this.txtBoxPostalCodePOBox.AccessibleName = null;
        resources.ApplyResources(this.txtBoxPostalCodePOBox, "txtBoxPostalCodePOBox");
        this.txtBoxPostalCodePOBox.BackgroundImage = null;
        this.txtBoxPostalCodePOBox.Font = null;
        this.txtBoxPostalCodePOBox.Name = "txtBoxPostalCodePOBox";
        // 
        // labelAddressILN
        // 
        this.labelAddressILN.AccessibleDescription = null;
        this.labelAddressILN.AccessibleName = null;
        resources.ApplyResources(this.labelAddressILN, "labelAddressILN");
        this.labelAddressILN.Font = null;
        this.labelAddressILN.Name = "labelAddressILN";
        // 
        // txtBoxAddressILN
        // 
        this.txtBoxAddressILN.AccessibleDescription = null;
        this.txtBoxAddressILN.AccessibleName = null;
        resources.ApplyResources(this.txtBoxAddressILN, "txtBoxAddressILN");
        this.txtBoxAddressILN.BackgroundImage = null;
        this.txtBoxAddressILN.Font = null;
        this.txtBoxAddressILN.Name = "txtBoxAddressILN";
        // 
        // labelName3
        // 
        this.labelName3.AccessibleDescription = null;
        this.labelName3.AccessibleName = null;
        resources.ApplyResources(this.labelName3, "labelName3");
        this.labelName3.Font = null;
        this.labelName3.Name = "labelName3";
        // 
        // labelName4
        // 
        this.labelName4.AccessibleDescription = null;
        this.labelName4.AccessibleName = null;
        resources.ApplyResources(this.labelName4, "labelName4");
        this.labelName4.Font = null;
        this.labelName4.Name = "labelName4";
        // 
        // txtBoxName3
        // 
        this.txtBoxName3.AccessibleDescription = null;
        this.txtBoxName3.AccessibleName = null;
        resources.ApplyResources(this.txtBoxName3, "txtBoxName3");
        this.txtBoxName3.BackgroundImage = null;
        this.txtBoxName3.Font = null;
        this.txtBoxName3.Name = "txtBoxName3";
        // 
        // txtBoxName4
        // 
        this.txtBoxName4.AccessibleDescription = null;
        this.txtBoxName4.AccessibleName = null;
        resources.ApplyResources(this.txtBoxName4, "txtBoxName4");
        this.txtBoxName4.BackgroundImage = null;
        this.txtBoxName4.Font = null;
        this.txtBoxName4.Name = "txtBoxName4";
        // 
        // grpBoxContact
        // 
        this.grpBoxContact.AccessibleDescription = null;
        this.grpBoxContact.AccessibleName = null;
        resources.ApplyResources(this.grpBoxContact, "grpBoxContact");
        this.grpBoxContact.BackgroundImage = null;
        this.grpBoxContact.Controls.Add(this.txtBoxTitle);
        this.grpBoxContact.Controls.Add(this.labelTitle);
        this.grpBoxContact.Controls.Add(this.labelFirstName);
        this.grpBoxContact.Controls.Add(this.txtBoxFirstName);
        this.grpBoxContact.Controls.Add(this.txtBoxLastName);
        this.grpBoxContact.Controls.Add(this.labelLastName);
        this.grpBoxContact.Font = null;
        this.grpBoxContact.Name = "grpBoxContact";
        this.grpBoxContact.TabStop = false;
        // 
        // grpBoxAddressMeta
        // 
        this.grpBoxAddressMeta.AccessibleDescription = null;
        this.grpBoxAddressMeta.AccessibleName = null;
        resources.ApplyResources(this.grpBoxAddressMeta, "grpBoxAddressMeta");
        this.grpBoxAddressMeta.BackgroundImage = null;
        this.grpBoxAddressMeta.Controls.Add(this.btnQueryDB);
        this.grpBoxAddressMeta.Controls.Add(this.labelAddressNo);
        this.grpBoxAddressMeta.Controls.Add(this.txtBoxAddressNo);
        this.grpBoxAddressMeta.Controls.Add(this.txtBoxAddressILN);
        this.grpBoxAddressMeta.Controls.Add(this.labelAddressILN);
        this.grpBoxAddressMeta.Controls.Add(this.txtBoxCountryCode);
        this.grpBoxAddressMeta.Controls.Add(this.labelCountryCode);
        this.grpBoxAddressMeta.Font = null;
        this.grpBoxAddressMeta.Name = "grpBoxAddressMeta";
        this.grpBoxAddressMeta.TabStop = false;
        // 
        // grpBoxAddressContent
        // 
        this.grpBoxAddressContent.AccessibleDescription = null;
        this.grpBoxAddressContent.AccessibleName = null;
        resources.ApplyResources(this.grpBoxAddressContent, "grpBoxAddressContent");
        this.grpBoxAddressContent.BackgroundImage = null;
        this.grpBoxAddressContent.Controls.Add(this.txtBoxName1);
        this.grpBoxAddressContent.Controls.Add(this.labelName1);
        this.grpBoxAddressContent.Controls.Add(this.txtBoxName2);
        this.grpBoxAddressContent.Controls.Add(this.txtBoxName4);
        this.grpBoxAddressContent.Controls.Add(this.txtBoxName3);
        this.grpBoxAddressContent.Controls.Add(this.labelName2);
        this.grpBoxAddressContent.Controls.Add(this.txtBoxPostalCodePOBox);
        this.grpBoxAddressContent.Controls.Add(this.labelLocation);
        this.grpBoxAddressContent.Controls.Add(this.txtBoxStreetNo);
        this.grpBoxAddressContent.Controls.Add(this.txtBoxLocation);
        this.grpBoxAddressContent.Controls.Add(this.txtBoxPOBox);
        this.grpBoxAddressContent.Controls.Add(this.labelName4);
        this.grpBoxAddressContent.Controls.Add(this.labelPOBox);
        this.grpBoxAddressContent.Controls.Add(this.labelName3);
        this.grpBoxAddressContent.Controls.Add(this.txtBoxPostalCode);
        this.grpBoxAddressContent.Controls.Add(this.txtBoxStreet);
        this.grpBoxAddressContent.Controls.Add(this.labelStreet);
        this.grpBoxAddressContent.Font = null;
        this.grpBoxAddressContent.Name = "grpBoxAddressContent";
        this.grpBoxAddressContent.TabStop = false;
        // 
        // AddressMask
        // 
        this.AccessibleDescription = null;
        this.AccessibleName = null;
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackgroundImage = null;
        this.Controls.Add(this.grpBoxAddressMeta);
        this.Controls.Add(this.grpBoxContact);
        this.Controls.Add(this.chkBoxEnabled);
        this.Controls.Add(this.btnWipeAllFields);
        this.Controls.Add(this.btnRestoreDefault);
        this.Controls.Add(this.btnDefineDefault);
        this.Controls.Add(this.grpBoxAddressContent);
        this.Font = null;
        this.Name = "AddressMask";
        this.grpBoxContact.ResumeLayout(false);
        this.grpBoxContact.PerformLayout();
        this.grpBoxAddressMeta.ResumeLayout(false);
        this.grpBoxAddressMeta.PerformLayout();
        this.grpBoxAddressContent.ResumeLayout(false);
        this.grpBoxAddressContent.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    internal System.Windows.Forms.CheckBox chkBoxEnabled;
    internal System.Windows.Forms.Label labelLocation;
    internal System.Windows.Forms.TextBox txtBoxPOBox;
    internal System.Windows.Forms.Label labelPOBox;
    internal System.Windows.Forms.Label labelCountryCode;
    internal System.Windows.Forms.Label labelStreet;
    internal System.Windows.Forms.Label labelLastName;
    internal System.Windows.Forms.Label labelFirstName;
    internal System.Windows.Forms.Label labelTitle;
    internal System.Windows.Forms.Label labelName2;
    internal System.Windows.Forms.TextBox txtBoxCountryCode;
    internal System.Windows.Forms.TextBox txtBoxPostalCode;
    internal System.Windows.Forms.TextBox txtBoxStreetNo;
    internal System.Windows.Forms.TextBox txtBoxLocation;
    internal System.Windows.Forms.TextBox txtBoxStreet;
    internal System.Windows.Forms.TextBox txtBoxLastName;
    internal System.Windows.Forms.TextBox txtBoxFirstName;
    internal System.Windows.Forms.TextBox txtBoxTitle;
    internal System.Windows.Forms.Label labelName1;
    internal System.Windows.Forms.Label labelAddressNo;
    internal System.Windows.Forms.Button btnQueryDB;
    internal System.Windows.Forms.TextBox txtBoxName2;
    internal System.Windows.Forms.TextBox txtBoxName1;
    internal System.Windows.Forms.TextBox txtBoxAddressNo;
    private System.Windows.Forms.Button btnDefineDefault;
    private System.Windows.Forms.Button btnRestoreDefault;
    private System.Windows.Forms.Button btnWipeAllFields;
    private System.Windows.Forms.TextBox txtBoxPostalCodePOBox;
    private System.Windows.Forms.Label labelAddressILN;
    private System.Windows.Forms.TextBox txtBoxAddressILN;
    private System.Windows.Forms.Label labelName3;
    private System.Windows.Forms.Label labelName4;
    private System.Windows.Forms.TextBox txtBoxName3;
    private System.Windows.Forms.TextBox txtBoxName4;
    private System.Windows.Forms.GroupBox grpBoxContact;
    private System.Windows.Forms.GroupBox grpBoxAddressMeta;
    private System.Windows.Forms.GroupBox grpBoxAddressContent;
  }
}
