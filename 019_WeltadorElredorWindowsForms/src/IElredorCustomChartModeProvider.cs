using System.Collections.Generic;

namespace Weltador.Elredor.Windows.Forms
{
  /// <summary>
  /// Interface to be implemented by classes that wish to provide custom overloaded charts to the ElredorChartCommands class.
  /// </summary>
  public interface IElredorCustomChartModeProvider
  {
    /// <summary>
    /// Returns ElredorCommands of charting overloads supported.
    /// These commands will be placed in the chart dropdown in the toolbar.
    /// </summary>
    /// <returns>List of ElredorCommands</returns>
    List<ElredorCommand> GetCustomChartModeOverloads();
  }
}
