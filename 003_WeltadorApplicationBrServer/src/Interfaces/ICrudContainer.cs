namespace Weltador.Application.Br.Server.Interfaces
{
    using Weltador.Application.Br.Server.BrClientBrExecutionServerHandler;
    using Weltador.Application.Br.Server.BrClientFrameworkServicesHandler;
    using Weltador.Application.Br.Server.BrClientReportAdministrationHandler;
    using Weltador.Application.Br.Server.BrClientReportArchiveHandler;
    using Weltador.Application.Br.Server.BrClientReportDesignHandler;
    using Weltador.Application.Br.Server.BrClientReportExecutionHandler;
    using Weltador.Application.Br.Server.BrClientServerInfoHandler;
    using Weltador.Application.Br.Server.BrClientUpgradeHandler;
    using Weltador.Application.Br.Server.BrClientWritebackHandler;
    using System;
    using Weltador.Application.Br.Authenticator.Interfaces;

    /// <summary>
    /// One unit of work of a service: the service's own container type holds the contexts and
    /// tracked collections; callers only hand it back to the service that started it.
    /// </summary>
    /// <typeparam name="T">The service interface that started the operation</typeparam>
    public interface ICrudContainer<T>
    {
    }

    /// <summary>
    /// Interface for all DSO encapsulated data context
    /// </summary>
    public interface IBrClientBrExecutionServerService : IServiceBase
    {
        /// <summary>
        /// Saves all dataContexts that are part of the crudContainer.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        void SaveContexts(ICrudContainer<IBrClientBrExecutionServerService> crudContainer);

        /// <summary>
        /// Starts a CRUD operation by returning a unique ICrudContainer.
        /// </summary>
        /// <param name="cudTypes">List of types that should be able to be Created, Updated and Deleted.</param>
        /// <returns>The ICrudContainer</returns>
        ICrudContainer<IBrClientBrExecutionServerService> StartCrudOperation(params Type[] cudTypes);

        /// <summary>
        /// Initializes Rendering Queue
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="machineName">Machine name</param>
        /// <returns>Result key</returns>
        string InitializeRenderingQueue(ICrudContainer<IBrClientBrExecutionServerService> crudContainer, string machineName);

        /// <summary>
        /// Will return the next report object id, accept changes and return null if no report is found.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="machineName">The machine name that executes the report</param>
        /// <param name="serviceName">The service name of the machine</param>
        /// <returns>Returns the report object id.</returns>
        string GetReportToRender(ICrudContainer<IBrClientBrExecutionServerService> crudContainer, string machineName, string serviceName);

        /// <summary>
        /// Use when digital signature is not specified in the report design.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="reportId">The report object id, typically a GUID</param>
        /// <param name="resultKey">The result key</param>
        void SetReportStatusToReadyForRendering(ICrudContainer<IBrClientBrExecutionServerService> crudContainer, string reportId, decimal resultKey);

        /// <summary>
        /// Saves a rendered report (both excel and optional pdf).
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="reportId">The report Id, typically a Guid</param>
        /// <param name="resultKey">The result key</param>
        /// <param name="reportFileObjkey">The report file object id</param>
        /// <param name="pdfFileObjkey">The pdf file object id</param>
        void SaveRenderedReport(ICrudContainer<IBrClientBrExecutionServerService> crudContainer, string reportId, decimal resultKey, string reportFileObjkey, string pdfFileObjkey);

        /// <summary>
        /// Adds a log message to temporary server logging
        /// </summary>
        /// <param name="container">crudContainer</param>
        /// <param name="xlrBresServerLog">Log message entity</param>
        void AddXlrBresServerLogMessage(ICrudContainer<IBrClientBrExecutionServerService> container, XlrBresServerLog xlrBresServerLog);

        /// <summary>
        /// Queries active report authentication objects
        /// </summary>
        /// <param name="crudContainer">crudContainer</param>
        /// <param name="whereCondition">Expandable query</param>
        /// <returns>data service collection where condition entities will be the values of those properties</returns>
        Microsoft.OData.Client.DataServiceCollection<XlrBaes> QueryXlrBaes(ICrudContainer<IBrClientBrExecutionServerService> crudContainer, System.Collections.Generic.Dictionary<string, object> whereCondition);

        /// <summary>
        /// Returns data service collection of query report queue members
        /// </summary>
        /// <param name="container">The crudContainer</param>
        /// <param name="parentObjKey">The report key</param>
        /// <returns>Queue result data service collection</returns>
        Microsoft.OData.Client.DataServiceCollection<XlrBresReportQueueMember> QueryXlrBresReportQueueMembers(ICrudContainer<IBrClientBrExecutionServerService> container, string parentObjKey);

        /// <summary>
        /// Gets all queue members (is using the QueryBrClientBrExecutionServerService.QueryXlrBresReportQueueMembers method)
        /// </summary>
        /// <param name="container">The crudContainer</param>
        /// <param name="reportId">The report id</param>
        /// <param name="resultKey">The report result key</param>
        /// <returns>Queue members</returns>
        Microsoft.OData.Client.DataServiceCollection<XlrBresReportInfo> QueryXlrBresReportInfo(ICrudContainer<IBrClientBrExecutionServerService> container, string reportId, decimal resultKey);

        /// <summary>
        /// Set report rendering status
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="reportList">Report list</param>
        void SetReportRenderingStatus(ICrudContainer<IBrClientBrExecutionServerService> crudContainer, System.Collections.Generic.List<ExcelReportArchive> reportList);

        /// <summary>
        /// Retrieves compressed excel data for the given report.
        /// </summary>
        /// <param name="reportInfo">The report information.</param>
        /// <returns>A stream containing the compressed excel data.</returns>
        /// <remarks>
        /// Caller of this procedure must close the stream or otherwise handle its disposal.
        /// </remarks>
        System.IO.Stream GetCompressedReportData(XlrBresReportInfo reportInfo);

        /// <summary>
        /// Retrieves the template file for the given report.
        /// </summary>
        /// <param name="reportInfo">The report.</param>
        /// <returns>A stream containing the compressed excel data.</returns>
        /// <remarks>
        /// Caller of this procedure must close the stream or otherwise handle its disposal.
        /// </remarks>
        System.IO.Stream GetTemplateFile(XlrBresReportInfo reportInfo);
    }

    /// <summary>
    /// Interface for FrameworkServices OData Service DataContext.
    /// </summary>
    public interface IBrClientFrameworkServices : IServiceBase
    {
        /// <summary>
        /// Query data service collection of Context Substitution Variables
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="whereCondition">Where condition</param>
        /// <returns>data service collection where the entities' properties are given in the where condition dictionary</returns>
        Microsoft.OData.Client.DataServiceCollection<ContextSubstitutionVar> QueryContextSubstitutionVar(ICrudContainer<IBrClientFrameworkServices> crudContainer, System.Collections.Generic.Dictionary<string, object> whereCondition);

        /// <summary>
        /// Returns current value
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="name">Context Substitution Variable name</param>
        /// <returns>Value of Context</returns>
        string GetContextSubstitutionVarValue(ICrudContainer<IBrClientFrameworkServices> crudContainer, string name);

        /// <summary>
        /// Query data service collection of global parameters
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="whereCondition">Where condition</param>
        /// <returns>data service collection where the entities' properties are given in the where condition dictionary</returns>
        Microsoft.OData.Client.DataServiceCollection<XlrGlobalParameter> QueryXlrGlobalParameter(ICrudContainer<IBrClientFrameworkServices> crudContainer, System.Collections.Generic.Dictionary<string, object> whereCondition);

        /// <summary>
        /// Saves all dataContexts that are part of the crudContainer.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        void SaveContexts(ICrudContainer<IBrClientFrameworkServices> crudContainer);

        /// <summary>
        /// Starts a CRUD operation by returning a unique ICrudContainer.
        /// </summary>
        /// <param name="cudTypes">List of types that should be able to be Created, Updated and Deleted.</param>
        /// <returns>The ICrudContainer</returns>
        ICrudContainer<IBrClientFrameworkServices> StartCrudOperation(params Type[] cudTypes);

        /// <summary>
        /// Returns a new virtual FileContents object
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <returns>FileContents object</returns>
        FileContentsVirtual GetNewUploadFileContentsVirtualFromServer(ICrudContainer<IBrClientFrameworkServices> crudContainer);

        /// <summary>
        /// Saves a stream to the server.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="fileContentsVirtual">The virtual file contents object</param>
        /// <param name="stream">The instream containing the binary file data</param>
        /// <param name="closeStream">True if the stream should be closed</param>
        /// <param name="contentType">Content type of a stream</param>
        void SaveStreamToServer(ICrudContainer<IBrClientFrameworkServices> crudContainer, FileContentsVirtual fileContentsVirtual, System.IO.Stream stream, bool closeStream, string contentType = null);

        /// <summary>
        /// Get a stream from a FileContents object on the server.
        /// <para>Caller must close the stream.</para>
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="fileContentsVirtual">The virtual file contents object</param>
        /// <returns>A stream containing the content or null if there is nothing to return</returns>
        /// <remarks>
        /// Caller of this procedure must close the stream or otherwise handle its disposal.
        /// </remarks>
        System.IO.Stream GetFileContentsStream(ICrudContainer<IBrClientFrameworkServices> crudContainer, FileContentsVirtual fileContentsVirtual);

        /// <summary>
        /// Query data service collection of functional parameters
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <returns>data service collection</returns>
        Microsoft.OData.Client.DataServiceCollection<XlrFunctionalParameter> QueryXlrFunctionalParameter(ICrudContainer<IBrClientFrameworkServices> crudContainer);

        /// <summary>
        /// Query data service collection of system parameters
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="whereCondition">Where condition</param>
        /// <returns>data service collection where the entities' properties are given in the where condition dictionary</returns>
        Microsoft.OData.Client.DataServiceCollection<XlrSystemParameter> QueryXlrSystemParameter(ICrudContainer<IBrClientFrameworkServices> crudContainer, System.Collections.Generic.Dictionary<string, object> whereCondition);

        /// <summary>
        /// Query data service collection of global settings
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="whereCondition">Where condition</param>
        /// <returns>data service collection where the entities' properties are given in the where condition dictionary</returns>
        Microsoft.OData.Client.DataServiceCollection<ElredorSetting> QueryElredorSetting(ICrudContainer<IBrClientFrameworkServices> crudContainer, System.Collections.Generic.Dictionary<string, object> whereCondition);

        /// <summary>
        /// Query data service collection of languages
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <returns>data service collection</returns>
        Microsoft.OData.Client.DataServiceCollection<AvailableLanguages> QueryAvailableLanguages(ICrudContainer<IBrClientFrameworkServices> crudContainer);
    }

    /// <summary>
    /// Interface for all DSO encapsulated data contexts.
    /// </summary>
    public interface IBrClientOperationalReportAdministrationService : IServiceBase
    {
        /// <summary>
        /// Starts a CRUD operation by returning a unique ICrudContainer.
        /// </summary>
        /// <param name="cudTypes">List of types that should be able to be Created, Updated and Deleted.</param>
        /// <returns>The ICrudContainer</returns>
        ICrudContainer<IBrClientOperationalReportAdministrationService> StartCrudOperation(params Type[] cudTypes);

        /// <summary>
        /// Unpublish a template.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="templateId">Template id</param>
        /// <returns>success or fail.</returns>
        bool UnpublishTemplate(ICrudContainer<IBrClientOperationalReportAdministrationService> crudContainer, string templateId);

        /// <summary>
        /// Publish a template.
        /// <p>
        /// When report instances are generated by the publishing process, the reports
        /// will get a report id, which is derived from the templateid followed by:
        /// -M_foldername   the name of the folder will be added before the file name.
        /// -S_filename     the selected filename will always be included for single reports.
        /// -I_instance     if the P_unique_filename is true, a unique file name will be
        /// genereted with a _instance nr added to the filename. If
        /// backup files or a publish publish version nr is defined, they will be added to,
        /// and placed before that.
        /// </p>
        /// <p>Samples:
        /// - My_Template_4137
        /// - My_FolderA_4137_1_1
        /// - My_FolderA_My_Report_1_1
        /// - My_FolderA_My_Report_S_Part_4137_1_1
        /// - 4137_1_S_One_4137
        /// </p>
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="templateId">Template id</param>
        /// <param name="brPublishOnly">True if only performing publish without launching the agent</param>
        /// <returns>success or fail.</returns>
        bool PublishTemplate(ICrudContainer<IBrClientOperationalReportAdministrationService> crudContainer, string templateId, int brPublishOnly);
    }

    /// <summary>
    /// Interface for all DSO encapsulated data context
    /// </summary>
    public interface IBrClientReportAdministrationService : IServiceBase
    {
        /// <summary>
        /// Starts a CRUD operation by returning a unique ICrudContainer.
        /// </summary>
        /// <param name="cudTypes">List of types that should be able to be Created, Updated and Deleted.</param>
        /// <returns>The ICrudContainer</returns>
        ICrudContainer<IBrClientReportAdministrationService> StartCrudOperation(params Type[] cudTypes);
    }

    /// <summary>
    /// Interface for the dataContext for the server service brClientReportArchiveService
    /// </summary>
    public interface IBrClientReportArchiveService : IServiceBase
    {
        /// <summary>
        /// Queries the Report Archive Service.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="whereCondition">The where condition</param>
        /// <param name="expand">will include data of complex associations if set to true</param>
        /// <returns>A query result of the type BaClientArchive</returns>
        Microsoft.OData.Client.DataServiceCollection<XlrBaClientArchive> QueryBaClientArchive(ICrudContainer<IBrClientReportArchiveService> crudContainer, System.Collections.Generic.Dictionary<string, object> whereCondition, bool expand = false);

        /// <summary>
        /// Starts a CRUD operation by returning an unique ICrudContainer.
        /// </summary>
        /// <param name="cudTypes">List of types that should be able to be Created, Updated and Deleted.</param>
        /// <returns>The ICrudContainer</returns>
        ICrudContainer<IBrClientReportArchiveService> StartCrudOperation(params Type[] cudTypes);

        /// <summary>
        /// Retrieves the zipped POR for the report instance specified by the BaClientArchive (n:ary) association
        /// named Report_File
        /// </summary>
        /// <param name="crudContainer">crudContainer instance</param>
        /// <param name="fileContentsVirtual">association entity instance</param>
        /// <returns>zipped POR file</returns>
        /// <remarks>
        /// Caller of this procedure must close the stream or otherwise handle its disposal.
        /// </remarks>
        System.IO.Stream GetReportFileStream(ICrudContainer<IBrClientReportArchiveService> crudContainer, XlrBaClientArchive fileContentsVirtual);

        /// <summary>
        /// Adds an entity of type BaClientArchive to the specified container
        /// </summary>
        /// <param name="container">The crudContainer</param>
        /// <param name="xlrBaClientArchive">The Report Archive</param>
        void AddBaClientArchive(ICrudContainer<IBrClientReportArchiveService> container, XlrBaClientArchive xlrBaClientArchive);

        /// <summary>
        /// Removes an entity of type BaClientArchive from a specified container
        /// </summary>
        /// <param name="container">The crudContainer</param>
        /// <param name="xlrBaClientArchive">The Report Archive</param>
        void RemoveBaClientArchive(ICrudContainer<IBrClientReportArchiveService> container, XlrBaClientArchive xlrBaClientArchive);

        /// <summary>
        /// Adds an entity of type BaClientArchive to the specified container
        /// </summary>
        /// <param name="container">The crudContainer</param>
        /// <param name="reportAccessMenMember">The report access member</param>
        void AddReportAccessMember(ICrudContainer<IBrClientReportArchiveService> container, ReportAccessMember reportAccessMenMember);

        /// <summary>
        /// Saves the contexts of a composite crudContainer
        /// </summary>
        /// <param name="container">The crudContainer instance</param>
        void SaveContexts(ICrudContainer<IBrClientReportArchiveService> container);

        /// <summary>
        /// Retrieves ReportAccess
        /// </summary>
        /// <param name="container">The crudContainer</param>
        /// <returns>ReportAccess containing ReportAccessMembers</returns>
        ReportAccess GetReportAccess(ICrudContainer<IBrClientReportArchiveService> container);

        /// <summary>
        /// Performs the requested permission modifications.
        /// </summary>
        /// <param name="container">The crudContainer</param>
        /// <param name="reportAccess">The report access object</param>
        /// <param name="reportInstanceId">The report instance</param>
        void PerformPermissionModification(ICrudContainer<IBrClientReportArchiveService> container, ReportAccess reportAccess, int reportInstanceId);

        /// <summary>
        /// Queries all valid users on the server
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <returns>List of all valid users</returns>
        Microsoft.OData.Client.DataServiceCollection<User> QueryUsers(ICrudContainer<IBrClientReportArchiveService> crudContainer);

        /// <summary>
        /// Queries all valid user groups on the server (user groups are in this case only authorization groups).
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <returns>List of all valid user groups</returns>
        Microsoft.OData.Client.DataServiceCollection<UserGroup> QueryUserGroups(ICrudContainer<IBrClientReportArchiveService> crudContainer);
    }

    /// <summary>
    /// Interface for all DSO encapsulated data contexts.
    /// </summary>
    public interface IBrClientReportDesignService : IServiceBase
    {
        /// <summary>
        /// List source navigator data and populates the child data associatons
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <returns>data service collection for source navigator</returns>
        Microsoft.OData.Client.DataServiceCollection<XlrSourceNavigator> ListSourceNavigator(ICrudContainer<IBrClientReportDesignService> crudContainer);

        /// <summary>
        /// Starts a CRUD operation by returning a unique ICrudContainer.
        /// </summary>
        /// <param name="cudTypes">List of types that should be able to be Created, Updated and Deleted.</param>
        /// <returns>The ICrudContainer</returns>
        ICrudContainer<IBrClientReportDesignService> StartCrudOperation(params Type[] cudTypes);

        /// <summary>
        /// Gets Xlr Fact Map
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="whereCondition">The where condition</param>
        /// <param name="expand">will include data of complex associations if set to true</param>
        /// <param name="expandTypes">types to expand depending on expand flaf is true and type is given</param>
        /// <returns>Xlr Fact Map collection</returns>
        Microsoft.OData.Client.DataServiceCollection<XlrFactMap> GetXlrFactMap(ICrudContainer<IBrClientReportDesignService> crudContainer, System.Collections.Generic.Dictionary<string, object> whereCondition, bool expand = false, Type[] expandTypes = null);
    }

    /// <summary>
    /// Interface for all DSO encapsulated data contexts.
    /// </summary>
    public interface IBrClientReportExecutionService : IServiceBase
    {
        /// <summary>
        /// Queries XlrTemplate (Select on Template)
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="whereCondition">Where condition</param>
        /// <param name="expand">Expand</param>
        /// <param name="expandTypes">types to expand depending on expand flag is true and type is given</param>
        /// <returns>data service collection</returns>
        Microsoft.OData.Client.DataServiceCollection<XlrTemplate> QueryXlrTemplate(ICrudContainer<IBrClientReportExecutionService> crudContainer, System.Collections.Generic.Dictionary<string, object> whereCondition, bool expand = false, Type[] expandTypes = null);

        /// <summary>
        /// Saves all dataContexts that are part of the crudContainer.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        void SaveContexts(ICrudContainer<IBrClientReportExecutionService> crudContainer);

        /// <summary>
        /// Starts a CRUD operation by returning a unique ICrudContainer.
        /// </summary>
        /// <param name="cudTypes">List of types that should be able to be Created, Updated and Deleted.</param>
        /// <returns>The ICrudContainer</returns>
        ICrudContainer<IBrClientReportExecutionService> StartCrudOperation(params Type[] cudTypes);

        /// <summary>
        /// Persist an XlrTemplate to the server.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="xlrTemplate">New or rerflected entity to be persisted</param>
        void AddXlrTemplate(ICrudContainer<IBrClientReportExecutionService> crudContainer, XlrTemplate xlrTemplate);

        /// <summary>
        /// Persist a Dsod.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="dsod">New or rerflected entity to be persisted</param>
        void AddDsod(ICrudContainer<IBrClientReportExecutionService> crudContainer, Dsod dsod);

        /// <summary>
        /// Persist a DsodCriteria.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="dsodCriteria">New or rerflected entity to be persisted</param>
        void AddDsodCriteria(ICrudContainer<IBrClientReportExecutionService> crudContainer, DsodCriteria dsodCriteria);

        /// <summary>
        /// Persist a DsodDisplayItem.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="dsodDisplayItem">New or rerflected entity to be persisted</param>
        void AddDsodDisplayItem(ICrudContainer<IBrClientReportExecutionService> crudContainer, DsodDisplayItem dsodDisplayItem);

        /// <summary>
        /// Persist a DsodGrouping.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="dsodGrouping">New or rerflected entity to be persisted</param>
        void AddDsodGrouping(ICrudContainer<IBrClientReportExecutionService> crudContainer, DsodGrouping dsodGrouping);

        /// <summary>
        /// Persist a DsodSet.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="dsodSet">New or rerflected entity to be persisted</param>
        void AddDsodSet(ICrudContainer<IBrClientReportExecutionService> crudContainer, DsodSet dsodSet);

        /// <summary>
        /// Persist a DsodSorting.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="dsodSorting">New or rerflected entity to be persisted</param>
        void AddDsodSorting(ICrudContainer<IBrClientReportExecutionService> crudContainer, DsodSorting dsodSorting);

        /// <summary>
        /// Persist a DsodStructureRequest.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="dsodStructureRequest">New or rerflected entity to be persisted</param>
        void AddDsodStructureRequest(ICrudContainer<IBrClientReportExecutionService> crudContainer, DsodStructureRequest dsodStructureRequest);

        /// <summary>
        /// Persist an XlrTemplateParameter.
        /// </summary>
        /// <param name="container">The crudContainer</param>
        /// <param name="xlrTemplateParameter">New or rerflected entity to be persisted</param>
        void AddXlrTemplateParameter(ICrudContainer<IBrClientReportExecutionService> container, XlrTemplateParameter xlrTemplateParameter);

        /// <summary>
        /// Persist an XlrTemplateParamInput.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="xlrTemplateParamInput">New or rerflected entity to be persisted</param>
        void AddXlrTemplateParamInput(ICrudContainer<IBrClientReportExecutionService> crudContainer, XlrTemplateParamInput xlrTemplateParamInput);

        /// <summary>
        /// Persist an XlrTemplateParamValue.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="xlrTemplateParamValue">New or rerflected entity to be persisted</param>
        void AddXlrTemplateParamValue(ICrudContainer<IBrClientReportExecutionService> crudContainer, XlrTemplateParamValue xlrTemplateParamValue);

        /// <summary>
        /// Persist an XlrReportPublishRequest.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="xlrReportPublishRequest">New or rerflected entity to be persisted</param>
        void AddXlrReportPublishRequest(ICrudContainer<IBrClientReportExecutionService> crudContainer, XlrReportPublishRequest xlrReportPublishRequest);

        /// <summary>
        /// Persist an XlrTemplateFile.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="xlrTemplateFile">New or rerflected entity to be persisted</param>
        void AddXlrTemplateFile(ICrudContainer<IBrClientReportExecutionService> crudContainer, XlrTemplateFile xlrTemplateFile);

        /// <summary>
        /// Persist an XlrReportStructure.
        /// </summary>
        /// <param name="container">The crudContainer</param>
        /// <param name="xlrReportStructure">New or rerflected entity to be persisted</param>
        void AddXlrReportStructure(ICrudContainer<IBrClientReportExecutionService> container, XlrReportStructure xlrReportStructure);

        /// <summary>
        /// Persist an XlrStructRequest.
        /// </summary>
        /// <param name="container">The crudContainer</param>
        /// <param name="xlrStructRequest">New or rerflected entity to be persisted</param>
        void AddXlrStructRequest(ICrudContainer<IBrClientReportExecutionService> container, XlrStructRequest xlrStructRequest);

        /// <summary>
        /// Persist an XlrStructRequestParent.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="xlrStructRequestParent">New or rerflected entity to be persisted</param>
        void AddXlrStructRequestParent(ICrudContainer<IBrClientReportExecutionService> crudContainer, XlrStructRequestParent xlrStructRequestParent);

        /// <summary>
        /// Persist an XlrStructResponse.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="xlrStructResponse">New or rerflected entity to be persisted</param>
        void AddXlrStructResponse(ICrudContainer<IBrClientReportExecutionService> crudContainer, XlrStructResponse xlrStructResponse);

        /// <summary>
        /// Gets recent templates
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="displayCount">Display count</param>
        /// <returns>Collection of XlrTemplate</returns>
        Microsoft.OData.Client.DataServiceCollection<XlrTemplate> ListRecentTemplates(ICrudContainer<IBrClientReportExecutionService> crudContainer, int displayCount);

        /// <summary>
        /// Query xlrTemplate
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <returns>query result of FixedTemplateParameter and Template</returns>
        Microsoft.OData.Client.DataServiceCollection<XlrReportStructure> QueryXlrReportStructure(ICrudContainer<IBrClientReportExecutionService> crudContainer);

        /// <summary>
        /// Gets template file
        /// </summary>
        /// <param name="xlrTemplateFile">XlrTemplateFile</param>
        /// <returns>The stream</returns>
        /// <remarks>
        /// Caller of this procedure must close the stream or otherwise handle its disposal.
        /// </remarks>
        System.IO.Stream GetTemplateFile(XlrTemplateFile xlrTemplateFile);

        /// <summary>
        /// Gets Lov property
        /// </summary>
        /// <param name="xlrLovRequest">xlrLovRequest structure</param>
        /// <returns>XlrLovProperty structure</returns>
        XlrLovProperty GetXlrLovProperty(XlrLovRequest xlrLovRequest);

        /// <summary>
        /// Gets the new template id.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <returns>New template id</returns>
        string GetNewXlrTemplateId(ICrudContainer<IBrClientReportExecutionService> crudContainer);

        /// <summary>
        /// Creates an XlrTemplateParamInputVirtual if not exists.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <returns>ParentObjKey of the XlrTemplate Virtual</returns>
        string CreateXlrTemplateParamInputVirtual(ICrudContainer<IBrClientReportExecutionService> crudContainer);

        /// <summary>
        /// Executes the report if preview = 1 or publishes the report
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="templateId">The report id</param>
        /// <param name="paramObjKey">Parameter key from input parameter object</param>
        /// <returns>Nullable, is null if preview is Yes</returns>
        System.Nullable<decimal> Execute(ICrudContainer<IBrClientReportExecutionService> crudContainer, string templateId, string paramObjKey);

        /// <summary>
        /// Deletes a report in the framework
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="templateId">The report id</param>
        void DeleteTemplate(ICrudContainer<IBrClientReportExecutionService> crudContainer, string templateId);

        /// <summary>
        /// Gets an XlrTemplateParamInputVirtual
        /// </summary>
        /// <param name="crudContainer">crudContainer</param>
        /// <returns>XLRTemplateParamINput virtual instance</returns>
        XlrTemplateParamInput GetNewXlrTemplateParamInputVirtualFromServer(ICrudContainer<IBrClientReportExecutionService> crudContainer);

        /// <summary>
        /// Requests template instance
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="templateId">The report id</param>
        /// <param name="parentObjKey">Parent object key</param>
        /// <returns>Stream</returns>
        /// <remarks>
        /// Caller of this procedure must close the stream or otherwise handle its disposal.
        /// </remarks>
        System.IO.Stream RequestTemplateResultAsXmlInBinaryAsync(ICrudContainer<IBrClientReportExecutionService> crudContainer, string templateId, string parentObjKey);

        /// <summary>
        /// Requests LOV list of values
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="templateId">The report id</param>
        /// <param name="parentObjKey">The parent object key</param>
        /// <param name="lovItemId">The LOV item id</param>
        /// <returns>Stream</returns>
        /// <remarks>
        /// Caller of this procedure must close the stream or otherwise handle its disposal.
        /// </remarks>
        System.IO.Stream RequestLovResultAsXmlInBinaryAsync(ICrudContainer<IBrClientReportExecutionService> crudContainer, string templateId, string parentObjKey, string lovItemId);

        /// <summary>
        /// Requests Zoom
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="templateId">The report id</param>
        /// <param name="parentObjKey">The parent object key</param>
        /// <returns>Stream</returns>
        /// <remarks>
        /// Caller of this procedure must close the stream or otherwise handle its disposal.
        /// </remarks>
        System.IO.Stream RequestZoomResultAsXmlInBinaryAsync(ICrudContainer<IBrClientReportExecutionService> crudContainer, string templateId, string parentObjKey);

        /// <summary>
        /// Requests Drill Down
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="templateId">The report id</param>
        /// <param name="parentObjKey">The parent object key</param>
        /// <param name="fromFactId">The fact fromfactid from navigator</param>
        /// <returns>Stream</returns>
        /// <remarks>
        /// Caller of this procedure must close the stream or otherwise handle its disposal.
        /// </remarks>
        System.IO.Stream RequestDrillDownResultAsXmlInBinaryAsync(ICrudContainer<IBrClientReportExecutionService> crudContainer, string templateId, string parentObjKey, string fromFactId);

        /// <summary>
        /// Returns a new structure request id
        /// </summary>
        /// <param name="container">The crudContainer</param>
        /// <returns>id or -1 if we could not retrieve an id</returns>
        System.Nullable<decimal> GetNewStructureRequestId(ICrudContainer<IBrClientReportExecutionService> container);

        /// <summary>
        /// Makes a standard structure response.
        /// </summary>
        /// <param name="structureRequest">Structure request</param>
        /// <param name="service">The service instance</param>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="expandTypes">An array of IDs of the child nodes to request</param>
        /// <returns>Structure response</returns>
        XlrStructResponse BuildStructureResponse(XlrStructRequest structureRequest, IBrClientReportExecutionService service, ICrudContainer<IBrClientReportExecutionService> crudContainer, System.Type[] expandTypes);

        /// <summary>
        /// Queries multiple XlrStructRequests. Expand on defined XlrStructRequestParent data.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="requestIds">IDs</param>
        /// <param name="expandTypes">An array of IDs of the child nodes to request</param>
        /// <returns>Structure requests collection</returns>
        Microsoft.OData.Client.DataServiceCollection<XlrStructRequest> QueryXlrStructRequest(ICrudContainer<IBrClientReportExecutionService> crudContainer, System.Collections.Generic.List<decimal> requestIds, Type[] expandTypes);

        /// <summary>
        /// Queries multiple XlrStructResponse. Expand on defined XlrStructRequestParent data.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="responseIds">IDs</param>
        /// <param name="expandTypes">An array of IDs of the child nodes to request</param>
        /// <returns>Structure responses collection</returns>
        Microsoft.OData.Client.DataServiceCollection<XlrStructResponse> QueryXlrStructResponse(ICrudContainer<IBrClientReportExecutionService> crudContainer, System.Collections.Generic.List<decimal> responseIds, Type[] expandTypes);

        /// <summary>
        /// Generate exported .ins file for the given template
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="templateId">The report id</param>
        /// <param name="folderPath">The folder path of the report id to be exported as .ins file</param>
        /// <returns>file name if successful</returns>
        string GenerateExportInsFile(ICrudContainer<IBrClientReportExecutionService> crudContainer, string templateId, string folderPath);

        /// <summary>
        /// Gets the generated export .ins file as a stream
        /// </summary>
        /// <param name="xlrTemplateInsFile">Exported .ins file</param>
        /// <returns>Stream</returns>
        /// <remarks>
        /// Caller of this procedure must close the stream or otherwise handle its disposal.
        /// </remarks>
        System.IO.Stream GetTemplateExportedInsFile(XlrTemplateExportInsFile xlrTemplateInsFile);

        /// <summary>
        /// Queries Export Template .ins File using where condition
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="whereCondition">Where condition</param>
        /// <returns>data service collection</returns>
        Microsoft.OData.Client.DataServiceCollection<XlrTemplateExportInsFile> QueryXlrTemplateExportInsFile(ICrudContainer<IBrClientReportExecutionService> crudContainer, System.Collections.Generic.Dictionary<string, object> whereCondition);

        /// <summary>
        /// Updates the folder path of xlr template entity
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="xlrTemplateFolderPaths">Xlr Template entity Ids and respective folder paths dictionary</param>
        void UpdateXlrTemplateFolderPath(ICrudContainer<IBrClientReportExecutionService> crudContainer, System.Collections.Generic.Dictionary<string, string> xlrTemplateFolderPaths);
    }

    /// <summary>
    /// Interface for DataContext for ServerInfoService.
    /// </summary>
    public interface IBrClientServerInfoService : IServiceBase
    {
        /// <summary>
        /// Starts a CRUD operation by returning a unique ICrudContainer.
        /// </summary>
        /// <param name="cudTypes">List of types that should be able to be Created, Updated and Deleted.</param>
        /// <returns>The ICrudContainer</returns>
        ICrudContainer<IBrClientServerInfoService> StartCrudOperation(params Type[] cudTypes);

        /// <summary>
        /// Returns server version
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <returns>Server version</returns>
        string GetServerVersion(ICrudContainer<IBrClientServerInfoService> crudContainer);

        /// <summary>
        /// Returns current user description
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <returns>Current user description</returns>
        string GetCurrentUserDescription(ICrudContainer<IBrClientServerInfoService> crudContainer);

        /// <summary>
        /// Returns current username
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <returns>Current username</returns>
        string GetCurrentUsername(ICrudContainer<IBrClientServerInfoService> crudContainer);

        /// <summary>
        /// Retrieves property data stored with the bw client and requests data when not applicable.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <returns>brbase property</returns>
        Microsoft.OData.Client.DataServiceCollection<BrbaseProperty> PopulateBrbaseProperty(ICrudContainer<IBrClientServerInfoService> crudContainer);
    }

    /// <summary>
    /// Interface for upgrade service
    /// </summary>
    public interface IBrClientUpgradeService : IServiceBase
    {
        /// <summary>
        /// Starts a CRUD operation by returning a unique ICrudContainer.
        /// </summary>
        /// <param name="cudTypes">List of types that should be able to be Created, Updated and Deleted</param>
        /// <returns>The ICrudContainer</returns>
        ICrudContainer<IBrClientUpgradeService> StartCrudOperation(params Type[] cudTypes);

        /// <summary>
        /// Adds an entity of type XlrUpgradedReport to the specified container
        /// </summary>
        /// <param name="container">The crudContainer</param>
        /// <param name="xlrUpgradedReport">The upgraded report</param>
        void AddXlrUpgradedReport(ICrudContainer<IBrClientUpgradeService> container, XlrUpgradedReport xlrUpgradedReport);

        /// <summary>
        /// Used to read the stream of a XlrUpgReport.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="sourceList">List of source values to use for select</param>
        /// <returns>Query</returns>
        Microsoft.OData.Client.DataServiceCollection<XlrUpgReport> QueryXlrUpgReport(ICrudContainer<IBrClientUpgradeService> crudContainer, System.Collections.Generic.List<string> sourceList);

        /// <summary>
        /// Retrieves the requested XlrUpgradedReport file data.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="xlrUpgReport">The XlrUpgReport entity instance</param>
        /// <returns>Report File stream</returns>
        /// <remarks>
        /// Caller of this procedure must close the stream or otherwise handle its disposal.
        /// </remarks>
        System.IO.Stream GetReportFileStream(ICrudContainer<IBrClientUpgradeService> crudContainer, XlrUpgReport xlrUpgReport);

        /// <summary>
        /// Saves all dataContexts that are part of the crudContainer.
        /// </summary>
        /// <param name="container">The crudContainer</param>
        void SaveContexts(ICrudContainer<IBrClientUpgradeService> container);
    }

    /// <summary>
    /// Interface for all DSO encapsulated data context
    /// </summary>
    public interface IBrClientWritebackService : IServiceBase
    {
        /// <summary>
        /// Queries XlrWbCollection
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="whereCondition">Where condition</param>
        /// <returns>data service collection where the entities' properties are given in the where condition dictionary</returns>
        Microsoft.OData.Client.DataServiceCollection<XlrWbCollection> QueryXlrWbCollection(ICrudContainer<IBrClientWritebackService> crudContainer, System.Collections.Generic.Dictionary<string, object> whereCondition);

        /// <summary>
        /// Saves all dataContexts that are part of the crudContainer.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        void SaveContexts(ICrudContainer<IBrClientWritebackService> crudContainer);

        /// <summary>
        /// Starts a CRUD operation by returning a unique ICrudContainer.
        /// </summary>
        /// <param name="cudTypes">List of types that should be able to be Created, Updated and Deleted.</param>
        /// <returns>The ICrudContainer</returns>
        ICrudContainer<IBrClientWritebackService> StartCrudOperation(params Type[] cudTypes);

        /// <summary>
        /// Persist an XlrWbCollection.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="xlrWbCollection">New or rerflected entity to be persisted</param>
        void AddXlrWbCollection(ICrudContainer<IBrClientWritebackService> crudContainer, XlrWbCollection xlrWbCollection);

        /// <summary>
        /// Persist an XlrWbContent.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="xlrWbContent">New or rerflected entity to be persisted</param>
        void AddXlrWbContent(ICrudContainer<IBrClientWritebackService> crudContainer, XlrWbContent xlrWbContent);

        /// <summary>
        /// Gets a Write Back collection
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="collectionId">Collection ID</param>
        /// <param name="expand">will include data of complex associations if set to true</param>
        /// <param name="expandTypes">types to expand depending on expand flaf is true and type is given</param>
        /// <returns>XLR write back collection</returns>
        XlrWbCollection GetWbCollection(ICrudContainer<IBrClientWritebackService> crudContainer, int collectionId, bool expand = false, Type[] expandTypes = null);

        /// <summary>
        /// Gets a new Write Back collection id.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <returns>New id</returns>
        System.Nullable<decimal> GetNewXlrWbCollectionId(ICrudContainer<IBrClientWritebackService> crudContainer);

        /// <summary>
        /// Performs writeback.
        /// </summary>
        /// <param name="crudContainer">The crudContainer</param>
        /// <param name="collectionId">Collection ID</param>
        /// <returns>Write Back collection</returns>
        XlrWbCollection PerformWriteback(ICrudContainer<IBrClientWritebackService> crudContainer, int collectionId);
    }
}
