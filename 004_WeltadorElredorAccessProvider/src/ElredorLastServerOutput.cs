/*
 * Records what one invoke sent and received: raw request and response bytes, URLs, timing, gzip
 * flags, exception, server trace and statistics. Clear resets most fields so the object can be
 * reused. Clone builds a copy in which the byte arrays, request context and statistics are copied
 * through their own Clone, while Exception, ObjectType and HttpRequestHeaders are shared
 * references.
 */
using System;
using System.Net;

namespace Weltador.Elredor.AccessProvider
{
  /// <summary>
  /// The last result returned from an invoke.
  /// </summary>
  public class ElredorLastServerOutput
  {
    /// <summary>
    /// Clears the last result object.
    /// </summary>
    public void Clear()
    {
      // Clear keeps the same statistics object and only empties it. The three gzip flags and
      // HttpRequestHeaders are not reset, so they keep earlier values until set again.
      statistics.Clear();
      ServerTraceLastOutput = "";
      CausedException = false;
      Exception = null;
      RequestHeaderBytes = null;
      RequestBodyBytes = null;
      ResponseHeaderBytes = null;
      ResponseBodyBytes = null;
      Info = "";
      RequestUrl = "";
      RespondUrl = "";
      RequestContext = null;
      // StartTime becomes the current local time and Duration goes back to zero, so timing starts
      // afresh from Clear.
      StartTime = DateTime.Now;
      Duration = new TimeSpan();
      ServerDescription = "";
      RequestId = "";
      objectType = null;
      requestInterface = "";
      requestOperation = "";
      serverErrorMessages = String.Empty;
    }

    /// <summary>
    /// Clones the last result object.
    /// </summary>
    public ElredorLastServerOutput Clone()
    {
      // The new object starts with null arrays and context, so a null source field simply stays
      // null in the copy.
      ElredorLastServerOutput ret = new ElredorLastServerOutput();
      ret.CausedException = this.CausedException;
      ret.Duration = this.Duration;
      ret.Exception = this.Exception;
      ret.GZipAcceptedInResponse = this.GZipAcceptedInResponse;
      ret.GZipUsedInRequest = this.GZipUsedInRequest;
      ret.GZipUsedInResponse = this.GZipUsedInResponse;
      ret.Info = this.Info;
      if (RequestHeaderBytes != null)
      {
        // Array.Clone copies the bytes, so later changes to either object's buffer do not show in
        // the other.
        ret.RequestHeaderBytes = (byte[])RequestHeaderBytes.Clone();
      }
      if (RequestBodyBytes != null)
      {
        ret.RequestBodyBytes = (byte[])RequestBodyBytes.Clone();
      }
      if (RequestContext != null)
      {
        ret.RequestContext = RequestContext.Clone();
      }
      ret.RequestUrl = this.RequestUrl;
      ret.RespondUrl = this.RespondUrl;
      if (ResponseHeaderBytes != null)
      {
        ret.ResponseHeaderBytes = (byte[])ResponseHeaderBytes.Clone();
      }
      if (ResponseBodyBytes != null)
      {
        ret.ResponseBodyBytes = (byte[])ResponseBodyBytes.Clone();
      }
      ret.ServerTraceLastOutput = this.ServerTraceLastOutput;
      ret.StartTime = this.StartTime;
      if (statistics != null)
      {
        // The copy's own freshly created statistics object is replaced by a copy of this one's.
        ret.statistics = statistics.Clone();
      }
      ret.ServerDescription = this.ServerDescription;
      ret.RequestId = this.RequestId;
      ret.objectType = this.objectType;
      // The header collection is shared, not copied, so changes made through either object show in
      // both.
      ret.HttpRequestHeaders = this.HttpRequestHeaders;
      ret.RequestInterface = this.RequestInterface;
      ret.RequestOperation = this.RequestOperation;
      ret.ServerErrorMessages = this.ServerErrorMessages;
      return ret;
    }

    /// <summary>
    /// Starts null, like RequestInterface and RequestOperation, until it is set; Clear makes all
    /// three empty strings.
    /// </summary>
    string serverErrorMessages;
    public string ServerErrorMessages
    {
      get { return serverErrorMessages; }
      set { this.serverErrorMessages = value; }   
    }

    /// <summary>
    /// Created once per object and exposed read-only; Clear empties it in place, so any code
    /// holding the reference sees the reset.
    /// </summary>
    ElredorStatistics statistics = new ElredorStatistics();
    public ElredorStatistics Statistics
    {
      get { return statistics; }
    }

    string requestInterface;
    public string RequestInterface
    {
      get { return requestInterface; }
      set { requestInterface = value; }
    }

    string requestOperation;
    public string RequestOperation
    {
      get { return requestOperation; }
      set { requestOperation = value; }
    }

    string serverTraceLastOutput = string.Empty;
    public string ServerTraceLastOutput
    {
      get { return serverTraceLastOutput; }
      set { serverTraceLastOutput = value; }
    }

    byte[] requestHeaderBytes;
    public byte[] RequestHeaderBytes
    {
      get { return requestHeaderBytes; }
      set { requestHeaderBytes = value; }
    }

    byte[] requestBodyBytes;
    public byte[] RequestBodyBytes
    {
      get { return requestBodyBytes; }
      set { requestBodyBytes = value; }
    }

    byte[] responseHeaderBytes;
    public byte[] ResponseHeaderBytes
    {
      get { return responseHeaderBytes; }
      set { responseHeaderBytes = value; }
    }

    byte[] responseBodyBytes;
    public byte[] ResponseBodyBytes
    {
      get { return responseBodyBytes; }
      set { responseBodyBytes = value; }
    }

    bool causedException;
    public bool CausedException
    {
      get { return causedException; }
      set { causedException = value; }
    }

    Exception exception;
    public Exception Exception
    {
      get { return exception; }
      set { exception = value; }
    }

    string info = string.Empty;
    public string Info
    {
      get { return info; }
      set { info = value; }
    }

    string requestUrl = string.Empty;
    public string RequestUrl
    {
      get { return requestUrl; }
      set { requestUrl = value; }
    }

    string respondUrl = string.Empty;
    public string RespondUrl
    {
      get { return respondUrl; }
      set { respondUrl = value; }
    }

    ElredorRequestContext requestContext;
    public ElredorRequestContext RequestContext
    {
      get { return requestContext; }
      set { requestContext = value; }
    }

    DateTime startTime;
    public DateTime StartTime
    {
      get { return startTime; }
      set { startTime = value; }
    }

    TimeSpan duration;
    public TimeSpan Duration
    {
      get { return duration; }
      set { duration = value; }
    }

    bool gZipAcceptedInResponse;
    public bool GZipAcceptedInResponse
    {
      get { return gZipAcceptedInResponse; }
      set { gZipAcceptedInResponse = value; }
    }

    bool gZipUsedInRequest;
    public bool GZipUsedInRequest
    {
      get { return gZipUsedInRequest; }
      set { gZipUsedInRequest = value; }
    }

    bool gZipUsedInResponse;
    public bool GZipUsedInResponse
    {
      get { return gZipUsedInResponse; }
      set { gZipUsedInResponse = value; }
    }

    string serverDescription = string.Empty;
    public string ServerDescription
    {
      get { return serverDescription; }
      set { serverDescription = value; }
    }

    string requestId = string.Empty;
    public string RequestId
    {
      get { return requestId; }
      set { requestId = value; }
    }

    object objectType;
    public Object ObjectType
    {
      get { return objectType; }
      set { objectType = value; }
    }

    WebHeaderCollection httpHeaders;
    public WebHeaderCollection HttpRequestHeaders
    {
      get { return httpHeaders; }
      set { httpHeaders = value; }
    }
  }
}
