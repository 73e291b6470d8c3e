using System.Threading.Tasks;

namespace Weltador.Application.Br.Authenticator.Interfaces
{
   /// <summary>
   /// Authentication service registered first on a session context. It is available before the
   /// other services are initialized.
   /// </summary>
   public interface IAuthenticationService : IServiceBase
   {
      /// <summary>
      /// Authenticates the user based on the Session Context data provided.
      /// </summary>
      bool Authenticate();

      /// <summary>
      /// Authenticate asynchronously
      /// </summary>
      /// <param name="authenticationWebViewUi">The WebUI object to show</param>
      /// <returns>True if authenticated</returns>
      Task<bool> Authenticate(object authenticationWebViewUi);

      /// <summary>
      /// During OpenId authentication, we obtain several tokens. Some are identity tokens, some are
      /// authentication tokens. Some are "reference" tokens, which reference a plain token. What we return when
      /// we call this method varies depending on various pieces of the server environment at the time of authentication. 
      /// We find a valid OpenID token, which can be either a JWT or a referenced token. 
      /// </summary>
      /// <returns>An ID token, or if no ID token exists, the 'logged in' user's JWT</returns>
      string GetOpenIdAccessToken();

      /// <summary>
      /// Sign out of the application
      /// </summary>
      Task<bool> Logout();
   }

   /// <summary>
   /// A true force argument refetches even when authorization info is already present.
   /// </summary>
   public interface IAuthorizationServiceBase : IServiceBase
   {
      void FetchAuthorizationInfo(bool force);
   }
}
