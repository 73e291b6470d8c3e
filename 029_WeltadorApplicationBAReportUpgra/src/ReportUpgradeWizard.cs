/*
 * Runs a four-step Windows Forms wizard that upgrades report workbooks, taken either from local
 * files or from server report sources, while keeping backups in a chosen folder. The `step`
 * counter (1 to 4) picks the visible panel, and only WizardNext and WizardPrev change it. Local
 * mode collects file paths in localReports from a file dialog or drag-drop. Server mode loads
 * serverReports through ServerManager, lets the user check entries, and copies the checked ones
 * into selectedServerReports on leaving step 2. Step 3 starts a BackgroundWorker that upgrades
 * each report and sends one ReportUpgradeState per report to the UI thread; on completion the
 * wizard moves to step 4 and lists the results.
 */
using System.Threading;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System;
using Weltador.Application.BAReportUpgradeUtility.Properties;
using Weltador.Application.Br.Server.BrClientUpgradeHandler;
using Microsoft.OData.Client;
using System.Drawing;

namespace Weltador.Application.BAReportUpgradeUtility
{
    public class ReportUpgradeWizard : Form
    {
        /// <summary>
        /// Immutable pair of display name and upgrade outcome. The worker thread passes it as
        /// ProgressChanged user state, and the UI thread collects it in reportStates.
        /// </summary>
        private class ReportUpgradeState
        {
            public UpgradeStatus UpgradeStatus { get; private set; }
            public string ReportName { get; private set; }

            public ReportUpgradeState(string _reportName, UpgradeStatus _upgradeStatus)
            {                
                this.ReportName = _reportName;
                this.UpgradeStatus = _upgradeStatus;
            }
        }

        /// <summary>
        /// Set only by rbMode_CheckedChanged; until a mode radio button is checked it holds the
        /// enum's default value. The worker thread reads it in bwAsync_DoWork.
        /// </summary>
        private UpgradeMode mode;
        /// <summary>
        /// A HashSet, so adding the same path again is ignored and AddReportFile returns false. The
        /// default comparer is ordinal, so paths that differ only in letter case count as different
        /// entries.
        /// </summary>
        private HashSet<string> localReports;
        /// <summary>
        /// Keyed as SourceTableName + "^" + SourceObjid; Dictionary.Add throws if two fetched
        /// reports produce the same key.
        /// </summary>
        private Dictionary<string, XlrUpgReport> serverReports;
        /// <summary>
        /// Rebuilt from the checked list items when leaving step 2 in server mode; bwAsync_DoWork
        /// iterates it for the server upgrade.
        /// </summary>
        private Dictionary<string, XlrUpgReport> selectedServerReports;
        private BackgroundWorker bwAsyncWorker = new BackgroundWorker();
        /// <summary>
        /// Appended only on the UI thread in bwAsync_ProgressChanged, in the order progress reports
        /// arrive; read to fill the result list on step 4.
        /// </summary>
        private List<ReportUpgradeState> reportStates;
        /// <summary>
        /// Starts at 0, and the constructor's InitializeWizard call to WizardNext makes it 1.
        /// Values 1 to 4 map to panelSTEP1 to panelSTEP4.
        /// </summary>
        private int step;
        /// <summary>
        /// Comes from the folder dialog or the text box. While it is null or empty, Next stays
        /// disabled on step 2. It is passed to FileProcessor.UpgradeReport for every report.
        /// </summary>
        private string backupPath;

        bool bShiftAPressed;
        bool bShiftDPressed;

        /// <summary>
        /// Holds designer components such as imageList1 and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// InitializeComponent must run first because InitializeWizard touches the controls.
        /// InitializeWizard moves the wizard from step 0 to step 1, and that path reads none of the
        /// collections, so they can be created afterwards.
        /// </summary>
        public ReportUpgradeWizard()
        {
            InitializeComponent();
            InitializeWizard();
            InitializeBackgroundWorker();

            localReports    = new HashSet<string>();
            serverReports   = new Dictionary<string, XlrUpgReport>();
            selectedServerReports = new Dictionary<string, XlrUpgReport>();
            reportStates    = new List<ReportUpgradeState>();
        }

        #region Click & Change Events

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (SelectReportList())
            {
                RefreshReportListView();
            }
        }

        /// <summary>
        /// Drops each selected item from both localReports and the list. At the same time it counts
        /// the unselected .xls paths that remain, to decide whether linkLabelVsto2005 stays
        /// visible. Example: a.xls unselected and b.xlsx selected removes b.xlsx, counts 1 and
        /// shows the link.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            int notSelectedOleFileCount = 0;


            foreach (ListViewItem item in reportsView.Items)
            {
                if (item.Selected)
                {
                    if (localReports.Remove(item.Text))
                    {
                        reportsView.Items.Remove(item);
                    }
                }
                else
                {
                    notSelectedOleFileCount = notSelectedOleFileCount + ((IsOleFile(item.Text) == true) ? 1 : 0);
                }
            }

            btnRemove.Enabled = localReports.Count == 0 ? false : true;
            // Next needs at least one local report and a non-empty backup path.
            btnNext.Enabled = (localReports.Count == 0 || string.IsNullOrEmpty(backupPath) ? false : true);

            linkLabelVsto2005.Visible = (notSelectedOleFileCount > 0 ? true : false);
        }

        /// <summary>
        /// Only requests cancellation. The worker checks CancellationPending after finishing each
        /// report, so the report in progress completes first. Disabling the button stops repeated
        /// requests.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (bwAsyncWorker.IsBusy)
            {
                btnCancel.Enabled = false;
                bwAsyncWorker.CancelAsync();
            }
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            WizardPrev();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            WizardNext();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Only local mode sets the Copy effect. Otherwise the effect is left unchanged, so files
        /// cannot be dropped in server mode.
        /// </summary>
        private void reportsView_DragEnter(object sender, DragEventArgs e)
        {
            if (mode == UpgradeMode.Local)
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Each dropped path goes through AddReportFile, which rejects missing paths, directories
        /// (FileInfo.Exists is false for them), other extensions and duplicates. The list is then
        /// rebuilt from localReports.
        /// </summary>
        private void reportsView_DragDrop(object sender, DragEventArgs e)
        {
            if (mode == UpgradeMode.Local && e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] dropppedObjects = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (dropppedObjects.Length > 0)
                {
                    foreach (string item in dropppedObjects)
                    {
                        AddReportFile(item);
                    }

                    RefreshReportListView();
                }
            }
        }

        /// <summary>
        /// RefreshReportListView attaches this handler only when it builds the server list, and the
        /// mode check still guards it. It keeps Next tied to at least one checked report plus a
        /// backup path.
        /// </summary>
        private void reportsView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (mode == UpgradeMode.Server)
            {
                btnNext.Enabled = (reportsView.CheckedItems.Count == 0 || string.IsNullOrEmpty(backupPath) ? false : true);
            }
        }

        /// <summary>
        /// Both radio buttons share this handler, and the one being unchecked also raises it. The
        /// rb.Checked filter makes the body run once per switch.
        /// </summary>
        private void rbMode_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb == null)
            {
                return;
            }
            
            if (rb.Checked == true)
            {
                if (rbModeLocal.Checked == true)
                {
                    mode = UpgradeMode.Local;
                }
                else
                {
                    mode = UpgradeMode.Server;
                }

                bool isServerMode = (mode == UpgradeMode.Server);

                // The source boxes matter only in server mode. Switching to server enables and
                // checks all three; switching to local disables and clears them.
                chkArchivedInfoSrv.Enabled = isServerMode;
                chkPublishedReports.Enabled = isServerMode;
                chkExpArc.Enabled = isServerMode;                
                chkArchivedInfoSrv.Checked = isServerMode;
                chkPublishedReports.Checked = isServerMode;
                chkExpArc.Checked = isServerMode;                
                // Boxes already at the mode's value raise no CheckedChanged: set Next as their handler does.
                chkReportSource_CheckedChanged(rb, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Acts only on step 1, where server mode needs at least one report source checked before
        /// Next is enabled. Local mode needs nothing more at this step.
        /// </summary>
        private void chkReportSource_CheckedChanged(object sender, EventArgs e)
        {
            if (this.step == 1)
            {
                if (this.rbModeServer.Checked)
                {
                    btnNext.Enabled = (this.chkArchivedInfoSrv.Checked == true || this.chkPublishedReports.Checked == true || this.chkExpArc.Checked == true);
                }
                else
                {
                    btnNext.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Setting txtBackupLocation.Text raises txtBackupLocation_TextChanged, which stores the
        /// path again and recomputes Next.
        /// </summary>
        private void btnBackupLocationSelector_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                backupPath = dialog.SelectedPath;
                txtBackupLocation.Text = backupPath;
            }
        }

        /// <summary>
        /// The text box is read-only, so its text normally changes through the folder selector.
        /// &amp;&amp; binds tighter than ||, so Next is disabled when there are neither local
        /// reports nor checked items, or when the path is empty. Example: server mode with 3
        /// checked items and a path enables Next.
        /// </summary>
        private void txtBackupLocation_TextChanged(object sender, EventArgs e)
        {
            backupPath = txtBackupLocation.Text;
            btnNext.Enabled = (localReports.Count == 0 && reportsView.CheckedItems.Count == 0 || string.IsNullOrEmpty(backupPath) ? false : true);
        }

        /// <summary>
        /// The link becomes visible whenever the report list contains .xls files; clicking it hands
        /// the address to Process.Start.
        /// </summary>
        private void linkLabelVsto2005_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(@"https://www.microsoft.com/en-us/download/details.aspx?id=24263");
        }

        #endregion

        #region Helper

        /// <summary>
        /// Maps an upgrade outcome to the text shown in the result list. FileNotFound shares the
        /// generic error text, BackupError uses FileProcessor's own message, and any value not
        /// listed falls back to the generic error text.
        /// </summary>
        private string GetReportState(UpgradeStatus _upgradeStatus)
        {
            switch (_upgradeStatus)
            {
                case UpgradeStatus.Done:
                    return Resources.REPORTSTATEDONE;
                case UpgradeStatus.AlreadyUpgraded:
                    return Resources.REPORTSTATEALREADYUPGRADED;
                case UpgradeStatus.NotABAReport:
                    return Resources.REPORTSTATENOTBA;
                case UpgradeStatus.Error:
                    return Resources.REPORTSTATEERROR;
                case UpgradeStatus.FileNotFound:
                    return Resources.REPORTSTATEERROR;
                case UpgradeStatus.FileReadOnly:
                    return Resources.REPORTSTATEFILEREADONLY;
                case UpgradeStatus.BackupError:
                    return FileProcessor.BackupErrorMessage;
                case UpgradeStatus.NotSupportedFileFormat:
                    return Resources.REPORTSTATENOTSUPPORTEDFILEFORMAT;
            }
            return Resources.REPORTSTATEERROR;
        }

        /// <summary>
        /// The indices point into imageList1, whose keys are 0 BigOkey, 1 BigWarning and 2
        /// BigError. Already-upgraded reports therefore show the OK icon, and unlisted values show
        /// the error icon.
        /// </summary>
        private int GetReportStateIconIndex(UpgradeStatus _upgradeStatus)
        {
            switch (_upgradeStatus)
            {
                case UpgradeStatus.Done:
                    return 0;
                case UpgradeStatus.AlreadyUpgraded:
                    return 0;
                case UpgradeStatus.NotABAReport:
                    return 1;
                case UpgradeStatus.Error:
                    return 2;
                case UpgradeStatus.BackupError:
                    return 2;
                case UpgradeStatus.FileNotFound:
                    return 2;
                case UpgradeStatus.FileReadOnly:
                    return 2;
                case UpgradeStatus.NotSupportedFileFormat:
                    return 1;
                default:
                    return 2;
            }            
        }

        /// <summary>
        /// Builds the table names sent to ServerManager.PopulateReportList, in the order published,
        /// archived, then the chkExpArc source. It returns an empty array when no box is checked,
        /// and in that case step 1 keeps Next disabled in server mode.
        /// </summary>
        private string[] GetReportSourceList()
        {
            List<string> reportSourceList = new List<string>();
            if (chkPublishedReports.Checked == true)
            {
                reportSourceList.Add("XLR_TEMPLATE_FILE_TAB");
            }
            if (chkArchivedInfoSrv.Checked == true)
            {
                reportSourceList.Add("EXCEL_REPORT_ARCHIVE_TAB");
            }            
            if (chkExpArc.Checked == true)
            {
                reportSourceList.Add("XLR_BA_CLIENT_ARCHIVE_TAB");
            }

            return reportSourceList.ToArray();
        }

        /// <summary>
        /// Inverse of GetReportSourceList: it turns a table name into the matching checkbox caption
        /// for the source column. Unknown names give an empty string.
        /// </summary>
        private string GetTranslatedSourceName(string tableName)
        {
            switch (tableName)
            {
                case "XLR_TEMPLATE_FILE_TAB":
                    return this.chkPublishedReports.Text;
                case "EXCEL_REPORT_ARCHIVE_TAB":
                    return this.chkArchivedInfoSrv.Text;
                case "XLR_BA_CLIENT_ARCHIVE_TAB":
                    return this.chkExpArc.Text;
                default:
                    return string.Empty;
            }
        }

        #endregion

        #region UI Handlers     

        /// <summary>
        /// Sets a fixed size, keeps the navigation buttons anchored top-right and colors the side
        /// banners. The closing WizardNext call moves the wizard from step 0 to step 1.
        /// </summary>
        private void InitializeWizard()
        {
            this.Width = 520;
            this.Height = 390;

            btnPrev.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            btnNext.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            btnClose.Anchor = (AnchorStyles.Top | AnchorStyles.Right);

            panelSTEP1.Dock = DockStyle.Fill;
            panelSTEP2.Dock = DockStyle.Fill;
            panelSTEP3.Dock = DockStyle.Fill;
            panelSTEP4.Dock = DockStyle.Fill;

            
            Color BARColor = panelStep1Pic.BackColor = Color.FromArgb(91, 22, 159); // pretty purple                                     
            panelStep2Pic.BackColor = BARColor;
            panelStep3Pic.BackColor = BARColor;
            panelStep4Pic.BackColor = BARColor;

            labelStep1.ForeColor = labelStep2.ForeColor = labelStep3.ForeColor = labelStep4.ForeColor = Color.FromArgb(255, 255, 255);
            
            WizardNext();
        }

        /// <summary>
        /// Wires the handlers once. Because the worker is started from the UI thread,
        /// ProgressChanged and RunWorkerCompleted run on the UI thread and can touch controls.
        /// </summary>
        private void InitializeBackgroundWorker()
        {
            bwAsyncWorker.WorkerReportsProgress = true;
            bwAsyncWorker.WorkerSupportsCancellation = true;
            bwAsyncWorker.ProgressChanged += new ProgressChangedEventHandler(bwAsync_ProgressChanged);
            bwAsyncWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwAsync_RunWorkerCompleted);
            bwAsyncWorker.DoWork += new DoWorkEventHandler(bwAsync_DoWork);
        }

        /// <summary>
        /// Returns true on OK even when AddReportFile accepted none of the files, so the caller
        /// rebuilds the list anyway.
        /// </summary>
        private bool SelectReportList()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "WELTADOR Business Reporter Reports (*.xls;*.xlsx;*.xlsm)|*.xls;*.xlsx;*.xlsm|All files (*.*)|*.*";
            dlg.Multiselect = true;
            if(dlg.ShowDialog() == DialogResult.OK)
            {
                foreach (var reportFile in dlg.FileNames)
                {
                    AddReportFile(reportFile);
                }
                
                return true;
            }
            return false;
        }

        /// <summary>
        /// The extension is lower-cased before comparing, so "Sales.XLSX" is accepted. The return
        /// value is HashSet.Add's result, which is false for a duplicate path.
        /// </summary>
        private bool AddReportFile(string filePath)
        {
            FileInfo file = new FileInfo(filePath);
            if (file.Exists)
            {
                if (file.Extension.ToLower().Equals(".xls") || file.Extension.ToLower().Equals(".xlsx") || file.Extension.ToLower().Equals(".xlsm"))
                {
                    return localReports.Add(filePath);
                }
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the list from scratch for the current mode. Local mode uses a single path
        /// column without checkboxes and detaches ItemChecked. Server mode adds name and source
        /// columns and checkboxes, checks every item and stores the XlrUpgReport in Tag for
        /// WizardNext. After building the list, it warns once if any .xls reports are present.
        /// </summary>
        private void RefreshReportListView()
        {
            reportsView.Items.Clear();
            bool found = false;            
            int oleFileCount = 0;

            if (mode == UpgradeMode.Local)
            {
                reportsView.CheckBoxes = false;

                reportsView.Columns.Clear();
                reportsView.Columns.Add(Resources.RPTLISTCOLPATH, 350);

                reportsView.ItemChecked -= this.reportsView_ItemChecked;
                reportsView.Sorting = System.Windows.Forms.SortOrder.Ascending;

                if (localReports.Count > 0)
                {
                    foreach (var report in localReports)
                    {
                        reportsView.Items.Add(report);
                        GetOleFileCount(mode, report, ref oleFileCount);
                    }
                }

                // In local mode, found means the list has any items.
                found = (reportsView.Items.Count == 0 ? false : true);
            }
            else
            {
             
                reportsView.CheckBoxes = true;

                reportsView.Columns.Clear();
                reportsView.Columns.Add(Resources.RPTLISTCOLNAME, 160);
                reportsView.Columns.Add(Resources.RPTLISTCOLSOURCE, 210);

                reportsView.ItemChecked += this.reportsView_ItemChecked;                
                reportsView.Sorting = System.Windows.Forms.SortOrder.Ascending;
                
                if (serverReports.Count > 0)
                {
                    foreach (var report in serverReports)
                    {
                        XlrUpgReport reportItem = report.Value;
                        ListViewItem listViewItem = new ListViewItem(reportItem.FileName);
                        listViewItem.Tag = reportItem;
                        listViewItem.SubItems.Add(GetTranslatedSourceName(reportItem.SourceTableName));
                        listViewItem.Checked = true;
                        reportsView.Items.Add(listViewItem);

                        GetOleFileCount(mode, reportItem.FileName, ref oleFileCount);
                    }
                }

                // In server mode, found counts only checked items; all of them were just checked,
                // so this equals the item count.
                found = (reportsView.CheckedItems.Count == 0 ? false : true);
                btnSelAll.Enabled = found;
                btnUnselAll.Enabled = found;                
            }

            btnRemove.Enabled = found;
            // Next requires both a usable list and a backup path.
            btnNext.Enabled = (found == false || string.IsNullOrEmpty(backupPath) ? false : true);

            if (oleFileCount > 0)
            {
                MessageBox.Show(Resources.MSGEXCEL2003REPORT,
                                Resources.MSGAPPLICATIONNAME,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                linkLabelVsto2005.Visible = true;
            }
        }

        /// <summary>
        /// Counts .xls reports case-insensitively. Local paths use FileInfo.Extension; server names
        /// use the text from the last dot, so "Sales.XLS" becomes ".xls" and is counted.
        /// </summary>
        private void GetOleFileCount(UpgradeMode upgradeMode, string report, ref int oleFileCount)
        {
            if (upgradeMode == UpgradeMode.Local)
            {
                FileInfo f = new FileInfo(report);
                if (f.Extension.ToLower() == ".xls")
                {
                    ++oleFileCount;
                }
            }
            else
            {
                if (report.Substring(report.LastIndexOf('.')).ToLower() == ".xls")
                {
                    ++oleFileCount;
                }
            }
        }

        /// <summary>
        /// Clears and reloads the server list for the currently checked sources. Example key: table
        /// "XLR_TEMPLATE_FILE_TAB" with object id 42 becomes "XLR_TEMPLATE_FILE_TAB^42". A null or
        /// empty result leaves the dictionary empty.
        /// </summary>
        private void FetchServerReports()
        {
            serverReports.Clear();
        
            DataServiceCollection<XlrUpgReport> results = ServerManager.PopulateReportList(GetReportSourceList());
            
            if (results != null && results.Count > 0)
            {
                foreach (var item in results)
                {
                    serverReports.Add(item.SourceTableName + "^" + item.SourceObjid, item);
                }
            }
        }

        /// <summary>
        /// In local mode it only redraws the list from localReports; WizardNext hides this button
        /// in that mode.
        /// </summary>
        private void btnPopulate_Click(object sender, EventArgs e)
        {
            if (mode == UpgradeMode.Server)
            {
                FetchServerReports();
            }

            this.RefreshReportListView();
        }

        /// <summary>
        /// BeginUpdate and EndUpdate hold back redrawing while every item is checked. Each change
        /// still raises ItemChecked, which recomputes Next.
        /// </summary>
        private void btnSelAll_Click(object sender, EventArgs e)
        {
            if (mode == UpgradeMode.Server && reportsView.Items.Count > 0)
            {
                reportsView.BeginUpdate();
                foreach (ListViewItem item in reportsView.Items)
                {
                    item.Checked = true;
                }
                reportsView.EndUpdate();
            }
        }

        /// <summary>
        /// Clearing all checks makes reportsView_ItemChecked disable Next until something is
        /// checked again.
        /// </summary>
        private void btnUnselAll_Click(object sender, EventArgs e)
        {
            if (mode == UpgradeMode.Server && reportsView.Items.Count > 0)
            {
                reportsView.BeginUpdate();
                foreach (ListViewItem item in reportsView.Items)
                {
                    item.Checked = false;
                }
                reportsView.EndUpdate();
            }
        }

        #endregion

        #region Wizzard

        /// <summary>
        /// Prev is enabled only on step 2, so in practice this returns to step 1. The step-1 layout
        /// is redone the next time WizardNext leaves step 1.
        /// </summary>
        private void WizardPrev()
        {
            step--;

            panelSTEP1.Visible = (step == 1);
            panelSTEP2.Visible = (step == 2);
            panelSTEP3.Visible = (step == 3);
            panelSTEP4.Visible = (step == 4);

            btnPrev.Enabled = (!(step == 1) ? true : false);
            btnNext.Enabled = (!(step == 4) ? true : false);
            linkLabelVsto2005.Visible = false;
          
        }

        /// <summary>
        /// Advances one step and prepares the panel for the new step. Leaving step 1 lays out the
        /// side buttons for the mode. Leaving step 2 in server mode snapshots the checked reports.
        /// Arriving at step 2 loads the list, and arriving at step 3 starts the upgrade.
        /// </summary>
        private void WizardNext()
        {
            linkLabelVsto2005.Visible = false;
            if (step == 1)
            {
                // btnAdd's X position serves as the shared column, so both layouts line up, with
                // rows at Y 0, 30 and 60.
                int buttonLeg = this.btnAdd.Location.X;
                if (mode == UpgradeMode.Local)
                {
                    btnAdd.Visible = true;
                    btnRemove.Visible = true;
                    btnAdd.Location = new Point(buttonLeg, 0);
                    btnRemove.Location = new Point(buttonLeg, 30);
                    btnSelAll.Visible = false;
                    btnUnselAll.Visible = false;
                    btnPopulate.Visible = false;
                }
                else
                {
                    btnAdd.Visible = false;
                    btnRemove.Visible = false;
                    btnSelAll.Location = new Point(buttonLeg, 0);
                    btnUnselAll.Location = new Point(buttonLeg, 30);
                    btnPopulate.Location = new Point(buttonLeg, 60);
                    btnSelAll.Visible = true;
                    btnUnselAll.Visible = true;
                    btnPopulate.Visible = true;
                }
            }

            // With nothing checked, it returns without changing the step, so the wizard stays on
            // step 2. Local mode passes straight through.
            if (step == 2 && mode == UpgradeMode.Server)
            {
                if (reportsView.CheckedItems.Count > 0)
                {
                    selectedServerReports.Clear();
                    foreach(ListViewItem item in reportsView.CheckedItems)
                    {
                        XlrUpgReport report = item.Tag as XlrUpgReport;
                        // Tag was set in RefreshReportListView; the key matches the one used in
                        // FetchServerReports.
                        selectedServerReports.Add(report.SourceTableName + "^" + report.SourceObjid, report);
                    }
                }
                  else
                {
                    return;
                }
            }

            step++;

            panelSTEP1.Visible = (step == 1);
            panelSTEP2.Visible = (step == 2);
            panelSTEP3.Visible = (step == 3);
            panelSTEP4.Visible = (step == 4);

            btnPrev.Enabled = (step == 2);
            // On arrival at step 2, Next is disabled until RefreshReportListView or a handler
            // enables it. It stays disabled on steps 3 and 4.
            btnNext.Enabled = (step == 1);


            if (step == 2)
            {
                if (mode == UpgradeMode.Server)
                {
                    FetchServerReports();
                }
                RefreshReportListView();
            }

            if (step == 3)
            {
                btnCancel.Enabled = true;
                // The marquee runs until the first progress report switches the bar to continuous.
                progressBarSetp3.Style = ProgressBarStyle.Marquee;
                bwAsyncWorker.RunWorkerAsync();
            }
        }

        #endregion

        #region Backgroundworker

        /// <summary>
        /// Runs on a worker thread and reads mode, backupPath and the report collections without
        /// touching controls. Percent is counter * (100 / count): with 3 reports, Convert.ToInt32
        /// gives 33, 67 and 100. Cancellation is checked after a report's state has been sent, so
        /// that report's result is still listed.
        /// </summary>
        private void bwAsync_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            int counter = 0;

            if (mode == UpgradeMode.Local)
            {            
                var count = localReports.Count;
                foreach (var reportFile in localReports)
                {
                    UpgradeStatus upgStatus = FileProcessor.UpgradeReport(reportFile, backupPath, "false");
                    ReportUpgradeState state = new ReportUpgradeState(reportFile, upgStatus);
                    counter++;
                    worker.ReportProgress(Convert.ToInt32((counter) * (100.0 / count)), state);

                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                }
            }
            else
            {
                var count = selectedServerReports.Count;
                foreach (var reportFile in selectedServerReports)
                {                    
                    // The server path downloads the report, upgrades the local copy and uploads it
                    // only when the upgrade returned Done. The upload result decides whether the
                    // final status is Done or Error. Other outcomes such as AlreadyUpgraded are
                    // kept without uploading.
                    UpgradeStatus upgStatus = UpgradeStatus.Error;
                    XlrUpgReport report = reportFile.Value;

                    // Download file
                    string fullFilePath = ServerManager.DownloadFile(report);
                    if (!string.IsNullOrEmpty(fullFilePath))
                    {
                        upgStatus = FileProcessor.UpgradeReport(fullFilePath, backupPath, "false");

                        // if success then upload file
                        if (upgStatus == UpgradeStatus.Done)
                        {
                            // The upgraded-report record is registered with the service container
                            // and then filled with the source table, row version and object id
                            // before UploadFile uses it.
                            XlrUpgradedReport upgradedReport = new XlrUpgradedReport();
                            ServerManager.UpgService.AddXlrUpgradedReport(ServerManager.UpgCrudContainer, upgradedReport);
                            { 
                                upgradedReport.SourceType = report.SourceTableName;
                                upgradedReport.UpgObjversion = report.SourceRowVersion;
                                upgradedReport.UpgRowid = report.SourceObjid;
                            }
                            

                            if (ServerManager.UploadFile(upgradedReport, fullFilePath))
                            {
                                upgStatus = UpgradeStatus.Done;
                            }
                            else
                            {
                                upgStatus = UpgradeStatus.Error;
                            }
                        }

                        // Runs whenever the download produced a path, whatever the upgrade or
                        // upload outcome.
                        File.Delete(fullFilePath);
                    }
                    else
                    {
                        upgStatus = UpgradeStatus.Error;
                    }

                    // Listed under the server FileName, not the downloaded file's path.
                    ReportUpgradeState state = new ReportUpgradeState(report.FileName, upgStatus);
                    counter++;
                    worker.ReportProgress(Convert.ToInt32((counter) * (100.0 / count)), state);

                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
            // This last report carries no user state and is reached only when the run was not
            // cancelled.
            worker.ReportProgress(100);
        }

        /// <summary>
        /// Waits half a second, then moves from step 3 to step 4. Cancelled runs also land on step
        /// 4 and show the results gathered so far. If DoWork threw, e.Error holds the exception and
        /// its message is shown.
        /// </summary>
        private void bwAsync_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Thread.Sleep(500);
            WizardNext();

            reportsResultView.Items.Clear();
            if (reportStates.Count > 0)
            {
                foreach (var state in reportStates)
                {
                    reportsResultView.Items.Add(new ListViewItem(new string[] { state.ReportName, GetReportState(state.UpgradeStatus) }, GetReportStateIconIndex(state.UpgradeStatus)));
                }
            }

            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message,
                                Resources.MSGAPPLICATIONNAME,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A null UserState comes from the final 100% report and adds no result row.
        /// </summary>
        private void bwAsync_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBarSetp3.Style = ProgressBarStyle.Continuous;
            progressBarSetp3.Value = e.ProgressPercentage;
            if (e.UserState != null)
            {
                ReportUpgradeState state = (ReportUpgradeState)e.UserState;
                reportStates.Add(state);
            }
        }
        #endregion

        /// <summary>
        /// Compares the extension exactly, so "Report.XLS" does not count here, unlike in
        /// GetOleFileCount.
        /// </summary>
        private bool IsOleFile(string filePath)
        {
            FileInfo f = new FileInfo(filePath);
            return f.Extension == ".xls" ? true : false;
        }
        /// <summary>
        /// Disposes the designer container, which holds imageList1, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportUpgradeWizard));
            this.panelStep1Pic = new System.Windows.Forms.Panel();
            this.labelStep1 = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelStep1Content = new System.Windows.Forms.Panel();
            this.chkExpArc = new System.Windows.Forms.CheckBox();
            this.chkArchivedInfoSrv = new System.Windows.Forms.CheckBox();
            this.chkPublishedReports = new System.Windows.Forms.CheckBox();
            this.rbModeServer = new System.Windows.Forms.RadioButton();
            this.rbModeLocal = new System.Windows.Forms.RadioButton();
            this.labelStep1Text = new System.Windows.Forms.Label();
            this.labelStep1Title = new System.Windows.Forms.Label();
            this.panelControls = new System.Windows.Forms.Panel();
            this.linkLabelVsto2005 = new System.Windows.Forms.LinkLabel();
            this.btnPrev = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.panelSTEP1 = new System.Windows.Forms.Panel();
            this.panelSTEP2 = new System.Windows.Forms.Panel();
            this.panelStep2Content = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtBackupLocation = new System.Windows.Forms.TextBox();
            this.btnBackupLocationSelector = new System.Windows.Forms.Button();
            this.btnPopulate = new System.Windows.Forms.Button();
            this.btnUnselAll = new System.Windows.Forms.Button();
            this.btnSelAll = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.reportsView = new System.Windows.Forms.ListView();
            this.btnAdd = new System.Windows.Forms.Button();
            this.panelStep2TopBase = new System.Windows.Forms.Panel();
            this.panelStep2Top = new System.Windows.Forms.Panel();
            this.labelStep2Text = new System.Windows.Forms.Label();
            this.labelStep2Title = new System.Windows.Forms.Label();
            this.panelStep2Pic = new System.Windows.Forms.Panel();
            this.labelStep2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.panelSTEP3 = new System.Windows.Forms.Panel();
            this.panelStep3Content = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.progressBarSetp3 = new System.Windows.Forms.ProgressBar();
            this.panelStep3TopBase = new System.Windows.Forms.Panel();
            this.panelStep3Top = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panelStep3Pic = new System.Windows.Forms.Panel();
            this.labelStep3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panelSTEP4 = new System.Windows.Forms.Panel();
            this.panelStep4Content = new System.Windows.Forms.Panel();
            this.reportsResultView = new System.Windows.Forms.ListView();
            this.colPath = new System.Windows.Forms.ColumnHeader();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panelStep4TopBase = new System.Windows.Forms.Panel();
            this.panelStep4Top = new System.Windows.Forms.Panel();
            this.labelStep4Text = new System.Windows.Forms.Label();
            this.labelStep4Title = new System.Windows.Forms.Label();
            this.panelStep4Pic = new System.Windows.Forms.Panel();
            this.labelStep4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panelStep1Pic.SuspendLayout();
            this.panelStep1Content.SuspendLayout();
            this.panelControls.SuspendLayout();
            this.panelSTEP1.SuspendLayout();
            this.panelSTEP2.SuspendLayout();
            this.panelStep2Content.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panelStep2TopBase.SuspendLayout();
            this.panelStep2Top.SuspendLayout();
            this.panelStep2Pic.SuspendLayout();
            this.panelSTEP3.SuspendLayout();
            this.panelStep3Content.SuspendLayout();
            this.panelStep3TopBase.SuspendLayout();
            this.panelStep3Top.SuspendLayout();
            this.panelStep3Pic.SuspendLayout();
            this.panelSTEP4.SuspendLayout();
            this.panelStep4Content.SuspendLayout();
            this.panelStep4TopBase.SuspendLayout();
            this.panelStep4Top.SuspendLayout();
            this.panelStep4Pic.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelStep1Pic
            // 
            this.panelStep1Pic.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panelStep1Pic.Controls.Add(this.labelStep1);
            this.panelStep1Pic.Controls.Add(this.labelTitle);
            resources.ApplyResources(this.panelStep1Pic, "panelStep1Pic");
            this.panelStep1Pic.Name = "panelStep1Pic";
            // 
            // labelStep1
            // 
            resources.ApplyResources(this.labelStep1, "labelStep1");
            this.labelStep1.ForeColor = System.Drawing.Color.Gray;
            this.labelStep1.Name = "labelStep1";
            // 
            // labelTitle
            // 
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.labelTitle.Name = "labelTitle";
            // 
            // panelStep1Content
            // 
            this.panelStep1Content.BackColor = System.Drawing.SystemColors.Window;
            this.panelStep1Content.Controls.Add(this.chkExpArc);
            this.panelStep1Content.Controls.Add(this.chkArchivedInfoSrv);
            this.panelStep1Content.Controls.Add(this.chkPublishedReports);
            this.panelStep1Content.Controls.Add(this.rbModeServer);
            this.panelStep1Content.Controls.Add(this.rbModeLocal);
            this.panelStep1Content.Controls.Add(this.labelStep1Text);
            this.panelStep1Content.Controls.Add(this.labelStep1Title);
            resources.ApplyResources(this.panelStep1Content, "panelStep1Content");
            this.panelStep1Content.Name = "panelStep1Content";
            // 
            // chkExpArc
            // 
            resources.ApplyResources(this.chkExpArc, "chkExpArc");
            this.chkExpArc.Name = "chkExpArc";
            this.chkExpArc.UseVisualStyleBackColor = true;
            this.chkExpArc.CheckedChanged += new System.EventHandler(this.chkReportSource_CheckedChanged);
            // 
            // chkArchivedInfoSrv
            // 
            resources.ApplyResources(this.chkArchivedInfoSrv, "chkArchivedInfoSrv");
            this.chkArchivedInfoSrv.Name = "chkArchivedInfoSrv";
            this.chkArchivedInfoSrv.UseVisualStyleBackColor = true;
            this.chkArchivedInfoSrv.CheckedChanged += new System.EventHandler(this.chkReportSource_CheckedChanged);
            // 
            // chkPublishedReports
            // 
            resources.ApplyResources(this.chkPublishedReports, "chkPublishedReports");
            this.chkPublishedReports.Name = "chkPublishedReports";
            this.chkPublishedReports.UseVisualStyleBackColor = true;
            this.chkPublishedReports.CheckedChanged += new System.EventHandler(this.chkReportSource_CheckedChanged);
            // 
            // rbModeServer
            // 
            resources.ApplyResources(this.rbModeServer, "rbModeServer");
            this.rbModeServer.Name = "rbModeServer";
            this.rbModeServer.TabStop = true;
            this.rbModeServer.UseVisualStyleBackColor = true;
            this.rbModeServer.CheckedChanged += new System.EventHandler(this.rbMode_CheckedChanged);
            // 
            // rbModeLocal
            // 
            resources.ApplyResources(this.rbModeLocal, "rbModeLocal");
            this.rbModeLocal.Name = "rbModeLocal";
            this.rbModeLocal.TabStop = true;
            this.rbModeLocal.UseVisualStyleBackColor = true;
            this.rbModeLocal.CheckedChanged += new System.EventHandler(this.rbMode_CheckedChanged);
            // 
            // labelStep1Text
            // 
            resources.ApplyResources(this.labelStep1Text, "labelStep1Text");
            this.labelStep1Text.Name = "labelStep1Text";
            // 
            // labelStep1Title
            // 
            resources.ApplyResources(this.labelStep1Title, "labelStep1Title");
            this.labelStep1Title.Name = "labelStep1Title";
            // 
            // panelControls
            // 
            this.panelControls.BackColor = System.Drawing.SystemColors.Control;
            this.panelControls.Controls.Add(this.linkLabelVsto2005);
            this.panelControls.Controls.Add(this.btnPrev);
            this.panelControls.Controls.Add(this.btnNext);
            this.panelControls.Controls.Add(this.btnClose);
            resources.ApplyResources(this.panelControls, "panelControls");
            this.panelControls.Name = "panelControls";
            // 
            // linkLabelVsto2005
            // 
            resources.ApplyResources(this.linkLabelVsto2005, "linkLabelVsto2005");
            this.linkLabelVsto2005.Name = "linkLabelVsto2005";
            this.linkLabelVsto2005.TabStop = true;
            this.linkLabelVsto2005.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelVsto2005_LinkClicked);
            // 
            // btnPrev
            // 
            resources.ApplyResources(this.btnPrev, "btnPrev");
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.UseVisualStyleBackColor = true;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panelSTEP1
            // 
            this.panelSTEP1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSTEP1.Controls.Add(this.panelStep1Content);
            this.panelSTEP1.Controls.Add(this.panelStep1Pic);
            resources.ApplyResources(this.panelSTEP1, "panelSTEP1");
            this.panelSTEP1.Name = "panelSTEP1";
            // 
            // panelSTEP2
            // 
            this.panelSTEP2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSTEP2.Controls.Add(this.panelStep2Content);
            this.panelSTEP2.Controls.Add(this.panelStep2TopBase);
            this.panelSTEP2.Controls.Add(this.panelStep2Pic);
            resources.ApplyResources(this.panelSTEP2, "panelSTEP2");
            this.panelSTEP2.Name = "panelSTEP2";
            // 
            // panelStep2Content
            // 
            this.panelStep2Content.BackColor = System.Drawing.SystemColors.Window;
            this.panelStep2Content.Controls.Add(this.groupBox1);
            this.panelStep2Content.Controls.Add(this.btnPopulate);
            this.panelStep2Content.Controls.Add(this.btnUnselAll);
            this.panelStep2Content.Controls.Add(this.btnSelAll);
            this.panelStep2Content.Controls.Add(this.btnRemove);
            this.panelStep2Content.Controls.Add(this.reportsView);
            this.panelStep2Content.Controls.Add(this.btnAdd);
            resources.ApplyResources(this.panelStep2Content, "panelStep2Content");
            this.panelStep2Content.Name = "panelStep2Content";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.txtBackupLocation);
            this.groupBox1.Controls.Add(this.btnBackupLocationSelector);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // txtBackupLocation
            // 
            resources.ApplyResources(this.txtBackupLocation, "txtBackupLocation");
            this.txtBackupLocation.Name = "txtBackupLocation";
            this.txtBackupLocation.ReadOnly = true;
            this.txtBackupLocation.TextChanged += new System.EventHandler(this.txtBackupLocation_TextChanged);
            // 
            // btnBackupLocationSelector
            // 
            resources.ApplyResources(this.btnBackupLocationSelector, "btnBackupLocationSelector");
            this.btnBackupLocationSelector.BackColor = System.Drawing.SystemColors.Control;
            this.btnBackupLocationSelector.Name = "btnBackupLocationSelector";
            this.btnBackupLocationSelector.UseVisualStyleBackColor = false;
            this.btnBackupLocationSelector.Click += new System.EventHandler(this.btnBackupLocationSelector_Click);
            // 
            // btnPopulate
            // 
            resources.ApplyResources(this.btnPopulate, "btnPopulate");
            this.btnPopulate.BackColor = System.Drawing.SystemColors.Control;
            this.btnPopulate.Name = "btnPopulate";
            this.btnPopulate.UseVisualStyleBackColor = false;
            this.btnPopulate.Click += new System.EventHandler(this.btnPopulate_Click);
            // 
            // btnUnselAll
            // 
            resources.ApplyResources(this.btnUnselAll, "btnUnselAll");
            this.btnUnselAll.BackColor = System.Drawing.SystemColors.Control;
            this.btnUnselAll.Name = "btnUnselAll";
            this.btnUnselAll.UseVisualStyleBackColor = false;
            this.btnUnselAll.Click += new System.EventHandler(this.btnUnselAll_Click);
            // 
            // btnSelAll
            // 
            resources.ApplyResources(this.btnSelAll, "btnSelAll");
            this.btnSelAll.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelAll.Name = "btnSelAll";
            this.btnSelAll.UseVisualStyleBackColor = false;
            this.btnSelAll.Click += new System.EventHandler(this.btnSelAll_Click);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.BackColor = System.Drawing.SystemColors.Control;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = false;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // reportsView
            // 
            this.reportsView.AllowDrop = true;
            resources.ApplyResources(this.reportsView, "reportsView");
            this.reportsView.FullRowSelect = true;
            this.reportsView.Name = "reportsView";
            this.reportsView.ShowItemToolTips = true;
            this.reportsView.UseCompatibleStateImageBehavior = false;
            this.reportsView.View = System.Windows.Forms.View.Details;
            this.reportsView.DragDrop += new System.Windows.Forms.DragEventHandler(this.reportsView_DragDrop);
            this.reportsView.DragEnter += new System.Windows.Forms.DragEventHandler(this.reportsView_DragEnter);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // panelStep2TopBase
            // 
            this.panelStep2TopBase.BackColor = System.Drawing.SystemColors.Window;
            this.panelStep2TopBase.Controls.Add(this.panelStep2Top);
            resources.ApplyResources(this.panelStep2TopBase, "panelStep2TopBase");
            this.panelStep2TopBase.Name = "panelStep2TopBase";
            // 
            // panelStep2Top
            // 
            this.panelStep2Top.Controls.Add(this.labelStep2Text);
            this.panelStep2Top.Controls.Add(this.labelStep2Title);
            resources.ApplyResources(this.panelStep2Top, "panelStep2Top");
            this.panelStep2Top.Name = "panelStep2Top";
            // 
            // labelStep2Text
            // 
            resources.ApplyResources(this.labelStep2Text, "labelStep2Text");
            this.labelStep2Text.Name = "labelStep2Text";
            // 
            // labelStep2Title
            // 
            resources.ApplyResources(this.labelStep2Title, "labelStep2Title");
            this.labelStep2Title.Name = "labelStep2Title";
            // 
            // panelStep2Pic
            // 
            this.panelStep2Pic.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panelStep2Pic.Controls.Add(this.labelStep2);
            this.panelStep2Pic.Controls.Add(this.label4);
            resources.ApplyResources(this.panelStep2Pic, "panelStep2Pic");
            this.panelStep2Pic.Name = "panelStep2Pic";
            // 
            // labelStep2
            // 
            resources.ApplyResources(this.labelStep2, "labelStep2");
            this.labelStep2.ForeColor = System.Drawing.Color.Gray;
            this.labelStep2.Name = "labelStep2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label4.Name = "label4";
            // 
            // panelSTEP3
            // 
            this.panelSTEP3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSTEP3.Controls.Add(this.panelStep3Content);
            this.panelSTEP3.Controls.Add(this.panelStep3TopBase);
            this.panelSTEP3.Controls.Add(this.panelStep3Pic);
            resources.ApplyResources(this.panelSTEP3, "panelSTEP3");
            this.panelSTEP3.Name = "panelSTEP3";
            // 
            // panelStep3Content
            // 
            this.panelStep3Content.Controls.Add(this.btnCancel);
            this.panelStep3Content.Controls.Add(this.progressBarSetp3);
            resources.ApplyResources(this.panelStep3Content, "panelStep3Content");
            this.panelStep3Content.Name = "panelStep3Content";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // progressBarSetp3
            // 
            resources.ApplyResources(this.progressBarSetp3, "progressBarSetp3");
            this.progressBarSetp3.Name = "progressBarSetp3";
            // 
            // panelStep3TopBase
            // 
            this.panelStep3TopBase.BackColor = System.Drawing.SystemColors.Window;
            this.panelStep3TopBase.Controls.Add(this.panelStep3Top);
            resources.ApplyResources(this.panelStep3TopBase, "panelStep3TopBase");
            this.panelStep3TopBase.Name = "panelStep3TopBase";
            // 
            // panelStep3Top
            // 
            this.panelStep3Top.Controls.Add(this.label1);
            this.panelStep3Top.Controls.Add(this.label2);
            resources.ApplyResources(this.panelStep3Top, "panelStep3Top");
            this.panelStep3Top.Name = "panelStep3Top";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // panelStep3Pic
            // 
            this.panelStep3Pic.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panelStep3Pic.Controls.Add(this.labelStep3);
            this.panelStep3Pic.Controls.Add(this.label6);
            resources.ApplyResources(this.panelStep3Pic, "panelStep3Pic");
            this.panelStep3Pic.Name = "panelStep3Pic";
            // 
            // labelStep3
            // 
            resources.ApplyResources(this.labelStep3, "labelStep3");
            this.labelStep3.ForeColor = System.Drawing.Color.Gray;
            this.labelStep3.Name = "labelStep3";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label6.Name = "label6";
            // 
            // panelSTEP4
            // 
            this.panelSTEP4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSTEP4.Controls.Add(this.panelStep4Content);
            this.panelSTEP4.Controls.Add(this.panelStep4TopBase);
            this.panelSTEP4.Controls.Add(this.panelStep4Pic);
            resources.ApplyResources(this.panelSTEP4, "panelSTEP4");
            this.panelSTEP4.Name = "panelSTEP4";
            // 
            // panelStep4Content
            // 
            this.panelStep4Content.BackColor = System.Drawing.SystemColors.Window;
            this.panelStep4Content.Controls.Add(this.reportsResultView);
            resources.ApplyResources(this.panelStep4Content, "panelStep4Content");
            this.panelStep4Content.Name = "panelStep4Content";
            // 
            // reportsResultView
            // 
            this.reportsResultView.AllowDrop = true;
            resources.ApplyResources(this.reportsResultView, "reportsResultView");
            this.reportsResultView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colPath,
            this.colStatus});
            this.reportsResultView.Name = "reportsResultView";
            this.reportsResultView.ShowItemToolTips = true;
            this.reportsResultView.SmallImageList = this.imageList1;
            this.reportsResultView.UseCompatibleStateImageBehavior = false;
            this.reportsResultView.View = System.Windows.Forms.View.Details;
            // 
            // colPath
            // 
            resources.ApplyResources(this.colPath, "colPath");
            // 
            // colStatus
            // 
            resources.ApplyResources(this.colStatus, "colStatus");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "BigOkey.bmp");
            this.imageList1.Images.SetKeyName(1, "BigWarning.bmp");
            this.imageList1.Images.SetKeyName(2, "BigError.bmp");
            // 
            // panelStep4TopBase
            // 
            this.panelStep4TopBase.BackColor = System.Drawing.SystemColors.Window;
            this.panelStep4TopBase.Controls.Add(this.panelStep4Top);
            resources.ApplyResources(this.panelStep4TopBase, "panelStep4TopBase");
            this.panelStep4TopBase.Name = "panelStep4TopBase";
            // 
            // panelStep4Top
            // 
            this.panelStep4Top.Controls.Add(this.labelStep4Text);
            this.panelStep4Top.Controls.Add(this.labelStep4Title);
            resources.ApplyResources(this.panelStep4Top, "panelStep4Top");
            this.panelStep4Top.Name = "panelStep4Top";
            // 
            // labelStep4Text
            // 
            resources.ApplyResources(this.labelStep4Text, "labelStep4Text");
            this.labelStep4Text.Name = "labelStep4Text";
            // 
            // labelStep4Title
            // 
            resources.ApplyResources(this.labelStep4Title, "labelStep4Title");
            this.labelStep4Title.Name = "labelStep4Title";
            // 
            // panelStep4Pic
            // 
            this.panelStep4Pic.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panelStep4Pic.Controls.Add(this.labelStep4);
            this.panelStep4Pic.Controls.Add(this.label8);
            resources.ApplyResources(this.panelStep4Pic, "panelStep4Pic");
            this.panelStep4Pic.Name = "panelStep4Pic";
            // 
            // labelStep4
            // 
            resources.ApplyResources(this.labelStep4, "labelStep4");
            this.labelStep4.ForeColor = System.Drawing.Color.Gray;
            this.labelStep4.Name = "labelStep4";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label8.Name = "label8";
            // 
            // ReportUpgradeWizard
            // 
            this.AcceptButton = this.btnNext;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.panelSTEP4);
            this.Controls.Add(this.panelSTEP3);
            this.Controls.Add(this.panelSTEP2);
            this.Controls.Add(this.panelSTEP1);
            this.Controls.Add(this.panelControls);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportUpgradeWizard";
            this.panelStep1Pic.ResumeLayout(false);
            this.panelStep1Pic.PerformLayout();
            this.panelStep1Content.ResumeLayout(false);
            this.panelStep1Content.PerformLayout();
            this.panelControls.ResumeLayout(false);
            this.panelControls.PerformLayout();
            this.panelSTEP1.ResumeLayout(false);
            this.panelSTEP2.ResumeLayout(false);
            this.panelStep2Content.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelStep2TopBase.ResumeLayout(false);
            this.panelStep2Top.ResumeLayout(false);
            this.panelStep2Pic.ResumeLayout(false);
            this.panelStep2Pic.PerformLayout();
            this.panelSTEP3.ResumeLayout(false);
            this.panelStep3Content.ResumeLayout(false);
            this.panelStep3TopBase.ResumeLayout(false);
            this.panelStep3Top.ResumeLayout(false);
            this.panelStep3Pic.ResumeLayout(false);
            this.panelStep3Pic.PerformLayout();
            this.panelSTEP4.ResumeLayout(false);
            this.panelStep4Content.ResumeLayout(false);
            this.panelStep4TopBase.ResumeLayout(false);
            this.panelStep4Top.ResumeLayout(false);
            this.panelStep4Pic.ResumeLayout(false);
            this.panelStep4Pic.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Designer-created controls; InitializeComponent attaches their event handlers.
        /// </summary>
        private System.Windows.Forms.Panel panelStep1Pic;
        private System.Windows.Forms.Panel panelStep1Content;
        private System.Windows.Forms.Panel panelControls;
        private System.Windows.Forms.Panel panelSTEP1;
        private System.Windows.Forms.Label labelStep1Text;
        private System.Windows.Forms.Label labelStep1Title;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Panel panelSTEP2;
        private System.Windows.Forms.Panel panelStep2Content;
        /// <summary>
        /// Shared by both modes; RefreshReportListView rebuilds its columns, checkboxes and
        /// ItemChecked subscription on each refresh.
        /// </summary>
        private System.Windows.Forms.ListView reportsView;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Panel panelStep2TopBase;
        private System.Windows.Forms.Panel panelStep2Top;
        private System.Windows.Forms.Label labelStep2Text;
        private System.Windows.Forms.Label labelStep2Title;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Panel panelSTEP3;
        private System.Windows.Forms.Panel panelStep3Content;
        private System.Windows.Forms.Panel panelStep3TopBase;
        private System.Windows.Forms.Panel panelStep3Top;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ProgressBar progressBarSetp3;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel panelSTEP4;
        private System.Windows.Forms.Panel panelStep4Content;
        private System.Windows.Forms.Panel panelStep4TopBase;
        private System.Windows.Forms.Panel panelStep4Top;
        private System.Windows.Forms.Label labelStep4Text;
        private System.Windows.Forms.Label labelStep4Title;
        /// <summary>
        /// Step-4 results with path and status columns; icons come from imageList1 through
        /// GetReportStateIconIndex.
        /// </summary>
        private System.Windows.Forms.ListView reportsResultView;
        private System.Windows.Forms.ColumnHeader colPath;
        private System.Windows.Forms.ColumnHeader colStatus;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelStep1;
        private System.Windows.Forms.Panel panelStep2Pic;
        private System.Windows.Forms.Label labelStep2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panelStep3Pic;
        private System.Windows.Forms.Label labelStep3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panelStep4Pic;
        private System.Windows.Forms.Label labelStep4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.RadioButton rbModeServer;
        private System.Windows.Forms.RadioButton rbModeLocal;
        /// <summary>
        /// Together with chkPublishedReports and chkExpArc, this box selects the tables
        /// GetReportSourceList sends to the server.
        /// </summary>
        private System.Windows.Forms.CheckBox chkArchivedInfoSrv;
        private System.Windows.Forms.CheckBox chkPublishedReports;
        private System.Windows.Forms.Button btnUnselAll;
        private System.Windows.Forms.Button btnSelAll;
        private System.Windows.Forms.Button btnPopulate;
        private System.Windows.Forms.CheckBox chkExpArc;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtBackupLocation;
        private System.Windows.Forms.Button btnBackupLocationSelector;
        private System.Windows.Forms.LinkLabel linkLabelVsto2005;
    }
}
