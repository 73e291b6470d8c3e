using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using System.Security.Cryptography;

using Weltador.Elredor.Data;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Windows.Forms.CommonControls.Properties;
using Weltador.Elredor.Windows.Forms.Interfaces;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Windows.Forms
{
    /// <summary>
    /// Advanced primary alternative to a <code>System.Windows.Forms.ListView</code> presenting a list 
    /// of items that may be selected by a user.
    /// </summary>
    [System.ComponentModel.ToolboxItem( true )]
    [System.Drawing.ToolboxBitmap( typeof(Weltador.Elredor.Windows.Forms.ElredorIndexList), "ElredorIndexList.Images.ElredorIndexList.gif" )]
    [DefaultProperty("Columns")]
    public partial class ElredorIndexList : ElredorListControlBase, IElredorThemeable, ISupportInitialize, IElredorDataSourceAccessor, IElredorWhatsThisContainerControl
	{
        /// <summary>
        /// Ten pixels at 100% scaling. This is the unscaled base for the header caption right
        /// padding and the group internal spacer.
        /// </summary>
        private const int TextTrimLimit = 10;
        private System.Drawing.Image imagePlus;
        private System.Drawing.Image imageMinus;
        private System.Drawing.Image imageEmpty;
        private Color sortIconColor;
        private int columnSpacing;
        private int rowSpacing;
        private Font headerFont;
        private bool headerVisible;
        private Font groupHeaderFont;
        private ElredorIndexListLineStyle lineStyle;
        private ImageList images;
        private bool showImage;
        private string groupByColumn;
        private bool isGrouped;
        private string sortByColumn;
        private ElredorIndexListSortOrder sortingDirection;
        private ElredorIndexListSortOrder groupingDirection;
        internal ElredorIndexListSortItem[] customSortItems;
        private bool customSorting;
        internal ElredorIndexListColumn[] columns;
        private ElredorIndexListColumnCollection columnCollection;
        private ElredorDelayedEventDispatcher selectedIndexChangedDispatcher;
        private bool selectedIndexChangedCausedByMouse;
        private bool selectedIndexChangedCausedByKeyPress;
        private ElredorDelayedEventDispatcher selectedValueChangedDispatcher;
        private bool selectedValueChangedCausedByMouse;
        private bool selectedValueChangedCausedByKeyPress;

        // Used to avoid raising the SelectionLostEvent event when selecting 
        // controls that's in a ElredorTabPageContainer in a ElredorTabControl
        private bool selectionLostEventRaised = false;

        // this flag tells us if the group header has any custom painting.
        private bool customGroupHeaders;

        // True if the user has clicked on a column header and a SortRows command is run.
        private bool doListSort = false;

        /// <summary>
        /// While this flag is set during ISupportInitialize, property changes made by the designer
        /// can be collected and applied together at EndInit.
        /// </summary>
        private bool initMode;

        private bool groupedColumnChanged;

        // Used in Find Text
        private bool isTextMarked;

        private Color cellCaptionForeColor;
        private Color cellCaptionSelectionForeColor;
        private Color headerSortDirectionMarkerColor;
        private Color headerBackColor;
        private Color headerBackColorLight;

        private SolidBrush alternatingBackBrush;	// brushes for drawing
        private SolidBrush backBrush;
        private SolidBrush groupHeaderBackBrush;
        private SolidBrush groupHeaderLineBrush;
        private SolidBrush groupHeaderSelectionForeBrush;
        private SolidBrush headerForeBrush;
        private SolidBrush lineBrush;
        private SolidBrush linkBrush;
        private SolidBrush linkSelectionBrush;
        private SolidBrush selectionBackBrush;
        private SolidBrush selectionForeBrush;
        private Pen groupHeaderForePen;
        private StringFormat sf = new StringFormat(StringFormat.GenericDefault);

        // Size of the image to be displayed along with a column in an item
        private readonly int ImageSize = 16;

        // Height and Width of the plus/minus box displayed in group headers
        private readonly int PlusMinusSize = 11;
        // Spacing between Left side of IndexList and first group header caption
        private readonly int GroupInternalSpacer = 12;

        // Size of the sorting direction icon
        private readonly int SortOrderImageSize = 12;

        // Spacing between two sub header captions
        private readonly int HeaderItemInternalSpacer = 5;

        // Spacing between last letter and the edge in any column header
        private readonly int HeaderCaptionRightPadding = ElredorIndexList.TextTrimLimit;

        // Spacing between 2 checkbox and preceeding cell columns
        private readonly int CheckBoxSpacer = 5;

        // If true, the empty cell will be shown in each and every row
        private bool showEmptyCells = true;

        // Collection of subheaders for group headers
        private SortedList headerItems = new SortedList();

        private System.Text.StringBuilder headerText = new System.Text.StringBuilder();

        // Contains a ElredorIndexListCachedHeaderInfo Array containing pre-calculated values for each column in the indexlist
        private Hashtable groupHeaderCache = new Hashtable();

        // Saves the lastsearch. This is used in finding text.
        private string lastFoundSearchText = "";

        /// <summary>
        /// Starts as the Empty instance, not null, so default view data can be read before any has
        /// been fetched.
        /// </summary>
        private ElredorIndexListDefaultViewData defaultViewData = ElredorIndexListDefaultViewData.Empty;

        // This flag is used when VisibleColumns are changed by using SetProfileLayout methods. It will not fetch ElredorIndexListDefaultViewData once the
        // layout is changed.
        private bool doFetchDefautViewData = true;

        // SortByCellList is the SortedList that holds ElredorIndexListSortItem for sorting.
        private SortedList SortByCellList = new SortedList();

        // GroupByCellList is used when grouping is set to true. It holds the groups.
        private SortedList GroupByCellList = new SortedList();

        // Used to control the display of tooltips
        private bool showTooltips = true;

        // Used to cache settings for tooltip.
        private ElredorIndexListToolTipType prevTooltipType = ElredorIndexListToolTipType.None;
        private ElredorIndexListToolTipType toolTipType = ElredorIndexListToolTipType.None;
        /// <summary>
        /// Minus one means the mouse is over no item. Any real index differs from it, so the first
        /// hover always counts as a change for the tooltip cache.
        /// </summary>
        private int prevMouseOnItem = -1;

        // the saved profile state.
        private string savedGroupView = "";
        /// <summary>
        /// Group item count sorting starts descending, so the largest groups come first the first
        /// time it is used.
        /// </summary>
        private ElredorIndexListSortOrder sortByItemCountDirection = ElredorIndexListSortOrder.Descending;

        // For resource handling
        private ElredorContextMenuStrip contextMenuHeader;
        private ElredorIndexListContextMenuDisplayMode contextMenuHeaderDisplayMode;
        private ElredorContextMenuStrip contextMenuGroupHeader;
        private ElredorIndexListContextMenuDisplayMode contextMenuGroupHeaderDisplayMode;
        private ElredorContextMenuStrip contextMenuItem;
        private ElredorIndexListContextMenuDisplayMode contextMenuItemDisplayMode;
        private ElredorContextMenuStrip contextMenuBackground;
        private ElredorToolStripSeparator menuItemSeparator;
        private ElredorToolStripMenuItem menuItemResetToDefaultView;
        private ElredorToolStripMenuItem menuItemSortAscending;
        private ElredorToolStripMenuItem menuItemSortDescending;
        private ElredorToolStripMenuItem menuItemSortByGroupItemCount;
        private ElredorToolStripMenuItem menuItemSortByGroupItemCountAscending;
        private ElredorToolStripMenuItem menuItemSortByGroupItemCountDescending;
        private ElredorToolStripMenuItem menuItemSortBy;
        private ElredorToolStripMenuItem menuItemCustomSort;
        private ElredorToolStripMenuItem menuItemGroupAscending;
        private ElredorToolStripMenuItem menuItemGroupDescending;
        private ElredorToolStripMenuItem menuItemGroupBy;
        private ElredorToolStripMenuItem menuItemUnGroup;
        private ElredorToolStripMenuItem menuItemExpandCollapse;
        private ElredorToolStripMenuItem menuItemCollapseAllGroups;
        private ElredorToolStripMenuItem menuItemExpandAllGroups;
        private ElredorToolStripSeparator menuItemSeparator1;
        private ElredorToolStripMenuItem menuItemCollapseAllItems;
        private ElredorToolStripMenuItem menuItemExpandAllItems;
        private ElredorToolStripMenuItem menuItemSelectAll;
        private ElredorToolStripMenuItem menuItemFind;

        private ElredorCommandManager elredorCommandManager;
        private ElredorCommand commandResetToDefaultView;
        private ElredorCommand commandSortAscending;
        private ElredorCommand commandSortDescending;
        private ElredorCommand commandSortByItemCount;
        private ElredorCommand commandSortByItemCountAscending;
        private ElredorCommand commandSortByItemCountDescending; 
        private ElredorCommand commandSortBy;
        private ElredorCommand commandCustomSort; 
        private ElredorCommand commandGroupAscending; 
        private ElredorCommand commandGroupDescending;
        private ElredorCommand commandGroupBy;
        private ElredorCommand commandUnGroup;
        private ElredorCommand commandCollapseAllGroups;
        private ElredorCommand commandExpandAllGroups; 
        private ElredorCommand commandCollapseAllItems;
        private ElredorCommand commandExpandAllItems;
        private ElredorCommand commandExpandCollapse;
        private ElredorCommand commandSelectAll;
        private ElredorCommand commandFindText;

        private ElredorContextMenuStrip contextMenu;
        private ElredorIndexListContextMenuDisplayMode contextMenuBackgroundDisplayMode;

        private bool tooltipChanged;
        private ElredorIndexListDateFieldGroupStyle dateFieldGroupStyle;

        private System.ComponentModel.IContainer components;

        private bool setProfiledGroupStates;
        private Graphics graphics;
        private bool doSortGroupsByItemCount;

		#region Public events
        
		/// <summary>
		/// This event is raised when a item in the control has been double clicked.
		/// </summary>
        public event ElredorIndexListItemClickedEventHandler ItemDoubleClick;

        /// <summary>
		/// This event is raised when an image need to be displayed in a cell of an item.
		/// The event will only be raised when the <see cref="ElredorReferenceColumn.FetchImageIndex"/> or <see cref="ElredorListColumn.FetchImageDynamically"/> property 
        /// are set to <code>true</code> for the column. By setting <code>image</code> in the ElredorImageIndexEventArgs parameter the image to display can 
        /// be specified. The default value of this property is <code>-1</code>. Set the <code>image</code> in the ElredorImageIndexEventArgs parameter.
		/// </summary>
        public event ElredorImageIndexEventHandler FetchImageIndex;

        /// <summary>
        /// This event is raised when an image resource need to be displayed in a cell.
        /// The event will only be raised when the <see cref="ElredorReferenceColumn.FetchImageIndex"/> or <see cref="ElredorListColumn.FetchImageDynamically"/> property 
        /// are set to <code>true</code> for the column. By setting <see cref="ElredorCellImageResourceEventArgs.ResourceKey"/> in the ElredorCellImageResourceEventArgs parameter the resource to display can 
        /// be specified.
        /// </summary>
        public event ElredorCellImageResourceEventHandler FetchCellImageResource;

		/// <summary>
		/// This event is raised when the user has clicked on the + or - sign for any group header.
		/// By setting <code>GroupExpanded</code> parameter in the ElredorIndexListGroupExpandEventArgs 
        /// parameter either to <code>true</code> the expand and collapse of the group can be performed.
        /// Set <code>ExpandAll</code> to <code>true</code> to expand all groups. Note this would cancel the 
        /// event.
		/// </summary>
        public event ElredorIndexListGroupExpandEventHandler GroupExpand;

		/// <summary>
		/// This event is raised when the user has clicked on a checkbox in a cell.
		/// </summary>
        public event ElredorIndexListCellCheckedEventHandler CellCheck;

        /// <summary>
		/// This event is raised when the user has clicked a on a link in a cell which is of type <see cref="ElredorLinkColumn"/>.
        /// </summary>
        public event ElredorIndexListLinkClickedEventHandler LinkClicked;
        
        /// <summary>
		/// This event is raised when the user has clicked a on a icon cell of the type <see cref="ElredorIconColumn"/>.
        /// </summary>
        public event ElredorIndexListIconClickedEventHandler IconClicked;
        
        /// <summary>
		/// This event is raised when the user has clicked on any cell in a item.
        /// </summary>
        public event ElredorIndexListItemClickedEventHandler ItemClicked;

        /// <summary>
		/// This event is raised when the user has clicked on a group header caption  the type <see cref="ElredorIconColumn"/>.
		/// This allows positioning of the display order within the header caption. Default position is always from left to right in sequential order.
		/// </summary>
        public event ElredorGroupHeaderCaptionEventHandler FetchGroupHeaderCaption;

        /// <summary>
		/// Event is raised when a tooltip is about to be displayed. The default value of this property is <code>false</code>. Set this to <code>true</code>, so
        /// that <code>ShowToolTip</code> method is called.
		/// </summary>
        public event ElredorToolTipSetEventHandler ToolTipSet;

        /// <summary>
        /// This event is raised when the list has changed.
        /// </summary>
        public event ElredorIndexListChangedEventHandler ListChanged;

        /// <summary>
        /// This event is raised when the list has been sorted.
        /// </summary>
        public event ElredorIndexListSortedEventHandler ListSorted;

        #endregion

        /// <summary>
        /// Creates a new index list with default settings.
        /// </summary>
        public ElredorIndexList()
        {
            // The readonly size fields start with unscaled pixel values from their initializers.
            // The constructor may still assign them, so each one is replaced here with its
            // DPI-scaled value before any layout or painting reads it. For example, 16 becomes 24
            // at 150% scaling if Scale multiplies by the DPI factor.
            this.ImageSize = ElredorDPIUtilities.Scale(16);
            this.PlusMinusSize = ElredorDPIUtilities.Scale(11);
            // The group spacer and the header caption right padding are both derived from
            // TextTrimLimit, so changing that constant moves both the first group caption and the
            // gap after header text.
            this.GroupInternalSpacer = ElredorDPIUtilities.Scale(ElredorIndexList.TextTrimLimit);
            this.HeaderItemInternalSpacer = DPIValue.S5;
            this.HeaderCaptionRightPadding = ElredorDPIUtilities.Scale(ElredorIndexList.TextTrimLimit);
            this.CheckBoxSpacer = DPIValue.S5;
            // UserPaint together with AllPaintingInWmPaint and DoubleBuffer makes the control
            // paint everything itself into an off-screen buffer, which avoids flicker.
            // ResizeRedraw repaints the whole client area on every resize, because column and
            // caption layout depend on the width.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            // Styles are set before InitializeComponent so that any component created there
            // already sees a double-buffered, user-painted control.
            InitializeComponent();

            this.BorderStyle = ElredorSystemBorder.ElredorBorderStyle.FixedSingle;
            // Selection change notifications go through delayed dispatchers rather than being
            // raised directly. Several changes in quick succession can therefore reach
            // RaiseSelectedIndexChanged and RaiseSelectedValueChanged later, outside the code path
            // that caused them.
            this.selectedIndexChangedDispatcher = new ElredorDelayedEventDispatcher(new EventHandler(RaiseSelectedIndexChanged));
            this.selectedValueChangedDispatcher = new ElredorDelayedEventDispatcher(new EventHandler(RaiseSelectedValueChanged));

            this.headerVisible = true;
            this.images = null;
            this.backBrush = DefaultBackBrush;
            this.alternatingBackBrush = DefaultAlternatingBackBrush;
            this.cellCaptionForeColor = DefaultCellCaptionForeColor;
            this.cellCaptionSelectionForeColor = DefaultCellCaptionSelectionForeColor;
            this.groupHeaderBackBrush = DefaultGroupHeaderBackBrush;
            this.groupHeaderFont = null;
            this.groupHeaderForePen = DefaultGroupHeaderForePen;
            this.groupHeaderSelectionForeBrush = DefaultGroupHeaderSelectionForeBrush;
            this.headerBackColor = DefaultHeaderBackColor;
            this.headerBackColorLight = DefaultHeaderBackColorLight;
            this.headerFont = null;
            this.headerForeBrush = DefaultHeaderForeBrush;
            this.headerSortDirectionMarkerColor = DefaultHeaderSortDirectionMarkerColor;
            this.groupHeaderLineBrush = DefaultGroupHeaderLineBrush;
            this.lineBrush = DefaultLineBrush;
            this.linkBrush = DefaultLinkBrush;
            this.linkSelectionBrush = DefaultLinkSelectionBrush;
            this.selectionBackBrush = DefaultSelectionBackBrush;
            this.selectionForeBrush = DefaultSelectionForeBrush;
            // BackColor is assigned after backBrush has been set to the default brush. Because the
            // setter only builds a new brush when the colour differs, this keeps backBrush and the
            // base BackColor in step from the start.
            this.BackColor = DefaultBackBrush.Color;

            // Grouping and sorting start switched off, with empty column names rather than null,
            // so comparisons on these names need no null checks.
            this.isGrouped = false;
            this.groupByColumn = "";
            this.sortByColumn = "";
            this.dataSource = null;

            this.contextMenuHeader = null;
            this.contextMenuHeaderDisplayMode = ElredorIndexListContextMenuDisplayMode.MergeWithStandard;
            this.contextMenuGroupHeader = null;
            this.contextMenuGroupHeaderDisplayMode = ElredorIndexListContextMenuDisplayMode.MergeWithStandard;
            this.contextMenuItem = null;
            this.contextMenuItemDisplayMode = ElredorIndexListContextMenuDisplayMode.MergeWithStandard;
            this.contextMenuBackground = null;
            this.contextMenuBackgroundDisplayMode = ElredorIndexListContextMenuDisplayMode.MergeWithStandard;

            this.sortingDirection = ElredorIndexListSortOrder.Ascending;
            this.groupingDirection = ElredorIndexListSortOrder.Ascending;
            this.lineStyle = ElredorIndexListLineStyle.Solid;
            this.columnSpacing = 3;
            this.rowSpacing = 3;
            this.customSorting = false;
            // An empty array, never null, so code that walks the custom sort items works without a
            // guard before any custom sort is defined.
            this.customSortItems = new ElredorIndexListSortItem[0];
            this.dateFieldGroupStyle = ElredorIndexListDateFieldGroupStyle.Date;

            // The collection is given this list as its owner. Its GroupByListChanged and
            // SortByListChanged events are wired here so that edits made to the columns re-drive
            // grouping and sorting in the control.
            this.columnCollection = new ElredorIndexListColumnCollection(this);
            this.columnCollection.GroupByListChanged += new EventHandler(columnCollection_GroupByListChanged);
            this.columnCollection.SortByListChanged += new EventHandler(columnCollection_SortByListChanged);

            // StringFormat is created again here, replacing the instance from the field
            // initializer, and is given ellipsis trimming. Cell and header text that is too wide
            // for its column therefore ends in "…" instead of being cut off mid-glyph.
            this.sf = new StringFormat(StringFormat.GenericDefault);
            this.sf.Trimming = StringTrimming.EllipsisCharacter;
            // The sort icon colour is taken from the current theme when the control is created,
            // not from a fixed default.
            this.sortIconColor = ElredorThemedStyles.IndexList.SortIconColor;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed objects are released only when disposing is true. On the finalizer path only
            // base.Dispose runs, because the brushes and other managed objects may already have
            // been finalized.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Dispose any additional managed components
                if (graphics != null)
                {
                    // The cached Graphics object holds a native device context, so it is released
                    // together with the GDI+ brushes, pens and StringFormat below.
                    graphics.Dispose();
                }
                if (alternatingBackBrush != null)
                {
                    alternatingBackBrush.Dispose();
                }
                if (backBrush != null)
                {
                    backBrush.Dispose();
                }
                if (groupHeaderBackBrush != null)
                {
                    groupHeaderBackBrush.Dispose();
                }
                if (groupHeaderForePen != null)
                {
                    groupHeaderForePen.Dispose();
                }
                if (groupHeaderLineBrush != null)
                {
                    groupHeaderLineBrush.Dispose();
                }
                if (groupHeaderSelectionForeBrush != null)
                {
                    groupHeaderSelectionForeBrush.Dispose();
                }
                if (headerForeBrush != null)
                {
                    headerForeBrush.Dispose();
                }
                if (lineBrush != null)
                {
                    lineBrush.Dispose();
                }
                if (linkBrush != null)
                {
                    linkBrush.Dispose();
                }
                if (linkSelectionBrush != null)
                {
                    linkSelectionBrush.Dispose();
                }
                if (selectionBackBrush != null)
                {
                    selectionBackBrush.Dispose();
                }
                if (selectionForeBrush != null)
                {
                    selectionForeBrush.Dispose();
                }
                if (sf != null)
                {
                    sf.Dispose();
                }
                // The delayed dispatchers are disposed so that no pending SelectedIndexChanged or
                // SelectedValueChanged can fire on a control that has been disposed.
                if (selectedIndexChangedDispatcher != null)
                {
                    selectedIndexChangedDispatcher.Dispose();
                }
                if (selectedValueChangedDispatcher != null)
                {
                    selectedValueChangedDispatcher.Dispose();
                }
                if (dataSource != null)
                {
                    // Data source events are unhooked before the reference is cleared.
                    // UnWireDataSource still needs dataSource to find the handlers to remove, and
                    // without it the data source would keep this control reachable through its
                    // event list.
                    UnWireDataSource();
                    dataSource = null;
                }
            }
            // The base class is disposed last so that its resources stay valid while this class
            // releases its own.
            base.Dispose(disposing);
        }

		#region Public properties
		/// <summary>
		/// Indicates the background color of alternating items of the index list. This is a themed property.
		/// </summary>
		[Themeable]
        [Description("Indicates the background color of alternating items of the index list.")]
        [Category("Colors")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Color AlternatingBackColor
		{
			get
			{
				return this.alternatingBackBrush.Color;
			}
			set
			{
                // An empty colour is rejected because the getter reads the brush colour directly,
                // so there is no separate ambient value to fall back to.
                if (value.IsEmpty)
                {
                    throw new ArgumentException(String.Format(Resources.ElredorIndexListErrorEmptyValue, "AlternatingBackColor"));
                }

                // Transparent colours are refused because the rows are filled with this brush over
                // the buffer. A see-through fill would leave earlier paint showing underneath.
                if (IsTransparentColor(value))
                {
                    throw new ArgumentException(String.Format(Resources.ElredorIndexListErrorColourTransparent, "AlternatingBackColor"));
                }

                // A new brush is created and the control repainted only when the colour actually
                // changes, so assigning the same colour again costs nothing.
                if (!this.alternatingBackBrush.Color.Equals(value))
                {
                    this.alternatingBackBrush = new SolidBrush(value);
                    Invalidate();
                }
            }
		}
        
		/// <summary>
		/// Gets or sets the background color used to display text and graphics in the control. This is a themed property.
		/// </summary>
		[Themeable]
        [Description("The background color used to display text and graphics in the control.")]
        [Category("Colors")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
                // The transparency check runs before the empty check, so an empty colour still
                // passes. An empty colour goes straight to the base property without replacing
                // backBrush, so row painting keeps using the previous brush colour.
                if (IsTransparentColor(value))
                {
                    throw new ArgumentException(
                        String.Format(Resources.ElredorIndexListErrorColourTransparent, "BackColor"));
                }
                if (!value.IsEmpty)
                {
                    // This compares against the current BackColor, so the brush is rebuilt only on
                    // a real change.
                    if (!this.BackColor.Equals(value))
                    {
                        backBrush = new SolidBrush(value);
                    }
                }
                base.BackColor = value;
            }
		}

		/// <summary>
		/// Indicates the color of the text in the cell captions. This is a themed property.
		/// </summary>
		[Themeable]
        [Description("Indicates the color of the text in the cell captions.")]
        [Category("Colors")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Color CellCaptionForeColor
		{
			get
			{
				return this.cellCaptionForeColor;
			}
			set
			{
                // Empty and transparent values are refused here for the same reasons as for the
                // background colours, since text is drawn directly with this colour.
                if (value.IsEmpty)
                {
                    throw new ArgumentException(String.Format(Resources.ElredorIndexListErrorEmptyValue, "CellCaptionForeColor"));
                }

                if (IsTransparentColor(value))
                {
                    throw new ArgumentException(String.Format(Resources.ElredorIndexListErrorColourTransparent, "CellCaptionForeColor"));
                }

                if (!value.Equals(this.cellCaptionForeColor))
                {
                    // No repaint is requested here, so the new colour shows at the next paint.
                    this.cellCaptionForeColor = value;
                }
            }
		}
       

		/// <summary>
		/// Indicates the color of the selected cell caption text. This is a themed property.
		/// </summary>
		[Themeable]
        [Description("Indicates the color of the selected cell caption text in the control.")]
        [Category("Colors")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Color CellCaptionSelectionForeColor
		{
			get
			{
				return this.cellCaptionSelectionForeColor;
			}
			set
			{
                if (value.IsEmpty)
                {
                    throw new ArgumentException(String.Format(Resources.ElredorIndexListErrorEmptyValue, "CellCaptionSelectionForeColor"));
                }

                if (IsTransparentColor(value))
                {
                    throw new ArgumentException(String.Format(Resources.ElredorIndexListErrorColourTransparent, "CellCaptionSelectionForeColor"));
                }

                if (!value.Equals(this.cellCaptionSelectionForeColor))
                {
                    this.cellCaptionSelectionForeColor = value;
                }
            }
        }


        /// <summary>
		/// The collection of columns contained in the IndexList.
		/// </summary>
		[Description("The columns that appear in the control.")]
        [Category("Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ElredorIndexListColumnCollection Columns
		{
			get { return this.columnCollection; }
		}

        /// <summary>
        /// Space to be maintained between columns in the IndexList.
        /// </summary>
        [Description("Space to be maintained between columns in the IndexList.")]
        [Category("Layout")]
        [DefaultValue(3)]
        public int ColumnSpacing
        {
            get
            {
                return this.columnSpacing;
            }
            set
            {
                // Any integer is stored as given, with no range check. The value is used as the
                // pixel gap between columns when the layout is calculated.
                this.columnSpacing = value;
            }
        }

		/// <summary>
		/// This property is not relevant for this control.
		/// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
		public override ContextMenuStrip ContextMenuStrip
		{
			get
			{
				// The standard menu: opening, it is filled for the place clicked (item, group
				// header, column header or background) and merges that place's menu. What the
				// setter stores in the base property is not read back here.
				return contextMenu;
			}
			set
			{
				// A menu assigned here is stored on the base control only. Item and background
				// menus are chosen by the getter above.
				base.ContextMenuStrip = value;
			}
		}
		#endregion
    }
}
