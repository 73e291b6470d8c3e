/*
 * Paints the data area of the grid's body, one visible row at a time. DrawGrid walks the rows from
 * rowTopIndex down until the client area is full and, for each row, walks the columns from left to
 * right, calling DrawGrid_Cell for each cell. Tree and group rows also go through
 * DrawGrid_TreeCell. DrawGrid_RowAtEnd then draws the row header, records the row's start position
 * and moves rowBottomPosition down. DrawGrid_PaintOthers finishes with the current-row marker, the
 * closing lines and the header bitmap. All of these methods share the class fields rect, brush,
 * pen, dgRow, dgTreeNode, dgColumn and rowBottomPosition, so they must run in this order.
 */
using Weltador.Elredor.ThemeManager;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Weltador.Elredor.Windows.Forms.DataGrid.Properties;
    using Weltador.Elredor.Core;
    using Weltador.Elredor.Data;

    public partial class ElredorDataGridComponent : IDisposable
    {
        /// <summary>
        /// Draws one cell into the field rect, which DrawGrid has just built for column dgColumn of
        /// row dgRow. The steps are the background, any custom paint, the image, the text, the
        /// drop-down or right image, the error or mandatory marker and the dirty-cell triangle.
        /// drawError is only ever set to true here, never cleared, so one failing cell makes
        /// DrawGrid_RowAtEnd draw the error icon in the row header.
        /// </summary>
        private void DrawGrid_Cell(ElredorRTLGraphics g, ElredorDataGridCell cell, int i, int j, bool bSelectedCell, ref bool drawError, bool alternatingBackColor)
        {
            bool cellEditable = cell.IsEditable();
            bool cellSelected = cell.IsSelected();
            bool drawImage = true;
            bool drawText = true;
            // While a snapshot is printed, selection colours are turned off by passing the
            // selection flags ANDed with !bOnPrinting.
            bool bOnPrinting = dataGrid.printing.onSnapShot;

            int imageWidth = 0;
            string cellText = "";

            cellText = cell.DisplayingText;

            // List view rows get no per-cell background here, because DrawGrid fills the selected
            // list-view row as a whole.
            if (!dataGrid.isListView)
            {
                if (!bOnPrinting || (bOnPrinting && dataGrid.printing.appearence.CellBackColorVisible))
                {
                    bool bDrawEditBackColor = false;
                    // The first call may set bDrawEditBackColor through its ref argument. When it
                    // does, a second fill is painted over the first one below.
                    brush.Color = DrawGrid_Cell_BackColor(cell, i, cellSelected && !bOnPrinting, alternatingBackColor, cellEditable, bSelectedCell && !bOnPrinting, ref bDrawEditBackColor);
                    if (dataGrid.backgroundAlpha < 255)
                    {
                        // backgroundAlpha below 255 keeps the chosen colour but makes the fill
                        // translucent.
                        brush.Color = Color.FromArgb(dataGrid.backgroundAlpha, brush.Color);
                    }

                    Rectangle rectBackground;
                    if (dataGrid.verticalGridLines)
                    {
                        rectBackground = rect;
                    }
                    else
                    {
                        // rect covers X through Right-1. For leftFreezePos 100 and width 50, rect
                        // is X 99, Width 49 and covers pixels 99 to 147, while the next cell
                        // starts at 149. Without vertical grid lines the extra pixel fills column
                        // 148, which would otherwise stay unpainted.
                        rectBackground = new Rectangle(rect.X, rect.Y, rect.Width + 1, rect.Height);
                    }

                    g.FillRectangle(brush, rectBackground);

                    if (bDrawEditBackColor)
                    {
                        // The flag, now true, is passed back in, and the returned colour is filled
                        // over the plain rect without the extra pixel.
                        brush.Color = DrawGrid_Cell_BackColor(cell, i, cellSelected && !bOnPrinting, alternatingBackColor, cellEditable, bSelectedCell && !bOnPrinting, ref bDrawEditBackColor);
                        g.FillRectangle(brush, rect);
                    }
                }
            }

            // rect is a shared field, so this margin also moves the left edge for every later step
            // in this call. DrawGrid rebuilds rect for each column, so the shift does not build
            // up.
            rect.X = rect.X + dataGrid.cellContentMargin;
            // With no handler the default Both draws both image and text. A handler can turn off
            // either one or both.
            ElredorDataGridCustomCellDrawStyle customDraw = ElredorDataGridCustomCellDrawStyle.Both;

            if (dgColumn._CellCustomPaint != null)
            {
                cellCustomPaintEventArgs.Init(g, rect, cell, cellSelected);
                customDraw = cell.column._CellCustomPaint(dgColumn, cellCustomPaintEventArgs);
            }
            // The editor's custom paint runs after the column's handler, so when both exist, the
            // editor's return value decides what is drawn.
            if (cell.Editor.drawCustomCell)
            {
                customDraw = cell.Editor.CellCustomPaint(g, rect, cell, cellSelected);
            }
            switch (customDraw)
            {
                case ElredorDataGridCustomCellDrawStyle.ImageOnly:
                    drawText = false;
                    break;
                case ElredorDataGridCustomCellDrawStyle.TextOnly:
                    drawImage = false;
                    break;
                case ElredorDataGridCustomCellDrawStyle.None:
                    drawImage = false;
                    drawText = false;
                    break;
            }

            if (drawImage)
            {
                short colImage = cell.GetVisibleImage();
                // Any value below zero means the cell has no image to show.
                if (colImage > -1)
                {
                    imageWidth = dataGrid.imagelist[colImage].Width;
                    g.DrawImage(dataGrid.imagelist[colImage], rect.X + 2, rect.Y);
                    // The extra pixel leaves a one-pixel gap between the image and the text that
                    // follows.
                    imageWidth += 1;
                }
            }
            if (drawText && dgColumn.style.textVisible)
            {
                Rectangle cellRect = rect;
                // The top moves down by HeaderTextTopMargin - 1 and the height shrinks by the same
                // amount, so the bottom edge stays put. For a margin of 4, Y grows by 3 and Height
                // drops by 3.
                cellRect.Y = cellRect.Y + properties.HeaderTextTopMargin - 1;
                cellRect.Height = cellRect.Height - (properties.HeaderTextTopMargin - 1);
                // Text starts after the image width, including its gap, plus the column's own text
                // margin, and the width shrinks to match.
                cellRect.X = cellRect.X + imageWidth;
                cellRect.Width = cellRect.Width - imageWidth;
                cellRect.X += dgColumn.style.cellTextMargin;
                cellRect.Width -= dgColumn.style.cellTextMargin;
                brush.Color = cell.GetVisibleForeColor(cellEditable, cellSelected && !bOnPrinting, bSelectedCell && !bOnPrinting);
                // GenerateCellString shortens the text with an ellipsis when it is wider than
                // cellRect.
                g.DrawString(GenerateCellString(cellText, cell.GetVisibleFont(), cellRect, g.Graphics), cell.GetVisibleFont(), brush, cellRect, dgColumn.style.stringFormat);
            }

            // This code parts responsible of drawing dropDown images on the cells..

            // bCellHasDropDownStyles is true when the column drop down style always shows the drop down image.
            bool bCellHasDropDownStyles = (dgColumn.dropDownStyle != ElredorDataGridDropDownStyle.None && dgColumn.dropDownStyle != ElredorDataGridDropDownStyle.ShowImageOnMouseMove);

            // Always display the drop down image if bCellHasDropDownStyles returns true.
            if (bCellHasDropDownStyles || (dataGrid.showDropDownImage && i == dataGrid.rowMouseMove - dataGrid.rowStartPosInBmp && j == dataGrid.colMouseMove - dataGrid.colStartPosInBmp) || (i == dataGrid.rowOnEdit && j == dataGrid.colOnEdit && bCellHasDropDownStyles != false))
            {
                Image dropDownImage = null;
                // The editor's drop-down image is only fetched when the grid allows editing or the
                // row is an editable new row, and it is sized from the row height.
                if (properties.allowEdit || cell.row.IsEditableNewRow())
                {
                    dropDownImage = cell.Editor.DropDownImage(dgRow.height - DPIValue.S6);
                }
                // A column right image takes precedence over the drop-down image and is drawn even
                // when editing is not allowed. It is right-aligned one pixel in from rect.Right.
                if (dgColumn.cellRightImage > -1)
                {
                    g.DrawImage(dataGrid.imagelist[dgColumn.cellRightImage], rect.Right - dataGrid.imagelist[dgColumn.cellRightImage].Width - 1, rect.Y);
                }
                else if (dropDownImage != null)
                {
                    // The x position comes from the editor's rightImage width, not from the width
                    // of dropDownImage.
                    g.DrawImage(dropDownImage, rect.Right - cell.Editor.rightImage.Width - 1, rect.Y + DPIValue.S3);
                }
            }

            // The error icon needs both a non-empty error and a dirty cell. Because this is an
            // else-if chain, a cell never shows the error and mandatory markers together.
            if (!ElredorString.IsEmpty(cell._Error) && cell.IsDirty(cell.Text))
            {
                drawError = true;
                // This 9 by 9 box sits 10 pixels in from the right edge at the top of the cell.
                DrawErrorImage(g, new Rectangle(rect.Right - 10, rect.Top, 9, 9));
            }
            else if (cell._Mandatory && ElredorString.IsEmpty(cell.Text))
            {
                // Draw Mandatory image
                g.DrawImage(dataGrid.mandatoryImage, rect.Right - 6, rect.Top + 1);
            }

            // Draw dirty cells with a triangle

            if (cell.DirtyItems != null)
            {
                // The first three points form a 4-pixel right triangle in the top-right corner,
                // and the last point repeats the first to close it.
                Point[] points = 
                {
                    new Point(rect.Right - 4, rect.Top), 
                    new Point(rect.Right, rect.Top), 
                    new Point(rect.Right, rect.Top + 4), 
                    new Point(rect.Right - 4, rect.Top)
                };
                // The triangle takes the cell's foreground colour, using the same selection and
                // printing rules as the text.
                brush.Color = cell.GetVisibleForeColor(cellEditable, cellSelected && !bOnPrinting, bSelectedCell && !bOnPrinting);
                g.FillPolygon(brush, points);
            }
        }

        /// <summary>
        /// This will cut the cell text if it is larger than cell width size
        /// </summary>
        /// <param name="text">Cell text</param>
        /// <param name="font">Cell font</param>
        /// <param name="area">Cell area</param>
        /// <param name="g">Graphic</param>
        private string GenerateCellString(string text, Font font, Rectangle area, System.Drawing.Graphics g)
        {
            // Null or empty text is returned unchanged, without being measured.
            string cellText = text;
            if (!string.IsNullOrEmpty(text))
            {
                cellText = cellText.Replace(System.Environment.NewLine, " "); // replace '\r\n' to ' '. If this is not done grid will produce non sense results.
                // The width is measured after newlines are flattened, so the measured string is
                // the one that will be drawn.
                SizeF size = g.MeasureString(cellText, font);
                // A zero or negative area width skips the cut, so cells with no room keep their
                // full text.
                if (area.Width > 0 && size.Width > area.Width)
                {
                    float ratio = area.Width / size.Width;
                    // The character count is scaled by the ratio of widths, minus 3 for the
                    // ellipsis. For area 100 and measured width 250 the ratio is 0.4, so 50
                    // characters give 20 - 3 = 17 characters plus "...". Any result outside 1 to
                    // cellText.Length gives "..." alone.
                    int length = (int)(text.Length * ratio) - 3;
                    cellText = length > 0 && length <= cellText.Length ? cellText.Substring(0, length) + "..." : "...";
                }
            }

            return cellText;
        }

        /// <summary>
        /// Draws the tree part of a row. In TreeStyleGroup mode a data row only gets its indent
        /// area filled. A node row (dgRow null), or any row in TreeType mode, gets its background,
        /// selection, image, text, group summaries and expand icon. It writes the node's text
        /// position back through treeGroupCellStartPos and the node fields.
        /// </summary>
        private void DrawGrid_TreeCell(ElredorRTLGraphics g, int nodeRightPos, bool drawIcon, ref int treeGroupCellStartPos)
        {
            bool isTreeStyleGroup = (properties.gridType == ElredorDataGridType.TreeStyleGroupType);
            bool isTree = (properties.gridType == ElredorDataGridType.TreeType);
            int rowHeight = isTreeStyleGroup ? dgTreeNode.height : dgRow.height;

            if (isTreeStyleGroup && dgRow != null)
            {
                // For a data row inside a group, the strip from the row header up to
                // treeGroupCellStartPos is filled with the tree back colour, with a grid line on
                // its right edge.
                rect = new Rectangle(properties.rowHeaderWidth, rowBottomPosition, treeGroupCellStartPos - properties.rowHeaderWidth - 1, rowHeight);
                brush.Color = properties.treeBackColor;
                g.FillRectangle(brush, rect);

                if (properties.gridTypeDefault != ElredorDataGridType.ListView)
                {
                    pen.Color = properties.gridLineColor;

                    g.DrawLine(pen, rect.Right, rect.Y, rect.Right, rect.Bottom);
                }
            }

            if (isTree || (isTreeStyleGroup && dgRow == null))
            {
                // Sibling nodes come from the parent's collection. Root nodes use the group
                // collection or treeNodes, depending on the grid type. childsPosition from that
                // collection gives the indent.
                ElredorDataGridNodeCollection parentNodes = dgTreeNode.parent == null ? (isTreeStyleGroup ? rows.treeStyleGroup : treeNodes) : dgTreeNode.parent.nodes;

                // The expander is drawn for nodes with children, or for all nodes when
                // expandableIconShowAlways is set.
                bool drawExpandableIcon = dataGrid.expandableIconShowAlways || dgTreeNode.nodes.Count > 0;
                int nodeMaxWidth = properties.treeWidth + properties.rowHeaderWidth;
                int nodeLeftPos = properties.rowHeaderWidth + parentNodes.childsPosition + dataGrid.treeOffset;
                string nodeText = dgTreeNode.text;
                // The text width is reduced by 7 and later used to size the selection box and to
                // place the summary after the text.
                int nodeExtent = (int)g.MeasureString(nodeText, dataGrid.Font).Width - 7;
                int exTargetX = nodeLeftPos;
                // Group nodes are never clipped by the tree width.
                if (isTreeStyleGroup) { nodeMaxWidth = Int32.MaxValue; }

                int nodeImageWidth = 0;
                // The node image is used only when its index is valid for the image list.
                if (dgTreeNode.Image > -1 && dataGrid.imagelist != null && dgTreeNode.Image < dataGrid.imagelist.Length)
                {
                    nodeImageWidth = dataGrid.imagelist[dgTreeNode.Image].Width;
                }

                // exTargetX is the x position just after the expander and its spacing, where the
                // image or text begins.
                exTargetX += dataGrid.treeExpandImageWidth + dataGrid.treeDistTextAndImage;

                rect = new Rectangle(properties.rowHeaderWidth, rowBottomPosition, nodeRightPos, rowHeight);
                brush.Color = dgTreeNode.GetDefaultBackColor(isTreeStyleGroup && dgTreeNode.selected);
                g.FillRectangle(brush, rect);

                // Draw cell selection
                if (isTree && dgTreeNode.selected)
                {
                    // The selection box starts after the image. Its width is capped at nodeExtent
                    // + 9, so it covers the text rather than the whole tree column.
                    rect = new Rectangle(exTargetX + nodeImageWidth, rowBottomPosition + 1, properties.treeWidth - properties.rowHeaderWidth - parentNodes.childsPosition - nodeImageWidth + 1, rowHeight - 2);
                    if (nodeExtent + 9 < rect.Width)
                    {
                        rect.Width = nodeExtent + 9;
                    }
                    brush.Color = dataGrid._SelectedColor;
                    g.FillRectangle(brush, rect);
                }

                if (nodeImageWidth > 0)
                {
                    rect = new Rectangle(nodeLeftPos + dataGrid.treeExpandImageWidth + dataGrid.treeDistTextAndImage, rowBottomPosition + 1, nodeImageWidth, dataGrid.imagelist[dgTreeNode.Image].Height);
                    // An image that would cross nodeMaxWidth is skipped, but its width still
                    // shifts the text.
                    if (rect.Right <= nodeMaxWidth)
                    {
                        g.DrawImage(dataGrid.imagelist[dgTreeNode.Image], rect);
                    }
                    // The extra pixel puts a one-pixel gap between the image and the text.
                    nodeImageWidth++;
                }

                rect = new Rectangle(exTargetX + nodeImageWidth, rowBottomPosition + 1, properties.treeWidth - properties.rowHeaderWidth - parentNodes.childsPosition - nodeImageWidth + 1, rowHeight - 1);
                if (isTreeStyleGroup)
                {
                    // Group node text may run across the whole row, up to nodeRightPos.
                    rect.Width = nodeRightPos;
                }

                // Text is skipped when the box has no width or would cross nodeMaxWidth.
                if (rect.Width != 0 && rect.Right <= nodeMaxWidth)
                {
                    brush.Color = dgTreeNode.GetDefaultForeColor();
                    g.DrawString(nodeText, dgTreeNode.GetDefaultFont(), brush, rect);
                }

                // TreeStyleGroup
                if (isTreeStyleGroup)
                {
                    // The summary box starts nodeExtent pixels into the text box, so it follows
                    // the node caption.
                    Rectangle tempRect = rect;
                    tempRect.X = tempRect.X + nodeExtent;
                    tempRect.Width = tempRect.Width - nodeExtent;

                    nodeText = "  (" + string.Format(Resources.ItemCount, dgTreeNode.childs);
                    nodeText += ")";
                    brush.Color = dataGrid.groupSummeryForeColor;
                    // With vertical alignment the item count is drawn right after the caption. The
                    // summaries then move to the x position stored for this node level, so they
                    // line up across nodes.
                    if (properties.summeryAlign == ElredorDataGridSummeryAlign.Vertical)
                    {
                        g.DrawString(nodeText, dataGrid.Font, brush, tempRect);
                        tempRect.X = rows.treeStyleGroup.childsSummeryPosArr[dgTreeNode.nodes.level];
                        nodeText = "";
                    }
                    ElredorDataGridNodeSummaryInfo summaryInfo = null;
                    NodeAlignedSummeryInfo alignedInfo = null;
                    int summaryCount = dgTreeNode.summeries.allItems.Count;
                    bool checkAlignedSummary = dataGrid.summeryValuesAlign && isTreeStyleGroup;
                    NodeAlignedSummeryEnumCollection alignedSummaryCollection = null;
                    // The box's width before the loop is passed to each DrawCaption call, which
                    // takes tempRect by ref and may move it.
                    int tempRectRight = tempRect.Width;

                    for (int i = 0; i < summaryCount; i++)
                    {
                        summaryInfo = (ElredorDataGridNodeSummaryInfo)dgTreeNode.summeries.allItems[i];
                        if (checkAlignedSummary)
                        {
                            // With aligned summaries on, the matching entry is looked up by the
                            // summary column's display name and then by the summary key.
                            alignedSummaryCollection = (NodeAlignedSummeryEnumCollection)parentNodes.alignedSummeries[summaryInfo.column.displayName];
                            if (alignedSummaryCollection != null)
                            {
                                alignedInfo = alignedSummaryCollection[summaryInfo.key];
                            }
                        }
                        // The last argument is true for every summary except the last one.
                        summaryInfo.DrawCaption(g, alignedInfo, brush, dataGrid, ref tempRect, tempRectRight, i < (summaryCount - 1));
                    }
                }

                treeGroupCellStartPos = rect.X;
                dgTreeNode.nodeTextX = rect.X;
                dgTreeNode.nodeTextWidth = rect.Width;

                // drawIcon is true when the expand or collapse bitmap is missing, so a drawn icon
                // replaces the bitmaps. Otherwise the matching bitmap is drawn.
                if (drawIcon)
                {
                    rect = new Rectangle(nodeLeftPos + 2, rowBottomPosition + 4, dataGrid.treeExpandImageWidth - 1, dataGrid.treeExpandImageWidth - 1);
                    if (drawExpandableIcon && rect.Right <= nodeMaxWidth)
                    {
                        DrawExpandableIcon(g, rect, dgTreeNode.expanded);
                    }
                }
                else
                {
                    rect = new Rectangle(nodeLeftPos + 2, rowBottomPosition + 4, dataGrid.expandImage.Width, dataGrid.expandImage.Height);
                    if (drawExpandableIcon && rect.Right <= nodeMaxWidth)
                    {
                        g.DrawImage(dgTreeNode.expanded ? dataGrid.collapseImage : dataGrid.expandImage, rect);
                    }
                }
                // The expander rectangle is stored on the node even when no icon was drawn.
                dgTreeNode.expandRect = rect;
            }
        }

        /// <summary>
        /// Finishes a row after its cells are drawn. It stores the row's start position, draws the
        /// row header and its icons, draws the bottom grid line and moves rowBottomPosition down
        /// past the row and any expanded detail area.
        /// </summary>
        private void DrawGrid_RowAtEnd(ElredorRTLGraphics g, int i, int btnDropDownX, bool drawIcon, bool drawError)
        {
            if (dgTreeNode != null)
            {
                dgTreeNode.startPos = rowBottomPosition;
            }
            if (dgRow != null)
            {
                dgRow.startPos = rowBottomPosition;
            }
            if (redrawBitmaps)
            {
                // The row's number, rowStartPosInBmp + i, is turned into a colour and drawn as a
                // vertical line at x 0 of the displaying-rows bitmap, covering the row's height.
                pen.Color = Utilities.ColorFromInt(dataGrid.rowStartPosInBmp + i);

                if (dgRow != null)
                {
                    gDisplayingRowsBmp.DrawLine(pen, 0, (int)rowBottomPosition, 0, rowBottomPosition + dgRow.height);
                }
                else if (dgTreeNode != null)
                {
                    gDisplayingRowsBmp.DrawLine(pen, 0, (int)rowBottomPosition, 0, rowBottomPosition + dgTreeNode.height);
                }
            }

            if (dataGrid.rowHeaders)
            {
                // Merge-cell group grids skip per-row headers, because DrawGrid_PaintOthers
                // refreshes their headers in one pass.
                if (properties.gridType != ElredorDataGridType.MergeCellGroupType)
                {
                    DrawRowHeader(g, properties.gridType == ElredorDataGridType.TreeStyleGroupType ? dgTreeNode.height : dgRow.height, properties.gridType == ElredorDataGridType.TreeStyleGroupType ? dgTreeNode.startPos : dgRow.startPos, 255);
                }

                // Draw details Masterdetail tree & detail buttons - detail node is used for the detail and master
                if (dgRow != null && dataGrid.IsExpandableDetails && properties.columns.detailColumns.Count > 0)
                {
                    // Draw detail button

                    if (dataGrid.masterDetailExpandImageWidth > 0)
                    {
                        // The detail button is centred on the row. A row height of 24 with a
                        // 9-pixel image gives an offset of (24 - 9) / 2 = 7, and the button sits 4
                        // pixels left of the header's right edge.
                        rect = new Rectangle(properties.rowHeaderWidth - dataGrid.masterDetailExpandImageWidth - 4, rowBottomPosition + (dgRow.height - dataGrid.masterDetailExpandImageWidth) / 2, dataGrid.masterDetailExpandImageWidth, dataGrid.masterDetailExpandImageWidth);
                    }
                    else
                    {
                        rect = new Rectangle(properties.rowHeaderWidth - dataGrid.treeExpandImageWidth - 4, rowBottomPosition + (dgRow.height - dataGrid.treeExpandImageWidth) / 2, dataGrid.treeExpandImageWidth - 1, dataGrid.treeExpandImageWidth - 1);
                    }

                    // The button's Y is stored on the row, and detailRectArr is emptied each time
                    // the row is drawn.
                    dgRow.detailButtonY = (short)rect.Y;
                    dgRow.detailRectArr.Clear();
                    if (dataGrid.masterDetailExpandImageWidth > 0)
                    {
                        DrawExpandableIcon(g, rect, dgRow.detailExpanded);
                    }
                    else
                    {
                        // The bitmap's own size replaces the computed size, so only the position
                        // is kept.
                        rect.Width = dataGrid.collapseImage.Width;
                        rect.Height = dataGrid.collapseImage.Height;
                        g.DrawImage(dgRow.detailExpanded ? dataGrid.collapseImage : dataGrid.expandImage, rect);
                    }

                }
                else if (dgRow != null && properties.showRowDropDownButton)
                {
                    DrawDropDownButton(g, btnDropDownX, dgRow.startPos + properties.detailButtonRect.Y, properties.detailButtonRect.Width / 2, false);
                }

                if (dgRow != null)
                {
                    // Draw error image
                    if (drawError)
                    {
                        // This is set when any cell of the row drew its error icon in
                        // DrawGrid_Cell.
                        DrawErrorImage(g, new Rectangle(1, dgRow.startPos + 1, 9, 9));
                    }
                    // The row-state icons go at the top left of the header. Unchanged rows get no
                    // icon here.
                    switch (dgRow.RowState)
                    {
                        case ElredorDataRowState.Deleted:
                            DrawDeleteRowIcon(g);
                            break;
                        case ElredorDataRowState.Modified:
                            DrawEditRowIcon(g);
                            break;
                        case ElredorDataRowState.Added:
                            DrawNewRowIcon(g, dgRow);
                            break;
                    }
                }
            }

            if (dataGrid.horizontalGridLines)
            {
                pen.Color = properties.gridLineColor;
                // The line starts after the row header, the tree column and the group width, so
                // those areas are not crossed.
                g.DrawLine(pen, properties.rowHeaderWidth + dgTreeColWidth + dgGroupWidth, rowBottomPosition, bounds.Width - 1, rowBottomPosition);
            }

            // The next row starts below this one. Every row and detail area drawn later depends on
            // this running total.
            rowBottomPosition += (properties.gridType == ElredorDataGridType.TreeStyleGroupType ? dgTreeNode.height : dgRow.height);

            /************* BEGIN CODE FOR DETAIL DATAGRID **********/

            if (dgRow != null && dataGrid.IsExpandableDetails && dgRow.detailExpanded)
            {
                short topPos = rowBottomPosition;
                pen.Color = properties.gridLineColor;

                // -- Gray line showing end of the row
                g.DrawLine(pen, properties.rowHeaderWidth + dgTreeColWidth + dgGroupWidth, rowBottomPosition, bounds.Width, rowBottomPosition);

                // An expanded detail area adds detailHeight below the row, and its range gets the
                // same row colour in the bitmap, so it maps to the same row.
                topPos = (short)(topPos + dgRow.detailHeight);

                pen.Color = Utilities.ColorFromInt(dataGrid.rowStartPosInBmp + i);
                gDisplayingRowsBmp.DrawLine(pen, 0, rowBottomPosition, 0, topPos);
                // The row is added to visibleDetails, and rowBottomPosition jumps past the detail
                // area.
                visibleDetails.Add(dgRow);
                rowBottomPosition = topPos;
            }
            /************* END CODE FOR DETAIL DATAGRID**********/
        }

        /// <summary>
        /// Draws a plus sign as a 12-point polygon on a grid of thirds. At scale 1, x is 9 and the
        /// size is 6, so the arms are 2 pixels thick. Its top is startPos + 13 - 3, which centres
        /// it 13 pixels below the row's top.
        /// </summary>
        private void DrawNewRowIcon(ElredorRTLGraphics g, ElredorDataGridRow row)
        {
            int x = Weltador.Elredor.Core.ElredorDPIUtilities.Scale(9);
            int triangleWidth = Weltador.Elredor.Core.ElredorDPIUtilities.Scale(6);
            int triangleHeight = Weltador.Elredor.Core.ElredorDPIUtilities.Scale(6);
            int y = ((properties.gridType == ElredorDataGridType.TreeStyleGroupType ? dgTreeNode.startPos : dgRow.startPos) + Weltador.Elredor.Core.ElredorDPIUtilities.Scale(13)) - (triangleHeight / 2);
            Point[] points = { new Point(x + (triangleWidth / 3), y), new Point(x + ((triangleWidth / 3) * 2), y), new Point(x + ((triangleWidth / 3) * 2), y + (triangleHeight / 3)),
                               new Point(x + (triangleWidth), y + (triangleHeight / 3)),new Point(x + (triangleWidth), y + ((triangleHeight / 3) * 2)), new Point(x + ((triangleWidth / 3) * 2), y + ((triangleHeight / 3) * 2)),
                               new Point(x + ((triangleWidth / 3) * 2), y + triangleHeight), new Point(x + (triangleWidth / 3), y + triangleHeight), new Point(x + (triangleWidth / 3), y + ((triangleHeight / 3) * 2)),
                               new Point(x, y + ((triangleHeight / 3) * 2)), new Point(x, y + (triangleHeight / 3)), new Point(x + (triangleWidth / 3), y + (triangleHeight / 3))
                             };
            // The brush is created per call and disposed, so the shared brush keeps its colour.
            using (SolidBrush markerBrush = new SolidBrush(properties.rowHeaderMarkerColor))
            {
                g.FillPolygon(markerBrush, points);
            }
        }

        internal void DrawEditRowIcon(ElredorRTLGraphics g)
        {
            // Uses the dgRow field, so the caller must point dgRow at the row first.
            g.DrawImage(dataGrid.editRowImage, DPIValue.S6, dgRow.startPos + DPIValue.S8);
        }

        internal void DrawDeleteRowIcon(ElredorRTLGraphics g)
        {
            g.DrawImage(dataGrid.deleteRowImage, DPIValue.S3, dgRow.startPos + DPIValue.S3);
        }

        /// <summary>
        /// Draws a triangle pointing right, with its tip at px + width and its height 2 * width
        /// around py. Fill and outline both take the theme's selected-row colour, and the outline
        /// is drawn only when borderColor is not empty.
        /// </summary>
        private void DrawCurrentIcon(ElredorRTLGraphics g, int px, int py, int width, Color backColor, Color borderColor)
        {
            Point[] points = new Point[]
            {
                new Point(px, py - width),
                new Point(px + width, py),
                new Point(px, py + width),
                new Point(px, py - width + 1)
            };
            brush.Color = ElredorThemedStyles.DataGrid.SelectedRowLineColor;

            g.FillPolygon(brush, points);

            if (!borderColor.IsEmpty)
            {
                pen.Color = ElredorThemedStyles.DataGrid.SelectedRowLineColor;
                g.DrawPolygon(pen, points);
            }
        }

        private void DrawGrid_PaintOthers(ElredorRTLGraphics g)
        {
            // Merge-cell grids skipped per-row headers in DrawGrid_RowAtEnd, so all of them are
            // drawn here at once.
            if (properties.gridType == ElredorDataGridType.MergeCellGroupType && dataGrid.rowHeaders)
            {
                RefreshRowHeaders(g, rowTopIndex);
            }

            if (dataGrid.horizontalGridLines)
            {
                pen.Color = properties.gridLineColor;
                // This closes the bottom of the last drawn row at rowBottomPosition.
                g.DrawLine(pen, properties.rowHeaderWidth, rowBottomPosition, bounds.Width - 1, rowBottomPosition);
            }

            // Draw Current Icon

            if (currentRow >= rowTopIndex && currentRow <= rowBottomIndex && dataGrid.rowHeaders && properties.rowHeaderWidth > 0)
            {
                // This overwrites the shared dgRow, and in group mode dgTreeNode too. The row icon
                // is drawn for the current row only when it lies in the drawn range.
                dgRow = rows.GetRowAtVisibleIndex(currentRow);
                if (dgRow != null)
                {
                    switch (dgRow.RowState)
                    {
                        case ElredorDataRowState.Deleted:
                            DrawDeleteRowIcon(g);
                            break;
                        case ElredorDataRowState.Modified:
                            DrawEditRowIcon(g);
                            break;
                        case ElredorDataRowState.Added:
                            DrawNewRowIcon(g, dgRow);
                            break;
                        default:
                            if (properties.gridType == ElredorDataGridType.TreeStyleGroupType)
                            {
                                dgTreeNode = (ElredorDataGridNode)expandedNodes[currentRow];
                            }
                            if (dataGrid.currentRowImage != null)
                            {
                                g.DrawImage(dataGrid.currentRowImage, DPIValue.S6, dgRow.startPos + DPIValue.S6, Weltador.Elredor.Core.ElredorDPIUtilities.Scale(dataGrid.currentRowImage.Width), Weltador.Elredor.Core.ElredorDPIUtilities.Scale(dataGrid.currentRowImage.Height));
                            }
                            else
                            {
                                int py = (properties.gridType == ElredorDataGridType.TreeStyleGroupType ? dgTreeNode.startPos : dgRow.startPos) + Weltador.Elredor.Core.ElredorDPIUtilities.Scale(13);
                                // Without a current-row image, the triangle is centred 13 scaled
                                // pixels below the row's top, at x 9, and has no outline because
                                // Color.Empty is passed.
                                DrawCurrentIcon(g, 9, py, Weltador.Elredor.Core.ElredorDPIUtilities.Scale(5), properties.headerDarkDark, Color.Empty);
                            }
                            break;
                    }
                }
            }

            if (properties.gridType == ElredorDataGridType.TreeType)
            {
                // Tree grids get a vertical line at the right edge of the tree column, running
                // down to the bottom of the bounds.
                int px = properties.rowHeaderWidth + properties.treeWidth - 1;
                pen.Color = properties.gridLineColor;
                g.DrawLine(pen, px, properties.headerHeight + 1, px, bounds.Height);
            }

            // rowTopIndex becomes the first row actually drawn. If none was drawn it becomes -1,
            // and DrawGrid resets it to 0 on the next pass.
            rowTopIndex = dgTopindex;

            if (dataGrid.selection.startsMovingRect)
            {
                pen.Color = Color.FromArgb(100, dataGrid.selectedBorderColor);
                // The mass-update rectangle is drawn 3 pixels wide in a translucent colour, then
                // the pen goes back to width 1 for the other methods that share it.
                pen.Width = 3;
                g.DrawRectangle(pen, properties.massUpdatingRect);
                pen.Width = 1;
            }

            // Draw header..
            if (dataGrid.columnHeaders && !dataGrid.printing.onSnapShot)
            {
                // The header bitmap is drawn last so it covers any row drawn under the header
                // area. It is left out of snapshots.
                g.DrawImage(headerBmp, 0, 0);
            }
        }

        /// <summary>
        /// Paints all visible rows, starting from the current value of rowBottomPosition, which
        /// this method does not reset. The caller must set it to the top of the body first. The
        /// method leaves rowBottomIndex and columnRightIndex as the last row and column drawn.
        /// </summary>
        private void DrawGrid(ElredorRTLGraphics g)
        {
            int i = 0;
            int j = 0;
            int leftFreezePos = 0;
            int treeGroupCellStartPos = 0;
            int nodeRightPos = properties.treeWidth;
            int vScrollWidth = vScroll.Visible ? vScroll.Width : 0;

            int clientXRight = bounds.Width - vScrollWidth;

            bool alignFirstColumnToNode;
            // When either expand bitmap is missing, DrawGrid_TreeCell draws the expander as an
            // icon instead.
            bool doDrawTreeCell = dataGrid.expandImage == null || dataGrid.collapseImage == null;
            bool drawCellContent = true;
            bool bDrawColCurrentRow = false;
            bool drawRowError = false;
            // Despite its name, printingOrSnapshot holds whether the grid is TreeStyleGroupType.
            bool printingOrSnapshot = properties.gridType == ElredorDataGridType.TreeStyleGroupType;
            bool treeType = properties.gridType == ElredorDataGridType.TreeType;
            bool mergeCellRows = properties.gridType == ElredorDataGridType.MergeCellGroupType;
            bool printing = dataGrid.printing.onSnapShot;
            dgRows = mergeCellRows ? groupedRows : rows;
            dgTreeNode = null;
            dgRow = null;
            dgTopindex = -1;
            dgTreeColWidth = 0;
            dgGroupWidth = 0;
            dgColumn = null;
            ElredorDataGridCell cell = null;
            rect = Rectangle.Empty;
            // rowBottomIndex starts as a count that bounds the loop. Tree modes count expanded
            // nodes instead of visible rows.
            rowBottomIndex = dgRows.visibleRows.Count;
            ElredorDataGridRow groupNextCell = null;
            Rectangle[] rectCellArr = null;

            switch (properties.gridType)
            {
                case ElredorDataGridType.MergeCellGroupType:
                    rectCellArr = new Rectangle[properties.groupedColumns.Count];
                    break;
                case ElredorDataGridType.TreeType:
                    dgTreeColWidth = properties.treeGridLineSupport ? 0 : properties.treeWidth;
                    rowBottomIndex = expandedNodes.Count;
                    break;
                case ElredorDataGridType.TreeStyleGroupType:
                    rowBottomIndex = expandedNodes.Count;
                    // Group nodes stretch to the right edge of the columns.
                    nodeRightPos = columnsRightPosition - properties.rowHeaderWidth - 2;
                    break;
            }

            columnRightIndex = properties.defaultColumns.Count;
            if (rowTopIndex == -1) { rowTopIndex = 0; }

            int masterDetalButtonX = properties.rowHeaderWidth - properties.filterButtonWidth + 2;
            int clientYBottom = bounds.Height;
            // j2 is the first scrolled-in column. When moveByColumns is on outside printing and
            // hScroll.Value is 3, j2 is 2. Otherwise it is columnLeftIndex.
            int j2 = !printing && dataGrid.moveByColumns && hScroll.Value - 1 > -1 ? hScroll.Value - 1 : columnLeftIndex;
            // Alternate row colours apply only when one is set and its ARGB differs from the
            // normal back colour.
            bool alternatingRowBackColor = properties.alternatingBackColor != Color.Empty
                                        && !(properties.alternatingBackColor.ToArgb() == properties.backColor.ToArgb());
            if (hScroll.Visible && !printing) { clientYBottom -= hScroll.Height; }

            if (properties.showRowDropDownButton)
            {
                properties.detailButtonRect = new Rectangle(masterDetalButtonX - (properties.filterButtonWidth / 2), 5, properties.filterButtonWidth, properties.filterButtonWidth);
            }

            // Each pass draws one row. The loop ends when rows run out or the next row would start
            // below clientYBottom.
            for (i = rowTopIndex; i < rowBottomIndex; i++)
            {
                switch (properties.gridType)
                {
                    case ElredorDataGridType.TreeType:
                    case ElredorDataGridType.TreeStyleGroupType:
                        dgTreeNode = (ElredorDataGridNode)expandedNodes[i];
                        dgRow = dgTreeNode.dataRow;
                        break;
                    default:
                        dgRow = (ElredorDataGridRow)dgRows.visibleRows[i];
                        break;
                }

                if (rowBottomPosition > clientYBottom)
                {
                    break;
                }

                if (detailInfo != null)
                {
                    // With detail info present, a row that would not fit completely is not drawn
                    // at all.
                    if (rowBottomPosition + (properties.gridType == ElredorDataGridType.TreeStyleGroupType ? dgTreeNode.height : dgRow.height) > clientYBottom)
                    {
                        break;
                    }
                }

                if (dgRow != null || (dgTreeNode != null && dgTreeNode.visible))
                {
                    if (dgTopindex == -1) { dgTopindex = i; }

                    if (dgRow != null)
                    {
                        // The row's index is set to its position in the visible list on every
                        // paint.
                        dgRow.index = i;

                        // Hash every time you draw. The reason is because a new row is available (dgRow) after the sql reads multiple set of records.
                        // The hash will have information about conditional formatting on the columns. 
                        if (dgRow.rowMarkByColumnHash == ElredorDataGridRow.ConditionalFormattingUnknown)
                        {
                            dgRow.RefreshColumnHash();
                        }

                        if (mergeCellRows)
                        {
                            groupNextCell = null;
                            // The next row counts as the merge partner only if it fits inside the
                            // bounds.
                            if (i + 1 < rowBottomIndex && rowBottomPosition + dgRows.GetVisibleRow(i + 1).height <= bounds.Height)
                            {
                                groupNextCell = dgRows.GetVisibleRow(i + 1);
                            }
                            dgGroupChangingFromNext = false;
                        }

                        leftFreezePos = columnLeftPosition;

                        // A selected list-view row is filled across its whole width before its
                        // cells are drawn.
                        if (dataGrid.isListView && dgRow.selected && !printing)
                        {
                            brush.Color = dataGrid._SelectedColor;
                            g.FillRectangle(brush, leftFreezePos, rowBottomPosition, bounds.Width - 1 - leftFreezePos, dgRow.height);
                        }

                        dgGroupWidth = 0;
                        alignFirstColumnToNode = true;
                        drawRowError = false;

                        j = freezingLeftField;
                        // With no frozen columns, drawing starts at the first scrolled-in column.
                        if (freezingFieldCount == -1) { j = j2; }

                        bool verticalScrollBarFlag = false;
                        while (true)
                        {
                            // columnRightIndex is narrowed to the column where drawing stopped, so
                            // later rows never draw past the first row's last column.
                            if (j >= columnRightIndex || leftFreezePos > clientXRight)
                            {
                                columnRightIndex = j;
                                break;
                            }

                            bDrawColCurrentRow = false;

                            dgColumn = properties.defaultColumns[j];

                            rect = new Rectangle(leftFreezePos - 1, rowBottomPosition + 1, dgColumn.width - 1, dgRow.height - 1);

                            if (alignFirstColumnToNode)
                            {
                                // In group mode the first column starts at the node's text x,
                                // falling back to the parent node's nodeTextX. If that leaves no
                                // width, the next column is aligned too.
                                if (printingOrSnapshot)
                                {
                                    if (treeGroupCellStartPos < 1)
                                    {
                                        treeGroupCellStartPos = dgRow.node.parent.nodeTextX;
                                    }
                                    rect.Width = rect.Right - treeGroupCellStartPos;
                                    rect.X = treeGroupCellStartPos;
                                    alignFirstColumnToNode = rect.Width < 1;
                                }
                                else if (treeType)
                                {
                                    // In tree mode the first column grows one pixel to the left,
                                    // once.
                                    rect.X = rect.X - 1;
                                    rect.Width = rect.Width + 1;
                                    alignFirstColumnToNode = false;
                                }
                            }

                            cell = dgRow.cells[(long)j];

                            if (mergeCellRows)
                            {
                                DrawGrid_MergeCellRows(cell, i, j, clientYBottom, groupNextCell, rectCellArr, ref drawCellContent, ref bDrawColCurrentRow);
                            }

                            // drawCellContent is changed only by DrawGrid_MergeCellRows. Cells
                            // lying wholly left of x 0 are skipped.
                            if (drawCellContent && rect.Right > 0)
                            {
                                DrawGrid_Cell(g, cell, i, j, bDrawColCurrentRow, ref drawRowError, alternatingRowBackColor);
                            }
                            leftFreezePos = leftFreezePos + dgColumn.width;
                            j++;

                            if (!verticalScrollBarFlag)
                            {
                                if (freezingFieldCount > -1)
                                {
                                    // After the frozen columns, j jumps over the scrolled-out
                                    // ones. With freezingLeftField 0, freezingFieldCount 1 and j2
                                    // 3, columns 0 and 1 are drawn, then j goes from 2 to 5, and
                                    // the flag keeps this from happening twice.
                                    if (j > freezingFieldCount)
                                    {
                                        j = j + j2;
                                        verticalScrollBarFlag = true;
                                    }
                                }
                            }
                        }
                    }

                    if (treeType || printingOrSnapshot) { DrawGrid_TreeCell(g, nodeRightPos, doDrawTreeCell, ref treeGroupCellStartPos); }

                    DrawGrid_RowAtEnd(g, i, masterDetalButtonX, doDrawTreeCell, drawRowError);
                }
            }

            // i is either the row that did not fit or the row count, so i - 1 is the last row
            // drawn. In the same way, columnRightIndex - 1 is the last column drawn.
            rowBottomIndex = i - 1;
            columnRightIndex--;

            DrawGrid_PaintOthers(g);
        }

    }
}
