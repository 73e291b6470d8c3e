/*
 * Handles the add-in's sign-in and report execution for ReportController. Logon signs in through
 * the plugin, checks user access, sets the UI culture, loads system and global parameters and
 * offers an upgrade when the server reports a newer version; LoginStatus runs Logon and a full
 * data load only when no session exists. ExecuteReportFromClient collects parameters, builds a
 * DSOD template from the design, asks about missing criteria, gets a DSRD from the slicer cache or
 * from the server's result file, and renders it with the datasets that AddManualWritebackRows
 * gathers. PreProcessFixedSheets backs up formulas, pivot sources and chart series of fixed sheets
 * into mFixedSheetFormulas, and the slicer helpers reset book and sheet selection state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.DataStructures;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.Util;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.ExcelReporter.ServerAccess;
using Weltador.Application.ExcelReporter.EndUserPane;
using Weltador.Application.ExcelReporter.CommonControls;
using Weltador.Application.ExcelReporter.StructureRepeaters;

using Excel = Microsoft.Office.Interop.Excel;
using Weltador.Application.Br.ExcelInterface.Vsto;
using Microsoft.Office.Tools.Excel;
using Weltador.Application.Br.Server.BrClientReportExecutionHandler;
using System.Text.RegularExpressions;
using System.Security.Cryptography.X509Certificates;

using System.Linq;
using Weltador.Application.ExcelReporter.Writeback;
using System.Diagnostics;
using System.Globalization;
using System.Configuration;
using Weltador.Application.Br.Server.Impl;
using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.Br.Authenticator.Interactive;
using Weltador.Application.Br.Connectioninfo;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using Weltador.Application.Br.ExcelInterface;
using System.Web;

using Weltador.Application.Br.Authenticator;
using Weltador.Application.Br.Server;
using Weltador.Application.Br.Core.DesignModel.Dsod;
using Enumerations = Weltador.Application.Br.Core.Enumerations;

namespace Weltador.Application.ExcelReporter.ReportDesigner
{
    public partial class ReportController
    {
        #region Function members

        /// <summary>
        /// Returns true when a usable session exists or was just set up, and false when the plugin
        /// login is cancelled, a failed automatic login meets cached or rendered state, or the user
        /// lacks access rights. When a session already exists and the login button was not clicked,
        /// everything after the token refresh is skipped and true is returned.
        /// </summary>
        public static bool Logon()
        {
            ExecutionLogger.LogDebugMessage("Start Logon");
            // Refreshes the tokens only when a session, its tokens and its web view all exist, so
            // an interactive session keeps its tokens current even on the early-return path below.
            if (ServerAccessor.Instance.SessionContext != null && ServerAccessor.Instance.SessionContext.GetSessionTokens() != null && ServerAccessor.Instance.SessionContext.AuthenticationWebViewUi != null)
            {
                UpdateSessionTokens();
            }

            // The full sign-in sequence runs when there is no session yet or when the user
            // explicitly clicked login.
            if (ServerAccessor.Instance.SessionContext == null || LoginClicked)
            {
                // Publishes the current cache and render flags to the connection add-in before
                // calling LoginViaPlugin.
                AddInManager.SetConnectionAddInProperty("IsDSRDCached", BrStateUtil.DsrdCached);
                AddInManager.SetConnectionAddInProperty("IsReportRendered", BrStateUtil.ReportRendered);
                AddInManager.SetConnectionAddInProperty("RenderedThroughBars", BrStateUtil.RenderedThroughBars);
                // Scenario 242800: Implement  ClientBrIntegration API feature request
                var addInLoginStatus = LoginViaPlugin();
                // Cancel stops the sign-in with no reset, while Fail only stops here under the
                // conditions checked below.
                if (addInLoginStatus == Enumerations.AddinLoginStatus.Cancel)
                {
                    return false;
                }
                else if (addInLoginStatus == Enumerations.AddinLoginStatus.Fail)
                {
                    // A failed login not started by the user, with a DSRD cached or a report
                    // already rendered, clears the access variables and returns false. A
                    // user-initiated failure, or one with no such state, carries on with the
                    // sequence below.
                    if (!LoginClicked)
                    {
                        if (BrStateUtil.DsrdCached || BrStateUtil.ReportRendered)
                        {
                            ServerAccessor.Instance.ResetUserAccessVariables();
                            return false;
                        }
                    }
                    // Scenario 211342: When Login fails the WELTADOR Admin Console tab is displayed in BR addin
                    try
                    {
                        ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                    }
                    catch (System.Exception)
                    {

                    }
                }

                // Shows the user name and connect string right away; the same text is built again
                // further down, after the server calls.
                ConnectionDetails = string.Format(Resources.MSGRPTCNTRLLOGON, ServerAccessor.Instance.UserName, ServerAccessor.Instance.ConnectString);
                Globals.Ribbons.IFSBARibbon.SetUserDetails();

                // Access is detected once here to decide AccessStartupSupport, and again after the
                // language is settled.
                ServerAccessor.Instance.DetectUserAccess();

                if (ServerAccessor.Instance.AccessStartupSupport)
                {
                    // Maps the session's client language to a code in use; when that code is empty
                    // the thread culture is left unchanged.
                    ServerAccessor.Instance.ClientLang = ServerAccessor.Instance.GetUsedLangCode(ServerAccessor.Instance.SessionContext.ClientLang);
                    if (!string.IsNullOrEmpty(ServerAccessor.Instance.ClientLang))
                    {
                        Configuration configOBJ = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                        // With the UseFictiveLanguage app setting equal to "true", the UI culture
                        // becomes en-NZ instead of the client language. The false argument stops
                        // user overrides of the culture's settings from being applied.
                        if (configOBJ.AppSettings.Settings["UseFictiveLanguage"].Value == "true")
                        {
                            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-NZ", false);
                        }
                        else
                        {
                            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(ServerAccessor.Instance.ClientLang, false);
                        }
                    }
                    ServerAccessor.Instance.LanguageInstalled = true;
                    ServerAccessor.Instance.DetectUserAccess();
                }
                else
                {
                    // Users without startup access have their access variables cleared, get an
                    // error naming their user id, and the sign-in returns false.
                    ServerAccessor.Instance.ResetUserAccessVariables();
                    // Scenario 243204: Unauthorized error message when login with wrong user
                    MessageBox.Show(string.Format(Resources.MSGACCESSNOTGRANTED, ServerAccessor.Instance.UserId), ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // System parameters are refreshed before the two reads below, which depend on
                // current values.
                SystemParameterControllerObject.Refresh();

                ServerAccessor.Instance.GetServerProperties();
                // Runs after GetServerProperties so the version comparison sees the values that
                // call loaded.
                ValidateBrVersion();

                // Repeats the earlier update so the ribbon shows UserName and ConnectString as
                // read after the server calls above.
                ConnectionDetails = string.Format(Resources.MSGRPTCNTRLLOGON, ServerAccessor.Instance.UserName, ServerAccessor.Instance.ConnectString);
                Globals.Ribbons.IFSBARibbon.SetUserDetails();

                allowNestedBaseRep = SystemParameterControllerObject.GetSystemParameterValue(SystemParameterNames.ALLOW_NESTED_BASIC_REPEATERS);
                // The numeric parameter is cast to int, which truncates any fractional part.
                ReportBook.RepeatingSheetLimit = (int)SystemParameterControllerObject.GetSystemParameterValueNumber(SystemParameterNames.REPEATING_SHEETS_MAX_LIMIT);

                ServerAccessor.Instance.LoadGlobalParameters();
                ServerAccessor.Instance.GetAllSimpleFunctions();

                // Structure requests collected in the template before sign-in are saved now that a
                // server connection exists.
                if (ReportBook.TemplateStructureRequests.Count > 0)
                {
                    StructureController.SaveStructureRequestsToDatabase(ReportBook.TemplateStructureRequests);
                }
                ExecutionLogger.LogDebugMessage("End Logon");
                return true;
            }

            return true;
        }

        /// <summary>
        /// Offers an upgrade only when the current version, download URL, major version and cloud
        /// version are all non-empty, the cloud version is newer, and the user answers Yes. The
        /// &amp;&amp; chain stops at the first false test, so the prompt appears only after the
        /// version check passes. Any exception is caught here, so Logon carries on.
        /// </summary>
        public static void ValidateBrVersion()
        {
            try
            {
                if (!String.IsNullOrEmpty(BaVersion) && !String.IsNullOrEmpty(WeltadorCloudDownloadUrl) && !String.IsNullOrEmpty(WeltadorCloudBrMajorVersion)
                        && !String.IsNullOrEmpty(WeltadorCloudBrVersion) && HasNewVersion(BaVersion, WeltadorCloudBrVersion, out bool isClickOnce)
                        && MessageBox.Show(string.Format(Resources.MSGNEWBRVERSIONEXISTPROMPT, WeltadorCloudBrVersion), ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.Yes)
                {
                    // The trailing slash is written back into the static field, so later calls see
                    // the normalised URL.
                    if (!WeltadorCloudDownloadUrl.EndsWith("/"))
                    {
                        WeltadorCloudDownloadUrl = WeltadorCloudDownloadUrl + "/";
                    }

                    // The path is built from the base URL, a product folder, the major version and
                    // the full version. It ends in the ClickOnce manifest or the MSI setup,
                    // depending on how HasNewVersion classified the installed version.
                    string url = isClickOnce ? WeltadorCloudDownloadUrl + "addon/WELTADORBusinessReporter/" + WeltadorCloudBrMajorVersion + "/" + WeltadorCloudBrVersion + "/ClickOnce/Weltador.Application.PreClickOnceInstallation.application"
                                                : WeltadorCloudDownloadUrl + "addon/WELTADORBusinessReporter/" + WeltadorCloudBrMajorVersion + "/" + WeltadorCloudBrVersion + "/MSI/WeltadorBusinessReporterSetup.msi";

                    // Only an absolute URI is started; anything else produces an error message
                    // showing the URL.
                    if (Uri.TryCreate(url, UriKind.Absolute, out Uri result))
                    {
                        Process.Start(url);
                    }
                    else
                    {
                        MessageBox.Show(string.Format(Resources.MSGINVALIDADDONURL, url), ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        private static bool HasNewVersion(string oldProductVersionBr, string newProductVersion, out bool isClickOnce)
        {
            var regex = new System.Text.RegularExpressions.Regex("[\\d.]*");
            var currentBAVersion = String.Empty;
            var newVersion = String.Empty;

            foreach (Match match in regex.Matches(oldProductVersionBr))
            {
                currentBAVersion = currentBAVersion + match.Value;
            }

            foreach (Match match in regex.Matches(newProductVersion))
            {
                newVersion = newVersion + match.Value;
            }

            Version currentVersion;
            Version versionToUpgrade;

            currentVersion = Version.Parse(currentBAVersion);
            versionToUpgrade = Version.Parse(newVersion);
            isClickOnce = oldProductVersionBr.Count(c => c == '.') > 2;
            return currentVersion < versionToUpgrade;
        }

        /// <summary>
        /// With no session, runs Logon and then a full data load (RefreshType.All) and shows the
        /// used fact maps, returning the load result. An existing session returns true without
        /// reloading anything.
        /// </summary>
        public static bool LoginStatus()
        {
            if (ServerAccessor.Instance.SessionContext == null)
            {
                if (Weltador.Application.ExcelReporter.ReportDesigner.ReportController.Logon())
                {
                    bool ret = Weltador.Application.ExcelReporter.ReportDesigner.ReportController.LoadData(false, Enumerations.RefreshType.All);
                    ShowUsedFactMaps();
                    return ret;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Raises the static DataLoaded event with a null sender; nothing happens when there are no
        /// subscribers.
        /// </summary>
        private static void OnDataLoaded(EventArgs e)
        {
            if (DataLoaded != null)
                DataLoaded(null, e);
        }

        internal static void DeleteRanges()
        {
            // Delegates removal of the workbook's range names to the Excel application wrapper.
            BrSystemTemplate.Instance.ExcelApplication.DeleteWeltadorRangeRanges();
        }

        /// <summary>
        /// Empties the book-level selections, backup and values, clears the active slicer sheet and
        /// the auto-execution flag, then clears each report sheet's slicer selections, slicer
        /// values and default value rows.
        /// </summary>
        public static void ClearSlicerSelection()
        {
            BrExecutionTemplate.Instance.BookSlicerSelectedValues.Clear();
            BrExecutionTemplate.Instance.SlicerSelectionBackup.Clear();
            BrStateUtil.ActiveSlicerSheetName = null;
            BrStateUtil.AutoExcutionAfterSlicerSelection = false;
            BrExecutionTemplate.Instance.BookSlicerValues.Clear();
            foreach (IReportSheet sheet in ReportBook.ReportSheets)
            {
                sheet.SheetSlicerSelectedValues.Clear();
                sheet.SheetSlicerValues.Clear();
                sheet.DefaultValueRowsList.Clear();
            }
        }

        /// <summary>
        /// Returns false only when the user cancels the criteria dialog. The dialog appears only
        /// when at least one DSOD set exists, none of the sets has criteria, and either the
        /// ask-again flag is set or the call is for publishing. A template with no sets passes
        /// without a prompt.
        /// </summary>
        internal static bool CheckForCriteria(XlrTemplate template, bool publish)
        {
            bool found = false;
            bool anyDsodExists = false;
            foreach (Dsod dsod in template.Dsods)
            {
                foreach (DsodSet set in dsod.Sets)
                {
                    anyDsodExists = true;
                    if (set.Criterias.Count > 0)
                        found = true;
                }
            }
            // The dialog object is created even when it is not shown.
            CriteriaOptions criteriaOption = new CriteriaOptions(publish);
            if (anyDsodExists && !found && (BrExecutionTemplate.Instance.AskCriteriaMessage || publish))
            {
                if (criteriaOption.ShowDialog() == DialogResult.Cancel)
                {
                    // The user's show-again choice is stored whether the dialog is cancelled or
                    // accepted.
                    BrExecutionTemplate.Instance.AskCriteriaMessage = criteriaOption.ShowAgain;
                    return false;
                }
                else
                {
                    BrExecutionTemplate.Instance.AskCriteriaMessage = criteriaOption.ShowAgain;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true when any value of any criteria row is a MetaDataItem whose Id equals
        /// itemId, compared case-sensitively with string.Equals. An empty list gives false.
        /// </summary>
        private static bool CheckAttrToAttrCriteriaExist(List<ICriteriaRow> criterias, string itemId)
        {
            foreach (ICriteriaRow crit in criterias)
            {
                foreach (object value in crit.Values)
                {
                    if (value is MetaDataItem && ((MetaDataItem)value).Id.Equals(itemId))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Writes a fixed header to A1 and the message to A2 in red 12-point text on white, and
        /// unhides their rows and columns so the error stays visible. Hidden sheets are left
        /// untouched.
        /// </summary>
        internal static void PrintFixedSheetErrorMessage(Excel::Worksheet worksheet, string errorMessage)
        {
            if (worksheet.Visible == Excel.XlSheetVisibility.xlSheetVisible)
            {
                Excel.Range range = worksheet.Range["A1", "A2"];

                worksheet.Cells[1, 1] = Resources.MSGFIXEDSHEETERRORS;
                worksheet.Cells[2, 1] = errorMessage;
                range.Interior.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.White);
                range.Font.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Red);
                range.Font.Size = 12;
                range.EntireColumn.Hidden = false;
                range.EntireRow.Hidden = false;
                // Releases the COM reference to the range taken above.
                Marshal.ReleaseComObject(range);
            }
        }

        /// <summary>
        /// Rebuilds mFixedSheetFormulas for every enabled fixed sheet, keyed by sheet name. Each
        /// entry holds the used-range formulas under key 1, pivot source data under key 2 and, when
        /// OptimizeExpansion is off, chart series formulas under key 3. Callbacks and screen
        /// updating are restored in the finally block even if Excel throws.
        /// </summary>
        internal static void PreProcessFixedSheets()
        {
            bool callbacksAreDisabled = false;
            bool screenUpdating = Application.ScreenUpdating;
            try
            {
                DisableAllCallbacks(ref callbacksAreDisabled);
                Application.ScreenUpdating = false;
                // Cleared first because Hashtable.Add throws on a sheet name that is already
                // present.
                mFixedSheetFormulas.Clear();

                foreach (IReportSheet sheet in DesignTemplate.EnabledSheets)
                {
                    if (sheet.IsFixedSheet)
                    {
                        Excel.Worksheet excelSheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(sheet.SheetName).ContextObject as Excel.Worksheet;
                        // For a multi-cell used range this is a 2-D array of formulas; for a
                        // single cell it is one value.
                        object formulaBackup = excelSheet.UsedRange.Cells.Formula;
                        Hashtable storage = new Hashtable();
                        Hashtable pivRef = new Hashtable();
                        int chartHandle = 0;

                        // collection of chart driven by facts to backup to avoid slowness when switching fact
                        if (!ReportBook.OptimizeExpansion)
                        {
                            Excel.ChartObjects charts = (Excel.ChartObjects)excelSheet.ChartObjects(Type.Missing);
                            Hashtable chartMap = new Hashtable();
                            foreach (Excel.ChartObject chartObject in charts)
                            {
                                Excel.Chart chart = chartObject.Chart;
                                Excel.SeriesCollection series = (Excel.SeriesCollection)chart.SeriesCollection(Type.Missing);
                                Hashtable fm = new Hashtable();
                                try
                                {
                                    foreach (Excel.Series serie in series)
                                    {
                                        // Series keys use one running counter across all charts of
                                        // the sheet. With two charts of two series each, the
                                        // second chart holds indices 2 and 3, while chartMap keys
                                        // each inner table by the chart's Index.
                                        string key = StringUtil.AnyValue + chartHandle.ToString();
                                        fm.Add(key, serie.Formula);
                                        chartHandle++;
                                    }
                                }
                                catch (System.Runtime.InteropServices.COMException)//if the chart type does not support formula
                                { }
                                chartMap.Add(chartObject.Index, fm);
                            }
                            // Reset so the pivot keys below start at index 0 again.
                            chartHandle = 0;
                            storage.Add(3, chartMap);
                        }
                        // collection of pivots driven by facts to backup to avoid slowness when switching fact
                        if (excelSheet.PivotTables(Type.Missing) is Excel.PivotTables)
                        {
                            foreach (Excel.PivotTable pivot in ((Excel.PivotTables)excelSheet.PivotTables(Type.Missing)))
                            {
                                // A pivot whose SourceData throws adds no entry and leaves the
                                // counter unchanged, so the next pivot takes the same key.
                                string key = StringUtil.AnyValue + chartHandle.ToString();
                                try
                                {
                                    pivRef.Add(key, pivot.SourceData);
                                    chartHandle++;
                                }
                                catch (System.Runtime.InteropServices.COMException)
                                { }
                            }
                        }
                        storage.Add(1, formulaBackup);
                        storage.Add(2, pivRef);
                        mFixedSheetFormulas.Add(sheet.SheetName, storage);
                    }
                }
            }
            finally
            {
                ReenableCallbacks(callbacksAreDisabled);
                Application.ScreenUpdating = screenUpdating;
            }
        }

        /// <summary>
        /// Runs the steps in order: progress dialog, parameters, structure requests, source-type
        /// check, DSOD template build, criteria prompt, error list, DSRD retrieval and rendering.
        /// Each failure closes the dialog and returns false. Returns whether rendering succeeded
        /// and reports any exception captured during rendering.
        /// </summary>
        public static bool ExecuteReportFromClient(bool cacheEnabled)
        {
            //Scenario 1: Progress Dialog
            ProgressDialog = new ReportExecutionProgress();
            ProgressDialog.SetPrepareSetLabel("1. " + Resources.MSGPROGRESS1START + "...");
            // The dialog is not shown for automatic runs triggered by a slicer selection or a
            // writeback insert.
            if (ShowExecutionDialog)
            {
                if (!BrStateUtil.AutoExcutionAfterSlicerSelection && !BrStateUtil.AutoExecutionForInsertWb)
                    ProgressDialog.Show();
            }

            TemplateParamInput input;
            // Parameter input may also change cacheEnabled, which the template build below then
            // uses.
            if (!GetParameterValuesAndCache(ref cacheEnabled, out input))
            {
                ProgressDialog.Close();
                return false;
            }

            // Pending template structure requests are saved only when none are held in
            // StructureRequestSet yet.
            if (ReportBook.TemplateStructureRequests.Count > 0 && ReportBook.StructureRequestSet.Count == 0)
            {
                StructureController.SaveStructureRequestsToDatabase(ReportBook.TemplateStructureRequests);
            }

            var physicalDatasets = new List<IDataSetDefinitionGeneric>();
            // The source-type warning applies only in design mode and only when no DSRD is cached.
            if (!BrStateUtil.DsrdCached && BrSystemTemplate.Instance.Mode == Enumerations.ReportMode.Design && !WarnInvalidSourceTypes())
            {
                ProgressDialog.Close();
                BrStateUtil.ReportInProgress = false;
                return false;
            }
            DesignTemplate.SetStructureRequestIdForRepeater();
            int totalWidth = 0;
            // Besides returning the template, this fills physicalDatasets and totalWidth, which
            // the rendering call needs.
            DesignDsodTemplate template = DesignTemplate.BuildDsodTemplate(ref physicalDatasets, cacheEnabled, ref totalWidth, BrExecutionTemplate.Instance, MainCtrl.ValidateForms(), new UiCallback());
            BrExecutionTemplate.Instance.UseResultSetCompressionValueChanged = false;
            if (template == null)
            {
                ProgressDialog.Close();
                UpdateErrorListDelegate();
                return false;
            }

            if (!CheckForCriteria(template, false))
            {
                ProgressDialog.Close();
                BrStateUtil.ReportInProgress = false;
                return false;
            }
            // Messages alone do not stop execution; only ErrorCount above zero aborts after the
            // list is shown.
            if (ErrorManager.ErrorMessages.Count > 0 && ErrorListUpdate != null)
            {
                ErrorListUpdate(ErrorManager.ErrorMessages);
                if (ErrorManager.ErrorCount > 0)
                {
                    ProgressDialog.Close();
                    return false;
                }
            }

            Exception exception = null;
            bool success = false;
            Dsrd xlrDsod = new Dsrd();

            ReportTimer.Instance.Start("Executing Template", "LogData");
            ProgressDialog.SetServerStatusProgressLabel("2. " + Resources.MSGPROGRESS2START + "...");
            ProgressDialog.Refresh();
            if (ReportBook.UseResultSetCompression)
            {
                // An automatic run after a slicer selection reuses the cached DSRD and skips the
                // server call.
                if (BrStateUtil.DsrdCached && BrStateUtil.AutoExcutionAfterSlicerSelection)
                {
                    xlrDsod = BrExecutionTemplate.Instance.DsrdCache;
                }
                else
                {
                    // The template and parameters are handed over through the global fields that
                    // the asynchronous server call reads.
                    BrExecutionTemplate.Instance.GlobalTemplate = template;
                    BrExecutionTemplate.Instance.GlobalParam = input;
                    ((IServerAccessor)BrExecutionContext.GetContextObject(typeof(IServerAccessor))).ExecuteTemplateAsXmlAsyncNew();
                    // An empty result file path means the server produced no file, so execution
                    // stops before the DSRD is parsed.
                    if (string.IsNullOrEmpty(BrExecutionTemplate.Instance.GlobalFilePath))
                    {
                        ProgressDialog.Close();
                        return false;
                    }
                    xlrDsod = ReportLoaderOperationsObject.DsrdUtilCreateDsrd(BrExecutionTemplate.Instance.GlobalFilePath);
                }
                if (xlrDsod == null)
                {
                    ProgressDialog.Close();
                    return false;
                }
                ReportTimer.Instance.ReportTime();
                ReportGeneratorBase reportGeneratorBase = AddManualWritebackRows(physicalDatasets);
                // Scenario 1389: Progress Dialog
                ProgressDialog.SetRenderingStatusProgressLabel("3. " + Resources.MSGPROGRESS3START + "...");
                success = BrExecutionTemplate.Instance.ProcessDsrdAndPrintReport(ref exception, ReportLoaderOperationsObject, xlrDsod, template, physicalDatasets, totalWidth, reportGeneratorBase, ReportLoaderOperationsObject);
                ProgressDialog.SetRenderingStatusProgressLabel("3. " + Resources.MSGPROGRESS3DONE);
                ProgressDialog.DisplayRenderingProgressIcon(false);
            }
            else
            {
                // Without result-set compression, only the cached-slicer path is handled; any
                // other case throws NotSupportedException.
                BrExecutionTemplate.Instance.GlobalDsrd = null;
                if (BrStateUtil.DsrdCached && BrStateUtil.AutoExcutionAfterSlicerSelection)
                {
                    BrExecutionTemplate.Instance.GlobalDsrd = BrExecutionTemplate.Instance.DsrdCache;
                }
                else
                    throw new NotSupportedException();
                if (BrExecutionTemplate.Instance.GlobalDsrd == null)
                    return false;
                ReportTimer.Instance.ReportTime();
                ReportGeneratorBase reportGeneratorBase = AddManualWritebackRows(physicalDatasets);
                success = BrExecutionTemplate.Instance.ProcessDsrdAndPrintReport(ref exception, ReportLoaderOperationsObject, BrExecutionTemplate.Instance.GlobalDsrd, template, physicalDatasets, totalWidth, reportGeneratorBase, ReportLoaderOperationsObject);
            }
            // The executed-report GUI is shown only after a successful render, while
            // UpdateReportExecuted receives the result either way.
            if (success)
            {
                MainCtrl.ShowExecutedReportGui();
            }
            UpdateReportExecuted(success);
            if (exception != null)
            {
                ErrorManager.Report(exception);
            }

            ProgressDialog.Close();
            return success;
        }

        /// <summary>
        /// Collects the DataSet of every cached dataset except LOV datasets into a new
        /// ReportGeneratorBase. During an automatic writeback-insert run, it first adds manual
        /// writeback rows for both row and column designs. An empty list gives an empty generator.
        /// </summary>
        private static ReportGeneratorBase AddManualWritebackRows(List<IDataSetDefinitionGeneric> physicalDatasets)
        {
            ReportGeneratorBase reportGeneratorBase = new ReportGeneratorBase();
            foreach (IDataSetDefinitionGeneric dataset in physicalDatasets)
            {
                // Manually added writeback rows are removed once per dataset, before that
                // dataset's own rows are added.
                DesignTemplate.RemoveManuallyAddedWbRows();
                if (dataset.IsCached() && dataset.Type != Enumerations.DatasetType.LOV)
                {
                    if (BrStateUtil.AutoExecutionForInsertWb)
                    {
                        WritebackController.Instance.AddManualWbRows(((IDataSetDefinition)dataset).DataSet, Enumerations.DesignType.DesignRows);
                        WritebackController.Instance.AddManualWbRows(((IDataSetDefinition)dataset).DataSet, Enumerations.DesignType.DesignColumns);
                    }
                    reportGeneratorBase.Add(((IDataSetDefinition)dataset).DataSet);
                }
            }
            return reportGeneratorBase;
        }

        #endregion
    }
}
