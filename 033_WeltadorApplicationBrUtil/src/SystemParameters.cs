/*
 * Base class for loading and serving system parameter values. Subclasses fill the Parameters table
 * and supply the raw values, and this class turns a typed value into a number.
 */
using Weltador.Application.Br.Util;
using System.Collections;

namespace Weltador.Application.Br.Util
{
    public abstract class SystemParameters
    {
        public const string DefaultHelpString = "<helpserver>";
        public const string TrueRepresentationInString = "TRUE";
        public const string FalseRepresentationInString = "FALSE";
        public const int DefaultRepeatingSheetMaxLimit = 50;
        public const int DefaultMaxLengthOnPublishedTemplateId = 26;

        public const string ConstNone = "NONE";
        public const string ConstAsc = "ASC";
        public const string ConstDesc = "DESC";

        protected Hashtable Parameters = new Hashtable();

        public abstract void Refresh();

        public abstract string GetSystemParameterValue(SystemParameterNames parameterName);

        protected abstract object GetSystemParameterAccordingToType(SystemParameterNames parameterName);

        public double GetSystemParameterValueNumber(SystemParameterNames parameterName)
        {
            object value = GetSystemParameterAccordingToType(parameterName);
            // Only a boxed double passes this check. A boxed int such as 5, a numeric string, or
            // null gives NaN.
            if (value == null || !(value is double))
            {
                return double.NaN;
            }
            else
            {
                return (double)value;
            }
        }
    }
}
