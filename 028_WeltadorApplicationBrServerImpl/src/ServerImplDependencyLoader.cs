using Weltador.Application.Br.Authenticator;
using Weltador.Application.Br.Authorizer;

namespace Weltador.Application.Br.Server.Impl
{
    /// <summary>
    /// Utility class to trigger dependency loading
    /// </summary>
    /// <remarks>Generated code, do not modify</remarks>
    public class ServerImplDependencyLoader
    {
        /// <summary>
        /// Creating the two initiators forces their assemblies to load; the instances themselves
        /// are discarded.
        /// </summary>
        public static void Init()
        {
            new Weltador.Application.Br.Authenticator.ServerContextInitiator();
            new Weltador.Application.Br.Authorizer.ServerContextInitiator();
        }
    }
}
