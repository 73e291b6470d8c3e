using Weltador.Elredor.Data;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Declares methods of an instance accessible via a XLR_QUERY_GLOBAL_PARAMETER client activity context.
   /// </summary> 
   internal interface IXlrQueryGlobalParameter 
   {
		/// <summary>
		/// Retrieved when GlobalParameterId is given
		/// </summary>
		XlrGlobalParameter GetXlrGlobalParameter(XlrGlobalParameter xlrGlobalParameter);
		/// <summary>
		/// Retrieved when XLR_GLOBAL_PARAMETER is given
		/// </summary>
		XlrGlobalParameter PopulateXlrGlobalParameter(XlrGlobalParameter xlrGlobalParameter);
		/// <summary>
		/// Returns a new table; the overload below fills the destination table passed in instead.
		/// </summary>
		XlrGlobalParameterTable QueryXlrGlobalParameter(XlrGlobalParameter condition, ElredorQueryOptions options);
		void QueryXlrGlobalParameter(XlrGlobalParameter condition, ElredorQueryOptions options, XlrGlobalParameterTable destination);
	}
}
