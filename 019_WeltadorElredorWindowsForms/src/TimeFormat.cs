using System.ComponentModel.Design;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{
  /// <summary>
  /// Specifies the date and time format to display.
  /// </summary>
  public enum TimeFormat
  {
    /// <summary>
    /// Represents the time format.
    /// </summary>
    Time,
    /// <summary>
    /// Represents a custom date and time format.
    /// </summary>
    Custom,
  }
}
