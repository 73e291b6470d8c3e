/*
 * Dialog that edits where an Excel worksheet's outline places its summary rows and columns. The
 * constructor reads the worksheet's current Outline settings into two check boxes. OK writes the
 * check box states back to the Outline and records whether the user asked not to see the dialog
 * again, while Cancel changes neither. Callers read ShowGroupingSettings after the dialog closes.
 */
#region System Using
using System;
using System.Windows.Forms;
#endregion

#region Weltador Solution Using
using Weltador.Application.Br.Core;
using Microsoft.Office.Interop.Excel;
#endregion

namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls
{
    public partial class ExcelGroupingOptionSelector : Form
    {
        #region Instance Variables
        private Worksheet excelWorksheet;
        /// <summary>
        /// Starts true and changes only on OK, so after Cancel it keeps its previous value.
        /// </summary>
        private bool showGroupingSettings = true;
        #endregion

        #region Public Properties
        public bool ShowGroupingSettings
        {
            get { return showGroupingSettings; }
        }
        #endregion

        #region Constructors
        public ExcelGroupingOptionSelector(Worksheet excelWorksheet)
        {
            this.excelWorksheet = excelWorksheet;
            // InitializeComponent must run before LoadSettings, because LoadSettings sets the
            // check boxes that it creates.
            InitializeComponent();
            LoadSettings();
        }
        #endregion

        #region Private Methods
        private void LoadSettings()
        {
            // Only xlSummaryOnRight checks the box; any other value leaves it unchecked, and OK
            // then writes xlSummaryOnLeft.
            if (excelWorksheet.Outline.SummaryColumn == XlSummaryColumn.xlSummaryOnRight)
            {
                this.checkBoxSummaryRight.Checked = true;
            }
            else
            {
                this.checkBoxSummaryRight.Checked = false;
            }

            if (excelWorksheet.Outline.SummaryRow == XlSummaryRow.xlSummaryBelow)
            {
                this.checkBoxSummaryBelow.Checked = true;
            }
            else
            {
                this.checkBoxSummaryBelow.Checked = false;
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (this.checkBoxSummaryBelow.Checked)
            {
                excelWorksheet.Outline.SummaryRow = Microsoft.Office.Interop.Excel.XlSummaryRow.xlSummaryBelow;
            }
            else
            {
                excelWorksheet.Outline.SummaryRow = Microsoft.Office.Interop.Excel.XlSummaryRow.xlSummaryAbove;
            }

            if (this.checkBoxSummaryRight.Checked)
            {
                excelWorksheet.Outline.SummaryColumn = Microsoft.Office.Interop.Excel.XlSummaryColumn.xlSummaryOnRight;
            }
            else
            {
                excelWorksheet.Outline.SummaryColumn = Microsoft.Office.Interop.Excel.XlSummaryColumn.xlSummaryOnLeft;
            }

            // The value is inverted: checking the don't-show box makes ShowGroupingSettings false.
            if(this.checkBoxDontShow.Checked)
            {
                showGroupingSettings = false;
            }
            else
            {
                showGroupingSettings = true;
            }

            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Leaves the worksheet's Outline untouched.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion
    }
}
