/*
 * Folder node that groups fact items. The fact map builds one fact folder and one light folder
 * with it, and fact item nodes create more of them as display subfolders. IsFact selects image 0
 * for fact folders and 2 for light ones, and GetDataSourceParent climbs past display folders to
 * the grouping node above.
 */
using System.Windows.Forms;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;

namespace Weltador.Application.ExcelReporter.MetaDataModel
{
    class FactItemsTreeNode : MetaDataItemTreeNode
    {
        private bool isFact;
        private bool isDisplayFolder;

        /// <summary>
        /// Determines whether the node represents a root node for all fact items or all light items
        /// </summary>
        public bool IsFact
        {
            get { return isFact; }
            private set { isFact = value; }
        }
        
        public bool IsDisplayFolder
        {
            get { return isDisplayFolder; }
            private set { isDisplayFolder = value; }
        }

        public FactItemsTreeNode(MetaDataItem metaItem, string folderName, 
            bool visibleOnly, IDataSourceFilter filter, bool isFact, bool isDisplayFolder)
            : base(metaItem, visibleOnly, filter)
        {
            IsFact = isFact;
            IsDisplayFolder = isDisplayFolder;
            if (isFact)
            {
                // The folder name replaces the text the base constructor took from ItemName.
                this.Text = folderName;
                ImageIndex = 0; 
                SelectedImageIndex = 0;
            }
            else
            {
                this.Text = folderName;
                ImageIndex = 2;
                SelectedImageIndex = 2;
            }            
        }

        /// <summary>
        /// Requires Parent, the link set by AddChild, to be a FactMapTreeNode; the data source
        /// comes from that node's FactMap.
        /// </summary>
        public DataSource DataSource
        {
            get
            {
                return (((FactMapTreeNode)this.Parent).MetaItem as FactMap).DataSource;
            }
        }
      
        public void SetImage(bool measure)
        {
            if (measure)
            {
                this.ImageIndex = 0; 
                this.SelectedImageIndex = 0;
            }
            else
            {
                this.ImageIndex = 2;
                this.SelectedImageIndex = 2;
            }
        }
        
        /// <summary>
        /// Climbs while the parent's FactItems item reports IsDisplayFolder and returns the first
        /// one that does not, or the topmost FactItemsTreeNode reached. When the direct parent is
        /// not a FactItemsTreeNode, that parent is returned as is, possibly null.
        /// </summary>
        public MetaDataItemTreeNode GetDataSourceParent()
        {
            if (this.Parent is FactItemsTreeNode)
            {
                FactItemsTreeNode tempParentNode = (FactItemsTreeNode)this.Parent;
                while (tempParentNode != null)
                {
                    if (!(tempParentNode.MetaItem as Weltador.Application.Br.Core.DesignModel.MetaDataModel.FactItems).IsDisplayFolder)
                    {
                        return tempParentNode;
                    }
                    else if (tempParentNode.Parent is FactItemsTreeNode)
                    {
                        tempParentNode = (FactItemsTreeNode)tempParentNode.Parent;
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


    }
}
