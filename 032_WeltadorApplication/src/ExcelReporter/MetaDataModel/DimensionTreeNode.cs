/*
 * Builds the tree for one dimension. The dimension node adds itself to the given collection, then
 * places each admitted child item under nested display-folder nodes taken from the item's
 * backslash-separated TranslatedDisplayFolder. Folder nodes are further DimensionTreeNodes for the
 * same dimension, made by the second constructor and found again by a full-path search, so items
 * that share a folder path share one folder node. The performance indicator for a source type
 * picks the node image.
 */
using System.Windows.Forms;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using System;
using Weltador.Application.Br.Core.Enumerations;

namespace Weltador.Application.ExcelReporter.MetaDataModel
{
    public class DimensionTreeNode : MetaDataItemTreeNode, IComparable
    {        
        private bool isDisplayFolder;
        
        /// <summary>
        /// True only for nodes made by the folder constructor with isDisplayFolder set; the main
        /// constructor leaves it false.
        /// </summary>
        public bool IsDisplayFolder
        {
            get { return isDisplayFolder; }
            private set { isDisplayFolder = value; }
        }
                
        public DimensionTreeNode(Dimension dimension, bool visibleOnly, IDataSourceFilter filter, FactMap factMap,
            TreeNodeCollection nodes)
            : base(dimension, visibleOnly, filter)
        {
            this.ImageIndex = 6; 
            this.SelectedImageIndex = 6;
                        
            PerformanceIndicator indicator = dimension.GetPerformanceIndicator(factMap.SelectedSourceType);
            if (indicator != null)
            {
                SetPerformanceIndicator(indicator.JoinIndicator.ToString(), false);
            }

            // The node joins the collection before FullPath is read, so the paths built below
            // start from this node's place in the tree.
            nodes.Add(this);
            TreeNode currentFolder = this;
            string fullPath = FullPath;

            foreach (DimensionItem dimItem in dimension.Children)
            {
                if (!visibleOnly || dimItem.Visible)
                {
                    if (filter == null || filter.Allow(dimItem))
                    {
                        string subFolder = dimItem.TranslatedDisplayFolder;

                        if (subFolder != null)
                        {
                            // Doubled backslashes collapse to one, and a lone backslash means no
                            // folder. Both cleaned forms are written back to the item.
                            subFolder = subFolder.Replace("\\\\", "\\");
                            dimItem.TranslatedDisplayFolder = subFolder;

                            if (subFolder == "\\")
                            {
                                subFolder = "";
                                dimItem.TranslatedDisplayFolder = subFolder;
                            }

                            // Example: folder A\B under a dimension whose FullPath is Sales yields
                            // the paths Sales\A and then Sales\A\B, creating each missing folder
                            // under the one before. Empty segments from leading or trailing
                            // backslashes are skipped.
                            foreach (string item in subFolder.Split('\\'))
                            {
                                if (!string.IsNullOrEmpty(item) && item != "\\")
                                {
                                    fullPath = (string.IsNullOrEmpty(fullPath)) ? item : fullPath + "\\" + item;

                                    // The search starts at the current folder, so an existing
                                    // folder with the same full path is reused instead of
                                    // duplicated.
                                    TreeNode treeNode = GetTreeNode(fullPath, currentFolder);

                                    if (treeNode == null)
                                    {
                                        treeNode = new DimensionTreeNode(dimension, item, visibleOnly, filter, true, currentFolder);
                                    }
                                    currentFolder = treeNode;
                                }
                            }
                        }

                        TreeNode tNode = new DimensionItemTreeNode(dimItem, visibleOnly, filter, factMap);
                        // After the item is placed, the folder and path reset to this node, so the
                        // next item's folder path is resolved from the dimension again.
                        currentFolder.Nodes.Add(tNode);
                        currentFolder = this;
                        fullPath = FullPath;
                    }
                }
            }
        }
        
        /// <summary>
        /// Depth-first search from rootNode that compares each node's FullPath exactly and
        /// case-sensitively. Returns null when no node in that subtree matches.
        /// </summary>
        public TreeNode GetTreeNode(string fullPath, TreeNode rootNode)
        {
            if (rootNode.FullPath.Equals(fullPath))
            {
                return rootNode;
            }

            foreach (TreeNode childNode in rootNode.Nodes)
            {
                TreeNode retNode = GetTreeNode(fullPath, childNode);
                if (retNode != null)
                {
                    return retNode;
                }
            }

            return null;
        }

        /// <summary>
        /// Folder constructor: the node carries the same dimension as its owner and takes the
        /// segment name as its text when isDisplayFolder is set. It attaches itself to rootNode.
        /// </summary>
        public DimensionTreeNode(Dimension dimension, string name, bool visible, IDataSourceFilter filter, bool isDisplayFolder, TreeNode rootNode)
            : base(dimension, visible, filter)
        {
            IsDisplayFolder = isDisplayFolder;
            
            this.ImageIndex = 6;
            this.SelectedImageIndex = 6;

            if (isDisplayFolder)
            {
                Text = name;
            }
            
            rootNode.Nodes.Add(this);
        }
        /// <summary>
        /// With no indicator for sourceType the image returns to 6; otherwise the join indicator
        /// decides.
        /// </summary>
        public void SetImage(bool expanded, string sourceType)
        {
            PerformanceIndicator indicator = ((Dimension)MetaItem).GetPerformanceIndicator(sourceType);
            if (indicator != null)
            {
                SetPerformanceIndicator(indicator.JoinIndicator.ToString(), expanded);
            }
            else 
            {
                this.ImageIndex = 6;
                this.SelectedImageIndex = 6;
            }
        }
        
        /// <summary>
        /// Good gives image 7, Bad gives 8, and any other text gives 6.
        /// </summary>
        public void SetPerformanceIndicator(string indicator, bool expand)
        {
            if (indicator == PerformanceIndicatorType.Good.ToString())
            {
                this.ImageIndex = 7;
                this.SelectedImageIndex = 7;
            }
            else if (indicator == PerformanceIndicatorType.Bad.ToString())
            {
                this.ImageIndex = 8;
                this.SelectedImageIndex = 8;
            }
            else
            {
                ImageIndex = 6;
                SelectedImageIndex = 6;
            }
        }
        
        /// <summary>
        /// Parent here is the MetaDataItemTreeNode link set by AddChild, not TreeNode.Parent. The
        /// walk climbs while the parent's Dimension reports IsDisplayFolder and returns the first
        /// one that does not, or the topmost DimensionTreeNode reached. When the direct parent is
        /// not a DimensionTreeNode, that parent is returned as is, possibly null.
        /// </summary>
        public MetaDataItemTreeNode GetDataSourceParent()
        {
            if (this.Parent is DimensionTreeNode)
            {
                DimensionTreeNode tempParentNode = (DimensionTreeNode)this.Parent;
                while (tempParentNode != null)
                {
                    if (!(tempParentNode.MetaItem as Weltador.Application.Br.Core.DesignModel.MetaDataModel.Dimension).IsDisplayFolder)
                    {
                        return tempParentNode;
                    }
                    else if (tempParentNode.Parent is DimensionTreeNode)
                    {
                        tempParentNode = (DimensionTreeNode)tempParentNode.Parent;
                    }
                    else
                    {
                        return tempParentNode;
                    }
                }
                return tempParentNode;
            }
            else
            {
                return Parent;
            }
        }

        /// <summary>
        /// IComparable calls reach this method, and obj must be exactly a DimensionTreeNode. Two
        /// folders order by FullPath, a plain node comes before a folder, and two plain nodes order
        /// by DisplayOrder.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj.GetType() != typeof(DimensionTreeNode))
            {
                throw new System.InvalidOperationException();
            }
            DimensionTreeNode node = obj as DimensionTreeNode;
            if (node.IsDisplayFolder && this.IsDisplayFolder)
            {
                return this.FullPath.CompareTo(node.FullPath);
            }
            if (node.IsDisplayFolder)
            {
                return -1;
            }
            if (this.IsDisplayFolder)
            {
                return 1;
            }
            return this.MetaItem.DisplayOrder.CompareTo(node.MetaItem.DisplayOrder);
        }
    }        
}
