using System;
using System.Collections;
using System.Windows.Forms;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{

    /// <summary>
    /// Selection of rows. The main row selection, and its groups, keep the data source's
    /// SelectedIndices in step with the rows they hold.
    /// </summary>
    public class ElredorDataGridSelectedRowCollection : ElredorDataGridSelectionBase
    {
        internal ElredorDataGridSelectedRowCollection()
            : base()
        {
        }

        internal ElredorDataGridSelectedRowCollection(ElredorDataGridSelectedRowCollection baserows, ElredorDataGrid oGrid, ElredorDataGridSelection oSelection)
            : base(baserows, oGrid, oSelection)
        {
        }

        public ElredorDataGridRow this[int index]
        {
            get
            {
                return (ElredorDataGridRow)List[index];
            }
        }

        public ElredorDataGridSelectedRowCollection DefaultGroup
        {
            get
            {
                if (defaultGroup != null)
                    return (ElredorDataGridSelectedRowCollection)defaultGroup;
                else
                    return this;
            }
        }

        /// <summary>
        /// Returns a list of the underlying data records
        /// </summary>
        /// <returns>A list of the data bound records of the selected rows</returns>
        /// <remarks>
        /// This method will return a list of the underlying records of the selected rows.
        /// Where a row has no underlying record, the grid row itself is added.
        /// </remarks>
        public ArrayList CloneDataRows()
        {
            // The list mixes two kinds of entries: bound records for rows that have one, and grid
            // rows for rows that do not. Callers must check each entry's type.
            ArrayList rows = new ArrayList();
            Object obj = null;
            for (int i = 0; i < this.Count; ++i)
            {
                obj = this[i].DataBoundRecord;
                if (obj != null)
                    rows.Add(obj);
                else
                    rows.Add(this[i]);
            }
            return rows;
        }

        /// <summary>
        /// Return a copy of this list.
        /// </summary>
        /// <returns>An ArrayList containing a copy of the row list.</returns>
        /// <remarks>
        /// This method is useful if you wish to keep a list of the selected rows during possible sorts
        /// or filtering.
        /// </remarks>
        public ArrayList Clone()
        {
            // A new list holding the same row objects. Later changes to the selection do not alter
            // it.
            ArrayList rows = new ArrayList();
            for (int i = 0; i < this.Count; ++i)
                rows.Add(this[i]);
            return rows;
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
            // The control is redrawn only when something was deleted.
            if (_Delete())
            {
                ((Control)this.ctrl).Refresh();
                return true;
            }
            return false;
        }

        internal bool _Delete()
        {
            if (Count == 0)
                return false;
            ElredorDataGridComponent grid = this.selection.allColumns.properties.grid;
            // Passes a snapshot rather than this collection itself, so the list handed over stays
            // fixed even if the selection changes.
            grid.rows.ClearDeletedRows(Clone(), true);
            return true;
        }

        /// <summary>
        /// Returns if the ElredorDataGridRow is contained in this collection
        /// </summary>
        /// <param name="row">The ElredorDataGridRow to search for</param>
        /// <returns>Returns true if the ElredorDataGridRow is contained in this collection</returns>
        public bool Contains(ElredorDataGridRow row)
        {
            return this.List.Contains(row);
        }

        /// <summary>
        /// Selects the specified row
        /// </summary>
        /// <param name="row">The row to be selected</param>
        public void Select(ElredorDataGridRow row)
        {
            Select(row, this.ctrl.currentGrid.rows.GetVisibleIndex(row));
        }

        /// <summary>
        /// Unselects the specified row
        /// </summary>
        /// <param name="row">The row to be unselected</param>
        public void Unselect(ElredorDataGridRow row)
        {
            Remove(row);
        }

        internal void Unselect(ElredorDataGridRow row, int index)
        {
            // index is a data source position, removed from SelectedIndices only if it is present.
            if (this.ctrl.currentGrid.dataSource != null)
            {
                if (this.ctrl.currentGrid.dataSource.SelectedIndices.Contains(index))
                    this.ctrl.currentGrid.dataSource.SelectedIndices.Remove(index);
            }
            Unselect(row);
        }

        internal void Select(ElredorDataGridRow row, int index)
        {
            // Selecting a row that is already selected while Ctrl is held toggles it off instead.
            if (row != null && !row.selected)
            {
                // An index of -1 keeps the row's current index.
                if (index > -1)
                    row.index = index; 
                Add(row);

                if (this.ctrl.currentGrid.properties.gridType == ElredorDataGridType.MergeCellGroupType)
                    this.ctrl.currentGrid.rows.mergeCellGroup.SelectRow(row, true);
            }
            else if (row != null && row.selected && Control.ModifierKeys == Keys.Control)
                this.ctrl.currentGrid.rows[row.Index].Selected = false;
        }

        /// <summary>
        /// Positions with no visible row yield null, and Select ignores null.
        /// </summary>
        internal void Select(int startRow, int rows)
        {
            this.Clear();
            ElredorDataGridRowCollection gridRows = this.ctrl.currentGrid.rows;
            for (int rowitem = startRow; rowitem < startRow + rows; rowitem++)
                Select(gridRows.GetRowAtVisibleIndex(rowitem), rowitem);
        }

        /// <summary>
        /// Adds the row directly. It skips the selected check, the index update and merge-cell
        /// marking, but the insert hooks still sync SelectedIndices.
        /// </summary>
        internal void QuickSelect(ElredorDataGridRow row)
        {
            Add(row);
        }


        protected override void OnClear()
        {
            // The main row collection clears every selected index in the data source at once. A
            // group removes only the indices of its own rows, so other groups' indices survive. It
            // does this before base.OnClear, while its rows are still present.
            if ((object)this == (object)selection.rows)
            {
                base.OnClear();
                if (this.ctrl.currentGrid.dataSource != null)
                    this.ctrl.currentGrid.dataSource.SelectedIndices.Clear();
            }
            else
            {
                ElredorDataGridRow row;
                for (int i = 0; i < Count; i++)
                {
                    row = this[i];
                    if (row.RowSource != null)
                    {
                        int ind = ctrl.currentGrid.dataSource.IndexOf(row.RowSource);
                        if (ctrl.currentGrid.dataSource.SelectedIndices.Contains(ind))
                            ctrl.currentGrid.dataSource.SelectedIndices.Remove(ind);
                    }
                }
                base.OnClear();
            }
        }

        protected override void OnInsert(int index, object value)
        {
            base.OnInsert(index, value);

            ElredorDataGridRow row = (ElredorDataGridRow)value;
            // colCount-style rule for rows: the first row resets rowCount to 1, and later rows
            // only move rowTop up.
            rowCount++;

            if (rowTop < 0)
            {
                rowTop = row.Index;
                rowCount = 1;
            }
            else if (row.Index < rowTop)
                rowTop = row.Index;
        }

        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete(index, value);
            ElredorDataGridRow row = (ElredorDataGridRow)value;
            // Rows whose record is not in the data source (detached) are skipped, so no data
            // source index is added for them. The Contains check keeps SelectedIndices free of
            // duplicates.
            if (row.RowSource != null && ctrl.currentGrid.dataSource.IndexOf(row.RowSource) > -1)
            {
                int ind = ctrl.currentGrid.dataSource.IndexOf(row.RowSource);
                if (!ctrl.currentGrid.dataSource.SelectedIndices.Contains(ind))
                    ctrl.currentGrid.dataSource.SelectedIndices.Add(ind);
            }
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete(index, value);

            if (!ignorRemove)
            {
                ElredorDataGridRow row = (ElredorDataGridRow)value;
                rowCount--;
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].Index < rowTop)
                        rowTop = this[i].index;
                }

                if (row.RowSource != null)
                {
                    int ind = ctrl.currentGrid.dataSource.IndexOf(row.RowSource);
                    if (ctrl.currentGrid.dataSource.SelectedIndices.Contains(ind))
                        ctrl.currentGrid.dataSource.SelectedIndices.Remove(ind);
                }
                // The delayed event is raised only when a handler is attached. The -1 indices tell
                // the handler which row left the selection.
                if (ctrl.delayedEvents._SelectedRowIndexChanged != null)
                {
                    ctrl.delayedEvents.OnSelectedRowIndexChanged(new ElredorSelectionChangeEventArgs(-1, -1, row, MouseButtons.None));
                }
            }
        }

        internal override ElredorDataGridSelectionBase NewGroup()
        {
            ElredorDataGridSelectedRowCollection tempreturn = new ElredorDataGridSelectedRowCollection(this, ctrl, selection);
            // A row group covers every default column, starting at column 0.
            tempreturn.colLeft = 0;
            tempreturn.colCount = ctrl.currentGrid.properties.defaultColumns.Count;
            this.selection.allGroups.Add(tempreturn);
            return tempreturn;
        }

        internal override void Select(int startRow, int startCol, int rows, int cols)
        {
            Select(startRow, rows);
        }
    }
}
