using System.Collections.Generic;

namespace Weltador.Elredor.Explorer.Interfaces
{
	/// <summary>
	/// Interface definition to be implemented by help service classes
	/// </summary>
	public interface IElredorHelpService
	{
		/// <summary>
		/// Gets the help URL for the specified feature
		/// </summary>
		string GetHelpURL(string assemblyName, string featureName);
		/// <summary>
		/// Parameters are keyed by ElredorHelpParameterType with object values, so each help type
		/// expects its own value types.
		/// </summary>
		void ShowElredorHelp(ElredorHelpType helpType, Dictionary<ElredorHelpParameterType, object> parameters);
		/// <summary>
		/// The returned dictionary maps strings to strings.
		/// </summary>
		Dictionary<string, string> GetControlPaths();
	}
}
