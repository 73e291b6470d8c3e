using System.Collections;

namespace Weltador.Application.Br.ExcelInterface
{
	/// <summary>
	/// Excel PivotTables interface
	/// </summary>
	public interface IExcelPivotTables : IEnumerable, IExcelBase
	{
		/// <summary>
		/// Number of pivot tables on the sheet.
		/// </summary>
		int Count { get; }
	}
}
