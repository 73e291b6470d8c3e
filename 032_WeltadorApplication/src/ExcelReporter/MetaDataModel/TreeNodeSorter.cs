/*
 * Orders sibling tree nodes for sorting. Fact-item folders come first, dimension nodes come after
 * any other kind, and every remaining pair falls to DisplayOrder. Within each kind the order comes
 * from folder flags, IsFact, text or DisplayOrder.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Weltador.Application.ExcelReporter.MetaDataModel
{
    public class TreeNodeSorter : IComparer
    {
        public int Compare(Object x, Object y)
        {
            TreeNode tx = x as TreeNode;
            TreeNode ty = y as TreeNode;

            // Among fact-item folders a non-display folder comes first. Between two display
            // folders a fact folder comes before a light one; for example, a fact folder against a
            // light folder returns -1.
            if (tx is FactItemsTreeNode && ty is FactItemsTreeNode)
            {
                if (((FactItemsTreeNode)tx).IsDisplayFolder && ((FactItemsTreeNode)ty).IsDisplayFolder)
                {
                    if (!((FactItemsTreeNode)tx).IsFact)
                        if (!((FactItemsTreeNode)ty).IsFact)
                            return 0;
                        else
                            return 1;

                    return -1;
                }
                else if (!((FactItemsTreeNode)tx).IsDisplayFolder)
                {
                    if (!((FactItemsTreeNode)ty).IsDisplayFolder)
                        return 0;
                    else
                        return -1;
                }
                else
                    return 1;
            }
            else if (tx is FactItemsTreeNode)
                return -1;
            else if (ty is FactItemsTreeNode)
                return 1;
            else if (tx is FactItemTreeNode && ty is FactItemTreeNode)
            {
                return ((FactItemTreeNode)tx).MetaItem.DisplayOrder.CompareTo(((FactItemTreeNode)ty).MetaItem.DisplayOrder);
            }
            else if (tx is DimensionTreeNode && ty is DimensionTreeNode)
            {
                // Two display folders order by text with the culture-sensitive string.CompareTo, a
                // plain dimension node comes before a folder, and two plain dimension nodes order
                // by DisplayOrder.
                if (((DimensionTreeNode)tx).IsDisplayFolder && ((DimensionTreeNode)ty).IsDisplayFolder)
                {
                    return tx.Text.CompareTo(ty.Text);
                }
                else if (!((DimensionTreeNode)tx).IsDisplayFolder)
                {
                    if (!((DimensionTreeNode)ty).IsDisplayFolder)
                        return ((DimensionTreeNode)tx).MetaItem.DisplayOrder.CompareTo(((DimensionTreeNode)ty).MetaItem.DisplayOrder);
                    else
                        return -1;
                }
                else
                    return 1;
            }
            else if (tx is DimensionTreeNode)
                return 1;
            else if (ty is DimensionTreeNode)
                return -1;
            else if (tx is DimensionItemTreeNode && ty is DimensionItemTreeNode)
            {
                return ((DimensionItemTreeNode)tx).MetaItem.DisplayOrder.CompareTo(((DimensionItemTreeNode)ty).MetaItem.DisplayOrder);
            }

            // Pairs of other kinds, such as a fact item node against a dimension item node, order
            // by DisplayOrder; here both x and y must be MetaDataItemTreeNodes.
            return ((MetaDataItemTreeNode)tx).MetaItem.DisplayOrder.CompareTo(((MetaDataItemTreeNode)ty).MetaItem.DisplayOrder);
        }
    }
}
