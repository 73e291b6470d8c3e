/*
 * Enumerable slicer caches; Add creates one from a pivot table and a source name.
 */
using System.Collections;

namespace Weltador.Application.Br.ExcelInterface
{
   /// <summary>
   /// Excel SlicerCaches interface
   /// </summary>
   public interface IExcelSlicerCaches : IEnumerable, IExcelBase
   {
      IExcelSlicerCache Add( IExcelPivotTable pivot, string sourceName );
   }
}
