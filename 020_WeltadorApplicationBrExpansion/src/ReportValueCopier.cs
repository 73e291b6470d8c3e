/*
 * Moves cell values between Excel worksheets and a VirtualExcelSheet's ValueMap. CopyValuesToArray
 * reads the design area's formulas into the map and clears any pivot table areas there.
 * MakeRoomForReport inserts rows and columns after the design area when the expanded report is
 * larger. CopyValuesToExcel writes the map back, either straight into the sheet or onto the
 * ReportSheet for later use.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.Generation.BusinessObjects;
using Weltador.Application.Br.Util;
using Weltador.Application.Br.Util.Common;
using CellRef = Weltador.Application.Br.Util.Common.CellRef;
using CellRange = Weltador.Application.Br.Util.Common.CellRange;

namespace Weltador.Application.Br.Expansion
{
   internal static class ReportValueCopier
   {
      /// <summary>
      /// Returns false only when the design range's Formula is null; a single-cell design yields a
      /// scalar that is stored at [0][0].
      /// </summary>
      internal static bool CopyValuesToArray(IExcelWorksheet sheet, VirtualExcelSheet vSheet)
      {
         IExcelRange designRange = null;
         try
         {
            object[][] valueMap = vSheet.ValueMap;
            // The design area runs from A1 over DesignRowCount rows and DesignColCount columns, in
            // 1-based Cells indices.
            designRange = sheet.GetRange(sheet.Cells(1, 1), sheet.Cells(vSheet.DesignRowCount, vSheet.DesignColCount));
            object rangeFormulaValue = designRange.Formula;
            if (rangeFormulaValue is object[,])
            {
               var rangeFormulaValueArray = (object[,])rangeFormulaValue;
               long formulaRowSize = rangeFormulaValueArray.GetUpperBound(0);
               long formulaColSize = rangeFormulaValueArray.GetUpperBound(1);
               for (long row = 0; row < formulaRowSize; row++)
               {
                  for (long col = 0; col < formulaColSize; col++)
                  {
                     // Excel's formula array is 1-based, so each element is read at [row + 1, col
                     // + 1] into the 0-based jagged map.
                     valueMap[row][col] = rangeFormulaValueArray[row + 1, col + 1];
                  }
               }
               // Once the formulas are loaded, each pivot table area is cleared in the virtual
               // sheet.
               var pivotTableRanges = GetPivotTableRanges(sheet);
               foreach (var cellRange in pivotTableRanges)
               {
                  vSheet.Clear(cellRange);
               }
               return true;
            }
            else if (rangeFormulaValue != null)
            {
               valueMap[0][0] = rangeFormulaValue;
               return true;
            }
            else
            {
               return false;
            }
         }
         finally
         {
            // The finally block runs whether or not reading throws, and releases the range only
            // when it is a COM object.
            if (designRange != null && Marshal.IsComObject(designRange))
            {
               designRange.ReleaseComObject();
            }
         }
      }

      /// <summary>
      /// Copies the first ReportRowCount by ReportColCount values of the jagged map into a
      /// rectangular array, the shape that a block Value2 assignment takes.
      /// </summary>
      internal static void CopyValuesToExcel(IExcelWorksheet sheet, VirtualExcelSheet vSheet, ReportSheet reportSheet)
      {
         int rowCount = vSheet.ReportRowCount;
         int colCount = vSheet.ReportColCount;
         var srcArray = vSheet.ValueMap;
         var valueArray = new object[rowCount, colCount];
         for (long row = 0; row < rowCount; row++)
         {
            for (long col = 0; col < colCount; col++)
            {
               valueArray[row, col] = srcArray[row][col];
            }
         }

         // Only client rendering with a repeater-based design size writes values here; every other
         // case just stores the array on SheetFormulaArray.
         if (reportSheet.IsDesignSizeRepeaterBased && BrSystemTemplate.Instance.ExcelApplication.RenderingMode == RenderingMode.Client)
         {
            IExcelRange rangeToFillWithAllData = sheet.GetRange(sheet.Cells(1, 1), sheet.Cells(rowCount, colCount));
            rangeToFillWithAllData.Value2 = valueArray;
            rangeToFillWithAllData.ReleaseComObject();
         }
         else
         {
            reportSheet.SheetFormulaArray = valueArray;
         }
      }

      /// <summary>
      /// Extra rows and columns are inserted directly after the design area, and nothing is
      /// inserted when the actual size is not larger. Example: 10 design rows and 14 actual rows
      /// give RowRangeRef(10, 13), address "11:14", so four rows are inserted shifting down.
      /// </summary>
      internal static void MakeRoomForReport(IExcelWorksheet excelReportSheet, VirtualExcelSheet vSheet)
      {
         var actualRowCount = 0;
         var actualColumnCount = 0;
         vSheet.GetActualReportSize(ref actualRowCount, ref actualColumnCount);

         var rowExtra = actualRowCount - vSheet.DesignRowCount;
         var colExtra = actualColumnCount - vSheet.DesignColCount;

         if (rowExtra > 0)
         {
            var rowInsertRef = new RowRangeRef(vSheet.DesignRowCount, vSheet.DesignRowCount + rowExtra - 1);

            IExcelRange newRows = excelReportSheet.GetRange(rowInsertRef.ToString());
            newRows.Insert(XlInsertShiftDirection.xlShiftDown);
            newRows.ReleaseComObject();
         }

         if (colExtra > 0)
         {
            var colInsertRef = new ColRangeRef(vSheet.DesignColCount, vSheet.DesignColCount + colExtra - 1);

            IExcelRange newCols = excelReportSheet.GetRange(colInsertRef.ToString());
            newCols.Insert(XlInsertShiftDirection.xlShiftToRight);
            newCols.ReleaseComObject();
         }
      }

      /// <summary>
      /// Handles PivotTables returning either a collection or a single pivot table. Each
      /// TableRange2, with 1-based Row/Column plus counts, becomes a 0-based inclusive CellRange; a
      /// range at row 3, column 2 with 4 rows and 5 columns gives (2,1) to (5,5).
      /// </summary>
      private static List<CellRange> GetPivotTableRanges(IExcelWorksheet sheet)
      {
         var rangeList = new List<CellRange>();
         object pivotTables = sheet.PivotTables;

         if (pivotTables != null && pivotTables is IExcelPivotTables && ((IExcelPivotTables)pivotTables).Count > 0)
         {
            var pivotTableCollection = (IExcelPivotTables)pivotTables;
            foreach (IExcelPivotTable pivotTable in pivotTableCollection)
            {
               if (pivotTable != null && pivotTable.TableRange2 != null)
               {
                  IExcelRange tableRange = pivotTable.TableRange2;

                  var pivotRange = new CellRange(new CellRef(tableRange.Row - 1, tableRange.Column - 1),
                     new CellRef(tableRange.Rows.Count + tableRange.Row - 2,
                        tableRange.Columns.Count + tableRange.Column - 2));
                  rangeList.Add(pivotRange);
                  tableRange.ReleaseComObject();
               }
               pivotTable.ReleaseComObject();
            }
         }

         if (pivotTables != null && pivotTables is IExcelPivotTable)
         {
            var pivotTable = (IExcelPivotTable)pivotTables;
            if (pivotTable != null && pivotTable.TableRange2 != null)
            {
               IExcelRange tableRange = pivotTable.TableRange2;

               var pivotRange = new CellRange(new CellRef(tableRange.Row - 1, tableRange.Column - 1),
                  new CellRef(tableRange.Rows.Count + tableRange.Row - 2,
                     tableRange.Columns.Count + tableRange.Column - 2));
               rangeList.Add(pivotRange);
               tableRange.ReleaseComObject();
            }
            ((IExcelPivotTable)pivotTables).ReleaseComObject();
         }

         return rangeList;
      }
   }
}
