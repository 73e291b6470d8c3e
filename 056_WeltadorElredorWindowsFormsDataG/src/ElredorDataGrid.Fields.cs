/*
 * Declares the fields shared by the grid's other partial pieces: the fixed filter list keys, the
 * designer components and commands, the grid parts, images and cursors, settings with their
 * defaults, and run-time state flags. Every event uses explicit accessors. PaintingCompleted and
 * DoubleClick keep their handler chains in private fields here, and every other event stores its
 * chain in a same-named underscore field of delayedEvents, so the code that raises those events
 * must read them from there. GridNewRowIcon picks the new-row image by the Enabled state.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
   /// <summary>
   /// The piece of ElredorDataGrid that declares the fields, constants and events the other pieces use.
   /// </summary>
   public partial class ElredorDataGrid
   {
      #region Filter entries

      // Keys of the fixed entries of the column filter list, kept in Filter.filteredText; the
      // rows match them as written in ElredorDataGridRow.ResetFilter.
      internal const string filterAll = "(All)";
      internal const string filterCustom = "(Custom...)";
      internal const string filterBlanks = "(Blanks)";
      internal const string filterNonBlanks = "(Non Blanks)";
      internal const string filterExternal = "(External)";
      internal const string filterConditionsAreMet = "(Show Only Rows Where Conditions Are Met)";
      internal const string filterConditionsAreNotMet = "(Show Only Rows Where Conditions Are Not Met)";

      /// <summary>
      /// Win32 message number of WM_CONTEXTMENU, which Windows sends for a right click or the
      /// context-menu key; it is private, so only this class compares window messages against it.
      /// </summary>
      private const int WM_CONTEXTMENU = 0x007B;

      #endregion

      #region Components

      /// <summary>
      /// Container for the designer-created components, following the Windows Forms designer
      /// pattern.
      /// </summary>
      private IContainer components;
      internal ElredorCommandManager commandManagerDataGrid;
      internal ElredorGridCommand commandColumns;
      internal ElredorGridCommand commandFilter;
      internal ElredorGridCommand commandRemoveFilter;
      internal ElredorGridCommand commandGrouppingColumns;
      internal ElredorGridCommand commandFilterSettings;
      internal ElredorGridCommand commandRangeConditions;
      internal ElredorGridCommand commandAutoFill;
      internal ElredorGridCommand commandTextEdit;
      internal ElredorGridCommand commandInsertNewRow;
      internal ElredorGridCommand commandInsertRows;
      internal ElredorGridCommand commandDelete;
      internal ElredorGridCommand commandPrint;
      internal ElredorGridCommand commandCopy;
      internal ElredorGridCommand commandPaste;
      internal ElredorGridCommand commandFind;
      internal ElredorGridCommand commandSelectAll;
      internal ElredorGridCommand commandClearError;
      internal ElredorGridCommand commandColumnHide;
      internal ElredorGridCommand commandColumnGroupping;
      internal ElredorGridCommand commandShowAllColumns;
      internal ElredorGridCommand commandOptimize;
      internal ElredorGridCommand commandOptimizeAll;
      internal ElredorGridCommand commandFreezePanes;
      internal ElredorGridCommand commandColumnEditor;
      internal ElredorGridCommand commandResetDefault;
      internal ElredorGridCommand commandOutput;
      internal ElredorGridCommand commandSaveAs;
      internal ElredorGridCommand commandQuickChart;
      internal ElredorGridCommand commandEdit;
      internal ElredorGridCommand commandUndo;
      internal ElredorGridCommand commandNew;
      internal ElredorGridCommand commandUnfreezePanes;
      internal ElredorGridCommand commandDissableDesignMode;
      internal ElredorContextMenuStrip contextMenuElredorDataGrid;
      internal ElredorToolStripMenuItem menuItemRangeConditions;
      internal ElredorToolStripMenuItem menuItemFilter;
      internal ElredorToolStripMenuItem menuItemRemoveFilter;
      internal ElredorToolStripMenuItem menuItemFilterSettings;
      internal ElredorToolStripMenuItem tsMenuItemFreezeColumn;
      internal ElredorToolStripMenuItem tsMenuItemUnfreezeColumns;
      internal ElredorToolStripMenuItem menuItemGrouppingColumns;
      internal ElredorToolStripMenuItem menuItemColumnGroupping;
      internal ElredorToolStripMenuItem tsMenuItemHideCol;
      internal ElredorToolStripMenuItem tsMenuItemColChooser;
      internal ElredorToolStripMenuItem tsMenuItemOptimizeThisCol;
      internal ElredorToolStripMenuItem tsMenuItemOptimizeAllCol;
      internal ElredorToolStripMenuItem tsMenuItemAutoSize;
      internal ElredorToolStripMenuItem menuItemResetDefault;
      internal ElredorToolStripMenuItem menuItemTextEdit;
      internal ElredorToolStripMenuItem menuItemPrint;
      internal ElredorToolStripMenuItem tsMenuItemEdit;
      internal ElredorToolStripMenuItem tsMenuItemNew;
      internal ElredorToolStripMenuItem tsMenuItemDelete;
      internal ElredorToolStripMenuItem tsMenuItemCopy;
      internal ElredorToolStripMenuItem tsMenuItemPaste;
      internal ElredorToolStripMenuItem tsMenuItemUndo;
      internal ElredorToolStripMenuItem tsMenuItemFindReplace;
      internal ElredorToolStripMenuItem menuItemOutput;
      internal ElredorToolStripMenuItem menuItemSelectAll;
      internal ElredorToolStripMenuItem menuItemClearError;
      internal ElredorToolStripMenuItem menuItemDissableDesignMode;
      internal ElredorToolStripMenuItem tsMenuItemQuickChart;
      internal ElredorToolStripSeparator tsMenuItemSeparator1;
      internal ElredorToolStripSeparator tsMenuItemSeparator4;
      internal ElredorToolStripSeparator tsMenuItemSeparator3;
      internal ElredorToolStripSeparator tsMenuItemSeparator2;
      internal ElredorToolStripSeparator menuItemSeperator1;
      internal ElredorToolStripSeparator tsMenuItemSeparator5;
      internal ElredorToolStripSeparator menuItemSeperator2;
      internal ElredorToolStripSeparator menuItemSeperator3;
      internal ElredorToolStripSeparator tsMenuItemSeparator8;
      internal ElredorToolStripSeparator tsMenuItemSeparator6;
      internal ElredorToolStripSeparator tsMenuItemSeparator7;
      internal ElredorToolStripSeparator tsMenuItemSeparator9;
      internal ElredorToolStripSeparator menuItemSeperator4;
      internal ElredorToolStripSeparator menuItemSeperator5;
      internal ElredorToolStripSeparator tsMenuItemSeparator10;
      internal MassUpdateDropDown massUpdateDropDown;

      #endregion

      #region Grid parts

      internal ElredorDataGridComponent masterGrid;
      internal ElredorDataGridComponent currentGrid;
      internal ElredorDataGridComponent zoomedDetailGrid;
      internal ElredorDataGridComponentProperties componentProperties;
      internal ElredorDataGridSelection selection;
      internal ElredorDataGridProfile profile;
      internal ElredorDataGridPrinting printing;
      internal ElredorDataGridEditor treeEditor;
      internal ElredorDataGridColumn column;
      internal ElredorDataGridRow topEmptyNewRow;
      internal Control customControl;
      internal ElredorToolTip toolTip;
      internal ElredorToolTip toolTipStandard;
      internal ElredorContextMenuStrip contextMenu;
      internal UiClueCtrl uiClueCtrl;
      internal DirtyClueCtrl dirtyClueCtrl;
      internal MandatoryCtrl mandatoryCtrl;
      internal ChangeRowPosForm changeRowPosForm;
      internal FilterDropDown filterDropDown;
      internal ElredorActivityDataAdapter activityDataAdapter;
      internal IElredorUserProfileService userProfile;
      internal IDesignerHost designerHost;
      /// <summary>
      /// A Graphics object is tied to its device context and is IDisposable, so whichever code
      /// creates the one held here has to dispose it.
      /// </summary>
      internal Graphics _gGrid;
      /// <summary>
      /// Fully qualified as the Windows Forms timer, whose Tick runs on the UI thread, so handlers
      /// can touch the grid's controls directly.
      /// </summary>
      internal System.Windows.Forms.Timer timerRefresh;

      #endregion

      #region Images and cursors

      /// <summary>
      /// imageList and imagelist are two distinct fields that differ only in case: an ImageList
      /// component and a plain Image array.
      /// </summary>
      internal ImageList imageList;
      internal Image[] imagelist;
      internal Image currentRowImage;
      internal Image editRowImage;
      internal Image deleteRowImage;
      internal Image sortAscendingImage;
      internal Image sortDescendingImage;
      internal Image expandImage;
      internal Image collapseImage;
      internal Image errorMark;
      internal Image mandatoryImage;
      internal Image gridNewRowIcon;
      internal Image gridNewRowIconDisabled;
      internal Icon errorIcon;
      internal Cursor cursor;
      internal Cursor cursorAssending;
      internal Cursor cursorDessending;
      internal Cursor cursorToDown;
      internal Cursor cursorToRight;

      #endregion

      #region Settings

      /// <summary>
      /// Settings start with no caption, no group-node sorting and vertical grid lines on; every
      /// other flag and number in this region starts at false or 0 until set.
      /// </summary>
      internal ElredorDataGridCaptionMode captionMode = ElredorDataGridCaptionMode.None;
      internal ElredorDataGridGroupNodeSorting groupCalculationSorting = ElredorDataGridGroupNodeSorting.None;
      internal bool verticalGridLines = true;
      internal bool headerLineTop;
      internal bool columnWordWrapping;
      internal bool dirtyVisible;
      internal bool animateOnHoover;
      internal bool dragGroupedRows;
      internal bool expandableIconShowAlways;
      internal bool masterDetailResizable;
      internal bool massUpdating;
      internal bool rowResizing;
      internal bool moveByColumns;
      internal bool isListView;
      internal bool isDefGraphicModeFixed3D;
      internal bool gridLinesPropertyUsed;
      internal int cellContentMargin;
      internal short rowHeaderHLineMargin;

      #endregion

      #region State

      /// <summary>
      /// All state flags start false and the counters start at 0. beginInit and endInit are
      /// separate flags rather than one value, so they can be true at the same time.
      /// </summary>
      internal bool beginInit;
      internal bool endInit;
      internal bool resized;
      internal bool firstPaintCompleted;
      internal bool fromInternal;
      internal bool fromExternal;
      internal bool backForwardDetailMode;
      internal bool initDetailMode;
      internal bool isMouseDown;
      internal bool mouseLeftDown;
      internal bool mouseRightDown;
      internal bool dragEnable;
      internal bool inSelection;
      internal bool isSelected;
      internal bool onColumnHeader;
      internal bool onTopHeader;
      internal bool onColumnSeperator;
      internal bool onRowSeperator;
      internal bool onDetailDropDownButton;
      internal bool onSelectField;
      internal bool onSelectDetail;
      internal bool onFieldSorting;
      internal bool onEditing;
      internal bool onEditorChange;
      internal bool onHScroll;
      internal bool onUrl;
      internal bool newRowDirty;
      internal bool refreshFreezing;
      internal bool setEditorFocus;
      internal bool showDropDownImage;
      internal bool tabIn;
      internal int dropGroupColumns;
      internal int mouseDownY;
      internal int suspendCounter;
      /// <summary>
      /// Initialised to the moment the grid object is constructed rather than to DateTime.MinValue.
      /// </summary>
      internal DateTime prevClickTime = DateTime.Now;

      // Arguments of a MoveTo call made before the first paint, replayed after it.
      internal int rowIndex;
      internal int colIndex;
      internal bool editorOn;
      internal bool setManagerPos;
      internal bool editorVisible;
      internal bool cursorToEnd;

      #endregion

      #region Events

      /// <summary>
      /// Handler chains of the only two events that keep their handlers in this class rather than
      /// in delayedEvents.
      /// </summary>
      private PaintingCompleted paintingCompletedHandlers;
      private ElredorMouseEventHandler doubleClickHandlers;

      /// <summary>
      /// Occurs after each paint of the grid.
      /// </summary>
      public event PaintingCompleted OnPaintingCompleted
      {
         // Delegate.Combine on a null chain returns the added handler alone, and Delegate.Remove
         // returns null once the last handler is gone, so a null field means no subscribers.
         // Adding the same handler twice makes it run twice per paint; one removal takes away only
         // its last occurrence.
         add { paintingCompletedHandlers = (PaintingCompleted)Delegate.Combine(paintingCompletedHandlers, value); }
         remove { paintingCompletedHandlers = (PaintingCompleted)Delegate.Remove(paintingCompletedHandlers, value); }
      }

      /// <summary>
      /// Occurs when the grid is double-clicked, with the row and column under the mouse.
      /// </summary>
      public new event ElredorMouseEventHandler DoubleClick
      {
         // The new modifier hides Control.DoubleClick, so handlers added through a plain Control
         // reference subscribe to the base EventHandler event, not to this one.
         add { doubleClickHandlers = (ElredorMouseEventHandler)Delegate.Combine(doubleClickHandlers, value); }
         remove { doubleClickHandlers = (ElredorMouseEventHandler)Delegate.Remove(doubleClickHandlers, value); }
      }

      /// <summary>
      /// This and the events below store their chains in the delayedEvents field with the event's
      /// name and a leading underscore. Each accessor pair follows the same Combine and Remove
      /// pattern, so adding an event means adding the matching field there.
      /// </summary>
      public event ElredorColumnDataEventHandler Sorted
      {
         add { delayedEvents._Sorted = (ElredorColumnDataEventHandler)Delegate.Combine(delayedEvents._Sorted, value); }
         remove { delayedEvents._Sorted = (ElredorColumnDataEventHandler)Delegate.Remove(delayedEvents._Sorted, value); }
      }
      public event ElredorColumnDataEventHandler Sorting
      {
         add { delayedEvents._Sorting = (ElredorColumnDataEventHandler)Delegate.Combine(delayedEvents._Sorting, value); }
         remove { delayedEvents._Sorting = (ElredorColumnDataEventHandler)Delegate.Remove(delayedEvents._Sorting, value); }
      }
      public event ElredorRowDataEventHandler FetchRowData
      {
         add { delayedEvents._FetchRowData = (ElredorRowDataEventHandler)Delegate.Combine(delayedEvents._FetchRowData, value); }
         remove { delayedEvents._FetchRowData = (ElredorRowDataEventHandler)Delegate.Remove(delayedEvents._FetchRowData, value); }
      }
      public event ElredorBeforeRowRemoveEventHandler BeforeRowRemoved
      {
         add { delayedEvents._BeforeRowRemoved = (ElredorBeforeRowRemoveEventHandler)Delegate.Combine(delayedEvents._BeforeRowRemoved, value); }
         remove { delayedEvents._BeforeRowRemoved = (ElredorBeforeRowRemoveEventHandler)Delegate.Remove(delayedEvents._BeforeRowRemoved, value); }
      }
      /// <summary>
      /// RowRemoved uses the same ElredorRowAddEventHandler delegate type as RowAdded, so one
      /// method can handle both, while BeforeRowRemoved has a delegate type of its own.
      /// </summary>
      public event ElredorRowAddEventHandler RowRemoved
      {
         add { delayedEvents._RowRemoved = (ElredorRowAddEventHandler)Delegate.Combine(delayedEvents._RowRemoved, value); }
         remove { delayedEvents._RowRemoved = (ElredorRowAddEventHandler)Delegate.Remove(delayedEvents._RowRemoved, value); }
      }
      public event ElredorBeforeRowAddEventHandler BeforeRowAdded
      {
         add { delayedEvents._BeforeRowAdded = (ElredorBeforeRowAddEventHandler)Delegate.Combine(delayedEvents._BeforeRowAdded, value); }
         remove { delayedEvents._BeforeRowAdded = (ElredorBeforeRowAddEventHandler)Delegate.Remove(delayedEvents._BeforeRowAdded, value); }
      }
      public event ElredorRowAddEventHandler RowAdded
      {
         add { delayedEvents._RowAdded = (ElredorRowAddEventHandler)Delegate.Combine(delayedEvents._RowAdded, value); }
         remove { delayedEvents._RowAdded = (ElredorRowAddEventHandler)Delegate.Remove(delayedEvents._RowAdded, value); }
      }
      public event ElredorPrepareNewRowEventHandler PrepareNewRow
      {
         add { delayedEvents._PrepareNewRow = (ElredorPrepareNewRowEventHandler)Delegate.Combine(delayedEvents._PrepareNewRow, value); }
         remove { delayedEvents._PrepareNewRow = (ElredorPrepareNewRowEventHandler)Delegate.Remove(delayedEvents._PrepareNewRow, value); }
      }
      public event ElredorBeforeRowPasteEventHandler BeforeRowPaste
      {
         add { delayedEvents._BeforeRowPaste = (ElredorBeforeRowPasteEventHandler)Delegate.Combine(delayedEvents._BeforeRowPaste, value); }
         remove { delayedEvents._BeforeRowPaste = (ElredorBeforeRowPasteEventHandler)Delegate.Remove(delayedEvents._BeforeRowPaste, value); }
      }
      public event ElredorCellValueChangingEventHandler CellValueChanging
      {
         add { delayedEvents._CellValueChanging = (ElredorCellValueChangingEventHandler)Delegate.Combine(delayedEvents._CellValueChanging, value); }
         remove { delayedEvents._CellValueChanging = (ElredorCellValueChangingEventHandler)Delegate.Remove(delayedEvents._CellValueChanging, value); }
      }
      public event ElredorCellDataEventHandler CellDirty
      {
         add { delayedEvents._CellDirty = (ElredorCellDataEventHandler)Delegate.Combine(delayedEvents._CellDirty, value); }
         remove { delayedEvents._CellDirty = (ElredorCellDataEventHandler)Delegate.Remove(delayedEvents._CellDirty, value); }
      }
      public event ElredorCellDataEventHandler UnboundCellData
      {
         add { delayedEvents._UnboundCellData = (ElredorCellDataEventHandler)Delegate.Combine(delayedEvents._UnboundCellData, value); }
         remove { delayedEvents._UnboundCellData = (ElredorCellDataEventHandler)Delegate.Remove(delayedEvents._UnboundCellData, value); }
      }
      /// <summary>
      /// All the row, column and selection change events share ElredorSelectionChangeEventHandler,
      /// so one handler method fits any of them.
      /// </summary>
      public event ElredorSelectionChangeEventHandler CurrentRowIndexChanging
      {
         add { delayedEvents._CurrentRowIndexChanging = (ElredorSelectionChangeEventHandler)Delegate.Combine(delayedEvents._CurrentRowIndexChanging, value); }
         remove { delayedEvents._CurrentRowIndexChanging = (ElredorSelectionChangeEventHandler)Delegate.Remove(delayedEvents._CurrentRowIndexChanging, value); }
      }
      public event ElredorSelectionChangeEventHandler CurrentRowIndexChanged
      {
         add { delayedEvents._CurrentRowIndexChanged = (ElredorSelectionChangeEventHandler)Delegate.Combine(delayedEvents._CurrentRowIndexChanged, value); }
         remove { delayedEvents._CurrentRowIndexChanged = (ElredorSelectionChangeEventHandler)Delegate.Remove(delayedEvents._CurrentRowIndexChanged, value); }
      }
      public event ElredorSelectionChangeEventHandler CurrentColumnIndexChanging
      {
         add { delayedEvents._CurrentColumnIndexChanging = (ElredorSelectionChangeEventHandler)Delegate.Combine(delayedEvents._CurrentColumnIndexChanging, value); }
         remove { delayedEvents._CurrentColumnIndexChanging = (ElredorSelectionChangeEventHandler)Delegate.Remove(delayedEvents._CurrentColumnIndexChanging, value); }
      }
      public event ElredorSelectionChangeEventHandler SelectionChanged
      {
         add { delayedEvents._SelectionChanged = (ElredorSelectionChangeEventHandler)Delegate.Combine(delayedEvents._SelectionChanged, value); }
         remove { delayedEvents._SelectionChanged = (ElredorSelectionChangeEventHandler)Delegate.Remove(delayedEvents._SelectionChanged, value); }
      }
      public event ElredorSelectionChangeEventHandler SelectedRowIndexChanging
      {
         add { delayedEvents._SelectedRowIndexChanging = (ElredorSelectionChangeEventHandler)Delegate.Combine(delayedEvents._SelectedRowIndexChanging, value); }
         remove { delayedEvents._SelectedRowIndexChanging = (ElredorSelectionChangeEventHandler)Delegate.Remove(delayedEvents._SelectedRowIndexChanging, value); }
      }
      public event ElredorSelectionChangeEventHandler SelectedRowIndexChanged
      {
         add { delayedEvents._SelectedRowIndexChanged = (ElredorSelectionChangeEventHandler)Delegate.Combine(delayedEvents._SelectedRowIndexChanged, value); }
         remove { delayedEvents._SelectedRowIndexChanged = (ElredorSelectionChangeEventHandler)Delegate.Remove(delayedEvents._SelectedRowIndexChanged, value); }
      }
      public event ElredorSelectionChangeEventHandler SelectedColumnIndexChanged
      {
         add { delayedEvents._SelectedColumnIndexChanged = (ElredorSelectionChangeEventHandler)Delegate.Combine(delayedEvents._SelectedColumnIndexChanged, value); }
         remove { delayedEvents._SelectedColumnIndexChanged = (ElredorSelectionChangeEventHandler)Delegate.Remove(delayedEvents._SelectedColumnIndexChanged, value); }
      }
      /// <summary>
      /// ClickUrl uses the same ElredorMouseEventHandler delegate type as the mouse events below.
      /// </summary>
      public event ElredorMouseEventHandler ClickUrl
      {
         add { delayedEvents._ClickUrl = (ElredorMouseEventHandler)Delegate.Combine(delayedEvents._ClickUrl, value); }
         remove { delayedEvents._ClickUrl = (ElredorMouseEventHandler)Delegate.Remove(delayedEvents._ClickUrl, value); }
      }
      public event ElredorRowDataEventHandler RowClick
      {
         add { delayedEvents._RowClick = (ElredorRowDataEventHandler)Delegate.Combine(delayedEvents._RowClick, value); }
         remove { delayedEvents._RowClick = (ElredorRowDataEventHandler)Delegate.Remove(delayedEvents._RowClick, value); }
      }
      /// <summary>
      /// The new modifier hides Control.MouseDown with a different delegate type; code that holds
      /// the grid as a Control still reaches the base MouseEventArgs event, and the same applies to
      /// MouseUp and MouseMove.
      /// </summary>
      public new event ElredorMouseEventHandler MouseDown
      {
         add { delayedEvents._MouseDown = (ElredorMouseEventHandler)Delegate.Combine(delayedEvents._MouseDown, value); }
         remove { delayedEvents._MouseDown = (ElredorMouseEventHandler)Delegate.Remove(delayedEvents._MouseDown, value); }
      }
      public new event ElredorMouseEventHandler MouseUp
      {
         add { delayedEvents._MouseUp = (ElredorMouseEventHandler)Delegate.Combine(delayedEvents._MouseUp, value); }
         remove { delayedEvents._MouseUp = (ElredorMouseEventHandler)Delegate.Remove(delayedEvents._MouseUp, value); }
      }
      public new event ElredorMouseEventHandler MouseMove
      {
         add { delayedEvents._MouseMove = (ElredorMouseEventHandler)Delegate.Combine(delayedEvents._MouseMove, value); }
         remove { delayedEvents._MouseMove = (ElredorMouseEventHandler)Delegate.Remove(delayedEvents._MouseMove, value); }
      }

      #endregion

      internal Image GridNewRowIcon
      {
         // The image is chosen on each read, so after Enabled changes, the next paint shows the
         // matching icon without any cached state.
         get { return Enabled ? gridNewRowIcon : gridNewRowIconDisabled; }
      }
   }
}
