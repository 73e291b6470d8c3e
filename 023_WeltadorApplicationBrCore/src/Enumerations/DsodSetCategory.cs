/*
 * Categories of dataset sets, from sums and lists through zoom-in, drill-down and transaction.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
	public enum DsodSetCategory
	{
		Sum,
		List,
		BasicData,
		Pivot,
		Lov,
		ZoomIn,
		DrillDown,
        Transaction,
		__na
	}
}
