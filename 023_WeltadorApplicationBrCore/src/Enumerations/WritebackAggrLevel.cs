/*
 * Writeback aggregation level: aggregated, transaction or all.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
    public enum WritebackAggrLevel
    {
        Aggregated,
        Transaction,
        All
    }
}
