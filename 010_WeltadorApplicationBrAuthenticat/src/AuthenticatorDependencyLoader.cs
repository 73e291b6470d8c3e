/*
 * Offers a static Init hook whose body does no work when it is called.
 */
namespace Weltador.Application.Br.Authenticator
{
    public class AuthenticatorDependencyLoader
    {
        public static void Init()
        {
        }
    }
}
