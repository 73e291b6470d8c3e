using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Authentication;
using Weltador.Elredor.Buffer;
using Weltador.Elredor.Core;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.AccessProvider
{
  public delegate void ElredorSessionInitializedEventHandler(object sender, ElredorSessionInitializedEventArgs e);

  /// <summary>
  /// Raised once a connection has logged on and holds a server session.
  /// </summary>
  public class ElredorSessionInitializedEventArgs : EventArgs
  {
    private ElredorConnection connection;

    public ElredorSessionInitializedEventArgs(ElredorConnection connection)
    {
      this.connection = connection;
    }

    public ElredorConnection Connection
    {
      get { return connection; }
    }
  }

  /// <summary>
  /// The session token the server hands out at log-on; it can be carried to another connection.
  /// </summary>
  public class ElredorAuthenticationToken
  {
    public string AccessToken { get; internal set; }
  }

  /// <summary>
  /// The client's channel to the application server. Every call is a 052 buffer sent by HTTP POST to
  /// &lt;ConnectionString&gt;/elredor/&lt;logon|invoke|heartbeat&gt;; the request row travels in the item
  /// BODY and the answered row comes back the same way. The first call that needs a session logs on
  /// with the credentials (or takes a token set through SetToken).
  /// </summary>
  public partial class ElredorConnection
  {
    private const string AnonymousInterface = "AnonymousAccess";

    private static bool forceReauthentication;

    private string connectionString;
    private NetworkCredential credential = new NetworkCredential();
    private ElredorAuthenticationToken authenticationToken = new ElredorAuthenticationToken();
    private ElredorDebugSettings debugSettings = new ElredorDebugSettings();
    private Dictionary<string, string> applicationContext = new Dictionary<string, string>();
    private IDictionary<string, string> plSqlContext = new Dictionary<string, string>();
    private List<string> genericAspects = new List<string>();
    private bool interactiveMode = true;
    private bool catchExceptions = true;
    private int connectionTimeout = 100000;

    public ElredorConnection()
    {
    }

    public ElredorConnection(string connectionString)
    {
      this.connectionString = connectionString;
    }

    public ElredorConnection(string connectionString, string userName, string password)
      : this(connectionString)
    {
      SetCredentials(userName, password);
    }

    /// <summary>
    /// Raised by every connection that logs on.
    /// </summary>
    public static event ElredorSessionInitializedEventHandler SessionInitialized;

    /// <summary>
    /// Makes the next call of any connection log on again (debug console).
    /// </summary>
    public static void DebugForceReauthentication()
    {
      forceReauthentication = true;
    }

    public event ElredorManualDecisionEventHandler ManualDecision;

    /// <summary>
    /// Address of the server; a new address ends the session held for the old one.
    /// </summary>
    public string ConnectionString
    {
      get { return connectionString; }
      set
      {
        if (value != connectionString)
          authenticationToken.AccessToken = null;
        connectionString = value;
      }
    }

    public NetworkCredential Credential
    {
      get { return credential; }
    }

    /// <summary>
    /// New credentials end the current session, so the next call logs on with them.
    /// </summary>
    public void SetCredentials(string userName, string password)
    {
      credential = new NetworkCredential(userName, password);
      authenticationToken.AccessToken = null;
    }

    public ElredorConnectionCredentials GetConnectionCredentials()
    {
      ElredorConnectionCredentials credentials = new ElredorConnectionCredentials(credential.UserName, credential.Password);
      credentials.UseDefaultProxy = UseDefaultProxy;
      return credentials;
    }

    public ElredorAuthenticationToken AuthenticationToken
    {
      get { return authenticationToken; }
    }

    /// <summary>
    /// Takes over a session token (for example one carried across serialization).
    /// </summary>
    public void SetToken(string token)
    {
      authenticationToken.AccessToken = token;
    }

    public bool IsSessionInitialized
    {
      get { return !ElredorString.IsEmpty(authenticationToken.AccessToken); }
    }

    /// <summary>
    /// True when the connection has nothing to log on with.
    /// </summary>
    public bool Anonymous
    {
      get { return !AutoLogon && !IsSessionInitialized && ElredorString.IsEmpty(credential.UserName); }
    }

    /// <summary>
    /// Set when the user cancelled a question of the server; the call was aborted.
    /// </summary>
    public bool AbortLogin { get; private set; }

    public string Locale { get; set; }
    public bool AutoLogon { get; set; }
    public bool AdminGateway { get; set; }
    public bool UseDefaultProxy { get; set; }
    public bool AsynchronousMode { get; set; }
    public bool SuppressFeedbackMessages { get; set; }
    public string RunAs { get; set; }
    public string CallerInformation { get; set; }
    public string TransactionId { get; set; }
    public string ClientId { get; private set; }

    public bool InteractiveMode
    {
      get { return interactiveMode; }
      set { interactiveMode = value; }
    }

    /// <summary>
    /// When set, a failed call is shown to the user (interactive mode) and the caller gets an
    /// ElredorRequestAbortException instead of the error itself.
    /// </summary>
    public bool CatchExceptions
    {
      get { return catchExceptions; }
      set { catchExceptions = value; }
    }

    /// <summary>
    /// Milliseconds a call may take; -1 waits without limit.
    /// </summary>
    public int ConnectionTimeout
    {
      get { return connectionTimeout; }
      set { connectionTimeout = value; }
    }

    public IDictionary<string, string> ApplicationContext
    {
      get { return applicationContext; }
    }

    public IDictionary<string, string> PlSqlContext
    {
      get { return plSqlContext; }
      set { plSqlContext = value; }
    }

    public ElredorDebugSettings DebugSettings
    {
      get { return debugSettings; }
    }

    public void EnableGenericAspect(string aspect)
    {
      if (!genericAspects.Contains(aspect))
        genericAspects.Add(aspect);
    }

    public void Invoke(string intface, string operation, object body)
    {
      Invoke(intface, operation, body, body);
    }

    public void Invoke(string intface, string operation, object request, object response)
    {
      Call(intface, operation, request, response, null, true);
    }

    /// <summary>
    /// Like Invoke, but questions of the server take their default answers without asking the user.
    /// </summary>
    public void InvokeSync(string intface, string operation, object request, object response)
    {
      Call(intface, operation, request, response, null, false);
    }

    public void InvokeIntegration(string intface, string operation, object request, object response)
    {
      Call(intface, operation, request, response, "INTEGRATION", true);
    }

    /// <summary>
    /// Keeps the server session alive; false when the server could not be reached or the session ended.
    /// </summary>
    public bool MakeHeartbeatWebRequest()
    {
      try
      {
        ElredorBuffer request = new ElredorBuffer();
        AddItem(request, "SESSION", authenticationToken.AccessToken);
        Send("heartbeat", request, null);
        return true;
      }
      catch (Exception e)
      {
        ElredorTrace.WriteLine("Heartbeat", "Heartbeat failed: " + e.Message);
        return false;
      }
    }

    private static void AddItem(ElredorBuffer buffer, string name, string value)
    {
      if (value != null)
        buffer.Add(new ElredorItem(name, null, null, value));
    }

    private void Logon()
    {
      ElredorBuffer request = new ElredorBuffer();
      AddItem(request, "USER", AutoLogon ? Environment.UserName : credential.UserName);
      AddItem(request, "PASSWORD", AutoLogon ? null : credential.Password);
      AddItem(request, "LANGUAGE", Locale);
      if (AutoLogon)
        AddItem(request, "AUTO_LOGON", "TRUE");
      AddItem(request, "CAPABILITIES", ElredorServerClientCapabilities.GetCapabilityNegotiationHash());
      ElredorBuffer answer = Send("logon", request, null);
      authenticationToken.AccessToken = answer["SESSION"].Value;
      string clientId;
      if (answer.TryGetItemValue("CLIENT_ID", out clientId))
        ClientId = clientId;

      string capabilities, timeout;
      if (answer.TryGetItemValue("CAPABILITIES", out capabilities))
        ElredorServerClientCapabilities.SetCommonCapabilities(capabilities);
      answer.TryGetItemValue("TIMEOUT", out timeout);
      StartHeartbeat(timeout);
      ElredorSessionInitializedEventHandler handler = SessionInitialized;
      if (handler != null)
        handler(this, new ElredorSessionInitializedEventArgs(this));
    }

    /// <summary>
    /// Starts the process-wide heartbeat for the first session (ElredorConnection.Heartbeat.cs).
    /// </summary>
    partial void StartHeartbeat(string serverTimeout);

    /// <summary>
    /// No heartbeat is sent while a call of a session is running (ElredorConnection.Heartbeat.cs).
    /// The monitor is first touched after log-on, once the server's capabilities are known.
    /// </summary>
    partial void LockHeartbeat(bool locked);

    private void Call(string intface, string operation, object request, object response, string gateway, bool interactive)
    {
      ElredorLastServerOutput output = new ElredorLastServerOutput();
      output.Clear();
      // The Debug Console pairs a call's start and end by this id.
      output.RequestId = Guid.NewGuid().ToString("N");
      output.RequestInterface = intface;
      output.RequestOperation = operation;
      output.RequestContext = new ElredorRequestContext(RunAs, CallerInformation, TransactionId);
      bool plsql = intface == PLSQL.ElredorPLSQLCommandCollection.PLSQLAccessInterfaceName;
      if (plsql)
        ElredorTrace.WriteBeforePLSQLInvoke(output, intface + "." + operation);
      else
        ElredorTrace.WriteBeforeServerInvoke(output, intface + "." + operation);
      debugSettings.InvokeInProgress = true;
      AbortLogin = false;
      bool heartbeatLocked = false;
      try
      {
        if (forceReauthentication)
        {
          forceReauthentication = false;
          authenticationToken.AccessToken = null;
        }
        if (!IsSessionInitialized && intface != AnonymousInterface)
          Logon();
        if (IsSessionInitialized)
        {
          LockHeartbeat(true);
          heartbeatLocked = true;
        }

        ElredorBuffer decisions = null;
        while (true)
        {
          ElredorBuffer buffer = new ElredorBuffer();
          AddItem(buffer, "SESSION", authenticationToken.AccessToken);
          AddItem(buffer, "INTERFACE", intface);
          AddItem(buffer, "OPERATION", operation);
          AddItem(buffer, "LANGUAGE", Locale);
          AddItem(buffer, "RUN_AS", RunAs);
          AddItem(buffer, "CALLER_INFO", CallerInformation);
          AddItem(buffer, "GATEWAY", gateway ?? (AdminGateway ? "ADMIN" : null));
          if (genericAspects.Count > 0)
            AddItem(buffer, "ASPECTS", string.Join(",", genericAspects.ToArray()));
          if (debugSettings.DebugMode)
            AddItem(buffer, "DEBUG_MODE", "TRUE");
          byte[] body = ToBytes(request);
          output.RequestBodyBytes = body;
          if (body != null)
            buffer.Add(new ElredorItem("BODY", "R.B64", null, Convert.ToBase64String(body)));
          if (decisions != null)
            buffer.Add(new ElredorItem("MANUAL_DECISIONS", null, null, decisions));

          ElredorBuffer answer = Send("invoke", buffer, output);
          if (answer.IsItemInBuffer("MANUAL_DECISIONS"))
          {
            ElredorManualDecisionCollection collection = new ElredorManualDecisionCollection(this);
            collection.ParseBufferItem(answer["MANUAL_DECISIONS"]);
            bool saved = interactiveMode;
            interactiveMode = interactiveMode && interactive;
            bool proceed;
            try
            {
              proceed = collection.AskForDecisions(ManualDecision, this);
            }
            finally
            {
              interactiveMode = saved;
            }
            if (!proceed)
            {
              AbortLogin = true;
              throw new ElredorRequestAbortException("The request " + intface + "." + operation + " was cancelled");
            }
            decisions = collection.CreateBuffer();
            continue;
          }
          string responseBody;
          if (answer.TryGetItemValue("BODY", out responseBody))
          {
            byte[] bytes = Convert.FromBase64String(responseBody);
            output.ResponseBodyBytes = bytes;
            FromBytes(bytes, response);
          }
          break;
        }
      }
      catch (Exception e)
      {
        output.CausedException = true;
        output.Exception = e;
        ElredorException error = e as ElredorException;
        if (catchExceptions && interactiveMode && !SuppressFeedbackMessages && error != null && !(e is ElredorRequestAbortException))
        {
          error.Show();
          throw new ElredorRequestAbortException(e.Message, e);
        }
        throw;
      }
      finally
      {
        output.Duration = DateTime.Now - output.StartTime;
        output.Statistics.AddToTotals();
        debugSettings.InvokeInProgress = false;
        if (heartbeatLocked)
          LockHeartbeat(false);
        if (plsql)
          ElredorTrace.WriteAfterPLSQLInvoke(output, intface + "." + operation);
        else
          ElredorTrace.WriteAfterServerInvoke(output, intface + "." + operation);
      }
    }

    private static byte[] ToBytes(object body)
    {
      if (body == null)
        return null;
      if (body is ElredorDataRow)
        return ((ElredorDataRow)body).SaveBytes();
      if (body is ElredorBuffer)
        return ((ElredorBuffer)body).SaveBytes();
      if (body is ElredorDataTable)
        return ((ElredorDataTable)body).SaveBytes();
      throw new ArgumentException("Cannot send a body of type " + body.GetType().FullName, "body");
    }

    private static void FromBytes(byte[] bytes, object response)
    {
      if (response is ElredorDataRow)
        ((ElredorDataRow)response).LoadBytes(bytes);
      else if (response is ElredorBuffer)
        ((ElredorBuffer)response).LoadBytes(bytes);
      else if (response is ElredorDataTable)
        ((ElredorDataTable)response).LoadBytes(bytes);
    }

    private string Url(string kind)
    {
      if (ElredorString.IsEmpty(connectionString))
        throw new ElredorConnectionFailedException("No server address set on the connection");
      string url = connectionString.Trim();
      if (!url.StartsWith(Uri.UriSchemeHttp, StringComparison.OrdinalIgnoreCase))
        url = Uri.UriSchemeHttp + Uri.SchemeDelimiter + url;
      if (!url.EndsWith("/"))
        url += "/";
      return url + "elredor/" + kind;
    }

    /// <summary>
    /// Posts one buffer and returns the answer; an answer with an ERROR item becomes the matching exception.
    /// </summary>
    private ElredorBuffer Send(string kind, ElredorBuffer request, ElredorLastServerOutput output)
    {
      HttpWebRequest webRequest = ElredorConnectionUtil.CreateWebRequest(Url(kind), UseDefaultProxy);
      webRequest.Method = "POST";
      webRequest.ContentType = "application/octet-stream";
      webRequest.Timeout = connectionTimeout <= 0 ? System.Threading.Timeout.Infinite : connectionTimeout;
      byte[] data = request.SaveBytes();
      ElredorBuffer answer = new ElredorBuffer();
      try
      {
        if (output != null)
        {
          output.RequestUrl = webRequest.RequestUri.ToString();
          output.Statistics.LastInvokeBytesSent = data.Length;
          ElredorTrace.WriteHttpBeforeServerInvoke(webRequest, output);
        }
        using (Stream stream = webRequest.GetRequestStream())
          stream.Write(data, 0, data.Length);
        using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
        using (MemoryStream received = new MemoryStream())
        {
          webResponse.GetResponseStream().CopyTo(received);
          if (output != null)
          {
            output.RespondUrl = webResponse.ResponseUri.ToString();
            output.Statistics.LastInvokeBytesReceived = received.Length;
            ElredorTrace.WriteHttpAfterServerInvoke(webResponse, output);
          }
          answer.LoadBytes(received.ToArray());
        }
      }
      catch (WebException e)
      {
        throw new ElredorConnectionFailedException("Could not reach the server at '" + connectionString + "': " + e.Message, e);
      }
      string kindOfError, message;
      if (answer.TryGetItemValue("ERROR", out kindOfError))
      {
        answer.TryGetItemValue("MESSAGE", out message);
        if (output != null)
          output.ServerErrorMessages = message;
        if (kindOfError == "AUTHENTICATION")
        {
          authenticationToken.AccessToken = null;
          throw new ElredorSystemException(message, new AuthenticationException(message));
        }
        throw new ElredorServerFaultException(message);
      }
      return answer;
    }
  }
}
