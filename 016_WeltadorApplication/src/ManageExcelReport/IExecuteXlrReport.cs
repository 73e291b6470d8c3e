/*
 * Internal contract for running a report template: executing a template request with parameter
 * input, fetching lists of values and their properties, requesting template results, and saving
 * structure requests.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Interactive;
using Weltador.Elredor.Feature;

namespace Weltador.Application.ManageExcelReport
{
    internal interface IExecuteXlrReport
    {
        Dsrd ExecuteReportTemplate(XlrTemplateRequest xlrTemplateRequest, XlrTemplateParamInput xlrTemplateParamInput);
        /// <summary>
        /// Takes the same inputs as ExecuteReportTemplate but returns the result as a byte array
        /// instead of a Dsrd.
        /// </summary>
        byte[] ExecuteReportTemplateAsXmlInBinaryCompressed(XlrTemplateRequest xlrTemplateRequest, XlrTemplateParamInput xlrTemplateParamInput);
        XlrLov GetLov(XlrLovRequest xlrLovRequest, XlrTemplate xlrTemplate);
        XlrLovProperty GetLovProperty(XlrLovRequest xlrLovRequest);
        Dsrd RequestTemplateResult(XlrTemplate xlrTemplate, XlrTemplateParamInput xlrTemplateParamInput);
        byte[] RequestTemplateResultAsXmlInBinary(XlrTemplate xlrTemplate, XlrTemplateParamInput xlrTemplateParamInput);
        void SaveStructureRequest(ref XlrStructRequestTable xlrStructRequest);
    }
}
