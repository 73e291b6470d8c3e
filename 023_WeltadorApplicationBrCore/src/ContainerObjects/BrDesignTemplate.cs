/*
 * Holds the design state of the running report and moves the serialized design into and out of a
 * very hidden worksheet. Initialize finds or creates four very hidden helper sheets and must run
 * before LoadReport or SaveReport, since both use DesignSerializedSheet. SaveReport writes the
 * report as XML, encodes it to Base64 block by block and stores the text in cells of at most 910
 * characters down successive columns. GetReportData reads those cells back and decodes them into
 * the bytes that LoadReport parses. Chart designs are kept per live chart object and converted to
 * and from name-keyed string pairs on the report book around each save and load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Dsod;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Factory;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Util;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using ExcelException = Weltador.Application.Br.ExcelInterface.ExcelException;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;

namespace Weltador.Application.Br.Core.ContainerObjects
{
    /// <summary>
    /// <para>
    /// Every report running has a template created, which will contain report specific data, such as repeaters,
    /// report sheets, report data, etc. This class along with the <see cref="BrExecutionTemplate"/> and <see cref="BrSystemTemplate"/>
    /// should contain all information required to execute a report.
    /// </para>
    /// <para>
    /// This class is designed to work as a singleton so use the getter property <see cref="Instance"/> to retrieve it in your code.
    /// </para>
    /// </summary>
    public abstract class BrDesignTemplate
    {
        public List<IDataSetDefinitionGeneric> SavedPhysicalDataSets { get; set; } = new List<IDataSetDefinitionGeneric>();
        public Hashtable AnalyticalStructureSet = new Hashtable();
        /// <summary>
        /// Charts get new ids assigned, so cannot be serialized. This is used when we save data
        /// </summary>
        public Dictionary<IExcelChart, string> ChartSheetsDesign { get; set; } = new Dictionary<IExcelChart, string>();
        /// <summary>
        /// Pairs hidden charts with their design strings. LoadReport rebuilds it from
        /// ReportBook.SerializeHiddenChartDesign by matching chart names, and
        /// SerializeHiddenChartDesigns writes it back to the report book before each save.
        /// </summary>
        public Dictionary<IExcelChart, string> HiddenChartSheetsDesign { get; set; } = new Dictionary<IExcelChart, string>();
        /// <summary>
        /// Maps a data set Id to an ArrayList of repeaters. GetRepeatersUsing reads it and casts
        /// each value to ArrayList.
        /// </summary>
        public Hashtable DatasetRepeaters { get; set; } = new Hashtable();
        /// <summary>
        /// Same layout as DatasetRepeaters, keyed by data set Id; it is read by
        /// GetClonedRepeatersUsingSet.
        /// </summary>
        public Hashtable DatasetRepeatersCopy { get; set; } = new Hashtable();
        /// <summary>
        /// Value set for seach and lov parents at runtime that is same for all parent fields in the report
        /// </summary>
        public Hashtable RunTimeParentValues { get; set; } = new Hashtable();

        /// <summary>
        /// Number of sets in the writeback result set, where each set is grouped by their structure id. It is useful
        /// to know these so we know how many repeaters to subtract from beneath the write-back content in the report.
        /// </summary>
        public abstract int NumberOfWritebackSets { get; }

        public abstract void SetStructureRequestIdForRepeater();

        public abstract int NumberOfRepeatersAddedAbove(IDesignRow row, int currentIndex);

        /// <summary>
        /// Returns if there is an instance of a pivot table, meaning that a slicer is enabled to be inserted into the report.
        /// </summary>
        /// <returns></returns>
        public abstract bool IsSlicerAvailableInReport();

        /// <summary>
        /// Removes all written back rows in the report after how they appear when open in Excel.
        /// </summary>
        public abstract void RemoveManuallyAddedWbRows();

        public abstract void UpdateSheets();

        /// <summary>
        /// Check the loaded design for problems. This is used to give warnings to the designer during design
        /// or this method is called before we even start executing the report to prevent many problems at execution.
        /// </summary>
        /// <param name="uiCallback"></param>
        /// <returns></returns>
        public abstract bool Validate(IUiCallback uiCallback);

        public abstract void ClearSavedPhysicalDataSets();

        public abstract bool ValidateQuick(IUiCallback uiCallback);

        public abstract IReportSheet FindSheet(List<IReportSheet> list, IExcelWorksheet excelSheet);

        /// <summary>
        /// Builds Ora Criteria that can be used to zoom in in a drill down. Should include the same criterias
        /// as those defined in the field lists of the drilldown sheets.
        /// </summary>
        /// <param name="factId"></param>
        /// <param name="locationType"></param>
        /// <param name="reportSheet"></param>
        /// <param name="designRow"></param>
        /// <param name="designCol"></param>
        /// <returns></returns>
        public abstract ICriterias BuildCriteriasForZoomInDrillDown(String factId, LocationType locationType, IReportSheet reportSheet, IDesignRow designRow, IDesignRow designCol);

        public abstract void BuildCriteria(DesignDsodSet dsodSet, ICriterias criterias);

        public abstract void ScanForDisplayItems(bool scanRepeatingSheets);

        public abstract void AddOperator(DesignDsodSet set, ServerOperator op, ref int functionNo);

        public abstract void BuildCriteriaRow(DesignDsodSet set, ICriteriaRow row, ref int functionNo);

        public abstract DesignDsodTemplate BuildDsodTemplate(ref List<IDataSetDefinitionGeneric> physicalDataSets, bool cacheEnabled, ref int reportDataSetCount, BrExecutionTemplate executionTemplate, bool validateForms,
            IUiCallback uiCallback);

        /// <summary>
        /// Creates missing data sets considering field hipes, dimensions, time series etc used in the report
        /// </summary>
        /// <returns>The modified sets</returns>
        public abstract Hashtable DefineDsodDataSets(Boolean skipOriginal, Boolean skipGenerated, Hashtable sets);

        /// <summary>
        /// returns ChartSheet Name which is having matching ChartObject with the passed ChartObject
        /// </summary>
        /// <param name="chartIn"></param>
        /// <param name="chartSheetsCollection"></param>
        /// <returns></returns>
        public abstract String GetFormularOfMatchingChartObject(IExcelChart chartIn, Dictionary<IExcelChart, String> chartSheetsCollection);

        /// <summary>
        /// Resolved from BrExecutionContext by type on every read, so it returns whatever object
        /// the context holds for BrDesignTemplate. The cast throws if that object is of another
        /// type, and passes null through unchanged.
        /// </summary>
        public static BrDesignTemplate Instance => (BrDesignTemplate)BrExecutionContext.GetContextObject(typeof(BrDesignTemplate));

        public BrReportBook ReportBook => BrReportBook.Instance;

        /// <summary>
        /// Goes through the Excel factory's application on every read, while the sheet helpers
        /// below go through BrSystemTemplate.Instance.ExcelApplication.
        /// </summary>
        public List<IExcelWorksheet> WorkSheets => ((IExcelFactory)BrExecutionContext.GetFactory(typeof(IExcelFactory))).GetExcelApplication().ExecWb.WorkSheets;

        /// <summary>
        /// Builds a new list on every read, in report book order, holding only the sheets whose
        /// DisabledForExecution is false. Adding to or removing from the returned list does not
        /// change the report book.
        /// </summary>
        public List<IReportSheet> EnabledSheets
        {
            get
            {
                List<IReportSheet> reportSheets = new List<IReportSheet>();
                foreach (IReportSheet reportSheet in Instance.ReportBook.ReportSheets)
                {
                    if (!reportSheet.DisabledForExecution)
                        reportSheets.Add(reportSheet);
                }
                return reportSheets;
            }
        }

        public IExcelWorksheet TemporaryDataTableSheet { get; set; }

        public string DataTableFunctionName { get; set; }

        public IExcelWorksheet DesignSerializedSheet { get; set; }

        public IExcelWorksheet TemporaryPivotSheet { get; set; }

        public IExcelWorksheet DsrdSheet { get; set; }

        public bool PhysicalDataSetsSaved { get; set; }

        public bool DynamicStructuresDesginRestored { get; set; }

        public bool ShowDataSetDetails { get; set; }

        public bool ReportToBeExecuted { get; set; }

        public bool BaPivotDetected { get; set; }

        public String ReportId { get; set; }

        public String ResultKey { get; set; }

        /// <summary>
        /// A Hashtable returns null for a missing key, and that null is replaced by a fresh empty
        /// list. The empty list is not stored, so adding to it does not register a repeater.
        /// </summary>
        public ArrayList GetRepeatersUsing(IDataSet set)
        {
            ArrayList list = (ArrayList)DatasetRepeaters[set.Id];
            return list ?? new ArrayList();
        }

        /// <summary>
        /// Same lookup as GetRepeatersUsing, but on DatasetRepeatersCopy.
        /// </summary>
        public ArrayList GetClonedRepeatersUsingSet(IDataSet set)
        {
            ArrayList list = (ArrayList)DatasetRepeatersCopy[set.Id];
            return list ?? new ArrayList();
        }

        /// <summary>
        /// Retrieves a hidden sheet for the specified report sheet. If no hidden sheet has been created, a new one is created.
        /// </summary>
        /// <param name="reportSheet"></param>
        /// <returns></returns>
        public IExcelWorksheet GetHiddenSheet(IReportSheet reportSheet)
        {
            IExcelWorksheet hiddenSheet;
            String hiddenSheetName = null;

            // In Design mode each report sheet gets a separate hidden companion sheet. In every
            // other mode the sheet named after the report sheet itself is returned, and it is
            // added as a visible sheet if it is absent.
            if (BrSystemTemplate.Instance.Mode == ReportMode.Design)
            {
                // Reuses the sheet already recorded in HiddenSheetName when that sheet still
                // exists in the workbook.
                if (reportSheet.HiddenSheetName != null)
                {
                    hiddenSheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(reportSheet.HiddenSheetName);
                    if (hiddenSheet != null)
                        return hiddenSheet;
                }

                //Get the hidden sheet name
                if (reportSheet.IsRepeatingSheet && !reportSheet.IsOriginalSheet)
                    hiddenSheetName = reportSheet.HiddenSheetName;

                // A repeating copy keeps its recorded name as the wanted name. Every other sheet,
                // and any copy without a recorded name, falls back to "Hidden_" plus the sheet
                // name, so sheet Sales asks for Hidden_Sales.
                if (hiddenSheetName == null || hiddenSheetName == "")
                    hiddenSheetName = "Hidden_" + reportSheet.SheetName;

                // Find a hidden sheet that can be used
                hiddenSheet = FindHiddenSheet(ref hiddenSheetName);

                // No existing hidden sheet could be used, create one
                if (hiddenSheet == null && !reportSheet.IsFixedSheet)
                    hiddenSheet = CreateNewHiddenSheet(ref hiddenSheetName);

                // FindHiddenSheet and CreateNewHiddenSheet may have turned the wanted name into a
                // unique variant such as Hidden_Sales_1 through the ref argument. Storing it here
                // keeps the recorded name equal to the real sheet's name. Fixed sheets never get a
                // new sheet created and store an empty name.
                reportSheet.HiddenSheetName = reportSheet.IsFixedSheet ? string.Empty : hiddenSheetName;

                // Returns null for a fixed sheet when FindHiddenSheet finds no free very hidden
                // sheet.
                return hiddenSheet;
            }
            else
            {
                // The lookup is by the report sheet's own name, not by HiddenSheetName.
                hiddenSheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(reportSheet.SheetName);
                if (hiddenSheet == null)
                {
                    hiddenSheet = BrSystemTemplate.Instance.ExcelApplication.ExecWb.AddSheet(reportSheet.SheetName, XlSheetVisibility.xlSheetVisible);                    
                    return hiddenSheet;
                }
                else
                {
                    return hiddenSheet;
                }
                
            }
        }

        /// <summary>
        /// A sheet counts as used when it is one of the four helper sheets or a report sheet's
        /// design sheet (compared through ContextObject), or when its name equals some report
        /// sheet's HiddenSheetName. The helper sheets are dereferenced without null checks, so
        /// Initialize must have assigned them first.
        /// </summary>
        private Boolean IsWorksheetUsed(IExcelWorksheet excelWorksheet)
        {
            if (DesignSerializedSheet.ContextObject == excelWorksheet.ContextObject)
                return true;
            if (TemporaryPivotSheet.ContextObject == excelWorksheet.ContextObject)
                return true;
            if (DsrdSheet.ContextObject == excelWorksheet.ContextObject)
                return true;
            if (TemporaryDataTableSheet.ContextObject == excelWorksheet.ContextObject)
                return true;

            foreach (IReportSheet r in ReportBook.ReportSheets)
            {
                if (r.ExcelDesignSheet.ContextObject == excelWorksheet.ContextObject)
                    return true;
                // This name match uses Equals and is case-sensitive, unlike the case-insensitive
                // check in UniqueSheetName.
                if (r.HiddenSheetName != null && r.HiddenSheetName.Equals(excelWorksheet.Name))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Two sheets cannot carry the same name at once, so the swap goes through a third unique
        /// name. For sheets A and B, A becomes Temp (or Temp_1 if Temp is taken), then B becomes A,
        /// then the first sheet becomes B.
        /// </summary>
        public void SwapNames(IExcelWorksheet worksheet1, IExcelWorksheet worksheet2)
        {
            String firstName = worksheet1.Name;
            String secondName = worksheet2.Name;
            String temp = "Temp";

            GetUniqueSheetName(ref temp);

            worksheet1.Name = temp;
            worksheet2.Name = firstName;
            worksheet1.Name = secondName;
        }

        /// <summary>
        /// Search for a hidden worksheet that can be used. Rename it and return it
        /// </summary>
        /// <returns></returns>
        private IExcelWorksheet FindHiddenSheet(ref string hiddenName)
        {
            // Takes the first sheet in workbook order that is very hidden and not claimed by
            // IsWorksheetUsed. Sheets that are merely hidden (xlSheetHidden) are never picked.
            for (int i = 0; i < BrSystemTemplate.Instance.ExcelApplication.ExecWb.WorkSheets.Count; i++)
            {
                IExcelWorksheet workSheet = BrSystemTemplate.Instance.ExcelApplication.ExecWb.WorkSheets[i];
                if (workSheet.Visible == XlSheetVisibility.xlSheetVeryHidden && !IsWorksheetUsed(workSheet) )
                {
                    // The uniqueness check also sees the candidate's own current name. A free
                    // sheet already called Hidden_Sales is therefore renamed Hidden_Sales_1, and
                    // that final name goes back to the caller through ref.
                    GetUniqueSheetName(ref hiddenName);
                    workSheet.Name = hiddenName;
                    return workSheet;
                }
            }

            return null;
        }

        /// <summary>
        /// Compares case-insensitively against both worksheets and chart sheets, so "sales" clashes
        /// with an existing "Sales". The chart loop matters because chart sheets share the
        /// workbook's sheet name space.
        /// </summary>
        public bool UniqueSheetName(String name)
        {
            foreach (IExcelWorksheet sheet in BrSystemTemplate.Instance.ExcelApplication.ExecWb.WorkSheets)
            {
                if (sheet.Name.ToLowerInvariant().Equals(name.ToLowerInvariant()))
                    return false;
            }
            //There is a possibility that already existing chart has this name.So it should be considered
            //Currently this issue is lying with charts in BA reports.When trying to fetch chart from hidden sheet should be returned.
            foreach (IExcelChart sheet in BrSystemTemplate.Instance.ExcelApplication.ExecWb.Charts)
            {
                if (sheet.Name.ToLowerInvariant().Equals(name.ToLowerInvariant()))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Tries the name as given, then name_1, name_2 and so on. Each suffix is added to the
        /// original name, not to the previous attempt: if Temp and Temp_1 are taken, the result is
        /// Temp_2. The loop runs until a free name is found.
        /// </summary>
        public void GetUniqueSheetName(ref String name)
        {
            int index = 1;
            String newName = name;
            while (true)
            {
                if (UniqueSheetName(newName))
                {
                    name = newName;
                    break;
                }
                else
                {
                    newName = name + "_" + index;
                    index++;
                }
            }
        }

        /// <summary>
        /// Create and return a new hidden worksheet
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private IExcelWorksheet CreateNewHiddenSheet(ref string name)
        {
            // The name is made unique first and also returned through ref. The sheet is added as
            // visible. The workbook is then searched for a sheet with exactly that name, and
            // AddSheet's own return value is used only when no sheet matches.
            GetUniqueSheetName(ref name);
            IExcelWorksheet hiddenSheet = BrSystemTemplate.Instance.ExcelApplication.ExecWb.AddSheet(name, XlSheetVisibility.xlSheetVisible);

            foreach (IExcelWorksheet w in BrSystemTemplate.Instance.ExcelApplication.ExecWb.WorkSheets)
            {
                if ( w.Name.Equals(name))
                    return w;
            }

            return hiddenSheet;
        }
        
        /// <summary>
        /// Initialize the report with the given application and workbook
        /// </summary>
        /// <param name="application"></param>
        /// <param name="workbook"></param>
        public void Initialize(IExcelApplication application, IExcelWorkbook workbook)
        {
            // The four references are cleared first, so sheets remembered from an earlier workbook
            // are never kept. Each helper sheet is then adopted by its exact name and forced to
            // very hidden, which also hides one a user may have unhidden.
            Instance.DesignSerializedSheet = null;
            Instance.TemporaryPivotSheet = null;
            Instance.DsrdSheet = null;
            Instance.TemporaryDataTableSheet = null;

            foreach (IExcelWorksheet sheet in workbook.WorkSheets)
            {
                if (sheet.Name.Equals("_DesignSerializedSheet_"))
                {
                    Instance.DesignSerializedSheet = sheet;
                    Instance.DesignSerializedSheet.Visible = XlSheetVisibility.xlSheetVeryHidden;
                }
                else if (sheet.Name.Equals("TemporaryPivotSheet"))
                {
                    Instance.TemporaryPivotSheet = sheet;
                    Instance.TemporaryPivotSheet.Visible = XlSheetVisibility.xlSheetVeryHidden;
                }
                else if (sheet.Name.Equals("_DSRD__"))
                {
                    Instance.DsrdSheet = sheet;
                    Instance.DsrdSheet.Visible = XlSheetVisibility.xlSheetVeryHidden;
                }
                else if (sheet.Name.Equals("_TemporaryDataTableSheet_"))
                {
                    Instance.TemporaryDataTableSheet = sheet;
                    Instance.TemporaryDataTableSheet.Visible = XlSheetVisibility.xlSheetVeryHidden;
                }
            }

            // Missing helper sheets are created very hidden. Three go through ReportBook.ExecWb,
            // while the pivot sheet is added to the workbook passed in.
            if (Instance.DesignSerializedSheet == null)
            {
                Instance.DesignSerializedSheet = Instance.ReportBook.ExecWb.AddSheet("_DesignSerializedSheet_", XlSheetVisibility.xlSheetVeryHidden);
            }

            if (Instance.TemporaryPivotSheet == null)
            {
                Instance.TemporaryPivotSheet = workbook.AddSheet("TemporaryPivotSheet", XlSheetVisibility.xlSheetVeryHidden);
            }

            if (Instance.DsrdSheet == null)
            {
                Instance.DsrdSheet = Instance.ReportBook.ExecWb.AddSheet("_DSRD__", XlSheetVisibility.xlSheetVeryHidden);
            }

            // The data table sheet is also recreated when a found sheet has no ContextObject.
            if (Instance.TemporaryDataTableSheet == null || Instance.TemporaryDataTableSheet.ContextObject == null)
            {
                Instance.TemporaryDataTableSheet = Instance.ReportBook.ExecWb.AddSheet("_TemporaryDataTableSheet_", XlSheetVisibility.xlSheetVeryHidden);
            }

            // The function name is fetched from the application only when none is set, so a value
            // already present survives re-initialization.
            if (string.IsNullOrEmpty(Instance.DataTableFunctionName))
            {
                Instance.DataTableFunctionName = application.GetDataTableFunctionName();
            }
        }

        public bool LoadReport(IUiCallback uiCallback, bool validateOnLoad)
        {
            // Returns false without notifying uiCallback when there is no stored design data or no
            // report serializer. Any exception goes to the catch below instead.
            ExecutionLogger.LogDebugMessage("Start loading report design from the serialized XML data.");
            try
            {
                // GetReportData returns null when the design sheet holds no decodable data, which
                // is the case for a workbook that has never been saved.
                byte[] reportData = GetReportData(Instance.DesignSerializedSheet);
                if (reportData == null)
                {
                    ExecutionLogger.LogDebugMessage("Serialized report data is null.");
                    return false;
                }

                using (MemoryStream textStream = new MemoryStream(reportData))
                using (XmlReader xmlReader = XmlReader.Create(textStream))
                {
                    IReportSerializer serializer = SerializerFactory.GetSerializer(SerializerType.Report) as IReportSerializer;
                    if (serializer == null)
                    {
                        ExecutionLogger.LogDebugMessage("Failed to get report serializer.");
                        return false;
                    }

                    serializer.Reader = xmlReader;
                    // Reading mirrors SaveReport: root element, then Exchange for the main design
                    // (null here instead of the save command), then an optional pivotdesigner
                    // element.
                    serializer.Start("WeltadorExcelReporter");
                    serializer.Exchange(null);

                    // A ReportException in the pivot section or at the closing element is only
                    // logged. Loading continues with whatever the serializer has already read.
                    try
                    {
                        if (serializer.IsStartElement("pivotdesigner"))
                        {
                            PivotController.Exchange(serializer);
                        }
                        serializer.End("WeltadorExcelReporter");
                    }
                    catch (ReportException re)
                    {
                        ExecutionLogger.LogDebugMessage("Failed to load pivotdesigner report design. " + re.Message);
                    }

                    serializer.Close();

                    // In DSRD manual rendering mode, compression of the result set is switched on
                    // after the design has been read, for every design loaded in that state.
                    if (BrStateUtil.ManualRenderingWithDsrd)
                    {
                        ReportBook.UseResultSetCompression = true;
                    }

                    //Add the data sources and doc facts to AllFactNames. Data source has to be assigned to doc fact upon loading.
                    foreach (DataSource root in BrSystemTemplate.Instance.DataSources)
                    {
                        // Each root data source and its direct children are registered in
                        // AllFactNames by LongId, and the roots' parents are cleared. Only one
                        // level of children is walked here; SetParentDataSource then links the
                        // parents.
                        BrSystemTemplate.Instance.AllFactNames.Add(root.LongId, root);
                        root.Parent = null;
                        foreach (DataSource d in root.Children)
                        {
                            BrSystemTemplate.Instance.AllFactNames.Add(d.LongId, d);
                        }
                    }
                    // because of performance issue have to set the parent after loading.
                    BrSystemTemplate.Instance.SetParentDataSource();
                    // handle chart sheet designs
                    TransferSerializedChartDesigns();
                    // Both chart transfers depend on the serializer having filled
                    // ReportBook.SerializeChartSheets and SerializeHiddenChartDesign, so they must
                    // follow the read above.
                    TransferSerializedHiddenCharts();

                    // Validation runs only when a callback is given. Its result is ignored, so
                    // LoadReport returns true even when it finds problems.
                    if (uiCallback != null)
                    {
                        uiCallback.UpdateLoadReportDoneDelegate(true);
                        //Do the actual validation
                        Instance.Validate(uiCallback);
                    }
                    ExecutionLogger.LogDebugMessage("Loading report design done.");
                    return true;
                }
            }
            catch (Exception e)
            {
                // With a callback, a failed load is signalled as done-with-failure. The error
                // itself is reported only when validateOnLoad is false; without a callback it is
                // only logged.
                if (uiCallback != null)
                {
                    uiCallback.UpdateLoadReportDoneDelegate(false);
                    if (!validateOnLoad)
                        ErrorManager.Report(e);
                }
                else
                {
                    ExecutionLogger.LogDebugMessage("Failed to load pivotdesigner report design. " + e.Message);
                }
                return false;
            }
        }

        /// <summary>
        /// Rebuilds HiddenChartSheetsDesign from the name-keyed pairs on the report book. For every
        /// chart sheet it checks both the sheet's own chart and each embedded chart object, and
        /// takes the first serialized entry whose name matches.
        /// </summary>
        private void TransferSerializedHiddenCharts()
        {
            HiddenChartSheetsDesign.Clear();
            foreach (IExcelChart chart in BrSystemTemplate.Instance.ExcelApplication.ExecWb.Charts)
            {
                foreach (IStringSerializer s in Instance.ReportBook.SerializeHiddenChartDesign.Keys)
                {
                    if (chart.Name == s.Value)
                    {
                        HiddenChartSheetsDesign.Add(chart, ((IStringSerializer)Instance.ReportBook.SerializeHiddenChartDesign[s]).Value.ToString());
                        break;
                    }
                }
                foreach (IExcelChartObject chartObject in chart.ChartObjects)
                {
                    foreach (IStringSerializer s in Instance.ReportBook.SerializeHiddenChartDesign.Keys)
                    {
                        if (chartObject.Chart.Name == s.Value)
                        {
                            HiddenChartSheetsDesign.Add(chartObject.Chart, ((IStringSerializer)Instance.ReportBook.SerializeHiddenChartDesign[s]).Value.ToString());
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same matching as TransferSerializedHiddenCharts, applied to
        /// ReportBook.SerializeChartSheets and filling ChartSheetsDesign.
        /// </summary>
        private void TransferSerializedChartDesigns()
        {
            ChartSheetsDesign.Clear();
            foreach (IExcelChart chart in BrSystemTemplate.Instance.ExcelApplication.ExecWb.Charts)
            {
                foreach (IStringSerializer s in Instance.ReportBook.SerializeChartSheets.Keys)
                {
                    if (chart.Name == s.Value)
                    {
                        ChartSheetsDesign.Add(chart, ((IStringSerializer)Instance.ReportBook.SerializeChartSheets[s]).Value.ToString());
                        break;
                    }
                }
                foreach (IExcelChartObject chartObject in chart.ChartObjects)
                {
                    foreach (IStringSerializer s in Instance.ReportBook.SerializeChartSheets.Keys)
                    {
                        if (chartObject.Chart.Name == s.Value)
                        {
                            ChartSheetsDesign.Add(chartObject.Chart, ((IStringSerializer)Instance.ReportBook.SerializeChartSheets[s]).Value.ToString());
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the cells SaveReport wrote, column by column from row 1, and appends each cell's
        /// text until a null or empty cell ends the data. Each stored block was encoded to Base64
        /// on its own and ends in '=' padding. Text is therefore decoded block by block and
        /// appended with Combine, rather than joined into one string that decoding would reject.
        /// </summary>
        private static byte[] GetReportData(IExcelWorksheet sheet)
        {
            byte[] value = new byte[0];

            //Get values as base64 string only when value is not null
            int rowIndex;
            object cellValue;
            string txt;
            System.Text.StringBuilder sb;
            VirtualSheet vs;
            // Besides a '=' cell, a run of 10000 cells also triggers decoding, but only when the
            // buffered text length is a multiple of 4. Otherwise heapCount moves past 10000 and
            // the text keeps growing until a cell containing '='.
            int concatSize = 10000;
            int rowForEachConcat = 0;
            sb = new System.Text.StringBuilder();
            bool loopStop = false;
            for (int col = 1, vsTableColCount = (vs = new VirtualSheet(sheet, false)).ColCount; col <= vsTableColCount; col++)
            {
                rowIndex = 1;
                int heapCount = 1;
                int processedRow = 0;
                rowForEachConcat = 0;

                for (int vsTableRowCount = vs.RowCount; rowIndex <= vsTableRowCount; rowIndex++)
                {
                    rowForEachConcat++;
                    cellValue = vs.Get(rowIndex, col);
                    if (cellValue == null)
                    {
                        loopStop = true;
                        break;
                    }

                    txt = cellValue.ToString();
                    if (txt.Length == 0)
                    {
                        loopStop = true;
                        break;
                    }
                    sb.Append(txt);
                    // A full 50,000-byte block from SaveReport encodes to 66,668 characters ending
                    // in one '='. That fills 73 cells of 910 characters plus a last cell of 238,
                    // so that last cell triggers decoding of exactly one block.
                    if (heapCount == concatSize || txt.IndexOf('=') != -1)
                    {
                        if (sb.ToString().Length % 4 == 0 || txt.IndexOf('=') != -1)
                        {
                            if (value == null)
                            {
                                value = Convert.FromBase64String(sb.ToString());
                            }
                            else
                            {
                                value = Combine(value, Convert.FromBase64String(sb.ToString()));
                            }
                            processedRow += rowForEachConcat;
                            
                            //Reset
                            sb = new System.Text.StringBuilder();
                            sb.Length = 0;
                            heapCount = 0;
                            rowForEachConcat = 0;
                            //GC will be run to free the256 unmanage space
                            System.GC.Collect();
                        }
                    }
                    heapCount = heapCount + 1;
                }

                // Text left over at the end of a column, such as a last block whose length is a
                // multiple of 3 and so has no '=', is decoded here.
                if (vs.RowCount - processedRow != 0)
                {
                    if (value == null)
                    {
                        value = Convert.FromBase64String(sb.ToString());
                    }
                    else
                    {
                        value = Combine(value, Convert.FromBase64String(sb.ToString()));
                    }

                    //Reset
                    sb = new System.Text.StringBuilder();
                    sb.Length = 0;
                    // set GC
                    System.GC.Collect();
                }

                // A null or empty cell marks the end of the data, so no further columns are read
                // once the leftover text has been flushed.
                if (loopStop)
                    break;
            }
            if (value == null)
                return null;

            // value starts as an empty array. An empty result is turned into null, which
            // LoadReport treats as having no design.
            if (value.Length == 0)
                return null;

            return value;
        }

        /// <summary>
        /// Concat 2 byte arrays
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        public static byte[] Combine(byte[] first, byte[] second)
        {
            // Returns a new array holding first and then second, leaving both inputs unchanged; 3
            // and 2 bytes give a 5-byte result.
            byte[] ret = new byte[first.Length + second.Length];
            Buffer.BlockCopy(first, 0, ret, 0, first.Length);
            Buffer.BlockCopy(second, 0, ret, first.Length, second.Length);
            return ret;
        }

        /// <summary>
        /// Keeps one value per ParentDimentionId only while the items agree. For A=1 then A=1 the
        /// entry stays 1; A=1 then A=2 removes it; a later A=3 adds it again, because the key is
        /// then absent. Items with a null Value are ignored.
        /// </summary>
        public void AddRuntimeParentValues(List<LovParentItem> parentItems)
        {
            foreach (LovParentItem parentItem in parentItems)
            {
                if (parentItem.Value != null)
                {
                    if (!Instance.RunTimeParentValues.Contains(parentItem.ParentDimentionId))
                    {
                        Instance.RunTimeParentValues.Add(parentItem.ParentDimentionId, parentItem.Value);
                    }
                    else if (!Instance.RunTimeParentValues[parentItem.ParentDimentionId].ToString().Equals(parentItem.Value))
                    {
                        Instance.RunTimeParentValues.Remove(parentItem.ParentDimentionId);
                    }
                }
            }
        }

        public void SaveReport(IUiCallback uiCallback)
        {
            try
            {
                // The mode selects the command passed to Exchange; in any other mode nothing is
                // saved. Exceptions are reported through ErrorManager and not rethrown.
                if (BrSystemTemplate.Instance.Mode == ReportMode.Design)
                {
                    SaveReport(DesignSerializedSheet, "design", ExcelFileVersion.XLSM2007, uiCallback);
                }
                else if (BrSystemTemplate.Instance.Mode == ReportMode.Execute)
                {
                    SaveReport(DesignSerializedSheet, "execute", ExcelFileVersion.XLSM2007, uiCallback);
                }
                else if (BrSystemTemplate.Instance.Mode == ReportMode.Report)
                {
                    // In Report mode the sheets added by the end user are registered before
                    // serializing, so they are included in the saved design.
                    BrExecutionTemplate.Instance.AddEndUserModeAddedSheets();
                    SaveReport(DesignSerializedSheet, "report", ExcelFileVersion.XLSM2007, uiCallback);
                }
            }
            catch (Exception e)
            {
                ErrorManager.Report(e);
            }
        }

        public void SaveReport(IExcelWorksheet sheet, String command, ExcelFileVersion excelFileVersion, IUiCallback uiCallback)
        {
            // Errors are cleared first, so only messages raised by the parameter check and the
            // restore step below can stop the save.
            ErrorManager.ClearErrorList(true);

            BrExecutionContext.ParameterUtil.ValidateParameters();
            if (!BrStateUtil.SaveReportOnWritebackCommit)
            {
                BrExecutionTemplate.Instance.RestoreFromBackedUpSheetForDynamicStructures();
            }

            if (ErrorManager.ErrorMessages.Count > 0)
            {
                if (uiCallback != null)
                {
                    uiCallback.ErrorListUpdateAndShowError1();
                }
                return;
            }

            // In Design mode each report sheet is renamed before saving.
            if (BrSystemTemplate.Instance.Mode == ReportMode.Design)
            {
                foreach (IReportSheet sheetName in Instance.ReportBook.ReportSheets)
                {
                    sheetName.Rename();
                }
            }
            Instance.ReportBook.SetUserHiddenSheets();

            // Chart designs are moved into the report book before the XML is written, so that the
            // serializer can include them.
            SerializeChartSheetDesigns();
            SerializeHiddenChartDesigns();
            // The design sheet is emptied before writing, so shorter data never leaves cells from
            // an earlier save behind; GetReportData stops at the first empty cell.
            sheet.Cells().Value2 = null;
            sheet.Cells().Clear();

            using (MemoryStream memoryStream = new MemoryStream())
            using (XmlWriter writer = XmlWriter.Create(memoryStream))
            {
                IReportSerializer serializer = SerializerFactory.GetSerializer(SerializerType.Report) as IReportSerializer;
                if (serializer == null)
                {
                    ExecutionLogger.LogDebugMessage("Failed to get report serializer.");
                    return;
                }

                serializer.Writer = writer;
                serializer.Start("WeltadorExcelReporter");
                serializer.Exchange(command);

                // A ReportException in the pivot section is only logged, and the data written so
                // far is still stored.
                try
                {
                    PivotController.Exchange(serializer);
                    serializer.End("WeltadorExcelReporter");
                }
                catch (ReportException re)
                {
                    ExecutionLogger.LogDebugMessage("Failed to load PivotController report design. " + re.Message);
                }

                serializer.Close();

                // chunkSize is the number of Base64 characters placed in one cell.
                int i = 0, row = 1, col = 1, chunkSize = 910, monitoredCellCount, maxCellSize;
                double curCellIndex = 0, maxIndex;

                // Row and column limits follow the target file format: 65536 by 256 for the 2003
                // format, and the BrSystemTemplate limits for the 2007 formats.
                if (excelFileVersion == ExcelFileVersion.XLS2003)
                {
                    Instance.ReportBook.MaxRows = 65536;
                    Instance.ReportBook.MaxColumns = 256;
                }
                else if (excelFileVersion == ExcelFileVersion.XLSM2007 || excelFileVersion == ExcelFileVersion.XLSX2007)
                {
                    Instance.ReportBook.MaxRows = BrSystemTemplate.maxRows;
                    Instance.ReportBook.MaxColumns = BrSystemTemplate.maxColumns;
                }

                // The XML bytes are encoded in blocks of 50,000. memoryStream.Position gives the
                // total length because the writer has finished.
                maxCellSize = 50000;
                monitoredCellCount = 0;
                ulong memoryStreamSize = (ulong)memoryStream.Position;
                int countRead = maxCellSize > (int)memoryStreamSize ? (int)memoryStreamSize : maxCellSize;
                // maxIndex is the sheet's total cell capacity. curCellIndex adds up the cells each
                // block needs and triggers "Too Large" before that capacity is exceeded.
                maxIndex = (double)Instance.ReportBook.MaxRows * (double)Instance.ReportBook.MaxColumns;
                int vsTableLastColumn = 1;
                VirtualSheet vsTable = new VirtualSheet(Instance.ReportBook.MaxRows, 1);
                var memoryStreamAsBytes = memoryStream.ToArray();
                while (monitoredCellCount < (int)memoryStreamSize)
                {
                    // countRead is the end offset of the current block and monitoredCellCount its
                    // start. For 120,000 bytes the blocks are 0–50,000, 50,000–100,000 and
                    // 100,000–120,000, the last one 20,000 bytes.
                    string chunk = Convert.ToBase64String(memoryStreamAsBytes, monitoredCellCount, countRead >= (int)memoryStreamSize ? (int)memoryStreamSize - monitoredCellCount : maxCellSize);
                    i = 0;
                    // Ceiling division gives the cells needed for this block: 66,668 characters
                    // need 74 cells.
                    int dimension = (chunk.Length + chunkSize - 1) / chunkSize;
                    curCellIndex += dimension;
                    if (curCellIndex > maxIndex)
                    {
                        throw new ReportException("Too Large");
                    }
                    while (chunk.Length - i > 0)
                    {
                        int length = chunk.Length - i;
                        if (length > chunkSize)
                        {
                            length = chunkSize;
                        }

                        vsTable.Set(row, vsTableLastColumn, chunk.Substring(i, length));

                        i += length;
                        row++;
                        // When a column reaches MaxRows, writing continues at row 1 of the next
                        // column. The virtual sheet is rebuilt one column wider and the earlier
                        // content copied into it.
                        if (row > Instance.ReportBook.MaxRows)
                        {
                            vsTableLastColumn++;
                            row = 1;
                            VirtualSheet newVsTable = new VirtualSheet(Instance.ReportBook.MaxRows, vsTableLastColumn);
                            newVsTable.Copy(vsTable);
                            vsTable = newVsTable;
                        }
                    }
                    monitoredCellCount = countRead;
                    countRead = (maxCellSize + countRead) > (int)memoryStreamSize ? (int)memoryStreamSize : (maxCellSize + countRead);
                }

                // Screen updating is turned off while the cells are printed and restored in
                // finally, even if printing throws.
                bool screenUpdating = BrSystemTemplate.Instance.ExcelApplication.ScreenUpdating;
                try
                {
                    BrSystemTemplate.Instance.ExcelApplication.ScreenUpdating = false;
                    if (sheet != null)
                    {
                        sheet.Cells().Clear();
                        vsTable.Print(sheet, 1, 1, false);
                    }
                }
                finally
                {
                    BrSystemTemplate.Instance.ExcelApplication.ScreenUpdating = screenUpdating;
                }
            }
        }

        /// <summary>
        /// Only names survive a save, so each live chart is stored as a pair of string serializers,
        /// chart name and design. Entries that raise ExcelException are skipped and the remaining
        /// charts are still stored.
        /// </summary>
        public void SerializeChartSheetDesigns()
        {
            Instance.ReportBook.SerializeChartSheets.Clear();

            foreach (KeyValuePair<IExcelChart, String> entry in Instance.ChartSheetsDesign)
            {
                try
                {
                    IExcelChart chart = entry.Key;
                    String design = entry.Value;
                    IStringSerializer nameSer = SerializerFactory.GetSerializer(SerializerType.String) as IStringSerializer;
                    nameSer.Value = chart.Name;
                    IStringSerializer designSer = SerializerFactory.GetSerializer(SerializerType.String) as IStringSerializer;
                    designSer.Value = design;
                    Instance.ReportBook.SerializeChartSheets.Add(nameSer, designSer);
                }
                catch (ExcelException)
                {

                }
            }
        }

        /// <summary>
        /// Same conversion for hidden charts, but without a catch. An ExcelException here leaves
        /// SaveReport, and the mode-based SaveReport overload reports it.
        /// </summary>
        public void SerializeHiddenChartDesigns()
        {
            Instance.ReportBook.SerializeHiddenChartDesign.Clear();

            foreach (KeyValuePair<IExcelChart, String> entry in Instance.HiddenChartSheetsDesign)
            {
                IExcelChart chart = entry.Key;
                String design = entry.Value;
                IStringSerializer nameSer = SerializerFactory.GetSerializer(SerializerType.String) as IStringSerializer;
                nameSer.Value = chart.Name;
                IStringSerializer designSer = SerializerFactory.GetSerializer(SerializerType.String) as IStringSerializer;
                designSer.Value = design;
                Instance.ReportBook.SerializeHiddenChartDesign.Add(nameSer, designSer);
            }
        }
    }
}
