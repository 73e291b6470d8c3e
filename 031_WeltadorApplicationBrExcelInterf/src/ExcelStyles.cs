/*
 * Wraps an interop Styles collection and enumerates it as ExcelStyle wrappers. Enumeration and the
 * COM helpers rethrow COMException as ExcelException.
 */
using Microsoft.Office.Interop.Excel;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Weltador.Application.Br.ExcelInterface.Vsto
{
   public class ExcelStyles : IExcelStyles
   {
      private Microsoft.Office.Interop.Excel.Styles vstoObject;

      public ExcelStyles(Microsoft.Office.Interop.Excel.Styles styles)
      {
         try
         {
            vstoObject = styles;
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

      /// <summary>
      /// Each item is wrapped into a list before the enumerator is returned. If a COMException
      /// occurs partway, the partial list is dropped and an ExcelException is thrown instead.
      /// </summary>
      public IEnumerator GetEnumerator()
      {
         List<IExcelStyle> excelStyles = new List<IExcelStyle>();
         try
         {
            // The explicit Style type in foreach casts each item, so a non-Style entry throws
            // InvalidCastException, which the catch does not handle.
            foreach (Style vstoStyle in vstoObject)
            {
               excelStyles.Add(new ExcelStyle(vstoStyle));
            }
         }
         catch (COMException ex)
         {
            throw new ExcelException(ex);
         }
         return excelStyles.GetEnumerator();
      }
   }
}
