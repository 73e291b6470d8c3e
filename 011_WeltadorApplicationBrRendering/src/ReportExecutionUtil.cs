/*
 * Drives the rendering phase of a report workbook in Excel: it generates repeating sheets from
 * their originals, turns the hidden copies of design sheets into the visible report sheets, and
 * makes fresh working copies of the design sheets before execution. After that it prints display
 * items and chart equations per sheet, reorders the sheets, and rebuilds each design pivot table
 * as a report pivot with its charts and slicers. All state is shared through the singletons
 * BrDesignTemplate.Instance, BrSystemTemplate.Instance and BrExecutionTemplate.Instance, and
 * ReportBook is re-read from the design template on every access. Inside SortReportSheets the
 * order matters: CreatePivots records each report pivot and its worksheet in a
 * NonBaDesignPivotHelper, and only afterwards do CreateSlicers and RefreshNonBaEndUserPivotSet
 * read those records. Several methods pass errors back through a ref Exception that keeps only the
 * first failure.
 */
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ExecutionModel;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.Operations;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.ExcelInterface.BRBusinessLogic;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.Expansion;
using Weltador.Application.Br.Generation;
using Weltador.Application.Br.Generation.BusinessObjects;
using Weltador.Application.Br.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Weltador.Application.Br.Rendering
{
    /// <summary>
    /// Almost every member is static; the only instance method, DeleteEndUserChartSheetsOfPivots,
    /// is reached through the object the execution context holds for IReportExecutionUtil.
    /// </summary>
    internal class ReportExecutionUtil : IReportExecutionUtil
    {
        /// <summary>
        /// The context object is cast to the concrete class, so a different IReportExecutionUtil
        /// implementation registered there makes this getter throw InvalidCastException.
        /// </summary>
        public static ReportExecutionUtil Instance { get { return (ReportExecutionUtil)BrExecutionContext.GetContextObject(typeof(IReportExecutionUtil)); } }

        /// <summary>
        /// The book is not cached. Each use reads the current design template's ReportBook, so a
        /// swapped template is picked up immediately.
        /// </summary>
        private static Core.DesignModel.BrReportBook ReportBook { get { return BrDesignTemplate.Instance.ReportBook; } }

        /// <summary>
        /// Regenerates repeating sheets from their originals and then appends every generated sheet
        /// to the book, ordered and with its design rows prepared.
        /// </summary>
        internal static void GenerateRepeatingSheets(ReportGenerator generatorImpl)
        {
            BrExecutionTemplate.Instance.RemoveGeneratedReportSheetsAddExcelSheetsToRemoveList();
            List<string> executionSheetList = new List<string>();
            List<IReportSheet> newReportSheetList = new List<IReportSheet>();
            // Names of all original sheets in the book, enabled or not. Repeating originals
            // contribute their hidden name instead of their sheet name. For example, a repeating
            // original "Sales" whose hidden name is "H1" adds "H1", while a plain sheet "Summary"
            // adds "Summary".
            List<string> origininalList = BrDesignTemplate.Instance.ReportBook.ReportSheets
                .Where(s => s.IsOriginalSheet)
                .Select(s => s.IsRepeatingSheet ? s.HiddenSheetName : s.SheetName)
                .ToList();
            // Set by the generator through ref. Once it turns true, no later repeating sheet is
            // generated, but the loop still sorts and collects whatever each sheet already holds
            // in GeneratedSheetList.
            bool outOfMemory = false;
            foreach (ReportSheet rSheet in BrDesignTemplate.Instance.EnabledSheets)
            {
                if (rSheet.IsRepeatingSheet && rSheet.IsOriginalSheet && !outOfMemory)
                {
                    generatorImpl.GenerateRepeatingSheets(rSheet, executionSheetList, ref outOfMemory, origininalList);
                }

                // The sorted list is stored back on the sheet first, so the sheet and the new book
                // entries share the same order.
                rSheet.GeneratedSheetList = rSheet.SortRepeatingSheets(rSheet.GeneratedSheetList);
                foreach (IReportSheet sheet in rSheet.GeneratedSheetList)
                {
                    newReportSheetList.Add(sheet);
                }
            }

            // New sheets are added to ReportSheets only after the loop over EnabledSheets has
            // finished. Each sheet has its column and row design sections ordered and its pivot
            // row order built before it joins the book.
            foreach (ReportSheet sheet in newReportSheetList)
            {
                sheet.DesignSectionColumns.OrderDesignRows();
                sheet.DesignSectionRows.OrderDesignRows();
                sheet.CreatePivotDesignRowOrder();
                ReportBook.ReportSheets.Add(sheet);
            }
        }

        /// <summary>
        /// The book-level flag overrides the per-sheet one: with BookSlicerEnabled set, every
        /// enabled sheet gets slicer values from the generator.
        /// </summary>
        internal static void AddSheetSlicerValues(ReportGenerator generatorImpl)
        {
            foreach (ReportSheet reportSheet in BrDesignTemplate.Instance.EnabledSheets)
            {
                if (reportSheet.SheetSlicerEnabled || ReportBook.BookSlicerEnabled)
                {
                    generatorImpl.AddSheetSlicerValues(reportSheet);
                }
            }
        }

        /// <summary>
        /// For each non-fixed sheet, the hidden copy becomes visible and the design sheet becomes
        /// very hidden, which Excel's own Unhide command cannot undo.
        /// </summary>
        internal static void SwitchToReportMode()
        {
            foreach (ReportSheet reportSheet in ReportBook.ReportSheets)
            {
                if (!reportSheet.IsFixedSheet)
                {
                    //If a DP addin is enabled, scan sheet for DP pivots 
                    reportSheet.ScanForNonBaDesignPivots();
                    
                    // The hidden sheet is looked up before any renaming. The references stay valid
                    // after SwapNames, so the visibility calls below act on the same two sheets.
                    IExcelWorksheet unusedHiddenSheet = BrDesignTemplate.Instance.GetHiddenSheet(reportSheet);
                    // Run from design mode, an original sheet swaps names with its hidden copy:
                    // the visible report sheet then carries the design name, and the design sheet
                    // keeps the hidden name, as a report saved in report mode has them.
                    if ((BrSystemTemplate.Instance.Mode == ReportMode.Design) && reportSheet.IsOriginalSheet)
                    {
                        //In Report Mode the sheets in design mode will always keep their name
                        //and that sheet will not be visible when executing the report
                        BrDesignTemplate.Instance.SwapNames(reportSheet.ExcelDesignSheet, unusedHiddenSheet);
                    }

                    //Switch to Report
                    BrSystemTemplate.Instance.ExcelApplication.SetSheetVisibility(unusedHiddenSheet, XlSheetVisibility.xlSheetVisible);
                    // Fixed sheets are skipped by the outer check and keep their visibility.
                    BrSystemTemplate.Instance.ExcelApplication.SetSheetVisibility(reportSheet.ExcelDesignSheet, XlSheetVisibility.xlSheetVeryHidden);
                }
            }
        }

        /// <summary>
        /// Prepares the workbook for execution. The steps run in order: fixed sheets are
        /// pre-processed, stray pivot chart sheets are deleted, design sheets are copied, and the
        /// visible sheets are snapshotted.
        /// </summary>
        internal static void CacheBeforeExecution(IReportLoaderOperations operations)
        {
            operations.PreProcessFixedSheets();
            ((IReportExecutionUtil)BrExecutionContext.GetContextObject(typeof(IReportExecutionUtil))).DeleteEndUserChartSheetsOfPivots();
            // The copy step runs before the snapshot, so the freshly copied report sheets are
            // among the cached visible sheets.
            ReportExecutionUtil.CreateCopyOfDesignSheet();
            BrExecutionTemplate.Instance.CachedVisibleSheets.Clear();
            // The cache is keyed by sheet name and holds only sheets that are fully visible, not
            // hidden or very hidden ones.
            foreach (IExcelWorksheet workSheet in BrSystemTemplate.Instance.ExcelApplication.ExecWb.WorkSheets)
            {
                if (workSheet.Visible == XlSheetVisibility.xlSheetVisible)
                    BrExecutionTemplate.Instance.CachedVisibleSheets.Add(workSheet.Name, workSheet);
            }
        }

        /// <summary>
        /// For each non-fixed sheet, replaces the sheet named SheetName with a new copy of its
        /// source sheet, with names and shapes stripped and protection copied. Events and alerts
        /// are switched off so the deletes run without prompts, and the finally block restores both
        /// even if a copy fails.
        /// </summary>
        public static void CreateCopyOfDesignSheet()
        {
            bool enableEvents = BrSystemTemplate.Instance.ExcelApplication.EnableEvents;
            bool displayAlerts = BrSystemTemplate.Instance.ExcelApplication.DisplayAlerts;
            try
            {
                BrSystemTemplate.Instance.ExcelApplication.DisplayAlerts = false;
                BrSystemTemplate.Instance.ExcelApplication.EnableEvents = false;
                IExcelWorksheet ws = null;
                IExcelWorksheet destinationSheet = null;
                IExcelWorksheet excelWorksheet = null;
                IExcelShapes sourceShape = null;

                foreach (ReportSheet reportSheet in ReportBook.ReportSheets)
                {
                    if (reportSheet.IsFixedSheet)
                        continue;

                    // Generated repeating sheets copy from their own ExcelDesignSheet. Every other
                    // sheet copies from the workbook sheet found under HiddenSheetName.
                    if (reportSheet.IsRepeatingSheet && !reportSheet.IsOriginalSheet)
                    {
                        // Case is there to consider repeating sheet cound be more than 255.
                        // In this case, parentsheet.hiddenSheetName = sheetName will be more than 31 chars.
                        destinationSheet = reportSheet.ExcelDesignSheet;
                    }
                    else
                        destinationSheet = BrSystemTemplate.Instance.ExcelApplication.ExecWb.GetWorkSheet(reportSheet.HiddenSheetName);

                    // The source may be hidden. It is made visible to be selected and copied, and
                    // its original visibility is put back after the copy.
                    XlSheetVisibility origVisibility = destinationSheet.Visible;
                    BrSystemTemplate.Instance.ExcelApplication.SetSheetVisibility(destinationSheet, XlSheetVisibility.xlSheetVisible);
                    destinationSheet.Select();
                    destinationSheet.GetRange(1,1).Select();
                    // A non-null ContextObject is taken to mean a sheet with the report name
                    // already exists. It is deleted so the copy can take that name.
                    ws = BrSystemTemplate.Instance.ExcelApplication.ExecWb.GetWorkSheet(reportSheet.SheetName);
                    if (ws.ContextObject != null)
                    {
                        ws.Delete();
                    }
                    //Copy only makes a certain sheet visible hence needs to set back once its copied.
                    destinationSheet.Copy(destinationSheet, reportSheet.SheetName);
                    // The handle to the copy is taken from ActiveSheet, so this relies on Copy
                    // leaving the new sheet active.
                    excelWorksheet = BrSystemTemplate.Instance.ExcelApplication.ExecWb.ActiveSheet;
                    // Defined names carried over on the copied sheet are removed, so the copy has
                    // none of its own.
                    foreach (IExcelName excelName in excelWorksheet.Names)
                    {
                         excelName.Delete();
                    }
                    //delete the shapes in the sheet
                    sourceShape= excelWorksheet.Shapes;
                    // Shapes are deleted from the highest index down, because each delete shifts
                    // later indices. With 3 shapes the order is Item(3), Item(2), Item(1).
                    // Counting upward would skip every other shape.
                    for (int shapeCount = sourceShape.Count; shapeCount > 0; shapeCount--)
                    {
                        sourceShape.Item(shapeCount).Delete();
                    }
                    // The name is set again after cleanup, so the copy ends up named exactly
                    // reportSheet.SheetName.
                    excelWorksheet.Name = reportSheet.SheetName;
                    ProtectionUtil.CopyProtection(destinationSheet, excelWorksheet);
                    BrSystemTemplate.Instance.ExcelApplication.SetSheetVisibility(destinationSheet, origVisibility);
                }

                // Releases the COM handles that the locals still hold once the loop ends, which
                // are those from its last pass.
                if (ws != null && ws.IsComObject())
                    ws.ReleaseComObject();
                if (destinationSheet != null && destinationSheet.IsComObject())
                    destinationSheet.ReleaseComObject();
                if (excelWorksheet != null && excelWorksheet.IsComObject())
                    excelWorksheet.ReleaseComObject();
                if(sourceShape!=null&& sourceShape.IsComObject())
                    sourceShape.ReleaseComObject();
            }
            finally
            {
                BrSystemTemplate.Instance.ExcelApplication.EnableEvents = enableEvents;
                BrSystemTemplate.Instance.ExcelApplication.DisplayAlerts = displayAlerts;
            }
        }

        /// <summary>
        /// Prints each enabled non-fixed sheet through the generator and records how far its
        /// content reaches. A failure on one sheet is caught so the rest still print. Only the
        /// first exception is kept in the ref parameter, and the generator advances id across
        /// sheets.
        /// </summary>
        internal static void PrintDisplayItems(ReportGenerator generatorImpl, ref Exception exception, ref int id)
        {
            foreach (ReportSheet reportSheet in BrDesignTemplate.Instance.EnabledSheets)
            {
                if (!reportSheet.IsFixedSheet)
                {
                    IExcelWorksheet excelSheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(reportSheet.SheetName);
                    // The book entry found under the Excel sheet's actual name is checked as well.
                    // If no entry is found (null), printing still goes ahead; if the entry is a
                    // fixed sheet, printing is skipped.
                    ReportSheet sheet = ReportBook.GetReportSheet(excelSheet.Name) as ReportSheet;
                    if ((sheet == null) || !sheet.IsFixedSheet)
                    {
                        try
                        {
                            generatorImpl.PrintReport(excelSheet, reportSheet, ref id);
                            
                            IExcelRange range = excelSheet.UsedRange;
                            // The last used row or column is the first one plus the count minus
                            // one. For example, a used range starting at row 3 with 10 rows gives
                            // MaxRowsAfterExecution = 3 + 10 - 1 = 12.
                            reportSheet.MaxRowsAfterExecution = range.Row + range.Rows.Count - 1;
                            reportSheet.MaxColsAfterExecution = range.Column + range.Columns.Count - 1;
                            
                            if (ReportBook.AutoFitColumn)
                            {
                                excelSheet.Columns.AutoFit();
                            }
                        }
                        catch(Exception e)
                        {
                            if (exception == null)
                            {
                                exception = e;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Sets chart equations sheet by sheet, then caches hidden design chart series and draws
        /// chart-sheet charts once for the whole book.
        /// </summary>
        internal static void PrintCharts(ReportGenerator generatorImpl)
        {
            foreach (ReportSheet reportSheet in BrDesignTemplate.Instance.EnabledSheets)
            {
                ReportExecutionUtil.PrintCharts(reportSheet);
            }
            ReportBook.CacheHiddenDesignChartSeries();
            ReportBook.DrawChartSheetCharts();
        }
        
        /// <summary>
        /// Each call is timed under the log category "LogRender".
        /// </summary>
        private static void PrintCharts(ReportSheet reportSheet)
        {
            ReportTimer.Instance.Start("Set Chart Equations:" + reportSheet.SheetName, "LogRender");
            IExcelWorksheet excelSheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(reportSheet.SheetName);

            // With optimized expansion on, non-fixed sheets other than original repeating sheets
            // get their equations through ReportExpansionSetChartEquations with a new
            // ReportChartManager, and original repeating sheets get nothing here. Fixed sheets,
            // and every sheet when optimization is off, use the sheet's own SetChartEquations.
            if (ReportBook.OptimizeExpansion && !reportSheet.IsFixedSheet)
            {
                //This part is only executed if the optimized expansion is switched on.
                if (!reportSheet.IsRepeatingSheet || (reportSheet.IsRepeatingSheet && !reportSheet.IsOriginalSheet))
                {
                    excelSheet.ReportExpansionSetChartEquations(new ReportChartManager());
                }
            }
            else
                reportSheet.SetChartEquations(excelSheet);
            ReportTimer.Instance.ReportTime();
        }

        /// <summary>
        /// Makes one pass over the book that builds pivots, or prints the disabled message, and
        /// moves each non-fixed sheet into place. It then creates slicers and refreshes the report
        /// pivots. Any exception stops the rest of the method and is stored only if none was stored
        /// before.
        /// </summary>
        internal static void SortReportSheets(ref Exception exception)
        {
            IExcelWorksheet destinationSheet = null;
            ReportTimer.Instance.Start("Report Finish", "LogRender");
            try
            {
                IExcelWorksheet excelExecSheet = null;
                foreach (ReportSheet reportSheet in ReportBook.ReportSheets)
                {
                    IExcelWorksheet excelSheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(reportSheet.SheetName);
                    
                    //Build pivots
                    if (!reportSheet.DisabledForExecution)
                    {
                        // CreatePivots fills each helper's EndUserPivot and EndUserWorksheet.
                        // CreateSlicers and RefreshNonBaEndUserPivotSet below read those values,
                        // so pivots must be built first.
                        CreatePivots(excelSheet, reportSheet);
                    }
                    else
                    {
                        excelSheet.PrintDisabledSheetMessage();
                    }

                    //Update the position for repeating sheets
                    if (reportSheet.IsRepeatingSheet && !reportSheet.IsOriginalSheet)
                    {
                        // For a generated repeating sheet, the target is its parent's sheet. The
                        // variable keeps the last such target and is released in the finally
                        // block.
                        destinationSheet =  BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(reportSheet.ParentSheet.SheetName);
                    }
                    if (!reportSheet.IsFixedSheet)
                    {
                        //Get the position where the sheet should be moved
                        BrSystemTemplate.Instance.ExcelApplication.ExecWb.Activate();
                        excelSheet.Activate();
                        // Generated repeating sheets are moved with their parent's sheet as the
                        // first Move argument. Other sheets are moved with the sheet handled just
                        // before them as the second argument. The first sheet in the list is not
                        // moved.
                        if (reportSheet.IsRepeatingSheet && !reportSheet.IsOriginalSheet)
                        {
                            excelSheet.Move(destinationSheet, null);
                        }
                        else if (excelExecSheet != null)
                        {
                            excelSheet.Move(null, excelExecSheet);
                        }
                    }

                    // The previous sheet's COM object is released here, and the current sheet is
                    // kept for the next Move.
                    if (excelExecSheet != null)
                    {
                        excelExecSheet.ReleaseComObject();
                    }
                    excelExecSheet = excelSheet;
                }
                if (excelExecSheet != null)
                    excelExecSheet.ReleaseComObject();

                //Create Slicers
                CreateSlicers();

                // Refreshes only the report pivots that CreatePivots managed to point at their
                // data, together with their charts.
                foreach (ReportSheet reportSheet in ReportBook.ReportSheets)
                {
                    RefreshNonBaEndUserPivotSet(reportSheet);
                }
            }
            catch (Exception e)
            {
                if (exception == null)
                {
                    exception = e;
                }
            }
            finally
            {
                if (destinationSheet != null)
                    destinationSheet.ReleaseComObject();
            }
        }

        /// <summary>
        /// Makes each explanation sheet visible and drops from the list any sheet that cannot be
        /// shown.
        /// </summary>
        internal static void ShowExplanationSheets()
        {
            // The loop runs over an array copy, so removing an entry in the catch does not disturb
            // the enumeration.
            foreach (ExplanationSheet explanationSheet in BrExecutionTemplate.Instance.ExplanationSheets.ToArray<ExplanationSheet>())
            {
                try
                {
                    BrSystemTemplate.Instance.ExcelApplication.SetSheetVisibility(explanationSheet.ExcelSheet, XlSheetVisibility.xlSheetVisible);
                }
                catch
                {
                    BrExecutionTemplate.Instance.ExplanationSheets.Remove(explanationSheet);
                }
            }
        }

        /// <summary>
        /// Very-hides each original repeating sheet that has generated sheets, and selects one
        /// sheet to end on. The choice is the first non-repeating sheet or original repeating sheet
        /// without generated sheets, or the first child of a hidden original, whichever comes first
        /// in the book. For example, with [Rep (original, 2 generated), Summary], Rep is hidden and
        /// its first child is chosen before Summary is reached.
        /// </summary>
        internal static void HideRepeatingSheets(ref Exception exception)
        {
            IExcelWorksheet excelSheet = null;
            foreach (ReportSheet reportSheet in ReportBook.ReportSheets)
            {
                IExcelWorksheet excelSheetTemp = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(reportSheet.SheetName);
                //Hide the original repeating sheet
                if (reportSheet.IsRepeatingSheet && reportSheet.IsOriginalSheet)
                {
                    // With no generated sheets, the original repeating sheet stays visible and can
                    // itself be the sheet to select.
                    if (reportSheet.GeneratedSheetsCount > 0) //Only hide repeating heading sheet when there are additional slices/pages
                    {
                        BrSystemTemplate.Instance.ExcelApplication.SetSheetVisibility(excelSheetTemp, XlSheetVisibility.xlSheetVeryHidden);
                    }
                    else if(excelSheet == null)
                    {
                        excelSheet = excelSheetTemp;
                    }
                }
                if (!reportSheet.IsRepeatingSheet && excelSheet == null)
                {
                    excelSheet = excelSheetTemp;
                }
                else if (reportSheet.IsRepeatingSheet && reportSheet.IsOriginalSheet && excelSheet == null)
                {
                    //Get first additional repeating sheet
                    foreach (ReportSheet tempReportSheet in ReportBook.ReportSheets)
                    {
                        // A child is found by reference equality of ParentSheet, in book order.
                        if (tempReportSheet.ParentSheet == reportSheet)
                        {
                            excelSheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(tempReportSheet.SheetName);
                            break;
                        }
                    }
                }
                // Every per-sheet handle is released except the one kept for selection, which is
                // released in the finally block.
                if (excelSheetTemp != null && excelSheetTemp != excelSheet)
                    excelSheetTemp.ReleaseComObject();
            }

            try
            {
                // A failing Select is recorded as the first exception if none exists, rather than
                // thrown.
                if (excelSheet != null)
                    excelSheet.Select();
            }
            catch (Exception e)
            {
                if (exception == null)
                {
                    exception = e;
                }
            }
            finally
            {
                if (excelSheet != null)
                    excelSheet.ReleaseComObject();
            }
        }

        /// <summary>
        /// Delegates to CreateNonBaPivots.
        /// </summary>
        public static void CreatePivots(IExcelWorksheet excelSheet, ReportSheet reportSheet)
        {
            CreateNonBaPivots(excelSheet, reportSheet);
        }

        /// <summary>
        /// Fixed sheets only get their pivots set to refresh on load. For other sheets, the sheet's
        /// slicer caches are removed first. Then each design pivot is copied to the same address
        /// and pointed at its end-user data source. On success the new pivot and sheet are stored
        /// in the helper and its charts are rebuilt. On a bad range or an ExcelException, the copy
        /// and its charts are removed and the design chart sheets are hidden.
        /// </summary>
        public static void CreateNonBaPivots(IExcelWorksheet excelSheet, ReportSheet reportSheet)
        {
            // In case of fixed sheets, only refresh pivots
            if (reportSheet.IsFixedSheet)
            {
                reportSheet.SetPivotTableRefreshOnLoad();
                return;
            }
            DeleteSlicers(excelSheet);
            foreach (DictionaryEntry de in reportSheet.NonBaDesignPivotHelperCollection)
            {
                if (!reportSheet.IsFixedSheet)
                {
                    // Copy NonBA design Pivot from sample Sheet for the report
                    IExcelPivotTable designPivot = ((NonBaDesignPivotHelper)de.Value).DesignPivot;
                    // The target range uses the same local address on the report sheet, so the
                    // copied pivot lands where the design pivot sits.
                    IExcelRange pivotStartRange = designPivot.TableRange2;
                    IExcelRange endUserPivotTableTargetRange = excelSheet.GetRange(pivotStartRange.AddressLocal);
                    pivotStartRange.Copy(excelSheet.GetRange(pivotStartRange.AddressLocal), false);
                    try
                    {
                        // The copy above is made before this check, so a design pivot without
                        // source data still leaves its copied range on the report sheet.
                        if (string.IsNullOrEmpty(designPivot.SourceData))
                        {
                            continue;
                        }
                    }
                    catch (ExcelException ex) 
                    {
                        // Design sample pivot is messed up by the DP addin
                        continue;
                    }
                    // Alerts are switched off while the source is replaced, and each branch below
                    // puts the saved value back before continuing.
                    bool displayAlerts = BrSystemTemplate.Instance.ExcelApplication.DisplayAlerts;
                    try
                    {
                        BrSystemTemplate.Instance.ExcelApplication.DisplayAlerts = false;
                        string endUserDataSource = ((NonBaDesignPivotHelper)de.Value).EndUserDataSource;
                        //DP addin does not refreshing in the correct Language format hence "," is replaced by ";" and is converted in the next statement.
                        endUserDataSource = BrSystemTemplate.Instance.ExcelApplication.ReFormatAddressForLocalLanguage(endUserDataSource);
                        bool isRangeCorrect = true;
                        // Each colon-separated part must be at least 2 characters long. "A1:C20"
                        // splits into "A1" and "C20" and passes. "A:C" fails on "A", and an empty
                        // source fails because it splits into one empty part.
                        string[] range = endUserDataSource.Split(':');
                        foreach (string Cell in range)
                        {
                            if (Cell.Length < 2)
                            {
                                isRangeCorrect = false;
                                break;
                            }
                        }
                        if (isRangeCorrect)
                        {
                            // Pointing the copied pivot at the end-user data turns the copy into
                            // the report pivot. It is stored on the helper together with this
                            // sheet for the slicer and refresh steps.
                            endUserPivotTableTargetRange.PivotTable.SetSourceData(endUserDataSource, endUserPivotTableTargetRange.Worksheet.Name);
                            ((NonBaDesignPivotHelper)de.Value).EndUserPivot = endUserPivotTableTargetRange.PivotTable;
                            ((NonBaDesignPivotHelper)de.Value).EndUserWorksheet = excelSheet;
                            BrSystemTemplate.Instance.ExcelApplication.DisplayAlerts = displayAlerts;
                        }
                        else
                        {
                            // Handling for a range that fails the check: the copy, its charts on
                            // this sheet, its slicers and the pivot itself are deleted, and chart
                            // sheets bound to the design pivot are hidden.
                            endUserPivotTableTargetRange.Delete();
                            DeleteCharts(designPivot, excelSheet);
                            excelSheet.DeleteSlicersByPivotTable(designPivot.Name);
                            excelSheet.DeletePivotTableByName(designPivot.Name);
                            HideDesignChartSheetsForPivot(designPivot);
                            BrSystemTemplate.Instance.ExcelApplication.DisplayAlerts = displayAlerts;
                            continue;
                        }
                    }
                    catch (ExcelException ex)
                    {
                        // After an ExcelException only the range, the charts on this sheet and the
                        // design chart sheets are handled; slicers and the pivot table are not
                        // deleted by name.
                        endUserPivotTableTargetRange.Delete();
                        DeleteCharts(designPivot, excelSheet);
                        HideDesignChartSheetsForPivot(designPivot);
                        BrSystemTemplate.Instance.ExcelApplication.DisplayAlerts = displayAlerts;
                        continue;
                    }

                    // Reached only when the source was set. Chart sheets are cloned first, then
                    // embedded charts on all sheets are rebound.
                    BuildNewChartForPivotTable(designPivot, excelSheet, endUserPivotTableTargetRange);
                    BuildConnectedPivotCharts(designPivot, excelSheet, endUserPivotTableTargetRange.PivotTable);
                }
            }
        }

        /// <summary>
        /// Skips fixed sheets, and refreshes every report pivot recorded in the sheet's helpers
        /// along with the charts bound to it. An ExcelException skips only that helper.
        /// </summary>
        public static void RefreshNonBaEndUserPivotSet(ReportSheet reportSheet)
        {
            if (reportSheet.IsFixedSheet)
            {
                return;
            }
            foreach (DictionaryEntry de in reportSheet.NonBaDesignPivotHelperCollection)
            {
                if (!reportSheet.IsFixedSheet)
                {
                    try
                    {
                        IExcelPivotTable endUserPivotTable = ((NonBaDesignPivotHelper)de.Value).EndUserPivot;
                        if (endUserPivotTable != null)
                        {
                            endUserPivotTable.RefreshTable();
                            RefreshConnectedPivotCharts(endUserPivotTable);
                        }
                    }
                    catch (ExcelException ex)
                    {
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Finds every embedded chart, on every report sheet, whose pivot layout names the design
        /// pivot. In default rendering mode the chart is rebound in place. Otherwise a new chart
        /// object is added from it and rebound, and the old one is deleted.
        /// </summary>
        public  static void BuildConnectedPivotCharts(IExcelPivotTable designPivotTable, IExcelWorksheet excelSheet, IExcelPivotTable endUserPivotTable)
        {
            List<IExcelChartObject> chartObjectList= new List<IExcelChartObject>();
            foreach (ReportSheet reportSheet in ReportBook.ReportSheets)
            {
                IExcelWorksheet chartExcelSheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(reportSheet.SheetName);
                // The list is cleared per sheet because deletions apply to that sheet's own
                // ChartObjects collection.
                chartObjectList.Clear();
                IExcelChartObjects destinationExcelChartObjects = chartExcelSheet.ChartObjects;
                foreach (IExcelChartObject excelChartObject in destinationExcelChartObjects)
                {
                    IExcelChart excelChart = excelChartObject.Chart;
                    
                    if (excelChart.PivotLayout != null && excelChart.PivotLayout.PivotTable.Name.Equals(designPivotTable.Name))
                    {
                        if (BrSystemTemplate.Instance.ExcelApplication.RenderingMode == RenderingMode.RenderingModeDefault)
                        {
                            excelChart.SetChartProperties(endUserPivotTable, excelSheet, excelChart);
                        }
                        else
                        {
                            destinationExcelChartObjects.AddChartObject(excelChart).Chart.SetChartProperties(endUserPivotTable, excelSheet, excelChart);
                            chartObjectList.Add(excelChartObject);
                        }
                    }
                }
                // Old chart objects are deleted only after enumeration ends, so the collection is
                // not changed while it is being enumerated.
                foreach(IExcelChartObject excelChartObject in chartObjectList)
                {
                    destinationExcelChartObjects.DeleteChartObject(excelChartObject);
                }
            }
        }

        /// <summary>
        /// Charts are matched to the pivot by name across all report sheets, and a chart that
        /// throws ExcelException is skipped.
        /// </summary>
        private static void RefreshConnectedPivotCharts(IExcelPivotTable endUserPivotTable)
        {
            foreach (ReportSheet reportSheet in ReportBook.ReportSheets)
            {
                IExcelWorksheet chartExcelSheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(reportSheet.SheetName);                
                foreach (IExcelChartObject excelChartObject in chartExcelSheet.ChartObjects)
                {
                    try
                    {
                        IExcelChart excelChart = excelChartObject.Chart;
                        if (excelChart.PivotLayout != null && excelChart.PivotLayout.PivotTable.Name.Equals(endUserPivotTable.Name))
                        {
                            excelChart.Refresh();
                        }
                    }
                    catch (ExcelException ex)
                    {
                        // Chart is messed up by DP addin, skip it.
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Clones every chart sheet bound to the pivot into a chart sheet bound to the report
        /// pivot, which takes over the original name while the design chart is renamed. For
        /// example, with "Chart1" and no name clashes, the design chart becomes "TempChart1" and
        /// the new chart becomes "Chart1".
        /// </summary>
        private static void BuildNewChartForPivotTable(IExcelPivotTable pivotTable, IExcelWorksheet excelSheet, IExcelRange desRange)
        {
            RenderingMode renderingMode = BrSystemTemplate.Instance.ExcelApplication.RenderingMode;
            foreach (IExcelChart excelChart in ReportBook.ExecWb.Charts)
            {
                if (excelChart.PivotLayout != null && excelChart.PivotLayout.PivotTable.Name.Equals(pivotTable.Name))
                {
                    IExcelChart dsChart = null;
                    dsChart = excelChart;

                    if (dsChart.PivotLayout != null && dsChart.PivotLayout.PivotTable.Name.Equals(pivotTable.Name))
                    {
                        if (renderingMode == RenderingMode.RenderingModeShapesAPI)
                        {
                            // In shapes mode the chart is first embedded on the report sheet and
                            // rebound, then moved out to a new chart sheet under a unique "Temp_"
                            // name, and placed relative to the design chart with Move.
                            IExcelChart addedChartObject =  excelSheet.ChartObjects.AddChartObject(dsChart).Chart;
                            addedChartObject.SetChartProperties(desRange.PivotTable, excelSheet, dsChart);
                            string tempChartSheetName = "Temp_" + excelChart.Name;
                            BrDesignTemplate.Instance.GetUniqueSheetName(ref tempChartSheetName);
                            IExcelChart newChartSheet = addedChartObject.Location(XlChartLocation.xlLocationAsNewSheet, tempChartSheetName);
                            newChartSheet.Move(excelChart);

                            tempChartSheetName = "Temp" + excelChart.Name;
                            BrDesignTemplate.Instance.GetUniqueSheetName(ref tempChartSheetName);
                            // Replace removes every "Temp" in the unique name, not just the
                            // prefix. Any suffix that GetUniqueSheetName adds stays in the final
                            // name.
                            string chartName = tempChartSheetName.Replace("Temp", string.Empty);
                            excelChart.Name = tempChartSheetName;
                            newChartSheet.Name = chartName;
                            // Only shapes mode very-hides the renamed design chart. The other mode
                            // renames it but leaves its visibility unchanged.
                            excelChart.Visible = XlSheetVisibility.xlSheetVeryHidden;
                        }
                        else
                        {
                            string tempChartName = "Temp_"+ dsChart.Name;
                            BrDesignTemplate.Instance.GetUniqueSheetName(ref tempChartName);
                            // The other rendering mode clones the chart sheet directly under the
                            // unique "Temp_" name and rebinds the clone.
                            IExcelChart tempChartSheet = dsChart.CloneExcelChart(tempChartName);
                            tempChartSheet.SetChartProperties(desRange.PivotTable, excelSheet, dsChart);
                           
                            tempChartName = "Temp"+ dsChart.Name;
                            BrDesignTemplate.Instance.GetUniqueSheetName(ref tempChartName);
                            string chartName = tempChartName.Replace("Temp", string.Empty);
                            dsChart.Name = tempChartName;
                            tempChartSheet.Name = chartName;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Very-hides every chart sheet in the workbook whose pivot layout carries the pivot's
        /// name.
        /// </summary>
        private static void HideDesignChartSheetsForPivot(IExcelPivotTable pivotTable)
        {
            foreach (IExcelChart chart in ReportBook.ExecWb.Charts)
            {
                if (chart.PivotLayout != null && chart.PivotLayout.PivotTable.Name.Equals(pivotTable.Name))
                {
                    IExcelChart dsChart = chart;
                    if (dsChart.PivotLayout != null && dsChart.PivotLayout.PivotTable.Name.Equals(pivotTable.Name))
                    {
                        chart.Visible = XlSheetVisibility.xlSheetVeryHidden;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the embedded charts on this sheet whose pivot layout carries the given pivot's
        /// name.
        /// </summary>
        private static void DeleteCharts(IExcelPivotTable pivotTable, IExcelWorksheet excelSheet)
        {
            IExcelChartObjects excelChartObjects = excelSheet.ChartObjects;
            foreach (IExcelChartObject excelChartObject in excelChartObjects)
            {
                IExcelChart excelChart = excelChartObject.Chart;
                if (excelChart.PivotLayout != null && excelChart.PivotLayout.PivotTable.Name.Equals(pivotTable.Name))
                {
                    excelChartObjects.DeleteChartObject(excelChartObject);
                }
            }
        }

        /// <summary>
        /// Removes each slicer cache that has at least one slicer on this sheet. It does nothing in
        /// default rendering mode or when the version check fails.
        /// </summary>
        private static void DeleteSlicers(IExcelWorksheet excelSheet)
        {
            if (BrSystemTemplate.Instance.ExcelApplication.RenderingMode == RenderingMode.RenderingModeDefault)
            {
                return;
            }
            // This needs to be implemented through reflection as the IExcelPivotTable interface does not allow us
            // to stay in the InteropComponent and retain all the design time and user settings of the slicers.

            if ((int)BrSystemTemplate.Instance.ExcelApplication.GetExcelApplicationVersion() >= 2)
            {
                // The SlicerCaches property is read through late binding on the application's
                // active workbook, and a result that is not enumerable skips the rest.
                IEnumerable slicerCaches = ReportBook.ExecWb.GetType().InvokeMember("SlicerCaches", BindingFlags.GetProperty, null, BrSystemTemplate.Instance.ExcelApplication.ActiveWorkbook, new object[] { }) as IEnumerable; 
                if (slicerCaches != null)
                {
                    List<object> cachesToDelete = new List<object>();
                    foreach (object slicerCache in slicerCaches)
                    {
                        IEnumerable slicers = slicerCache.GetType().InvokeMember("Slicers", BindingFlags.GetProperty, null, slicerCache, new object[] { }) as IEnumerable;
                        if (slicers != null)
                        {
                            foreach (object slicer in slicers)
                            {
                                // A Parent that is not an IExcelWorksheet becomes null and is
                                // ignored. Sheets are matched by their ContextObject reference.
                                IExcelWorksheet parent = slicer.GetType().InvokeMember("Parent", BindingFlags.GetProperty, null, slicer, new object[] { }) as IExcelWorksheet;
                                if (parent != null)
                                {
                                    if (parent.ContextObject == excelSheet.ContextObject)
                                    {
                                        // One matching slicer is enough, so the scan stops there.
                                        // Caches are collected first and deleted after enumeration
                                        // so the collection is not changed mid-loop.
                                        cachesToDelete.Add(slicerCache);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    foreach (object slicerCache in cachesToDelete)
                    {
                        slicerCache.GetType().InvokeMember("Delete", BindingFlags.InvokeMethod, null, slicerCache, new object[] { });
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds each existing slicer cache around the report pivots. For each cache, every
        /// connected pivot with a recorded EndUserPivot is removed from the old cache's pivot list.
        /// The first such pivot gets a new slicer cache with the sorting options and slicers copied
        /// over, and later pivots are attached to that new cache. A COMException on one pivot or
        /// slicer skips it, and one at the outer level ends the method quietly.
        /// </summary>
        public static void CreateSlicers()
        {
            // Slicers cannot be copied into a new workbook in the same manner as the rest of a sheet.
            // Furthermore, we need to ensure that all pivot tables using a certain slicer cache come from the same element
            // of the IExcelPivotTables collection and not from duplicates.
            if (BrSystemTemplate.Instance.ExcelApplication.RenderingMode == RenderingMode.RenderingModeDefault)
            {
                return;
            }

            try
            {
                if ((int)BrSystemTemplate.Instance.ExcelApplication.GetExcelApplicationVersion() >= 2)
                {
                    IEnumerable slicerCaches = ReportBook.ExecWb.GetType().InvokeMember("SlicerCaches", BindingFlags.GetProperty, null, BrSystemTemplate.Instance.ExcelApplication.ActiveWorkbook, new object[] { }) as IEnumerable;
                    if (slicerCaches != null)
                    {
                        foreach (object slicerCache in slicerCaches)
                        {
                            // Both values start empty for each source cache, so every cache gets
                            // its own new slicer cache and reference pivot.
                            object slicerLocalCache = null;
                            IExcelPivotTable firstSortingPivot = null;
                            IEnumerable pivotTables = slicerCache.GetType().InvokeMember("PivotTables", BindingFlags.GetProperty, null, slicerCache, new object[] { }) as IEnumerable;
                            foreach (IExcelPivotTable endUserPivot in pivotTables)
                            {
                                try
                                {
                                    // The helper is found by matching this pivot's name to a
                                    // design pivot name. Pivots without a helper, or whose helper
                                    // has no report pivot, are left alone.
                                    NonBaDesignPivotHelper pivotHelper = GetEndUserPivotTableHelper(endUserPivot);
                                    if (pivotHelper == null)
                                    {
                                        continue;
                                    }
                                    if (pivotHelper.EndUserPivot == null)
                                    {
                                        continue;
                                    }
                                    pivotTables.GetType().InvokeMember("RemovePivotTable", BindingFlags.InvokeMethod, null, pivotTables, new object[] { pivotHelper.EndUserPivot });
                                    // The first report pivot becomes the reference, and the rest
                                    // take its CacheIndex. For example, with P1, P2 and P3 on one
                                    // cache, P2 and P3 get P1's CacheIndex, so all three share one
                                    // pivot cache as the slicer cache requires.
                                    if (firstSortingPivot == null)
                                    {
                                        firstSortingPivot = pivotHelper.EndUserPivot;
                                    }
                                    else
                                    {
                                        pivotHelper.EndUserPivot.CacheIndex = firstSortingPivot.CacheIndex;
                                    }
                                    if (slicerLocalCache == null)
                                    {
                                        object sourceString = slicerCache.GetType().InvokeMember("SourceName", BindingFlags.GetProperty, null, slicerCache, null);
                                        // The new slicer cache is created on the first report
                                        // pivot with the same SourceName as the original cache.
                                        slicerLocalCache = slicerCaches.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, slicerCaches, new[] { pivotHelper.EndUserPivot, sourceString });
                                        InvokeSetProperty(slicerCache, slicerLocalCache, "ShowAllItems");
                                        InvokeSetProperty(slicerCache, slicerLocalCache, "SortItems");
                                        InvokeSetProperty(slicerCache, slicerLocalCache, "SortUsingCustomLists");
                                        IEnumerable slicers = slicerCache.GetType().InvokeMember("Slicers", BindingFlags.GetProperty, null, slicerCache, null) as IEnumerable;
                                        foreach (object slicer in slicers)
                                        {
                                            try
                                            {
                                                if (slicerLocalCache != null)
                                                {
                                                    // Get the slicer of the local cache and set the properties according to the source slicer
                                                    IEnumerable slicersEx = slicerLocalCache.GetType().InvokeMember("Slicers", BindingFlags.GetProperty, null, slicerLocalCache, null) as IEnumerable;
                                                    // Each copied slicer is placed on the report
                                                    // worksheet recorded by CreateNonBaPivots, and its
                                                    // layout and style are copied from the matching
                                                    // source slicer.
                                                    object localSlicer = slicersEx.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, slicersEx, new object[] { pivotHelper.EndUserWorksheet });
                                                    InvokeSetProperty(slicer, localSlicer, "Caption");
                                                    InvokeSetProperty(slicer, localSlicer, "Top");
                                                    InvokeSetProperty(slicer, localSlicer, "Left");
                                                    InvokeSetProperty(slicer, localSlicer, "Width");
                                                    InvokeSetProperty(slicer, localSlicer, "Height");
                                                    InvokeSetProperty(slicer, localSlicer, "DisplayHeader");
                                                    InvokeSetProperty(slicer, localSlicer, "DisableMoveResizeUI");
                                                    InvokeSetProperty(slicer, localSlicer, "Locked");
                                                    InvokeSetProperty(slicer, localSlicer, "NumberOfColumns");
                                                    InvokeSetProperty(slicer, localSlicer, "RowHeight");
                                                    InvokeSetProperty(slicer, localSlicer, "Style");
                                                }
                                            }
                                            catch (COMException)
                                            {
                                                continue;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Later report pivots are connected to the new cache
                                        // instead of creating another.
                                        object localPivotTables = slicerLocalCache.GetType().InvokeMember("PivotTables", BindingFlags.GetProperty, null, slicerLocalCache, null);
                                        localPivotTables.GetType().InvokeMember("AddPivotTable", BindingFlags.InvokeMethod, null, localPivotTables, new object[] { pivotHelper.EndUserPivot });
                                    }
                                }
                                catch (COMException)
                                {
                                    continue;
                                }
                            }
                        }
                    }
                }
            }
            catch (COMException)
            {
                // Unhandled exception for some complex pivots in Excel 2013.
            }
        }

        /// <summary>
        /// Returns the first helper, in book and collection order, whose design pivot has the same
        /// name as the given pivot, or null when none matches.
        /// </summary>
        private static NonBaDesignPivotHelper GetEndUserPivotTableHelper(IExcelPivotTable designPivot)
        {
            foreach (ReportSheet sheet in ReportBook.ReportSheets)
            {
                foreach (DictionaryEntry de in sheet.NonBaDesignPivotHelperCollection)
                {
                    NonBaDesignPivotHelper endUserPivot = (NonBaDesignPivotHelper)de.Value;
                    if (endUserPivot.DesignPivot.Name.Equals(designPivot.Name))
                    {
                        return endUserPivot;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Deletes every pivot chart sheet whose pivot has source data but matches no design pivot
        /// recorded in any sheet's helpers. Alerts are off during the deletes and restored in the
        /// finally block.
        /// </summary>
        public void DeleteEndUserChartSheetsOfPivots()
        {
            bool displayAlerts = BrSystemTemplate.Instance.ExcelApplication.DisplayAlerts;
            try
            {
                BrSystemTemplate.Instance.ExcelApplication.DisplayAlerts = false;
                foreach (Object generatedChart in ReportBook.ExecWb.Charts)
                {
                    // Entries that are not IExcelChart, and charts without a pivot layout, are
                    // left untouched.
                    if (generatedChart is IExcelChart)
                    {
                        IExcelChart currentChart = (IExcelChart)generatedChart;
                        if (currentChart.PivotLayout != null)
                        {
                            try
                            {
                                // Charts whose layout has no context object or whose pivot has no
                                // source data are kept, and so are charts that throw
                                // ExcelException while being checked.
                                if (currentChart.PivotLayout.ContextObject == null || string.IsNullOrEmpty(currentChart.PivotLayout.PivotTable.SourceData))
                                {
                                    continue;
                                }
                            }
                            catch (ExcelException ex)
                            {
                                // Chart is messed up by DP addin, skip it.
                                continue;
                            }
                            // The flag stays true only if no helper on any sheet has a design
                            // pivot of the same name. The second break leaves the sheet loop once
                            // a match is found.
                            bool noDesignPivot = true;
                            foreach (ReportSheet sheet in ReportBook.ReportSheets)
                            {
                                foreach (DictionaryEntry de in sheet.NonBaDesignPivotHelperCollection)
                                {
                                    IExcelPivotTable pivotTable = ((NonBaDesignPivotHelper)de.Value).DesignPivot;
                                    if (currentChart.PivotLayout.PivotTable.Name.Equals(pivotTable.Name))
                                    {
                                        noDesignPivot = false;
                                        break;
                                    }
                                }
                                if (!noDesignPivot)
                                {
                                    break;
                                }
                            }
                            if (noDesignPivot)
                            {
                                // Before the delete, the chart sheet is made visible and its
                                // protection is removed.
                                currentChart.Visible = XlSheetVisibility.xlSheetVisible;
                                currentChart.Unprotect();
                                currentChart.Delete();
                            }
                        }
                    }
                }
            }
            finally
            {
                BrSystemTemplate.Instance.ExcelApplication.DisplayAlerts = displayAlerts;
            }
        }

        /// <summary>
        /// Copies one property by name through late binding: the value read from source is written
        /// unchanged to destination. Both objects must expose the property.
        /// </summary>
        private static void InvokeSetProperty(object source, object destination, string propertyName)
        {
            object sourceProperty = source.GetType().InvokeMember(propertyName, BindingFlags.GetProperty, null, source, null);
            destination.GetType().InvokeMember(propertyName, BindingFlags.SetProperty, null, destination, new[] { sourceProperty });
        }
    }
}
