/*
 * A dialog that edits a column layout as a grid with one row per dataset field, holding a visible
 * flag, item name and display name. LoadColumnEntries fills the grid from the item's saved columns
 * or from DefaultDisplayOrder. Each row carries its field index and item id in its Tag. The up and
 * down buttons reorder the rows, and CommitChanges rebuilds TransWindowCols from the grid order.
 * WritebackTransactionCellKey, WriteBackItem and DefaultDisplayOrder must be set before
 * LoadColumnEntries is called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;

namespace Weltador.Application.ExcelReporter.Writeback
{
    /// <summary>
    /// Lets the user choose which columns of the writeback transaction window are shown, under
    /// which heading and in which order. The layout is kept on the writeback item
    /// (TransWindowCols) by CommitChanges; display order 0 stays with the row indicator column.
    /// </summary>
    public partial class ColumnConfiguration : Form
    {
        public ColumnConfiguration()
        {
            InitializeComponent();
        }

        public IWritebackTransactionCellKey WritebackTransactionCellKey { get; set; }

        public IWriteBackItem WriteBackItem { get; set; }

        /// <summary>
        /// Dataset field indexes in the window's default column order.
        /// </summary>
        public List<int> DefaultDisplayOrder { get; set; }

        /// <summary>
        /// Fills the list from the saved layout, or from the default order when there is none or
        /// loadDefault is set.
        /// </summary>
        public void LoadColumnEntries(bool loadDefault)
        {
            dataGridViewColumns.Rows.Clear();
            if (!loadDefault && WriteBackItem.TransWindowCols.Count > 0)
            {
                // Saved columns are shown sorted by their stored DisplayOrder, so the grid order
                // matches the layout that was committed last.
                foreach (WritebackTransactionColumn column in WriteBackItem.TransWindowCols.OrderBy(x => x.DisplayOrder))
                {
                    AddRow(column.FieldIndexInDataSet, column.ItemId, column.ItemName, column.DisplayName, column.IsVisible);
                }
                return;
            }

            // The dataset's Fields table maps each item to its field index; it is inverted here so
            // items can be looked up by index, and a repeated index would make ToDictionary throw.
            Dictionary<int, MetaDataItem> fields = BrExecutionTemplate.Instance.CachedDataSets[WritebackTransactionCellKey.DataSetId].Fields
                .Cast<DictionaryEntry>().ToDictionary(kvp => (int)kvp.Value, kvp => (MetaDataItem)kvp.Key);
            foreach (int fieldIndex in DefaultDisplayOrder)
            {
                // An index in DefaultDisplayOrder that the dataset does not have throws
                // KeyNotFoundException.
                MetaDataItem item = fields[fieldIndex];
                AddRow(fieldIndex, item.Id, item.ItemName, item.ItemName, true);
            }
        }

        private void AddRow(int fieldIndex, string itemId, string itemName, string displayName, bool visible)
        {
            int row = dataGridViewColumns.Rows.Add(visible, itemName, displayName);
            // The field index and item id are not shown as cells, so they ride in the Tag; they
            // then move with the row when it is reordered and are read back by CommitChanges.
            dataGridViewColumns.Rows[row].Tag = new KeyValuePair<int, string>(fieldIndex, itemId);
        }

        /// <summary>
        /// Stores the list as the item's layout, in list order starting at display order 1.
        /// </summary>
        public void CommitChanges()
        {
            WriteBackItem.TransWindowCols.Clear();
            foreach (DataGridViewRow row in dataGridViewColumns.Rows)
            {
                KeyValuePair<int, string> field = (KeyValuePair<int, string>)row.Tag;
                string itemName = Convert.ToString(row.Cells[ColumnItem.Index].Value);
                string displayName = Convert.ToString(row.Cells[ColumnDisplayName.Index].Value);
                // An empty display name falls back to the item name, and the order comes from the
                // grid position, so the third row gets DisplayOrder 3.
                WriteBackItem.TransWindowCols.Add(new WritebackTransactionColumn
                {
                    FieldIndexInDataSet = field.Key,
                    ItemId = field.Value,
                    ItemName = itemName,
                    DisplayName = string.IsNullOrEmpty(displayName) ? itemName : displayName,
                    DisplayOrder = row.Index + 1,
                    IsVisible = Convert.ToBoolean(row.Cells[ColumnVisible.Index].Value)
                });
            }
        }

        private void MoveSelectedRow(int step)
        {
            if (dataGridViewColumns.CurrentRow == null)
            {
                return;
            }
            int index = dataGridViewColumns.CurrentRow.Index;
            int newIndex = index + step;
            // Moving the first row up gives newIndex -1 and moving the last row down gives
            // Rows.Count, so both leave the grid unchanged.
            if (newIndex < 0 || newIndex >= dataGridViewColumns.Rows.Count)
            {
                return;
            }
            // Ends any open cell edit first, so the typed value is stored in the row before the
            // row is removed and reinserted.
            dataGridViewColumns.EndEdit();
            DataGridViewRow row = dataGridViewColumns.Rows[index];
            dataGridViewColumns.Rows.RemoveAt(index);
            dataGridViewColumns.Rows.Insert(newIndex, row);
            // Makes the moved row current, so repeated clicks keep moving the same row.
            dataGridViewColumns.CurrentCell = dataGridViewColumns.Rows[newIndex].Cells[ColumnItem.Index];
        }

        private void buttonUp_Click(object sender, EventArgs e)
        {
            MoveSelectedRow(-1);
        }

        private void buttonDown_Click(object sender, EventArgs e)
        {
            MoveSelectedRow(1);
        }

        private void buttonDefault_Click(object sender, EventArgs e)
        {
            LoadColumnEntries(true);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Commits a cell that is still being edited, so its value is in the grid when the
            // dialog closes with OK.
            dataGridViewColumns.EndEdit();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
