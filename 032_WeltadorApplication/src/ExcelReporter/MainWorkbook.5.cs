/*
 * Handles command bar buttons that keep column outline grouping and cell copy and paste in step
 * with the report design model of the selected sheet. The grouping handlers use
 * ReportController.ParseColRange to turn the A1 address of selectedTarget into a column span.
 * Adding groups follows the repeaters of the matching design row, and removing them ungroups down
 * from the deepest outline level found. Copy stores the selection in copiedCellRange and
 * copiedCell, which paste reads, so copy must run first.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Weltador.Application.ExcelReporter.ReportDesigner.Controls;

namespace Weltador.Application.ExcelReporter {
[Microsoft.VisualStudio.Tools.Applications.Runtime.StartupObject(0)]
[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
public sealed partial class MainWorkbook : Microsoft.Office.Tools.Excel.WorkbookBase {

    /// <summary>
    /// Removes column outline levels over the selected columns, and does nothing when the worksheet
    /// has no report sheet.
    /// </summary>
    private void commandBarButtonRemoveColGrouping_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault) {
    int iFromCol = -1;
    int iToCol = -1;
    // Starts at 1, the level of ungrouped columns, so a span without grouping gives no Ungroup
    // passes.
    double doutlineLevel = 1;

    Worksheet _worksheet = selectedTarget.Worksheet as Worksheet;
    IReportSheet reportSheet = ReportController.GetSheet2(_worksheet);
    String reference = selectedTarget.get_Address(oMissing, oMissing, XlReferenceStyle.xlA1, oMissing, oMissing);
    if (reportSheet != null) {
        ReportController.ParseColRange(reference, ref iFromCol, ref iToCol);
        for (int i = iFromCol; i <= iToCol; i++) {
            // Reads each column's outline level through its row 1 cell and keeps the highest, so
            // levels 1, 3 and 2 give 3.
            double outlinelevel = _worksheet.Range[_worksheet.Cells[1, i], _worksheet.Cells[1, i]].Columns.OutlineLevel;
            if (outlinelevel > doutlineLevel) {
                doutlineLevel = outlinelevel;
            }
        }
        // Each Ungroup pass removes one outline level, so the loop runs one pass fewer than the
        // highest level found; a highest level of 3 gives two passes over the whole span.
        int toplevel = Convert.ToInt32(doutlineLevel);
        for (int i = 1; i < toplevel; i++) {
            _worksheet.Range[_worksheet.Cells[1, iFromCol], _worksheet.Cells[1, iToCol]].Columns.Ungroup();
        }
    }
    }

    /// <summary>
    /// Groups whole columns after the repeaters of the column-section design row that spans the
    /// selection, but only once ShowGroupingOptionSelector returns true.
    /// </summary>
    private void commandBarButtonAddColGrouping_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault) {
    String reference = selectedTarget.get_Address(oMissing, oMissing, XlReferenceStyle.xlA1, oMissing, oMissing);
    IReportSheet reportSheet = ReportController.GetSheet2(selectedTarget.Worksheet);
    Microsoft.Office.Interop.Excel.Worksheet _worksheetrange = selectedTarget.Worksheet as Microsoft.Office.Interop.Excel.Worksheet;
    int firstCol = -1;
    int lastCol = -1;
    if (reportSheet != null && ShowGroupingOptionSelector(_worksheetrange)) {
        ReportController.ParseColRange(reference, ref firstCol, ref lastCol);
        IDesignRow colRow = reportSheet.DesignSectionColumns.FindDesignRowIn(firstCol, lastCol);
        int iCount = 0;
        iCount = colRow.Repeaters.Count;
        // One repeater is grouped over its own span. With more than one, repeater 0 is left out
        // and the rest are grouped in ascending or descending order, chosen by the sheet's summary
        // setting. With none, both loops run zero times.
        if (iCount == 1) {
            IDesignSectionRepeater designSectionRepeater = colRow.Repeaters[0];
            _worksheetrange.Range[_worksheetrange.Cells[1,designSectionRepeater.FirstLine], _worksheetrange.Cells[1, designSectionRepeater.LastLine]].EntireColumn.Group();
        } else if (_worksheetrange.Outline.SummaryRow == XlSummaryRow.xlSummaryAbove) {     
            for (int i = 1; i < iCount; i++) {
                IDesignSectionRepeater designSectionRepeater = colRow.Repeaters[i];
                _worksheetrange.Range[_worksheetrange.Cells[1, designSectionRepeater.FirstLine], _worksheetrange.Cells[1, designSectionRepeater.LastLine]].EntireColumn.Group();
            }
        } else {
            for (int i = iCount - 1; i >= 1; i--) {
                IDesignSectionRepeater designSectionRepeater = colRow.Repeaters[i];
                _worksheetrange.Range[_worksheetrange.Cells[1, designSectionRepeater.FirstLine], _worksheetrange.Cells[1, designSectionRepeater.LastLine]].EntireColumn.Group();
            }
        }
    }
    }

/// <summary>
/// Returns true without a dialog once showGroupingSetting is false. On OK it stores the dialog's
/// choice, so clearing that choice suppresses the dialog on later calls. Any other result returns
/// false and cancels the grouping.
/// </summary>
private bool ShowGroupingOptionSelector(Worksheet excelWorksheet) {
    if (!showGroupingSetting)
        return true;
    ExcelGroupingOptionSelector Dialog = new ExcelGroupingOptionSelector(excelWorksheet);
    if (Dialog.ShowDialog() == DialogResult.OK) {
        showGroupingSetting = Dialog.ShowGroupingSettings;
        return true;
    }
    return false;
}

    private void commandBarButtonCellPaste_Click(Microsoft.Office.Core.CommandBarButton ctrl, ref bool cancelDefault) {
    IReportSheet reportSheet = ReportController.GetSheet2(selectedTarget.Worksheet);

    foreach (Range rng in selectedTarget.Areas) {
        int rowCount = rng.Rows.Count;
        int columnCount = rng.Columns.Count;

        // When the sheet is no report sheet, every area is skipped and nothing is pasted.
        if (reportSheet == null)
            continue;

        for (int rowIndex = 1; rowIndex <= rowCount; rowIndex++) {
            for (int colIndex = 1; colIndex <= columnCount; colIndex++) {
                Range range = rng[rowIndex, colIndex] as Range;
                CellKey toCell = new CellKey(range.Cells.Row, range.Cells.Column);
                try {
                    // The source sheet for CopyDesignCell comes from copiedCellRange, and the pane
                    // is pointed at the source before the design copy and at the target cell
                    // before the Excel paste.
                    actionsPane.ReportDesignPane.SelectionChange(copiedCellRange);
                    reportSheet.CopyDesignCell(copiedCell, toCell, ReportController.GetSheet2(copiedCellRange.Worksheet));
                    actionsPane.ReportDesignPane.SelectionChange(range);
                    // Pastes onto the whole selection, not just the current cell, and repeats this
                    // once per cell.
                    selectedTarget.PasteSpecial(XlPasteType.xlPasteAll,
                        XlPasteSpecialOperation.xlPasteSpecialOperationNone, oMissing, oMissing);
                }
                catch (Exception exc) {
                    // A failure on one cell shows a warning, and the loop goes on with the next
                    // cell.
                    MessageBox.Show(exc.Message, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
    }
    }

    private void commandBarButtonCellCopy_Click(Microsoft.Office.Core.CommandBarButton ctrl, ref bool cancelDefault) {
    Clipboard.Clear();
    copiedCellRange = selectedTarget;
    // Cells.Row and Cells.Column give the top-left cell of the selection.
    copiedCell = new CellKey(selectedTarget.Cells.Row, selectedTarget.Cells.Column);
    selectedTarget.Copy(oMissing);
    // These are reset so that only the cell copy stays recorded as the copy source.
    copiedRange = null;
    copiedRow = null;
    copiedColumn = null;
    }
}
}
