/*
 * Pairs a parameter name with a stored value text and resolves that text into the value used at
 * run time. GetParameterActualValue checks the forms in a fixed order through
 * BrExecutionContext.ParameterUtil. Wildcards are returned as they are, variables are looked up by
 * name, and global parameters are marked by a leading '@'. Any other text is returned as plain
 * text. Exchange saves and loads the name and value as one element.
 */
using System;

using Weltador.Application.Br.Util;

using Weltador.Application.Br.Core.Interfaces;
  
namespace Weltador.Application.Br.Core.DesignModel.DesignElements
{
    public class ReportParameterValue : IReportSerializeable
	{
		protected string name;

		protected string value;

		public ReportParameterValue ()
		{
		}

		public ReportParameterValue (string name,
		    string value)
		{
			this.name = name;
			this.value = value;
		}

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public string Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        /// <summary>
        /// Null stays null. Because wildcards are tested first, a value that is both a wildcard and
        /// a variable is returned unchanged.
        /// </summary>
        public string GetParameterActualValue(SystemParameters systemParameters)
        {
            string paramValue = null;
            if (value == null)
            {
                return null;
            }
            if (BrExecutionContext.ParameterUtil.IsWildcard(systemParameters,
                value.ToString()))
            {
                paramValue = value.ToString();
            }
            else if (BrExecutionContext.ParameterUtil.IsCsVariable(value))
            {
                // The substring is taken from the trimmed value, so a value such as " #a#"
                // yields the name without surrounding spaces or '#' markers.
                string trimmed = value.Trim();
                string variableName = trimmed.Substring(1, trimmed.Length - 2);
                paramValue = BrExecutionContext.ParameterUtil.GetCsVariable(
                    variableName).GetValue();
            }
            else if (value.Trim().StartsWith("@"))
            {
                // The name is everything after the '@' of the trimmed value, so " @region " gives
                // "region" and a lone "@" gives an empty name.
                string gblVaribleName = value.Trim().Substring(1,
                    value.Trim().Length - 1);
                paramValue = BrExecutionContext.ParameterUtil.GetGlobalParameterValue(
                                                   gblVaribleName);
            }
            else
            {
                // Any other text is returned without trimming, including surrounding spaces.
                paramValue = value.ToString();
            }

            return paramValue;
        }

        #region IReportSerializeable Members

        public void Exchange(IReportSerializer ser)
        {
            ser.Start("ReportParameterValue");
            name = ser.Exchange("Name", name);
            value = ser.Exchange("Value", value);
            ser.End("ReportParameterValue");
        }
        #endregion
    }
}
