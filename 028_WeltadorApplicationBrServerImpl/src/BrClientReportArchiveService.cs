/*
 * Serves client report archive records over an OData client context: it reads archive rows and
 * their distribution rows, streams a stored report file, and queues archive and report-access
 * changes for saving. Each public call takes an ICrudContainer, and all but StartCrudOperation
 * require it to be the nested BrClientReportArchiveCrudContainer. Authorization always goes
 * through ServiceUtil.CheckAuthorized with the shared sessionContext before any data is touched.
 * The usual order is StartCrudOperation to create the container, then query, add or remove calls
 * against it, then SaveContexts to send the pending changes. The nested container keeps the query
 * definitions and result collections; its ThreadExecuteAndFetchResults runs the queries that were
 * set and fills the matching collections.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.OData.Client;
using Weltador.Application.Br.Authenticator.Interfaces;
using Weltador.Application.Br.Server.BrClientReportArchiveHandler;
using Weltador.Application.Br.Server.Interfaces;
using Weltador.Application.Br.Authorizer;
using Weltador.Application.Br.Server.Enumerations;
using Weltador.Application.Br;

namespace Weltador.Application.Br.Server.Impl
{
   /// <summary>
   /// ServiceAction BrClientReportArchiveService as defined in the projection
   /// </summary>
   public partial class BrClientReportArchiveService : IBrClientReportArchiveService, IServiceBase
   {
      /// <summary>
      /// Passed to every authorization check and to ServiceUtil.GetHttpStream, so all calls run
      /// under the same session.
      /// </summary>
      private readonly ISessionContext sessionContext;

      private string brClientReportArchiveProjectionUriString = "{0}/{1}/ifsapplications/projection/{2}/BrClientReportArchiveHandler.svc";


      /// <summary>
      /// Constructor. 
      /// </summary>
      /// <param name="sessionContext">Service context for the service</param>
      public BrClientReportArchiveService(ISessionContext sessionContext)
      {
         this.sessionContext = sessionContext;
      }

      /// <summary>
      /// whereCondition must not be null, because Count is read on it. It may be empty (no filter)
      /// or hold exactly the key "InstanceID", whose value must be a boxed decimal, since the cast
      /// is an unboxing conversion. With expand set, each returned archive also gets its matching
      /// distribution rows.
      /// </summary>
      public DataServiceCollection<XlrBaClientArchive> QueryBaClientArchive(ICrudContainer<IBrClientReportArchiveService> crudContainer, Dictionary<string, object> whereCondition, Boolean expand = false)
      {      
         BrClientReportArchiveCrudContainer container =  CastContainer(crudContainer);

         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
         {
            SessionContext = sessionContext,
            Interface = typeof(Weltador.Application.Br.Server.Interfaces.IBrClientReportArchiveService),
            Entity = typeof(Weltador.Application.Br.Server.BrClientReportArchiveHandler.XlrBaClientArchive),
            CrudAction = CrudEnum.Read
         });
         // The distribution query is always built, but it reaches the container only when expand
         // is true. Without expand, that query stays null and the fetch skips distribution rows.
         var queryXlrBrClientArchiveDist = from p in container.Container.XlrBrClientArchiveDistSet
                                           select p;
         container.QueryXlrBaClientArchive = from p in container.Container.XlrBrClientArchiveSet
                                             select p;
         // Example: {"InstanceID": 42m} narrows both queries to instance 42. A boxed int 42 fails
         // the decimal unboxing cast.
         if (whereCondition.Count == 1 && whereCondition.ContainsKey("InstanceID"))
         {
            container.QueryXlrBaClientArchive = from p in container.Container.XlrBrClientArchiveSet
                                                where p.InstanceId == (decimal)whereCondition["InstanceID"]
                                                select p;
            queryXlrBrClientArchiveDist = from p in container.Container.XlrBrClientArchiveDistSet
                                          where p.InstanceId == (decimal)whereCondition["InstanceID"]
                                          select p;
         }

         else if (whereCondition.Count > 0)
         {
            // Reached for any other non-empty filter, such as {"Foo": 1}, or two keys that include
            // "InstanceID".
            throw new NotSupportedException("Programmer error!. Filter is only supported for ParameterName");
         }

         if (expand)

         {
            container.QueryXlrBaClientArchiveDist = queryXlrBrClientArchiveDist;

         }

         // Executes the queries stored on the container, filling XlrBaClientArchiveSet and, when
         // expand set it, XlrBaClientArchiveDistSet.
         container.FetchResultsAsync();


         if (expand)
         {
            foreach (var item in container.XlrBaClientArchiveSet)
            {
               // The Where runs in memory over the fetched distribution collection, so each
               // archive receives only the rows whose InstanceId equals its own.
               item.Distribution.Load(container.XlrBaClientArchiveDistSet.Where(p => p.InstanceId == item.InstanceId));
            }
         }
         return container.XlrBaClientArchiveSet;
      }

      /// <summary>
      /// Gets the media read stream for BaClientArchive based on the provided container
      /// </summary>
      public Stream GetReportFileStream(ICrudContainer<IBrClientReportArchiveService> crudContainer, XlrBaClientArchive fileContentsVirtual)
      {
         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
         {
            SessionContext = sessionContext,
            Interface = typeof(Weltador.Application.Br.Server.Interfaces.IBrClientReportArchiveService),
            Entity = typeof(Weltador.Application.Br.Server.BrClientReportArchiveHandler.XlrBaClientArchive),
            CrudAction = CrudEnum.Read
         });
         // Only the underlying DefaultContainer is needed here, but CastContainer still rejects a
         // container of the wrong type.
         DefaultContainer container = CastContainer(crudContainer).Container;

         container.XlrBrClientArchiveSet.Context.GetReadStreamUri(fileContentsVirtual);

         // The file is fetched over HTTP from the entity's ReportFile edit link, together with the
         // entity's keyref.
         return ServiceUtil.GetHttpStream(sessionContext, fileContentsVirtual.ReportFile.EditLink, fileContentsVirtual.keyref);
      }

      /// <summary>
      /// Matches the handler segment of the .svc name in the projection URI template.
      /// </summary>
      public string ServerServiceName { get { return "BrClientReportArchiveHandler"; } }

      /// <summary>
      /// Holds one unit of work over a DefaultContainer: the optional queries to run and the
      /// collections that receive their results or pending changes.
      /// </summary>
      internal class BrClientReportArchiveCrudContainer : CrudContainer<IBrClientReportArchiveService, DefaultContainer>
      {
         /// <summary>
         /// Set by QueryBaClientArchive. A null query is not fetched.
         /// </summary>
         internal IQueryable<XlrBaClientArchive> QueryXlrBaClientArchive;
         internal IQueryable<XlrBaClientArchiveDist> QueryXlrBaClientArchiveDist;
         /// <summary>
         /// Created empty so Contains, Add and Remove work before any fetch. StartCrudOperation or
         /// a fetch may replace it.
         /// </summary>
         internal DataServiceCollection<XlrBaClientArchive> XlrBaClientArchiveSet = new DataServiceCollection<XlrBaClientArchive>();
         internal DataServiceCollection<XlrBaClientArchiveDist> XlrBaClientArchiveDistSet = new DataServiceCollection<XlrBaClientArchiveDist>();
         /// <summary>
         /// ReportAccessSet receives new entities in GetReportAccess. UserSet and UserGroupSet are
         /// replaced on each QueryUsers or QueryUserGroups call.
         /// </summary>
         internal DataServiceCollection<ReportAccess> ReportAccessSet = new DataServiceCollection<ReportAccess>();
         internal DataServiceCollection<ReportAccessMember> ReportAccessMemberSet = new DataServiceCollection<ReportAccessMember>();
         internal DataServiceCollection<User> UserSet = new DataServiceCollection<User>();
         internal DataServiceCollection<UserGroup> UserGroupSet = new DataServiceCollection<UserGroup>();

         internal BrClientReportArchiveCrudContainer(IBrClientReportArchiveService service, DefaultContainer container)
            : base(service, container)
         {
         }

         /// <summary>
         /// Registers an entry keyed by entity type only for queries that were set. A container
         /// with neither query set passes an empty dictionary to WaitAndFetchResults.
         /// </summary>
         internal override void ThreadExecuteAndFetchResults()
         {
            Dictionary<Type, object> asyncQueries = new Dictionary<Type, object>();
            if (QueryXlrBaClientArchive != null)
               asyncQueries.Add(typeof(XlrBaClientArchive), XlrBaClientArchiveSet.AsyncQuery(QueryXlrBaClientArchive));
            if (QueryXlrBaClientArchiveDist != null)
               asyncQueries.Add(typeof(XlrBaClientArchiveDist), XlrBaClientArchiveDistSet.AsyncQuery(QueryXlrBaClientArchiveDist));

            WaitAndFetchResults(asyncQueries);
         }

         internal override void PostUpdateInstanceWithResults()
         {
            // Replaces a null result with an empty collection, so callers reading the sets after a
            // fetch never get null.
            this.XlrBaClientArchiveSet = this.XlrBaClientArchiveSet ?? new DataServiceCollection<XlrBaClientArchive>();
            this.XlrBaClientArchiveDistSet = this.XlrBaClientArchiveDistSet ?? new DataServiceCollection<XlrBaClientArchiveDist>();
         }

         /// <summary>
         /// Called once per entity type. It stores the finished result in the matching collection
         /// and returns true only when the dictionary of pending queries is empty.
         /// </summary>
         internal override bool UpdateInstanceWithResults(Dictionary<Type, object> asyncQueries, Type type)
         {
            bool encounteredAnyErrors = false;
            if (type == typeof(XlrBaClientArchive))
               { this.XlrBaClientArchiveSet = this.TaskCompleted<XlrBaClientArchive>(type, asyncQueries, out encounteredAnyErrors); }
            if (type == typeof(XlrBaClientArchiveDist))
               { this.XlrBaClientArchiveDistSet = this.TaskCompleted<XlrBaClientArchiveDist>(type, asyncQueries, out encounteredAnyErrors); }

            if (asyncQueries.Count == 0)
               return true;
            else
               return false;
         }

      }

      /// <summary>
      /// Starts a Insert Update Delete batch operation and returns an ICrudContainer
      /// </summary>
      /// <param name="cudTypes">types to be operated on. If empty, operates on all types</param>
      /// <exception cref="UnauthorizedAccessException">A UnauthorizedAccessException is thrown if User does not have access to StartCrudOperation</exception>
      public ICrudContainer<IBrClientReportArchiveService> StartCrudOperation(params Type[] cudTypes)
      {
         // A null params array is treated like an empty one.
         cudTypes = cudTypes ?? new Type[0];
         // Starting any operation needs only Read rights on the archive and distribution entities.
         // Update rights are checked later, in SaveContexts.
         CheckCrudAuthorizedForAllEntities(CrudEnum.Read);

         DefaultContainer container = InitContainer();
         BrClientReportArchiveCrudContainer ursCrudContainer = new BrClientReportArchiveCrudContainer(this, container);

         // With no types given, the collections keep their default empty instances and the context
         // save options are left unchanged.
         if (cudTypes.Length > 0)
         {
            // A collection built from a query on the context is tracked by that context, so later
            // Add and Remove calls become pending inserts and deletes that SaveContexts sends.
            if (cudTypes.Contains(typeof(XlrBaClientArchive)))
               ursCrudContainer.XlrBaClientArchiveSet = new DataServiceCollection<XlrBaClientArchive>(from p in container.XlrBrClientArchiveSet where p.InstanceId == -1 select p);
            if (cudTypes.Contains(typeof(XlrBaClientArchiveDist)))
               ursCrudContainer.XlrBaClientArchiveDistSet = new DataServiceCollection<XlrBaClientArchiveDist>(from p in container.XlrBrClientArchiveDistSet where p.InstanceId == -1 select p);
            if (cudTypes.Contains(typeof(Weltador.Application.Br.Server.BrClientReportArchiveHandler.ReportAccess)))
               ursCrudContainer.ReportAccessSet = new DataServiceCollection<Weltador.Application.Br.Server.BrClientReportArchiveHandler.ReportAccess>(from p in container.ReportAccessSet where p.Objkey == "NULL" select p);
            if (cudTypes.Contains(typeof(Weltador.Application.Br.Server.BrClientReportArchiveHandler.ReportAccessMember)))
               ursCrudContainer.ReportAccessMemberSet = new DataServiceCollection<Weltador.Application.Br.Server.BrClientReportArchiveHandler.ReportAccessMember>(from p in container.ReportAccessMemberSet where p.Objkey == "NULL" select p);
            // These options are set on the context shared by the sets. SaveChanges then sends only
            // modified properties and posts every change in one batch changeset.
            container.XlrBrClientArchiveDistSet.Context.EntityParameterSendOption = EntityParameterSendOption.SendOnlyModifiedProperties;
            container.XlrBrClientArchiveDistSet.Context.SaveChangesDefaultOptions = SaveChangesOptions.BatchWithSingleChangeset | SaveChangesOptions.PostOnlySetProperties;

         }
         return ursCrudContainer;
      }


      /// <summary>
      /// Requires the exact nested type, so a subclass is rejected just like null, with
      /// InvalidOperationException.
      /// </summary>
      private BrClientReportArchiveCrudContainer CastContainer(ICrudContainer<IBrClientReportArchiveService> container)
      {
         if (container == null || container.GetType() != typeof(BrClientReportArchiveCrudContainer))
            throw new InvalidOperationException("Crud container is of incorrect type");
         return (BrClientReportArchiveCrudContainer)container;
      }

      /// <summary>
      /// Null is ignored, and an entity already in the collection is not added again, so repeated
      /// calls queue it only once.
      /// </summary>
      public void AddBaClientArchive(ICrudContainer<IBrClientReportArchiveService> container, XlrBaClientArchive xlrBaClientArchive)
      {
         BrClientReportArchiveCrudContainer ursCrudContainer = CastContainer(container);
         if (xlrBaClientArchive != null && !ursCrudContainer.XlrBaClientArchiveSet.Contains(xlrBaClientArchive))
         {
            ursCrudContainer.XlrBaClientArchiveSet.Add(xlrBaClientArchive);
         }
      }

      /// <summary>
      /// Does nothing for null or for an entity that is not in the collection.
      /// </summary>
      public void RemoveBaClientArchive(ICrudContainer<IBrClientReportArchiveService> container, XlrBaClientArchive xlrBaClientArchive)
      {
         BrClientReportArchiveCrudContainer ursCrudContainer = CastContainer(container);
         if (xlrBaClientArchive != null && ursCrudContainer.XlrBaClientArchiveSet.Contains(xlrBaClientArchive))
         {
            ursCrudContainer.XlrBaClientArchiveSet.Remove(xlrBaClientArchive);
         }
      }

      /// <summary>
      /// Same null and duplicate rules as AddBaClientArchive, applied to the member collection.
      /// </summary>
      public void AddReportAccessMember(ICrudContainer<IBrClientReportArchiveService> container, ReportAccessMember reportAccessMenMember)
      {
         BrClientReportArchiveCrudContainer ursCrudContainer = CastContainer(container);
         if (reportAccessMenMember != null && !ursCrudContainer.ReportAccessMemberSet.Contains(reportAccessMenMember))
         {
            ursCrudContainer.ReportAccessMemberSet.Add(reportAccessMenMember);
         }
      }


      public void SaveContexts(ICrudContainer<IBrClientReportArchiveService> container)
      {
         // Update rights on both the archive and distribution entities are required even when the
         // pending changes are only inserts or deletes.
         CheckCrudAuthorizedForAllEntities(CrudEnum.Update);
         BrClientReportArchiveCrudContainer ursCrudContainer = CastContainer(container);
         // Saves every pending change on the context, including access entities queued through the
         // other collections.
         ursCrudContainer.Container.XlrBrClientArchiveSet.Context.SaveChanges();
      }

      /// <summary>
      /// Needs Create rights on ReportAccess, and through SaveContexts also Update rights on the
      /// archive entities. The save also sends any other changes already pending in this container.
      /// </summary>
      public ReportAccess GetReportAccess(ICrudContainer<IBrClientReportArchiveService> container)
      {
         BrClientReportArchiveCrudContainer ursCrudContainer = CastContainer(container);
         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
         {
            SessionContext = sessionContext,
            Interface = typeof(Weltador.Application.Br.Server.Interfaces.IBrClientReportArchiveService),
            Entity = typeof(Weltador.Application.Br.Server.BrClientReportArchiveHandler.ReportAccess),
            CrudAction = CrudEnum.Create
         });
         Weltador.Application.Br.Server.BrClientReportArchiveHandler.ReportAccess reportAccess = new Weltador.Application.Br.Server.BrClientReportArchiveHandler.ReportAccess();
         ursCrudContainer.ReportAccessSet.Add(reportAccess);
         SaveContexts(ursCrudContainer);
         return reportAccess;
      }

      public void PerformPermissionModification(ICrudContainer<IBrClientReportArchiveService> container, ReportAccess reportAccess, int reportInstanceId)
      {
         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
         {
            SessionContext = sessionContext,
            Interface = typeof(Weltador.Application.Br.Server.Interfaces.IBrClientReportArchiveService),
            Entity = typeof(Weltador.Application.Br.Server.BrClientReportArchiveHandler.ReportAccess),
            Action = "PerformPermissionModification"
         });
         // The result is discarded; the call only rejects a container of the wrong type before the
         // action runs.
         CastContainer(container);
         // Authorization here checks the named action rather than a CRUD right. Execute runs the
         // bound action on the server at once, outside the pending changes that SaveContexts
         // sends.
         reportAccess.ReportAccess_PerformPermissionModification(reportInstanceId).Execute();
      }

      public DataServiceCollection<User> QueryUsers(ICrudContainer<IBrClientReportArchiveService> crudContainer)
      {
         BrClientReportArchiveCrudContainer container = CastContainer(crudContainer);

         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
         {
            SessionContext = sessionContext,
            Interface = typeof(Weltador.Application.Br.Server.Interfaces.IBrClientReportArchiveService),
            Entity = typeof(Weltador.Application.Br.Server.BrClientReportArchiveHandler.User),
            CrudAction = CrudEnum.Read
         });
         // Building the collection from the query executes it right away, unlike the archive
         // queries, which wait for the container's fetch. Each call replaces the previous UserSet.
         container.UserSet = new DataServiceCollection<User>(from p in container.Container.UserSet
                                                             select p);
         return container.UserSet;
      }

      public DataServiceCollection<UserGroup> QueryUserGroups(ICrudContainer<IBrClientReportArchiveService> crudContainer)
      {
         BrClientReportArchiveCrudContainer container = CastContainer(crudContainer);

         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
         {
            SessionContext = sessionContext,
            Interface = typeof(Weltador.Application.Br.Server.Interfaces.IBrClientReportArchiveService),
            Entity = typeof(Weltador.Application.Br.Server.BrClientReportArchiveHandler.UserGroup),
            CrudAction = CrudEnum.Read
         });
         // Same immediate query as QueryUsers; each call replaces the previous UserGroupSet.
         container.UserGroupSet = new DataServiceCollection<UserGroup>(from p in container.Container.UserGroupSet
                                                                       select p);
         return container.UserGroupSet;
      }

      /// <summary>
      /// Checks the given right on the archive entity first and then on the distribution entity.
      /// ReportAccess, member and user entities are not covered by this method.
      /// </summary>
      private void CheckCrudAuthorizedForAllEntities(CrudEnum crudEnum)
      {
         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
         {
            SessionContext = sessionContext,
            Interface = typeof(Weltador.Application.Br.Server.Interfaces.IBrClientReportArchiveService),
            Entity = typeof(Weltador.Application.Br.Server.BrClientReportArchiveHandler.XlrBaClientArchive),
            CrudAction = crudEnum
         });
         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
         {
            SessionContext = sessionContext,
            Interface = typeof(Weltador.Application.Br.Server.Interfaces.IBrClientReportArchiveService),
            Entity = typeof(Weltador.Application.Br.Server.BrClientReportArchiveHandler.XlrBaClientArchiveDist),
            CrudAction = crudEnum
         });
      }

   }
}
