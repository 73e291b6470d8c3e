/*
 * Keeps a single shared error list dialog in step with the report's errors. The private
 * constructor runs once, through GetInstance, and creates the dialog and subscribes to
 * ReportController.ErrorListUpdate. Each update or GetDialog call recreates the dialog if it was
 * closed and disposed, then refreshes its list.
 */
#region System Using
using System.Windows.Forms;
#endregion
#region Weltador Solution Using
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.UiHelpers;
using System.Collections.Generic;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;

#endregion

namespace Weltador.Application.ExcelReporter.ReportDesigner.Error
{
    internal class ErrorDialogProvider
    {
        static ErrorListDialog errorListDialog;
        static ErrorDialogProvider errorDialogProvider;

        private ErrorDialogProvider()
        {
            errorListDialog = new ErrorListDialog();
            ReportController.ErrorListUpdate += new ReportController.ErrorListUpdateHandler(ErrorListUpdate);
        }

        private void ErrorListUpdate(List<ErrorMessage> listOfErrors)
        {
            if (errorListDialog == null || errorListDialog.IsDisposed)
            {
                errorListDialog = new ErrorListDialog();
            }

            errorListDialog.UpdateErrorList(listOfErrors);

            // A non-empty list sets TopLevel on a hidden dialog without showing it, while an empty
            // list closes the dialog.
            if (listOfErrors.Count > 0)
            {
                if (!errorListDialog.Visible)
                {
                    errorListDialog.TopLevel = true;
                }
            }
            else
            {
                errorListDialog.Close();
            }
        }

        public static ErrorDialogProvider GetInstance()
        {
            if (errorDialogProvider == null)
            {
                errorDialogProvider = new ErrorDialogProvider();
            }

            return errorDialogProvider;
        }

        public ErrorListDialog GetDialog()
        {
            if (errorListDialog == null || errorListDialog.IsDisposed)
            {
                errorListDialog = new ErrorListDialog();
            }
            // Refreshes from ErrorManager.ErrorMessages, so the returned dialog reflects the
            // current errors even when no update event has arrived.
            errorListDialog.UpdateErrorList(ErrorManager.ErrorMessages);
            return errorListDialog;
        }
    }
}
