/*
 * Handles keyboard input, find-and-replace dialog callbacks, cell editor setup and the grid's
 * context commands for the data grid control. ProcessGridKey first decides whether a key belongs
 * to the active cell editor and returns early if so. Otherwise it flushes the editor value,
 * handles Return, Escape, F4, F2 and Delete, and then hands the key to the Control, Shift and
 * navigation handlers in that order, each of which may mark it handled. GetEditor, ShowEditor and
 * SetEditor share currentGrid.editor and the active cell in colOnEdit and rowOnEdit. The command
 * handlers change the current grid's columns, selection or scroll bars and then repaint.
 */
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Weltador.Elredor.Core;
using Weltador.Elredor.Data;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Windows.Forms.Interfaces;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>
    /// Represents a Grid which can be used for rendering hierarchical data.
    /// </summary>
    public partial class ElredorDataGrid : ElredorLocalizedUserControl, ISupportInitialize,
        IElredorDataSourceAccessor, IElredorThemeable, IElredorWhatsThisContainerControl,
        ICustomTypeDescriptor, IElredorUISecurity, IElredorListCommand, IElredorFrameworkControlContainer
    {
        #region default grid keys
        /// <summary>
        /// Handles Control-modified shortcuts and a few related keys after ProcessGridKey's own
        /// switch has run. It sets returnVal to true only for the cases that fully consume the key.
        /// Cases that leave returnVal unchanged can still be handled by the later Shift and
        /// navigation handlers.
        /// </summary>
        private void ProcessGridKey_Control(KeyEventArgs e, ref bool returnVal, ElredorDataGridCell cell)
        {
            switch (e.KeyData)
            {
                // Ctrl+D opens the dirty-items dialog, but only when the active cell exists and
                // has a dirty-items collection.
                case Keys.D | Keys.Control:
                    if (cell != null && cell.DirtyItems != null)
                        cell.ShowDirtyItemsDialog();
                    break;
                // Insert and Ctrl+N share this case, so both keys need keyboardInsert and
                // useControlN to be enabled before a new row is inserted.
                case Keys.Insert:
                case Keys.N | Keys.Control:
                    if (keyboardInsert && useControlN)
                        commandInsertNewRow_Execute(null, null);
                    break;
                // The arguments -1, colOnEdit, -1, 1 select the whole of the active column, one
                // column wide, across every row.
                case Keys.Space | Keys.Control:
                    selection.Select(-1, colOnEdit, -1, 1);
                    Invalidate(false);
                    returnVal = true;
                    break;
                // Selects every row from index 0 to currentGrid.Rows.Count, with -1 standing for
                // all columns.
                case Keys.A | Keys.Control:
                    selection.Select(0, -1, currentGrid.Rows.Count, -1);
                    Invalidate(false);
                    returnVal = true;
                    break;
                case Keys.F | Keys.Control:
                    returnVal = true;
                    // The find dialog opens only when a column is active, because
                    // FindDialog_OnFindNext reads colOnEdit.
                    if (colOnEdit > -1)
                        LaunchFindDialog(false);
                    break;
                case Keys.H | Keys.Control:
                    returnVal = true;
                    // Opens the same dialog in replace mode without the column check; the replace
                    // handlers then do nothing while colOnEdit is -1.
                    LaunchFindDialog(true);
                    break;
                case Keys.Up | Keys.Control:
                    ProcessGridKey_Control_Up();
                    break;
                case Keys.Down | Keys.Control:
                    ProcessGridKey_Control_Down();
                    break;
                // This combined Keys value with Control takes the same set-editor-or-add-row path
                // as Return and is always reported as handled.
                case Keys.LButton | Keys.MButton | Keys.Back | Keys.Control:
                    ProcessGridKey_SetEditor_AddNewRow(e);
                    returnVal = true;
                    break;
                // Ctrl+Shift+Right selects the whole active row, one row high, across all columns.
                case Keys.Right | Keys.Shift | Keys.Control:
                    selection.Select(rowOnEdit, -1, 1, -1);
                    Invalidate(false);
                    returnVal = true;
                    break;
                case Keys.V | Keys.Control:
                    // While the cell editor is visible and focused, the paste is left to the
                    // editor, so grid-level paste does not overwrite the text being edited.
                    if (currentGrid.editor != null && currentGrid.editor.Visible && currentGrid.editor.Focused)
                    {
                        break;
                    }

                    // Editors are hidden before the grid-level paste, so the pasted values are not
                    // mixed with an open editor's pending value.
                    HideEditors(false);
                    commandPaste_Execute(null, null);
                    break;
                case Keys.G | Keys.Control:
                {
                    returnVal = true;

                    ProcessGridKey_GotoDialog();

                    break;
                }
                case Keys.C | Keys.Control:
                    // Grid copy runs only when no editor change is in progress; while an edit is
                    // underway the key is left for the editor's own text copy.
                    if (currentGrid.editor == null || !currentGrid.editor.Visible || !currentGrid.editor.isChangeStarted)
                    {
                        KeyboardTriggeredCopy();
                    }
                    break;
                // Ctrl+S is reported as handled here and has no other effect in this handler.
                case Keys.S | Keys.Control:
                    returnVal = true;
                    break;
            }
        }

        /// <summary>
        /// Main key dispatcher for the grid. It returns true when the key was handled. It returns
        /// false early, without touching the grid, when the active editor should keep the key for
        /// its own text, list or drop-down handling.
        /// </summary>
        private bool ProcessGridKey(object sender, KeyEventArgs e)
        {
            bool returnVal = false;

            Keys key = e.KeyData;
            // Null when there is no editor or its control does not support an MRU list; the later
            // MRU test depends on this.
            var mruSupport = currentGrid.editor != null ? currentGrid.editor.control as IElredorSupportMRUList : null;

            // True only while an editor control is visible and has focus; every editor-related
            // exemption below depends on it.
            bool isChageInEditor = currentGrid.editor != null &&
                                   currentGrid.editor.control != null &&
                                   currentGrid.editor.control.Visible &&
                                   currentGrid.editor.Focused;

            bool isChangeStared = isChageInEditor && currentGrid.editor.isChangeStarted;

            // If change started the navigation is allowed.
            if (isChangeStared)
            {
                // Once a change has started, navigation keys are allowed, so arrow keys can leave
                // the editor at the text boundaries.
                currentGrid.editor.isNavigationStarted = true;
            }

            bool isMultiline = isChangeStared && currentGrid.editor.editorType == ElredorDataGridEditorType.MultilineTextBox;
            bool isMruListDown = isChangeStared && mruSupport != null && mruSupport.MruListDroppedDown;

            // Left and Right move the caret inside an editor whose change has started, so they are
            // never used as grid navigation here.
            bool isLeftRight = isChangeStared && (Keys.Left == key || Keys.Right == key);

            // Up and Down go to a multiline text box or to an open MRU drop-down list instead of
            // moving between rows.
            bool isUpDownMulti = (isMultiline || isMruListDown) && (Keys.Up == key || Keys.Down == key);

            // F4 on a drop-down editor is left to the editor so it can open its own list.
            bool isDropDown = isChageInEditor && currentGrid.editor.IsDropDown() && Keys.F4 == key;
            // The caret-at-start and caret-at-end flags show whether Up or Down has reached the
            // edge of the editor's text in that direction.
            bool isTopPos = isChangeStared && currentGrid.editor.IsCursorStartPos() && !(Keys.Right == key);
            bool isEndPos = isChangeStared && currentGrid.editor.IsCursorEndPos() && !(Keys.Left == key);

            // True for Up or Down inside a multiline or MRU editor when the caret is not at the
            // matching edge. For example, Up with the caret in the middle of the text keeps the
            // key in the editor.
            bool isMultilineUpArrow = isUpDownMulti && (!isTopPos || Keys.Up != key) && (!isEndPos || Keys.Down != key);

            // With a started change whose navigation flag is not set, only Tab and Shift+Tab are
            // let through to the grid.
            bool isKeyNotSupported = isChangeStared &&
                                     !currentGrid.editor.isNavigationStarted &&
                                     ((Keys.Shift | Keys.Tab) != key) &&
                                     !(Keys.Tab == key);

            // Home, End and the listed Control combinations stay in editors that define a
            // cursor-position property, so they move the caret rather than the grid's current
            // cell.
            bool isChangeCursorPos = isChangeStared &&
                                     !ElredorString.IsEmpty(currentGrid.editor.properties.CursorPositionProperty) &&
                                     ((Keys.Control | Keys.Home) == key ||
                                     (Keys.Control | Keys.Space | Keys.RButton | Keys.LButton) == key ||
                                     Keys.End == key ||
                                     Keys.Home == key);

            bool isCheckSkipNavigation = true;

            if (currentGrid.properties.gridTypeDefault == ElredorDataGridType.ListView)
            {
                isCheckSkipNavigation = !(Keys.Left == key && Keys.Right == key);
            }

            // Any exemption returns false before the grid reacts, so the key reaches the editor
            // unchanged.
            if (!isCheckSkipNavigation || isLeftRight || isUpDownMulti || isDropDown || isChangeCursorPos || isKeyNotSupported || isMultilineUpArrow)
            {
                return returnVal;
            }

            // The row and cell stay null while no row or column is active; ProcessGridKey_Control
            // receives the cell and checks it for null.
            ElredorDataGridRow row = null;
            if (rowOnEdit > -1)
            {
                row = currentGrid.rows.GetRowAtVisibleIndex(rowOnEdit);
            }

            ElredorDataGridCell cell = null;
            if (colOnEdit > -1 && row != null)
            {
                cell = row[(long)colOnEdit];
            }

            // Before acting on the key, the editor's current value is pushed to the grid through
            // OnEditorValueChanged. This way commits, moves and commands see what the user typed.
            // It is skipped for show-only editors, non-editable cells and editors that implement
            // their own text handling.
            if (currentGrid.editor != null &&
                !currentGrid.editor.properties.ShowOnly &&
                currentGrid.editor.Visible &&
                cell != null &&
                (cell.IsEditable() && !currentGrid.editor.isEditorTextImplemented))
            {
                OnEditorValueChanged(currentGrid.editor.control, currentGrid.editor._Value);
            }

            // Cleared before every dispatched key.
            tabIn = false;
            switch (e.KeyData)
            {
                case Keys.Return:
                {
                    #region Return

                    // In a ListView grid, Return does nothing in this switch and falls through to
                    // the later handlers.
                    if (currentGrid.properties.gridTypeDefault != ElredorDataGridType.ListView)
                    {
                        if (currentGrid.editor != null && currentGrid.editor.Visible && currentGrid.editor.isChangeStarted)
                        {
                            ElredorDataGridEditorType type = currentGrid.editor.editorType;

                            // These editor types can use Return themselves, for example for a new
                            // line in multiline or rich text, so an edit already in progress keeps
                            // the key.
                            if (type == ElredorDataGridEditorType.ReferenceBox ||
                                type == ElredorDataGridEditorType.MultilineTextBox ||
                                type == ElredorDataGridEditorType.RichTextBox ||
                                type == ElredorDataGridEditorType.Custom)
                            {
                                break;
                            }
                        }

                        // In all other cases Return commits or moves through
                        // ProcessGridKey_SetEditor_AddNewRow and is reported as handled.
                        ProcessGridKey_SetEditor_AddNewRow(e);

                        returnVal = true;
                    }

                    break;

                    #endregion
                }

                case Keys.Escape:
                {
                    #region Escape

                    if (currentGrid.editor != null && currentGrid.editor.Visible && currentGrid.editor.Focused)
                    {
                        // Escape reverts the focused editor's pending change; returnVal stays
                        // false, so the later handlers still see the key.
                        currentGrid.editor.Undo();
                    }

                    break;

                    #endregion
                }

                // F4 and this combined Keys value share one path. For an editor without a
                // drop-down they open the text edit dialog instead.
                case Keys.Back | Keys.Space | Keys.Alt:
                case Keys.F4:
                {
                    #region F4

                    if (currentGrid.editor == null || !currentGrid.editor.IsDropDown())
                    {
                        ShowTextEditDialog();
                        break;
                    }

                    // The drop-down is not opened when the grid forbids editing, unless the row is
                    // an editable new row. It is also not opened when FocusToEditor returns true.
                    if ((currentGrid.properties.allowEdit == false && (row == null || !row.IsEditableNewRow())) ||
                        FocusToEditor(colOnEdit, rowOnEdit))
                    {
                        break;
                    }

                    // ShowDropDown toggles the list, so pressing F4 again closes a list that is
                    // already open.
                    ShowDropDown();

                    break;

                    #endregion
                }
                // This combined Keys value closes the editor's drop-down without opening the text
                // dialog, unless there is no editor or FocusToEditor returns true.
                case Keys.RButton | Keys.MButton | Keys.Space | Keys.Alt:
                {
                    #region Alt Down
                    if (currentGrid.editor == null || FocusToEditor(colOnEdit, rowOnEdit))
                    {
                        break;
                    }

                    currentGrid.editor.ShowDropDown = false;

                    break;

                    #endregion
                }
                case Keys.F2:
                {
                    #region F2

                    ProcessGridKey_SetEditMode();

                    break;

                    #endregion
                }

                case Keys.Delete:
                {
                    #region Delete

                    // Delete needs keyboardDelete, and the grid must allow deleting or unmarking
                    // rows.
                    if (!keyboardDelete)
                    {
                        break;
                    }

                    if ((!currentGrid.properties.allowDelete && !currentGrid.properties.allowUnmark))
                        break;
                    // With no visible editor, Delete removes or unmarks the current selection
                    // through the selection object.
                    if (currentGrid.editor == null || !currentGrid.editor.Visible)
                    {
                        selection.DeleteInternal();

                        break;
                    }

                    // With a visible editor, Delete is treated as the start of a text change, so
                    // the editor deletes characters instead of rows.
                    if (currentGrid.editor != null)
                        currentGrid.editor.isChangeStarted = true;

                    break;

                    #endregion
                }
            }

            // The three handlers below always run after the switch, in this order, and share
            // returnVal by reference, so any one of them can mark the key handled.
            ProcessGridKey_Control(e, ref returnVal, cell);

            ProcessGridKey_ShiftKey(e, ref returnVal);

            ProcessGridKey_Navigation(e, ref returnVal);


            return returnVal;
        }

        #endregion

        #region ElredorFind dialog event handlers

        /// <summary>
        /// Runs a forward search from the find dialog and moves the current cell to the first
        /// match. It searches the active column, or the first default column when none is active.
        /// It returns whether a match was found.
        /// </summary>
        private bool FindDialog_OnFindNext(object sender, EventArgs e)
        {
            DataGridFindDialog dialog = (DataGridFindDialog)sender;
            FindControl findControl = null;

            int col = colOnEdit;

            findControl = dialog.findControl;

            ElredorDataGridColumn findColumn = null;

            if (col > -1)
            {
                findColumn = currentGrid.properties.defaultColumns[col];
            }
            else
            {
                findColumn = currentGrid.properties.defaultColumns[0];
            }

            // With incremental search checked, the search text and parameters are stored on the
            // column; otherwise the stored increment string is cleared.
            if (findControl.chkIncrementSearch.Checked && findColumn != null)
            {
                findColumn.incrementSearchString = findControl.searchString;
                findColumn.incrementSearchParameters = findControl.searchParams;
            }
            else if (findColumn != null)
            {
                findColumn.incrementSearchString = string.Empty;
            }

            int foundRow = 0;
            int foundColumn = 0;

            // lastSearchedRow is passed by reference, so each Find Next continues after the
            // previous match in that column instead of restarting.
            if (currentGrid.Search(findControl.searchString, ref findColumn.lastSearchedRow,
                ref foundRow, ref foundColumn, -1, col, findControl.searchParams, true, false))
            {
                // Moves the current cell to the found row and column with the flag set shown, so
                // the match becomes the active cell.
                MoveTo(foundRow, foundColumn, false, true, true, false);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Replaces the text in the current cell only, and returns false when no cell is active.
        /// </summary>
        private bool FindDialog_OnReplace(object sender, EventArgs e)
        {
            DataGridFindDialog dialog = (DataGridFindDialog)sender;
            FindControl findControl = null;

            int col = colOnEdit;

            findControl = dialog.findControl;

            if (rowOnEdit > -1 && col > -1)
            {
                string replaceString = findControl.replaceString;

                // DisplayingColumns[col].index turns the on-screen column position into the
                // column's own index, which Replace expects.
                currentGrid.Replace(replaceString, rowOnEdit, currentGrid.properties.DisplayingColumns[col].index);
                Invalidate(false);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Replaces every match in the active column across the visible rows only; collapsed or
        /// filtered-out rows are left unchanged.
        /// </summary>
        private bool FindDialog_OnReplaceAll(object sender, EventArgs e)
        {
            DataGridFindDialog dialog = (DataGridFindDialog)sender;
            FindControl findControl = null;

            int col = colOnEdit;

            findControl = dialog.findControl;

            if (col > -1)
            {
                ArrayList rows = currentGrid.Rows.GetVisibleRowsArray();

                int count = rows.Count;

                // col is reused to hold the column's own index, converted from the displayed
                // position, for each row's FindAndReplace call.
                col = currentGrid.properties.DisplayingColumns[col].index;

                for (int i = 0; i < count; i++)
                {
                    ((ElredorDataGridRow)rows[i]).FindAndReplace(
                        findControl.searchString, findControl.replaceString, col, findControl.searchParams);
                }

                Invalidate(false);

                return true;
            }

            return false;
        }

        #endregion ElredorFind dialog event handlers

        #region Private methods

        // Shows editor text if the editor is not shown only.
        internal void ShowEditorText(bool isNew, bool restVal, int icol, int irow, ElredorDataGridEditor editor)
        {
            // Show-only editors and calls with restVal false keep whatever value the editor
            // already holds.
            if (editor.showOnly)
            {
                return;
            }

            if (!restVal)
            {
                return;
            }

            if (!isNew)
            {
                ElredorDataGridRow row = currentGrid.rows.GetRowAtVisibleIndex(irow);

                if (row != null)
                {
                    // A column index of -1 stands for the tree column, so the row node's text is
                    // loaded instead of a cell value.
                    if (icol > -1)
                    {
                        editor.InitControlValue(row.cells[(long)icol].Value);
                    }
                    else
                    {
                        editor.InitControlValue(row.node.text);
                    }
                }
            }
            else if (topEmptyNewRow != null)
            {
                editor.InitControlValue(topEmptyNewRow.cells[(long)icol].Value);
            }
        }

        // Shows editor
        internal void ShowEditor(bool isTopEmptyNewRow, bool restVal, int icol, int irow,
            ElredorDataGridEditor editor, bool visible)
        {
            // Only one editor is shown at a time, so any other open editor is hidden first.
            HideEditors(false);

            // The value-change handler is detached before the value is initialized, so loading the
            // cell's value is not reported as a user edit. SetEditor attaches it again afterwards.
            editor.ValueChanged -= new ValueChangedHandler(OnEditorValueChanged);

            editor.isChangeStarted = false;
            editor.isNavigationStarted = false;

            bool editorIsVisible = false;
            editor.ReadOnly = false;

            // When the editor may appear in read-only cells, a non-editable cell gets a read-only
            // editor that is always shown, whatever the visible argument says.
            if (editor.showEditorInReadOnlyCells)
            {
                if (!currentGrid.rows.IsEditable(icol, irow))
                {
                    editor.ReadOnly = true;
                    editorIsVisible = editor.ReadOnly;
                }
                else
                {
                    editorIsVisible = visible;
                }
            }
            else
            {
                editorIsVisible = visible;
            }

            ShowEditorText(isTopEmptyNewRow, restVal, icol, irow, editor);

            editor.Visible = editorIsVisible;

            if (visible)
            {
                // Focus is not given to the editor while a mouse button is down.
                if (!mouseRightDown && !mouseLeftDown)
                {
                    // The value is saved before Focus and written back after it, so whatever
                    // focusing does to the value, the value just loaded from the cell survives.
                    object val = editor._Value; // Preserve editor value.
                    if (!editor.isFixedWidth)
                    {
                        editor.Focus();
                    }

                    editor._Value = val;        // Restore editor value.
                }

                // The grid takes focus itself, and setEditorFocus records that an editor was shown
                // with visible set.
                Focus();

                setEditorFocus = true;
            }
        }

        /// <summary>
        /// Returns the cell's editor, or the tree editor for column -1, and positions its control
        /// for the given cell. It returns null when no row exists at the visible index irow.
        /// </summary>
        internal ElredorDataGridEditor GetEditor(bool isNewRow, int icol, int irow, bool setCellIds, bool isVisible)
        {
            ElredorDataGridColumn column = currentGrid.DisplayingColumns[icol];
            ElredorDataGridEditor returnVal = null;

            ElredorDataGridRow row = currentGrid.rows.GetRowAtVisibleIndex(irow);
            ElredorDataGridCell cell = null;
            if (row != null)
            {
                cell = row.cells[(long)icol];
            }

            if (cell != null)
            {
                returnVal = icol > -1 ? cell.Editor : treeEditor;

                // The stored column and row let ShowDropDown tell whether the editor already
                // belongs to the active cell.
                if (setCellIds)
                {
                    returnVal.column = icol;
                    returnVal.row = irow;
                }

                if (returnVal.control != null)
                {
                    currentGrid.SetEditorControl(returnVal.control, column, isNewRow, icol, irow, null);

                    // A hidden editor is moved above the client area by its own height, so it can
                    // be prepared without being seen.
                    if (!isVisible)
                    {
                        returnVal.control.Top = -returnVal.control.Height;
                    }

                    // Enumeration boxes are told whether the underlying cell is mandatory; the
                    // cell is looked up by the column's display name.
                    if (returnVal.control is ElredorDataGridEnumerationBox && irow > -1)
                    {
                        ((ElredorDataGridEnumerationBox)returnVal.control).SetMandatory(
                            currentGrid.rows.GetRowAtVisibleIndex(irow)[column.displayName]._Mandatory);
                    }
                }
            }

            return returnVal;
        }

        // Sets operation editor for the cell
        internal void SetEditor(bool isNewRow, bool restVal, int icol, int irow, bool visible)
        {
            setEditorFocus = false;

            ElredorDataGridColumn column = currentGrid.DisplayingColumns[icol];

            ElredorDataGridRow row = currentGrid.rows.GetRowAtVisibleIndex(irow);
            ElredorDataGridCell cell = null;
            if (row != null)
            {
                cell = row.cells[(long)icol];
            }

            // An existing read-only cell gets no editor unless its editor is allowed in read-only
            // cells; in that case currentGrid.editor is left unchanged.
            if (!isNewRow && !currentGrid.rows.IsEditable(icol, irow) && cell != null && !cell.Editor.showEditorInReadOnlyCells)
            {
                return;
            }

            currentGrid.editor = GetEditor(isNewRow, icol, irow, true, true);
            if (currentGrid.editor != null && currentGrid.editor.control != null)
            {
                ShowEditor(isNewRow, restVal, icol, irow, currentGrid.editor, visible);

                // Only editors that are not show-only report value changes back to the grid.
                if (!currentGrid.editor.showOnly)
                {
                    currentGrid.editor.ValueChanged += new ValueChangedHandler(OnEditorValueChanged);
                }
            }
        }

        /// <summary>
        /// Toggles the drop-down of the active cell's editor. It does nothing unless both colOnEdit
        /// and rowOnEdit are set.
        /// </summary>
        internal void ShowDropDown()
        {
            if (colOnEdit < 0)
            {
                return;
            }

            if (rowOnEdit < 0)
            {
                return;
            }

            if (currentGrid.editor != null && currentGrid.editor.control != null)
            {
                // The editor is rebuilt for the active cell when it is hidden or was set up for
                // another cell.
                if (!currentGrid.editor.Visible || currentGrid.editor.column != colOnEdit ||
                    currentGrid.editor.row != rowOnEdit)
                {
                    SetEditor(false, true, colOnEdit, rowOnEdit, true);
                }
            }

            if (currentGrid.editor != null)
            {
                // Opening a drop-down counts as the start of a change, which changes how
                // ProcessGridKey treats later keys.
                currentGrid.editor.isChangeStarted = true;

                if (currentGrid.editor.control != null)
                {
                    currentGrid.editor.Visible = true;
                    currentGrid.editor.Focus();
                    currentGrid.editor.ShowDropDown = !currentGrid.editor.ShowDropDown;
                }
            }
        }

        /// <summary>
        /// Writes every property named in incompletedProps back to itself through reflection, so
        /// each setter runs again with the value it already holds.
        /// </summary>
        private void ResetIncompletedProps()
        {
            if (masterGrid.properties.incompletedProps.Count > 0)
            {
                // The names are copied first, so the loop still works if a re-run setter changes
                // the original list.
                ArrayList props = new ArrayList();

                int count, i;
                for (count = masterGrid.properties.incompletedProps.Count, i = 0; i < count; i++)
                {
                    props.Add(masterGrid.properties.incompletedProps[i]);
                }

                PropertyInfo info = null;
                for (int k = 0; k < props.Count; k++)
                {
                    info = masterGrid.properties.GetType().GetProperty(props[k].ToString());

                    info.SetValue(masterGrid.properties, info.GetValue(masterGrid.properties, null), null);
                }
            }
        }

        /// <summary>
        /// Removes the column components of the current grid and of every detail grid setting.
        /// </summary>
        private void RemoveComponents()
        {
            RemoveComponentsFromView(currentGrid.properties.columns);

            for (int i = 0; i < detailGridSettings.Count; i++)
            {
                RemoveComponentsFromView(detailGridSettings[i].columns);
            }
        }

        private void RemoveComponentsFromView(ElredorDataGridColumnCollection columns)
        {
            // Only with a designer host are the columns cleared, and custom-control editors are
            // first reset to the None editor type.
            if (GridIDesignerHost != null)
            {
                for (int i = 0; i < columns.Count; i++)
                {
                    if (columns[i].Editor.customControl != null)
                    {
                        columns[i].Editor.EditorType = ElredorDataGridEditorType.None;
                    }
                }

                columns.Clear();
            }

            // The grid owning the column collection is disposed whether or not a designer host
            // exists.
            if (columns.properties.grid != null)
            {
                columns.properties.grid.Dispose();
            }
        }

        private void LoadResources()
        {
            // Bitmaps are scaled for the current DPI before they are stored.
            this.expandImage = ElredorDPIUtilities.ScaleBitmap(Properties.Resources.Expand);
            this.collapseImage = ElredorDPIUtilities.ScaleBitmap(Properties.Resources.Collapse);
            this.gridNewRowIcon = ThemeManager.ElredorThemedStyles.DataGrid.GridNewImage;
            // The disabled new-row icon is the themed new-row image tinted with
            // SystemColors.ControlDark.
            this.gridNewRowIconDisabled = ThemeManager.ElredorThemeManager.ApplyHighLightColoring(ThemeManager.ElredorThemedStyles.DataGrid.GridNewImage, SystemColors.ControlDark);
            Bitmap editBitmap = ElredorDPIUtilities.ScaleBitmap(Properties.Resources.EditRowIcon);
            // The edit and delete row bitmaps are made transparent before they are stored.
            editBitmap.MakeTransparent();
            this.editRowImage = editBitmap;
            Bitmap deleteBitmap = ElredorDPIUtilities.ScaleBitmap(Properties.Resources.DeleteRowIcon);
            deleteBitmap.MakeTransparent();
            this.deleteRowImage = deleteBitmap;
            this.mandatoryImage = ElredorDPIUtilities.ScaleBitmap(Properties.Resources.Mandatory.ToBitmap());
            this.errorMark = ElredorDPIUtilities.ScaleBitmap(Properties.Resources.ErrorMark.ToBitmap());
            // Cursors are loaded by resource name for drag indication and sort direction.
            this.cursorToDown = Utilities.LoadCursor("Images.Down.CUR");
            this.cursorToRight = Utilities.LoadCursor("Images.Right.CUR");
            this.cursorAssending = Utilities.LoadCursor("Images.Assending.CUR");
            this.cursorDessending = Utilities.LoadCursor("Images.Dessending.CUR");
        }

        private void ResetConditionalFormattingInProfile(object sender, EventArgs profileEvent)
        {
            // Conditional formatting stored in the profile is cleared only when the grid saves to
            // a profile and a profile exists.
            if (SaveInProfile && profile != null)
            {
                profile.ClearAllColumnCFConditions();
            }
        }
        #endregion

        #region Commands

        private void commandOptimize_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            // Sizes only the active column; nothing happens when no column is active.
            if (colOnEdit > -1)
            {
                currentGrid.AutoResizeColumns(colOnEdit);
            }
        }

        /// <summary>
        /// Sizes every non-fixed default column to its widest content plus icon and image width,
        /// then recalculates scrolling and repaints.
        /// </summary>
        private void commandOptimizeAll_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            // commandAutoFill toggles AutoFillColumns, so calling it here turns auto-fill off
            // before the computed widths are applied.
            if (AutoFillColumns)
            {
                commandAutoFill.OnExecute(this);
            }

            bool isTreeGroupType = currentGrid.properties.gridType == ElredorDataGridType.TreeStyleGroupType;

            int calculatedWidthFirstColumn = 0;
            int widthFirstColumn = 0;
            int afterwards = 0;
            int helphelp = 0;

            // In a tree-style group grid, the first column also needs the extra sub-width returned
            // by GetOptimizedSubWidthFirstColumn.
            if (isTreeGroupType)
            {
                helphelp = currentGrid.GetOptimizedSubWidthFirstColumn();
            }

            int internalWidth = 0;
            for (int i = 0; i < currentGrid.properties.defaultColumns.Count; i++)
            {
                column = currentGrid.properties.defaultColumns[i];
                if (!column.dataFixed)
                {
                    // First column of a tree group grid: it takes the larger of header text plus
                    // icons and content plus sub-width. For example, icons and image 20, content
                    // 100, header 80 and sub-width 30 give 150; a header of 200 gives 220.
                    if (isTreeGroupType && i == 0)
                    {
                        calculatedWidthFirstColumn = currentGrid.rows.MaxTextWidthInColumn(column.index, false);
                        widthFirstColumn = column.TextWidth();
                        afterwards = widthFirstColumn > calculatedWidthFirstColumn ? widthFirstColumn : calculatedWidthFirstColumn;
                        internalWidth = currentGrid.GetColumnIconsSubWidth(column) + column.ImageWidth();

                        if (internalWidth + afterwards < internalWidth + helphelp + calculatedWidthFirstColumn)
                        {
                            internalWidth = internalWidth + helphelp + calculatedWidthFirstColumn;
                        }
                        else
                        {
                            internalWidth += afterwards;
                        }
                    } 
                    else
                    {
                        // Every other column is its widest text (the true argument) plus icon and
                        // image width.
                        internalWidth = currentGrid.rows.MaxTextWidthInColumn(column.index, true) +
                                    currentGrid.GetColumnIconsSubWidth(column) + column.ImageWidth();
                    }

                    column.width = internalWidth;
                }
            }

            // The total width is recalculated and the horizontal scroll bar is forced on, so the
            // wider layout can be scrolled.
            currentGrid.properties.defaultColumns.RecalcTotalWidth();
            currentGrid.showHScroll = true;
            currentGrid.hScroll.SetMaximumValue();
            masterGrid.paintFirstTime = true;
            _Refresh();
        }

        private void commandUnfreezePanes_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            // A freezingFieldCount of -1 means no frozen columns, so this only runs when panes are
            // frozen.
            if (currentGrid.freezingFieldCount > -1)
            {
                moveByColumns = false;
                currentGrid.hScroll.SetMaximumValue();
                currentGrid.freezingFieldCount = -1;
                Invalidate(false);
                // The scroll value is set after the frozen count is cleared and the grid is
                // invalidated.
                currentGrid.hScroll.Value = 1;
            }
        }

        private void commandFreezePanes_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            // Freezes at the active column, relative to the leftmost visible column; the grid
            // repaints explicitly only when the horizontal scroll value is 1 or less.
            EnableFreezing(colOnEdit, currentGrid.columnLeftIndex);
            if (currentGrid.hScroll.Value <= 1)
            {
                Invalidate(false);
            }
        }

        private void commandColumnEditor_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            ColumnEditor frm = new ColumnEditor(IElredorApplication.GetExplorerFromCurrentThread());
            frm.ShowDialogEx(this);
        }

        private void commandAutoFill_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            // Toggles auto-fill; turning it on also unfreezes panes.
            AutoFillColumns = !AutoFillColumns;

            if (AutoFillColumns)
            {
                commandUnfreezePanes.OnExecute(this);
            }
        }

        private void commandResetDefault_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            profile.ResetDefault();
        }

        /// <summary>
        /// Opens the column grouping form, bound to the grid's captions, displayed columns and full
        /// column set.
        /// </summary>
        private void commandColumnGroupping_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            ColumnGrouppingForm frm = new ColumnGrouppingForm(IElredorApplication.GetExplorerFromCurrentThread());

            frm.elredorGroupping.columnsCaptions = currentGrid.properties.columnsCaptions;
            frm.elredorGroupping.defaultColumns = currentGrid.properties.DisplayingColumns;
            frm.elredorGroupping.columns = currentGrid.properties.columns;
            frm.elredorGroupping.dataGrid = this;
            frm.elredorGroupping.InitColumnsCaption();

            frm.ShowDialog();
        }

        /// <summary>
        /// Hides every selected column and clears the column selection; with no selected columns it
        /// hides the active column.
        /// </summary>
        private void commandColumnHide_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            if (selection.columns.Count > 0)
            {
                for (int i = 0; i < selection.columns.Count; i++)
                {
                    selection.Columns[i].DefaultVisible = false;
                }
                selection.Columns.Clear();
            }
            else
            {
                currentGrid.properties.defaultColumns[colOnEdit].DefaultVisible = false;
            }

            // With auto-fill on, a non-empty size and updates finished, the column anchors are
            // recomputed to fill the space; otherwise the horizontal scroll bar is reset.
            if (currentGrid.properties.autoFillColumns && (Width > 0 && Height > 0) && currentGrid.rows.endUpdate)
            {
                currentGrid.CalcTopVisibleRowsHeight();
                currentGrid.properties.defaultColumns.ResetAnchors();
            }
            else
            {
                currentGrid.hScroll.Reset();
            }

            _Refresh();
        }

        private void commandShowAllColumns_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            DefaultColumnCollection defaultColumns = currentGrid.properties.defaultColumns;
            ArrayList visibleColumns = currentGrid.properties.allVisibleColumns;

            int count = visibleColumns.Count;
            // Sets DefaultVisible on every column in allVisibleColumns.
            for (int i = 0; i < count; i++)
            {
                ((ElredorDataGridColumn)visibleColumns[i]).DefaultVisible = true;
            }

            if (currentGrid.properties.autoFillColumns && (Width > 0 && Height > 0) && currentGrid.rows.endUpdate)
            {
                currentGrid.CalcTopVisibleRowsHeight();
                defaultColumns.ResetAnchors();
            }

            // Asks for both scroll bars to be reset on the next refresh.
            currentGrid.bBothScrollReset = true;

            _Refresh();
        }

        private void commandGrouppingColumns_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            GrouppingColumnsForm frm = 
                new GrouppingColumnsForm(IElredorApplication.GetExplorerFromCurrentThread());

            frm.ShowDialogEx(this);
        }

        private void commandRangeConditions_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            // Range conditions are offered only outside list view and for a valid active default
            // column.
            if (!currentGrid.properties.ctrl.isListView && colOnEdit > -1 &&
                colOnEdit < currentGrid.properties.defaultColumns.Count)
            {
                // The dialog receives the value range of every default column, in column order,
                // and opens on the active one.
                ArrayList range = new ArrayList();
                foreach (ElredorDataGridColumn column in currentGrid.properties.defaultColumns)
                {
                    range.Add(column.valueRange);
                }

                RangeConditionDialog rng = new RangeConditionDialog((ElredorDataGridValueRange[])range.ToArray(typeof(ElredorDataGridValueRange)), colOnEdit, IElredorApplication.GetExplorerFromCurrentThread());
                rng.ShowDialog(this);

                if (rng.DialogResult == ElredorDialogResult.OK)
                {
                    // On OK, every row's cached conditional-formatting mark is set to unknown so
                    // it is worked out again on the next paint.
                    foreach (ElredorDataGridRow row in currentGrid.Rows)
                    {
                        row.rowMarkByColumnHash = ElredorDataGridRow.ConditionalFormattingUnknown;
                    }

                    foreach (ElredorDataGridColumn column in currentGrid.properties.defaultColumns)
                    {
                        ValidateRangeRemark(column);
                    }

                    Invalidate(false);
                }
            }
        }

        /// <summary>
        /// Makes the column's top and bottom value arrays match the configured counts, then
        /// re-checks the range mark of that column in every row.
        /// </summary>
        private void ValidateRangeRemark(ElredorDataGridColumn column)
        {
            bool min = column.valueRange.minAvailable;
            bool max = column.valueRange.maxAvailable;
            
            if (min || max)
            {
                ElredorDataGridFunctionEvaluator.IElredorDataGridEvaluatorRangeNumeric evaluator = column.valueRange.evaluator._Evaluator as ElredorDataGridFunctionEvaluator.IElredorDataGridEvaluatorRangeNumeric;

                if (evaluator != null)
                {
                    // An array is rebuilt only when its range bound is enabled and its length
                    // differs from the configured count, for example 3 top values held while
                    // topValuesCount is 5.
                    bool reinitMax = max && (column.valueRange.maxValues.Count != column.valueRange.topValuesCount);
                    bool reinitMin = min && (column.valueRange.minValues.Count != column.valueRange.bottomValuesCount);

                    if (reinitMin || reinitMax)
                    {
                        column.valueRange.ResetArrays(reinitMin, reinitMax);
                    }
                }
            }

            int nRows = currentGrid.rows.AllRowsCount;
            int colIndex = column.index;

            // AllRows is used instead of visible rows, so hidden rows get up-to-date marks as
            // well.
            ArrayList allRows = currentGrid.rows.AllRows;
            for (int i = 0; i < nRows; i++)
            {
                column.ValidateRangeRemarkOnly(((ElredorDataGridRow)allRows[i]).cells[colIndex]);
            }
        }

        private void KeyboardTriggeredCopy()
        {
            // With exactly one selected row and an active cell, only that cell's display text is
            // copied; any other selection goes through the full copy command.
            if (selection.rows.Count == 1 && colOnEdit >= 0 && rowOnEdit >= 0)
            {
                string takenText = currentGrid.DisplayingColumns[colOnEdit].GetCellDisplayingText(selection.rows[0]);
                // Clipboard.SetText rejects an empty string, so empty cell text clears the
                // clipboard instead.
                if (takenText == string.Empty)
                {
                    Clipboard.Clear();
                }
                else
                {
                    Clipboard.SetText(takenText);
                }
            }
            else
            {
                commandCopy_Execute(null, null);
            }
        }

        /// <summary>
        /// Puts the selection on the clipboard in up to three formats: plain text, a grid-specific
        /// cell format and RTF. Each format is added only when it is not empty.
        /// </summary>
        private void commandCopy_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            string separatedText = selection.GetSeparatedText(true, false).ToString();
            string stringForClipBoard = selection.GetClipboardText();
            string rtf = selection.GetRtf(false).ToString();

            DataObject data = null;
            if (ElredorString.HasValue(separatedText))
            {
                data = new DataObject();
                data.SetData(DataFormats.Text, separatedText);
            }

            if (ElredorString.HasValue(stringForClipBoard))
            {
                if (data == null)
                {
                    // The DataObject is created only when a first non-empty format needs it, so an
                    // empty selection leaves the clipboard untouched.
                    data = new DataObject();
                }
                data.SetData("WELTADOR_ElredorDataGrid_Cells", stringForClipBoard);
            }

            if (ElredorString.HasValue(rtf))
            {
                if (data == null)
                {
                    data = new DataObject();
                }
                data.SetData(DataFormats.Rtf, rtf);
            }

            if (data != null)
            {
                Clipboard.SetDataObject(data);
            }

            // The mouse-down flag is cleared after copying.
            isMouseDown = false;
        }
        #endregion
    }
}
