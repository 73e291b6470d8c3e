/*
 * Gives the core access to the host Excel, both as a wrapper around ReportController.Application
 * and as the client version string stored in the active workbook's custom document properties.
 */
using System;
using System.Windows.Forms;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.ExcelReporter.ReportDesigner;

namespace Weltador.Application.ExcelReporter
{
    public class ExcelFactory : IExcelFactory
    {
        /// <summary>
        /// The Excel that hosts the report workbook, as the core sees it.
        /// </summary>
        public IExcelApplication GetExcelApplication()
        {
            // Each call creates a new wrapper around the same application object.
            return new Weltador.Application.Br.ExcelInterface.Vsto.ExcelApplication(ReportController.Application);
        }

        public string GetWeltadorBaReportVer()
        {
            var wb = ReportController.Application.ActiveWorkbook;
            Microsoft.Office.Core.DocumentProperties docProp = wb.CustomDocumentProperties;
            // Returns the value of the first property whose name matches exactly, or null if the
            // workbook has no such property.
            foreach (Microsoft.Office.Core.DocumentProperty prop in docProp)
            {
                if (prop.Name == "WELTADOR BA Client Version")
                {
                    return prop.Value.ToString();
                }
            }
            return null;
        }
    }
}
