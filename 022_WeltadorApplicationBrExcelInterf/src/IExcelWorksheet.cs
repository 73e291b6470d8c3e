using System.Collections.Generic;
using Weltador.Application.Br.ExcelInterface.BRBusinessLogic;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.Util.Common;

namespace Weltador.Application.Br.ExcelInterface
{
   /// <summary>
   /// Excel worksheet interface
   /// </summary>
   public interface IExcelWorksheet : IExcelBase
   {
      /// <summary>
      /// The area that holds data or formatting.
      /// </summary>
      IExcelRange UsedRange { get; }
      IExcelRange GetRange( IExcelRange cell1, IExcelRange cell2 );
		IExcelRange GetRange( int r1, int c1 );
		IExcelRange GetRange( string text );
      /// <summary>
      /// Range from two corners given as ranges or addresses.
      /// </summary>
      IExcelRange GetRange( object cell1, object cell2 );
      IExcelShapes Shapes { get; }
      IExcelRange Rows { get; }
      IExcelRange Columns { get; }
      IExcelApplication Application { get; }
      string Name { get; set; }
      IExcelTab Tab { get; set; }
      IExcelChartObjects ChartObjects { get; }
      IExcelPictures Pictures { get; }
      /// <summary>
      /// Returned as a raw object rather than a wrapper.
      /// </summary>
      object PivotTables { get; }
      void Protect( object epass );
      IExcelFormatConditions FormatConditions { get; }
      void Select();
      /// <summary>
      /// Copies the sheet and gives the copy newName.
      /// </summary>
      void Copy( IExcelWorksheet sheet, string newName );
      /// <summary>
      /// This method is used in the copy sheet functionality in rendering
      /// for Normal Mode
      /// The sheet is copied with the pivot table, but other pivot containing sheets, that
      /// refer to the same pivot cache will loose their relation
      /// this method copies the pivot cache relations from the sheet, that owns the source
      /// data to the destination sheet
      /// </summary>
      /// <param name="newSheet">The newly created sheet, for which the paste special and transpose will be done</param>
      void CopyPivotCacheParts( IExcelWorksheet newSheet );

      /// <summary>
      /// This method is used in the copy sheet functionality in rendering
      /// for Normal Mode
      /// The sheet is copied with the slicer cache, but other sheets, that
      /// refer to the same slicer cache will loose their relation
      /// this method copies the slicer cache relations from the sheet, that owns the source
      /// data to the destination sheet
      /// </summary>
      /// <param name="newSheet">The newly created sheet, for which the paste special and transpose will be done</param>

      void CopySlicerCacheParts( IExcelWorksheet newSheet );

      /// <summary>
      /// Writes a message on the sheet saying the sheet is disabled.
      /// </summary>
      void PrintDisabledSheetMessage();

      /// <summary>
      /// Protects the sheet using the protection settings of sourceSheet.
      /// </summary>
      void Protect( object epass, IExcelWorksheet sourceSheet);

      /// <summary>
      /// Reads the protection state and password. The remove methods return whether anything was
      /// removed.
      /// </summary>
      string GetEncryptedPassword();
      bool IsProtectionSet();
      /// <summary>
      /// Stores a custom property on the sheet.
      /// </summary>
      void AddCustomProperty( string propertyName, string value );
      bool RemovePassword();
      bool RemoveProtection();


      /// <summary>
      /// Which cells users may select while the sheet is protected.
      /// </summary>
      XlEnableSelection EnableSelection { get; set; }

      bool ProtectContents { get; }

      bool ProtectDrawingObjects { get; }

      bool ProtectScenarios { get; }

      /// <summary>
      /// Cell by 1-based row and column; the parameterless overload returns all cells.
      /// </summary>
      IExcelRange Cells( int rowIndex, int colIndex );
      void Unprotect(object epass);
      
      /// <summary>
      /// Visibility property of the sheet. If the value is not VeryHidden it can
      /// be restored from Excel by executing show command.
      /// </summary>
      XlSheetVisibility Visible { get; set; }

      void Activate();
      /// <summary>
      /// True when this sheet is one of the given sheets.
      /// </summary>
      bool Exist( List<IExcelWorksheet> worksheets );

      /// <summary>
      /// Expands or collapses all row outline groups on the sheet.
      /// </summary>
      void ExpandRowGroupings();
      void CollapseRowGroupings();

      /// <summary>
      /// Marks the meta tags to indicate the equations based on business rule
      /// Method is used in ReportExpansionSet class
      /// </summary>
		void ReportExpansionSetChartEquations( IBRReportChartManager reportChartManager );

      /// <summary>
      /// Builds one report range from the given list of range addresses.
      /// </summary>
      IExcelRange GetOutputRange( IExcelWorksheet reportSheet, List<string> rangeList );

      void Delete();

        IExcelRange Cells();

        /// <summary>
        /// Moves the sheet before or after another sheet; normally only one of the two is given.
        /// </summary>
        void Move(IExcelWorksheet before, IExcelWorksheet after);

		  IExcelNames Names { get; }

      IExcelPageSetup PageSetup { get; }

		/// <summary>
		/// Clears the whole content of the sheet.
		/// </summary>
		void ClearSheet();

      /// <summary>
      /// Copies conditional formats from source to destination.
      /// </summary>
      void CopyAndPasteFormatCondition( IExcelRange source, IExcelRange destination );

      /// <summary>
      /// Makes the sheet's pivot tables refresh when the file is opened.
      /// </summary>
      void SetPivotTableRefreshOnLoad();

      /// <summary>
      /// Outline summary rows appear above their detail rows.
      /// </summary>
      void SetSummaryRowsToAbove();

      void RemoveChildElement( object element );

      IExcelRange GetStyledCell( string styleName );

      /// <summary>
      /// Grows the design row and column counts in place so that they cover merged cells.
      /// </summary>
      void UpdateDesignForMergedCells(ref int desingRows, ref int designCols);

      /// <summary>
      /// Merged areas inside the design bounds; a set, so each area appears once.
      /// </summary>
      HashSet<CellRange> GetMergedRangeList(int desingRows, int designCols);

      /// <summary>
      /// Sheet identifier inside the workbook.
      /// </summary>
      uint SheetId { get; }
      /// <summary>
      /// Formula of one cell.
      /// </summary>
      object GetFormula(int rowIndex, int colIndex);

      void DeletePivotTableByName(string pivotName);

        /// <summary>
        /// Reads and writes the ranges that data validation applies to.
        /// </summary>
        List<IExcelRange> GetDataValidationSqref();
        void SetDataValidationSqref(List<IExcelRange> range);

      /// <summary>
      /// Removes slicers that are connected to the named pivot table.
      /// </summary>
      void DeleteSlicersByPivotTable(string pivotTableName);
   }
}
