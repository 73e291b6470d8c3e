using Weltador.Elredor.Data;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Declares methods of an instance accessible via a EXECUTE_XLR_REPORT client activity context.
   /// </summary> 
   internal interface IExecuteXlrReport 
   {
		Dsrd ExecuteReportTemplate(XlrTemplateRequest xlrTemplateRequest, XlrTemplateParamInput xlrTemplateParamInput);
		/// <summary>
		/// Same inputs as ExecuteReportTemplate, but the result comes back as a compressed byte
		/// array instead of a Dsrd.
		/// </summary>
		byte[] ExecuteReportTemplateAsXmlInBinaryCompressed(XlrTemplateRequest xlrTemplateRequest, XlrTemplateParamInput xlrTemplateParamInput);
		/// <summary>
		/// Fetches the LOV from DSOD or runs a Dsrd.
		/// </summary>
		XlrLov GetLov(XlrLovRequest xlrLovRequest, XlrTemplate xlrTemplate);
		/// <summary>
		/// Determine whether the LOV is single-choise or multiple choise.
		/// </summary>
		XlrLovProperty GetLovProperty(XlrLovRequest xlrLovRequest);
		Dsrd RequestTemplateResult(XlrTemplate xlrTemplate, XlrTemplateParamInput xlrTemplateParamInput);
		byte[] RequestTemplateResultAsXmlInBinary(XlrTemplate xlrTemplate, XlrTemplateParamInput xlrTemplateParamInput);
		/// <summary>
		/// Passed by ref, so the caller's request table may be replaced.
		/// </summary>
		void SaveStructureRequest(ref XlrStructRequestTable xlrStructRequest);
	}
}
