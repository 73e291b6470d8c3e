/*
 * Shows saved report templates as a folder tree with a list view beside it, and lets the user
 * publish, unpublish or delete single report versions. Templates are fetched with
 * ReportAdmin.LoadReportList into existingTemplates, then BuildTemplateStructure groups them by
 * report definition id into templateStructure, which feeds both the folder tree and every list the
 * control fills. Picking a tree node fills the list with the children of a folder or with the
 * versions of a report; unchecking the view check box swaps the tree for a flat list of all
 * reports, and the filter button narrows that list by id or name. Every publish, unpublish or
 * delete action goes to the server and then reloads everything through RefreshReportStructure.
 * InitializeReportFolderStructure has to run before PopulateTreeView, because it loads the
 * templates, hooks tree selection and installs the list sorter.
 */
using BrClientReportExecutionHandler = Weltador.Application.Br.Server.BrClientReportExecutionHandler;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weltador.Application.ExcelReporter.ReportDesigner.Controls.ReportAdmin;
using Weltador.Application.ExcelReporter.ServerAccess;
using Weltador.Application.ExcelReporter.Lov;
using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.Br.Server.Interfaces;
using Weltador.Application.Br.Server;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.ErrorHandling;

namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls
{
    public partial class ReportFolderStructure : UserControl
    {
        /// <summary>
        /// Width in pixels given to the tree pane of the split container. The tree view and
        /// HideSearchFields restore it; the flat list of all reports sets the splitter to 0
        /// instead.
        /// </summary>
        private const int splitterDistance = 175;
        /// <summary>
        /// Flat list of templates as returned by ReportAdmin.LoadReportList. It stays null until
        /// InitializeReportFolderStructure runs. It is replaced again on every
        /// RefreshReportStructure and is the only source BuildTemplateStructure groups from.
        /// </summary>
        private List<BrClientReportExecutionHandler.XlrTemplate> existingTemplates;
        /// <summary>
        /// Maps a report definition id to its versions, in the order they appear in
        /// existingTemplates. Every list is created holding one template, so no list is ever empty.
        /// Lookups through the indexer throw KeyNotFoundException for an id that is not a key, so
        /// callers rely on the id coming from this same structure.
        /// </summary>
        private Dictionary<string, List<BrClientReportExecutionHandler.XlrTemplate>> templateStructure = new Dictionary<string, List<BrClientReportExecutionHandler.XlrTemplate>>();

        /// <summary>
        /// Item positions in comboBoxFilter. Index 0 filters on report id with case-sensitive
        /// matching; index 1 filters on report name (description) ignoring case.
        /// </summary>
        private const int cmbIndexReportId = 0;
        private const int cmbIndexReportName = 1;
        /// <summary>
        /// Created in InitializeReportFolderStructure and installed as the list view sorter;
        /// listViewReportVersions_ColumnClick changes its column and direction before each sort.
        /// </summary>
        private ListViewItemComparer lvwItemComparer;
        /// <summary>
        /// Remembered by PopulateTreeView so that RefreshReportStructure can rebuild the grouping
        /// and the tree with the same mode later, without the caller passing it again.
        /// </summary>
        private SaveDialogMode mode;

        /// <summary>
        /// Report templates grouped by report definition id.
        /// </summary>
        internal Dictionary<string, List<BrClientReportExecutionHandler.XlrTemplate>> TemplateStructure
        {
            // Replaces the reference only; nothing is rebuilt. BuildTemplateStructure later clears
            // whatever instance is held here, so a dictionary passed in is emptied and refilled in
            // place.
            set { templateStructure = value; }
            get { return templateStructure; }
        }

        /// <summary>
        /// All existing report templates.
        /// </summary>
        internal List<BrClientReportExecutionHandler.XlrTemplate> ExistingTemplates
        {
            // Setting this does not regroup anything. The new list takes effect on the next
            // PopulateTreeView, and RefreshReportStructure overwrites it with a fresh server load.
            set { existingTemplates = value; }
            get { return existingTemplates; }
        }

        /// <summary>
        /// Gets the folder tree.
        /// </summary>
        /// <value>The folder tree.</value>
        public TreeView FolderTree
        {
            // Exposes the inner TreeView of folderTreeView1. AddRootFolder and the double-click
            // navigation add nodes to it and search it directly.
            get { return folderTreeView1.FolderTree; }
        }

        /// <summary>
        /// Gets the list view report versions.
        /// </summary>
        /// <value>The list view report versions.</value>
        public ListView ListViewReportVersions
        {
            get { return listViewReportVersions; }
        }

        /// <summary>
        /// Constructor ReportFolderStructure
        /// </summary>
        public ReportFolderStructure()
        {
            // Only builds the child controls. No data is loaded and no tree events are hooked
            // until InitializeReportFolderStructure is called.
            InitializeComponent();
        }

        /// <summary>
        /// Initialize Report folder structure
        /// </summary>
        public void InitializeReportFolderStructure()
        {
            // Loads the template list from the server before anything else, because
            // BuildTemplateStructure iterates this list without a null check.
            existingTemplates = ReportAdmin.ReportAdmin.LoadReportList(true);
            // The handler is subscribed here rather than in the constructor, so this method is
            // meant to run once; each extra run adds one more subscription, and SelectNode then
            // runs once per subscription.
            folderTreeView1.FolderTree.AfterSelect += FolderTree_AfterSelect;
            // If this changes the state, CheckedChanged fires and checkBoxViewType_CheckedChanged
            // calls SelectCurrentNode. At this point the tree is usually empty, so SelectNode gets
            // no report node and returns early.
            checkBoxViewType.Checked = true;
            // Raises SelectedIndexChanged, which switches the criteria box to normal casing for
            // name searches.
            comboBoxFilter.SelectedIndex = cmbIndexReportName;
            splitContainer1.SplitterDistance = splitterDistance;

            // A new comparer starts unsorted; once assigned as ListViewItemSorter, the
            // column-click handler drives it through SortColumn and Order.
            lvwItemComparer = new ListViewItemComparer();
            this.listViewReportVersions.ListViewItemSorter = lvwItemComparer;
        }

        /// <summary>
        /// Populates the tree view.
        /// </summary>
        public void PopulateTreeView(SaveDialogMode mode)
        {
            // The order matters: the grouping must exist before the tree is built from it, and the
            // tree must exist before SelectCurrentNode can find the open report in it.
            BuildTemplateStructure(mode);
            AddReportsToTreeView(mode);

            SelectCurrentNode();

            // The field is stored last, so during the three steps above anything that reads
            // this.mode still sees the previous value; the builders get the new mode as a
            // parameter instead.
            this.mode = mode;
        }

        /// <summary>
        /// Hides the search fields.
        /// </summary>
        public void HideSearchFields()
        {
            // Collapses the search UI to leave only the tree and the list. The three panels get
            // height 0 rather than being hidden, and the current report is reselected so the list
            // is not left empty.
            splitContainer1.SplitterDistance = splitterDistance;
            this.comboBoxFilter.Visible = false;
            this.buttonFilter.Visible = false;
            this.textBoxCriteria.Visible = false;
            this.checkBoxViewType.Visible = false;
            this.panelBottom.Height = 0;
            this.panel3.Height = 0;
            this.panel2.Height = 0;
            SelectCurrentNode();
        }

        /// <summary>
        /// Shows the add root link.
        /// </summary>
        public void ShowAddRootLink()
        {
            // Gives the bottom panel a visible height again (HideSearchFields sets it to 0) so
            // that the add-root link can be clicked.
            panelBottom.Height = 25;
            linkLabelAddRoot.Visible = true;
        }

        /// <summary>
        /// Disables the new folder option (in the context menu for tree view).
        /// </summary>
        public void DisableNewFolderOption()
        {
            // Passes through to the folder tree control, which owns the tree context menu.
            folderTreeView1.DisableNewFolderRmb();
        }

        /// <summary>
        /// Gets the latest template by id.
        /// </summary>
        /// <param name="reportDefinitionId">The report id.</param>
        /// <returns></returns>
        internal BrClientReportExecutionHandler.XlrTemplate GetLatestTemplateById(string reportDefinitionId)
        {
            // Picks the most recently modified version of one report. A null LastModifiedDate
            // counts as today at midnight. The strict > keeps the earlier list entry on a tie.
            // Example: versions modified two days ago, with no date, and yesterday give the
            // undated one, since it compares as today. An empty list returns null, and an unknown
            // id throws from the indexer.
            List<BrClientReportExecutionHandler.XlrTemplate> templateList = templateStructure[reportDefinitionId];
            BrClientReportExecutionHandler.XlrTemplate todayTemplate = null;
            DateTime today = DateTime.Today;

            foreach (BrClientReportExecutionHandler.XlrTemplate template in templateList)
            {
                if (todayTemplate == null)
                {
                    todayTemplate = template;
                }
                else if (template.LastModifiedDate.GetValueOrDefault(today) > todayTemplate.LastModifiedDate.GetValueOrDefault(today))
                {
                    todayTemplate = template;
                }
            }
            return todayTemplate;
        }

        /// <summary>
        /// Returns the XLRTemplate corresponding to the given report definition id and report version id.
        /// The search is performed on already loaded templates (Excluding binary data).
        /// Once the template matching the criteria is found, the binary data of the template will be fetched from the database, 
        /// and the matching template will be reloaded with full data (together with the binary data) again.
        /// </summary>
        /// <param name="reportDefinitionId">The report id.</param>
        /// <param name="reportVersionId">The report version id.</param>
        /// <returns></returns>
        internal BrClientReportExecutionHandler.XlrTemplate GetExistingReport(String reportDefinitionId, String reportVersionId)
        {
            // Searches only the already loaded list, which holds the templates without their
            // binary data, matching both ids. A template missing from that list returns null
            // without asking the server.
            BrClientReportExecutionHandler.XlrTemplate existingTemplate = existingTemplates.FirstOrDefault(p => reportDefinitionId.Equals(p.ReportDefinitionId) &&
                                                              reportVersionId.Equals(p.ReportVersionId));

            if (existingTemplate != null)
            {
                // The server query is keyed by the TemplateId of the match, given as a one-item
                // list. It asks for the template together with its file and parameter records, so
                // the result carries the full data the loaded list lacks.
                Dictionary<string, object> criteria = new Dictionary<string, object>() { { "TemplateId", new List<String>() { existingTemplate.TemplateId } } };
                Type[] includeTypes = new Type[] { typeof(BrClientReportExecutionHandler.XlrTemplate), typeof(BrClientReportExecutionHandler.XlrTemplateFile), typeof(BrClientReportExecutionHandler.XlrTemplateParameter) };

                // Takes the first template the server returns, or null when the query comes back
                // empty.
                return ServerAccessor.Instance
                    .GetXlrTemplate(criteria, true, includeTypes)
                    .FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Builds the report folder structure to be saved.
        /// </summary>
        /// <param name="crudContainer">The crud container.</param>
        internal void BuildReportStructure(ICrudContainer<IBrClientReportExecutionService> crudContainer)
        {
            // Hands the folder layout from the tree to the caller's CRUD container; this control
            // adds nothing of its own to it.
            folderTreeView1.BuildReportFolderStructureToSave(crudContainer);
        }

        /// <summary>
        /// Handles the AfterSelect event of the folder tree.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.TreeViewEventArgs"/> instance containing the event data.</param>
        private void FolderTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Every selection in the tree, whether by the user or from code, refills the list view
            // through SelectNode.
            SelectNode(e.Node);
        }

        /// <summary>
        /// Builds the template structure.
        /// </summary>
        /// <param name="mode">The mode.</param>
        private void BuildTemplateStructure(SaveDialogMode mode)
        {
            // Clears the existing instance instead of creating a new one, so a dictionary shared
            // through TemplateStructure sees the rebuilt contents.
            templateStructure.Clear();
            // Order mode keeps only published templates, one list per report definition id. This
            // relies on at most one published version per id, because Dictionary.Add throws
            // ArgumentException on a second published template with the same id.
            if (mode == SaveDialogMode.Order)
            {
                foreach (BrClientReportExecutionHandler.XlrTemplate template in existingTemplates)
                {
                    if (template.Published.GetValueOrDefault(false))
                    {
                        List<BrClientReportExecutionHandler.XlrTemplate> templateList = new List<BrClientReportExecutionHandler.XlrTemplate>();
                        templateList.Add(template);
                        string reportDefID = template.ReportDefinitionId;
                        templateStructure.Add(reportDefID, templateList);
                    }
                }
            }
            else if (mode == SaveDialogMode.Save ||
                mode == SaveDialogMode.Load ||
                mode == SaveDialogMode.Publish)
            {
                // Save, Load and Publish modes group every version under its report definition id.
                // Templates with a null or empty id are left out and never reach the tree or the
                // lists. Any mode not named here leaves the dictionary empty.
                foreach (BrClientReportExecutionHandler.XlrTemplate template in existingTemplates)
                {
                    string reportDefID = template.ReportDefinitionId;
                    if (!string.IsNullOrEmpty(reportDefID))
                    {
                        if (templateStructure.ContainsKey(reportDefID))
                        {
                            List<BrClientReportExecutionHandler.XlrTemplate> templateList = templateStructure[reportDefID];
                            templateList.Add(template);
                        }
                        else
                        {
                            List<BrClientReportExecutionHandler.XlrTemplate> templateList = new List<BrClientReportExecutionHandler.XlrTemplate>();
                            templateList.Add(template);
                            templateStructure.Add(reportDefID, templateList);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the report structure.
        /// </summary>
        private void RefreshReportStructure()
        {
            // The selected node is captured before the reload because the tree is rebuilt from new
            // data; only its template id is used afterwards to find the matching node in the new
            // tree.
            TreeNode selectedNode = this.folderTreeView1.FolderTree.SelectedNode;
            existingTemplates = ReportAdmin.ReportAdmin.LoadReportList(true);
            BuildTemplateStructure(mode);
            AddReportsToTreeView(mode);

            // Any exception from reselecting is swallowed, so the refresh completes even when the
            // previous report cannot be found again; the selection is simply left as the rebuild
            // left it.
            try
            {
                if (selectedNode is ReportNode)
                {
                    this.folderTreeView1.SelectReportNodeByTemplateId(((ReportNode)selectedNode).Template.TemplateId);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds the reports to treeView.
        /// </summary>
        /// <param name="mode">The mode.</param>
        private void AddReportsToTreeView(SaveDialogMode mode)
        {
            // With no template list loaded the tree keeps its current nodes; otherwise the folder
            // tree control rebuilds its report nodes from the grouped structure.
            if (existingTemplates != null)
            {
                folderTreeView1.AddReportsToTreeView(templateStructure, mode);
            }
        }

        /// <summary>
        /// Selects the node.
        /// </summary>
        /// <param name="node">The node.</param>
        private void SelectNode(TreeNode node)
        {
            // Columns are cleared as well as items because folder contents and report versions use
            // different column sets.
            listViewReportVersions.Items.Clear();
            listViewReportVersions.Columns.Clear();

            // A folder shows one row per direct child. Subfolders get a FolderListViewItem linked
            // back to their tree node, and reports get a ReportSetListViewItem that summarises
            // their latest version and carries all versions.
            if (node is FolderNode)
            {
                AddColumnHeadersForFolder();

                foreach (TreeNode subNode in node.Nodes)
                {
                    if (subNode is FolderNode)
                    {
                        // A ListViewItem already holds sub-item 0 for the icon column. The name
                        // and four empty sub-items then fill the other five of the six folder
                        // columns.
                        FolderListViewItem fNode = new FolderListViewItem();
                        fNode.SubItems.Add(subNode.Text);
                        fNode.SubItems.Add("");
                        fNode.SubItems.Add("");
                        fNode.SubItems.Add("");
                        fNode.SubItems.Add("");

                        // Index 0 in imageList1 is the folder image.
                        fNode.ImageIndex = (int)ViewType.FolderView;
                        // Stored so that a double click on this row can expand and select the same
                        // tree node.
                        fNode.TreeViewFolder = (FolderNode)subNode;
                        listViewReportVersions.Items.Add(fNode);
                    }
                    else
                    {
                        ReportSetListViewItem fNode = new ReportSetListViewItem();
                        // Every child that is not a FolderNode is treated as a ReportNode here.
                        String reportDefId = (subNode as ReportNode).Template.ReportDefinitionId;
                        BrClientReportExecutionHandler.XlrTemplate todayTemplate = GetLatestTemplateById(reportDefId);

                        fNode.SubItems.Add(todayTemplate.ReportDefinitionId);
                        fNode.SubItems.Add(todayTemplate.Description);

                        // Shows yes when any version of the report is published, not only the
                        // latest one whose other details fill this row.
                        if (IsPublished(reportDefId))
                        {
                            fNode.SubItems.Add(Resources.MSGYES);
                        }
                        else
                        {
                            fNode.SubItems.Add(Resources.MSGNO);
                        }

                        fNode.SubItems.Add(todayTemplate.LastModifiedDate.ToString());
                        fNode.SubItems.Add(todayTemplate.CreatedBy);

                        // The whole version list is attached; the double-click handler uses its
                        // first entry to find the report in the tree.
                        fNode.TemplateSet = templateStructure[reportDefId];

                        fNode.ImageIndex = (int)ViewType.ListView;
                        listViewReportVersions.Items.Add(fNode);
                    }
                }
            }
            else
            {
                // A null selection or a node of another type ends here. The list is left with no
                // items and no columns, and the view and column sizing below are skipped.
                ReportNode reportNode = node as ReportNode;
                if (reportNode == null)
                {
                    return;
                }
                else
                {
                    String reportDefId = reportNode.Template.ReportDefinitionId;
                    List<BrClientReportExecutionHandler.XlrTemplate> templateSet = templateStructure[reportDefId];

                    AddColumnHeadersForReport();
                    DisplayVersionsList(templateSet);
                }
            }

            // The header pass runs last, so its widths are the ones kept.
            listViewReportVersions.View = View.Details;
            listViewReportVersions.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            listViewReportVersions.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        /// <summary>
        /// Displays the report version list.
        /// </summary>
        /// <param name="templateVersions">List of report versions.</param>
        private void DisplayVersionsList(List<BrClientReportExecutionHandler.XlrTemplate> templateVersions)
        {
            // All versions in the list share one report definition id because the list comes from
            // one templateStructure entry. After the loop this holds that id, used to pick the row
            // to highlight.
            String reportDefId = null;

            foreach (BrClientReportExecutionHandler.XlrTemplate template in templateVersions)
            {
                ReportListViewItem fNode = new ReportListViewItem();

                // The eight cells line up with AddColumnHeadersForReport. The published flag lands
                // at sub-item 4, the index that UpdatePublishColumn and the unpublish handler
                // overwrite.
                fNode.SubItems.Add(template.ReportDefinitionId);
                fNode.SubItems.Add(template.Description);
                fNode.SubItems.Add(template.ReportVersionId);

                if (template.Published.GetValueOrDefault(false))
                {
                    ListViewItem.ListViewSubItem publishColumn = new ListViewItem.ListViewSubItem();
                    publishColumn.BackColor = System.Drawing.Color.Red;
                    publishColumn.ForeColor = System.Drawing.Color.Green;
                    publishColumn.Text = Resources.MSGYES;
                    fNode.SubItems.Add(publishColumn);
                }
                else
                {
                    fNode.SubItems.Add(Resources.MSGNO);
                }

                // The BA access only column reflects BaPublishedOnly, which the publish dialog
                // sets.
                if (template.BaPublishedOnly.GetValueOrDefault(false))
                {
                    fNode.SubItems.Add(Resources.MSGYES);
                }
                else
                {
                    fNode.SubItems.Add(Resources.MSGNO);
                }

                fNode.SubItems.Add(template.LastModifiedDate.ToString());
                fNode.SubItems.Add(template.CreatedBy);

                fNode.ImageIndex = (int)ViewType.ListView;
                fNode.Template = template;
                // The tooltip is the revision comment of the first file attached to the template.
                fNode.ToolTipText = template.TemplateFile.FirstOrDefault().RevisionComment;
                this.listViewReportVersions.ShowItemToolTips = true;

                listViewReportVersions.Items.Add(fNode);
                reportDefId = template.ReportDefinitionId;
            }

            // Runs after all rows are added, since it scans the rows for the one that matches the
            // latest version.
            this.HighlightLatestRevision(reportDefId);
        }

        /// <summary>
        /// Highlights the latest revision.
        /// </summary>
        /// <param name="reportDefinitionId">The report definition id.</param>
        private void HighlightLatestRevision(String reportDefinitionId)
        {
            // Each row is cast to ReportListViewItem by the foreach, so this is only valid while
            // the list holds version rows, as it does straight after DisplayVersionsList.
            BrClientReportExecutionHandler.XlrTemplate latestTemplate = GetLatestTemplateById(reportDefinitionId);

            foreach (ReportListViewItem viewItem in this.listViewReportVersions.Items)
            {
                BrClientReportExecutionHandler.XlrTemplate viewItemProduct = viewItem.Template;
                // Rows match on both the definition id and the version id compared as strings. The
                // first match gets the system highlight colours and the scan stops there.
                if (viewItemProduct.ReportDefinitionId.ToString() == latestTemplate.ReportDefinitionId.ToString() &&
                    viewItemProduct.ReportVersionId.ToString() == latestTemplate.ReportVersionId.ToString())
                {
                    viewItem.BackColor = SystemColors.Highlight;
                    viewItem.ForeColor = SystemColors.HighlightText;
                    return;
                }
            }
        }

        /// <summary>
        /// Adds the column headers for Folder.
        /// </summary>
        private void AddColumnHeadersForFolder()
        {
            // Six columns: an unnamed icon column, then id, name, published, modified on and
            // modified by. They match the cells SelectNode adds for folder and report rows.
            listViewReportVersions.Columns.Add("", 20, HorizontalAlignment.Left);
            listViewReportVersions.Columns.Add(Resources.TITLEREPORTID, 100, HorizontalAlignment.Left);
            listViewReportVersions.Columns.Add(Resources.TITLEREPORTNAME, 140, HorizontalAlignment.Left);
            listViewReportVersions.Columns.Add(Resources.TITLEPUBLISHED, 70, HorizontalAlignment.Left);
            listViewReportVersions.Columns.Add(Resources.TITLEMODIFIEDON, 80, HorizontalAlignment.Left);
            listViewReportVersions.Columns.Add(Resources.TITLEMODIFIEDBY, 80, HorizontalAlignment.Left);
        }

        /// <summary>
        /// Adds the column headers for report.
        /// </summary>
        private void AddColumnHeadersForReport()
        {
            // Eight columns for the versions of one report. The published column sits at index 4,
            // which the publish and unpublish handlers write to directly.
            listViewReportVersions.Columns.Add("", 20, HorizontalAlignment.Left);
            listViewReportVersions.Columns.Add(Resources.TITLEREPORTID, 100, HorizontalAlignment.Left);
            listViewReportVersions.Columns.Add(Resources.TITLEREPORTNAME, 140, HorizontalAlignment.Left);
            listViewReportVersions.Columns.Add(Resources.TITILEVERSION, 60, HorizontalAlignment.Left);
            listViewReportVersions.Columns.Add(Resources.TITLEPUBLISHED, 70, HorizontalAlignment.Left);
            listViewReportVersions.Columns.Add(Resources.TITLEBAACCESSONLY, 70, HorizontalAlignment.Left);
            listViewReportVersions.Columns.Add(Resources.TITLEMODIFIEDON, 80, HorizontalAlignment.Left);
            listViewReportVersions.Columns.Add(Resources.TITLEMODIFIEDBY, 80, HorizontalAlignment.Left);
        }

        /// <summary>
        /// Selects the current node.
        /// </summary>
        private void SelectCurrentNode()
        {
            // Selects the tree node of the template open in the designer, then calls SelectNode
            // explicitly so the list is refilled from the current selection whether or not that
            // call raised AfterSelect.
            folderTreeView1.SelectReportNodeByTemplateId(BrDesignTemplate.Instance.ReportBook.TemplateId);
            SelectNode(folderTreeView1.FolderTree.SelectedNode);
        }

        /// <summary>
        /// Handles the CheckedChanged event of the checkBoxViewType control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void checkBoxViewType_CheckedChanged(object sender, EventArgs e)
        {
            // Checked means the tree view with its normal splitter width. Unchecked collapses the
            // tree pane to 0 and shows every report in one flat list.
            if (checkBoxViewType.Checked == true)
            {
                splitContainer1.SplitterDistance = splitterDistance;
                SelectCurrentNode();
            }
            else
            {
                splitContainer1.SplitterDistance = 0;
                ListAllReports();
            }
        }

        /// <summary>
        /// Adds all reports to list.
        /// </summary>
        private void AddAllReportsToList()
        {
            // One row per report definition id in the grouped structure, each showing the latest
            // version. The nine cells match the nine columns set up by ListAllReports, ending with
            // the folder path.
            foreach (string reportDefinitionId in templateStructure.Keys)
            {
                BrClientReportExecutionHandler.XlrTemplate todayTemplate = GetLatestTemplateById(reportDefinitionId);
                ReportSetListViewItem fNode = new ReportSetListViewItem();

                fNode.SubItems.Add(todayTemplate.ReportDefinitionId);
                fNode.SubItems.Add(todayTemplate.Description);
                fNode.SubItems.Add(todayTemplate.ReportVersionId);
                // Unlike the folder view, this published cell reflects only the latest version and
                // not the report as a whole.
                if (todayTemplate.Published.GetValueOrDefault(false))
                {
                    ListViewItem.ListViewSubItem publishColumn = new ListViewItem.ListViewSubItem();
                    publishColumn.Text = Resources.MSGYES;
                    publishColumn.ForeColor = System.Drawing.Color.Green;
                    fNode.SubItems.Add(publishColumn);
                }
                else
                {
                    fNode.SubItems.Add(Resources.MSGNO);
                }

                if (todayTemplate.BaPublishedOnly.GetValueOrDefault(false))
                {
                    fNode.SubItems.Add(Resources.MSGYES);
                }
                else
                {
                    fNode.SubItems.Add(Resources.MSGNO);
                }
                fNode.SubItems.Add(todayTemplate.LastModifiedDate.ToString());
                fNode.SubItems.Add(todayTemplate.CreatedBy);
                fNode.SubItems.Add(todayTemplate.FolderPath);

                // All versions are attached so that a double click can find the report in the
                // tree.
                fNode.TemplateSet = templateStructure[reportDefinitionId];
                fNode.ImageIndex = (int)ViewType.ListView;
                listViewReportVersions.Items.Add(fNode);
            }
            // Only the view mode is set here; unlike SelectNode, the column widths are not
            // auto-resized and keep the fixed widths from ListAllReports.
            listViewReportVersions.View = View.Details;
        }

        /// <summary>
        /// Determine that current report is published or not.
        /// </summary>
        /// <returns>true if one of the versions is published, otherwise false</returns>
        private bool IsPublished(String reportDefinitionId)
        {
            // Returns true as soon as any version of the report is published. The id must be a key
            // of templateStructure.
            List<BrClientReportExecutionHandler.XlrTemplate> templateSet = templateStructure[reportDefinitionId];

            foreach (BrClientReportExecutionHandler.XlrTemplate template in templateSet)
            {
                if (template.Published.GetValueOrDefault(false))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Lists all reports.
        /// </summary>
        private void ListAllReports()
        {
            // Builds the nine-column layout of the flat report list, adding a path column that the
            // tree views do not need because there the folder is shown by the tree.
            listViewReportVersions.Items.Clear();
            listViewReportVersions.Columns.Clear();

            listViewReportVersions.Columns.Add("", 20, HorizontalAlignment.Left);
            listViewReportVersions.Columns.Add(Resources.TITLEREPORTID, 100, HorizontalAlignment.Left);
            listViewReportVersions.Columns.Add(Resources.TITLEREPORTNAME, 140, HorizontalAlignment.Left);
            listViewReportVersions.Columns.Add(Resources.TITILEVERSION, 60, HorizontalAlignment.Left);
            listViewReportVersions.Columns.Add(Resources.TITLEPUBLISHED, 80, HorizontalAlignment.Left);
            listViewReportVersions.Columns.Add(Resources.TITLEBAACCESSONLY, 80, HorizontalAlignment.Left);
            listViewReportVersions.Columns.Add(Resources.TITLEMODIFIEDON, 80, HorizontalAlignment.Left);
            listViewReportVersions.Columns.Add(Resources.TITLEMODIFIEDBY, 80, HorizontalAlignment.Left);
            listViewReportVersions.Columns.Add(Resources.TITLEPATH, 200, HorizontalAlignment.Left);

            AddAllReportsToList();
        }

        /// <summary>
        /// Handles the Click event of the buttonFilter control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonFilter_Click(object sender, EventArgs e)
        {
            FilterReportList();
        }

        /// <summary>
        /// Applies the filter on report list.
        /// </summary>
        private void FilterReportList()
        {
            // Collapses the tree and reuses the six folder-view columns. It then adds one row for
            // each grouped report whose latest version matches the criteria text under the mode
            // chosen in comboBoxFilter.
            bool isFound = false;
            listViewReportVersions.Items.Clear();
            listViewReportVersions.Columns.Clear();
            folderTreeView1.FolderTree.CollapseAll();

            this.AddColumnHeadersForFolder();
            foreach (List<BrClientReportExecutionHandler.XlrTemplate> templateVersionList in this.templateStructure.Values)
            {
                // The first version is read only for its report definition id; the lists are never
                // empty, so index 0 exists. The row itself describes the latest version.
                BrClientReportExecutionHandler.XlrTemplate currentTemplate = templateVersionList[0];
                currentTemplate = GetLatestTemplateById(currentTemplate.ReportDefinitionId);

                // Report ids are matched case-sensitively, and the id filter mode forces uppercase
                // typing in the criteria box. Names are matched ignoring case.
                if (comboBoxFilter.SelectedIndex == cmbIndexReportId)
                    isFound = this.isValidReport(currentTemplate.ReportDefinitionId, textBoxCriteria.Text, false);
                else
                    isFound = this.isValidReport(currentTemplate.Description, textBoxCriteria.Text, true);

                if (isFound)
                {
                    ReportSetListViewItem fNode = new ReportSetListViewItem();
                    fNode.SubItems.Add(currentTemplate.ReportDefinitionId);
                    fNode.SubItems.Add(currentTemplate.Description);

                    // The published cell reflects only the latest version here.
                    if (currentTemplate.Published.GetValueOrDefault(false))
                    {
                        ListViewItem.ListViewSubItem publishColumn = new ListViewItem.ListViewSubItem();

                        publishColumn.Text = Resources.MSGYES;
                        publishColumn.ForeColor = System.Drawing.Color.Green;
                        fNode.SubItems.Add(publishColumn);
                    }
                    else
                    {
                        fNode.SubItems.Add(Resources.MSGNO);
                    }
                    
                    fNode.SubItems.Add(currentTemplate.LastModifiedDate.ToString());
                    fNode.SubItems.Add(currentTemplate.CreatedBy);

                    // The folder path is added only when present, as an extra sub-item after the
                    // six columns from AddColumnHeadersForFolder.
                    if (!string.IsNullOrEmpty(currentTemplate.FolderPath))
                    {
                        fNode.SubItems.Add(currentTemplate.FolderPath.ToString());
                    }

                    fNode.ImageIndex = (int)ViewType.ListView;
                    fNode.TemplateSet = templateVersionList;
                    listViewReportVersions.Items.Add(fNode);
                }
            }

        }

        /// <summary>
        /// Determines whether report is valid.
        /// </summary>
        /// <param name="reportName">Name of the report.</param>
        /// <param name="criteriaValue">The criteria value.</param>
        /// <param name="ignoreCase">if set to <c>true</c> [ignore case].</param>
        /// <returns>
        /// 	<c>true</c> if report name matches the criteria; otherwise, <c>false</c>.
        /// </returns>
        private bool isValidReport(string reportName, string criteriaValue, bool ignoreCase)
        {
            // Null or empty criteria match every report. A percent sign works as a wildcard only
            // at the start or end; one inside the text is literal.
            if (criteriaValue == "" || criteriaValue == null)
                return true;

            if (ignoreCase)
            {
                // Both ends marked, for example "%SALE%", is a contains test on "SALE". The length
                // check stops a lone "%" from reaching Substring with a negative length; it falls
                // through to the next branch instead.
                if (criteriaValue.Length > 1 && criteriaValue.StartsWith("%") && criteriaValue.EndsWith("%"))
                {
                    criteriaValue = criteriaValue.Substring(1, criteriaValue.Length - 2);
                    if (reportName.ToLower().Contains(criteriaValue.ToLower()))
                        return true;
                }
                else if (criteriaValue.StartsWith("%"))
                {
                    // A leading percent only, for example "%2024", is an ends-with test. A lone
                    // "%" leaves an empty string, which every name ends with, so it matches all
                    // reports.
                    criteriaValue = criteriaValue.Substring(1);
                    if (reportName.ToLower().EndsWith(criteriaValue.ToLower()))
                        return true;
                }
                else if (criteriaValue.EndsWith("%"))
                {
                    // A trailing percent only, for example "REP%", is a starts-with test on "rep"
                    // after lowercasing.
                    criteriaValue = criteriaValue.Substring(0, criteriaValue.Length - 1);
                    if (reportName.ToLower().StartsWith(criteriaValue.ToLower()))
                        return true;
                }
                else if (reportName.ToLower().Contains(criteriaValue.ToLower()))
                    return true;
            }
            else
            {
                // Same four cases as above with ordinal-case comparisons, used for report ids.
                // "%%" leaves an empty string here, which every id contains.
                if (criteriaValue.Length > 1 && criteriaValue.StartsWith("%") && criteriaValue.EndsWith("%"))
                {
                    criteriaValue = criteriaValue.Substring(1, criteriaValue.Length - 2);
                    if (reportName.Contains(criteriaValue))
                        return true;
                }
                else if (criteriaValue.StartsWith("%"))
                {
                    criteriaValue = criteriaValue.Substring(1);
                    if (reportName.EndsWith(criteriaValue))
                        return true;
                }
                else if (criteriaValue.EndsWith("%"))
                {
                    criteriaValue = criteriaValue.Substring(0, criteriaValue.Length - 1);
                    if (reportName.StartsWith(criteriaValue))
                        return true;
                }
                else if (reportName.Contains(criteriaValue))
                    return true;
            }
            return false;
        }



        /// <summary>
        /// Handles the Click event of the publishToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void publishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Publishing needs a selected version row; folder rows and report summary rows are
            // ignored without any message.
            if (listViewReportVersions.SelectedItems.Count > 0)
            {
                if (listViewReportVersions.SelectedItems[0] is ReportListViewItem)
                {
                    ReportListViewItem reportItem = (ReportListViewItem)listViewReportVersions.SelectedItems[0];

                    if (reportItem.Template != null)
                    {
                        BrClientReportExecutionHandler.XlrTemplate template = reportItem.Template;

                        // A version already published for everyone cannot be published again. One
                        // published for BA only may go on and be published again with new
                        // settings.
                        if (template.Published.GetValueOrDefault(false) &&
                            !template.BaPublishedOnly.GetValueOrDefault(false))
                        {
                            MessageBox.Show(Resources.MSGALREDYPUBLISHED, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }

                        // Finds the first published version of the same report, which can be the
                        // selected template itself when that one is published BA only.
                        BrClientReportExecutionHandler.XlrTemplate alreadyPublishedReport = GetAlreadyPublishedReport(templateStructure, reportItem.Template.ReportDefinitionId);

                        if (alreadyPublishedReport != null)
                        {
                            // The confirmation defaults to No. Answering Yes goes on to the
                            // parameter check, then to the publish settings dialog.
                            if (MessageBox.Show(string.Format(Resources.MSGSAVEUPDATEPUBLISHED, alreadyPublishedReport.ReportVersionId, alreadyPublishedReport.ReportDefinitionId, template.ReportVersionId), ReportController.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                            {
                                return;
                            }
                            //two existing report versions of the same report can not have different parameters
                            if (!ReportAdmin.ReportAdmin.CompareParametersBeforePublish(alreadyPublishedReport, template))
                            {
                                MessageBox.Show(Resources.MSGPARAMMISSMATCH, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }

                        // The dialog asks for the publish settings. Only its BA-only choice is
                        // read back below, and cancelling leaves the template untouched.
                        PublishSettingsDialog publishDialog = new PublishSettingsDialog(template.ReportDefinitionId, template.Description, template.ReportVersionId);

                        if (publishDialog.ShowDialog() == DialogResult.OK)
                        {
                            // The Excel cursor is saved so the finally block can restore it even
                            // when the server call throws; such an exception still leaves the
                            // method after the cursor is reset.
                            Microsoft.Office.Interop.Excel.XlMousePointer cursor;
                            cursor = ReportController.Application.Cursor;

                            try
                            {
                                ReportController.Application.Cursor = Microsoft.Office.Interop.Excel.XlMousePointer.xlWait;

                                // The BA-only choice is written onto the in-memory template before
                                // sending, so the server receives it with the publish request.
                                template.BaPublishedOnly = publishDialog.PublishForBA;                                
                                ServerAccessor.Instance.PublishSavedTemplate(template);

                                // Marks this row published and every other row not published at
                                // once, ahead of the full reload that follows.
                                UpdatePublishColumn(reportItem);
                                RefreshReportStructure();

                                MessageBox.Show(Resources.MSGRPTCNTRLRPTPUBLISH, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            finally
                            {
                                ReportController.Application.Cursor = cursor;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the unpublishToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void unpublishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listViewReportVersions.SelectedItems.Count > 0)
            {
                if (listViewReportVersions.SelectedItems[0] is ReportListViewItem)
                {
                    ReportListViewItem reportItem = (ReportListViewItem)listViewReportVersions.SelectedItems[0];

                    if (reportItem.Template != null)
                    {
                        // The template is fetched again with full data. When it is no longer in
                        // the loaded list, null is passed on and UnpublishReport reports that it
                        // does not exist.
                        BrClientReportExecutionHandler.XlrTemplate xlrTemplate = GetExistingReport(reportItem.Template.ReportDefinitionId, reportItem.Template.ReportVersionId);
                        
                        UnpublishReport(reportItem.Template.TemplateId, xlrTemplate);

                        // Sub-item 4 is the published column of the version layout.
                        reportItem.SubItems[4].Text = Resources.MSGNO;
                        this.RefreshReportStructure();
                    }
                }
            }
 
        }

        /// <summary>
        /// Gets the published version of the specified report, if any.
        /// </summary>
        /// <param name="templateSet">The template set.</param>
        /// <param name="reportDefinitionId">The report definition id.</param>
        /// <returns>
        /// 	The published template; otherwise, <c>null</c>.
        /// </returns>
        private BrClientReportExecutionHandler.XlrTemplate GetAlreadyPublishedReport(Dictionary<string, List<BrClientReportExecutionHandler.XlrTemplate>> templateSet, string reportDefinitionId)
        {
            // Returns the first published version in list order, or null. The indexer throws for
            // an unknown id, so the null check only covers a null value stored under a known key.
            BrClientReportExecutionHandler.XlrTemplate template = null;
            List<BrClientReportExecutionHandler.XlrTemplate> versionList = templateSet[reportDefinitionId];

            if (versionList != null)
            {
                foreach (BrClientReportExecutionHandler.XlrTemplate iTemplate in versionList)
                {
                    if (iTemplate.Published.GetValueOrDefault(false))
                    {
                        template = iTemplate;
                        break;
                    }
                }
            }

            return template;
        }

        /// <summary>
        /// Updates the publish column.
        /// </summary>
        /// <param name="item">The item.</param>
        private void UpdatePublishColumn(ReportListViewItem item)
        {
            // Writes yes into the given row and no into every other row, so at most one row shows
            // as published. Each row needs at least five cells, which version rows have.
            foreach (ListViewItem viewItem in listViewReportVersions.Items)
            {
                if (viewItem.Equals(item))
                {
                    viewItem.SubItems[4].Text = Resources.MSGYES;
                }
                else
                {
                    viewItem.SubItems[4].Text = Resources.MSGNO;
                }
            }
        }

        /// <summary>
        /// Unpublishes the specified template id.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        private static void UnpublishReport(String templateId, BrClientReportExecutionHandler.XlrTemplate template)
        {
            // Static, so it reads nothing from the control. It depends only on the id for the
            // message and the full template fetched by the caller.
            if (template == null)
            {
                MessageBox.Show(string.Format(Resources.MSGPUBLISHREPORTNAMENOTEXIST, templateId), ReportController.ApplicationName);
                return;
            }

            // Reports and stops when the fetched template is not published. No server call is
            // made.
            if (!template.Published.GetValueOrDefault(false))
            {
                MessageBox.Show(Resources.MSGPUBLISHREPORTUNPUBLISH, ReportController.ApplicationName);
                return;
            }

            DialogResult dr;
            // BA-only versions get their own confirmation and success texts. The HasValue and ==
            // true test gives the same result as GetValueOrDefault(false).
            if (((template.BaPublishedOnly.HasValue && template.BaPublishedOnly == true)))
            {
                dr = MessageBox.Show(Resources.MSGPUBLISHREPORTUNPUBLISHCONFIRMNONBA, ReportController.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            }
            else
            {
                dr = MessageBox.Show(string.Format(Resources.MSGPUBLISHREPORTUNPUBLISHCONFIRM, System.Environment.NewLine), ReportController.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            }

            if (dr == DialogResult.No)
            {
                return;
            }

            // A failure on the server goes to ErrorManager.Report and is not rethrown, so the
            // caller cannot tell whether the unpublish happened.
            try
            {
                ServerAccessor.Instance.Unpublish(template.TemplateId);

                if ((template.BaPublishedOnly.HasValue && template.BaPublishedOnly == true))
                {
                    MessageBox.Show(Resources.MSGPUBLISHREPORTUNPUBLISHSUCCESSNONBA, ReportController.ApplicationName);
                }
                else
                {
                    MessageBox.Show(Resources.MSGPUBLISHREPORTUNPUBLISHSUCCESS, ReportController.ApplicationName);
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Report(ex);
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the comboBoxFilter control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void comboBoxFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Report id mode uppercases typed text, while name mode keeps it as typed. Any other
            // index, such as -1, leaves the casing as it was.
            if (comboBoxFilter.SelectedIndex == cmbIndexReportId)
            {
                textBoxCriteria.CharacterCasing = CharacterCasing.Upper;
            }
            if (comboBoxFilter.SelectedIndex == cmbIndexReportName)
            {
                textBoxCriteria.CharacterCasing = CharacterCasing.Normal;
            }
        }

        /// <summary>
        /// Handles the Enter event of the textBoxCriteria control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void textBoxCriteria_Enter(object sender, EventArgs e)
        {
            buttonFilter.Focus();
        }

        /// <summary>
        /// Handles the Click event of the buttonAddRoot control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonAddRoot_Click(object sender, EventArgs e)
        {
            NewFolderDialog newDialog = new NewFolderDialog();
            if (newDialog.ShowDialog() == DialogResult.OK)
            {
                FolderNode folderNode = new FolderNode();
                folderNode.Text = newDialog.FolderName;
                this.FolderTree.Nodes.Add(folderNode);
            }
        }

        /// <summary>
        /// Adds the root folder.
        /// </summary>
        private void AddRootFolder()
        {
            // The name is checked only against top-level nodes, with an exact case-sensitive
            // comparison. A duplicate is refused with a message, and the tree is left unchanged.
            NewFolderDialog newDialog = new NewFolderDialog();
            if (newDialog.ShowDialog() == DialogResult.OK)
            {
                if (!this.FolderTree.Nodes.Cast<TreeNode>().Any(node => node.Text == newDialog.FolderName))
                {
                    FolderNode folderNode = new FolderNode();
                    folderNode.Text = newDialog.FolderName;
                    this.FolderTree.Nodes.Add(folderNode);
                }
                else
                {
                    MessageBox.Show(Resources.MSGFOLDERNAMEEXIST, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Enables the disable context menu items to limit the publish and unpublish options
        /// based on the current status of the template.
        /// </summary>
        /// <param name="template">The template.</param>
        private void EnableDisableContextMenuItems(BrClientReportExecutionHandler.XlrTemplate template)
        {
            // Item 0 is Publish and item 2 is Unpublish, following the designer order Publish,
            // Delete, Unpublish. Published for everyone allows only Unpublish; published BA only
            // allows both, so it can be widened to everyone; unpublished allows only Publish.
            // Delete is never changed here.
            if (template.Published.GetValueOrDefault(false))
            {
                if (template.BaPublishedOnly.HasValue && template.BaPublishedOnly.Value == true)
                {
                    contextMenuStripOptions.Items[0].Enabled = true;
                }
                else
                {
                    contextMenuStripOptions.Items[0].Enabled = false;
                }

                contextMenuStripOptions.Items[2].Enabled = true;
            }
            else
            {
                contextMenuStripOptions.Items[0].Enabled = true;
                contextMenuStripOptions.Items[2].Enabled = false;
            }
        }

        /// <summary>
        /// Finds the matching node.
        /// </summary>
        /// <param name="template">The template product.</param>
        /// <param name="node">The node.</param>
        /// <returns></returns>
        private TreeNode FindMatchingNode(BrClientReportExecutionHandler.XlrTemplate template, TreeNode node)
        {
            // Depth-first search that checks each node before its children. It matches on report
            // definition id only, so it returns the first report node for that id in tree order.
            if (node is ReportNode && ((ReportNode)node).Template.ReportDefinitionId == template.ReportDefinitionId)
            {
                return node;
            }

            TreeNode resultNode;
            foreach (TreeNode treeNode in node.Nodes)
            {
                resultNode = FindMatchingNode(template, treeNode);
                if (resultNode != null)
                {
                    return resultNode;
                }
            }

            return null;
        }

        /// <summary>
        /// Handles the Click event of the deleteToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // DeleteTemplate returns whether the delete happened; only on true is the row removed
            // and the structure reloaded.
            if (listViewReportVersions.SelectedItems.Count > 0)
            {
                if (listViewReportVersions.SelectedItems[0] is ReportListViewItem)
                {
                    ReportListViewItem reportItem = (ReportListViewItem)listViewReportVersions.SelectedItems[0];

                    if (reportItem.Template != null)
                    {
                        if (ReportAdmin.ReportAdmin.DeleteTemplate(reportItem.Template))
                        {
                            reportItem.Remove();
                            RefreshReportStructure();
                        }
                    }
                }
                else
                {
                    // A summary or folder row is selected; only single version rows can be
                    // deleted.
                    MessageBox.Show(Resources.MSGSELECTVERSION, ReportController.ApplicationName);
                    return;
                }
            }
            else
            {
                MessageBox.Show(Resources.MSGSELECTFILE, ReportController.ApplicationName);
            }
        }

       /// <summary>
       /// Handles the MouseDoubleClick event of the listViewReportVersions control.
       /// </summary>
       /// <param name="sender">The source of the event.</param>
       /// <param name="e">The instance containing the event data.</param>
        private void listViewReportVersions_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            //double-click event fires even if we don't double click the item. (instead we double click on empty area in the list view)
            //Ignore in this situation by checking if we double click on here.
            if (listViewReportVersions.FocusedItem == null || !listViewReportVersions.FocusedItem.Bounds.Contains(e.Location))
            {
                return;
            }

            if (listViewReportVersions.SelectedItems.Count > 0)
            {
                // A report summary row carries all versions; the first one supplies the id used to
                // find the report node under each root in turn.
                if (listViewReportVersions.SelectedItems[0] is ReportSetListViewItem)
                {
                    BrClientReportExecutionHandler.XlrTemplate template = ((ReportSetListViewItem)listViewReportVersions.SelectedItems[0]).TemplateSet[0];
                    TreeNode foundNode = null;

                    foreach (TreeNode node in FolderTree.Nodes)
                    {
                        foundNode = FindMatchingNode(template, node);
                        if (foundNode != null)
                        {
                            break;
                        }
                    }

                    if (foundNode != null)
                    {
                        // Assigning SelectedNode raises AfterSelect, so the list switches to the
                        // versions of that report.
                        foundNode.Expand();
                        folderTreeView1.FolderTree.SelectedNode = foundNode;
                        return;
                    }
                }
                else if (listViewReportVersions.SelectedItems[0] is FolderListViewItem)
                {
                    // A folder row holds a reference to its own tree node, so no search is needed;
                    // selecting it refills the list with that folder's children.
                    FolderListViewItem folderViewItem = (FolderListViewItem)listViewReportVersions.SelectedItems[0];
                    folderViewItem.TreeViewFolder.Expand();
                    folderTreeView1.FolderTree.SelectedNode = folderViewItem.TreeViewFolder;
                    return;
                }
            }
        }

        /// <summary>
        /// Handles the LinkClicked event of the linkLabelAddRoot control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void linkLabelAddRoot_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            AddRootFolder();
        }

        /// <summary>
        /// Handles the ColumnClick event of the listViewReportVersions control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.ColumnClickEventArgs"/> instance containing the event data.</param>
        private void listViewReportVersions_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Determine if the clicked column is already the column that is
            // being sorted.
            if (e.Column == lvwItemComparer.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (lvwItemComparer.Order == SortOrder.Ascending)
                {
                    lvwItemComparer.Order = SortOrder.Descending;
                }
                else
                {
                    lvwItemComparer.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                lvwItemComparer.SortColumn = e.Column;
                lvwItemComparer.Order = SortOrder.Ascending;
            }


            // Perform the sort with these new sort options.
            this.listViewReportVersions.Sort();

        }

        /// <summary>
        /// Handles the MouseClick event of the listViewReportVersions control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void listViewReportVersions_MouseClick(object sender, MouseEventArgs e)
        {
            // The menu opens only on a right click over the selected row, only while the system
            // template is in Design mode, and only for single version rows. Its items are enabled
            // or disabled for that version before it is shown at the cursor.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (listViewReportVersions.SelectedItems.Count > 0 && listViewReportVersions.SelectedItems[0].Bounds.Contains(e.Location) && BrSystemTemplate.Instance.Mode == Weltador.Application.Br.Core.Enumerations.ReportMode.Design)
                {
                    if (listViewReportVersions.SelectedItems[0] is ReportListViewItem)
                    {
                        EnableDisableContextMenuItems(((ReportListViewItem)listViewReportVersions.SelectedItems[0]).Template);
                        contextMenuStripOptions.Show(Cursor.Position);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the RefreshReports event of the folderTreeView1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        private void folderTreeView1_RefreshReports(object sender)
        {
            // Shows Excel's wait cursor during the reload; the finally block puts the previous
            // cursor back even if the refresh throws.
            Microsoft.Office.Interop.Excel.XlMousePointer cursor;
            cursor = ReportController.Application.Cursor;

            try
            {
                ReportController.Application.Cursor = Microsoft.Office.Interop.Excel.XlMousePointer.xlWait;

                RefreshReportStructure();
            }
            finally
            {
                ReportController.Application.Cursor = cursor;
            }
        }

        /// <summary>
        /// Values double as image indexes into imageList1, where 0 is the folder image and 1 the
        /// report image set in the designer.
        /// </summary>
        private enum ViewType : int
        {
            FolderView = 0,
            ListView = 1
        }
    }
}
