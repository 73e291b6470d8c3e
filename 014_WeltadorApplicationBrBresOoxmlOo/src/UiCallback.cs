/*
 * Answers the engine's UI callbacks without showing any window. The void members do nothing, and
 * each query gives back a fixed value, so validations, messages, questions and prompts pass with
 * no user present.
 */
namespace Weltador.Application.Br.Bres.Ooxml.OoxmlAddin
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Windows.Threading;
    using Weltador.Application.Br.Core.DesignModel.DesignElements;
    using Weltador.Application.Br.Core.DesignModel.Interfaces;
    using Weltador.Application.Br.Core.Enumerations;
    using Weltador.Application.Br.Core.UiHelpers;

    public class UiCallback : IUiCallback
    {
        public bool MainCtrlValidateForms()
        {
            return true;
        }

        /// <summary>
        /// A warning or error message counts as acknowledged with OK, so processing goes on.
        /// </summary>
        public bool MessageBoxIsOkWarning(string message)
        {
            return true;
        }

        public bool MessageBoxIsOkError(string message)
        {
            return true;
        }

        public void ShowExecutedReportGui()
        {
        }

        public void ErrorListUpdateAndShowError()
        {
        }

        public bool ErrorListUpdateAndShowError1()
        {
            return true;
        }
        /// <summary>
        /// Gives true whatever the publish, criteria and set flags are.
        /// </summary>
        public bool AskForCriteriaOption(bool publish, bool criteriaAvailable, bool setsAvailable)
        {
            return true;
        }

        public void UpdateErrorListDelegate()
        {
        }

        /// <summary>
        /// Gives false, unlike ErrorListUpdateAndShowError1, which gives true.
        /// </summary>
        public bool UpdateErrorList()
        {
            return false;
        }
 
        public void UpdateReportExecuted(bool success)
        {
        }

        public bool MessageBoxIsYesQuestion(string message)
        {
            return true;
        }

        /// <summary>
        /// Gives false every time, whatever the dialog would ask.
        /// </summary>
        public bool ShowDialogGetUseCache()
        {
            return false;
        }

        public void SetActionPaneButtonState(bool state)
        {
        }

        public void ShowDataSetInfo(List<IDataSetDefinitionGeneric> physicalDataSets, bool cacheEnabled)
        {
        }


        public void UpdateLoadReportDoneDelegate(bool status)
        {
        }

        public void DesignPaneSaveGui()
        {
        }

        /// <summary>
        /// Gives null, not an empty dictionary, so no parameter inputs are ever supplied from here.
        /// </summary>
        public Dictionary<int, ReportParameterValue> GetParameterInputs()
        {
            return null;
        }
    }
}
