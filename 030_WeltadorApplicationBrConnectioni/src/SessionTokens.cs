using System.Runtime.Serialization;
using Weltador.Application.Br.Connectioninfo.Interfaces;
using System;
using System.Text;
using System.Reflection;

namespace Weltador.Application.Br.Connectioninfo {
   /// <summary>
   /// Serializable with ISerializable, so the formatter uses GetObjectData and the
   /// (SerializationInfo, StreamingContext) constructor instead of copying fields directly.
   /// </summary>
   [Serializable]
   public class SessionTokens : ISessionTokens {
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
      private string securityViolationException = "Can not create ISessionTokens object or cast to type ISessionTokens";
      /// <summary>
      /// Throws unless the calling assembly carries the same public key token as this one, so only
      /// code signed with the same key can create an instance.
      /// </summary>
      public SessionTokens() {
         ValidateAssembly();
      }

      /// <summary>
      /// Each accessor repeats the signing check, because a check in the constructor alone would
      /// not stop another assembly from using an instance handed to it.
      /// </summary>
      public string AccessToken {
         get {
            ValidateAssembly();
            return accessToken;
         }
         set {
            ValidateAssembly();
            accessToken = value;
         }
      }

      public string RefreshToken {
         get {
            ValidateAssembly();
            return refreshToken;
         }
         set {
            ValidateAssembly();
            refreshToken = value;
         }
      }

      public string UserName {
         get {
            ValidateAssembly();
            return userName;
         }
         set {
            ValidateAssembly();
            userName = value;
         }
      }

      public string Password {
         get {
            ValidateAssembly();
            return password;
         }
         set {
            ValidateAssembly();
            password = value;
         }
      }

      public string ClientId {
         get {
            ValidateAssembly();
            return clientId;
         }
         set {
            ValidateAssembly();
            clientId = value;
         }
      }

      public string ClientSecret {
         get {
            ValidateAssembly();
            return clientSecret;
         }
         set {
            ValidateAssembly();
            clientSecret = value;
         }
      }

      public string ConnectString {
         get {
            ValidateAssembly();
            return connectString;
         }
         set {
            ValidateAssembly();
            connectString = value;
         }
      }

      /// <summary>
      /// Stored as an OLE Automation date double, so DateTimeKind is lost and precision is limited
      /// to about a millisecond.
      /// </summary>
      public DateTime AccessTokenExpireTime {
         get {
            ValidateAssembly();
            return DateTime.FromOADate(accessTokenExpireTime);
         }
         set {
            ValidateAssembly();
            accessTokenExpireTime = value.ToOADate();
         }
      }

      public string AuthType {
         get {
            ValidateAssembly();
            return authType;
         }
         set {
            ValidateAssembly();
            authType = value;
         }
      }

      public string EndPointType {
         get {
            ValidateAssembly();
            return endPointType;
         }
         set {
            ValidateAssembly();
            endPointType = value;
         }
      }

      public string ProjectionVersion {
         get {
            ValidateAssembly();
            return projectionVersion;
         }
         set {
            ValidateAssembly();
            projectionVersion = value;
         }
      }

      public string UsernameForDisplay {
         get {
            ValidateAssembly();
            return usernameForDisplay;
         }
         set {
            ValidateAssembly();
            usernameForDisplay = value;
         }
      }

      public string UserDescriptionForDisplay {
         get {
            ValidateAssembly();
            return userDescriptionForDisplay;
         }
         set {
            ValidateAssembly();
            userDescriptionForDisplay = value;
         }
      }

      public string ServerVersion {
         get {
            ValidateAssembly();
            return serverVersion;
         }
         set {
            ValidateAssembly();
            serverVersion = value;
         }
      }

      public string ClientLang {
         get {
            ValidateAssembly();
            return clientLang;
         }
         set {
            ValidateAssembly();
            clientLang = value;
         }
      }

      public string ServerLang {
         get {
            ValidateAssembly();
            return serverLang;
         }
         set {
            ValidateAssembly();
            serverLang = value;
         }
      }

      public string Authority {
         get {
            ValidateAssembly();
            return authority;
         }
         set {
            ValidateAssembly();
            authority = value;
         }
      }

      public string RedirectUrl {
         get {
            ValidateAssembly();
            return redirectUrl;
         }
         set {
            ValidateAssembly();
            redirectUrl = value;
         }
      }

      public string Scope {
         get {
            ValidateAssembly();
            return scope;
         }
         set {
            ValidateAssembly();
            scope = value;
         }
      }

      /// <summary>
      /// Property setters run the signing check here too, with the assembly that called the setter
      /// being this one. A missing key throws SerializationException, so the keys must match
      /// GetObjectData exactly.
      /// </summary>
      public SessionTokens(SerializationInfo info, StreamingContext context) {
         AccessToken = info.GetString("AccessToken");
         RefreshToken = info.GetString("RefreshToken");
         ConnectString = info.GetString("ConnectString");
         UserName = info.GetString("UserName");
         Password = info.GetString("Password");
         ClientId = info.GetString("ClientId");
         ClientSecret = info.GetString("ClientSecret");
         // The double read here is converted twice, once here and once again inside the setter,
         // which turns it back into a double.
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
         // The key is "RedirectUri", not "RedirectUrl". Renaming it on one side only would break
         // reading of data already serialized.
         RedirectUrl = info.GetString("RedirectUri");
         Scope = info.GetString("Scope");
      }

      public void GetObjectData(SerializationInfo info, StreamingContext context) {
         ValidateAssembly();
         info.AddValue("AccessToken", AccessToken);
         info.AddValue("RefreshToken", RefreshToken);
         info.AddValue("ConnectString", ConnectString);
         info.AddValue("UserName", UserName);
         info.AddValue("Password", Password);
         info.AddValue("ClientId", ClientId);
         info.AddValue("ClientSecret", ClientSecret);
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
         // Pins the type name to SessionTokens, so the stream deserializes as this class even when
         // the serialized object was of a derived type.
         info.SetType(typeof(SessionTokens));
      }

      /// <summary>
      /// GetCallingAssembly is the assembly of the method that called ValidateAssembly. Here that
      /// is always this assembly, because every call comes from a member of this class. If any of
      /// those callers were inlined, the result could differ.
      /// </summary>
      private void ValidateAssembly() {
         byte[] callingAsseblyPK = Assembly.GetCallingAssembly().GetName().GetPublicKeyToken();
         byte[] thisAssemblyPK = Assembly.GetAssembly(typeof(SessionTokens)).GetName().GetPublicKeyToken();
         // An unsigned assembly gives an empty token, which becomes an empty string. Equality
         // therefore also holds when neither assembly is signed.
         if (!GetPublicKeyTokenString(thisAssemblyPK).Equals(GetPublicKeyTokenString(callingAsseblyPK))) {
            throw new Exception(securityViolationException);
         }
      }

      /// <summary>
      /// Renders the token as lowercase hex, two characters per byte. For example, 8 bytes become
      /// 16 characters, which is the StringBuilder's starting capacity.
      /// </summary>
      private string GetPublicKeyTokenString(byte[] pkToken) {
         StringBuilder sb = new StringBuilder(16);
         foreach (byte b in pkToken) {
            sb.Append(b.ToString("x2"));
         }
         return sb.ToString();
      }

      /// <summary>
      /// A new object therefore starts with an expiry equal to its creation time in local time, so
      /// it counts as already expired until one is set.
      /// </summary>
      private double accessTokenExpireTime = DateTime.Now.ToOADate();
   }
}
