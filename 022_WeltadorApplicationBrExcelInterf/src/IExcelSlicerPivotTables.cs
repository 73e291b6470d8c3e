/*
 * Enumerable pivot tables connected to a slicer cache, with members to add or remove one.
 */
using System.Collections;

namespace Weltador.Application.Br.ExcelInterface
{
   /// <summary>
   /// Excel PivotTables interface
   /// </summary>
   public interface IExcelSlicerPivotTables : IExcelBase, IEnumerable
   {
      void RemovePivotTable(IExcelPivotTable pivotTable);
      void AddPivotTable(IExcelPivotTable pivotTable);
   }
}
