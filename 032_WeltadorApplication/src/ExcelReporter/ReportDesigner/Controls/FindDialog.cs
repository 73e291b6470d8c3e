/*
 * Searches a report design for a data item id or a parameter name, lists each hit in a grid, and
 * then replaces or removes the hits the user has ticked. The hits cover design sheets, repeaters,
 * criteria, parameters and repeating sheets. All hits live in the shared
 * ReportController.SearchResultItems list, and each ResultItem's Occurence is its 1-based position
 * in that list; grid handlers turn the Occurence shown in column 1 back into a list index, so the
 * list and its numbering must stay in step. A search clears and refills the list, FillResultTable
 * rebuilds the grid from it, and the Replace or Remove button walks the ticked items, sending each
 * to one helper per LocationType. Bulk edits run between DisableAllCallbacks and
 * ReenableCallbacks, and the design pane is refreshed afterwards. In error fixing mode, the
 * processed items are dropped and the rest renumbered instead of searching again.
 */
namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls
{
    using Weltador.Application.Br.Core;
    using Weltador.Application.Br.Core.Enumerations;
    using Weltador.Application.Br.Core.ErrorHandling;
    using Weltador.Application.Br.Core.Interfaces;
    using Weltador.Application.Br.Core.ContainerObjects;
    using Weltador.Application.Br.Core.DesignModel;
    using Weltador.Application.Br.Core.DesignModel.Interfaces;
    using Weltador.Application.Br.Core.DesignModel.DesignElements;
    using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
    using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
    using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
    using Weltador.Application.Br.Core.UiHelpers;
    using Weltador.Application.ExcelReporter.Properties;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Weltador.Application.ExcelReporter.CommonControls;
    using Microsoft.Office.Interop.Excel;

    /// <summary>
    /// A WinForms dialog with find, replace and remove tabs that share one set of search controls
    /// and one result grid. The replace-with controls live only on the replace tab; the rest are
    /// moved between tabs. comboBoxWhat decides both which search runs and which replace or remove
    /// helpers are used: index 0 searches the text in textBoxDataItem, and index 1 searches the
    /// parameter picked in comboBoxParamList.
    /// </summary>
    public class FindDialog : Form
    {
        /// <summary>
        /// Picker for a data item. buttonSelectItem_Click creates it on demand and sets it back to
        /// null after each use, so every click shows a new instance.
        /// </summary>
        private SelectDisplayFieldDialog selectFieldDialog;
        /// <summary>
        /// A custom header cell on the select column; clicking it ticks or unticks every row, and
        /// FillResultTable sets its Checked state to match the items.
        /// </summary>
        private DatagridViewCheckBoxHeaderCell cbHeader;
        /// <summary>
        /// Counts the selected items handled by the last replace or remove, for the summary
        /// message. FindInErrorFixingMode also uses it as the renumbering counter.
        /// </summary>
        private int occurence;

        /// <summary>
        /// When true, Find only re-lists the remaining results instead of searching again.
        /// Processed items are collected in removingResultItems. Repeaters whose field is empty but
        /// whose PreviousFieldName equals the search id are also rewritten or removed. Cells that
        /// use the bound parameters are cleared before the parameters go, and Remove does not
        /// search again afterwards.
        /// </summary>
        public bool ErrorFixingModeEnabled;

        /// <summary>
        /// Set only by the parameterless constructor. When it is null, the ReportBook property
        /// reads the template's current report book on every access.
        /// </summary>
        private BrReportBook reportBook;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Used by the book criteria helpers and by the active-sheet refresh after a replace or
        /// remove.
        /// </summary>
        private BrReportBook ReportBook { get { return reportBook ?? BrDesignTemplate.Instance.ReportBook; } }

        #region WinForm components
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonFind;
        private System.Windows.Forms.TabControl tabControlFind;
        private System.Windows.Forms.TabPage tabPageFind;
        private System.Windows.Forms.ComboBox comboBoxWhat;
        private System.Windows.Forms.Label labelWhat;
        private System.Windows.Forms.ComboBox comboBoxParamList;
        private System.Windows.Forms.Button buttonSelectItem;
        private System.Windows.Forms.TextBox textBoxDataItem;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.DataGridView dataGridViewResultTable;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label labelCountLbl;
        private System.Windows.Forms.Label labelCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewLinkColumn dataGridViewLinkColumn1;
        private System.Windows.Forms.TabPage tabPageReplace;
        private System.Windows.Forms.Button buttonSelectItemInReplaceWith;
        private System.Windows.Forms.TextBox textBoxDataItemReplaceWith;
        private System.Windows.Forms.ComboBox comboBoxParamListReplaceWith;
        private System.Windows.Forms.Label labelReplaceWith;
        private System.Windows.Forms.Button buttonReplace;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.TabPage tabPageRemove;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnItemId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnType;
        private System.Windows.Forms.DataGridViewLinkColumn ColumnLocation;
        #endregion

        /// <summary>
        /// Form height before any results are shown. SetDilogProperties sets it from this.Height,
        /// replacing the 175 before anything reads it, and Find and FindInErrorFixingMode size the
        /// dialog from it.
        /// </summary>
        int normalHeight = 175;
        /// <summary>
        /// Selected result items handled by the last ReplaceItems or RemoveItems while
        /// ErrorFixingModeEnabled is true; FindInErrorFixingMode takes them out of the shared
        /// result list. Only those two methods clear it, at their start.
        /// </summary>
        ArrayList removingResultItems = new ArrayList();
        /// <summary>
        /// Zero-based indices (Occurence - 1) of parameter results that cannot be removed because
        /// the parameter is in use. FillResultTable adds rows in list order, so these numbers are
        /// also grid row indices, and tabControlFind_SelectedIndexChanged uses them to lock or
        /// unlock those rows' check boxes.
        /// </summary>
        ArrayList itemsNotRemovable = new ArrayList();


        /// <summary>
        /// Fixes the report book when the dialog is built and opens on the find tab.
        /// </summary>
        public FindDialog()
        {
            InitializeComponent();
            this.reportBook = BrDesignTemplate.Instance.ReportBook;
            SetDilogProperties(FindMode.Find);


        }

        /// <summary>
        /// Leaves reportBook null, so ReportBook follows the template's current book, and opens on
        /// the tab that matches mode.
        /// </summary>
        public FindDialog(FindMode mode)
        {
            InitializeComponent();
            SetDilogProperties(mode);
        }

        /// <summary>
        /// Write-only preset for the search box. Setting it raises textBoxDataItem_TextChanged,
        /// which enables Find when the value is not empty.
        /// </summary>
        public string FindItem
        {
            set
            {
                textBoxDataItem.Text = value;
            }
        }

        /// <summary>
        /// Puts the dialog in its starting state: data item mode, Find disabled until there is
        /// something to search, the tab for mode selected, and only that tab's action button shown
        /// and enabled. Any mode other than Replace or Remove gets the find layout. The shared
        /// controls are then moved onto the selected tab and the select-all header is attached.
        /// </summary>
        private void SetDilogProperties(FindMode mode)
        {
            // Read here, before any result rows are added, so the height formula in Find starts
            // from the empty layout.
            normalHeight = this.Height;

            buttonFind.Enabled = false;
            this.comboBoxParamList.Visible = false;
            this.textBoxDataItem.Visible = true;
            this.buttonSelectItem.Visible = true;
            this.comboBoxWhat.SelectedIndex = 0;
            this.tabControlFind.SelectedTab = tabPageFind;
            switch (mode)
            {
                case FindMode.Find:
                    {
                        this.tabControlFind.SelectedTab = tabPageFind;
                        this.buttonReplace.Enabled = false;
                        this.buttonReplace.Visible = false;
                        this.buttonRemove.Enabled = false;
                        this.buttonRemove.Visible = false;
                        break;
                    }
                case FindMode.Replace:
                    {
                        this.tabControlFind.SelectedTab = tabPageReplace;
                        this.buttonReplace.Enabled = true;
                        this.buttonReplace.Visible = true;
                        this.buttonRemove.Enabled = false;
                        this.buttonRemove.Visible = false;
                        break;
                    }
                case FindMode.Remove:
                    {
                        this.tabControlFind.SelectedTab = tabPageRemove;
                        this.buttonReplace.Enabled = false;
                        this.buttonReplace.Visible = false;
                        this.buttonRemove.Enabled = true;
                        this.buttonRemove.Visible = true;
                        break;
                    }
                default:
                    {
                        this.tabControlFind.SelectedTab = tabPageFind;
                        this.buttonReplace.Enabled = false;
                        this.buttonReplace.Visible = false;
                        this.buttonRemove.Enabled = false;
                        this.buttonRemove.Visible = false;
                        break;
                    }
            }
            // Runs after the tab is chosen, because it moves the shared controls onto whichever
            // tab is now selected.
            ChangeParentForCommonControls();

            AddCheckBoxHeaderCell();
        }

        /// <summary>
        /// labelWhat, comboBoxWhat, textBoxDataItem, comboBoxParamList and buttonSelectItem exist
        /// once, and a control has only one parent. They are re-parented onto the selected tab so
        /// that they appear on every tab.
        /// </summary>
        private void ChangeParentForCommonControls()
        {
            this.labelWhat.Parent = tabControlFind.SelectedTab;
            this.comboBoxWhat.Parent = tabControlFind.SelectedTab;
            this.textBoxDataItem.Parent = tabControlFind.SelectedTab;
            this.comboBoxParamList.Parent = tabControlFind.SelectedTab;
            this.buttonSelectItem.Parent = tabControlFind.SelectedTab;
        }

        /// <summary>
        /// Replaces the select column's header with a check box header cell and hooks its click.
        /// The column is shown only on the replace and remove tabs, because only their actions read
        /// the ticks.
        /// </summary>
        private void AddCheckBoxHeaderCell()
        {
            this.cbHeader = new DatagridViewCheckBoxHeaderCell(true);
            this.cbHeader.ToolTipText = Resources.MSGSELECTALL;
            this.ColumnSelect.HeaderCell = this.cbHeader;
            this.cbHeader.OnCheckBoxClicked += new CheckBoxClickedHandler(cbHeader_OnCheckBoxClicked);
            this.ColumnSelect.HeaderText = "";
            this.ColumnSelect.Visible = tabControlFind.SelectedTab == tabPageReplace || tabControlFind.SelectedTab == tabPageRemove;
        }

        /// <summary>
        /// Ticks or unticks every row and its ResultItem to match the header. On the remove tab, an
        /// item marked not removable is forced back to false and its cell is locked. Replace and
        /// Remove are then enabled from the header state. Example: unticking the header passes
        /// false as state, so both buttons are disabled.
        /// </summary>
        void cbHeader_OnCheckBoxClicked(bool state)
        {
            this.dataGridViewResultTable.ClearSelection();

            foreach (DataGridViewRow row in this.dataGridViewResultTable.Rows)
            {
                row.Cells[0].Value = state;
                ResultItem resultItem = row.Tag as ResultItem;
                resultItem.IsSelected = state;

                // A non-removable item cannot be ticked on the remove tab, so select-all skips it
                // and locks its cell.
                if (tabControlFind.SelectedTab == tabPageRemove && !resultItem.IsRemovable)
                {
                    row.Cells[0].Value = false;
                    row.Cells[0].ReadOnly = true;
                    resultItem.IsSelected = false;
                }
            }

            // RefreshEdit reloads the cell that is in edit mode from its value, so a check box
            // being edited shows the new tick instead of its pending edit.
            dataGridViewResultTable.RefreshEdit();

            // The header state stands in for the "anything ticked" test. In data item mode the
            // buttons also need a search id, and Replace needs a replacement id as well; in
            // parameter mode, results are enough.
            if (this.comboBoxWhat.SelectedIndex == 0)
            {
                this.buttonRemove.Enabled = this.tabControlFind.SelectedTab == this.tabPageRemove && this.textBoxDataItem.Text.Length > 0 && ReportController.SearchResultItems.Count > 0 && state;

                this.buttonReplace.Enabled = this.tabControlFind.SelectedTab == this.tabPageReplace && this.textBoxDataItem.Text.Length > 0 && this.textBoxDataItemReplaceWith.Text.Length > 0 && ReportController.SearchResultItems.Count > 0 && state;
            }
            else
            {
                buttonRemove.Enabled = this.tabControlFind.SelectedTab == this.tabPageRemove && ReportController.SearchResultItems.Count > 0 && state;
                buttonReplace.Enabled = this.tabControlFind.SelectedTab == this.tabPageReplace && ReportController.SearchResultItems.Count > 0 && state;
            }
        }

        /// <summary>
        /// Switches between data item mode (index 0) and parameter mode (index 1). Parameter mode
        /// fills both parameter lists with every parameter name in the same order, clears both id
        /// text boxes, and enables Find only when there is at least one parameter to preselect.
        /// Going back to index 0 only changes visibility, so the lists keep their items and Find
        /// keeps its state.
        /// </summary>
        private void comboBoxWhat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.comboBoxWhat.SelectedIndex == 0)
            {
                this.comboBoxParamList.Visible = false;
                this.comboBoxParamListReplaceWith.Visible = false;
                this.textBoxDataItem.Visible = true;
                this.textBoxDataItemReplaceWith.Visible = true;
                this.buttonSelectItem.Visible = true;
                this.buttonSelectItemInReplaceWith.Visible = true;
            }
            else if (this.comboBoxWhat.SelectedIndex == 1)
            {
                this.comboBoxParamList.Items.Clear();
                this.comboBoxParamListReplaceWith.Items.Clear();
                this.comboBoxParamList.Visible = true;
                this.comboBoxParamListReplaceWith.Visible = true;
                this.textBoxDataItem.Visible = false;
                this.textBoxDataItemReplaceWith.Visible = false;
                // Clearing raises the TextChanged handlers, which disable Remove and Replace
                // because the text is now empty.
                this.textBoxDataItem.Clear();
                this.textBoxDataItemReplaceWith.Clear();
                this.buttonSelectItem.Visible = false;
                this.buttonSelectItemInReplaceWith.Visible = false;

                foreach (ReportParameter param in BrExecutionContext.ParameterUtil.AllParameters)
                {
                    this.comboBoxParamList.Items.Add(param.ParameterName);
                    this.comboBoxParamListReplaceWith.Items.Add(param.ParameterName);
                }

                // Both lists hold the same names in the same order, so preselecting index 0 in
                // each starts with the old and new parameter equal.
                if (this.comboBoxParamList.Items.Count > 0)
                {
                    this.comboBoxParamList.SelectedIndex = 0;
                    this.comboBoxParamListReplaceWith.SelectedIndex = 0;
                    this.buttonFind.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Serves both select buttons; the sender decides whether the picked id goes into the
        /// replace-with box or the search box. The picker is placed from buttonSelectItem's
        /// Location passed through this form's PointToScreen, even when the replace-with button was
        /// clicked. It is owned by this form.
        /// </summary>
        private void buttonSelectItem_Click(object sender, System.EventArgs e)
        {
            if (selectFieldDialog == null)
            {
                selectFieldDialog = new SelectDisplayFieldDialog();
            }
            selectFieldDialog.Location = this.PointToScreen(this.buttonSelectItem.Location);
            selectFieldDialog.Owner = this;

            // Only OK writes an id, and the id used is the chosen item's MetaItem.Id; cancelling
            // leaves both boxes unchanged.
            if (selectFieldDialog.ShowDialog() == DialogResult.OK)
            {
                if (sender as System.Windows.Forms.Button == this.buttonSelectItemInReplaceWith)
                {
                    this.textBoxDataItemReplaceWith.Text = selectFieldDialog.SelectedItem.MetaItem.Id;
                }
                else
                {
                    this.textBoxDataItem.Text = selectFieldDialog.SelectedItem.MetaItem.Id;
                }

            }
            // Dropping the reference means the next click builds a new picker.
            selectFieldDialog = null;
        }

        /// <summary>
        /// Enables Find once the search box has text; emptying the box does not disable Find here.
        /// Remove is enabled only on the remove tab, with text, with results, and with at least one
        /// ticked item.
        /// </summary>
        private void textBoxDataItem_TextChanged(object sender, System.EventArgs e)
        {
            if (this.textBoxDataItem.Text.Length > 0)
            {
                this.buttonFind.Enabled = true;
            }

            this.buttonRemove.Enabled = this.tabControlFind.SelectedTab == this.tabPageRemove && this.textBoxDataItem.Text.Length > 0 && ReportController.SearchResultItems.Count > 0 && EnableButton();
        }

        /// <summary>
        /// Normal mode searches again. Error fixing mode only drops the items already processed and
        /// renumbers the rest.
        /// </summary>
        private void buttonFind_Click(object sender, System.EventArgs e)
        {
            if (!this.ErrorFixingModeEnabled)
            {
                Find();
            }
            else
            {
                FindInErrorFixingMode();
            }
        }

        /// <summary>
        /// Gives focus back to the actions pane and empties the shared result list before closing;
        /// FindDialog_FormClosing clears it again.
        /// </summary>
        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            ReportController.MainCtrl.ActionsPane.Focus();
            ReportController.SearchResultItems.Clear();

            this.Close();
        }

        /// <summary>
        /// Runs the search for the current mode and resizes the dialog to fit the grid. In
        /// parameter mode with no parameter selected, nothing is searched, but the height is still
        /// worked out from the rows left in the grid.
        /// </summary>
        private void Find()
        {
            // Indices left from an earlier search would point at unrelated rows, so they are
            // dropped before ScanForItemInParameters records new ones.
            this.itemsNotRemovable.Clear();
            if (this.comboBoxWhat.SelectedIndex == 0)
            {
                SearchForItems(this.textBoxDataItem.Text);
            }
            else if (this.comboBoxWhat.SelectedIndex == 1)
            {
                if (this.comboBoxParamList.SelectedItem != null)
                {
                    SearchForParameter(this.comboBoxParamList.SelectedItem.ToString());
                }
            }

            // The height grows by 22 per row plus 60, or by only 20 when there are no rows.
            // Example: with a base height of 175 and 4 rows, the dialog becomes 175 + 88 + 60 =
            // 323; with no rows it becomes 195.
            if (this.dataGridViewResultTable.RowCount == 0)
            {
                this.Height = normalHeight + 20;
            }
            else
            {
                this.Height = normalHeight + (this.dataGridViewResultTable.RowCount * 22) + 60;
            }
        }

        /// <summary>
        /// Looks for the item in criteria. The book-level criteria are scanned through the
        /// context's IReportGenerationUtil with a location already typed CriteriaReport, and then
        /// each eligible sheet scans its own criteria.
        /// </summary>
        private void SerachForItemInCriteria(string itemId)
        {
            Location location = new Location();
            location.Type = LocationType.CriteriaReport;
            ((IReportGenerationUtil)BrExecutionContext.GetContextObject(typeof(IReportGenerationUtil))).ScanForFactMapsInCriteria(null, null, this.ReportBook.ReportCriterias, true, itemId, location);

            foreach (IReportSheet sheet in ReportController.Sheets)
            {
                // Only non-repeating sheets and the original of a repeating sheet pass, and fixed
                // sheets are then left out; SearchForItemInRepeaters and SearchForItems use the
                // same filter.
                if (!sheet.IsRepeatingSheet || sheet.IsOriginalSheet)
                {
                    if (!sheet.IsFixedSheet)
                    {
                        sheet.SearchForItemInCriteria(itemId);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid from the shared result list, one row per item in list order. Each row
        /// holds the item in its Tag, the tick in column 0 and the Occurence in column 1; when the
        /// item has a location, columns 2 and 3 hold its type and description. It also sets the
        /// header check box, re-enables Replace and Remove from the current inputs and result
        /// count, and shows the row count.
        /// </summary>
        private void FillResultTable()
        {
            this.dataGridViewResultTable.Rows.Clear();
            int i = 0;
            int selectedCount = 0;

            foreach (ResultItem resultItem in ReportController.SearchResultItems)
            {
                if (resultItem.IsSelected)
                {
                    selectedCount += 1;
                }
            }


            // The header is checked only when every item is selected. An empty list gives 0
            // selected out of 0, so the header is checked then too.
            this.cbHeader.Checked = ReportController.SearchResultItems.Count == selectedCount;


            // Unlike the click handlers, this needs only at least one result, not a ticked item.
            // In data item mode it also needs the search id, and Replace also needs a replacement
            // id.
            if (this.comboBoxWhat.SelectedIndex == 0)
            {
                this.buttonReplace.Enabled = this.tabControlFind.SelectedTab == this.tabPageReplace && this.textBoxDataItem.Text.Length > 0 && this.textBoxDataItemReplaceWith.Text.Length > 0 && ReportController.SearchResultItems.Count > 0;
                buttonRemove.Enabled = this.tabControlFind.SelectedTab == this.tabPageRemove && this.textBoxDataItem.Text.Length > 0 && ReportController.SearchResultItems.Count > 0;
            }
            else
            {
                buttonReplace.Enabled = this.tabControlFind.SelectedTab == this.tabPageReplace && ReportController.SearchResultItems.Count > 0;
                buttonRemove.Enabled = this.tabControlFind.SelectedTab == this.tabPageRemove && ReportController.SearchResultItems.Count > 0;
            }
            foreach (ResultItem resultItem in ReportController.SearchResultItems)
            {
                this.dataGridViewResultTable.Rows.Add();
                this.dataGridViewResultTable.Rows[i].Tag = resultItem;
                this.dataGridViewResultTable.Rows[i].Cells[0].Value = resultItem.IsSelected;

                //Making all rows not selected to readonly
                if (!resultItem.IsSelected && tabControlFind.SelectedTab == this.tabPageRemove)
                {
                    // This locks every unticked row, non-removable parameter results included, so
                    // on the remove tab only items that came in ticked can be toggled.
                    this.dataGridViewResultTable.Rows[i].Cells[0].ReadOnly = true;
                }

                // Handlers read this cell back and subtract 1 to index SearchResultItems, so it
                // must equal the item's 1-based position in that list.
                this.dataGridViewResultTable.Rows[i].Cells[1].Value = resultItem.Occurence;

                if (resultItem.Location != null)
                {
                    this.dataGridViewResultTable.Rows[i].Cells[2].Value = resultItem.Location.TranslateLocationType();
                    this.dataGridViewResultTable.Rows[i].Cells[3].Value = resultItem.Location.LocationToString();
                }

                i++;
            }

            this.labelCount.Text = i.ToString();

            // Puts the caption 3 pixels to the right of the count, whose width changes with the
            // number of digits.
            this.labelCountLbl.Left = this.labelCount.Left + this.labelCount.Width + 3;
        }

        /// <summary>
        /// Adds a result for each repeater, in the row and column sections of eligible sheets,
        /// whose field is the item or whose virtual repeaters include it.
        /// </summary>
        private void SearchForItemInRepeaters(string itemId)
        {
            foreach (IReportSheet sheet in ReportController.Sheets)
            {
                if (!sheet.IsRepeatingSheet || sheet.IsOriginalSheet)
                {
                    if (!sheet.IsFixedSheet)
                    {
                        foreach (IDesignRow row in sheet.DesignSectionRows.DesignRows)
                        {
                            foreach (IDesignSectionRepeater repeater in row.Repeaters)
                            {
                                // Both tests need a field on the repeater. The virtual test passes
                                // the MetaDataItem returned for itemId to ContainsValue, so it
                                // depends on how that lookup's result compares. When both tests
                                // hold, only one result is added, typed as a plain repeater.
                                bool boolFieldUsed = repeater.Field != null && repeater.Field.Id == itemId;
                                bool boolVirtualRepeatersUsed = repeater.Field != null && repeater.VirtualRepeaters.Count > 0 && repeater.VirtualRepeaters.ContainsValue(BrSystemTemplate.Instance.GetMetaDataItem(itemId));

                                if (boolFieldUsed || boolVirtualRepeatersUsed)
                                {
                                    Location location = new Location();
                                    if (boolFieldUsed)
                                    {
                                        location.Type = LocationType.RepeaterRow;
                                    }
                                    else
                                    {
                                        location.Type = LocationType.VirtualRepeaterRow;
                                    }
                                    location.Sheet = sheet;
                                    location.DesignRow = row.Id;
                                    location.Repeater = repeater.Id;
                                    // Stored zero-based from the repeater's Level, so level 1
                                    // becomes row 0.
                                    location.RowNo = repeater.Level - 1;
                                    location.LocationTypeDetail = LocationTypeDetail.Title;
                                    ResultItem resultItem = null;
                                    if (boolFieldUsed)
                                    {
                                        // Occurence is the count before the add plus one, so the
                                        // new item's Occurence equals its 1-based position in the
                                        // list.
                                        resultItem = new ResultItem(ReportController.SearchResultItems.Count + 1, location, LocationType.RepeaterRow);
                                    }
                                    else
                                    {
                                        resultItem = new ResultItem(ReportController.SearchResultItems.Count + 1, location, LocationType.VirtualRepeaterRow);
                                    }
                                    ReportController.SearchResultItems.Add(resultItem);
                                }
                            }
                        }

                        // Same scan over the column section. The row id goes into DesignCol
                        // instead of DesignRow, and the types are the Col variants, which tell the
                        // replace and remove helpers to look in DesignSectionColumns.
                        foreach (IDesignRow row in sheet.DesignSectionColumns.DesignRows)
                        {
                            foreach (IDesignSectionRepeater repeater in row.Repeaters)
                            {
                                bool boolFieldUsed = repeater.Field != null && repeater.Field.Id == itemId;
                                bool boolVirtualRepeatersUsed = repeater.Field != null && repeater.VirtualRepeaters.Count > 0 && repeater.VirtualRepeaters.ContainsValue(BrSystemTemplate.Instance.GetMetaDataItem(itemId));

                                if (boolFieldUsed || boolVirtualRepeatersUsed)
                                {
                                    Location location = new Location();
                                    if (boolFieldUsed)
                                    {
                                        location.Type = LocationType.RepeaterCol;
                                    }
                                    else
                                    {
                                        location.Type = LocationType.VirtualRepeaterCol;
                                    }
                                    location.Sheet = sheet;
                                    location.DesignCol = row.Id;
                                    location.Repeater = repeater.Id;
                                    location.RowNo = repeater.Level - 1;
                                    location.LocationTypeDetail = LocationTypeDetail.Title;
                                    ResultItem resultItem = null;
                                    if (boolFieldUsed)
                                    {
                                        resultItem = new ResultItem(ReportController.SearchResultItems.Count + 1, location, LocationType.RepeaterCol);
                                    }
                                    else
                                    {
                                        resultItem = new ResultItem(ReportController.SearchResultItems.Count + 1, location, LocationType.VirtualRepeaterCol);
                                    }
                                    ReportController.SearchResultItems.Add(resultItem);
                                }
                            }
                        }
                    }
                }
            }


        }

        /// <summary>
        /// Adds a result for every parameter bound to the item as its dimension item or fact item.
        /// A parameter marked used after its scan is listed unticked and not removable, carries a
        /// message with its name, and has its index recorded in itemsNotRemovable.
        /// </summary>
        private void ScanForItemInParameters(string itemId)
        {
            foreach (ReportParameter param in BrExecutionContext.ParameterUtil.AllParameters)
            {
                if ((param.DimensionItemId != null && param.DimensionItemId == itemId) || (param.FactItemId != null && param.FactItemId == itemId))
                {
                    Location location = new Location();
                    location.Type = LocationType.StdParameterDesign;
                    location.ParameterId = param.ParameterName;
                    // The usage scan for this parameter runs before param.Used is read below.
                    ParameterController.ScanForUsedParameters(false, false, param.ParameterName);
                    ResultItem resultItem = new ResultItem(ReportController.SearchResultItems.Count + 1, location, LocationType.StdParameterDesign);

                    // A used parameter is still listed, unticked. Replace skips it unless the user
                    // ticks it on the replace tab, and on the remove tab it cannot be ticked.
                    if (param.Used)
                    {
                        resultItem.ErrorMessage = string.Format(Resources.MSGPARAMETERUSED, param.ParameterName);
                        resultItem.IsSelected = false;
                        resultItem.IsRemovable = false;
                        //We need to keep the info about the parameter not being removable in order to reset the state when the search is done
                        this.itemsNotRemovable.Add(resultItem.Occurence - 1);
                    }
                    ReportController.SearchResultItems.Add(resultItem);
                }
            }
        }

        /// <summary>
        /// Adds a result for each original repeating sheet whose repeating item is the MetaDataItem
        /// returned for the id, compared with ==. Copies of repeating sheets are not listed, and
        /// fixed sheets are not filtered out here.
        /// </summary>
        private void SearchForItemInSheetRepeaters(string item)
        {
            MetaDataItem dataItem = BrSystemTemplate.Instance.GetMetaDataItem(item);

            foreach (IReportSheet sheet in ReportController.Sheets)
            {
                if (sheet.IsRepeatingSheet && sheet.IsOriginalSheet && sheet.RepeatingItem == dataItem)
                {
                    Location location = new Location();
                    location.Type = LocationType.RepeaterSheet;
                    location.Sheet = sheet;
                    ResultItem resultItem = new ResultItem(ReportController.SearchResultItems.Count + 1, location, LocationType.RepeaterSheet);
                    ReportController.SearchResultItems.Add(resultItem);
                }
            }
        }

        /// <summary>
        /// Double-clicking any cell except the select column goes to the item's location. Column
        /// 1's Occurence minus 1 gives the list index, so Occurence 3 opens SearchResultItems[2].
        /// </summary>
        private void dataGridViewResultTable_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex > 0)
            {
                ReportController.SetFocus(ReportController.SearchResultItems[int.Parse(this.dataGridViewResultTable.Rows[e.RowIndex].Cells[1].Value.ToString()) - 1].Location);
            }
        }

        /// <summary>
        /// Handles check box and link clicks, with callbacks suspended for the whole handler.
        /// Column 0 toggles the item's tick; on the remove tab, a tick on a non-removable item is
        /// refused with a message. Column 3, the link, goes to the location after LastTabIndex is
        /// reset to -1.
        /// </summary>
        private void dataGridViewResultTable_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                bool previous = false;
                ReportController.DisableAllCallbacks(ref previous);
                if (e.ColumnIndex == 0)
                {
                    // Looking the item up by the Occurence in column 1, not by row index, keeps
                    // the lookup right after the grid has been sorted by the location column,
                    // whose sort mode is automatic.
                    ResultItem selectedResultItem = ReportController.SearchResultItems[int.Parse(this.dataGridViewResultTable.Rows[e.RowIndex].Cells[1].Value.ToString()) - 1];

                    if (tabControlFind.SelectedTab == this.tabPageRemove)
                    {
                        if (!selectedResultItem.IsRemovable)
                        {
                            this.dataGridViewResultTable.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = true;
                            this.dataGridViewResultTable.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = false;
                            System.Windows.Forms.MessageBox.Show(selectedResultItem.ErrorMessage,
                                                                 Resources.MSGAPPLICATIONNAME);
                        }
                    }
                    else
                    {
                        this.dataGridViewResultTable.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = false;
                    }
                    
                    // Commits the pending check box edit, so the cell's Value holds the new tick
                    // before it is copied to the item.
                    this.dataGridViewResultTable.CommitEdit(DataGridViewDataErrorContexts.Commit);

                    // Copies the committed tick into the ResultItem; ReplaceItems and RemoveItems
                    // read that flag.
                    selectedResultItem.IsSelected = (bool)this.dataGridViewResultTable.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    // EnableButton counts over the whole list, so the buttons stay enabled while
                    // any item is ticked.
                    bool enable = EnableButton();


                    if (this.comboBoxWhat.SelectedIndex == 0)
                    {
                        this.buttonRemove.Enabled = this.tabControlFind.SelectedTab == this.tabPageRemove && this.textBoxDataItem.Text.Length > 0 && ReportController.SearchResultItems.Count > 0 && enable;

                        this.buttonReplace.Enabled = this.tabControlFind.SelectedTab == this.tabPageReplace && this.textBoxDataItem.Text.Length > 0 && this.textBoxDataItemReplaceWith.Text.Length > 0 && ReportController.SearchResultItems.Count > 0 && enable;
                    }
                    else
                    {
                        this.buttonRemove.Enabled = this.tabControlFind.SelectedTab == this.tabPageRemove && ReportController.SearchResultItems.Count > 0 && enable;
                        this.buttonReplace.Enabled = this.tabControlFind.SelectedTab == this.tabPageReplace && ReportController.SearchResultItems.Count > 0 && enable;
                    }
                }
                if (e.ColumnIndex == 3)
                {
                    ReportController.LastTabIndex = -1;
                    ReportController.SetFocus(ReportController.SearchResultItems[int.Parse(this.dataGridViewResultTable.Rows[e.RowIndex].Cells[1].Value.ToString()) - 1].Location);

                }

                // previous comes from DisableAllCallbacks, so the callbacks go back to the state
                // they had before this click.
                ReportController.ReenableCallbacks(previous);
            }
        }

        /// <summary>
        /// Double-clicks on the check box arrive here, so the same toggle logic as the single-click
        /// handler is repeated. Column 3 is not handled here.
        /// </summary>
        private void dataGridViewResultTable_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                bool previous = false;
                ReportController.DisableAllCallbacks(ref previous);

                if (e.ColumnIndex == 0)
                {
                    ResultItem selectedResultItem = ReportController.SearchResultItems[int.Parse(this.dataGridViewResultTable.Rows[e.RowIndex].Cells[1].Value.ToString()) - 1];

                    if (tabControlFind.SelectedTab == this.tabPageRemove)
                    {
                        if (!selectedResultItem.IsRemovable)
                        {
                            this.dataGridViewResultTable.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = true;
                            this.dataGridViewResultTable.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = false;
                            System.Windows.Forms.MessageBox.Show(selectedResultItem.ErrorMessage,
                                                                 Resources.MSGAPPLICATIONNAME);
                        }
                    }
                    else
                    {
                        this.dataGridViewResultTable.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = false;
                    }

                    this.dataGridViewResultTable.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    selectedResultItem.IsSelected = (bool)this.dataGridViewResultTable.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    bool enable = EnableButton();                   

                    if (this.comboBoxWhat.SelectedIndex == 0)
                    {
                        this.buttonRemove.Enabled = this.tabControlFind.SelectedTab == this.tabPageRemove && this.textBoxDataItem.Text.Length > 0 && ReportController.SearchResultItems.Count > 0 && enable;

                        this.buttonReplace.Enabled = this.tabControlFind.SelectedTab == this.tabPageReplace && this.textBoxDataItem.Text.Length > 0 && this.textBoxDataItemReplaceWith.Text.Length > 0 && ReportController.SearchResultItems.Count > 0 && enable;
                    }
                    else
                    {
                        this.buttonRemove.Enabled = this.tabControlFind.SelectedTab == this.tabPageRemove && ReportController.SearchResultItems.Count > 0 && enable;
                        this.buttonReplace.Enabled = this.tabControlFind.SelectedTab == this.tabPageReplace && ReportController.SearchResultItems.Count > 0 && enable;
                    }
                }

                ReportController.ReenableCallbacks(previous);
            }
            
        }

        /// <summary>
        /// Returns true when at least one result item is selected. An empty list gives 0 unselected
        /// out of 0, so it returns false.
        /// </summary>
        private bool EnableButton()
        {
            int unselectedCount=0;
            foreach (ResultItem resultItem in ReportController.SearchResultItems)
            {
                if (!resultItem.IsSelected)
                {
                    unselectedCount+=1;
                }
            }

            if (ReportController.SearchResultItems.Count == unselectedCount)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Searches everything for a data item id. The first pass builds a VirtualSheet for each
        /// eligible design sheet, resizes the sheet to it, and recalculates its column and row
        /// sections. The second pass scans each sheet's display items against its VirtualSheet.
        /// Criteria, repeaters, parameters and repeating sheets are searched next, in the order of
        /// the calls below.
        /// </summary>
        private void SearchForItems(string itemId)
        {
            ReportController.SearchResultItems.Clear();
            bool recoveryValue = false;
            int iterator = 0;
            // Sized for all sheets. Slots past the number of eligible sheets stay null, and
            // neither pass reads them.
            VirtualSheet[] virtualSheets = new VirtualSheet[ReportController.Sheets.Count];

            // The sheet passes run with callbacks suspended; recoveryValue keeps the earlier state
            // for ReenableCallbacks.
            ReportController.DisableAllCallbacks(ref recoveryValue);

            foreach (IReportSheet sheet in ReportController.Sheets)
            {
                if (!sheet.IsRepeatingSheet || sheet.IsOriginalSheet)
                {
                    if (!sheet.IsFixedSheet)
                    {
                        virtualSheets[iterator] = new VirtualSheet(sheet.ExcelDesignSheet, true, -1, -1, false);
                        sheet.SetSize(virtualSheets[iterator].RowCount, virtualSheets[iterator].ColCount);
                        sheet.DesignSectionColumns.Calc();
                        sheet.DesignSectionRows.Calc();
                        iterator += 1;
                    }
                }
            }
            // Reset so the second pass reads virtualSheets from the first slot again.
            iterator = 0;

            foreach (IReportSheet sheet in ReportController.Sheets)
            {
                if (!sheet.IsRepeatingSheet || sheet.IsOriginalSheet)
                {
                    if (!sheet.IsFixedSheet)
                    {
                        // Both passes use the same filter and order, so virtualSheets[iterator] is
                        // the one built for this sheet.
                        sheet.ScanForDisplayItems(virtualSheets[iterator], true, itemId, false, false);
                        iterator += 1;
                    }
                }
            }

            ReportController.ReenableCallbacks(recoveryValue);

            SerachForItemInCriteria(itemId);
            SearchForItemInRepeaters(itemId);
            ScanForItemInParameters(itemId);
            SearchForItemInSheetRepeaters(itemId);

            FillResultTable();
        }

        /// <summary>
        /// Parameter mode: the list is emptied, the parameter usage scan runs for the name with its
        /// first flag set, and the grid is rebuilt from whatever the list then holds.
        /// </summary>
        private void SearchForParameter(string parameterName)
        {
            ReportController.SearchResultItems.Clear();
            ParameterController.ScanForUsedParameters(true, false, parameterName);
            FillResultTable();
        }

        /// <summary>
        /// Applies the replacement to every ticked result. While the work runs, the old-to-new pair
        /// is published in ReportController.FindAndReplaceItem, keyed by the search id or parameter
        /// name. The occurence counter starts from zero for the summary message.
        /// </summary>
        private void buttonReplace_Click(object sender, System.EventArgs e)
        {
            occurence = 0;
            ReportController.FindAndReplaceItem = new Hashtable();

            if (this.comboBoxWhat.SelectedIndex == 0)
            {
                // In data item mode, the key is the search box text and the value is the
                // replace-with text, which ReplaceItems passes to each helper as the new id.
                ReportController.FindAndReplaceItem.Add(this.textBoxDataItem.Text, this.textBoxDataItemReplaceWith.Text);
                ReplaceItems(textBoxDataItemReplaceWith.Text);
            }
            else
            {
                ReportController.FindAndReplaceItem.Add(this.comboBoxParamList.SelectedItem.ToString(), this.comboBoxParamListReplaceWith.SelectedItem.ToString());
                ReplaceParametersItems(this.comboBoxParamListReplaceWith.SelectedItem.ToString());
            }
            //Cleares the hashtable used for finding and replacing items
            ReportController.FindAndReplaceItem.Clear();

            // The message reports occurence, the number of ticked items handled, not the number of
            // places changed.
            MessageBox.Show(string.Format(Resources.MSGFINDREPLACEMENT, occurence.ToString()),
                ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Setting DialogResult closes the form when it was shown with ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Walks the shared list and sends each ticked item to the helper for its LocationType;
        /// types without a case are counted but left unchanged. Afterwards the design pane is told
        /// that the active sheet changed, when it maps to a report sheet, and the criteria display
        /// is updated for the searched id.
        /// </summary>
        private void ReplaceItems(string itemId)
        {
            bool recoveryValue = false;
            ReportController.DisableAllCallbacks(ref recoveryValue);

            this.removingResultItems.Clear();

            foreach (ResultItem resultItem in ReportController.SearchResultItems)
            {
                if (resultItem.IsSelected)
                {
                    // The item is remembered only in error fixing mode, so that
                    // FindInErrorFixingMode can drop it later.
                    if (ErrorFixingModeEnabled)
                    {
                        this.removingResultItems.Add(resultItem);
                    }

                    // Counted before the switch, so items of types with no replace helper still
                    // count toward the reported total.
                    occurence += 1;
                    switch (resultItem.LocationType)
                    {
                        case LocationType.DisplayItem:
                            ReplaceDisplayItem(resultItem.Location, itemId);
                            break;
                        case LocationType.RepeaterRow:
                        case LocationType.RepeaterCol:
                            ReplaceRepeaterItems(resultItem.Location, itemId);
                            break;
                        case LocationType.VirtualRepeaterRow:
                        case LocationType.VirtualRepeaterCol:
                            ReplaceVirtualRepeaterItems(resultItem.Location, itemId);
                            break;
                        case LocationType.RepeaterSheet:
                            ReplaceSheetRepeaterItem(resultItem.Location, itemId);
                            break;
                        // Book criteria are handled as a whole: every book criteria row with the
                        // search id is rewritten, whichever result item led here, so a later
                        // CriteriaReport item finds nothing left to change.
                        case LocationType.CriteriaReport:
                            ReplaceBookCriterias(itemId);
                            break;
                        case LocationType.CriteriaSheet:
                            ReplaceSheetCriterias(resultItem.Location, itemId);
                            break;
                        case LocationType.CriteriaDesignRow:
                        case LocationType.CriteriaDesignCol:
                            ReplaceDesignRowColumnCriterias(resultItem.Location, itemId);
                            break;
                        case LocationType.CellCriteria:
                            ReplaceCellCriterias(resultItem.Location, itemId);
                            break;
                        // Likewise rewrites every parameter bound to the search id, not only the
                        // one this item was found for.
                        case LocationType.StdParameterDesign:
                            ReplaceItemInParameters(itemId);
                            break;
                        default:
                            break;
                    }
                }
            }

            // Maps ExecWb.ActiveSheet back to a report sheet. Null means the active sheet is not a
            // design sheet, and the pane refresh is skipped.
            IReportSheet currentSheet = ReportBook.GetReportSheetByExcelDesignSheet(ReportBook.ExecWb.ActiveSheet);

            if (currentSheet != null)
            {
                ReportController.DesignPane.ActiveSheetChanged(currentSheet);
            }
            
            // Passed the searched id and false, the same pair RemoveItems uses; the parameter
            // paths pass the old parameter name and true.
            ReportController.DesignPane.ReplaceCriteriaItem(this.textBoxDataItem.Text, false);
            ReportController.ReenableCallbacks(recoveryValue);
        }

        /// <summary>
        /// Parameter-mode version of ReplaceItems, with helpers only for display items and
        /// criteria. Repeater, repeating sheet and parameter results fall to default and are only
        /// counted. It does not fill removingResultItems.
        /// </summary>
        private void ReplaceParametersItems(string paramName)
        {
            bool recoveryValue = false;
            ReportController.DisableAllCallbacks(ref recoveryValue);

            foreach (ResultItem resultItem in ReportController.SearchResultItems)
            {
                if (resultItem.IsSelected)
                {
                    occurence += 1;
                    switch (resultItem.LocationType)
                    {
                        case LocationType.DisplayItem:
                            ReplaceParameterInDisplayItem(resultItem.Location, paramName);
                            break;
                        case LocationType.CriteriaReport:
                            ReplaceParameterInBookCriterias(paramName);
                            break;
                        case LocationType.CriteriaSheet:
                            ReplaceParametersInSheetCriterias(resultItem.Location, paramName);
                            break;
                        case LocationType.CriteriaDesignRow:
                        case LocationType.CriteriaDesignCol:
                            ReplaceParameterInDesignRowColumnCriterias(resultItem.Location, paramName);
                            break;
                        case LocationType.CellCriteria:
                            ReplaceParameterInCellCriterias(resultItem.Location, paramName);
                            break;
                        default:
                            break;
                    }
                }
            }
            IReportSheet currentDesignSheet = ReportBook.GetReportSheetByExcelDesignSheet(ReportBook.ExecWb.ActiveSheet);
            ReportController.DesignPane.ActiveSheetChanged(currentDesignSheet);
            ReportController.DesignPane.ReplaceCriteriaItem(this.comboBoxParamList.SelectedItem.ToString(), true);
           ReportController.ReenableCallbacks(recoveryValue);
        }

        /// <summary>
        /// Rewrites the searched id to the new one inside the three constant functions in the
        /// design cell's formula. On a protected sheet, a warning is shown and the cell is left
        /// alone. Any exception, including one from a sheet that is not an Excel worksheet, is
        /// reported through ErrorManager, and the item is skipped.
        /// </summary>
        private void ReplaceDisplayItem(Location location, string replaceWithItemId)
        {
            try
            {
                Microsoft.Office.Interop.Excel.Worksheet excelSheet = location.Sheet.ExcelDesignSheet.ContextObject as Microsoft.Office.Interop.Excel.Worksheet;
                // Only this replace path checks sheet protection; the remove paths clear cells
                // without it.
                if (excelSheet.ProtectContents == true)
                {
                    MessageBox.Show(string.Format(Resources.MSGSHEETPROTECTEDERR, excelSheet.Name), ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    // Interop Cells takes 1-based row and column indices, so RowIndex and ColIndex
                    // must already be 1-based.
                    Microsoft.Office.Interop.Excel.Range foundCell = (Microsoft.Office.Interop.Excel.Range)excelSheet.Cells[location.RowIndex, location.ColIndex];
                    string searchItemId = this.textBoxDataItem.Text;
                    string formula = foundCell.Formula;
                    // Each pass matches only calls whose name is followed directly by '('. So the
                    // IFSREPITEM pass does not pick up IFSREPITEMABS or IFSREPITEMSWITCHSIGN
                    // calls, and the three passes do not overlap.
                    List<string> constantTypes = new List<string>();
                    constantTypes.Add("IFSREPITEM");
                    constantTypes.Add("IFSREPITEMABS");
                    constantTypes.Add("IFSREPITEMSWITCHSIGN");

                    foreach (string repItemType in constantTypes)
                    {
                        formula = FindDialog.ReplaceItemBasedOnConstant(replaceWithItemId, searchItemId, repItemType, formula);
                    }
                    foundCell.Formula = formula;
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Report(ex);
            }
        }

        /// <summary>
        /// Finds every repItemType call whose argument is made of word characters, dots and double
        /// quotes, and inside each one replaces whole-word copies of searchItemId with
        /// replaceWithItemId. Example: for IFSREPITEM, search id abc and new id xyz, the text
        /// IFSREPITEM(abc.t) becomes IFSREPITEM(xyz.t). IFSREPITEM(abcd.t) is left alone because
        /// the d after abc is a word character. With no match, the formula comes back unchanged.
        /// </summary>
        private static string ReplaceItemBasedOnConstant(string replaceWithItemId, string searchItemId, string repItemType, string formula)
        {
            //Regular expression to search for an item based on item type, e.g. if searching for IFSREPITEM(20), this pattern will be IFSREPITEM\(\w+\)
            MatchCollection repItemConstants = Regex.Matches(formula, repItemType + @"\([\w\.\""]+\)", RegexOptions.IgnoreCase);
            // Regex.Escape makes ids with regex metacharacters match literally, and the
            // lookarounds keep abc from matching inside abcd or xabc.
            string idPattern = @"(?<!\w)" + Regex.Escape(searchItemId) + @"(?!\w)";

            if (repItemConstants.Count > 0)
            {
                // The pattern has no capture groups, so Groups holds only the whole match and the
                // inner loop runs once per call. Matching ignores case, but StartsWith compares
                // case-sensitively, so a call written in lowercase is matched and then not
                // rewritten.
                foreach (Match match in repItemConstants)
                {
                    //Iterate over each capture of the regular expression
                    foreach (Group group in match.Groups)
                    {
                        //If the search is a string check if the captured value is equal to it
                        if (group.Value.StartsWith(repItemType) && Regex.IsMatch(group.Value, idPattern))
                        {
                            // A MatchEvaluator inserts replaceWithItemId as plain text, so a $ in
                            // the new id is not read as a substitution.
                            string repItem = group.Value;
                            // The id is replaced wherever it occurs as a whole word in the call
                            // text. formula.Replace then rewrites every copy of that call text in
                            // the formula, not only this match.
                            repItem = Regex.Replace(repItem, idPattern, m => replaceWithItemId);
                            formula = formula.Replace(group.Value, repItem);                            
                        }
                    }
                }
            }
            return formula;
        }

        /// <summary>
        /// Renames the selected parameter inside the IFSREPPARAM calls of a design cell's formula
        /// and keeps the header part after the dot; the old name.header text is replaced across the
        /// whole formula. Sheet protection is not checked here. Failures are reported through
        /// ErrorManager, and the formula is written back even when no call matched.
        /// </summary>
        private void ReplaceParameterInDisplayItem(Location location, string paramName)
        {
            try
            {
                Microsoft.Office.Interop.Excel.Worksheet excelSheet = location.Sheet.ExcelDesignSheet.ContextObject as Microsoft.Office.Interop.Excel.Worksheet;
                Microsoft.Office.Interop.Excel.Range foundCell = (Microsoft.Office.Interop.Excel.Range)excelSheet.Cells[location.RowIndex, location.ColIndex];
                // The old name comes from the parameter list; paramName is the new one.
                string searchParamName = (string)this.comboBoxParamList.SelectedItem;
                //Regular expression to search for a parameter
                string formula = foundCell.Formula;
                // Only IFSREPPARAM calls are matched. As in ReplaceItemBasedOnConstant, the
                // pattern has no capture groups, so each match is visited once.
                MatchCollection parameters = Regex.Matches(formula, @"IFSREPPARAM\([\w\.\""]+\)", RegexOptions.IgnoreCase);

                if (parameters.Count > 0)
                {
                    foreach (Match match in parameters)
                    {
                        //Iterate over each capture of the regular expression
                        foreach (Group group in match.Groups)
                        {
                            //If the search is a string check if the captured value is equal to it
                            if (group.Value.StartsWith("IFSREPPARAM"))
                            {
                                // Worked numbers: the name is read from index 13 up to the first
                                // dot, and the header from just after the dot to two characters
                                // before the end. For a 30-character call with the dot at index
                                // 20, the name is characters 13–19 and the header is characters
                                // 21–27. A call with no dot, or with its dot before index 14,
                                // is skipped.
                                int dotPosition = group.Value.IndexOf(".");
                                if (dotPosition < 14)
                                    continue;
                                // IFSREPPARAM( is 12 characters, so index 12 holds the first
                                // argument character and the name starts one past it. The header
                                // stops before the last two characters: the closing parenthesis
                                // and the one before it.
                                string paramFoundInFormula = group.Value.Substring(13, dotPosition - 13);
                                string paramHeaderFoundInFormula = group.Value.Substring(dotPosition + 1, group.Value.Length - (dotPosition + 3));
                                string foundParameterToReplace = string.Format("{0}.{1}", paramFoundInFormula, paramHeaderFoundInFormula);

                                // The name comparison is exact and case-sensitive.
                                if (paramFoundInFormula == searchParamName && group.Value.Contains(foundParameterToReplace))
                                {
                                    string foundParameterToReplaceWith = string.Format("{0}.{1}", paramName, paramHeaderFoundInFormula);
                                    formula = formula.Replace(foundParameterToReplace, foundParameterToReplaceWith);
                                }
                            }
                        }
                    }
                }

                foundCell.Formula = formula;
            }
            catch (Exception ex)
            {
                ErrorManager.Report(ex);
            }
        }

        /// <summary>
        /// Points the matching repeater in the located design row or column at the new
        /// MetaDataItem. The first repeater whose field name is the search id and whose id is the
        /// result's repeater is changed, and the loop stops there. In error fixing mode, repeaters
        /// with no field name whose previous field name is the search id are also changed, if the
        /// loop reaches them before it stops.
        /// </summary>
        private void ReplaceRepeaterItems(Location location, string itemId)
        {
            IDesignRow foundRow = null;
            string searchItemId = this.textBoxDataItem.Text;
            if (location.Type == LocationType.RepeaterRow)
            {
                foundRow = location.Sheet.DesignSectionRows.DesignRows[location.DesignRow];
            }
            if (location.Type == LocationType.RepeaterCol)
            {
                foundRow = location.Sheet.DesignSectionColumns.DesignRows[location.DesignCol];
            }

            foreach (IDesignSectionRepeater repeater in foundRow.Repeaters)
            {
                // With an empty search id, nothing is changed.
                if (!string.IsNullOrEmpty(searchItemId))
                {
                    if (repeater.FieldName == searchItemId)
                    {
                        // Several repeaters can share the field; only the one this result was made
                        // for is changed.
                        if (repeater.Id != location.Repeater)
                        {
                            continue;
                        }
                        MetaDataItem newMetaDataItem = BrSystemTemplate.Instance.GetMetaDataItem(itemId);
                        repeater.Field = newMetaDataItem;
                        break;
                    }
                    else if (ErrorFixingModeEnabled && string.IsNullOrEmpty(repeater.FieldName) && repeater.PreviousFieldName == searchItemId)
                    {
                        MetaDataItem newMetaDataItem = BrSystemTemplate.Instance.GetMetaDataItem(itemId);
                        repeater.Field = newMetaDataItem;
                    }
                }
            }
        }

        /// <summary>
        /// Swaps every virtual repeater entry whose item id is the search id, on every repeater of
        /// the located row or column, and keeps each entry's key. The dictionary is copied first,
        /// so writes through the live VirtualRepeaters do not disturb the loop.
        /// </summary>
        private void ReplaceVirtualRepeaterItems(Location location, string itemId)
        {
            IDesignRow foundRow = null;
            string searchItemId = this.textBoxDataItem.Text;
            if (location.Type == LocationType.VirtualRepeaterRow)
            {
                foundRow = location.Sheet.DesignSectionRows.DesignRows[location.DesignRow];
            }
            if (location.Type == LocationType.VirtualRepeaterCol)
            {
                foundRow = location.Sheet.DesignSectionColumns.DesignRows[location.DesignCol];
            }

            foreach (IDesignSectionRepeater repeater in foundRow.Repeaters)
            {
                Dictionary<string, MetaDataItem> virtualRepeaterDictionary = new Dictionary<string, MetaDataItem>(repeater.VirtualRepeaters);
                foreach (KeyValuePair<string, MetaDataItem> kvp in virtualRepeaterDictionary)
                {
                    if (kvp.Value.Id == searchItemId)
                    {
                        repeater.VirtualRepeaters[kvp.Key] = BrSystemTemplate.Instance.GetMetaDataItem(itemId);
                    }
                }
            }
        }

        /// <summary>
        /// Changes the sheet's repeating item only while it still has the search id, so a second
        /// result for the same sheet changes nothing.
        /// </summary>
        private void ReplaceSheetRepeaterItem(Location location, string itemId)
        {
            string searchItemId = this.textBoxDataItem.Text;
            if (location.Sheet.RepeatingItem.Id == searchItemId)
            {
                MetaDataItem newMetaDataItem = BrSystemTemplate.Instance.GetMetaDataItem(itemId);
                location.Sheet.RepeatingItem = newMetaDataItem;
            }
        }

        /// <summary>
        /// Rewrites every criteria row of the result's sheet whose raw field name is the search id,
        /// setting both the row's item and its raw field name from the new item.
        /// </summary>
        private void ReplaceSheetCriterias(Location location, string itemId)
        {
            string searchItemId = this.textBoxDataItem.Text;
            foreach (ICriteriaRow row in location.Sheet.Criterias.Rows)
            {
                if (row.RawFieldName == searchItemId)
                {
                    MetaDataItem newMetaDataItem = BrSystemTemplate.Instance.GetMetaDataItem(itemId);
                    row.Item = newMetaDataItem;
                    row.RawFieldName = newMetaDataItem.Id;
                }
            }
        }

        /// <summary>
        /// Renames a parameter reference in the values of the sheet's criteria. A row changes only
        /// when its text from the first &amp; to the end is exactly &amp; plus the old name.
        /// Example: with old name P1, the value x&amp;P1 becomes x&amp; plus the new name. &amp;P10
        /// is skipped because its tail is &amp;P10, and &amp;P1&amp;Q is skipped because its tail
        /// runs on past P1.
        /// </summary>
        private void ReplaceParametersInSheetCriterias(Location location, string paramName)
        {
            // Concatenate strings in order to match how the parameter will be displayed
            string searchParam = "&" + this.comboBoxParamList.SelectedItem.ToString();
            foreach (ICriteriaRow row in location.Sheet.Criterias.Rows)
            {
                if (row.RawValue.Contains(searchParam))
                {
                    string foundParam = row.RawValue.Substring(row.RawValue.IndexOf('&'));

                    if (searchParam == foundParam)
                    {
                        row.RawValue = row.RawValue.Replace(searchParam, "&" + paramName);
                    }
                }
            }
        }

        /// <summary>
        /// Book-level version of ReplaceSheetCriterias, over ReportBook.ReportCriterias.
        /// </summary>
        private void ReplaceBookCriterias(string itemId)
        {
            string searchItemId = this.textBoxDataItem.Text;
            foreach (ICriteriaRow row in ReportBook.ReportCriterias.Rows)
            {
                if (row.RawFieldName == searchItemId)
                {
                    MetaDataItem newMetaDataItem = BrSystemTemplate.Instance.GetMetaDataItem(itemId);
                    row.Item = newMetaDataItem;
                    row.RawFieldName = newMetaDataItem.Id;
                }
            }
        }

        /// <summary>
        /// Book-level version of ReplaceParametersInSheetCriterias, with the same exact-tail rule.
        /// </summary>
        private void ReplaceParameterInBookCriterias(string paramName)
        {
            
            // Concatenate strings in order to match how the parameter will be displayed
            string searchParam = "&" + this.comboBoxParamList.SelectedItem.ToString();
            foreach (ICriteriaRow row in ReportBook.ReportCriterias.Rows)
            {
                if (row.RawValue.Contains(searchParam))
                {
                    string foundParam = row.RawValue.Substring(row.RawValue.IndexOf('&'));

                    if (searchParam == foundParam)
                    {
                        row.RawValue = row.RawValue.Replace(searchParam, "&" + paramName);
                    }
                }
            }

           
        }

        /// <summary>
        /// The same field rewrite for the criteria of the design row or column the result points
        /// to. The Row or Col location type picks DesignSectionRows or DesignSectionColumns.
        /// </summary>
        private void ReplaceDesignRowColumnCriterias(Location location, string itemId)
        {
            IDesignRow foundRow = null;
            string searchItemId = this.textBoxDataItem.Text;
            if (location.Type == LocationType.CriteriaDesignRow)
            {
                foundRow = location.Sheet.DesignSectionRows.DesignRows[location.DesignRow];
            }
            if (location.Type == LocationType.CriteriaDesignCol)
            {
                foundRow = location.Sheet.DesignSectionColumns.DesignRows[location.DesignCol];
            }

            foreach (ICriteriaRow row in foundRow.Criterias.Rows)
            {
                if (row.RawFieldName == searchItemId)
                {
                    MetaDataItem newMetaDataItem = BrSystemTemplate.Instance.GetMetaDataItem(itemId);
                    row.Item = newMetaDataItem;
                    row.RawFieldName = newMetaDataItem.Id;
                }
            }
        }

        /// <summary>
        /// Design row or column version of the parameter rename, with the same exact-tail rule.
        /// </summary>
        private void ReplaceParameterInDesignRowColumnCriterias(Location location, string paramName)
        {
            IDesignRow foundRow = null;
            //Concatenate strings in order to match how the parameter will be displayed
            string searchParam = "&" + this.comboBoxParamList.SelectedItem.ToString();
            if (location.Type == LocationType.CriteriaDesignRow)
            {
                foundRow = location.Sheet.DesignSectionRows.DesignRows[location.DesignRow];
            }
            if (location.Type == LocationType.CriteriaDesignCol)
            {
                foundRow = location.Sheet.DesignSectionColumns.DesignRows[location.DesignCol];
            }

            foreach (ICriteriaRow row in foundRow.Criterias.Rows)
            {
                if (row.RawValue.Contains(searchParam))
                {
                    string foundParam = row.RawValue.Substring(row.RawValue.IndexOf('&'));

                    if (searchParam == foundParam)
                    {
                        row.RawValue = row.RawValue.Replace(searchParam, "&" + paramName);
                    }
                }
            }
            
        }

        /// <summary>
        /// Cell-level version: the criteria come from the sheet for the result's row and column.
        /// </summary>
        private void ReplaceCellCriterias(Location location, string itemId)
        {
            string searchItemId = this.textBoxDataItem.Text;
            ICriterias criterias = location.Sheet.GetCellCriterias(location.RowIndex, location.ColIndex);
            foreach (ICriteriaRow row in criterias.Rows)
            {
                if (row.RawFieldName == searchItemId)
                {
                    MetaDataItem newMetaDataItem = BrSystemTemplate.Instance.GetMetaDataItem(itemId);
                    row.Item = newMetaDataItem;
                    row.RawFieldName = newMetaDataItem.Id;
                }
            }
        }

        /// <summary>
        /// Cell-level version of the parameter rename, with the same exact-tail rule.
        /// </summary>
        private void ReplaceParameterInCellCriterias(Location location, string paramName)
        {
            //Concatenate strings in order to match how the parameter will be displayed
            string searchParam = "&" + this.comboBoxParamList.SelectedItem.ToString();
            ICriterias criterias = location.Sheet.GetCellCriterias(location.RowIndex, location.ColIndex);
            foreach (ICriteriaRow row in criterias.Rows)
            {
                if (row.RawValue.Contains(searchParam))
                {
                    string foundParam = row.RawValue.Substring(row.RawValue.IndexOf('&'));

                    if (searchParam == foundParam)
                    {
                        row.RawValue = row.RawValue.Replace(searchParam, "&" + paramName);
                    }
                }
            }
        }

        /// <summary>
        /// Rebinds every parameter whose dimension item or fact item is the search id to the new
        /// item. A fact item sets the fact id and clears the dimension id, a dimension item does
        /// the opposite, and the parameter type follows. Nothing changes when either id is empty or
        /// the new id resolves to no MetaDataItem. An item of any other type leaves matching
        /// parameters as they are.
        /// </summary>
        private void ReplaceItemInParameters(string replaceItemId)
        {
            string searchItemId = this.textBoxDataItem.Text;
            MetaDataItem dataItem = BrSystemTemplate.Instance.GetMetaDataItem(replaceItemId);
            if (!string.IsNullOrEmpty(replaceItemId) && !string.IsNullOrEmpty(searchItemId) && dataItem != null)
            {
                foreach (ReportParameter param in BrExecutionContext.ParameterUtil.AllParameters)
                {
                    if (param.DimensionItemId == searchItemId || param.FactItemId == searchItemId)
                    {
                        if (dataItem is FactItem)
                        {
                            param.FactItemId = replaceItemId;
                            param.DimensionItemId = "";
                            param.ParameterType = ReportParameterType.FactItem;
                        }
                        else if (dataItem is DimensionItem)
                        {
                            param.FactItemId = "";
                            param.DimensionItemId = replaceItemId;
                            param.ParameterType = ReportParameterType.DimensionItem;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes every ticked result. While the work runs, the old id or parameter name is
        /// published in FindAndReplaceItem with an empty value, and the number of items handled is
        /// reported afterwards. Outside error fixing mode, the search then runs again so the grid
        /// shows what is left, and DialogResult is set after that.
        /// </summary>
        private void buttonRemove_Click(object sender, System.EventArgs e)
        {
            occurence = 0;
            ReportController.FindAndReplaceItem = new Hashtable();

            if (this.comboBoxWhat.SelectedIndex == 0)
            {
                ReportController.FindAndReplaceItem.Add(this.textBoxDataItem.Text, string.Empty);
                RemoveItems();
            }
            else
            {
                ReportController.FindAndReplaceItem.Add(this.comboBoxParamList.SelectedItem.ToString(), string.Empty);
                RemoveParameterItems();
            }

            //Cleares the hashtable used for finding and replacing items
            ReportController.FindAndReplaceItem.Clear();

            MessageBox.Show(String.Format(Resources.MSGFINDREMOVAL, occurence.ToString()),
                ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Searching again also rebuilds itemsNotRemovable and the dialog height from the new
            // results.
            if (!ErrorFixingModeEnabled)
            {
                Find();
            }

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Data item version of ReplaceItems, for removal. Criteria results set removedCriteria, so
        /// the criteria display is updated for the searched id only when some criteria were
        /// removed; parameters are shown again every time. In error fixing mode, each ticked item
        /// is remembered for FindInErrorFixingMode.
        /// </summary>
        private void RemoveItems()
        {
            bool recoveryValue = false;
            bool removedCriteria = false;
            
            ReportController.DisableAllCallbacks(ref recoveryValue);

            //Clear the result items that have been removed on the worksheet
            this.removingResultItems.Clear();

            foreach (ResultItem resultItem in ReportController.SearchResultItems)
            {
                if (resultItem.IsSelected)
                {
                    occurence += 1;
                    if (this.ErrorFixingModeEnabled)
                    {
                        this.removingResultItems.Add(resultItem);
                    }

                    switch (resultItem.LocationType)
                    {
                        case LocationType.DisplayItem:
                            RemoveDisplayItem(resultItem.Location);
                            break;
                        case LocationType.RepeaterRow:
                        case LocationType.RepeaterCol:
                            RemoveRepeaterItems(resultItem.Location);
                            break;
                        case LocationType.VirtualRepeaterRow:
                        case LocationType.VirtualRepeaterCol:
                            RemoveVirtualRepeaterItems(resultItem.Location);
                            break;
                        case LocationType.RepeaterSheet:
                            RemoveSheetRepeaterItem(resultItem.Location);
                            break;
                        case LocationType.CriteriaReport:
                            RemoveBookCriterias();
                            removedCriteria = true;
                            break;
                        case LocationType.CriteriaSheet:
                            RemoveSheetCriterias(resultItem.Location);
                            removedCriteria = true;
                            break;
                        case LocationType.CriteriaDesignRow:
                        case LocationType.CriteriaDesignCol:
                            RemoveDesignRowColumnCriterias(resultItem.Location);
                            removedCriteria = true;
                            break;
                        case LocationType.CellCriteria:
                            RemoveCellCriterias(resultItem.Location);
                            removedCriteria = true;
                            break;
                        case LocationType.StdParameterDesign:
                            // In error fixing mode, the cells that use the bound parameters are
                            // cleared first, while those parameters still exist for the usage scan
                            // to find. Then every parameter bound to the id is removed.
                            if (ErrorFixingModeEnabled)
                            {
                                RemoveUsedParametersInErrorFixingMode();
                            }
                            RemoveParameters();
                            break;
                        default:
                            break;
                    }
                }
            }
            IReportSheet currentDesignSheet = ReportBook.GetReportSheetByExcelDesignSheet(ReportBook.ExecWb.ActiveSheet);

            if (currentDesignSheet != null)
            {
                ReportController.DesignPane.ActiveSheetChanged(currentDesignSheet);
            }
            ReportController.DesignPane.DisplayParameters();

            if (removedCriteria)
            {
                ReportController.DesignPane.ReplaceCriteriaItem(this.textBoxDataItem.Text, false);
            }

            ReportController.ReenableCallbacks(recoveryValue);
        }

        /// <summary>
        /// Parameter-mode removal clears display cells and drops criteria rows that refer to the
        /// parameter; other result types are only counted. The parameter itself is not deleted
        /// here.
        /// </summary>
        private void RemoveParameterItems()
        {
            bool recoveryValue = false;
            ReportController.DisableAllCallbacks(ref recoveryValue);

            foreach (ResultItem resultItem in ReportController.SearchResultItems)
            {
                if (resultItem.IsSelected)
                {
                    occurence += 1;
                    switch (resultItem.LocationType)
                    {
                        case LocationType.DisplayItem:
                            RemoveDisplayItemWithParameter(resultItem.Location);
                            break;
                        case LocationType.CriteriaReport:
                            RemoveBookCriteriasWithParameters();
                            break;
                        case LocationType.CriteriaSheet:
                            RemoveSheetCriteriasWithParameters(resultItem.Location);
                            break;
                        case LocationType.CriteriaDesignRow:
                        case LocationType.CriteriaDesignCol:
                            RemoveDesignRowColumnCriteriasWithParameters(resultItem.Location);
                            break;
                        case LocationType.CellCriteria:
                            RemoveCellCriteriasWithParameters(resultItem.Location);
                            break;
                        default:
                            break;
                    }
                }
            }

            IReportSheet currentDesignSheet = ReportBook.GetReportSheetByExcelDesignSheet(ReportBook.ExecWb.ActiveSheet);
            ReportController.DesignPane.ActiveSheetChanged(currentDesignSheet);
            ReportController.DesignPane.ReplaceCriteriaItem(this.comboBoxParamList.SelectedItem.ToString(), true);

            ReportController.ReenableCallbacks(recoveryValue);
        }

        /// <summary>
        /// Clears the whole design cell when its formula contains the search id anywhere as plain
        /// text. No function or whole-word check applies, so the id abc also clears a cell whose
        /// formula holds abcd. Failures are reported through ErrorManager.
        /// </summary>
        private void RemoveDisplayItem(Location location)
        {
            try
            {
                Microsoft.Office.Interop.Excel.Worksheet excelSheet = location.Sheet.ExcelDesignSheet.ContextObject as Microsoft.Office.Interop.Excel.Worksheet;
                Microsoft.Office.Interop.Excel.Range foundCell = (Microsoft.Office.Interop.Excel.Range)excelSheet.Cells[location.RowIndex, location.ColIndex];
                string removeItemId = this.textBoxDataItem.Text;
                string formula = foundCell.Formula;
                if (formula.Contains(removeItemId))
                {
                    foundCell.ClearContents();
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Report(ex);
            }
        }

        /// <summary>
        /// Clears the result's cell without looking at its formula; the parameter search decides
        /// which cells qualify.
        /// </summary>
        private void RemoveDisplayItemWithParameter(Location location)
        {
            try
            {
                Microsoft.Office.Interop.Excel.Worksheet excelSheet = location.Sheet.ExcelDesignSheet.ContextObject as Microsoft.Office.Interop.Excel.Worksheet;
                Microsoft.Office.Interop.Excel.Range foundCell = (Microsoft.Office.Interop.Excel.Range)excelSheet.Cells[location.RowIndex, location.ColIndex];
                foundCell.ClearContents();          
            }
            catch (Exception ex)
            {
                ErrorManager.Report(ex);
            }
        }

        /// <summary>
        /// Removes the matching repeater, picked as in ReplaceRepeaterItems, from the design row or
        /// column. The loop runs over a copy, so the live list can shrink inside it. In error
        /// fixing mode, field-less repeaters whose previous field name is the search id are removed
        /// as they are met, until the matching repeater ends the loop.
        /// </summary>
        private void RemoveRepeaterItems(Location location)
        {
            IDesignRow foundRow = null;
            string searchItemId = this.textBoxDataItem.Text;
            if (location.Type == LocationType.RepeaterRow)
            {
                foundRow = location.Sheet.DesignSectionRows.DesignRows[location.DesignRow];
            }
            if (location.Type == LocationType.RepeaterCol)
            {
                foundRow = location.Sheet.DesignSectionColumns.DesignRows[location.DesignCol];
            }

            foreach (IDesignSectionRepeater repeater in new ArrayList(foundRow.Repeaters))
            {
                if (!string.IsNullOrEmpty(searchItemId))
                {
                    if (repeater.FieldName == searchItemId)
                    {
                        if (repeater.Id != location.Repeater)
                        {
                            continue;
                        }
                        // Removed from both the row's list and its parent's; removing it from only
                        // one would leave it listed in the other.
                        foundRow.Repeaters.Remove(repeater);
                        foundRow.Parent.Repeaters.Remove(repeater);
                        break;
                    }
                    else if (ErrorFixingModeEnabled && string.IsNullOrEmpty(repeater.FieldName) && repeater.PreviousFieldName == searchItemId)
                    {
                        foundRow.Repeaters.Remove(repeater);
                        foundRow.Parent.Repeaters.Remove(repeater);
                    }
                }
            }
        }

        /// <summary>
        /// Removes every virtual repeater entry whose item id is the search id, on every repeater
        /// of the located row or column. The pairs are read from a copy because the live dictionary
        /// loses entries inside the loop.
        /// </summary>
        private void RemoveVirtualRepeaterItems(Location location)
        {
            IDesignRow foundRow = null;
            string searchItemId = this.textBoxDataItem.Text;
            if (location.Type == LocationType.VirtualRepeaterRow)
            {
                foundRow = location.Sheet.DesignSectionRows.DesignRows[location.DesignRow];
            }
            if (location.Type == LocationType.VirtualRepeaterCol)
            {
                foundRow = location.Sheet.DesignSectionColumns.DesignRows[location.DesignCol];
            }

            foreach (IDesignSectionRepeater repeater in foundRow.Repeaters)
            {
                Dictionary<string, MetaDataItem> virtualRepeaterDictionary = new Dictionary<string, MetaDataItem>(repeater.VirtualRepeaters);
                foreach (KeyValuePair<string, MetaDataItem> kvp in virtualRepeaterDictionary)
                {
                    if (kvp.Value.Id == searchItemId)
                    {
                        repeater.VirtualRepeaters.Remove(kvp.Key);
                    }
                }
            }
        }

        /// <summary>
        /// Clears both the sheet's repeating item and its repeating value, only while the item
        /// still has the search id.
        /// </summary>
        private void RemoveSheetRepeaterItem(Location location)
        {
            string searchItemId = this.textBoxDataItem.Text;
            if (location.Sheet.RepeatingItem.Id == searchItemId)
            {
                location.Sheet.RepeatingItem = null;
                location.Sheet.RepeatingValue = null;
            }
        }

        /// <summary>
        /// Drops each sheet criteria row whose raw field name is the search id. The rows are read
        /// from a copy because Remove shrinks the live collection.
        /// </summary>
        private void RemoveSheetCriterias(Location location)
        {
            string searchItemId = this.textBoxDataItem.Text;
            foreach (ICriteriaRow row in new ArrayList(location.Sheet.Criterias.Rows))
            {
                if (row.RawFieldName == searchItemId)
                {
                    location.Sheet.Criterias.Remove(row);
                }
            }
        }

        /// <summary>
        /// Drops sheet criteria rows by the exact-tail rule of ReplaceParametersInSheetCriterias,
        /// so old name P1 removes x&amp;P1 but keeps &amp;P10.
        /// </summary>
        private void RemoveSheetCriteriasWithParameters(Location location)
        {
            // Concatenate strings in order to match how the parameter will be displayed
            string searchParam = "&" + this.comboBoxParamList.SelectedItem.ToString();
            foreach (ICriteriaRow row in new ArrayList(location.Sheet.Criterias.Rows))
            {
                if (row.RawValue.Contains(searchParam))
                {
                    string foundParam = row.RawValue.Substring(row.RawValue.IndexOf('&'));

                    if (searchParam == foundParam)
                    {
                        location.Sheet.Criterias.Remove(row);
                    }
                }
            }
        }

        /// <summary>
        /// Book-level version of RemoveSheetCriterias. Like its replace version, it removes every
        /// matching book row, whichever result led here.
        /// </summary>
        private void RemoveBookCriterias()
        {
            string searchItemId = this.textBoxDataItem.Text;
            foreach (ICriteriaRow row in new ArrayList(ReportBook.ReportCriterias.Rows))
            {
                if (row.RawFieldName == searchItemId)
                {
                    ReportBook.ReportCriterias.Remove(row);
                }
            }
            return;
        }

        /// <summary>
        /// Book-level version of RemoveSheetCriteriasWithParameters, with the same exact-tail rule.
        /// </summary>
        private void RemoveBookCriteriasWithParameters()
        {
            // Concatenate strings in order to match how the parameter will be displayed
            string searchParam = "&" + this.comboBoxParamList.SelectedItem.ToString();
            foreach (ICriteriaRow row in new ArrayList(ReportBook.ReportCriterias.Rows))
            {
                if (row.RawValue.Contains(searchParam))
                {
                    string foundParam = row.RawValue.Substring(row.RawValue.IndexOf('&'));

                    if (searchParam == foundParam)
                    {
                        ReportBook.ReportCriterias.Remove(row);
                    }
                }

            }
        }

        /// <summary>
        /// Removes matching field criteria from the design row or column the result points to,
        /// reading from a copy of the rows.
        /// </summary>
        private void RemoveDesignRowColumnCriterias(Location location)
        {
            IDesignRow foundRow = null;
            string searchItemId = this.textBoxDataItem.Text;
            if (location.Type == LocationType.CriteriaDesignRow)
            {
                foundRow = location.Sheet.DesignSectionRows.DesignRows[location.DesignRow];
            }
            if (location.Type == LocationType.CriteriaDesignCol)
            {
                foundRow = location.Sheet.DesignSectionColumns.DesignRows[location.DesignCol];
            }

            foreach (ICriteriaRow row in new ArrayList(foundRow.Criterias.Rows))
            {
                if (row.RawFieldName == searchItemId)
                {
                    foundRow.Criterias.Remove(row);
                }
            }
        }

        /// <summary>
        /// Removes parameter criteria from the design row or column the result points to, with the
        /// exact-tail rule.
        /// </summary>
        private void RemoveDesignRowColumnCriteriasWithParameters(Location location)
        {
            IDesignRow foundRow = null;
            // Concatenate strings in order to match how the parameter will be displayed
            string searchParam = "&" + this.comboBoxParamList.SelectedItem.ToString();
            if (location.Type == LocationType.CriteriaDesignRow)
            {
                foundRow = location.Sheet.DesignSectionRows.DesignRows[location.DesignRow];
            }
            if (location.Type == LocationType.CriteriaDesignCol)
            {
                foundRow = location.Sheet.DesignSectionColumns.DesignRows[location.DesignCol];
            }

            foreach (ICriteriaRow row in new ArrayList(foundRow.Criterias.Rows))
            {
                if (row.RawValue.Contains(searchParam))
                {
                    string foundParam = row.RawValue.Substring(row.RawValue.IndexOf('&'));

                    if (searchParam == foundParam)
                    {
                        foundRow.Criterias.Remove(row);
                    }
                }
            }
        }

        /// <summary>
        /// Removes matching field criteria from the result's cell criteria.
        /// </summary>
        private void RemoveCellCriterias(Location location)
        {
            string searchItemId = this.textBoxDataItem.Text;
            ICriterias criterias = location.Sheet.GetCellCriterias(location.RowIndex, location.ColIndex);
            foreach (ICriteriaRow row in new ArrayList(criterias.Rows))
            {
                if (row.RawFieldName == searchItemId)
                {
                    criterias.Remove(row);
                }
            }
        }

        /// <summary>
        /// Removes parameter criteria from the result's cell criteria, with the exact-tail rule.
        /// </summary>
        private void RemoveCellCriteriasWithParameters(Location location)
        {
            // Concatenate strings in order to match how the parameter will be displayed
            string searchParam = "&" + this.comboBoxParamList.SelectedItem.ToString();
            ICriterias criterias = location.Sheet.GetCellCriterias(location.RowIndex, location.ColIndex);
            foreach (ICriteriaRow row in new ArrayList(criterias.Rows))
            {
                if (row.RawValue.Contains(searchParam))
                {
                    string foundParam = row.RawValue.Substring(row.RawValue.IndexOf('&'));

                    if (searchParam == foundParam)
                    {
                        criterias.Remove(row);
                    }
                }
            }
        }

        /// <summary>
        /// In ErrorFixingMode, we have to remove the parameter but first to remove the parameter, those results
        /// removed are used parameters, we need to search with the same pattern as when we find the used parameters so that
        /// we know which resultitems are the used parameters
        /// </summary>
        private void RemoveUsedParametersInErrorFixingMode()
        {
            ((IReportGenerationUtil)BrExecutionContext.GetContextObject(typeof(IReportGenerationUtil))).UsedParameterResultItems.Clear();
            // The shared used-parameter list is emptied above, so it holds only the cells found
            // for this id. Each bound parameter is then scanned with both flags set, and every
            // recorded cell is cleared, whether or not it is ticked in this grid.
            string searchItemId = this.textBoxDataItem.Text;
            foreach (ReportParameter param in BrExecutionContext.ParameterUtil.AllParameters)
            {
                if (param.DimensionItemId == searchItemId || param.FactItemId == searchItemId)
                {
                    ParameterController.ScanForUsedParameters(true, true, param.ParameterName);
                }
            }
            foreach (ResultItem resultItem in ((IReportGenerationUtil)BrExecutionContext.GetContextObject(typeof(IReportGenerationUtil))).UsedParameterResultItems)
            {
                Microsoft.Office.Interop.Excel.Worksheet excelSheet = resultItem.Location.Sheet.ExcelDesignSheet.ContextObject as Microsoft.Office.Interop.Excel.Worksheet;
                ((Microsoft.Office.Interop.Excel.Range)excelSheet.Cells[resultItem.Location.RowIndex, resultItem.Location.ColIndex]).ClearContents();
            }
        }


        /// <summary>
        /// Deletes every parameter bound to the search id as its dimension item or fact item, sorts
        /// the rest, and renumbers DisplayOrder from 1. Example: if five parameters remain, they
        /// get display orders 1 to 5 in sorted order. The removal loop reads a copy, so the live
        /// list can shrink.
        /// </summary>
        private void RemoveParameters()
        {
            string searchItemId = this.textBoxDataItem.Text;
            foreach (ReportParameter param in new ArrayList(BrExecutionContext.ParameterUtil.AllParameters))
            {
                if (param.DimensionItemId == searchItemId || param.FactItemId == searchItemId)
                {
                    BrExecutionContext.ParameterUtil.AllParameters.Remove(param);
                }
            }

            // Sort uses the parameters' own ordering, and DisplayOrder is then rewritten to match
            // the new positions.
            BrExecutionContext.ParameterUtil.AllParameters.Sort();

            int i = 1;

           foreach (ReportParameter param in BrExecutionContext.ParameterUtil.AllParameters)
            {
                param.DisplayOrder = i;
                i += 1;
            }
        }

        /// <summary>
        /// Brings the dialog in line with the new tab: the title, which action button shows, the
        /// locks on non-removable parameter rows, the enabled state of Replace and Remove, the
        /// select column, and where the shared controls sit. itemsNotRemovable holds row indices,
        /// so it must refer to the rows now in the grid.
        /// </summary>
        private void tabControlFind_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The form title follows the selected tab's caption.
            this.Text = tabControlFind.SelectedTab.Text;
            this.buttonReplace.Visible = this.tabControlFind.SelectedTab == this.tabPageReplace;
            this.buttonRemove.Visible = tabControlFind.SelectedTab == this.tabPageRemove;

            // On the remove tab these rows are locked and unticked. On other tabs they are
            // unlocked, but their ResultItem stays unselected and not removable. Other rows that
            // FillResultTable locked on the remove tab stay locked.
            foreach (int itemRowIndex in itemsNotRemovable)
            {
                if (tabControlFind.SelectedTab == this.tabPageRemove)
                {
                    this.dataGridViewResultTable.Rows[itemRowIndex].Cells[0].ReadOnly = true;
                    this.dataGridViewResultTable.Rows[itemRowIndex].Cells[0].Value = false;
                }
                else
                {
                    this.dataGridViewResultTable.Rows[itemRowIndex].Cells[0].ReadOnly = false;
                }
            }

            if (comboBoxWhat.SelectedIndex == 0)
            {
                this.buttonReplace.Enabled = this.tabControlFind.SelectedTab == this.tabPageReplace && this.textBoxDataItem.Text.Length > 0 && this.textBoxDataItemReplaceWith.Text.Length > 0 && ReportController.SearchResultItems.Count > 0 && EnableButton();

                this.buttonRemove.Enabled = this.tabControlFind.SelectedTab == this.tabPageRemove && this.textBoxDataItem.Text.Length > 0 && ReportController.SearchResultItems.Count > 0 && EnableButton();
            }
            else
            {
                buttonReplace.Enabled = this.tabControlFind.SelectedTab == this.tabPageReplace && ReportController.SearchResultItems.Count > 0 && EnableButton();
                buttonRemove.Enabled = this.tabControlFind.SelectedTab == this.tabPageRemove && ReportController.SearchResultItems.Count > 0 && EnableButton();
            }

            this.ColumnSelect.Visible = tabControlFind.SelectedTab == tabPageReplace || tabControlFind.SelectedTab == tabPageRemove;
            ChangeParentForCommonControls();
        }

        /// <summary>
        /// Replace needs the replace tab, both ids, results and at least one ticked item, so
        /// emptying the replace-with box disables it.
        /// </summary>
        private void textBoxDataItemReplaceWith_TextChanged(object sender, System.EventArgs e)
        {
            
            this.buttonReplace.Enabled = this.tabControlFind.SelectedTab == this.tabPageReplace && this.textBoxDataItem.Text.Length > 0 && this.textBoxDataItemReplaceWith.Text.Length > 0 && ReportController.SearchResultItems.Count > 0 && EnableButton();
            
        }

        /// <summary>
        /// Empties the shared result list however the form is closed.
        /// </summary>
        private void FindDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            ReportController.SearchResultItems.Clear();
        }

        /// <summary>
        /// Locks the dialog into replacing for the current search. The remove tab is taken out, the
        /// replace tab selected, and the what-to-find choice and the item picker disabled so the
        /// searched id cannot change. The shared controls are moved onto the replace tab here.
        /// </summary>
        public void EnableReplace()
        {
            this.tabControlFind.TabPages.Remove(this.tabPageRemove);
            this.tabControlFind.SelectedTab = this.tabPageReplace;
            this.comboBoxWhat.Enabled = false;
            this.buttonSelectItem.Enabled = false;
            this.buttonReplace.Visible = this.tabControlFind.SelectedTab == this.tabPageReplace;
            this.labelWhat.Parent = tabControlFind.SelectedTab;
            this.comboBoxWhat.Parent = tabControlFind.SelectedTab;
            this.textBoxDataItem.Parent = tabControlFind.SelectedTab;
            this.comboBoxParamList.Parent = tabControlFind.SelectedTab;
            this.buttonSelectItem.Parent = tabControlFind.SelectedTab;
            this.ColumnSelect.Visible = tabControlFind.SelectedTab == tabPageReplace || tabControlFind.SelectedTab == tabPageRemove;
        }

        /// <summary>
        /// Locks the dialog into removing for the current search. The replace tab is taken out, the
        /// remove tab selected, and the what-to-find choice and the item picker disabled so the
        /// searched id cannot change. The shared controls are moved onto the remove tab here.
        /// </summary>
        public void EnableRemove()
        {
            this.tabControlFind.TabPages.Remove(this.tabPageReplace);
            this.tabControlFind.SelectedTab = this.tabPageRemove;
            this.comboBoxWhat.Enabled = false;
            this.buttonSelectItem.Enabled = false;
            this.buttonRemove.Visible = this.tabControlFind.SelectedTab == this.tabPageRemove;
            this.labelWhat.Parent = tabControlFind.SelectedTab;
            this.comboBoxWhat.Parent = tabControlFind.SelectedTab;
            this.textBoxDataItem.Parent = tabControlFind.SelectedTab;
            this.comboBoxParamList.Parent = tabControlFind.SelectedTab;
            this.buttonSelectItem.Parent = tabControlFind.SelectedTab;
            this.ColumnSelect.Visible = tabControlFind.SelectedTab == tabPageReplace || tabControlFind.SelectedTab == tabPageRemove;
        }

        #region Dispose

        /// <summary>
        /// Disposes the form's components container, if there is one, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindDialog));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControlFind = new System.Windows.Forms.TabControl();
            this.tabPageFind = new System.Windows.Forms.TabPage();
            this.buttonSelectItem = new System.Windows.Forms.Button();
            this.textBoxDataItem = new System.Windows.Forms.TextBox();
            this.comboBoxParamList = new System.Windows.Forms.ComboBox();
            this.comboBoxWhat = new System.Windows.Forms.ComboBox();
            this.labelWhat = new System.Windows.Forms.Label();
            this.tabPageReplace = new System.Windows.Forms.TabPage();
            this.buttonSelectItemInReplaceWith = new System.Windows.Forms.Button();
            this.textBoxDataItemReplaceWith = new System.Windows.Forms.TextBox();
            this.comboBoxParamListReplaceWith = new System.Windows.Forms.ComboBox();
            this.labelReplaceWith = new System.Windows.Forms.Label();
            this.tabPageRemove = new System.Windows.Forms.TabPage();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.dataGridViewResultTable = new System.Windows.Forms.DataGridView();
            this.ColumnSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnItemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLocation = new System.Windows.Forms.DataGridViewLinkColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelCountLbl = new System.Windows.Forms.Label();
            this.labelCount = new System.Windows.Forms.Label();
            this.panelMain = new System.Windows.Forms.Panel();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonReplace = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonFind = new System.Windows.Forms.Button();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewLinkColumn1 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.panel1.SuspendLayout();
            this.tabControlFind.SuspendLayout();
            this.tabPageFind.SuspendLayout();
            this.tabPageReplace.SuspendLayout();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewResultTable)).BeginInit();
            this.panel2.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabControlFind);
            this.panel1.Controls.Add(this.panelBottom);
            this.panel1.Controls.Add(this.panelMain);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tabControlFind
            // 
            resources.ApplyResources(this.tabControlFind, "tabControlFind");
            this.tabControlFind.Controls.Add(this.tabPageFind);
            this.tabControlFind.Controls.Add(this.tabPageReplace);
            this.tabControlFind.Controls.Add(this.tabPageRemove);
            this.tabControlFind.Name = "tabControlFind";
            this.tabControlFind.SelectedIndex = 0;
            this.tabControlFind.SelectedIndexChanged += new System.EventHandler(this.tabControlFind_SelectedIndexChanged);
            // 
            // tabPageFind
            // 
            this.tabPageFind.Controls.Add(this.buttonSelectItem);
            this.tabPageFind.Controls.Add(this.textBoxDataItem);
            this.tabPageFind.Controls.Add(this.comboBoxParamList);
            this.tabPageFind.Controls.Add(this.comboBoxWhat);
            this.tabPageFind.Controls.Add(this.labelWhat);
            resources.ApplyResources(this.tabPageFind, "tabPageFind");
            this.tabPageFind.Name = "tabPageFind";
            this.tabPageFind.UseVisualStyleBackColor = true;
            // 
            // buttonSelectItem
            // 
            resources.ApplyResources(this.buttonSelectItem, "buttonSelectItem");
            this.buttonSelectItem.Name = "buttonSelectItem";
            this.buttonSelectItem.UseVisualStyleBackColor = true;
            this.buttonSelectItem.Click += new System.EventHandler(this.buttonSelectItem_Click);
            // 
            // textBoxDataItem
            // 
            resources.ApplyResources(this.textBoxDataItem, "textBoxDataItem");
            this.textBoxDataItem.Name = "textBoxDataItem";
            this.textBoxDataItem.TextChanged += new System.EventHandler(this.textBoxDataItem_TextChanged);
            // 
            // comboBoxParamList
            // 
            resources.ApplyResources(this.comboBoxParamList, "comboBoxParamList");
            this.comboBoxParamList.FormattingEnabled = true;
            this.comboBoxParamList.Name = "comboBoxParamList";
            // 
            // comboBoxWhat
            // 
            resources.ApplyResources(this.comboBoxWhat, "comboBoxWhat");
            this.comboBoxWhat.FormattingEnabled = true;
            this.comboBoxWhat.Items.AddRange(new object[] {
            resources.GetString("comboBoxWhat.Items"),
            resources.GetString("comboBoxWhat.Items1")});
            this.comboBoxWhat.Name = "comboBoxWhat";
            this.comboBoxWhat.SelectedIndexChanged += new System.EventHandler(this.comboBoxWhat_SelectedIndexChanged);
            // 
            // labelWhat
            // 
            resources.ApplyResources(this.labelWhat, "labelWhat");
            this.labelWhat.Name = "labelWhat";
            // 
            // tabPageReplace
            // 
            this.tabPageReplace.Controls.Add(this.buttonSelectItemInReplaceWith);
            this.tabPageReplace.Controls.Add(this.textBoxDataItemReplaceWith);
            this.tabPageReplace.Controls.Add(this.comboBoxParamListReplaceWith);
            this.tabPageReplace.Controls.Add(this.labelReplaceWith);
            resources.ApplyResources(this.tabPageReplace, "tabPageReplace");
            this.tabPageReplace.Name = "tabPageReplace";
            this.tabPageReplace.UseVisualStyleBackColor = true;
            // 
            // buttonSelectItemInReplaceWith
            // 
            resources.ApplyResources(this.buttonSelectItemInReplaceWith, "buttonSelectItemInReplaceWith");
            this.buttonSelectItemInReplaceWith.Name = "buttonSelectItemInReplaceWith";
            this.buttonSelectItemInReplaceWith.UseVisualStyleBackColor = true;
            this.buttonSelectItemInReplaceWith.Click += new System.EventHandler(this.buttonSelectItem_Click);
            // 
            // textBoxDataItemReplaceWith
            // 
            resources.ApplyResources(this.textBoxDataItemReplaceWith, "textBoxDataItemReplaceWith");
            this.textBoxDataItemReplaceWith.Name = "textBoxDataItemReplaceWith";
            this.textBoxDataItemReplaceWith.TextChanged += new System.EventHandler(this.textBoxDataItemReplaceWith_TextChanged);
            // 
            // comboBoxParamListReplaceWith
            // 
            resources.ApplyResources(this.comboBoxParamListReplaceWith, "comboBoxParamListReplaceWith");
            this.comboBoxParamListReplaceWith.FormattingEnabled = true;
            this.comboBoxParamListReplaceWith.Name = "comboBoxParamListReplaceWith";
            // 
            // labelReplaceWith
            // 
            resources.ApplyResources(this.labelReplaceWith, "labelReplaceWith");
            this.labelReplaceWith.Name = "labelReplaceWith";
            // 
            // tabPageRemove
            // 
            resources.ApplyResources(this.tabPageRemove, "tabPageRemove");
            this.tabPageRemove.Name = "tabPageRemove";
            this.tabPageRemove.UseVisualStyleBackColor = true;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.dataGridViewResultTable);
            this.panelBottom.Controls.Add(this.panel2);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // dataGridViewResultTable
            // 
            this.dataGridViewResultTable.AllowUserToAddRows = false;
            this.dataGridViewResultTable.AllowUserToDeleteRows = false;
            this.dataGridViewResultTable.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewResultTable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewResultTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewResultTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnSelect,
            this.ColumnItemId,
            this.ColumnType,
            this.ColumnLocation});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewResultTable.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.dataGridViewResultTable, "dataGridViewResultTable");
            this.dataGridViewResultTable.GridColor = System.Drawing.SystemColors.Control;
            this.dataGridViewResultTable.Name = "dataGridViewResultTable";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewResultTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewResultTable.RowHeadersVisible = false;
            this.dataGridViewResultTable.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridViewResultTable.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewResultTable_CellContentClick);
            this.dataGridViewResultTable.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewResultTable_CellContentDoubleClick);
            this.dataGridViewResultTable.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewResultTable_CellDoubleClick);
            // 
            // ColumnSelect
            // 
            this.ColumnSelect.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.NullValue = "False";
            this.ColumnSelect.DefaultCellStyle = dataGridViewCellStyle2;
            this.ColumnSelect.Frozen = true;
            resources.ApplyResources(this.ColumnSelect, "ColumnSelect");
            this.ColumnSelect.Name = "ColumnSelect";
            this.ColumnSelect.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ColumnItemId
            // 
            resources.ApplyResources(this.ColumnItemId, "ColumnItemId");
            this.ColumnItemId.Name = "ColumnItemId";
            this.ColumnItemId.ReadOnly = true;
            this.ColumnItemId.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ColumnType
            // 
            this.ColumnType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnType, "ColumnType");
            this.ColumnType.Name = "ColumnType";
            this.ColumnType.ReadOnly = true;
            // 
            // ColumnLocation
            // 
            this.ColumnLocation.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnLocation, "ColumnLocation");
            this.ColumnLocation.Name = "ColumnLocation";
            this.ColumnLocation.ReadOnly = true;
            this.ColumnLocation.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnLocation.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.labelCountLbl);
            this.panel2.Controls.Add(this.labelCount);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // labelCountLbl
            // 
            resources.ApplyResources(this.labelCountLbl, "labelCountLbl");
            this.labelCountLbl.ForeColor = System.Drawing.SystemColors.Desktop;
            this.labelCountLbl.Name = "labelCountLbl";
            // 
            // labelCount
            // 
            resources.ApplyResources(this.labelCount, "labelCount");
            this.labelCount.ForeColor = System.Drawing.SystemColors.Desktop;
            this.labelCount.Name = "labelCount";
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.buttonRemove);
            this.panelMain.Controls.Add(this.buttonReplace);
            this.panelMain.Controls.Add(this.buttonClose);
            this.panelMain.Controls.Add(this.buttonFind);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // buttonRemove
            // 
            resources.ApplyResources(this.buttonRemove, "buttonRemove");
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonReplace
            // 
            resources.ApplyResources(this.buttonReplace, "buttonReplace");
            this.buttonReplace.Name = "buttonReplace";
            this.buttonReplace.UseVisualStyleBackColor = true;
            this.buttonReplace.Click += new System.EventHandler(this.buttonReplace_Click);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonFind
            // 
            resources.ApplyResources(this.buttonFind, "buttonFind");
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.UseVisualStyleBackColor = true;
            this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewCheckBoxColumn1.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewCheckBoxColumn1.Frozen = true;
            resources.ApplyResources(this.dataGridViewCheckBoxColumn1, "dataGridViewCheckBoxColumn1");
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewTextBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewLinkColumn1
            // 
            this.dataGridViewLinkColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewLinkColumn1, "dataGridViewLinkColumn1");
            this.dataGridViewLinkColumn1.Name = "dataGridViewLinkColumn1";
            this.dataGridViewLinkColumn1.ReadOnly = true;
            this.dataGridViewLinkColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewLinkColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // FindDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FindDialog_FormClosing);
            this.panel1.ResumeLayout(false);
            this.tabControlFind.ResumeLayout(false);
            this.tabPageFind.ResumeLayout(false);
            this.tabPageFind.PerformLayout();
            this.tabPageReplace.ResumeLayout(false);
            this.tabPageReplace.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewResultTable)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Lets a caller go on after a replace or remove in error fixing mode without searching
        /// again. The items just handled are dropped from the shared list, the rest are renumbered
        /// and shown, and the dialog is resized as in Find. Example: if results 2 and 4 of 5 were
        /// handled, the three left become 1, 2 and 3. removingResultItems is not cleared here.
        /// </summary>
        public void FindInErrorFixingMode()
        {
            //We need to remove all the items that have been processed in this round of search
            //and search for them again with an updated search criteria, this is due to that
            //if we have searched for a used parameter and removed that occurence, it should not be
            //included in the next search
            foreach (ResultItem resultItem in this.removingResultItems)
            {
                ReportController.SearchResultItems.Remove(resultItem);
            }

            // The grid handlers' index arithmetic needs Occurence to equal the 1-based list
            // position, so the items are renumbered from 1 after the removals.
            occurence = 1;
            // Setting the next occurence
            foreach (ResultItem resultItem in ReportController.SearchResultItems)
            {
                resultItem.Occurence = occurence++;
            }

            FillResultTable();

            if (this.dataGridViewResultTable.RowCount == 0)
            {
                this.Height = normalHeight + 20;
            }
            else
            {
                this.Height = normalHeight + (this.dataGridViewResultTable.RowCount * 22) + 60;
            }
        }
    }
}
