/*
 * Sort order for cell keys, ascending or descending by row or by column.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
	public enum CellKeySortOrder
	{
		RowAsc,
		RowDesc,
		ColumnAsc,
		ColumnDesc
	}
}
