/*
 * Builds a tree of GroupNode objects keyed by the text of the grouped columns and keeps
 * groupedRows ordered so that rows of one group stay next to each other. Add places each row under
 * the node for its first grouped column, then recurses through the deeper grouped columns with
 * IndexInGroup and SetGroupNode to find its insert position. MergedCells later walks one group's
 * contiguous range of rows, found through GetGroupNode and the group's first row, to select,
 * deselect or set the text of a grouped column's cells. defaultColumns and GroupedRows must be set
 * before Add is called.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>
    /// The table maps the text of a row's cell in the first default column to that group's
    /// top-level GroupNode.
    /// </summary>
    internal class MergeCellGroup : Hashtable
    {
        internal DefaultColumnCollection defaultColumns;
        /// <summary>
        /// Counter for top-level groups: each new key takes the next value, and rows joining an
        /// existing group copy that group's value.
        /// </summary>
        internal short groupIndex = 0;
        private ElredorDataGridRowCollection groupedRows;

        public GroupNode this[string key]
        {
            get
            {
                return ((GroupNode)base[key]);
            }
        }

        public GroupNode this[int column, ElredorDataGridRow row]
        {
            get
            {
                return GetGroupNode(column, row);
            }
        }

        public ElredorDataGridRowCollection GroupedRows
        {
            get
            {
                return this.groupedRows;
            }
            set
            {
                this.groupedRows = value;
            }
        }

        public void Add(ElredorDataGridRow row)
        {
            int column = 0;
            
            string key = row.cells[defaultColumns[column].index].Text;
            if (ContainsKey(key))            
            {
                row.groupIndex = this[key].Row.groupIndex;
                // start is the position of the group's first row in groupedRows. IndexInGroup
                // returns the position just past the rows of the deepest matching subgroup, so the
                // new row is inserted beside its closest relatives.
                int index = IndexInGroup(this[key], row, column, defaultColumns.columns.properties.groupedColumns.Count, groupedRows.IndexOf(this[key].Row));
                groupedRows.Insert(index, row);
            }
            else
            {
                // Post-increment, so the first new group gets 0 and the counter then moves to 1.
                row.groupIndex = groupIndex++;
                GroupNode node = new GroupNode();
                SetGroupNode(node, row, column, defaultColumns.columns.properties.groupedColumns.Count);
                node.Row = row;
                Add(key, node);
                // A row that starts a new top-level group is appended to the end of groupedRows.
                this.groupedRows.Add(row);               
            }
        }        

        /// <summary>
        /// Selects or deselects the row's group cells in every grouped column.
        /// </summary>
        internal void SelectRow(ElredorDataGridRow row, bool bSelected)
        {
            int count = defaultColumns.columns.properties.groupedColumns.Count;
            for (int i = 0; i < count; i++)
                this.MergedCells(i, row, bSelected);
        }

        /// <summary>
        /// Only sets the text of matching editable cells and leaves the selection alone. The
        /// computed lastRowIndex is discarded.
        /// </summary>
        internal void MergedCells(int column, ElredorDataGridRow row, string cellText)
        {
            int lastRowIndex = 0;
            MergedCells(column, row, ref lastRowIndex, cellText, false, false);
        }


        internal void MergedCells(int column, ElredorDataGridRow row, bool select)
        {
            int lastRowIndex = 0;
            MergedCells(column, row, ref lastRowIndex, null, true, select);
        }

        internal void MergedCells(int column, ElredorDataGridRow row, ref int lastRowIndex, bool select)
        {
            MergedCells(column, row, ref lastRowIndex, null, true, select);     
        }

        private void MergedCells(int column, ElredorDataGridRow row, ref int lastRowIndex, string cellText, bool  isSelectionSupport, bool select)
        {
            ElredorDataGridComponentProperties prop = this.defaultColumns.columns.properties;
            ElredorDataGridComponent dGrid = prop.grid;
            ElredorDataGridRowCollection rows = dGrid.groupedRows;
            ElredorDataGridSelectedCellCollection selectedCells = prop.ctrl.selection.cells;
            // For the last grouped column, provided there is more than one, the group of the
            // previous column is walked instead. Within it, only the cells whose text equals this
            // row's text are handled. For example, with three grouped columns, column 2 walks the
            // node for columns 0 and 1 and picks the cells at position 2 that match.
            int tmpCol = prop.groupedColumns.Count-1;
            bool merge = false;
            if (column == tmpCol && column>0)
            {
                column--;
                merge = true;
            }
            GroupNode nodeTemp = GetGroupNode(column, row);
            // The loop assumes the group's RowCount rows are contiguous from this first row, which
            // is how Add inserts them.
            int first = rows.IndexOf(nodeTemp.Row);
            // Cells are indexed by the grouped column's position, not by
            // defaultColumns[column].index.
            long displayIndex = column;
            ElredorDataGridCell cell = null;
            if (merge)
            {
                displayIndex++;
                string Text = row.cells[displayIndex].Text;
                int index = 0;
                // lastRowIndex stays -1 if no cell in the group matches the text.
                lastRowIndex = -1;
                for (int i = 0; i < nodeTemp.RowCount; i++)
                {
                    index = i + first;
                    cell = rows.GetVisibleRow(index).cells[displayIndex];
                    //Need this to make sure that when cell that are merged is later clicked, the correct
                    //row will get selected.
                    cell.row.index = index;
                    
                    if (cell.Text.Equals(Text))
                    {
                        lastRowIndex = index;
                        if (isSelectionSupport)
                        {
                            if (select)
                                selectedCells.QuickSelect(cell);
                            else
                                cell.Selected = false;
                        }
                        if (cellText != null && cell.IsEditable())
                            cell.Text = cellText;
                    }
                }
            }
            else
            {
                for (int i = 0; i < nodeTemp.RowCount; i++)
                {
                    lastRowIndex = i + first;
                    cell = rows.GetVisibleRow(lastRowIndex).cells[displayIndex];
                    //Need this to make sure that when cell that are merged is later clicked, the correct
                    //row will get selected.
                    cell.row.index = lastRowIndex;
                    
                    if (isSelectionSupport)
                    {
                        if (select)
                            selectedCells.QuickSelect(cell);
                        else
                            cell.Selected = false;
                    }

                    if (cellText != null && cell.IsEditable())
                        cell.Text = cellText;
                }
            }
            // lastRowIndex is returned through ref and is capped at the grid's rowBottomIndex.
            if (lastRowIndex > prop.grid.rowBottomIndex)
                lastRowIndex = prop.grid.rowBottomIndex;
        }

        /// <summary>
        /// Returns the position in groupedRows of the first row of the row's group at the given
        /// grouped-column level.
        /// </summary>
        internal int GetGroupIndex(int column, ElredorDataGridRow row)
        {
            GroupNode nodeTemp = GetGroupNode(column, row);
            return groupedRows.IndexOf(nodeTemp.Row);
        }

        /// <summary>
        /// Walks down from the top-level node, one grouped column at a time, following each cell's
        /// text, and stops at level column. Column 0 returns the top-level node, and column 1
        /// returns its child for the second grouped column.
        /// </summary>
        private GroupNode GetGroupNode(int column, ElredorDataGridRow row)
        {
            ElredorDataGridCellCollection cells = row.cells;
            // Reads the grouped columns' cells as Add keys them, by defaultColumns[column].index.
            GroupNode nodeTemp = this[cells[defaultColumns[0].index].Text];
            if (column > 0)
            {
                int count = defaultColumns.columns.properties.groupedColumns.Count;
                for (int i = 1; i < count; i++)
                {
                    nodeTemp = (GroupNode)nodeTemp.Nodes[cells[defaultColumns[i].index].Text];
                    if (i == column)
                        break;
                }
            }
            return nodeTemp;
        }

        /// <summary>
        /// Recurses one grouped column deeper per call and narrows start to the first row of the
        /// matching subnode. If no subnode matches, it creates one, builds the chain below it, and
        /// returns the end of the current group. For example, take group A at positions 5 and 6
        /// holding A/x and A/y. Adding another A/x finds x at position 5, and if x counts one row,
        /// the new row goes to 6.
        /// </summary>
        private int IndexInGroup(GroupNode groupNode, ElredorDataGridRow row, int column, int columnCount, int start)
        {
            column++;
            int index = -1;
            if (column > columnCount - 1)
                index = start + groupNode.RowCount;
            else
            {
                GroupNode node;
                string Text = row.cells[defaultColumns[column].index].Text;
                if (groupNode.Nodes.ContainsKey(Text))
                {                    
                    node = (GroupNode)groupNode.Nodes[Text];
                    index = IndexInGroup(node, row, column, columnCount, groupedRows.IndexOf(node.Row, start, groupNode.RowCount));
                }
                else
                {                    
                    node = new GroupNode();                    
                    node.Row = row;
                    groupNode.Nodes.Add(Text, node);
                    SetGroupNode(node, row, column, columnCount);
                    index = start + groupNode.RowCount;
                }
            }
            // Every node on the path counts the new row once, after the deeper levels return.
            groupNode.RowCount++;
            return index;
        }

        /// <summary>
        /// Builds a chain of new nodes for the remaining grouped columns. Each node has this row as
        /// its first row, and the chain stops once column passes count - 1.
        /// </summary>
        private void SetGroupNode(GroupNode groupNode, ElredorDataGridRow row, int column, int count)
        {
            column++;
            if (column > count - 1)
                return;
            GroupNode node = new GroupNode();            
            node.Row = row;
            string Text = row.cells[defaultColumns[column].index].Text;
            groupNode.Nodes.Add(Text, node);
            SetGroupNode(node, row, column, count);
        }
    }
}
