/*
 * Decides which entries of the add-in's Excel right-click menus are shown and enabled for the
 * current selection. EnableDisableMenuItems first resets the buttons through
 * IntializeCommandBarButtonVisibility, then branches on the template mode. In design mode it sorts
 * the selection into whole sheet, whole rows, whole columns or single cell, and delegates to
 * helpers that check clipboard state, design-row membership and outline grouping. In execution
 * mode it adds URL buttons, writeback insert buttons and zoom-in/drill-down buttons. Finally each
 * popup is revealed only if one of its child buttons ended up visible, and the URL click handler
 * opens the URL stored under the clicked button's Tag.
 */
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ExecutionModel;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Core;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace Weltador.Application.ExcelReporter
{
    public partial class MainWorkbook
    {
        #region Private Methods

        /// <summary>
        /// Every button starts hidden and disabled after the reset, so each branch below only needs
        /// to switch on what applies. A button that no branch touches stays off for this selection.
        /// </summary>
        private void EnableDisableMenuItems(Excel.Range target)
        {
            //This is done to handle the situation when the active cell's EnableDisableMenuItems event is fired first
            //at that time the ThisWorkbook_ActivateEvent is not fired. Hence the link will not be created for them. At that
            //time it is not possible to add a url object for the design element object. Thats why we are calling ThisWorkbook_ActivateEvent
            //method from here to create the link
            ClearUrlCommandBarButtons();

            // If the retry inside the catch also throws a COMException, that second exception
            // leaves this method, and none of the later menu logic runs.
            try
            {
                IntializeCommandBarButtonVisibility();
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                ThisWorkbook_ActivateEvent();
                IntializeCommandBarButtonVisibility();
            }
            // Both counts are assigned separately inside each mode branch, because the design and
            // execution branches read them in a different order.
            int selectedRows;
            int selectedCols;
            if (BrSystemTemplate.Instance.Mode == ReportMode.Design)
            {
                //Case 1: Entire Worksheet is selected
                selectedRows = target.Rows.Count;
                selectedCols = target.Columns.Count;
                // A full-sheet selection has as many rows and columns as the worksheet itself. A
                // block like A1:C5 (5 rows, 3 columns) matches none of the three "entire" checks
                // and is not 1x1, so it makes no copy or paste button visible, but it still
                // reaches the cell-paste check further down.
                if (selectedRows.Equals(target.Worksheet.Rows.Count) && selectedCols.Equals(target.Worksheet.Columns.Count))
                {
                    commandBarButtonSheetCopy.Visible = true;
                    commandBarButtonSheetCopy.Enabled = true;
                    commandBarButtonSheetPaste.Visible = true;
                    // Sheet paste needs both an earlier sheet copy (copiedRange) and Excel still
                    // being in cut/copy mode. A CutCopyMode of 0 means no copy marquee is active,
                    // so paste stays disabled even when copiedRange is set.
                    if (copiedRange != null)
                    {
                        if (Application.CutCopyMode == 0)
                            commandBarButtonSheetPaste.Enabled = false;

                        else
                            commandBarButtonSheetPaste.Enabled = true;
                    }
                    else
                        commandBarButtonSheetPaste.Enabled = false;
                }

                //Case 2: Entire Row(s) is being selected
                else if (selectedCols.Equals(target.Worksheet.Columns.Count))
                {
                    // Row copy and paste are judged against horizontal design rows, and the stored
                    // copiedRow decides whether anything is available to paste.
                    EnableDisableCopyPasteMenuItems(commandBarButtonRowCopy, commandBarButtonRowPaste, DesignType.HorizontalDesign, copiedRow);

                    // Creating or removing a design row depends on whether the selected rows
                    // already overlap a horizontal design row.
                    EnableDisableDesignRowMenuItems(DesignType.HorizontalDesign, commandBarButtonCreateDesignRow, commandBarButtonRemoveDesignRow);

                    // Offers add or remove grouping for the selected rows, based on their current
                    // outline levels.
                    EnableDisableRowGroupingMenuItem(DesignType.HorizontalDesign);
                }

                //Case 3: Entire Column(s) is being selected
                else if (selectedRows.Equals(target.Worksheet.Rows.Count))
                {
                    // Mirror of the row case for whole columns: vertical design type and the
                    // stored copiedColumn.
                    EnableDisableCopyPasteMenuItems(commandBarButtonColumnCopy, commandBarButtonColumnPaste, DesignType.VerticalDesign, copiedColumn);

                    // Same create/remove logic as for rows, using the column buttons.
                    EnableDisableDesignRowMenuItems(DesignType.VerticalDesign, commandBarButtonCreateDesignColumn, commandBarButtonRemoveDesignColumn);

                    // Column grouping check, reading outline levels from row 1 of each selected
                    // column.
                    EnableDisableColumnGroupingMenuItem(DesignType.VerticalDesign);
                }

                //Case 4: Single Cell is being selected
                else if (selectedRows.Equals(1) && selectedCols.Equals(1))
                {
                    commandBarButtonCellCopy.Visible = true;
                    commandBarButtonCellPaste.Visible = true;

                    // Copy is enabled only for a single-area selection whose active cell is a
                    // design cell. Otherwise the cell copy button stays visible but disabled from
                    // the reset.
                    if (target.Areas.Count == 1 && IsActiveCellDesignCell(target))
                    {
                        commandBarButtonCellCopy.Enabled = true;
                    }
                }
                // This paste check runs after all four cases for every design-mode selection. Only
                // Case 4 makes the cell paste button visible, so for other selections it only sets
                // Enabled.
                if (copiedCell == null)
                {
                    commandBarButtonCellPaste.Enabled = false;
                }
                else
                {
                    int selectedRowCount = target.Rows.Count;
                    int selectedColCount = target.Columns.Count;

                    bool matchingRangeFound = false;

                    // Full-row or full-column selections skip the scan. For any other block every
                    // cell is tested, so a 2x3 selection checks up to 6 cells, and paste is
                    // disabled as soon as one of them is a design cell.
                    if (selectedRowCount != target.Worksheet.Rows.Count && selectedColCount != target.Worksheet.Columns.Count)
                    {
                        for (int rowIndex = 1; rowIndex <= selectedRowCount; rowIndex++)
                        {
                            for (int colIndex = 1; colIndex <= selectedColCount; colIndex++)
                            {
                                Excel.Range rng = target.Cells[rowIndex, colIndex] as Excel.Range;
                                // The OR short-circuits once a match is found, so
                                // IsActiveCellDesignCell is not called again for later cells.
                                matchingRangeFound = matchingRangeFound || IsActiveCellDesignCell(rng);
                                if (matchingRangeFound)
                                {
                                    commandBarButtonCellPaste.Enabled = false;
                                    // The break leaves only the column loop. Each following row
                                    // then breaks again at its first cell, because
                                    // matchingRangeFound stays true.
                                    break;
                                }
                            }
                        }
                    }

                    // With no design cell in the selection, paste follows the clipboard state
                    // alone: enabled only while Excel is in cut/copy mode.
                    if (!matchingRangeFound)
                    {
                        if (Application.CutCopyMode == 0)
                            commandBarButtonCellPaste.Enabled = false;
                        else
                            commandBarButtonCellPaste.Enabled = true;
                    }
                }
            }
            else
            {
                // Execution Mode
                selectedCols = target.Columns.Count;
                // Execution mode works on the active cell's row or column number rather than on
                // the shape of the selection.
                selectedRows = target.Rows.Count;
                if (selectedCols.Equals(target.Worksheet.Columns.Count))
                {
                    // The explanation sheet holds the URL items for the active execution sheet; it
                    // can be null, which skips URL buttons entirely.
                    ExplanationSheet explanationSheet = BrExecutionTemplate.Instance.GetExplanationSheet(ReportBook.ExecWb.ActiveSheet);

                    int rowNoSelected = Application.ActiveCell.Row;

                    /*UrlObjects for this Sheet*/
                    int colNoSelected = Application.ActiveCell.Column;
                    if (explanationSheet != null)
                    {
                        if (explanationSheet.UrlItems.GetCount() != 0)
                        {
                            // The items are fetched with the Excel row number minus one, so
                            // selecting row 5 asks for the items stored under 4.
                            List<UrlItem> urlItems = explanationSheet.UrlItems.GetItems(rowNoSelected - 1);
                            foreach (UrlItem urlItem in urlItems)
                            {
                                // Items with a null or empty URL get no button.
                                if (urlItem.UrlData != null && urlItem.UrlData != "")
                                {
                                    AddUrlCommandBarButton(urlItem);
                                }
                            }
                        }
                    }

                    // The writeback insert-row button depends on which report section covers the
                    // selected row.
                    EnableDisableWbMenuItems(rowNoSelected, DesignType.HorizontalDesign, commandBarButtonInsertWbRow);
                }
                else if (selectedRows.Equals(target.Worksheet.Rows.Count))
                {
                    int colNoSelected = Application.ActiveCell.Column;
                    // Same writeback decision for an entire selected column, using the column
                    // number and the vertical design type.
                    EnableDisableWbMenuItems(colNoSelected, DesignType.VerticalDesign, commandBarButtonInsertWbCol);
                }
                else if (selectedRows.Equals(1) && selectedCols.Equals(1))
                {
                    //if Zoom In item is visible or not
                    commandBarButtonZoomIn.Visible = false;
                    commandBarButtonZoomIn.Enabled = false;
                    commandBarButtonDrillDown.Visible = false;
                    commandBarButtonDrillDown.Enabled = false;
                    // The active cell's row and column form the CellKey used to find the report
                    // item that was rendered at that position.
                    int excelZoomInCellRow = Application.ActiveCell.Row;
                    int excelZoomInCellCol = Application.ActiveCell.Column;
                    // The active sheet is cast to IExcelBase and its ContextObject cast to
                    // Worksheet before the report sheet is looked up; a null result leaves both
                    // buttons hidden from the lines above.
                    IReportSheet reportSheet = ReportController.GetSheet2((Worksheet)((IExcelBase)ReportBook.ExecWb.ActiveSheet).ContextObject);
                    if (reportSheet != null)
                    {
                        ReportDesignLinkItem reportitem = reportSheet.ZoomInReportItems.GetReportItem(new CellKey(excelZoomInCellRow, excelZoomInCellCol));
                        // Zoom-in is offered only when the cell maps to a report item and that
                        // item's design cell has a zoom-in design defined.
                        if (reportitem != null && reportSheet.ZoomInDesign.ZoomInDesignExists(reportitem.DesignCellKey))
                        {
                            commandBarButtonZoomIn.Enabled = true;
                            commandBarButtonZoomIn.Visible = true;
                        }
                        else
                        {
                            commandBarButtonZoomIn.Enabled = false;
                            commandBarButtonZoomIn.Visible = false;
                        }

                        //if DrillDown item is visible or not
                        if (reportitem != null && reportSheet.DrillDownDesign.DrillDownDesignExists(reportitem.DesignCellKey))
                        {
                            commandBarButtonDrillDown.Enabled = true;
                            commandBarButtonDrillDown.Visible = true;
                        }
                        else
                        {
                            commandBarButtonDrillDown.Enabled = false;
                            commandBarButtonDrillDown.Visible = false;
                        }
                    }
                }
                else
                {
                    // Multi-cell selections that are neither whole rows nor whole columns get no
                    // zoom-in or drill-down.
                    commandBarButtonZoomIn.Visible = false;
                    commandBarButtonZoomIn.Enabled = false;
                    commandBarButtonDrillDown.Visible = false;
                    commandBarButtonDrillDown.Enabled = false;
                }
            }
            /* checking the Populators Menu */
            foreach (object item in commandBarPopupBROptionsRow.Controls)
            {
                // Each popup is revealed as soon as one child button is visible. Every control is
                // cast to CommandBarButton, so a popup holding any other control type would throw
                // InvalidCastException here.
                if (((CommandBarButton)item).Visible)
                {
                    commandBarPopupBROptionsRow.Visible = true;
                    commandBarPopupBROptionsRow.Enabled = true;
                    break;
                }
            }
            foreach (object item in commandBarPopupBROptionsColumn.Controls)
            {
                if (((CommandBarButton)item).Visible)
                {
                    commandBarPopupBROptionsColumn.Visible = true;
                    commandBarPopupBROptionsColumn.Enabled = true;
                    break;
                }
            }
            foreach (object item in commandBarPopupBROptionsSheet.Controls)
            {
                if (((CommandBarButton)item).Visible)
                {
                    commandBarPopupBROptionsSheet.Visible = true;
                    commandBarPopupBROptionsSheet.Enabled = true;
                    break;
                }
            }

        }

        /// <summary>
        /// Both buttons are always made visible. Copy is enabled when the selection contains a
        /// design row of the given type. Paste needs a stored copied design, an active cut/copy
        /// mode, and a selection with no design rows, so a design row cannot be pasted onto
        /// another.
        /// </summary>
        private void EnableDisableCopyPasteMenuItems(CommandBarButton copyButton, CommandBarButton pasteButton, DesignType designType, IDesignRow design)
        {
            copyButton.Visible = true;
            copyButton.Enabled = DesignRowSelected(designType);

            pasteButton.Visible = true;
            if (design != null)
            {
                if (Application.CutCopyMode == 0)
                {
                    pasteButton.Enabled = false;
                }
                else
                {
                    pasteButton.Enabled = NoDesignRowsSelected(designType);
                }
            }
            else
            {
                pasteButton.Enabled = false;
            }
        }

        /// <summary>
        /// Works on the shared selectedTarget field rather than a parameter, so that field must
        /// already hold the current selection. If no design row is selected, both grouping buttons
        /// stay hidden from the reset and are disabled.
        /// </summary>
        private void EnableDisableRowGroupingMenuItem(DesignType designType)
        {
            if (DesignRowSelected(designType))
            {
                commandBarButtonRemoveRowGrouping.Visible = true;
                commandBarButtonAddRowGrouping.Visible = true;
                bool gruoped = false;

                int rowFrom = -1, rowTo = -1;
                IReportSheet reportSheet = ReportController.GetSheet2(selectedTarget.Worksheet);
                Excel.Worksheet workSheet = selectedTarget.Worksheet;
                // rowFrom and rowTo start at -1 and are filled by ParseRowRange from the
                // selection's address, read in A1 reference style.
                ReportController.ParseRowRange(selectedTarget[oMissing, oMissing, Excel.XlReferenceStyle.xlA1, oMissing, oMissing], ref rowFrom, ref rowTo);

                IDesignRow rowHelper = reportSheet.DesignSectionRows.FindDesignRowIn(rowFrom, rowTo);

                // Each row's outline level is read from its column-A cell. For example, with rows
                // 3 to 5 selected and row 4 at level 2, the selection counts as grouped: Add is
                // disabled and Remove is enabled.
                for (int index = rowFrom; index <= rowTo; index++)
                {
                    var row = (workSheet.Range[workSheet.Cells[index, 1], workSheet.Cells[index, 1]] as Range);
                    if (row.Rows.OutlineLevel > 1)
                        gruoped = true;
                }
                if (gruoped)
                {
                    commandBarButtonAddRowGrouping.Enabled = false;
                    commandBarButtonRemoveRowGrouping.Enabled = true;
                }
                else
                {
                    commandBarButtonAddRowGrouping.Enabled = true;
                    commandBarButtonRemoveRowGrouping.Enabled = false;
                }
            }
            else
            {
                commandBarButtonRemoveRowGrouping.Enabled = false;
                commandBarButtonAddRowGrouping.Enabled = false;
            }
        }
        /// <summary>
        /// Column counterpart of the row grouping check. It reads the outline level of each
        /// column's row-1 cell, and one grouped column is enough to switch from Add to Remove.
        /// </summary>
        private void EnableDisableColumnGroupingMenuItem(DesignType designType)
        {
            if (DesignRowSelected(designType))
            {
                commandBarButtonRemoveColGrouping.Visible = true;
                commandBarButtonAddColGrouping.Visible = true;
                bool gruoped = false;

                IReportSheet reportSheet = ReportController.GetSheet2(selectedTarget.Worksheet);
                Excel.Worksheet workSheet = selectedTarget.Worksheet;
                int colFrom = -1, colTo = -1;
                ReportController.ParseColRange(selectedTarget[oMissing, oMissing, Excel.XlReferenceStyle.xlA1, oMissing, oMissing], ref colFrom, ref colTo);

                for (int index = colFrom; index <= colTo; index++)
                {
                    var row = (workSheet.Range[workSheet.Cells[1, index], workSheet.Cells[1, index]] as Range);
                    if (row.Columns.OutlineLevel > 1)
                        gruoped = true;
                }
                if (gruoped)
                {
                    commandBarButtonAddColGrouping.Enabled = false;
                    commandBarButtonRemoveColGrouping.Enabled = true;
                }
                else
                {
                    commandBarButtonAddColGrouping.Enabled = true;
                    commandBarButtonRemoveColGrouping.Enabled = false;
                }
            }
            else
            {
                commandBarButtonRemoveColGrouping.Enabled = false;
                commandBarButtonAddColGrouping.Enabled = false;
            }
}

        /// <summary>
        /// Stores the section found for the active row or column in the shared
        /// ReportController.CurrentReportSection, which other code can read later. The section is
        /// cleared when the template has no writeback sets or the sheet name has no report sheet.
        /// </summary>
        private void EnableDisableWbMenuItems(int activeItem, DesignType designType, CommandBarButton insertWritebackButton)
        {
            Worksheet executionWorkSheet = (Worksheet)ReportController.ActiveSheet;
            IReportSheet reportSheet = ReportBook.GetReportSheet(executionWorkSheet.Name);

            if (BrDesignTemplate.Instance.NumberOfWritebackSets < 1)
            {
                ReportController.CurrentReportSection = null;
            }
            else if (reportSheet != null)
            {
                // activeItem is a row number for the horizontal design type and a column number
                // for the vertical one.
                ReportController.CurrentReportSection = reportSheet.GetReportSectionPerExcelRow(activeItem, designType);
            }
            else
            {
                ReportController.CurrentReportSection = null;
            }

            if (ReportController.CurrentReportSection != null)
            {
                // The section's definition is cast to IDesignSectionRepeater. A definition of
                // another type would throw InvalidCastException here.
                IDesignSectionRepeater ds = (IDesignSectionRepeater)ReportController.CurrentReportSection.Definition;

                // Visible and Enabled are always set together, so the insert button is either
                // fully available or fully hidden.
                if (EnableWbInsertNewRowsMenuItem(ds))
                {
                    insertWritebackButton.Visible = true;
                    insertWritebackButton.Enabled = true;
                }
                else
                {
                    insertWritebackButton.Visible = false;
                    insertWritebackButton.Enabled = false;
                }
            }
            else
            {
                //for templates without writebackset, hide the command menu.
                insertWritebackButton.Visible = false;
                insertWritebackButton.Enabled = false;
            }
        }

        /// <summary>
        /// Create is hidden on fixed sheets, and otherwise is enabled only when the selection has
        /// no design rows. Remove is always visible and enabled only when a design row is selected,
        /// so create and remove are never both enabled.
        /// </summary>
        private void EnableDisableDesignRowMenuItems(DesignType designType, CommandBarButton createButton, CommandBarButton removeButton)
        {
            // The report sheet is looked up from selectedTarget's worksheet, not from the target
            // passed to EnableDisableMenuItems.
            createButton.Visible = !(ReportController.GetSheet2((Excel.Worksheet)selectedTarget.Worksheet)).IsFixedSheet;
            createButton.Enabled = NoDesignRowsSelected(designType) && !(ReportController.GetSheet2((Excel.Worksheet)selectedTarget.Worksheet)).IsFixedSheet;

            removeButton.Visible = true;
            removeButton.Enabled = DesignRowSelected(designType);
        }

        /// <summary>
        /// Hides and disables every popup and fixed button so each selection starts from a clean
        /// state. The popups are turned back on only by the loops at the end of
        /// EnableDisableMenuItems.
        /// </summary>
        private void IntializeCommandBarButtonVisibility()
        {
            commandBarPopupBROptionsRow.Visible = false;
            commandBarPopupBROptionsRow.Enabled = false;

            commandBarPopupBROptionsColumn.Visible = false;
            commandBarPopupBROptionsColumn.Enabled = false;

            commandBarPopupBROptionsSheet.Visible = false;
            commandBarPopupBROptionsSheet.Enabled = false;

            commandBarButtonSheetCopy.Visible = false;
            commandBarButtonSheetCopy.Enabled = false;
            commandBarButtonSheetPaste.Visible = false;
            commandBarButtonSheetPaste.Enabled = false;

            commandBarButtonRowCopy.Visible = false;
            commandBarButtonRowCopy.Enabled = false;
            commandBarButtonRowPaste.Visible = false;
            commandBarButtonRowPaste.Enabled = false;

            commandBarButtonColumnCopy.Visible = false;
            commandBarButtonColumnCopy.Enabled = false;
            commandBarButtonColumnPaste.Visible = false;
            commandBarButtonColumnPaste.Enabled = false;

            commandBarButtonCellCopy.Visible = false;
            commandBarButtonCellCopy.Enabled = false;
            commandBarButtonCellPaste.Visible = false;
            commandBarButtonCellPaste.Enabled = false;

            commandBarButtonZoomIn.Visible = false;
            commandBarButtonZoomIn.Enabled = false;
            commandBarButtonDrillDown.Visible = false;
            commandBarButtonDrillDown.Enabled = false;

            commandBarButtonInsertWbRow.Visible = false;
            commandBarButtonInsertWbRow.Enabled = false;
            commandBarButtonInsertWbCol.Visible = false;
            commandBarButtonInsertWbCol.Enabled = false;

            commandBarButtonCreateDesignRow.Visible = false;
            commandBarButtonCreateDesignRow.Enabled = false;
            commandBarButtonCreateDesignColumn.Visible = false;
            commandBarButtonCreateDesignColumn.Enabled = false;

            commandBarButtonRemoveDesignRow.Visible = false;
            commandBarButtonRemoveDesignRow.Enabled = false;
            commandBarButtonRemoveDesignColumn.Visible = false;
            commandBarButtonRemoveDesignColumn.Enabled = false;

            commandBarButtonAddColGrouping.Visible = false;
            commandBarButtonAddColGrouping.Enabled = false;

            commandBarButtonAddRowGrouping.Visible = false;
            commandBarButtonAddRowGrouping.Enabled = false;

            commandBarButtonRemoveColGrouping.Enabled = false;
            commandBarButtonRemoveColGrouping.Visible = false;

            commandBarButtonRemoveRowGrouping.Enabled = false;
            commandBarButtonRemoveRowGrouping.Visible = false;
        }
        #endregion

        #region Control Event Handlers

        /// <summary>
        /// The button's Tag is used as the key into zoomInUrlList, and the stored value is passed
        /// to UrlManager. A null or empty Tag does nothing.
        /// </summary>
        private void commandBarButtonUrl_Click(CommandBarButton ctrl, ref bool cancelDefault)
        {
            if (ctrl.Tag != null && ctrl.Tag.Length > 0)
            {
                UrlManager.LaunchUrl(zoomInUrlList[ctrl.Tag.ToString()].ToString());
            }
        }
        #endregion
    }
}
