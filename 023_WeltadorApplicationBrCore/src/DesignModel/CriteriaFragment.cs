/*
 * Links criteria expressions into a chain: each fragment holds one expression, an operator that
 * defaults to Unknown, and the next fragment, which is null at the end.
 */
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.Enumerations;

namespace Weltador.Application.Br.Core.DesignModel
{
    public class CriteriaFragment
    {
        public ICriteriaExpression Expression { get; }
        public ReportOperator Op = ReportOperator.Unknown;
        public CriteriaFragment Next { get; set; }

        public CriteriaFragment(ICriteriaExpression ex)
        {
            this.Expression = ex;
        }
    }
}
