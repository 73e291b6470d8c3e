// Stand-in for Microsoft.OData.Client 7.x: request/response messages over HttpWebRequest.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace Microsoft.OData
{
    public interface IODataResponseMessage
    {
        IEnumerable<KeyValuePair<string, string>> Headers { get; }
        int StatusCode { get; set; }
        string GetHeader(string headerName);
        void SetHeader(string headerName, string headerValue);
        Stream GetStream();
    }
}

namespace Microsoft.OData.Client
{
    public class DataServiceClientRequestMessageArgs
    {
        public DataServiceClientRequestMessageArgs(string method, Uri requestUri, bool useDefaultCredentials, bool usePostTunneling, IDictionary<string, string> headers)
        {
            Method = method; RequestUri = requestUri; UseDefaultCredentials = useDefaultCredentials; UsePostTunneling = usePostTunneling;
            Headers = headers ?? new Dictionary<string, string>();
        }
        public string Method { get; }
        public Uri RequestUri { get; }
        public bool UseDefaultCredentials { get; }
        public bool UsePostTunneling { get; }
        public IDictionary<string, string> Headers { get; }
    }

    public abstract class DataServiceClientRequestMessage
    {
        protected DataServiceClientRequestMessage(string actualMethod) { ActualMethod = actualMethod; }
        public string ActualMethod { get; }
        public abstract IEnumerable<KeyValuePair<string, string>> Headers { get; }
        public abstract Uri Url { get; set; }
        public abstract string Method { get; set; }
        public abstract ICredentials Credentials { get; set; }
        public abstract int Timeout { get; set; }
        public abstract string GetHeader(string headerName);
        public abstract void SetHeader(string headerName, string headerValue);
        public abstract Stream GetStream();
        public abstract Microsoft.OData.IODataResponseMessage GetResponse();
    }

    /// <summary>The request message the context sends by default: one HttpWebRequest.</summary>
    public class HttpWebRequestMessage : DataServiceClientRequestMessage
    {
        private readonly HttpWebRequest request;
        private readonly Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private MemoryStream body;

        public HttpWebRequestMessage(DataServiceClientRequestMessageArgs args) : base(args.Method)
        {
            request = (HttpWebRequest)WebRequest.Create(args.RequestUri);
            request.Method = args.Method;
            // The stub never reads args.UsePostTunneling, so the verb is always sent as given.
            // When tunnelling is on, the library's message sends a verb other than GET or POST as
            // POST and names the real verb in an X-HTTP-Method header.
            request.UseDefaultCredentials = args.UseDefaultCredentials;
            foreach (var h in args.Headers) SetHeader(h.Key, h.Value);
        }

        public HttpWebRequest HttpWebRequest => request;
        public override IEnumerable<KeyValuePair<string, string>> Headers => headers;
        public override Uri Url { get { return request.RequestUri; } set { throw new NotSupportedException(); } }
        public override string Method { get { return request.Method; } set { request.Method = value; } }
        public override ICredentials Credentials { get { return request.Credentials; } set { request.Credentials = value; } }
        public override int Timeout { get { return request.Timeout; } set { request.Timeout = value; } }
        public override string GetHeader(string headerName) { string v; return headers.TryGetValue(headerName, out v) ? v : null; }

        public override void SetHeader(string headerName, string headerValue)
        {
            headers[headerName] = headerValue;
            switch (headerName.ToLowerInvariant())
            {
                case "accept": request.Accept = headerValue; break;
                case "content-type": request.ContentType = headerValue; break;
                case "content-length": break;
                case "user-agent": request.UserAgent = headerValue; break;
                default: request.Headers[headerName] = headerValue; break;
            }
        }

        public override Stream GetStream() { return body ?? (body = new MemoryStream()); }

        public override Microsoft.OData.IODataResponseMessage GetResponse()
        {
            if (body != null)
            {
                byte[] bytes = body.ToArray();
                request.ContentLength = bytes.Length;
                // Mono reads the answer while the body is written: an answer that closes the connection may cut off the
                // write's end after the server has read it all, so the answer tells.
                try { using (var s = request.GetRequestStream()) s.Write(bytes, 0, bytes.Length); } catch (IOException) { }
            }
            else if (request.Method != "GET" && request.Method != "DELETE")
            {
                request.ContentLength = 0;
            }
            HttpWebResponse response;
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException ex) when (ex.Response is HttpWebResponse)
            {
                response = (HttpWebResponse)ex.Response;
            }
            using (response)
            {
                return new HttpWebResponseMessage(response);
            }
        }
    }

    /// <summary>A received response with its body kept in memory, so it can be read more than once.</summary>
    public class HttpWebResponseMessage : Microsoft.OData.IODataResponseMessage
    {
        private readonly Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly byte[] content;

        public HttpWebResponseMessage(HttpWebResponse response)
        {
            StatusCode = (int)response.StatusCode;
            foreach (string key in response.Headers.AllKeys) headers[key] = response.Headers[key];
            using (var s = response.GetResponseStream())
            using (var ms = new MemoryStream())
            {
                if (s != null) s.CopyTo(ms);
                content = ms.ToArray();
            }
        }

        public IEnumerable<KeyValuePair<string, string>> Headers => headers;
        public int StatusCode { get; set; }
        public string GetHeader(string headerName) { string v; return headers.TryGetValue(headerName, out v) ? v : null; }
        public void SetHeader(string headerName, string headerValue) { headers[headerName] = headerValue; }
        public Stream GetStream() { return new MemoryStream(content, false); }
        internal byte[] Content => content;
    }

    public class ReceivingResponseEventArgs : EventArgs
    {
        public ReceivingResponseEventArgs(Microsoft.OData.IODataResponseMessage responseMessage, Descriptor descriptor)
        {
            ResponseMessage = responseMessage; Descriptor = descriptor;
        }
        public Microsoft.OData.IODataResponseMessage ResponseMessage { get; }
        public Descriptor Descriptor { get; }
    }
}
