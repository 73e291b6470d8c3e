/*
 * Exception built from an AuthorizationInfo whose Message names the service's server name, entity,
 * CRUD kind and action, then the base message in quotes.
 */
#region Using
using System;
using Weltador.Application.Br.Authenticator.Interfaces;
#endregion

namespace Weltador.Application.Br.Authorizer
{
    public class ServerSecurityException : Exception
    {
        private readonly AuthorizationInfo info;

        public ServerSecurityException(AuthorizationInfo info)
        {
            this.info = info;
        }
        /// <summary>
        /// The service is resolved through the session context each time Message is read, so the
        /// info's SessionContext and Interface must still resolve then.
        /// </summary>
        public override string Message => "The user may be not authorized to perform the action." + Environment.NewLine + Environment.NewLine +
                    
                    "Authorization info could not be evaluated for " + ((IServiceBase)info.SessionContext.GetServiceInternal(info.Interface)).ServerServiceName + " - " + info.Entity + info.CrudAction + info.Action + Environment.NewLine + Environment.NewLine + "\"" + base.Message + "\"";
    }
}
