/*
 * Switches the workbook between its design layout and its executed report, and keeps sheets,
 * charts and the action pane in line with whichever mode is active. The mode switches check and
 * set the shared flag BrSystemTemplate.Instance.Mode, call SwapSheets, and then apply the named
 * ranges for the new mode. Some helpers act on that same flag: the pivot-chart swap and the chart
 * redraw branch on it. Others cover PDF export and the very-hidden sheet state, which is deferred
 * for a sheet when hiding it would leave no visible sheet.
 */
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools.Excel;
using Microsoft.Office.Tools.Excel.Extensions;

using System;
using System.Collections;
using System.Text;
using System.IO;
using System.Windows.Forms;

using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.ExcelInterface.Vsto;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.Server;
using Weltador.Application.Br.Util;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.ExcelReporter.CommonControls;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Weltador.Application.ExcelReporter.Properties;
using System.Reflection;
using System.Drawing;
using Weltador.Application.ExcelReporter.Analytics.Settings.AdminSettings;
using Weltador.Application.ExcelReporter.Analytics.View;
using System.Collections.Generic;

namespace Weltador.Application.ExcelReporter
{
    public partial class MainWorkbook
    {
        /// <summary>
        /// Does nothing unless the workbook is in Execute mode. The mode flag is set to Design only
        /// after the restore and SwapSheets have run, so those calls still see Execute.
        /// ApplyDesignModeRanges and ActiveSheetChanged run after it, so they see Design.
        /// </summary>
        public void ChangeToDesign()
        {
            if (BrSystemTemplate.Instance.Mode == ReportMode.Execute)
            {
                //Restore the BackExecSheet
                BrExecutionTemplate.Instance.RestoreFromBackedUpSheetForDynamicStructures();
                SwapSheets();
                // The execute-book button is enabled as the inverse of the data-set info window's
                // visibility: if the window is open, the button is disabled.
                if (ReportController.DataSetInfoWindowVisible)
                {
                    this.actionsPane.SetExecuteBookButton(false);
                }
                else
                {
                    this.actionsPane.SetExecuteBookButton(true);
                }
                BrSystemTemplate.Instance.Mode = ReportMode.Design;
                NameManager.ApplyDesignModeRanges();
                ReportController.ActiveSheetChanged(ActiveSheet);
                // The first visible sheet is activated last, after the controller has been told
                // about the sheet that was active when the swap finished.
                BrSystemTemplate.Instance.ExcelApplication.ActivateFirstVisibleSheet();
            }   
        }

        /// <summary>
        /// Both panes are looked up by control name, so controls keyed "StartPane" and
        /// "ActionsPane" must exist in the actions pane. The start pane is shown and the designer
        /// pane hidden before the ribbon is switched to Execute and the start pane is refreshed.
        /// </summary>
        public void ShowEndUserPane()
        {
            this.ActionsPane.Controls["StartPane"].Visible = true;
            this.ActionsPane.Controls["ActionsPane"].Visible = false;
            Globals.Ribbons.IFSBARibbon.ChangeToMode(ReportMode.Execute);
            this.startPane.UpdateGui();
            Globals.Ribbons.IFSBARibbon.ActivateTab();
        }

        public void AddBlankSheets()
        {
            // Iterates over a snapshot array, so changes made to ReportController.Sheets while the
            // loop runs do not change which sheets are visited.
            IReportSheet[] reportSheets = new IReportSheet[ReportController.Sheets.Count];
            ReportController.Sheets.CopyTo(reportSheets);
            foreach (IReportSheet sheet in reportSheets)
            {
                object tempHiddenSheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(sheet.HiddenSheetName);
                object tempVisibleSheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(sheet.SheetName);

                IExcelWorksheet hiddenWorksheet = (tempHiddenSheet == null) ? null : (ExcelWorksheet)tempHiddenSheet;
                ExcelWorksheet visibleWorksheet = (tempVisibleSheet == null) ? null : (ExcelWorksheet) tempVisibleSheet; 
                // The mode is saved for each sheet and restored at the end of each pass, whether
                // or not a hidden sheet had to be created.
                ReportMode oldMode = BrSystemTemplate.Instance.Mode;

                if (hiddenWorksheet == null)
                {
                    // An empty hidden-sheet name is turned into null before GetHiddenSheet is
                    // called, so that call sees either null or a real name, never an empty string.
                    if (sheet.HiddenSheetName == "") { sheet.HiddenSheetName = null; }

                    // The mode is forced to Design only for the GetHiddenSheet call and put back
                    // below.
                    BrSystemTemplate.Instance.Mode = ReportMode.Design;
                    hiddenWorksheet = BrDesignTemplate.Instance.GetHiddenSheet(sheet);

                    if (hiddenWorksheet != null)
                    {
                        // A newly created hidden sheet is made very hidden, which Excel's own
                        // Unhide command cannot undo; only code can show it again.
                        ReportController.SetSheetVisibility(hiddenWorksheet, Excel.XlSheetVisibility.xlSheetVeryHidden);
                    }
                }

                BrSystemTemplate.Instance.Mode = oldMode;
  
            }
        }

        /// <summary>
        /// Runs only in Design mode and only when executed output exists. User-hidden sheets and
        /// design-mode chart series are recorded before SwapSheets, so they reflect the design
        /// layout. The mode is set to Execute before the executed-mode ranges are applied, and a
        /// sheet is activated last.
        /// </summary>
        public void ChangeToExecutedReport(string name)
        {
            if (BrSystemTemplate.Instance.Mode == ReportMode.Design && ReportController.ExecutedExist()) 

            {   
                ReportBook.SetUserHiddenSheets();
                ReportBook.CacheDesignModeChartSeries();
                SwapSheets(); 
                if (ReportController.DataSetInfoWindowVisible)
                {
                    this.actionsPane.SetExecuteBookButton(false);
                }
                else
                {
                    this.actionsPane.SetExecuteBookButton(true);
                }

                BrSystemTemplate.Instance.Mode = ReportMode.Execute;

                NameManager.ApplyExecutedModeRanges();
                
                if (name != null)
                {
                    // If a name is given, that sheet is activated and cell A1 is selected, so the
                    // view starts at the top-left of the named sheet.
                    Excel._Worksheet workSheet = ((Excel._Worksheet)this.Worksheets[name]);
                    if (workSheet != null)
                    {
                        workSheet.Activate();
                        workSheet.Range[workSheet.Cells[1, 1], workSheet.Cells[1, 1]].Select();
                    }
                }
                else
                {
                    // Excel collections are 1-based. The first sheet whose visibility is
                    // xlSheetVisible is activated, so hidden and very hidden sheets are skipped.
                    // If no sheet is visible, no sheet is activated.
                    for (int i = 1; i <= this.Worksheets.Count; i++)
                    {
                        Excel._Worksheet workSheet = ((Excel.Worksheet)this.Worksheets[i]);
                        if (workSheet.Visible == Excel.XlSheetVisibility.xlSheetVisible)
                        {
                            workSheet.Activate();
                            break;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// For each chart sheet in the executed workbook that has a pivot layout, its pivot table
        /// name is compared with the non-BA design pivots of every non-fixed report sheet. On a
        /// match, the chart swaps names and visibility with its counterpart chart.
        /// </summary>
        private void SwapNonBaPivotChartSheets()
        {
          
            foreach (ExcelChart wc in ReportBook.ExecWb.Charts)
            {
                Excel.Chart chart = (Excel.Chart)wc.ContextObject;

                if (chart.PivotLayout != null )
                {
                    foreach (IReportSheet sheet in ReportController.Sheets)
                    {
                        if (!sheet.IsFixedSheet )
                        {
                            sheet.ScanForNonBaDesignPivots();

                            foreach (DictionaryEntry entry in sheet.NonBaDesignPivotHelperCollection)
                            {
                                if (chart.PivotLayout.PivotTable.Name.Equals(((NonBaDesignPivotHelper)entry.Value).DesignPivot.Name))
                                {
                                    string name = chart.Name;
                                    // Excel sheet names must be unique in a workbook. The chart is
                                    // first moved to a unique temporary name, so its original name
                                    // is free for the counterpart chart to take.
                                    string tempName = "Temp_" + name;
                                    string matchingName ;
                                    BrDesignTemplate.Instance.GetUniqueSheetName(ref tempName);

                                    chart.Name = tempName;

                                    if (BrSystemTemplate.Instance.Mode == ReportMode.Execute)
                                    {
                                        // Trace in Execute mode: a chart named "TempSales" gets
                                        // matchingName "Sales". The chart named "Sales" is renamed
                                        // "TempSales" and made very hidden, and this chart is
                                        // shown and ends up as "Sales".
                                        matchingName = name.Replace("Temp", String.Empty);
                                        chart.Visible = Excel.XlSheetVisibility.xlSheetVisible;
                                    }
                                    else
                                    {
                                        // Trace in Design mode: chart "Sales" becomes "Temp_Sales"
                                        // and is made very hidden. The chart "TempSales" is
                                        // renamed "Sales" and made visible. This chart then takes
                                        // "TempSales", which became free once the counterpart was
                                        // renamed.
                                        matchingName = "Temp" + name;
                                        chart.Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;
                                    }

                                    foreach (ExcelChart c in ReportBook.ExecWb.Charts)
                                    {
                                        Excel.Chart matchingChart = (Excel.Chart)c.ContextObject;
                                        if (chart.PivotLayout != null)
                                        {
                                            if (matchingChart.Name.Equals(matchingName))
                                            {
                                                matchingChart.Name = name;
                                                if (BrSystemTemplate.Instance.Mode == ReportMode.Execute)
                                                {
                                                    matchingChart.Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;
                                                }
                                                else
                                                {
                                                    matchingChart.Visible = Excel.XlSheetVisibility.xlSheetVisible;
                                                }
                                            }
                                        }

                                    }

                                    // The name is passed through GetUniqueSheetName before it is
                                    // assigned, so the final rename does not reuse a name that is
                                    // still taken.
                                    BrDesignTemplate.Instance.GetUniqueSheetName(ref matchingName);
                                    chart.Name = matchingName;                                    
                                }
                            }

                        }
                    }

                }
            }
        }

        public void UpdateGui(bool reportBook, bool sheet, bool grid, bool pivot, bool executedReport)
        {
            this.actionsPane.UpdateGui(reportBook, sheet, grid, pivot, executedReport);
        }

        public bool ValidateForms()
        {
            return this.actionsPane.ValidateForms();
        }

        public Excel.Range GetSelectedTarget()
        {
            return this.selectedTarget;
        }

        public void SetSelectedTarget(Excel.Range range)
        {
            // The range is stored as it is given. GetSelectedTarget returns this same reference.
            this.selectedTarget = range;
        }

        /// <summary>
        /// Any exception from the conversion gives null, so callers must handle a null picture.
        /// </summary>
        private stdole.IPictureDisp GetImage(System.Drawing.Image icon)
        {
            try
            {
                return (stdole.IPictureDisp)ImageToPictureConverter.Convert(icon);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Resolves the Excel sheet that should count as the visible sheet of reportSheet, using
        /// CachedVisibleSheets. A non-null sheet is replaced by the cached entry for the report
        /// sheet's name only when the cache is non-empty and does not already hold that sheet. A
        /// null sheet is filled from the cache entry whose key equals SheetName; if there is no
        /// such key, it stays null.
        /// </summary>
        private void ValidateVisibleSheet(IReportSheet reportSheet, ref IExcelWorksheet excelSheetVisible)
        {
            if (excelSheetVisible != null)
            {
                if (BrExecutionTemplate.Instance.CachedVisibleSheets.Count > 0)
                {
                    bool found = false;
                    //Check whether visible sheet is the actual visible sheet
                    foreach (KeyValuePair<String, IExcelWorksheet> pair in BrExecutionTemplate.Instance.CachedVisibleSheets)
                    {
                        // The match compares the cached entry's underlying worksheet with the
                        // passed value by object reference, not by name.
                        if ((pair.Value.ContextObject as Excel.Worksheet) == (object)excelSheetVisible)
                        {
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        // Indexes the cache by SheetName, so an entry for that name must exist.
                        excelSheetVisible = BrExecutionTemplate.Instance.CachedVisibleSheets[reportSheet.SheetName];
                    }
                }
            }
            else
            {
                //Sheet was changed from design mode, get the executed mode sheet
                foreach (KeyValuePair<String, IExcelWorksheet> pair in BrExecutionTemplate.Instance.CachedVisibleSheets)
                {
                    if (pair.Key.Equals(reportSheet.SheetName))
                    {
                        try
                        {
                            // The cached sheet is taken and renamed to the report sheet's name. If
                            // the rename throws ExcelException, the result is reset to null, and
                            // the break below ends the search either way.
                            excelSheetVisible = pair.Value;
                            excelSheetVisible.Name = reportSheet.SheetName;
                            break;
                        }
                        catch (ExcelException)
                        {
                            excelSheetVisible = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Both branches delete every existing series of a chart before adding new ones. In the
        /// design branch, a chart sheet without a cached entry is skipped together with the charts
        /// embedded in it, because the continue leaves the outer loop's body. Failures are
        /// swallowed per chart and per embedded chart, so one bad chart does not stop the rest.
        /// </summary>
        private void ReDrawChartSheetCharts()
        {

            // In design mode every chart sheet and embedded chart gets back the series formulas
            // cached for it. Charts with no cached entry are skipped and left as they are.
            if (BrSystemTemplate.Instance.Mode == ReportMode.Design)
            {
                if (ReportController.ReportModeChartSeries.Count > 0)
                {
                    
                    foreach (ExcelChart c in ReportBook.ExecWb.Charts)
                    {
                        Excel.Chart matchingChart = (Excel.Chart)c.ContextObject;

                        try
                        {
                            // Calling SeriesCollection with Missing.Value returns the whole
                            // collection rather than a single series.
                            Excel.SeriesCollection toBeDeleted = (Excel.SeriesCollection)((Excel._Chart)matchingChart).SeriesCollection(Missing.Value);

                            // The cache is keyed by the chart object itself. A missing key yields
                            // null, which the next check treats as "no cached series".
                            ArrayList cachedSeries = (ArrayList)ReportController.ReportModeChartSeries[matchingChart];
                            if (cachedSeries == null)
                            {
                                continue;
                            }

                            foreach (Excel.Series series in toBeDeleted)
                            {
                                series.Delete();
                            }

                            // The cached formulas are replayed in stored order, one new series per
                            // formula.
                            foreach (String formular in cachedSeries)
                            {
                                toBeDeleted.NewSeries().Formula = formular;
                            }

                            // ChartObjects on a chart sheet enumerates the charts embedded in that
                            // sheet. Each gets its own cached series, looked up by its own chart
                            // object.
                            foreach (Excel.ChartObject chartObj in (Excel.ChartObjects)((Excel._Chart)matchingChart).ChartObjects(Missing.Value))
                            {
                                try
                                {
                                    Excel.Chart embeddedChart = chartObj.Chart;
                                    Excel.SeriesCollection toBeDeletedEmbedded = (Excel.SeriesCollection)((Excel._Chart)embeddedChart).SeriesCollection(Missing.Value);

                                    ArrayList cachedEmbeddedSeries = (ArrayList)ReportController.ReportModeChartSeries[embeddedChart];
                                    if (cachedEmbeddedSeries == null)
                                    {
                                        continue;
                                    }

                                    foreach (Excel.Series series in toBeDeletedEmbedded)
                                    {
                                        series.Delete();
                                    }

                                    foreach (String formular in cachedEmbeddedSeries)
                                    {
                                        toBeDeletedEmbedded.NewSeries().Formula = formular;
                                    }
                                }
                                catch
                                { }
                            }
                        }
                        catch
                        { }
                    }
                }
            }
            else if (BrSystemTemplate.Instance.Mode == ReportMode.Execute)
            {
                // In Execute mode, nothing happens unless design chart sheets were recorded in
                // ChartSheetsDesign.
                if (BrDesignTemplate.Instance.ChartSheetsDesign.Count > 0)
                {
                    foreach (ExcelChart ws in ReportBook.ExecWb.Charts)
                    {
                        Excel.Chart chartForSwap = (Excel.Chart)ws.ContextObject;

                        try
                        {
                            Excel.SeriesCollection toBeDeleted = (Excel.SeriesCollection)((Excel._Chart)chartForSwap).SeriesCollection(Missing.Value);

                            foreach (Excel.Series series in toBeDeleted)
                            {
                                series.Delete();
                            }

                            // Exactly one series is added back, whatever the number deleted. Its
                            // formula is the one GetFormularOfMatchingChartObject finds for this
                            // chart among the design chart sheets.
                            toBeDeleted.NewSeries().Formula = BrDesignTemplate.Instance.GetFormularOfMatchingChartObject(new ExcelChart(chartForSwap), BrDesignTemplate.Instance.ChartSheetsDesign);

                            foreach (Excel.ChartObject chartObj in (Excel.ChartObjects)((Excel._Chart)chartForSwap).ChartObjects(Missing.Value))
                            {
                                try
                                {
                                    Excel.Chart embeddedChart = chartObj.Chart;
                                    Excel.SeriesCollection toBeDeletedEmbedded = (Excel.SeriesCollection)((Excel._Chart)embeddedChart).SeriesCollection(Missing.Value);

                                    foreach (Excel.Series series in toBeDeletedEmbedded)
                                    {
                                        series.Delete();
                                    }

                                    toBeDeletedEmbedded.NewSeries().Formula = BrDesignTemplate.Instance.GetFormularOfMatchingChartObject(new ExcelChart(embeddedChart), BrDesignTemplate.Instance.ChartSheetsDesign);
                                }
                                catch
                                { }
                            }
                        }
                        catch
                        { }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only if a custom document property named "VIEW_PDF" exists. As a side
        /// effect, that property is overwritten with ShowWithPdf as "TRUE" or "FALSE". If the
        /// property is missing, none is created and the result is false.
        /// </summary>
        private bool IsPreviewerAvailable()
        {
            foreach (Microsoft.Office.Core.DocumentProperty docProp in (Microsoft.Office.Core.DocumentProperties)this.CustomDocumentProperties)
            {

                if (docProp.Name == "VIEW_PDF")
                {
                    docProp.Value = ReportBook.ShowWithPdf.ToString().ToUpper();
                    return true;
                }
            }
            return false;
        }

        private void ExportToPdf(Excel.Window wn)
        {
            // The PDF goes next to the workbook with its extension replaced; for example,
            // "Report.xlsm" becomes "Report.pdf".
            string filename = this.FullName.Replace(System.IO.Path.GetExtension(this.FullName), ".pdf");

            progress.Increment = 25;
            // The true argument is OpenAfterPublish, so the PDF is opened once it is written. The
            // progress indicator moves from 25 to 50 around the export.
            base.ExportAsFixedFormat(Excel.XlFixedFormatType.xlTypePDF,
            filename, missing, missing, missing, missing,
            missing, true, missing);
            progress.Increment = 50;

            xlMain.ReleaseHandle();

            // If this is the only open workbook, Excel quits with alerts turned off, so no save
            // prompt appears. Otherwise only the given window is closed, without saving changes.
            if (this.Application.Workbooks.Count == 1)
            {
                this.Application.DisplayAlerts = false;
                this.Application.Quit();
            }
            else
            {
                wn.Close(false);
            }
        }

        /// <summary>
        /// Counts the workbook sheets of all report sheets that are fully visible, both visible and
        /// hidden counterparts. Missing sheets are not counted. Example: report sheet A with a very
        /// hidden counterpart, plus report sheet B, gives 2.
        /// </summary>
        private int VisibleSheetCount()
        {
            IExcelWorksheet visibleSheet, hiddenSheet;
            int count = 0;
            foreach (IReportSheet sheet in ReportController.Sheets)
            {
                visibleSheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(sheet.SheetName);
                hiddenSheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(sheet.HiddenSheetName);

                if (visibleSheet != null && visibleSheet.Visible == Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVisible)
                    count++;
                // A hidden counterpart is counted only when its name differs from the visible
                // sheet's name, so a report sheet whose two names coincide is not counted twice.
                if (sheet.SheetName != sheet.HiddenSheetName && hiddenSheet != null && hiddenSheet.Visible == Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVisible)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Excel requires at least one visible sheet in a workbook. The sheet is hidden at once
        /// only while more than one sheet is visible; otherwise its name is stored in SheetToHide
        /// so it can be hidden later. Null arguments do nothing.
        /// </summary>
        private void MakeSheetVeryHidden(IExcelWorksheet excelSheet, IReportSheet reportSheet)
        {
            if (excelSheet != null && reportSheet != null)
            {
                if (VisibleSheetCount() > 1)
                {
                    ReportController.SetSheetVisibility(excelSheet, Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVeryHidden);
                }
                else
                {
                    reportSheet.SheetToHide = excelSheet.Name;
                }
            }
        }

        /// <summary>
        /// Retries the hides deferred by MakeSheetVeryHidden. The visible count is taken again
        /// before each hide, so each hide lowers it for the next check.
        /// </summary>
        private void MakeMarkedSheetVeryHidden()
        {
            foreach (IReportSheet reportSheet in ReportController.Sheets)
            {
                if (!String.IsNullOrEmpty(reportSheet.SheetToHide))
                {
                    IExcelWorksheet excelsheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(reportSheet.SheetToHide);
                    if (excelsheet != null)
                    {
                        if (VisibleSheetCount() > 1)
                        {
                            ReportController.SetSheetVisibility(excelsheet, Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVeryHidden);
                            // The marker is cleared only after the sheet is hidden. A sheet that
                            // is still the last visible one, or that no longer exists, keeps its
                            // marker for a later call.
                            reportSheet.SheetToHide = null;
                        }
                    }
                }
            }
        }

    }

}
