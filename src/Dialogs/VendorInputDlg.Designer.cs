namespace RenraDex.Dialogs
{
    partial class VendorInputDlg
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VendorInputDlg));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpBoxFrame = new System.Windows.Forms.GroupBox();
            this.grpBoxHLine = new System.Windows.Forms.GroupBox();
            this.txtBoxManName = new System.Windows.Forms.TextBox();
            this.txtBoxManID = new System.Windows.Forms.TextBox();
            this.labelManufacturer = new System.Windows.Forms.Label();
            this.labelCondNo = new System.Windows.Forms.Label();
            this.labelClientNo = new System.Windows.Forms.Label();
            this.labelVendorNo = new System.Windows.Forms.Label();
            this.labelVendorILN = new System.Windows.Forms.Label();
            this.txtBoxCondNo = new System.Windows.Forms.TextBox();
            this.txtBoxClientNo = new System.Windows.Forms.TextBox();
            this.txtBoxVendorNo = new System.Windows.Forms.TextBox();
            this.txtBoxVendorILN = new System.Windows.Forms.TextBox();
            this.grpBoxFrame.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grpBoxFrame
            // 
            this.grpBoxFrame.AccessibleDescription = null;
            this.grpBoxFrame.AccessibleName = null;
            resources.ApplyResources(this.grpBoxFrame, "grpBoxFrame");
            this.grpBoxFrame.BackgroundImage = null;
            this.grpBoxFrame.Controls.Add(this.grpBoxHLine);
            this.grpBoxFrame.Controls.Add(this.txtBoxManName);
            this.grpBoxFrame.Controls.Add(this.txtBoxManID);
            this.grpBoxFrame.Controls.Add(this.labelManufacturer);
            this.grpBoxFrame.Controls.Add(this.labelCondNo);
            this.grpBoxFrame.Controls.Add(this.labelClientNo);
            this.grpBoxFrame.Controls.Add(this.labelVendorNo);
            this.grpBoxFrame.Controls.Add(this.labelVendorILN);
            this.grpBoxFrame.Controls.Add(this.txtBoxCondNo);
            this.grpBoxFrame.Controls.Add(this.txtBoxClientNo);
            this.grpBoxFrame.Controls.Add(this.txtBoxVendorNo);
            this.grpBoxFrame.Controls.Add(this.txtBoxVendorILN);
            this.grpBoxFrame.Font = null;
            this.grpBoxFrame.Name = "grpBoxFrame";
            this.grpBoxFrame.TabStop = false;
            // 
            // grpBoxHLine
            // 
            this.grpBoxHLine.AccessibleDescription = null;
            this.grpBoxHLine.AccessibleName = null;
            resources.ApplyResources(this.grpBoxHLine, "grpBoxHLine");
            this.grpBoxHLine.BackgroundImage = null;
            this.grpBoxHLine.Font = null;
            this.grpBoxHLine.Name = "grpBoxHLine";
            this.grpBoxHLine.TabStop = false;
            // 
            // txtBoxManName
            // 
            this.txtBoxManName.AccessibleDescription = null;
            this.txtBoxManName.AccessibleName = null;
            resources.ApplyResources(this.txtBoxManName, "txtBoxManName");
            this.txtBoxManName.BackgroundImage = null;
            this.txtBoxManName.Font = null;
            this.txtBoxManName.Name = "txtBoxManName";
            this.txtBoxManName.ReadOnly = true;
            // 
            // txtBoxManID
            // 
            this.txtBoxManID.AccessibleDescription = null;
            this.txtBoxManID.AccessibleName = null;
            resources.ApplyResources(this.txtBoxManID, "txtBoxManID");
            this.txtBoxManID.BackgroundImage = null;
            this.txtBoxManID.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtBoxManID.Font = null;
            this.txtBoxManID.Name = "txtBoxManID";
            this.txtBoxManID.TextChanged += new System.EventHandler(this.txtBoxManID_TextChanged);
            this.txtBoxManID.Validating += new System.ComponentModel.CancelEventHandler(this.txtBox_Validating);
            // 
            // labelManufacturer
            // 
            this.labelManufacturer.AccessibleDescription = null;
            this.labelManufacturer.AccessibleName = null;
            resources.ApplyResources(this.labelManufacturer, "labelManufacturer");
            this.labelManufacturer.Font = null;
            this.labelManufacturer.Name = "labelManufacturer";
            // 
            // labelCondNo
            // 
            this.labelCondNo.AccessibleDescription = null;
            this.labelCondNo.AccessibleName = null;
            resources.ApplyResources(this.labelCondNo, "labelCondNo");
            this.labelCondNo.Font = null;
            this.labelCondNo.Name = "labelCondNo";
            // 
            // labelClientNo
            // 
            this.labelClientNo.AccessibleDescription = null;
            this.labelClientNo.AccessibleName = null;
            resources.ApplyResources(this.labelClientNo, "labelClientNo");
            this.labelClientNo.Font = null;
            this.labelClientNo.Name = "labelClientNo";
            // 
            // labelVendorNo
            // 
            this.labelVendorNo.AccessibleDescription = null;
            this.labelVendorNo.AccessibleName = null;
            resources.ApplyResources(this.labelVendorNo, "labelVendorNo");
            this.labelVendorNo.Font = null;
            this.labelVendorNo.Name = "labelVendorNo";
            // 
            // labelVendorILN
            // 
            this.labelVendorILN.AccessibleDescription = null;
            this.labelVendorILN.AccessibleName = null;
            resources.ApplyResources(this.labelVendorILN, "labelVendorILN");
            this.labelVendorILN.Font = null;
            this.labelVendorILN.Name = "labelVendorILN";
            // 
            // txtBoxCondNo
            // 
            this.txtBoxCondNo.AccessibleDescription = null;
            this.txtBoxCondNo.AccessibleName = null;
            resources.ApplyResources(this.txtBoxCondNo, "txtBoxCondNo");
            this.txtBoxCondNo.BackgroundImage = null;
            this.txtBoxCondNo.Font = null;
            this.txtBoxCondNo.Name = "txtBoxCondNo";
            this.txtBoxCondNo.TextChanged += new System.EventHandler(this.txtBox_TextChanged);
            this.txtBoxCondNo.Validating += new System.ComponentModel.CancelEventHandler(this.txtBox_Validating);
            // 
            // txtBoxClientNo
            // 
            this.txtBoxClientNo.AccessibleDescription = null;
            this.txtBoxClientNo.AccessibleName = null;
            resources.ApplyResources(this.txtBoxClientNo, "txtBoxClientNo");
            this.txtBoxClientNo.BackgroundImage = null;
            this.txtBoxClientNo.Font = null;
            this.txtBoxClientNo.Name = "txtBoxClientNo";
            this.txtBoxClientNo.TextChanged += new System.EventHandler(this.txtBox_TextChanged);
            this.txtBoxClientNo.Validating += new System.ComponentModel.CancelEventHandler(this.txtBox_Validating);
            // 
            // txtBoxVendorNo
            // 
            this.txtBoxVendorNo.AccessibleDescription = null;
            this.txtBoxVendorNo.AccessibleName = null;
            resources.ApplyResources(this.txtBoxVendorNo, "txtBoxVendorNo");
            this.txtBoxVendorNo.BackgroundImage = null;
            this.txtBoxVendorNo.Font = null;
            this.txtBoxVendorNo.Name = "txtBoxVendorNo";
            this.txtBoxVendorNo.TextChanged += new System.EventHandler(this.txtBox_TextChanged);
            this.txtBoxVendorNo.Validating += new System.ComponentModel.CancelEventHandler(this.txtBox_Validating);
            // 
            // txtBoxVendorILN
            // 
            this.txtBoxVendorILN.AccessibleDescription = null;
            this.txtBoxVendorILN.AccessibleName = null;
            resources.ApplyResources(this.txtBoxVendorILN, "txtBoxVendorILN");
            this.txtBoxVendorILN.BackgroundImage = null;
            this.txtBoxVendorILN.Font = null;
            this.txtBoxVendorILN.Name = "txtBoxVendorILN";
            this.txtBoxVendorILN.TextChanged += new System.EventHandler(this.txtBox_TextChanged);
            this.txtBoxVendorILN.Validating += new System.ComponentModel.CancelEventHandler(this.txtBox_Validating);
            // 
            // VendorInputDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.grpBoxFrame);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VendorInputDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.VendorInputDlg_Load);
            this.grpBoxFrame.ResumeLayout(false);
            this.grpBoxFrame.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox grpBoxFrame;
        private System.Windows.Forms.GroupBox grpBoxHLine;
        private System.Windows.Forms.TextBox txtBoxManName;
        private System.Windows.Forms.TextBox txtBoxManID;
        private System.Windows.Forms.Label labelManufacturer;
        private System.Windows.Forms.Label labelCondNo;
        private System.Windows.Forms.Label labelClientNo;
        private System.Windows.Forms.Label labelVendorNo;
        private System.Windows.Forms.Label labelVendorILN;
        private System.Windows.Forms.TextBox txtBoxCondNo;
        private System.Windows.Forms.TextBox txtBoxClientNo;
        private System.Windows.Forms.TextBox txtBoxVendorNo;
        private System.Windows.Forms.TextBox txtBoxVendorILN;
    }
}
