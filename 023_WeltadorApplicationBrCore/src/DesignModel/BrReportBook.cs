/*
 * Holds one report workbook's settings, its sheet list and its structure requests, and works on
 * the live Excel workbook behind it. Each thread reaches its own book through Instance and drops
 * it with ReleaseMemory. The chart methods come in cache and restore pairs.
 * CacheDesignModeChartSeries fills BrDesignTemplate's ChartSheetsDesign, and
 * CacheHiddenDesignChartSeries fills HiddenChartSheetsDesign, which SetHiddenDesignChartSeries
 * later reads to rebuild the series on chart sheets and embedded charts, so a cache call must run
 * before that restore. Sheet lookups match ReportSheets by visible name, hidden name or Excel
 * sheet object, and the style helpers keep a very hidden sheet that lists the cell style names
 * recorded there.
 */
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.DesignModel.StructureRepeaters;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Xml.Serialization;

namespace Weltador.Application.Br.Core.DesignModel
{
    /// <summary>
    /// All business rules for the handling of an abstraction of a report
    /// </summary>
    public class BrReportBook
    {
        /// <summary>
        /// Backing field for ReportCriterias; it stays null until the getter first reads it.
        /// </summary>
        private ICriterias reportCriterias = null;
        /// <summary>
        /// Gives each thread its own book; the factory runs the first time a thread reads Value.
        /// </summary>
        private static readonly ThreadLocal<BrReportBook> Lazy = new ThreadLocal<BrReportBook>(() => new BrReportBook());
        #region GettersSetters

        /// <summary>
        /// Returns the calling thread's book; if ReleaseMemory cleared it, a new empty book is
        /// created here, so this getter never returns null.
        /// </summary>
        internal static BrReportBook Instance
        {

            get
            {
                if (Lazy.Value == null)
                {
                    Lazy.Value = new BrReportBook();
                }

                return Lazy.Value;
            }

        }

        /// <summary>
        /// Clears only the calling thread's book and leaves books held by other threads as they
        /// are; the next Instance read on this thread starts from a fresh book with default
        /// settings.
        /// </summary>
        public void ReleaseMemory()
        {
            Lazy.Value = null;
        }

        /// <summary>
        /// This book will be compared with the execution at writeback
        /// </summary>
        public bool AllowDbWritebackComparison { get; set; }

        public bool DisableEndUserExecution { get; set; } = false;

        [XmlIgnore]
        public IExcelWorkbook ExecWb { get; set; } = null;

        public bool Obsolete { get; set; } = false;

        public bool AllowAllWriteback { get; set; } = false;

        public ICriterias ReportCriterias
        {
            get
            {
                // Created on first read. A null assigned through the setter is replaced by a new
                // object on the next read, so the getter never returns null.
                if (this.reportCriterias == null)
                    this.reportCriterias = (ICriterias)CoreUtil.CreateSerializableObject(typeof(ICriterias));

                return this.reportCriterias;
            }
            set { this.reportCriterias = value; }
        }

        public bool AutoFitColumn { get; set; } = false;

        public bool ShowWithPdf { get; set; } = false;

        public string ReportDefinitionId { get; set; }

        public bool BookSlicerEnabled { get; set; } = false;

        #endregion GettersSetters

        /// <summary>
        /// Returns the sheetname that is visible to the user
        /// </summary>
        /// <param name="sheetName"></param>
        /// <returns></returns>
        public string GetRealSheetName(string sheetName)
        {
            // Hidden names are translated to visible names only in Report mode; in any other mode
            // the name is returned unchanged.
            if (BrSystemTemplate.Instance.Mode != ReportMode.Report)
                return sheetName;

            IReportSheet reportSheet = this.GetReportSheetByHiddenName(sheetName);
            if (reportSheet != null)
                return reportSheet.SheetName;

            // Also reached when no report sheet has this hidden name, so an unknown name comes
            // back as given.
            return sheetName;
        }

        /// <summary>
        /// Cache chart series in design mode
        /// </summary>
        public void CacheDesignModeChartSeries()
        {
            IExcelChartSheets excelChartSheets = null;
            IExcelChart excelChart = null;
            IExcelSeries series = null;
            // Cleared first so the cache holds only the charts currently in the workbook.
            BrDesignTemplate.Instance.ChartSheetsDesign.Clear();

            excelChartSheets = this.ExecWb.Charts;
            string serieFormula;
            foreach (IExcelChart excelChartSheet in excelChartSheets)
            {
                // Any exception skips the rest of this chart sheet, including its remaining
                // embedded charts, and the loop moves on to the next sheet.
                try
                {
                    // Only the first series of each chart is recorded, keyed by the chart object;
                    // a chart whose SeriesCollection(1) returns null is skipped.
                    series = excelChartSheet.SeriesCollection(1);
                    if (series is not null)
                    {
                        serieFormula = series.Formula;
                        BrDesignTemplate.Instance.ChartSheetsDesign.Add(excelChartSheet, serieFormula);
                    }

                    // Charts embedded in the chart sheet are recorded the same way as the sheet's
                    // own chart.
                    foreach (IExcelChartObject excelChartObject in excelChartSheet.ChartObjects)
                    {
                        excelChart = excelChartObject.Chart;
                        series = excelChart.SeriesCollection(1);
                        if (series is not null)
                        {
                            serieFormula = series.Formula;
                            BrDesignTemplate.Instance.ChartSheetsDesign.Add(excelChart, serieFormula);
                        }
                    }
                }
                catch { }
            }

            // Only the wrappers from the last iteration are still referenced here, so only those
            // are released.
            if (excelChartSheets is not null)
                excelChartSheets.ReleaseComObject();

            if (excelChart is not null)
                excelChart.ReleaseComObject();

            if (series is not null)
                series.ReleaseComObject();
        }

        /// <summary>
        /// Set hidden design mode charts series
        /// </summary>
        public void SetHiddenDesignChartSeries()
        {
            IExcelChartSheets excelChartSheets = null;
            IExcelChart excelChart = null;
            // Nothing changes when no hidden series were cached, for example when
            // CacheHiddenDesignChartSeries has not run or found no charts.
            if (BrDesignTemplate.Instance.HiddenChartSheetsDesign.Count > 0)
            {
                excelChartSheets = this.ExecWb.Charts;
                foreach (IExcelChart excelChartSheet in excelChartSheets)
                {
                    try
                    {
                        // Every existing series is deleted before a new one is added, so a
                        // non-pivot chart ends with exactly one series built from the cached
                        // formula.
                        IExcelSeriesCollection excelChartSeriesCollection = excelChartSheet.SeriesCollection();
                        foreach (IExcelSeries child in excelChartSeriesCollection)
                        {
                            child.Delete();
                        }

                        // only modify formulas for non-pivot charts
                        if (excelChartSheet.PivotLayout == null)
                            excelChartSeriesCollection.NewSeries().Formula = BrDesignTemplate.Instance.GetFormularOfMatchingChartObject(excelChartSheet, BrDesignTemplate.Instance.HiddenChartSheetsDesign);

                        foreach (IExcelChartObject excelChartObject in excelChartSheet.ChartObjects)
                        {
                            // Each embedded chart has its own try, so one failing chart object
                            // does not stop the others on the same sheet. A failure before this
                            // loop skips the whole sheet.
                            try
                            {
                                excelChart = excelChartObject.Chart;
                                IExcelSeriesCollection excelSeriesCollection = excelChart.SeriesCollection();
                                foreach (IExcelSeries child in excelSeriesCollection)
                                {
                                    child.Delete();
                                }

                                // only modify formulas for non-pivot charts
                                if (excelChart.PivotLayout == null)
                                    excelSeriesCollection.NewSeries().Formula = BrDesignTemplate.Instance.GetFormularOfMatchingChartObject(excelChart, BrDesignTemplate.Instance.HiddenChartSheetsDesign);
                            }
                            catch { }
                        }
                    }
                    catch { }
                }
            }

            // As in the caching methods, only the last chart wrappers are released after the loop.
            if (excelChartSheets is not null)
                excelChartSheets.ReleaseComObject();

            if (excelChart is not null)
                excelChart.ReleaseComObject();
        }

        public void InsertCellStyleReference(string styleName)
        {
            // Set as soon as a used cell already holds this style name.
            bool foundName = false;

            var sheet = this.GetHiddenStyleSheet();
            var usedRange = sheet.UsedRange;
            // A match stops the scan, and an existing entry means nothing is written.
            foreach (IExcelRange cell in usedRange) //Call used range only once.
            {
                if (cell.Value2 == styleName)
                {
                    foundName = true;
                    break;
                }
            }

            if (!foundName)
            {
                IExcelRange lastCell;

                var range = sheet.GetRange(1, 1);
                // An empty sheet still reports a one-cell used range at A1, so an empty A1 marks
                // the sheet as empty and the first entry goes to A1.
                if (usedRange.Count == 1 && range.Value2 == null)
                {
                    lastCell = sheet.GetRange(1, 1);
                }
                else
                {
                    // Appends in column A on the first row after the used range; for example, a
                    // used range that starts at row 1 and spans 3 rows gives row 1 + 3 = 4.
                    lastCell = sheet.GetRange(usedRange.Row + usedRange.GetRowCount(), 1);
                }

                // The cell both carries the style and shows its name, and that name is what the
                // scan above compares against.
                lastCell.SetStyle(styleName);
                lastCell.Value2 = styleName;
            }
        }

        public IExcelWorksheet GetHiddenStyleSheet()
        {
            // The sheet is found by this exact name, compared case-sensitively.
            var style_sheet_name = "__excel_styles_hidden_sheet__";

            // Searches the system template application's workbook, not this book's ExecWb.
            foreach (IExcelWorksheet sheet in BrSystemTemplate.Instance.ExcelApplication.ExecWb.WorkSheets)
            {
                if (sheet.Name.Equals(style_sheet_name))
                {
                    return sheet;
                }
            }

            // When the sheet is missing it is created very hidden, so it does not appear in
            // Excel's unhide list.
            return BrSystemTemplate.Instance.ExcelApplication.ExecWb.AddSheet(style_sheet_name, XlSheetVisibility.XlSheetVeryHidden);
        }

        /// <summary>
        /// Cache hidden design charts series
        /// </summary>
        public void CacheHiddenDesignChartSeries()
        {
            IExcelChartSheets excelChartSheets = null;
            IExcelChart excelChart = null;
            IExcelSeriesCollection excelChartSeriesCollection = null;
            IExcelChartObjects excelChartObjects = null;

            // Cleared first so the cache reflects only the current charts.
            BrDesignTemplate.Instance.HiddenChartSheetsDesign.Clear();

            excelChartSheets = this.ExecWb.Charts;
            foreach (object excelChartSheet in excelChartSheets)
            {
                try
                {
                    // Items in Charts that are not IExcelChart are skipped.
                    if (excelChartSheet is not IExcelChart)
                        continue;

                    IExcelChart excelChartSheetTemp = (IExcelChart)excelChartSheet;
                    excelChartSeriesCollection = excelChartSheetTemp.SeriesCollection();
                    // Unlike CacheDesignModeChartSeries, this records every series of each chart,
                    // each one added under the same chart key.
                    foreach (IExcelSeries child in excelChartSeriesCollection)
                    {
                        string serieFormula = child.Formula;
                        BrDesignTemplate.Instance.HiddenChartSheetsDesign.Add(excelChartSheetTemp, serieFormula);
                    }

                    excelChartObjects = excelChartSheetTemp.ChartObjects;
                    foreach (IExcelChartObject excelChartObject in excelChartObjects)
                    {
                        excelChart = excelChartObject.Chart;
                        excelChartSeriesCollection = excelChart.SeriesCollection();
                        foreach (IExcelSeries child in excelChartSeriesCollection)
                        {
                            string serieFormula = child.Formula;
                            BrDesignTemplate.Instance.HiddenChartSheetsDesign.Add(excelChart, serieFormula);
                        }
                    }
                }
                catch { }
            }

            if (excelChartSheets is not null)
                excelChartSheets.ReleaseComObject();

            if (excelChart is not null)
                excelChart.ReleaseComObject();

            // The last series collection is released only when it still wraps a COM object.
            if (excelChartSeriesCollection is not null && excelChartSeriesCollection.ContextObject is not null)
                excelChartSeriesCollection.ReleaseComObject();

            if (excelChartObjects is not null)
                excelChartObjects.ReleaseComObject();

        }

        /// <summary>
        /// Draw charts for sheet of type chart (IExcelChart)
        /// </summary>
        public void DrawChartSheetCharts()
        {
            // Builds a new report sheet for each chart sheet, defines its sections and scans the
            // chart, but does not add that sheet to ReportSheets. A failure on one sheet is
            // swallowed so the remaining chart sheets are still drawn.
            foreach (object excelSheet in this.ExecWb.Charts)
            {
                try
                {
                    if (excelSheet is not IExcelChart)
                        continue;

                    IExcelChart excelChart = (IExcelChart)excelSheet;
                    IReportSheet reportSheet = CoreUtil.CreateSerializableObject(typeof(IReportSheet)) as IReportSheet;
                    reportSheet.DefineReportSections();
                    reportSheet.ScanForCharts(excelChart);
                }
                catch { }
            }
        }

        /// <summary>
        /// Hide sheets which has been hidden by ther user
        /// </summary>
        public void HideUserHiddenSheets()
        {
            IExcelWorksheet excelSheet = null;
            // Reads the design template's report book rather than this instance, so it acts on
            // that book's sheets whichever instance it is called on.
            foreach (IReportSheet reportSheet in BrDesignTemplate.Instance.ReportBook.ReportSheets)
            {
                if (reportSheet.IsUserHiddenSheet)
                {
                    excelSheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(reportSheet.SheetName);
                    if (excelSheet != null)
                    {
                        // Flagged sheets get plain Hidden, which users can undo from Excel. Sheets
                        // that are not flagged keep their current visibility.
                        BrSystemTemplate.Instance.ExcelApplication.SetSheetVisibility(excelSheet, XlSheetVisibility.XlSheetHidden);
                    }

                }
            }

            if (excelSheet is not null)
                excelSheet.ReleaseComObject();
        }

        /// <summary>
        /// This will set some UI settings in a FLM book
        /// This can not be done in the template as the binary data is EQUAL for all FLM books.
        /// </summary>
        public void SetUserHiddenSheets()
        {
            IExcelWorksheet excelSheet = null;
            foreach (IReportSheet reportSheet in this.ReportSheets)
            {
                // Copies each Excel sheet's current visibility into IsUserHiddenSheet, the flag
                // that HideUserHiddenSheets applies later.
                excelSheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(reportSheet.SheetName);
                if (excelSheet != null && excelSheet.ContextObject != null)
                {
                    // Only plain Hidden sets the flag, while Visible and VeryHidden sheets both
                    // give false. Report sheets with no Excel sheet, or with no COM object behind
                    // it, keep their old flag.
                    if (excelSheet.Visible == XlSheetVisibility.XlSheetHidden)
                    {
                        reportSheet.IsUserHiddenSheet = true;
                    }
                    else
                    {
                        reportSheet.IsUserHiddenSheet = false;
                    }
                }
            }

            if (excelSheet is not null)
                excelSheet.ReleaseComObject();
        }

        public IReportSheet GetReportSheetByExcelDesignSheet(IExcelWorksheet excelSheet)
        {
            foreach (IReportSheet reportSheet in BrDesignTemplate.Instance.ReportBook.ReportSheets)
            {
                // Matches on the underlying COM object rather than the name, so a sheet renamed in
                // Excel is still found.
                if (reportSheet.ExcelDesignSheet.ContextObject == excelSheet.ContextObject)
                {
                    // In Design mode a differing name triggers Rename on the report sheet before
                    // it is returned; in other modes the name is left alone.
                    if (BrSystemTemplate.Instance.Mode == ReportMode.Design && !reportSheet.SheetName.Equals(excelSheet.Name))
                    {
                        reportSheet.Rename();
                    }

                    return reportSheet;
                }
            }

            return null;
        }

        /// <summary>
        /// Checks the repeaters in both the row and the column design sections of every sheet and
        /// returns true at the first one with this id. Returns false when there is no match,
        /// including when ReportSheets is empty.
        /// </summary>
        public bool IsStructureRequestUsed(int structureRequestId)
        {
            foreach (IReportSheet reportSheet in this.ReportSheets)
            {
                foreach (IDesignRow designRow in reportSheet.DesignSectionRows.DesignRows)
                {
                    foreach (IDesignSectionRepeater repeater in designRow.Repeaters)
                    {
                        if (repeater.StructureRequestIdentity == structureRequestId)
                        {
                            return true;
                        }
                    }
                }

                foreach (IDesignRow designRow in reportSheet.DesignSectionColumns.DesignRows)
                {
                    foreach (IDesignSectionRepeater repeater in designRow.Repeaters)
                    {
                        if (repeater.StructureRequestIdentity == structureRequestId)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the first sheet whose hidden name matches exactly, case-sensitively, or null
        /// when none does.
        /// </summary>
        public IReportSheet GetReportSheetByHiddenName(string hiddenName)
        {
            foreach (IReportSheet reportSheet in this.ReportSheets)
            {
                if (reportSheet.HiddenSheetName.Equals(hiddenName))
                {
                    return reportSheet;
                }
            }

            return null;
        }

        /// <summary>
        /// Same rule as the hidden-name lookup, applied to the visible sheet name.
        /// </summary>
        public IReportSheet GetReportSheet(string name)
        {
            foreach (IReportSheet reportSheet in this.ReportSheets)
            {
                if (reportSheet.SheetName.Equals(name))
                {
                    return reportSheet;
                }
            }

            return null;
        }
        public Dictionary<string, string> ItemsLoadedPerBook { get; set; } = new Dictionary<string, string>();

        public Dictionary<string, StructureRequest> TemplateStructureRequests { get; set; } = new Dictionary<string, StructureRequest>();
        public Dictionary<int, StructureRequest> StructureRequestSet = new Dictionary<int, StructureRequest>();

        public void AddStructureRequestToCollection(StructureRequest request)
        {

            // The key joins the item id and the item value with "^"; for example, id 12 and value
            // Q1 give "12^Q1". A request object already stored under any key is ignored, and so is
            // a new request whose key is taken, so the first request for a key wins.
            if (!TemplateStructureRequests.ContainsValue(request) && !TemplateStructureRequests.ContainsKey(request.StructureItemId + "^" + request.StructureItemValue))
            {
                TemplateStructureRequests.Add(request.StructureItemId + "^" + request.StructureItemValue, request);
            }
        }

        public string TemplateId { get; set; } = "";

        public string ReportDescription { get; set; } = "";

        public List<IReportSheet> ReportSheets { get; set; } = new List<IReportSheet>();

        public bool WritebackZero { get; set; } = true;

        public bool WritebackNull { get; set; } = true;

        /// <summary>
        /// Stored as the enum member's name string, with OnLine as the default.
        /// </summary>
        public string SelectedSourceType { get; set; } = Weltador.Application.Br.Core.Enumerations.SourceType.OnLine.ToString();

        public bool TreatNullAsZero { get; set; } = true;

        public bool EnableWeltadorCalc { get; set; } = true;

        public bool OptimizeExpansion { get; set; } = true;

        public bool UseBasicOptimization { get; set; } = true;

        public bool UseAdvancedOptimization { get; set; } = true;

        public bool UseResultSetCompression { get; set; } = true;

        public bool AllowModifiedWb { get; set; } = true;

        //Optimization
        public System.Collections.Hashtable SerializeChartSheets { get; set; } = new System.Collections.Hashtable();
        public System.Collections.Hashtable SerializeHiddenChartDesign { get; set; } = new System.Collections.Hashtable();

        public int RepeatingSheetLimit { get; set; } = 50;

        public List<MetaDataItem> SlicerItemList { get; set; } = new List<MetaDataItem>();
        public Dictionary<string, string> DesignModeRanges { get; set; } = new Dictionary<string, string>();
        public Dictionary<string, string> ExecutedModeRanges { get; set; } = new Dictionary<string, string>();
        public Dictionary<int, TreeSelection> StructureSelectionInfo = new Dictionary<int, TreeSelection>();

        /// <summary>
        /// The row and column limits default to the system template's values at the moment the book
        /// is created.
        /// </summary>
        public int MaxRows { get; set; } = BrSystemTemplate.maxRows;
        public int MaxColumns { get; set; } = BrSystemTemplate.maxColumns;

        //Pivot collection hash
        public Hashtable PivotCollection { get; set; } = new Hashtable();
    }
}
