using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Weltador.Application.Br.Authenticator.Enumerations;

namespace Weltador.Application.Br.Authenticator.Interfaces
{
   /// <summary>
   /// WELTADOR Session Context that carries all of the meta data and tokens required by the appServer to
   /// Authenticate a user.  This interface is considered deprecated as it is only used by the WELTADOR Configuration
   /// tool.  Its contents should be invalidated when authentication happens and thus become useless after first
   /// authentication.LoginSession should be used instead.
   /// </summary>
   public interface ISessionContext : ISerializable
   {
      /// <summary>
      /// Header names mapped to values to add to every outgoing request.
      /// </summary>
      Dictionary<string, object> GetServerInjectionProperties();
      void SetSessionProperty(SessionPropertyNamesEnum name, object value);
      object GetSessionProperty(SessionPropertyNamesEnum name);
      void Reset();
      AuthTypeEnum AuthenticationType { get; set; }
      Uri ConnectString { get; set; }
      EndpointTypeEnum EndPointType { get; set; }
      string ProjectionVersion { get; set; }
      /// <summary>
      /// Reachable without triggering initialization of the other services.
      /// </summary>
      IAuthenticationService AuthenticationService { get; }
      TT GetService<TT>();
      /// <summary>
      /// Lookup by runtime type for callers without a compile-time type.
      /// </summary>
      object GetServiceInternal(Type t);
      void RegisterService<TT>(object serviceObject);
      /// <summary>
      /// Token and language data held by the authentication service.
      /// </summary>
      Connectioninfo.Interfaces.ISessionTokens GetSessionTokens();
      string ClientLang { get; }
   }

}
