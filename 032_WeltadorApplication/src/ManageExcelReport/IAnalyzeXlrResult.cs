using Weltador.Elredor.Data;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Declares methods of an instance accessible via a ANALYZE_XLR_RESULT client activity context.
   /// </summary> 
   internal interface IAnalyzeXlrResult 
   {
		/// <summary>
		/// Assistant to build a Dsrd from the result temporary table. The header
		/// tables of the report must be read before this method is called.
		/// </summary>
		Dsrd DsrdFromXmlReportData(long resultKey, string reportId);
		/// <summary>
		/// Builds a dsrd and converts it into the xml string, and compresses and 
		/// converts it into a binary. The header tables of the report must be read 
		/// before this method is called
		/// </summary>
		byte[] DsrdFromXmlReportDataAsXmlInBinaryCompressed(long resultKey, string reportId);
		string GetWebApplicationRoot();
		/// <summary>
		/// Takes the fact id the drill-down starts from, plus the same template and parameter input
		/// that RequestZoomInResult takes.
		/// </summary>
		Dsrd RequestDrillDownResult(string drillDownFromFactId, XlrTemplate xlrTemplate, XlrTemplateParamInput xlrTemplateParamInput);
		Dsrd RequestZoomInResult(XlrTemplate xlrTemplate, XlrTemplateParamInput xlrTemplateParamInput);
	}
}
