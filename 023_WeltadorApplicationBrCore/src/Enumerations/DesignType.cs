/*
 * Kind of design section: rows, columns, mixed, super column header or pivot.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
	public enum DesignType
	{
		DesignRows,
		DesignColumns,
		MIXED,
		SuperColumnHeader,
		Pivot
	}
}
