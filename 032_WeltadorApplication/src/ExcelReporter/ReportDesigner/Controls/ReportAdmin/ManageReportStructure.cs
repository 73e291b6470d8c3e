/*
 * Lets the user arrange report templates into a folder tree, delete report revisions on the
 * server, and save the folder layout back to the server. On construction it fetches all design
 * templates, groups them by report definition id into templateStructure, builds folder nodes from
 * the server's report structure, hangs each foldered report under its folder, and lists reports
 * without a folder path in the second tree. Context menus, drag and drop and the add-root link
 * change the trees in memory only, while revision deletion calls the server at once. The
 * right-click handlers set currentNode and currentTreeView, which the menu handlers then read.
 * Save first gathers changed template folder paths, then adds one folder record per folder node
 * into a single CRUD container and commits it.
 */
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Server.BrClientReportExecutionHandler;
using Weltador.Application.Br.Util;
using Weltador.Application.ExcelReporter.ServerAccess;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls.ReportAdmin
{
    public partial class ManageReportStructure : Form
    {
        /// <summary>
        /// Win32 SendMessage import, used only by DragScroll to post a message to the folder tree's
        /// window handle.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// Node last right-clicked in either tree, set by the NodeMouseClick handlers and read by
        /// the rename, new folder, remove and move-to-root handlers; while it is still null, a new
        /// folder goes to the root level.
        /// </summary>
        private TreeNode currentNode;
        /// <summary>
        /// Full template list from the last DrawTreeStructure call; it is replaced on every redraw.
        /// </summary>
        private List<Br.Server.BrClientReportExecutionHandler.XlrTemplate> templateList;
        /// <summary>
        /// Tree of the last right-clicked node; RemoveReportsFromDatabase casts it to
        /// MutliSelectTreeView and reads its selection, so a right-click must come before either
        /// delete menu item.
        /// </summary>
        private TreeView currentTreeView;
        /// <summary>
        /// Report definition id mapped to all revisions with that id, kept in server list order;
        /// the first entry of each list stands for the report in both trees, and templates with a
        /// null or empty id are left out.
        /// </summary>
        Dictionary<string, List<Br.Server.BrClientReportExecutionHandler.XlrTemplate>> templateStructure = new Dictionary<string, List<Br.Server.BrClientReportExecutionHandler.XlrTemplate>>();
        /// <summary>
        /// Source of PathId values for saved folder records, incremented once per folder in
        /// depth-first order; e.g. roots A (child B) and C, starting from 0, get A=0, B=1, C=2.
        /// </summary>
        int folderStructureIndex;

        public ManageReportStructure()
        {
            // Must run first, since the two fill calls below write into the controls it creates.
            InitializeComponent();

            // Fills templateStructure, which ListUnconnectedReports reads, so the order of these
            // two calls matters.
            DrawTreeStructure();
            // false lets the form collapse to the folder tree alone when no unconnected report
            // exists.
            ListUnconnectedReports(false);

            // The menu fields are built by field initializers rather than InitializeComponent, so
            // their items and handlers are attached here: five items on the folder menu, one on
            // the unconnected menu.
            menuReportStructure.MenuItems.Add(this.menuItemNewFolder);
            menuReportStructure.MenuItems.Add(this.menuItemRemove);
            menuReportStructure.MenuItems.Add(this.menuItemRename);
            menuReportStructure.MenuItems.Add(this.menuItemDeleteReport);
            menuReportStructure.MenuItems.Add(this.menuItemMoveToRoot);
            menuUnconnected.MenuItems.Add(this.menuItemDeleteUnconnected);
            this.menuItemNewFolder.Click += new System.EventHandler(this.menuItemNewFolderClick);
            this.menuItemRemove.Click += new System.EventHandler(this.menuItemRemove_Click);
            this.menuItemRename.Click += new System.EventHandler(this.menuItemRename_Click);
            this.menuItemDeleteReport.Click += new System.EventHandler(this.menuItemDeleteReport_Click);
            this.menuItemDeleteUnconnected.Click += new System.EventHandler(this.menuItemDeleteUnconnected_Click);
            this.menuItemMoveToRoot.Click += new System.EventHandler(this.menuItemMoveToRootClick);
        }

        /// <summary>
        /// Both delete items share one routine; currentTreeView decides whose selection gets
        /// deleted.
        /// </summary>
        private void menuItemDeleteUnconnected_Click(object sender, EventArgs e)
        {
            RemoveReportsFromDatabase();
        }

        private void menuItemDeleteReport_Click(object sender, EventArgs e)
        {
            RemoveReportsFromDatabase();
        }

        /// <summary>
        /// Two Yes answers are needed before anything is deleted, and a No at either prompt changes
        /// nothing. Each revision's result goes to the status dialog and to Delete_Log.txt, which
        /// is cleared first so that it holds only this run. Both trees are rebuilt from the server
        /// afterwards.
        /// </summary>
        private void RemoveReportsFromDatabase()
        {
            if (System.Windows.Forms.MessageBox.Show(Properties.Resources.MSGCONFIRMDELETE, Properties.Resources.TITLEDELETEREPORT, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (System.Windows.Forms.MessageBox.Show(Properties.Resources.MSGCONFIRMDELETEREV, Properties.Resources.TITLEDELETEREPORT, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    StatusDialog statusDialog = new StatusDialog();
                    statusDialog.Show();

                    string path = ExecutionLogger.GetLogPath(@"Delete_Log.txt");
                    ExecutionLogger.ClearLogFile(path);

                    // With no multi-selection, the single SelectedNode is used instead; the folder
                    // tree's right-click handler sets it to the clicked node.
                    if (((MutliSelectTreeView)this.currentTreeView).SelectedNodes.Count == 0)
                    {
                        DeleteAllRevisions(statusDialog, currentTreeView.SelectedNode, path);
                    }
                    foreach (TreeNode node in ((MutliSelectTreeView)this.currentTreeView).SelectedNodes)
                    {
                        // Only report nodes are deleted; folders in a mixed selection are skipped.
                        if (!(node is FolderNode) && node is ReportNode)
                        {
                            DeleteAllRevisions(statusDialog, node, path);
                        }
                    }

                    statusDialog.SetLogFilePath(path);
                    statusDialog.NotifyWorkDone();

                    // Reloading from the server drops deleted revisions from both trees; true
                    // keeps the layout from being collapsed again.
                    DrawTreeStructure();
                    ListUnconnectedReports(true);
                }
            }
        }

        /// <summary>
        /// Tries to delete every revision stored under the node's report definition id, one
        /// DeleteTemplate call each, and writes a line per revision to the dialog and the log. A
        /// failure on one revision does not stop the rest, and a non-report node does nothing.
        /// </summary>
        private void DeleteAllRevisions(StatusDialog statusDialog, System.Windows.Forms.TreeNode node, string logPath)
        {
            if (node is ReportNode)
            {
                // The Dictionary indexer throws KeyNotFoundException for a missing id; report
                // nodes are built from this same map, so their ids are normally present.
                List<Br.Server.BrClientReportExecutionHandler.XlrTemplate> templates = this.templateStructure[((ReportNode)node).Template.ReportDefinitionId];

                string str = string.Format(Properties.Resources.MSGDELETESTAT1, ((ReportNode)node).Template.ReportDefinitionId);
                statusDialog.AddLine(str);
                ExecutionLogger.LogMessage(str, logPath);
                foreach (Br.Server.BrClientReportExecutionHandler.XlrTemplate temp in templates)
                {
                    string errMsg = null, msg = null;
                    bool success = false;
                    // Published revisions never reach the server and are logged as failures with
                    // the cannot-delete text; a null Published counts as unpublished.
                    if ((temp.Published ?? false))
                    {
                        errMsg = Properties.Resources.MSGPUBLISHREPORTCANNOTDELETE;
                    }
                    else
                    {
                        try
                        {
                            // If the server returns false without throwing, errMsg stays null and
                            // the error line shows an empty reason.
                            success = ServerAccessor.Instance.DeleteTemplate(temp.TemplateId);
                        }
                        catch (Exception exc)
                        {
                            // The inner exception's message is preferred. The dialog shows at most
                            // 150 characters, while the log gets the full text: a 400-character
                            // message gives the first 150 characters, two spaces, then all 400.
                            string innerMessage = (exc.InnerException ?? exc).Message ?? string.Empty;
                            errMsg = innerMessage.Length > 150 ? innerMessage.Substring(0, 150) : innerMessage;
                            msg = innerMessage;
                        }
                    }

                    if (success)
                    {
                        str = string.Format(Properties.Resources.MSGDELETEDONE, temp.ReportVersionId, temp.ReportDefinitionId);
                        statusDialog.AddLine(str);
                        ExecutionLogger.LogMessage(str, logPath);
                    }
                    else
                    {
                        statusDialog.AddLine(string.Format(Properties.Resources.MSGDELETEERROR1, temp.ReportVersionId, temp.ReportDefinitionId, errMsg));
                        ExecutionLogger.LogMessage(string.Format(Properties.Resources.MSGDELETEERROR2, temp.ReportVersionId, temp.ReportDefinitionId, errMsg + "  " + msg), logPath);
                    }
                }
            }
        }

        #region Event Handlers

        /// <summary>
        /// The new name is compared by exact, case-sensitive text with the node's siblings, or with
        /// the root nodes when the node is a root. The rename item is enabled only for folder
        /// nodes, so currentNode is a folder here.
        /// </summary>
        private void menuItemRename_Click(object sender, EventArgs e)
        {
            bool nodeExist = false;
            NewFolderDialog newDialog = new NewFolderDialog(Properties.Resources.TITLEMENUITEMRENAME);
            newDialog.SetText(currentNode.Text);
            if (newDialog.ShowDialog() == DialogResult.OK)
            {
                if (this.currentNode.Parent != null)
                {
                    nodeExist = this.currentNode.Parent.Nodes.Cast<TreeNode>().Any(node => node.Text == newDialog.FolderName);
                }
                else
                {
                    nodeExist = this.treeViewFolders.Nodes.Cast<TreeNode>().Any(node => node.Text == newDialog.FolderName);
                }

                if (!nodeExist)
                {
                    this.currentNode.Text = newDialog.FolderName;
                }
                else
                {
                    MessageBox.Show(Properties.Resources.MSGFOLDERNAMEEXIST, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void DrawTreeStructure()
        {
            // Server call; every redraw starts from fresh data rather than from the current trees.
            templateList = ReportAdmin.ListDesignTemplate();

            // Build the full structure of report hieracy
            BuildTemplateStructure(templateList);

            // The field is passed in, so the method's parameter and the field are the same object
            // here.
            AddReportsToTreeView(templateStructure);
        }

        /// <summary>
        /// Adds the folder under the last right-clicked node, or at the root if none was
        /// right-clicked yet; duplicate names are checked only at that one level.
        /// </summary>
        private void menuItemNewFolderClick(object sender, EventArgs e)
        {
            NewFolderDialog newDialog = new NewFolderDialog();
            if (newDialog.ShowDialog() == DialogResult.OK)
            {
                FolderNode newNode = new FolderNode();
                newNode.Text = newDialog.FolderName;

                if (currentNode != null)
                {
                    CheckInsertNewFolder(this.currentNode.Nodes, newDialog.FolderName, newNode);
                }
                else
                {
                    CheckInsertNewFolder(this.treeViewFolders.Nodes, newDialog.FolderName, newNode);
                }
            }
        }

        /// <summary>
        /// Applies only to folder nodes. The node and its whole subtree are taken out and appended
        /// at the end of the root list. Any root with the same text, including the node itself if
        /// it is already a root, blocks the move.
        /// </summary>
        private void menuItemMoveToRootClick(object sender, EventArgs e)
        {
            if (currentNode is FolderNode)
            {
                bool nodeExist = this.treeViewFolders.Nodes.Cast<TreeNode>().Any(node => node.Text == currentNode.Text);
                if (!nodeExist)
                {
                    FolderNode node = (FolderNode)currentNode;

                    this.treeViewFolders.Nodes.Remove(currentNode);
                    this.treeViewFolders.Nodes.Add(node);
                }
                else
                {
                    MessageBox.Show(Properties.Resources.MSGFOLDERNAMEEXIST, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Adds newNode to nodes unless an entry there already has exactly folderName as its text;
        /// otherwise it shows the name-exists message and adds nothing.
        /// </summary>
        private void CheckInsertNewFolder(TreeNodeCollection nodes, string folderName, FolderNode newNode)
        {
            if (!nodes.Cast<TreeNode>().Any(node => node.Text == folderName))
            {
                nodes.Add(newNode);
            }
            else
            {
                MessageBox.Show(Properties.Resources.MSGFOLDERNAMEEXIST, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Called when reports or folders are removed from treeViewFolders. Newly removed items are written in the treeViewReportList.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemRemove_Click(object sender, EventArgs e)
        {
            // Empty folders are simply dropped. Non-empty folders are refused with an error
            // message, so the reports inside them are never orphaned silently.
            if (this.currentNode is FolderNode)
            {
                if (this.currentNode.Nodes.Count > 0)
                {
                    MessageBox.Show(string.Format(Properties.Resources.MSGDELNONEMPTYFOLDER, this.currentNode.Text),
                    Properties.Resources.MSGREMOVEFOLDERTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    this.treeViewFolders.Nodes.Remove(this.currentNode);
                }
            }
            else if (currentNode is ReportNode)
            {
                // A TreeNode cannot sit in two trees at once, so the unconnected list gets a new
                // ReportNode wrapping the same Template. No tooltip is set on this copy.
                ReportNode node = new ReportNode(((ReportNode)currentNode).Template);

                this.treeViewReportList.Nodes.Add(node);
                this.treeViewFolders.Nodes.Remove(currentNode);
            }
        }

        /// <summary>
        /// Walks the folder recursively and copies every report at any depth into the unconnected
        /// list; the source nodes stay where they are.
        /// </summary>
        private void RemoveReportsFromFolder(TreeNode node)
        {
            foreach (TreeNode childNode in node.Nodes)
            {
                if (childNode is ReportNode)
                {
                    ReportNode reportNode = new ReportNode(((ReportNode)childNode).Template);

                    // Sets a tooltip only when the template has an empty folder path.
                    GetNodeTooltipFromXlrTemplate(((ReportNode)childNode).Template, ref reportNode);
                    this.treeViewReportList.Nodes.Add(reportNode);
                }
                else if (childNode is FolderNode)
                {
                    RemoveReportsFromFolder(childNode);
                }
            }
        }
        #endregion

        #region Building report structure

        /// <summary>
        /// Create a map from <report definition ID -> list of report versions>
        /// </summary>
        /// <param name="fullTemplateList"></param>
        private void BuildTemplateStructure(List<Br.Server.BrClientReportExecutionHandler.XlrTemplate> fullTemplateList)
        {
            // Always clear template structure before building it since its a global variable (would cause unwanted result)
            this.templateStructure.Clear();

            // Example: (R1, v1), (R1, v2), (R2, v1) becomes {R1: [v1, v2], R2: [v1]}.
            foreach (Br.Server.BrClientReportExecutionHandler.XlrTemplate template in fullTemplateList)
            {
                string reportId = template.ReportDefinitionId;
                List<Br.Server.BrClientReportExecutionHandler.XlrTemplate> templateRevisions;

                // report definition might be null when a new report is created
                if (!string.IsNullOrEmpty(reportId))
                {
                    if (this.templateStructure.ContainsKey(reportId))
                    {
                        templateRevisions = this.templateStructure[reportId];
                        templateRevisions.Add(template);
                    }
                    else
                    {
                        templateRevisions = new List<Br.Server.BrClientReportExecutionHandler.XlrTemplate>();
                        templateRevisions.Add(template);
                        this.templateStructure.Add(reportId, templateRevisions);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the folder tree first, then adds the reports to it. Each report is represented by
        /// its first revision only. Folder paths come from the server's report structure,
        /// deduplicated in first-seen order, with a null path stored as an empty string, which
        /// CreateFolderTreeStructure skips.
        /// </summary>
        internal void AddReportsToTreeView(Dictionary<string, List<Br.Server.BrClientReportExecutionHandler.XlrTemplate>> templateStructure)
        {
            // First folder structure is built, and then reports are added to it
            // List of folders is built once

            Br.Server.BrClientReportExecutionHandler.XlrTemplate xlrTemp;

            List<string> folderStructure = new List<string>(); // contains the paths untill the last tree node
            List<Br.Server.BrClientReportExecutionHandler.XlrTemplate> templatesList = new List<Br.Server.BrClientReportExecutionHandler.XlrTemplate>();

            foreach (List<Br.Server.BrClientReportExecutionHandler.XlrTemplate> templates in templateStructure.Values)
            {
                // Every list in the map is created with one element, so index 0 always exists.
                xlrTemp = templates[0];
                templatesList.Add(xlrTemp);
            }

            foreach (Br.Server.BrClientReportExecutionHandler.XlrReportStructure xlrStruct in ReportAdmin.GetReportStructure())
            {
                if (!folderStructure.Contains(xlrStruct.FolderPath ?? string.Empty))
                {
                    folderStructure.Add(xlrStruct.FolderPath ?? string.Empty);
                }
            }
            // The folders must exist before the reports are added, because AddReportsToStructure
            // finds each report's parent through SearchForParentNode.
            CreateFolderTreeStructure(folderStructure);
            AddReportsToStructure(templatesList);
        }

        /// <summary>
        /// Clears the folder tree, then adds any missing folder level by level for each path. A
        /// folder's Tag holds its parent path with a leading backslash, and "" at the root.
        /// Example: "\Sales\2020\" is trimmed to "Sales\2020"; Sales is added at the root with Tag
        /// "", then 2020 is added under it with Tag "\Sales".
        /// </summary>
        private void CreateFolderTreeStructure(List<string> folders)
        {
            this.treeViewFolders.Nodes.Clear();
            foreach (string folder in folders)
            {
                // Empty paths, including null ones mapped to "", add nothing.
                if (folder.Length >= 1)
                {
                    string tempFolder;
                    // At most one trailing and one leading backslash are stripped; doubled
                    // separators would produce empty segment names.
                    if (folder.EndsWith("\\"))
                    {
                        tempFolder = folder.Remove(folder.Length - 1);
                    }
                    else
                    {
                        tempFolder = folder;
                    }

                    if (tempFolder.StartsWith("\\"))
                    {
                        tempFolder = tempFolder.Remove(0, 1);
                    }

                    string[] folderStrs = tempFolder.Split('\\');
                    string parentPath = "";
                    foreach (string folderStr in folderStrs)
                    {
                        bool isFolderNodeExist = false;
                        // Because the Tag encodes the full parent path, a match on name plus Tag
                        // anywhere in the tree identifies a single location.
                        foreach (TreeNode parentNode in this.treeViewFolders.Nodes)
                        {
                            if (IsFolderExist(parentNode, parentPath, folderStr))
                            {
                                isFolderNodeExist = true;
                                break;
                            }
                        }

                        if (!isFolderNodeExist)
                        {
                            TreeNode node = CreateNewFolderNode(folderStr, parentPath);

                            if (parentPath == "")
                            {
                                this.treeViewFolders.Nodes.Add(node);
                            }
                            else
                            {
                                // The previous segment was either found or just added, so the
                                // parent path resolves; the lookup compares Tag + "\" + Text
                                // against parentPath.
                                TreeNode parentNode = SearchForParentNode(parentPath);
                                parentNode.Nodes.Add(node);
                            }
                        }

                        // parentPath grows as "", "\Sales", "\Sales\2020", matching both the Tag
                        // format and the paths searched for.
                        parentPath = parentPath + @"\" + folderStr;
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first search of the whole folder tree for the first node whose Tag + "\" + Text,
        /// with a leading backslash forced, equals tag; returns null if none matches. Example: root
        /// Sales with Tag "" gives "\Sales".
        /// </summary>
        private TreeNode SearchForParentNode(string tag)
        {
            string currentPath;
            foreach (TreeNode parentNode in this.treeViewFolders.Nodes)
            {
                currentPath = parentNode.Tag.ToString() + @"\" + parentNode.Text;
                if (!currentPath.StartsWith("\\"))
                {
                    currentPath = "\\" + currentPath;
                }

                if (currentPath == tag)
                {
                    return parentNode;
                }

                TreeNode node = SearchForParentNode(parentNode, tag);
                if (node != null)
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Same comparison as the root-level overload, applied to parentNode's descendants
        /// depth-first.
        /// </summary>
        private TreeNode SearchForParentNode(TreeNode parentNode, string tag)
        {
            string currentPath;
            foreach (TreeNode node in parentNode.Nodes)
            {
                currentPath = node.Tag.ToString() + @"\" + node.Text;
                if (!currentPath.StartsWith("\\"))
                {
                    currentPath = "\\" + currentPath;
                }

                if (currentPath == tag)
                {
                    return node;
                }

                TreeNode tempNode = SearchForParentNode(node, tag);
                if (tempNode != null)
                {
                    return tempNode;
                }
            }
            return null;
        }

        /// <summary>
        /// True if parentNode or any of its descendants has exactly this Text and Tag; the Tag is
        /// compared as a string.
        /// </summary>
        private bool IsFolderExist(TreeNode parentNode, string tag, string name)
        {
            bool folderNodeExists = false;

            if (parentNode.Text == name && (string)parentNode.Tag == tag)
            {
                return true;
            }

            foreach (TreeNode node in parentNode.Nodes)
            {
                if (node.Text == name && (string)node.Tag == tag)
                {
                    return true;
                }

                folderNodeExists = IsFolderExist(node, tag, name);
                if (folderNodeExists)
                {
                    break;
                }
            }
            return folderNodeExists;
        }

        private TreeNode CreateNewFolderNode(string nodeName, string tag)
        {
            FolderNode node = new FolderNode();
            node.Text = nodeName;
            node.Tag = tag;

            return node;
        }

        /// <summary>
        /// Builds a three-line tooltip (id, created-by, published yes/no) and stores the given path
        /// as the Tag.
        /// </summary>
        private TreeNode CreateNewReportNode(string reportName, string tag, Br.Server.BrClientReportExecutionHandler.XlrTemplate template, string isPublished)
        {
            ReportNode node = new ReportNode(template);

            node.ToolTipText = Properties.Resources.TITLEREPORTID + ": " + template.ReportDefinitionId + "\n" +
                Properties.Resources.TITLEMODIFIEDBY + ": " + template.CreatedBy + "\n" +
                Properties.Resources.TITLEPUBLISHED + ": " + isPublished;
            node.Tag = tag;

            return node;
        }

        /// <summary>
        /// Reports with an empty folder path are skipped here and appear in the unconnected list
        /// instead. Reports whose folder is not in the server structure are skipped silently
        /// through continue.
        /// </summary>
        private void AddReportsToStructure(List<Br.Server.BrClientReportExecutionHandler.XlrTemplate> list)
        {
            // Add reports which reside in Folders
            foreach (Br.Server.BrClientReportExecutionHandler.XlrTemplate template in list)
            {
                string path = template.FolderPath;
                if (!string.IsNullOrEmpty(path) && (path.Length >= 1))
                {
                    // Adds the leading backslash that SearchForParentNode's paths carry:
                    // "Sales\2020" becomes "\Sales\2020", which matches node 2020 with Tag
                    // "\Sales".
                    if (!path.StartsWith("\\"))
                    {
                        path = "\\" + path;
                    }
                    TreeNode parentNode = SearchForParentNode(path);
                    if (parentNode == null)
                    {
                        continue;
                    }

                    string reportName = template.Description;
                    List<Br.Server.BrClientReportExecutionHandler.XlrTemplate> templateSet = this.templateStructure[template.ReportDefinitionId];

                    // Shows Yes if any revision of the report is published, not just the first
                    // one.
                    string isPublished = IsPublished(templateSet) ? Properties.Resources.MSGYES : Properties.Resources.MSGNO;

                    TreeNode node = CreateNewReportNode(reportName, path + @"\" + reportName, template, isPublished);
                    parentNode.Nodes.Add(node);
                }
            }
        }

        #endregion

        /// <summary>
        /// When the reports without pathes are collected, show them in the treeViewReportList
        /// </summary>
        private void ListUnconnectedReports(bool redraw)
        {
            // Rebuilds the unconnected list from reports whose first revision has no folder path.
            bool reportExists = false;

            this.treeViewReportList.Nodes.Clear();
            foreach (List<Br.Server.BrClientReportExecutionHandler.XlrTemplate> templates in this.templateStructure.Values)
            {
                Br.Server.BrClientReportExecutionHandler.XlrTemplate template = templates[0];

                if (string.IsNullOrEmpty(template.FolderPath) || template.FolderPath.Length < 1)
                {
                    reportExists = true;

                    ReportNode reportNode = new ReportNode(template);
                    string isPublished = IsPublished(templates) ? Properties.Resources.MSGYES : Properties.Resources.MSGNO;

                    reportNode.ToolTipText = Properties.Resources.TITLEREPORTID + ": " + template.ReportDefinitionId + "\n" +
                        Properties.Resources.TITLEMODIFIEDBY + ": " + template.CreatedBy + "\n" +
                        Properties.Resources.TITLEPUBLISHED + ": " + isPublished;

                    this.treeViewReportList.Nodes.Add(reportNode);
                }
            }

            // Only on the first build, and only when no unconnected report exists: the form
            // narrows to 600, the splitter moves to width - 2 so the second panel is almost
            // hidden, the main label is cleared and the container grows by 30. A redraw after
            // deletion leaves the layout alone.
            if (!redraw && !reportExists)
            {
                this.Width = 600;
                this.splitContainer1.SplitterWidth = 1;
                this.splitContainer1.Left = 1;
                this.splitContainer1.Top = 1;
                this.labelMain.Text = "";
                this.splitContainer1.SplitterDistance = this.splitContainer1.Width - 2;
                this.splitContainer1.Height = this.splitContainer1.Height + 30;
            }
        }

        /// <summary>
        /// Sets the tooltip only for templates with an empty folder path. Unlike IsPublished, the
        /// published flag shown here reflects this single revision.
        /// </summary>
        private void GetNodeTooltipFromXlrTemplate(Br.Server.BrClientReportExecutionHandler.XlrTemplate template, ref ReportNode reportNode)
        {
            if (template.FolderPath.Length < 1)
            {
                string isPublished = (template.Published ?? false) ? Properties.Resources.MSGYES : Properties.Resources.MSGNO;

                reportNode.ToolTipText = Properties.Resources.TITLEREPORTID + ": " + template.ReportDefinitionId + "\n" +
                    Properties.Resources.TITLEMODIFIEDBY + ": " + template.CreatedBy + "\n" +
                    Properties.Resources.TITLEPUBLISHED + ": " + isPublished;
            }
        }

        /// <summary>
        /// True if any revision has Published == true; null counts as false, and an empty list
        /// gives false.
        /// </summary>
        private bool IsPublished(List<Br.Server.BrClientReportExecutionHandler.XlrTemplate> templateSet)
        {
            foreach (Br.Server.BrClientReportExecutionHandler.XlrTemplate temp in templateSet)
            {
                if (temp.Published ?? false)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        ///  This call edits the treeview data structure to match the report structure in db
        ///  Called when the save buttons clicked
        /// </summary> 
        internal void BuildReportFolderStructureToSave(Br.Server.Interfaces.ICrudContainer<Br.Server.Interfaces.IBrClientReportExecutionService> crudContainer)
        {
            // Adds one XlrReportStructure record per folder node to the container, covering roots
            // here and children through the recursion; report nodes add nothing. FolderPath is the
            // node's FullPath, which has no leading backslash (e.g. "Sales\2020"), and
            // ParentFolder holds only the parent's text.
            Br.Server.Interfaces.IBrClientReportExecutionService service = ServerAccessor.Instance.SessionContext.GetService<Br.Server.Interfaces.IBrClientReportExecutionService>();

            foreach (TreeNode node in this.treeViewFolders.Nodes)
            {
                if (!(node is ReportNode))
                {
                    if (node is FolderNode)
                    {
                        Br.Server.BrClientReportExecutionHandler.XlrReportStructure xlrReportStructure = new Br.Server.BrClientReportExecutionHandler.XlrReportStructure();
                        service.AddXlrReportStructure(crudContainer, xlrReportStructure);
                        // PathId values continue from the field's current value, so the numbering
                        // spans every folder written in this form.
                        xlrReportStructure.PathId = folderStructureIndex++;
                        xlrReportStructure.FolderName = node.Text;
                        xlrReportStructure.FolderPath = node.FullPath;
                        if (node.Parent != null)
                        {
                            xlrReportStructure.ParentFolder = node.Parent.Text;
                        }

                        AddFoldersToReportStrucure((FolderNode)node, service, crudContainer);
                    }
                }
            }
        }

        /// <summary>
        /// Recursive counterpart for child folders; these always have a parent, so ParentFolder is
        /// always set.
        /// </summary>
        private void AddFoldersToReportStrucure(FolderNode folderNode, Br.Server.Interfaces.IBrClientReportExecutionService service, Br.Server.Interfaces.ICrudContainer<Br.Server.Interfaces.IBrClientReportExecutionService> crudContainer)
        {
            foreach (TreeNode node in folderNode.Nodes)
            {
                if (!(node is ReportNode))
                {
                    if (node is FolderNode)
                    {
                        Br.Server.BrClientReportExecutionHandler.XlrReportStructure xlrReportStructure = new Br.Server.BrClientReportExecutionHandler.XlrReportStructure();
                        service.AddXlrReportStructure(crudContainer, xlrReportStructure);
                        xlrReportStructure.PathId = folderStructureIndex++;
                        xlrReportStructure.FolderName = node.Text;
                        xlrReportStructure.FolderPath = node.FullPath;
                        xlrReportStructure.ParentFolder = node.Parent.Text;

                        AddFoldersToReportStrucure((FolderNode)node, service, crudContainer);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a root folder unless a root node with exactly the same text exists; the new node
        /// has no Tag.
        /// </summary>
        private void AddRootFolder()
        {
            NewFolderDialog newDialog = new NewFolderDialog();

            if (newDialog.ShowDialog() == DialogResult.OK)
            {
                if (!this.treeViewFolders.Nodes.Cast<TreeNode>().Any(node => node.Text == newDialog.FolderName))
                {
                    FolderNode newNode = new FolderNode();
                    newNode.Text = newDialog.FolderName;

                    this.treeViewFolders.Nodes.Add(newNode);
                }
                else
                {
                    MessageBox.Show(Properties.Resources.MSGFOLDERNAMEEXIST, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Blocks saving while the unconnected list holds a report whose template still has a
        /// folder path, i.e. one taken out of a folder. It shows the first such report's name and
        /// returns false; an empty list returns true.
        /// </summary>
        private bool ValidateUnconnectedReports()
        {
            foreach (TreeNode node in this.treeViewReportList.Nodes)
            {
                if (node is ReportNode)
                {
                    Br.Server.BrClientReportExecutionHandler.XlrTemplate template = ((ReportNode)node).Template;

                    if (!string.IsNullOrEmpty(template.FolderPath))
                    {
                        MessageBox.Show(string.Format(Properties.Resources.MSGCANNOTREMOVEREP, template.Description), ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                }
            }
            return true;
        }

        /// <summary>
        /// For each report node in the subtree, every revision whose folder path is empty or
        /// differs from the parent's FullPath is mapped from TemplateId to that FullPath. Example:
        /// T1 with path "Old" and T2 with path "Sales\2020", both under Sales\2020, gives only T1
        /// -&gt; "Sales\2020". Dictionary.Add throws on a repeated TemplateId, so each report must
        /// appear once in the tree.
        /// </summary>
        private void AddToXlrTemplateTable(TreeNode treeNode, Dictionary<string, string> xlrTemplateFolderPaths)
        {
            if (treeNode is ReportNode)
            {
                string reportId = ((ReportNode)treeNode).Template.ReportDefinitionId;

                if (this.templateStructure.ContainsKey(reportId))
                {
                    foreach (Br.Server.BrClientReportExecutionHandler.XlrTemplate template in this.templateStructure[reportId])
                    {
                        // The comparison is ordinal, so a stored "\Sales" differs from FullPath
                        // "Sales" and is rewritten.
                        if (string.IsNullOrEmpty(template.FolderPath) || (!template.FolderPath.Equals(treeNode.Parent.FullPath)))
                        {
                            xlrTemplateFolderPaths.Add(template.TemplateId, (treeNode.Parent.FullPath));
                        }
                    }
                }
            }

            foreach (TreeNode childTreenode in treeNode.Nodes)
            {
                AddToXlrTemplateTable(childTreenode, xlrTemplateFolderPaths);
            }
        }

        #region drag and drop

        /// <summary>
        /// The drop target is the node under the drop point. A multi-selection arrives as an
        /// ArrayList, while a single dragged node arrives as its own type and fails the ArrayList
        /// cast.
        /// </summary>
        private void TreeViewFoldersDragDropEventHandler(DragEventArgs e)
        {
            System.Drawing.Point pt;
            TreeNode selectedNode;

            pt = this.treeViewFolders.PointToClient(new System.Drawing.Point(e.X, e.Y));
            selectedNode = this.treeViewFolders.GetNodeAt(pt);

            ArrayList nodes = e.Data.GetData(e.Data.GetFormats()[0]) as ArrayList;
            if (nodes != null)
            {
                // Looping over a copy keeps the loop unaffected if the source list changes while
                // nodes move.
                foreach (TreeNode node in new ArrayList(nodes))
                {
                    // A node moves only onto a folder that is neither itself nor one of its
                    // descendants; moving a folder into its own subtree would detach that subtree.
                    // Because Remove runs before Add, nodes can also move across from the report
                    // list.
                    if (!node.Equals(selectedNode) && selectedNode != null && (selectedNode is FolderNode) && !IsAncestorOf(node, selectedNode))
                    {
                        node.Remove();
                        selectedNode.Nodes.Add(node);
                        selectedNode.Expand();
                    }
                }
            }
            else
            {
                // GetData returns null for a type that is not present, so exactly one of these
                // normally holds the dragged node.
                ReportNode reportNode = (ReportNode)e.Data.GetData(typeof(ReportNode));
                FolderNode folderNode = (FolderNode)e.Data.GetData(typeof(FolderNode));

                if (reportNode == null)
                {
                    if (!folderNode.Equals(selectedNode) && selectedNode != null && selectedNode is FolderNode && !IsAncestorOf(folderNode, selectedNode))
                    {
                        folderNode.Remove();
                        selectedNode.Nodes.Add(folderNode);
                        selectedNode.Expand();
                    }
                }
                else
                {
                    if (!reportNode.Equals(selectedNode) && selectedNode != null && (selectedNode is FolderNode))
                    {
                        reportNode.Remove();
                        selectedNode.Nodes.Add(reportNode);
                        selectedNode.Expand();
                    }
                }
            }
        }
        /// <summary>
        /// Walks upward from node's parent, so node itself never counts; the loop ends at a root,
        /// whose Parent is null.
        /// </summary>
        private static bool IsAncestorOf(TreeNode ancestor, TreeNode node)
        {
            for (TreeNode parent = node.Parent; parent != null; parent = parent.Parent)
            {
                if (parent == ancestor)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Overide methods and event handling

        /// <summary>
        /// Validation failure keeps the form open. Otherwise the template path updates and the
        /// folder records go into one CRUD container that SaveContexts commits together. The form
        /// closes after a success and after a reported error alike.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            if (!ValidateUnconnectedReports())
            {
                return;
            }

            try
            {
                Br.Server.Interfaces.IBrClientReportExecutionService service = ServerAccessor.Instance.SessionContext.GetService<Br.Server.Interfaces.IBrClientReportExecutionService>();
                Br.Server.Interfaces.ICrudContainer<Br.Server.Interfaces.IBrClientReportExecutionService> crudContainer =
                    service.StartCrudOperation(typeof(Br.Server.BrClientReportExecutionHandler.XlrReportStructure), typeof(Br.Server.BrClientReportExecutionHandler.XlrTemplate));

                // Key: TemplateId; value: the new folder FullPath.
                Dictionary<string, string> xlrTemplateFolderPaths = new Dictionary<string, string>();
                foreach (TreeNode treeNode in this.treeViewFolders.Nodes)
                {
                    AddToXlrTemplateTable(treeNode, xlrTemplateFolderPaths);
                }
                ServerAccessor.Instance.UpdateTemplateFolderPath(service, crudContainer, xlrTemplateFolderPaths);

                BuildReportFolderStructureToSave(crudContainer);
                service.SaveContexts(crudContainer);
                System.Windows.Forms.MessageBox.Show(Properties.Resources.MSGSAVEREPORTTREE, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception exc)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                ErrorManager.Report(exc);
            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            Close();
        }

        /// <summary>
        /// Sets the state that the delete handler reads, but unlike the folder tree it does not set
        /// SelectedNode.
        /// </summary>
        private void treeViewReportList_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                this.currentNode = e.Node;
                this.currentTreeView = e.Node.TreeView;
                this.menuUnconnected.Show(this.treeViewReportList, e.Location);
            }
        }

        /// <summary>
        /// Enables menu items by node type: folders get new, rename, remove and move to root,
        /// reports get delete only. Setting SelectedNode lets the single-node delete branch target
        /// the clicked node when nothing is multi-selected.
        /// </summary>
        private void treeViewFolders_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (e.Node is FolderNode)
                {
                    this.menuItemNewFolder.Enabled = true;
                    this.menuItemRename.Enabled = true;
                    this.menuItemRemove.Enabled = true;
                    this.menuItemDeleteReport.Enabled = false;
                    this.menuItemMoveToRoot.Enabled = true;
                }
                else if (e.Node is ReportNode)
                {
                    this.menuItemNewFolder.Enabled = false;
                    this.menuItemRename.Enabled = false;
                    this.menuItemRemove.Enabled = false;
                    this.menuItemDeleteReport.Enabled = true;
                    this.menuItemMoveToRoot.Enabled = false;
                }

                this.currentNode = e.Node;
                this.currentTreeView = e.Node.TreeView;
                this.currentTreeView.SelectedNode = e.Node;
                this.menuReportStructure.Show(this.treeViewFolders, e.Location);
            }
        }

        /// <summary>
        /// With no multi-selection the single item is dragged as a typed node, otherwise the
        /// SelectedNodes ArrayList is dragged; the drop handler tells the two apart by that type.
        /// </summary>
        private void treeViewFolders_ItemDrag(object sender, ItemDragEventArgs e)
        {
            MutliSelectTreeView tree = (MutliSelectTreeView)sender;
            if (tree.SelectedNodes.Count == 0)
            {
                this.DoDragDrop(e.Item, DragDropEffects.Move);
            }
            else
            {
                this.DoDragDrop(((MutliSelectTreeView)sender).SelectedNodes, DragDropEffects.Move);
            }
        }

        private void treeViewFolders_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag entering the folder tree is offered Move, whatever its data.
            e.Effect = DragDropEffects.Move;
        }

        private void treeViewFolders_DragDrop(object sender, DragEventArgs e)
        {
            TreeViewFoldersDragDropEventHandler(e);
        }

        /// <summary>
        /// Replaces the default drag cursors, showing the wait cursor while a copy or move is in
        /// progress.
        /// </summary>
        private void treeViewFolders_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            e.UseDefaultCursors = false;

            if (e.Effect == DragDropEffects.Copy || e.Effect == DragDropEffects.Move)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            }
        }

        /// <summary>
        /// Same payload rule as the folder tree, so reports dragged from here take the same drop
        /// path.
        /// </summary>
        private void treeViewReportList_ItemDrag(object sender, ItemDragEventArgs e)
        {
            MutliSelectTreeView tree = (MutliSelectTreeView)sender;
            if (tree.SelectedNodes.Count == 0)
            {
                this.DoDragDrop(e.Item, DragDropEffects.Move);
            }
            else
            {
                this.DoDragDrop(((MutliSelectTreeView)sender).SelectedNodes, DragDropEffects.Move);
            }
        }


        private void linkLabelAddRoot_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the same folder dialog and adds the result at the root level.
            AddRootFolder();
        }
        #endregion


        private void treeViewFolders_DragOver(object sender, DragEventArgs e)
        {
            DragScroll(sender, e);
        }

        private void DragScroll(object sender, DragEventArgs e)
        {
            // Uses the live cursor position rather than the event's coordinates. Example: height
            // 300, cursor at y 297 gives 302 > 300 and sends wParam 1, while y 3 sends wParam 0;
            // between those limits nothing is sent.
            System.Drawing.Point pt = this.treeViewFolders.PointToClient(System.Windows.Forms.Cursor.Position);
            if ((float)pt.Y + 5 > this.treeViewFolders.Height)
            {
                SendMessage(this.treeViewFolders.Handle, 0x115, 1, 0);
            }
            else if ((float)pt.Y < 5)
            {
                SendMessage(this.treeViewFolders.Handle, 0x115, 0, 0);
            }
        }
    }
}
