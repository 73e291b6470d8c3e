/*
 * Internal contract for a report rendering queue. It covers initializing the queue for a machine,
 * taking the next report to render, reading its Dsrd or bytes, and saving the rendered report. It
 * also reads runtime parameters and saves monitor records and server log messages.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Interactive;
using Weltador.Elredor.Feature;
namespace Weltador.Application.ManageExcelReport
{
    internal interface IOrderXlrReport
    {
        ExcelReportArchiveInfo CreateExcelReportWithDsrd(ExcelReportArchiveInfo excelReportArchiveInfo);
        Dsrd GetDsrd(long resultKey, string reportId);
        byte[] GetDsrdAsXmlInCompressedBinary(long resultKey, string reportId);
        /// <summary>
        /// Hands back the report id and result key through out parameters for the given machine
        /// name and service name.
        /// </summary>
        void GetReportToRender(string machineName, string serivceName, out string reportId, out double resultKey);
        void InitializeRenderingQueue(string machineName, out ExcelReportArchiveInfoTable resetReports);
        void SaveRenderedReport(ExcelReportArchive excelReportArchive);
        void SetReportStatusToRR(ref ExcelReportArchiveInfoTable reportList);
        string GetPublishedTemplate(string templateId, long resultKey);
        XlrBaes getBaesRuntimeParameters(XlrBaes xlrBaes);
        void SaveBaesMonitor(ref XlrBaesMonitor xlrBaesMonitor);
        void AddServerLogMessage(string machineName, string message, string messageType);
    }
}
