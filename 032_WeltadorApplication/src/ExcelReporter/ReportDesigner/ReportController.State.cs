using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.Util;
using Excel = Microsoft.Office.Interop.Excel;

namespace Weltador.Application.ExcelReporter.ReportDesigner
{
    /// <summary>
    /// The state part of ReportController: the Excel application, flags shared between the ribbon,
    /// the panes and the workbook, and small helpers over them.
    /// </summary>
    public partial class ReportController
    {
        #region Excel

        /// <summary>The Excel that hosts the report workbook; set by ReportLoaderOperations.InitContext.</summary>
        public static Excel.Application Application { get; set; }

        /// <summary>The workbook the report is executed in (by default the report book's, set by InitContext).</summary>
        public static Excel.Workbook ExecWb
        {
            get { return execWb ?? (ReportBook.ExecWb as Weltador.Application.Br.ExcelInterface.IExcelBase)?.ContextObject as Excel.Workbook; }
            set { execWb = value; }
        }

        private static Excel.Workbook execWb;

        public static object ActiveSheet
        {
            get { return Application.ActiveSheet; }
        }

        /// <summary>Name of an outside workbook whose write-back data is copied in.</summary>
        public static string ExternalBook { get; set; }

        public static bool SheetSelection { get; set; }

        public static Hashtable SelectedSheets { get; set; } = new Hashtable();

        public static Excel.XlMousePointer PreviousCursor { get; set; }

        public static void EnableCalculation(bool enable)
        {
            Application.Calculation = enable ? Excel.XlCalculation.xlCalculationAutomatic : Excel.XlCalculation.xlCalculationManual;
        }

        public static void SetSheetVisibility(Excel.Worksheet sheet, Excel.XlSheetVisibility visibility)
        {
            sheet.Visible = visibility;
        }

        /// <summary>
        /// Excel rejects object-model calls while a cell is being edited: then the application is
        /// not interactive-ready.
        /// </summary>
        public static bool IsExcelInEditMode()
        {
            return Application != null && !Application.Ready;
        }

        public static bool IsAfterExcel2007(ExcelApplicationVersion version)
        {
            return version > ExcelApplicationVersion.Excel2003;
        }

        /// <summary>The file version the report workbook is saved in, from its Excel file format.</summary>
        public static ExcelFileVersion GetExcelFileVersion(int fileFormat)
        {
            switch ((Excel.XlFileFormat)fileFormat)
            {
                case Excel.XlFileFormat.xlOpenXMLWorkbook:
                case Excel.XlFileFormat.xlOpenXMLTemplate:
                    return ExcelFileVersion.XLSX2007;
                case Excel.XlFileFormat.xlOpenXMLWorkbookMacroEnabled:
                case Excel.XlFileFormat.xlOpenXMLTemplateMacroEnabled:
                    return ExcelFileVersion.XLSM2007;
                case Excel.XlFileFormat.xlExcel8:
                case Excel.XlFileFormat.xlWorkbookNormal:
                    return ExcelFileVersion.XLS2003;
                default:
                    return ExcelFileVersion.__na;
            }
        }

        /// <summary>File extension of the report workbook's format.</summary>
        public static string GetFileExtension()
        {
            switch (GetExcelFileVersion((int)Application.ActiveWorkbook.FileFormat))
            {
                case ExcelFileVersion.XLSM2007: return "xlsm";
                case ExcelFileVersion.XLS2003: return "xls";
                default: return "xlsx";
            }
        }

        /// <summary>
        /// Only the Open XML formats can be saved to the server; the found version is handed back.
        /// </summary>
        public static bool IsSuppotredExcelFileFormat(ref ExcelFileVersion fileVersion)
        {
            fileVersion = GetExcelFileVersion((int)Application.ActiveWorkbook.FileFormat);
            return fileVersion == ExcelFileVersion.XLSX2007 || fileVersion == ExcelFileVersion.XLSM2007;
        }

        /// <summary>The report workbook as file content, saved through a temporary copy.</summary>
        public static byte[] SaveReportToMemory()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "." + GetFileExtension());
            try
            {
                // SaveCopyAs raises no BeforeSave, so the design is written into its sheet first.
                BeforeSave();
                Application.ActiveWorkbook.SaveCopyAs(file);
                return File.ReadAllBytes(file);
            }
            finally
            {
                if (File.Exists(file)) File.Delete(file);
            }
        }

        #endregion

        #region Callbacks

        /// <summary>While true, the workbook event handlers return at once.</summary>
        public static bool DisableCallbacks
        {
            get { return mDisableCallbacks; }
            set { mDisableCallbacks = value; }
        }

        private static bool mDisableCallbacks;

        /// <summary>Stops Excel events and the handlers; the old state is handed back for ReenableCallbacks.</summary>
        public static void DisableAllCallbacks(ref bool oldState)
        {
            oldState = DisableCallbacks;
            DisableCallbacks = true;
            if (Application != null) Application.EnableEvents = false;
        }

        public static void ReenableCallbacks(bool oldState)
        {
            DisableCallbacks = oldState;
            if (Application != null) Application.EnableEvents = !oldState;
        }

        private static EditType operation = EditType.None;

        /// <summary>The edit (insert/delete of cells, rows, columns) now in progress.</summary>
        public static EditType GetOperation()
        {
            return operation;
        }

        public static void SetOperation(EditType type)
        {
            operation = type;
        }

        #endregion

        #region Report state

        public static string ApplicationName
        {
            get { return Properties.Resources.MSGAPPLICATIONNAME; }
        }

        public static List<IReportSheet> Sheets
        {
            get { return BrDesignTemplate.Instance.ReportBook.ReportSheets; }
        }

        /// <summary>The design of the given worksheet, or null.</summary>
        public static IReportSheet GetSheet2(Excel.Worksheet worksheet)
        {
            return worksheet == null ? null : BrDesignTemplate.Instance.ReportBook.GetReportSheet(worksheet.Name);
        }

        private static Excel.Worksheet sheetToNotDelete;

        public static Excel.Worksheet SheetToNotDelete
        {
            get { return sheetToNotDelete; }
            set { sheetToNotDelete = value; }
        }

        private static BrDesignTemplate DesignTemplate
        {
            get { return BrDesignTemplate.Instance; }
        }

        private static BrReportBook ReportBook
        {
            get { return BrDesignTemplate.Instance.ReportBook; }
        }

        /// <summary>Suffix of the client log's event source.</summary>
        private static string baClientLogSuffix;

        /// <summary>System parameter: whether base repeaters may be nested.</summary>
        private static string allowNestedBaseRep;

        /// <summary>Formulas, charts and pivots of the fixed sheets, kept over an execution, per sheet name.</summary>
        private static Hashtable mFixedSheetFormulas = new Hashtable();

        /// <summary>Fact maps found in use by the last scan, per fact map id.</summary>
        private static Hashtable UsedFactMapCollection = new Hashtable();

        /// <summary>Parameter values of the previous execution, per parameter name.</summary>
        private static Dictionary<string, string> PreviousParameters = new Dictionary<string, string>();

        /// <summary>Values the companion add-in hands over at start-up.</summary>
        private static string TokenId;
        private static string RevisionComment;
        public static bool IsCopyWritebackCellsOnly { get; set; } = true;

        /// <summary>Version of this client, compared with the server's at log-on.</summary>
        private static string BaVersion
        {
            get { return typeof(ReportController).Assembly.GetName().Version.ToString(); }
        }

        /// <summary>Time stamp of the last execution.</summary>
        private static string TimeStamp;

        /// <summary>Series formulas of the charts in report mode, per chart, to redraw them in design mode.</summary>
        public static Hashtable ReportModeChartSeries { get; set; } = new Hashtable();

        /// <summary>The result set of the last execution, kept while the report is rendered.</summary>
        private static Weltador.Application.Br.Core.DesignModel.DataStructures.Dsrd TempDsrd;

        /// <summary>Whether rendering the last execution's result has ended.</summary>
        public static bool RenderingFinished { get; set; }

        /// <summary>Whether the execution progress dialog is shown.</summary>
        private static bool ShowExecutionDialog = true;

        public static string OpenedTemplateId { get; set; }

        public static string ReSaveTemplateId { get; set; } = String.Empty;

        public static string RePublishTemplateId { get; set; } = String.Empty;

        public static bool ReExecuteCurrentReport { get; set; }

        public static bool ValidateOnLoad { get; set; }

        public static bool LoadReportInDesignMode { get; set; }

        public static bool IsReportExecuted { get; set; }

        public static bool IsReportMode { get; set; }

        public static bool IsReportOrdered { get; set; }

        public static bool LoginClicked { get; set; }

        public static bool RibbonTabActivated { get; set; }

        public static bool ShowShortcutMenu { get; set; } = true;

        public static bool AutoAddNewTransaction { get; set; }

        public static bool DataSetInfoWindowVisible { get; set; }

        public static bool SourceTypeChangedGrid { get; set; }

        public static bool SourceTypeChangedSheet { get; set; }

        public static bool SourceTypeChangedPivot { get; set; }

        /// <summary>Fact map id to the source type the user chose for it.</summary>
        public static Hashtable CustomizedSourceTypes { get; set; } = new Hashtable();

        public static string CurrentFactMapId { get; set; }

        public static IReportSectionGroup CurrentReportSection { get; set; }

        /// <summary>Messages gathered for the companion add-in (its ErrorString property).</summary>
        public static string ErrorString { get; set; } = String.Empty;

        public static bool ServerExecutionFinished { get; set; }

        public static bool ErrorInServerExecution { get; set; }

        public static Exception ServerError { get; set; }

        /// <summary>Log-in details shown on the end-user home pane.</summary>
        public static string ConnectionDetails { get; set; }

        public static string WeltadorCloudBrVersion { get; set; }

        public static string WeltadorCloudBrMajorVersion { get; set; }

        public static string WeltadorCloudDownloadUrl { get; set; }

        public static ReportTimer ReportTimer
        {
            get { return ReportTimer.Instance; }
        }

        #endregion

        #region Panes and search

        public static LocationType LastControl { get; set; }

        /// <summary>Last tab chosen in a criteria tab control; -1 when none.</summary>
        public static int LastTabIndex { get; set; } = -1;

        /// <summary>Where the list of values was opened from.</summary>
        public static Location LovLocation { get; set; } = new Location();

        /// <summary>The search and validation hits: the report generation's list, which its sheet and criteria scans fill.</summary>
        public static List<ResultItem> SearchResultItems
        {
            get { return ((Br.Core.Interfaces.IReportGenerationUtil)Br.Core.BrExecutionContext.GetContextObject(typeof(Br.Core.Interfaces.IReportGenerationUtil))).SearchResultItems; }
        }

        public static Hashtable FindAndReplaceItem
        {
            get { return findAndReplaceItem; }
            set { findAndReplaceItem = value; }
        }

        private static Hashtable findAndReplaceItem = new Hashtable();

        private static string designerHelpFileName;
        private static string endUserHelpFileName;
        private static string aboutHelpLink;

        public static string DesignerHelpFileName
        {
            get { return designerHelpFileName; }
            set { designerHelpFileName = value; }
        }

        private static Process designerHelpProcess;

        public static Process DesignerHelpProcess
        {
            get { return designerHelpProcess; }
            set { designerHelpProcess = value; }
        }

        public static string EndUserHelpFileName
        {
            get { return endUserHelpFileName; }
            set { endUserHelpFileName = value; }
        }

        private static Process endUserHelpProcess;

        public static Process EndUserHelpProcess
        {
            get { return endUserHelpProcess; }
            set { endUserHelpProcess = value; }
        }

        /// <summary>The browser process opened on the about link.</summary>
        private static Process aboutLinkProcess;

        /// <summary>Remembers when a template was last opened, for the recent-reports list.</summary>
        public static void WriteRegistry(string templateId, string time)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\WELTADOR\WELTADOR Business Reporter\RecentReports"))
            {
                key.SetValue(templateId, time);
            }
        }

        #endregion
    }
}
