namespace RenraDex.Dialogs.UserControls
{
    partial class VendorMask
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpBoxDefaultVendor;

        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.GroupBox grpBoxHLine;
        private System.Windows.Forms.Button btnDefaultVendorSelect;
        private System.Windows.Forms.TextBox txtBoxDefaultVendorDescription;
        private System.Windows.Forms.Label labelDefaultVendorDescription;
        private System.Windows.Forms.Label labelDefaultVendorCondNo;
        private System.Windows.Forms.Label labelDefaultVendorClientNo;
        private System.Windows.Forms.Label labelDefaultVendorVendorNo;
        private System.Windows.Forms.Label labelDefaultVendorVendorILN;
        private System.Windows.Forms.TextBox txtBoxDefaultVendorCondNo;
        private System.Windows.Forms.TextBox txtBoxDefaultVendorClientNo;
        private System.Windows.Forms.TextBox txtBoxDefaultVendorVendorNo;
        private System.Windows.Forms.TextBox txtBoxDefaultVendorVendorILN;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VendorMask));
            this.grpBoxDefaultVendor = new System.Windows.Forms.GroupBox();
            this.grpBoxHLine = new System.Windows.Forms.GroupBox();
            this.btnDefaultVendorSelect = new System.Windows.Forms.Button();
            this.txtBoxDefaultVendorDescription = new System.Windows.Forms.TextBox();
            this.labelDefaultVendorDescription = new System.Windows.Forms.Label();
            this.labelDefaultVendorCondNo = new System.Windows.Forms.Label();
            this.labelDefaultVendorClientNo = new System.Windows.Forms.Label();
            this.labelDefaultVendorVendorNo = new System.Windows.Forms.Label();
            this.labelDefaultVendorVendorILN = new System.Windows.Forms.Label();
            this.txtBoxDefaultVendorCondNo = new System.Windows.Forms.TextBox();
            this.txtBoxDefaultVendorClientNo = new System.Windows.Forms.TextBox();
            this.txtBoxDefaultVendorVendorNo = new System.Windows.Forms.TextBox();
            this.txtBoxDefaultVendorVendorILN = new System.Windows.Forms.TextBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.grpBoxDefaultVendor.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBoxDefaultVendor
            // 
            this.grpBoxDefaultVendor.AccessibleDescription = null;
            this.grpBoxDefaultVendor.AccessibleName = null;
            resources.ApplyResources(this.grpBoxDefaultVendor, "grpBoxDefaultVendor");
            this.grpBoxDefaultVendor.BackgroundImage = null;
            this.grpBoxDefaultVendor.Controls.Add(this.grpBoxHLine);
            this.grpBoxDefaultVendor.Controls.Add(this.btnDefaultVendorSelect);
            this.grpBoxDefaultVendor.Controls.Add(this.txtBoxDefaultVendorDescription);
            this.grpBoxDefaultVendor.Controls.Add(this.labelDefaultVendorDescription);
            this.grpBoxDefaultVendor.Controls.Add(this.labelDefaultVendorCondNo);
            this.grpBoxDefaultVendor.Controls.Add(this.labelDefaultVendorClientNo);
            this.grpBoxDefaultVendor.Controls.Add(this.labelDefaultVendorVendorNo);
            this.grpBoxDefaultVendor.Controls.Add(this.labelDefaultVendorVendorILN);
            this.grpBoxDefaultVendor.Controls.Add(this.txtBoxDefaultVendorCondNo);
            this.grpBoxDefaultVendor.Controls.Add(this.txtBoxDefaultVendorClientNo);
            this.grpBoxDefaultVendor.Controls.Add(this.txtBoxDefaultVendorVendorNo);
            this.grpBoxDefaultVendor.Controls.Add(this.txtBoxDefaultVendorVendorILN);
            this.grpBoxDefaultVendor.Font = null;
            this.grpBoxDefaultVendor.Name = "grpBoxDefaultVendor";
            this.grpBoxDefaultVendor.TabStop = false;
            // 
            // grpBoxHLine
            // 
            this.grpBoxHLine.AccessibleDescription = null;
            this.grpBoxHLine.AccessibleName = null;
            resources.ApplyResources(this.grpBoxHLine, "grpBoxHLine");
            this.grpBoxHLine.BackgroundImage = null;
            this.grpBoxHLine.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpBoxHLine.Font = null;
            this.grpBoxHLine.Name = "grpBoxHLine";
            this.grpBoxHLine.TabStop = false;
            // 
            // btnDefaultVendorSelect
            // 
            this.btnDefaultVendorSelect.AccessibleDescription = null;
            this.btnDefaultVendorSelect.AccessibleName = null;
            resources.ApplyResources(this.btnDefaultVendorSelect, "btnDefaultVendorSelect");
            this.btnDefaultVendorSelect.BackgroundImage = null;
            this.btnDefaultVendorSelect.Font = null;
            this.btnDefaultVendorSelect.Name = "btnDefaultVendorSelect";
            this.btnDefaultVendorSelect.UseVisualStyleBackColor = true;
            this.btnDefaultVendorSelect.Click += new System.EventHandler(this.btnDefaultVendorSelect_Click);
            // 
            // txtBoxDefaultVendorDescription
            // 
            this.txtBoxDefaultVendorDescription.AccessibleDescription = null;
            this.txtBoxDefaultVendorDescription.AccessibleName = null;
            resources.ApplyResources(this.txtBoxDefaultVendorDescription, "txtBoxDefaultVendorDescription");
            this.txtBoxDefaultVendorDescription.BackgroundImage = null;
            this.txtBoxDefaultVendorDescription.Font = null;
            this.txtBoxDefaultVendorDescription.Name = "txtBoxDefaultVendorDescription";
            // 
            // labelDefaultVendorDescription
            // 
            this.labelDefaultVendorDescription.AccessibleDescription = null;
            this.labelDefaultVendorDescription.AccessibleName = null;
            resources.ApplyResources(this.labelDefaultVendorDescription, "labelDefaultVendorDescription");
            this.labelDefaultVendorDescription.Font = null;
            this.labelDefaultVendorDescription.Name = "labelDefaultVendorDescription";
            // 
            // labelDefaultVendorCondNo
            // 
            this.labelDefaultVendorCondNo.AccessibleDescription = null;
            this.labelDefaultVendorCondNo.AccessibleName = null;
            resources.ApplyResources(this.labelDefaultVendorCondNo, "labelDefaultVendorCondNo");
            this.labelDefaultVendorCondNo.Font = null;
            this.labelDefaultVendorCondNo.Name = "labelDefaultVendorCondNo";
            // 
            // labelDefaultVendorClientNo
            // 
            this.labelDefaultVendorClientNo.AccessibleDescription = null;
            this.labelDefaultVendorClientNo.AccessibleName = null;
            resources.ApplyResources(this.labelDefaultVendorClientNo, "labelDefaultVendorClientNo");
            this.labelDefaultVendorClientNo.Font = null;
            this.labelDefaultVendorClientNo.Name = "labelDefaultVendorClientNo";
            // 
            // labelDefaultVendorVendorNo
            // 
            this.labelDefaultVendorVendorNo.AccessibleDescription = null;
            this.labelDefaultVendorVendorNo.AccessibleName = null;
            resources.ApplyResources(this.labelDefaultVendorVendorNo, "labelDefaultVendorVendorNo");
            this.labelDefaultVendorVendorNo.Font = null;
            this.labelDefaultVendorVendorNo.Name = "labelDefaultVendorVendorNo";
            // 
            // labelDefaultVendorVendorILN
            // 
            this.labelDefaultVendorVendorILN.AccessibleDescription = null;
            this.labelDefaultVendorVendorILN.AccessibleName = null;
            resources.ApplyResources(this.labelDefaultVendorVendorILN, "labelDefaultVendorVendorILN");
            this.labelDefaultVendorVendorILN.Font = null;
            this.labelDefaultVendorVendorILN.Name = "labelDefaultVendorVendorILN";
            // 
            // txtBoxDefaultVendorCondNo
            // 
            this.txtBoxDefaultVendorCondNo.AccessibleDescription = null;
            this.txtBoxDefaultVendorCondNo.AccessibleName = null;
            resources.ApplyResources(this.txtBoxDefaultVendorCondNo, "txtBoxDefaultVendorCondNo");
            this.txtBoxDefaultVendorCondNo.BackgroundImage = null;
            this.txtBoxDefaultVendorCondNo.Font = null;
            this.txtBoxDefaultVendorCondNo.Name = "txtBoxDefaultVendorCondNo";
            // 
            // txtBoxDefaultVendorClientNo
            // 
            this.txtBoxDefaultVendorClientNo.AccessibleDescription = null;
            this.txtBoxDefaultVendorClientNo.AccessibleName = null;
            resources.ApplyResources(this.txtBoxDefaultVendorClientNo, "txtBoxDefaultVendorClientNo");
            this.txtBoxDefaultVendorClientNo.BackgroundImage = null;
            this.txtBoxDefaultVendorClientNo.Font = null;
            this.txtBoxDefaultVendorClientNo.Name = "txtBoxDefaultVendorClientNo";
            // 
            // txtBoxDefaultVendorVendorNo
            // 
            this.txtBoxDefaultVendorVendorNo.AccessibleDescription = null;
            this.txtBoxDefaultVendorVendorNo.AccessibleName = null;
            resources.ApplyResources(this.txtBoxDefaultVendorVendorNo, "txtBoxDefaultVendorVendorNo");
            this.txtBoxDefaultVendorVendorNo.BackgroundImage = null;
            this.txtBoxDefaultVendorVendorNo.Font = null;
            this.txtBoxDefaultVendorVendorNo.Name = "txtBoxDefaultVendorVendorNo";
            // 
            // txtBoxDefaultVendorVendorILN
            // 
            this.txtBoxDefaultVendorVendorILN.AccessibleDescription = null;
            this.txtBoxDefaultVendorVendorILN.AccessibleName = null;
            resources.ApplyResources(this.txtBoxDefaultVendorVendorILN, "txtBoxDefaultVendorVendorILN");
            this.txtBoxDefaultVendorVendorILN.BackgroundImage = null;
            this.txtBoxDefaultVendorVendorILN.Font = null;
            this.txtBoxDefaultVendorVendorILN.Name = "txtBoxDefaultVendorVendorILN";
            // 
            // richTextBox1
            // 
            this.richTextBox1.AccessibleDescription = null;
            this.richTextBox1.AccessibleName = null;
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox1.BackgroundImage = null;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Cursor = System.Windows.Forms.Cursors.Default;
            this.richTextBox1.Font = null;
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            // 
            // VendorMask
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.grpBoxDefaultVendor);
            this.Font = null;
            this.Name = "VendorMask";
            this.grpBoxDefaultVendor.ResumeLayout(false);
            this.grpBoxDefaultVendor.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
