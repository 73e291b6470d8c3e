/*
 * Transfers files to and from an HTTP file-transfer endpoint. DownloadFile appends the escaped
 * ticket and file name to the query and returns the response body, and UploadFile writes a
 * hand-built multipart/form-data body holding a ticket field and a file part. Both build their
 * request through CreateRequest, which can send a HEAD to the same URL first, and Configure, which
 * maps FtsOption bits onto each request. The stream DownloadFile returns keeps its response open
 * until it is closed.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Weltador.Cloud.Uplink
{
    /// <summary>
    /// Client of the application server's File Transfer Service: a download is a GET with FILE_TRANSFER_TICKET and
    /// FILE_NAME, an upload a multipart POST with FILE_TRANSFER_TICKET and the file. The ticket comes from the
    /// application server through the cloud.
    /// </summary>
    public class FtsClient
    {
        private readonly Uri mUrl;
        private readonly FtsOption mOptions;
        private readonly int mTimeout;

        public FtsClient(Uri url, FtsOption options, int timeout)
        {
            mUrl = url;
            mOptions = options;
            mTimeout = timeout;
        }

        public Stream DownloadFile(string fileName, string ticket)
        {
            string query = "FILE_TRANSFER_TICKET=" + Uri.EscapeDataString(ticket) + "&FILE_NAME=" + Uri.EscapeDataString(fileName);
            HttpWebRequest request = CreateRequest(new Uri(mUrl + (mUrl.Query.Length > 0 ? "&" : "?") + query), RequestType.Get);
            return request.GetResponse().GetResponseStream();
        }

        public void UploadFile(string fileName, Stream data, string ticket)
        {
            // A random boundary makes it unlikely that the same text appears inside the file data.
            string boundary = "----FtsBoundary" + Guid.NewGuid().ToString("N");
            HttpWebRequest request = CreateRequest(mUrl, RequestType.Post);
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            // The ticket is written as it is, but the file name is escaped, so "a b.txt" is sent
            // as "a%20b.txt".
            string head = "--" + boundary + "\r\nContent-Disposition: form-data; name=\"FILE_TRANSFER_TICKET\"\r\n\r\n" + ticket + "\r\n"
                + "--" + boundary + "\r\nContent-Disposition: form-data; name=\"file\"; filename=\"" + Uri.EscapeDataString(fileName) + "\"\r\n"
                + "Content-Type: application/octet-stream\r\n\r\n";
            byte[] tail = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
            using (Stream body = request.GetRequestStream())
            {
                byte[] bytes = Encoding.UTF8.GetBytes(head);
                body.Write(bytes, 0, bytes.Length);
                // Copies from the stream's current position to its end, without rewinding it
                // first.
                data.CopyTo(body);
                body.Write(tail, 0, tail.Length);
            }
            // GetResponse throws a WebException on an error status, so a failed upload surfaces as
            // an exception; Close frees the connection.
            request.GetResponse().Close();
        }

        private HttpWebRequest CreateRequest(Uri url, RequestType type)
        {
            if ((mOptions & FtsOption.SendHead) != 0)
            {
                // A HEAD first lets an authenticating server negotiate before the data is sent.
                HttpWebRequest head = Configure((HttpWebRequest)WebRequest.Create(url));
                head.Method = "HEAD";
                head.GetResponse().Close();
            }
            HttpWebRequest request = Configure((HttpWebRequest)WebRequest.Create(url));
            request.Method = type == RequestType.Post ? "POST" : "GET";
            // Only POST can be chunked; GET never is.
            request.SendChunked = type == RequestType.Post && (mOptions & FtsOption.SendChunked) != 0;
            return request;
        }

        private HttpWebRequest Configure(HttpWebRequest request)
        {
            // A timeout of zero or less keeps HttpWebRequest's default timeout.
            if (mTimeout > 0)
                request.Timeout = mTimeout;
            request.UseDefaultCredentials = (mOptions & FtsOption.UseDefaultCredentials) != 0;
            request.KeepAlive = (mOptions & FtsOption.KeepAlive) != 0;
            // ServicePoint is shared per host, so this setting also reaches other requests to the
            // same endpoint.
            request.ServicePoint.Expect100Continue = (mOptions & FtsOption.Expect100Continue) != 0;
            request.PreAuthenticate = (mOptions & FtsOption.PreAuthenticate) != 0;
            request.UnsafeAuthenticatedConnectionSharing = (mOptions & FtsOption.UnsafeAuthenticatedConnectionSharing) != 0;
            return request;
        }
    }
}
