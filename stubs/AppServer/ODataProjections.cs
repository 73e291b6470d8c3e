// Stand-in for the application server's OData projections (…/projection/<version>/<Handler>.svc):
// entity sets kept in memory per server, create/read/update/delete, $filter/$orderby/$top/$skip/
// $expand, stream properties, and the projections' actions and functions answered from what was
// saved (ODataOperations.cs). No business logic and no checks beyond what the protocol needs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using Weltador.Stubs.AppServer;

internal static class ODataProjections
{
    private static readonly Dictionary<int, ODataStore> stores = new Dictionary<int, ODataStore>();

    public static bool TryHandle(HttpListenerContext ctx)
    {
        string path = ctx.Request.Url.AbsolutePath;
        // Only the clients' path: /<main|int>/ifsapplications/projection/<version>/<Handler>.svc
        Match served = Regex.Match(path, @"^/(main|int)/ifsapplications/projection/[^/]+/([^/]+)\.svc(?=/|$)");
        if (!served.Success) return false;
        int svc = served.Length - 4;
        ODataModel model = ODataModel.Get(served.Groups[2].Value);
        if (model == null) return false;
        ODataStore store;
        lock (stores)
        {
            int port = ctx.Request.LocalEndPoint.Port;
            if (!stores.TryGetValue(port, out store)) stores[port] = store = new ODataStore();
        }
        var request = new ODataRequest
        {
            Context = ctx,
            Model = model,
            Store = store,
            ServiceRoot = ctx.Request.Url.GetLeftPart(UriPartial.Authority) + path.Substring(0, svc + 4),
            Segments = ODataRequest.Split(path.Substring(svc + 4).Trim('/')).Select(Uri.UnescapeDataString).ToList()
        };
        try
        {
            lock (store) request.Handle();
        }
        catch (ODataException ex)
        {
            request.Error(ex.Status, ex.Message);
        }
        catch (Exception ex)
        {
            request.Error(500, ex.Message);
        }
        return true;
    }
}

namespace Weltador.Stubs.AppServer
{
    internal sealed class ODataException : Exception
    {
        internal ODataException(int status, string message) : base(message) { Status = status; }
        internal int Status { get; }
    }

    /// <summary>One request against one projection.</summary>
    internal sealed class ODataRequest
    {
        internal HttpListenerContext Context;
        internal ODataModel Model;
        internal ODataStore Store;
        internal string ServiceRoot;
        internal List<string> Segments;
        private static readonly JavaScriptSerializer json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };

        internal string Method => Context.Request.HttpMethod;

        internal string User
        {
            get
            {
                string auth = Context.Request.Headers["Authorization"];
                if (auth != null && auth.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
                {
                    // A token of the sign-in service in front: its payload names the user.
                    string payload = auth.Substring(7).Trim().Split('.')[1].Replace('-', '+').Replace('_', '/');
                    payload = payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '=');
                    return json.Deserialize<Dictionary<string, object>>(Encoding.UTF8.GetString(Convert.FromBase64String(payload)))["preferred_username"] as string;
                }
                if (auth == null || !auth.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase)) return null;
                string pair = Encoding.UTF8.GetString(Convert.FromBase64String(auth.Substring(6).Trim()));
                return Uri.UnescapeDataString(pair.Split(new[] { ':' }, 2)[0]);
            }
        }

        /// <summary>Splits a resource path on '/' outside quotes and parentheses.</summary>
        internal static List<string> Split(string path)
        {
            var parts = new List<string>();
            var current = new StringBuilder();
            int depth = 0; bool quoted = false;
            foreach (char c in path)
            {
                if (c == '\'') quoted = !quoted;
                else if (!quoted && c == '(') depth++;
                else if (!quoted && c == ')') depth--;
                if (c == '/' && depth == 0 && !quoted) { parts.Add(current.ToString()); current.Clear(); }
                else current.Append(c);
            }
            if (current.Length > 0) parts.Add(current.ToString());
            return parts;
        }

        internal static string NameOf(string segment, out string args)
        {
            int p = segment.IndexOf('(');
            args = p < 0 ? null : segment.Substring(p + 1, segment.Length - p - 2);
            return p < 0 ? segment : segment.Substring(0, p);
        }

        internal Dictionary<string, object> Body()
        {
            string text;
            using (var reader = new StreamReader(Context.Request.InputStream, Encoding.UTF8)) text = reader.ReadToEnd();
            if (string.IsNullOrWhiteSpace(text)) return new Dictionary<string, object>();
            return ODataStore.Normalize(json.DeserializeObject(text)) as Dictionary<string, object> ?? throw new ODataException(400, "The body is not a JSON object.");
        }

        internal void Handle()
        {
            // Both the service root and $metadata get the same JSON list of entity sets in this
            // stub, while an OData service answers $metadata with its CSDL metadata document.
            if (Segments.Count == 0 || Segments[0] == "$metadata")
            {
                Reply(200, "application/json", Encoding.UTF8.GetBytes(json.Serialize(new Dictionary<string, object>
                {
                    ["@odata.context"] = ServiceRoot + "/$metadata",
                    ["value"] = Model.Sets.Keys.Select(s => new Dictionary<string, object> { ["name"] = s, ["kind"] = "EntitySet", ["url"] = s }).ToList()
                })));
                return;
            }
            string args;
            string first = NameOf(Segments[0], out args);
            if (!Model.Sets.ContainsKey(first))
            {
                // An unbound function (with parentheses) or action (POST).
                Operation(first, null, null, args);
                return;
            }
            ODataType type = Model.Sets[first];
            string setName = first;
            List<ODataRow> rows = Store.Rows(Model.Handler, type.Name);
            ODataRow row = null;
            if (args != null) row = Find(type, rows, args);
            for (int i = 1; i < Segments.Count; i++)
            {
                string segment = NameOf(Segments[i], out args);
                if (row != null && type.Streams.Contains(segment) && i == Segments.Count - 1)
                {
                    StreamProperty(type, setName, row, segment);
                    return;
                }
                if (segment.Contains("."))
                {
                    Operation(segment.Substring(segment.LastIndexOf('.') + 1), type, row, args);
                    return;
                }
                if (segment == "$count" && row == null)
                {
                    Reply(200, "text/plain", Encoding.UTF8.GetBytes(Query(type, rows).Count.ToString()));
                    return;
                }
                ODataNavigation nav;
                if (row == null || !type.Navigations.TryGetValue(segment, out nav)) throw new ODataException(404, "Resource not found for the segment '" + Segments[i] + "'.");
                ODataType target = Model.Types[nav.Target];
                var parentRow = row;
                rows = Store.Rows(Model.Handler, target.Name).Where(r => nav.Matches(parentRow, r)).ToList();
                type = target;
                setName = Model.SetOf(target);
                row = nav.IsCollection ? null : rows.FirstOrDefault();
                if (nav.IsCollection && Method == "POST" && i == Segments.Count - 1)
                {
                    Create(type, setName, nav.Defaults(parentRow));
                    return;
                }
                if (nav.IsCollection && args != null) row = Find(type, rows, args);
                if (!nav.IsCollection && row == null) throw new ODataException(204, "");
            }
            if (row == null)
            {
                if (Method == "GET") ReplyCollection(type, setName, Query(type, rows));
                else if (Method == "POST") Create(type, setName, null);
                else throw new ODataException(405, "Method " + Method + " is not allowed on a collection.");
                return;
            }
            switch (Method)
            {
                case "GET":
                    ReplyEntity(type, setName, row, 200, ServiceRoot + "/$metadata#" + setName + "/$entity");
                    break;
                case "PATCH":
                case "MERGE":
                case "PUT":
                    var body = Body();
                    if (Method == "PUT") row.Values.Keys.Where(k => !type.IsKey(k) && !body.ContainsKey(k)).ToList().ForEach(k => row.Values[k] = null);
                    foreach (var p in body.Where(p => !p.Key.Contains("@") && !type.Navigations.ContainsKey(p.Key))) row.Values[p.Key] = p.Value;
                    row.Version++;
                    Context.Response.AddHeader("ETag", row.ETag);
                    Reply(204, null, null);
                    break;
                case "DELETE":
                    Store.Rows(Model.Handler, type.Name).Remove(row);
                    Reply(204, null, null);
                    break;
                default:
                    throw new ODataException(405, "Method " + Method + " is not allowed on an entity.");
            }
        }

        private ODataRow Find(ODataType type, List<ODataRow> rows, string keyText)
        {
            var key = type.ParseKey(keyText);
            return rows.FirstOrDefault(r => type.Keys.All(k => ODataFilter.Compare(r.Get(k.Name), key[k.Name]) == 0))
                ?? throw new ODataException(404, "No " + type.Name + " with key (" + keyText + ").");
        }

        private void Create(ODataType type, string setName, Dictionary<string, object> defaults)
        {
            var body = Body();
            var row = new ODataRow();
            if (defaults != null) foreach (var d in defaults) row.Values[d.Key] = d.Value;
            foreach (var p in body.Where(p => !p.Key.Contains("@"))) row.Values[p.Key] = p.Value;
            Store.Complete(Model.Handler, type, row);
            ReportTemplateDefaults(type, row);
            LovRequest(type, row);
            // The report folders are saved whole, numbered from 0 at each save: the first starts the structure anew.
            if (type.Name == "XlrReportStructure" && ODataFilter.Compare(row.Get("PathId"), 0m) == 0)
                Store.Rows(Model.Handler, type.Name).Clear();
            Store.Rows(Model.Handler, type.Name).Add(row);
            string id = ServiceRoot + "/" + EntityId(type, setName, row);
            Context.Response.AddHeader("Location", id);
            Context.Response.AddHeader("OData-EntityId", id);
            ReplyEntity(type, setName, row, 201, ServiceRoot + "/$metadata#" + setName + "/$entity");
        }

        /// <summary>
        /// What the server does with a request for an item's list of values: its answer (ReturnObjkeyValue) keys the
        /// item's list definition, the XlrLovDisplayItem rows whose ParentObjkey is the item's id, posted as the
        /// server's other rows are; an item with none lists its own values under its name.
        /// </summary>
        private void LovRequest(ODataType type, ODataRow row)
        {
            string item = (row.Get("DimensionItemId") ?? row.Get("FactItemId")) as string;
            if (Model.Handler != "BrClientReportExecutionHandler" || type.Name != "XlrLovRequest" || item == null)
                return;
            row.Values["ReturnObjkeyValue"] = item;
            var displayItems = Store.Rows(Model.Handler, "XlrLovDisplayItem");
            if (displayItems.Any(d => Equals(d.Get("ParentObjkey"), item)))
                return;
            var display = new ODataRow();
            display.Values["ParentObjkey"] = item;
            display.Values["DimensionItemId"] = row.Get("DimensionItemId");
            display.Values["FactItemId"] = row.Get("FactItemId");
            display.Values["DisplayOrder"] = 1m;
            display.Values["LovHeaderText"] = Store.Rows("BrClientReportDesignHandler", "XlrFactMapDimItem").Where(d => Equals(d.Get("DimensionItemId"), item))
                .Concat(Store.Rows("BrClientReportDesignHandler", "XlrFactMapItem").Where(f => Equals(f.Get("FactItemId"), item))).Select(i => i.Get("UserDefinedName")).FirstOrDefault() ?? item;
            Store.Complete(Model.Handler, Model.Types["XlrLovDisplayItem"], display);
            displayItems.Add(display);
        }

        /// <summary>Entities of a report template: the server stores them as not system defined.</summary>
        private static readonly HashSet<string> TemplateParts = new HashSet<string> { "XlrTemplate", "XlrTemplateFile", "XlrTemplateParameter", "Dsod", "DsodSet",
            "DsodStructureRequest", "DsodDisplayItem", "DsodCriteria", "DsodGrouping", "DsodSorting" };

        /// <summary>
        /// What the server does with a new part of a report template: SystemDefined defaults to
        /// false, a template saved with DeleteBeforeSave replaces the one stored under its id (its
        /// parts too), and a template refers to its (newest) file through FileId, whichever of the
        /// two is stored first.
        /// </summary>
        private void ReportTemplateDefaults(ODataType type, ODataRow row)
        {
            if (Model.Handler != "BrClientReportExecutionHandler" || !TemplateParts.Contains(type.Name))
                return;
            if (row.Get("SystemDefined") == null)
                row.Values["SystemDefined"] = false;
            object templateId = row.Get("TemplateId");
            if (type.Name == "XlrTemplate" && Equals(row.Get("DeleteBeforeSave"), true))
                foreach (string part in TemplateParts)
                    Store.Rows(Model.Handler, part).RemoveAll(r => Equals(r.Get("TemplateId"), templateId));
            if (type.Name == "XlrTemplateFile")
            {
                foreach (var template in Store.Rows(Model.Handler, "XlrTemplate").Where(r => Equals(r.Get("TemplateId"), templateId)))
                    template.Values["FileId"] = row.Get("FileId");
            }
            else if (type.Name == "XlrTemplate" && row.Get("FileId") == null)
            {
                var file = Store.Rows(Model.Handler, "XlrTemplateFile").Where(r => Equals(r.Get("TemplateId"), templateId)).OrderBy(r => r.Get("FileId") as decimal?).LastOrDefault();
                if (file != null)
                    row.Values["FileId"] = file.Get("FileId");
            }
        }

        private void StreamProperty(ODataType type, string setName, ODataRow row, string name)
        {
            if (Method == "GET")
            {
                ODataStream stream = Store.Stream(row, name);
                if (stream == null) throw new ODataException(204, "");
                Reply(200, stream.ContentType, stream.Content);
            }
            else if (Method == "PUT" || Method == "PATCH" || Method == "POST")
            {
                using (var ms = new MemoryStream())
                {
                    Context.Request.InputStream.CopyTo(ms);
                    row.Streams[name] = new ODataStream { Content = ms.ToArray(), ContentType = Context.Request.ContentType ?? "application/octet-stream" };
                }
                row.Version++;
                Context.Response.AddHeader("ETag", row.ETag);
                Reply(204, null, null);
            }
            else throw new ODataException(405, "Method " + Method + " is not allowed on a stream.");
        }

        private void Operation(string name, ODataType type, ODataRow row, string args)
        {
            var parameters = args != null ? ODataFilter.ParseArguments(args) : Method == "POST" ? Body() : new Dictionary<string, object>();
            object result;
            if (!ODataOperations.Invoke(this, name, type, row, parameters, out result)) throw new ODataException(501, "The stand-in does not offer the operation " + name + ".");
            if (result == ODataOperations.NoContent)
            {
                Reply(204, null, null);
            }
            else if (result is ODataEntityResult e)
            {
                ReplyEntity(e.Type, Model.SetOf(e.Type), e.Row, 200, ServiceRoot + "/$metadata#" + Model.SetOf(e.Type) + "/$entity");
            }
            else
            {
                Reply(200, "application/json", Encoding.UTF8.GetBytes(json.Serialize(new Dictionary<string, object> { ["@odata.context"] = ServiceRoot + "/$metadata#Edm.String", ["value"] = result })));
            }
        }

        private List<ODataRow> Query(ODataType type, List<ODataRow> rows)
        {
            var q = Context.Request.QueryString;
            IEnumerable<ODataRow> result = rows;
            if (q["$filter"] != null)
            {
                var filter = ODataFilter.Parse(q["$filter"]);
                result = result.Where(r => Equals(filter(r), true));
            }
            if (q["$orderby"] != null)
            {
                IOrderedEnumerable<ODataRow> ordered = null;
                foreach (var part in q["$orderby"].Split(','))
                {
                    var words = part.Trim().Split(' ');
                    string property = words[0];
                    bool desc = words.Length > 1 && words[1] == "desc";
                    var comparer = Comparer<object>.Create(ODataFilter.Compare);
                    ordered = ordered == null
                        ? (desc ? result.OrderByDescending(r => r.Get(property), comparer) : result.OrderBy(r => r.Get(property), comparer))
                        : (desc ? ordered.ThenByDescending(r => r.Get(property), comparer) : ordered.ThenBy(r => r.Get(property), comparer));
                }
                result = ordered;
            }
            if (q["$skip"] != null) result = result.Skip(int.Parse(q["$skip"]));
            if (q["$top"] != null) result = result.Take(int.Parse(q["$top"]));
            return result.ToList();
        }

        /// <summary>The entity's id and edit link, relative to the service root the client addressed.</summary>
        internal string EntityId(ODataType type, string setName, ODataRow row)
        {
            return setName + type.KeyString(row);
        }

        internal Dictionary<string, object> EntityJson(ODataType type, string setName, ODataRow row, IEnumerable<string> expand)
        {
            string id = EntityId(type, setName, row);
            var o = new Dictionary<string, object>
            {
                ["@odata.type"] = "#WeltadorApp." + Model.Handler + "." + type.Name,
                ["@odata.id"] = id,
                ["@odata.editLink"] = id,
                ["@odata.etag"] = row.ETag
            };
            // Every saved property is copied because this stub never reads $select; an OData
            // service returns only the properties named in $select.
            foreach (var v in row.Values) o[v.Key] = v.Value;
            foreach (var s in type.Streams)
            {
                o[s + "@odata.mediaEditLink"] = id + "/" + s;
                o[s + "@odata.mediaReadLink"] = id + "/" + s;
                ODataStream stream;
                if (row.Streams.TryGetValue(s, out stream)) o[s + "@odata.mediaContentType"] = stream.ContentType;
            }
            foreach (var name in expand ?? Enumerable.Empty<string>())
            {
                ODataNavigation nav;
                if (!type.Navigations.TryGetValue(name, out nav)) throw new ODataException(400, "Unknown navigation " + name + ".");
                var target = Model.Types[nav.Target];
                var related = Store.Rows(Model.Handler, target.Name).Where(r => nav.Matches(row, r)).Select(r => (object)EntityJson(target, Model.SetOf(target), r, null)).ToList();
                o[name] = nav.IsCollection ? (object)related : related.FirstOrDefault();
            }
            return o;
        }

        private IEnumerable<string> Expand()
        {
            string e = Context.Request.QueryString["$expand"];
            return e == null ? null : e.Split(',').Select(s => s.Trim()).Where(s => s.Length > 0);
        }

        private void ReplyEntity(ODataType type, string setName, ODataRow row, int status, string contextUrl)
        {
            var o = EntityJson(type, setName, row, Expand());
            var ordered = new Dictionary<string, object> { ["@odata.context"] = contextUrl };
            foreach (var p in o) ordered[p.Key] = p.Value;
            Context.Response.AddHeader("ETag", row.ETag);
            Reply(status, "application/json;odata.metadata=minimal", Encoding.UTF8.GetBytes(json.Serialize(ordered)));
        }

        private void ReplyCollection(ODataType type, string setName, List<ODataRow> rows)
        {
            var expand = Expand();
            var body = new Dictionary<string, object>
            {
                ["@odata.context"] = ServiceRoot + "/$metadata#" + setName,
                ["value"] = rows.Select(r => EntityJson(type, setName, r, expand)).ToList()
            };
            Reply(200, "application/json;odata.metadata=minimal", Encoding.UTF8.GetBytes(json.Serialize(body)));
        }

        internal void Error(int status, string message)
        {

            if (status == 204) { Reply(204, null, null); return; }
            var body = new Dictionary<string, object> { ["error"] = new Dictionary<string, object> { ["code"] = status.ToString(), ["message"] = message } };
            Reply(status, "application/json", Encoding.UTF8.GetBytes(json.Serialize(body)));
        }

        private void Reply(int status, string contentType, byte[] body)
        {
            var response = Context.Response;
            response.StatusCode = status;
            response.AddHeader("OData-Version", "4.0");
            if (contentType != null) response.ContentType = contentType;
            if (body != null && status != 204)
            {
                response.ContentLength64 = body.Length;
                response.OutputStream.Write(body, 0, body.Length);
            }
            response.Close();
        }
    }
}
