/*
 * Keeps the set of whole selected columns and tracks their left edge and count in colLeft and
 * colCount for the selection base. Columns come in through Select, which adds one column, or
 * through the range Select, which clears the set and refills it from the grid's default columns;
 * the insert and remove hooks keep the bounds current. Delete and ContainsEditableCells walk the
 * cells of each selected column row by row, and NewGroup creates a further column group spanning
 * every row and registers it with the shared selection.
 */
using System.Collections;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    public class ElredorDataGridSelectedFieldCollection : ElredorDataGridSelectionBase
    {
        internal ElredorDataGridSelectedFieldCollection()
            : base()
        {
        }

        internal ElredorDataGridSelectedFieldCollection(ElredorDataGridSelectedFieldCollection baseFields, ElredorDataGrid oGrid, ElredorDataGridSelection oSelection)
            : base(baseFields, oGrid, oSelection)
        {
        }

        public ElredorDataGridColumn this[int index]
        {
            get
            {
                return (ElredorDataGridColumn)List[index];
            }
        }

        /// <summary>
        /// Returns the collection held in defaultGroup when one is set, otherwise this collection
        /// itself.
        /// </summary>
        public ElredorDataGridSelectedFieldCollection DefaultGroup
        {
            get
            {
                if (defaultGroup != null)
                    return (ElredorDataGridSelectedFieldCollection)defaultGroup;
                else
                    return this;
            }
        }

        /// <summary>
        /// Deletes the currently selected cell string.
        /// </summary>
        /// <returns>
        /// Returns true if there were any items deleted
        /// </returns>
        /// <remarks>
        /// This method will clear the selected items in a cell if they are editable.
        /// </remarks>
        public bool Delete()
        {
            ElredorDataGridComponent grid = this.selection.allColumns.properties.grid;
            // Only the first VisibleRowCount entries of visibleRows are visited, so cells in rows
            // that are not visible keep their text.
            int rowlen = grid.rows.VisibleRowCount();
            int collen = this.Count;
            ArrayList visibleRows = grid.rows.visibleRows;
            ElredorDataGridColumn col = null;
            ElredorDataGridCell cell = null;
            bool ret = false;
            for (int i = 0; i < collen; ++i)
            {
                col = this[i];
                for (int j = 0; j < rowlen; ++j)
                {
                    // The cell is taken by the column's index in the row's Cells, so each selected
                    // column clears its editable cell in every visible row; ret turns true at the
                    // first cleared cell and stays true.
                    cell = ((ElredorDataGridRow)visibleRows[j]).Cells[col.index];
                    if (cell.IsEditable())
                    {
                        cell.Text = "";
                        ret = true;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns if the Column is contained in this collection
        /// </summary>
        /// <param name="column">The ElredorDataGridColumn to search for</param>
        /// <returns>Returns true if the column is contained in this collection</returns>
        public bool Contains(ElredorDataGridColumn column)
        {
            return this.List.Contains(column);
        }

        /// <summary>
        /// Unlike Delete, this checks every row in the grid's row collection, not only visible
        /// ones, skips null rows, and returns at the first editable cell found.
        /// </summary>
        public bool ContainsEditableCells()
        {
            int collen = this.Count;
            int index = -1;
            ElredorDataGridRowCollection rows = this.selection.allColumns.rows;
            ElredorDataGridRow row = null;
            int rowlen = rows.Count;
            for (int i = 0; i < collen; ++i)
            {
                index = this[i].Index;
                for (int j = 0; j < rowlen; ++j)
                {
                    row = rows[j];
                    if (row != null)
                    {
                        if (row.Cells[index].IsEditable())
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Selects the specified column
        /// </summary>
        /// <param name="column">The column to be selected</param>
        public void Select(ElredorDataGridColumn column)
        {
            Add(column);
        }

        /// <summary>
        /// Unselects the specified column
        /// </summary>
        /// <param name="column">The column to be unselected</param>
        public void Unselect(ElredorDataGridColumn column)
        {
            Remove(column);
        }

        /// <summary>
        /// Replaces the selection with cols consecutive default columns starting at position
        /// startCol; with cols of zero the set is simply emptied.
        /// </summary>
        internal void Select(int startCol, int cols)
        {
            this.Clear();
            DefaultColumnCollection columns = this.ctrl.currentGrid.properties.defaultColumns;
            for (int i = startCol; i < startCol + cols; i++)
                Add(columns[i]);
        }

        protected override void OnInsert(int index, object value)
        {
            base.OnInsert(index, value);

            ElredorDataGridColumn col = (ElredorDataGridColumn)value;

            // The count rises before the first-column check, which then resets it to 1; each later
            // column adds one. For example, adding columns with displayIndex 3 then 1 gives
            // colLeft 3, colCount 1, then colLeft 1, colCount 2.
            colCount++;

            if (colLeft == -1)
            {
                colLeft = col.displayIndex;
                colCount = 1;
            }
            else if (col.displayIndex < colLeft)
                colLeft = col.displayIndex;
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete(index, value);
            // When ignorRemove is set, the bound bookkeeping is skipped.
            if (!ignorRemove)
            {
                ElredorDataGridColumn col = (ElredorDataGridColumn)value;

                colCount--;
                // colLeft can only move lower here, to any remaining column's Index below it; it
                // is not raised when the leftmost column leaves.
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].Index < colLeft)
                        colLeft = this[i].Index;
                }
            }
        }

        internal override ElredorDataGridSelectionBase NewGroup()
        {
            ElredorDataGridSelectedFieldCollection tempreturn = new ElredorDataGridSelectedFieldCollection(this, ctrl, selection);
            // A column group covers all rows, so its row bounds start at 0 and span the grid's
            // full row count.
            tempreturn.rowTop = 0;
            tempreturn.rowCount = ctrl.currentGrid.rows.Count;
            this.selection.allGroups.Add(tempreturn);
            return tempreturn;
        }

        /// <summary>
        /// The row arguments are ignored; only the column range is selected.
        /// </summary>
        internal override void Select(int startRow, int startCol, int rows, int cols)
        {
            Select(startCol, cols);
        }
    }
}
