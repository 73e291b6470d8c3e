using System.Windows.Forms;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Data;


namespace Weltador.Elredor.Explorer.Interfaces
{
  /// <summary>
  /// The client condition service interface
  /// </summary>
  public interface IElredorClientConditionService
  {
    /// <summary>
    /// Shows the condition dialog by receiving the use input for a optionally given condition.
    /// </summary>
    /// <remarks>Static class IElredorGuiRuntime holds the main reference to ApplicationService inside it.</remarks>
    /// <param name="row">The data row, on which the condition should be evaluated.</param>
    /// <param name="condition">The condition received.</param>
    /// <param name="initCondition">Optional initial condition. If not provided, an default empty one will be created.</param>
    /// <returns>The dialogresult, corresponding to the user response to the dialog window.</returns>
    DialogResult ShowConditionDialog<T>(ElredorDataRow row, out T condition, T initCondition = default(T)) where T : IElredorClientCondition;

    /// <summary>
    /// Shows the condition dialog by receiving the use input for a optionally given condition.
    /// </summary>
    /// <remarks>Static class IElredorGuiRuntime holds the main reference to ApplicationService inside it.</remarks>
    /// <param name="formName">The form for which the condition should be created.</param>
    /// <param name="condition">The condition received.</param>
    /// <param name="initCondition">Optional initial condition. If not provided, an default empty one will be created.</param>
    /// <returns>The dialogresult, corresponding to the user response to the dialog window.</returns>
    DialogResult ShowConditionDialog<T>(string formName, out T condition, T initCondition = default(T)) where T : IElredorClientCondition;

    /// <summary>
    /// Shows the condition dialog by receiving the use input for a optionally given condition.
    /// </summary>
    /// <remarks>Static class IElredorGuiRuntime holds the main reference to ApplicationService inside it.</remarks>
    /// <param name="formName">The form for which the condition should be created.</param>
    /// <param name="condition">The condition received.</param>
    /// <param name="initCondition">Optional initial condition. If not provided, an default empty one will be created.</param>
    /// <param name="parentName">The form name which the condition form should be associated with.</param>
    /// <returns>The dialogresult, corresponding to the user response to the dialog window.</returns>
    DialogResult ShowConditionDialog<T>(string formName, out T condition, string parentName, T initCondition = default(T)) where T : IElredorClientCondition;

    /// <summary>
    /// Serialize the condition to an XML string
    /// </summary>
    /// <param name="item">The condition to be serialized.</param>
    /// <returns>returns the string which holds the condition in XML format.</returns>
    string Serialize<T>(T item) where T : IElredorClientCondition;

    /// <summary>
    /// Deserialize the XML string to a condition
    /// </summary>
    /// <param name="serializedCondition">Serialize condition string in XML format.</param>
    /// <returns>Condition.</returns>
    T Deserialize<T>(string serializedCondition) where T : IElredorClientCondition;
  }
}
