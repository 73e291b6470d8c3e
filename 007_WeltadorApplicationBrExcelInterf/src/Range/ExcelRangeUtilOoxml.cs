/*
 * Helpers for reading and rewriting SpreadsheetML worksheets through the Open XML SDK. They find
 * rows and cells by index, read cell values and formula text, convert between column letters and
 * 1-based numbers, and parse an address such as "B2:D5" into a holder's row and column bounds.
 * BuildSharedFormulaMap spreads a shared formula from its first cell across its ref range, using
 * GetCellAddressFromFormula and IndexOfReference to find each reference and the column converters
 * to shift it. UpdateRowIndexes and UpdateColIndexes renumber cells after rows or columns are
 * inserted or deleted. All methods are static and write only into the holder, map or worksheet
 * passed to them.
 */
using Weltador.Application.Br.Core;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Vml;
using DocumentFormat.OpenXml.Wordprocessing;
using Weltador.Application.Br.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using DColor = System.Drawing.Color;

namespace Weltador.Application.Br.ExcelInterface.Ooxml.Range
{
    public partial class ExcelRangeUtilOoxml
    {
        /// <summary>
        /// Scans the sheet data in document order and returns the first row whose RowIndex equals
        /// rowIndex, or null when no row has that index.
        /// </summary>
        private static Row GetRow(Worksheet worksheet, uint rowIndex)
        {
            return worksheet.GetFirstChild<SheetData>().Elements<Row>().Where(r => r.RowIndex == rowIndex).FirstOrDefault();
        }
        private static Cell GetCell(Worksheet worksheet, string columnName, uint rowIndex)
        {
            Row row = GetRow(worksheet, rowIndex);

            if (row == null)
                return null;

            // The reference is compared case-insensitively with the column name joined to the row
            // number, so "b" and 4 find the cell "B4"; null is returned when the row exists but
            // holds no such cell.
            return row.Elements<Cell>().Where(c => c != null && string.Compare(c.CellReference.Value, columnName + rowIndex, true) == 0).FirstOrDefault();
        }
        private static List<string> GetCellAddressFromFormula(string formula)
        {
            List<string> list = new List<string>();
            // Matches any run of capitals or '$' followed by digits or '$' that is not followed by
            // '(' or another digit, so function names that end in digits are skipped.
            string pattern = @"[\$A-Z]+[\$0-9]+(?![\$0-9(])";

            // Matches come back in the order they appear, duplicates included, so
            // "SUM(A1,$B$2)+A1" gives A1, $B$2, A1; BuildSharedFormulaMap relies on this order to
            // rewrite each occurrence in turn.
            foreach (Match match in Regex.Matches(formula, pattern, RegexOptions.None))
            {
                if (match.Success)
                {
                    list.Add(match.Value);
                }
            }

            return list;
        }
        /// <summary>
        /// n is zero-based: 0 gives the first occurrence and 1 the second. For "a,b,c" with "," and
        /// n 1, the first search finds 1, the loop searches again from 2 and returns 3. Each search
        /// starts one character after the last hit, so overlapping matches count, and -1 is
        /// returned once occurrences run out.
        /// </summary>
        public static int GetNthIndexOf(string str, string substr, int n)
        {
            int pos = -1;

            do
            {
                // Find the position of the next occurrence   
                pos = str.IndexOf(substr, pos + 1);

            } while (n-- > 0 && pos != -1);

            return pos;
        }
        private static int IndexOfReference(string formula, string cellReference, int startAt)
        {
            // The lookahead skips a hit that continues as a longer row number or a function call,
            // so searching "A10+A1" for A1 from 0 returns 4; escaping makes any "$" match
            // literally.
            Match occurrence = new Regex(Regex.Escape(cellReference) + @"(?![\$0-9(])").Match(formula, startAt);
            return occurrence.Success ? occurrence.Index : -1;
        }
        internal static void AssignRowColumnNumbers(ExcelRangeOoxmlHolder holder)
        {
            try
            {
                // Empty addresses and those containing StringUtil.ReportExpandListSep return at
                // once with the holder unchanged.
                if (String.IsNullOrEmpty(holder.CellAddress) || holder.CellAddress.Contains(StringUtil.ReportExpandListSep))
                    return;

                // Each bound keeps only its letters or only its digits, so "$B$2:D5" gives column
                // 2, row 2, column 4, row 5. Each field has its own try: a part without digits, as
                // in "A:C", makes Convert.ToInt32 throw on the empty string and leaves that row
                // field as it was, while a part without letters gives column 0 from
                // ToColumnNumber.
                if (holder.CellAddress.Contains(":"))
                {
                    try
                    {
                        holder.ColStart = ToColumnNumber(string.Join(string.Empty, (holder.CellAddress.Split(':')[0]).ToList().FindAll(c => char.IsLetter(c))));
                    }
                    catch (Exception) { }
                    try
                    {
                        holder.RowStart = Convert.ToInt32(string.Join(string.Empty, (holder.CellAddress.Split(':')[0]).ToList().FindAll(c => char.IsNumber(c))));
                    }
                    catch (Exception) { }
                    try
                    {
                        holder.ColEnd = ToColumnNumber(string.Join(string.Empty, (holder.CellAddress.Split(':')[1]).ToList().FindAll(c => char.IsLetter(c))));
                    }
                    catch (Exception) { }
                    try
                    {
                        holder.RowEnd = Convert.ToInt32(string.Join(string.Empty, (holder.CellAddress.Split(':')[1]).ToList().FindAll(c => char.IsNumber(c))));
                    }
                    catch (Exception) { }
                }
                else
                {
                    // A single address fills start and end with the same cell, so "C7" gives
                    // columns 3 to 3 and rows 7 to 7; any exception here goes to the outer catch,
                    // keeping the fields already set.
                    holder.ColStart = ToColumnNumber(string.Join(string.Empty, holder.CellAddress.ToList().FindAll(c => char.IsLetter(c))));
                    holder.RowStart = Convert.ToInt32(string.Join(string.Empty, holder.CellAddress.ToList().FindAll(c => char.IsNumber(c))));

                    holder.ColEnd = ToColumnNumber(string.Join(string.Empty, holder.CellAddress.ToList().FindAll(c => char.IsLetter(c))));
                    holder.RowEnd = Convert.ToInt32(string.Join(string.Empty, holder.CellAddress.ToList().FindAll(c => char.IsNumber(c))));
                }

                // Both row bounds at zero are taken as a whole-column address such as "A:C" and
                // widened to rows 1 through MaxRowCount; the column test below does the same for
                // "3:5", whose empty letter parts gave 0, spanning columns 1 through MaxColCount.
                if (holder.RowStart == 0 && holder.RowEnd == 0)
                {
                    holder.RangeType = RangeType.EntireColumn;
                    holder.CopyMode = CopyMode.EntireColumn;
                    holder.RowStart = 1;
                    holder.RowEnd = MaxRowCount;

                }
                if (holder.ColStart == 0 && holder.ColEnd == 0)
                {
                    holder.RangeType = RangeType.EntireRow;
                    holder.CopyMode = CopyMode.EntireRow;
                    holder.ColStart = 1;
                    holder.ColEnd = MaxColCount;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Fills sharedFormulaMap with a formula for each cell of a shared formula's reference,
        /// starting from sharedFormula, the formula of the first cell. A single column shifts
        /// relative row numbers down one row per cell, a single row shifts relative columns right
        /// one per cell, and a rectangle combines both by recursion. The map is passed by ref so it
        /// can be created here when null and shared with the recursive calls; existing keys are
        /// overwritten.
        /// </summary>
        private static void BuildSharedFormulaMap(string reference, string sharedFormula, ref Dictionary<string, string> sharedFormulaMap)
        {
            if (sharedFormulaMap == null)
                sharedFormulaMap = new Dictionary<string, string>();

            string firstFormulaCell = reference.Contains(":") ? reference.Split(':')[0] : reference;
            string lastFormulaCell = reference.Contains(":") ? reference.Split(':')[1] : reference;

            string startingCell = string.Join(string.Empty, firstFormulaCell.ToList().FindAll(c => char.IsLetter(c)));
            string endingCell = string.Join(string.Empty, lastFormulaCell.ToList().FindAll(c => char.IsLetter(c)));
            int startRow = Convert.ToInt32(string.Join(string.Empty, firstFormulaCell.ToList().FindAll(c => char.IsNumber(c))));
            int endRow = Convert.ToInt32(string.Join(string.Empty, lastFormulaCell.ToList().FindAll(c => char.IsNumber(c))));

            // For "C2:C4" with "A2+$B$2", each pass rewrites the previous row's formula, giving C3
            // "A3+$B$2" and C4 "A4+$B$2". This branch does not add the first cell, and a one-cell
            // reference adds nothing.
            if (startingCell == endingCell)
            {
                // Create A2 formula based on A1 and A3 formula based on A1

                for (int i = startRow + 1; i <= endRow; i++)
                {
                    string cellAddress = startingCell + i.ToString();
                    // References are found again on each pass because the previous pass changed
                    // the formula text.
                    List<string> cellAddressInFormula = GetCellAddressFromFormula(sharedFormula);
                    int position = 0;

                    string colCharacter = string.Empty;
                    string colNum = string.Empty;
                    string newCellAdd = string.Empty;

                    foreach (string cellReference in cellAddressInFormula)
                    {
                        // In A5:A7, where position is specified which not to change the next going down.

                        colCharacter = string.Join(string.Empty, cellReference.ToList().FindAll(c => char.IsLetter(c)));

                        // For "$A2" the column part becomes "$A" and the row "2", shifted to
                        // "$A3"; for "A$2" the row part "$2" starts with "$" and stays fixed.
                        if (cellReference.StartsWith("$"))
                            colCharacter = ("$" + colCharacter);

                        colNum = cellReference.Replace(colCharacter, string.Empty);

                        if (colNum.StartsWith("$"))
                            newCellAdd = colCharacter + colNum;
                        else
                            newCellAdd = colCharacter + (Convert.ToInt32(colNum) + 1).ToString();

                        // Each occurrence is rewritten once, at its own position, so a reference that
                        // appears twice is shifted once for each appearance.
                        int index = IndexOfReference(sharedFormula, cellReference, position);
                        sharedFormula = sharedFormula.Remove(index, cellReference.Length).Insert(index, newCellAdd);
                        position = index + newCellAdd.Length;
                    }

                    if (!sharedFormulaMap.ContainsKey(cellAddress))
                        sharedFormulaMap.Add(cellAddress, sharedFormula);
                    else
                        sharedFormulaMap[cellAddress] = sharedFormula;
                }
            }

            else if (startRow == endRow)
            {
                // Create B1 formula based on A1 and C1 formula based on B1.
                for (int CellCounter = (ToColumnNumber(startingCell) + 1); CellCounter <= ToColumnNumber(endingCell); CellCounter++)
                {
                    // For "A1:C1" with "A2*$B2", B1 gets "B2*$B2" and C1 gets "C2*$B2"; the row
                    // part is carried over unchanged because only the column moves.
                    string cellAddress = ToColumnName(CellCounter) + startRow.ToString();
                    // Capital Letter with occurence increment
                    List<string> cellAddressInFormula = GetCellAddressFromFormula(sharedFormula);
                    int position = 0;
                    string colCharacter = string.Empty;
                    string colNum = string.Empty;
                    string newCellAdd = string.Empty;

                    foreach (string cellReference in cellAddressInFormula)
                    {
                        // In A5:A7, where position is specified which not to change the next going side.

                        colCharacter = string.Join(string.Empty, cellReference.ToList().FindAll(c => char.IsLetter(c)));

                        if (cellReference.StartsWith("$"))
                            colCharacter = ("$" + colCharacter);

                        colNum = cellReference.Replace(colCharacter, string.Empty);

                        // The test is on the column part here, so only a "$" before the letters
                        // keeps the reference where it is.
                        if (colCharacter.StartsWith("$"))
                            newCellAdd = colCharacter + colNum;
                        else
                            newCellAdd = ToColumnName(ToColumnNumber(colCharacter) + 1) + colNum;

                        // The position is searched from the end of the previous rewrite, so repeated
                        // references are rewritten one at a time. When it is not found, the code
                        // falls back to the first one.
                        int lastIndex = IndexOfReference(sharedFormula, cellReference, position);

                        if (lastIndex == -1)
                            lastIndex = sharedFormula.IndexOf(cellReference);

                        sharedFormula = sharedFormula.Remove(lastIndex, cellReference.Length).Insert(lastIndex, newCellAdd);
                        position = lastIndex + newCellAdd.Length;
                    }

                    if (!sharedFormulaMap.ContainsKey(cellAddress))
                        sharedFormulaMap.Add(cellAddress, sharedFormula);
                    else
                        sharedFormulaMap[cellAddress] = sharedFormula;
                }
            }
            else
            {
                //Add entry in First Index first then increment all column number by 1 at level 2
                List<string> cellAddressWithInreq = GetCellsWithinRange(firstFormulaCell, lastFormulaCell);
                // The cells are grouped by column letters and by row number. GroupBy keeps
                // first-appearance order over the row-major list, so colwisecellAddress[0] is the
                // first column from top to bottom and the row groups run from the top row down.
                List<List<string>> colwisecellAddress = cellAddressWithInreq.GroupBy(u => string.Join(string.Empty, u.ToList().FindAll(c => char.IsLetter(c)))).Select(grp => grp.ToList()).ToList();
                List<List<string>> rowwisecellAddress = cellAddressWithInreq.GroupBy(u => Convert.ToInt32(string.Join(string.Empty, u.ToList().FindAll(c => char.IsNumber(c))))).Select(grp => grp.ToList()).ToList();
                // Stop Going horizontal and add entry Vertically and go horizontally again

                List<List<string>> groupListToBuildSharedFormula = new List<List<string>>() { colwisecellAddress[0] };

                // The work list is the first column followed by every row. For "B2:D3" with "A2",
                // step 0 fills B3 with "A3"; each row then starts from its first cell's formula in
                // the map, giving C2 "B2", D2 "C2", C3 "B3" and D3 "C3".
                rowwisecellAddress.ForEach(x => { groupListToBuildSharedFormula.Add(x); });

                for (int i = 0; i < groupListToBuildSharedFormula.Count; i++)
                {
                    if (i == 0)
                    {
                        // Unlike the single-line branches, this one also records the starting
                        // formula under the first cell, without replacing an existing entry.
                        if (groupListToBuildSharedFormula[0][0] == firstFormulaCell)
                        {
                            if (!sharedFormulaMap.ContainsKey(firstFormulaCell))
                                sharedFormulaMap.Add(firstFormulaCell, sharedFormula);
                        }
                        reference = groupListToBuildSharedFormula[0][0] + ":" + groupListToBuildSharedFormula[0][groupListToBuildSharedFormula[0].Count - 1];
                        BuildSharedFormulaMap(reference, sharedFormula, ref sharedFormulaMap);
                    }
                    else
                    {
                        reference = groupListToBuildSharedFormula[i][0] + ":" + groupListToBuildSharedFormula[i][groupListToBuildSharedFormula[i].Count - 1];
                        // This lookup depends on step 0 having filled the row's first cell, which
                        // is why the first column is processed before the rows.
                        sharedFormula = sharedFormulaMap[groupListToBuildSharedFormula[i][0]];
                        BuildSharedFormulaMap(reference, sharedFormula, ref sharedFormulaMap);
                    }
                }
            }
        }
        private static object GetCellValue(Worksheet sheet, Cell cell, bool skipConversion = false)
        {
            object cellValue = null;
            // The package is cast to SpreadsheetDocument to reach the workbook part, which is used
            // only for the shared string table.
            WorkbookPart workbookPart = ((SpreadsheetDocument)sheet.WorksheetPart.OpenXmlPackage).WorkbookPart;

            // If the cell has no data type, its value is returned as a number.
            // For shared strings, the code looks up the corresponding value in the shared string table.
            if (cell.DataType != null)
            {
                // A shared string is looked up by the index stored in the cell, a formula string
                // result or inline string returns its text, and every other type, such as Boolean,
                // Number or Error, falls to default and returns null.
                switch (cell.DataType.Value)
                {
                    case CellValues.SharedString:

                        // For shared strings, look up the value in the shared strings table.
                        var shareStringParts = workbookPart.GetPartsOfType<SharedStringTablePart>().FirstOrDefault();

                        // If the shared string table is missing, no value is returned. 
                        // Otherwise, look up the correct text in the table.
                        if (shareStringParts != null && cell.CellValue != null)
                            cellValue = shareStringParts.SharedStringTable.ElementAt(int.Parse(cell.CellValue.InnerText)).InnerText;
                        break;
                    case CellValues.String:
                        if (cell.CellValue != null)
                            cellValue = cell.CellValue.InnerText;

                        break;
                    case CellValues.InlineString:
                        if (cell.InlineString != null)
                            cellValue = cell.InlineString.InnerText;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                if (cell.CellValue != null)
                {
                    // skipConversion returns the stored text as is, so GetCellFormula gets "1.5"
                    // rather than the double 1.5; otherwise the text is parsed with the invariant
                    // culture and anything that is not a number gives null.
                    if (skipConversion)
                    {
                        cellValue = cell.CellValue.InnerText;
                        return cellValue;
                    }

                    double cellValueDouble;
                    if (double.TryParse(cell.CellValue.InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out cellValueDouble))
                        cellValue = cellValueDouble;
                    else
                        cellValue = null;
                }
            }
            return cellValue;
        }
        private static object GetCellFormula(Worksheet sheet, Cell cell)
        {
            object cellFormula = null;
            WorkbookPart workbookPart = ((SpreadsheetDocument)sheet.WorksheetPart.OpenXmlPackage).WorkbookPart;

            // Formula text is prefixed with "=", so SUM(A1:A3) becomes "=SUM(A1:A3)", and a
            // formula element with no text gives just "=". Cells without a formula fall back to
            // GetCellValue with skipConversion, which keeps only untyped values as raw text; typed
            // cells are read as GetCellValue reads them.
            if (cell.CellFormula != null)
                cellFormula = string.Format("={0}", cell.CellFormula.Text);
            else
                cellFormula = GetCellValue(sheet, cell, skipConversion: true);

            return cellFormula;
        }
        /// <summary>
        /// Both parses use the current culture and their default number styles, so whether "1,5" or
        /// "1,000" counts as a number depends on the culture settings.
        /// </summary>
        private static bool IsNumber(string value)
        {
            int N;
            var IsWholeNumber = Int32.TryParse(value, out N);

            double myValue;
            bool IsDecimal = Double.TryParse(value, out myValue);

            return IsWholeNumber || IsDecimal;
        }
        /// <summary>
        /// Bijective base 26 with A as 1: for 28, modulo 1 gives "B", the dividend becomes 1, then
        /// modulo 0 gives "A", so the result is "AB". Zero or a negative number returns the empty
        /// string.
        /// </summary>
        internal static string ToColumnName(int columnNumber)
        {
            int dividend = columnNumber;
            string columnName = String.Empty;

            while (dividend > 0)
            {
                int modulo = (dividend - 1) % 26;
                columnName = Convert.ToChar(65 + modulo).ToString() + columnName;
                dividend = (dividend - modulo) / 26;
            }
            return columnName;
        }
        /// <summary>
        /// Inverse of ToColumnName: "ab" is uppercased and read as 1*26 + 2 = 28. The empty string
        /// gives 0, which AssignRowColumnNumbers treats as no column; other characters are not
        /// checked, so callers pass letters only.
        /// </summary>
        internal static int ToColumnNumber(string columnName)
        {
            char[] letters = columnName.ToUpperInvariant().ToCharArray();
            int res = 0;
            for (int pos = 0; pos < letters.Length; pos++)
            {
                res *= 26;
                res += letters[pos] - 'A' + 1;
            }
            return res;
        }
        private static List<string> GetCellsWithinRange(string startCell, string endCell)
        {
            List<string> cells = new List<string>();
            string start = string.Join(string.Empty, startCell.ToList().FindAll(c => char.IsLetter(c)));
            string end = string.Join(string.Empty, endCell.ToList().FindAll(c => char.IsLetter(c)));
            int min = Convert.ToInt32(string.Join(string.Empty, startCell.ToList().FindAll(c => char.IsNumber(c))));
            int max = Convert.ToInt32(string.Join(string.Empty, endCell.ToList().FindAll(c => char.IsNumber(c))));
            // Cells are listed row by row, left to right, so "A1" to "B2" gives A1, B1, A2, B2; a
            // start row or column past the end gives an empty list.
            for (int i = min; i <= max; i++)
            {
                for (int j = ToColumnNumber(start); j <= ToColumnNumber(end); j++)
                {
                    cells.Add(ToColumnName(j) + i);
                }
            }
            return cells;
        }

        private static void UpdateRowIndexes(Worksheet worksheet, uint rowIndex, int numOfRowsToInsert, bool isDeletedRow)
        {
            // Every row at or after rowIndex moves by numOfRowsToInsert, down on insert and up
            // when isDeletedRow is true; with row 5 and two inserted rows, row 5 becomes 7 and its
            // cell "C5" becomes "C7". Only row numbers and cell references change; formulas and
            // other parts that name rows are not touched.
            foreach (var row in worksheet.Descendants<Row>().Where(r => r.RowIndex.Value >= rowIndex))
            {
                uint newIndex = (uint)(isDeletedRow ? (int)row.RowIndex.Value - numOfRowsToInsert : (int)row.RowIndex.Value + numOfRowsToInsert);
                string orgReference = row.RowIndex.ToString();
                string newReference = newIndex.ToString();

                foreach (Cell cell in row.Elements<Cell>())
                {
                    // Plain string replacement works because the digits of a cell reference are
                    // exactly its row number.
                    cell.CellReference = new StringValue(cell.CellReference.Value.Replace(orgReference, newReference));
                }
                // Rename the row reference.
                row.RowIndex = newIndex;
            }
        }

        private static void UpdateColIndexes(Worksheet worksheet, int colIndex, int numOfColsToInsert, bool isDeletedRow)
        {
            foreach (var row in worksheet.Descendants<Row>())
            {
                // A cell is moved only when its column number is at or after colIndex, the 1-based
                // number that ToColumnNumber yields, so with colIndex 3 the cells in C and later
                // are shifted by numOfColsToInsert, right on insert and left on delete.
                foreach (var cell in row.Elements<Cell>().Where(c => ToColumnNumber(GetColumnIndex(c.CellReference)) >= colIndex))
                {
                    // isDeletedRow negates the count, so deletions move references left by the
                    // same number of columns; row numbers are not changed.
                    cell.CellReference.Value = IncrementCellReference(cell.CellReference.Value, isDeletedRow ? -numOfColsToInsert : numOfColsToInsert, CellReferencePart.Column);
                }
            }
        }
    }
}
