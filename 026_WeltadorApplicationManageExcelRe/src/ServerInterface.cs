/*
 * Exposes the Excel-report server activities as typed C# calls. The context constructor builds one
 * ElredorActivityCommand per activity, names it "Group.Method", and gives all of them the same
 * context. Each interface method then takes one of four shapes. It packs scalars, records and
 * tables into a named ElredorDataRow, runs it with ExecuteNonQuery and reads the outputs back from
 * the same row. Or it hands a whole record in and a fresh record out, or passes a record for the
 * command to work on in place. Query methods wrap a condition, options and a destination table and
 * run ExecuteReader. Every interface method is an explicit implementation, so callers reach them
 * through the interface-typed properties, each of which returns this same object.
 */
namespace Weltador.Application.ManageExcelReport
{

   /// <summary>
   /// One class implements every Excel-report interface at once. Several interfaces declare methods
   /// with the same names, such as ListDesignTemplate, GetLov, GetReportStructure and
   /// SaveStructureRequest. Explicit implementation keeps those apart: each copy is bound to its
   /// own command field and activity name. The interface a caller goes through therefore decides
   /// which server activity runs, even when the arguments are identical.
   /// </summary>
   internal class ServerInterface : Weltador.Elredor.AccessProvider.Activity.ElredorActivityHandlerBase, Weltador.Application.ManageExcelReport.IAnalyzeXlrResult, Weltador.Application.ManageExcelReport.IArchiveXlrClientReport, Weltador.Application.ManageExcelReport.IBrowseContextSubstitutionVariables, Weltador.Application.ManageExcelReport.IBrowseSystemParameters, Weltador.Application.ManageExcelReport.IDesignXlrReport, Weltador.Application.ManageExcelReport.IExecuteXlrReport, Weltador.Application.ManageExcelReport.IManageXlrReport, Weltador.Application.ManageExcelReport.IOrderXlrReport, Weltador.Application.ManageExcelReport.IUserGrants, Weltador.Application.ManageExcelReport.IXlrFunctionalParameterBrowser, Weltador.Application.ManageExcelReport.IXlrPublish, Weltador.Application.ManageExcelReport.IXlrQueryGlobalParameter, Weltador.Application.ManageExcelReport.IXlrReportUpgManager, Weltador.Application.ManageExcelReport.IXlrStartupSupport, Weltador.Application.ManageExcelReport.IXlrUnpublish, Weltador.Application.ManageExcelReport.IXlrWbContentManager, Weltador.Application.ManageExcelReport.IXlrWbManager, Weltador.Application.ManageExcelReport.IXlrWbResponseManager
   {
      /// <summary>
      /// Each field holds the command for one remote activity, and the field name joins the
      /// interface group and the method name. The fields are assigned only in the context
      /// constructor and are not reassigned anywhere else in this class, so an instance keeps the
      /// same commands, and the same context, for its whole life.
      /// </summary>
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand analyzeXlrResultDsrdFromXmlReportData;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand analyzeXlrResultDsrdFromXmlReportDataAsXmlInBinaryCompressed;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand analyzeXlrResultGetWebApplicationRoot;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand analyzeXlrResultRequestDrillDownResult;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand analyzeXlrResultRequestZoomInResult;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand archiveXlrClientReportRemoveArchiveReport;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand archiveXlrClientReportSaveReportToArchive;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand archiveXlrClientReportSaveArchiveReportAccess;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand archiveXlrClientReportBatchSaveXlrBaClientArchive;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand archiveXlrClientReportQueryElredorUser;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand archiveXlrClientReportQueryUserGroupBase;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand archiveXlrClientReportQueryXlrBaClientArchive;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand archiveXlrClientReportQueryXlrBaClientArchiveDist;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand archiveXlrClientReportSaveXlrBaClientArchive;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand archiveXlrClientReportSaveXlrBaClientArchiveDist;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand browseContextSubstitutionVariablesGetContextSubstitutionVariable;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand browseContextSubstitutionVariablesGetContextSubstitutionVariableValues;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand browseContextSubstitutionVariablesPopulateContextSubstitutionVariable;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand browseContextSubstitutionVariablesQueryContextSubstitutionVariable;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand browseSystemParametersGetXlrSystemParameter;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand browseSystemParametersPopulateXlrSystemParameter;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand browseSystemParametersQueryXlrSystemParameter;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand designXlrReportGetTemplateNew;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand designXlrReportBuildStructureResponse;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand designXlrReportGetDesignDocInfo;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand designXlrReportGetFactMap;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand designXlrReportGetLov;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand designXlrReportGetLovProperty;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand designXlrReportGetTemplate;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand designXlrReportGetTemplateFile;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand designXlrReportQueryXlrTemplate;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand designXlrReportListDesignTemplate;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand designXlrReportListSourceNavigator;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand designXlrReportListUserDesignTemplate;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand designXlrReportRequestTemplateResult;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand designXlrReportRequestTemplateResultAsXmlInBinary;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand designXlrReportSaveDesignTemplate;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand designXlrReportSaveStructureRequest;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand designXlrReportUpdateTemplateList;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand designXlrReportDeleteTemplate;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand designXlrReportUpdateDesignTemplate;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand designXlrReportGetReportStructure;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand designXlrReportSaveReportStructure;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand designXlrReportRequestPublishedTemplateAsIns;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand designXlrReportClearReportStructures;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand executeXlrReportExecuteReportTemplate;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand executeXlrReportExecuteReportTemplateAsXmlInBinaryCompressed;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand executeXlrReportGetLov;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand executeXlrReportGetLovProperty;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand executeXlrReportRequestTemplateResult;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand executeXlrReportRequestTemplateResultAsXmlInBinary;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand executeXlrReportSaveStructureRequest;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand manageXlrReportAccessCheck;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand orderXlrReportCreateExcelReportWithDsrd;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand orderXlrReportGetDsrd;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand orderXlrReportGetDsrdAsXmlInCompressedBinary;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand orderXlrReportGetReportToRender;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand orderXlrReportInitializeRenderingQueue;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand orderXlrReportSaveRenderedReport;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand orderXlrReportSetReportStatusToRR;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand orderXlrReportGetPublishedTemplate;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand orderXlrReportgetBaesRuntimeParameters;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand orderXlrReportSaveBaesMonitor;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand orderXlrReportAddServerLogMessage;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand userGrantsEnumeratePresObjects;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand userGrantsEnumerateReportGrants;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand userGrantsEnumerateSecurityInfo;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand userGrantsEnumerateSecurityInfoCached;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand userGrantsGetSecurityInfo;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand userGrantsEnumerateSystemPrivileges;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand userGrantsGetActivityGrants;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrFunctionalParameterBrowserGetXlrFunctionalParameter;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrFunctionalParameterBrowserPopulateXlrFunctionalParameter;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrFunctionalParameterBrowserQueryXlrFunctionalParameter;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrPublishListDesignTemplate;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrPublishSaveAndPublishTemplate;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrPublishSaveStructureRequest;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrPublishPublishSavedTemplate;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrQueryGlobalParameterGetXlrGlobalParameter;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrQueryGlobalParameterPopulateXlrGlobalParameter;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrQueryGlobalParameterQueryXlrGlobalParameter;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrReportUpgManagerGetXlrUpgReport;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrReportUpgManagerPopulateXlrUpgReport;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrReportUpgManagerQueryXlrUpgReport;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrReportUpgManagerGetReportByRowid;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrReportUpgManagerGetReportList;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrReportUpgManagerSaveUpgradedFileObject;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrReportUpgManagerGetReportFile;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrStartupSupportGetTemplate;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrStartupSupportGetTemplateFile;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrStartupSupportGetUsedLangCode;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrStartupSupportListDesignTemplate;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrStartupSupportListRecentTemplates;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrStartupSupportGetReportStructure;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrStartupSupportQueryXlrTemplate;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrUnpublishUnpublishTemplate;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrWbContentManagerSaveXlrWbContent;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrWbContentManagerPrepareXlrWbContent;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrWbContentManagerGetXlrWbContent;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrWbContentManagerPopulateXlrWbContent;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrWbContentManagerQueryXlrWbContent;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrWbManagerSaveXlrWbCollection;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrWbManagerPrepareXlrWbCollection;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrWbManagerGetXlrWbCollection;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrWbManagerPopulateXlrWbCollection;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrWbManagerQueryXlrWbCollection;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrWbManagerGetNewCollectionId;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrWbManagerProcessWriteBack;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrWbManagerPostWritebackData;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrWbResponseManagerGetXlrWbResponse;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrWbResponseManagerPopulateXlrWbResponse;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrWbResponseManagerQueryXlrWbResponse;
      private Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand xlrWbResponseManagerGetXlrWbSetDetailResp;

      /// <summary>
      /// Passes a null context to the base handler and creates none of the command fields. The
      /// interface methods all go through those fields, so an instance built this way is not ready
      /// to run activities; use the context constructor for real calls.
      /// </summary>
      public ServerInterface() : 
            base(((Weltador.Elredor.AccessProvider.Activity.ElredorActivityContext)null))
      {
      }

      /// <summary>
      /// Binds every command to the one context given here, so all activities run through the same
      /// context the base handler received. The constructor only builds command objects and sends
      /// nothing to the server. Adding a new activity means declaring a field, constructing it here
      /// with its "Group.Method" name and using it in the matching interface method.
      /// </summary>
      public ServerInterface(Weltador.Elredor.AccessProvider.Activity.ElredorActivityContext ctx) : 
            base(ctx)
      {
         // The string passed with the context is the activity name in "Interface.Method" form,
         // without the leading I. The method that uses this field is the one that runs it. If a
         // string here is edited, the command runs under the new name while the C# signature stays
         // the same, so the two must be kept in step by hand.
         this.analyzeXlrResultDsrdFromXmlReportData = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "AnalyzeXlrResult.DsrdFromXmlReportData");
         this.analyzeXlrResultDsrdFromXmlReportDataAsXmlInBinaryCompressed = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "AnalyzeXlrResult.DsrdFromXmlReportDataAsXmlInBinaryCompressed");
         this.analyzeXlrResultGetWebApplicationRoot = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "AnalyzeXlrResult.GetWebApplicationRoot");
         this.analyzeXlrResultRequestDrillDownResult = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "AnalyzeXlrResult.RequestDrillDownResult");
         this.analyzeXlrResultRequestZoomInResult = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "AnalyzeXlrResult.RequestZoomInResult");
         this.archiveXlrClientReportRemoveArchiveReport = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "ArchiveXlrClientReport.RemoveArchiveReport");
         this.archiveXlrClientReportSaveReportToArchive = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "ArchiveXlrClientReport.SaveReportToArchive");
         this.archiveXlrClientReportSaveArchiveReportAccess = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "ArchiveXlrClientReport.SaveArchiveReportAccess");
         this.archiveXlrClientReportBatchSaveXlrBaClientArchive = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "ArchiveXlrClientReport.BatchSaveXlrBaClientArchive");
         this.archiveXlrClientReportQueryElredorUser = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "ArchiveXlrClientReport.QueryElredorUser");
         this.archiveXlrClientReportQueryUserGroupBase = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "ArchiveXlrClientReport.QueryUserGroupBase");
         this.archiveXlrClientReportQueryXlrBaClientArchive = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "ArchiveXlrClientReport.QueryXlrBaClientArchive");
         this.archiveXlrClientReportQueryXlrBaClientArchiveDist = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "ArchiveXlrClientReport.QueryXlrBaClientArchiveDist");
         this.archiveXlrClientReportSaveXlrBaClientArchive = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "ArchiveXlrClientReport.SaveXlrBaClientArchive");
         this.archiveXlrClientReportSaveXlrBaClientArchiveDist = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "ArchiveXlrClientReport.SaveXlrBaClientArchiveDist");
         this.browseContextSubstitutionVariablesGetContextSubstitutionVariable = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "BrowseContextSubstitutionVariables.GetContextSubstitutionVariable");
         this.browseContextSubstitutionVariablesGetContextSubstitutionVariableValues = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "BrowseContextSubstitutionVariables.GetContextSubstitutionVariableValues");
         this.browseContextSubstitutionVariablesPopulateContextSubstitutionVariable = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "BrowseContextSubstitutionVariables.PopulateContextSubstitutionVariable");
         this.browseContextSubstitutionVariablesQueryContextSubstitutionVariable = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "BrowseContextSubstitutionVariables.QueryContextSubstitutionVariable");
         this.browseSystemParametersGetXlrSystemParameter = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "BrowseSystemParameters.GetXlrSystemParameter");
         this.browseSystemParametersPopulateXlrSystemParameter = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "BrowseSystemParameters.PopulateXlrSystemParameter");
         this.browseSystemParametersQueryXlrSystemParameter = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "BrowseSystemParameters.QueryXlrSystemParameter");
         this.designXlrReportGetTemplateNew = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "DesignXlrReport.GetTemplateNew");
         this.designXlrReportBuildStructureResponse = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "DesignXlrReport.BuildStructureResponse");
         this.designXlrReportGetDesignDocInfo = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "DesignXlrReport.GetDesignDocInfo");
         this.designXlrReportGetFactMap = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "DesignXlrReport.GetFactMap");
         this.designXlrReportGetLov = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "DesignXlrReport.GetLov");
         this.designXlrReportGetLovProperty = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "DesignXlrReport.GetLovProperty");
         this.designXlrReportGetTemplate = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "DesignXlrReport.GetTemplate");
         this.designXlrReportGetTemplateFile = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "DesignXlrReport.GetTemplateFile");
         this.designXlrReportQueryXlrTemplate = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "DesignXlrReport.QueryXlrTemplate");
         this.designXlrReportListDesignTemplate = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "DesignXlrReport.ListDesignTemplate");
         this.designXlrReportListSourceNavigator = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "DesignXlrReport.ListSourceNavigator");
         this.designXlrReportListUserDesignTemplate = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "DesignXlrReport.ListUserDesignTemplate");
         this.designXlrReportRequestTemplateResult = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "DesignXlrReport.RequestTemplateResult");
         this.designXlrReportRequestTemplateResultAsXmlInBinary = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "DesignXlrReport.RequestTemplateResultAsXmlInBinary");
         this.designXlrReportSaveDesignTemplate = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "DesignXlrReport.SaveDesignTemplate");
         this.designXlrReportSaveStructureRequest = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "DesignXlrReport.SaveStructureRequest");
         this.designXlrReportUpdateTemplateList = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "DesignXlrReport.UpdateTemplateList");
         this.designXlrReportDeleteTemplate = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "DesignXlrReport.DeleteTemplate");
         this.designXlrReportUpdateDesignTemplate = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "DesignXlrReport.UpdateDesignTemplate");
         this.designXlrReportGetReportStructure = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "DesignXlrReport.GetReportStructure");
         this.designXlrReportSaveReportStructure = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "DesignXlrReport.SaveReportStructure");
         this.designXlrReportRequestPublishedTemplateAsIns = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "DesignXlrReport.RequestPublishedTemplateAsIns");
         this.designXlrReportClearReportStructures = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "DesignXlrReport.ClearReportStructures");
         this.executeXlrReportExecuteReportTemplate = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "ExecuteXlrReport.ExecuteReportTemplate");
         this.executeXlrReportExecuteReportTemplateAsXmlInBinaryCompressed = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "ExecuteXlrReport.ExecuteReportTemplateAsXmlInBinaryCompressed");
         this.executeXlrReportGetLov = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "ExecuteXlrReport.GetLov");
         this.executeXlrReportGetLovProperty = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "ExecuteXlrReport.GetLovProperty");
         this.executeXlrReportRequestTemplateResult = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "ExecuteXlrReport.RequestTemplateResult");
         this.executeXlrReportRequestTemplateResultAsXmlInBinary = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "ExecuteXlrReport.RequestTemplateResultAsXmlInBinary");
         this.executeXlrReportSaveStructureRequest = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "ExecuteXlrReport.SaveStructureRequest");
         this.manageXlrReportAccessCheck = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "ManageXlrReport.AccessCheck");
         this.orderXlrReportCreateExcelReportWithDsrd = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "OrderXlrReport.CreateExcelReportWithDsrd");
         this.orderXlrReportGetDsrd = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "OrderXlrReport.GetDsrd");
         this.orderXlrReportGetDsrdAsXmlInCompressedBinary = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "OrderXlrReport.GetDsrdAsXmlInCompressedBinary");
         this.orderXlrReportGetReportToRender = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "OrderXlrReport.GetReportToRender");
         this.orderXlrReportInitializeRenderingQueue = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "OrderXlrReport.InitializeRenderingQueue");
         this.orderXlrReportSaveRenderedReport = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "OrderXlrReport.SaveRenderedReport");
         this.orderXlrReportSetReportStatusToRR = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "OrderXlrReport.SetReportStatusToRR");
         this.orderXlrReportGetPublishedTemplate = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "OrderXlrReport.GetPublishedTemplate");
         // This activity name starts its method part with a lower-case "get", matching the field
         // name and the interface method getBaesRuntimeParameters. Keep the exact casing when
         // editing, because the string is passed unchanged to the command.
         this.orderXlrReportgetBaesRuntimeParameters = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "OrderXlrReport.getBaesRuntimeParameters");
         this.orderXlrReportSaveBaesMonitor = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "OrderXlrReport.SaveBaesMonitor");
         this.orderXlrReportAddServerLogMessage = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "OrderXlrReport.AddServerLogMessage");
         this.userGrantsEnumeratePresObjects = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "UserGrants.EnumeratePresObjects");
         this.userGrantsEnumerateReportGrants = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "UserGrants.EnumerateReportGrants");
         this.userGrantsEnumerateSecurityInfo = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "UserGrants.EnumerateSecurityInfo");
         this.userGrantsEnumerateSecurityInfoCached = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "UserGrants.EnumerateSecurityInfoCached");
         this.userGrantsGetSecurityInfo = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "UserGrants.GetSecurityInfo");
         this.userGrantsEnumerateSystemPrivileges = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "UserGrants.EnumerateSystemPrivileges");
         this.userGrantsGetActivityGrants = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "UserGrants.GetActivityGrants");
         this.xlrFunctionalParameterBrowserGetXlrFunctionalParameter = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrFunctionalParameterBrowser.GetXlrFunctionalParameter");
         this.xlrFunctionalParameterBrowserPopulateXlrFunctionalParameter = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrFunctionalParameterBrowser.PopulateXlrFunctionalParameter");
         this.xlrFunctionalParameterBrowserQueryXlrFunctionalParameter = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrFunctionalParameterBrowser.QueryXlrFunctionalParameter");
         this.xlrPublishListDesignTemplate = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrPublish.ListDesignTemplate");
         this.xlrPublishSaveAndPublishTemplate = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrPublish.SaveAndPublishTemplate");
         this.xlrPublishSaveStructureRequest = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrPublish.SaveStructureRequest");
         this.xlrPublishPublishSavedTemplate = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrPublish.PublishSavedTemplate");
         this.xlrQueryGlobalParameterGetXlrGlobalParameter = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrQueryGlobalParameter.GetXlrGlobalParameter");
         this.xlrQueryGlobalParameterPopulateXlrGlobalParameter = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrQueryGlobalParameter.PopulateXlrGlobalParameter");
         this.xlrQueryGlobalParameterQueryXlrGlobalParameter = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrQueryGlobalParameter.QueryXlrGlobalParameter");
         this.xlrReportUpgManagerGetXlrUpgReport = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrReportUpgManager.GetXlrUpgReport");
         this.xlrReportUpgManagerPopulateXlrUpgReport = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrReportUpgManager.PopulateXlrUpgReport");
         this.xlrReportUpgManagerQueryXlrUpgReport = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrReportUpgManager.QueryXlrUpgReport");
         this.xlrReportUpgManagerGetReportByRowid = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrReportUpgManager.GetReportByRowid");
         this.xlrReportUpgManagerGetReportList = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrReportUpgManager.GetReportList");
         this.xlrReportUpgManagerSaveUpgradedFileObject = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrReportUpgManager.SaveUpgradedFileObject");
         this.xlrReportUpgManagerGetReportFile = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrReportUpgManager.GetReportFile");
         this.xlrStartupSupportGetTemplate = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrStartupSupport.GetTemplate");
         this.xlrStartupSupportGetTemplateFile = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrStartupSupport.GetTemplateFile");
         this.xlrStartupSupportGetUsedLangCode = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrStartupSupport.GetUsedLangCode");
         this.xlrStartupSupportListDesignTemplate = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrStartupSupport.ListDesignTemplate");
         this.xlrStartupSupportListRecentTemplates = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrStartupSupport.ListRecentTemplates");
         this.xlrStartupSupportGetReportStructure = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrStartupSupport.GetReportStructure");
         this.xlrStartupSupportQueryXlrTemplate = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrStartupSupport.QueryXlrTemplate");
         this.xlrUnpublishUnpublishTemplate = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrUnpublish.UnpublishTemplate");
         this.xlrWbContentManagerSaveXlrWbContent = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrWbContentManager.SaveXlrWbContent");
         this.xlrWbContentManagerPrepareXlrWbContent = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrWbContentManager.PrepareXlrWbContent");
         this.xlrWbContentManagerGetXlrWbContent = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrWbContentManager.GetXlrWbContent");
         this.xlrWbContentManagerPopulateXlrWbContent = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrWbContentManager.PopulateXlrWbContent");
         this.xlrWbContentManagerQueryXlrWbContent = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrWbContentManager.QueryXlrWbContent");
         this.xlrWbManagerSaveXlrWbCollection = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrWbManager.SaveXlrWbCollection");
         this.xlrWbManagerPrepareXlrWbCollection = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrWbManager.PrepareXlrWbCollection");
         this.xlrWbManagerGetXlrWbCollection = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrWbManager.GetXlrWbCollection");
         this.xlrWbManagerPopulateXlrWbCollection = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrWbManager.PopulateXlrWbCollection");
         this.xlrWbManagerQueryXlrWbCollection = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrWbManager.QueryXlrWbCollection");
         this.xlrWbManagerGetNewCollectionId = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrWbManager.GetNewCollectionId");
         this.xlrWbManagerProcessWriteBack = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrWbManager.ProcessWriteBack");
         this.xlrWbManagerPostWritebackData = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrWbManager.PostWritebackData");
         this.xlrWbResponseManagerGetXlrWbResponse = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrWbResponseManager.GetXlrWbResponse");
         this.xlrWbResponseManagerPopulateXlrWbResponse = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrWbResponseManager.PopulateXlrWbResponse");
         this.xlrWbResponseManagerQueryXlrWbResponse = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrWbResponseManager.QueryXlrWbResponse");
         this.xlrWbResponseManagerGetXlrWbSetDetailResp = new Weltador.Elredor.AccessProvider.Activity.ElredorActivityCommand(ctx, "XlrWbResponseManager.GetXlrWbSetDetailResp");
      }

      /// <summary>
      /// Returns this object typed as IAnalyzeXlrResult. Because the methods below are explicit
      /// interface implementations, they cannot be called on a ServerInterface reference directly;
      /// this property and its siblings are how a caller reaches them without a cast. Each property
      /// returns the same instance, so all groups share the commands and the context set up in the
      /// constructor.
      /// </summary>
      public Weltador.Application.ManageExcelReport.IAnalyzeXlrResult AnalyzeXlrResult
      {
         get
         {
            return this;
         }
      }

      public Weltador.Application.ManageExcelReport.IArchiveXlrClientReport ArchiveXlrClientReport
      {
         get
         {
            return this;
         }
      }

      public Weltador.Application.ManageExcelReport.IBrowseContextSubstitutionVariables BrowseContextSubstitutionVariables
      {
         get
         {
            return this;
         }
      }

      public Weltador.Application.ManageExcelReport.IBrowseSystemParameters BrowseSystemParameters
      {
         get
         {
            return this;
         }
      }

      public Weltador.Application.ManageExcelReport.IDesignXlrReport DesignXlrReport
      {
         get
         {
            return this;
         }
      }

      public Weltador.Application.ManageExcelReport.IExecuteXlrReport ExecuteXlrReport
      {
         get
         {
            return this;
         }
      }

      public Weltador.Application.ManageExcelReport.IManageXlrReport ManageXlrReport
      {
         get
         {
            return this;
         }
      }

      public Weltador.Application.ManageExcelReport.IOrderXlrReport OrderXlrReport
      {
         get
         {
            return this;
         }
      }

      public Weltador.Application.ManageExcelReport.IUserGrants UserGrants
      {
         get
         {
            return this;
         }
      }

      public Weltador.Application.ManageExcelReport.IXlrFunctionalParameterBrowser XlrFunctionalParameterBrowser
      {
         get
         {
            return this;
         }
      }

      /// <summary>
      /// Returns the same object as IXlrPublish. ListDesignTemplate and SaveStructureRequest are
      /// also reachable through DesignXlrReport and XlrStartupSupport, but through this property
      /// they run the XlrPublish activities instead. The property chosen therefore selects the
      /// server activity.
      /// </summary>
      public Weltador.Application.ManageExcelReport.IXlrPublish XlrPublish
      {
         get
         {
            return this;
         }
      }

      public Weltador.Application.ManageExcelReport.IXlrQueryGlobalParameter XlrQueryGlobalParameter
      {
         get
         {
            return this;
         }
      }

      public Weltador.Application.ManageExcelReport.IXlrReportUpgManager XlrReportUpgManager
      {
         get
         {
            return this;
         }
      }

      public Weltador.Application.ManageExcelReport.IXlrStartupSupport XlrStartupSupport
      {
         get
         {
            return this;
         }
      }

      public Weltador.Application.ManageExcelReport.IXlrUnpublish XlrUnpublish
      {
         get
         {
            return this;
         }
      }

      public Weltador.Application.ManageExcelReport.IXlrWbContentManager XlrWbContentManager
      {
         get
         {
            return this;
         }
      }

      public Weltador.Application.ManageExcelReport.IXlrWbManager XlrWbManager
      {
         get
         {
            return this;
         }
      }

      public Weltador.Application.ManageExcelReport.IXlrWbResponseManager XlrWbResponseManager
      {
         get
         {
            return this;
         }
      }

      /// <summary>
      /// Builds a parameter row, runs the command and returns the Dsrd the server placed in the
      /// row's "__RESULT" aggregate. The long resultKey travels as an ElredorIntegerAttribute and
      /// reportId as text. OrderXlrReport.GetDsrd takes the same arguments but runs a different
      /// activity.
      /// </summary>
      Weltador.Application.ManageExcelReport.Dsrd Weltador.Application.ManageExcelReport.IAnalyzeXlrResult.DsrdFromXmlReportData(long resultKey, string reportId)
      {
         // The row's name is the interface, method and "PARAMETERS" in upper case, separated by
         // underscores. Each method in this class builds a fresh row like this, so no parameter
         // values carry over from one call to the next.
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("ANALYZEXLRRESULT_DSRDFROMXMLREPORTDATA_PARAMETERS");
         // Declares "__RESULT" as an aggregate column and attaches the Dsrd schema before the
         // call. The result is a structured record, and the row needs to know its shape before the
         // command can fill it. GetValue on this column is later cast to Dsrd, so the schema and
         // the cast must name the same type.
         __pars.Columns.Add("__RESULT", Weltador.Elredor.Data.ElredorAttributeType.Aggregate).ContainedRecordMeta = Weltador.Application.ManageExcelReport.Dsrd.Schema;
         __pars.Add("ResultKey", new Weltador.Elredor.Data.ElredorIntegerAttribute(resultKey));
         __pars.Add("ReportId", new Weltador.Elredor.Data.ElredorTextAttribute(reportId));
         // ExecuteNonQuery receives the whole row, inputs and the declared result slot together.
         // The return statement then reads from this same row, which is how the output comes back.
         // No value is returned from the call itself.
         this.analyzeXlrResultDsrdFromXmlReportData.ExecuteNonQuery(__pars);
         // Unwraps the result in two steps. The indexer returns the column as an
         // ElredorAggregateAttribute, and GetValue returns the contained record, which is then
         // cast to Dsrd.
         return ((Weltador.Application.ManageExcelReport.Dsrd)(((Weltador.Elredor.Data.ElredorAggregateAttribute)(__pars["__RESULT"])).GetValue()));
      }

      /// <summary>
      /// Binary variant of DsrdFromXmlReportData with the same two inputs. It returns the result as
      /// a byte array instead of a Dsrd record, which lets a caller move the data without building
      /// the record.
      /// </summary>
      byte[] Weltador.Application.ManageExcelReport.IAnalyzeXlrResult.DsrdFromXmlReportDataAsXmlInBinaryCompressed(long resultKey, string reportId)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("ANALYZEXLRRESULT_DSRDFROMXMLREPORTDATAASXMLINBINARYCOMPRESSED_PARAMETERS");
         __pars.Add("ResultKey", new Weltador.Elredor.Data.ElredorIntegerAttribute(resultKey));
         __pars.Add("ReportId", new Weltador.Elredor.Data.ElredorTextAttribute(reportId));
         // Unlike the aggregate variant, no "__RESULT" column is declared before this call. The
         // next line still reads "__RESULT", so it relies on the execution to have added a binary
         // attribute under that name.
         this.analyzeXlrResultDsrdFromXmlReportDataAsXmlInBinaryCompressed.ExecuteNonQuery(__pars);
         return ((Weltador.Elredor.Data.ElredorBinaryAttribute)(__pars["__RESULT"])).GetValue();
      }

      /// <summary>
      /// Takes no inputs: the row is sent empty and only "__RESULT" is read back, as text,
      /// afterwards.
      /// </summary>
      string Weltador.Application.ManageExcelReport.IAnalyzeXlrResult.GetWebApplicationRoot()
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("ANALYZEXLRRESULT_GETWEBAPPLICATIONROOT_PARAMETERS");
         this.analyzeXlrResultGetWebApplicationRoot.ExecuteNonQuery(__pars);
         // Text results are read through ElredorAlphaAttribute after the cast to ElredorTextAttribute. The
         // same two-step cast is used for every string output in this class.
         return ((Weltador.Elredor.Data.ElredorAlphaAttribute)(((Weltador.Elredor.Data.ElredorTextAttribute)(__pars["__RESULT"])))).GetValue();
      }

      /// <summary>
      /// Three inputs go into the row. The fact id goes in as text, and the template and the
      /// parameter input each go in wrapped in an ElredorAggregateAttribute. The Dsrd comes back
      /// through the declared "__RESULT" aggregate, the same way as in DsrdFromXmlReportData.
      /// </summary>
      Weltador.Application.ManageExcelReport.Dsrd Weltador.Application.ManageExcelReport.IAnalyzeXlrResult.RequestDrillDownResult(string drillDownFromFactId, Weltador.Application.ManageExcelReport.XlrTemplate xlrTemplate, Weltador.Application.ManageExcelReport.XlrTemplateParamInput xlrTemplateParamInput)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("ANALYZEXLRRESULT_REQUESTDRILLDOWNRESULT_PARAMETERS");
         __pars.Columns.Add("__RESULT", Weltador.Elredor.Data.ElredorAttributeType.Aggregate).ContainedRecordMeta = Weltador.Application.ManageExcelReport.Dsrd.Schema;
         __pars.Add("DrillDownFromFactId", new Weltador.Elredor.Data.ElredorTextAttribute(drillDownFromFactId));
         // ElredorAggregateAttribute carries a whole record as one parameter. This is how
         // XlrTemplate and XlrTemplateParamInput, which hold many fields, fit into a single named
         // slot of the row.
         __pars.Add("XlrTemplate", new Weltador.Elredor.Data.ElredorAggregateAttribute(xlrTemplate));
         __pars.Add("XlrTemplateParamInput", new Weltador.Elredor.Data.ElredorAggregateAttribute(xlrTemplateParamInput));
         this.analyzeXlrResultRequestDrillDownResult.ExecuteNonQuery(__pars);
         return ((Weltador.Application.ManageExcelReport.Dsrd)(((Weltador.Elredor.Data.ElredorAggregateAttribute)(__pars["__RESULT"])).GetValue()));
      }

      /// <summary>
      /// The same as RequestDrillDownResult without the fact id: only the template and its
      /// parameter input are sent, and a Dsrd comes back from "__RESULT".
      /// </summary>
      Weltador.Application.ManageExcelReport.Dsrd Weltador.Application.ManageExcelReport.IAnalyzeXlrResult.RequestZoomInResult(Weltador.Application.ManageExcelReport.XlrTemplate xlrTemplate, Weltador.Application.ManageExcelReport.XlrTemplateParamInput xlrTemplateParamInput)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("ANALYZEXLRRESULT_REQUESTZOOMINRESULT_PARAMETERS");
         __pars.Columns.Add("__RESULT", Weltador.Elredor.Data.ElredorAttributeType.Aggregate).ContainedRecordMeta = Weltador.Application.ManageExcelReport.Dsrd.Schema;
         __pars.Add("XlrTemplate", new Weltador.Elredor.Data.ElredorAggregateAttribute(xlrTemplate));
         __pars.Add("XlrTemplateParamInput", new Weltador.Elredor.Data.ElredorAggregateAttribute(xlrTemplateParamInput));
         this.analyzeXlrResultRequestZoomInResult.ExecuteNonQuery(__pars);
         return ((Weltador.Application.ManageExcelReport.Dsrd)(((Weltador.Elredor.Data.ElredorAggregateAttribute)(__pars["__RESULT"])).GetValue()));
      }

      /// <summary>
      /// instanceId is a double and goes in as an ElredorNumberAttribute, not the integer attribute
      /// used for long keys elsewhere. Nothing is read back, so the only sign of failure is
      /// whatever ExecuteNonQuery itself raises.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IArchiveXlrClientReport.RemoveArchiveReport(double instanceId)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("ARCHIVEXLRCLIENTREPORT_REMOVEARCHIVEREPORT_PARAMETERS");
         __pars.Add("InstanceId", new Weltador.Elredor.Data.ElredorNumberAttribute(instanceId));
         this.archiveXlrClientReportRemoveArchiveReport.ExecuteNonQuery(__pars);
      }

      /// <summary>
      /// Sends three inputs of different kinds in one row: archive info as an aggregate, the access
      /// members as an array, and the report file as raw bytes. It returns the saved archive record
      /// from "__RESULT", whose schema is declared up front as XlrBaClientArchive.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrBaClientArchive Weltador.Application.ManageExcelReport.IArchiveXlrClientReport.SaveReportToArchive(Weltador.Application.ManageExcelReport.XlrBaClientArchiveInfo xlrBaClientArchiveInfo, Weltador.Application.ManageExcelReport.ReportAccessMemberTable members, byte[] reportFile)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("ARCHIVEXLRCLIENTREPORT_SAVEREPORTTOARCHIVE_PARAMETERS");
         __pars.Columns.Add("__RESULT", Weltador.Elredor.Data.ElredorAttributeType.Aggregate).ContainedRecordMeta = Weltador.Application.ManageExcelReport.XlrBaClientArchive.Schema;
         __pars.Add("XlrBaClientArchiveInfo", new Weltador.Elredor.Data.ElredorAggregateAttribute(xlrBaClientArchiveInfo));
         // ElredorArrayAttribute wraps a whole table, so every member row is sent under the single
         // name "Members".
         __pars.Add("Members", new Weltador.Elredor.Data.ElredorArrayAttribute(members));
         // The report file bytes travel as an ElredorBinaryAttribute in the same row as the
         // metadata, so the file and its description reach the server in one call.
         __pars.Add("ReportFile", new Weltador.Elredor.Data.ElredorBinaryAttribute(reportFile));
         this.archiveXlrClientReportSaveReportToArchive.ExecuteNonQuery(__pars);
         return ((Weltador.Application.ManageExcelReport.XlrBaClientArchive)(((Weltador.Elredor.Data.ElredorAggregateAttribute)(__pars["__RESULT"])).GetValue()));
      }

      /// <summary>
      /// Sends the members to add and the members to remove as two separate array parameters for
      /// one archive instance. It returns the archive's distribution table from "__RESULT".
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrBaClientArchiveDistTable Weltador.Application.ManageExcelReport.IArchiveXlrClientReport.SaveArchiveReportAccess(double instanceId, Weltador.Application.ManageExcelReport.ReportAccessMemberTable newMembers, Weltador.Application.ManageExcelReport.ReportAccessMemberTable removedMembers)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("ARCHIVEXLRCLIENTREPORT_SAVEARCHIVEREPORTACCESS_PARAMETERS");
         // The result is declared as an Array column rather than an Aggregate, with
         // XlrBaClientArchiveDist as the row schema. That is why the return reads an
         // ElredorArrayAttribute and casts its value to the Dist table type.
         __pars.Columns.Add("__RESULT", Weltador.Elredor.Data.ElredorAttributeType.Array).ContainedRecordMeta = Weltador.Application.ManageExcelReport.XlrBaClientArchiveDist.Schema;
         __pars.Add("InstanceId", new Weltador.Elredor.Data.ElredorNumberAttribute(instanceId));
         __pars.Add("NewMembers", new Weltador.Elredor.Data.ElredorArrayAttribute(newMembers));
         __pars.Add("RemovedMembers", new Weltador.Elredor.Data.ElredorArrayAttribute(removedMembers));
         this.archiveXlrClientReportSaveArchiveReportAccess.ExecuteNonQuery(__pars);
         return ((Weltador.Application.ManageExcelReport.XlrBaClientArchiveDistTable)(((Weltador.Elredor.Data.ElredorArrayAttribute)(__pars["__RESULT"])).GetValue()));
      }

      /// <summary>
      /// Passes the table itself as the input record and null as the output, so no parameter row is
      /// built and nothing is read back. This is the batch counterpart of SaveXlrBaClientArchive,
      /// which takes one record by ref.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IArchiveXlrClientReport.BatchSaveXlrBaClientArchive(Weltador.Application.ManageExcelReport.XlrBaClientArchiveTable xlrBaClientArchiveList)
      {
         this.archiveXlrClientReportBatchSaveXlrBaClientArchive.ExecuteNonQuery(xlrBaClientArchiveList, null);
      }

      /// <summary>
      /// Convenience overload. It creates a new result table, lets the four-argument overload fill
      /// it and returns it.
      /// </summary>
      Weltador.Application.ManageExcelReport.ElredorUserTable Weltador.Application.ManageExcelReport.IArchiveXlrClientReport.QueryElredorUser(Weltador.Application.ManageExcelReport.ElredorUser condition, Weltador.Elredor.Data.ElredorQueryOptions options)
      {
         // The call on the next line casts this to IArchiveXlrClientReport. The overloads are
         // explicit interface implementations, so they cannot be called on this without that cast,
         // and the cast selects the overload that takes a destination table.
         Weltador.Application.ManageExcelReport.ElredorUserTable __result = new Weltador.Application.ManageExcelReport.ElredorUserTable();
         ((Weltador.Application.ManageExcelReport.IArchiveXlrClientReport)(this)).QueryElredorUser(condition, options, __result);
         // The table is returned in whatever state the reader left it. When the query matches
         // nothing, it stays as it was constructed.
         return __result;
      }

      /// <summary>
      /// Wraps the condition record, the query options and the caller's destination table in one
      /// ElredorActivityQueryRow and runs it with ExecuteReader. The rows arrive in the destination
      /// itself, so a caller can supply its own table instead of taking a new one.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IArchiveXlrClientReport.QueryElredorUser(Weltador.Application.ManageExcelReport.ElredorUser condition, Weltador.Elredor.Data.ElredorQueryOptions options, Weltador.Application.ManageExcelReport.ElredorUserTable destination)
      {
         this.archiveXlrClientReportQueryElredorUser.ExecuteReader(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// Same two-overload pattern as QueryElredorUser, for user group base records: a new table is
      /// filled through the destination overload and returned.
      /// </summary>
      Weltador.Application.ManageExcelReport.UserGroupBaseTable Weltador.Application.ManageExcelReport.IArchiveXlrClientReport.QueryUserGroupBase(Weltador.Application.ManageExcelReport.UserGroupBase condition, Weltador.Elredor.Data.ElredorQueryOptions options)
      {
         Weltador.Application.ManageExcelReport.UserGroupBaseTable __result = new Weltador.Application.ManageExcelReport.UserGroupBaseTable();
         ((Weltador.Application.ManageExcelReport.IArchiveXlrClientReport)(this)).QueryUserGroupBase(condition, options, __result);
         return __result;
      }

      /// <summary>
      /// Runs the query through ExecuteReader, with the condition, the options and the destination
      /// packed into one query row.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IArchiveXlrClientReport.QueryUserGroupBase(Weltador.Application.ManageExcelReport.UserGroupBase condition, Weltador.Elredor.Data.ElredorQueryOptions options, Weltador.Application.ManageExcelReport.UserGroupBaseTable destination)
      {
         this.archiveXlrClientReportQueryUserGroupBase.ExecuteReader(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// Returns a new XlrBaClientArchiveTable filled by the destination overload below.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrBaClientArchiveTable Weltador.Application.ManageExcelReport.IArchiveXlrClientReport.QueryXlrBaClientArchive(Weltador.Application.ManageExcelReport.XlrBaClientArchive condition, Weltador.Elredor.Data.ElredorQueryOptions options)
      {
         Weltador.Application.ManageExcelReport.XlrBaClientArchiveTable __result = new Weltador.Application.ManageExcelReport.XlrBaClientArchiveTable();
         ((Weltador.Application.ManageExcelReport.IArchiveXlrClientReport)(this)).QueryXlrBaClientArchive(condition, options, __result);
         return __result;
      }

      /// <summary>
      /// Queries archive records that match the given condition record and writes the rows into the
      /// destination table.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IArchiveXlrClientReport.QueryXlrBaClientArchive(Weltador.Application.ManageExcelReport.XlrBaClientArchive condition, Weltador.Elredor.Data.ElredorQueryOptions options, Weltador.Application.ManageExcelReport.XlrBaClientArchiveTable destination)
      {
         this.archiveXlrClientReportQueryXlrBaClientArchive.ExecuteReader(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// Returns a new distribution table filled by the destination overload below.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrBaClientArchiveDistTable Weltador.Application.ManageExcelReport.IArchiveXlrClientReport.QueryXlrBaClientArchiveDist(Weltador.Application.ManageExcelReport.XlrBaClientArchiveDist condition, Weltador.Elredor.Data.ElredorQueryOptions options)
      {
         Weltador.Application.ManageExcelReport.XlrBaClientArchiveDistTable __result = new Weltador.Application.ManageExcelReport.XlrBaClientArchiveDistTable();
         ((Weltador.Application.ManageExcelReport.IArchiveXlrClientReport)(this)).QueryXlrBaClientArchiveDist(condition, options, __result);
         return __result;
      }

      /// <summary>
      /// Queries distribution records and writes them into the destination table through
      /// ExecuteReader.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IArchiveXlrClientReport.QueryXlrBaClientArchiveDist(Weltador.Application.ManageExcelReport.XlrBaClientArchiveDist condition, Weltador.Elredor.Data.ElredorQueryOptions options, Weltador.Application.ManageExcelReport.XlrBaClientArchiveDistTable destination)
      {
         this.archiveXlrClientReportQueryXlrBaClientArchiveDist.ExecuteReader(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// The record is passed straight to the command, with no parameter row, and the ref parameter
      /// is never reassigned here. The caller's variable therefore still points at the same object
      /// afterwards, and any change from the save shows up only inside that object.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IArchiveXlrClientReport.SaveXlrBaClientArchive(ref Weltador.Application.ManageExcelReport.XlrBaClientArchive xlrBaClientArchive)
      {
         this.archiveXlrClientReportSaveXlrBaClientArchive.ExecuteNonQuery(xlrBaClientArchive);
      }

      /// <summary>
      /// Same in-place save as SaveXlrBaClientArchive, but for one distribution record. The
      /// caller's reference is left unchanged.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IArchiveXlrClientReport.SaveXlrBaClientArchiveDist(ref Weltador.Application.ManageExcelReport.XlrBaClientArchiveDist xlrBaClientArchiveDist)
      {
         this.archiveXlrClientReportSaveXlrBaClientArchiveDist.ExecuteNonQuery(xlrBaClientArchiveDist);
      }

      /// <summary>
      /// Record-in, record-out. The argument is the input, and a freshly constructed record is
      /// passed as the output for the command to fill. The caller's argument is not the returned
      /// object, so it keeps its own values.
      /// </summary>
      Weltador.Application.ManageExcelReport.ContextSubstitutionVariable Weltador.Application.ManageExcelReport.IBrowseContextSubstitutionVariables.GetContextSubstitutionVariable(Weltador.Application.ManageExcelReport.ContextSubstitutionVariable contextSubstitutionVariable)
      {
         Weltador.Application.ManageExcelReport.ContextSubstitutionVariable __result = new Weltador.Application.ManageExcelReport.ContextSubstitutionVariable();
         this.browseContextSubstitutionVariablesGetContextSubstitutionVariable.ExecuteNonQuery(contextSubstitutionVariable, __result);
         return __result;
      }

      /// <summary>
      /// The same input and output pattern applied to whole tables. The variables table goes in,
      /// and a new table of the same type comes back filled.
      /// </summary>
      Weltador.Application.ManageExcelReport.ContextSubstitutionVariableValueTable Weltador.Application.ManageExcelReport.IBrowseContextSubstitutionVariables.GetContextSubstitutionVariableValues(Weltador.Application.ManageExcelReport.ContextSubstitutionVariableValueTable variables)
      {
         Weltador.Application.ManageExcelReport.ContextSubstitutionVariableValueTable __result = new Weltador.Application.ManageExcelReport.ContextSubstitutionVariableValueTable();
         this.browseContextSubstitutionVariablesGetContextSubstitutionVariableValues.ExecuteNonQuery(variables, __result);
         return __result;
      }

      /// <summary>
      /// Same shape as GetContextSubstitutionVariable, but it runs the Populate activity. The two
      /// differ only in which activity runs.
      /// </summary>
      Weltador.Application.ManageExcelReport.ContextSubstitutionVariable Weltador.Application.ManageExcelReport.IBrowseContextSubstitutionVariables.PopulateContextSubstitutionVariable(Weltador.Application.ManageExcelReport.ContextSubstitutionVariable contextSubstitutionVariable)
      {
         Weltador.Application.ManageExcelReport.ContextSubstitutionVariable __result = new Weltador.Application.ManageExcelReport.ContextSubstitutionVariable();
         this.browseContextSubstitutionVariablesPopulateContextSubstitutionVariable.ExecuteNonQuery(contextSubstitutionVariable, __result);
         return __result;
      }

      /// <summary>
      /// Returns a new variable table filled by the destination overload below.
      /// </summary>
      Weltador.Application.ManageExcelReport.ContextSubstitutionVariableTable Weltador.Application.ManageExcelReport.IBrowseContextSubstitutionVariables.QueryContextSubstitutionVariable(Weltador.Application.ManageExcelReport.ContextSubstitutionVariable condition, Weltador.Elredor.Data.ElredorQueryOptions options)
      {
         Weltador.Application.ManageExcelReport.ContextSubstitutionVariableTable __result = new Weltador.Application.ManageExcelReport.ContextSubstitutionVariableTable();
         ((Weltador.Application.ManageExcelReport.IBrowseContextSubstitutionVariables)(this)).QueryContextSubstitutionVariable(condition, options, __result);
         return __result;
      }

      /// <summary>
      /// Runs the variable query through ExecuteReader into the caller's destination table.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IBrowseContextSubstitutionVariables.QueryContextSubstitutionVariable(Weltador.Application.ManageExcelReport.ContextSubstitutionVariable condition, Weltador.Elredor.Data.ElredorQueryOptions options, Weltador.Application.ManageExcelReport.ContextSubstitutionVariableTable destination)
      {
         this.browseContextSubstitutionVariablesQueryContextSubstitutionVariable.ExecuteReader(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// Record-in, record-out fetch of one system parameter into a newly created
      /// XlrSystemParameter.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrSystemParameter Weltador.Application.ManageExcelReport.IBrowseSystemParameters.GetXlrSystemParameter(Weltador.Application.ManageExcelReport.XlrSystemParameter xlrSystemParameter)
      {
         Weltador.Application.ManageExcelReport.XlrSystemParameter __result = new Weltador.Application.ManageExcelReport.XlrSystemParameter();
         this.browseSystemParametersGetXlrSystemParameter.ExecuteNonQuery(xlrSystemParameter, __result);
         return __result;
      }

      /// <summary>
      /// Populate counterpart of GetXlrSystemParameter, with the same fresh output record.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrSystemParameter Weltador.Application.ManageExcelReport.IBrowseSystemParameters.PopulateXlrSystemParameter(Weltador.Application.ManageExcelReport.XlrSystemParameter xlrSystemParameter)
      {
         Weltador.Application.ManageExcelReport.XlrSystemParameter __result = new Weltador.Application.ManageExcelReport.XlrSystemParameter();
         this.browseSystemParametersPopulateXlrSystemParameter.ExecuteNonQuery(xlrSystemParameter, __result);
         return __result;
      }

      /// <summary>
      /// Returns a new system parameter table filled by the destination overload below.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrSystemParameterTable Weltador.Application.ManageExcelReport.IBrowseSystemParameters.QueryXlrSystemParameter(Weltador.Application.ManageExcelReport.XlrSystemParameter condition, Weltador.Elredor.Data.ElredorQueryOptions options)
      {
         Weltador.Application.ManageExcelReport.XlrSystemParameterTable __result = new Weltador.Application.ManageExcelReport.XlrSystemParameterTable();
         ((Weltador.Application.ManageExcelReport.IBrowseSystemParameters)(this)).QueryXlrSystemParameter(condition, options, __result);
         return __result;
      }

      /// <summary>
      /// Queries system parameters into the destination table.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IBrowseSystemParameters.QueryXlrSystemParameter(Weltador.Application.ManageExcelReport.XlrSystemParameter condition, Weltador.Elredor.Data.ElredorQueryOptions options, Weltador.Application.ManageExcelReport.XlrSystemParameterTable destination)
      {
         this.browseSystemParametersQueryXlrSystemParameter.ExecuteReader(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// Sends the given template as input and returns a new XlrTemplate that the command filled.
      /// The input object is left as a separate instance.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrTemplate Weltador.Application.ManageExcelReport.IDesignXlrReport.GetTemplateNew(Weltador.Application.ManageExcelReport.XlrTemplate xlrTemplate)
      {
         Weltador.Application.ManageExcelReport.XlrTemplate __result = new Weltador.Application.ManageExcelReport.XlrTemplate();
         this.designXlrReportGetTemplateNew.ExecuteNonQuery(xlrTemplate, __result);
         return __result;
      }

      /// <summary>
      /// xlrStructRequest is both input and output. The method sends it, runs the command and then
      /// hands the updated request back to the caller. It does that in one of two ways, depending
      /// on whether the caller passed null, and returns the XlrStructResponse from "__RESULT" at
      /// the end.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrStructResponse Weltador.Application.ManageExcelReport.IDesignXlrReport.BuildStructureResponse(ref Weltador.Application.ManageExcelReport.XlrStructRequest xlrStructRequest)
      {
         // One row carries the request in and out and also holds the response slot, so all three
         // move in the single ExecuteNonQuery call.
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("DESIGNXLRREPORT_BUILDSTRUCTURERESPONSE_PARAMETERS");
         __pars.Columns.Add("__RESULT", Weltador.Elredor.Data.ElredorAttributeType.Aggregate).ContainedRecordMeta = Weltador.Application.ManageExcelReport.XlrStructResponse.Schema;
         // The request is cast to ElredorDataRow before the null test, so the comparison uses
         // ElredorDataRow's equality rather than any operator defined on XlrStructRequest. The
         // same test is repeated after the call to pick the matching way of reading the output.
         if (((Weltador.Elredor.Data.ElredorDataRow)(xlrStructRequest)) == null)
         {
            // With no request to add, the method declares an empty aggregate column with the
            // XlrStructRequest schema. The command then has a typed slot to write the request
            // into, and the later read finds a column under this name.
            __pars.Columns.Add("XlrStructRequest", Weltador.Elredor.Data.ElredorAttributeType.Aggregate).ContainedRecordMeta = Weltador.Application.ManageExcelReport.XlrStructRequest.Schema;
         }
         else
         {
            // A non-null request is added as its aggregate value, so the command starts from the
            // caller's data.
            __pars.Add("XlrStructRequest", new Weltador.Elredor.Data.ElredorAggregateAttribute(xlrStructRequest));
         }
         // After this call the "XlrStructRequest" column holds the updated request and "__RESULT"
         // holds the response. Both are read from the row that follows.
         this.designXlrReportBuildStructureResponse.ExecuteNonQuery(__pars);
         // This tests the same condition as before the call, because xlrStructRequest has not been
         // reassigned in between.
         if (((Weltador.Elredor.Data.ElredorDataRow)(xlrStructRequest)) == null)
         {
            // For a null input the caller's variable is replaced by the record produced in the
            // row. For example, a caller that passes null gets back a new XlrStructRequest object
            // in its ref variable.
            xlrStructRequest = ((Weltador.Application.ManageExcelReport.XlrStructRequest)(((Weltador.Elredor.Data.ElredorAggregateAttribute)(__pars["XlrStructRequest"])).GetValue()));
         }
         else
         {
            // For a non-null input the existing object is refreshed with LoadDataRow instead of
            // being replaced. Other references the caller holds to that object therefore see the
            // same updated values.
            xlrStructRequest.LoadDataRow(((Weltador.Elredor.Data.ElredorAggregateAttribute)(__pars["XlrStructRequest"])).GetValue());
         }
         // The response is read last, from the "__RESULT" column declared with the
         // XlrStructResponse schema.
         return ((Weltador.Application.ManageExcelReport.XlrStructResponse)(((Weltador.Elredor.Data.ElredorAggregateAttribute)(__pars["__RESULT"])).GetValue()));
      }

      /// <summary>
      /// Takes no input: null is passed as the input record, and a new XlrTemplateBasic is filled
      /// and returned.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrTemplateBasic Weltador.Application.ManageExcelReport.IDesignXlrReport.GetDesignDocInfo()
      {
         Weltador.Application.ManageExcelReport.XlrTemplateBasic __result = new Weltador.Application.ManageExcelReport.XlrTemplateBasic();
         this.designXlrReportGetDesignDocInfo.ExecuteNonQuery(null, __result);
         return __result;
      }

      /// <summary>
      /// Sends the fact map request as the input record and returns a new XlrFactMap filled by the
      /// command.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrFactMap Weltador.Application.ManageExcelReport.IDesignXlrReport.GetFactMap(Weltador.Application.ManageExcelReport.FactMapRequest factMapRequest)
      {
         Weltador.Application.ManageExcelReport.XlrFactMap __result = new Weltador.Application.ManageExcelReport.XlrFactMap();
         this.designXlrReportGetFactMap.ExecuteNonQuery(factMapRequest, __result);
         return __result;
      }

      /// <summary>
      /// Design-time list-of-values lookup. It sends the request and the template as two aggregates
      /// and returns an XlrLov from "__RESULT". ExecuteXlrReport.GetLov has the same signature but
      /// runs a separate activity.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrLov Weltador.Application.ManageExcelReport.IDesignXlrReport.GetLov(Weltador.Application.ManageExcelReport.XlrLovRequest xlrLovRequest, Weltador.Application.ManageExcelReport.XlrTemplate xlrTemplate)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("DESIGNXLRREPORT_GETLOV_PARAMETERS");
         __pars.Columns.Add("__RESULT", Weltador.Elredor.Data.ElredorAttributeType.Aggregate).ContainedRecordMeta = Weltador.Application.ManageExcelReport.XlrLov.Schema;
         __pars.Add("XlrLovRequest", new Weltador.Elredor.Data.ElredorAggregateAttribute(xlrLovRequest));
         __pars.Add("XlrTemplate", new Weltador.Elredor.Data.ElredorAggregateAttribute(xlrTemplate));
         this.designXlrReportGetLov.ExecuteNonQuery(__pars);
         return ((Weltador.Application.ManageExcelReport.XlrLov)(((Weltador.Elredor.Data.ElredorAggregateAttribute)(__pars["__RESULT"])).GetValue()));
      }

      /// <summary>
      /// A single record in and a single record out, so no parameter row is needed. The request
      /// goes in, and a new XlrLovProperty is filled.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrLovProperty Weltador.Application.ManageExcelReport.IDesignXlrReport.GetLovProperty(Weltador.Application.ManageExcelReport.XlrLovRequest xlrLovRequest)
      {
         Weltador.Application.ManageExcelReport.XlrLovProperty __result = new Weltador.Application.ManageExcelReport.XlrLovProperty();
         this.designXlrReportGetLovProperty.ExecuteNonQuery(xlrLovRequest, __result);
         return __result;
      }

      /// <summary>
      /// Returns a new XlrTemplate filled from the request record. XlrStartupSupport.GetTemplate
      /// has the same shape but runs under its own activity name.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrTemplate Weltador.Application.ManageExcelReport.IDesignXlrReport.GetTemplate(Weltador.Application.ManageExcelReport.XlrTemplateRequest xlrTemplateRequest)
      {
         Weltador.Application.ManageExcelReport.XlrTemplate __result = new Weltador.Application.ManageExcelReport.XlrTemplate();
         this.designXlrReportGetTemplate.ExecuteNonQuery(xlrTemplateRequest, __result);
         return __result;
      }

      /// <summary>
      /// Like GetTemplate, but the output record is an XlrTemplateFile, so the same request yields
      /// the file record instead of the template record.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrTemplateFile Weltador.Application.ManageExcelReport.IDesignXlrReport.GetTemplateFile(Weltador.Application.ManageExcelReport.XlrTemplateRequest xlrTemplateRequest)
      {
         Weltador.Application.ManageExcelReport.XlrTemplateFile __result = new Weltador.Application.ManageExcelReport.XlrTemplateFile();
         this.designXlrReportGetTemplateFile.ExecuteNonQuery(xlrTemplateRequest, __result);
         return __result;
      }

      /// <summary>
      /// Returns a new template table filled by the destination overload below.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrTemplateTable Weltador.Application.ManageExcelReport.IDesignXlrReport.QueryXlrTemplate(Weltador.Application.ManageExcelReport.XlrTemplate condition, Weltador.Elredor.Data.ElredorQueryOptions options)
      {
         Weltador.Application.ManageExcelReport.XlrTemplateTable __result = new Weltador.Application.ManageExcelReport.XlrTemplateTable();
         ((Weltador.Application.ManageExcelReport.IDesignXlrReport)(this)).QueryXlrTemplate(condition, options, __result);
         return __result;
      }

      /// <summary>
      /// Queries templates into the destination table through the DesignXlrReport activity.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IDesignXlrReport.QueryXlrTemplate(Weltador.Application.ManageExcelReport.XlrTemplate condition, Weltador.Elredor.Data.ElredorQueryOptions options, Weltador.Application.ManageExcelReport.XlrTemplateTable destination)
      {
         this.designXlrReportQueryXlrTemplate.ExecuteReader(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// The two flags go in as booleans, and the templates come back as an array in "__RESULT"
      /// with the XlrTemplate schema. IXlrPublish and IXlrStartupSupport declare the same method,
      /// and each copy runs a different activity.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrTemplateTable Weltador.Application.ManageExcelReport.IDesignXlrReport.ListDesignTemplate(bool includeSystemTemplates, bool sortByLatestDescending)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("DESIGNXLRREPORT_LISTDESIGNTEMPLATE_PARAMETERS");
         __pars.Columns.Add("__RESULT", Weltador.Elredor.Data.ElredorAttributeType.Array).ContainedRecordMeta = Weltador.Application.ManageExcelReport.XlrTemplate.Schema;
         __pars.Add("IncludeSystemTemplates", new Weltador.Elredor.Data.ElredorBoolAttribute(includeSystemTemplates));
         __pars.Add("SortByLatestDescending", new Weltador.Elredor.Data.ElredorBoolAttribute(sortByLatestDescending));
         this.designXlrReportListDesignTemplate.ExecuteNonQuery(__pars);
         return ((Weltador.Application.ManageExcelReport.XlrTemplateTable)(((Weltador.Elredor.Data.ElredorArrayAttribute)(__pars["__RESULT"])).GetValue()));
      }

      /// <summary>
      /// Takes no input. null is the input record and a new navigator table is the output, filled
      /// in place by the command.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrSourceNavigatorTable Weltador.Application.ManageExcelReport.IDesignXlrReport.ListSourceNavigator()
      {
         Weltador.Application.ManageExcelReport.XlrSourceNavigatorTable __result = new Weltador.Application.ManageExcelReport.XlrSourceNavigatorTable();
         this.designXlrReportListSourceNavigator.ExecuteNonQuery(null, __result);
         return __result;
      }

      /// <summary>
      /// Takes only the system-template flag, with no sort flag, and returns the template array
      /// from "__RESULT".
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrTemplateTable Weltador.Application.ManageExcelReport.IDesignXlrReport.ListUserDesignTemplate(bool includeSystemTemplates)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("DESIGNXLRREPORT_LISTUSERDESIGNTEMPLATE_PARAMETERS");
         __pars.Columns.Add("__RESULT", Weltador.Elredor.Data.ElredorAttributeType.Array).ContainedRecordMeta = Weltador.Application.ManageExcelReport.XlrTemplate.Schema;
         __pars.Add("IncludeSystemTemplates", new Weltador.Elredor.Data.ElredorBoolAttribute(includeSystemTemplates));
         this.designXlrReportListUserDesignTemplate.ExecuteNonQuery(__pars);
         return ((Weltador.Application.ManageExcelReport.XlrTemplateTable)(((Weltador.Elredor.Data.ElredorArrayAttribute)(__pars["__RESULT"])).GetValue()));
      }

      /// <summary>
      /// Design-time run of a template with its parameter input, returning the Dsrd from
      /// "__RESULT". IExecuteXlrReport has a method with the same signature that runs a different
      /// activity.
      /// </summary>
      Weltador.Application.ManageExcelReport.Dsrd Weltador.Application.ManageExcelReport.IDesignXlrReport.RequestTemplateResult(Weltador.Application.ManageExcelReport.XlrTemplate xlrTemplate, Weltador.Application.ManageExcelReport.XlrTemplateParamInput xlrTemplateParamInput)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("DESIGNXLRREPORT_REQUESTTEMPLATERESULT_PARAMETERS");
         __pars.Columns.Add("__RESULT", Weltador.Elredor.Data.ElredorAttributeType.Aggregate).ContainedRecordMeta = Weltador.Application.ManageExcelReport.Dsrd.Schema;
         __pars.Add("XlrTemplate", new Weltador.Elredor.Data.ElredorAggregateAttribute(xlrTemplate));
         __pars.Add("XlrTemplateParamInput", new Weltador.Elredor.Data.ElredorAggregateAttribute(xlrTemplateParamInput));
         this.designXlrReportRequestTemplateResult.ExecuteNonQuery(__pars);
         return ((Weltador.Application.ManageExcelReport.Dsrd)(((Weltador.Elredor.Data.ElredorAggregateAttribute)(__pars["__RESULT"])).GetValue()));
      }

      /// <summary>
      /// Binary form of RequestTemplateResult. No "__RESULT" column is declared before the call;
      /// the bytes are read from that name afterwards.
      /// </summary>
      byte[] Weltador.Application.ManageExcelReport.IDesignXlrReport.RequestTemplateResultAsXmlInBinary(Weltador.Application.ManageExcelReport.XlrTemplate xlrTemplate, Weltador.Application.ManageExcelReport.XlrTemplateParamInput xlrTemplateParamInput)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("DESIGNXLRREPORT_REQUESTTEMPLATERESULTASXMLINBINARY_PARAMETERS");
         __pars.Add("XlrTemplate", new Weltador.Elredor.Data.ElredorAggregateAttribute(xlrTemplate));
         __pars.Add("XlrTemplateParamInput", new Weltador.Elredor.Data.ElredorAggregateAttribute(xlrTemplateParamInput));
         this.designXlrReportRequestTemplateResultAsXmlInBinary.ExecuteNonQuery(__pars);
         return ((Weltador.Elredor.Data.ElredorBinaryAttribute)(__pars["__RESULT"])).GetValue();
      }

      /// <summary>
      /// The template key is spelled "xlrTemplate" with a lower-case x, unlike the "XlrTemplate"
      /// used by SaveAndPublishTemplate. The row carries exactly this string as the attribute name,
      /// so keep the casing when editing.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IDesignXlrReport.SaveDesignTemplate(Weltador.Application.ManageExcelReport.XlrTemplate xlrTemplate, Weltador.Application.ManageExcelReport.XlrTemplateFile xlrTemplateFile)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("DESIGNXLRREPORT_SAVEDESIGNTEMPLATE_PARAMETERS");
         __pars.Add("xlrTemplate", new Weltador.Elredor.Data.ElredorAggregateAttribute(xlrTemplate));
         __pars.Add("XlrTemplateFile", new Weltador.Elredor.Data.ElredorAggregateAttribute(xlrTemplateFile));
         this.designXlrReportSaveDesignTemplate.ExecuteNonQuery(__pars);
      }

      /// <summary>
      /// The table passed by ref goes to the command directly, with no parameter row. The ref
      /// variable is never reassigned, so any change the command makes appears inside the same
      /// table object.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IDesignXlrReport.SaveStructureRequest(ref Weltador.Application.ManageExcelReport.XlrStructRequestTable xlrStructRequest)
      {
         this.designXlrReportSaveStructureRequest.ExecuteNonQuery(xlrStructRequest);
      }

      /// <summary>
      /// Sends the template table as the input record with null as the output, so nothing is
      /// returned to the caller.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IDesignXlrReport.UpdateTemplateList(Weltador.Application.ManageExcelReport.XlrTemplateTable xlrTemplateList)
      {
         this.designXlrReportUpdateTemplateList.ExecuteNonQuery(xlrTemplateList, null);
      }

      /// <summary>
      /// The template id is the only parameter, sent as text, and nothing is read back.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IDesignXlrReport.DeleteTemplate(string templateId)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("DESIGNXLRREPORT_DELETETEMPLATE_PARAMETERS");
         __pars.Add("TemplateId", new Weltador.Elredor.Data.ElredorTextAttribute(templateId));
         this.designXlrReportDeleteTemplate.ExecuteNonQuery(__pars);
      }

      /// <summary>
      /// Same row layout as SaveDesignTemplate, including the lower-case "xlrTemplate" key, but it
      /// runs the UpdateDesignTemplate activity.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IDesignXlrReport.UpdateDesignTemplate(Weltador.Application.ManageExcelReport.XlrTemplate xlrTemplate, Weltador.Application.ManageExcelReport.XlrTemplateFile xlrTemplateFile)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("DESIGNXLRREPORT_UPDATEDESIGNTEMPLATE_PARAMETERS");
         __pars.Add("xlrTemplate", new Weltador.Elredor.Data.ElredorAggregateAttribute(xlrTemplate));
         __pars.Add("XlrTemplateFile", new Weltador.Elredor.Data.ElredorAggregateAttribute(xlrTemplateFile));
         this.designXlrReportUpdateDesignTemplate.ExecuteNonQuery(__pars);
      }

      /// <summary>
      /// Returns a new report structure table filled by the destination overload below.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrReportStructureTable Weltador.Application.ManageExcelReport.IDesignXlrReport.GetReportStructure(Weltador.Application.ManageExcelReport.XlrReportStructure condition, Weltador.Elredor.Data.ElredorQueryOptions options)
      {
         Weltador.Application.ManageExcelReport.XlrReportStructureTable __result = new Weltador.Application.ManageExcelReport.XlrReportStructureTable();
         ((Weltador.Application.ManageExcelReport.IDesignXlrReport)(this)).GetReportStructure(condition, options, __result);
         return __result;
      }

      /// <summary>
      /// Reads report structures that match the condition into the destination table.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IDesignXlrReport.GetReportStructure(Weltador.Application.ManageExcelReport.XlrReportStructure condition, Weltador.Elredor.Data.ElredorQueryOptions options, Weltador.Application.ManageExcelReport.XlrReportStructureTable destination)
      {
         this.designXlrReportGetReportStructure.ExecuteReader(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// Sends the structure table as input with no output record, so the caller gets no result
      /// back.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IDesignXlrReport.SaveReportStructure(Weltador.Application.ManageExcelReport.XlrReportStructureTable reportStructure)
      {
         this.designXlrReportSaveReportStructure.ExecuteNonQuery(reportStructure, null);
      }

      /// <summary>
      /// The two out strings come back through the row, while templateId and folderPath are plain
      /// text inputs.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IDesignXlrReport.RequestPublishedTemplateAsIns(out string insFile, out string fileName, string templateId, string folderPath)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("DESIGNXLRREPORT_REQUESTPUBLISHEDTEMPLATEASINS_PARAMETERS");
         // The out values get empty text attributes, so the "InsFile" and "FileName" names exist
         // in the row before the call. After the call, the same names are read to set the out
         // parameters.
         __pars.Add("InsFile", new Weltador.Elredor.Data.ElredorTextAttribute());
         __pars.Add("FileName", new Weltador.Elredor.Data.ElredorTextAttribute());
         __pars.Add("TemplateId", new Weltador.Elredor.Data.ElredorTextAttribute(templateId));
         __pars.Add("FolderPath", new Weltador.Elredor.Data.ElredorTextAttribute(folderPath));
         this.designXlrReportRequestPublishedTemplateAsIns.ExecuteNonQuery(__pars);
         // Both out parameters are assigned from the row after the call, which the C# rules for
         // out parameters require before the method returns.
         insFile = ((Weltador.Elredor.Data.ElredorAlphaAttribute)(((Weltador.Elredor.Data.ElredorTextAttribute)(__pars["InsFile"])))).GetValue();
         fileName = ((Weltador.Elredor.Data.ElredorAlphaAttribute)(((Weltador.Elredor.Data.ElredorTextAttribute)(__pars["FileName"])))).GetValue();
      }

      /// <summary>
      /// Passes null for both input and output, so this call sends no data and returns nothing.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IDesignXlrReport.ClearReportStructures()
      {
         this.designXlrReportClearReportStructures.ExecuteNonQuery(null, null);
      }

      /// <summary>
      /// Runs a template chosen by an XlrTemplateRequest, not by a full XlrTemplate as in
      /// RequestTemplateResult. The Dsrd comes back from "__RESULT".
      /// </summary>
      Weltador.Application.ManageExcelReport.Dsrd Weltador.Application.ManageExcelReport.IExecuteXlrReport.ExecuteReportTemplate(Weltador.Application.ManageExcelReport.XlrTemplateRequest xlrTemplateRequest, Weltador.Application.ManageExcelReport.XlrTemplateParamInput xlrTemplateParamInput)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("EXECUTEXLRREPORT_EXECUTEREPORTTEMPLATE_PARAMETERS");
         __pars.Columns.Add("__RESULT", Weltador.Elredor.Data.ElredorAttributeType.Aggregate).ContainedRecordMeta = Weltador.Application.ManageExcelReport.Dsrd.Schema;
         __pars.Add("XlrTemplateRequest", new Weltador.Elredor.Data.ElredorAggregateAttribute(xlrTemplateRequest));
         __pars.Add("XlrTemplateParamInput", new Weltador.Elredor.Data.ElredorAggregateAttribute(xlrTemplateParamInput));
         this.executeXlrReportExecuteReportTemplate.ExecuteNonQuery(__pars);
         return ((Weltador.Application.ManageExcelReport.Dsrd)(((Weltador.Elredor.Data.ElredorAggregateAttribute)(__pars["__RESULT"])).GetValue()));
      }

      /// <summary>
      /// Binary form of ExecuteReportTemplate with the same two inputs. The bytes are read from
      /// "__RESULT" after the call.
      /// </summary>
      byte[] Weltador.Application.ManageExcelReport.IExecuteXlrReport.ExecuteReportTemplateAsXmlInBinaryCompressed(Weltador.Application.ManageExcelReport.XlrTemplateRequest xlrTemplateRequest, Weltador.Application.ManageExcelReport.XlrTemplateParamInput xlrTemplateParamInput)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("EXECUTEXLRREPORT_EXECUTEREPORTTEMPLATEASXMLINBINARYCOMPRESSED_PARAMETERS");
         __pars.Add("XlrTemplateRequest", new Weltador.Elredor.Data.ElredorAggregateAttribute(xlrTemplateRequest));
         __pars.Add("XlrTemplateParamInput", new Weltador.Elredor.Data.ElredorAggregateAttribute(xlrTemplateParamInput));
         this.executeXlrReportExecuteReportTemplateAsXmlInBinaryCompressed.ExecuteNonQuery(__pars);
         return ((Weltador.Elredor.Data.ElredorBinaryAttribute)(__pars["__RESULT"])).GetValue();
      }

      /// <summary>
      /// Run-time counterpart of DesignXlrReport.GetLov, with the same row layout and a different
      /// activity.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrLov Weltador.Application.ManageExcelReport.IExecuteXlrReport.GetLov(Weltador.Application.ManageExcelReport.XlrLovRequest xlrLovRequest, Weltador.Application.ManageExcelReport.XlrTemplate xlrTemplate)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("EXECUTEXLRREPORT_GETLOV_PARAMETERS");
         __pars.Columns.Add("__RESULT", Weltador.Elredor.Data.ElredorAttributeType.Aggregate).ContainedRecordMeta = Weltador.Application.ManageExcelReport.XlrLov.Schema;
         __pars.Add("XlrLovRequest", new Weltador.Elredor.Data.ElredorAggregateAttribute(xlrLovRequest));
         __pars.Add("XlrTemplate", new Weltador.Elredor.Data.ElredorAggregateAttribute(xlrTemplate));
         this.executeXlrReportGetLov.ExecuteNonQuery(__pars);
         return ((Weltador.Application.ManageExcelReport.XlrLov)(((Weltador.Elredor.Data.ElredorAggregateAttribute)(__pars["__RESULT"])).GetValue()));
      }

      /// <summary>
      /// Run-time counterpart of DesignXlrReport.GetLovProperty: one record in, a new
      /// XlrLovProperty out.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrLovProperty Weltador.Application.ManageExcelReport.IExecuteXlrReport.GetLovProperty(Weltador.Application.ManageExcelReport.XlrLovRequest xlrLovRequest)
      {
         Weltador.Application.ManageExcelReport.XlrLovProperty __result = new Weltador.Application.ManageExcelReport.XlrLovProperty();
         this.executeXlrReportGetLovProperty.ExecuteNonQuery(xlrLovRequest, __result);
         return __result;
      }

      /// <summary>
      /// Run-time version of RequestTemplateResult, taking a full template and its parameter input.
      /// </summary>
      Weltador.Application.ManageExcelReport.Dsrd Weltador.Application.ManageExcelReport.IExecuteXlrReport.RequestTemplateResult(Weltador.Application.ManageExcelReport.XlrTemplate xlrTemplate, Weltador.Application.ManageExcelReport.XlrTemplateParamInput xlrTemplateParamInput)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("EXECUTEXLRREPORT_REQUESTTEMPLATERESULT_PARAMETERS");
         __pars.Columns.Add("__RESULT", Weltador.Elredor.Data.ElredorAttributeType.Aggregate).ContainedRecordMeta = Weltador.Application.ManageExcelReport.Dsrd.Schema;
         __pars.Add("XlrTemplate", new Weltador.Elredor.Data.ElredorAggregateAttribute(xlrTemplate));
         __pars.Add("XlrTemplateParamInput", new Weltador.Elredor.Data.ElredorAggregateAttribute(xlrTemplateParamInput));
         this.executeXlrReportRequestTemplateResult.ExecuteNonQuery(__pars);
         return ((Weltador.Application.ManageExcelReport.Dsrd)(((Weltador.Elredor.Data.ElredorAggregateAttribute)(__pars["__RESULT"])).GetValue()));
      }

      /// <summary>
      /// Binary form of the run-time RequestTemplateResult. No "__RESULT" column is declared before
      /// the call.
      /// </summary>
      byte[] Weltador.Application.ManageExcelReport.IExecuteXlrReport.RequestTemplateResultAsXmlInBinary(Weltador.Application.ManageExcelReport.XlrTemplate xlrTemplate, Weltador.Application.ManageExcelReport.XlrTemplateParamInput xlrTemplateParamInput)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("EXECUTEXLRREPORT_REQUESTTEMPLATERESULTASXMLINBINARY_PARAMETERS");
         __pars.Add("XlrTemplate", new Weltador.Elredor.Data.ElredorAggregateAttribute(xlrTemplate));
         __pars.Add("XlrTemplateParamInput", new Weltador.Elredor.Data.ElredorAggregateAttribute(xlrTemplateParamInput));
         this.executeXlrReportRequestTemplateResultAsXmlInBinary.ExecuteNonQuery(__pars);
         return ((Weltador.Elredor.Data.ElredorBinaryAttribute)(__pars["__RESULT"])).GetValue();
      }

      /// <summary>
      /// In-place table call, like DesignXlrReport.SaveStructureRequest, but under the
      /// ExecuteXlrReport activity.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IExecuteXlrReport.SaveStructureRequest(ref Weltador.Application.ManageExcelReport.XlrStructRequestTable xlrStructRequest)
      {
         this.executeXlrReportSaveStructureRequest.ExecuteNonQuery(xlrStructRequest);
      }

      /// <summary>
      /// Sends no data and reads nothing back. The only outcome a caller can observe is whether
      /// ExecuteNonQuery completes or raises.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IManageXlrReport.AccessCheck()
      {
         this.manageXlrReportAccessCheck.ExecuteNonQuery(null, null);
      }

      /// <summary>
      /// Record-in, record-out. The archive info goes in, and a new ExcelReportArchiveInfo filled
      /// by the command is returned.
      /// </summary>
      Weltador.Application.ManageExcelReport.ExcelReportArchiveInfo Weltador.Application.ManageExcelReport.IOrderXlrReport.CreateExcelReportWithDsrd(Weltador.Application.ManageExcelReport.ExcelReportArchiveInfo excelReportArchiveInfo)
      {
         Weltador.Application.ManageExcelReport.ExcelReportArchiveInfo __result = new Weltador.Application.ManageExcelReport.ExcelReportArchiveInfo();
         this.orderXlrReportCreateExcelReportWithDsrd.ExecuteNonQuery(excelReportArchiveInfo, __result);
         return __result;
      }

      /// <summary>
      /// Same inputs as AnalyzeXlrResult.DsrdFromXmlReportData: the long key as an integer
      /// attribute, the id as text, and a Dsrd read from "__RESULT".
      /// </summary>
      Weltador.Application.ManageExcelReport.Dsrd Weltador.Application.ManageExcelReport.IOrderXlrReport.GetDsrd(long resultKey, string reportId)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("ORDERXLRREPORT_GETDSRD_PARAMETERS");
         __pars.Columns.Add("__RESULT", Weltador.Elredor.Data.ElredorAttributeType.Aggregate).ContainedRecordMeta = Weltador.Application.ManageExcelReport.Dsrd.Schema;
         __pars.Add("ResultKey", new Weltador.Elredor.Data.ElredorIntegerAttribute(resultKey));
         __pars.Add("ReportId", new Weltador.Elredor.Data.ElredorTextAttribute(reportId));
         this.orderXlrReportGetDsrd.ExecuteNonQuery(__pars);
         return ((Weltador.Application.ManageExcelReport.Dsrd)(((Weltador.Elredor.Data.ElredorAggregateAttribute)(__pars["__RESULT"])).GetValue()));
      }

      /// <summary>
      /// Binary counterpart of GetDsrd. No "__RESULT" column is declared before the call, and the
      /// bytes are read afterwards.
      /// </summary>
      byte[] Weltador.Application.ManageExcelReport.IOrderXlrReport.GetDsrdAsXmlInCompressedBinary(long resultKey, string reportId)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("ORDERXLRREPORT_GETDSRDASXMLINCOMPRESSEDBINARY_PARAMETERS");
         __pars.Add("ResultKey", new Weltador.Elredor.Data.ElredorIntegerAttribute(resultKey));
         __pars.Add("ReportId", new Weltador.Elredor.Data.ElredorTextAttribute(reportId));
         this.orderXlrReportGetDsrdAsXmlInCompressedBinary.ExecuteNonQuery(__pars);
         return ((Weltador.Elredor.Data.ElredorBinaryAttribute)(__pars["__RESULT"])).GetValue();
      }

      /// <summary>
      /// The machine and service names go in as text. reportId and resultKey come out. resultKey is
      /// a double here, while GetDsrd and GetPublishedTemplate take a long, so a caller must
      /// convert it explicitly; a cast to long drops any fractional part, so 42.0 becomes 42.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IOrderXlrReport.GetReportToRender(string machineName, string serivceName, out string reportId, out double resultKey)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("ORDERXLRREPORT_GETREPORTTORENDER_PARAMETERS");
         __pars.Add("MachineName", new Weltador.Elredor.Data.ElredorTextAttribute(machineName));
         __pars.Add("SerivceName", new Weltador.Elredor.Data.ElredorTextAttribute(serivceName));
         // Empty text and number attributes reserve the output names. The command fills them, and
         // they are read back after the call.
         __pars.Add("ReportId", new Weltador.Elredor.Data.ElredorTextAttribute());
         __pars.Add("ResultKey", new Weltador.Elredor.Data.ElredorNumberAttribute());
         this.orderXlrReportGetReportToRender.ExecuteNonQuery(__pars);
         reportId = ((Weltador.Elredor.Data.ElredorAlphaAttribute)(((Weltador.Elredor.Data.ElredorTextAttribute)(__pars["ReportId"])))).GetValue();
         // resultKey is read with GetValue(0) from the number attribute. Keys above 2^53, such as
         // 9007199254740993, cannot be held exactly in a double, so they would not survive this
         // path unchanged.
         resultKey = ((Weltador.Elredor.Data.ElredorNumberAttribute)(__pars["ResultKey"])).GetValue(0);
      }

      /// <summary>
      /// The machine name goes in, and the reset reports come back as an array through an out
      /// parameter, not a return value.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IOrderXlrReport.InitializeRenderingQueue(string machineName, out Weltador.Application.ManageExcelReport.ExcelReportArchiveInfoTable resetReports)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("ORDERXLRREPORT_INITIALIZERENDERINGQUEUE_PARAMETERS");
         __pars.Add("MachineName", new Weltador.Elredor.Data.ElredorTextAttribute(machineName));
         // The output array column is declared after the input is added, with the
         // ExcelReportArchiveInfo schema. A typed column is used because there is no value to add
         // for an out table.
         __pars.Columns.Add("ResetReports", Weltador.Elredor.Data.ElredorAttributeType.Array).ContainedRecordMeta = Weltador.Application.ManageExcelReport.ExcelReportArchiveInfo.Schema;
         this.orderXlrReportInitializeRenderingQueue.ExecuteNonQuery(__pars);
         resetReports = ((Weltador.Application.ManageExcelReport.ExcelReportArchiveInfoTable)(((Weltador.Elredor.Data.ElredorArrayAttribute)(__pars["ResetReports"])).GetValue()));
      }

      /// <summary>
      /// Passes the rendered archive record as input with null as the output, so nothing comes
      /// back.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IOrderXlrReport.SaveRenderedReport(Weltador.Application.ManageExcelReport.ExcelReportArchive excelReportArchive)
      {
         this.orderXlrReportSaveRenderedReport.ExecuteNonQuery(excelReportArchive, null);
      }

      /// <summary>
      /// In-place table call: the report list goes in directly, and the ref variable is left
      /// pointing at the same table.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IOrderXlrReport.SetReportStatusToRR(ref Weltador.Application.ManageExcelReport.ExcelReportArchiveInfoTable reportList)
      {
         this.orderXlrReportSetReportStatusToRR.ExecuteNonQuery(reportList);
      }

      /// <summary>
      /// The template id goes in as text and the long key as an integer attribute, and the result
      /// is read as text from "__RESULT".
      /// </summary>
      string Weltador.Application.ManageExcelReport.IOrderXlrReport.GetPublishedTemplate(string templateId, long resultKey)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("ORDERXLRREPORT_GETPUBLISHEDTEMPLATE_PARAMETERS");
         __pars.Add("TemplateId", new Weltador.Elredor.Data.ElredorTextAttribute(templateId));
         __pars.Add("ResultKey", new Weltador.Elredor.Data.ElredorIntegerAttribute(resultKey));
         this.orderXlrReportGetPublishedTemplate.ExecuteNonQuery(__pars);
         return ((Weltador.Elredor.Data.ElredorAlphaAttribute)(((Weltador.Elredor.Data.ElredorTextAttribute)(__pars["__RESULT"])))).GetValue();
      }

      /// <summary>
      /// The input record goes in and a freshly constructed XlrBaes is filled as output. The
      /// caller's own record is not the returned one.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrBaes Weltador.Application.ManageExcelReport.IOrderXlrReport.getBaesRuntimeParameters(Weltador.Application.ManageExcelReport.XlrBaes xlrBaes)
      {
         Weltador.Application.ManageExcelReport.XlrBaes __result = new Weltador.Application.ManageExcelReport.XlrBaes();
         this.orderXlrReportgetBaesRuntimeParameters.ExecuteNonQuery(xlrBaes, __result);
         return __result;
      }

      /// <summary>
      /// The monitor record goes to the command directly. The ref variable is not reassigned, so
      /// any update lands in the same object.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IOrderXlrReport.SaveBaesMonitor(ref Weltador.Application.ManageExcelReport.XlrBaesMonitor xlrBaesMonitor)
      {
         this.orderXlrReportSaveBaesMonitor.ExecuteNonQuery(xlrBaesMonitor);
      }

      /// <summary>
      /// Three text inputs and no output. Nothing is read back from the row after the call.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IOrderXlrReport.AddServerLogMessage(string machineName, string message, string messageType)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("ORDERXLRREPORT_ADDSERVERLOGMESSAGE_PARAMETERS");
         __pars.Add("MachineName", new Weltador.Elredor.Data.ElredorTextAttribute(machineName));
         __pars.Add("Message", new Weltador.Elredor.Data.ElredorTextAttribute(message));
         __pars.Add("MessageType", new Weltador.Elredor.Data.ElredorTextAttribute(messageType));
         this.orderXlrReportAddServerLogMessage.ExecuteNonQuery(__pars);
      }

      /// <summary>
      /// infomsg is sent with its current value and overwritten afterwards with whatever the row
      /// holds. The result table comes back through the out parameter, whose column is declared
      /// before the call with the PresObjectGrant schema.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IUserGrants.EnumeratePresObjects(out Weltador.Application.ManageExcelReport.PresObjectGrantTable presObjects, ref string infomsg)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("USERGRANTS_ENUMERATEPRESOBJECTS_PARAMETERS");
         __pars.Columns.Add("PresObjects", Weltador.Elredor.Data.ElredorAttributeType.Array).ContainedRecordMeta = Weltador.Application.ManageExcelReport.PresObjectGrant.Schema;
         // The ref string goes in as a filled text attribute, unlike the out strings elsewhere,
         // which start from an empty attribute.
         __pars.Add("Infomsg", new Weltador.Elredor.Data.ElredorTextAttribute(infomsg));
         this.userGrantsEnumeratePresObjects.ExecuteNonQuery(__pars);
         presObjects = ((Weltador.Application.ManageExcelReport.PresObjectGrantTable)(((Weltador.Elredor.Data.ElredorArrayAttribute)(__pars["PresObjects"])).GetValue()));
         // The ref value is replaced from the row even if the command left it unchanged, so the
         // caller always receives the row's final value.
         infomsg = ((Weltador.Elredor.Data.ElredorAlphaAttribute)(((Weltador.Elredor.Data.ElredorTextAttribute)(__pars["Infomsg"])))).GetValue();
      }

      /// <summary>
      /// Same pattern as EnumeratePresObjects. The grants table is an out array, and userwhere is a
      /// ref string that is sent and then read back.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IUserGrants.EnumerateReportGrants(out Weltador.Application.ManageExcelReport.ReportGrantTable availableReports, ref string userwhere)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("USERGRANTS_ENUMERATEREPORTGRANTS_PARAMETERS");
         __pars.Columns.Add("AvailableReports", Weltador.Elredor.Data.ElredorAttributeType.Array).ContainedRecordMeta = Weltador.Application.ManageExcelReport.ReportGrant.Schema;
         __pars.Add("Userwhere", new Weltador.Elredor.Data.ElredorTextAttribute(userwhere));
         this.userGrantsEnumerateReportGrants.ExecuteNonQuery(__pars);
         availableReports = ((Weltador.Application.ManageExcelReport.ReportGrantTable)(((Weltador.Elredor.Data.ElredorArrayAttribute)(__pars["AvailableReports"])).GetValue()));
         userwhere = ((Weltador.Elredor.Data.ElredorAlphaAttribute)(((Weltador.Elredor.Data.ElredorTextAttribute)(__pars["Userwhere"])))).GetValue();
      }

      /// <summary>
      /// Two out tables and one ref string share a single row. Both array columns are declared with
      /// their schemas before infoMsg is added, and all three values are read back after one call.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IUserGrants.EnumerateSecurityInfo(out Weltador.Application.ManageExcelReport.ViewGrantTable viewGrants, out Weltador.Application.ManageExcelReport.PackageGrantTable packageGrants, ref string infoMsg)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("USERGRANTS_ENUMERATESECURITYINFO_PARAMETERS");
         __pars.Columns.Add("ViewGrants", Weltador.Elredor.Data.ElredorAttributeType.Array).ContainedRecordMeta = Weltador.Application.ManageExcelReport.ViewGrant.Schema;
         __pars.Columns.Add("PackageGrants", Weltador.Elredor.Data.ElredorAttributeType.Array).ContainedRecordMeta = Weltador.Application.ManageExcelReport.PackageGrant.Schema;
         __pars.Add("InfoMsg", new Weltador.Elredor.Data.ElredorTextAttribute(infoMsg));
         this.userGrantsEnumerateSecurityInfo.ExecuteNonQuery(__pars);
         viewGrants = ((Weltador.Application.ManageExcelReport.ViewGrantTable)(((Weltador.Elredor.Data.ElredorArrayAttribute)(__pars["ViewGrants"])).GetValue()));
         packageGrants = ((Weltador.Application.ManageExcelReport.PackageGrantTable)(((Weltador.Elredor.Data.ElredorArrayAttribute)(__pars["PackageGrants"])).GetValue()));
         infoMsg = ((Weltador.Elredor.Data.ElredorAlphaAttribute)(((Weltador.Elredor.Data.ElredorTextAttribute)(__pars["InfoMsg"])))).GetValue();
      }

      /// <summary>
      /// The whole SecurityInfo record goes to the command directly. The ref variable stays on the
      /// same object, so results appear inside it.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IUserGrants.EnumerateSecurityInfoCached(ref Weltador.Application.ManageExcelReport.SecurityInfo securityInfo)
      {
         this.userGrantsEnumerateSecurityInfoCached.ExecuteNonQuery(securityInfo);
      }

      /// <summary>
      /// securityInfo starts as an empty text slot and is read back. allActivities is an out array
      /// declared with the ActivityGrant schema. clientCacheValue is a ref string that is sent and
      /// then overwritten from the row.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IUserGrants.GetSecurityInfo(out string securityInfo, out Weltador.Application.ManageExcelReport.ActivityGrantTable allActivities, ref string clientCacheValue)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("USERGRANTS_GETSECURITYINFO_PARAMETERS");
         // Empty text attribute as a placeholder for the out string, filled by the command and
         // read after the call.
         __pars.Add("SecurityInfo", new Weltador.Elredor.Data.ElredorTextAttribute());
         __pars.Columns.Add("AllActivities", Weltador.Elredor.Data.ElredorAttributeType.Array).ContainedRecordMeta = Weltador.Application.ManageExcelReport.ActivityGrant.Schema;
         __pars.Add("ClientCacheValue", new Weltador.Elredor.Data.ElredorTextAttribute(clientCacheValue));
         this.userGrantsGetSecurityInfo.ExecuteNonQuery(__pars);
         securityInfo = ((Weltador.Elredor.Data.ElredorAlphaAttribute)(((Weltador.Elredor.Data.ElredorTextAttribute)(__pars["SecurityInfo"])))).GetValue();
         allActivities = ((Weltador.Application.ManageExcelReport.ActivityGrantTable)(((Weltador.Elredor.Data.ElredorArrayAttribute)(__pars["AllActivities"])).GetValue()));
         // The ref cache value is always overwritten with the row's value after the call, so the
         // caller sees the server's version.
         clientCacheValue = ((Weltador.Elredor.Data.ElredorAlphaAttribute)(((Weltador.Elredor.Data.ElredorTextAttribute)(__pars["ClientCacheValue"])))).GetValue();
      }

      /// <summary>
      /// The out table goes in the "SystemPrivilages" column, spelled as in the parameter name.
      /// Keep the spelling, since the same string is used both to declare the column and to read it
      /// back.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IUserGrants.EnumerateSystemPrivileges(out Weltador.Application.ManageExcelReport.SystemPrivilegeTable systemPrivilages, ref string infoMsg)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("USERGRANTS_ENUMERATESYSTEMPRIVILEGES_PARAMETERS");
         __pars.Columns.Add("SystemPrivilages", Weltador.Elredor.Data.ElredorAttributeType.Array).ContainedRecordMeta = Weltador.Application.ManageExcelReport.SystemPrivilege.Schema;
         __pars.Add("InfoMsg", new Weltador.Elredor.Data.ElredorTextAttribute(infoMsg));
         this.userGrantsEnumerateSystemPrivileges.ExecuteNonQuery(__pars);
         systemPrivilages = ((Weltador.Application.ManageExcelReport.SystemPrivilegeTable)(((Weltador.Elredor.Data.ElredorArrayAttribute)(__pars["SystemPrivilages"])).GetValue()));
         infoMsg = ((Weltador.Elredor.Data.ElredorAlphaAttribute)(((Weltador.Elredor.Data.ElredorTextAttribute)(__pars["InfoMsg"])))).GetValue();
      }

      /// <summary>
      /// The grants table goes to the command directly and is updated inside the same object. The
      /// ref variable is not reassigned.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IUserGrants.GetActivityGrants(ref Weltador.Application.ManageExcelReport.ActivityGrantTable activityGrants)
      {
         this.userGrantsGetActivityGrants.ExecuteNonQuery(activityGrants);
      }

      /// <summary>
      /// Record-in, record-out fetch of one functional parameter into a new XlrFunctionalParameter.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrFunctionalParameter Weltador.Application.ManageExcelReport.IXlrFunctionalParameterBrowser.GetXlrFunctionalParameter(Weltador.Application.ManageExcelReport.XlrFunctionalParameter xlrFunctionalParameter)
      {
         Weltador.Application.ManageExcelReport.XlrFunctionalParameter __result = new Weltador.Application.ManageExcelReport.XlrFunctionalParameter();
         this.xlrFunctionalParameterBrowserGetXlrFunctionalParameter.ExecuteNonQuery(xlrFunctionalParameter, __result);
         return __result;
      }

      /// <summary>
      /// Populate counterpart of GetXlrFunctionalParameter, with the same fresh output record.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrFunctionalParameter Weltador.Application.ManageExcelReport.IXlrFunctionalParameterBrowser.PopulateXlrFunctionalParameter(Weltador.Application.ManageExcelReport.XlrFunctionalParameter xlrFunctionalParameter)
      {
         Weltador.Application.ManageExcelReport.XlrFunctionalParameter __result = new Weltador.Application.ManageExcelReport.XlrFunctionalParameter();
         this.xlrFunctionalParameterBrowserPopulateXlrFunctionalParameter.ExecuteNonQuery(xlrFunctionalParameter, __result);
         return __result;
      }

      /// <summary>
      /// Returns a new functional parameter table filled by the destination overload below.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrFunctionalParameterTable Weltador.Application.ManageExcelReport.IXlrFunctionalParameterBrowser.QueryXlrFunctionalParameter(Weltador.Application.ManageExcelReport.XlrFunctionalParameter condition, Weltador.Elredor.Data.ElredorQueryOptions options)
      {
         Weltador.Application.ManageExcelReport.XlrFunctionalParameterTable __result = new Weltador.Application.ManageExcelReport.XlrFunctionalParameterTable();
         ((Weltador.Application.ManageExcelReport.IXlrFunctionalParameterBrowser)(this)).QueryXlrFunctionalParameter(condition, options, __result);
         return __result;
      }

      void Weltador.Application.ManageExcelReport.IXlrFunctionalParameterBrowser.QueryXlrFunctionalParameter(Weltador.Application.ManageExcelReport.XlrFunctionalParameter condition, Weltador.Elredor.Data.ElredorQueryOptions options, Weltador.Application.ManageExcelReport.XlrFunctionalParameterTable destination)
      {
         this.xlrFunctionalParameterBrowserQueryXlrFunctionalParameter.ExecuteReader(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// Publish-side copy of ListDesignTemplate, with the same flags and result array. It runs the
      /// XlrPublish activity rather than the DesignXlrReport one.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrTemplateTable Weltador.Application.ManageExcelReport.IXlrPublish.ListDesignTemplate(bool includeSystemTemplates, bool sortByLatestDescending)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("XLRPUBLISH_LISTDESIGNTEMPLATE_PARAMETERS");
         __pars.Columns.Add("__RESULT", Weltador.Elredor.Data.ElredorAttributeType.Array).ContainedRecordMeta = Weltador.Application.ManageExcelReport.XlrTemplate.Schema;
         __pars.Add("IncludeSystemTemplates", new Weltador.Elredor.Data.ElredorBoolAttribute(includeSystemTemplates));
         __pars.Add("SortByLatestDescending", new Weltador.Elredor.Data.ElredorBoolAttribute(sortByLatestDescending));
         this.xlrPublishListDesignTemplate.ExecuteNonQuery(__pars);
         return ((Weltador.Application.ManageExcelReport.XlrTemplateTable)(((Weltador.Elredor.Data.ElredorArrayAttribute)(__pars["__RESULT"])).GetValue()));
      }

      /// <summary>
      /// The template and its file go in as two aggregates, with the key spelled "XlrTemplate".
      /// Nothing is read back.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IXlrPublish.SaveAndPublishTemplate(Weltador.Application.ManageExcelReport.XlrTemplate xlrTemplate, Weltador.Application.ManageExcelReport.XlrTemplateFile xlrTemplateFile)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("XLRPUBLISH_SAVEANDPUBLISHTEMPLATE_PARAMETERS");
         __pars.Add("XlrTemplate", new Weltador.Elredor.Data.ElredorAggregateAttribute(xlrTemplate));
         __pars.Add("XlrTemplateFile", new Weltador.Elredor.Data.ElredorAggregateAttribute(xlrTemplateFile));
         this.xlrPublishSaveAndPublishTemplate.ExecuteNonQuery(__pars);
      }

      /// <summary>
      /// In-place structure request save under the XlrPublish activity. The caller's table
      /// reference is unchanged.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IXlrPublish.SaveStructureRequest(ref Weltador.Application.ManageExcelReport.XlrStructRequestTable xlrStructRequest)
      {
         this.xlrPublishSaveStructureRequest.ExecuteNonQuery(xlrStructRequest);
      }

      /// <summary>
      /// The template goes in as the input record with null as the output, so nothing comes back.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IXlrPublish.PublishSavedTemplate(Weltador.Application.ManageExcelReport.XlrTemplate xlrTemplate)
      {
         this.xlrPublishPublishSavedTemplate.ExecuteNonQuery(xlrTemplate, null);
      }

      /// <summary>
      /// Record-in, record-out fetch of one global parameter into a new XlrGlobalParameter.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrGlobalParameter Weltador.Application.ManageExcelReport.IXlrQueryGlobalParameter.GetXlrGlobalParameter(Weltador.Application.ManageExcelReport.XlrGlobalParameter xlrGlobalParameter)
      {
         Weltador.Application.ManageExcelReport.XlrGlobalParameter __result = new Weltador.Application.ManageExcelReport.XlrGlobalParameter();
         this.xlrQueryGlobalParameterGetXlrGlobalParameter.ExecuteNonQuery(xlrGlobalParameter, __result);
         return __result;
      }

      /// <summary>
      /// Populate counterpart of GetXlrGlobalParameter.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrGlobalParameter Weltador.Application.ManageExcelReport.IXlrQueryGlobalParameter.PopulateXlrGlobalParameter(Weltador.Application.ManageExcelReport.XlrGlobalParameter xlrGlobalParameter)
      {
         Weltador.Application.ManageExcelReport.XlrGlobalParameter __result = new Weltador.Application.ManageExcelReport.XlrGlobalParameter();
         this.xlrQueryGlobalParameterPopulateXlrGlobalParameter.ExecuteNonQuery(xlrGlobalParameter, __result);
         return __result;
      }

      /// <summary>
      /// Returns a new global parameter table filled by the destination overload below.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrGlobalParameterTable Weltador.Application.ManageExcelReport.IXlrQueryGlobalParameter.QueryXlrGlobalParameter(Weltador.Application.ManageExcelReport.XlrGlobalParameter condition, Weltador.Elredor.Data.ElredorQueryOptions options)
      {
         Weltador.Application.ManageExcelReport.XlrGlobalParameterTable __result = new Weltador.Application.ManageExcelReport.XlrGlobalParameterTable();
         ((Weltador.Application.ManageExcelReport.IXlrQueryGlobalParameter)(this)).QueryXlrGlobalParameter(condition, options, __result);
         return __result;
      }

      /// <summary>
      /// Queries global parameters into the destination table through ExecuteReader.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IXlrQueryGlobalParameter.QueryXlrGlobalParameter(Weltador.Application.ManageExcelReport.XlrGlobalParameter condition, Weltador.Elredor.Data.ElredorQueryOptions options, Weltador.Application.ManageExcelReport.XlrGlobalParameterTable destination)
      {
         this.xlrQueryGlobalParameterQueryXlrGlobalParameter.ExecuteReader(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// Record-in, record-out fetch of one upgrade report into a new XlrUpgReport.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrUpgReport Weltador.Application.ManageExcelReport.IXlrReportUpgManager.GetXlrUpgReport(Weltador.Application.ManageExcelReport.XlrUpgReport xlrUpgReport)
      {
         Weltador.Application.ManageExcelReport.XlrUpgReport __result = new Weltador.Application.ManageExcelReport.XlrUpgReport();
         this.xlrReportUpgManagerGetXlrUpgReport.ExecuteNonQuery(xlrUpgReport, __result);
         return __result;
      }

      /// <summary>
      /// Populate counterpart of GetXlrUpgReport.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrUpgReport Weltador.Application.ManageExcelReport.IXlrReportUpgManager.PopulateXlrUpgReport(Weltador.Application.ManageExcelReport.XlrUpgReport xlrUpgReport)
      {
         Weltador.Application.ManageExcelReport.XlrUpgReport __result = new Weltador.Application.ManageExcelReport.XlrUpgReport();
         this.xlrReportUpgManagerPopulateXlrUpgReport.ExecuteNonQuery(xlrUpgReport, __result);
         return __result;
      }

      /// <summary>
      /// Returns a new upgrade report table filled by the destination overload below.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrUpgReportTable Weltador.Application.ManageExcelReport.IXlrReportUpgManager.QueryXlrUpgReport(Weltador.Application.ManageExcelReport.XlrUpgReport condition, Weltador.Elredor.Data.ElredorQueryOptions options)
      {
         Weltador.Application.ManageExcelReport.XlrUpgReportTable __result = new Weltador.Application.ManageExcelReport.XlrUpgReportTable();
         ((Weltador.Application.ManageExcelReport.IXlrReportUpgManager)(this)).QueryXlrUpgReport(condition, options, __result);
         return __result;
      }

      /// <summary>
      /// Queries upgrade reports into the destination table.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IXlrReportUpgManager.QueryXlrUpgReport(Weltador.Application.ManageExcelReport.XlrUpgReport condition, Weltador.Elredor.Data.ElredorQueryOptions options, Weltador.Application.ManageExcelReport.XlrUpgReportTable destination)
      {
         this.xlrReportUpgManagerQueryXlrUpgReport.ExecuteReader(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// The source and the row id go in as text, and one XlrUpgReport comes back through the
      /// aggregate "__RESULT" declared with that schema.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrUpgReport Weltador.Application.ManageExcelReport.IXlrReportUpgManager.GetReportByRowid(string reportSource, string rowid)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("XLRREPORTUPGMANAGER_GETREPORTBYROWID_PARAMETERS");
         __pars.Columns.Add("__RESULT", Weltador.Elredor.Data.ElredorAttributeType.Aggregate).ContainedRecordMeta = Weltador.Application.ManageExcelReport.XlrUpgReport.Schema;
         __pars.Add("ReportSource", new Weltador.Elredor.Data.ElredorTextAttribute(reportSource));
         __pars.Add("Rowid", new Weltador.Elredor.Data.ElredorTextAttribute(rowid));
         this.xlrReportUpgManagerGetReportByRowid.ExecuteNonQuery(__pars);
         return ((Weltador.Application.ManageExcelReport.XlrUpgReport)(((Weltador.Elredor.Data.ElredorAggregateAttribute)(__pars["__RESULT"])).GetValue()));
      }

      /// <summary>
      /// Only the source goes in, and the matching reports come back as an array in "__RESULT".
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrUpgReportTable Weltador.Application.ManageExcelReport.IXlrReportUpgManager.GetReportList(string reportSource)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("XLRREPORTUPGMANAGER_GETREPORTLIST_PARAMETERS");
         __pars.Columns.Add("__RESULT", Weltador.Elredor.Data.ElredorAttributeType.Array).ContainedRecordMeta = Weltador.Application.ManageExcelReport.XlrUpgReport.Schema;
         __pars.Add("ReportSource", new Weltador.Elredor.Data.ElredorTextAttribute(reportSource));
         this.xlrReportUpgManagerGetReportList.ExecuteNonQuery(__pars);
         return ((Weltador.Application.ManageExcelReport.XlrUpgReportTable)(((Weltador.Elredor.Data.ElredorArrayAttribute)(__pars["__RESULT"])).GetValue()));
      }

      /// <summary>
      /// Three text keys and the file bytes go in. The result is read as text from "__RESULT",
      /// which is not declared before the call.
      /// </summary>
      string Weltador.Application.ManageExcelReport.IXlrReportUpgManager.SaveUpgradedFileObject(string sourcetype, string rowid, string objversion, byte[] lobloc)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("XLRREPORTUPGMANAGER_SAVEUPGRADEDFILEOBJECT_PARAMETERS");
         __pars.Add("Sourcetype", new Weltador.Elredor.Data.ElredorTextAttribute(sourcetype));
         __pars.Add("Rowid", new Weltador.Elredor.Data.ElredorTextAttribute(rowid));
         __pars.Add("Objversion", new Weltador.Elredor.Data.ElredorTextAttribute(objversion));
         __pars.Add("Lobloc", new Weltador.Elredor.Data.ElredorBinaryAttribute(lobloc));
         this.xlrReportUpgManagerSaveUpgradedFileObject.ExecuteNonQuery(__pars);
         return ((Weltador.Elredor.Data.ElredorAlphaAttribute)(((Weltador.Elredor.Data.ElredorTextAttribute)(__pars["__RESULT"])))).GetValue();
      }

      /// <summary>
      /// The file bytes come back through an out parameter: an empty binary attribute reserves
      /// "Fileobject", and the bytes are read from it after the call.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IXlrReportUpgManager.GetReportFile(out byte[] fileobject, string sourcetablename, string sourceobjid)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("XLRREPORTUPGMANAGER_GETREPORTFILE_PARAMETERS");
         __pars.Add("Fileobject", new Weltador.Elredor.Data.ElredorBinaryAttribute());
         __pars.Add("Sourcetablename", new Weltador.Elredor.Data.ElredorTextAttribute(sourcetablename));
         __pars.Add("Sourceobjid", new Weltador.Elredor.Data.ElredorTextAttribute(sourceobjid));
         this.xlrReportUpgManagerGetReportFile.ExecuteNonQuery(__pars);
         fileobject = ((Weltador.Elredor.Data.ElredorBinaryAttribute)(__pars["Fileobject"])).GetValue();
      }

      /// <summary>
      /// Startup-side copy of GetTemplate: request in, new XlrTemplate out, under the
      /// XlrStartupSupport activity.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrTemplate Weltador.Application.ManageExcelReport.IXlrStartupSupport.GetTemplate(Weltador.Application.ManageExcelReport.XlrTemplateRequest xlrTemplateRequest)
      {
         Weltador.Application.ManageExcelReport.XlrTemplate __result = new Weltador.Application.ManageExcelReport.XlrTemplate();
         this.xlrStartupSupportGetTemplate.ExecuteNonQuery(xlrTemplateRequest, __result);
         return __result;
      }

      /// <summary>
      /// Startup-side copy of GetTemplateFile, returning a new XlrTemplateFile.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrTemplateFile Weltador.Application.ManageExcelReport.IXlrStartupSupport.GetTemplateFile(Weltador.Application.ManageExcelReport.XlrTemplateRequest xlrTemplateRequest)
      {
         Weltador.Application.ManageExcelReport.XlrTemplateFile __result = new Weltador.Application.ManageExcelReport.XlrTemplateFile();
         this.xlrStartupSupportGetTemplateFile.ExecuteNonQuery(xlrTemplateRequest, __result);
         return __result;
      }

      /// <summary>
      /// The client language code goes in as text, and the code to use is read back as text from
      /// "__RESULT".
      /// </summary>
      string Weltador.Application.ManageExcelReport.IXlrStartupSupport.GetUsedLangCode(string clientLangCode)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("XLRSTARTUPSUPPORT_GETUSEDLANGCODE_PARAMETERS");
         __pars.Add("ClientLangCode", new Weltador.Elredor.Data.ElredorTextAttribute(clientLangCode));
         this.xlrStartupSupportGetUsedLangCode.ExecuteNonQuery(__pars);
         return ((Weltador.Elredor.Data.ElredorAlphaAttribute)(((Weltador.Elredor.Data.ElredorTextAttribute)(__pars["__RESULT"])))).GetValue();
      }

      /// <summary>
      /// Startup-side copy of ListDesignTemplate, with the same flags and result array and its own
      /// activity.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrTemplateTable Weltador.Application.ManageExcelReport.IXlrStartupSupport.ListDesignTemplate(bool includeSystemTemplates, bool sortByLatestDescending)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("XLRSTARTUPSUPPORT_LISTDESIGNTEMPLATE_PARAMETERS");
         __pars.Columns.Add("__RESULT", Weltador.Elredor.Data.ElredorAttributeType.Array).ContainedRecordMeta = Weltador.Application.ManageExcelReport.XlrTemplate.Schema;
         __pars.Add("IncludeSystemTemplates", new Weltador.Elredor.Data.ElredorBoolAttribute(includeSystemTemplates));
         __pars.Add("SortByLatestDescending", new Weltador.Elredor.Data.ElredorBoolAttribute(sortByLatestDescending));
         this.xlrStartupSupportListDesignTemplate.ExecuteNonQuery(__pars);
         return ((Weltador.Application.ManageExcelReport.XlrTemplateTable)(((Weltador.Elredor.Data.ElredorArrayAttribute)(__pars["__RESULT"])).GetValue()));
      }

      /// <summary>
      /// Adds a count, passed as a long integer attribute, to the two list flags. The templates
      /// come back as an array in "__RESULT".
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrTemplateTable Weltador.Application.ManageExcelReport.IXlrStartupSupport.ListRecentTemplates(bool includeSystemTemplates, bool sortByLatestDescending, long count)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("XLRSTARTUPSUPPORT_LISTRECENTTEMPLATES_PARAMETERS");
         __pars.Columns.Add("__RESULT", Weltador.Elredor.Data.ElredorAttributeType.Array).ContainedRecordMeta = Weltador.Application.ManageExcelReport.XlrTemplate.Schema;
         __pars.Add("IncludeSystemTemplates", new Weltador.Elredor.Data.ElredorBoolAttribute(includeSystemTemplates));
         __pars.Add("SortByLatestDescending", new Weltador.Elredor.Data.ElredorBoolAttribute(sortByLatestDescending));
         __pars.Add("Count", new Weltador.Elredor.Data.ElredorIntegerAttribute(count));
         this.xlrStartupSupportListRecentTemplates.ExecuteNonQuery(__pars);
         return ((Weltador.Application.ManageExcelReport.XlrTemplateTable)(((Weltador.Elredor.Data.ElredorArrayAttribute)(__pars["__RESULT"])).GetValue()));
      }

      /// <summary>
      /// Returns a new report structure table filled by the startup-side destination overload.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrReportStructureTable Weltador.Application.ManageExcelReport.IXlrStartupSupport.GetReportStructure(Weltador.Application.ManageExcelReport.XlrReportStructure condition, Weltador.Elredor.Data.ElredorQueryOptions options)
      {
         Weltador.Application.ManageExcelReport.XlrReportStructureTable __result = new Weltador.Application.ManageExcelReport.XlrReportStructureTable();
         ((Weltador.Application.ManageExcelReport.IXlrStartupSupport)(this)).GetReportStructure(condition, options, __result);
         return __result;
      }

      void Weltador.Application.ManageExcelReport.IXlrStartupSupport.GetReportStructure(Weltador.Application.ManageExcelReport.XlrReportStructure condition, Weltador.Elredor.Data.ElredorQueryOptions options, Weltador.Application.ManageExcelReport.XlrReportStructureTable destination)
      {
         this.xlrStartupSupportGetReportStructure.ExecuteReader(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// Returns a new template table filled by the startup-side destination overload.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrTemplateTable Weltador.Application.ManageExcelReport.IXlrStartupSupport.QueryXlrTemplate(Weltador.Application.ManageExcelReport.XlrTemplate condition, Weltador.Elredor.Data.ElredorQueryOptions options)
      {
         Weltador.Application.ManageExcelReport.XlrTemplateTable __result = new Weltador.Application.ManageExcelReport.XlrTemplateTable();
         ((Weltador.Application.ManageExcelReport.IXlrStartupSupport)(this)).QueryXlrTemplate(condition, options, __result);
         return __result;
      }

      void Weltador.Application.ManageExcelReport.IXlrStartupSupport.QueryXlrTemplate(Weltador.Application.ManageExcelReport.XlrTemplate condition, Weltador.Elredor.Data.ElredorQueryOptions options, Weltador.Application.ManageExcelReport.XlrTemplateTable destination)
      {
         this.xlrStartupSupportQueryXlrTemplate.ExecuteReader(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// The template request goes in as the input record with null as the output, so the caller
      /// gets nothing back.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IXlrUnpublish.UnpublishTemplate(Weltador.Application.ManageExcelReport.XlrTemplateRequest xlrTemplateRequest)
      {
         this.xlrUnpublishUnpublishTemplate.ExecuteNonQuery(xlrTemplateRequest, null);
      }

      /// <summary>
      /// The content record goes to the command directly. The ref variable is not reassigned, so
      /// changes appear inside the same object.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IXlrWbContentManager.SaveXlrWbContent(ref Weltador.Application.ManageExcelReport.XlrWbContent xlrWbContent)
      {
         this.xlrWbContentManagerSaveXlrWbContent.ExecuteNonQuery(xlrWbContent);
      }

      /// <summary>
      /// Same in-place call as SaveXlrWbContent, under the PrepareXlrWbContent activity.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IXlrWbContentManager.PrepareXlrWbContent(ref Weltador.Application.ManageExcelReport.XlrWbContent xlrWbContent)
      {
         this.xlrWbContentManagerPrepareXlrWbContent.ExecuteNonQuery(xlrWbContent);
      }

      /// <summary>
      /// Record-in, record-out fetch into a new XlrWbContent, separate from the argument.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrWbContent Weltador.Application.ManageExcelReport.IXlrWbContentManager.GetXlrWbContent(Weltador.Application.ManageExcelReport.XlrWbContent xlrWbContent)
      {
         Weltador.Application.ManageExcelReport.XlrWbContent __result = new Weltador.Application.ManageExcelReport.XlrWbContent();
         this.xlrWbContentManagerGetXlrWbContent.ExecuteNonQuery(xlrWbContent, __result);
         return __result;
      }

      /// <summary>
      /// Populate counterpart of GetXlrWbContent.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrWbContent Weltador.Application.ManageExcelReport.IXlrWbContentManager.PopulateXlrWbContent(Weltador.Application.ManageExcelReport.XlrWbContent xlrWbContent)
      {
         Weltador.Application.ManageExcelReport.XlrWbContent __result = new Weltador.Application.ManageExcelReport.XlrWbContent();
         this.xlrWbContentManagerPopulateXlrWbContent.ExecuteNonQuery(xlrWbContent, __result);
         return __result;
      }

      /// <summary>
      /// Returns a new content table filled by the destination overload below.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrWbContentTable Weltador.Application.ManageExcelReport.IXlrWbContentManager.QueryXlrWbContent(Weltador.Application.ManageExcelReport.XlrWbContent condition, Weltador.Elredor.Data.ElredorQueryOptions options)
      {
         Weltador.Application.ManageExcelReport.XlrWbContentTable __result = new Weltador.Application.ManageExcelReport.XlrWbContentTable();
         ((Weltador.Application.ManageExcelReport.IXlrWbContentManager)(this)).QueryXlrWbContent(condition, options, __result);
         return __result;
      }

      void Weltador.Application.ManageExcelReport.IXlrWbContentManager.QueryXlrWbContent(Weltador.Application.ManageExcelReport.XlrWbContent condition, Weltador.Elredor.Data.ElredorQueryOptions options, Weltador.Application.ManageExcelReport.XlrWbContentTable destination)
      {
         this.xlrWbContentManagerQueryXlrWbContent.ExecuteReader(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// In-place save of a collection record. The caller keeps the same object reference.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IXlrWbManager.SaveXlrWbCollection(ref Weltador.Application.ManageExcelReport.XlrWbCollection xlrWbCollection)
      {
         this.xlrWbManagerSaveXlrWbCollection.ExecuteNonQuery(xlrWbCollection);
      }

      /// <summary>
      /// In-place prepare call on the collection record, with the same ref handling as
      /// SaveXlrWbCollection.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IXlrWbManager.PrepareXlrWbCollection(ref Weltador.Application.ManageExcelReport.XlrWbCollection xlrWbCollection)
      {
         this.xlrWbManagerPrepareXlrWbCollection.ExecuteNonQuery(xlrWbCollection);
      }

      /// <summary>
      /// Record-in, record-out fetch into a new XlrWbCollection.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrWbCollection Weltador.Application.ManageExcelReport.IXlrWbManager.GetXlrWbCollection(Weltador.Application.ManageExcelReport.XlrWbCollection xlrWbCollection)
      {
         Weltador.Application.ManageExcelReport.XlrWbCollection __result = new Weltador.Application.ManageExcelReport.XlrWbCollection();
         this.xlrWbManagerGetXlrWbCollection.ExecuteNonQuery(xlrWbCollection, __result);
         return __result;
      }

      /// <summary>
      /// Populate counterpart of GetXlrWbCollection.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrWbCollection Weltador.Application.ManageExcelReport.IXlrWbManager.PopulateXlrWbCollection(Weltador.Application.ManageExcelReport.XlrWbCollection xlrWbCollection)
      {
         Weltador.Application.ManageExcelReport.XlrWbCollection __result = new Weltador.Application.ManageExcelReport.XlrWbCollection();
         this.xlrWbManagerPopulateXlrWbCollection.ExecuteNonQuery(xlrWbCollection, __result);
         return __result;
      }

      /// <summary>
      /// Returns a new collection table filled by the destination overload below.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrWbCollectionTable Weltador.Application.ManageExcelReport.IXlrWbManager.QueryXlrWbCollection(Weltador.Application.ManageExcelReport.XlrWbCollection condition, Weltador.Elredor.Data.ElredorQueryOptions options)
      {
         Weltador.Application.ManageExcelReport.XlrWbCollectionTable __result = new Weltador.Application.ManageExcelReport.XlrWbCollectionTable();
         ((Weltador.Application.ManageExcelReport.IXlrWbManager)(this)).QueryXlrWbCollection(condition, options, __result);
         return __result;
      }

      void Weltador.Application.ManageExcelReport.IXlrWbManager.QueryXlrWbCollection(Weltador.Application.ManageExcelReport.XlrWbCollection condition, Weltador.Elredor.Data.ElredorQueryOptions options, Weltador.Application.ManageExcelReport.XlrWbCollectionTable destination)
      {
         this.xlrWbManagerQueryXlrWbCollection.ExecuteReader(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// Takes no inputs and reads the new id as a double from "__RESULT", which is not declared
      /// before the call. ProcessWriteBack and PostWritebackData take a long collectionId, so the
      /// value needs an explicit cast; 17.0 becomes 17.
      /// </summary>
      double Weltador.Application.ManageExcelReport.IXlrWbManager.GetNewCollectionId()
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("XLRWBMANAGER_GETNEWCOLLECTIONID_PARAMETERS");
         this.xlrWbManagerGetNewCollectionId.ExecuteNonQuery(__pars);
         return ((Weltador.Elredor.Data.ElredorNumberAttribute)(__pars["__RESULT"])).GetValue(0);
      }

      /// <summary>
      /// The long collection id goes in as an integer attribute, and an XlrWbResponse comes back
      /// through the aggregate "__RESULT" declared with that schema.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrWbResponse Weltador.Application.ManageExcelReport.IXlrWbManager.ProcessWriteBack(long collectionId)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("XLRWBMANAGER_PROCESSWRITEBACK_PARAMETERS");
         __pars.Columns.Add("__RESULT", Weltador.Elredor.Data.ElredorAttributeType.Aggregate).ContainedRecordMeta = Weltador.Application.ManageExcelReport.XlrWbResponse.Schema;
         __pars.Add("CollectionId", new Weltador.Elredor.Data.ElredorIntegerAttribute(collectionId));
         this.xlrWbManagerProcessWriteBack.ExecuteNonQuery(__pars);
         return ((Weltador.Application.ManageExcelReport.XlrWbResponse)(((Weltador.Elredor.Data.ElredorAggregateAttribute)(__pars["__RESULT"])).GetValue()));
      }

      /// <summary>
      /// Sends only the collection id and reads nothing back.
      /// </summary>
      void Weltador.Application.ManageExcelReport.IXlrWbManager.PostWritebackData(long collectionId)
      {
         Weltador.Elredor.Data.ElredorDataRow __pars = new Weltador.Elredor.Data.ElredorDataRow("XLRWBMANAGER_POSTWRITEBACKDATA_PARAMETERS");
         __pars.Add("CollectionId", new Weltador.Elredor.Data.ElredorIntegerAttribute(collectionId));
         this.xlrWbManagerPostWritebackData.ExecuteNonQuery(__pars);
      }

      /// <summary>
      /// Record-in, record-out fetch into a new XlrWbResponse.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrWbResponse Weltador.Application.ManageExcelReport.IXlrWbResponseManager.GetXlrWbResponse(Weltador.Application.ManageExcelReport.XlrWbResponse xlrWbResponse)
      {
         Weltador.Application.ManageExcelReport.XlrWbResponse __result = new Weltador.Application.ManageExcelReport.XlrWbResponse();
         this.xlrWbResponseManagerGetXlrWbResponse.ExecuteNonQuery(xlrWbResponse, __result);
         return __result;
      }

      /// <summary>
      /// Populate counterpart of GetXlrWbResponse.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrWbResponse Weltador.Application.ManageExcelReport.IXlrWbResponseManager.PopulateXlrWbResponse(Weltador.Application.ManageExcelReport.XlrWbResponse xlrWbResponse)
      {
         Weltador.Application.ManageExcelReport.XlrWbResponse __result = new Weltador.Application.ManageExcelReport.XlrWbResponse();
         this.xlrWbResponseManagerPopulateXlrWbResponse.ExecuteNonQuery(xlrWbResponse, __result);
         return __result;
      }

      /// <summary>
      /// Returns a new response table filled by the destination overload below.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrWbResponseTable Weltador.Application.ManageExcelReport.IXlrWbResponseManager.QueryXlrWbResponse(Weltador.Application.ManageExcelReport.XlrWbResponse condition, Weltador.Elredor.Data.ElredorQueryOptions options)
      {
         Weltador.Application.ManageExcelReport.XlrWbResponseTable __result = new Weltador.Application.ManageExcelReport.XlrWbResponseTable();
         ((Weltador.Application.ManageExcelReport.IXlrWbResponseManager)(this)).QueryXlrWbResponse(condition, options, __result);
         return __result;
      }

      void Weltador.Application.ManageExcelReport.IXlrWbResponseManager.QueryXlrWbResponse(Weltador.Application.ManageExcelReport.XlrWbResponse condition, Weltador.Elredor.Data.ElredorQueryOptions options, Weltador.Application.ManageExcelReport.XlrWbResponseTable destination)
      {
         this.xlrWbResponseManagerQueryXlrWbResponse.ExecuteReader(new Weltador.Elredor.AccessProvider.Activity.ElredorActivityQueryRow(condition, options, destination));
      }

      /// <summary>
      /// Record-in, record-out. The detail record goes in, and a new XlrWbSetDetailResp filled by
      /// the command is returned.
      /// </summary>
      Weltador.Application.ManageExcelReport.XlrWbSetDetailResp Weltador.Application.ManageExcelReport.IXlrWbResponseManager.GetXlrWbSetDetailResp(Weltador.Application.ManageExcelReport.XlrWbSetDetailResp xlrWbSetDetailResp)
      {
         Weltador.Application.ManageExcelReport.XlrWbSetDetailResp __result = new Weltador.Application.ManageExcelReport.XlrWbSetDetailResp();
         this.xlrWbResponseManagerGetXlrWbSetDetailResp.ExecuteNonQuery(xlrWbSetDetailResp, __result);
         return __result;
      }
   }
}
