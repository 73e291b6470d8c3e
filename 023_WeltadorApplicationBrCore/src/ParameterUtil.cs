/*
 * Keeps a report's parameter definitions together with lookup tables for parameter inputs, context
 * substitution variables and global parameters, and turns them into the name/value list sent for
 * report execution. GetTemplateParamInput drives the main flow. It rescans used parameters and
 * drops stored inputs whose parameter no longer exists. It then fills hidden parameters from
 * defaults and visible ones from stored inputs, preferences or the UI callback. Last, it copies
 * values into parameters that refer to another parameter. Several methods work on
 * BrExecutionContext.ParameterUtil and BRC.Instance.ParamInputs rather than on this instance, so
 * those shared objects must be set up before the calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Util;
using BRC = Weltador.Application.Br.Core.ContainerObjects.BrExecutionTemplate;

namespace Weltador.Application.Br.Core
{
    public class ParameterUtil : IParameterUtil
    {
        /// <summary>
        /// Used by GetParamInputValue when converting input values to their actual values; null
        /// until a caller sets it.
        /// </summary>
        public SystemParameters SystemParameters
        {
            get;
            set;
        }

        /// <summary>
        /// Builds a new list on every read, holding every parameter from AllParameters except
        /// SimpleFunction and ComplexFunction ones, in the same order. Adding to or removing from
        /// the returned list leaves AllParameters unchanged.
        /// </summary>
        public List<ReportParameter> StandardParameters
        {
            get
            {
                List<ReportParameter> standardParameters = new List<ReportParameter>();

                foreach (ReportParameter parameter in this.AllParameters)
                {
                    if (parameter.ParameterType != ReportParameterType.ComplexFunction &&
                        parameter.ParameterType != ReportParameterType.SimpleFunction)
                    {
                        standardParameters.Add(parameter);
                    }
                }

                return standardParameters;
            }
        }

        /// <summary>
        /// Parameter inputs keyed by parameter name, starting empty. GetTemplateParamInput reads
        /// from this dictionary only when resolving ReferTo parameters; its other reads and writes
        /// go to BRC.Instance.ParamInputs.
        /// </summary>
        public Dictionary<string,ReportParameterValue> ParamInputs
        {
            get;
            set;
        } = new Dictionary<string,ReportParameterValue>();

        /// <summary>
        /// Context substitution variables keyed by variable name; GetCsVariable looks up the text
        /// found between the two '#' signs here.
        /// </summary>
        public Dictionary<string, ContextSubVariable> ContextVariables
        {
            get;
            set;
        } = new Dictionary<string, ContextSubVariable>();

        /// <summary>
        /// Global parameters keyed by name; GetGlobalParameter and GetGlobalParameters read from
        /// it.
        /// </summary>
        public Dictionary<string,GlobalParameter> GlobalParameters
        {
            get;
            set;
        } = new Dictionary<string, GlobalParameter>();

        /// <summary>
        /// The master list of parameter definitions. Its order decides which match the search
        /// methods return first and which numbers SetParameterDisplayOrder hands out.
        /// </summary>
        public List<ReportParameter> AllParameters
        {
            get;
            set;
        } = new List<ReportParameter>();

        /// <summary>
        /// Linear search with ordinal, case-sensitive string equality; returns the first match, or
        /// null when no parameter has that name.
        /// </summary>
        public ReportParameter GetParameterByName(string name)
        {
            foreach (ReportParameter parameter in this.AllParameters)
            {
                if (parameter.ParameterName == name)
                {
                    return parameter;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true as soon as any parameter fits the item. Dimension and fact items match by
        /// id, and constants match any item of the same data type regardless of id. Complex
        /// functions match by either id, and simple functions by data type. For example, a single
        /// StringConstant parameter makes every string item match. An empty AllParameters gives
        /// false.
        /// </summary>
        public bool IsMatchingParametersAvailable(MetaDataItem item)
        {
            foreach (ReportParameter parameter in AllParameters)
            {
                if (parameter.ParameterType == ReportParameterType.DimensionItem &&
                    parameter.DimensionItemId == item.Id)
                {
                    return true;
                }
                else if (parameter.ParameterType == ReportParameterType.FactItem &&
                    parameter.FactItemId == item.Id)
                {
                    return true;
                }
                else if (parameter.ParameterType == ReportParameterType.StringConstant &&
                    item.Type == Datatype.TypeString)
                {
                    return true;
                }
                else if (parameter.ParameterType == ReportParameterType.NumberConstant &&
                    item.Type == Datatype.TypeNumber)
                {
                    return true;
                }
                else if (parameter.ParameterType == ReportParameterType.DateConstant &&
                    item.Type == Datatype.TypeDate)
                {
                    return true;
                }
                else if (parameter.ParameterType == ReportParameterType.ComplexFunction &&
                    parameter.DimensionItemId != null &&
                    parameter.DimensionItemId.Equals(item.Id))
                {
                    return true;
                }
                else if (parameter.ParameterType == ReportParameterType.ComplexFunction &&
                         parameter.FactItemId != null &&
                         parameter.FactItemId.Equals(item.Id))
                {
                    return true;
                }
                else if (parameter.ParameterType == ReportParameterType.SimpleFunction &&
                         parameter.DataType == item.Type)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the ALL_PARAMETER_VALUE system parameter on every call. A null or empty setting
        /// never matches; otherwise the comparison is exact and case-sensitive.
        /// </summary>
        public bool IsWildcard(SystemParameters systemParameters, string value)
        {
            string wildcard = systemParameters.GetSystemParameterValue(SystemParameterNames.ALL_PARAMETER_VALUE);
            if (!string.IsNullOrEmpty(wildcard) &&
                wildcard.Equals(value))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Trims the value, then requires a leading and a trailing '#'. The length check rejects a
        /// lone '#', which both starts and ends with '#'. '##' passes with an empty name, and
        /// '#Region#' passes with the name Region. Null or empty input returns false.
        /// </summary>
        public bool IsCsVariable(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            value = value.Trim();
            if (!value.StartsWith("#"))
            {
                return false;
            }
            if (value.Length < 2 || !value.EndsWith("#"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// TypeUnknown acts as any type and returns the dictionary keys. Other types filter by
        /// DataType and return each variable's Name, in dictionary enumeration order.
        /// </summary>
        public List<string> GetContextSubstitutionVariables(Datatype type)
        {
            List<string> variables = new List<string>();
            if (type == Datatype.TypeUnknown)
            {
                variables.AddRange(this.ContextVariables.Keys);
            }
            else
            {
                foreach (ContextSubVariable contextVariable in this.ContextVariables.Values)
                {
                    if (contextVariable.DataType == type)
                    {
                        variables.Add(contextVariable.Name);
                    }
                }
            }
            return variables;
        }        

        /// <summary>
        /// Only checks for a leading '@' after trimming, so a lone '@' also counts.
        /// </summary>
        public bool IsGlobalParameter(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            value = value.Trim();
            if (!value.StartsWith("@"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resolves the name to a GlobalParameter, which is null if the name is unknown, and asks
        /// the IServerAccessor from BrExecutionContext for its value. When that value is itself
        /// wrapped in '#', it is replaced by the value of that context variable. For example, a
        /// server value ' #Site# ' is trimmed to '#Site#', stripped of its first and last
        /// characters, and looked up as Site.
        /// </summary>
        public string GetGlobalParameterValue(string globalParameterName)
        {
            GlobalParameter globalParameter = this.GetGlobalParameter(globalParameterName);

            IServerAccessor serverAccessor = (IServerAccessor)BrExecutionContext.GetContextObject(typeof(IServerAccessor));
            string returnValue = serverAccessor.GetGlobalParameterValue(globalParameter);

            if (this.IsCsVariable(returnValue))
            {
                string trimmed = returnValue.Trim();
                string variableName = trimmed.Substring(1, trimmed.Length - 2);
                ContextSubVariable variable = this.GetCsVariable(variableName);
                return variable.GetValue();
            }
            return returnValue;
        }

        /// <summary>
        /// Exact key lookup that returns null instead of throwing when the variable name is
        /// missing.
        /// </summary>
        public ContextSubVariable GetCsVariable(string varName)
        {
            if (this.ContextVariables.Keys.Contains(varName))
            {
                return this.ContextVariables[varName];
            }
            return null;
        }

        /// <summary>
        /// Exact key lookup that returns null instead of throwing when the global parameter name is
        /// missing.
        /// </summary>
        public GlobalParameter GetGlobalParameter(string globalParamName)
        {
            if (this.GlobalParameters.Keys.Contains(globalParamName))
            {
                return this.GlobalParameters[globalParamName];
            }
            return null;
        }

        /// <summary>
        /// Numbers only parameters whose DisplayOrder is -1, counting up from 1 in list order and
        /// skipping parameters that already have an order. For example, orders -1, 5, -1 become 1,
        /// 5, 2.
        /// </summary>
        public void SetParameterDisplayOrder()
        {
            int i = 1;
            foreach(ReportParameter parameter in this.AllParameters)
            {
                if(parameter.DisplayOrder == -1)
                {
                    parameter.DisplayOrder = i;
                    i++;
                }
            }
        }

        /// <summary>
        /// Filters GlobalParameters by ElredorDataType into a new list, which is empty when none
        /// match.
        /// </summary>
        public List<GlobalParameter> GetGlobalParameters(Datatype dataType)
        {
            List<GlobalParameter> globalParameters = new List<GlobalParameter>();
            foreach (GlobalParameter parameter in this.GlobalParameters.Values)
            {
                if (parameter.ElredorDataType == dataType)
                {
                    globalParameters.Add(parameter);
                }
            }
            return globalParameters;
        }

        /// <summary>
        /// Empties each parameter's DisplayItemValues list in place; the parameters themselves stay
        /// in AllParameters.
        /// </summary>
        public void ClearParameterDisplayItemValues()
        {
            foreach(ReportParameter parameter in this.AllParameters)
            {
                parameter.DisplayItemValues.Clear();
            }
        }

        /// <summary>
        /// Removes only the first parameter with the name. Returning right after Remove keeps the
        /// foreach from going on over a list that has just changed, which would throw
        /// InvalidOperationException.
        /// </summary>
        public void RemoveParameter(string parameterName)
        {
            foreach(ReportParameter parameter in this.AllParameters)
            {
                if(parameter.ParameterName == parameterName)
                {
                    this.AllParameters.Remove(parameter);
                    return;
                }
            }
        }

        /// <summary>
        /// Returns the first parameter whose DsodId equals the given id, or null when none does.
        /// </summary>
        public ReportParameter GetParameterByDsodId(int dsodId)
        {
            foreach (ReportParameter parameter in this.AllParameters)
            {
                if (dsodId.Equals(parameter.DsodId))
                {
                    return parameter;
                }
            }
            return null;
        }

        /// <summary>
        /// Sorts the shared BrExecutionContext.ParameterUtil list in place using the parameters'
        /// own ordering. It then reports each Validate error through ErrorManager without stopping,
        /// so all failing parameters are reported in sorted order.
        /// </summary>
        public void ValidateParameters()
        {
            BrExecutionContext.ParameterUtil.AllParameters.Sort();

            foreach (ReportParameter param in BrExecutionContext.ParameterUtil.AllParameters)
            {
                ErrorHandling.ErrorMessage msg = param.Validate();
                if (msg != null)
                    ErrorHandling.ErrorManager.ReportError(msg);
            }
        }

        /// <summary>
        /// Returns null only when the UI callback is shown and the user cancels; otherwise the
        /// result holds one value per parameter that received an input. Hidden function parameters
        /// are skipped when BrStateUtil.AutoExecutionForInsertWb is set.
        /// </summary>
        public TemplateParamInput GetTemplateParamInput(IUiCallback uiCallback)
        {
            TemplateParamInput paramInput = new TemplateParamInput();
            int visiblecount = 0;
            int refertoCount = 0;

            // Scan for Referesh Params, if any there
            ((IReportGenerationUtil)BrExecutionContext.GetContextObject(typeof(IReportGenerationUtil))).ScanForUsedParameters(false, false, null);


            // Runs before the loops below so that stored inputs for parameters deleted since the
            // last run are not sent again.
            RemoveDeletedParamsFromParamInputs();

            // First load the visible params from file
            // Second load the non visible params from default value
            foreach (ReportParameter parameter in BrExecutionContext.ParameterUtil.AllParameters)
            {
                // Hidden parameters are resolved inside this loop; visible ones are only counted
                // here and handled after the loop.
                if (parameter.Visible == false)
                {
                    if (BrStateUtil.AutoExecutionForInsertWb &&
                        (parameter.ParameterType == ReportParameterType.SimpleFunction ||
                        parameter.ParameterType == ReportParameterType.ComplexFunction))
                    {                        
                        continue;
                    }

                    ReportParameterValue paramValue = null;
                    // If the parameter is hidden parameter which doesn't have a ReferTo, use the default value. Using
                    // the designer formulae is not supported in report designer (we don't want to replicate all the functions and their
                    // dependencies into the client).
                    // 
                    // In case it's a refer to parameter don't bother because it's going to be added ex-post
                    if (string.IsNullOrEmpty(parameter.ReferTo))
                    {
                        //converts the paramter value according to region
                        parameter.DefaultValue = parameter.DefaultValue.Replace(System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator, ";");
                        // The parameter's stored default has just been rewritten in place, turning
                        // the current culture's list separator into ';'. With a ',' separator,
                        // 'A,B' is stored as 'A;B'.
                        paramValue = new ReportParameterValue(parameter.ParameterName, parameter.DefaultValue);                       
                    }
                    else
                    {
                        // Counted so that the ReferTo pass at the end runs only when at least one
                        // such parameter exists.
                        refertoCount++;
                    }

                    if (paramValue != null)
                    {
                        // Remove-then-Add replaces any earlier input, since Dictionary.Add throws
                        // on a duplicate key.
                        if (BRC.Instance.ParamInputs.ContainsKey(paramValue.Name))
                        {
                            BRC.Instance.ParamInputs.Remove(paramValue.Name);
                        }
                        if (paramValue.Value.StartsWith("@"))
                        {
                            // Drops the leading '@' and resolves the rest as a global parameter
                            // name, so '@Site' becomes Site. The resolved value replaces the
                            // default on this input only.
                            string Parametervalue = paramValue.Value.Substring(1, paramValue.Value.Length - 1);
                            string gblparametervalue = BrExecutionContext.ParameterUtil.GetGlobalParameterValue(Parametervalue);
                            paramValue.Value = gblparametervalue;
                        }

                        BRC.Instance.ParamInputs.Add(paramValue.Name, paramValue);
                        paramInput.ParamValues.Add(this.GetParamInputValue(paramValue));
                    }
                }
                else
                {
                    visiblecount++;
                }
            }

            if (visiblecount > 0)
            {
                // Clear the RunTimeParentValues from previous Insert/Load
                BrDesignTemplate.Instance.RunTimeParentValues.Clear();

                // If visible parameters exist and this is an automatic wb insert, pick the value from design
                // If Slicer is being refreshed ParamInputs will be loaded automatically and sliced values will be used in BA.
                if (BrStateUtil.AutoExecutionForInsertWb || BrStateUtil.AutoExcutionAfterSlicerSelection)
                {
                    // Sorting first makes the visible values appear in the result in the
                    // parameters' sort order.
                    BrExecutionContext.ParameterUtil.AllParameters.Sort();

                    foreach (ReportParameter parameter in BrExecutionContext.ParameterUtil.AllParameters)
                    {
                        if (parameter.Visible)
                        {
                            if (parameter.ParameterState != ReportPatameterState.FormatOnly)
                            {
                                //converts the paramter string value according to region
                                if (parameter.MultiValue)
                                {
                                    // The opposite conversion to the hidden case: ';' becomes the
                                    // culture's list separator, so with ',' the value 'A;B' is
                                    // stored as 'A,B'. DefaultValue is rewritten on every run.
                                    parameter.DefaultValue = parameter.DefaultValue.ToString().Replace(";", System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator);
                                }
                                ReportParameterValue parameterValue = null;
                                // An input that is already stored, for example one loaded from a
                                // slicer selection, wins over the default. Only missing names get
                                // the default, which is then stored as well.
                                if (BRC.Instance.ParamInputs.ContainsKey(parameter.ParameterName))
                                {
                                    parameterValue = BRC.Instance.ParamInputs[parameter.ParameterName];
                                }
                                else
                                {
                                    parameterValue = new ReportParameterValue(parameter.ParameterName, parameter.DefaultValue);
                                    BRC.Instance.ParamInputs.Add(parameter.ParameterName, parameterValue);
                                }

                                paramInput.ParamValues.Add(this.GetParamInputValue(parameterValue));
                            }
                        }
                    }
                }
                // If valid typed dataset is available, use the values from preference as default values.
                else if ( (ContainerObjects.BrDesignTemplate.Instance.ShowDataSetDetails ) && ( ContainerObjects.BrDesignTemplate.Instance.PhysicalDataSetsSaved ) )
                {
                    // Replace the parameter values according to the preferences
                    foreach (ReportParameterValue parValue in BRC.Instance.ParamInputs.Values) 
                    {       
                        // Swaps out any entry with the same name that was already added for a
                        // hidden parameter. The break right after Remove keeps the foreach from
                        // touching the changed list.
                        foreach (TemplateParamValue templValue in paramInput.ParamValues)
                        {
                            if (templValue.ParameterName.Equals(parValue.Name))
                            {                                
                                paramInput.ParamValues.Remove(templValue);
                                break;
                            }
                        }
                        paramInput.ParamValues.Add(this.GetParamInputValue(parValue));
                    }
                }
                // Otherwise, ask from user interface
                else
                {
                    // The dictionary's int keys are ignored; each value is stored under its own
                    // Name.
                    Dictionary<int, ReportParameterValue> paramInputs = uiCallback.GetParameterInputs();
                    if (paramInputs != null)
                    {
                        foreach (ReportParameterValue parameterValue in paramInputs.Values)
                        {
                            if (BRC.Instance.ParamInputs.ContainsKey(parameterValue.Name))
                            {
                                BRC.Instance.ParamInputs.Remove(parameterValue.Name);
                            }
                            BRC.Instance.ParamInputs.Add(parameterValue.Name, parameterValue);
                            paramInput.ParamValues.Add(this.GetParamInputValue(parameterValue));
                        }
                    }
                    else
                    {
                        //Cancel was clicked so paramInputs = null report should not generate
                        return null;

                    }
                }
            }

            if (refertoCount > 0)
            {
                // Runs after all other inputs are stored so that each ReferTo parameter can copy a
                // value that was set above.
                foreach (ReportParameter parameter in BrExecutionContext.ParameterUtil.AllParameters)
                {
                    if (!string.IsNullOrEmpty(parameter.ReferTo))
                    {
                        int recursiveCounter = 0;
                        // We must retrieve the value from parameter which is referred to
                        
                            ReportParameterValue pVal = null;
                            // Follows the ReferTo chain to the first parameter that has a value
                            // source; the result is null when the referred name is not found.
                            ReportParameter curPram = GetReferToParameter(parameter.ReferTo, recursiveCounter);
                            if (curPram != null)
                            {
                                // Takes the value from this instance's ParamInputs dictionary,
                                // using the referred parameter's name as the key.
                                pVal = ParamInputs[curPram.ParameterName];
                            }


                    if (pVal != null)
                        {
                            // Copies only the value, under the referring parameter's own name.
                            pVal = new ReportParameterValue(parameter.ParameterName, pVal.Value);
                            if (BRC.Instance.ParamInputs.ContainsKey(pVal.Name))
                            {
                                BRC.Instance.ParamInputs.Remove(pVal.Name);
                            }
                            BRC.Instance.ParamInputs.Add(pVal.Name, pVal);
                            // Removes an earlier entry with the same name so each parameter
                            // appears once; breaking right after Remove keeps the enumeration
                            // valid.
                            foreach(TemplateParamValue pValues in paramInput.ParamValues)
                            {
                                if (pValues.ParameterName.ToString() == GetParamInputValue(pVal).ParameterName.ToString())
                                {
                                    paramInput.ParamValues.Remove(pValues);
                                    break;
                                }
                            }
                            
                            paramInput.ParamValues.Add(this.GetParamInputValue(pVal));
                        }
                    }
                }
            }

            return paramInput;
        }
        /// <summary>
        /// Walks ReferTo links by name. A parameter ends the chain when it has no ReferTo or has a
        /// non-empty DefaultValue of its own; otherwise the search goes on with its target. The
        /// counter rises by one per hop, and the 101st hop throws ReportException, which also stops
        /// cycles such as A to B to A. For example, A to B to C, where C has no ReferTo, returns C.
        /// Returns null when a name in the chain matches no parameter.
        /// </summary>
        private ReportParameter GetReferToParameter(string referToParameterName, int recursiveLimit)
        {
            ReportParameter curPram = null;
            foreach (ReportParameter parameter in this.AllParameters)
            {
                if (referToParameterName == parameter.ParameterName)
                {
                    if ((string.IsNullOrEmpty(parameter.ReferTo))|| !(string.IsNullOrEmpty(parameter.DefaultValue)))                    
                    {
                        curPram = parameter;
                        break;
                    }
                    else
                    {
                        recursiveLimit++;

                        if (recursiveLimit <= 100)
                        {
                            curPram = GetReferToParameter(parameter.ReferTo, recursiveLimit);
                            break;
                        }
                        else
                        {
                            throw new Core.ErrorHandling.ReportException(Translations.Instance.MSGRECURSIVEPARAMETER);
                        }
                    }
                }
            }
            return curPram;

        }

        /// <summary>
        /// Creates the template parameter value that is sent to the server, holding the
        /// parameter name and the actual value of the parameter.
        /// </summary>
        public TemplateParamValue GetParamInputValue(ReportParameterValue parameterValue)
        {
            TemplateParamValue paramValue = new TemplateParamValue();

            paramValue.ParameterName = parameterValue.Name;
            // The conversion uses this instance's SystemParameters property.
            paramValue.ParameterValue = parameterValue.GetParameterActualValue(this.SystemParameters);

            return paramValue;
        }

        /// <summary>
        /// Collects the stale keys first and removes them afterwards, because removing from a
        /// Dictionary while enumerating its Keys throws InvalidOperationException. A key is stale
        /// when BrExecutionContext.ParameterUtil has no parameter with that name.
        /// </summary>
        private static void RemoveDeletedParamsFromParamInputs()
        {
            List<string> removedItems = new List<string>();

            foreach (String key in BRC.Instance.ParamInputs.Keys)
            {
                if (BrExecutionContext.ParameterUtil.GetParameterByName(key) == null)
                {
                    removedItems.Add(key);
                }
            }
            
            foreach (string removedItem in removedItems)
            {
                BRC.Instance.ParamInputs.Remove(removedItem);
            }
        }

    }
}
