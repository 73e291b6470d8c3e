/*
 * Handles mouse moves and releases for the grid. OnGridMouseMove first calls MouseMove_Init to
 * find the column, row and cell under the pointer. With no button held it only updates cursors and
 * the drop-down hover image; during a drag it routes to resizing, range selection, rectangle
 * moving or column repositioning. The MouseUp helpers finish these gestures: caption clicks, block
 * moves of cell contents into a drop area, row-group drops, column moves, detail toggles, filter
 * windows and header sorting. They share fields such as rowM, colM, colResize, rowResize,
 * redrawBitmaps and refreshGrid with dataGrid's prevPointResize, rowOnEdit and colOnEdit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Weltador.Elredor.Explorer.Interfaces;
namespace Weltador.Elredor.Windows.Forms.DataGrid
{
	public partial class ElredorDataGridComponent : IDisposable
	{
        #region Cell Helper functions
        /// <summary>
        /// irow is a visible-row index and icol an index into defaultColumns. When a row exists at
        /// irow and icol is valid, that cell's own editor is returned. When irow is -1 or no row is
        /// found, it falls back to the column's default editor. A negative icol gives null.
        /// Example: GetCellEditor(-1, 2) returns defaultColumns[2].Editor.
        /// </summary>
        private ElredorDataGridEditor GetCellEditor(int irow, int icol)
		{			
			if( irow >-1 )
			{
				ElredorDataGridRow row=rows.GetRowAtVisibleIndex(irow);
				if(null!=row && icol>-1)
					return row.cells[(long)icol].Editor;
			}
			if( icol > -1 )
				return properties.defaultColumns[icol].Editor;
			return null;
		}
        #endregion

        #region MouseMove Event:

		/// <summary>
		/// Handles a drag on a separator, measured against dataGrid.prevPointResize. rowResize ==
		/// -1 selects horizontal work along X: a column width, the tree width or the row header
		/// width. Otherwise colResize == -1 selects vertical work along Y: a row, detail or column
		/// header height. Both oColumn and oRow are reassigned inside before they are read.
		/// </summary>
		private void MouseMove_HandleResizing(ElredorDataGridColumn oColumn, ElredorDataGridRow oRow, int eX, int eY)
		{
			//start resizing ---
			if( rowResize == -1 ) //Column Resizing
			{
				// distance is a shared short field. Moves of 3 pixels or less either way are
				// ignored, so nothing changes until the pointer is 4 or more pixels from the last
				// accepted edge. Example: prevPointResize 100 and eX 103 give distance 3, which is
				// ignored; eX 104 gives 4, which is applied.
				distance = (short)(eX-dataGrid.prevPointResize);
				
				if( distance <= 3 && distance >= -3 )
					return;
				bool drawLineChanged = false;
				// colResize holds the defaultColumns index whose right edge is dragged. The else
				// branch covers the tree column and row header separators instead.
				if( colResize > -1 ) //Do resizing on column
				{
					oColumn = properties.defaultColumns[colResize];
					
					// Fixed columns keep their width. Returning here also leaves prevPointResize
					// where it was.
					if( oColumn.dataFixed )
						return;

					//do the resizing only if its columns width is above minimum, otherwise don't do
					// add above minimum and xmax also
					if( oColumn.width+distance > dataGrid.minimumColumnWidth && 
						oColumn.startPos+oColumn.width+distance<bounds.Width)
					{
						//if the autofill is on and the columns length exceeds the component width ,no further resizing allowed
						//further resizing can be done after setting autofill property false and creating the scroll bar
						if( properties.autoFillColumns ) 
						{
							// With autofill on, the column width is not changed during the drag. A
							// grid image is captured once, while dashLineBackGround is still null,
							// and kept for later moves. Only the pointer X is then recorded in
							// resizeEndPos and a repaint is requested. drawLineChanged stays
							// false, so distance keeps being measured from the drag start.
							if( dashLineBackGround == null )
							{						
								resizeEndPos = -1;
								dashLineBackGround = GetScreenImage();
							}

							//distance added
							resizeEndPos =eX;
                            dataGrid.Invalidate(false);
						}
						else
						{
							// The column width and the columns' total width move by the same
							// distance, and _ColumnsLengthChange passes the new width on.
							// drawLineChanged lets prevPointResize advance. redrawBitmaps marks
							// the cached bitmaps for redrawing.
							oColumn.width += distance;
							properties.defaultColumns.totalWidth += distance;
							//Modify the column of the associated datatable also with the width of the columns
							properties.defaultColumns._ColumnsLengthChange(oColumn);
							drawLineChanged = true;
							redrawBitmaps = true;

                            if (!dataGrid.isSelected)
                            {
                                dataGrid.Invalidate(false);
                            }

							// Shrinking a column while a horizontal scrollbar shows can leave
							// blank space at the right when the last column is the rightmost one
							// displayed. maxX is the usable width: bounds width, minus the
							// vertical scrollbar, plus 2, and minus the header bottom row height
							// in HighGraphics mode. Example: width 500 and scrollbar 17 give maxX
							// 485; a last column ending at 470 makes the scrollbar move to its
							// end.
							int lastIndex = properties.defaultColumns.Count - 1;
							if( lastIndex > -1 && hScroll.Visible)
							{
								// The earlier invalidate runs only when isSelected is false. This
								// one covers the isSelected case, so with a horizontal scrollbar
								// the grid is invalidated in both states.
								if(dataGrid.isSelected)
									dataGrid.Invalidate(false);

								int maxX = bounds.Width - (vScroll.Visible ? vScroll.Width : 0) + 2;
								if(properties.graphicMode == ElredorDataGridGraphicMode.HighGraphics)
									maxX -= dataGrid.highGraphicsHeaderBottomRowHeight;
								
								ElredorDataGridColumn elredorDataGridColumn = properties.defaultColumns[lastIndex];
								int bottomX = elredorDataGridColumn.startPos + elredorDataGridColumn.width;

								if( ( columnRightIndex == lastIndex) && (bottomX < maxX ) )
									hScroll.MoveToBottom();
							}
						}
					}
				}
				else //No change on Column level,Change done to row level

				{
					// redrawBitmaps starts false here and becomes true only when one of the two
					// resizes below is accepted. It then decides the invalidate at the end of this
					// branch.
					redrawBitmaps = false;
					// Tree width resize runs only for TreeType grids while colOnEdit is -1. The
					// tree must stay wider than 4 pixels, and tree plus row headers plus 20 must
					// fit the bounds. Example: tree 100, headers 30, bounds 300 and distance 10
					// give 110+30+20 = 160, which is accepted. The column anchors shift by
					// -distance.
					if( dataGrid.colOnEdit ==-1 && properties.treeWidth+distance>4 && properties.gridType == ElredorDataGridType.TreeType 
						&&	(properties.treeWidth+distance+properties.rowHeaderWidth+20<bounds.Width)) //If at node Level
					{				
						properties.treeWidth+=distance;
						properties.defaultColumns.TotalWidth+=distance;
						if( distance != 0 )
							properties.defaultColumns.ResizeColumnsAnchors(null,-1,-distance);
						redrawBitmaps = true;
						drawLineChanged = true;
					}
					else if( dataGrid.colOnEdit ==-2 && properties.rowHeaderWidth+distance>4 
							  && dataGrid.onColumnSeperator  && resizeRowHeaders)
					{										  
						// Row header width resize needs colOnEdit -2, the pointer on a column
						// separator and resizeRowHeaders enabled. The header must stay wider than
						// 4 pixels. Columns shift by -distance, so the horizontal scroll position
						// and maximum are recomputed.
						properties.rowHeaderWidth+=distance;
						if( distance != 0 )
							properties.defaultColumns.ResizeColumnsAnchors(null,-1,-distance);
						SetHScrollPos();
						hScroll.SetMaximumValue();
						redrawBitmaps = true;
						drawLineChanged = true;
					}

					if(redrawBitmaps && !dataGrid.isSelected)
                        dataGrid.Invalidate(false);
					
				}

				// prevPointResize moves forward only when a width really changed, so a rejected
				// resize keeps measuring from the last accepted edge. It is stored in the same
				// coordinates as eX.
				if( drawLineChanged ) //it is set when there is a change in x direction
					dataGrid.prevPointResize = eX;
				
			}
					else if( colResize == -1 ) //if row reszing
			{			
				// The vertical branch has no 3-pixel dead zone. prevPointResize is set to eY at
				// its end even when a change is rejected, so each move is measured from the
				// previous event, not from the last accepted edge.
				distance = (short)(eY-dataGrid.prevPointResize);

				if( rowResize > -1 ) // Resizing row level
				{
					int prevHeight = -1;
					int nodeStartPos = -1;

					// maxY is the client bottom above any horizontal scrollbar. A resized row's
					// bottom must stay above it.
					int maxY = bounds.Height - (hScroll.Visible ? hScroll.Height : 0);

					oRow = rows.GetRowAtVisibleIndex( rowResize );
					// A tree node at the visible index takes precedence. Otherwise the row is
					// used, or its detail panel when master-detail resizing is on, the row is
					// expanded and a detail is selected.
					ElredorDataGridNode node=GetTreeNode(rowResize);
					bool resizingDetail=false;

					if(null != node)
					{
						prevHeight=node.height;
						nodeStartPos=node.startPos;
					}
					else
					{
						resizingDetail= this.dataGrid.masterDetailResizable && oRow.detailExpanded && oRow.SelectedDetail != null ;
						if( resizingDetail )
							prevHeight=oRow.detailHeight;
						else
							prevHeight=oRow.height;
						nodeStartPos=oRow.startPos;
					}

					int newHeight = prevHeight + distance;
				
					// prevHeight > -1 excludes the initial value. The new height must exceed 4 and
					// the new bottom must stay above maxY. Example: startPos 200, height 20,
					// distance 5 and maxY 400 give a bottom of 225, which is accepted.
					if( prevHeight > -1 && newHeight > 4 && nodeStartPos+newHeight<maxY) //Row Heightmust greater than 4 pixels
					{
						
						// totalHeightResized sums every accepted height change, whether row, node
						// or detail.
						rows.totalHeightResized += distance;
									
						if( node!=null ) 
						{
							// A node with a data row changes both the data row height and the node
							// height by the same amount.
							if( node.dataRow != null )
								node.dataRow._RowHeight += distance;

							node.NodeHeight+=distance;
						}
						else
						{
							if( resizingDetail)
							{
								oRow.detailHeight += distance;
								// Rectangle is a struct, so rect is a copy. Its grown height is
								// written back through _ClientRectangle, and
								// ResetParentDetailHeight passes the same delta to the enclosing
								// detail.
								Rectangle rect=oRow.SelectedDetail.bounds.Rect;
								rect.Height+=distance;
								oRow.SelectedDetail._ClientRectangle=rect;	
								oRow.SelectedDetail.ResetParentDetailHeight(distance);
							}
							else
							{
								oRow._RowHeight += distance;
							}
						}

						redrawBitmaps = true;
                        
                        if (!dataGrid.isSelected)
                        {
                            dataGrid.Invalidate(false);
                        }
						// Marks both scrollbars for a reset after any accepted height change.
						bBothScrollReset = true;
					}
				}
				else if( dataGrid.rowOnEdit==-2 && resizeColumnHeaders ) //Change done at the Header Level of Row
				{
					// Column header resize applies when rowOnEdit is -2 and resizeColumnHeaders is
					// set. The height must be above 4 and below the client height minus the
					// horizontal scrollbar minus 20. Example: height 300 and scrollbar 17 give a
					// limit of 263. The header bitmap is rebuilt, and the rows and columns bitmaps
					// are cleared to black before repainting.
					short newHeight = (short)(properties.headerHeight+distance);
					int maximum = bounds.Height - (hScroll.Visible ? hScroll.Height : 0 ) - 20 ;

					if( newHeight > 4 && newHeight< maximum) //Col Header Height must greater than 4 pixels
					{
						properties.headerHeight=newHeight;
						SetVScrollPos();
						InitHeaderBitmap();
						redrawBitmaps = true;
						gDisplayingRowsBmp.Clear(Color.Black);
						gDisplayingColsBmp.Clear(Color.Black);
                        if (!dataGrid.isSelected)
                        {
                            dataGrid.Invalidate(false);
                        }
					}
				}
			
				dataGrid.prevPointResize = eY;				

			}

		}

		/// <summary>
		/// Extends a selection from the anchor (rowOnEdit, colOnEdit) to the pointer cell (rowM,
		/// colM). The ends are ordered so the start is never larger than the end, then the grid
		/// autoscrolls. Three cases are handled: cell ranges, whole rows when colOnEdit is -2 or
		/// row selection mode is on, and a column group when the anchor is a column header.
		/// </summary>
		private void MouseMove_HandleSelection(int eX,int eY,int colorRow, int colorCol)
		{
			if(dataGrid.rowOnEdit>-1) //Indicates Start of dragging at node level
			{
				if(dataGrid.mouseLeftDown&& rowM>-1) //Mouse key must be down to start dragging
				{
					// Example: anchor row 7 and pointer row 3 give nRow1 3 and nRow2 7, so five
					// rows are selected.
					int nRow1=rowM>dataGrid.rowOnEdit  ? dataGrid.rowOnEdit : rowM;
					int nRow2=rowM>dataGrid.rowOnEdit ? rowM : dataGrid.rowOnEdit;
					bool invalidate=false;
					bool scrollHor = false;
					if(dataGrid.colOnEdit>-1 && !dataGrid.IsRowsSelection() )
					{
						if( ( rowM < 0 ) )
						{
							if( eY <= properties.headerHeight )
								nRow1=0; // Selection dragged via header row to the top
							else
								nRow2=rows.VisibleRowCount()-1; // Selection dragged below the last row
						}
						
						int nCol1=colM>dataGrid.colOnEdit  ? dataGrid.colOnEdit : colM;
						int nCol2=colM>dataGrid.colOnEdit ? colM : dataGrid.colOnEdit;

						// A negative colM means the pointer is outside the columns. Over the row
						// header area the range runs from column 0 to the anchor. Otherwise it
						// runs from the anchor to the last column.
						if( colM < 0 ) // Selection dragged via columns to the right or left
						{
							if( eX <= properties.rowHeaderWidth )
								nCol1=0;// Dragged to the header to the left
							else
							{
								nCol1 = dataGrid.colOnEdit;
								nCol2 = properties.defaultColumns.Count - 1; //Dragged to the right
							}
						}
						
						// Select takes a start row, a start column and inclusive counts. Rows 3 to
						// 7 and columns 1 to 2 give Select(3, 1, 5, 2).
						dataGrid.selection.cells.DefaultGroup.Select(nRow1,nCol1 ,nRow2-nRow1+1,nCol2-nCol1+1);
						invalidate=true;
						scrollHor = true;
					}
					else if(  dataGrid.colOnEdit ==-2  || dataGrid.IsRowsSelection())
					{
						if(dataGrid.mouseLeftDown && rowM > -1 )
						{
							// In TreeStyleGroupType grids the same range is also selected as nodes
							// before it is selected as rows.
							if( properties.gridType == ElredorDataGridType.TreeStyleGroupType )
								dataGrid.selection.nodes.DefaultGroup.Select(nRow1,nRow2-nRow1+1);
							dataGrid.selection.rows.DefaultGroup.Select(nRow1,nRow2-nRow1+1);							
							invalidate=true;
						}
					}
					// Downward autoscroll happens once the pointer reaches the second-to-last
					// displayed row. It moves one step, unless all rows already fit (top 0 and
					// bottom is the last row) or the end is reached.
					if (vScroll.Visible)
					{
						if( invalidate && dataGrid.rowOnEdit>-1 && rowM>=rowBottomIndex-1 )
						{
							if (!(rowTopIndex==0 && rowBottomIndex+1==rows.VisibleRowCount()))
							{
							if (vScroll.Value+1 < vScroll.Maximum && rowBottomIndex+1 < rows.VisibleRowCount())
								vScroll.Value+=1;
							}
						}
					}
					if (vScroll.Visible)
					{
						// Upward autoscroll moves one step while the pointer is at or above the
						// top displayed row and the value is above 0.
						if( invalidate && dataGrid.rowOnEdit>-1 && rowTopIndex>=rowM && vScroll.Value-1 >-1)
							vScroll.Value-=1;
					}
					if (hScroll.Visible)
					{
						// Rightward autoscroll needs the pointer past columnRightIndex-1 and the
						// total column width plus row headers to exceed the bounds. It steps by
						// the leftmost displayed column's width and is clamped at Maximum.
						// Example: value 100, width 80 and maximum 500 give 180.
						if( scrollHor && colM>columnRightIndex-1 )
						{
							if(GetTotalColumnsWidth()+(dataGrid.rowHeaders?properties.rowHeaderWidth:0)> bounds.Width)
							{
								//scrolls the horizontal pos by the zero based columns's(leftmost column) width or 2 pixels if the column is completely invisible
								//otherwise the column's next visible part cant be seen.when  a column is completly invisible , its column width is returned
								//as -1

								int width=columnLeftIndex>-1?properties.DisplayingColumns[columnLeftIndex].Width: 2;
                                if (hScroll.Value + width < hScroll.Maximum)
								{
									hScroll.Value+=width;
								}
								else
								{
									hScroll.Value=hScroll.Maximum;
								}
							}
						}
					}
					if (hScroll.Visible)
					{
						// Leftward autoscroll needs the pointer at or left of the leftmost
						// displayed column. It uses the same step and is clamped at 0.
						if( scrollHor && columnLeftIndex>=colM )
						{
							//scrolls the horizontal pos by the zero based columns's(leftmost column) width or 2 pixels if the column is completely invisible
							//otherwise the column's next visible part cant be seen.when  a column is completly invisible , its column width is returned
							//as -1
							int width=columnLeftIndex>-1?properties.DisplayingColumns[columnLeftIndex].Width: 2;
							if(hScroll.Value-width>0)
							{
								hScroll.Value-=width;
							}
							else
							{
								hScroll.Value=0;
							}
						}
					}
					// A single invalidate covers the selection and any scrolling done above.
					if(!dataGrid.isSelected)					
                        dataGrid.Invalidate(false);				
				}
			}
			else if( colM > -1 && dataGrid.colOnEdit > -1 && properties.xColReorderPos == -1 && dataGrid.rowOnEdit > -dataGrid.rowStartPosInBmp
				&& !dataGrid.isListView && !showFilterDropDown) //Selecting a group of columns
			{
				//
				int nCol1=colM>dataGrid.colOnEdit ? dataGrid.colOnEdit : colM;
				// The column group is selected only while no column reorder is in progress
				// (xColReorderPos -1). It also needs a list-view grid to be off and the filter
				// drop-down closed. The colour indices are stored so the caller's change check
				// compares against this move.
				int nCol2=colM>dataGrid.colOnEdit ? colM : dataGrid.colOnEdit;
				dataGrid.selection.columns.DefaultGroup.Select(nCol1 , nCol2-nCol1+1);
				dataGrid.prevMRowColor = colorRow;
				dataGrid.prevMColColor = colorCol;
				if(!dataGrid.isSelected)
                    dataGrid.Invalidate(false);
			}
		}

        /// <summary>
        /// Called every time MouseMove Event is raised
        /// Handles resizing, rowselections, dragdroping, columndragdroping, etc
        /// </summary>
        /// <param name="e"></param>
        internal void OnGridMouseMove( MouseEventArgs e )
        {
            bool IsInvalidateColor = false;     // Color should only change if mouse is moving around.

            bool IsRefreshedInMouseDown = false;	// If refreshed already in on MouseDown - Done to fix a problem with dragging

            // Cleared at the start of every move event.
            onDirtyDropDownCell = null;

            int ye = e.Y;
            int iRowColorIndex = -1;
            int iColColorIndex = -1;

            ElredorDataGridColumn dataGridColumn = null;
            ElredorDataGridRow dataGridRow = null;
            ElredorDataGridCell dataGridCell = null;

            //Initialise the Mouse and Row related and Column related 
            if (!MouseMove_Init(ref dataGridColumn, ref dataGridRow, ref dataGridCell, e, ye,
                    ref iRowColorIndex, ref iColColorIndex, ref IsInvalidateColor, ref IsRefreshedInMouseDown))
            {
                // A false result from MouseMove_Init ends the handler. Column repositioning and
                // the final refresh below are skipped too.
                return;
            }

            // Do the mouseMove NON-drag part
            if (!dataGrid.isMouseDown)
            {

                // With no button down, only the cursor shape and the hover drop-down image are
                // updated.
                MouseMove_Cursors(dataGridColumn, dataGridRow, e, e.X, ye, IsRefreshedInMouseDown);

                if (dataGridCell != null) //Refreshes the cell once when mouse moves into the dropdown area
                {
                    // The drop-down image shows only for editable cells whose column uses
                    // ShowImageOnMouseMove and whose editor has an image. The hovered cell must
                    // also differ from the recorded one. Recording it makes the refresh happen
                    // once per cell entered, not on every move.
                    if (dataGridCell.IsEditable()
                        && dataGridColumn.dropDownStyle == ElredorDataGridDropDownStyle.ShowImageOnMouseMove
                        && (dataGridColumn.Editor.rightImage != null || (dataGridRow != null && dataGridColumn.Editor.DropDownImage(dataGridRow.height) != null))
                            && (dataGrid.dropDownOnMouseHoverCol != colM || dataGrid.dropDownOnMouseHoverRow != rowM))
                    {
                        IsInvalidateColor = true;
                        dataGrid.showDropDownImage = true;
                        dataGrid.dropDownOnMouseHoverCol = colM;
                        dataGrid.dropDownOnMouseHoverRow = rowM;
                    }
                }
            }
            // Do the mouseMove drag part
            else if (!properties.dragRows)
            {
                // This needs both the grid's left-down flag and the live button state to be
                // exactly Left, so holding another button as well fails the test.
                bool IsMouseLeftAndLeftMouseDown = dataGrid.mouseLeftDown && Control.MouseButtons == MouseButtons.Left;
                if ((dataGrid.onColumnSeperator ||
                   dataGrid.onRowSeperator) && IsMouseLeftAndLeftMouseDown)
                {
                    // Resizing also needs an explorer on the current thread that grants
                    // EE_COL_REORG. Without an explorer, nothing is resized.
                    IElredorExplorer explorer = IElredorApplication.GetExplorerFromCurrentThread();
                    if (explorer != null && explorer.Application.Security.IsPresObjectGranted(UISecurityPresentationObjects.EE_COL_REORG))
                    {
                        MouseMove_HandleResizing(dataGridColumn, dataGridRow, e.X, ye);
                    }
                }
                else if (dataGrid.multilineSelect && !dataGrid.selection.startsMovingRect)
                {
                    // Drag selection is skipped while exactly Shift is held. It runs only when the
                    // pointer cell changed since the last handled move, rowMouseMove > 0, and the
                    // pointer is more than 3 pixels in a straight line from mouseDownSelect.
                    // Example: down at (10,10), (12,12) is 2.83 away and is ignored, while (13,13)
                    // is 4.24 away and is handled.
                    if (IsMouseLeftAndLeftMouseDown && Control.ModifierKeys != Keys.Shift)
                    {
                        if ((dataGrid.prevMRowColor != iRowColorIndex
                            || dataGrid.prevMColColor != iColColorIndex))
                        {
                            if (dataGrid.rowMouseMove > 0 && (Math.Sqrt((mouseDownSelect.X - e.X) * (mouseDownSelect.X - e.X)
                                  + (mouseDownSelect.Y - e.Y) * (mouseDownSelect.Y - e.Y)) > 3))
                            {

                                MouseMove_HandleSelection(e.X, ye, iRowColorIndex, iColColorIndex);
                                dataGrid.prevMRowColor = iRowColorIndex;
                                dataGrid.prevMColColor = iColColorIndex;
                            }
                        }
                    }
                }
                else if (dataGrid.selection.startsMovingRect)
                {
                    // A zero cursorPosMouseDown extends the rectangle by the pointer Y; any other
                    // value moves the rectangle. Setting isSelected sends the redraw through the
                    // _Refresh at the end.
                    if (dataGrid.selection.cursorPosMouseDown == 0)
                    {
                        CalcExtendRectangle(ye);
                    }
                    else
                    {
                        CalcMovingRectangle();
                    }

                    dataGrid.isSelected = true;
                }

            }
            else if (ye > properties.headerHeight)
            {
                // During a row drag the pointer Y below the headers is stored here.
                // MouseUp_Continue checks dragRows first and returns, so this value never reaches
                // its column reorder branch.
                properties.xColReorderPos = ye;
                if (!dataGrid.isSelected)
                {
                    dataGrid.Invalidate(false);
                }
            }

            // Column repositioning tracks the pointer X and autoscrolls in fixed 20-pixel steps.
            // Moving right is clamped to Maximum - LargeChange + 1, for example maximum 600 and
            // LargeChange 200 give 401; moving left is clamped at 0.
            if (columnRepositionStarted && colResize < 0)
            {
                properties.xColReorderPos = e.X;
                if (hScroll.Visible && colM > columnRightIndex - 1)
                {
                    if (GetTotalColumnsWidth() + (dataGrid.rowHeaders ? properties.rowHeaderWidth : 0) > bounds.Width)
                    {
                        int fixedMaximum = hScroll.Maximum - hScroll.LargeChange + 1;
                        if (hScroll.Value + 20 < fixedMaximum)
                        {
                            hScroll.Value += 20;
                        }
                        else
                        {
                            hScroll.Value = fixedMaximum;
                        }
                    }
                }

                if (hScroll.Visible && columnLeftIndex >= colM)
                {
                    if (hScroll.Value - 20 > 0)
                    {
                        hScroll.Value -= 20;
                    }
                    else
                    {
                        hScroll.Value = 0;
                    }
                }
                if (!dataGrid.isSelected)
                {
                    // The background image is captured once per reposition drag. colRepos is set
                    // to -1 only while GetScreenImage paints and is then restored, so the capture
                    // is painted with no column under reposition.
                    if (reposBackGround == null)
                    {
                        int _colRepos = properties.colRepos;
                        properties.colRepos = -1;
                        reposBackGround = GetScreenImage();
                        properties.colRepos = _colRepos;
                    }
                    dataGrid.Invalidate(false);
                }
            }

            // When isSelected is set or a hover change happened, _Refresh redraws at once and
            // isSelected is cleared. The Invalidate calls above are skipped while isSelected is
            // true because this refresh covers them.
            if (dataGrid.isSelected || IsInvalidateColor)
            {
                this.dataGrid._Refresh();
                dataGrid.isSelected = false;
            }
        }

        /// <summary>
        /// Paints the whole grid into a new bitmap. bounds is moved to origin (0,0) and
        /// onScreenShot is set while painting, then both are restored. For the master grid the
        /// columns caption height is added. Example: bounds 400x300 at (50,20) with a caption of 24
        /// give a 400x324 bitmap. The caller keeps the bitmap.
        /// </summary>
        private Bitmap GetScreenImage()
        {
            Rectangle _bounds = bounds.Rect;
            bounds.onScreenShot = true;
            bounds.Rect = new Rectangle(0, 0, bounds.Width, bounds.Height + (this.dataGrid.masterGrid == this ? this.dataGrid.GetColumnsCaptionHeight() : 0));
            Bitmap dashLineBG = new Bitmap(bounds.Width, bounds.Height + (this.dataGrid.masterGrid == this ? this.dataGrid.GetColumnsCaptionHeight() : 0));
            Paint(Graphics.FromImage(dashLineBG), Rectangle.Empty);
            bounds.onScreenShot = false;
            bounds.Rect = _bounds;
            return dashLineBG;
        }
        #endregion
        #region MouseUp Event
        /// <summary>
        /// Returns false when the release was used by a caption action: toggling an expand icon, or
        /// ending a caption drag inside the caption band. Otherwise it moves eY into grid-body
        /// coordinates, settles editor focus and returns true. Every path clears the three mouse
        /// flags.
        /// </summary>
        private bool MouseUp_Init(object sender, int eX, ref int eY)
        {
            refreshGrid = dataGrid.selection.startsMovingRect;
            rect = Rectangle.Empty;

            if (properties.showColumnsCaption)
            {
                // captionIndexOnMouse is checked before it is used as an index. The toggle and
                // ResetColumnOrder run between BeginUpdate and EndUpdate.
                if (properties.captionIndexOnMouse > -1 && properties.columnsCaptions[properties.captionIndexOnMouse].expandIconRect.Contains(eX, eY))
                {
                    ElredorDataGridColumnsCaption columnInfo = properties.columnsCaptions[properties.captionIndexOnMouse];
                    BeginUpdate();
                    columnInfo.Expanded = !columnInfo.Expanded;
                    properties.columnsCaptions.ResetColumnOrder();
                    EndUpdate();
                    dataGrid.isMouseDown = false;
                    dataGrid.mouseLeftDown = false;
                    dataGrid.mouseRightDown = false;
                    return false;
                }

                if (dataGrid.columnRepositionEnable)
                {
                    // A release inside the caption band ends a caption drag. The caption moves
                    // from captionIndexOnMouseDown to the drop index when one is set, and both
                    // indices are reset. A refresh runs only if a drag was active.
                    if (properties.columnsCaptionTop + properties.columnsCaptionHeight > eY)
                    {
                        if (properties.columnCaptionDropIndex > -1)
                        {
                            properties.columnsCaptions.ChangeCaptionPosition(properties.captionIndexOnMouseDown, properties.columnCaptionDropIndex);
                        }
                        properties.columnCaptionDropIndex = -1;
                        if (properties.captionIndexOnMouseDown > -1)
                        {
                            properties.captionIndexOnMouseDown = -1;
                            dataGrid._Refresh();
                        }

                        dataGrid.mouseLeftDown = false;
                        dataGrid.mouseRightDown = false;
                        dataGrid.isMouseDown = false;
                        return false;
                    }

                    // Below the band, eY loses the columns caption height, and then the caption
                    // height if a caption is shown. Example: eY 100, band 20 and caption 25 give
                    // 55.
                    eY = eY - properties.columnsCaptionHeight;
                }
       
            }


            if (dataGrid.captionMode != ElredorDataGridCaptionMode.None)
            {
                // When a caption is shown, its height is taken off so Y is measured from the
                // grid body.
                eY = eY - dataGrid.captionHeight;
            }

            // Fixed-width editors give focus back to the grid, and other editors take it. This
            // applies when a focus change is pending or the release came from the editor itself,
            // and the pending flag is cleared either way.
            if (editor != null)
            {
                if (dataGrid.setEditorFocus)
                {
                    if (editor.isFixedWidth)
                    {
                        dataGrid.Focus();
                    }
                    else
                    {
                        editor.Focus();
                    }

                    dataGrid.setEditorFocus = false;
                }
                if (sender is ElredorDataGridEditor)
                {
                    if (editor.isFixedWidth)
                    {
                        dataGrid.Focus();
                    }
                    else
                    {
                        editor.Focus();
                    }

                    dataGrid.setEditorFocus = false;
                }

            }

            dataGrid.isMouseDown = false;
            dataGrid.mouseLeftDown = false;
            dataGrid.mouseRightDown = false;

            return true;
        }
        //handle drag and move cell
        private void MouseUp_MassUpdatingDragAndMoveCell()
        {
            // Moves a selected cell block so it starts at (dropRow1, dropCol1). A target cell
            // where either end lies inside the drop rectangle goes into sourceArr with the source
            // value and image read now; other editable targets get text and image directly. Each
            // editable source is cleared after being read. The start and size of the drop are then
            // saved.
            bool targetInDropArea = false;
            int visibleRows = rows.VisibleRowCount();

            
            int currentCol;
            int col;
            // rowMouseMove is a bitmap row; subtracting rowStartPosInBmp gives a visible-row
            // index, as at the end of MouseUp_ContinueEx.
            int mRow = dataGrid.rowMouseMove - dataGrid.rowStartPosInBmp;
            int row;

            int colLeft = dataGrid.selection.dropCol1;
            int colRight = dataGrid.selection.dropCol2;
            int rowTop = dataGrid.selection.dropRow1;
            int rowBottom = dataGrid.selection.dropRow2;

            ElredorDataGridRow dataGridRow = null;
            ElredorDataGridRow targetRow = null;
            ElredorDataGridCell dataGridCell = null;
            ElredorDataGridCell cell = null;

            row = dataGrid.selection.dropRow1;
            // Nothing moves unless a drop column was set.
            resetSelection = dataGrid.selection.dropCol1 > -1;

            if (row < 0)
            {
                row = 0;//do not perform paste before first row
            }

            if (resetSelection)
            {

                ElredorDataGridSelectionBase selectedCells = dataGrid.selection.cells;
                int rowTop2 = selectedCells.rowTop;
                int rowBottom2 = (rowTop2 + selectedCells.rowCount) - 1;
                int colLeft2 = selectedCells.colLeft;
                int colRight2 = (colLeft2 + selectedCells.colCount) - 1;
                int rowCount = selectedCells.rowCount;

                //clear the ctrl cells that selected before .(if chosen dropped row is the last row, only clear selected cells without copying)
                if (rowCount == 0 && mRow == visibleRows - 1) 
                {
                    row = dataGrid.selection.dropRow2;
                    if (row > visibleRows - 1)
                    {
                        row = visibleRows - 1; //do not perform paste after last row
                    }
                }

                // Rows rowTop2 to rowBottom2 are inclusive. When rowCount is 0 the upper bound is
                // rowTop2-1, so the loop does not run and only the start row changes.
                for (int i = rowTop2; i <= rowBottom2; i++)
                {
                    currentCol = dataGrid.selection.dropCol1;
                    for (int j = colLeft2; j <= colRight2; j++)
                    {

                        // A missing source or target row ends only the column loop for that row;
                        // row still advances. This happens when the block would reach past the
                        // last visible row.
                        dataGridRow = rows.GetRowAtVisibleIndex(i);
                        targetRow = rows.GetRowAtVisibleIndex(row);
                        if ((dataGridRow == null) || (targetRow == null))
                        {
                            break;
                        }

                        // Display positions map to cell indexes through the column's index field,
                        // for both target and source.
                        col = properties.defaultColumns[currentCol].index;
                        int index = properties.defaultColumns[j].index;
                        dataGridCell = targetRow.Cells[col];
                        cell = dataGridRow.Cells[index];
                        // The overlap test puts j in colLeft to colRight and i in rowTop to
                        // rowBottom. Example: for drop rows 5 to 7 and columns 2 to 3, source
                        // (6,2) is inside.
                        bool sourceInDropArea = (colLeft <= j) && (j <= colRight) && ((rowTop <= i) && !(i > rowBottom));
                        targetInDropArea = (colLeft <= currentCol) && (currentCol <= colRight) && ((rowTop <= row) && !(row > rowBottom));
                        if (dataGridCell.IsEditable() && (targetInDropArea || sourceInDropArea))
                        {
                            sourceArr.Add(new ElredorDataGridComponent.MassUpdatingResource(cell.Value, cell.Image, dataGridCell));
                        }
                        if (dataGridCell.IsEditable() && !(targetInDropArea || sourceInDropArea))
                        {
                            dataGridCell.Text = cell.Text;
                            dataGridCell.Image = cell.Image;
                        }
                        // The source is cleared after its value was read or copied, with empty
                        // text and image -1.
                        if (cell.IsEditable())
                        {
                            cell.Text = "";
                            cell.Image = -1;
                        }
                        currentCol++;

                    }
                    row++;
                }

                if (rowCount == 0 && mRow == visibleRows - 1) //clear the ctrl cells that selected before .(if chosen dropped row is the last row, only clear selected cells without copying)
                {
                    // The start row is clamped to the last visible row when dropRow2 lies past it.
                    this.iStartRow = dataGrid.selection.dropRow2;
                    if (this.iStartRow > visibleRows - 1)
                    {
                        this.iStartRow = visibleRows - 1; //do not perform paste after last row
                    }
                }
                else
                {
                    this.iStartRow = dataGrid.selection.dropRow1;
                }
                
                this.iStartCol = dataGrid.selection.dropCol1;
                // The counts are differences, one less than the size. Rows 5 to 7 give 2.
                this.iDropRowCount = dataGrid.selection.dropRow2 - dataGrid.selection.dropRow1;
                this.iDropColCount = dataGrid.selection.dropCol2 - dataGrid.selection.dropCol1;
            }
        }

        //handle drag and move column
        private void MouseUp_MassUpdatingDragAndMoveColumn()
        {
            // Moves the selected columns colLeft1 to colRigh1 so they start at dropCol1, within
            // each visible row. It uses the same deferral and clearing rules as the cell move, and
            // saves only the start column and column count.
            bool targetInDropArea = false;
            bool sourceInDropArea = false;
            int visibleRows = rows.VisibleRowCount();

            int currentCol;
            int targetCol;
            int col;

            int colLeft = dataGrid.selection.dropCol1;
            int colRight = dataGrid.selection.dropCol2;
            int rowTop = dataGrid.selection.dropRow1;
            int rowBottom = dataGrid.selection.dropRow2;

            ElredorDataGridRow row;
            ElredorDataGridCell cell;
            ElredorDataGridCell sourceCell;

            ElredorDataGridSelectionBase selectedColumns = dataGrid.selection.columns;

            int colLeft1 = selectedColumns.colLeft;
            int colRigh1 = colLeft1 + selectedColumns.colCount - 1;

            resetSelection = dataGrid.selection.dropCol1 > -1;

            if (resetSelection)
            {

                for (int rowIndex = 0; rowIndex < visibleRows; rowIndex++)
                {
                    currentCol = dataGrid.selection.dropCol1;
                    for (int j = colLeft1; j <= colRigh1; j++)
                    {
                        row = rows.GetRowAtVisibleIndex(rowIndex);
                        targetCol = properties.defaultColumns[currentCol].index;
                        col = properties.defaultColumns[j].index;
                        cell = row.Cells[targetCol];
                        sourceCell = row.Cells[col];
                        // sourceInDropArea and targetInDropArea have the same overlap rule as in the
                        // cell move, with the row index used for both sides.
                        sourceInDropArea = (colLeft <= j) && (j <= colRight) && ((rowTop <= rowIndex) && !(rowIndex > rowBottom));
                        targetInDropArea = (colLeft <= currentCol) && (currentCol <= colRight) && ((rowTop <= rowIndex) && !(rowIndex > rowBottom));
                        if (cell.IsEditable() && (targetInDropArea || sourceInDropArea))
                        {
                            sourceArr.Add(new ElredorDataGridComponent.MassUpdatingResource(sourceCell.Value, sourceCell.Image, cell));
                        }
                        if (cell.IsEditable() && !(targetInDropArea || sourceInDropArea))
                        {
                            cell.Text = sourceCell.Text;
                            cell.Image = sourceCell.Image;
                        }
                        if (sourceCell.IsEditable())
                        {
                            sourceCell.Text = "";
                            sourceCell.Image = -1;
                        }
                        currentCol++;
                    }
                }
                this.iStartCol = dataGrid.selection.dropCol1;
                this.iDropColCount = dataGrid.selection.dropCol2 - dataGrid.selection.dropCol1;
            }
        }
        //handle drag and move row
        private void MouseUp_MassUpdatingDragAndMoveRow()
        {
            // Moves every default column of the selected rows to consecutive rows from dropRow1.
            // The same cell index is used on both sides, so the target and source column tests
            // differ only in the row.
            int defaultColumnsCount = properties.defaultColumns.Count;
            bool targetInDropArea = false;
            int col;

            int colLeft = dataGrid.selection.dropCol1;
            int colRight = dataGrid.selection.dropCol2;
            int rowTop = dataGrid.selection.dropRow1;
            int rowBottom = dataGrid.selection.dropRow2;

            ElredorDataGridRow targetRow;
            ElredorDataGridRow sourceRow;
            ElredorDataGridCell cell;
            ElredorDataGridCell sourceCell;

            ElredorDataGridSelectionBase selectedRows = dataGrid.selection.rows;

            int rowTop1 = selectedRows.rowTop;
            int rowBottom1 = ((rowTop1 + selectedRows.rowCount) - 1);

            int row = dataGrid.selection.dropRow1;
            resetSelection = row > -1;

            if (resetSelection)
            {

                for (int rowIndex = rowTop1; rowIndex <= rowBottom1; rowIndex++)
                {
                    for (int j = 0; j < defaultColumnsCount; j++)
                    {
                        targetRow = rows.GetRowAtVisibleIndex(row);
                        sourceRow = rows.GetRowAtVisibleIndex(rowIndex);
                        col = properties.defaultColumns[j].index;
                        cell = targetRow.Cells[col];
                        sourceCell = sourceRow.Cells[col];
                        bool sourceInDropArea = (colLeft <= j) && (j <= colRight) && ((rowTop <= rowIndex) && !(rowIndex > rowBottom));
                        targetInDropArea = (colLeft <= j) && (j <= colRight) && ((rowTop <= row) && !(row > rowBottom));
                        if (cell.IsEditable() && (targetInDropArea || sourceInDropArea))
                        {
                            sourceArr.Add(new ElredorDataGridComponent.MassUpdatingResource(sourceCell.Value, sourceCell.Image, cell));
                        }
                        if (cell.IsEditable() && !(targetInDropArea || sourceInDropArea))
                        {
                            cell.Text = sourceCell.Text;
                            cell.Image = sourceCell.Image;
                        }
                        if (sourceCell.IsEditable())
                        {
                            sourceCell.Text = "";
                            sourceCell.Image = -1;
                        }
                    }
                    row++;
                }
                // The count is again one less than the number of rows, for example rows 4 to 6
                // give 2.
                iStartRow = dataGrid.selection.dropRow1;
                iDropRowCount = dataGrid.selection.dropRow2 - dataGrid.selection.dropRow1;
            }
        }
        /// <summary>
        /// Returns false after finishing a row drag, with refreshGrid set. Otherwise it handles a
        /// column reorder drop, sets the invalidation rect and returns true.
        /// </summary>
        private bool MouseUp_Continue(MouseEventArgs e)
        {
            if (properties.dragRows)
            {
                properties.dragRows = false;
                // Rows move only when a drop row exists and the release is on a different row from
                // the drag start. Each dragged row takes the text of the drop row's first
                // dropGroupColumns cells. In tree-style groups it is removed before that change
                // and added back after it.
                if ((dataGrid.rowOnEdit != dataGrid.rowMouseMove - dataGrid.rowStartPosInBmp) && (properties.dropRow != null))
                {
                    ElredorDataGridRow row = null;
                    ArrayList keys = new ArrayList();
                    if (properties.dragDataRows.Count > 0)
                    {
                        row = (ElredorDataGridRow)(properties.dragDataRows[0]);
                        if (properties.gridType == ElredorDataGridType.TreeStyleGroupType)
                        {
                            // Keys come from the first dragged row's node before any row is
                            // changed.
                            SetDragKeyList(row.node, keys);
                        }
                    }
                    // move the selected rows.
                    for (int rowIndex = 0; rowIndex < properties.dragDataRows.Count; rowIndex++)
                    {
                        row = (ElredorDataGridRow)(properties.dragDataRows[rowIndex]);
                        if (properties.gridType == ElredorDataGridType.TreeStyleGroupType)
                        {
                            rows.treeStyleGroup.RemoveRow(row);
                        }
                        for (int col = 0; col < dataGrid.dropGroupColumns; col++)
                        {
                            row.cells[col].Text = properties.dropRow.cells[col].Text;
                        }
                        if (properties.gridType == ElredorDataGridType.TreeStyleGroupType)
                        {
                            rows.treeStyleGroup.Add(row, rows.treeStyleGroup, 0);
                        }
                    }

                    // Reset so the next drop starts from no group columns.
                    dataGrid.dropGroupColumns = 0;

                    if (properties.gridType == ElredorDataGridType.MergeCellGroupType)
                    {
                        rows.RefreshGroups();
                    }
                    else if (properties.gridType == ElredorDataGridType.TreeStyleGroupType) // Refreshing the rows groups and nodes 
                    {
                        // Summaries are cleared and rebuilt for each summary column. The group of
                        // the last moved row is then expanded.
                        rows.treeStyleGroup.ClearSummery(rows.treeStyleGroup);
                        for (int i = 0; i < properties.summaryColumns.Count; i++)
                        {
                            rows.treeStyleGroup.RefreshAllNodes(properties.summaryColumns[i]);
                        }
                        if (row != null)
                        {
                            rows.treeStyleGroup.ExpandGroupNode(row);
                        }
                    }
                }

                // The drag list is cleared whether or not a drop happened.
                properties.dragDataRows.Clear();


                refreshGrid = true;
                return false;
            }
            else if (properties.xColReorderPos > 0)
            {
                // colRepos is the dragged column and colDropIndex the slot it is dropped before.
                // Dropping at its own index moves nothing. Moving right subtracts 1 because the
                // column leaves its old place. Example: colRepos 2 dropped at 4 gives position 3,
                // and dropped at 1 gives position 1.
                if (properties.colDropIndex > -1)
                {
                    int reposTmp = properties.colRepos +
                         ((properties.colRepos > properties.colDropIndex) ? 1 : 0);

                    if (reposTmp != properties.colDropIndex)
                    {
                        // The sorted column is saved before ChangePos and restored after it.
                        // _sortColumn here is the moved column.
                        ElredorDataGridColumn dataGridColumn = properties.columns.sortedColumn;
                        ElredorDataGridColumn _sortColumn = properties.defaultColumns[properties.colRepos];
                        int cPos = properties.colDropIndex + ((reposTmp < properties.colDropIndex) ? -1 : 0);
                        properties.defaultColumns.ChangePos(properties.defaultColumns[properties.colRepos], cPos);
                        bool visible = true;
                        // The moved column's visibility entry is removed and reinserted after cPos
                        // visible entries. A column not in the dictionary counts as visible.
                        // Example: [T,F,T,T] with cPos 2 stops at index 3, so it is inserted
                        // there.
                        if (properties.ColumnInfoDictionary.Keys.Contains(_sortColumn))
                        {
                            visible = properties.ColumnInfoDictionary[_sortColumn];
                            properties.ColumnInfoDictionary.Remove(_sortColumn);
                        }
                        int index = 0;
                        int visibleCount = 0;
                        if (properties.ColumnInfoDictionary.Count > 0)
                        {
                            while (visibleCount < cPos && index < properties.ColumnInfoDictionary.Count)
                            {
                                if (properties.ColumnInfoDictionary[index])
                                    visibleCount += 1;
                                index += 1;
                            }
                        }
                        properties.ColumnInfoDictionary.Insert(index, _sortColumn, visible);
                        properties.columns.sortedColumn = dataGridColumn;

                        dataGrid.prevPointResize = 1;
                        rowResize = -1;
                        colResize = properties.colDropIndex;
                        setColumnHeaderHeight = true;
                    }
                }

                // The repaint area is only the header strip (headerHeight+1 high) when there is no
                // drop or the drop is on the pointer column. A drop at 0 repaints everything.
                // Otherwise it runs from the start of the column before the slot to the right
                // edge; for a start of 150 in width 600, the rect is 450 wide.
                if (properties.colDropIndex == -1 || properties.colDropIndex == dataGrid.colMouseMove)
                {
                    rect = new Rectangle(0, 0, bounds.Width, properties.headerHeight + 1);
                }
                else if (properties.colDropIndex == 0)
                {
                    rect = new Rectangle(0, 0, bounds.Width, bounds.Height);
                }
                else
                {
                    ElredorDataGridColumn dataGridColumn = properties.defaultColumns[properties.colDropIndex - 1];
                    rect = new Rectangle(dataGridColumn.startPos, 0, bounds.Width - dataGridColumn.startPos, bounds.Height);
                }
            }
            return true;
        }
        /// <summary>
        /// Finishes a release. A detail button click toggles expansion or places the detail context
        /// menu, an open filter button shows the filter window, and a header click sorts. Finally
        /// rowOnEdit and colOnEdit come from the last move position.
        /// </summary>
        private void MouseUp_ContinueEx(MouseEventArgs e)
        {
            if (dataGrid.onDetailDropDownButton)
            {
                ElredorDataGridRow dataGridRow = rows.GetRowAtVisibleIndex(dataGrid.rowOnEdit);


                if (dataGrid.IsExpandableDetails)
                {
                    if (dataGridRow != null)
                    {
                        dataGridRow.detailExpanded = !dataGridRow.detailExpanded;
                        TreeStyleDetailExpand(dataGridRow);
                        refreshGrid = true;
                    }
                }
                else
                {
                    if (dataGridRow != null && properties.columns.detailColumns.Count > 0)
                    {
                        // The menu sits just right of the row headers and 2 pixels below the row
                        // top. It moves down by the caption band when one is shown.
                        Point point = new Point(properties.rowHeaderWidth + 1, dataGridRow.startPos + 2);
                        if (properties.showColumnsCaption)
                            point.Y += properties.columnsCaptionHeight;
                        contextMenuDetail.point = point;
                    }
                }
            }

            if (showFilterDropDown)
            {
                ElredorDataGridColumn dataGridColumn = properties.defaultColumns[dataGrid.colOnEdit];
                // The filter window is placed at the column's right edge minus filterButtonLeft,
                // just below the filter button.
                int x = bounds.X + dataGridColumn.startPos + dataGridColumn.width - properties.filterButtonLeft;
                int y = columnTopPos + properties.filterButtonTop + properties.filterButtonWidth + 1;
                dataGrid.ShowFilterWindow(dataGrid.colOnEdit, x, y);
            }
            else if (callSort && !columnRepositionStarted)
            {
                // The current row and a clone of the selected rows are taken before sorting and
                // selected again afterwards. The sort itself runs only for Normal, TreeStyleGroup
                // or default ListView grids, but the reselection always runs. More than one saved
                // row is reselected one by one.
                ElredorDataGridRow row = dataGrid.DataModel.Rows[dataGrid.DataModel.currentRow];
                ArrayList list = dataGrid.Selection.Rows.Clone();
                //Calls to the inbuilt sort only if the datagrid doesnt support grouping
                if (properties.gridType == ElredorDataGridType.Normal || properties.gridType == ElredorDataGridType.TreeStyleGroupType || properties.gridTypeDefault == ElredorDataGridType.ListView)
                {
                    // The wait cursor shows during the sort, and the cursor is then set to Arrow,
                    // not to the one shown before.
                    dataGrid.Cursor = Cursors.WaitCursor;
                    rows.Sort(properties.defaultColumns[dataGrid.colOnEdit].index);
                    refreshGrid = true;
                    dataGrid.Cursor = Cursors.Arrow;
                }
                if (row != null)
                {
                    dataGrid.selection.rows.Select(row);
                    this.CurrentRow = row.index;
                }
                if (list.Count > 1)
                {
                    for (int i = 0; i < list.Count; i++)
                    {                        
                        dataGrid.Selection.Rows.Select(list[i] as ElredorDataGridRow);
                    }                    
                }
            }
            else if (columnRepositionStarted)
            {
                refreshGrid = true;
            }

            // Int32.MinValue means no move position was recorded. Otherwise the bitmap indexes
            // become visible row and column indexes.
            if (dataGrid.rowMouseMove != Int32.MinValue)
            {
                dataGrid.rowOnEdit = dataGrid.rowMouseMove - dataGrid.rowStartPosInBmp;
            }
            if (dataGrid.colMouseMove != Int32.MinValue)
            {
                dataGrid.colOnEdit = dataGrid.colMouseMove - dataGrid.colStartPosInBmp;
            }
        }
        #endregion
    }
}
