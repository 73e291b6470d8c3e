/*
 * Shows report templates in a folder tree that can be searched, and writes that folder tree back
 * to the server as report-structure records. AddReportsToTreeView builds the tree in three steps:
 * it gathers the folder paths, turns each path into nested FolderNodes, and then hangs a
 * ReportNode for each template under its folder. Every node's Tag holds its path key, and the
 * lookup helpers match on that key. Right-clicking a folder records it in currentNode, which is
 * where the "new folder" menu inserts. Typing in the search box highlights matching nodes and
 * collects them in searchHits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Weltador.Application.Br.Server.BrClientReportExecutionHandler;
using Weltador.Application.Br.Server.Interfaces;
using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.ExcelReporter.ReportDesigner.Controls.ReportAdmin;
using Weltador.Application.ExcelReporter.ServerAccess;

namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls
{
    public class FolderTreeView : UserControl
    {
        /// <summary>
        /// The folder node that was last right-clicked, which is where the new-folder menu item
        /// inserts. It keeps its value when a later click lands on a report node.
        /// </summary>
        private TreeNode currentNode;

        private readonly MenuItem menuItemNewFolder = new MenuItem(Resources.TITLEMENUITEMNEWFOLDER);
        private readonly ContextMenu mnu = new ContextMenu();
        /// <summary>
        /// Copied onto the menu item at every right-click. DisableNewFolderRmb only clears it and
        /// nothing in this class sets it back.
        /// </summary>
        private bool enableNewFolderOption = true;

        /// <summary>
        /// Counter that gives each PathId in BuildReportFolderStructureToSave. It is never reset
        /// here, so numbering carries on across calls.
        /// </summary>
        private int folderStructureIndex;

        /// <summary>
        /// Nodes highlighted by the last search, in depth-first pre-order. It is cleared at the
        /// start of every SearchEvent.
        /// </summary>
        private List<TreeNode> searchHits = new List<TreeNode>();

        private IContainer components;
        private TreeView treeViewFolders;
        private ImageList imageList1;
        private TextBox textBoxSearch;
        private Panel panelSearch;

        /// <summary>
        /// InitializeComponent has to run first because it creates the tree the menu is shown over.
        /// The menu is not attached through a ContextMenu property. treeView1_NodeMouseClick shows
        /// it by hand, and only for folder nodes.
        /// </summary>
        public FolderTreeView()
        {
            InitializeComponent();
            mnu.MenuItems.Add(menuItemNewFolder);

            //Create new folder event
            menuItemNewFolder.Click += new EventHandler(menuItemNewFolder_Click);
        }

        public TreeView FolderTree
        {
            get { return treeViewFolders; }
        }

        public event RefreshReportListHandler RefreshReports;

        internal void AddReportsToTreeView(Dictionary<string, List<XlrTemplate>> templateStructure, SaveDialogMode mode)
        {
            treeViewFolders.Nodes.Clear();
            XlrTemplate template;
            List<string> folders = new List<string>();
            List<XlrTemplate> reportList = new List<XlrTemplate>();
            // Read on every call, but used only in SaveAs mode.
            var reportStruct = ReportAdmin.ReportAdmin.GetReportStructure();
            
            // In SaveAs mode the stored folder paths are added as well, so folders that hold no
            // template still show up in the tree. A null path becomes "" so that all of them
            // dedupe to one entry, which CreateFolderTreeStructure then skips.
            if (mode == SaveDialogMode.SaveAs)
            {
                foreach (var report in reportStruct)
                {
                    if (!folders.Contains(report.FolderPath ?? string.Empty))
                    {
                        folders.Add(report.FolderPath ?? string.Empty);
                    }
                }
            }

            //add folder list
            foreach (List<XlrTemplate> value in templateStructure.Values)
            {
                //get first layout only.
                template = value[0];
                reportList.Add(template);
                // Dedupe is by exact string, so "A" and "\A" are both kept. IsFolderExist still
                // stops a second node from being created for the same segment.
                if (!folders.Contains(template.FolderPath))
                {
                    folders.Add(template.FolderPath);
                }
            }

            //built folder structure
            //add report list;
            CreateFolderTreeStructure(folders);
            AddReportsToStructure(reportList);
            // Runs only after every report has been attached, so the sort orders the finished tree
            // by node text.
            treeViewFolders.Sort();
        }

        /// <summary>
        /// Searches each root subtree depth-first and stops at the first ReportNode whose
        /// TemplateId matches. Only the direct parent of the found node is expanded before it is
        /// selected. If nothing matches, the selection stays as it was.
        /// </summary>
        public void SelectReportNodeByTemplateId(string templateId)
        {
            TreeNode selectedNode = null;
            foreach (TreeNode node in treeViewFolders.Nodes)
            {
                if (node is ReportNode)
                {
                    if (((ReportNode) node).Template.TemplateId.Equals(templateId))
                        selectedNode = node;
                    else
                        selectedNode = GetReportNodeByTemplateId(node, templateId);

                    if (selectedNode != null) break;
                }
                else
                    selectedNode = GetReportNodeByTemplateId(node, templateId);
                
                if (selectedNode != null) break;
            }

            if (selectedNode != null)
            {
                if (selectedNode.Parent != null)
                {
                    selectedNode.Parent.Expand();
                }
                treeViewFolders.SelectedNode = selectedNode;
            }
        }

        public void DisableNewFolderRmb()
        {
            enableNewFolderOption = false;
        }

        /// <summary>
        /// Walks the folder tree in pre-order and registers one XlrReportStructure per FolderNode
        /// with crudContainer through the session's service. For example, roots A (with child B)
        /// and C get PathIds 0, 1 and 2 when the counter starts at 0. Report nodes are skipped.
        /// </summary>
        internal void BuildReportFolderStructureToSave(ICrudContainer<IBrClientReportExecutionService> crudContainer)
        {
            IBrClientReportExecutionService service =
                ServerAccessor.Instance.SessionContext.GetService<IBrClientReportExecutionService>();

            foreach (TreeNode node in treeViewFolders.Nodes)
            {
                if (!(node is ReportNode))
                {
                    if (node is FolderNode)
                    {
                        XlrReportStructure report = new XlrReportStructure();
                        service.AddXlrReportStructure(crudContainer, report);
                        // The fields are set after the record has been passed to
                        // AddXlrReportStructure.
                        report.PathId = folderStructureIndex++;
                        report.FolderName = node.Text;
                        // FullPath joins node texts with the tree's separator and has no leading
                        // backslash, e.g. "A\B". This differs from the "\A\B" keys kept in Tag.
                        report.FolderPath = node.FullPath;

                        if (node.Parent != null)
                        {
                            // Root folders have no parent, so ParentFolder stays unset for them.
                            report.ParentFolder = node.Parent.Text;
                        }
                        AddFoldersToReportStrucure((FolderNode) node, service, crudContainer);
                    }
                }
            }
        }

        /// <summary>
        /// Does the same for the children of one folder, recursing depth-first. ParentFolder holds
        /// only the parent's name, not its path.
        /// </summary>
        private void AddFoldersToReportStrucure(FolderNode folderNode, IBrClientReportExecutionService service, ICrudContainer<IBrClientReportExecutionService> crudContainer)
        {
            foreach (TreeNode fNode in folderNode.Nodes)
            {
                if (!(fNode is ReportNode))
                {
                    if (fNode is FolderNode)
                    {
                        XlrReportStructure report = new XlrReportStructure();
                        service.AddXlrReportStructure(crudContainer, report);
                        report.PathId = folderStructureIndex++;
                        report.FolderName = fNode.Text;
                        report.FolderPath = fNode.FullPath;
                        report.ParentFolder = fNode.Parent.Text;
                        AddFoldersToReportStrucure((FolderNode)fNode, service, crudContainer);
                    }
                }
            }
        }

        /// <summary>
        /// Splits each path on backslashes and creates any missing segment. For "\A\B\", one
        /// trailing and one leading backslash are trimmed, giving ["A","B"]. A is created with Tag
        /// "" at the root, the key becomes "\A", and B is created with Tag "\A" under the node
        /// whose key is "\A".
        /// </summary>
        private void CreateFolderTreeStructure(List<string> folders)
        {
            foreach (string folder in folders)
            {
                if (string.IsNullOrEmpty(folder))
                    continue;
                string formattedFolder = folder;
                if (formattedFolder.EndsWith(@"\"))
                {
                    formattedFolder = formattedFolder.Remove(formattedFolder.Length - 1);
                }
                if (formattedFolder.StartsWith(@"\"))
                {
                    formattedFolder = formattedFolder.Remove(0, 1);
                }
                string[] folderList = formattedFolder.Split('\\');
                string tag = "";
                foreach (string folderPath in folderList)
                {
                    bool isFolderExist = false;
                    foreach (TreeNode node in treeViewFolders.Nodes)
                    {
                        // A folder segment is identified by its name together with its parent's
                        // key, so two folders with the same name under different parents stay
                        // separate.
                        if (IsFolderExist(node, tag, folderPath))
                        {
                            isFolderExist = true;
                            break;
                        }
                    }
                    if (!isFolderExist)
                    {
                        TreeNode newNode = CreateNewFolderNode(folderPath, tag);
                        if (tag == "")
                        {
                            treeViewFolders.Nodes.Add(newNode);
                        }
                        else
                        {
                            
                            TreeNode parentNode = SearchForParentNode(tag);
                            parentNode.Nodes.Add(newNode);
                        }
                    }
                    // Grows the key of the next segment's parent, e.g. "" then "\A" then "\A\B".
                    tag = tag + @"\" + folderPath;
                }
            }
        }

        /// <summary>
        /// Finds the node whose key (Tag + "\" + Text, with a leading backslash forced) equals tag,
        /// searching all roots depth-first. It returns null when nothing matches. Report nodes are
        /// compared too, using their own Tag values.
        /// </summary>
        private TreeNode SearchForParentNode(string tag)
        {
            foreach (TreeNode parentNode in treeViewFolders.Nodes)
            {   
                string parentPath = parentNode.Tag.ToString() + @"\" + parentNode.Text;
                if (!parentPath.StartsWith(@"\"))
                {
                    parentPath = @"\" + parentPath;
                }

                if (parentPath == tag)
                {
                    return parentNode;
                }
                TreeNode subParentNode = SearchForParentNode(parentNode, tag);
                if (subParentNode != null)
                {
                    return subParentNode;
                }
            }
            return null;
        }

        /// <summary>
        /// Recursive part of the parent lookup, applied to the children of one node.
        /// </summary>
        private TreeNode SearchForParentNode(TreeNode parentNode, string tag)
        {
            foreach (TreeNode childNode in parentNode.Nodes)
            {
                string childPath = childNode.Tag.ToString() + @"\" + childNode.Text;

                if (!childPath.StartsWith(@"\"))
                {
                    childPath = @"\" + childPath;
                }
                if (childPath == tag)
                {
                    return childNode;
                }
                TreeNode subChildNode = SearchForParentNode(childNode, tag);
                if (subChildNode != null)
                {
                    return subChildNode;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true if parentNode or any node below it has this Text and this Tag. A Tag that
        /// is not a string makes the cast throw.
        /// </summary>
        private bool IsFolderExist(TreeNode parentNode, string tag, string name)
        {
            bool isParentExist = false;
            if (parentNode.Text == name && (string)parentNode.Tag == tag)
            {
                return true;
            }
            foreach (TreeNode childNode in parentNode.Nodes)
            {
                if (childNode.Text == name && (string)childNode.Tag == tag)
                {
                    return true;
                }
                else
                {
                    isParentExist = IsFolderExist(childNode, tag, name);
                    if (isParentExist)
                    {
                        break;
                    }
                }
            }
            return isParentExist;
        }

        /// <summary>
        /// Depth-first search that checks the node itself before its children.
        /// </summary>
        private TreeNode GetReportNodeByTemplateId(TreeNode node , string templateId)
        {
            if ((node is ReportNode) && ((ReportNode)node).Template.TemplateId.Equals(templateId))
                return node;

            foreach (TreeNode treeViewNode in node.Nodes)
            {
                TreeNode foundTreeNode = GetReportNodeByTemplateId(treeViewNode, templateId);
                if (foundTreeNode != null)
                    return foundTreeNode;
            }
            return null;
        }

        /// <summary>
        /// Tag holds the parent's key, not the folder's own path.
        /// </summary>
        private TreeNode CreateNewFolderNode(string nodeName, string tag)
        {
            var folderNode = new FolderNode
            {
                Text = nodeName,
                Tag = tag
            };
            return folderNode;
        }

        /// <summary>
        /// For reports the Tag holds the full key including the report name, e.g. "\A\B\R".
        /// </summary>
        private TreeNode CreateNewReportNode(string reportName, string tag, XlrTemplate template)
        {
            var reportNode = new ReportNode(template)
            {
                Text = reportName,
                Tag = tag
            };
            
            return reportNode;
        }

        /// <summary>
        /// Hangs each template under the folder whose key matches its FolderPath, or at the root
        /// when the path is empty. Example: FolderPath "A\B" with Description "R" becomes folder
        /// key "\A\B", and the node is added under B.
        /// </summary>
        private void AddReportsToStructure(List<XlrTemplate> list)
        {
            foreach (XlrTemplate template in list)
            {
                string folder = template.FolderPath;
                if (string.IsNullOrEmpty(folder))
                    folder = null;
                if (folder != null && !folder.StartsWith(@"\"))
                {
                    folder = @"\" + folder;
                }
                string reportName = template.Description;
                TreeNode reportNode = CreateNewReportNode(reportName, folder + @"\" + reportName, template);
                if (folder != null)
                {
                    TreeNode tempNode = SearchForParentNode(folder);
                    tempNode.Nodes.Add(reportNode);
                }
                else
                {
                    treeViewFolders.Nodes.Add(reportNode);
                }
            }
        }

        /// <summary>
        /// The new FolderNode gets no Tag. BuildReportFolderStructureToSave still saves it, because
        /// it reads only Text and FullPath.
        /// </summary>
        private void menuItemNewFolder_Click(object sender, EventArgs e)
        {
            var nameDialog = new NewFolderDialog();
            if (nameDialog.ShowDialog() == DialogResult.OK)
            {
                var folderNode = new FolderNode();
                folderNode.Text = nameDialog.FolderName;

                if (currentNode != null)
                {
                    CheckInsertNewFolder(currentNode.Nodes, nameDialog.FolderName, folderNode);
                    return;
                }

                CheckInsertNewFolder(treeViewFolders.Nodes, nameDialog.FolderName, folderNode);
            }
        }

        /// <summary>
        /// Refreshes the menu item's enabled state at every right-click. The menu is shown only for
        /// FolderNodes, which also become currentNode.
        /// </summary>
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                menuItemNewFolder.Enabled = enableNewFolderOption;

                if (e.Node is FolderNode)
                {
                    //Set the current node
                    currentNode = e.Node;

                    //Show context menu
                    mnu.Show(treeViewFolders, e.Location);
                }
            }
        }

        //Insert the new folder unless a folder with the name folderName exists
        private void CheckInsertNewFolder(TreeNodeCollection nodes, string folderName, FolderNode newNode)
        {
            // The duplicate check is exact and case-sensitive against every node in nodes, reports
            // included.
            if (!nodes.Cast<TreeNode>().Any(node => node.Text == folderName))
            {
                //Insert folder to structure
                currentNode.Nodes.Add(newNode);
            }
            else
            {
                MessageBox.Show(Resources.MSGFOLDERNAMEEXIST, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void textBoxSearch_TextChanged(object sender, EventArgs e)
        {
            SearchEvent();
        }

        /// <summary>
        /// Clearing searchHits first means hits from an older search are never selected. Text
        /// shorter than three characters, or the placeholder text, removes all highlights instead
        /// of searching.
        /// </summary>
        private void SearchEvent()
        {
            var filterString = textBoxSearch.Text;

            //Clear the collections before the new search
            searchHits.Clear();

            if (filterString.Length < 3 || textBoxSearch.Text == Resources.LBLDEFAULTSEARCHTEXT)
            {
                //Reset the highlight
                ResetHighlight();
            }
            else
            {
                StartSearching(filterString);
            }
        }

        /// <summary>
        ///     Search for a Search phrase in the TreeView
        /// </summary>
        /// <param name="searchText">Search Phrase</param>
        private void StartSearching(string searchText)
        {
            // Escaping makes the input match as a literal substring, case-insensitively, and not
            // as a pattern.
            var searchC = Regex.Escape(searchText);

            treeViewFolders.CollapseAll();

            foreach (TreeNode node in treeViewFolders.Nodes)
            {
                if (Regex.IsMatch(node.Text, searchC, RegexOptions.IgnoreCase))
                {
                    HighlightNode(node);
                }
                else
                {
                    ResetNodeHighlight(node);
                }
                SerachForItem(node, searchC);
                
            }
            // The first hit is scrolled into view and selected only when there are at least two
            // hits. A single hit is highlighted but not selected.
            if (searchHits.Count > 1)
            {
                searchHits[0].EnsureVisible();
                treeViewFolders.SelectedNode = searchHits[0];
            }
        }

        /// <summary>
        ///     Recursive.
        ///     Get all tree nodes inside the main nodes of the search phrase
        /// </summary>
        /// <param name="node">TreeNode that should contain</param>
        /// <param name="searchText">Search Phrase</param>
        private void SerachForItem(TreeNode node, string searchText)
        {
            // When a child matches, its direct parent is expanded so the child can be seen.
            // Non-matching nodes are reset so highlights from earlier searches disappear.
            foreach (TreeNode childNode in node.Nodes)
            {
                if (Regex.IsMatch(childNode.Text, searchText, RegexOptions.IgnoreCase))
                {
                    node.Expand();
                    HighlightNode(childNode);
                }
                else
                {
                    ResetNodeHighlight(childNode);
                }

                SerachForItem(childNode, searchText);
            }
        }

        /// <summary>
        /// Reset the highlitght of all treeview nodes.
        /// </summary>
        private void ResetHighlight()
        {
            foreach (TreeNode node in treeViewFolders.Nodes)
            {
                ResetHighlight(node);
            }
        }

        private void ResetHighlight(TreeNode node)
        {
            ResetNodeHighlight(node);
            foreach (TreeNode childNode in node.Nodes)
            {
                ResetHighlight(childNode);
            }
        }

        /// <summary>
        /// Reset the highlight of single treenode
        /// </summary>
        /// <param name="node"></param>
        private void ResetNodeHighlight(TreeNode node)
        {
            node.BackColor = SystemColors.Window;
            node.ForeColor = treeViewFolders.ForeColor;
        }

        /// <summary>
        /// Highlight the searchphrase in the TreeView
        /// </summary>
        /// <param name="node">Node where the Search Phrase are</param>
        private void HighlightNode(TreeNode node)
        {
            node.BackColor = Color.Thistle;
            node.ForeColor = treeViewFolders.ForeColor;

            // Nodes are added in the order the search visits them, so searchHits[0] is the first
            // match in pre-order.
            searchHits.Add(node);
        }

        /// <summary>
        /// Clear text when enter the search box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxSearch_Enter(object sender, EventArgs e)
        {
            // Clearing the box fires TextChanged with empty text, which resets all highlights.
            textBoxSearch.Clear();
        }

        /// <summary>
        /// Add default text when TextBox dosn't has focus;
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxSearch_Leave(object sender, EventArgs e)
        {
            // Setting the placeholder fires TextChanged, and SearchEvent treats that text as "no
            // search".
            textBoxSearch.Text = Resources.LBLDEFAULTSEARCHTEXT;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the tree, the image list and the search panel, and wires their events. Sizes and
        /// positions come from the resource file. Image keys 0 and 1 are folder images and key 2 is
        /// the report image.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FolderTreeView));
            treeViewFolders = new TreeView();
            imageList1 = new ImageList(components);
            textBoxSearch = new TextBox();
            panelSearch = new Panel();
            panelSearch.SuspendLayout();
            SuspendLayout();
            // 
            // treeViewFolders
            // 
            treeViewFolders.AllowDrop = true;
            resources.ApplyResources(treeViewFolders, "treeViewFolders");
            treeViewFolders.ImageList = imageList1;
            treeViewFolders.Name = "treeViewFolders";
            treeViewFolders.NodeMouseClick += new TreeNodeMouseClickEventHandler(treeView1_NodeMouseClick);
            // 
            // imageList1
            // 
            imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            imageList1.TransparentColor = Color.Transparent;
            imageList1.Images.SetKeyName(0, "folder1.png");
            imageList1.Images.SetKeyName(1, "folder1.png");
            imageList1.Images.SetKeyName(2, "report.png");
            // 
            // textBoxSearch
            // 
            resources.ApplyResources(textBoxSearch, "textBoxSearch");
            textBoxSearch.ForeColor = SystemColors.WindowFrame;
            textBoxSearch.Name = "textBoxSearch";
            textBoxSearch.TextChanged += new EventHandler(textBoxSearch_TextChanged);
            textBoxSearch.Enter += new EventHandler(textBoxSearch_Enter);
            textBoxSearch.Leave += new EventHandler(textBoxSearch_Leave);
            // 
            // panelSearch
            // 
            panelSearch.BackColor = SystemColors.Window;
            panelSearch.Controls.Add(textBoxSearch);
            resources.ApplyResources(panelSearch, "panelSearch");
            panelSearch.Name = "panelSearch";
            // 
            // FolderTreeView
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(treeViewFolders);
            Controls.Add(panelSearch);
            Name = "FolderTreeView";
            panelSearch.ResumeLayout(false);
            panelSearch.PerformLayout();
            ResumeLayout(false);
        }

        public delegate void RefreshReportListHandler(object sender);

        #region ViewType enum

        private enum ViewType
        {
            FolderView,
            ListView
        }

        #endregion
    }
}
