namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using Weltador.Elredor.Data;
    using Weltador.Elredor.Windows.Forms.CommonControls;

	/// <summary>
	/// Represents a collection of ElredorDataGridRow objects. 
	/// </summary>
    public class ElredorDataGridRowCollection : System.Collections.CollectionBase, System.Collections.IComparer
	{
		internal ItemChangeEventHandler _ItemChange;
		internal EventHandler _RowHeightChange;
		internal event EventHandler _RowAdd;
		internal EventHandler _VisibleChange;
		internal bool dirty;
		internal bool isInInternalSorting;
		internal bool init = true;
		internal bool endUpdate = true;
		internal bool refresh = true;
		internal int sortDirection = -1;
		internal int searchCol;
		internal int totalHeightResized;
		internal int visibleHeight;
		internal int visibleNodesHeight;
		internal int topVisibleRowsHeight;
		internal int topVisibleRowsCount;
		internal ElredorDataGridComponent grid;
		internal System.Drawing.Font font;
		internal System.Drawing.Graphics g;
		private bool isUsingDataFormat = false;
		private System.Collections.ArrayList deletedRows;

		internal RowHashCollection relatedHash = new RowHashCollection();
		internal System.Collections.ArrayList rowsInEditOnce = new System.Collections.ArrayList();
		internal System.Collections.ArrayList cellsInEditOnce = new System.Collections.ArrayList();
		internal System.Collections.ArrayList visibleRows = new System.Collections.ArrayList();
		internal System.Collections.ArrayList previousSortedRows  = new System.Collections.ArrayList();
		internal System.Collections.ArrayList unboundCellData = new System.Collections.ArrayList();
		internal MergeCellGroup mergeCellGroup = new MergeCellGroup();
        internal TreeStyleGroup treeStyleGroup = new TreeStyleGroup();
        internal TreeRowCollectionOnParent treeParentRows = new TreeRowCollectionOnParent();
        internal System.Collections.ArrayList clonedRows = new System.Collections.ArrayList();		
        /// <summary> Initialize the class for internal use. </summary>
		public ElredorDataGridRowCollection()
		{}
		
		internal ElredorDataGridRowCollection(ElredorDataGridComponent grid)
		{
			this.grid = grid;
		}

		/// <summary>
		/// Gets the ElredorDataGridRow at the specified index.
		/// </summary>
		public ElredorDataGridRow this[int index]
		{
			get
			{
                return GetRowAtVisibleIndex(index);
			}
		}

        /// <summary>
        /// Gets the ElredorDataGridCell at the specified location.
        /// </summary>
        public ElredorDataGridCell this[int row, int column]
        {
            get
            {
                return GetRowAtVisibleIndex(row).cells[column];
            }
        }


		/// <summary>
		/// Gets an item of the ElredorDataGrid at the specified indexer.
		/// </summary>
		public ElredorDataGridItemBase this[ElredorDataGridItemIndexer itemIndexer, int index]
		{
			get
			{
				ElredorDataGridItemBase dataItem = null;
				switch (itemIndexer)
				{
					case ElredorDataGridItemIndexer.Any :
						dataItem = GetItemAtVisibleIndex(index);
						break;
					case ElredorDataGridItemIndexer.AllRows :
						dataItem = InnerList[index] as ElredorDataGridItemBase;
						break;
					case ElredorDataGridItemIndexer.BoundOrder :
						dataItem = relatedHash[index];
						break;
					case ElredorDataGridItemIndexer.HierarchyOrder :
						switch (this.properties.gridType)
						{
							case ElredorDataGridType.TreeType:
							case ElredorDataGridType.TreeStyleGroupType:
								dataItem = treeStyleGroup.GetDataRow(index);
								break;
							default:
								dataItem = GetRowAtVisibleIndex(index);
								break;
						}
						break;
					default:
						break;
				}
				return dataItem;
			}
		}
		
		/// <summary>
		/// Gets the number of ElredorDataGridRow objects currently in the ElredorDataGridComponent.
		/// </summary>
		public int Count
		{
			get
			{
				return this.VisibleRowCount();
			}
		}

		/// <summary> 
		/// Gets the number of ElredorDataGridRow objects currently in the ElredorDataGridComponent including the hidden rows.
		/// </summary>
		public int AllRowsCount
		{
			get
			{
				return this.InnerList.Count;
			}
		}
		
		/// <summary>
		/// Returns a <see cref="string"/> representing the grid.
		/// </summary>
		public string GetRtf(bool fromDisplayingColumns)
		{
			System.Text.StringBuilder str = new StringBuilder();
			if (Count > 0)
			{
				ElredorDataGridRow row = null;
				ElredorDataGridDisplayingColumns displayingColumns = this.properties.DisplayingColumns;
				ElredorDataGridColumnCollection columns = this.properties.columns;
                int columnsCount = fromDisplayingColumns ? displayingColumns.Count : columns.Count;

                // RTF cell boundaries are in twips, 1440 per inch. At 96 DPI, pixelRatio is
                // 96/1440 ≈ 0.0667, so a 100-pixel column becomes 1500 twips.
                Graphics g = ((Control)this.properties.ctrl).CreateGraphics();
                double pixelRatio = g.DpiX/1440.0f;
                g.Dispose();

				string altVal = "";
				string colVal = "";
				str.Append("{\\rtf1\\ansi\\ansicpg1252\\deff0{\\fonttbl{\\f0\\fnil\\fprq2\\fcharset0 " + ((Control)this.properties.ctrl).Font.Name + ";}}\r\n\\viewkind4\\uc1");
				// header of the table [columns info].
				altVal = "\\trowd\\trgaph30\\trleft-30\\trrh68\\trpaddl30\\trpaddr30\\trpaddfl3\\trpaddfr3\r\n";
				// \cellx takes each column's right edge, so widths are added up rather than
				// emitted one by one. With widths of 1500 and 750 twips, the edges are 1500 and
				// 2250.
				int curPos = 0;
				for (int i = 0; i < columnsCount; ++i)
				{
                    if (fromDisplayingColumns)
                        curPos += (int) ((displayingColumns[i].width)/pixelRatio);
                    else
                        curPos += (int) ((columns[i].width)/pixelRatio);
					altVal = altVal + "\\cellx" + curPos;
				}
				// set a trail format to copy from winrtf
				altVal = altVal + "\\pard\\intbl";

				altVal = altVal + "\\f0\\fs18";
				// add header values to table
				for (int i = 0; i < columnsCount; ++i)
				{
					if (fromDisplayingColumns)
						colVal = colVal + " " + RtfText(displayingColumns[i].Text) + "\\cell";
					else 
						colVal = colVal + " " + RtfText(columns[i].Text) + "\\cell";
				}
				// Header and data rows share the same row definition, so every row has identical
				// column edges.
				str.Append(altVal + colVal + "\\row");
				for (int r = 0; r < Count; ++r)
				{
					row = GetRowAtVisibleIndex(r);
					colVal = "";
					for (int c = 0; c < columnsCount; ++c)
					{
						// The long cast picks the cell indexer that takes a displaying-column
						// index. The int indexer uses the underlying column order.
						if(fromDisplayingColumns)
							colVal = colVal + " " + RtfText(row.Cells[(long)c].DisplayingText) + "\\cell";
						else
							colVal = colVal + " " + RtfText(row.Cells[c].DisplayingText) + "\\cell";
					}
					str.Append(altVal + colVal + "\\row");
				}
			}
			str.Append("}\r\n");
			return str.ToString();
		}

		/// <summary>
		/// Text as RTF reads it back: a backslash or brace gets a backslash before it.
		/// </summary>
		internal static string RtfText(string text)
		{
			return text == null ? null : text.Replace("\\", "\\\\").Replace("{", "\\{").Replace("}", "\\}");
		}

		/// <summary>
		/// Gets an rtf containing all the <see cref="string"/> in the ElredorDataGrid.
		/// </summary>
		public string Rtf
		{
			get
			{
				return GetRtf(false);
			}
		}
		
		/// <summary>
		/// Returns a <see cref="string"/> delimited by commas containing all <see cref="string"/> in the ElredorDataGrid.
		/// </summary>
		public string GetCommarSeparatedText(bool fromDisplayingColumns)
		{
			System.Text.StringBuilder str = new StringBuilder();
			ElredorDataGridDisplayingColumns displayingColumns = this.properties.DisplayingColumns;
			ElredorDataGridColumnCollection columns = this.properties.columns;
			int listCount = List.Count-1;
            int columnsCount = fromDisplayingColumns ? displayingColumns.Count : columns.Count;
			string sep = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
			string title = "";
			//adding title columns
			for (int i = 0; i < columnsCount; ++i)
			{
				if(fromDisplayingColumns)
					title = displayingColumns[i].Text;
				else
					title = columns[i].Text;

				// Titles that contain line breaks are quoted so that a reader does not split the
				// header line. Separators inside titles are not quoted.
				if (title.IndexOf("\r\n") > -1 || title.IndexOf("\n") > -1)
					title = "\"" + title + "\"";
				str.Append((i == 0) ? title : sep + title );
			}
			str.Append("\r\n");
			//adding rows
			for (int i = 0; i < List.Count; ++i)
			{
				str.Append(((ElredorDataGridRow)List[i]).GetCommarSeparatedText(fromDisplayingColumns));
				// No line break is written after the last row, so the text ends without a trailing
				// newline.
				if (i < listCount)
					str.Append("\r\n");
			}
			return str.ToString();
		}

		/// <summary>
		/// Gets or sets a <see cref="string"/> delimited by commas containing all <see cref="string"/> in the ElredorDataGrid.
		/// </summary>
		public string CommarSeparatedText
		{
			get
			{
				return GetCommarSeparatedText(false);
			}
			set
			{
				ElredorDataGridRow row = null;
				ElredorDataGridCell cell = null;
				System.Collections.ArrayList arr = null;
				System.Collections.ArrayList arrRow = Utilities.StringToArray(value, "\r\n");
				int rowsCount = VisibleRowCount();
				int columnsCount = this.properties.defaultColumns.Count;
				string sep = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
                grid.BeginUpdate();
				for (int i = 0; i < arrRow.Count; ++i)
				{
					// Input rows beyond the current displayed count get new rows appended.
					// Existing rows are overwritten by display position.
					if (i >= rowsCount)
					{
						this.AddNewRow();
					}
					arr = Utilities.StringToArray(arrRow[i].ToString(), sep);
					row = GetRowAtVisibleIndex(i);
					object pastedValue = null;
				    string pastedText = "";
					for (int j = 0; j < arr.Count; ++j)
					{
						// Values past the last default column are dropped.
						if (j >= columnsCount)
						{
							break;
						}
						cell = row[j];
						// Read-only cells are skipped, so pasting leaves them unchanged.
						if (cell.IsEditable())
						{
							pastedValue = arr[j];
						    if (pastedValue != null)
						    {
						        pastedText = pastedValue.ToString();
                                // One pair of surrounding quotes is removed. The value must be
                                // longer than two characters, so the text "" stays as it is.
                                if (pastedText.Length > 2 && pastedText[0] == '\"' && pastedText[pastedText.Length - 1] == '\"')
                                    pastedValue = pastedText.Substring(1, pastedText.Length - 2);
						    }
						    cell.Value = pastedValue;
						}
					}
				}
				grid.EndUpdate();
			}
		}

		/// <summary>
		/// Returns a <see cref="string"/> delimited by tabs containing all <see cref="string"/> in the ElredorDataGrid.
		/// </summary>
		public string GetTabSeparatedText(bool fromDisplayingColumns)
		{
			System.Text.StringBuilder str = new StringBuilder();
			ElredorDataGridDisplayingColumns displayingColumns = this.properties.DisplayingColumns;
			ElredorDataGridColumnCollection columns = this.properties.columns;
			int listCount = List.Count-1;
            int columnsCount = fromDisplayingColumns ? displayingColumns.Count : columns.Count;			
			string title = "";
			//adding title columns
			for (int i = 0; i < columnsCount; ++i)
			{
				if(fromDisplayingColumns)
					title = displayingColumns[i].Text;
				else
					title = columns[i].Text;

				str.Append((i == 0) ? title : "\t" + title);
			}
			str.Append("\r\n");
			//adding rows
			for (int i = 0; i < List.Count; ++i)
			{
				str.Append(((ElredorDataGridRow)List[i]).GetTabSeparatedText(fromDisplayingColumns));
				if (i < listCount)
					str.Append("\r\n");
			}
			return str.ToString();
		}

		/// <summary>
		/// Gets or sets a <see cref="string"/> delimited by tabs containing all <see cref="string"/> in the ElredorDataGrid.
		/// </summary>
		public string Text
		{
			get
			{
				return GetTabSeparatedText(false);
			}
			set
			{
				ElredorDataGridRow row = null;
				ElredorDataGridCell cell = null;
				System.Collections.ArrayList arr = null;
				System.Collections.ArrayList arrRow = Utilities.StringToArray(value, "\r\n");
				int rowsCount = VisibleRowCount();
				int columnsCount = this.properties.defaultColumns.Count;
				grid.BeginUpdate();
				for (int i = 0; i < arrRow.Count; ++i)
				{
					if (i >= rowsCount)
					{
						this.AddNewRow();
					}
					arr = Utilities.StringToArray(arrRow[i].ToString(), "\t");
					row = GetRowAtVisibleIndex(i);
					object pastedValue = null;
				    string pastedText = "";
					for (int j = 0; j < arr.Count; ++j)
					{
						if (j >= columnsCount)
						{
							break;
						}
						cell = row[j];
						if (cell.IsEditable())
						{
							pastedValue = arr[j];
						    if (pastedValue != null)
						    {
						        pastedText = pastedValue.ToString();
                                if (pastedText.Length > 2 && pastedText[0] == '\"' && pastedText[pastedText.Length - 1] == '\"')
                                    pastedValue = pastedText.Substring(1, pastedText.Length - 2);
						    }
							cell.Value = pastedValue;
						}
					}
				}
				grid.EndUpdate();
			}
		}

		public string GetSpreadSheetXml(bool exportData)
		{
			XmlSerializer xmlSerializer = XmlSerializerFactory.GetXmlSerializer(exportData);
			DefaultColumnCollection defaultsColumns = this.properties.defaultColumns;
			ElredorDataGridColumnCollection columns = this.properties.columns;
			// Exporting data uses every default column. Otherwise the count of the columns
			// collection is passed instead.
			int columnsCount = exportData ? defaultsColumns.Count : this.properties.columns.Count;
			return xmlSerializer.GenerateXml(List, columns, columnsCount, exportData);
		}

		/// <summary>
		/// Gets an variable <see cref="string"/> in xml format containing <see cref="string"/> currently in the grid.
		/// </summary>
		public string SpreadSheetXml
		{
			get
			{
				return GetSpreadSheetXml(false);
			}
			set
			{
				// An empty value changes nothing. Otherwise rows are appended, never overwritten,
				// and cells are filled in order from column 0.
				if (ElredorString.IsEmpty(value))
					return;
				
				ElredorDataGridRow row = null;
				grid.BeginUpdate();
				XmlSerializer xmlSerializer = XmlSerializerFactory.GetXmlSerializer(value);
				foreach(System.Xml.XmlNode rowNode in xmlSerializer.GetRowEnumerator())
				{
					row = AddNewRow();
					int index = 0;
					foreach(string cellVal in xmlSerializer.GetDataEnumerator(rowNode))
					{
						row.Cells[index].UnformatedText = cellVal;
						index++;
					}
				}
				grid.EndUpdate();
			}
		}

		internal System.Collections.ArrayList DeletedRows
		{
			get
			{
				// The list of deleted rows exists only when unmarking is allowed. Without it this
				// returns null, so callers must check.
				if (deletedRows == null && this.properties.allowUnmark)
				{
					deletedRows = new System.Collections.ArrayList();
				}
				return deletedRows;
			}
		}

		internal System.Collections.ArrayList AllRows
		{
			get
			{
				return this.InnerList;
			}
		}

		internal ElredorDataGridComponentProperties properties
		{
			get
			{
				if (grid != null)
				{
					return grid.properties;
				}
				return null;
			}
		}

		/// <summary>
		/// This method deletes the collection filled with deleted rows.
		/// </summary>
		public void ClearDeletedRows()
		{
			if (deletedRows != null && deletedRows.Count > 0)
			{
				ClearDeletedRows(deletedRows, false);
				_ClearDeletedRows();
			}
		}

		internal void _ClearDeletedRows()
		{
			if (deletedRows != null)
				deletedRows.Clear();
		}

		internal void ClearDeletedRows(System.Collections.ArrayList remRows, bool statusOnly )
		{
			for(int i=0; i < remRows.Count; ++i)
			{
				ElredorDataGridRow row = (ElredorDataGridRow)remRows[i];
				switch(grid.properties.gridType)
				{
					case ElredorDataGridType.TreeType:
						if(row.node.parent != null)
							row.node.parent.nodes.Remove(row);
						else
							grid.treeNodes.Remove(row);
						break;
					case ElredorDataGridType.TreeStyleGroupType:
						// When statusOnly is true and unmarking is allowed, rows are only marked
						// deleted and stay in the grid. Otherwise they are removed. In tree grids,
						// rows are always detached from their node.
						if(!grid.properties.allowUnmark || statusOnly == false)
						{
							grid.rows.treeStyleGroup.RemoveRow(row);
							grid.rows.Remove(row);
						}
						else
							row.RowState = ElredorDataRowState.Deleted;
						break;
					default:
						if(grid.properties.allowUnmark && statusOnly != false)
							row.RowState = ElredorDataRowState.Deleted;
						else
							grid.rows.Remove(row);
						break;
				}
			}
			// Merged groups are built from the row list, so they are rebuilt after removals.
			if (grid.properties.gridType == ElredorDataGridType.MergeCellGroupType)
				grid.rows.RefreshGroups();
		}

		/// <summary>
		/// Adds a new row to the end of the collection.
		/// </summary>
		public ElredorDataGridRow AddNewRow()
		{
			return AddNewRow(false);
		}

		/// <summary>
		/// Adds a new row with the specified values 
		/// and scrolls the ElredorDataGrid so this row is displayed at the end.		
		/// </summary>
		/// <param name="values">An array of values to put on the new row.</param>
		public ElredorDataGridRow AddNewRow(object[] values)
		{
			return AddNewRow(new ElredorDataGridRow(this, true, values));
		}

		/// <summary>
		/// Adds a new row to the end of the collection
		/// and scrolls the ElredorDataGrid so this row is displayed at the end.
		/// </summary>
		/// <param name="moveTo">Indicates whether to scroll through the grid.</param>
		public ElredorDataGridRow AddNewRow(bool moveTo)
		{
			// With moveTo, the grid builds the row itself. The refresh below does not run on that
			// path.
			if (moveTo) return grid.InsertNewRow(-1, true);
			return AddNewRow(new ElredorDataGridRow(this, true));
		}

		/// <summary>
		/// Adds a new row to the end of the collection.
		/// </summary>
		/// <param name="row">The <see cref="ElredorDataGridRow"/> to add as a new row.</param>
		public ElredorDataGridRow AddNewRow(ElredorDataGridRow row)
		{
			grid.InsertNewRow(row, -1, true);
			if (endUpdate)
				this.properties.ctrl._Refresh();
			return row;
		}

		/// <summary>
		/// Creates a new row in the specified <paramref name="rowIndex"/> .
		/// </summary>
		/// <param name="rowIndex">Indicates where to create the row.</param>
		/// <param name="moveTo">Indicates whether to scroll through the grid.</param>
		public ElredorDataGridRow InsertNewRow(int rowIndex, bool moveTo)
		{
			if (moveTo) return grid.InsertNewRow(rowIndex, true);
			ElredorDataGridRow row = new ElredorDataGridRow(this,true);
			// An index outside the visible range appends the row at the end.
			if (rowIndex > -1 && rowIndex < visibleRows.Count)
			{
				grid.InsertNewRow(row, rowIndex, true);
			}
			else
				grid.InsertNewRow(row, -1, true);
			return row;
		}

		/// <summary>
		/// Creates a new ElredorDataGridRow as an exact of the specified ElredorDataGridRow in the <paramref name="sourceRow"/> and appends it to the ElredorDataGrid.
		/// </summary>
		/// <param name="sourceRow">Indicates which row need to be cloned from.</param>
		public ElredorDataGridRow AddCloneFrom(int sourceRow)
		{
			return AddNewRow(this[sourceRow].Clone());
		}


		/// <summary>
		/// Creates a new ElredorDataGridRow as an exact of the specified ElredorDataGridRow and appends it to the ElredorDataGrid.
		/// </summary>
		/// <param name="sourceRow">Indicates which row need to be cloned.</param>
		public ElredorDataGridRow AddCloneFrom(ElredorDataGridRow sourceRow)
		{
			return AddNewRow(sourceRow.Clone());
		}


		/// <summary>
		/// Creates a new ElredorDataGridRow as a clone of the specified values in the <paramref name="sourceRow"/> and appends it to the ElredorDataGrid.
		/// </summary>
		/// <param name="sourceRow">Indicates which row need to be cloned from.</param>
		/// <param name="columnNames">An array of strings indicates which cells need to be cloned.</param>
		public ElredorDataGridRow AddCloneFrom(ElredorDataGridRow sourceRow, string[] columnNames)
		{
			return AddNewRow(sourceRow.Clone(columnNames));
		}
		
		/// <summary>
		/// Adds a new <paramref name="rowCount"/> rows to the end of the collection.
		/// </summary>
		/// <param name="rowCount">The number of new rows need to be added.</param>
		public void AddNewRows(int rowCount)
		{
			grid.InsertNewRows(-1, rowCount);
			this.properties.ctrl._Refresh();
		}


		/// <summary>
		/// Creates a new <paramref name="rowCount"/> rows in the specified <paramref name="rowIndex"/>.
		/// </summary>
		/// <param name="rowIndex">Indicates where to insert the rows.</param>
		/// <param name="rowCount">The number of new rows need to be added.</param>
		public void InsertNewRows(int rowIndex, int rowCount)
		{
			this.properties.grid.InsertNewRows(rowIndex, rowCount);
			this.properties.ctrl._Refresh();
		}

		/// <summary>
		/// Adds an ElredorDataGridRow to the end of the collection.
		/// </summary>
		/// <param name="row">The <see cref="ElredorDataGridRow"/> to add.</param>
		/// <returns>The position into which the new <b>Add</b> was inserted.</returns>
		public int Add(ElredorDataGridRow row)
		{
			return List.Add(row);
		}

		/// <summary>
		/// Adds another ElredorDataGridRowCollection to the current collection.
		/// </summary>
		/// <param name="rows">Array of <see cref="ElredorDataGridRow"/>s.</param>
		public void AddRange(ElredorDataGridRow[] rows)
		{
			// Every row gets the control's default visibility, whatever visibility it had before.
			this.dirty = true;
			this.grid.BeginUpdate();
			for (int i = 0; i < rows.Length; i++)
			{
				rows[i].visible = this.properties.ctrl.rowsDefaultVisible;
				Add(rows[i]);
			}
			this.grid.EndUpdate();
		}

		/// <summary>
		/// Removes an ElredorDataGridRow at the specified Index.
		/// </summary>
		/// <param name="index">The Index of the <see cref="ElredorDataGridRow"/> to remove.</param>
		public void Remove(int index)
		{
			List.RemoveAt(index);
		}

		/// <summary>
		/// Removes an ElredorDataGridRow.
		/// </summary>
		/// <param name="row">The <see cref="ElredorDataGridRow"/> to remove.</param>
		public void Remove(ElredorDataGridRow row)
		{
            ElredorBeforeRowRemoveEventArgs args = new ElredorBeforeRowRemoveEventArgs(row, row.index);		    
		    // A handler can cancel the removal. In that case the row stays and no removal hooks
		    // run.
		    if (properties.ctrl.delayedEvents._BeforeRowRemoved != null)
				properties.ctrl.delayedEvents.OnBeforeRowRemoved(args);
            if (args.Cancel)
                return;
			List.Remove(row);
		}

		/// <summary>
		/// Gets the height of the collection.
		/// </summary>
		/// <returns></returns>
		public int VisibleHeight()
		{
			visibleHeight = 0;
			ElredorDataGridRow row;
			for(int i = 0;i < visibleRows.Count; i++)
			{
				row = (ElredorDataGridRow)visibleRows[i];
				visibleHeight += row.height;
			}
			return visibleHeight;
		}

		/// <summary>
		/// Returns a <see cref="string"/> delimited by commas containing all <see cref="string"/> in the collection.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return CommarSeparatedText;
		}

		/// <summary>
		/// Copies all rows that contain the specified string in the given column.
		/// </summary>
		/// <param name="columnAttributeName">Column name.</param>
		/// <param name="cellValue">Search string.</param>
        /// <param name="supportEmptyValues">Support empty values.</param>
		/// <returns></returns>
        public System.Collections.ArrayList GetRows(string columnAttributeName, string cellValue, bool supportEmptyValues) 
		{
			bool bSearch = false;
            // With supportEmptyValues off, an empty search value returns an empty list without
            // scanning.
            bool doSearch = supportEmptyValues || !ElredorString.IsEmpty(cellValue);
			System.Collections.ArrayList arr = new ArrayList();
			if (doSearch)
			{
				// Matches have to be adjacent in the full list. The scan stops at the first
				// mismatch after a match, so it assumes rows are grouped by this column. Hidden
				// matches still count toward that run.
				int iCol = properties.columns[columnAttributeName].index;
				int rowsCount = this.InnerList.Count;
				ElredorDataGridRow row = null;
				for(int i = 0; i < rowsCount ;++i)
				{
					row = (ElredorDataGridRow)this.InnerList[i];
					if (row.cells[iCol].Text == cellValue)
					{
						if (row.visible)
							arr.Add(row);
						bSearch = true;
					}
					else
						if (bSearch)
							break;
				}
			}
			return arr;
		}


		/// <summary>
		/// Re-create the groups and expand all rows in the group.
		/// The groups rebuild (this method is called) only within an initialization of the grid. 
		/// </summary>
        public void RefreshGroups(bool rememberExpandedNodes)
        {
            if (this.properties.gridType == ElredorDataGridType.TreeStyleGroupType)
            {
                // Expanded nodes are backed up before the groups are rebuilt and restored
                // afterwards. Without this, the rebuild collapses everything.
                if (rememberExpandedNodes)
                {
                    this.treeStyleGroup.expandedNodesBackUp.Clear();
                    this.treeStyleGroup.BackupExpandedNodes(this.treeStyleGroup.expandedNodesBackUp);
                }
            }

            this.RefreshGroups();

            if (this.properties.gridType == ElredorDataGridType.TreeStyleGroupType)
            {
                if (rememberExpandedNodes)
                {
                    this.treeStyleGroup.ResetExpandedNodes(this.treeStyleGroup.expandedNodesBackUp);
                }
            }
        }

		public void RefreshGroups()
		{
			ClearGroups();
			if (this.properties != null)
			{
				int rowCount = 0;
				switch (this.properties.gridType)
				{
					case ElredorDataGridType.MergeCellGroupType:
						// Merged groups are built from all rows, hidden ones included. Tree-style
						// groups are built from visible rows only.
						rowCount = InnerList.Count;
						for (int i = 0; i < rowCount; i++)
							mergeCellGroup.Add((ElredorDataGridRow)InnerList[i]);
						return;
					case ElredorDataGridType.TreeStyleGroupType:
						rowCount = visibleRows.Count;
						for (int i = 0; i < rowCount; i++)
							treeStyleGroup.Add((ElredorDataGridRow)visibleRows[i], treeStyleGroup, 0);
                        return;
                    default:
                        return;
				}
			}
		}

        /// <summary>
        /// Gets the Maximum width that the text in the content of the spesified column is needed.
        /// </summary>
        public int MaxTextWidthInColumn(int column, bool checkColumnText)
        {
			// The Graphics object is created once and cached for later measurements.
			if (g == null)
				g = ((Control)this.properties.ctrl).CreateGraphics();
            int len = 0;
            int i = this.visibleRows.Count;
 			string text = "";
			System.Drawing.Size size = Size.Empty;

			if (checkColumnText)
				len = this.properties.columns[column].TextWidth();

			// Columns are measured over visible rows only, so hidden rows never widen the result.
			for (int r = 0; r < i; r++)
            {
				text = ((ElredorDataGridRow)visibleRows[r]).cells[column].DisplayingText;
				size = g.MeasureString(text, this.font).ToSize();
				// Two pixels are added to each measured width as padding.
				size.Width += 2;
                if (len < size.Width)
                    len = size.Width;
            }
            return len;
        }

		/// <summary>
		/// Fast sort. Sorts all visible rows that are declared as sortingAble.(Runs locally without getting new data from the server).
		/// </summary>
		/// <param name="column">A column index that will probably be immediately in sequence.</param>
		public void Sort(int column)
		{
		    ElredorDataGridColumn col = this.properties.columns[column];
		    // Calling this again on the same column flips the direction; a new column always
		    // starts ascending.
		    if (searchCol == column)
				col.SortOrder = (col.sortOrder == ElredorDataGridSortOrder.Ascending ? ElredorDataGridSortOrder.Descending : ElredorDataGridSortOrder.Ascending);
			else
                col.SortOrder = ElredorDataGridSortOrder.Ascending;
			searchCol = column;
			Resort();
		}

		/// <summary>
		/// Fast sort. Sorts all visible rows that are declared as sortingAble.
		/// </summary>
		/// <param name="column"></param>
		/// <param name="isAscending"></param>
		/// <returns></returns>
		public void Sort(int column, bool isAscending)
		{
            this.properties.columns[column].SortOrder = (isAscending ? ElredorDataGridSortOrder.Ascending : ElredorDataGridSortOrder.Descending);
			searchCol = column;
			Resort();
		}

		public void Resort()
		{
			ElredorDataGridColumn col = this.properties.columns[searchCol];
			sortDirection = col.sortOrder == ElredorDataGridSortOrder.Ascending ? 1 : -1;
			// Sorting is raised before any reordering and Sorted after, for every grid type.
			if (this.properties.ctrl.delayedEvents._Sorting != null)
				this.properties.ctrl.delayedEvents.OnSorting(new ElredorColumnDataEventArgs(col));
			if (this.properties.gridType != ElredorDataGridType.TreeStyleGroupType)
			{
				//If column is bound and no data format is used then do server side sorting
				isUsingDataFormat = col._IsUsingDataFormat() && !(col.DataType == TypeCode.DateTime);
                if (col.bound && !isUsingDataFormat)
                {
                    // This flag stays set while the data source applies the sort. Code that
                    // handles the resulting list changes can then tell that the sort started here.
                    isInInternalSorting = true;
                    grid.dataSource.ApplySort(col.elredorDataColumn, sortDirection == 1 ? ListSortDirection.Ascending : ListSortDirection.Descending);
                    isInInternalSorting = false;
                }
                else
                {
                    // A local sort reorders only visibleRows; the inner list keeps its insertion
                    // order. The sorted order is then captured so the next sort can break ties by
                    // it.
                    visibleRows.Sort(this);
                    previousSortedRows = new System.Collections.ArrayList(visibleRows);
                }
			}
			else
			{
				treeStyleGroup.SortNodes();				
			}
			if (this.properties.ctrl.delayedEvents._Sorted != null)
				this.properties.ctrl.delayedEvents.OnSorted(new ElredorColumnDataEventArgs(col));
		}
		
		/// <summary>
		/// Fast search a row in the grid rows list by the given data row object.
		/// </summary>
		/// <param name="dataRow"></param>
		/// <returns></returns>
		public ElredorDataGridRow FindBoundedRow(object dataRow)
		{
			ElredorDataGridRow row = null;
			int length = this.InnerList.Count;
			for (int i = 0; i < length; ++i)
			{
				row = (ElredorDataGridRow)this.InnerList[i];
				if (row.rowSource != null && row.rowSource.Equals(dataRow)) return row;
			}
			return null;
		}

		/// <summary>
		/// Searches for all rows using the current comparer.
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		public int BinarySearch(ElredorDataGridRow row)
		{
			return InnerList.BinarySearch(row);
		}

		public int BinarySearch(ElredorDataGridRow row, bool useVisibleRowsOnly)
		{
			if (useVisibleRowsOnly)
				return visibleRows.BinarySearch(row, new BinaryComparer());
			else
				return InnerList.BinarySearch(row);
		}

		/// <summary>
		/// Searches for the specified using the specified comparer in the given column.
		/// </summary>
		/// <param name="row">the row the search will compare to.</param>
		/// <param name="column">the column in which to comare.</param>
		/// <param name="start">the beginning index in the row collection to search.</param>
		/// <param name="count">the number of items in the range searched.</param>
		/// <returns></returns>
		public int BinarySearch(ElredorDataGridRow row, int column, int start, int count)
		{
			searchCol = column;
			return InnerList.BinarySearch(start, count, row, this);
		}

		/// <summary>
		/// Searches for the specified object and returns the index of the first occurrence.
		/// </summary>
		/// <param name="row"></param>
		/// <param name="start"></param>
		/// <param name="count"></param>
		/// <returns></returns>
		public int IndexOf(ElredorDataGridRow row, int start, int count)
		{
			return InnerList.IndexOf(row, start, count);
		}

		/// <summary>
		/// Searches for the specified object and returns the index of the first occurrence.
		/// </summary>
		/// <param name="row">The row to locate in the collection.</param>
		/// <returns></returns>
		public int IndexOf(ElredorDataGridRow row)
		{
			return InnerList.IndexOf(row);
		}

		public int IndexOf(ElredorDataGridRow row, bool useVisibleRowsOnly)
		{
			if (useVisibleRowsOnly)
				return visibleRows.IndexOf(row);
			else
				return InnerList.IndexOf(row);
		}
		
		/// <summary>
		/// Look for a string in the visible rows.
		/// </summary>
		/// <param name="searchValue">searched string.</param>
		/// <param name="rowIndex">first cell index contains the string in the row.</param>
		/// <param name="columnIndex">first column index contains the string in the row.</param>
		/// <param name="searchParameters">search parameters.</param>
		/// <returns></returns>
		public bool Search(object searchValue, ref int rowIndex, ref int columnIndex, ElredorDataGridSearchParameters searchParameters)
		{
			int length = this.visibleRows.Count;
			for (int i = 0; i < length; ++i)
			{
				((ElredorDataGridRow)visibleRows[i]).Search(searchValue, ref columnIndex, -1, searchParameters);
				if (columnIndex > -1)
				{
					rowIndex = i;
					return true;
				}
			}			
			return false;
		}
		
		public void Replace(object replaceValue, int rowIndex, int columnIndex)
		{
			GetVisibleRow(rowIndex).Replace(replaceValue, columnIndex);
		}

		/// <summary>
		/// Determines whether a specific FndataGridRow is in the collection.
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		public bool Contains(ElredorDataGridRow row)
		{
			return InnerList.Contains(row);
		}

		/// <summary>
		/// Removes all elements from the collection.
		/// </summary>
		public void Clear()
		{
			// Clearing the rows, bound-row map and deleted rows also resets the editor controls
			// and the min and max ranges of every column.
			_Clear();
			relatedHash.Clear();
			_ClearDeletedRows();
			visibleHeight = 0;
			if (endUpdate && properties != null && properties.ctrl != null)
				properties.ctrl._Refresh();
		}

		public void ClearDirty()
		{
			for (int i = 0; i < AllRowsCount; ++i)
			{
				((ElredorDataGridRow)AllRows[i]).RowState = ElredorDataRowState.Unchanged;
			}
		}

		public void ClearSelectedDetails()
		{
			ElredorDataGridRow row = null;
			for (int i = 0; i < AllRowsCount; ++i)
			{
				row = ((ElredorDataGridRow)AllRows[i]);
				row.detailRectArr.Clear();
				row.detailExpanded = false;
				row.detailHeight = 0;
				row.SelectedDetail = null;
			}
			if (endUpdate && properties != null && properties.ctrl != null)
			{
				properties.ctrl.masterGrid.expandedDetails.Clear();
				properties.ctrl._Refresh();
			}
		}

		public void RefreshClones()
		{
			// Each clone is refreshed once and the list is then emptied, so a clone needs
			// registering again to be refreshed later.
			for (int i = 0; i < clonedRows.Count; ++i)
				((ElredorDataGridRow)clonedRows[i])._RefreshCloneValues(false);
			clonedRows.Clear();
		}
		/// <summary>
		/// Inserts an <see cref="ElredorDataGridRow"/> into the ElredorDataGridRowCollection at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which value should be inserted.</param>
		/// <param name="row">The <see cref="ElredorDataGridRow"/> to insert.</param>
		internal void Insert(int index, ElredorDataGridRow row)
		{
			List.Insert(index, row);		
		}
		
		internal void CopyTo(ElredorDataGridRow[] array, int index)
		{
			List.CopyTo(array, index);
		}
		
		internal void _Clear()
		{
			ClearGroups();
			visibleRows.Clear();
			List.Clear();
			clonedRows.Clear();
            treeParentRows.Clear();

			if (this.properties != null)
			{
				ElredorDataGridColumn col = null;
				for(int i=0; i<this.properties.columns.Count; ++i)
				{
					col = properties.columns[i];
					if (col.Editor.control != null)
					{
						col.Editor.control.Visible = false;
					}
					col.valueRange.minValues.Clear();
					col.valueRange.maxValues.Clear();
				}
				// The selection is cleared only when this grid is the current grid of the control.
				if (grid == this.properties.ctrl.currentGrid)
					this.properties.ctrl.selection.Clear();
				
				grid.errors.Clear();
			}

			if (grid != null)
			{
				grid.vScroll.Visible = false;
				grid.hScroll.Visible = false;
			}
		}

		internal ElredorDataGridCell GetVisibleRow(int row, long displayingColumnIndex)
		{
			return ((ElredorDataGridRow)visibleRows[row]).cells[displayingColumnIndex];
		}

		internal ElredorDataGridRow GetVisibleRow(int index)
		{
			return (ElredorDataGridRow)visibleRows[index];
		}

		internal System.Collections.ArrayList GetVisibleRowsArray()
		{
			System.Collections.ArrayList arr = new ArrayList();
			if (this.properties.gridType != ElredorDataGridType.TreeStyleGroupType)
			{
				int count = this.VisibleRowCount();
				for (int i = 0; i < count; ++i)
					arr.Add(GetRowAtVisibleIndex(i));
			}
			else
				FindAllRowsInTree(arr, this.treeStyleGroup);
			return arr;
		}

		private void FindAllRowsInTree(ArrayList arr, ElredorDataGridNodeCollection nodes)
		{
			int count = nodes.Count;
			ElredorDataGridNode node = null;
			for (int i = 0; i < count; ++i)
			{
				node = nodes[i];
				if (node.dataRow != null)
					arr.Add(node.dataRow);
				if (node.nodes.Count > 0)
					FindAllRowsInTree(arr, node.nodes);
			}
		}

		/// <summary>
		/// Unlike GetRowAtVisibleIndex, this returns the node itself when a tree position has no
		/// data row, so group headers can be reached.
		/// </summary>
		internal ElredorDataGridItemBase GetItemAtVisibleIndex(int visibleIndex)
		{
			ElredorDataGridItemBase dataItem = null;
			switch (this.properties.gridType)
			{
				case ElredorDataGridType.TreeType:
				case ElredorDataGridType.TreeStyleGroupType:
					if (grid.expandedNodes.Count > 0 && visibleIndex < grid.expandedNodes.Count)
					{
						dataItem = ((ElredorDataGridNode)(grid.expandedNodes[visibleIndex])).dataRow;
						if (dataItem == null)
							dataItem = grid.expandedNodes[visibleIndex] as ElredorDataGridItemBase;
					}
				break;
				default:
					dataItem = GetRowAtVisibleIndex(visibleIndex);
				break;
			}
			return dataItem;
		}

		/// <summary>
		/// This maps a display position to a row for the active grid type: expanded tree nodes,
		/// visible grouped rows, or visibleRows. An out-of-range or negative index returns null
		/// instead of throwing.
		/// </summary>
		internal ElredorDataGridRow GetRowAtVisibleIndex(int visibleIndex)
		{
			ElredorDataGridRow row = null;
			if (visibleIndex > -1)
			{
				switch (this.properties.gridType)
				{
					case ElredorDataGridType.TreeType:
					case ElredorDataGridType.TreeStyleGroupType:
						// A tree node with no data row, such as a group header, gives null here
						// even though the index is in range.
						if (grid.expandedNodes.Count > 0 && visibleIndex < grid.expandedNodes.Count)
							row = ((ElredorDataGridNode)(grid.expandedNodes[visibleIndex])).dataRow;
						break;
					case ElredorDataGridType.MergeCellGroupType:
						System.Collections.ArrayList visibleGroupRows = grid.groupedRows.visibleRows;
						if (visibleGroupRows.Count > 0 && visibleIndex < visibleGroupRows.Count)
							row = (ElredorDataGridRow)visibleGroupRows[visibleIndex];
						break;
					default:
						if (visibleRows.Count > 0 && visibleIndex < visibleRows.Count)
							row = (ElredorDataGridRow)visibleRows[visibleIndex];
						break;
				}
			}
			return row;
		}

		/// <summary>
		/// Returns -1 when the row is not currently shown, for example when it sits inside a
		/// collapsed node.
		/// </summary>
		internal int GetVisibleIndex(ElredorDataGridRow row)
		{
			int index = -1;
			switch (this.properties.gridType)
			{
				case ElredorDataGridType.TreeType:
				case ElredorDataGridType.TreeStyleGroupType:
					System.Collections.ArrayList visibleRows = grid.expandedNodes;
					for (int i = 0; i < visibleRows.Count; ++i)
					{
						if (((ElredorDataGridNode)visibleRows[i]).dataRow == row)
						{
							index = i;
							break;
						}
					}
				break;
				case ElredorDataGridType.MergeCellGroupType:
					index = grid.groupedRows.visibleRows.IndexOf(row);
				break;
				default:
					index = this.visibleRows.IndexOf(row);
				break;
			}
			return index;
		}

		internal int VisibleRowCount()
		{
			int count = 0;
			switch (this.properties.gridType)
			{
				case ElredorDataGridType.TreeType:
				case ElredorDataGridType.TreeStyleGroupType:
					count = grid.expandedNodes.Count;
					break;
				case ElredorDataGridType.MergeCellGroupType:
					count = grid.groupedRows.visibleRows.Count;
					break;
				default:
					count = visibleRows.Count;
					break;
			}
			return count;
		}

		internal void ClearGroups()
		{
			if (this.properties != null)
				switch (this.properties.gridType)
				{
					case ElredorDataGridType.MergeCellGroupType:
						mergeCellGroup.Clear();
						if (mergeCellGroup.GroupedRows != null)
							mergeCellGroup.GroupedRows.Clear();
						break;
					case ElredorDataGridType.TreeStyleGroupType:
						treeStyleGroup.Clear();
						break;
				}
		}

		internal void ResetFilters()
		{
			FilterCollection filters = this.properties.selectedFilters;
			Filter filter;
			// Removing a filter shifts later entries down, so z is moved back to recheck the same
			// slot.
			for (int z = 0; z < filters.Count; z++)
			{
				filter = filters[z];
				if (!this.properties.DisplayingColumns[filter.columnName].Filterable)
				{
					filters.Remove(filter);
					z--;
				}
			}
			int count = AllRowsCount;
			for (int i = 0; i < count; ++i)
			{
				((ElredorDataGridRow)InnerList[i]).ResetFilter();
			}
		}

		internal bool IsEditable(long icol, int irow)
		{
		    // A negative row index asks whether the grid as a whole allows editing. A negative
		    // column index asks about the whole row.
		    if (irow < 0)
				return properties.allowEdit;
			ElredorDataGridRow row = GetRowAtVisibleIndex(irow);
			if (row == null)
				return false;
		    if (icol < 0)
				return row.IsEditable();
			return row[icol].IsEditable();
		}

		internal bool IsEditableNewRow(int irow)
		{
			ElredorDataGridRow row = GetRowAtVisibleIndex(irow);
			return row != null && row.IsEditableNewRow();
		}

		#region events
		/// <summary>
		/// Occurs while inserting an element.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		protected override void OnInsert(int index, object value)
		{
			base.OnInsert(index, value);
			// While init is false, the insert and remove hooks do no bookkeeping. Rows then get no
			// owner, cells or height tracking, and are not put into the group structures.
			if (this.init)
			{
				ElredorDataGridRow row = (ElredorDataGridRow)value;
				this.dirty = true;
				row.rows = this;
				row.cells.defaultColumns = this.properties.defaultColumns;
				// Rows whose cells are already initialised keep their cells. Otherwise cells are
				// added until there is one per column, and each is bound to its column index.
				if (this.properties.columns != null &&
					!row.cells.alreadyInit) //row isn't from clipboard
				{
					int count = this.properties.columns.Count;
					ElredorDataGridCellCollection cellCollection = row.cells;
					int cellCollectionCount = cellCollection.Count;
					for (int i=0; i < count; ++i)
					{
                        // A row with fewer cells than columns gets empty cells added. Extra cells
                        // beyond the column count are left in place.
                        if ((cellCollectionCount < 1) || (i >= cellCollection.Count))
                        {
						    cellCollection.Add(new ElredorDataGridCell());                        
                        }
                        cellCollection.Init(cellCollection[i], i);
					}
				}
				row.index = index;
				// Every insert clears endUpdate. After the first insert, AddNewRow and Clear stop
				// refreshing the control until something sets endUpdate again.
				this.endUpdate = false;
				// Inserting at index 0 restarts the visible height sum, so a refill from the top
				// does not add onto the old total.
				if (index == 0)
					this.visibleHeight = 0;
				if (row.visible)
					this.visibleHeight += row.height;
				row.OnUnboundCellData();
			}
		}

		/// <summary>
		/// Occurs after insert an element.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);
			ElredorDataGridRow row = (ElredorDataGridRow)value;
			if (row.visible)
			{
			// The row goes into visibleRows at the same index it got in the full list. This keeps
			// both lists in the same order only while no rows are hidden or locally sorted.
			if (visibleRows.Count > index)
					visibleRows.Insert(index, row);
				else
					visibleRows.Add(row);
			}

			if (this.init)
			{
				switch (this.properties.gridType)
				{
					case ElredorDataGridType.MergeCellGroupType:
						mergeCellGroup.Add(row);
						break;
					case ElredorDataGridType.TreeStyleGroupType:
						treeStyleGroup.Add(row, this.treeStyleGroup, 0);
						break;
                    case ElredorDataGridType.TreeType:
                        treeParentRows.Add(row);
                        break;
				}
				
				bool isDesignMode = properties.ctrl.GridDesignMode;
				if (endUpdate)
				{                    
					if (isDesignMode && !row.allreadyAdded)
					{
						this._RowAdd(this, null);
						row.allreadyAdded = true;
					}
				}

				if (this.properties.ctrl.delayedEvents._FetchRowData != null)
					this.properties.ctrl.delayedEvents.OnFetchRowData(new ElredorRowDataEventArgs(row));
				

				// while designing a compositeGrid there is no datasource and the grid wont
				// refresh on new row. this is in order to workaround this
				if (isDesignMode && properties.ctrl.DataSource == null)
					properties.ctrl._Refresh();


                // ItemAdded is reported only for rows whose state is Original. Rows created as new
                // rows are left for other code to announce.
                if (_ItemChange != null && row.RowState == ElredorDataRowState.Unchanged)
                    _ItemChange(-1, row, null, ListChangedType.ItemAdded);
				row._ItemChange = _ItemChange;

				// Re-adding a row that was marked deleted takes it out of the deleted list, so it
				// is not removed a second time later.
				if (deletedRows != null && properties.allowUnmark && deletedRows.Contains(row))
					deletedRows.Remove(row);
			}

		}

		protected override void OnRemove(int index, object value)
		{
			base.OnRemove (index, value);
			if (this.init)
			{	
				ElredorDataGridRow row = (ElredorDataGridRow)value;
				ElredorDataGridRow editRow = grid.editor != null && grid.editor.Visible ? grid.editor.Row : null;
				endUpdate = false;
				dirty = true;
				// The height is subtracted only for visible rows, which mirrors OnInsert adding
				// only visible rows.
				if (row.Visible)
				{
					visibleHeight -= row.height;
					visibleRows.Remove(row);
				}
				// If the editor is open on this row, or on a row below it whose visible index now
				// points elsewhere, it is detached. This stops it from writing back into (or
				// looking up) a row that is not there.
				if (editRow != null && (editRow == row || GetRowAtVisibleIndex(grid.editor.row) != editRow))
				{
					grid.editor.row = -1;
					grid.editor.Visible = false;
					grid.editor = null;
				}
				grid.errors.Remove(row);
                if (_ItemChange != null)
					_ItemChange(index, row, null, ListChangedType.ItemDeleted);
				if (this.properties.ctrl.delayedEvents._RowRemoved != null)
					this.properties.ctrl.delayedEvents.OnRowRemoved(new ElredorRowAddEventArgs(row, index));
                grid.calcTopVisibleRowsHeight = true;
			}
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete (index, value);
			if (init)
			{
				ElredorDataGridRow row = (ElredorDataGridRow)value;
				// visibleRows is cleared again after the removal, covering rows whose Visible flag
				// changed since they were listed.
				visibleRows.Remove(row);
				relatedHash.Remove(row);
				if (clonedRows.Contains(row))
					clonedRows.Remove(row);
				this.properties.ctrl.selection.rows.Unselect(row, index);
				switch (this.properties.gridType)
				{
					case ElredorDataGridType.TreeType:
						treeParentRows.Remove(row);
						break;
				}
			}
		}
		#endregion

		#region IComparer implementation
		/// <summary>
		/// Compares a rows to each other and returns how they should be sorted.
		/// </summary>
		/// <param name="x">The first row to be compared.</param>
		/// <param name="y">The second row to be compared.</param>
		/// <returns>0 = sorting order hasn't changed. -1 decent order. 1 = current order</returns>
		public int Compare(object x, object y)
		{
			// Comparer for local sorts and the ranged BinarySearch. It compares the cells in
			// column searchCol, so searchCol and sortDirection must be set before a sort or
			// search. Resort sets both; the ranged BinarySearch overload sets searchCol itself.
			if (x == y)
				return 0;
			ElredorDataGridCell cell1 = ((ElredorDataGridRow)x).cells[searchCol];
			ElredorDataGridCell cell2 = ((ElredorDataGridRow)y).cells[searchCol];
			// With a data format active, rows compare by formatted text and ignore the value type.
			// Resort sets isUsingDataFormat, so a stale flag from an earlier sort changes how
			// later comparisons behave.
			if (isUsingDataFormat)
				return cell1.SafeFormattedText.CompareTo(cell2.SafeFormattedText) * sortDirection;

			IComparable val1 = cell1.Value as IComparable;
			IComparable val2 = cell2.Value as IComparable;

			//if one is boolean and the other is not boolean
			if (!ElredorString.IsEmpty(cell1._Error) || !ElredorString.IsEmpty(cell2._Error) ||
				cell1.column.cellsInDeferanceTypes.Count > 0)
			{
				if (val1 != null && val2 != null && val1.GetType() != val2.GetType())
					return val1.ToString().CompareTo(val2.ToString()) * sortDirection;
			}

			// Values of different runtime types cannot go to CompareTo across types, so they fall
			// back to string comparison. For example, the int 10 against the string "9" compares
			// "10" with "9".
			if (val1 != null && val2 != null && val1.GetType() != val2.GetType())
				return val1.ToString().CompareTo(val2.ToString()) * sortDirection;

			// A non-null first value against a null second returns -sortDirection, the reverse of
			// the case below, so nulls sort last when ascending and first when descending; two
			// nulls are equal.
			if (val2 == null)
			{
				return val1 == null ? 0 : -sortDirection; // to keep  (null, null) consistent
			}

			int ret = 0;
			// A null first value against a non-null second returns sortDirection. This gives 1
			// when ascending and -1 when descending.
			if (val1 == null)
			{
				return sortDirection;
			}

			ret = Weltador.Elredor.Data.ElredorClientSortEngine.CompareAttributeValues(val1, val2);

			ret *= sortDirection;

			//If rows are equal in the current column then compare them by their already sorted columns.
			if (ret != 0)
			{
				return ret;
			}
			else
			{
				// On ties, rows keep the order of the previous local sort, which makes sorts by
				// several columns stack. With no previous sort, they keep their position in the
				// full list.
				if (this.previousSortedRows.Count > 0)
				{
					return Weltador.Elredor.Data.ElredorClientSortEngine.CompareWithPreviousSortedList(previousSortedRows, x, y);
				}
				else
				{
					ElredorDataGridRow row1 = (ElredorDataGridRow)x;
					ElredorDataGridRow row2 = (ElredorDataGridRow)y;
					// IndexOf searches the whole inner list, so each tie costs a linear scan.
					return IndexOf(row1).CompareTo(IndexOf(row2));
				}
			}
		}
		#endregion

		private class BinaryComparer : System.Collections.IComparer
		{
			#region IComparer implementation
			/// <summary>
			/// Compares a row to another and returns if they are simillar or not.
			/// </summary>
			/// <param name="x">The first row to be compared.</param>
			/// <param name="y">The second row to be compared.</param>
			/// <returns>0 = the rows are the same(and not -1).</returns>
			public int Compare(object x, object y)
			{
				// Rows compare by their place among the visible rows, the order of the list searched,
				// and only a row with itself compares as the same, so a row that is not there is not
				// found.
				if (x != y)
					return ((ElredorDataGridRow)x).VisibleIndex < ((ElredorDataGridRow)y).VisibleIndex ? -1 : 1;
				return 0;
			}
			#endregion
		}
	}
}
