/*
 * Wraps the interop SlicerCaches collection. Enumeration yields an ExcelSlicerCache for each
 * cache, and Add creates a cache linked to a pivot table and returns it wrapped. Both translate
 * COMException into ExcelException.
 */
using Microsoft.Office.Interop.Excel;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Weltador.Application.Br.ExcelInterface.Vsto
{
   public class ExcelSlicerCaches : IExcelSlicerCaches
   {
      private readonly SlicerCaches vstoObject;
      public ExcelSlicerCaches(SlicerCaches slicerCaches)
      {
         vstoObject = slicerCaches;
      }

      /// <summary>
      /// Walks the whole interop collection and wraps every cache in a list before returning the
      /// list's enumerator. A COM error therefore appears on this call, not mid-iteration, and
      /// caches added later are not seen. An item that is not a SlicerCache throws
      /// InvalidCastException, which is not translated.
      /// </summary>
      public IEnumerator GetEnumerator()
      {
         try
         {
            List<IExcelSlicerCache> excelSlicerCaches = new List<IExcelSlicerCache>();
            var enumerator = vstoObject.GetEnumerator();
            while (enumerator.MoveNext())
            {
               var slicerCache = (SlicerCache)enumerator.Current;
               excelSlicerCaches.Add(new ExcelSlicerCache(slicerCache));
            }
            return excelSlicerCaches.GetEnumerator();
         }
         catch (COMException ex)
         {
            throw new ExcelException(ex);
         }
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
      /// Calls Add2 with the pivot table's raw interop object as the source and sourceName as the
      /// source field. The new interop cache is wrapped and returned, not kept here.
      /// </summary>
      public IExcelSlicerCache Add(IExcelPivotTable pivot, string sourceName)
      {
         try
         {
            return new ExcelSlicerCache(vstoObject.Add2(pivot.ContextObject, sourceName));
         }
         catch (COMException ex)
         {
            throw new ExcelException(ex);
         }
      }
   }
}
