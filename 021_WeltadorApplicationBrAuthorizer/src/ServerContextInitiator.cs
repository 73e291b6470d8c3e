/*
 * Sets up authorization for a session by creating one AuthorizationService and registering it with
 * the session context.
 */
#region Using
using Weltador.Application.Br.Authenticator.Interfaces;
using Weltador.Application.Br.Server.Interfaces;
#endregion

namespace Weltador.Application.Br.Authorizer
{
    public class ServerContextInitiator : IServerContextInitiator
    {
        public void InitContext(ISessionContext sessionContext)
        {
            var authorizationService = new AuthorizationService(sessionContext);

            // Both registrations use the same instance, so grants added through either interface
            // are visible through the other.
            sessionContext.RegisterService<IAuthorizationService>(authorizationService);
            sessionContext.RegisterService<IAuthorizationServiceBase>(authorizationService);
        }
    }
}
