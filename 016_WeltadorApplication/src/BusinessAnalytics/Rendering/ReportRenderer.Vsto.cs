using System;
using System.Diagnostics;
using Excel = Microsoft.Office.Interop.Excel;

namespace Weltador.Application.BusinessAnalytics.Rendering
{
    /// <summary>
    /// The Excel half of ReportRenderer: the report is rendered by the BR customization inside
    /// Excel when the workbook opens, and the customization's design errors come back through
    /// the "resultkey^template^WELTADOR BA Client" event log.
    /// </summary>
    partial class ReportRenderer
    {
        private bool RenderReportVsto(out ReportRenderingdStatus eReportRenderingdStatus, string templatename)
        {
            eReportRenderingdStatus = ReportRenderingdStatus.ExcelNotStarted;
            excelApplication = GetExcelApplication();
            if (excelApplication == null)
            {
                return false;
            }

            try
            {
                excelProcessId = GetExcelProcessId(excelApplication);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                // No Windows window manager on this host: the process is not watched for freezing.
            }
            OnExcelOpened(excelProcessId, reportId, resultKey);
            eReportRenderingdStatus = ReportRenderingdStatus.ExcelStarted;

            AddBaCustomization();
            eReportRenderingdStatus = ReportRenderingdStatus.BACustomizationAdded;

            RenderingStartedTime = DateTime.Now;
            wbs = excelApplication.Workbooks;
            wb = wbs.Open(filePath);

            // Design errors the customization met while rendering are moved to this server's log.
            if (IsEntrySourceExist(resultKey.ToString(), templatename))
            {
                TransferToBARSLog(resultKey.ToString(), templatename);
                DeleteLog(resultKey.ToString(), templatename);
                return false;
            }

            return true;
        }
    }
}
