/*
 * Registers one instance of each Br client service with the session, under its interface, and
 * gives every instance the same session context. Services are later looked up through the session,
 * as ServiceUtil does with GetService.
 */
using Weltador.Application.Br.Authenticator.Interfaces;
using Weltador.Application.Br.Server.Interfaces;

namespace Weltador.Application.Br.Server.Impl
{
    /// <summary>
    /// Public class to load the service factory
    /// </summary>
    /// <remarks>Generated code, do not modify</remarks>
    public class ServerContextInitiator:IServerContextInitiator
    {
        public void InitContext(ISessionContext sessionContext)
        {
            // Each registration builds a new service object bound to this session, so InitContext
            // on another session gives that session its own instances.
            sessionContext.RegisterService<IBrClientFrameworkServices>(new BrClientFrameworkServices(sessionContext));
            sessionContext.RegisterService<IBrClientOperationalReportAdministrationService>(new BrClientOperationalReportAdministrationService(sessionContext));
            sessionContext.RegisterService<IBrClientReportAdministrationService>(new BrClientReportAdministrationService(sessionContext));
            sessionContext.RegisterService<IBrClientReportArchiveService>(new BrClientReportArchiveService(sessionContext));
            sessionContext.RegisterService<IBrClientReportDesignService>(new BrClientReportDesignService(sessionContext));
            sessionContext.RegisterService<IBrClientReportExecutionService>(new BrClientReportExecutionService(sessionContext));
            sessionContext.RegisterService<IBrClientWritebackService>(new BrClientWritebackService(sessionContext));
            sessionContext.RegisterService<IBrClientBrExecutionServerService>(new BrClientBrExecutionServerService(sessionContext));
            sessionContext.RegisterService<IBrClientServerInfoService>(new BrClientServerInfoService(sessionContext));
            sessionContext.RegisterService<IBrClientUpgradeService>(new BrClientUpgradeService(sessionContext));
        }
    }
    
}
