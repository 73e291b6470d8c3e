/*
 * Moves Excel report templates between the open workbook and the report server. It lists, loads,
 * deletes, saves, re-saves and publishes templates, and it uploads or downloads archived report
 * copies. Loading fetches the template record, copies its file into the temp folder and opens it
 * in Excel after setting connection add-in properties. Both save paths follow one order: build a
 * DSOD template from the design model, stamp it with an id, strip execution-time content from the
 * workbook, swap into execute mode to serialize chart designs and workbook bytes, swap back to
 * design, upload the bytes, then save or publish through one CRUD container. Shared state is
 * static: the cached template list, the report book captured at type start-up, and
 * BrStateUtil.ReportInProgress, which is raised around the build steps.
 */
using BrClientReportExecutionHandler = Weltador.Application.Br.Server.BrClientReportExecutionHandler;
using BrClientFrameworkServicesHandler = Weltador.Application.Br.Server.BrClientFrameworkServicesHandler;
using BrClientReportArchiveHandler = Weltador.Application.Br.Server.BrClientReportArchiveHandler;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Dsod;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Server;
using Weltador.Application.Br.Server.BrClientReportArchiveHandler;
using Weltador.Application.Br.Server.BrClientReportExecutionHandler;
using Weltador.Application.Br.Server.Interfaces;
using Weltador.Application.Br.Util;
using Weltador.Application.ExcelReporter.CommonControls;
using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.ExcelReporter.ReportDesigner.Controls.ReportAdmin;
using Weltador.Application.ExcelReporter.ServerAccess;
using Microsoft.OData.Client;
using Microsoft.Office.Interop.Excel;
using Application = System.Windows.Forms.Application;

namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls.ReportAdmin
{
    /// <summary>
    /// Every member is static, so the cached list, the publish flag and the captured report book
    /// are shared by all callers for the life of the process.
    /// </summary>
    public class ReportAdmin
    {
        /// <summary>
        /// Cache for LoadReportList. It is replaced with a new list on reload and emptied in place
        /// by ClearReportList.
        /// </summary>
        internal static List<BrClientReportExecutionHandler.XlrTemplate> existingTemplates = new List<BrClientReportExecutionHandler.XlrTemplate>();
        private static bool publishForBROnly = false;

        /// <summary>
        /// Static like its backing field, so a value set here holds for every later caller.
        /// </summary>
        internal static bool PublishForBROnly
        {
            get { return publishForBROnly; }
            set { publishForBROnly = value; }
        }

        /// <summary>
        /// The static initializer runs once, so this keeps whatever report book
        /// BrDesignTemplate.Instance held when the type was first used. If the singleton later
        /// exposes another book, this field still points at the first one.
        /// </summary>
        private static BrReportBook ReportBook = BrDesignTemplate.Instance.ReportBook;

        /// <summary>
        /// Asks the user to pick a stored template, records the chosen template and report
        /// definition ids on the report book, then opens the template in Excel through
        /// LoadSelectedTemplate.
        /// </summary>
        public static void LoadReportFromDatabase()
        {
            // The current cursor is saved so the finally can put it back even if building the
            // dialog throws. The dialog itself is then shown with the normal cursor.
            Microsoft.Office.Interop.Excel.XlMousePointer cursor = ReportController.Application.Cursor;
            string templateId;
            SaveReportDialog saveDialog;
            try
            {
                ReportController.Application.Cursor = XlMousePointer.xlWait;
                saveDialog = new SaveReportDialog(false, SaveDialogMode.Load);
            }
            finally
            {
                ReportController.Application.Cursor = cursor;
            }
            // Only Cancel aborts; any other dialog result goes on to load the selected template.
            if(saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                return;

            templateId = saveDialog.SelectedTemplateId;
            // The ids are stored before loading starts, so they stay on the report book even if
            // the load below fails and is reported.
            ReportBook.TemplateId = templateId;
            ReportBook.ReportDefinitionId = saveDialog.SelectedReportDefinitionId;
            // The cursor is read again rather than reused. LoadSelectedTemplate also saves and
            // restores the cursor itself, and each level restores exactly what it read.
            cursor = ReportController.Application.Cursor;
            try
            {
                ReportController.Application.Cursor = XlMousePointer.xlWait;
                LoadSelectedTemplate(templateId);
            }
            finally
            {
                ReportController.Application.Cursor = cursor;
            }
        }

        internal static List<XlrTemplate> LoadReportList(bool loadFreshFromDatabase)
        {
            // The list is cached statically and reused until it is empty or a reload is requested.
            // If ListDesignTemplate returns null (login cancelled or failed), the cache is kept
            // and null is returned.
            if (existingTemplates.Count == 0 || loadFreshFromDatabase)
            {
                // A null result means the login was skipped or failed. Returning before the
                // assignment leaves the old cache in place.
                List<XlrTemplate> loadedTemplates = ListDesignTemplate();
                if (loadedTemplates == null)
                    return null;
                existingTemplates = loadedTemplates;
            }
            
            return existingTemplates;
        }

        /// <summary>
        /// This clears the cached list object in place, so any list a caller got earlier from
        /// LoadReportList is emptied as well, and the next LoadReportList call queries the server
        /// again.
        /// </summary>
        internal static void ClearReportList()
        {
            existingTemplates.Clear();
        }

        /// <summary>
        /// Fetches one template with its file rows, copies the first file into the user's temp
        /// folder and opens it in Excel. Any failure goes to the catch, which separates a
        /// workbook-name clash from other errors.
        /// </summary>
        public static void LoadSelectedTemplate(string templateId)
        {
            BrClientReportExecutionHandler.XlrTemplateFile xlrTemplateFile = null;
            // Declared outside the try so the catch can compare open workbook names against it.
            var excelFileName = string.Empty;
            
            Microsoft.Office.Interop.Excel.XlMousePointer cursor = ReportController.Application.Cursor;
            try
            {
                ReportController.Application.Cursor = XlMousePointer.xlWait;
                // The filter maps a field name to a list of accepted values; here the list holds a
                // single id.
                List<string> templateKeys = new List<string>() { templateId };

                // Both FirstOrDefault calls can return null. If no template matches, or it has no
                // file rows, the next member access throws and control moves to the catch.
                xlrTemplateFile = ServerAccessor.Instance.GetXlrTemplate(
                    new Dictionary<string, Object> {
                           { "TemplateId", templateKeys }
                }, true, new[] { typeof(BrClientReportExecutionHandler.XlrTemplate), typeof(BrClientReportExecutionHandler.XlrTemplateFile) })
                    .FirstOrDefault().TemplateFile.FirstOrDefault();

                // GetFileName drops any folder part of the stored name. For example, a stored
                // "Reports/Sales.xlsx" becomes temp folder + "Sales.xlsx".
                excelFileName = Path.GetFileName(xlrTemplateFile.FileName);
                string filename = Path.Combine(Path.GetTempPath(), excelFileName);
                // FileMode.Create overwrites any earlier temp copy with the same name. The outer
                // stream is the local temp file; the inner stream comes from the server, and the
                // copy goes from the inner to the outer.
                using (Stream serverFileStream =
                    new FileStream(filename, FileMode.Create))
                {
                    using (Stream clientFileStream = ServerAccessor.Instance.GetTemplateFileFromServer(xlrTemplateFile))
                    {
                        // Open server file stream and write to temp file
                        clientFileStream.CopyTo(serverFileStream);
                    }
                }
                // These properties are set before Workbooks.Open so the connection add-in can read
                // them while the workbook opens. ItemsLodedPerBook is given an array holding one
                // null element. Only TemplateId is reset in the finally.
                AddInManager.SetConnectionAddInProperty("TemplateId", templateId);
                AddInManager.SetConnectionAddInProperty("LoadReportInDesignMode", true);
                AddInManager.SetConnectionAddInProperty("ItemsLodedPerBook", new object[] { null });

                ReportController.Application.Workbooks.Open(filename);
                
            }
            catch (Exception ex)
            {
                // Excel cannot hold two open workbooks with the same name, and the temp file may
                // be in use. So when any open workbook already has this file's name, the user gets
                // a dedicated message instead of the generic error report.
                foreach (Workbook wb in ReportController.Application.Workbooks)
                {
                    if (wb.Name.Equals(excelFileName))
                    {
                        System.Windows.Forms.MessageBox.Show(string.Format(Resources.MSGPREVENTOPENREPORTSWITHSAMENAME, excelFileName), ReportController.ApplicationName,
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Error);
                        // Returning here skips ErrorManager.Report. The finally still runs, so the
                        // add-in id is cleared and the cursor is restored.
                        return;
                    }
                }
                ErrorManager.Report(ex);
            }
            finally
            {
                // Runs on success and on failure, so a later workbook open does not find this
                // template id left on the add-in.
                AddInManager.SetConnectionAddInProperty("TemplateId", string.Empty);
                ReportController.Application.Cursor = cursor;
            }
        }

        /// <summary>
        /// Returns false when the template is published or the user declines. Otherwise it returns
        /// true once the delete has been attempted, even if the server call returned false or
        /// threw. The success message appears only when the server returns true.
        /// </summary>
        internal static bool DeleteTemplate(BrClientReportExecutionHandler.XlrTemplate template)
        {
            // The explicit comparison with true also fits a nullable flag, where a missing value
            // counts as not published and deletion goes ahead.
            if (template.Published == true)
            {
                System.Windows.Forms.MessageBox.Show(Resources.MSGPUBLISHREPORTCANNOTDELETE, ReportController.ApplicationName);
                return false;
            }
               
            // The confirmation text includes the template id, and only an explicit No stops the
            // delete.
            if (System.Windows.Forms.MessageBox.Show(string.Format(Resources.MSGPUBLISHREPORTDELETECONFIRM, template.TemplateId), ReportController.ApplicationName,
                                                         System.Windows.Forms.MessageBoxButtons.YesNo,
                                                         System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
                return false;
            try
            {
                if (ServerAccessor.Instance.DeleteTemplate(template.TemplateId))
                    System.Windows.Forms.MessageBox.Show(Resources.MSGPUBLISHREPORTDELETESUCCESS, ReportController.ApplicationName);
            }
            catch (Exception ex)
            {
                ErrorManager.Report(ex);
            }
            return true;
        }

        /// <summary>
        /// Returns null without logging on when an earlier login was cancelled, and null when Logon
        /// fails. Otherwise it copies the server collection into a plain list. No wait cursor is
        /// shown here, unlike in ListDesignTemplate.
        /// </summary>
        internal static List<BrClientReportExecutionHandler.XlrTemplate> ListRecentTemplates()
        {
            // Passed to the table query as the record count, so at most this many rows are
            // requested.
            var topRecords = 10;
            if (BrStateUtil.LoginCancelled)
                return null;

            if (!ReportController.Logon())
                return null;

            DataServiceCollection<BrClientReportExecutionHandler.XlrTemplate> templates = ServerAccessor.Instance.GetXlrTemplateTable(topRecords);

            List<XlrTemplate> retValues = new List<XlrTemplate>();
            foreach (var item in templates)
            {
                retValues.Add(item);
            }
            return retValues;
        }

        /// <summary>
        /// Uses the same login guards as ListRecentTemplates. The null these guards return is what
        /// lets LoadReportList keep its cache.
        /// </summary>
        internal static List<XlrTemplate> ListDesignTemplate()
        {
            if (BrStateUtil.LoginCancelled)
                return null;

            if (!ReportController.Logon())
                return null;

            // The wait cursor covers only the server query. The finally restores it before the
            // copy loop, and if the query throws, the exception reaches the caller after the
            // cursor is reset.
            Microsoft.Office.Interop.Excel.XlMousePointer cursor = ReportController.Application.Cursor;
            ReportController.Application.Cursor = XlMousePointer.xlWait;
            DataServiceCollection<BrClientReportExecutionHandler.XlrTemplate> templates;
            try
            {
                // An empty filter dictionary puts no TemplateId constraint on the query.
                templates = ServerAccessor.Instance.GetXlrTemplate(new Dictionary<string, Object>(),
                                                                          true, new[] { typeof(BrClientReportExecutionHandler.XlrTemplate),
                                                                          typeof(BrClientReportExecutionHandler.XlrTemplateFile) });
            }
            finally
            {
                ReportController.Application.Cursor = cursor;
            }

            List<XlrTemplate> retValues = new List<XlrTemplate>();
            foreach (var item in templates)
            {
                retValues.Add(item);
            }
            return retValues;
        }

        /// <summary>
        /// Uses the same login guards. On success it returns the server collection itself rather
        /// than a copy.
        /// </summary>
        internal static DataServiceCollection<XlrReportStructure> GetReportStructure()
        {
            if (BrStateUtil.LoginCancelled)
                return null;

            if (!ReportController.Logon())
                return null;

            return ServerAccessor.Instance.GetXlrReportStructureTable();
        }

        /// <summary>
        /// Checks the workbook format first, then the template criteria. Only a criteria failure
        /// clears ReportInProgress; a format failure returns false and leaves the flag as it was.
        /// </summary>
        private static bool ValidateCriteriaAndVersion(BrClientReportExecutionHandler.XlrTemplate template)
        {
            // Passed by ref. After a failed check, the value IsSuppotredExcelFileFormat leaves
            // here picks the message: XLS2003 shows the 2003 text, and any other value shows the
            // 2007 text.
            Weltador.Application.Br.Core.Enumerations.ExcelFileVersion supportedFileFormat = Weltador.Application.Br.Core.Enumerations.ExcelFileVersion.XLSX2007;
            if (!ReportController.IsSuppotredExcelFileFormat(ref supportedFileFormat))
            {
                if (supportedFileFormat == Weltador.Application.Br.Core.Enumerations.ExcelFileVersion.XLS2003)
                {
                    System.Windows.Forms.MessageBox.Show(Resources.MSGPUBLISH2003FMT,
                    ReportController.ApplicationName,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Resources.MSGPUBLISH2007FMT,
                    ReportController.ApplicationName,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                }
             
                return false;
            }

            if (!ReportController.CheckForCriteria(template, true))
            {
                BrStateUtil.ReportInProgress = false;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Serializes the workbook, uploads the bytes through framework services and returns a
        /// template file object that points at the uploaded content. The object is not added to any
        /// CRUD container. ReSaveReportToDatabase copies its fields into a registered one.
        /// </summary>
        private static BrClientReportExecutionHandler.XlrTemplateFile GetNewTemplateFileObject()
        {
            IBrClientFrameworkServices frameworkServices = ServerAccessor.Instance.SessionContext.GetService<IBrClientFrameworkServices>();
            ICrudContainer<IBrClientFrameworkServices> frameworkCrudContainer = frameworkServices.StartCrudOperation(typeof(BrClientFrameworkServicesHandler.FileContentsVirtual));
            // The upload target is requested from the server before the workbook is serialized.
            BrClientFrameworkServicesHandler.FileContentsVirtual uploadFile = frameworkServices.GetNewUploadFileContentsVirtualFromServer(frameworkCrudContainer);

            BrClientReportExecutionHandler.XlrTemplateFile templateFile;
            // The caller switches to execute mode before calling this method. The swap and the
            // mode reset that follow put the workbook back into design mode right after saving,
            // and they run before the null check, so design mode is restored even when no bytes
            // are produced.
            Byte[] bytes = ReportController.SaveReportToMemory();
            ReportController.MainCtrl.SwapSheets();
            BrSystemTemplate.Instance.Mode = Weltador.Application.Br.Core.Enumerations.ReportMode.Design;
            if (bytes == null)
                return null;

            templateFile = new BrClientReportExecutionHandler.XlrTemplateFile();
            templateFile.TemplateId = ReportBook.TemplateId;
            // The name is the template id, a dot, then GetFileExtension. If that returns "xlsx",
            // the id SALES01 gives "SALES01.xlsx".
            templateFile.FileName = ReportBook.TemplateId + "." + ReportController.GetFileExtension();

            using (Stream mem = new MemoryStream(bytes))
            {
                // The bytes go into the upload target obtained above. Its Objkey is then kept on
                // the template file as the link to the stored content.
                frameworkServices.SaveStreamToServer(frameworkCrudContainer, uploadFile, mem, true);
            }
            templateFile.TemplateFileObjKey = uploadFile.Objkey;
            // The version is worked out from the main workbook's FileFormat at the time this
            // method is called.
            templateFile.Version = ReportController.GetExcelFileVersion((int)Globals.MainWorkbook.FileFormat).ToString();
            return templateFile;

        }

        /// <summary>
        /// Saves or publishes the current design as a new or updated template. The steps are: build
        /// and check the DSOD template, ask the user where and how to store it, strip
        /// execution-time content and cache chart designs, serialize the workbook in execute mode,
        /// upload it, then save or publish through the shared container.
        /// </summary>
        public static void SaveReportToDatabase()
        {
            IBrClientReportExecutionService reportServices = ServerAccessor.Instance.SessionContext.GetService<IBrClientReportExecutionService>();
            // One container covers the template, its files, parameters, publish requests and all
            // DSOD parts. The conversion, the file row and the final Save or Publish all use this
            // same container.
            ICrudContainer<IBrClientReportExecutionService> crudContainer = reportServices.StartCrudOperation(typeof(
                BrClientReportExecutionHandler.XlrTemplate),
                                                      typeof(
                                                          BrClientReportExecutionHandler.
                                                              XlrTemplateFile),
                                                      typeof(
                                                          BrClientReportExecutionHandler.
                                                              XlrTemplateParameter),
                                                      typeof(
                                                          BrClientReportExecutionHandler.
                                                              XlrReportPublishRequest),
                                                      typeof(
                                                          BrClientReportExecutionHandler.
                                                              Dsod),
                                                      typeof(
                                                          BrClientReportExecutionHandler.
                                                              DsodSet),
                                                      typeof(
                                                          BrClientReportExecutionHandler.
                                                              DsodStructureRequest),
                                                      typeof(
                                                          BrClientReportExecutionHandler.
                                                              DsodDisplayItem),
                                                      typeof(
                                                          BrClientReportExecutionHandler.
                                                              DsodCriteria),
                                                      typeof(
                                                          BrClientReportExecutionHandler.
                                                              DsodGrouping),
                                                      typeof(
                                                          BrClientReportExecutionHandler.
                                                              DsodSorting));

            // Workbook bytes go through a separate framework container. Its upload target is
            // requested here, before any checks run.
            IBrClientFrameworkServices frameworkServices = ServerAccessor.Instance.SessionContext.GetService<IBrClientFrameworkServices>();
            ICrudContainer<IBrClientFrameworkServices> frameworkCrudContainer = frameworkServices.StartCrudOperation(typeof(BrClientFrameworkServicesHandler.FileContentsVirtual));
            BrClientFrameworkServicesHandler.FileContentsVirtual uploadFile = frameworkServices.GetNewUploadFileContentsVirtualFromServer(frameworkCrudContainer);

            // Raised while the design is checked and built. Every return between here and the
            // dialog lowers it again.
            BrStateUtil.ReportInProgress = true;

            List<IDataSetDefinitionGeneric> updatedDataSetDefinitions = null;
            int rowCount = 0;

            // The compression flag is set on the shared report book and stays set after this
            // method returns.
            ReportBook.UseResultSetCompression = true;

            // Matched by PostProcessFixedSheets further down, which runs after the generated
            // content is cleared and the charts are cached.
            ReportController.PreProcessFixedSheets();
            // The source-type warning is consulted only when DSRD data is not cached and the book
            // is in design mode. In every other case the check is skipped and the save continues.
            if (!BrStateUtil.DsrdCached && BrSystemTemplate.Instance.Mode == Weltador.Application.Br.Core.Enumerations.ReportMode.Design && !ReportController.WarnInvalidSourceTypes())
            {
                BrStateUtil.ReportInProgress = false;
                return;
            }
            BrDesignTemplate.Instance.SetStructureRequestIdForRepeater();
            // The by-ref list and row count are filled by the build. The form validation result
            // and a new UI callback are passed in as well.
            DesignDsodTemplate dsodTemplate = BrDesignTemplate.Instance.BuildDsodTemplate(ref updatedDataSetDefinitions,
                                                                                          false, 
                                                                   ref rowCount, BrExecutionTemplate.Instance,ReportController.MainCtrl.ValidateForms(), new UiCallback());

            // Turns the design template into server template entities inside crudContainer. A null
            // result means conversion failed, and the error list is refreshed so the user can see
            // why.
            var template = ServerAndCoreObjectTransformUtil.FromDesignDsodTemplate(dsodTemplate, string.Empty, reportServices, crudContainer);

            if (template == null)
            {
                BrStateUtil.ReportInProgress = false;
                ReportController.UpdateErrorListDelegate();
                return;
            }

            // The true argument is passed on to the criteria check. A failure stops the save
            // before the dialog is shown.
            if (!ReportController.CheckForCriteria(template, true))
            {
                BrStateUtil.ReportInProgress = false;
                return;
            }


            BrStateUtil.ReportInProgress = false;

            // The first dialog argument is true only when no DSOD has any set. For example, DSODs
            // with 0 and 3 sets make CheckBaDesignExist return true, so false is passed.
            SaveReportDialog saveDialog = new SaveReportDialog(!CheckBaDesignExist(dsodTemplate),SaveDialogMode.Save);

            if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                BrStateUtil.ReportInProgress = false;
                return;
            }

            // The dialog's choices are written to the report book before any server call. They
            // stay there even if the save fails later.
            ReportBook.TemplateId = saveDialog.SelectedTemplateId;
            string description = saveDialog.ReportDescription;
            ReportBook.ReportDefinitionId = saveDialog.SelectedReportDefinitionId;

            // Stamps the chosen id on the whole template graph, sets the description, and sets the
            // version and folder only when they are not null.
            MarkTemplate(template, ReportBook.TemplateId, description, saveDialog.SelectedVersionId,saveDialog.ReportLocation);
            // Published ends up true when an existing published report is being updated (both
            // flags set), or when SaveAndPublish is chosen. For example, UpdatePublishedReport
            // true with UpdateExisting false and no SaveAndPublish leaves it false.
            if (saveDialog.UpdatePublishedReport && saveDialog.UpdateExisting)
            {
                template.Published = true;
            }

            else
            {
                template.Published = false;
            }

            // Copied from the dialog in every case. The assignment inside the publish branch below
            // sets the same value again.
            template.BaPublishedOnly = saveDialog.PublishForBAOnly;

            if (saveDialog.SaveAndPublish == true )
            {
                template.Published = true;
                if (saveDialog.PublishForBAOnly == true)
                    template.BaPublishedOnly = true;
            }
            // From here the workbook loses its execution-time content in a fixed order: ranges,
            // pivot scan on non-fixed sheets, end-user chart sheets of pivots, sheets generated by
            // sheet repeaters, recording of user-hidden sheets, then clearing of report sheets and
            // DSRD cells.
            ReportController.DeleteRanges();

            foreach (IReportSheet reportSheet in ReportBook.ReportSheets)
            {
                if (!reportSheet.IsFixedSheet)
                    reportSheet.ScanForNonBaDesignPivots();
            }
            // The execution helper is looked up from the execution context by its interface type
            // and cast to it.
            IReportExecutionUtil designExecUtil = (IReportExecutionUtil)BrExecutionContext.GetContextObject(typeof(IReportExecutionUtil));
            designExecUtil.DeleteEndUserChartSheetsOfPivots();
            BrSystemTemplate.Instance.ExcelApplication.DeleteGeneratedSheetsForSheetRepeaters();
            ReportBook.SetUserHiddenSheets();

            // Delete All sheets if present
            foreach (IReportSheet report in ReportBook.ReportSheets)
            {
                if (!report.IsFixedSheet)
                    report.ClearReportSheet();
            }

            BrDesignTemplate.Instance.DsrdSheet.Cells().Clear(); // Clear thr DSRD cells so they don't mess up charts

            // Application.Charts counts the chart sheets of the active workbook. The re-save path
            // instead counts chart sheets on the report book's execution workbook.
            if (ReportController.Application.Charts.Count > 0) // Designer has created an Excel chart in design mode
            {
                // A round trip into execute mode and back, each swap paired with a mode change, so
                // the book is in design mode again before the chart series are cached and the
                // chart sheet designs serialized.
                ReportController.MainCtrl.SwapSheets();
                BrSystemTemplate.Instance.Mode = Weltador.Application.Br.Core.Enumerations.ReportMode.Execute;
                ReportController.MainCtrl.SwapSheets();
                BrSystemTemplate.Instance.Mode = Weltador.Application.Br.Core.Enumerations.ReportMode.Design;
                ReportBook.CacheDesignModeChartSeries();
                BrDesignTemplate.Instance.SerializeChartSheetDesigns();
            }

            // The book is left in execute mode for the hidden-chart serialization and the byte
            // save. The swap and reset right after the save return it to design mode before the
            // null check.
            ReportController.PostProcessFixedSheets();
            ReportController.MainCtrl.SwapSheets();
            BrSystemTemplate.Instance.Mode = Weltador.Application.Br.Core.Enumerations.ReportMode.Execute;

            // Store chart designs into custom properties, hidden chart sheet will be deleted on save as it is in execute mode
            BrDesignTemplate.Instance.SerializeHiddenChartDesigns();

            Byte[] bytes = ReportController.SaveReportToMemory();

            ReportController.MainCtrl.SwapSheets();
            BrSystemTemplate.Instance.Mode = Weltador.Application.Br.Core.Enumerations.ReportMode.Design;
            // Without bytes the method ends quietly with no message. ReportInProgress was already
            // lowered before the dialog.
            if (bytes == null)
                return;

            // The file row is registered in the shared container before its fields are filled, so
            // it is part of the later Save or Publish.
            BrClientReportExecutionHandler.XlrTemplateFile templateFile = new BrClientReportExecutionHandler.XlrTemplateFile();

            reportServices.AddXlrTemplateFile(crudContainer, templateFile);
            templateFile.TemplateId = ReportBook.TemplateId;
            templateFile.FileName = ReportBook.TemplateId + "." + ReportController.GetFileExtension();

            using (Stream mem = new MemoryStream(bytes))
            {
                frameworkServices.SaveStreamToServer(frameworkCrudContainer, uploadFile, mem, true);
            }
            // Links the file row to the content just uploaded through the framework container.
            templateFile.TemplateFileObjKey = uploadFile.Objkey;
            templateFile.Version = ReportController.GetExcelFileVersion((int)Globals.MainWorkbook.FileFormat).ToString();
            templateFile.ReportDefinitionId = saveDialog.SelectedReportDefinitionId;
            templateFile.ReportVersionId = saveDialog.SelectedVersionId;
            templateFile.RevisionComment =saveDialog.RevisionComment;

            Microsoft.Office.Interop.Excel.XlMousePointer cursor = ReportController.Application.Cursor;
            try
            {
                ReportController.Application.Cursor = XlMousePointer.xlWait;
                // These assignments run unconditionally. Unlike MarkTemplate, they copy null
                // values from the dialog too.
                template.FolderPath = saveDialog.ReportLocation;
                template.ReportVersionId = saveDialog.SelectedVersionId;
                template.ReportDefinitionId = saveDialog.SelectedReportDefinitionId;
                // SaveAndPublish sends the template through Publish. Otherwise Save runs with the
                // dialog's UpdateExisting flag.
                if (saveDialog.SaveAndPublish)
                    ServerAccessor.Instance.Publish(template, crudContainer);
                else
                    ServerAccessor.Instance.Save(template, crudContainer, saveDialog.UpdateExisting);


                if (saveDialog.SaveAndPublish)
                    System.Windows.Forms.MessageBox.Show(Resources.MSGRPTCNTRLRPTPUBLISH, ReportController.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                else
                    System.Windows.Forms.MessageBox.Show(Resources.MSGRPTCNTRLRPTSAVE, ReportController.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

            }
            catch (Exception ex)
            {
                // Any server failure is reported here and the success message is skipped. The
                // finally still restores the cursor and activates the first visible sheet.
                ErrorManager.Report(ex);
            }
            finally
            {
                ReportController.Application.Cursor = cursor;
                BrSystemTemplate.Instance.ExcelApplication.ActivateFirstVisibleSheet();
            }

        }

        /// <summary>
        /// Publishes a template already on the server that the user picks in a dialog. No workbook
        /// content is serialized.
        /// </summary>
        public static void PublishSavedReport()
        {
            PublishReportDialog dialog = new PublishReportDialog();
            // The new instance is replaced by the dialog's selection on OK. Any other result
            // returns before it is used.
            XlrTemplate template = new XlrTemplate();
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                template = dialog.SelectedTemplate;
            }
            else
                return;
            
            Microsoft.Office.Interop.Excel.XlMousePointer cursor = ReportController.Application.Cursor;
            try
            {
                ReportController.Application.Cursor = XlMousePointer.xlWait;
                // The BA-only flag is taken from the dialog on every publish, replacing what the
                // stored template carried.
                template.BaPublishedOnly = dialog.PublishForBaOnly; 
                ServerAccessor.Instance.PublishSavedTemplate(template);
                System.Windows.Forms.MessageBox.Show(Resources.MSGRPTCNTRLRPTPUBLISH, ReportController.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                // Runs only after a successful publish. An exception skips it and goes straight to
                // the error report.
                BrSystemTemplate.Instance.ExcelApplication.ActivateFirstVisibleSheet();
            }
            catch (Exception ex)
            {
                ErrorManager.Report(ex);
            }
            finally
            {
                ReportController.Application.Cursor = cursor;
            }
        }
        /// <summary>
        /// The same stripping sequence SaveReportToDatabase runs inline, except that it also clears
        /// the executed-mode ranges and leaves recording user-hidden sheets to the caller.
        /// </summary>
        private static void ClearItemsBeforeSaveToDatabase()
        {
            ReportController.DeleteRanges();
            foreach (IReportSheet reportSheet in ReportBook.ReportSheets)
            {
                if (!reportSheet.IsFixedSheet)
                    reportSheet.ScanForNonBaDesignPivots();
            }
            IReportExecutionUtil designExecUtil = (IReportExecutionUtil)BrExecutionContext.GetContextObject(typeof(IReportExecutionUtil));
            designExecUtil.DeleteEndUserChartSheetsOfPivots();
            BrSystemTemplate.Instance.ExcelApplication.DeleteGeneratedSheetsForSheetRepeaters();
            ReportBook.ExecutedModeRanges.Clear();
            // Delete All sheets if present
            foreach (IReportSheet report in ReportBook.ReportSheets)
            {
                if(!report.IsFixedSheet)
                    report.ClearReportSheet();
            }
            BrDesignTemplate.Instance.DsrdSheet.Cells().Clear(); // Clear thr DSRD cells so they don't mess up charts
        }

        /// <summary>
        /// Returns true as soon as any DSOD has at least one set, and false for a null template or
        /// when every DSOD has no sets.
        /// </summary>
        private static bool CheckBaDesignExist(Weltador.Application.Br.Core.DesignModel.Dsod.DesignDsodTemplate designDsodTemplate)
        {
            bool baDesignExist = false;
            if (designDsodTemplate == null)
                return false;

            foreach (var designDsod in designDsodTemplate.Dsods)
            {
                if (designDsod.Sets.Count > 0)
                {
                    return true;
                }
            }
            return baDesignExist;
        }

        /// <summary>
        /// Loads the stored template that a re-save or re-publish will overwrite, together with its
        /// files and parameters. Any mode other than Republish uses the re-save id.
        /// </summary>
        private static XlrTemplate GetTemplateToReSaveRePublish(Weltador.Application.Br.Core.Enumerations.OperationMode mode)
        {
            XlrTemplate template = null;
            var templateIds = new List<string>();
            if (mode == Weltador.Application.Br.Core.Enumerations.OperationMode.Republish)
            {
                templateIds.Add(ReportController.RePublishTemplateId);
                template = ServerAccessor.Instance.GetXlrTemplate(
                    new Dictionary<string, object> { 
                        { "TemplateId", templateIds}
                    }, true, new[] { typeof(XlrTemplate), typeof(XlrTemplateFile), typeof(XlrTemplateParameter) })
                    .FirstOrDefault();
                // Scheduled is read through .Value, so a template without that value throws here.
                // For a scheduled template, a parameter mismatch with the open workbook returns
                // null, which stops the republish.
                if (template.Scheduled.Value && !ValidateParametersBeforeRepublish(template.Parameters))
                    return null;
            }
            else
            {
                templateIds.Add(ReportController.ReSaveTemplateId);
                // On this path an unmatched id gives null from FirstOrDefault, and the caller then
                // stops.
                template = ServerAccessor.Instance.GetXlrTemplate(new Dictionary<string, object>
                {
                    {"TemplateId", templateIds}
                },
                true, new[] { typeof(XlrTemplate), typeof(XlrTemplateFile), typeof(XlrTemplateParameter) }).FirstOrDefault();
            }
            return template;
        }

        /// <summary>
        /// Rebuilds the open design and writes it over an existing stored template without asking
        /// the user. The id, description, folder, definition and version all come from the stored
        /// template. The sheet stripping, chart caching and mode swaps match SaveReportToDatabase.
        /// </summary>
        public static void ReSaveReportToDatabase(Weltador.Application.Br.Core.Enumerations.OperationMode mode)
        {
            int rowCount = 0;
            List<IDataSetDefinitionGeneric> updatedDataSetDefinitions = null;

            IBrClientReportExecutionService reportServices = ServerAccessor.Instance.SessionContext.GetService<IBrClientReportExecutionService>();
            ICrudContainer<IBrClientReportExecutionService> execCrudContainer = reportServices.StartCrudOperation(typeof(
                BrClientReportExecutionHandler.XlrTemplate),
                                                      typeof(
                                                          BrClientReportExecutionHandler.
                                                              XlrTemplateFile),
                                                      typeof(
                                                          BrClientReportExecutionHandler.
                                                              XlrTemplateParameter),
                                                      typeof(
                                                          BrClientReportExecutionHandler.
                                                              XlrReportPublishRequest),
                                                      typeof(
                                                          BrClientReportExecutionHandler.
                                                              Dsod),
                                                      typeof(
                                                          BrClientReportExecutionHandler.
                                                              DsodSet),
                                                      typeof(
                                                          BrClientReportExecutionHandler.
                                                              DsodStructureRequest),
                                                      typeof(
                                                          BrClientReportExecutionHandler.
                                                              DsodDisplayItem),
                                                      typeof(
                                                          BrClientReportExecutionHandler.
                                                              DsodCriteria),
                                                      typeof(
                                                          BrClientReportExecutionHandler.
                                                              DsodGrouping),
                                                      typeof(
                                                          BrClientReportExecutionHandler.
                                                              DsodSorting));

            ReportBook.UseResultSetCompression = true;
            BrClientReportExecutionHandler.XlrTemplate dsodTemplate, template;

            Weltador.Application.Br.Core.Enumerations.ExcelFileVersion supportedFileFormat = Weltador.Application.Br.Core.Enumerations.ExcelFileVersion.XLSX2007;

            // An unsupported format ends the method without a message, unlike the messages shown
            // by ValidateCriteriaAndVersion.
            if (!ReportController.IsSuppotredExcelFileFormat(ref supportedFileFormat))
                 return;
            // Fetched before anything is built, so a missing or mismatched template stops the run
            // before the workbook is changed.
            template = GetTemplateToReSaveRePublish(mode);
            
            if (template == null)
                return;

            // Raised for the check-and-build steps. Each return before the stamping step lowers it
            // again.
            BrStateUtil.ReportInProgress = true;

            ReportController.PreProcessFixedSheets();
            if (!BrStateUtil.DsrdCached && BrSystemTemplate.Instance.Mode == Weltador.Application.Br.Core.Enumerations.ReportMode.Design && !ReportController.WarnInvalidSourceTypes())
            {
                BrStateUtil.ReportInProgress = false;
                return;
            }
            BrDesignTemplate.Instance.SetStructureRequestIdForRepeater();
            DesignDsodTemplate designDsodTemplate = BrDesignTemplate.Instance.BuildDsodTemplate(ref updatedDataSetDefinitions, false, ref rowCount, BrExecutionTemplate.Instance, ReportController.MainCtrl.ValidateForms(), new UiCallback());

            // A null conversion result refreshes the error list and stops before the workbook is
            // changed.
            dsodTemplate = ServerAndCoreObjectTransformUtil.FromDesignDsodTemplate(designDsodTemplate, string.Empty, reportServices, execCrudContainer);
            if (dsodTemplate == null)
            {
                ReportController.UpdateErrorListDelegate();
                BrStateUtil.ReportInProgress = false;
                return;
            }

            BrStateUtil.ReportInProgress = false;

            // re-save as or re-publish
            ReportBook.TemplateId = template.TemplateId;
            ReportBook.ReportDefinitionId = template.ReportDefinitionId;


            string description = template.Description;

            // No version or folder is passed, so MarkTemplate leaves them alone. The next three
            // lines copy them from the stored template instead.
            MarkTemplate(dsodTemplate, ReportBook.TemplateId, description);
            dsodTemplate.FolderPath = template.FolderPath;
            dsodTemplate.ReportDefinitionId = template.ReportDefinitionId;
            dsodTemplate.ReportVersionId = template.ReportVersionId;

            // User-hidden sheets are recorded before ClearItemsBeforeSaveToDatabase deletes
            // generated sheets and clears the report sheets.
            ReportBook.SetUserHiddenSheets();

            // Delete All sheets if present
            ClearItemsBeforeSaveToDatabase();
            // Design-mode ranges are applied after the clearing, once executed-mode ranges have
            // been emptied.
            NameManager.ApplyDesignModeRanges();
            if (ReportBook.ExecWb.GetChartSheetCount() > 0) // Designer has created an Excel chart in design mode
            {
                ReportController.MainCtrl.SwapSheets();
                BrSystemTemplate.Instance.Mode = Weltador.Application.Br.Core.Enumerations.ReportMode.Execute;
                ReportController.MainCtrl.SwapSheets();
                BrSystemTemplate.Instance.Mode = Weltador.Application.Br.Core.Enumerations.ReportMode.Design;
                ReportBook.CacheDesignModeChartSeries();
                BrDesignTemplate.Instance.SerializeChartSheetDesigns();
            }

            // After post-processing, the book is swapped into execute mode for hidden-chart
            // serialization. GetNewTemplateFileObject saves the bytes and swaps back to design.
            ReportController.PostProcessFixedSheets();
            ReportController.MainCtrl.SwapSheets();
            BrSystemTemplate.Instance.Mode = Weltador.Application.Br.Core.Enumerations.ReportMode.Execute;

            // Store chart designs into custom properties, hidden chart sheet will be deleted on save as it is in execute mode
            BrDesignTemplate.Instance.SerializeHiddenChartDesigns();

            // Null means the workbook produced no bytes. The book is already back in design mode
            // at that point, and nothing is sent.
            BrClientReportExecutionHandler.XlrTemplateFile templateFile = GetNewTemplateFileObject();

            if (templateFile == null)
                return;

            // The returned object is not in any container, so its values are copied into a row
            // registered with execCrudContainer. Only that row goes out with the Save or Publish.
            BrClientReportExecutionHandler.XlrTemplateFile templateFileServer = new BrClientReportExecutionHandler.XlrTemplateFile();
            reportServices.AddXlrTemplateFile(execCrudContainer, templateFileServer);
            templateFileServer.TemplateId = templateFile.TemplateId;
            templateFileServer.FileName = templateFile.FileName;
            templateFileServer.ReportVersionId = dsodTemplate.ReportVersionId;
            templateFileServer.ReportDefinitionId = dsodTemplate.ReportDefinitionId;
            templateFileServer.Version = ReportController.GetExcelFileVersion((int)Globals.MainWorkbook.FileFormat).ToString();
            templateFileServer.TemplateFileObjKey = templateFile.TemplateFileObjKey;
            // Keeps the revision comment of the stored template's first file row, or null when the
            // template has no file rows.
            templateFileServer.RevisionComment = template.TemplateFile.Count > 0 ? template.TemplateFile.FirstOrDefault().RevisionComment : null;

            try
            {
                // ReSave always updates the existing record. Republish publishes. Any other mode
                // sends nothing. No success message is shown on either path.
                switch (mode)
                {
                    case Weltador.Application.Br.Core.Enumerations.OperationMode.ReSave:
                        ServerAccessor.Instance.Save(dsodTemplate, execCrudContainer, true);
                        break;
                    case Weltador.Application.Br.Core.Enumerations.OperationMode.Republish:
                        ServerAccessor.Instance.Publish(dsodTemplate, execCrudContainer);
                        break;
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Report(ex);
            }

        }      

        /// <summary>
        /// Compares two templates' parameters regardless of order: counts first, then both
        /// converted lists are sorted and compared pairwise. For example, [B, A] and [A, B] both
        /// sort to [A, B] and match.
        /// </summary>
        internal static bool CompareParametersBeforePublish(BrClientReportExecutionHandler.XlrTemplate template1, BrClientReportExecutionHandler.XlrTemplate template2)
        {
            ArrayList list1 = new ArrayList();
            ArrayList list2 = new ArrayList();

            if (template1.Parameters.Count != template2.Parameters.Count)
            {
                return false;
            }

            foreach (var item in template1.Parameters)
            {
                list1.Add(ConvetToReportParameter(item));
            }

            foreach (var item in template2.Parameters)
            {
                list2.Add(ConvetToReportParameter(item));
            }

            // ArrayList.Sort orders elements through their IComparable implementation, so both
            // lists get the same order before the index-by-index comparison.
            list1.Sort();
            list2.Sort();

            for (int i = 0; i < list1.Count; i++)
            {
                ReportParameter parameter1 = (ReportParameter)list1[i];
                ReportParameter parameter2 = (ReportParameter)list2[i];

                if (!parameter1.Equals(parameter2))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Checks that the stored template's parameters match the open workbook's parameters in
        /// count and content. Only a count mismatch sets ErrorString; a content mismatch returns
        /// false without a message.
        /// </summary>
        internal static bool ValidateParametersBeforeRepublish(DataServiceCollection<BrClientReportExecutionHandler.XlrTemplateParameter> table)
        {
            ArrayList onlineTableList = new ArrayList();

            if (table.Count != BrExecutionContext.ParameterUtil.AllParameters.Count)
            {
                ReportController.ErrorString = Resources.MSGERRORPARAMCOUNT;
                return false;
            }

            foreach (var item in table)
            {
                onlineTableList.Add(ConvetToReportParameter(item));
            }

            onlineTableList.Sort();
            // This sorts the shared AllParameters list in place, so its order stays changed for
            // every later reader.
            BrExecutionContext.ParameterUtil.AllParameters.Sort();

            for (int i = 0; i < BrExecutionContext.ParameterUtil.AllParameters.Count; i++)
            {
                if (!BrExecutionContext.ParameterUtil.AllParameters[i].Equals(onlineTableList[i]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Maps a stored parameter row to a ReportParameter so it can be sorted and compared with
        /// in-memory parameters.
        /// </summary>
        private static ReportParameter ConvetToReportParameter(BrClientReportExecutionHandler.XlrTemplateParameter parameter)
        {
            // A missing ParameterNo becomes display order 1. The Boolean casts throw if their
            // sources are nullable and hold no value.
            return new ReportParameter()
            {
                DisplayOrder = (int)(parameter.ParameterNo ?? 1),
                ParameterName = parameter.ParameterName,
                Description = parameter.Description,
                PromptText = parameter.PromptText,
                ParameterType = ReportParameter.GetParameterType(parameter.ParameterType.ToString()),
                DimensionItemId = parameter.DimensionItemId,
                FactItemId = parameter.FactItemId,
                DefaultValue = parameter.DefaultValue,
                Editable = (Boolean)parameter.Editable,
                Visible = (Boolean)parameter.VisibleToEndUser,
                MultiValue = (Boolean)parameter.MultiValue,
                ReferTo = parameter.ReferTo
            };
        }

        /// <summary>
        /// Uploads the current workbook as an archive entry. It returns -1 when the format is not
        /// supported, 0 when the saved entry has no InstanceId, and the server's instance id
        /// otherwise.
        /// </summary>
        public static int SaveReportToArchive(string reportName, string offlineFileName, string offlinePath)
        {
            IBrClientReportArchiveService archiveService = ServerAccessor.Instance.SessionContext.GetService<IBrClientReportArchiveService>();
            ICrudContainer<IBrClientReportArchiveService> crudContainer = archiveService.StartCrudOperation(typeof(BrClientReportArchiveHandler.XlrBaClientArchive),
                                                                                              typeof(BrClientReportArchiveHandler.XlrBaClientArchiveDist));

            IBrClientFrameworkServices frameworkServices = ServerAccessor.Instance.SessionContext.GetService<IBrClientFrameworkServices>();
            ICrudContainer<IBrClientFrameworkServices> frameworkCrudContainer = frameworkServices.StartCrudOperation(typeof(BrClientFrameworkServicesHandler.FileContentsVirtual));

            Weltador.Application.Br.Core.Enumerations.ExcelFileVersion supportedFileFormat = Weltador.Application.Br.Core.Enumerations.ExcelFileVersion.XLSX2007;
            int instanceId = -1;
            // The format check decides whether anything is uploaded at all. No message is shown
            // when it fails.
            if (ReportController.IsSuppotredExcelFileFormat(ref supportedFileFormat))
            {

                // The bytes are not checked for null, so a null result makes the MemoryStream
                // constructor throw ArgumentNullException to the caller.
                var bytes = ReportController.SaveReportToMemory();
                BrClientFrameworkServicesHandler.FileContentsVirtual uploadFile = frameworkServices.GetNewUploadFileContentsVirtualFromServer(frameworkCrudContainer);

                using (Stream mem = new MemoryStream(bytes))
                {
                    // Passes false to the upload, whereas the template save paths pass true.
                    frameworkServices.SaveStreamToServer(frameworkCrudContainer, uploadFile, mem, false);
                }

                BrClientReportArchiveHandler.XlrBaClientArchive archive = new BrClientReportArchiveHandler.XlrBaClientArchive();
                // The archive row is registered in the archive container before its fields are
                // set, so SaveContexts sends the filled-in row.
                archiveService.AddBaClientArchive(crudContainer, archive);
                archive.ClientFileObjKey = uploadFile.Objkey;
                archive.FileName = reportName + "." + ReportController.GetFileExtension();
                archive.Description = String.Format(Resources.MSGBAEXPORTARCHIVEDISCRIPTION, offlineFileName);
                archive.OfflineExportFileName = offlineFileName;
                archive.OfflineExportPath = offlinePath;
                // Records the local machine name and the id of the template currently open
                // alongside the offline export details.
                archive.OfflineExportMachineId = Environment.MachineName;
                archive.ExcelVersion = ReportController.GetExcelFileVersion((int)Globals.MainWorkbook.FileFormat).ToString();
                archive.TemplateId = ReportController.OpenedTemplateId;
                archiveService.SaveContexts(crudContainer);
                // InstanceId is read after SaveContexts. If it is empty, 0 is returned.
                instanceId = (int)(archive.InstanceId.HasValue ? archive.InstanceId.Value : 0);
            }
            return instanceId;
        }

        /// <summary>
        /// Writes the archived file into the temp folder and reports the path through filepath. The
        /// exception flag is only ever set to true, so on success it keeps the caller's value.
        /// </summary>
        public static void DownloadReportFromArchive(int instanceId, ref string filepath,ref bool exception)
        {
            try
            {
                ICrudContainer<IBrClientReportArchiveService> crudContainer;

                DataServiceCollection<BrClientReportArchiveHandler.XlrBaClientArchive> archive;
                archive = ServerAccessor.Instance.QueryXlrBaClientArchive(out crudContainer, Convert.ToDecimal(instanceId), false);
                    
                // The file is written only when exactly one row matches. Otherwise filepath and
                // the flag stay as the caller passed them.
                if (archive.Count == 1)
                {
                    // The temp file takes the archive's file name without its folder, and
                    // FileMode.Create overwrites any earlier copy.
                    filepath = Path.Combine(Path.GetTempPath(), Path.GetFileName(archive[0].FileName));
                    using (Stream fileStream = new FileStream(filepath, FileMode.Create))
                    {
                        using (Stream templateStream = ServerAccessor.Instance.GetReportFileStream(crudContainer, archive[0]))
                        {
                            templateStream.CopyTo(fileStream);
                        }
                    }
                }

            }catch(Exception ex)
            {
                // If the failure came before filepath was assigned, the name check uses the path
                // the caller passed in.
                String fileName = Path.GetFileName(filepath);
                exception = true;
                foreach (Microsoft.Office.Interop.Excel.Workbook wb in ReportController.Application.Workbooks)
                {
                    if (wb.Name == fileName)
                    {
                        System.Windows.Forms.MessageBox.Show(string.Format(Resources.MSGPREVENTOPENREPORTSWITHSAMENAME, fileName), ReportController.ApplicationName,
                             System.Windows.Forms.MessageBoxButtons.OK,
                             System.Windows.Forms.MessageBoxIcon.Error);
                        return;
                    }
                }
                ErrorManager.Report(ex);
            }
        }

        /// <summary>
        /// Writes the template id onto the template, every DSOD, each set, and every criterion,
        /// display item, grouping, sorting and parameter, so the whole graph carries one id. The
        /// description is always replaced; folder and version change only when given.
        /// </summary>
        private static void MarkTemplate(BrClientReportExecutionHandler.XlrTemplate template, string id, string description, string version=null,string folderPath = null)
        {
            template.TemplateId = id;
            template.Description = description;
            if(folderPath!=null)
            {
                template.FolderPath = folderPath;
            }
            if (version != null)
            {
                template.ReportVersionId = version;
            }
                
            foreach (var dsod in template.Dsods)
            {
                dsod.TemplateId = id;
                foreach (var set in dsod.Sets)
                {
                    set.TemplateId = id;
                    foreach (var criteria in set.Criterias)
                    {
                        criteria.TemplateId = id;
                    }
                    foreach (var displayItem in set.DisplayItems)
                    {
                        displayItem.TemplateId = id;
                    }
                    foreach (var grouping in set.Groupings)
                    {
                        grouping.TemplateId = id;
                    }
                    foreach (var sorting in set.Sortings)
                    {
                        sorting.TemplateId = id;
                    }
                }
            }

            // Scan for parameters
            ParameterController.ScanForUsedParameters(false, false, null);

            foreach (var parameter in template.Parameters)
            {
                parameter.TemplateId = id;
            }
        }
    }
}
