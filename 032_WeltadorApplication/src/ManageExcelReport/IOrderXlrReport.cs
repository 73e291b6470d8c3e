/*
 * Declares the report ordering and rendering calls: reading result data for a result key and
 * report ID, handling a per-machine rendering queue, saving rendered reports and logging server
 * messages.
 */
using Weltador.Elredor.Data;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Declares methods of an instance accessible via a ORDER_XLR_REPORT client activity context.
   /// </summary> 
   internal interface IOrderXlrReport 
   {
		ExcelReportArchiveInfo CreateExcelReportWithDsrd(ExcelReportArchiveInfo excelReportArchiveInfo);
		Dsrd GetDsrd(long resultKey, string reportId);
		byte[] GetDsrdAsXmlInCompressedBinary(long resultKey, string reportId);
		/// <summary>
		/// Returns, through out parameters, the report ID and result key to render for the given
		/// machine and service.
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
