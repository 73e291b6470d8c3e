/*
 * Holds the authentication settings and a typed property bag for a session, and registers an
 * AuthenticatorService as its authentication service. GetService delays InitServices until a type
 * other than the authentication service is first requested. OnMessageCreating builds each OData
 * request with headers from GetServerInjectionProperties. That method picks Basic or Bearer
 * authorization by AuthenticationType and adds accept-language from the session tokens.
 * ReceivingResponse turns a 500 response into an exception carrying the response body, and
 * serializing the context is refused.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using System.Text;
using Weltador.Application.Br.Authenticator.Enumerations;
using Weltador.Application.Br.Authenticator.Interfaces;
using IdentityModel.OidcClient;
using Microsoft.OData.Client;

namespace Weltador.Application.Br.Authenticator
{
   public class SessionContext : ServerServiceContext, ISessionContext, ISerializable
   {
      /// <summary>
      /// Keyed by enum value, and aliases share values, so a value set under UserName is read back
      /// under Username.
      /// </summary>
      private readonly Dictionary<SessionPropertyNamesEnum, object> sessionProperties = new Dictionary<SessionPropertyNamesEnum, object>();
      private bool servicesInitialized;

      public SessionContext(AuthTypeEnum authenticationType, EndpointTypeEnum endPointType, Uri connectString, string projectionVersion)
      {
         AuthenticationType = authenticationType;
         EndPointType = endPointType;
         ConnectString = connectString;
         ProjectionVersion = projectionVersion;
         RegisterService<IAuthenticationService>(new AuthenticatorService(this));
      }

      /// <summary>
      /// This constructor leaves AuthenticationType at OpenId, the zero member, and leaves
      /// ConnectString and ProjectionVersion null.
      /// </summary>
      public SessionContext(Connectioninfo.Interfaces.ISessionTokens sessionTokens, AuthenticationWebViewUi authenticationWebViewUi)
      {
         RegisterService<IAuthenticationService>(new AuthenticatorService(this, sessionTokens, authenticationWebViewUi));
      }

      public new TT GetService<TT>()
      {
         // Asking for IAuthenticationService never triggers InitServices; the first request for
         // any other type does, and later requests skip it.
         if (!servicesInitialized && typeof(TT) != typeof(IAuthenticationService))
         {
            InitServices(this);
            servicesInitialized = true;
         }
         return base.GetService<TT>();
      }

      public Connectioninfo.Interfaces.ISessionTokens GetSessionTokens()
      {
         // The cast requires the registered authentication service to be an AuthenticatorService,
         // which both constructors register.
         return ((AuthenticatorService)AuthenticationService).GetSessionTokens();
      }

      public AuthenticationWebViewUi AuthenticationWebViewUi => ((AuthenticatorService)AuthenticationService).AuthenticationWebViewUi;

      public Dictionary<string, object> GetServerInjectionProperties()
      {
         var properties = new Dictionary<string, object>();
         // Alias members take the same branches: Database is Basic, and OpenIdImplicitFlow and
         // OpenIdAuthType are OpenId. Admin reaches NotSupportedException.
         if (AuthenticationType == AuthTypeEnum.Basic)
         {
            // Both parts are URI-escaped before encoding. For example, user "a b" and password "p"
            // become "a%20b:p", which is sent as "Basic YSUyMGI6cA==". A missing username or
            // password makes EscapeUriString throw.
            var vBytes = Encoding.UTF8.GetBytes(Uri.EscapeUriString((string)GetSessionProperty(SessionPropertyNamesEnum.Username))
               + ":" + Uri.EscapeUriString((string)GetSessionProperty(SessionPropertyNamesEnum.Password)));
            if (properties.ContainsKey("Authorization"))
            {
               properties.Remove("Authorization");
            }
            properties.Add("Authorization", "Basic " + Convert.ToBase64String(vBytes));
            if (properties.ContainsKey("accept-language"))
            {
               properties.Remove("accept-language");
            }
            // Produces a value such as "ClientLang,ServerLang" from the session tokens, and is
            // added only when ClientLang is non-empty.
            if (!string.IsNullOrEmpty(GetSessionTokens().ClientLang))
            {
               properties.Add("accept-language", GetSessionTokens().ClientLang + "," + GetSessionTokens().ServerLang);
            }
         }
         else if (AuthenticationType == AuthTypeEnum.OpenId)
         {
            // The token comes from the authentication service on every call, so a renewed token is
            // used in the next request.
            var authorizationHeader = AuthenticationService.GetOpenIdAccessToken();
            if (properties.ContainsKey("Authorization"))
            {
               properties.Remove("Authorization");
            }
            properties.Add("Authorization", "Bearer " + authorizationHeader);
            if (properties.ContainsKey("accept-language"))
            {
               properties.Remove("accept-language");
            }
            if (!string.IsNullOrEmpty(GetSessionTokens().ClientLang))
            {
               properties.Add("accept-language", GetSessionTokens().ClientLang + "," + GetSessionTokens().ServerLang);
            }
         }
         else if (AuthenticationType == AuthTypeEnum.OpenIdResourceOwner)
         {
            var authorizationHeader = AuthenticationService.GetOpenIdAccessToken();
            if (properties.ContainsKey("Authorization"))
            {
               properties.Remove("Authorization");
            }
            properties.Add("Authorization", "Bearer " + authorizationHeader);

            // Unlike the other two branches, this one adds accept-language without a prior removal
            // check.
            if (!string.IsNullOrEmpty(GetSessionTokens().ClientLang))
            {
               properties.Add("accept-language", GetSessionTokens().ClientLang + "," + GetSessionTokens().ServerLang);
            }
         }
         else
         {
            throw new NotSupportedException();
         }

         return properties;
      }

      public void SetSessionProperty(SessionPropertyNamesEnum name, object value)
      {
         // A later write replaces the earlier value for the same key.
         if (sessionProperties.ContainsKey(name))
         {
            sessionProperties.Remove(name);
         }
         sessionProperties.Add(name, value);
      }

      public object GetSessionProperty(SessionPropertyNamesEnum name)
      {
         // An unset key returns null instead of throwing.
         return sessionProperties.TryGetValue(name, out var retObj) ? retObj : null;
      }

      public void Reset()
      {
         sessionProperties.Clear();
      }

      public AuthTypeEnum AuthenticationType { get; set; }
      public Uri ConnectString { get; set; }
      public EndpointTypeEnum EndPointType { get; set; }
      public string ProjectionVersion { get; set; }

      /// <summary>
      /// Throws, so the context cannot be serialized even though it declares ISerializable.
      /// </summary>
      public void GetObjectData(SerializationInfo info, StreamingContext context)
      {
         throw new NotSupportedException();
      }

      /// <summary>
      /// Reads the session property bag, whereas the header code takes the language from the
      /// session tokens.
      /// </summary>
      public string ClientLang => GetSessionProperty(SessionPropertyNamesEnum.ClientLang) as string;

      public DataServiceClientRequestMessage OnMessageCreating(DataServiceClientRequestMessageArgs args)
      {
         // The headers are rebuilt for every request message.
         var message = new HttpWebRequestMessage(args);
         foreach (var header in GetServerInjectionProperties())
         {
            message.SetHeader(header.Key.ToString(), header.Value.ToString());
         }

         return message;
      }

      public void ReceivingResponse(object sender, ReceivingResponseEventArgs e)
      {
         // Only a 500 status is turned into an exception; the stream is disposed by the using
         // block while the exception leaves it.
         if (e.ResponseMessage != null && e.ResponseMessage.StatusCode == (int)HttpStatusCode.InternalServerError)
         {
            using (var stream = e.ResponseMessage.GetStream())
            {
               throw new Exception(new StreamReader(stream).ReadToEnd());
            }
         }
      }
   }
}
