namespace RenraDex.Dialogs.UserControls
{
    internal partial class DateMask
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox chkBoxUseThisDate;
        private System.Windows.Forms.RadioButton rbtnDateWeekly;
        private System.Windows.Forms.RadioButton rbtnDateFixed;
        private System.Windows.Forms.TextBox txtBoxYear;
        private System.Windows.Forms.TextBox txtBoxWeek;
        internal System.Windows.Forms.DateTimePicker dateFixedDate;
        private System.Windows.Forms.GroupBox groupBox1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DateMask));
            this.chkBoxUseThisDate = new System.Windows.Forms.CheckBox();
            this.rbtnDateWeekly = new System.Windows.Forms.RadioButton();
            this.rbtnDateFixed = new System.Windows.Forms.RadioButton();
            this.txtBoxYear = new System.Windows.Forms.TextBox();
            this.txtBoxWeek = new System.Windows.Forms.TextBox();
            this.dateFixedDate = new System.Windows.Forms.DateTimePicker();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkBoxUseThisDate
            // 
            resources.ApplyResources(this.chkBoxUseThisDate, "chkBoxUseThisDate");
            this.chkBoxUseThisDate.Name = "chkBoxUseThisDate";
            this.chkBoxUseThisDate.UseVisualStyleBackColor = true;
            this.chkBoxUseThisDate.CheckedChanged += new System.EventHandler(this.chkBoxUseThisDate_CheckedChanged);
            // 
            // rbtnDateWeekly
            // 
            resources.ApplyResources(this.rbtnDateWeekly, "rbtnDateWeekly");
            this.rbtnDateWeekly.Name = "rbtnDateWeekly";
            this.rbtnDateWeekly.UseVisualStyleBackColor = true;
            this.rbtnDateWeekly.CheckedChanged += new System.EventHandler(this.rbtnDateWeekly_CheckedChanged);
            this.rbtnDateWeekly.EnabledChanged += new System.EventHandler(this.rbtnDateWeekly_EnabledChanged);
            // 
            // rbtnDateFixed
            // 
            resources.ApplyResources(this.rbtnDateFixed, "rbtnDateFixed");
            this.rbtnDateFixed.Checked = true;
            this.rbtnDateFixed.Name = "rbtnDateFixed";
            this.rbtnDateFixed.TabStop = true;
            this.rbtnDateFixed.UseVisualStyleBackColor = true;
            this.rbtnDateFixed.CheckedChanged += new System.EventHandler(this.rbtnDateFixed_CheckedChanged);
            this.rbtnDateFixed.EnabledChanged += new System.EventHandler(this.rbtnDateFixed_EnabledChanged);
            // 
            // txtBoxYear
            // 
            resources.ApplyResources(this.txtBoxYear, "txtBoxYear");
            this.txtBoxYear.Name = "txtBoxYear";
            this.txtBoxYear.TextChanged += new System.EventHandler(this.txtBoxYear_TextChanged);
            this.txtBoxYear.Validating += new System.ComponentModel.CancelEventHandler(this.txtBoxYear_Validating);
            // 
            // txtBoxWeek
            // 
            resources.ApplyResources(this.txtBoxWeek, "txtBoxWeek");
            this.txtBoxWeek.Name = "txtBoxWeek";
            this.txtBoxWeek.TextChanged += new System.EventHandler(this.txtBoxWeek_TextChanged);
            this.txtBoxWeek.Validating += new System.ComponentModel.CancelEventHandler(this.txtBoxWeek_Validating);
            // 
            // dateFixedDate
            // 
            resources.ApplyResources(this.dateFixedDate, "dateFixedDate");
            this.dateFixedDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateFixedDate.Name = "dateFixedDate";
            this.dateFixedDate.ValueChanged += new System.EventHandler(this.dateFixedDate_ValueChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbtnDateWeekly);
            this.groupBox1.Controls.Add(this.dateFixedDate);
            this.groupBox1.Controls.Add(this.rbtnDateFixed);
            this.groupBox1.Controls.Add(this.txtBoxWeek);
            this.groupBox1.Controls.Add(this.txtBoxYear);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // DateMask
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkBoxUseThisDate);
            this.Controls.Add(this.groupBox1);
            this.Name = "DateMask";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
