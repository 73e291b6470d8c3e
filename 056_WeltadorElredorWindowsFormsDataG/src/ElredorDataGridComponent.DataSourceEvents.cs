/*
 * Keeps the grid's rows in step with its bound data source in both directions. The ListChanged,
 * ColumnChanged and PositionChanged handlers apply changes that come from the data source.
 * OnRowCellChanged pushes edits, additions and deletions made in the grid into the data source,
 * and for new rows it calls the activity adapter's Prepare step. Two flags on dataGrid stop each
 * direction from echoing back: fromInternal is set while the grid writes to the source, and
 * fromExternal is set while the source's changes are copied into cells. rows.relatedHash links
 * grid rows to data rows and can be looked up both by data row and by list index. The rest of the
 * code rebuilds the row order after a sort or reset, backs up and restores expanded tree nodes,
 * recomputes scroll bars after layout changes and sets the painting origin.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;

using Weltador.Elredor.Data;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Core;
using Weltador.Elredor.Windows.Forms.CommonControls;
using Weltador.Elredor.Windows.Forms.Interfaces;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
	public partial class ElredorDataGridComponent : IDisposable
	{
        #region Tree
        /// <summary>
        /// Recursively adds one node per row whose parent value equals parentValue. The node text
        /// comes from the cell at displayIndex. The text of the cell at keyIndex becomes the parent
        /// value when that row's children are looked up. Nothing is added when the grid has no
        /// visible rows.
        /// </summary>
        private void SetTree(ElredorDataGridNodeCollection nodes, string parentValue, bool isTopParent)
        {
            ArrayList parentRows = rows.treeParentRows.GetRows(parentValue);
            if (rows.visibleRows.Count > 0)
            {
                ElredorDataGridRow row;
                ElredorDataGridNode node;
                int count = parentRows.Count;
                for (int i = 0; i < count; i++)
                {
                    row = (ElredorDataGridRow)parentRows[i];
                    // The key uses the value of properties.keySuffix before the post-increment, so
                    // a suffix of 5 gives "Key-5" and leaves 6 for the next node. The fourth
                    // argument is true only for nodes added under an empty parent value.
                    node = nodes.Add
                        (row.cells[displayIndex].Text, "Key-" + (properties.keySuffix++), Weltador.Elredor.ElredorString.IsEmpty(parentValue), row, true);
                    // Descends one level, so the child rows of this row become nodes under this
                    // node's own collection.
                    SetTree(node.Nodes, row.cells[keyIndex].Text, false);
                }
            }
        }
        #endregion

        #region Event Hanlders

        /// <summary>
        /// Makes a data row from the source's full column set, appends it to the data source and
        /// registers the grid row in relatedHash. rowSource is assigned before the hash add because
        /// the list-change handlers look grid rows up by their data row. Callers set
        /// dataGrid.fromInternal first, so the ListChanged raised by the Add returns at its guard
        /// and does not create a second grid row.
        /// </summary>
        internal void SetNewBoundRow(ElredorDataGridRow row)
        {
            row.rowSource = dataSource.AllColumns.CreateRow();
            dataSource.Add(row.rowSource);
            rows.relatedHash.Add(row);
        }

        /// <summary>
        /// When new-row preparation is allowed and an activity adapter exists, this makes sure the
        /// row has a data row, raises PrepareNewRow with BeforeServerCall, requests default values
        /// and calls Prepare. Prepare receives the top master row, the current master row of the
        /// detail list, or the row itself. The data row is then found again through a temporary
        /// OBJ_ID tag, and PrepareNewRow is raised with AfterServerCall. Otherwise PrepareNewRow is
        /// raised with state None. Finally any edit begun by the caller is ended.
        /// </summary>
        private void OnRowCellChanged_CallPrepareMethods(ElredorDataGridRow row, bool isBeginEdit)
        {
            // True for any grid other than the master grid, and also for a master grid whose
            // source is a detail binding list.
            bool isNotTopMaster = dataGrid.masterGrid != this || dataSource is ElredorDetailBindingList;
            bool isMasterDetailRelationMoved = false;
            // Captured on entry, before a data row may be created below. If the caller began an
            // edit, this is the object whose EndEdit is called at the end.
            IEditableObject edit = row.rowSource;

            string backupObjId = null;
            if (properties.allowPrepareNewRow //row edited
                && dataGrid.ActivityDataAdapter != null
                )
            {
                if (row.rowSource == null)
                {
                    if (dataGrid.currentGrid != dataGrid.masterGrid || isNotTopMaster)
                    {
                        SetNewBoundRow(row);
                        if (edit != null)
                        {
                            edit.BeginEdit();
                            isBeginEdit = true;
                        }
                    }
                }
                // Covers the case the block above skips, the top master grid, so a data row exists
                // before Prepare runs.
                if (row.rowSource == null) { SetNewBoundRow(row); }                
                if (row.rowSource != null)
                {
                    if (dataGrid.delayedEvents._PrepareNewRow != null)
                    {
                        dataGrid.delayedEvents.OnPrepareNewRow(new ElredorRowAddEventArgs(row, -1, ElredorDataGridPrepareNewState.BeforeServerCall));
                    }
                    // Default values are requested before Prepare, so they are already on the row
                    // when the adapter receives it.
                    row.rowSource.RequestDefaultValues();
                    
                    // When the edited grid is a detail, the whole tree is prepared from this
                    // component's topMasterRow. isMasterDetailRelationMoved then triggers
                    // RefreshRows(true) at the end.
                    if (dataGrid.currentGrid != dataGrid.masterGrid)
                    {
                        if (this.topMasterRow != null)
                        {
                            // The tag is written before Prepare so the row can be located
                            // afterwards even if its row object changes.
                            backupObjId = SetTempObjID(row.rowSource);
                            dataGrid.ActivityDataAdapter.Prepare(topMasterRow.rowSource);
                            isMasterDetailRelationMoved = true;
                            row.OnUnboundCellData();
                        }  
                    }
                    else if (isNotTopMaster)
                    {
                        ElredorDataRow masterRow = ((ElredorDetailBindingList)dataSource).MasterBindingList.Current;
                        if (masterRow != null) //prepare new detail controls
                        {
                            // Adds the new row to this detail list if it is not there yet, because
                            // GetRowSource looks for the tag only in dataSource.
                            if (!dataSource.Contains(row.rowSource))
                            {
                                dataSource.Add(row.rowSource);
                            }
                            backupObjId = SetTempObjID(row.rowSource);
                            dataGrid.ActivityDataAdapter.Prepare(masterRow);
                            isMasterDetailRelationMoved = true;
                            row.OnUnboundCellData();
                        }
                    }
                    else
                    {
                        // The top master grid prepares just the new row. No relation is moved, so
                        // no RefreshRows follows.
                        backupObjId = SetTempObjID(row.rowSource);
                        dataGrid.ActivityDataAdapter.Prepare(row.rowSource);
                        row.OnUnboundCellData();
                    }

                    // Rebinds the grid row to whichever data row now carries the tag. It is taken
                    // out of relatedHash under its old data row and re-added under the new one. If
                    // no row carries the tag, rowSource becomes null.
                    if (backupObjId != null)
                    {
                        rows.relatedHash.Remove(row);
                        row.rowSource = GetRowSource(backupObjId);
                        rows.relatedHash.Add(row);
                    }
                    if (dataGrid.delayedEvents._PrepareNewRow != null)
                    {
                        dataGrid.delayedEvents.OnPrepareNewRow(new ElredorRowAddEventArgs(row, -1, ElredorDataGridPrepareNewState.AfterServerCall));
                    }
                }
            }
            else
            { 
                if (dataGrid.delayedEvents._PrepareNewRow != null)
                {
                    dataGrid.delayedEvents.OnPrepareNewRow(new ElredorRowAddEventArgs(row, -1, ElredorDataGridPrepareNewState.None));
                }
            }
            // Turns callEndEdit back on, after the ItemAdded path turned it off while unbound
            // values were copied.
            properties.columns.callEndEdit = true;

            // fromInternal is set so the notifications raised by EndEdit are ignored by
            // dataSource_ListChanged.
            if (isBeginEdit)
            {
                dataGrid.fromInternal = true;
                edit.EndEdit();
            }
            if (isMasterDetailRelationMoved) { RefreshRows(true); }
        }
        /// <summary>
        /// Adds a text OBJ_ID column to the source if it is missing. It then writes
        /// "FNDDATAGRID_TEMP_" plus the row's hash code into that column, overwriting any existing
        /// value. A hash code of 123456 gives "FNDDATAGRID_TEMP_123456".
        /// </summary>
        private string SetTempObjID(object rowSource)
        {
            if (!this.dataSource.AllColumns.AttributeExist("OBJ_ID"))
            {
                dataSource.AllColumns.Add("OBJ_ID", ElredorAttributeType.Text);
            }

            string backupId = "FNDDATAGRID_TEMP_" + rowSource.GetHashCode();
            dataSource.AllColumns["OBJ_ID"].SetValue(rowSource, backupId);
            return backupId;
        }
        /// <summary>
        /// Scans dataSource in order and returns the first row whose OBJ_ID value, as a string,
        /// equals obj_id, or null when none match. It relies on SetTempObjID having already made
        /// sure the OBJ_ID column exists.
        /// </summary>
        private ElredorDataRow GetRowSource(string obj_id)
        {
            for (int i = 0; i < dataSource.Count; i++)
            {
                object value = dataSource.AllColumns["OBJ_ID"].GetValue(dataSource[i]);
                if (value != null && value.ToString().Equals(obj_id))
                {
                    return (ElredorDataRow)dataSource[i];
                }
            }
            return null;
        }

        /// <summary>
        /// For each bound column that has a data column, applies the attribute info of the row's
        /// data row to the matching cell. This happens only when editing is allowed and the row has
        /// a data row. The rc_column field is left holding the last column.
        /// </summary>
        private void OnRowCellChanged_SetUpdatable_SetReferent(ElredorDataGridRow row)
        {
            ElredorDataGridCell cell = null;
            for (int i = 0; i < properties.columns.Count; i++)
            {
                rc_column = properties.columns[i];
                cell = row.cells[i];
                if (rc_column.bound)
                {
                    ElredorDataRow drSource = row.rowSource;
                    if (properties.allowEdit && rc_column.elredorDataColumn != null && drSource != null)
                    {
                        SetAttributeInfo(cell, rc_column.elredorDataColumn.GetAttributeInfo(drSource) );                        
                    }
                }
            }
        }

        /// <summary>
        /// For a column whose property type is ElredorDataRow, the passed info is replaced by the
        /// info of its mirror columns. The loop stops at the first mirror that is not updatable. So
        /// the cell is editable only if every mirror is updatable, and in that case Mandatory comes
        /// from the last mirror. With no mirror columns the passed info is kept.
        /// </summary>
        private void SetAttributeInfo(ElredorDataGridCell cell, ElredorAttributeInfo attributeInfo) {
            if (cell.column.elredorDataColumn.PropertyType == typeof(ElredorDataRow)) {
                ElredorDataColumn c = cell.column.elredorDataColumn;
                ElredorDataRow r = cell.row.rowSource;
                ElredorDataColumn referedCol = null;
                ElredorReferenceMirrorColumnCollection col = c.ReferenceMirrorColumns;
                for (int i =0; i<col.Count; i++) {
                    // Mirror columns are looked up by name in the column set of the cell row's
                    // data row.
                    referedCol = r.Columns[col[i].MirrorAttributeName];
                    attributeInfo = referedCol.GetAttributeInfo(r);
                    if(!attributeInfo.Updatable) {
                        break;
                    }
                }
            }

            if (attributeInfo != null)
            {
                cell.editMode = attributeInfo.Updatable ? ElredorDataGridEditMode.Editable : ElredorDataGridEditMode.ReadOnly;
                // A read-only cell is never marked mandatory.
                cell.isMandatory = attributeInfo.Updatable && attributeInfo.Mandatory;
            }
        }

        /// <summary>
        /// Applies a grid-side change to the data source. It returns early when the change came
        /// from the source, when the row is unbound, or when a cloned row is being added.
        /// fromInternal stays set for the whole switch so the resulting ListChanged events are
        /// ignored, and it is cleared, with callEndEdit restored, at the end.
        /// </summary>
        private void OnRowCellChanged(int RowIndex, ElredorDataGridRow row, ElredorDataGridCell cell, ListChangedType Action)
        {           
            if (dataGrid.fromExternal ||
                !row.Bound ||
                (Action == ListChangedType.ItemAdded && row.isClone))
            {
                return;
            }

            dataGrid.fromInternal = true;
            rc_column = null;

            switch (Action)
            {
                case ListChangedType.ItemChanged:
                    {                        
                        // A row edited before it had a data row gets one now. Only this cell's
                        // pending unbound value is copied across.
                        if (row.rowSource == null)
                        {
                            SetNewBoundRow(row);

                            if (cell._UnboundValue != null && !Weltador.Elredor.ElredorString.IsEmpty(cell._UnboundValue.ToString()))
                            {
                                cell.Value = cell._UnboundValue;
                                // FormattedText is kept only when the column uses a data format.
                                // The pending value is dropped only for bound columns.
                                if (!cell.column.IsUsingDataFormat()) { cell.FormattedText = null; }
                                if (cell.column.bound) { cell._UnboundValue = null; }
                            }
                        }
                    }
                    break;
                case ListChangedType.ItemAdded:
                    {                        
                        ElredorDataGridCell ce = null;
                        bool isBeginEdit = false;
                        // fromExternal makes any re-entrant call into this method return at its
                        // guard while cell values are written. callEndEdit stays off until the
                        // Prepare step turns it on again.
                        properties.columns.callEndEdit = false;
                        dataGrid.fromExternal = true;
                        int columnCount = properties.columns.Count;
                        for (int i = 0; i < columnCount; i++) //sets unbound cell data 
                        {
                            rc_column = properties.columns[i];
                            if (rc_column.bound)
                            {
                                ce = row.cells[i];
                                if (ce._UnboundValue != null && !Weltador.Elredor.ElredorString.IsEmpty(ce._UnboundValue.ToString()))
                                {
                                    // The data row is created lazily, at the first bound column
                                    // with a non-empty pending value, and an edit is begun on it.
                                    // A row with no such values gets its data row in the Prepare
                                    // step, and only if preparation is allowed.
                                    if (row.rowSource == null)
                                    {
                                        SetNewBoundRow(row);
                                        IEditableObject edit = row.rowSource;
                                        if (edit != null)
                                        {
                                            edit.BeginEdit();
                                            isBeginEdit = true;
                                        }
                                    }
                                    ce.Value = ce._UnboundValue;
                                }
                                // A column with no text format loses its formatted text and
                                // pending value. A formatted column keeps them.
                                if (Weltador.Elredor.ElredorString.IsEmpty(rc_column.textFormat))
                                {
                                    ce.FormattedText = null;
                                    ce._UnboundValue = null;
                                }
                            }
                        }
                        dataGrid.fromExternal = false;

                        dataGrid.fromInternal = true;
                        // Prepare runs after all pending values are copied, so the adapter sees
                        // them. Updatable and mandatory flags are then read from the data row it
                        // returns.
                        OnRowCellChanged_CallPrepareMethods(row, isBeginEdit);
                        OnRowCellChanged_SetUpdatable_SetReferent(row); 
                        // Adding a row clears both the data source's sort and the grid's
                        // sorted-column marker.
                        ClearSort();                         
                    }
                    break;
                case ListChangedType.ItemDeleted:
                    {
                        DeleteFromList(row.rowSource, true);
                        ClearSort();
                    }
                    break;
            }
            dataGrid.fromInternal = false;
            properties.columns.callEndEdit = true;
        }
        /// <summary>
        /// Ends any pending edit on the data row and removes it from dataSource. Any exception from
        /// Remove is swallowed, and the method returns false in that case. The vertical scroll bar
        /// is re-evaluated only when setScroll is true, and a bitmap redraw is always flagged.
        /// </summary>
        internal bool DeleteFromList(object dataRow, bool setScroll)
        {
            IEditableObject edit = dataRow as IEditableObject;
            if (edit != null)
            {
                edit.EndEdit();
            }
            bool ret = false;
            try
            {
                dataSource.Remove(dataRow);
                ret = true;
            }
            catch { }

            if (setScroll && showVScroll) { SetVScrollVisible(); }            
            redrawBitmaps = true;
            return ret;
        }
        /// <summary>
        /// Polls the table held in the timer's Tag. While the table is dirty the timer keeps
        /// ticking. Once it is clean, the timer stops, the deleted-row markers are cleared and the
        /// grid repaints.
        /// </summary>
        private void rowUnmarkTimer_Tick(object sender, EventArgs e)
        {
            ElredorDataTable dt = (ElredorDataTable)this.rowUnmarkTimer.Tag;
            if (!dt.Dirty)
            {
                this.rowUnmarkTimer.Enabled = false;
                rows.ClearDeletedRows();
                dataGrid.Refresh();
            }
        }
        /// <summary>
        /// Applies changes that come from the data source. First, when unmarking is allowed, it
        /// keeps DeletedRows in step: a deleted row is added, and any other change to a listed row
        /// removes it. After that it returns for the grid's own changes, and for a detail grid
        /// whose details are not expandable. Otherwise it sets fromExternal while cells are
        /// rewritten.
        /// </summary>
        private void dataSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            ElredorDataGridRow singlerow = null;
            ElredorListChangedEventArgs arg = e as ElredorListChangedEventArgs;
            if (properties.allowUnmark && rows.DeletedRows != null)
            {
                if (arg != null && arg.Row != null)
                {
                    singlerow = rows.relatedHash[arg.Row];
                }
                if (singlerow != null)
                {
                    if (e.ListChangedType != ListChangedType.ItemDeleted && rows.DeletedRows.Contains(singlerow))
                    {
                        rows.DeletedRows.Remove(singlerow);
                    }
                    else if (e.ListChangedType == ListChangedType.ItemDeleted && !rows.DeletedRows.Contains(singlerow))
                    {
                        rows.DeletedRows.Add(singlerow);
                    }
                }
                if (e.ListChangedType == ListChangedType.ItemDeleted && rows.DeletedRows.Count > 0)
                {
                    // The table is read through a non-public instance property named "Table" on
                    // the source's runtime type. If there is no such property or its value is
                    // null, no timer is started.
                    System.Reflection.PropertyInfo pInfo = dataSource.GetType().GetProperty("Table", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    ElredorDataTable dt = null;
                    if (pInfo != null) { dt = (ElredorDataTable)pInfo.GetValue(dataSource, null); }
                    if (dt != null)
                    {
                        if (rowUnmarkTimer == null)
                        {
                            rowUnmarkTimer = new Timer();
                            rowUnmarkTimer.Interval = 500;
                            rowUnmarkTimer.Tick += new System.EventHandler(rowUnmarkTimer_Tick);
                        }
                        rowUnmarkTimer.Tag = dt;
                        // Stop followed by Start restarts the 500 ms interval, so a burst of
                        // deletions delays the first tick until 500 ms after the last one.
                        rowUnmarkTimer.Stop();
                        rowUnmarkTimer.Start();
                    }
                }
            }

            if (dataGrid.fromInternal || (!dataGrid.IsExpandableDetails && this != dataGrid.masterGrid))
            {
                return;
            }

            dataGrid.fromExternal = true;
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                case ListChangedType.ItemChanged:
                    {
                        ElredorDataRow drSource = (ElredorDataRow)dataSource[e.NewIndex];
                        if (drSource != null)
                        {
                            this.isDirty = true;
                            bool isNewLines = false;
                            ElredorDataGridColumn rc = null;
                            ElredorAttributeInfo attributeInfo = null;
                            if (e.ListChangedType == ListChangedType.ItemAdded)
                            {
                                // A row added from the grid was already registered by
                                // SetNewBoundRow, so only rows added by the source get a new grid
                                // row. BeginUpdate here is paired with the EndUpdate reached
                                // through isNewLines.
                                if (!rows.relatedHash.ContainsKey(drSource))
                                {
                                    this.BeginUpdate();
                                    singlerow = NewRow();
                                    singlerow.rowSource = drSource;
                                    // Inserting at e.NewIndex keeps the index side of relatedHash
                                    // in the same order as the data source.
                                    rows.relatedHash.Insert(e.NewIndex, singlerow);
                                    InsertNewRow(singlerow, -1, false);
                                    isNewLines = true;
                                }
                            }
                            else if (e.ListChangedType == ListChangedType.ItemChanged)
                            {
                                // The index lookup is tried first. A search by data row is used
                                // when that slot is empty or holds a different row.
                                singlerow = rows.relatedHash[(e.NewIndex)];
                                if (singlerow == null || singlerow.rowSource != drSource)
                                {
                                    singlerow = rows.FindBoundedRow(drSource);
                                }
                            }
                            if (singlerow != null)
                            {
                                singlerow.rowSource = drSource;
                                ElredorDataGridCell cell = null;
                                int columnCount = properties.columns.Count;
                                for (int i = 0; i < columnCount; i++)
                                {
                                    rc = properties.columns[i];
                                    cell = singlerow.cells[i];
                                    
                                    if (rc.elredorDataColumn != null)
                                    {
                                        if (cell._UnboundValue != null && !Weltador.Elredor.ElredorString.IsEmpty(cell._UnboundValue.ToString()))
                                        {
                                            // Pending unbound values are written into the cell
                                            // unless the column's default cell value is "(None)".
                                            if (!(rc.defaultCellValue.Equals("(None)")))
                                                cell.Value = cell._UnboundValue;
                                        }
                                        attributeInfo = rc.elredorDataColumn.GetAttributeInfo(drSource);
                                        if (attributeInfo != null)
                                        {
                                            cell.Validate(attributeInfo.Value, cell._UnboundValue, false);
                                            if (properties.allowEdit)
                                            {
                                                SetAttributeInfo(cell, attributeInfo);
                                            }
                                        }
                                    }

                                    // Once the row has been changed, an EditOnce mode set on the
                                    // cell, the column or the row makes the cell read-only, and a
                                    // row-level EditOnce turns into ReadOnly.
                                    if (singlerow.RowState != ElredorDataRowState.Unchanged)
                                    {
                                        if (cell.EditMode == ElredorDataGridEditMode.EditOnce || rc.EditMode == ElredorDataGridEditMode.EditOnce || singlerow.EditMode == ElredorDataGridEditMode.EditOnce)
                                        {
                                            cell.EditMode = ElredorDataGridEditMode.ReadOnly;
                                        }
                                        if (singlerow.EditMode == ElredorDataGridEditMode.EditOnce)
                                        {
                                            singlerow.EditMode = ElredorDataGridEditMode.ReadOnly;
                                        }
                                    }
                                }
                                // Hides the editor if the cell it sits on is no longer editable
                                // after the new attribute info.
                                if (editor != null && editor.Visible && !rows.IsEditable(editor.column, editor.row))
                                {
                                    editor.Visible = false;
                                }
                                // Merge-cell grids always regroup. Tree-style group grids regroup
                                // only when this row's group is dirty.
                                if (properties.gridType == ElredorDataGridType.MergeCellGroupType ||
                                    (properties.gridType == ElredorDataGridType.TreeStyleGroupType && rows.treeStyleGroup.IsDirty(singlerow)))
                                {
                                    rows.RefreshGroups(true);
                                }
                            }

                            if (isNewLines)
                            {
                                // A newly added row becomes current at the last visible index, and
                                // EndUpdate closes the BeginUpdate above. A changed row only
                                // triggers a repaint.
                                dataGrid.MoveTo(rows.VisibleRowCount() - 1, int.MinValue, true, true, true, true);
                                EndUpdate();
                            }
                            else { dataGrid._Refresh(); }
                        }
                    }
                    break;
                case ListChangedType.ItemDeleted:
                    {
                        singlerow = null;
                        // The grid row is found by the deleted data row when the event carries it.
                        // Otherwise it is found by index, and only when the index is within
                        // relatedHash.
                        if (arg != null) { singlerow = rows.relatedHash[arg.Row]; }
                        if (singlerow == null && e.NewIndex > -1 && e.NewIndex < rows.relatedHash.Count)
                        {
                            singlerow = rows.relatedHash[e.NewIndex];
                        }
                        if (singlerow != null)
                        {                            
                            // In a tree grid, the node is removed from its parent's collection, or
                            // from the root collection. The data rows of its descendants are
                            // collected and deleted from the source, but the row that was itself
                            // deleted is left out of that list. fromInternal is set so those
                            // deletions skip the main part of this handler.
                            if (properties.gridType == ElredorDataGridType.TreeType)
                            {                               
                                ArrayList logChildren = new ArrayList();
                                ElredorDataGridNodeCollection col = null;
                                if (singlerow.node.parent != null)
                                {
                                    col = singlerow.node.parent.nodes;
                                }
                                else { col = this.treeNodes; }
                                col._RemoveExternal(singlerow, logChildren);
                                logChildren.Remove(singlerow.rowSource);
                                dataGrid.fromInternal = true;
                                for (int i = 0; i < logChildren.Count; i++)
                                {
                                    DeleteFromList(logChildren[i], false);
                                }
                                dataGrid.fromInternal = false;
                            }
                            else
                            {
                                rows.Remove(singlerow);
                            }
                            if (properties.gridType == ElredorDataGridType.MergeCellGroupType
                                || properties.gridType == ElredorDataGridType.TreeStyleGroupType)//change to tree style group node may expanded/collapsed
                            {
                                rows.RefreshGroups(true);
                            }

                            ResetGridScrolls(true, false);
                            
                            dataGrid._Refresh();
                        }
                    }
                    break;
                case ListChangedType.Reset:
                    {
                        // For a reset caused by a sort the grid did not start, the source's sort
                        // property and direction are copied onto the matching displayed column
                        // header. In every sort case the existing rows are then reordered rather
                        // than rebuilt.
                        if (arg != null && arg.ResetCausedBySort)
                        {
                            if (!rows.isInInternalSorting)
                            {
                                if (properties.columns.sortedColumn != null)
                                {
                                    properties.columns.sortedColumn.SortOrder = ElredorDataGridSortOrder.None;
                                }
                                ElredorDataColumn sortProperty = dataSource.SortProperty as ElredorDataColumn;
                                if (sortProperty != null)
                                {
                                    int displayingColumnIndex = properties.DisplayingColumns.IndexOf(sortProperty.Name, true);
                                    if (displayingColumnIndex > -1)
                                    {
                                        properties.DisplayingColumns[displayingColumnIndex].SortOrder =
                                            dataSource.SortDirection == ListSortDirection.Ascending ?
                                            ElredorDataGridSortOrder.Ascending : ElredorDataGridSortOrder.Descending;
                                    }
                                }
                            }
                            ResetSortedList();
                        }
                        else
                        {
                            // Any other reset rebuilds all rows, unless the grid itself is
                            // sorting. In that case only the order is reapplied.
                            if (!rows.isInInternalSorting)
                            {
                                ResetList();
                                dataGrid._Refresh();
                            }
                            else
                            {
                                ResetSortedList();
                            }
                        }

                        if (properties.gridType == ElredorDataGridType.MergeCellGroupType ||
                            properties.gridType == ElredorDataGridType.TreeStyleGroupType)
                        {
                            rows.RefreshGroups();
                            ResetGridScrolls(true, false);
                            dataGrid._Refresh();
                        }
                    }
                    break;
                default:
                    break;
            }
            dataGrid.fromExternal = false;
            // Column widths are optimized once, at the first change event after rows exist. This
            // happens only when profiles are not saved or the editable profile is empty, and the
            // flag is cleared so it does not run again.
            if (properties.OptimzeAfterPopulate)
            {
                if (!dataGrid.SaveInProfile || dataGrid.profile.EditableProfile == string.Empty)
                {
                    if (this.rows.Count > 0)
                    {
                        properties.OptimzeAfterPopulate = false;
                        OptimizeAllColumns();
                    }
                }
            }
        }

        /// <summary>
        /// Applies a single-attribute change from the source. It skips the grid's own changes,
        /// changes made while a cell is being edited, non-expandable detail grids, and columns that
        /// are not in the grid. It refreshes the cell's edit mode and mandatory flag, marks the
        /// cell as not validated, and updates the editor's value if the editor is on that row.
        /// </summary>
        private void dataSource_ColumnChanged(object sender, ElredorColumnChangedEventArgs e)
        {            
            if (dataGrid.fromInternal ||
                dataGrid.onEditing ||
                (!dataGrid.IsExpandableDetails && this != dataGrid.masterGrid) ||
                !properties.columns.Contains(e.Column.Name, true))//attribute is disply
            {
                return;
            }

            dataGrid.fromExternal = true;
            ElredorDataRow drSource = (ElredorDataRow)dataSource[e.Index];
            if (drSource != null)
            {
                ElredorDataGridRow singlerow = null;
                ElredorDataGridColumn rc = null;
                ElredorAttributeInfo attributeInfo = null;
                singlerow = rows.relatedHash[(e.Index)];
                // As in ListChanged, the index lookup falls back to a search by data row when the
                // slot is empty or holds another row.
                if (singlerow == null || singlerow.rowSource != drSource)
                {
                    singlerow = rows.FindBoundedRow(drSource);
                }
                if (singlerow != null)
                {
                    rc = properties.columns[e.Column.Name];
                    if(rc != null && rc.elredorDataColumn != null)
                    {
                        ElredorDataGridCell cell = singlerow.cells[rc.index];
                        attributeInfo = rc.elredorDataColumn.GetAttributeInfo(drSource);
                        if (attributeInfo != null && properties.allowEdit)
                        {
                            cell.editMode = attributeInfo.Updatable ? ElredorDataGridEditMode.Editable : ElredorDataGridEditMode.ReadOnly;
                            cell.isMandatory = attributeInfo.Updatable && attributeInfo.Mandatory;
                        }
                        cell.validated = false;
                    }
                    if (editor != null && editor.Visible)
                    {
                        ElredorDataGridRow editRow = rows.GetRowAtVisibleIndex(editor.row);
                        if (editRow == singlerow)
                        {
                            // The editor's value is re-read from the cell whose display name
                            // matches the editor's data column.
                            editor._ValueWithPos = editRow.cells[editor._DataColumn.displayName].Value;
                        }
                    }

                    if (properties.gridType == ElredorDataGridType.MergeCellGroupType ||
                        properties.gridType == ElredorDataGridType.TreeStyleGroupType)
                    {
                        rows.RefreshGroups(true);
                    }
                }
                dataGrid._Refresh();
                dataGrid.fromExternal = false;
            }
        }
        #endregion

        #region reset databinding list change Rows
        /// <summary>
        /// Reorders the existing grid rows to match the current data-source order without
        /// re-creating them. If the first data row has no grid row, the map is out of step with the
        /// list, so a full ResetList is done instead. Data rows with no grid row are skipped, and
        /// an empty source leaves everything unchanged.
        /// </summary>
        internal void ResetSortedList()
        {
            int rowCunt = dataSource.Count;
            if (rowCunt > 0)
            {
                RowHashCollection relatedHash = rows.relatedHash;
                ElredorDataGridRow singlerow = relatedHash[dataSource[0]];
                if (singlerow == null) //for some cast, the list changed event will check failed, because the relation changed event will occur currently, so the related row not sync with databindinglist. we need to create rows from databinglist.
                {
                    ResetList();
                    dataGrid._Refresh();
                    return;
                }                
                BeginUpdate();
                 
                this.dataGrid.Cursor = Cursors.WaitCursor;
                // rows.init is off while the list is refilled and is set again before the tree is
                // rebuilt.
                rows.init = false;
                dataGrid.HideEditors(false); //_Rows_inner.Clear clears rows, editor collection hold values, control will unwanted show with values visible = false, problem duplicate rows with unwanted values are displayed.

                rows._Clear(); //NOTE: if u uses Clear then some how backup bookmarks will cleared too 
                relatedHash.indexs.Clear();

                for (int i = 0; i < rowCunt; i++)
                {
                    singlerow = relatedHash[dataSource[i]];
                    if (singlerow != null)
                    {
                        rows.Add(singlerow);
                        relatedHash.indexs.Add(singlerow);

                        // For tree grids (parentIndex > -1), each row is registered again as a
                        // possible parent so that BuildTree can find its children.
                        if (parentIndex > -1)
                        {
                            rows.treeParentRows.Add(singlerow);//other related parent prepared in rebinding
                        }
                    }
                }
                rows.init = true;
                this.BuildTree();
                this.dataGrid.Cursor = Cursors.Arrow;
                EndUpdate();
            }
        }
        /// <summary>
        /// Drops the grid's sorted-column marker if the source is no longer sorted, and rebuilds
        /// the rows. The current row is reset to 0, and the grid moves to the first row when any
        /// row is visible.
        /// </summary>
        internal void ResetList()
        {
            if (dataSource.SortProperty == null) { properties.Columns.sortedColumn = null; }

            RefreshRows();            
            currentRow = 0;
            if (rows.visibleRows.Count > 0)
            {
                dataGrid.MoveTo(0, 0, false, false, true, false);
            }
        }
        public void ClearSort()
        {
            if (this.dataSource != null)
            {
                this.dataSource.ClearSort();
            }
            if (properties != null)
            {
                properties.columns.sortedColumn = null;
            }
        }
        #endregion

        #region expand then collapse
        /// <summary>
        /// Stores the expanded nodes of a tree-style group grid or a tree grid. It does nothing
        /// while properties.onBackup is set. ResetExpandedNodes clears that flag after restoring.
        /// </summary>
        internal void BackupExpandedNodes()
        {
            if (!properties.onBackup)
            {
                if (properties.gridType == ElredorDataGridType.TreeStyleGroupType)
                {
                    rows.treeStyleGroup.BackupExpandedNodes(rows.treeStyleGroup.expandedNodesBackUp);
                }
                else if (properties.gridType == ElredorDataGridType.TreeType)
                {
                    treeNodes.BackupExpandedNodes(treeNodes.expandedNodesBackUp);
                }
            }
        }
        /// <summary>
        /// Restores the stored expanded nodes, then empties the backup and clears onBackup. When
        /// there are no rows, nothing is restored and the backup is kept for a later call.
        /// </summary>
        internal void ResetExpandedNodes()
        {
            if (rows.AllRowsCount > 0)
            {
                if (properties.gridType == ElredorDataGridType.TreeStyleGroupType)
                {
                    rows.treeStyleGroup.ResetExpandedNodes(rows.treeStyleGroup.expandedNodesBackUp);
                    rows.treeStyleGroup.expandedNodesBackUp.Clear();
                    properties.onBackup = false;
                }
                else if (properties.gridType == ElredorDataGridType.TreeType)
                {
                    treeNodes.ResetExpandedNodes(treeNodes.expandedNodesBackUp);
                    treeNodes.expandedNodesBackUp.Clear();
                    properties.onBackup = false;
                }
            }
        }
        #endregion

        #region position change
        /// <summary>
        /// Follows a current-position change made outside the grid. The grid row is found by
        /// position, or by the source's Current when the position slot is empty, and then by its
        /// visible index. Nothing happens for a position below zero or for a row that is not
        /// visible. Otherwise the current row is moved, with changing and changed events raised
        /// around MoveTo.
        /// </summary>
        private void dataSource_PositionChanged(object sender, EventArgs e)
        {            
            if (!dataGrid.fromInternal)
            {
                ElredorDataGridRow singlerow = null;
                if(dataSource.Position >-1)
                {
                    singlerow = rows.relatedHash[dataSource.Position];
                    if(singlerow == null) { singlerow = rows.FindBoundedRow(dataSource.Current); }
                }
                if (singlerow != null)
                {
                    ArrayList visRows = this.rows.visibleRows;
                    int rowCount = visRows.Count;
                    int defaultColumnCount = this.properties.defaultColumns.Count;

                    for (int i = 0; i < rowCount; i++)
                    {
                        if (singlerow == (ElredorDataGridRow)visRows[i])
                        {
                            this.currentRow = i;
                            // With nothing selected, the edit column becomes the first default
                            // column that has TabStop set. If none has it, colOnEdit is left
                            // unchanged.
                            if (dataGrid.Selection.Count == 0) 
                            {
                                for (int iColumn = 0; iColumn < defaultColumnCount; ++iColumn) {
                                    if (this.properties.defaultColumns[iColumn].TabStop) {
                                        dataGrid.colOnEdit = iColumn;
                                        break;
                                    }
                                }
                            }
                            if (dataGrid.delayedEvents._CurrentRowIndexChanging != null)
                            {
                                dataGrid.delayedEvents.OnCurrentRowIndexChanging(new ElredorSelectionChangeEventArgs(i, dataGrid.colOnEdit, singlerow, System.Windows.Forms.MouseButtons.None));
                            }

                            dataGrid.MoveTo(i, dataGrid.colOnEdit, false, false, true, false);

                            if (dataGrid.delayedEvents._CurrentRowIndexChanged != null)
                            {
                                dataGrid.delayedEvents.OnCurrentRowIndexChanged(new ElredorSelectionChangeEventArgs(i, dataGrid.colOnEdit, singlerow, System.Windows.Forms.MouseButtons.None));
                            }
                            break;                            
                        }                        
                    }
                }
            }
        }
        #endregion

        #region on validating and on added events call backs
        /// <summary>
        /// Validation cancels when Validate fails. isDirty mirrors that result: true after a failed
        /// validation and false after a successful one.
        /// </summary>
        internal void OnValidating(object sender, CancelEventArgs e)
        {
            e.Cancel = !Validate();
            this.isDirty = e.Cancel;
        }

        /// <summary>
        /// Row layout changed, so cached print pages are discarded and scroll ranges recomputed. In
        /// design mode the grid is also redrawn at once.
        /// </summary>
        internal void OnRowAdd(object sender, EventArgs e)
        {
            dataGrid.printing.DisposePages();
            ResetGridScrolls(true, false);
            if (dataGrid.GridDesignMode) { redrawBitmaps = true; dataGrid.Invalidate(false); }
        }
        internal void OnRowHeightChange(object sender, EventArgs e)
        {
            dataGrid.printing.DisposePages();
            ResetGridScrolls(true, false);
        }
        internal void OnRowVisibleChange(object sender, EventArgs e)
        {
            dataGrid.printing.DisposePages();
            ResetGridScrolls(true, false);
        }
        /// <summary>
        /// Expanding a node changes the row heights, so the row bitmap is blanked and both bitmaps
        /// and node heights are flagged for recalculation.
        /// </summary>
        internal void OnTreeNodeExpanded(object sender, EventArgs e)
        {            
            dataGrid.printing.DisposePages();
            ResetGridScrolls(true, false);

            gDisplayingRowsBmp.Clear(Color.Black);
            redrawBitmaps = true;
            recalcNodesHeight = true;
        }
        internal void OnColumnAdd(object sender, ElredorColumnAddEventArgs e)
        {
            dataGrid.printing.DisposePages();
            setColumnHeaderHeight = true;
        }
        /// <summary>
        /// Unless the grid is initializing or headers are hidden, header height is recomputed: for
        /// all columns when column is null, or for the given column at its start position. The
        /// horizontal scroll range is always refreshed.
        /// </summary>
        internal void OnColumnsLengthChange(ElredorDataGridColumn column)
        {           
            if(!dataGrid.beginInit && dataGrid.columnHeaders)
            {               
                if (column == null) { InitHeaderHeight(); }
                else { SetColumnHeight(column, column.startPos); }
            }
            if (showHScroll) { SetHScrollVisible(); }
            hScroll.SetMaximumValue();
            hScroll.Refresh();
            dataGrid.printing.DisposePages();
        }

        internal void OnDisplayingColumnAdd(object sender, ElredorColumnAddEventArgs e)
        {
            dataGrid.printing.DisposePages();
            SetTotalWidth();
            if (showHScroll) { SetHScrollVisible(); }
            hScroll.SetMaximumValue();
            if (dataGrid.GridDesignMode) { redrawBitmaps = true; dataGrid.Invalidate(false); }
        }
        #endregion

        #region scroll available bounds when bounds changed
        /// <summary>
        /// onHScroll is true only while the mouse is over the horizontal scroll bar.
        /// </summary>
        private void hScroll_MouseEnter(object sender, EventArgs e)
        {
            dataGrid.onHScroll = true;
        }
        private void hScroll_MouseLeave(object sender, EventArgs e)
        {
            dataGrid.onHScroll = false;
        }
        /// <summary>
        /// The reset runs on the master grid, so every expanded detail in the tree re-lays its
        /// scroll bars. Bars of details that are not visible are then hidden.
        /// </summary>
        private void hScroll_ValueChanged(object sender, EventArgs e)
        {
            this.redrawBitmaps = true;
            this.dataGrid.masterGrid.ResetDetailScrolls();
            dataGrid.Invalidate(false);
            dataGrid.masterGrid.ResetDetailScrollsInvisible();
        }
        private void SetTopPosition()
        {
            rowTopIndex = vScroll.Value;
        }
        /// <summary>
        /// Hides the scroll bars of each expanded row's selected detail, flags them to be reset and
        /// repositioned, and recurses into nested details. Because every level then flags
        /// dataGrid.masterGrid, the top grid recomputes its maximums and row heights.
        /// </summary>
        private void ResetDetailScrolls()
        {
            ElredorDataGridRow rcExpandedDetail = null;
            for (int i = 0; i < expandedDetails.Count; i++)
            {
                rcExpandedDetail = (ElredorDataGridRow)expandedDetails[i];
                if (rcExpandedDetail.SelectedDetail != null)
                {
                    rcExpandedDetail.SelectedDetail.vScroll.Visible = false;
                    rcExpandedDetail.SelectedDetail.hScroll.Visible = false;

                    rcExpandedDetail.SelectedDetail.bBothScrollReset = true;
                    rcExpandedDetail.SelectedDetail.bBothScrollRepos = true;
                    rcExpandedDetail.SelectedDetail.ResetDetailScrolls();
                }
            }
            dataGrid.masterGrid.bBothScrollResetMax = true;
            dataGrid.masterGrid.bBothScrollReset = true;
            dataGrid.masterGrid.calcTopVisibleRowsHeight = true;
        }
        /// <summary>
        /// Hides the scroll bars of expanded details that are not in visibleDetails, which
        /// Paint_Init clears at the start of each paint. Every detail is flagged for repositioning,
        /// and the method recurses into nested details.
        /// </summary>
        internal void ResetDetailScrollsInvisible()
        {
            ElredorDataGridRow rcExpandedDetail = null;
            for (int i = 0; i < expandedDetails.Count; i++)
            {
                rcExpandedDetail = (ElredorDataGridRow)expandedDetails[i];
                if (!visibleDetails.Contains(rcExpandedDetail))
                {
                    rcExpandedDetail.SelectedDetail.vScroll.Visible = false;
                    rcExpandedDetail.SelectedDetail.hScroll.Visible = false;
                }
                rcExpandedDetail.SelectedDetail.bBothScrollRepos = true;
                rcExpandedDetail.SelectedDetail.ResetDetailScrollsInvisible();
            }
        }
        /// <summary>
        /// rowTopIndex is updated first so the repaint starts from the new top row. Editors are
        /// repositioned after the repaint, and details that are not visible are hidden last.
        /// </summary>
        private void vScroll_ValueChanged(object sender, EventArgs e)
        {
            SetTopPosition();
            dataGrid.masterGrid.ResetDetailScrolls();
            dataGrid._Refresh();
            dataGrid.ResetEditors();
            dataGrid.masterGrid.ResetDetailScrollsInvisible();            
        }
        #endregion

        #region paint events        
        /// <summary>
        /// Caption and column-caption heights are computed only when their flags are set, and the
        /// flags are then cleared so later paints skip the work. When column headers are off, only
        /// the client height is recomputed.
        /// </summary>
        internal void Paint_Init_Caption_ColumnsCaption()
        {
            if (dataGrid.captionMode != ElredorDataGridCaptionMode.None
                 && setGridCaptionHeight)
            {
                InitGridCaptionHeight();
                setGridCaptionHeight = false;                
            }
            if (properties.showColumnsCaption && setColumnCaptionHeaderHeight)
            {
                if (dataGrid.columnHeaders)
                {
                    InitColumnCaptionHeight();
                }
                else { SetClientHeight(); }
                setColumnCaptionHeaderHeight = false;
            }
        }
        /// <summary>
        /// True while the left mouse button drags a column resize or a column move. A resize needs
        /// its dash-line background and an end position, and does not count in design mode. A move
        /// needs its background and a column index. Snapshots never count.
        /// </summary>
        private bool IsOnBMP()
        {
            return !(dataGrid.printing.onSnapShot) && dataGrid.mouseLeftDown &&
               ((dashLineBackGround != null && !(dataGrid.GridDesignMode) && resizeEndPos > -1) || (reposBackGround != null && properties.colRepos > -1));
        }

        /// <summary>
        /// Computes the top of the row area. Column-caption height is added unless a resize or move
        /// is being drawn from a bitmap, and during an on-screen shot only for the master grid.
        /// Caption height is added when a caption is shown. For example, bounds.Y 0, a 20-pixel
        /// column caption and an 18-pixel caption give 38.
        /// </summary>
        private void Paint_Init(ElredorRTLGraphics g)
        {
            columnTopPos = bounds.Y;
            // visibleDetails is cleared on every paint, so ResetDetailScrollsInvisible compares
            // against the details in the latest paint.
            visibleDetails.Clear();

            if (dataGrid.columnHeaders && !IsOnBMP())
            {
                if (!(bounds.onScreenShot) || dataGrid.masterGrid == this)
                {
                    columnTopPos += dataGrid.GetColumnsCaptionHeight();
                }
            }

            if (dataGrid.captionMode != ElredorDataGridCaptionMode.None)
            {
                columnTopPos += dataGrid.captionHeight;
            }

            g.ResetTransform();
            // The translation puts the origin at the row area's top-left corner, so later drawing
            // can use coordinates relative to that area.
            g.TranslateTransform(bounds.X, columnTopPos, System.Drawing.Drawing2D.MatrixOrder.Append); // for horizontal scroll bar

            // Bitmaps are created lazily on the first paint that is not a snapshot.
            if (!(dataGrid.printing.onSnapShot) && gDisplayingColsBmp == null) { InitBitmaps(); }
        }
        #endregion
    }    
}
