/*
 * Exposes server information calls for the client server info handler, each run through a CRUD
 * container from StartCrudOperation. Every public query first converts the container back to
 * BrClientServerInfoCrudContainer, then asks ServiceUtil.CheckAuthorized about the session, and
 * only then calls the DefaultContainer. The three scalar getters authorize by action name and
 * return one string. PopulateBrbaseProperty authorizes a read of BrbaseProperty and stores the
 * loaded rows in the container's collection, which it also returns.
 */
using Weltador.Application.Br.Authorizer;
using Weltador.Application.Br.Server.BrClientServerInfoHandler;
using Weltador.Application.Br.Server.Interfaces;
using Weltador.Application.Br.Authenticator.Interfaces;
using Weltador.Application.Br.Server.Impl;
using Microsoft.OData.Client;
using System;

namespace Weltador.Application.Br.Server.Impl
{
   public partial class BrClientServerInfoService : IBrClientServerInfoService, IServiceBase
   {
      /// <summary>
      /// Three-placeholder format string whose last segment matches ServerServiceName.
      /// </summary>
      private string brClientServerInfoProjectionUriString = "{0}/{1}/ifsapplications/projection/{2}/BrClientServerInfoHandler.svc";
      private readonly ISessionContext sessionContext;

      public BrClientServerInfoService(ISessionContext sessionContext)
      {
         this.sessionContext = sessionContext;
      }

      public string ServerServiceName
      {
         get 
         {
            return "BrClientServerInfoHandler";
         }
      }

      /// <summary>
      /// cudTypes is ignored; the new container's BrbasePropertySet stays empty until
      /// PopulateBrbaseProperty runs.
      /// </summary>
      public ICrudContainer<IBrClientServerInfoService> StartCrudOperation(Type[] cudTypes)
      {
         DefaultContainer defcont = InitContainer();
         BrClientServerInfoCrudContainer container = new BrClientServerInfoCrudContainer(this, defcont);
         return container;
      }

      public string GetServerVersion(ICrudContainer<IBrClientServerInfoService> crudContainer)
      {
         // Casting comes before authorization, so a wrong container fails with
         // InvalidOperationException even for an unauthorized session.
         BrClientServerInfoCrudContainer container = this.CastContainer(crudContainer);
         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo
         {
               SessionContext = sessionContext,
               Interface = typeof(IBrClientServerInfoService),
               Action = "GetServerVersion"
               });
         // GetValue on the returned query runs the function on the server and blocks until its
         // single string result arrives.
         return container.Container.GetServerVersion().GetValue();
      }
      public string GetCurrentUserDescription(ICrudContainer<IBrClientServerInfoService> crudContainer)
      {
         BrClientServerInfoCrudContainer container = this.CastContainer(crudContainer);
         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo
         {
               SessionContext = sessionContext,
               Interface = typeof(IBrClientServerInfoService),
               Action = "GetCurrentUserDescription"
               });
         // Same pattern as GetServerVersion; only the Action name passed to authorization and the
         // server function differ.
         return container.Container.GetCurrentUserDescription().GetValue();
      }
      public string GetCurrentUsername(ICrudContainer<IBrClientServerInfoService> crudContainer)
      {
         BrClientServerInfoCrudContainer container = this.CastContainer(crudContainer);
         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo
         {
               SessionContext = sessionContext,
               Interface = typeof(IBrClientServerInfoService),
               Action = "GetCurrentUsername"
               });
         return container.Container.GetCurrentUsername().GetValue();
      }

      public DataServiceCollection<BrbaseProperty> PopulateBrbaseProperty(ICrudContainer<IBrClientServerInfoService> crudContainer)
      {
         BrClientServerInfoCrudContainer container = this.CastContainer(crudContainer);
         // Entity reads are authorized by entity type and CrudEnum.Read with an empty Action,
         // unlike the named-action checks of the getters.
         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo
         {
               SessionContext = sessionContext,
               Interface = typeof(IBrClientServerInfoService),
               Entity = typeof(BrbaseProperty),
               Action = string.Empty,
               CrudAction = Weltador.Application.Br.Server.Enumerations.CrudEnum.Read
               });
         // Building the collection from the query executes it and tracks the results. Each call
         // replaces the collection held by the container, while earlier references keep their old
         // rows.
         container.BrbasePropertySet = new DataServiceCollection<BrbaseProperty>(container.Container.BrbasePropertySet);
         return container.BrbasePropertySet;
      }
      

      private BrClientServerInfoCrudContainer CastContainer(ICrudContainer<IBrClientServerInfoService> container)
      {
         // Only the exact BrClientServerInfoCrudContainer type passes; null or another
         // implementation throws.
         if (container == null || container.GetType() != typeof(BrClientServerInfoCrudContainer))
         {
            throw new InvalidOperationException("Crud container is of incorrect type");
         }
         else
         {
            return (BrClientServerInfoCrudContainer)container;
         }
      }
   }

   internal class BrClientServerInfoCrudContainer : CrudContainer<IBrClientServerInfoService, DefaultContainer>
   {
      /// <summary>
      /// Starts as an empty collection so callers never see null before PopulateBrbaseProperty
      /// fills it.
      /// </summary>
      internal DataServiceCollection<BrbaseProperty> BrbasePropertySet = new DataServiceCollection<BrbaseProperty>();

      internal BrClientServerInfoCrudContainer(IBrClientServerInfoService service, Weltador.Application.Br.Server.BrClientServerInfoHandler.DefaultContainer container)
         : base(service, container)
      {
      }      
   }
}
