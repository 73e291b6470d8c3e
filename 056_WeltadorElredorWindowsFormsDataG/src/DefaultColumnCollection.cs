/*
 * Keeps the ordered set of columns the grid displays, taken from a fuller column collection held
 * in the columns field. It keeps the name lookups, display indexes and a running total width in
 * step through the CollectionBase insert, remove and clear hooks. The width adjustment methods
 * work out how much horizontal room is left after the row header, the vertical scroll bar and the
 * tree area. They then spread a pixel surplus or deficit across columns one pixel at a time. The
 * columns field must be set before clearing, inserting, removing or resizing, because those paths
 * dereference it.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Security.Principal;
using System.Collections.Generic;
using ApplicationResource = Weltador.Elredor.Windows.Forms.DataGrid.Properties.Resources;

#region "Columns Collection"
namespace Weltador.Elredor.Windows.Forms.DataGrid
{
	internal class DefaultColumnCollection : CollectionBase
	{
		#region "Hashtable objects"

			/// <summary>
			/// Name-to-column maps filled in OnInsert and pruned in OnRemoveComplete; when two
			/// displayed columns share a name, the first one inserted keeps the key.
			/// </summary>
			internal Hashtable displayNameKeys = new Hashtable();
			internal Hashtable attributeNameKeys = new Hashtable();

		#endregion

		#region "Events"

			// Occurs when adding a column in displaying column collection.
			public event ElredorColumnAddEventHandler DisplayingColumnAdd;
			// Occurs when removing a column from displaying column collection.
			public event ElredorColumnAddEventHandler DisplayingColumnRemove;
			// Event to trigger when columns change their length
			internal ColumnsLengthChangeHandler _ColumnsLengthChange;

		#endregion

		#region "Constructor"
			public DefaultColumnCollection():base()
			{
			}	
		#endregion

		#region "Helper Functions"
			///<summary>
			/// Calculates and returns the total width of the columns.
			///</summary>
			public int MaxWidth()
			{
				// Sums the widths afresh on each call and stores nothing, unlike RecalcTotalWidth;
				// null entries add nothing.
				ElredorDataGridColumn col;
				int width = 0;
				for(int x=0;x<this.List.Count;x++)
				{
					col = (ElredorDataGridColumn)this.List[x];
					if (col != null)
					{
						width += col.width;
					}
				}
				return width;
			}

			internal bool totalWidthUpdated = false;
			/// <summary>
			/// The owning collection of all columns; displayed columns are a subset of it, and
			/// OnClear walks it to mark every column hidden.
			/// </summary>
			internal ElredorDataGridColumnCollection columns;
			internal int totalWidth=0;

			public int IndexOf(ElredorDataGridColumn displayingColumn)
			{
				int colIndex = List.IndexOf(displayingColumn);
				return colIndex;
			}

			public int IndexOf(string displayName)
			{
				// Linear scan returning the first position whose display name matches, or -1 when
				// none does.
				for (int i = 0; i < this.Count; i++)
				{
					if (this[i].displayName == displayName) return i;
				}
				return -1;
			}		

			public int IndexOf(string name, bool isAttributeName)
			{				
				if (isAttributeName)
				{
					for (int i = 0; i < this.Count; i++)
					{
						if (this[i].attributeName == name) return i;
					}
				}
				else
				{
					for (int i = 0; i < this.Count; i++)
					{
						if (this[i].displayName == name) return i;
					}
				}
				return -1;
				
			}


			public bool Contains(ElredorDataGridColumn displayingColumn)
			{
				return List.Contains(displayingColumn);
			}

			public bool Contains(string name, bool isAttributeName)
			{
				// Answers from the name maps rather than by scanning, so it agrees with the string
				// indexers.
				Hashtable keyCollection = isAttributeName ? attributeNameKeys : displayNameKeys;
				return keyCollection.ContainsKey(name);
			}

			public void ClearTopBottomRanges()
			{
				int colCount = this.Count;
				ElredorDataGridColumn col = null;

				for (int i = 0; i < colCount; i++)
				{
					col = this[i];					
					col.valueRange.minValues.Clear();
					col.valueRange.maxValues.Clear();
				}
			}

		#endregion

		#region "Internal Function"

			internal int Add(ElredorDataGridColumn field)
			{
				return List.Add(field);
			}

			internal void Remove(ElredorDataGridColumn displayingColumn)
			{
				List.Remove(displayingColumn);
			}
			internal void LoadFrom(ArrayList source)
			{
				// The columns shown now take the saved order (those shown since follow): a column the user
				// hid since stays hidden.
				ArrayList shown = new ArrayList(List);
				// Saved order comes first, then the columns shown now. Example: source [A,B,C]
				// with shown [C,D,A] gives A,B,C,C,D,A. B is skipped as not shown, and the second
				// C and A are skipped as already added, leaving A,C,D.
				ArrayList order = new ArrayList(source);
				order.AddRange(shown);
				// Clear also resets the name maps and the total width; each re-added column
				// rebuilds them through OnInsert.
				this.Clear();
				foreach (ElredorDataGridColumn column in order)
				{
					if (!shown.Contains(column) || List.Contains(column))
						continue;
					// Clear marked every column not shown; the ones loaded back are shown.
					column.defaultVisible = true;
					List.Add(column);
				}
			}
			/// <summary>
			/// Moves a displayed column inside a BeginUpdate/EndUpdate pair and ignores columns not
			/// displayed. newPos counts positions after the column is taken out: with five columns,
			/// moving index 1 to 4 finds Count 4 and appends at the end.
			/// </summary>
			internal void ChangePos(ElredorDataGridColumn column, int newPos)
			{
				if(List.Contains(column))
				{
					column.columns.properties.grid.BeginUpdate();
					// Remove runs OnRemoveComplete, which clears sortedColumn when it is the moved
					// column, so the sort column is saved here and restored after reinsertion.
					ElredorDataGridColumn sorted = columns.sortedColumn;
					List.Remove(column);
					if(newPos < Count) { List.Insert(newPos, column); }
					else { List.Add(column); }
					columns.sortedColumn = sorted;
					column.columns.properties.grid.EndUpdate();
				}
			}

			internal void CopyTo(ElredorDataGridColumn[] columns, int index)
			{
				((ICollection) this).CopyTo(columns, index);
			}
			/// <summary>
			/// Each later column starts where the previous one ends. If the column at colIndex
			/// starts at 100 and is 50 wide, the next starts at 150, and so on to the end; columns
			/// before colIndex are untouched.
			/// </summary>
			internal void RecalcNextStartPositions(int colIndex)
			{
				ElredorDataGridColumn prevCol = (ElredorDataGridColumn)List[colIndex];
				for(int i= colIndex + 1;i < this.Count; i++)
				{
					((ElredorDataGridColumn)List[i]).startPos = prevCol.startPos + prevCol.width;
					prevCol = (ElredorDataGridColumn)List[i];
				}
			}
			internal void RecalcTotalWidth()
			{
				// Writes the field rather than the TotalWidth property, so no _ColumnsLengthChange
				// notification comes from here.
				totalWidth =0;
				ElredorDataGridColumn col = null;
				for(int x=0; x<this.Count;x++)
				{
					col = (ElredorDataGridColumn)List[x];
					if(col != null)
					{
						totalWidth += col.width;
					}
				}
			}
			internal ArrayList Clone()
			{
				// Shallow copy: the list is new, but the column objects are shared.
				return this.InnerList.Clone() as ArrayList;				
			}
			internal ArrayList GetList()
			{	
				// Returns the live inner list; changes made through it skip the CollectionBase
				// hooks, so the name maps, display indexes and TotalWidth are not updated.
				return this.InnerList;			
			}
		#endregion

		#region "Hidden Function"

			private int Add(int columnIndex)
			{
				// Takes the column at columnIndex in the full collection and appends it to the
				// displayed ones.
				return List.Add(columns[columnIndex]);
			}
			private void AddRange(ElredorDataGridColumn[] defaultColumns)
			{
				// Clear first hides every column, then each given column is appended in array
				// order through the insert hooks.
				Clear();
				for(int i = 0; i < defaultColumns.Length; i++)
				{
					Add(defaultColumns[i]);
				}        
			}
			private void Remove(int index)
			{
				List.RemoveAt(index);
			}
			private void Insert(int index, ElredorDataGridColumn displayingColumn)
			{
				InsertAt(index, displayingColumn);
			}
			private void InsertAt(int index, ElredorDataGridColumn displayingColumn)
			{
				List.Insert(index, displayingColumn);
			}

		#endregion

		#region "Column adjustment functions"
		public void FillAllColumns()
		{	
			// Available width minus the columns' summed width is spread over all displayed
			// columns. Example: grid 600 wide, row header 20 and GetUnfillWidth 18 give 562; with
			// columns totalling 500, SetAnchors adds 62 pixels one at a time. A negative gap
			// shrinks columns down to the minimum column width. Nothing happens when the summed
			// width is zero.
			int fitWidth = columns.properties.ctrl.currentGrid.bounds.Width - columns.properties.rowHeaderWidth - GetUnfillWidth();
			
			int wid =0;
			ElredorDataGridColumn col = null;
			int cnt = this.Count;
			ArrayList paintColumns = new ArrayList();
			for (int i = 0; i < cnt; i++)
			{
				col = this[i];
				paintColumns.Add(col);
				wid += col.width;
			}


			if(wid > 0)
			{
				SetAnchors(paintColumns, fitWidth - wid);
			}
		}

		/// <summary>
		/// Same fitting as FillAllColumns but applied to the live inner list, returning true when
		/// SetAnchors changed any width.
		/// </summary>
		internal bool ResetAnchors()
		{
			int fitWidth = columns.properties.ctrl.currentGrid.bounds.Width - columns.properties.rowHeaderWidth - GetUnfillWidth();
			
			int wid =0;
			int cnt = this.Count;
			for (int i = 0; i < cnt; i++)
			{
				wid += this[i].width;
			}


			if(wid > 0)
			{
				return SetAnchors(ArrayList, fitWidth - wid) != 0;
			}
			return false;
		}

		/// <summary>
		/// The columns other than column and excludedColumns absorb -distance. Then column moves by
		/// the opposite of what they gained or lost, floored at 8 pixels and skipped for data-fixed
		/// columns. For example, if the others grow by 3 in total, changedWidth is -3 and column
		/// shrinks by 3.
		/// </summary>
		internal void ResetOtherAnchors(ArrayList excludedColumns, ElredorDataGridColumn column, int distance)
		{
			int changedWidth = 0;
			bool expanded = false;
			if(distance != 0)
			{
				int col = IndexOf(column);
				expanded = ResizeColumnsAnchors(excludedColumns,ref col, -distance,ref changedWidth);
			}
			if (expanded && changedWidth != 0 && !column.dataFixed)
			{
				int i = column.width + changedWidth;
				if(i < 8) i = 8;
				column.width = i;
				this.RecalcTotalWidth();
				_ColumnsLengthChange(column);
			}
		}
		/// <summary>
		/// For each selected non-fixed column, the ideal width is its widest cell text plus its
		/// icon and image widths. Without auto-fill the column simply takes that width. With
		/// auto-fill, the following unselected columns give up or take the difference, and the
		/// column changes only by what they actually yielded, since minimum widths can stop them.
		/// </summary>
		internal void AutoSizeColumns(ArrayList selectedColumns)
		{
			int selectedCount = selectedColumns.Count;
			ElredorDataGridColumn col = null;

			int ideal = 0;
			int changedWidth = 0;
			int resizedWidth = 0;
			int colIndex = 0;
			bool expanded = false;

			for (int i = 0; i < selectedCount; i++)
			{
				col = (ElredorDataGridColumn)selectedColumns[i];
				if (!col.dataFixed)
				{
					ideal = columns.properties.grid.rows.MaxTextWidthInColumn(col.index, true) + columns.properties.grid.GetColumnIconsSubWidth(col) + col.ImageWidth();
					changedWidth = ideal - col.width;

					if (changedWidth != 0)
					{
						
						if (columns.properties.autoFillColumns)
						{

							resizedWidth = 0;
							colIndex = IndexOf(col);
							expanded = ResizeColumnsAnchors(selectedColumns, ref colIndex, -changedWidth,ref resizedWidth);

							if (resizedWidth != 0)
							{
								col.width = col.width + resizedWidth;
								RecalcNextStartPositions(colIndex);
							}
						}
						else
						{
							col.width = ideal;
						}
					}
				}
			}
			// expanded holds only the result of the last auto-fill adjustment, and the
			// notification passes the last selected column.
			if(expanded)
			{
				this.RecalcTotalWidth();
				_ColumnsLengthChange(col);
			}
		}

		/// <summary>
		/// Overload that discards the amount of width actually moved.
		/// </summary>
		internal bool ResizeColumnsAnchors(ArrayList excludedColumns, int col, int delta)
		{
			int changedWidth = 0;
			return ResizeColumnsAnchors(excludedColumns, ref col, delta,ref changedWidth);
		}
		/// <summary>
		/// Gathers the non-excluded columns after col and their summed width. If there are none,
		/// all non-excluded columns are used, col becomes 0 and delta passes on unchanged.
		/// Otherwise delta becomes the room left to the right of those columns plus the requested
		/// delta. Returns whether any column could be adjusted; changedWidth receives the
		/// SetAnchors result.
		/// </summary>
		private bool ResizeColumnsAnchors(ArrayList excludedColumns, ref int col, int delta,ref int changedWidth)
		{
			int cnt = this.Count;
			if (cnt > 0)
			{
				// Null means nothing is excluded.
				if(excludedColumns == null)
				{
					excludedColumns = new ArrayList();
				}
				int fromCol = col + 1;
				
				ArrayList cols = new ArrayList();


				int fitWidth=0;
				ElredorDataGridColumn currentCol = null;
				for (int i = fromCol; i < cnt; i++)
				{
					currentCol = this[i];
					if (!excludedColumns.Contains(currentCol))
					{
						cols.Add(currentCol);
						fitWidth += currentCol.width;
					}
				}

				if (cols.Count == 0)
				{
					for (int i = 0; i < cnt; i++)
					{
						currentCol = this[i];
						if (!excludedColumns.Contains(currentCol))
						{
							cols.Add(currentCol);
						}
					}
					col = 0;
				}	
				else if (cols.Count > 0 && fitWidth > 0)
				{
					ElredorDataGridComponent grid = columns.properties.ctrl.currentGrid;

					int gridWidth = grid.bounds.Rect.Right - (columns.properties.assignScrolls.Count > 0 ? grid.vScroll.Width : 0)+1;
					if(columns.properties.graphicMode == ElredorDataGridGraphicMode.HighGraphics) gridWidth = gridWidth - columns.properties.ctrl.highGraphicsHeaderBottomRowHeight;

					// Example: right edge 500, first following column starting at 200, following
					// widths totalling 250 and delta -20 give 500 - 200 - 20 - 250 = 30 pixels to
					// spread.
					delta = gridWidth -((ElredorDataGridColumn)cols[0]).startPos + delta - fitWidth;
				}

				if (cols.Count > 0)
				{
					changedWidth = SetAnchors(cols, delta);
					return true;
				}
			}
			return false;

		}

		/// <summary>
		/// Moves widths one pixel at a time, round robin over cols, until the difference is used
		/// up. A positive value widens; a negative value narrows but never below
		/// minimumColumnWidth; data-fixed columns are skipped. A full pass with no change ends the
		/// loop, so part of the difference can remain. The return sums the steps and has the
		/// opposite sign of the width given: spreading 3 over widths 50 and 60 yields 52 and 61 and
		/// returns -3.
		/// </summary>
		private int SetAnchors(ArrayList cols, int deferance)
		{
			int changedWidth = 0;
			if (deferance != 0 && cols.Count > 0)
			{
				ElredorDataGridColumn col = null;
				int prevWidth=0;
				// step is what each pixel adds to deferance, while the column width moves by
				// -step.
				int step = deferance > 0 ? -1 : 1;

				int i = 0;
				bool stepForward = false;
                int count = cols.Count - 1;
                int minWidth = columns.properties.ctrl.minimumColumnWidth;
				while (deferance != 0)
				{
					col = (ElredorDataGridColumn)cols[i];
					if (!col.dataFixed)
					{
						prevWidth = col.width;
						prevWidth -= step;
						prevWidth = (prevWidth > minWidth) ? prevWidth : minWidth;
						if (col.width != prevWidth)
						{
							col.width = prevWidth;
							deferance += step;
							changedWidth += step;
							stepForward = true;
						}
					}

					i++;
					// Wrapping only after a pass that changed something stops the loop when every
					// column is fixed or at the minimum.
					if (i > count)
					{
						if (!stepForward)
						{
							break;
						}
						else
						{
							i = 0;
							stepForward = false;
						}
					}
				}
			}
			return changedWidth;
		}

		/// <summary>
		/// Horizontal space the columns cannot use: the vertical scroll bar width when scroll bars
		/// are assigned, plus 1, plus the header bottom row height in HighGraphics mode, plus
		/// treeWidth for tree grids.
		/// </summary>
		private int GetUnfillWidth()
		{
			ElredorDataGridComponentProperties prop = columns.properties;
			int fitWidth = (columns.properties.assignScrolls.Count>0? prop.ctrl.currentGrid.vScroll.Width: 0) +1;
			if(prop.graphicMode == ElredorDataGridGraphicMode.HighGraphics) fitWidth += prop.ctrl.highGraphicsHeaderBottomRowHeight;
			if (prop.gridType == ElredorDataGridType.TreeType) { fitWidth += prop.treeWidth; }
			return fitWidth;
		}
		#endregion
		#region "Overrides"
			/// <summary>
			/// Runs before CollectionBase empties the list; it resets lookups and width, and marks
			/// every column of the full collection hidden with display index -1.
			/// </summary>
			protected override void OnClear()
			{
				base.OnClear();
				displayNameKeys.Clear();
				attributeNameKeys.Clear();
				// Goes through the property so listeners hear about the drop to zero.
				TotalWidth =0;
				columns.currentColIndex = -1;
				for(int i = 0;i<columns.Count;i++)
				{
					columns[i].defaultVisible = false;
					columns[i].displayIndex = -1;
				}
			}
			protected override void OnClearComplete()
			{
				// After the list is empty, the control is refreshed and both edit indexes are set
				// to -1 so no cell stays in edit.
				base.OnClearComplete();
				columns.properties.ctrl._Refresh();
				columns.properties.ctrl.colOnEdit = -1;
				columns.properties.ctrl.rowOnEdit = -1;
			}
			protected override void OnInsert(int index, object value)
			{
				// Runs before the value enters the list, so a Count of 0 means this is the first
				// column and stale lookups are reset.
				base.OnInsert(index, value);
				if(List.Count == 0)
				{
					displayNameKeys.Clear();
					attributeNameKeys.Clear();
					TotalWidth =0;
					columns.currentColIndex = -1;
				}
				ElredorDataGridColumn elredorDataGridColumn = (ElredorDataGridColumn)value;
				// Links the column to the owning collection; later code reaches the grid and its
				// properties through it.
				elredorDataGridColumn.columns = columns;
				// Provisional; OnInsertComplete renumbers every column once positions have
				// shifted.
				elredorDataGridColumn.displayIndex = index;
				TotalWidth += elredorDataGridColumn.width;
				elredorDataGridColumn.totalWidthUpdated = true;
				// A duplicate name is not added again, so the earlier column keeps the lookup
				// entry.
				if (!displayNameKeys.ContainsKey(elredorDataGridColumn.displayName))
				{
					displayNameKeys.Add(elredorDataGridColumn.displayName, elredorDataGridColumn);
				}
				if (!attributeNameKeys.ContainsKey(elredorDataGridColumn.attributeName))
				{
					attributeNameKeys.Add(elredorDataGridColumn.attributeName, elredorDataGridColumn);
				}
				if (DisplayingColumnAdd != null)
				{
					DisplayingColumnAdd(this , new ElredorColumnAddEventArgs(elredorDataGridColumn));
				}
			}		
			protected override void OnInsertComplete(int index, object value)
			{
				base.OnInsertComplete(index,value);
				for(int i=0; i<this.Count; i++)
				{
					this[i].displayIndex = i;
				}
			}
			protected override void OnRemove(int index, object value)
			{
				base.OnRemove(index,value);
				
				if(List.Count == 0) 
				{
					TotalWidth =0;
				}
			}
			protected override void OnRemoveComplete(int index, object value)
			{
				base.OnRemoveComplete(index,value);
				ElredorDataGridColumn elredorDataGridColumn = (ElredorDataGridColumn)value;
				if (elredorDataGridColumn!=null)
				{
					// Renumbers the remaining columns. Width and name entries are dropped only
					// when no other copy of the same column object is still in the list.
					for(int i=0; i<this.Count; i++)
					{
						this[i].displayIndex = i;
					}
					if(!InnerList.Contains(elredorDataGridColumn))
					{
						TotalWidth -= elredorDataGridColumn.width; 
						displayNameKeys.Remove(elredorDataGridColumn.displayName);
						attributeNameKeys.Remove(elredorDataGridColumn.attributeName);
					}					
				}
				
				if (columns.sortedColumn == elredorDataGridColumn)
				{
					columns.sortedColumn = null;
				}

				if (DisplayingColumnRemove != null)
				{
					DisplayingColumnRemove(this , new ElredorColumnAddEventArgs(elredorDataGridColumn));
				}

				// Same refresh and edit reset as OnClearComplete, after listeners have heard of
				// the removal.
				columns.properties.ctrl._Refresh();
				columns.properties.ctrl.colOnEdit = -1;
				columns.properties.ctrl.rowOnEdit = -1;
			}
			#endregion
		#region "Properties"

			public ElredorDataGridColumn this[int index]
			{
				get
				{
					return (ElredorDataGridColumn)List[index];
				}
				// Assignment goes through CollectionBase OnSet, which this class does not
				// override, so name maps, TotalWidth and displayIndex stay as they were.
				set
				{
					List[index] = value;
				}
			}

			public ElredorDataGridColumn this[string displayName]
			{
				get 
				{						
					// Hashtable lookup; an unknown name returns null rather than throwing.
					return (ElredorDataGridColumn)displayNameKeys[displayName];
				}
			}

            public ElredorDataGridColumn this[string columnName, bool isAttributeName]
            {
                get
                {
                    if (isAttributeName)
                    {
                        return (ElredorDataGridColumn)attributeNameKeys[columnName];
                    }
                    return (ElredorDataGridColumn)displayNameKeys[columnName];
                }
            }
			internal int TotalWidth
			{
				get
				{
					return totalWidth;
				}
				// Listeners are notified with a null column only when the value actually changes
				// and a handler is attached.
				set
				{
					bool fire = _ColumnsLengthChange != null && (totalWidth != value);
					totalWidth = value;
					if(fire) _ColumnsLengthChange(null as ElredorDataGridColumn);			
				}
			}
			/// <summary>
			/// Returns the Array List which contains all the Columns
			/// </summary>
			internal ArrayList ArrayList
			{	
				get
				{
					// The same live list as GetList; edits through it bypass the hooks.
					return this.InnerList;			
				}
			}
		#endregion
	}
}


#endregion
