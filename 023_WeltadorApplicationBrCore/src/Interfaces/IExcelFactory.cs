/*
 * Supplies the Excel application object and a report version string.
 */
using Weltador.Application.Br.ExcelInterface;

namespace Weltador.Application.Br.Core.Interfaces
{
	public interface IExcelFactory
	{
		IExcelApplication GetExcelApplication();

		string GetWeltadorBaReportVer();
	}
}
