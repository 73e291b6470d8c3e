namespace Weltador.Application.Docman.FileManagement
{
   using Weltador.Elredor.Core;
   using System.IO;
   using System.Threading;

   /// <summary>
   /// The class will help to upload or download file to the remote server
   /// </summary>
   public class FileTransfer
   {
      private const int FILE_BUFFER_LENGTH = 4096;
      private string uri;

      /// <summary>
      /// Get or Set the URI of remote server
      /// </summary>
      public string Uri
      {
         get
         {
            return this.uri;
         }

         set
         {
            this.uri = value;
         }
      }

      /// <summary>
      /// Construct
      /// </summary>
      /// <param name="uri">target URL</param>
      public FileTransfer(string uri)
      {
         this.uri = uri;
      }

      /// <summary>
      /// Upload the file to the remote server
      /// </summary>
      /// <param name="file">file path</param>
      /// <param name="ticket">ticket key</param>
      /// <returns>true if the file has been uploaded otherwise false</returns>
      public bool UploadFile(string file, string ticket)
      {
         // Upload always sends a multipart POST; the request type passed here is ignored by the
         // upload path. It is sent without the calling thread's synchronization context: Mono hands
         // the chunked body's writes on to that context while the thread waits for them, so an upload
         // from a window's thread (an unattended import) could wait for ever.
         SynchronizationContext context = SynchronizationContext.Current;
         SynchronizationContext.SetSynchronizationContext(null);
         try
         {
            Response response = this.sendRequest(file, ticket, FileTransferTypes.UPLOAD, RequestTypes.GET);

            response.Close();
         }
         finally
         {
            SynchronizationContext.SetSynchronizationContext(context);
         }

         // Always returns true; failures surface as exceptions from sending the request.
         return true;
      }

      /// <summary>
      /// Download the file. By default file list is using POST
      /// </summary>
      /// <param name="sourcefileName">source file name</param>
      /// <param name="destinationFileName">destination file name</param>
      /// <param name="ticket">ticket key</param>
      /// <returns>true if the file has been downloaded otherwise false</returns>
      public bool DownloadFile(string sourcefileName, string destinationFileName, string ticket)
      {
         // POST keeps the ticket and file name in the body instead of the query string.
         return this.DownloadFile(sourcefileName, destinationFileName, ticket, RequestTypes.POST);
      }

      /// <summary>
      /// Download the file
      /// </summary>
      /// <param name="sourcefileName">source file name</param>
      /// <param name="destinationFileName">destination file name</param>
      /// <param name="ticket">ticket key</param>
      /// <param name="requestType">POST or GET</param>
      /// <returns>true if the file has been downloaded otherwise false</returns>
      public bool DownloadFile(string sourcefileName, string destinationFileName, string ticket, RequestTypes requestType)
      {
         Response response = this.sendRequest(sourcefileName, ticket, FileTransferTypes.DOWNLOAD, requestType);

         // FileMode.Create truncates an existing destination, and it happens after the request
         // succeeds, so a failed request leaves the old file in place.
         using (FileStream fileStream = new FileStream(destinationFileName, FileMode.Create, FileAccess.Write))
         {
            byte[] buffer = new byte[FILE_BUFFER_LENGTH];
            int readBytes = 0;

            Stream responseStream = response.GetResponseStream();

            while ((readBytes = responseStream.Read(buffer, 0, buffer.Length)) != 0)
            {
               //Write to stream
               fileStream.Write(buffer, 0, readBytes);
            }
         }

         response.Close();

         return true;
      }

      /// <summary>
      /// Follows at most one 301/302 redirect, taken as a login step; the whole request, including
      /// the upload body, is rebuilt and sent again to the redirect target.
      /// </summary>
      private Response sendRequest(string file, string ticket, FileTransferTypes fileTransferType, RequestTypes requestType)
      {
         // Create first request
         Request request = FileTransfer.createRequest(file, ticket, this.Uri, fileTransferType, requestType);

         // Send first request
         Response response = request.Send();

         // Check if we got a 302 or 301 redirect meaning that a login is required
         if (request.IsRedirectRequired())
         {
            //Close first response
            response.Close();

            // Create second request
            request = FileTransfer.createRequest(file, ticket, request.getRedirectUrl(), fileTransferType, requestType);

            // Send second request
            response = request.Send();
         }

         return response;
      }

      private static Request createRequest(string file, string ticket, string url, FileTransferTypes filetransferType, RequestTypes requestType)
      {
         Request request;
         if (FileTransferTypes.UPLOAD.Equals(filetransferType))
         {
            request = FileTransfer.createRequest_Upload(file, ticket, url);
         }
         else
         {
            request = FileTransfer.createRequest_Download(file, ticket, url, requestType);
         }

         return request;
      }

      private static MultipartPostRequest createRequest_Upload(string file, string ticket, string url)
      {
         MultipartPostRequest request = new MultipartPostRequest(url);

         //Ticket Key
         request.AddField(new DataField("FILE_TRANSFER_TICKET", ticket));

         //File
         request.AddField(new FileField(file));

         return request;
      }

      private static Request createRequest_Download(string file, string ticket, string url, RequestTypes requestType)
      {
         Request request;
         if (RequestTypes.GET.Equals(requestType))
         { 
            // Both values are URL-encoded into the query string so separators in the ticket or
            // path cannot split the parameters.
            request = new GetRequest(url + "?FILE_TRANSFER_TICKET=" + ElredorUrlParameter.UrlEncode(ticket) + "&FILE_NAME=" + ElredorUrlParameter.UrlEncode(file));
         }
         else
         {
            request = new PostRequest(url);

            // Ticket Key
            request.AddField(new DataField("FILE_TRANSFER_TICKET", ticket));

            // File Name
            request.AddField(new DataField("FILE_NAME", file));
         }

         return request;
      }

      private string GetFileName(string file)
      {
         return file.Substring(file.LastIndexOf("\\") + 1);
      }

      /// <summary>
      /// Filetransfer types
      /// </summary>
      public enum FileTransferTypes
      {
         UPLOAD,
         DOWNLOAD
      }

      /// <summary>
      /// Request Types
      /// </summary>
      public enum RequestTypes
      {
         GET,
         POST
      }
   }
}
