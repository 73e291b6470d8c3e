/*
 * Workbook contract covering the sheet list and lookups by name, adding a sheet with a given
 * visibility, and protection with a password object and structure and window flags. It also
 * exposes names, the active sheet, charts, styles and slicer caches.
 */
using System.Collections.Generic;
using Weltador.Application.Br.ExcelInterface.Enumerations;

namespace Weltador.Application.Br.ExcelInterface
{
   /// <summary>
   /// Excel workbook interface
   /// </summary>
   public interface IExcelWorkbook : IExcelBase
   {
      /// <summary>
      /// A List, so callers get Count and indexing; chart sheets are counted separately by
      /// GetChartSheetCount.
      /// </summary>
      List<IExcelWorksheet> WorkSheets { get; }

      IExcelWorksheet GetExcelSheet( string name );

      IExcelWorksheet GetWorkSheet( string name );

      IExcelWorksheet AddSheet( string sheetName, XlSheetVisibility visibility );

      int GetChartSheetCount();
      /// <summary>
      /// The password is typed as object; the ProtectStructure and ProtectWindows properties below
      /// are read-only.
      /// </summary>
      void Protect( object epass, bool protectStructure, bool protectWindows );
      void Unprotect( object epass );
      
      string GetEncryptedPassword();

      string GetProtectionFlags();

      void SetNewProtectionFlags();

      bool ProtectWindows { get; }

      bool ProtectStructure { get; }

      IExcelNames Names { get; }
      
      IExcelWorksheet ActiveSheet { get; }

      IExcelChartSheets Charts { get; }
      
      void Activate();
      
      string Name { get; }
      
      string FullName { get; }

      IExcelStyles Styles { get; }

      IExcelSlicerCaches SlicerCaches { get; }
   }
}
