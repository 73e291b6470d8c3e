#region Using
using System;
using System.IO;
using System.Net;
using Newtonsoft.Json.Linq;
using Weltador.Application.Br.Authenticator.Enumerations;
using Weltador.Application.Br.Server.BrClientAuthorizationHandler;
#endregion

namespace Weltador.Application.Br.Authorizer
{
    public partial class AuthorizationService
    {
        /// <summary>
        /// Downloads the session user's projection grants from the BrClientAuthorizationHandler
        /// projection, sending the session's authorization headers. Without force, grants already
        /// fetched are kept.
        /// </summary>
        public void FetchAuthorizationInfo(bool force)
        {
            if (!force && AuthorizationInfoDefined())
                return;

            var baseUri = sessionContext.ConnectString.AbsoluteUri.TrimEnd('/');
            var uri = string.Format(authProjectionUriString, baseUri, sessionContext.EndPointType == EndpointTypeEnum.Internal ? "int" : "main", sessionContext.ProjectionVersion) + "/BrProjectionGrantSet";
            var request = (HttpWebRequest)WebRequest.Create(uri);
            request.Accept = "application/json";
            foreach (var header in sessionContext.GetServerInjectionProperties())
            {
                request.Headers.Add(header.Key, header.Value.ToString());
            }

            string body;
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                body = reader.ReadToEnd();
            }

            ResetProjectionGrants();
            grants = new System.Collections.Generic.List<BrProjectionGrant>();
            foreach (var item in JObject.Parse(body)["value"] ?? new JArray())
            {
                AddProjectionGrant(item.ToObject<BrProjectionGrant>());
            }
        }
    }
}
