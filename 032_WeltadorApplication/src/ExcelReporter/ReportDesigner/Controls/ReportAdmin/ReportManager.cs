/*
 * Lists the server's reports in a grid and runs one bulk operation over the ticked rows, one row
 * at a time. The constructor fixes the mode, which shows or hides the folder controls and decides
 * which connection add-in properties ProcessTemplate sets before each workbook opens.
 * buttonStart_Click checks the selection and the folder, asks for confirmation and clears the log
 * file. It then calls ProcessTemplate for each row; that method gets the file through
 * DownloadTemplate, opens and closes it in Excel, and reads the add-in's error properties back.
 * Each row's Tag carries its XlrTemplate from FillGrid to the start handler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Server.BrClientReportExecutionHandler;
using Weltador.Application.Br.Util;
using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.ExcelReporter.ServerAccess;
using Excel = Microsoft.Office.Interop.Excel;

namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls.ReportAdmin
{
    /// <summary>
    /// Bulk operations on the reports saved on the server. Each chosen report is opened in Excel
    /// with the connection add-in told what its start-up must do, and closed again:
    /// BulkSaveRepublish re-saves it (and republishes it when it is published),
    /// BulkDownloadValidate downloads it into a folder and validates it. The outcome of every
    /// report is shown in the list and written to a log file.
    /// </summary>
    public partial class ReportManager : Form
    {
        /// <summary>
        /// Set once at construction; every later choice between the download-and-validate path and
        /// the save-and-republish path reads it.
        /// </summary>
        private readonly ReportManagerMode mode;

        /// <summary>
        /// Without an argument the form opens in save-and-republish mode.
        /// </summary>
        public ReportManager() : this(ReportManagerMode.BulkSaveRepublish)
        {
        }

        public ReportManager(ReportManagerMode mode)
        {
            InitializeComponent();
            this.mode = mode;
            // Only the download mode writes into a chosen folder, so the folder label, text box
            // and browse button are hidden in the other mode.
            bool download = mode == ReportManagerMode.BulkDownloadValidate;
            Text = download ? "Download and Validate Reports" : "Save and Republish Reports";
            labelFolder.Visible = download;
            textBoxFolder.Visible = download;
            buttonBrowse.Visible = download;
            // The report list is loaded in the constructor, so the grid is filled before the form
            // is first shown.
            FillGrid(ReportAdmin.LoadReportList(true));
        }

        private void FillGrid(List<XlrTemplate> templates)
        {
            // Clearing first means a repeated call replaces the rows instead of appending; a null
            // list leaves the grid empty.
            dataGridViewReports.Rows.Clear();
            if (templates == null)
            {
                return;
            }
            // Sorting by definition id and then version id keeps the revisions of one report next
            // to each other.
            foreach (XlrTemplate template in templates.OrderBy(t => t.ReportDefinitionId).ThenBy(t => t.ReportVersionId))
            {
                // Values follow the column order: select box unticked, report, revision,
                // description, published (null counts as not published), and an empty result.
                int rowIndex = dataGridViewReports.Rows.Add(false, template.ReportDefinitionId, template.ReportVersionId, template.Description, template.Published ?? false, string.Empty);
                // The template is kept on its row so the start handler can get it back without a
                // lookup.
                dataGridViewReports.Rows[rowIndex].Tag = template;
            }
        }

        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            // Ticks all, or clears all when all are ticked already.
            bool all = dataGridViewReports.Rows.Cast<DataGridViewRow>().All(r => true.Equals(r.Cells[0].Value));
            // Example: with three rows of which two are ticked, all is false and all three become
            // ticked; a second click sees all ticked and clears them.
            foreach (DataGridViewRow row in dataGridViewReports.Rows)
            {
                row.Cells[0].Value = !all;
            }
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = textBoxFolder.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    textBoxFolder.Text = dialog.SelectedPath;
                }
            }
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            // Commits a pending checkbox edit; without it the box the user just clicked may not
            // yet read as ticked in Cells[0].Value.
            dataGridViewReports.EndEdit();
            // true.Equals treats a null or non-bool cell value as not ticked.
            List<DataGridViewRow> chosen = dataGridViewReports.Rows.Cast<DataGridViewRow>().Where(r => true.Equals(r.Cells[0].Value)).ToList();
            if (chosen.Count == 0)
            {
                // With nothing ticked the handler returns without any message.
                return;
            }
            // The folder must already exist, because the files are written straight into it.
            if (mode == ReportManagerMode.BulkDownloadValidate && !Directory.Exists(textBoxFolder.Text))
            {
                // Each resource string falls back to a literal text when it is null.
                MessageBox.Show(this, Resources.MSGCONFIRMDOWNLOAD1 ?? "Choose an existing folder to download the reports into.", ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string question = mode == ReportManagerMode.BulkDownloadValidate ? Resources.MSGCONFIRMDOWNLOAD : Resources.MSGCONFIRMBULKOPERATION;
            if (MessageBox.Show(this, question ?? "Do you want to process the selected reports?", ReportController.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            // The log file is emptied at the start of every run, so it holds only this run's
            // outcomes.
            string logPath = ExecutionLogger.GetLogPath(@"Bulk_Operation_Log.txt");
            ExecutionLogger.ClearLogFile(logPath);
            Cursor = Cursors.WaitCursor;
            try
            {
                // Rows run in grid order on the UI thread; ProcessTemplate turns its own
                // exceptions into a result text, so one failing report does not stop the rest.
                foreach (DataGridViewRow row in chosen)
                {
                    XlrTemplate template = (XlrTemplate)row.Tag;
                    row.Cells[5].Value = Resources.MSGDOWNLOADING ?? "Processing...";
                    // Repaints the grid so the processing text shows before ProcessTemplate blocks
                    // the thread.
                    dataGridViewReports.Refresh();
                    string result = ProcessTemplate(template);
                    row.Cells[5].Value = result;
                    ExecutionLogger.LogMessage(string.Format("{0} {1}: {2}", template.ReportDefinitionId, template.ReportVersionId, result), logPath);
                }
            }
            finally
            {
                // Restores the cursor even when the loop throws.
                Cursor = Cursors.Default;
            }
            // The log path is shown only once every chosen row has been processed.
            labelLog.Text = logPath;
        }

        /// <summary>Opens one report for the operation; returns its outcome as shown to the user.</summary>
        internal string ProcessTemplate(XlrTemplate template)
        {
            bool download = mode == ReportManagerMode.BulkDownloadValidate;
            try
            {
                // Save mode writes the file to the system temp folder; download mode writes it to
                // the chosen folder, where it remains after the workbook closes.
                string folder = download ? textBoxFolder.Text : Path.GetTempPath();
                string fileName = DownloadTemplate(template.TemplateId, folder);

                // The error properties are reset before opening, so values left by the previous
                // report cannot be read as this report's outcome.
                AddInManager.SetConnectionAddInProperty("ErrorString", string.Empty);
                AddInManager.SetConnectionAddInProperty("ErrorsFound", false);
                // Download mode asks only for validation; save mode asks for a re-save and, when
                // the template is published, also for a republish.
                if (download)
                {
                    AddInManager.SetConnectionAddInProperty("Validate", true);
                }
                else
                {
                    AddInManager.SetConnectionAddInProperty("ReSaveTemplateId", template.TemplateId);
                    if (template.Published ?? false)
                    {
                        AddInManager.SetConnectionAddInProperty("RePublishTemplateId", template.TemplateId);
                    }
                }
                AddInManager.SetConnectionAddInProperty("TemplateId", template.TemplateId);

                // The customization of the opened workbook does the work at its start-up and
                // hands the outcome back through the add-in's properties.
                Excel.Workbook workbook = ReportController.Application.Workbooks.Open(fileName);
                // Read after Open returns, once the workbook's start-up has run, and before the
                // workbook is closed.
                string errors = Convert.ToString(AddInManager.GetConnectionAddInProperty("ErrorString", string.Empty));
                bool errorsFound = Convert.ToBoolean(AddInManager.GetConnectionAddInProperty("ErrorsFound", false));
                // The argument false closes the workbook without saving changes in Excel.
                workbook.Close(false);

                // An error text takes precedence; the ErrorsFound flag alone gives a generic
                // message; neither means success, and in download mode the message names the
                // written file.
                if (!string.IsNullOrEmpty(errors))
                {
                    return errors;
                }
                if (errorsFound)
                {
                    return Resources.MSGBULKOPERATION ?? "Errors found";
                }
                return download ? (string.Format(Resources.MSGDOWNLOADSUCCESS ?? "{0}", fileName)) : (Resources.MSGBULKSAVEREPUBLISH ?? "Done");
            }
            catch (Exception ex)
            {
                // An exception becomes the row's result, using the inner exception's message when
                // there is one and the exception's own otherwise.
                return (ex.InnerException ?? ex).Message;
            }
            finally
            {
                // The request properties are cleared after every report, whether it succeeded or
                // failed, so a workbook opened later does not repeat the re-save, republish or
                // validation.
                AddInManager.SetConnectionAddInProperty("TemplateId", string.Empty);
                AddInManager.SetConnectionAddInProperty("ReSaveTemplateId", string.Empty);
                AddInManager.SetConnectionAddInProperty("RePublishTemplateId", string.Empty);
                AddInManager.SetConnectionAddInProperty("Validate", false);
            }
        }

        /// <summary>Writes the template's file from the server into the folder; returns its path.</summary>
        private static string DownloadTemplate(string templateId, string folder)
        {
            // Asks the server for the template with this id together with its file entries and
            // takes the first template's first file; First throws when nothing comes back, and
            // ProcessTemplate turns that into the row's result.
            XlrTemplateFile templateFile = ServerAccessor.Instance.GetXlrTemplate(
                new Dictionary<string, object> { { "TemplateId", new List<string> { templateId } } },
                true, new[] { typeof(XlrTemplate), typeof(XlrTemplateFile) }).First().TemplateFile.First();
            // GetFileName keeps only the name part of the stored file name, so the file lands
            // directly in the folder.
            string fileName = Path.Combine(folder, Path.GetFileName(templateFile.FileName));
            // FileMode.Create overwrites an existing file of the same name.
            using (Stream fileStream = new FileStream(fileName, FileMode.Create))
            using (Stream serverStream = ServerAccessor.Instance.GetTemplateFileFromServer(templateFile))
            {
                serverStream.CopyTo(fileStream);
            }
            return fileName;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Escape reaches the same button, since the designer makes it the form's CancelButton.
            Close();
        }
    }
}
