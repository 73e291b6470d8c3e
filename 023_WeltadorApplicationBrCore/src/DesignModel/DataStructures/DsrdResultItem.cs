/*
 * Describes one result set item by number, dimension and fact item ids and a min/max flag; it has
 * no child lists.
 */
namespace Weltador.Application.Br.Core.DesignModel.DataStructures
{
    public class DsrdResultItem : DsrdBase
    {
        public long ItemNo { get; set; }
        public string DimensionItemId { get; set; }
        public string FactItemId { get; set; }
        public bool MinMaxUsed { get; set; }
    }
}
