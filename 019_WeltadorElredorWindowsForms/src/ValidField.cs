using System;

namespace Weltador.Elredor.Windows.Forms
{
  /// <summary>
  /// Specifies which field(date-only field,time-only field or a date and time field) for which validation error will occur.
  /// </summary>
  public enum ValidField
  {
    /// <summary>
    /// Validation error will only occur for entries in the date only field of a ElredorTimeBox.
    /// </summary>
    Date,
    /// <summary>
    /// Validation error will only occur for entries in the time only field of a ElredorTimeBox.
    /// </summary>
    Time,
    /// <summary>
    /// Validation error will occur for entries in the date and time field of a ElredorTimeBox.
    /// </summary>
    DateTime,
    /// <summary>
    /// No field is specified.
    /// </summary>
    None,
  }
}
