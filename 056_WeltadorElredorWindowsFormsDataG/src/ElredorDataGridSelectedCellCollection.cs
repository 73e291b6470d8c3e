using System;
using System.Collections.Generic;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>
    /// Selection of individual cells. As cells are inserted it tracks their bounds: rowTop and
    /// rowCount for rows, colLeft and colCount for columns. A negative rowTop or colLeft means
    /// nothing has been recorded yet.
    /// </summary>
    public class ElredorDataGridSelectedCellCollection : ElredorDataGridSelectionBase
    {
        internal ElredorDataGridSelectedCellCollection()
            : base()
        {
        }

        internal ElredorDataGridSelectedCellCollection(ElredorDataGridSelectedCellCollection basecells, ElredorDataGrid oGrid, ElredorDataGridSelection oSelection)
            : base(basecells, oGrid, oSelection)
        {
        }

        public ElredorDataGridCell this[int index]
        {
            get
            {
                return (ElredorDataGridCell)List[index];
            }
        }

        public ElredorDataGridSelectedCellCollection DefaultGroup
        {
            get
            {
                if (defaultGroup != null)
                    return (ElredorDataGridSelectedCellCollection)defaultGroup;
                else
                    return this;
            }
        }

        /// <summary>
        /// Deletes the currently selected cell string.
        /// </summary>
        /// <returns>Returns true if there were any items deleted</returns>
        /// <remarks>
        /// This method will clear the selected items in a cell if they are editable.
        /// 
        /// If the Gridtype is set to MergeCellGroupType and any selected cell lies in a grouped column,
        /// the groups are refreshed.
        /// </remarks>
        public bool Delete()
        {
            int len = this.Count;
            bool ret = false;
            ElredorDataGridComponent grid = this.selection.allColumns.properties.grid;
            ElredorDataGridCell cell = null;
            bool needRefresh = false;
            // In a merge-cell grid, a cell whose column Index is below the grouped column count
            // lies in a grouped column. Clearing such a cell changes the merged groups.
            bool mergecell = grid.properties.gridType == ElredorDataGridType.MergeCellGroupType;
            int groupedColumnLen = grid.Properties.groupedColumns.Count;

            for (int i = 0; i < len; ++i)
            {
                cell = this[i];
                if (mergecell)
                    if (cell.Column.Index < groupedColumnLen)
                        needRefresh = true;

                if (cell.IsEditable())
                {
                    cell.Text = "";
                    ret = true;
                }
            }

            // Groups are refreshed once, after every cell has been cleared, rather than once per
            // cell.
            if (mergecell)
                if (needRefresh)
                    grid.rows.RefreshGroups();
            return ret;
        }

        /// <summary>
        /// Returns if the Cell is contained in this collection
        /// </summary>
        /// <param name="cell">The ElredorDataGridCell to search for</param>
        /// <returns>Returns true if the cell is contained in this collection</returns>
        public bool Contains(ElredorDataGridCell cell)
        {
            return this.List.Contains(cell);
        }

        public bool ContainsEditableCells()
        {
            int len = this.Count;
            for (int i = 0; i < len; ++i)
            {
                if (this[i].IsEditable())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Selects the specified cell
        /// </summary>
        /// <param name="cell">The cell to be selected</param>
        public void Select(ElredorDataGridCell cell)
        {
            // A column with displayIndex -1 is not shown, so the call does nothing for it.
            if (cell.Column.displayIndex > -1)
                Select(cell, this.ctrl.currentGrid.rows.GetVisibleIndex(cell.Row));
        }

        /// <summary>
        /// Unselects the specified cell
        /// </summary>
        /// <param name="cell">The cell to be unselected</param>
        public void Unselect(ElredorDataGridCell cell)
        {
            Remove(cell);
        }

        internal void Select(ElredorDataGridCell cell, int rowIndex)
        {
            if (cell.Column.displayIndex > -1)
            {
                // Overwrites the row's index with its visible position, which OnInsert then uses
                // for the row bounds.
                cell.Row.index = rowIndex;
                SelectCell(cell, rowIndex, cell.Column.displayIndex);
            }
        }

        /// <summary>
        /// Adds the cell directly. It skips the displayIndex check, the row index update, the
        /// already-selected check and merge-cell marking.
        /// </summary>
        internal void QuickSelect(ElredorDataGridCell cell)
        {
            Add(cell);
        }

        private void SelectCell(ElredorDataGridCell cell, int rowIndex, int colIndex)
        {
            // An already selected cell is skipped, so merge-cell marking is not applied twice.
            if (!cell.selected)
            {
                Add(cell);
                ElredorDataGridComponent grid = this.ctrl.currentGrid;

                if (grid.properties.gridType == ElredorDataGridType.MergeCellGroupType && colIndex < grid.Properties.groupedColumns.Count)
                    grid.SetMergeCellSelected(this, rowIndex, colIndex, true);
            }
        }

        protected override void OnInsert(int index, object value)
        {
            base.OnInsert(index, value);

            ElredorDataGridCell cell = (ElredorDataGridCell)value;
            // The bounds grow to take in each new extreme. For example, rowTop 5 and rowCount 2 (rows
            // 5–6) become rowTop 4 and rowCount 3 for a cell in row 4. A cell in row 7 instead
            // leaves rowTop at 5 and makes rowCount 3.
            if (cell.Row.index < this.rowTop)
            {
                this.rowCount += this.rowTop - cell.Row.index;
                this.rowTop = cell.Row.index;
            }
            else if (this.rowTop < 0)
            {
                this.rowTop = cell.Row.index;
                this.rowCount = 1;
            }
            else if (cell.Row.index > this.rowTop + this.rowCount - 1)
                this.rowCount = cell.Row.index - this.rowTop + 1;

            // Columns follow the same rule, using display index instead of row index.
            if (cell.Column.displayIndex < this.colLeft)
            {
                this.colCount += this.colLeft - cell.Column.displayIndex;
                this.colLeft = cell.Column.displayIndex;
            }
            else if (this.colLeft < 0)
            {
                this.colLeft = cell.Column.displayIndex;
                this.colCount = 1;
            }
            else if (cell.Column.displayIndex > this.colLeft + this.colCount - 1)
                this.colCount = cell.Column.displayIndex - this.colLeft + 1;
        }

        /// <summary>
        /// The new group is built from this collection and registered in allGroups so the selection
        /// knows about it.
        /// </summary>
        internal override ElredorDataGridSelectionBase NewGroup()
        {
            ElredorDataGridSelectedCellCollection tempreturn = new ElredorDataGridSelectedCellCollection(this, ctrl, selection);
            this.selection.allGroups.Add(tempreturn);
            return tempreturn;
        }

        /// <summary>
        /// Clears first, so the range replaces the selection. Rows with no visible row at that
        /// position are skipped. colitem is used both to index row.cells and as the display column
        /// passed to SelectCell.
        /// </summary>
        internal override void Select(int startRow, int startCol, int rows, int cols)
        {
            this.Clear();
            ElredorDataGridRow row = null;
            ElredorDataGridRowCollection gridRows = this.ctrl.currentGrid.rows;
            for (int rowitem = startRow; rowitem < startRow + rows; rowitem++)
            {
                row = gridRows.GetRowAtVisibleIndex(rowitem);
                if (row != null)
                {
                    row.index = rowitem;
                    for (int colitem = startCol; colitem < startCol + cols; colitem++)
                        SelectCell(row.cells[colitem], rowitem, colitem);
                }
            }
        }
    }
}
