/*
 * Nested helper types for a grid component that can show child detail grids under expanded rows,
 * plus the logic that sizes, shows and disposes those detail grids. Each grid keeps its expanded
 * rows in expandedDetails, and each such row's SelectedDetail is a child grid, so the grids form a
 * tree. ArrayListEx mirrors every per-grid addition or removal into the owning dataGrid's
 * allExpandedDetails. Bounds works out a detail grid's position from its parent grid's bounds and
 * the row that expands it. A width change set through _ClientRectangle flows down this tree via
 * ResetDetailsWidth, and the inDetailsWidthCalc flag stops it from recursing back into the grid
 * being resized.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.Windows.Forms.CommonControls;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    public partial class ElredorDataGridComponent : IDisposable
	{
        /// <summary>
        /// Depth-first search: true if detail is this grid or sits anywhere below an expanded row's
        /// selected detail. Rows that are collapsed or have no selected detail are skipped along
        /// with their subtrees.
        /// </summary>
        internal bool ContainsDetail(ElredorDataGridComponent detail)
        {
            if (detail == this)
                return true;

            ElredorDataGridRow row = null;
            for (int j = 0; j < expandedDetails.Count; j++)
            {
                row = (ElredorDataGridRow)expandedDetails[j];
                if (row.detailExpanded && row.SelectedDetail != null && row.SelectedDetail.ContainsDetail(detail))
                    return true;
            }
            return false;
        }

		/// <summary>
		/// Holds a grid's size and derives its position from the parent grid. Setting onScreenShot
		/// makes X, Y and YFromParent return 0, so the grid is laid out at the origin.
		/// </summary>
		internal class Bounds
		{
			public bool onScreenShot;
            public Rectangle realRect = Rectangle.Empty;
			public Rectangle realDetailRect = Rectangle.Empty;
			public int Width;
			public int Height;
			public int XFromParent;

			private ElredorDataGridComponent owner;
			private Rectangle rect = Rectangle.Empty;
            public Bounds(ElredorDataGridComponent grid)
			{
				owner = grid;
			}

            /// <summary>
            /// Keeps the stored size but replaces the position with the offset inside the parent
            /// grid.
            /// </summary>
            public Rectangle RectFromParent
			{
				get
				{
					Rectangle r = this.rect;
					r.X = XFromParent;
					r.Y = YFromParent;
					return r;
				}
			}
            /// <summary>
            /// Each read writes the computed X and Y into the stored rectangle, so any position
            /// passed to the setter is overwritten on the next get. Only the size from the setter
            /// lasts, and it is copied into Width and Height.
            /// </summary>
            public Rectangle Rect
			{
				get
				{
					this.rect.X = X;
					this.rect.Y = Y;
					return this.rect;
				}
                set
				{
					this.rect = value;
					this.Width = this.rect.Width;
					this.Height = this.rect.Height;
				}
			}

			/// <summary>
			/// Tests local coordinates, excluding the far edges: with Width 100, x from 0 to 99 is
			/// inside.
			/// </summary>
			public bool Contains(int x , int y)
			{
				return ( x > -1 && x < Width && y > -1 && y < Height );
			}

			/// <summary>
			/// Offset below the parent row: the row's start plus its height plus a gap. For
			/// TreeWithVerticalBar with border 3, startPos 40 and height 20 give 40+20+3+2=65.
			/// Other styles add the detail bar height and top margin, plus the border width only
			/// when a gradient border is set.
			/// </summary>
			public int YFromParent
			{
				get
				{
					if (!onScreenShot && owner.dataGrid.IsExpandableDetails && owner.detailInfo != null && owner.detailInfo.row != null)
					{
                        bool hasBorder = owner.dataGrid.masterDetailGradiantBorderWidth > 0;
                        int borderWidth = hasBorder ? owner.dataGrid.masterDetailGradiantBorderWidth : owner.iDetailNonBorderWidth;
						return owner.detailInfo.row.startPos + 
							owner.detailInfo.row.height +
							(owner.dataGrid.masterDetailStyle == ElredorDataGridMasterDetailStyle.TreeWithVerticalBar ? borderWidth + 2 : owner.DetailBarHeight + owner.iDetailToolTopMargin + (hasBorder ? borderWidth : 0));
					}
					return 0;
				}
			}
			/// <summary>
			/// Adds the parent grid's absolute X to the offset, so nesting adds up level by level.
			/// A zoomed detail grid, or a grid with no detail info, sits at 0.
			/// </summary>
			public int X
			{
				get
				{
					DetailInfo info = owner.detailInfo;
					if (!onScreenShot && owner != owner.dataGrid.zoomedDetailGrid && owner.dataGrid.IsExpandableDetails && info != null && info.row != null)
					{
                        return info.grid.bounds.X + XFromParent;
					}
					return 0;
				}
			}
			public int Y
			{
				get
				{
					if (!onScreenShot && owner != owner.dataGrid.zoomedDetailGrid && owner.dataGrid.IsExpandableDetails && owner.detailInfo != null)
					{
						return owner.detailInfo.grid.bounds.Y + YFromParent;
					}
					return 0;
				}
			}
		}

        /// <summary>
        /// Pairs a cell with the text to be filled into it. The single-argument constructor leaves
        /// filledText null.
        /// </summary>
        private class MassUpdatingReadOnlyCell
        {
            public ElredorDataGridCell cell;
            public string filledText;
            public MassUpdatingReadOnlyCell(ElredorDataGridCell cell)
            {
                this.cell = cell;
            }
            public MassUpdatingReadOnlyCell(ElredorDataGridCell cell, string filledText)
            {
                this.cell = cell;
                this.filledText = filledText;
            }
        }

		/// <summary>
		/// Captures a value and an image index so they can be written to the target cell later, in
		/// one step, by SetValues.
		/// </summary>
		private class MassUpdatingResource
		{
			private object val;
			private ElredorDataGridCell targetCell;
			private short cellImage = -1;
            public MassUpdatingResource(object val, short cellImage, ElredorDataGridCell targetCell)
			{
				this.val = val;
				this.cellImage = cellImage;
				this.targetCell = targetCell;
			}

			public void SetValues()
			{
				targetCell.Value = val;
				targetCell.Image = cellImage;
			}
		}

		/// <summary>
		/// Series-fill state: the text part, a numeric start value and the step added for each
		/// position.
		/// </summary>
		private class FillInfo
		{
			public object oValue;
			public double dblValue;
			public double deference;
			public bool leftText;
			public bool intFound;
            public FillInfo(object oValue, double dblValue, double deference, bool leftText, bool intFound)
			{
				SetValues(oValue, dblValue, deference, leftText, intFound);
			}

			public void SetValues(object oValue, double dblValue, double deference, bool leftText, bool intFound)
			{
				this.oValue = oValue;
				this.dblValue = dblValue;
				this.deference = deference;
				this.leftText = leftText;
				this.intFound = intFound;
			}

			public string Text
			{
				get
				{
					if (oValue != null)
						return oValue.ToString();
					// A null value gives an empty text, so only the number is produced.
					return "";
				}
			}

			/// <summary>
			/// Result is start + step × iVal, placed after the text when leftText is set or no
			/// integer was found, and before it otherwise. Text "Item", start 1, step 2, iVal 3
			/// gives "Item7" in the first case and "7Item" in the second.
			/// </summary>
			public string GetFilledText(int iVal)
			{
				if (leftText || !intFound)
                    return Text + (dblValue + deference * iVal);

                return (dblValue + deference * iVal) + Text;
			}
		}

		/// <summary>
		/// Links a detail grid to the row that expands it and to the grid holding that row. Bounds
		/// reads grid as the parent grid, and parentInfo continues the chain upward.
		/// </summary>
		internal class DetailInfo
		{
			public DetailInfo parentInfo;
			public ElredorDataGridRow row;
            public ElredorDataGridComponent grid;
            public DetailInfo(DetailInfo parentInfo, ElredorDataGridRow row, ElredorDataGridComponent grid)
			{
				this.parentInfo = parentInfo;
				this.row = row;
				this.grid = grid;
			}
		}

		/// <summary>
		/// Edge-based rectangle whose Right and Bottom are coordinates, not sizes. Contains
		/// includes every edge: with X 10 and Right 20, both 10 and 20 are inside.
		/// </summary>
		internal class RectEx
		{
			public int X = -1;
			public int Y = -1;
			public int Right = -1;
			public int Bottom = -1;

            public RectEx(int x, int y, int right, int bottom)
			{
				X = x;
				Y = y;
				Right = right;
				Bottom = bottom;
			}

            public bool Contains(int x, int y)
			{
				return (x >= X && x <= Right && y >= Y && y <= Bottom);
			}
		}

		/// <summary>
		/// Per-grid list of expanded rows that keeps the dataGrid's allExpandedDetails in step on
		/// Add, Remove and Clear.
		/// </summary>
		internal class ArrayListEx : ArrayList
		{
			private ElredorDataGridComponent grid;
            public ArrayListEx(ElredorDataGridComponent grid)
            {
                this.grid = grid;
            }

			public override int Add(object value)
			{
				grid.dataGrid.allExpandedDetails.Add(value);
				return base.Add(value);
			}
			public override void Remove(object obj)
			{
				grid.dataGrid.allExpandedDetails.Remove(obj);
				base.Remove(obj);
			}

			public override void Clear()
			{
                // Each item is removed from the shared list before base.Clear runs, because after
                // the clear the items can no longer be read.
                for (int i = 0; i < Count; i++)
                {
                    grid.dataGrid.allExpandedDetails.Remove(this[i]);
                }

				base.Clear();
			}

		}

		/// <summary>
		/// A top-level grid with nothing zoomed is visible. While a grid is zoomed, only grids in
		/// its subtree count. A detail grid also needs its row expanded and present in
		/// allExpandedDetails.
		/// </summary>
		internal bool IsVisible
		{
			get
			{
				if (this.detailInfo != null ||
					this.dataGrid.zoomedDetailGrid != null)
				{
					if (this.dataGrid.zoomedDetailGrid != null && this.dataGrid.zoomedDetailGrid.ContainsDetail(this) == false)
					{
						return false;
					}
					if (this.detailInfo.row != null && this.detailInfo.row.detailExpanded)
					{
						return this.dataGrid.allExpandedDetails.Contains(this.detailInfo.row);
					}
					else
					{
						return false;
					}
				}
				return true;
			}
		}

		/// <summary>
		/// Cached, and measured again only when the font reference changes. The height is the
		/// measured height of "Yy" plus 4 pixels.
		/// </summary>
		internal short DetailBarHeight
		{
			get
			{
				if (prevDetailBarFont == null || this.prevDetailBarFont != properties.Font)
				{
					this.prevDetailBarFont = properties.Font;
                    iDetailBarHeight = (short)(System.Windows.Forms.TextRenderer.MeasureText("Yy", this.prevDetailBarFont).Height + 4);
				}
				return iDetailBarHeight;
			}
		}

		/// <summary>
		/// Setting the rectangle stores its size, pushes the new width down to expanded details,
		/// and then rebuilds scroll bars and bitmaps.
		/// </summary>
		internal Rectangle _ClientRectangle
		{
			get
			{
				return this.bounds.Rect;
			}
			set
			{
				this.bounds.Rect = value;
				ResetDetailsWidth(this, bounds.Width);
				ClientRectangleRefresh(); 
			}
		}

		/// <summary>
		/// Both scroll bars are hidden before they are repositioned. The horizontal bar gets the
		/// new rectangle before its maximum is computed. The vertical maximum waits until the top
		/// visible row heights have been recalculated, which the flag forces.
		/// </summary>
		private void ClientRectangleRefresh()
		{
			this.vScroll.Visible = false;
			this.hScroll.Visible = false;
			SetVScrollPos();
			SetHScrollPos();

			this.hScroll.clientRect = bounds.Rect;
			this.hScroll.FindWidthAndSetMaximum();
			this.hScroll.SetMaximumValue();

			this.calcTopVisibleRowsHeight = true;
			this.CalcTopVisibleRowsHeight();
			this.vScroll.SetMaximumValue();

			this.bBothScrollReset = true;

			InitBitmaps();
		}

		/// <summary>
		/// The flag is held across the assignment because the _ClientRectangle setter calls
		/// ResetDetailsWidth on this grid, which returns at once while the flag is set. This
		/// prevents endless recursion.
		/// </summary>
		private void ResetDetailWidth(int ownerWidth)
		{
			this.inDetailsWidthCalc = true;
			this._ClientRectangle = this.RecalcDetailsWidth(this.bounds.Rect, this.bounds.XFromParent, ownerWidth);
			this.inDetailsWidthCalc = false;
			// Anchors are reset only when columns auto-fill and the rows are not in an update.
			if (this.properties.autoFillColumns && this.rows.endUpdate)
			{
				this.ResetAnchors();
			}
            
		}

		/// <summary>
		/// grid is the grid where the change started, and it is not resized again. Every expanded
		/// descendant is fitted to its parent's width, because each child receives this grid's
		/// bounds.Width.
		/// </summary>
		private void ResetDetailsWidth(ElredorDataGridComponent grid, int ownerWidth)
		{
			if (this.inDetailsWidthCalc)
				return;

			if (grid != this)
			{
				this.ResetDetailWidth(ownerWidth);
			}
			ElredorDataGridRow row = null;
			for (int i = 0; i < expandedDetails.Count; i++)
			{
				row = (ElredorDataGridRow)expandedDetails[i];
				if (row.SelectedDetail != null && row.detailExpanded)
				{
					row.SelectedDetail.ResetDetailsWidth(grid, bounds.Width);
				}
			}
		}

		/// <summary>
		/// Only the field part of the binding name is stored, and the tree is rebuilt only for the
		/// tree grid type.
		/// </summary>
		internal string _TreeDisplayMember       {set{ this.properties.displayMember    = new BindingMemberInfo(value).BindingField; if(this.properties.gridType==ElredorDataGridType.TreeType) this.RefreshTree();}}
		internal string _TreeKeyMember           {set{ this.properties.keyMember        = new BindingMemberInfo(value).BindingField; if(this.properties.gridType==ElredorDataGridType.TreeType) this.RefreshTree();}}
		internal string _TreeParentMember        {set{ this.properties.parentMember     = new BindingMemberInfo(value).BindingField; if(this.properties.gridType==ElredorDataGridType.TreeType) this.RefreshTree();}}

		internal void InitGridType(ElredorDataGridType gridType)
		{
			this.InitGridTypeEx(gridType);

			if (gridType == ElredorDataGridType.TreeType) this.RefreshTree();

			if (gridType == ElredorDataGridType.TreeStyleGroupType)
			{
				for (int i = 0; i < this.properties.columns.Count; i++)
				{
					// Reassigning each column's stored groupSummary through the GroupSummary
					// property makes its setter run again for the new grid type.
					this.properties.columns[i].GroupSummary = this.properties.columns[i].groupSummary;
				}
			}
			// Bitmaps are marked for redraw and the control is invalidated without its child
			// controls.
			this.redrawBitmaps = true;
			this.dataGrid.Invalidate(false);
		}

		internal void InitGridTypeEx(ElredorDataGridType gridType)
		{
			// Merge-cell grouping gets the grouped rows with init cleared. Other types detach
			// them.
			if (gridType == ElredorDataGridType.MergeCellGroupType)
			{
				this.groupedRows.init = false;
				this.rows.mergeCellGroup.GroupedRows = this.groupedRows;
				this.rows.mergeCellGroup.defaultColumns = this.properties.defaultColumns;
			}
			else
			{
				this.rows.mergeCellGroup.GroupedRows = null;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The timer is disabled before it is disposed so no further tick fires.
				if (this.rowUnmarkTimer != null)
				{
					this.rowUnmarkTimer.Enabled = false;
					this.rowUnmarkTimer.Dispose();
					this.rowUnmarkTimer = null;
				}

				#region DoDispose
				if (this.hScroll != null)
				{
					// Removing a new delegate works because delegates compare equal by target and
					// method.
					this.hScroll.MouseEnter -= new EventHandler(hScroll_MouseEnter);
					this.hScroll.ValueChanged -= new EventHandler(hScroll_ValueChanged);
					this.hScroll.MouseLeave -= new EventHandler(hScroll_MouseLeave);
					this.hScroll.Dispose();
					this.hScroll = null;
				}

				if (this.vScroll != null)
				{
					this.vScroll.ValueChanged -= new EventHandler(vScroll_ValueChanged);
					this.vScroll.Dispose();
					this.vScroll = null;
				}

                // A snapshot is iterated, so the loop is not affected if RemoveSelectedGrid
                // changes expandedDetails.
                ArrayList tempExpandedDetails = new ArrayList(expandedDetails);
                for (int i = 0; i < tempExpandedDetails.Count; i++)
                    this.RemoveSelectedGrid((ElredorDataGridRow)tempExpandedDetails[i]);

				if (this.properties != null)
					this.properties.Dispose();

                if (gDisplayingRowsBmp != null)
                    gDisplayingRowsBmp.Dispose();

				if (this.gDisplayingColsBmp != null)
					this.gDisplayingColsBmp.Dispose();
				
                if (this.dgColumn != null)
					this.dgColumn.Dispose();

				if (this.rc_column != null)
					this.rc_column.Dispose();

				if (this.dc_column != null)
					this.dc_column.Dispose();

				if (this.brush != null)
					this.brush.Dispose();

				if (this.pen != null)
					this.pen.Dispose();

				if (this.gHeaderBmp != null)
					this.gHeaderBmp.Dispose();

				if (this.displayingColsBmp != null)
					this.displayingColsBmp.Dispose();

				if (this.headerBmp != null)
					this.headerBmp.Dispose();

				if (this.displayingRowsBmp != null)
					this.displayingRowsBmp.Dispose();

				if (this.rowUnmarkTimer != null)
					this.rowUnmarkTimer.Dispose();

				if (this.contextMenuDetail != null)
					this.contextMenuDetail.Dispose();
				#endregion
			}
		}
	}
}
