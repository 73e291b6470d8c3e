using System;
using System.Collections;
using System.Windows.Forms;
using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Excel = Microsoft.Office.Interop.Excel;

namespace Weltador.Application.ExcelReporter
{
    /// <summary>
    /// Import from Excel: takes the write-back values of an Excel file (one exported from this
    /// report and filled in) into the report's sheets of the same names, for all sheets or the
    /// chosen ones.
    /// </summary>
    public partial class SheetImportDialog : Form
    {
        public SheetImportDialog()
        {
            InitializeComponent();
            foreach (Excel.Worksheet worksheet in ReportController.ExecWb.Worksheets)
            {
                if (worksheet.Visible == Excel.XlSheetVisibility.xlSheetVisible)
                {
                    checkedListBoxSheets.Items.Add(worksheet.Name, true);
                }
            }
            radioButtonAllSheets.Checked = true;
            checkBoxWritebackCellsOnly.Checked = true;
        }

        public string FileName
        {
            get { return textBoxFileName.Text; }
            set { textBoxFileName.Text = value; }
        }

        /// <summary>Every sheet of the report with whether it is chosen.</summary>
        private Hashtable GetSelectedSheets()
        {
            Hashtable selectedSheets = new Hashtable();
            foreach (Excel.Worksheet worksheet in ReportController.ExecWb.Worksheets)
            {
                selectedSheets[worksheet.Name] = false;
            }
            foreach (object sheetName in checkedListBoxSheets.CheckedItems)
            {
                selectedSheets[sheetName.ToString()] = true;
            }
            return selectedSheets;
        }

        /// <summary>
        /// Opens the file, checks that its sheets belong to the report and replaces the report's
        /// write-back data with its values (the file is closed again either way). False when the
        /// file does not match the report.
        /// </summary>
        public bool Import()
        {
            bool sheetSelection = radioButtonSelectedSheets.Checked;
            Hashtable selectedSheets = GetSelectedSheets();
            Excel.Workbook reportBook = ReportController.ExecWb;
            Excel.Workbook importBook = ReportController.Application.Workbooks.Open(textBoxFileName.Text);
            if (!ReportController.ValidateWorkbooks(importBook, sheetSelection, selectedSheets))
            {
                importBook.Close(false, Type.Missing, Type.Missing);
                reportBook.Activate();
                MessageBox.Show(Resources.MSGINVALIDIMPORT, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            reportBook.Activate();
            ReportController.ReplaceWriteBackData(importBook, sheetSelection, selectedSheets, checkBoxWritebackCellsOnly.Checked);
            return true;
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    textBoxFileName.Text = openFileDialog.FileName;
                }
            }
        }

        private void radioButtonSelectedSheets_CheckedChanged(object sender, EventArgs e)
        {
            checkedListBoxSheets.Enabled = radioButtonSelectedSheets.Checked;
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            if (!System.IO.File.Exists(textBoxFileName.Text))
            {
                return;
            }
            if (Import())
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
