/*
 * Carries template parameters as a list of name and value strings; the list starts empty rather
 * than null.
 */
using System.Collections.Generic;

namespace Weltador.Application.Br.Core.DesignModel
{
    public class TemplateParamInput
    {
        public List<TemplateParamValue> ParamValues { get; set; } = new List<TemplateParamValue>();
    }

    public class TemplateParamValue
    {
        public string ParameterName { get; set; }

        public string ParameterValue { get; set; }
    }
}
