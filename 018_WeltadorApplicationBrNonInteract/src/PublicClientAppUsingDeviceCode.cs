using System;
using System.Linq;
using Microsoft.Identity.Client;

namespace Weltador.Application.Br.NonInteractiveApi
{
   /// <summary>
   /// Signs the service user in with the device code flow and keeps the last authentication
   /// result; tokens come from the user token cache first.
   /// </summary>
   internal class PublicClientAppUsingDeviceCode
   {
      private readonly IPublicClientApplication app;
      private readonly string[] scopes;
      private readonly Delegate messageOutputDelegate;

      public AuthenticationResult AuthenticationResult { get; private set; }

      public PublicClientAppUsingDeviceCode(string clientId, string authority, string[] scopes, Delegate messageOutputDelegate)
      {
         this.scopes = scopes;
         this.messageOutputDelegate = messageOutputDelegate;
         // The authority comes from the service configuration, so it is taken as given.
         app = PublicClientApplicationBuilder.Create(clientId).WithAuthority(authority, false).WithDefaultRedirectUri().Build();
         TokenCacheHelper.EnableSerialization(app.UserTokenCache);
      }

      /// <summary>
      /// Takes a token of the first cached account silently; leaves the result null when there is
      /// no account or the cache cannot give a token without the user.
      /// </summary>
      public void AcquireAuthenticationTokenFromCache()
      {
         var account = app.GetAccountsAsync().GetAwaiter().GetResult().FirstOrDefault();
         if (account == null)
         {
            AuthenticationResult = null;
            return;
         }
         try
         {
            AuthenticationResult = app.AcquireTokenSilent(scopes, account).ExecuteAsync().GetAwaiter().GetResult();
         }
         catch (MsalUiRequiredException)
         {
            AuthenticationResult = null;
         }
      }

      /// <summary>
      /// Falls back to the device code flow; the code and address for the user are printed
      /// through the message delegate.
      /// </summary>
      public void AcquireAuthenticationTokenFromCacheOrToken()
      {
         AcquireAuthenticationTokenFromCache();
         if (AuthenticationResult != null)
            return;
         AuthenticationResult = app.AcquireTokenWithDeviceCode(scopes, deviceCodeResult =>
         {
            messageOutputDelegate?.DynamicInvoke(deviceCodeResult.Message);
            return System.Threading.Tasks.Task.CompletedTask;
         }).ExecuteAsync().GetAwaiter().GetResult();
      }

      /// <summary>
      /// Removes every cached account, so the next sign-in asks for a device code again.
      /// </summary>
      public void SignOut()
      {
         foreach (var account in app.GetAccountsAsync().GetAwaiter().GetResult().ToList())
         {
            app.RemoveAsync(account).GetAwaiter().GetResult();
         }
         AuthenticationResult = null;
      }
   }
}
