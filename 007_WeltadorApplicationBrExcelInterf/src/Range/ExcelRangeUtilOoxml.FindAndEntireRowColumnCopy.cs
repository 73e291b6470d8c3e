/*
 * Searches a worksheet's cell formulas for text, copies whole rows or columns of an OOXML sheet
 * into a destination range, and splits a range into single-row or single-column ranges. Find scans
 * the range row by row and returns the first cell whose formula contains the text. FindNext
 * repeats the same scan and returns the first match after the cell recorded by the previous
 * result. The two copy methods fill a caller-supplied SortedDictionary of rows keyed by row index,
 * seeding it with the destination sheet's existing rows. Both move the destination holder's start
 * past the copied block, so a later call with the same holder continues after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;
using Weltador.Application.Br.ExcelInterface.Ooxml.Range;

namespace Weltador.Application.Br.ExcelInterface.Ooxml.Range
{
    public partial class ExcelRangeUtilOoxml
    {
        /// <summary>
        /// Scans rows RowStart..RowEnd and, within each, columns ColStart..ColEnd, so the first
        /// match in row-major order wins. The result's holder records the cell address and the
        /// search text so FindNext can resume from it. Returns null when no formula in the range
        /// matches.
        /// </summary>
        internal static ExcelRange Find(ExcelRangeOoxmlHolder holder, string formula)
        {
            IEnumerable<Row> rowsInRange = holder.Worksheet.Elements<SheetData>().FirstOrDefault()?.Elements<Row>();

            for (int row = holder.RowStart; row <= holder.RowEnd; row++)
            {
                // Rows missing from SheetData are skipped without looking up any of their cells.
                if (rowsInRange.Where(r => r.RowIndex.Value == row).FirstOrDefault() != null)
                {
                    for (int col = holder.ColStart; col <= holder.ColEnd; col++)
                    {
                        Cell cell = GetCell(holder.Worksheet, ToColumnName(col), Convert.ToUInt32(row));
                        if (cell != null)
                        {
                            if (cell.CellFormula != null)
                            {

                                // Plain substring test on the stored formula text, so searching
                                // "SUM" matches a formula "SUM(A1:A3)".
                                if (cell.CellFormula.InnerText.Contains(formula))
                                {
                                    return new ExcelRange(new ExcelRangeOoxmlHolder { Worksheet = holder.Worksheet, CellAddress = cell.CellReference.Value, SearchText = formula });
                                }
                            }

                        }
                    }
                }

            }
            return null;
        }

        /// <summary>
        /// Rescans the whole range from its start in the same order as Find. Matches are ignored
        /// until the scan reaches the cell at cellHolder.CellAddress. The next match after that is
        /// returned. If that address is never met as a match, or no later match exists, the result
        /// is null; the search does not wrap around.
        /// </summary>
        internal static ExcelRange FindNext(ExcelRangeOoxmlHolder holder, ExcelRangeOoxmlHolder cellHolder)
        {
            IEnumerable<Row> rowsInRange = holder.Worksheet.Elements<SheetData>().FirstOrDefault()?.Elements<Row>();
            bool foundCell = false;
            for (int row = holder.RowStart; row <= holder.RowEnd; row++)
            {
                if (rowsInRange.Where(r => r.RowIndex.Value == row).FirstOrDefault() != null)
                {
                    for (int col = holder.ColStart; col <= holder.ColEnd; col++)
                    {
                        Cell cell = GetCell(holder.Worksheet, ToColumnName(col), Convert.ToUInt32(row));
                        if (cell != null)
                        {
                            if (cell.CellFormula != null)
                            {

                                if (cell.CellFormula.InnerText.Contains(cellHolder.SearchText))
                                {
                                    if (cell.CellReference.Value != cellHolder.CellAddress)
                                    {
                                        // Matches that come before the previous result in scan
                                        // order are passed over.
                                        if (foundCell)
                                        {
                                            ExcelRangeOoxmlHolder cf = new ExcelRangeOoxmlHolder
                                            {
                                                Worksheet = cellHolder.Worksheet,
                                                CellAddress = cell.CellReference.Value,
                                                SearchText = cellHolder.SearchText
                                            };
                                            return new ExcelRange(cf);
                                        }
                                    }

                                    else if (cell.CellReference.Value == cellHolder.CellAddress)
                                    {
                                        // Marks that the previous result has been passed, so the
                                        // next match found is returned.
                                        foundCell = true;
                                    }
                                }

                            }
                        }
                    }
                }

            }
            return null;
        }

        /// <summary>
        /// Clones the source rows that exist in XML into the dictionary at destHolder.RowStart
        /// onward, repeating the block when the destination height is an exact multiple of the
        /// source height. destRowsAdded is shared with the caller so the destination sheet's rows
        /// are merged into the dictionary only on the first call that sees it false.
        /// </summary>
        internal static ExcelRange CopyEntireRow(ExcelRangeOoxmlHolder srcHolder, ExcelRangeOoxmlHolder destHolder,
             SortedDictionary<uint, Row> xmlDictionary, bool autoGenStructRepeaters, ref bool destRowsAdded)
        {
            int numSrcRows = srcHolder.RowEnd - srcHolder.RowStart + 1;
            int numDestRows = destHolder.RowEnd - destHolder.RowStart + 1;

            IEnumerable<Row> rows = srcHolder.Worksheet.Elements<SheetData>().FirstOrDefault()?.Elements<Row>();

            List<Row> rowsToClone = new List<Row>();
            // Only rows present in the XML are collected, in document order; gaps between them are
            // kept later through the index differences.
            foreach (Row row in rows)
            {
                uint rowIndex = row.RowIndex.Value;
                if (rowIndex <= srcHolder.RowEnd && rowIndex >= srcHolder.RowStart)
                {
                    rowsToClone.Add(row);
                }
            }

            if (autoGenStructRepeaters)
            {
                AddEmptyCellsInMiddleOfRowsToClone(rowsToClone);
            }

            // Example: source rows 2-3 (2 rows) into destination rows 10-15 (6 rows) gives 6 % 2
            // == 0, so 3 clones. Destination 10-14 (5 rows) is not a multiple, so only 1 clone is
            // made.
            int numClones =
                (numDestRows > numSrcRows &&
                 numDestRows % numSrcRows == 0)
                    ? numDestRows / numSrcRows : 1;
            // Existing destination rows are added without replacing keys already in the
            // dictionary, so clones placed by earlier calls stay in place.
            if (!destRowsAdded)
            {
                IEnumerable<Row> destinationRows =
                    destHolder.Worksheet.Elements<SheetData>().FirstOrDefault()?.Elements<Row>();
                foreach (Row row in destinationRows)
                {
                    uint rowIndex = row.RowIndex.Value;
                    if (!xmlDictionary.ContainsKey(rowIndex))
                    {
                        xmlDictionary.Add(rowIndex, row);
                    }
                }

                destRowsAdded = true;
            }

            List<int> enumRows = Enumerable.Range(1, numClones).ToList();
            // With nothing to clone, the row at the destination start is dropped from the
            // dictionary, leaving that row empty in the result.
            if ((rowsToClone.Count == 0) && xmlDictionary.ContainsKey((uint)destHolder.RowStart))
            {
                xmlDictionary.Remove((uint)destHolder.RowStart);
            }

            // Runs on the collected source rows before any clone is taken, so every clone reflects
            // its changes.
            RemovePivotCells(rowsToClone, srcHolder);

            foreach (int cloneIndex in enumRows)
            {
                foreach (Row row in rowsToClone)
                {
                    Row clonedRow = row.CloneNode(true) as Row;
                    clonedRow.Elements<Cell>().ToList().ForEach(cell =>
                    {
                        // Rewrites the row part of each cell reference to the destination row, for
                        // example B2 in row 2 cloned to row 10 becomes B10.
                        cell.CellReference.Value =
                            cell.CellReference.Value.Replace(clonedRow.RowIndex.Value.ToString(),
                                destHolder.RowStart.ToString());
                    });

                    clonedRow.RowIndex.Value = Convert.ToUInt32(destHolder.RowStart);
                    // A clone replaces whatever row the dictionary already held at that index.
                    if (xmlDictionary.ContainsKey((uint)destHolder.RowStart))
                    {
                        xmlDictionary[(uint)destHolder.RowStart] = clonedRow;
                    }
                    else
                    {
                        xmlDictionary.Add((uint)destHolder.RowStart, clonedRow);
                    }

                    // Advances the destination by the gap to the next source row, keeping spacing.
                    // Example: source rows 2 and 5 cloned to start 10 go to 10 and 13. After the
                    // last row the step is 1, so the next clone block starts at 14.
                    int index = rowsToClone.IndexOf(row);
                    if (index < rowsToClone.Count)
                    {
                        int nextIndex = index + 1;
                        if (nextIndex != rowsToClone.Count)
                        {
                            int diff = Convert.ToInt32(rowsToClone[nextIndex].RowIndex.Value) -
                                       Convert.ToInt32(row.RowIndex.Value);
                            destHolder.RowStart += diff;
                        }
                        else
                        {
                            destHolder.RowStart++;
                        }
                    }
                }
            }

            // The returned range wraps destHolder, whose RowStart now points one past the last row
            // written.
            return new ExcelRange(destHolder);
        }

        /// <summary>
        /// This method is only called to auto generate struct repeaters. 
        /// This will add empty cells in the middle of rows. 
        /// For example, given rows with references [D2, F2]. This will add an entry for cell E2.
        /// </summary>
        /// <param name="srcRowsToClone">rows containing the cells to process</param>
        private static void AddEmptyCellsInMiddleOfRowsToClone(List<Row> srcRowsToClone)
        {
            foreach (Row row in srcRowsToClone)
            {
                if (row.Elements<Cell>().Count() > 1)
                {
                    // insertIdx follows the position in the full reference list, so a missing
                    // reference is inserted at its place between the existing cells. This keeps
                    // column order when the existing cells were already ordered.
                    List<string> cellRefs = GetCellsWithinRange(row.Elements<Cell>().First().CellReference, row.Elements<Cell>().Last().CellReference);
                    int insertIdx = 0;
                    foreach (string cellReference in cellRefs)
                    {
                        if (row.Elements<Cell>().Where(c => c.CellReference.Value == cellReference).FirstOrDefault() == null)
                        {
                            Cell cloneCell = new Cell { CellReference = cellReference };
                            row.InsertAt(cloneCell, insertIdx);
                        }

                        insertIdx++;
                    }
                }
            }
        }

        /// <summary>
        /// Collects source cells whose column falls in srcHolder's column span and deletes
        /// destination cells in the destination span directly from the sheet. It then seeds
        /// rowDictionary with the destination rows and places shifted clones into the dictionary's
        /// rows, creating rows that do not exist yet. The number of clones follows the same
        /// exact-multiple rule as for rows.
        /// </summary>
        internal static ExcelRange CopyEntireColumn(ExcelRangeOoxmlHolder srcHolder, ExcelRangeOoxmlHolder destHolder,
            SortedDictionary<uint, Row> rowDictionary)
        {
            OpenXmlElement sheetData = srcHolder.Worksheet.Elements<SheetData>().FirstOrDefault();

            SheetData destSheetData = destHolder.Worksheet.Elements<SheetData>().FirstOrDefault();

            int numSrcColumns = srcHolder.ColEnd - srcHolder.ColStart + 1;
            int numDestColumns = destHolder.ColEnd - destHolder.ColStart + 1;

            // Example: source width 2 and destination width 6 gives 3 clones; a destination width
            // of 5 gives 1.
            int numClones =
                (numDestColumns > numSrcColumns &&
                 numDestColumns % numSrcColumns == 0)
                    ? numDestColumns / numSrcColumns : 1;

            // The column is taken from the letters of the reference, so "AB12" yields "AB" before
            // conversion to a number.
            List<Cell> cellsToClone = sheetData.Descendants<Cell>().Where(c =>
                ToColumnNumber(string.Join(string.Empty,
                    c.CellReference.Value.ToList().FindAll(ch => char.IsLetter(ch)))) >= srcHolder.ColStart &&
                    ToColumnNumber(string.Join(string.Empty,
                        c.CellReference.Value.ToList().FindAll(ch => char.IsLetter(ch)))) <= srcHolder.ColEnd).ToList();

            // remove exiting cells in dest range
            destSheetData.Descendants<Cell>().Where(c =>
                ToColumnNumber(string.Join(string.Empty,
                    c.CellReference.Value.ToList().FindAll(ch => char.IsLetter(ch)))) >= destHolder.ColStart &&
                ToColumnNumber(string.Join(string.Empty,
                    c.CellReference.Value.ToList().FindAll(ch => char.IsLetter(ch)))) <= destHolder.ColEnd)
                .ToList().ForEach(cell => cell.Remove());

            destSheetData.Elements<Row>().ToList().ForEach(row =>
            {
                if (!rowDictionary.ContainsKey(row.RowIndex.Value))
                {
                    rowDictionary.Add(row.RowIndex.Value, row);
                }
            });

            for (int cloneIndex = 1; cloneIndex <= numClones; cloneIndex++)
            {
                foreach (Cell cell in cellsToClone)
                {
                    Cell clonedCell = cell.CloneNode(true) as Cell;
                    string colName = string.Join(string.Empty,
                        clonedCell.CellReference.Value.ToList().FindAll(ch => char.IsLetter(ch)));
                    // Keeps each cell's offset from the source start column. A cell one column
                    // right of srcHolder.ColStart lands one column right of the current
                    // destHolder.ColStart.
                    int colNumberdiff = ToColumnNumber(colName) - srcHolder.ColStart;
                    string newColName = ToColumnName(destHolder.ColStart + colNumberdiff);

                    clonedCell.CellReference.Value =
                        clonedCell.CellReference.Value.Replace(colName, newColName);
                    // The row number is read from the digits of the rewritten reference.
                    uint rowIndex = Convert.ToUInt32(string.Join(string.Empty,
                        clonedCell.CellReference.Value.ToList()
                            .FindAll(n => char.IsNumber(n))));

                    Row row = rowDictionary.ContainsKey(rowIndex) ? rowDictionary[rowIndex] : null;
                    if (row == null)
                    {
                        row = new Row() { RowIndex = new UInt32Value(rowIndex) };
                        rowDictionary.Add(rowIndex, row);
                    }

                    // A cell already at the same reference is replaced. Otherwise the clone goes
                    // after the last cell with a lower column number, or first in the row, which
                    // keeps the cells ordered by column.
                    Cell existingCell = row.Elements<Cell>().Where(c => c.CellReference.Value == clonedCell.CellReference.Value)
                        .FirstOrDefault();
                    if (existingCell != null)
                    {
                        row.ReplaceChild(clonedCell, existingCell);
                    }
                    else
                    {
                        Cell insertAfter = row.Elements<Cell>().Where(c =>
                            ToColumnNumber(string.Join(string.Empty,
                                c.CellReference.Value.ToList().FindAll(ch => char.IsLetter(ch)))) <
                            ToColumnNumber(newColName)).LastOrDefault();
                        if (insertAfter != null)
                        {
                            row.InsertAfter(clonedCell, insertAfter);
                        }
                        else
                        {
                            row.InsertAt(clonedCell, 0);
                        }
                    }
                }

                // Shifts the destination by the source width so the next clone sits right after
                // this one. Example: width 2 with ColStart 6 moves the start to 8.
                destHolder.ColStart = destHolder.ColStart + ((srcHolder.ColEnd - srcHolder.ColStart) + 1);
            }
            return new ExcelRange(destHolder);
        }

        /// <summary>
        /// Builds one holder from (i, i, worksheet) for each index RowStart..RowEnd inclusive and
        /// wraps them in a composite ExcelRange. The list is empty when RowEnd is below RowStart.
        /// </summary>
        internal static ExcelRange GetRows(ExcelRangeOoxmlHolder holder)
        {
            List<ExcelRange> rows = new List<ExcelRange>();
            for (int i = holder.RowStart; i <= holder.RowEnd; i++)
            {
                ExcelRangeOoxmlHolder row = new ExcelRangeOoxmlHolder(i, i, holder.Worksheet);
                rows.Add(new ExcelRange(row));
            }
            return new ExcelRange(rows);
        }

        /// <summary>
        /// Same pattern as GetRows, walking ColStart..ColEnd and passing each column index to the
        /// same holder constructor.
        /// </summary>
        internal static ExcelRange GetColumns(ExcelRangeOoxmlHolder holder)
        {
            List<ExcelRange> cols = new List<ExcelRange>();
            for (int i = holder.ColStart; i <= holder.ColEnd; i++)
            {
                ExcelRangeOoxmlHolder col = new ExcelRangeOoxmlHolder(i, i, holder.Worksheet);
                cols.Add(new ExcelRange(col));
            }
            return new ExcelRange(cols);
        }


    }
}
