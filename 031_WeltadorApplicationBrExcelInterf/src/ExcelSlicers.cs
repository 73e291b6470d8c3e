/*
 * Wraps an interop Slicers collection, such as the one a slicer cache exposes. It enumerates the
 * collection as ExcelSlicer wrappers and adds new slicers to a worksheet, with COM failures
 * rethrown as ExcelException.
 */
using Microsoft.Office.Interop.Excel;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Weltador.Application.Br.ExcelInterface.Vsto
{
   public class ExcelSlicers : IExcelSlicers
   {
      private readonly Microsoft.Office.Interop.Excel.Slicers vstoObject;
      public ExcelSlicers(Microsoft.Office.Interop.Excel.Slicers slicers)
      {
         vstoObject = slicers;
      }

      /// <summary>
      /// Every slicer is wrapped into a list before the enumerator is returned, so the caller
      /// iterates a snapshot taken at this call. A non-Slicer item throws an uncaught
      /// InvalidCastException.
      /// </summary>
      public IEnumerator GetEnumerator()
      {
         try
         {
            List<IExcelSlicer> excelSlicers = new List<IExcelSlicer>();
            var enumerator = vstoObject.GetEnumerator();
            while (enumerator.MoveNext())
            {
               var slicer = (Slicer)enumerator.Current;
               excelSlicers.Add(new ExcelSlicer(slicer));
            }
            return excelSlicers.GetEnumerator();
         }
         catch (COMException ex)
         {
            throw new ExcelException(ex);
         }
      }

      public object ContextObject
      {
         get
         {
            return vstoObject;
         }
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
      /// Passes the worksheet's raw interop object as the first argument of Slicers.Add and leaves
      /// the other optional arguments out. A null workSheet throws NullReferenceException, not
      /// ExcelException.
      /// </summary>
      public IExcelSlicer Add(IExcelWorksheet workSheet)
      {
         try
         {
            return new ExcelSlicer(vstoObject.Add(workSheet.ContextObject));
         }
         catch (COMException ex)
         {
            throw new ExcelException(ex);
         }
      }
   }
}
