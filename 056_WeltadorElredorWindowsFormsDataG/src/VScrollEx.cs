/*
 * Vertical scrollbar for the grid, measured in visible rows rather than pixels. It keeps its own
 * visible flag apart from the control's. Visible records the wanted state but shows the bar only
 * while the grid is visible, and Value accepts changes only while that flag is set.
 * SetMaximumValue walks rows and tree nodes from the bottom to find the highest top index that
 * still fills the client area. Visibility changes register the bar in the grid's assignScrolls
 * table and, when columns auto-fill, start a 400 ms timer that re-anchors and schedules a refresh.
 */
using System;
using System.Windows.Forms;
using Weltador.Elredor.Windows.Forms.DataGrid;
using Weltador.Elredor.Windows.Forms.CommonControls;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    internal class VScrollEx : VScrollBar
    {
        public event EventHandler ValueChanged;

        /// <summary>
        /// Created only on the first visibility change that needs it.
        /// </summary>
        private Timer timerAutoFill;
        /// <summary>
        /// Defers the move to bottom to a later timer tick. Repeated calls restart the timer, so
        /// only one move happens.
        /// </summary>
        private Timer timerMoveToBottom = new Timer();
        private ElredorDataGridComponent grid;
        internal bool isInternal;
        internal bool visible;

        public VScrollEx(ElredorDataGridComponent grid)
        {
            this.grid = grid;
            this.timerMoveToBottom.Interval = 1;
            this.timerMoveToBottom.Tick += new EventHandler(timerMoveToBottom_Tick);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.timerMoveToBottom != null)
                {
                    this.timerMoveToBottom.Dispose();
                    this.timerMoveToBottom = null;
                }
                if (this.timerAutoFill != null)
                {
                    this.timerAutoFill.Dispose();
                    this.timerAutoFill = null;
                }
                if (this.grid != null)
                {
                    this.grid = null;
                }
            }
            base.Dispose(disposing);
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            // Raised only while the bar is meant to be visible. isInternal stops a handler that
            // changes Value from raising the event again.
            if (!this.isInternal && this.visible)
            {
                this.isInternal = true;
                this.ValueChanged(this, null);
                this.isInternal = false;
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.grid != null)
            {
                // The table is keyed by this bar's hash code and holds it only while both the bar
                // and the grid are visible.
                if (this.visible && this.grid.IsVisible)
                    this.grid.properties.assignScrolls[this.GetHashCode()] = this.GetHashCode();
                else
                    this.grid.properties.assignScrolls.Remove(this.GetHashCode());
            }
            // Restarted on every visibility change, so a burst of changes leads to one
            // ResetAnchors 400 ms after the last change. The timer is not started during the
            // details width calculation or while the grid control is being disposed.
            if (this.timerAutoFill != null)
                this.timerAutoFill.Stop();
            if (this.grid != null && !this.grid.inDetailsWidthCalc && this.grid.properties.autoFillColumns && !this.grid.properties.ctrl.Disposing && this.grid.IsVisible)
            {
                if (this.timerAutoFill == null)
                {
                    this.timerAutoFill = new Timer();
                    this.timerAutoFill.Interval = 400;
                    this.timerAutoFill.Tick += new EventHandler(timerAutoFill_Tick);
                }
                this.timerAutoFill.Start();
            }
        }

        void timerAutoFill_Tick(object sender, EventArgs e)
        {
            // One-shot: the timer turns itself off before re-anchoring.
            this.timerAutoFill.Enabled = false;
            this.grid.ResetAnchors();
            this.grid.properties.ctrl._RefreshLater();
        }

        private void timerMoveToBottom_Tick(object sender, EventArgs e)
        {
            this.timerMoveToBottom.Stop();
            this.Value = this.BottomValue;
        }

        public void MoveToBottom()
        {
            this.timerMoveToBottom.Stop();
            this.timerMoveToBottom.Start();
        }

        public void SetMaximumValue()
        {
            this.isInternal = true;
            ElredorDataGridComponentProperties properties = this.grid.properties;
            ElredorDataGridRowCollection rows = this.grid.rows;
            Int32 iHScrollHeight = 0;
            if (this.grid != null && this.grid.hScroll.Visible)
                iHScrollHeight = this.grid.hScroll.Height;

            // Row area height: the grid height minus the scaled header, the horizontal bar when it
            // is shown, and the high-graphics header row.
            Int32 iMaximumClientSize = this.grid.bounds.Height - properties.ScaledHeaderHeight - iHScrollHeight
                - (properties.graphicMode == ElredorDataGridGraphicMode.HighGraphics ? properties.ctrl.highGraphicsHeaderBottomRowHeight : 0);
            // Rows without a row object are measured by their tree node height. Expanded rows add
            // their detail height.
            int iRowCount = rows.VisibleRowCount() - 1;
            int iClientHeight = 0;
            int iTopIndex = iRowCount;
            ElredorDataGridRow rowAct = null;
            ElredorDataGridNode nodeAct = null;

            //find backward iTopIndex
            for (int i = iRowCount; i > -1; i--)
            {
                rowAct = rows.GetRowAtVisibleIndex(i);
                if (rowAct == null)
                {
                    nodeAct = grid.GetTreeNode(i);
                    if (nodeAct != null)
                        iClientHeight += nodeAct.height;
                }
                else
                    iClientHeight += rowAct.height + (rowAct.detailExpanded ? rowAct.detailHeight : 0);
                // Example: ten rows 20 pixels high in a 70-pixel area. Rows 9, 8 and 7 sum to 60,
                // and row 6 makes 80. The loop stops with iTopIndex 7, the first of the rows that
                // fit.
                if (iClientHeight > iMaximumClientSize)
                {
                    iTopIndex++;
                    break;
                }
                else
                    iTopIndex--;
            }

            // The lowest top index allowed is 0.
            if (iTopIndex < 0)
                iTopIndex = 0;

            // Sums from iTopIndex to the end. If the area overflows before the last row, the top
            // index is pushed down by the number of rows left after the overflow.
            iClientHeight = 0;
            //find forward iTopIndex for last wholy displayed row
            for (int i = iTopIndex; i <= iRowCount; i++)
            {
                rowAct = rows.GetRowAtVisibleIndex(i);
                if (rowAct == null)
                {
                    nodeAct = grid.GetTreeNode(i);
                    if (nodeAct != null)
                        iClientHeight += nodeAct.height;
                }
                else
                    iClientHeight += rowAct.height + (rowAct.detailExpanded ? rowAct.detailHeight : 0);
                if (iClientHeight > iMaximumClientSize)
                {
                    if (i < iRowCount)
                        iTopIndex += iRowCount - i;
                    break;
                }
            }

            this.LargeChange = 1;
            if (iRowCount != 0)
            {
                if (rows.topVisibleRowsCount < 1 && rows.visibleRows.Count > 0)
                    this.grid.CalcTopVisibleRowsHeight();

                // The thumb spans the rows that fit at the top; the grid computes that count if it
                // is still 0 while rows exist.
                int iLargeChange = rows.topVisibleRowsCount;

                if (iLargeChange > 0)
                {
                    this.Maximum = iTopIndex + iLargeChange - 1;
                    this.LargeChange = iLargeChange;
                }
                else
                    if (this.LargeChange >= iTopIndex)
                        this.LargeChange = 1;
            }
            this.isInternal = false;
            // Maximum = top + LargeChange - 1 makes BottomValue equal iTopIndex. Example: top 7
            // and LargeChange 3 give Maximum 9 and BottomValue 7. With no rows, both the top and
            // Maximum end at 0.
            this.Maximum = iTopIndex + this.LargeChange - 1;
        }

        /// <summary>
        /// Ignored while the bar is meant to be hidden or when the value is outside 0 to
        /// BottomValue.
        /// </summary>
        public new int Value
        {
            get { return base.Value; }
            set
            {
                if (this.visible && value >= this.Minimum && value <= this.BottomValue)
                    base.Value = value;
            }
        }

        public int BottomValue
        {
            get { return this.Maximum - this.LargeChange + 1; }
        }

        /// <summary>
        /// Keeps the wanted state in visible, but the control is shown only while the grid is
        /// visible too.
        /// </summary>
        public new bool Visible
        {
            get { return visible; }
            set 
            {
                this.visible = value;
                if (value && this.grid.IsVisible) 
                    base.Visible = value;
                else
                    base.Visible = false;
            }
        }

        /// <summary>
        /// Writes base.Value directly, skipping the visibility and BottomValue checks. The base
        /// scrollbar still rejects values outside Minimum to Maximum.
        /// </summary>
        public int _Value
        {
            get { return base.Value; }
            set { base.Value = value; }
        }

    }
}
