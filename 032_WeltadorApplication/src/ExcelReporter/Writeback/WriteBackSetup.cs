using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.ExcelReporter.ReportDesigner;

namespace Weltador.Application.ExcelReporter.Writeback
{
    /// <summary>
    /// Write-back tab of a design cell. The check box makes the cell's fact item a writeback item
    /// (it joins the writeback group of its fact map); the grid lists the fields of that group and
    /// where each takes its value from. Fields whose value is not fixed by the design (empty or
    /// user-typed) can be given a value. Nothing changes the design before SaveGui.
    /// </summary>
    public partial class WriteBackSetup : UserControl
    {
        private IWriteBackItem writeBackItem;
        private FactItem cellFactItem;

        public WriteBackSetup()
        {
            InitializeComponent();
            ClearGui();
        }

        /// <summary>
        /// The writeback item of the selected cell, or null when no cell is selected.
        /// </summary>
        public IWriteBackItem WriteBackItem
        {
            get { return writeBackItem; }
        }

        /// <summary>
        /// Shows the writeback setting of a cell. The check box is offered only when the cell holds
        /// a fact item that can be written back (fact map supporting writeback, item not
        /// Nowriteback).
        /// </summary>
        public void SetWriteBackItem(IWriteBackItem item)
        {
            ClearGui();
            writeBackItem = item;
            if (item == null)
            {
                return;
            }
            cellFactItem = GetCellFactItem(item);
            FactMap factMap = cellFactItem != null ? cellFactItem.GetFactMap() : null;
            bool canWriteBack = factMap != null && factMap.WriteBackSupported && cellFactItem.WriteBackType != Writebacktype.Nowriteback;
            checkBoxWriteBack.Enabled = canWriteBack || !item.IsEmpty;
            checkBoxWriteBack.Checked = !item.IsEmpty;
            labelFact.Text = cellFactItem != null ? cellFactItem.ItemName : "";
            FillFields();
        }

        /// <summary>
        /// The fact item written in the item's design cell on the current report sheet.
        /// </summary>
        private static FactItem GetCellFactItem(IWriteBackItem item)
        {
            IReportSheet reportSheet = BrStateUtil.CurrentReportSheet;
            if (reportSheet == null || item.RowIndex < 1 || item.ColIndex < 1)
            {
                return null;
            }
            Worksheet designSheet = reportSheet.ExcelDesignSheet == null ? null : reportSheet.ExcelDesignSheet.ContextObject as Worksheet;
            if (designSheet == null)
            {
                return null;
            }
            Range cell = designSheet.Cells[item.RowIndex, item.ColIndex] as Range;
            if (cell == null || cell.Formula == null || cell.Formula.ToString().Length == 0)
            {
                return null;
            }
            return reportSheet.GetDisplayItem(cell.Formula.ToString(), item.RowIndex, item.ColIndex, null) as FactItem;
        }

        private void FillFields()
        {
            dataGridViewFields.Rows.Clear();
            if (writeBackItem == null || writeBackItem.IsEmpty || writeBackItem.Group == null)
            {
                return;
            }
            foreach (string fieldId in writeBackItem.Group.WriteBackFields)
            {
                KeyValue keyValue = writeBackItem.Group.GetKeyValue(fieldId);
                MetaDataItem item = BrSystemTemplate.Instance.GetMetaDataItem(fieldId);
                int row = dataGridViewFields.Rows.Add(item != null ? item.ItemName : fieldId,
                    keyValue != null ? keyValue.Type.ToString() : "",
                    keyValue != null ? keyValue.GetDisplayValue(keyValue.DataType) : null);
                dataGridViewFields.Rows[row].Tag = keyValue;
                dataGridViewFields.Rows[row].Cells[ColumnValue.Index].ReadOnly = keyValue == null || keyValue.IsReadOnly();
            }
        }

        /// <summary>
        /// Empties the tab; the item is forgotten.
        /// </summary>
        public void ClearGui()
        {
            writeBackItem = null;
            cellFactItem = null;
            checkBoxWriteBack.Checked = false;
            checkBoxWriteBack.Enabled = false;
            labelFact.Text = "";
            dataGridViewFields.Rows.Clear();
        }

        /// <summary>
        /// Applies the tab to the design: a checked box sets the cell's fact item as writeback item
        /// (joining its group), an unchecked one clears it, and typed field values are stored as
        /// user values of the group's key values.
        /// </summary>
        public void SaveGui()
        {
            if (writeBackItem == null)
            {
                return;
            }
            dataGridViewFields.EndEdit();
            if (checkBoxWriteBack.Checked && writeBackItem.IsEmpty && cellFactItem != null)
            {
                writeBackItem.Set(cellFactItem, cellFactItem.GetFactMap(), false, null);
                FillFields();
            }
            else if (!checkBoxWriteBack.Checked && !writeBackItem.IsEmpty)
            {
                writeBackItem.Set(null, null, false, null);
                FillFields();
            }

            foreach (DataGridViewRow row in dataGridViewFields.Rows)
            {
                KeyValue keyValue = row.Tag as KeyValue;
                if (keyValue == null || keyValue.IsReadOnly() || !Equals(row.Cells[ColumnValue.Index].Tag, true))
                {
                    continue;
                }
                string value = Convert.ToString(row.Cells[ColumnValue.Index].Value);
                keyValue.UserValue = value;
                keyValue.Type = value.Length == 0 ? KeyValueType.Empty : KeyValueType.User;
                keyValue.ModifiedByUser = true;
            }
        }

        public void SetFocus(Location loc)
        {
            checkBoxWriteBack.Focus();
        }

        private void dataGridViewFields_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only values the user typed are saved; the Tag marks them.
            if (e.RowIndex >= 0 && e.ColumnIndex == ColumnValue.Index)
            {
                dataGridViewFields.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag = true;
            }
        }
    }
}
