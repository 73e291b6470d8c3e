/*
 * Draws the selection frame, the column header strip and its decorations for one grid component,
 * and sets up the bitmaps and event wiring that this drawing relies on. DrawColumnHeader walks the
 * columns from left to right and gives each column its startPos. Along the way it updates
 * columnLeftIndex and columnRightIndex, which the selection routines later read to turn row and
 * column indexes into pixel positions. Header art is painted into an offscreen header bitmap
 * through headerGraphics, while grid lines and the new-row strip go to the graphics passed in.
 * When redrawBitmaps is set, a one-pixel-tall strip and a one-pixel-wide strip receive colours
 * that encode column indexes and fixed markers, so a pixel position can be mapped back to what is
 * drawn there. InitBitmaps must run before drawing so that those graphics objects exist, and
 * InitGrid links rows, columns and selection to the shared properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using System.Windows.Forms.Design;

using Weltador.Elredor.Windows.Forms;
using Weltador.Elredor.Windows.Forms.Interfaces;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
      public partial class ElredorDataGridComponent : IDisposable
   {
      #region DrawHeaderRowCol
      /// <summary>
      /// Frames the whole selected block, from rows rowTop to rowTop+rowCount-1 and columns colLeft
      /// to colLeft+colCount-1, turning indexes into pixels through row.startPos and
      /// column.startPos. A side that lies outside the displayed range is clamped to the header or
      /// to the bounds, and its ok flag is cleared so that edge is not drawn. During mass updating
      /// it draws a thick frame with a 5x5 handle whose area is kept in selection.smallRect.
      /// Otherwise it draws a dotted one-pixel frame.
      /// </summary>
      void DrawSelectedRectangleOld(ElredorRTLGraphics g)
      {
         ElredorDataGridSelection selection = dataGrid.selection;
         ElredorDataGridSelectionBase sel = selection.SelectedGroup;
         // Stops early when nothing is selected, or when a single-cell selection is being edited
         // outside mass updating, so the frame is not drawn over the visible editor.
         if ((selection.SelectionType == ElredorDataGridSelection.SelectionMode.None) || (sel == null) ||
            (!dataGrid.massUpdating && (selection.Count <= 1) && editor.Visible)) return;

         // The bounds are inclusive: rowTop 3 with rowCount 2 gives top 3 and bottom 4, and the
         // same holds for columns.
         int top = sel.rowTop;
         int bottom = top + sel.rowCount - 1;
         int left = sel.colLeft;
         int right = left + sel.colCount - 1;

         // In merge-cell grouped grids, indexes below groupedColumns.Count are the grouped
         // columns, and a selection that starts in them gets no frame.
         if ((properties.gridType == ElredorDataGridType.MergeCellGroupType) && (left < properties.groupedColumns.Count))
            return;

         int topPos = -1, leftPos = -1, botPos = -1, rightPos = -1;
         int dec1 = 0, dec2 = 0, dec3 = 0, dec4 = 0;
         bool topOk = true, leftOk = true, botOk = true, rightOk = true;


         ElredorDataGridRow row = null;
         ElredorDataGridNode treeNode = null;

         // If the top row is scrolled above the view, the frame starts at the header bottom and
         // its top edge is hidden. If the top row lies below the last displayed row, the whole
         // block is out of view and nothing is drawn.
         if (top < rowTopIndex)
         {
            topPos = properties.headerHeight;
            topOk = false;
         }
         else if (top <= rowBottomIndex)
         {
            if (top >= rowTopIndex)
            {
               row = rows.GetRowAtVisibleIndex(top);
               if (row != null)
                  topPos = rows.GetRowAtVisibleIndex(top).startPos;
               else
               {
                  // If no grid row sits at this visible index but a tree node does, the index is a
                  // group node row, so enableRect is cleared and no frame is drawn.
                  treeNode = GetTreeNode(top);
                  if (treeNode != null)
                  {
                     selection.enableRect = false;
                     return;
                  }
               }
            }
         }
         else return;

         // Horizontal clamping works the same way: a left column scrolled off starts the frame at
         // the row header edge with the left side hidden, and a left column past columnRightIndex
         // means the block is right of the view.
         if (left < columnLeftIndex)
         {
            leftPos = properties.rowHeaderWidth;
            leftOk = false;
         }
         else if (left <= columnRightIndex)
         {
            if (left >= columnLeftIndex)
            {
               leftPos = properties.defaultColumns[left].startPos;
            }
         }
         else return;


         // A bottom row below the view extends the frame to the full height and hides the bottom
         // edge.
         if (bottom > rowBottomIndex)
         {
            botPos = bounds.Height;
            botOk = false;
         }
         else if ((bottom >= rowTopIndex) && (bottom <= rowBottomIndex))
         {
            row = rows.GetRowAtVisibleIndex(bottom);
            if (row != null)
               botPos = row.startPos + row.height;
            else
            {
               treeNode = GetTreeNode(bottom);
               if (treeNode != null)
               {
                  selection.enableRect = false;
                  return;
               }
            }
         }

         ElredorDataGridColumn col;
         // A right column past the view clamps the frame to the area right of the row header and
         // hides the right edge.
         if (right > columnRightIndex)
         {
            rightPos = bounds.Width - properties.rowHeaderWidth;
            rightOk = false;
         }
         else if ((right >= columnLeftIndex) && (right <= columnRightIndex))
         {
            col = properties.defaultColumns[right];
            rightPos = col.startPos + col.width;
         }

         pen.Color = dataGrid.selectedBorderColor;

         // During mass updating, a 5-pixel stub is drawn as the handle at a corner that depends on
         // the selection type, and the decN values shorten the thin edges so they stop at the
         // handle. For example, in Cell mode the handle spans rightPos-4 to rightPos+1 at botPos,
         // dec3 = 6 shortens the right edge at its bottom, and dec4 = 4 shortens the bottom edge
         // at its right. Column mode forces the full height, and Row mode forces the full width.
         if (dataGrid.massUpdating)
         {
            pen.Width = 5;
            switch (selection.SelectionType)
            {
               case ElredorDataGridSelection.SelectionMode.Cell:
                  g.DrawLine(pen, rightPos - 4, botPos, rightPos + 1, botPos);
                  selection.smallRect = new Rectangle(rightPos - 4, botPos, 5, 5);
                  dec3 = 6;
                  dec4 = 4;
                  break;
               case ElredorDataGridSelection.SelectionMode.Column:
                  topPos = properties.headerHeight + 2;
                  botPos = bounds.Height;
                  topOk = false;
                  botOk = false;
                  g.DrawLine(pen, rightPos - 4, topPos + 2, rightPos + 1, topPos + 2);
                  selection.smallRect = new Rectangle(rightPos - 4, topPos + 2, 5, 5);
                  dec1 = 8;
                  break;
               case ElredorDataGridSelection.SelectionMode.Row:
                  leftPos = properties.rowHeaderWidth + 2;
                  rightPos = bounds.Width;
                  leftOk = false;
                  rightOk = false;
                  g.DrawLine(pen, leftPos, botPos, leftPos + 5, botPos);
                  selection.smallRect = new Rectangle(leftPos, botPos, 5, 5);
                  dec2 = 8;
                  break;
            }
         }

         // Both vertical edges move 2 pixels left of the computed column boundary.
         leftPos -= 2; rightPos -= 2;
         int dec5 = 0, dec6 = 0;

         // The 3-pixel mass-update frame grows one pixel up and one pixel down, and dec5 and dec6
         // stretch the vertical edges so they reach the corners.
         if (dataGrid.massUpdating)
         {
            pen.Width = 3;
            topPos--;
            botPos++;
            dec5 = 1;
            dec6 = 2;
         }
         else
            pen.DashStyle = DashStyle.Dot;

         if (leftOk) g.DrawLine(pen, leftPos, topPos - dec5, leftPos, botPos + dec6);
         if (topOk) g.DrawLine(pen, leftPos, topPos, rightPos, topPos);
         if (rightOk) g.DrawLine(pen, rightPos, topPos - dec5 + dec1, rightPos, botPos + dec6 - dec3);
         if (botOk) g.DrawLine(pen, leftPos + dec2, botPos, rightPos - dec4, botPos);

         // Each hit rectangle is 4 pixels thick around its edge. The right and bottom rectangles
         // copy the left and top ones and move only X or Y.
         selection.borderLeft = new Rectangle(leftPos - 2, topPos, 4, botPos + 2 - topPos);
         selection.borderTop = new Rectangle(leftPos, topPos - 1, rightPos - leftPos, 4);
         selection.borderRight = selection.borderLeft; selection.borderRight.X = rightPos - 1;
         selection.borderBottom = selection.borderTop; selection.borderBottom.Y = botPos - 1;

         // The pen is shared with all other drawing, so its width and dash style are put back to 1
         // and solid.
         pen.Width = 1;
         pen.DashStyle = DashStyle.Solid;
      }

      /// <summary>
      /// Frames only the current row, DataModel.currentRow, across the selected columns, so the top
      /// and bottom indexes are the same row. It clamps positions the same way as
      /// DrawSelectedRectangleOld, and it returns when the result lands in a header or is inverted.
      /// It draws no handle, and only records smallRect during multiline mass updating.
      /// </summary>
      void DrawSelectedRectangle(ElredorRTLGraphics g)
      {
         ElredorDataGridSelection selection = dataGrid.selection;
         ElredorDataGridSelectionBase sel = selection.SelectedGroup;
         // Also stops when the selection is empty or the grid has no rows.
         if ((selection.SelectionType == ElredorDataGridSelection.SelectionMode.None) || (sel == null) ||
            (selection.Count < 1) || (rows.Count < 1)) return;

         int row = dataGrid.DataModel.currentRow;
         int bottom = row;
         int left = sel.colLeft;
         int right = left + sel.colCount - 1;

         if ((properties.gridType == ElredorDataGridType.MergeCellGroupType) && (left < properties.groupedColumns.Count))
            return;

         int topPos = -1, leftPos = -1, botPos = -1, rightPos = -1;
         int dec1 = 0, dec2 = 0, dec3 = 0, dec4 = 0;
         bool topOk = true, leftOk = true, botOk = true, rightOk = true;


         ElredorDataGridRow gridRow = null;
         ElredorDataGridNode treeNode = null;

         if (row < rowTopIndex)
         {
            topPos = properties.headerHeight;
            topOk = false;
         }
         else if (row <= rowBottomIndex)
         {
            if (row >= rowTopIndex)
            {
               gridRow = rows.GetRowAtVisibleIndex(row);
               if (gridRow == null)
               {
                  treeNode = GetTreeNode(row);
                  if (treeNode != null)
                  {
                     selection.enableRect = false;
                     return;
                  }
               }
               else
                  topPos = gridRow.startPos;
            }
         }
         else return;

         if (left < columnLeftIndex)
         {
            // The clamped value includes +2, so after the later 2-pixel left shift the frame
            // starts exactly at rowHeaderWidth.
            leftPos = properties.rowHeaderWidth + 2;
            leftOk = false;
         }
         else if (left <= columnRightIndex)
         {
            if (left >= columnLeftIndex)
            {
               leftPos = properties.defaultColumns[left].startPos;
            }
         }
         else return;


         if (bottom > rowBottomIndex)
         {
            botPos = bounds.Height;
            botOk = false;
         }
         else if ((bottom >= rowTopIndex) && (bottom <= rowBottomIndex))
         {
            gridRow = rows.GetRowAtVisibleIndex(bottom);
            if (gridRow == null)
            {
               treeNode = GetTreeNode(bottom);
               if (treeNode != null)
               {
                  selection.enableRect = false;
                  return;
               }
            }
            else
               botPos = gridRow.startPos + gridRow.height;
         }

         ElredorDataGridColumn col;
         // When the right column lies past the view, or is negative, the right side becomes the
         // smaller of the last displayed column's right edge and bounds.Width, and that edge is
         // hidden. For example, a last column at 400 with width 150 in bounds 500 gives rightPos
         // 500. The columnRightIndex > -1 check keeps the indexer in range.
         if ((columnRightIndex > -1) && ((right > columnRightIndex) || (right < 0)))
         {
            col = properties.defaultColumns[columnRightIndex];
            if ((col.startPos + col.width) < bounds.Width)
               rightPos = col.startPos + col.width;
            else
               rightPos = bounds.Width;
            rightOk = false;
         }
         else if ((right >= columnLeftIndex) && (right <= columnRightIndex))
         {
            col = properties.defaultColumns[right];
            rightPos = col.startPos + col.width;
         }

         // Stops when the top is still unresolved or inside the header (for example -1), when the
         // bottom is above the top, or when the left edge falls inside the row header.
         if(topPos < properties.headerHeight || botPos < topPos || leftPos < (properties.rowHeaderWidth + 2)) return;
         
         pen.Color = dataGrid.selectedBorderColor;

         // Only the handle area is recorded for hit testing here. Nothing is drawn for it.
         if (dataGrid.massUpdating && dataGrid.multilineSelect)
         {
            switch (selection.SelectionType)
            {
               case ElredorDataGridSelection.SelectionMode.Cell:
                  selection.smallRect = new Rectangle(rightPos - 4, botPos, 5, 5);
                  break;
               case ElredorDataGridSelection.SelectionMode.Column:
                  selection.smallRect = new Rectangle(rightPos - 4, properties.headerHeight + 4, 5, 5);
                  break;
               case ElredorDataGridSelection.SelectionMode.Row:
                  selection.smallRect = new Rectangle(properties.rowHeaderWidth + 2, botPos, 5, 5);
                  break;
            }
         }

         // This is the same 2-pixel shift as the older frame, but every dec value stays zero, so
         // the edges run from corner to corner.
         leftPos -= 2; rightPos -= 2;
         int dec5 = 0, dec6 = 0;

         // In tree-style grouped grids, a frame that starts at column 0 for a child row is moved
         // right so it begins at the parent's node text. For example, nodeTextX 60 with
         // rowHeaderWidth 20 moves it right by 39 pixels.
         if(properties.gridType == ElredorDataGridType.TreeStyleGroupType && left == 0 &&
            gridRow.node.parent != null)
            leftPos += gridRow.node.parent.nodeTextX - properties.rowHeaderWidth - 1;

         if (leftOk) g.DrawLine(pen, leftPos, topPos - dec5, leftPos, botPos + dec6);
         if (topOk) g.DrawLine(pen, leftPos, topPos, rightPos, topPos);
         if (rightOk) g.DrawLine(pen, rightPos, topPos - dec5 + dec1, rightPos, botPos + dec6 - dec3);
         if (botOk) g.DrawLine(pen, leftPos + dec2, botPos, rightPos - dec4, botPos);

         selection.borderLeft = new Rectangle(leftPos - 2, topPos, 4, botPos + 2 - topPos);
         selection.borderTop = new Rectangle(leftPos, topPos - 1, rightPos - leftPos, 4);
         selection.borderRight = selection.borderLeft; selection.borderRight.X = rightPos - 1;
         selection.borderBottom = selection.borderTop; selection.borderBottom.Y = botPos - 1;

         pen.DashStyle = DashStyle.Solid;
      }

      /// <summary>
      /// Used only when the top empty new row is shown and the grid is not a tree grid. It marks
      /// that row's vertical span in the row strip, then draws its row header with an asterisk-like
      /// glyph. The glyph is a plus sign centred 9 pixels below the header at x = 10, crossed by
      /// two diagonals from x = 7 to x = 13.
      /// </summary>
      void DrawColumnHeader_AddNewRowHeader(ElredorRTLGraphics g)
      {
         if (properties.showTopEmptyNewRow && properties.gridType != ElredorDataGridType.TreeType)
         {
            if (redrawBitmaps)
            {
               pen.Color = Utilities.ColorFromInt(2);
               // Writes a fixed marker colour over the new row's height, from headerHeight to
               // headerHeight+newRowHeight, in the one-pixel row strip.
               gDisplayingRowsBmp.DrawLine(pen, 0, (int)properties.headerHeight, 0, properties.headerHeight + dataGrid.newRowHeight);
            }
            if (dataGrid.rowHeaders)
            {
               DrawRowHeader(g, dataGrid.newRowHeight, properties.headerHeight, 255);

               pen.Color = properties.headerDark;
               int delta1 = 5;
               int length = 10;
               int deltaSize = 8;
               g.DrawLine(pen, length, properties.headerHeight + delta1, length, properties.headerHeight + delta1 + deltaSize);
               g.DrawLine(pen, length - 4, properties.headerHeight + delta1 + deltaSize / 2, length + 4, properties.headerHeight + delta1 + deltaSize / 2);

               g.DrawLine(pen, length - 3, properties.headerHeight + delta1 + 1, length + deltaSize / 2 - 1, properties.headerHeight + delta1 + deltaSize - 1);
               g.DrawLine(pen, length - 3, properties.headerHeight + delta1 + deltaSize - 1, length + deltaSize / 2 - 1, properties.headerHeight + delta1 + 1);
            }
         }
      }

      /// <summary>
      /// Finishing pass after the columns are painted. It draws the sort indicator, the tree
      /// caption column, the header borders, the row-header corner cell with its optional icons,
      /// and the detail zoom button. It ends by normalising columnLeftIndex and caching
      /// columnLeftPosition.
      /// </summary>
      void DrawColumnHeader_EndInit(bool drawSortColumn)
      {
         ElredorDataGridType gridType = properties.gridType;
         ElredorDataGridGraphicMode graphicMode = properties.graphicMode;
         int rowHeaderW = properties.rowHeaderWidth, headerHeight = properties.headerHeight;
         ElredorDataGridSortOrder sortOrder;
         dc_column = properties.columns.sortedColumn;
         // drawSortColumn is true when there are no frozen columns, or when the sorted column was
         // among the columns just drawn, so the arrow is drawn only over a column whose startPos
         // is current.
         if (drawSortColumn) 
            if ((dc_column != null) && (dc_column.sortOrder != ElredorDataGridSortOrder.None))
            {
               sortOrder = dc_column.sortOrder;
               rect = new Rectangle(dc_column.startPos, 0, dc_column.width, headerHeight);

               if (dataGrid.sortAscendingImage == null)
               {
                  // With no sort images set, a triangle is filled, with x measured back from the
                  // column's right edge by GetColumnIconsLeft. For example, right edge 300,
                  // sortIconLeft 12 and a filterable column with filterButtonLeft 16 give x = 272.
                  // It is skipped when its left tip would cross the column start. Ascending points
                  // up with the apex at y, and descending points down, one pixel lower.
                  int x = rect.Right - GetColumnIconsLeft(dc_column);
                  int y = rect.Y + properties.headerTextTopMargin + 3;
                  if (x - 5 > dc_column.startPos)
                  {
                     Point[] poly = null;
                     if (sortOrder == ElredorDataGridSortOrder.Ascending)
                        poly = new Point[] { new Point(x, y), new Point(x - 5, y + 6), new Point(x + 5, y + 6), new Point(x, y) };
                     else
                     {
                        y++;
                        poly = new Point[] { new Point(x - 4, y), new Point(x, y + 5), new Point(x + 5, y), new Point(x - 4, y) };
                     }

                     brush.Color = Weltador.Elredor.ThemeManager.ElredorThemedStyles.DataGrid.RowHeaderMarkerColor;
                     headerGraphics.FillPolygon(brush, poly);
                  }
               }
               else
                  headerGraphics.DrawImage(sortOrder == ElredorDataGridSortOrder.Ascending ? 
                                    dataGrid.sortAscendingImage : dataGrid.sortDescendingImage,
                                    rect.Right - GetColumnIconsLeft(dc_column), 
                                    rect.Y + properties.headerTextTopMargin + 3);

            }

         int headerBackWidth;
         // Tree grids have a tree column of treeWidth right of the row header, which the column
         // loop does not cover, so its background, its separator at rInit and its treeCaption text
         // are drawn here.
         if (gridType == ElredorDataGridType.TreeType)
         {
            int rInit = rowHeaderW + properties.treeWidth - 1;
            headerBackWidth = properties.treeWidth - 2;

            if (graphicMode == ElredorDataGridGraphicMode.HighGraphics)
               DrawHeaderHighGraphicsBack(headerGraphics, headerBackWidth);
            else
            {
               brush.Color = properties.headerBack;
               headerGraphics.FillRectangle(brush, new Rectangle(rowHeaderW + 1, 1, headerBackWidth, headerHeight - 1));
            }

            pen.Color = properties.headerDark;
            headerGraphics.DrawLine(pen, rInit, dataGrid.headerVLineMargin, rInit, headerHeight - dataGrid.headerVLineMargin);
            // In modes other than flat, a second separator in headerLight is drawn one pixel to
            // the right of the dark one.
            if(graphicMode != ElredorDataGridGraphicMode.Flat)
            {
               pen.Color = properties.headerLight;
               headerGraphics.DrawLine(pen, rInit + 1, dataGrid.headerVLineMargin, rInit + 1, headerHeight - dataGrid.headerVLineMargin);               
            }

            brush.Color = properties.foreColor;
            rect = new Rectangle(rowHeaderW + 2, 3, properties.treeWidth - 2, headerHeight - 3);
            headerGraphics.DrawString(properties.treeCaption, properties.headerFont, brush, rect);
            if (redrawBitmaps)
            {
               pen.Color = Utilities.ColorFromInt(2);
               // Marks the tree column's span in the one-pixel column strip with a fixed marker
               // colour.
               gDisplayingColsBmp.DrawLine(pen, rowHeaderW, 0, rowHeaderW + properties.treeWidth, 0);
            }
         }
         if (dataGrid.rowHeaders && (graphicMode != ElredorDataGridGraphicMode.Flat))
         {
            pen.Color = properties.gridLineColor;
            headerGraphics.DrawLine(pen, rowHeaderW + 1, dataGrid.headerVLineMargin, rowHeaderW + 1, headerHeight - dataGrid.headerVLineMargin - properties.highGraphicsRightPos);
         }

         // Dark right border of the header, ending above the high-graphics band.
         pen.Color = properties.headerDark;
         headerGraphics.DrawLine(pen, bounds.Width - 1, 0, bounds.Width - 1, headerHeight - properties.highGraphicsRightPos);

         // High graphics adds a light left border, a dark right border down through the lower
         // band, and a dark line along the top of that band, which is highGraphicsRightPos tall.
         if (graphicMode == ElredorDataGridGraphicMode.HighGraphics)
         {
            pen.Color = properties.headerLight;
            headerGraphics.DrawLine(pen, 0, 0, 0, headerHeight - properties.highGraphicsRightPos);

            pen.Color = properties.headerDark;
            headerGraphics.DrawLine(pen, bounds.Width - 1, headerHeight - properties.highGraphicsRightPos,
               bounds.Width - 1, headerHeight);
            pen.Color = properties.headerDark;
            headerGraphics.DrawLine(pen, 1, headerHeight - properties.highGraphicsRightPos, bounds.Width - 1,
               headerHeight - properties.highGraphicsRightPos);
         }

         if (dataGrid.rowHeaders)
         {
            // The background style of the row-header corner cell follows the graphic mode.
            switch (graphicMode)
            {
               case ElredorDataGridGraphicMode.HighGraphics:
                  DrawHeaderHighGraphicsBack(headerGraphics, rowHeaderW - 1);
                  break;
               case ElredorDataGridGraphicMode.GradientGraphics:
                  DrawHeaderGradientBack(headerGraphics, rowHeaderW - 1);
                  break;
               case ElredorDataGridGraphicMode.GradientGraphicsEx:
                  DrawHeaderGradientExBack(headerGraphics, rowHeaderW - 1);
                  break;
               default:
                  brush.Color = properties.headerBack;
                  rect = new Rectangle(1, 1, rowHeaderW - 1, headerHeight - 1);
                  headerGraphics.FillRectangle(brush, rect);
                  break;
            }

            brush.Color = properties.headerBack;
            rect = new Rectangle(1, 1, rowHeaderW - 1, headerHeight - 1);
            headerGraphics.FillRectangle(brush, rect);

            // The new-row icon is centred in the corner cell, and only when adding is allowed, the
            // button is visible and the icon is set. For example, rowHeaderW 20 with a 16-pixel
            // icon puts it at x = 2.
            if (properties.allowAddNew && properties.tableNewButtonVisible && dataGrid.GridNewRowIcon != null)
            {
               headerGraphics.DrawImage(dataGrid.GridNewRowIcon, (rowHeaderW - dataGrid.GridNewRowIcon.Width) / 2,
                  (headerHeight - dataGrid.GridNewRowIcon.Height) / 2, dataGrid.GridNewRowIcon.Width, dataGrid.GridNewRowIcon.Height);
            }


            if (dataGrid.backForwardDetailMode)
            {
               DrawDirectionImage (headerGraphics, properties.backColor, rowHeaderW, headerHeight, 0,   true);
            }

            if (redrawBitmaps)
            {
               // Marks the corner cell's span in the one-pixel column strip with a fixed marker
               // colour.
               pen.Color = Utilities.ColorFromInt(1);
               gDisplayingColsBmp.DrawLine(pen, 0, 0, rowHeaderW, 0);
            }

            // In the gradient modes, the header's left border is drawn in headerDark.
            if (properties.graphicMode == ElredorDataGridGraphicMode.GradientGraphics ||
                properties.graphicMode == ElredorDataGridGraphicMode.GradientGraphicsEx)
            {
               pen.Color = properties.headerDark;
               headerGraphics.DrawLine(pen, 0, 0, 0, (int)properties.headerHeight);
            }
         }

         // -------------------- draw details cursor 

         if (!rDetailZoomButton.IsEmpty)
         {
            // Drawn only when rDetailZoomButton is not empty. The button is an antialiased ellipse
            // with a gradient from headerBack at the bottom to white at the top, a two-segment
            // chevron and an outline. Smoothing is switched back off afterwards, since
            // headerGraphics is reused for the rest of the header.
            headerGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            // The gradient brush is created only for this fill, and the using block disposes of
            // it.
            using ( Brush gb = ElredorLinearGradientBrushFactory.CreateLinearGradientBrush(
               new Point(rDetailZoomButton.X, rDetailZoomButton.Bottom),
               new Point(rDetailZoomButton.X, rDetailZoomButton.Y),
               properties.headerBack,
               System.Drawing.Color.White))
            {
               headerGraphics.FillEllipse(gb, rDetailZoomButton );
            }

            int middleX = (rDetailZoomButton.Left + rDetailZoomButton.Right ) / 2;
            int middleY = (rDetailZoomButton.Top + rDetailZoomButton.Bottom ) / 2;

            Point[] ctriPoints;
            // The chevron points down when this component is the zoomed detail grid, and up
            // otherwise.
            if ( this == dataGrid.zoomedDetailGrid )
            {
               ctriPoints = new Point[] { new Point( middleX -2 , middleY -1),
                                    new Point( middleX, middleY + 1),
                                    new Point( middleX + 2 , middleY -1) };
            }
            else
            {
               ctriPoints = new Point[] { new Point( middleX -2 , middleY +1),
                                    new Point( middleX, middleY - 2),
                                    new Point( middleX + 2 , middleY +1) };
            }
            
            pen.Color = properties.headerDarkDark;
            headerGraphics.DrawLines(pen, ctriPoints );

            pen.Color = properties.headerDark;
            headerGraphics.DrawEllipse(pen, rDetailZoomButton);
            headerGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
         }

         if (redrawBitmaps)
         {
            pen.Color = Utilities.ColorFromInt(1);
            // Marks the header's vertical span in the one-pixel row strip with a fixed marker
            // colour.
            gDisplayingRowsBmp.DrawLine(pen, 0, 0, 0, headerHeight);
         }

         // If no column was marked as leftmost but columns exist, the first column is used. With
         // no columns the index stays negative and columnLeftPosition is not touched.
         if (columnLeftIndex < 0 && (properties.defaultColumns.Count > 0))
            columnLeftIndex = 0;
         if (columnLeftIndex > -1)
            columnLeftPosition = properties.defaultColumns[columnLeftIndex].startPos;
      }

      #endregion // DrawHeaderRowCol

      #region New class и methdos - DrawHeaderRowCol - Child
      /// <summary>
      /// Lays out and paints the column header. The first x is rowHeaderW + treeWidth + 2, minus
      /// the pixel scroll offset when scrolling by pixels. Every column visited gets its startPos
      /// and grows currentTotalWidth, and columns overlapping the visible width are painted and
      /// update the left and right indexes. The loop stops at the first column that starts past
      /// bounds.Width. After painting, it draws the new-row header and, if any column was visited,
      /// runs DrawColumnHeader_EndInit.
      /// </summary>
      internal void DrawColumnHeader(ElredorRTLGraphics g, int colOnMouseHoover)
      {
         bool snapshot = dataGrid.printing.onSnapShot;
         int columnsCount = properties.defaultColumns.Count;
         // When isInternal is set and columns exist, the horizontal scroll goes back to 0, except
         // while taking a print snapshot. The flag is cleared in every case.
         if (hScroll.isInternal && (columnsCount > 0) && !snapshot)
            hScroll.Value = 0;
         hScroll.isInternal = false;

         // Recomputes the header height once on request and resets the scrolls. The request flag
         // is cleared even when column headers are hidden.
         if (setColumnHeaderHeight)
         {
            if (dataGrid.columnHeaders)
            {
               InitHeaderHeight();
               if (!snapshot) ResetGridScrolls(true, false);
            }
            setColumnHeaderHeight = false;
         }

         ElredorDataGridGraphicMode graphicMode = properties.graphicMode;
         ElredorDataGridType gridType = properties.gridType;
         int treeWidth = (gridType == ElredorDataGridType.TreeType) ? properties.treeWidth : 0;
         int columnHeaderStartPos = 0;
         int columnHeaderEndPos = properties.headerHeight;
         dc_column = null;

         // High graphics without row headers takes rowHeaderWidth from
         // highGraphicsHeaderBottomRowHeight, so rowHeaderW below reflects that width.
         if ((graphicMode == ElredorDataGridGraphicMode.HighGraphics) && !dataGrid.rowHeaders)
            properties.rowHeaderWidth = dataGrid.highGraphicsHeaderBottomRowHeight;

         int rowHeaderW = properties.rowHeaderWidth;
         properties.currentTotalWidth = rowHeaderW + treeWidth + 2;
         // When scrolling by pixels, the start moves left by the scroll value. For example,
         // rowHeaderW 20 with no tree gives 22, and hScroll 50 makes it -28, so the first column
         // starts off screen.
         if (!dataGrid.moveByColumns && hScroll.Visible && !snapshot)
            properties.currentTotalWidth -= hScroll.Value;

         // The column strip is cleared to black before the columns write their index colours.
         if (redrawBitmaps) gDisplayingColsBmp.Clear(Color.Black);

         switch (graphicMode)
         {
            // High graphics paints the whole background, then a lower band highGraphicsRightPos
            // tall in highGraphicsRowBack with a light line above it, then the row-header column
            // below that line. The band starts at headerHeight - highGraphicsRightPos + 1.
            case ElredorDataGridGraphicMode.HighGraphics:
               DrawHeaderHighGraphicsBack(headerGraphics, bounds.Width - 2);
               int deltaUpHeaderHeight = columnHeaderEndPos - properties.highGraphicsRightPos + 1;
               brush.Color = properties.highGraphicsRowBack;
               headerGraphics.FillRectangle(brush, new Rectangle(1, deltaUpHeaderHeight,
                 bounds.Width - 2, properties.highGraphicsRightPos));

               pen.Color = properties.headerLight;
               headerGraphics.DrawLine(pen, 0, deltaUpHeaderHeight, bounds.Width - 1, deltaUpHeaderHeight);

               brush.Color = properties.highGraphicsRowBack;
               headerGraphics.FillRectangle(brush, new Rectangle(1, deltaUpHeaderHeight + 1, rowHeaderW, 
                 bounds.Height - deltaUpHeaderHeight - 1));
               break;
            case ElredorDataGridGraphicMode.GradientGraphics:
               DrawHeaderGradientBack(headerGraphics, bounds.Width - 1);
               break;
            case ElredorDataGridGraphicMode.GradientGraphicsEx:
               DrawHeaderGradientExBack(headerGraphics, bounds.Width - 1);
               break;
            default:
               brush.Color = properties.headerBack;
               // With headerAlpha below 255, the header bitmap is cleared to transparent first, so
               // the translucent fill does not blend with the previous frame.
               if (dataGrid.headerAlpha < 255)
               {
                  headerGraphics.Clear(Color.Transparent);
                  brush.Color = Color.FromArgb(dataGrid.headerAlpha, brush.Color);
               }
               headerGraphics.FillRectangle(brush, new Rectangle(1, 1, bounds.Width, columnHeaderEndPos - 1));
               break;
         }

         Rectangle rWork;
         ElredorDataGridColumn column = null;
         int left = freezingLeftField;
         // When scrolling by columns, hScroll.Value counts columns, and the first unfrozen column
         // shown is Value - 1. For example, Value 3 gives shiftRight 2, so without frozen columns
         // the loop starts at index 2.
         int shiftRight = (!snapshot && dataGrid.moveByColumns && (hScroll.Value - 1 > -1)) ? (hScroll.Value - 1) : 0;
         bool beforeFirstCol = false;
         bool afterLastCol = false; 
         bool beforeFilterFirstCol = false;
         bool showNewRow = properties.showTopEmptyNewRow && gridType != ElredorDataGridType.TreeType;
         // Starts true when there are no frozen columns. Otherwise it becomes true only if the
         // sorted column is drawn, and it decides whether the sort arrow is painted.
         bool beforeSortFirstCol = freezingFieldCount == -1;
         int filterWidthDiv2 = properties.filterButtonWidth / 2;
         // The visible header width leaves out the vertical scrollbar when it is shown.
         int visibleHeaderWidth = bounds.Width -
                  ((!snapshot && vScroll.Visible) ? vScroll.Width : 0);
         int headerFirsColPos = (rowHeaderW + treeWidth);
         int filterLeft = 0;
         properties.filterButtonTop = properties.headerTextTopMargin + 1;
         if (freezingFieldCount == -1) left = shiftRight;
         while (left < columnsCount)
         {
            column = properties.defaultColumns[left];
            if (column != null)
            {
               beforeFirstCol = true;
               columnHeaderStartPos = properties.currentTotalWidth;
               rWork = new Rectangle(columnHeaderStartPos, 0, column.width, columnHeaderEndPos);
               column.startPos = rWork.X;
               columnsRightPosition = rWork.Right;
               properties.currentTotalWidth += column.width;
               // A column is painted when its right edge reaches the first column area and it does
               // not start past the visible width. For example, with headerFirsColPos 20, a column
               // at -28 with width 40 ends at 12 and is skipped, but it still gets its startPos.
               if ((properties.currentTotalWidth >= headerFirsColPos) &&
                   (columnHeaderStartPos <= visibleHeaderWidth))
               {
                  // Only when no rows are visible is columnRightIndex updated here, and it ends up
                  // as the last painted column.
                  if (rows.visibleRows.Count == 0)
                     columnRightIndex = left;
                  // A column starting within 2 pixels of the first column area becomes
                  // columnLeftIndex, and the last such column wins.
                  if (columnHeaderStartPos <= headerFirsColPos + 2)
                     columnLeftIndex = left;
                  if (redrawBitmaps)
                  {
                     // Paints this column's x range in the column strip with a colour made from
                     // left + colStartPosInBmp, so reading a pixel gives back the column index.
                     pen.Color = Utilities.ColorFromInt(left + dataGrid.colStartPosInBmp);
                     gDisplayingColsBmp.DrawLine(pen, rWork.X, 0, rWork.Right, 0);
                  }
                  // A filter button is drawn only for filterable columns outside snapshots, and
                  // only if its position stays more than 3 pixels inside the column. For example,
                  // right edge 200, filterButtonLeft 16 and filterButtonWidth 10 give filterLeft
                  // 189.
                  beforeFilterFirstCol = column.filterable && !snapshot;
                  if (beforeFilterFirstCol)
                  {
                     filterLeft = rWork.Right - properties.filterButtonLeft + filterWidthDiv2;
                     beforeFilterFirstCol = filterLeft > rWork.Left + 3;
                  }
                  if ((freezingFieldCount > -1) && !beforeSortFirstCol &&
                        (column == properties.columns.sortedColumn))
                     beforeSortFirstCol = true;
                  DrawHeaderCell( headerGraphics, column.Text, rWork, 255, column.Image, GetColumnIconsLeft(column) );
                  if (beforeFilterFirstCol)
                  {
                     int filterTop = properties.filterButtonTop + 2;
                     properties.filterButtonTop = filterTop - 2;
                     DrawFilterButton(headerGraphics, filterLeft, filterTop, filterWidthDiv2, properties.selectedFilters.ContainsKey (column.displayName));
                  }
                  if (dataGrid.verticalGridLines)
                  {
                     pen.Color = properties.gridLineColor;
                     g.DrawLine(pen, rWork.Right - 2, columnHeaderEndPos + 1, rWork.Right - 2, bounds.Height);
                  }

                  // The new-row cell under the header is filled with the selected colour when that
                  // cell is selected, and its text is drawn 2 pixels lower.
                  if (showNewRow)
                  {
                     rWork = new Rectangle(columnHeaderStartPos - 1, columnHeaderEndPos, column.width - 1, (int)dataGrid.newRowHeight);
                     if (dataGrid.topEmptyNewRow != null && dataGrid.topEmptyNewRow.cells[left].selected)
                     {
                        brush.Color = dataGrid._SelectedColor;
                     }
                     else
                     {
                        brush.Color = properties.backColor;
                     }
                           g.FillRectangle(brush, rWork);
                     if (dataGrid.topEmptyNewRow != null)
                     {
                        rWork.Y += 2;
                        brush.Color = properties.foreColor;
                        g.DrawString(dataGrid.topEmptyNewRow.cells[left].Text, dataGrid.Font, brush, rWork);
                     }
                  }
               }
               else if (columnHeaderStartPos >= bounds.Width)
                  break;
            }

            // With frozen columns, once the index passes freezingFieldCount it jumps ahead by
            // shiftRight, only once because afterLastCol is then set, and a highlight line is
            // drawn at the right of the last frozen column. For example, with freezingFieldCount 2
            // and shiftRight 3, after index 2 the next index is 6.
            left++;
            if (!snapshot && !afterLastCol)
            {
               if ((freezingFieldCount > -1) && (left > freezingFieldCount))
               {
                  left += shiftRight;
                  afterLastCol = true;
                  rWork = new Rectangle(columnHeaderStartPos, 0, column.width, columnHeaderEndPos);
                  pen.Color = Weltador.Elredor.ThemeManager.ElredorThemedStyles.DataGrid.CellForegroundHighlight;
                  g.DrawLine(pen, rWork.Right - 2, columnHeaderEndPos + 1, rWork.Right - 2, bounds.Height);
               }
            }


         }

         //AddNewRow ---
         DrawColumnHeader_AddNewRowHeader(g);
         //AddNewRow ---

         if(beforeFirstCol)
            DrawColumnHeader_EndInit(beforeSortFirstCol);
      }

      /// <summary>
      /// Creates the offscreen header bitmap of bounds.Width by headerHeight and wraps its Graphics
      /// for right-to-left aware drawing. If either size is zero, nothing is created and
      /// headerGraphics keeps its previous value.
      /// </summary>
      internal void InitHeaderBitmap()
      {
         if (properties.headerHeight > 0 && bounds.Width > 0)
         {
            headerBmp = new Bitmap(bounds.Width, (int)properties.headerHeight);
            gHeaderBmp = Graphics.FromImage(headerBmp);
            headerGraphics = new ElredorRTLGraphics(gHeaderBmp, (Control)properties.ctrl);
         }
      }

      /// <summary>
      /// Builds the header bitmap plus two 24-bit RGB strips, one pixel tall for columns and one
      /// pixel wide for rows. It sets redrawBitmaps so the next paint fills the strips. Nothing is
      /// created when the bounds are empty.
      /// </summary>
      internal void InitBitmaps()
      {
         if (bounds.Width > 0 && bounds.Height > 0)
         {
            InitHeaderBitmap();
            displayingColsBmp = new Bitmap(bounds.Width, 1, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            displayingRowsBmp = new Bitmap(1, bounds.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            gDisplayingRowsBmp = Graphics.FromImage(displayingRowsBmp);
            gDisplayingColsBmp = Graphics.FromImage(displayingColsBmp);
            redrawBitmaps = true;
         }
      }


      /// <summary>
      /// dataGrid is stored first because InitGridComponentProperties reads dataGrid.selection and
      /// hands dataGrid to the captions collection.
      /// </summary>
      internal void InitGrid(ElredorDataGrid dataGrid)
      {
         this.dataGrid = dataGrid;
         this.properties.grid = this;

         InitRows();
         InitGridComponentProperties();
      }

      /// <summary>
      /// The -= before += keeps a single OnRowAdd subscription when this runs more than once. The
      /// other handlers are assigned directly, which replaces any earlier ones. The tree-style
      /// group shares expandedNodes and defaultColumns with this component.
      /// </summary>
      internal void InitRows()
      {
         rows.font = properties.Font;
         rows._RowAdd -= new EventHandler(this.OnRowAdd);
         rows._RowAdd += new EventHandler(this.OnRowAdd);
         rows._RowHeightChange = new EventHandler(OnRowHeightChange);
         rows._VisibleChange = new EventHandler(OnRowVisibleChange);
         rows.grid = this;
         rows.treeStyleGroup.expandedNodes = expandedNodes;
         rows.treeStyleGroup.defaultColumns = properties.defaultColumns;
         rows.treeStyleGroup._Expanded = new EventHandler(OnTreeNodeExpanded);
      }

      /// <summary>
      /// Makes a new root node collection on each call and links the columns, captions and display
      /// columns to the shared properties. The -= before += pairs avoid duplicate column handlers
      /// when this is called again.
      /// </summary>
      internal void InitGridComponentProperties()
      {
         treeNodes = new ElredorDataGridNodeCollection(this, null, 0, this.expandedNodes);
         treeNodes._Expanded = new EventHandler(OnTreeNodeExpanded);

         properties.columns.properties = properties;
         properties.columns.rows = rows;
         properties.columns.ColumnAdd -= new ElredorColumnAddEventHandler(OnColumnAdd);
         properties.columns.ColumnAdd += new ElredorColumnAddEventHandler(OnColumnAdd);
         properties.columnsCaptions.dataGrid = dataGrid;
         properties.columnsCaptions.defaultColumns = properties.defaultColumns;
         properties.defaultColumns.DisplayingColumnAdd -= new ElredorColumnAddEventHandler(OnDisplayingColumnAdd);
         properties.defaultColumns.DisplayingColumnAdd += new ElredorColumnAddEventHandler(OnDisplayingColumnAdd);
         properties.defaultColumns._ColumnsLengthChange = new ColumnsLengthChangeHandler(OnColumnsLengthChange);
         properties.defaultColumns.columns = properties.columns;

         dataGrid.selection.allColumns = properties.columns;
      }

      /// <summary>
      /// Width set aside for header icons. The sort icon takes sortIconLeft + 6, and the filter
      /// takes filterButtonLeft + 4 when alone or filterButtonLeft - 2 after a sort icon. For
      /// example, with sortIconLeft 12 and filterButtonLeft 16, sort alone gives 18, filter alone
      /// gives 20, and both give 32.
      /// </summary>
      internal int GetColumnIconsSubWidth(ElredorDataGridColumn column)
      {
         int subWidth = 0;
         if (properties.columns.sortedColumn == column && properties.columns.sortedColumn.sortOrder != ElredorDataGridSortOrder.None)
            subWidth = properties.sortIconLeft + 6;
         if (column.filterable)
            subWidth += (properties.filterButtonLeft + (subWidth == 0 ? 4 : -2));
         return subWidth;
      }

      /// <summary>
      /// Offset back from the column's right edge where the sort icon is placed. It is sortIconLeft
      /// when the column is sorted, plus filterButtonLeft when it is filterable.
      /// </summary>
      internal int GetColumnIconsLeft(ElredorDataGridColumn column)
      {
         int subWidth = 0;
         if (properties.columns.sortedColumn == column && properties.columns.sortedColumn.sortOrder != ElredorDataGridSortOrder.None)
            subWidth = properties.sortIconLeft;
         if (column.filterable)
            subWidth += (properties.filterButtonLeft);
         return subWidth;
      }

      /// <summary>
      /// Indent for the first column in grouped grids. For example, 2 grouped columns with
      /// childParentDistance 15 give 33.
      /// </summary>
      internal int GetOptimizedSubWidthFirstColumn()
      {
         return properties.groupedColumns.Count * rows.treeStyleGroup.childParentDistance + 3;
      }

      /// <summary>
      /// Redraws row headers from visible index rowTop. Merge-cell grids use groupedRows, and tree
      /// grids take their limit from the expandedNodes count. The running startPos only decides
      /// when to stop past bounds.Height, since each header is drawn at its row's own startPos.
      /// </summary>
      private void RefreshRowHeaders(ElredorRTLGraphics g, int rowTop)
      {
         ElredorDataGridRowCollection gridRows = (properties.gridType == ElredorDataGridType.MergeCellGroupType) ? groupedRows : rows;
         int startPos = properties.headerHeight;
         int rowBottom = (properties.gridType == ElredorDataGridType.TreeType) ? expandedNodes.Count : gridRows.visibleRows.Count;
         ElredorDataGridRow row = null;
         for (int i = rowTop; i < rowBottom; i++)
         {
            if (startPos > bounds.Height) return;
            row = gridRows.GetVisibleRow(i);
            DrawRowHeader(g, row.height, row.startPos, 255);
            startPos += row.height;
         }
      }

      /// <summary>
      /// The caption height is the measured text height plus twice the top margin, and an empty
      /// caption is measured as "My" so it still gets one line of height. For example, text height
      /// 15 with margin 3 gives 21. The result sets columnsCaptionTop, then the client height and
      /// vertical scroll position are updated.
      /// </summary>
      internal void InitGridCaptionHeight()
      {
         string caption = (ElredorString.IsEmpty (properties.caption)) ? "My" : properties.caption;
         Size sh = dataGrid.gGrid.MeasureString(caption, dataGrid.captionFont).ToSize();
         dataGrid.captionHeight = (short)  (sh.Height + dataGrid.gridCaptionTopMargin * 2);
         properties.columnsCaptionTop = dataGrid.captionHeight;
         SetClientHeight();
         SetVScrollPos();
      }
      #endregion
   }
}
