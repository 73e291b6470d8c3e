/*
 * Turns the server's description of a fact map into a client-side FactMap, and handles add-in
 * login and the sharing of session tokens. LoadFactMap fetches one server map and runs the loaders
 * in a fixed order against the same FactMap, where later loaders look up items that earlier ones
 * added. It then registers the result with BrSystemTemplate.Instance and loads any drill-down
 * target the same way. The login half decides between showing the login dialog and reusing tokens
 * held as connection add-in properties. It also keeps ServerAccessor's session context and those
 * properties in step, preferring whichever token copy expires last.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Weltador.Application.Br.Authenticator.Interactive;
using Weltador.Application.Br.Connectioninfo.Interfaces;

using Microsoft.OData.Client;

using Weltador.Application.Br.Authenticator;
using Weltador.Application.Br.Authenticator.Interactive;

using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.Rendering;
using Weltador.Application.Br.Server.BrClientFrameworkServicesHandler;
using Weltador.Application.ExcelReporter.ServerAccess;

using BrClientReportDesignHandlerXlrFactMap = Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMap;
using BrClientReportDesignHandlerXlrFactMapDim = Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDim;
using BrClientReportDesignHandlerXlrFactMapDimItemFunctionalParam = Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam;
using BrClientReportDesignHandlerXlrFactMapDimItemFunctionalParamArgs = Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParamArgs;
using BrClientReportDesignHandlerXlrFactMapDimSource = Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSource;
using BrClientReportDesignHandlerXlrFactMapDimSourceHintItem = Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSourceHintItem;
using BrClientReportDesignHandlerXlrFactMapItem = Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapItem;
using BrClientReportDesignHandlerXlrFactMapSource = Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSource;
using BrClientReportDesignHandlerXlrFactMapSourceHintItem = Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSourceHintItem;
using BrClientReportDesignHandlerXlrFactMapZoomInUrl = Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapZoomInUrl;
using BrClientReportDesignHandlerXlrFactMapDrillDownUrl = Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDrillDownUrl;
using BrClientReportDesignHandlerXlrPerformanceIndicator = Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrPerformanceIndicator;

using BrClientReportExecutionHandlerXlrLovRequest = Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovRequest;
using BrClientReportExecutionHandlerXlrLovParentItem = Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrLovParentItem;

namespace Weltador.Application.ExcelReporter.ReportDesigner
{
    public partial class ReportController
    {
        /// <summary>
        /// Creates one FactItem per server map item, copying type, write-back, zoom-in and
        /// drill-down settings and display order, then rebuilds its parameter functions. Items are
        /// added to factMap in server order.
        /// </summary>
        private static void LoadFactItemMetaData(FactMap factMap, BrClientReportDesignHandlerXlrFactMap map)
        {
            foreach (BrClientReportDesignHandlerXlrFactMapItem mapItem in map.Items)
            {
                FactItem factItem = new FactItem(mapItem.UserDefinedName, mapItem.FactItemId);
                factItem.SetDataType(GetType(mapItem.DataType));

                // Nullable server flags default to false here and below, so a missing value turns
                // the feature off.
                factItem.IsFact = mapItem.IsFact ?? false;

                // The server value is matched by its text form. A value other than the four
                // handled names leaves WriteBackType as the constructor set it and copies no
                // identity.
                string writeBackType = mapItem.WriteBackType.ToString();
                if (writeBackType.Equals("NoWriteBack"))
                {
                    factItem.WriteBackType = Writebacktype.Nowriteback;
                }
                else if (writeBackType.Equals("Mandatory"))
                {
                    factItem.WriteBackType = Writebacktype.Mandatory;
                    factItem.WritebackIdentity = mapItem.WriteBackIdentity;
                }
                else if (writeBackType.Equals("Optional"))
                {
                    factItem.WriteBackType = Writebacktype.Optional;
                    factItem.WritebackIdentity = mapItem.WriteBackIdentity;
                }
                else if (writeBackType.Equals("KeyItem"))
                {
                    factItem.WriteBackType = Writebacktype.KeyItem;
                    factItem.WritebackIdentity = mapItem.WriteBackIdentity;
                }

                factItem.SupportsZoomIn = mapItem.SupportsZoomIn ?? false;
                factItem.SupportsDrillDown = mapItem.SupportsDrillDown ?? false;
                factItem.DrillDownTargetItemId = mapItem.DrillDownSourceItemId;
                // These lookups read zoom-in and drill-down data already on factMap, so they
                // depend on LoadFactMap calling LoadZoomInMetaData and LoadDrillDownMetaData
                // before this method.
                factItem.ZoomInDisplayItem = factMap.ZoomInItemExists(factItem.Id);
                factItem.DrillDownDisplayItem = factMap.DrillDownItemExists(factItem.Id);
                factItem.DisplayFolder = mapItem.DisplayFolder;
				factItem.TranslatedDisplayFolder = mapItem.TranslatedDisplayFolder;

                factMap.Add(factItem);

                // A missing display order becomes -1. For example, a null DisplayOrder and a
                // WbDisplayOrder of 3 give -1 and 3.
                factItem.DisplayOrder = (int) (mapItem.DisplayOrder ?? -1);
                factItem.WbDisplayOrder = (int) (mapItem.WbDisplayOrder ?? -1);
                factItem.WbValGenInServer = mapItem.WbValGenInServer ?? false;

                // Parameter functions are built in two passes. Server records are first converted
                // into XlrFunctionalParameter objects, then each one is passed to
                // FunctionParameterUtil, keeping the server order.
                factItem.ParameterFunctions.Clear();
                List<XlrFunctionalParameter> paramFunctions = new List<XlrFunctionalParameter>();
                foreach (BrClientReportDesignHandlerXlrFactMapDimItemFunctionalParam param in mapItem.ParamFunctions)
                {
                    XlrFunctionalParameter paramfn = new XlrFunctionalParameter();
                    paramfn.FunctionId = param.FunctionId;
                    // Only the exact text of SimpleFunction selects it; any other value, including
                    // null, becomes AdvancedFunction.
                    paramfn.FunctionType = param.FunctionType == XlrFunctionType.SimpleFunction.ToString() ? XlrFunctionType.SimpleFunction : XlrFunctionType.AdvancedFunction;
                    // Data types are matched by name. Anything other than Number or Date,
                    // including null, falls back to String; the arguments below follow the same
                    // rule.
                    if (param.DataType == ElredorDataType.Number.ToString())
                    {
                        paramfn.DataType = ElredorDataType.Number;
                    }
                    else if (param.DataType == ElredorDataType.Date.ToString())
                    {
                        paramfn.DataType = ElredorDataType.Date;
                    }
                    else
                    {
                        paramfn.DataType = ElredorDataType.String;
                    }
                    paramfn.Description = param.Description;
                    paramfn.HelpText = param.HelpText;
                    paramfn.Syntax = param.Syntax;

                    // The counter i follows each argument's position in the server list and stands
                    // in for a missing ArgNo.
                    int i = 0;
                    foreach (BrClientReportDesignHandlerXlrFactMapDimItemFunctionalParamArgs arg in param.Args)
                    {
                        XlrFunctionalParamArg paramArg = new XlrFunctionalParamArg();
                        paramArg.FunctionId = arg.FunctionId;
                        // Example: three arguments with ArgNo null, 5 and null get 0, 5 and 2. The
                        // counter still advances past arguments that carry their own number.
                        paramArg.ArgNo = arg.ArgNo ?? i;
                        if (arg.ArgDataType == ElredorDataType.Number.ToString())
                        {
                            paramArg.DataType = ElredorDataType.Number;
                        }
                        else if (arg.ArgDataType == ElredorDataType.Date.ToString())
                        {
                            paramArg.DataType = ElredorDataType.Date;
                        }
                        else
                        {
                            paramArg.DataType = ElredorDataType.String;
                        }
                        paramArg.ArgName = arg.ArgName;
                        paramArg.HelpText = arg.ArgHelpText;
                        paramArg.Mandatory = arg.Mandatory;
                        paramArg.DefaultValue = arg.DefaultValue;
                        paramfn.Args.Add(paramArg);
                        i++;
                    }
                    paramFunctions.Add(paramfn);
                }
                foreach (XlrFunctionalParameter param in paramFunctions)
                {
                    FunctionParameter functionparam = FunctionParameterUtil.CreateFunctionParam(param);
                    factItem.ParameterFunctions.Add(functionparam);
                }
            }
        }

        /// <summary>
        /// Attaches item-level hint indicators to fact items. Each hint looks up its FactItem by id
        /// and casts it, so it needs LoadFactItemMetaData to have added that item first.
        /// </summary>
        private static void LoadPerformanceIndicatorMetaData(FactMap factMap, BrClientReportDesignHandlerXlrFactMap map)
        {
            foreach (BrClientReportDesignHandlerXlrFactMapSource mapSource in map.MapSources)
            {
                foreach (BrClientReportDesignHandlerXlrFactMapSourceHintItem hintItem in mapSource.HintItems)
                {
                    // A new indicator is built for every hint item and tagged with the text of its
                    // source's type. Values not matched below become Bad.
                    PerformanceIndicator performanceIndicator = new PerformanceIndicator(mapSource.SourceType.ToString());
                    if (hintItem.ItemHintIndicator.Equals(BrClientReportDesignHandlerXlrPerformanceIndicator.Good))
                    {
                        performanceIndicator.ItemHintIndicator = PerformanceIndicatorType.Good;
                    }
                    else if (hintItem.ItemHintIndicator.Equals(BrClientReportDesignHandlerXlrPerformanceIndicator.Good))
                    {
                        performanceIndicator.ItemHintIndicator = PerformanceIndicatorType.Good;
                    }
                    else if (hintItem.ItemHintIndicator.Equals(BrClientReportDesignHandlerXlrPerformanceIndicator.Normal))
                    {
                        performanceIndicator.ItemHintIndicator = PerformanceIndicatorType.Normal;
                    }
                    else
                    {
                        performanceIndicator.ItemHintIndicator = PerformanceIndicatorType.Bad;
                    }

                    ((FactItem)factMap.GetItem(hintItem.FactItemId)).PerformanceIndicators.Add(performanceIndicator);
                }
            }
        }

        /// <summary>
        /// Adds each dimension to factMap, then records one join indicator per map source on the
        /// dimension. Item hint indicators go on the dimension items, and parent dimensions are
        /// resolved once every dimension is present.
        /// </summary>
        private static void LoadDimensionMetaData(FactMap factMap, BrClientReportDesignHandlerXlrFactMap map)
        {
            foreach (BrClientReportDesignHandlerXlrFactMapDim dim in map.Dimensions)
            {
                Dimension dimension = CreateDimension(factMap, dim);
                // The dimension is added before its sources are read, so the hint lookups below
                // can find its items by id and cast them to DimensionItem.
                factMap.Add(dimension);

                foreach (BrClientReportDesignHandlerXlrFactMapDimSource mapSource in dim.MapSources)
                {
                    PerformanceIndicator performanceIndicator = new PerformanceIndicator(mapSource.SourceType.ToString());
                    // The join indicator is compared as text against the enum names. Anything
                    // other than Good or Normal is stored as Bad.
                    if (mapSource.JoinIndicator.Equals(BrClientReportDesignHandlerXlrPerformanceIndicator.Good.ToString()))
                    {
                        performanceIndicator.JoinIndicator = PerformanceIndicatorType.Good;
                    }
                    else if (mapSource.JoinIndicator.Equals(BrClientReportDesignHandlerXlrPerformanceIndicator.Good.ToString()))
                    {
                        performanceIndicator.JoinIndicator = PerformanceIndicatorType.Good;
                    }
                    else if (mapSource.JoinIndicator.Equals(BrClientReportDesignHandlerXlrPerformanceIndicator.Normal.ToString()))
                    {
                        performanceIndicator.JoinIndicator = PerformanceIndicatorType.Normal;
                    }
                    else
                    {
                        performanceIndicator.JoinIndicator = PerformanceIndicatorType.Bad;
                    }

                    dimension.PerformanceIndicators.Add(performanceIndicator);

                    // Hint indicators go on the individual dimension items, not on the dimension,
                    // and use the same Good, Normal or Bad mapping.
                    foreach (BrClientReportDesignHandlerXlrFactMapDimSourceHintItem hintItem in mapSource.HintItems)
                    {
                        PerformanceIndicator hintPerformanceIndicator = new PerformanceIndicator(mapSource.SourceType.ToString());
                        if (hintItem.ItemHintIndicator.Equals(BrClientReportDesignHandlerXlrPerformanceIndicator.Good))
                        {
                            hintPerformanceIndicator.ItemHintIndicator = PerformanceIndicatorType.Good;
                        }
                        else if (hintItem.ItemHintIndicator.Equals(BrClientReportDesignHandlerXlrPerformanceIndicator.Good))
                        {
                            hintPerformanceIndicator.ItemHintIndicator = PerformanceIndicatorType.Good;
                        }
                        else if (hintItem.ItemHintIndicator.Equals(BrClientReportDesignHandlerXlrPerformanceIndicator.Normal))
                        {
                            hintPerformanceIndicator.ItemHintIndicator = PerformanceIndicatorType.Normal;
                        }
                        else
                        {
                            hintPerformanceIndicator.ItemHintIndicator = PerformanceIndicatorType.Bad;
                        }

                        ((DimensionItem)factMap.GetItem(hintItem.DimensionItemId)).PerformanceIndicators.Add(hintPerformanceIndicator);
                    }
                }
            }
            // Runs after the loop so that every dimension of this fact map is already in
            // factMap.Children.
            LoadDimensionParents(factMap);
        }

        /// <summary>
        /// For each Dimension in the map, asks the server which criteria items its values depend on
        /// and records their owning dimensions as its parents.
        /// </summary>
        private static void LoadDimensionParents(FactMap factMap)
        {
            foreach (MetaDataItem metaData in factMap.Children)
            {
                if (metaData is Dimension)
                {
                    Dimension dimension = (Dimension)metaData;
                    // The first DimensionItem child stands for the whole dimension in the server
                    // request. With no such child, the request is sent with a null id.
                    string dimensionItemId = null;
                    foreach (MetaDataItem dimItem in dimension.Children)
                    {
                        if (dimItem is DimensionItem)
                        {
                            dimensionItemId = ((DimensionItem)dimItem).Id;
                            break;
                        }
                    }

                    BrClientReportExecutionHandlerXlrLovRequest request = new BrClientReportExecutionHandlerXlrLovRequest();
                    request.DimensionItemId = dimensionItemId;


                    // Clearing first makes the list reflect only this server answer, so loading
                    // again does not pile up duplicate parents.
                    dimension.ClearParentDimensions();
                    foreach (BrClientReportExecutionHandlerXlrLovParentItem parentItem in ServerAccessor.Instance.GetXlrLovProperty(request).LovParentItems)
                    {
                        // Parent criteria items are resolved through the shared BrSystemTemplate.
                        // An item the template does not know is skipped, and a known item's Parent
                        // must be a Dimension for the cast to hold.
                        if (BrSystemTemplate.Instance.GetMetaDataItem(parentItem.ParentCriteriaDimensionItemId) != null)
                        {
                            Dimension parentDimension = (Dimension)BrSystemTemplate.Instance.GetMetaDataItem(parentItem.ParentCriteriaDimensionItemId).Parent;

                            dimension.AddParentDimension(parentDimension);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds factMap.Urls from the server map. Zoom-in URLs are added before drill-down
        /// URLs.
        /// </summary>
        private static void LoadUrlMetadata(FactMap factMap, BrClientReportDesignHandlerXlrFactMap map)
        {
            // Clearing makes a reload replace the earlier URL list rather than add to it.
            factMap.Urls.Clear();

            foreach (BrClientReportDesignHandlerXlrFactMapZoomInUrl zoomInMap in map.ZoomInUrls)
            {
                // A URL that GetFormatedUrl returns as null is left out of the list; the
                // drill-down loop below does the same.
                Url url = UrlManager.GetFormatedUrl(zoomInMap);
                if (url != null)
                {
                    factMap.Urls.Add(url);
                }
            }

            foreach (BrClientReportDesignHandlerXlrFactMapDrillDownUrl drillDownMap in map.DrillDownUrls)
            {
                Url url = UrlManager.GetFormatedUrl(drillDownMap);
                if (url != null)
                {
                    factMap.Urls.Add(url);
                }
            }
        }

        /// <summary>
        /// Fetches one fact map from the server, builds it, registers it with
        /// BrSystemTemplate.Instance and returns it.
        /// </summary>
        public static FactMap LoadFactMap(string factId)
        {
            FactMap factMap;
            BrClientReportDesignHandlerXlrFactMap map = ServerAccessor.Instance.GetXlrFactMap(factId);

            factMap = new FactMap(map.UserDefinedName, map.FactId);
            // The order of these loaders matters. Fact items need zoom-in and drill-down data
            // already present, and indicators need the fact items and dimensions they attach to.
            LoadWritebackMetaData(factMap, map);
            LoadSourceType(factMap, map);
            LoadZoomInMetaData(factMap, map);
            LoadDrillDownMetaData(factMap, map);
            LoadFactItemMetaData(factMap, map);
            LoadPerformanceIndicatorMetaData(factMap, map);
            LoadDimensionMetaData(factMap, map);
            // A drill-down target is loaded through this same method. That registers the target in
            // BrSystemTemplate, although its returned FactMap is discarded here.
            if (factMap.DrillDownSupported)
            {
                LoadFactMap(factMap.DrillDownTargetFact);
            }
            LoadUrlMetadata(factMap, map);
            // Registration comes last, so the template only receives a fully loaded map.
            BrSystemTemplate.Instance.AddFactMap(factMap);
            return factMap;
        }

        #region Login related API

        /// <summary>
        /// Makes sure the add-in has a usable server session, then copies workbook settings from
        /// the connection add-in into the controller's static properties. It returns Fail when no
        /// connection add-in is connected, Cancel when login is declined or skipped, and otherwise
        /// Success.
        /// </summary>
        internal static AddinLoginStatus LoginViaPlugin()
        {
            // The dependency loaders are initialised before any session or server access below is
            // attempted.
            Weltador.Application.Br.Server.Impl.ServerImplDependencyLoader.Init();

            Weltador.Application.Br.Authorizer.AuthorizerDependencyLoader.Init();
            Weltador.Application.Br.Authenticator.AuthenticatorDependencyLoader.Init();

            ISessionTokens authenticationSessionTokens = null;
            if (!AddInManager.IsConnectionAddInConnected())
            {
                return AddinLoginStatus.Fail;
            }

            // An explicit login click always shows the dialog. Otherwise tokens already held by
            // the accessor or the add-in are reused.
            if (LoginClicked)
            {
                if (!Authenticate())
                {
                    return AddinLoginStatus.Cancel;
                }
            }
            else
            {
                authenticationSessionTokens = GetSessionTokens();

                if (authenticationSessionTokens == null)
                {
                    // With no reusable tokens, a cached DSRD or an already rendered report makes
                    // the call return Cancel without prompting.
                    if (BrStateUtil.DsrdCached || BrStateUtil.ReportRendered)
                    {
                        return AddinLoginStatus.Cancel;
                    }
                    if (!Authenticate())
                    {
                        return AddinLoginStatus.Cancel;
                    }
                }
            }
            // The workbook is identified to the add-in as its name and full name joined by a
            // semicolon.
            string uniqueValue = string.Format("{0};{1}", MainCtrl.Name, MainCtrl.FullName);
            AddInManager.SetConnectionAddInProperty("UniqueWorkbookFullName", uniqueValue);

            // This holds when a login dialog was used or no tokens were found. The new session's
            // tokens are then pushed back into the add-in properties.
            if (LoginClicked || authenticationSessionTokens == null)
            {
                if (ServerAccessor.Instance.SessionContext != null && ServerAccessor.Instance.SessionContext.GetSessionTokens() != null)
                {
                    authenticationSessionTokens = UpdateSessionTokens();
                }
            }

            // Each setting falls back to the given default when the add-in has no value. The bool
            // and Hashtable casts need the stored values to have those types.
            ValidateOnLoad = (bool)AddInManager.GetConnectionAddInProperty("Validate", false);
            ExternalBook = AddInManager.GetConnectionAddInProperty("ExternalBookName", string.Empty).ToString();
            ReExecuteCurrentReport = (bool)AddInManager.GetConnectionAddInProperty("ReExecute", false);
            SheetSelection = (bool)AddInManager.GetConnectionAddInProperty("SheetSelection", false);
            SelectedSheets = (Hashtable)AddInManager.GetConnectionAddInProperty("SelectedSheets", new Hashtable());
            // Unlike the other flags, copying only write-back cells defaults to true.
            IsCopyWritebackCellsOnly = (bool)AddInManager.GetConnectionAddInProperty("IsCopyWritebackCellsOnly", true);
            OpenedTemplateId = AddInManager.GetConnectionAddInProperty("TemplateId", string.Empty).ToString();
            ReSaveTemplateId = AddInManager.GetConnectionAddInProperty("ReSaveTemplateId", string.Empty).ToString();
            RePublishTemplateId = AddInManager.GetConnectionAddInProperty("RePublishTemplateId", string.Empty).ToString();
            RevisionComment = AddInManager.GetConnectionAddInProperty("RevisionComment", string.Empty).ToString();
            ErrorString = AddInManager.GetConnectionAddInProperty("ErrorString", string.Empty).ToString();
            LoadReportInDesignMode = (bool)AddInManager.GetConnectionAddInProperty("LoadReportInDesignMode", false);
            IsReportMode = (bool)AddInManager.GetConnectionAddInProperty("IsReportMode", false);

            return AddinLoginStatus.Success;
        }

        /// <summary>
        /// Returns session tokens, restoring the accessor's session from add-in properties if the
        /// accessor has none. It returns null when neither side holds tokens.
        /// </summary>
        private static ISessionTokens GetSessionTokens()
        {
            ISessionTokens authenticationSessionTokens;

            if (ServerAccessor.Instance.SessionContext == null || ServerAccessor.Instance.SessionContext.GetSessionTokens() == null)
            {
                // Only the add-in's stored tokens and web-view UI are used here, to rebuild a
                // SessionContext. TokenId is then taken from the restored tokens' ConnectString.
                authenticationSessionTokens = AddInManager.GetConnectionAddInProperty("SessionTokens", null) as ISessionTokens;
                if (authenticationSessionTokens != null)
                {
                    object uiObject = AddInManager.GetConnectionAddInProperty("AuthenticationWebViewUi", null);
                    ServerAccessor.Instance.SessionContext = new SessionContext(authenticationSessionTokens, ((AuthenticationWebViewUi)uiObject));
                    TokenId = ServerAccessor.Instance.SessionContext.GetSessionTokens().ConnectString;
                }
            }
            else
            {
                // When the accessor already has a session, its details are shared with the add-in
                // and the copy that expires last is returned.
                authenticationSessionTokens = UpdateSessionTokens();
            }

            return authenticationSessionTokens;
        }

        /// <summary>
        /// Copies the current TokenId, the latest tokens and the web-view UI into add-in properties
        /// so that a later GetSessionTokens can restore them. It returns the tokens chosen by
        /// GetLatestSessionTokens.
        /// </summary>
        private static ISessionTokens UpdateSessionTokens()
        {
            // TokenId is refreshed even when it ends up null, but only a non-blank value
            // overwrites the add-in's stored TokenId.
            TokenId = ServerAccessor.Instance.SessionContext?.GetSessionTokens()?.ConnectString;
            if (!string.IsNullOrWhiteSpace(TokenId))
            {
                AddInManager.SetConnectionAddInProperty("TokenId", TokenId);
            }

            ISessionTokens authenticationSessionTokens = GetLatestSessionTokens();
            if (authenticationSessionTokens != null)
            {
                AddInManager.SetConnectionAddInProperty("SessionTokens", authenticationSessionTokens);
            }

            // The web-view UI is stored only when the accessor's session has one, so an earlier
            // stored UI is otherwise kept.
            object uiObject = ServerAccessor.Instance.SessionContext?.AuthenticationWebViewUi;
            if (uiObject != null)
            {
                AddInManager.SetConnectionAddInProperty("AuthenticationWebViewUi", uiObject);
            }

            return authenticationSessionTokens;
        }

        /// <summary>
        /// Chooses between the add-in's tokens and the accessor's tokens by access-token expiry.
        /// Unexpired tokens win over expired ones.
        /// </summary>
        private static ISessionTokens GetLatestSessionTokens()
        {
            try
            {
                ISessionTokens tokensInAddin = AddInManager.GetConnectionAddInProperty("SessionTokens", null) as ISessionTokens;
                ISessionTokens tokensInAccessor = ServerAccessor.Instance.SessionContext?.GetSessionTokens();

                // A copy with no tokens counts as expired.
                bool isAddinNonExpired = tokensInAddin != null && tokensInAddin.AccessTokenExpireTime > DateTime.Now;
                bool isAccessorNonExpired = tokensInAccessor != null && tokensInAccessor.AccessTokenExpireTime > DateTime.Now;

                if (isAddinNonExpired && isAccessorNonExpired)
                {
                    // When both are unexpired, the later expiry wins. For example, add-in tokens
                    // expiring in 30 minutes lose to accessor tokens expiring in 45.
                    return tokensInAddin.AccessTokenExpireTime > tokensInAccessor.AccessTokenExpireTime ? tokensInAddin : tokensInAccessor;
                }
                else if (isAddinNonExpired)
                {
                    return tokensInAddin;
                }
                else if (isAccessorNonExpired)
                {
                    return tokensInAccessor;
                }

                // When neither copy is unexpired, the accessor's tokens are preferred and the
                // add-in's are used only if the accessor has none.
                return tokensInAccessor ?? tokensInAddin;
            }
            catch (Exception ex)
            {
                // A null-reference or cast failure falls back to the accessor's tokens. Any other
                // exception ends with null below.
                if (ex is NullReferenceException || ex is InvalidCastException)
                {
                    return ServerAccessor.Instance?.SessionContext?.GetSessionTokens();
                }
            }

            return null;
        }

        /// <summary>
        /// Shows the modal login form and returns true only when it closes with OK.
        /// </summary>
        private static bool Authenticate()
        {
            EndUserLoginForm loginForm = new EndUserLoginForm();

            // The language selector's state depends on whether the login was started by the user's
            // click.
            loginForm.EnableDisableLanguageCombo(LoginClicked);

            if (loginForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // A successful login replaces the accessor's session context with the form's. On
                // cancel the existing context is left unchanged.
                ServerAccessor.Instance.SessionContext = (SessionContext)loginForm.SessionContext;
                return true;
            }
            return false;
        }
        #endregion
    }
}
