/*
 * Holds the core state and logic of a data grid: rows, columns, tree nodes, scroll bars and many
 * layout flags, bound to an ElredorBindingListBase source. Binding starts in Bind or SetData and
 * goes through SetDataSource, which rewires the source's change events. SetFields or SetFieldsPD
 * then builds or relinks the columns from property descriptors, and RefreshRows reuses, creates or
 * removes grid rows to match the source. RefreshRows wraps its work in BeginUpdate and EndUpdate;
 * EndUpdate resets scroll bars, filters, value ranges and groups before a final refresh. Validate,
 * Search and Replace work on the rows once they exist.
 */
using Weltador.Elredor;
using Weltador.Elredor.Core;
using Weltador.Elredor.Data;
using Weltador.Elredor.Windows;
using Weltador.Elredor.Windows.Forms;
using Weltador.Elredor.Windows.Forms.DataGrid.Properties;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
	[DefaultProperty("Rows")]
	public partial class ElredorDataGridComponent : IDisposable
	{
	  private System.Collections.ArrayList sourceArr = new System.Collections.ArrayList();
	  
	  private System.Collections.Hashtable cellHash = new System.Collections.Hashtable();

		/// <summary>
		/// Column indexes of the display and key members of a tree grid; they stay -1 until
		/// BuildTree looks them up in the column collection.
		/// </summary>
		internal int displayIndex = -1;
		internal int keyIndex = -1;
		internal int parentIndex = -1;
		/// <summary>
		/// Shares the item-change handler that SetDataSource gives the main rows collection.
		/// </summary>
		internal ElredorDataGridRowCollection groupedRows = new ElredorDataGridRowCollection();
		internal Weltador.Elredor.Data.ElredorBindingListBase dataSource;
		internal ElredorDataGridComponentProperties properties;
		internal ElredorDataGridRowCollection rows;
		internal ElredorDataGridNodeCollection treeNodes;
		/// <summary>
		/// Tree nodes for tree-type grids, kept in a list; GetTreeNode(int) reads this list at
		/// position rowIndex.
		/// </summary>
		internal System.Collections.ArrayList expandedNodes = new System.Collections.ArrayList();
		internal ElredorDataGridComponent.ArrayListEx expandedDetails;
		private System.Collections.ArrayList visibleDetails = new System.Collections.ArrayList();
		internal ElredorContextMenuStripEx contextMenuDetail = new ElredorContextMenuStripEx();
		internal VScrollEx vScroll;
		internal HScrollEx hScroll;
		internal ElredorDataGridRow topMasterRow;
		internal ElredorDataGridComponent.DetailInfo detailInfo;
		internal ElredorDataGridRow rowDragRow;
		private Point mouseDownPoint = Point.Empty;
		private Point mouseDownSelect = Point.Empty;
		/// <summary>
		/// Cells outside the column loop that Validate also checks for empty text; only the values
		/// of this table are read.
		/// </summary>
		internal System.Collections.Hashtable unboundMandatoryCells = new System.Collections.Hashtable();
		internal ElredorDataGridErrors errors = new ElredorDataGridErrors();
		internal ElredorDataGridEditor editor;
		private ElredorCellCustomPaintEventArgs cellCustomPaintEventArgs = new ElredorCellCustomPaintEventArgs();
		/// <summary>
		/// Cleared while RefreshRows rebuilds the rows and set again once they are in place.
		/// </summary>
		private bool recalcNodesHeight = true;
		internal bool setColumnHeaderHeight = true;
		internal bool setColumnCaptionHeaderHeight = true;
		internal bool setGridCaptionHeight = true;
		internal bool calcTopVisibleRowsHeight = true;
		private int prevColumn = -1;
		private int colReposOffset = -1;
		private int colResize = -1;
		private int rowResize = -1;
		internal bool refreshAfterVisibleChange = true;
		private Font prevDetailBarFont;
		private short iDetailToolDistance = 5;
		private short iDetailToolTopMargin = 5;
		private short iDetailNonBorderWidth = 4;
		private short iDetailBarHeight = -1;
		private short iDetailBarStartPos = 12;
		private short iDetailVerticalRightMargin = 7;
		private short iDetailButtonWidth = 12;
		private Rectangle rDetailZoomButton = Rectangle.Empty;
		internal bool showVScroll = true;
		internal bool showHScroll = true;
		internal bool bBothScrollReset = true;
		internal bool paintFirstTime = true;
		internal bool isDirty;
		private ElredorDataGrid dataGrid;
		private int resizeStartPos = -1;
		private int resizeEndPos = -1;
		private int dgTopindex = -1;
		private int verticalDetailItemMaxWidth = -1;
		private bool deselect = true;
		private Bitmap dashLineBackGround;
		private Bitmap reposBackGround;
		private ElredorSelectionChangeEventArgs currentRowIndexChangeEventArgs;
		private ElredorSelectionChangeEventArgs selectionChangeEventArgs;
		private ElredorSelectionChangeEventArgs selectedRowIndexChangeEventArgs;
		private ElredorSelectionChangeEventArgs selectedColumnIndexChangeEventArgs;
		private ElredorMouseEventArgs clickUrlEventArgs;
		private int prevRow = -1;
		private bool resetSelection = true;
		/// <summary>
		/// A value above -1 marks a freeze that EndUpdate applies again when the control asks for
		/// it and rows exist.
		/// </summary>
		internal int freezingFieldCount = -1;
		internal int freezingLeftField;
		internal int currentRow;
		internal int columnLeftPosition;
		internal int columnRightIndex;
		internal int columnsRightPosition;
		internal int columnLeftIndex = -1;
		internal int rowBottomIndex;
		internal int rowTopIndex;
		internal short rowBottomPosition;
		/// <summary>
		/// Cache of the source's property descriptors, filled by GetAllSourceColumns and fetched
		/// again only while it is null or empty.
		/// </summary>
		private PropertyDescriptorCollection allDataBoundColumns;
		internal bool inDetailsWidthCalc;
		private bool resizeRowHeaders;
		private bool resizeColumnHeaders;
		internal bool redrawBitmaps;
		internal bool editorShowInControlEnter;
		private System.Drawing.Rectangle rect = System.Drawing.Rectangle.Empty;
		private int iStartRow = -1;
		private int iStartCol = -1;
		private int iDropColCount = -1;
		private int iDropRowCount = -1;
		/// <summary>
		/// Consumed once by EndUpdate, which regroups the rows of a group grid and then clears the
		/// flag.
		/// </summary>
		internal bool refreshGroupsOnCellChange;
		private bool callSort;
		internal bool bBothScrollResetMax;
		internal bool bBothScrollRepos;
		/// <summary>
		/// Guards the one-time column fill in EndUpdate; once true, later auto-fill calls only
		/// reset the scroll bars.
		/// </summary>
		private bool allFieldsFilled;
		internal int columnTopPos;
		private int nodeNo;
		private ElredorDataGridCell fourcedCell;
		internal Graphics gDisplayingRowsBmp;
		internal Graphics gDisplayingColsBmp;
		internal Graphics gHeaderBmp;
		private ElredorRTLGraphics headerGraphics;
		private Timer rowUnmarkTimer;

		internal ElredorDataGridComponent.Bounds bounds;

		internal Bitmap displayingRowsBmp;
		internal Bitmap displayingColsBmp;
		internal Bitmap headerBmp;
		private SolidBrush brush;
		private Pen pen;
		private ElredorDataGridColumn rc_column;
		private ElredorDataGridNode dgTreeNode;
		private ElredorDataGridRowCollection dgRows;
		private ElredorDataGridRow dgRow;
		private ElredorDataGridColumn dgColumn;
		private int dgTreeColWidth;
		private int dgGroupWidth;
		private bool dgGroupChangingFromNext;
		private ElredorDataGridColumn dc_column;
		private bool bButtonClicked;
		private bool onNewRow;
		private bool onNodeExpandIcon;
		private bool setDragCollection;
		private bool enableRect;
		private bool isInDropDownButton;
		private ElredorDataGridCell prevCell;
		private ElredorDataGridRow md_row;
		private short distance;
		private int rowM;
		private int colM;
		private bool columnRepositionStarted;
		private ElredorDataGridCell onDirtyDropDownCell;
		private bool refreshGrid;
		private bool showFilterDropDown;

		private ElredorDataGridComponent()
		{
		}

		public ElredorDataGridComponent(ElredorDataGrid elredorDataGrid) : this(new ElredorDataGridComponentProperties(), elredorDataGrid)
		{
		}

		/// <summary>
		/// Order matters here: rows, expandedDetails and bounds are built before the scroll bars,
		/// because the horizontal bar takes bounds.Rect, and properties is assigned before the bar
		/// takes its defaultColumns. Properties gets links back to both the control and this
		/// component.
		/// </summary>
		public ElredorDataGridComponent(ElredorDataGridComponentProperties componentProperties, ElredorDataGrid elredorDataGrid)
		{
			this.rows = new ElredorDataGridRowCollection(this);
			this.expandedDetails = new ElredorDataGridComponent.ArrayListEx(this);
			this.bounds = new ElredorDataGridComponent.Bounds(this);
			this.properties = componentProperties;
			this.properties.ctrl = elredorDataGrid;
			this.properties.grid = this;
			this.dataGrid = elredorDataGrid;
			this.rows.treeStyleGroup.grid = this;

			// 
			// HScrollEx
			// 
			this.hScroll = new HScrollEx();
			this.hScroll.isInternal = true;
			this.hScroll.LargeChange = 1;
			this.hScroll.Location = new System.Drawing.Point(0, 224);
			this.hScroll.Size = new System.Drawing.Size(264, ElredorDPIUtilities.Scale(16));
			this.hScroll.Visible = false;
			this.hScroll.fileds = this.properties.defaultColumns;
			this.hScroll.clientRect = this.bounds.Rect;
			this.hScroll.MouseEnter += new EventHandler(this.hScroll_MouseEnter);
			this.hScroll.ValueChanged += new EventHandler(this.hScroll_ValueChanged);
			this.hScroll.MouseLeave += new EventHandler(this.hScroll_MouseLeave);
			this.hScroll.TabStop = false;
			dataGrid.Controls.Add(this.hScroll);

			// 
			// VScrollEx
			// 
			this.vScroll = new VScrollEx(this);
			this.vScroll.LargeChange = 1;
			this.vScroll.Location = new System.Drawing.Point(264, 0);
			this.vScroll.Size = new System.Drawing.Size(ElredorDPIUtilities.Scale(16), 224);
			this.vScroll.Visible = false;
			this.vScroll.ValueChanged += new EventHandler(this.vScroll_ValueChanged);
			this.vScroll.TabStop = false;
			dataGrid.Controls.Add(this.vScroll);
			// Both bars are created hidden at fixed starting sizes, with their thickness scaled
			// for DPI; these positioning calls run last, once both bars exist and are in the
			// control's collection.
			SetVScrollPos();
			SetHScrollPos();
		}

		/// <summary>
		/// Perform Validation of the Grid 
		/// </summary>
		/// <returns>bool: valid or not</returns>
		public bool Validate()
		{
			// Delayed unbound-cell-data events are raised first, one per pending entry, so unbound
			// cells hold their text before the empty checks below read it.
			if (dataGrid.delayedEvents._UnboundCellData != null)
			{
				for (int i = 0; i < this.rows.unboundCellData.Count; i++)
				{
					dataGrid.delayedEvents.OnUnboundCellData((ElredorCellDataEventArgs)this.rows.unboundCellData[i]);
				}
			}

			ElredorDataGridCell cell = null;
			ElredorDataGridColumn column = null;
			ElredorDataGridDisplayingColumns columns = this.properties.DisplayingColumns;
			// Only displaying columns are checked, and a column is visited when it is mandatory,
			// edit-once or both. Example: in a column that is both, an empty cell gets the
			// mandatory-field message and is locked to ReadOnly in the same pass.
			for (int i = 0; i < columns.Count; i++)
			{
				column = columns[i];
				bool editOnce = (column.EditMode == ElredorDataGridEditMode.EditOnce);
				if (column.Mandatory || editOnce)
				{
					for (int j = 0; j < this.rows.Count; j++)
					{
						cell = this.rows[j][column.index];
						if (column.Mandatory && ElredorString.IsEmpty(cell.Text))
						{
												cell._Error = Weltador.Elredor.Windows.Forms.DataGrid.Properties.Resources.IndicateMandatoryFields;
												}

						if (editOnce)							
						{
							cell.EditMode = ElredorDataGridEditMode.ReadOnly;
						}
					}
				}
			}

			foreach (ElredorDataGridCell ecell in this.unboundMandatoryCells.Values)
			{
				if (ElredorString.IsEmpty(ecell.Text))
				{
					ecell._Error = Weltador.Elredor.Windows.Forms.DataGrid.Properties.Resources.IndicateMandatoryFields;
				}
			}

			// Cells and whole rows recorded as edit-once are locked as well; for a row, the cells
			// from 0 up to the displaying column count minus one are set ReadOnly.
			for (int i = 0; i < this.rows.cellsInEditOnce.Count; i++)
			{
				((ElredorDataGridCell)this.rows.cellsInEditOnce[i]).EditMode = ElredorDataGridEditMode.ReadOnly;
			}

			ElredorDataGridRow row = null;
			for (int i = 0; i < this.rows.rowsInEditOnce.Count; i++)
			{
				row = (ElredorDataGridRow)this.rows.rowsInEditOnce[i];
				for (long j = 0; j < columns.Count; j++)
				{
				row[j].EditMode = ElredorDataGridEditMode.ReadOnly;
				}

			}

			// The result comes only from the errors collection; true means it is empty after these
			// passes.
			return errors.Count == 0;
		}		
		/// <summary>
		/// Returns a node only for tree and tree-style-group grids, read from expandedNodes by
		/// position; any other grid type, or a rowIndex at or beyond the list's count, gives null.
		/// </summary>
		public ElredorDataGridNode GetTreeNode(int rowIndex)
		{
			ElredorDataGridNode node = null;

			switch (this.properties.gridType)
			{
				case ElredorDataGridType.TreeType	:
				case ElredorDataGridType.TreeStyleGroupType :
					if (this.expandedNodes.Count > rowIndex)
					{
						node = (ElredorDataGridNode)this.expandedNodes[rowIndex];
					}
					break;
				default			: break;
			}

			return node;
		}

		/// <summary>
		/// Reads the node stored on the row itself, so it works for any grid type; a null row gives
		/// null.
		/// </summary>
		public ElredorDataGridNode GetTreeNode(ElredorDataGridRow row)
		{
			if (row != null)
			{
				return row.node;
			}
			return null;
		}

		/// <summary>
		/// Suspends the painting of the DataGrid until the EndUpdate method is called.
		/// </summary>
		public void BeginUpdate()
		{
			this.BeginUpdate(true);
		}

		/// <summary>
		/// Suspends the painting of the DataGrid until the EndUpdate method is called.
		/// </summary>
		public void BeginUpdate(bool hideEditors)
		{
			// Both flags are set back by EndUpdate, refreshAfterVisibleChange partway through and
			// rows.endUpdate at its end, so each call here needs a matching EndUpdate.
			this.rows.endUpdate = false;
			this.refreshAfterVisibleChange = false;
			if (hideEditors)
			{
				this.dataGrid.HideEditors(false);
			}
		}

		/// <summary>
		/// Resumes painting the DataGrid after painting is suspended by the BeginUpdate method.
		/// </summary>
		public void EndUpdate()
		{
			// Layout work runs only after the control has finished initializing; the filter,
			// freezing, column and group steps below run either way.
			if (dataGrid.endInit)
			{
				if (properties.autoFillColumns && dataGrid.Width > 0 && dataGrid.Height > 0)
				{
					// First auto-fill pass on a sized control: build the captions, recompute the
					// top row heights, and reset both scroll bars with bBothScrollReset forced
					// true, restoring its old value after. Then all columns are filled to the
					// width. Later passes only reset the scrolls.
					if (!this.allFieldsFilled)
					{
						Paint_Init_Caption_ColumnsCaption();
						calcTopVisibleRowsHeight = true;
						bool old = this.bBothScrollReset;
						bBothScrollReset = true;
						ResetScrollBars();
						vScroll.SetMaximumValue();
						bBothScrollReset = old;
						properties.defaultColumns.FillAllColumns();
						this.allFieldsFilled = true;	
					}
					else
					{
						// rows.endUpdate is raised only around the ResetGridScrolls call and
						// lowered again until the end of this method.
						rows.endUpdate = true;
						ResetGridScrolls(true, true);						
						rows.endUpdate = false;
					}
				}
				else
				{
					ResetGridScrolls(false, true);
				}
			}

			// Filters are applied again only when there are rows and at least one filter is
			// selected.
			if (rows.Count > 0 && properties.selectedFilters.Count > 0)
            {
                rows.ResetFilters();
            }
			
			refreshAfterVisibleChange = true;
			// columnRightIndex is set to the full column count before freezing is enabled again
			// with the stored count and left field.
			if(dataGrid.refreshFreezing && rows.Count > 0 && freezingFieldCount > -1)
			{
				this.columnRightIndex = properties.defaultColumns.Count;
				dataGrid.EnableFreezing(freezingFieldCount, freezingLeftField);
			}
			this.SetContextMenuDetails(false);
			ElredorDataGridColumn column = null;

			// Both counts are read once; a cell is reached by the default-column position i, not
			// by the column's own index.
			int cc = properties.defaultColumns.Count;
			int vc = rows.VisibleRowCount();
			for (int i = 0; i < cc; i++)
			{
				column = properties.defaultColumns[i];
				// A side that is available but holds no values gets its arrays reset. Example:
				// minAvailable true with zero minValues and maxAvailable false resets only the low
				// side.
				bool resetLow = column.valueRange.minAvailable && column.valueRange.minValues.Count == 0;
				bool resetHigh = column.valueRange.maxAvailable && column.valueRange.maxValues.Count == 0;
				if (resetHigh || resetLow)
				{
					column.valueRange.ResetArrays(resetLow, resetHigh);
																	}

				// Only rows reached through a visible index are checked, so hidden or filtered
				// rows are skipped here.
				if (column.valueRange.minAvailable || column.valueRange.maxAvailable)
				{
					for (int j = 0; j < vc; j++)
					{
						column.ValidateRangeRemarkOnly(rows.GetRowAtVisibleIndex(j).cells[i]);
														}
													}
				// Data-format columns mark each visible cell as not validated, so the check runs
				// for it again.
				if (column.IsUsingDataFormat())
				{
				for (int j = 0; j < vc; j++)
				{
					ElredorDataGridRow row = rows.GetRowAtVisibleIndex(j);
						if (row != null)
						{
							row.cells[i].validated = false;
						}
					}
				}
			}

			// Only group grid types with grouped columns regroup, and only when a cell change
			// asked for it; the flag is cleared so the next EndUpdate skips this step.
			if (properties.gridType == ElredorDataGridType.TreeStyleGroupType || properties.gridType == ElredorDataGridType.MergeCellGroupType)
			{
				if (properties.groupedColumns.Count > 0 && refreshGroupsOnCellChange)
				{
					this.rows.RefreshGroups();
					refreshGroupsOnCellChange = false;
				}
			}
			// rows.endUpdate is restored before the final refresh, which runs only when the rows
			// collection asked for one.
			this.rows.endUpdate = true;
			if (this.rows.refresh)
			{
				dataGrid._Refresh();
			}
		}

		/// <summary>
		/// Sets each default column's width to fit its content plus icons and image, then
		/// recomputes the total width, resets the horizontal scroll maximum, repaints and resets
		/// the editors. The first column of a tree-style-group grid is sized differently: the
		/// icon-and-image part plus the larger of maxFieldTextWidth and iconWidthDStation plus the
		/// widest text in its rows.
		/// </summary>
		private void OptimizeAllColumns()
		{
			bool isFirstColTreeStyle = properties.gridType == ElredorDataGridType.TreeStyleGroupType;
			int fieldHeaderTextWidth = 0;
			int fieldTextWidth = 0;
			int maxFieldTextWidth = 0;
			int iconWidthDStation = 0;
			if (isFirstColTreeStyle)
			{
				iconWidthDStation = GetOptimizedSubWidthFirstColumn();
			}

			int width = 0;

			for (int i = 0; i < properties.defaultColumns.Count; i++)
			{
				// dataGrid.column is a field on the control that this loop overwrites; after the
				// loop it holds the last default column.
				dataGrid.column = properties.defaultColumns[i];
				if (isFirstColTreeStyle && i == 0)
				{
					fieldHeaderTextWidth = rows.MaxTextWidthInColumn(dataGrid.column.index, false);
					fieldTextWidth = dataGrid.column.TextWidth();
					maxFieldTextWidth = fieldTextWidth > fieldHeaderTextWidth ? fieldTextWidth : fieldHeaderTextWidth;
					width = GetColumnIconsSubWidth(dataGrid.column) + dataGrid.column.ImageWidth();
					// Example with icons and image 20, widest row text 60, column text 50 and
					// iconWidthDStation 15: the larger text is 60, and 80 < 95 holds, so the width
					// is 95. With column text 90 instead, 110 < 95 fails and the width is 110.
					if (width + maxFieldTextWidth < width + iconWidthDStation + fieldHeaderTextWidth)
					{
						width = width + iconWidthDStation + fieldHeaderTextWidth;
					}
					else
					{
						width = width + maxFieldTextWidth;
					}
				}
				else
				{
					// Every other column adds its widest row text, measured with the flag true, to
					// its icons and image; no second text width is compared.
					width = rows.MaxTextWidthInColumn(dataGrid.column.index, true) + GetColumnIconsSubWidth(dataGrid.column) + dataGrid.column.ImageWidth();
				}

				dataGrid.column.width = width;
			}

			properties.defaultColumns.RecalcTotalWidth();
			showHScroll = true;
			hScroll.SetMaximumValue();
			paintFirstTime = true;
			dataGrid._Refresh();
			dataGrid.ResetEditors();
		}

		/// <summary>
		/// Re-set the binding
		/// </summary>
		public void Rebind()
		{
			// Rebinds the current source with rowsOnly true, so the columns are kept and relinked
			// by SetFieldsPD rather than rebuilt.
			Bind((object)this.dataSource, true);
		}

		
		public void Bind(object dataSource, bool rowsOnly)
		{
			// An object that is not an ElredorBindingListBase leaves dataSource null.
			this.dataSource = dataSource as ElredorBindingListBase;
			SetDataSource(false);
			if (rowsOnly)
			{
				SetFieldsPD();
				BindAllRows();
			}
			else
			{
				Bind();
			}
		}

		/// <summary>
		/// Create new empty row. Search using this method is not possible.
		/// </summary>
		public ElredorDataGridRow NewEmptyRow()
		{
			// RefreshRows creates its rows through this method and adds them to the collection
			// itself; NewRow passes true to the row constructor instead.
			return new ElredorDataGridRow(this.rows, false);
		}
		/// <summary>
		/// Create new empty row and add to the rows collection
		/// </summary>
		public ElredorDataGridRow NewRow()
		{
			return new ElredorDataGridRow(this.rows, true);
		}

		/// <summary>
		/// Search in the grid starting with lastSearchedRow, only searchRow & searchColumn if and only if they are larger than -1
		/// </summary>
		/// <param name="searchValue">
		/// value to search
		/// </param>
		/// <param name="lastSearchedRow">
		/// Starting row index to search
		/// </param>
		/// <param name="rowIndex">
		/// Row index: matching row index
		/// </param>
		/// <returns>
		/// Flase:	1.Value not found in the grid
		///			2.User cancelled the operation
		/// True:	Value found
		/// </returns>
		public bool Search(object searchValue, ref int lastSearchedRow, ref int rowIndex, ref int columnIndex, int searchRow, int searchCol, ElredorDataGridSearchParameters searchParameters, bool directionDown, bool incrementSearch)
		{
			// A searchRow inside the visible rows limits the search to that one row, and the
			// matching column is reported through columnIndex.
			if (searchRow > -1 && searchRow < this.rows.visibleRows.Count)
			{
				this.rows.GetRowAtVisibleIndex(searchRow).Search(searchValue, ref columnIndex, searchCol, searchParameters);
			}
			else
			{
				if (searchCol > -1)
				{
					bool checkOnlyThisColumn = (searchParameters & ElredorDataGridSearchParameters.FindIncurrentField) == ElredorDataGridSearchParameters.FindIncurrentField;

					int endRow = this.rows.VisibleRowCount();
					ElredorDataGridRow lastRow = null;
					// Scanning starts one row past lastSearchedRow in the chosen direction.
					// Example: with lastSearchedRow 3, a downward search checks visible rows 4 up
					// to the last one, and an upward search checks 2, 1 and 0.
					int startingRow = lastSearchedRow + (directionDown ? 1 : -1);
					while (!(directionDown ? startingRow == endRow : startingRow < 0))
					{
						lastRow = this.rows.GetRowAtVisibleIndex(startingRow);
						if (lastRow != null)
						{
							// Without FindIncurrentField the row's own Search looks across its
							// cells, and a columnIndex above -1 counts as a hit; with it, only the
							// cell at searchCol is compared.
							if (!checkOnlyThisColumn)
							{
								lastRow.Search(searchValue, ref columnIndex, searchCol, searchParameters);
								if (columnIndex > -1)
								{
									rowIndex = startingRow;
									return true;
								}
							}
							else
							{
								if (lastRow[(long)searchCol].IsValueEqualTo(searchValue, searchParameters))
								{
									rowIndex = startingRow;
									columnIndex = searchCol;
									return true;
								}
							}
						}
						if (directionDown)
						{
							startingRow++;
						}
						else
						{
							startingRow--;
						}
					}
					// A miss in a non-incremental search resets lastSearchedRow to -1 and shows
					// the completion message, so the next downward search starts at row 0.
					if (!incrementSearch)
					{
						lastSearchedRow = -1;
						ElredorMessageBox.Show(Weltador.Elredor.Windows.Forms.DataGrid.Properties.Resources.SearchCompletedMessage, Weltador.Elredor.Windows.Forms.DataGrid.Properties.Resources.SearchCompleted, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, (IWin32Window)null);
					}
					return false;
				}
				else
				{
					// With no column given, the rows collection searches the whole grid; a miss
					// shows the same completion message.
					if (this.rows.Search(searchValue, ref rowIndex, ref columnIndex, searchParameters))
					{
						return true;
					}
					else
					{
						ElredorMessageBox.Show(Weltador.Elredor.Windows.Forms.DataGrid.Properties.Resources.SearchCompletedMessage, Weltador.Elredor.Windows.Forms.DataGrid.Properties.Resources.SearchCompleted, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, (IWin32Window)null);
					}
				}
			}
			return false;
		}

		public void Replace(object replaceValue, int rowIndex, int columnIndex)
		{
			// Row indexes outside the visible range are ignored, and the index counts visible rows
			// only.
			if (rowIndex > -1 && rowIndex < this.rows.VisibleRowCount())
			{
				this.rows.GetVisibleRow(rowIndex).Replace(replaceValue, columnIndex);
			}
		}

		
		/// <summary>
		/// Full rebind: bound columns, detail columns and all rows are cleared, and SetFields
		/// rebuilds the columns from the source before any row is loaded. An empty source stops
		/// after the columns, and in grid design mode rows are never loaded.
		/// </summary>
		internal void Bind()
		{
			properties.columns.ClearBoundedItems();
			properties.columns.detailColumns.Clear();
			
			rows.Clear();
            
            SetFields();			
			if (dataSource.Count < 1)
			{
				return;
			}

			// if we open the grid in 'design mode' do not bind with rows
			if (!this.dataGrid.GridDesignMode)
			{
				RefreshRows();
			}
			paintFirstTime = true;
		}

		internal void SetData()
		{
			// Binding happens only when the source is set and not DBNull, and the grid has a
			// parent or is in design mode. For tree-style-group grids not already on backup, the
			// expanded nodes are saved into a fresh list before the rebind. bindOnlyRows then
			// picks between relinking columns and loading rows, or a full Bind.
			bool sourceNotNull = this.dataGrid.Parent != null || this.dataGrid.GridDesignMode;
			if ((object)this.dataSource != null && (object)this.dataSource != System.Convert.DBNull)
			{
				if (sourceNotNull)
				{
					this.SetDataSource(this.dataGrid.GridDesignMode);
					if (properties.gridType == ElredorDataGridType.TreeStyleGroupType && !properties.onBackup)
					{
						this.rows.treeStyleGroup.expandedNodesBackUp = new System.Collections.ArrayList();
						this.rows.treeStyleGroup.BackupExpandedNodes(this.rows.treeStyleGroup.expandedNodesBackUp);
					}
					if (properties.bindOnlyRows)
				{
					SetFieldsPD();
					BindAllRows();
				}
				else
				{
					Bind();
				}
				this.dataGrid._Refresh();
			}
			}
			else
			{
				// SetFieldsPD skips all its column work while dataSource is null, so this path
				// only reapplies the grouping columns.
				if (this.dataGrid.GridDesignMode && this.dataGrid.Parent == null)
				{
					SetDataSource(true);
					SetFieldsPD();
				}
			}
		}

		/// <summary>
		/// Delegates are removed by matching target and method, so removing handlers that were
		/// never added does nothing. Calling this before AddSourceEvents keeps repeated calls on
		/// the same source at one subscription per event.
		/// </summary>
		private void RemoveSourceEvents()
		{
			if (dataSource != null)
			{
				dataSource.ColumnChanged -= new Weltador.Elredor.Data.ElredorColumnChangedEventHandler(dataSource_ColumnChanged);
				dataSource.PositionChanged -= new EventHandler(dataSource_PositionChanged);
				dataSource.ListChanged -= new ListChangedEventHandler(dataSource_ListChanged);
			}
		}

		private void AddSourceEvents()
		{
			if (dataSource != null)
			{
				dataSource.ColumnChanged += new Weltador.Elredor.Data.ElredorColumnChangedEventHandler(dataSource_ColumnChanged);
				dataSource.PositionChanged += new System.EventHandler(dataSource_PositionChanged);
				dataSource.ListChanged += new ListChangedEventHandler(dataSource_ListChanged);
			}
		}

		/// <summary>
		/// allowEdit is copied only when the source forbids editing, so this step can switch
		/// editing off but never back on. The rows and groupedRows collections share one
		/// item-change handler, OnRowCellChanged.
		/// </summary>
		internal void SetDataSource(bool useBaseBindingContext)
		{
			RemoveSourceEvents();

			if (dataSource != null && !dataSource.AllowEdit)
			{
				properties.allowEdit = dataSource.AllowEdit;
			}

			if (dataSource != null)
			{
				rows._ItemChange = new ItemChangeEventHandler(OnRowCellChanged);
				groupedRows._ItemChange = rows._ItemChange;
			}

			AddSourceEvents();
		}
		
		internal void BuildTree()
		{
			// A tree is built only for tree-type grids whose parent, display and key members are
			// all set; any other case leaves treeNodes untouched.
			if (properties.gridType != ElredorDataGridType.TreeType || properties.parentMember == null || properties.displayMember == null ||properties.keyMember == null)
            {
                return;
            }

			this.treeNodes.Clear();

			this.displayIndex = properties.columns[properties.displayMember].index;
			this.keyIndex = properties.columns[properties.keyMember].index;
			// keySuffix is reset before SetTree fills treeNodes from the top level down.
			properties.keySuffix = -1;

			SetTree(this.treeNodes, "", true);
		}

		/// <summary>
		/// Loads rows only when a source is set and the grid is not in design mode; the columns are
		/// left as they are.
		/// </summary>
		internal void BindAllRows()
		{
			if (dataSource != null && !dataGrid.GridDesignMode)
			{
				RefreshRows();
			}
		}

		internal PropertyDescriptorCollection GetAllSourceColumns()
		{
			// Retrieve all columns bound to the grid, including  them ids
			if (allDataBoundColumns == null || allDataBoundColumns.Count == 0)
			{
				// The descriptors are fetched from the control once and reused; an empty result is
				// fetched again on the next call.
				allDataBoundColumns = dataGrid.GetAllSourceColumns(new PropertyDescriptorCollection(null), this.dataSource);				
			}
			return allDataBoundColumns;
		}

		/// <summary>
		/// Appends one column per source property after the columns already present, so the column
		/// for descriptor i sits at index i + colLen. Example: with 2 existing columns and 3
		/// properties, the new ones land at 2, 3 and 4, each 90 wide, visible and initialized from
		/// its descriptor.
		/// </summary>
		private void SetFields()
		{
			PropertyDescriptorCollection propertyDescriptorCollection = GetAllSourceColumns();
            ElredorDataColumn column = null;
			if (propertyDescriptorCollection == null)
			{
					return;
				}

			int colLen = properties.columns.Count;

			ElredorDataGridColumn gridColumn = null;
			for (int i = 0; i < propertyDescriptorCollection.Count; i++)
			{
				column = (ElredorDataColumn)propertyDescriptorCollection[i];
				properties.columns.Add(column.Name, ((MemberDescriptor)column).DisplayName, 90, Type.GetTypeCode(((PropertyDescriptor)column).PropertyType));
				gridColumn = properties.columns[i + colLen];
				gridColumn.Visible = true;
				gridColumn.DefaultVisible = true;
				properties.InitField(column, gridColumn);
			}

			// Detail columns need the row drop-down button, which needs a row header at least 35
			// wide; the horizontal bar is repositioned when the header grows.
			if (properties.columns.detailColumns.Count > 0)
			{
				properties.showRowDropDownButton = true;
				if (properties.rowHeaderWidth < 35)
				{
					properties.rowHeaderWidth = 35;
					SetHScrollPos();
				}
			}
			// Assigning GroupingColumns to itself runs the property's setter again with the
			// current value after the columns change.
			properties.GroupingColumns = properties.GroupingColumns;

			//Add the column info in dictionary also
			BuildColumnInfoDictionary();
		}

        /// <summary>
        /// Relinks existing columns to a source instead of rebuilding them. Bound columns whose
        /// attribute name is no longer among the descriptors are hidden by default and flagged. A
        /// descriptor matching a column by name, with the true flag, is attached to that column
        /// only if it has no data column yet, and is then refreshed through ReInintField.
        /// Descriptors with no column are listed in nonSerializableBoundedFields.
        /// </summary>
        internal void SetFieldsPD()
		{
			if (dataSource != null)
			{
				RemoveSourceEvents();

				PropertyDescriptorCollection propertyDescriptorCollection = GetAllSourceColumns();
				PropertyDescriptor column = null;
				ElredorDataGridColumn gridColumn = null;

				if (propertyDescriptorCollection == null)
				{
					return;
				}

                ElredorDataGridColumnCollection columns = properties.columns;
				int indx = columns.Count;

				for (int i = 0; i < indx; i++)
				{
					gridColumn = columns[i];
					gridColumn.isAttributeNameChanged = false;
					// Example: a bound column for a property the new source lacks gets
					// DefaultVisible false and isAttributeNameChanged true; every other column has
					// that flag cleared above.
					if (gridColumn.bound && !properties.ContainsInPDs(propertyDescriptorCollection, gridColumn.attributeName))
						{
						gridColumn.DefaultVisible = false;
						gridColumn.isAttributeNameChanged = true;
					}
				}

				indx = propertyDescriptorCollection.Count;

				// Ensure that the colection doesn't contains left over stale data.
				columns.nonSerializableBoundedFields.Clear();

				for (int i = 0; i < indx; i++)
				{
					column = propertyDescriptorCollection[i];

					if (columns.Contains(column.Name, true))
					{
						gridColumn = columns[column.Name];
						if (gridColumn.elredorDataColumn == null)
				{
                            gridColumn.elredorDataColumn = (ElredorDataColumn)column;
							ReInintField(gridColumn);
						}
					}
					else
						{
						columns.nonSerializableBoundedFields.Add(column.Name);
					}
				}

				if (this.properties.columns.detailColumns.Count > 0)
				{
					this.properties.showRowDropDownButton = true;
					// Unlike SetFields, the header is widened to 35 only when row headers are
					// shown.
					if (this.properties.rowHeaderWidth < 35 && this.dataGrid.rowHeaders)
					{
						properties.rowHeaderWidth = 35;
						SetHScrollPos();
						}
					}
				}
			
			AddSourceEvents();
			properties.GroupingColumns = properties.GroupingColumns;
		}

		internal void TrySort()
		{
			ElredorDataGridColumn column = properties.columns.sortedColumn;
			// Sorts only when there is a sorted column with an order other than None and at least
			// one visible row; the ascending flag comes from the column's order.
			if (column != null && column.sortOrder != ElredorDataGridSortOrder.None && rows.visibleRows.Count > 0)
			{
				rows.Sort(column.index, column.sortOrder == ElredorDataGridSortOrder.Ascending);
				}
			}

		private void BuildColumnInfoDictionary()
		{
			// Maps each default column to true and each other visible column to false. The
			// ContainsKey check keeps a column found in both lists at true and avoids adding a key
			// that is already present.
			properties.ColumnInfoDictionary.Clear();

			foreach (ElredorDataGridColumn column in properties.defaultColumns)
			{
				properties.ColumnInfoDictionary.Add(column, true);
			}
                
			foreach (ElredorDataGridColumn column in properties.allVisibleColumns)
			{
                // Check if dictionary contained this column or not
                // If not then only add it
				if (!properties.ColumnInfoDictionary.ContainsKey(column))
                {
				    properties.ColumnInfoDictionary.Add(column, false);
                }
			}
		}

		private void ReInintFields()
		{
			for (int i = 0; i < properties.columns.Count; i++)
			{
				ReInintField(properties.columns[i]);
			}
		}

		/// <summary>
		/// Only bound columns are refreshed. The data type and attribute name come from the linked
		/// data column, an editor not reported as ok has its type assigned again, and outside
		/// design mode an enumeration box gets the data column's enumeration type.
		/// </summary>
		private void ReInintField(ElredorDataGridColumn column)
		{
			if (column.bound)
			{
				column._DataType = Type.GetTypeCode(((PropertyDescriptor)column.elredorDataColumn).PropertyType);
				column.attributeName = column.elredorDataColumn.Name;
				if (!column.Editor.isEditorOk)
				{
					column.Editor.EditorType = column.Editor.editorType;
				}
				ElredorDataGridEnumerationBox enumBox = column.Editor.control as ElredorDataGridEnumerationBox;
				if (!dataGrid.GridDesignMode && column.Editor.editorType == ElredorDataGridEditorType.EnumerationBox
					&& enumBox != null && column.elredorDataColumn.EnumerationType != null)
                    {
					enumBox.EnumerationType = column.elredorDataColumn.EnumerationType;
				}

			}
		}
        /// <summary>
        /// Populates the current view with row elements
        /// </summary>
		private void RefreshRows() {
			this.RefreshRows(false);
		}
        
        /// <summary>
        /// Refreshes the current view with new order, contents, rows and columns.
        /// </summary>
        /// <param name="disconnectedOnly">If true does not clear the visible records</param>
        private void RefreshRows(bool disconnectedOnly)
        {
            // Expanded nodes are backed up before the rows change and restored through
            // ResetExpandedNodes at the end; editors are hidden so none stays open over a row that
            // changes.
            this.BackupExpandedNodes();

            this.isDirty = false;
            this.dataGrid.HideEditors(true);

            //Clears view if data source is empty
            if (this.dataSource.Count == 0)
            {                
                // An empty source clears the rows and returns before the wait cursor, BeginUpdate
                // or any column work.
                this.rows.Clear();
                return;
            }

            this.dataGrid.Cursor = Cursors.WaitCursor;
            
            // Group grids run the GroupingColumns setter again so the groups are rebuilt from the
            // new source's values.
            if (this.properties.gridType == ElredorDataGridType.TreeStyleGroupType || this.properties.gridType == ElredorDataGridType.MergeCellGroupType)
			{
				// Reset the grouping columns to refresh with the values found in the new data source
				properties.GroupingColumns = properties.GroupingColumns;
			}

            // If there are no columns from the previous design. Then create them from the default source from the data source.
			if (properties.columns.Count == 0)
			{
				SetFields();
			}

            recalcNodesHeight = false;
            // Paired with the EndUpdate call near the end of this method.
            BeginUpdate();

			if (!disconnectedOnly)
			{
				this.rows.visibleRows.Clear(); // Clear the visible Rows collection. Its re-populated from this method.
			}

            // Height of all visible rows in the view currently.
            this.rows.visibleHeight = 0;
            this.rows.totalHeightResized = 0;
            RowHashCollection relatedHash = this.rows.relatedHash;
            System.Collections.ArrayList allRows = this.rows.AllRows;
            // This local bool hides the groupedRows field. It is computed before the rows change,
            // so regrouping happens only if rows existed on entry.
            var groupedRows = (this.properties.gridType == ElredorDataGridType.TreeStyleGroupType || this.properties.gridType == ElredorDataGridType.MergeCellGroupType)
                && this.rows.AllRows.Count > 0 && this.dataSource.Count > 0;

			ElredorDataGridRow gridRow = null;

            int rowIndex = 0;                       // Index of the row being currently processed
            bool hasExistingRow = false;

            ElredorDataGridColumn sortedColumn = properties.columns.sortedColumn;
            // Tree grids drop any sort order before reloading.
            if (sortedColumn != null && properties.gridType == ElredorDataGridType.TreeType)
            {
                sortedColumn.SortOrder = ElredorDataGridSortOrder.None;
            }

            // Disconnected mode keeps the existing grid rows. Each data row is looked up in
            // relatedHash: matched grid rows are recorded and data rows with no grid row are
            // queued.
            if (disconnectedOnly)
            {
                ElredorDataRow dataRow = null;
                System.Collections.Hashtable matchedRows = new System.Collections.Hashtable();
                System.Collections.ArrayList unmatchedDataRows = new System.Collections.ArrayList();
                for (rowIndex = 0; rowIndex < this.dataSource.Count; rowIndex++)
                {
                    dataRow = (ElredorDataRow)this.dataSource[rowIndex];
                    gridRow = relatedHash[dataRow];
                    if (gridRow != null)
                    {
                        matchedRows[gridRow] = dataRow;
                    }
                    else
                    {
                        unmatchedDataRows.Add(dataRow);
                    }
                }

                // Grid rows with no match take the queued data rows in order, and once the queue
                // runs out the rest are removed. Example: grid rows A, B and C with only B matched
                // and X, Y queued: A takes X and C takes Y. With only X queued, C is removed, and
                // continue skips the increment because the next row moves into the same index.
                if (unmatchedDataRows.Count > 0)
                {
                    // Reuse the rows without a data row for the new data rows, remove the rest
                    int nextUnmatched = 0;
                    rowIndex = 0;
                    while (rowIndex < this.rows.AllRows.Count)
                    {
                        gridRow = (ElredorDataGridRow)this.rows.AllRows[rowIndex];
                        if (!matchedRows.ContainsKey(gridRow))
                        {
                            if (nextUnmatched < unmatchedDataRows.Count)
                            {
                                relatedHash.Remove(gridRow);
                                ResetRow(gridRow, (ElredorDataRow)unmatchedDataRows[nextUnmatched++], true);
                                gridRow.RowState = gridRow.RowState;
                            }
                            else
                            {
                                gridRow.rowSource = null;
                                this.rows.Remove(gridRow);
                                gridRow.RowState = gridRow.RowState;
                                continue;
                            }
                        }
                        rowIndex++;
                    }

                    // relatedHash.indexs is rebuilt in source order, with one entry per data row
                    // taken from the lookup table.
                    relatedHash.indexs.Clear();
                    for (int k = 0; k < this.dataSource.Count; k++)
                    {
                        relatedHash.indexs.Add(relatedHash[this.dataSource[k]]);
                    }
                }
            }
            else
            {
                // Full mode pairs grid row n with data row n. Example: 5 data rows and 8 grid rows
                // reuse rows 0 to 4 and remove 5 to 7 below; 5 data rows and 3 grid rows reuse
                // rows 0 to 2 and create rows 3 and 4.
                relatedHash.Clear();
                for (; rowIndex < this.dataSource.Count; rowIndex++)
                {
                    // Retrieve the existing row
                    hasExistingRow = rowIndex < this.rows.AllRows.Count;
				    if (hasExistingRow)
				    {
					    gridRow = (ElredorDataGridRow)allRows[rowIndex];
				    }
				    else
				    {
					    gridRow = this.NewEmptyRow();
				    }

                    // Set the data row in the row 
				    ResetRow(gridRow, (ElredorDataRow)this.dataSource[rowIndex], hasExistingRow);

                    // Refresh the row state
                    gridRow.RowState = gridRow.RowState;

                    // Set the default visiblity of each row.
                    // Used mostly in collapsed nodes
				    gridRow.visible = this.dataGrid.rowsDefaultVisible;
                    // Reused rows are sorted into visibleRows and counted into visibleHeight here;
                    // new rows take the Add path instead, with allreadyAdded set first.
                    if (hasExistingRow)
                    {
                        // Filter the rows visible and not visible.
					    if (gridRow.visible)
					    {
						    this.rows.visibleRows.Add(gridRow);
					    }

                        // Increment the view's height with the height of the row
                        this.rows.visibleHeight += gridRow.height;
					    gridRow.OnUnboundCellData();
				    }
                    else
                    {
                        gridRow.allreadyAdded = true;
                        this.rows.Add(gridRow);
                    }
                }

		      // The loop already left rowIndex equal to dataSource.Count, the index of the
		      // first stale row in AllRows.
			
			    // Remove all rows that remain in the view, are not in the data source but are so due to them being in the view from last time.
			    this.rows.init = false;
			    // fromExternal is raised during the removals and cleared after both branches.
			    // visibleHeight is saved before and restored after, so removing stale rows does
			    // not change the height counted above. The loop relies on each Remove shortening
			    // AllRows.
			    this.dataGrid.fromExternal = true;
				    int tmpVisibleHeight = this.rows.visibleHeight;
			    while (rowIndex < this.rows.AllRows.Count)
			    {
				    this.rows.Remove(rowIndex);
                }
			    this.rows.visibleHeight = tmpVisibleHeight;
            }

			dataGrid.fromExternal = false;
			this.rows.init = true;

			// Recalculate the height of the node and the rows.
			recalcNodesHeight = true;
			// Deleted rows are cleared, and group grids that had rows are regrouped, before the
			// tree is built and date conditions are evaluated again; EndUpdate then applies the
			// pending layout work.
			rows._ClearDeletedRows();

			if (groupedRows)
			{
				this.rows.RefreshGroups();
			}
			BuildTree();
			RefreshDateTimeConditionalFormattingConditions();

			EndUpdate();

			paintFirstTime = true;
			this.dataGrid.Cursor = Cursors.Arrow;

			// Sort the grid based on a given column
			TrySort();

			// Rebuild the expanded node list
			ResetExpandedNodes();

			// isDirty is cleared again after the sort and node rebuild, and the printing pages are
			// disposed after the rows change.
			this.isDirty = false;

            this.dataGrid.printing.DisposePages();
		}

		/// <summary>
		/// DateTime based conditional formatting needs to be refreshed whenever the data source is rebound
		/// </summary>
		private void RefreshDateTimeConditionalFormattingConditions()
		{
			// Only columns that are default-visible, linked to a data column, of DateTime type and
			// with a non-empty RangeCondition are evaluated again; one invalidation covers all of
			// them.
			bool isRepaintRequired = false;
			foreach (ElredorDataGridColumn col in this.properties.columns)
			{
				if (col != null && col.defaultVisible && col.elredorDataColumn != null && col.DataType == TypeCode.DateTime
					&& col.valueRange != null && !string.IsNullOrEmpty(col.valueRange.RangeCondition))
				{
					col.valueRange.EvaluateConditions();
					isRepaintRequired = true;
				}
			}
			if (isRepaintRequired)
			{
				// this is equivalent of dataGrid.Refresh() call, but using Invalidate instead of Refresh to ensure scroll positions are preserved.
				dataGrid.Invalidate();
			}
		}

		/// <summary>
		/// Attaches the data row to the grid row and registers the grid row in relatedHash. Reused
		/// rows keep their cells and clear their dirty state; new rows get one new cell per column,
		/// appended in column order, so cell j belongs to column j.
		/// </summary>
		private void ResetRow(ElredorDataGridRow gridRow, ElredorDataRow row, bool rowExists)
		{
			gridRow.rowSource = row;
			this.rows.relatedHash.Add(gridRow);

			ElredorDataGridCell cell = null;
			for (int j = 0; j < properties.columns.Count; j++)
			{
				ElredorDataGridColumn col = properties.columns[j];
				if (rowExists)
				{
					cell = gridRow.cells[j];
					cell.DirtyClear();
				}
				else
				{
					cell = new ElredorDataGridCell();
				}

				// Attribute info is applied only for bound columns with a data column when editing
				// is allowed, the data row is set and IsBindable is false; the cell's column and
				// row are linked first.
				if (col.bound && properties.allowEdit && col.elredorDataColumn != null && row != null && !col.IsBindable())
				{
					cell.column = col;
					cell.row = gridRow;
					SetAttributeInfo(cell, col.elredorDataColumn.GetAttributeInfo(row));
				}

				if (!rowExists)
				{
					gridRow.cells.Add(cell);
				}

				// Every cell is marked for validation again, and cells of edit-once columns start
				// out ReadOnly.
				cell.validated = false;
				if (col.EditMode == ElredorDataGridEditMode.EditOnce)
				{
					cell.EditMode = ElredorDataGridEditMode.ReadOnly;
				}

            } // for all dataGridColumns
		}
	}
}
