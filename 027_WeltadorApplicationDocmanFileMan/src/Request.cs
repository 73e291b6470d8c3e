/*
 * Wraps an HttpWebRequest for one call to the document server. The constructor probes the server
 * root with GetAuthenticationStatus and attaches the current Windows login's default credentials
 * when the probe returns "WIA". Fields are added with AddField, then Send, implemented by
 * GetRequest, PostRequest or MultipartPostRequest, sets the method and body and calls GetResponse.
 * GetResponse records a 301/302 Location so that FileTransfer can check IsRedirectRequired and
 * resend once to getRedirectUrl. Any WebException surfaces as ServerRequestException.
 */
namespace Weltador.Application.Docman.FileManagement
{
   using System;
   using System.Collections.Generic;
   using System.IO;
   using System.Net;
   using System.Text;

   internal abstract class Request
   {
      public const string CHARACTER_SET = "UTF-8";

      protected HttpWebRequest request;

      protected string uri;

      private string redirUrl = null;

      private bool redirectsRequired = false;

      /// <summary>
      /// Kept in the order AddField was called, which is the order the subclasses send them.
      /// </summary>
      protected List<IFormField> formFields = new List<IFormField>();

      protected Request(string uri)
      {
         string url = null;

         this.uri = uri;

         // These ServicePointManager settings are process-wide and affect every later request in
         // the application.
         ServicePointManager.Expect100Continue = false;
         ServicePointManager.CheckCertificateRevocationList = false;
         request = (HttpWebRequest)HttpWebRequest.Create(uri);
         // Milliseconds, so 3000000 allows 50 minutes for a slow transfer.
         request.Timeout = 3000000;
         request.KeepAlive = false;
         // Automatic redirects are off, so a 301/302 reaches GetResponse, which records its
         // Location.
         request.AllowAutoRedirect = false;

         // Added 20110311 to check if server reequires Windows Integration Authentication
         url = this.GetAuthenticationStatus(this.uri.Substring(0, this.uri.IndexOf("://")) + "://" + request.Address.Authority);
         if (url == "WIA")
         {
            request.Credentials = CredentialCache.DefaultCredentials;
         }
         // Ended 20110311
      }

      // Added 20110311 to check if server reequires Windows Integration Authentication
      public string GetAuthenticationStatus(string uri)
      {
         
         // Returns "WIA", "NONE", or null. Null comes back when the request cannot be created or
         // when the probe throws, as a 401 reply does, and callers treat null like "NONE".
         HttpWebRequest request = null;
         string status = null;

         try
         {
            request = (HttpWebRequest)HttpWebRequest.Create(uri);
         }
         catch 
         {
            return status;
         }

         if (request == null)
         {
            return status;
         }

         WebHeaderCollection headers = null;
         try
         {
            request.Credentials = CredentialCache.DefaultCredentials;
            WebResponse response = request.GetResponse();
            StreamReader reader = new StreamReader(response.GetResponseStream());
            reader.ReadToEnd();
            reader.Close();
            // These are the probe request's own headers, which hold any Authorization header sent
            // during a successful handshake.
            headers = request.Headers;
         }
         catch (WebException wex)
         {
            if (wex.Response != null)
               headers = wex.Response.Headers;
            return status;
         }
         catch
         {
            headers = request.Headers;
            return status;
         }

         // try to find out what authentication the server requires
         string authHeader = null;
         string authRequired = null;
         if (headers != null)
         {
            // The Authorization header is checked first; WWW-Authenticate is consulted only when
            // Authorization is missing or empty.
            authHeader = headers.Get("Authorization");
            if (string.IsNullOrEmpty(authHeader))
               authHeader = headers.Get("WWW-Authenticate");
         }
         if (!string.IsNullOrEmpty(authHeader))
         {
            // The comparison ignores case, so "Negotiate ..." or "NTLM ..." gives "WIA"; any other
            // scheme, or no header at all, gives "NONE".
            if (authHeader.ToLower().StartsWith("negotiate") || authHeader.ToLower().StartsWith("ntlm"))
            {
               authRequired = "WIA";
            }
            else
            {
               authRequired = "NONE";
            }
         }
         else
         {
            authRequired = "NONE";
         }
         return authRequired;
      }
      // Ended 20110311

      public string Uri
      {
         get { return uri; }
         set { this.uri = value; }
      }

      public void AddField(IFormField field)
      {
         formFields.Add(field);
      }

      public abstract Response Send();

      protected Response GetResponse()
      {
         try
         {
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            // Only 301 and 302 set the redirect flag; other statuses leave it false.
            if (response.StatusCode == HttpStatusCode.MovedPermanently || response.StatusCode == HttpStatusCode.Found)
            {
               this.redirectsRequired = true;
               this.redirUrl = response.Headers["Location"];
            }

            return new Response((HttpWebResponse)request.GetResponse());
         }
         catch (WebException webException)
         {
            // Uses the server's status description when a reply exists, otherwise the transport
            // error message.
            if (webException.Response != null)
            {
               throw new ServerRequestException(((HttpWebResponse)webException.Response).StatusDescription);
            }
            else
            {
               throw new ServerRequestException(webException.Message);
            }
         }
      }

      /// <summary>
      /// Meaningful only after Send has run; before that it is always false.
      /// </summary>
      public bool IsRedirectRequired()
      {
         return this.redirectsRequired;
      }

      public string getRedirectUrl()
      {
         return this.redirUrl;
      }
   }

   internal class GetRequest : Request
   {
      public GetRequest(string uri)
         : base(uri)
      {
      }

      public override Response Send()
      {
         // The GET carries no body; any parameters must already be in the URI passed to the
         // constructor.
         request.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
         request.Method = "GET";

         return GetResponse();
      }
   }

   internal class PostRequest : Request
   {

      public PostRequest(string uri)
         : base(uri)
      {
      }

      public override Response Send()
      {
         request.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
         request.Method = "POST";

         StringBuilder sb = new StringBuilder();
         // Builds "name=value" pairs joined by "&", with names left unencoded; ticket and file
         // fields give "FILE_TRANSFER_TICKET=...&FILE_NAME=...". An empty field list sends an
         // empty body.
         for (int i = 0; i < formFields.Count; i++)
         {
            IFormField formField = formFields[i];

            sb.Append(formField.FieldName);
            sb.Append("=");
            sb.Append(Weltador.Elredor.Core.ElredorUrlParameter.UrlEncode(formField.FieldValue));

            if (i < formFields.Count - 1)
            {
               sb.Append("&");
            }
         }

         // ContentLength is the UTF-8 byte count, not the string's character count.
         byte[] bytes = Encoding.UTF8.GetBytes(sb.ToString());
         request.ContentLength = bytes.Length;
         request.GetRequestStream().Write(bytes, 0, bytes.Length);

         return GetResponse();
      }

   }
}
