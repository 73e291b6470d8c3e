/*
 * Horizontal scrollbar for the grid that scrolls either by pixels or, when the grid's
 * moveByColumns is set, by whole columns. SetMaximumValue sizes the range from the total column
 * width minus the room taken by row headers, the vertical bar, the tree area and the high-graphics
 * header. It also stores the grid reference that HideEditors and the timer use, so it has to run
 * before the first visible value change. On a value change while visible, the editors are hidden,
 * _MoveScroll snaps the position to column edges and raises this class's ValueChanged, and a 100
 * ms timer restarts so editors are reset only once scrolling pauses. isInternal marks changes made
 * by the control itself so that _MoveScroll skips them.
 */
using System;
using System.Windows.Forms;
using Weltador.Elredor.Windows.Forms.DataGrid;
using System.Drawing;
using Weltador.Elredor.Windows.Forms.CommonControls;
using System.Diagnostics.CodeAnalysis;
using Weltador.Elredor.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    class HScrollEx : HScrollBar
    {
        /// <summary>
        /// Hides the inherited event; it is raised only from _MoveScroll, with null arguments.
        /// </summary>
        public event EventHandler ValueChanged;
        /// <summary>
        /// Only its Width is read here, as the area before SetMaximumValue deducts headers and the
        /// other bar.
        /// </summary>
        public Rectangle clientRect = Rectangle.Empty;
        /// <summary>
        /// Hit areas of the two 16-pixel arrow buttons, rebuilt on every resize.
        /// </summary>
        private Rectangle rectRight = Rectangle.Empty;
        private Rectangle rectLeft = Rectangle.Empty;
        public DefaultColumnCollection fileds;
        /// <summary>
        /// leftCol is the column at the left edge, and iTotalWidth is the pixel offset of that
        /// column's left edge.
        /// </summary>
        public int leftCol;
        public bool isInternal;
        private Int32 iTotalWidth = 0;
        /// <summary>
        /// Tell _MoveScroll whether the current step came from the left or the right arrow.
        /// </summary>
        bool onLeftButton = false;
        bool onRightButton = false;
        private Timer timer = new Timer();
        private ElredorDataGrid dataGrid;

        public HScrollEx() : base() 
        { 
            this.Minimum = 0;
            this.timer.Tick += new EventHandler(timer_Tick);
            this.timer.Interval = 100;
        } 

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.timer != null)
                {
                    this.timer.Dispose();
                    this.timer = null;
                }
                this.dataGrid = null;
                this.fileds = null;
            }
            if (!this.InvokeRequired)
                base.Dispose(disposing);
        }


        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.onLeftButton = false;
            this.onRightButton = false;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.rectRight = new Rectangle(this.Width - 16, 0, 16, this.Height);
            this.rectLeft = new Rectangle(0, 0, 16, this.Height); 
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            if (this.Visible)
            {
                this.HideEditors();
                // Passing true makes _MoveScroll read the mouse position to decide whether an
                // arrow was clicked.
                this._MoveScroll(true);
                // Restarting on every change means the editors are reset only once 100 ms pass
                // without a new change.
                timer.Stop();
                timer.Start();
            }
        }

        void timer_Tick(object sender, EventArgs e)
        {
            // One-shot: the timer turns itself off before resetting the editors.
            this.timer.Enabled = false;
            this.dataGrid.ResetEditors();
        }

        private void HideEditors()
        {
            for (Int32 i = 0; i < dataGrid.visibleEditors.Count; i++)
                ((ElredorDataGridEditor)dataGrid.visibleEditors[i]).Visible = false;
        }

        /// <summary>
        /// Out-of-range values are ignored instead of throwing. Example: Maximum 500 and
        /// LargeChange 200 give BottomValue 301, so setting 350 does nothing. A step below 0 in
        /// MoveScroll is also dropped.
        /// </summary>
        public new int Value
        {
            get { return base.Value; }
            set
            {
                if (value >= this.Minimum && value <= BottomValue)
                    base.Value = value;
            }
        }

        /// <summary>
        /// Highest value the user can reach, following the scrollbar rule of Maximum - LargeChange
        /// + 1.
        /// </summary>
        public int BottomValue
        {
            get { return this.Maximum - this.LargeChange + 1; }
        }

        public void MoveToBottom()
        {
            this.Value = this.BottomValue;
        }


        public void Reset()
        {
            // isInternal keeps the value changes caused by the grid reset from reaching
            // _MoveScroll.
            this.isInternal = true;
            this.fileds.columns.properties.grid.ResetGridScrolls(true, true);
            this.isInternal = false;
        }

        /// <summary>
        /// Steps the value by one unit without snapping, then simulates an arrow press so
        /// _MoveScroll snaps to the next column edge. Example: columns 100, 50 and 80 wide, with
        /// leftCol 2 and value 150. Going right gives 151, which is past 150, so leftCol becomes 3
        /// and the value becomes 230, provided that is within BottomValue. Going left gives 149;
        /// leftCol becomes 1 and the value becomes 100.
        /// </summary>
        public void MoveScroll(bool isLeft)
        {
            this.isInternal = true;
            if (isLeft)
                this.Value -= 1;
            else
                this.Value += 1;
            this.isInternal = false; 
            this.onLeftButton = isLeft;
            this.onRightButton = !isLeft;
            this._MoveScroll(false);
            this.onLeftButton = false;
            this.onRightButton = false;
        }

        public void FindWidthAndSetMaximum()
        {
            // Totals are recalculated first so that the range reflects the current column widths.
            fileds.RecalcTotalWidth();
            this.SetMaximumValue();
        }

        public void SetMaximumValue() 
        {
            ElredorDataGridComponentProperties properties = this.fileds.columns.properties;
            this.dataGrid = properties.ctrl;
            int totalWidth = this.fileds.totalWidth;
            int iVWidth = 0;
            if ((properties.grid != null) && properties.grid.vScroll.Visible)
                iVWidth = properties.grid.vScroll.Width;

            // Visible width for columns. It subtracts the row header plus 1 pixel, the vertical
            // bar, the tree area and the high-graphics header height, each only when that part
            // applies.
            int clientWidth = this.clientRect.Width - ((this.dataGrid != null && this.dataGrid.rowHeaders ? properties.rowHeaderWidth + 1 : 0)
                + iVWidth + (properties.gridType == ElredorDataGridType.TreeType ? properties.treeWidth : 0)
                + (this.dataGrid != null && properties.graphicMode == ElredorDataGridGraphicMode.HighGraphics ? this.dataGrid.highGraphicsHeaderBottomRowHeight : 0));


            bool moveByColumns = this.dataGrid != null && this.dataGrid.moveByColumns;
            // Column mode counts how many columns have to be dropped from the left before the rest
            // fits. Example: three 100-pixel columns in a 150-pixel area give i = 3, so Maximum is
            // 3. When everything fits, Maximum is 1, and with no columns it is 0.
            if (moveByColumns)
            {
                int i = 0;
                int fieldsCount = fileds.Count;
                if (fieldsCount > 0)
                {
                    ElredorDataGridColumn col = fileds[i];
                    while (totalWidth > clientWidth)
                    {
                        if (col != null)
                        {
                            totalWidth -= col.width;
                        }
                        i++;
                        if (i < fieldsCount)
                            col = fileds[i];
                    }
                    i++;
                }
                this.Maximum = i;
                this.LargeChange = 1;
            }
            else if (clientWidth > 0 && totalWidth > 0)
            {
                // Pixel mode: the thumb spans the visible width. Example: total 500 and client 200
                // give BottomValue 301.
                this.LargeChange = clientWidth;
                this.Maximum = totalWidth;
            }
            else
            {
                // When neither mode applies, the range collapses to 1 only when the thumb already
                // covers it.
                if (this.LargeChange >= this.Maximum)
                {
                    this.Maximum = 1;
                    this.LargeChange = 1;
                }
            }
        }

        /// <summary>
        /// Does nothing while isInternal is set. In column mode it only raises ValueChanged. In
        /// pixel mode it either records the column under a dragged or clicked position without
        /// moving it, or it snaps the position to a column edge after an arrow step.
        /// </summary>
        private void _MoveScroll(bool reTestSide)
        {
            if (!this.isInternal)
            {
                ElredorDataGridComponentProperties properties = this.fileds.columns.properties;
                ElredorDataGrid ctrl = properties.ctrl;
                int iWidth = 0;
                int iPrevColumnWidth = 0;
                int _value = this.Value;
                bool refreshEditors = false;
                bool moveByColumns = ctrl != null && ctrl.moveByColumns;
                if (moveByColumns)
                {
                    refreshEditors = true;
                }
                else
                {
                    Point p = this.PointToClient(MousePosition);
                    if (reTestSide)
                        this.FindButton(p.X, p.Y);

                    // Stops the value changes made below from re-entering this method through
                    // OnValueChanged.
                    this.isInternal = true;
                    if (!this.onLeftButton && !this.onRightButton)
                    {
                        // Not an arrow step: finds the column that contains Value. Example: widths
                        // 100, 50 and 80 with Value 120 give leftCol 1 and iTotalWidth 100.
                        this.iTotalWidth = 0;
                        for (int i = 0; i < this.fileds.Count; i++)
                        {
                            iWidth = iPrevColumnWidth + this.fileds[i].width;
                            if (this.Value >= iPrevColumnWidth && this.Value < iWidth)
                            {
                                this.leftCol = i;
                                this.iTotalWidth = iPrevColumnWidth;
                                break;
                            }
                            iPrevColumnWidth = iWidth;
                        }
                        refreshEditors = true;
                    }
                    else
                        if (this.onLeftButton)
                        {
                            // Left arrow: if the position is past the current column's left edge,
                            // it snaps back to that edge; otherwise it moves to the previous
                            // column's edge.
                            if (this.iTotalWidth < this.Value)
                                this.Value = this.iTotalWidth;
                            else
                            {
                                if (this.leftCol > 0)
                                {
                                    this.leftCol -= 1;
                                    this.iTotalWidth -= this.fileds[this.leftCol].width;
                                    this.Value = this.iTotalWidth;
                                }
                                else
                                    this.leftCol = 0;
                            }
                        }
                        else
                            if (this.onRightButton)
                            {
                                // Right arrow: if the position is past the current edge, it jumps
                                // to the next column's edge, or to BottomValue when that edge
                                // would pass it. Otherwise leftCol goes back to 0.
                                if (this.iTotalWidth < this.Value)
                                {
                                    int iWidthAct = this.fileds[this.leftCol].width;
                                    if (this.iTotalWidth + iWidthAct <= this.BottomValue)
                                    {
                                        this.leftCol += 1;
                                        this.iTotalWidth += iWidthAct;
                                        this.Value = this.iTotalWidth;
                                    }
                                    else
                                        this.Value = this.BottomValue;
                                }
                                else
                                    this.leftCol = 0;
                            }
                }
                if (base.Value < 0)
                    base.Value = 0;
                // Raised when the position moved, and always in column mode or after a non-arrow
                // change.
                if (this.ValueChanged != null && (_value != this.Value || refreshEditors))
                    this.ValueChanged(this, null);
                this.isInternal = false;
            }
        }

        private void FindButton(int x, int y)
        {
            // Both flags are recomputed from the hit areas, so a position outside both arrows
            // clears them.
            this.onLeftButton = this.rectLeft.Contains(x, y);
            this.onRightButton = this.rectRight.Contains(x, y);
        }

    }
}
