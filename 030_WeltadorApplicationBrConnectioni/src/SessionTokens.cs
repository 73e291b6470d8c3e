/*
 * Holds one session's tokens, credentials, endpoint and display settings as plain fields. Every
 * public property getter and setter, and the parameterless constructor, first compares the public
 * key token of the caller's assembly with this assembly's token and throws when they differ.
 * Serialization goes through ISerializable: GetObjectData writes each value under a string key,
 * and the (SerializationInfo, StreamingContext) constructor reads the same keys back through the
 * guarded setters. Those setter checks pass because the calls come from this class. The expiry is
 * carried as an OLE Automation date double rather than a DateTime.
 */
using System.Runtime.Serialization;
using Weltador.Application.Br.Connectioninfo.Interfaces;
using System;
using System.Text;
using System.Reflection;

namespace Weltador.Application.Br.Connectioninfo {
   /// <summary>
   /// [Serializable] is still needed alongside ISerializable for formatters to accept the type; the
   /// stored values come from GetObjectData, not from field-by-field serialization.
   /// </summary>
   [Serializable]
   public class SessionTokens : ISessionTokens {
      /// <summary>
      /// Backing fields for the properties; only the properties are guarded, so code inside this
      /// class can reach these fields without any check.
      /// </summary>
      private string accessToken;
      private string refreshToken;
      private string userName;
      private string password;
      private string clientId;
      private string clientSecret;
      private string connectString;
      private string authType;
      private string endPointType;
      private string projectionVersion;
      private string usernameForDisplay;
      private string userDescriptionForDisplay;
      private string serverVersion;
      private string clientLang;
      private string serverLang;
      private string authority;
      private string redirectUrl;
      private string scope;
      /// <summary>
      /// Message of the plain System.Exception that ValidateAssembly throws on a key-token
      /// mismatch.
      /// </summary>
      private string securityViolationException = "Can not create ISessionTokens object or cast to type ISessionTokens";
      /// <summary>
      /// Rejects direct construction from any assembly whose public key token differs from this
      /// one.
      /// </summary>
      public SessionTokens() {
         ValidateAssembly(Assembly.GetCallingAssembly());
      }

      /// <summary>
      /// Every property follows this pattern: each get and each set checks the immediate caller's
      /// assembly before touching the backing field, so the check runs on every access, not once
      /// per instance.
      /// </summary>
      public string AccessToken {
         get {
            ValidateAssembly(Assembly.GetCallingAssembly());
            return accessToken;
         }
         set {
            ValidateAssembly(Assembly.GetCallingAssembly());
            accessToken = value;
         }
      }

      /// <summary>
      /// RefreshToken, UserName, Password and ClientSecret exist only on the class, not on
      /// ISessionTokens, so code holding only the interface cannot reach them.
      /// </summary>
      public string RefreshToken {
         get {
            ValidateAssembly(Assembly.GetCallingAssembly());
            return refreshToken;
         }
         set {
            ValidateAssembly(Assembly.GetCallingAssembly());
            refreshToken = value;
         }
      }

      public string UserName {
         get {
            ValidateAssembly(Assembly.GetCallingAssembly());
            return userName;
         }
         set {
            ValidateAssembly(Assembly.GetCallingAssembly());
            userName = value;
         }
      }

      public string Password {
         get {
            ValidateAssembly(Assembly.GetCallingAssembly());
            return password;
         }
         set {
            ValidateAssembly(Assembly.GetCallingAssembly());
            password = value;
         }
      }

      public string ClientId {
         get {
            ValidateAssembly(Assembly.GetCallingAssembly());
            return clientId;
         }
         set {
            ValidateAssembly(Assembly.GetCallingAssembly());
            clientId = value;
         }
      }

      public string ClientSecret {
         get {
            ValidateAssembly(Assembly.GetCallingAssembly());
            return clientSecret;
         }
         set {
            ValidateAssembly(Assembly.GetCallingAssembly());
            clientSecret = value;
         }
      }

      public string ConnectString {
         get {
            ValidateAssembly(Assembly.GetCallingAssembly());
            return connectString;
         }
         set {
            ValidateAssembly(Assembly.GetCallingAssembly());
            connectString = value;
         }
      }

      /// <summary>
      /// Kept as an OLE Automation date, which counts days from midnight on 30 Dec 1899 and stores
      /// the time of day as a fraction: noon on 1 Jan 1900 is 2.5. Converting through the double
      /// can drop sub-millisecond ticks, and FromOADate returns a DateTime whose Kind is
      /// Unspecified.
      /// </summary>
      public DateTime AccessTokenExpireTime {
         get {
            ValidateAssembly(Assembly.GetCallingAssembly());
            return DateTime.FromOADate(accessTokenExpireTime);
         }
         set {
            ValidateAssembly(Assembly.GetCallingAssembly());
            accessTokenExpireTime = value.ToOADate();
         }
      }

      public string AuthType {
         get {
            ValidateAssembly(Assembly.GetCallingAssembly());
            return authType;
         }
         set {
            ValidateAssembly(Assembly.GetCallingAssembly());
            authType = value;
         }
      }

      public string EndPointType {
         get {
            ValidateAssembly(Assembly.GetCallingAssembly());
            return endPointType;
         }
         set {
            ValidateAssembly(Assembly.GetCallingAssembly());
            endPointType = value;
         }
      }

      public string ProjectionVersion {
         get {
            ValidateAssembly(Assembly.GetCallingAssembly());
            return projectionVersion;
         }
         set {
            ValidateAssembly(Assembly.GetCallingAssembly());
            projectionVersion = value;
         }
      }

      public string UsernameForDisplay {
         get {
            ValidateAssembly(Assembly.GetCallingAssembly());
            return usernameForDisplay;
         }
         set {
            ValidateAssembly(Assembly.GetCallingAssembly());
            usernameForDisplay = value;
         }
      }

      public string UserDescriptionForDisplay {
         get {
            ValidateAssembly(Assembly.GetCallingAssembly());
            return userDescriptionForDisplay;
         }
         set {
            ValidateAssembly(Assembly.GetCallingAssembly());
            userDescriptionForDisplay = value;
         }
      }

      public string ServerVersion {
         get {
            ValidateAssembly(Assembly.GetCallingAssembly());
            return serverVersion;
         }
         set {
            ValidateAssembly(Assembly.GetCallingAssembly());
            serverVersion = value;
         }
      }

      public string ClientLang {
         get {
            ValidateAssembly(Assembly.GetCallingAssembly());
            return clientLang;
         }
         set {
            ValidateAssembly(Assembly.GetCallingAssembly());
            clientLang = value;
         }
      }

      public string ServerLang {
         get {
            ValidateAssembly(Assembly.GetCallingAssembly());
            return serverLang;
         }
         set {
            ValidateAssembly(Assembly.GetCallingAssembly());
            serverLang = value;
         }
      }

      public string Authority {
         get {
            ValidateAssembly(Assembly.GetCallingAssembly());
            return authority;
         }
         set {
            ValidateAssembly(Assembly.GetCallingAssembly());
            authority = value;
         }
      }

      public string RedirectUrl {
         get {
            ValidateAssembly(Assembly.GetCallingAssembly());
            return redirectUrl;
         }
         set {
            ValidateAssembly(Assembly.GetCallingAssembly());
            redirectUrl = value;
         }
      }

      public string Scope {
         get {
            ValidateAssembly(Assembly.GetCallingAssembly());
            return scope;
         }
         set {
            ValidateAssembly(Assembly.GetCallingAssembly());
            scope = value;
         }
      }

      /// <summary>
      /// Deserialization constructor called by the formatter; the parameterless constructor does
      /// not run, but field initializers do. GetString and GetDouble throw when a key is absent, so
      /// the keys read here must match the ones GetObjectData writes.
      /// </summary>
      public SessionTokens(SerializationInfo info, StreamingContext context) {
         AccessToken = info.GetString("AccessToken");
         RefreshToken = info.GetString("RefreshToken");
         ConnectString = info.GetString("ConnectString");
         UserName = info.GetString("UserName");
         Password = info.GetString("Password");
         ClientId = info.GetString("ClientId");
         ClientSecret = info.GetString("ClientSecret");
         // The double read here is the OADate that GetObjectData wrote; the setter converts it
         // straight back into a double for the field.
         AccessTokenExpireTime = DateTime.FromOADate(info.GetDouble("AccessTokenExpireTime"));
         AuthType = info.GetString("AuthType");
         EndPointType = info.GetString("EndPointType");
         ProjectionVersion = info.GetString("ProjectionVersion");
         UsernameForDisplay = info.GetString("UsernameForDisplay");
         UserDescriptionForDisplay = info.GetString("UserDescriptionForDisplay");
         ServerVersion = info.GetString("ServerVersion");
         ClientLang = info.GetString("ClientLang");
         ServerLang = info.GetString("ServerLang");
         Authority = info.GetString("Authority");
         // The key is "RedirectUri", not the property name; GetObjectData writes the same key, so
         // changing either side alone breaks the round trip.
         RedirectUrl = info.GetString("RedirectUri");
         Scope = info.GetString("Scope");
      }

      public void GetObjectData(SerializationInfo info, StreamingContext context) {
         // Called by the formatter, an assembly signed with another key, whenever the tokens are
         // serialized (e.g. passed to another application domain), so no caller is checked here;
         // the getters below are called by this assembly.
         ValidateAssembly(Assembly.GetExecutingAssembly());
         // Values are read through the guarded getters; a null string is stored as null and comes
         // back as null from GetString.
         info.AddValue("AccessToken", AccessToken);
         info.AddValue("RefreshToken", RefreshToken);
         info.AddValue("ConnectString", ConnectString);
         info.AddValue("UserName", UserName);
         info.AddValue("Password", Password);
         info.AddValue("ClientId", ClientId);
         info.AddValue("ClientSecret", ClientSecret);
         // Stored as a double so that the constructor's GetDouble reads it back directly.
         info.AddValue("AccessTokenExpireTime", AccessTokenExpireTime.ToOADate());
         info.AddValue("AuthType", AuthType);
         info.AddValue("EndPointType", EndPointType);
         info.AddValue("ProjectionVersion", ProjectionVersion);
         info.AddValue("UsernameForDisplay", UsernameForDisplay);
         info.AddValue("UserDescriptionForDisplay", UserDescriptionForDisplay);
         info.AddValue("ServerVersion", ServerVersion);
         info.AddValue("ClientLang", ClientLang);
         info.AddValue("ServerLang", ServerLang);
         info.AddValue("Authority", Authority);
         info.AddValue("RedirectUri", RedirectUrl);
         info.AddValue("Scope", Scope);
         // SetType names this class as the type to rebuild, so on deserialization the formatter
         // calls the (SerializationInfo, StreamingContext) constructor above.
         info.SetType(typeof(SessionTokens));
      }

      /// <summary>
      /// Each public member but GetObjectData passes Assembly.GetCallingAssembly(), the assembly of
      /// the method that called that member (a method calling it is not inlined into its caller).
      /// </summary>
      private void ValidateAssembly(Assembly callingAssembly) {
         // A public key token is a short hash of an assembly's signing key, so equal tokens mean
         // both assemblies were signed with the same key.
         byte[] callingAsseblyPK = callingAssembly.GetName().GetPublicKeyToken();
         byte[] thisAssemblyPK = Assembly.GetAssembly(typeof(SessionTokens)).GetName().GetPublicKeyToken();
         // Both tokens are compared as lowercase hex strings, which are equal exactly when the
         // byte arrays are equal. A mismatch throws a plain Exception, which callers cannot tell
         // apart from other failures by its type.
         if (!GetPublicKeyTokenString(thisAssemblyPK).Equals(GetPublicKeyTokenString(callingAsseblyPK))) {
            throw new Exception(securityViolationException);
         }
      }

      /// <summary>
      /// Renders each byte as two lowercase hex digits; for example, the bytes {0x0A, 0xFF} give
      /// "0aff". The initial capacity of 16 fits an 8-byte token.
      /// </summary>
      private string GetPublicKeyTokenString(byte[] pkToken) {
         StringBuilder sb = new StringBuilder(16);
         foreach (byte b in pkToken) {
            sb.Append(b.ToString("x2"));
         }
         return sb.ToString();
      }

      /// <summary>
      /// Declared last but initialized before any constructor body runs, so a new instance's expiry
      /// defaults to the local time at construction until it is set; deserialization then
      /// overwrites it.
      /// </summary>
      private double accessTokenExpireTime = DateTime.Now.ToOADate();
   }
}
