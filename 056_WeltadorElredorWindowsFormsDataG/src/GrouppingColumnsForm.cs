/*
 * Dialog where the user picks which grid columns group the rows and, when the grid's default type
 * is Normal, whether groups are drawn as a tree or as merged cells. ShowDialogEx must run first:
 * it stores the grid, fills the reorder control with every column flagged by whether it is already
 * grouped, and shows the form. On OK, commandOk_Execute compares the chosen fields and grid type
 * with the current properties and rewrites them only if one differs, then regroups the rows inside
 * a BeginUpdate/EndUpdate pair. Clear All unchecks every checked column while the list's
 * donotExecuteItemCheck flag is raised.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Weltador.Elredor.Core;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
	internal class GrouppingColumnsForm : ElredorDialog
	{
		/// <summary>
		/// Assigned in ShowDialogEx and read by commandOk_Execute, so OK only works after
		/// ShowDialogEx has run.
		/// </summary>
		private ElredorDataGrid dataGrid;

		private ColumnReorderControl columnReorder;
		private ElredorLabelEx label1;
        private ElredorButton btnClearAll;
        private ElredorGroupBox grpGroupStyle;
        private ElredorRadioButton rbTree;
        private ElredorRadioButton rbMergeCell; 

		private Container components = null;

		/// <summary>
		/// Passes a null explorer to the public constructor.
		/// </summary>
		private GrouppingColumnsForm() : this(null)
		{
		}

		public GrouppingColumnsForm(IElredorExplorer explorer)
			: base(explorer)
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (components != null)
					components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GrouppingColumnsForm));
            this.columnReorder = new Weltador.Elredor.Windows.Forms.DataGrid.ColumnReorderControl();
            this.label1 = new Weltador.Elredor.Windows.Forms.DataGrid.ElredorLabelEx();
            this.btnClearAll = new Weltador.Elredor.Windows.Forms.ElredorButton();
            this.grpGroupStyle = new Weltador.Elredor.Windows.Forms.ElredorGroupBox();
            this.rbMergeCell = new Weltador.Elredor.Windows.Forms.ElredorRadioButton();
            this.rbTree = new Weltador.Elredor.Windows.Forms.ElredorRadioButton();
            this.panelBase.SuspendLayout();
            this.dialogButtonsPanel.SuspendLayout();
            this.grpGroupStyle.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBase
            // 
            this.panelBase.Controls.Add(this.columnReorder);
            this.panelBase.Controls.Add(this.label1);
            this.panelBase.Controls.Add(this.grpGroupStyle);
            resources.ApplyResources(this.panelBase, "panelBase");
            // 
            // dialogButtonsPanel
            // 
            this.dialogButtonsPanel.Controls.Add(this.btnClearAll);
            resources.ApplyResources(this.dialogButtonsPanel, "dialogButtonsPanel");
            this.dialogButtonsPanel.Controls.SetChildIndex(this.btnClearAll, 0);
            // 
            // elredorDialogCommandManager
            // 
            this.elredorDialogCommandManager.Components.Add(this.btnClearAll);
            // 
            // commandOk
            // 
            this.commandOk.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandOk_Execute);
            // 
            // columnReorder
            // 
            resources.ApplyResources(this.columnReorder, "columnReorder");
            this.columnReorder.BackColor = System.Drawing.Color.Transparent;
            this.columnReorder.Name = "columnReorder";
            // 
            // label1
            // 
            this.label1.AutoHandleUpdatable = true;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.Updatable = false;
            // 
            // btnClearAll
            // 
            resources.ApplyResources(this.btnClearAll, "btnClearAll");
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // grpGroupStyle
            // 
            resources.ApplyResources(this.grpGroupStyle, "grpGroupStyle");
            this.grpGroupStyle.Controls.Add(this.rbMergeCell);
            this.grpGroupStyle.Controls.Add(this.rbTree);
            this.grpGroupStyle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpGroupStyle.Name = "grpGroupStyle";
            this.grpGroupStyle.TabStop = false;
            // 
            // rbMergeCell
            // 
            resources.ApplyResources(this.rbMergeCell, "rbMergeCell");
            this.rbMergeCell.Name = "rbMergeCell";
            // 
            // rbTree
            // 
            this.rbTree.Checked = true;
            resources.ApplyResources(this.rbTree, "rbTree");
            this.rbTree.Name = "rbTree";
            this.rbTree.TabStop = true;
            // 
            // GrouppingColumnsForm
            // 
            resources.ApplyResources(this, "$this");
            this.ButtonStyle = Weltador.Elredor.Windows.Forms.ElredorButtonStyle.OKCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.IsResizable = true;
            this.Name = "GrouppingColumnsForm";
            this.panelBase.ResumeLayout(false);
            this.panelBase.PerformLayout();
            this.dialogButtonsPanel.ResumeLayout(false);
            this.grpGroupStyle.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion 


		private void commandOk_Execute(object sender, ElredorCommandExecuteEventArgs e)
		{
            ElredorDataGridComponentProperties c = dataGrid.currentGrid.properties;

            // Starting from the current temporary type leaves the type unchanged when the style
            // box is disabled and the default type is not ListView.
            ElredorDataGridType newGridType = c.gridTypeTmp;           
            
            if (grpGroupStyle.Enabled)
            {
                // The radio buttons decide only when the group box is enabled, which ShowDialogEx
                // allows only for a Normal default type.
                newGridType = rbTree.Checked ? ElredorDataGridType.TreeStyleGroupType : ElredorDataGridType.MergeCellGroupType;

            }
            else if(c.gridTypeDefault == ElredorDataGridType.ListView)
            {
                // A ListView grid offers no style choice, so grouping falls back to tree style.
                newGridType = ElredorDataGridType.TreeStyleGroupType;
            }
            
            // The grid is touched only when the fields or the type differ; otherwise OK just
            // closes the form.
            if (c.GroupingColumns != columnReorder.SelectedFields
                || !newGridType.Equals(c.gridTypeTmp))
			{
				dataGrid.currentGrid.BeginUpdate();

                c.gridTypeTmp = newGridType;
				c.GroupingColumns = columnReorder.SelectedFields;

				// Regrouping reads the new GroupingColumns and type, so both must be assigned
				// before this call.
				dataGrid.currentGrid.rows.RefreshGroups(true);

				dataGrid.currentGrid.EndUpdate();
			}

			Close();
		}

		private void btnClearAll_Click(object sender, System.EventArgs e)
		{
			// Does nothing when no column is checked.
			if (columnReorder.list.CheckedItems.Count > 0)
			{
				// Raised while unchecking so the list skips its own item-check handling, and
				// lowered again afterwards.
				columnReorder.list.donotExecuteItemCheck = true;
				// CheckedItems is a live view that shrinks as items are unchecked, so the items
				// are copied to an array first to keep the indices stable.
				ListView.CheckedListViewItemCollection items = columnReorder.list.CheckedItems;
				ListViewItem[] refItems = new ListViewItem[items.Count];

				for (int i = 0; i < items.Count; i++)
					refItems[i] = items[i];

				for (int i = 0; i < refItems.Length; i++)
					refItems[i].Checked = false;

				columnReorder.list.donotExecuteItemCheck = false;
			}
		}

		public ElredorDialogResult ShowDialogEx(ElredorDataGrid ctrl)
		{
            dataGrid = ctrl;
            ElredorDataGridComponentProperties properties = dataGrid.currentGrid.properties;

			columnReorder.btnUp.Enabled = false;
			columnReorder.btnDown.Enabled = false;

            // A style choice is offered only for grids whose default type is Normal.
            grpGroupStyle.Enabled = properties.gridTypeDefault.Equals(ElredorDataGridType.Normal);

            if (grpGroupStyle.Enabled)
            {
                // Tree stays checked unless the grid is currently in merge-cell mode.
                rbMergeCell.Checked = properties.gridType.Equals(ElredorDataGridType.MergeCellGroupType);
                rbTree.Checked = !rbMergeCell.Checked;
            }
            else
            {
                // With the style box unused, the reorder control grows down to the box's bottom
                // edge; for example, a box bottom of 300 and a control bottom of 220 add 80
                // pixels.
                columnReorder.Height += this.grpGroupStyle.Bottom - this.columnReorder.Bottom;
            }

            // Tree-style grids list their current columns; every other type lists the default
            // columns.
            ArrayList columnsList = properties.GridType == ElredorDataGridType.TreeStyleGroupType ? properties.columns.GetList() : properties.defaultColumns.GetList();

            OrderedDictionary<ElredorDataGridColumn, bool> newColumnSet = new OrderedDictionary<ElredorDataGridColumn, bool>();

            foreach (ElredorDataGridColumn row in columnsList)
			{
                // The value is true when the column is already in groupedColumns.
                newColumnSet.Add(row, properties.groupedColumns.Contains(row));
			}

			columnReorder.Columns = newColumnSet;

			// Selects the first item when nothing is selected and the list is not empty.
			if (columnReorder.list.SelectedItems.Count == 0 && columnReorder.list.Items.Count > 0)
				columnReorder.list.Items[0].Selected = true;

            // The owner is the explorer found from the grid's form.
            return ShowDialog(Utilities.FindElredorExplorer(ctrl.FindForm()));
		}
	}
}
