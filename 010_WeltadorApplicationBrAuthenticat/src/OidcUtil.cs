/*
 * Finds a server's OpenID Connect setup and requests tokens. Every HttpClient call here blocks on
 * its task, except in GetRealmFromConnectString. Discovery starts with an unauthenticated GET to
 * the projection URL built from the connect string. The realm name is cut out of that reply's
 * WWW-Authenticate header, and the discovery URL is then formed from the connect string and the
 * realm. GetOidcDiscoveryDocument returns the whole discovery document, GetAuthorizeEndPoint
 * returns only its Issuer, and AuthenticateServiceAccount posts client credentials to a given
 * token endpoint.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using IdentityModel.Client;

namespace Weltador.Application.Br.Authenticator
{
    public class OidcUtil
    {
        static readonly string realmPrefix = "auth/realms/";
        static readonly string odataUrl = "{0}/main/ifsapplications/projection/v1";
        /// <summary>
        /// {0} is the connect string without its trailing slash and {1} is the realm name.
        /// </summary>
        static readonly string discoveryUriTemplate = "{0}/auth/realms/{1}/.well-known/openid-configuration";

        public static TokenResponse AuthenticateServiceAccount(Uri tokenEndPoint, string clientId, string clientSecret, string username, string password)
        {
            var httpClient = new HttpClient();

            // ClientCredentialStyle.PostBody sends the client id and secret as form fields rather
            // than in an Authorization header.
            var request = new ClientCredentialsTokenRequest
            {
                ClientId = clientId,
                ClientSecret= clientSecret,
                ClientCredentialStyle=ClientCredentialStyle.PostBody,
            };

            request.RequestUri = tokenEndPoint;
            var response = httpClient.RequestClientCredentialsTokenAsync(request);

            // An error reply from the server comes back inside the TokenResponse rather than as an
            // exception, so callers check IsError.
            response.Wait();
            return response.Result;

        }
        public static DiscoveryDocumentResponse GetOidcDiscoveryDocument(string connectString)
        {
            HttpClient httpClient = new HttpClient();

            if (!string.IsNullOrEmpty(connectString))
            {
                // Removes only one trailing slash: a connect string ending in two slashes keeps
                // one of them.
                if (connectString.EndsWith("/"))
                    connectString = connectString.Substring(0, connectString.LastIndexOf("/", StringComparison.Ordinal));
                var requesturi = new Uri($"{string.Format(odataUrl, connectString)}");

                var task = httpClient.GetAsync(requesturi);
                task.Wait();

                // GetValues throws when the reply has no WWW-Authenticate header, so a server that
                // does not challenge this request fails here rather than at the realm check.
                var realm = GetRealm(task.Result.Headers.GetValues("WWW-Authenticate").FirstOrDefault());

                if (string.IsNullOrEmpty(realm))
                    throw new Exception("Realm could not be fetched.");
                // With realm demo, the address becomes the connect string followed by
                // /auth/realms/demo/.well-known/openid-configuration.
                var uri = discoveryUriTemplate.Replace("{0}", connectString).Replace("{1}", realm);
                var discoveryDocTask = httpClient.GetDiscoveryDocumentAsync(new DiscoveryDocumentRequest {Address = uri, Policy = {ValidateIssuerName = false} });
                discoveryDocTask.Wait();
                return discoveryDocTask.Result;
            }
            throw new Exception("Connect String cannot be null or empty!");
        }
        /// <summary>
        /// Repeats the discovery steps of GetOidcDiscoveryDocument and returns only the document's
        /// Issuer value.
        /// </summary>
        public static string GetAuthorizeEndPoint(string connectString)
        {
            HttpClient httpClient = new HttpClient();

            if (!string.IsNullOrEmpty(connectString))
            {
                if (connectString.EndsWith("/"))
                    connectString = connectString.Substring(0, connectString.LastIndexOf("/", StringComparison.Ordinal));
                var requesturi = new Uri($"{string.Format(odataUrl, connectString)}");

                var task = httpClient.GetAsync(requesturi);
                task.Wait();

                var realm = GetRealm(task.Result.Headers.GetValues("WWW-Authenticate").FirstOrDefault());

                if (string.IsNullOrEmpty(realm))
                    throw new Exception("Realm could not be fetched.");
                var uri = discoveryUriTemplate.Replace("{0}", connectString).Replace("{1}", realm);
                var discoveryDocTask = httpClient.GetDiscoveryDocumentAsync(new DiscoveryDocumentRequest { Address = uri, Policy = { ValidateIssuerName = false } });
                discoveryDocTask.Wait();
                return discoveryDocTask.Result.Issuer;
            }
            throw new Exception("Connect string cannot be null or empty!");
        }

        /// <summary>
        /// Returns the text between the first auth/realms/ and the next slash, or an empty string
        /// when the header is null or parsing throws.
        /// </summary>
        private static string GetRealm(string wwwAuthenticateHeaderValue)
        {
            string realm=string.Empty;
            try
            {
                if (wwwAuthenticateHeaderValue != null)
                {
                    var start = wwwAuthenticateHeaderValue.IndexOf(realmPrefix, StringComparison.Ordinal) + realmPrefix.Length;
                    var end = wwwAuthenticateHeaderValue.IndexOf("/", start, StringComparison.Ordinal);

                    // For a header containing auth/realms/demo/, start points just past the prefix
                    // and end at the slash after demo, giving demo. With no slash after the realm,
                    // end is -1 and Substring throws, which yields an empty realm.
                    realm = wwwAuthenticateHeaderValue.Substring(start, end - start);
                }
            }
            catch (Exception)
            {
                // ignored
            }

            return realm;
        }

        /// <summary>
        /// Async form that uses the caller's HttpClient and returns the realm unchecked, so an
        /// empty string can come back instead of an exception.
        /// </summary>
        public static async Task<string> GetRealmFromConnectString(HttpClient httpClient,string connectString)
        {
            if (!string.IsNullOrEmpty(connectString))
            {
                if (connectString.EndsWith("/"))
                    connectString = connectString.Substring(0, connectString.LastIndexOf("/", StringComparison.Ordinal));
                var requestUri = new Uri($"{string.Format(odataUrl, connectString)}");
                var task = await httpClient.GetAsync(requestUri);
                return GetRealm(task.Headers.GetValues("WWW-Authenticate").FirstOrDefault());
            }
            throw new Exception("Connect string cannot be null or empty!");
        }
    }
}
