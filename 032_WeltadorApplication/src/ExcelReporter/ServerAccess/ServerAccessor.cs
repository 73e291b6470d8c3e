/*
 * Client-side gateway from the Excel reporter to the report server, reached through the log-on
 * SessionContext, which must be set before most methods here are called. Nearly every call fetches
 * a service from the session, starts a crud container on it and runs one query, save or execution
 * request. Results are pushed into shared singletons such as BrExecutionContext.ParameterUtil,
 * BrSystemTemplate.Instance, BrExecutionTemplate.Instance and ReportController rather than kept
 * here. Report execution downloads a binary stream, reads it into bytes, decompresses them into a
 * temporary file and builds a Dsrd from that file. ExecuteTemplateAsXmlAsyncNew runs the download
 * on a worker thread while the calling thread refreshes the progress dialog, and the two threads
 * hand data over through static fields and ReportController flags.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.OData.Client;
using Weltador.Application.Br.Authenticator.Enumerations;
using Weltador.Application.Br.Authenticator.Interfaces;
using Weltador.Application.Br.Authenticator;
using Weltador.Application.Br.Authorizer;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.DataStructures;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Server.BrClientFrameworkServicesHandler;
using Weltador.Application.Br.Server.BrClientReportArchiveHandler;
using Weltador.Application.Br.Server.BrClientReportDesignHandler;
using Weltador.Application.Br.Server.BrClientReportExecutionHandler;
using Weltador.Application.Br.Server.BrClientServerInfoHandler;
using Weltador.Application.Br.Server.BrClientWritebackHandler;
using Weltador.Application.Br.Server.Interfaces;
using Weltador.Application.Br.Util;
using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.ExcelReporter.ReportDesigner;
namespace Weltador.Application.ExcelReporter.ServerAccess
{
    /// <summary>
    /// Single shared accessor; the private constructor means it is only reached through Instance.
    /// It holds the session and the grant flags that DetectUserAccess computes.
    /// </summary>
    public class ServerAccessor : IServerAccessor
    {
        /// <summary>
        /// Activity names as plain strings. The grant checks in this class ask about service
        /// interface types, not about these names.
        /// </summary>
        public const string ActivityAnalyseResult = "AnalyzeXlrResult";
        public const string ActivityDesignReport = "DesignXlrReport";
        public const string ActivityManageReport = "ManageXlrReport";
        public const string ActivityWriteBack = "WriteBackFromXlr";
        public const string ActivityPublish = "XlrPublish";
        public const string ActivityUnpublish = "XlrUnpublish";
        public const string ActivityStartupSupport = "XlrStartupSupport";
        public const string ActivityExecuteReport = "ExecuteXlrReport";
        public const string ActivityCsVariables = "BrowseContextSubstitutionVariables";
        public const string ActivityArchiveXlrClientReport = "ArchiveXlrClientReport";
        public const string ActivityBrowseGlobalParameters = "XlrQueryGlobalParameter";
        public const string ActivityControlBrAccess = "ControlBrAccess"; 
        public const string ActivityBrowseXlrSystemParameters = "BrowseSystemParameters";
        /// <summary>
        /// Lazy&lt;T&gt; in its default thread-safety mode runs the factory once, so every caller
        /// of Instance gets the same object, even on the first concurrent access.
        /// </summary>
        private static readonly Lazy<ServerAccessor> Lazy = new Lazy<ServerAccessor>(() => new ServerAccessor());

        /// <summary>
        /// Grant flags kept in this object. The other grants live on BrSystemTemplate.Instance. All
        /// of them stay false until DetectUserAccess has run, and that method clears them first.
        /// </summary>
        private bool mAccessManageReport;
        private bool mAccessStartupSupport;
        private bool mAccessExecuteReport;
        private bool mAccessCsVariables;
        private bool mAccessArchiveXlrClientReport;
        private bool mAccessBr;
        private bool mAccessBrowseXlrSystemParameters;
        private bool mAccessBrowseGlobalParameter;

        /// <summary>
        /// Shared entry point used by the rest of the reporter and by several methods here that go
        /// through Instance instead of this.
        /// </summary>
        internal static ServerAccessor Instance => Lazy.Value;

        /// <summary>
        /// Null until logon. Methods that call SessionContext.GetService without a null check need
        /// it set.
        /// </summary>
        public SessionContext SessionContext { get; set; }

        /// <summary>The connection to the server: the log-on session, null while not logged on.</summary>
        public SessionContext Connection => SessionContext;

        /// <summary>
        /// Starts as true. Only LanguageInstalled reads or writes it in this class.
        /// </summary>
        bool languageInstalled = true;
        private string userId = string.Empty;
        private string username = string.Empty;

        private ServerAccessor() { }

        public bool LanguageInstalled
        {
            get { return languageInstalled; }
            set { languageInstalled = value; }
        }

        /// <summary>
        /// These three read the current session tokens on every call and give an empty string
        /// without a session. UsernameForDisplay and UserDescriptionForDisplay are filled by
        /// GetServerProperties, so they show whatever the tokens held before that ran.
        /// </summary>
        public string UserId => SessionContext != null ? SessionContext.GetSessionTokens().UsernameForDisplay : string.Empty;
        public string UserName => SessionContext != null ? SessionContext.GetSessionTokens().UserDescriptionForDisplay : string.Empty;
        public string ConnectString => SessionContext != null ? SessionContext.GetSessionTokens().ConnectString : string.Empty;

        /// <summary>
        /// Five grants read BrSystemTemplate.Instance and the rest read private fields.
        /// SetActivityGrants writes both sets, so the whole group only matches the current session
        /// after DetectUserAccess.
        /// </summary>
        public bool AccessAnalyseResult => BrSystemTemplate.Instance.AccessAnalyzeResult;
        public bool AccessDesignReport => BrSystemTemplate.Instance.AccessDesignReport;
        public bool AccessManageReport => mAccessManageReport;
        public bool AccessWriteBack => BrSystemTemplate.Instance.AccessWriteBack;
        public bool AccessPublish => BrSystemTemplate.Instance.AccessPublish;
        public bool AccessUnpublish => BrSystemTemplate.Instance.AccessUnpublish;
        public bool AccessStartupSupport => mAccessStartupSupport;
        public bool AccessExecuteReport => mAccessExecuteReport;
        public bool AccessCsVariables => mAccessCsVariables;
        public bool AccessBrowseXlrSystemParameters => mAccessBrowseXlrSystemParameters;
        public bool AccessArchiveXlrClientReport => mAccessArchiveXlrClientReport;
        public bool AccessGlobalParameters => mAccessBrowseGlobalParameter;
        /// <summary>
        /// Plain settable value. Nothing in this class assigns it.
        /// </summary>
        public string ClientLang { get; set; }

        /// <summary>
        /// Rebuilds the shared context-variable dictionary from the server. The clear happens
        /// before the query, so a failing query leaves the dictionary empty instead of keeping the
        /// old entries. The query passes an empty condition dictionary and each result is keyed by
        /// its Name.
        /// </summary>
        public void LoadCsVariables()
        {
            BrExecutionContext.ParameterUtil.ContextVariables.Clear();
            IBrClientFrameworkServices service = SessionContext?.GetService<IBrClientFrameworkServices>();
            ICrudContainer<IBrClientFrameworkServices> crudContainer = service.StartCrudOperation();
            foreach (ContextSubstitutionVar contextSubstitutionVar in service.QueryContextSubstitutionVar(crudContainer, new Dictionary<string, object>()))
            {
                BrExecutionContext.ParameterUtil.ContextVariables.Add(contextSubstitutionVar.Name, CreateContextSubVariable(contextSubstitutionVar));
            }
        }

        /// <summary>
        /// Copies one server record into the client-side type. Both enum values become their names
        /// through ToString. A null Transient becomes false, so a record with Transient unset gives
        /// IsTransient false.
        /// </summary>
        internal ContextSubVariable CreateContextSubVariable(ContextSubstitutionVar serverObject)
        {
            ContextSubVariable value = new ContextSubVariable()
            {
                Name = serverObject.Name,
                ServerMethod = serverObject.ServerMethod,
                ElredorDataType = serverObject.ElredorDataType.ToString(),
                ImplementationType = serverObject.ImplementationType.ToString(),
                IsTransient = serverObject.Transient.HasValue? (bool)serverObject.Transient:false,
                Module = serverObject.Module
            };
            return value;
        }

        /// <summary>
        /// The server is asked with a ParameterName condition, and the result is then matched again
        /// on the client with string.Equals, which is ordinal and case-sensitive. A stored "Rate"
        /// is not returned for a request of "rate", and null comes back when nothing matches.
        /// </summary>
        internal XlrGlobalParameter GetXlrGlobalParameter(string parameterName)
        {
            IBrClientFrameworkServices service = SessionContext?.GetService<IBrClientFrameworkServices>();
            ICrudContainer<IBrClientFrameworkServices> crudContainer = service.StartCrudOperation();
            return service.QueryXlrGlobalParameter(crudContainer, new Dictionary<string, object> { { "ParameterName", parameterName } }).FirstOrDefault(x => x.ParameterName.Equals(parameterName));
        }

        /// <summary>
        /// The value is produced by the server for the named variable. Nothing is cached, so each
        /// call is a round trip.
        /// </summary>
        public string GetContextSubstitutionVariableValue(string name)
        {
            IBrClientFrameworkServices service = SessionContext?.GetService<IBrClientFrameworkServices>();
            ICrudContainer<IBrClientFrameworkServices> crudContainer = service.StartCrudOperation();
            return service.GetContextSubstitutionVarValue(crudContainer, name);
        }

        /// <summary>
        /// The order matters. Because the reset runs first, if an authorization call throws partway
        /// through SetActivityGrants, the flags it had not reached yet stay false instead of
        /// keeping values from an earlier session.
        /// </summary>
        public void DetectUserAccess()
        {
            ResetUserAccessVariables();
            SetActivityGrants();
        }

        /// <summary>
        /// Each grant is one IsAuthorized call asking whether the session may use a given service
        /// interface. Several flags ask about the same interface and so always agree.
        /// StartupSupport, CsVariables, Br, BrowseXlrSystemParameters and GlobalParameter all check
        /// IBrClientFrameworkServices. Publish and Unpublish both check the operational
        /// administration service. AnalyzeResult and ExecuteReport both check the execution
        /// service.
        /// </summary>
        private void SetActivityGrants()
        {
            IAuthorizationService service = SessionContext?.GetService<IAuthorizationService>();

            BrSystemTemplate.Instance.AccessAnalyzeResult =  service.IsAuthorized(new AuthorizationInfo () { SessionContext = SessionContext, Interface = typeof(IBrClientReportExecutionService) });
            BrSystemTemplate.Instance.AccessDesignReport = service.IsAuthorized(new AuthorizationInfo() { SessionContext = SessionContext, Interface = typeof(IBrClientReportDesignService) });
            // ManageReport is the only grant tied to the report administration service.
            // CheckManageReportAccess asks the same question again live instead of reading this
            // field.
            mAccessManageReport = service.IsAuthorized(new AuthorizationInfo() { SessionContext = SessionContext, Interface = typeof(IBrClientReportAdministrationService) });
            BrSystemTemplate.Instance.AccessWriteBack = BrSystemTemplate.Instance.AccessWriteBack = service.IsAuthorized(new AuthorizationInfo() { SessionContext = SessionContext, Interface = typeof(IBrClientWritebackService) });
            BrSystemTemplate.Instance.AccessPublish = service.IsAuthorized(new AuthorizationInfo() { SessionContext = SessionContext, Interface = typeof(IBrClientOperationalReportAdministrationService) });
            BrSystemTemplate.Instance.AccessUnpublish = service.IsAuthorized(new AuthorizationInfo() { SessionContext = SessionContext, Interface = typeof(IBrClientOperationalReportAdministrationService) });
            mAccessStartupSupport = service.IsAuthorized(new AuthorizationInfo() { SessionContext = SessionContext, Interface = typeof(IBrClientFrameworkServices) });
            mAccessExecuteReport = service.IsAuthorized(new AuthorizationInfo() { SessionContext = SessionContext, Interface = typeof(IBrClientReportExecutionService) });
            mAccessCsVariables = service.IsAuthorized(new AuthorizationInfo() { SessionContext = SessionContext, Interface = typeof(IBrClientFrameworkServices) });
            mAccessArchiveXlrClientReport = service.IsAuthorized(new AuthorizationInfo() { SessionContext = SessionContext, Interface = typeof(IBrClientReportArchiveService) });
            mAccessBr = service.IsAuthorized(new AuthorizationInfo() { SessionContext = SessionContext, Interface = typeof(IBrClientFrameworkServices) });
            mAccessBrowseXlrSystemParameters = service.IsAuthorized(new AuthorizationInfo() { SessionContext = SessionContext, Interface = typeof(IBrClientFrameworkServices) });
            mAccessBrowseGlobalParameter = service.IsAuthorized(new AuthorizationInfo() { SessionContext = SessionContext, Interface = typeof(IBrClientFrameworkServices) });
        }

        /// <summary>
        /// Clears all thirteen grants, five on BrSystemTemplate.Instance and eight in this object,
        /// so every Access property reads false until grants are set again.
        /// </summary>
        internal void ResetUserAccessVariables()
        {
            BrSystemTemplate.Instance.AccessAnalyzeResult = false;
            BrSystemTemplate.Instance.AccessDesignReport = false;
            mAccessManageReport = false;
            BrSystemTemplate.Instance.AccessWriteBack = false;
            BrSystemTemplate.Instance.AccessPublish = false;
            BrSystemTemplate.Instance.AccessUnpublish = false;
            mAccessStartupSupport = false;
            mAccessExecuteReport = false;
            mAccessCsVariables = false;
            mAccessArchiveXlrClientReport = false;
            mAccessBr = false;
            mAccessBrowseXlrSystemParameters = false;
            mAccessBrowseGlobalParameter = false;
        }

        /// <summary>
        /// No server call is made while a Dsrd is cached or a report has been rendered. In that
        /// case an empty XlrLovProperty is returned, and the request built above is only sent on
        /// the server path.
        /// </summary>
        internal XlrLovProperty GetXlrLovProperty(string dimentionItemId)
        {
            XlrLovRequest request = new XlrLovRequest { DimensionItemId = dimentionItemId };
            if (BrStateUtil.DsrdCached || BrStateUtil.ReportRendered)
            {
                return new XlrLovProperty();
            }
            else
            {
                return SessionContext.GetService<IBrClientReportExecutionService>().GetXlrLovProperty(request);
            }
        }

        /// <summary>
        /// Rebuilds BrSystemTemplate.Instance.AllSimpleFunctions. Only parameters whose
        /// FunctionType is SimpleFunction are kept: if the server returns three records and two are
        /// simple functions, the list ends with two entries. The clear comes first, so a failing
        /// query leaves the list empty.
        /// </summary>
        internal void GetAllSimpleFunctions()
        {
            BrSystemTemplate.Instance.AllSimpleFunctions.Clear();
            IBrClientFrameworkServices service = SessionContext?.GetService<IBrClientFrameworkServices>();
            ICrudContainer<IBrClientFrameworkServices> crudContainer = service.StartCrudOperation();
            foreach (XlrFunctionalParameter functionParameter in service.QueryXlrFunctionalParameter(crudContainer))
            {
                if (functionParameter.FunctionType.Equals(XlrFunctionType.SimpleFunction))
                {
                    FunctionParameter fParam = FunctionParameterUtil.CreateFunctionParam(functionParameter);
                    BrSystemTemplate.Instance.AllSimpleFunctions.Add(fParam);
                }
            }
        }

  
        /// <summary>
        /// Lists the source navigator entries through the design service. A session is required
        /// because SessionContext is used directly.
        /// </summary>
        internal DataServiceCollection<XlrSourceNavigator> GetXlrSourceNavigatorTable()
        {
            IBrClientReportDesignService crdService = SessionContext.GetService<IBrClientReportDesignService>();
            ICrudContainer<IBrClientReportDesignService> crudContainer = crdService.StartCrudOperation();
            return crdService.ListSourceNavigator(crudContainer);
        }

        /// <summary>
        /// Looks up one fact map. The condition value is a two-element list holding the key name
        /// and the id. The true flag with the twenty entity types asks the service to expand those
        /// related fact-map children in the same query. FirstOrDefault gives null when no fact map
        /// matches.
        /// </summary>
        internal XlrFactMap GetXlrFactMap(string factId)
        {
            List<string> factIdValuePair = new List<string> { "FactId", factId };
            IBrClientReportDesignService crdService = SessionContext.GetService<IBrClientReportDesignService>();
            ICrudContainer<IBrClientReportDesignService> crudContainer = crdService.StartCrudOperation();
            Type[] expandTypes = new Type[] { typeof(XlrFactMapItem),
                                              typeof(XlrFactMapDim),
                                              typeof(XlrFactMapSource),
                                              typeof(XlrFactMapZoomInItem),
                                              typeof(XlrFactMapDrillDownItem),
                                              typeof(XlrFactMapZoomInUrl),
                                              typeof(XlrFactMapDrillDownUrl),
                                              typeof(XlrFactMapDimItemFunctionalParam),
                                              typeof(XlrFactMapDimItemFunctionalParamArgs),
                                              typeof(XlrFactMapDimItem),
                                              typeof(XlrFactMapDetailDimItem),
                                              typeof(XlrFactMapDimSource),
                                              typeof(XlrFactMapDimSourceHintItem),
                                              typeof(XlrFactMapDimSourceIndex),
                                              typeof(XlrFactMapDimSourceIxItem),
                                              typeof(XlrFactMapSourceHintItem),
                                              typeof(XlrFactMapSourceIndex),
                                              typeof(XlrFactMapSourceIxItem),
                                              typeof(XlrFactMapZoomInUrlItem),
                                              typeof(XlrFactMapDrillDownUrlItem) };
            return crdService.GetXlrFactMap(crudContainer, new Dictionary<string, object> { { "FactId", factIdValuePair } }, true, expandTypes).FirstOrDefault();
        }

        /// <summary>
        /// Refreshes the server version, the download URL and the display names of the logged-on
        /// user. Any exception is only written to debug output and swallowed, so callers never see
        /// a failure. Values assigned before the failing step keep their new contents, and the
        /// later ones keep their old ones.
        /// </summary>
        internal void GetServerProperties()
        {
            try
            {
                IBrClientServerInfoService service = SessionContext?.GetService<IBrClientServerInfoService>();
                ICrudContainer<IBrClientServerInfoService> crudContainer = service.StartCrudOperation();
                DataServiceCollection<BrbaseProperty> properties = service.PopulateBrbaseProperty(crudContainer);
                // A missing property name falls back to a new, empty BrbaseProperty, so the
                // version field takes that object's Value instead of throwing on a null lookup.
                ReportController.WeltadorCloudBrMajorVersion = (properties.FirstOrDefault(p => p.Name.Equals("WELTADOR_BR_MAJOR_VERSION")) ?? new BrbaseProperty()).Value;
                ReportController.WeltadorCloudBrVersion = (properties.FirstOrDefault(p => p.Name.Equals("WELTADOR_BR_VERSION")) ?? new BrbaseProperty()).Value;
                // This is a separate query through GetElredorSetting, with the same fallback to an
                // empty object when the setting is not found.
                ReportController.WeltadorCloudDownloadUrl = (this.GetElredorSetting(SystemParameterNames.DOWNLOAD_URL) ?? new ElredorSetting()).Value;
                // The server names the logged-on user; the ribbon shows it (UserId, UserName).
                SessionContext.GetSessionTokens().UsernameForDisplay = service.GetCurrentUsername(crudContainer);
                SessionContext.GetSessionTokens().UserDescriptionForDisplay = service.GetCurrentUserDescription(crudContainer);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
            }
        }

        /// <summary>
        /// Finds the dimensions that act as parents for the first child of a fact map or dimension.
        /// An item with no children gives an empty list. With design access, the server's LOV
        /// property for that child is used. Without it, the item's own GetParentDimensions answers
        /// and no server call is made. Any other item type raises ReportException.
        /// </summary>
        internal List<Dimension> GetParentDimension(MetaDataItem item)
        {
            List<Dimension> parentDimensions = new List<Dimension>();
            if (item.Children.Count == 0)
            {
                return parentDimensions;
            }
            DimensionItem dimItem;
            FactItem factItem;
            MetaDataItem lovItem;
            XlrLovRequest request = new XlrLovRequest();
            if (item is FactMap)
            {
                // Only the first child's id goes into the request. The other children do not
                // affect the result.
                factItem = item.Children[0] as FactItem;
                request.FactItemId = factItem.Id;
            }
            else if (item is Dimension)
            {
                dimItem = item.Children[0] as DimensionItem;
                request.DimensionItemId = dimItem.Id;
            }
            else
            {
                throw new ReportException();
            }
            XlrLovProperty xlrLovProp;
            try
            {
                // The choice between the server and local metadata goes by the cached design
                // grant, so DetectUserAccess must have run for the server path to be taken.
                if (BrSystemTemplate.Instance.AccessDesignReport)
                {
                    xlrLovProp = SessionContext.GetService<IBrClientReportExecutionService>().GetXlrLovProperty(request);
                }
                else
                {
                    
                    if (item is Dimension)
                    {
                        return (item as Dimension).GetParentDimensions();
                    }
                    else
                    {
                        return (item as FactMap).GetParentDimensions();
                    }
                }
            }
            catch (Exception ex)
            {
                // The try block also covers the local GetParentDimensions calls, so errors from
                // them reach this handler too.
                ex.Equals(ex.InnerException); //Warning is restrained
                // For the main control whose name passes both tests here, the error is reported
                // without stopping and an empty list is returned. Every other error is rethrown
                // with throw, which keeps the original stack trace.
                if (ReportController.MainCtrl != null && ReportController.MainCtrl.Name != null && ReportController.MainCtrl.Name.StartsWith("IFSRX", StringComparison.InvariantCultureIgnoreCase) && ReportController.MainCtrl.Name.Contains("$BR_SYS_REP$"))
                {
                    Location location = new Location();
                    location.Type = LocationType.MetaData;
                    ErrorManager.Report(String.Format(Resources.MSGEXAMPLEREPMETADATA, item.Id), ex, false);
                    return parentDimensions;
                }
                throw;
            }
            // Each parent item is resolved through its criteria dimension item id to a metadata
            // item, and that item's parent is added. The list follows the order of LovParentItems,
            // and a parent that is not a Dimension is added as null by the as-cast.
            foreach (XlrLovParentItem parentItem in xlrLovProp.LovParentItems)
            {
                lovItem = BrSystemTemplate.Instance.GetMetaDataItem(parentItem.ParentCriteriaDimensionItemId);
                parentDimensions.Add(lovItem.Parent as Dimension);
            }
            return parentDimensions;
        }

        /// <summary>
        /// Rebuilds the shared global-parameter dictionary, keyed by ParameterName. The query runs
        /// outside the try, so a server failure propagates to the caller. A failure while building
        /// or adding entries only shows an error box, and the entries added before it stay in
        /// place.
        /// </summary>
        internal void LoadGlobalParameters()
        {
            BrExecutionContext.ParameterUtil.GlobalParameters.Clear();
            IBrClientFrameworkServices service = SessionContext?.GetService<IBrClientFrameworkServices>();
            ICrudContainer<IBrClientFrameworkServices> crudContainer = service.StartCrudOperation();
            DataServiceCollection < XlrGlobalParameter> globalParams = service.QueryXlrGlobalParameter(crudContainer, new Dictionary<string, object>());
            try
            {
                foreach (XlrGlobalParameter globalParam in globalParams)
                {
                    // The data type is stored as its enum name string, the same way as for context
                    // variables.
                    GlobalParameter gp = new GlobalParameter(globalParam.ParameterName, globalParam.Description, globalParam.DataType.ToString(), globalParam.ParameterValue);
                    BrExecutionContext.ParameterUtil.GlobalParameters.Add(globalParam.ParameterName, gp);
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.MSGGLOBALPARAMERR, Resources.MSGAPPLICATIONNAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Asks for every system parameter whose name matches a SystemParameterNames member. Each
        /// enum value is turned into its name, so a member DOWNLOAD_URL becomes the string
        /// "DOWNLOAD_URL" in the list condition.
        /// </summary>
        internal DataServiceCollection<XlrSystemParameter> QueryXlrSystemParameters()
        {
            IBrClientFrameworkServices service = SessionContext?.GetService<IBrClientFrameworkServices>();
            ICrudContainer<IBrClientFrameworkServices> crudContainer = service.StartCrudOperation();
            List<string> systemParameterList = Enum.GetValues(typeof(SystemParameterNames)).Cast<SystemParameterNames>().Select(v => v.ToString()).ToList();
            Dictionary<string, object> whereCondition = new Dictionary<string, object>();
            whereCondition.Add("ParameterName", systemParameterList);
            return service.QueryXlrSystemParameter(crudContainer, whereCondition);
        }

        /// <summary>
        /// Unlike the string overload, this one has no cache check and always calls the server.
        /// </summary>
        internal XlrLovProperty GetXlrLovProperty(XlrLovRequest xlrLovRequest)
        {
            return SessionContext.GetService<IBrClientReportExecutionService>().GetXlrLovProperty(xlrLovRequest);
        }

        /// <summary>
        /// Checks the grant live instead of trusting mAccessManageReport. It returns true or throws
        /// ReportException with the display user id in the message, so it never returns false.
        /// </summary>
        internal bool CheckManageReportAccess()
        {
            if (!SessionContext.GetService<IAuthorizationService>().IsAuthorized(new AuthorizationInfo() { SessionContext = SessionContext, Interface = typeof(IBrClientReportAdministrationService) }))
            {
                throw new ReportException(string.Format(Resources.MSGACCESSNOTGRANTED, Instance.UserId));
            }
            return true;
        }

        /// <summary>
        /// Runs a stored template on the server and returns its result set. The stream is read
        /// fully into the shared tempByteArray, decompressed into a fresh temporary file, and that
        /// file is loaded as a Dsrd before the stream is disposed.
        /// </summary>
        internal Dsrd ExecuteTemporaryTemplate(ICrudContainer<IBrClientReportExecutionService> crudContainer, string templateId, string paramObjkey)
        {
            IBrClientReportExecutionService service = Instance.SessionContext.GetService<IBrClientReportExecutionService>();
            // Path.GetTempFileName creates an empty, uniquely named file on disk, which
            // DecompressAndWrite then fills.
            string filePath = Path.GetTempFileName();
            using (Stream stream = service.RequestTemplateResultAsXmlInBinaryAsync(crudContainer, templateId, paramObjkey))
            {
                tempByteArray = ReadFully(stream);
                FileProcessor.DecompressAndWrite(tempByteArray, filePath);
                return ReportController.ReportLoaderOperationsObject.DsrdUtilCreateDsrd(filePath);
            }
        }

        /// <summary>
        /// Both arguments are ignored. The run always uses
        /// BrExecutionTemplate.Instance.GlobalTemplate and GlobalParam.
        /// </summary>
        public void ExecuteTemplateAsXmlAsyncNew(Br.Core.DesignModel.Dsod.DesignDsodTemplate template, Br.Core.DesignModel.TemplateParamInput param)
        {
            ExecuteTemplateAsXmlAsyncNew();
        }

        /// <summary>
        /// Executes the global template on the server. On success
        /// BrExecutionTemplate.Instance.GlobalFilePath names a temporary file with the decompressed
        /// result. On a server error, or when the result is empty, it stays an empty string and the
        /// error, if any, is reported. The call blocks until the worker thread has finished.
        /// </summary>
        public void ExecuteTemplateAsXmlAsyncNew()
        {
            IBrClientReportExecutionService service = Instance.SessionContext.GetService<IBrClientReportExecutionService>();
            // The container is started with twelve template and Dsod entity types, the same set
            // LoadTemplateNew uses.
            ICrudContainer<IBrClientReportExecutionService> crudContainer = service.StartCrudOperation(new Type[] {typeof(Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplate),
                                                                                                                    typeof(Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateFile),
                                                                                                                    typeof(Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParameter),
                                                                                                                    typeof(XlrTemplateParamInput),
                                                                                                                    typeof(XlrTemplateParamValue),
                                                                                                                    typeof(Weltador.Application.Br.Server.BrClientReportExecutionHandler.Dsod),
                                                                                                                    typeof(Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSet),
                                                                                                                    typeof(Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodStructureRequest),
                                                                                                                    typeof(Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodDisplayItem),
                                                                                                                    typeof(Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCriteria),
                                                                                                                    typeof(Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodGrouping),
                                                                                                                    typeof(Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSorting),
            });
            // Must be false before the worker starts. Otherwise the wait loop below would exit at
            // once on the value left by the previous run.
            ReportController.ServerExecutionFinished = false;
            // Cleared up front so callers only see a path when this run produced one.
            BrExecutionTemplate.Instance.GlobalFilePath = string.Empty;
            string filePath = Path.GetTempFileName();
            // The new template id has to exist before the template is converted, because the
            // conversion is given this id.
            String templateId =  service.GetNewXlrTemplateId(crudContainer);
            tempTemplate = ServerAndCoreObjectTransformUtil.FromDesignDsodTemplate(BrExecutionTemplate.Instance.GlobalTemplate, templateId, service, crudContainer);
            tempInput = ServerAndCoreObjectTransformUtil.FromTemplateParamInput(BrExecutionTemplate.Instance.GlobalParam, service, crudContainer);
            // The worker's entry point takes no arguments, so the converted template, the input
            // and the container are handed over through these static fields.
            tempCrudContainer = crudContainer;
            
            ReportController.LoginViaPlugin();
           
            // The worker writes tempByteArray and the ReportController flags. The calling thread
            // reads them after Join.
            Thread thread = new Thread(RequestTemplateResultAsXmlInBinaryAsync);
            thread.Start();
            ReportController.ProgressDialog.DisplayServerWaitingIcon(true);
            // Keeps the progress dialog responsive on the calling thread. The loop ends when the
            // worker sets ServerExecutionFinished, which it does on both success and failure.
            while (!ReportController.ServerExecutionFinished)
            {
                ReportController.ProgressDialog.Refresh();
            }
            // Join waits for the worker method to return completely before the shared byte array
            // and error flags are read.
            thread.Join();
            ReportController.ProgressDialog.SetServerStatusProgressLabel("2. " + Resources.MSGPROGRESS2DONE);
            ReportController.ProgressDialog.DisplayServerWaitingIcon(false);
            // The error flag is cleared after reporting so the next run starts clean. ServerError
            // is cleared below in every case.
            if (ReportController.ErrorInServerExecution)
            {
                ErrorManager.Report(Resources.ERRORSERVEREXECUTIONPROMPT, ReportController.ServerError, false);
                ReportController.ErrorInServerExecution = false;
            }
            else if (tempByteArray != null && tempByteArray.Length > 0)
            {
                FileProcessor.DecompressAndWrite(tempByteArray, filePath);
                BrExecutionTemplate.Instance.GlobalFilePath = filePath;
            }
            ReportController.ServerError = null;
        }

        /// <summary>
        /// Static state shared between the calling thread and the worker of
        /// ExecuteTemplateAsXmlAsyncNew. The ExecuteAndFetch methods also overwrite tempByteArray,
        /// so it always holds the bytes of the most recent download from any of them.
        /// </summary>
        static XlrTemplate tempTemplate = null;
        static XlrTemplateParamInput tempInput = null;
        static ICrudContainer<IBrClientReportExecutionService> tempCrudContainer = null;
        static byte[] tempByteArray = null;

        /// <summary>
        /// Worker-thread body. It reuses the handed-over container or starts one if none was set,
        /// then reads the whole result stream into tempByteArray. It raises ServerExecutionFinished
        /// last on success. On failure it stores the exception and raises the error flag before the
        /// finished flag.
        /// </summary>
        private void RequestTemplateResultAsXmlInBinaryAsync()
        {
            IBrClientReportExecutionService service = SessionContext.GetService<IBrClientReportExecutionService>();
            try
            {
                tempCrudContainer = tempCrudContainer ?? service.StartCrudOperation();
                using (Stream stream = service.RequestTemplateResultAsXmlInBinaryAsync(tempCrudContainer, tempTemplate.TemplateId, tempInput.Objkey))
                {
                    tempByteArray = ReadFully(stream);
                }
                ReportController.ServerExecutionFinished = true;
            }
            catch (Exception e)
            {
                ReportController.ServerError = e;
                ReportController.ErrorInServerExecution = true;
                ReportController.ServerExecutionFinished = true;
            }
        }

        /// <summary>
        /// Runs a template with the given container and input key and returns the Dsrd built from
        /// the decompressed temporary file. The stream is fully read before decompression, and the
        /// using block disposes it after the Dsrd is created.
        /// </summary>
        public Dsrd ExecuteAndFetchDsrd(ICrudContainer<IBrClientReportExecutionService> crudContainer, string templateId, string paramObjkey)
        {
            IBrClientReportExecutionService service = Instance.SessionContext.GetService<IBrClientReportExecutionService>();
            string filePath = Path.GetTempFileName();
            using (Stream stream = service.RequestTemplateResultAsXmlInBinaryAsync(crudContainer, templateId, paramObjkey))
            {
                tempByteArray = ReadFully(stream);
                FileProcessor.DecompressAndWrite(tempByteArray, filePath);
                return ReportController.ReportLoaderOperationsObject.DsrdUtilCreateDsrd(filePath);
            }
        }

        /// <summary>
        /// Same flow as ExecuteAndFetchDsrd, but the server is asked for the zoom-in result of the
        /// template.
        /// </summary>
        public Dsrd ExecuteAndFetchZoomInDsrd(ICrudContainer<IBrClientReportExecutionService> crudContainer, string templateId, string paramObjkey)
        {
            IBrClientReportExecutionService service = Instance.SessionContext.GetService<IBrClientReportExecutionService>();
            string filePath = Path.GetTempFileName();
            using (Stream stream = service.RequestZoomResultAsXmlInBinaryAsync(crudContainer, templateId, paramObjkey))
            {
                tempByteArray = ReadFully(stream);
                FileProcessor.DecompressAndWrite(tempByteArray, filePath);
                return ReportController.ReportLoaderOperationsObject.DsrdUtilCreateDsrd(filePath);
            }
        }

        /// <summary>
        /// Same flow as ExecuteAndFetchDsrd, but it requests a drill-down result, and fromFactId
        /// tells the server which fact the drill starts from.
        /// </summary>
        public Dsrd ExecuteAndFetchDrillDownDsrd(ICrudContainer<IBrClientReportExecutionService> crudContainer, string templateId, string paramObjkey, string fromFactId)
        {
            IBrClientReportExecutionService service = Instance.SessionContext.GetService<IBrClientReportExecutionService>();
            string filePath = Path.GetTempFileName();
            using (Stream stream = service.RequestDrillDownResultAsXmlInBinaryAsync(crudContainer, templateId, paramObjkey, fromFactId))
            {
                tempByteArray = ReadFully(stream);
                FileProcessor.DecompressAndWrite(tempByteArray, filePath);
                return ReportController.ReportLoaderOperationsObject.DsrdUtilCreateDsrd(filePath);
            }
        }

        /// <summary>
        /// Same flow for a list-of-values result. The file is turned into a LovDsrd by the
        /// IDsrdUtil taken from the execution context, not by the report loader.
        /// </summary>
        public LovDsrd ExecuteAndFetchLovDsrd(ICrudContainer<IBrClientReportExecutionService> crudContainer, string templateId, string paramObjkey, string lovItemId)
        {
            IBrClientReportExecutionService service = Instance.SessionContext.GetService<IBrClientReportExecutionService>();
            string filePath = Path.GetTempFileName();
            using (Stream stream = service.RequestLovResultAsXmlInBinaryAsync(crudContainer, templateId, paramObjkey, lovItemId))
            {
                tempByteArray = ReadFully(stream);
                FileProcessor.DecompressAndWrite(tempByteArray, filePath);
                return ((IDsrdUtil)BrExecutionContext.GetContextObject(typeof(IDsrdUtil))).CreateLovDsrd(filePath);
            }
        }

        /// <summary>
        /// Filters settings by the enum member's name string and returns the first match, or null
        /// when the server has none.
        /// </summary>
        public ElredorSetting GetElredorSetting(SystemParameterNames Parameter)
        {
            IBrClientFrameworkServices iService = SessionContext.GetService<IBrClientFrameworkServices>();
            ICrudContainer<IBrClientFrameworkServices> crudContainer = iService.StartCrudOperation();
            DataServiceCollection<ElredorSetting> myResult = iService.QueryElredorSetting(crudContainer, new Dictionary<string, object> { { "Parameter", Parameter.ToString() } });
            return myResult.FirstOrDefault();
        }

        /// <summary>
        /// Copies a stream to a byte array through a 16 × 1024 = 16384-byte buffer until Read
        /// returns 0 at end of stream. For a 40000-byte stream, reads of 16384, 16384 and 7232
        /// bytes are typical, but any smaller chunk sizes give the same array. An empty stream
        /// gives a zero-length array.
        /// </summary>
        private byte[] ReadFully(Stream input)
        {
            byte[] buffer = new byte[16 * 1024];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }
        }

        /// <summary>
        /// The service argument is not used. Execution goes through ExecuteAndFetchDsrd with the
        /// parameter input's Objkey.
        /// </summary>
        internal Dsrd LoadTemplateNew(string templateId,  XlrTemplateParamInput param, IBrClientReportExecutionService service, ICrudContainer<IBrClientReportExecutionService> crudContainer)
        {
            return ExecuteAndFetchDsrd(crudContainer, templateId, param.Objkey);
        }

        /// <summary>
        /// Returns true whenever the delete call does not throw. Failures come back as exceptions,
        /// not as false.
        /// </summary>
        internal bool DeleteTemplate(string templateId)
        {
            IBrClientReportExecutionService service = SessionContext.GetService<IBrClientReportExecutionService>();
            ICrudContainer<IBrClientReportExecutionService> crudContainer = service.StartCrudOperation();
            service.DeleteTemplate(crudContainer, templateId);
            return true;
        }

        /// <summary>
        /// Passes the caller's condition and expansion choice straight to the template query, on a
        /// new container.
        /// </summary>
        internal DataServiceCollection<XlrTemplate> GetXlrTemplate(Dictionary<string, object> whereCondition, bool expand = false, Type[] expandTypes = null)
        {
            IBrClientReportExecutionService service = SessionContext.GetService<IBrClientReportExecutionService>();
            ICrudContainer<IBrClientReportExecutionService> crudContainer = service.StartCrudOperation();
            return service.QueryXlrTemplate(crudContainer, whereCondition, expand, expandTypes);
        }

        internal DataServiceCollection<XlrReportStructure> GetXlrReportStructureTable()
        {
            IBrClientReportExecutionService service = SessionContext.GetService<IBrClientReportExecutionService>();
            ICrudContainer<IBrClientReportExecutionService> crudContainer = service.StartCrudOperation();
            return service.QueryXlrReportStructure(crudContainer);
        }

        /// <summary>
        /// The server decides which templates count as recent. maxTemplateCount caps how many come
        /// back.
        /// </summary>
        internal DataServiceCollection<XlrTemplate> GetXlrTemplateTable(int maxTemplateCount)
        {
            IBrClientReportExecutionService service = SessionContext.GetService<IBrClientReportExecutionService>();
            ICrudContainer<IBrClientReportExecutionService> crudContainer = service.StartCrudOperation();
            return service.ListRecentTemplates(crudContainer, maxTemplateCount);
        }

        /// <summary>
        /// No crud container is needed here; the service returns the file content for the given
        /// template file record as a stream.
        /// </summary>
        internal Stream GetTemplateFileFromServer(XlrTemplateFile xlrTemplateFile)
        {
            IBrClientReportExecutionService service = SessionContext.GetService<IBrClientReportExecutionService>();
            return service.GetTemplateFile(xlrTemplateFile);
        }

        /// <summary>
        /// Marks the template to publish after saving and queues a publish request in the caller's
        /// container. The request is added to the container first and then filled in. SaveContexts
        /// sends what the container holds. BaPublishedOnly true becomes 1, and false or null
        /// becomes 0.
        /// </summary>
        internal void Publish(XlrTemplate template, ICrudContainer<IBrClientReportExecutionService> crudContainer)
        {
            IBrClientReportExecutionService service = SessionContext.GetService<IBrClientReportExecutionService>();

            template.PublishAfterSave = true;
            var newPublishRequest = new XlrReportPublishRequest();
            service.AddXlrReportPublishRequest(crudContainer, newPublishRequest);
            newPublishRequest.TemplateId = template.TemplateId;
            newPublishRequest.BrPublishOnly = (decimal)(template.BaPublishedOnly == true ? 1 : 0);

            service.SaveContexts(crudContainer);
        }

        /// <summary>
        /// Publishes a template that is already saved, in one administration-service call. It uses
        /// the same 1/0 mapping of BaPublishedOnly as Publish.
        /// </summary>
        internal void PublishSavedTemplate(XlrTemplate template)
        {
            IBrClientOperationalReportAdministrationService service = SessionContext.GetService<IBrClientOperationalReportAdministrationService>();
            ICrudContainer<IBrClientOperationalReportAdministrationService> crudContainer = service.StartCrudOperation();

            service.PublishTemplate(crudContainer, template.TemplateId, (template.BaPublishedOnly == true) ? 1 : 0);
        }

        /// <summary>
        /// The template itself is not handed to the service. SaveContexts saves whatever
        /// crudContainer holds, and updateExisting only sets DeleteBeforeSave on the template
        /// object before that.
        /// </summary>
        internal void Save(XlrTemplate template, ICrudContainer<IBrClientReportExecutionService> crudContainer, bool updateExisting)
        {
            IBrClientReportExecutionService service = SessionContext.GetService<IBrClientReportExecutionService>();

            if (updateExisting)
            {
                template.DeleteBeforeSave = true;
            }

            service.SaveContexts(crudContainer);

        }

        /// <summary>
        /// Removes the publication of a template by id through the operational administration
        /// service, on a new container.
        /// </summary>
        public void Unpublish(string templateId)
        {
            IBrClientOperationalReportAdministrationService service = SessionContext.GetService<IBrClientOperationalReportAdministrationService>();
            ICrudContainer<IBrClientOperationalReportAdministrationService> crudContainer = service.StartCrudOperation();
            service.UnpublishTemplate(crudContainer, templateId);
        }

        /// <summary>
        /// Passes straight through to the service. The service is given both as the target and as
        /// an argument.
        /// </summary>
        internal XlrStructResponse BuildStructureResponse(XlrStructRequest request, IBrClientReportExecutionService service, ICrudContainer<IBrClientReportExecutionService> crudContainer, Type[] expandTypes)
        {
            return service.BuildStructureResponse(request, service, crudContainer, expandTypes);
        }

        /// <summary>
        /// The same expand types are used to start the container and for the query, so the related
        /// entities they name can come back with each request.
        /// </summary>
        internal DataServiceCollection<XlrStructRequest> GetXlrStructRequests(List<decimal> requestIds, Type[] expandTypes)
        {
            IBrClientReportExecutionService service = Instance.SessionContext.GetService<IBrClientReportExecutionService>();
            ICrudContainer<IBrClientReportExecutionService> crudContainer = service.StartCrudOperation(expandTypes);
            return service.QueryXlrStructRequest(crudContainer, requestIds, expandTypes);
        }

        /// <summary>
        /// Sends the template-to-folder mapping to the server using the caller's service and
        /// container.
        /// </summary>
        internal void UpdateTemplateFolderPath(IBrClientReportExecutionService service, ICrudContainer<IBrClientReportExecutionService> crudContainer, Dictionary<string, string> xlrTemplateFolderPaths)
        {
            service.UpdateXlrTemplateFolderPath(crudContainer, xlrTemplateFolderPaths);
        }

        /// <summary>
        /// Builds a fresh parameter input on the server, sends each current parameter value against
        /// its Objkey, then runs a zoom-in or drill-down. Any other BrowseType returns null after
        /// the parameters have already been sent.
        /// </summary>
        internal Dsrd GetZoomInDrillDownResultSet(BrowseType executeType, string factId, XlrTemplate template, IBrClientReportExecutionService service, ICrudContainer<IBrClientReportExecutionService> crudContainer)
        {
            ReportParameterUtil.SetTemplateParameters(template, service, crudContainer);
            XlrTemplateParamInput inputObject = new XlrTemplateParamInput();
            // The object created on the line above is replaced by the one the server creates, and
            // only the server's Objkey is used.
            inputObject = service.GetNewXlrTemplateParamInputVirtualFromServer(crudContainer);
            foreach (ReportParameterValue parameter in Br.Core.ContainerObjects.BrExecutionTemplate.Instance.ParamInputs.Values)
            {
                if (parameter.Value != null)
                {
                    // Values in the shared ParamInputs are changed in place. In a culture whose
                    // list separator is a comma, "A,B" becomes "A;B". Where the separator already
                    // is ";" the value stays as it is.
                    parameter.Value = parameter.Value.Replace(CultureInfo.CurrentCulture.TextInfo.ListSeparator, ";");
                }
                ServerAndCoreObjectTransformUtil.FromTemplateParamValue(BrExecutionContext.ParameterUtil.GetParamInputValue(parameter), inputObject.Objkey, service, crudContainer);
            }

            if (executeType == BrowseType.ZoomIn)
            {
                return ExecuteAndFetchZoomInDsrd(crudContainer, template.TemplateId, inputObject.Objkey);
            }
            else if (executeType == BrowseType.DrillDown)
            {
                return ExecuteAndFetchDrillDownDsrd(crudContainer, template.TemplateId, inputObject.Objkey, factId);
            }
            return null;
        }

        /// <summary>
        /// Lists users through the archive service on a new container.
        /// </summary>
        internal DataServiceCollection<User> QueryUser()
        {
            IBrClientReportArchiveService service = SessionContext.GetService<IBrClientReportArchiveService>();
            ICrudContainer<IBrClientReportArchiveService> crudContainer = service.StartCrudOperation();
            return service.QueryUsers(crudContainer);
        }

        /// <summary>
        /// Lists user groups through the archive service on a new container.
        /// </summary>
        internal DataServiceCollection<UserGroup> QueryUserGroup()
        {
            IBrClientReportArchiveService service = SessionContext.GetService<IBrClientReportArchiveService>();
            ICrudContainer<IBrClientReportArchiveService> crudContainer = service.StartCrudOperation();
            return service.QueryUserGroups(crudContainer);
        }

        /// <summary>
        /// An instanceId of 0 means no filter, so an empty condition is sent. Any other value
        /// filters on InstanceID. The new container comes back through the out parameter so the
        /// caller can later pass it to SaveXlrBaClientArchive.
        /// </summary>
        internal DataServiceCollection<XlrBaClientArchive> QueryXlrBaClientArchive(out ICrudContainer<IBrClientReportArchiveService> crudContainer, decimal instanceId, bool expand = false)
        {
            IBrClientReportArchiveService service = SessionContext.GetService<IBrClientReportArchiveService>();
            crudContainer = service.StartCrudOperation();
            return service.QueryBaClientArchive(crudContainer, !instanceId.Equals(0) ? new Dictionary<string, object> { { "InstanceID", instanceId } } : new Dictionary<string, object>(), expand);
        }

        /// <summary>
        /// Always asks for all archive records with expansion. When the caller passes null, the
        /// container started here stays local to this call, because the parameter is not ref or
        /// out.
        /// </summary>
        internal DataServiceCollection<XlrBaClientArchive> QueryXlrBaClientArchive(ICrudContainer<IBrClientReportArchiveService> crudContainer)
        {
            IBrClientReportArchiveService service = SessionContext.GetService<IBrClientReportArchiveService>();
            crudContainer = crudContainer ?? service.StartCrudOperation();
            return service.QueryBaClientArchive(crudContainer, new Dictionary<string, object>(), true);
        }

        /// <summary>
        /// Streams the report file of one archive record, using the caller's container.
        /// </summary>
        internal Stream GetReportFileStream(ICrudContainer<IBrClientReportArchiveService> crudContainer, XlrBaClientArchive entity)
        {
            return SessionContext.GetService<IBrClientReportArchiveService>().GetReportFileStream(crudContainer, entity);
        }

        /// <summary>
        /// A null container means there is nothing to save, and the method returns without calling
        /// the server.
        /// </summary>
        internal void SaveXlrBaClientArchive(ICrudContainer<IBrClientReportArchiveService> crudContainer)
        {
            IBrClientReportArchiveService service = SessionContext.GetService<IBrClientReportArchiveService>();
            if (crudContainer == null)
            {
                return;
            }
            service.SaveContexts(crudContainer);
        }

        /// <summary>
        /// Returns languageCode unchanged when the server lists exactly that RFC 3066 code, and
        /// leaves the session alone in that case. Otherwise it falls back to en-US. For a request
        /// of fr-FR on a server offering en-US and de-DE, the message lists "en-US;de-DE" and the
        /// method returns "en-US" after setting both session language properties.
        /// </summary>
        internal string GetUsedLangCode(string languageCode)
        {
            IBrClientFrameworkServices iService = SessionContext.GetService<IBrClientFrameworkServices>();
            ICrudContainer<IBrClientFrameworkServices> crudContainer = iService.StartCrudOperation();
            string defaultLangCode = "en-US";
            try
            {
                DataServiceCollection<AvailableLanguages> availableLangs = iService.QueryAvailableLanguages(crudContainer);
                if (availableLangs.Any(s => s.LangCodeRfc3066.Equals(languageCode)))
                {
                    return languageCode;
                }
                // en-US always comes first in the list shown, whether or not the server offers it,
                // and it is skipped in the loop so it is not listed twice.
                string allLangs = defaultLangCode;
                foreach (AvailableLanguages lang in availableLangs.Where(s => !s.LangCodeRfc3066.Equals(defaultLangCode)))
                {
                    allLangs += ";" + lang.LangCodeRfc3066;
                }
                MessageBox.Show(string.Format(Resources.MSGLANGUAGENOTINSTALLED, languageCode, allLangs, defaultLangCode), Resources.MSGAPPLICATIONNAME,
                      MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (ServerSecurityException)
            {

            }

            SessionContext.SetSessionProperty(SessionPropertyNamesEnum.LangCodeRfc3066, defaultLangCode);
            SessionContext.SetSessionProperty(SessionPropertyNamesEnum.LangCodeIso639, LanguageCode.GetServerLang(defaultLangCode));
            return defaultLangCode;
        }

        /// <summary>
        /// Goes through the string overload of GetXlrLovProperty, so while a Dsrd is cached or a
        /// report is rendered, this converts an empty property instead of calling the server.
        /// </summary>
        public Br.Core.DesignModel.LovProperty GetLovProperty(string dimensionItemId)
        {
            return ServerAndCoreObjectTransformUtil.FromXlrLovProperty(GetXlrLovProperty(dimensionItemId));
        }

        /// <summary>
        /// Starts a container with the twelve template and Dsod entity types, converts the
        /// design-model parameter input to a server object, and then runs the template through the
        /// internal overload.
        /// </summary>
        public Dsrd LoadTemplateNew(string templateId, Br.Core.DesignModel.TemplateParamInput param)
        {
            IBrClientReportExecutionService service = Instance.SessionContext.GetService<IBrClientReportExecutionService>();
            ICrudContainer<IBrClientReportExecutionService> crudContainer = service.StartCrudOperation(new Type[] {typeof(Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplate),
                                                                                                                    typeof(Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateFile),
                                                                                                                    typeof(Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplateParameter),
                                                                                                                    typeof(XlrTemplateParamInput),
                                                                                                                    typeof(XlrTemplateParamValue),
                                                                                                                    typeof(Weltador.Application.Br.Server.BrClientReportExecutionHandler.Dsod),
                                                                                                                    typeof(Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSet),
                                                                                                                    typeof(Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodStructureRequest),
                                                                                                                    typeof(Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodDisplayItem),
                                                                                                                    typeof(Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCriteria),
                                                                                                                    typeof(Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodGrouping),
                                                                                                                    typeof(Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodSorting),
            });
            return LoadTemplateNew(templateId, ServerAndCoreObjectTransformUtil.FromTemplateParamInput(param, service, crudContainer), service, crudContainer);
        }

        /// <summary>
        /// Creates a copy of a structure request on the server: the request, then one parent row
        /// per source parent, all saved in one SaveContexts. It then reads the copy back and
        /// registers it in the structure request collection before returning it.
        /// </summary>
        public Br.Core.DesignModel.StructureRepeaters.StructureRequest CloneXlrStructRequest(Br.Core.DesignModel.StructureRepeaters.StructureRequest sourceRequest)
        {
            Type[] expandTypes = new Type[] { typeof(XlrStructRequest), typeof(Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrStructRequestParent) };
            IBrClientReportExecutionService service = Instance.SessionContext.GetService<IBrClientReportExecutionService>();
            ICrudContainer<IBrClientReportExecutionService> crudContainer = service.StartCrudOperation(expandTypes);
            XlrStructRequest newCloneRequest = new XlrStructRequest();
            service.AddXlrStructRequest(crudContainer, newCloneRequest);
            // The server supplies the new id. A null answer becomes 0.
            int newId = (int)(service.GetNewStructureRequestId(crudContainer) ?? 0); // Get service to generate new id for the new clone request.
            newCloneRequest.StructureRequestId = (decimal)newId;
            newCloneRequest.StructureItemValue = sourceRequest.StructureItemValue;
            newCloneRequest.StructureItemId = sourceRequest.StructureItemId;
            newCloneRequest.ValueIsParameter = sourceRequest.ValueIsParameter;
            // With no source type selected it is left unset; otherwise anything other than OnLine
            // is stored as DataMart.
            if (!Br.Core.ContainerObjects.BrDesignTemplate.Instance.ReportBook.SelectedSourceType.Equals(XlrEnabledSourceType.NotDefined.ToString()))
            {
                newCloneRequest.SourceType = Br.Core.ContainerObjects.BrDesignTemplate.Instance.ReportBook.SelectedSourceType == Br.Server.BrClientReportExecutionHandler.XlrSourceType.OnLine.ToString() ? Br.Server.BrClientReportExecutionHandler.XlrSourceType.OnLine : Br.Server.BrClientReportExecutionHandler.XlrSourceType.DataMart;
            }
            int cloneChildRequestNo = 0; // Preserve the order of the parent items. 
            foreach (Br.Core.DesignModel.StructureRepeaters.StructureRequestParent parentItem in sourceRequest.ParentItems)
            {
                XlrStructRequestParent newCloneParent = new XlrStructRequestParent();
                service.AddXlrStructRequestParent(crudContainer, newCloneParent);
                newCloneParent.StructureRequestId = (decimal)newId;
                newCloneParent.ParentDimItemId = parentItem.ParentDimensionItemId;
                // Parents are numbered 0, 1, 2 and so on, in the order of
                // sourceRequest.ParentItems.
                newCloneParent.ParentNo = (decimal)cloneChildRequestNo++;
                newCloneParent.ParentValue = parentItem.ParentValue;
                newCloneParent.ValueIsParameter = parentItem.ValueIsParameter;
            }
            service.SaveContexts(crudContainer);

            // Refresh the structure from the DB.
            List<decimal> requestIds = new List<decimal> { (decimal)newCloneRequest.StructureRequestId };
            // Reading the copy back by its id after saving gives the server's stored state,
            // including the expanded parent rows.
            Br.Core.DesignModel.StructureRepeaters.StructureRequest clone = ServerAndCoreObjectTransformUtil.StructureRequestFromXlr(service.QueryXlrStructRequest(crudContainer, requestIds, expandTypes).FirstOrDefault());
            Br.Core.DesignModel.StructureRepeaters.StructureUtil.AddToStructureRequestCollection(clone);
            return clone;
        }

        /// <summary>
        /// Without a cached Dsrd, the value comes from the server and is null when the name is not
        /// found. With one, it is read from the cached Dsrd instead, so no server call is made.
        /// </summary>
        public string GetGlobalParameterValue(GlobalParameter parameter)
        {
            return !BrStateUtil.DsrdCached ? Instance.GetXlrGlobalParameter(parameter.Name)?.ParameterValue : ReadGlobalParameterFromDsrd(BrExecutionTemplate.Instance.DsrdCache, parameter);
        }

        /// <summary>
        /// Case-sensitive ordinal match on the name. The loop does not stop at a match, so when a
        /// name appears twice the last entry wins, and null comes back when none match.
        /// </summary>
        private string ReadGlobalParameterFromDsrd(Dsrd dsrd, GlobalParameter parameter)
        {
            string globalParameterValue = null;
            foreach (DsrdGpValue dsrdGpValue in dsrd.GlobalParameterValues)
            {
                if (dsrdGpValue.GpName.Equals(parameter.Name))
                {
                    globalParameterValue = dsrdGpValue.GpValue;
                }
            }
            return globalParameterValue;
        }

        /// <summary>
        /// Hands the structure requests to StructureController, which does the saving.
        /// </summary>
        public void SaveStructureRequestsToDatabase(Dictionary<string, Br.Core.DesignModel.StructureRepeaters.StructureRequest> structureRequests)
        {
            Weltador.Application.ExcelReporter.StructureRepeaters.StructureController.SaveStructureRequestsToDatabase(structureRequests);
        }
    }
}
