/*
 * Wraps an interop worksheet Tab and lets callers set its colour from the interface Color enum.
 * The setter maps enum values onto the interop Tab.Color property. ReleaseComObject and
 * IsComObject go through ExcelUtilVsto, with COMException rethrown as ExcelException.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Weltador.Application.Br.ExcelInterface.Vsto
{
   public class ExcelTab : IExcelTab
   {
      /// <summary>
      /// Only the constructor assigns this.
      /// </summary>
      private Microsoft.Office.Interop.Excel.Tab vstoObject;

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

      public ExcelTab(Tab vstoTab)
      {         
         try
         {
            vstoObject = vstoTab;
         }
         catch (COMException ex)
         {
            throw new ExcelException(ex);
         }
      }
      /// <summary>
      /// Write-only, since there is no getter. The switch handles three enum values. Any other
      /// value throws a plain Exception naming the value, and the catch below leaves it unconverted
      /// because it is not a COMException.
      /// </summary>
      public Weltador.Application.Br.ExcelInterface.Enumerations.Color Color
      {
         set
         {
            try
            {
               switch (value)
               {
                  case Weltador.Application.Br.ExcelInterface.Enumerations.Color.Purple:
                     // Purple and Gray are assigned as System.Drawing.Color values to the interop
                     // Color property.
                     vstoObject.Color = System.Drawing.Color.Purple;
                     break;
                  case Weltador.Application.Br.ExcelInterface.Enumerations.Color.Gray:
                     vstoObject.Color = System.Drawing.Color.Gray;
                     break;
                  case Weltador.Application.Br.ExcelInterface.Enumerations.Color.NoStroke:
                     // NoStroke writes the boolean false instead of a colour value.
                     vstoObject.Color = false;
                     break;
                  default:
                     throw new Exception("Color  " + value.ToString() + " is not supported.");
               }
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }

      /// <summary>
      /// Returns the count that ExcelUtilVsto.ReleaseComObject gives for the held tab.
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

   }
}
