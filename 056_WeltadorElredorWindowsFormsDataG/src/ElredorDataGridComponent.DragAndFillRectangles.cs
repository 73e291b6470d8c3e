/*
 * Computes content heights, row indices and cell rectangles for the grid, and drives the
 * drag-to-move and drag-to-fill editing of a block of cells. GetTotalHeight, GetRowIndex and
 * GetCellRect choose their data source by grid type: the expanded tree nodes, the grouped rows or
 * the plain visible rows. ResetParentDetailHeight passes a detail grid's height change up through
 * each parent grid. CalcMovingRectangle and CalcExtendRectangle turn the mouse cell into a drop
 * range, stored on dataGrid.selection, and a pixel rectangle, stored in
 * properties.massUpdatingRect. DragAndFill_FindFillMode classifies that drop range against the
 * source block as a mode number, DragAndFill_Init turns the mode into bottom and right target
 * bounds, and the two fill methods take those bounds. While filling, cellHash maps each read-only
 * target cell to the cell it copied from, so later reads of that target go through to the source.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    //--------------------------------------------------------------
    public partial class ElredorDataGridComponent : IDisposable
    {    
        //------------------------------------------------------
        internal int GetTotalHeight()
        {
            // The tree types sum the heights of the expanded nodes and cache the sum. The other
            // types use rows.visibleHeight. Both add totalHeightResized on top.
            switch (properties.gridType)
            {
                case ElredorDataGridType.TreeType:
                case ElredorDataGridType.TreeStyleGroupType:
                    // The cached sum is reused until recalcNodesHeight is set true again. Example:
                    // expanded nodes of height 20, 20 and 30 give visibleNodesHeight 70.
                    if (recalcNodesHeight)
                    {
                        rows.visibleNodesHeight = 0;
                        // A recalculation also zeroes totalHeightResized, so any resized extra
                        // counted before is dropped at this point.
                        rows.totalHeightResized = 0;

                        // Every entry in expandedNodes must be an ElredorDataGridNode. A different
                        // type gives null from "as" and throws on .height.
                        for (int i = 0; i < expandedNodes.Count; i++)
                        {
                            rows.visibleNodesHeight += (expandedNodes[i] as ElredorDataGridNode).height;
                        }
                        recalcNodesHeight = false;
                    }
                    return rows.visibleNodesHeight + rows.totalHeightResized;
                   
                case ElredorDataGridType.MergeCellGroupType:
                default:
                   
                    // MergeCellGroupType shares this branch and reads rows.visibleHeight, not the
                    // grouped rows.
                    return rows.visibleHeight + rows.totalHeightResized;
            }          
        }

        /// <summary>
        /// Gives the row's position in the sequence the grid type displays. For trees, this is the
        /// index of the expanded node whose dataRow is the row. For the merge type, it is the
        /// position in groupedRows.visibleRows. For all other types, it is the position in
        /// rows.visibleRows.
        /// </summary>
        internal int GetRowIndex(ElredorDataGridRow row)
        {
            switch (properties.gridType)
            {
                case ElredorDataGridType.TreeType:
                case ElredorDataGridType.TreeStyleGroupType:
                    for (int i = 0; i < expandedNodes.Count; i++)
                    {
                        if ((expandedNodes[i] as ElredorDataGridNode).dataRow == row)
                            return i;
                    }
                    // This break is reached only when no expanded node holds the row, so the tree
                    // case ends at -1.
                    break;
                case ElredorDataGridType.MergeCellGroupType:
                    return groupedRows.visibleRows.IndexOf(row);
                default:
                    return rows.visibleRows.IndexOf(row);
            }
            return -1;
        }

        /// <summary>
        /// Empties the rows, the column lists, the grouping and the captions, and puts the grid
        /// type back to its default. The detail grid settings are cleared only while the grid is in
        /// design mode.
        /// </summary>
        internal void ClearInternalData()
        {
            rows.Clear();
            properties.columns.Clear();
           
            properties.defaultColumns.Clear();
            properties.allVisibleColumns.Clear();
            // allDataBoundColumns is set to null rather than emptied like the other lists.
            allDataBoundColumns = null;
            properties.groupedColumns.Clear();
            properties.GridType = properties.gridTypeDefault;
            if (dataGrid.GridDesignMode == true)
            {
                dataGrid.detailGridSettings.Clear();
            }
            properties.columnsCaptions.Clear();
        }

        /// <summary>
        /// childChange is a signed pixel delta. The grid recorded in detailInfo takes the delta in
        /// three places: the parent row's detailHeight, realDetailRect and the client rectangle.
        /// The call then repeats one level up. Example: when a nested detail of height 120 closes,
        /// each ancestor row's detailHeight drops by 120.
        /// </summary>
        private void ResetParentDetailHeight(short childChange)
        {
            // Dividing by the absolute value gives +1 for growth or -1 for shrinkage. Only the
            // top-level branch below reads it.
            short sign = (short)(childChange / (Math.Abs(childChange)));
     
            if (detailInfo != null && detailInfo.parentInfo != null &&
                detailInfo.parentInfo.row != null)
            {
                detailInfo.parentInfo.row.detailHeight += childChange;
                // An empty realDetailRect stays empty, so only a rectangle that was already set is
                // resized.
                if(!detailInfo.grid.bounds.realDetailRect.IsEmpty)
                    detailInfo.grid.bounds.realDetailRect.Height += childChange;

                // A zoomed detail grid recomputes its client rectangle from scratch, so it does
                // not take the delta.
                if (dataGrid.zoomedDetailGrid != null && dataGrid.zoomedDetailGrid == detailInfo.grid)
                    detailInfo.grid.ClientRectangleRefresh();
                else
                {
                    // Rectangle is a value type, so it is copied, changed and then assigned back
                    // through _ClientRectangle.
                    Rectangle clientRect = detailInfo.grid.bounds.Rect;
                    clientRect.Height += childChange;
                    detailInfo.grid._ClientRectangle = clientRect;
                }
                // The parent gets the same height change. The recursion stops at the first grid
                // whose detailInfo has no parent row.
                detailInfo.parentInfo.grid.ResetParentDetailHeight(childChange);
            }
            else  if (sign < 0)
            {
                // This runs at the grid that has no parent row, and only when the change shrinks
                // it.
                vScroll.Visible = false;
                hScroll.Visible = false;
                ResetAnchors();
            }
        }

        /// <summary>
        /// Closes the detail grid open under the row.
        /// </summary>
        private void RemoveSelectedGrid(ElredorDataGridRow row)
        {
            if (row.SelectedDetail != null)
            {
                // The negated detailHeight shrinks every ancestor by the detail's full height.
                // This has to run before detailHeight is zeroed below, because the delta is read
                // from it. The cast to short means the height must fit in short range.
                row.SelectedDetail.ResetParentDetailHeight((short)(-row.detailHeight));
                row.SelectedDetail = null;
            }
            row.detailHeight = 0;
            // The scroll bars are recomputed from the master grid, because the height change may
            // reach the top of the chain.
            dataGrid.masterGrid.ResetDetailScrolls();                
        }

        /// <summary>
        /// Works out where the selected block would land if dropped at the mouse cell. The block
        /// keeps its size and its grab offset, is kept inside the grid and may scroll the view by
        /// one step. The resulting drop indices are stored on dataGrid.selection, and the block's
        /// pixel rectangle goes into massUpdatingRect.
        /// </summary>
        private void CalcMovingRectangle()
        {
            ElredorDataGridSelectionBase sel = dataGrid.selection.SelectedGroup;
          
            // row0..row1 and col0..col1 are inclusive bounds. Example: rowTop 3 with rowCount 2
            // gives rows 3..4.
            int row0 = sel.rowTop;
            int row1 = row0 + sel.rowCount - 1;
            int col0 = sel.colLeft;
            int col1 = col0 + sel.colCount - 1;

            // Subtracting the bitmap start positions brings the mouse cell into the same index
            // space as the selection.
            int selRow = dataGrid.rowMouseMove - dataGrid.rowStartPosInBmp;
            int selCol = dataGrid.colMouseMove - dataGrid.colStartPosInBmp;

            // Taking off the grab offset keeps the block in the same place under the cursor.
            // Example: mouse row 10 with a row offset of 1 puts the block's top at row 9.
            int dropRow1 = selRow - dataGrid.selection.movingRectRowsOffset;
            int dropCol1 = selCol - dataGrid.selection.movingRectColsOffset;

            int maxRow = rows.VisibleRowCount() - 1;
            int maxCol = properties.defaultColumns.Count - 1;

            bool isColGroup = (dataGrid.selection.SelectionType == ElredorDataGridSelection.SelectionMode.Column);
            bool isRowGroup = (dataGrid.selection.SelectionType == ElredorDataGridSelection.SelectionMode.Row);

            if (dropRow1 < 0)
                dropRow1 = 0;
            if (dropCol1 < 0)
                dropCol1 = 0;

            #region takes dropRow2,dropCol2

            // dropRow2 is exclusive, one past the block's last row. Example: with maxRow 9, size 3
            // and dropRow1 8, dropRow2 becomes 11 and is clamped to 10, which moves dropRow1 to 7.
            int rGroupSize = row1 - row0 + 1;
            int dropRow2 = dropRow1 + rGroupSize;
            if (dropRow2 > maxRow + 1)
            {
                dropRow2 = maxRow + 1;
                dropRow1 = dropRow2 - rGroupSize;
            }
            // Scrolls down one step when a cell block passes the last shown row. Whole-row and
            // whole-column moves never scroll here, and there is no scroll when rowBottomIndex is
            // already the last row.
            if (vScroll.Visible && dropRow2 > rowBottomIndex && !isRowGroup && !isColGroup
                && rowBottomIndex < maxRow)
             
            {
                vScroll.Value += 1;
            }           
            int cGroupSize = col1 - col0 + 1;           
            int dropCol2 = dropCol1 + cGroupSize;

            // The horizontal step is tested before the column clamp below, unlike the rows. It is
            // also capped at hScroll.Maximum.
            if (hScroll.Visible && dropCol2 > columnRightIndex && !isRowGroup && !isColGroup && hScroll.Value + 1 <= hScroll.Maximum)
            {
                hScroll.Value += 1;
            }
            if (dropCol2 > maxCol + 1)
            {
                // Like the row clamp, this sets dropCol2 to maxCol + 1. A 2-column group at the
                // right edge therefore gives dropCol1 = maxCol - 1.
                dropCol2 = maxCol + 1;
                dropCol1 = dropCol2 - cGroupSize;
            }
           
            #endregion

            // A whole-column move spans the rows and a whole-row move spans the columns. These
            // overrides replace the clamped values computed above.
            if (isColGroup)
            {
                dropRow1 = 0;
                dropRow2 = maxRow - 1;
            }
            if (isRowGroup)
            {
                dropCol1 = 0;
                dropCol2 = maxCol;
            }

            // For a cell block, dropRow2 and dropCol2 are stored one past the last row and column.
            dataGrid.selection.dropRow1 = dropRow1;
            dataGrid.selection.dropRow2 = dropRow2;
            dataGrid.selection.dropCol1 = dropCol1;
            dataGrid.selection.dropCol2 = dropCol2;

            #region takes movingRect

            if (dropRow1 < 0)
                dropRow1 = 0;

            int end;
            ElredorDataGridRow endRow = null;
            // end is the right pixel edge of the block: the start of the first column after it, or
            // the right edge of the last column when the block reaches the end.
            if (dropCol2 < properties.defaultColumns.Count)
            {
                end = properties.defaultColumns[dropCol2].startPos;
            }
            else
            {
                end = properties.defaultColumns[properties.defaultColumns.Count - 1].startPos 
                    + properties.defaultColumns[properties.defaultColumns.Count - 1].width;
            }

            // Column moves start just below the header. Other moves start at the top of dropRow1,
            // except that a single row dragged onto the last row uses the mouse row. If that row
            // lookup gives null, Y keeps its previous value.
            if (isColGroup)
                properties.massUpdatingRect.Y = properties.headerHeight + 1;
            else
            {
                endRow = rows.GetRowAtVisibleIndex(rGroupSize == 1 && selRow == maxRow ? selRow : dropRow1);
                if (endRow != null)
                    properties.massUpdatingRect.Y = (int)endRow.startPos;
            }
            // Whole-row moves start at column columnLeftIndex. Other moves start at dropCol1.
            if (isRowGroup)
                properties.massUpdatingRect.X = properties.defaultColumns[columnLeftIndex].startPos;
            else
                properties.massUpdatingRect.X = properties.defaultColumns[dropCol1].startPos;

            // A whole-row move whose end passes columnRightIndex takes the full bounds width
            // instead of a computed width.
            if (isRowGroup && columnRightIndex < dropCol2)
                properties.massUpdatingRect.Width = bounds.Width;
            else
                properties.massUpdatingRect.Width = end - properties.massUpdatingRect.X;

            // A whole-column move reaching past rowBottomIndex takes the full bounds height.
            if (isColGroup && rowBottomIndex < dropRow2)
            {
                properties.massUpdatingRect.Height = bounds.Height;
            }
            else
            {
                int end1 = 0;
                // A single row dropped on the last row is as tall as that row. If that row is
                // missing, the last present row in dropRow1..selRow-1 is used instead.
                if (rGroupSize == 1 && selRow == maxRow)
                {
                    endRow = rows.GetRowAtVisibleIndex(selRow);
                    if (endRow != null)
                        end1 = endRow.height;
                    else
                    {
                        endRow = GetLastRow(dropRow1, selRow - 1);
                        if (endRow != null)
                            end1 = endRow.height;
                    }
                }
                else
                {
                    int end0 = 0;
                    // Otherwise end0 is the block's bottom pixel. It is the start of the row after
                    // the block, or the bottom of the last row when the block runs past maxRow.
                    // When the row at dropRow2 is missing, the bottom of the last present row in
                    // the block is used.
                    if (dropRow2 > maxRow)
                    {
                        endRow = rows.GetRowAtVisibleIndex(maxRow);
                        end0 = endRow.startPos + endRow.height;
                    }
                    else
                    {
                        endRow = rows.GetRowAtVisibleIndex(dropRow2);
                        if (endRow != null)
                            end0 = endRow.startPos;
                        else
                        {
                            endRow = GetLastRow(dropRow1, dropRow2 - 1);
                            if (endRow != null)
                                end0 = endRow.startPos + endRow.height;
                        }
                    }
                    // The height is that bottom minus the top already set in massUpdatingRect.Y.
                    end1 = end0 - properties.massUpdatingRect.Y;
                }
                properties.massUpdatingRect.Height = end1;
            }
            #endregion
        }

        /// <summary>
        /// Scans down from end to start and returns the highest-index row that GetRowAtVisibleIndex
        /// can supply. It returns null when no row is found or when start is greater than end.
        /// </summary>
        private ElredorDataGridRow GetLastRow(int start, int end)
        {
            ElredorDataGridRow row = null;
            for (int i = end; i >= start; i--)
            {
                row = rows.GetRowAtVisibleIndex(i);
                if (row != null)
                    return row;
                
            }
            return null;
        }

        /// <summary>
        /// The mirror of GetLastRow: scans up from start and returns the lowest-index row that is
        /// present, or null.
        /// </summary>
        private ElredorDataGridRow GetNextRow(int start, int end)
        {
            ElredorDataGridRow row = null;
            for (int i = start; i <= end; i++)
            {
                row = rows.GetRowAtVisibleIndex(i);
                if (row != null)
                    return row;               
            }
            return null;
        }



        /// <summary>
        /// Picks the image index by imageStyle: the column's cellImage, the row's image or the
        /// cell's image. A col of -1 means the tree column and uses the node's image. The result is
        /// the image width plus a 1-pixel gap, so a 16-pixel image gives 17. It is 0 when there is
        /// no image list, when the index is past its end, when the index is negative, or for any
        /// other imageStyle.
        /// </summary>
        private int GetCellImageWidth(ElredorDataGridRow row, int col)
        {
            int pictureInx = -1;
            int width = 0;

            if (col > -1)
            {
                switch (properties.imageStyle)
                {
                    case ElredorDataGridImageRenderingMode.Column:
                        pictureInx = properties.defaultColumns[col].cellImage;
                        break;
                    case ElredorDataGridImageRenderingMode.Row:
                        pictureInx = row.Image;
                        break;
                    case ElredorDataGridImageRenderingMode.Cell:
                        pictureInx = row.cells[col].Image;
                        break;
                }
            }
            else
                pictureInx = row.node.Image;

            if (dataGrid.imagelist == null ||
                pictureInx >= dataGrid.imagelist.Length)
                pictureInx = -1;

            if (pictureInx > -1)
                width = dataGrid.imagelist[pictureInx].Width + 1;

            return width;
        }      
       
        /// <summary>
        /// For a data column, the rectangle is inset by 1 pixel. Example: a column at 100 with
        /// width 80 and a row at 40 with height 20 give (99, 41, 79, 19). An empty rectangle is
        /// returned for a null row.
        /// </summary>
        private Rectangle GetCellRect(ElredorDataGridRow row, int col)
        {
            Rectangle myRect = Rectangle.Empty;
            if (row == null)
                return myRect;
            if (col > -1)
            {
                myRect = new Rectangle(properties.defaultColumns[col].startPos - 1,
                    row.startPos + 1,
                    properties.defaultColumns[col].width - 1,
                    row.height - 1);
            }
            else
            {
                // A col of -1 is the tree column. Its text area starts after the row header, the
                // parent collection's childsPosition, treeOffset, the expand image and the gap to
                // the text. Root nodes take their position from treeNodes.
                ElredorDataGridNode node = row.node;
                ElredorDataGridNodeCollection parentCol = node.parent == null ? treeNodes : node.parent.nodes;
                int startPos = properties.rowHeaderWidth
                    + parentCol.childsPosition + dataGrid.treeOffset;
                myRect = new Rectangle(startPos + dataGrid.treeExpandImageWidth
                    + dataGrid.treeDistTextAndImage,
                    (int)row.startPos,
                    properties.treeWidth - properties.rowHeaderWidth - parentCol.childsPosition + 1,
                    row.height - 1);
            }
            // In merge grids, a grouped column's cell may be taller than the row. The rectangle
            // then grows upward and keeps its bottom edge. Example: height 19 with _CellHeight 60
            // gives an extra of 41, so Y moves up 41 and the height becomes 60.
            if (properties.gridType == ElredorDataGridType.MergeCellGroupType &&
                col < properties.groupedColumns.Count)
            {
                int extraHeight = row.cells[col]._CellHeight - myRect.Height;
                myRect.Y -= extraHeight;
                myRect.Height += extraHeight;
            }
            return myRect;
        }

        /// <summary>
        /// Gives the area of the cell to the right of its image, found by shifting the left edge by
        /// GetCellImageWidth.
        /// </summary>
        internal Rectangle GetCellImageRect(ElredorDataGridRow row, int col)
        {
            Rectangle myRect = GetCellRect(row, col);
            int width = GetCellImageWidth(row, col);
            myRect.X += width;
            myRect.Width -= width;
            return myRect;
        }


        /// <summary>
        /// Works out the range covered when the selection is stretched to the mouse cell. On each
        /// axis, the range is the span from the selection's far edge to the mouse, or from the
        /// mouse to the selection's far edge. eY is the mouse's pixel Y, used to detect a pointer
        /// below the last row. The range goes to dataGrid.selection with inclusive ends, and the
        /// pixel rectangle goes to massUpdatingRect.
        /// </summary>
        private void CalcExtendRectangle(int eY)
        {
            ElredorDataGridSelectionBase sel = dataGrid.selection.SelectedGroup;
            int row0 = sel.rowTop;
            int row1 = row0 + sel.rowCount - 1;
            int col0 = sel.colLeft;
            int col1 = col0 + sel.colCount - 1;

            int selRow = dataGrid.rowMouseMove - dataGrid.rowStartPosInBmp;
            int selCol = dataGrid.colMouseMove - dataGrid.colStartPosInBmp;

            int dropRow1 = selRow - dataGrid.selection.movingRectRowsOffset - 1;
            int dropCol1 = selCol - dataGrid.selection.movingRectColsOffset;

            int maxRow = rows.VisibleRowCount() - 1;
            int maxCol = properties.defaultColumns.Count - 1;

            bool isColGroup = (dataGrid.selection.SelectionType == ElredorDataGridSelection.SelectionMode.Column);
            bool isRowGroup = (dataGrid.selection.SelectionType == ElredorDataGridSelection.SelectionMode.Row);

            int dropRow2 = -1;
            int dropCol2 = -1;

            ElredorDataGridRow row = null;

            // for rows:
            if (row0 < selRow)
            {
                // Example: with selection rows 2..4, mouse row 7 gives rows 2..7, with local
                // dropRow2 8 and stored dropRow2 7. Mouse row 0 gives rows 0..4. A mouse row
                // inside the selection, such as 3, shrinks the range to 2..3.
                dropRow1 = row0;
                dropRow2 = selRow + 1;
                dataGrid.selection.dropRow2 = dropRow2 - 1;
            }
            else
            {
                dropRow1 = selRow;
                dropRow2 = row1 + 1;
                dataGrid.selection.dropRow2 = dropRow2 - 1;
            }
            // After this clamp, the local and stored dropRow2 are both the inclusive last row.
            if (dropRow2 > maxRow)
            {
                dropRow2 = maxRow;
                dataGrid.selection.dropRow2 = dropRow2;
            }
            bool needResetDropRow = false;
            // When the last row is shown and the pointer is below its bottom edge, the range is
            // pinned to the last row. The flag makes the rectangle include that row's height.
            // Tree-style group grids skip this.
            if (maxRow == rowBottomIndex && properties.gridType != ElredorDataGridType.TreeStyleGroupType)
            {
                row = rows.GetRowAtVisibleIndex(maxRow);
                if ((row.startPos + row.height) <= eY)
                {
                    dropRow2 = maxRow;
                    dataGrid.selection.dropRow2 = dropRow2;
                    needResetDropRow = true;
                }
            }

            // for columns:
            if (col0 < selCol)
            {
                // Columns follow the row logic, but the column index has no upper clamp here.
                dropCol1 = col0;
                dropCol2 = selCol + 1;
                dataGrid.selection.dropCol2 = dropCol2 - 1;
            }
            else
            {
                dropCol1 = selCol;
                dropCol2 = col1 + 1;
                dataGrid.selection.dropCol2 = dropCol2 - 1;
            }

            #region takes :  dropRow1,dropRow2,dropCol1,dropCol2

            // set for start position
            dataGrid.selection.dropRow1 = dropRow1;
            dataGrid.selection.dropCol1 = dropCol1;

            // Scrolls down one step only for cell ranges, only within Maximum, and only while more
            // rows lie below rowBottomIndex.
            if (vScroll.Visible && dropRow2 >= rowBottomIndex && vScroll.Value + 1 <= vScroll.Maximum &&
                !isRowGroup && !isColGroup
                && (rowBottomIndex + 1) < rows.VisibleRowCount())
            {
                vScroll.Value += 1;
                // Thread.Sleep blocks the calling thread, so each scroll step pauses the drag for
                // 50 ms. This limits how fast repeated calls scroll.
                System.Threading.Thread.Sleep(50);
            }
            // Scrolls right by the width of column dropCol2, then pauses 200 ms. When dropCol2 is
            // past the last column, the view jumps straight to Maximum.
            if (hScroll.Visible && dropCol2 >= columnRightIndex && !isRowGroup && !isColGroup)
            {
                if (dropCol2 < properties.defaultColumns.Count)
                {
                    int half_width = properties.defaultColumns[dropCol2].width;
                    if (hScroll.Value + half_width <= hScroll.Maximum)
                    {
                        hScroll.Value += half_width;
                        System.Threading.Thread.Sleep(200);
                    }
                }
                else
                    hScroll.Value = hScroll.Maximum;
            }
            #endregion

            // for taking real ranges

            if (isColGroup)
            {
                // Whole-column ranges cover rows 0..maxRow and whole-row ranges cover columns
                // 0..maxCol. Both are stored as inclusive ends.
                dropRow1 = 0;
                dropRow2 = maxRow;                
                dataGrid.selection.dropRow1 = dropRow1;
                dataGrid.selection.dropRow2 = dropRow2;            
            }
            if (isRowGroup)
            {
                dropCol1 = 0;
                dropCol2 = maxCol;
                dataGrid.selection.dropCol1 = dropCol1;
                dataGrid.selection.dropCol2 = dropCol2;
            }

            // end is the bottom pixel of the range. It is the top of row dropRow2, plus that row's
            // height when the mouse is on the last row or the pointer was below it.
            int end = 0;
            row = rows.GetRowAtVisibleIndex(dropRow2);
            if (row != null)          
            {
                end = row.startPos;
                if (selRow == maxRow || needResetDropRow)
                     end += row.height;
            }
            else
            {
                // When row dropRow2 is missing, the bottom of the last present row in
                // dropRow1..dropRow2-1 is used.
                row = GetLastRow(dropRow1, dropRow2 - 1);
                if (row != null)
                    end = row.startPos + row.height;
            }

            int end1;
            if (dropCol2 < properties.defaultColumns.Count)
            {
                end1 = properties.defaultColumns[dropCol2].startPos;
            }
            else
            {
                end1 = properties.defaultColumns[properties.defaultColumns.Count - 1].startPos
                    + properties.defaultColumns[properties.defaultColumns.Count - 1].width;
            }

            // If row dropRow1 is missing, the top comes from the next present row up to dropRow2.
            // Y is left as it was when dropRow1 is out of range.
            if (isColGroup)
                properties.massUpdatingRect.Y = properties.headerHeight + 1;
            else if (dropRow1 > -1 && dropRow1 < rows.VisibleRowCount())
            {
                row = rows.GetRowAtVisibleIndex(dropRow1);
                if (row != null)
                    properties.massUpdatingRect.Y = (int)row.startPos;
                else
                {
                    row = GetNextRow(dropRow1 + 1, dropRow2);
                    if (row != null)
                        properties.massUpdatingRect.Y = (int)row.startPos;
                }
            }
            if (isRowGroup && dropCol1 > -1)
                properties.massUpdatingRect.X = properties.defaultColumns[columnLeftIndex].startPos;
            else if (dropCol1 > -1)
                properties.massUpdatingRect.X = properties.defaultColumns[dropCol1].startPos;

            // The width and height follow the same full-bounds rules as CalcMovingRectangle.
            if (isRowGroup && columnRightIndex < dropCol2)
                properties.massUpdatingRect.Width = bounds.Width;
            else
                properties.massUpdatingRect.Width = end1 - properties.massUpdatingRect.X;

            if (isColGroup && rowBottomIndex < dropRow2)
            {
                properties.massUpdatingRect.Height = bounds.Height;
            }
            else
                properties.massUpdatingRect.Height = end - properties.massUpdatingRect.Y;
        }

        //-- get source collection for fill horizontal(for Sum)--//
        private ArrayList GetHorizontalSourceList(int row0, int row1, int col0, int col1)
        {
           
            // Builds one FillInfo for each column col0..col1 from the cell in row row1, which is
            // the last source row. The step is the numeric difference between that cell and the
            // cell above it in row row0. Example: 5 in row0 and 8 in row1 give a step of 3.
            ArrayList sourceList = new ArrayList();                      

            {
                // Row indices past the last visible row are pulled back to it.
                int maxRow = rows.VisibleRowCount() - 1;
                if (row1 > maxRow)
                    row1 = maxRow;
                if (row0 > maxRow)
                    row0 = maxRow;

                ElredorDataGridRow gridRow0 = null;
                ElredorDataGridRow gridRow1 = rows.GetRowAtVisibleIndex(row1);

                if (row0 > -1)
                    gridRow0 = rows.GetRowAtVisibleIndex(row0);

                FillInfo fillInfo = null;
                string _text;
                string text0;
                bool _isNumeric = false;
                bool isNegative = false;
                double dblVal1 = double.NaN;
                double dblVal0 = double.NaN;
                double diffVal = 1;

                // When row0 is below row1, the default step is -1. When row0 equals row1, the
                // default step stays 1.
                if (row0 > row1)
                    diffVal = -1;

                for (int colindex = col0; colindex <= col1; colindex++)
                {
                    dblVal1 = double.NaN;
                    dblVal0 = double.NaN;
                    _text = "";
                    text0 = "";

                    // The placeholder FillInfo keeps a NaN value for non-numeric cells, and the
                    // fill loops copy instead of counting in that case.
                    fillInfo = new FillInfo("", double.NaN, double.NaN, false,true);                   
                    ElredorDataGridCell cell = gridRow1.Cells[colindex];
                    // A cellHash entry means this cell was a read-only fill target, so the text is
                    // read from the source cell it recorded.
                    MassUpdatingReadOnlyCell cellMassUPdate = cellHash[cell.GetHashCode()] as MassUpdatingReadOnlyCell;
                    if (cellMassUPdate != null)
                    {
                        cell = cellMassUPdate.cell ;
                    }
                    if (cell.DataType == TypeCode.Object)
                        _text = cell.DisplayingText;
                    else
                        _text = cell.Text;
                  
                    // _text is passed by reference, so the text kept in FillInfo is whatever
                    // SplitTextToDouble leaves in it.
                    _isNumeric = Utilities.SplitTextToDouble(ref _text, ref dblVal1, ref isNegative);
                  

                    if (!double.IsNaN(dblVal1))
                    {
                        if (gridRow0 != null && row0 != row1 && row0 > -1)
                        {
                            cell = gridRow0.Cells[colindex];
                            cellMassUPdate = cellHash[cell.GetHashCode()] as MassUpdatingReadOnlyCell;
                            if (cellMassUPdate != null)
                            {
                                cell = cellMassUPdate.cell;
                            }
                            if (cell.DataType == TypeCode.Object)
                                text0 = cell.DisplayingText;
                            else
                                text0 = cell.Text;

                            Utilities.SplitTextToDouble(ref text0, ref dblVal0);

                            if (!double.IsNaN(dblVal0))
                            {
                                diffVal = dblVal1 - dblVal0;
                            }
                        }
                        else if (row0 < 0)
                        {
                            // With no earlier row, the step is -1.
                            diffVal = -1;
                        }
                        fillInfo.SetValues(_text, dblVal1, diffVal, _isNumeric, isNegative);
                    }
                    sourceList.Add(fillInfo);
                }               
            }
          
            return sourceList;
        }

        //-- get source collection for fill vertical( for Sum)--//
        private ArrayList GetVerticalSourceList(int row0, int row1, int col0, int col1)
        {         
            // Builds one FillInfo for each row row0..row1 from the cell in column col1. The step
            // is the difference from the cell in column col0 of the same row. The list stops at
            // the first missing row, so it can be shorter than the range.
            ArrayList sourceList = new ArrayList();
         
            ElredorDataGridRow row = null;
          
            FillInfo fillInfo = null;
            string _text ="" ;
            string text0 = "";
            bool _isNumeric = false;
            bool isNegative = false;
            double dblVal1 = double.NaN;
            double dblVal0 = double.NaN;
            double diffVal = 1;

            for (int rowindex = row0; rowindex <= row1; rowindex++)
            {
                dblVal1 = double.NaN;
                dblVal0 = double.NaN;
                _text = "";
                text0 = "";

                fillInfo = new FillInfo("", double.NaN, double.NaN, false,false);              

                row = rows.GetRowAtVisibleIndex(rowindex);
                if (row == null)
                    break;

                ElredorDataGridCell cell = row.Cells[col1];
                MassUpdatingReadOnlyCell cellMassUPdate = cellHash[cell.GetHashCode()] as MassUpdatingReadOnlyCell;
                if (cellMassUPdate != null)
                {
                    cell = cellMassUPdate.cell;
                }
                if (cell.DataType == TypeCode.Object)
                    _text = cell.DisplayingText;
                else
                    _text = cell.Text;
              
                _isNumeric = Utilities.SplitTextToDouble(ref _text, ref dblVal1, ref isNegative);       
                
                if (!double.IsNaN(dblVal1))
                {
                    if (row != null && col0 != col1 && col0 > -1)
                    {
                        cell = row.Cells[col0];
                        cellMassUPdate = cellHash[cell.GetHashCode()] as MassUpdatingReadOnlyCell;
                        if (cellMassUPdate != null)
                        {
                            cell = cellMassUPdate.cell;
                        }
                        if (cell.DataType == TypeCode.Object)
                        {
                            text0 = cell.DisplayingText;
                        }
                        else
                            text0 = cell.Text;

                        Utilities.SplitTextToDouble(ref text0, ref dblVal0);

                        if (!double.IsNaN(dblVal0))
                        {
                            diffVal = dblVal1 - dblVal0;
                        }
                    }
                    else if (col0 < 0)
                    {
                        // With no earlier column, the step is -1.
                        diffVal = -1;
                    }
                    fillInfo.SetValues(_text, dblVal1, diffVal, _isNumeric, isNegative);
                }
                sourceList.Add(fillInfo);
            }
         
            return sourceList;
        }

        //-- Init- fill rows and cols-//
        private void DragAndFill_Init(int fillMode, ref int ibCol2, ref int ibRow1, ref int ibRow2,
            ref int irCol1, ref int irCol2, ref int irRow2, int sourceCol2, int sourceRow2)
        {
            // Sets the bottom target bounds (ib) and the right target bounds (ir) from the mode.
            // Modes 0 and 7 grow the bottom area below the source. Mode 0 also grows the right
            // area. Modes 2 and 3 point the bottom bounds at source rows past dropRow2, and modes
            // 1 and 3 point the right bounds at source columns past dropCol2; these are the areas
            // the fill methods clear. Any other mode leaves every ref argument as the caller
            // passed it.
            if (fillMode == 0 || fillMode == 7)
            {
                ibCol2 = sourceCol2;
                ibRow1 = sourceRow2 + 1;
                ibRow2 = dataGrid.selection.dropRow2;
                if (fillMode == 0)
                {
                    irRow2 = dataGrid.selection.dropRow2;
                    irCol1 = sourceCol2 + 1;
                    irCol2 = dataGrid.selection.dropCol2;
                }
            }
            else if (fillMode == 1)
            {
                ibCol2 = dataGrid.selection.dropCol2;
                ibRow1 = sourceRow2 + 1;
                ibRow2 = dataGrid.selection.dropRow2;

                irRow2 = sourceRow2;
                irCol1 = dataGrid.selection.dropCol2 + 1;
                irCol2 = sourceCol2;
            }
            else if (fillMode == 2)
            {
                ibCol2 = sourceCol2;
                ibRow1 = dataGrid.selection.dropRow2 + 1;
                ibRow2 = sourceRow2;

                irRow2 = dataGrid.selection.dropRow2;
                irCol1 = sourceCol2 + 1;
                irCol2 = dataGrid.selection.dropCol2;
            }
            else if (fillMode == 3)
            {
                ibCol2 = sourceCol2;
                ibRow1 = dataGrid.selection.dropRow2 + 1;
                ibRow2 = sourceRow2;

                irRow2 = sourceRow2;
                irCol1 = dataGrid.selection.dropCol2 + 1;
                irCol2 = sourceCol2;
            }
        }
        /// <summary>
        /// Compares the source block with the drop range on dataGrid.selection and returns the
        /// first matching mode, or -1. The order of tests matters. Identical ranges match mode 0
        /// first, and mode 7 is tested before mode 2.
        /// </summary>
        private int DragAndFill_FindFillMode(int selCol1, int selCol2, int selRow1, int selRow2)
        {
            // Fill right
            if (selCol1 == dataGrid.selection.dropCol1 && selRow1 == dataGrid.selection.dropRow1
                && selCol2 <= dataGrid.selection.dropCol2 && selRow2 <= dataGrid.selection.dropRow2)
            {
                return 0;
            }
            // Fill left
            if (selCol1 == dataGrid.selection.dropCol1 && selRow1 == dataGrid.selection.dropRow1
               && selCol2 > dataGrid.selection.dropCol2 && selRow2 <= dataGrid.selection.dropRow2)
            {
                return 1;
            }

            // Fill top
            if (selCol2 == dataGrid.selection.dropCol2 && selRow1 == dataGrid.selection.dropRow1
               && selCol1 > dataGrid.selection.dropCol1 && selRow2 <= dataGrid.selection.dropRow2)
            {
                // Mode 7 is the same top row and right column as the source, with the drop range
                // starting further left and reaching at least as far down.
                return 7;
            }

            // Fill bottom
            if (selCol1 == dataGrid.selection.dropCol1 && selRow1 == dataGrid.selection.dropRow1
                && selCol2 <= dataGrid.selection.dropCol2 && selRow2 > dataGrid.selection.dropRow2)
            {
                return 2;
            }

            // Fill bottom and left
            if (selCol1 == dataGrid.selection.dropCol1 && selRow1 == dataGrid.selection.dropRow1
               && selCol2 > dataGrid.selection.dropCol2 && selRow2 > dataGrid.selection.dropRow2)
            {
                return 3;
            }

            // Fill top right
            if (selCol2 == dataGrid.selection.dropCol2 && selRow2 == dataGrid.selection.dropRow2
                && selCol1 >= dataGrid.selection.dropCol1 && selRow1 > dataGrid.selection.dropRow1)
            {
                return 4;
            }

            // Fill top right and left
            if (selCol2 == dataGrid.selection.dropCol2 && selRow1 == dataGrid.selection.dropRow1
               && selCol1 > dataGrid.selection.dropCol1 && selRow2 >= dataGrid.selection.dropRow2)
            {
                return 5;
            }

            // Fill bottom left
            if (selCol1 == dataGrid.selection.dropCol1 && selRow2 == dataGrid.selection.dropRow2
               && selCol2 < dataGrid.selection.dropCol2 && selRow1 > dataGrid.selection.dropRow1)
            {
                return 6;
            }
            return -1;
        }
       
        //-- Fill bottom area--//
        private void DragAndFill_BottomFillArea(int fillMode, int sourceRow1, int sourceRow2, int sourceCol1, int sourceCol2,
            int ibRow1, int ibRow2, int ibCol2)
        {
            // Writes rows ibRow1..ibRow2 across columns sourceCol1..ibCol2. Each target row reads
            // the source row at the same distance from sourceRow1, so rows already filled feed
            // later rows. Example: source rows 2..3 filled down to 7 copy 2→4, 3→5, 4→6 and 5→7,
            // which repeats the two-row pattern.
            ArrayList verSourceList = null;
            if (dataGrid.extendMode == ElredorDataGrid.ExtendMode.FillSeries)
            {
                if (fillMode == 0 || fillMode == 1 || fillMode == 7)
                {
                    // The series steps come from the last two source rows, or from the single
                    // source row when there is only one.
                    verSourceList = GetHorizontalSourceList(
                        ((sourceRow2 == sourceRow1) ? (sourceRow2) : (sourceRow2 - 1)),
                        sourceRow2, sourceCol1, sourceCol2);
                }
            }

            bool CellIsEditable = true;
            int x = 0;
            int n = 1;

            int xx = sourceRow1;
            for (int i = ibRow1; i <= ibRow2; i++)
            {
                ElredorDataGridRow sourceRow = rows.GetRowAtVisibleIndex(xx);
                ElredorDataGridRow bottomRow = rows.GetRowAtVisibleIndex(i);
                // A missing source row or a missing target row both end the fill.
                if (sourceRow == null)
                    break;
                if (bottomRow == null )
                    return;

                x = 0;
                for (int j = sourceCol1; j <= ibCol2; j++, x++)
                {
                    ElredorDataGridCell bottomCell = bottomRow.Cells[j];
                    ElredorDataGridCell sourceCell = sourceRow.Cells[j];
                   
                    CellIsEditable = bottomCell.IsEditable();
                    // Modes 0, 1 and 7 fill the cells. Modes 2 and 3 clear them.
                    if (fillMode == 0 || fillMode == 1 || fillMode == 7)
                    {
                        MassUpdatingReadOnlyCell cellMassUpdate = cellHash[sourceCell.GetHashCode()] as MassUpdatingReadOnlyCell;
                        if (cellMassUpdate != null)
                        {
                            sourceCell = cellMassUpdate.cell;
                        }
                        // Only the first source recorded for a read-only target is kept. Later
                        // reads of that target are redirected to it, so the repeating chain
                        // continues through cells that cannot be written.
                        if (!CellIsEditable && !cellHash.ContainsKey(bottomCell.GetHashCode()))
                        {
                            cellHash.Add(bottomCell.GetHashCode(),
                                new MassUpdatingReadOnlyCell(sourceCell));
                        }
                        if (dataGrid.extendMode == ElredorDataGrid.ExtendMode.Copy)
                        {
                            if (CellIsEditable)
                            {
                                // A series value stored for a read-only source is passed on ahead
                                // of that cell's own value. An Object-typed source copied into a
                                // typed target gives its displayed text.
                                if (cellMassUpdate != null && cellMassUpdate.filledText != null)
                                    bottomCell.Value = cellMassUpdate.filledText;                                                                                              
                                else if (bottomCell.DataType != TypeCode.Object && sourceCell.DataType == TypeCode.Object)
                                    bottomCell.Value = sourceCell.DisplayingText;                                
                                else
                                    bottomCell.Value = sourceCell.Value;
                            }
                        }
                        else if(dataGrid.extendMode == ElredorDataGrid.ExtendMode.FillSeries)
                        {
                            // x is the column's offset from sourceCol1, which matches the index in
                            // the list built per column.
                            FillInfo fillInfo = (FillInfo)verSourceList[x];
                            // Non-numeric sources, and Object cells on both sides, are copied
                            // instead of stepped.
                            if (double.IsNaN(fillInfo.dblValue) ||
                                (bottomCell.DataType == TypeCode.Object && sourceCell.DataType == TypeCode.Object))
                            {
                                if (CellIsEditable)
                                {
                                    if(cellMassUpdate !=null && cellMassUpdate.filledText !=null)
                                        bottomCell.Value = cellMassUpdate.filledText;
                                    else
                                        bottomCell.Value = sourceCell.Value;
                                }
                                continue;
                            }
                            // n counts the target rows from 1. A read-only target keeps its series
                            // text in the cellHash entry that was added for it above.
                            if (CellIsEditable)
                                bottomCell.Value = fillInfo.GetFilledText(n);
                             else
                             {
                                 (cellHash[bottomCell.GetHashCode()] as MassUpdatingReadOnlyCell).filledText = 
                                     fillInfo.GetFilledText(n);
                             }
                        } //end of else if (dataGrid.extendMode == ElredorDataGrid.ExtendMode.FillSeries)
                    }
                    else
                    {
                        if (CellIsEditable)
                        {
                            if (fillMode == 2 || fillMode == 3)
                            {
                                bottomCell.Text = "";
                            }
                        }
                    }
                } //end of for (int j = sourceCol1; j <= ibCol2; j++, x++)
                xx += 1;
                n++;
            }
        }

        //-- fill rows --//
        private void DragAndFill_RightFillEmptyArea(int fillMode, int sourceCol1, int sourceCol2, int sourceRow1,
            int irCol1, int irCol2, int irRow2)
        {
           
            // Writes columns irCol1..irCol2 across rows sourceRow1..irRow2. Source column i starts
            // at sourceCol1 and moves with the target. Example: source columns 1..2 filled to 5
            // copy 1→3, 2→4 and 3→5.
            ArrayList horSourceList = null;
            if(dataGrid.extendMode == ElredorDataGrid.ExtendMode.FillSeries)
            {
                if (fillMode == 0 || fillMode == 2)
                {
                    // Steps come from the last two source columns, or from the only one when the
                    // source is one column wide.
                    if (sourceCol2 - 1 >= sourceCol1)
                        horSourceList = GetVerticalSourceList(sourceRow1, irRow2, sourceCol2 - 1, sourceCol2);
                    else
                        horSourceList = GetVerticalSourceList(sourceRow1, irRow2, sourceCol1, sourceCol2);
                }
            }

           
            bool CellIsEditable = true;
            int x = 0;
            int n = 1;
            int i = 0;
            FillInfo fillInfo = null;


            for (int row = sourceRow1; row <= irRow2; row++)
            {

                ElredorDataGridRow row1 = rows.GetRowAtVisibleIndex(row);
                if (row1 == null)
                    break;

                if (dataGrid.extendMode == ElredorDataGrid.ExtendMode.FillSeries &&
                    fillMode != 1 && fillMode != 3)
                {
                    // One FillInfo is taken per row. The list covers the same row range and also
                    // stops at the first missing row, so x stays in step with row.
                    fillInfo = (FillInfo)horSourceList[x++];
                }

                

                i = sourceCol1;
                // n restarts at 1 for each row and counts the target columns.
                n = 1;
                for (int col = irCol1; col <= irCol2; i++, n++, col++)
                {
                    ElredorDataGridCell row_Cell = row1.Cells[col];
                    ElredorDataGridCell Row_Cell2 = row1.Cells[i];

                    CellIsEditable = row_Cell.IsEditable();
                    if (fillMode == 0 || fillMode == 2)
                    {
                        MassUpdatingReadOnlyCell cellMassUpdate = cellHash[Row_Cell2.GetHashCode()] as MassUpdatingReadOnlyCell;
                        if (cellMassUpdate != null)
                        {
                            Row_Cell2 = cellMassUpdate.cell;
                        }
                        // As in the bottom fill, a read-only target records its source once, so
                        // later columns that read it go through to that source.
                        if (!CellIsEditable && !cellHash.ContainsKey(row_Cell.GetHashCode()))
                        {
                            cellHash.Add(row_Cell.GetHashCode(),
                                new MassUpdatingReadOnlyCell(Row_Cell2));
                        }

                        if(dataGrid.extendMode == ElredorDataGrid.ExtendMode.FillSeries)
                        {
                            if (double.IsNaN(fillInfo.dblValue) ||
                                (row_Cell.DataType == TypeCode.Object && Row_Cell2.DataType == TypeCode.Object))
                            {
                                if (CellIsEditable)
                                {
                                    if (cellMassUpdate != null && cellMassUpdate.filledText != null)
                                        row_Cell.Value = cellMassUpdate.filledText;
                                    else
                                        row_Cell.Value = Row_Cell2.Value;
                                }
                                continue;
                            }
                            if (CellIsEditable)
                                row_Cell.Value = fillInfo.GetFilledText(n);
                            else
                            {
                                (cellHash[row_Cell.GetHashCode()] as MassUpdatingReadOnlyCell).filledText =
                                    fillInfo.GetFilledText(n);
                            }
                        }
                        else if(dataGrid.extendMode == ElredorDataGrid.ExtendMode.Copy)
                        {
                            if (CellIsEditable)
                            {
                                if (cellMassUpdate != null && cellMassUpdate.filledText != null)
                                    row_Cell.Value = cellMassUpdate.filledText;
                                else if (row_Cell.DataType != TypeCode.Object && Row_Cell2.DataType == TypeCode.Object)
                                    row_Cell.Value = Row_Cell2.DisplayingText;
                                else
                                    row_Cell.Value = Row_Cell2.Value;
                            }
                        }
                        
                    }
                    else
                    {
                        // Modes 1 and 3 empty the editable cells in the right area and leave
                        // read-only cells unchanged.
                        if (CellIsEditable)
                        {
                            if (fillMode == 1 || fillMode == 3)
                            {
                                row_Cell.Text = "";
                            }
                        }
                    }
                }
            }
        }

        //--------------------------------------------------------------


    }
}
