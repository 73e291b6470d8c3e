/*
 * Slicer cache contract: its slicers and connected pivot tables, source name, item-display and
 * sort settings, and deletion.
 */
using Weltador.Application.Br.ExcelInterface.Enumerations;

namespace Weltador.Application.Br.ExcelInterface
{
   /// <summary>
   /// Excel SlicerCache interface
   /// </summary>
   public interface IExcelSlicerCache : IExcelBase
   {
      IExcelSlicers Slicers { get; }

      void Delete();
      
      IExcelSlicerPivotTables PivotTables { get; }

      string SourceName { get; }
      bool ShowAllItems { get; set; }
      XlSlicerSort SortItems { get; set; }
      bool SortUsingCustomLists { get; set; }
   }
}
