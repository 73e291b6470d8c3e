using System.Net.Http;

namespace Weltador.Application.Br.NonInteractiveApi
{
   /// <summary>
   /// Holds the HTTP client for calls to a protected web API.
   /// </summary>
   internal class ProtectedApiCallHelper
   {
      public ProtectedApiCallHelper(HttpClient httpClient)
      {
         HttpClient = httpClient;
      }

      protected HttpClient HttpClient { get; }
   }

   /// <summary>
   /// HTTP methods of the Graph calls; written upper-cased as the request method.
   /// </summary>
   public enum HttpMethod
   {
      Get,
      Post,
      Put,
      Patch,
      Delete
   }
}
