#region Using Directives

using System.Collections.Generic;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Util;

#endregion

namespace Weltador.Application.Br.Core.Interfaces
{
	/// <summary>
	/// Parameters. This class provides all blending inputs
	/// XlrStringParameter("MyParam")
	/// 
	///Arguments
	///
	///  ULR Parameter Name	A string includes decimals, all of which must have ASCII alphanumeric characters: 
	///                     the characters "A" to "Z" and "a" to "z", and decimals "0" to "9", or tilde "~". 
	///                     Tilde is reserved for parameters.
	///                     
	/// Return Type
	///     Data type of the parameter value as defined in the Administrator. The return type can be Text, Number or Date. 
	///     
	/// Examples
	///     XlrNumberParameter("Parameter")
	///     
	/// </summary>
	public interface IParameterUtil
	{
		/// <summary>
		/// Lookup tables keyed by name, for global parameters, context substitution variables and
		/// parameter inputs.
		/// </summary>
		Dictionary<string, GlobalParameter> GlobalParameters { get; set; }
        Dictionary<string, ContextSubVariable> ContextVariables { get; set; }

		Dictionary<string, ReportParameterValue> ParamInputs { get; set; }

		/// <summary>
		/// Returns only the variables of the given data type.
		/// </summary>
		List<string> GetContextSubstitutionVariables(Datatype type);

		List<ReportParameter> AllParameters { get; set; }

		List<ReportParameter> StandardParameters { get; }

		bool IsWildcard(SystemParameters systemParameters, string value);

		string GetGlobalParameterValue(string globalParameterName);

		/// <returns>The parameter item, When not found null</returns>
		ReportParameter GetParameterByName(string name);

		void SetParameterDisplayOrder();

        /// <summary>
        /// Forward compatibility method where no longer add global parameter will be included
        /// while Adding data view or dimension parameter
        /// </summary>
        List<GlobalParameter> GetGlobalParameters(Datatype dataType);

		/// <summary>
		/// Get the parameter value and collect it to post to the server
		/// </summary>
		TemplateParamInput GetTemplateParamInput(IUiCallback uiCallback);

		TemplateParamValue GetParamInputValue(ReportParameterValue parameterValue);

        bool IsMatchingParametersAvailable(MetaDataItem item);

        void ClearParameterDisplayItemValues();

        /// <summary>
        /// Removes the parameter with the given name.
        /// </summary>
        void RemoveParameter(string parameterName);

        ReportParameter GetParameterByDsodId(int dsodId);

        ContextSubVariable GetCsVariable(string varName);

        /// <summary>
        /// These checks test a raw value, so they can run before any lookup.
        /// </summary>
        bool IsCsVariable(string value);

        bool IsGlobalParameter(string value);

        GlobalParameter GetGlobalParameter(string globalParamName);

        /// <summary>
        /// Checks the report parameters.
        /// </summary>
        void ValidateParameters();
	}
}
