/*
 * Handles keyboard, mouse-wheel and double-click input for the grid, and sends typed characters
 * into cell editors. Editor value changes flow back through OnEditorValueChanged into cells, group
 * nodes, summaries or the top empty new row. Filter drop-down lists get click, Enter and tooltip
 * handlers, and designer components are created under unique names. One-shot timers defer three
 * jobs: adding editor controls, searching a list by typed prefix, and pushing the edit row to the
 * data source position. The shared edit position rowOnEdit/colOnEdit is a pair of visible indices
 * that most handlers read, and that MoveTo_SetHScroll may wrap across rows while it moves the
 * horizontal scroll bar.
 */
using System;
using System.IO;
using System.Security;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Windows.Forms.Interfaces;
using Weltador.Elredor.Data;
using Weltador.Elredor;
using WeltadorElredor = Weltador.Elredor;


namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    public partial class ElredorDataGrid : ElredorLocalizedUserControl, 
                               ISupportInitialize, IElredorDataSourceAccessor, IElredorThemeable, IElredorWhatsThisContainerControl,
                               ICustomTypeDescriptor, IElredorUISecurity, IElredorListCommand, IElredorFrameworkControlContainer
    {
        /// <summary>
        /// Copies the control's client rectangle into the grid component and clears its cached real
        /// rectangle so the client height is recalculated. Column anchors are reset only when
        /// auto-fill is on, the control has a non-zero width and height, and the rows' endUpdate
        /// flag is set.
        /// </summary>
        void ResetBounds(ElredorDataGridComponent grid)
        {
            grid._ClientRectangle = base.ClientRectangle;
            grid.bounds.realRect = Rectangle.Empty;
            grid.SetClientHeight();

            if (grid.properties.autoFillColumns && base.Width > 0 && base.Height > 0 && grid.rows.endUpdate)
                grid.properties.defaultColumns.ResetAnchors();
        }

        #region Protected methods
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            // The grid component handles the double click first; the grid's own double-click
            // subscribers are notified afterwards.
            currentGrid.OnGridDoubleClick(this, e);

            this.RaiseGridDoubleClick();
        }

        /// <summary>
        /// Opens the text edit dialog for the current edit cell. It resolves the cell only when
        /// both rowOnEdit and colOnEdit are non-negative and a row exists at that visible index;
        /// otherwise it does nothing.
        /// </summary>
        internal void OnDoubleClickUsingEditor()
        {
            ElredorDataGridCell cellOnEdit = null;

            if (rowOnEdit > -1)
            {
                ElredorDataGridRow row = currentGrid.rows.GetRowAtVisibleIndex(rowOnEdit);
                if (row != null)
                {
                    if (colOnEdit > -1)
                        cellOnEdit = row[(long)colOnEdit];
                }
            }

            if (cellOnEdit != null)
            {
                this.RaiseGridDoubleClick();
                this.ShowTextEditDialog(cellOnEdit);
            }
        }

        /// <summary>
        /// Builds the event arguments from the current mouse buttons and Control.MousePosition,
        /// which is in screen coordinates, with click count and delta of zero. Row and column carry
        /// the current edit position, which may be -1.
        /// </summary>
        private void RaiseGridDoubleClick()
        {
            if (this.doubleClickHandlers != null)
            {
                ElredorMouseEventArgs e = new ElredorMouseEventArgs(Control.MouseButtons, 0, MousePosition.X, MousePosition.Y, 0);
                e.column = colOnEdit;
                e.row = rowOnEdit;

                this.doubleClickHandlers(this, e);
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            VScrollEx vscroll = currentGrid.vScroll;
            HScrollEx hscroll = currentGrid.hScroll;

            // A negative delta advances the view. With onHScroll set, the horizontal bar moves one
            // step; otherwise the vertical bar moves three steps, clamped to BottomValue. For
            // example, Value 8 with BottomValue 10 gives 8 + 3 = 11 > 10, so Value becomes 10.
            if (e.Delta < 0)
            {
                if (onHScroll)
                {
                    if (hscroll.Visible && (hscroll.Value + 1) <= hscroll.BottomValue)
                        hscroll.Value += 1;
                }
                else if (vscroll.Visible)
                {
                    if ((vscroll.Value + 3) <= vscroll.BottomValue) vscroll.Value += 3;
                    else vscroll.Value = vscroll.BottomValue;
                }
            }
            else
            {
                if (onHScroll)
                {
                    if (hscroll.Visible && (hscroll.Value - 1) > 0)
                        hscroll.Value -= 1;
                }
                else if (vscroll.Visible && vscroll.Value > 0)
                {
                    // Scrolling back also moves three steps but stops at zero: Value 2 gives 2 - 3
                    // = -1, which is not above 0, so Value is set to 0.
                    if ((vscroll.Value - 3) > 0) vscroll.Value -= 3;
                    else vscroll.Value = 0;
                }
            }
        }

        protected override bool ProcessDialogChar(char charCode)
        {
            // In list-view grids, every character is appended to pressedChars and the timer is
            // restarted. The prefix search in timerListKeyPress_Tick therefore runs once, after
            // typing pauses.
            if (currentGrid.properties.gridType == ElredorDataGridType.ListView)
            {
                pressedChars += charCode;
                timerListKeyPress.Stop();
                timerListKeyPress.Start();
            }

            bool keyAcceptable = false;
            string charCodeText = charCode.ToString();

            // Ctrl combinations, and characters typed while there is no current cell, get only the
            // default dialog-character handling.
            if (Control.ModifierKeys == Keys.Control || colOnEdit < 0 || rowOnEdit < 0)
                return base.ProcessDialogChar(charCode);
            // An editor for the current cell is obtained lazily on the first typed character.
            if (currentGrid.editor == null)
                currentGrid.editor = this.GetEditor(false, colOnEdit, rowOnEdit, true, false);

            ElredorDataGridRow row = currentGrid.rows.GetRowAtVisibleIndex(rowOnEdit);
            if (row != null)
            {
                ElredorDataGridCell cell = row.cells[(long)colOnEdit];
                if (cell.IsEditable())
                {
                    if (currentGrid.editor != null)
                    {
                        // A show-only editor is switched to a real editor for the current cell
                        // rather than receiving the character.
                        if (currentGrid.editor.showOnly)
                            this.SetEditor(false, false, colOnEdit, rowOnEdit, true);
                        else
                        {
                            // When the editor already has focus, it receives the character through
                            // default processing, so nothing is written here. The same happens
                            // when its character mode carries the None flag.
                            if (currentGrid.editor.Focused || ((int)currentGrid.editor.characterMode & (int)ElredorDataGridEditCharacterModes.None) == (int)ElredorDataGridEditCharacterModes.None)
                                return base.ProcessDialogChar(charCode);
                            else if (((int)currentGrid.editor.characterMode & (int)ElredorDataGridEditCharacterModes.NextValue) == (int)ElredorDataGridEditCharacterModes.NextValue && charCodeText == " ")
                            {
                                // In NextValue mode a space steps the cell to its next value and
                                // repaints. The space is still tested against the modes below.
                                currentGrid.editor.SetCellNextValue(cell, true, -1, -1, -1, -1);
                                this.Invalidate();
                            }
                            // Each mode test overwrites keyAcceptable, so the last matching flag
                            // decides. With CharOnly and Any both set, '5' fails the letter test
                            // but passes the Any test and is accepted.
                            if (((int)currentGrid.editor.characterMode & (int)ElredorDataGridEditCharacterModes.CharOnly) == (int)ElredorDataGridEditCharacterModes.CharOnly)
                                keyAcceptable = Char.IsLetter(charCode);
                            if (((int)currentGrid.editor.characterMode & (int)ElredorDataGridEditCharacterModes.Integer) == (int)ElredorDataGridEditCharacterModes.Integer)
                            {
                                keyAcceptable = Char.IsNumber(charCode);
                                // For an editor with a non-zero offset, an accepted digit is
                                // written straight into the cell instead of waiting for the
                                // editor.
                                if (keyAcceptable && currentGrid.editor.properties.offset != 0)
                                {
                                    cell.Value = charCodeText;
                                    this.Invalidate();
                                }
                            }
                            if (((int)currentGrid.editor.characterMode & (int)ElredorDataGridEditCharacterModes.Any) == (int)ElredorDataGridEditCharacterModes.Any)
                                keyAcceptable = Char.IsLetterOrDigit(charCode) || Char.IsNumber(charCode) || Char.IsSymbol(charCode);

                            if (keyAcceptable)
                            {
                                int rowCount;
                                if (!this.singleClickEdit && colOnEdit > -1)
                                {
                                    // In merged-cell group grids, a grouped column spans several
                                    // rows. The loop walks rowOnEdit down to the row holding the
                                    // group's bottom mark, so the editor opens on the last row of
                                    // the merged block. This also changes the shared edit
                                    // position.
                                    if (currentGrid.properties.gridType == ElredorDataGridType.MergeCellGroupType && colOnEdit < currentGrid.properties.groupedColumns.Count)
                                    {
                                        rowCount = currentGrid.rows.visibleRows.Count;
                                        while (!cell._GroupBottomMark && rowOnEdit + 1 < rowCount)
                                        {
                                            row = currentGrid.rows.GetRowAtVisibleIndex(++rowOnEdit);
                                            cell = row.cells[(long)colOnEdit];
                                        }
                                    }
                                    this.SetEditor(rowOnEdit == -1 ? true : false, true, colOnEdit, rowOnEdit, true);
                                }

                                if (currentGrid.editor != null && currentGrid.editor.control != null)
                                {
                                    // Only editor controls implementing IElredorDataGridEditorText
                                    // get the character assigned as their Value.
                                    bool setText = currentGrid.editor.control is IElredorDataGridEditorText;
                                    if (!this.singleClickEdit)
                                    {
                                        if (setText)
                                        {
                                            ElredorDataGridGroupingColumns gridGroupingColumns = currentGrid.properties.groupedColumns;
                                            // In merged or tree-style group grids, an editor on a
                                            // grouped column keeps the character only in __Value
                                            // and does not set its text.
                                            if (currentGrid.properties.gridType == ElredorDataGridType.MergeCellGroupType || currentGrid.properties.gridType == ElredorDataGridType.TreeStyleGroupType)
                                            {
                                                int index = currentGrid.editor.column;
                                                for (int i = 0; i < gridGroupingColumns.Count; i++)
                                                {
                                                    if (gridGroupingColumns[i].index == index)
                                                    {
                                                        setText = false;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // The editor is focused before the character is stored.
                                    // isChangeStarted marks the edit as begun, and the cursor is
                                    // placed after the current text so further typing appends.
                                    currentGrid.editor.Focus();
                                    currentGrid.editor.__Value = charCodeText;
                                    currentGrid.editor.isChangeStarted = true;
                                    if (setText)
                                        currentGrid.editor.Value = charCodeText;
                                    currentGrid.editor.CursorPosition = currentGrid.editor._Text.Length;

                                    this.setEditorFocus = false;
                                }
                            }
                        }
                    }
                }
            }

            return base.ProcessDialogChar(charCode);
        }

        [System.Security.SecuritySafeCritical]
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            KeyEventArgs e = new KeyEventArgs(keyData);

            // Ctrl+S is passed to base processing inside a try block, and any exception is shown
            // to the user through ElredorSystemException instead of propagating.
            if (e.KeyData == (Keys.S | Keys.Control))
            {
                try
                {
                    base.ProcessCmdKey(ref msg, keyData);
                }
                catch (Exception ex1)
                {
                    ElredorSystemException ex = new ElredorSystemException("Explorer: An Unhandled Exception has occurred", ex1);
                    ex.Show();
                }
            }
            else if (e.KeyData == (Keys.N|Keys.Control))
            {
                // When useControlN is set, Ctrl+N skips base processing, so it reaches only
                // ProcessGridKey.
                if (!this.useControlN)
                    base.ProcessCmdKey(ref msg, keyData);
            }
            else
                base.ProcessCmdKey(ref msg, keyData);
            // The base result is always discarded; the grid's own key handling decides whether the
            // key counts as processed.
            return ProcessGridKey(this, e);
        }

        [System.Security.SecuritySafeCritical]
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // The key data combines the virtual key from WParam with the modifier keys held at
            // this moment.
            KeyEventArgs keyArgs = new KeyEventArgs((Keys)((int)m.WParam | (int)Control.ModifierKeys));

            // hasEditor is captured before the switch, so the return value reflects the editor
            // state from before this key message was handled.
            bool hasEditor = currentGrid.editor != null && currentGrid.editor.control != null && currentGrid.editor.Focused;

            ElredorDataGridCell currentCell;
            switch (m.Msg)
            {
                case (int)WindowsMessageEvents.WM_KEYDOWN:
                    break;
                case (int)WindowsMessageEvents.WM_KEYUP:
                    // On key up, the editor's current value is pushed into the cell through
                    // OnEditorValueChanged, so the cell follows the user's typing. This is skipped
                    // for editors that implement text handling themselves.
                    if (currentGrid.editor != null && currentGrid.editor.control != null)
                    {
                        currentCell = currentGrid.rows.GetRowAtVisibleIndex(currentGrid.editor.row)[(long)currentGrid.editor.column];
                        if (currentCell.IsEditable() && currentGrid.editor.Visible && !currentGrid.editor.isEditorTextImplemented)
                            this.OnEditorValueChanged(currentGrid.editor.control, currentGrid.editor._Value);

                        // Ctrl+Z in a visible, focused editor clears the dirty flag of the bound
                        // attribute on the row source.
                        if (keyArgs.KeyData == (Keys.Z | Keys.Control) && currentGrid.editor.Visible && currentGrid.editor.Focused)
                        {
                            if (currentCell.row.rowSource != null)
                                currentCell.row.rowSource[currentCell.column.attributeName].ClearDirty();
                        }
                    }
                    break;
            }

            // If a scroll bar has taken focus, focus goes back to the grid so later keys reach its
            // handlers.
            if (currentGrid.vScroll.Focused || currentGrid.hScroll.Focused)
                this.Focus();

            // With no focused editor, and a default grid type other than ListView, the message is
            // reported as handled and is not previewed further.
            return (!hasEditor && currentGrid.properties.gridTypeDefault != ElredorDataGridType.ListView) ? true : base.ProcessKeyPreview(ref m);
        }
        #endregion

        #region Internal methods
        /// <summary>
        /// Selection works on whole rows in list-view grids, or when selectRowsOnly is set.
        /// </summary>
        internal bool IsRowsSelection()
        {
            return currentGrid.properties.gridType == ElredorDataGridType.ListView || this.selectRowsOnly;
        }

        /// <summary>
        /// Appends an ellipsis, so "Custom" becomes "Custom...".
        /// </summary>
        private string SetFilterCustomText(string filterCustom)
        {
            filterCustom += "...";
            return filterCustom;
        }

        /// <summary>
        /// Wraps the text in parentheses, so "All" becomes "(All)".
        /// </summary>
        private string SetFilterAllText(string filterText)
        {
            return "(" + filterText + ")";
        }

        /// <summary>
        /// The sender must be an ElredorMenuItemEx, or the cast throws. The member path is the
        /// grid's attribute path plus the menu's attribute name, so "Orders" and "Lines" give
        /// "Orders.Lines". Focus returns to the grid whether or not a view is shown.
        /// </summary>
        internal void menuDetail_ClickEx(object sender, EventArgs e)
        {
            ElredorMenuItemEx menu = (ElredorMenuItemEx)sender;
            if (menu.tag != null)
            {
                memberPath = currentGrid.properties.AttributePath + "." + menu.attributeName;
                this.ShowDetailView(menu.tag as ElredorBindingListBase);
            }
            this.Focus();
        }

        internal void OnEditorValueChanged(Control control, object oVal)
        {
            // newRowDirty is cleared on every call and is set again only when the top empty new
            // row receives text.
            newRowDirty = false;

            ElredorDataGridComponentProperties properties = currentGrid.properties;
            // Changes are ignored while the mouse is down and for show-only editors. In tree grids
            // they are also ignored when the editor row is not below expandedNodes.Count.
            if (this.isMouseDown || (properties.gridType == ElredorDataGridType.TreeType && currentGrid.expandedNodes.Count <= currentGrid.editor.row) || currentGrid.editor.showOnly)
                return;

            string sVal = "";
            if (oVal != null)
                sVal = oVal.ToString();
            // A negative editor row means the top empty new row. Only row -1 in non-tree grids is
            // written: the value is validated by that row's cell, line breaks are removed, and the
            // result is stored as formatted text. Every negative row returns here.
            if (properties.showTopEmptyNewRow && currentGrid.editor.row < 0)
            {
                if (currentGrid.editor.row == -1 && properties.gridType != ElredorDataGridType.TreeType && this.topEmptyNewRow != null)
                {
                    newRowDirty = true;
                    sVal = this.topEmptyNewRow.cells[(long)currentGrid.editor.column].Validate(sVal).ToString();
                    sVal = sVal.Replace("\r\n", "");
                    this.topEmptyNewRow.cells[(long)currentGrid.editor.column].FormattedText = sVal;
                    if (currentGrid.editor.properties.offset != 0) //DropDown: editor touch boundary case.
                        base.Refresh();
                }
                return;
            }

            ElredorDataGridRow row = currentGrid.rows.GetRowAtVisibleIndex(currentGrid.editor.row);
            ElredorDataGridCell cell = null;

            bool alterStates = false;
            bool needRefresh = false;
            bool isTreeStyleGroup = properties.gridType == ElredorDataGridType.TreeStyleGroupType;

            onEditorChange = true;
            if (row != null)
            {
                // The node path before the edit is kept, so edited groups can be reset between the
                // old and new positions after regrouping.
                string oldPath = ""; 
                if (isTreeStyleGroup && row.node != null)
                    oldPath = row.node.Path;

                // In merged-cell group grids, a grouped column's value is validated into the
                // editor and spread over the merged block through MergedCells.
                if (properties.gridType == ElredorDataGridType.MergeCellGroupType && currentGrid.editor.column < properties.groupedColumns.Count)
                {
                    cell = row.cells[(long)currentGrid.editor.column];

                    currentGrid.editor._Value = cell.Validate(oVal);

                    currentGrid.rows.mergeCellGroup.MergedCells(currentGrid.editor.column, row, sVal);
                }
                else
                {
                    if (currentGrid.editor.column > -1)
                    {
                        cell = row.cells[(long)currentGrid.editor.column];

                        // A cell is written only when the new value differs and the cell is
                        // editable. The previous text is saved first, because the summary update
                        // needs both the old and the new value.
                        if (cell.IsDirty(oVal))
                        {
                            if (cell.IsEditable())
                            {
                                string preValue = cell.Text;

                                cell.Value = oVal;

                                // In tree-style group grids, editing a summary column on a row
                                // with a parent node updates the parent's summary. alterStates
                                // then forces a repaint.
                                if (isTreeStyleGroup && row.node.parent != null)
                                {
                                    if (properties.summaryColumns.Contains(cell.column))
                                    {
                                        currentGrid.rows.treeStyleGroup.UpdateNodeSummery(row, cell.column, row.node.parent, preValue, sVal, true);
                                        alterStates = true;
                                    }
                                }
                            }
                        }
                    }
                    else 
                    {
                        // Column -1 edits the row's node text rather than a cell.
                        if (row.node.text != sVal)
                        {
                            if (row.IsEditable())
                            {
                                currentGrid.editor._Value = oVal;
                                row.node.text = sVal;
                            }
                        }
                    }

                    // The condition reads as (merged grid and grouped column) or (tree-style grid
                    // and grouped column). Changing a grouping value can move the row, so groups
                    // are rebuilt and the rows are sorted again.
                    if (properties.gridType == ElredorDataGridType.MergeCellGroupType && currentGrid.editor.column < properties.groupedColumns.Count ||
                        isTreeStyleGroup && properties.groupedColumns.Contains(properties.defaultColumns[currentGrid.editor.column]))
                    {
                        currentGrid.rows.RefreshGroups(true); 

                        alterStates = isTreeStyleGroup ? true : false;

                        currentGrid.TrySort();

                        if (alterStates)
                            currentGrid.rows.treeStyleGroup.ExpandGroupNode(row);

                        if (isTreeStyleGroup && row.node != null)
                            currentGrid.rows.treeStyleGroup.ResetEditedGroupsClosely(oldPath, row.node.Path);
                        
                        // The cached row and column bitmaps are cleared and flagged for redraw,
                        // because the group layout has changed.
                        currentGrid.gDisplayingRowsBmp.Clear(Color.Black);
                        currentGrid.gDisplayingColsBmp.Clear(Color.Black);
                        currentGrid.redrawBitmaps = true;
                        needRefresh = true;

                        // The row's visible position may have changed, so editors are hidden
                        // without clearing their position. The current row and the selection
                        // rectangle are reset.
                        if (currentGrid.editor.Visible)
                        {
                            HideEditors(false);

                            currentGrid.currentRow = -1;
                            selection.enableRect = false;
                        }
                    }
                }
            }
            // onEditorChange stays true for the whole propagation above and is cleared before
            // repainting.
            this.onEditorChange = false;

            // Regrouping needs a full Refresh. Otherwise the grid is only invalidated for offset
            // editors, summary changes, or object-typed cells or columns.
            if (needRefresh)
                Refresh();
            else if (currentGrid.editor.properties.offset != 0 || alterStates || 
                     (cell != null && cell.DataType == TypeCode.Object) || currentGrid.DisplayingColumns[currentGrid.editor.column].DataType == TypeCode.Object)
                base.Invalidate(false);
        }

        void filterDropDown_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ListView filterDropDown = sender as ListView;
            if (filterDropDown != null)
            {
                ListViewItem currentItem = filterDropDown.GetItemAt(e.X, e.Y);
                if (currentItem != null)
                {
                    Rectangle itemRect = currentItem.Bounds;
                    FilterItem filterItem = currentItem.Tag as FilterItem;

                    string toolTip = null;
                    using (Graphics g = filterDropDown.CreateGraphics())
                    {
                        // A tooltip appears only when the item's measured text is wider than its
                        // bounds. It prefers the translatable text, is placed 3 pixels right of
                        // the cursor and 2 pixels above the item, and any tooltips are removed
                        // when the text fits.
                        Size size = g.MeasureString(filterItem.text, currentItem.Font).ToSize();
                        if (size.Width > itemRect.Width)
                        {
                            if (!ElredorString.IsEmpty(filterItem.translatableText))
                                toolTip = filterItem.translatableText;
                            else
                                toolTip = filterItem.text;
                        }
                    }
                    if (toolTip != null)
                        ToolTipStandard.SetToolTip(filterDropDown, toolTip, new Point(e.X + 3, itemRect.Y - 2));
                    else
                        ToolTipStandard.RemoveAll();
                }
            }
        }

        void filterDropDown_Click(object sender, System.EventArgs e)
        {
            this.FindForm().Activate();
            ListView filterDropDown = sender as ListView;
            if (filterDropDown.SelectedItems.Count > 0)
            {
                FilterItem newItem = filterDropDown.SelectedItems[0].Tag as FilterItem;
                if (!ElredorString.IsEmpty(newItem.text))
                {
                    // The list's Tag holds the key under which the filter is stored in
                    // selectedFilters.
                    string listTag = filterDropDown.Tag.ToString();
                    Filter oldFilter = currentGrid.properties.selectedFilters[listTag];
                    if (oldFilter == null)
                    {
                        // A new custom-filter entry is created but not added to selectedFilters.
                        // Any other new entry is added, and an existing filter is reinitialised
                        // with the chosen text.
                        if (newItem.text == ElredorDataGrid.filterCustom)
                            oldFilter = new Filter(listTag, newItem.text, profile.stringSeparator);
                        else
                            oldFilter = currentGrid.properties.selectedFilters.Add(new Filter(listTag, newItem.text, profile.stringSeparator));
                    }
                    else
                        oldFilter.Init(listTag, newItem.text);
                    FilterSelected(false, oldFilter);
                }
            }
        }

        void filterDropDown_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter behaves like a click, except that a new filter is always added to
            // selectedFilters, whatever its text.
            if (e.KeyCode == Keys.Enter)
            {
                ListView filterDropDown = sender as ListView;
                if (filterDropDown.SelectedItems.Count > 0)
                {
                    this.FindForm().Activate();
                    FilterItem filterItem = filterDropDown.SelectedItems[0].Tag as FilterItem;
                    if (!ElredorString.IsEmpty(filterItem.text))
                    {
                        string listTag = filterDropDown.Tag.ToString();
                        Filter selectedFilter = currentGrid.properties.selectedFilters[listTag];
                        if (selectedFilter == null)
                            selectedFilter = currentGrid.properties.selectedFilters.Add(new Filter(listTag, filterItem.text, profile.stringSeparator));
                        else
                            selectedFilter.Init(listTag, filterItem.text);
                        FilterSelected(false, selectedFilter);
                    }
                }                                
            }
        }

        internal void timerManagerPosChange_Tick(object sender, EventArgs e)
        {
            // The timer is one-shot; it disables itself before doing any work.
            timerManagerPosChange.Enabled = false;

            if (rowOnEdit > -1)
            {
                ElredorDataGridRow row = currentGrid.rows.GetRowAtVisibleIndex(rowOnEdit);
                int index = -1;
                // The data-bound index comes from the edit row when there is a data source.
                // Otherwise, in tree-style group grids with a selection, it comes from the first
                // selected row.
                if (row != null && currentGrid.dataSource != null)
                    index = row.DataBoundIndex;
                else if (currentGrid.properties.gridType == ElredorDataGridType.TreeStyleGroupType && selection.rows.Count > 0)
                    index = selection.rows[0].DataBoundIndex;

                if (index > -1)
                {
                    // fromInternal is true only while Position is assigned, which marks the
                    // position change as coming from the grid itself.
                    fromInternal = true;
                    currentGrid.dataSource.Position = index;
                    fromInternal = false;
                }
            }
        }

        private void timerListKeyPress_Tick(object sender, EventArgs e)
        {
            timerListKeyPress.Enabled = false;

            // The search is a case-insensitive prefix match on the first cell's displaying text.
            // Typing "ab" quickly selects the first row starting with "Ab", and the buffer is
            // emptied for the next burst of keys.
            string foundkey = pressedChars.ToLower();
            pressedChars = "";

            for (int i = 0, count = currentGrid.rows.Count; i < count; ++i)
            {
                if (currentGrid.rows[i].cells[0].DisplayingText.ToLower().StartsWith(foundkey))
                {
                    MoveTo(i, this.colOnEdit, true, true, true, false);
                    break;
                }
            }
        }
        #endregion

        #region Private methods

        private void massUpdateDropDown_OptionClick(ExtendMode extendMode)
        {
            this.extendMode = extendMode;

            int dropSourceRow = selection.dropSourceRow1;
            int dropSourceCol = selection.dropSourceCol1;
            // The bounds are inclusive, so rows 2 to 5 give 5 - 2 + 1 = 4 rows.
            int dropSourceRowCount = selection.dropSourceRow2 - selection.dropSourceRow1 + 1;
            int dropSourceColCount = selection.dropSourceCol2 - selection.dropSourceCol1 + 1;

            selection.enableRect = true;
            // In row selection mode, -1 is passed as both column and column count, so whole rows
            // are selected before the fill runs.
            if (selection.SelectionType == ElredorDataGridSelection.SelectionMode.Row)
            {
                dropSourceCol = -1;
                dropSourceColCount = -1;
            }

            selection.Select(dropSourceRow, dropSourceCol, dropSourceRowCount, dropSourceColCount);
            currentGrid.DragAndFill();
            _Refresh();
        }

        private ElredorDataGridHeaderLines SetLine(ElredorDataGridHeaderLines lines, ElredorDataGridHeaderLines val)
        {
            // None is replaced by the new flag instead of being combined with it; any other value
            // is OR-ed with it.
            if (lines == ElredorDataGridHeaderLines.None)
                lines = val;
            else
                lines = lines | val;

            return lines;
        }

        internal string IncreaseNameSuffix(string name)
        {
            // Trailing digits are collected from the end. "grid9" becomes "grid10", "grid" becomes
            // "grid1", and an empty name is returned unchanged.
            if (name.Length > 0)
            {
                string numberText = "";
                for (int i = 1; i <= name.Length; i++)
                {
                    if (!Char.IsNumber(name[name.Length - i]))
                        break;
                    else
                        numberText = name[name.Length - i] + numberText;
                }
                if (!ElredorString.IsEmpty(numberText))
                    name = name.Replace(numberText, (Int32.Parse(numberText) + 1).ToString());
                else
                    name += "1";
            }
            return name;
        }

        /// <summary>
        /// Looks up the name in the designer container. An existing component of exactly the same
        /// type is reused. A different type, or a name rejected by INameCreationService, retries
        /// with an incremented suffix, so "button1" held by a Label leads to "button2".
        /// </summary>
        internal IComponent CreateComponent(Type type, string name)
        {
            IComponent component = GridIDesignerHost.Container.Components[name];
            if (component != null)
            {
                if (component.GetType() == type)
                    return component;
                return CreateComponent(type, IncreaseNameSuffix(name));
            }
            else
            {
                INameCreationService nameService = GridIDesignerHost.GetService(typeof(INameCreationService)) as INameCreationService;
                if (nameService.IsValidName(name))
                    return GridIDesignerHost.CreateComponent(type, name);
                else
                    return CreateComponent(type, IncreaseNameSuffix(name));
            }
        }

        /// <summary>
        /// Resolves the current edit cell the same way OnDoubleClickUsingEditor does, but opens the
        /// dialog without raising the double-click event.
        /// </summary>
        internal void ShowTextEditDialog()
        {
            ElredorDataGridCell cellOnEdit = null;

            if (rowOnEdit > -1)
            {
                ElredorDataGridRow row = currentGrid.rows.GetRowAtVisibleIndex(rowOnEdit);
                if (row != null)
                {
                    if (colOnEdit > -1)
                        cellOnEdit = row[(long)colOnEdit];
                }
            }

            if (cellOnEdit != null)
                this.ShowTextEditDialog(cellOnEdit);
        }

        /// <summary>
        /// The multiline dialog opens only for string cells in columns that support an edit window,
        /// and only when the editor type is TextBox or MultilineTextBox. Other cells are ignored.
        /// </summary>
        internal void ShowTextEditDialog(ElredorDataGridCell cell)
        {
            ElredorDataGridEditor editor = cell.Editor;
            if (cell.column.SupportsEditWindow)
            {
                if (cell.DataType == TypeCode.String)
                {
                    if (editor.editorType == ElredorDataGridEditorType.TextBox ||
                        editor.editorType == ElredorDataGridEditorType.MultilineTextBox)
                    {
                        MultilineEditWindow editWnd = new MultilineEditWindow();
                        editWnd.ShowDialog(cell);
                    }
                }
            }
        }

        /// <summary>
        /// The loop always takes the first entry and ends only when hiding an editor removes it
        /// from visibleEditors. With clear set, each editor's row and column are reset to -1 so it
        /// is bound to no cell.
        /// </summary>
        internal void HideEditors(bool clear)
        {
            this.mandatoryCtrl.Visible = false;
            ElredorDataGridEditor editor = null;
            while (visibleEditors.Count > 0)
            {
                editor = (ElredorDataGridEditor)visibleEditors[0];
                if (clear) 
                {
                    editor.row = -1;
                    editor.column = -1;
                }
                editor.Visible = false;
            }
        }

        /// <summary>
        /// Each visible editor is repositioned by the grid that owns its column.
        /// </summary>
        internal void ResetEditors()
        {
            ElredorDataGridEditor editor = null;
            for (int i = 0; i < visibleEditors.Count; i++)
            {
                editor = (ElredorDataGridEditor)visibleEditors[i];
                editor._DataColumn.columns.properties.grid.ResetEditorPosition(editor, false, true);
            }
        }
        #endregion

        #region Internal behavior methods

        internal void AddEditorControl(Control ctrl)
        {
            if (ctrl != null)
            {
                // Controls not yet in Controls are queued, and the timer restart batches rapid
                // additions into one tick. Each control is sent to the back and placed above the
                // top edge, so it stays out of sight until positioned. Data-source accessor
                // controls are recorded once.
                if (!Controls.Contains(ctrl))
                {
                    timerControlAdd.Stop();
                    controlsTmp.Add(ctrl);
                    timerControlAdd.Start();

                    ctrl.SendToBack();
                    ctrl.Top = -ctrl.Height;

                    if (ctrl is IElredorDataSourceAccessor)
                    {
                        if (!dataSourceAccessorControls.Contains(ctrl))
                            dataSourceAccessorControls.Add(ctrl);
                    }
                }
            }
        }

        private void timerControlAdd_Tick(object sender, EventArgs e)
        {
            this.timerControlAdd.Enabled = false;

            // A control that fails to be added is skipped without an error, and the queue is
            // cleared afterwards.
            for (int i = 0; i < controlsTmp.Count; i++)
                try { Controls.Add((Control)controlsTmp[i]); }
                catch { }

            controlsTmp.Clear();
        }

        /// <summary>
        /// The selection change is handed to delayedEvents instead of being raised directly.
        /// </summary>
        void OnSelectionChanged(int rowIndex, int colindex, ElredorDataGridRow row, MouseButtons button)
        {
            ElredorSelectionChangeEventArgs changing = new ElredorSelectionChangeEventArgs(rowIndex, colindex, row, button);
            delayedEvents.OnSelectionChanged(changing);
            changing = null;
        }

        void OnSelectedRowIndexChanged(int rowIndex, int colindex, ElredorDataGridRow row, MouseButtons button)
        {
            ElredorSelectionChangeEventArgs changing = new ElredorSelectionChangeEventArgs(rowIndex, colindex, row, button);
            delayedEvents.OnSelectedRowIndexChanged(changing);
            changing = null;
        }

        /// <summary>
        /// Adjusts the horizontal scroll bar after colOnEdit has moved. moveByColumns chooses
        /// whether the scroll value counts columns or pixels. Out-of-range columns wrap to the
        /// other end, and when changeVScroll is set the edit row moves as well.
        /// </summary>
        private void MoveTo_SetHScroll(ref bool changeVScroll, int rowCount)
        {
            if (colOnEdit == 0)
            {
                if (currentGrid.hScroll.Visible)
                {
                    if (this.moveByColumns)
                        currentGrid.hScroll.Value = 0;
                    else
                        currentGrid.hScroll.Value = currentGrid.hScroll.Minimum;
                }
            }
            else if (colOnEdit == currentGrid.DisplayingColumns.Count - 1)
            {
                if (currentGrid.hScroll.Visible)
                {
                    if (this.moveByColumns)
                        currentGrid.hScroll.Value = currentGrid.properties.FindLeftColumnIndex(colOnEdit);
                    else
                        currentGrid.hScroll.MoveToBottom();
                }
            }
            else if (colOnEdit < 0)
            {
                // Moving left of the first column wraps to the last column of the previous row.
                // Stepping back from row 0 wraps rowOnEdit to rowCount.
                if (changeVScroll)
                {
                    rowOnEdit--;
                    if (rowOnEdit < 0)
                    {
                        rowOnEdit = rowCount;
                        if (currentGrid.vScroll.Visible)
                            currentGrid.hScroll.MoveToBottom();
                    }
                    else if (rowOnEdit < currentGrid.rowTopIndex)
                    {
                        if (currentGrid.vScroll.Visible)
                            currentGrid.vScroll.Value -= (currentGrid.rowTopIndex - rowOnEdit);
                    }
                }

                colOnEdit = currentGrid.DisplayingColumns.Count - 1;
                if (currentGrid.hScroll.Visible && currentGrid.hScroll.BottomValue > -1)
                    currentGrid.hScroll.MoveToBottom();
            }
            else if (colOnEdit > currentGrid.DisplayingColumns.Count - 1)
            {
                // Moving past the last column wraps to column 0 of the next row. The row does not
                // change while a top empty new row exists, and a row past rowCount wraps to 0.
                if (changeVScroll && this.topEmptyNewRow == null)
                {
                    rowOnEdit++;
                    if (rowOnEdit > rowCount)
                    {
                        rowOnEdit = 0;
                        if (currentGrid.vScroll.Visible)
                            currentGrid.vScroll.Value = currentGrid.vScroll.Minimum;
                    }
                }
                colOnEdit = 0;
                if (currentGrid.hScroll.Visible)
                    currentGrid.hScroll.Value = currentGrid.hScroll.Minimum;
            }
            else if (colOnEdit > currentGrid.columnRightIndex - 1 && currentGrid.columnRightIndex != currentGrid.DisplayingColumns.Count - 1)
            {
                if (currentGrid.hScroll.Visible)
                {
                    if (this.moveByColumns)
                        currentGrid.hScroll.Value = currentGrid.properties.FindLeftColumnIndex(colOnEdit);
                    else if (currentGrid.columnLeftIndex > -1)
                        currentGrid.hScroll.Value += currentGrid.DisplayingColumns[currentGrid.columnLeftIndex].width;
                }
            }
            else if (colOnEdit < currentGrid.columnLeftIndex)
            {
                if (currentGrid.hScroll.Visible)
                {
                    if (this.moveByColumns)
                        currentGrid.hScroll.Value = colOnEdit+1;
                    else
                    {
                        // In pixel mode the scroll value is the sum of the widths of the columns
                        // before colOnEdit. With widths 80 and 120, column 2 gives 200.
                        int value = 0;
                        for (int i = 0; i < colOnEdit; i++)
                            value += currentGrid.DisplayingColumns[i].width;

                        currentGrid.hScroll.Value = value;
                    }
                }
            }
            else if (colOnEdit == currentGrid.columnLeftIndex)
            {
                if (currentGrid.hScroll.Visible && !this.moveByColumns)
                {
                    int value = 0;
                    for (int i = 0; i < colOnEdit; i++)
                        value += currentGrid.DisplayingColumns[i].width;

                    currentGrid.hScroll.Value = value;
                }
            }
        }
        #endregion

    }
}
