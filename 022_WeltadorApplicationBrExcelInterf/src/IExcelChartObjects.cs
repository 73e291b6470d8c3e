/*
 * Enumerable chart-object collection with a count and a visibility flag; it adds a chart object
 * from an IExcelChart and deletes one.
 */
using System.Collections;

namespace Weltador.Application.Br.ExcelInterface
{
	/// <summary>
	/// Excel Chart Objects interface
	/// </summary>
	public interface IExcelChartObjects : IEnumerable, IExcelBase
	{
		int Count { get; }
      bool Visible { get; }

		IExcelChartObject AddChartObject( IExcelChart chart );
      void DeleteChartObject(IExcelChartObject chartObject);
	}
}
