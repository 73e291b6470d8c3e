/*
 * Gives a report rendering server access to its backend through an OData client container, which
 * StartCrudOperation creates and wraps in a crud container; the caller then passes that crud
 * container into every other method. Each method first checks that the crud container has the
 * exact expected type, and most also run an authorization check through the shared session
 * context. They then query entity sets, call server-side actions and functions for the rendering
 * queue and report status, or download files linked from report info records. Log entries added
 * through AddXlrBresServerLogMessage are only tracked until SaveContexts sends the pending
 * changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.OData.Client;
using Weltador.Application.Br.Authenticator.Interfaces;
using Weltador.Application.Br.Authorizer;
using Weltador.Application.Br.Server;
using Weltador.Application.Br.Server.Enumerations;
using Weltador.Application.Br.Server.Interfaces;
using Weltador.Application.Br.Server.BrClientBrExecutionServerHandler;

namespace Weltador.Application.Br.Server.Impl
{
   public partial class BrClientBrExecutionServerService : IBrClientBrExecutionServerService, IServiceBase
   {
      private readonly ISessionContext sessionContext;
      /// <summary>
      /// nameof applied to the handler namespace yields the plain string
      /// "BrClientBrExecutionServerHandler", which identifies this service.
      /// </summary>
      public string ServerServiceName => nameof(BrClientBrExecutionServerHandler);
      

      /// <summary>
      /// Template for a projection service address with three positional placeholders, {0}, {1} and
      /// {2}, that string formatting fills in order.
      /// </summary>
      private string brClientBrExecutionServerServiceProjectionUriString = "{0}/{1}/ifsapplications/projection/{2}/BrClientBrExecutionServerHandler.svc";

      public BrClientBrExecutionServerService(ISessionContext sessionContext)
      {
        this.sessionContext = sessionContext;
      }

      
      /// <summary>
      /// Requires a crud container from StartCrudOperation called with typeof(XlrBresServerLog), so
      /// that the log collection is bound to the container's context. The Update check covers the
      /// log entity only, and SaveChanges then sends every change pending in that context.
      /// </summary>
      public void SaveContexts(ICrudContainer<IBrClientBrExecutionServerService> crudContainer)
      {
        this.CheckCrudAuthorizedForAllEntities(CrudEnum.Update);
        this.CastContainer(crudContainer).Container.XlrBresServerLogSet.Context.SaveChanges();
      }

      /// <summary>
      /// Builds one AuthorizationInfo for the log entity with an empty action name, so the check is
      /// decided by the CRUD kind alone.
      /// </summary>
      private void CheckCrudAuthorizedForAllEntities(CrudEnum crudEnum)
      {
        ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
        {
          SessionContext = sessionContext,
          Interface = typeof(IBrClientBrExecutionServerService),
          Entity = typeof(XlrBresServerLog),
          Action = string.Empty,
          CrudAction = crudEnum
        });
      }

   	/// <summary>
   	/// Only the types listed in cudTypes get a tracked collection. Any other type keeps the empty,
   	/// unbound default collection from the container class.
   	/// </summary>
   	public ICrudContainer<IBrClientBrExecutionServerService> StartCrudOperation(Type[] cudTypes)
   	{
   		// Treating null as an empty array gives the same result as passing no types: no tracked
   		// collections and no change to the save options.
   		cudTypes = cudTypes ?? new Type[] {};
   		DefaultContainer container = InitContainer();
   		var crudContainer = new BrClientBrExecutionServerCrudContainer(this, container);

   		if (cudTypes.Contains(typeof(XlrBaes)))
   		{
			// A DataServiceCollection built from a query is attached to the container's context,
			// so entities added to it later are tracked and sent by SaveChanges.
			crudContainer.XlrBaesSet = new DataServiceCollection<XlrBaes>(container.XlrBaesSet.Where(p=>p.MachineName == "NULL")); 
   		}
		
		if (cudTypes.Contains(typeof(XlrBresServerLog)))
		{
			crudContainer.XlrBresServerLogSet = new DataServiceCollection<XlrBresServerLog>(container.XlrBresServerLogSet.Where(p=>p.RowNumber == (Decimal?) -1));
		}

   		// The options are set only when at least one type was requested. They are set on the
   		// XlrBaesSet context even when only XlrBresServerLog was listed.
   		if(cudTypes.Length != 0)
         {
	        var bdmeContext = container.XlrBaesSet.Context;
	        
	        // Sends only the properties that were explicitly set, so unset properties are not
	        // written back as defaults.
	        bdmeContext.EntityParameterSendOption = EntityParameterSendOption.SendOnlySetProperties;

	        // BatchWithSingleChangeset sends all pending changes as one batch request with one
	        // changeset, so the server applies them as a unit.
	        bdmeContext.SaveChangesDefaultOptions = SaveChangesOptions.BatchWithSingleChangeset | SaveChangesOptions.PostOnlySetProperties;
         }

   		return crudContainer;
   	}

   	private BrClientBrExecutionServerCrudContainer CastContainer(ICrudContainer<IBrClientBrExecutionServerService> container)
   	{
   		// The check compares exact runtime types, so null, a container from another service, and
   		// any subclass are all rejected.
   		if (container == null || container.GetType() != typeof(BrClientBrExecutionServerCrudContainer))
   		{
   			throw new InvalidOperationException("Crud container is of incorrect type");
   		}
   		return (BrClientBrExecutionServerCrudContainer) container;
   	}

public DataServiceCollection<XlrBaes> QueryXlrBaes(ICrudContainer<IBrClientBrExecutionServerService> crudContainer, Dictionary<string, object> whereCondition)
            {
                       BrClientBrExecutionServerCrudContainer container = CastContainer(crudContainer);
              ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
              {
                SessionContext = sessionContext,
                Interface = typeof(IBrClientBrExecutionServerService),
                Entity = typeof(XlrBaes),
                Action = string.Empty,
                CrudAction = CrudEnum.Read
              });
              // The where conditions accept exactly three shapes, and whereCondition itself must
              // not be null. {"MachineName": "SRV1"} filters on that machine name, {} loads the
              // whole set, and anything else throws.
              if (whereCondition.Count == 1 && whereCondition.ContainsKey("MachineName"))
        {
         // The filtered result is returned as a new collection and is not stored in the crud
         // container.
         return new DataServiceCollection<XlrBaes>(container.Container.XlrBaesSet.Where(p => p.MachineName == whereCondition["MachineName"].ToString()));
        }
		// A dictionary with MachineName plus another key has a Count of 2, so it ends up here as
		// well.
		if (whereCondition.Count > 0)
				{
					throw new NotSupportedException("Programmer error!.");
	        }
        
        	// The unfiltered result replaces the crud container's XlrBaesSet, so later tracked
        	// changes are made against this loaded collection.
        	container.XlrBaesSet = new DataServiceCollection<XlrBaes>(container.Container.XlrBaesSet);
			return container.XlrBaesSet;}public void SaveRenderedReport(ICrudContainer<IBrClientBrExecutionServerService> crudContainer, string reportId, decimal resultKey, string reportFileObjkey, string pdfFileObjkey)
                {
                         BrClientBrExecutionServerCrudContainer container = CastContainer(crudContainer);
                  ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
                  {
                   SessionContext = sessionContext,
                   Interface = typeof(IBrClientBrExecutionServerService),
                   Action = nameof(SaveRenderedReport)
                  });
				  // Execute runs the server action synchronously and returns no value.
				  container.Container.SaveRenderedReport(reportId, resultKey, reportFileObjkey, pdfFileObjkey).Execute();} public void AddXlrBresServerLogMessage(ICrudContainer<IBrClientBrExecutionServerService> container, XlrBresServerLog xlrBresServerLog)
        {
           BrClientBrExecutionServerCrudContainer _container = CastContainer(container);

				   // A null entry is ignored, and adding the same instance twice is a no-op.
				   // Nothing is sent until SaveContexts.
				   if (xlrBresServerLog != null && !_container.XlrBresServerLogSet.Contains(xlrBresServerLog))
	        {
		        _container.XlrBresServerLogSet.Add(xlrBresServerLog);
	        }
        }
public string InitializeRenderingQueue(ICrudContainer<IBrClientBrExecutionServerService> crudContainer, string machineName)
                {
                         BrClientBrExecutionServerCrudContainer container = CastContainer(crudContainer);
                  ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
                  {
                   SessionContext = sessionContext,
                   Interface = typeof(IBrClientBrExecutionServerService),
                   Action = nameof(InitializeRenderingQueue)
                  });
				  // GetValue runs the server function synchronously and returns its single string
				  // result.
				  return container.Container.InitializeRenderingQueue(machineName).GetValue();}public string GetReportToRender(ICrudContainer<IBrClientBrExecutionServerService> crudContainer, string machineName, string serviceName)
                {
                         BrClientBrExecutionServerCrudContainer container = CastContainer(crudContainer);
                  ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
                  {
                   SessionContext = sessionContext,
                   Interface = typeof(IBrClientBrExecutionServerService),
                   Action = nameof(GetReportToRender)
                  });
				  return container.Container.GetReportToRender(machineName, serviceName).GetValue();}public void SetReportStatusToReadyForRendering(ICrudContainer<IBrClientBrExecutionServerService> crudContainer, string reportId, decimal resultKey)
                {
                         BrClientBrExecutionServerCrudContainer container = CastContainer(crudContainer);
                  ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
                  {
                   SessionContext = sessionContext,
                   Interface = typeof(IBrClientBrExecutionServerService),
                   Action = nameof(SetReportStatusToReadyForRendering)
                  });
				  container.Container.SetReportStatusToReadyForRendering(reportId, resultKey).Execute();} public DataServiceCollection<XlrBresReportQueueMember> QueryXlrBresReportQueueMembers(ICrudContainer<IBrClientBrExecutionServerService> container, string parentObjKey)
		   {
               // Returns the queue members whose ParentObjkey equals the given key, as a new
               // collection that is not stored in the crud container.
               return new DataServiceCollection<XlrBresReportQueueMember>(CastContainer(container).Container.XlrBresReportQueueMemberSet.Where(p=>p.ParentObjkey == parentObjKey));}public DataServiceCollection<XlrBresReportInfo> QueryXlrBresReportInfo(ICrudContainer<IBrClientBrExecutionServerService> container, string reportId, decimal resultKey) {
                   // Matches on both reportId and resultKey, so one result key of a report is
                   // selected.
                   return new DataServiceCollection<XlrBresReportInfo>(CastContainer(container).Container.XlrBresReportInfoSet.Where(p=>p.ReportId == reportId && p.ResultKey == resultKey));
	}public Stream GetTemplateFile(XlrBresReportInfo reportInfo)
        {
          ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
          {
           SessionContext = sessionContext,
           Interface = typeof(IBrClientBrExecutionServerService),
           Entity = typeof(XlrBresReportInfo),
           Action = string.Empty,
           CrudAction = CrudEnum.Read
          });

         // The file is read from the media edit link of the TemplateFile property. reportInfo and
         // its TemplateFile must be non-null, or the property access throws.
         return ServiceUtil.GetHttpStream(sessionContext, reportInfo.TemplateFile.EditLink, reportInfo.keyref);
        } public Stream GetCompressedReportData(XlrBresReportInfo reportInfo)
        {
          ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
          {
           SessionContext = sessionContext,
           Interface = typeof(IBrClientBrExecutionServerService),
           Entity = typeof(XlrBresReportInfo),
           Action = string.Empty,
           CrudAction = CrudEnum.Read
          });

         // Same download path as GetTemplateFile, but it reads the CompressedReportData media link
         // instead.
         return ServiceUtil.GetHttpStream(sessionContext, reportInfo.CompressedReportData.EditLink, reportInfo.keyref);
        }
public void SetReportRenderingStatus(ICrudContainer<IBrClientBrExecutionServerService> crudContainer, List<ExcelReportArchive> reportList)
                {
                         BrClientBrExecutionServerCrudContainer container = CastContainer(crudContainer);
                  ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
                  {
                   SessionContext = sessionContext,
                   Interface = typeof(IBrClientBrExecutionServerService),
                   Action = nameof(SetReportRenderingStatus)
                  });
				  // Each report triggers its own server call, in list order. An empty list makes
				  // no calls, and calls that already succeeded stay applied if a later one throws.
				  foreach (var report in reportList) {
	  container.Container.SetReportStatusToReadyForRendering(report.ReportId, report.ResultKey).Execute();
  }}} class BrClientBrExecutionServerCrudContainer : CrudContainer<IBrClientBrExecutionServerService, DefaultContainer>
   {
      /// <summary>
      /// Defaults are empty collections with no context, so Contains and Add work before
      /// StartCrudOperation replaces them with bound ones.
      /// </summary>
      internal DataServiceCollection<XlrBaes> XlrBaesSet = new DataServiceCollection<XlrBaes>();
      internal DataServiceCollection<XlrBresServerLog> XlrBresServerLogSet = new DataServiceCollection<XlrBresServerLog>();
   
      internal BrClientBrExecutionServerCrudContainer(IBrClientBrExecutionServerService service, DefaultContainer container) :
        base(service, container)
      {}
   }
}
