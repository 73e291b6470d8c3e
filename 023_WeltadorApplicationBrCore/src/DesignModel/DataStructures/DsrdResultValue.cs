/*
 * Holds one cell of a result row: an item number and its string value.
 */
namespace Weltador.Application.Br.Core.DesignModel.DataStructures
{
    public class DsrdResultValue : DsrdBase
    {
        public long ItemNo { get; set; }
        public string Value { get; set; }
    }
}
