/*
 * Event data for tracing an HTTP exchange, built from either a response or a request together with
 * the last server output and an optional body. Each constructor fills only one of HttpResponse and
 * HttpRequest and leaves the other null. The two-argument forms chain to the three-argument ones
 * with a null body.
 */
using System;
using System.Net;

namespace Weltador.Elredor
{
  public class ElredorHttpTraceEventArgs : System.EventArgs
  {
    /// <summary>
    /// lastServerOutput and responseBody are untyped objects passed straight through, so readers
    /// must know what the raiser stored.
    /// </summary>
    private object lastServerOutput;
    private HttpWebResponse httpHeaderResponse;
    private HttpWebRequest httpHeaderRequest;
    private object responseBody;

    public ElredorHttpTraceEventArgs(HttpWebResponse httpHeaderResponse, object lastServerOutput) :
        this(httpHeaderResponse, null, lastServerOutput)
    {
    }

    public ElredorHttpTraceEventArgs(HttpWebResponse httpHeaderResponse, object responseBody, object lastServerOutput)
    {
      this.httpHeaderResponse = httpHeaderResponse;
      this.lastServerOutput = lastServerOutput;
      this.responseBody = responseBody;
    }

    public ElredorHttpTraceEventArgs(HttpWebRequest httpHeaderRequest, object lastServerOutput) :
        this(httpHeaderRequest, null, lastServerOutput)
    {
    }

    public ElredorHttpTraceEventArgs(HttpWebRequest httpHeaderRequest, object responseBody, object lastServerOutput)
    {
      this.httpHeaderRequest = httpHeaderRequest;
      this.lastServerOutput = lastServerOutput;
      this.responseBody = responseBody;
    }

    public object LastServerOutput
    {
      get
      {
        return lastServerOutput;
      }
    }

    public HttpWebResponse HttpResponse
    {
      get
      {
        return httpHeaderResponse;
      }
    }

    public HttpWebRequest HttpRequest
    {
      get
      {
        return httpHeaderRequest;
      }
    }

    public object ResponseBody
    {
      get
      {
        return responseBody;
      }
    }
  }
}
