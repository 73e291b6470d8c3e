using System;
using System.Net;

namespace Weltador.Elredor.AccessProvider
{
  /// <summary>
  /// Web requests to the server, with or without the system's default proxy.
  /// </summary>
  public static class ElredorConnectionUtil
  {
    public static HttpWebRequest CreateWebRequest(string url, bool useDefaultProxy)
    {
      return CreateWebRequest(new Uri(url), useDefaultProxy);
    }

    /// <summary>
    /// Returns null for an address that is not http or https.
    /// </summary>
    public static HttpWebRequest CreateWebRequest(Uri uri, bool useDefaultProxy)
    {
      HttpWebRequest request = WebRequest.Create(uri) as HttpWebRequest;
      if (request == null)
        return null;
      request.Proxy = useDefaultProxy ? WebRequest.DefaultWebProxy : null;
      if (request.Proxy != null)
        request.Proxy.Credentials = CredentialCache.DefaultCredentials;
      return request;
    }
  }
}
