/*
 * Creates per-operation CRUD containers for the report administration handler service and checks
 * that containers handed back belong to it. StartCrudOperation wraps the DefaultContainer from
 * InitContainer, together with this service, in a BrClientReportAdministrationCrudContainer.
 * CastContainer converts an interface reference back into that concrete type and rejects anything
 * else.
 */
using Weltador.Application.Br.Authorizer;
using Weltador.Application.Br.Server.BrClientReportAdministrationHandler;
using Weltador.Application.Br.Server.Interfaces;
using Weltador.Application.Br.Authenticator.Interfaces;
using Weltador.Application.Br.Server.Impl;
using Microsoft.OData.Client;
using System;

namespace Weltador.Application.Br.Server.Impl
{
   public partial class BrClientReportAdministrationService : IBrClientReportAdministrationService, IServiceBase
   {
      /// <summary>
      /// Composite format string with three placeholders; its last path segment names the same
      /// handler that ServerServiceName returns.
      /// </summary>
      private string brClientReportAdministrationProjectionUriString = "{0}/{1}/ifsapplications/projection/{2}/BrClientReportAdministrationHandler.svc";
      private readonly ISessionContext sessionContext;

      public BrClientReportAdministrationService(ISessionContext sessionContext)
      {
         this.sessionContext = sessionContext;
      }

      public string ServerServiceName
      {
         get 
         {
            return "BrClientReportAdministrationHandler";
         }
      }

      /// <summary>
      /// cudTypes is not read here, so every call gets a fresh container with no typed entity sets,
      /// whatever types are passed.
      /// </summary>
      public ICrudContainer<IBrClientReportAdministrationService> StartCrudOperation(Type[] cudTypes)
      {
         DefaultContainer defcont = InitContainer();
         BrClientReportAdministrationCrudContainer container = new BrClientReportAdministrationCrudContainer(this, defcont);
         return container;
      }
      

      private BrClientReportAdministrationCrudContainer CastContainer(ICrudContainer<IBrClientReportAdministrationService> container)
      {
         // The exact-type comparison rejects null and any other ICrudContainer implementation,
         // including subclasses, so the cast below cannot fail.
         if (container == null || container.GetType() != typeof(BrClientReportAdministrationCrudContainer))
         {
            throw new InvalidOperationException("Crud container is of incorrect type");
         }
         else
         {
            return (BrClientReportAdministrationCrudContainer)container;
         }
      }
   }

   internal class BrClientReportAdministrationCrudContainer : CrudContainer<IBrClientReportAdministrationService, DefaultContainer>
   {
      internal BrClientReportAdministrationCrudContainer(IBrClientReportAdministrationService service, Weltador.Application.Br.Server.BrClientReportAdministrationHandler.DefaultContainer container)
         : base(service, container)
      {
      }      
   }
}
