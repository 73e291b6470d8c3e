/*
 * Builds the subtree for one fact map. A fact folder and a light folder receive the fact item
 * nodes, split by IsFact, while dimension nodes add themselves alongside, and empty containers are
 * removed at the end. When the filter admits the fact map, this node is added to rootNodes and
 * everything goes beneath it; otherwise, including with a null filter, the folders and dimensions
 * go straight into rootNodes.
 */
using System.Windows.Forms;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;

namespace Weltador.Application.ExcelReporter.MetaDataModel
{
    public class FactMapTreeNode : MetaDataItemTreeNode
    {
        public FactMapTreeNode(FactMap source, bool visibleOnly, IDataSourceFilter filter, TreeNodeCollection rootNodes)
            : base(source, visibleOnly, filter)
        {
            ImageIndex = 1;
            SelectedImageIndex = 1;

            // With visibleOnly set and the fact items hidden, the node returns before adding
            // itself anywhere.
            if (visibleOnly && !source.FactItems.Visible)
                return;

            TreeNodeCollection currentFolder = rootNodes;
            if (filter != null && filter.Allow(source))
            {
                rootNodes.Add(this);
                currentFolder = base.Nodes;
            }

            TreeNode measureFolder = new FactItemsTreeNode(source.FactItems,
                Weltador.Application.ExcelReporter.Properties.Resources.MSGFACTITEMSFOLDERNAME, true, filter, true, true);

            TreeNode lightFolder = new FactItemsTreeNode(source.FactItems,
                Weltador.Application.ExcelReporter.Properties.Resources.MSGLIGHTITEMSFOLDERNAME, true, filter, false, true);

            currentFolder.Add(measureFolder);
            currentFolder.Add(lightFolder);

            foreach (MetaDataItem item in source.Children)
            {
                if (item is FactItems)
                {
                    // Fact item nodes are built with visibleOnly set to true, whatever the caller
                    // passed.
                    foreach (FactItem factItem in source.FactItems.Children)
                    {
                        TreeNode parent = null;
                        if (factItem.IsFact)
                            parent = measureFolder;
                        else
                            parent = lightFolder;

                        if (filter == null || filter.Allow(factItem))
                            new FactItemTreeNode(factItem, true, filter, source, parent);
                    }
                }
                else if (item is Dimension)
                {
                    if (filter == null || filter.Allow(item as Dimension))
                    {
                        new DimensionTreeNode(item as Dimension, visibleOnly, filter, source, currentFolder);
                    }
                }
            }
            // Empty folders are dropped, and the fact map node leaves rootNodes when it ends with
            // no children.
            if (measureFolder.Nodes.Count <= 0)
                Nodes.Remove(measureFolder);
            if (lightFolder.Nodes.Count <= 0)
                Nodes.Remove(lightFolder);
            if (Nodes.Count <= 0)
                rootNodes.Remove(this);
        }
        
        public void SetImage(bool expanded)
        {
            if (expanded)
            {
                this.ImageIndex = 0;
                this.SelectedImageIndex = 0;
            }
            else
            {
                this.ImageIndex = 1;
                this.SelectedImageIndex = 1;
            }
        }
    }
}
