/*
 * Represents one grid row: its cells, its pixel height and start position, its visibility, edit
 * mode and row state. The state comes from a bound data record when there is one and is kept
 * locally when there is not. Most members reach the grid through the owning row collection in
 * rows, and through the column collection derived from it, so they need an attached row; a row
 * built with the parameterless constructor has no columns. Changes to visibility, height, deleted
 * state and edit-once mode are mirrored into lists held by the owning rows object. Clones park
 * copied values in each cell's unbound slot until they are written back. A small GroupNode holder
 * pairs a row with a hashtable of nodes and a row count.
 */
using System;
using System.Collections;
using Weltador.Elredor.Data;
using System.ComponentModel;
using System.Windows.Forms;
using Weltador.Elredor.Windows.Forms;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{   
	/// <summary>
	/// utility class
	/// </summary>
	[TypeConverterAttribute( typeof( RowConverter ) )]
	public class ElredorDataGridRow : ElredorDataGridItemBase
	{
		/// <summary>
		/// Initial value of rowMarkByColumnHash; RefreshColumnHash replaces it with
		/// ConditionalFormattingNone (-1).
		/// </summary>
		internal static int	ConditionalFormattingUnknown = 0;
		internal static int ConditionalFormattingNone = -1;

		#region Variables

		#region Internal

		internal ItemChangeEventHandler		_ItemChange;
		
		// All location coordinates are relative to start of grid
		internal short			detailHeight;		// Height of this rows detail
		internal short			height;				// Height of row in pixels.
		internal short			startPos;			// y coordinate where this row starts. (Y from header is included)
		internal Hashtable		detailRectArr = new Hashtable();

		/// <summary>
		/// Stays -1 until something outside this class assigns a position; Index returns it
		/// unchanged.
		/// </summary>
		internal int			index = -1;

		internal short			groupIndex;
		internal ElredorDataGridRowCollection	rows;
		internal ElredorDataGridCellCollection		cells;

		internal ElredorDataGridNode		node;
		internal bool			allreadyAdded;
		internal bool			isClone;
		internal ElredorDataRow		rowSource;
		internal short			detailButtonY=-1;
		/// <summary>
		/// Holds ElredorCellDataEventArgs entries that OnUnboundCellData replays, in list order,
		/// through the grid's delayed events.
		/// </summary>
		internal ArrayList unboundCellData	= new ArrayList();
		internal bool			visible						= true;

		#endregion
		#region Private
		
		/// <summary>
		/// When false, RowState ignores rowSource and uses unboundRowState, and DataBoundRecord
		/// does not create a record.
		/// </summary>
		private bool			bound						= true;
		/// <summary>
		/// Unchanged by default; the constructor that initializes cells sets it to Added, so new
		/// rows report Added until changed.
		/// </summary>
		private ElredorDataRowState	unboundRowState				= ElredorDataRowState.Unchanged;
		private bool			bDetailExpanded;
		private ElredorDataGridComponent	selectedDetail;
		#region Conditional formatting

		internal int			rowMarkByColumnHash = ConditionalFormattingUnknown;
		internal ElredorDataGridValueRange.ElredorDataGridRangeAppearance appearance;
		internal bool			_RemarkRange;

		#endregion
		#endregion
		#endregion

		#region Constructors

		/// <summary>
		/// Creates an empty cell collection and a DPI-scaled theme default height; rows stays null,
		/// so columns and GetGridCtrl return null for such a row.
		/// </summary>
		public ElredorDataGridRow()
		{
			cells = new ElredorDataGridCellCollection( );
			cells.row = this;
			height = (short) ElredorDPIUtilities.Scale(ElredorThemedStyles.DataGrid.RowHeight);
		}
		/// <summary>
		/// The given height is treated as a logical value and passes through the same DPI scaling
		/// as the theme default, replacing the height set by the chained constructors.
		/// </summary>
		internal ElredorDataGridRow( short rowHeight, ElredorDataGridRowCollection rows, bool initCells )
			: this( rows, initCells )
		{
			height = (short) ElredorDPIUtilities.Scale((int)rowHeight);
		}
		internal ElredorDataGridRow( ElredorDataGridRowCollection rows, bool initCells )
			: this(rows, initCells, null)
		{
			
		}

		/// <summary>
		/// With initCells, the row takes the collection's default columns if its cells have none,
		/// is marked Added, and gets one cell per grid column. Values are matched by position: with
		/// 3 columns and values of length 2, cells 0 and 1 receive values[0] and values[1] and cell
		/// 2 is created without a value; values beyond the column count are ignored.
		/// </summary>
		internal ElredorDataGridRow( ElredorDataGridRowCollection rows, bool initCells, object[] values )
			: this()
		{
			this.rows = rows;

			if ( initCells )
			{				
				if ( cells.defaultColumns == null )
					cells.defaultColumns = rows.properties.defaultColumns;
				unboundRowState = ElredorDataRowState.Added;

				if (values != null && values.Length > 0)
				{
					for ( int i = 0 ; i < columns.Count ; i++ )
					{
						if(i < values.Length)
							cells.Add( new ElredorDataGridCell( columns[i], this, values[i] ) );
						else
							cells.Add( new ElredorDataGridCell( columns[i], this ) );
					}
				} else {
					for ( int i = 0 ; i < columns.Count ; i++ )
						cells.Add( new ElredorDataGridCell( columns[i], this ) );
				}
			}
		}

		#endregion

		#region Public

		public ElredorDataGridCell this[string displayName]
		{
			get
			{
				return cells[displayName];
			}
		}
		public ElredorDataGridCell this[int realIndex]
		{
			get
			{
				return cells[realIndex];
			}
		}
		/// <summary>
		/// An int argument binds to the real-index indexer, so callers cast to long to address
		/// cells by displaying position, as GetTabSeparatedText does.
		/// </summary>
		public ElredorDataGridCell this[long displayingIndex]
		{
			get
			{	
				return cells[displayingIndex];
			}
		}

		[Browsable(false), Description( "Gets the y position of row." )]
		public int Y
		{
			get {return startPos;}
		}
		public string Name
		{
			get {return "Unbound row";}
		}

		[DefaultValue( true )]
		public bool Bound
		{
			get {return bound;}
			set {bound = value;}
		}

		[DefaultValue( true )]
		public bool Visible
		{
			get {return visible;}
			set 
			{				
				// The change is captured before assignment, so visibleHeight is adjusted only on a
				// real transition and repeated assignments of the same value do not skew it.
				bool change = (visible!=value);
				visible = value;
				if ( columns != null )
				{
					if ( change )
					{
						// Example: hiding a visible row of height 27 subtracts 27 from
						// visibleHeight, and showing it again adds 27 back.
						rows.visibleHeight += (value?1:-1) * height;
					}
					rows.grid.redrawBitmaps = true;
					if ( value )
					{
						// The Contains check keeps the row from being listed twice, because this
						// branch also runs when the value did not change.
						if (!rows.visibleRows.Contains(this))
							rows.visibleRows.Add(this);
					}
					else 
						rows.visibleRows.Remove(this);
					if ( rows.grid.refreshAfterVisibleChange )
					{
						rows._VisibleChange(this, null );
						if ( rows.refresh )
							columns.properties.ctrl._Refresh();
					}
				}
			}
		}
		/// <summary>
		/// The index of the row in the grid's rows.
		/// </summary>
		public int Index
		{
			get { return index; }
		}

		/// <summary>
		/// The data source record the row is bound to, or null.
		/// </summary>
		public ElredorDataRow RowSource
		{
			get { return rowSource; }
		}

		/// <summary>
		/// Lazily creates the bound record through SetNewBoundRow when the grid has a data source
		/// but this bound row has none. The control's fromInternal flag is raised for the call and
		/// then restored to its prior value rather than cleared, so an outer caller that already
		/// set it keeps it set.
		/// </summary>
		public object DataBoundRecord
		{
			get
			{
				if(rowSource == null && rows.grid.dataSource!=null && bound == true)
				{
					// set from internal
					bool tmp = columns.properties.ctrl.fromInternal;
					columns.properties.ctrl.fromInternal = true;
					rows.grid.SetNewBoundRow( this );
					columns.properties.ctrl.fromInternal = tmp;
					
				}
				return rowSource;
			}
		}
		/// <summary>
		/// Returns -1 when no rows are visible, and IndexOf also gives -1 when this row is hidden.
		/// </summary>
		public int VisibleIndex
		{
			get
			{
				if ( rows.visibleRows.Count>0 )
					return rows.visibleRows.IndexOf(this);
				return -1;
			}
		}
		/// <summary>
		/// Position of rowSource within the grid's data source; -1 when there is no source or it is
		/// empty.
		/// </summary>
		public int DataBoundIndex
		{			
			get
			{
				ElredorBindingListBase source = rows.grid.dataSource;
				if ( source != null && source.Count>0 )
					return source.IndexOf(rowSource);
				return -1;
			}
		}

		[DefaultValue(27)]
		public short RowHeight
		{
			get
			{
				return height;
			}
			// Goes through _RowHeight so the rows collection is notified of a change. The value is
			// stored as given, without the DPI scaling the constructors apply, and the control is
			// refreshed only when the row is attached and rows.endUpdate is true.
			set
			{
				_RowHeight = value;
				if (columns!= null && rows.endUpdate)
				{					
					columns.properties.ctrl._Refresh();
				}
			}
		}

		/// <summary>
		/// Gets the collection of cells.
		/// </summary>
		[
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Editor( typeof(System.ComponentModel.Design.CollectionEditor ), typeof( System.Drawing.Design.UITypeEditor) ),
		Description( "Cells" )
		]
		public ElredorDataGridCellCollection Cells
		{
			get
			{				
				return cells;
			}
		}

		/// <summary>
		/// Gets the displaying row within a tab separated text.
		/// </summary>
		/// <param name="fromDisplayingColumns">If true values only from displaying columns is included.(Optional)</param>
		/// <returns>The text.</returns>
		public string GetTabSeparatedText(bool fromDisplayingColumns)
		{
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();
			int lastIndex = -1;

			if(fromDisplayingColumns)
			{
				lastIndex = columns.properties.defaultColumns.Count - 1;
				for (int i = 0 ; i < columns.properties.defaultColumns.Count ; i++)
				{					
					buffer.Append(this.cells[(long)i].GetCsvTabText());				
					if(i < lastIndex)
						buffer.Append("\t");			
				}
			}
			else
			{
				lastIndex = cells.Count-1;
				for (int i = 0 ; i < cells.Count ; i++)
				{					
					buffer.Append(this.cells[i].GetCsvTabText());				
					if(i < lastIndex)
						buffer.Append("\t");				
				}
			}

			return buffer.ToString();
		}

		public string Text
		{
			get
			{
				return this.GetTabSeparatedText(false);
			}
		}

		#region RowState

		/// <summary>
		/// Gets or sets the rowstate.
		/// </summary>
		[Browsable(false), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
		Description( "Get an status of the row." ), 
		DefaultValue( typeof( ElredorDataRowState ), "Unchanged" )]
		public ElredorDataRowState RowState
		{
			get
			{
				if ( rowSource != null && bound == true)
					return rowSource.RowState;
				return unboundRowState;
			}
			set
			{
				if ( RowState != value )
				{					
					if ( rows!=null && rows.DeletedRows!=null)
					{
						// Example: Deleted to Modified removes the row from DeletedRows; Unchanged
						// to Deleted adds it; changes between two non-deleted states leave the
						// list alone.
						if ( RowState == ElredorDataRowState.Deleted && value != ElredorDataRowState.Deleted)
						{
							if ( rows.DeletedRows.Contains(this) )
								rows.DeletedRows.Remove(this);
						}
						else if (RowState != ElredorDataRowState.Deleted && value == ElredorDataRowState.Deleted)
						{
							if ( !rows.DeletedRows.Contains(this) )
								rows.DeletedRows.Add(this);
						}
					}
					
					if ( rowSource == null || bound == false )
					{
						unboundRowState = value;
					}
					else
					{
						// set from internal
						bool tmp = false;
						if(GetGridCtrl() != null)
						{
							tmp = GetGridCtrl().fromInternal;											
							GetGridCtrl().fromInternal = true;
						}
						rowSource.RowState = value;
						if(GetGridCtrl() != null)
						{
							GetGridCtrl().fromInternal = tmp;
						}
					}
				}
			}
		}

		#endregion

		[DefaultValue(typeof(ElredorDataGridEditMode), "Editable")]
		[Description("Gets or sets the edit mode of the row.")]
		public override ElredorDataGridEditMode EditMode 
		{
			// Deleted rows report ReadOnly whatever mode is stored in the base.
			get 
			{				
				// Deleted rows are ReadOnly
				if ( RowState == ElredorDataRowState.Deleted )
					return ElredorDataGridEditMode.ReadOnly;
				return base.EditMode;
			}
			set 
			{

				// Read before base.EditMode is assigned, so entering and leaving EditOnce can be
				// told apart; setting EditOnce again on a row already in that mode adds nothing to
				// rowsInEditOnce.
				bool wasEditOnce = base.EditMode == ElredorDataGridEditMode.EditOnce;
				
				base.EditMode = value;

				if ( rows != null && value == ElredorDataGridEditMode.EditOnce && !wasEditOnce)
					rows.rowsInEditOnce.Add(this);
				else if ( rows != null && value != ElredorDataGridEditMode.EditOnce && wasEditOnce)
					rows.rowsInEditOnce.Remove(this);

				// Hide editor if rows is set ReadOnly
				if ( columns != null && value == ElredorDataGridEditMode.ReadOnly )
				{
					ElredorDataGridEditor editor = rows.grid.editor;
					if ( editor != null && editor.Visible && editor.Row == this)
						editor.Visible = false;
				}				
			}
		}

		#region Details
		
		internal bool detailExpanded
		{
			get 
			{
				return bDetailExpanded;
			}
			// After each change, the grid updates its tree-style detail bookkeeping for this row,
			// and the selected detail's scrollbars are reset to match the new expanded state.
			set 
			{
				bDetailExpanded = value;
				rows.grid.TreeStyleDetailUpdateInArr(this);

				if(selectedDetail != null)
				{
					// reset the scrolbar settings
					selectedDetail.TreeStyleDetailResetScrolls(bDetailExpanded);
				}
			}
		}

		internal ElredorDataGridComponent SelectedDetail
		{
			get 
			{
				return selectedDetail;
			}
			// Only a null assignment resets and disposes the previous component; assigning one
			// component over another keeps no reference to the old one. The grid's detail
			// bookkeeping is updated after every assignment.
			set 
			{
				if(value == null && selectedDetail != null)
				{
					selectedDetail.TreeStyleDetailResetScrolls(false);
					selectedDetail.Dispose();
				}
				selectedDetail = value;

				if(selectedDetail!=null)
					selectedDetail.TreeStyleDetailResetScrolls(true);

				rows.grid.TreeStyleDetailUpdateInArr(this);
			}
		}

		#endregion
		#region Internal properties

		internal short _RowHeight
		{
			get {return height;}
			set 
			{
				// rows._RowHeightChange is raised only when the height really changes and the row
				// is attached.
				bool change = height != value;
				height = value;
				
				if ( change && rows != null)
				{
					rows._RowHeightChange( this, null );
				}
			}
		}

		/// <summary>
		/// Null for a detached row; many members dereference it without a check and so need rows to
		/// be set.
		/// </summary>
		internal ElredorDataGridColumnCollection columns
		{
			get
			{
				if ( rows != null )
					return rows.grid.properties.columns;
				return null;
			}
		}

		#endregion
		#region Clone

		/// <summary>
		/// First clone create a new row from current values.
		/// Next clone get values from last cloned row.
		/// </summary>
		/// <returns>A cloned </returns>
		public ElredorDataGridRow Clone()
		{
			//row is not added to the gridrows, e.g. it is not selectable.
			ElredorDataGridCell cell = null;
			ElredorDataGridRow clone = new ElredorDataGridRow(rows, true);
			
			clone.isClone = true;

			for ( int i = 0 ; i < cells.Count ; i++ )
			{	
				cell = clone.cells[i];
				cell._UnboundValue = cells[i].Value;
				cell.FormattedText = cells[i].FormattedText;
				cell.validated = true;
			}
			rows.clonedRows.Add( clone );
			return clone;
		}

		/// <summary>
		/// First clone create a new row from current values.
		/// </summary>
		/// <param name="columnNames">From which columns valuesshould be clone</param>
		/// <returns></returns>
		public ElredorDataGridRow Clone(string[] columnNames)
		{
			if ( columnNames!=null && columnNames.Length>0 )
			{
				//row is not added to the gridrows, e.g. it is not selectable.
				ElredorDataGridCell cell = null;
				ElredorDataGridRow clone = new ElredorDataGridRow(rows, true);
				bool visibleColumn = true;

				clone.isClone = true;

				for ( int i = 0 ; i < columnNames.Length ; i++ )
				{	
					visibleColumn = (columns.IndexOf(columnNames[i], true)>-1);
					cell = clone.cells[columnNames[i], visibleColumn];
					cell._UnboundValue = cells[columnNames[i], visibleColumn].Value;
					cell.FormattedText = cells[columnNames[i], visibleColumn].FormattedText;
					cell.validated = true;
				}
				rows.clonedRows.Add( clone );
				return clone;
			}
			return this.Clone();
		}

		#endregion	

		/// <summary>
		/// Same layout as GetTabSeparatedText, but the separator is the current culture's list
		/// separator, for example "," under en-US and ";" under many European cultures; ToString
		/// uses it over all cells.
		/// </summary>
		public string GetCommarSeparatedText(bool fromDisplayingColumns)
		{
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();
			int lastIndex = -1;
			string listSeparator = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
			
			if(fromDisplayingColumns)
			{
				lastIndex = columns.properties.defaultColumns.Count - 1;
				for (int i = 0 ; i < columns.properties.defaultColumns.Count ; i++)
				{					
					buffer.Append(this.cells[(long)i].GetCsvTabText());				
					if(i < lastIndex)
						buffer.Append(listSeparator);			
				}
			}
			else
			{
				lastIndex = cells.Count-1;
				for (int i = 0 ; i < cells.Count ; i++)
				{					
					buffer.Append(this.cells[i].GetCsvTabText());				
					if(i < lastIndex)
						buffer.Append(listSeparator);				
				}
			}

			return buffer.ToString();
		}
		
		/// <summary>
		/// columnIndex receives whatever index the cell collection reports for a cell matching
		/// searchValue under searchParameters.
		/// </summary>
		public void Search(object searchValue, ref int columnIndex, int searchCol, ElredorDataGridSearchParameters searchParameters)
		{
			columnIndex = cells.GetCellIndexOfValue(searchValue, searchParameters);
		}

		/// <summary>
		/// Search a row of the searching column is Equals to the searching value.
		/// </summary>
		/// <param name="searchValue">The searching value.</param>
		/// <param name="searchCol">Index to the column where searching should be done.</param>
		/// <param name="searchParameters">Search options.</param>
		/// <returns>True if equals; otherwise false.</returns>
		public bool Search(object searchValue, long searchCol, ElredorDataGridSearchParameters searchParameters)
		{
			return (cells[ searchCol ].IsValueEqualTo(searchValue, searchParameters));			
		}

		public void FindAndReplace(object searchValue, object replaceValue, int searchCol, ElredorDataGridSearchParameters searchParameters)
		{
			cells.SetCellValue(searchValue, replaceValue, searchCol, searchParameters);
		}
		public void FindAndReplace(object searchValue, object replaceValue, ElredorDataGridSearchParameters searchParameters)
		{
			cells.SetCellValue(searchValue, replaceValue, searchParameters);
		}

		public void Replace(object replaceValue, int columnIndex)
		{
			cells.SetCellValue(replaceValue, columnIndex);
		}

		/// <summary>
		/// Writes the clone's parked values into its cells and removes the row from
		/// rows.clonedRows.
		/// </summary>
		public void RefreshCloneValues()
		{
			_RefreshCloneValues(true);
		}

		#endregion

		#region Internal

		/// <summary>
		/// Checks only cells of the default columns, addressed by each column's index, and returns
		/// true at the first one whose _Error is not empty.
		/// </summary>
		internal bool ContainsError()
		{		
			DefaultColumnCollection defCols = cells.defaultColumns;
			for ( int i = 0 ; i < defCols.Count ; i++ )
			{
				if ( !ElredorString.IsEmpty(cells[defCols[i].index]._Error) )
					return true;
			}
			return false;			
		}

		/// <summary>
		/// Does nothing for a row that is not a clone. Only non-null unbound values are written
		/// back to Value. Removal from clonedRows depends on the remove argument, and isClone is
		/// cleared, so a second call has no effect.
		/// </summary>
		internal void _RefreshCloneValues(bool remove)
		{
			if ( isClone )
			{
				ElredorDataGridCell cell = null;
				for ( int i = 0 ; i < cells.Count ; i++ )
				{
					cell = cells[i];
					if ( cell._UnboundValue != null )
					{
						cell.Value = cell._UnboundValue;
					}
				}
				if ( remove && rows.clonedRows.Contains(this) )
					rows.clonedRows.Remove( this );
				isClone = false;
			}
		}

		/// <summary>
		/// The row stops being a clone only when no cell still holds an unbound value; the first
		/// non-null one returns and leaves isClone set.
		/// </summary>
		internal void RefreshClone()
		{
			if ( isClone )
			{
				for ( int i = 0 ; i < cells.Count ; i++ )
				{
					if ( cells[i]._UnboundValue != null )
						return;
				}
				isClone = false;
			}
		}

		/// <summary>
		/// Needs an attached row, since columns is dereferenced for each entry.
		/// </summary>
		internal void OnUnboundCellData()
		{
			for (int i = 0; i < unboundCellData.Count; i++)
				columns.properties.ctrl.delayedEvents.OnUnboundCellData((ElredorCellDataEventArgs)unboundCellData[i]);
		}

		/// <summary>
		/// A new row is editable under the AlwaysEditable setting regardless of the grid's
		/// allowEdit flag.
		/// </summary>
		internal  bool IsEditableNewRow()
		{
			return RowState == ElredorDataRowState.Added && columns.properties.allowEditNewRow == ElredorDataGridNewRowEditMode.AlwaysEditable;			
		}	
	
		/// <summary>
		/// The order matters: the new-row rule is checked first, so such rows bypass both allowEdit
		/// and TryEdit.
		/// </summary>
		internal bool IsEditable()
		{
			if ( IsEditableNewRow() )
				return true;
			if(!columns.properties.allowEdit)
				return false;
			if ( !TryEdit() )
				return false;
			return true;
		}

		/// <summary>
		/// Applies each selected filter, in order, to the cell of that filter's column. The first
		/// filter that fails hides the row and stops; passing all of them, or having no filters,
		/// makes the row visible. Both outcomes go through the Visible setter, so height and list
		/// bookkeeping follow.
		/// </summary>
		internal void ResetFilter()
		{
			FilterCollection fc = columns.properties.selectedFilters;
			Filter f = null;
			bool filter = true;
			ElredorDataGridCell cell = null;

			for ( int i = 0 ; i < fc.Count ; i++ )
			{
				f = fc[i];
				cell = cells[ f.columnName ];
				switch(f.filteredText)
				{
					// Custom filters delegate to the column's filterRange, while the two condition
					// entries test the cell's _RemarkRange flag.
					case "(Custom...)" :
						filter = cell.column.filterRange.Invoke( cell );
						break;
					case "(Show Only Rows Where Conditions Are Met)" :
						filter = cell._RemarkRange;
						break;
					case "(Show Only Rows Where Conditions Are Not Met)" :
						filter = !cell._RemarkRange;
						break;
					case "(Blanks)" :
						filter = ElredorString.IsEmpty(cell.DisplayingText);
						break;
					case "(Non Blanks)" :
						filter = !ElredorString.IsEmpty(cell.DisplayingText);
						break;
					// Any other entry is an exact match against the displayed text, so differently
					// formatted text does not pass.
					default :
						filter = (cell.DisplayingText == f.filteredText);
						break;
				}
				if ( !filter )
				{
					Visible = false;
					return;
				}
			}
			Visible = true;
		}

		/// <summary>
		/// Sets the mark to ConditionalFormattingNone, then reads every cell's DisplayingText and
		/// discards it; any work happens inside that getter.
		/// </summary>
		internal void RefreshColumnHash()
		{
			this.rowMarkByColumnHash = ElredorDataGridRow.ConditionalFormattingNone;
			foreach(ElredorDataGridCell cell in Cells)
			{
				string tmp = cell.DisplayingText;
			}
		}

		#endregion

		#region public override

		public override string ToString()
		{
			return GetCommarSeparatedText(false);
		}

		#endregion

		#region Protected
				
		[Browsable(false), DefaultValue(false)]
		public override bool Selected
		{
			get
			{
				return base.Selected;
			}
			// The setter changes nothing directly: it goes through the grid's row selection, and
			// on a detached row it has no effect.
			set
			{
				if (GetGridCtrl() != null)
				{
					if(value)
						GetGridCtrl().selection.rows.Select(this);
					else
						GetGridCtrl().selection.rows.Unselect(this);
				}
			}
		}

			

		/// <summary>
		/// Null when the row is detached, which callers such as RowState and Selected check for.
		/// </summary>
		internal override ElredorDataGrid GetGridCtrl()
		{
			if(columns == null)
				return null;
			return columns.properties.ctrl;
		}

		#endregion
	}

	/// <summary>
	/// Holder pairing a row with a hashtable of nodes and a count that starts at 1; all three
	/// members are freely settable.
	/// </summary>
	class GroupNode
	{
		private ElredorDataGridRow row;
		
		public ElredorDataGridRow Row
		{
			get{return row;}
			set{row = value;}
		}

		Hashtable nodes = new Hashtable();		
		public Hashtable Nodes
		{
			get{return nodes;}
			set{nodes = value;}
		}	
	
		private int rowCount = 1;
		public int RowCount
		{
			get{return rowCount;}
			set{rowCount = value;}
		}
	}
}
