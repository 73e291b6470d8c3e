using System;
using System.Globalization;
using System.Windows.Forms;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.ExcelReporter.Properties;
using Weltador.Application.ExcelReporter.ReportDesigner;

namespace Weltador.Application.ExcelReporter.CommonControls
{
    /// <summary>
    /// Checks of parameter names and values used by the parameter panes and dialogs. Context
    /// substitution variables are written "#NAME#", global parameters "@NAME" and references to
    /// other report parameters "&amp;NAME"; the lookups go through BrExecutionContext.ParameterUtil.
    /// </summary>
    public static class ParameterController
    {
        /// <summary>
        /// Separator between the function id and the argument values in a function parameter's
        /// default value, e.g. "F!^!5!^!&amp;P".
        /// </summary>
        private const string FunctionArgSeparator = "!^!";

        /// <summary>
        /// True when the value is the "all values" wildcard set in the system parameters.
        /// </summary>
        public static bool IsWildcard(string value)
        {
            if (ReportController.SystemParameterControllerObject == null)
            {
                return false;
            }
            return BrExecutionContext.ParameterUtil.IsWildcard(ReportController.SystemParameterControllerObject, value);
        }

        public static bool IsCsVariable(string value)
        {
            return BrExecutionContext.ParameterUtil.IsCsVariable(value);
        }

        public static bool IsGlobalParameter(string value)
        {
            return BrExecutionContext.ParameterUtil.IsGlobalParameter(value);
        }

        /// <summary>
        /// True when value names a known context substitution variable ("#NAME#") of the given
        /// data type. An unknown data type accepts a variable of any type.
        /// </summary>
        public static bool ValidCsVariable(string value, Datatype type)
        {
            if (!IsCsVariable(value))
            {
                return false;
            }
            string name = value.Trim();
            name = name.Substring(1, name.Length - 2);
            ContextSubVariable variable = BrExecutionContext.ParameterUtil.GetCsVariable(name);
            if (variable == null)
            {
                return false;
            }
            return type == Datatype.TypeUnknown || variable.DataType == type;
        }

        /// <summary>
        /// True when value names a known global parameter ("@NAME") of the given data type. An
        /// unknown data type accepts a global parameter of any type.
        /// </summary>
        public static bool ValidGlobalParameter(string value, Datatype type)
        {
            if (!IsGlobalParameter(value))
            {
                return false;
            }
            GlobalParameter globalParameter = BrExecutionContext.ParameterUtil.GetGlobalParameter(value.Trim().Substring(1));
            if (globalParameter == null)
            {
                return false;
            }
            return type == Datatype.TypeUnknown || globalParameter.ElredorDataType == type;
        }

        /// <summary>
        /// Marks the parameters used by the report (see IReportGenerationUtil.ScanForUsedParameters).
        /// </summary>
        public static void ScanForUsedParameters(bool search, bool errorFixing, string parameterName)
        {
            ((IReportGenerationUtil)BrExecutionContext.GetContextObject(typeof(IReportGenerationUtil))).ScanForUsedParameters(search, errorFixing, parameterName);
        }

        /// <summary>
        /// True when an argument of some function parameter refers to the parameter ("&amp;NAME").
        /// </summary>
        public static bool ParameterReferencedInFunctionParameter(string parameterName)
        {
            foreach (ReportParameter parameter in BrExecutionContext.ParameterUtil.AllParameters)
            {
                if ((parameter.ParameterType != ReportParameterType.SimpleFunction &&
                     parameter.ParameterType != ReportParameterType.ComplexFunction) ||
                    parameter.DefaultValue == null)
                {
                    continue;
                }
                string[] values = parameter.DefaultValue.Split(new string[] { FunctionArgSeparator }, StringSplitOptions.None);
                // Element 0 is the function id, the rest are the argument values.
                for (int i = 1; i < values.Length; i++)
                {
                    if (values[i] == "&" + parameterName)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// All standard parameters must be saved before the report parameters can be sent to the
        /// server. Shows a message and returns false for the first one that is not.
        /// </summary>
        public static bool ValidateParameterStatus()
        {
            foreach (ReportParameter parameter in BrExecutionContext.ParameterUtil.StandardParameters)
            {
                if (!parameter.ValidateParameterStatus())
                {
                    MessageBox.Show(Resources.MSGPARAMNOTSAVED + " " + parameter.ParameterName, ReportController.ApplicationName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A parameter name starts with a letter or '_' and goes on with letters, digits, '_' or
        /// '.', the rule ReportParameter.Validate applies. On failure errPosition is the index of
        /// the first wrong character and errMessage tells what is wrong.
        /// </summary>
        public static bool ValidateParameterName(string name, ref int errPosition, ref string errMessage)
        {
            if (string.IsNullOrEmpty(name) || name.Trim().Length == 0)
            {
                errPosition = 0;
                errMessage = Resources.MSGPARAMNAMEBLANK;
                return false;
            }
            for (int i = 0; i < name.Length; i++)
            {
                char c = name[i];
                bool valid = i == 0 ? (char.IsLetter(c) || c == '_') : (char.IsLetterOrDigit(c) || c == '_' || c == '.');
                if (!valid)
                {
                    errPosition = i;
                    errMessage = (i == 0 ? Resources.MSGPARAMNAMEERROR1 : Resources.MSGPARAMNAMEERROR2) + " '" + c + "'";
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True when the value is a number in the current culture.
        /// </summary>
        public static bool ValidateNumber(string value)
        {
            double number;
            return double.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out number);
        }

        /// <summary>
        /// True when the value is a date in the current culture.
        /// </summary>
        public static bool ValidateDate(string value)
        {
            DateTime date;
            return DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out date);
        }
    }
}
