/*
 * Carries one authorization request: the session, the service interface and entity type involved,
 * and a CRUD kind or named action, for AuthorizationService.IsAuthorized to evaluate.
 */
#region Using
using System;
using Weltador.Application.Br.Authenticator.Interfaces;
using Weltador.Application.Br.Server.Enumerations;
using Weltador.Application.Br.Server.Interfaces;
#endregion

namespace Weltador.Application.Br.Authorizer
{
    public class AuthorizationInfo : IAuthorizationInfo
    {
        public ISessionContext SessionContext { get; set; }
        public Type Interface { get; set; }
        public Type Entity { get; set; }
        public CrudEnum CrudAction { get; set; }
        public string Action { get; set; }
    }
}
