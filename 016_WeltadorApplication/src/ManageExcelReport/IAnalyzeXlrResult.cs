/*
 * Internal contract for reading report results: fetching a result by key and report id as a Dsrd
 * or as a byte array, requesting drill-down and zoom-in results for a template and its parameters,
 * and reading the web application root.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Interactive;
using Weltador.Elredor.Feature;
namespace Weltador.Application.ManageExcelReport
{
    internal interface IAnalyzeXlrResult
    {
        Dsrd DsrdFromXmlReportData(long resultKey, string reportId);
        byte[] DsrdFromXmlReportDataAsXmlInBinaryCompressed(long resultKey, string reportId);
        string GetWebApplicationRoot();
        Dsrd RequestDrillDownResult(string drillDownFromFactId, XlrTemplate xlrTemplate, XlrTemplateParamInput xlrTemplateParamInput);
        Dsrd RequestZoomInResult(XlrTemplate xlrTemplate, XlrTemplateParamInput xlrTemplateParamInput);
    }
}
