// Stand-in for the sign-in service: an OpenID Connect provider (Keycloak-like, realm under /auth/realms/<realm>)
// standing in front of the application server on 127.0.0.1, as the real one does. It signs users in with the
// authorization code flow (login page, PKCE), the client credentials and refresh token grants; it issues RS256
// signed tokens and publishes its key. It answers the server's realm probe with a 401 naming the realm, serves the
// user's projection grants (BrClientAuthorizationHandler) from grants set up in it, and forwards every other request
// to the application server stand-in (setting "forward"). It carries no business logic.
// With "https" it serves https://127.0.0.1:PORT/ (the certificate of stubs/Graph/LoopbackCertificate.cs), as the real
// service does for the clients whose log-on form takes https addresses only.
// Start: mono stubs/SignIn/bin/Debug/SignIn.exe port=8764 realm=weltador forward=http://127.0.0.1:8765/ [https] user=NAME:PASSWORD grant=NAME:PROJECTION[:ACTION[:ENTITY]]
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Weltador.Stubs.SignIn
{
    public sealed class SignInServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly object sync = new object();
        /// <summary>
        /// The key pair is made anew on each start, so published keys and issued tokens do not
        /// outlast a restart; Keycloak keeps a realm's signing keys across restarts.
        /// </summary>
        private readonly RSACryptoServiceProvider key = new RSACryptoServiceProvider(2048);
        private readonly Dictionary<string, string> users = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> clients = new Dictionary<string, string>();
        private readonly List<string[]> grants = new List<string[]>();
        private readonly Dictionary<string, JObject> codes = new Dictionary<string, JObject>();
        private readonly Dictionary<string, string[]> refreshTokens = new Dictionary<string, string[]>();
        private readonly Dictionary<string, string> accessTokens = new Dictionary<string, string>();
        private readonly List<string> log = new List<string>();
        private Thread thread;

        public int Port { get; private set; }
        public string Realm { get; private set; }
        /// <summary>Application server the other requests go to; null answers them with 404.</summary>
        public string ForwardTo { get; set; }
        /// <summary>Lifetime of the access tokens issued, in seconds.</summary>
        public int AccessTokenLifetime = 300;
        public bool Https { get; private set; }
        public string Url { get { return (Https ? "https" : "http") + "://127.0.0.1:" + Port + "/"; } }
        public string Authority { get { return Url + "auth/realms/" + Realm; } }

        /// <summary>Starts the stand-in on 127.0.0.1; port 0 takes a free port.</summary>
        public static SignInServer Start(int port, string realm, string forwardTo, bool https = false)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            if (https) LoopbackCertificate.Install(port);
            var server = new SignInServer { Port = port, Realm = realm, ForwardTo = forwardTo, Https = https };
            server.listener.Prefixes.Add(server.Url);
            server.listener.Start();
            server.thread = new Thread(server.Serve) { IsBackground = true, Name = "SignIn" };
            server.thread.Start();
            return server;
        }

        public void AddUser(string user, string password) { lock (sync) users[user] = password; }

        /// <summary>A confidential client (service account) for the client credentials grant.</summary>
        public void AddClient(string clientId, string secret) { lock (sync) clients[clientId] = secret; }

        /// <summary>Grants the user a projection (service level when action and entity are blank).</summary>
        public void Grant(string user, string projection, string action = " ", string entity = " ")
        {
            lock (sync) grants.Add(new[] { user, projection, action, entity });
        }

        public IList<string> Log { get { lock (sync) return log.ToList(); } }

        public void Stop()
        {
            try { listener.Stop(); listener.Close(); } catch (ObjectDisposedException) { }
            if (Https) LoopbackCertificate.Remove(Port);
        }

        public void Dispose() { Stop(); }

        public static void Main(string[] args)
        {
            int port;
            if (!int.TryParse(ConfigurationManager.AppSettings["port"], out port)) port = 8764;
            string realm = ConfigurationManager.AppSettings["realm"] ?? "weltador";
            string forward = ConfigurationManager.AppSettings["forward"];
            bool https = false;
            var setup = new List<string>();
            foreach (var a in args)
            {
                if (a.StartsWith("port=")) port = int.Parse(a.Substring(5));
                else if (a.StartsWith("realm=")) realm = a.Substring(6);
                else if (a.StartsWith("forward=")) forward = a.Substring(8);
                else if (a == "https") https = true;
                else setup.Add(a);
            }
            var server = Start(port, realm, forward, https);
            foreach (var a in setup)
            {
                var kv = a.Split(new[] { '=' }, 2);
                if (kv.Length < 2) continue;
                var parts = kv[1].Split(new[] { ':' }, kv[0] == "grant" ? 4 : 2);
                if (parts.Length < 2) continue;
                if (kv[0] == "user") server.AddUser(parts[0], parts[1]);
                else if (kv[0] == "client") server.AddClient(parts[0], parts[1]);
                else if (kv[0] == "grant") server.Grant(parts[0], parts[1], parts.Length > 2 ? parts[2] : " ", parts.Length > 3 ? parts[3] : " ");
            }
            Console.WriteLine("Sign-in stand-in listening on " + server.Url + " (authority " + server.Authority + ")");
            server.thread.Join();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            try
            {
                string path = ctx.Request.Url.AbsolutePath;
                // Each answer closes its connection: Mono's listener drops a kept-alive connection
                // after 15 idle seconds, while clients keep it longer and may send on it as it closes.
                ctx.Response.KeepAlive = false;
                lock (sync) log.Add(ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery);
                string realmPath = "/auth/realms/" + Realm + "/";
                if (path.StartsWith(realmPath))
                    Provider(ctx, path.Substring(realmPath.Length));
                else if (path.TrimEnd('/').EndsWith("/ifsapplications/projection/v1") && ctx.Request.Headers["Authorization"] == null)
                {
                    // The realm probe of a client that has not signed in yet.
                    ctx.Response.AddHeader("WWW-Authenticate", "Bearer realm=\"" + Realm + "\", authorization_uri=\"" + Authority + "/protocol/openid-connect/auth\"");
                    Reply(ctx, 401, "text/plain", "sign in first");
                }
                else if (path.Contains("/BrClientAuthorizationHandler.svc/BrProjectionGrantSet"))
                    ProjectionGrants(ctx);
                else if (ForwardTo != null)
                    Forward(ctx);
                else
                    Reply(ctx, 404, "text/plain", "not found");
            }
            catch (Exception e)
            {
                try { Reply(ctx, 500, "text/plain", e.Message); } catch (Exception) { }
            }
        }

        private void Provider(HttpListenerContext ctx, string sub)
        {
            string endpoints = Authority + "/protocol/openid-connect/";
            switch (sub)
            {
                case ".well-known/openid-configuration":
                    ReplyJson(ctx, 200, new JObject
                    {
                        ["issuer"] = Authority,
                        ["authorization_endpoint"] = endpoints + "auth",
                        ["token_endpoint"] = endpoints + "token",
                        ["userinfo_endpoint"] = endpoints + "userinfo",
                        ["end_session_endpoint"] = endpoints + "logout",
                        ["jwks_uri"] = endpoints + "certs",
                        ["grant_types_supported"] = new JArray("authorization_code", "refresh_token", "client_credentials"),
                        ["response_types_supported"] = new JArray("code"),
                        ["subject_types_supported"] = new JArray("public"),
                        ["id_token_signing_alg_values_supported"] = new JArray("RS256"),
                        ["code_challenge_methods_supported"] = new JArray("S256", "plain"),
                        ["scopes_supported"] = new JArray("openid", "microprofile-jwt"),
                    });
                    return;
                case "protocol/openid-connect/certs":
                    var p = key.ExportParameters(false);
                    ReplyJson(ctx, 200, new JObject
                    {
                        ["keys"] = new JArray(new JObject { ["kty"] = "RSA", ["use"] = "sig", ["alg"] = "RS256", ["kid"] = "standin", ["n"] = B64Url(p.Modulus), ["e"] = B64Url(p.Exponent) })
                    });
                    return;
                case "protocol/openid-connect/auth":
                    Authorize(ctx);
                    return;
                case "protocol/openid-connect/token":
                    Token(ctx);
                    return;
                case "protocol/openid-connect/userinfo":
                    string user = BearerUser(ctx);
                    if (user == null) { Reply(ctx, 401, "text/plain", "invalid token"); return; }
                    ReplyJson(ctx, 200, new JObject { ["sub"] = user, ["preferred_username"] = user });
                    return;
                case "protocol/openid-connect/logout":
                    string back = ctx.Request.QueryString["post_logout_redirect_uri"];
                    if (back != null) { ctx.Response.RedirectLocation = back; Reply(ctx, 302, "text/plain", ""); }
                    else Reply(ctx, 200, "text/html", "<html><body>Signed out</body></html>");
                    return;
            }
            Reply(ctx, 404, "text/plain", "not found");
        }

        /// <summary>
        /// GET shows the login page; POST checks the user's name and password and sends the browser
        /// back to the client's redirect address with a one-time code.
        /// </summary>
        private void Authorize(HttpListenerContext ctx)
        {
            var query = ctx.Request.QueryString;
            string clientId = query["client_id"], redirectUri = query["redirect_uri"];
            // Only the presence of client_id and redirect_uri is checked, so any client and any
            // redirect address are accepted; Keycloak rejects a client not registered in the realm
            // and a redirect address the client has not registered.
            if (string.IsNullOrEmpty(clientId) || string.IsNullOrEmpty(redirectUri) || query["response_type"] != "code")
            {
                Reply(ctx, 400, "text/plain", "invalid_request");
                return;
            }
            string error = "";
            if (ctx.Request.HttpMethod == "POST")
            {
                var form = ReadForm(ctx);
                string user = form["username"], password = form["password"], known;
                bool ok;
                lock (sync) ok = user != null && users.TryGetValue(user, out known) && known == password;
                if (ok)
                {
                    string code = NewId();
                    // A code stays valid here until it is used, however long that takes;
                    // Keycloak's codes expire after a short lifespan.
                    lock (sync) codes[code] = new JObject
                    {
                        ["user"] = user, ["client_id"] = clientId, ["redirect_uri"] = redirectUri, ["nonce"] = query["nonce"],
                        ["code_challenge"] = query["code_challenge"], ["code_challenge_method"] = query["code_challenge_method"]
                    };
                    string target = redirectUri + (redirectUri.Contains("?") ? "&" : "?") + "code=" + Uri.EscapeDataString(code)
                        + (query["state"] != null ? "&state=" + Uri.EscapeDataString(query["state"]) : "");
                    ctx.Response.RedirectLocation = target;
                    Reply(ctx, 302, "text/plain", "");
                    return;
                }
                error = "<p class=\"error\">Invalid username or password.</p>";
            }
            string action = HttpUtility.HtmlAttributeEncode(ctx.Request.Url.PathAndQuery);
            Reply(ctx, 200, "text/html", "<html><head><title>Sign in to " + Realm + "</title></head><body>" + error +
                "<form id=\"kc-form-login\" method=\"post\" action=\"" + action + "\">" +
                "<label for=\"username\">Username</label><input type=\"text\" id=\"username\" name=\"username\" value=\"\"/>" +
                "<label for=\"password\">Password</label><input type=\"password\" id=\"password\" name=\"password\" value=\"\"/>" +
                "<input type=\"submit\" name=\"login\" value=\"Sign In\"/></form></body></html>");
        }

        private void Token(HttpListenerContext ctx)
        {
            var form = ReadForm(ctx);
            string clientId = form["client_id"], user;
            string basic = ctx.Request.Headers["Authorization"];
            string secret = form["client_secret"];
            if (basic != null && basic.StartsWith("Basic "))
            {
                var pair = Encoding.UTF8.GetString(Convert.FromBase64String(basic.Substring(6))).Split(new[] { ':' }, 2);
                clientId = Uri.UnescapeDataString(pair[0]);
                secret = pair.Length > 1 ? Uri.UnescapeDataString(pair[1]) : null;
            }
            string nonce = null;
            switch (form["grant_type"])
            {
                // The client's secret is never checked for this grant, even for a client added
                // with AddClient; Keycloak requires a confidential client to authenticate at the
                // token endpoint for every grant.
                case "authorization_code":
                    JObject grant;
                    lock (sync)
                    {
                        if (!codes.TryGetValue(form["code"] ?? "", out grant)) grant = null;
                        else codes.Remove(form["code"]);
                    }
                    if (grant == null || (string)grant["client_id"] != clientId || (string)grant["redirect_uri"] != form["redirect_uri"] || !PkceMatches(grant, form["code_verifier"]))
                    {
                        TokenError(ctx, "invalid_grant");
                        return;
                    }
                    user = (string)grant["user"];
                    nonce = (string)grant["nonce"];
                    break;
                case "refresh_token":
                    string[] owner;
                    lock (sync)
                    {
                        if (!refreshTokens.TryGetValue(form["refresh_token"] ?? "", out owner)) owner = null;
                        else refreshTokens.Remove(form["refresh_token"]);
                    }
                    if (owner == null || owner[1] != clientId) { TokenError(ctx, "invalid_grant"); return; }
                    user = owner[0];
                    break;
                case "client_credentials":
                    string known;
                    bool ok;
                    lock (sync) ok = clientId != null && clients.TryGetValue(clientId, out known) && known == secret;
                    if (!ok) { TokenError(ctx, "unauthorized_client"); return; }
                    user = "service-account-" + clientId;
                    break;
                default:
                    TokenError(ctx, "unsupported_grant_type");
                    return;
            }

            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            // sub is the user name here, both in the tokens and in userinfo; Keycloak gives the
            // user's id, a UUID, as sub and the name only in preferred_username.
            var claims = new JObject { ["iss"] = Authority, ["sub"] = user, ["preferred_username"] = user, ["azp"] = clientId, ["iat"] = now, ["exp"] = now + AccessTokenLifetime };
            string accessToken = Sign(new JObject(claims) { ["typ"] = "Bearer", ["aud"] = "account", ["jti"] = NewId() });
            string refreshToken = NewId();
            lock (sync)
            {
                accessTokens[accessToken] = user;
                refreshTokens[refreshToken] = new[] { user, clientId };
            }
            // refresh_expires_in reports 1800 seconds, but this stub keeps refresh tokens with no
            // expiry and issues them as opaque identifiers; Keycloak issues signed refresh tokens
            // and rejects them once that time has passed.
            var answer = new JObject
            {
                ["access_token"] = accessToken, ["token_type"] = "Bearer", ["expires_in"] = AccessTokenLifetime,
                ["refresh_token"] = refreshToken, ["refresh_expires_in"] = 1800, ["scope"] = form["scope"] ?? "openid"
            };
            if (form["grant_type"] != "client_credentials")
            {
                var idClaims = new JObject(claims) { ["typ"] = "ID", ["aud"] = clientId, ["auth_time"] = now };
                if (nonce != null) idClaims["nonce"] = nonce;
                answer["id_token"] = Sign(idClaims);
            }
            ReplyJson(ctx, 200, answer);
        }

        /// <summary>The signed-in user's grants, as an OData collection.</summary>
        private void ProjectionGrants(HttpListenerContext ctx)
        {
            string user = BearerUser(ctx) ?? BasicUser(ctx);
            if (user == null)
            {
                Reply(ctx, 401, "text/plain", "sign in first");
                return;
            }
            var value = new JArray();
            lock (sync)
                foreach (var g in grants.Where(g => string.Equals(g[0], user, StringComparison.OrdinalIgnoreCase)))
                    value.Add(new JObject { ["Projection"] = g[1], ["Action"] = g[2], ["Entity"] = g[3] });
            ReplyJson(ctx, 200, new JObject { ["@odata.context"] = "$metadata#BrProjectionGrantSet", ["value"] = value });
        }

        private string BearerUser(HttpListenerContext ctx)
        {
            string header = ctx.Request.Headers["Authorization"];
            if (header == null || !header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
                return null;
            string token = header.Substring(7).Trim(), user;
            lock (sync)
                if (!accessTokens.TryGetValue(token, out user))
                    return null;
            var exp = (long)JObject.Parse(Encoding.UTF8.GetString(FromB64Url(token.Split('.')[1])))["exp"];
            return exp > DateTimeOffset.UtcNow.ToUnixTimeSeconds() ? user : null;
        }

        private string BasicUser(HttpListenerContext ctx)
        {
            string header = ctx.Request.Headers["Authorization"];
            if (header == null || !header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
                return null;
            var pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim())).Split(new[] { ':' }, 2);
            if (pair.Length < 2) return null;
            string user = Uri.UnescapeDataString(pair[0]), known;
            lock (sync)
                return users.TryGetValue(user, out known) && known == Uri.UnescapeDataString(pair[1]) ? user : null;
        }

        private static bool PkceMatches(JObject grant, string verifier)
        {
            string challenge = (string)grant["code_challenge"];
            if (string.IsNullOrEmpty(challenge)) return true;
            if (verifier == null) return false;
            if ((string)grant["code_challenge_method"] == "S256")
                using (var sha = SHA256.Create())
                    return B64Url(sha.ComputeHash(Encoding.ASCII.GetBytes(verifier))) == challenge;
            return verifier == challenge;
        }

        private string Sign(JObject payload)
        {
            var header = new JObject { ["alg"] = "RS256", ["typ"] = "JWT", ["kid"] = "standin" };
            string input = B64Url(Encoding.UTF8.GetBytes(header.ToString(Formatting.None))) + "." + B64Url(Encoding.UTF8.GetBytes(payload.ToString(Formatting.None)));
            byte[] signature;
            lock (sync) signature = key.SignData(Encoding.ASCII.GetBytes(input), CryptoConfig.MapNameToOID("SHA256"));
            return input + "." + B64Url(signature);
        }

        /// <summary>Passes the request on to the application server and its answer back.</summary>
        private void Forward(HttpListenerContext ctx)
        {
            var request = (HttpWebRequest)WebRequest.Create(ForwardTo.TrimEnd('/') + ctx.Request.Url.PathAndQuery);
            request.Method = ctx.Request.HttpMethod;
            request.AllowAutoRedirect = false;
            foreach (string name in ctx.Request.Headers.AllKeys)
            {
                string value = ctx.Request.Headers[name];
                switch (name.ToLowerInvariant())
                {
                    case "host": case "content-length": case "connection": case "expect": case "keep-alive": case "transfer-encoding": break;
                    case "accept": request.Accept = value; break;
                    case "content-type": request.ContentType = value; break;
                    case "user-agent": request.UserAgent = value; break;
                    default: try { request.Headers[name] = value; } catch (ArgumentException) { } break;
                }
            }
            if (ctx.Request.HasEntityBody)
            {
                var body = new MemoryStream();
                ctx.Request.InputStream.CopyTo(body);
                request.ContentLength = body.Length;
                // Mono reads the answer while the body is written: an answer without a body (204) that closes the
                // connection may cut off the write's end after the server has read it all, so the answer tells.
                try { using (var s = request.GetRequestStream()) body.WriteTo(s); } catch (IOException) { }
            }
            HttpWebResponse response;
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) when (e.Response is HttpWebResponse) { response = (HttpWebResponse)e.Response; }
            using (response)
            {
                var data = new MemoryStream();
                using (var s = response.GetResponseStream()) if (s != null) s.CopyTo(data);
                foreach (string name in response.Headers.AllKeys)
                {
                    switch (name.ToLowerInvariant())
                    {
                        case "content-length": case "transfer-encoding": case "connection": case "keep-alive": case "content-type": case "server": case "date": break;
                        default: try { ctx.Response.AddHeader(name, response.Headers[name]); } catch (ArgumentException) { } break;
                    }
                }
                ctx.Response.ContentType = response.ContentType;
                ctx.Response.StatusCode = (int)response.StatusCode;
                ctx.Response.ContentLength64 = data.Length;
                data.WriteTo(ctx.Response.OutputStream);
                ctx.Response.OutputStream.Close();
            }
        }

        private static System.Collections.Specialized.NameValueCollection ReadForm(HttpListenerContext ctx)
        {
            using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                return HttpUtility.ParseQueryString(reader.ReadToEnd());
        }

        private static void TokenError(HttpListenerContext ctx, string error)
        {
            ReplyJson(ctx, 400, new JObject { ["error"] = error, ["error_description"] = error });
        }

        private static void ReplyJson(HttpListenerContext ctx, int status, JObject json)
        {
            Reply(ctx, status, "application/json", json.ToString(Formatting.None));
        }

        private static void Reply(HttpListenerContext ctx, int status, string contentType, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = contentType;
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.OutputStream.Close();
        }

        private static string NewId() { return Guid.NewGuid().ToString("N"); }

        private static string B64Url(byte[] data)
        {
            return Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        private static byte[] FromB64Url(string text)
        {
            text = text.Replace('-', '+').Replace('_', '/');
            return Convert.FromBase64String(text.PadRight(text.Length + (4 - text.Length % 4) % 4, '='));
        }
    }
}
