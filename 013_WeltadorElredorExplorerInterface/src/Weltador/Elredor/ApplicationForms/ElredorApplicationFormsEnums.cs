using System;

namespace Weltador.Elredor.ApplicationForms
{
  /// <summary>
  /// Modes for data validity handling.
  /// </summary>
  public enum ElredorDataValidityMode
  {
    /// <summary>
    /// Active, hidden and blocked.
    /// </summary>
    ActiveHiddenBlocked = 0,
    /// <summary>
    /// Active and hidden.
    /// </summary>
    ActiveHidden = 1,
    /// <summary>
    /// Active and blocked.
    /// </summary>
    ActiveBlocked = 2
  }

  /// <summary>
  /// Types of report dialog.
  /// </summary>
  public enum ElredorReportDialogType
  {
    /// <summary>
    /// The report order dialog.
    /// </summary>
    ReportOrderDialog = 0,
    /// <summary>
    /// The report parameter dialog.
    /// </summary>
    ReportParameterDialog = 1
  }

  /// <summary>
  /// Flags used when registering a window.
  /// </summary>
  [Flags]
  public enum ElredorWindowRegistrationFlags
  {
    /// <summary>
    /// No flags.
    /// </summary>
    None = 0,
    /// <summary>
    /// The window is a home page.
    /// </summary>
    HomePage = 1,
    /// <summary>
    /// The window has no security check.
    /// </summary>
    NoSecurity = 2
  }
}
