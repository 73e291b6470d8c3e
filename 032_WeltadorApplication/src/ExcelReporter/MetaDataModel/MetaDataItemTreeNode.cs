/*
 * Base class for all metadata tree nodes. It pairs a WinForms TreeNode with a MetaDataItem, uses
 * the item's name as text, and keeps its own Parent link that only AddChild sets. Identity rests
 * on the item's Type plus Id: Equals compares them case-insensitively, AbsoluteEquals adds a walk
 * over data-source parents, and CompareTo orders by DisplayOrder.
 */
using System;
using System.Windows.Forms;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;

namespace Weltador.Application.ExcelReporter.MetaDataModel
{
    /// <summary>
    /// Tree node showing a meta data item in the Excel reporter tree view
    /// Derived to different kinds of meta data items
    /// </summary>
    public abstract class MetaDataItemTreeNode : TreeNode, IEquatable<MetaDataItemTreeNode>, IComparable
    {
                
        /// <summary>
        /// Backs the Parent property, which hides TreeNode.Parent; a node added with Nodes.Add
        /// instead of AddChild keeps it null.
        /// </summary>
        private MetaDataItemTreeNode MParent;
        private MetaDataItem metaItem;

        #region Properties

        public MetaDataItemTreeNode Parent
        {
            get { return MParent; }
            set { MParent = value; }
        }

        /// <summary>
        /// The meta data item that this tree node contains
        /// </summary>                        
        public MetaDataItem MetaItem
        {
            get { return metaItem; }
            set { metaItem = value; }
        }

        #endregion

        /// <summary>
        /// Creates a tree node to contain a meta data item
        /// </summary>
        /// <param name="metaItem">The meta data item to add to the tree</param>
        /// <param name="visibleOnly">Determines whether to show visible items only</param>
        public MetaDataItemTreeNode(MetaDataItem metaItem, bool visibleOnly,  IDataSourceFilter filter)
            : base(metaItem != null ? metaItem.ItemName : string.Empty)
        {
            // Text is set from ItemName both here and by the base call; with a null item the text
            // stays empty.
            this.metaItem = metaItem;
            if (metaItem != null)
            {
                Text = metaItem.ItemName;
            }
        }

        /// <summary>
        /// A null child is ignored, and with visibleOnly set a child whose item is not visible is
        /// left out. Otherwise the child is added and linked back through Parent.
        /// </summary>
        public void AddChild(MetaDataItemTreeNode child, bool visibleOnly, IDataSourceFilter filter)
        {
            if (child != null)
            {
                if (visibleOnly && !child.Visible)
                    return;
                
                this.Nodes.Add(child);
                child.MParent = this;
            }
        }
        
        /// <summary>
        /// Reads and writes the underlying item's Visible flag, so metaItem must not be null.
        /// </summary>
        public bool Visible
        {
            get { return metaItem.Visible; }
            set { metaItem.Visible = value; }
        }

        /// <summary>
        /// Equal when Type matches and Id matches ignoring case; the fact folder and the light
        /// folder of one fact map (same item) differ. obj must be a MetaDataItemTreeNode; null or
        /// another type throws.
        /// </summary>
        public override bool Equals(object obj)
        {
            MetaDataItemTreeNode other = (MetaDataItemTreeNode)obj;
            if (this.metaItem.Type != other.metaItem.Type)
                return false;
            if (this is FactItemsTreeNode folder && other is FactItemsTreeNode otherFolder && folder.IsFact != otherFolder.IsFact)
                return false;
            return string.Equals(this.metaItem.Id, other.metaItem.Id, StringComparison.OrdinalIgnoreCase);
        }


        /// <summary>
        /// A null other returns false. Once the Types agree and both Ids are non-null, the result
        /// is a case-sensitive Id match. Otherwise the node kinds must agree, and two fact folders
        /// or two dimension nodes compare their data-source parents recursively; two dimension
        /// nodes whose parents are both not DimensionTreeNodes are unequal.
        /// </summary>
        public bool AbsoluteEquals(object obj)
        {
            MetaDataItemTreeNode other = (MetaDataItemTreeNode)obj;
            MetaDataItemTreeNode thisParent = null;
            MetaDataItemTreeNode otherParent = null;
            
            if (other == null)
                    return false;

            // Folder nodes resolve their data-source parent past display folders; other nodes use
            // the Parent link.
            if (this is FactItemsTreeNode)
                thisParent = (this as FactItemsTreeNode).GetDataSourceParent();
            else if (this is DimensionTreeNode)
                thisParent = (this as DimensionTreeNode).GetDataSourceParent();
            else if (this != null)
                thisParent = this.Parent;

            if (other is FactItemsTreeNode)
                otherParent = (other as FactItemsTreeNode).GetDataSourceParent();
            else if (other is DimensionTreeNode)
                otherParent = (other as DimensionTreeNode).GetDataSourceParent();
            else if ((other != null))
                otherParent = other.Parent;

            if (this.metaItem.Type != other.metaItem.Type)
                return false;            

            if (this.metaItem.Id != null && other.metaItem.Id != null)
            {
                if (!this.metaItem.Id.Equals(other.metaItem.Id))
                    return false;
                return true;
            }            

            if ((this is FactItemsTreeNode) && !(other is FactItemsTreeNode))
                return false;

            if (!(this is FactItemsTreeNode) && (other is FactItemsTreeNode))
                return false;

            if ((this is FactItemsTreeNode) && (other is FactItemsTreeNode))
            {
                return thisParent.AbsoluteEquals(otherParent);
            }

            if ((this is DimensionTreeNode) && !(other is DimensionTreeNode))
                return false;

            if (!(this is DimensionTreeNode) && (other is DimensionTreeNode))
                return false;

            if ((this is DimensionTreeNode) && (other is DimensionTreeNode))
            {
                if (!(thisParent is DimensionTreeNode) && !(otherParent is DimensionTreeNode))
                    return false;

                return thisParent.AbsoluteEquals(otherParent);
            }

            // When this node has no parent and the other one has a parent, the result falls back
            // to Id equality.
            if (thisParent == null && otherParent != null)
            {
                return this.metaItem.Id.Equals(other.metaItem.Id);
            }

            return thisParent.AbsoluteEquals(otherParent);
        }

        /// <summary>
        /// Sums the Id hash and the Type value, so Id must be non-null.
        /// </summary>
        public override int GetHashCode()
        {
            return this.metaItem.Id.GetHashCode() + (int)this.metaItem.Type;
        }        

        /// <summary>
        /// obj must be a MetaDataItemTreeNode, because the result of the as cast is dereferenced.
        /// </summary>
        public int CompareTo(object obj)
        {
             MetaDataItemTreeNode node = obj as MetaDataItemTreeNode;
             return this.MetaItem.DisplayOrder.CompareTo(node.MetaItem.DisplayOrder);            
        }

        public string GetName()
        {
            return metaItem.ItemName;
        }


        /// <summary>
        /// Follows the first-child chain down from this node and answers with IsFact of the first
        /// FactItemTreeNode it meets. Example: fact map, then fact folder, then a fact item with
        /// IsFact true gives true. A chain that reaches a leaf without meeting one gives false.
        /// </summary>
        public bool IsSibilingIsMeasureItem(MetaDataItemTreeNode item)
        {
            TreeNode currentNode = item;

            currentNode = this;

            while (currentNode.Nodes.Count != 0)
            {
                if (currentNode.Nodes[0] is FactItemTreeNode)
                {
                    if ((currentNode.Nodes[0] as FactItemTreeNode).IsFact)
                    {
                        return true;
                    }

                    return false;
                }
                currentNode = currentNode.Nodes[0];
            }

            return false;

        }

        /// <summary>
        /// Returns the Id, not the display text.
        /// </summary>
        public override string ToString()
        {
            return metaItem.Id;
        }


        /// <summary>
        /// Unlike Equals(object), this overload does not tell a fact folder from a light folder of
        /// the same item.
        /// </summary>
        public bool Equals(MetaDataItemTreeNode other)
        {
            if (this.metaItem.Type != other.metaItem.Type)
                return false;

            return string.Equals(this.metaItem.Id, other.metaItem.Id, StringComparison.OrdinalIgnoreCase);
        }
    }

}
