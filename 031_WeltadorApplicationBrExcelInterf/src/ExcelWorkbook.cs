/*
 * Wraps an Excel interop Workbook behind IExcelWorkbook and exposes its worksheets, chart sheets,
 * styles, names, slicer caches and protection state. Nearly every member forwards to the wrapped
 * COM object and rethrows a COMException as ExcelException, so callers deal with one exception
 * type; AddSheet and GetChartSheetCount let COM errors through unchanged. Collection accessors
 * build fresh wrapper objects on each call instead of caching them. Protection flags and an
 * encrypted password live in custom document properties: SetNewProtectionFlags writes the flags
 * string that GetProtectionFlags later reads back.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Core;
using System.Runtime.InteropServices;

namespace Weltador.Application.Br.ExcelInterface.Vsto
{
   public class ExcelWorkbook : IExcelWorkbook
   {
      /// <summary>
      /// Every member reads this reference, and the Workbook setter can swap it, so later calls
      /// then act on the new workbook.
      /// </summary>
      private Workbook vstoObject;

      /// <summary>
      /// Only stores the reference without calling into COM; a null workbook is kept as is and
      /// surfaces later as a NullReferenceException, which the catch blocks do not convert.
      /// </summary>
      public ExcelWorkbook(Workbook vstoWorkbook)
      {
         try
         {
            this.vstoObject = vstoWorkbook;
         }
         catch (COMException ex)
         {
            throw new ExcelException(ex);
         }
      }

      public Workbook Workbook
      {
         get
         {
            try
            {
               return this.vstoObject;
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
               this.vstoObject = value;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }

      public List<IExcelWorksheet> WorkSheets
      {
         get
         {
            // A new list is built on each read, so changes to it do not affect the workbook, and a
            // COM failure part way through discards the partly filled list.
            List<IExcelWorksheet> sheets = new List<IExcelWorksheet>();
            try
            {
               // The Worksheets collection holds only worksheets, so chart sheets never appear
               // here; use Charts for those.
               foreach (Worksheet sheet in this.vstoObject.Worksheets)
                  sheets.Add(new ExcelWorksheet(sheet));
               return sheets;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }

      public IExcelSlicerCaches SlicerCaches
      {
         get
         {
            try
            {
               return new ExcelSlicerCaches(this.vstoObject.SlicerCaches);
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }

      /// <summary>
      /// Returns the same raw workbook as the Workbook getter, typed as object.
      /// </summary>
      public object ContextObject
      {
         get
         {
            try
            {
               return this.vstoObject;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }

      public void Protect(object epass, bool protectStructure, bool protectWindows)
      {
         try
         {
            // The password object is passed through untouched, and the two flags choose whether
            // structure and windows are locked.
            this.vstoObject.Protect(epass, protectStructure, protectWindows);
         }
         catch (COMException ex)
         {
            throw new ExcelException(ex);
         }
      }

      public void Unprotect(object epass)
      {
         try
         {
            this.vstoObject.Unprotect(epass);
         }
         catch (COMException ex)
         {
            throw new ExcelException(ex);
         }
      }

      public string GetEncryptedPassword()
      {
         try
         {
            // GetPropertyValue is asked for the "Item" of the custom properties keyed by this
            // name; a null lookup short-circuits to null, and the "as string" cast also gives null
            // when the stored value is not a string.
            object vstoCustomPropParam = ExcelApplication.GetPropertyValue((object)this.vstoObject.CustomDocumentProperties, "Item", "ifsbametadata3");
            return vstoCustomPropParam != null ? ExcelApplication.GetPropertyValue(vstoCustomPropParam, "Value") as string : null;
         }
         catch (COMException ex)
         {
            throw new ExcelException(ex);
         }
      }

      public IExcelStyles Styles
      {
         get
         {
            try
            {
               return new ExcelStyles(this.vstoObject.Styles);
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }

      public string GetProtectionFlags()
      {
         try
         {
            // Same lookup pattern as GetEncryptedPassword, reading the property that
            // SetNewProtectionFlags writes.
            object vstoCustomPropParam = ExcelApplication.GetPropertyValue((object)this.vstoObject.CustomDocumentProperties, "Item", "ifsbametadata4");
            return vstoCustomPropParam != null ? ExcelApplication.GetPropertyValue(vstoCustomPropParam, "Value") as string : null;
         }
         catch (COMException ex)
         {
            throw new ExcelException(ex);
         }
      }

      public void SetNewProtectionFlags()
      {
         // The value is two characters, structure first and windows second, each "1" when
         // protected; for example a workbook with locked structure and unlocked windows stores
         // "10".
         try
         {
            ((DocumentProperties)this.vstoObject.CustomDocumentProperties).Add("ifsbametadata4", false, MsoDocProperties.msoPropertyTypeString, (this.vstoObject.ProtectStructure ? "1" : "0") + (this.vstoObject.ProtectWindows ? "1" : "0"), Type.Missing);
         }
         catch (COMException ex)
         {
            throw new ExcelException(ex);
         }
      }

      public bool ProtectWindows
      {
         get
         {
            try
            {
               return this.vstoObject.ProtectWindows;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }

      public bool ProtectStructure
      {
         get
         {
            try
            {
               return this.vstoObject.ProtectStructure;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }

      public IExcelChartSheets Charts
      {
         get
         {
            try
            {
               return new ExcelChartSheets(this.vstoObject.Charts);
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }

      public void Activate()
      {
         try
         {
            this.vstoObject.Activate();
         }
         catch (COMException ex)
         {
            throw new ExcelException(ex);
         }
      }

      public IExcelWorksheet GetExcelSheet(string name)
      {
         try
         {
            // Linear scan using case-sensitive string Equals; the first sheet whose name matches
            // is wrapped, and null is returned when none does.
            foreach (Worksheet worksheet in this.vstoObject.Worksheets)
            {
               if (worksheet.Name.Equals(name))
                  return new ExcelWorksheet(worksheet);
            }
            return null;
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
            return ExcelUtilVsto.ReleaseComObject(this.vstoObject);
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
            return ExcelUtilVsto.IsComObject(this.vstoObject);
         }
         catch (COMException ex)
         {
            throw new ExcelException(ex);
         }
      }

      public IExcelWorksheet GetWorkSheet(string name)
      {
         try
         {
            // Looks the sheet up by name through the collection indexer, so an unknown name makes
            // Excel raise an error (reported as ExcelException) instead of returning null like
            // GetExcelSheet.
            return new ExcelWorksheet(this.vstoObject.Worksheets[name]);
         }
         catch (COMException ex)
         {
            throw new ExcelException(ex);
         }
      }

      public IExcelWorksheet AddSheet(string sheetName, ExcelInterface.Enumerations.XlSheetVisibility visibility)
      {
         // All four Add arguments are Type.Missing, so Excel picks its default placement and
         // creates one sheet; the name and visibility are set afterwards, so if either assignment
         // fails the unnamed sheet remains in the workbook.
         ExcelWorksheet excelWorksheet = new ExcelWorksheet(this.vstoObject.Worksheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing));
         ((IExcelWorksheet)excelWorksheet).Name = sheetName;
         ((IExcelWorksheet)excelWorksheet).Visible = visibility;
         return excelWorksheet;
      }

      public int GetChartSheetCount()
      {
         // Counts chart sheets only, read straight from the COM collection without ExcelException
         // wrapping.
         return this.vstoObject.Charts.Count;
      }

      public IExcelNames Names
      {
         get
         {
            try
            {
               return new ExcelNames(this.vstoObject.Names);
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }

      public IExcelWorksheet ActiveSheet
      {
         get
         {
            try
            {
               // The active sheet can be a chart sheet, in which case null is returned rather than
               // a worksheet wrapper.
               return !(this.vstoObject.ActiveSheet is Worksheet) ? null : (IExcelWorksheet)new ExcelWorksheet(this.vstoObject.ActiveSheet as Worksheet);
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }

      public string Name
      {
         get
         {
            try
            {
               return this.vstoObject.Name;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }

      /// <summary>
      /// Unlike Name, this includes the path of the saved file.
      /// </summary>
      public string FullName
      {
         get
         {
            try
            {
               return this.vstoObject.FullName;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }
   }
}
