/*
 * A resizable OK/Cancel dialog for choosing which grid columns are visible and in what order.
 * ShowDialogEx must run first: it stores the grid and loads the grid's column-to-visibility
 * dictionary into a ColumnReorderControl. On OK, commandOk_Execute rebuilds the grid's dictionary
 * in the control's order and sets each column's DefaultVisible from it. It then recalculates
 * widths, resets anchors or the horizontal scroll, and refreshes the grid. Cancel leaves the
 * grid's dictionary untouched.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.Core;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    internal class ColumnEditor : ElredorDialog
    {
        #region Data members.
        #region Private members.
        /// <summary>
        /// Set by ShowDialogEx; commandOk_Execute reads it, so OK cannot work before the dialog was
        /// shown through ShowDialogEx.
        /// </summary>
        private ElredorDataGrid dataGrid;
        private System.ComponentModel.IContainer components;
        private ColumnReorderControl columnReorder;
        private ToolTip toolTip1;
        #endregion
        #region Public Members
        /// <summary> Search column if not -1</summary>
        public int searchColumn = -1;
        #endregion
        #endregion

        #region Construction and destruction.

        /// <summary>
        /// This default constructor may only be used at design time.
        /// At run time the other constructor should be used.
        /// </summary>
        private ColumnEditor()
            : this(null)
        {
        }

        public ColumnEditor(IElredorExplorer explorer)
            : base(explorer)
        {
            InitializeComponent();
        }
        #endregion

        #region Dispose

        /// <summary> Clean up any resources being used. </summary>
        protected override void Dispose(bool wDisposeAll)
        {
            if (wDisposeAll && components != null)
                components.Dispose();

            base.Dispose(wDisposeAll);
        }

        #endregion

        #region Component Designer generated code

        /// <summary> Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager c = new System.ComponentModel.ComponentResourceManager(typeof(ColumnEditor));
            toolTip1 = new ToolTip(components);
            columnReorder = new ColumnReorderControl();
            panelBase.SuspendLayout();
            SuspendLayout();
            //
            //panelBase
            //
            panelBase.Controls.Add(columnReorder);
            c.ApplyResources(panelBase, "panelBase");
            //
            //dialogButtonsPanel
            //
            c.ApplyResources(dialogButtonsPanel, "dialogButtonsPanel");
            commandOk.Execute += new ElredorCommandExecuteHandler(commandOk_Execute);
            //
            //toolTip1
            //
            toolTip1.AutoPopDelay = 25000;
            toolTip1.InitialDelay = 500;
            toolTip1.ReshowDelay = 100;
            toolTip1.ShowAlways = true;
            //
            //columnReorder
            //
            c.ApplyResources(columnReorder, "columnReorder");
            columnReorder.BackColor = Color.Transparent;
            columnReorder.Name = "columnReorder";
            //
            //ColumnEditor
            //
            c.ApplyResources(this, "$this");
            ButtonStyle = ElredorButtonStyle.OKCancel;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            IsResizable = true;
            MaximizeBox = true;
            Name = "ColumnEditor";
            panelBase.ResumeLayout(false);
            ResumeLayout(false);

        }
        #endregion
        public ElredorDialogResult ShowDialogEx(ElredorDataGrid ctrl)
        {
            dataGrid = ctrl;
            ArrayList visibleColumns = dataGrid.currentGrid.properties.allVisibleColumns;
            ArrayList visible = dataGrid.currentGrid.properties.defaultColumns.Clone();
            // The control edits its own OrderedDictionary built from the grid's column info; the
            // grid's dictionary is rewritten only on OK.
            OrderedDictionary<ElredorDataGridColumn, bool> user =
                new OrderedDictionary<ElredorDataGridColumn, bool>(dataGrid.currentGrid.properties.ColumnInfoDictionary);

            // The move buttons start disabled. When the grid has visible columns, the list is
            // filled and the first item is selected if nothing is selected yet.
            columnReorder.btnUp.Enabled = false;
            columnReorder.btnDown.Enabled = false;
            if (visibleColumns.Count > 0)
            {
                columnReorder.Columns = user;
                if (columnReorder.list.SelectedItems.Count == 0 && columnReorder.list.Items.Count > 0)
                {
                    columnReorder.list.Items[0].Selected = true;
                }
            }
            columnReorder.list.autoArrange = false;

            return ShowDialog(Utilities.FindElredorExplorer(ctrl.FindForm()));
        }

        private void commandOk_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            if (columnReorder.SelectedFields != null)
            {
                ElredorDataGridComponentProperties elredorProp = dataGrid.currentGrid.properties;
                ElredorDataGridColumnCollection props = elredorProp.columns;

                //save changes in dataGrid
                DefaultColumnCollection visibleColumns = elredorProp.defaultColumns;
                // Both collections are cleared before the loop, so the rebuilt dictionary follows
                // exactly the order and entries of the control's list.
                visibleColumns.Clear();
                dataGrid.currentGrid.properties.ColumnInfoDictionary.Clear();
                foreach(KeyValuePair <ElredorDataGridColumn, bool> item in columnReorder.Columns)
                {
                    // Each column's DefaultVisible takes the checked state the user left in the
                    // control for that column.
                    item.Key.DefaultVisible = columnReorder.Columns[item.Key];
                    dataGrid.currentGrid.properties.ColumnInfoDictionary.Add(item.Key, item.Value);
                }
                // Total width is recalculated only after every column's visibility has been
                // updated.
                visibleColumns.RecalcTotalWidth();

                //update the dataGrid
                if (elredorProp.autoFillColumns)
                {//reset anchors for fill columns
                    // With auto-fill, column anchors are reset; otherwise the horizontal scroll is
                    // reset for the new total width.
                    elredorProp.defaultColumns.ResetAnchors();
                }
                else
                {//recalc hScroll
                    elredorProp.grid.hScroll.Reset();
                }
                dataGrid._Refresh();
            }
            // The dialog closes on OK even when the control reports no selected fields, in which
            // case nothing is saved.
            this.Close();
        }
    }
}
