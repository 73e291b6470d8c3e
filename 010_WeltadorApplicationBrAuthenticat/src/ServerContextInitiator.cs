/*
 * Registers a new AuthenticatorService, built from the given session context, as that context's
 * IAuthenticationService. ServerServiceContext.InitServices can find and call it through
 * reflection.
 */
using Weltador.Application.Br.Authenticator.Interfaces;

namespace Weltador.Application.Br.Authenticator
{
    public class ServerContextInitiator : IServerContextInitiator
    {
        public void InitContext(ISessionContext sessionContext)
        {
            sessionContext.RegisterService<IAuthenticationService>(new AuthenticatorService(sessionContext));
        }
    }
}
