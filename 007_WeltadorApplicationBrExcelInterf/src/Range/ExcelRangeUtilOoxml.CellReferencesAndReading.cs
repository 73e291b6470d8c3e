/*
 * Keeps A1-style cell references in step with sheet edits and reads ranges from an Open XML
 * worksheet. When rows or columns are inserted or deleted, merged-cell ranges are shifted, and on
 * delete the merges that touch the deleted band are dropped first. Small helpers split a reference
 * into its letters and digits, and these feed the column-number conversions used everywhere else.
 * A target range can take the style of a source range's first cell. A range can be read as values
 * or formulas into a 1-based two-dimensional array, with pivot areas blanked and shared formulas
 * expanded.
 */
using DocumentFormat.OpenXml.Spreadsheet;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Weltador.Application.Br.ExcelInterface.Ooxml.Range
{
   public partial class ExcelRangeUtilOoxml
   {
      /// <summary>
      /// Picks the merges that have an endpoint at or past startRowColIndex, removes them on delete
      /// if either endpoint falls inside the deleted band, and then moves the endpoints that lie at
      /// or past the start. Rows are compared by number and columns by column number, so
      /// startRowColIndex is 1-based for both.
      /// </summary>
      private static void UpdateMergedCellReferences(DocumentFormat.OpenXml.Spreadsheet.Worksheet worksheet, uint startRowColIndex, int numOfRowsColsToInsert, CellReferencePart cellRefPart, bool isDeletedRow)
      {
         if (worksheet.Elements<MergeCells>().Count() > 0)
         {
            MergeCells mergeCellsAll = worksheet.Elements<MergeCells>().FirstOrDefault();
            if (mergeCellsAll != null)
            {
               List<MergeCell> marged = new List<MergeCell>();
               if (cellRefPart == CellReferencePart.Row)
               {
                  // Each Reference is expected as "first:last". Merges wholly before the start
                  // keep their reference unchanged.
                  marged = mergeCellsAll.Elements<MergeCell>().Where(r => r.Reference.HasValue).Where(r => GetRowIndex(r.Reference.Value.Split(':').ElementAt(0)) >= startRowColIndex || GetRowIndex(r.Reference.Value.Split(':').ElementAt(1)) >= startRowColIndex).ToList();
               }
               if (cellRefPart == CellReferencePart.Column)
               {
                  marged = mergeCellsAll.Elements<MergeCell>().Where(r => r.Reference.HasValue).Where(r => ToColumnNumber(GetColumnIndex(r.Reference.Value.Split(':').ElementAt(0))) >= startRowColIndex || ToColumnNumber(GetColumnIndex(r.Reference.Value.Split(':').ElementAt(1))) >= startRowColIndex).ToList();
               }
               if (isDeletedRow)
               {
                  // The deleted band is inclusive. For example, deleting 2 rows from row 5 covers
                  // rows 5 to 6, and a count of zero gives an empty band, so nothing is removed.
                  uint EndRowColIndex = startRowColIndex + (uint)numOfRowsColsToInsert - 1;
                  List<MergeCell> deleteMarged = new List<MergeCell>();
                  if (cellRefPart == CellReferencePart.Row)
                  {
                     // A merge is dropped when either corner lies in the band. A merge such as
                     // A4:B8 that only spans the band is kept, and its end is moved back to A4:B6
                     // below.
                     deleteMarged = marged
                     .Where(r => Enumerable.Range((int)startRowColIndex, Math.Max((int)EndRowColIndex - (int)startRowColIndex + 1, 0)).Contains(GetRowIndex(r.Reference.Value.Split(':').ElementAt(0))) ||
                     Enumerable.Range((int)startRowColIndex, Math.Max((int)EndRowColIndex - (int)startRowColIndex + 1, 0)).Contains(GetRowIndex(r.Reference.Value.Split(':').ElementAt(1)))
                     ).ToList();
                  }
                  if (cellRefPart == CellReferencePart.Column)
                  {
                     deleteMarged = marged
                     .Where(r => Enumerable.Range((int)startRowColIndex, Math.Max((int)EndRowColIndex - (int)startRowColIndex + 1, 0)).Contains(ToColumnNumber(GetColumnIndex(r.Reference.Value.Split(':').ElementAt(0)))) ||
                     Enumerable.Range((int)startRowColIndex, Math.Max((int)EndRowColIndex - (int)startRowColIndex + 1, 0)).Contains(ToColumnNumber(GetColumnIndex(r.Reference.Value.Split(':').ElementAt(1))))
                     ).ToList();
                  }
                  foreach (var deleteMergedItem in deleteMarged)
                  {
                     deleteMergedItem.Remove();
                  }
                  // The selection is redone after the removals so that no removed element is
                  // shifted. Strict ">" is enough because any endpoint equal to the start lay in
                  // the band and its merge is already gone.
                  if (cellRefPart == CellReferencePart.Row)
                  {
                     marged = mergeCellsAll.Elements<MergeCell>().Where(r => r.Reference.HasValue).Where(r => GetRowIndex(r.Reference.Value.Split(':').ElementAt(0)) > startRowColIndex || GetRowIndex(r.Reference.Value.Split(':').ElementAt(1)) > startRowColIndex).ToList();
                  }
                  if (cellRefPart == CellReferencePart.Column)
                  {
                     marged = mergeCellsAll.Elements<MergeCell>().Where(r => r.Reference.HasValue).Where(r => ToColumnNumber(GetColumnIndex(r.Reference.Value.Split(':').ElementAt(0))) > startRowColIndex || ToColumnNumber(GetColumnIndex(r.Reference.Value.Split(':').ElementAt(1))) > startRowColIndex).ToList();
                  }
               }
               // For example, inserting 2 rows at row 5 turns A5:B6 into A7:B8. Deleting rows 5 to
               // 6 turns A8:B9 into A6:B7. Each corner is tested on its own, so a merge that
               // starts before the start point only has its end moved.
               foreach (var mergedItem in marged)
               {
                  string[] originalValue = mergedItem.Reference.Value.Split(':');
                  if (cellRefPart == CellReferencePart.Row)
                  {
                     if (GetRowIndex(originalValue.ElementAt(0)) >= startRowColIndex)
                     {
                        string column = GetColumnIndex(originalValue.ElementAt(0));
                        // On delete the new row is computed here by subtracting the count, and on
                        // insert IncrementCellReference adds it.
                        originalValue[0] = isDeletedRow ? column + (GetRowIndex(originalValue.ElementAt(0)) - (uint)numOfRowsColsToInsert).ToString() : IncrementCellReference(originalValue.ElementAt(0), numOfRowsColsToInsert, CellReferencePart.Row);
                     }
                     if (GetRowIndex(originalValue.ElementAt(1)) >= startRowColIndex)
                     {
                        string column = GetColumnIndex(originalValue.ElementAt(1));
                        originalValue[1] = isDeletedRow ? column + (GetRowIndex(originalValue.ElementAt(1)) - (uint)numOfRowsColsToInsert).ToString() : IncrementCellReference(originalValue.ElementAt(1), numOfRowsColsToInsert, CellReferencePart.Row);
                     }
                  }
                  if (cellRefPart == CellReferencePart.Column)
                  {
                     if (ToColumnNumber(GetColumnIndex(originalValue.ElementAt(0))) >= startRowColIndex)
                     {
                        string column = GetColumnIndex(originalValue.ElementAt(0));
                        // A column delete goes through the column number, so with a count of 1,
                        // "AA" becomes "Z".
                        originalValue[0] = isDeletedRow ? ToColumnName(ToColumnNumber(column) - numOfRowsColsToInsert) + GetRowIndex(originalValue.ElementAt(0)) : IncrementCellReference(originalValue.ElementAt(0), numOfRowsColsToInsert, CellReferencePart.Column);
                     }
                     if (ToColumnNumber(GetColumnIndex(originalValue.ElementAt(1))) >= startRowColIndex)
                     {
                        string column = GetColumnIndex(originalValue.ElementAt(1));
                        originalValue[1] = isDeletedRow ? ToColumnName(ToColumnNumber(column) - numOfRowsColsToInsert) + GetRowIndex(originalValue.ElementAt(1)) : IncrementCellReference(originalValue.ElementAt(1), numOfRowsColsToInsert, CellReferencePart.Column);
                     }
                  }
                  // The attribute is written back on the same element, so the merge keeps its
                  // place in MergeCells.
                  mergedItem.Reference = originalValue[0] + ":" + originalValue[1];
               }
            }
         }
      }

      /// <summary>
      /// Gathers every digit character in the reference, so "AB12" gives 12. A reference with no
      /// digits gives an empty string, which Convert.ToInt32 rejects with a FormatException.
      /// </summary>
      private static Int32 GetRowIndex(string cellReference)
      {
         return Convert.ToInt32(String.Join(String.Empty, cellReference.ToList().FindAll(c => char.IsNumber(c))));
      }

      /// <summary>
      /// Keeps only the letters, so "AB12" gives "AB". The result is the column name and not a
      /// number, and ToColumnNumber turns it into one.
      /// </summary>
      internal static string GetColumnIndex(string cellReference)
      {
         return String.Join(String.Empty, cellReference.ToList().FindAll(c => char.IsLetter(c)));
      }
      /// <summary>
      /// Moves the column part, the row part or both by numOfRowsColsToInsert; a negative count
      /// moves them back, as a delete does.
      /// </summary>
      private static System.String IncrementCellReference(string reference, Int32 numOfRowsColsToInsert, CellReferencePart cellRefPart)
      {
         String returnValue = reference;
         if (cellRefPart != CellReferencePart.None && !String.IsNullOrEmpty(reference))
         {
            // The capturing group keeps the letters in the result, so "B5" splits into "", "B",
            // "5", giving split[1] as the column and split[2] as the row. Only upper-case letters
            // match.
            var split = Regex.Split(reference, "([A-Z]+)");
            //Increment the column
            if (cellRefPart == CellReferencePart.Column || cellRefPart == CellReferencePart.Both)
            {
               // Column shifts work through the column number, so "Z" moved by one becomes "AA".
               split[1] = ToColumnName(ToColumnNumber(split[1]) + numOfRowsColsToInsert);
            }
            if (cellRefPart == CellReferencePart.Row || cellRefPart == CellReferencePart.Both)
            {
               //Increment the row
               split[2] = (Int32.Parse(split[2]) + numOfRowsColsToInsert).ToString();
            }
            // For example, "C7" with a row shift of 3 becomes "C10", and the empty leading piece
            // is dropped.
            returnValue = split[1] + split[2];
         }
         return returnValue;
      }
      //Method to cell copying
      internal static void CopyCellStyle(ExcelRangeOoxmlHolder fromHolder, ExcelRangeOoxmlHolder toHolder)
      {
         // Only the first source cell's style is used. Every existing cell within the target's
         // rows and columns gets that style.
         Cell fromCell = GetFirstCell(fromHolder);
         SheetData toWorksheetSheetData = toHolder.Worksheet.Elements<SheetData>().FirstOrDefault();
         var otherAffectedRows = toWorksheetSheetData.Elements<Row>();
         // Every row in the target's row span is restyled.
         foreach (Row modifiedRow in toHolder.Worksheet.Descendants<Row>().Where(r => r.RowIndex >= toHolder.RowStart && r.RowIndex <= toHolder.RowEnd).ToList())
         {
            // Cells without a CellReference are skipped. Target positions with no Cell element are
            // not created, so they stay unstyled.
            var otherAffectedCells = modifiedRow.Descendants<Cell>().Where(c => c.CellReference != null && ToColumnNumber(GetColumnIndex(c.CellReference.Value)) >= toHolder.ColStart && ToColumnNumber(GetColumnIndex(c.CellReference.Value)) <= toHolder.ColEnd);
            foreach (var affectedCell in otherAffectedCells)
            {
               // Only the style index is copied; the value and formula are left as they are.
               affectedCell.StyleIndex = fromCell.StyleIndex;
            }
         }
      }
      #region MoveRange Method
      /// <summary>
      /// Reads the range row by row. In Value2 mode it fills each slot from GetCellValue, and in
      /// Formula mode from an expanded shared formula or GetCellFormula. Slots with no cell stay
      /// null, and any other mode leaves every slot null.
      /// </summary>
      internal static object[,] ReadItems(ExcelRangeOoxmlHolder holder, ExcelValueMode mode)
      {
         try
         {
            //Getting the pivot references first.
            System.Collections.Generic.List<System.String> pivotReferences = GetPivotReferences(holder);
            int rows = holder.RowEnd - holder.RowStart + 1;
            int cols = holder.ColEnd - holder.ColStart + 1;
            int rowIndex = 1;
            int colIndex = 1;
            // The array's lower bounds are 1 in both dimensions, so the range's first cell lands
            // at items[1,1] and not at items[0,0].
            object[,] items = (object[,])Array.CreateInstance(typeof(object), new int[] { rows, cols }, new int[] { rowIndex, colIndex });
            Dictionary<string, string> sharedFormula = new Dictionary<string, string>();
            var data = holder.Worksheet.Elements<SheetData>().FirstOrDefault().Descendants<Row>().ToList();
            // Indexing rows by RowIndex avoids scanning every row. Two rows with the same index
            // make Add throw, and that exception is wrapped below.
            SortedDictionary<uint, Row> rowDictionary = new SortedDictionary<uint, Row>();
            data.ForEach(r => 
            {
               rowDictionary.Add(r.RowIndex, r);               
            });

            for (int row = holder.RowStart; row <= holder.RowEnd; row++)
            {
               // A missing row leaves its whole line of the array null, but rowIndex still
               // advances below, so later rows stay aligned.
               var rowData = rowDictionary.ContainsKey((uint)row)? rowDictionary[(uint)row]: null;
               if (rowData != null)
               { 
                  for (int col = holder.ColStart; col <= holder.ColEnd; col++)
                  {

                     // Matches by building the A1 name for this column and row and comparing
                     // without regard to case.
                     var cell = rowData.Elements<Cell>().Where(c => c != null && String.Compare((c.CellReference).Value, ToColumnName(col) + row, true) == 0).FirstOrDefault();
                     if (cell != null)
                     {

                        // The map is only filled when the cell that holds the shared formula's
                        // Reference is read. A cell whose master lies outside the range, or is
                        // read later, falls back to GetCellFormula.
                        if (mode == ExcelValueMode.Formula && cell.CellFormula != null && cell.CellFormula.FormulaType != null &&
                              cell.CellFormula.FormulaType.Value == CellFormulaValues.Shared && cell.CellFormula.Reference != null && !String.IsNullOrEmpty(cell.CellFormula.Reference.Value))
                        {
                           BuildSharedFormulaMap(cell.CellFormula.Reference.Value, cell.CellFormula.InnerText, ref sharedFormula);
                        }
                        // Cells covered by a pivot reference are returned as empty strings in both
                        // modes.
                        if (pivotReferences.Count > 0 && IsWithinAPivot(pivotReferences, cell.CellReference.Value))
                        {
                           // Means no value will be read.
                           System.String readVal = "";
                           items[rowIndex, colIndex] = readVal;
                        }
                        else
                        {
                           if (mode == ExcelValueMode.Value2)
                           {
                              items[rowIndex, colIndex] = GetCellValue(holder.Worksheet, cell, false);
                           }
                           if (mode == ExcelValueMode.Formula)
                           {
                              // A cell found in the shared-formula map gets "=" and the expanded
                              // text. Otherwise its own formula is read.
                              items[rowIndex, colIndex] = sharedFormula.ContainsKey(cell.CellReference.Value) ? "=" + sharedFormula[cell.CellReference.Value] : GetCellFormula(holder.Worksheet, cell);
                           }
                        }
                     }
                     // colIndex advances even when the cell is missing, so the slot stays null and
                     // the columns keep their places.
                     colIndex++;
                  }
               }
               rowIndex++;
               // colIndex goes back to 1 here for each row, including rows that were skipped.
               colIndex = 1;
            }
            rowDictionary.Clear();
            rowDictionary = null;
            return items;
         }
         catch (Exception e)
         {
            // Every failure, such as a sheet with no SheetData or a duplicate row index, reaches
            // the caller as an ExcelException that wraps the original error.
            throw new ExcelException(e);
         }
      }
      #endregion

   }
}
