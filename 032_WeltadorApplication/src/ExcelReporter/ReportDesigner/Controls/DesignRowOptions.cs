using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Excel = Microsoft.Office.Interop.Excel;

namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls
{
    /// <summary>
    /// The options tab of a design row or column: whether its repeaters skip the group by (one
    /// line per transaction) and the Excel cell style given to the transaction lines. RowColumn
    /// reads SkipGroupby and CellStyle when it saves the design row.
    /// </summary>
    public partial class DesignRowOptions : UserControl
    {
        public DesignRowOptions()
        {
            InitializeComponent();
            SetDesignRowOptions(null);
        }

        /// <summary>
        /// True when the design row lists each transaction instead of grouping them.
        /// </summary>
        public bool SkipGroupby
        {
            get { return checkBoxSkipGroupBy.Checked; }
        }

        /// <summary>
        /// The style name for the transaction lines; empty when none is chosen.
        /// </summary>
        public string CellStyle
        {
            get { return comboBoxCellStyle.Text.Trim(); }
        }

        /// <summary>
        /// Shows the options of the design row; a null row clears and disables the tab.
        /// </summary>
        public void SetDesignRowOptions(IDesignRow designRow)
        {
            FillStyles();
            this.Enabled = designRow != null;
            checkBoxSkipGroupBy.Checked = designRow != null && designRow.SkipGroupBy;
            comboBoxCellStyle.Text = designRow != null && designRow.CellStyle != null ? designRow.CellStyle : string.Empty;
            comboBoxCellStyle.Enabled = checkBoxSkipGroupBy.Checked;
        }

        /// <summary>
        /// Lists the styles of the active workbook, which the transaction lines can take.
        /// </summary>
        private void FillStyles()
        {
            comboBoxCellStyle.Items.Clear();
            Excel.Workbook workbook = ReportController.Application != null ? ReportController.Application.ActiveWorkbook : null;
            if (workbook == null)
                return;

            List<string> names = new List<string>();
            foreach (Excel.Style style in workbook.Styles)
            {
                names.Add(style.Name);
            }
            names.Sort(StringComparer.CurrentCultureIgnoreCase);
            comboBoxCellStyle.Items.AddRange(names.ToArray());
        }

        private void checkBoxSkipGroupBy_CheckedChanged(object sender, EventArgs e)
        {
            // The style is only applied to transaction lines, so it is only chosen with the box set.
            comboBoxCellStyle.Enabled = checkBoxSkipGroupBy.Checked;
        }
    }
}
