/*
 * Lets the user pick a report or report version from a folder tree and version list for
 * publishing, shows its id, name and version, and controls when OK is enabled. The constructor
 * fills the ReportFolderStructure control in publish mode and subscribes to its tree and list
 * selection events. Each selection handler first disables OK, stores SelectedTemplate, and
 * re-enables OK only for a template that is unpublished or published for BA only. On OK,
 * ValidateReport looks for an already published version with the same report id and may ask for
 * confirmation and compare parameters before the dialog closes with DialogResult.OK. The BA-only
 * checkbox copies its state into this dialog and into ReportAdmin.PublishForBROnly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Weltador.Application.ExcelReporter.ReportDesigner.Controls;
using Weltador.Application.ExcelReporter.ReportDesigner.Controls.ReportAdmin;
using Weltador.Application.Br.Server;
using BrXlrTemplate = Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplate;

namespace Weltador.Application.ExcelReporter.CommonControls
{
    /// <summary>
    ///     Dialog for selecting folder for report to publish
    /// </summary>
    public class PublishReportDialog : Form
    {
        private BrXlrTemplate selectedTemplate;
        /// <summary>
        /// Set only by the checkbox handler and read back through PublishForBaOnly.
        /// </summary>
        private bool publishForBaOnly;      

        public bool PublishForBaOnly
        {
            get => publishForBaOnly;
            set => publishForBaOnly = value;
            
        }

        internal BrXlrTemplate SelectedTemplate
        {
            get => selectedTemplate;
            set => selectedTemplate = value;
            
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PublishReportDialog()
        {            
            InitializeComponent();

            reportFolderStructure1.InitializeReportFolderStructure();
            reportFolderStructure1.PopulateTreeView(SaveDialogMode.Publish); 
            reportFolderStructure1.FolderTree.AfterSelect += FolderTree_AfterSelect;
            reportFolderStructure1.ListViewReportVersions.ItemSelectionChanged += VersionList_ItemSelectionChanged;
            reportFolderStructure1.HideSearchFields();

            // Every new dialog starts with this flag false; the checkbox handler is the only code
            // here that changes it afterwards.
            ReportAdmin.PublishForBROnly = false;

        }

        /// <summary>
        /// Highlights the selected report with name, report Id and version Id
        /// </summary>
        /// <param name="selectedVersion">Selected report version to get report details</param>
        private void HighlightSelectedReport(BrXlrTemplate selectedVersion)
        {
            // These labels also act as state: ValidateReport reads labelReportId.Text and
            // labelVersion.Text, so what is written here feeds the publish check.
            labelReportId.Text = selectedVersion.ReportDefinitionId;
            labelReportname.Text = selectedVersion.Description;
            labelVersion.Text = selectedVersion.ReportVersionId;
        }

        /// <summary>
        /// To clear the label values for report id, report name and report version
        /// </summary>
        private void ClearReportDetails()
        {
            // Called for tree nodes that are not reports; OK stays disabled because
            // FolderTree_AfterSelect turned it off first.
            labelReportId.Text = null;
            labelReportname.Text = null;            
            labelVersion.Text = null;
        }
        
        /// <summary>
        /// Method will check if a version of the Report ID is already published.
        /// If a version is already published, validations are to be carried out to ensure that the
        /// version could be published without interrupting the functionality
        /// </summary>
        /// <returns>Returns false if Validate have been failed</returns>
        private bool ValidateReport()
        {
            BrXlrTemplate existingReport;
            // Filled through ref with the ReportVersionId of the first published template that has
            // the same report id.
            string selectedNodePath = null;

            if (IsAlreadyPublishedVersionExist(labelReportId.Text, ref selectedNodePath))
            {
                existingReport = reportFolderStructure1.GetExistingReport(labelReportId.Text, selectedNodePath);
                // The warning appears only when that version is published and not BA-only.
                // Published and BaPublishedOnly are compared with true, so a null value counts as
                // false.
                if (existingReport.Published == true && existingReport.BaPublishedOnly != true)
                {
                    // Button2 makes No the default, so pressing Enter cancels. Answering No keeps
                    // the dialog open.
                    if (MessageBox.Show(string.Format(Resources.MSGSAVEUPDATEPUBLISHED, selectedNodePath, labelReportId.Text, labelVersion.Text), ReportController.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        return false;
                    }
                    // After a Yes answer, the existing report's parameters must still pass this
                    // check; a mismatch shows an error and keeps the dialog open.
                    if (!ReportAdmin.ValidateParametersBeforeRepublish(existingReport.Parameters))
                    {
                        MessageBox.Show(Resources.MSGPARAMMISSMATCH, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Checks if published version of the report with same Report Id exist or not
        /// </summary>
        /// <param name="reportDefinitionId">Report Id to check whether already published or not</param>
        /// <param name="versionId">Report version</param>       
        private bool IsAlreadyPublishedVersionExist(string reportDefinitionId, ref string versionId)
        {
            // A linear scan in ExistingTemplates order; string.Equals compares ordinally and
            // case-sensitively, and only a template with Published == true ends the search.
            foreach (BrXlrTemplate version in reportFolderStructure1.ExistingTemplates)
            {
                if (reportDefinitionId.Equals(version.ReportDefinitionId))
                {
                    if (version.Published == true)
                    {
                        versionId = version.ReportVersionId;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Whenever the selection of version is changed, view selected version report details and enable OK button.    
        /// </summary>
        /// <param name="sender">Event Listener</param>
        /// <param name="e">Event Arguments</param>
        private void VersionList_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // OK is disabled up front, so any path below that does not explicitly re-enable it
            // leaves publishing blocked.
            buttonOk.Enabled = false;
            // The event also fires when an item is deselected. With nothing selected, OK stays off
            // while the labels and SelectedTemplate keep their last values.
            if (reportFolderStructure1.ListViewReportVersions.SelectedItems.Count > 0)
            {
                if (e.Item is ReportListViewItem)
                {
                    BrXlrTemplate selectedVersion = (e.Item as ReportListViewItem).Template;
                    HighlightSelectedReport(selectedVersion);
                    SelectedTemplate = selectedVersion;
                    // Resets the colours of every item in the list, not just the previous
                    // selection.
                    RemoveHighlight();
                    if (SelectedTemplate == null)
                        return;
                    else if (SelectedTemplate.Published == true && SelectedTemplate.BaPublishedOnly == true || SelectedTemplate.Published != true)
                        buttonOk.Enabled = true;
                }
                else if (e.Item is ReportSetListViewItem)
                {
                    // Only the first template of the set is used, for its report id. The latest
                    // template with that id is shown with a blank version label, and OK stays
                    // disabled for report sets.
                    BrXlrTemplate reportSetVersion = (e.Item as ReportSetListViewItem).TemplateSet[0];
                    BrXlrTemplate selectedVersion = reportFolderStructure1.GetLatestTemplateById(reportSetVersion.ReportDefinitionId);
                    HighlightSelectedReport(selectedVersion);
                    labelVersion.Text = "";
                    SelectedTemplate = selectedVersion;
                    buttonOk.Enabled = false;
                }
            }
         
        }

        /// <summary>
        /// Enables publish button when selecting the folder node.        
        /// </summary>
        /// <param name="sender">Event Listener</param>
        /// <param name="e">Event Arguments</param>
        private void FolderTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            buttonOk.Enabled = false;
            if (e.Node is ReportNode)
            {
                string reportId = (e.Node as ReportNode).Template.ReportDefinitionId;
                BrXlrTemplate selectedVersion = reportFolderStructure1.GetLatestTemplateById(reportId);
                HighlightSelectedReport(selectedVersion);
                SelectedTemplate = selectedVersion;
                // OK can be enabled only when TemplateStructure holds at least one entry for this
                // id. The enabling condition is the same as in the version list handler.
                if (reportFolderStructure1.TemplateStructure[reportId].Count > 0)
                {
                    if (SelectedTemplate.Published == true && SelectedTemplate.BaPublishedOnly == true || SelectedTemplate.Published != true)
                        buttonOk.Enabled = true;
                }
            }
            else
            {
                ClearReportDetails();
            }            
        }

        /// <summary>
        ///  OK button hit should trigger report publish
        /// </summary>
        /// <param name="sender">Event Listener</param>
        /// <param name="e">Event Arguments</param>
        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            // A failed validation leaves DialogResult unset, so the dialog stays open; buttonOk
            // has no DialogResult of its own.
            if (ValidateReport())
                DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// When checkbox is selected, report needs to be published for Business Analytics only
        /// </summary>
        /// <param name="sender">Event Listener</param>
        /// <param name="e">Event Arguments</param>
        private void checkBoxBAOnly_CheckedChanged(object sender, System.EventArgs e)
        {
            // Updates both this dialog's flag and the ReportAdmin flag, so the two stay in step as
            // the checkbox changes.
            publishForBaOnly = checkBoxBAOnly.Checked;
            ReportAdmin.PublishForBROnly = checkBoxBAOnly.Checked;
        }

        /// <summary>
        /// Remove the highlighting of the selected version in previous folder
        /// </summary>
        private void RemoveHighlight()
        {
            foreach (ListViewItem item in reportFolderStructure1.ListViewReportVersions.Items)
            {
                // Restores the default window colours so that no item keeps an earlier highlight.
                item.BackColor = SystemColors.Window;
                item.ForeColor = SystemColors.WindowText;
            }
        }                

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Because AcceptButton is buttonOk, pressing Enter goes through buttonOk_Click and its
        /// validation. Escape maps to buttonCancel, which closes with DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PublishReportDialog));
            buttonCancel = new Button();
            buttonOk = new Button();
            checkBoxBAOnly = new CheckBox();
            reportFolderStructure1 = new ReportFolderStructure();
            panel2 = new Panel();
            labelVersion = new Label();
            labelVersionConst = new Label();
            labelReportname = new Label();
            labelReportId = new Label();
            labelReportNameConst = new Label();
            labelReportIdConst = new Label();
            panelTop = new Panel();
            labelTitle = new Label();
            panel2.SuspendLayout();
            panelTop.SuspendLayout();
            SuspendLayout();
            // buttonCancel
            resources.ApplyResources(buttonCancel, "buttonCancel");
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.UseVisualStyleBackColor = true;
            // buttonOk
            resources.ApplyResources(buttonOk, "buttonOk");
            buttonOk.Name = "buttonOk";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += buttonOk_Click;
            // checkBoxBAOnly
            resources.ApplyResources(checkBoxBAOnly, "checkBoxBAOnly");
            checkBoxBAOnly.Name = "checkBoxBAOnly";
            checkBoxBAOnly.UseVisualStyleBackColor = true;
            checkBoxBAOnly.CheckedChanged += checkBoxBAOnly_CheckedChanged;
            // reportFolderStructure1
            resources.ApplyResources(reportFolderStructure1, "reportFolderStructure1");
            reportFolderStructure1.Name = "reportFolderStructure1";
            // panel2
            panel2.Controls.Add(labelVersion);
            panel2.Controls.Add(labelVersionConst);
            panel2.Controls.Add(labelReportname);
            panel2.Controls.Add(labelReportId);
            panel2.Controls.Add(buttonOk);
            panel2.Controls.Add(buttonCancel);
            panel2.Controls.Add(labelReportNameConst);
            panel2.Controls.Add(checkBoxBAOnly);
            panel2.Controls.Add(labelReportIdConst);
            resources.ApplyResources(panel2, "panel2");
            panel2.Name = "panel2";
            // labelVersion
            resources.ApplyResources(labelVersion, "labelVersion");
            labelVersion.Name = "labelVersion";
            // labelVersionConst
            resources.ApplyResources(labelVersionConst, "labelVersionConst");
            labelVersionConst.Name = "labelVersionConst";
            // labelReportname
            resources.ApplyResources(labelReportname, "labelReportname");
            labelReportname.Name = "labelReportname";
            // labelReportId
            resources.ApplyResources(labelReportId, "labelReportId");
            labelReportId.Name = "labelReportId";
            // labelReportNameConst
            resources.ApplyResources(labelReportNameConst, "labelReportNameConst");
            labelReportNameConst.Name = "labelReportNameConst";
            // labelReportIdConst
            resources.ApplyResources(labelReportIdConst, "labelReportIdConst");
            labelReportIdConst.Name = "labelReportIdConst";
            // panelTop
            panelTop.Controls.Add(labelTitle);
            resources.ApplyResources(panelTop, "panelTop");
            panelTop.Name = "panelTop";
            // labelTitle
            resources.ApplyResources(labelTitle, "labelTitle");
            labelTitle.Name = "labelTitle";
            // PublishReportDialog
            AcceptButton = buttonOk;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            Controls.Add(reportFolderStructure1);
            Controls.Add(panelTop);
            Controls.Add(panel2);
            Name = "PublishReportDialog";
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panelTop.ResumeLayout(false);
            panelTop.PerformLayout();
            ResumeLayout(false);
        }

        private IContainer components;
        private Button buttonCancel;
        private Button buttonOk;
        private CheckBox checkBoxBAOnly;
        private ReportFolderStructure reportFolderStructure1;
        private Panel panel2;
        private Label labelReportNameConst;
        private Label labelReportIdConst;
        private Panel panelTop;
        private Label labelTitle;
        private Label labelReportId;
        private Label labelVersion;
        private Label labelVersionConst;
        private Label labelReportname;
    }
} 
