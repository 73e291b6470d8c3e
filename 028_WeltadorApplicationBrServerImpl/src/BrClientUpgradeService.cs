/*
 * Reads upgrade report records and their files, and records upgraded reports, through the client
 * upgrade handler service. StartCrudOperation binds entity collections to the OData context for
 * the types the caller will change and sets save options. QueryXlrUpgReport loads reports by
 * source table name, GetReportFileStream downloads a report's file, and AddXlrUpgradedReport
 * queues rows that SaveContexts sends. One container must be kept across these calls, in the order
 * start, add, save.
 */
using Weltador.Application.Br.Authorizer;
using Weltador.Application.Br.Server.BrClientUpgradeHandler;
using Weltador.Application.Br.Server.Enumerations;
using Weltador.Application.Br.Server.Interfaces;
using Weltador.Application.Br.Authenticator.Interfaces;
using Weltador.Application.Br.Server.Impl;
using Microsoft.OData.Client;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Weltador.Application.Br.Server.Impl
{
   public partial class BrClientUpgradeService : IBrClientUpgradeService, IServiceBase
   {
      private string brClientUpgradeProjectionUriString = "{0}/{1}/ifsapplications/projection/{2}/BrClientUpgradeHandler.svc";
      private readonly ISessionContext sessionContext;

      public BrClientUpgradeService(ISessionContext sessionContext)
      {
         this.sessionContext = sessionContext;
      }

      public string ServerServiceName
      {
         get 
         {
            return "BrClientUpgradeHandler";
         }
      }

      public ICrudContainer<IBrClientUpgradeService> StartCrudOperation(Type[] cudTypes)
      {
         DefaultContainer defcont = InitContainer();
         BrClientUpgradeCrudContainer container = new BrClientUpgradeCrudContainer(this, defcont);
         // Building each collection from a query ties it to defcont's context so later additions
         // are tracked. The filter compares against the literal text NULL, so only rows holding
         // that text are loaded.
         if (cudTypes.Contains(typeof(XlrUpgReport)))
         {
            container.XlrUpgReportSet = new DataServiceCollection<XlrUpgReport>(defcont.XlrUpgReportSet.Where(p => p.SourceObjid == "NULL"));
         }
         if (cudTypes.Contains(typeof(XlrUpgradedReport)))
         {
            container.XlrUpgradedReportSet = new DataServiceCollection<XlrUpgradedReport>(defcont.XlrUpgradedReportSet.Where(p => p.Objkey == "NULL"));
         }
         // Any non-empty cudTypes sets the options, even one naming neither type above; an empty
         // array leaves the context defaults.
         if (cudTypes.Length > 0)
         {
            defcont.XlrUpgReportSet.Context.EntityParameterSendOption = EntityParameterSendOption.SendOnlySetProperties;
            // BatchWithSingleChangeset sends all pending changes in one batch changeset.
            // PostOnlySetProperties, which works only for entities tracked through a
            // DataServiceCollection, posts just the properties that were set.
            defcont.XlrUpgReportSet.Context.SaveChangesDefaultOptions = SaveChangesOptions.BatchWithSingleChangeset | SaveChangesOptions.PostOnlySetProperties;
         }
         return container;
      }

      private BrClientUpgradeCrudContainer CastContainer(ICrudContainer<IBrClientUpgradeService> container)
      {
         if (container == null || container.GetType() != typeof(BrClientUpgradeCrudContainer))
         {
            throw new InvalidOperationException("Crud container is of incorrect type");
         }
         else
         {
            return (BrClientUpgradeCrudContainer)container;
         }
      }
      
      
      public DataServiceCollection<XlrUpgReport> QueryXlrUpgReport(ICrudContainer<IBrClientUpgradeService> crudContainer,List<string> sourceList)
      {
         BrClientUpgradeCrudContainer container = this.CastContainer(crudContainer);

      AuthorizationInfo info = new AuthorizationInfo();
      info.SessionContext = this.sessionContext;

         info.Interface = typeof(IBrClientUpgradeService);
info.Entity = typeof(XlrUpgReport);
info.Action = string.Empty;
info.CrudAction = CrudEnum.Read;
         ServiceUtil.CheckAuthorized(this.sessionContext, info);
      string strSource = string.Empty;
         IQueryable<XlrUpgReport> innerQuery;
         // Builds an OData $filter that joins one equality per entry with or, doubling single
         // quotes and treating a null entry as empty. For example, ["A", "O'B"] gives
         // SourceTableName eq 'A' or SourceTableName eq 'O''B'.
         foreach(var item in sourceList)
         {
            strSource += (string.IsNullOrEmpty(strSource)? "" : " or ") + "SourceTableName eq '"+(item ?? string.Empty).Replace("'", "''")+"'";
         }
         innerQuery = container.Container.XlrUpgReportSet.Select(p => p);
         // An empty sourceList keeps the unfiltered query, so every report is loaded.
         if(!string.IsNullOrEmpty(strSource))
         {
            innerQuery = container.Container.XlrUpgReportSet.AddQueryOption("$filter", strSource).Select(p => p);
         }
         // Creating the collection executes the query and replaces any collection the container
         // held, including the one from StartCrudOperation.
         container.XlrUpgReportSet = new DataServiceCollection<XlrUpgReport>(innerQuery);
         return container.XlrUpgReportSet;
      
      
      }

      public Stream GetReportFileStream(ICrudContainer<IBrClientUpgradeService> crudContainer, Weltador.Application.Br.Server.BrClientUpgradeHandler.XlrUpgReport xlrUpgReport)
      {
         
      AuthorizationInfo info = new AuthorizationInfo();
      info.SessionContext = this.sessionContext;

         info.Interface = typeof(IBrClientUpgradeService);
info.Entity = typeof(XlrUpgReport);
info.Action = string.Empty;
info.CrudAction = CrudEnum.Read;
         // Here authorization runs before the container cast, the reverse of the other methods.
         ServiceUtil.CheckAuthorized(this.sessionContext, info);
      
         var container = this.CastContainer(crudContainer);

         // GetReadStreamUri requires xlrUpgReport to be tracked by this context, so the report
         // should come from QueryXlrUpgReport on the same container.
         Uri guiUri = container.Container.XlrUpgReportSet.Context.GetReadStreamUri(xlrUpgReport);
         // The file is fetched over HTTP from the entity's FileObject edit link, with keyref
         // passed along.
         return ServiceUtil.GetHttpStream(sessionContext, xlrUpgReport.FileObject.EditLink, xlrUpgReport.keyref);
      }

      public void SaveContexts(ICrudContainer<IBrClientUpgradeService> container)
      {
         var crudContainer  = this.CastContainer(container);
         // Sends the pending changes tracked by the context of the XlrUpgradedReportSet query,
         // such as rows queued by AddXlrUpgradedReport.
         crudContainer.Container.XlrUpgradedReportSet.Context.SaveChanges();
      }

      public void AddXlrUpgradedReport(ICrudContainer<IBrClientUpgradeService> container, XlrUpgradedReport xlrUpgradedReport)
      {
         var innerContainer = this.CastContainer(container);

      AuthorizationInfo info = new AuthorizationInfo();
      info.SessionContext = this.sessionContext;

         info.Interface = typeof(IBrClientUpgradeService);
info.Entity = typeof(XlrUpgradedReport);
info.CrudAction = CrudEnum.Create;
         ServiceUtil.CheckAuthorized(this.sessionContext, info);


         // Null and an entity already in the collection are ignored, so a repeat call does not
         // queue a second insert. Adding to a collection bound in StartCrudOperation marks the
         // entity for creation on the next SaveContexts.
         if (xlrUpgradedReport != null && innerContainer.XlrUpgradedReportSet.Contains(xlrUpgradedReport) == false)
         {
            innerContainer.XlrUpgradedReportSet.Add(xlrUpgradedReport);
         }
      
      }



      
   }

   internal class BrClientUpgradeCrudContainer : CrudContainer<IBrClientUpgradeService, DefaultContainer>
   {
      /// <summary>
      /// Both collections start empty and are replaced in StartCrudOperation or QueryXlrUpgReport.
      /// </summary>
      internal DataServiceCollection<XlrUpgReport> XlrUpgReportSet = new DataServiceCollection<XlrUpgReport>();
      internal DataServiceCollection<XlrUpgradedReport> XlrUpgradedReportSet = new DataServiceCollection<XlrUpgradedReport>();

      internal BrClientUpgradeCrudContainer(IBrClientUpgradeService service, Weltador.Application.Br.Server.BrClientUpgradeHandler.DefaultContainer container)
         : base(service, container)
      {
      }      
   }
}
