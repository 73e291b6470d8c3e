/*
 * Shows rows of string-keyed dictionaries in a details ListView, lets the user pick rows, and
 * exposes the picked rows' dictionaries through SelectedValues. The constructor lays out the
 * controls and attaches a ListViewItemComparer as the sorter. It then builds the visible column
 * headers, which also picks the initial sort column, and fills and sorts the rows. Clicking a
 * header changes the comparer's column or direction and re-sorts. OK, double-click and Cancel all
 * close the form with a DialogResult.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Weltador.Application.ExcelReporter.Lov
{
    public class FrameworkLovSubstituteDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the Tag dictionaries of the chosen rows. Only PrepareSelectedValues fills it, so
        /// it stays empty after Cancel.
        /// </summary>
        private ArrayList selectedValues = new ArrayList();

        /// <summary>
        /// Shared by SetHeadings, which sets the initial column, and listViewValues_ColumnClick,
        /// which changes column and direction.
        /// </summary>
        ListViewItemComparer listViewValuesComparer;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ListView listViewValues;

        public FrameworkLovSubstituteDialog
            (List<Dictionary<string, object>> table,
            string lovTitle, string[] lovColumnDisplayNames,
            ArrayList hiddenColums, string sortColumn)
        {
            InitializeComponent();
            // The comparer must exist before SetHeadings, which writes to it. Headings must come
            // before FillLov so that its Sort and column resize see the final columns.
            listViewValuesComparer = new ListViewItemComparer();
            this.listViewValues.ListViewItemSorter = listViewValuesComparer;
            btnOK.Enabled = false;
            SetHeadings(lovColumnDisplayNames, hiddenColums, sortColumn);
            FillLov(table, hiddenColums);
            this.Text = lovTitle;
        }

        public ArrayList SelectedValues
        {
            get { return selectedValues; }
        }

        /// <summary>
        /// Each dictionary becomes one row, its values taken in the dictionary's own order,
        /// skipping keys listed in hiddenColums. For example, {A:1, B:x, C:2} with hidden ["B"]
        /// gives sub-item texts "1", "2" and a trailing null, because the array is sized to the
        /// full key count.
        /// </summary>
        private void FillLov(List<Dictionary<string, object>> table, ArrayList hiddenColums)
        {
            if (table == null)
            {
                return;
            }

            foreach (Dictionary<string, object> dataRow in table)
            {
                string[] subItemStrings = new string[dataRow.Count];

                int j = 0;
                foreach (KeyValuePair<string, object> dict in dataRow)
                {
                    if (!hiddenColums.Contains(dict.Key))
                    {
                        subItemStrings[j] = dict.Value.ToString();
                        j++;
                    }
                }
                ListViewItem itemValue = new ListViewItem(subItemStrings);
                // The Tag keeps the whole dictionary, hidden keys included, and that is what
                // SelectedValues returns.
                itemValue.Tag = dataRow;
                listViewValues.Items.Add(itemValue);
            }

            listViewValues.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            listViewValues.Sort();
        }

        /// <summary>
        /// Adds a header for every display name not in hiddenColums. Header indexes count visible
        /// columns only, which matches the sub-item positions built in FillLov. If sortColumn is
        /// empty, every visible header overwrites the sort column, so the last one wins:
        /// ["Id","Name"] gives SortColumn 1. If sortColumn matches no visible name, the comparer
        /// keeps column 0 with Order None.
        /// </summary>
        private void SetHeadings(string[] lovColumnDisplayNames,
            ArrayList hiddenColums, string sortColumn)
        {
            if (lovColumnDisplayNames == null)
            {
                return;
            }
            lovColumnDisplayNames = (lovColumnDisplayNames == null ? new string[0] : lovColumnDisplayNames);

            listViewValues.Columns.Clear();
            foreach (string colHText in lovColumnDisplayNames)
            {
                if (!hiddenColums.Contains(colHText))
                {
                    ColumnHeader chf = new ColumnHeader();
                    // Names of length 0 or 1 are shown as "Column", so a name "X" displays as
                    // "Column".
                    chf.Text = (colHText.Length > 1 ? colHText : "Column");
                    listViewValues.Columns.Add(chf);
                    if (!String.IsNullOrEmpty(sortColumn))
                    {
                        if (colHText == sortColumn)
                        {
                            listViewValuesComparer.SortColumn = chf.Index;
                            listViewValuesComparer.Order = SortOrder.Ascending;
                        }
                    }
                    else
                    {
                        listViewValuesComparer.SortColumn = chf.Index;
                        listViewValuesComparer.Order = SortOrder.Ascending;
                    }
                }
            }
        }

        private void EnableOkButton()
        {
            btnOK.Enabled = (listViewValues.SelectedItems.Count > 0);
        }

        /// <summary>
        /// Rebuilds the list only when something is selected, so an earlier selection survives an
        /// empty one.
        /// </summary>
        private void PrepareSelectedValues()
        {
            if (listViewValues.SelectedItems.Count > 0)
            {
                selectedValues.Clear();
                foreach (ListViewItem item in listViewValues.SelectedItems)
                {
                    selectedValues.Add(item.Tag);
                }
            }
        }

        private void listViewValues_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableOkButton();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (listViewValues.SelectedItems.Count > 0)
            {
                PrepareSelectedValues();
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// A click on the current sort column flips the direction, and Order None also becomes
        /// Ascending here. A click on another column switches to it and starts ascending.
        /// </summary>
        private void listViewValues_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column == listViewValuesComparer.SortColumn)
            {
                if (listViewValuesComparer.Order == SortOrder.Ascending)
                {
                    listViewValuesComparer.Order = SortOrder.Descending;
                }
                else
                {
                    listViewValuesComparer.Order = SortOrder.Ascending;
                }
            }
            else
            {
                listViewValuesComparer.SortColumn = e.Column;
                listViewValuesComparer.Order = SortOrder.Ascending;
            }

            listViewValues.Sort();
        }

        /// <summary>
        /// Takes the same path as btnOK_Click, so a double-click confirms the selection.
        /// </summary>
        private void listViewValues_DoubleClick(object sender, EventArgs e)
        {
            if (listViewValues.SelectedItems.Count > 0)
            {
                PrepareSelectedValues();
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the panel, buttons and ListView, applies their layout and text from the form's
        /// resources, and hooks up the click, selection and double-click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrameworkLovSubstituteDialog));
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.listViewValues = new System.Windows.Forms.ListView();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnOK);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // listViewValues
            // 
            resources.ApplyResources(this.listViewValues, "listViewValues");
            this.listViewValues.FullRowSelect = true;
            this.listViewValues.Name = "listViewValues";
            this.listViewValues.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewValues.UseCompatibleStateImageBehavior = false;
            this.listViewValues.View = System.Windows.Forms.View.Details;
            this.listViewValues.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewValues_ColumnClick);
            this.listViewValues.SelectedIndexChanged += new System.EventHandler(this.listViewValues_SelectedIndexChanged);
            this.listViewValues.DoubleClick += new System.EventHandler(this.listViewValues_DoubleClick);
            // 
            // FrameworkLovSubstituteDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listViewValues);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FrameworkLovSubstituteDialog";
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
