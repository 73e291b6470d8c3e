/*
 * Holds a session's projection grants and decides whether a request is allowed by finding a grant
 * whose projection, action and entity all match exactly. Grants are added one at a time and can be
 * reset to an undefined state, which AuthorizationInfoDefined reports. The IAuthorizationInfo
 * overload turns a request into a grant by resolving the target service through the session
 * context, using its ServerServiceName as the projection, and mapping the CRUD kind to an action
 * string.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Linq;
using Weltador.Application.Br.Server.BrClientAuthorizationHandler;
using Weltador.Application.Br.Server.Enumerations;
using Weltador.Application.Br.Authenticator.Interfaces;
using Weltador.Application.Br.Server.Interfaces;
#endregion

namespace Weltador.Application.Br.Authorizer
{
    public partial class AuthorizationService : IAuthorizationService, IServiceBase, IAuthorizationServiceBase
    {
        /// <summary>
        /// Stays null until the first grant is added and again after a reset, so null means no
        /// grants are defined rather than an empty set.
        /// </summary>
        private List<BrProjectionGrant> grants;
        private readonly ISessionContext sessionContext;
        private string authProjectionUriString = "{0}/{1}/ifsapplications/projection/{2}/BrClientAuthorizationHandler.svc";
        public string ServerServiceName { get; } = "BrClientAuthorizationHandler";
        public AuthorizationService(ISessionContext sessionContext)
        {
            this.sessionContext = sessionContext;
        }

        public void AddProjectionGrant(BrProjectionGrant grant)
        {
            if (grants == null)
                grants = new List<BrProjectionGrant>();
            // Duplicates are kept, since matching only asks whether any grant is equal.
            grants.Add(grant);
        }
        public bool IsAuthorized(BrProjectionGrant brProjectionGrant)
        {
            // All three fields must match, so a grant with the same projection and entity but
            // _CRUD_READ_ does not satisfy a _CRUD_ALL_ request.
            return grants.Any(s => s.Projection.Equals(brProjectionGrant.Projection) && s.Action.Equals(brProjectionGrant.Action) && s.Entity.Equals(brProjectionGrant.Entity));
        }
        public void ResetProjectionGrants()
        {
            if (grants != null)
                grants.Clear();
            // Setting the list back to null makes AuthorizationInfoDefined return false until the
            // next AddProjectionGrant.
            grants = null;
        }
        public bool AuthorizationInfoDefined()
        {
            return grants != null;
        }
        public bool IsAuthorized(IAuthorizationInfo authorizationInfo)
        {
            FetchAuthorizationInfo(false);

            var grant = new BrProjectionGrant();
            if (authorizationInfo != null && authorizationInfo.Interface != null)
            {
                var service = (IServiceBase)sessionContext.GetServiceInternal(authorizationInfo.Interface);
                if (service != null)
                {

                    // A service with no server name has no projection to check, so the request is
                    // allowed outright.
                    if (string.IsNullOrEmpty(service.ServerServiceName))
                        return true;
                    grant.Projection = service.ServerServiceName;

                    if (authorizationInfo.Entity == null)
                    {
                        // With no entity, the lookup is for a projection-wide grant whose action
                        // and entity are each a single space.
                        grant.Action = " ";
                        grant.Entity = " ";
                    }
                    else
                    {
                        grant.Entity = authorizationInfo.Entity.Name;

                        // Reads accept either grant: for entity Order, (projection, _CRUD_READ_,
                        // Order) is tried first, then (projection, _CRUD_ALL_, Order).
                        if (authorizationInfo.CrudAction == CrudEnum.Read)
                        {
                            grant.Action = "_CRUD_READ_";
                            if (!IsAuthorized(grant))
                            {
                                grant.Action = "_CRUD_ALL_";
                            }
                            else
                            {
                                return true;
                            }
                        }
                        else if (authorizationInfo.CrudAction == CrudEnum.Create ||
                            authorizationInfo.CrudAction == CrudEnum.Delete ||
                            authorizationInfo.CrudAction == CrudEnum.Update)
                        {
                            // Writes require the full CRUD grant, so a read-only grant is not
                            // enough.
                            grant.Action = "_CRUD_ALL_";
                        }
                        else
                        {
                            // Any other kind is checked against the caller's named action.
                            grant.Action = authorizationInfo.Action;
                        }
                    }
                }
                return IsAuthorized(grant);
            }
            return false;
        }
    }
}
