/*
 * Holds the process and thread details gathered for log entries as plain string properties. Each
 * property is backed by its own field and has no validation, and
 * ElredorLogHelperClass.GetCurrentProcessInfo fills every one of them.
 */
namespace Weltador.Elredor.Core.Logging
{
  public class ElredorProcessInfo
  {
    private string machine;

    public string Machine
    {
      get { return machine; }
      set { machine = value; }
    }
    private string applicationDomain;

    public string ApplicationDomain
    {
      get { return applicationDomain; }
      set { applicationDomain = value; }
    }
    private string processId;

    public string ProcessId
    {
      get { return processId; }
      set { processId = value; }
    }
    private string processName;

    public string ProcessName
    {
      get { return processName; }
      set { processName = value; }
    }
    private string win32ThreadId;

    public string Win32ThreadId
    {
      get { return win32ThreadId; }
      set { win32ThreadId = value; }
    }
    private string threadName;

    public string ThreadName
    {
      get { return threadName; }
      set { threadName = value; }
    }
    private string startTime;

    /// <summary>
    /// When GetCurrentProcessInfo fills StartTime, it holds only the time of day as a formatted
    /// string, with no date.
    /// </summary>
    public string StartTime
    {
      get { return startTime; }
      set { startTime = value; }
    }
    public ElredorProcessInfo()
    {		
    }
  }
}
