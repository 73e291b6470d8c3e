/*
 * Finishes mouse gestures on the grid, inserts new rows, places cell editors and recomputes
 * several layout values for one grid component, which may be the master grid or a nested detail
 * grid. OnGridMouseUp completes a drag-fill or block move, handles the detail zoom button or the
 * add-new action, and then fires the events that were queued during the gesture. Every new row
 * enters through the index-based InsertNewRow, which picks a grid-type helper to prefill key,
 * parent or grouped values; each helper ends in the collection-level InsertNewRow overload, which
 * adds the row and raises RowAdded. SetCurrentItem can store a current-row change in
 * currentRowIndexChangeEventArgs, and TryManagerPosition applies it later through
 * ManagerPositionChange. The tree-style detail methods keep expandedDetails in step with each
 * row's detailExpanded flag and pass scrollbar changes down to nested details.
 */
namespace Weltador.Elredor.Windows.Forms.DataGrid
{
  using System;
  using System.Collections;
  using System.ComponentModel;
  using System.Drawing;
  using System.Data;
  using System.Windows.Forms;
  using System.Resources;
  using Weltador.Elredor.Data;
  using Weltador.Elredor.Windows.Forms.CommonControls;
  using Weltador.Elredor.Core;

  public partial class ElredorDataGridComponent : IDisposable
  {

    #region automatical scroll update         
    /// <summary>
    /// Adds this grid's scrollbars to the host control, or hides and removes them, then repeats the
    /// same call on the selected detail of every row in expandedDetails, so the whole nested detail
    /// tree ends up in one state. The Contains checks prevent adding a scrollbar twice or removing
    /// one that is not attached.
    /// </summary>
    internal void TreeStyleDetailResetScrolls(bool add)
    {
      if (add)
      {
        if (!dataGrid.Controls.Contains(vScroll)) dataGrid.Controls.Add(vScroll);
        if (!dataGrid.Controls.Contains(hScroll)) dataGrid.Controls.Add(hScroll);
      }
      else
      {
        vScroll.Visible = false;
        hScroll.Visible = false;
        if (dataGrid.Controls.Contains(vScroll)) dataGrid.Controls.Remove(vScroll);
        if (dataGrid.Controls.Contains(hScroll)) dataGrid.Controls.Remove(hScroll);
       }
      ElredorDataGridRow row = null;
      for (int i = 0; i < expandedDetails.Count; i++)
      {
        row = (ElredorDataGridRow)expandedDetails[i];
        if (row.SelectedDetail != null) row.SelectedDetail.TreeStyleDetailResetScrolls(add);
      }
    }
    /// <summary>
    /// Keeps expandedDetails matching row.detailExpanded, but only for rows that have a selected
    /// detail; rows without one are neither added nor removed. A collapsed row is removed if
    /// present, and an expanded row is added once, so the list holds no duplicates.
    /// </summary>
    internal void TreeStyleDetailUpdateInArr(ElredorDataGridRow row)
    {
      if (row.SelectedDetail != null)
      {
        bool contains = expandedDetails.Contains(row); 
        if (!row.detailExpanded) 
        {
          if (contains) 
            expandedDetails.Remove(row);
          return; 
        }
        if (row.detailExpanded && !contains) 
          expandedDetails.Add(row);
      }
    }

    /// <summary>
    /// Reacts to a row whose detailExpanded flag has already been set. On expand it selects the
    /// first detail column when details must always be selected (this needs at least one detail
    /// column), or resizes an existing detail, or reserves room for only the detail bar. On
    /// collapse it either removes the detail grid, which skips the scroll reset, or shrinks the
    /// parent height by the row's detail height.
    /// </summary>
    private void TreeStyleDetailExpand(ElredorDataGridRow row) 
    { 
      bool reset = true; 
      if (row.detailExpanded) 
      {
        if (dataGrid.detailsAlwaysSelected && row.SelectedDetail == null)
        {
          SelectMasterDetail((ElredorDataGridColumn)properties.columns.detailColumns[0], row);
        }
        else if (row.SelectedDetail != null)
        {
          row.SelectedDetail.ResetParentDetailHeight(row.detailHeight);            
          row.SelectedDetail.ResetDetailWidth(bounds.Width);
        } 
        else if (!dataGrid.detailsAlwaysSelected)
        {
          // Leaves room for just the detail bar plus a margin above and below; for example, a bar
          // height of 20 with a margin of 3 gives 26.
          row.detailHeight = (short)(DetailBarHeight + iDetailToolTopMargin * 2);
        }
      } 
      else
      {
        if (!dataGrid.detailsAlwaysSelected)
        {
          RemoveSelectedGrid(row);
          reset = false;
        }
        else
        {
          row.SelectedDetail.ResetParentDetailHeight((short)(-row.detailHeight));
        }
      } 
      if (reset)
        dataGrid.masterGrid.ResetDetailScrolls();

      // Set in every branch, including the collapse path that skips the master scroll reset.
      this.bBothScrollResetMax = true; 
    }
    #endregion

    /// <summary>
    /// Rebuilds the detail context menu when asked to, or when its item count no longer matches the
    /// number of detail columns. The old items are disposed before the rebuild. Each new item
    /// carries its own detail binding list in tag, tied to the master data source and the column's
    /// attribute name, and clicks go to menuDetail_ClickEx on the host grid.
    /// </summary>
    internal void SetContextMenuDetails(bool reset)
    {
      reset = reset || contextMenuDetail.Items.Count != properties.columns.detailColumns.Count;
      if (reset)
      {
        ElredorMenuItemEx menuItem = null;
        ElredorDataGridColumn col = null;
        ElredorDetailBindingList flbDetails = null;
        ToolStripDisposeUtil.ClearAndDisposeItems(contextMenuDetail.Items);
        for (int i = 0; i < properties.columns.detailColumns.Count; i++)
        {
          col = (ElredorDataGridColumn)properties.columns.detailColumns[i];
          menuItem = new ElredorMenuItemEx();
          menuItem.Text = col.Text;
          menuItem.attributeName = col.attributeName;
          flbDetails = new ElredorDetailBindingList();
          flbDetails.ContainerControl = dataGrid; // for dirty
          flbDetails.DetailAttributeName = col.attributeName;
          flbDetails.MasterBindingList = dataSource;
          menuItem.tag = flbDetails;
          menuItem.Click += dataGrid.menuDetail_ClickEx;
          contextMenuDetail.Items.Add(menuItem);
        }
      }
    }     

    /// <summary>
    /// Completes the gesture started on mouse down. The method runs in stages: drag result, editor
    /// hiding, the common click path, the zoom or add-new corner action, a refresh, a state reset,
    /// and then the queued client events in a fixed order. Y is passed by reference to
    /// MouseUp_Init, so every later use, including the zoom hit test and the MouseUp arguments,
    /// sees the adjusted value.
    /// </summary>
    internal void OnGridMouseUp(object sender, MouseEventArgs e)
    {
      // Ignores a mouse up that has no matching mouse down on this grid.
      if (!dataGrid.isMouseDown) return;
      int			 Y = e.Y;
      ElredorDataGridColumn col = null;
      ElredorDataGridType gridType = this.properties.gridType;
      //calculatoin
      if (!MouseUp_Init(sender, e.X, ref Y)) return;
      
      // A moving-rectangle gesture only takes effect if the pointer moved from the recorded
      // mouse-down point, compared against the adjusted Y. A cursorPosMouseDown of 0 leads to
      // DragAndFill, and a positive value leads to a mass move.
      if (dataGrid.selection.startsMovingRect)
      {
      if (mouseDownPoint.X != e.X || mouseDownPoint.Y != Y)
      {
        if (dataGrid.selection.cursorPosMouseDown == 0)
        {
          ElredorDataGridSelectionBase gr = dataGrid.selection.SelectedGroup;
          // The source range is inclusive; a group with rowTop 2 and rowCount 3 gives source rows
          // 2 to 4, and columns are computed the same way.
          dataGrid.selection.dropSourceRow1 = gr.rowTop;          
          dataGrid.selection.dropSourceRow2 = dataGrid.selection.dropSourceRow1 + gr.rowCount - 1;
          dataGrid.selection.dropSourceCol1 = gr.colLeft;
          dataGrid.selection.dropSourceCol2 = dataGrid.selection.dropSourceCol1 + gr.colCount - 1;

          properties.defaultColumns.ClearTopBottomRanges();
          BeginUpdate();
          DragAndFill();
          EndUpdate();
        }
        else if (dataGrid.selection.cursorPosMouseDown > 0)
        {
          properties.defaultColumns.ClearTopBottomRanges();
          BeginUpdate();
          // Clears the target range and the list of pending value writes; the code after the
          // switch reads whatever the chosen helper leaves in these fields.
          iStartRow = -1;
          iStartCol = -1;
          iDropColCount = -1;
          iDropRowCount = -1;
          resetSelection = true;

			    sourceArr.Clear();
			  
          switch (dataGrid.selection.SelectionType)
          {
            case ElredorDataGridSelection.SelectionMode.Cell : 
              MouseUp_MassUpdatingDragAndMoveCell();
              break;
            case ElredorDataGridSelection.SelectionMode.Column : 
              MouseUp_MassUpdatingDragAndMoveColumn();
              break;
            case ElredorDataGridSelection.SelectionMode.Row : 
              MouseUp_MassUpdatingDragAndMoveRow();
              break;
          }
          
          // Values are written only after the helper has collected every resource, all inside the
          // same BeginUpdate/EndUpdate pair.
          for(int i = 0; i < sourceArr.Count; i++)
            ((ElredorDataGridComponent.MassUpdatingResource)sourceArr[i]).SetValues();
          
          if (resetSelection) 
          this.dataGrid.selection.Select(iStartRow, iStartCol, iDropRowCount, iDropColCount);
          
          dataGrid.massUpdateDropDown.Visible = false;
          EndUpdate();
        }
      }
      }
      // The drag state is cleared whether or not a drag happened, so the next mouse down starts
      // fresh.
      dataGrid.selection.startsMovingRect = false;
      dataGrid.selection.movingRectColsOffset = -1;
      dataGrid.selection.movingRectRowsOffset = -1;
      dataGrid.selection.cursorPosMouseDown = -1;
      // another left mouse button case
      if ((editor != null && dataGrid.selection.Count > 1) &&
          !(dataGrid.IsRowsSelection() && dataGrid.selection.rows.Count <= 1) && (
          (gridType == ElredorDataGridType.MergeCellGroupType &&
          dataGrid.colOnEdit > properties.groupedColumns.Count - 1) ||
          gridType != ElredorDataGridType.MergeCellGroupType))
      {
        // Hides the editor when more than one cell is selected, except for a selection of at most
        // one whole row. In merge-cell grids this applies only when the edited column lies past
        // the grouped columns; with two grouped columns, colOnEdit must be 2 or more.
        dataGrid.HideEditors(false);
      }
    

      // initDetailMode is a one-shot flag. Consuming it ends the handler early, so no refresh
      // happens and no queued events fire on this mouse up.
      if (dataGrid.initDetailMode)
      {
        dataGrid.initDetailMode = false;
        return;
      }

      if (MouseUp_Continue(e)) //common case
      {
        MouseUp_ContinueEx(e);
        // Works only when the edited row index falls inside the row collection.
        if(dataGrid.rowOnEdit > -1 && dataGrid.rowOnEdit < rows.Count)
        {
          ElredorDataGridRow row = null;
          if(gridType == ElredorDataGridType.TreeStyleGroupType || gridType == ElredorDataGridType.TreeType)
          {
            // In tree grids the node at the edited visible index gets its index refreshed to that
            // position.
            ElredorDataGridNode node = (ElredorDataGridNode)this.expandedNodes[dataGrid.rowOnEdit];
            row = node.dataRow;
            node.index = dataGrid.rowOnEdit;
          }

          if (dataGrid.rowOnEdit > -1)
          {
            // The visible index can map to no data row, so the index update is guarded by a null
            // check.
            row = rows.GetRowAtVisibleIndex(dataGrid.rowOnEdit);
            if (row != null) row.index = dataGrid.rowOnEdit;
          }

          if(dataGrid.colOnEdit > -1 && dataGrid.colOnEdit < properties.defaultColumns.Count)
          {
            col = properties.defaultColumns[dataGrid.colOnEdit];
            if(dataGrid.rowOnEdit > -1)
            {
              // A URL detail view editor triggers SetAutoBind only when the grid allows editing or
              // the row is an editable new row.
              if (properties.allowEdit || (row != null && row.IsEditableNewRow()))
              {
                if(col.Editor.editorType == ElredorDataGridEditorType.UrlDetailView) this.dataGrid.SetAutoBind();
              }
            }
          }
          if (isInDropDownButton) dataGrid.ShowDropDown();
        }

        // Applies a finished column resize in auto-fill mode by passing the width change to
        // ResetOtherAnchors, which spreads it over the other columns. For example, start 100, end
        // 80 and bounds.X 10 give a change of -10. Both positions are then reset to -1 so the
        // change is not applied again.
        if (properties.autoFillColumns && properties.defaultColumns.Count > 0 && resizeEndPos > -1)
        {
          col = properties.defaultColumns[colResize];
          properties.defaultColumns.ResetOtherAnchors(null, col, resizeEndPos + bounds.X - resizeStartPos);
          resizeEndPos = -1;
          resizeStartPos = -1;
          refreshGrid = true;
        }
      }

      // A left-button release at mouse-move position row 1, column 1 runs either the detail zoom
      // toggle or the add-new action, and always forces a full refresh.
      if (e.Button == MouseButtons.Left && dataGrid.rowMouseMove == 1 && dataGrid.colMouseMove == 1)
      {
        // The zoom button rectangle is tested against Y minus the column caption height.
        int nCaptionHeight=dataGrid.GetColumnsCaptionHeight();
        int iY = Y - nCaptionHeight;
        if (!rDetailZoomButton.IsEmpty && rDetailZoomButton.Contains(e.X, iY))
        {
          // Zooms this detail in. Any other zoomed detail first gets its client rectangle back and
          // its saved rectangle cleared. This grid then saves its own bounds in realDetailRect,
          // takes the master's client area, and the master scrollbars are hidden.
          if (dataGrid.zoomedDetailGrid == null || dataGrid.zoomedDetailGrid != this)
          {
            if (dataGrid.zoomedDetailGrid != null)
            {
              dataGrid.zoomedDetailGrid._ClientRectangle = dataGrid.zoomedDetailGrid.bounds.realDetailRect;
              dataGrid.zoomedDetailGrid.bounds.realDetailRect = Rectangle.Empty;
            }

            dataGrid.zoomedDetailGrid = this;

            bounds.realDetailRect = bounds.Rect;   
            _ClientRectangle = dataGrid.masterGrid._ClientRectangle;
            
            dataGrid.masterGrid.ResetDetailScrolls();

            dataGrid.masterGrid.vScroll.Visible = false;
            dataGrid.masterGrid.hScroll.Visible = false;

            ResetAnchors();
          }
          else if(dataGrid.zoomedDetailGrid != null)
          {
            // Zooms back out: the saved bounds are restored and detail widths recomputed from the
            // master width. The saved rectangle is cleared only after ResetAnchors has run.
            bounds.Rect = bounds.realDetailRect;

            dataGrid.masterGrid.ResetDetailsWidth(dataGrid.masterGrid, dataGrid.masterGrid.bounds.Width);
            ClientRectangleRefresh();
            
            dataGrid.zoomedDetailGrid = null;
            dataGrid.masterGrid.ResetDetailScrolls();
            ResetAnchors();
            bounds.realDetailRect = Rectangle.Empty;
          }
        }
        else
        {
          // Add-new: a BeforeRowAdded handler can cancel. Otherwise the row goes after the last
          // selected row or, with no row selection, after rowOnEdit. Without add-new permission,
          // every row is selected instead.
          if (properties.allowAddNew)
          {
            System.ComponentModel.CancelEventArgs args = new System.ComponentModel.CancelEventArgs(false);

            // The arguments start out not cancelled, so with no handler attached the row is always
            // inserted.
            if (dataGrid.delayedEvents._BeforeRowAdded != null) dataGrid.delayedEvents.OnBeforeRowAdded(args); 
            if (!args.Cancel)
            {
              BeginUpdate();
              ElredorDataGridSelection sel = dataGrid.selection;
              if (sel != null && sel.rows.Count > 0)
                InsertNewRow(sel.rows[sel.rows.Count-1].index, true);
              else
                InsertNewRow(dataGrid.rowOnEdit, true);

              if (editor != null && editor.Visible) editor.Focus();
              EndUpdate();
            }
          }
          else
            dataGrid.selection.Select(0,-1,Rows.Count,-1);
        }
        refreshGrid = true;
      }
      
      // Any pending dirty dropdown cell shows its dialog before the grid repaints.
      if (onDirtyDropDownCell != null) onDirtyDropDownCell.ShowDirtyItemsDialog();
      
      // refreshGrid may have been set by the resize or corner branches; otherwise only a
      // left-button release triggers a repaint.
      if (refreshGrid)
        dataGrid._Refresh();
      else if (e.Button == MouseButtons.Left)
        dataGrid.Invalidate();

      // Clears column reorder and resize tracking and restores the normal cursor, whatever
      // happened above.
      columnRepositionStarted = false;
      properties.colDropIndex = -1;
      properties.xColReorderPos = -1;
      dataGrid.prevPointResize = -1;
      dataGrid.Cursor = dataGrid.cursor;
      reposBackGround = null;
      dashLineBackGround = null;
      mouseDownSelect = Point.Empty;
      
      //delayed mouse_up events fire to clients!!!
      if (dataGrid.delayedEvents._RowClick != null &&
          dataGrid.rowOnEdit > -1 && 
          dataGrid.colOnEdit < 0) 
          dataGrid.delayedEvents.OnRowClick(new ElredorRowDataEventArgs(md_row));
      
      // The row and column passed to MouseUp are relative to the bitmap start positions;
      // rowMouseMove 5 with rowStartPosInBmp 2 reports row 3.
      if(dataGrid.delayedEvents._MouseUp != null)
      {
        ElredorMouseEventArgs args = new ElredorMouseEventArgs(e.Button, e.Clicks, e.X, Y, e.Delta);
        args.row = dataGrid.rowMouseMove - dataGrid.rowStartPosInBmp;
        args.column = dataGrid.colMouseMove - dataGrid.colStartPosInBmp;
        dataGrid.delayedEvents.OnMouseUp(args);
      }

      // A deferred manager position change is applied before the queued selection events fire.
      // Each queued argument object is raised once and then cleared.
      TryManagerPosition();
      if (selectionChangeEventArgs != null)
      {
        dataGrid.delayedEvents.OnSelectionChanged(selectionChangeEventArgs);
        selectionChangeEventArgs = null;
      }
      if (selectedRowIndexChangeEventArgs != null)
      {
        dataGrid.delayedEvents.OnSelectedRowIndexChanged(selectedRowIndexChangeEventArgs);
        selectedRowIndexChangeEventArgs = null;
      }
      if (selectedColumnIndexChangeEventArgs != null)
      {
        dataGrid.delayedEvents.OnSelectedColumnIndexChanged(selectedColumnIndexChangeEventArgs);
        selectedColumnIndexChangeEventArgs = null;
      }
      if (clickUrlEventArgs != null)
      {
        dataGrid.delayedEvents.OnClickUrl(clickUrlEventArgs);
        clickUrlEventArgs = null;
      }

      // context menu detail show
      if (e.Button == MouseButtons.Left && contextMenuDetail.point != Point.Empty)
      { 
        // A detail menu point recorded during the gesture opens the detail context menu there, and
        // the point is then cleared so the menu opens only once.
        dataGrid.onDetailDropDownButton = false;
        dataGrid.ShowContextMenuInternal(contextMenuDetail, contextMenuDetail.point);
        contextMenuDetail.point = Point.Empty;
      }
    }

    /// <summary>
    /// Runs defaultColumns.ResetAnchors while this component is dataGrid.currentGrid, then puts
    /// back the grid that was current before.
    /// </summary>
    internal void ResetAnchors()
    {
      ElredorDataGridComponent tmpGrid = dataGrid.currentGrid;
      dataGrid.currentGrid = this;

      properties.defaultColumns.ResetAnchors();

      dataGrid.currentGrid = tmpGrid;
    }

    /// <summary>
    /// Inserts several rows inside one update pair, with no refresh per row. A count of zero or
    /// less does nothing. Each call gets the same index, so in non-tree grids every new row lands
    /// directly after rowIndex, ahead of the rows added before it.
    /// </summary>
    internal void InsertNewRows(int rowIndex, int rowCount)
    {
      if (rowCount > 0)
      {
        BeginUpdate();
        for (int i = 0; i < rowCount; i++) InsertNewRow(rowIndex, false);
        EndUpdate();
      }
    }
    /// <summary>
    /// Normalizes the index for non-tree grids, builds the new row, hands it to the grid-type
    /// helper, then moves to it and marks mandatory cells. The returned row is the one created
    /// here, even if a helper did not add it.
    /// </summary>
    internal ElredorDataGridRow InsertNewRow(int rowIndex, bool refresh)
    {
      int count;
      // A negative index becomes 0 when no row is being edited. It becomes the visible count,
      // which means append, for -2 or when the mouse went down below the header. A non-negative
      // index means insert after that row, clamped to the count: 4 with 5 visible rows gives 5,
      // and 9 gives 5 as well.
      if (properties.gridType != ElredorDataGridType.TreeType)
      {
        count = rows.VisibleRowCount();
        if (rowIndex < 0)
        {
          if (dataGrid.rowOnEdit == -1) rowIndex = 0;
          else if (rowIndex == -2 || properties.headerHeight < dataGrid.mouseDownY)
            rowIndex = count;
        }
        else
        {
          rowIndex++;
          if (rowIndex > count) rowIndex = count;
        }
      }


      ElredorDataGridRow oNewRow = new ElredorDataGridRow(rows, true);
      // During batch inserts (refresh false) the row is flagged as already added.
      oNewRow.allreadyAdded = !refresh;
      switch (properties.gridType)
      {
        case ElredorDataGridType.TreeType : 
          InsertNewRow_TreeType(rowIndex, oNewRow, refresh);
          break;
        case ElredorDataGridType.MergeCellGroupType :
        case ElredorDataGridType.TreeStyleGroupType : 
          InsertNewRow_GroupType(oNewRow, refresh);
          break;
        case ElredorDataGridType.Normal :
        case ElredorDataGridType.ListView :
          InsertNewRow(oNewRow, rowIndex, refresh);
          break;
      }

      // If the new row is visible, the grid moves to it and the editor is marked as having started
      // navigation and changes.
      int visIndex = rows.GetVisibleIndex(oNewRow);
      if (visIndex > -1)
      {
        dataGrid.MoveTo(visIndex, int.MinValue, true, true, true, true);
        editor.isNavigationStarted = true;
        editor.isChangeStarted = true;
        dataGrid.setEditorFocus = false;
      }

      // For an unbound new row, a temporary data row is created from the data source only to read
      // each bound column's attribute info. A cell is marked mandatory when the attribute is both
      // updatable and mandatory. The temporary row is removed again if the data source holds it,
      // and fromInternal stays set for the whole step.
      if (oNewRow.rowSource == null && dataSource != null)
      {
        dataGrid.fromInternal = true;
        ElredorDataRow row = dataSource.AllColumns.CreateRow();
        ElredorAttributeInfo inf = null;
        ElredorDataGridColumn col = null;
        ElredorDataGridCell cell = null;
        for (int i = 0; i<properties.columns.Count; i++)
        {
          col = properties.columns[i];
          cell = oNewRow.cells[i];
          if (col.bound && properties.allowEdit && col.elredorDataColumn != null && row != null)
          {
            inf = col.elredorDataColumn.GetAttributeInfo(row);
            if (inf != null) cell.isMandatory = inf.Updatable && inf.Mandatory;
          }
        }
        if (dataSource.Contains(row)) dataSource.Remove(row);
        dataGrid.fromInternal = false; 
      }

      if (refresh) dataGrid._Refresh();
      return oNewRow;
    }
    /// <summary>
    /// Nothing is inserted when no key column exists. A negative index inserts a root node at
    /// position 0 with the key column's default as the base key. Otherwise the row becomes the
    /// first child of the node at rowIndex, and its parent cell gets that node's key.
    /// </summary>
    private void InsertNewRow_TreeType(int rowIndex, ElredorDataGridRow oNewRow, bool refresh)
    {
      object baseKey = null;
      if(keyIndex < 0) return;

      if (rowIndex < 0)
      {
        treeNodes.rowAdded = true;
        treeNodes.Insert(new ElredorDataGridNode("New Node", false), oNewRow, 0);
        baseKey = oNewRow.cells[keyIndex].column.DefaultValue();
      }
      else
      {
        ElredorDataGridNode startNode = GetTreeNode(rowIndex);
        startNode.nodes.rowAdded = true;
        startNode.nodes.Insert(new ElredorDataGridNode("New Node", false), oNewRow, 0);
        baseKey = startNode.dataRow.cells[keyIndex].Value;
        oNewRow.cells[parentIndex]._UnboundValue = baseKey;
      }

      // The new key depends on the key type. A string gets base, dash and counter, so base "A"
      // with nodeNo 7 gives "A-7". Integer types get the counter alone, DateTime gets the current
      // time, and any other type keeps its value. The counter advances only in the first two
      // cases.
      switch (oNewRow.cells[keyIndex].DataType)
      {
        case TypeCode.String :
          oNewRow.cells[keyIndex]._UnboundValue = baseKey + "-" + (nodeNo++);
          break;
        case TypeCode.Int16: case TypeCode.UInt16: 
        case TypeCode.Int32: case TypeCode.UInt32:
        case TypeCode.Int64: case TypeCode.UInt64:
          oNewRow.cells[keyIndex]._UnboundValue = nodeNo++;
          break;
        case TypeCode.DateTime :
          oNewRow.cells[keyIndex]._UnboundValue = DateTime.Now;
          break;
      }

      InsertNewRow(oNewRow, -1, refresh);
    }

    /// <summary>
    /// Prefills grouped columns so the new row lands in the current group. If the edited visible
    /// index is a group node rather than a data row, the keys from that node up to the root are
    /// collected root first; a node "B" under "A" gives ["A","B"], assigned to the grouped columns
    /// by position as strings. If neither a row nor a node is found, nothing is inserted.
    /// </summary>
    private void InsertNewRow_GroupType(ElredorDataGridRow oNewRow, bool refresh)
    {
      if (dataGrid.rowOnEdit > -1)
      {
        ElredorDataGridRow row = rows.GetRowAtVisibleIndex(dataGrid.rowOnEdit);
        ElredorDataGridNode node = null;
        if (row == null)
        {
          ArrayList arr = new ArrayList();
          if (dataGrid.rowOnEdit > -1) node = GetTreeNode(dataGrid.rowOnEdit);
          
          if (node != null)
          {
            arr.Add(node.key);
            node = node.parent;
            while (node != null)
            {
              arr.Insert(0, node.key);
              node = node.parent;
            }
            // arr often must have as much columns as groupedColumns
            for(int i = 0;i < arr.Count; i++)
              oNewRow.cells[properties.groupedColumns[i].index]._UnboundValue = arr[i].ToString();

            InsertNewRow(oNewRow, -1, refresh);
            return;
          }
        }
        else
        {
          ElredorDataGridColumn col = null;
          // For a data row, each grouped column's value is copied from that row.
          for(int i = 0;i < properties.groupedColumns.Count; i++)
          {
            col = properties.groupedColumns[i];
            oNewRow.cells[col.index]._UnboundValue = col.GetCellValue(row);
          }
          InsertNewRow(oNewRow, -1, refresh);
        }
      }
      else
        InsertNewRow(oNewRow, -1, refresh);
    }

    /// <summary>
    /// Adds the row at the end for index -1, otherwise inserts it at the index. It then raises
    /// RowAdded with that same index, so appended rows report -1.
    /// </summary>
    internal void InsertNewRow(ElredorDataGridRow newrow, int rowIndex, bool refresh)
    {
      if (rowIndex == -1) 
        rows.Add(newrow);
      else
        rows.Insert(rowIndex, newrow);

      dataGrid.newRowDirty = false;

      // While rows.endUpdate is set, the bitmaps are marked for redraw and editors are hidden;
      // with refresh, the row bitmap is also cleared to black.
      if(rows.endUpdate)
      {
        redrawBitmaps = true;
        dataGrid.HideEditors(false);

        if (refresh) gDisplayingRowsBmp.Clear(Color.Black);
      }

      if (dataGrid.delayedEvents._RowAdded != null)
        dataGrid.delayedEvents.OnRowAdded(new ElredorRowAddEventArgs(newrow, rowIndex));

      // Every cell of the new row starts out unvalidated.
      for(int i = 0; i < newrow.cells.Count; i++)
        newrow.cells[i].validated = false;

      dataGrid.topEmptyNewRow = null;

      // Ends an update on the master grid that is still open, so the master rows are not left
      // mid-update after the insert.
      if (!dataGrid.masterGrid.rows.endUpdate) dataGrid.masterGrid.EndUpdate();
    }

    /// <summary>
    /// Shows and positions the editor only when its row and column lie inside the visible index
    /// range. Otherwise, if hiding is allowed, the control is moved above the top edge by its
    /// height plus 2, which keeps it out of view without changing its Visible state. A fixed-width
    /// editor gives focus to the grid instead of itself.
    /// </summary>
    internal void ResetEditorPosition(ElredorDataGridEditor editor, bool focus, bool canBeHide)
    {
      if (editor == null) return;
      
      if (editor.row >= rowTopIndex && editor.row <= rowBottomIndex && editor.column >= columnLeftIndex && editor.column <= columnRightIndex)
      {
        SetEditorControl(editor.control, editor._DataColumn, false,editor.column, editor.row, null);
        editor.Visible = true;
        if (focus)
        {
          if (editor.isFixedWidth)
            dataGrid.Focus();
          else
            editor.Focus();
        }
      }
      else
      {
        if (canBeHide) editor.control.Top = -(editor.control.Height+2);
      }
    }
    
    /// <summary>
    /// Computes the editor's rectangle in control coordinates. It takes the cell image rectangle,
    /// or a rectangle under the header for the top empty new row, then clips it and offsets it
    /// before the right-to-left transform. The editor gets the size, and the control gets the
    /// location.
    /// </summary>
    internal void SetEditorControl(Control control, ElredorDataGridColumn column, 
      bool isTopEmptyNewRow, int icol, int irow, ElredorDataGridRow row)
    {
     if(control == null)
        return;
      
      Rectangle cell; 
      int indentChange = 0;
      ElredorDataGridEditor itemEditor = null;
      ElredorDataGridCell itemCell = null;

      if (!isTopEmptyNewRow)
      { 
        if (row == null)
          row = rows.GetRowAtVisibleIndex(irow);
      
        cell = GetCellImageRect(row, icol);
        
        // Tree-style first-column cells are moved right past the parent node's text indent.
        if(properties.gridType == ElredorDataGridType.TreeStyleGroupType && icol == 0 && row != null)
        {
          if (row.node.parent != null)
            indentChange = row.node.parent.nodeTextX - properties.rowHeaderWidth - 1;
        }

        if (row != null) itemCell = row[(long)icol];
        itemEditor = (itemCell != null) ? itemCell.Editor : column.Editor;
        if (itemEditor != null) itemEditor.cell = itemCell;
      }
      else
      {
        cell = new Rectangle(column.startPos - 1, properties.headerHeight + 1, column.width - 1, dataGrid.newRowHeight - 1);
        if (dataGrid.topEmptyNewRow != null)
        {
          itemCell = dataGrid.topEmptyNewRow[(long)icol];
          itemEditor = itemCell.Editor;
          if (itemEditor != null) itemEditor.cell = itemCell;
        }
        else
          itemEditor = column.Editor;
      }

      // Clips the part hidden under the row header. For example, with header width 20 and a cell
      // at X 10, width 50, the result is X 21, width 39.
      if(dataGrid.rowHeaders && cell.X <= properties.rowHeaderWidth)
      {
        cell.Width = cell.Right - properties.rowHeaderWidth - 1;
        cell.X = properties.rowHeaderWidth+1;
      }
      // Clips the right edge to the grid width, but not for checkbox editors; a right edge of 310
      // in a 300-wide grid removes 11.
      if (cell.Right >= bounds.Width && !(control is ElredorGridCheckBox)) cell.Width -= cell.Right - bounds.Width + 1;
      cell.Y += bounds.Y + dataGrid.GetColumnsCaptionHeight();
      if (dataGrid.captionMode != ElredorDataGridCaptionMode.None) cell.Y += dataGrid.captionHeight;
      cell.X += bounds.X;

      itemEditor.isFixedWidth = false;
      // A positive offset moves the editor right and narrows it. A negative offset moves it right
      // by its absolute value with the width unchanged. With no offset, a fixed width right-aligns
      // the editor: a 100-wide cell with fixed width 20 moves X by 79.
      if(itemEditor.properties.offset != 0)
      {
        if(itemEditor.properties.offset > 0)
        {
          cell.Width -= itemEditor.properties.offset;
          cell.X += itemEditor.properties.offset;
        }
        else
          cell.X -= itemEditor.properties.offset;
      }
      else if(itemEditor.properties.fixedWidth > 0)
      {
        cell.X += cell.Width - itemEditor.properties.fixedWidth - 1;
        cell.Width = itemEditor.properties.fixedWidth;
        itemEditor.isFixedWidth = true;
      }

      if(indentChange > 0) 
      {
        cell.Width -= indentChange;
        cell.X += indentChange;
      }

      itemEditor.Size = cell.Size;
      Rectangle convCell = ElredorRightToLeftUtilities.Transform(cell, properties.ctrl);
      Point convLocation = new Point(convCell.X, convCell.Y);
      control.Location = convLocation; 
    }

    /// <summary>
    /// Finds the first visible row that still fits when the view ends at bottomPos. It walks
    /// upward, adding row heights until they exceed the available height, which is the grid height
    /// minus captions (the grid caption only for the master) and the horizontal scrollbar.
    /// </summary>
    internal int FindTopPosition(int bottomPos)
    {
      int s = 0;
      int height = bounds.Height;
      if (dataGrid.columnHeaders && properties.showColumnsCaption) height-=properties.columnsCaptionHeight;
      if (dataGrid.captionMode != ElredorDataGridCaptionMode.None && this == dataGrid.masterGrid) height-=dataGrid.captionHeight;
      if(hScroll.Visible) height -= hScroll.Height;

      ElredorDataGridRow row = null;
      while (s <= height && bottomPos > -1)
      {
        row = rows.GetRowAtVisibleIndex(bottomPos--);
        if (row != null) s += row.height;
      }

      // Adding 2 undoes the last post-decrement and drops the row that overflowed. For example,
      // with height 50, 20-high rows and bottomPos 10, the loop stops at 7, so the result is 9;
      // rows 9 and 10 fit.
      bottomPos += 2;
      
      return (bottomPos > -1) ? bottomPos : 0;
    }

    /// <summary>
    /// Resizes one column to its content: widest text plus icon and image widths, plus 10 when it
    /// is the sorted column. Selected columns are handed to AutoSizeColumns when default columns
    /// exist. In auto-fill mode the width change is spread by ResetOtherAnchors, and columns marked
    /// dataFixed are left alone.
    /// </summary>
    internal void AutoResizeColumns(int colIndex)
    {
      ElredorDataGridSelectedFieldCollection cols = dataGrid.selection.columns;
      //for outline style new big width      
      bool isTreeStyleGroupType = 
        properties.gridType == ElredorDataGridType.TreeStyleGroupType;
      int add = 0;
      if(isTreeStyleGroupType) add = this.GetOptimizedSubWidthFirstColumn();
      ElredorDataGridColumn col = null;
      if (cols.Count > 0)
      {
        if (properties.defaultColumns.Count < 1) col = cols[0];
      }
      else
      {
        col = properties.defaultColumns[colIndex];
      }

      int calcWidth = 0;
      if (col != null)
      { 
        if (isTreeStyleGroupType && colIndex == 0)
        {
          int rowTextWidth = rows.MaxTextWidthInColumn(col.index, false);
          int headerTextWidth = col.TextWidth();
          int width = headerTextWidth > rowTextWidth ? headerTextWidth : rowTextWidth;

          calcWidth = GetColumnIconsSubWidth(col) + col.ImageWidth();
          
          // This compares the header-or-row width with the sub width plus row text width; with
          // header 80, rows 60 and sub width 30, 80 < 90, so 90 is added.
          if(calcWidth + width < calcWidth + add + rowTextWidth)
            calcWidth += add + rowTextWidth;
          else
            calcWidth += width;
        }
        else
        {
          calcWidth =
            rows.MaxTextWidthInColumn(col.index, true) +
            GetColumnIconsSubWidth(col) + col.ImageWidth();
        }
      }
      if (SortedColumn != null && SortedColumn.Equals(col)) calcWidth += 10;

      if (cols.Count > 0)
      {
        if (properties.defaultColumns.Count > 0)
        {
          properties.defaultColumns.AutoSizeColumns(cols.ArrayList);
        }
        else
        {
          for( int i = 1;i < cols.Count; i++)
          {
            col = cols[i];
            if (!col.dataFixed)
            {
              col.width =
                rows.MaxTextWidthInColumn(col.index, true) + 
                GetColumnIconsSubWidth(col) + col.ImageWidth();
            }
          }
        }

      }
      else if(!col.dataFixed)
      {
        if (properties.defaultColumns.Count > 0 && properties.autoFillColumns)
          properties.defaultColumns.ResetOtherAnchors(null, col, calcWidth-col.width);
        else
          col.width = calcWidth;
      }
      

      properties.defaultColumns.RecalcTotalWidth();

      hScroll.SetMaximumValue();
      dataGrid._Refresh();
    }

    /// <summary>
    /// The row is selected only in row-only selection mode, and only when the index changes or is
    /// 0. The Changing events fire before currentRow is updated. The manager position is either
    /// changed now or stored for TryManagerPosition.
    /// </summary>
    internal void SetCurrentItem(ElredorDataGridRow row, int index, bool changeManagerPos, bool setRow, bool setSelection, MouseButtons buttons)
    {
      if (setSelection)
      {
        if ((currentRow != index || index == 0) && dataGrid.SelectRowsOnly) 
          dataGrid.selection.rows.Select(row, index);
      }

      if (prevColumn != dataGrid.colOnEdit && dataGrid.delayedEvents._CurrentColumnIndexChanging != null && dataGrid.colOnEdit > -1)
        dataGrid.delayedEvents.OnCurrentColumnIndexChanging(new ElredorSelectionChangeEventArgs(dataGrid.rowOnEdit, dataGrid.colOnEdit, row, buttons));

      if (setRow)
      {
        if (currentRow != index && dataGrid.delayedEvents._CurrentRowIndexChanging != null && dataGrid.rowOnEdit > -1)
          dataGrid.delayedEvents.OnCurrentRowIndexChanging(new ElredorSelectionChangeEventArgs(dataGrid.rowOnEdit, dataGrid.colOnEdit, row, buttons));
        
        currentRow = index;
        if (changeManagerPos) 
          ManagerPositionChange(row, buttons);
        else
          this.currentRowIndexChangeEventArgs = new ElredorSelectionChangeEventArgs(dataGrid.rowOnEdit, dataGrid.colOnEdit, row, buttons);
      }
    }

    internal void TryManagerPosition()
    {
      if (currentRowIndexChangeEventArgs != null)
      {
        ManagerPositionChange(currentRowIndexChangeEventArgs.Row, currentRowIndexChangeEventArgs.Button);
        currentRowIndexChangeEventArgs = null;
      }
    }

    /// <summary>
    /// For a data-backed row, the timer is enabled, so the actual position change happens on its
    /// tick. For an unbound row, the data source position is set to -1 with fromInternal set.
    /// CurrentRowIndexChanged fires right away in both cases.
    /// </summary>
    internal void ManagerPositionChange(ElredorDataGridRow row, MouseButtons buttons)
    {
      if(row != null && row.rowSource != null)
        dataGrid.timerManagerPosChange.Enabled = true;
      else if(dataSource != null)
      {
        dataGrid.fromInternal = true;
        dataSource.Position = -1;
        dataGrid.fromInternal = false;
      }

      if (dataGrid.delayedEvents._CurrentRowIndexChanged != null && dataGrid.rowOnEdit > -1)
        dataGrid.delayedEvents.OnCurrentRowIndexChanged(new ElredorSelectionChangeEventArgs(dataGrid.rowOnEdit, dataGrid.colOnEdit, row, buttons));
    }

    /// <summary>
    /// Counts how many rows from the top fit in the visible height and totals their height,
    /// including expanded detail heights, into the rows collection. The sum starts at the header
    /// height plus the top new-row height when that row is shown.
    /// </summary>
    internal void CalcTopVisibleRowsHeight()
    {
      int rowCount = rows.VisibleRowCount();
      ElredorDataGridRow row = null;
      ElredorDataGridNode node = null;
      int allHeight = properties.headerHeight + ((properties.showTopEmptyNewRow &&
        properties.gridType != ElredorDataGridType.TreeType) ? dataGrid.newRowHeight : 0);
      int restH = allHeight, rowHeight = 0;
      int dCaptionHeight = properties.graphicMode == ElredorDataGridGraphicMode.HighGraphics ? properties.ctrl.highGraphicsHeaderBottomRowHeight : 0;
      int hHeight = 0;
      if (hScroll.Visible) hHeight = hScroll.Height;

      long visibleHeight = bounds.Height - properties.ScaledHeaderHeight - hHeight - dCaptionHeight;
      rows.topVisibleRowsCount = 0;
      for (int i = 0; i < rowCount; i++)
      {
        row = rows.GetRowAtVisibleIndex(i);
        if (row == null)
        {
          node = GetTreeNode(i);
          if (node != null) rowHeight = node.height;
        }
        else
        {
          rowHeight = row.height + (row.detailExpanded ? row.detailHeight : 0);
        }

       // Stops once the sum reaches the visible height; if it went past, the last counted row is
       // only partly visible and is not counted. For example, with header 20, visible height 100
       // and 30-high rows, the count is 2 and the height is 90.
       if (visibleHeight <= restH)
        {
          if (visibleHeight < restH) rows.topVisibleRowsCount--;
          break;
        }

        restH += rowHeight;
        rows.topVisibleRowsCount++;
      }

      rows.topVisibleRowsHeight = restH - allHeight;

      this.calcTopVisibleRowsHeight = false;
    }

    /// <summary>
    /// realRect is captured from the bounds the first time and reused after that. The client
    /// rectangle is that rectangle minus the column caption and grid caption heights.
    /// </summary>
    internal void SetClientHeight()
    {
      if (bounds.realRect.IsEmpty) bounds.realRect = bounds.Rect;
      
      Rectangle r = bounds.realRect;
      if (dataGrid.columnHeaders && properties.showColumnsCaption) r.Height -= properties.columnsCaptionHeight;
      if (dataGrid.captionMode != ElredorDataGridCaptionMode.None) r.Height -= dataGrid.captionHeight;
      
      _ClientRectangle = r;
    }

  }
}
