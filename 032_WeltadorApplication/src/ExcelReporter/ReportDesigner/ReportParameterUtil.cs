/*
 * Converts designer report parameters into XlrTemplateParameter objects for a template.
 * GetXlrTemplateParameter creates one, hands it to service.AddXlrTemplateParameter with the crud
 * container, and then copies the parameter's fields onto it. Along the way it maps the parameter
 * type by enum name and normalises the default value. SetTemplateParameters calls it for every
 * parameter in BrExecutionContext.ParameterUtil.AllParameters and discards the returned objects.
 */
#region System Using
using System;
#endregion
#region Weltador Solution Using
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Server;
using Weltador.Application.Br.Server.BrClientReportExecutionHandler;
using Weltador.Application.Br.Server.Interfaces;
#endregion

namespace Weltador.Application.ExcelReporter.ReportDesigner
{
    public class ReportParameterUtil
    {
        #region Internal Methods
        internal static XlrTemplateParameter GetXlrTemplateParameter(ReportParameter parameter, string templateId, IBrClientReportExecutionService service, ICrudContainer<IBrClientReportExecutionService> crudContainer)
        {
            XlrTemplateParameter xlrParameter = new XlrTemplateParameter();
            service.AddXlrTemplateParameter(crudContainer, xlrParameter);
            xlrParameter.ParameterNo = parameter.DisplayOrder;
            xlrParameter.TemplateId = templateId;
            xlrParameter.ParameterName = parameter.ParameterName;
            xlrParameter.Description = parameter.Description;
            xlrParameter.PromptText = parameter.PromptText;
            if (parameter.DimensionItemId != null)
            {
                xlrParameter.DimensionItemId = parameter.DimensionItemId;
            }

            if (parameter.FactItemId != null)
            {
                xlrParameter.FactItemId = parameter.FactItemId;
            }

            if (!string.IsNullOrEmpty(parameter.ParameterType.ToString()))
            {
                // The enum is converted by member name, so each ParameterType name must also exist
                // in XlrParameterType; otherwise Enum.Parse throws ArgumentException.
                xlrParameter.ParameterType = (XlrParameterType)Enum.Parse(typeof(XlrParameterType), parameter.ParameterType.ToString());
            }

            xlrParameter.DimensionItemId = parameter.DimensionItemId;
            xlrParameter.FactItemId = parameter.FactItemId;
            //Dynamic filter fix
            string dv = parameter.DefaultValue.Trim();
            // A default wrapped in '#' on both ends, such as '#Today#' after trimming, is kept as
            // the trimmed text with no separator change.
            if (dv.StartsWith("#") && dv.EndsWith("#"))
            {
                xlrParameter.DefaultValue = dv;
            }
            else
            {
                if (parameter.MultiValue)
                {
                    // Multi-value defaults swap the current culture's list separator for ';'. For
                    // example, with separator ',' the text 'A,B' becomes 'A;B'. This branch and
                    // the next one use the untrimmed default.
                    xlrParameter.DefaultValue = parameter.DefaultValue.Replace(System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator, ";");
                }
                else
                {
                    xlrParameter.DefaultValue = parameter.DefaultValue;
                }
            }

            xlrParameter.Editable = parameter.Editable;
            xlrParameter.VisibleToEndUser = parameter.Visible;
            xlrParameter.ReferTo = parameter.ReferTo;
            xlrParameter.MultiValue = parameter.MultiValue;
            xlrParameter.Mandatory = parameter.Mandatory;

            return xlrParameter;
        }

        /// <summary>
        /// Uses the global parameter list and takes only the TemplateId from the template.
        /// </summary>
        internal static void SetTemplateParameters(XlrTemplate template, IBrClientReportExecutionService service, ICrudContainer<IBrClientReportExecutionService> crudContainer)
        {
            foreach (ReportParameter parameter in BrExecutionContext.ParameterUtil.AllParameters)
            {
                ReportParameterUtil.GetXlrTemplateParameter(parameter, template.TemplateId, service, crudContainer);
            }
        }
        #endregion
    }
}
