using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Weltador.Application.Br.ExcelInterface;

namespace Weltador.Application.Br.ExcelInterface.Ooxml.Range
{
    /// <summary> Utility class for common excel operations </summary>
    public partial class ExcelRangeUtilOoxml
    {
        /// <summary> Clears the contents of the entire rows of the range, keeping the cell styles </summary>
        internal static void ClearEntireRowContents(ExcelRangeOoxmlHolder holder)
        {
            //remove the relevant cells from the sheet
            SpreadsheetDocument xlDoc = (SpreadsheetDocument)holder.Worksheet.WorksheetPart.OpenXmlPackage;
            WorkbookPart xlWorkbookPart = xlDoc.WorkbookPart;
            SheetData sheetData = holder.Worksheet.Elements<SheetData>().FirstOrDefault();
            //check who is maintaining the calculation chain and remove any of the cells on these rows from it
            CalculationChainPart calcChainPart = xlWorkbookPart.CalculationChainPart;
            // The chain is copied to a list once. Every entry removed from the XML is also removed
            // from this list, so its Count shows whether any entries are left in the part.
            List<CalculationCell> listForCalcChain = GetCalcChainCells(calcChainPart);

            //identify the rows that we are working with and pull back the cells on these rows
            IEnumerable<Row> relevantRows = sheetData.Elements<Row>().Where(row =>
                (long)row.RowIndex >= holder.RowStart &&
                (long)row.RowIndex <= holder.RowEnd);


            string relationshipId = xlWorkbookPart.GetIdOfPart(holder.Worksheet.WorksheetPart);
            IEnumerable<Sheet> sheets = xlWorkbookPart.Workbook.Sheets.Elements<Sheet>();
            // Calculation chain entries name their sheet by SheetId, not by relationship id. So
            // the Sheet element is found through the worksheet part's relationship id, and its
            // SheetId is used for matching.
            Sheet theSheet = sheets.FirstOrDefault(s => s.Id.HasValue && s.Id.Value == relationshipId);

            // relevantRows is a lazy query over sheetData. It is re-evaluated each time it is
            // enumerated, and here it runs before any row has been removed.
            foreach (Row row in relevantRows)
            {
                // split the cells up into two lists, we need to either fully remove any style-less cells and replace
                // back those with style id populated
                List<Cell> stylelessCells = new List<Cell>();
                List<Cell> cellsWithStyle = new List<Cell>();
                // Cells are sorted into two lists before any change is made. Removing or replacing
                // children of the row while enumerating row.Elements would change the sequence
                // being walked.
                foreach (Cell c in row.Elements<Cell>())
                {
                    if (c.StyleIndex == null)
                    {
                        stylelessCells.Add(c);
                    }
                    else
                    {
                        cellsWithStyle.Add(c);
                    }
                }

                //Hand style-less cells
                foreach (Cell cellToRemove in stylelessCells)
                {
                    //find the cell in the calc chain and remove it if it exists
                    CalculationCell calckCellToRemove = listForCalcChain.Where(c =>
                        c.SheetId == theSheet.SheetId.Value &&
                        c.CellReference.Value == cellToRemove.CellReference.Value).FirstOrDefault();
                    // A cell with no formula has no chain entry, so a missing match is the normal
                    // case.
                    if (calckCellToRemove != null)
                    {
                        calckCellToRemove.Remove();
                        // Keep the list in step with the XML so the later Count check and later
                        // lookups see only live entries.
                        listForCalcChain.Remove(calckCellToRemove); //remove from the List collection as well
                    }

                    // A style-less cell carries nothing worth keeping, so it is dropped entirely
                    // rather than blanked.
                    row.RemoveChild(cellToRemove);
                }

                //handle cells with styles
                foreach (Cell cellToReplace in cellsWithStyle)
                {
                    //find the cell in the calc chain and remove it if it exists
                    CalculationCell calckCellToRemove = listForCalcChain.Where(c =>
                        c.SheetId == theSheet.SheetId.Value &&
                        c.CellReference.Value == cellToReplace.CellReference.Value).FirstOrDefault();
                    if (calckCellToRemove != null)
                    {
                        calckCellToRemove.Remove();
                        listForCalcChain.Remove(calckCellToRemove); //remove from the List collection as well
                    }

                    //remove and replace the cell with a new blank one that retains the styling(if any)
                    row.ReplaceChild(new Cell()
                    {
                        CellReference = cellToReplace.CellReference,
                        StyleIndex = cellToReplace.StyleIndex
                    }, cellToReplace);
                }
            }

            //remove any empty rows
            relevantRows.ToList().ForEach(row =>
            {
                // The rows were copied to a list just above before this loop. Removing a row from
                // sheetData while the lazy query is being enumerated would alter the sequence it
                // reads from.
                if (row.HasChildren == false)
                {
                    sheetData.RemoveChild(row);
                }
            });

            //if we've deleted everything in the calc chain, delete the calc chain
            if (calcChainPart != null && listForCalcChain.Count == 0)
            {
                // Count is zero only when every chain entry has been removed by the clears above,
                // so the part would be empty.
                xlDoc.WorkbookPart.DeletePart(calcChainPart);
            }
        }

        /// <summary> Clears the contents of the entire columns of the range, keeping the cell styles </summary>
        internal static void ClearEntireColumnContents(ExcelRangeOoxmlHolder holder)
        {
            //remove the relevant cells from the sheet
            SpreadsheetDocument xlDoc = (SpreadsheetDocument)holder.Worksheet.WorksheetPart.OpenXmlPackage;
            WorkbookPart xlWorkbookPart = xlDoc.WorkbookPart;
            SheetData sheetData = holder.Worksheet.Elements<SheetData>().FirstOrDefault();
            //get the sheet id for comparing cells in the calc chain
            string relationshipId = xlWorkbookPart.GetIdOfPart(holder.Worksheet.WorksheetPart);
            IEnumerable<Sheet> sheets = xlWorkbookPart.Workbook.Sheets.Elements<Sheet>();
            Sheet theSheet = sheets.FirstOrDefault(s => s.Id.HasValue && s.Id.Value == relationshipId);
            //get a list of cells in the calculation chain to remove entries from it if necessary
            CalculationChainPart calcChainPart = xlWorkbookPart.CalculationChainPart;
            List<CalculationCell> listForCalcChain = GetCalcChainCells(calcChainPart);

            //pull out the relevant cells.We need to process each cell to determine whether we clear the columns first or 
            //clear the row first. Any style-less cells can be deleted, but if we wipe a cell with style info, we need
            //to put a dummy cell back in and retain the styling
            List<Row> rowsToDelete = new List<Row>();
            // Only the letter part of each reference is compared with the column bounds, e.g.
            // "AB12" gives "AB". The result is materialised with ToList so cells can be removed
            // from their rows inside the loop below.
            List<Cell> cells = sheetData.Descendants<Cell>().Where(c =>
                ToColumnNumber(string.Join(String.Empty, c.CellReference.Value.ToList().FindAll(ch => Char.IsLetter(ch)))) >= holder.ColStart &&
                ToColumnNumber(string.Join(String.Empty, c.CellReference.Value.ToList().FindAll(ch => Char.IsLetter(ch)))) <= holder.ColEnd).ToList();

            foreach (Cell cell in cells)
            {
                //get the row number of the current cell
                int rowNum = Convert.ToInt32(string.Join(String.Empty, cell.CellReference.Value.ToList().FindAll(ch => Char.IsNumber(ch))));

                //find the row in question
                var relevantRow = sheetData.Elements<Row>()
                    .Where(r => r.RowIndex == rowNum)
                    .FirstOrDefault();

                //Delete or replace(The clause to remove style-less cells and add a dummy cell if not style-less)
                if (cell.StyleIndex == null)
                {
                    relevantRow.RemoveChild(cell);
                }
                else
                {
                    // As in the row case, only the reference and style survive; content and
                    // formula are dropped.
                    relevantRow.ReplaceChild(new Cell()
                    {
                        CellReference = cell.CellReference,
                        StyleIndex = cell.StyleIndex
                    }, cell);
                }

                //Remove the entry from the calculation chain if it existed
                var cellToRemoveFromCalcChain = listForCalcChain.Where(c => c.SheetId == theSheet.SheetId.Value && c.CellReference.Value == cell.CellReference.Value).FirstOrDefault();
                if (cellToRemoveFromCalcChain != null)
                {
                    cellToRemoveFromCalcChain.Remove();
                    listForCalcChain.Remove(cellToRemoveFromCalcChain);
                }

                //add the row to the collection of rows to check later in case it's now empty and can go
                if (!rowsToDelete.Contains(relevantRow))
                {
                    rowsToDelete.Add(relevantRow);
                }
            }

            //clean up any empty rows
            rowsToDelete.ForEach(r =>
            {
                // Only rows whose cells have all been removed are dropped. Rows that still hold
                // styled blanks or cells outside the columns stay.
                if (r.HasChildren == false)
                {
                    sheetData.RemoveChild(r);
                }
            });

            //if we've deleted everything in the calc chain, delete the calc chain
            if (calcChainPart != null && listForCalcChain.Count == 0)
            {
                xlDoc.WorkbookPart.DeletePart(calcChainPart);
            }
        }

        /// <summary> Clears the contents of the cells of the range, keeping the cell styles </summary>
        internal static void ClearCellContents(ExcelRangeOoxmlHolder holder)
        {
            //remove the relevant cells from the sheet
            SpreadsheetDocument xlDoc = (SpreadsheetDocument)holder.Worksheet.WorksheetPart.OpenXmlPackage;            
            WorkbookPart xlWorkbookPart = xlDoc.WorkbookPart;
            SheetData sheetData = holder.Worksheet.Elements<SheetData>().FirstOrDefault();
            //get the sheet id for comparing cells in the calc chain
            string relationshipId = xlWorkbookPart.GetIdOfPart(holder.Worksheet.WorksheetPart);
            IEnumerable<Sheet> sheets = xlWorkbookPart.Workbook.Sheets.Elements<Sheet>();
            Sheet theSheet = sheets.FirstOrDefault(s => s.Id.HasValue && s.Id.Value == relationshipId);
            //get a list of cells in the calculation chain to remove entries from it if necessary
            CalculationChainPart calcChainPart = xlWorkbookPart.CalculationChainPart;
            List<CalculationCell> listForCalcChain = GetCalcChainCells(calcChainPart);

            //iterate over the cells to remove content for and remove it
            for (int row = holder.RowStart; row <= holder.RowEnd; row++)
            {
                //find the appropriate row to work with
                Row relevantRow = sheetData.Elements<Row>().Where(r => r.RowIndex.Value == row).FirstOrDefault();

                for (int col = holder.ColStart; col <= holder.ColEnd; col++)
                {
                    // Cells are looked up one address at a time, so cells that do not exist in the
                    // XML cost only a lookup.
                    Cell cell = GetCell(holder.Worksheet, ToColumnName(col), Convert.ToUInt32(row));

                    if (cell != null)
                    {
                        //check whether the cell was in the calculation chain, if so delete it
                        var cellToRemoveFromCalcChain = listForCalcChain.Where(c => c.SheetId == theSheet.SheetId.Value && c.CellReference.Value == cell.CellReference.Value).FirstOrDefault();
                        if (cellToRemoveFromCalcChain != null)
                        {
                            cellToRemoveFromCalcChain.Remove();
                            listForCalcChain.Remove(cellToRemoveFromCalcChain);
                        }

                        //remove style-less cells, but for cells with style, remove and replace with a new blank cell to preserve format info
                        if (cell.StyleIndex == null)
                        {
                            relevantRow.RemoveChild(cell);
                        }
                        else
                        {                            
                            relevantRow.ReplaceChild(new Cell()
                            {
                                CellReference = cell.CellReference,
                                StyleIndex = cell.StyleIndex
                            }, cell);
                        }                        
                    }
                }

                //remove any rows that are now empty now that we have finished processing the relevant cells on them
                if (relevantRow != null && relevantRow.HasChildren == false)
                {
                    sheetData.RemoveChild(relevantRow);
                }
            }

            //if we have removed everything from the calculation chain then delete the part
            if (calcChainPart != null && listForCalcChain.Count == 0)
            {
                xlDoc.WorkbookPart.DeletePart(calcChainPart);
            }
        }

        /// <summary> Lists the calculation chain entries. An omitted sheet id means the sheet of the entry
        /// before, so it is written out to let each entry be matched and removed on its own </summary>
        internal static List<CalculationCell> GetCalcChainCells(CalculationChainPart calcChainPart)
        {
            List<CalculationCell> listForCalcChain = calcChainPart == null ? new List<CalculationCell>() : calcChainPart.CalculationChain.Elements<CalculationCell>().ToList();
            int? sheetId = null;
            foreach (CalculationCell calcCell in listForCalcChain)
            {
                if (calcCell.SheetId != null)
                    sheetId = calcCell.SheetId.Value;
                else if (sheetId != null)
                    calcCell.SheetId = sheetId.Value;
            }
            return listForCalcChain;
        }

        /// <summary> Helper function to get the name of the worksheet </summary>
        internal static String GetWorksheetName(ExcelRangeOoxmlHolder holder)
        {
            SpreadsheetDocument xlDoc = (SpreadsheetDocument)holder.Worksheet.WorksheetPart.OpenXmlPackage;
            WorkbookPart xlWorkbookPart = xlDoc.WorkbookPart;
            WorksheetPart xlworksheetPart = holder.Worksheet.WorksheetPart;
            // The workbook's sheet list links to worksheet parts by relationship id. That id is
            // the only key shared with the WorksheetPart.
            string relationshipId = xlWorkbookPart.GetIdOfPart(xlworksheetPart);
            //get the sheet name. Keep iterating across the worksheets in the workbook until we find the one we want
            IEnumerable<Sheet> sheets = xlWorkbookPart.Workbook.Sheets.Elements<Sheet>();
            Sheet thesheet = sheets.FirstOrDefault(s => s.Id.HasValue && s.Id.Value == relationshipId);
            return thesheet.Name;
        }
        
        /// <summary> Logic to merge cells </summary>
        internal static void MergeCells(ExcelRangeOoxmlHolder holder, Dictionary<string, string> xmlDictionary)
        {
            //add the range we're merging as well, since this is a discreet range we can do this early
            string newCellToMerge = ToColumnName(holder.ColStart) + holder.RowStart + ":" + ToColumnName(holder.ColEnd) + holder.RowEnd;

            //Start by looping over any existing entries and adding those, it is done this way since if we hit a match for one
            //of the keys, we can simply overwrite the value..ie it saves us having to bring the keys back into a List object
            //and work through that to find the matching entry or add a new one
            holder.Worksheet.Elements<MergeCells>().FirstOrDefault()?.ToList().ForEach((m) => {
                // Existing merge entries are written into the caller's dictionary keyed by their
                // reference. A key already present is overwritten with the sheet's current XML, so
                // the sheet's version wins.
                MergeCell mergeCell = m as MergeCell;
                if (!xmlDictionary.ContainsKey(mergeCell.Reference.Value))
                {
                    xmlDictionary.Add(mergeCell.Reference.Value, mergeCell.OuterXml);
                }
                else
                {
                    xmlDictionary[mergeCell.Reference.Value] = mergeCell.OuterXml;
                }
            });

            // The new merge is added only if no entry with the identical reference text exists. An
            // existing entry with that reference is kept as it is.
            if (!xmlDictionary.ContainsKey(newCellToMerge))
            {
                MergeCell newMerge = new MergeCell() { Reference = new StringValue(newCellToMerge) };
                xmlDictionary.Add(newCellToMerge, newMerge.OuterXml);
            }
        }

        /// <summary> Logic to unmerge cells(Identify merge entries to remove) </summary>
        internal static void UnMergeCells(ExcelRangeOoxmlHolder holder)
        {
            string startCell = ToColumnName(holder.ColStart) + holder.RowStart;
            string endCell = ToColumnName(holder.ColEnd) + holder.RowEnd;
            List<string> cells = GetCellsWithinRange(startCell, endCell);
            // A sheet with no MergeCells element has nothing to unmerge.
            MergeCells mergeCells = holder.Worksheet.Elements<MergeCells>().FirstOrDefault();
            if(mergeCells == null)
            {
                return;    
            }

            // The candidates are collected into a separate list first, so removing children below
            // does not disturb the enumeration of mergeCells. A merge entry is selected when its
            // area overlaps the range.
            List<OpenXmlElement> mergeCellsToBeDeleted = mergeCells.ToList().FindAll(mergeCell => MergeOverlapsRange(((MergeCell)mergeCell).Reference.Value, holder));
           
            if (mergeCellsToBeDeleted == null || mergeCellsToBeDeleted.Count == 0)
            {
                return;
            }
            // Only the MergeCell children are removed; the MergeCells container is left in place
            // even if it becomes empty.
            mergeCellsToBeDeleted.ForEach(mergeCell => mergeCells.RemoveChild(mergeCell));          
           
        }

        /// <summary> Returns true when the merge reference overlaps the range of the holder </summary>
        private static bool MergeOverlapsRange(string reference, ExcelRangeOoxmlHolder holder)
        {
            string[] corners = reference.Split(':');
            string first = corners[0];
            string last = corners[corners.Length - 1];
            var colFirst = ToColumnNumber(GetColumnIndex(first));
            var colLast = ToColumnNumber(GetColumnIndex(last));
            int rowFirst = GetRowIndex(first);
            int rowLast = GetRowIndex(last);
            return colFirst <= holder.ColEnd && colLast >= holder.ColStart &&
                rowFirst <= holder.RowEnd && rowLast >= holder.RowStart;
        }

        /// <summary> Returns ExcelRange object for the cells in ExcelRange object provided </summary>
        internal static List<ExcelRange> GetCells(ExcelRange range)
        {
            List<ExcelRange> cells = new List<ExcelRange>();

            // A range with sub-areas is expanded area by area. Otherwise the range's own holder is
            // expanded.
            if (range.RangeList.Count > 0)
            {
                foreach (ExcelRange ran in range.RangeList)
                {
                    var currentWorkbook = ran.ContextObject as ExcelRangeOoxmlHolder;
                    // Only an area written with a colon is expanded into one holder per cell, row
                    // by row and then column by column. A single-cell area is passed through as
                    // its existing holder.
                    if (currentWorkbook.CellAddress.Contains(":"))
                    {
                        for (int i = currentWorkbook.RowStart; i <= currentWorkbook.RowEnd; i++)
                        {
                            for (int j = currentWorkbook.ColStart; j <= currentWorkbook.ColEnd; j++)
                            {
                                var cell = new ExcelRangeOoxmlHolder(ToColumnName(j) + i, currentWorkbook.Worksheet);
                                cells.Add(new ExcelRange(cell));
                            }
                        }
                    }
                    else
                    {
                        cells.Add(new ExcelRange(currentWorkbook));
                    }
                }
            }
            else
            {
                var currentWorkbook = range.ContextObject as ExcelRangeOoxmlHolder;
                // Cells are produced in row-major order, e.g. rows 1 to 2 and columns 1 to 2 give
                // four entries: row 1 col 1, row 1 col 2, row 2 col 1, row 2 col 2.
                for (int i = currentWorkbook.RowStart; i <= currentWorkbook.RowEnd; i++)
                {
                    for (int j = currentWorkbook.ColStart; j <= currentWorkbook.ColEnd; j++)
                    {
                        var cell = new ExcelRangeOoxmlHolder(ToColumnName(j) + i, currentWorkbook.Worksheet);
                        cells.Add(new ExcelRange(cell));
                    }
                }
            }
            return cells;
        }

    }
}
