/*
 * Level a writeback row stands for, from aggregate down to database source row.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
    public enum WritebackRowAggregateLevel
    {
        Aggregate,
        Transaction,
        ServerRow,
        DbSourceRow
    }
}
