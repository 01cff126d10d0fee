/*
 * Edits one date entry that can be flagged for export and given either as a fixed date or as a
 * week and year. The check box enables the two radio buttons, whose Enabled and Checked handlers
 * then enable either the date picker or the week and year boxes. A picked date rewrites the week
 * and year boxes, and in weekly mode valid week or year edits write the matching date back into
 * the picker. GetData and SetData move this state to and from ProjectData.tmpDateEntry.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using RenraDex;
using RenraDex.OexOrders;
using ProjectData = RenraDex.OexOrders.ProjectData;
using Export = RenraDex.OexOrders.Export;

namespace RenraDex.Dialogs.UserControls
{
    internal partial class DateMask : UserControl
    {
        #region Constructors

        public DateMask()
        {
            InitializeComponent();
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Value is always read from the picker, even in weekly mode, because the week and year
        /// handlers have already written the derived date into it; DateFormat is Week only when the
        /// weekly button is checked.
        /// </summary>
        public ProjectData.tmpDateEntry GetData()
        {
            return new ProjectData.tmpDateEntry()
            {
                Export = this.chkBoxUseThisDate.Checked,
                Value = this.dateFixedDate.Value,
                DateFormat = this.rbtnDateWeekly.Checked ? ProjectData.tmpDateEntry.Format.Week : ProjectData.tmpDateEntry.Format.Fixed
            };
        }
        public void SetData(ProjectData.tmpDateEntry p_dentry)
        {
            if (p_dentry != null)
            {
                chkBoxUseThisDate.Checked = p_dentry.Export;
                // Fixed mode is forced before the date is assigned, so the week and year text
                // changes raised by the picker cannot write a week-derived date back over
                // p_dentry.Value; the stored mode is applied afterwards. A null entry leaves the
                // control unchanged.
                rbtnDateFixed.Checked = true;
                dateFixedDate.Value = p_dentry.Value;

                if (p_dentry.DateFormat == ProjectData.tmpDateEntry.Format.Week)
                    rbtnDateWeekly.Checked = true;
                else
                    rbtnDateFixed.Checked = true;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Changing the radio buttons' Enabled state raises their EnabledChanged handlers, which
        /// pass the state on to the date picker and the text boxes.
        /// </summary>
        private void chkBoxUseThisDate_CheckedChanged(object sender, EventArgs e)
        {
            bool check = ((CheckBox)sender).Checked;

            rbtnDateFixed.Enabled = check;
            rbtnDateWeekly.Enabled = check;
        }

        private void rbtnDateFixed_EnabledChanged(object sender, EventArgs e)
        {
            // When disabled, the dependent input is switched off whatever the selection; when
            // re-enabled, the checked-state handler restores it, so only the selected mode's input
            // becomes usable.
            if (!((RadioButton)sender).Enabled)
                dateFixedDate.Enabled = false;
            else
                rbtnDateFixed_CheckedChanged(sender, e);
        }

        private void rbtnDateWeekly_EnabledChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Enabled)
            {
                txtBoxWeek.Enabled = false;
                txtBoxYear.Enabled = false;
            }
            else
                rbtnDateWeekly_CheckedChanged(sender, e);
        }

        private void rbtnDateFixed_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;

            dateFixedDate.Enabled = rb.Checked;
        }

        private void rbtnDateWeekly_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;

            txtBoxWeek.Enabled = rb.Checked;
            txtBoxYear.Enabled = rb.Checked;


        }

        private void dateFixedDate_ValueChanged(object sender, EventArgs e)
        {
            int week;
            int year;

            Export.Helper.GetIsoWeek(((DateTimePicker)sender).Value, out week, out year);

            // Writing the text raises the boxes' TextChanged handlers; "0" prints the week
            // unpadded (e.g. 7) and "0000" pads the year to four digits.
            txtBoxWeek.Text = week.ToString("0");
            txtBoxYear.Text = year.ToString("0000");
        }

        private void txtBoxWeek_TextChanged(object sender, EventArgs e)
        {
            TextBox txtBox = (TextBox)sender;


            // An empty box is allowed while typing and changes nothing.
            if (string.IsNullOrEmpty(txtBox.Text))
                return;

            DateTime dt;
            int value;

            // Non-numeric input such as "1x" is reverted with Undo; a number moves the picker only
            // when it is a week from 1 to 53, the year box also parses and weekly mode is
            // selected.
            if (int.TryParse(txtBox.Text, out value))
            {
                int year;
                if ((0 < value) && (53 >= value) && int.TryParse(txtBoxYear.Text, out year))
                {
                    Export.Helper.GetDateFromIsoWeek(value, year, out dt);

                    if (rbtnDateWeekly.Checked)
                        dateFixedDate.Value = dt;
                }
            }
            else
                txtBox.Undo();
        }

        private void txtBoxWeek_Validating(object sender, CancelEventArgs e)
        {
            TextBox txtBox = (TextBox)sender;

            // Focus stays in the box unless its text is a whole number from 1 to 53; the text is
            // selected either way so it can be retyped.
            e.Cancel = true;


            int value;

            if (!string.IsNullOrEmpty(txtBox.Text))
                if (int.TryParse(txtBox.Text, out value))
                {
                    if ((0 < value) && (53 >= value))
                        e.Cancel = false;
                }

            txtBox.SelectAll();
        }

        /// <summary>
        /// Mirrors the week handler, with the year limited to 2000 through 2099 and the week taken
        /// from the other box.
        /// </summary>
        private void txtBoxYear_TextChanged(object sender, EventArgs e)
        {
            TextBox txtBox = (TextBox)sender;

            if (string.IsNullOrEmpty(txtBox.Text))
                return;

            DateTime dt;
            int value;

            if (int.TryParse(txtBox.Text, out value))
            {
                int week;
                if ((2000 <= value) && (2099 >= value) && int.TryParse(txtBoxWeek.Text, out week))
                {
                    Export.Helper.GetDateFromIsoWeek(week, value, out dt);

                    if (rbtnDateWeekly.Checked)
                        dateFixedDate.Value = dt;
                }
            }
            else
                txtBox.Undo();
        }

        private void txtBoxYear_Validating(object sender, CancelEventArgs e)
        {
            TextBox txtBox = (TextBox)sender;

            // Same rule as the week validator, with the accepted year range 2000 to 2099.
            e.Cancel = true;


            int value;

            if (!string.IsNullOrEmpty(txtBox.Text))
                if (int.TryParse(txtBox.Text, out value))
                {
                    if ((2000 <= value) && (2099 >= value))
                        e.Cancel = false;
                }

            txtBox.SelectAll();
        }

        #endregion
    }
}
