using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.ExcelReporter.ReportDesigner;

namespace Weltador.Application.ExcelReporter.StructureRepeaters
{
    /// <summary>
    /// Colour scheme of a structure repeater row: one Excel cell style per structure level
    /// (level 1 first), picked from the styles of the report workbook. OK stores the list on the
    /// design row (StructureStyleList), which the structure expansion applies level by level; a
    /// level left empty keeps the design row's own formatting.
    /// </summary>
    public partial class StructureStyleDialog : Form
    {
        private readonly IDesignRow designRow;

        public StructureStyleDialog(IDesignRow designRow)
        {
            InitializeComponent();
            this.designRow = designRow;

            ColumnStyle.Items.Add("");
            foreach (string styleName in GetWorkbookStyleNames())
            {
                ColumnStyle.Items.Add(styleName);
            }
            foreach (string style in designRow.StructureStyleList)
            {
                if (!string.IsNullOrEmpty(style) && !ColumnStyle.Items.Contains(style))
                {
                    ColumnStyle.Items.Add(style);
                }
                dataGridViewStyles.Rows.Add(null, style ?? "");
            }
        }

        private static List<string> GetWorkbookStyleNames()
        {
            List<string> names = new List<string>();
            Microsoft.Office.Interop.Excel.Workbook workbook = ReportController.Application != null ? ReportController.Application.ActiveWorkbook : null;
            if (workbook != null)
            {
                foreach (Microsoft.Office.Interop.Excel.Style style in workbook.Styles)
                {
                    names.Add(style.Name);
                }
            }
            names.Sort(StringComparer.CurrentCultureIgnoreCase);
            return names;
        }

        private void dataGridViewStyles_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The level is the row position, so it follows added and removed rows.
            if (e.ColumnIndex == ColumnLevel.Index && e.RowIndex >= 0 && !dataGridViewStyles.Rows[e.RowIndex].IsNewRow)
            {
                e.Value = e.RowIndex + 1;
                e.FormattingApplied = true;
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            dataGridViewStyles.EndEdit();
            List<string> styles = new List<string>();
            foreach (DataGridViewRow row in dataGridViewStyles.Rows)
            {
                if (!row.IsNewRow)
                {
                    styles.Add(Convert.ToString(row.Cells[ColumnStyle.Index].Value));
                }
            }
            // Empty levels at the end carry nothing and are dropped.
            while (styles.Count > 0 && string.IsNullOrEmpty(styles[styles.Count - 1]))
            {
                styles.RemoveAt(styles.Count - 1);
            }
            designRow.StructureStyleList = styles;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
