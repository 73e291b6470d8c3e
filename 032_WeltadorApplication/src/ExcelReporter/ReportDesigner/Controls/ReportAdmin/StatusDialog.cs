using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls.ReportAdmin
{
    /// <summary>
    /// Modeless window that shows, line by line, how a long server operation (such as deleting all
    /// revisions of reports) goes on. When the work is done it names the log file the lines were
    /// also written to, opens it on request and can be closed.
    /// </summary>
    public partial class StatusDialog : Form
    {
        private string logFilePath;

        public StatusDialog()
        {
            InitializeComponent();
            buttonClose.Enabled = false;
            linkLabelLogFile.Visible = false;
        }

        /// <summary>Adds a status line at the end and shows it at once.</summary>
        public void AddLine(string line)
        {
            listBoxStatus.Items.Add(line ?? string.Empty);
            listBoxStatus.TopIndex = listBoxStatus.Items.Count - 1;
            // The caller runs on the UI thread, so the window is repainted between the lines.
            listBoxStatus.Refresh();
        }

        /// <summary>The log file that holds the lines of this run.</summary>
        public void SetLogFilePath(string path)
        {
            logFilePath = path;
            linkLabelLogFile.Text = path;
            linkLabelLogFile.Visible = !string.IsNullOrEmpty(path);
        }

        /// <summary>The work has ended: the window may be closed now.</summary>
        public void NotifyWorkDone()
        {
            progressBarWork.Style = ProgressBarStyle.Continuous;
            progressBarWork.Value = progressBarWork.Maximum;
            buttonClose.Enabled = true;
            buttonClose.Focus();
        }

        private void linkLabelLogFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!string.IsNullOrEmpty(logFilePath) && File.Exists(logFilePath))
            {
                Process.Start(logFilePath);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void StatusDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The window stays while the work goes on.
            if (!buttonClose.Enabled && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
        }
    }
}
