using Weltador.Elredor.Data;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Declares methods of an instance accessible via a XLR_WB_RESPONSE_MANAGER client activity context.
   /// </summary> 
   internal interface IXlrWbResponseManager 
   {
		/// <summary>
		/// Retrieved when CollectionId is given
		/// </summary>
		XlrWbResponse GetXlrWbResponse(XlrWbResponse xlrWbResponse);
		/// <summary>
		/// Retrieved when XLR_WB_RESPONSE is given
		/// </summary>
		XlrWbResponse PopulateXlrWbResponse(XlrWbResponse xlrWbResponse);
		/// <summary>
		/// Returns a new table; the overload below fills the destination passed in.
		/// </summary>
		XlrWbResponseTable QueryXlrWbResponse(XlrWbResponse condition, ElredorQueryOptions options);
		void QueryXlrWbResponse(XlrWbResponse condition, ElredorQueryOptions options, XlrWbResponseTable destination);
		/// <summary>
		/// Takes and returns a single detail record rather than a table.
		/// </summary>
		XlrWbSetDetailResp GetXlrWbSetDetailResp(XlrWbSetDetailResp xlrWbSetDetailResp);
	}
}
