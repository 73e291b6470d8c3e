/*
 * A dialog for editing the filter rows of a data grid and saving them as named filter collections.
 * ShowDialogEx takes the target grid and fills the name combo from the grid's saved collections.
 * It then sets the combo text, and when that text changes the matching collection's rows are
 * loaded. Each row pairs a column display name with a value. The two drop-down editors are filled
 * each time they open: the column list from the grid's default columns, and the value list from
 * filterItemArr, which SetFilterItems builds from the grid's rows. OK writes the rows back into
 * the named collection, updates which columns are filterable, selects that collection and resets
 * the grid's row filters.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
	internal class FiltersFrm : ElredorDialog
	{

		#region Private Declarations

		private System.ComponentModel.IContainer components;
		private ElredorButton btnAdd;
		private ElredorButton btnRemove;
		private ElredorDataGrid elredorDataGrid1;
		private ElredorLabelEx label1;
		private ElredorButton btnSave;
		private ElredorComboBox cmbName;
		private ToolTip toolTip1;

		private ElredorDropDownList GridDropDownList_Value_5571906;
		private ElredorDropDownList GridDropDownList_Column_10946332;

		private ListBox GridDropDownList_Value_5571906_ListBox;
		private ListBox GridDropDownList_Column_10946332_ListBox;


		private ElredorButton btnRemoveSavedFilter;

		private ElredorDataGrid ctrl;
		private ElredorDataGridColumn elredorDataGrid1_Column;
		private ElredorDataGridColumn elredorDataGrid1_Value;
		#endregion

		#region Constructor/Destructor

		/// <summary>
		/// Chains to the explorer constructor with a null explorer.
		/// </summary>
		FiltersFrm()
			: this(null)
		{
		}
		#endregion

		#region Private Declarations

		/// <summary>
		/// Maps a column display name to the ArrayList of display texts the value drop-down offers;
		/// SetFilterItems fills it and the value drop-down reads it.
		/// </summary>
		Hashtable filterItemArr = new Hashtable();
		#endregion

		#region Constructor/Destructor
		public FiltersFrm(IElredorExplorer explorer)
			: base(explorer)
		{
			InitializeComponent();

			// These handlers refill each list every time its drop-down opens, so the choices
			// always reflect the current filter rows.
			GridDropDownList_Column_10946332.ShowDropDownWindow += new EventHandler(GridDropDownList_Column_10946332_ShowDropDownWindow);
			GridDropDownList_Value_5571906.ShowDropDownWindow += new EventHandler(GridDropDownList_Value_5571906_ShowDropDownWindow);
		}
		#endregion

		#region Initialize

		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FiltersFrm));
			this.btnAdd = new ElredorButton();
			this.btnRemove = new ElredorButton();
			this.btnSave = new ElredorButton();
			this.cmbName = new ElredorComboBox();
			this.btnRemoveSavedFilter = new ElredorButton();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.label1 = new ElredorLabelEx();
			this.elredorDataGrid1 = new ElredorDataGrid();
			this.elredorDataGrid1_Column = new ElredorDataGridColumn();
			this.GridDropDownList_Column_10946332 = new ElredorDropDownList();
			this.GridDropDownList_Column_10946332_ListBox = new ListBox();
			this.elredorDataGrid1_Value = new ElredorDataGridColumn();
			this.GridDropDownList_Value_5571906 = new ElredorDropDownList();
			this.GridDropDownList_Value_5571906_ListBox = new ListBox();
			this.panelBase.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.elredorDataGrid1)).BeginInit();
			this.elredorDataGrid1.SuspendLayout();
			this.SuspendLayout();
			this.panelBase.Controls.Add(this.btnRemoveSavedFilter);
			this.panelBase.Controls.Add(this.cmbName);
			this.panelBase.Controls.Add(this.btnSave);
			this.panelBase.Controls.Add(this.label1);
			this.panelBase.Controls.Add(this.elredorDataGrid1);
			this.panelBase.Controls.Add(this.btnRemove);
			this.panelBase.Controls.Add(this.btnAdd);
			resources.ApplyResources(this.panelBase, "panelBase");
			resources.ApplyResources(this.dialogButtonsPanel, "dialogButtonsPanel");
			// 
			// elredorDialogCommandManager
			// 
			this.elredorDialogCommandManager.Components.Add(this.btnRemoveSavedFilter);
			this.elredorDialogCommandManager.Components.Add(this.btnSave);
			this.elredorDialogCommandManager.Components.Add(this.btnRemove);
			this.elredorDialogCommandManager.Components.Add(this.btnAdd);
			this.commandOk.Execute += new ElredorCommandExecuteHandler(this.commandOk_Execute);
			this.commandCancel.Execute += new ElredorCommandExecuteHandler(this.commandCancel_Execute);
			// 
			// btnAdd
			// 
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnRemove
			// 
			resources.ApplyResources(this.btnRemove, "btnRemove");
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnSave
			// 
			resources.ApplyResources(this.btnSave, "btnSave");
			this.btnSave.Name = "btnSave";
			this.toolTip1.SetToolTip(this.btnSave, resources.GetString("btnSave.ToolTip"));
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// cmbName
			// 
			resources.ApplyResources(this.cmbName, "cmbName");
			this.cmbName.Name = "cmbName";
			this.toolTip1.SetToolTip(this.cmbName, resources.GetString("cmbName.ToolTip"));
			this.cmbName.TextChanged += new System.EventHandler(this.cmbName_TextChanged);
			// 
			// btnRemoveSavedFilter
			// 
			resources.ApplyResources(this.btnRemoveSavedFilter, "btnRemoveSavedFilter");
			this.btnRemoveSavedFilter.Name = "btnRemoveSavedFilter";
			this.toolTip1.SetToolTip(this.btnRemoveSavedFilter, resources.GetString("btnRemoveSavedFilter.ToolTip"));
			this.btnRemoveSavedFilter.Click += new System.EventHandler(this.btnRemoveSavedFilter_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.AutoHandleUpdatable = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Name = "label1";
			this.label1.OwnerControl = this.cmbName;
			this.label1.Updatable = false;
			// 
			// elredorDataGrid1
			// 
			resources.ApplyResources(this.elredorDataGrid1, "elredorDataGrid1");
			this.elredorDataGrid1.AutoFillColumns = false;
			this.elredorDataGrid1.BorderStyle = ElredorDataGridBorderStyle.SystemFlat;
			this.elredorDataGrid1.CaptionFont = new System.Drawing.Font("Tahoma", 8.25F);
			this.elredorDataGrid1.ColumnHidingEnable = false;
			this.elredorDataGrid1.ColumnOrderingEnable = true;
			this.elredorDataGrid1.ColumnRepositionEnable = false;
			this.elredorDataGrid1.DataExportEnable = false;
			this.elredorDataGrid1.DataModel.Columns.AddRange(new ElredorDataGridColumn[] {
            this.elredorDataGrid1_Column,
            this.elredorDataGrid1_Value});
			this.elredorDataGrid1.DataModel.DisplayingFields = "0,1";
			this.elredorDataGrid1.FreezingEnable = false;
			this.elredorDataGrid1.GraphicMode = ElredorDataGridGraphicMode.Flat;
			this.elredorDataGrid1.GridContextMenuVisible = false;
			this.elredorDataGrid1.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
			this.elredorDataGrid1.HeaderBackColorGradientBegin = System.Drawing.SystemColors.ControlLightLight;
			this.elredorDataGrid1.HeaderBackColorGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(198)))), ((int)(((byte)(198)))));
			this.elredorDataGrid1.HeaderForeColor = System.Drawing.Color.Black;
			this.elredorDataGrid1.HorizontalScrollBar = true;
			this.elredorDataGrid1.KeyboardDeleteEnable = false;
			this.elredorDataGrid1.KeyboardInsertEnable = false;
			this.elredorDataGrid1.Name = "elredorDataGrid1";
      this.elredorDataGrid1.CellDirty += new ElredorCellDataEventHandler(this.elredorDataGrid1_CellDirty);
			this.elredorDataGrid1.MouseUp += new ElredorMouseEventHandler(this.elredorDataGrid1_MouseUp);
      this.elredorDataGrid1.SelectedRowIndexChanged += new ElredorSelectionChangeEventHandler(this.elredorDataGrid1_SelectedRowIndexChanged);
			// 
			// elredorDataGrid1_Column
			// 
			this.elredorDataGrid1_Column.DropDownStyle = ElredorDataGridDropDownStyle.ShowImageOnMouseMove;
			this.elredorDataGrid1_Column.Editor.CustomControl = this.GridDropDownList_Column_10946332;
			this.elredorDataGrid1_Column.Editor.EditorProperties.CharacterMode = ElredorDataGridEditCharacterModes.NextValue;
			this.elredorDataGrid1_Column.Editor.EditorType = ElredorDataGridEditorType.DropDownList;
			this.elredorDataGrid1_Column.Key = "Column";
			this.elredorDataGrid1_Column.Range.Type = typeof(string);
			resources.ApplyResources(this.elredorDataGrid1_Column, "elredorDataGrid1_Column");
			this.elredorDataGrid1_Column.Width = 136;
			// 
			// GridDropDownList_Column_10946332
			// 
			this.GridDropDownList_Column_10946332.CustomList = this.GridDropDownList_Column_10946332_ListBox;
			this.GridDropDownList_Column_10946332.ListName = "GridDropDownList_Column_10946332";
			this.GridDropDownList_Column_10946332.Name = "GridDropDownList_Column_10946332";
			resources.ApplyResources(this.GridDropDownList_Column_10946332, "GridDropDownList_Column_10946332");
			// 
			// GridDropDownList_Column_10946332_ListBox
			// 
			resources.ApplyResources(this.GridDropDownList_Column_10946332_ListBox, "GridDropDownList_Column_10946332_ListBox");
			this.GridDropDownList_Column_10946332_ListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.GridDropDownList_Column_10946332_ListBox.Name = "GridDropDownList_Column_10946332_ListBox";
			// 
			// elredorDataGrid1_Value
			// 
			this.elredorDataGrid1_Value.DropDownStyle = ElredorDataGridDropDownStyle.ShowImageOnMouseMove;
			this.elredorDataGrid1_Value.Editor.CustomControl = this.GridDropDownList_Value_5571906;
			this.elredorDataGrid1_Value.Editor.EditorProperties.CharacterMode = ElredorDataGridEditCharacterModes.NextValue;
			this.elredorDataGrid1_Value.Editor.EditorType = ElredorDataGridEditorType.DropDownList;
			this.elredorDataGrid1_Value.Key = "Value";
			this.elredorDataGrid1_Value.Range.Type = typeof(string);
			resources.ApplyResources(this.elredorDataGrid1_Value, "elredorDataGrid1_Value");
			this.elredorDataGrid1_Value.Width = 237;
			// 
			// GridDropDownList_Value_5571906
			// 
			this.GridDropDownList_Value_5571906.CustomList = this.GridDropDownList_Value_5571906_ListBox;
			this.GridDropDownList_Value_5571906.ListName = "GridDropDownList_Value_5571906";
			this.GridDropDownList_Value_5571906.Name = "GridDropDownList_Value_5571906";
			resources.ApplyResources(this.GridDropDownList_Value_5571906, "GridDropDownList_Value_5571906");
			// 
			// GridDropDownList_Value_5571906_ListBox
			// 
			resources.ApplyResources(this.GridDropDownList_Value_5571906_ListBox, "GridDropDownList_Value_5571906_ListBox");
			this.GridDropDownList_Value_5571906_ListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.GridDropDownList_Value_5571906_ListBox.Name = "GridDropDownList_Value_5571906_ListBox";
			// 
			// FiltersFrm
			// 
			resources.ApplyResources(this, "$this");
			this.ButtonStyle = ElredorButtonStyle.OKCancel;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.IsResizable = true;
			this.Name = "FiltersFrm";
			this.panelBase.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.elredorDataGrid1)).EndInit();
			this.elredorDataGrid1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#region Instance Methods

		public ElredorDialogResult ShowDialogEx(ElredorDataGrid ctrl)
		{
			// Every handler reads ctrl, so this field must be set before the combo text is
			// assigned below.
			this.ctrl = ctrl;
			Hashtable filterCollections = ctrl.currentGrid.properties.savedFilterCollections;
			FilterCollection selectedFilters = ctrl.currentGrid.properties.selectedFilters;
			this.cmbName.Items.Clear();
			foreach (string k in filterCollections.Keys)
			{
				this.cmbName.Items.Add(k);
			}
			// If the selected collection is not stored under its own name, it is put there so the
			// name set into the combo resolves. The combo items were filled before this, so a name
			// added here is not among them.
			FilterCollection col = filterCollections[selectedFilters.name] as FilterCollection;

			if (col == null)
			{
				if (filterCollections.ContainsKey(selectedFilters.name))
				{
					filterCollections[selectedFilters.name] = selectedFilters;
				}
				else
				{
					filterCollections.Add(selectedFilters.name, selectedFilters);
				}
			}
			this.cmbName.Text = selectedFilters.name;
			// The dialog's owner is the explorer found from the form that hosts the grid.
			return ShowDialog(Utilities.FindElredorExplorer(ctrl.FindForm()));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Event Handler

		void commandOk_Execute(object sender, ElredorCommandExecuteEventArgs e)
		{
			// Saving first guarantees that a FilterCollection exists under cmbName.Text, which the
			// cast below relies on.
			this.btnSave_Click(sender, e);
			this.ctrl.currentGrid.BeginUpdate();
			FilterCollection col = (FilterCollection)this.ctrl.currentGrid.properties.savedFilterCollections[this.cmbName.Text];
			ElredorDataGridRowCollection coll = this.elredorDataGrid1.DataModel.Rows;
			col.Clear();
			for (int i = 0; i < coll.Count; i++)
			{
				col.Add(new Filter(coll[i].cells[0].Text, coll[i].cells[1].Text, this.ctrl.profile.stringSeparator));
			}
			ElredorDataGridColumn viewCol = this.elredorDataGrid1.DataModel.Columns[0];
			DefaultColumnCollection allCols = this.ctrl.currentGrid.properties.defaultColumns;
			ElredorDataGridColumn cell = null;
			for (int i = 0; i < allCols.Count; i++)
			{
				cell = allCols[i];
				// A column stays filterable only if its display name appears in the first column
				// of the filter grid, or if it is one of the default filter columns.
				cell.filterable = viewCol.Contains(cell.displayName);
				if (!cell.filterable && allCols.columns.defaultFilterColumns.Contains(cell))
				{
					cell.filterable = true;
				}
			}
			this.ctrl.currentGrid.properties.selectedFilters = col;
			// Filters are re-applied inside BeginUpdate/EndUpdate, so the grid redraws once.
			this.ctrl.currentGrid.rows.ResetFilters();
			this.ctrl.currentGrid.EndUpdate();
			Close();
		}

		void commandCancel_Execute(object sender, ElredorCommandExecuteEventArgs e)
		{
			Close();
		}

		void btnAdd_Click(object sender, EventArgs e)
		{
			this.elredorDataGrid1.DataModel.BeginUpdate();
			ElredorDataGridRowCollection rows = this.elredorDataGrid1.DataModel.rows;
			rows.AddNewRow(false);
			this.elredorDataGrid1.DataModel.EndUpdate();
			// Add stays disabled until the last row has a value in its second cell, so at most one
			// unfinished row exists at a time.
			this.btnAdd.Enabled = rows[rows.Count - 1].cells[1].Value != null;
		}

		void btnRemove_Click(object sender, EventArgs e)
		{
			// Remove acts only when exactly one row is selected.
			if (this.elredorDataGrid1.Selection.Rows.Count == 1)
			{
				this.elredorDataGrid1.DataModel.BeginUpdate();
				ElredorDataGridRowCollection rows = this.elredorDataGrid1.DataModel.rows;
				rows.Remove(this.elredorDataGrid1.Selection.Rows[0]);
				this.elredorDataGrid1.DataModel.EndUpdate();
				// Same Add rule as btnAdd_Click; an emptied grid re-enables Add.
				this.btnAdd.Enabled = rows.Count == 0 || rows[rows.Count - 1].cells[1].Value != null;
				this.btnRemove.Enabled = false;
			}
		}

		void cmbName_TextChanged(object sender, EventArgs e)
		{
			// An empty name can be neither saved nor confirmed with OK.
			this.btnSave.Enabled = !ElredorString.IsEmpty(this.cmbName.Text);
			this.ButtonEnabled(ElredorDialogButton.ButtonOK, this.btnSave.Enabled);
			this.btnRemoveSavedFilter.Enabled = false;
			Hashtable filtercollections = ctrl.currentGrid.properties.savedFilterCollections;
			// Typing the name of a saved collection loads its rows. An unknown name keeps the
			// current rows, so they can be saved under that new name.
			FilterCollection filters = filtercollections[this.cmbName.Text] as FilterCollection;
			if (filters != null)
			{
				this.btnRemoveSavedFilter.Enabled = true;
				this.LoadFilters(filters);
				this.elredorDataGrid1.Invalidate();
			}
		}

		void btnSave_Click(object sender, EventArgs e)
		{
			Hashtable filtercollections = ctrl.currentGrid.properties.savedFilterCollections;
			FilterCollection filters = filtercollections[this.cmbName.Text] as FilterCollection;
			if (filters == null)
			{
				filters = new FilterCollection();
				filtercollections.Add(this.cmbName.Text, filters);
			}
			filters.name = this.cmbName.Text;
			ElredorDataGridRowCollection col = this.elredorDataGrid1.DataModel.Rows;
			filters.Clear();
			for (int i = 0; i < col.Count; i++)
			{
				// Each grid row becomes a Filter built from the column text, the value text and
				// the profile's string separator, in grid order.
				filters.Add(new Filter(col[i].cells[0].Text, col[i].cells[1].Text, this.ctrl.profile.stringSeparator));
			}
		}

		void btnRemoveSavedFilter_Click(object sender, EventArgs e)
		{
			Hashtable filtercollections = ctrl.currentGrid.properties.savedFilterCollections;
			FilterCollection filters = filtercollections[this.cmbName.Text] as FilterCollection;

			if (filters != null)
			{
				this.ctrl.currentGrid.properties.savedFilterCollections.Remove(this.cmbName.Text);
				if (this.cmbName.Items.Contains(this.cmbName.Text))
				{
					this.cmbName.Items.Remove(this.cmbName.Text);
				}
				this.elredorDataGrid1.DataModel.Rows.Clear();
				// After removal the combo falls back to the first remaining name, or to
				// "profile1". The text change reloads that collection if one exists.
				if (this.cmbName.Items.Count < 1)
				{
					this.cmbName.Text = "profile1";
				}
				else
				{
					this.cmbName.Text = this.cmbName.Items[0].ToString();
				}
			}
		}

		void elredorDataGrid1_CellDirty(object sender, ElredorCellDataEventArgs e)
		{
			// Rebuilds the value choices for the edited row, then applies the same Add rule.
			SetFilterItems(e.Cell.row);
			ElredorDataGridRowCollection rows = this.elredorDataGrid1.DataModel.rows;
			this.btnAdd.Enabled = rows.Count == 0 || rows[rows.Count - 1].cells[1].Value != null;
		}

		void elredorDataGrid1_SelectedRowIndexChanged(object sender, ElredorSelectionChangeEventArgs e)
		{
			this.btnRemove.Enabled = true;
		}

		void elredorDataGrid1_MouseUp(object sender, ElredorMouseEventArgs e)
		{
			// Remove is re-enabled by SelectedRowIndexChanged.
			this.btnRemove.Enabled = false;
			GridDropDownList_Value_5571906.ReadOnly = true;
			GridDropDownList_Column_10946332.ReadOnly = true;
		}

		void GridDropDownList_Column_10946332_ShowDropDownWindow(object sender, EventArgs e)
		{
			GridDropDownList_Column_10946332_ListBox.Items.Clear();
			DefaultColumnCollection defCols = ctrl.currentGrid.properties.defaultColumns;
			ElredorDataGridColumn viewCol = this.elredorDataGrid1.DataModel.Columns[0];
			for (int i = 0; i < defCols.Count; i++)
			{
				// Names already held in the filter grid's first column are left out of the list.
				if (!viewCol.Contains(defCols[i].displayName))
				{
					GridDropDownList_Column_10946332_ListBox.Items.Add(defCols[i].displayName);
				}
			}
		}

		void GridDropDownList_Value_5571906_ShowDropDownWindow(object sender, EventArgs e)
		{
			string fieldname = this.elredorDataGrid1.DataModel.CurrentGridRow[0].Text;
			// This is null if SetFilterItems has not yet built a list for this column.
			this.GridDropDownList_Value_5571906_ListBox.DataSource = this.filterItemArr[fieldname];
		}
		#endregion

		#region Helper method
		void LoadFilters(FilterCollection filters)
		{
			ElredorDataGridRowCollection rows = this.elredorDataGrid1.DataModel.Rows;
			Filter filter = null;
			ElredorDataGridRow datarow = null;

			// Custom filter text takes priority over filteredText. Tag keeps the source Filter on
			// its row.
			rows.Clear();
			this.elredorDataGrid1.DataModel.BeginUpdate();
			for (int i = 0; i < filters.Count; i++)
			{
				filter = filters[i];
				datarow = rows.AddNewRow(false);
				datarow[0].Text = filter.columnName;
				if (ElredorString.IsEmpty(filter.customFilter.CustomfilterText))
				{
					datarow[1].Text = filter.filteredText;
				}
				else
				{
					datarow[1].Text = filter.customFilter.CustomfilterText;
				}
				datarow.Tag = filter;
			}
			this.elredorDataGrid1.DataModel.EndUpdate();
		}

		void SetFilterItems(ElredorDataGridRow row)
		{
			// A row with no column chosen has no value list to build.
			if (row[0].Value == null)
			{
				return;
			}

			ArrayList arr = filterItemArr[row[0].Text] as ArrayList;
			// True only when the cached list exists but is empty; it is then refilled in place. A
			// non-empty cached list passes neither test below and is kept unchanged.
			bool isArrInHashtable = arr != null && arr.Count == 0 ? true : false;
			ArrayList arrOfFiterItems = new ArrayList();

			if (isArrInHashtable)
			{
				arrOfFiterItems = arr;
			}
			else
			{
				arrOfFiterItems = new ArrayList();
			}

			if (isArrInHashtable || arr == null)
			{
				ArrayList elredorRowsColl = ctrl.currentGrid.rows.AllRows;
				ElredorDataGridRowCollection gridCurrentRwoColl = this.elredorDataGrid1.DataModel.rows;

				int currentRowIndex = gridCurrentRwoColl.IndexOf(row);
				int count = elredorRowsColl.Count;

				string displayText = "";
				bool isModel = false;
				object filterValue = null;

				if (currentRowIndex > -1)
				{
					for (int i = 0; i < count; i++)
					{
						isModel = false;

						// A grid row qualifies only if it matches every filter row from the first
						// up to this one, where a null filter value matches anything. Example:
						// filters Country=US, City=null with this row at index 1 yields the City
						// text of each US row.
						for (int j = 0; j <= currentRowIndex; j++)
						{
							displayText = ((ElredorDataGridRow)elredorRowsColl[i]).Cells[gridCurrentRwoColl[j].cells[0].Text].DisplayingText;
							filterValue = gridCurrentRwoColl[j].cells[1].Value;

							isModel = filterValue == null || displayText == filterValue.ToString();

							if (!isModel)
							{
								break;
							}
						}
						// Each display text is added once, in grid row order.
						if (isModel && !arrOfFiterItems.Contains(displayText))
							arrOfFiterItems.Add(displayText);
					}
					// A new list is cached under the column name only when none was stored before.
					if (!isArrInHashtable)
					{
						this.filterItemArr.Add(row[0].Text, arrOfFiterItems);
					}
				}
			}
		}
		#endregion

	}
}
