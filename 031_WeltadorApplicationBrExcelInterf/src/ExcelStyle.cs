/*
 * Wraps one interop Style and exposes its name, plus the COM release and check helpers from
 * ExcelUtilVsto, with COMException turned into ExcelException where a try block surrounds the
 * call.
 */
using System.Runtime.InteropServices;

namespace Weltador.Application.Br.ExcelInterface.Vsto
{
   public class ExcelStyle : IExcelStyle
   {
      /// <summary>
      /// Not readonly, but only the constructor assigns it.
      /// </summary>
      private Microsoft.Office.Interop.Excel.Style vstoObject;

      public ExcelStyle(Microsoft.Office.Interop.Excel.Style style)
      {
         try
         {
            vstoObject = style;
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
            try
            {
               return vstoObject;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }

      /// <summary>
      /// Read straight from the interop style with no try block, so a COMException here reaches the
      /// caller as is.
      /// </summary>
      public string Name
      {
         get { return vstoObject.Name; }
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
      /// Returns the count that ExcelUtilVsto.ReleaseComObject gives. The field stays set
      /// afterwards.
      /// </summary>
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
   }
}
