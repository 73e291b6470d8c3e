/*
 * Pastes clipboard rows into the grid and turns keystrokes into cell moves, selection changes,
 * edit mode and incremental search. For a paste, the clipboard lines are first built into a
 * separate row collection by copyCellsToRow, handed to the BeforeRowPaste handler, and then
 * inserted as new rows and copied cell by cell. The key handlers share the current cell in
 * rowOnEdit and colOnEdit, keep currentGrid.currentRow in step with it, and use the selection's
 * SelectedGroup together with the anchors shiftRow and colStart. Most moves end in MoveTo, and
 * scrolling goes through the grid's vScroll and hScroll bars. Handlers that consume a key set the
 * ref flag returnVal or e.Handled.
 */
#region Imports

using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Data;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Windows.Forms.CommonControls;
using Weltador.Elredor.Windows.Forms.Interfaces;
using System;
using System.Collections;
using System.ComponentModel;
using System.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

#endregion

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    public partial class ElredorDataGrid : ElredorLocalizedUserControl, ISupportInitialize, IElredorDataSourceAccessor, IElredorThemeable, IElredorWhatsThisContainerControl, ICustomTypeDescriptor, IElredorUISecurity, IElredorListCommand, IElredorFrameworkControlContainer
    {
        #region Methods
        #region Private,Internal And Protected Methods

        #region PasteCellsToGrid

        /// <summary>
        /// Builds a row for each clipboard item, raises BeforeRowPaste with the target position,
        /// and then, if the grid allows adding rows, inserts one new grid row per clipboard row and
        /// copies its non-null values into it.
        /// </summary>
        private void PasteCellsWithBeforeHandler(ArrayList arr)
        {
            int topVisibleRow;
            // This holds the number of visible rows, not an index. With no selection, pasting
            // therefore starts just past the last visible row: with 12 visible rows, row2paste is
            // 12.
            topVisibleRow = this.currentGrid.rows.VisibleRowCount();
            // börja med en ny tom array som passas till BeforeRowPaste-eventet
            ElredorDataGridRowCollection newClipboardRow = new ElredorDataGridRowCollection(CurrentGrid);
            for (int i = 0; i < arr.Count; i++)
            {
                // Each temporary row is owned by the temporary collection, not by the grid, so
                // filling it does not change the grid's own rows.
                ElredorDataGridRow row = new ElredorDataGridRow(newClipboardRow, true);
                // An item can already be a list of cells. Any other item is split on tab
                // characters, so a line "a\tb\tc" becomes three cells.
                ArrayList Cells = arr[i] as ArrayList;
                if (Cells == null)
                {
                    Cells = Utilities.StringToArray(arr[i].ToString(), "\t");
                }
                // Copying always starts at column 0, so pasted values fill the first columns
                // whatever the current column is.
                copyCellsToRow(Cells, row, 0);
                newClipboardRow.Add(row);
            }

            int row2paste = topVisibleRow;
            bool selectionExists = false;
            // A single selected row doesn't count as a selection here. It takes two or more rows,
            // or any selected cell or column, before pasting moves to the top row of the selected
            // group.
            if (selection.rows.Count > 1 || selection.cells.Count > 0 || selection.columns.Count > 0)
            {
                selectionExists = true;
                row2paste = selection.SelectedGroup.rowTop;
            }

            // Trigger the event 
            if (delayedEvents._BeforeRowPaste != null)
            {
                // The event is raised before anything is inserted and gets the built rows and the
                // target row index. It fires even when allowAddNew later turns out to be false.
                delayedEvents._BeforeRowPaste(this, new ElredorRowPasteEventArgs(newClipboardRow, row2paste));
            }
            // BeginUpdate is paired with the EndUpdate at the end of the method, so the grid is
            // refreshed once after all inserts rather than once per row.
            currentGrid.BeginUpdate();

            fromInternal = true;   // Only used below - but on the right thread. 

            // When adding new rows is not allowed, nothing is inserted. The loops below still run,
            // and the temporary rows are still cleared.
            if (currentGrid.properties.allowAddNew)
            {
                for (int r = 0; r < newClipboardRow.Count; r++)
                {
                    // row2paste goes up after each insert, so the pasted rows keep clipboard
                    // order. Starting at 4, three rows are inserted at 4, 5 and 6.
                    currentGrid.InsertNewRow(row2paste, false);
                    ElredorDataGridRow clipboardRow = newClipboardRow[r];
                    // When a selection exists, the row that receives the values is looked up one
                    // index below row2paste. Otherwise it is looked up at row2paste itself.
                    ElredorDataGridRow insertedRow = currentGrid.rows.GetRowAtVisibleIndex(row2paste + (selectionExists ? 1 : 0));

                    for (int c = 0; c < clipboardRow.Cells.Count; c++)
                    {
                        // A null clipboard value leaves the inserted cell as InsertNewRow created
                        // it. Cells are matched by position, not by name.
                        if (clipboardRow[c].Value != null)
                            insertedRow[c].Value = clipboardRow[c].Value;
                    }
                    row2paste++;
                }
            }

            // These loops index element 0 only when the clipboard and the grid each hold at
            // least one row.
            for (int c = 0; newClipboardRow.Count > 0 && c < newClipboardRow[0].Cells.Count; c++)
            {
                // Writes the cell names of the first clipboard row to the console.
                Console.WriteLine(newClipboardRow[0].Cells[c].Name);
            }

            for (int r = 0; currentGrid.rows.Count > 0 && r < currentGrid.rows[0].Cells.Count; r++)
            {
                // Writes the cell names of the first grid row to the console.
                Console.WriteLine(currentGrid.rows[0].Cells[r].Name);
            }

            // Empties the temporary collection once all its values have been copied into the grid
            // rows.
            newClipboardRow.Clear();

            // Reset only after all inserts, so the flag covers every InsertNewRow call above.
            fromInternal = false;

            currentGrid.EndUpdate();
        }



        #endregion

        /// <summary>
        /// Copies the values in copiedCells into the cells of one row, starting at column
        /// icolOnEdit. Cells that are not editable are skipped, but they still use up a column
        /// position. Copying stops at the first position past the grid's default column count, so 5
        /// values pasted from column 0 into a 3-column grid fill only columns 0 to 2.
        /// </summary>
        private void copyCellsToRow(ArrayList copiedCells, ElredorDataGridRow newClipboardRow, int icolOnEdit)
        {
            object value = null;
            ClipboardCell cell = null;
            string valueText = "";

            long colOnEditTmp = 0;
            for (int i = 0; i < copiedCells.Count; i++)
            {
                ElredorDataGridCell colCell = null;
                // The sum is taken as a long because the row's indexer and the bound check below
                // both work on long positions.
                colOnEditTmp = (long)icolOnEdit + i;

                if (colOnEditTmp >= currentGrid.properties.defaultColumns.Count)
                {
                    // Returning, rather than continuing, drops every remaining value once the
                    // right edge of the columns is reached.
                    return;
                }
                colCell = newClipboardRow[colOnEditTmp];
                // The value index i still advances for a non-editable cell, so values stay aligned
                // with their columns instead of shifting left.
                if (colCell.IsEditable())
                {
                    value = copiedCells[i];
                    cell = value as ClipboardCell;

                    // Cells copied from a grid come as ClipboardCell objects. Any other object is
                    // treated as a raw value in the else branch.
                    if (cell != null)
                    {
                        // A ClipboardCell that does not report itself handled is skipped, and the
                        // target cell is left unchanged.
                        if ((cell).IsHandled())
                        {
                            value = cell.Value;
                            // När ddlb har text, flyttas textvärdena istället för indexvärden.
                            if ((value is ElredorDataRow) && (colCell.DataType != TypeCode.Object))
                            {
                                colCell.Value = cell.FormatedText;
                            }
                            else if (colCell.DataType == TypeCode.DateTime)
                            {
                                // For date columns the raw value is set before the formatted text.
                                // The other branch sets the formatted text first and then the
                                // value.
                                colCell.Value = value;
                                colCell.FormattedText = cell.FormatedText;
                            }
                            else
                            {
                                colCell.FormattedText = cell.FormatedText;
                                colCell.Value = value;
                            }
                        }
                    }
                    else
                    {
                        // Null raw values are skipped and leave the target cell unchanged.
                        if (value != null)
                        {
                            valueText = value.ToString();
                            // Removes one pair of surrounding double quotes, so "\"abc\"" becomes
                            // abc. A string of two quote characters alone is too short and is
                            // stored as it is.
                            if (valueText.Length > 2 && valueText[0] == '"' && valueText[valueText.Length - 1] == '"')
                            {
                                value = valueText.Substring(1, valueText.Length - 2);
                            }
                            colCell.Value = value;
                        }
                    }
                }
            }
        }
        #region QuickGridChange methods
        /// <summary>
        /// Fills the go-to dialog with the current row and column and with labels showing the
        /// visible row count and displayed column count, shows it as a modal dialog, and on OK
        /// moves to the chosen cell.
        /// </summary>
        private void ProcessGridKey_GotoDialog()
        {
            this.ChangeRowPosForm.RowNumberLabel = String.Format(Properties.Resources.RowNumber,
               this.currentGrid.rows.VisibleRowCount());

            // The dialog opens on the current cell, so if the user confirms without changing
            // anything, no move happens.
            this.ChangeRowPosForm.RowNumber = this.rowOnEdit;

            this.ChangeRowPosForm.ColumnNumberLabel = String.Format(Properties.Resources.ColumnNumber,
               this.currentGrid.DisplayingColumns.Count);

            this.ChangeRowPosForm.ColumnNumber = this.colOnEdit;

            this.ChangeRowPosForm.ShowDialogEx(this);

            if (this.ChangeRowPosForm.DialogResult == ElredorDialogResult.OK)
            {
                if (this.ChangeRowPosForm.ColumnNumber != this.colOnEdit
                   || this.ChangeRowPosForm.RowNumber != this.rowOnEdit)
                {
                    // The move is made only when the new position changed and both numbers are
                    // below the visible row count and the displayed column count. Otherwise the
                    // dialog closes without effect.
                    if (this.ChangeRowPosForm.RowNumber < this.currentGrid.rows.VisibleRowCount()
                       && this.ChangeRowPosForm.ColumnNumber < this.currentGrid.DisplayingColumns.Count)
                    {
                        this.MoveTo(this.ChangeRowPosForm.RowNumber,
                           this.ChangeRowPosForm.ColumnNumber, false, true, true, false);
                    }
                }
            }
        }

        /// <summary>
        /// Puts the current cell into edit mode when a cell is current and editing is allowed,
        /// either for the whole grid or because the row is an editable new row.
        /// </summary>
        private void ProcessGridKey_SetEditMode()
        {
            if (rowOnEdit > -1)
            {
                ElredorDataGridRow editedRow = this.currentGrid.rows.GetRowAtVisibleIndex(rowOnEdit);
                if (colOnEdit > -1)
                {
                    if (this.currentGrid.properties.allowEdit || (editedRow != null && editedRow.IsEditableNewRow()))
                    {
                        // A new editor is created only when there is none or it doesn't have
                        // focus. An editor that already has focus is kept, so its text is not
                        // reset.
                        if (this.currentGrid.editor == null || !(this.currentGrid.editor.Focused))
                        {
                            SetEditor(false, true, colOnEdit, rowOnEdit, true);
                        }
                        if (this.currentGrid.editor != null && this.currentGrid.editor.control != null)
                        {
                            this.currentGrid.editor.Focus();
                            // The caret goes after the last character, so typing appends to the
                            // existing text instead of replacing it.
                            this.currentGrid.editor.CursorPosition = this.currentGrid.editor._Text.Length;
                            this.setEditorFocus = false;
                            // Marking the change as started, not as navigation, makes the Left and
                            // Right handlers leave arrow keys to the editor's text.
                            this.currentGrid.editor.isChangeStarted = true;
                            this.currentGrid.editor.isNavigationStarted = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With a current cell, moves one row down when there is a row below and, unless
        /// single-click editing is on, opens the editor there. With no current row, a shown top
        /// empty new row, and a current column, commits that new row instead.
        /// </summary>
        private void ProcessGridKey_SetEditor_AddNewRow(KeyEventArgs e)
        {
            if (rowOnEdit > -1 && colOnEdit > -1)
            {
                int row = rowOnEdit + 1;
                // On the last visible row no move happens, but the editor is still opened on the
                // same cell below.
                if (row < this.currentGrid.rows.VisibleRowCount())
                {
                    this.HideEditors(false);
                    this.MoveTo(row, this.colOnEdit, true, true, true, false);
                }

                if (!this.singleClickEdit)
                {
                    // Opened on rowOnEdit and colOnEdit after MoveTo, so the editor lands on the
                    // new current cell when a move took place.
                    this.SetEditor(false, true, this.colOnEdit, this.rowOnEdit, true);
                    if (this.currentGrid.editor != null && this.currentGrid.editor.control != null)
                    {
                        this.currentGrid.editor.Focus();
                        this.setEditorFocus = false;
                    }
                }
                // The key is marked handled for every current cell, whether or not the current row
                // changed.
                e.Handled = true;
            }
            else if (currentGrid.properties.showTopEmptyNewRow)
            {
                if (rowOnEdit == -1 && colOnEdit > -1)
                {
                    // The prepared top row is inserted into the grid and a fresh empty row is
                    // created at once, so a blank row stays available for the next entry.
                    currentGrid.InsertNewRow(topEmptyNewRow, -1, true);
                    topEmptyNewRow = currentGrid.NewRow();
                    _Refresh();
                    e.Handled = true;
                }
            }
        }


        /// <summary>
        /// Handles an unmodified Down key. While a top empty new row is shown, it only commits that
        /// row, and only if it has been edited. Otherwise it moves one row down, if there is one.
        /// </summary>
        private void ProcessGridKey_Down()
        {
            if (this.topEmptyNewRow != null && this.currentGrid.properties.showTopEmptyNewRow)
            {
                // An untouched top new row is not committed, so pressing Down on it does nothing.
                if (this.newRowDirty)
                {
                    this.HideEditors(false);
                    this.currentGrid.InsertNewRow(this.topEmptyNewRow, -1, true);
                    this.topEmptyNewRow = null;
                    // After the insert the committed row is the last visible row, and the current
                    // cell moves there in the same column.
                    this.MoveTo(this.currentGrid.rows.VisibleRowCount() - 1,
                       this.colOnEdit, true, true, true, false);
                }
            }
            else if (rowOnEdit + 1 < this.currentGrid.rows.VisibleRowCount())
            {
                // A negative column, meaning no current cell, becomes column 0, so moving down
                // from a row with no current column selects its first cell.
                if (colOnEdit < 0)
                    colOnEdit = 0;

                this.HideEditors(false);
                this.MoveTo(rowOnEdit + 1, colOnEdit, true, true, true, false);
            }

        }

        /// <summary>
        /// Handles page, arrow, Tab, Home and End keys for moving the current cell. editRow and
        /// colCell are found first because Home and End need to know whether the current cell is
        /// being edited. The switch compares the whole KeyData, so a key with a modifier not listed
        /// here falls through unhandled.
        /// </summary>
        private void ProcessGridKey_Navigation(KeyEventArgs e, ref bool returnVal)
        {
            ElredorDataGridRow editRow = null;
            if (rowOnEdit > -1)
                editRow = currentGrid.rows.GetRowAtVisibleIndex(rowOnEdit);

            ElredorDataGridCell colCell = null;
            if (this.colOnEdit > -1 && editRow != null)
                colCell = editRow[(long)this.colOnEdit];

            switch (e.KeyData)
            {
                case Keys.Next:
                    // Paging happens only when the visible window holds more than one row.
                    if (this.currentGrid.rowTopIndex < this.currentGrid.rowBottomIndex - 1)
                    {
                        // Moves one visible page minus one row down from the current row, stopping
                        // at the last row. With the current row at 10, rowTopIndex at 5,
                        // rowBottomIndex at 25 and 20 visible rows, the target 29 is clamped to
                        // 19.
                        int rowTo = this.currentGrid.currentRow + this.currentGrid.rowBottomIndex - this.currentGrid.rowTopIndex - 1;
                        int rowCount = this.currentGrid.rows.VisibleRowCount();
                        if (rowTo > rowCount - 1)
                            rowTo = rowCount - 1;

                        MoveTo(rowTo, this.colOnEdit, true, true, true, false);
                    }
                    break;
                case Keys.Prior:
                    if (this.currentGrid.rowTopIndex < this.currentGrid.rowBottomIndex - 1)
                    {
                        // The target is the current row minus one page, computed as in Next. With
                        // the current row at 30, rowTopIndex at 20 and rowBottomIndex at 40, the
                        // move goes to row 11. Otherwise it jumps to row 0.
                        if (this.currentGrid.currentRow - this.currentGrid.rowBottomIndex + this.currentGrid.rowTopIndex + 2 > -1)
                            MoveTo(this.currentGrid.currentRow - this.currentGrid.rowBottomIndex + this.currentGrid.rowTopIndex + 1,
                                this.colOnEdit, true, true, true, false);
                        else
                            MoveTo(0, this.colOnEdit, true, true, true, false);
                    }
                    break;
                case Keys.Down:
                    // With Scroll Lock on, the arrow keys scroll the view by one step and leave
                    // the current cell where it is.
                    if (Control.IsKeyLocked(Keys.Scroll))
                    {
                        if (this.currentGrid.vScroll.Visible)
                        {
                            int index = this.currentGrid.vScroll.Value + 1;
                            // The bar moves only while the value plus one stays below Maximum.
                            if (index < this.currentGrid.vScroll.Maximum)
                            {
                                this.currentGrid.vScroll.Value += 1;
                            }
                        }
                    }
                    else
                    {
                        // An open drop-down in the editor keeps Down for itself, so the current
                        // cell doesn't move.
                        if (this.currentGrid.editor == null ||
                            (this.currentGrid.editor != null && !this.currentGrid.editor.ShowDropDown))
                        {
                            returnVal = true;
                            ProcessGridKey_Down();
                        }
                    }
                    break;
                case Keys.Left:
                    if (Control.IsKeyLocked(Keys.Scroll))
                    {
                        if (this.currentGrid.hScroll.Visible)
                        {
                            int index = this.currentGrid.hScroll.Value - 1;
                            if (index >= this.currentGrid.hScroll.Minimum)
                            {
                                this.currentGrid.hScroll.Value -= 1;
                            }
                        }
                    }
                    else
                    {
                        // Left belongs to the editor's caret while the editor is visible and a
                        // change has started. Otherwise it moves the cell or collapses a tree row.
                        if (!(this.currentGrid.editor != null
                            && this.currentGrid.editor.Visible
                            && this.currentGrid.editor.isChangeStarted))
                        {
                            returnVal = true;
                            HideEditors(false);

                            // In a tree grid, column -1 stands for a group header. In the
                            // group-style tree, any row without a data row is a group row.
                            bool groupHeader = currentGrid.properties.gridType == ElredorDataGridType.TreeType && colOnEdit == -1;
                            if (currentGrid.properties.gridType == ElredorDataGridType.TreeStyleGroupType || groupHeader)
                            {
                                // expandedNodes is indexed by the current visible row, so this
                                // cast expects a node at that index.
                                ElredorDataGridNode row = (ElredorDataGridNode)currentGrid.expandedNodes[rowOnEdit];
                                if ((row.dataRow == null) || (groupHeader))
                                {
                                    if (row.expanded)
                                    {
                                        row.Expanded = false;
                                        Invalidate(false);
                                    }
                                    if (!groupHeader)
                                    {
                                        // A group row in the group-style tree only collapses and
                                        // doesn't move the cell. A tree group header collapses and
                                        // also goes on to the move below.
                                        break;
                                    }
                                }
                            }
                            MoveTo(rowOnEdit, colOnEdit - 1, true, true, true, false);
                        }
                    }
                    break;
                case Keys.Tab:
                    if (currentGrid.properties.gridTypeDefault != ElredorDataGridType.ListView)
                    {
                        // tabIn keeps the result of MoveOnTab. Only when it is true is MoveTo
                        // called on rowOnEdit and colOnEdit as they stand after MoveOnTab.
                        tabIn = MoveOnTab(true, true);
                        if (tabIn)
                        {
                            int rowOnEditOld = rowOnEdit;
                            int colOnEditOld = colOnEdit;

                            MoveTo(rowOnEdit, colOnEdit, true, true, true, false);
                            // The key counts as consumed only if MoveTo left the position
                            // unchanged.
                            returnVal = rowOnEditOld == rowOnEdit && colOnEditOld == colOnEdit;
                        }
                    }
                    break;
                // Keys.Back is 8 and Keys.Tab is 9, so Back | Tab equals Tab, and this label
                // matches Shift+Tab. MoveOnTab is called with false here and with true for Tab.
                case Keys.Shift | Keys.Back | Keys.Tab:
                    if (currentGrid.properties.gridTypeDefault != ElredorDataGridType.ListView)
                    {
                        tabIn = MoveOnTab(false, true);
                        if (tabIn)
                        {
                            int rowOnEditOld = rowOnEdit;
                            int colOnEditOld = colOnEdit;
                            MoveTo(rowOnEdit, colOnEdit, true, true, true, false);
                            returnVal = rowOnEditOld == rowOnEdit && colOnEditOld == colOnEdit;
                        }
                    }
                    break;

                case Keys.Home:
                    // In an editable non-checkbox cell, Home and End belong to the text editor.
                    // Without an editor, Home and End move the cell.
                    if (!(colCell != null &&
                        (colCell.IsEditable() && this.currentGrid.editor != null && this.currentGrid.editor.EditorType != ElredorDataGridEditorType.CheckBox)))
                    {
                        MoveTo(rowOnEdit, 0, true, true, true, false);
                    }
                    break;
                case Keys.End:
                    if (!(colCell != null &&
                         (colCell.IsEditable() && this.currentGrid.editor != null && this.currentGrid.editor.EditorType != ElredorDataGridEditorType.CheckBox)))
                    {
                        MoveTo(rowOnEdit, this.currentGrid.DisplayingColumns.Count - 1, true, true, true, false);
                    }
                    break;
                case Keys.Control | Keys.Home:
                    // Keeps the column and goes to row 0.
                    MoveTo(0, colOnEdit, true, true, true, false);
                    break;
                case Keys.Control | Keys.End:
                    // Takes the last index from rows.Count, while the other cases use the visible
                    // row count.
                    MoveTo(currentGrid.rows.Count - 1, colOnEdit, true, true, true, false);
                    break;
                case Keys.Up:
                    if (Control.IsKeyLocked(Keys.Scroll))
                    {
                        if (this.currentGrid.vScroll.Visible)
                        {
                            int index = this.currentGrid.vScroll.Value - 1;
                            if (index >= this.currentGrid.vScroll.Minimum)
                            {
                                this.currentGrid.vScroll.Value -= 1;
                            }
                        }
                    }
                    else
                    {
                        // As with Down, an open editor drop-down keeps the Up key, and nothing
                        // here moves.
                        if (!(
                            this.currentGrid.editor != null &&
                             this.currentGrid.editor.ShowDropDown
                            ))
                        {
                            returnVal = true;
                            // On row 0 the key is still reported handled, but the cell doesn't
                            // move.
                            if (rowOnEdit - 1 > -1)
                            {
                                HideEditors(false);
                                MoveTo(rowOnEdit - 1, colOnEdit, true, true, true, false);
                            }
                        }
                    }
                    break;
                case Keys.Right:
                    if (Control.IsKeyLocked(Keys.Scroll))
                    {
                        if (this.currentGrid.hScroll.Visible)
                        {
                            int index = this.currentGrid.hScroll.Value + 1;
                            if (index < this.currentGrid.hScroll.Maximum)
                            {
                                this.currentGrid.hScroll.Value += 1;
                            }
                        }
                    }
                    else
                    {
                        // Mirrors Left: the editor keeps Right while a change is in progress.
                        // Otherwise a group row is expanded instead of collapsed.
                        if (!(this.currentGrid.editor != null
                             && this.currentGrid.editor.Visible
                             && this.currentGrid.editor.isChangeStarted))
                        {
                            returnVal = true;
                            HideEditors(false);

                            bool groupHeader = currentGrid.properties.gridType == ElredorDataGridType.TreeType && colOnEdit == -1;
                            if (currentGrid.properties.gridType == ElredorDataGridType.TreeStyleGroupType || groupHeader)
                            {
                                ElredorDataGridNode row = (ElredorDataGridNode)currentGrid.expandedNodes[rowOnEdit];
                                if ((row.dataRow == null) || (groupHeader))
                                {
                                    if (!row.expanded)
                                    {
                                        row.Expanded = true;
                                        Invalidate(false);
                                    }
                                    if (!groupHeader)
                                    {
                                        // A group row in the group-style tree only expands. A tree
                                        // group header also moves one column right.
                                        break;
                                    }
                                }
                            }
                            MoveTo(rowOnEdit, colOnEdit + 1, true, true, true, false);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Handles Shift keys that extend or change the selection, plus the context-menu keys. It
        /// runs only when multi-line selection is on or the key is Shift+Space or Shift+F10, and
        /// never while the editor is mid-change. The Apps key therefore reaches its case only when
        /// multilineSelect is true.
        /// </summary>
        private void ProcessGridKey_ShiftKey(KeyEventArgs e, ref bool returnVal)
        {
            ElredorDataGridEditor editor = currentGrid.editor;
            if ((multilineSelect || e.KeyData == (Keys.Space | Keys.Shift) || e.KeyData == (Keys.F10 | Keys.Shift)) &&
                       !(editor != null &&
                            editor.Visible &&
                                editor.isChangeStarted))//SelectionDisabled
            {
                ElredorDataGridComponentProperties properties = currentGrid.properties;
                ElredorDataGridSelectionBase selectedGroup = selection.SelectedGroup;
                ElredorDataGridRow row = null;

                switch (e.KeyData)
                {
                    case Keys.Apps:
                    case (Keys.F10 | Keys.Shift):
                        // The menu appears at the mouse pointer, not at the current cell, and only
                        // when a cell is current. The key is marked handled either way.
                        if (this.rowOnEdit > -1 && this.colOnEdit > -1)
                        {
                            ShowContextMenu(PointToClient(Control.MousePosition));
                        }
                        returnVal = true;
                        break;
                    case (Keys.Space | Keys.Shift):
                        {
                            if (rowOnEdit > -1)
                            {
                                // Starts the selection at the current row and raises
                                // SelectionChanged. It raises SelectedRowIndexChanged directly
                                // through delayedEvents, only when a handler is attached.
                                selection.Select(rowOnEdit, -1, 1, -1);
                                Invalidate(false);
                                returnVal = true;
                                row = rowOnEdit > -1 ? currentGrid.rows.GetRowAtVisibleIndex(rowOnEdit) : null;
                                OnSelectionChanged(rowOnEdit, colOnEdit, row, MouseButtons.None);
                                if (delayedEvents._SelectedRowIndexChanged != null)
                                {
                                    delayedEvents.OnSelectedRowIndexChanged(
                                        new ElredorSelectionChangeEventArgs(rowOnEdit, colOnEdit,
                                            currentGrid.rows.GetRowAtVisibleIndex(rowOnEdit), MouseButtons.None));
                                }
                            }
                        }
                        break;
                    case (Keys.End | Keys.Shift):
                        {
                            // Despite its name, this holds the visible row count. The selected
                            // group is stretched from its top row to the last visible row, so with
                            // 50 rows and rowTop 10, rowCount becomes 40 and covers rows 10 to 49.
                            int topVisibleRow = currentGrid.rows.VisibleRowCount();
                            selectedGroup.rowCount = topVisibleRow - selectedGroup.rowTop;
                            selectedGroup.Reset();
                            SelectionChanged_ResetCurrentRow(selectedGroup);
                            // Maximum - LargeChange + 1 is the largest value a user can reach on a
                            // WinForms scroll bar. The view scrolls only if it isn't already
                            // there, and is otherwise just repainted.
                            if (currentGrid.vScroll.visible &&
                                 currentGrid.vScroll.Value < currentGrid.vScroll.Maximum - currentGrid.vScroll.LargeChange + 1)
                            {
                                currentGrid.vScroll.Value = currentGrid.FindTopPosition(topVisibleRow);
                            }
                            else
                                Invalidate(false);
                            row = rowOnEdit > -1 ? currentGrid.rows.GetRowAtVisibleIndex(rowOnEdit) : null;
                            OnSelectionChanged(rowOnEdit, colOnEdit, row, MouseButtons.None);
                            OnSelectedRowIndexChanged(rowOnEdit, colOnEdit, row, MouseButtons.None);
                            returnVal = true;
                        }
                        break;
                    case (Keys.Home | Keys.Shift):
                        {
                            // Extends the group up to row 0 while keeping its old top row as the
                            // last selected row. With rowTop 7, the result covers rows 0 to 7 with
                            // rowCount 8.
                            selectedGroup.rowCount = selectedGroup.rowTop + 1;
                            selectedGroup.rowTop = 0;
                            selectedGroup.Reset();
                            SelectionChanged_ResetCurrentRow(selectedGroup);
                            if (currentGrid.vScroll.Visible && currentGrid.vScroll.Value != 0)
                            {
                                currentGrid.vScroll.Value = 0;
                            }
                            else
                                Invalidate(false);
                            row = rowOnEdit > -1 ? currentGrid.rows.GetRowAtVisibleIndex(rowOnEdit) : null;
                            OnSelectionChanged(rowOnEdit, colOnEdit, row, MouseButtons.None);
                            OnSelectedRowIndexChanged(rowOnEdit, colOnEdit, row, MouseButtons.None);
                            returnVal = true;
                        }
                        break;
                    case (Keys.Prior | Keys.Shift):
                        ProcessGridKey_ShiftKey_Selection_PageUp(ref returnVal, selectedGroup);
                        break;
                    case (Keys.Next | Keys.Shift):
                        ProcessGridKey_ShiftKey_Selection_PageDown(ref returnVal, selectedGroup);
                        break;
                    case (Keys.Up | Keys.Shift):
                        ProcessGridKey_ShiftKey_Selection_Up(ref returnVal, selectedGroup);
                        break;
                    case (Keys.Down | Keys.Shift):
                        ProcessGridKey_ShiftKey_Selection_Down(ref returnVal, selectedGroup);
                        break;
                    case (Keys.Left | Keys.Shift):
                        ProcessGridKey_ShiftKey_Selection_Left(ref returnVal, selectedGroup);
                        break;
                    case (Keys.Right | Keys.Shift):
                        ProcessGridKey_ShiftKey_Selection_Right(ref returnVal, selectedGroup);
                        break;
                    case (Keys.Up | Keys.Shift | Keys.Control):
                        // Ctrl+Shift+Up calls SelectGroupNext and Ctrl+Shift+Down calls
                        // SelectGroupPrevious, then the grid is repainted.
                        selection.SelectGroupNext();
                        Invalidate(false);
                        break;
                    case (Keys.Down | Keys.Shift | Keys.Control):
                        selection.SelectGroupPrevious();
                        Invalidate(false);
                        break;
                }
            }
        }

        /// <summary>
        /// Extends the selected group one visible page upward from its top row, clamping at row 0,
        /// and makes the new top row current.
        /// </summary>
        private void ProcessGridKey_ShiftKey_Selection_PageUp(ref bool returnVal, ElredorDataGridSelectionBase selectedGroup)
        {
            // Page size is the visible window height minus one row.
            int rowCount = currentGrid.rowBottomIndex - currentGrid.rowTopIndex - 1;
            int rowTop = selectedGroup.rowTop - rowCount;

            Weltador.Elredor.Windows.Forms.DataGrid.ElredorDataGridComponentProperties properties = currentGrid.properties;

            // When the page would go past row 0, the count shrinks to the rows above the old top.
            // With rowTop 0 the count becomes 0, and nothing changes.
            if (rowTop < 0)
            {
                rowTop = 0;
                rowCount = selectedGroup.rowTop;
            }
            if (rowCount > 0)
            {
                selectedGroup.rowTop = rowTop;
                // The group then covers the new top through the old top row. With a page of 19 and
                // rowTop 30, it covers rows 11 to 30 with rowCount 20. Rows that were selected
                // below the old top are no longer part of the group.
                selectedGroup.rowCount = rowCount + 1;
                selectedGroup.Reset();


                currentGrid.currentRow = selectedGroup.rowTop;
                rowOnEdit = currentGrid.currentRow;

                // The view scrolls only when the new top row is above the first visible row.
                if (currentGrid.vScroll.Visible && selectedGroup.rowTop < currentGrid.rowTopIndex)
                {
                    currentGrid.vScroll.Value = selectedGroup.rowTop;
                }
                else
                    Invalidate(false);
                ElredorDataGridRow row = rowOnEdit > -1 ?
                    currentGrid.rows.GetRowAtVisibleIndex(rowOnEdit) : null;
                OnSelectionChanged(rowOnEdit, colOnEdit, row, MouseButtons.None);
                OnSelectedRowIndexChanged(rowOnEdit, colOnEdit, row, MouseButtons.None);
                returnVal = true;
            }
        }

        /// <summary>
        /// Extends the selected group one visible page downward, stopping at the last visible row,
        /// and makes the group's last row current.
        /// </summary>
        private void ProcessGridKey_ShiftKey_Selection_PageDown(ref bool returnVal, ElredorDataGridSelectionBase selectedGroup)
        {
            int rowCount = currentGrid.rowBottomIndex - currentGrid.rowTopIndex - 1;
            int topVisibleRow = currentGrid.rows.VisibleRowCount();

            ElredorDataGridComponentProperties properties = currentGrid.properties;

            // Despite its name, topVisibleRow is the visible row count. When a full page would
            // pass the end, only the rows left after the group are added. With 30 rows, rowTop 10
            // and rowCount 5, 15 rows are added, giving rowCount 20 and rows 10 to 29.
            if (topVisibleRow <= selectedGroup.rowTop + selectedGroup.rowCount + rowCount)
            {
                rowCount = topVisibleRow - selectedGroup.rowCount - selectedGroup.rowTop;
            }
            if (rowCount > 0)
            {
                // With 100 rows, the same group and a page of 19, rowCount grows from 5 to 24, and
                // the group ends at row 33.
                selectedGroup.rowCount += rowCount;

                // This is one past the group's last row, which is why the current row is set to
                // this value minus one.
                int ownRowTopIndex = selectedGroup.rowTop + selectedGroup.rowCount;
                selectedGroup.Reset();

                currentGrid.currentRow = ownRowTopIndex - 1;
                rowOnEdit = currentGrid.currentRow;

                if (currentGrid.vScroll.Visible &&
                    currentGrid.vScroll.Value < currentGrid.vScroll.Maximum - currentGrid.vScroll.LargeChange + 1)
                {
                    // The view scrolls only when the group's end passes the bottom row index and
                    // the bar isn't already at its highest reachable value.
                    if (ownRowTopIndex > currentGrid.rowBottomIndex)
                    {
                        currentGrid.vScroll.Value = currentGrid.FindTopPosition(ownRowTopIndex);
                    }
                    else
                        Invalidate(false);
                }
                else
                    Invalidate(false);
                ElredorDataGridRow row = rowOnEdit > -1 ?
                    currentGrid.rows.GetRowAtVisibleIndex(rowOnEdit) : null;
                OnSelectionChanged(rowOnEdit, colOnEdit, row, MouseButtons.None);
                OnSelectedRowIndexChanged(rowOnEdit, colOnEdit, row, MouseButtons.None);
                returnVal = true;
            }
        }

        /// <summary>
        /// Moves the selection's moving edge up by one row. shiftRow is the anchor row of a Shift
        /// selection: the group grows upward when the anchor is below its top, or when it is a
        /// single row at the anchor. Otherwise it shrinks from the bottom.
        /// </summary>
        private void ProcessGridKey_ShiftKey_Selection_Up(ref bool returnVal, ElredorDataGridSelectionBase selectedGroup)
        {
            if (selectedGroup.rowCount - 1 > -1)
            {
                if (shiftRow == selectedGroup.rowTop && selectedGroup.rowCount < 2 ||
                     shiftRow > selectedGroup.rowTop)
                {
                    // At row 0 the group can't grow further, and the method returns without
                    // raising any event.
                    if (selectedGroup.rowTop - 1 > -1)
                    {
                        selectedGroup.rowTop--;
                        selectedGroup.rowCount++;
                    }
                    else
                        return;
                }
                else
                    selectedGroup.rowCount--;
                selectedGroup.Reset();

                // Keeps the current row on the group's moving edge, away from the anchor.
                SelectionChanged_ResetCurrentRow(selectedGroup);
                // Scrolls up one step when the group's top has moved above the first visible row.
                // Otherwise it only repaints.
                if (currentGrid.vScroll.Visible && currentGrid.rowTopIndex >= selectedGroup.rowTop + 1
                     && currentGrid.vScroll.Value - 1 > -1)
                {
                    currentGrid.vScroll.Value -= 1;
                }
                else
                    Invalidate(false);
                ElredorDataGridRow row = rowOnEdit > -1 ?
                    currentGrid.rows.GetRowAtVisibleIndex(rowOnEdit) : null;
                OnSelectionChanged(rowOnEdit, colOnEdit, row, MouseButtons.None);
                OnSelectedRowIndexChanged(rowOnEdit, colOnEdit, row, MouseButtons.None);
                returnVal = true;
            }
        }

        /// <summary>
        /// Moves the selection's moving edge down by one row. When the anchor is at or above the
        /// group's top the group grows downward, and otherwise it shrinks from the top. Nothing
        /// happens once the group reaches the last visible row.
        /// </summary>
        private void ProcessGridKey_ShiftKey_Selection_Down(ref bool returnVal, ElredorDataGridSelectionBase selectedGroup)
        {
            ElredorDataGridComponentProperties properties = currentGrid.properties;

            if (selectedGroup.rowTop + selectedGroup.rowCount < currentGrid.rows.VisibleRowCount())
            {
                if (shiftRow <= selectedGroup.rowTop)
                    selectedGroup.rowCount++;
                else
                {
                    selectedGroup.rowTop++;
                    selectedGroup.rowCount--;
                }
                selectedGroup.Reset();

                SelectionChanged_ResetCurrentRow(selectedGroup);
                // Scrolls down one step when the group's last row reaches the last full visible
                // row, while the bar still has room to move.
                if (currentGrid.vScroll.Visible &&
                    selectedGroup.rowTop + selectedGroup.rowCount - 1 >= currentGrid.rowBottomIndex - 1
                     && currentGrid.vScroll.Value + 1 < currentGrid.vScroll.Maximum)
                {
                    currentGrid.vScroll.Value += 1;
                }
                else
                    Invalidate(false);
                ElredorDataGridRow row = rowOnEdit > -1 ?
                    currentGrid.rows.GetRowAtVisibleIndex(rowOnEdit) : null;
                OnSelectionChanged(rowOnEdit, colOnEdit, row, MouseButtons.None);
                OnSelectedRowIndexChanged(rowOnEdit, colOnEdit, row, MouseButtons.None);
                returnVal = true;

            }
        }

        /// <summary>
        /// Sets the current row to the edge of the group away from the anchor shiftRow, and copies
        /// it into rowOnEdit. With the anchor at 5, rowTop 5 and rowCount 3 the current row is 7.
        /// With the anchor at 9 and rowTop 6 it is 6.
        /// </summary>
        private void SelectionChanged_ResetCurrentRow(ElredorDataGridSelectionBase selectedGroup)
        {
            if (shiftRow <= selectedGroup.rowTop)
            {
                currentGrid.currentRow = selectedGroup.rowTop + selectedGroup.rowCount - 1;
            }
            else
                currentGrid.currentRow = selectedGroup.rowTop;
            rowOnEdit = currentGrid.currentRow;
        }

        /// <summary>
        /// Moves the column selection's moving edge right by one column, using colStart as the
        /// column anchor. The group grows when the anchor is at or left of colLeft, and otherwise
        /// shrinks from the left. Only SelectionChanged is raised, because the current row doesn't
        /// change.
        /// </summary>
        private void ProcessGridKey_ShiftKey_Selection_Right(ref bool returnVal, ElredorDataGridSelectionBase selectedGroup)
        {
            ElredorDataGridComponentProperties properties = currentGrid.properties;
            if (selectedGroup.colLeft + selectedGroup.colCount < currentGrid.DisplayingColumns.Count)
            {
                if (selectedGroup.colStart <= selectedGroup.colLeft)
                    selectedGroup.colCount++;
                else
                {
                    selectedGroup.colLeft++;
                    selectedGroup.colCount--;
                }
                selectedGroup.Reset();

                // The view scrolls one step right only when the group's right edge passes
                // columnRightIndex and the bar has room left.
                if (currentGrid.hScroll.Visible && selectedGroup.colLeft + selectedGroup.colCount > currentGrid.columnRightIndex
                     && currentGrid.hScroll.Value + 1 < currentGrid.hScroll.Maximum)
                {
                    currentGrid.hScroll.MoveScroll(false);
                }
                else
                    Invalidate(false);
                ElredorDataGridRow row = rowOnEdit > -1 ?
                    currentGrid.rows.GetRowAtVisibleIndex(rowOnEdit) : null;
                OnSelectionChanged(rowOnEdit, colOnEdit, row, MouseButtons.None);
                returnVal = true;
            }
        }

        /// <summary>
        /// Mirrors the Right case: the group grows leftward when the anchor is right of colLeft, or
        /// when it is one column at the anchor. Otherwise it shrinks from the right. At column 0 it
        /// returns without any event.
        /// </summary>
        private void ProcessGridKey_ShiftKey_Selection_Left(ref bool returnVal, ElredorDataGridSelectionBase selectedGroup)
        {
            if (selectedGroup.colLeft > -1)
            {
                if (selectedGroup.colStart == selectedGroup.colLeft && selectedGroup.colCount < 2 ||
                     selectedGroup.colStart > selectedGroup.colLeft)
                {
                    if (selectedGroup.colLeft - 1 > -1)
                    {
                        selectedGroup.colLeft--;
                        selectedGroup.colCount++;
                    }
                    else
                        return;
                }
                else
                    selectedGroup.colCount--;
                selectedGroup.Reset();

                // The view scrolls one step left when the group's left edge reaches
                // columnLeftIndex and the scroll value is at least 2.
                if (currentGrid.hScroll.Visible && currentGrid.columnLeftIndex >= selectedGroup.colLeft
                     && currentGrid.hScroll.Value - 1 > 0)
                {
                    currentGrid.hScroll.MoveScroll(true);
                }
                else
                    Invalidate(false);
                ElredorDataGridRow row = rowOnEdit > -1 ?
                    currentGrid.rows.GetRowAtVisibleIndex(rowOnEdit) : null;
                OnSelectionChanged(rowOnEdit, colOnEdit, row, MouseButtons.None);
                returnVal = true;
            }
        }

        /// <summary>
        /// Searches forward in the current column for the column's stored incremental search text.
        /// If a match is found, the current cell moves to it. A column without search text does
        /// nothing.
        /// </summary>
        private void ProcessGridKey_Control_Down()
        {
            if (colOnEdit > -1 && !ElredorString.IsEmpty(currentGrid.properties.defaultColumns[colOnEdit].incrementSearchString))
            {
                ElredorDataGridColumn column = currentGrid.properties.defaultColumns[colOnEdit];

                int searchRowIndex = 0, searchColumnIndex = 0;
                string incrementSearchString = column.incrementSearchString;
                ElredorDataGridSearchParameters incrementSearchParameters = column.incrementSearchParameters;
                // lastSearchedRow is passed by ref, so Search can update the column's stored
                // position between key presses. The boolean after the search parameters is true
                // here and false in the Up version.
                bool found = currentGrid.Search(incrementSearchString, ref column.lastSearchedRow,
                    ref searchRowIndex, ref searchColumnIndex, -1, colOnEdit, incrementSearchParameters, true, true);
                if (found)
                {
                    MoveTo(searchRowIndex, searchColumnIndex, false, true, true, false);
                }
            }

        }

        /// <summary>
        /// Same as Control_Down, but passes false where Control_Down passes true, and otherwise
        /// uses the same column, search text, stored position and parameters.
        /// </summary>
        private void ProcessGridKey_Control_Up()
        {
            if (colOnEdit > -1 && !ElredorString.IsEmpty(currentGrid.properties.defaultColumns[colOnEdit].incrementSearchString))
            {
                ElredorDataGridColumn column = currentGrid.properties.defaultColumns[colOnEdit];

                int searchRowIndex = 0, searchColumnIndex = 0;
                string incrementSearchString = column.incrementSearchString;
                ElredorDataGridSearchParameters incrementSearchParameters = column.incrementSearchParameters;

                bool found = currentGrid.Search(incrementSearchString, ref column.lastSearchedRow,
                    ref searchRowIndex, ref searchColumnIndex, -1, colOnEdit, incrementSearchParameters, false, true);
                // When nothing is found, the current cell stays where it is.
                if (found)
                {
                    MoveTo(searchRowIndex, searchColumnIndex, false, true, true, false);
                }
            }

        }
        #endregion

        #endregion
        #endregion
    }
}
