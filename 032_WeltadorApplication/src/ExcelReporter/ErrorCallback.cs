/*
 * Sends a reported error to one of three places, chosen by how the report is being run.
 */
using System;
using System.Windows.Forms;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.ExcelReporter.CommonControls;
using Weltador.Application.ExcelReporter.ReportDesigner;

namespace Weltador.Application.ExcelReporter
{
    public class ErrorCallback : IErrorCallback
    {
        public void Report(string fullMsg, string message, string details, bool isWarning)
        {
            // When RenderedThroughBars is set, only the full message is logged, even if a
            // republish or resave is also pending.
            if (BrStateUtil.RenderedThroughBars)
            {
                ReportController.WriteToBacliLog(fullMsg);
            }
            else if (!String.Equals(ReportController.RePublishTemplateId, String.Empty) || !String.Equals(ReportController.ReSaveTemplateId, String.Empty))
            {
                // Messages build up in ErrorString, and the whole text is pushed to the add-in
                // each time; this method never clears ErrorString.
                ReportController.ErrorString += message;
                AddInManager.SetConnectionAddInProperty("ErrorString", new object[] { ReportController.ErrorString });
            }
            else
            {
                // The modal dialog is used only when neither logging nor the republish or resave
                // path applies.
                new MessageForm(message, details, isWarning) { Text = ReportController.ApplicationName }.ShowDialog();
            }
        }
    }
}
