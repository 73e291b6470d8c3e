using System.Collections.Generic;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Data;
using System.Windows.Forms;

namespace Weltador.Elredor.Explorer.Interfaces
{
  /// <summary>
  /// The client conditions interface
  /// </summary>
  public interface IElredorClientCondition
  {
    /// <summary>
    /// Validate the condition
    /// </summary>
    /// <param name="row">data row</param>
    /// <returns>return true if the condition is satisfied</returns>
    bool ValidateRow (ElredorDataRow row);

    /// <summary>
    /// Gets the user readable condition strings
    /// </summary>
    /// <returns>returns a list of user readable strings of the condition</returns>
    List<string> GetConditionDisplayStrings();

     /// <summary>
     /// Retrieves the columns that the condition applies to.
     /// </summary>
     IEnumerable<string> ConditionedColumns { get; }
  }
}
