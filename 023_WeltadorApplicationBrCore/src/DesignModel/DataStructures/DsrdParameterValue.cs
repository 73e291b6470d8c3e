/*
 * Pairs a parameter name with its string value, kept in Dsrd.ParameterValues.
 */
namespace Weltador.Application.Br.Core.DesignModel.DataStructures
{
    public class DsrdParameterValue : DsrdBase
    {
        public string ParameterName { get; set; }
        public string ParameterValue { get; set; }
    }
}
