/*
 * Kind of sheet edit: row, column or cell insert or delete, or another operation.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
	public enum EditType
	{
		RowInsert,
		RowDelete,
		ColumnInsert,
		ColumnDelete,
		CellInsert,
		CellDelete,
		OtherOperation
	}
}
