using System.Collections;

namespace Weltador.Application.Br.ExcelInterface
{
	/// <summary>
	/// Excel chart sheets interface; enumerates the workbook's chart sheets as IExcelChart
	/// </summary>
	public interface IExcelChartSheets : IEnumerable, IExcelBase
	{
	}
}
