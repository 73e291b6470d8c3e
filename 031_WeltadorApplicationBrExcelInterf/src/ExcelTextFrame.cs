/*
 * Wraps an interop TextFrame and exposes its AutoSize flag. Reads and writes are forwarded
 * directly, and COMException is turned into ExcelException.
 */
using Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;

namespace Weltador.Application.Br.ExcelInterface.Vsto
{
   public class ExcelTextFrame : IExcelTextFrame
   {
      private Microsoft.Office.Interop.Excel.TextFrame vstoObject;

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

      public ExcelTextFrame(TextFrame textFrame)
      {
         try
         {
            vstoObject = textFrame;
         }
         catch (COMException ex)
         {
            throw new ExcelException(ex);
         }
      }

      /// <summary>
      /// Returns the count that ExcelUtilVsto.ReleaseComObject gives. The field stays set, so after
      /// the count reaches zero the frame cannot be used through this wrapper.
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
      /// Each get and set goes straight to the interop frame and nothing is cached, so a read
      /// reflects the value Excel holds at the time of the call.
      /// </summary>
      public bool AutoSize
      {
         get
         {
            try
            {
               return vstoObject.AutoSize;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
         set
         {
            try
            {
               vstoObject.AutoSize = value;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }
   }
}
