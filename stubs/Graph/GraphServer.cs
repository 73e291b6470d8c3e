// Stand-in for Microsoft Graph (the signed-in user's OneDrive and the Excel Online workbook calls) and for the
// Microsoft identity platform's device code sign-in, which can't be had here. HTTPS on 127.0.0.1 (the sign-in
// library accepts HTTPS authorities only), with the certificate of LoopbackCertificate.cs.
// Identity: POST /{tenant}/oauth2/v2.0/devicecode, POST /{tenant}/oauth2/v2.0/token (device code and refresh token
// grants); the user approves a code at /devicelogin (form fields code, username). Graph: /v1.0/me/drive/... items
// kept in memory (folders, files, path lookup, children, upload sessions, content, delete); a workbook range PATCH
// writes the values into the stored .xlsx; content?format=pdf answers a one-page PDF listing the workbook's sheets
// (the renderer of the real service can't be had).
// Start: mono stubs/Graph/bin/Debug/Graph.exe port=8766 user=NAME
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Weltador.Stubs.Graph
{
    public sealed class GraphServer : IDisposable
    {
        private sealed class Item
        {
            public string Id, Name, ParentId;
            public bool IsFolder;
            public byte[] Content = new byte[0];
            public DateTime Modified = DateTime.UtcNow;
        }

        private readonly HttpListener listener = new HttpListener();
        private readonly object sync = new object();
        private readonly RSACryptoServiceProvider key = new RSACryptoServiceProvider(2048);
        private readonly HashSet<string> users = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Item> items = new Dictionary<string, Item>();
        private readonly Dictionary<string, JObject> deviceCodes = new Dictionary<string, JObject>();
        private readonly Dictionary<string, string> accessTokens = new Dictionary<string, string>();
        private readonly Dictionary<string, string[]> refreshTokens = new Dictionary<string, string[]>();
        private readonly Dictionary<string, System.Tuple<string, MemoryStream>> uploads = new Dictionary<string, System.Tuple<string, MemoryStream>>();
        private readonly List<string> log = new List<string>();
        private Thread thread;

        public int Port { get; private set; }
        public string TenantId { get; } = Guid.NewGuid().ToString();
        public string Url { get { return "https://127.0.0.1:" + Port + "/"; } }
        /// <summary>Authority of the device code sign-in.</summary>
        public string Authority { get { return Url + TenantId; } }
        /// <summary>Graph address of the signed-in user (the OneDriveApiRoot setting of the client).</summary>
        public string ApiRoot { get { return Url + "v1.0/me/"; } }

        public static GraphServer Start(int port)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            LoopbackCertificate.Install(port);
            var server = new GraphServer { Port = port };
            server.items["root"] = new Item { Id = "root", Name = "root", IsFolder = true };
            server.listener.Prefixes.Add(server.Url);
            server.listener.Start();
            server.thread = new Thread(server.Serve) { IsBackground = true, Name = "Graph" };
            server.thread.Start();
            return server;
        }

        public void AddUser(string user) { lock (sync) users.Add(user); }

        public IList<string> Log { get { lock (sync) return log.ToList(); } }

        /// <summary>Content of the file at the given drive path, or null.</summary>
        public byte[] GetFile(string path)
        {
            lock (sync) return Resolve(path)?.Content;
        }

        public void Stop()
        {
            try { listener.Stop(); listener.Close(); } catch (ObjectDisposedException) { }
            LoopbackCertificate.Remove(Port);
        }

        public void Dispose() { Stop(); }

        public static void Main(string[] args)
        {
            int port;
            if (!int.TryParse(ConfigurationManager.AppSettings["port"], out port)) port = 8766;
            var names = new List<string>();
            foreach (var a in args)
            {
                if (a.StartsWith("port=")) port = int.Parse(a.Substring(5));
                else if (a.StartsWith("user=")) names.Add(a.Substring(5));
            }
            var server = Start(port);
            names.ForEach(server.AddUser);
            Console.WriteLine("Graph stand-in listening on " + server.Url + " (authority " + server.Authority + ", API " + server.ApiRoot + ")");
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
                string path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath);
                string method = ctx.Request.Headers["X-HTTP-Method-Override"] ?? ctx.Request.HttpMethod;
                lock (sync) log.Add(method + " " + path + ctx.Request.Url.Query);
                if (path == "/devicelogin") { DeviceLogin(ctx); return; }
                if (path.EndsWith("/discovery/instance")) { InstanceDiscovery(ctx); return; }
                if (path.EndsWith("/oauth2/v2.0/devicecode")) { DeviceCode(ctx); return; }
                if (path.EndsWith("/oauth2/v2.0/token")) { Token(ctx); return; }
                string user = BearerUser(ctx);
                if (user == null) { GraphError(ctx, 401, "InvalidAuthenticationToken"); return; }
                // Upload URLs need the bearer token here, because every path below this check
                // requires one. Graph's upload URLs are pre-authenticated and are called without
                // an Authorization header.
                if (path.StartsWith("/upload/")) { Upload(ctx, path.Substring(8)); return; }
                if (path.StartsWith("/v1.0/me/drive/")) { Drive(ctx, method, path.Substring(15)); return; }
                GraphError(ctx, 400, "BadRequest");
            }
            catch (Exception e)
            {
                try { GraphError(ctx, 500, "generalException", e.Message); } catch (Exception) { }
            }
        }

        // ---- sign-in ----

        private void InstanceDiscovery(HttpListenerContext ctx)
        {
            string host = "127.0.0.1:" + Port;
            ReplyJson(ctx, 200, new JObject
            {
                ["tenant_discovery_endpoint"] = Authority + "/v2.0/.well-known/openid-configuration",
                ["api-version"] = "1.1",
                ["metadata"] = new JArray(new JObject { ["preferred_network"] = host, ["preferred_cache"] = host, ["aliases"] = new JArray(host) })
            });
        }

        private void DeviceCode(HttpListenerContext ctx)
        {
            var form = ReadForm(ctx);
            string deviceCode = Guid.NewGuid().ToString("N");
            string userCode = new string(Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant().ToCharArray());
            // Device codes stay valid until they are redeemed, because the expires_in of 900
            // seconds sent below is never enforced. The identity platform answers expired_token
            // once a code has expired.
            lock (sync) deviceCodes[deviceCode] = new JObject { ["user_code"] = userCode, ["client_id"] = form["client_id"], ["scope"] = form["scope"] };
            string verification = Url + "devicelogin";
            ReplyJson(ctx, 200, new JObject
            {
                ["device_code"] = deviceCode, ["user_code"] = userCode, ["verification_uri"] = verification, ["expires_in"] = 900, ["interval"] = 1,
                ["message"] = "To sign in, use a web browser to open the page " + verification + " and enter the code " + userCode + " to authenticate."
            });
        }

        /// <summary>The page where the user enters the code shown by the device and signs in.</summary>
        private void DeviceLogin(HttpListenerContext ctx)
        {
            if (ctx.Request.HttpMethod == "POST")
            {
                var form = ReadForm(ctx);
                string user = form["username"];
                JObject pending;
                lock (sync)
                {
                    pending = deviceCodes.Values.FirstOrDefault(d => (string)d["user_code"] == form["code"] && d["user"] == null);
                    if (pending != null && user != null && users.Contains(user))
                        pending["user"] = user;
                    else
                        pending = null;
                }
                Reply(ctx, pending != null ? 200 : 400, "text/html", pending != null ? "<html><body>You have signed in.</body></html>" : "<html><body>Unknown code or user.</body></html>");
                return;
            }
            Reply(ctx, 200, "text/html", "<html><body><form method=\"post\" action=\"/devicelogin\"><input type=\"text\" name=\"code\" value=\"\"/><input type=\"text\" name=\"username\" value=\"\"/></form></body></html>");
        }

        private void Token(HttpListenerContext ctx)
        {
            var form = ReadForm(ctx);
            string clientId = form["client_id"], user, scope;
            if (form["grant_type"] == "urn:ietf:params:oauth:grant-type:device_code" || form["grant_type"] == "device_code")
            {
                JObject pending;
                lock (sync) deviceCodes.TryGetValue(form["device_code"] ?? form["code"] ?? "", out pending);
                if (pending == null || (string)pending["client_id"] != clientId) { TokenError(ctx, "expired_token"); return; }
                if (pending["user"] == null) { TokenError(ctx, "authorization_pending"); return; }
                lock (sync) deviceCodes.Remove(form["device_code"] ?? form["code"]);
                user = (string)pending["user"];
                scope = (string)pending["scope"];
            }
            else if (form["grant_type"] == "refresh_token")
            {
                string[] owner;
                lock (sync)
                {
                    if (refreshTokens.TryGetValue(form["refresh_token"] ?? "", out owner)) refreshTokens.Remove(form["refresh_token"]);
                }
                if (owner == null || owner[1] != clientId) { TokenError(ctx, "invalid_grant"); return; }
                user = owner[0];
                scope = form["scope"];
            }
            else
            {
                TokenError(ctx, "unsupported_grant_type");
                return;
            }
            string oid = ObjectId(user);
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            string access = Sign(new JObject { ["aud"] = "https://graph.microsoft.com", ["iss"] = Authority + "/v2.0", ["sub"] = oid, ["upn"] = user, ["tid"] = TenantId, ["iat"] = now, ["exp"] = now + 3600, ["jti"] = Guid.NewGuid().ToString("N") });
            string refresh = Guid.NewGuid().ToString("N");
            lock (sync)
            {
                accessTokens[access] = user;
                refreshTokens[refresh] = new[] { user, clientId };
            }
            ReplyJson(ctx, 200, new JObject
            {
                ["token_type"] = "Bearer", ["scope"] = scope ?? "", ["expires_in"] = 3600, ["ext_expires_in"] = 3600,
                ["access_token"] = access, ["refresh_token"] = refresh,
                ["id_token"] = Sign(new JObject { ["aud"] = clientId, ["iss"] = Authority + "/v2.0", ["iat"] = now, ["nbf"] = now, ["exp"] = now + 3600, ["name"] = user, ["oid"] = oid, ["preferred_username"] = user, ["sub"] = oid, ["tid"] = TenantId, ["ver"] = "2.0" }),
                ["client_info"] = B64Url(Encoding.UTF8.GetBytes(new JObject { ["uid"] = oid, ["utid"] = TenantId }.ToString(Formatting.None)))
            });
        }

        private static string ObjectId(string user)
        {
            using (var md5 = MD5.Create())
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(user.ToLowerInvariant()))).ToString();
        }

        private string BearerUser(HttpListenerContext ctx)
        {
            string header = ctx.Request.Headers["Authorization"];
            if (header == null || !header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase)) return null;
            string user;
            // Any access token issued by this server is accepted for as long as the server runs,
            // because the one-hour exp is never checked. Graph answers 401 once an access token
            // has expired.
            lock (sync) return accessTokens.TryGetValue(header.Substring(7).Trim(), out user) ? user : null;
        }

        // ---- drive ----

        private void Drive(HttpListenerContext ctx, string method, string rest)
        {
            Item item;
            // A path address returns only the item's metadata, whatever the method and whatever
            // follows the path. Graph also accepts an action after a closing colon, as in
            // root:/a/b.xlsx:/content. Here Resolve splits that into "a", "b.xlsx:" and "content",
            // so "b.xlsx:" matches no name and the request fails with 404.
            if (rest.StartsWith("root:/"))
            {
                lock (sync) item = Resolve(rest.Substring(6));
                if (item == null) { GraphError(ctx, 404, "itemNotFound"); return; }
                ReplyJson(ctx, 200, ToJson(item));
                return;
            }
            var m = Regex.Match(rest, "^(?:root|items/([^/]+))(?:/(.*))?$");
            if (!m.Success) { GraphError(ctx, 400, "BadRequest"); return; }
            string id = m.Groups[1].Success ? m.Groups[1].Value : "root", action = m.Groups[2].Value;
            lock (sync) items.TryGetValue(id, out item);
            if (item == null) { GraphError(ctx, 404, "itemNotFound"); return; }

            if (action == "children" && method == "POST")
            {
                var body = ReadJson(ctx);
                string name = (string)body["name"];
                Item created;
                lock (sync)
                {
                    // Any @microsoft.graph.conflictBehavior in the body is ignored, so a name
                    // already used under the parent always gives 409. Graph can also rename or
                    // replace when asked to.
                    if (items.Values.Any(i => i.ParentId == item.Id && string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase)))
                        created = null;
                    else
                        items[(created = new Item { Id = Guid.NewGuid().ToString("N"), Name = name, ParentId = item.Id, IsFolder = body["folder"] != null }).Id] = created;
                }
                if (created == null) GraphError(ctx, 409, "nameAlreadyExists");
                else ReplyJson(ctx, 201, ToJson(created));
            }
            else if (action == "children")
            {
                JArray value;
                // All children come back in one answer, with query options such as $top or $select
                // ignored and no @odata.nextLink. Graph pages long lists.
                lock (sync) value = new JArray(items.Values.Where(i => i.ParentId == item.Id).Select(ToJson));
                ReplyJson(ctx, 200, new JObject { ["value"] = value });
            }
            else if (action == "createUploadSession")
            {
                string session = Guid.NewGuid().ToString("N");
                // The session never expires, despite the expirationDateTime sent. Its finished
                // upload replaces the content of the addressed item itself, so no session here
                // creates a new file.
                lock (sync) uploads[session] = System.Tuple.Create(item.Id, new MemoryStream());
                ReplyJson(ctx, 200, new JObject { ["uploadUrl"] = Url + "upload/" + session, ["expirationDateTime"] = DateTime.UtcNow.AddHours(1).ToString("o") });
            }
            else if (action == "content")
            {
                byte[] data = ctx.Request.QueryString["format"] == "pdf" ? SheetListPdf(item) : item.Content;
                // Content comes straight back with status 200. Graph answers a content request
                // with a 302 redirect to a download URL.
                Reply(ctx, 200, ctx.Request.QueryString["format"] == "pdf" ? "application/pdf" : "application/octet-stream", data);
            }
            else if (action == "workbook/createSession")
                ReplyJson(ctx, 201, new JObject { ["id"] = Guid.NewGuid().ToString("N"), ["persistChanges"] = true });
            else if (action == "workbook/closeSession")
                Reply(ctx, 204, "text/plain", new byte[0]);
            else if (action.StartsWith("workbook/worksheets/") && method == "PATCH")
                PatchRange(ctx, item, action.Substring(20));
            else if (action == "" && method == "DELETE")
            {
                // Deleting removes the item and everything under it for good. Graph moves a
                // deleted item to the recycle bin.
                lock (sync) RemoveTree(item.Id);
                Reply(ctx, 204, "text/plain", new byte[0]);
            }
            else if (action == "")
                ReplyJson(ctx, 200, ToJson(item));
            else
                GraphError(ctx, 400, "BadRequest");
        }

        private void Upload(HttpListenerContext ctx, string session)
        {
            System.Tuple<string, MemoryStream> upload;
            lock (sync) uploads.TryGetValue(session, out upload);
            if (upload == null) { GraphError(ctx, 404, "itemNotFound"); return; }
            var range = Regex.Match(ctx.Request.Headers["Content-Range"] ?? "", @"bytes (\d+)-(\d+)/(\d+)");
            if (!range.Success || long.Parse(range.Groups[1].Value) != upload.Item2.Length) { GraphError(ctx, 416, "invalidRange"); return; }
            ctx.Request.InputStream.CopyTo(upload.Item2);
            long total = long.Parse(range.Groups[3].Value);
            if (upload.Item2.Length < total)
            {
                ReplyJson(ctx, 202, new JObject { ["nextExpectedRanges"] = new JArray(upload.Item2.Length + "-") });
                return;
            }
            Item item;
            lock (sync)
            {
                uploads.Remove(session);
                item = items[upload.Item1];
                item.Content = upload.Item2.ToArray();
                item.Modified = DateTime.UtcNow;
            }
            ReplyJson(ctx, 201, ToJson(item));
        }

        /// <summary>Writes the values of a range(address='…') PATCH into the stored workbook; null clears a cell.</summary>
        private void PatchRange(HttpListenerContext ctx, Item item, string rest)
        {
            // Only the top-left cell of the address is used. Values are written from there across
            // as many rows and columns as the array holds, so 'A1:B2' with a one-by-three array
            // writes A1, B1 and C1. Graph rejects values whose size does not match the range, and
            // it also accepts formulas and number formats, which are not read here.
            var m = Regex.Match(rest, @"^(.+)/range\(address='\$?([A-Z]+)\$?(\d+)(?::\$?[A-Z]+\$?\d+)?'\)$");
            if (!m.Success) { GraphError(ctx, 400, "BadRequest"); return; }
            var values = (JArray)ReadJson(ctx)["values"];
            var stream = new MemoryStream();
            lock (sync) stream.Write(item.Content, 0, item.Content.Length);
            stream.Position = 0;
            using (var document = SpreadsheetDocument.Open(stream, true))
            {
                var sheet = document.WorkbookPart.Workbook.Descendants<Sheet>().FirstOrDefault(s => s.Name == m.Groups[1].Value);
                if (sheet == null) { GraphError(ctx, 404, "itemNotFound", "no worksheet " + m.Groups[1].Value); return; }
                var sheetData = ((WorksheetPart)document.WorkbookPart.GetPartById(sheet.Id)).Worksheet.GetFirstChild<SheetData>();
                int firstColumn = ColumnNumber(m.Groups[2].Value), firstRow = int.Parse(m.Groups[3].Value);
                for (int r = 0; r < values.Count; r++)
                    for (int c = 0; c < ((JArray)values[r]).Count; c++)
                    {
                        string reference = ColumnName(firstColumn + c) + (firstRow + r);
                        var cell = sheetData.Descendants<Cell>().FirstOrDefault(x => x.CellReference == reference);
                        var value = values[r][c];
                        if (cell == null && value.Type == JTokenType.Null) continue;
                        if (cell == null)
                        {
                            var row = sheetData.Elements<Row>().FirstOrDefault(x => x.RowIndex == (uint)(firstRow + r));
                            if (row == null) sheetData.Append(row = new Row { RowIndex = (uint)(firstRow + r) });
                            row.Append(cell = new Cell { CellReference = reference });
                        }
                        // Every value is written as a constant. Numbers become number cells, and
                        // anything else, including a boolean or a string starting with =, becomes
                        // inline text, so true is stored as the text True. Excel stores booleans
                        // as booleans and turns such a string into a formula.
                        cell.CellFormula = null;
                        cell.InlineString = null;
                        // A null clears the cell here, whereas Excel leaves a cell unchanged when
                        // values holds a null for it.
                        if (value.Type == JTokenType.Null) { cell.CellValue = null; cell.DataType = null; }
                        else if (value.Type == JTokenType.Integer || value.Type == JTokenType.Float) { cell.DataType = null; cell.CellValue = new CellValue(value.ToString()); }
                        else { cell.DataType = CellValues.InlineString; cell.CellValue = null; cell.InlineString = new InlineString(new Text((string)value)); }
                    }
            }
            lock (sync)
            {
                item.Content = stream.ToArray();
                item.Modified = DateTime.UtcNow;
            }
            ReplyJson(ctx, 200, new JObject { ["address"] = m.Groups[1].Value + "!" + m.Groups[2].Value + m.Groups[3].Value, ["values"] = values });
        }

        /// <summary>A one-page PDF naming the file and listing its worksheets.</summary>
        private static byte[] SheetListPdf(Item item)
        {
            var lines = new List<string> { item.Name };
            using (var document = SpreadsheetDocument.Open(new MemoryStream(item.Content), false))
                lines.AddRange(document.WorkbookPart.Workbook.Descendants<Sheet>().Select(s => "Sheet: " + s.Name));
            var text = new StringBuilder("BT /F1 12 Tf 50 800 Td 14 TL");
            foreach (var line in lines)
                text.Append(" (" + line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") Tj T*");
            text.Append(" ET");
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
                "<< /Length " + text.Length + " >>\nstream\n" + text + "\nendstream"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets) pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        private Item Resolve(string path)
        {
            Item current = items["root"];
            foreach (var name in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                current = items.Values.FirstOrDefault(i => i.ParentId == current.Id && string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase));
                if (current == null) return null;
            }
            return current;
        }

        private void RemoveTree(string id)
        {
            foreach (var child in items.Values.Where(i => i.ParentId == id).Select(i => i.Id).ToList())
                RemoveTree(child);
            items.Remove(id);
        }

        private JObject ToJson(Item item)
        {
            var json = new JObject
            {
                ["id"] = item.Id, ["name"] = item.Name, ["size"] = item.Content.Length,
                ["lastModifiedDateTime"] = item.Modified.ToString("yyyy-MM-ddTHH:mm:ssZ"),
                ["parentReference"] = new JObject { ["id"] = item.ParentId }
            };
            // Every file is reported with the .xlsx media type whatever its name, and no item
            // carries an eTag, a cTag or @microsoft.graph.downloadUrl, all of which Graph
            // includes.
            if (item.IsFolder) json["folder"] = new JObject { ["childCount"] = items.Values.Count(i => i.ParentId == item.Id) };
            else json["file"] = new JObject { ["mimeType"] = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet" };
            return json;
        }

        private static int ColumnNumber(string name)
        {
            int n = 0;
            foreach (char ch in name) n = n * 26 + (ch - 'A' + 1);
            return n;
        }

        private static string ColumnName(int number)
        {
            string name = "";
            for (; number > 0; number = (number - 1) / 26) name = (char)('A' + (number - 1) % 26) + name;
            return name;
        }

        private string Sign(JObject payload)
        {
            var header = new JObject { ["alg"] = "RS256", ["typ"] = "JWT", ["kid"] = "standin" };
            string input = B64Url(Encoding.UTF8.GetBytes(header.ToString(Formatting.None))) + "." + B64Url(Encoding.UTF8.GetBytes(payload.ToString(Formatting.None)));
            byte[] signature;
            lock (sync) signature = key.SignData(Encoding.ASCII.GetBytes(input), CryptoConfig.MapNameToOID("SHA256"));
            return input + "." + B64Url(signature);
        }

        private static string B64Url(byte[] data)
        {
            return Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        private static System.Collections.Specialized.NameValueCollection ReadForm(HttpListenerContext ctx)
        {
            using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                return HttpUtility.ParseQueryString(reader.ReadToEnd());
        }

        private static JObject ReadJson(HttpListenerContext ctx)
        {
            using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                return JObject.Parse(reader.ReadToEnd());
        }

        private static void TokenError(HttpListenerContext ctx, string error)
        {
            // error_codes is always empty here, whereas the identity platform lists numeric codes
            // for the failure.
            ReplyJson(ctx, 400, new JObject { ["error"] = error, ["error_description"] = error, ["error_codes"] = new JArray() });
        }

        private static void GraphError(HttpListenerContext ctx, int status, string code, string message = null)
        {
            ReplyJson(ctx, status, new JObject { ["error"] = new JObject { ["code"] = code, ["message"] = message ?? code } });
        }

        private static void ReplyJson(HttpListenerContext ctx, int status, JObject json)
        {
            Reply(ctx, status, "application/json", Encoding.UTF8.GetBytes(json.ToString(Formatting.None)));
        }

        private static void Reply(HttpListenerContext ctx, int status, string contentType, string text)
        {
            Reply(ctx, status, contentType, Encoding.UTF8.GetBytes(text));
        }

        private static void Reply(HttpListenerContext ctx, int status, string contentType, byte[] data)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = contentType;
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.OutputStream.Close();
        }
    }
}
