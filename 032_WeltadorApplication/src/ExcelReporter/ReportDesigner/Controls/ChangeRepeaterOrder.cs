using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using SortOrder = Weltador.Application.Br.Core.Enumerations.SortOrder;

namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls
{
    /// <summary>
    /// Reorders the repeaters of a design row. Each list row shows the repeater's field id, item
    /// name, basic data flag and sort order (columns 0 to 3) and keeps the repeater's old position
    /// in its Tag; after OK the caller reads the new order from ChangedRepeaters.
    /// </summary>
    public partial class ChangeRepeaterOrder : Form
    {
        public ChangeRepeaterOrder(List<IDesignSectionRepeater> repeaters)
        {
            InitializeComponent();
            int index = 0;
            foreach (IDesignSectionRepeater repeater in repeaters)
            {
                MetaDataItem item = repeater.Field;
                int row = dataGridViewRepeaters.Rows.Add(repeater.FieldName, item != null ? item.ItemName : repeater.FieldName, repeater.BasicData, repeater.SortOrder);
                dataGridViewRepeaters.Rows[row].Tag = index++;
            }
            UpdateButtons();
        }

        /// <summary>
        /// The list in its new order.
        /// </summary>
        public DataGridView ChangedRepeaters
        {
            get { return dataGridViewRepeaters; }
        }

        private void MoveSelectedRow(int step)
        {
            if (dataGridViewRepeaters.CurrentRow == null)
            {
                return;
            }
            int index = dataGridViewRepeaters.CurrentRow.Index;
            int newIndex = index + step;
            if (newIndex < 0 || newIndex >= dataGridViewRepeaters.Rows.Count)
            {
                return;
            }
            DataGridViewRow row = dataGridViewRepeaters.Rows[index];
            dataGridViewRepeaters.Rows.RemoveAt(index);
            dataGridViewRepeaters.Rows.Insert(newIndex, row);
            dataGridViewRepeaters.CurrentCell = dataGridViewRepeaters.Rows[newIndex].Cells[ColumnItem.Index];
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            int index = dataGridViewRepeaters.CurrentRow == null ? -1 : dataGridViewRepeaters.CurrentRow.Index;
            buttonUp.Enabled = index > 0;
            buttonDown.Enabled = index >= 0 && index < dataGridViewRepeaters.Rows.Count - 1;
        }

        private void buttonUp_Click(object sender, EventArgs e)
        {
            MoveSelectedRow(-1);
        }

        private void buttonDown_Click(object sender, EventArgs e)
        {
            MoveSelectedRow(1);
        }

        private void dataGridViewRepeaters_CurrentCellChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void dataGridViewRepeaters_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The sort order is kept as the enum value and shown as the repeater form shows it.
            if (e.ColumnIndex == ColumnSortOrder.Index && e.Value is SortOrder)
            {
                e.Value = (SortOrder)e.Value == SortOrder.Asc ? Properties.Resources.MSGREPEATERSORTODERASC : Properties.Resources.MSGREPEATERSORTODERDSC;
                e.FormattingApplied = true;
            }
        }
    }
}
