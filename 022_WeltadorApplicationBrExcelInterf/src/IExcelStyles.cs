using System.Collections;

namespace Weltador.Application.Br.ExcelInterface
{
	/// <summary>
	/// Excel Styles interface; enumerates the workbook's cell styles as IExcelStyle
	/// </summary>
	public interface IExcelStyles : IEnumerable, IExcelBase
	{
	}
}
