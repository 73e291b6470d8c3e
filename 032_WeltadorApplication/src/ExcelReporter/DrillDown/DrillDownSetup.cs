using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;

namespace Weltador.Application.ExcelReporter.DrillDown
{
    /// <summary>
    /// The drill-down tab of a fact cell: turns drill-down on for the cell and chooses which
    /// detail items of the fact map's drill-down target are shown. The check states are written
    /// straight into the cell's DrillDownDesignItem. Measures (fact items) are shown in bold;
    /// the validation asks for at least one of them.
    /// </summary>
    public partial class DrillDownSetup : UserControl
    {
        private DrillDownDesignItem mList;
        private FactMap factMap;
        /// <summary>
        /// While true, check changes in the grid are not written to the item list.
        /// </summary>
        private bool fillingGrid;
        private Font boldFont;

        public DrillDownSetup()
        {
            InitializeComponent();
            boldFont = new Font(dataGridViewDrillDownItems.Font, FontStyle.Bold);
        }

        /// <summary>
        /// Shows the drill-down settings of a fact cell.
        /// </summary>
        /// <param name="list">The cell's drill-down item</param>
        /// <param name="dataSetDefinition">Ids of the items in the cell's data set (not used for the list)</param>
        /// <param name="factItem">The fact of the cell</param>
        public void SetDrillDownItems(DrillDownDesignItem list, ArrayList dataSetDefinition, FactItem factItem)
        {
            Clear();
            factMap = BrSystemTemplate.Instance.GetFactMap(list.DrillDownFromFactId);
            if (factMap == null || !factMap.DrillDownSupported || !factItem.SupportsDrillDown)
            {
                // Facts without drill-down keep the tab empty and disabled.
                this.Enabled = false;
                return;
            }
            mList = list;
            this.Enabled = true;
            checkBoxDrillDown.Checked = list.Enabled;
            if (list.Enabled && list.DrillDownItemList.Count == 0)
            {
                FillListFromFactMap();
            }
            FillDataGrid();
            dataGridViewDrillDownItems.Enabled = list.Enabled;
        }

        /// <summary>
        /// Empties the tab; nothing is written afterwards until new items are set.
        /// </summary>
        public void Clear()
        {
            mList = null;
            factMap = null;
            fillingGrid = true;
            dataGridViewDrillDownItems.Rows.Clear();
            checkBoxDrillDown.Checked = false;
            fillingGrid = false;
            dataGridViewDrillDownItems.Enabled = false;
        }

        /// <summary>
        /// Writes a pending grid edit and the drill-down switch to the item.
        /// </summary>
        public void SaveGui()
        {
            if (mList == null)
                return;
            dataGridViewDrillDownItems.EndEdit();
            mList.Enabled = checkBoxDrillDown.Checked;
        }

        /// <summary>
        /// Takes the fact map's drill-down items (as copies) as the cell's list.
        /// </summary>
        private void FillListFromFactMap()
        {
            mList.DrillDownItemList.Clear();
            foreach (KeyValuePair<string, DetailDisplayItem> entry in factMap.DrillDownItems)
            {
                mList.DrillDownItemList.Add(entry.Key, entry.Value.Clone());
            }
        }

        private void FillDataGrid()
        {
            fillingGrid = true;
            dataGridViewDrillDownItems.Rows.Clear();
            List<DetailDisplayItem> items = new List<DetailDisplayItem>(mList.DrillDownItemList.Values);
            items.Sort();
            foreach (DetailDisplayItem detailItem in items)
            {
                MetaDataItem metaItem = BrSystemTemplate.Instance.GetMetaDataItem(detailItem.Id);
                string name = metaItem != null ? metaItem.ItemName : detailItem.Id;
                int rowIndex = dataGridViewDrillDownItems.Rows.Add(detailItem.Id, name, detailItem.Enabled);
                if (metaItem is FactItem)
                {
                    dataGridViewDrillDownItems.Rows[rowIndex].Cells[1].Style.Font = boldFont;
                }
            }
            fillingGrid = false;
        }

        private void SetItemsEnabled(bool option)
        {
            foreach (DataGridViewRow row in dataGridViewDrillDownItems.Rows)
            {
                row.Cells[2].Value = option;
            }
        }

        private void checkBoxDrillDown_Click(object sender, EventArgs e)
        {
            if (mList == null)
                return;
            mList.Enabled = checkBoxDrillDown.Checked;
            if (checkBoxDrillDown.Checked && mList.DrillDownItemList.Count == 0)
            {
                FillListFromFactMap();
                FillDataGrid();
            }
            dataGridViewDrillDownItems.Enabled = checkBoxDrillDown.Checked;
        }

        private void dataGridViewDrillDownItems_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits each tick at once so CellValueChanged writes it to the item.
            if (dataGridViewDrillDownItems.IsCurrentCellDirty)
            {
                dataGridViewDrillDownItems.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void dataGridViewDrillDownItems_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (fillingGrid || mList == null || e.RowIndex < 0 || e.ColumnIndex != 2)
                return;
            string id = (string)dataGridViewDrillDownItems.Rows[e.RowIndex].Cells[0].Value;
            DetailDisplayItem detailItem;
            if (mList.DrillDownItemList.TryGetValue(id, out detailItem))
            {
                detailItem.Enabled = (bool)dataGridViewDrillDownItems.Rows[e.RowIndex].Cells[2].Value;
            }
        }

        private void toolStripMenuItemSetAll_Click(object sender, EventArgs e)
        {
            SetItemsEnabled(true);
        }

        private void toolStripMenuItemRemoveAll_Click(object sender, EventArgs e)
        {
            SetItemsEnabled(false);
        }
    }
}
