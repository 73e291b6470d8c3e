/*
 * Performs the drag-and-fill mass update, places and sizes the scroll bars, provides a few tree
 * and hit-test helpers, and exposes the component's designer properties. DragAndFill is the entry
 * point. It clears the read-only cell table, works out the selection and source rectangles, and
 * asks DragAndFill_FindFillMode for a mode. It then hands the work to the left, right, top and
 * bottom fill routines, reselects the dropped area and shows the mass update drop-down beside it.
 * The fill routines share cellHash, so a non-editable cell reached by one step still passes the
 * original source cell and its computed series text to later steps. The scroll methods call each
 * other to settle both bars' visibility together, since each bar's size depends on whether the
 * other is shown, and they record changes in bBothScrollReset.
 */
#pragma warning disable 1591

using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing.Printing;
using Weltador.Elredor.Windows.Forms.CommonControls;
using Weltador.Elredor.Windows.Forms.Interfaces;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Data;


namespace Weltador.Elredor.Windows.Forms.DataGrid
{
  public partial class ElredorDataGridComponent : IDisposable
	{
    #region Drag&Fill
    // Gets rows of the source area from the left column
    private bool DragAndFill_LeftFillArea(int selCol1, int selCol2, int sourceCol1)
    {
      // In FillSeries mode, GetVerticalSourceList supplies one FillInfo per drop row, consumed in
      // order. Its third argument is the negated source column when the selection starts at the
      // source column, and the column right of it otherwise. An empty list returns true, which
      // DragAndFill treats as a signal to skip the later fill steps.
      ArrayList srcFillList=null;
      if (dataGrid.extendMode == ElredorDataGrid.ExtendMode.FillSeries)
      {
        srcFillList=GetVerticalSourceList(dataGrid.selection.dropRow1,dataGrid.selection.dropRow2, selCol1==sourceCol1 ? -sourceCol1 : sourceCol1+1, sourceCol1);		
        if (srcFillList.Count==0)
          return true;
      }		
		
      bool bEditable=true;
      int fillCount=0;
      int rowNum=0,colNum1=0,colNum2=0;
      int fillNum = 0;
      ElredorDataGridRow currRow=null;
      ElredorDataGridCell destCell=null, srcCell=null;
      MassUpdatingReadOnlyCell roCell;
      FillInfo fillInfo = null;

      // Each drop row is filled leftward. The destination starts one column left of the selection
      // (clamped to 0) and the source starts at the selection's rightmost column, and both step
      // left until the destination passes dropCol1. For selCol1=3, selCol2=5 and dropCol1=1,
      // column 2 is filled from column 5 with step 1, and column 1 from column 4 with step 2.
      for (rowNum=dataGrid.selection.dropRow1; rowNum <= dataGrid.selection.dropRow2;rowNum++)
      {
        currRow=rows.GetRowAtVisibleIndex(rowNum);
        // A missing row ends the fill with true, so the caller does no further filling.
        if (currRow==null)
          return true;
        if (dataGrid.extendMode == ElredorDataGrid.ExtendMode.FillSeries)
          fillInfo=(FillInfo) srcFillList[fillCount++];
        colNum1=selCol1-1;
        if (colNum1<0)
          colNum1=0;
        colNum2=selCol2;
        fillNum = 1;
        while (colNum1>=dataGrid.selection.dropCol1 && colNum1 > -1)
        {
          destCell = currRow.Cells[colNum1];
          srcCell = currRow.Cells[colNum2];
          // judging if the cell is editable
          bEditable=destCell.IsEditable();
          // if the cell was a source cell already, use the value instead of its value.
          roCell=cellHash[srcCell.GetHashCode()] as MassUpdatingReadOnlyCell;
          // roCell stays null for cells that are not keys in cellHash, because a missing Hashtable
          // key reads as null. When it is present, reading goes through the original source cell
          // it holds and, below, through its stored filledText.
          if (roCell!=null)
            srcCell=roCell.cell;

          // if the cell is not editable, add the reference to the hashtable with original value
          if (!bEditable && !cellHash.ContainsKey(destCell.GetHashCode()))
            cellHash.Add(destCell.GetHashCode(), new MassUpdatingReadOnlyCell(srcCell));
          // FillSeries writes a series value only when the row's FillInfo has a numeric value and
          // the two cells are not both Object typed; otherwise it copies as Copy mode does. A
          // read-only destination is never written, but its computed text is stored on its
          // cellHash entry so that cells later filled from it continue the series.
          switch(dataGrid.extendMode)
          {
            case ElredorDataGrid.ExtendMode.FillSeries:
              if (double.IsNaN(fillInfo.dblValue) || (destCell.DataType==TypeCode.Object && srcCell.DataType==TypeCode.Object))
              {
                if (bEditable)
                  destCell.Value=roCell!=null && roCell.filledText!=null ? roCell.filledText : srcCell.Value;
              }
              else
              {
                // fillNum is the step distance from the source, so GetFilledText gives the value
                // that many steps along the series.
                if (bEditable)
                  destCell.Value=fillInfo.GetFilledText(fillNum);
                else
                  ((MassUpdatingReadOnlyCell)cellHash[destCell.GetHashCode()]).filledText=fillInfo.GetFilledText(fillNum);
              }
              break;
            // Copy mode prefers text stored for a read-only source. When a typed destination takes
            // from an Object-typed source, the source's DisplayingText is written instead of its
            // raw Value.
            case ElredorDataGrid.ExtendMode.Copy:
              if (bEditable)
                destCell.Value=roCell!=null && roCell.filledText!=null ? roCell.filledText : (destCell.DataType!=TypeCode.Object && srcCell.DataType==TypeCode.Object ? srcCell.DisplayingText : srcCell.Value);
              break;
          }
          colNum1--;
          colNum2--;
          fillNum++;
        }
      }
      return false;
    }
		    
/// <summary>
    /// filling right area
    /// </summary>
    private bool DragAndFill_RightFillArea(int sourceRow1, int sourceRow2, int sourceCol1, int sourceCol2)
    {
      // For FillSeries, GetVerticalSourceList is built over the source rows from columns
      // sourceCol2-1 and sourceCol2, and one entry is consumed per source row.
      ArrayList srcFillList=null;
      if (dataGrid.extendMode == ElredorDataGrid.ExtendMode.FillSeries)
      {
        srcFillList=GetVerticalSourceList(sourceRow1,sourceRow2, sourceCol2-1, sourceCol2);
      }

      bool bEditable=true;
      int fillCount=0;
      int colNum,rowNum;
      int fillNum = 0;
      int dropCol2 = dataGrid.selection.dropCol2;
      ElredorDataGridRow currRow=null;
      ElredorDataGridCell destCell=null, srcCell=null;
      MassUpdatingReadOnlyCell roCell;
      FillInfo fillInfo = null;

      // Only the source rows are filled. The columns right of the source, up to dropCol2, are
      // written left to right while the source column advances from sourceCol1 in step. With
      // source columns 2..3 and dropCol2=6, column 4 takes column 2, column 5 takes column 3, and
      // column 6 takes column 4, which was just written, so the source block repeats across the
      // drop area.
      for (rowNum=sourceRow1; rowNum <= sourceRow2; rowNum++)
      {
        currRow=rows.GetRowAtVisibleIndex(rowNum);
        if (dataGrid.extendMode == ElredorDataGrid.ExtendMode.FillSeries)
          fillInfo=(FillInfo) srcFillList[fillCount++];
        colNum=sourceCol1;
        fillNum = 1;
        for (int col=sourceCol2+1; col <= dropCol2; colNum++,fillNum++,col++)
        {
          destCell=currRow.Cells[col];
          srcCell=currRow.Cells[colNum];
		  // judging if the cell is editable
          bEditable=destCell.IsEditable();
         		  
          roCell=cellHash[srcCell.GetHashCode()] as MassUpdatingReadOnlyCell;
          if (roCell!=null)
            srcCell=roCell.cell;

          // if the cell is not editable, add the reference to the hashtable with original value
          if (!bEditable && !cellHash.ContainsKey(destCell.GetHashCode()))
            cellHash.Add(destCell.GetHashCode(), new MassUpdatingReadOnlyCell(srcCell));
          switch(dataGrid.extendMode)
          {
            case ElredorDataGrid.ExtendMode.FillSeries:
              if (double.IsNaN(fillInfo.dblValue) || (destCell.DataType==TypeCode.Object && srcCell.DataType==TypeCode.Object))
              {
                if (bEditable)
                  destCell.Value=roCell!=null && roCell.filledText!=null ? roCell.filledText : srcCell.Value;
              }
              else
              {
                if (bEditable)
                  destCell.Value=fillInfo.GetFilledText(fillNum);
                else
                  ((MassUpdatingReadOnlyCell)cellHash[destCell.GetHashCode()]).filledText=fillInfo.GetFilledText(fillNum);
              }
              break;
            case ElredorDataGrid.ExtendMode.Copy:
              if (bEditable)
                destCell.Value=roCell!=null && roCell.filledText!=null ? roCell.filledText : (destCell.DataType!=TypeCode.Object && srcCell.DataType==TypeCode.Object ? srcCell.DisplayingText : srcCell.Value);
              break;
          }
        }
      }
      return false;
    }
		

    // Gets rows of the source area from the top row

    private bool DragAndFill_TopFillArea(int sourceRow1, int sourceRow2)
    {
      // The series list is built over the drop columns. Its first argument is the negated source
      // row for a single-row source, and the row below the first source row otherwise.
      ArrayList srcFillList=null;
      if (dataGrid.extendMode == ElredorDataGrid.ExtendMode.FillSeries)
      {
        srcFillList=GetHorizontalSourceList(sourceRow1 == sourceRow2 ? -sourceRow1 : sourceRow1+1, sourceRow1, dataGrid.selection.dropCol1,dataGrid.selection.dropCol2);		
      }		

      bool bEditable=true;
      int fillCount=1;
      int colNum=0;
      // The fill walks upward. The destination row starts just above the source and the source row
      // starts at its bottom, and both move up one row per pass until the destination passes
      // dropRow1. fillCount counts the passes from 1 and serves as the series step. For source
      // rows 5..6 and dropRow1=3, row 4 is filled from row 6 with step 1 and row 3 from row 5 with
      // step 2.
      int rowNum1=sourceRow1-1;
      int rowNum2=sourceRow2;
      int rowNum1Limit=dataGrid.selection.dropRow1;
      int colNum1=dataGrid.selection.dropCol1;
      int colNum2=dataGrid.selection.dropCol2;
      ElredorDataGridRow currRow1=null, currRow2=null;
      ElredorDataGridCell destCell=null, srcCell=null;
      MassUpdatingReadOnlyCell roCell;
      FillInfo fillInfo = null;

      // Nothing is filled when dropCol1 is negative.
      if (colNum1>-1)
      {
        while (rowNum1>=rowNum1Limit)
        {
          currRow1=rows.GetRowAtVisibleIndex(rowNum1);
          currRow2=rows.GetRowAtVisibleIndex(rowNum2);
          // Stops as soon as either row has no visible row at that index.
          if (currRow1==null || currRow2==null)
            break;
          colNum=0;
          // Despite its name, rowIndex walks the drop columns; colNum is its offset from dropCol1
          // and picks that column's FillInfo.
          for (int rowIndex=colNum1; rowIndex <= colNum2; colNum++,rowIndex++)
          {
            destCell=currRow1.Cells[rowIndex];
            srcCell=currRow2.Cells[rowIndex];
            // judging if the cell is editable
            bEditable=destCell.IsEditable();
            roCell=cellHash[srcCell.GetHashCode()] as MassUpdatingReadOnlyCell;
            if (roCell!=null)
              srcCell=roCell.cell;

            // if the cell is not editable, add the reference to the hashtable with original value
            if (!bEditable && !cellHash.ContainsKey(destCell.GetHashCode()))
              cellHash.Add(destCell.GetHashCode(), new MassUpdatingReadOnlyCell(srcCell));
            switch(dataGrid.extendMode)
            {
              case ElredorDataGrid.ExtendMode.FillSeries:
                fillInfo=(FillInfo) srcFillList[colNum];
                if (double.IsNaN(fillInfo.dblValue) || (destCell.DataType==TypeCode.Object && srcCell.DataType==TypeCode.Object))
                {
                  if (bEditable)
                    destCell.Value=roCell!=null && roCell.filledText!=null ? roCell.filledText : srcCell.Value;
                }
                else
                {
                  if (bEditable)
                    destCell.Value=fillInfo.GetFilledText(fillCount);
                  else
                    ((MassUpdatingReadOnlyCell)cellHash[destCell.GetHashCode()]).filledText=fillInfo.GetFilledText(fillCount);
                }
                break;
              case ElredorDataGrid.ExtendMode.Copy:
                if (bEditable)
                  destCell.Value=roCell!=null && roCell.filledText!=null ? roCell.filledText : (destCell.DataType!=TypeCode.Object && srcCell.DataType==TypeCode.Object ? srcCell.DisplayingText : srcCell.Value);
                break;
            }
          }
          rowNum1--;
          rowNum2--;
          fillCount++;
        }
      }
      return false;
    }

    private void DragAndFill_HandleSelection()
    {
      // Reselects the whole drop rectangle, passing -1 for row and height in column mode and -1
      // for col and width in row mode.
      int col=dataGrid.selection.dropCol1;
      int row=dataGrid.selection.dropRow1;
      int height=dataGrid.selection.dropRow2-dataGrid.selection.dropRow1+1;
      int width=dataGrid.selection.dropCol2-dataGrid.selection.dropCol1+1;
      if (dataGrid.selection.SelectionType==ElredorDataGridSelection.SelectionMode.Column)
      {
        row=-1;
        height=-1;
      }
      else if (dataGrid.selection.SelectionType==ElredorDataGridSelection.SelectionMode.Row)
      {
        col=-1;
        width=-1;
      }
      dataGrid.selection.enableRect=true;
      dataGrid.selection.Select(row, col, height, width);

      // calculating location of the mass update button
      int x=row+height;
      int y=col+width;
      // Column mode places the button at the header height. Past the last visible row it goes to
      // the last row's start. If the index yields no row, GetNextRow is searched starting from
      // dropRow1+1.
      if (dataGrid.selection.SelectionType==ElredorDataGridSelection.SelectionMode.Column)
        x=properties.headerHeight;
      else if (x>=rows.VisibleRowCount())
        x=rows.GetRowAtVisibleIndex(rows.VisibleRowCount()-1).startPos+2;//2 is for row border width
      else 
      {
        ElredorDataGridRow tempRow=rows.GetRowAtVisibleIndex(x);
        if (tempRow!=null) x=tempRow.startPos+2;
        else 
        {
          tempRow=GetNextRow(dataGrid.selection.dropRow1+1, dataGrid.selection.dropRow2);
          if (tempRow!=null) x=tempRow.startPos+2;
        }
      }

      // Horizontally the button sits at the start of the column just right of the drop area. Row
      // mode uses the row header width instead. Past the last column, the button is right-aligned
      // inside the last column.
      if (dataGrid.selection.SelectionType==ElredorDataGridSelection.SelectionMode.Row)
        y=properties.rowHeaderWidth;
      else if (y>=properties.defaultColumns.Count)
        y=properties.defaultColumns[properties.defaultColumns.Count - 1].startPos + properties.defaultColumns[properties.defaultColumns.Count - 1].width-dataGrid.massUpdateDropDown.Width;
      else
        y=properties.defaultColumns[y].startPos;
      dataGrid.massUpdateDropDown.Location = new Point(y, x);
      dataGrid.massUpdateDropDown.Visible = true;
    }
    internal void DragAndFill()
    {
      // Cleared first so that read-only markers and series text from an earlier fill do not carry
      // into this one.
      cellHash.Clear();

      ElredorDataGridSelection selection=dataGrid.selection;
      // Drop rows outside the visible range end the call without changing cells or the selection.
      if (selection.dropRow1<0 || selection.dropRow2<0 || selection.dropRow1 > rows.VisibleRowCount()-1 || selection.dropRow2 > rows.VisibleRowCount()-1)
        return;
      int fillMode=-1;
      int rowNum=-1;
      ElredorDataGridRow fillRow;
      ElredorDataGridSelectionBase selBase=dataGrid.selection.SelectedGroup;
      // Selection bounds come from the selected group as inclusive indices, so rowTop 2 with
      // rowCount 3 gives rows 2..4.
      int selRow1=selBase.rowTop;
      int selRow2=selRow1+selBase.rowCount-1;
      int selCol1=selBase.colLeft;
      int selCol2=selCol1+selBase.colCount-1;
      int sourceRow1=selection.dropSourceRow1;
      int sourceRow2=selection.dropSourceRow2;
      int sourceCol1=selection.dropSourceCol1;
      int sourceCol2=selection.dropSourceCol2;
      // A column selection spans all visible rows, and a row selection spans all default columns,
      // for both the selection and the source.
      if (selection.SelectionType==ElredorDataGridSelection.SelectionMode.Column)
      {
        selRow1=0;
        selRow2=rows.VisibleRowCount()-1;
        sourceRow1=0;
        sourceRow2=selRow2;
      }
      else if (selection.SelectionType==ElredorDataGridSelection.SelectionMode.Row)
      {
        selCol1=0;
        selCol2=properties.defaultColumns.Count-1;
        sourceCol1=0;
        sourceCol2=selCol2;
      }
      fillMode=DragAndFill_FindFillMode(selCol1, selCol2, selRow1, selRow2);

      // Modes 0-3 and 7 fill below the source and then to the right; mode 7 first fills left and
      // skips the right-side fill when that returns true. Modes 4 and 5 fill left, then blank
      // editable selection cells in the rows from dropRow2+1 to selRow2, and mode 4 also fills
      // upward. Mode 6 fills right and then up. Any other mode changes no cells.
      switch(fillMode)
      {
        case 0:
        case 1:
        case 2:
        case 3:
        case 7:
          int rowLimit=-1,colLimit1=-1, colLimit2=-1;
          int srcRowLimit=-1,srcColLimit1=-1, srcColLimit2=-1;
          // DragAndFill_Init fills the six limit variables by ref, given the mode and the source's
          // last column and row. These limits bound the bottom fill and the right empty-area fill.
          DragAndFill_Init(fillMode, ref rowLimit, ref colLimit1, ref colLimit2, ref srcRowLimit, ref srcColLimit1, ref srcColLimit2, sourceCol2, sourceRow2);
          DragAndFill_BottomFillArea(fillMode, sourceRow1, sourceRow2, sourceCol1, sourceCol2, colLimit1, colLimit2, rowLimit);

          if ((fillMode!=7) || !DragAndFill_LeftFillArea(selCol1, selCol2, sourceCol1))
            // filling right empty area
            DragAndFill_RightFillEmptyArea(fillMode, sourceCol1, sourceCol2, sourceRow1, srcRowLimit, srcColLimit1, srcColLimit2);
          break;
        case 4:
        case 5:
          if (!DragAndFill_LeftFillArea(selCol1, selCol2, sourceCol1))
          {
            // filling empty rows
            for (rowNum=selection.dropRow2+1;rowNum<=selRow2;rowNum++)
            {
              fillRow=rows.GetRowAtVisibleIndex(rowNum);
              for (int colNum=selCol1; colNum<=selCol2; colNum++)
              {
                ElredorDataGridCell cell = fillRow.Cells[colNum];
                if (cell.IsEditable())
                  cell.Text="";
              }
            }
            if (fillMode==4)
              DragAndFill_TopFillArea(sourceRow1, sourceRow2);
          }
          break;
        case 6:
          DragAndFill_RightFillArea(sourceRow1, sourceRow2, sourceCol1, sourceCol2);
          DragAndFill_TopFillArea(sourceRow1, sourceRow2);
          break;
      }
      // Reached for every mode, so the drop area is reselected and the mass update button shown
      // even when no cell changed.
      DragAndFill_HandleSelection();
    }

    #endregion

    #region CalImageHeightWidthMargin

    internal int GetTotalColumnsWidth()
    {
      // In tree grids the tree column width is added to the total of the default column widths.
      return properties.defaultColumns.TotalWidth + (properties.gridType==ElredorDataGridType.TreeType ? properties.treeWidth : 0);
    }

    private int FindLeftColumnsCaptionPos(ref int hidingCount)
    {
      // Finds the caption group holding column columnLeftIndex by subtracting each caption's
      // columnCount in turn, and sets hidingCount to how many of that caption's columns lie left
      // of columnLeftIndex. With counts 3 and 4 and columnLeftIndex 5, index falls to 2 and then
      // to -2, so caption 1 is returned with hidingCount 2. Returns -1 past all captions, and 0
      // without touching hidingCount when columnLeftIndex is 0 or less.
      if (columnLeftIndex>0)
      {
        int index=columnLeftIndex;
        int loop=0;
        int colCount=0;
        int countMax=properties.columnsCaptions.Count;
        do
        {
          colCount=properties.columnsCaptions[loop].columnCount;
          index-=colCount;
          if (index<0)
          {
            hidingCount=colCount+index;
            return loop;
          }
          loop++;
        }
        while (countMax>loop);
        return -1;
      }
      return 0;
    }
    #endregion
   
    private void SetDragKeyList(ElredorDataGridNode node, ArrayList keyList)
    {
      // Each ancestor's key is inserted at the front while climbing, so keyList ends up root-first
      // and never holds the node's own key.
      if (node.parent == null) return;
      keyList.Insert(0, node.parent.key);
      SetDragKeyList(node.parent, keyList);
    }

    private int GetGrouppingColumns(ElredorDataGridNode node, int col)
    {
      // Returns col plus the node's number of ancestors: a node with two ancestors and col 0
      // yields 2.
      if (node.parent == null) return col;
      return GetGrouppingColumns(node.parent, ++col);
    }

    private ElredorDataGridRow GetGrouppingChildRow(ElredorDataGridNode node)
    {
      // Descends through first children until it finds a node with a data row; a branch that ends
      // without one yields null.
      if (node.dataRow != null) return node.dataRow;
      if (node.nodes.Count > 0) return GetGrouppingChildRow(node.nodes[0]);
      else return null;
    }

    internal void RefreshTree()
    {
      // Requires the parent, display and key members and a data source. With no visible rows, the
      // fields are set and all rows bound; otherwise only the tree is rebuilt.
      if (properties.parentMember == null || properties.displayMember == null || properties.keyMember == null || dataSource == null) return;

      if (rows.visibleRows.Count < 1)
      {
        SetFieldsPD();
        BindAllRows();
      }
      else BuildTree();
    }
    internal Color GetRowAndColumn(int x, int y, ref int row, ref int col)
    {
      Color dgCell = Color.Black;
      // Hit-testing reads two bitmaps whose pixels encode an index as a 24-bit number, R*65536 +
      // G*256 + B; for example R=0, G=1, B=2 gives 258. On any exception, row and col keep their
      // previous values, and the returned colour is black or the row pixel if that read succeeded.
      try
      {
        dgCell = displayingRowsBmp.GetPixel(0, y);
        Color dgCol = displayingColsBmp.GetPixel(x, 0);
        row = (int)dgCell.R * 256 * 256 + (int)dgCell.G * 256 + (int)dgCell.B;
        col = (int)dgCol.R * 256 * 256 + (int)dgCol.G * 256 + (int)dgCol.B;
      }
      catch
      {
      }
      return dgCell;
    }

    internal void SetMergeCellSelected(ElredorDataGridSelectedCellCollection sCells, int rowTop, int col, bool bSelected)
    {
      int rowCount = rows.VisibleRowCount();
      // Scans down from rowTop in column col for the first cell carrying the group-bottom mark,
      // quick-selects only that cell and stops. Nothing is selected if no such cell exists.
      for (int i = rowTop; i < rowCount; i++)
      {
        ElredorDataGridCell cel = groupedRows.GetVisibleRow(i, (long)col);
        if (cel._GroupBottomMark)
        {
          sCells.QuickSelect(cel);
          return;
        }
      }
    }

    internal void SetVScrollVisible()
    {
      // Skipped while a detail is being selected. This method only ever shows the bar and never
      // hides it.
      if (dataGrid.onSelectDetail) return;

      int visibleRowsCount = rows.VisibleRowCount();
      if (showVScroll && visibleRowsCount > 0)
      {
        // topRowsHeight adds the height of the rows visible at the top, the header, the top empty
        // new row (zero in tree grids or when that row is off) and the horizontal bar if it is
        // shown.
        int hscrollHeight = properties.headerHeight;
        int newEmptyHeight = ((!properties.showTopEmptyNewRow || properties.gridType == ElredorDataGridType.TreeType) ? 0 : dataGrid.newRowHeight);
        int startRowHeight = hscrollHeight + newEmptyHeight;
        int hScrollHeight = hScroll.Visible ? hScroll.Height : 0;
        int topRowsHeight = rows.topVisibleRowsHeight + startRowHeight + hScrollHeight;
        // When every row fits at the top, the scroll value is reset to 0 with isInternal set
        // around the change, and the top position is recomputed.
        if (rows.topVisibleRowsCount >= visibleRowsCount)
        {
          vScroll.isInternal = true;
          vScroll._Value = 0;
          SetTopPosition();
          vScroll.isInternal = false;
        }
        if (rows.topVisibleRowsCount < visibleRowsCount ||
           bounds.Height <= topRowsHeight)
        {
          //force to receive layout events
          bool vscrollVisible = vScroll.Visible;
          vScroll.Visible = true;
          // When the bar newly appears, the horizontal bar width is recomputed. On the first such
          // occasion bBothScrollReset is set and the method returns early.
          if (!vscrollVisible)
          {
            vScroll.Refresh();
            SetHScrollWidthEx();
            if (!bBothScrollReset)
            {
              bBothScrollReset = true;
              return;
            }
          }
        }
        else if (!vScroll.Visible && ((GetTotalHeight() > bounds.Height - hScrollHeight)))
          vScroll.Visible = true;
      }
    }
    internal void SetVScrollPos()
    {
      if (bounds == null || properties == null || dataGrid == null || vScroll == null) return;
      // The top is the grid top plus the header plus one border pixel, plus the column-caption and
      // grid-caption heights when shown. Right-to-left grids put the bar at the left edge;
      // otherwise it sits at the right edge, inset by highGraphicsRightPos and by one border pixel
      // unless borders are off.
      int top = bounds.Y + properties.headerHeight + 1; //one pix is for border width
      if (properties.showColumnsCaption)
        top += properties.columnsCaptionHeight;
      if (dataGrid.captionMode != ElredorDataGridCaptionMode.None)
        top += dataGrid.captionHeight;
      if (properties.ctrl.RightToLeft == RightToLeft.Yes)
        vScroll.Left = bounds.X;
      else
        vScroll.Left = bounds.X + bounds.Width - vScroll.Width - properties.highGraphicsRightPos - (properties.borderStyle == ElredorDataGridBorderStyle.None ? 0 : 1);
      vScroll.Top = top;

      SetVScrollHeight();
    }

    internal void SetVScrollHeight()
    {
      // Both bars' visibility is settled first, because the height subtracts the horizontal bar
      // when it is visible.
      if (!hScroll.Visible)
        SetHScrollVisible();//if no vertical scroll required and unnecessarily horizontal scroll maintained.
      if (!vScroll.Visible) SetVScrollVisible();
      int horzHeight = hScroll.Visible ? hScroll.Height : 0;
      // The height runs from vScroll.Top to the bottom of bounds. It adds the columns-caption
      // height on the master grid and the grid caption height, and subtracts the horizontal bar,
      // highGraphicsRightPos and the border pixel.
      vScroll.Height = bounds.Height + bounds.Y + (dataGrid.masterGrid==this ? dataGrid.GetColumnsCaptionHeight() : 0) - vScroll.Top - horzHeight - properties.highGraphicsRightPos + (dataGrid.captionMode != ElredorDataGridCaptionMode.None ? dataGrid.captionHeight : 0)
      - (properties.borderStyle == ElredorDataGridBorderStyle.None ? 0 : 1);
    }

    internal void SetHScrollVisible()
    {
      if (showHScroll && properties.defaultColumns.Count > 0)
      {
        bool oldState = hScroll.Visible;
        int visibleVScrWid=vScroll.Visible ? vScroll.Width : 0;
        int hdrWid=dataGrid.rowHeaders ? properties.rowHeaderWidth : 0;
        // Shown only when the columns, the row headers and any visible vertical bar together are
        // wider than the bounds. A change of visibility sets bBothScrollReset.
        hScroll.Visible = GetTotalColumnsWidth() + hdrWid + visibleVScrWid > bounds.Width;
        if (!bBothScrollReset && oldState != hScroll.Visible)
          bBothScrollReset = true;
      }
    }
    internal void SetHScrollPos()
    {
      // The left offset is the row header width, or highGraphicsRightPos without headers, plus one
      // border pixel. The bar sits at the bottom of realRect, inset by highGraphicsRightPos and
      // the border pixel.
      if (bounds == null || properties == null || dataGrid == null || hScroll == null) return;

      //=== Calculating left offset ===
      int left = (dataGrid.rowHeaders ? properties.rowHeaderWidth : properties.highGraphicsRightPos) + 1; //one pix is for border width

      //=== Setting horizontal scroll position ===
      hScroll.Top = bounds.realRect.Bottom - hScroll.Height - properties.highGraphicsRightPos - + (properties.borderStyle == ElredorDataGridBorderStyle.None ? 0 : 1);
      hScroll.Left = bounds.realRect.X + left;
      SetHScrollWidth();
    }

    internal void SetHScrollWidth()
    {
      // Vertical visibility is settled before the width, which subtracts the vertical bar.
      if (!vScroll.Visible) SetVScrollVisible();
      SetHScrollWidthEx();
    }
    internal void SetHScrollWidthEx()
    {
      //=== Setting width of the horizontal scroll ===
      int oldWidth = hScroll.Width;

      int visibleVScrWid = vScroll.Visible ? vScroll.Width : 0;
      // In right-to-left layout the vertical bar is on the left, so the horizontal bar starts at
      // its width. Otherwise the width runs from the bar's left edge to the vertical bar, less
      // highGraphicsRightPos and the border pixel. The bar is refreshed only when the width
      // actually changed.
      if (dataGrid.RightToLeft == RightToLeft.Yes)
      {
        int left = (dataGrid.rowHeaders ? properties.rowHeaderWidth : properties.highGraphicsRightPos) + 1;//one pix is for border width
        hScroll.Left=visibleVScrWid;
        hScroll.Width = bounds.Width - left - visibleVScrWid;
      }
      else
        hScroll.Width = bounds.Width - hScroll.Left - visibleVScrWid - properties.highGraphicsRightPos - (properties.borderStyle == ElredorDataGridBorderStyle.None ? 0 : 1);
      if (oldWidth != hScroll.Width) hScroll.Refresh();
    }
	  #region Vertical Scroll Functions
    internal void ResetGridScrolls(bool resetAnchors, bool resetAnyway)
    {
      // Forces the top rows height to be recalculated and marks both bars for resetting.
      calcTopVisibleRowsHeight=true;
      bBothScrollReset=true;
      
      bool bOldVScroll=vScroll.Visible;
      ResetScrollBars();
      vScroll.SetMaximumValue();
      // Column anchors are reset for auto-filled columns only when the vertical bar's visibility
      // changed or resetAnyway is set, the grid has a nonzero size, and rows.endUpdate is true.
      if (resetAnchors && properties.autoFillColumns && (bOldVScroll!=vScroll.Visible || resetAnyway) && dataGrid.Width>0 && dataGrid.Height>0 && rows.endUpdate)
      {
        properties.defaultColumns.ResetAnchors();
      }
    }
    #endregion

	  #region Function For Setting Data Rows
    #region Function For Setting Columns Information
    private void SetTotalWidth()
    {
      DefaultColumnCollection columns=properties.defaultColumns;
      // Adds each column's width to TotalWidth once, using the column's flag to skip columns
      // already counted. The whole pass is skipped once the collection's flag is set.
      if (!columns.totalWidthUpdated)
      {
        ElredorDataGridColumn column=null;
        int count=columns.Count;
        for (int i=0; i<count; i++)
        {
          column=columns[i];
          if (!column.totalWidthUpdated)
          {
            if (column!=null)
            {
              columns.TotalWidth+=column.width;
              column.totalWidthUpdated=true;
            }
            else
              columns.totalWidthUpdated=false;
          }
        }
      }
    }
    #endregion // Function For Setting Columns Information

    #endregion // Function For Setting Data Rows



        [Browsable(false), 
        Description("Gets a errors")]
        public ElredorDataGridErrors Errors
        {
            get {return errors;}
        }

    [ 
    DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
    Category("Behavior"),
    Description("Rows"),
    Browsable(true),
    Editor(typeof(System.ComponentModel.Design.CollectionEditor), typeof(System.Drawing.Design.UITypeEditor))
    ]
		public ElredorDataGridRowCollection Rows
		{
			get{ return rows;}
		}

    [Category("Data"),
    Description("Gets a column caption collection."),
    RefreshProperties(RefreshProperties.All),
    Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public ElredorDataGridColumnsCaptionCollection ColumnsCaptions
    {
      get {return properties.columnsCaptions;}
    }

    [Category("Data"),
    Description("Gets a grouped column collection."),
    RefreshProperties(RefreshProperties.All),
    Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ElredorDataGridGroupingColumns GroupingColumns
    {
      get {return properties.groupedColumns;}
    }

    [Category("Data"),
    Description("Gets a summary column collection."),
    RefreshProperties(RefreshProperties.All),
    Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ElredorDataGridSummaryColumns SummaryColumns
    {
      get {return properties.summaryColumns;}
    }

    [Category("Behavior"), RefreshProperties(RefreshProperties.All), 
    Description("Columns"),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
    Browsable(false)]
    public ElredorDataGridColumnCollection Columns
    {
      get {return properties.columns;}
    }

    [Category("Behavior"),
    Description("Gets a all visible columns."),
    Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ElredorDataGridAllVisibleColumns AllVisibleColumns
    {
      get {return properties.visibleColumns;}
    }

    [Category("Data"),
    Description("DisplayingColumns"),
    Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ElredorDataGridDisplayingColumns DisplayingColumns
    {
      get {return properties.DisplayingColumns;}
    }

      [Category("Data"),
      Description("Displaying Fields"),
      Browsable(false),
      DefaultValue("")]
      public string DisplayingFields
      {
          get {return properties.DisplayingFields;}
          set{properties.DisplayingFields = value;}
      }

    [Category("Data"),
    Description("Gets or sets the custom control."),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    TypeConverter(typeof(ExpandableObjectConverter)),
    Editor("Weltador.Elredor.Windows.Forms.DataGrid.Design.CustomControlDropDown, " +
    "Weltador.Elredor.Windows.Forms.DataGrid.Design", typeof(UITypeEditor))]
    public Control CustomControl
    {
      get{return dataGrid.customControl;}
      set{dataGrid.customControl = value;}
    }

    [Category("Data"),
    Description("Gets or sets the properties."),
    Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ElredorDataGridComponentProperties Properties
    {
      get{return properties;}
    }

    [Category("Data"),
    Description("Gets or sets the ElredorDataGridComponentProperties."),
    DefaultValue(null), 
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    TypeConverter(typeof(ExpandableObjectConverter)),
    Editor("Weltador.Elredor.Windows.Forms.DataGrid.Design.ComponentPropertiesDropDown, " +
    "Weltador.Elredor.Windows.Forms.DataGrid.Design", typeof(UITypeEditor))]
    public ElredorDataGridComponentProperties GridComponentProperties
    {
      get{return dataGrid.componentProperties;}
      set{dataGrid.componentProperties = value;}
    }

    [Category("Data"),
    Description("TreeModel"),
    Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ElredorDataGridNodeCollection TreeNodes
    {
      get{return treeNodes;}
    }

    [Category("Data"),
    Description("Gets a node collection of group tree"),
    Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ElredorDataGridNodeCollection GroupNodes
    {
      get{return rows.treeStyleGroup;}
    }

    [Category("Data"),
    Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public System.Drawing.Rectangle ClientRectangle {
      get {return bounds.Rect;}
    }
    
    [Category("Data"),
    Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int TopPosition
    {
      get {return rowTopIndex;}
      set 
      {
        // Setting the top row also moves the vertical bar to the same value.
        rowTopIndex = value;
        vScroll.Value = value;
      }
    }

    [Category("Data"),
    Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int CurrentRow
    {
      get {return currentRow;}
      set
      {
        // For a non-negative row, MoveTo targets the first TabStop column, from index 1 on, whose
        // left neighbour is not a TabStop column. TabStop flags false,true give column 1,
        // true,false,true give 2, and all-true give 0. currentRow is -1 during MoveTo and takes
        // the new value afterwards. A negative value clears the selection.
        if (value > -1)
        {
          currentRow = -1;
          int tabStopCol=0;
          bool bFirst=true;
          for (int i=0; i<DisplayingColumns.Count; i++)
          {
            if (!bFirst && DisplayingColumns[i].TabStop)
            {
              tabStopCol=i;
              break;
            }
            bFirst=DisplayingColumns[i].TabStop;
          }
          dataGrid.MoveTo(value, tabStopCol, true, true, false, false);
          editorShowInControlEnter = true;
        }
        else dataGrid.selection.Clear();
        currentRow = value;
      }
    }

    [Category("Data"),
    Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ElredorDataGridRow CurrentGridRow
    {
      // currentRow is treated as a visible index, so the row returned is the one at that visible
      // position.
      get {return rows.GetRowAtVisibleIndex(currentRow);}
    }



    [Category("Data"),
    Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ElredorDataGridColumn SortedColumn
    {
      get {return properties.columns.sortedColumn;}
    }

    [Category("Data"),
    Description("Gets or sets the Column."),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    TypeConverter(typeof(ExpandableObjectConverter)),
    Editor("Weltador.Elredor.Windows.Forms.DataGrid.Design.ColumnDropDown, " +
    "Weltador.Elredor.Windows.Forms.DataGrid.Design", typeof(UITypeEditor))]
    internal ElredorDataGridColumn Column
    {
      get {return dataGrid.column;}
      set {dataGrid.column = value;}
    }
  }
}
#pragma warning restore 1591
