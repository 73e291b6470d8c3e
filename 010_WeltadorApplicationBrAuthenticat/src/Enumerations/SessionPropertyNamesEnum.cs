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
      ServerLang,

      // Other names of the same values, as callers use them.
      UserName = Username,
      UserPassword = Password,
      ClientId = AuthOpenIdClientId,
      Scope = AuthOpenIdScope,
      AuthorityUrl = AuthOpenIdAuthority,
      KeyCloakRealmUri = AuthOpenIdAuthority,
      KeyCloakRedirectUri = AuthOpenIdRedirectUri,
      Language = ClientLang,
      LangCodeRfc3066 = ClientLang,
      ServerLanguage = ServerLang,
      LangCodeIso639 = ServerLang
   }
}
