/*
 * Handles mouse presses and pointer movement over the grid component. OnGridMouseDown runs the
 * MouseDown_Init, MouseDown_InitEx and MouseDown_InitSelection steps, then selects rows, cells,
 * nodes or columns through MouseDown_SelectItems, which can pass on to MouseDown_MouseDownEditor.
 * It then stores selection, column, URL-click and sort state in fields instead of raising those
 * events directly. On movement, MouseMove_Init finds the row, column and cell under the pointer,
 * clears the hover flags and sets tooltips, and MouseMove_Cursors sets the cursor and flags such
 * as onColumnSeperator, onRowSeperator, dragEnable, onFieldSorting, onSelectField, onUrl and
 * cursorPos. The next mouse-down reads those flags, so the flags from the last move decide what a
 * press does.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Windows.Forms;
using Weltador.Elredor.Windows.Forms.Interfaces;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    public partial class ElredorDataGridComponent : IDisposable
    {
		// ************************************** Event handlers **************************************
        private void MouseDown_MouseDownEditor(object sender)
        {
            // Presses sent by an ElredorDataGridEditor are ignored here; only presses from other
            // senders reach the editor and focus logic below.
            if (!(sender is ElredorDataGridEditor))
            {
                // With single-click editing, the editor opens at colOnEdit/rowOnEdit on the press
                // itself. Focus moves only when both bButtonClicked and setEditorFocus are true.
                if (this.dataGrid.singleClickEdit)
                {
                    this.dataGrid.SetEditor(false, true, this.dataGrid.colOnEdit, this.dataGrid.rowOnEdit, true);
                    if (this.bButtonClicked)
                    {
                        if (this.dataGrid.setEditorFocus)
                        {
                            // A fixed-width editor leaves focus on the grid; any other editor
                            // takes focus itself.
                            if ((this.editor.isFixedWidth))
                            {
                                this.dataGrid.Focus();
                            }
                            else
                            {
                                this.editor.Focus();
                            }
                            // Clearing setEditorFocus means focus moves only once per request.
                            // Clearing both button flags makes later checks in this press see no
                            // button held, for example the !mouseRightDown test before editor
                            // creation in OnGridMouseDown.
                            this.dataGrid.setEditorFocus = false;
                            this.dataGrid.mouseLeftDown = false;
                            this.dataGrid.mouseRightDown = false;
                        }
                    }
                }
                else if (this.dataGrid.onUrl)
                {
                    // Without single-click editing, a press on a URL opens the editor only for a
                    // ReferenceBox editor. A null editor or any other editor type leaves it
                    // closed.
                    ElredorDataGridEditor cellEditor = this.GetCellEditor(this.dataGrid.rowOnEdit, this.dataGrid.colOnEdit);
                    if (cellEditor != null)
                    {
                        if (cellEditor.editorType == ElredorDataGridEditorType.ReferenceBox)
                        {
                            // Same call as for single-click editing, except that the second
                            // argument is false.
                            this.dataGrid.SetEditor(false, false, this.dataGrid.colOnEdit, this.dataGrid.rowOnEdit, true);
                        }
                    }
                }
                // editor may still be null here when no editor is open. The flag is set only on an
                // existing editor.
                if (this.editor != null)
                {
                    this.editor.isClickOnCell = true;
                }
            }
        }

        /// <summary>
        /// Chooses what a press selects from the hit state left by MouseDown_Init and the
        /// mouse-move flags. It selects whole rows for right presses, for colOnEdit -2 or for
        /// ListView grids. Otherwise it selects cells, or whole rows when SelectRowsOnly is set,
        /// merged groups or tree nodes.
        /// </summary>
        private void MouseDown_SelectItems(object sender, ElredorDataGridNode mdNode)
        {
            ElredorDataGridSelection selection = this.dataGrid.selection;
            // Once this branch finds an md_row it always returns, at one of the two returns below.
            // With md_row null it falls through to the cell and node checks.
            if ((this.dataGrid.mouseRightDown || this.dataGrid.colOnEdit == -2 || this.properties.gridTypeDefault == ElredorDataGridType.ListView))
            {
                if ((this.md_row != null))
                {
                    // && binds tighter than ||, so the test is mouseLeftDown || (mouseRightDown &&
                    // !inSelection). A right press inside the current selection keeps that
                    // selection. Nothing is selected while dragEnable is set or when rowOnEdit is
                    // negative.
                    if ((!this.dataGrid.dragEnable && this.dataGrid.rowOnEdit > -1 && (this.dataGrid.mouseLeftDown || this.dataGrid.mouseRightDown && !this.dataGrid.inSelection)))
                    {
                        selection.enableRect = true;
                        selection.rows.DefaultGroup.Select(this.md_row, this.dataGrid.rowOnEdit);
                        // When isSelected is already true there is no Invalidate here.
                        // OnGridMouseDown repaints later when isSelected is true and prevCell is
                        // null.
                        if (!this.dataGrid.isSelected)
                        {
                            this.dataGrid.Invalidate();
                            return;
                        }
                    }
                    return;
                }
            }
            // The else branch covers colMouseMove of 0 or 1, or a press that hit no md_row.
            if (this.dataGrid.colMouseMove > 1 && this.md_row != null)
            {
				// mouse not on the row header, nor the grid header
                if (selection.cursorPos == -1)
                {
					// mouse not in the selection rect
                    if (this.dataGrid.colOnEdit > -1)
                    {
						// mouse not on treenode
                        if (this.dataGrid.SelectRowsOnly)
                        {
                            // The clicked cell is kept in fourcedCell even though the whole row is
                            // selected.
                            this.fourcedCell = this.md_row.cells[(long)this.dataGrid.colOnEdit];
                            selection.rows.DefaultGroup.Select(this.md_row, this.dataGrid.rowOnEdit);
                            selection.enableRect = true;
                        }
                        else
                        {
                            // Records the clicked row on the column as its lastSearchedRow before
                            // selecting.
                            this.properties.defaultColumns[this.dataGrid.colOnEdit].lastSearchedRow = this.dataGrid.rowOnEdit;

                            // Only grouped columns (colOnEdit below groupedColumns.Count) of a
                            // merge-cell grid take this path. MergedCells writes the group's row
                            // into parent, and that row replaces rowOnEdit. parent starts at 0, so
                            // rowOnEdit becomes 0 if MergedCells leaves it unchanged.
                            if (this.properties.gridType == ElredorDataGridType.MergeCellGroupType && this.dataGrid.colOnEdit < this.properties.groupedColumns.Count)
                            {
                                int parent = 0;
                                this.rows.mergeCellGroup.MergedCells(this.dataGrid.colOnEdit, this.md_row, ref parent, true);
                                this.dataGrid.rowOnEdit = parent;

                                this.dataGrid.isSelected = true;
                            }
                            else
                            {
                                selection.enableRect = true;
                                selection.cells.DefaultGroup.Select(this.md_row.cells[(long)this.dataGrid.colOnEdit], this.dataGrid.rowOnEdit);
                                this.dataGrid.isSelected = true;
                            }
                        }
                    }
                    else if (this.dataGrid.colOnEdit == -1 && this.properties.gridType == ElredorDataGridType.TreeType && mdNode != null)
                    {
                        selection.nodes.DefaultGroup.Select(mdNode);
                        this.dataGrid.isSelected = true;
                    }
                    // Only a left press on a data column goes on to editor handling. A right press
                    // stops after selecting.
                    if (this.dataGrid.colOnEdit > -1 && this.dataGrid.mouseLeftDown)
                    {
                        this.MouseDown_MouseDownEditor(sender);
                        return;
                    }
                }
            }
            else
            {
                // A hit with no md_row but with a node selects that node.
                if (this.dataGrid.colMouseMove > 0 && md_row == null && mdNode != null)
                {
                    // While drag is enabled and nodes are already selected, the existing node
                    // selection is kept.
                    if (!dataGrid.dragEnable || selection.nodes.Count <= 0)
                    {
                        // This reduces to !mouseRightDown || !inSelection. A right press inside
                        // the selection leaves it unchanged.
                        if (!this.dataGrid.mouseRightDown || this.dataGrid.mouseRightDown && !this.dataGrid.inSelection)
                        {
                            selection.nodes.DefaultGroup.Select(mdNode);
                            this.dataGrid.isSelected = true;
                            return;
                        }
                    }
                }
                // isSelected is set without selecting anything, which causes the repaint in
                // OnGridMouseDown when prevCell is null.
                if (this.dataGrid.colMouseMove > 1 && md_row == null)
                {
                    this.dataGrid.isSelected = true;
                }
            }
        }

        /// <summary>
        /// Main mouse-down handler. It runs the init steps in order and stops when either of the
        /// first two returns false. It then selects or toggles, sets isMouseDown, collects drag
        /// rows and stores event arguments in fields. The event-staging part still runs when Shift
        /// is held.
        /// </summary>
        internal void OnGridMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Stores the press position in mouseDownSelect.
            mouseDownSelect = new System.Drawing.Point(e.Location.X, e.Location.Y);
            int eY = e.Y;
            int eX = e.X;
            ElredorDataGridSelection selection = dataGrid.selection;
            // Taken before anything changes the selection, so the row-event test below can tell
            // whether a row selection existed before this press.
            bool weHadRowSelection = selection.rows.Count > 0;
            ElredorDataGridNode mdNode = null;
            // MouseDown_Init can change eY and find mdNode through ref. MouseDown_InitEx and all
            // later code use that changed eY.
            if (!MouseDown_Init(e, ref mdNode, ref eY))
                return;
            if (!MouseDown_InitEx(eX, eY))
                return;
            MouseDown_InitSelection(eX, eY);
            // Shift, or a press on the detail drop-down button, skips all selection and expand
            // handling below.
            if ((Control.ModifierKeys != Keys.Shift && !dataGrid.onDetailDropDownButton))
            {
                // onRowSeperator comes from the last mouse move over a row boundary. A press there
                // starts no selection.
                if ((dataGrid.rowOnEdit > -1 && !dataGrid.onRowSeperator))
                {
                    // A press on a node's expand icon toggles expansion instead of selecting.
                    if (!onNodeExpandIcon)
                    {
                        MouseDown_SelectItems(sender, mdNode);
                        // An editor is created only when none exists, the column is editable at
                        // that row and the right button is not down. MouseDown_MouseDownEditor can
                        // clear mouseRightDown first.
                        if (editor == null && dataGrid.colOnEdit > -1 && rows.IsEditable(dataGrid.colOnEdit, dataGrid.rowOnEdit) && !dataGrid.mouseRightDown)
                        {
                            editor = dataGrid.GetEditor(false, dataGrid.colOnEdit, dataGrid.rowOnEdit, true, false);
                        }
                    }
                    else
                    {
                        if (mdNode != null && !dataGrid.mouseRightDown)
                        {
                            mdNode.Expanded = !mdNode.expanded;
                            // When no vertical scroll bar is visible after the toggle, the view
                            // scrolls back to the first row.
                            if (!vScroll.visible)
                                rowTopIndex = 0;
                            if (!this.dataGrid.isSelected)
                                this.dataGrid.Invalidate();
                        }
                    }
                }
                else if (this.dataGrid.rowMouseMove == 1 && this.dataGrid.colOnEdit > -1
                    && !this.dataGrid.dragEnable && !this.dataGrid.mouseRightDown)
                {
                    // On the column header row, the whole column is selected only when the last
                    // move set onSelectField (upper part of the header) and the pointer was not on
                    // the selection rectangle. The selection rectangle is turned off for a column
                    // selection.
                    if (this.dataGrid.selection.cursorPos == -1 && (this.dataGrid.onSelectField))
                    {
                        this.dataGrid.selection.enableRect = false;
                        this.dataGrid.selection.columns.DefaultGroup.Select(
                            this.properties.defaultColumns[this.dataGrid.colOnEdit]);
                        if (!this.dataGrid.isSelected)
                            this.dataGrid.Invalidate();
                    }
                }
                else if (this.dataGrid.rowMouseMove == 2 && this.dataGrid.colMouseMove > 1 && !this.dataGrid.mouseRightDown)
                {
                    // rowMouseMove 2 is the new-row line. Its cell in the clicked column is
                    // selected and an editor opened, with true as SetEditor's first argument.
                    this.dataGrid.selection.cells.DefaultGroup.Select(
                        this.dataGrid.topEmptyNewRow.cells[(long)this.dataGrid.colOnEdit], this.dataGrid.rowOnEdit);
                    this.dataGrid.SetEditor(true, true, this.dataGrid.colOnEdit, this.dataGrid.rowOnEdit, true);
                }
            }
            // Set on every press that passes the init steps. MouseMove_Init checks it and keeps
            // the separator flags and cursor unchanged while the button is held.
            this.dataGrid.isMouseDown = true;
            // Copies the selected rows into dragDataRows. In TreeStyleGroupType grids it also adds
            // every child row of each selected node.
            if ((setDragCollection))
            {
                for (int index = 0; (index < selection.rows.Count); index = (index + 1))
                {
                    properties.dragDataRows.Add(selection.rows[index]);
                }
                if ((selection.nodes.Count > 0 && properties.gridType == ElredorDataGridType.TreeStyleGroupType))
                {
                    for (int nodeIndex = 0; nodeIndex < selection.nodes.Count; nodeIndex++)
                    {
                        rows.treeStyleGroup.GetAllChildRows(selection.nodes[nodeIndex], properties.dragDataRows);
                    }
                }
            }
            // A repaint is forced only when there is no prevCell.
            if ((this.dataGrid.isSelected || this.onNewRow))
            {
                if (this.prevCell == null)
                {
                    this.dataGrid.Invalidate();
                }
            }
            // Stays null unless the row-selection branch below builds it.
            // OnSelectedRowIndexChanging at the end receives it even when null.
            ElredorSelectionChangeEventArgs rowSelectionChangeEvent = null;
            if ((this.dataGrid.rowOnEdit > -1 || this.dataGrid.colOnEdit > -1))
            {
                // Selection-change arguments are stored only when row or column changed and a
                // _SelectionChanged handler exists.
                if ((prevRow != dataGrid.rowOnEdit || prevColumn != dataGrid.colOnEdit))
                {
                    if (dataGrid.delayedEvents._SelectionChanged != null)
                    {
                        selectionChangeEventArgs = new ElredorSelectionChangeEventArgs(dataGrid.rowOnEdit, dataGrid.colOnEdit, md_row, e.Button);
                    }
                }
            }
            // Equal to prevRow != rowOnEdit || prevColumn != colOnEdit.
            if (prevRow != dataGrid.rowOnEdit || (prevRow == dataGrid.rowOnEdit && prevColumn != this.dataGrid.colOnEdit))
            {
                // A row event is built for a row-header press (colOnEdit below 0), when a row
                // selection existed before, or when the press moved to a row that is already
                // selected.
                if ((this.dataGrid.colOnEdit < 0 || weHadRowSelection || (this.md_row != null && prevRow != dataGrid.rowOnEdit && this.md_row.selected)))
                {
                    int rowEdited = this.dataGrid.rowOnEdit;
                    // A cell press after a row selection reports row -1 unless the clicked row is
                    // itself selected. Example: rows 3 and 4 selected and a press on column 2 of
                    // unselected row 7 gives rowEdited -1.
                    if ((this.dataGrid.colOnEdit > -1) && (weHadRowSelection))
                    {
                        if ((this.md_row == null || this.md_row.selected != true))
                            rowEdited = -1;
                    }
                    rowSelectionChangeEvent = new ElredorSelectionChangeEventArgs(rowEdited, this.dataGrid.colOnEdit, this.md_row, e.Button);
                    // The arguments are always built in this branch and are used by the changing
                    // event below. They are stored for SelectedRowIndexChanged only when a handler
                    // exists.
                    if (dataGrid.delayedEvents._SelectedRowIndexChanged != null)
                    {
                        selectedRowIndexChangeEventArgs = rowSelectionChangeEvent;
                    }
                }
            }
            // Column-index change arguments are stored only when the column changed and a handler
            // exists.
            if (prevColumn != dataGrid.colOnEdit && dataGrid.delayedEvents._SelectedColumnIndexChanged != null)
            {
                selectedColumnIndexChangeEventArgs =
                    new ElredorSelectionChangeEventArgs(dataGrid.rowOnEdit, dataGrid.colOnEdit, md_row, e.Button);
            }
            // URL-click arguments are built only for ReadOnlyUrl editors. They carry eX and the
            // possibly changed eY, plus the edited row and column.
            if (dataGrid.delayedEvents._ClickUrl != null && dataGrid.onUrl)
            {
                ElredorDataGridEditor ed = GetCellEditor(dataGrid.rowOnEdit, dataGrid.colOnEdit);
                if (ed != null && ed.editorType == ElredorDataGridEditorType.ReadOnlyUrl)
                {
                    clickUrlEventArgs = new ElredorMouseEventArgs(e.Button, e.Clicks, eX, eY, e.Delta);
                    clickUrlEventArgs.row = dataGrid.rowOnEdit;
                    clickUrlEventArgs.column = dataGrid.colOnEdit;
                }
            }
            // Sorting is armed only for a left press in the sortable part of a data column header,
            // off any separator, and when colDropIndex is -1 or on either side of the clicked
            // column. Example: with colOnEdit 3, a colDropIndex of -1, 3 or 4 arms it and 5 does
            // not.
            callSort = this.dataGrid.columnOrderingEnable && e.Button == MouseButtons.Left &&
                       this.dataGrid.onFieldSorting && !this.dataGrid.onColumnSeperator &&
                       this.dataGrid.colMouseMove >= this.dataGrid.colStartPosInBmp &&
                       this.dataGrid.rowMouseMove == 1 &&
                       (this.dataGrid.colOnEdit == this.properties.colDropIndex ||
                        this.dataGrid.colOnEdit + 1 == this.properties.colDropIndex || properties.colDropIndex == -1);
            // Unlike the stored arguments above, the changing event is raised right here during
            // the press.
            if (dataGrid.delayedEvents._SelectedRowIndexChanging != null)
            {
                this.dataGrid.delayedEvents.OnSelectedRowIndexChanging(rowSelectionChangeEvent);
            }
        }

        /// <summary>
        /// Resolves what lies under the pointer and fills the out parameters for the cursor logic.
        /// It resets the hover flags and fires MouseMove. It sets or removes the tooltip and
        /// reports URL hover through setUrlHand. It returns false after passing the move to
        /// MouseMoveOnCaptions when the pointer is above the column captions.
        /// </summary>
        private bool MouseMove_Init(ref ElredorDataGridColumn oColumn, ref ElredorDataGridRow oRow, ref ElredorDataGridCell oCell,
            System.Windows.Forms.MouseEventArgs e, int eY, ref int colorRow, ref int colorCol,
            ref bool refreshDropDown, ref bool setUrlHand)
        {
            // Column repositioning starts only with EE_COL_REORG permission, repositioning
            // enabled, a recorded xColReorderPos, left button down, no row drag, and a horizontal
            // move of more than 6 px. Example: xColReorderPos 100 starts at e.X 107, but not at
            // 105.
            IElredorExplorer explorer = IElredorApplication.GetExplorerFromCurrentThread();
            if ((explorer != null && explorer.Application.Security.IsPresObjectGranted(UISecurityPresentationObjects.EE_COL_REORG)
            && this.dataGrid.columnRepositionEnable && properties.xColReorderPos > 0 && Math.Abs(properties.xColReorderPos - e.X) > 6
            && e.X > 0 && this.dataGrid.mouseLeftDown && !properties.dragRows))
            {
                this.columnRepositionStarted = true;
            }
            if (properties.showColumnsCaption)
            {
                // The caption limit is columnsCaptionTop, less captionHeight when there is no
                // zoomed detail grid and a caption is shown. Example: columnsCaptionTop 40 and
                // captionHeight 20 send eY below 20 to the caption handler.
                if ((properties.columnsCaptionTop - (this.dataGrid.zoomedDetailGrid == null && (int)dataGrid.captionMode != (int)ElredorDataGridCaptionMode.None ?
                    dataGrid.captionHeight : 0) > eY))
                {
                    this.dataGrid.Cursor = this.dataGrid.cursor;
                    MouseMoveOnCaptions(e);
                    return false;
                }
            }
            // These flags are cleared on every move and set again by MouseMove_Cursors, so a press
            // reads only the state of the last move.
            dataGrid.dragEnable = false;
            dataGrid.onUrl = false;
            dataGrid.selection.cursorPos = -1;
            dataGrid.onSelectField = false;
            dataGrid.onFieldSorting = false;
            // Outside bounds, rowMouseMove, colMouseMove, colorRow and colorCol keep their earlier
            // values.
            if (((e.X > -1 && e.X < bounds.Width) && eY < bounds.Height))
            {
                // The column color comes from row 0 of displayingColsBmp. GetRowAndColumn returns
                // the row color and fills mouseRow and mouseCol. An eY of 0 or less is sampled at
                // y 2.
                colorCol = displayingColsBmp.GetPixel((((e.X > -1) || !true)) ? e.X : 0, 0).ToArgb();
                int mouseRow = -1; int mouseCol = -1;
                colorRow = this.GetRowAndColumn(((e.X > -1) || !true) ? e.X : 0, ((eY > 0) || !true) ? eY : 2, ref mouseRow, ref mouseCol).ToArgb();
                dataGrid.rowMouseMove = mouseRow;
                dataGrid.colMouseMove = mouseCol;
                if (dataGrid.delayedEvents._MouseMove != null)
                {
                    ElredorMouseEventArgs elredorMouseEvent = new ElredorMouseEventArgs(e.Button, e.Clicks, e.X, eY, e.Delta);
                    // The event reports row and column relative to the first data row and column
                    // in the bitmap.
                    elredorMouseEvent.row = dataGrid.rowMouseMove - dataGrid.rowStartPosInBmp;
                    elredorMouseEvent.column = dataGrid.colMouseMove - dataGrid.colStartPosInBmp;
                    dataGrid.delayedEvents.OnMouseMove(elredorMouseEvent);
                }
            }
            this.distance = 0;
            // rowM and colM are data indexes. Negative values mean header or row-header areas.
            // Example: colMouseMove 2 with colStartPosInBmp 2 gives colM 0, the first data column.
            rowM = dataGrid.rowMouseMove - dataGrid.rowStartPosInBmp;
            colM = dataGrid.colMouseMove - dataGrid.colStartPosInBmp;
            if ((rowM > -1))
            {
                oRow = rows.GetRowAtVisibleIndex(rowM);
            }
            // oColumn and oCell are looked up only when their indexes are inside the column list
            // and the row's cells, so either can stay null.
            if ((colM > -1 && this.colM < properties.defaultColumns.Count))
            {
                oColumn = properties.defaultColumns[this.colM];
            }
            if ((rowM > -1 && colM > -1 && oRow != null && colM < oRow.cells.Count))
            {
                oCell = oRow.cells[colM];
            }
            // Leaving the cell that showed a hover drop-down clears it and asks the caller to
            // refresh through refreshDropDown.
            if ((dataGrid.dropDownOnMouseHoverCol != colM || dataGrid.dropDownOnMouseHoverRow != rowM))
            {
                if ((dataGrid.dropDownOnMouseHoverCol != -1 || dataGrid.dropDownOnMouseHoverRow != -1))
                {
                    refreshDropDown = true;
                    dataGrid.dropDownOnMouseHoverCol = -1;
                    dataGrid.dropDownOnMouseHoverRow = -1;
                }
            }
            dataGrid.showDropDownImage = false;
            // Tooltip anchor x: 2 px left of the column start, or 12 px right of the pointer when
            // there is no column.
            int x = bounds.X + (((oColumn != null)) ? (oColumn.startPos - 2) : (e.X + 12));
            // In the first column of a tree-style group grid the anchor moves by the parent's text
            // indent, less rowHeaderWidth and 1.
            if (properties.gridType == ElredorDataGridType.TreeStyleGroupType && colM == 0)       // for tree style group
            {
                if (oRow != null && oRow.node.parent != null)
                {
                    x += (oRow.node.parent.nodeTextX) - properties.rowHeaderWidth - 1;
                }
            }
            // y moves grid-relative positions down past the column captions (+1 when nonzero) and
            // the caption bar.
            int y = bounds.Y + dataGrid.GetColumnsCaptionHeight();
            y += (y > 0) ? 1 : 0;
            if (dataGrid.captionMode != ElredorDataGridCaptionMode.None)
            {
                y += dataGrid.captionHeight + 1;
            }
            // The dirty marker is a 5x5 square in the cell's top-right corner. onDirtyDropDownCell
            // changes only for cells with DirtyItems and keeps its old value otherwise.
            if ((oCell != null && oCell.DirtyItems != null))
            {
                System.Drawing.Rectangle dirtyRect = new System.Drawing.Rectangle(
                    oColumn.startPos + oColumn.width - 5, oRow.startPos + bounds.Y, 5, 5);
                // The pointer Y is shifted by y to match the marker rectangle's coordinates.
                if (dirtyRect.Contains(e.X, eY + y))
                {
                    onDirtyDropDownCell = oCell;
                }
                else
                {
                    onDirtyDropDownCell = null;
                }
            }
            bool showToolTip = false;
            int columnTop;
            // Only the first matching case shows a tooltip, in this order: column header, cell
            // error, row error, mandatory marker, cell tooltip, truncated cell or detail text,
            // truncated tree node text.
            if (eY < properties.headerHeight && dataGrid.rowMouseMove == 1 && oColumn != null)
            {
                // columnTop is at least 1.
                columnTop = (y == 0) ? 1 : y;
                // Without an explicit ToolTip, the caption is shown only when truncated. Example:
                // width 80 with icons starting 20 in leaves 61 px, and a 16 px image leaves 44. A
                // 50 px caption gets the tooltip.
                if (ElredorString.IsEmpty(oColumn.ToolTip))
                {
                    int txtWidth = oColumn.width - GetColumnIconsLeft(oColumn) + 1;
                    if ((oColumn.Image > -1 && dataGrid.imagelist != null))
                    {
                        txtWidth -= (dataGrid.imagelist[oColumn.Image].Width + 1);
                    }
                    Size textSize = System.Windows.Forms.TextRenderer.MeasureText(oColumn.Text, properties.headerFont);
                    if (txtWidth < textSize.Width)
                    {
                        if (oColumn.showToolTipVerticaly)
                        {
                            dataGrid.ToolTip.SetToolTip(dataGrid, oColumn.Text, new System.Drawing.Point(x + 1, columnTop), ElredorToolTip.VerticalDirection.Down);
                        }
                        else
                        {
                            dataGrid.ToolTip.SetToolTip(dataGrid, oColumn.Text, new System.Drawing.Point(x + 1, columnTop));
                        }
                        showToolTip = true;
                    }
                }
                else
                {
                    dataGrid.ToolTip.SetToolTip(dataGrid, oColumn.ToolTip, new System.Drawing.Point(x + 1, columnTop));
                    showToolTip = true;
                }
            }
            else if ((oCell != null && !ElredorString.IsEmpty(oCell._Error)))
            {
                // The cell error icon is a 10x10 area starting 11 px in from the cell's right
                // edge.
                System.Drawing.Rectangle errorRect = new System.Drawing.Rectangle(
                    oColumn.startPos + oColumn.width - 11, oRow.startPos + bounds.Y, 10, 10);
                if (errorRect.Contains(e.X, eY + y))
                {
                    dataGrid.ToolTip.SetToolTip(dataGrid, oCell.TranslatedError,
                        new System.Drawing.Point(bounds.X + e.X + 12, errorRect.Bottom));
                    showToolTip = true;
                }
            }
            else if ((oCell == null && oRow != null && oRow.ContainsError()))
            {
                // The row error icon is a 10x10 area at x 1, in the row header. This case applies
                // only when no cell is under the pointer.
                System.Drawing.Rectangle errorRect = new System.Drawing.Rectangle(1, oRow.startPos + bounds.Y, 10, 10);
                if (errorRect.Contains(e.X, eY + y))
                {
                    dataGrid.ToolTip.SetToolTip(dataGrid, Weltador.Elredor.Windows.Forms.DataGrid.Properties.Resources.RowError,
                        new System.Drawing.Point(bounds.X + e.X + 12, errorRect.Bottom));
                    showToolTip = true;
                }
            }
            else
            {
                // The mandatory hint applies only when the value is null or its string form is
                // empty. It uses a 7x7 marker at the top-right.
                if ((oCell != null && oCell._Mandatory && (oCell.Value == null || ElredorString.IsEmpty(oCell.Value.ToString()))))
                {
                    System.Drawing.Rectangle mdRect = new System.Drawing.Rectangle(
                        oColumn.startPos + oColumn.width - 7, oRow.startPos + bounds.Y + 1, 7, 7);
                    if (mdRect.Contains(e.X, eY + y))
                    {
                        dataGrid.ToolTip.SetToolTip(dataGrid, Weltador.Elredor.Windows.Forms.DataGrid.Properties.Resources.IndicateMandatoryFields,
                            new System.Drawing.Point(bounds.X + e.X + 12, mdRect.Bottom));
                        showToolTip = true;
                    }
                }
                else if ((oCell != null && !ElredorString.IsEmpty(oCell.ToolTip)))
                {
                    // An explicit cell ToolTip shows anywhere over the cell, anchored at the
                    // column and the row top.
                    dataGrid.ToolTip.SetToolTip(dataGrid, oCell.ToolTip, new System.Drawing.Point(x, oCell.row.startPos + y));
                    showToolTip = true;
                }
                else
                {
                    System.Drawing.SizeF txtSize;
                    if ((oCell != null && oCell.column.style.textVisible))
                    {
                        string cellText = null;
                        // DisplayingText is skipped when the pointer lies inside the expanded
                        // detail band, between the row's main height and that height plus
                        // detailHeight. In that case, or when DisplayingText is null, the detail
                        // rectangles are searched instead.
                        if (!dataGrid.IsExpandableDetails || !oRow.detailExpanded || oRow.startPos + oRow.height >= eY || oRow.startPos + oRow.height + oRow.detailHeight <= eY)
                        {
                            cellText = oCell.DisplayingText;
                        }
                        if (cellText == null)
                        {
                            // detailRectArr maps each detail rectangle to its column. The column
                            // text gets a tooltip when the rectangle is no wider than the text
                            // plus 1.
                            RectEx rectangle = GetSelectedDetailRect(oRow.detailRectArr.Keys, e.X, eY);
                            if (rectangle != null)
                            {
                                ElredorDataGridColumn column = (ElredorDataGridColumn)oRow.detailRectArr[rectangle];
                                if (column != null)
                                {
                                    cellText = column.Text;
                                    Size columnTextSize = System.Windows.Forms.TextRenderer.MeasureText(cellText, properties.Font);
                                    if (rectangle.Right - rectangle.X <= columnTextSize.Width + 1)
                                    {
                                        dataGrid.ToolTip.SetToolTip(dataGrid, cellText, new System.Drawing.Point(bounds.X + rectangle.X, y + rectangle.Y - 1));
                                        showToolTip = true;
                                    }
                                }
                            }
                        }
                        else if (!ElredorString.IsEmpty(cellText))
                        {
                            // Needed width is 1, plus image width + 1, plus the tree indent, plus
                            // the measured text. Example: a 100 px column with a 16 px image and
                            // 90 px of text needs 108, so the tooltip shows.
                            int textWidth = 1;
                            short visibleImage = oCell.GetVisibleImage();
                            if (visibleImage > -1)
                            {
                                textWidth += dataGrid.imagelist[visibleImage].Width + 1;
                            }
                            // for tree style group
                            if (properties.gridType == ElredorDataGridType.TreeStyleGroupType && colM == 0)
                            {
                                if (oRow != null && oRow.node.parent != null)
                                {
                                    textWidth += (oRow.node.parent.nodeTextX) - properties.rowHeaderWidth - 1;
                                }
                            }
                            txtSize = dataGrid.gGrid.MeasureString(cellText, oCell.GetVisibleFont(), dataGrid.Width, oCell.column.style.stringFormat);
                            textWidth += (int)txtSize.Width;
                            // Multi-line text and ToolTipShowAlways also show the tooltip when the
                            // text fits.
                            if ((oCell.column.width < textWidth || cellText.Contains("\n") || oCell.ToolTipShowAlways))
                            {
                                dataGrid.ToolTip.SetToolTip(dataGrid, cellText, oCell.Value, new System.Drawing.Point(x, oCell.row.startPos + y + ((y == 0) ? 0 : -1)));
                                showToolTip = true;
                            }
                        }
                    }
                    else if ((properties.gridType == ElredorDataGridType.TreeType && dataGrid.colMouseMove == 2 && oRow != null && oRow.node != null))
                    {
                        int textLeft;
                        ElredorDataGridNodeCollection nodes = (oRow.node.parent == null) ? treeNodes : oRow.node.parent.nodes;
                        textLeft = properties.rowHeaderWidth + nodes.childsPosition + dataGrid.treeOffset + dataGrid.treeExpandImageWidth + dataGrid.treeDistTextAndImage;
                        // The node image width is added only when the index is inside imagelist.
                        if (oRow.node.Image > -1 && dataGrid.imagelist != null && oRow.node.Image < dataGrid.imagelist.Length)
                        {
                            textLeft += dataGrid.imagelist[oRow.node.Image].Width;
                        }
                        int textRight = textLeft + System.Windows.Forms.TextRenderer.MeasureText(oRow.node.Text, dataGrid.Font).Width;
                        // The tooltip shows when the text runs past the tree column's right edge.
                        if (textRight > properties.treeWidth + properties.rowHeaderWidth)
                        {
                            dataGrid.ToolTip.SetToolTip(dataGrid, oRow.node.Text, new System.Drawing.Point(textLeft - 1, oRow.startPos + y - 1));
                            showToolTip = true;
                        }
                    }
                }
            }
            if (!showToolTip)
            {
                // Removes any earlier tooltip when no case matched.
                dataGrid.ToolTip.RemoveAll();
            }
            // While a button is held, the separator flags, detail-button flag and cursor keep
            // their press-time values.
            if (!dataGrid.isMouseDown)
            {
                dataGrid.onColumnSeperator = false;
                dataGrid.onRowSeperator = false;
                dataGrid.onDetailDropDownButton = false;
                dataGrid.Cursor = dataGrid.cursor;
                if (rowM > -1 && this.colM > -1 && oRow != null)
                {
                    ElredorDataGridEditor ed = GetCellEditor(rowM, colM);
                    // GetCellEditor returns null when no editor is defined for the cell.
                    if (ed != null && ed.url)
                    {
                        // The URL text starts at the column's text margin. In tree grids it starts
                        // at the parent's text indent instead, then moves right past any cell
                        // image.
                        int urlLeft = oColumn.style.cellTextMargin;
                        if (properties.gridType == ElredorDataGridType.TreeType || properties.gridType == ElredorDataGridType.TreeStyleGroupType)
                        {
                            if (oRow.node != null && oRow.node.parent != null)
                            {
                                urlLeft = oRow.node.parent.nodeTextX;
                            }
                        }
                        int urlImage = oCell.GetVisibleImage();
                        if (urlImage > -1)
                        {
                            urlLeft += dataGrid.imagelist[urlImage].Width;
                        }
                        // The Graphics is created only to measure the URL text and is disposed in
                        // the finally block, even when measuring throws.
                        Graphics graphics = dataGrid.CreateGraphics();
                        try
                        {
                            Size urlTextSize = graphics.MeasureString(oCell.Text, properties.gridUrlFont).ToSize();
                            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(urlLeft + oColumn.startPos + 1,
                                oRow.startPos + 2, urlTextSize.Width, urlTextSize.Height);
                            // setUrlHand is true only when the pointer lies on the measured URL
                            // text.
                            setUrlHand = rect.Contains(e.X, eY);
                        }
                        finally
                        {
                            if ((graphics != null))
                                ((IDisposable)graphics).Dispose();
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Handles the pointer over the column header. It decides between sorting, column
        /// selection, resize and drag, and sets the cursor.
        /// </summary>
        private void MouseMove_Cursors_Column(ElredorDataGridColumn oColumn, int eX, int eY)
        {
            // eY is moved into the same coordinates as the top limit before comparing.
            eY += bounds.Y;
            int lineRight = -1;
            if (dataGrid.colMouseMove >= dataGrid.colStartPosInBmp && oColumn != null)
            {
                lineRight = oColumn.startPos + oColumn.width;
                // The top limit is a quarter of the header height below columnTopPos, less the
                // column caption and caption bar heights. Example: columnTopPos 30 with
                // headerHeight 24 gives 36 when both caption heights are 0. At or above 36 is the
                // select zone; below it is the sort zone.
                int top = columnTopPos + properties.headerHeight / 4 - dataGrid.GetColumnsCaptionHeight();
                if (dataGrid.zoomedDetailGrid == null && dataGrid.captionMode != ElredorDataGridCaptionMode.None)
                {
                    top -= dataGrid.captionHeight;
                }
                if (oColumn.filterable)
                {
                    // On filterable columns the last 18 px are excluded from sorting.
                    int right = lineRight - 18;
                    dataGrid.onFieldSorting = ((eY <= top) ? false : (eX < right));
                }
                else
                {
                    dataGrid.onFieldSorting = eY > top;
                }
                // onSelectField is set only when not sorting. In the filter strip below the limit,
                // both stay false.
                if (!dataGrid.onFieldSorting)
                {
                    dataGrid.onSelectField = eY <= top;
                }
            }
            else if (dataGrid.colMouseMove == 1)
            {
                // colMouseMove 1 is the row-header column and 2 the tree column. The tree column
                // tests only its own separator and returns.
                lineRight = properties.rowHeaderWidth;
            }
            else if (dataGrid.colMouseMove == 2)
            {
                lineRight = properties.rowHeaderWidth + properties.treeWidth;
                if ((lineRight - 6 < eX))
                {
                    dataGrid.onColumnSeperator = true;
                    dataGrid.Cursor = System.Windows.Forms.Cursors.VSplit;
                }
                return;
            }
            // Within 6 px of the right edge the column can be resized unless it is dataFixed.
            // Example: startPos 100 and width 80 give a separator zone for eX 175 to 180.
            if ((lineRight - 6 < eX))
            {
                if (!oColumn.dataFixed)
                {
                    dataGrid.onColumnSeperator = true;
                    dataGrid.Cursor = System.Windows.Forms.Cursors.VSplit;
                }
            }
            else
            {
                // The select zone gets the down-arrow cursor outside list view. Otherwise header
                // dragging is enabled, except on the filter strip of filterable columns.
                if ((dataGrid.onSelectField && !dataGrid.isListView))
                {
                    dataGrid.Cursor = dataGrid.cursorToDown;
                }
                else if ((lineRight > properties.rowHeaderWidth && oColumn != null))
                {
                    dataGrid.dragEnable = !oColumn.filterable || (oColumn.filterable && eX < (oColumn.startPos + oColumn.width - 18));
                }
            }
        }

        /// <summary>
        /// Handles the pointer over the row header. It chooses row resize, detail drop-down button,
        /// row-select cursor, drag start or row-header resize.
        /// </summary>
        private void MouseMove_Cursors_Row(ElredorDataGridRow oRow, int eX, int eY)
        {
            int lineBottom = -1;
            // for getting the bottom location of current cell/row
            if (dataGrid.rowMouseMove > 1)
            {
                if (dataGrid.rowMouseMove >= dataGrid.rowStartPosInBmp)
                {
                    // The bottom edge comes from a tree node at rowM when GetTreeNode returns one,
                    // else from the row.
                    ElredorDataGridNode mdNode = GetTreeNode(rowM);
                    if (mdNode != null)
                        lineBottom = mdNode.startPos + mdNode.height;
                    else if (oRow != null)
                        lineBottom = oRow.startPos + oRow.height;
                }
            }
            else if (dataGrid.rowMouseMove == 1)
            {
                // On the header row with resizeColumnHeaders, onRowSeperator is set whatever the
                // pointer Y.
                if ((this.resizeColumnHeaders))
                {
                    lineBottom = properties.headerHeight - 2;
                    dataGrid.onRowSeperator = true;
                }
            }
            // Rectangle is a struct, so this is a copy. Moving it to the row changes nothing in
            // properties.
            System.Drawing.Rectangle buttonRect = properties.detailButtonRect;
            if ((oRow != null && properties.showRowDropDownButton))
            {
                buttonRect.X += 1;
                buttonRect.Y += oRow.startPos;
            }
            // Merge-cell and tree-style group grids that allow dragging grouped rows split the
            // header. Example: width 40 puts the select cursor left of 20 and drag to the right.
            int rowHeaderWidth = ((properties.gridType == ElredorDataGridType.MergeCellGroupType ||
                properties.gridType == ElredorDataGridType.TreeStyleGroupType) && dataGrid.dragGroupedRows) ? (properties.rowHeaderWidth / 2) : properties.rowHeaderWidth;
            // The lowest 6 px of a row start a resize only if rows are resizable, or if the row
            // has an expanded, selected, resizable detail.
            if (((lineBottom > -1) && (lineBottom - 6 < eY)))
            {
                if ((dataGrid.rowResizing || dataGrid.masterDetailResizable && oRow != null && oRow.detailExpanded && oRow.SelectedDetail != null))
                {
                    dataGrid.onRowSeperator = true;
                    dataGrid.Cursor = System.Windows.Forms.Cursors.HSplit;
                }
            }
            else
            {
                // onDetailDropDownButton is read by the next press and makes it skip selection.
                if (((oRow != null && properties.showRowDropDownButton) && buttonRect.Contains(eX, eY)))
                {
                    dataGrid.onDetailDropDownButton = true;
                }
                else if ((dataGrid.rowMouseMove > 1 && !dataGrid.isListView))
                {
                    if ((eX < rowHeaderWidth))
                    {
                        dataGrid.Cursor = dataGrid.cursorToRight;
                    }
                    else
                    {
                        dataGrid.dragEnable = true;
                    }
                }
                else if (((properties.rowHeaderWidth - 6 < eX)
                            && this.resizeRowHeaders))
                {
                    dataGrid.onColumnSeperator = true;
                    dataGrid.Cursor = System.Windows.Forms.Cursors.VSplit;
                }
            }
        }

        /// <summary>
        /// Chooses the cursor for the area under the pointer, using the hit state set by
        /// MouseMove_Init. URL hover comes first, then the column header, the row header, and then
        /// the mass-update selection handles.
        /// </summary>
        private void MouseMove_Cursors(ElredorDataGridColumn oColumn, ElredorDataGridRow oRow, System.Windows.Forms.MouseEventArgs e, int eX, int eY, bool setUrlHand)
        {
            // The top-left corner shows a hand when adding rows is allowed. Later branches can
            // still change the cursor.
            if ((dataGrid.rowMouseMove == 1 && dataGrid.colMouseMove == 1 && properties.allowAddNew))
                dataGrid.Cursor = System.Windows.Forms.Cursors.Hand;
            if (setUrlHand)
            {
                dataGrid.Cursor = System.Windows.Forms.Cursors.Hand;
                // onUrl is read by the next press for URL and ReferenceBox handling.
                dataGrid.onUrl = true;
            }
            else if ((eY < properties.headerHeight && dataGrid.rowMouseMove == 1 && dataGrid.colMouseMove > 1))
            {
                MouseMove_Cursors_Column(oColumn, eX, eY);
            }
            else if ((eX < properties.rowHeaderWidth - 1 && this.dataGrid.colMouseMove == 1))
            {
                MouseMove_Cursors_Row(oRow, eX, eY);
            }
            else if ((dataGrid.massUpdating && dataGrid.multilineSelect
                            && dataGrid.selection.enableRect && colM > -1 && rowM > -1))
            {
                if ((dataGrid.selection.smallRect.Contains(eX, eY)))
                {
                    dataGrid.selection.cursorPos = 0;
                    dataGrid.Cursor = System.Windows.Forms.Cursors.Cross;
                }
                else if ((dataGrid.selection.borderLeft.Contains(eX, eY)))
                {
                    dataGrid.selection.cursorPos = 1;
                }
                else if ((dataGrid.selection.borderTop.Contains(eX, eY)))
                {
                    dataGrid.selection.cursorPos = 2;
                }
                else if ((dataGrid.selection.borderRight.Contains(eX, eY)))
                {
                    dataGrid.selection.cursorPos = 3;
                }
                else if ((dataGrid.selection.borderBottom.Contains(eX, eY)))
                {
                    dataGrid.selection.cursorPos = 4;
                }
                // The borders get SizeAll, while cursorPos 0 keeps the Cross cursor. Mouse-down
                // does its normal cell selection only while cursorPos is -1.
                if ((dataGrid.selection.cursorPos > 0))
                {
                    dataGrid.Cursor = System.Windows.Forms.Cursors.SizeAll;
                }
            }
        }
    }
}
