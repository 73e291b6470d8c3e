/*
 * Holds the figures of the latest server call together with running totals over all calls.
 * AddToTotals adds the last call's byte counts and one call to static counters shared by every
 * instance, under a lock, and then copies them into the instance. The ratio properties turn a
 * compressed and a raw byte count into a percentage text. Clone gives a shallow snapshot for
 * display. ElredorRequestContext keeps the run-as, caller and transaction values, which are set
 * once by its constructor and are read-only afterwards.
 */
using System;

namespace Weltador.Elredor.AccessProvider
{
  /// <summary>
  /// Figures of the last server call and running totals over all calls (shown by the debug console).
  /// A byte count of -1 is not available.
  /// </summary>
  public class ElredorStatistics
  {
    /// <summary>
    /// Static totals are shared by every instance in the process, and totalsLock serializes their
    /// updates so that concurrent calls do not lose additions.
    /// </summary>
    private static readonly object totalsLock = new object();
    private static long totalSent, totalReceived;
    private static int totalCount;

    public long LastInvokeBytesSent { get; set; }
    public long LastInvokeBytesSentCompressed { get; set; }
    public long LastInvokeBytesReceived { get; set; }
    public int LastInvokeSqlStatementCount { get; set; }
    public int LastInvokeSqlFetchCount { get; set; }
    public int LastInvokeExternalCallCount { get; set; }
    public TimeSpan LastInvokeTimeToUnmarshal { get; set; }
    public string LastInvokeEvaluationResultText { get; set; }

    public string LastInvokeBytesSentCompressionRatio
    {
      get { return Ratio(LastInvokeBytesSentCompressed, LastInvokeBytesSent); }
    }

    public long TotalInvokeBytesSent { get; set; }
    public long TotalInvokeBytesSentCompressed { get; set; }
    public long TotalInvokeBytesReceived { get; set; }
    public long TotalInvokeBytesReceivedCompressed { get; set; }
    public int TotalInvokeCount { get; set; }

    public string TotalInvokeBytesSentCompressionRatio
    {
      get { return Ratio(TotalInvokeBytesSentCompressed, TotalInvokeBytesSent); }
    }

    public string TotalInvokeBytesReceivedCompressionRatio
    {
      get { return Ratio(TotalInvokeBytesReceivedCompressed, TotalInvokeBytesReceived); }
    }

    /// <summary>
    /// Gives the compressed size as a whole-number percentage of the raw size, for example 250 of
    /// 1000 gives "25%". An unknown compressed size (-1) or a raw size of zero or less gives "-",
    /// which also avoids division by zero.
    /// </summary>
    private static string Ratio(long compressed, long bytes)
    {
      if (compressed < 0 || bytes <= 0)
        return "-";
      return (100.0 * compressed / bytes).ToString("0") + "%";
    }

    /// <summary>
    /// The compressed counters are set to -1 so that their ratios show "-" until a size is known.
    /// The total byte counts, the call count and the static totals are left as they are.
    /// </summary>
    public void Clear()
    {
      LastInvokeBytesSent = LastInvokeBytesReceived = 0;
      LastInvokeBytesSentCompressed = -1;
      LastInvokeSqlStatementCount = LastInvokeSqlFetchCount = LastInvokeExternalCallCount = 0;
      LastInvokeTimeToUnmarshal = TimeSpan.Zero;
      LastInvokeEvaluationResultText = string.Empty;
      TotalInvokeBytesSentCompressed = TotalInvokeBytesReceivedCompressed = -1;
    }

    /// <summary>
    /// Adds the last call to the process-wide totals and copies them into this object.
    /// </summary>
    internal void AddToTotals()
    {
      // Only the sent and received totals and the count are accumulated here; the compressed
      // totals keep whatever value they were given.
      lock (totalsLock)
      {
        totalSent += LastInvokeBytesSent;
        totalReceived += LastInvokeBytesReceived;
        totalCount++;
        TotalInvokeBytesSent = totalSent;
        TotalInvokeBytesReceived = totalReceived;
        TotalInvokeCount = totalCount;
      }
    }

    /// <summary>
    /// All members are value types or immutable strings, so the shallow copy is an independent
    /// snapshot that later calls do not change.
    /// </summary>
    public ElredorStatistics Clone()
    {
      return (ElredorStatistics)MemberwiseClone();
    }
  }

  /// <summary>
  /// What a request was sent with besides its body.
  /// </summary>
  public class ElredorRequestContext
  {
    public ElredorRequestContext(string runAs, string callerInformation, string transactionId)
    {
      RunAs = runAs;
      CallerInformation = callerInformation;
      TransactionId = transactionId;
    }

    public string RunAs { get; private set; }
    public string CallerInformation { get; private set; }
    public string TransactionId { get; private set; }

    public ElredorRequestContext Clone()
    {
      return (ElredorRequestContext)MemberwiseClone();
    }
  }
}
