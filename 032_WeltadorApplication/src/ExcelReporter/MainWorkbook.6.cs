/*
 * Copies and pastes whole report sheets, design columns and design rows in an Excel-hosted report
 * workbook. It also rebuilds pivot charts after a sheet paste and checks how many design rows a
 * selection covers. The copy handlers record the source in shared fields: the report sheet,
 * worksheet, range, or design row or column with its line offset. They put the cells on the Excel
 * clipboard and reset the range, row, column and cell fields of the other copied kinds. The paste
 * handlers read those fields, update the target report sheet's design model, then paste the
 * clipboard into selectedTarget. A sheet paste depends on copiedReportSheet and copiedWorksheet
 * set by an earlier sheet copy, including in CopyPivotTables.
 */
namespace Weltador.Application.ExcelReporter
{
    using System;
    using System.Collections;
    using System.Windows.Forms;
    using Weltador.Application.Br.Core;
    using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
    using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
    using Weltador.Application.Br.Core.Enumerations;
    using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
    using Weltador.Application.Br.Rendering.Renderers;
    using Weltador.Application.ExcelReporter.Properties;
    using Weltador.Application.ExcelReporter.ReportDesigner;
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.Excel;
    using Microsoft.Office.Tools.Excel;
    using Microsoft.VisualStudio.Tools.Applications.Runtime;
    using ExcelApplication = Microsoft.Office.Interop.Excel.Application;

    [StartupObject(0)]
    [global::System.Security.Permissions.PermissionSetAttribute(global::System.Security.Permissions.SecurityAction.Demand, Name="FullTrust")]
    public sealed partial class MainWorkbook : global::Microsoft.Office.Tools.Excel.WorkbookBase {
        #region ASPECT DELEGATE METHODS ----------------------------------------
        /// <summary>
        /// Pastes the sheet stored by the sheet copy handler into the selected worksheet. If the
        /// target already holds design items, the user must confirm. On Yes, the names of the
        /// charts and pictures already on the target are recorded before the paste and deleted by
        /// name after it. On No the handler returns with nothing changed. Any exception is shown in
        /// a message box instead of being passed to Excel.
        /// </summary>
        private void commandBarButtonSheetPaste_Click(CommandBarButton ctrl, ref bool cancelDefault)
        {
            IReportSheet sheet = (IReportSheet)ReportController.GetSheet2(selectedTarget.Worksheet);      // sheet is null if reserved sheet
            ChartObjects charts = null;
            Pictures pictures = null;
            ArrayList chartIdListFromCopiedSheet = new ArrayList();
            ArrayList pictureIdListFromCopiedSheet = new ArrayList();
            
            try
            {
                // A report sheet without design items is pasted into directly, with both name
                // lists left empty.
                if (sheet != null && sheet.IsAnyDesignItemExist())
                {
                    DialogResult dr = System.Windows.Forms.MessageBox.Show(Resources.MSGSHEETDESIGNEXIST, ReportController.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.Yes)
                    {
                        // The collections are read only after the user agrees, and names are
                        // recorded only when a collection has items and is visible.
                        charts = (ChartObjects)selectedTarget.Worksheet.ChartObjects(System.Type.Missing);
                        pictures = (Pictures)selectedTarget.Worksheet.Pictures(System.Type.Missing);
                        // store associated chart name to delete later
                        if (charts.Count > 0 && charts.Visible)
                        {
                            foreach (ChartObject chart in charts)
                            {
                                chartIdListFromCopiedSheet.Add(chart.Name);
                            }
                        }
                        // store associated picture name to delete later
                        if (pictures.Count > 0 && pictures.Visible)
                        {
                            foreach (Picture picture in pictures)
                            {
                                pictureIdListFromCopiedSheet.Add(picture.Name);
                            }
                        }
                    }
                    else
                        return;
                }

                if (sheet != null)
                {
                    // The design model is copied first and the pane told about the sheet, then the
                    // Excel paste brings in the cells that the sheet copy put on the clipboard.
                    sheet.CopyFrom(copiedReportSheet, false, false);
                    actionsPane.ReportDesignPane.ActiveSheetChanged(sheet);
                    selectedTarget.Worksheet.Paste(oMissing, oMissing);

                    // Removes the charts and pictures that were on the target before the paste,
                    // using the names recorded at the prompt; when no prompt was shown these loops
                    // do nothing.
                    foreach (string chartId in chartIdListFromCopiedSheet)
                    {
                        ((ChartObject)((ChartObjects)selectedTarget.Worksheet.ChartObjects(missing)).Item(chartId)).Delete();
                    }
                    foreach (string pictureId in pictureIdListFromCopiedSheet)
                    {
                        ((Picture)((Pictures)selectedTarget.Worksheet.Pictures(missing)).Item(pictureId)).Delete();
                    }

                    // The pane is refreshed only after the pre-existing shapes are gone, so it
                    // reflects the pasted state.
                    actionsPane.ReportDesignPane.RefreshCurrentSheet();

                    // Pasted ordinary charts still point at the source sheet. The source worksheet
                    // name in each series formula is swapped for the target name, so a formula
                    // reading Sheet1!$A$1:$A$5 becomes Sheet2!$A$1:$A$5. Pivot charts are skipped
                    // because CopyPivotTables rebuilds them.
                    foreach (ChartObject chart in selectedTarget.Worksheet.ChartObjects(oMissing))
                    {
                        if (chart.Chart.PivotLayout == null)
                        {
                            foreach (Series series in chart.Chart.SeriesCollection(oMissing))
                            {
                                series.Formula = series.Formula.Replace(copiedWorksheet.Name, selectedTarget.Worksheet.Name);
                            }
                        }
                    }

                    // Must run after the Excel paste, because it clears and rebuilds pivot objects
                    // that the paste brought in.
                    CopyPivotTables();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,
                    ReportController.ApplicationName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
        }
        private void commandBarButtonSheetCopy_Click(CommandBarButton ctrl, ref bool cancelDefault)
        {
            // The field is assigned before the null check, so copying a reserved sheet sets
            // copiedReportSheet to null but leaves the other copied fields as they were.
            copiedReportSheet = (IReportSheet)ReportController.GetSheet2(selectedTarget.Worksheet);      // sheet is null if reserved sheet
            if (copiedReportSheet != null)
            {
                copiedRange = selectedTarget.Worksheet.UsedRange;
                copiedWorksheet = selectedTarget.Worksheet;
                // Puts every cell of the worksheet on the clipboard, which the sheet paste handler
                // later pastes with Worksheet.Paste.
                copiedWorksheet.Cells.Copy(oMissing);

                copiedRow = null;
                copiedColumn = null;
                copiedCell = null;
            }
        }

        /// <summary>
        /// Creates one new design column for each selected column, across every area of the
        /// selection, each built from copiedColumn. The Excel content is then pasted once into the
        /// whole selection, and the first created design column is selected in the pane.
        /// </summary>
        private void commandBarButtonColumnPaste_Click(CommandBarButton ctrl, ref bool cancelDefault)
        {
            int pStart = 0;
            int pStop = 0;
            IDesignRow firstNewdefinedRow = null;

            IReportSheet sheet = (IReportSheet)ReportController.GetSheet2(selectedTarget.Worksheet);      // sheet is null if reserved sheet
            if (sheet != null)
            {
                foreach (Range selectedArea in selectedTarget.Areas)
                {
                    pStart = selectedArea.Column;
                    pStop = selectedArea.Columns.Count;

                    for (int i = 1; i <= pStop; i++)
                    {
                        // posn is the absolute column number: an area starting at column 4 with 3
                        // columns gives 4, 5 and 6.
                        int posn = pStart - 1 + i;

                        IDesignRow rowToCopy = (IDesignRow)CoreUtil.CreateSerializableObject(typeof(IDesignRow), new DesignRowConstructorArgs(sheet.DesignSectionColumns.DesignRowCount, copiedColumn, sheet.DesignSectionColumns, posn, false, 0)) as IDesignRow;
                        if (firstNewdefinedRow == null)
                        {
                            firstNewdefinedRow = rowToCopy;
                        }
                        // Each new design row is added to the section before PasteDesignRow fills
                        // position posn from copiedColumn.
                        sheet.DesignSectionColumns.Add(rowToCopy);
                        sheet.PasteDesignRow(copiedColumn, posn);
                    }
                }

                // The Excel paste runs once for the whole selection after the design model holds
                // every new column.
                selectedTarget.PasteSpecial(XlPasteType.xlPasteAll, XlPasteSpecialOperation.xlPasteSpecialOperationNone, oMissing, oMissing);
                actionsPane.ReportDesignPane.SelectDesignRow(firstNewdefinedRow);
            }
        }
        /// <summary>
        /// Records the design column found inside the selected columns so the column paste handler
        /// can copy it. The A1 address of the selection is parsed into copyLineStart and
        /// copyLineStop.
        /// </summary>
        private void commandBarButtonColumnCopy_Click(CommandBarButton ctrl, ref bool cancelDefault)
        {
            string rangeText;
            rangeText = selectedTarget.get_Address(oMissing, oMissing, XlReferenceStyle.xlA1, oMissing, oMissing);

            IReportSheet sheet = (IReportSheet)ReportController.GetSheet2(selectedTarget.Worksheet);
            if (sheet != null)
            {
                ReportController.ParseColRange(rangeText, ref copyLineStart, ref copyLineStop);

                copiedColumn = sheet.DesignSectionColumns.FindDesignRowIn(copyLineStart, copyLineStop);
                // The Excel copy happens even when no design column lies in the selection.
                selectedTarget.Copy(oMissing);
                // With a design column starting at column 5 and a selection starting at column 3,
                // copyLineOffset is 2. When no column is found the previous offset is kept.
                if (copiedColumn != null)
                    copyLineOffset = copiedColumn.FirstLine - copyLineStart;

                // Clearing the other copied kinds leaves the column as the only current copy
                // source besides copiedReportSheet.
                copiedRange = null;
                copiedRow = null;
                copiedCell = null;
            }
        }

        /// <summary>
        /// Mirrors the column paste handler for rows, using selectedArea.Row, DesignSectionRows and
        /// copiedRow.
        /// </summary>
        private void commandBarButtonRowPaste_Click(CommandBarButton ctrl, ref bool cancelDefault)
        {
            int pStart = 0;
            int pStop = 0;
            IDesignRow firstNewdefinedRow = null;

            IReportSheet sheet = (IReportSheet)ReportController.GetSheet2(selectedTarget.Worksheet);      // sheet is null if reserved sheet
            if (sheet != null)
            {
                foreach (Range selectedArea in selectedTarget.Areas)
                {
                    pStart = selectedArea.Row;
                    pStop = selectedArea.Rows.Count;

                    for (int i = 1; i <= pStop; i++)
                    {
                        // An area starting at row 10 with 2 rows gives posn 10 and 11.
                        int posn = pStart - 1 + i;

                        IDesignRow rowToCopy = (IDesignRow)CoreUtil.CreateSerializableObject(typeof(IDesignRow), new DesignRowConstructorArgs(sheet.DesignSectionRows.DesignRowCount, copiedRow, sheet.DesignSectionRows, posn, false, 0)) as IDesignRow;
                        if (firstNewdefinedRow == null)
                        {
                            firstNewdefinedRow = rowToCopy;
                        }
                        sheet.DesignSectionRows.Add(rowToCopy);
                        sheet.PasteDesignRow(copiedRow, posn);
                    }
                }

                selectedTarget.PasteSpecial(XlPasteType.xlPasteAll, XlPasteSpecialOperation.xlPasteSpecialOperationNone, oMissing, oMissing);
                actionsPane.ReportDesignPane.SelectDesignRow(firstNewdefinedRow);
            }
        }
        /// <summary>
        /// Mirrors the column copy handler for rows, parsing the address with ParseRowRange and
        /// searching DesignSectionRows.
        /// </summary>
        private void commandBarButtonRowCopy_Click(CommandBarButton ctrl, ref bool cancelDefault)
        {
            string rangeText;
            rangeText = selectedTarget.get_Address(oMissing, oMissing, XlReferenceStyle.xlA1, oMissing, oMissing);

            IReportSheet sheet = (IReportSheet)ReportController.GetSheet2(selectedTarget.Worksheet);
            if (sheet != null)
            {
                ReportController.ParseRowRange(rangeText, ref copyLineStart, ref copyLineStop);

                selectedTarget.Copy(oMissing);
                // FindDesignRowIn may return null when the selection holds no design row. The
                // offset is then not read.
                copiedRow = sheet.DesignSectionRows.FindDesignRowIn(copyLineStart, copyLineStop);
                if (copiedRow != null)
                    copyLineOffset = copiedRow.FirstLine - copyLineStart;

                copiedRange = null;
                copiedColumn = null;
                copiedCell = null;
            }
        }
        #endregion // Aspect Delegate Methods
    }

    partial class MainWorkbook
    {
        #region Performance Methods

        /// <summary>
        /// Rebuilds pivot charts on the target sheet after a sheet paste. It clears the pivot
        /// tables and deletes the pivot charts that the Excel paste brought in. For each pivot
        /// chart on copiedWorksheet it then adds a chart of the same type, position and size, fed
        /// from the target's pivot table at the source pivot's top-left cell.
        /// </summary>
        private void CopyPivotTables()
        {
            ArrayList pivotNames = new ArrayList();

            // Keep the caller's screen updating setting so it can be put back at the end, also
            // when an exception occurs.
            bool updateStatus = base.Application.ScreenUpdating;
            // Screen updating is switched off while the many shape and range changes run.
            base.Application.ScreenUpdating = false;
            try
            {
            
            // delete the pivot tables brought in (due to buggy copy paste in Excel) from the source sheet
            foreach (PivotTable pivot in selectedTarget.Worksheet.PivotTables(missing))
            {
                pivot.TableRange2.Clear();    // delete pivot tables from current sheet
            }
            // now store the original pivot names
            foreach (PivotTable pivot in copiedWorksheet.PivotTables(missing))
            {
                pivotNames.Add(ReportBook.PivotCollection[pivot.Name]);
            }
            pivotNames.Sort();      // to ensure that the pivot list won't clash

            // remove the pivot charts created inadvertently (due to buggy copy, paste in Excel) from
            // the destination
            foreach (ChartObject chart in selectedTarget.Worksheet.ChartObjects(missing))
            {
                if (chart.Chart.PivotLayout != null)
                    chart.Delete();
            }
            // now copy pivot charts from the source to the destination
            foreach (ChartObject chart in copiedWorksheet.ChartObjects(missing))
            {
                // don't know how to proceed with the rest of the charts so just copy
                // pivot charts with its data source
                if (chart.Chart.PivotLayout != null)
                {
                    PivotTable sourcePivotTable = chart.Chart.PivotLayout.PivotTable;
                    // The destination pivot is found by the cell address of the source pivot's
                    // TableRange2. This only works when the pasted layout matches the source cell
                    // for cell.
                    PivotTable pivot = selectedTarget.Worksheet.Cells[sourcePivotTable.TableRange2.Row, sourcePivotTable.TableRange2.Column].PivotTable;
                    // Place the new chart with the source chart's left, top, width and height so
                    // the layout matches the copied sheet.
                    ChartObject newChart = selectedTarget.Worksheet.ChartObjects(missing).Add(chart.Left, chart.Top, chart.Width, chart.Height);
                    newChart.Chart.ChartType = chart.Chart.ChartType;
                    // The new chart takes its data from the destination pivot's full range, so it
                    // follows the target sheet and not the source.
                    newChart.Chart.SetSourceData(pivot.TableRange2, missing);
                }
            }

            }
            finally
            {
                base.Application.ScreenUpdating = updateStatus;
            }
        }
        #endregion // Performance Methods

        /// <summary>
        /// Returns true only when the selection is a single area and exactly one design row lies in
        /// its span. For DATA_ROW_TYPE the span is the selected rows, for example row 3 with 4 rows
        /// gives rows 3 to 6. Every other type checks the selected columns in DesignSectionColumns
        /// instead.
        /// </summary>
        private bool DesignRowSelected(DesignType selectedRowType)
        {
            IReportSheet currentSheet = ReportController.GetSheet2(selectedTarget.Worksheet);

            int readDesignRows = 0;
            int selectedRows = 0;

            if (selectedRowType == DesignType.DATA_ROW_TYPE)
            {
                readDesignRows = currentSheet.DesignSectionRows.DesignRowsInside(selectedTarget.Row, selectedTarget.Row + selectedTarget.Rows.Count - 1);
            }
            else
            {
                readDesignRows = currentSheet.DesignSectionColumns.DesignRowsInside(selectedTarget.Column, selectedTarget.Column + selectedTarget.Columns.Count - 1);
            }
            selectedRows = selectedTarget.Areas.Count;

            // Zero or several design rows, or a multi-area selection, all give false.
            if (readDesignRows != 1 || selectedRows != 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true only when no area of the selection touches a design row, or a design column
        /// for types other than DATA_ROW_TYPE. Any exception gives false. That includes the
        /// NullReferenceException raised when GetSheet2 returns null for a reserved sheet.
        /// </summary>
        public bool NoDesignRowsSelected(DesignType selectedRowType)
        {
            try
            {
                IReportSheet currentSheet = ReportController.GetSheet2(selectedTarget.Worksheet);

                int readDesignRows = 0;

                if (selectedRowType == DesignType.DATA_ROW_TYPE)
                {
                    foreach (Range selectedArea in selectedTarget.Areas)
                    {
                        readDesignRows = currentSheet.DesignSectionRows.DesignRowsInsideSelectedRange(selectedArea.Row, selectedArea.Row + selectedArea.Rows.Count - 1);
                        // The scan stops at the first area that contains a design row, since one
                        // hit is enough to answer false.
                        if (readDesignRows > 0)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    foreach (Range selectedArea in selectedTarget.Areas)
                    {
                        readDesignRows = currentSheet.DesignSectionColumns.DesignRowsInsideSelectedRange(selectedArea.Column, selectedArea.Column + selectedArea.Columns.Count - 1);
                        if (readDesignRows > 0)
                        {
                            break;
                        }
                    }

                }

                // readDesignRows holds either the first nonzero count or the last area's zero, so
                // equality with zero means every area was empty.
                return readDesignRows == 0;

            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
