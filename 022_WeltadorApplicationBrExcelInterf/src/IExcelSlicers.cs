using System.Collections;

namespace Weltador.Application.Br.ExcelInterface
{
   /// <summary>
   /// Excel Slicers interface
   /// </summary>
   public interface IExcelSlicers : IEnumerable, IExcelBase
   {
      /// <summary>
      /// Adds a slicer for this cache on the given sheet.
      /// </summary>
      IExcelSlicer Add( IExcelWorksheet workSheet );
   }
}
