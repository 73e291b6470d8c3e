// Stand-in for the document management file-transfer server: the servlet that takes uploads
// (multipart POST with FILE_TRANSFER_TICKET and a "file" part) and serves downloads (GET query or
// form POST with FILE_TRANSFER_TICKET and FILE_NAME). Tickets come from the application server;
// here IssueTicket hands them out. Files are kept in memory by file name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace Weltador.Stubs.FileTransfer
{
    public class FileTransferServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly HashSet<string> tickets = new HashSet<string>();
        private readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        private Thread thread;

        public string Url { get; private set; }

        /// <summary>Starts the server on 127.0.0.1:port (0 picks a free port).</summary>
        public static FileTransferServer Start(int port)
        {
            if (port == 0)
            {
                var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            var server = new FileTransferServer();
            server.Url = "http://127.0.0.1:" + port + "/";
            server.listener.Prefixes.Add(server.Url);
            server.listener.Start();
            server.thread = new Thread(server.Run) { IsBackground = true };
            server.thread.Start();
            return server;
        }

        public static void Main(string[] args)
        {
            var server = Start(args.Length > 0 ? int.Parse(args[0]) : 8089);
            Console.WriteLine("File transfer stand-in at " + server.Url + "; a line on stdin issues a ticket, an empty line stops.");
            string line;
            while (!string.IsNullOrEmpty(line = Console.ReadLine()))
                Console.WriteLine(server.IssueTicket());
            server.Stop();
        }

        /// <summary>What the application server's GetFileTransferTicket hands out.</summary>
        public string IssueTicket()
        {
            string ticket = Guid.NewGuid().ToString("N");
            lock (tickets) tickets.Add(ticket);
            return ticket;
        }

        public byte[] GetFile(string name)
        {
            lock (files) return files.TryGetValue(name, out var data) ? data : null;
        }

        public void Stop()
        {
            listener.Stop();
            listener.Close();
        }

        private void Run()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                try { Handle(ctx); }
                catch (Exception e) { Reply(ctx, 500, Encoding.UTF8.GetBytes(e.Message)); }
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            byte[] body;
            using (var ms = new MemoryStream()) { req.InputStream.CopyTo(ms); body = ms.ToArray(); }
            string contentType = req.ContentType ?? "";

            if (req.HttpMethod == "POST" && contentType.StartsWith("multipart/form-data"))
            {
                string boundary = contentType.Substring(contentType.IndexOf("boundary=") + 9).Trim('"');
                string ticket = null, fileName = null;
                byte[] data = null;
                foreach (var part in SplitMultipart(body, boundary))
                {
                    string head = part.Key;
                    if (head.Contains("name=\"FILE_TRANSFER_TICKET\""))
                        ticket = Encoding.UTF8.GetString(part.Value);
                    else if (head.Contains("filename=\""))
                    {
                        int i = head.IndexOf("filename=\"") + 10;
                        fileName = HttpUtility.UrlDecode(head.Substring(i, head.IndexOf('"', i) - i));
                        data = part.Value;
                    }
                }
                if (!ValidTicket(ticket)) { Reply(ctx, 403, null); return; }
                if (fileName == null) { Reply(ctx, 400, null); return; }
                fileName = fileName.Substring(Math.Max(fileName.LastIndexOf('\\'), fileName.LastIndexOf('/')) + 1);
                lock (files) files[fileName] = data;
                Reply(ctx, 200, Encoding.UTF8.GetBytes("OK"));
                return;
            }

            var fields = req.HttpMethod == "POST"
                ? HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body))
                : req.QueryString;
            string t = fields["FILE_TRANSFER_TICKET"], name = fields["FILE_NAME"];
            if (t == null && name == null) { Reply(ctx, 200, new byte[0]); return; }   // the client's authentication probe
            if (!ValidTicket(t)) { Reply(ctx, 403, null); return; }
            name = name.Substring(Math.Max(name.LastIndexOf('\\'), name.LastIndexOf('/')) + 1);
            byte[] content = GetFile(name);
            if (content == null) { Reply(ctx, 404, null); return; }
            Reply(ctx, 200, content);
        }

        private bool ValidTicket(string ticket)
        {
            lock (tickets) return ticket != null && tickets.Contains(ticket);
        }

        private static void Reply(HttpListenerContext ctx, int status, byte[] content)
        {
            ctx.Response.StatusCode = status;
            if (content != null)
            {
                ctx.Response.ContentType = "application/octet-stream";
                ctx.Response.ContentLength64 = content.Length;
                ctx.Response.OutputStream.Write(content, 0, content.Length);
            }
            ctx.Response.Close();
        }

        /// <summary>Parts of a multipart body as (headers, content).</summary>
        private static List<KeyValuePair<string, byte[]>> SplitMultipart(byte[] body, string boundary)
        {
            var result = new List<KeyValuePair<string, byte[]>>();
            byte[] delim = Encoding.ASCII.GetBytes("--" + boundary);
            int pos = IndexOf(body, delim, 0);
            while (pos >= 0)
            {
                int start = pos + delim.Length;
                if (start + 1 < body.Length && body[start] == '-' && body[start + 1] == '-')
                    break;
                start += 2; // CRLF after the delimiter
                int next = IndexOf(body, delim, start);
                if (next < 0) break;
                int end = next - 2; // CRLF before the next delimiter
                int headEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
                string head = Encoding.UTF8.GetString(body, start, headEnd - start);
                byte[] content = new byte[end - (headEnd + 4)];
                Array.Copy(body, headEnd + 4, content, 0, content.Length);
                result.Add(new KeyValuePair<string, byte[]>(head, content));
                pos = next;
            }
            return result;
        }

        private static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            for (int i = from; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j]) j++;
                if (j == pattern.Length) return i;
            }
            return -1;
        }
    }
}
