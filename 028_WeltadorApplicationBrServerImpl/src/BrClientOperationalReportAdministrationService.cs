/*
 * Exposes two server-side template actions, publish and unpublish, through an OData client
 * container. StartCrudOperation creates the container and wraps it in a crud container; each
 * action then takes that crud container, checks its exact type and the caller's authorization for
 * the action name, and runs the server action synchronously. No entity collections are tracked, so
 * nothing is saved through this service apart from the actions themselves.
 */
using System;
using Microsoft.OData.Client;
using Weltador.Application.Br.Authenticator.Interfaces;
using Weltador.Application.Br.Authorizer;
using Weltador.Application.Br.Server;
using Weltador.Application.Br.Server.Enumerations;
using Weltador.Application.Br.Server.Interfaces;
using Weltador.Application.Br.Server.BrClientOperationalReportAdministrationHandler;

namespace Weltador.Application.Br.Server.Impl
{
   public partial class BrClientOperationalReportAdministrationService : IBrClientOperationalReportAdministrationService, IServiceBase
   {
      private readonly ISessionContext sessionContext;

      /// <summary>
      /// Address template with three positional placeholders, {0}, {1} and {2}, for the
      /// administration projection service.
      /// </summary>
      private string brClientOperationalReportAdministrationProjectionUriString = "{0}/{1}/ifsapplications/projection/{2}/BrClientOperationalReportAdministrationHandler.svc";

      public BrClientOperationalReportAdministrationService(ISessionContext sessionContext)
      {
        this.sessionContext = sessionContext;
      } public Boolean UnpublishTemplate(ICrudContainer<IBrClientOperationalReportAdministrationService> crudContainer, String templateId)
                        {
                                 BrClientOperationalReportAdministrationCrudContainer container = CastContainer(crudContainer);
                                         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
                                         {
                                          SessionContext = sessionContext,
                                          Interface = typeof(IBrClientOperationalReportAdministrationService),
                                          Action = nameof(UnpublishTemplate)
                                         });
                                         // The result is true whenever Execute returns, so a
                                         // failed call reaches the caller as an exception and
                                         // never as false.
                                         container.Container.UnpublishTemplate(templateId).Execute();                       return true;}public Boolean PublishTemplate(ICrudContainer<IBrClientOperationalReportAdministrationService> crudContainer, String templateId, Int32 brPublishOnly)
                        {
                                 BrClientOperationalReportAdministrationCrudContainer container = CastContainer(crudContainer);
                                         ServiceUtil.CheckAuthorized(sessionContext, new AuthorizationInfo()
                                         {
                                          SessionContext = sessionContext,
                                          Interface = typeof(IBrClientOperationalReportAdministrationService),
                                          Action = nameof(PublishTemplate)
                                         });
                                         // brPublishOnly is forwarded unchanged to the server
                                         // action together with the template id.
                                         container.Container.PublishTemplate(templateId, brPublishOnly).Execute();                       return true;}
       

        /// <summary>
        /// cudTypes is not read, so any value, including null, produces the same container, with no
        /// tracked collections and no changed save options.
        /// </summary>
        public ICrudContainer<IBrClientOperationalReportAdministrationService> StartCrudOperation(Type[] cudTypes)
   	{
   		
   		DefaultContainer container = InitContainer();
   		var crudContainer = new BrClientOperationalReportAdministrationCrudContainer(this, container);
   		
   		return crudContainer;
   	}public string ServerServiceName => nameof(BrClientOperationalReportAdministrationHandler);
	private BrClientOperationalReportAdministrationCrudContainer CastContainer(ICrudContainer<IBrClientOperationalReportAdministrationService> container)
   	{
   		// Uses an exact type match, so null, a subclass, or a container from another service
   		// throws.
   		if (container == null || container.GetType() != typeof(BrClientOperationalReportAdministrationCrudContainer))
   		{
   			throw new InvalidOperationException("Crud container is of incorrect type");
   		}
   		return (BrClientOperationalReportAdministrationCrudContainer) container;
   	} 
}
 /// <summary>
 /// Adds no state to the base class; it exists so that CastContainer can tell this service's
 /// containers apart from others.
 /// </summary>
 class BrClientOperationalReportAdministrationCrudContainer : CrudContainer<IBrClientOperationalReportAdministrationService, DefaultContainer>
   {
   
     
   internal BrClientOperationalReportAdministrationCrudContainer(IBrClientOperationalReportAdministrationService service, DefaultContainer container) :
        base(service, container)
      {     } }
}
