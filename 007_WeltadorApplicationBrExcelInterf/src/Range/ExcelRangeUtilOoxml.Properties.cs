/*
 * Provides the OpenXML worksheet operations behind a range object, where each method reads the
 * sheet and row and column bounds of an ExcelRangeOoxmlHolder. Read paths work out row heights,
 * addresses, counts, first and last cell columns, and merge, pivot and conditional-formatting
 * membership. Write paths clear cells, set row height and outline level, and give the first cell a
 * new indented cell format. Rows are found by RowIndex inside the sheet's SheetData, and rows with
 * no Row element are skipped or use the sheet default. Indentation appends a CellFormat to the
 * workbook stylesheet and returns the new format's index.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using System;
using System.Collections.Generic;
using System.Linq;
using Row = DocumentFormat.OpenXml.Spreadsheet.Row;

namespace Weltador.Application.Br.ExcelInterface.Ooxml.Range
{
   public partial class ExcelRangeUtilOoxml
   {
      /// <summary>
      /// Builds a parent range with the holder's bounds, tagged with rangeType and
      /// CountScope.Range, and attaches one child range per row or per column. Column children keep
      /// the full row span but cover a single column. For any rangeType other than Rows or Columns,
      /// the child list stays empty.
      /// </summary>
      internal static ExcelRange GetRowsColumns(ExcelRangeOoxmlHolder holder, RangeType rangeType)
      {
         ExcelRangeOoxmlHolder rangeHolder = new ExcelRangeOoxmlHolder();
         rangeHolder.Worksheet = holder.Worksheet;
         rangeHolder.RowStart = holder.RowStart;
         rangeHolder.RowEnd = holder.RowEnd;
         rangeHolder.ColStart = holder.ColStart;
         rangeHolder.ColEnd = holder.ColEnd;
         rangeHolder.RangeType = rangeType;
         rangeHolder.CountScope = CountScope.Range;
         List<ExcelRange> rangeList = new List<ExcelRange>();
         if (rangeType == RangeType.Rows)
         {
            for (int i = holder.RowStart; i <= holder.RowEnd; i++)
            {
               ExcelRangeOoxmlHolder rowHolder = new ExcelRangeOoxmlHolder(i, i, holder.Worksheet);
               rangeList.Add(new ExcelRange(rowHolder));
            }
         }
         else if (rangeType == RangeType.Columns)
         {
            for (int i = holder.ColStart; i <= holder.ColEnd; i++)
            {
               ExcelRangeOoxmlHolder colHolder = new ExcelRangeOoxmlHolder();
               colHolder.Worksheet = holder.Worksheet;
               colHolder.RowStart = holder.RowStart;
               colHolder.RowEnd = holder.RowEnd;
               colHolder.ColStart = i;
               colHolder.ColEnd = i;
               colHolder.RangeType = rangeType;
               colHolder.CountScope = CountScope.Range;
               rangeList.Add(new ExcelRange(colHolder));
            }
         }
         ExcelRange range = new ExcelRange(rangeHolder);
         range.RangeList = rangeList;
         return range;
      }

      /// <summary>
      /// Whole columns give "$B:$D" and whole rows give "$2:$5". Otherwise a one-cell range gives
      /// the short "$B$3" form, and a larger range gives "$B$3:$D$7" (where ToColumnName maps 2 to
      /// B and 4 to D).
      /// </summary>
      internal static string GetAddress(ExcelRangeOoxmlHolder holder)
      {
         if (holder.RangeType == RangeType.EntireColumn)
            return string.Format("${0}:${1}", ToColumnName(holder.ColStart), ToColumnName(holder.ColEnd));
         else if (holder.RangeType == RangeType.EntireRow)
            return string.Format("${0}:${1}", holder.RowStart, holder.RowEnd);
         else
         {
            if (holder.RowStart == holder.RowEnd && holder.ColStart == holder.ColEnd)
               return string.Format("${0}${1}", ToColumnName(holder.ColStart), holder.RowStart);
            else
               return string.Format("${0}${1}:${2}${3}", ToColumnName(holder.ColStart), holder.RowStart, ToColumnName(holder.ColEnd), holder.RowEnd);
         }
      }

      /// <summary>
      /// Expects the worksheet to contain SheetData. Each row's Row element is looked up before its
      /// cells are removed. After the cells go, a row left with no children is removed as well, so
      /// no empty Row elements remain. Cells and rows that do not exist are skipped.
      /// </summary>
      internal static void ClearAll(ExcelRangeOoxmlHolder holder)
      {
         IEnumerable<Row> rows = holder.Worksheet.Elements<SheetData>().FirstOrDefault().Elements<Row>();
         for(long row = holder.RowStart; row <= holder.RowEnd; row++)
         {
            Row rw = rows.Where(r => r.RowIndex.Value == row).FirstOrDefault();
            for (int col = holder.ColStart; col <= holder.ColEnd; col++)
            {
               Cell cell = GetCell(holder.Worksheet, ToColumnName(col), Convert.ToUInt32(row));
               if(cell != null)
               {
                  cell.Remove();
               }
            }
            if(rw != null && rw.ChildElements.Count == 0)
            {
               rw.Remove();
            }
         }     
      }

      /// <summary>
      /// Tests only the top-left cell of the range. Each merge reference, such as "A1:C2", is
      /// expanded to its cell names and searched, and the method returns at the first hit.
      /// </summary>
      internal static bool IsMergedCell(ExcelRangeOoxmlHolder holder)
      {
         string cellRef = ToColumnName(holder.ColStart) + holder.RowStart;
         MergeCells mergedCells = holder.Worksheet.Elements<MergeCells>().FirstOrDefault();
         if(mergedCells != null)
         {
            foreach (MergeCell mergecell in mergedCells)
            {
               if (GetCellsWithinRange(mergecell.Reference.Value.Split(':')[0], mergecell.Reference.Value.Split(':')[1]).Contains(cellRef))
               {
                  return true;
               }
            }
         }
         return false;
      }

      /// <summary>
      /// Returns the first merge region, in document order, that contains the given cell name, or
      /// null when the sheet has no merges or none contains it.
      /// </summary>
      internal static MergeCell IsMergedCell(string cell, Worksheet workSheet)
      {
         MergeCells mergedCells = workSheet.Elements<MergeCells>().FirstOrDefault();
         if (mergedCells != null)
         {
            foreach (MergeCell mergecell in mergedCells)
            {
               if (GetCellsWithinRange(mergecell.Reference.Value.Split(':')[0], mergecell.Reference.Value.Split(':')[1]).Contains(cell))
               {
                  return mergecell;
               }
            }
         }
         return null;
      }

      /// <summary>
      /// Sums heights over the row span, taking a row's own Height only when CustomHeight is set
      /// and true, and the sheet's DefaultRowHeight otherwise. For rows 1 to 3 with only row 2
      /// custom at 30 and a default of 15, the sum is 15 + 30 + 15 = 60. SetRowHeight sets both
      /// flags, so heights it writes are picked up here.
      /// </summary>
      internal static double GetRowHeight(ExcelRangeOoxmlHolder holder)
      {
         IEnumerable<Row> rows = holder.Worksheet.Elements<SheetData>().FirstOrDefault().Elements<Row>();
         double height = 0;
         for(long row = holder.RowStart; row <= holder.RowEnd; row++)
         {
            Row rw = rows.Where(r => r.RowIndex.Value == row).FirstOrDefault();
            if(rw != null && rw.CustomHeight != null && rw.CustomHeight.Value)
            {
               height += rw.Height.Value;
            }
            else
            {
               height += holder.Worksheet.SheetFormatProperties.DefaultRowHeight.Value;
            }
         }
         return height;
      }
      /// <summary>
      /// Only rows that already have a Row element get the level. Convert.ToByte throws
      /// OverflowException for values outside 0 to 255.
      /// </summary>
      internal static void SetOutlineLevel(ExcelRangeOoxmlHolder holder, int outlineLevel)
      {
         IEnumerable<Row> rows = holder.Worksheet.Elements<SheetData>().FirstOrDefault().Elements<Row>();
         for (long row = holder.RowStart; row <= holder.RowEnd; row++)
         {
            Row rw = rows.Where(r => r.RowIndex.Value == row).FirstOrDefault();
            if(rw != null)
            {
               rw.OutlineLevel = Convert.ToByte(outlineLevel);
            }
         }
      }

      /// <summary>
      /// Converts the first cell of the first existing row in the span into a column number, and
      /// returns -1 when no row in the span exists.
      /// </summary>
      internal static int GetFirstNonEmptyCell(ExcelRangeOoxmlHolder holder)
      {
         Cell cell = GetFirstCell(holder); 
         if(cell != null)
            return ToColumnNumber(GetColumnIndex(cell.CellReference));
         return -1;
      }

      /// <summary>
      /// The row is the first Row in the whole worksheet, in document order, whose RowIndex lies in
      /// the span. Its first Cell in document order is returned, whether or not that cell holds a
      /// value. When no row falls in the span, the result is null.
      /// </summary>
      internal static Cell GetFirstCell(ExcelRangeOoxmlHolder holder)
      {
         IEnumerable<Row> rows = holder.Worksheet.Elements<SheetData>().FirstOrDefault().Elements<Row>();
         Row row = holder.Worksheet.Descendants<Row>().Where(r => r.RowIndex.Value >= holder.RowStart && r.RowIndex.Value <= holder.RowEnd).FirstOrDefault();
         if(row != null)
         {
            return row.Descendants<Cell>().First();
         }
         return null;
      }

      /// <summary>
      /// The new format has every index at 0 apart from the alignment. Assigning it replaces the
      /// cell's previous font, fill, border and number format references.
      /// </summary>
      internal static void SetIndentation(ExcelRangeOoxmlHolder holder, int indetationLevel)
      {
         Cell cell = GetFirstCell(holder);
         if(cell != null)
         {
            uint indentStyle = CreateIndentationStyle((SpreadsheetDocument)holder.Worksheet.WorksheetPart.OpenXmlPackage, indetationLevel);
            cell.StyleIndex = indentStyle;
         }
      }

      /// <summary>
      /// Unlike SetIndentation, this keeps the formatting of the cell format at cellFormatIndex and
      /// only adds or overrides the left alignment and indent.
      /// </summary>
      internal static void SetIndentationForFirstCell(ExcelRangeOoxmlHolder holder, int cellFormatIndex, int indetationLevel)
      {
         Cell cell = GetFirstCell(holder);
         if (cell != null)
         {
            uint indentStyle = AppendIndentationToExistingStyle((SpreadsheetDocument)holder.Worksheet.WorksheetPart.OpenXmlPackage, cellFormatIndex, indetationLevel);
            cell.StyleIndex = indentStyle;
         }
      }

      /// <summary>
      /// The new format's index is the old Count, which is taken as 0 when unset. With Count 5, the
      /// format is appended as entry 5, the method returns 5, and Count becomes 6. This relies on
      /// Count matching the number of child formats.
      /// </summary>
      private static uint CreateIndentationStyle(SpreadsheetDocument spreadSheet, int indetationLevel)
      {
         Stylesheet stylesheet = spreadSheet.WorkbookPart.WorkbookStylesPart.Stylesheet;
         if(stylesheet.CellFormats == null)
         {
            stylesheet.CellFormats = new CellFormats();
         }
         uint count = stylesheet.CellFormats.Count ?? 0U;
         // Font, fill, border and number format all point to entry 0, and ApplyAlignment makes the
         // alignment below take effect.
         CellFormat cellFormat = new CellFormat()
         {
            NumberFormatId = (UInt32Value)0U,
            FontId = (UInt32Value)0U,
            FillId = (UInt32Value)0U,
            BorderId = (UInt32Value)0U,
            FormatId = (UInt32Value)0U,
            ApplyAlignment = true
         };

         Alignment alignment = new Alignment
         {
            Horizontal = HorizontalAlignmentValues.Left,
            Indent = Convert.ToUInt32(indetationLevel)
         };

         cellFormat.Append(alignment);
         stylesheet.CellFormats.AppendChild(cellFormat);
         stylesheet.CellFormats.Count = count + 1U;
         return count;
      }

      /// <summary>
      /// Works on a deep clone, so the original format and every cell already using it stay
      /// unchanged. The clone is appended at index Count, which is returned, and Count is raised by
      /// one.
      /// </summary>
      private static uint AppendIndentationToExistingStyle(SpreadsheetDocument spreadSheet, int cellFormatIndex, int indetationLevel)
      {
         Stylesheet stylesheet = spreadSheet.WorkbookPart.WorkbookStylesPart.Stylesheet;
         uint count = stylesheet.CellFormats.Count;

         var cellFmt = (CellFormat)stylesheet.CellFormats.ElementAt(cellFormatIndex).CloneNode(true);
         cellFmt.ApplyAlignment = true;
         Alignment alignment = new Alignment
         {
            Horizontal = HorizontalAlignmentValues.Left,
            Indent = Convert.ToUInt32(indetationLevel)
         };

         // An existing Alignment keeps its other attributes, such as vertical alignment or
         // wrapping, and only Horizontal and Indent are overwritten.
         if (cellFmt.Alignment != null)
         {
            cellFmt.Alignment.Horizontal = alignment.Horizontal;
            cellFmt.Alignment.Indent = alignment.Indent;
         }
         else
         {
            cellFmt.Alignment = alignment;
         }
         stylesheet.CellFormats.AppendChild(cellFmt);
         stylesheet.CellFormats.Count = count + 1U;
         return count;
      }

      /// <summary>
      /// Mirrors GetFirstNonEmptyCell. It takes the first existing row in the span, finds its last
      /// cell in document order, and returns that cell's column number.
      /// </summary>
      internal static int GetLastNonEmptyCell(ExcelRangeOoxmlHolder holder)
      {
         IEnumerable<Row> rows = holder.Worksheet.Elements<SheetData>().FirstOrDefault().Elements<Row>();
         Row row = holder.Worksheet.Descendants<Row>().Where(r => r.RowIndex.Value >= holder.RowStart && r.RowIndex.Value <= holder.RowEnd).FirstOrDefault();
         if(row != null)
         {
            // A row without cells gives null here, so the check below turns an empty row into -1.
            Cell cell = row.Descendants<Cell>().LastOrDefault();
            if (cell != null)
               return ToColumnNumber(GetColumnIndex(cell.CellReference));
         }
         return -1;
      }

      internal static void SetRowHeight(ExcelRangeOoxmlHolder holder, object rowHeight)
      {
         IEnumerable<Row> rows = holder.Worksheet.Elements<SheetData>().FirstOrDefault().Elements<Row>();
         for (long row = holder.RowStart; row <= holder.RowEnd; row++)
         {
            // Rows absent from SheetData give a null here and are skipped.
            Row rw = rows.Where(r => r.RowIndex.Value == row).FirstOrDefault();
            if (rw != null)
            {
               rw.CustomHeight = new DocumentFormat.OpenXml.BooleanValue(true);
               rw.Height = Convert.ToDouble(rowHeight);
            }
         }
      }

      /// <summary>
      /// Row-type ranges count rows, and column-type ranges count columns. CountScope.Worksheet
      /// switches to the sheet maximum instead of the span. Other types count cells, so rows 2 to 3
      /// by columns 1 to 3 give 2 × 3 = 6.
      /// </summary>
      internal static int GetCount(ExcelRangeOoxmlHolder holder)
      {
         if (holder.RangeType == RangeType.Rows || holder.RangeType == RangeType.EntireRow)
         {
            if (holder.CountScope == CountScope.Worksheet)
            {
               return MaxRowCount;
            }
            else
            {
               // Bounds are inclusive, so rows 3 to 7 count as 7 - 3 + 1 = 5.
               return holder.RowEnd - holder.RowStart + 1;
            }
         }
         else if (holder.RangeType == RangeType.Columns || holder.RangeType == RangeType.EntireColumn)
         {
            if (holder.CountScope == CountScope.Worksheet)
            {
               return MaxColCount;
            }
            else
            {
               return holder.ColEnd - holder.ColStart + 1;
            }
         }
         return (holder.RowEnd - holder.RowStart + 1) * (holder.ColEnd - holder.ColStart + 1);
      }

      /// <summary>
      /// Only the top-left cell of the range is tested against the pivot table references collected
      /// for the holder.
      /// </summary>
      internal static bool IsPivotCell(ExcelRangeOoxmlHolder holder)
      {
         string cellRef = ToColumnName(holder.ColStart) + holder.RowStart;
         var pivotTableParts = GetPivotReferences(holder);
         return IsWithinAPivot(pivotTableParts, cellRef);
      }

      /// <summary>
      /// Matches only a pivot table whose location starts exactly at the range's top-left cell,
      /// found by string comparison of the reference text before the colon. A cell elsewhere inside
      /// a pivot therefore returns null.
      /// </summary>
      internal static PivotTablePart GetPivotTable(ExcelRangeOoxmlHolder holder)
      {
         string cellRef = ToColumnName(holder.ColStart) + holder.RowStart;
         foreach (PivotTablePart part in holder.Worksheet.WorksheetPart.PivotTableParts)
         {
            if (part.PivotTableDefinition.Location.Reference.Value.Split(':')[0] == cellRef)
            {
               return part;
            }
         }
         return null;
      }

      internal static List<ConditionalFormatting> GetConditionalFormattings(ExcelRangeOoxmlHolder holder)
      {
         // The range is expanded to the full list of cell names from its top-left to its
         // bottom-right corner, so it can be compared with each formatting's references. Each
         // matching formatting is added once, in document order.
         List<string> allCells = GetCellsWithinRange(ToColumnName(holder.ColStart) + holder.RowStart,ToColumnName(holder.ColEnd) + holder.RowEnd);
         List<ConditionalFormatting> conditionalFormattings = holder.Worksheet.Elements<ConditionalFormatting>().ToList();
         List<ConditionalFormatting> cfs = new List<ConditionalFormatting>();
         foreach (ConditionalFormatting cond in conditionalFormattings)
         {
            // Each reference is expanded to its cells, so a cell inside an area reference matches
            // and A1 does not match A10.
            if (cond.SequenceOfReferences.Items.Any(r => (r.Value.Contains(':') ? GetCellsWithinRange(r.Value.Split(':')[0], r.Value.Split(':')[1]) : new List<string> { r.Value }).Intersect(allCells).Any()))
            { 
               cfs.Add(cond);
            }
         }
         return cfs;
      }
      
      internal static object GetTopCordinate(ExcelRangeOoxmlHolder holder)
      {
         // Bounds are shifted on rowHolder rather than on the holder that was passed in.
         ExcelRangeOoxmlHolder rowHolder = new ExcelRangeOoxmlHolder(holder);
         if (rowHolder.RangeType == RangeType.Rows || rowHolder.RangeType == RangeType.Cells)
         {
            // A range starting on row 1 sits at the top of the sheet, so its offset is
            // zero.
            if (rowHolder.RowStart == 1)
            {
               return 0.0;
            }
            // The top coordinate is the summed height of the rows above the range; for RowStart 4,
            // rows 1 to 3 are summed.
            rowHolder.RowEnd = rowHolder.RowStart - 1;
            rowHolder.RowStart = 1;
            return ExcelRangeUtilOoxml.GetRowHeight(rowHolder);
         }
         // Whole-row, whole-column and Columns ranges fall through to a top offset of 0.0.
         return 0.0;
      }

      /// <summary>
      /// row and col act as absolute flags, where 1 makes the row or column part absolute. Any
      /// other pair of values returns null.
      /// </summary>
      internal static string GetAddress(int row, int col, XlReferenceStyle referenceStyle, ExcelRangeOoxmlHolder holder)
      {
         if (referenceStyle == XlReferenceStyle.xlA1)
         {
            if (row == 0 && col == 0)
            {
               return ToColumnName(holder.ColStart) + holder.RowStart + ":" + ToColumnName(holder.ColEnd) + holder.RowEnd;
            }
            else if(row == 1 && col == 0)
            {
               // Only the row numbers are absolute, so rows 3 to 7 and columns 2 to 4 give
               // "B$3:D$7".
               return ToColumnName(holder.ColStart) + "$" + holder.RowStart + ":" + ToColumnName(holder.ColEnd) + "$" + holder.RowEnd;
            }
            else if(row == 0 && col == 1)
            {
               return "$" + ToColumnName(holder.ColStart) + holder.RowStart + ":$" + ToColumnName(holder.ColEnd) + holder.RowEnd;
            }
            else if(row == 1 && col == 1)
            {
               return "$" + ToColumnName(holder.ColStart) + "$" + holder.RowStart + ":$" + ToColumnName(holder.ColEnd) + "$" + holder.RowEnd;
            }
         }
         else
         {
            // Relative R1C1 offsets are measured from the first row and column, so a range
            // starting at row 3, column 2 gives "R[2]C[1]". Absolute parts use the plain numbers.
            if (row == 0 && col == 0)
            {
               return $"R[{holder.RowStart -1}]C[{holder.ColStart - 1}]:R[{holder.RowEnd -1}]C[{holder.ColEnd - 1}]";
            }
            else if (row == 1 && col == 0)
            {
               return $"R{holder.RowStart}C[{holder.ColStart - 1}]:R{holder.RowEnd}C[{holder.ColEnd - 1}]";
            }
            else if (row == 0 && col == 1)
            {
               return $"R[{holder.RowStart -1}]C{holder.ColStart}:R[{holder.RowEnd -1}]C{holder.ColEnd}";
            }
            else if (row == 1 && col == 1)
            {
               return $"R{holder.RowStart}C{holder.ColStart}:R{holder.RowEnd}C{holder.ColEnd}";
            }
         }
         return null;
      }
   }
}
