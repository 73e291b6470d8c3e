/*
 * Exposes the grid's designer-visible display, color, layout and behavior settings, and routes
 * window, focus, paint, mouse and resize events to the right inner grid. Most property setters
 * write a field or a value on the master grid's properties, then invalidate or refresh so the
 * change is drawn. Mouse events are converted into coordinates local to the inner grid. In the
 * tree master-detail styles, the grid under the pointer becomes the current grid on each move.
 * Tooltips, the designer host, the filter drop-down and the row position form are created on first
 * use and kept. Refreshing is either immediate, resetting the cached row and column bitmaps, or
 * deferred through a restartable timer.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Collections.Generic;


#pragma warning disable 0109

using Weltador.Elredor.Core;
using Weltador.Elredor.Data;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Windows.Forms.Interfaces;

using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    public partial class ElredorDataGrid : ElredorLocalizedUserControl, ISupportInitialize, IElredorDataSourceAccessor, IElredorThemeable, IElredorWhatsThisContainerControl, ICustomTypeDescriptor, IElredorUISecurity, IElredorListCommand, IElredorFrameworkControlContainer
    {
        #region Properties

        #region Public

        #region Behavior

        ///	<summary> 
        ///	Indicates whether the data grid will display a vertical scroll bar
        /// for rows beyond the bottom edge of the data grid.
        ///	</summary>
        [Category("Behavior"), DefaultValue(true)]
        [Description("Indicates whether the data grid will display a vertical scroll bar for rows beyond the bottom edge of the data grid.")]
        public bool VerticalScrollBar
        {
            get { return masterGrid.showVScroll; }
            // The bar is hidden at once instead of being shown. showVScroll keeps the requested
            // state, and bBothScrollReset marks both scroll bars for resetting.
            set
            {
                masterGrid.showVScroll = value;
                masterGrid.vScroll.Visible = false;
                masterGrid.bBothScrollReset = true;
            }//set
        }

        ///	<summary> 
        ///	Indicates whether mass updating is enabled or not.  
        /// </summary>
        [Category("Behavior"), DefaultValue(false)]
        [Description("Indicates whether mass updating is enabled or not.")]
        public bool MassUpdating
        {
            get { return massUpdating; }
            set
            {
                // Turning mass updating on only holds when the master grid allows editing. For
                // example, setting true while allowEdit is false leaves it false. With no master
                // grid the value is kept as given, and false always holds.
                massUpdating = value;
                if (massUpdating && this.masterGrid != null)
                    massUpdating = this.masterGrid.properties.allowEdit;
            }
        }
		
		/// <summary>
        /// Indicates whether the column headers are visible.
        /// </summary>
        [Category("Display"), DefaultValue(true)]
        [Description("Indicates whether the column headers are visible.")]
        public bool ColumnHeadersVisible
        {
            get { return columnHeaders; }
            set
            {
                // Hiding sets the header height to zero; showing does not restore a height here.
                // Both cases flag the column header and column caption header heights to be set
                // again, then reposition the vertical scroll bar and redraw.
                if (!value)
                    masterGrid.properties.headerHeight = 0;
				columnHeaders = value;
				masterGrid.setColumnHeaderHeight = true;
				masterGrid.setColumnCaptionHeaderHeight = true;
                masterGrid.SetVScrollPos();
				_Refresh();
            }
        }

        ///	<summary> 
        ///	Indicates whether the context menu is visible.  
        /// </summary>
        [Category("Display"), DefaultValue(true)]
        [Description("Indicates whether the context menu is visible.")]
        public bool GridContextMenuVisible
        {
            get { return contextMenuVisible; }
            set
            {
                contextMenuVisible = value;
                // The flag is stored first so that the merge sees the new visibility.
                MergeExternalContextMenu();
            }
        }

        /// <summary>
        /// Indicates whether the resizing rows.
        /// </summary>
        [Category("Display"), DefaultValue(false)]
        [Description("Indicates whether the resizing rows.")]
        public bool RowResizingEnable
        {
            get { return rowResizing; }
            set
            {
                rowResizing = value;
            }
        }

        ///	<summary> 
        ///	Indicates whether the row headers are visible.  
        /// </summary>
        [Category("Display"), Browsable(true), DefaultValue(true)]
        [Description("Indicates whether the row headers are visible.")]
        public bool RowHeadersVisible
        {
            get { return rowHeaders; }
            set
            {
                if (!value)
                {
                    // The current width is saved only on a real change from visible to hidden. A
                    // second hide would otherwise overwrite the saved width with the collapsed
                    // one. For example, width 20, hide gives saved 20; hide again keeps saved 20;
                    // show restores 20.
                    if (value != rowHeaders)
                        rowHeaderWidthR = masterGrid.properties.rowHeaderWidth;
                }

				rowHeaders = value;
				// A hidden header is not zero-wide; it takes highGraphicsRightPos. The horizontal
				// scroll position is then recomputed because the data area's left edge moved.
				masterGrid.properties.rowHeaderWidth = value ? rowHeaderWidthR : masterGrid.properties.highGraphicsRightPos;
                masterGrid.SetHScrollPos();
                _Refresh();
            }
        }

        ///	<summary> 
        ///	Indicates whether the row header separators are available.
        /// </summary>
        [Category("Display"), Browsable(true), DefaultValue(true)]
        [Description("Indicates whether the row header separators are available.")]
        public bool RowHeaderSeparatorsVisible
        {
            get { return rowHeaderSeparators; }
            set { rowHeaderSeparators = value; }
        }

        /// <summary>
        /// Indicates whether the grid can be searched.
        /// </summary>
        [Category("Behavior"), DefaultValue(true)]
        [Description("Indicates whether the grid can be searched.")]
        public bool FindEnabled
        {
            get { return findDialogEnabled; }
            set { findDialogEnabled = value; }
        }

        ///	<summary> 
        ///	Gets or sets a value indicating whether the grid can be edit using single or double click.  
        /// </summary>
        [Category("Behavior"), DefaultValue(true)]
        [Description("Gets or sets a value indicating whether the grid can be edit using single or double click.")]
        public bool SingleClickEdit
        {
            get { return singleClickEdit; }
            set { singleClickEdit = value; }
        }

        #endregion

        #region Tree

        /// <summary>
        /// Gets or sets a editor type of tree.
        /// </summary>
        [Category("Tree"), Browsable(true), DefaultValue(ElredorDataGridEditorType.TextBox)]
        [Description("Gets or sets a editor type of tree.")]
        public ElredorDataGridEditorType TreeEditorType
        {
            // The editor type lives on the tree editor itself, so there is no separate field to
            // keep in sync.
            get { return this.treeEditor.EditorType; }
            set { this.treeEditor.EditorType = value; }
        }

        #endregion

        #region Images

        ///	<summary> 
        ///	Gets or sets a image list for the grid.  
        /// </summary>
        [Category("Images"), DefaultValue(null)]
        [Description("Gets or sets a image list for the grid.")]
        public ImageList ImageList
        {
            get { return imageList; }
            set
            {
                imageList = value;
                // The Image array is rebuilt only when the new list has images. A null or empty
                // list leaves imagelist as it was.
                if (imageList != null && imageList.Images.Count > 0)
                {
                    imagelist = new Image[imageList.Images.Count];
                    for (int i = 0; i < imageList.Images.Count; i++)
                        imagelist[i] = imageList.Images[i];
                }
            }
        }

        ///	<summary> 
        ///	Gets or sets a image of the current row header mark.  
        /// </summary>
        [Category("Images"), DefaultValue(null)]
        [Description("Gets or sets a image of the current row header mark.")]
        public Image CurrentRowImage
        {
            get { return currentRowImage; }
            set { currentRowImage = value; }
        }

        #endregion

        #region Colors

        ///	<summary> 
        ///	Indicates the border color of the grid.
        /// </summary>
        [Category("Colors"), DefaultValue(typeof(ColorEx), "BorderColor")]
        [Description("Indicates the border color of the grid.")]
        [Themeable]
        public Color BorderColor
        {
            get { return borderColor; }
            set
            {
                // Invalidate(false) repaints this control only, not its child controls such as
                // open editors.
                borderColor = value;
                new HLSColor(value);
                this.Invalidate(false);
            }
        }

        [Category("Colors"), DefaultValue(typeof(ColorEx), "SelectionBackColor")]
        [Description("Indicates the background color of the any selected cells or rows.")]
        [Themeable]
        public Color SelectionBackColor
        {
            get { return selectedColor; }
            set
            {
                selectedColor = value;
                new HLSColor(value);
                this.Invalidate(false);
            }
        }

        [Category("Colors"), DefaultValue(typeof(ColorEx), "RowHeaderMarkerColor")]
		[Description("Indicates the Row Header Marker Color color of the datagrid")]
		[Themeable]
        public Color RowHeaderMarkerColor
        {
            // Stored on the master grid's properties rather than in a field of this control.
            get { return this.masterGrid.properties.RowHeaderMarkerColor; }
            set
            {
                this.masterGrid.properties.RowHeaderMarkerColor = value;
                this.Invalidate(false);
            }
        }

		[Category("Colors"), DefaultValue(typeof(ColorEx), "GridForeColor")]
		[Description("Indicates the fore color of the any selected cells or rows.")]
		[Themeable]
        public Color SelectionForeColor
        {
            get { return selectedForeColor; }
            set
            {
                selectedForeColor = value;
                new HLSColor(value);
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// Gets or sets a fore color of the node.
        /// </summary>
        [Category("Colors"), Browsable(true), DefaultValue(typeof(ColorEx), "NodeForeColor")]
        [Description("Gets or sets a fore color of the node.")]
		[Themeable]
        public Color NodeForeColor
        {
            get { return nodeForeColor; }
            set { nodeForeColor = value; }
        }

        /// <summary>
        /// Gets or sets a summery color of the group node.
        /// </summary>
        [Category("Colors"), Browsable(true), DefaultValue(typeof(ColorEx), "GroupSummeryForeColor")]
        [Description("Gets or sets a summery color of the group node.")]
		[Themeable]
        public Color GroupSummeryForeColor
        {
            get { return groupSummeryForeColor; }
            set { groupSummeryForeColor = value; }
        }

        /// <summary>
        /// Gets or sets a border color of the selected cells.
        /// </summary>
        [Category("Colors"), DefaultValue(typeof(ColorEx), "GridSelectedBorderColor")]
        [Description("Gets or sets a border color of the selected cells.")]
        public Color GridSelectedBorderColor
        {
            get { return selectedBorderColor; }
            set { selectedBorderColor = value; }
        }
		
		/// <summary>
		/// Indicates the background color of the top caption.
		/// </summary>
        [Category("Colors"), DefaultValue(typeof(ColorEx), "CaptionBackColor"), RefreshProperties(RefreshProperties.All)]
		[Description("Indicates the background color of the top caption.")]
		[Themeable]
        public Color CaptionBackColor
        {
            get { return captionBackColor; }
            set
            {
                captionBackColor = value;
                // The caption border colors are derived from the back color by shifting its
                // luminosity. For example, luminosity 120 gives a light border at 180 and a dark
                // border at 85.
                HLSColor hlsColor = new HLSColor(value);
                captionBorderColorLight = hlsColor.ColorFromHLS(hlsColor.luminosity + 60);
                captionBorderColorDark = hlsColor.ColorFromHLS(hlsColor.luminosity - 35);
                this.Invalidate(false);
            }
        }

		/// <summary>
		/// Indicates the color of the text that appears in the top caption.
		/// </summary>
        [Category("Colors"), DefaultValue(typeof(ColorEx), "CaptionForeColor"), RefreshProperties(RefreshProperties.All)]
		[Description("Indicates the color of the text that appears in the top caption.")]
		[Themeable]
        public Color CaptionForeColor
        {
            get { return captionForeColor; }
            set
            {
                captionForeColor = value;
                this.Invalidate(false);
            }
        }

        #endregion

        #region Layout

        /// <summary>
        /// Indicates the top and bottom margins of the column header seperators.
        /// </summary>
        [Category("Layout"), DefaultValue((short)2)]
        [Description("Indicates the top and bottom margins of the column header seperators.")]
        public short ColumnHeaderSeparatorMargin
        {
            get { return headerVLineMargin; }
            set
            {
                headerVLineMargin = value;
                this.Invalidate(false);
            }
        }

        ///	<summary> 
        ///	Indicates the left and right margins of the row header seperators.
        /// </summary>
        [Category("Layout"), DefaultValue((short)0)]
        [Description("Indicates the left and right margins of the row header seperators.")]
        public short RowHeaderSeparatorMargin
        {
            get { return rowHeaderHLineMargin; }
            set
            {
                rowHeaderHLineMargin = value;
                this.Invalidate(false);
            }
        }

        #endregion

        #region Display

        ///	<summary> 
        ///	Indicates the list of the themeable properties.
        /// </summary>
        [Category("Display"), DefaultValue(typeof(GridConstant), "AllThemeableProperties")]
        [Editor("Weltador.Elredor.Windows.Forms.DataGrid.Design.ThemeableItems, Weltador.Elredor.Windows.Forms.DataGrid.Design", typeof(UITypeEditor))]
        [Description("Indicates the list of the themeable properties.")]
        public string ThemeableProperties
        {
            get { return themeableProperties; }
            set { themeableProperties = value; }
        }

        #endregion
        #endregion

        #region OverRide

        /// <summary>
        /// Hidden from the designer and from code completion, and read-only here; it only passes
        /// through the base value.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public new DockPaddingEdges DockPadding
        {
            get { return base.DockPadding; }
        }

        #endregion

        #region Private

        #region Properties

        ///	<summary> 
        ///	Gets or sets the parameter indicating whether the grid values can be searched and replaced or not.
        /// </summary>
        [Category("Behavior"), DefaultValue(true)]
        [Description("Gets or sets the parameter indicating whether the grid values can be searched and replaced or not.")]
        public bool ReplaceDialogEnabled
        {
            get { return replaceDialogEnabled; }
            set
            {
                replaceDialogEnabled = value;
            }
        }

        /// <summary>
        /// Read-only access to the selection colors for code inside the assembly.
        /// </summary>
        internal Color _SelectedColor
        {
            get { return selectedColor; }
        }

        internal Color _SelectedForeColor
        {
            get { return selectedForeColor; }
        }

        #endregion

        #region Layout

        /// <summary>
        /// Indicates the width of the row headers.
        /// </summary>
        [Category("Layout"), DefaultValue(20)]
        [Description("Indicates the width of the row headers.")]
        internal int RowHeaderWidth
        {
            get { return masterGrid.properties.rowHeaderWidth; }
            set
            {
                // The width goes through the properties' RowHeaderWidth setter. It is also saved
                // in rowHeaderWidthR so that RowHeadersVisible restores this width after hiding.
                // Invalidate(true) repaints child controls too.
                masterGrid.properties.RowHeaderWidth = value;
                rowHeaderWidthR = value;
                this.Invalidate(true);
            }
        }

        #endregion
        #endregion

        #region Internal

        internal ElredorToolTip ToolTip
        {
            get
            {
                // Created once on first access; later changes to Font or toolTipStyle are not
                // applied to an existing tooltip. BeginInit and EndInit bracket the whole
                // configuration.
                if (toolTip == null)
                {
                    toolTip = new ElredorToolTip(this.FindForm(), components);
                    toolTip.BeginInit();
                    toolTip.Font = this.Font;
                    toolTip.Selectable = toolTipStyle.Selectable;
                    toolTip.DropDownSize = toolTipStyle.DropDownSize;
                    // A drop-down style forces Selectable to true, whatever
                    // toolTipStyle.Selectable says. Otherwise a selectable tooltip gets multiline
                    // text, and a plain one the default style.
                    if (toolTipStyle.UseDropDown)
                    {
                        toolTip.Selectable = true;
                        toolTip.TextStyle = ToolTipTextStyle.DropDown;
                    }
                    else if (toolTipStyle.Selectable)
                        toolTip.TextStyle = ToolTipTextStyle.MultilineText;
                    else
                        toolTip.TextStyle = ToolTipTextStyle.Default;

                    Rectangle rect = Screen.PrimaryScreen.WorkingArea;
                    // Limits the tooltip to half the primary screen's working area. For example, a
                    // 1920x1040 area gives at most 960x520.
                    toolTip.MaximumSize = new Size(rect.Width / 2, rect.Height / 2);
                    toolTip.EndInit();
                }
                return toolTip;
            }
        }

        internal ElredorToolTip ToolTipStandard
        {
            get
            {
                if (toolTipStandard == null)
                {
                    // Same lazy creation as ToolTip, but with only the size limit and no style
                    // settings.
                    toolTipStandard = new ElredorToolTip(this.FindForm(), components);
                    toolTipStandard.BeginInit();

                    Rectangle rect = Screen.PrimaryScreen.WorkingArea;
                    toolTipStandard.MaximumSize = new Size(rect.Width / 2, rect.Height / 2);
                    toolTipStandard.EndInit();
                }
                return toolTipStandard;
            }
        }

        internal bool GridDesignMode
        {
            get { return this.DesignMode; }
        }

        internal BindingContext GridBindingContext
        {
            get
            {
                // Uses the parent's binding context rather than this control's own, and gives null
                // while the grid has no parent.
                if (this.Parent == null)
                    return null;

                return this.Parent.BindingContext;
            }
        }

        internal IDesignerHost GridIDesignerHost
        {
            get
            {
                // The service is cached once found. While GetService returns null, each access
                // asks again.
                if (designerHost == null)
                {
                    designerHost = (IDesignerHost)this.GetService(typeof(IDesignerHost));
                }
                return designerHost;
            }
        }

        internal IToolboxService GridIToolboxService
        {
            // Not cached, unlike the designer host; each access queries the service.
            get { return (IToolboxService)this.GetService(typeof(IToolboxService)); }
        }

        internal IComponentChangeService GridIComponentChangeService
        {
            get { return (IComponentChangeService)this.GetService(typeof(IComponentChangeService)); }
        }

        internal bool IsExpandableDetails
        {
            // True only for the two tree styles. Paint, mouse move and the columns caption height
            // depend on it.
            get { return masterDetailStyle == ElredorDataGridMasterDetailStyle.TreeWithVerticalBar || masterDetailStyle == ElredorDataGridMasterDetailStyle.TreeWithHorizontalBar; }
        }

        [Category("Images")]
        internal Image SortAscendingImage
        {
            get { return sortAscendingImage; }
            set { sortAscendingImage = value; }
        }

        [Category("Images")]
        internal Image SortDescendingImage
        {
            get { return sortDescendingImage; }
            set { sortDescendingImage = value; }
        }

        [Category("Layout"), DefaultValue(27)]
        [Description("Gets or sets a height of column header.")]
        internal short HeaderHeight
        {
            get { return masterGrid.properties.headerHeight; }
            set { masterGrid.properties.HeaderHeight = value; }
        }

        /// <summary>
        /// Gets or sets a height of columns caption(Double column headers).
        /// </summary>
        [Category("Layout"), DefaultValue(27)]
        [Description("Gets or sets a height of columns caption(Double column headers).")]
        internal int ColumnsCaptionHeight
        {
            get { return masterGrid.properties.ColumnsCaptionHeight; }
            set
            {
                // showColumnsCaption is recomputed from whether any column captions exist before
                // the height is set. Setting a height with no captions turns the caption row off.
                masterGrid.properties.showColumnsCaption = masterGrid.properties.columnsCaptions.ColumnCount() > 0;
                masterGrid.properties.ColumnsCaptionHeight = value;
            }
        }

        [Category("Layout"), DefaultValue(3)]
        [Description("Gets or sets a top margin of text in the column header (margin of column caption).")]
        internal short HeaderTextTopMargin
        {
            get { return masterGrid.properties.headerTextTopMargin; }
            set { masterGrid.properties.HeaderTextTopMargin = value; }
        }
        /// <summary>
        /// Gets or sets a height of grid caption.
        /// </summary>
        [Category("Layout"), DefaultValue(30)]
        [Description("Gets or sets a height of grid caption.")]
        internal int CaptionHeight
        {
            get { return captionHeight; }
            set
            {
                captionHeight = value;
                // The caption takes space above the grid, so the grid's client height must be
                // recomputed.
                masterGrid.SetClientHeight();
            }
        }

        #endregion

        #endregion

        #region Public Methods

        #region Protected

        protected override void WndProc(ref Message m)
        {
            int msg = m.Msg;

            if (msg == WM_CONTEXTMENU)
            {
                // An LParam of -1 means the menu was asked for from the keyboard rather than by a
                // mouse click, and such requests are dropped. Mouse requests reach the base only
                // when OnContextMenuLoad agrees, and OnContextMenuUnload runs after the base has
                // handled the message.
                if (m.LParam.ToInt32() != -1 && OnContextMenuLoad())
                {
                    base.WndProc(ref m);
                    OnContextMenuUnload();
                }
                // Declined context-menu messages return without base processing, so no default
                // menu appears.
                return;
            }
            else
                base.WndProc(ref m);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            // Repaints so that drawing which depends on focus is updated.
            base.OnGotFocus(e);
            this.Invalidate();
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);

            // A one-shot request to reopen the editor when the control is entered. The editor
            // opens only if an edit cell is recorded, with both indices zero or more, and the flag
            // is cleared either way.
            if (currentGrid.editorShowInControlEnter)
            {
                if (colOnEdit > -1 && rowOnEdit > -1)
                    SetEditor(false, true, colOnEdit, rowOnEdit, true);
                currentGrid.editorShowInControlEnter = false;
            }
            this.Invalidate();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            this.Invalidate();
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);

            // Keeps dataSourceAccessorControls limited to controls that are still children of the
            // grid.
            if (dataSourceAccessorControls.Contains(e.Control))
                dataSourceAccessorControls.Remove(e.Control);
        }

        protected override CreateParams CreateParams
        {
            get
            {
               CreateParams createParams = base.CreateParams;
               // The assignment replaces, rather than combines with, any extended styles set by
               // the base class.
               createParams.ExStyle = 1024;
               return createParams;		   
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Refreshes the cached designer host and marks the next paint as a first paint.
            this.designerHost = GridIDesignerHost;
            this.currentGrid.paintFirstTime = true;
        }

        #endregion

        #region Refresh methods
        public override void Refresh()
        {
            // refreshing after fetch more rows but after repaint grid
            if (!masterGrid.rows.endUpdate)
            {
                // When the row collection is still in an update, EndUpdate is called first. If
                // rows.refresh is then set, the method stops without the bitmap reset and repaint
                // of _Refresh.
                masterGrid.EndUpdate();
                if (masterGrid.rows.refresh)
                    return;
            }

            _Refresh();
        }

        internal void _Refresh()
        {
            // No refresh happens while a detail is being selected.
            if (this.onSelectDetail)
                return;

            // A pending deferred refresh is cancelled because this call supersedes it.
            if (this.timerRefresh != null)
                this.timerRefresh.Stop();
            // Missing bitmaps are created, both are cleared to black, and redrawBitmaps tells
            // painting to rebuild them. base.Refresh then invalidates and repaints synchronously.
            if (currentGrid.gDisplayingRowsBmp == null || currentGrid.gDisplayingColsBmp == null)
                currentGrid.InitBitmaps();
            if (currentGrid.gDisplayingRowsBmp != null)
                currentGrid.gDisplayingRowsBmp.Clear(System.Drawing.Color.Black);
            if (currentGrid.gDisplayingColsBmp != null)
                this.currentGrid.gDisplayingColsBmp.Clear(System.Drawing.Color.Black);
            this.currentGrid.redrawBitmaps = true;
            base.Refresh();
        }

        internal void _RefreshLater()
        {
            // Debounced refresh. The timer is created once with an 800 ms interval, and each call
            // restarts the countdown. For example, calls at 0, 500 and 1000 ms give a single
            // refresh near 1800 ms.
            if (this.timerRefresh == null)
            {
                this.timerRefresh = new System.Windows.Forms.Timer();
                this.timerRefresh.Interval = 800;
                this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            }
            this.timerRefresh.Stop();
            this.timerRefresh.Start();
        }

        private void timerRefresh_Tick(object sender, System.EventArgs e)
        {
            // Disabled first so the tick fires once per restart. Exceptions from _Refresh are
            // swallowed so they do not escape the timer tick.
            this.timerRefresh.Enabled = false;
            try
            {
                _Refresh();
            }
            catch
            { 
                //ignore
            }
        }

        #endregion

        #region Override methods

        public override Cursor Cursor
        {
            get { return base.Cursor; }
            set
            {
                // A null cursor leaves the base cursor unchanged. In design mode the value, even
                // null, is also kept in the cursor field.
                if (value != null)
                    base.Cursor = value;
                if (this.DesignMode)
                    this.cursor = value;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Painting goes through a right-to-left aware wrapper over the event's Graphics, so
            // the inner grids draw mirrored when needed.
            ElredorRTLGraphics graphics = new ElredorRTLGraphics(e.Graphics, this);

            ElredorGridCheckBox.Renderer.Init();

            // In the tree styles a zoomed detail grid is painted instead of the master grid.
            // Otherwise the current grid paints.
            if (IsExpandableDetails)
            {
                if (zoomedDetailGrid != null)
                    zoomedDetailGrid.Paint(graphics, e.ClipRectangle);
                else
                    masterGrid.Paint(graphics, e.ClipRectangle);
            }
            else
                currentGrid.Paint(graphics, e.ClipRectangle);

            // Set after each paint, and painting-completed handlers are called after every paint,
            // not only the first.
            firstPaintCompleted = true;

            if (paintingCompletedHandlers != null)
                paintingCompletedHandlers();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // The drop-down image is removed with base.Refresh, which repaints without clearing
            // the cached bitmaps as _Refresh does.
            if (showDropDownImage)
            {
                showDropDownImage = false;
                base.Refresh();
            }

            // Int32.MinValue marks that no row or column is under the pointer.
            rowMouseMove = Int32.MinValue;
            colMouseMove = Int32.MinValue;
        }

		internal int GetColumnsCaptionHeight()
		{
			// No columns caption while a detail grid is zoomed. Otherwise it counts only in the
			// tree styles or when the master grid is the current grid, and only if captions are
			// shown. A detail grid that is current in another style gives 0.
			if(zoomedDetailGrid != null)
				return 0;

			if(IsExpandableDetails || masterGrid == currentGrid)
			{
				if(masterGrid.properties.showColumnsCaption)
					return masterGrid.properties.columnsCaptionHeight;
			}
			return 0;
		}

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // In the tree styles, each move hit-tests from the zoomed grid, or else the master
            // grid, and makes the grid under the pointer current. x is mirrored for right-to-left
            // layout first.
            if (IsExpandableDetails)
                currentGrid = FindGridOnMouse(zoomedDetailGrid != null ? zoomedDetailGrid : masterGrid, ElredorRightToLeftUtilities.Transform(e.X, this), e.Y);

            // y gathers the grid caption height, which applies only when no detail is zoomed and a
            // caption is shown.
            int y = 0;
            if (zoomedDetailGrid == null && captionMode != ElredorDataGridCaptionMode.None)
                y = captionHeight;

            // Converts to coordinates local to the current grid by removing its bounds, the
            // columns caption height and the caption height. For example, e.Y 100, bounds.Y 0,
            // columns caption 27 and caption 30 give 43.
            currentGrid.OnGridMouseMove(new MouseEventArgs(e.Button, e.Clicks, ElredorRightToLeftUtilities.Transform(e.X, this) - currentGrid.bounds.X, e.Y - currentGrid.bounds.Y - GetColumnsCaptionHeight() - y, e.Delta));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            currentGrid.OnGridMouseDown(this, new MouseEventArgs(e.Button, e.Clicks, ElredorRightToLeftUtilities.Transform(e.X - currentGrid.bounds.X, this), e.Y - currentGrid.bounds.Y, e.Delta));
            
            // The time and a double-click-sized rectangle are recorded so a later click can be
            // compared against them. The rectangle starts at the click's x and is centred
            // vertically on its y.
            prevClickTime = System.DateTime.Now;
            Size rect = SystemInformation.DoubleClickSize;
            prevClickRect = new Rectangle(
                ElredorRightToLeftUtilities.Transform(e.X, this),
                e.Y - rect.Height / 2,
                rect.Width,
                rect.Height);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            currentGrid.OnGridMouseUp(this, new MouseEventArgs(e.Button, e.Clicks, ElredorRightToLeftUtilities.Transform(e.X - currentGrid.bounds.X, this), e.Y - currentGrid.bounds.Y, e.Delta));
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            // In design mode a move repaints the control so it does not show stale content.
            if (this.DesignMode)
                this.Invalidate(false);
        }

        protected override void OnResize(EventArgs e)
        {
            // Skipped while neither grid exists. Bounds are recomputed for both the master and the
            // zoomed grid, then the grid is refreshed and the editors reset. All of this happens
            // before base.OnResize, so Resize handlers see the new layout.
            if (zoomedDetailGrid != null || masterGrid != null)
            {
                if (masterGrid != null)
                    this.ResetBounds(masterGrid);

                if (zoomedDetailGrid != null)
                    this.ResetBounds(zoomedDetailGrid);

                _Refresh();

                this.resized = true;

                ResetEditors();
            }

            base.OnResize(e);
        }

        #endregion

        #region Find methods

        /// <summary>
        /// Hit-tests x along the top row of the master grid. colStartPosInBmp is subtracted to turn
        /// the hit into an index into DisplayingColumns. For example, a hit at 5 with a start of 2
        /// gives displaying column 3, and the column's own index is returned. Results below zero
        /// give -1.
        /// </summary>
        public int GetDataColumn(int x)
        {
            int row = -1;
            int col = -1;

            masterGrid.GetRowAndColumn(x, 0, ref row, ref col);

            col -= colStartPosInBmp;

            if (col > -1)
                return (masterGrid.DisplayingColumns[col]).index;

            return -1;
        }

        /// <summary>
        /// Same hit test as the int overload, but returns the column object, or null. The long
        /// parameter only selects the overload and is cast to int.
        /// </summary>
        public ElredorDataGridColumn GetDataColumn(long x)
        {
            int row = -1;
            int col = -1;

            masterGrid.GetRowAndColumn((int)x, 0, ref row, ref col);

            col -= colStartPosInBmp;

            if (col > -1)
                return masterGrid.DisplayingColumns[col];

            return null;
        }

        public ElredorDataGridEditor GetEditor(Control ctrl)
        {
            // Editors are keyed by the control's hash code. The as cast gives null when the stored
            // entry is not an editor. A null ctrl throws.
            return editorsHash[ctrl.GetHashCode()] as ElredorDataGridEditor;
        }

        /// <summary>
        /// Hit-tests y in the first column and subtracts rowStartPosInBmp. The result is a visible
        /// row index, not a data source position, or -1.
        /// </summary>
        public int GetDataRow(int y)
        {
            int row = -1;
            int col = -1;
            masterGrid.GetRowAndColumn(0, y, ref row, ref col);
            row -= rowStartPosInBmp;

            if (row > -1)
                return row;
            return -1;
        }

        /// <summary>
        /// Maps the same visible index to its row object through the master grid's row collection,
        /// or gives null.
        /// </summary>
        public ElredorDataGridRow GetDataRow(long y)
        {
            int row = -1;
            int col = -1;
            masterGrid.GetRowAndColumn(0, (int)y, ref row, ref col);
            row -= rowStartPosInBmp;

            if (row > -1)
                return masterGrid.rows.GetRowAtVisibleIndex(row);
            return null;
        }

        #endregion

		/// <summary>
        /// Applies the Custom Highlighting Filter
        /// </summary>
        /// <param name="filterText">Filter to be applied</param>
        /// <param name="columnName">Column in wich text should be applied</param>
        /// <param name="filterToTop">Move the current row to top</param>
        public void ApplyCustomHighlightingFilter(string filterText, string columnName, bool filterToTop, string textStyle)
		{
			// filterText is overwritten below with the external filter marker, so the caller's
			// text is kept here.
			string filterTextL = filterText;
			// Runs when either the text or the column name is given, so an empty text with a
			// column name also enters this branch before the clearing below.
			if(!ElredorString.IsEmpty(filterText) || !ElredorString.IsEmpty(columnName))
			{
				string columnNameL = columnName;
				string filterText1 = filterText;
				filterText = ElredorDataGrid.filterExternal;
				Filter filterByColumn = currentGrid.properties.selectedFilters[columnNameL];
				if(filterByColumn == null)
				{//add new filter
					// With no filter for the column yet, a new one is made. It is added to
					// selectedFilters unless the marker equals filterCustom, in which case it
					// stays standalone. An existing filter is reinitialized with the marker
					// instead.
					if(filterText == ElredorDataGrid.filterCustom)//add only new filters on embeded filter list
						filterByColumn = new Filter(columnNameL, filterText, profile.stringSeparator);
					else
						filterByColumn = currentGrid.properties.selectedFilters.Add(new Filter(columnNameL, filterText, profile.stringSeparator));
				}
				else
				{
					filterByColumn.Init(columnNameL, filterText);
				}

				ElredorDataGridColumn editedColumn = currentGrid.Columns.GetColumn(columnName, false);
				// An unknown column ends the method here, after the filter entry above has already
				// been created or changed.
				if(editedColumn == null)
					return;
				
				// Text without a wildcard is wrapped in %, so "abc" becomes "%abc%", while "ab%"
				// is kept as given.
				if(!filterText1.Contains("%"))
					filterText1 = "%" + filterText1 + "%";

				// The highlighting rule is stored as the column's value-range condition, in dark
				// orange with the given text style.
				editedColumn.valueRange.RangeCondition = MinimalXmlSerializer.GenerateHighlighterXml(filterText1, textStyle, ElredorBaseColors.BaseColor05DarkOrange.ToArgb());

				foreach (ElredorDataGridRow row in this.currentGrid.Rows)
				{
					// Each row's cached conditional-formatting mark is reset so that it is
					// evaluated again. Each default column is then revalidated against its range.
					row.rowMarkByColumnHash = ElredorDataGridRow.ConditionalFormattingUnknown;
				}

				foreach (ElredorDataGridColumn column in this.currentGrid.properties.defaultColumns)
				{
					this.ValidateRangeRemark (column);
				}

				this.Invalidate (false);

				if (filterToTop)
				{
					// colOnEdit is pointed at the edited column only for the duration of
					// FilterSelected. A Contains filter with the caller's unwrapped text is set
					// first. Selection is cleared and editors hidden, then colOnEdit is reset to
					// -1 before the refresh.
					colOnEdit = currentGrid.Columns.IndexOf (editedColumn);
                    editedColumn.filterRange.RangeCondition = MinimalXmlSerializer.GenerateFilterXml(filterTextL, "Contains");
					FilterSelected(false, filterByColumn, true);
					Selection.Clear();
					this.HideEditors(false);
					colOnEdit = -1;
					this._Refresh();
				}
			}
			// filterTextL holds the caller's text, so this test depends on that text and not on
			// the external marker value.
			if(ElredorString.IsEmpty(filterTextL))
			{
				ClearHighlightFormatting(columnName);
				this.Invalidate (false);
			}
		}

        /// <summary>
        /// Clears the Highlighting Format of the Column
        /// </summary>
        /// <param name="columnName">Column to be cleared</param>
        public void ClearHighlightFormatting(string columnName)
        {
            // An unknown column makes this a no-op.
            ElredorDataGridColumn editedColumn = currentGrid.Columns.GetColumn(columnName, false);

            if (editedColumn != null)
            {
                // Emptying the condition removes the highlight. The row and column reset matches
                // ApplyCustomHighlightingFilter, but this method does not invalidate, so the
                // caller must repaint.
                editedColumn.valueRange.RangeCondition = string.Empty;

                foreach (ElredorDataGridRow row in this.currentGrid.Rows)
                {
                    row.rowMarkByColumnHash = ElredorDataGridRow.ConditionalFormattingUnknown;
                }

                foreach (ElredorDataGridColumn column in this.currentGrid.properties.defaultColumns)
                {
                    this.ValidateRangeRemark(column);
                }
            }
        }

        private FilterDropDown _FilterDropDown
        {
            get 
            {
                // Created once, and its list is filled only at creation here.
                if (this.filterDropDown == null)
                {
                    this.filterDropDown = new FilterDropDown(IElredorApplication.GetExplorerFromCurrentThread());
                    this.ReinitFilterDropDownList();
                }

                return filterDropDown;
            }
        }

        private ChangeRowPosForm ChangeRowPosForm
        {
            get
            {
                // Created on first use and reused afterwards.
                if (changeRowPosForm == null)
                {
                    changeRowPosForm = new ChangeRowPosForm(IElredorApplication.GetExplorerFromCurrentThread());
                }

                return changeRowPosForm;
            }
        }

        /// <summary>
        /// Sets the visibility of TableNewButton
        /// </summary>
        [Browsable(true), DisplayName("TableNewButtonVisible"), DefaultValue(true), Description("Sets the visibility of TableNewButton")]
        public bool TableNewButtonVisible
        {
            // Stored on the master grid's properties, not on this control.
            get { return masterGrid.properties.tableNewButtonVisible; }
            set { masterGrid.properties.tableNewButtonVisible = value; }
        }

        #endregion
        
        #region ElredorDataSourceAccessors

		/// <summary>
		/// NEVER use this method to get the grid columns - internal use only.
		/// More efficient to get columns when needed.
		/// Only kept here to ensure backwards compatibility(Rendering of default columns).
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyDescriptorCollection GetAllSourceColumns(PropertyDescriptorCollection allBoundColumns, ElredorBindingListBase list)
        {
            // Fills the collection only when it is non-null and empty, appending all columns and
            // then the special columns in that order. A non-empty collection is returned
            // unchanged, and null comes back as null.
            if (allBoundColumns != null && allBoundColumns.Count == 0)
            { 
                PropertyDescriptorCollection all = list.AllColumns;
                for (int n = 0; n < all.Count; n++)
                    allBoundColumns.Add (all[n]);	

                PropertyDescriptorCollection special = list.SpecialColumns;
                for (int n = 0; n < special.Count; n++)
                    allBoundColumns.Add (special[n]);	
			}
			return allBoundColumns; 
		}
        #endregion

        #region refresh with SuspendRefresh.

        /// <summary>
        /// returns true if this grid is currently in refresh suspended state.
        /// </summary>
        public bool IsRefreshSuspended
        {
            // The counter allows nested suspends; any positive count means refresh is suspended.
            get { return suspendCounter > 0; }
        }

        #endregion

}//class
}//namespace
