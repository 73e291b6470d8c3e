/*
 * Holds debug, trace, logging and profiling switches as settable properties with defaults. The
 * only side effect is in ProfilingEnabled: turning profiling off empties ProfilingComment.
 */
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member

namespace Weltador.Elredor.AccessProvider
{
  /// <summary>
  /// Settings for debug and logging that get sent on every request, if any.
  /// </summary>
  public class ElredorDebugSettings
  {

    public ElredorDebugSettings()
    {
    }

    bool invokeInProgress;
    public bool InvokeInProgress
    {
      get { return invokeInProgress; }
      set { invokeInProgress = value; }
    }

    bool serverTraceEnabled;
    public bool ServerTraceEnabled
    {
      get { return serverTraceEnabled; }
      set { serverTraceEnabled = value; }
    }

    bool translationsTraceEnabled;
    public bool TranslationsTraceEnabled
    {
      get { return translationsTraceEnabled; }
      set { translationsTraceEnabled = value; }
    }


    LogLevel callSequenceLogLevel;
    public LogLevel CallSequenceLogLevel
    {
      get { return callSequenceLogLevel; }
      set { callSequenceLogLevel = value; }
    }

    /// <summary>
    /// Unlike the other log levels, which start at the LogLevel default value, this one starts at
    /// Trace.
    /// </summary>
    LogLevel dbAccessSequenceLogLevel = LogLevel.Trace;
    public LogLevel DBAccessSequenceLogLevel
    {
      get { return dbAccessSequenceLogLevel; }
      set { dbAccessSequenceLogLevel = value; }
    }

    LogLevel skeletonArgumentsLogLevel;
    public LogLevel SkeletonArgumentsLogLevel
    {
      get { return skeletonArgumentsLogLevel; }
      set { skeletonArgumentsLogLevel = value; }
    }

    LogLevel stubArgumentsLogLevel;
    public LogLevel StubArgumentsLogLevel
    {
      get { return stubArgumentsLogLevel; }
      set { stubArgumentsLogLevel = value; }
    }

    LogLevel applicationCodeLogLevel;
    public LogLevel ApplicationCodeLogLevel
    {
      get { return applicationCodeLogLevel; }
      set { applicationCodeLogLevel = value; }
    }

    string traceLogFilePath = string.Empty;
    public string TraceLogFilePath
    {
      get { return traceLogFilePath; }
      // The setter turns null into an empty string, so TraceLogFilePath never returns null.
      set { traceLogFilePath = value == null ? "" : value; }
    }

    bool writeTraceLogFile;
    public bool WriteTraceLogFile
    {
      get { return writeTraceLogFile; }
      set { writeTraceLogFile = value; }
    }

    bool writeSqlTraceFile;
    public bool WriteSqlTraceFile
    {
      get { return writeSqlTraceFile; }
      set { writeSqlTraceFile = value; }
    }

    bool debugMode;
    public bool DebugMode
    {
      get { return debugMode; }
      set { debugMode = value; }
    }

    string plsqlDebugger = string.Empty;
    public string PlsqlDebugger
    {
      get { return plsqlDebugger; }
      // Unlike TraceLogFilePath, this setter stores null as given, so the empty start value can be
      // replaced by null.
      set { plsqlDebugger = value; }
    }

    bool profilingEnabled;
    public bool ProfilingEnabled
    {
      get { return profilingEnabled; }
      set 
      {
        profilingEnabled = value;
        // Only switching profiling off clears the comment. Switching it on leaves the comment as
        // it was, and ProfilingStatement is not touched either way.
        if (!profilingEnabled)
        {
          ProfilingComment = string.Empty;
        }
      }
    }

    string profilingComment = string.Empty;
    public string ProfilingComment
    {
      get { return profilingComment; }
      set { profilingComment = value; }
    }


    string profilingStatement = string.Empty;
    public string ProfilingStatement
    {
      get { return profilingStatement; }
      set { profilingStatement = value; }
    }

  }
}
