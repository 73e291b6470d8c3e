/*
 * Tree node for one fact item. The constructor builds or reuses display-folder nodes beneath the
 * given root folder from the item's TranslatedDisplayFolder, then adds itself to the deepest
 * folder. The image depends on the performance indicator for the fact map's selected source type
 * and on whether the item is a fact or a light item. Setting IsFact later writes through to the
 * fact item and resets that image.
 */
using System.Windows.Forms;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;

namespace Weltador.Application.ExcelReporter.MetaDataModel
{
    /// <summary>
    /// Class for a meta data fact item's Excel tree node
    /// </summary>
    public class FactItemTreeNode : MetaDataItemTreeNode
    {
        public FactItemTreeNode(FactItem factItem, bool visibleOnly, IDataSourceFilter filter, FactMap factMap, TreeNode rootNode)
            : base(factItem, visibleOnly, filter)
        {
            this.ImageIndex = 1;
            this.SelectedImageIndex = 1;

            TreeNode currentFolder = rootNode;
            // A null folder becomes empty, which splits into a single empty segment that is
            // skipped, so the node lands directly under rootNode.
            string viewChildFolder = factItem.TranslatedDisplayFolder == null ? "" : factItem.TranslatedDisplayFolder;
            string fullPath = rootNode.FullPath;

            if (viewChildFolder != null)
            {
                // Doubled backslashes collapse to one and a lone backslash becomes empty; the
                // cleaned value is stored back on the fact item.
                viewChildFolder = viewChildFolder.Replace("\\\\", "\\");
                factItem.TranslatedDisplayFolder = viewChildFolder;

                if (viewChildFolder == "\\")
                {
                    viewChildFolder = "";
                    factItem.TranslatedDisplayFolder = viewChildFolder;
                }
            }

            foreach (string item in viewChildFolder.Split('\\'))
            {
                if (!string.IsNullOrEmpty(item) && item != "\\")
                {
                    // Example: under a root whose FullPath is R, folder X\Y gives R\X and then
                    // R\X\Y.
                    fullPath = (string.IsNullOrEmpty(fullPath)) ? item : fullPath + "\\" + item;

                    TreeNode treeNode = GetTreeNode(fullPath, currentFolder);

                    if (treeNode == null)
                    {
                        // A missing folder becomes a FactItemsTreeNode over the fact item's
                        // Parent. It is marked as a display folder and takes the item's IsFact, so
                        // it shows the fact or light folder image.
                        treeNode = new FactItemsTreeNode(factItem.Parent, item, true, filter, factItem.IsFact, true);
                        currentFolder.Nodes.Add(treeNode);
                    }
                    currentFolder = treeNode;
                }
            }

            PerformanceIndicator indicator = factItem.GetPerformanceIndicator(factMap.SelectedSourceType);
            if (indicator != null)
            {
                // lightItem is passed as the inverse of IsFact.
                SetPerformanceIndicator(indicator.ItemHintIndicator.ToString(), !factItem.IsFact);
            }            
            currentFolder.Nodes.Add(this);
            currentFolder = rootNode;
        }

        /// <summary>
        /// The same depth-first FullPath search as the dimension node uses; it returns null when
        /// nothing in rootNode's subtree matches.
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
        /// Images by indicator name, light item first and fact second: Good gives 4 and 15, Bad
        /// gives 5 and 14, and Normal or anything else gives 3 and 1.
        /// </summary>
        public void SetPerformanceIndicator(string indicator, bool lightItem)
        {
            if (indicator == PerformanceIndicatorType.Good.ToString())
            {
                if (lightItem)
                {
                    this.ImageIndex = 4;
                    this.SelectedImageIndex = 4;
                }
                else
                {
                    this.ImageIndex = 15;
                    this.SelectedImageIndex = 15;
                }
            }
            else if (indicator == PerformanceIndicatorType.Bad.ToString())
            {
                if (lightItem)
                {
                    this.ImageIndex = 5;
                    this.SelectedImageIndex = 5;
                }
                else
                {
                    this.ImageIndex = 14;
                    this.SelectedImageIndex = 14;
                }
            }
            else if (indicator == PerformanceIndicatorType.Normal.ToString())
            {
                if (lightItem)
                {
                    this.ImageIndex = 3;
                    this.SelectedImageIndex = 3;
                }
                else
                {
                    this.ImageIndex = 1;
                    this.SelectedImageIndex = 1;
                }
            }
            else
            {
                if (lightItem)
                {
                    ImageIndex = 3;
                    SelectedImageIndex = 3;
                }
                else
                {
                    ImageIndex = 1;
                    SelectedImageIndex = 1;
                }
            }
        }

        /// <summary>
        /// True in order for fact items
        /// False in order for light items
        /// </summary>
        public bool IsFact
        {
            get
            {
                return (this.MetaItem as Weltador.Application.Br.Core.DesignModel.MetaDataModel.FactItem).IsFact;
            }
            // The setter writes IsFact onto the fact item and picks image 1 for a fact or 3 for a
            // light item, replacing any indicator image.
            set
            {
                (this.MetaItem as Weltador.Application.Br.Core.DesignModel.MetaDataModel.FactItem).IsFact = value;
                this.ImageIndex = this.SelectedImageIndex = ((Weltador.Application.Br.Core.DesignModel.MetaDataModel.FactItem)this.MetaItem).IsFact ? 1 : 3;
            }
        }
    }
}
