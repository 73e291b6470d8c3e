/*
 * Keeps the set of selected tree nodes, with rowTop and rowCount tracking the topmost node index
 * and how many were added. In grids other than TreeType, a node carrying a data row is not stored
 * here: Add and Remove pass its row to the shared row selection instead, which is why clearing
 * this set also clears selection.rows. Delete takes the selected nodes out of the tree in a way
 * that depends on the grid type, and for tree-style groups it then prunes group nodes left empty.
 */
using System.Collections;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    public class ElredorDataGridSelectedNodeCollection : ElredorDataGridSelectionBase
    {
        internal ElredorDataGridSelectedNodeCollection()
            : base()
        {
        }

        internal ElredorDataGridSelectedNodeCollection(ElredorDataGridSelectedNodeCollection basenodes, ElredorDataGrid oGrid, ElredorDataGridSelection oSelection)
            : base(basenodes, oGrid, oSelection)
        {
        }

        public ElredorDataGridNode this[int index]
        {
            get
            {
                return (ElredorDataGridNode)List[index];
            }
        }

        public ElredorDataGridSelectedNodeCollection DefaultGroup
        {
            get
            {
                if (defaultGroup != null)
                    return (ElredorDataGridSelectedNodeCollection)defaultGroup;
                else
                    return this;
            }
        }

        /// <summary>
        /// Deletes the currently selected rows.
        /// </summary>
        /// <returns>Returns true if there where any rows deleted</returns>
        /// <remarks>
        /// This method will Remove the selected rows from the grid and delete them from the underlying data source.
        /// </remarks>
        public bool Delete()
        {
            // An empty set deletes nothing, whatever the grid type.
            if (Count == 0)
                return false;

            ElredorDataGridComponent grid = this.selection.allColumns.properties.grid;
            switch (grid.properties.gridType)
            {
                case ElredorDataGridType.TreeType:
                    ElredorDataGridRow row = null;
                    for (int i = 0; i < this.Count; ++i)
                    {
                        // In a plain tree each selected node's row is detached from its parent's
                        // child list, or from the grid's top-level treeNodes when it has no
                        // parent.
                        row = this[i].Row;
                        if (row.node.parent != null)
                            row.node.parent.nodes.Remove(row);
                        else
                            grid.treeNodes.Remove(row);
                    }
                    return true;
                case ElredorDataGridType.TreeStyleGroupType:
                    // Order matters: all child rows under every selected node are gathered first,
                    // then removed from the tree-style group so their group nodes become empty,
                    // then those empty nodes are pruned, and only last are the rows removed from
                    // the grid's rows.
                    ArrayList delrows = new ArrayList();
                    for (int selitem = 0; selitem < this.Count; selitem++)
                        grid.rows.treeStyleGroup.GetAllChildRows(this[selitem], delrows);
                    for (int rowitem = 0; rowitem < delrows.Count; rowitem++)
                        grid.rows.treeStyleGroup.RemoveRow((ElredorDataGridRow)delrows[rowitem]);

                    for (int selitem = 0; selitem < this.Count; selitem++)
                        RemoveEmptyTreeGroupNodes(this[selitem]);

                    for (int rowitem = 0; rowitem < delrows.Count; rowitem++)
                        grid.rows.Remove((ElredorDataGridRow)delrows[rowitem]);
                    return true;

                // Merge-cell grids and any other type delete nothing through this method.
                case ElredorDataGridType.MergeCellGroupType:
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns if the ElredorDataGridNode is contained in this collection
        /// </summary>
        /// <param name="row">The ElredorDataGridNode to search for</param>
        /// <returns>Returns true if the ElredorDataGridNode is contained in this collection</returns>
        public bool Contains(ElredorDataGridNode row)
        {
            return this.List.Contains(row);
        }

        /// <summary>
        /// Selects the specified node
        /// </summary>
        /// <param name="node">The node to be selected</param>
        public void Select(ElredorDataGridNode node)
        {
            Add(node);
        }

        /// <summary>
        /// Unselects the specified node
        /// </summary>
        /// <param name="node">The node to be unselected</param>
        public void Unselect(ElredorDataGridNode node)
        {
            Remove(node);
        }

        /// <summary>
        /// Replaces the selection with the nodes at positions startRow to startRow + rows - 1,
        /// skipping positions where GetTreeNode returns null; each goes through the Add override,
        /// so data nodes may land in the row selection.
        /// </summary>
        internal void Select(int startRow, int rows)
        {
            this.Clear();
            ElredorDataGridNode row = null;
            for (int rowitem = startRow; rowitem < startRow + rows; rowitem++)
            {
                row = this.ctrl.currentGrid.GetTreeNode(rowitem);
                if (row != null)
                    Add(row);
            }
        }

        private void RemoveEmptyTreeGroupNodes(ElredorDataGridNode node)
        {
            if (node.nodes.Count > 0)
            {
                // Children are visited from last to first so removals during the walk don't shift
                // the entries still to be visited.
                for (int i = node.nodes.Count - 1; i >= 0; i--)
                    RemoveEmptyTreeGroupNodes(node.nodes[i]);
            }
            else
            {
                // Only nodes with no children when visited are removed, from their parent's nodes
                // or, at top level, from treeStyleGroup, and only if the node's key is still
                // present there.
                if (node.parent != null)
                {
                    if (node.parent.nodes.Contains(node.key))
                        node.parent.nodes.RemoveNode(node);
                }
                else
                {
                    if (this.selection.allColumns.rows.treeStyleGroup.Contains(node.key))
                        this.selection.allColumns.rows.treeStyleGroup.RemoveNode(node);
                }
            }
        }

        protected override void OnClear()
        {
            base.OnClear();
            // The row selection is cleared too, since data-backed nodes selected through Add are
            // held there rather than here.
            selection.rows.Clear();
        }

        protected override void OnInsert(int index, object value)
        {
            base.OnInsert(index, value);

            ElredorDataGridNode row = (ElredorDataGridNode)value;

            // The first node sets rowTop to its Index and rowCount to 1, overriding the increment;
            // later nodes add one to rowCount and can only lower rowTop.
            rowCount++;

            if (rowTop < 0)
            {
                rowTop = row.Index;
                rowCount = 1;
            }
            else if (row.Index < rowTop)
                rowTop = row.Index;
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete(index, value);
            if (!ignorRemove)
            {
                rowCount--;
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].Index < rowTop)
                        rowTop = this[i].index;
                }
            }
        }

        protected override void Add(ElredorDataGridItemBase item)
        {
            ElredorDataGridNode node = (ElredorDataGridNode)item;
            // In a non-TreeType grid a node with a data row is selected as its row through
            // selection.rows.QuickSelect, skipped when that data row is already selected, and the
            // node itself is not added here.
            if (node.dataRow != null && this.ctrl.currentGrid.properties.gridType != ElredorDataGridType.TreeType)
            {
                if (!node.dataRow.selected)
                    this.selection.rows.QuickSelect(node.Row);
            }
            else
                base.Add(item);
        }

        protected override void Remove(ElredorDataGridItemBase item)
        {
            ElredorDataGridNode node = (ElredorDataGridNode)item;
            // Mirrors Add: such nodes are unselected in the row selection and this list is left
            // unchanged.
            if (node.dataRow != null && this.ctrl.currentGrid.properties.gridType != ElredorDataGridType.TreeType)
                this.selection.rows.Unselect(node.Row);
            else
                base.Remove(item);
        }

        internal override ElredorDataGridSelectionBase NewGroup()
        {
            ElredorDataGridSelectedNodeCollection tempreturn = new ElredorDataGridSelectedNodeCollection(this, ctrl, selection);
            this.selection.allGroups.Add(tempreturn);
            return tempreturn;
        }

        /// <summary>
        /// The column arguments are ignored; only the row range is selected.
        /// </summary>
        internal override void Select(int startRow, int startCol, int rows, int cols)
        {
            Select(startRow, rows);
        }
    }
}
