/*
 * A dialog that shows an old and a new vendor entry side by side in read-only text boxes and
 * records which of four answers the user picks: Yes, YesToAll, Skip or Cancel. The constructor
 * checks and stores both entries. Load copies their four fields into the boxes. Each button
 * handler writes its answer to VendorSyncDlgResult and closes the form, and the caller reads that
 * property once the form has closed.
 */
using System;
using System.Windows.Forms;
using RenraDex.OexOrders.ProjectData;

namespace RenraDex.Dialogs
{
	internal class VendorSyncDlg : Form
	{
		/// <summary>
		/// The caller reads the choice here, not from DialogResult. A plain field stays readable
		/// after the button handlers close the form. Closing without a button (title bar, Alt+F4)
		/// leaves it at Cancel.
		/// </summary>
		private VendorSyncDlgResult m_vendorsyncdlgresult = VendorSyncDlgResult.Cancel;
		/// <summary>
		/// Set only in the constructor, so neither entry is null by the time Load reads it.
		/// </summary>
		private tmpVendorEntry      m_old_ve;
		private tmpVendorEntry      m_new_ve;

		private System.ComponentModel.Container components = null;

		#region Properties
		public VendorSyncDlgResult VendorSyncDlgResult
		{
			get { return m_vendorsyncdlgresult; }
			set { m_vendorsyncdlgresult = value; }
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Both checks run before InitializeComponent, so a null entry throws before any control is
		/// created.
		/// </summary>
		public VendorSyncDlg(tmpVendorEntry p_old_ve, tmpVendorEntry p_new_ve)
		{
			if (p_old_ve == null)
				throw new ArgumentNullException("p_old_ve");
			if (p_new_ve == null)
				throw new ArgumentNullException("p_new_ve");

			m_old_ve = p_old_ve;
			m_new_ve = p_new_ve;
			
			InitializeComponent();
		}
		#endregion

		#region Event handlers
		/// <summary>
		/// This only copies values into the boxes. Because the boxes are read-only, neither entry
		/// object is changed by the dialog.
		/// </summary>
		private void VendorSyncDlg_Load(object sender, EventArgs e)
		{
			this.txtBoxOldVendorILN.Text   = m_old_ve.ILN;
			this.txtBoxOldVendorNo.Text    = m_old_ve.VendorNumber;
			this.txtBoxOldClientNo.Text    = m_old_ve.ClientNumber;
			this.txtBoxOldConditionNo.Text = m_old_ve.ConditionNumber;

			this.txtBoxNewVendorILN.Text   = m_new_ve.ILN;
			this.txtBoxNewVendorNo.Text    = m_new_ve.VendorNumber;
			this.txtBoxNewClientNo.Text    = m_new_ve.ClientNumber;
			this.txtBoxNewConditionNo.Text = m_new_ve.ConditionNumber;
		}

		private void btnYes_Click(object sender, EventArgs e)
		{
			this.VendorSyncDlgResult = VendorSyncDlgResult.Yes;
			// Clearing DialogResult leaves the answer carried only by VendorSyncDlgResult.
			DialogResult             = DialogResult.None;
			this.Close();
		}

		private void btnYesToAll_Click(object sender, EventArgs e)
		{
			this.VendorSyncDlgResult = VendorSyncDlgResult.YesToAll;
			DialogResult             = DialogResult.None;
			this.Close();
		}

		private void btnNo_Click(object sender, EventArgs e)
		{
			// The No button maps to Skip, not to a separate No value.
			this.VendorSyncDlgResult = VendorSyncDlgResult.Skip;
			DialogResult             = DialogResult.None;
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.VendorSyncDlgResult = VendorSyncDlgResult.Cancel;
			// The designer gives btnCancel DialogResult.Cancel, which the button applies to the
			// form when clicked. This handler resets it to None like the other three.
			DialogResult             = DialogResult.None;
			this.Close();
		}
		#endregion

		#region Overrides
		/// <summary>
		/// The null check covers the case where the designer added nothing to components.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VendorSyncDlg));
			this.btnYes = new System.Windows.Forms.Button();
			this.btnYesToAll = new System.Windows.Forms.Button();
			this.btnNo = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.labelInfoText1 = new System.Windows.Forms.Label();
			this.txtBoxOldConditionNo = new System.Windows.Forms.TextBox();
			this.txtBoxOldClientNo = new System.Windows.Forms.TextBox();
			this.txtBoxOldVendorNo = new System.Windows.Forms.TextBox();
			this.txtBoxOldVendorILN = new System.Windows.Forms.TextBox();
			this.labelVendorILN = new System.Windows.Forms.Label();
			this.labelVendorNo = new System.Windows.Forms.Label();
			this.labelClientNo = new System.Windows.Forms.Label();
			this.labelConditionNo = new System.Windows.Forms.Label();
			this.txtBoxNewVendorILN = new System.Windows.Forms.TextBox();
			this.txtBoxNewVendorNo = new System.Windows.Forms.TextBox();
			this.txtBoxNewClientNo = new System.Windows.Forms.TextBox();
			this.txtBoxNewConditionNo = new System.Windows.Forms.TextBox();
			this.labelOldEntry = new System.Windows.Forms.Label();
			this.labelNewEntry = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.pictBoxCondNo = new System.Windows.Forms.PictureBox();
			this.pictBoxClientNo = new System.Windows.Forms.PictureBox();
			this.pictBoxVendorNo = new System.Windows.Forms.PictureBox();
			this.pictBoxVendorILN = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictBoxCondNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictBoxClientNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictBoxVendorNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictBoxVendorILN)).BeginInit();
			this.SuspendLayout();
			// 
			// btnYes
			// 
			resources.ApplyResources(this.btnYes, "btnYes");
			this.btnYes.Name = "btnYes";
			this.btnYes.UseVisualStyleBackColor = true;
			this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
			// 
			// btnYesToAll
			// 
			resources.ApplyResources(this.btnYesToAll, "btnYesToAll");
			this.btnYesToAll.Name = "btnYesToAll";
			this.btnYesToAll.UseVisualStyleBackColor = true;
			this.btnYesToAll.Click += new System.EventHandler(this.btnYesToAll_Click);
			// 
			// btnNo
			// 
			resources.ApplyResources(this.btnNo, "btnNo");
			this.btnNo.Name = "btnNo";
			this.btnNo.UseVisualStyleBackColor = true;
			this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Image = global::RenraDex.Properties.Resources.question32x32;
			this.pictureBox1.InitialImage = global::RenraDex.Properties.Resources.question32x32;
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// labelInfoText1
			// 
			resources.ApplyResources(this.labelInfoText1, "labelInfoText1");
			this.labelInfoText1.AutoEllipsis = true;
			this.labelInfoText1.Name = "labelInfoText1";
			// 
			// txtBoxOldConditionNo
			// 
			this.txtBoxOldConditionNo.BackColor = System.Drawing.SystemColors.Window;
			this.txtBoxOldConditionNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtBoxOldConditionNo, "txtBoxOldConditionNo");
			this.txtBoxOldConditionNo.Name = "txtBoxOldConditionNo";
			this.txtBoxOldConditionNo.ReadOnly = true;
			// 
			// txtBoxOldClientNo
			// 
			this.txtBoxOldClientNo.BackColor = System.Drawing.SystemColors.Window;
			this.txtBoxOldClientNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtBoxOldClientNo, "txtBoxOldClientNo");
			this.txtBoxOldClientNo.Name = "txtBoxOldClientNo";
			this.txtBoxOldClientNo.ReadOnly = true;
			// 
			// txtBoxOldVendorNo
			// 
			this.txtBoxOldVendorNo.BackColor = System.Drawing.SystemColors.Window;
			this.txtBoxOldVendorNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtBoxOldVendorNo, "txtBoxOldVendorNo");
			this.txtBoxOldVendorNo.Name = "txtBoxOldVendorNo";
			this.txtBoxOldVendorNo.ReadOnly = true;
			// 
			// txtBoxOldVendorILN
			// 
			this.txtBoxOldVendorILN.BackColor = System.Drawing.SystemColors.Window;
			this.txtBoxOldVendorILN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtBoxOldVendorILN, "txtBoxOldVendorILN");
			this.txtBoxOldVendorILN.Name = "txtBoxOldVendorILN";
			this.txtBoxOldVendorILN.ReadOnly = true;
			// 
			// labelVendorILN
			// 
			resources.ApplyResources(this.labelVendorILN, "labelVendorILN");
			this.labelVendorILN.Name = "labelVendorILN";
			// 
			// labelVendorNo
			// 
			resources.ApplyResources(this.labelVendorNo, "labelVendorNo");
			this.labelVendorNo.Name = "labelVendorNo";
			// 
			// labelClientNo
			// 
			resources.ApplyResources(this.labelClientNo, "labelClientNo");
			this.labelClientNo.Name = "labelClientNo";
			// 
			// labelConditionNo
			// 
			resources.ApplyResources(this.labelConditionNo, "labelConditionNo");
			this.labelConditionNo.Name = "labelConditionNo";
			// 
			// txtBoxNewVendorILN
			// 
			this.txtBoxNewVendorILN.BackColor = System.Drawing.SystemColors.Window;
			this.txtBoxNewVendorILN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtBoxNewVendorILN, "txtBoxNewVendorILN");
			this.txtBoxNewVendorILN.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.txtBoxNewVendorILN.Name = "txtBoxNewVendorILN";
			this.txtBoxNewVendorILN.ReadOnly = true;
			// 
			// txtBoxNewVendorNo
			// 
			this.txtBoxNewVendorNo.BackColor = System.Drawing.SystemColors.Window;
			this.txtBoxNewVendorNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtBoxNewVendorNo, "txtBoxNewVendorNo");
			this.txtBoxNewVendorNo.Name = "txtBoxNewVendorNo";
			this.txtBoxNewVendorNo.ReadOnly = true;
			// 
			// txtBoxNewClientNo
			// 
			this.txtBoxNewClientNo.BackColor = System.Drawing.SystemColors.Window;
			this.txtBoxNewClientNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtBoxNewClientNo, "txtBoxNewClientNo");
			this.txtBoxNewClientNo.Name = "txtBoxNewClientNo";
			this.txtBoxNewClientNo.ReadOnly = true;
			// 
			// txtBoxNewConditionNo
			// 
			this.txtBoxNewConditionNo.BackColor = System.Drawing.SystemColors.Window;
			this.txtBoxNewConditionNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtBoxNewConditionNo, "txtBoxNewConditionNo");
			this.txtBoxNewConditionNo.Name = "txtBoxNewConditionNo";
			this.txtBoxNewConditionNo.ReadOnly = true;
			// 
			// labelOldEntry
			// 
			resources.ApplyResources(this.labelOldEntry, "labelOldEntry");
			this.labelOldEntry.Name = "labelOldEntry";
			// 
			// labelNewEntry
			// 
			resources.ApplyResources(this.labelNewEntry, "labelNewEntry");
			this.labelNewEntry.Name = "labelNewEntry";
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.pictBoxCondNo);
			this.groupBox1.Controls.Add(this.pictBoxClientNo);
			this.groupBox1.Controls.Add(this.pictBoxVendorNo);
			this.groupBox1.Controls.Add(this.pictBoxVendorILN);
			this.groupBox1.Controls.Add(this.labelOldEntry);
			this.groupBox1.Controls.Add(this.txtBoxOldConditionNo);
			this.groupBox1.Controls.Add(this.labelConditionNo);
			this.groupBox1.Controls.Add(this.txtBoxOldClientNo);
			this.groupBox1.Controls.Add(this.labelNewEntry);
			this.groupBox1.Controls.Add(this.txtBoxOldVendorNo);
			this.groupBox1.Controls.Add(this.labelClientNo);
			this.groupBox1.Controls.Add(this.txtBoxNewConditionNo);
			this.groupBox1.Controls.Add(this.txtBoxNewVendorILN);
			this.groupBox1.Controls.Add(this.txtBoxOldVendorILN);
			this.groupBox1.Controls.Add(this.labelVendorNo);
			this.groupBox1.Controls.Add(this.txtBoxNewClientNo);
			this.groupBox1.Controls.Add(this.txtBoxNewVendorNo);
			this.groupBox1.Controls.Add(this.labelVendorILN);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// pictBoxCondNo
			// 
			resources.ApplyResources(this.pictBoxCondNo, "pictBoxCondNo");
			this.pictBoxCondNo.Name = "pictBoxCondNo";
			this.pictBoxCondNo.TabStop = false;
			// 
			// pictBoxClientNo
			// 
			resources.ApplyResources(this.pictBoxClientNo, "pictBoxClientNo");
			this.pictBoxClientNo.Name = "pictBoxClientNo";
			this.pictBoxClientNo.TabStop = false;
			// 
			// pictBoxVendorNo
			// 
			resources.ApplyResources(this.pictBoxVendorNo, "pictBoxVendorNo");
			this.pictBoxVendorNo.Name = "pictBoxVendorNo";
			this.pictBoxVendorNo.TabStop = false;
			// 
			// pictBoxVendorILN
			// 
			resources.ApplyResources(this.pictBoxVendorILN, "pictBoxVendorILN");
			this.pictBoxVendorILN.Name = "pictBoxVendorILN";
			this.pictBoxVendorILN.TabStop = false;
			// 
			// VendorSyncDlg
			// 
			this.AcceptButton = this.btnNo;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnNo);
			this.Controls.Add(this.btnYesToAll);
			this.Controls.Add(this.btnYes);
			this.Controls.Add(this.labelInfoText1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "VendorSyncDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.VendorSyncDlg_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictBoxCondNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictBoxClientNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictBoxVendorNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictBoxVendorILN)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The designer makes btnNo the AcceptButton, so Enter answers Skip, and btnCancel the
		/// CancelButton, so Escape answers Cancel.
		/// </summary>
		private System.Windows.Forms.Button btnYes;
		private System.Windows.Forms.Button btnYesToAll;
		private System.Windows.Forms.Button btnNo;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label labelInfoText1;
		private System.Windows.Forms.TextBox txtBoxOldVendorILN;
		private System.Windows.Forms.TextBox txtBoxOldVendorNo;
		private System.Windows.Forms.TextBox txtBoxOldClientNo;
		private System.Windows.Forms.TextBox txtBoxOldConditionNo;
		private System.Windows.Forms.Label labelVendorILN;
		private System.Windows.Forms.Label labelClientNo;
		private System.Windows.Forms.Label labelVendorNo;
		/// <summary>
		/// Only this one of the new-entry boxes is given a red foreground in the designer.
		/// </summary>
		private System.Windows.Forms.TextBox txtBoxNewVendorILN;
		private System.Windows.Forms.TextBox txtBoxNewVendorNo;
		private System.Windows.Forms.TextBox txtBoxNewClientNo;
		private System.Windows.Forms.TextBox txtBoxNewConditionNo;
		private System.Windows.Forms.Label labelConditionNo;
		private System.Windows.Forms.Label labelNewEntry;
		private System.Windows.Forms.Label labelOldEntry;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.PictureBox pictBoxVendorILN;
		private System.Windows.Forms.PictureBox pictBoxCondNo;
		private System.Windows.Forms.PictureBox pictBoxClientNo;
		private System.Windows.Forms.PictureBox pictBoxVendorNo;
	}
}
