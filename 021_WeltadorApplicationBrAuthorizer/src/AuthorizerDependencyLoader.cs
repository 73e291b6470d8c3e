/*
 * Exposes an empty static Init method; calling it does nothing.
 */
namespace Weltador.Application.Br.Authorizer
{
	public class AuthorizerDependencyLoader
	{
		public static void Init()
		{
		}
	}
}
