/*
 * Renders the grid component's surface: header, rows, empty areas, borders, captions, detail tool
 * buttons and per-cell back colours. The public Paint overload builds a fresh brush and pen, runs
 * the init steps, and either takes a shortcut that draws a cached background while a column is
 * being resized or moved, or runs the full private Paint. Most helpers share the brush, pen, rect
 * and rowBottomPosition fields rather than passing values, so each one overwrites their colour or
 * bounds before use. Every exit of the public Paint resets the transform and disposes the brush
 * and pen. Scrollbar sizing and positioning is deferred through flags that ResetScrollBars
 * consumes at the end of a full paint.
 */
using System;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using System.ComponentModel;

using Weltador.Elredor.ApplicationForms;
using Weltador.Elredor.Windows.Forms.CommonControls;

using Weltador.Elredor.Windows.Forms.Interfaces;

using Weltador.Elredor.Data;

using Weltador.Elredor.Core;
using Weltador.Elredor.ThemeManager;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
	#region ElredorDataGridComponent - Component classes
	/* --------------------------------------------------------------------------
/* -- Component Class
/* --------------------------------------------------------------------------
*/
	/// <summary>
	/// Define a ElredorDataGrid component.
	/// </summary>
	public partial class ElredorDataGridComponent : IDisposable
	{
		/* -- Component Methods
		*/
		#region private Paint_BorderLines
		/// <summary>
		/// Define the paint border lines method.
		/// </summary>
		/// <param name="g">Graphics</param>
		void Paint_BorderLines(ElredorRTLGraphics g)
		{
			// HighGraphics is tested several times below, and the outer-border switch only runs
			// when this flag is false.
			bool isHighGraphics = properties.graphicMode == ElredorDataGridGraphicMode.HighGraphics;
			// Paint the empty space right of the last column
			if (!dataGrid.rowHeaders)
			{
				// With no row headers, a grid-line coloured vertical line at x = 0 closes the left
				// edge of the data area below the header.
				if (dataGrid.verticalGridLines || dataGrid.horizontalGridLines)
				{
					pen.Color = properties.gridLineColor;
					g.DrawLine(pen, 0, properties.headerHeight + 1, 0, bounds.Height);
				}
			}

			// The fill only runs when the columns end inside the bounds; a total width of zero or
			// one at least as wide as the bounds skips it.
			if (properties.currentTotalWidth > 0 && properties.currentTotalWidth < bounds.Width)
			{
				brush.Color = properties.backColor;

				// The fill starts one pixel left of the column end and is one pixel wider in every
				// mode except HighGraphics.
				rect = new Rectangle(
					properties.currentTotalWidth - 1,
					properties.headerHeight + 1,
					bounds.Width - properties.currentTotalWidth + (properties.graphicMode == ElredorDataGridGraphicMode.HighGraphics ? 0 : 1),
					bounds.Height - properties.headerHeight - 2);

				g.FillRectangle(brush, rect);
			}

			// Paint the empty space below the last row
			if (rowBottomPosition < bounds.Height)
			{
				brush.Color = properties.backColor;

				// Starts just under rowBottomPosition and right of the row headers when they are
				// shown.
				rect = new Rectangle(
					dataGrid.rowHeaders ? properties.rowHeaderWidth : 0,
					rowBottomPosition + 1,
					bounds.Width,
					bounds.Height - rowBottomPosition - 1);

				// Shrinks the width by the X offset so the fill ends exactly at bounds.Width; for
				// example width 500 with rowHeaderWidth 40 gives X 40 and width 460.
				rect.Width = rect.Width - rect.X;
				g.FillRectangle(brush, rect);

				// Paint the empty row header area
				if (dataGrid.rowHeaders)
				{
					// The row header column below the last row gets the row header colour instead
					// of the grid back colour.
					brush.Color = properties.rowHeaderBack;
					rect = new Rectangle(1,
						rowBottomPosition + 1,
						properties.rowHeaderWidth,
						bounds.Height - rowBottomPosition - 2);
					g.FillRectangle(brush, rect);

					// Closing line under the last row header: drawn in the header back colour when
					// separators are on, otherwise in the dark header colour, inset by
					// rowHeaderHLineMargin on both ends.
					pen.Color = dataGrid.rowHeaderSeparators ? properties.headerBack : properties.headerDark;
					g.DrawLine(pen,
						dataGrid.rowHeaderHLineMargin + 1,
						rowBottomPosition,
						properties.rowHeaderWidth - dataGrid.rowHeaderHLineMargin - 1,
						rowBottomPosition);

					// Fixed3D and HighGraphics add a light line one pixel lower to give the
					// separator a raised look.
					if (properties.graphicMode == ElredorDataGridGraphicMode.Fixed3D || isHighGraphics)
					{
						pen.Color = properties.headerLight;
						g.DrawLine(pen,
							dataGrid.rowHeaderHLineMargin + 1,
							rowBottomPosition + 1,
							properties.rowHeaderWidth - dataGrid.rowHeaderHLineMargin - 1,
							rowBottomPosition + 1);
					}
				}
			}
			// Right edge line of the last column, drawn two pixels left of currentTotalWidth from
			// below the header down to rowBottomPosition.
			pen.Color = properties.gridLineColor;
			g.DrawLine(pen,
				properties.currentTotalWidth - 2,
				properties.headerHeight + 1,
				properties.currentTotalWidth - 2,
				rowBottomPosition);

			// Draw between vertical and horizontal scrollbars (Designtime = Both scrollbars visible)
			if (hScroll.Visible)
			{
				brush.Color = properties.backColor;

				// Fills the square where the two scrollbars meet, using the vertical scrollbar's
				// position and the horizontal one's height.
				rect = new Rectangle(
					vScroll.Left,
					vScroll.Bottom,
					vScroll.Width,
					hScroll.Height);

				// The box is moved up by the columns caption height and then by the grid caption
				// height, whichever of them are shown.
				if (properties.showColumnsCaption)
				{
					rect.Y = rect.Y - properties.columnsCaptionHeight;
				}

				if (dataGrid.captionMode != ElredorDataGridCaptionMode.None)
				{
					rect.Y = rect.Y - dataGrid.captionHeight;
				}

				// The rectangle is mirrored for right-to-left layout before filling.
				g.FillRectangle(brush, ElredorRightToLeftUtilities.Transform(rect, dataGrid));
			}

			// Draw the outer border
			if (isHighGraphics)
			{
				pen.Color = properties.headerLight;
				// In HighGraphics the left border is a light line starting
				// highGraphicsHeaderBottomRowHeight pixels above the header bottom.
				g.DrawLine(pen, 0, properties.headerHeight - dataGrid.highGraphicsHeaderBottomRowHeight, 0, bounds.Height - 1);
			}

			else
			{
				// Flat and Fixed3D draw a top line whose colour depends on headerLineTop; the
				// gradient modes only choose the colour used by the left line below.
				switch(properties.graphicMode)
				{
					case ElredorDataGridGraphicMode.Flat:
						pen.Color = dataGrid.headerLineTop ? properties.headerDark : properties.headerBack;
						g.DrawLine(pen, 0, 0, bounds.Width - 1, 0);
						break;

					case ElredorDataGridGraphicMode.GradientGraphics:
					case ElredorDataGridGraphicMode.GradientGraphicsEx:
						pen.Color = properties.headerDark;
						break;

					case ElredorDataGridGraphicMode.Fixed3D:
						pen.Color = dataGrid.headerLineTop ? properties.headerLight : properties.headerBack;
						g.DrawLine(pen, 0, 0, bounds.Width - 1, 0);
						break;

					case ElredorDataGridGraphicMode.HighGraphics:
						pen.Color = properties.headerLight;
						break;
				}

				if (dataGrid.rowHeaders)
				{
					int lineEndPos = bounds.Height - 1;

					if (!dataGrid.rowHeaders && rows.visibleRows.Count > 0)
					{
						ElredorDataGridRow lastVisibleRow = rows.GetRowAtVisibleIndex(rows.visibleRows.Count - 1);
						lineEndPos = lastVisibleRow.startPos;

						if (lineEndPos > 0)
						{
							lineEndPos = lineEndPos + lastVisibleRow.height;
						}
					}

					// Left outer border line from the top, in the colour chosen by the switch; it
					// is only drawn when row headers are shown.
					g.DrawLine(pen, 0, 0, 0, lineEndPos);
				}
			}

			// Draw bottom header line
			if (dataGrid.headerLineBottom)
			{
				pen.Color = properties.headerDark;
				// When column headers are on, the line starts at rowHeaderWidth so it does not
				// cross the row header column.
				g.DrawLine(pen, dataGrid.columnHeaders ? properties.rowHeaderWidth : 0, (int)properties.headerHeight, bounds.Width - 1, (int)properties.headerHeight);
			}

			// Draw row header of header border
			if (dataGrid.rowHeaders)
			{
				pen.Color = properties.headerDark;
				// Bottom edge and right edge of the row header column, both in the dark header
				// colour.
				g.DrawLine(pen, 0, bounds.Height - 1, properties.rowHeaderWidth, bounds.Height - 1);
				pen.Color = properties.headerDark;
				g.DrawLine(pen, properties.rowHeaderWidth, (int)properties.headerHeight, properties.rowHeaderWidth, bounds.Height - 1);
			}

			// Draw high graphic mode
			if (isHighGraphics)
			{
				/* Draw the vertical scrollbar second button border */
				rect = new Rectangle(vScroll.Right, (int)properties.headerHeight, dataGrid.highGraphicsHeaderBottomRowHeight, bounds.Height);
				// In HighGraphics a strip highGraphicsHeaderBottomRowHeight wide is filled right
				// of the vertical scrollbar, with a light left edge and a dark right edge.
				brush.Color = properties.highGraphicsRowBack;
				g.FillRectangle(brush, rect);

				pen.Color = properties.headerLight;
				g.DrawLine(pen, rect.Left, rect.Top, rect.Left, rect.Bottom);
				pen.Color = properties.headerDark;
				g.DrawLine(pen, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom);

				/* Draw the horizontal scrollbar second button border */
				rect = new Rectangle(properties.rowHeaderWidth, bounds.Height - dataGrid.highGraphicsHeaderBottomRowHeight,
					bounds.Width - properties.rowHeaderWidth - 1, dataGrid.highGraphicsHeaderBottomRowHeight);
				// A matching strip runs along the bottom; its light top line stops
				// highGraphicsHeaderBottomRowHeight short of the right end.
				brush.Color = properties.highGraphicsRowBack;
				g.FillRectangle(brush, rect);

				pen.Color = properties.headerLight;
				g.DrawLine(pen, rect.Left, rect.Top, rect.Right - dataGrid.highGraphicsHeaderBottomRowHeight, rect.Top);
				pen.Color = properties.headerDark;
				g.DrawLine(pen, rect.Left, rect.Bottom - 1, rect.Right, rect.Bottom - 1);

				// Without row headers a third strip is drawn on the left, from the header bottom
				// down to the bottom strip.
				if (!dataGrid.rowHeaders)
				{
					/* Draw the vertical scrollbar first button border */
					rect = new Rectangle(0, (int)properties.headerHeight, dataGrid.highGraphicsHeaderBottomRowHeight, bounds.Height - properties.headerHeight - dataGrid.highGraphicsHeaderBottomRowHeight + 1);
					brush.Color = properties.highGraphicsRowBack;
					g.FillRectangle(brush, rect);

					pen.Color = properties.headerLight;
					g.DrawLine(pen, rect.Left, rect.Top, rect.Left, rect.Bottom);
					pen.Color = properties.headerDark;
					g.DrawLine(pen, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom);
				}
			}

			// On browser mode, draw opened Border
			if (!dataGrid.rowHeaders)
			{
				// Without row headers the left edge of the header is closed by a line, dark in
				// Flat mode and light otherwise.
				if (properties.graphicMode == ElredorDataGridGraphicMode.Flat)
				{
					pen.Color = properties.headerDark;
				}
				else
				{
					pen.Color = properties.headerLight;
				}

				g.DrawLine(pen, 0, 0, 0, (int)properties.headerHeight);
			}
		}
		#endregion

		#region Internal Paint method
		/// <summary>
		/// Define the paint method.
		/// </summary>
		/// <param name="g">Graphics</param>
		/// <param name="clipRectangle">Rectangle</param>
		internal void Paint(Graphics g, System.Drawing.Rectangle clipRectangle)
		{
			// Wraps the plain Graphics so all drawing below goes through the right-to-left aware
			// wrapper.
			Paint(new ElredorRTLGraphics(g, dataGrid), clipRectangle);
		}
		#endregion
		#region Internal Paint method
		/// <summary>
		/// Define the paint method.
		/// </summary>
		/// <param name="g">Graphics</param>
		/// <param name="clipRectangle">Rectangle</param>
		internal void Paint(ElredorRTLGraphics g, System.Drawing.Rectangle clipRectangle)
		{
			// In snapshot mode the interactive overlays and scrollbar updates are skipped.
			bool onSnapShot = dataGrid.printing.onSnapShot;

			// Replaces brush and pen; every return path below ends with DisposeGraphics to release
			// them.
			ReinitGraphics();

			/* Init paint of caption and ColumnsCaption */
			Paint_Init_Caption_ColumnsCaption();
			Paint_Init(g);

			// While the left mouse button is down, a cached background bitmap is drawn instead of
			// repainting every row, when one exists.
			if (!onSnapShot && dataGrid.mouseLeftDown)
			{
				// Detail grids start below the columns caption; the grid caption height is then
				// subtracted unless a detail grid is zoomed.
				int top = dataGrid.masterGrid != this ? dataGrid.GetColumnsCaptionHeight() : 0;

				if (dataGrid.zoomedDetailGrid == null && dataGrid.captionMode != ElredorDataGridCaptionMode.None)
				{
					top = top - dataGrid.captionHeight;
				}

				// Column resize: the cached image plus a black dashed line at resizeEndPos, then
				// the border, and painting stops.
				if (dashLineBackGround != null && !dataGrid.GridDesignMode && resizeEndPos > -1)
				{
					g.DrawImage(dashLineBackGround, 0, top);
					// The dash style is set back to Solid right after the line because the same
					// pen is used by the other drawing methods.
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
					pen.Color = System.Drawing.Color.Black;
					top = dataGrid.GetColumnsCaptionHeight();
					g.DrawLine(pen, resizeEndPos, top, resizeEndPos, bounds.Height + top);
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
					DrawBorder(g);
					g.ResetTransform();
					DisposeGraphics();
					return;
				}
				
				// Column reposition: the cached image is drawn, then the captions, the full grid
				// and the moving column shadow on top of it.
				if (reposBackGround != null && properties.colRepos > -1)
				{
					g.DrawImage(reposBackGround, 0, top);

					if (dataGrid.columnHeaders &&
						properties.showColumnsCaption &&
						properties.columns.Count > 0 &&
						properties.defaultColumns.Count > 0)
					{
						// columnsCaptionTop is shifted up by the caption height only for this call
						// and restored right after, so later paints see the original value.
						int columnsCaptionTop = properties.columnsCaptionTop;

						if (dataGrid.zoomedDetailGrid == null && dataGrid.captionMode != ElredorDataGridCaptionMode.None)
						{
							properties.columnsCaptionTop -= dataGrid.captionHeight;
						}

						DrawColumnCaptions(g);

						properties.columnsCaptionTop = columnsCaptionTop;
					}

					Paint(g, clipRectangle, onSnapShot);
					DrawColumnMovingShadow(g);
					DrawBorder(g);
					g.ResetTransform();
					DisposeGraphics();
					return;
				}
			}

			// Without the displaying-columns bitmap nothing is drawn, but the transform and pen
			// and brush are still cleaned up.
			if (gDisplayingColsBmp == null)
			{
				g.ResetTransform();
				DisposeGraphics();
				return;
			}

			Paint(g, clipRectangle, onSnapShot);
			DrawBorder(g);
            // Cleared only after a full paint, not on the shortcut paths above.
            redrawBitmaps = false;
			g.ResetTransform();
			DisposeGraphics();
        }
		#endregion
        #region Private Paint function
        /// <summary>
        /// Full paint in a fixed order: header, rows, fill and border lines, overlays, detail rows,
        /// captions, and finally the scrollbars.
        /// </summary>
        void Paint(ElredorRTLGraphics g, System.Drawing.Rectangle clipRectangle, bool onSnapShot)
		{
			// Passes the hovered column index relative to the bitmap start when the mouse is on
			// the header row, or -1 for no hover.
			DrawColumnHeader(g, (dataGrid.rowMouseMove == 1) ? (dataGrid.colMouseMove - dataGrid.colStartPosInBmp) : -1);
			// rowBottomPosition starts at the header bottom, plus newRowHeight when a top empty
			// new row is shown outside tree mode; Paint_BorderLines and DrawGrid_MergeCellRows
			// read it as the bottom of the rows.
			rowBottomPosition = (short)(properties.headerHeight + ((properties.showTopEmptyNewRow && properties.gridType != ElredorDataGridType.TreeType) ? dataGrid.newRowHeight : 0));

			// Merge-cell group grids paint from groupedRows; every other type uses rows.
			ElredorDataGridRowCollection tempRows = (properties.gridType == ElredorDataGridType.MergeCellGroupType) ? groupedRows : rows;
			int nColumns = properties.defaultColumns.Count;

			// With no columns, only the cached header bitmap is drawn and the border lines,
			// overlays and details are skipped.
			if (nColumns < 1)
			{
				if (!onSnapShot && headerBmp != null && dataGrid.columnHeaders)
				{
					g.DrawImage(headerBmp, 0, 0);
				}
			}
			else
			{
				if (tempRows.visibleRows.Count < 1)
				{
					if (!onSnapShot && headerBmp != null && dataGrid.columnHeaders)
					{
						g.DrawImage(headerBmp, 0, 0);
					}
				}
				else
				{
					DrawGrid(g);
				}

				// Border lines come after the rows so the empty-area fills and lines sit on top of
				// the row drawing.
				Paint_BorderLines(g);

				// The selection rectangle is drawn only for the grid that currently has focus
				// among master and detail grids, and never in list view.
				if (
					!onSnapShot &&
					!dataGrid.isListView &&
					dataGrid.selection.enableRect &&
					dataGrid.currentGrid == this)
				{
					DrawSelectedRectangle(g);
				}

				if (!onSnapShot && properties.dragRows && properties.xColReorderPos > 0)
				{
					DrawDragingRows(g);
				}
		
				// Draw Details
				if (visibleDetails.Count > 0)
				{
					DrawTreeStyleDetailRows(g, clipRectangle);
				}
			}

			// The transform is reset and only the horizontal bounds offset is applied, so captions
			// are drawn from the top of the control.
			if (properties.showColumnsCaption || dataGrid.captionMode != ElredorDataGridCaptionMode.None)
			{
				g.ResetTransform();
				g.TranslateTransform(bounds.X, 0, MatrixOrder.Append);
			}

			if (
				dataGrid.columnHeaders &&
				properties.showColumnsCaption &&
				properties.columns.Count > 0 &&
				nColumns > 0
				)
			{
				DrawColumnCaptions(g);
			}

			if (dataGrid.captionMode != ElredorDataGridCaptionMode.None)
			{
				DrawGridCaption(g);
			}

			// Scrollbar layout runs last, after rowBottomPosition and the widths used by it have
			// been set by this paint.
			if (!onSnapShot)
			{
				// Set the scrollbar area
				ResetScrollBars();
			}
		}
		#endregion
        #region Private DrawBorder function
        /// <summary>
        /// Draws either a gradient frame around a detail grid or the configured border style around
        /// the bounds.
        /// </summary>
        void DrawBorder(ElredorRTLGraphics g)
		{
			Rectangle rect = bounds.Rect;
			rect.X = 0;
			// The rectangle is shrunk by one pixel so the right and bottom border lines fall
			// inside the bounds.
			rect.Y = IsOnBMP() ? dataGrid.GetColumnsCaptionHeight() : 0;
			rect.Width = rect.Width - 1;
			rect.Height = rect.Height - 1;

			// A detail grid with a gradient border width gets four trapezoids around the
			// rectangle, each shaded from dark at the edge to light outward.
			if (dataGrid.masterDetailGradiantBorderWidth > 0 && dataGrid.masterGrid != this)
			{
				Color borderDark = properties.headerDark;
				Color borderLight = properties.headerLight;
				short borderValue = dataGrid.masterDetailGradiantBorderWidth;

				// Left trapezoid; the next three build the top, right and bottom sides with the
				// same corner points.
				Point[] points = new Point[]{
												new Point(rect.X - borderValue, rect.Bottom + borderValue),
												new Point(rect.X - borderValue, rect.Y - borderValue),
												new Point(rect.Location.X, rect.Location.Y),
												new Point(rect.X, rect.Bottom),
												new Point(rect.X - borderValue, rect.Bottom + borderValue)
											};
				using (LinearGradientBrush gradientOut1Brush = ElredorLinearGradientBrushFactory.CreateLinearGradientBrush(rect.Location, new Point(rect.X - borderValue - 1, rect.Y), borderDark, borderLight))
				{
					g.FillPolygon(gradientOut1Brush, points);
				}

				points = new Point[]{
										new Point(rect.X - borderValue, rect.Y - borderValue),
										new Point(rect.Location.X, rect.Location.Y),
										new Point(rect.Right, rect.Y),
										new Point(rect.Right + borderValue, rect.Y - borderValue),
										new Point(rect.X - borderValue, rect.Y - borderValue)
									};
				using (LinearGradientBrush gradientOut2Brush = ElredorLinearGradientBrushFactory.CreateLinearGradientBrush(new Point(rect.X, rect.Y), new Point(rect.X, rect.Y - borderValue - 1), borderDark, borderLight))
				{
					g.FillPolygon(gradientOut2Brush, points);
				}

				points = new Point[]{
										new Point(rect.Right + borderValue + 1, rect.Bottom + borderValue + 1),
										new Point(rect.Right + borderValue + 1, rect.Y - borderValue - 1),
										new Point(rect.Right, rect.Y),
										new Point(rect.Right, rect.Bottom),
										new Point(rect.Right + borderValue + 1, rect.Bottom + borderValue + 1)
									};
				using (LinearGradientBrush gradientOut3Brush = ElredorLinearGradientBrushFactory.CreateLinearGradientBrush(new Point(rect.Right, rect.Y), new Point(rect.Right + borderValue + 1, rect.Y), borderDark, borderLight))
				{
					g.FillPolygon(gradientOut3Brush, points);
				}

				points = new Point[]{
										new Point(rect.Right + borderValue + 1, rect.Bottom + borderValue + 1),
										new Point(rect.Right, rect.Bottom),
										new Point(rect.X, rect.Bottom),
										new Point(rect.X - borderValue - 1, rect.Bottom + borderValue + 1),
										new Point(rect.Right + borderValue + 1, rect.Bottom + borderValue + 1)
									};
				using (LinearGradientBrush gradientOut4Brush = ElredorLinearGradientBrushFactory.CreateLinearGradientBrush(new Point(rect.X, rect.Bottom), new Point(rect.X, rect.Bottom + borderValue + 1), borderDark, borderLight))
				{
					g.FillPolygon(gradientOut4Brush, points);
				}

				// A single dark-dark line marks the inner edge of the gradient frame.
				ElredorSystemBorder.DrawBorder(g.Graphics, rect, ElredorSystemBorder.ElredorBorderStyle.FixedSingle, properties.headerDarkDark, properties.headerDarkDark);

				// Grows the rectangle by borderValue + 1 on every side for the outer line; with
				// borderValue 3 it moves 4 pixels out and becomes 8 pixels wider and taller.
				rect.X = rect.X - (borderValue + 1);
				rect.Y = rect.Y - (borderValue + 1);
				rect.Width = rect.Width + ((borderValue + 1) * 2);
				rect.Height = rect.Height + ((borderValue + 1) * 2);

				ElredorSystemBorder.DrawBorder(g.Graphics, rect, ElredorSystemBorder.ElredorBorderStyle.FixedSingle, borderDark, borderDark);
			}
			else if (properties.borderStyle != ElredorDataGridBorderStyle.None)
			{
				// The border covers the grid caption too, so its height is added.
				if (dataGrid.captionMode != ElredorDataGridCaptionMode.None)
				{
					rect.Height += dataGrid.captionHeight;
				}

				ElredorSystemBorder.DrawBorder(g.Graphics, rect, (ElredorSystemBorder.ElredorBorderStyle)properties.borderStyle, properties.borderColor, properties.borderColor);
			}
		}
		#endregion

		#region Public Reinit brush and  pen methods

		/// <summary>
		/// Disposes the current brush and pen, if any, and creates new ones; drawing code only
		/// changes their colour and dash style.
		/// </summary>
		internal void ReinitGraphics()
		{
			if (brush != null)
			{
				brush.Dispose();
				brush = null;
			}

			brush =  new SolidBrush(SystemColors.Window);

			if (pen != null)
			{
				pen.Dispose();
				pen = null;
			}

			pen = new Pen(Color.Black);
		}

		#endregion

		#region Dispose brush and pen methods

		/// <summary>
		/// Expects brush and pen to exist, so ReinitGraphics must have run first; the fields are
		/// not cleared.
		/// </summary>
		internal void DisposeGraphics()
		{
			brush.Dispose();
			pen.Dispose();
		}
		#endregion

        #region ResetScrollBars
		/// <summary>
		/// Define the reset scrollbars method.
		/// </summary>
		internal void ResetScrollBars()
		{
			// Each flag is consumed once: maximums are reset first, then visibility and size, then
			// position.
			if (bBothScrollResetMax)
			{
				hScroll.SetMaximumValue();
				vScroll.SetMaximumValue();
				bBothScrollResetMax = false;
			}

			if (bBothScrollReset || paintFirstTime)
			{
				// Calc the topVisibleRows Height before we check and calc scroll visable
				if (calcTopVisibleRowsHeight)
				{
					CalcTopVisibleRowsHeight();
				}

				// Both bars are hidden first, so a bar whose show flag is off stays hidden after
				// this block.
				vScroll.Visible = false;
				hScroll.Visible = false;

				// Replaces the brush and pen part way through a paint; any colour set on them
				// earlier is lost.
				ReinitGraphics();

				if (showHScroll)
				{
					SetHScrollWidth();
				}

				if (showVScroll)
				{
					SetVScrollHeight();
				}

				bBothScrollReset = false;
				paintFirstTime = false;
			}

			// Only visible bars are repositioned, after any resize above has set their visibility.
			if (bBothScrollRepos)
			{
				if (vScroll.Visible)
				{
					SetVScrollPos();
				}

				if (hScroll.Visible)
				{
					SetHScrollPos();
				}

				bBothScrollRepos = false;
			}
		}
        #endregion

		#region private DrawToolButton method
		/// <summary>
		/// Draw the tool button.
		/// </summary>
		int DrawToolButton(ElredorRTLGraphics g, int x, int y, Color backColor, ElredorDataGridRow row, ElredorDataGridColumn column, bool isVertical)
		{
			// Draws one detail tool button for a column under a row and returns the next x or y,
			// so the caller can place the buttons one after another.
			int stringWidth = TextRenderer.MeasureText(column.Text, properties.Font).Width;
			// The button counts as selected when the row's selected detail has the same attribute
			// name as this column.
			bool bIsSelectedDetail = row.SelectedDetail != null && row.SelectedDetail.properties.attributeName == column.attributeName;

			// Width is the text width plus one, capped at the column width: text 60 in a 100
			// column gives 61, text 120 gives 100.
			Rectangle cellRect = new Rectangle(x, y, (stringWidth > column.Width) ? column.Width : (stringWidth + 1), DetailBarHeight);
			Point lineInPoints = Point.Empty;

			if (isVertical)
			{
				// Vertical layout draws a dotted connector 7 pixels long into the middle of the
				// button's left edge.
				lineInPoints = new Point(cellRect.X - 7, cellRect.Y + (cellRect.Height / 2));
				Point lineOutPoints = new Point(cellRect.X, lineInPoints.Y);

				pen.DashStyle = DashStyle.Dot;
				pen.Color = properties.headerDark;

				g.DrawLine(pen, lineInPoints, lineOutPoints);
				pen.DashStyle = DashStyle.Solid;
			}

			// Gradient toolbar buttons are octagons with 2 pixel corner cuts, filled from white
			// down to the pen colour and outlined in it.
			if (dataGrid.masterDetailGradiantToolbar)
			{
				int padding = 2;
				Point leftTop = new Point(cellRect.X + padding, cellRect.Y);

				Point topRight = new Point(cellRect.Right - padding, cellRect.Y);
				Point rightTop = new Point(cellRect.Right, cellRect.Y + padding);

				Point rightBottom = new Point(cellRect.Right, cellRect.Bottom - padding);
				Point bottomRight = new Point(cellRect.Right - padding, cellRect.Bottom);

				Point bottomLeft = new Point(cellRect.X + padding, cellRect.Bottom);
				Point leftBottom = new Point(cellRect.X, cellRect.Bottom - padding);

				Point leftTop2 = new Point(cellRect.X, cellRect.Y + padding);

				Point[] points = new Point[]{ leftTop, topRight, rightTop, rightBottom, bottomRight, bottomLeft, leftBottom, leftTop2};
				// The pen colour doubles as the gradient end colour, so selected buttons shade to
				// the dark-dark header colour.
				pen.Color = bIsSelectedDetail ? properties.headerDarkDark : backColor;

				using (LinearGradientBrush gradientOut4Brush = ElredorLinearGradientBrushFactory.CreateLinearGradientBrush(new Point(cellRect.X, cellRect.Y - padding), new Point(cellRect.X, cellRect.Bottom + padding), Color.White, pen.Color))
				{
					g.FillPolygon(gradientOut4Brush, points);
				}

				g.DrawPolygon(pen, points);
			}
			else
			{
				brush.Color = bIsSelectedDetail ? dataGrid._SelectedColor : backColor;
				g.FillRectangle(brush, cellRect);

				pen.Color = properties.headerDark;
				g.DrawRectangle(pen, cellRect);
			}

			brush.Color = properties.foreColor;

			Rectangle stringRect = cellRect;
			stringRect.X = stringRect.X + 1;
			stringRect.Y = stringRect.Y + 1;
            
			g.DrawString(column.Text, properties.Font, brush, stringRect, dataGrid.fieldTextFormat);

			// Records the button bounds as left, top, right, bottom against the column for later
			// hit testing on the row.
			row.detailRectArr.Add(new RectEx(cellRect.X, cellRect.Y, cellRect.Right, cellRect.Bottom), column);

			if (isVertical && bIsSelectedDetail)
			{
				DrawCurrentIcon(g, cellRect.X - 4, lineInPoints.Y, 3, properties.headerLight, properties.headerDark);
			}

			// Vertical buttons stack downward by their height; horizontal ones advance right by
			// their width.
			return isVertical ? y + cellRect.Height : x + cellRect.Width;
		}
		#endregion
		#region Private DrawGrid_MergeCellRows
		/// <summary>
		/// Draw the merge cell rows.
		/// </summary>
		void DrawGrid_MergeCellRows(ElredorDataGridCell cell, int i, int j, int visibleHeight, ElredorDataGridRow nextRow,
			Rectangle[] cellsRow,
			ref bool bDrawCell, ref bool bSelectedCell)
		{
			// Decides, for column j of merge-cell grids, whether the merged block ending in this
			// row is drawn now, and sets rect to its full extent.
			cell._GroupBottomMark = false;
			
			// Columns past the end of cellsRow are not merged and are drawn as single cells.
			bDrawCell = j >= cellsRow.Length;

			if (!bDrawCell)
			{
				// An empty slot starts a new merged block at the current cell rectangle.
				if (cellsRow[j] == Rectangle.Empty)
				{
					cellsRow[j] = rect;
				}

				// We are in visible area
				if ((cellsRow[j].Bottom > rowBottomPosition) && (cellsRow[j].Top < rowBottomPosition))
				{
					// When the block spans rowBottomPosition, dgGroupWidth is set to its right
					// edge minus the row header width.
					dgGroupWidth = cellsRow[j].Right - properties.rowHeaderWidth;
				}

				if (nextRow != null)
				{
					// Same group and same text as the next row keep the block open; once an
					// earlier column has ended its block here, dgGroupChangingFromNext makes this
					// column end too.
					bool cellTextCompare = cell.Text.Equals(nextRow.cells[(long)j].Text);
					bDrawCell = !dgGroupChangingFromNext && (dgRow.groupIndex == nextRow.groupIndex) ? !cellTextCompare : true;

					if (bDrawCell)
					{
						// Ending the block returns the whole accumulated rectangle in rect and
						// clears the slot for the next block.
						dgGroupChangingFromNext = true;
						rect = cellsRow[j];
						cellsRow[j] = Rectangle.Empty;
					}
					else
					{
						// Multiple cell
						if (cellTextCompare)
						{
							// Keeps the block open by adding the next row's height; three rows of
							// 20 with equal text grow it to 40, then 60, and it is drawn at 60
							// when the third row's next row differs.
							cellsRow[j].Height = cellsRow[j].Height + nextRow.height;
						}
					}
				}
				else
				{
					// The last row always closes its block.
					bDrawCell = true;
					rect = cellsRow[j];
				}
			}
			else
			{
				return;
			}

			if (bDrawCell)
			{
				// The cell height is set to the merged height and the cell is marked as the
				// block's bottom.
				cell._CellHeight = (short)rect.Height;
				cell._GroupBottomMark = true;
				bSelectedCell = cell.selected;
				return;
			}

			// A block still open at the bottom of the visible height is drawn with its current
			// size so it does not vanish off-screen.
			int visibleRectHeight = rowBottomPosition + dgRow.height;
			if (visibleRectHeight > visibleHeight)
			{
				rect = cellsRow[j];
				bDrawCell = true;
			}
		}
		#endregion
		#region Private DrawGrid_Cell_BackColor
		/// <summary>
		/// Draw cell background color.
		/// </summary>
		/// <param name="cell">ElredorDataGridCell</param>
		/// <param name="i">Integer</param>
		/// <param name="isSelectedItem">Boolean</param>
		/// <param name="alternatingBackColor">Boolean</param>
		/// <param name="isEditable">Boolean</param>
		/// <returns>Background color</returns>
		Color DrawGrid_Cell_BackColor(ElredorDataGridCell cell, int i, bool isSelectedItem, bool alternatingBackColor, bool isEditable, bool bSelectedCell, ref bool drawAlpha)
		{
			Color backcolor = properties.backColor;
			// True when more than one item is selected, or exactly one is and the cell's editor is
			// not shown.
			bool isColumnSelected = !cell.Editor.Visible && dataGrid.selection.Count == 1 || dataGrid.selection.Count > 1;

			// With editing allowed, a selected item only gets selection colour when the column
			// selection test above holds.
			isSelectedItem = isSelectedItem && (isColumnSelected || !properties.allowEdit);
			// drawAlpha comes out true only if it came in false, the item is selected and the
			// selection colour is not opaque; in that case the selection colour is not used as
			// back colour here.
			drawAlpha = !drawAlpha && isSelectedItem != false && dataGrid._SelectedColor.A < 255;

			if ((isSelectedItem && !drawAlpha) || (bSelectedCell && isColumnSelected != false))
			{
				// fourcedCell gets the themed selected-cell colour, keeping the alpha of the
				// selection colour.
				if (fourcedCell == cell)
				{
					var currentColor = dataGrid._SelectedColor;
					backcolor = Color.FromArgb(currentColor.A, Weltador.Elredor.ThemeManager.ElredorThemedStyles.DataGrid.SelectedCellBackground);
				}
				else
				{
					backcolor = dataGrid._SelectedColor;
				}
			}
			else if (cell._RemarkRange)
			{
				// Range appearances are looked up by the cell's hash; an appearance whose back
				// colour equals ColorEx.RangeBackColor falls back to the normal colour rules.
				var appearance = dgColumn.valueRange.appearanceItems[cell.GetHashCode()] as ElredorDataGridValueRange.ElredorDataGridRangeAppearance;

				if (appearance != null && appearance.BackColor.ToArgb() != ColorEx.RangeBackColor.ToArgb())
				{
					backcolor = appearance.BackColor;
				}
				else
				{
					backcolor = DrawGrid_Cell_BackColor(cell, i, alternatingBackColor, isEditable, backcolor);
				}
			}
			else if (cell.row.rowMarkByColumnHash != ElredorDataGridRow.ConditionalFormattingNone)
			{
				// An unknown row formatting state is recomputed before its appearance is read.
				if (cell.row.rowMarkByColumnHash == ElredorDataGridRow.ConditionalFormattingUnknown)
				{
					cell.row.RefreshColumnHash();
					
					if (cell.row.rowMarkByColumnHash == ElredorDataGridRow.ConditionalFormattingNone)
					{
						DrawGrid_Cell_BackColor(cell, i, isSelectedItem, alternatingBackColor, isEditable, bSelectedCell, ref drawAlpha);
					}
				}

				// Rows with conditional formatting use their appearance colour unless it equals
				// ColorEx.RangeBackColor.
				backcolor = cell.row.appearance.BackColor;

				if (backcolor.ToArgb() == ColorEx.RangeBackColor.ToArgb())
				{
					backcolor = DrawGrid_Cell_BackColor(cell, i, alternatingBackColor, isEditable, backcolor);
				}
			}
			else
			{
				backcolor = DrawGrid_Cell_BackColor(cell, i, alternatingBackColor, isEditable, backcolor);
			}

			return backcolor;
		}
		#endregion
		#region Private DrawGrid_Cell_BackColor
		/// <summary>
		/// Picks the back colour from the rendering mode, then applies the read-only colour or
		/// alternating rows.
		/// </summary>
		Color DrawGrid_Cell_BackColor(ElredorDataGridCell cell, int i, bool alternatingBackColor, bool isEditable, Color backcolor)
		{
			int ret;

			switch (properties.backColorStyle)
			{
				case ElredorDataGridBackColorRenderingMode.Column:
					backcolor = dgColumn.BackColor;
					break;

				case ElredorDataGridBackColorRenderingMode.Row:
					backcolor = dgRow.BackColor;
					break;

				case ElredorDataGridBackColorRenderingMode.Cell:
					backcolor = cell.BackColor;
					break;

				case ElredorDataGridBackColorRenderingMode.Default:
					// Default mode takes the first of cell, column and row colours that differs
					// from properties.BackColor, comparing by ARGB value.
					if (cell.BackColor.ToArgb() != properties.BackColor.ToArgb())
					{
						backcolor = cell.BackColor;
					}
					else if (dgColumn.BackColor.ToArgb() != properties.BackColor.ToArgb())
					{
						backcolor = dgColumn.BackColor;
					}
					else if (dgRow.BackColor.ToArgb() != properties.BackColor.ToArgb())
					{
						backcolor = dgRow.BackColor;
					}
					else
					{
						backcolor = properties.backColor;
					}
					break;

				case ElredorDataGridBackColorRenderingMode.None:
					backcolor = properties.backColor;
					break;
			}                    

			// A colour still equal to properties.BackColor on a non-editable cell becomes the
			// read-only colour, and then alternating colour is not applied.
			if (backcolor.ToArgb() == properties.BackColor.ToArgb() && !isEditable)
			{
				backcolor = ElredorColors.ReadOnlyControl;
			}
			else if (alternatingBackColor)
			{
				// Odd row indexes get the alternating colour: i = 3 leaves remainder 1, i = 4
				// leaves 0.
				Math.DivRem(i, 2, out ret);

				if (ret != 0)
				{
					backcolor = properties.alternatingBackColor;
				}
			}
			return backcolor;
		}
		#endregion
	}
}
#endregion
