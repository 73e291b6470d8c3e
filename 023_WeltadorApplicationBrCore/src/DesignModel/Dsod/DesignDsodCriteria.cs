/*
 * One criteria entry of a Dsod set: function, operator and number, the owning Dsod, set and
 * template ids, fact and dimension item ids, and a bind value.
 */
namespace Weltador.Application.Br.Core.DesignModel.Dsod
{
    public class DesignDsodCriteria
    {
        public string CriteriaFunction { get; set; }
        public string Operator { get; set; }
        public long FunctionNo { get; set; }
        public long DsodId { get; set; }
        public long SetId { get; set; }
        public string TemplateId { get; set; }
        public string FactItemId { get; set; }
        public string DimensionItemId { get; set; }
        public string BindValue { get; set; }
    }
}
