using System.Diagnostics;

namespace Weltador.Elredor.Diagnostics
{
  /// <summary>
  /// Computer program that is used to test and debug other programs - computer software that
  /// runs ("hosts") a program being debugged.
  /// </summary>
  public class ElredorDebugger
  {
    /// <summary>
    /// Launches and attaches a debugger to the current process,
    /// if one is not already attached.
    /// </summary>
    public static bool Launch()
    {
      // Returns true when a debugger is attached after the call, including one already attached.
      return Debugger.Launch();
    }

    /// <summary>
    /// Returns true if debugger is currently attached to the process.
    /// </summary>
    public bool IsAttached
    {
      // Instance property, although it reads process-wide state.
      get { return Debugger.IsAttached; }
    }

    /// <summary>
    /// Sends a message to the debugger
    /// </summary>
    /// <param name="message">message</param>
    public static void Log(string message)
    {
      // Level 0 is passed, and the category is fixed to "N/A".
      Debugger.Log(0, "N/A", message);
    }

    /// <summary>
    /// Sends a message to the debugger.
    /// </summary>
    /// <param name="category">Category or Type name of the message</param>
    /// <param name="message">message</param>
    public static void Log(string category, string message)
    {
      // Messages reach only an attached debugger or listener, and are otherwise dropped.
      Debugger.Log(0, category, message);
    }
  }
}
