using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RenraDex.OexOrders.ProjectData;

namespace RenraDex.Dialogs.UserControls
{
    /// <summary>
    /// This user control encapsulates a ListView control, whose purpose is to display a column 
    /// separated view of the vendor entries, one per manufacturer. The status of each listed entry
    /// is determined by its attribute completion level - "new", "incomplete" or "complete" - and
    /// is reflected in the listing by way of its group.
    /// </summary>
    internal class VendorsMask2 : System.Windows.Forms.UserControl
    {
        private const string c_GRPKEY_NEW = "new";
        private const string c_GRPKEY_INCOMPLETE = "incomplete";
        private const string c_GRPKEY_COMPLETE = "complete";
        private const string c_COLKEY_MANNAME = "ManName";
        private const string c_COLKEY_VENDORILN = "VendorILN";
        private const string c_COLKEY_CONDNO = "CondNo";
        private const string c_COLKEY_CLIENTNO = "ClientNo";
        private const string c_COLKEY_VENDORNO = "VendorNo";
        private RALVOTIAServer.Application m_serverapp;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView listView;
        private System.Windows.Forms.ColumnHeader colManID;
        private System.Windows.Forms.ColumnHeader colManName;
        private System.Windows.Forms.ColumnHeader colVendorILN;
        private System.Windows.Forms.ColumnHeader colVendorNo;
        private System.Windows.Forms.ColumnHeader colClientNo;
        private System.Windows.Forms.ColumnHeader colConditionNo;

        /// <summary>
        /// Public constructor.
        /// </summary>
        public VendorsMask2()
        {
            InitializeComponent();
            this.listView.Groups.Add(c_GRPKEY_NEW, Properties.Resources.VendorsMask_lvgrpNew);
            this.listView.Groups.Add(c_GRPKEY_INCOMPLETE, Properties.Resources.VendorsMask_lvgrpIncomplete);
            this.listView.Groups.Add(c_GRPKEY_COMPLETE, Properties.Resources.VendorsMask_lvgrpComplete);
        }

        /// <summary>
        /// Initialization routine. Requires a serverapp and an event handler for double-click
        /// notifications.
        /// </summary>
        /// <param name="p_serverapp">RALVOTIAServer application reference</param>
        /// <param name="p_handler">delegate that handles double click notification</param>
        public void Initialize(RALVOTIAServer.Application p_serverapp, EventHandler p_handler)
        {
            if (p_serverapp == null)
            {
                throw new ArgumentNullException("p_serverapp");
            }

            m_serverapp = p_serverapp;

            if (p_handler != null)
            {
                // Each call adds the handler again, so calling Initialize twice runs it twice per
                // double click.
                listView.DoubleClick += p_handler;
            }
        }

        /// <summary>
        /// Inserts a vendorentry into the underlying listview. Function will determine group memberships
        /// and all that.
        /// 
        /// If p_manname is given, it is used in place of the manufacturer's name resolved from p_ventry.
        /// </summary>
        /// <param name="p_ventry">tmpVendorEntry instance to insert</param>
        /// <param name="p_manname">explicit manufacturer's name, or null/empty to resolve it</param>
        /// <param name="p_checked">not used</param>
        /// <param name="p_nowarnmsg">not used</param>
        public void InsertLine(tmpVendorEntry p_ventry, string p_manname, bool p_checked, bool p_nowarnmsg)
        {
            ListViewItem lvi;
            string grpkey = this.iDetermineGroupMembership(p_ventry);
            string manname;

            // An empty name is treated like null, and the name is resolved from the ManID.
            if (!string.IsNullOrEmpty(p_manname))
            {
                manname = p_manname; // use this explicit substitution name
            }
            else
            {
                // m_serverapp is set only by Initialize, so Initialize must be called before the
                // first InsertLine.
                manname = tmpVendorEntry.ResolveToManName(m_serverapp.PackageManager, p_ventry.ManID, true);
            }
            
            /*Determine if option 1) Add New item to listview or 2) the item currently exists
             * therefore overwrite item at key: ManID
             */
            if (this.listView.Items.ContainsKey(p_ventry.ManID))
            {
                lvi = this.listView.Items[p_ventry.ManID]; // get handle to existing item

                /*Overwrite existing entry at key ManID.
                 */
                lvi.Group = this.listView.Groups[grpkey];
                lvi.SubItems[c_COLKEY_MANNAME].Text = manname;
                lvi.SubItems[c_COLKEY_VENDORILN].Text = p_ventry.ILN;
                lvi.SubItems[c_COLKEY_VENDORNO].Text = p_ventry.VendorNumber;
                lvi.SubItems[c_COLKEY_CLIENTNO].Text = p_ventry.ClientNumber;
                lvi.SubItems[c_COLKEY_CONDNO].Text = p_ventry.ConditionNumber;
            }
            else
            {
                // (1) Create the new item to be inserted into the listview
                lvi = new ListViewItem(p_ventry.ManID);
                // Items.ContainsKey and Items[key] match on Name, so giving the row its ManID as
                // Name lets a later call with the same ManID update this row rather than add a
                // second one.
                lvi.Name = lvi.Text;

                // (2) Assign group membership in accordance with the current -grpkey- specification.
                lvi.Group = this.listView.Groups[grpkey];

                // (3) Insert cell attribute items.
                this.iInsNewListViewSubItem(lvi, manname, c_COLKEY_MANNAME);
                // Sub-items are displayed by position, not by name. This order must follow the
                // column order: name, ILN, vendor number, client number, condition number.
                this.iInsNewListViewSubItem(lvi, p_ventry.ILN, c_COLKEY_VENDORILN);
                this.iInsNewListViewSubItem(lvi, p_ventry.VendorNumber, c_COLKEY_VENDORNO);
                this.iInsNewListViewSubItem(lvi, p_ventry.ClientNumber, c_COLKEY_CLIENTNO);
                this.iInsNewListViewSubItem(lvi, p_ventry.ConditionNumber, c_COLKEY_CONDNO);

                // Finally, insert the newly created listview item into the listview control.             
                listView.Items.Add(lvi);
            }

            // Force the listview to redraw so the changes show up.
            this.listView.BeginUpdate();
            this.listView.EndUpdate();
            this.Refresh();
            // DoEvents runs queued window messages, user input included, before returning.
            // Handlers such as the double-click delegate can therefore run in the middle of an
            // InsertLine call.
            Application.DoEvents();
        }

        /// <summary>
        /// Supplement to insertline for the purpose of inserting sub-items into the listview.
        /// </summary>
        /// <param name="p_lvi">parent listview item</param>
        /// <param name="p_sitext">text that the subitem is to encapsulate</param>
        /// <param name="p_siname">name and key by which the subitem is known to the parent</param>
        private void iInsNewListViewSubItem(ListViewItem p_lvi, string p_sitext, string p_siname)
        {
            ListViewItem.ListViewSubItem lvsi = new ListViewItem.ListViewSubItem(p_lvi, p_sitext);
            // The name is the key that SubItems[...] uses in the update branch of InsertLine and
            // in GetSelectedEntry. A sub-item without it is not found there, and reading .Text
            // then throws.
            lvsi.Name = p_siname;
            p_lvi.SubItems.Add(lvsi);
        }

        /// <summary>
        /// Determines group "membership" of the parameter p_ventry. "Membership" is regarded as
        /// the bearing of the attribute completion level - new, incomplete or complete.
        /// </summary>
        /// <param name="p_ventry">attribute tmpVendorEntry to get grpkey from</param>
        /// <returns>string grpkey, which is either new, incomplete or complete.</returns>
        private string iDetermineGroupMembership(tmpVendorEntry p_ventry)
        {
            string grpkey;

            // Empty maps to "new" and Complete to "complete". Incomplete and any other state fall
            // into "incomplete".
            switch (p_ventry.GetIntegrityState())
            {
                case IntegrityState.Empty:
                    {
                        grpkey = c_GRPKEY_NEW;
                    } break;

                case IntegrityState.Complete:
                    {
                        grpkey = c_GRPKEY_COMPLETE;
                    } break;

                case IntegrityState.Incomplete:
                default:
                    {
                        grpkey = c_GRPKEY_INCOMPLETE;
                    } break;
            }

            return grpkey;
        }

        /// <summary>
        /// Get the currently selected item from the underlying listView and bundle it into
        /// a tmpVendorEntry and return, or return null if no valid item is selected.
        /// </summary>
        /// <returns>tmpVendorEntry containing all the relevant selected values from listview</returns>
        public tmpVendorEntry GetSelectedEntry()
        {
            tmpVendorEntry ventry = null; // return value
            
            if (listView.SelectedItems.Count!=0)
            {
                // MultiSelect is off, so index 0 is the only selected row.
                ListViewItem selected = listView.SelectedItems[0];

                // Determine the built-in text attribute of the selected item in the listview and determine
                // if it constitutes a valid manufacturer's id.
                string manid = selected.Text;
                // An invalid ManID returns null without any message, unlike the no-selection case.
                if (tmpVendorEntry.IsValidManId(manid))
                {
                    // Build up a new tmpVendorEntry to enclose the entries in question.
                    ventry = new tmpVendorEntry(manid);
                    // The manufacturer's name column is not copied back; only the ManID and the
                    // four numbers are.
                    ventry.ILN = selected.SubItems[c_COLKEY_VENDORILN].Text;
                    ventry.VendorNumber = selected.SubItems[c_COLKEY_VENDORNO].Text;
                    ventry.ClientNumber = selected.SubItems[c_COLKEY_CLIENTNO].Text;
                    ventry.ConditionNumber = selected.SubItems[c_COLKEY_CONDNO].Text;
                }
            }
            else
            {
                // Item not selected condition.
                PrirolioMsgBox.Information(m_serverapp, "No item selected.");
            }

            // The result is null when nothing is selected or when the ManID is invalid; callers
            // must check for it.
            return ventry;
        }
        
        protected override void Dispose( bool disposing )
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VendorsMask2));
            this.listView = new System.Windows.Forms.ListView();
            this.colManID = new System.Windows.Forms.ColumnHeader();
            this.colManName = new System.Windows.Forms.ColumnHeader();
            this.colVendorILN = new System.Windows.Forms.ColumnHeader();
            this.colVendorNo = new System.Windows.Forms.ColumnHeader();
            this.colClientNo = new System.Windows.Forms.ColumnHeader();
            this.colConditionNo = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.AccessibleDescription = null;
            this.listView.AccessibleName = null;
            resources.ApplyResources(this.listView, "listView");
            this.listView.BackgroundImage = null;
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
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
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listView.TileSize = new System.Drawing.Size(1, 1);
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // colManID
            // 
            resources.ApplyResources(this.colManID, "colManID");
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
            // VendorsMask2
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.listView);
            this.Font = null;
            this.Name = "VendorsMask2";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
