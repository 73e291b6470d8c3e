namespace Weltador.Application.Br.Authenticator.Enumerations
{
   /// <summary>
   /// Defines improperly typed properties belonging to the Session Context for later manipulation
   /// by a session context manager class.
   /// </summary>
   public enum SessionPropertyNamesEnum
   {
      /// <summary>
      /// Keys into SessionContext's property bag. Values are stored as object and cast by readers.
      /// </summary>
      Password,
      Username,
      AuthOpenIdClientId,
      AuthOpenIdAuthority,
      AuthOpenIdRedirectUri,
      AuthOpenIdScope,
      AuthOpenIdClientSecret,
      RefreshToken,
      AuthToken,
      ClientLang,
      ServerLang
   }
}
