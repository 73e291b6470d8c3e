/*
 * Pairs a GpName with a string GpValue; Dsrd keeps these in GlobalParameterValues.
 */
namespace Weltador.Application.Br.Core.DesignModel.DataStructures
{
    public class DsrdGpValue : DsrdBase
    {
        public string GpName { get; set; }
        public string GpValue { get; set; }
    }
}
