// Stand-in for the application server, a large business server that can't be had here. It answers
// what the client's ElredorConnection (004) sends, keeps the rows clients save, logs every call and
// carries no business logic. A licence query is always refused: an activity naming a licence (or
// ControlBrAccess.BrAccessGranted) gets __RESULT 'FALSE', a block's licence out bind (its name holds
// "licen") gets 0 or FALSE.
//
// Protocol: HTTP on 127.0.0.1:<port>. Bodies are 052 buffers (ElredorBuffer, binary form, no header);
// a refused call is answered with the items ERROR (AUTHENTICATION|FAULT) and MESSAGE.
//   POST .../elredor/logon      USER, PASSWORD, LANGUAGE, CAPABILITIES    -> SESSION, USER, TIMEOUT, CLIENT_ID,
//                               CAPABILITIES (all the client offers)
//   POST .../elredor/invoke     SESSION (or USER+PASSWORD), INTERFACE, OPERATION, LANGUAGE, RUN_AS,
//                               CALLER_INFO, GATEWAY, BODY (type R.B64: the request row's bytes)
//                               -> BODY (the answered row's bytes)
//   POST .../elredor/heartbeat  SESSION          POST .../elredor/logoff SESSION
//   GET  / (or .../fndext/clientgateway/)  200, the login dialog's probe of the server address
//   GET  .../fndext/soapgateway?test=true  <OK/>, the availability ping of 057's ApplicationServerUtils
//   /main|int/ifsapplications/projection/<version>/<Handler>.svc/...  the OData projections (ODataProjections.cs)
//   set-up for runs in another process: POST /admin/user (USER, PASSWORD),
//   POST /admin/plsql (STATEMENT and one item per out bind name=value), POST /admin/rows (STATEMENT
//   and one compound item ROW per row, holding one item per column name=value; type N gives a number,
//   B a boolean, else text: what SetPlsqlRows does in-process), POST /admin/activity (INTERFACE,
//   OPERATION and one item per attribute name=value, typed as for rows: what SetActivityAnswer does
//   in-process), POST /admin/facts (FACT, a fact map id, and its rows as for /admin/rows, one column per fact
//   or dimension item id: what FactTables.Set does in-process), POST /admin/keys (INTERFACE, KEYS: its rows' key
//   columns, comma-separated: what SetKeys does in-process), GET /admin/log (one call per line)
// Answers: AnonymousAccess.ChangePassword changes a user's password (USER_NAME, OLD_PASSWORD,
// NEW_PASSWORD); AnonymousAccess.ListEnabledForLogin gives the login dialog the languages set up
// (SetLanguages; none set up: the one language the client sends, else en-US) in __RESULT, one row
// each with the code in its fourth column; ClientApplication.IdentifyCurrentUser names the logged-on user,
// and so does AiimJobUtilityManagement.GetElredorSessionUser (in __RESULT); AiimJobUtilityManagement.
// SetUserPropertyValue keeps a property of a user (Identifier, Name, Value) and GetUserPropertyValue
// (ElredorUser, Name) gives it back in __RESULT (empty when none was set); AiimJobManagement.
// GetJobDescription (JobId) gives the DESCRIPTION of the job row kept for that interface; DocumentOperationsManagement.
// CreateNewDocument keeps the new document's title and first issue (Preliminary, revision number 1, sheet 1 of 1) for DocumentTitleManagement and
// DocumentIssueManagement, as their saves keep them, with the values of the call; DocumentStructureManagement.
// ImportDocStructures gives each structure row the keys of the issues at its position in SuperDocIssues (DOC_*) and
// SubDocIssues (SUB_DOC_*) before it keeps them as any Import call (not the issues); DocumentFileManagement.PutFile
// keeps the file's row, a new file of an issue with the issue's next FILE_NO; DocumentFileManagement.CreateNewRevision
// keeps a new revision of an issue from its old one (next REV_NO; the call's revision, or that number given none; the old
// one's values with COPY_REC 1) and CopyInfo copies the old revision's kept structures and files to it as the call asks;
// DocumentIssueManagement.GetLatestRevision gives the revision of an issue's kept row with the highest REV_NO; AccessPlsql.Invoke
// fills the OUT/IN_OUT binds of each block from the values set up for that block (SetPlsqlAnswer)
// and gives a select the rows set up for it (SetPlsqlRows; all of them, MAX_ROWS/SKIP_ROWS are not
// applied; a SELECT count(*) with none set up gets one row with 0, as an empty table's count). Rows sent with a state (Create/Modify/Remove, at top level or in an array attribute) are
// kept per interface (not those of a query-type call, named Get*, Query*, List*, Populate*, Prepare*, Check*)
// and answered without their state; one with the key of a kept row (its interface's key columns set up) replaces
// that row, the columns it leaves out keeping their values. An Import* call keeps the rows of its first array, not its parameters row nor the rows its other arrays refer to: a row
// that a kept row already holds (each non-empty value it sends equal, each row of its arrays held by one of the kept
// row's) is answered unchanged and not kept again, a row with the key of a kept row (its interface's key columns set
// up) replaces that row, nested rows included (the columns it leaves out keep their values), and is answered as
// modified, a row kept anew is answered with its state (as added). A query (a request row with a RESULT array or a CONDITION) gets the rows kept
// for its interface in RESULT, those that hold the values the condition row carries (in its attributes or
// as =, /= and like tests of its condition tree, % any text, _ one character); a row sent without a state but with an OBJID gets the kept row,
// and so does a Get* call's row with nothing set up for its operation and a value in each of its interface's key columns.
// Values set up with SetActivityAnswer are put into the reply of that operation (a text value the row
// does not hold, such as __RESULT, typed as the row's binds ask: Alpha if they are Alpha, else Text; AnonymousAccess
// operations without such values are refused as not offered); a table body (rows at top level, as
// ElredorDataTable writes itself) gets them in each of its rows. Anything else is echoed.
// Start: mono stubs/AppServer/bin/Debug/AppServer.exe port=8765 user=NAME:PASSWORD
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Weltador.Elredor.Buffer;

namespace Weltador.Stubs.AppServer
{
    public sealed class AppServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly object sync = new object();
        private readonly Dictionary<string, string> users = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> sessions = new Dictionary<string, string>();
        private readonly Dictionary<string, Dictionary<string, object>> plsqlAnswers = new Dictionary<string, Dictionary<string, object>>();
        private readonly Dictionary<string, List<List<KeyValuePair<string, object>>>> plsqlRows = new Dictionary<string, List<List<KeyValuePair<string, object>>>>();
        private readonly Dictionary<string, Dictionary<string, object>> activityAnswers = new Dictionary<string, Dictionary<string, object>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, List<List<Tok>>> savedRows = new Dictionary<string, List<List<Tok>>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string[]> keyColumns = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> log = new List<string>();
        private readonly Dictionary<string, string> userProperties = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> languages = new List<string>();
        private Thread thread;

        /// <summary>Session time-out handed to the client's heartbeat, in milliseconds.</summary>
        public long SessionTimeout = 600000;

        public int Port { get; private set; }
        public string Url { get { return "http://127.0.0.1:" + Port + "/"; } }

        /// <summary>Starts the server on 127.0.0.1; port 0 takes a free port.</summary>
        public static AppServer Start(int port)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            AppServer server = new AppServer();
            server.Port = port;
            server.listener.Prefixes.Add(server.Url);
            server.listener.Start();
            server.thread = new Thread(server.Serve) { IsBackground = true, Name = "AppServer" };
            server.thread.Start();
            return server;
        }

        public void AddUser(string user, string password)
        {
            lock (sync) users[user] = password;
        }

        /// <summary>Values of the out binds the block answers with (matched on the block's text, blanks ignored).</summary>
        public void SetPlsqlAnswer(string statement, IDictionary<string, object> outBinds)
        {
            lock (sync) plsqlAnswers[Normalize(statement)] = new Dictionary<string, object>(outBinds, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>The rows a select answers with (columns in the order of each dictionary).</summary>
        public void SetPlsqlRows(string statement, params IDictionary<string, object>[] rows)
        {
            lock (sync) plsqlRows[Normalize(statement)] = rows.Select(r => r.ToList()).ToList();
        }

        /// <summary>The key columns of an interface's rows: a saved or imported row with the key of a kept row replaces it.</summary>
        public void SetKeys(string intface, params string[] columns)
        {
            lock (sync) keyColumns[intface] = columns;
        }

        /// <summary>The language codes (such as en-US) offered at log-on.</summary>
        public void SetLanguages(params string[] codes)
        {
            lock (sync) { languages.Clear(); languages.AddRange(codes); }
        }

        /// <summary>Attribute values put into the reply row of an activity operation.</summary>
        public void SetActivityAnswer(string intface, string operation, IDictionary<string, object> values)
        {
            lock (sync) activityAnswers[intface + "." + operation] = new Dictionary<string, object>(values, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>The calls received so far, one line each.</summary>
        public IList<string> Log
        {
            get { lock (sync) return log.ToList(); }
        }

        public void Stop()
        {
            try { listener.Stop(); listener.Close(); } catch (ObjectDisposedException) { }
        }

        public void Dispose()
        {
            Stop();
        }

        public static void Main(string[] args)
        {
            int port;
            if (!int.TryParse(ConfigurationManager.AppSettings["port"], out port))
                port = 8765;
            List<string[]> startUsers = new List<string[]>();
            for (int i = 0; i < args.Length; i++)
            {
                string a = args[i];
                if (a == "--port" && i + 1 < args.Length) port = int.Parse(args[++i]);
                else if (a.StartsWith("port=")) port = int.Parse(a.Substring(5));
                else if (a.StartsWith("user=") && a.Contains(":"))
                    startUsers.Add(a.Substring(5).Split(new[] { ':' }, 2));
            }
            AppServer server = Start(port);
            foreach (string[] u in startUsers)
                server.AddUser(u[0], u[1]);
            server.echo = true;
            Console.WriteLine("AppServer stand-in listening on " + server.Url);
            server.thread.Join();
        }

        private bool echo;

        private void Write(string line)
        {
            lock (sync) log.Add(line);
            if (echo) Console.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + line);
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
                // Each answer closes its connection: Mono's listener drops a kept-alive connection
                // after 15 idle seconds, while clients keep it longer and may send on it as it closes.
                ctx.Response.KeepAlive = false;
                string path = ctx.Request.Url.AbsolutePath;
                if (path.Contains("/projection/"))
                {
                    Write("ODATA " + ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery);
                    if (!ODataProjections.TryHandle(ctx))
                        Reply(ctx, 404, Encoding.UTF8.GetBytes("no such projection"));
                    return;
                }
                byte[] body;
                using (MemoryStream ms = new MemoryStream())
                {
                    ctx.Request.InputStream.CopyTo(ms);
                    body = ms.ToArray();
                }
                if (path.StartsWith("/admin/"))
                {
                    Reply(ctx, 200, Admin(path.Substring(7), body));
                    return;
                }
                int at = path.IndexOf("/elredor/", StringComparison.OrdinalIgnoreCase);
                if (at < 0)
                {
                    bool root = path == "/" || path.EndsWith("/fndext/clientgateway/");
                    bool ping = path.EndsWith("/fndext/soapgateway") && ctx.Request.QueryString["test"] == "true";
                    Reply(ctx, root || ping ? 200 : 404, Encoding.UTF8.GetBytes(ping ? "<OK/>" : root ? "Application server stand-in" : "Not found"));
                    return;
                }
                ElredorBuffer request = new ElredorBuffer();
                request.LoadBytes(body);
                ElredorBuffer answer;
                try
                {
                    answer = Call(path.Substring(at + 9).Trim('/').ToLowerInvariant(), request);
                }
                catch (RefusedException e)
                {
                    Write("  refused: " + e.Message);
                    answer = new ElredorBuffer();
                    answer.Add(new ElredorItem("ERROR", null, null, e.Kind));
                    answer.Add(new ElredorItem("MESSAGE", null, null, e.Message));
                }
                Reply(ctx, 200, answer.SaveBytes());
            }
            catch (Exception e)
            {
                Write("  failed: " + e.Message);
                ElredorBuffer answer = new ElredorBuffer();
                answer.Add(new ElredorItem("ERROR", null, null, "FAULT"));
                answer.Add(new ElredorItem("MESSAGE", null, null, e.Message));
                try { Reply(ctx, 200, answer.SaveBytes()); } catch (Exception) { }
            }
        }

        private static void Reply(HttpListenerContext ctx, int status, byte[] data)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.OutputStream.Close();
        }

        private sealed class RefusedException : Exception
        {
            public readonly string Kind;
            public RefusedException(string kind, string message) : base(message) { Kind = kind; }
        }

        private static string Item(ElredorBuffer buffer, string name)
        {
            string value;
            return buffer.TryGetItemValue(name, out value) ? value : null;
        }

        private ElredorBuffer Call(string kind, ElredorBuffer request)
        {
            ElredorBuffer answer = new ElredorBuffer();
            switch (kind)
            {
                case "logon":
                    {
                        string user = Logon(Item(request, "USER"), Item(request, "PASSWORD"));
                        string session = Guid.NewGuid().ToString("N");
                        lock (sync) sessions[session] = user;
                        Write("LOGON " + user + " language=" + Item(request, "LANGUAGE"));
                        answer.Add(new ElredorItem("SESSION", null, null, session));
                        answer.Add(new ElredorItem("USER", null, null, user));
                        answer.Add(new ElredorItem("TIMEOUT", null, null, SessionTimeout.ToString(CultureInfo.InvariantCulture)));
                        answer.Add(new ElredorItem("CLIENT_ID", null, null, session.Substring(0, 8)));
                        // every capability the client offers is supported
                        if (Item(request, "CAPABILITIES") != null)
                            answer.Add(new ElredorItem("CAPABILITIES", null, null, Item(request, "CAPABILITIES")));
                        return answer;
                    }
                case "heartbeat":
                    Write("HEARTBEAT " + SessionUser(request));
                    return answer;
                case "logoff":
                    {
                        string user = SessionUser(request);
                        lock (sync) sessions.Remove(Item(request, "SESSION") ?? "");
                        Write("LOGOFF " + user);
                        return answer;
                    }
                case "invoke":
                    return Invoke(request, answer);
            }
            throw new RefusedException("FAULT", "Unknown call '" + kind + "'");
        }

        private string Logon(string user, string password)
        {
            string known;
            lock (sync)
            {
                if (string.IsNullOrEmpty(user) || !users.TryGetValue(user, out known) || known != (password ?? ""))
                    throw new RefusedException("AUTHENTICATION", "Invalid user name or password for '" + user + "'");
            }
            return user;
        }

        private string SessionUser(ElredorBuffer request)
        {
            string session = Item(request, "SESSION");
            string user;
            if (session != null)
            {
                lock (sync)
                    if (sessions.TryGetValue(session, out user))
                        return user;
                throw new RefusedException("AUTHENTICATION", "Session has ended, log on again");
            }
            if (Item(request, "USER") != null)
                return Logon(Item(request, "USER"), Item(request, "PASSWORD"));
            return null;
        }

        private static bool IsLicenceQuery(string text)
        {
            return text != null && text.IndexOf("licen", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private ElredorBuffer Invoke(ElredorBuffer request, ElredorBuffer answer)
        {
            string intface = Item(request, "INTERFACE");
            string operation = Item(request, "OPERATION");
            string user = SessionUser(request);
            Write("INVOKE " + (user ?? "(anonymous)") + " " + intface + "." + operation
                + (Item(request, "RUN_AS") != null ? " run-as=" + Item(request, "RUN_AS") : ""));
            if (user == null && intface != "AnonymousAccess")
                throw new RefusedException("AUTHENTICATION", "Not logged on");
            // A licence query (ControlBrAccess.BrAccessGranted, or any call naming a licence) is
            // answered "not granted", whatever was set up.
            bool licenceQuery = IsLicenceQuery(intface) || IsLicenceQuery(operation) || intface == "ControlBrAccess";

            string body = Item(request, "BODY");
            List<Tok> top = RowBuffer.Parse(string.IsNullOrEmpty(body) ? new byte[0] : Convert.FromBase64String(body));
            Entry row = RowBuffer.TopRow(top);
            if (RowBuffer.IsTable(top))
            {
                // A table body (ElredorDataTable.SaveBytes): each row gets what a row body would.
                Dictionary<string, object> values;
                lock (sync) activityAnswers.TryGetValue(intface + "." + operation, out values);
                foreach (Entry r in RowBuffer.Entries(top[0].Group))
                    if (r.Block != null && licenceQuery)
                        RowBuffer.Set(r.Block, "__RESULT", "A", "FALSE", null);
                    else if (r.Block != null && values != null)
                        foreach (KeyValuePair<string, object> v in values)
                            SetValue(r.Block, v.Key, v.Value, TextType(r.Block));
                answer.Add(new ElredorItem("BODY", "R.B64", null, Convert.ToBase64String(RowBuffer.Write(top))));
            }
            else if (row != null && row.Block != null)
            {
                List<Tok> attrs = row.Block;
                if (licenceQuery)
                {
                    RowBuffer.Set(attrs, "__RESULT", "A", "FALSE", null);
                    Write("  LICENCE REFUSED");
                }
                else if (intface == "AccessPlsql" && operation == "Invoke")
                    Plsql(attrs);
                else if (intface == "ClientApplication" && operation == "IdentifyCurrentUser")
                {
                    RowBuffer.Set(attrs, "IDENTITY", "A", user, null);
                    RowBuffer.Set(attrs, "DESCRIPTION", "A", user, null);
                    RowBuffer.Set(attrs, "DIRECTORY_ID", "A", user, null);
                }
                else if (intface == "AnonymousAccess" && operation == "ChangePassword")
                {
                    string name = RowBuffer.Value(attrs, "USER_NAME");
                    Logon(name, RowBuffer.Value(attrs, "OLD_PASSWORD"));
                    AddUser(name, RowBuffer.Value(attrs, "NEW_PASSWORD") ?? "");
                    Write("  PASSWORD CHANGED " + name);
                }
                else if (intface == "AnonymousAccess" && operation == "ListEnabledForLogin")
                    Languages(attrs, Item(request, "LANGUAGE"));
                else if (intface == "AiimJobManagement" && operation == "GetJobDescription")
                {
                    string jobId = RowBuffer.Value(attrs, "JOB_ID");
                    List<Tok> job;
                    lock (sync)
                    {
                        List<List<Tok>> kept;
                        job = savedRows.TryGetValue(intface, out kept) ? kept.Select(k => RowBuffer.Entries(k)[0].Block).FirstOrDefault(k => RowBuffer.Value(k, "JOB_ID") == jobId) : null;
                    }
                    RowBuffer.Set(attrs, "__RESULT", TextType(attrs), job == null ? null : RowBuffer.Value(job, "DESCRIPTION"), null);
                }
                else if (intface == "DocumentOperationsManagement" && operation == "CreateNewDocument")
                    CreateNewDocument(attrs);
                else if (intface == "DocumentFileManagement" && operation == "CreateNewRevision")
                    CreateNewRevision(attrs);
                else if (intface == "DocumentFileManagement" && operation == "CopyInfo")
                    CopyInfo(attrs);
                else if (intface == "DocumentIssueManagement" && operation == "GetLatestRevision")
                    RowBuffer.Set(attrs, "__RESULT", TextType(attrs), IssueRows("DocumentIssue", attrs, null).OrderBy(k => Number(k, "REV_NO")).Select(k => ValueOf(k, "DOC_REV")).LastOrDefault() ?? "", null);
                else if (intface == "DocumentStructureManagement" && operation == "ImportDocStructures")
                {
                    StructureKeys(attrs);
                    Keep(intface, row, true);
                }
                else if (intface == "DocumentFileManagement" && operation == "PutFile")
                {
                    FileNumber(attrs);
                    Keep(intface, row, false);
                }
                else if (intface == "AiimJobUtilityManagement" && operation == "GetElredorSessionUser")
                    RowBuffer.Set(attrs, "__RESULT", TextType(attrs), user, null);
                else if (intface == "AiimJobUtilityManagement" && operation == "SetUserPropertyValue")
                {
                    string key = RowBuffer.Value(attrs, "IDENTIFIER") + "/" + RowBuffer.Value(attrs, "NAME");
                    lock (sync) userProperties[key] = RowBuffer.Value(attrs, "VALUE");
                    Write("  USER PROPERTY " + key + "=" + RowBuffer.Value(attrs, "VALUE"));
                }
                else if (intface == "AiimJobUtilityManagement" && operation == "GetUserPropertyValue")
                {
                    string value;
                    lock (sync) userProperties.TryGetValue(RowBuffer.Value(attrs, "ELREDOR_USER") + "/" + RowBuffer.Value(attrs, "NAME"), out value);
                    RowBuffer.Set(attrs, "__RESULT", TextType(attrs), value ?? "", null);
                }
                else
                {
                    Dictionary<string, object> values;
                    lock (sync) activityAnswers.TryGetValue(intface + "." + operation, out values);
                    if (values == null && intface == "AnonymousAccess")
                        throw new RefusedException("FAULT", intface + "." + operation + " is not offered by this server");
                    if (values != null)
                        foreach (KeyValuePair<string, object> v in values)
                            SetValue(attrs, v.Key, v.Value, TextType(attrs));
                    if (RowBuffer.Attr(attrs, "RESULT") != null || RowBuffer.Attr(attrs, "CONDITION") != null)
                        Query(intface, attrs);
                    else if (StateOf(row) == null && KeyOf(row) != null && KeyOf(row).StartsWith("OBJID="))
                        Fetch(intface, row, false);
                    else if (values == null && (operation ?? "").StartsWith("Get"))
                        Fetch(intface, row, true);
                    else if (!System.Text.RegularExpressions.Regex.IsMatch(operation ?? "", "^(Get|Query|List|Populate|Prepare|Check)"))
                        Keep(intface, row, (operation ?? "").StartsWith("Import"));
                }
                answer.Add(new ElredorItem("BODY", "R.B64", null, Convert.ToBase64String(RowBuffer.Write(top))));
            }
            return answer;
        }

        /// <summary>A set-up item's value as SetPlsqlRows/SetActivityAnswer take it: type N a number, B a boolean, else text.</summary>
        private static object Typed(ElredorItem item)
        {
            return item.Value == null ? null
                : item.Type == "N" ? (object)decimal.Parse(item.Value, CultureInfo.InvariantCulture)
                : item.Type == "B" ? (object)(item.Value == "TRUE") : item.Value;
        }

        /// <summary>
        /// The type of a text answer that the caller's row does not hold yet, as its binds ask: Alpha where
        /// the row binds its text as Alpha only, else Text (the callers' proxies bind text as Text and
        /// read the answer back as Text).
        /// </summary>
        private static string TextType(List<Tok> attrs)
        {
            List<string> types = RowBuffer.Entries(attrs).Select(e => e.Type).ToList();
            return types.Any(t => t == "A" || t == "LPA") && !types.Any(t => t == "T" || t == "LPT") ? "A" : "T";
        }

        private static void SetValue(List<Tok> attrs, string name, object value, string textType = "A")
        {
            if (value is byte[])
                RowBuffer.Set(attrs, name, "R.B64", null, (byte[])value);
            else if (value is bool)
                RowBuffer.Set(attrs, name, "B", (bool)value ? "TRUE" : "FALSE", null);
            else if (value is IConvertible && !(value is string))
                RowBuffer.Set(attrs, name, "N", Convert.ToString(value, CultureInfo.InvariantCulture), null);
            else
                RowBuffer.Set(attrs, name, textType, value == null ? null : value.ToString(), null);
        }

        private static string Text(object value)
        {
            if (value == null) return null;
            if (value is bool) return (bool)value ? "TRUE" : "FALSE";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static string Normalize(string statement)
        {
            return string.Join(" ", (statement ?? "").Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>Each COMMAND row: its OUT and IN_OUT binds get the values set up for its block.</summary>
        private void Plsql(List<Tok> attrs)
        {
            Entry commands = RowBuffer.Attr(attrs, "COMMANDS");
            if (commands == null || commands.Block == null)
                return;
            foreach (Entry command in RowBuffer.Entries(commands.Block))
            {
                List<Tok> cattrs = command.Block;
                if (cattrs == null) continue;
                string statement = RowBuffer.Value(cattrs, "STATEMENT");
                Write("  PLSQL " + Normalize(statement));
                bool licenceQuery = IsLicenceQuery(statement);
                Dictionary<string, object> values;
                List<List<KeyValuePair<string, object>>> rows;
                lock (sync)
                {
                    plsqlAnswers.TryGetValue(Normalize(statement), out values);
                    plsqlRows.TryGetValue(Normalize(statement), out rows);
                }
                // a count over rows nothing was set up for counts an empty table: one row with 0
                if (rows == null && Normalize(statement).StartsWith("SELECT count(*) FROM ", StringComparison.OrdinalIgnoreCase))
                    rows = new List<List<KeyValuePair<string, object>>> { new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>("COUNT(*)", 0) } };
                if (rows != null)
                    RowBuffer.Set(cattrs, "RESULT", "R.B64", null, SelectResult(rows));
                byte[] binds = RowBuffer.Binary(cattrs, "BIND_VARIABLES");
                if (binds == null || binds.Length == 0)
                    continue;
                ElredorBuffer bindBuffer = new ElredorBuffer();
                bindBuffer.LoadBytes(binds);
                for (int i = 0; i < bindBuffer.Count; i++)
                {
                    ElredorItem bind = bindBuffer[i];
                    object value;
                    if (bind.Status != "IN" && licenceQuery && IsLicenceQuery(bind.Name))
                    {
                        // the licence out bind of a block always says "not licensed"
                        bind.Value = bind.Type == "N" || bind.Type == "I" || bind.Type == "DEC" ? "0" : "FALSE";
                        bindBuffer[i] = bind;
                        Write("  LICENCE REFUSED :" + bind.Name);
                    }
                    else if (bind.Status != "IN" && values != null && values.TryGetValue(bind.Name, out value))
                    {
                        bind.Value = Text(value);
                        bindBuffer[i] = bind;
                    }
                }
                RowBuffer.Set(cattrs, "BIND_VARIABLES", "R.B64", null, bindBuffer.SaveBytes());
            }
        }

        /// <summary>The languages offered at log-on: an array __RESULT, the code in each row's fourth column.</summary>
        private void Languages(List<Tok> attrs, string clientLanguage)
        {
            List<string> codes;
            lock (sync) codes = languages.ToList();
            if (codes.Count == 0)
                codes.Add(string.IsNullOrEmpty(clientLanguage) ? "en-US" : clientLanguage);
            List<Tok> group = new List<Tok>();
            foreach (string code in codes)
            {
                List<Tok> language = new List<Tok>();
                SetValue(language, "LANG_CODE", code.Split('-')[0]);
                SetValue(language, "DESCRIPTION", code);
                SetValue(language, "STATUS", "Enabled");
                SetValue(language, "CULTURE_CODE", code);
                group.Add(new Tok { Delim = ElredorBuffer.NameMarker, Text = "LANGUAGE" });
                group.Add(new Tok { Delim = ElredorBuffer.BeginBufferMarker, Group = language });
            }
            attrs.Add(new Tok { Delim = ElredorBuffer.NameMarker, Text = "__RESULT" });
            attrs.Add(new Tok { Delim = ElredorBuffer.TypeMarker, Text = "ARRAY" });
            attrs.Add(new Tok { Delim = ElredorBuffer.BeginBufferMarker, Group = group });
            Write("  LANGUAGES " + string.Join(",", codes));
        }

        /// <summary>A select's rows as the client reads them: a group of DATA rows, each with all its columns.</summary>
        private static byte[] SelectResult(List<List<KeyValuePair<string, object>>> rows)
        {
            List<Tok> group = new List<Tok>();
            foreach (List<KeyValuePair<string, object>> row in rows)
            {
                List<Tok> attrs = new List<Tok>();
                foreach (KeyValuePair<string, object> column in row)
                    SetValue(attrs, column.Key, column.Value);
                group.Add(new Tok { Delim = ElredorBuffer.NameMarker, Text = "DATA" });
                group.Add(new Tok { Delim = ElredorBuffer.BeginBufferMarker, Group = attrs });
            }
            return RowBuffer.Write(new List<Tok> { new Tok { Delim = ElredorBuffer.BeginBufferMarker, Group = group } });
        }

        private static string StateOf(Entry row)
        {
            Tok state = row.Find(ElredorBuffer.StatusMarker);
            return state == null ? null : state.Text;
        }

        private static string KeyOf(Entry row)
        {
            string objid = row.Block == null ? null : RowBuffer.Value(row.Block, "OBJID");
            if (objid != null) return "OBJID=" + objid;
            Tok identity = row.Find(ElredorBuffer.RowIdentityMarker);
            return identity == null ? null : identity.Text;
        }

        /// <summary>Keeps (or drops) the rows of the request that carry a Create/Modify/Remove state; the kept ones are answered
        /// without it; one with the key of a kept row (SetKeys) replaces it (the columns it leaves out kept). An Import call keeps only its
        /// first array's rows: one that a kept row holds is answered unchanged, one that replaces a kept row as modified, one kept anew keeps its state.</summary>
        private void Keep(string intface, Entry row, bool import)
        {
            List<Entry> rows = import ? new List<Entry>() : new List<Entry> { row };
            List<Entry> arrays = RowBuffer.Entries(row.Block).Where(a => a.Type == "ARRAY").ToList();
            foreach (Entry attr in arrays.Where(a => a.Block != null))
                if (import && attr != arrays[0]) // an import's other arrays name the rows its own refer to: they are not saved by it
                    RowBuffer.Entries(attr.Block).Where(r => r.Block != null).Reverse().ToList().ForEach(RowBuffer.ClearState);
                else
                    rows.AddRange(RowBuffer.Entries(attr.Block).Where(r => r.Block != null));
            List<Entry> held = new List<Entry>();
            foreach (Entry r in rows)
            {
                string state = StateOf(r);
                if (state == null) continue;
                string key = KeyOf(r);
                lock (sync)
                {
                    List<List<Tok>> kept;
                    if (!savedRows.TryGetValue(intface, out kept))
                        savedRows[intface] = kept = new List<List<Tok>>();
                    if (import && state != "Remove" && kept.Any(k => Holds(RowBuffer.Entries(k)[0].Block, r.Block)))
                    {
                        held.Add(r);
                        Write("  HELD " + intface + " " + (key ?? "(row)"));
                        continue;
                    }
                    int index = key == null ? -1 : kept.FindIndex(k => KeyOf(RowBuffer.Entries(k)[0]) == key);
                    string[] columns = null;
                    if (index < 0 && keyColumns.TryGetValue(intface, out columns))
                    {
                        key = string.Join(" ", columns.Select(c => c + "=" + ValueOf(r.Block, c)));
                        index = kept.FindIndex(k => SameValues(RowBuffer.Entries(k)[0].Block, r.Block, columns));
                    }
                    // an import's row, or one with a kept row's key, that replaces a kept one keeps the values it leaves out and is answered as modified
                    List<Tok> replaced = (import || columns != null) && index >= 0 ? RowBuffer.Entries(kept[index])[0].Block : null;
                    if (index >= 0) kept.RemoveAt(index);
                    if (state == "Remove")
                    {
                        Write("  REMOVE " + intface + " " + key);
                        continue;
                    }
                    List<Tok> copy = r.Owner.GetRange(r.Start, r.End - r.Start).ConvertAll(t => t.Clone());
                    RowBuffer.ClearState(RowBuffer.Entries(copy)[0]);
                    List<Tok> values = RowBuffer.Entries(copy)[0].Block;
                    if (replaced != null)
                        foreach (Entry e in RowBuffer.Entries(replaced).Where(e => RowBuffer.Entries(values).All(a => Column(a.Name) != Column(e.Name))))
                            values.AddRange(replaced.GetRange(e.Start, e.End - e.Start).ConvertAll(t => t.Clone()));
                    kept.Add(copy);
                    if (replaced != null) r.Find(ElredorBuffer.StatusMarker).Text = "Modify";
                    Write((replaced != null ? "  MODIFY " : "  KEEP ") + intface + " " + (key ?? "(row " + kept.Count + ")"));
                }
            }
            // A saved or held row goes back as the server now holds it: unchanged (last rows first, so
            // the positions of the earlier ones stay).
            foreach (Entry r in Enumerable.Reverse(rows))
                if (StateOf(r) != null && StateOf(r) != "Remove" && (!import || held.Contains(r)))
                    RowBuffer.ClearState(r);
        }

        /// <summary>A new document: its title and its first issue (sheet, revision; revision number 1, sheet 1 of 1 and Preliminary, as an issue starts),
        /// kept as a save of each keeps them (as client rows, with a row identity), with the values the call carries.</summary>
        private void CreateNewDocument(List<Tok> attrs)
        {
            foreach (string[] kept in new[] { new[] { "DocumentTitle", "DOC_CLASS", "DOC_NO", "TITLE" },
                new[] { "DocumentIssue", "DOC_CLASS", "DOC_NO", "DOC_SHEET", "DOC_REV", "FORMAT_SIZE" } })
            {
                List<Tok> values = new List<Tok>();
                foreach (string name in kept.Skip(1))
                    SetValue(values, name, RowBuffer.Value(attrs, name));
                if (kept[0] == "DocumentIssue")
                    foreach (KeyValuePair<string, object> v in new Dictionary<string, object> { { "REV_NO", 1 }, { "SHEET_ORDER", 1 }, { "NUMBER_OF_SHEETS", 1 }, { "OBJSTATE", "Preliminary" } })
                        SetValue(values, v.Key, v.Value);
                KeepNew(kept[0], values);
            }
        }

        /// <summary>Keeps a new document row (DocumentTitle, DocumentIssue, ...) with the values given, as a save of it keeps it (as a
        /// client row, with a row identity).</summary>
        private void KeepNew(string type, List<Tok> values)
        {
            List<Tok> row = new List<Tok> { new Tok { Delim = ElredorBuffer.NameMarker, Text = "DATA" },
                new Tok { Delim = ElredorBuffer.TypeMarker, Text = "DocumentManagementGroup." + type },
                new Tok { Delim = ElredorBuffer.StatusMarker, Text = "Create" }, new Tok { Delim = ElredorBuffer.RowIdentityMarker, Text = Guid.NewGuid().ToString() },
                new Tok { Delim = ElredorBuffer.BeginBufferMarker, Group = values } };
            Keep(type + "Management", RowBuffer.Entries(row)[0], false);
        }

        /// <summary>The kept document rows (DocumentIssue, DocumentFile, ...) that name the issue of the call's class, number and sheet,
        /// of revision rev (null: of any revision).</summary>
        private List<List<Tok>> IssueRows(string type, List<Tok> attrs, string rev)
        {
            lock (sync)
            {
                List<List<Tok>> kept;
                return (savedRows.TryGetValue(type + "Management", out kept) ? kept : new List<List<Tok>>()).Select(k => RowBuffer.Entries(k)[0].Block)
                    .Where(k => SameValues(k, attrs, IssueKey.Take(3)) && (rev == null || ValueOf(k, "DOC_REV") == rev)).ToList();
            }
        }

        /// <summary>A number of a row (REV_NO, FILE_NO, a yes/no part of a call), 0 where it has none.</summary>
        private static decimal Number(List<Tok> row, string name)
        {
            return decimal.Parse(ValueOf(row, name) ?? "0", CultureInfo.InvariantCulture);
        }

        /// <summary>A new revision of an issue (DocumentFileManagement.CreateNewRevision), kept as a new issue row from that of OLD_DOC_REV:
        /// all its values (its record data) with COPY_REC 1, else its key; with the next revision number (REV_NO), the call's DOC_REV (none
        /// given: the server numbers it, that revision number), DOC_REV_TEXT, FORMAT_SIZE and APPROVAL_UPDATE, Preliminary. A revision
        /// the issue holds already, or an old one it does not hold, is refused.</summary>
        private void CreateNewRevision(List<Tok> attrs)
        {
            List<List<Tok>> revisions = IssueRows("DocumentIssue", attrs, null);
            List<Tok> old = revisions.FirstOrDefault(k => ValueOf(k, "DOC_REV") == ValueOf(attrs, "OLD_DOC_REV"));
            decimal revNo = revisions.Select(k => Number(k, "REV_NO")).DefaultIfEmpty(0).Max() + 1;
            string rev = string.IsNullOrEmpty(ValueOf(attrs, "DOC_REV")) ? revNo.ToString(CultureInfo.InvariantCulture) : ValueOf(attrs, "DOC_REV");
            string issue = string.Join(" ", IssueKey.Take(3).Select(c => ValueOf(attrs, c)));
            if (old == null || revisions.Any(k => ValueOf(k, "DOC_REV") == rev))
                throw new RefusedException("FAULT", "Revision " + (old == null ? ValueOf(attrs, "OLD_DOC_REV") + " of " + issue + " does not exist" : rev + " of " + issue + " exists"));
            List<Tok> values = Flag(attrs, "COPY_REC") ? old.ConvertAll(t => t.Clone()) : new List<Tok>();
            foreach (string name in IssueKey)
                SetValue(values, name, ValueOf(old, name));
            foreach (KeyValuePair<string, object> v in new Dictionary<string, object> { { "DOC_REV", rev }, { "REV_NO", revNo }, { "DOC_REV_TEXT", ValueOf(attrs, "DOC_REV_TEXT") },
                { "FORMAT_SIZE", ValueOf(attrs, "FORMAT_SIZE") }, { "APPROVAL_UPDATE", Flag(attrs, "APPROVAL_UPDATE") ? "TRUE" : "FALSE" }, { "OBJSTATE", "Preliminary" } })
                SetValue(values, v.Key, v.Value);
            KeepNew("DocumentIssue", values);
        }

        /// <summary>What a new revision takes from the one before it (DocumentFileManagement.CopyInfo), each part the call sets to 1:
        /// COPY_STRUCTURE the kept structures of which the old revision (OLD_DOC_REV) is the super issue, COPY_FILE its files, each kept
        /// anew for the new revision (DOC_REV); approval routes and access (COPY_APP_ROUTE, COPY_ACCESS) are no rows the stand-in keeps: logged only.</summary>
        private void CopyInfo(List<Tok> attrs)
        {
            Write("  COPY " + string.Join(" ", new[] { "COPY_STRUCTURE", "COPY_APP_ROUTE", "COPY_FILE", "COPY_ACCESS" }.Where(c => Flag(attrs, c)))
                + " from " + ValueOf(attrs, "OLD_DOC_REV") + " to " + ValueOf(attrs, "DOC_REV"));
            foreach (string[] copy in new[] { new[] { "COPY_STRUCTURE", "DocumentStructure" }, new[] { "COPY_FILE", "DocumentFile" } })
                if (Flag(attrs, copy[0]))
                    foreach (List<Tok> row in IssueRows(copy[1], attrs, ValueOf(attrs, "OLD_DOC_REV")))
                    {
                        List<Tok> values = row.ConvertAll(t => t.Clone());
                        SetValue(values, "DOC_REV", ValueOf(attrs, "DOC_REV"));
                        KeepNew(copy[1], values);
                    }
        }

        /// <summary>Whether a number of the call (a yes/no part of it) is 1.</summary>
        private static bool Flag(List<Tok> attrs, string name)
        {
            return Number(attrs, name) == 1;
        }

        /// <summary>The columns that name a document issue.</summary>
        private static readonly string[] IssueKey = { "DOC_CLASS", "DOC_NO", "DOC_SHEET", "DOC_REV" };

        /// <summary>Document structures to import get the keys of their issues, as a server fills them in: each row those of the
        /// super issue (DOC_*) and of the sub issue (SUB_DOC_*) at its position in the call's SuperDocIssues and SubDocIssues.</summary>
        private static void StructureKeys(List<Tok> attrs)
        {
            Func<string, List<Entry>> rows = name => RowBuffer.Entries(RowBuffer.Entries(attrs).First(e => Column(e.Name) == name).Block).Where(r => r.Block != null).ToList();
            List<Entry> structures = rows("DOCSTRUCTURES"), subs = rows("SUBDOCISSUES"), supers = rows("SUPERDOCISSUES");
            for (int i = 0; i < structures.Count && i < subs.Count && i < supers.Count; i++)
                foreach (string key in IssueKey)
                {
                    SetValue(structures[i].Block, key, ValueOf(supers[i].Block, key));
                    SetValue(structures[i].Block, "SUB_" + key, ValueOf(subs[i].Block, key));
                }
        }

        /// <summary>A file checked in on an issue (PutFile) that holds no file of its name gets the issue's next file number,
        /// as a server numbers an issue's files; a file of that name keeps its number.</summary>
        private void FileNumber(List<Tok> attrs)
        {
            List<List<Tok>> files = IssueRows("DocumentFile", attrs, ValueOf(attrs, "DOC_REV"));
            if (!files.Any(k => ValueOf(k, "FILE_NAME") == ValueOf(attrs, "FILE_NAME")))
                SetValue(attrs, "FILE_NO", files.Select(k => Number(k, "FILE_NO")).DefaultIfEmpty(0).Max() + 1);
        }

        /// <summary>Whether a kept row holds each non-empty value the sent row carries, and each row of its arrays
        /// in a row of the kept row's array.</summary>
        private static bool Holds(List<Tok> kept, List<Tok> sent)
        {
            return RowBuffer.Entries(sent).All(e => e.Type == "ARRAY"
                ? RowBuffer.Entries(e.Block).All(s => s.Block == null
                    || RowBuffer.Entries(RowBuffer.Attr(kept, e.Name)?.Block).Any(k => k.Block != null && Holds(k.Block, s.Block)))
                : string.IsNullOrEmpty(RowBuffer.Value(sent, e.Name)) || ValueOf(kept, e.Name) == RowBuffer.Value(sent, e.Name));
        }

        /// <summary>Whether two rows hold the same value in each of the columns.</summary>
        private static bool SameValues(List<Tok> a, List<Tok> b, IEnumerable<string> columns)
        {
            return columns.All(c => ValueOf(a, c) == ValueOf(b, c));
        }

        /// <summary>A row's value of a column, names compared as the client's columns compare them, without case and
        /// underscores (KEYA_01 is KEYA01).</summary>
        private static string ValueOf(List<Tok> row, string column)
        {
            Entry e = RowBuffer.Entries(row).FirstOrDefault(a => Column(a.Name) == Column(column));
            return e == null ? null : RowBuffer.Value(row, e.Name);
        }

        private static string Column(string name)
        {
            return name.Replace("_", "").ToUpperInvariant();
        }

        /// <summary>A row sent without a state but with an OBJID gets the attributes of the row kept under that key; by key, a row
        /// with a value in each key column of its interface (SetKeys) those of the kept row with these values.</summary>
        private void Fetch(string intface, Entry row, bool byKey)
        {
            string key = KeyOf(row);
            lock (sync)
            {
                string[] columns = null;
                if (byKey && (!keyColumns.TryGetValue(intface, out columns) || columns.Any(c => string.IsNullOrEmpty(ValueOf(row.Block, c)))))
                    return;
                if (byKey)
                    key = string.Join(" ", columns.Select(c => c + "=" + ValueOf(row.Block, c)));
                List<List<Tok>> kept;
                List<Tok> found = savedRows.TryGetValue(intface, out kept) ? kept.Find(k => byKey
                    ? SameValues(RowBuffer.Entries(k)[0].Block, row.Block, columns) : KeyOf(RowBuffer.Entries(k)[0]) == key) : null;
                Write("  FETCH " + intface + " " + key + (found == null ? " (none)" : ""));
                if (found == null)
                    return;
                row.Block.Clear();
                row.Block.AddRange(RowBuffer.Entries(found)[0].Block.ConvertAll(t => t.Clone()));
            }
        }

        /// <summary>A RESULT array in the request gets the rows kept for the interface.</summary>
        private void Query(string intface, List<Tok> attrs)
        {
            Entry result = RowBuffer.Attr(attrs, "RESULT");
            if (result == null)
            {
                attrs.Add(new Tok { Delim = ElredorBuffer.NameMarker, Text = "RESULT" });
                attrs.Add(new Tok { Delim = ElredorBuffer.TypeMarker, Text = "ARRAY" });
                attrs.Add(new Tok { Delim = ElredorBuffer.NullValueMarker });
                result = RowBuffer.Attr(attrs, "RESULT");
            }
            List<Tok> group = result.Block;
            if (group == null)
            {
                // a null array: its null marker becomes an (empty) group
                for (int i = result.Start + 1; i < result.End; i++)
                    if (attrs[i].Delim == ElredorBuffer.NullValueMarker || attrs[i].Delim == ElredorBuffer.NoValueMarker)
                    {
                        attrs[i] = new Tok { Delim = ElredorBuffer.BeginBufferMarker, Group = new List<Tok>() };
                        group = attrs[i].Group;
                        break;
                    }
                if (group == null) return;
            }
            // The condition row's attributes that carry a value select the kept rows with the same values,
            // and its simple tests those that pass them (column, operator, value each).
            List<string[]> condition = new List<string[]>();
            Entry conditionAttr = RowBuffer.Attr(attrs, "CONDITION");
            List<Tok> conditionRow = conditionAttr == null ? null : conditionAttr.Block;
            var entries = conditionRow == null ? null : RowBuffer.Entries(conditionRow);
            if (entries != null && entries.Count == 1 && entries[0].Block != null)
                conditionRow = entries[0].Block;
            if (conditionRow != null)
                foreach (Entry e in RowBuffer.Entries(conditionRow))
                {
                    string value = e.Block == null ? RowBuffer.Value(conditionRow, e.Name) : null;
                    if (value != null)
                        condition.Add(new[] { e.Name, "=", value });
                }
            if (conditionRow != null)
                SimpleTests(conditionRow, condition);
            List<List<Tok>> kept;
            lock (sync)
            {
                if (!savedRows.TryGetValue(intface, out kept)) kept = new List<List<Tok>>();
                kept = kept.Where(k => condition.All(c => Passes(RowBuffer.Value(RowBuffer.Entries(k)[0].Block, c[0]), c[1], c[2]))).ToList();
                group.RemoveAll(t => true);
                foreach (List<Tok> k in kept)
                    group.AddRange(k.ConvertAll(t => t.Clone()));
            }
            Write("  QUERY " + intface + string.Concat(condition.Select(c => " " + c[0] + (c[1] == "=" ? "=" : " " + c[1] + " ") + c[2])) + " -> " + kept.Count + " row(s)");
        }

        /// <summary>The simple tests (=, /= and like) of a condition tree the row carries (as a search sets it:
        /// __SIMPLE entries, also in __COMPOUND ones that AND their parts), as column, operator and value.</summary>
        private static void SimpleTests(List<Tok> block, List<string[]> into)
        {
            foreach (Entry e in RowBuffer.Entries(block))
                if (e.Block != null && e.Type == "__SIMPLE" && new[] { "=", "/=", "like" }.Contains(RowBuffer.Value(e.Block, "OPERATOR")))
                    into.Add(new[] { RowBuffer.Value(e.Block, "NAME"), RowBuffer.Value(e.Block, "OPERATOR"), RowBuffer.Value(e.Block, "VALUE") });
                else if (e.Block != null && e.Type == "__COMPOUND" && string.Equals(RowBuffer.Value(e.Block, "CATEGORY"), "AND", StringComparison.OrdinalIgnoreCase))
                    SimpleTests(e.Block, into);
        }

        /// <summary>Whether a kept value passes a simple test; like's % stands for any text, _ for one character.</summary>
        private static bool Passes(string value, string op, string test)
        {
            if (op == "like")
                return value != null && DsodCriteriaFilter.Like(test ?? "").IsMatch(value);
            return op == "/=" ? value != null && value != test : value == test;
        }

        private byte[] Admin(string what, byte[] body)
        {
            ElredorBuffer request = new ElredorBuffer();
            request.LoadBytes(body);
            switch (what)
            {
                case "user":
                    AddUser(Item(request, "USER"), Item(request, "PASSWORD"));
                    break;
                case "plsql":
                    {
                        Dictionary<string, object> binds = new Dictionary<string, object>();
                        for (int i = 0; i < request.Count; i++)
                            if (request[i].Name != "STATEMENT")
                                binds[request[i].Name] = request[i].Value;
                        SetPlsqlAnswer(Item(request, "STATEMENT"), binds);
                        break;
                    }
                case "rows":
                case "facts":
                    {
                        List<IDictionary<string, object>> rows = new List<IDictionary<string, object>>();
                        for (int i = 0; i < request.Count; i++)
                            if (request[i].Name == "ROW" && request[i].IsCompound)
                            {
                                ElredorBuffer columns = request[i].BufferValue;
                                Dictionary<string, object> row = new Dictionary<string, object>();
                                for (int c = 0; c < columns.Count; c++)
                                    row[columns[c].Name] = Typed(columns[c]);
                                rows.Add(row);
                            }
                        if (what == "facts")
                            FactTables.Set(this, Item(request, "FACT"), rows.ToArray());
                        else
                            SetPlsqlRows(Item(request, "STATEMENT"), rows.ToArray());
                        break;
                    }
                case "activity":
                    {
                        Dictionary<string, object> values = new Dictionary<string, object>();
                        for (int i = 0; i < request.Count; i++)
                            if (request[i].Name != "INTERFACE" && request[i].Name != "OPERATION")
                                values[request[i].Name] = Typed(request[i]);
                        SetActivityAnswer(Item(request, "INTERFACE"), Item(request, "OPERATION"), values);
                        break;
                    }
                case "keys":
                    SetKeys(Item(request, "INTERFACE"), Item(request, "KEYS").Split(','));
                    break;
                case "log":
                    return Encoding.UTF8.GetBytes(string.Join("\n", Log));
            }
            return new ElredorBuffer().SaveBytes();
        }
    }
}
