/*
 * Runs one modal form in three modes, Save, Load and Order, around a ReportFolderStructure control
 * that shows a folder tree and a report version list. The constructor creates the controls and
 * stores mode and isEmptyReport. It then hooks the tree and list selection events and adapts
 * labels and enabled fields to the mode, and only after that asks the folder control to initialize
 * and populate itself. Selecting a report fills the text boxes and the selected template,
 * definition and version ids. buttonOk_Click then validates and saves the folder structure (Save),
 * records the choice in the registry (Order) or checks that a report is chosen (Load) before
 * closing with OK. Callers read the outcome through the read-only properties once ShowDialog
 * returns.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using Weltador.Application.ExcelReporter.ReportDesigner.Controls.ReportAdmin;
using Weltador.Application.Br.Server.BrClientReportExecutionHandler;
using Weltador.Application.ExcelReporter.ServerAccess;
using Weltador.Application.Br.Server.Interfaces;
using Weltador.Application.ExcelReporter.Properties;
using System;

namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls
{
    public partial class SaveReportDialog : Form
    {
        /// <summary>
        /// Supplied by the caller; when true, saving asks an extra Yes/No question whose default
        /// answer is No.
        /// </summary>
        private bool isEmptyReport;
        /// <summary>
        /// Set once in the constructor; it picks the labels and enabled fields in SetMode and the
        /// branch taken in buttonOk_Click.
        /// </summary>
        private SaveDialogMode mode;
        /// <summary>
        /// Holds the id of a chosen template, or in Save mode the id built from the text boxes,
        /// which an overwrite confirmation may replace with the existing template's TemplateId.
        /// </summary>
        private string selectedTemplateId;
        /// <summary>
        /// Set only by ValidateReportDetails after the user agrees to overwrite an existing id and
        /// version, and cleared at the start of every validation.
        /// </summary>
        private bool updateExisting = false;
        /// <summary>
        /// Also requires that the existing template is Published and not BaPublishedOnly and that
        /// its parameters pass the republish check.
        /// </summary>
        private bool updatePublishedReport = false;
        /// <summary>
        /// True only when the publish box was ticked and PublishSettingsDialog returned OK.
        /// </summary>
        private bool saveAndPublish;
        /// <summary>
        /// Copied from PublishSettingsDialog.PublishForBA and reset to false when that dialog is
        /// cancelled.
        /// </summary>
        private bool publishForBAOnly;
        /// <summary>
        /// Filled by a tree or list selection, or from the id text box when OK is pressed.
        /// </summary>
        private string selectedReportDefinitionId;
        private string selectedVersionId;

        public string SelectedVersionId
        {
            get
            {
                return selectedVersionId;
            }
        }

        public string SelectedReportDefinitionId
        {
            get
            {
                return selectedReportDefinitionId;
            }
        }

        public bool PublishForBAOnly
        {
            get
            {
                return publishForBAOnly;
            }
        }

        public bool SaveAndPublish
        {
            get
            {
                return saveAndPublish;
            }
        }

        public bool UpdateExisting
        {
            get
            {
                return updateExisting;
            }
        }

        public bool UpdatePublishedReport
        {
            get
            {
                return updatePublishedReport;
            }
        }

        public string SelectedTemplateId
        {
            get
            {
                return selectedTemplateId;
            }
        }

        /// <summary>
        /// Read live from the text box, so edits made after a selection are included.
        /// </summary>
        public string ReportDescription
        {
            get
            {
                return this.textBoxReportName.Text;
            }
        }

        /// <summary>
        /// In Save mode this holds the folder path the report is saved into.
        /// </summary>
        public string ReportLocation
        {
            get
            {
                return this.textBoxLocation.Text;
            }
        }

        public string RevisionComment
        {
            get
            {
                return this.textBoxRevComment.Text;
            }
        }

        /// <summary>
        /// InitializeComponent must run first because every later step uses its controls. The event
        /// hooks, SetMode and SetDefaultLocation run before the folder control is initialized and
        /// populated for this mode.
        /// </summary>
        public SaveReportDialog(bool isEmptyReport, SaveDialogMode mode)
        {
            InitializeComponent();
            this.mode = mode;
            this.isEmptyReport = isEmptyReport;

            Initialize();
            reportFolderStructure1.InitializeReportFolderStructure();
            reportFolderStructure1.PopulateTreeView(mode);    
        }

        /// <summary>
        /// Scans every existing template and returns false at the first one whose definition id and
        /// version id both equal the arguments. For example, ("SALES", "V1") is not unique if a
        /// SALES/V1 template exists. The comparison is case-sensitive string equality.
        /// </summary>
        public bool isUnique(string reportDefinitionId, string versionId)
        {
            foreach (XlrTemplate template in reportFolderStructure1.ExistingTemplates)
            {
                if (reportDefinitionId.Equals(template.ReportDefinitionId) && versionId.Equals(template.ReportVersionId))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Selecting a folder puts its FullPath into the location box and clears the four report
        /// fields. In Load and Order modes this also disables OK, since a folder cannot be loaded
        /// or ordered. Selecting a report node instead fills every field from the newest version of
        /// that report definition.
        /// </summary>
        private void FolderTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node is FolderNode)
            {
                textBoxLocation.Text = e.Node.FullPath;
                textBoxReportDefinitionId.Text = string.Empty;
                textBoxReportName.Text = string.Empty;
                textBoxVersion.Text = string.Empty;
                textBoxRevComment.Text = string.Empty;
                if (this.mode == SaveDialogMode.Load || this.mode == SaveDialogMode.Order)
                {
                    buttonOk.Enabled = false;
                }
            }
            else if (e.Node is ReportNode)
            {
                string reportDefinitionId = (e.Node as ReportNode).Template.ReportDefinitionId;
                // The node's own template only supplies the definition id; all fields below come
                // from the latest version that the folder control returns.
                XlrTemplate template = reportFolderStructure1.GetLatestTemplateById(reportDefinitionId); //Get latest version
                textBoxReportDefinitionId.Text = template.ReportDefinitionId;
                textBoxReportName.Text = template.Description;
                textBoxLocation.Text = template.FolderPath;
                textBoxVersion.Text = template.ReportVersionId;
                // Shows the revision comment of the first entry in TemplateFile.
                textBoxRevComment.Text = template.TemplateFile.ToList().FirstOrDefault().RevisionComment;

                // Load and Order callers read these ids; in Save mode buttonOk_Click overwrites
                // them from the text boxes.
                this.selectedTemplateId = template.TemplateId;
                this.selectedReportDefinitionId = template.ReportDefinitionId;
                this.selectedVersionId = template.ReportVersionId;

                buttonOk.Enabled = true;
            }
        }

        /// <summary>
        /// Does nothing unless at least one list item is selected; ListView also raises this event
        /// when an item is deselected. A version item supplies its own template. A report-set item
        /// resolves to the latest version of its first template's definition id. A folder item only
        /// disables OK.
        /// </summary>
        private void VersionList_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            XlrTemplate template = null;

            if (reportFolderStructure1.ListViewReportVersions.SelectedItems.Count > 0)
            {
                if (e.Item is ReportListViewItem)
                {
                    template = (e.Item as ReportListViewItem).Template;
                    buttonOk.Enabled = true;
                    // Clears any colour highlight on all list items, and only when a specific
                    // version is chosen.
                    RemoveHighlight();
                }
                else if (e.Item is ReportSetListViewItem)
                {
                    XlrTemplate clickedTemplate = (e.Item as ReportSetListViewItem).TemplateSet[0];
                    template = reportFolderStructure1.GetLatestTemplateById(clickedTemplate.ReportDefinitionId);
                    buttonOk.Enabled = true;
                }
                else if (e.Item is FolderListViewItem)
                {
                    buttonOk.Enabled = false;
                }

                // Unlike the tree handler, this path leaves the location box unchanged.
                if (template != null)
                {
                    textBoxReportDefinitionId.Text = template.ReportDefinitionId;
                    textBoxReportName.Text = template.Description;
                    textBoxVersion.Text = template.ReportVersionId;
                    textBoxRevComment.Text = template.TemplateFile.ToList().FirstOrDefault().RevisionComment;

                    this.selectedTemplateId = template.TemplateId;
                    this.selectedReportDefinitionId = template.ReportDefinitionId;
                    this.selectedVersionId = template.ReportVersionId;
                }
            }
        }

        /// <summary>
        /// Each early return keeps the dialog open so the user can correct the input; only the last
        /// two lines close it with OK. The Save branch rebuilds the ids from the text boxes, so
        /// typed values take precedence over an earlier selection.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (this.mode == SaveDialogMode.Save)
            {
                selectedReportDefinitionId = textBoxReportDefinitionId.Text;
                selectedVersionId = textBoxVersion.Text;
                // For example, id "SALES" and version "V1" give "SALES_V1"; ValidateReportDetails
                // may swap this for the existing template's id.
                selectedTemplateId = textBoxReportDefinitionId.Text + "_" + textBoxVersion.Text;

                if (!ValidateReportDetails())
                {
                    return;
                }

                // Cancelling the publish settings closes the whole dialog with Cancel, so nothing
                // is saved.
                if (checkBoxPublish.Checked)
                {
                    PublishSettingsDialog dialog = new PublishSettingsDialog(textBoxReportDefinitionId.Text,
                        textBoxReportName.Text, textBoxVersion.Text);
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        publishForBAOnly = dialog.PublishForBA;
                        saveAndPublish = true;
                    }
                    else
                    {
                        saveAndPublish = false;
                        publishForBAOnly = false;
                        this.DialogResult = DialogResult.Cancel;
                        this.Close();
                        return;
                    }
                }

                // Writes the folder structure to the server: a CRUD container for
                // XlrReportStructure is filled by BuildReportStructure and then sent with
                // SaveContexts, before the dialog reports OK.
                IBrClientReportExecutionService reportService = ServerAccessor.Instance.SessionContext.GetService<IBrClientReportExecutionService>();
                ICrudContainer<IBrClientReportExecutionService> crudContainer = reportService.StartCrudOperation(typeof(XlrReportStructure));

                reportFolderStructure1.BuildReportStructure(crudContainer);
                reportService.SaveContexts(crudContainer);
            }
            else if (this.mode == SaveDialogMode.Order)
            {
                // Falls back to the text boxes only when no selection has stored ids; in this mode
                // those boxes are disabled and are filled only by selections.
                if (selectedTemplateId == null)
                {
                   selectedReportDefinitionId = textBoxReportDefinitionId.Text;
                   selectedVersionId = textBoxVersion.Text;
                   selectedTemplateId = textBoxReportDefinitionId.Text + "_" + textBoxVersion.Text;
                }
                // As when loading, the dialog stays open until a published report is chosen.
                if (textBoxReportDefinitionId.Text.Length == 0)
                {
                    MessageBox.Show(Resources.MSGSELECTAREPORT, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Stores the chosen template id with the current local time, formatted by the
                // default DateTime.ToString of the current culture.
                DateTime currentTime = System.DateTime.Now;
                string xlrTime = currentTime.ToString();
                ReportController.WriteRegistry(selectedTemplateId, xlrTime);
            }
            else if (this.mode == SaveDialogMode.Load)
            {
                // Same fallback as in Order mode: ids come from the boxes only when nothing was
                // selected.
                if (selectedTemplateId == null)
                {
                   selectedReportDefinitionId = textBoxReportDefinitionId.Text;
                   selectedVersionId = textBoxVersion.Text;
                   selectedTemplateId = textBoxReportDefinitionId.Text + "_" + textBoxVersion.Text;
                }

                if (textBoxReportDefinitionId.Text.Length == 0)
                {
                    MessageBox.Show(Resources.MSGSELECTAREPORT, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, which shows a message and
        /// focuses the offending box. The id is required, at most 26 characters, without the
        /// SYSGEN_ prefix, and limited to A–Z, 0–9 and underscore, as is the version. The
        /// description must be present and not blank, the version present and, in Save mode, the
        /// location present. After that come the empty-report question, the overwrite handling and
        /// ValidatePath.
        /// </summary>
        private bool ValidateReportDetails()
        {
            bool valid = true;
            // Reset on each attempt so an overwrite confirmation from an earlier try does
            // not carry over.
            updatePublishedReport = false;
            updateExisting = false;

            if (textBoxReportDefinitionId.Text.Length == 0)
            {
                MessageBox.Show(Resources.MSGPUBLISHREPORTNAMEREQUIRED, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxReportDefinitionId.Focus();
                return false;
            }

            // 7111691: Error message when saving a new report with invalid name
            int maxLengthOfReportDefId = 26;
            // An id of 26 characters passes and one of 27 fails; the limit is also passed into the
            // message text.
            if (textBoxReportDefinitionId.Text.Length > maxLengthOfReportDefId)
            {
                MessageBox.Show(string.Format(Resources.MSGPUBLISHREPORTNAMEINVALIDLENGTH, maxLengthOfReportDefId), ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxReportDefinitionId.Focus();
                return false;
            }

            // 7111691: SYSGEN_ is a reserved keyword and cannot be used
            if (textBoxReportDefinitionId.Text.StartsWith("SYSGEN_"))
            {
                MessageBox.Show(Resources.MSGPUBLISHREPORTNAMEINVALID, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxReportDefinitionId.Focus();
                return false;
            }

            // 7111691: Error message when saving a new report with invalid name
            System.Text.RegularExpressions.Regex rxIdAndVersion = new System.Text.RegularExpressions.Regex(@"[^A-Z0-9_]");
            // The pattern matches any character other than an upper-case letter, digit or
            // underscore, so "SALES_V1" passes and "SALES-1" fails. The designer sets
            // CharacterCasing.Upper on both the id and version boxes.
            if (rxIdAndVersion.IsMatch(textBoxReportDefinitionId.Text))
            {
                MessageBox.Show(string.Format(Resources.MSGPUBLISHREPORTNAMEINVALIDLETTERS, Resources.TITLEREPORTID), ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxReportDefinitionId.Focus();
                return false;
            }

            // An empty version passes this check and is caught by the length check further down.
            if (rxIdAndVersion.IsMatch(textBoxVersion.Text))
            {
                MessageBox.Show(string.Format(Resources.MSGPUBLISHREPORTNAMEINVALIDLETTERS, Resources.TITILEVERSION), ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxVersion.Focus();
                return false;
            }

            // An empty name and a whitespace-only name get different messages: "   " passes this
            // check and fails the next one.
            if (textBoxReportName.Text.Length == 0)
            {
                MessageBox.Show(Resources.MSGPUBLISHREPORTDESCREQUIRED, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxReportName.Focus();
                return false;
            }
            if (string.IsNullOrWhiteSpace(textBoxReportName.Text))
            {
                MessageBox.Show(Resources.MSGPUBLISHREPORTEMPTYTITLE, ReportController.ApplicationName, MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                textBoxReportName.Focus();
                return false;
            }
            if (textBoxVersion.Text.Length == 0)
            {
                MessageBox.Show(Resources.MSGPUBLISHREPORTVERREQUIRED, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxVersion.Focus();
                return false;
            }
            // The mode test only matters if this method is called outside Save mode;
            // buttonOk_Click calls it only from the Save branch.
            if (this.mode == SaveDialogMode.Save && textBoxLocation.Text.Length == 0)
            {
                MessageBox.Show(Resources.MSGPUBLISHREPORTPATHREQUIRED, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxLocation.Focus();
                return false;
            }
            // The default button is No, so pressing Enter stops an empty report from being saved.
            if (isEmptyReport && MessageBox.Show(string.Format(Resources.MSGEMPTYBADESIGN, Resources.MSGTEXTSAVE), ReportController.ApplicationName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return false;
            }

            // When the id and version already exist, a template that is published and not
            // BaPublishedOnly needs both an overwrite confirmation and parameters that pass
            // ValidateParametersBeforeRepublish. Any other existing template needs only a plain
            // confirmation. In both cases updateExisting is set and selectedTemplateId takes the
            // existing TemplateId instead of the id_version form.
            if (!isUnique(textBoxReportDefinitionId.Text, textBoxVersion.Text))
            {
                XlrTemplate existingTemplate = reportFolderStructure1.GetExistingReport(textBoxReportDefinitionId.Text, textBoxVersion.Text);
                // A null Published or BaPublishedOnly counts as false here.
                if (existingTemplate.Published.GetValueOrDefault(false) && !existingTemplate.BaPublishedOnly.GetValueOrDefault(false))
                {
                    if (MessageBox.Show(string.Format(Resources.MSGSAVEOVERWRITEPUBLISHED, textBoxVersion.Text, textBoxReportDefinitionId.Text), ReportController.ApplicationName,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        return false;
                    }
                    if (!ReportAdmin.ReportAdmin.ValidateParametersBeforeRepublish(existingTemplate.Parameters))
                    {
                        MessageBox.Show(Resources.MSGPARAMMISSMATCH, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    updatePublishedReport = true;
                }
                else if (MessageBox.Show(string.Format(Resources.MSGPUBLISHREPORTNAMEALREADYEXIST, textBoxVersion.Text, textBoxReportDefinitionId.Text), ReportController.ApplicationName,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return false;
                }

                updateExisting = true;
                selectedTemplateId = existingTemplate.TemplateId;
            }
            
            // Also runs for a new version of an existing report, so every version of a report
            // definition must stay in the same folder.
            if (!ValidatePath(textBoxReportDefinitionId.Text, textBoxLocation.Text))
            {
                return false;
            }
            return valid;
        }

        /// <summary>
        /// Looks only at the first template of each list in TemplateStructure and skips empty
        /// lists. If that template has this report id but a different FolderPath, the save is
        /// refused with a message naming the existing folder. Paths are compared by exact,
        /// case-sensitive string equality.
        /// </summary>
        private bool ValidatePath(string reportId, string reportPath)
        {
            foreach (List<XlrTemplate> templates in reportFolderStructure1.TemplateStructure.Values)
            {
                if (templates.Count > 0)
                {
                    XlrTemplate template = templates[0];
                    if (template.ReportDefinitionId == reportId && template.FolderPath != reportPath)
                    {
                        MessageBox.Show(string.Format(Resources.MSGSAVEREPORTEXIST, reportId, template.FolderPath), ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            return true;
        }

        private void Initialize()
        {
            // The handlers are attached before the folder control is populated in the constructor.
            reportFolderStructure1.FolderTree.AfterSelect += new TreeViewEventHandler(FolderTree_AfterSelect);
            reportFolderStructure1.ListViewReportVersions.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(VersionList_ItemSelectionChanged);
            SetMode();
            SetDefaultLocation();
        }

        /// <summary>
        /// Save keeps every field editable, hides the search fields and offers adding a root
        /// folder. Load and Order hide the publish box, disable the four text fields so only a
        /// selection can fill them, and disable creating folders. These two modes differ only in
        /// their texts.
        /// </summary>
        private void SetMode()
        {
            if (this.mode == SaveDialogMode.Save)
            {
                this.buttonOk.Text = Resources.MSGPUBLISHREPORTSAVEBUTTONTEXT;
                this.Text = Resources.MSGPUBLISHREPORTSAVETEXT;
                this.labelLocation.Text = Resources.MSGSAVEDIALOGSAVEIN;
                reportFolderStructure1.HideSearchFields();
                reportFolderStructure1.ShowAddRootLink();
            }
            else if (this.mode == SaveDialogMode.Load)
            {
                this.buttonOk.Text = Resources.MSGPUBLISHREPORTLOADBUTTONTEXT;
                this.Text = Resources.MSGPUBLISHREPORTLOADTEXT;
                this.labelLocation.Text = Resources.MSGSAVEDIALOGLOADIN;
                checkBoxPublish.Visible = false;
                textBoxReportDefinitionId.Enabled = false;
                textBoxReportName.Enabled = false;
                textBoxVersion.Enabled = false;
                textBoxRevComment.Enabled = false;
                reportFolderStructure1.DisableNewFolderOption();
            }
            else if (this.mode == SaveDialogMode.Order)
            {
                this.buttonOk.Text = Resources.MSGORDER;
                this.Text = Resources.RBNSCNTPORDERREPORT;
                this.labelLocation.Text = Resources.MSGSAVEDIALOGORDERIN;
                checkBoxPublish.Visible = false;
                textBoxReportDefinitionId.Enabled = false;
                textBoxReportName.Enabled = false;
                textBoxVersion.Enabled = false;
                textBoxRevComment.Enabled = false;
                reportFolderStructure1.DisableNewFolderOption();
            }
        }

        /// <summary>
        /// Only a FolderNode selection fills the location; otherwise the box keeps its designer
        /// value. This runs before the folder control is populated.
        /// </summary>
        private void SetDefaultLocation()
        {
            if (reportFolderStructure1.FolderTree.SelectedNode is FolderNode)
            {
                this.textBoxLocation.Text = reportFolderStructure1.FolderTree.SelectedNode.FullPath;
            }
        }

        /// <summary>
        /// Resets every item in the version list to the standard window background and text
        /// colours.
        /// </summary>
        private void RemoveHighlight()
        {
            foreach (ListViewItem item in reportFolderStructure1.ListViewReportVersions.Items)
            {
                item.BackColor = SystemColors.Window;
                item.ForeColor = SystemColors.WindowText;
            }
        }
    }
}
