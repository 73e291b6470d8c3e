/*
 * One display item of a Dsod set: fact and dimension item ids, the owning ids and a SetNullValue
 * flag.
 */
namespace Weltador.Application.Br.Core.DesignModel.Dsod
{
    public class DesignDsodDisplayItem
    {
        public string FactItemId { get; set; }
        public string DimensionItemId { get; set; }
        public long DisplayItemId { get; set; }
        public long DsodId { get; set; }
        public long SetId { get; set; }
        public string TemplateId { get; set; }
        public bool SetNullValue { get; set; }
    }
}
