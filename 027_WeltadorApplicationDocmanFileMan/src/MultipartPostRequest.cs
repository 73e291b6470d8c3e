/*
 * Sends the added fields as a multipart/form-data POST. Send first builds a list of parts,
 * alternating boundaries with one DataPart or FilePart per field. It sums their lengths into
 * Content-Length and then streams each part in order into the request. Unless the server probe
 * reports "WIA", the body is sent chunked without write buffering, so a large file is not held in
 * memory.
 */
namespace Weltador.Application.Docman.FileManagement
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    internal class MultipartPostRequest : PostRequest
    {
        private static string LINE_BREAK = "\r\n";

        public MultipartPostRequest(string uri) : base(uri)
        {
        }

        public override Response Send()
        {
            string boundary = CreateMultipartBoundary();

            request.ContentType = "multipart/form-data; boundary=" + boundary;
            request.Method = "POST";
            request.Expect = "";

            // Added 20110311 to check if server reequires Windows Integration Authentication
            string authStatus = this.GetAuthenticationStatus(uri.Substring(0, uri.IndexOf("://")) + "://" + request.Address.Authority);
            if (authStatus != "WIA")
            {
                request.AllowWriteStreamBuffering = false;
            }
            // Ended 20110311

            IList<IPart> parts = new List<IPart>();

            // Opening delimiter; each field is followed by another, so two fields give five parts.
            parts.Add(new BoundaryPart("--" + boundary + LINE_BREAK));

            for (int i = 0; i < formFields.Count; i++)
            {
                IFormField formField = formFields[i];

                if (formField is DataField)
                {
                    parts.Add(new DataPart((DataField)formField));
                }
                else if (formField is FileField)
                {
                    parts.Add(new FilePart((FileField)formField));
                }

                // The last field gets the closing delimiter ending in "--"; with no fields only
                // the opening delimiter is sent.
                if (i < formFields.Count - 1)
                {
                    parts.Add(new BoundaryPart(LINE_BREAK + "--" + boundary + LINE_BREAK));
                }
                else
                {
                    parts.Add(new BoundaryPart(LINE_BREAK + "--" + boundary + "--" + LINE_BREAK));
                }
            }

            // Every part must be created before the stream is requested, because HttpWebRequest
            // does not accept ContentLength after GetRequestStream.
            long contentLength = 0;
            foreach (IPart part in parts)
            {
                contentLength += part.Length;
            }

            request.ContentLength = contentLength;

            // Added 20110311 to check if server reequires Windows Integration Authentication
            if (authStatus != "WIA")
            {
                request.SendChunked = true;
            }
            // Ended 20110311

            Stream tempStream = request.GetRequestStream();

            foreach (IPart part in parts)
            {
                part.Write(tempStream);
            }

            tempStream.Close();

            return GetResponse();
        }

        private string CreateMultipartBoundary()
        {
            // The boundary is the current tick count in hex after a fixed dash prefix.
            return "---------------------------" + DateTime.Now.Ticks.ToString("x");
        }

    }
}
