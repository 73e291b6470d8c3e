/*
 * A binary expression tree over criteria: each node has an ExpressionType, Left and Right
 * subexpressions, and a criteria row.
 */
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;

namespace Weltador.Application.Br.Core.DesignModel.Interfaces
{
    public interface ICriteriaExpression : IReportDesignable
    {
        ExpressionType Type { get; set; }
        ICriteriaExpression Left { get; set; }
        ICriteriaExpression Right { get; set; }
        ICriteriaRow Row { get; set; }
    }
}
