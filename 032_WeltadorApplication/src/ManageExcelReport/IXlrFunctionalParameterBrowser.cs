using Weltador.Elredor.Data;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Declares methods of an instance accessible via a XLR_FUNCTIONAL_PARAMETER_BROWSER client activity context.
   /// </summary> 
   internal interface IXlrFunctionalParameterBrowser 
   {
		/// <summary>
		/// Retrieved when QueryKey is given
		/// </summary>
		XlrFunctionalParameter GetXlrFunctionalParameter(XlrFunctionalParameter xlrFunctionalParameter);
		/// <summary>
		/// Retrieves when QueryKey is given
		/// </summary>
		XlrFunctionalParameter PopulateXlrFunctionalParameter(XlrFunctionalParameter xlrFunctionalParameter);
		/// <summary>
		/// Returns a new table; the overload below fills the destination table passed in instead.
		/// </summary>
		XlrFunctionalParameterTable QueryXlrFunctionalParameter(XlrFunctionalParameter condition, ElredorQueryOptions options);
		void QueryXlrFunctionalParameter(XlrFunctionalParameter condition, ElredorQueryOptions options, XlrFunctionalParameterTable destination);
	}
}
