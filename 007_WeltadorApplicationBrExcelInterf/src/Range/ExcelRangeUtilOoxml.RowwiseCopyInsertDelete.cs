/*
 * Copies, moves and removes cells, rows and columns in OpenXML worksheets, each reached through an
 * ExcelRangeOoxmlHolder that carries a worksheet, an address and row and column bounds.
 * CopyCellsRowwise and CopyAndPasteFormatConditions carry cells and conditional formatting from a
 * source holder to a destination holder. The insert and delete methods work out a count from the
 * bounds and pass it to UpdateRowIndexes or UpdateColIndexes first and then to
 * UpdateMergedCellReferences, and they return false on any exception. Ungroup lowers or clears row
 * outline levels, GetExcelRangeList splits a multi-part address into ranges, and the pivot helpers
 * find pivot table areas and strip their cells from given rows.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using X = DocumentFormat.OpenXml.Spreadsheet;

namespace Weltador.Application.Br.ExcelInterface.Ooxml.Range
{
   public partial class ExcelRangeUtilOoxml
   {
      public static int MaxRowCount = 1048576;

      public static int MaxColCount = 16384;

      /// <summary>
      /// Gathers the source cells that exist inside the source rectangle, row by row and column by
      /// column, pastes deep clones of them into the destination at the same offsets, and returns
      /// an ExcelRange built from destHolder.
      /// </summary>
      internal static ExcelRange CopyCellsRowwise(ExcelRangeOoxmlHolder srcHolder, ExcelRangeOoxmlHolder destHolder)
      {
         // Both worksheets need a SheetData element, or the chained Elements call throws; destRows
         // is a query, so rows added further down are found by later lookups.
         IEnumerable<Row> rows = srcHolder.Worksheet.Elements<SheetData>().FirstOrDefault().Elements<Row>();
         SheetData sheetData = destHolder.Worksheet.Elements<SheetData>().FirstOrDefault();
         var destRows = sheetData.Elements<Row>();
         List<Cell> cells = new List<Cell>();
         for (int i = srcHolder.RowStart; i <= srcHolder.RowEnd; i++)
         {
            // Source rows absent from SheetData are skipped without looking at their columns.
            Row row = rows.Where(r => r.RowIndex == (uint)i).FirstOrDefault();
            if (row != null)
            {
               for (int j = srcHolder.ColStart; j <= srcHolder.ColEnd; j++)
               {
                  Cell cell = GetCell(srcHolder.Worksheet, ToColumnName(j), Convert.ToUInt32(i));
                  if (cell != null)
                     cells.Add(cell);
               }
            }
         }

         int srcRowCount = srcHolder.RowEnd - srcHolder.RowStart + 1;
         int dstRowCount = destHolder.RowEnd - destHolder.RowStart + 1;
         // Number of times the source block is stacked: source rows 3..4 (2 rows) into destination
         // rows 10..15 (6 rows) gives 6 % 2 = 0, so 3 rounds; a 5-row or smaller destination gives
         // 1 round.
         int howMuchFaster = dstRowCount > srcRowCount && dstRowCount % srcRowCount == 0 ? dstRowCount / srcRowCount : 1;

         for (int uintRound = 1; uintRound <= howMuchFaster; uintRound++)
         {
            foreach (Cell srcCell in cells)
            {

               // Every cell keeps its row and column offset from the source start, and each round
               // goes one source height further down, so the source layout, empty cells included,
               // is repeated; the destination holder is left as it is.
               int destRow = destHolder.RowStart + GetRowIndex(srcCell.CellReference.Value) - srcHolder.RowStart + (uintRound - 1) * srcRowCount;
               // Columns are never tiled; only the row offset grows from round to round.
               int destCol = destHolder.ColStart + ToColumnNumber(GetColumnIndex(srcCell.CellReference.Value)) - srcHolder.ColStart;
               string cloneAddress = ToColumnName(destCol) + destRow;
               Cell clone = (Cell)srcCell.CloneNode(true);
               // The clone is a deep copy, so the source cell keeps its own reference and value.
               clone.CellReference.Value = cloneAddress;


               Row row = destRows.Where(r => r.RowIndex.Value == destRow).FirstOrDefault();

               if (row == null)
               {
                  // A missing destination row is created and placed after the last row with a
                  // lower index; with no such row it is appended at the end of SheetData.
                  row = new Row();
                  row.RowIndex = new UInt32Value((uint)destRow);

                  Row prevRow = destRows.Where(r => r.RowIndex.Value < destRow).LastOrDefault();
                  if (prevRow != null)
                     sheetData.InsertAfter(row, prevRow);
                  else
                     sheetData.Append(row);
               }


               // A cell already at the target address is swapped for the clone and keeps its place
               // in the row.
               Cell existingCell = row.Elements<Cell>().Where(c => c.CellReference.Value == cloneAddress).FirstOrDefault();
               if (existingCell != null)
               {
                  row.ReplaceChild(clone, existingCell);
               }

               if (existingCell == null)
               {
                  clone.CellReference = new StringValue(cloneAddress);
                  // The column number is taken by keeping only the letters of each cell reference,
                  // e.g. "AB12" gives "AB", and the clone goes after the last cell whose column is
                  // left of the destination column, or first in the row when there is none.
                  Cell refCell = row.Elements<Cell>().Where(c => ToColumnNumber(GetColumnIndex(c.CellReference.Value)) < destCol).LastOrDefault();
                  if (refCell == null)
                     row.InsertAt(clone, 0);
                  else
                     row.InsertAfter(clone, refCell);
               }

            }
         }
         // The returned range describes destHolder; the holder itself is not changed by the copy.
         return new ExcelRange(destHolder);
      }

      /// <summary>
      /// Gives the destination address a conditional formatting. A ConditionalFormatting element
      /// matches when one of its space-separated references is a substring of the source address
      /// with '$' removed, e.g. source "$A$1:$B$5" becomes "A1:B5", and a reference "B5" matches.
      /// </summary>
      internal static void CopyAndPasteFormatConditions(ExcelRangeOoxmlHolder srcHolder, ExcelRangeOoxmlHolder destHolder)
      {
         // The destination address is rewritten with spaces between its parts; when it is null or
         // empty the references are set to an empty string.
         string xmlText = string.Empty;

         if (!String.IsNullOrEmpty(destHolder.CellAddress))
         {
            xmlText = destHolder.CellAddress.Replace(StringUtil.ReportExpandListSep, " ");
         }
         // A match found in the destination sheet itself is updated in place and nothing is
         // cloned.
         ConditionalFormatting cf = destHolder.Worksheet.Elements<ConditionalFormatting>().Where(con => con.SequenceOfReferences.InnerText.Split(' ').Any(string.Join("", srcHolder.CellAddress.Split('$')).Contains)).FirstOrDefault();
         if (cf != null)
         {
            cf.SequenceOfReferences.InnerText = xmlText;
            return;
         }
         // If there is no formatting with a similar cell address in the destination workbook,
         // get formatting from the source range and audjust the start and end addresses,
         // and append to the destination worksheet.

         cf = srcHolder.Worksheet.Elements<ConditionalFormatting>().Where(con => con.SequenceOfReferences.InnerText.Split(' ').Any(string.Join("", srcHolder.CellAddress.Split('$')).Contains)).FirstOrDefault();

         // When the source sheet has no matching element either, nothing is added.
         if (cf == null)
            return;
         ConditionalFormatting c = (ConditionalFormatting)cf.CloneNode(true);
         c.SequenceOfReferences.InnerText = xmlText;


         // A new element goes after the last existing ConditionalFormatting so that these elements
         // stay together.
         X.ConditionalFormatting lastItem = destHolder.Worksheet.Elements<ConditionalFormatting>().LastOrDefault();
         if (lastItem != null)
         {
            destHolder.Worksheet.InsertAfter(c, lastItem);
         }
         else
         {
            // If there are no conditional-formatting elements, look for the one you need,
            // in the correct order according to the Worksheet part.		
            List<Type> afterElements = new List<Type>() {
                typeof(PhoneticProperties),
                typeof(MergeCells),
                typeof(CustomSheetViews),
                typeof(DataConsolidate),
                typeof(SortState),
                typeof(AutoFilter),
                typeof(Scenarios),
                typeof(ProtectedRanges),
                typeof(SheetProtection),
                typeof(SheetCalculationProperties),
                typeof(SheetData)
            };

            // Get the previous item in the XML list, which is the item that is required according
            // to the Standard ECMA-376 1st Edition December 2006, part 1, chapter 18.3.1.99.
            OpenXmlElement prevElement = GetPreceedingElement(destHolder.Worksheet.WorksheetPart, afterElements);

            // Insert the cloned element after the preceding element.
            destHolder.Worksheet.InsertAfter(c, prevElement);
         }
      }

      /// <summary>
      /// Walks the worksheet's children from last to first and returns the last one whose exact
      /// runtime type is in the list, or null when no child matches.
      /// </summary>
      internal static OpenXmlElement GetPreceedingElement(WorksheetPart worksheetPart, List<Type> elements)
      {
         OpenXmlElement openXmlElement = null;
         foreach (OpenXmlElement element in worksheetPart.Worksheet.ChildElements.Reverse())
         {
            if (elements.Contains(element.GetType()))
            {
               openXmlElement = element;
               break;
            }
         }

         return openXmlElement;
      }

      /// <summary>
      /// Works out the number of rows from the bounds, e.g. rows 5..7 give 3, and passes RowStart
      /// and that count on with false as the last argument. Changes made before an exception stay
      /// in the sheet even though false is returned.
      /// </summary>
      internal static bool InsertRows(ExcelRangeOoxmlHolder holder)
      {
         try
         {
            uint iTimes = (uint)(holder.RowEnd - holder.RowStart + 1);
            ExcelRangeUtilOoxml.UpdateRowIndexes(holder.Worksheet, (uint)holder.RowStart, (int)iTimes, false);
            ExcelRangeUtilOoxml.UpdateMergedCellReferences(holder.Worksheet, (uint)holder.RowStart, (int)iTimes, CellReferencePart.Row, false);
            return true;
         }
         catch
         {
            return false;
         }
      }

      /// <summary>
      /// Same as InsertRows but counts columns from ColStart..ColEnd and marks merged references as
      /// column references.
      /// </summary>
      internal static bool InsertColumns(ExcelRangeOoxmlHolder holder)
      {
         try
         {
            uint iTimes = (uint)(holder.ColEnd - holder.ColStart + 1);
            ExcelRangeUtilOoxml.UpdateColIndexes(holder.Worksheet, holder.ColStart, (int)iTimes, false);
            ExcelRangeUtilOoxml.UpdateMergedCellReferences(holder.Worksheet, (uint)holder.ColStart, (int)iTimes, CellReferencePart.Column, false);
            return true;
         }
         catch
         {
            return false;
         }
      }

      /// <summary>
      /// Unlike DeleteColumns, this method removes no cells itself before handing RowStart and the
      /// count to UpdateRowIndexes with true as the last argument.
      /// </summary>
      internal static bool DeleteRows(ExcelRangeOoxmlHolder holder)
      {
         try
         {
            // The bounds are cast to uint before subtracting, e.g. rows 3..4 give 4 - 3 + 1 = 2.
            uint rowsToBeDeleted = (uint)holder.RowEnd - (uint)holder.RowStart + 1;
            ExcelRangeUtilOoxml.UpdateRowIndexes(holder.Worksheet, (uint)holder.RowStart, (int)rowsToBeDeleted, true);
            ExcelRangeUtilOoxml.UpdateMergedCellReferences(holder.Worksheet, (uint)holder.RowStart, (int)rowsToBeDeleted, CellReferencePart.Row, true);
            return true;
         }
         catch
         {
            return false;
         }

      }

      /// <summary>
      /// Removes every cell whose column lies in ColStart..ColEnd, e.g. 2..3 removes the B and C
      /// cells of each row, and then shifts the column indexes and merged references by the count.
      /// </summary>
      internal static bool DeleteColumns(ExcelRangeOoxmlHolder holder)
      {
         try
         {
            var sheetData = holder.Worksheet.Elements<SheetData>().FirstOrDefault();
            // ToList takes the matches up front so that cells can be removed while the loop runs.
            foreach (Cell cell in sheetData.Descendants<Cell>().Where(delegate (Cell c)
            {
               int colNumber = ToColumnNumber(GetColumnIndex(c.CellReference.Value));

               return colNumber >= (uint)holder.ColStart && (uint)colNumber <= (uint)holder.ColEnd;
            }).ToList())
            {
               Row row = cell.Parent as Row;
               row.RemoveChild(cell);
               // A row is removed only if it became empty here; rows that held no cells in the
               // range stay even if they are empty.
               if (!row.HasChildren)
               {
                  sheetData.RemoveChild(row);
               }
            }
            uint iTimes = (uint)holder.ColEnd - (uint)holder.ColStart + 1;
            ExcelRangeUtilOoxml.UpdateColIndexes(holder.Worksheet, holder.ColStart, (int)iTimes, true);
            ExcelRangeUtilOoxml.UpdateMergedCellReferences(holder.Worksheet, (uint)holder.ColStart, (int)iTimes, CellReferencePart.Column, true);
            return true;
         }
         catch
         {
            return false;
         }
      }

      /// <summary>
      /// With clearOutline, the outline level is removed from each row in RowStart..RowEnd. Without
      /// it, only the single row with the highest level is lowered by one: levels 1, 2, 2 leave the
      /// first level-2 row at 1, because the ordering is stable.
      /// </summary>
      internal static void Ungroup(ExcelRangeOoxmlHolder holder, bool clearOutline)
      {
         if (clearOutline)
         {
            holder.Worksheet.Descendants<Row>()
            .Where(r => r.RowIndex.Value >= holder.RowStart && r.RowIndex.Value <= holder.RowEnd && r.OutlineLevel != null)
            .ToList()
            .ForEach(r => r.OutlineLevel = null);
            return;
         }
         // Lower the outline level of the most deeply grouped row in the range by one.
         Row row = holder.Worksheet.Descendants<Row>()
            .Where(r => r.RowIndex.Value >= holder.RowStart && r.RowIndex.Value <= holder.RowEnd && r.OutlineLevel != null)
            .OrderByDescending(r => r.OutlineLevel.Value)
            .FirstOrDefault();
         if (row != null)
         {
            var num = row.OutlineLevel.Value;
            // A level of 1 becomes an explicit 0; the attribute is not removed.
            row.OutlineLevel = Convert.ToByte(num - 1);
         }
      }

      /// <summary>
      /// Builds one ExcelRange for each part of the address. A null address gives a single range
      /// over the whole holder, and an empty address gives one range with an empty address.
      /// </summary>
      internal static List<ExcelRange> GetExcelRangeList(ExcelRangeOoxmlHolder holder)
      {
         List<ExcelRange> list = new List<ExcelRange>();
         if (holder.CellAddress == null)
         {
            // If holder.CellAddress is null, return a reference to the whole sheet.
            list.Add(new ExcelRange(holder));
            return list;
         }

         // If holder.CellAddress contains more than one address, split it into array.
         foreach (string cellAddress in holder.CellAddress.Split(new[] { StringUtil.ReportExpandListSep }, StringSplitOptions.None).ToList())
         {
            // Each part gets a new holder that carries only the worksheet and that single address.
            ExcelRangeOoxmlHolder rangeOfRectangles = new ExcelRangeOoxmlHolder
            {
               Worksheet = holder.Worksheet,
               CellAddress = cellAddress
            };

            list.Add(new ExcelRange(rangeOfRectangles));
         }

         return list;
      }

      /// <summary>
      /// Returns the Location reference of each pivot table on the sheet. When a table has page
      /// fields, its start row is moved up by their count plus one, e.g. "B5:E20" with 2 page
      /// fields becomes "B2:E20".
      /// </summary>
      private static List<string> GetPivotReferences(ExcelRangeOoxmlHolder holder)
      {
         List<string> pivotReferences = new List<string>();
         foreach (PivotTablePart pivotTablePart in holder.Worksheet.WorksheetPart.PivotTableParts)
         {
            string pivotReference = pivotTablePart.PivotTableDefinition.Location.Reference.Value;
            if (pivotTablePart.PivotTableDefinition.PageFields != null && pivotTablePart.PivotTableDefinition.PageFields.Count > 0)
            {
               // if the pivot table has page fields, extend the range upwards to include the filter rows

               string[] cellReferences = pivotReference.Split(new char[] { ':' });
               // The first digit splits the column letters from the row number, so the reference
               // is expected in "A1:B2" form with a colon.
               int index = cellReferences[0].IndexOfAny("0123456789".ToCharArray());
               string strStartRow = cellReferences[0].Substring(index);
               int pageFieldsCount = 0;
               try
               {
                  // If the count does not parse, pageFieldsCount stays 0 and the start moves up by
                  // one row only.
                  int.TryParse(pivotTablePart.PivotTableDefinition.PageFields.Count, out pageFieldsCount);
               }
               catch
               {
               }
               int intStartRow = int.Parse(strStartRow) - pageFieldsCount - 1;
               cellReferences[0] = cellReferences[0].Substring(0, index) + intStartRow.ToString();
               pivotReference = cellReferences[0] + ":" + cellReferences[1];
            }

            pivotReferences.Add(pivotReference);
         }

         return pivotReferences;
      }

      /// <summary>
      /// Expands each pivot range into its list of cell addresses and checks the reference with an
      /// exact string match, building the list again for every call.
      /// </summary>
      private static bool IsWithinAPivot(List<string> pivotReferences, string cellReference)
      {
         bool withinAPivot = false;
         foreach (string pivotRef in pivotReferences)
         {
            string[] cells = pivotRef.Split(':');
            List<string> cellsInPivotRange = GetCellsWithinRange(cells[0], cells[1]);
            if (cellsInPivotRange.Contains(cellReference))
            {
               withinAPivot = true;
               break;
            }
         }

         return withinAPivot;
      }

      /// <summary>
      /// Pivot references are worked out once. The cells of each row are gathered first and removed
      /// afterwards, so the row's children are not changed while they are being enumerated.
      /// </summary>
      private static void RemovePivotCells(List<Row> rows, ExcelRangeOoxmlHolder holder)
      {
         List<string> pivotReferences = GetPivotReferences(holder);

         foreach (Row currentRow in rows)
         {
            List<Cell> cellsToBeDeleted = new List<Cell>();
            foreach (Cell currentCell in currentRow.Elements<Cell>())
            {
               if (IsWithinAPivot(pivotReferences, currentCell.CellReference.Value))
               {
                  cellsToBeDeleted.Add(currentCell);
               }
            }

            foreach (Cell currentCellToDelete in cellsToBeDeleted)
            {
               currentRow.RemoveChild(currentCellToDelete);
            }
         }
      }
   }
}
