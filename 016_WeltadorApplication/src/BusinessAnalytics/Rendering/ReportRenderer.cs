/*
 * Renders one report per instance on a dedicated thread. The thread downloads the template and the
 * compressed result data for a result key into a per-key working folder. It fills the template
 * either through Excel automation (VSTO mode) or directly inside the OOXML package, uploads the
 * finished workbook or PDF, and records the stored file ids through SaveRenderedReport.
 * StartReportRenderer blocks until the thread ends or the configured lifetime passes; on timeout
 * it aborts the thread, stores a failure with null ids and releases Excel. Instance fields carry
 * paths, timings, Excel COM objects and the success flag from RenderReport to LoadTemplateandDSRD
 * and then to MergeDsrdtoExcelFile, so these must run in that order. Subscribers learn the outcome
 * through ReportRendered and the Excel lifecycle through ExcelProcessOpened and
 * ExcelProcessClosed.
 */
using System;
using System.Linq;
using System.Threading;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;
using System.Diagnostics;
using System.ServiceProcess;
using Weltador.Application.Br.Server;
using Weltador.Application.Br.Rendering;
using System.IO;
using System.Collections.Generic;
using Weltador.Application.Br.Authenticator.Interfaces;
using Weltador.Application.Br.Server.Interfaces;
using Weltador.Application.Br.Bres.Ooxml.OoxmlAddin;
using DocumentFormat.OpenXml.Spreadsheet;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.ExcelInterface.Ooxml;
using System.IO.Packaging;
using DocumentFormat.OpenXml.Packaging;
using System.Threading.Tasks;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using BrClientBrExecutionServerHandler = Weltador.Application.Br.Server.BrClientBrExecutionServerHandler;
using BrClientFrameworkServicesHandler = Weltador.Application.Br.Server.BrClientFrameworkServicesHandler;

namespace Weltador.Application.BusinessAnalytics.Rendering
{
    partial class ReportRenderer
    {
        #region Constants
        
        /// <summary>
        /// Format strings for RenderingServer.WriteToBARSLog, filled with string.Format; many are
        /// also copied into lastSuccessfulExecutionLog so a later error entry can show the last
        /// step reached.
        /// </summary>
        public const string LOG_MESSAGE1 = "Template file {0} downloaded from server";
        public const string LOG_MESSAGE2 = "Template file saved as {0}";
        public const string LOG_MESSAGE3 = "DSRD for result key {0} downloaded from server";
        public const string LOG_MESSAGE4 = "DSRD saved as {0}";
        public const string LOG_MESSAGE5 = "Template & Dsrd loading Exception : ";
        public const string LOG_MESSAGE6 = "Start opening Template file {0}";
        /// <summary>
        /// Arguments are "template(resultKey)", start time, end time and elapsed seconds, e.g.
        /// "Sales(42)", 10:00:00, 10:00:30, "30".
        /// </summary>
        public const string LOG_MESSAGE7 = "Report {0} rendering completed, Started at - {1}, Finished at - {2}, Time taken (seconds) {3}";
        public const string LOG_MESSAGE8 = "Template file {0} saved";
        public const string LOG_MESSAGE9 = "Template file {0} closed";
        public const string LOG_MESSAGE10 = "Template file {0} uploaded to server";
        public const string LOG_MESSAGE11 = "Template rendering Exception: ";
        public const string LOG_MESSAGE12 = "Unable to remove temporary files and folders due to Exception {0}";
        public const string LOG_MESSAGE13 = "Excel Application version - {0} started";
        public const string LOG_MESSAGE14 = "Failed to start Excel Application , {0} , {1}";
        public const string LOG_MESSAGE15 = "Report {0} Processing info :  Started at - {1}, Finished at - {2}, Time taken (seconds) {3}";
        public const string LOG_MESSAGE16 = "Failed to close Excel Application , {0} , {1}";
        /// <summary>
        /// Used both for exceptions raised while loading an OOXML report and for entries copied
        /// from a per-report event log by TransferToBARSLog.
        /// </summary>
        public const string LOG_MESSAGE17 = "Template {0} has design errors.View the trace data for more details.\n\n{1}";
        public const string LOG_MESSAGE18 = "Erroneous Template and DSRD with result key {0} are copied into {1} location";
        public const string LOG_MESSAGE19 = "File {0} not found.";
        public const string LOG_MESSAGE20 = "Template file {0} and DSRD file {1} saved at {2}";
        public const string LOG_MESSAGE21 = "Excel Template  {0} is Converted into PDF Forrmat {1}";
        public const string LOG_MESSAGE22 = "BR customization added";
        public const string LOG_MESSAGE23 = "Error when processing formulas";
        public const string LOG_MESSAGE24 = "Executed Report file {0} saved at {1}";
        public const string LOG_MESSAGE25 = "Error while copying executed report to shared folder. Reported Error is \n \"{0}\" \n\n \"{1}\".";
        /// <summary>
        /// {0} receives the report id and {1} the result key, e.g. "Aborted process of the long
        /// waiting report 'R1-42'...".
        /// </summary>
        public const string LOG_MESSAGE26 = "Aborted process of the long waiting report '{0}-{1}' after reaching the MaxReportExecutionLifeTime";
        public const string LOG_MESSAGE27 = "Error occured when opening report - {0} - {1}";
        public const string LOG_MESSAGE28 = "Exception occured closing the thread running for long time - {0}. Please investigate this issue to avoid stability issues in BA Execution Server.{1}{2}";
        public const string LOG_MESSAGE29 = "Report {0} Cloud Log '{1}";
        public const string LOG_MESSAGE30 = "Cloud Settings are not set. PDF generation cannot complete.";
        public const string LOG_MESSAGE31 = "Report {0} Cloud Operations completed. Started at - {1}, Finished at - {2}, Time taken (seconds) {3}";
        public const string LOG_MESSAGE32 = "An exception occurred while updating the background job status: {0}";

        #endregion

        #region Declarations

        /// <summary>
        /// Runs RenderReport; it is created in the constructor and started once by
        /// StartReportRenderer, and a Thread cannot be started twice, so each instance renders a
        /// single report.
        /// </summary>
        Thread thread;
        string reportId;
        int resultKey;

        ISessionContext sessionContext;

        /// <summary>
        /// Set by LoadTemplateandDSRD to the working folder plus reportInfo.FileName; VSTO mode
        /// saves back over it, and the upload, copy and distribution steps read it.
        /// </summary>
        string filePath;
        /// <summary>
        /// The three data paths share the template id as base name; LoadTemplateandDSRD writes only
        /// the .gz file, and the plain .dsrd path is checked as an alternative when the .gz is
        /// absent.
        /// </summary>
        string dsrdFilePath;
        string dsrdTempFilePath;
        string dsrdGZipFilePath;
        /// <summary>
        /// WorkingFolder combined with the result key, e.g. key 42 gives
        /// "&lt;WorkingFolder&gt;\42"; RenderReport deletes it recursively once the report is
        /// finished.
        /// </summary>
        string reportFolderPath;

        /// <summary>
        /// startedTime and finishedTime bound the whole job for LOG_MESSAGE15; the Rendering times
        /// bound only the fill step for LOG_MESSAGE7; the CloudOperations times bound
        /// RunCloudActions for LOG_MESSAGE31.
        /// </summary>
        DateTime startedTime;
        DateTime finishedTime;
        DateTime RenderingStartedTime;
        DateTime RenderingCompletedTime;
        DateTime CloudOperationsStartedTime;
        DateTime CloudOperationsCompletedTime;

        /// <summary>
        /// Set to true only at the end of the successful path in MergeDsrdtoExcelFile and to false
        /// on its failure paths and on timeout; RenderReport reads it to decide whether
        /// SaveExecutedReports runs.
        /// </summary>
        private bool executedWithoutError;
        /// <summary>
        /// Holds the text of the most recent progress step so the catch in MergeDsrdtoExcelFile can
        /// append it to the error entry.
        /// </summary>
        private string lastSuccessfulExecutionLog;

        /// <summary>
        /// Accumulated by PrintCloudStatus while the cloud task runs, then written as one entry
        /// through LOG_MESSAGE29.
        /// </summary>
        private string cloudLog;

        /// <summary>
        /// Used only in VSTO mode; quitAndReleaseExcelApplication closes these objects, releases
        /// them and sets them to null.
        /// </summary>
        Excel.Application excelApplication;
        Excel.Workbook wb;
        Excel.Workbooks wbs;

        /// <summary>
        /// Stays -1 until assigned; quitAndReleaseExcelApplication passes it to ExcelProcessClosed.
        /// </summary>
        public int excelProcessId = -1;

        /// <summary>
        /// Win32 call that returns the id of the thread owning the window and writes the id of the
        /// owning process into the out parameter.
        /// </summary>
        [DllImport("user32.dll", SetLastError=true)]
        static extern int GetWindowThreadProcessId(int hWnd, out int lpdwProcessId);

        /// <summary>
        /// Maps the Excel main window handle (Hwnd) to the operating-system process hosting that
        /// Excel instance; the thread id return value is discarded.
        /// </summary>
        private static int GetExcelProcessId(Excel.Application excelApp)
        {
            int ProcessId ;
            GetWindowThreadProcessId(excelApp.Hwnd, out ProcessId);
            return ProcessId;
        }

        //Declaring delegates
        public delegate void ReportRenderedHandler(bool status, int resultKey, string reportId);

        /// <summary>
        /// Parameter order is process id, report id, result key; quitAndReleaseExcelApplication
        /// passes a template name in the report id position.
        /// </summary>
        public delegate void ExcelProcessHandler(int excelProcessId, string reportId, int resultKey);

        /// <summary>
        /// Callback type handed to the cloud executor so it can report progress; the constructor
        /// binds it to PrintCloudStatus.
        /// </summary>
        private delegate void PrintCloudStatusMessages(String message);

        //Declaring object to the delegate
        private PrintCloudStatusMessages messageOutputDelegateForReport;

        //Declaring event which calls when report rendering finished
        public event ReportRenderedHandler ReportRendered;

        //Declaring event which calls when excel proccess open
        public event ExcelProcessHandler ExcelProcessOpened;

        /// <summary>
        /// Raised from quitAndReleaseExcelApplication after the Excel COM objects are released, and
        /// only when an Excel application was held.
        /// </summary>
        public event ExcelProcessHandler ExcelProcessClosed;

        /// <summary>
        /// Third part of the per-report event log name built in IsEntrySourceExist,
        /// TransferToBARSLog and DeleteLog.
        /// </summary>
        private string baClientLogSuffix = "WELTADOR BA Client";
        /// <summary>
        /// Empty means no PDF was produced; the upload step uploads the PDF when this is set and
        /// the workbook otherwise.
        /// </summary>
        private string pdfFilePath = string.Empty;

        #endregion

        #region Enums

        /// <summary>
        /// Records the last stage reached in MergeDsrdtoExcelFile; members appear in processing
        /// order, and the catch there uses the stage to decide whether the files are copied to the
        /// error folder.
        /// </summary>
        private enum ReportRenderingdStatus
        {
            _NA,
            Started,
            ExcelStarted,
            ExcelNotStarted,
            BACustomizationAdded,
            FormulaRepaired,
            ReportRendered,
            ExcelSaved,
            PdfSaved,
            SavedToDb,
            ExcelClosed,
            Succeeded
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Only prepares the thread and state; nothing runs until StartReportRenderer is called.
        /// </summary>
        public ReportRenderer(string reportId, int ResultKey, ISessionContext sessionContext)
        {
            thread = new Thread(this.RenderReport);
            this.reportId = reportId;
            this.resultKey = ResultKey;
            this.sessionContext = sessionContext;
            // Stored once so the same delegate instance is passed to every cloud call made by this
            // renderer.
            this.messageOutputDelegateForReport = PrintCloudStatus;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Blocks the caller while RenderReport runs on the new thread, waiting at most
        /// MaxReportExecutionLifeTime seconds (e.g. 300 gives a five-minute TimeSpan). When Join
        /// returns true, the thread has already raised ReportRendered itself.
        /// </summary>
        public void StartReportRenderer()
        {
            thread.Start();

            // Max waiting time for single report has been achived, now abbort thread
            if (!thread.Join(new TimeSpan(0, 0, RenderingServer.MaxReportExecutionLifeTime)))
            {
                //Error when report running for more than the max time

                try
                {
                    // The flag is cleared before Abort so the failure state holds even if abort
                    // handling runs late. Abort raises ThreadAbortException in the rendering
                    // thread; the filter in RenderReport's catch skips it, so this method raises
                    // the failure event below.
                    executedWithoutError = false;
                    thread.Abort();
                    RenderingServer.WriteToBARSLog(string.Format(LOG_MESSAGE26, reportId, resultKey), EventLogEntryType.Error);

                    // RenderReport's finally also removes the entry; the Contains check makes the
                    // second removal a no-op.
                    if (RenderingServer.renderThreadsList.Contains(this)) RenderingServer.renderThreadsList.Remove(this);
                }
                catch (Exception exThreadAbort)
                {
                    // A failing abort is only logged, and the status update below still runs.
                    RenderingServer.WriteToBARSLog(string.Format(LOG_MESSAGE28, exThreadAbort.Message, Environment.NewLine, exThreadAbort.StackTrace), EventLogEntryType.FailureAudit);
                }

                //Update the status in data base
                try
                {
                    // The timeout is stored as a failed rendering with null file ids; reportInfo
                    // is read only to name the template in the Excel close event, falling back to
                    // reportId when no row is found.
                    var brClientBrExecutionServerService = sessionContext.GetService<IBrClientBrExecutionServerService>();
                    var crudContainerBrClientBrExecutionServerService = brClientBrExecutionServerService.StartCrudOperation();
                    var reportInfo = brClientBrExecutionServerService.QueryXlrBresReportInfo(crudContainerBrClientBrExecutionServerService, reportId, resultKey).FirstOrDefault();
                    brClientBrExecutionServerService.SaveRenderedReport(crudContainerBrClientBrExecutionServerService, reportId, resultKey, null, null);

                    if (RenderingServer.RenderingMode == RenderingMode.VSTO)
                    {
                        // isException true makes the release step close the open workbook and
                        // workbook collection without saving before quitting Excel.
                        quitAndReleaseExcelApplication(true, reportInfo?.TemplateId ?? reportId);
                    }

                    //Raise the eventReport finished raise with status & resultkey
                    OnReportRendered(false, resultKey, reportId);
                }
                catch (Exception ex)
                {
                    // If the status update throws, Excel is still released, but ReportRendered is
                    // not raised on this path.
                    if (RenderingServer.RenderingMode == RenderingMode.VSTO)
                    {
                        quitAndReleaseExcelApplication(true, reportId);
                    }
                    RenderingServer.WriteToBARSLog(string.Format(LOG_MESSAGE32, ex.Message), EventLogEntryType.Warning);
                }
            }
        }

        #endregion

        #region Trigger

        /// <summary>
        /// The null check skips the call when no handler is attached; handlers run on the calling
        /// thread, which is the rendering thread or the caller of StartReportRenderer.
        /// </summary>
        private void OnReportRendered(bool status, int resultKey, string reportId)
        {
            if (this.ReportRendered != null)
            {
                this.ReportRendered(status, resultKey, reportId);
            }
        }

        private void OnExcelOpened(int excelProcessId, string reportId, int resultKey)
        {
            if (this.ExcelProcessOpened != null)
            {
                this.ExcelProcessOpened(excelProcessId, reportId, resultKey);
            }
        }

        private void OnExcelClosed(int excelProcessId, string reportId, int resultKey)
        {
            if (this.ExcelProcessClosed != null)
            {
                this.ExcelProcessClosed(excelProcessId, reportId, resultKey);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Thread body: it registers the renderer, downloads the files, merges the data, raises
        /// ReportRendered exactly once through reportRenderedRaised, then removes the working
        /// folder. The success event fires before SaveExecutedReports, so subscribers are notified
        /// before files are copied to the executed folder.
        /// </summary>
        private void RenderReport()
        {
            bool reportRenderedRaised = false;
            try
            {
                // Registered for the lifetime of the run; every exit path removes it again,
                // through the explicit removal or the finally block.
                RenderingServer.renderThreadsList.Add(this);
                startedTime = DateTime.Now;
                
                var brClientBrExecutionServerService = sessionContext.GetService<IBrClientBrExecutionServerService>();
                var crudContainerBrClientBrExecutionServerService = brClientBrExecutionServerService.StartCrudOperation();
                // FirstOrDefault yields null when no row matches; LoadTemplateandDSRD then fails
                // inside its try and returns false, and the run is stored as a failure.
                BrClientBrExecutionServerHandler.XlrBresReportInfo reportInfo = brClientBrExecutionServerService.QueryXlrBresReportInfo(crudContainerBrClientBrExecutionServerService, reportId, resultKey).FirstOrDefault();
                
                if (LoadTemplateandDSRD(reportInfo, crudContainerBrClientBrExecutionServerService))
                {
                    // Returns executedWithoutError on its normal path and false when an exception
                    // reaches its catch.
                    if (MergeDsrdtoExcelFile(reportInfo, crudContainerBrClientBrExecutionServerService))
                    {
                        //Raise the eventReport finished raise with status & resultkey
                        reportRenderedRaised = true;
                        OnReportRendered(true, resultKey, reportId);

                        // An exception from SaveExecutedReports falls to the catch below, where
                        // reportRenderedRaised prevents a second event.
                        if (RenderingServer.SaveExecutedReports && executedWithoutError)
                        {
                            SaveExecutedReports(reportInfo);
                        }
                    }
                    else
                    {
                        //Raise the eventReport finished raise with status & resultkey
                        reportRenderedRaised = true;
                        OnReportRendered(false, resultKey, reportId);
                    }
                }
                else
                {
                    // A failed download is recorded with null file ids, as a failed rendering is.
                    brClientBrExecutionServerService.SaveRenderedReport(crudContainerBrClientBrExecutionServerService, reportId, resultKey, null, null);
                    //Raise the eventReport finished raise with status & resultkey
                    reportRenderedRaised = true;
                    OnReportRendered(false, resultKey, reportId);
                }


                //Remove the temp folder for the report
                try
                {
                    // Failures to delete are only logged; a null folder path (download failed
                    // early) makes Directory.Exists return false, so nothing is deleted.
                    if ((Directory.Exists(reportFolderPath)))
                        Directory.Delete(reportFolderPath, true);
                }
                catch (Exception ex)
                {
                    RenderingServer.WriteToBARSLog(string.Format(LOG_MESSAGE12, ex.Message), EventLogEntryType.Error);
                }
                // Removing the entry here and again in finally is harmless because of the Contains
                // check.
                if (RenderingServer.renderThreadsList.Contains(this)) RenderingServer.renderThreadsList.Remove(this);
            }
            catch (Exception ex) when (!(ex is ThreadAbortException))
            {
                // The filter leaves ThreadAbortException to StartReportRenderer, which reports the
                // timeout itself; other errors raise the failure event unless an event was already
                // raised.
                RenderingServer.WriteToBARSLog(LOG_MESSAGE11 + ex.Message, EventLogEntryType.Error);
                if (!reportRenderedRaised)
                    OnReportRendered(false, resultKey, reportId);
            }
            finally
            {
                if (RenderingServer.renderThreadsList.Contains(this)) RenderingServer.renderThreadsList.Remove(this);
            }
        }

        /// <summary>
        /// Copies the template stream to WorkingFolder\resultKey\FileName and the compressed result
        /// data to &lt;template&gt;.dsrd.gz in the same folder. Any exception is logged with its
        /// inner message and turned into false, including the one thrown for uncompressed results.
        /// </summary>
        private bool LoadTemplateandDSRD(BrClientBrExecutionServerHandler.XlrBresReportInfo reportInfo, ICrudContainer<IBrClientBrExecutionServerService> crudContainer)
        {
            try
            {
                var brClientBrExecutionServerService = sessionContext.GetService<IBrClientBrExecutionServerService>();
                reportInfo.ReportId.Substring(0, reportId.Length - 4);
                string templateid = reportInfo.TemplateId;

                // Reset so a failure before the path is assigned leaves no stale value from an
                // earlier step.
                filePath = String.Empty;

                //1. Fetch the template file
                //Notice use of  "using" which disposes the stream after block  
                using (Stream inComingTemplateStream = GetTemplateFileFromServer(reportInfo, crudContainer))
                {
                    RenderingServer.WriteToBARSLog(string.Format(LOG_MESSAGE1, templateid + "(" + resultKey + ")"), EventLogEntryType.Information);

                    // One folder per result key, so parallel renderers with different keys do not
                    // share files.
                    reportFolderPath = Path.Combine(RenderingServer.WorkingFolder, resultKey.ToString());

                    if (!Directory.Exists(reportFolderPath))
                        Directory.CreateDirectory(reportFolderPath);
                    // FileMode.Create overwrites a file of the same name left in the folder.
                    filePath = Path.Combine(reportFolderPath, reportInfo.FileName);

                    //Must use using statement bnecause file stream is not disposed in finally block. Is disposed only in using block  
                    using (Stream localUploadTemplateStream = new System.IO.FileStream(filePath,
                                FileMode.Create))
                    {
                        //Save the stream in local file system  
                        inComingTemplateStream.CopyTo(localUploadTemplateStream);
                    }
                    RenderingServer.WriteToBARSLog(string.Format(LOG_MESSAGE2, filePath), EventLogEntryType.Information);
                    //2.Fetch the Dsrd based on the resutlkey

                    dsrdFilePath = Path.Combine(reportFolderPath, templateid + ".dsrd");

                    dsrdTempFilePath = Path.Combine(reportFolderPath, templateid + ".dsrd.temp");
                    // With template id "Sales", the files are Sales.dsrd, Sales.dsrd.temp and
                    // Sales.dsrd.gz in the key folder.
                    dsrdGZipFilePath = Path.Combine(reportFolderPath, templateid + ".dsrd.gz");

                    // A null CompressResult counts as false, which leads to the throw below and a
                    // false return.
                    if (reportInfo.CompressResult ?? false)
                    {
                        using (Stream incomingDsrdStream = brClientBrExecutionServerService.GetCompressedReportData(reportInfo))
                        {
                            //Save the stream in local file system  
                            using (Stream localUploadTemplateStream = new System.IO.FileStream(dsrdGZipFilePath,
                                FileMode.Create))
                            {
                                //Save the stream in local file system  
                                incomingDsrdStream.CopyTo(localUploadTemplateStream);
                            }
                        }

                        RenderingServer.WriteToBARSLog(string.Format(LOG_MESSAGE4, dsrdGZipFilePath), EventLogEntryType.Information);

                    }
                    else
                    {
                        throw new Exception("WELTADOR BR Execution Server only support compressed result sets.");
                    }
                }

                // Reached only after both the template and the compressed data are written to
                // disk.
                return true;
            }
            catch (Exception ex)
            {
                String InnerMessage = String.Empty;
                if (ex.InnerException != null)
                    InnerMessage = ex.InnerException.Message;

                // Combines the fixed prefix, the exception message and any inner message into one
                // error entry.
                RenderingServer.WriteToBARSLog(String.Format("{0} {1}, {2}", LOG_MESSAGE5, ex.Message, InnerMessage), EventLogEntryType.Error);
                return false;
            }
        }

        /// <summary>
        /// Runs the fill step for the configured mode, saves the result, optionally exports a PDF,
        /// closes Excel's workbooks, uploads one file and records its id. On any failure it stores
        /// null ids and releases Excel. The stage variable tracks progress so that the catch can
        /// decide whether the files are kept for design analysis.
        /// </summary>
        private bool MergeDsrdtoExcelFile(BrClientBrExecutionServerHandler.XlrBresReportInfo reportInfo, ICrudContainer<IBrClientBrExecutionServerService> crudContainer)
        {
            var brClientBrExecutionServerService = sessionContext.GetService<IBrClientBrExecutionServerService>();
            var brClientFrameworkServices = sessionContext.GetService<IBrClientFrameworkServices>();
            // A separate crud container for the framework file service, typed to
            // FileContentsVirtual, is used for the uploads below.
            var crudContainerBrClientFrameworkServices = brClientFrameworkServices.StartCrudOperation(typeof(BrClientFrameworkServicesHandler.FileContentsVirtual));

            // Starts at _NA and advances after each step; the catch reads the last value reached.
            ReportRenderingdStatus eReportRenderingdStatus = ReportRenderingdStatus._NA;
 
            string templatename = null;
            object missingValue = System.Type.Missing;

            try
            {
                templatename = reportInfo.TemplateId;

                RenderingServer.WriteToBARSLog(String.Format(LOG_MESSAGE6, filePath), EventLogEntryType.Information);
                lastSuccessfulExecutionLog = String.Format(LOG_MESSAGE6, filePath);
                eReportRenderingdStatus = ReportRenderingdStatus.Started;

                lastSuccessfulExecutionLog = String.Format(LOG_MESSAGE22, filePath);
                eReportRenderingdStatus = ReportRenderingdStatus.BACustomizationAdded;

                // Throws LOG_MESSAGE19 when the template file is missing; a failed repair is only
                // logged and rendering continues.
                RepairFormula();
                eReportRenderingdStatus = ReportRenderingdStatus.FormulaRepaired;

                bool bRenderReport = false;

                // Rendering runs only when a data file exists; LoadTemplateandDSRD writes the .gz
                // file, and the else branch at the end stores a failure.
                if ((new FileInfo(dsrdFilePath)).Exists || (new FileInfo(dsrdGZipFilePath)).Exists)
                {
                    // There is no default case, so any other mode leaves bRenderReport false and
                    // takes the failure branch.
                    switch (RenderingServer.RenderingMode)
                    {

                        case RenderingMode.VSTO:
                            // The out argument replaces the tracked stage with the value
                            // RenderReportVsto assigns, so a later exception is classified by that
                            // value.
                            bRenderReport = RenderReportVsto(out eReportRenderingdStatus, templatename);
                            break;
                        case RenderingMode.OOXML:
                            bRenderReport = RenderReportOoxml(reportInfo);
                            break;
                    }


                    if (bRenderReport)
                    {
                        // RenderingStartedTime is assigned inside the rendering method;
                        // RenderReportOoxml sets it just before LoadReportOOXML.
                        RenderingCompletedTime = DateTime.Now;
                        TimeSpan ts = RenderingCompletedTime - RenderingStartedTime;
                        RenderingServer.WriteToBARSLog(String.Format(LOG_MESSAGE7, templatename + "(" + resultKey + ")", RenderingStartedTime.ToLongTimeString(), RenderingCompletedTime.ToLongTimeString(), ts.TotalSeconds.ToString()), EventLogEntryType.Information);
                        lastSuccessfulExecutionLog = String.Format(LOG_MESSAGE7, templatename + "(" + resultKey + ")", RenderingStartedTime.ToLongTimeString(), RenderingCompletedTime.ToLongTimeString(), ts.TotalSeconds.ToString());


                        eReportRenderingdStatus = ReportRenderingdStatus.ReportRendered;

                        switch (RenderingServer.RenderingMode)
                        {
                            case RenderingMode.VSTO:
                                // Saves over the downloaded template path without a backup copy,
                                // so the upload below reads the filled workbook.
                                wb.SaveAs(filePath, missingValue, missingValue, missingValue, missingValue, false, Excel.XlSaveAsAccessMode.xlNoChange, missingValue, missingValue, missingValue, missingValue, missingValue);
                                break;
                            case RenderingMode.OOXML:
                                //All updates are done directly , donot need save here
                                break;
                        }

                        RenderingServer.WriteToBARSLog(String.Format(LOG_MESSAGE8, templatename + "(" + resultKey + ")"), EventLogEntryType.Information);
                        lastSuccessfulExecutionLog = String.Format(LOG_MESSAGE8, templatename + "(" + resultKey + ")");
                        eReportRenderingdStatus = ReportRenderingdStatus.ExcelSaved;

                        // A PDF is exported here only in VSTO mode; in OOXML mode
                        // RenderReportOoxml sets pdfFilePath and the PDF comes from the cloud
                        // actions.
                        if ((reportInfo.ShowWithPdf ?? false) && RenderingServer.RenderingMode == RenderingMode.VSTO)
                        {
                            // Swaps the extension for ".pdf", e.g. "...\42\Sales.xlsx" becomes
                            // "...\42\Sales.pdf".
                            pdfFilePath = filePath.Replace(Path.GetExtension(filePath), ".pdf");
                            switch (RenderingServer.RenderingMode)
                            {
                                case RenderingMode.VSTO:
                                    wb.ExportAsFixedFormat(Excel.XlFixedFormatType.xlTypePDF, pdfFilePath, missingValue, missingValue, missingValue, missingValue, missingValue, false, missingValue);
                                    break;
                            }

                            RenderingServer.WriteToBARSLog(string.Format(LOG_MESSAGE21, templatename + "(" + resultKey + ")", Path.GetFileName(pdfFilePath)), EventLogEntryType.Information);
                            lastSuccessfulExecutionLog = string.Format(LOG_MESSAGE21, templatename + "(" + resultKey + ")", Path.GetFileName(pdfFilePath));

                            eReportRenderingdStatus = ReportRenderingdStatus.PdfSaved;
                        }

                        //Close the excel
                        switch (RenderingServer.RenderingMode)
                        {
                            case RenderingMode.VSTO:
                                // The workbook was saved just above, so it is closed with
                                // SaveChanges false.
                                wb.Close(false, false, missingValue);
                                wbs.Close();
                                break;
                            case RenderingMode.OOXML:
                                break;
                        }

                        RenderingServer.WriteToBARSLog(String.Format(LOG_MESSAGE9, templatename + "(" + resultKey + ")"), EventLogEntryType.Information);
                        lastSuccessfulExecutionLog = String.Format(LOG_MESSAGE9, templatename + "(" + resultKey + ")");

                        eReportRenderingdStatus = ReportRenderingdStatus.ExcelClosed;

                        string sFilePathInDbId = null;
                        string sPdfFilePathInDbId = null;
                        //Upload to database
                        try
                        {
                            // A new virtual file entry is requested for the upload; its Objkey
                            // becomes the stored file id after SaveStreamToServer.
                            BrClientFrameworkServicesHandler.FileContentsVirtual virtFileContent = brClientFrameworkServices.GetNewUploadFileContentsVirtualFromServer(crudContainerBrClientFrameworkServices);

                            // Only one file is uploaded: the PDF when a PDF path is set, otherwise
                            // the workbook; the id of the file not uploaded stays null.
                            if (!String.IsNullOrEmpty(pdfFilePath))
                            {
                                using (FileStream fsPdf = System.IO.File.OpenRead(pdfFilePath))
                                {
                                    brClientFrameworkServices.SaveStreamToServer(crudContainerBrClientFrameworkServices, virtFileContent, fsPdf, true, null);
                                }
                                sPdfFilePathInDbId = virtFileContent.Objkey;

                                // In the workbook branch, distribution is still controlled by this
                                // flag, because DistributeExecutedReports checks it itself.
                                if (RenderingServer.DistributeReports)
                                {
                                    DistributeExecutedReports(reportInfo, pdfFilePath);
                                }
                            }
                            else
                            {
                                using (FileStream fs = System.IO.File.OpenRead(filePath))
                                {
                                    brClientFrameworkServices.SaveStreamToServer(crudContainerBrClientFrameworkServices, virtFileContent, fs, true, null);
                                }
                                sFilePathInDbId = virtFileContent.Objkey;

                                DistributeExecutedReports(reportInfo, filePath);
                            }

                            // Records the stored ids through the crud container opened for the
                            // report query in RenderReport.
                            brClientBrExecutionServerService.SaveRenderedReport(crudContainer, reportId, resultKey, sFilePathInDbId, sPdfFilePathInDbId);

                            RenderingServer.WriteToBARSLog(String.Format(LOG_MESSAGE10, templatename + "(" + resultKey + ")"), EventLogEntryType.Information);
                            lastSuccessfulExecutionLog = String.Format(LOG_MESSAGE10, templatename + "(" + resultKey + ")");

                            eReportRenderingdStatus = ReportRenderingdStatus.SavedToDb;
                        }
                        catch (Exception)
                        {
                            // On an upload or status error, the renderer marks the run failed,
                            // releases Excel, keeps the files when enabled and stores null ids,
                            // then rethrows. The outer catch sees stage ExcelClosed, so it does
                            // not copy the files a second time.
                            executedWithoutError = false;
                            if (RenderingServer.RenderingMode == RenderingMode.VSTO)
                            {
                                quitAndReleaseExcelApplication(true, templatename);
                            }

                            if (RenderingServer.SaveErrorReports)
                            {
                                SaveErrorReports(reportInfo);
                            }


                            //Report upload to act server failed , update the status in bres report exc

                            brClientBrExecutionServerService.SaveRenderedReport(crudContainer, reportId, resultKey, null, null);


                            throw;
                        }

                        if (RenderingServer.RenderingMode == RenderingMode.VSTO)
                        {
                            // Normal shutdown: the workbooks were closed above, so isException
                            // false only quits and releases Excel.
                            quitAndReleaseExcelApplication(false, templatename);
                        }

                        // Total time runs from startedTime, set at the start of RenderReport, and
                        // so includes the download.
                        finishedTime = DateTime.Now;
                        ts = finishedTime - startedTime;
                        RenderingServer.WriteToBARSLog(String.Format(LOG_MESSAGE15, templatename + "(" + resultKey + ")", startedTime.ToLongTimeString()
                            , finishedTime.ToLongTimeString(), ts.TotalSeconds.ToString()), EventLogEntryType.Information);

                        //Run finial log write to update successfull report
                        lastSuccessfulExecutionLog = String.Format(LOG_MESSAGE15, templatename + "(" + resultKey + ")", startedTime.ToLongTimeString()
                            , finishedTime.ToLongTimeString(), ts.TotalSeconds.ToString());
                        eReportRenderingdStatus = ReportRenderingdStatus.Succeeded;



                        //Report sucessfully  
                        executedWithoutError = true;
                    }
                    else
                    {
                        // The fill step returned false: the Excel workbooks are closed unsaved, a
                        // failure with null ids is stored, Excel is released and the files are
                        // kept in the error folder when enabled.
                        switch (RenderingServer.RenderingMode)
                        {
                            case RenderingMode.VSTO:
                                wb.Close(false, false, missingValue);
                                wbs.Close();
                                break;
                            case RenderingMode.OOXML:
                                break;
                        }

                        brClientBrExecutionServerService.SaveRenderedReport(crudContainer, reportId, resultKey, null, null);



                        if (RenderingServer.RenderingMode == RenderingMode.VSTO)
                        {
                            quitAndReleaseExcelApplication(true, templatename);
                        }

                        if (RenderingServer.SaveErrorReports)
                        {
                            SaveErrorReports(reportInfo);
                        }
                        executedWithoutError = false;
                    }

                }
                else
                {
                    // No data file was found: the failure is stored with null ids and Excel is
                    // released with isException false.
                    brClientBrExecutionServerService.SaveRenderedReport(crudContainer, reportId, resultKey, null, null);
                    if (RenderingServer.RenderingMode == RenderingMode.VSTO)
                    {
                        quitAndReleaseExcelApplication(false, templatename);
                    }

                    if (RenderingServer.SaveErrorReports)
                    {
                        SaveErrorReports(reportInfo);
                    }
                }
                // false is returned when rendering failed inside this try; the failure is also
                // stored through SaveRenderedReport with null ids.
                return executedWithoutError;

            }
            catch (Exception ex)
            {
                String message = "";
                String lastLogPrefix = "Last successful execution log entry: ";

                String InnerMessage = string.Empty;
                if (ex.InnerException != null)
                    InnerMessage = ex.InnerException.Message;


                // Only failures with the template loaded or just rendered and saved (ExcelStarted,
                // ReportRendered, ExcelSaved) copy the files to the error folder; in those cases
                // the message stays empty when SaveErrorReports is off. ExcelStarted is reachable
                // only through the out value from RenderReportVsto.
                switch (eReportRenderingdStatus)
                {
                    case ReportRenderingdStatus._NA:
                    case ReportRenderingdStatus.Started:
                    case ReportRenderingdStatus.ExcelNotStarted:
                    case ReportRenderingdStatus.BACustomizationAdded:
                    case ReportRenderingdStatus.FormulaRepaired:
                    case ReportRenderingdStatus.PdfSaved:
                    case ReportRenderingdStatus.SavedToDb:
                    case ReportRenderingdStatus.ExcelClosed:
                    case ReportRenderingdStatus.Succeeded:
                        message = "Error not related to report design. Therefore report not saved to error folder.";
                        break;
                    case ReportRenderingdStatus.ExcelStarted:
                    case ReportRenderingdStatus.ReportRendered:
                    case ReportRenderingdStatus.ExcelSaved:
                        
                        if (RenderingServer.SaveErrorReports)
                        {
                            message = "Report saved to error folder.";
                            SaveErrorReports(reportInfo);
                        }
                        break;
                }

                // The entry carries the exception, its inner message, the error-folder note and
                // the last recorded progress text, e.g. "...Last successful execution log entry:
                // Template file Sales(42) saved".
                RenderingServer.WriteToBARSLog(String.Format("{0} {1}, {2}. \r\n{3} \r\n{4}{5}", LOG_MESSAGE11, ex.Message, InnerMessage, message, lastLogPrefix,
                    lastSuccessfulExecutionLog), EventLogEntryType.Error);
                if (RenderingServer.RenderingMode == RenderingMode.VSTO)
                {
                    // If Excel was already released on the upload failure path, the field is null,
                    // so only the garbage collection step runs again.
                    quitAndReleaseExcelApplication(true, templatename);
                }
                return false;
            }
        }

        /// <summary>
        /// Stores the file in the cloud and optionally downloads a PDF, blocking until the task
        /// finishes and returning its result. Without an executor or a cached token it returns
        /// true, so the cloud step is skipped; RenderReportOoxml throws earlier when a PDF is
        /// requested in that state.
        /// </summary>
        private bool RunCloudActions(
            string templateName,
            string resultKeyStr,
            string destFilePath,
            string fileName,
            string firstSheetName,
            bool downloadPdf,
            string destinationFilePath,
            string destinationFilePdfPath)
        {
            if (RenderingServer.CloudExecutor != null && RenderingServer.CloudExecutor.TokenExistsInCache())
            {
                this.CloudOperationsStartedTime = DateTime.Now;

                Task<bool> task = RenderingServer.CloudExecutor.StoreAndDownloadFiles(
                    resultKeyStr,
                    destFilePath,
                    fileName,
                    firstSheetName,
                    downloadPdf,
                    destinationFilePath,
                    destinationFilePdfPath,
                    RenderingServer.CloudAdditionalFolder,
                    this.messageOutputDelegateForReport);

                // Blocking wait on the rendering thread, so cloud time counts toward the lifetime
                // limit; a faulted task makes Wait throw an AggregateException, which
                // RenderReportOoxml's catch logs.
                task.Wait();

                // The entry level follows the task result: Information on true, Error on false.
                RenderingServer.WriteToBARSLog(string.Format(LOG_MESSAGE29, templateName + "(" + resultKey + ")", this.cloudLog), task.Result ? EventLogEntryType.Information : EventLogEntryType.Error);

                this.CloudOperationsCompletedTime = DateTime.Now;
                TimeSpan ts = this.CloudOperationsCompletedTime - this.CloudOperationsStartedTime;
                RenderingServer.WriteToBARSLog(
                    string.Format(
                        LOG_MESSAGE31,
                        templateName + "(" + resultKey + ")",
                        this.CloudOperationsStartedTime.ToLongTimeString(),
                        this.CloudOperationsCompletedTime.ToLongTimeString(),
                        ts.TotalSeconds.ToString()),
                    EventLogEntryType.Information);

                return task.Result;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Prepends each message with a timestamp, so the newest comes first: "A" then "B" gives
        /// "t2 : B", a new line, "t1 : A".
        /// </summary>
        private void PrintCloudStatus(string message)
        {
            this.cloudLog = DateTime.Now + " : " + message + Environment.NewLine + this.cloudLog;
        }

        /// <summary>
        /// Opens the template package read-write, fills it in place through ReportLoaderOperations
        /// and closes the package, which writes the changes to filePath. The cloud actions run
        /// after the using blocks, so they read the finished file. Any exception is logged as a
        /// template design error and turned into false, and op is released in every case.
        /// </summary>
        private bool RenderReportOoxml(BrClientBrExecutionServerHandler.XlrBresReportInfo reportInfo)
        {
            FileInfo fInfo = new FileInfo(filePath);

            string GetFirstSheetName = string.Empty;
            ReportLoaderOperations op = null;

            try
            {
                using (Package wbPackage = Package.Open(filePath, FileMode.Open, FileAccess.ReadWrite))
                {
                    using (var doc = SpreadsheetDocument.Open(wbPackage))
                    {
                        ExcelApplication excelApp = new ExcelApplication(doc, filePath);
                        RenderingDependencyLoader.Init();
                        // The loader is given the workbook part of the open document and the
                        // template's folder.
                        op = new ReportLoaderOperations(excelApp, excelApp.ExecWb.ContextObject as global::DocumentFormat.OpenXml.Spreadsheet.Workbook, fInfo.DirectoryName);

                        RenderingStartedTime = DateTime.Now;

                        op.LoadReportOOXML();

                        if (reportInfo.ShowWithPdf ?? false)
                        {
                            // A PDF request without a cloud executor and cached token throws
                            // LOG_MESSAGE30 and ends in a false return.
                            if (RenderingServer.CloudExecutor == null || !RenderingServer.CloudExecutor.TokenExistsInCache())
                            {
                                throw new Exception(LOG_MESSAGE30);
                            }

                            pdfFilePath = filePath.Replace(Path.GetExtension(filePath), ".pdf");
                        }

                        // Read while the document is still open; the name is passed to the cloud
                        // step.
                        GetFirstSheetName = excelApp.GetFirstVisibleSheetName();
                    }
                }

                // The source and destination workbook paths are both filePath; the PDF destination
                // is empty when no PDF was requested.
                return this.RunCloudActions(
                    reportInfo.TemplateId,
                    resultKey.ToString(),
                    filePath,
                    Path.GetFileName(filePath),
                    GetFirstSheetName,
                    reportInfo.ShowWithPdf ?? false,
                    filePath,
                    (reportInfo.ShowWithPdf ?? false) ? pdfFilePath : string.Empty);
            }
            catch (Exception ex)
            {
                RenderingServer.WriteToBARSLog(String.Format(LOG_MESSAGE17, reportInfo.TemplateId, ex.Message), EventLogEntryType.Error);
                RenderingServer.WriteToBARSLog(ex.StackTrace, EventLogEntryType.Error);
                return false;
            }
            finally
            {
                // op is null when the failure happens before it is created; the null-conditional
                // call avoids a second exception.
                op?.ReleaseMemory();
                op = null;
            }        
        }

        /// <summary>
        /// Starts a new Excel instance and logs its version; on failure it logs the error text and
        /// returns null. Reading Version makes a call into the started server, so a broken instance
        /// fails inside this try.
        /// </summary>
        private Excel.Application GetExcelApplication()
        {
            Excel.Application excelApp = null;
            try
            {
                // Excel's creatable class (CLSID 00024500-0000-0000-C000-000000000046), created
                // through its interop type, which also reaches Excel where no COM registry is.
                excelApp = new Excel.Application();
                string version = excelApp.Version;
                RenderingServer.WriteToBARSLog(String.Format(LOG_MESSAGE13, version), EventLogEntryType.Information);
                lastSuccessfulExecutionLog = String.Format(LOG_MESSAGE13, version);
            }
            catch (Exception ex)
            {
                String InnerMessage = string.Empty;
                if (ex.InnerException != null)
                    InnerMessage = ex.InnerException.Message;
                RenderingServer.WriteToBARSLog(String.Format(LOG_MESSAGE14, ex.Message, InnerMessage), EventLogEntryType.Error);
                lastSuccessfulExecutionLog = String.Format(LOG_MESSAGE14, ex.Message, InnerMessage);
                return null;
            }

            // Runs visible, interactive only in debug mode, without link-update prompts or alert
            // dialogs, so unattended automation is not blocked by a prompt.
            excelApp.Visible = true;
            excelApp.AskToUpdateLinks = false;
            excelApp.Interactive = RenderingServer.Debug;
            excelApp.DisplayAlerts = false;

            return excelApp;
        }

        private bool IsEntrySourceExist(string resultkey, string templatename)
        {
            // The log name is "<resultkey>^<templatename>^WELTADOR BA Client" and the source name
            // leaves out the suffix, e.g. "42^Sales^WELTADOR BA Client" and "42^Sales".
            string logname = resultkey + "^" + templatename + "^" + baClientLogSuffix;
            string eventsourcename = resultkey + "^" + templatename;

            // The source is checked only when the log exists; a missing log returns false without
            // checking the source.
            if (EventLog.Exists(logname))
            {
                if (EventLog.SourceExists(eventsourcename))
                    return true;
                else
                    return false;

            }

            return false;

        }

        /// <summary>
        /// Throws LOG_MESSAGE19 when the template file is missing instead of passing a missing path
        /// to FileProcessor.
        /// </summary>
        private void AddBaCustomization()
        {
            if ((new FileInfo(filePath)).Exists)
                FileProcessor.AddBACustomization(filePath, RenderingServer.BaClientVersion);
            else
                throw new Exception(string.Format(LOG_MESSAGE19, filePath));
        }

        private void RepairFormula()
        {
            if ((new FileInfo(filePath)).Exists)
            {
                if (!FileProcessor.RepairFormula(filePath))
                {
                    RenderingServer.WriteToBARSLog(LOG_MESSAGE23, EventLogEntryType.Error);
                }
            }
            else
                throw new Exception(string.Format(LOG_MESSAGE19, filePath));
        }

        private void RemoveBAESPropertiesAndUpgradeReport()
        {
            FileProcessor.UpgradeReport(filePath);
        }


        /// <summary>
        /// Copies every entry from the per-report event log into the BARS log as a template design
        /// error, using the same name scheme as IsEntrySourceExist.
        /// </summary>
        private void TransferToBARSLog(string resultkey, string templatename)
        {
            EventLog errlog = new EventLog(resultkey + "^" + templatename + "^" + baClientLogSuffix);
            foreach (EventLogEntry err in errlog.Entries)
            {
                RenderingServer.WriteToBARSLog(String.Format(LOG_MESSAGE17, templatename, err.Message), EventLogEntryType.Error);
            }

        }

        /// <summary>
        /// Deletes the event source before the log itself; both names are built as in
        /// IsEntrySourceExist, and nothing happens when the log does not exist.
        /// </summary>
        private void DeleteLog(string resultkey, string templatename)
        {
            string logname = resultkey + "^" + templatename + "^" + baClientLogSuffix;
            string eventsourcename = resultkey + "^" + templatename;

            if (EventLog.Exists(logname))
            {
                if (EventLog.SourceExists(eventsourcename))
                    EventLog.DeleteEventSource(eventsourcename);

                EventLog.Delete(logname);
            }
        }

        /// <summary>
        /// Copies the template and the data file into ErrorReportsFolder\resultKey, overwriting
        /// earlier copies; with key 42 and template "Sales" the folder receives FileName and
        /// Sales.dsrd.gz. Nothing is copied once the working folder has been removed.
        /// </summary>
        private void SaveErrorReports(BrClientBrExecutionServerHandler.XlrBresReportInfo reportInfo)
        {
            string templatename = reportInfo.TemplateId;

            string workingFolder = Path.Combine(RenderingServer.WorkingFolder, resultKey.ToString());
            string errorFolder = Path.Combine(RenderingServer.ErrorReportsFolder, resultKey.ToString());
            string fileName = reportInfo.FileName;
            string dsrdFileName = templatename + ".dsrd";
            string dsrdGZipFileName = templatename + ".dsrd.gz";


            

            if (Directory.Exists(workingFolder))
            {
                if (!Directory.Exists(errorFolder))
                    Directory.CreateDirectory(errorFolder);

                if (File.Exists(filePath))
                {
                    File.Copy(filePath, Path.Combine(errorFolder, fileName), true);
                }
                
                // The .gz file is preferred, and the plain .dsrd file is copied only when no .gz
                // exists.
                if (File.Exists(dsrdGZipFilePath))
                {
                    File.Copy(dsrdGZipFilePath, Path.Combine(errorFolder, dsrdGZipFileName), true);
                }
                else if (File.Exists(dsrdFilePath))
                {
                    File.Copy(dsrdFilePath, Path.Combine(errorFolder, dsrdFileName), true);
                }
                // Logs the result key taken from reportInfo, not the field, together with the
                // error folder.
                RenderingServer.WriteToBARSLog(String.Format(LOG_MESSAGE18, reportInfo.ResultKey, errorFolder), EventLogEntryType.Information);
            }

        }

        /// <summary>
        /// Returns the service stream directly; LoadTemplateandDSRD disposes it through its using
        /// block.
        /// </summary>
        private Stream GetTemplateFileFromServer(BrClientBrExecutionServerHandler.XlrBresReportInfo reportInfo, ICrudContainer<IBrClientBrExecutionServerService> crudContainer)
        {
            var brClientBrExecutionServerService = sessionContext.GetService<IBrClientBrExecutionServerService>();
            return brClientBrExecutionServerService.GetTemplateFile(reportInfo);
        }


        /// <summary>
        /// Closes the workbooks (only when isException is true), quits Excel, releases the COM
        /// references, nulls the fields and raises ExcelProcessClosed. Each step has its own try so
        /// that one failure does not stop the rest. A second call finds excelApplication null and
        /// raises no second close event.
        /// </summary>
        private void quitAndReleaseExcelApplication(bool isException, string templateName)
        {
            try
            {
                if (excelApplication != null)
                {
                    if (isException)
                    {
                        try
                        {
                            if (wb != null)
                            {
                                wb.Close(false, false, Type.Missing);
                            }
                        }
                        catch { }

                        try
                        {
                            if (wbs != null)
                            {
                                wbs.Close();
                            }
                        }
                        catch { }
                    }

                    try
                    {
                        // Quit runs before the references are released so Excel still answers the
                        // call.
                        excelApplication.Quit();
                    }
                    catch
                    {
                    }

                    if (wb != null)
                    {
                        try
                        {
                            // Each reference is nulled in finally even if the release throws, so a
                            // later call does not release it again.
                            Marshal.ReleaseComObject(wb);
                        }
                        catch
                        {
                        }
                        finally
                        {
                            wb = null;
                        }
                    }
                    if (wbs != null)
                    {
                        try
                        {
                            Marshal.ReleaseComObject(wbs);
                        }
                        catch { }
                        finally
                        {
                            wbs = null;
                        }
                    }
                    if (excelApplication != null)
                    {
                        try
                        {
                            Marshal.ReleaseComObject(excelApplication);
                        }
                        catch { }
                        finally
                        {
                            excelApplication = null;
                        }
                    }




                    // The template name is passed in the report id position of the handler.
                    OnExcelClosed(excelProcessId, templateName, resultKey);
                }
            }
            catch (Exception ex)
            {
                string ExceptionMessage = string.Empty;
                if (ex.InnerException != null)
                    ExceptionMessage = ex.InnerException.Message;
                RenderingServer.WriteToBARSLog(String.Format(LOG_MESSAGE16, ex.Message, ExceptionMessage), EventLogEntryType.Error);
            }
            finally
            {
                // The first collection finds unreachable runtime callable wrappers,
                // WaitForPendingFinalizers runs their finalizers and drops the COM references, and
                // the second collection reclaims what those finalizers freed.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }
        }

        /// <summary>
        /// Copies the template and the data file into
        /// ExecutedReportsFolder\&lt;template&gt;_&lt;resultKey&gt;, e.g. "Sales_42", overwriting
        /// existing copies. Exceptions are not caught here and reach the catch in RenderReport.
        /// </summary>
        private void SaveExecutedReports(BrClientBrExecutionServerHandler.XlrBresReportInfo reportInfo)
        {
            string templatename = reportInfo.TemplateId;
            string executedFolder = Path.Combine(RenderingServer.ExecutedReportsFolder, templatename + "_" + resultKey);
            string fileName = reportInfo.FileName;
            string dsrdFileName = templatename + ".dsrd";
            string dsrdGZipFileName = templatename + ".dsrd.gz";

            if (!Directory.Exists(executedFolder))
                Directory.CreateDirectory(executedFolder);

            if (File.Exists(filePath))
            {
                File.Copy(filePath, Path.Combine(executedFolder, fileName), true);
            }
            
            // As in SaveErrorReports, the .gz file wins and the plain .dsrd file is the
            // alternative.
            if (File.Exists(dsrdGZipFilePath))
            {
                File.Copy(dsrdGZipFilePath, Path.Combine(executedFolder, dsrdGZipFileName), true);
            }
            else if (File.Exists(dsrdFilePath))
            {
                File.Copy(dsrdFilePath, Path.Combine(executedFolder, dsrdFileName), true);
            }
            RenderingServer.WriteToBARSLog(String.Format(LOG_MESSAGE20, fileName, dsrdFileName, executedFolder), EventLogEntryType.Information);
        }

        /// <summary>
        /// Copies the executed file to DistributionFolder with the result key in its name, e.g.
        /// "Sales.xlsx" and key 42 give "Sales_42.xlsx", or "Sales_42.pdf" when ShowWithPdf is set.
        /// Every error is logged rather than thrown, so the upload continues.
        /// </summary>
        private void DistributeExecutedReports(BrClientBrExecutionServerHandler.XlrBresReportInfo reportInfo, string executedReportPath)
        {
            if (RenderingServer.DistributeReports)
            {
                try
                {
                    string fileName = reportInfo.FileName;
                    fileName = Path.GetFileNameWithoutExtension(fileName) + "_" + resultKey.ToString() + Path.GetExtension(fileName);
                    fileName = Path.Combine(RenderingServer.DistributionFolder, fileName);

                    fileName = (reportInfo.ShowWithPdf ?? false) ? GetSavePathForPDFEnabledReports(fileName) : fileName;

                    if (!Directory.Exists(RenderingServer.DistributionFolder))
                    {
                        // Checked after the target name is built but before any copy is attempted.
                        throw new Exception(String.Format("The shared folder '{0}' does not exist.", RenderingServer.DistributionFolder));
                    }

                    if (!System.IO.File.Exists(executedReportPath))
                    {
                        throw new Exception(String.Format("The file '{0}' does not exist.", executedReportPath));
                    }

                    // Copies without overwrite, so an existing file of the same name throws, and
                    // the catch below logs that error.
                    System.IO.File.Copy(executedReportPath, fileName);
                    RenderingServer.WriteToBARSLog(String.Format(LOG_MESSAGE24, executedReportPath, fileName), EventLogEntryType.Information);
                }
                catch (Exception ex)
                {
                    RenderingServer.WriteToBARSLog(String.Format(LOG_MESSAGE25, ex.Message, ex.StackTrace), EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// Swaps the extension for ".pdf", e.g. "Sales_42.xlsx" becomes "Sales_42.pdf".
        /// </summary>
        private string GetSavePathForPDFEnabledReports(string fileName)
        {
            return fileName.Replace(Path.GetExtension(fileName), ".pdf");
        }

        #endregion
    }
}
