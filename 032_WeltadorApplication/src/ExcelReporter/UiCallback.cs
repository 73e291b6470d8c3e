/*
 * Implements IUiCallback, so code outside the UI can refresh error lists, report execution status
 * and execute buttons without touching forms directly. Most members forward straight to static
 * ReportController methods. The others open modal dialogs for cache use and parameter input, or a
 * modeless data set window.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.ExcelReporter.CommonControls;
using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Weltador.Application.ExcelReporter.ReportDesigner.Error;
using DataSetInfo = Weltador.Application.ExcelReporter.CommonControls.DataSetInfo;

namespace Weltador.Application.ExcelReporter
{
    public class UiCallback : IUiCallback
    {
        /// <summary>
        /// Refreshes the error list first so the error dialog already holds current entries. That
        /// dialog opens without blocking, after the user dismisses the message box.
        /// </summary>
        public void ErrorListUpdateAndShowError()
        {
            ReportController.UpdateErrorListDelegate();
            MessageBox.Show(Resources.MSGRPTCNTRLPRTCONTAINERRORS, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            ErrorDialogProvider.GetInstance().GetDialog().Show();
        }

        /// <summary>
        /// Returns true only when ErrorManager.ErrorCount is zero after the refresh.
        /// </summary>
        public bool ErrorListUpdateAndShowError1()
        {
            ReportController.UpdateErrorListDelegate();
            return ErrorManager.ErrorCount == 0;
        }

        public void UpdateErrorListDelegate()
        {
            ReportController.UpdateErrorListDelegate();
        }

        public bool UpdateErrorList()
        {
            return ReportController.UpdateErrorList();
        }

        public void UpdateReportExecuted(bool success)
        {
            ReportController.UpdateReportExecuted(success);
        }

        /// <summary>
        /// OK stores the dialog's ShowAgain choice as AskForCache and returns true, and No stores
        /// it and returns false. Any other result, such as Cancel, leaves AskForCache unchanged and
        /// clears ReportInProgress, yet still returns false, the same value as No.
        /// </summary>
        public bool ShowDialogGetUseCache()
        {
            var cacheDialog = new UseCache();
            var answer = cacheDialog.ShowDialog();
            if (answer == DialogResult.OK)
            {
                BrSystemTemplate.Instance.AskForCache = cacheDialog.ShowAgain;
                return true;
            }
            if (answer == DialogResult.No)
            {
                BrSystemTemplate.Instance.AskForCache = cacheDialog.ShowAgain;
                return false;
            }
            Br.Core.BrStateUtil.ReportInProgress = false;
            return false;
        }

        public void UpdateLoadReportDoneDelegate(bool status)
        {
            ReportController.UpdateLoadReportDoneDelegate(status);
        }

        /// <summary>
        /// Returns null when the dialog is closed with anything but OK, so callers must treat null
        /// as the user aborting.
        /// </summary>
        public Dictionary<int, ReportParameterValue> GetParameterInputs()
        {
            var paramInput = new ParameterValues();
            if (paramInput.ShowDialog() == DialogResult.OK)
            {
                return paramInput.ParamInputs;
            }
            return null;
        }

        /// <summary>
        /// Keeps the action pane and start pane execute buttons in the same enabled state.
        /// </summary>
        public void SetActionPaneButtonState(bool state)
        {
            ReportController.MainCtrl.SetActionPaneExecuteButton(state);
            ReportController.MainCtrl.SetStartPaneExecuteButton(state);
        }

        public void ShowDataSetInfo(List<IDataSetDefinitionGeneric> physicalDataSets, bool cacheEnabled)
        {
            // The data set info window always opens in Design mode and without blocking.
            var frm = new DataSetInfo(physicalDataSets, ReportMode.Design) { CacheEnabled = cacheEnabled };
            frm.Show();
        }
    }
}
