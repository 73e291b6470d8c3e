/*
 * Shows a dialog that reads the running application's deployment manifest, counts its optional
 * file groups and their sizes, and then finds on a background worker which groups still have a
 * file absent from the startup folder. Load fills allGroups and allFilesAllGroups first, because
 * the worker needs allGroups for its percentage, and then starts backgroundWorker1. That worker's
 * progress and completion handlers update the labels, enable the Download button and start a
 * countdown. The Report button stops the countdown and runs backgroundWorker2, which lists every
 * manifest entry with its group and asks the deployment whether each optional group is downloaded.
 * Callers read MissingGroups and TotalMissingBytes after the dialog closes.
 */
using System;
using System.Deployment.Application;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace Weltador.Elredor.Diagnostics
{
    /// <summary>
    /// Closes with DialogResult.OK when Download is clicked or the countdown runs out, and with
    /// Cancel through the Cancel button.
    /// </summary>
    internal class CheckDownloadCache : System.Windows.Forms.Form
    {
        /// <summary>
        /// Used only by the report to ask whether a group is downloaded; it stays null when the
        /// parameterless constructor is used.
        /// </summary>
        private System.Deployment.Application.ApplicationDeployment dep;
        /// <summary>
        /// Maps each group name to the first file seen for it, over optional entries that carry a
        /// group. Its count is the denominator of the scan's progress percentage.
        /// </summary>
        private System.Collections.Generic.SortedList<string, string> allGroups = new SortedList<string, string>();
        /// <summary>
        /// Holds the groups with at least one file not found under the startup path; it is filled
        /// on backgroundWorker1's thread.
        /// </summary>
        private System.Collections.Generic.SortedList<string, string> missingGroups = new SortedList<string, string>();
        /// <summary>
        /// Keys are "group#file" for every dependency and file entry, with "[Initial Download]" as
        /// the group when none is set. Values are the raw optional attribute, which may be null.
        /// </summary>
        private System.Collections.Generic.SortedList<string, string> allFilesAllGroups = new SortedList<string, string>();
        /// <summary>
        /// Holds the groups whose files so far were all present. A group leaves this list once a
        /// missing file is found for it, so the two lists together count the groups decided so far.
        /// </summary>
        private System.Collections.Generic.SortedList<string, string> alreadyDownloadedGroups = new SortedList<string, string>();
        /// <summary>
        /// Sum of the size attributes counted for missing groups; it is set only when
        /// backgroundWorker1's work returns.
        /// </summary>
        private int totalMissingBytes;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBoxClickOnceLogo;
        private System.Windows.Forms.Label elredorLabelHeader;
        private System.Windows.Forms.Label elredorLabelMessage;
        private System.Windows.Forms.Button elredorButtonCancel;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label elredorLabelProgress;
        private System.Windows.Forms.Label labelDeploymentSummary;
        private System.Windows.Forms.Label labelMissingPackages;
        private System.Windows.Forms.Button buttonDownload;
        /// <summary>
        /// The first number shown on the Download button; see timerCountDown_Tick for the trace
        /// down to closing.
        /// </summary>
        private int countDown = 10;
        private System.Windows.Forms.Timer timerCountDown;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Button buttonReport;
        private DebugMainTraceView listViewReport;
        private System.Windows.Forms.ColumnHeader columnHeaderFile;
        private System.Windows.Forms.ColumnHeader columnHeaderGroup;
        private System.Windows.Forms.ColumnHeader columnHeaderOptional;
        private System.Windows.Forms.ColumnHeader columnHeaderDownloaded;
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        private System.Windows.Forms.ProgressBar progressBar2;
        private System.Windows.Forms.Label labelReportProgress;

        public CheckDownloadCache()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The deployment passed here is what the report queries for downloaded groups.
        /// </summary>
        public CheckDownloadCache(System.Deployment.Application.ApplicationDeployment deployment)
            : this()
        {
            this.dep = deployment;
        }

        /// <summary>
        /// Meaningful only after backgroundWorker1 has completed. Keys are group names, and values
        /// are the file that first put the group in the list.
        /// </summary>
        public System.Collections.Generic.SortedList<string, string> MissingGroups
        {
            get { return this.missingGroups; }
        }

        public int TotalMissingBytes
        {
            get { return this.totalMissingBytes; }
        }

        private void CheckDownloadCache_Load(object sender, System.EventArgs e)
        {
            // allGroups must be filled before the worker starts, because AddGroup divides by its
            // count when it reports progress.
            int totalBytes = this.GetGroups(GroupKind.AllGroups, this.allGroups);
            this.GetGroups(GroupKind.AllFilesAllGroups, this.allFilesAllGroups);
            // The label's designer text is the format string, taking the group count and the
            // formatted byte total. Formatting replaces the placeholders, so this works only once.
            this.labelDeploymentSummary.Text = string.Format(this.labelDeploymentSummary.Text, this.allGroups.Count, ProgressFormatter.FormatBytes(totalBytes));

            this.backgroundWorker1.RunWorkerAsync();
        }

        private void elredorButtonCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Closing only requests cancellation of a running worker and does not wait for it to stop.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (this.backgroundWorker1.IsBusy)
            {
                this.backgroundWorker1.CancelAsync();
            }

            if (this.backgroundWorker2.IsBusy)
            {
                this.backgroundWorker2.CancelAsync();
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// AllGroups and MissingGroups look only at entries whose optional attribute is exactly
        /// "true"; AllFilesAllGroups takes every entry.
        /// </summary>
        private enum GroupKind { AllGroups, MissingGroups, AllFilesAllGroups };

        /// <summary>
        /// Each call rescans the manifest bytes of the current activation context. It passes the
        /// codebase of each dependentAssembly in a dependency element, and the name of each file
        /// element, to AddGroup, and returns the byte total that AddGroup accumulates.
        /// </summary>
        private int GetGroups(GroupKind groupKind, System.Collections.Generic.SortedList<string, string> groups)
        {
            int totalBytes = 0;

            using (MemoryStream stream = new MemoryStream(System.AppDomain.CurrentDomain.ActivationContext.ApplicationManifestBytes))
            using (XmlReader manifestReader = XmlReader.Create(stream))
            {
                while (manifestReader.Read())
                {
                    if (manifestReader.NodeType == XmlNodeType.Element && !manifestReader.IsEmptyElement)
                    {
                        // if dependency is optional, search for dependent assemblies
                        if (manifestReader.Name == "dependency")
                        {
                            string optional = manifestReader.GetAttribute("optional");

                            // The comparison is case-sensitive, so "True" does not mark an entry
                            // optional.
                            if (groupKind == GroupKind.AllFilesAllGroups || optional != null && optional.Equals("true"))
                            {
                                // ReadSubtree confines this inner loop to the current dependency's
                                // descendants.
                                XmlReader depReader = manifestReader.ReadSubtree();
                                while (depReader.Read())
                                {
                                    if (depReader.NodeType == XmlNodeType.Element && !manifestReader.IsEmptyElement && depReader.Name == "dependentAssembly")
                                    {
                                        // dependentAssembly entries without a codebase are not
                                        // counted.
                                        string filename = depReader.GetAttribute("codebase");
                                        if (filename != null)
                                        {
                                            totalBytes = AddGroup(groupKind, groups, totalBytes, depReader, filename, optional);
                                        }
                                    }
                                }
                            }
                        }
                        else if (manifestReader.Name == "file" && manifestReader.HasAttributes)
                        {
                            string optional = manifestReader.GetAttribute("optional");
                            if (groupKind == GroupKind.AllFilesAllGroups || optional != null && optional.Equals("true"))
                            {
                                string filename = manifestReader.GetAttribute("name");
                                // For a file element, manifestReader itself is handed to AddGroup,
                                // so the group and size attributes come from that same element.
                                totalBytes = AddGroup(groupKind, groups, totalBytes, manifestReader, filename, optional);
                            }
                        }
                    }
                }
            }

            return totalBytes;
        }

        private bool IsMissing(string group, string filename)
        {
            // Only the file's existence under the application's startup folder is checked, with
            // the manifest path combined onto StartupPath.
            bool missing = !System.IO.File.Exists(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, filename));
            return missing;
        }

        /// <summary>
        /// Records one manifest entry in groups according to groupKind and returns totalBytes plus
        /// the entry's size when that size is counted. Entries without a group attribute are
        /// recorded only in AllFilesAllGroups mode.
        /// </summary>
        private int AddGroup(GroupKind groupKind, SortedList<string, string> groups, int totalBytes, XmlReader depReader, string filename, string optional)
        {
            string group = depReader.GetAttribute("group");

            if (group != null)
            {
                if (groupKind == GroupKind.AllFilesAllGroups)
                {
                    // SortedList.Add throws on a duplicate key, so a repeated group and file pair
                    // ends the scan with an exception.
                    groups.Add(group + "#" + filename, optional);
                }
                else if (groups.ContainsKey(group) || groupKind == GroupKind.AllGroups || IsMissing(@group, filename))
                {
                    // In MissingGroups mode a group enters on its first missing file, then counts
                    // every later file of that group; earlier files stay uncounted. Example: files
                    // a(100, present), b(200, missing), c(300, present) give 500.
                    if (!groups.ContainsKey(group))
                        groups.Add(group, filename);
                    alreadyDownloadedGroups.Remove(group);

                    int groupSize = 0;
                    // A missing or non-numeric size attribute adds nothing.
                    if (int.TryParse(depReader.GetAttribute("size"), out groupSize))
                        totalBytes += groupSize;
                }
                else if (groupKind == GroupKind.MissingGroups && !alreadyDownloadedGroups.ContainsKey(group))
                    alreadyDownloadedGroups.Add(group, filename);

                // Progress is the groups decided so far over all groups. For example, with 4
                // groups, 1 missing and 1 present gives (1+1)/4*100 = 50. The UI sees interim
                // counts only through this report from the worker thread.
                if (groupKind == GroupKind.MissingGroups)
                    this.backgroundWorker1.ReportProgress((int)(((float)(groups.Count + alreadyDownloadedGroups.Count) / (float)allGroups.Count) * 100), new MissingPackagesData(groups.Count, totalBytes));
            }
            else if (groupKind == GroupKind.AllFilesAllGroups)
                groups.Add(@"[Initial Download]#" + filename, optional);
            return totalBytes;
        }

        private void timerCountDown_Tick(object sender, System.EventArgs e)
        {
            // The post-decrement shows the current value, then lowers it: the ticks show 10, 9 and
            // so on down to 0. On the eleventh tick countDown reaches -1 and the form closes with
            // OK, about eleven seconds after the 1000 ms timer starts.
            this.buttonDownload.Text = string.Format(@"&Download ({0})", this.countDown--);
            if (this.countDown < 0)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Carries the running group count and byte total from the scan thread to
        /// backgroundWorker1_ProgressChanged.
        /// </summary>
        private class MissingPackagesData
        {
            private int groups;
            public MissingPackagesData(int groups, int totalSize)
            {
                this.groups = groups;
                this.totalSize = totalSize;
            }
            public int Groups
            {
                get { return this.groups; }
                set { this.groups = value; }
            }
            private int totalSize;
            public int TotalSize
            {
                get { return this.totalSize; }
                set { this.totalSize = value; }
            }
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on the worker thread; the total is stored only after the whole scan returns.
            this.totalMissingBytes = this.GetGroups(GroupKind.MissingGroups, this.missingGroups);
        }

        private void backgroundWorker1_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage;
            // AddGroup passes a MissingPackagesData with every report, which this cast relies on.
            MissingPackagesData missingPackagesData = e.UserState as MissingPackagesData;
            labelMissingPackages.Text = string.Format("Missing packages found {0}, total size {1}", missingPackagesData.Groups, ProgressFormatter.FormatBytes(missingPackagesData.TotalSize));
        }

        /// <summary>
        /// With nothing missing, Download is hidden and Cancel becomes Close. Otherwise Download
        /// becomes default and, unless the report is open, the countdown starts.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (this.missingGroups.Count == 0)
            {
                this.labelMissingPackages.Text = "No missing packages found";
                this.elredorButtonCancel.Text = "Close";
                this.elredorButtonCancel.NotifyDefault(true);
                this.buttonDownload.Visible = false;
            }
            else
            {
                this.buttonDownload.Enabled = true;
                this.buttonDownload.NotifyDefault(true);
                this.buttonDownload.Focus();
                if (this.buttonReport.Enabled)
                    this.timerCountDown.Start();
            }
        }

        private void buttonReport_Click(object sender, System.EventArgs e)
        {
            // A disabled Report button marks the report as open, which
            // backgroundWorker1_RunWorkerCompleted checks before starting the countdown. It also
            // keeps backgroundWorker2 from being started twice.
            this.buttonReport.Enabled = false;
            this.backgroundWorker1.CancelAsync();
            // Stopping the timer and restoring the caption keep the dialog from closing by itself
            // while the report is read.
            this.timerCountDown.Stop();
            this.buttonDownload.Text = "&Download";

            this.listViewReport.Items.Clear();
            this.backgroundWorker2.RunWorkerAsync();

            // The form grows by the list's height and its offset below the Report button, plus the
            // second progress bar and its vertical margins, so the report area fits below the
            // existing controls. The new size then becomes the minimum.
            this.Height += (this.listViewReport.Height + this.listViewReport.Top - this.buttonReport.Top + this.progressBar2.Height + this.progressBar2.Margin.Vertical);
            this.MinimumSize = new System.Drawing.Size(this.Width, this.Height);

            this.labelReportProgress.Visible = this.listViewReport.Visible = true;

            // With all four anchors the list stretches when the now sizable form is resized, while
            // the progress label and bar stay at the bottom edge.
            this.listViewReport.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.labelReportProgress.Anchor = this.progressBar2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
        }

        private void backgroundWorker2_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            int totalCount = this.allFilesAllGroups.Keys.Count;
            int currCount = 1;
            foreach (string key in this.allFilesAllGroups.Keys)
            {
                // Splitting on '#' takes the group before the first '#' and the file after it, up
                // to any next '#'.
                string[] s = key.Split('#');
                string group = s[0];
                string file = s[1];
                // Optional reads Yes whenever the entry had an optional attribute at all. Only
                // those entries are checked with IsFileGroupDownloaded; the others count as
                // downloaded. Example: entry 3 of 8 reports (int)37.5 = 37. With dep null the call
                // throws, and the error reaches RunWorkerCompleted.
                this.backgroundWorker2.ReportProgress((int)(((float)currCount / (float)totalCount) * 100), new DownloadReportData(group, file, this.allFilesAllGroups[key] != null, this.allFilesAllGroups[key] != null ? this.dep.IsFileGroupDownloaded(group) : true, currCount++, totalCount));
            }
        }

        private void backgroundWorker2_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            DownloadReportData downloadData = e.UserState as DownloadReportData;
            // Adds one row per report, with cells in the order of the column headers: file, group,
            // optional, downloaded.
            System.Windows.Forms.ListViewItem lvi = this.listViewReport.Items.Add(downloadData.File);
            lvi.SubItems.Add(downloadData.Group);
            lvi.SubItems.Add(downloadData.Optional ? "Yes" : "No");
            lvi.SubItems.Add(downloadData.Downloaded ? "Yes" : "No");
            progressBar2.Value = e.ProgressPercentage;
            labelReportProgress.Text = string.Format("Checked {0} packages of {1}. {2}% done.", downloadData.Current, downloadData.Total, e.ProgressPercentage);
        }

        /// <summary>
        /// One report row, created on the worker thread and read on the UI thread.
        /// </summary>
        private class DownloadReportData
        {
            private string group;
            public string Group
            {
                get { return this.group; }
            }
            private string file;
            public string File
            {
                get { return this.file; }
            }
            private bool optional;
            public bool Optional
            {
                get { return this.optional; }
            }
            private bool downloaded;
            public bool Downloaded
            {
                get { return this.downloaded; }
            }
            private int current;
            public int Current
            {
                get { return this.current; }
            }
            private int total;
            public int Total
            {
                get { return this.total; }
            }

            public DownloadReportData(string group, string file, bool optional, bool downloaded, int current, int total)
            {
                this.group = group;
                this.file = file;
                this.optional = optional;
                this.downloaded = downloaded;
                this.current = current;
                this.total = total;
            }
        }

        private void backgroundWorker2_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Errors from the report loop are only written to the trace; the rows already added
            // stay in the list.
            if (e.Error != null)
            {
                ElredorTrace.WriteLine("DownloadAllPackages", e.Error.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckDownloadCache));
            this.panel1 = new System.Windows.Forms.Panel();
            this.elredorLabelMessage = new System.Windows.Forms.Label();
            this.elredorLabelHeader = new System.Windows.Forms.Label();
            this.pictureBoxClickOnceLogo = new System.Windows.Forms.PictureBox();
            this.elredorButtonCancel = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.elredorLabelProgress = new System.Windows.Forms.Label();
            this.labelDeploymentSummary = new System.Windows.Forms.Label();
            this.labelMissingPackages = new System.Windows.Forms.Label();
            this.buttonDownload = new System.Windows.Forms.Button();
            this.timerCountDown = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.buttonReport = new System.Windows.Forms.Button();
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.listViewReport = new DebugMainTraceView();
            this.columnHeaderFile = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderGroup = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderOptional = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDownloaded = new System.Windows.Forms.ColumnHeader();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.labelReportProgress = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClickOnceLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.elredorLabelMessage);
            this.panel1.Controls.Add(this.elredorLabelHeader);
            this.panel1.Controls.Add(this.pictureBoxClickOnceLogo);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // elredorLabelMessage
            // 
            this.elredorLabelMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.elredorLabelMessage, "elredorLabelMessage");
            this.elredorLabelMessage.Name = "elredorLabelMessage";
            // 
            // elredorLabelHeader
            // 
            resources.ApplyResources(this.elredorLabelHeader, "elredorLabelHeader");
            this.elredorLabelHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.elredorLabelHeader.Name = "elredorLabelHeader";
            // 
            // pictureBoxClickOnceLogo
            // 
            resources.ApplyResources(this.pictureBoxClickOnceLogo, "pictureBoxClickOnceLogo");
            this.pictureBoxClickOnceLogo.Name = "pictureBoxClickOnceLogo";
            this.pictureBoxClickOnceLogo.TabStop = false;
            // 
            // elredorButtonCancel
            // 
            resources.ApplyResources(this.elredorButtonCancel, "elredorButtonCancel");
            this.elredorButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.elredorButtonCancel.Name = "elredorButtonCancel";
            this.elredorButtonCancel.UseVisualStyleBackColor = true;
            this.elredorButtonCancel.Click += new System.EventHandler(this.elredorButtonCancel_Click);
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // elredorLabelProgress
            // 
            resources.ApplyResources(this.elredorLabelProgress, "elredorLabelProgress");
            this.elredorLabelProgress.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.elredorLabelProgress.Name = "elredorLabelProgress";
            // 
            // labelDeploymentSummary
            // 
            resources.ApplyResources(this.labelDeploymentSummary, "labelDeploymentSummary");
            this.labelDeploymentSummary.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelDeploymentSummary.Name = "labelDeploymentSummary";
            // 
            // labelMissingPackages
            // 
            this.labelMissingPackages.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelMissingPackages, "labelMissingPackages");
            this.labelMissingPackages.Name = "labelMissingPackages";
            // 
            // buttonDownload
            // 
            resources.ApplyResources(this.buttonDownload, "buttonDownload");
            this.buttonDownload.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonDownload.Name = "buttonDownload";
            this.buttonDownload.UseVisualStyleBackColor = true;
            // 
            // timerCountDown
            // 
            this.timerCountDown.Interval = 1000;
            this.timerCountDown.Tick += new System.EventHandler(this.timerCountDown_Tick);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // buttonReport
            // 
            resources.ApplyResources(this.buttonReport, "buttonReport");
            this.buttonReport.Name = "buttonReport";
            this.buttonReport.UseVisualStyleBackColor = true;
            this.buttonReport.Click += new System.EventHandler(this.buttonReport_Click);
            // 
            // backgroundWorker2
            // 
            this.backgroundWorker2.WorkerReportsProgress = true;
            this.backgroundWorker2.WorkerSupportsCancellation = true;
            this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
            this.backgroundWorker2.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker2_ProgressChanged);
            this.backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2_RunWorkerCompleted);
            // 
            // listViewReport
            // 
            resources.ApplyResources(this.listViewReport, "listViewReport");
            this.listViewReport.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.columnHeaderFile,
                this.columnHeaderGroup,
                this.columnHeaderOptional,
                this.columnHeaderDownloaded});
            this.listViewReport.FullRowSelect = true;
            this.listViewReport.GridLines = true;
            this.listViewReport.HideSelection = false;
            this.listViewReport.Name = "listViewReport";
            this.listViewReport.UseCompatibleStateImageBehavior = false;
            this.listViewReport.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderFile
            // 
            this.columnHeaderFile.Tag = "";
            resources.ApplyResources(this.columnHeaderFile, "columnHeaderFile");
            // 
            // columnHeaderGroup
            // 
            this.columnHeaderGroup.Tag = "";
            resources.ApplyResources(this.columnHeaderGroup, "columnHeaderGroup");
            // 
            // columnHeaderOptional
            // 
            this.columnHeaderOptional.Tag = "";
            resources.ApplyResources(this.columnHeaderOptional, "columnHeaderOptional");
            // 
            // columnHeaderDownloaded
            // 
            this.columnHeaderDownloaded.Tag = "";
            resources.ApplyResources(this.columnHeaderDownloaded, "columnHeaderDownloaded");
            // 
            // progressBar2
            // 
            resources.ApplyResources(this.progressBar2, "progressBar2");
            this.progressBar2.Name = "progressBar2";
            // 
            // labelReportProgress
            // 
            resources.ApplyResources(this.labelReportProgress, "labelReportProgress");
            this.labelReportProgress.Name = "labelReportProgress";
            // 
            // CheckDownloadCache
            // 
            this.AcceptButton = this.elredorButtonCancel;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.elredorButtonCancel;
            this.Controls.Add(this.labelReportProgress);
            this.Controls.Add(this.progressBar2);
            this.Controls.Add(this.listViewReport);
            this.Controls.Add(this.buttonReport);
            this.Controls.Add(this.buttonDownload);
            this.Controls.Add(this.labelMissingPackages);
            this.Controls.Add(this.labelDeploymentSummary);
            this.Controls.Add(this.elredorLabelProgress);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.elredorButtonCancel);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "CheckDownloadCache";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.CheckDownloadCache_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClickOnceLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
