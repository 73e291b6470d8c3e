using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.ExcelInterface.Vsto.Enumerations;
using Weltador.Application.Br.Util;
using Excel = Microsoft.Office.Interop.Excel;

namespace Weltador.Application.ExcelReporter.ReportDesigner
{
    /// <summary>
    /// The part of ReportController that joins the workbook customization, its panes and the
    /// loader: the objects created at start-up and the events the panes listen to.
    /// </summary>
    public partial class ReportController
    {
        /// <summary>The workbook customization (set when it starts up).</summary>
        public static MainWorkbook MainCtrl { get; set; }

        public static SystemParameterController SystemParameterControllerObject { get; set; }

        public static ReportLoaderOperations ReportLoaderOperationsObject { get; set; }

        public static ReportValidation ReportValidator { get; set; }

        /// <summary>The designer's pane (inside the document actions pane).</summary>
        public static ReportDesignPane DesignPane
        {
            get { return designPane ?? (MainCtrl != null && MainCtrl.ActionPaneControl != null ? MainCtrl.ActionPaneControl.ReportDesignPane : null); }
            set { designPane = value; }
        }

        private static ReportDesignPane designPane;

        /// <summary>The progress window of the running execution.</summary>
        public static ReportExecutionProgress ProgressDialog { get; set; }

        /// <summary>Raised when the list of design errors changed.</summary>
        public static event ErrorListUpdateHandler ErrorListUpdate;

        /// <summary>Raised when a report execution ended.</summary>
        public static event ReportExecutedHandler ReportExecuted;

        /// <summary>Raised when loading a report ended.</summary>
        public static event LoadReportDoneHandler LoadReportDone;

        public static void UpdateErrorListDelegate()
        {
            if (ErrorListUpdate != null)
                ErrorListUpdate(ErrorManager.ErrorMessages);
        }

        /// <summary>Hands the errors to the listeners; true when there are errors.</summary>
        public static bool UpdateErrorList()
        {
            UpdateErrorListDelegate();
            return ErrorManager.ErrorMessages.Count > 0;
        }

        public static void UpdateReportExecuted(bool success)
        {
            if (ReportExecuted != null)
                ReportExecuted(success);
        }

        public static void UpdateLoadReportDoneDelegate(bool status)
        {
            if (LoadReportDone != null)
                LoadReportDone(status);
        }

        /// <summary>Raised when the information sources have been loaded from the server.</summary>
        public static event EventHandler DataLoaded;

        private static bool dataLoaded;

        /// <summary>Whether the information sources have been loaded since the workbook opened.</summary>
        public static bool IsDataLoaded()
        {
            return dataLoaded;
        }

        /// <summary>Marks the information sources as loaded and lets the designer's pane take them up.</summary>
        private static void LoadDone()
        {
            dataLoaded = true;
            if (DesignPane != null)
            {
                DesignPane.LoadDone();
            }
        }

        /// <summary>
        /// Fills the shared message texts of the core from this client's resources; must run
        /// before the first read of Translations.Instance.
        /// </summary>
        public static void LoadTranslations()
        {
            Dictionary<string, string> translations = new Dictionary<string, string>();

            // Each resource string of the generated Resources class becomes a key; images and
            // missing strings are skipped.
            foreach (PropertyInfo property in typeof(Properties.Resources).GetProperties(BindingFlags.Static | BindingFlags.NonPublic))
            {
                if (property.PropertyType != typeof(string))
                {
                    continue;
                }
                string value = property.GetValue(null) as string;
                if (value != null)
                {
                    translations.Add(property.Name, value);
                }
            }

            Translations.TranslationValues = translations;
            Translations.Instance.Utilities = new TranslateHelper();
        }

        /// <summary>The designer's pane follows the sheet that became active.</summary>
        public static void ActiveSheetChanged(object sheet)
        {
            IReportSheet reportSheet = GetSheet2(sheet as Excel.Worksheet);
            if (reportSheet != null && DesignPane != null)
            {
                DesignPane.ActiveSheetChanged(reportSheet);
            }
        }

        /// <summary>
        /// Whether an executed report stands behind the design: a report sheet whose hidden
        /// (executed) sheet is in the workbook.
        /// </summary>
        public static bool ExecutedExist()
        {
            foreach (IReportSheet sheet in Sheets)
            {
                if (!string.IsNullOrEmpty(sheet.HiddenSheetName) && BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(sheet.HiddenSheetName) != null)
                {
                    return true;
                }
            }
            return false;
        }

        public static void SetSheetVisibility(IExcelWorksheet sheet, Excel.XlSheetVisibility visibility, IExcelWorkbook workbook)
        {
            BrSystemTemplate.Instance.ExcelApplication.SetSheetVisibility(sheet, EnumUtil.ToInterfaceXlSheetVisibility(visibility), workbook);
        }

        /// <summary>
        /// Every report sheet takes the name of its Excel sheet again, in design mode only: in the
        /// other modes the design sheets carry the hidden names.
        /// </summary>
        public static void RenameSheets()
        {
            if (BrSystemTemplate.Instance.Mode != ReportMode.Design)
            {
                return;
            }
            foreach (IReportSheet sheet in Sheets)
            {
                sheet.Rename();
            }
        }

        /// <summary>The design is written into its hidden sheet, so that it is saved with the workbook.</summary>
        public static void BeforeSave()
        {
            if (DesignTemplate.DesignSerializedSheet != null)
            {
                DesignTemplate.SaveReport(new UiCallback());
            }
        }

        /// <summary>Closes the windows the controller opened for this workbook and forgets its state.</summary>
        public static void CloseWorkbook()
        {
            if (ProgressDialog != null)
            {
                ProgressDialog.Close();
                ProgressDialog = null;
            }
            if (ReportValidator != null)
            {
                ReportValidator.Close();
                ReportValidator = null;
            }
            if (aboutLinkProcess != null && !aboutLinkProcess.HasExited)
            {
                aboutLinkProcess.CloseMainWindow();
                aboutLinkProcess.Close();
            }
            aboutLinkProcess = null;
            dataLoaded = false;
            ExecWb = null;
        }

        /// <summary>
        /// Puts back what PreProcessFixedSheets kept of the fixed sheets: the formulas, the series
        /// of the charts and the sources of the pivots, which the sheet swaps of the execution
        /// pointed at the hidden sheets. A fixed sheet that can't be restored shows the error.
        /// </summary>
        internal static void PostProcessFixedSheets()
        {
            bool callbacksAreDisabled = false;
            bool screenUpdating = Application.ScreenUpdating;
            try
            {
                DisableAllCallbacks(ref callbacksAreDisabled);
                Application.ScreenUpdating = false;
                foreach (IReportSheet sheet in DesignTemplate.EnabledSheets)
                {
                    Hashtable storage = mFixedSheetFormulas[sheet.SheetName] as Hashtable;
                    if (!sheet.IsFixedSheet || storage == null)
                    {
                        continue;
                    }
                    Excel.Worksheet excelSheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(sheet.SheetName).ContextObject as Excel.Worksheet;
                    try
                    {
                        // Only the formulas are written back; the constants of the sheet stay as they are.
                        object formulas = storage[1];
                        Excel.Range start = (Excel.Range)excelSheet.UsedRange.Cells[1, 1];
                        object[,] formulaArray = formulas as object[,];
                        if (formulaArray != null)
                        {
                            int firstRow = formulaArray.GetLowerBound(0), firstColumn = formulaArray.GetLowerBound(1);
                            for (int row = firstRow; row <= formulaArray.GetUpperBound(0); row++)
                            {
                                for (int column = firstColumn; column <= formulaArray.GetUpperBound(1); column++)
                                {
                                    // only a saved formula can need restoring: other cells are not fetched from Excel
                                    string formula = formulaArray[row, column] as string;
                                    if (formula != null && formula.StartsWith("="))
                                    {
                                        RestoreFormula((Excel.Range)excelSheet.Cells[start.Row + row - firstRow, start.Column + column - firstColumn], formula);
                                    }
                                }
                            }
                        }
                        else
                        {
                            RestoreFormula(start, formulas as string);
                        }

                        Hashtable chartMap = storage[3] as Hashtable;
                        int chartHandle = 0;
                        if (chartMap != null)
                        {
                            foreach (Excel.ChartObject chartObject in (Excel.ChartObjects)excelSheet.ChartObjects(Type.Missing))
                            {
                                Hashtable fm = chartMap[chartObject.Index] as Hashtable;
                                if (fm == null)
                                {
                                    continue;
                                }
                                try
                                {
                                    foreach (Excel.Series serie in (Excel.SeriesCollection)chartObject.Chart.SeriesCollection(Type.Missing))
                                    {
                                        string key = StringUtil.AnyValue + chartHandle.ToString();
                                        if (fm.ContainsKey(key))
                                        {
                                            serie.Formula = (string)fm[key];
                                        }
                                        chartHandle++;
                                    }
                                }
                                catch (System.Runtime.InteropServices.COMException)//if the chart type does not support formula
                                { }
                            }
                            chartHandle = 0;
                        }

                        Hashtable pivRef = (Hashtable)storage[2];
                        if (excelSheet.PivotTables(Type.Missing) is Excel.PivotTables)
                        {
                            foreach (Excel.PivotTable pivot in (Excel.PivotTables)excelSheet.PivotTables(Type.Missing))
                            {
                                string key = StringUtil.AnyValue + chartHandle.ToString();
                                try
                                {
                                    object source = pivot.SourceData;
                                    chartHandle++;
                                    if (pivRef.ContainsKey(key))
                                    {
                                        pivot.SourceData = pivRef[key];
                                    }
                                    if (sheet.IsFixedSheetRefreshPivots)
                                    {
                                        pivot.RefreshTable();
                                    }
                                }
                                catch (System.Runtime.InteropServices.COMException)
                                { }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        PrintFixedSheetErrorMessage(excelSheet, ex.Message);
                    }
                }
            }
            finally
            {
                ReenableCallbacks(callbacksAreDisabled);
                Application.ScreenUpdating = screenUpdating;
            }
        }

        private static void RestoreFormula(Excel.Range cell, string formula)
        {
            if (formula != null && formula.StartsWith("=") && !formula.Equals(cell.Formula as string))
            {
                cell.Formula = formula;
            }
        }

        /// <summary>
        /// A zoom-in or drill-down fetches rows from the server: it needs a log-on and an
        /// executed report.
        /// </summary>
        private static bool ValidateBeforZoomInDrillDown(BrowseType executeType)
        {
            if (BrSystemTemplate.Instance.Mode != ReportMode.Report)
            {
                return false;
            }
            return LoginStatus();
        }

        /// <summary>Shows the design item at the location in the designer's pane.</summary>
        public static void SetFocus(Location location)
        {
            DesignPane.SetFocus(location, true);
        }

        public static void SetFocus(List<Location> locations, bool sheetSelection)
        {
            foreach (Location location in locations)
                DesignPane.SetFocus(location, sheetSelection);
        }
    }
}
