using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RALVOTIAServer;
using RenraDex.OexOrders.ProjectData;
using RenraDex.OexOrders.ProjectData.VendorDB;
using RenraDex.Properties;
using EAICOM;

namespace RenraDex.Dialogs.UserControls
{
	internal partial class VendorsMask : UserControl
	{
		// private
		private RALVOTIAServer.Application m_serverapp = null;
		/// <summary>
		/// The key is the ManID and the value is an empty tmpVendorEntry for it. It is null until
		/// Initialize runs.
		/// </summary>
		private Hashtable m_requiredmanids = null;

		// list view
		private const string c_GRPKEY_NEW = "new";
		/// <summary>
		/// The group keys are passed to ListView.Groups.Add, and iDetermineGroupMembership picks
		/// among them.
		/// </summary>
		private const string c_GRPKEY_INCOMPLETE = "incomplete";
		private const string c_GRPKEY_COMPLETE = "complete";

		/// <summary>
		/// These are sub-item names, not column header names.
		/// </summary>
		private const string c_COLKEY_MANNAME = "ManName";
		private const string c_COLKEY_VENDORILN = "VendorILN";
		private const string c_COLKEY_CONDNO = "CondNo";
		private const string c_COLKEY_CLIENTNO = "ClientNo";
		private const string c_COLKEY_VENDORNO = "VendorNo";

		// Constructor
		public VendorsMask()
		{
			System.Windows.Forms.Application.EnableVisualStyles();
			InitializeComponent();

			// init
			m_serverapp = null;
			m_requiredmanids = null;

			// no selection -> disable edit/remove button
			btnEdit.Enabled = false;
			btnRemove.Enabled = false;
			btnSyncSelected.Enabled = false;

			// init list view groups
			listView.Groups.Clear();
			listView.Groups.Add(c_GRPKEY_NEW, "New entries");
			listView.Groups.Add(c_GRPKEY_INCOMPLETE, "Incomplete entries");
			listView.Groups.Add(c_GRPKEY_COMPLETE, "Complete entries");

			iLocalizeLabels();
		}

		private void iLocalizeLabels()
		{
			listView.Groups[c_GRPKEY_NEW].Header = Properties.Resources.VendorsMask_lvgrpNew;
			listView.Groups[c_GRPKEY_INCOMPLETE].Header = Properties.Resources.VendorsMask_lvgrpIncomplete;
			listView.Groups[c_GRPKEY_COMPLETE].Header = Properties.Resources.VendorsMask_lvgrpComplete;
		}


		//-----------------------------------------------------------------------
		#region public methods
		public void Initialize(RALVOTIAServer.Application p_serverapp, string[] p_requiredmanids)
		{
			if (p_serverapp == null)
				throw new ArgumentNullException("p_serverapp");

			m_serverapp = p_serverapp;
			m_requiredmanids = iConvertManIds(p_requiredmanids);
		}

		/// <summary>
		/// Fills empty rows from the vendor db and highlights rows that differ from it. It shows an
		/// error and changes nothing if the db cannot be read.
		/// </summary>
		public void AutoSyncAndHighlightInconsistencies()
		{
			List<tmpVendorEntry> list_update;
			List<tmpVendorEntry> list_colorize;

			// create lists
			tmpVendorEntry[] vendorlist = GetVendorEntries();
			list_update = new List<tmpVendorEntry>();
			list_colorize = new List<tmpVendorEntry>();

			tmpVendorEntry ventrydb;
			string msg;
			try
			{
				using (IVendorDB vendordb = new VendorDB_XMLFile(null))
				{
					vendordb.Open();

					// now retrieve entries from vendor db and
					//  1. replace empty entries
					//  2. colorize entries that are unequal
					foreach (tmpVendorEntry ventry in vendorlist)
					{
						ventrydb = vendordb.GetDataSet(ventry.ManID);
						// Entries missing from the vendor db are left alone. Empty rows go to the
						// update list and filled rows that differ go to the colorize list, so the
						// two lists never share an entry.
						iCategorizeVendorEntries(ventry, ventrydb, list_update, list_colorize);
					}

					vendordb.Close();
				}
			}
			catch (Exception)
			{
				msg = Properties.Resources.Generic_ErrMsgVendorDBNotLoaded;
				PrirolioMsgBox.Error(m_serverapp, msg);
				return; // error
			}

			// colorize inconsistent entries
			MergeVendorEntries(list_colorize.ToArray(), true);

			// do auto sync from vendor db
			MergeVendorEntries(list_update.ToArray(), false);
		}
		#endregion public methods


		//-----------------------------------------------------------------------
		#region event handlers
		private void btnSyncAll_Click(object sender, EventArgs e)
		{
			// sync all entries with vendor db, asking for each one
			iSyncWithVendorDB(false, false);
		}
		private void btnSyncSelected_Click(object sender, EventArgs e)
		{
			// sync with vendor db
			string msg;
			MBButton mbutton;
			bool onlyselected;

			if (listView.SelectedItems.Count != 0)
			{
				onlyselected = true;
			}
			else
			{
				// nothing selected: wanna do a sync with all instead?
				// -> inform user of that
				msg = Properties.Resources.VendorsMask_QuestSyncAllEntriesInstead;
				// Sync is only offered for all entries after the user confirms. Any answer other
				// than yes cancels.
				mbutton = PrirolioMsgBox.Question_YesNo(m_serverapp, msg, false, false);
				if (MBButton.Yes != mbutton)
					return;
				onlyselected = false;
			}

			// A silent sync shows no per-entry question and no summary. It only updates
			// rows whose ManID already exists (only selected rows when onlyselected is
			// true), and it never adds rows.
			iSyncWithVendorDB(onlyselected, true);
		}
		private void btnAdd_Click(object sender, EventArgs e)
		{
			VendorInputDlg dlg = new VendorInputDlg(m_serverapp, null);
			if (DialogResult.OK == dlg.ShowDialog())
			{
				iInsertLine(dlg.ResultingVendor, null, false, false);
			}
		}
		private void btnEdit_Click(object sender, EventArgs e)
		{
			// Exactly 1 item must be selected
			if (1 == listView.SelectedItems.Count)
			{
				// get item
				ListViewItem lvi = listView.SelectedItems[0];

				// get vendorentry from listviewitem
				tmpVendorEntry ventry = iGetFromListViewItem(lvi);

				// call editor dialog
				VendorInputDlg dlg = new VendorInputDlg(m_serverapp, ventry);
				if (DialogResult.OK == dlg.ShowDialog())
				{
					// The edit path overwrites without asking, while the Add path asks before
					// overwriting an existing ManID.
					iInsertLine(dlg.ResultingVendor, null, false, true);
				}
			}
			else
			{
				string msg = Properties.Resources.VendorsMask_ErrMsgSelectOnlyEntryToEdit;
				PrirolioMsgBox.Error(m_serverapp, msg);
			}
		}
		private void btnRemove_Click(object sender, EventArgs e)
		{
			// allow multiple selection
			if (0 != listView.SelectedItems.Count)
			{
				// get items
				ListViewItem[] selected = new ListViewItem[listView.SelectedItems.Count];
				// The selection is copied first because removing items changes SelectedItems while
				// the loop runs.
				listView.SelectedItems.CopyTo(selected, 0);
				ListViewItem lvi;
				for (int i = 0; i < selected.Length; i++)
				{
					lvi = selected[i];
					iRemoveLine(lvi, false);
				}
			}
			else
			{
				string msg = Properties.Resources.VendorsMask_ErrMsgNoEntriesSelected;
				PrirolioMsgBox.Error(m_serverapp, msg);
			}
		}
		private void listView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			ListView lv = (ListView)sender;
			// enable sync button if at least one is selected 
			btnSyncSelected.Enabled = (0 != lv.SelectedItems.Count);
			// enable edit button if exactly one is selected
			btnEdit.Enabled = (1 == lv.SelectedItems.Count);
			// enable remove button if at least one is selected
			// and listviewitem is not from required list
			bool isreqrd = e.IsSelected ? m_requiredmanids.ContainsKey(e.Item.Name) : false;
			btnRemove.Enabled = ((0 != lv.SelectedItems.Count) && !isreqrd);
		}
		private void listView_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			ListViewItem lvi = listView.GetItemAt(e.X, e.Y);
			if (null != lvi)
			{
				btnEdit.PerformClick();
			}
		}
		#endregion event handlers


		#region private methods
		internal tmpVendorEntry[] GetVendorEntries()
		{
			// retrieve all entries from list view
			// convert them to list
			int LVcnt = listView.Items.Count;
			List<tmpVendorEntry> res = new List<tmpVendorEntry>(LVcnt);
			tmpVendorEntry vendorentry;

			// get current man ids and their corresponding vendor data
			// and populate corresponding listviews
			ListViewItem lvitem;
			for (int i = 0; i < LVcnt; i++)
			{
				lvitem = listView.Items[i];
				vendorentry = iGetFromListViewItem(lvitem);
				// Rows whose text is not a valid ManID are skipped, so the result can be shorter
				// than the row count.
				if (null != vendorentry)
				{
					res.Add(vendorentry);
				}
			}

			// return results
			return res.ToArray();
		}

		internal void MergeVendorEntries(tmpVendorEntry[] p_ventries, bool p_highlight)
		{
			// set items, don't reset, highlight when p_highlight == true
			iSetVendorEntries(p_ventries, false, p_highlight);
		}

		internal void SetVendorEntries(tmpVendorEntry[] p_ventries, bool p_highlight)
		{
			// set items, reset, highlight when p_highlight == true
			iSetVendorEntries(p_ventries, true, p_highlight);
		}

		// insert entries, optionally highlighted
		private void iSetVendorEntries(tmpVendorEntry[] p_ventries, bool p_reset, bool p_highlight)
		{
			// A reset first re-adds every required ManID as an empty entry. Given entries with the
			// same ManID then overwrite those rows without asking. For example, required {A} and
			// entries [B] give rows A (new group) and B.
			if (p_reset) iResetListView(true);
			if (p_ventries != null)
			{
				tmpVendorEntry ventry;
				for (int i = 0; i < p_ventries.Length; i++)
				{
					ventry = p_ventries[i];
					if (null != ventry)
					{
						// don't ask
						iInsertLine(ventry, null, p_highlight, true);
					}
				}
			}
		}

		private tmpVendorEntry iGetFromListViewItem(ListViewItem p_lvi)
		{
			tmpVendorEntry res = null;

			// check input
			if (p_lvi != null)
			{
				// get subitems list
				string manid = p_lvi.Text;
				if (tmpVendorEntry.IsValidManId(manid))
				{
					ListViewItem.ListViewSubItemCollection collSI = p_lvi.SubItems;
					res = new tmpVendorEntry(manid);
					res.ILN = collSI[c_COLKEY_VENDORILN].Text;
					res.VendorNumber = collSI[c_COLKEY_VENDORNO].Text;
					res.ClientNumber = collSI[c_COLKEY_CLIENTNO].Text;
					res.ConditionNumber = collSI[c_COLKEY_CONDNO].Text;
				}
			}

			// return result
			return res;
		}

		private void iInsertLine(tmpVendorEntry p_ventry, string p_manname,
			bool p_highlight, bool p_nowarnmsg)
		{
			// check input
			if (null == p_ventry) { return; }

			// determine group
			string groupkey = iDetermineGroupMembership(p_ventry);

			// if manname is null or empty -> resolve manname
			string manname;
			if (!string.IsNullOrEmpty(p_manname)) manname = p_manname;
			else manname = tmpVendorEntry.ResolveToManName(m_serverapp.PackageManager, p_ventry.ManID, true);

			// check if we already have that manid stored
			ListViewItem lvi = iGetListViewItemByCaseSensitiveKey(p_ventry.ManID, false);

			// if it exists then update else create a new ListViewItem
			if (null != lvi)
			{
				if (!p_nowarnmsg)
				{
					// ask to overwrite
					string msg = Properties.Resources.VendorsMask_OverwriteExistingEntry;
					msg = string.Format(msg, p_ventry.ManID);
					MBButton mbutton = PrirolioMsgBox.Question_YesNo(m_serverapp, msg, false, false);
					if (MBButton.Yes != mbutton)
						return;
				}

				lvi.ForeColor = p_highlight ? Color.Red : Color.Black;
				lvi.Group = listView.Groups[groupkey];
				lvi.SubItems[c_COLKEY_MANNAME].Text = manname;
				lvi.SubItems[c_COLKEY_VENDORILN].Text = p_ventry.ILN;
				lvi.SubItems[c_COLKEY_VENDORNO].Text = p_ventry.VendorNumber;
				lvi.SubItems[c_COLKEY_CLIENTNO].Text = p_ventry.ClientNumber;
				lvi.SubItems[c_COLKEY_CONDNO].Text = p_ventry.ConditionNumber;
			}
			else
			{
				lvi = new ListViewItem(p_ventry.ManID);
				// The Name is the lookup key. iGetListViewItemByCaseSensitiveKey matches on Name,
				// and the required-entry checks test Name. Without it every insert would add a
				// duplicate row, and required rows could be removed.
				lvi.Name = lvi.Text;
				lvi.Group = listView.Groups[groupkey];
				lvi.ForeColor = p_highlight ? Color.Red : Color.Black;
				// Sub-items are added in the same order as the designer columns (ManName, ILN,
				// VendorNo, ClientNo, CondNo), so each value lands under its header. Their names
				// must match the c_COLKEY constants because reads and updates index SubItems by
				// name.
				iInsNewListViewSubItem(lvi, manname, c_COLKEY_MANNAME);
				iInsNewListViewSubItem(lvi, p_ventry.ILN, c_COLKEY_VENDORILN);
				iInsNewListViewSubItem(lvi, p_ventry.VendorNumber, c_COLKEY_VENDORNO);
				iInsNewListViewSubItem(lvi, p_ventry.ClientNumber, c_COLKEY_CLIENTNO);
				iInsNewListViewSubItem(lvi, p_ventry.ConditionNumber, c_COLKEY_CONDNO);
				listView.Items.Add(lvi);
			}

			// fix up order
			listView.BeginUpdate();
			listView.Sort();
			listView.EndUpdate();

			// update the form
			this.Refresh();
			// DoEvents lets queued UI events, such as clicks, run here while a caller's loop is
			// still iterating over entries.
			System.Windows.Forms.Application.DoEvents();
		}

		private void iInsNewListViewSubItem(ListViewItem p_lvi, string p_sitext, string p_siname)
		{
			ListViewItem.ListViewSubItem si = new ListViewItem.ListViewSubItem(p_lvi, p_sitext);
			si.Name = p_siname;
			p_lvi.SubItems.Add(si);
		}

		private void iRemoveLine(ListViewItem p_lvi, bool p_silent)
		{
			MBButton mbutton;
			string msg;

			// if listviewitem is member of required list of manids
			// -> error, this entry can't be removed
			string manid = p_lvi.Name;
			if (m_requiredmanids.ContainsKey(manid))
			{
				msg = Properties.Resources.VendorsMask_ErrMsgRemoveIsForbidden;
				msg = string.Format(msg, manid);
				PrirolioMsgBox.Error(m_serverapp, msg);
				return;
			}

			// ask to remove
			if (!p_silent)
			{
				msg = Properties.Resources.VendorsMask_QuestRemoveEntry;
				msg = string.Format(msg, manid);
				mbutton = PrirolioMsgBox.Question_YesNo(m_serverapp, msg, false, false);
				if (MBButton.Yes != mbutton)
					return;
			}
			p_lvi.Remove();
			System.Windows.Forms.Application.DoEvents();
		}

		// resets the list view ready for new entries
		private void iResetListView(bool p_reinitialize)
		{
			// clear list
			listView.Items.Clear();

			// decide whether we are to reinitialize all required entries or clear the list entirely
			if (p_reinitialize && m_requiredmanids != null)
			{
				// add all required manids as new entry w/o the given data
				tmpVendorEntry ventry;
				foreach (DictionaryEntry de in m_requiredmanids)
				{
					ventry = de.Value as tmpVendorEntry;
					if (null != ventry)
					{
						// don't ask
						iInsertLine(ventry, null, false, true);
					}
				}
			}
		}

		// syncs the entries with the vendor db and writes the synced rows back to it
		private void iSyncWithVendorDB(bool p_onlyselected, bool p_silent)
		{
			tmpVendorEntry[] dbentries;
			bool dbread;
			string msg;

			// try to access vendor db
			// if fails -> error msg
			//  if ok -> sync with req'd entries
			try
			{
				using (IVendorDB vendordb = new VendorDB_XMLFile(null))
				{
					dbread = vendordb.Open();
					dbentries = vendordb.GetAllDataSets();
					// a cancelled sync leaves the vendor db as it is
					if (!iSyncWith(dbentries, p_onlyselected, p_silent))
						return;
					vendordb.Close();
				}
			}
			catch (Exception)
			{
				msg = Properties.Resources.Generic_ErrMsgVendorDBNotLoaded;
				PrirolioMsgBox.Error(m_serverapp, msg);
				return;
			}
			iStoreInVendorDB(dbentries, dbread, p_onlyselected);
		}

		// writes the vendor db's entries with the synced rows (a row kept against the vendor db
		// included) back to the vendor db, so that they are there in the next run
		private void iStoreInVendorDB(tmpVendorEntry[] p_dbentries, bool p_dbread, bool p_onlyselected)
		{
			string dbpath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
				+ OexOrders.CONSTANTS.VENDORDB_DIRNAME + "\\" + OexOrders.CONSTANTS.VENDORDB_FILENAME;
			// a vendor db that exists but can't be read is not overwritten
			if (!p_dbread && System.IO.File.Exists(dbpath))
			{
				PrirolioMsgBox.Error(m_serverapp, Properties.Resources.Generic_ErrMsgVendorDBNotLoaded);
				return;
			}
			tmpVendors vendors = new tmpVendors();
			vendors.Add(p_dbentries, true);
			foreach (ListViewItem lvi in (p_onlyselected ? (IList)listView.SelectedItems : listView.Items))
			{
				vendors.Add(iGetFromListViewItem(lvi), true);
			}
			if (!new tmpVendorDB().Store(vendors))
			{
				PrirolioMsgBox.Error(m_serverapp, Properties.Resources.Generic_ErrMsgVendorDBNotLoaded);
			}
		}

		// returns whether the given vendor entry applies to p_ventry; p_cancel tells whether the
		// user cancelled the whole sync
		private bool iSyncWith(tmpVendorEntry p_ventry, bool p_onlyselected, bool p_silent,
			out bool p_yestoall, out bool p_cancel)
		{
			ListViewItem lvi;     // current item
			bool done;            // flag indicating whether we changed the entry

			// init
			done = false;
			p_yestoall = p_silent; // default, gets overwritten on silent = false
			p_cancel = false;

			if (p_ventry != null)
			{
				// does manid exist?
				lvi = iGetListViewItemByCaseSensitiveKey(p_ventry.ManID, p_onlyselected);
				if (null != lvi)
				{
					// if silent don't ask, else ask whether to sync or not
					if (!p_silent)
					{
						// show the entry in the list beside the one from the vendor db
						VendorSyncDlg dlg = new VendorSyncDlg(iGetFromListViewItem(lvi), p_ventry);
						dlg.ShowDialog();
						VendorSyncDlgResult result = dlg.VendorSyncDlgResult;

						// skip keeps the row and the sync goes on, cancel ends the whole sync
						p_cancel = (VendorSyncDlgResult.Cancel == result);
						if (VendorSyncDlgResult.Skip <= result)
							return done;

						// user flag
						p_yestoall = (VendorSyncDlgResult.YesToAll == result);
					}
					else
					{
						p_yestoall = true;
					}

					iInsertLine(p_ventry, null, false, true); // don't ask, don't highlight
					done = true;
				}
			}
			// return whether we changed
			return done;
		}

		// sync with all items in list; returns false when the user cancelled the sync
		private bool iSyncWith(tmpVendorEntry[] p_ventries, bool p_onlyselected, bool p_silent)
		{
			tmpVendorEntry ventry;
			bool cancel;
			int syncedcount = 0;
			string msg;
			bool yestoall = p_silent; // default, gets overwritten on silent = false.

			if (p_ventries != null)
			{
				// ytoallinner carries the user's answer from one entry to the next. Once "always
				// yes" is picked, later entries get p_silent true and are synced without asking.
				// For example, with entries A, B and C, choosing "always yes" on A syncs B and C
				// silently.
				bool ytoallinner = yestoall;
				// loop over all ventries and sync with them
				for (int i = 0; i < p_ventries.Length; i++)
				{
					ventry = p_ventries[i];
					if (null != ventry)
					{
						yestoall = ytoallinner;
						if (iSyncWith(ventry, p_onlyselected, yestoall, out ytoallinner, out cancel))
						{
							syncedcount++;
						}
						if (cancel)
							return false;
					}
				}
			}

			// notify user that we're done
			if (!p_silent)
			{
				if (1 == syncedcount)
				{
					msg = Properties.Resources.VendorsMask_infoMsgSyncFinished_Singular;
				}
				else
				{
					msg = Properties.Resources.VendorsMask_infoMsgSyncFinished_Plural;
				}
				msg = string.Format(msg, syncedcount.ToString());
				PrirolioMsgBox.Information(m_serverapp, msg);
			}
			return true;
		}

		// return listviewitem by key
		private ListViewItem iGetListViewItemByCaseSensitiveKey(string p_key, bool p_onlyselected)
		{
			// this fct is slow
			ListView.ListViewItemCollection collLVI;
			ListView.SelectedListViewItemCollection collSelectedLVI;

			ListViewItem lvi = null;
			if (null != p_key)
			{
				// depending on whether we only want to use selected items or all items
				// in listview, run throuh items and compare case sensitive keys, return first match

				int cnt;
				if (!p_onlyselected)
				{
					// This is a linear scan that returns the first exact, case-sensitive match on
					// Name.
					collLVI = listView.Items;
					for (cnt = 0; cnt < collLVI.Count; cnt++)
					{
						if (collLVI[cnt].Name == p_key)
						{
							lvi = collLVI[cnt];
							break;
						}
					}
				}
				else
				{
					collSelectedLVI = listView.SelectedItems;
					for (cnt = 0; cnt < collSelectedLVI.Count; cnt++)
					{
						if (collSelectedLVI[cnt].Name == p_key)
						{
							lvi = collSelectedLVI[cnt];
							break;
						}
					}
				}
			}

			return lvi;
		}

		private string iDetermineGroupMembership(tmpVendorEntry p_ventry)
		{
			string res;
			IntegrityState intstate = p_ventry.GetIntegrityState();
			switch (intstate)
			{
				case IntegrityState.Empty:
					res = c_GRPKEY_NEW;
					break;
				case IntegrityState.Complete:
					res = c_GRPKEY_COMPLETE;
					break;
				// Unknown integrity states are grouped as incomplete.
				default:
				case IntegrityState.Incomplete:
					res = c_GRPKEY_INCOMPLETE;
					break;
			}
			return res;
		}
		#region converters
		private Hashtable iConvertManIds(string[] p_manids)
		{
			Hashtable res = new Hashtable();

			// convert all valid manids
			if (p_manids != null)
			{
				string manid;
				for (int i = 0; i < p_manids.Length; i++)
				{
					manid = p_manids[i];
					if (tmpVendorEntry.IsValidManId(manid))
					{
						// String keys in a Hashtable are compared case-sensitively, so ManIDs
						// differing only in case become separate required entries. Duplicates
						// collapse into one.
						res[manid] = new tmpVendorEntry(manid);
					}
				}
			}

			return res;
		}
		#endregion converters

		private void iCategorizeVendorEntries(tmpVendorEntry p_ventry,
			tmpVendorEntry p_dbentry,
			List<tmpVendorEntry> p_update,
			List<tmpVendorEntry> p_colorize)
		{
			if (null == p_ventry) throw new ArgumentNullException("p_ventry");
			if (null != p_dbentry)
			{
				// if p_ventry is empty -> replace with vadapter value
				if (p_ventry.IsEmptyDataSet())
				{
					p_update.Add(p_dbentry);
				}
				else
				{
					// if we have a mismatch
					//  ->  highlight p_ventry
					IComparable<tmpVendorEntry> comparable = p_ventry;
					// Any nonzero result counts as a mismatch and marks the list entry for
					// highlighting.
					if (0 != comparable.CompareTo(p_dbentry))
					{
						p_colorize.Add(p_ventry);
					}
				}
			}
		}
		#endregion private methods
	} // EoC
}
