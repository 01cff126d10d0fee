using System.Windows.Forms;

namespace RenraDex.Dialogs.UserControls
{
	partial class VendorsMask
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
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(VendorsMask));
			this.colManID = new ColumnHeader();
			this.listView = new ListView();
			this.colManName = new ColumnHeader();
			this.colVendorILN = new ColumnHeader();
			this.colVendorNo = new ColumnHeader();
			this.colClientNo = new ColumnHeader();
			this.colConditionNo = new ColumnHeader();
			this.btnSyncAll = new Button();
			this.btnRemove = new Button();
			this.btnEdit = new Button();
			this.btnAdd = new Button();
			this.btnSyncSelected = new Button();
			this.SuspendLayout();
			// 
			// colManID
			// 
			resources.ApplyResources(this.colManID, "colManID");
			// 
			// listView
			// 
			this.listView.AccessibleDescription = null;
			this.listView.AccessibleName = null;
			resources.ApplyResources(this.listView, "listView");
			this.listView.BackgroundImage = null;
			this.listView.Columns.AddRange(new ColumnHeader[] {
			this.colManID,
			this.colManName,
			this.colVendorILN,
			this.colVendorNo,
			this.colClientNo,
			this.colConditionNo});
			this.listView.Font = null;
			this.listView.ForeColor = System.Drawing.SystemColors.WindowText;
			this.listView.FullRowSelect = true;
			this.listView.GridLines = true;
			this.listView.Groups.AddRange(new ListViewGroup[] {
			((ListViewGroup)(resources.GetObject("listView.Groups")))});
			this.listView.HideSelection = false;
			this.listView.Items.AddRange(new ListViewItem[] {
			((ListViewItem)(resources.GetObject("listView.Items")))});
			this.listView.Name = "listView";
			this.listView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listView.TileSize = new System.Drawing.Size(1, 1);
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView_MouseDoubleClick);
			this.listView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView_ItemSelectionChanged);
			// 
			// colManName
			// 
			resources.ApplyResources(this.colManName, "colManName");
			// 
			// colVendorILN
			// 
			resources.ApplyResources(this.colVendorILN, "colVendorILN");
			// 
			// colVendorNo
			// 
			resources.ApplyResources(this.colVendorNo, "colVendorNo");
			// 
			// colClientNo
			// 
			resources.ApplyResources(this.colClientNo, "colClientNo");
			// 
			// colConditionNo
			// 
			resources.ApplyResources(this.colConditionNo, "colConditionNo");
			// 
			// btnSyncAll
			// 
			this.btnSyncAll.AccessibleDescription = null;
			this.btnSyncAll.AccessibleName = null;
			resources.ApplyResources(this.btnSyncAll, "btnSyncAll");
			this.btnSyncAll.BackgroundImage = null;
			this.btnSyncAll.Font = null;
			this.btnSyncAll.Name = "btnSyncAll";
			this.btnSyncAll.UseVisualStyleBackColor = true;
			this.btnSyncAll.Click += new System.EventHandler(this.btnSyncAll_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.AccessibleDescription = null;
			this.btnRemove.AccessibleName = null;
			resources.ApplyResources(this.btnRemove, "btnRemove");
			this.btnRemove.BackgroundImage = null;
			this.btnRemove.Font = null;
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.AccessibleDescription = null;
			this.btnEdit.AccessibleName = null;
			resources.ApplyResources(this.btnEdit, "btnEdit");
			this.btnEdit.BackgroundImage = null;
			this.btnEdit.Font = null;
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.UseVisualStyleBackColor = true;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.AccessibleDescription = null;
			this.btnAdd.AccessibleName = null;
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.BackgroundImage = null;
			this.btnAdd.Font = null;
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnSyncSelected
			// 
			this.btnSyncSelected.AccessibleDescription = null;
			this.btnSyncSelected.AccessibleName = null;
			resources.ApplyResources(this.btnSyncSelected, "btnSyncSelected");
			this.btnSyncSelected.BackgroundImage = null;
			this.btnSyncSelected.Font = null;
			this.btnSyncSelected.Name = "btnSyncSelected";
			this.btnSyncSelected.UseVisualStyleBackColor = true;
			this.btnSyncSelected.Click += new System.EventHandler(this.btnSyncSelected_Click);
			// 
			// VendorsMask
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.btnSyncSelected);
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnSyncAll);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.listView);
			this.Font = null;
			this.Name = "VendorsMask";
			this.ResumeLayout(false);
		}
		
		#endregion
		private ColumnHeader colVendorILN;
		private ColumnHeader colManName;
		private ColumnHeader colClientNo;
		private ColumnHeader colConditionNo;
		private ColumnHeader colVendorNo;
		private Button btnRemove;
		private ListView listView;
		private Button btnSyncAll;
		private ColumnHeader colManID;
		private Button btnEdit;
		private Button btnAdd;
		private Button btnSyncSelected;
	}
}
