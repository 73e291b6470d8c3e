/*
 * Measures header and caption heights, handles double-clicks on the grid, and prepares the grid's
 * state when a mouse button is pressed, including opening a child detail grid under a master row.
 * A press runs in stages that share instance fields. MouseDown_Init resets the per-click flags,
 * maps the point to a row and column, commits and hides any visible editor, and moves the current
 * item. MouseDown_InitEx reads the md_row it leaves behind to set drag flags, open a master-detail
 * grid or start moving the selection rectangle. MouseDown_InitSelection reads the deselect and
 * enableRect values left by MouseDown_InitEx to build or clear the selection and to start column
 * reordering, so the three depend on running in that order. Text heights are measured through
 * dataGrid.gGrid and stored in the shared properties object.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Windows.Forms.CommonControls;
using Weltador.Elredor.Windows.Forms.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
	public partial class ElredorDataGridComponent : IDisposable
    {
        /// <summary>
        /// Measures every column caption's text into its textSize, then sets the caption band
        /// height from the last caption in the list only. If there are no captions, nothing is
        /// changed and no layout refresh happens.
        /// </summary>
        internal void InitColumnCaptionHeight()
        {
            ElredorDataGridColumnsCaption currentCaption = null;
            int current = 0;
            int width = 0;

            int count = properties.columnsCaptions.Count;

            for (int i = 0; i < count; i++)
            {
                currentCaption = properties.columnsCaptions[i];
                width = currentCaption.Width;

                // The caption width is passed as the layout width only when columnWordWrapping is
                // set; otherwise 0 is passed.
                using (StringFormat StrFmt = new StringFormat(StringFormatFlags.NoWrap))
                {
                    currentCaption.textSize = dataGrid.gGrid.MeasureString(currentCaption.Text, properties.headerFont, (dataGrid.columnWordWrapping) ? width : 0, StrFmt).ToSize();
                }

                current = current + width;
            }

            // currentCaption still holds the last caption after the loop, so its height alone
            // drives the band. For example, a text height of 15 with headerTextTopMargin 3 gives
            // 15 + 3 * 2 = 21.
            if (currentCaption != null)
            {
                properties.columnsCaptionHeight = (short)(currentCaption.textSize.Height + (properties.headerTextTopMargin * 2));
                // Client height and the vertical scroll position are refreshed because they depend
                // on the caption band height just changed.
                SetClientHeight();
                SetVScrollPos();
            }
        }

        /// <summary>
        /// Rebuilds the column header height. It starts from the DPI-scaled theme row height and
        /// lets SetColumnHeight raise it for each column whose measured text needs more room. The
        /// header bitmap is then rebuilt unless a print snapshot is running. It returns at once
        /// when no dataGrid is attached.
        /// </summary>
        private void InitHeaderHeight()
        {
            if (dataGrid == null)
            {
                return;
            }

            ElredorDataGridColumn currentColumn = null;
            int current = 0;
            int count = properties.defaultColumns.Count;

            // This reset means the header can shrink back to the theme height when columns with
            // tall text are removed.
            properties.headerHeight = (short)(Weltador.Elredor.Core.ElredorDPIUtilities.Scale(ElredorThemedStyles.DataGrid.RowHeight));

            // With no columns, a call with a null column still measures one line of sample text,
            // so an empty grid gets a header that fits one line.
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    currentColumn = properties.defaultColumns[i];
                    // Null entries are skipped and do not advance the running x position passed to
                    // SetColumnHeight.
                    if (currentColumn != null)
                    {
                        SetColumnHeight(currentColumn, current);
                        current = current + currentColumn.width;
                    }
                }
            }
            else
            {
                SetColumnHeight(null, current);
            }

            // The header bitmap and scroll position are left alone while a print snapshot is being
            // taken.
            if (!dataGrid.printing.onSnapShot)
            {
                InitHeaderBitmap();
                SetVScrollPos();
            }
        }

        /// <summary>
        /// Measures one column's header text, or sample text when column is null, adds the top
        /// margin twice and may replace headerHeight. The rule is that when headerHeight is less
        /// than attributeHeight plus highGraphicsRightPos, headerHeight becomes attributeHeight.
        /// For example, with headerHeight 20, a text height of 16, a margin of 3 and
        /// highGraphicsRightPos 0, attributeHeight is 22 and headerHeight becomes 22.
        /// </summary>
        private void SetColumnHeight(ElredorDataGridColumn column, int currentPos)
        {
            int attributeHeight = 0;

            if (column != null)
            {
                int imageWidth = 0;

                // Space is reserved for a header image only when the column has an image index of
                // 0 or more and an image list exists; the text rectangle then starts after the
                // image.
                if (column.Image > -1 && dataGrid.imagelist != null)
                {
                    imageWidth = dataGrid.imagelist[column.Image].Width;
                }

                // Only this rectangle's width is used below, as the wrap width when
                // columnWordWrapping is on.
                Rectangle colRect = new Rectangle(currentPos + imageWidth, properties.headerTextTopMargin, column.width - imageWidth, properties.headerHeight - properties.headerTextTopMargin);

                column.textSize = dataGrid.gGrid.MeasureString(column.Text, properties.headerFont, (dataGrid.columnWordWrapping) ? colRect.Width : 0, dataGrid.fieldTextFormat).ToSize();
                attributeHeight = column.textSize.Height;
            }
            else
            {
                // With no column, the sample text "Ty" is measured across the whole bounds width
                // to get the height of one header line.
                attributeHeight = dataGrid.gGrid.MeasureString("Ty", properties.headerFont, bounds.Width, dataGrid.fieldTextFormat).ToSize().Height;
            }

            attributeHeight = attributeHeight + (properties.headerTextTopMargin * 2);

            if (properties.headerHeight < attributeHeight + properties.highGraphicsRightPos)
            {
                properties.headerHeight = (short)attributeHeight;
            }
        }

        /// <summary>
        /// Hit-tests the caption band on mouse move. captionIndexOnMouse is set to the first
        /// caption in the visible range from colCaptionLeftIndex to colCaptionRightIndex whose
        /// clientRect contains the point, or -1 when there is none. It also records the pointer X
        /// for a caption drag.
        /// </summary>
        internal void MouseMoveOnCaptions(MouseEventArgs e)
        {
            properties.captionIndexOnMouse = -1;
            properties.columnCaptionMousePos = e.X;

            // Y is shifted by the caption height; both the band test and clientRect.Contains use
            // this shifted value, while X is used as given.
            int mousePosY = e.Y + dataGrid.GetColumnsCaptionHeight();

            if (properties.showColumnsCaption)
            {
                // Both comparisons are strict, so a point exactly on the band's top or bottom edge
                // counts as outside.
                if (properties.columnsCaptionTop < mousePosY && properties.columnsCaptionTop + properties.columnsCaptionHeight > mousePosY)
                {
                    // A left index of -1 means no caption is in the visible range, so the loop is
                    // skipped and the index stays -1.
                    if (properties.colCaptionLeftIndex > -1)
                    {
                        for (int i = properties.colCaptionLeftIndex; i <= properties.colCaptionRightIndex; i++)
                        {
                            if (properties.columnsCaptions[i].clientRect.Contains(e.X, mousePosY))
                            {
                                properties.captionIndexOnMouse = i;
                                break;
                            }
                        }
                    }
                }
            }

            // Once MouseDown_Init has recorded a pressed caption, every move repaints the grid so
            // the position tracked in columnCaptionMousePos is redrawn.
            if (properties.captionIndexOnMouseDown > -1)
            {
                dataGrid._Refresh();
            }
        }

        /// <summary>
        /// Chooses one double-click action from the state left by the preceding mouse-down. On a
        /// column separator it auto-sizes that column. On a row separator it resets the row height.
        /// In the add-new area it inserts a row. On a data cell it opens the editor or forwards the
        /// double-click. Finally, the edit position is turned back into mouse-move coordinates by
        /// adding the bitmap start offsets, which reverses the subtraction made in MouseDown_Init.
        /// </summary>
        internal void OnGridDoubleClick(Object sender, System.EventArgs e)
        {
            // MouseDown_Init sets exactly one of colResize and rowResize when the press is on a
            // separator and sets both to -1 otherwise, so these first two branches cannot both
            // match.
            if (rowResize == -1 && colResize > -1)
            {
                AutoResizeColumns(colResize);
            }
            else if (colResize == -1 && rowResize > -1)
            {
                ElredorDataGridRow oRow = rows.GetRowAtVisibleIndex(rowResize);
                // The row goes back to rowHeaderHeight; redrawBitmaps makes the next paint rebuild
                // the cached bitmaps instead of reusing them.
                oRow.height = dataGrid.rowHeaderHeight;
                redrawBitmaps = true;
                dataGrid.Invalidate(false);
            }
            else if ((dataGrid.rowMouseMove > 2 || rows.Count == 0) && dataGrid.colMouseMove == 1 && properties.allowAddNew)
            {
                // Cancel starts false; a BeforeRowAdded subscriber that sets it to true stops the
                // insert.
                System.ComponentModel.CancelEventArgs oBeforeRowAddedArgs = new System.ComponentModel.CancelEventArgs(false);
                if (dataGrid.delayedEvents._BeforeRowAdded != null)
                {
                    dataGrid.delayedEvents.OnBeforeRowAdded(oBeforeRowAddedArgs);
                }

                if (!oBeforeRowAddedArgs.Cancel)
                {
                    // BeginUpdate and EndUpdate bracket the insert and the editor focus so they
                    // are handled as one update.
                    BeginUpdate();
                    InsertNewRow(dataGrid.rowOnEdit, true);
                    if (editor != null && editor.Visible)
                    {
                        editor.Focus();
                    }
                    EndUpdate();
                }
            }
            else if (dataGrid.rowMouseMove > 2 && dataGrid.colMouseMove > 1)
            {
                // Tree grids need a column position above 2 before the double-click opens the
                // editor; other grid types need one above 1.
                if (!dataGrid.singleClickEdit && dataGrid.rowMouseMove > 2 && dataGrid.colMouseMove > ((properties.gridType == ElredorDataGridType.TreeType) ? 2 : 1))
                {
                    dataGrid.SetEditor(false, true, dataGrid.colOnEdit, dataGrid.rowOnEdit, true);
                    // Unless Ctrl is held, opening an editor whose offset is non-zero clears the
                    // selection and repaints.
                    if (Control.ModifierKeys != Keys.Control && editor.properties.offset != 0)
                    {
                        dataGrid.selection.Clear();
                        dataGrid.Invalidate();
                    }
                }
                else if (editor != null)
                {
                    if (editor.Visible)
                    {
                        dataGrid.OnDoubleClickUsingEditor();
                    }
                    else
                    {
                        dataGrid.ShowTextEditDialog();
                    }
                }
            }

            // For example, rowOnEdit 4 with rowStartPosInBmp 3 gives rowMouseMove 7, the value
            // MouseDown_Init started from.
            if (dataGrid.rowOnEdit > -1)
            {
                dataGrid.rowMouseMove = dataGrid.rowOnEdit + dataGrid.rowStartPosInBmp;
            }

            if (dataGrid.colOnEdit > -1)
            {
                dataGrid.colMouseMove = dataGrid.colOnEdit + dataGrid.colStartPosInBmp;
            }
        }

        /// <summary>
        /// Maps a point to row and column positions and stores them as the current mouse-move
        /// positions. Later steps subtract rowStartPosInBmp and colStartPosInBmp from these
        /// positions.
        /// </summary>
        private void RecalcPositions(int eX, int eY)
        {
            int row = -1;
            int column = -1;

            GetRowAndColumn(eX, eY, ref row, ref column);
            dataGrid.rowMouseMove = row;
            dataGrid.colMouseMove = column;
        }

        /// <summary>
        /// Prepares grid state for a mouse press. It returns false when the press was used up by
        /// the caption band or by detail back-navigation, and true once the press has been mapped
        /// to a cell. eY is changed in place into grid-relative Y, so the caller sees the adjusted
        /// value. mdNode receives the expanded node for tree grids.
        /// </summary>
        private bool MouseDown_Init(MouseEventArgs e, ref ElredorDataGridNode mdNode, ref int eY)
        {
            // Per-press flags are reset first so nothing from the previous press carries over into
            // this one.
            isInDropDownButton = false;
            showFilterDropDown = false;
            onNewRow = false;
            // bButtonClicked takes the left-button state of the previous press, because
            // mouseLeftDown is overwritten from e just below.
            bButtonClicked = dataGrid.mouseLeftDown;
            md_row = null;
            onNodeExpandIcon = false;
            columnRepositionStarted = false;
            dataGrid.colOnMenu = -1;
            dataGrid.inSelection = false;
            dataGrid.onColumnHeader = false;
            dataGrid.onTopHeader = false;
            dataGrid.mouseLeftDown = (e.Button == MouseButtons.Left);
            dataGrid.mouseRightDown = (e.Button == MouseButtons.Right);
            dataGrid.massUpdateDropDown.Visible = false;
            // Int32.MinValue in rowMouseMove is used as the marker for no tracked mouse position;
            // the row separator flag is cleared in that case.
            if (dataGrid.rowMouseMove == Int32.MinValue)
            {
                dataGrid.onRowSeperator = false;
            }

            // A left press inside the caption band records the pressed caption, unless the press
            // is on its expand icon, and stops here with false without touching cell state.
            // mouseDownPos is the distance from the caption's right edge to the pointer; for
            // example, a right edge of 200 and X 150 give 50.
            if (properties.showColumnsCaption)
            {
                if (dataGrid.mouseLeftDown && (properties.columnsCaptionTop + properties.columnsCaptionHeight > e.Y))
                {
                    if (properties.captionIndexOnMouse > -1 && (!properties.columnsCaptions[properties.captionIndexOnMouse].expandIconRect.Contains(e.X, eY)))
                    {
                        properties.captionIndexOnMouseDown = properties.captionIndexOnMouse;
                        if (properties.captionIndexOnMouse > -1)
                        {
                            properties.columnCaptionDropIndex = -1;
                            properties.columnsCaptions[properties.captionIndexOnMouse].mouseDownPos = properties.columnsCaptions[properties.captionIndexOnMouse].clientRect.Right - e.X;
                        }
                    }
                    dataGrid.isMouseDown = true;
                    return false;
                }
            }


            // From here on eY is measured from the column area. For example, with columnTopPos 40
            // and bounds.Y 10, eY 100 becomes 70. The caller also sees this value through ref.
            eY = eY - (this.columnTopPos - this.bounds.Y);
            dataGrid.mouseDownY = eY;

            // Moving-rectangle state is cleared for every press; MouseDown_InitEx sets it again
            // from selection.cursorPos.
            dataGrid.selection.enableRect = false;
            dataGrid.selection.startsMovingRect = false;
            dataGrid.selection.movingRectColsOffset = 0;
            dataGrid.selection.movingRectRowsOffset = 0;
            this.mouseDownPoint = System.Drawing.Point.Empty;

            // Positions are recomputed from the point only when no mouse move has already recorded
            // them.
            if (dataGrid.rowMouseMove == Int32.MinValue && dataGrid.colMouseMove == Int32.MinValue)
            {
                RecalcPositions(e.X, eY);
            }

            // In back/forward detail mode, a press at position (1,1) steps back one detail level.
            // When navigation reaches -1 the mode ends, and the press is used up.
            if (dataGrid.backForwardDetailMode)
            {
                if (dataGrid.rowMouseMove == 1 && dataGrid.colMouseMove == 1)
                {
                    dataGrid.detailNavigate.Back(dataGrid);
                    if (dataGrid.detailNavigate.current == -1)
                    {
                        dataGrid.backForwardDetailMode = false;
                        dataGrid.initDetailMode = false;
                    }
                    dataGrid._Refresh();
                    return false;
                }
            }
            else
            {
                dataGrid.initDetailMode = false;
            }

            // Before the editor is hidden, its value is pushed to the grid when it is visible, not
            // show-only and on an editable cell. This happens only if it has no text
            // implementation or its setLostFocus flag is set, so an edit in progress is not lost
            // when the click moves away.
            if (editor != null && editor.control != null)
            {
                if (!editor.properties.ShowOnly && editor.Visible && rows.IsEditable(editor.column, editor.row))
                {
                    if (!editor.isEditorTextImplemented || editor.setLostFocus)
                    {
                        dataGrid.OnEditorValueChanged(editor.control, editor._Value);
                    }
                }

                if (editor.ShowDropDown)
                {
                    editor.ShowDropDown = false;
                }

                editor.isClickOnCell = false;
                dataGrid.HideEditors(false);
                // bButtonClicked stays true only if the previous press was left and this one is
                // not. The button flags are then set again from e, so they match this press when
                // later steps read them.
                bButtonClicked = bButtonClicked && !dataGrid.mouseLeftDown;
                dataGrid.mouseLeftDown = (e.Button == MouseButtons.Left);
                dataGrid.mouseRightDown = (e.Button == MouseButtons.Right);
            }

            dataGrid.Focus();
            colResize = -1;
            rowResize = -1;
            dataGrid.isSelected = false;

            dataGrid.prevPointResize = -1;
            // On a separator, prevPointResize holds X for a column separator or eY for a row
            // separator. The other coordinate is probed at 0 to find which column or row is
            // resized. The result is made relative by subtracting the bitmap start, and the unused
            // index is set to -1.
            if (dataGrid.onColumnSeperator || dataGrid.onRowSeperator)
            {
                dataGrid.prevPointResize = ((dataGrid.onColumnSeperator) ? e.X : eY);
                int row = -1;
                int column = -1;
                GetRowAndColumn(((dataGrid.onColumnSeperator) ? dataGrid.prevPointResize : 0), ((dataGrid.onColumnSeperator) ? 0 : dataGrid.prevPointResize), ref row, ref column);
                rowResize = row;
                colResize = column;
                if (dataGrid.onColumnSeperator)
                {
                    resizeStartPos = e.X;
                    colResize -= dataGrid.colStartPosInBmp;
                    rowResize = -1;
                }
                else
                {
                    colResize = -1;
                    rowResize -= dataGrid.rowStartPosInBmp;
                }
            }

            // Row position 2 with a data column is the new-row line. A fresh top empty row is
            // created unless that row is already being edited. Any other press inserts a dirty
            // pending new row and then drops it.
            if (dataGrid.rowMouseMove == 2 && dataGrid.colMouseMove > 1)
            {
                if (dataGrid.rowOnEdit != dataGrid.rowMouseMove - dataGrid.rowStartPosInBmp)
                {
                    dataGrid.topEmptyNewRow = NewRow();
                }
                this.onNewRow = true;
            }
            else
            {
                if (dataGrid.topEmptyNewRow != null && dataGrid.newRowDirty)
                {
                    InsertNewRow(this.dataGrid.topEmptyNewRow, -1, true);
                }
                dataGrid.topEmptyNewRow = null;
            }

            // Column reordering and row dragging start cleared and are set again, if needed, by
            // MouseDown_InitEx or MouseDown_InitSelection.
            properties.xColReorderPos = -1;

            properties.dragRows = false;
            properties.dragDataRows.Clear();


            // The previous edit position is kept so the changed-cell test below can compare
            // against it.
            prevColumn = dataGrid.colOnEdit;
            prevRow = dataGrid.rowOnEdit;

            // rowOnEdit and colOnEdit become relative to the first drawn row and column. For
            // example, rowMouseMove 7 with rowStartPosInBmp 3 gives 4. The checks below treat
            // values under 0 as not on a data row or column.
            dataGrid.rowOnEdit = dataGrid.rowMouseMove - dataGrid.rowStartPosInBmp;
            dataGrid.colOnEdit = dataGrid.colMouseMove - dataGrid.colStartPosInBmp;

            dataGrid.inSelection = dataGrid.selection.IsInGroup(dataGrid.rowOnEdit, dataGrid.colOnEdit, false);

            // The top-header threshold is worked out from the caption band when captions are
            // shown, and from columnTopPos plus the header height otherwise.
            if (properties.showColumnsCaption)
            {
                dataGrid.onTopHeader = (eY <= properties.columnsCaptionHeight - this.bounds.Y - properties.columnsCaptionTop);
            }
            else
            {
                dataGrid.onTopHeader = (eY <= columnTopPos - this.bounds.Y + properties.headerHeight - properties.columnsCaptionTop);
            }

            dataGrid.onColumnHeader = dataGrid.onTopHeader && dataGrid.colOnEdit > -1;

            // Tree grids take the row from expandedNodes by visible index and mark whether the
            // press hit a node's expand icon. The icon counts only if expandableIconShowAlways is
            // set or the node has child nodes. Every grid type except TreeStyleGroupType then
            // takes md_row from rows by visible index, so for TreeType that value replaces the
            // node's dataRow.
            if (dataGrid.rowOnEdit > -1)
            {
                if ((properties.gridType == ElredorDataGridType.TreeStyleGroupType) ||
                    (properties.gridType == ElredorDataGridType.TreeType))
                {
                    if (this.expandedNodes.Count > dataGrid.rowOnEdit)
                    {
                        mdNode = (ElredorDataGridNode)expandedNodes[dataGrid.rowOnEdit];
                        md_row = mdNode.dataRow;
                        mdNode.index = dataGrid.rowOnEdit;
                        onNodeExpandIcon = (mdNode.expandRect.Contains(e.X, eY) && (dataGrid.expandableIconShowAlways || (mdNode.nodes.Count > 0)));
                    }
                }

                if (properties.gridType != ElredorDataGridType.TreeStyleGroupType)
                {
                    md_row = rows.GetRowAtVisibleIndex(dataGrid.rowOnEdit);
                    if (md_row != null)
                    {
                        md_row.index = dataGrid.rowOnEdit;
                    }
                }
            }

            // MouseDown subscribers get the grid-relative Y plus the resolved row and column, not
            // the raw control coordinates.
            if (dataGrid.delayedEvents._MouseDown != null)
            {
                ElredorMouseEventArgs gridMouseArgs = new ElredorMouseEventArgs(
                                            e.Button,
                                            e.Clicks,
                                            e.X,
                                            eY,
                                            e.Delta);
                gridMouseArgs.row = dataGrid.rowOnEdit;
                gridMouseArgs.column = dataGrid.colOnEdit;
                dataGrid.delayedEvents.OnMouseDown(gridMouseArgs);
            }

            // In a merge-cell grid, a press on a grouped column always counts as a change of cell.
            // Otherwise a change means the row moved, the row differs from currentRow, or the
            // selection holds more than one group.
            bool bMergeCellMode = (properties.gridType == ElredorDataGridType.MergeCellGroupType) && (dataGrid.colOnEdit < properties.groupedColumns.Count);
            bool _onDifferentCells = (((prevRow != dataGrid.rowOnEdit) ||
                                     (this.currentRow != dataGrid.rowOnEdit) ||
                                     (dataGrid.selection.Count > 1)) ||
                                     (bMergeCellMode));

            if (dataGrid.rowOnEdit > -1)
            {
                if (dataGrid.onRowSeperator == false)
                {
                    // The current item is moved only when the column or cell changed and the press
                    // is not on a row separator. In merge-cell mode the row index is replaced by
                    // the group index of the clicked cell.
                    if ((prevColumn != dataGrid.colOnEdit) || _onDifferentCells)
                    {
                        dataGrid.isSelected = true;
                        int rowIndex = dataGrid.rowOnEdit;

                        if (bMergeCellMode)
                        {
                            rowIndex = this.rows.mergeCellGroup.GetGroupIndex(dataGrid.colOnEdit, md_row);
                        }

                        SetCurrentItem(md_row, rowIndex, false, _onDifferentCells, false, e.Button);
                    }
                }
            }

            ElredorDataGridCell cell = null;
            if (md_row != null && dataGrid.colOnEdit > -1)
            {
                cell = md_row[(long)dataGrid.colOnEdit];
            }

            // For a left press on an editable cell with a right image, the drop-down hit area is
            // the rightmost strip of the cell, as wide as the column's image-list image or else
            // the editor's rightImage. For example, a cell right edge of 300 with a 16-pixel image
            // gives a strip from 284 to 300.
            if (e.Button == MouseButtons.Left && dataGrid.colOnEdit > -1 && cell != null && cell.IsEditable())
            {
                ElredorDataGridColumn currentColumn = this.properties.DisplayingColumns[dataGrid.colOnEdit];

                if (currentColumn.cellRightImage > -1 || cell.Editor.rightImage != null)
                {
                    System.Drawing.Rectangle imageRect = GetCellRect(md_row, dataGrid.colOnEdit);
                    if (currentColumn.cellRightImage > -1)
                    {
                        imageRect = new Rectangle(imageRect.Right - dataGrid.imagelist[currentColumn.cellRightImage].Width, imageRect.Y, dataGrid.imagelist[currentColumn.cellRightImage].Width, imageRect.Height);
                    }
                    else
                    {
                        imageRect = new Rectangle(imageRect.Right - cell.Editor.rightImage.Width, imageRect.Y, cell.Editor.rightImage.Width, imageRect.Height);
                    }

                    isInDropDownButton = imageRect.Contains(e.X, eY);
                }
            }

            // The Shift anchor moves to this cell unless exactly Shift is held, so Shift-clicks
            // extend from the anchor set by the last other press.
            if (Control.ModifierKeys != Keys.Shift)
            {
                dataGrid.shiftCol = dataGrid.colOnEdit;
                dataGrid.shiftRow = dataGrid.rowOnEdit;
            }

            // When edits do not start on a single click, the editor for an in-range cell is
            // fetched now, ready for a later double-click.
            if (!dataGrid.singleClickEdit && dataGrid.colOnEdit > -1 && dataGrid.rowOnEdit > -1 && dataGrid.colOnEdit < this.properties.columns.Count && dataGrid.rowOnEdit < this.rows.Count)
            {
                editor = dataGrid.GetEditor(false, dataGrid.colOnEdit, dataGrid.rowOnEdit, true, false);
            }

            // Row -2 with a column is where the filter buttons are tested. The button is a
            // filterButtonWidth square placed filterButtonLeft in from the column's right edge at
            // filterButtonTop.
            if (e.Button == MouseButtons.Left && dataGrid.colOnEdit > -1 && dataGrid.rowOnEdit == -2)
            {
                ElredorDataGridColumn column = this.properties.defaultColumns[dataGrid.colOnEdit];

                if (column.filterable)
                {
                    Rectangle rect = new Rectangle(column.startPos + column.width - this.properties.filterButtonLeft, properties.filterButtonTop, this.properties.filterButtonWidth, this.properties.filterButtonWidth);
                    showFilterDropDown = rect.Contains(e.X, eY);
                }
            }

            return true;
        }

        /// <summary>
        /// Second stage of a mouse press, working with the grid-relative coordinates. It sets drag
        /// flags, may open a master-detail grid and prepares moving or resizing of the selected
        /// group. It returns false only when a detail grid handled the press.
        /// </summary>
        private bool MouseDown_InitEx(int eX, int eY)
        {
            // enableRect is saved before any change; MouseDown_InitSelection later reads it to
            // restore the selection rectangle flag cleared in MouseDown_Init.
            enableRect = dataGrid.selection.enableRect;
            prevCell = null;
            setDragCollection = false;
            this.deselect = true;

            // Dragging grouped rows starts on a left press in column position 1 of a merge-cell or
            // tree-style group grid, when dragEnable and dragGroupedRows are both set.
            if (dataGrid.colMouseMove == 1 && dataGrid.rowOnEdit > -1 && dataGrid.mouseLeftDown && dataGrid.dragEnable && dataGrid.dragGroupedRows)
            {
                if ((properties.gridType == ElredorDataGridType.MergeCellGroupType) || (properties.gridType == ElredorDataGridType.TreeStyleGroupType))
                {
                    properties.xColReorderPos = -1;
                    properties.dragRows = true;
                }
            }

            // When the row shows detail links, the first detail rectangle containing the point
            // picks a column; if SelectMasterDetail handles it, the rest of the press is skipped.
            if (md_row != null && md_row.detailRectArr.Count > 0)
            {
                RectEx rec = GetSelectedDetailRect(md_row.detailRectArr.Keys, eX, eY);

                if (rec != null)
                {
                    ElredorDataGridColumn selectedColumn = (ElredorDataGridColumn)md_row.detailRectArr[rec];
                    if (SelectMasterDetail(selectedColumn, md_row))
                    {
                        return false;
                    }
                }
            }

            // In group grids, a press below the header in column position 1 keeps the existing
            // selection when dragging is enabled, and marks that a drag collection should be
            // built.
            if (properties.gridType == ElredorDataGridType.MergeCellGroupType || properties.gridType == ElredorDataGridType.TreeStyleGroupType)
            {
                if (eY > properties.headerHeight && dataGrid.colMouseMove == 1)
                {
                    this.deselect = !dataGrid.dragEnable;
                    this.setDragCollection = true;
                }
            }

            if (dataGrid.mouseLeftDown && dataGrid.colOnEdit > -1 && md_row != null)
            {
                ElredorDataGridCell cell = md_row.cells[(long)dataGrid.colOnEdit];

                // A custom-drawn editable cell moves to its next value from the press point. If
                // that cell belongs to a grouped column, the groups are rebuilt. Expanded nodes
                // are backed up before RefreshGroups and restored after it, so the tree keeps its
                // expansion.
                if (cell.IsEditable() && cell.Editor.drawCustomCell)
                {
                    cell.Editor.SetCellNextValue(cell, false, cell.column.startPos, md_row.startPos, eX, eY);

                    if ((properties.gridType == ElredorDataGridType.MergeCellGroupType && dataGrid.colOnEdit < properties.groupedColumns.Count)
                        || (properties.gridType == ElredorDataGridType.TreeStyleGroupType && properties.groupedColumns.Contains(cell.column)))
                    {
                        BackupExpandedNodes();
                        this.rows.RefreshGroups();
                        this.ResetExpandedNodes();
                    }
                }
            }

            // cursorPos 0 starts moving the whole selected group, values 1 to 4 start a move from
            // one side of it, and -1 leaves the selection to MouseDown_InitSelection.
            dataGrid.selection.cursorPosMouseDown = dataGrid.selection.cursorPos;

            if (dataGrid.selection.cursorPos == 0)
            {
                dataGrid.selection.startsMovingRect = true;
                mouseDownPoint = new System.Drawing.Point(eX, eY);
            }
            else if (dataGrid.selection.cursorPos > 0)
            {
                dataGrid.selection.startsMovingRect = true;
                dataGrid.selection.movingRectColsOffset = 0;
                dataGrid.selection.movingRectRowsOffset = 0;
                mouseDownPoint = new System.Drawing.Point(eX, eY);

                // Each case stores how far the pressed cell is from the side being dragged. For
                // example, with rowTop 2 and rowOnEdit 5, case 1 gives a row offset of 3. With
                // colLeft 1 and colCount 4, colRight is 4, so colOnEdit 2 gives a column offset of
                // 2.
                ElredorDataGridSelectionBase group = dataGrid.selection.SelectedGroup;
                int rowTop = group.rowTop;
                int colRight = group.colLeft + group.colCount - 1;
                switch (dataGrid.selection.cursorPos)
                {
                    case 1:
                        dataGrid.selection.movingRectRowsOffset = dataGrid.rowOnEdit - rowTop;
                        break;
                    case 2:
                        dataGrid.selection.movingRectColsOffset = colRight - dataGrid.colOnEdit;
                        break;
                    case 3:
                        dataGrid.selection.movingRectColsOffset = group.colCount;
                        dataGrid.selection.movingRectRowsOffset = dataGrid.rowOnEdit - rowTop;
                        break;
                    case 4:
                        dataGrid.selection.movingRectColsOffset = colRight - dataGrid.colOnEdit;
                        dataGrid.selection.movingRectRowsOffset = group.rowCount;
                        break;
                }

                if (enableRect)
                {
                    dataGrid.selection.enableRect = true;
                }
            }

            return true;
        }

        /// <summary>
        /// Opens the child table of a row's detail column as a nested grid under that row. It
        /// returns false when the column, its data column or the row source is missing. Otherwise
        /// it returns true, and rebuilds only when no detail is open or a different attribute path
        /// is shown. The path key is the current grid's AttributePath, a dot and the attribute
        /// name; for example, "Orders" and "Lines" give "Orders.Lines". It is also used to look up
        /// saved detail grid settings.
        /// </summary>
        private bool SelectMasterDetail(ElredorDataGridColumn selectedColumn, ElredorDataGridRow oRow)
        {
            if (selectedColumn != null && selectedColumn.elredorDataColumn != null && oRow.rowSource != null)
            {
                ElredorAttributeInfo childAttributeInfo = selectedColumn.elredorDataColumn.GetAttributeInfo(oRow.rowSource);

                // The attribute value is cast with as, so a value that is not an ElredorDataTable
                // reaches the binding list as null.
                ElredorBindingListBase childBindingList = new ElredorStandaloneBindingList(childAttributeInfo.Value as ElredorDataTable);

                if (childBindingList != null)
                {
                    ElredorDataGridComponent baseComponent = dataGrid.currentGrid;
                    string key = baseComponent.properties.AttributePath + "." + selectedColumn.attributeName;
                    ElredorDataGridComponentProperties gridSettingsForCurrentAttribute = dataGrid.detailGridSettings.Find(key);

                    if (oRow.SelectedDetail == null || !(oRow.SelectedDetail.properties.AttributePath == key))
                    {
                        // Row refreshing is switched off while the detail is built and switched on
                        // again at the end. onSelectDetail marks the build, and any detail already
                        // open on this row is removed first.
                        CalcVerticalDetailItemMaxWidth();
                        this.rows.refresh = false;

                        dataGrid.onSelectDetail = true;
                        RemoveSelectedGrid(oRow);

                        short iMasterDetailBorderWidth = dataGrid.masterDetailGradiantBorderWidth;
                        bool bMasterDetailGradiantBorder = iMasterDetailBorderWidth > 0;

                        Rectangle detailRect = new Rectangle();
                        detailRect.Height = dataGrid.detailDefaultHeight;

                        // Auto-size height is row count times the scaled row height plus the
                        // header height plus 2, with at least one row. For example, 3 items at 22
                        // with a 24-pixel header give 92. A vertical detail bar can raise it to
                        // the bar stack height. The result is used only when it is below
                        // detailDefaultHeight, so the default height is the cap.
                        if (dataGrid.masterDetailAutoSize)
                        {

                            int itemCount = (childBindingList.Count > 0) ? childBindingList.Count : 1;
                            int iHeight = itemCount * Weltador.Elredor.Core.ElredorDPIUtilities.Scale(ElredorThemedStyles.DataGrid.RowHeight) + properties.headerHeight + 2;

                            if (verticalDetailItemMaxWidth > 0)
                            {
                                int iGradiantBorder = bMasterDetailGradiantBorder ? iMasterDetailBorderWidth : iDetailNonBorderWidth;
                                int iVerticaltotalExtraHeight = ((DetailBarHeight + iDetailToolDistance) * properties.columns.detailColumns.Count) + iDetailToolTopMargin - (iGradiantBorder * 2);
                                if (iHeight < iVerticaltotalExtraHeight)
                                {
                                    iHeight = iVerticaltotalExtraHeight;
                                }
                            }

                            if (iHeight < detailRect.Height)
                            {
                                detailRect.Height = iHeight;
                            }

                        }

                        // The horizontal offset starts at the row header width. A vertical detail
                        // bar adds its start, width and margin. A gradient border adds its width
                        // to the offset and twice its width to the height; otherwise the plain
                        // border width is used.
                        int xFromMaster = properties.rowHeaderWidth;
                        oRow.detailHeight = (short)detailRect.Height;

                        if (verticalDetailItemMaxWidth > 0)
                        {
                            xFromMaster += iDetailBarStartPos + verticalDetailItemMaxWidth + iDetailVerticalRightMargin;
                            oRow.detailHeight += 2;

                            if (bMasterDetailGradiantBorder)
                            {
                                oRow.detailHeight += (short)(iMasterDetailBorderWidth * 2);
                                xFromMaster += iMasterDetailBorderWidth;
                            }
                            else
                            {
                                oRow.detailHeight += (short)(iDetailNonBorderWidth * 2);
                            }
                        }
                        else
                        {
                            xFromMaster += iDetailNonBorderWidth + 2;
                            if (bMasterDetailGradiantBorder)
                            {
                                oRow.detailHeight += (short)(iMasterDetailBorderWidth * 2);
                                xFromMaster += iMasterDetailBorderWidth;
                            }
                            oRow.detailHeight += (short)(iDetailToolTopMargin + this.DetailBarHeight + iDetailNonBorderWidth);
                        }

                        detailRect.X = bounds.X + xFromMaster;
                        detailRect = RecalcDetailsWidth(detailRect, xFromMaster, bounds.Width);


                        // Saved settings for this attribute path are reused when they exist;
                        // otherwise a new component is created and given the path.
                        if (gridSettingsForCurrentAttribute == null)
                        {
                            oRow.SelectedDetail = new ElredorDataGridComponent(dataGrid);
                            oRow.SelectedDetail.properties.AttributePath = key;
                        }
                        else
                        {
                            oRow.SelectedDetail = new ElredorDataGridComponent(gridSettingsForCurrentAttribute, dataGrid);
                        }

                        oRow.SelectedDetail.properties.attributeName = selectedColumn.attributeName;
                        oRow.SelectedDetail.detailInfo = new ElredorDataGridComponent.DetailInfo(this.detailInfo, oRow, this);
                        oRow.SelectedDetail.properties.HeaderFont = dataGrid.HeaderFont;

                        //This is due to row not found when refreshing the detail grid.So overwrite the default gradiant with the flat style
                        oRow.SelectedDetail.properties.graphicMode = ElredorDataGridGraphicMode.Flat;
                        // The top master row is the row opened from the master grid, and every
                        // nested detail inherits it.
                        if (this == dataGrid.masterGrid)
                        {
                            topMasterRow = oRow;
                        }
                        oRow.SelectedDetail.topMasterRow = topMasterRow;
                        // currentGrid points at the child while it is set up and bound, then goes
                        // back to baseComponent, so work in between sees the child as current.
                        dataGrid.currentGrid = oRow.SelectedDetail;
                        oRow.SelectedDetail.InitGrid(dataGrid);
                        oRow.SelectedDetail._ClientRectangle = detailRect;
                        oRow.SelectedDetail.bounds.XFromParent = xFromMaster;
                        dataGrid.initDetailMode = true;
                        Utilities.ResetAllProperties(oRow.SelectedDetail.properties);
                        oRow.SelectedDetail.dataSource = childBindingList;

                        // The master's edit position and selection rectangle are cleared so no
                        // master cell stays in edit after the detail opens.
                        dataGrid.rowOnEdit = -1;
                        dataGrid.colOnEdit = -1;
                        oRow.SelectedDetail.properties.dragDataRows.Clear();
                        dataGrid.selection.enableRect = false;
                        oRow.SelectedDetail.SetDataSource(false);
                        // A child with predefined columns binds through its field descriptors and
                        // all rows; otherwise the plain Bind builds it.
                        if (oRow.SelectedDetail.properties.defaultColumns.Count > 0)
                        {
                            oRow.SelectedDetail.SetFieldsPD();
                            oRow.SelectedDetail.BindAllRows();
                        }
                        else
                        {
                            oRow.SelectedDetail.Bind();
                        }

                        dataGrid.currentGrid = baseComponent;
                        // The parent is told the new detail height before the scroll heights and
                        // detail scrolls are recalculated.
                        oRow.SelectedDetail.ResetParentDetailHeight(oRow.detailHeight);

                        SetVScrollHeight();

                        dataGrid.masterGrid.ResetDetailScrolls();
                        bBothScrollResetMax = true;
                        dataGrid.onSelectDetail = false;

                        oRow.SelectedDetail.bounds.realRect = detailRect;

                        // The zoom button is centred in the child's corner cell; for example, a
                        // row header width of 30 and a button width of 16 give x = 7.
                        if (dataGrid.ColumnHeadersVisible && dataGrid.RowHeadersVisible)
                        {
                            oRow.SelectedDetail.rDetailZoomButton = new Rectangle((oRow.SelectedDetail.properties.rowHeaderWidth - iDetailButtonWidth) / 2, (oRow.SelectedDetail.properties.headerHeight - iDetailButtonWidth) / 2, iDetailButtonWidth, iDetailButtonWidth);
                        }

                        dataGrid._Refresh();
                        rows.refresh = true;
                    }
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Works out the detail grid width from the owner width, less the vertical scrollbar, 1
        /// pixel, the border widths and the offset from the master. For example, an owner width of
        /// 800, a scrollbar of 17, no gradient border, iDetailNonBorderWidth 2 and xFromMaster 40
        /// give 800 - 17 - 1 - 2 - 40 = 740.
        /// </summary>
        private Rectangle RecalcDetailsWidth(Rectangle detailRect, int xFromMaster, int ownerWidth)
        {
            short iMasterDetailBorderWidth = dataGrid.masterDetailGradiantBorderWidth;
            bool bMasterDetailGradiantBorder = iMasterDetailBorderWidth > 0;

            detailRect.Width = ownerWidth - this.vScroll.Width - 1;
            if (verticalDetailItemMaxWidth > 0)
            {
                if (bMasterDetailGradiantBorder)
                {
                    detailRect.Width -= iMasterDetailBorderWidth;
                }
                else
                {
                    detailRect.Width -= iDetailNonBorderWidth;
                }
            }
            else
            {
                if (bMasterDetailGradiantBorder)
                {
                    detailRect.Width -= iMasterDetailBorderWidth;
                }
                detailRect.Width -= iDetailNonBorderWidth;
            }
            detailRect.Width -= xFromMaster;

            return detailRect;
        }

        /// <summary>
        /// Returns the first rectangle in the collection's enumeration order that contains the
        /// point, or null when none does.
        /// </summary>
        private ElredorDataGridComponent.RectEx GetSelectedDetailRect(ICollection keys, int x, int y)
        {
            foreach (RectEx rec in keys)
            {
                if (rec.Contains(x, y))
                {
                    return rec;
                }
            }

            return null;
        }

        /// <summary>
        /// Final stage of a mouse press, run in two passes, each only when deselect is set and no
        /// selection handle was hit (cursorPos -1). The first pass builds a Shift range, clears the
        /// selection, or opens a new Ctrl group. The second may start dragging a column header to
        /// reorder it.
        /// </summary>
        private void MouseDown_InitSelection(int eX, int eY)
        {
            if (this.deselect)
            {
                if (dataGrid.selection.cursorPos == -1)
                {
                    // && binds tighter than ||, so this matches a left press off the column
                    // header, or a right press outside the selection and off the header.
                    if (dataGrid.mouseLeftDown && !dataGrid.onColumnHeader || dataGrid.mouseRightDown && !dataGrid.inSelection && !dataGrid.onColumnHeader)
                    {
                        if (Control.ModifierKeys == Keys.Shift && dataGrid.multilineSelect)
                        {
                            // The anchor and the clicked cell are put in order. For example,
                            // anchor row 5, column 3 and click row 2, column 6 give rows 2 to 5
                            // and columns 3 to 6, so a 4 by 4 block is selected.
                            int colLeft = ((dataGrid.shiftCol > dataGrid.colOnEdit) ? dataGrid.colOnEdit : dataGrid.shiftCol);
                            int colRight = ((dataGrid.shiftCol > dataGrid.colOnEdit) ? dataGrid.shiftCol : dataGrid.colOnEdit);
                            int rowTop = ((dataGrid.shiftRow > dataGrid.rowOnEdit) ? dataGrid.rowOnEdit : dataGrid.shiftRow);
                            int rowBottom = ((dataGrid.shiftRow > dataGrid.rowOnEdit) ? dataGrid.shiftRow : dataGrid.rowOnEdit);

                            if (rowTop > -1 && rowBottom > -1)
                            {
                                dataGrid.selection.enableRect = true;
                                dataGrid.isSelected = true;

                                // A cell block is selected only when both columns are valid and
                                // the default grid type is not ListView; otherwise whole rows are
                                // selected. When no valid row range exists, a column range is
                                // selected instead.
                                if (colLeft > -1 && colRight > -1 && properties.gridTypeDefault != ElredorDataGridType.ListView)
                                {
                                    dataGrid.selection.cells.Select(rowTop, colLeft, rowBottom - rowTop + 1, colRight - colLeft + 1);
                                }
                                else
                                {
                                    dataGrid.selection.rows.Select(rowTop, rowBottom - rowTop + 1);
                                }
                            }
                            else if (colLeft > -1 && colRight > -1)
                            {
                                dataGrid.selection.columns.Select(colLeft, colRight - colLeft + 1);
                                dataGrid.selection.enableRect = true;
                                dataGrid.isSelected = true;
                            }
                        }
                        else if (dataGrid.rowOnEdit > -1 || dataGrid.colOnEdit > -1)
                        {
                            // Unless Ctrl is held, a selection made of exactly one cell is
                            // remembered in prevCell before the selection is cleared.
                            if (Control.ModifierKeys != Keys.Control && dataGrid.selection.Count == 1 && dataGrid.selection.cells.Count == 1)
                            {
                                prevCell = dataGrid.selection.cells[0];
                            }


                            if (!dataGrid.multilineSelect || Control.ModifierKeys != Keys.Control)
                            {
                                dataGrid.isSelected = (dataGrid.selection.cells.Count > 0 || dataGrid.selection.rows.Count > 0 ||
                                                      dataGrid.selection.columns.Count > 0 || dataGrid.selection.nodes.Count > 0);

                                // For header presses, with no field selection active, the
                                // selection rectangle flag goes back to its value saved in
                                // MouseDown_InitEx.
                                if (dataGrid.rowOnEdit < 0 && !dataGrid.onSelectField)
                                {
                                    dataGrid.selection.enableRect = enableRect;
                                }
                                dataGrid.isSelected = true;
                                dataGrid.selection.Clear();
                            }
                            else if (Control.ModifierKeys == Keys.Control)
                            {
                                if (dataGrid.rowOnEdit > -1 && dataGrid.colOnEdit < 0 || dataGrid.IsRowsSelection())
                                {
                                    if (properties.gridType == ElredorDataGridType.TreeStyleGroupType)
                                    {
                                        dataGrid.selection.nodes.AddNewGroup();
                                    }
                                    dataGrid.selection.rows.AddNewGroup();
                                }
                                else if (dataGrid.rowOnEdit > -1 && dataGrid.colOnEdit > -1)
                                {
                                    dataGrid.selection.cells.AddNewGroup();
                                }
                                else if (dataGrid.rowOnEdit < 0 && dataGrid.colOnEdit > -1)
                                {
                                    dataGrid.selection.columns.AddNewGroup();
                                }

                                dataGrid.selection.selectedGroup.rowStart = dataGrid.shiftRow;
                                dataGrid.selection.selectedGroup.colStart = dataGrid.shiftCol;
                            }
                        }
                    }
                }
            }

            if (this.deselect)
            {
                if (dataGrid.selection.cursorPos == -1)
                {
                    if (dataGrid.mouseLeftDown || dataGrid.mouseRightDown && !dataGrid.inSelection)
                    {
                        if (Control.ModifierKeys != Keys.Shift || !dataGrid.multilineSelect)
                        {
                            if (dataGrid.rowOnEdit > -1 || dataGrid.colOnEdit > -1)
                            {
                                // Column reordering starts on a press in the header band right of
                                // the row header, widened by the tree width for tree grids, when
                                // dragging is enabled. colReposOffset keeps where the column was
                                // grabbed; for example, eX 130 on a column starting at 100 gives
                                // 30.
                                int headerRowWidth = properties.rowHeaderWidth + ((properties.gridType == ElredorDataGridType.TreeType) ? properties.treeWidth : 0);
                                if (eY < properties.headerHeight && dataGrid.colMouseMove >= dataGrid.colStartPosInBmp && eX > headerRowWidth && dataGrid.dragEnable)
                                {
                                    properties.colRepos = dataGrid.colOnEdit;
                                    colReposOffset = eX - properties.defaultColumns[properties.colRepos].startPos;
                                    properties.xColReorderPos = eX;
                                }
                                // In merge-cell grids, reordering is cancelled while colRepos is
                                // below the number of grouped columns.
                                if (properties.gridType == ElredorDataGridType.MergeCellGroupType && properties.groupedColumns.Count > properties.colRepos)
                                {
                                    properties.xColReorderPos = -1;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
