/*
 * One grouping entry of a Dsod set: fact and dimension item ids, a grouping number and the owning
 * ids.
 */
namespace Weltador.Application.Br.Core.DesignModel.Dsod
{
    public class DesignDsodGrouping
    {
        public string FactItemId { get; set; }
        public string DimensionItemId { get; set; }
        public long GroupingNo { get; set; }
        public long DsodId { get; set; }
        public long SetId { get; set; }
        public string TemplateId { get; set; }
    }
}
