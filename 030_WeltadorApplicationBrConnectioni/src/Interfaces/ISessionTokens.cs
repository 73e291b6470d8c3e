/*
 * Serializable contract for a session's connection and token data; through it the access token,
 * connect string, auth type, endpoint type and projection version are read-only, while display,
 * language, server, authority, redirect, scope, client id and expiry values are writable.
 */
using System;
using System.Runtime.Serialization;

namespace Weltador.Application.Br.Connectioninfo.Interfaces {
   public interface ISessionTokens : ISerializable {
      string AccessToken { get; }
      string ConnectString { get; }
      string AuthType { get;}
      string EndPointType { get;}
      string ProjectionVersion { get; }
      string UsernameForDisplay { get; set; }
      string UserDescriptionForDisplay { get; set; }
      string ServerVersion { get; set; }
      string ServerLang { get; set; }
      string ClientLang { get; set; }
      string Authority { get; set; }
      string RedirectUrl { get; set; }
      string Scope { get; set; }
      string ClientId { get; set; }
      DateTime AccessTokenExpireTime { get; set; }

   }
}
