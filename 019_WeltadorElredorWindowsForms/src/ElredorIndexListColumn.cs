using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;

namespace Weltador.Elredor.Windows.Forms {

	/// <summary>
	/// The converter is named by string so this assembly does not need to reference the design-time
	/// assembly; it is resolved only when the designer loads it.
	/// </summary>
	[TypeConverter("Weltador.Elredor.Windows.Forms.CommonControls.Design.ElredorIndexListColumnConverter, Weltador.Elredor.Windows.Forms.CommonControls.Design")]
	[DefaultProperty("Cells")]
	public class ElredorIndexListColumn {
		/// <summary>
		/// The cells array grows by one each time InsertCell runs and is null until the first
		/// insertion.
		/// </summary>
		internal ElredorIndexListCell[] cells;
		#region Constructors
		//===============================================================================
		//  Constructors
		//===============================================================================
		
		public ElredorIndexListColumn() {
			// Empty colours and a null font mean "not set", and the getters then fall back to the
			// owning list or to the control defaults.
			this.cellCaptionForeColor = Color.Empty;
			this.foreColor = Color.Empty;
			this.font      = null;
			this.percent   = 5;

			this.cellCollection = new ElredorIndexListCellCollection(this);
			// Both collection events are forwarded so that cell-level grouping and sorting changes
			// rise to the column and then to the column collection.
			this.cellCollection.GroupByListChanged += new EventHandler(cellCollection_GroupByListChanged);
			this.cellCollection.SortByListChanged += new EventHandler(cellCollection_SortByListChanged);

		}

		#endregion

		#region Methods
		//===============================================================================
		//  Methods
		//===============================================================================

		/// <summary>
		/// Inserts a cell at the specified index
		/// </summary>
		internal ElredorIndexListCell InsertCell(int index, ElredorIndexListCell cell) {
			// The owner column is assigned before the array changes, so a null cell must be
			// rejected first.
			if (cell == null) {
				throw new ArgumentException("'null' is not a valid value for 'cell'.", "cell");
			}

			cell.OwnerColumn = this;

			// Before this call the array holds numberOfCells items; afterwards it holds one more.
			// For example, 3 cells become an array of length 4.
			int numberOfCells = (cells == null) ? 0 : cells.Length;

			//create a new cells array and copy over the existing cells
			//that will make room to add a new cell at the specified index
			if (numberOfCells > 0) {
				ElredorIndexListCell [] new_cells = new ElredorIndexListCell [numberOfCells + 1];
				if (numberOfCells > 0) {
					Array.Copy(cells, 0, new_cells, 0, numberOfCells);
				}
				cells = new_cells;
			}
			else {
				cells = new ElredorIndexListCell [1];
			}

			// Items from index onward shift right by one to open a slot. The index must be within
			// 0 to numberOfCells; a larger value throws when the array is copied or written.
			if (index < numberOfCells) {
				Array.Copy (cells, index, cells, index + 1, numberOfCells - index);
			}

			cells[index] = cell;

			return cell;
		}
		
		protected virtual void OnGroupByListChanged(EventArgs e) {
			if (this.GroupByListChanged != null)
				GroupByListChanged(this, e);
		}

		internal event EventHandler GroupByListChanged;


		protected virtual void OnSortByListChanged(EventArgs e) {
			if (this.SortByListChanged != null)
				SortByListChanged(this, e);
		}

		internal event EventHandler SortByListChanged;

		// Called from the serializer to determine whether or not to serialize the 
		// "cell caption foreground color" property. This will make sure that
		// the property will only be serialized if the value is actually different
		// from the default value.
		private bool ShouldSerializeCellCaptionForeColor() {
			// An empty colour means the column inherits its value, so only an explicit colour is
			// written by the designer.
			return !this.cellCaptionForeColor.IsEmpty;
		}


		// Called from the serializer to determine whether or not to serialize the 
		// "font" property. This will make sure that the property will only be serialized 
		// if the value is actually different from the default value. 
		private bool ShouldSerializeFont() {
			// A null font means the column uses the owner's font or the default font, so it is not
			// persisted.
			return (this.font == null ? false : true);
		}

		// Called from the serializer to determine whether or not to serialize the 
		// "foreground color" property. This will make sure that the property will
		// only be serialized if the value is actually different from the default
		// value.
		private bool ShouldSerializeForeColor() {
			return !this.foreColor.IsEmpty;
		}

		/// <summary>
		/// Set the theme-namber and style variable of each ElredorIndexListCell
		/// </summary>
		internal void SetThemeVariables () 
		{
			// Each cell must be non-null here; InsertCell guarantees that for cells added through
			// it.
			if (this.cells != null && this.cells.Length > 0) 
			{
				for (int count = 0; count < this.cells.Length; count++) 
				{
					this.cells[count].SetThemeVariables();
				}	
			}
		}


		private void cellCollection_GroupByListChanged (object sender,EventArgs e) {
			this.OnGroupByListChanged(e);
		}
		
		private void cellCollection_SortByListChanged (object sender,EventArgs e) {
			this.OnSortByListChanged(e);
		}

		#endregion
		#region Properties
		//===============================================================================
		//  Properties
		//===============================================================================

		// used to store whether or not the user has specified that the <cellCaptionForeColor> is set
		// the initial value is equal to the default value
		private Color cellCaptionForeColor = Color.Empty;

		// used to store whether or not the user has specified that the <foreColor> is set
		// the initial value is equal to the default value
		private Color foreColor = Color.Empty;

		// used to store the column Percent - default 5
		private int percent = 5;
		
		// used to store the whether DrawEmptyCells - default true
		private bool showEmptyCells = true;

		// used to store the column default Width - default 24
		private int width = 24;

		// used to store the minimum width - default 24
		private int minimumWidth = 24;

		// used to store the whether column Visible - default true
		private bool isVisible = true;


		[Category("Appearance")]
		[Description("The foreground color to apply to cell captions displayed by a column in the control.")]
		public Color CellCaptionForeColor {
			
			get {
				// The fallback order is the explicit colour, then the owning list's
				// CellCaptionForeColor, then Control.DefaultForeColor when there is no owner.
				if (this.cellCaptionForeColor != Color.Empty) {
					return this.cellCaptionForeColor;
				}
				
				// return the owner's value
				else if (this.indexList != null) {
					return this.indexList.CellCaptionForeColor;
				}
				else {
					return Control.DefaultForeColor;
				}
			}

			set {
				// Color.Empty is allowed so a caller can clear the override and return to
				// inheritance; any other transparent colour is rejected.
				if (!value.IsEmpty && ElredorIndexList.IsTransparentColor(value)) {
					throw new ArgumentException("The ElredorIndexListColumn does not support transparent CellCaptionForeColor.");
				}

				if (this.cellCaptionForeColor != value) {
					this.cellCaptionForeColor = value;
				}
			}
		}

		[Category("Appearance")]
		[DefaultValue(true)]
		[Description("Indicates whether the cells with empty/null values would be displayed.")]
		public bool DrawEmptyCells {
			get {
				// A list with DrawEmptyCells set to false overrides every column. A list set to
				// true lets the column's own setting decide.
				if (this.OwnerIndexList != null && !this.OwnerIndexList.DrawEmptyCells)
					return this.OwnerIndexList.DrawEmptyCells;
				else
					return this.showEmptyCells;
			}
			set {
				if (value != this.showEmptyCells) {
					this.showEmptyCells = value;
					// Set the value for all map-cells also
					if (this.cells != null) {
						// The new setting is pushed into every cell's DisplayEmptyCell so that
						// cells stay in step with the column.
						for ( int i = 0; i < this.cells.Length; i ++ )
							this.cells[i].DisplayEmptyCell = value;
					}
					// Repainting is skipped at design time and when the column has no owner.
					if ( this.OwnerIndexList != null && !this.OwnerIndexList.InDesignMode) 
						this.OwnerIndexList.Invalidate();
				}
			}
		}

		[Description("Indicates whether to keep the width of this column fixed when the control is resized.")]
		[Category("Appearance")]
		[DefaultValue(false)]
		public bool FixedWidth {
			get {
				return this.fixedWidth;
			}
			set {
				if (value != this.fixedWidth) {
					this.fixedWidth = value;
				}
			}
		}

		[Description("The font to apply to text displayed by a column in the control.")]
		[Category("Appearance")]
		public Font Font {
			get {
				// The fallback order is the column's own font, then the owning list's font, then
				// Control.DefaultFont.
				if (this.font != null) {
					return this.font;
				}

				// return the owners's value
				else if (this.indexList != null) {
					return this.indexList.Font;
				}
				else {
					return Control.DefaultFont;
				}
			}

			set {
				if (this.font != value) {
					this.font = value;
				}
			}
		}

		[Category("Appearance")]
		[Description("The foreground color to apply to cell captions displayed by a column in the control.")]
		public Color ForeColor {
			
			get {
				// The fallback order is the explicit colour, then the owning list's ForeColor,
				// then Control.DefaultForeColor.
				if (this.foreColor != Color.Empty) {
					return this.foreColor;
				}
				
				// return the owner's value
				else if (this.indexList != null) {
					return this.indexList.ForeColor;
				}
				else {
					return Control.DefaultForeColor;
				}
			}

			set {
				// Empty is allowed so that inheritance can be restored; any other transparent
				// colour throws and leaves the stored value unchanged.
				if (!value.IsEmpty && ElredorIndexList.IsTransparentColor(value)) {
					throw new ArgumentException("The ElredorIndexListColumn does not support transparent ForeColor.");
				}

				if (this.foreColor != value) {
					this.foreColor = value;
				}
			}
		}

		[Description("Minimum width of the column.")]
		[Category("Appearance")]
		[DefaultValue(24)]
		public int MinimumWidth {
			get {
				return this.minimumWidth;
			}
			set {
				if (value != this.minimumWidth) {
					this.minimumWidth = value;
				}
			}
		}

		[Category("Appearance")]
		[Description("Indicates width of the column as a percentage of the total width of the control.")]
		[DefaultValue(5)]
		[RefreshProperties(RefreshProperties.All)]
		public int Percent {
			get {
				return this.percent;
			}
			set {
				this.percent = value;

				// A percent of 0 hides a flexible column. Setting the percent to a non-zero value
				// later does not make the column visible again.
				if (this.percent == 0 && !this.fixedWidth)
					this.isVisible = false; 
			}
		}

		[Category("Appearance")]
		[Description("Indicates whether the column is visible.")]
		[DefaultValue(true)]
		[RefreshProperties(RefreshProperties.All)]
		public bool Visible {
			get {
				return this.isVisible;
			}
			set {
				if (value != this.isVisible) {
					this.isVisible = value;
				}
			}
		}

		[Category("Appearance")]
		[RefreshProperties(RefreshProperties.All)]
		[DefaultValue(24)]
		[Description("Width of the column.")]
		public int Width {
			get {
				return this.width;
			}
			set {
				if (value != this.width) {
					this.width = value;

					// A width of 0 hides a fixed-width column only. Flexible columns rely on
					// Percent, so their Width of 0 does not hide them.
					if (this.width == 0 && this.fixedWidth)
						this.isVisible = false; 
				}
			}
		}

		/// <summary>
		/// Content serialization makes the designer write the cells inside the existing collection,
		/// because the property has no setter.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ElredorIndexListCellCollection Cells {
			get {
				return this.cellCollection;
			}
		}

		internal ElredorIndexList OwnerIndexList {
			get {
				return this.indexList;
			}
			set {
				this.indexList = value;
			}
		}

		// used to store whether the width of this column is fixed or flexible.
		// initial value is the default
		private bool fixedWidth;

		// used to store the custom Font, if the user specifies one
		private Font font;
		#endregion

		ElredorIndexListCellCollection cellCollection;
		ElredorIndexList indexList;
	}
	
				
	/// <summary>
	/// Columns are stored in the owner's columns array, not in this class, so every member reads
	/// and writes owner.columns directly.
	/// </summary>
	public class ElredorIndexListColumnCollection : IList, ICollection, IEnumerable {
		#region Constructors
		//===============================================================================
		//  Constructors
		//===============================================================================

		internal ElredorIndexListColumnCollection(ElredorIndexList owner) {
		  this.owner = owner;
		}
		#endregion

		#region Methods
		//===============================================================================
		//  Methods
		//===============================================================================


		/// <summary>
		/// helper functions for listening to events for ElredorIndexListColumn object
		/// </summary>
		/// <param name="column"></param>
		private void HookColumnEvents(ElredorIndexListColumn column)
		{
			if (column != null)
			{
				column.GroupByListChanged += new EventHandler(this.column_GroupByListChanged);
				column.SortByListChanged += new EventHandler(this.column_SortByListChanged);
			}
		}

		private void UnhookColumnEvents(ElredorIndexListColumn column)
		{
			if (column != null)
			{
				column.GroupByListChanged -=  new EventHandler(this.column_GroupByListChanged);
				column.SortByListChanged -= new EventHandler(this.column_SortByListChanged);
			}
		}

		/// <summary>
		/// Adds a value to the ElredorIndexListColumnCollection
		/// </summary>
		public int Add(ElredorIndexListColumn value) {
			int index = this.Count;
			// The owner inserts the column into the array; the events are then raised, and the new
			// column is hooked only afterwards, so its own events are not seen during that
			// notification.
			owner.InsertColumn(index, value);
			
			this.OnGroupByListChanged(EventArgs.Empty);
			this.OnSortByListChanged(EventArgs.Empty);

			HookColumnEvents(value);

			return index;
		}
		

		/// <summary>	
		/// Adds an array of ElredorIndexListColumn objects to the ElredorIndexListColumnCollection
		/// </summary>
		public void AddRange(ElredorIndexListColumn[] values) {
			if (values == null) {
				throw new ArgumentNullException("values");
			}
			foreach (ElredorIndexListColumn column in values) {
				Add(column);
			}
		}

		/// <summary>
		/// Clears the ElredorIndexListColumnCollection of all Values
		/// </summary>
		public void Clear() 
		{
			// A null array means there are no columns, and in that case no change events are
			// raised.
			if (owner.columns == null) {
				return;
			}
			for (int index = (owner.columns.Length - 1); index >= 0; index--)
			{
				this.UnhookColumnEvents(owner.columns[index]);
				// Detaching the owner makes a removed column fall back to the control defaults for
				// its font and colours.
				owner.columns[index].OwnerIndexList = null;
			}
			owner.columns = null;
			
			this.OnGroupByListChanged(EventArgs.Empty);
			this.OnSortByListChanged(EventArgs.Empty);
		}
		/// <summary>Returns a value indicating whether a given value is in the column collection.</summary>
		public bool Contains(ElredorIndexListColumn value) {
			return (IndexOf(value) != -1);
		}
		/// <summary>Returns the index of a value in the column collection, or -1 if the value is
		/// not in the collection.</summary>
		/// <remarks>This searches the collection by comparing references, not using the Equals method.</remarks>
		public int IndexOf(ElredorIndexListColumn value) {
			int index = 0;
			while (index < this.Count) {
				// Reference comparison, so a null value matches nothing and two distinct columns
				// are never treated as equal.
				if (this[index] == value) {
					return index;
				}
				index++;
			}
			return -1;
		}

		/// <summary>Inserts a column into the collection at the specified index.</summary>
		public void Insert(int index, ElredorIndexListColumn value) {
			// Equal to Count is accepted and appends the column at the end.
			if (index < 0 || index > Count) {
				throw new ArgumentOutOfRangeException("index");
			}
			owner.InsertColumn(index, value);

			this.OnGroupByListChanged(EventArgs.Empty);
			this.OnSortByListChanged(EventArgs.Empty);

			HookColumnEvents(value);
		}

		/// <summary>	
		/// Removes a specific value from the ElredorIndexListColumnCollection
		/// </summary>
		public void Remove(ElredorIndexListColumn column) {
			int index = IndexOf(column);
			if (index != -1) {
				// RemoveAt already raises both events, so a removal through this method raises
				// each event twice.
				RemoveAt (index);
				
				this.OnGroupByListChanged(EventArgs.Empty);
				this.OnSortByListChanged(EventArgs.Empty);

				UnhookColumnEvents(column);
			}
		}
		/// <summary>
		/// Removes at the specified index
		/// </summary>
		public void RemoveAt(int index) {
			// When there are no columns, owner.columns is null and this check throws
			// NullReferenceException instead of ArgumentOutOfRangeException.
			if (index < 0 || index >= owner.columns.Length) {
				throw new ArgumentOutOfRangeException("index", index, "Specified argument was out of the range of valid values.");
			}
			this.UnhookColumnEvents(owner.columns[index]);
			owner.columns[index].OwnerIndexList = null;

			// cache starting value
			int length = owner.columns.Length;
			if (length == 1) {
				owner.columns = null;
			}
			else {
				// The length becomes the new count. For example, removing index 1 from 4 columns
				// copies item 0, then copies items 2 and 3 into slots 1 and 2.
				ElredorIndexListColumn[] newCols = new ElredorIndexListColumn[length = length - 1];
				if (index>0) {
					Array.Copy(owner.columns, 0, newCols, 0, index);
				}
				if (index<length) {
					Array.Copy(owner.columns, index + 1, newCols, index, length - index);
				}
				owner.columns = newCols;
			}

			this.OnSortByListChanged(EventArgs.Empty);
			this.OnGroupByListChanged(EventArgs.Empty);
		}

		protected virtual void OnGroupByListChanged(EventArgs e)
		{
			if (this.GroupByListChanged != null)
				GroupByListChanged(this, e);
		}

		internal event EventHandler GroupByListChanged;


		protected virtual void OnSortByListChanged(EventArgs e)
		{
			if (this.SortByListChanged != null)
				SortByListChanged(this, e);
		}

		internal event EventHandler SortByListChanged;

		private void column_GroupByListChanged (object sender,EventArgs e) {
			this.OnGroupByListChanged(e);
		}

		private void column_SortByListChanged (object sender,EventArgs e) {
			this.OnSortByListChanged(e);
		}
		#endregion

		#region IList Properties
		//===============================================================================
		//  IList Properties
		//===============================================================================

		public bool IsReadOnly {
			get {
				return false;
			}
		}

		object IList.this[int index] {
			get {
				return this[index];
			}
			// Replacing a column by index is not supported; use RemoveAt followed by Insert.
			set {
				throw new NotSupportedException();
			}
		}

		bool IList.IsFixedSize {
			get {
				return false;
			}
		}


		#endregion
		#region IList Methods
		//===============================================================================
		//  IList Methods
		//===============================================================================

		int IList.Add(object value) {
			if (!(value is ElredorIndexListColumn)) {
				throw new System.ArgumentException("Argument must be of type ElredorIndexListColumn.", "value");
			}
			return Add((ElredorIndexListColumn)value);
		}
		bool IList.Contains(object value) {
			return (value is ElredorIndexListColumn && Contains((ElredorIndexListColumn)value));
		}
		int IList.IndexOf(object value) {
			return (value is ElredorIndexListColumn ? IndexOf((ElredorIndexListColumn)value) : -1);
		}

		void IList.Insert(int index, object value) {
			// Values that are not columns, including null, are ignored without an exception,
			// unlike IList.Add.
			if (value is ElredorIndexListColumn) {
				Insert(index, (ElredorIndexListColumn)value);
			}
		}
		
		void IList.Remove(object value) {
			if (value is ElredorIndexListColumn) {
				Remove((ElredorIndexListColumn)value);
			}
		}
		#endregion
		#region ICollection Properties
		//===============================================================================
		//  ICollection Properties
		//===============================================================================
		bool ICollection.IsSynchronized {
			get {
				return true;
			}
		}

		public int Count {
			get {
				return (owner.columns != null ? owner.columns.Length : 0);
			}
		}

		#endregion
		#region ICollection Methods
		//===============================================================================
		//  ICollection Methods
		//===============================================================================
		void ICollection.CopyTo(Array array, int index) {
			// An empty collection copies nothing, so a null target array is accepted in that case.
			if (Count <= 0) {return;}
			Array.Copy(owner.columns, 0, array, index, Count);
		}

		object ICollection.SyncRoot {
			get {
				return this;
			}
		}
		#endregion

		#region IEnumerable Methods
		//===============================================================================
		//  IEnumerable Methods
		//===============================================================================
		public IEnumerator GetEnumerator() {
			// An empty array enumerator is returned so that enumeration works when owner.columns
			// is null.
			return (owner.columns != null ? owner.columns.GetEnumerator() : new ElredorIndexListColumn[0].GetEnumerator());
		}
		#endregion

		#region Indexer
		public ElredorIndexListColumn this[int index] {
			get {
				// The index must be within 0 to Count - 1; an empty collection always throws.
				if( (owner.columns != null) && (index >= 0) && (index < owner.columns.Length) ) {
					return owner.columns[index];
				}
				throw new ArgumentOutOfRangeException("index", index, "Specified argument was out of the range of valid values.");
			}
		}
		#endregion

		private ElredorIndexList owner;
	}
}
