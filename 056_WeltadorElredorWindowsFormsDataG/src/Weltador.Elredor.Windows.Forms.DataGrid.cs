/*
 * Moves the grid's current cell, steps between editable cells on Tab, opens the Ctrl+F, Ctrl+H and
 * Ctrl+G dialogs, builds and applies per-column filters, opens detail views, and pastes clipboard
 * rows. MoveTo is the central positioning path. If the first paint has not yet happened, it stores
 * its arguments in fields and replays them from a one-shot PaintingCompleted handler. The filter
 * path has two steps: ShowFilterWindow fills a drop-down list whose items carry FilterItem tags,
 * and FilterSelected applies the chosen Filter, delegating range-based filters to
 * ApplyCustomFilter. Pasting reads the clipboard, splits it into lines and sends them to a paste
 * routine chosen by whether a BeforeRowPaste handler is attached.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Core;
using Weltador.Elredor.Data;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Windows.Forms.CommonControls;
using Weltador.Elredor.Windows.Forms.DataGrid.Properties;
using Weltador.Elredor.Windows.Forms.Interfaces;
using System.Linq;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
	public partial class ElredorDataGrid : ElredorLocalizedUserControl, ISupportInitialize, IElredorDataSourceAccessor, IElredorThemeable, IElredorWhatsThisContainerControl, ICustomTypeDescriptor, IElredorUISecurity, IElredorListCommand, IElredorFrameworkControlContainer
	{

        #region Methods

        /// <summary>
        /// Positions the grid on a visible row and a column, scrolls as needed, selects the cell or
        /// row, and raises the selection events. Passing int.MinValue as colIndex asks for the
        /// first editable column of that row. A negative row, or a row past the last visible row,
        /// wraps to the neighbouring column.
        /// </summary>
        public void MoveTo(int rowIndex, int colIndex, bool editorOn, bool setManagerPos, bool editorVisible, bool cursorToEnd)
		{
			// Before the first paint the layout indexes are not ready, so the call is only
			// recorded. Removing the handler before adding it keeps a single subscription, so if
			// MoveTo is called several times, only the last arguments are replayed.
			if (firstPaintCompleted == false)
			{
				this.rowIndex = rowIndex;
				this.colIndex = colIndex;
				this.editorOn = editorOn;
				this.setManagerPos = setManagerPos;
				this.editorVisible = editorVisible;
				this.cursorToEnd = cursorToEnd;
				OnPaintingCompleted -= new PaintingCompleted(ElredorDataGrid_PaintingCompletedAfterMove);
				OnPaintingCompleted += new PaintingCompleted(ElredorDataGrid_PaintingCompletedAfterMove);
				return;
			}
			// The int.MinValue sentinel selects the lowest column index whose cell IsEditable
			// reports as editable in the target row; if none is editable, column 0 is kept.
			bool firstEditable = colIndex == int.MinValue;
			if (firstEditable)
			{
				colIndex = 0;
			}
			if (firstEditable)
			{
				for (int i = 0; i < currentGrid.properties.defaultColumns.Count; i++)
				{
					if (currentGrid.rows.IsEditable(i, rowIndex))
					{
						colIndex = i;
						break;
					}
				}
			}
			// The edit position and the shiftRow/shiftCol pair are all set to the target cell, and
			// any earlier selection is dropped before the new one is made.
			rowOnEdit = rowIndex;
			colOnEdit = colIndex;
			shiftCol = colOnEdit;
			shiftRow = rowOnEdit;
			selection.Clear();
			VScrollEx scroll = currentGrid.vScroll;
			int maxVisibleGridIndex = currentGrid.rows.VisibleRowCount() - 1;
			// The target counts as already on screen only when rowTopIndex <= row < rowBottomIndex
			// - 1 and the column lies strictly between columnLeftIndex and columnRightIndex. For
			// example, with rows 10 to 30 on screen, rows 10 to 28 qualify.
			bool goToRow = rowOnEdit > currentGrid.rowTopIndex - 1 && rowOnEdit < currentGrid.rowBottomIndex - 1 && colIndex > currentGrid.columnLeftIndex && colIndex < currentGrid.columnRightIndex;
			if (!goToRow)
			{
				bool setHScrollMax = true;
				// Vertical scrolling is adjusted only when there is no top empty new row; with
				// such a row, only the horizontal step runs.
				if (topEmptyNewRow == null)
				{
					// A negative row wraps backwards: it becomes the last visible row of the
					// previous column, and the view is scrolled to the bottom.
					if (rowOnEdit < 0)
					{
						rowOnEdit = maxVisibleGridIndex;
						colOnEdit--;
						scroll.MoveToBottom();
						setHScrollMax = false;
					}
					else if (rowOnEdit < currentGrid.rowTopIndex)
					{
						// Shifts the scroll value by the distance between the target and the top
						// row. For example, Value 40 with rowTopIndex 40 and target 35 gives 35.
						// If the result would be negative, the view goes to the bottom only when
						// BottomValue <= rowTopIndex.
						int shiftedValue = scroll.Value - currentGrid.rowTopIndex + rowOnEdit;
						if (shiftedValue > -1)
						{
							scroll.Value = shiftedValue;
						}
						else if (scroll.BottomValue <= currentGrid.rowTopIndex)
						{
							scroll.MoveToBottom();
						}
					}
					else if (rowOnEdit > maxVisibleGridIndex)
					{
						// A row past the last visible one wraps forwards to row 0 of the next
						// column, with the scroll bar reset to its minimum.
						rowOnEdit = 0;
						colOnEdit++;
						scroll.Value = scroll.Minimum;
						setHScrollMax = false;
					}
					else if (rowOnEdit == maxVisibleGridIndex)
					{
						scroll.MoveToBottom();
					}
					else if (rowOnEdit == 0)
					{
						if (scroll.Maximum > 0)
						{
							scroll.Value = 0;
						}
					}
					else if (rowOnEdit > currentGrid.rowBottomIndex - 2 && currentGrid.rowBottomIndex < maxVisibleGridIndex)
					{
						// Scrolls down just enough to bring the target above the bottom edge. For
						// example, Value 10, rowBottomIndex 30 and target 29 give 10 + 29 - 30 + 2
						// = 11, one row down. The value is ignored if it exceeds Maximum.
						int shiftedValue = scroll.Value + rowOnEdit - currentGrid.rowBottomIndex + 2;
						if (shiftedValue <= scroll.Maximum)
						{
							scroll.Value = shiftedValue;
						}
					}
				}
				// The wrap cases pass false for setHScrollMax. goToRow is then forced to true, so
				// the selection step below runs after any scrolling.
				MoveTo_SetHScroll(ref setHScrollMax, maxVisibleGridIndex);
				goToRow = true;
			}
			else if (currentGrid.rowTopIndex != scroll.Value && currentGrid.rowTopIndex > -1 && currentGrid.rowTopIndex <= scroll.Maximum)
			{
				scroll.Value = currentGrid.rowTopIndex;
			}
			if (goToRow)
			{
				// This starts as the row index. In a merged group column, MergedCells may change
				// it through ref; the result is then passed to GetEditor and SetEditor.
				int mergeStartColumn = rowOnEdit;
				ElredorDataGridRow rowAtVisibleIndex = null;
				bool mergeCellInGroup = currentGrid.properties.gridType == ElredorDataGridType.MergeCellGroupType && colOnEdit < currentGrid.properties.groupedColumns.Count;
				bool isEditableCell = currentGrid.properties.defaultColumns.Count > colOnEdit;
				// The top empty new row takes the place of a data row whenever it exists, or
				// whenever the row index is negative.
				rowAtVisibleIndex = ((topEmptyNewRow != null || rowOnEdit <= -1) ? topEmptyNewRow : currentGrid.rows.GetRowAtVisibleIndex(rowOnEdit));
				if (rowAtVisibleIndex != null && isEditableCell)
				{
					// Records the row on the column so that a later find continues from here;
					// LaunchFindDialog resets this to -1.
					currentGrid.properties.defaultColumns[colOnEdit].lastSearchedRow = rowOnEdit;
				}
				if (rowAtVisibleIndex != null && isEditableCell)
				{
					if (mergeCellInGroup)
					{
						currentGrid.rows.mergeCellGroup.MergedCells(colOnEdit, rowAtVisibleIndex, ref mergeStartColumn, true);
					}
					HideEditors(false);
					// In row-selection mode the whole row is selected. Otherwise a single cell is
					// selected, except in merged group columns, where no cell is selected.
					if (!IsRowsSelection())
					{
						if (!mergeCellInGroup)
						{
							selection.cells.Select(rowAtVisibleIndex.cells[(long)colOnEdit], rowOnEdit);
						}
					}
					else
					{
						selection.rows.Select(rowAtVisibleIndex, rowOnEdit);
					}
					selection.enableRect = true;
					currentGrid.editor = GetEditor(false, colOnEdit, mergeStartColumn, true, false);
				}
				else if (currentGrid.properties.gridType == ElredorDataGridType.TreeStyleGroupType && rowOnEdit < currentGrid.expandedNodes.Count)
				{
					selection.nodes.Select((ElredorDataGridNode)currentGrid.expandedNodes[rowOnEdit]);
				}
				// The current item is set before the two events are raised, so handlers see the
				// new position.
				currentGrid.SetCurrentItem(rowAtVisibleIndex, rowOnEdit, true, setManagerPos, true, MouseButtons.None);
				OnSelectionChanged(rowOnEdit, colOnEdit, rowAtVisibleIndex, MouseButtons.None);
				OnSelectedRowIndexChanged(rowOnEdit, colOnEdit, rowAtVisibleIndex, MouseButtons.None);
				// The editor is opened when single-click editing is on and editorOn was requested,
				// and always while a top empty new row exists.
				if ((editorOn && singleClickEdit) || topEmptyNewRow != null)
				{
					SetEditor((topEmptyNewRow == null) ? false : true, true, colOnEdit, mergeStartColumn, editorVisible);
				}
				base.Refresh();
				ElredorDataGridEditor editor = currentGrid.editor;
				// The caret is moved to the end of the text only for a visible editor. It is
				// repositioned first if its cell is editable.
				if (cursorToEnd && editor != null && editor.Visible)
				{
					if (currentGrid.rows.IsEditable(editor.column, editor.row))
					{
						currentGrid.ResetEditorPosition(editor, true, false);
					}
					currentGrid.editor.CursorToEnd();
				}
			}
		}

		/// <summary>
		/// One-shot handler: it unsubscribes itself, takes focus, and replays the MoveTo call
		/// stored before the first paint.
		/// </summary>
		private void ElredorDataGrid_PaintingCompletedAfterMove()
		{
			OnPaintingCompleted -= new PaintingCompleted(ElredorDataGrid_PaintingCompletedAfterMove);
			base.Focus();
			MoveTo(rowIndex, colIndex, editorOn, setManagerPos, editorVisible, cursorToEnd);
		}

		/// <summary>
		/// Replaces the filter drop-down's ListView with a new one from SetListView. Handlers are
		/// moved from the old list to the new one, so each event stays wired exactly once.
		/// </summary>
		private void ReinitFilterDropDownList()
		{
			ListView lv = filterDropDown.GetListView();
			if (lv != null)
			{
				lv.Click -= new System.EventHandler(filterDropDown_Click);
				lv.KeyUp -= new KeyEventHandler(filterDropDown_KeyUp);
				lv.MouseMove -= new MouseEventHandler(filterDropDown_MouseMove);
			}
			lv = filterDropDown.SetListView();
			lv.Click += new System.EventHandler(filterDropDown_Click);
			lv.KeyUp += new KeyEventHandler(filterDropDown_KeyUp);
			lv.MouseMove += new MouseEventHandler(filterDropDown_MouseMove);
		}

        /// <summary>
        /// Returns true when the mouse cursor, converted from screen to scroll-bar client
        /// coordinates, is over a visible vertical or horizontal scroll bar of the current grid.
        /// </summary>
        private bool OnScrolls()
		{
			if (currentGrid.vScroll.Visible)
			{
				Rectangle vScrollRect = currentGrid.vScroll.ClientRectangle;
				if (vScrollRect.Contains(currentGrid.vScroll.PointToClient(Control.MousePosition)))
				{
					return true;
				}
			}
			if (currentGrid.hScroll.Visible && currentGrid.hScroll.ClientRectangle.Contains(currentGrid.hScroll.PointToClient(Control.MousePosition)))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Finds the innermost grid under point (x, y) by descending into the expanded, selected
		/// detail grid of the row under the point. If there is none, the grid it was given is
		/// returned.
		/// </summary>
		private ElredorDataGridComponent FindGridOnMouse(ElredorDataGridComponent grid, int x, int y)
		{
			int ax = x - grid.bounds.X;
			int ay = y - grid.bounds.Y;
			int row = -1;
			int column = -1;
			if (grid.properties.showColumnsCaption)
			{
				// Row hit-testing must ignore the column caption band, so its height is taken off
				// the y offset. A point in that band (ay <= 0) is then treated as y = 2, the first
				// row.
				ay -= grid.properties.columnsCaptionHeight;
			}
			Rectangle gridRect = grid.bounds.Rect;
			if (gridRect.Contains(x, y))
			{
				grid.GetRowAndColumn(ax, (ay > 0) ? ay : 2, ref row, ref column);
				// The row returned by GetRowAndColumn is shifted by rowStartPosInBmp to get a
				// visible row index; a negative result means no row.
				int visibleIndex = row - rowStartPosInBmp;
				if (visibleIndex > -1)
				{
					ElredorDataGridRow elredorDataGridRow = grid.rows.GetRowAtVisibleIndex(visibleIndex);
					if (elredorDataGridRow != null && elredorDataGridRow.detailExpanded && elredorDataGridRow.SelectedDetail != null && (elredorDataGridRow.SelectedDetail.bounds.Rect.Contains(x, ay)))
					{
						// The caption-adjusted y is passed as the new y, and x is passed
						// unchanged.
						return FindGridOnMouse(elredorDataGridRow.SelectedDetail, x, ay);
					}
				}
			}
			return grid;
		}

		/// <summary>
		/// Looks for the next (forward) or previous Tab-stop column whose cell is editable. It
		/// searches the current row first, then only the adjacent row, starting at its first or
		/// last column. It returns false if neither row has one. With setCell false it only tests;
		/// with true it moves colOnEdit and rowOnEdit. For example, with 5 columns and colOnEdit 4
		/// going forward, the search moves on to the next row, starting at column 0.
		/// </summary>
		private bool MoveOnTab(bool forward, bool setCell)
		{
			if (rowOnEdit > -1)
			{
				int curCol = colOnEdit + (forward ? 1 : -1);
				// Going back from column 0 gives -1, so the current row is skipped and the
				// previous row is searched.
				if (curCol > -1)
				{
					while ((forward && curCol < currentGrid.DisplayingColumns.Count) || (!forward && curCol >= 0))
					{
						if (currentGrid.DisplayingColumns[curCol].TabStop && currentGrid.Rows[rowOnEdit].cells[currentGrid.DisplayingColumns[curCol].Key].IsEditable())
						{
							if (setCell)
							{
								colOnEdit = curCol;
							}
							return true;
						}
						curCol += (forward ? 1 : -1);
					}
				}
				// The adjacent row must lie within 0..VisibleRowCount-1; there is no wrap from the
				// last row to the first.
				if (forward ? (rowOnEdit + 1 < currentGrid.rows.VisibleRowCount()) : (rowOnEdit - 1 > -1))
				{
					curCol = (forward ? 0 : (currentGrid.DisplayingColumns.Count - 1));
					if (curCol > -1)
					{
						while ((forward && curCol < currentGrid.DisplayingColumns.Count) || (!forward && curCol >= 0))
						{
							if (currentGrid.DisplayingColumns[curCol].TabStop && currentGrid.Rows[rowOnEdit + (forward ? 1 : -1)].cells[currentGrid.DisplayingColumns[curCol].Key].IsEditable())
							{
								if (setCell)
								{
									colOnEdit = curCol;
									rowOnEdit += (forward ? 1 : -1);
								}
								return true;
							}
							curCol += (forward ? 1 : -1);
						}
					}
				}
			}
			return false;
		}

		private bool ProcessPopupDialogs(KeyEventArgs e)
		{
			bool processed = false;
			switch (e.KeyData)
			{
				case (Keys.F | Keys.Control): LaunchFindDialog(false); break; // find dialog
				case (Keys.H | Keys.Control): LaunchFindDialog(true); break; // find/replace dialog
				// Ctrl+G prefills the go-to dialog with the current position and the row and
				// column counts.
				case (Keys.G | Keys.Control):
					// change row position dialog
					this.ChangeRowPosForm.RowNumberLabel = String.Format(Resources.RowNumber, currentGrid.rows.VisibleRowCount());
					this.ChangeRowPosForm.RowNumber = rowOnEdit;
					this.ChangeRowPosForm.ColumnNumberLabel = String.Format(Resources.ColumnNumber, currentGrid.DisplayingColumns.Count);
					this.ChangeRowPosForm.ColumnNumber = colOnEdit;
					this.ChangeRowPosForm.ShowDialogEx(this);
					if (this.ChangeRowPosForm.DialogResult == ElredorDialogResult.OK)
					{
						if ((this.ChangeRowPosForm.ColumnNumber != colOnEdit) || (this.ChangeRowPosForm.RowNumber != rowOnEdit))
						{
							// The move happens only if the position changed and both numbers are
							// below the visible row and column counts. The editor stays off and
							// the manager position is updated.
							if (this.ChangeRowPosForm.RowNumber < currentGrid.rows.VisibleRowCount() && this.ChangeRowPosForm.ColumnNumber < currentGrid.DisplayingColumns.Count)
							{
								MoveTo(this.ChangeRowPosForm.RowNumber, this.ChangeRowPosForm.ColumnNumber, false, true, true, false);
							}
						}
					}
					break;
			}
			return processed;
		}

		private void ApplyCustomFilter(ElredorDataGridColumn column)
		{
			ApplyCustomFilter(column, false);
		}

		/// <summary>
		/// Applies a column's value-range filter to a snapshot of the rows. The snapshot lets rows
		/// be removed and reinserted while the loop runs. Without bringToTop, each row's Visible is
		/// set from the range test. With bringToTop, each matching row is moved to index 0, so
		/// matches end up first in reverse snapshot order. For example, A, B, C with A and C
		/// matching gives C, A, B.
		/// </summary>
		private void ApplyCustomFilter(ElredorDataGridColumn column, bool bringToTop)
		{
			ArrayList rows = new ArrayList(currentGrid.Rows);
			int rowsCount = rows.Count;
			ElredorDataGridRow row = null;
			if (column.filterRange.evaluator != null)
			{
				// Top and Bottom conditions compare with the highest and lowest values of the rows shown.
				column.filterRange.ResetArrays(column.filterRange.minAvailable, column.filterRange.maxAvailable);
				for (int i = 0; i < rowsCount; ++i)
				{
					row = (ElredorDataGridRow)rows[i];
					if (bringToTop)
					{
						bool isRangeContainRow = column.filterRange.Invoke(row.Cells[column.index]);
						if (isRangeContainRow)
						{
							// Each move is wrapped in its own BeginUpdate/EndUpdate pair.
							currentGrid.BeginUpdate();
							currentGrid.rows.Remove(row);
							currentGrid.rows.Insert(0, row);
							currentGrid.EndUpdate();
						}
					}
					else
					{
						row.Visible = column.filterRange.Invoke(row.Cells[column.index]);
					}
				}
				// After rows are brought to the top, the first row becomes current so the matches
				// are in view.
				if (bringToTop && (currentGrid.rows.Count > 0))
				{
					currentGrid.CurrentRow = 0;
				}
				Invalidate(false);
			}
			else if (!bringToTop)
			{
				// A custom filter left without conditions filters nothing: it is taken off the column, as
				// (All) takes its filter off, and the rows the other columns' filters keep are shown again.
				currentGrid.properties.selectedFilters.Remove(column.displayName);
				currentGrid.rows.ResetFilters();
				Invalidate(false);
			}
		}

		internal void FilterSelected(bool setCustomFilterOnly, Filter filter)
		{
			FilterSelected(setCustomFilterOnly, filter, false);
		}

		/// <summary>
		/// Applies the filter chosen for a column. Expanded nodes are backed up and the row refresh
		/// flags are turned off while it works; both are restored at the end, and also on the early
		/// return when the custom dialog is cancelled. Value filters work only on rows that are
		/// still visible, so each filter narrows the rows left by earlier ones.
		/// </summary>
		internal void FilterSelected(bool setCustomFilterOnly, Filter filter, bool bringToTop)
		{
			int index = currentGrid.properties.defaultColumns[filter.columnName].index;
			currentGrid.BackupExpandedNodes();
			if (!setCustomFilterOnly)
			{
				this._FilterDropDown.Hide();
				ArrayList resArrayList = null;
				ElredorDataGridRowCollection grr = currentGrid.Rows;
				ElredorDataGridRow currRow = null;
				currentGrid.rows.refresh = false;
				currentGrid.refreshAfterVisibleChange = false;
				// Any choice other than Custom drops the custom filter text.
				if (filter.filteredText != filterCustom)
				{
					filter.customFilter.CustomfilterText = "";
				}
				int count = currentGrid.rows.Count;
				// Only value-style filters need the list of currently visible rows; All and Custom
				// do not use resArrayList.
				if (filter.filteredText != filterCustom && filter.filteredText != filterAll)
				{
					resArrayList = grr.GetVisibleRowsArray();
					count = resArrayList.Count;
				}
				switch (filter.filteredText)
				{
					case filterAll:
						// All removes this filter, shows every row again through ResetFilters, and
						// clears the column's range condition.
						currentGrid.properties.selectedFilters.Remove(filter);
						grr.ResetFilters();
						currentGrid.properties.columns[index].filterRange.RangeCondition = "";
						break;
					case filterCustom:
						// While rows are not updating, the range editor is opened for the column
						// at colOnEdit. Cancelling it restores the previous filter text and
						// returns early. Otherwise, a non-empty stored custom text is reapplied to
						// the named column.
						if (currentGrid.rows.endUpdate)
						{
							if (colOnEdit > -1 && colOnEdit < currentGrid.properties.defaultColumns.Count)
							{
								ElredorDataGridColumn column = currentGrid.properties.defaultColumns[colOnEdit];
								ValueRangeEditorFrm rangeEditorFrm = new ValueRangeEditorFrm(column, true, IElredorApplication.GetExplorerFromCurrentThread());
								if (rangeEditorFrm.ShowDialogEx(this) != ElredorDialogResult.OK)
								{
									filter.filteredText = filter.filteredTextPrev;
									if (filter.filteredText != filterCustom)
									{
										filter.customFilter.CustomfilterText = "";
									}
									currentGrid.ResetExpandedNodes();
									currentGrid.refreshAfterVisibleChange = true;
									currentGrid.rows.refresh = true;
									return;
								}
								ApplyCustomFilter(column);
							}
						}
						else if (!ElredorString.IsEmpty(filter.customFilter.CustomfilterText))
						{
							ApplyCustomFilter(currentGrid.properties.defaultColumns[filter.columnName]);
						}
						break;
					case filterExternal:
						// The external filter works on all rows and brings the matches for the
						// active column to the top instead of hiding the others.
						if (currentGrid.rows.endUpdate && colOnEdit > -1 && colOnEdit < currentGrid.properties.defaultColumns.Count)
						{
							resArrayList = new ArrayList(currentGrid.Rows);
							count = resArrayList.Count;
							ElredorDataGridColumn column = currentGrid.properties.defaultColumns[colOnEdit];
							ValueRangeEditorFrm valueRangeEditorFrm = new ValueRangeEditorFrm(column, true, IElredorApplication.GetExplorerFromCurrentThread());
							// Always apply active column
							ApplyCustomFilter(column, true);
						}
						break;
					case filterBlanks:
						{
							// Blanks keeps only rows whose displayed text is empty; Non Blanks,
							// below, keeps the opposite.
							for (int i = 0; i < count; ++i)
							{
								currRow = (ElredorDataGridRow)resArrayList[i];
								currRow.Visible = ElredorString.IsEmpty(currRow.Cells[index].DisplayingText);
							}
							break;
						}
					case filterConditionsAreMet:
						{
							// The condition filters use each cell's _RemarkRange flag rather than
							// its text.
							for (int i = 0; i < count; ++i)
							{
								currRow = (ElredorDataGridRow)resArrayList[i];
								currRow.Visible = currRow.Cells[index]._RemarkRange;
							}
							break;
						}
					case filterConditionsAreNotMet:
						{
							for (int i = 0; i < count; ++i)
							{
								currRow = (ElredorDataGridRow)resArrayList[i];
								currRow.Visible = !currRow.Cells[index]._RemarkRange;
							}
							break;
						}
					case filterNonBlanks:
						{
							for (int i = 0; i < count; ++i)
							{
								currRow = (ElredorDataGridRow)resArrayList[i];
								currRow.Visible = !ElredorString.IsEmpty(currRow.Cells[index].DisplayingText);
							}
							break;
						}
					default:
						{
							// Any other filter text keeps the rows whose displayed text is exactly
							// equal to it.
							string str = filter.filteredText;
							for (int j = 0; j < count; ++j)
							{
								currRow = (ElredorDataGridRow)resArrayList[j];
								currRow.Visible = (currRow.Cells[index].DisplayingText == str);
							}
							break;
						}
				}
			}
			else
			{
				// Always apply active column
				ApplyCustomFilter(currentGrid.properties.defaultColumns[filter.columnName]);
			}
			// After visibility changes, a tree grid with parent, display and key members set is
			// rebuilt, and a tree-style group grid regroups.
			if (currentGrid.properties.gridType == ElredorDataGridType.TreeType && (currentGrid.properties.parentMember != null && currentGrid.properties.displayMember != null && currentGrid.properties.keyMember != null))
			{
				currentGrid.BuildTree();
			}
			else if (currentGrid.properties.gridType == ElredorDataGridType.TreeStyleGroupType)
			{
				currentGrid.rows.RefreshGroups();
			}
			currentGrid.ResetExpandedNodes();
			currentGrid.refreshAfterVisibleChange = true;
			// The scrolls are reset while the refresh flags are still off; rows.refresh is turned
			// back on before the final _Refresh.
			currentGrid.ResetGridScrolls(true, false);
			currentGrid.rows.refresh = true;
			_Refresh();
		}

        /// <summary>
        /// Opens a detail view for the cell at the edit position when its column is bound to a data
        /// column. The cell's attribute value is wrapped in a standalone binding list.
        /// </summary>
        internal void SetAutoBind()
		{
			ElredorDataGridCell elredorDataGridCell = currentGrid.rows.GetVisibleRow(rowOnEdit).cells[(long)colOnEdit];
			if (elredorDataGridCell.column.elredorDataColumn != null)
			{
				// The as cast gives null when the attribute value is not an ElredorDataTable.
				ElredorAttributeInfo elredorAttributeInfo = elredorDataGridCell.column.elredorDataColumn.GetAttributeInfo(elredorDataGridCell.row.rowSource);
				this.ShowDetailView(new ElredorStandaloneBindingList(elredorAttributeInfo.Value as ElredorDataTable));
			}
		}

		/// <summary>
		/// Navigates into a detail view. The edited row and the topmost master row are read before
		/// detailNavigate.Forward is called. The master row is the edited row itself on the master
		/// grid, or is inherited from the current grid otherwise. The fields that follow are then
		/// set on currentGrid.
		/// </summary>
		private void ShowDetailView(ElredorBindingListBase dataView)
		{
			ElredorDataGridRow rowEdit = currentGrid.rows.GetVisibleRow(rowOnEdit);
			ElredorDataGridRow rowTop = null;
			if (currentGrid == masterGrid)
			{
				rowTop = rowEdit;
			}
			else
			{
				rowTop = currentGrid.topMasterRow;
			}
			backForwardDetailMode = true;
			detailNavigate.Forward(this, memberPath);
			currentGrid.topMasterRow = rowTop;
			currentGrid.detailInfo.row = rowEdit;
			currentGrid.properties.headerFont = this.HeaderFont;
			// The edit position, dragged rows and the selection rectangle are cleared, because the
			// detail view starts with no current cell.
			rowOnEdit = -1;
			colOnEdit = -1;
			currentGrid.properties.dragDataRows.Clear();
			selection.enableRect = false;
			// On a grid with no data source the list is bound for the first time. Existing columns
			// get their rows bound; with no columns, Bind is called instead. A grid that already
			// has a source only resets its fields and list.
			if (currentGrid.dataSource == null)
			{
				currentGrid.dataSource = dataView;
				currentGrid.SetDataSource(false);
				if (currentGrid.properties.defaultColumns.Count > 0)
				{
					currentGrid.SetFieldsPD();
					currentGrid.BindAllRows();
				}
				else
				{
					currentGrid.Bind();
				}
				currentGrid.SetClientHeight();
				_Refresh();
				return;
			}
			currentGrid.SetFieldsPD();
			currentGrid.ResetList();
		}

        /// <summary>
        /// Builds and shows the modal filter list for a column. The entries are All, Custom, then
        /// Conditions Met/Not Met when the column has range XML. Next come the distinct non-empty
        /// display texts, sorted. When a blank exists, Blanks and Non Blanks are inserted at
        /// positions 2 and 3. Every item's Tag is a FilterItem.
        /// </summary>
        internal void ShowFilterWindow(int columnIndex, int xCoordinate, int yCoordinate)
        {
			string xmlData = currentGrid.properties.defaultColumns[columnIndex].valueRange.xmlData;
			ListView lv = _FilterDropDown.GetListView();
			// A list that still has an image list from an earlier column is replaced, so that
			// images are only attached again, further down, when some value has one.
			if (lv.SmallImageList != null)
			{
				ReinitFilterDropDownList();
				lv = _FilterDropDown.GetListView();
			}
			lv.Items.Clear();

			lv.Items.Add(SetFilterAllText(Resources.FilterAll)).Tag = new FilterItem(filterAll, SetFilterAllText(Resources.FilterAll));
			lv.Items.Add(SetFilterCustomText(Resources.CustomFilter)).Tag = new FilterItem(filterCustom, SetFilterCustomText(Resources.CustomFilter));

			if (!ElredorString.IsEmpty(xmlData))
			{
				lv.Items.Add(SetFilterAllText(Resources.ConditionsAreMet)).Tag = new FilterItem(filterConditionsAreMet, SetFilterAllText(Resources.ConditionsAreMet));
				lv.Items.Add(SetFilterAllText(Resources.ConditionsAreNotMet)).Tag = new FilterItem(filterConditionsAreNotMet, SetFilterAllText(Resources.ConditionsAreNotMet));
			}

			ElredorDataGridRow row = null;
			bool isBlanksExist = false;
			ArrayList items = new ArrayList();
			Hashtable hash = new Hashtable();
			string rowText = "";
			int count = currentGrid.rows.Count;
			int index = currentGrid.properties.defaultColumns[columnIndex].index;
			ArrayList visibleRows = null;
			// Tree-style group grids offer values only from visible rows; other grids read every
			// row in Rows.
			if (currentGrid.properties.gridType == ElredorDataGridType.TreeStyleGroupType)
			{
				visibleRows = currentGrid.Rows.GetVisibleRowsArray();
				count = visibleRows.Count;
			}
			for (int i = 0; i < count; ++i)
			{
				if (visibleRows != null)
				{
					row = (ElredorDataGridRow)visibleRows[i];
				}
				else
				{
					row = currentGrid.Rows[i];
				}
				rowText = row.Cells[index].DisplayingText;
				if (!ElredorString.IsEmpty(rowText))
				{
					// The hashtable keeps the first cell found for each text; that cell later
					// supplies the item's image. Duplicates are skipped with a linear Contains
					// check.
					if (!items.Contains(rowText))
					{
						items.Add(rowText);
						hash.Add(rowText, new FilterItem(rowText, row.Cells[index]));
					}
				}
				else
				{
					isBlanksExist = true;
				}
			}
			items.Sort();

			ListViewItem itemAdd = null;
			FilterItem filterItem = null;
			bool filterImageExist = false;
			for (int i = 0; i < items.Count; ++i)
			{
				filterItem = (FilterItem)hash[items[i]];
				// Columns whose text is hidden show an empty item, leaving only the image.
				itemAdd = lv.Items.Add(filterItem.cell.column.style.textVisible ? filterItem.text : "");
				short imIndex = filterItem.cell.GetVisibleImage();
				if (imIndex > -1)
				{
					itemAdd.ImageIndex = imIndex;
					filterImageExist = true;
				}
				itemAdd.Tag = filterItem;
			}
			if (filterImageExist)
			{
				lv.SmallImageList = imageList;
			}

			if (isBlanksExist)
			{
				lv.Items.Insert(2, SetFilterAllText(Resources.Blanks)).Tag = new FilterItem(filterBlanks, SetFilterAllText(Resources.Blanks));
				lv.Items.Insert(3, SetFilterAllText(Resources.NonBlanks)).Tag = new FilterItem(filterNonBlanks, SetFilterAllText(Resources.NonBlanks));
			}

			// The list always holds at least All and Custom here, so the first item's height is
			// used. The drop-down shows at most 20 rows: for example, 8 items of height 17 give (8
			// + 1) * 17 = 153, and 30 items give 20 * 17 + 3 = 343.
			int defaultHeight = lv.Items.Count > 0 ? lv.Items[0].Bounds.Height : 14;
			lv.Tag = currentGrid.properties.defaultColumns[columnIndex].displayName;
			if (lv.Items.Count > 20)
			{
				this._FilterDropDown.maximumHeight = (20 * defaultHeight) + 3;
			}
			else
			{
				this._FilterDropDown.maximumHeight = (lv.Items.Count + 1) * defaultHeight;
			}
			// The x coordinate is mirrored for right-to-left layout before being converted to
			// screen coordinates.
			Point subPoint = this.PointToScreen(new Point(ElredorRightToLeftUtilities.Transform(xCoordinate, this), yCoordinate));
			this._FilterDropDown.Location = subPoint;
			lv.Items[0].Selected = true;
			this._FilterDropDown.ShowDialog(FindForm());
		}

		/// <summary>
		/// True when the grid has an editor with a control placed at the given column and row; the
		/// editor's Visible property is not read.
		/// </summary>
		private bool EditorVisible(int col, int row)
		{
			if (currentGrid.editor != null && currentGrid.editor.control != null && currentGrid.editor.column == col && currentGrid.editor.row == row)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// True when any displayed column has the given column index.
		/// </summary>
		private bool ExistInStyles(int column)
		{
			for (int i = 0; i < currentGrid.DisplayingColumns.Count; ++i)
			{
				if (currentGrid.DisplayingColumns[i].index == column)
				{
					return true;
				}
			}
			return false;
		}

		private bool FocusToEditor(int col, int row)
		{
			if (EditorVisible(col, row) == true && currentGrid.editor.Focused == true)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Opens the find or find/replace dialog when find is enabled. The search position is reset
		/// and the current cell's text is prefilled. Replace is allowed only when replace is
		/// enabled, the grid allows edits and the active column, if any, is editable. After the
		/// modal dialog closes, the incremental search settings are saved to the column or cleared.
		/// </summary>
		private void LaunchFindDialog(bool replaceEnable)
		{
			if (findDialogEnabled)
			{
				ElredorDataGridColumn column = null;
				string selectionText = string.Empty;
				if (colOnEdit > -1)
				{
					column = currentGrid.properties.defaultColumns[colOnEdit];
					column.lastSearchedRow = -1;
					if (currentGrid.CurrentGridRow != null)
					{
						selectionText = column.GetCellText(currentGrid.CurrentGridRow);
					}
				}
				currentGrid.properties.lastSearchedCol = -1;
				DataGridFindDialog dataGridFindDialog = new DataGridFindDialog(replaceEnable, IElredorApplication.GetExplorerFromCurrentThread());
				dataGridFindDialog.SearchColumn = column != null ? column.Text : null;
				dataGridFindDialog.findControl.isReplaceEnable = replaceDialogEnabled && currentGrid.properties.allowEdit && (column == null || column.editMode == ElredorDataGridEditMode.Editable);
				dataGridFindDialog.findControl.SearchText = selectionText;
				dataGridFindDialog.findControl.buttonReplace.Enabled = dataGridFindDialog.findControl.isReplaceEnable;
				dataGridFindDialog.findControl.buttonReplaceAll.Enabled = dataGridFindDialog.findControl.isReplaceEnable;
				dataGridFindDialog.findControl.OnFindNext += new EventHandlerEx(FindDialog_OnFindNext);
				dataGridFindDialog.findControl.OnReplace += new EventHandlerEx(FindDialog_OnReplace);
				dataGridFindDialog.findControl.OnReplaceAll += new EventHandlerEx(FindDialog_OnReplaceAll);
				dataGridFindDialog.findControl.chkIncrementSearch.Enabled = !(column == null);
				dataGridFindDialog.findControl.Init(column != null ? !ElredorString.IsEmpty(column.incrementSearchString) : false, findAttributes, column);
				dataGridFindDialog.ShowDialogEx(this);
				dataGridFindDialog.findControl.ResetFindAttributes();
				if (column != null)
				{
					if (dataGridFindDialog.findControl.chkIncrementSearch.Checked)
					{
						column.incrementSearchString = dataGridFindDialog.findControl.searchString;
						column.incrementSearchParameters = dataGridFindDialog.findControl.searchParams;
					}
					else
					{
						column.incrementSearchString = string.Empty;
					}
				}
			}
		}

		/// <summary>
		/// Switches horizontal scrolling to whole columns and records how many columns are frozen
		/// and from which left field. The scroll value is then set to 1 with refreshFreezing off.
		/// </summary>
		internal void EnableFreezing(int count, int leftIndex)
		{
			moveByColumns = true;
			currentGrid.hScroll.SetMaximumValue();
			currentGrid.freezingFieldCount = count;
			currentGrid.freezingLeftField = leftIndex;
			currentGrid.hScroll.Value = 1;
			refreshFreezing = false;
		}

		/// <summary>
		/// Removes each of the characters \ / : * ? " &lt; &gt; | instead of replacing them. For
		/// example, "a/b:c" becomes "abc". Each IndexOf check just skips a Replace that would
		/// change nothing.
		/// </summary>
		private string GetValidFileName(string fileName)
		{
			if (fileName.IndexOf("\\") > -1)
			{
				fileName = fileName.Replace("\\", "");
			}
			if (fileName.IndexOf(@"/") > -1)
			{
				fileName = fileName.Replace(@"/", "");
			}
			if (fileName.IndexOf(":") > -1)
			{
				fileName = fileName.Replace(":", "");
			}
			if (fileName.IndexOf(@"*") > -1)
			{
				fileName = fileName.Replace("*", "");
			}
			if (fileName.IndexOf("?") > -1)
			{
				fileName = fileName.Replace("?", "");
			}
			if (fileName.IndexOf(@"""") > -1)
			{
				fileName = fileName.Replace("\"", "");
			}
			if (fileName.IndexOf("<") > -1)
			{
				fileName = fileName.Replace("<", "");
			}
			if (fileName.IndexOf(">") > -1)
			{
				fileName = fileName.Replace(">", "");
			}
			if (fileName.IndexOf("|") > -1)
			{
				fileName = fileName.Replace("|", "");
			}
			return fileName;
		}

		/// <summary>
		/// Data in the grid's own clipboard format becomes ClipboardRows; otherwise plain text is
		/// read. When nothing usable is on the clipboard, nothing happens.
		/// </summary>
		private void PasteCells()
		{
			IDataObject dataObject = Clipboard.GetDataObject() ?? new DataObject();
			// Cell copied within DataGrid application
			object data = dataObject.GetData("WELTADOR_ElredorDataGrid_Cells");
			if (data == null)
			{
				// If not, try to get text without format
				data = dataObject.GetData(DataFormats.Text);
			}
			else
			{
				data = new ClipboardRows(data.ToString());
			}
			if (data != null)
			{
				ArrayList arr = data as ArrayList;
				if (arr == null)
				{
					string str = (string)data;
					// Remove last "\r\n" if not an empty line
					if (str.Length > 4 && str.Substring(str.Length - "\r\n".Length, "\r\n".Length) == "\r\n")
					{
						str = str.Substring(0, str.Length - "\r\n".Length);
					}
					arr = Utilities.StringToArray(str, "\r\n");
				}
				// Pasting goes through a different path when a BeforeRowPaste handler is attached.
				if (delayedEvents._BeforeRowPaste != null)
				{
					PasteCellsWithBeforeHandler(arr);
				}
				else
				{
					PasteCellsWithoutBeforeHandler(arr);
				}
			}
		}

		/// <summary>
		/// Inserts one new row per pasted line and copies the line's values, split on tabs when it
		/// is plain text, starting at column 0. Rows are added only when the grid allows new rows.
		/// Insertion starts after the last visible row, or at the top of the selected group. In
		/// that case each new row is read back one index further on.
		/// </summary>
		private void PasteCellsWithoutBeforeHandler(ArrayList arr)
		{
			int row = currentGrid.rows.VisibleRowCount();

			bool rowsSelected = false;
			if (selection.rows.Count > 0)
			{
				rowsSelected = true;
				row = selection.SelectedGroup.rowTop;
			}

			currentGrid.BeginUpdate();
			fromInternal = true;
			if (currentGrid.properties.allowAddNew)
			{
				for (int i = 0; i < arr.Count; ++i)
				{
					currentGrid.InsertNewRow(row, false);
					// fromInternal is set again after each InsertNewRow and cleared once at the
					// end, inside the BeginUpdate/EndUpdate pair.
					fromInternal = true;
					ArrayList line = arr[i] as ArrayList;
					if (line == null)
					{
						line = Utilities.StringToArray(arr[i].ToString(), "\t");
					}
					ElredorDataGridRow nRow = currentGrid.rows.GetRowAtVisibleIndex(row + (rowsSelected ? 1 : 0));
					copyCellsToRow(line, nRow, 0);
					++row;
				}
			}
			fromInternal = false;
			currentGrid.EndUpdate();
		}

		#endregion
	}

}
