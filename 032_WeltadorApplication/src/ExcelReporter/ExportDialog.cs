using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Excel = Microsoft.Office.Interop.Excel;

namespace Weltador.Application.ExcelReporter
{
    /// <summary>
    /// Export to Excel: copies the chosen visible sheets of the report into a new workbook with
    /// their values only (no formulas, no design) and saves it under the chosen file name.
    /// </summary>
    public partial class ExportDialog : Form
    {
        public ExportDialog()
        {
            InitializeComponent();
            foreach (Excel.Worksheet worksheet in ReportController.ExecWb.Worksheets)
            {
                if (worksheet.Visible == Excel.XlSheetVisibility.xlSheetVisible)
                {
                    checkedListBoxSheets.Items.Add(worksheet.Name, true);
                }
            }
            textBoxFileName.Text = System.IO.Path.Combine(
                string.IsNullOrEmpty(ReportController.ExecWb.Path) ? Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) : ReportController.ExecWb.Path,
                System.IO.Path.GetFileNameWithoutExtension(ReportController.ExecWb.Name) + "_Export.xlsx");
        }

        /// <summary>The names of the checked sheets, in the workbook's order.</summary>
        public List<string> SelectedSheets
        {
            get
            {
                List<string> sheets = new List<string>();
                foreach (object sheetName in checkedListBoxSheets.CheckedItems)
                {
                    sheets.Add(sheetName.ToString());
                }
                return sheets;
            }
        }

        public string FileName
        {
            get { return textBoxFileName.Text; }
            set { textBoxFileName.Text = value; }
        }

        /// <summary>
        /// Writes the chosen sheets as values to a new workbook saved as fileName; the new workbook
        /// is closed again and the report stays active.
        /// </summary>
        public static void Export(IEnumerable<string> sheetNames, string fileName)
        {
            Excel.Application application = ReportController.Application;
            Excel.Workbook reportBook = ReportController.ExecWb;
            bool displayAlerts = application.DisplayAlerts;
            application.DisplayAlerts = false;
            Excel.Workbook exportBook = application.Workbooks.Add(Type.Missing);
            try
            {
                Excel.Worksheet firstSheet = (Excel.Worksheet)exportBook.Worksheets[1];
                foreach (string sheetName in sheetNames)
                {
                    Excel.Worksheet source = (Excel.Worksheet)reportBook.Worksheets[sheetName];
                    source.Copy(Type.Missing, exportBook.Worksheets[exportBook.Worksheets.Count]);
                    Excel.Worksheet copy = (Excel.Worksheet)exportBook.Worksheets[exportBook.Worksheets.Count];
                    Excel.Range usedRange = copy.UsedRange;
                    usedRange.Value2 = usedRange.Value2;
                }
                if (exportBook.Worksheets.Count > 1)
                {
                    firstSheet.Delete();
                }
                // The copies keep their sheets' names (a copy next to the new book's own sheet of
                // the same name was named "Sheet1 (2)"), so Import finds the report's sheets.
                int index = 1;
                foreach (string sheetName in sheetNames)
                {
                    ((Excel.Worksheet)exportBook.Worksheets[index++]).Name = sheetName;
                }
                exportBook.SaveAs(fileName);
            }
            finally
            {
                exportBook.Close(false, Type.Missing, Type.Missing);
                reportBook.Activate();
                application.DisplayAlerts = displayAlerts;
            }
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
                saveFileDialog.FileName = textBoxFileName.Text;
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    textBoxFileName.Text = saveFileDialog.FileName;
                }
            }
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            if (checkedListBoxSheets.CheckedItems.Count == 0 || string.IsNullOrEmpty(textBoxFileName.Text))
            {
                return;
            }
            Export(SelectedSheets, textBoxFileName.Text);
            MessageBox.Show(Resources.MSGEXPORTREPORTDONE, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            DialogResult = DialogResult.OK;
        }
    }
}
