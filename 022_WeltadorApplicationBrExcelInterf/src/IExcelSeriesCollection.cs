/*
 * Enumerable series collection with a count; NewSeries returns a new IExcelSeries.
 */
using System.Collections;

namespace Weltador.Application.Br.ExcelInterface
{
   /// <summary>
   /// Excel SeriesCollection interface
   /// </summary>
   public interface IExcelSeriesCollection : IEnumerable, IExcelBase
   {
      int Count { get; }

      IExcelSeries NewSeries();
   }
}
