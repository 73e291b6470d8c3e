/*
 * Lets a user choose and order grid columns. The Columns setter fills a checkbox list from an
 * ordered map of each column to its checked state, and each checkbox change is written back into
 * that map. The up and down buttons move the selected checked entry by one place in both the list
 * and the map at once. SelectedFields then reads the map in its current order to build a
 * comma-separated list of field keys. The move handlers use an item's list index as its map
 * position, so the two orders must always stay equal.
 */
using Weltador.Elredor.Core;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    class ColumnReorderControl : UserControl
    {
        /// <summary>
        /// Only a scratch buffer for the SelectedFields getter, which clears and refills it on each
        /// read.
        /// </summary>
        string selectedFields;

        public ElredorLovButton btnUp;
        public ElredorLovButton btnDown;
        public ElredorDataGridCheckedListViewEx list;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Rebuilt on every read from the checked columns in order. A key is skipped when it is
        /// already one of the listed keys. For example, A checked, B
        /// unchecked and C checked give "A,C".
        /// </summary>
        public string SelectedFields
        {
            get
            {
                // Stays null when no column is checked, so the getter then returns null rather
                // than an empty string.
                selectedFields = null;
                foreach (KeyValuePair<ElredorDataGridColumn, bool> i in columns)
                {
                    if (i.Value)
                    {
                        ElredorDataGridColumn column = i.Key;
                        // The attribute name wins, and the column key is used only when the
                        // attribute name is empty.
                        string key = ElredorString.IsEmpty(column.AttributeName) ? column.Key : column.AttributeName;

                        if (String.IsNullOrEmpty(selectedFields))
                            selectedFields += key;
                        else if (Array.IndexOf(selectedFields.Split(','), key) < 0)
                            selectedFields += "," + key;
                    }
                }

                return selectedFields;
            }
        }

        /// <summary>
        /// Insertion order is the display order, and each bool is that column's checkbox state.
        /// </summary>
        OrderedDictionary<ElredorDataGridColumn, bool> columns = new OrderedDictionary<ElredorDataGridColumn, bool>();
        public OrderedDictionary<ElredorDataGridColumn, bool> Columns
        {
            get
            {
                return columns;
            }
            set
            {
                // The reference is kept as is, so later moves and checkbox changes alter the
                // caller's map instance.
                columns = value;

                // Set while the items are rebuilt, so that list_SelectedIndexChanged below skips
                // SetButtonsEnable.
                list.donotExecuteItemCheck = true;
                list.Items.Clear();
                foreach (KeyValuePair<ElredorDataGridColumn, bool> i in columns)
                {
                    ListViewItem item = new ListViewItem(i.Key.Text);
                    item.Tag = i.Key;
                    item.Checked = i.Value;
                    list.Items.Add(item);
                }
                list.donotExecuteItemCheck = false;
            }
        }

        public ColumnReorderControl()
        {
            InitializeComponent();

            this.list.SelectedIndexChanged += new System.EventHandler(this.list_SelectedIndexChanged);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.btnUp = new ElredorLovButton();
            this.btnDown = new ElredorLovButton();
            this.list = new ElredorDataGridCheckedListViewEx();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // btnUp
            // 
            this.btnUp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnUp.Appearance = ElredorLovButton.ButtonAppearance.Flat;
            this.btnUp.BackColor = System.Drawing.SystemColors.Control;
            this.btnUp.DownDirection = false;
            this.btnUp.IconOffset = new System.Drawing.Point(1, 4);
            this.btnUp.Location = new System.Drawing.Point(137, 0);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(20, 24);
            this.btnUp.TabIndex = 1;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnDown.Appearance = ElredorLovButton.ButtonAppearance.Flat;
            this.btnDown.BackColor = System.Drawing.SystemColors.Control;
            this.btnDown.IconOffset = new System.Drawing.Point(1, 4);
            this.btnDown.Location = new System.Drawing.Point(137, 30);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(20, 24);
            this.btnDown.TabIndex = 2;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // list
            // 
            this.list.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.list.CheckBoxes = true;
            this.list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader3 });
            this.list.FullRowSelect = true;
            this.list.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.list.HideSelection = false;
            this.list.Location = new System.Drawing.Point(2, 0);
            this.list.MultiSelect = false;
            this.list.Name = "list";
            this.list.Size = new System.Drawing.Size(129, 159);
            this.list.TabIndex = 0;
            this.list.UseCompatibleStateImageBehavior = false;
            this.list.View = System.Windows.Forms.View.Details;
            this.list.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.list_ItemChecked);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "";
            this.columnHeader3.Width = 200;
            // 
            // ColumnReorderControl
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.list);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Name = "ColumnReorderControl";
            this.Size = new System.Drawing.Size(160, 160);
            this.ResumeLayout(false);

        }
        #endregion

        void btnUp_Click(object sender, EventArgs e)
        {
            // Only a checked column can be moved, and unchecked items keep their place.
            if (list.SelectedItems.Count > 0 && list.SelectedItems[0].Checked)
            {
                int selectedIndex = list.SelectedIndices[0];
                ListViewItem item = list.Items[selectedIndex];
                if (selectedIndex - 1 > -1)
                {
                    list.donotExecuteItemCheck = true;

                    // The item is taken out and put back one place higher, and its map entry moves
                    // the same way so both orders still match; for example, index 2 becomes 1 in
                    // both.
                    list.Items.Remove(item);
                    list.Items.Insert(selectedIndex - 1, item);
                    // The checked state is read before Remove, because removing the key drops its
                    // value.
                    bool itemChecked = columns[item.Tag as ElredorDataGridColumn];
                    columns.Remove(item.Tag as ElredorDataGridColumn);
                    columns.Insert(selectedIndex - 1, item.Tag as ElredorDataGridColumn, itemChecked);

                    item.EnsureVisible();

                    list.donotExecuteItemCheck = false;
                    SetButtonsEnable();
                }
            }
        }

        void btnDown_Click(object sender, EventArgs e)
        {
            if (list.SelectedItems.Count > 0 && list.SelectedItems[0].Checked)
            {
                int selectedIndex = list.SelectedIndices[0];
                ListViewItem item = list.Items[selectedIndex];
                // The last item cannot move down, since index + 1 would equal Items.Count.
                if (selectedIndex + 1 < list.Items.Count)
                {
                    list.donotExecuteItemCheck = true;

                    list.Items.Remove(item);
                    list.Items.Insert(selectedIndex + 1, item);
                    bool itemChecked = columns[item.Tag as ElredorDataGridColumn];
                    columns.Remove(item.Tag as ElredorDataGridColumn);
                    columns.Insert(selectedIndex + 1, item.Tag as ElredorDataGridColumn, itemChecked);

                    item.EnsureVisible();

                    list.donotExecuteItemCheck = false;
                    SetButtonsEnable();
                }
            }
        }

        void list_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Mirrors each checkbox change into the map, so SelectedFields reflects it on the next
            // read.
            columns[e.Item.Tag as ElredorDataGridColumn] = e.Item.Checked;
        }

        void list_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!list.donotExecuteItemCheck)
                SetButtonsEnable();
        }

        void SetButtonsEnable()
        {
            // With no selection, the buttons keep whatever state they had.
            if (list.SelectedItems.Count > 0)
            {
                ListViewItem item = list.SelectedItems[0];
                // Both buttons are off for an unchecked item, matching the Checked test in the
                // click handlers. The first item cannot go up and the last cannot go down.
                btnUp.Enabled = item.Checked && item.Index > 0;
                btnDown.Enabled = item.Checked && item.Index < list.Items.Count - 1;

                // Focus goes back to the list after a button click has taken it.
                list.Focus();
            }
        }
    }
}
