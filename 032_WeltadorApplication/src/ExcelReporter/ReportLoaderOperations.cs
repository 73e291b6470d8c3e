/*
 * Opens a report workbook inside Excel. InitContext registers factories and context objects with
 * BrExecutionContext, initialises the core, and wires ReportController to this instance, the
 * workbook and the report book. LoadReport then runs the load sequence: it validates the file,
 * lifts protection, and rebuilds the serialized DSRD from the hidden "_DSRD__" sheet or from .dsrd
 * files beside the workbook. It then logs on, loads the design and action panes, re-protects the
 * workbook and runs the on-load execution. ConstructDsrd reports what it found through BrStateUtil
 * flags, which LoadReport reads to decide whether a failed logon aborts and whether user access is
 * detected. InitContext must run before LoadReport, because the report book is only assigned
 * there.
 */
namespace Weltador.Application.ExcelReporter
{
    using Weltador.Application.Br.Core;
    using Weltador.Application.Br.Core.ContainerObjects;
    using Weltador.Application.Br.Core.DesignModel;
    using Weltador.Application.Br.Core.DesignModel.DataStructures;
    using Weltador.Application.Br.Core.Enumerations;
    using Weltador.Application.Br.Core.ErrorHandling;
    using Weltador.Application.Br.Core.Interfaces;
    using Weltador.Application.Br.Core.Operations;
    using Weltador.Application.Br.Core.UiHelpers;
    using Weltador.Application.Br.ExcelInterface;
    using Weltador.Application.Br.ExcelInterface.Vsto;
    using Weltador.Application.Br.ExcelInterface.Vsto.Enumerations;
    using Weltador.Application.Br.Util;
    using Weltador.Application.ExcelReporter.Properties;
    using Weltador.Application.ExcelReporter.ReportDesigner;
    using Weltador.Application.ExcelReporter.ServerAccess;
    using System;
    using System.IO;
    using System.Text;
    using ExcelInterop = Microsoft.Office.Interop.Excel;

    /// <summary>
    /// The implementation of ReportLoaderOperations.
    /// </summary>
    public partial class ReportLoaderOperations : IReportLoaderOperations
    {
        #region ReportLoaderOperations - Fields
        /// <summary>
        /// ExcelApplication Reference
        /// </summary>
        private IExcelApplication application;

        /// <summary>
        /// Reference to the ReportBook
        /// </summary>
        private BrReportBook ReportBook;
        #endregion

        #region ReportLoaderOperations - Constructor
        /// <summary>
        /// The ReportLoaderOperation Constructor
        /// </summary>
        /// <param name="application">The ExcelApplication</param>
        /// <param name="mainWorkBook">The MainWorkBook</param>
        public ReportLoaderOperations(IExcelApplication application, MainWorkbook mainWorkBook)
        {
            // The constructor only stores the two references; nothing is registered with the
            // execution context until InitContext runs.
            this.workbook = mainWorkBook;
            this.application = application;
        }
        #endregion

        /// <summary>
        /// ReportLoaderOperation - Properties
        /// </summary>
        #region ReportLoaderOperations - Properties
        /// <summary>
        /// Gets the Excel Application
        /// </summary>
        public IExcelApplication Application
        {
            get
            {
                return this.application;
            }
        }
        #endregion

        /// <summary>
        /// ReportLoaderOperation - Methods
        /// </summary>
        #region ReportLoaderOperations - Methods
        /// <summary>
        /// Initializing the Context
        /// </summary>
        public void InitContext()
        {
            // All factory and context-object registrations come before
            // BrExecutionContext.InitContext further down, so they are in place when the core
            // initialises.
            BrExecutionContext.SetFactory(typeof(IExcelFactory), new ExcelFactory(), false);
            BrExecutionContext.SetFactory(typeof(IBrSystemConfigurationFactory), new BRSystemConfigurationFactory(), false);
            BrExecutionContext.SetContextObject(typeof(IServerAccessor), ServerAccessor.Instance, false);
            BrExecutionContext.SetContextObject(typeof(IReportLoaderOperations), this, false);
            BrExecutionContext.SetContextObject(typeof(IErrorCallback), new ErrorCallback(), false);
            // The parameter utility reads its system parameters from the controller's shared
            // SystemParameterControllerObject, the same object LoadActionPaneControls later asks
            // for the repeating-sheet limit.
            BrExecutionContext.SetParameterUtil(new ParameterUtil { SystemParameters = ReportController.SystemParameterControllerObject });
            // Loads the engine's assemblies (rendering, expansion, generation), whose initiators
            // InitContext looks for among the loaded assemblies.
            Br.Rendering.RenderingDependencyLoader.Init();
            /// Initialize the Global State of Core
            BrExecutionContext.InitContext();

            /// Build the Report Book
            this.ReportBook = BrDesignTemplate.Instance.ReportBook;

            /// Initialize the Controller
            ReportController.Application = application.ContextObject as ExcelInterop.Application;
            // ExecWb is taken from whatever workbook is active at this moment, not from the
            // MainWorkbook passed to the constructor; IsBaFormulaUpgraded later inspects this
            // reference.
            this.ReportBook.ExecWb = this.application.ActiveWorkbook;
            ReportController.LoadTranslations();
            // Handing the main workbook and this instance to the static controller lets controller
            // code reach the panes and these operations without holding its own references.
            ReportController.MainCtrl = this.workbook;
            ReportController.ReportLoaderOperationsObject = this;
        }

        /// <summary>
        /// Perform Basic Validations on load
        /// </summary>
        /// <returns>whether Basic Validations are successful or not</returns>
        public bool PerformBasicValidationOnLoad()
        {
            // The flag is set before any check, so it is already true even when the validations
            // below fail.
            AddInManager.SetConnectionAddInProperty("IsCustomizationLoaded", true);
            // ValidateOnLoad switches the helper checks from showing messages to only raising the
            // ErrorsFound add-in property, and LoadReport later passes it on to the design
            // template.
            ReportController.ValidateOnLoad = (bool)AddInManager.GetConnectionAddInProperty("Validate", false); // Get if Validate Mode is On/OFF
            string physicalName = string.Empty;

            /// Check whether current workbook has an old Business Analytic Formulas normalized
            if (!IsBaFormulaUpgraded())
            {
                // The formula check runs first, so a workbook with un-upgraded formulas returns
                // false before its file extension is looked at.
                return false;
            }

            if (this.workbook.FullName != null)
            {
                // The path is resolved only when FullName is non-null; otherwise physicalName
                // stays an empty string when it reaches Validate2003Report.
                physicalName = Br.Util.OneDrivePathResolver.GetUserFolderPath(this.workbook.FullName); // resolve physical path of a workbook
            }

            /// Validate whether Excel version is lesser than 2007
            if (!Validate2003Report(physicalName))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Load ActionPane User Controls
        /// </summary>
        /// <returns>Whether load is successful or not</returns>
        public bool LoadActionPaneControls()
        {
            // Each call creates fresh pane instances and replaces any that the main control
            // already held.
            ReportController.MainCtrl.ActionPaneControl = new ActionsPane();
            ReportController.MainCtrl.StartPaneControl = new StartPane();

            // The limit is read only when a server session exists; without one,
            // RepeatingSheetLimit keeps its current value. The cast to int drops any fractional
            // part of the numeric parameter.
            if (ServerAccessor.Instance.SessionContext != null)
            {
                this.ReportBook.RepeatingSheetLimit = (int)ReportController.SystemParameterControllerObject.GetSystemParameterValueNumber(SystemParameterNames.REPEATING_SHEETS_MAX_LIMIT);
            }

            return true;
        }

        /// <summary>
        /// Update the ActionPaneControl
        /// </summary>
        /// <returns> Returns whether it is successful or not </returns>
        public bool ActionsPaneUpdateUI()
        {
            // The PDF check and the design GUI are set up before the mode switch, so UpdateGui
            // below acts on panes that already exist.
            ReportController.MainCtrl.CheckPdfConversionIsPossible();
            ReportController.MainCtrl.AddDesignGui();

            // Any mode other than these three skips UpdateGui and leaves the pane as it stands;
            // workbook events are subscribed in every mode.
            switch (BrSystemTemplate.Instance.Mode)
            {
                case ReportMode.Validate:
                    ReportController.MainCtrl.ActionPaneControl.UpdateGui(
                                                             true,  // Execute/Import Data
                                                             false,  // PDF Conversion not allowed
                                                             false,  // Drill Through not allowed
                                                             false,  // Generate not allowed
                                                             false); // Refresh Dropdown not allowed

                    break;
                // ValidateOnDefine and ValidateOnRun use the same flags: only the dropdown refresh
                // is enabled.
                case ReportMode.ValidateOnDefine:
                    ReportController.MainCtrl.ActionPaneControl.UpdateGui(
                                                             false,  // Execute/Import Data not allowed
                                                             false,  // PDF Conversion not allowed
                                                             false,  // Drill Through not allowed
                                                             false,  // Generate not allowed
                                                             true);  // Refresh Dropdown allowed

                    break;
                case ReportMode.ValidateOnRun:
                    ReportController.MainCtrl.ActionPaneControl.UpdateGui(
                                                             false,  // Execute/Import Data not allowed
                                                             false,  // PDF Conversion not allowed
                                                             false,  // Drill Through not allowed
                                                             false,  // Generate not allowed
                                                             true);  // Refresh Dropdown allowed

                    break;
            }

            // Subscribing to Workbook Events
            ReportController.MainCtrl.SubscribeToWorkbookEvents();

            return true;
        }

        /// <summary>
        /// Construct Dsrd
        /// </summary>
        /// <returns>Whether Dsrd is constructed successfuly or nots</returns>
        public bool ConstructDsrd()
        {
            ExecutionLogger.LogDebugMessage("Constructing the DSRD - Started");
            ReportTimer.Instance.Start("Building DSRD from Serialized Data ", "LogRender");

            // The sheet limits follow the file format: 65536 x 256 for the 2003 format and 1048576
            // x 16384 for xlsx/xlsm. Any other version leaves MaxRows and MaxColumns unchanged.
            // MaxRows later sets how many rows are read from each column except the last.
            if (ReportController.GetExcelFileVersion(Convert.ToInt32(this.workbook.FileFormat)) == ExcelFileVersion.XLS2003)
            {
                this.ReportBook.MaxRows = 65536;
                this.ReportBook.MaxColumns = 256;
            }
            else if (ReportController.GetExcelFileVersion(Convert.ToInt32(this.workbook.FileFormat)) == ExcelFileVersion.XLSX2007 || ReportController.GetExcelFileVersion(Convert.ToInt32(this.workbook.FileFormat)) == ExcelFileVersion.XLSM2007)
            {
                this.ReportBook.MaxRows = 1048576;
                this.ReportBook.MaxColumns = 16384;
            }

            StringBuilder dsrdContent = new StringBuilder();

            // Sheets are scanned in order and the loop breaks after the first sheet named exactly
            // "_DSRD__". If there is no such sheet, no state changes and the method returns true.
            int sheetsCount = this.workbook.Worksheets.Count;
            for (int noOfSheets = 1; noOfSheets <= sheetsCount; noOfSheets++)
            {
                // Get the [_DSRD__] Sheet
                ExcelInterop.Worksheet sheet = (ExcelInterop.Worksheet)this.workbook.Worksheets[noOfSheets];
                if (sheet.Name == "_DSRD__")
                {
                    int lastRow = -1;

                    // Hiding the [_DSRD__] Sheet
                    BrSystemTemplate.Instance.ExcelApplication.SetSheetVisibility(new ExcelWorksheet(sheet), EnumUtil.ToInterfaceXlSheetVisibility(ExcelInterop.XlSheetVisibility.xlSheetVeryHidden), this.Workbook);

                    // The size of the used range decides the path: a single cell means no
                    // serialized data on the sheet, and anything larger is read cell by cell.
                    ExcelInterop.Range dsrdRange = sheet.UsedRange;
                    int noOfRows = dsrdRange.Rows.Count;
                    int noOfColumns = dsrdRange.Columns.Count;

                    // DSRD Data is Not present in the sheet
                    if (noOfRows == 1 && noOfColumns == 1)
                    {
                        // With no data on the sheet, the DSRD is looked for beside the workbook.
                        // For example, workbook "Sales.xlsm" in folder F gives F\Sales.dsrd,
                        // F\Sales.dsrd.gz and F\Sales.dsrd.gz.gz.
                        string tempFileName = this.workbook.Name;
                        string filePath = this.workbook.Path;
                        tempFileName = Path.GetFileNameWithoutExtension(tempFileName);
                        string tempPath = Path.Combine(filePath, tempFileName + ".dsrd");

                        // Copy dsrd.gz.gz file to dsrd.gz
                        string zippedFile = tempPath + ".gz";
                        string encryptedFile = tempPath + ".gz.gz";
                        if (File.Exists(encryptedFile))
                        {
                            // ManualRenderingWithDsrd is set whenever the .gz.gz file exists. The
                            // copy to .gz happens only when no .gz file is present, so an existing
                            // .gz is never replaced.
                            BrStateUtil.ManualRenderingWithDsrd = true;
                            if (!File.Exists(zippedFile))
                            {
                                File.Copy(encryptedFile, zippedFile);
                            }
                        }

                        // The file branch is taken when either the plain .dsrd or the .gz file
                        // exists. A plain .dsrd without a .gz ends in NotSupportedException, so
                        // only the compressed form is loaded.
                        if (File.Exists(tempPath) || File.Exists(zippedFile))
                        {
                            // Create DSRD file
                            if (File.Exists(zippedFile))
                            {
                                // The .gz content is decompressed onto the .dsrd path, and the
                                // DSRD cache is then built from that file through the registered
                                // IDsrdUtil.
                                FileProcessor.ReadDecompressAndWrite(zippedFile, tempPath);
                                BrExecutionTemplate.Instance.DsrdCache = (BrExecutionContext.GetContextObject(typeof(IDsrdUtil)) as IDsrdUtil).CreateDsrd(tempPath);
                            }
                            else
                            {
                                throw new NotSupportedException();
                            }

                            BrStateUtil.DsrdCached = true;
                            BrStateUtil.RenderedThroughBars = true;
                            BrDesignTemplate.Instance.ReportId = tempFileName;
                            // ResultKey becomes the name of the folder holding the files; for
                            // C:\Results\R42\Sales.dsrd it is "R42".
                            BrDesignTemplate.Instance.ResultKey = System.IO.Directory.GetParent(tempPath).Name;
                            ((ExcelInterop.Range)sheet.Cells[1, 1]).Value2 = "ReportRenderd";
                            // Cell A1 has just been stamped with "ReportRenderd". The method
                            // returns false here, while the sheet-data path returns true, but
                            // LoadReport continues either way and relies on the flags.
                            return false;
                        }
                        else if (((ExcelInterop.Range)sheet.Cells[1, 1]).Value2 == null)
                        {
                            // An empty A1 means there is no DSRD at all: nothing is cached and
                            // result-set compression is switched on for the report book.
                            BrStateUtil.DsrdCached = false;
                            BrDesignTemplate.Instance.ReportBook.UseResultSetCompression = true;
                            return false;
                        }
                        else if (((ExcelInterop.Range)sheet.Cells[1, 1]).Value2.ToString() == "ReportRenderd")
                        {
                            // A1 holding the marker means the report was loaded from files on an
                            // earlier open that are no longer there, so it is treated as already
                            // rendered, with no cached DSRD.
                            BrStateUtil.ReportRendered = true;
                            BrStateUtil.DsrdCached = false;
                            BrDesignTemplate.Instance.ReportBook.UseResultSetCompression = true;
                            return false;
                        }
                        else
                        {
                            // A1 holds something else, so it is itself the whole serialized
                            // content and only row 1 of column 1 is read below.
                            lastRow = 1;
                        }
                    }
                    else
                    {
                        // The last row comes from the last column of the used range, found by
                        // moving down from its top; with content in rows 1 to 40 of that column
                        // this gives 40.
                        lastRow = ((ExcelInterop.Range)dsrdRange.Columns[noOfColumns, Type.Missing]).get_End(ExcelInterop.XlDirection.xlDown).Row;
                    }

                    noOfRows = 0;
                    // Cells are read column by column and concatenated in that order. For example,
                    // with three used columns in an xlsx book and lastRow 500, columns 1 and 2
                    // contribute 1048576 cells each and column 3 contributes 500.
                    for (int columnIndex = 1; columnIndex <= noOfColumns; columnIndex++)
                    {
                        if (columnIndex == noOfColumns)
                        {
                            noOfRows = lastRow;
                        }
                        else
                        {
                            noOfRows = this.ReportBook.MaxRows;
                        }

                        for (int rowIndex = 1; rowIndex <= noOfRows; rowIndex++)
                        {
                            object savedValue = null;

                            try
                            {
                                savedValue = ((ExcelInterop.Range)sheet.Cells[rowIndex, columnIndex]).Value2;
                            }
                            catch (Exception ex)
                            {
                                // A failed cell read is reported through ErrorManager and
                                // savedValue stays null for that cell.
                                ErrorManager.Report(ex);
                            }

                            // Append Data into DsrdContent
                            dsrdContent.Append(savedValue.ToString());
                        }
                    }

                    // The concatenated text is Base64 and must decode to gzip data. It is
                    // decompressed into a new temporary file from which the DSRD cache is built;
                    // anything that is not gzip raises NotSupportedException.
                    byte[] dataBytes = Convert.FromBase64String(dsrdContent.ToString());
                    if (FileProcessor.IsGZip(dataBytes))
                    {
                        string tempPath = System.IO.Path.GetTempFileName();
                        FileProcessor.DecompressAndWrite(dataBytes, tempPath);
                        BrExecutionTemplate.Instance.DsrdCache = (BrExecutionContext.GetContextObject(typeof(IDsrdUtil)) as IDsrdUtil).CreateDsrd(tempPath);
                        BrStateUtil.DsrdCached = true;
                    }
                    else
                    {
                        throw new NotSupportedException();
                    }

                    break;
                }
            }

            // This closes the timing started at the top under "LogRender"; it is skipped when one
            // of the early returns above is taken.
            ReportTimer.Instance.ReportTime();

            return true;
        }

        /// <summary>
        /// Delegating DsrdUtilCreateDsrd
        /// </summary>
        /// <param name="fileName">FileName</param>
        /// <returns>Dsrd</returns>
        public Dsrd DsrdUtilCreateDsrd(string fileName)
        {
            // This is the same IDsrdUtil lookup that ConstructDsrd uses, exposed for callers that
            // already have a DSRD file name.
            return (BrExecutionContext.GetContextObject(typeof(IDsrdUtil)) as IDsrdUtil).CreateDsrd(fileName);
        }

        /// <summary>
        /// Get New Sessionkey
        /// </summary>
        /// <returns>Whether logon is successful or not</returns>
        public bool Logon()
        {
            return ReportController.Logon();
        }

        /// <summary>
        /// Detecting UserAccess
        /// </summary>
        public void DetectUserAccess()
        {
            ServerAccessor.Instance.DetectUserAccess();
        }

        /// <summary>
        /// Loading the Report
        /// </summary>
        /// <param name="uiCallback">UiCallback</param>
        /// <returns>True or False for whether load is completed or not</returns>
        public bool LoadReport(IUiCallback uiCallback)
        {
            ExecutionLogger.LogDebugMessage("Load Report method initiated");

            // Validation failure returns before protection, DSRD or logon are touched, so the
            // workbook is left as opened.
            if (!this.PerformBasicValidationOnLoad())
            {
                return false;
            }

            /// Migrate Workbook Protection settings protection to new Framework
            ProtectionUtil.MigrateToNewProtectionFramework(this.Workbook);

            // Unprotect worksheet and workbook
            ProtectionUtil.WorkbookUnprotect(this.Workbook);

            // ConstructDsrd's return value is not used; its outcome reaches the steps below only
            // through BrStateUtil.DsrdCached, ReportRendered and RenderedThroughBars.
            this.ConstructDsrd();

            ExecutionLogger.LogDebugMessage("Constructing the DSRD - Finished");

            /// If To GetNewSessionKey
            if (!this.Logon() && !BrStateUtil.DsrdCached && !BrStateUtil.ReportRendered)
            {
                // A failed or cancelled logon aborts only when there is no cached DSRD and the
                // report is not marked rendered. A workbook that carries its DSRD continues
                // without a session. On abort, the COM reference is released, ExecWb is cleared
                // and LoginCancelled is raised.
                this.Application.ReleaseComObject();
                BrDesignTemplate.Instance.ReportBook.ExecWb = null;
                BrStateUtil.LoginCancelled = true;
                return false;
            }

            // The design template is initialised only after the logon outcome is known, so it is
            // never reached on the abort path.
            BrDesignTemplate.Instance.Initialize(this.Application, this.Workbook);

            /// Detect UserAccess
            if (!BrStateUtil.DsrdCached && !BrStateUtil.ReportRendered)
            {
                // User access is detected only for a live report; a cached or already rendered one
                // skips the server call.
                this.DetectUserAccess();
            }

            ExecutionLogger.LogDebugMessage("DetectUserAccess - Finished");

            /// Load Action Pane Controls
            this.LoadActionPaneControls();

            ExecutionLogger.LogDebugMessage("LoadActionPaneControls - Finished");

            /// Set the visibility of the design sheet
            BrDesignTemplate.Instance.DesignSerializedSheet.Visible = Br.ExcelInterface.Enumerations.XlSheetVisibility.xlSheetVeryHidden;

            // ValidateOnLoad here is the value read in PerformBasicValidationOnLoad, so the design
            // load follows the same validate mode as the checks.
            BrDesignTemplate.Instance.LoadReport(uiCallback, ReportController.ValidateOnLoad);

            BrDesignTemplate.Instance.UpdateSheets();

            ExecutionLogger.LogDebugMessage("UpdateSheets - Finished");

            /// ActionsPaneUpdateUI
            this.ActionsPaneUpdateUI();

            /// Protect the Worksheet & Workbook
            ProtectionUtil.WorkbookProtect(this.Workbook);

            ExecutionLogger.LogDebugMessage("WorkbookProtect - Finished");

            /// Execute ReportOnLoad
            BrExecutionTemplate.Instance.ExecuteReportOnLoad(uiCallback, this);

            ExecutionLogger.LogDebugMessage("Execution of Report with Cached DSRD - finished");

            // RenderedThroughBars is set only when ConstructDsrd loaded the DSRD from files beside
            // the workbook, so only that case restores the dynamic structures from the backed-up
            // sheets.
            if (BrStateUtil.RenderedThroughBars)
            {
                BrExecutionTemplate.Instance.RestoreFromBackedUpSheetForDynamicStructures();
            }

            ExecutionLogger.LogDebugMessage("Load Report method Finished");

            /// Successful Return
            return true;
        }
        #endregion

        #region Private Helpers

        /// <summary>
        /// Check if Report Book has former formulas modified.
        /// </summary>
        /// <returns>Returns true if the formulas were upgraded by user's request or no formula adjustments needed</returns>
        private bool IsBaFormulaUpgraded()
        {
            // The name is read from ExecWb, which InitContext took from the active workbook. A
            // missing workbook or a blank name skips the check and counts as upgraded.
            string hashedFullName = this.ReportBook.ExecWb?.FullName;
            if (!string.IsNullOrWhiteSpace(hashedFullName))
            {
                string actualFullPath = Br.Util.OneDrivePathResolver.GetUserFolderPath(hashedFullName);
                // Only a workbook that exists on disk at its resolved path is checked; an unsaved
                // new workbook passes.
                if (File.Exists(actualFullPath))
                {
                    if (!FileProcessor.IsBaFormulaUpgraded(this.ReportBook.ExecWb.ContextObject as ExcelInterop.Workbook))
                    {
                        // In validate mode the problem is only flagged through the ErrorsFound
                        // add-in property; otherwise the upgrade message is shown with the details
                        // wrapped in an exception.
                        if (ReportController.ValidateOnLoad)
                        {
                            AddInManager.SetConnectionAddInProperty("ErrorsFound", true);
                        }
                        else
                        {
                            Exception ex = new Exception(Resources.MSGFORMULAUPGRADEDETAILS);
                            ErrorManager.Report(Resources.MSGFORMULAUPGRADE, ex, true);
                        }

                        // The workbook's COM reference is released before returning false, so
                        // ExecWb should not be used after this path.
                        this.ReportBook.ExecWb.ReleaseComObject();
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Validate the Report for 2003
        /// </summary>
        /// <param name="fullName">Workbook Full Name</param>
        /// <returns>True for success, false for failure</returns>
        private bool Validate2003Report(string fullName)
        {
            FileInfo file = new FileInfo(fullName);

            // The extension is compared in lower case, so ".XLS" is rejected as well; ".xlsx" and
            // ".xlsm" pass because their extension is not exactly ".xls".
            if (file.Extension.ToLower() == ".xls")
            {
                // The resource string's placeholder receives a line break, so the message is split
                // across lines.
                string msg = string.Format(Resources.MSGDESUPPORT2003, Environment.NewLine);
                if (ReportController.ValidateOnLoad)
                {
                    AddInManager.SetConnectionAddInProperty("ErrorsFound", true);
                }
                else
                {
                    ErrorManager.Report(msg, null, true);
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Both fixed-sheet steps delegate directly to the static ReportController without touching
        /// this instance's state.
        /// </summary>
        public void PostProcessFixedSheets()
        {
            ReportController.PostProcessFixedSheets();
        }

        public void PreProcessFixedSheets()
        {
            ReportController.PreProcessFixedSheets();
        }

        #endregion

    }
}
