/*
 * Thin wrapper over an HttpWebResponse that exposes its body stream, closing, and a status check
 * that throws ServerRequestException for any code above 299.
 */
using System.Net;

namespace Weltador.Application.Docman.FileManagement
{
   using System.IO;

   internal class Response
   {
      private HttpWebResponse response;

      public Response(HttpWebResponse response)
      {
         this.response = response;
      }

      public Stream GetResponseStream()
      {
         return this.response.GetResponseStream();
      }

      public void CheckResponseStatus()
      {
         if (this.response != null && (int)this.response.StatusCode > 299)
         {
            throw new ServerRequestException(this.response.StatusDescription);
         }
      }


      public void Close()
      {
         this.response.Close();
      }
   }
}
