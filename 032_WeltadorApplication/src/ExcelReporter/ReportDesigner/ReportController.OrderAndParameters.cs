/*
 * Orders a report from the client and gathers the parameter values and cache decision the run
 * needs. The public entry puts Excel into a wait, no-redraw, manual-calculation state, and the
 * private overload then logs on, validates parameters, collects a TemplateParamInput, loads the
 * template result from the server, builds the Dsod template and hands both to the execution
 * template for printing. Parameter collection takes hidden parameters from their defaults, takes
 * visible ones from stored inputs or a dialog, and copies referred parameters from their targets.
 * State is shared through the BrStateUtil flags, BrExecutionTemplate.Instance.ParamInputs and
 * PreviousParameters, which later calls read back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.DataStructures;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Dsod;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.Operations;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.ExcelInterface.Vsto;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.Util;

namespace Weltador.Application.ExcelReporter.ReportDesigner
{ 
    public partial class ReportController
    {
        /// <summary>
        /// Saves the current cursor first so the finally block can put it back whatever happens
        /// during the order.
        /// </summary>
        public static void OrderReportFromClient(String templateId, IReportLoaderOperations operations)
        {
            ExecutionLogger.LogDebugMessage("Report Order from Client");
            Exception exception;
            IExcelApplication exc = BrSystemTemplate.Instance.ExcelApplication;
            XlMousePointer xlCursor = exc.Cursor;
            try
            {
                exc.Cursor = XlMousePointer.xlWait;
                // Screen updating and calculation are switched off only for the run. They are
                // switched back on by the calls after the try block, which are reached once any
                // caught exception has been reported.
                exc.ScreenUpdating = false;
                exc.Calculation = XlCalculation.xlCalculationManual;
                exc.EnableCalculation(false);
                BrStateUtil.ReportInProgress = true;
                exception = null;
                // The inner overload returns a bool that is ignored here. Failures come back
                // either as a thrown exception or through the ref exception, and both are passed
                // to ErrorManager.Report.
                OrderReportFromClient(templateId, ref exception, operations);
                if (null != exception)
                {
                    ErrorManager.Report(exception);
                }
            }
            catch(Exception ex)
            {
                ErrorManager.Report(ex);
            }
            finally
            {
                exc.Cursor = xlCursor;
            }

            exc.EnableCalculation(true);
            exc.Calculation = XlCalculation.xlCalculationAutomatic;
            exc.ScreenUpdating = true;
            BrStateUtil.ReportInProgress = false;
            ExecutionLogger.LogDebugMessage("Ordered the report from client");
        }

        /// <summary>
        /// Each precondition is checked in turn and ends the order with false when it fails: a null
        /// template id, a failed logon, any parameter validation error, or a null parameter input.
        /// These checks all happen before the server is contacted.
        /// </summary>
        private static bool OrderReportFromClient(String templateId, ref Exception exception, IReportLoaderOperations operations)
        {


            if (null == templateId)
            {
                return false;
            }

            if (!Logon())
            {
                return false;
            }

            // The error list is cleared before validation so that ErrorCount below reflects only
            // the errors found in this run.
            ErrorManager.ClearErrorList(true);
            // starting report timer
            ReportTimer.Instance.Initialize(BrSystemTemplate.Instance.EnableDebugConsole);

            BrExecutionContext.ParameterUtil.ValidateParameters();

            UpdateErrorListDelegate();
            if (ErrorManager.ErrorCount > 0)
                return false;            


            Dsrd dsrd;

            // A null result means the parameter dialog was not confirmed, because
            // GetParameterInputs returns null for any result other than OK.
            TemplateParamInput param = GetTemplateParamInput();
            if (null == param)
            {
                return false;
            }

            // The server accessor is looked up from the execution context by its interface type,
            // and the template is loaded with the collected parameter values.
            dsrd = (((IServerAccessor)BrExecutionContext.GetContextObject(typeof(IServerAccessor))).LoadTemplateNew(templateId, param));

            List<IDataSetDefinitionGeneric> dataSetCollection = null;
            int dsodCount = 0;
            // Sets the order report from client flag.
            //This must not be set any other place.
            BrStateUtil.OrderReportFromClient = true;
            // First Set Structure Id of Repeater before Dsod Build 
            //e.g. when constructing the Document object SER and the data set to view xml needs Structure Id of Repeater. 

            DesignTemplate.SetStructureRequestIdForRepeater();



            // BuildDsodTemplate fills dataSetCollection and dsodCount through its ref arguments,
            // and both are passed on to ProcessDsrdAndPrintReport.
            var template = DesignTemplate.BuildDsodTemplate(ref dataSetCollection, false, ref dsodCount, BrExecutionTemplate.Instance, MainCtrl.ValidateForms(), new UiCallback());

            // After the Dsod template has been created, the order report from client flag is set to false. 
            // This should not be used anywhere else.
            BrStateUtil.OrderReportFromClient = false;

            if (null == template)
                return false;

            // Returns whether the report was processed and printed. Errors raised inside are
            // handed back through the ref exception for the public caller to report.
            var done = BrExecutionTemplate.Instance.ProcessDsrdAndPrintReport(ref exception, ReportLoaderOperationsObject, 
                dsrd, template, dataSetCollection, dsodCount, null, ReportLoaderOperationsObject);

            // The debug-console timing restarts the timer and records the summed server execution
            // time of the loaded result sets.
            if (BrSystemTemplate.Instance.EnableDebugConsole)
            {
                ReportTimer.Instance.Initialize(BrSystemTemplate.Instance.EnableDebugConsole);
                ReportTimer.Instance.ReportTimeForParticularActivity("Executing Template",
                                    GetReportExecutionPreciseTime(dsrd), "LogData");
            }
            UpdateReportExecuted(done);

            return done;

        }

        /// <summary>
        /// Adds ExeTimePrecise over all result sets and formats the total with the current culture.
        /// For example, 0.25 and 1.5 give "1.75" under an English culture, and a result with no
        /// sets gives "0".
        /// </summary>
        private static String GetReportExecutionPreciseTime(Dsrd dsrd)
        {
            double executionTime = 0.0;
            foreach (DsrdResultSet resultSet in dsrd.ResultSets)
            {
                executionTime += resultSet.ExeTimePrecise;
            }
            return (executionTime).ToString();
        }

        /// <summary>
        /// Returns true straight away when the selected source type is OnLine. Otherwise each fact
        /// map whose selection does not match is listed as a numbered line under the heading
        /// message. If any map is listed, an OK/Cancel warning is shown and the method returns true
        /// only when OK is pressed.
        /// </summary>
        public static Boolean WarnInvalidSourceTypes()
        {
            String message = String.Format(Translations.Instance.MSGSOURCETYPE,
                                           Translations.Instance.GetTranslatedUsedSourceType(
                                               BrStateUtil.SelectedSourceType)) + "\n";

            var warn = false;
            var cnt = 1;

            if (BrStateUtil.SelectedSourceType.Equals(EnabledSourceType.OnLine.ToString()))
                return true;

            foreach (FactMap fm in BrSystemTemplate.Instance.UsedFactMaps.Values)
            {
                // Fact maps enabled only for Fact never add a line to the warning.
                if (fm.EnabledSourceType == EnabledSourceType.Fact.ToString())
                {

                }
                else if(fm.EnabledSourceType == EnabledSourceType.OnLine.ToString()) // if only Definiton fms are there, report should run no matter what the source type.
                {
                    // For maps enabled for OnLine, the default source type is compared with the
                    // selected one.
                    if(fm.DefaultSourceType != fm.SelectedSourceType)
                    {
                        warn = true;
                        // cnt numbers the listed maps from 1, giving lines such as "1. name" and
                        // then "2. name".
                        message += (cnt.ToString() + ". " + fm.ItemName + "\n");
                        cnt++;
                    }
                }
                else if (fm.EnabledSourceType == EnabledSourceType.DataMart.ToString() ||
                    fm.EnabledSourceType == EnabledSourceType.All.ToString())
                {
                    // Here the enabled type itself is compared with the selection. So a map
                    // enabled for All is listed whenever its selected type is any string other
                    // than All.
                    if (fm.EnabledSourceType != fm.SelectedSourceType)
                    {
                        warn = true;
                        message += (cnt.ToString() + ". " + fm.ItemName + "\n");
                        cnt++;
                    }
                }
            }

            if (warn)
            {
                message += ("\n" + Translations.Instance.MSGCONTINUWITHSELECTEDSOURCE);

                return (MessageBox.Show(message, ApplicationName,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK);
            }

            return true;
        }

        /// <summary>
        /// Returns false only when the criteria dialog is shown and cancelled. In every other case
        /// the caller may go on.
        /// </summary>
        internal static bool CheckForCriteria(DesignDsodTemplate template, bool publish)
        {
            var criteriaFound = false;
            var setFound = false;

            // setFound becomes true as soon as any dsod has a set, and criteriaFound becomes true
            // when any set has at least one criteria.
            foreach (DesignDsod dsod in template.Dsods)
            {
                foreach (DesignDsodSet set in dsod.Sets)
                {
                    setFound = true;
                    if (set.Criterias.Count > 0)
                    {
                        criteriaFound = true;
                    }
                }
            }

            // The dialog is created on every call but shown only when the condition below holds.
            var choice = new CommonControls.CriteriaOptions(publish);

            // The dialog appears only when sets exist, none of them has criteria, and either
            // asking is still enabled or this is a publish. For example, two sets without
            // criteria, with AskCriteriaMessage false and publish false, skip the dialog and
            // return true.
            if (setFound && !criteriaFound && (BrExecutionTemplate.Instance.AskCriteriaMessage | publish))
            {

                if (choice.ShowDialog() == DialogResult.Cancel)
                {
                    // The dialog's show-again choice is stored on both the cancel path and the
                    // continue path.
                    BrExecutionTemplate.Instance.AskCriteriaMessage = choice.ShowAgain;
                    return false;
                }
                BrExecutionTemplate.Instance.AskCriteriaMessage = choice.ShowAgain;
            }
            return true;
        }


        /// <summary>
        /// Prepares parameters for a run and decides whether cached results may be reused. It
        /// returns false when validation reports errors to an attached handler, when the parameter
        /// dialog is cancelled, or when the cache prompt is declined outside a running report. On
        /// success, cacheEnabled holds the final decision and PreviousParameters holds the values
        /// to compare against next time.
        /// </summary>
        private static bool GetParameterValuesAndCache(ref bool cacheEnabled, out TemplateParamInput param)
        {
            param = null;
            // The client-order flag is cleared here, since it must be true only while
            // BuildDsodTemplate runs inside OrderReportFromClient.
            BrStateUtil.OrderReportFromClient = false;
            BrExecutionTemplate.Instance.RestoreFromBackedUpSheetForDynamicStructures();

            ErrorManager.ClearErrorList(true);
            ReportTimer.Instance.Initialize(BrSystemTemplate.Instance.EnableDebugConsole);
            BrExecutionContext.ParameterUtil.ValidateParameters();

            if ((ErrorManager.ErrorMessages.Count > 0) && (ErrorListUpdate != null))
            {
                ErrorListUpdate(ErrorManager.ErrorMessages);
                return false;
            }

            param = GetTemplateParamInput();
            if (null == param)
            {
                return false;
            }

            // The cache question is considered only when the caller asked for the cache, a cache
            // exists and the mode is not the template manager. It is also skipped when data set
            // details are shown with their physical data sets saved.
            if (cacheEnabled && BrExpansionTemplate.Instance.Cache != null 
                && BrSystemTemplate.Instance.Mode != ReportMode.TEMPLATE_MANAGER)
            {
                if (!(DesignTemplate.ShowDataSetDetails && DesignTemplate.PhysicalDataSetsSaved))
                {
                    if (BrSystemTemplate.Instance.AskForCache)
                    {
                        // Tracing the outcomes: OK sets UseCache. No while a report is in progress
                        // turns the cache off and continues. No outside a report returns false.
                        // Cancel makes ShowDialogGetUseCache clear ReportInProgress, so it always
                        // reaches the final return false.
                        if (ShowDialogGetUseCache())
                        {
                            BrExecutionTemplate.Instance.UseCache = true;
                        }
                        else if(BrStateUtil.ReportInProgress)
                        {
                            cacheEnabled = false;
                            BrExecutionTemplate.Instance.UseCache = false;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Without a prompt, the stored UseCache setting decides the cache.
                        cacheEnabled = BrExecutionTemplate.Instance.UseCache;
                    }

                }
            }

            // Check for modified parameters.
            if (cacheEnabled)
            {
                // A change to the result-set compression setting always turns the cache off.
                // Otherwise the first standard parameter whose current value differs from its
                // stored previous value turns it off. For example, a previous "North" against a
                // current "South" disables the cache.
                if (!(BrExecutionTemplate.Instance.UseResultSetCompressionValueChanged))
                {
                    foreach (ReportParameter rp in BrExecutionContext.ParameterUtil.StandardParameters)
                    {
                        var parameterValue = BrExecutionTemplate.Instance.ParamInputs[rp.ParameterName];
                        String prevValue = null;
                        if (PreviousParameters.ContainsKey(rp.ParameterName))
                        {
                            prevValue = PreviousParameters[rp.ParameterName];
                        }

                        // A parameter with no previous value, or with no current input, never
                        // disables the cache.
                        if (((parameterValue != null) && (prevValue != null)) && (!(parameterValue.Value.Equals(prevValue))))
                        {
                            cacheEnabled = false;
                            break;
                        }
                    }
                }
                else
                {
                    cacheEnabled = false;
                }
            }

            // PreviousParameters is rebuilt after the cache check, so the comparison above always
            // uses the values from the preceding call.
            PreviousParameters.Clear();
            foreach (String key in BrExecutionTemplate.Instance.ParamInputs.Keys)
            {
                ReportParameter parameter = BrExecutionContext.ParameterUtil.GetParameterByName(key);
                // For date range and period start parameters, the parameter's default value is
                // stored instead of the entered input value.
                if (parameter.ParameterType == ReportParameterType.DATERANGE || parameter.ParameterType == ReportParameterType.PERIODSTARTCALENDARVALUE)
                {
                    PreviousParameters.Add(key, parameter.DefaultValue);
                }
                else
                {
                    PreviousParameters.Add(key, BrExecutionTemplate.Instance.ParamInputs[key].Value);
                }
                
            }
            return true;
        }

        /// <summary>
        /// OK returns true and No returns false, and both store the show-again choice in
        /// AskForCache. Any other result leaves AskForCache unchanged, clears ReportInProgress and
        /// returns false.
        /// </summary>
        public static bool ShowDialogGetUseCache()
        {
            var useCache = new CommonControls.UseCache();
            DialogResult result = useCache.ShowDialog();

            if (result == DialogResult.OK)
            {
                BrSystemTemplate.Instance.AskForCache = useCache.ShowAgain; 
                return true;
            }

            if (result == DialogResult.No)
            {
                BrSystemTemplate.Instance.AskForCache = useCache.ShowAgain;
                return false;
            }

            BrStateUtil.ReportInProgress = false;

            return false;
        }

        /// <summary>
        /// Builds the values sent to the server and keeps ParamInputs in step with them. Hidden
        /// parameters come from their defaults, and visible parameters come from one of three
        /// sources. Referred parameters are handled last, so they can copy values entered for
        /// visible ones. The method returns null only when the parameter dialog is cancelled.
        /// </summary>
        public static TemplateParamInput GetTemplateParamInput()
        {
            var templateParamInput = new TemplateParamInput();
            int visibleParams = 0;
            int referedParams = 0;
            //First update the BrExecutionContext ParamInputs and Get Actual values
            ((IReportGenerationUtil)BrExecutionContext.GetContextObject(typeof(IReportGenerationUtil))).ScanForUsedParameters(false, false, null);
            // Inputs whose parameter no longer exists are dropped before the values are collected.
            RemoveDeletedParamsFromParamInputs();

            foreach (ReportParameter parameter in BrExecutionContext.ParameterUtil.AllParameters)
            {
                if (!parameter.Visible)
                {
                    // Don't inlcude if Date parameters with relative timestamp when inset wb loaded.
                    if (!BrStateUtil.AutoExecutionForInsertWb || 
                        (parameter.ParameterType != ReportParameterType.DATERANGE && parameter.ParameterType != ReportParameterType.PERIODSTARTCALENDARVALUE))
                    {
                        ReportParameterValue value = null;


                        // A hidden parameter with a ReferTo gets no value here. It is only counted
                        // and then filled in the referred-parameter pass at the end.
                        if (String.IsNullOrEmpty(parameter.ReferTo))
                        {
                            // The culture list separator is replaced by ";" and the result is
                            // written back into the parameter's own default. For example, with ","
                            // as the separator, "A,B" becomes "A;B". When the separator is already
                            // ";", nothing changes.
                            parameter.DefaultValue = parameter.DefaultValue.Replace(CultureInfo.CurrentCulture.TextInfo.ListSeparator, ";");
                            value = new ReportParameterValue(parameter.ParameterName, parameter.DefaultValue);


                        }
                        else
                        {
                            referedParams++;
                        }
                        if (value != null)
                        {
                            // Removing before adding keeps a single ParamInputs entry per
                            // parameter name.
                            if (BrExecutionTemplate.Instance.ParamInputs.ContainsKey(value.Name))
                            {
                                BrExecutionTemplate.Instance.ParamInputs.Remove(value.Name);
                            }

                            // Detect parameter values saved with @parameterNames, because these cannot be passed to the server. It is needed to get the 
                            // called value only
                            if (value.Value.StartsWith("@"))
                            {
                                // Drops the leading "@" and looks up the global parameter under
                                // the rest of the text, so the server receives that value and not
                                // a name.
                                String globalParameterName = value.Value.Substring(1, value.Value.Length - 1);
                                String globalParameterValue = BrExecutionContext.ParameterUtil.GetGlobalParameterValue(globalParameterName);
                                value.Value = globalParameterValue;
                            }

                            BrExecutionTemplate.Instance.ParamInputs.Add(value.Name, value);
                            
                            templateParamInput.ParamValues.Add(GetParamInputValue(value));
                        }
                    }
                }
                else
                {
                    visibleParams++;
                }
            }
            // Visible parameters are taken from one of three sources: automatic execution, saved
            // data set details, or the parameter dialog.
            if (visibleParams > 0)
            {
                DesignTemplate.RunTimeParentValues.Clear();
                if ( (BrStateUtil.AutoExecutionForInsertWb || BrStateUtil.AutoExcutionAfterSlicerSelection))
                {
                    // The list is sorted in place, and the values are added in that order.
                    BrExecutionContext.ParameterUtil.AllParameters.Sort();
                    foreach (ReportParameter parameter in BrExecutionContext.ParameterUtil.AllParameters)
                    {
                        if (parameter.Visible && parameter.ParameterState != ReportPatameterState.BLOCKED)
                        {
                            // Replace Semicolon with SystemListSeparator to Load Multi Value Parameters while Refreshing
                            if(parameter.MultiValue)
                            {
                                // This is the reverse of the hidden-parameter step: ";" becomes
                                // the culture list separator so that multi-value defaults load
                                // correctly on refresh.
                                parameter.DefaultValue = parameter.DefaultValue.ToString().Replace(";", CultureInfo.CurrentCulture.TextInfo.ListSeparator);
                            }
                            ReportParameterValue value = null;
                            // An existing input is reused. Only a parameter with no input falls
                            // back to its default, which is then stored in ParamInputs.
                            if (BrExecutionTemplate.Instance.ParamInputs.ContainsKey(parameter.ParameterName))
                            {
                                value = BrExecutionTemplate.Instance.ParamInputs[parameter.ParameterName];
                            }
                            else
                            {
                                value = new ReportParameterValue(parameter.ParameterName, parameter.DefaultValue);
                                BrExecutionTemplate.Instance.ParamInputs.Add(parameter.ParameterName, value);
                            }
                            templateParamInput.ParamValues.Add(GetParamInputValue(value));
                        }
                    }
                }
                else if (DesignTemplate.ShowDataSetDetails && DesignTemplate.PhysicalDataSetsSaved)
                {
                    // Every stored input is sent again. Any value already collected under the same
                    // name is removed first, and the break ends the inner loop right after that
                    // removal so the list is not enumerated further after being changed.
                    foreach (ReportParameterValue value in BrExecutionTemplate.Instance.ParamInputs.Values)
                    {
                        foreach (TemplateParamValue paramValue in templateParamInput.ParamValues)
                        {
                            if (paramValue.ParameterName.Equals(value.Name))
                            {
                                templateParamInput.ParamValues.Remove(paramValue);
                                break;
                            }
                        }
                        templateParamInput.ParamValues.Add(GetParamInputValue(value));
                    }
                }
                else
                {
                    // The parameter dialog's values replace the stored inputs with the same names.
                    var paramInputs = GetParameterInputs();
                    if (paramInputs != null)
                    {
                        foreach (ReportParameterValue value in paramInputs.Values)
                        {
                            if (BrExecutionTemplate.Instance.ParamInputs.ContainsKey(value.Name))
                            {
                                BrExecutionTemplate.Instance.ParamInputs.Remove(value.Name);
                            }
                            BrExecutionTemplate.Instance.ParamInputs.Add(value.Name, value);
                            templateParamInput.ParamValues.Add(GetParamInputValue(value));
                        }

                    }
                    else
                        return null;
                }
            }

            // This pass runs after the visible values, so a referred parameter can copy a value
            // entered in the dialog. For example, a parameter that refers to "Region" with the
            // value "North" also receives "North".
            if (referedParams > 0)
            {
                foreach (ReportParameter parameter in BrExecutionContext.ParameterUtil.AllParameters)
                {
                    if (!String.IsNullOrEmpty(parameter.ReferTo))
                    {
                        var referingValue = BrExecutionTemplate.Instance.ParamInputs[parameter.ReferTo];
                        if (referingValue != null)
                        {
                            referingValue = new ReportParameterValue(parameter.ParameterName, referingValue.Value);
                            if (BrExecutionTemplate.Instance.ParamInputs.ContainsKey(referingValue.Name))
                            {
                                BrExecutionTemplate.Instance.ParamInputs.Remove(referingValue.Name);
                            }
                            BrExecutionTemplate.Instance.ParamInputs.Add(referingValue.Name, referingValue);
                            foreach (TemplateParamValue paramValue in templateParamInput.ParamValues)
                            {
                                // Only the names are compared. The break stops the loop right
                                // after the matching entry is removed, so the new value replaces
                                // the old one.
                                if (paramValue.ParameterName == GetParamInputValue(referingValue).ParameterName)
                                {
                                    templateParamInput.ParamValues.Remove(paramValue);
                                    break;
                                }
                            }
                            templateParamInput.ParamValues.Add(GetParamInputValue(referingValue));
                        }
                    }
                }
            }
            return templateParamInput;
        }

        /// <summary>
        /// The name is kept, and the value is resolved to its actual value through
        /// SystemParameterControllerObject.
        /// </summary>
        public static TemplateParamValue GetParamInputValue(ReportParameterValue parameterValue)
        {
            return new TemplateParamValue
            {
                ParameterName = parameterValue.Name,
                ParameterValue = parameterValue.GetParameterActualValue(SystemParameterControllerObject)
            };
        }

        private static void RemoveDeletedParamsFromParamInputs()
        {
            // Missing parameters are collected first and removed in a second pass, so the key
            // collection is not changed while it is being enumerated.
            List<String> removableParamInputs = new List<string>();
            foreach (String key in BrExecutionTemplate.Instance.ParamInputs.Keys)
            {
                if (BrExecutionContext.ParameterUtil.GetParameterByName(key) == null)
                {
                    removableParamInputs.Add(key);
                }
            }
            foreach (String key in removableParamInputs)
            {
                BrExecutionTemplate.Instance.ParamInputs.Remove(key);
            }

        }

        /// <summary>
        /// Returns the dialog's inputs keyed by int only when it closes with OK, and returns null
        /// for any other result.
        /// </summary>
        private static Dictionary<int, ReportParameterValue> GetParameterInputs()
        {
            var parameterValueForm = new CommonControls.ParameterValues();
            var dialogResult = parameterValueForm.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                return parameterValueForm.ParamInputs;
            }
            return null;
        }
    }

}
