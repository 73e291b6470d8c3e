/*
 * Copies a rectangle of cells from one worksheet range into another by cloning Open XML cell
 * elements. CopyArea first collects the source cells that exist in the sheet. It then either tiles
 * them over a target whose height and width are whole multiples of the source's, or places the
 * block once at the target's top-left corner. CopyCellsColumnwise repeats the source side by side
 * to the right. Both methods replace a target cell that has the same reference, and otherwise
 * insert each new row or cell after the last one with a lower index, so a sheet that is already
 * ordered stays ordered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;

namespace Weltador.Application.Br.ExcelInterface.Ooxml.Range
{
    public partial class ExcelRangeUtilOoxml
    {
        #region Internal
        /// <summary>
        /// Returns null when none of the source cells exist. Otherwise it returns a range over
        /// destHolder, whose RowEnd or ColEnd may have been enlarged below. Each holder supplies
        /// its own worksheet, so the source and target may be different sheets.
        /// </summary>
        internal static ExcelRange CopyArea(ExcelRangeOoxmlHolder srcHolder, ExcelRangeOoxmlHolder destHolder)
        {

            var sheetData = srcHolder.Worksheet.Elements<SheetData>().FirstOrDefault();//Get the Sheet data which has the rows & cells.
            // rows is a lazy query over the source SheetData and is used only to test whether a
            // source row element exists.
            var rows = sheetData.Elements<Row>();
            SheetData destSheetData = destHolder.Worksheet.Elements<SheetData>().FirstOrDefault();

            var sourceRowCount = srcHolder.RowEnd - srcHolder.RowStart + 1;
            var destRowCount = destHolder.RowEnd - destHolder.RowStart + 1;
            var sourceColCount = srcHolder.ColEnd - srcHolder.ColStart + 1;
            var destColCount = destHolder.ColEnd - destHolder.ColStart + 1;

            // A source with several rows and several columns, pasted into a one-row or one-column
            // target, stretches that target to the source height or width so the block can be
            // tiled. Example: source A1:C2 (2x3) into E5:J5 sets RowEnd to 6, giving a 2x6 target
            // that takes the block twice across.
            if (sourceRowCount > 1 && sourceColCount>1)
            {
                if (destRowCount == 1 && destColCount > 1)
                {
                    destHolder.RowEnd = destHolder.RowEnd + (srcHolder.RowEnd - srcHolder.RowStart);
                    destRowCount = destHolder.RowEnd - destHolder.RowStart + 1;
                }
                else if (destColCount == 1 && destRowCount > 1)
                {
                    destHolder.ColEnd = destHolder.ColEnd + (srcHolder.ColEnd - srcHolder.ColStart);
                    destColCount = destHolder.ColEnd - destHolder.ColStart + 1;

                }
            }


            // cellsToClone holds the live source cells, not copies; each is cloned only when it is
            // written to the target.
            List<Cell> cellsToClone = new List<Cell>();
            //First gather all the Cell to be copied since everytime get the reference cell from excel worksheet so that the changes will be reflected.
            for (int row = srcHolder.RowStart; row <= srcHolder.RowEnd; row++)
            {
                // A source row that has no element in SheetData contributes no cells, and GetCell
                // is never called for it.
                if (rows.Where(r => r.RowIndex == row).FirstOrDefault() != null)
                {
                    for (int col = srcHolder.ColStart; col <= srcHolder.ColEnd; col++)
                    {
                        var c=GetCell(srcHolder.Worksheet, ToColumnName(col), Convert.ToUInt32(row));
                        if (c != null)
                        {
                            cellsToClone.Add(c);
                        }
                    }
                }
            }
            // An empty source returns here before the target is touched, so no target rows are
            // created.
            if (cellsToClone.Count==0 )
            {
                return null;
            }


            // Tiling is used only when both target dimensions divide evenly by the source's. A 1x1
            // target with a larger source goes to the else branch, which pastes the block once
            // starting at that cell.
            if (destRowCount % sourceRowCount == 0 && destColCount % sourceColCount == 0)
            {
                for (int drow = destHolder.RowStart; drow <= destHolder.RowEnd; drow++)
                {
                        int dRow = drow;

                        // Every target row in the range is created if it is missing, even when no
                        // source cell lands in it.
                        Row destExcelRow = destSheetData.Elements<Row>().Where(r => r.RowIndex == dRow).FirstOrDefault();
                        if (destExcelRow == null)
                        {
                            destExcelRow = new Row() { RowIndex = new UInt32Value((uint)dRow) };

                            // Inserting after the last row with a smaller index, or at the front
                            // when there is none, keeps SheetData ordered by RowIndex as long as
                            // it already was.
                            Row lastExcelRow = destSheetData.Elements<Row>().Where(row => (row.RowIndex <dRow)).LastOrDefault();
                            if (lastExcelRow == null)
                            {
                                destSheetData.InsertAt(destExcelRow, 0);
                            } else {
                            destSheetData.InsertAfter(destExcelRow, lastExcelRow);
                            }

                        }

                        for (int dcol = destHolder.ColStart; dcol <= destHolder.ColEnd; dcol++)
                        {
                            string cloneAddress = ToColumnName(dcol) + dRow;
                            Cell clonedCell = null;

                            // Each target cell takes the source cell at the same offset modulo the
                            // source size, so a 2x2 source tiled into a 4x4 target repeats the
                            // pattern twice each way; a missing source cell leaves the target as is.
                            string srcAddress = ToColumnName(srcHolder.ColStart + (dcol - destHolder.ColStart) % sourceColCount) + (srcHolder.RowStart + (dRow - destHolder.RowStart) % sourceRowCount);
                            // The lookup compares reference strings, so a source cell is found
                            // only when its stored CellReference spells exactly this address.
                            var cellCloning = cellsToClone.FirstOrDefault(c => c.CellReference.Value == srcAddress);
                            if (cellCloning != null)
                                {
                                    clonedCell = cellCloning.CloneNode(true) as Cell;
                                    clonedCell.CellReference.Value = cloneAddress;
                                }

                            if (clonedCell != null)
                            {
                                // An existing target cell with the same reference is swapped for
                                // the clone, so its former value and attributes are dropped.
                                Cell excelCelltoClone = destExcelRow.Elements<Cell>().Where(c => c.CellReference.Value == cloneAddress).FirstOrDefault();
                                if (excelCelltoClone != null)
                                {
                                    destExcelRow.ReplaceChild(clonedCell, excelCelltoClone);
                                }
                                else
                                {
                                    // Each existing cell's column is read by keeping only the
                                    // letters of its reference, so "AB12" gives "AB". The clone
                                    // goes after the last cell left of dcol, or first in the row.
                                    Cell lastExcelCell = destExcelRow.Elements<Cell>().Where(c => ToColumnNumber(string.Join(string.Empty, c.CellReference.Value.ToList().FindAll(ch => char.IsLetter(ch)))) < dcol).LastOrDefault();
                                    if (lastExcelCell == null)
                                    {
                                        destExcelRow.InsertAt(clonedCell, 0);
                                    }
                                    else {
                                        destExcelRow.InsertAfter(clonedCell, lastExcelCell);
                                        
                                    }
                                }

                            }

                        }

                }
            }
            else
            {
                // Maps each target row number to the clones bound for it, in ascending column
                // order, so each target row is looked up only once.
                var dictRowValues = new Dictionary<int, List<Cell>>();
                for (int row = srcHolder.RowStart; row <= srcHolder.RowEnd; row++)
                {
                    if (rows.Where(r => r.RowIndex == row).FirstOrDefault() != null)
                    {
                        // Each source row keeps its offset from the source start, so a source row
                        // absent from the sheet leaves its target row as it is.
                        int destRow = destHolder.RowStart + row - srcHolder.RowStart;
                        // tempColStart advances in step with col. Example: B3:D4 pasted into
                        // F10:G10 is first widened to F10:G11. Its 2 columns are not a multiple of
                        // 3, so the block lands once at F10:H11, past the target's last column.
                        int tempColStart = destHolder.ColStart;
                        for (int col = srcHolder.ColStart; col <= srcHolder.ColEnd; col++)
                        {

                            // A column without a cell in a present source row is skipped, but its
                            // target column is still advanced.
                            var srcCell = GetCell(srcHolder.Worksheet, ToColumnName(col), Convert.ToUInt32(row));
                            if (srcCell == null)
                            {
                                tempColStart++;
                                continue;
                            }
                            // The clone is renamed to its target address; the live source cell is
                            // left unchanged.
                            Cell src = (Cell)srcCell.CloneNode(true);

                            src.CellReference.Value = ToColumnName(tempColStart++) + destRow;
                            if (!dictRowValues.ContainsKey(destRow))
                            {
                                var destcellList = new List<Cell>();
                                destcellList.Add(src);
                                dictRowValues.Add(destRow, destcellList);
                            }
                            else
                            {
                                dictRowValues[destRow].Add(src);
                            }

                        }
                    }
                }

                foreach (KeyValuePair<int, List<Cell>> keyVal in dictRowValues)
                {
                    Row destExcelRow = destSheetData.Elements<Row>().Where(r => r.RowIndex == keyVal.Key).FirstOrDefault();

                    if (destExcelRow == null)
                    {
                        // A new row receives its cells in list order, which is already ascending
                        // by column, and is then inserted after the last row with a smaller index.
                        Row lastExcelRow = destSheetData.Elements<Row>().Where(row => (row.RowIndex < (keyVal.Key))).LastOrDefault();

                        Row csrRow = new DocumentFormat.OpenXml.Spreadsheet.Row() { RowIndex = Convert.ToUInt32(keyVal.Key) };

                        foreach (DocumentFormat.OpenXml.Spreadsheet.Cell cell in keyVal.Value)
                        {
                            csrRow.Append(cell);
                        }
                        if (lastExcelRow == null)
                        {
                            destSheetData.InsertAt(csrRow, 0);
                        }
                        else
                        {
                            destSheetData.InsertAfter(csrRow, lastExcelRow);
                        }
                    }
                    else
                    {
                        foreach (Cell cell in keyVal.Value)
                        {

                            // This compares the string values of the CellReference objects.
                            Cell excelCelltoClone = destExcelRow.Elements<Cell>().Where(c => c.CellReference.Value == cell.CellReference.Value).FirstOrDefault();
                            if (excelCelltoClone != null)
                            {
                                destExcelRow.ReplaceChild(cell, excelCelltoClone);
                            }
                            else
                            {
                                // The column number comes from the letters of the clone's
                                // reference and is compared with those of the existing cells to
                                // find the ordered position.
                                int columnNumber = ToColumnNumber(string.Join(string.Empty, cell.CellReference.Value.ToList().FindAll(ch => char.IsLetter(ch))));
                                Cell lastExcelCell = destExcelRow.Elements<Cell>() .Where(c => ToColumnNumber(string.Join(string.Empty, c.CellReference.Value.ToList().FindAll(ch => char.IsLetter(ch)))) < columnNumber).LastOrDefault();

                                if (lastExcelCell == null)
                                {
                                    destExcelRow.InsertAt(cell, 0);
                                }
                                else
                                {
                                    destExcelRow.InsertAfter(cell, lastExcelCell);

                                }

                            }

                        }
                    }
                }
            }
            // destHolder may carry the RowEnd or ColEnd enlarged at the start, so the returned
            // range can be larger than the one passed in.
            return new ExcelRange(destHolder);
        }

        /// <summary>
        /// Copies the source cells to the same offsets from the target start, once per repeat, each
        /// repeat one source width further right.
        /// </summary>
        internal static ExcelRange CopyCellsColumnwise(ExcelRangeOoxmlHolder srcHolder, ExcelRangeOoxmlHolder destHolder)
        {
            // Unlike CopyArea, this method does not return null on an empty source. With no cells
            // gathered the loops do nothing, and the target range is still returned.
            var sheetData = srcHolder.Worksheet.Elements<SheetData>().FirstOrDefault();//Get the Sheet data which has the rows & cells.
            var rows = sheetData.Elements<Row>();
            SheetData destSheetData = destHolder.Worksheet.Elements<SheetData>().FirstOrDefault();
            var destRows = destSheetData.Elements<Row>();
            List<Cell> cellsToClone = new List<Cell>();

            //First gather all the Cell to be copied since everytime get the reference cell from excel worksheet so that the changes will be reflected.
            for (int row = srcHolder.RowStart; row <= srcHolder.RowEnd; row++)
            {
                // RowIndex.Value is read directly, so every row element in the source sheet is
                // expected to carry a RowIndex.
                if (rows.Where(r => r.RowIndex.Value == row).FirstOrDefault() != null)
                {
                    for (int col = srcHolder.ColStart; col <= srcHolder.ColEnd; col++)
                    {
                        var c=GetCell(srcHolder.Worksheet, ToColumnName(col), Convert.ToUInt32(row));
                        if (c != null)
                        {
                            cellsToClone.Add(c);
                        }
                    }
                }
            }

            var sourceColCount = srcHolder.ColEnd - srcHolder.ColStart + 1;
            var destColCount = destHolder.ColEnd - destHolder.ColStart + 1;

            // The repeat count is the target width divided by the source width when the target is
            // wider and an exact multiple; otherwise it is one copy. Example: a source of width 2
            // gives 3 copies into width 6 and 1 copy into width 5. The target's row span is not
            // used; rows follow the source height.
            var endValue = destColCount > sourceColCount && destColCount % sourceColCount == 0 ? destColCount / sourceColCount : 1;

            for (int copyTime = 1; copyTime <= endValue; copyTime++)
            {

                foreach (Cell cell in cellsToClone)
                {
                    // Every cell keeps its row and column offset from the source start, and each
                    // copy goes one source width further right, so the source layout, empty cells
                    // included, is repeated.
                    int destRowNum = destHolder.RowStart + GetRowIndex(cell.CellReference.Value) - srcHolder.RowStart;
                    // Example: source B2:C3 into E10:H10 makes 2 copies. Cell C3 goes to row
                    // 10+3-2=11 and column 5+3-2=6 (F) on the first copy, and to column 8 (H) on
                    // the second.
                    int destColNum = destHolder.ColStart + ToColumnNumber(GetColumnIndex(cell.CellReference.Value)) - srcHolder.ColStart + (copyTime - 1) * sourceColCount;
                    string cloneAddress = ToColumnName(destColNum) + destRowNum;

                    var clonedCell = cell.CloneNode(true) as Cell;
                    clonedCell.CellReference.Value = cloneAddress;

                    // destRows is a live enumeration of the target SheetData, so a row inserted on an
                    // earlier pass is found here afterwards.
                    DocumentFormat.OpenXml.Spreadsheet.Row row = destRows.Where(r => r.RowIndex.Value == destRowNum).FirstOrDefault();

                    if (row == null)
                    {
                        row = new DocumentFormat.OpenXml.Spreadsheet.Row() { RowIndex = new UInt32Value((uint)destRowNum) };

                        // The new row goes after the last row with a smaller index, or first in
                        // SheetData when there is none, keeping the rows ordered.
                        var rowInside = destRows.Where(r => r.RowIndex < (destRowNum)).LastOrDefault();
                        if (rowInside != null)
                        {
                            destSheetData.InsertAfter(row, rowInside);
                        }
                        else
                        {
                            destSheetData.InsertAt(row, 0);
                        }

                    }

                    Cell excelCelltoClone = row.Elements<Cell>().Where(c => c.CellReference.Value == cloneAddress).FirstOrDefault();
                    if (excelCelltoClone != null)
                    {
                        row.ReplaceChild(clonedCell, excelCelltoClone);
                    }

                    // excelCelltoClone still refers to the replaced element after ReplaceChild, so
                    // this block runs only when no cell had that address.
                    if (excelCelltoClone == null)
                    {
                        // The clone goes after the last cell whose letter part gives a column
                        // below destColNum, or first in the row.
                        Cell lastExcelCell = row.Elements<Cell>().Where(c => ToColumnNumber(string.Join(string.Empty, c.CellReference.Value.ToList().FindAll(ch => char.IsLetter(ch)))) < destColNum).LastOrDefault();
                        if (lastExcelCell == null)
                        {
                            row.InsertAt(clonedCell, 0);
                        }
                        else
                        {
                            row.InsertAfter(clonedCell, lastExcelCell);

                        }
                    }

                }


            }
            // destHolder is not changed here, so the returned range is the target as passed, even
            // when cells were written below its last row.
            return new ExcelRange(destHolder);
        }
        #endregion
    }




}
