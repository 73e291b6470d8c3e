/*
 * Paints the header-related parts of the grid: tree-style detail rows with their connector lines
 * and tool buttons, the column-caption band and its drag feedback, the dragged-column shadow with
 * its drop marker, the grid caption, dragged data rows with a drop arrow, small glyphs (expand
 * circle, funnel, drop-down arrow, error mark), header cells and header backgrounds, and the row
 * header. All methods draw through the component's shared brush and pen fields, so each one sets
 * the color it needs right before drawing; where a method changes pen width or dash style it sets
 * it back to 1 or Solid before it returns. Several painting methods also write state into
 * properties while they draw (drop indices, the rightmost caption index, the drag stack position),
 * so other code reads these values only after a paint pass.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Weltador.Elredor.Core;
using Weltador.Elredor.Windows.Forms.Interfaces;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    public partial class ElredorDataGridComponent
    {
        /// <summary>
        /// For each visible detail row, fills the detail area under its master row and draws that
        /// row's header strip. It then draws a dotted connector from the expand button to the tool
        /// bar and one tool button per detail column through DrawToolButton. Last, it lets the
        /// selected detail paint itself. Positions come from the row's startPos, height and
        /// detailHeight, so those must already be laid out.
        /// </summary>
        private void DrawTreeStyleDetailRows(ElredorRTLGraphics g, Rectangle clipRectangle)
        {
            ElredorDataGridRow detailRow;
            // The detail area spans from the row header to the right edge, less the space kept for
            // the high-graphics right margin.
            int width = bounds.Width - properties.rowHeaderWidth - properties.highGraphicsRightPos;
            int prevPos = -1;
            int x1 = properties.rowHeaderWidth;
            // X of the vertical dotted connector, to the left of the row header's right edge; e.g.
            // rowHeaderWidth 20 and treeExpandImageWidth 10 give 20 - 5 - 5 = 10.
            int iBarPos = properties.rowHeaderWidth - dataGrid.treeExpandImageWidth / 2 - 5;
            int height = 0;
            // Despite its name, this value is used as an x coordinate: it ends the horizontal
            // connector and is the fixed x of the tool buttons in vertical layout.
            int prevBarPosY = x1 + iDetailBarStartPos;
            int tempBarPosY = prevBarPosY;
            bool isMoreThanOne = true;
            
            bool highGraphics = properties.graphicMode == ElredorDataGridGraphicMode.HighGraphics;
            bool is3D = properties.graphicMode == ElredorDataGridGraphicMode.Fixed3D || properties.graphicMode == ElredorDataGridGraphicMode.HighGraphics;
            

            Rectangle r;
            ElredorDataGridColumn col = null;
            
            // Measures the detail column widths only the first time, while the cached width is
            // still -1.
            CalcVerticalDetailItemMaxWidth();
            
            for (int i = 0; i < visibleDetails.Count; i++)
            {
                detailRow = (ElredorDataGridRow) visibleDetails[i];

                // True only in TreeWithVerticalBar style with a selected detail; this switches the
                // tool buttons from a horizontal row to a vertical stack.
                isMoreThanOne = (dataGrid.masterDetailStyle == ElredorDataGridMasterDetailStyle.TreeWithVerticalBar) &&
                    (detailRow.SelectedDetail != null);

                // The detail area starts one pixel below the master row; e.g. startPos 100 and
                // height 20 give 121.
                prevPos = detailRow.startPos + detailRow.height + 1;
                height = detailRow.detailHeight;

                r = new Rectangle(x1 + 1, prevPos, width, height);

                if (dataGrid.detailsBackColorGradiant)
                {
                    // The gradient starts one pixel above the rectangle, so the light color is
                    // already slightly blended at the first painted line.
                    using (LinearGradientBrush lgb = ElredorLinearGradientBrushFactory.CreateLinearGradientBrush(new Point(r.X, r.Y - 1), new Point(r.X, r.Bottom),
                        dataGrid.detailsBackColorGradiantLight, dataGrid.detailsBackColorGradiantDark))
                    {
                        g.FillRectangle(lgb, r);
                    }
                }
                else
                {
                    brush.Color = dataGrid.detailsBackColor;
                    g.FillRectangle(brush, r);
                }

                // draw header background
                r = new Rectangle(1, prevPos, properties.rowHeaderWidth - 1, height + 1);
                // High-graphics mode gives the detail's header strip the row background color
                // instead of the normal header color.
                brush.Color = highGraphics ? properties.highGraphicsRowBack : properties.headerBack;
                g.FillRectangle(brush, r);

                // Fixed3D and HighGraphics add a light highlight on the top edge; every mode gets
                // the dark lines one pixel above and at the bottom.
                if (is3D)
                {
                    pen.Color = properties.headerLight;
                    g.DrawLine(pen, dataGrid.rowHeaderHLineMargin + 1, prevPos, properties.rowHeaderWidth - dataGrid.rowHeaderHLineMargin - 1, prevPos);
                }

                pen.Color = properties.headerDark;
                g.DrawLine(pen, dataGrid.rowHeaderHLineMargin + 1, prevPos - 1, properties.rowHeaderWidth - dataGrid.rowHeaderHLineMargin - 1, prevPos - 1);

                pen.Color = properties.headerDark;
                int finalPos = prevPos + height;
                g.DrawLine(pen, dataGrid.rowHeaderHLineMargin + 1, finalPos, properties.rowHeaderWidth - dataGrid.rowHeaderHLineMargin - 1, finalPos);

                //Bar Right Position (Toolbar Right Position) Y Value.
                int iBarToolMaxPos = prevPos + iDetailToolTopMargin +  1 + DetailBarHeight / 2;
                
                //Draw Bar position correction For Tree Width. 
                pen.DashStyle = DashStyle.Dot;
                // The connector starts below the expand button and uses the master-detail image
                // width when it is positive, otherwise the tree image width. It runs down to one
                // pixel above the middle height of the tool bar.
                pen.Color = properties.headerDark;
                g.DrawLine(pen, iBarPos,
                    detailRow.detailButtonY + ((dataGrid.masterDetailExpandImageWidth > 0) ? dataGrid.masterDetailExpandImageWidth : dataGrid.treeExpandImageWidth ),
                    iBarPos,
                    iBarToolMaxPos - 1);               
                
                // The horizontal part of the connector runs from the vertical bar across to where
                // the tool buttons begin.
                g.DrawLine(pen,
                    iBarPos,
                    iBarToolMaxPos - 1,
                    prevBarPosY,
                    iBarToolMaxPos - 1);

                // The pen is shared, so the dot style must be cleared before the solid lines that
                // follow.
                pen.DashStyle = DashStyle.Solid;

                // In vertical layout this is the y of the first button; in horizontal layout it is
                // the x where the first button starts.
                tempBarPosY = isMoreThanOne  ? prevPos + iDetailToolTopMargin : prevBarPosY;

                Point lastBarPos = Point.Empty;
                if (isMoreThanOne)
                {
                    // Start of the dotted line that joins the stacked buttons, 7 pixels left of
                    // the button column at the tool bar's middle height.
                    lastBarPos = new Point(prevBarPosY - 7, iBarToolMaxPos);
                }

                for (int j = 0; j < properties.columns.detailColumns.Count; j++)
                {
                    col = (ElredorDataGridColumn) properties.columns.detailColumns[j];

                    // In vertical layout x stays at prevBarPosY and y advances. In horizontal
                    // layout x advances and y stays at the tool bar top. Either way, the value
                    // DrawToolButton returns plus iDetailToolDistance becomes the next advancing
                    // coordinate.
                    tempBarPosY = DrawToolButton(g,
                        isMoreThanOne ? prevBarPosY : tempBarPosY,
                        isMoreThanOne ? tempBarPosY : prevPos + iDetailToolTopMargin,
                        properties.headerBack,
                        detailRow, col, isMoreThanOne) + iDetailToolDistance;
                }

                if (isMoreThanOne)
                {
                    // Removes the spacing added after the last button and half a header height,
                    // plus one pixel, to end the vertical dotted line.
                    Point endBarPos = new Point(lastBarPos.X, tempBarPosY - properties.headerHeight / 2 - iDetailToolDistance + 1);

                    pen.DashStyle = DashStyle.Dot;
                    pen.Color = properties.headerDark;
                    g.DrawLine(pen, lastBarPos, endBarPos);
                    pen.DashStyle = DashStyle.Solid;
                }

                if (detailRow.SelectedDetail != null)
                {
                    // The selected detail paints itself into the same graphics object, which can
                    // leave a different transform behind.
                    detailRow.SelectedDetail.Paint(g, clipRectangle);

                    // Resets and reapplies this component's own origin so the following detail
                    // rows are drawn at the right place after the nested paint.
                    g.ResetTransform();
                    g.TranslateTransform(bounds.X, columnTopPos, MatrixOrder.Append);

                }
            }
        }


        /// <summary>
        /// Fills the verticalDetailItemMaxWidth cache, using -1 as the "not computed" marker.
        /// Outside TreeWithVerticalBar style it stores 0 and measures nothing. Either way the value
        /// is not recomputed until the cache is set back to -1.
        /// </summary>
        private void CalcVerticalDetailItemMaxWidth()
        {
            if (verticalDetailItemMaxWidth == -1)
            {
                verticalDetailItemMaxWidth = 0;

                ElredorDataGridColumn col = null;

                if (dataGrid.masterDetailStyle == ElredorDataGridMasterDetailStyle.TreeWithVerticalBar)
                {
                    for (int j = 0; j < properties.columns.detailColumns.Count; j++)
                    {
                        col = (ElredorDataGridColumn)properties.columns.detailColumns[j];

                        Size size = TextRenderer.MeasureText(col.Text, properties.Font);

                        // Each item is its text width plus one, capped at the column width; e.g.
                        // text 30 in a 40-wide column gives 31, and text 50 gives 40.
                        int detailItemWidth = (size.Width > col.Width) ? col.Width : (size.Width + 1);

                        if (verticalDetailItemMaxWidth < detailItemWidth)
                        {
                            verticalDetailItemMaxWidth = detailItemWidth;
                        }
                    }

                }
            }
        }


        /// <summary>
        /// Draws a round expand/collapse badge: an anti-aliased light circle with a dark outline
        /// and a triangle in header-back color. The triangle points down when expanded and right
        /// when collapsed.
        /// </summary>
        private void DrawExpandableIcon(ElredorRTLGraphics g, Rectangle rect, bool expanded)
        {
            g.SmoothingMode = SmoothingMode.HighQuality;

            brush.Color = properties.headerLight;
            g.FillEllipse(brush, rect);

            pen.Color = properties.headerDark;
            g.DrawEllipse(pen, rect);

            // Smoothing is turned off again before the triangle so its small points stay crisp and
            // later drawing isn't anti-aliased.
            g.SmoothingMode = SmoothingMode.None;

            // Center of the rectangle; e.g. a rect from 0 to 10 gives 5, so the expanded triangle
            // is (3,5), (8,5), (5,8).
            int x = (rect.Left + rect.Right)/2;
            int y = (rect.Top + rect.Bottom)/2;

            Point[] points;

            if (expanded)
            {
                points = new Point[] {new Point(x - 2, y), new Point(x + 3, y), new Point(x, y + 3)};
            }
            else
            {
                points = new Point[] { new Point(x, y - 3), new Point(x, y + 3), new Point(x + 3, y) };
            }

            brush.Color = properties.headerBack;
            g.FillPolygon(brush, points);
        }

        /// <summary>
        /// While a column header is dragged, draws a translucent copy at the drag position. It then
        /// picks the drop index under the mouse, rejecting targets in a different column caption
        /// group, and draws a 2-pixel marker where the column would be inserted.
        /// </summary>
        private void DrawColumnMovingShadow(ElredorRTLGraphics g)
        {
            int shadowColor = 120;
            int captionAlpha = 190;

            int captionHeight = dataGrid.GetColumnsCaptionHeight();
            ElredorDataGridColumn col = properties.defaultColumns[properties.colRepos];
            
            // The shadow follows the drag x, less the grab offset, and sits just below the column
            // caption band.
            Rectangle r = new Rectangle(properties.xColReorderPos - colReposOffset, 1 + captionHeight, col.width, (int) properties.headerHeight);
            brush.Color = Color.FromArgb(shadowColor, properties.headerDark);
            g.FillRectangle(brush, r);

            // The header cell is drawn with alpha 190 so the columns beneath stay visible.
            DrawHeaderCell(g, col.displayName, r, captionAlpha, col.Image, 0);

            // colMouseMove minus colStartPosInBmp is the index of the column under the mouse; a
            // negative result means no column, and the drop index is left unchanged.
            if (dataGrid.colMouseMove - dataGrid.colStartPosInBmp > -1)
            {
                // find the column in collection to drop
                properties.colDropIndex = dataGrid.colMouseMove - dataGrid.colStartPosInBmp;
                col = properties.defaultColumns[properties.colDropIndex];
                // With column captions shown, a column can only be dropped inside its own caption
                // group; otherwise the drop index becomes -1 and no marker is drawn.
                if (properties.showColumnsCaption && properties.columnsCaptions.GetColumnsCaption(properties.defaultColumns[properties.colRepos]) != properties.columnsCaptions.GetColumnsCaption(col))
                {
                    properties.colDropIndex = -1;
                }
                if (properties.colDropIndex > -1)
                {
                    // If the drag position is at or right of the target's midpoint, the drop goes
                    // after it; e.g. startPos 100 and width 60 give mid 130, so x 140 moves the
                    // index up by one.
                    if (col.startPos + (col.width/2) <= properties.xColReorderPos)
                    {
                        properties.colDropIndex = properties.colDropIndex + 1;
                    }

                    // The marker sits one pixel left of the target's left edge, or of its right
                    // edge when the index moved past it.
                    int x = col.startPos +
                            ((properties.colDropIndex == dataGrid.colMouseMove - dataGrid.colStartPosInBmp) ? 0 : col.width) -
                            1;
                    pen.Color = Color.DarkBlue;
                    pen.Width = 2;
                    g.DrawLine(pen, x, captionHeight + 1, x, captionHeight + properties.headerHeight + 1);
                    pen.Width = 1;
                }
            }
        }

        /// <summary>
        /// Paints the grid's title bar: the fill, a border whose top and left edges are dark in
        /// FixedSingle mode and light otherwise, and dark bottom and right edges. The caption text
        /// is vertically centered 4 pixels from the left.
        /// </summary>
        private void DrawGridCaption(ElredorRTLGraphics g)
        {
            brush.Color = dataGrid.captionBackColor;
            g.FillRectangle(brush, 0, 0, bounds.Width, dataGrid.captionHeight);

            pen.Color = dataGrid.captionMode == ElredorDataGridCaptionMode.FixedSingle
                ? dataGrid.captionBorderColorDark
                : dataGrid.captionBorderColorLight;
            g.DrawLine(pen, 0, 0, 0, dataGrid.captionHeight - 1);
            g.DrawLine(pen, 0, 0, bounds.Width, 0);
            pen.Color = dataGrid.captionBorderColorDark;
            g.DrawLine(pen, 0, dataGrid.captionHeight - 1, bounds.Width, dataGrid.captionHeight - 1);
            g.DrawLine(pen, bounds.Width - 1, 0, bounds.Width - 1, dataGrid.captionHeight - 1);

            Size size = g.MeasureString(properties.caption, dataGrid.captionFont).ToSize();
            // Three extra pixels keep DrawString from wrapping or clipping the last character of
            // the measured text.
            size.Width += 3;

            // E.g. captionHeight 24 and text height 14 give y = 5.
            int y = (dataGrid.captionHeight - size.Height)/2;
            Rectangle r = new Rectangle(4, y, size.Width, size.Height);
            brush.Color = dataGrid.captionForeColor;
            g.DrawString(properties.caption, dataGrid.captionFont, brush, r);
        }

       

        /// <summary>
        /// Paints the column-caption band that groups columns. It walks the captions from the
        /// leftmost visible one, drawing each label, separator and expand icon, until past the
        /// right edge, and stores each caption's clientRect and expandIconRect. While a caption is
        /// dragged, it also draws its translucent copy and sets columnCaptionDropIndex.
        /// </summary>
        internal void DrawColumnCaptions(ElredorRTLGraphics g)
        {
            ElredorDataGridGraphicMode graphicMode = properties.graphicMode;

            brush.Color = properties.headerBack;
            g.FillRectangle(brush, new Rectangle(0, properties.columnsCaptionTop, bounds.Width, properties.columnsCaptionHeight));
            pen.Color = graphicMode == ElredorDataGridGraphicMode.Flat ? properties.headerDark : properties.headerLight;
            g.DrawLine(pen, 0, properties.columnsCaptionTop, bounds.Width, properties.columnsCaptionTop);
            g.DrawLine(pen, 0, properties.columnsCaptionTop, 0, properties.columnsCaptionTop + properties.columnsCaptionHeight);
            pen.Color = properties.headerDark;
            g.DrawLine(pen, bounds.Width - 1, properties.columnsCaptionTop, bounds.Width - 1, properties.columnsCaptionTop + properties.columnsCaptionHeight);

            // Only non-flat modes get the dark bottom line that gives the band its raised look.
            if (graphicMode != ElredorDataGridGraphicMode.Flat)
            {
                g.DrawLine(pen, 0, properties.columnsCaptionTop + properties.columnsCaptionHeight - 1, bounds.Width, properties.columnsCaptionTop + properties.columnsCaptionHeight - 1);
            }


            int captionLeft = 0;
            // X where data columns begin: after the row header, the tree width in tree grids, and
            // 2 pixels.
            int detailBarOffset = properties.rowHeaderWidth + ((properties.gridType == 
                ElredorDataGridType.TreeType) ? properties.treeWidth : 0) + 2;
            // How far the column origin is scrolled left of the data start; the first caption is
            // narrowed by this much.
            int leftOffset = (detailBarOffset > columnLeftPosition) ? 
                detailBarOffset - columnLeftPosition : 0;
           

            // find the left column
            properties.colCaptionLeftIndex = FindLeftColumnsCaptionPos(ref captionLeft);
            // Caption layout starts at the same x as the data columns and advances by each
            // caption's width.
            int newColumnLeft = properties.rowHeaderWidth + ((properties.gridType == ElredorDataGridType.TreeType) ? properties.treeWidth : 0) + 2;

            if (dataGrid.rowHeaders)
            {
                pen.Color = properties.headerDark;
                g.DrawLine(pen, newColumnLeft - 2, properties.columnsCaptionTop + dataGrid.headerVLineMargin, newColumnLeft - 2, properties.columnsCaptionTop + properties.columnsCaptionHeight - dataGrid.headerVLineMargin);

                if (graphicMode != ElredorDataGridGraphicMode.Flat)
                {
                    pen.Color = properties.headerLight;
                    g.DrawLine(pen, newColumnLeft - 1, properties.columnsCaptionTop + dataGrid.headerVLineMargin, newColumnLeft - 1, properties.columnsCaptionTop + properties.columnsCaptionHeight - dataGrid.headerVLineMargin);
                }
            }
            
            // A negative left index means no caption is visible, so only the band and the
            // row-header separator are drawn.
            if (properties.colCaptionLeftIndex > -1)
            {
                // The height of "M" sets a single-line label height for every caption.
                SizeF size = g.MeasureString("M", properties.headerFont);
                float h = size.Height;
                RectangleF r = new RectangleF(0, properties.columnsCaptionTop + properties.headerTextTopMargin, 1, h);
                ElredorDataGridColumnsCaption c = null;
                ElredorDataGridColumnsCaptionCollection captions = properties.columnsCaptions;
                for (int i = properties.colCaptionLeftIndex; i < captions.Count; i++)
                {
                    r.X = newColumnLeft + 1;
                    c = captions[i];

                    // The first visible caption may be cut off at the left, so it uses its
                    // displayed width minus the scroll offset; the others use their full Width.
                    if (i == properties.colCaptionLeftIndex)
                    {
                       newColumnLeft += c.DisplayingWidth(captionLeft) - leftOffset;
                    }
                    else
                    {
                        newColumnLeft += c.Width;
                    }
                    
                    // The caption's hit area spans from one pixel left of its label x to the new
                    // right edge; it is also reused below for the background strip and the expand
                    // icon.
                    c.clientRect = new Rectangle((int)r.X - 1, properties.columnsCaptionTop, newColumnLeft - (int)r.X, properties.columnsCaptionHeight);

                    size = g.MeasureString(c.Text, properties.headerFont);
                    
                    // Expanded captions show a centered horizontal label; e.g. from x 101 to 201,
                    // a 42-wide label gets x 101 + (100 - 42) / 2 = 130.
                    if (c.Expanded)
                    {
                        // make the width of label rectangle greater than size a bit
                        size.Width = size.Width + 2;

                        if (size.Width < newColumnLeft - r.X)
                        {
                            r.X = r.X + (newColumnLeft - r.X - size.Width) / 2;
                            r.Width = size.Width;
                        }
                        else
                        {
                            r.Width = newColumnLeft - r.X;
                        }

                        brush.Color = properties.headerForeColor;
                        g.DrawString(c.Text, properties.headerFont, brush, r, dataGrid.fieldTextFormat);
                    }
                    // avoid painting over the details when a master row is selected
                    else if (visibleDetails.Count == 0)
                    {
                        // Draw background
                        Rectangle r2 = new Rectangle(c.clientRect.X - 1, c.clientRect.Bottom, c.clientRect.Width, rowBottomPosition);
                        // Collapsed captions paint a light strip down the grid, rowBottomPosition
                        // high, and write the label vertically inside it.
                        brush.Color = properties.headerLight;
                        g.FillRectangle(brush, r2);

                        // Draw text center/bottom of column
                        brush.Color = properties.headerForeColor;

                        // For vertical text the measured height is the painted width, so it is
                        // used to center the text across the strip.
                        r2.X = r2.X + (r2.Width - (int)size.Height) / 2;
                        r2.Y += 3;
                        r2.Height -= 3;

                        g.DrawString(c.Text, properties.headerFont, brush,
                                     r2,
                                     new StringFormat(StringFormatFlags.DirectionVertical));

                    }

                    // draw vertical line between the columns
                    pen.Color = properties.headerDark;
                    // Dark separator at the caption's right edge, with a light line beside it in
                    // non-flat modes for a 3D groove.
                    g.DrawLine(pen, newColumnLeft - 2, properties.columnsCaptionTop + dataGrid.headerVLineMargin,
                               newColumnLeft - 2, properties.columnsCaptionTop + properties.columnsCaptionHeight - dataGrid.headerVLineMargin);
                    if (graphicMode != ElredorDataGridGraphicMode.Flat)
                    {
                        pen.Color = properties.headerLight;
                        g.DrawLine(pen, newColumnLeft - 1, properties.columnsCaptionTop + dataGrid.headerVLineMargin,
                                   newColumnLeft - 1,
                                   properties.columnsCaptionTop + properties.columnsCaptionHeight - dataGrid.headerVLineMargin);
                    }

                    // make the expand bitmap's rectangle
                    c.expandIconRect = new Rectangle(c.clientRect.X + 4, c.clientRect.Y + (c.clientRect.Height - dataGrid.expandImage.Height) / 2 + 2, dataGrid.expandImage.Width, dataGrid.expandImage.Height);
                    // The collapse image shows on expanded captions and the expand image on
                    // collapsed ones, vertically centered and 4 pixels in from the left.
                    g.DrawImage(c.Expanded ? dataGrid.collapseImage : dataGrid.expandImage, c.expandIconRect);

                    // remember the right column
                    properties.colCaptionRightIndex = i;
                   
                    // Stops once a caption ends past the right edge, leaving colCaptionRightIndex
                    // at the last caption drawn.
                    if (newColumnLeft > bounds.Width)
                    {
                        break;
                    }
                } // of for 
            } // of if col
           
            // A caption is being dragged: it is drawn translucent at the mouse, keeping the grab
            // point, and the drop position is worked out from the caption under the mouse.
            if (properties.captionIndexOnMouseDown > -1)
            {
                const int captionAlpha = 120;

                ElredorDataGridColumnsCaption caption = properties.columnsCaptions[properties.captionIndexOnMouseDown];
                Rectangle r = caption.clientRect;
                int w = caption.Width;
               
                // E.g. width 100, mouseDownPos 30 and mouse x 250 give a left edge of 250 - 70 =
                // 180.
                r.X = properties.columnCaptionMousePos - (w - caption.mouseDownPos);
                r.Width = w;
                brush.Color = Color.FromArgb(captionAlpha, properties.headerDark);
                g.FillRectangle(brush, r);

                Rectangle r2 = r;

                Size minSize = g.MeasureString(caption.Text, properties.Font).ToSize();
                // Centers the text in the shadow and clamps its width to the shadow.
                r.X += (r.Width - minSize.Width)/2;
                
                r.Width = (minSize.Width > r.Width) ? r.Width : minSize.Width;
                // we need to set the width little bit greater than actual text width to draw the text
                r.Width = r.Width + 2;

                r.Y += (r.Height - minSize.Height) / 2;

                brush.Color = Color.FromArgb(captionAlpha, properties.ForeColor);
                g.DrawString(caption.Text, properties.Font, brush, r);

                // Cleared on every paint, so it is -1 unless the mouse is over a different
                // caption.
                properties.columnCaptionDropIndex = -1;
                
                if (properties.captionIndexOnMouse > -1 &&
                    properties.captionIndexOnMouse != properties.captionIndexOnMouseDown)
                {
                    caption = properties.columnsCaptions[properties.captionIndexOnMouse];
                    int x = 0;
                    // Right half of the target inserts after it; past the last caption, the marker
                    // goes at that caption's right edge instead of the next caption's left.
                    if (properties.columnCaptionMousePos > caption.clientRect.X + caption.Width/2)
                    {
                        properties.columnCaptionDropIndex = properties.captionIndexOnMouse + 1;
                        if (properties.columnCaptionDropIndex > properties.columnsCaptions.Count - 1)
                        {
                            x = properties.columnsCaptions[properties.captionIndexOnMouse].clientRect.Right - 1;
                        }
                        else
                        {
                            x = properties.columnsCaptions[properties.columnCaptionDropIndex].clientRect.X - 1;
                        }
                    }
                    else
                    {
                        // Left half inserts before the target, with the marker at its left edge.
                        properties.columnCaptionDropIndex = properties.captionIndexOnMouse;
                        x = caption.clientRect.X - 1;
                    }
                    pen.Color = Color.DarkBlue;
                    pen.Width = 2;
                    g.DrawLine(pen, x , r2.Y + 1, x , r2.Bottom - 1);
                    pen.Width = 1;
                }
            }
        }

      
       
        /// <summary>
        /// Draws the rows being dragged as a translucent stack that starts at the first row's
        /// position. It then sets dropRow from the visible row or tree node under the mouse and
        /// draws an arrow there. It does nothing when no rows are dragged.
        /// </summary>
        private void DrawDragingRows(ElredorRTLGraphics g)
        {
            if (properties.dragDataRows.Count == 0)
            {
                return;
            }

            int alpha = 180;

            // --- draw the dragging rows

            properties.dropRow = (ElredorDataGridRow) properties.dragDataRows[0];
            // xColReorderPos is reused here as the stack's y; -1 means it isn't set yet, so it
            // starts at the first dragged row.
            if (properties.xColReorderPos == -1)
            {
                // save the row's start position
                properties.xColReorderPos = properties.dropRow.startPos;
            }

            int gap;
            Rectangle headerRect;
            // Saves the start so advancing the y for each row can be undone after the loop.
            int stackStartPos = properties.xColReorderPos;
            for (gap = 0; gap < properties.dragDataRows.Count ; gap++)
            {
                properties.dropRow = (ElredorDataGridRow) properties.dragDataRows[gap];

                // the rowHeader
                headerRect = new Rectangle(properties.rowHeaderWidth,
                                           properties.xColReorderPos, bounds.Width - properties.rowHeaderWidth - 2, (int)properties.dropRow.height);
                brush.Color = Color.FromArgb(alpha, properties.BackColor);
                g.FillRectangle(brush, headerRect);

                headerRect = new Rectangle(1, properties.xColReorderPos, properties.rowHeaderWidth - 1, (int)properties.dropRow.height);
                brush.Color = Color.FromArgb(alpha, properties.headerBack);
                g.FillRectangle(brush, headerRect);

                pen.Color = Color.FromArgb(alpha, properties.headerDark);

                g.DrawLine(pen, 1, headerRect.Y, properties.rowHeaderWidth - 1,
                           headerRect.Y);

                pen.Color = Color.FromArgb(alpha, properties.headerDark);
                g.DrawLine(pen, 1, headerRect.Bottom, properties.rowHeaderWidth - 1,
                           headerRect.Bottom);
                
                // the bottom line of the header
                pen.Color = Color.FromArgb(alpha, properties.gridLineColor);
                g.DrawLine(pen, 1, headerRect.Y, bounds.Width - 2, headerRect.Y);

                pen.Color = Color.FromArgb(alpha, properties.gridLineColor);
                g.DrawLine(pen, 1, headerRect.Bottom, bounds.Width - 2, headerRect.Bottom);

                // the data
                ElredorDataGridColumn col = null;
                // Only the visible columns, from columnLeftIndex to columnRightIndex, get cell
                // text and separators.
                for (int j = columnLeftIndex; j <= columnRightIndex; j++)
                {
                    col = this.properties.defaultColumns[j];
                    headerRect = new Rectangle(col.startPos - 1, properties.xColReorderPos, col.width, (int)properties.dropRow.height);
                    g.DrawLine(pen, headerRect.X - 1, headerRect.Top, headerRect.X - 1, headerRect.Bottom);
                    headerRect.Y = headerRect.Y + 2;
                    
                    brush.Color = Color.FromArgb(alpha, properties.foreColor);
                    g.DrawString(properties.dropRow.cells[j].Text, dataGrid.Font, brush, headerRect);
                }

                // move to next row
                properties.xColReorderPos += properties.dropRow.height;
            } // of for
            // Restores the stack's y so the next paint draws it at the same place instead of
            // drifting down.
            properties.xColReorderPos = stackStartPos;

            // --- now draw the drop indicator
            properties.dropRow = null;
            ElredorDataGridNode treeNode = null;
            // Visible row index under the mouse; a negative value means none, so no drop target is
            // set.
            int pos = dataGrid.rowMouseMove - dataGrid.rowStartPosInBmp;
            int height = 0;
            int startPos = 0;
            if (pos > -1)
            {
                properties.dropRow = rows.GetRowAtVisibleIndex(pos);
                if (properties.dropRow != null)
                {
                    // A data row under the mouse sets dropGroupColumns to 3.
                    dataGrid.dropGroupColumns = 3;  // moved in the area
                    height = properties.dropRow.height;
                    startPos = properties.dropRow.startPos;
                }
                else
                {
                    // check in tree node
                    treeNode = GetTreeNode(pos);
                    if (treeNode != null)
                    {
                        // For a group node the value comes from GetGrouppingColumns, and the drop
                        // row is the node's grouping child row.
                        dataGrid.dropGroupColumns = GetGrouppingColumns(treeNode, 1);
                        height = treeNode.height;
                        startPos = treeNode.startPos;

                        properties.dropRow = GetGrouppingChildRow(treeNode);
                        
                    }
                }

                // The arrow is drawn only when a drop row was found; a row width of
                // (rowHeaderWidth - 8) * 2 puts its center at rowHeaderWidth - 8.
                if (properties.dropRow != null)
                {
                    // draw drawdirection  image
                    DrawDirectionImage(g, Color.Black, (properties.rowHeaderWidth - 8)*2, height, startPos, false);
                }
            }
        }

        /// <summary>
        /// Draws a small filled arrow centered in a band of the given height, pointing right or
        /// left. It is a triangle plus a short shaft behind it.
        /// </summary>
        private void DrawDirectionImage(ElredorRTLGraphics g, Color color, int rWidth, int rHeight, int rY, bool toLeft)
        {
            int midX = rWidth/2;
            int midY = rY + rHeight/2;
            int tWidth = 5;
            int tHeight = 2;

            // E.g. midX 12, midY 50, pointing right: the triangle is (12,45), (17,50), (12,55),
            // and the shaft fills x 7 to 12, y 48 to 53.
            Point[] arrow = new Point[]{
                new Point(midX, midY-tWidth),    // 1
                new Point(midX + tWidth*(toLeft ? -1 : 1), midY),    // 2 
                new Point(midX, midY+tWidth),    // 3
                new Point(midX, midY-tWidth),    // 4
            };

            brush.Color = color;

            g.FillPolygon(brush, arrow);

            g.FillRectangle(brush, midX - (toLeft ? 0 : tWidth), midY - tHeight, tWidth, tHeight*2 + 1);
        }

        /// <summary>
        /// Draws a funnel icon inside a square frame; the frame is px - fw to px + fw wide and py -
        /// 2 to py + 10 high. The funnel is light when selected and dark otherwise.
        /// </summary>
        private void DrawFilterButton(ElredorRTLGraphics g, int px, int py, int fw, bool selected)
        {
            Point[] funnel = new Point[]{
                new Point(px - 4, py + 1),
                new Point(px - 1, py + 5),
                new Point(px - 1, py + 8),
                new Point(px + 2, py + 8),
                new Point(px + 2, py + 4),
                new Point(px + 6, py),
                new Point(px - 4, py + 1),
            };

            brush.Color = selected ? properties.headerLightLight : properties.headerDarkDark;
           
            g.FillPolygon(brush, funnel);

            // Draw the frame
            pen.Color = properties.headerDarkDark;
            g.DrawLine(pen, px - fw, py - 2, px - fw, py + 10);
            g.DrawLine(pen, px - fw, py - 2, px + fw, py - 2);

            pen.Color = properties.headerDarkDark;
            g.DrawLine(pen, px + fw, py - 2, px + fw, py + 10);
            g.DrawLine(pen, px + fw, py + 10, px - fw, py + 10);
        }


        /// <summary>
        /// Draws a down arrow inside a frame. The top and left edges are light when selected or in
        /// Fixed3D mode, otherwise dark. The bottom and right edges are dark unless selected.
        /// </summary>
        private void DrawDropDownButton(ElredorRTLGraphics g, int px, int py, int fw, bool selected)
        {
            Point[] arrow = new Point[]{
                new Point(px - 3, py + 2),
                new Point(px, py + 7),
                new Point(px + 3, py + 2),
                new Point(px - 3, py + 2),
            };

            brush.Color = selected ? properties.headerLight : properties.headerDarkDark;
           
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.FillPolygon(brush, arrow);
            g.SmoothingMode = SmoothingMode.None;
            
            // Draw the frame
            if (selected)
            {
                pen.Color = properties.headerLight;
            }
            else
            {
                pen.Color = (properties.graphicMode == ElredorDataGridGraphicMode.Fixed3D) ? properties.headerLight : properties.headerDarkDark;
            }
            g.DrawLine(pen, px - fw, py - 2, px - fw, py + 10);
            g.DrawLine(pen, px - fw, py - 2, px + fw, py - 2);

            // When selected, the pen keeps the light color, so every frame edge is light.
            if (selected == false) pen.Color = properties.headerDarkDark;
            g.DrawLine(pen, px + fw, py - 2, px + fw, py + 10);
            g.DrawLine(pen, px + fw, py + 10, px - fw, py + 10);
        }

        /// <summary>
        /// Uses errorIcon at the rectangle's top-right corner when it is set. Otherwise it draws a
        /// red anti-aliased circle with the errorMark image over it.
        /// </summary>
        internal void DrawErrorImage(ElredorRTLGraphics g, Rectangle r)
        {
            if (dataGrid.errorIcon != null)
            {
                g.DrawIcon(dataGrid.errorIcon, r.Right - dataGrid.errorIcon.Width - 1, r.Top + 1);
                return;
            }

            g.SmoothingMode = SmoothingMode.AntiAlias;
            brush.Color = Color.Red;
            g.FillEllipse(brush, r);
            g.SmoothingMode = SmoothingMode.None;
            
            g.DrawImage(dataGrid.errorMark, r.Left + 4, r.Top + 2);
        }

        
        
        /// <summary>
        /// Draws one column header cell: its separator lines, an optional image list image and the
        /// text. Alpha fades the light separator and the text, as for the drag shadow.
        /// </summary>
        private void DrawHeaderCell(ElredorRTLGraphics g, string text, Rectangle rectangle, int alpha, int image, int iCaptionSuffix)
        {
            
             // draw the vertical line between the headers

            if ((!dataGrid.printing.onSnapShot || dataGrid.printing.onSnapShot
                && dataGrid.printing.appearence.HeaderSeparatorsVisible) )
            {
                // Separators are drawn except when a printing snapshot has header separators
                // turned off. They stop short of the bottom by the vertical margin and the
                // high-graphics right position.
                int vLineBottomY = rectangle.Bottom - dataGrid.headerVLineMargin - properties.highGraphicsRightPos;

                pen.Color = properties.headerDarkDark;
                g.DrawLine(pen, rectangle.Right - 2, rectangle.Y + dataGrid.headerVLineMargin, rectangle.Right - 2,
                           vLineBottomY);

                // Flat and GradientGraphics modes get a single dark separator; the other modes add
                // a light line beside it.
                if (properties.graphicMode != ElredorDataGridGraphicMode.Flat && properties.graphicMode != ElredorDataGridGraphicMode.GradientGraphics)
                {
                    pen.Color = Color.FromArgb(alpha, properties.headerLight);
                    g.DrawLine(pen, rectangle.Right - 1, rectangle.Y + dataGrid.headerVLineMargin, rectangle.Right - 1,
                               vLineBottomY);
                }
            }

            // draw image
            int imageWidth = 0;
            // An image is used only with a non-negative index and an image list. It is drawn only
            // if it fits inside the cell, but its width is reserved either way.
            if (image > -1 && dataGrid.imagelist != null)
            {
                imageWidth = dataGrid.imagelist[image].Width;

                int x = rectangle.X + 2;
                if (x + imageWidth < rectangle.Right)
                {
                    g.DrawImage(dataGrid.imagelist[image], x, rectangle.Y + properties.headerTextTopMargin - 1);
                }

                // One extra pixel separates the image from the text.
                imageWidth++;        
            }

            // draw the text
            rectangle.X = rectangle.X + imageWidth;
            rectangle.Y = rectangle.Y + properties.headerTextTopMargin;
            // E.g. width 80 with a 16-pixel image gives imageWidth 17 and, with no suffix, a text
            // width of 80 - 17 - 0 + 1 = 64.
            rectangle.Width = rectangle.Width - imageWidth - iCaptionSuffix + 1;
            rectangle.Height = rectangle.Height - properties.headerTextTopMargin;
            // A cell too narrow after the image and suffix gets no text.
            if (rectangle.Width > 0)
            {
                brush.Color = Color.FromArgb(alpha, properties.headerForeColor);
                g.DrawString(text, properties.headerFont, brush, rectangle, dataGrid.fieldTextFormat);
            }
        }
      
        

        /// <summary>
        /// Fills the header with a vertical gradient from headerLight at the top to gradientDark at
        /// headerHeight.
        /// </summary>
        private void DrawHeaderGradientBack(ElredorRTLGraphics g, int width)
        {
            using (LinearGradientBrush lb = ElredorLinearGradientBrushFactory.CreateLinearGradientBrush(new Point(0, 0), new Point(0, (int)properties.headerHeight),
                 properties.headerLight, properties.gradientDark))
            {
                g.FillRectangle(lb, new Rectangle(0, 0, width, (int)properties.headerHeight));
            }
        }

        /// <summary>
        /// Fills the header flat except for its last 3 pixels, which get a gradient from headerBack
        /// to headerDark.
        /// </summary>
        private void DrawHeaderGradientExBack(ElredorRTLGraphics g, int width)
        {
            int h = properties.headerHeight - 3;

            brush.Color = properties.headerBack;
            g.FillRectangle(brush, new Rectangle(0, 0, width, h));
            
            using (LinearGradientBrush lb = ElredorLinearGradientBrushFactory.CreateLinearGradientBrush(new Point(0, h), new Point(0, (int)properties.headerHeight),
                 properties.headerBack, properties.headerDark))
            {
                g.FillRectangle(lb, new Rectangle(0, h, width, (int)properties.headerHeight));
            }
        }

        /// <summary>
        /// Fills the header flat above the high-graphics bottom row. It then adds a 7-pixel
        /// light-to-back gradient near the top and a 3-pixel strip on top, blending from the row
        /// background to light.
        /// </summary>
        private void DrawHeaderHighGraphicsBack(ElredorRTLGraphics g, int width)
        {
            brush.Color = properties.headerBack;

            g.FillRectangle(brush, new Rectangle(1, 1, width, properties.headerHeight - dataGrid.highGraphicsHeaderBottomRowHeight - 1));

            // draw the top gradient
            using (LinearGradientBrush lg = ElredorLinearGradientBrushFactory.CreateLinearGradientBrush(new Point(1, 2), new Point(1, 9),
                properties.headerLight, properties.headerBack))
            {
                // With these blend values, 40% of the way down the band the color is already 60%
                // of the way from light to back, so the highlight fades quickly.
                float[] r = new float[3] { 0f, .6f, 1f };
                float[] r2 = new float[3] { 0f, .4f, 1f };
                Blend blend = new Blend();
                blend.Factors = r;
                blend.Positions = r2;
                lg.Blend = blend;

                g.FillRectangle(lg, new Rectangle(1, 2, width, 7));
            }

            using (LinearGradientBrush lg = ElredorLinearGradientBrushFactory.CreateLinearGradientBrush(new Point(1, 0), new Point(1, 3),
                properties.highGraphicsRowBack, properties.headerLight))
            {
                g.FillRectangle(lg, new Rectangle(1, 0, width, 3));
            }
        }
        

        /// <summary>
        /// Draws a row header background. Its top line is header-back when row header separators
        /// are on, otherwise dark. Fixed3D and HighGraphics add a highlight line just below it.
        /// </summary>
        private void DrawRowHeader(ElredorRTLGraphics g, int height, int startPos, int alpha)
        {
            bool highGraphics = properties.graphicMode == ElredorDataGridGraphicMode.HighGraphics;

            // rowHeader while moving
            Rectangle r = new Rectangle(1, startPos + 1, properties.rowHeaderWidth - 1, height);
            brush.Color = properties.rowHeaderBack;

            g.FillRectangle(brush, r);

            pen.Color = dataGrid.rowHeaderSeparators ? properties.headerBack : properties.headerDark;
            g.DrawLine(pen, dataGrid.rowHeaderHLineMargin + 1, startPos, properties.rowHeaderWidth - dataGrid.rowHeaderHLineMargin - 1, startPos);
            if (properties.graphicMode == ElredorDataGridGraphicMode.Fixed3D
                || highGraphics)
            {
                pen.Color = highGraphics ? properties.headerLightLight : properties.headerLight;
                g.DrawLine(pen, dataGrid.rowHeaderHLineMargin + 1, startPos + 1, properties.rowHeaderWidth - dataGrid.rowHeaderHLineMargin - 1, startPos + 1);
            }
        }
    }
}
