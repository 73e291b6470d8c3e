/*
 * Wraps the interop SlicerPivotTables collection of a slicer cache, letting callers add, remove
 * and enumerate its pivot tables through IExcelPivotTable. Add and Remove unwrap the argument
 * through its ContextObject and translate COMException into ExcelException.
 */
using Microsoft.Office.Interop.Excel;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Weltador.Application.Br.ExcelInterface.Vsto
{
   public class ExcelSlicerPivotTables : IExcelSlicerPivotTables
   {
      private readonly SlicerPivotTables vstoObject;

      public ExcelSlicerPivotTables(SlicerPivotTables slicerPivotTables)
      {
         vstoObject = slicerPivotTables;
      }

      public object ContextObject
      {
         get { return vstoObject; }
      }

      public int ReleaseComObject()
      {
         try
         {
            return ExcelUtilVsto.ReleaseComObject(vstoObject);
         }
         catch (COMException ex)
         {
            throw new ExcelException(ex);
         }
      }

      public bool IsComObject()
      {
         try
         {
            return ExcelUtilVsto.IsComObject(vstoObject);
         }
         catch (COMException ex)
         {
            throw new ExcelException(ex);
         }
      }

      /// <summary>
      /// Hands over ContextObject as a plain object with no cast. A null pivotTable throws
      /// NullReferenceException before Excel is called, and that exception is not translated.
      /// </summary>
      public void RemovePivotTable(IExcelPivotTable pivotTable)
      {
         try
         {
            vstoObject.RemovePivotTable(pivotTable.ContextObject);

         }
         catch (COMException ex)
         {
            throw new ExcelException(ex);
         }
      }

      /// <summary>
      /// Casts ContextObject with as, so a ContextObject that is not an interop PivotTable is
      /// passed on as null.
      /// </summary>
      public void AddPivotTable(IExcelPivotTable pivotTable)
      {
         try
         {
            vstoObject.AddPivotTable(pivotTable.ContextObject as PivotTable);
         }
         catch (COMException ex)
         {
            throw new ExcelException(ex);
         }
      }

      /// <summary>
      /// Builds the full list of ExcelPivotTable wrappers before returning its enumerator. There is
      /// no try block here, so a COMException during the walk reaches the caller untranslated. A
      /// non-PivotTable item throws InvalidCastException.
      /// </summary>
      public IEnumerator GetEnumerator()
      {
         List<ExcelPivotTable> excelPivotTables = new List<ExcelPivotTable>();

         foreach (var excelPivotTable in vstoObject)
         {
            PivotTable pivotTable = (PivotTable)excelPivotTable;
            excelPivotTables.Add(new ExcelPivotTable(pivotTable));
         }
         return excelPivotTables.GetEnumerator();
      }
   }
}
