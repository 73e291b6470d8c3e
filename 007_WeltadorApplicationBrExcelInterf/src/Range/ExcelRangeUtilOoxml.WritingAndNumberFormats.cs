/*
 * Writes a 2-D block of values into a worksheet, reads and sets the number format of a range's
 * top-left cell, and clears cell and column styles for whole-row or whole-column ranges. Every
 * method works from an ExcelRangeOoxmlHolder, using its worksheet, start and end row and column,
 * and copy mode. SetItems gathers the sheet's rows into a sorted dictionary keyed by row index,
 * edits or creates cells through it, then replaces all rows in SheetData and rewrites the sheet
 * dimension. SetNumberFormat reuses or adds a NumberingFormat, appends a new CellFormat and points
 * the cell's StyleIndex at it. GetNumberFormat follows that same chain back, from StyleIndex to
 * CellFormat to NumberingFormat.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Weltador.Application.Br.ExcelInterface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Weltador.Application.Br.ExcelInterface.Ooxml.Range
{
    public partial class ExcelRangeUtilOoxml
    {
        #region Static Methods
        /// <summary>
        /// The array is read from index 1 up to each upper bound, so row 0 and column 0 are never
        /// written. A 1-based array [1..2, 1..3] fills 2 rows by 3 columns from RowStart and
        /// ColStart. A zero-based new object[2,3] has upper bounds 1 and 2, so only [1,1] and [1,2]
        /// are written.
        /// </summary>
        internal static void SetItems(ExcelRangeOoxmlHolder holder, object[,] objArray)
        {
            if (objArray == null)
                return;

            // The upper bounds serve as the last index to read, not as counts.
            int rowNum = objArray.GetUpperBound(0);
            int colNum = objArray.GetUpperBound(1);
            int currentRow = holder.RowStart;
            int currentCol = holder.ColStart;
            // Only the first SheetData element of the worksheet is read and rewritten.
            SheetData sheetData = holder.Worksheet.Elements<SheetData>().FirstOrDefault();

            //All rows from SheetData that are now in use
            List<Row> rowList = sheetData.Descendants<Row>().ToList();

            //Create a temporary dictionary for O(log n) lookup - replaces O(n) linear search
            SortedDictionary<uint, Row> rowDictionary = new SortedDictionary<uint, Row>();
            // Add throws if two rows share a RowIndex, so the sheet's row indexes must be unique.
            rowList.ForEach(r => rowDictionary.Add(r.RowIndex, r));

            for (int row = 1; row <= rowNum; row++)
            {
                //O(log n) dictionary lookup instead of O(n) linear search
                Row r = rowDictionary.ContainsKey((uint)currentRow) ? rowDictionary[(uint)currentRow] : null;

                if (r == null)
                {
                    //Row does not exist, insert new row
                    r = new Row();
                    // A new row exists only in the dictionary until all rows are appended back to
                    // SheetData at the end.
                    r.RowIndex = Convert.ToUInt32(currentRow);
                    rowDictionary.Add(r.RowIndex, r);
                }

                for (int col = 1; col <= colNum; col++)
                {
                    // An existing cell is found by comparing its reference, ignoring case, with
                    // the one built from the current column and row.
                    Cell c = r.Elements<Cell>().Where(cell =>
                        cell != null &&
                        string.Compare(cell.CellReference.Value, ToColumnName(currentCol) + currentRow, true) == 0)
                        .FirstOrDefault();

                    // A new cell is not attached yet; it joins the row below only when its value
                    // is not null.
                    if (c == null)
                    {
                        //Cell and/or column does not exist, insert new cell
                        c = new Cell() { CellReference = ToColumnName(currentCol) + currentRow };
                    }

                    var aValue = objArray[row, col];

                    // A null value clears the value, formula and type but keeps StyleIndex. The
                    // column counter is advanced here and again at the end of the other branch, so
                    // every column moves on exactly once.
                    if (aValue == null)
                    {
                        c.CellValue = null;
                        c.CellFormula = null;
                        c.DataType = null;
                        currentCol++;
                    }
                    else
                    {
                        if (aValue is string)
                        {
                            var strValue = (string)objArray[row, col];
                            // A leading '=' marks a formula, so "=SUM(A1:A2)" stores the formula
                            // SUM(A1:A2). No cached value or type is kept.
                            if (strValue.StartsWith("="))
                            {
                                c.CellFormula = new CellFormula(strValue.Substring(1));//Remove '='
                                c.CellValue = null;
                                c.DataType = null;
                            }
                            else
                            {
                                // Plain text replaces a formula, so the old formula and its type
                                // are dropped.
                                if (c.CellFormula != null)
                                {
                                    c.CellFormula = null;
                                    c.DataType = null;
                                }

                                // The text always goes in CellValue. IsNumber then picks the type:
                                // text that is not a number becomes an inline String, while
                                // numeric text goes untyped, which marks a number.
                                c.CellValue = new CellValue(strValue);
                                // Preserve keeps leading and trailing blanks in the stored text.
                                c.CellValue.Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve;

                                //If not a number, set datatype to "String"
                                if (!IsNumber(strValue))
                                    c.DataType = CellValues.String;
                                //We have to change the DataType if it is a shared string and already exist
                                else if (c.DataType != null && c.DataType == CellValues.SharedString)
                                    c.DataType = CellValues.String;
                                //Else, we let the datatype untouched or the DataType is legal and we may not change it
                                else
                                    c.DataType = null;
                            }
                        }
                        else
                        {
                            // Non-string values are stored as their invariant-culture text (a
                            // point as decimal mark, as the file format wants), and DataType
                            // is left as it was, except that a shared string (whose value is an
                            // index into the shared strings) becomes a number.
                            c.CellValue = new CellValue(Convert.ToString(aValue, System.Globalization.CultureInfo.InvariantCulture));
                            c.CellValue.Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve;
                            if (c.DataType != null && c.DataType == CellValues.SharedString)
                                c.DataType = null;
                        }

                        //Only add new cells, cells already exists without entering if-sentence
                        if (!r.Elements<Cell>().Contains(c))
                        {
                            // The column of each existing cell comes from the letters of its
                            // reference. The new cell goes after the last cell whose column number
                            // is below the new cell's column, or first in the row if there is none,
                            // so cells stay ordered left to right.
                            Cell refCell = r.Elements<Cell>().Where(cell =>
                            ToColumnNumber(string.Join(string.Empty, cell.CellReference.Value.ToList().FindAll(ch => Char.IsLetter(ch)))) < currentCol).LastOrDefault();

                            //Add new cell
                            if (refCell == null)
                                r.InsertAt(c, 0);
                            else
                                r.InsertAfter(c, refCell);
                        }

                        // Advances to the next column once the cell has been written.
                        currentCol++;
                    }
                }
                //This row is empty and will be removed. Row might already be removed if in Excel it is removed beforehand
                if (r.Elements<Cell>().Where(cell => cell.CellValue == null && cell.CellFormula == null && cell.StyleIndex == null).Count() == r.Elements<Cell>().Count() && rowDictionary.ContainsKey((uint)currentRow))
                {
                    // The row is dropped when every cell has no value, no formula and no style,
                    // which includes a row with no cells (0 equals 0). So a new row that got only
                    // nulls is never added, and an existing row emptied by nulls is removed from
                    // the sheet.
                    rowDictionary.Remove((uint)currentRow);
                }

                currentRow++;
                // The column goes back to the range start for the next row.
                currentCol = holder.ColStart;
            }

            //Replace all rows in sheetdata with rows from dictionary (guaranteed to be sorted by RowIndex)
            sheetData.RemoveAllChildren<Row>();
            // SortedDictionary enumerates by key, so rows go back in ascending RowIndex, including
            // rows outside the written block, which were loaded at the start.
            sheetData.Append(rowDictionary.Values);

            // The dimension runs from the first to the last cell in document order, that is, the
            // first cell of the lowest row to the last cell of the highest row; first "B2" and
            // last "D7" give "B2:D7".
            if(sheetData.Descendants<Cell>().Count() > 0)
            {
                String firstCell = sheetData.Descendants<Cell>().First().CellReference;
                String lastCell = sheetData.Descendants<Cell>().Last().CellReference;
                // A sheet without a SheetDimension element (as AddSheet makes) gets one in its
                // schema place.
                (holder.Worksheet.SheetDimension ?? (holder.Worksheet.SheetDimension = new SheetDimension())).Reference = new StringValue(firstCell + ":" + lastCell);
            }
            // Clearing only drops this method's references; the rows now belong to sheetData.
            sheetData = null;
            rowDictionary.Clear();
            rowDictionary = null;
        }

        /// <summary>
        /// Returns the format code of a custom format, or the numeric format id as text when no
        /// NumberingFormat matches it (for example "14"). Returns null when there is no cell, no
        /// StyleIndex, no NumberingFormats element or no id.
        /// </summary>
        internal static string GetNumberFormat(ExcelRangeOoxmlHolder holder)
        {
            WorkbookPart workbookPart = (holder.Worksheet.WorksheetPart.OpenXmlPackage as SpreadsheetDocument).WorkbookPart;
            Cell cell = GetCell(holder.Worksheet, ToColumnName(holder.ColStart), Convert.ToUInt32(holder.RowStart));

            if (cell == null || cell.StyleIndex == null)
            {
                return null;
            }

            // StyleIndex is a zero-based position among the children of CellFormats.
            Int32 stylesheetIndex = (Int32)(cell.StyleIndex.Value);
            CellFormat cellFormat = (CellFormat)(workbookPart.WorkbookStylesPart.Stylesheet.CellFormats.ElementAt(stylesheetIndex));
            NumberingFormat numberFormatData = null;

            if (workbookPart.WorkbookStylesPart.Stylesheet.NumberingFormats == null)
            {
                return null;
            }

            // When the cell format has no NumberFormatId the filter matches nothing, and the id
            // check below returns null as well.
            numberFormatData = workbookPart.WorkbookStylesPart.Stylesheet.NumberingFormats.Descendants<NumberingFormat>()
                .Where(n => cellFormat.NumberFormatId != null && n.NumberFormatId.Value == cellFormat.NumberFormatId.Value)
                .FirstOrDefault();
            if (numberFormatData != null)
            {
                return numberFormatData.FormatCode.Value;
            }
            if (cellFormat.NumberFormatId != null)
            {
                return cellFormat.NumberFormatId.Value.ToString();
            }

            return null;
        }

        /// <summary>
        /// Each call appends one more CellFormat, even when a matching NumberingFormat already
        /// exists. Only the range's top-left cell is restyled, and only when that cell already
        /// exists; otherwise the new format is added but no cell uses it.
        /// </summary>
        internal static void SetNumberFormat(ExcelRangeOoxmlHolder holder, String formatCode)
        {
            WorkbookPart workbookPart = (holder.Worksheet.WorksheetPart.OpenXmlPackage as SpreadsheetDocument).WorkbookPart;
            WorkbookStylesPart stylesPart = workbookPart.WorkbookStylesPart;
            // A missing styles part, stylesheet or NumberingFormats element is created.
            // CellFormats is not created here, so the stylesheet must already have one.
            if (stylesPart == null)
            {
                stylesPart = workbookPart.AddNewPart<WorkbookStylesPart>();
            }
            if (stylesPart.Stylesheet == null)
            {
                stylesPart.Stylesheet = new Stylesheet();
            }

            if (stylesPart.Stylesheet.NumberingFormats == null)
            {
                stylesPart.Stylesheet.NumberingFormats = new NumberingFormats();
            }

            // Only cell formats that carry a NumberFormatId are scanned. Their ids are gathered to
            // pick a fresh id, and the lookup by format code runs only when at least one such cell
            // format exists.
            IEnumerable<CellFormat> cfList = stylesPart.Stylesheet.CellFormats.Descendants<CellFormat>().Where(cf => cf.NumberFormatId != null);
            List<uint> existingIds = new List<uint>();
            bool exist = false;

            NumberingFormat numberingFormat = null;
            foreach (CellFormat cf in cfList)
            {
                if (cf.NumberFormatId != null)
                {
                    // The lookup compares the whole format code and does not depend on cf, so the
                    // first pass that finds a match ends the loop.
                    numberingFormat = stylesPart.Stylesheet.NumberingFormats.Descendants<NumberingFormat>().Where(n => n.FormatCode == formatCode).FirstOrDefault();
                    if (numberingFormat != null)
                    {
                        exist = true;
                    }
                    else if (!existingIds.Contains(cf.NumberFormatId.Value))
                    {
                        existingIds.Add(cf.NumberFormatId.Value);
                    }
                }
                if (exist)
                {
                    // A match needs no new id, so the gathered ids are discarded.
                    existingIds.Clear();
                    break;
                }
            }

            if (numberingFormat == null)
            {
                NumberingFormat numberingFormt = new NumberingFormat();
                // The new id is one above the largest id used by any cell format: ids 0, 14 and
                // 164 give 165, and no ids give 1.
                numberingFormt.NumberFormatId = existingIds.Count > 0 ? existingIds.Max() + 1 : 1;  //build-in format id: 0-163
                numberingFormt.FormatCode = StringValue.FromString(formatCode);
                numberingFormat = numberingFormt;  // maintain a value for use later, in the next statement
                stylesPart.Stylesheet.NumberingFormats.Append(numberingFormat);
                // Count is kept equal to the number of child formats.
                stylesPart.Stylesheet.NumberingFormats.Count = UInt32Value.FromUInt32((uint)stylesPart.Stylesheet.NumberingFormats.ChildElements.Count);
            }

            // The new CellFormat goes last, and its position is used as the StyleIndex at the end.
            CellFormat cellFormat = new CellFormat
            {
                NumberFormatId = numberingFormat.NumberFormatId,
                ApplyNumberFormat = BooleanValue.FromBoolean(true)
            };
            stylesPart.Stylesheet.CellFormats.AppendChild(cellFormat);
            stylesPart.Stylesheet.CellFormats.Count = UInt32Value.FromUInt32((uint)stylesPart.Stylesheet.CellFormats.ChildElements.Count);
            // Save runs before the font, fill, border and alignment values below are set on the
            // new format.
            stylesPart.Stylesheet.Save();

            Cell cell = GetCell(holder.Worksheet, ToColumnName(holder.ColStart), Convert.ToUInt32(holder.RowStart));

            if (cell != null)
            {
                // An unstyled cell gets entry 0 for font, fill, border and cell style.
                if (cell.StyleIndex == null)
                {
                    cellFormat.FontId = UInt32Value.FromUInt32(0);
                    cellFormat.FillId = UInt32Value.FromUInt32(0);
                    cellFormat.BorderId = UInt32Value.FromUInt32(0);
                    cellFormat.FormatId = UInt32Value.FromUInt32(0);
                    cellFormat.ApplyFont = BooleanValue.FromBoolean(true);
                }
                else
                {
                    // Copying the old format's fields makes the number format the only change to
                    // the cell's look.
                    Int32 stylesheetIndex = (Int32)(cell.StyleIndex.Value);
                    CellFormat cf = (CellFormat)(stylesPart.Stylesheet.CellFormats.ElementAt(stylesheetIndex));
                    cellFormat.FontId = cf.FontId;
                    cellFormat.FillId = cf.FillId;
                    cellFormat.BorderId = cf.BorderId;
                    cellFormat.FormatId = cf.FormatId;
                    cellFormat.ApplyFont = cf.ApplyFont;
                    cellFormat.ApplyAlignment = cf.ApplyAlignment;

                    if (cf.Alignment != null)
                    {
                        // A new Alignment is built because an element already in the tree cannot
                        // be appended under a second parent.
                        Alignment alignment = new Alignment
                        {
                            Indent = cf.Alignment.Indent,
                            WrapText = cf.Alignment.WrapText,
                            Vertical = cf.Alignment.Vertical,
                            MergeCell = cf.Alignment.MergeCell,
                            Horizontal = cf.Alignment.Horizontal,
                            ShrinkToFit = cf.Alignment.ShrinkToFit,
                            ReadingOrder = cf.Alignment.ReadingOrder,
                            TextRotation = cf.Alignment.TextRotation,
                            RelativeIndent = cf.Alignment.RelativeIndent,
                            JustifyLastLine = cf.Alignment.JustifyLastLine
                        };
                        cellFormat.Append(alignment);
                    }
                }
                // Count minus one is the index of the CellFormat appended above.
                cell.StyleIndex = UInt32Value.FromUInt32((UInt32)(stylesPart.Stylesheet.CellFormats.ChildElements.Count - 1));
            }

        }

        /// <summary>
        /// Only the EntireRow and EntireColumn modes change anything; other copy modes leave the
        /// sheet as it was. A cell with no StyleIndex uses cell format 0.
        /// </summary>
        internal static void ClearFormats(ExcelRangeOoxmlHolder holder)
        {
            if (holder.CopyMode == CopyMode.EntireRow)
            {
                //For all cells in the range where the row is in the row range, set style to null
                var rowsToBeIterated = holder.Worksheet.Elements<SheetData>().FirstOrDefault().Elements<Row>()
                        .Where(r => r.RowIndex >= holder.RowStart && r.RowIndex <= holder.RowEnd);
                // Rows are selected when their RowIndex lies from RowStart to RowEnd, both
                // included.
                foreach (Row r in rowsToBeIterated)
                {
                    foreach(Cell c in r.Elements<Cell>())
                    {
                        if (c.StyleIndex != null)
                            c.StyleIndex = null;
                    }

                }
            }
            else if (holder.CopyMode == CopyMode.EntireColumn)
            {
                // The column of each cell comes from its reference through GetColumnIndex, then
                // goes through a column number and back to a name before being compared with the
                // names for ColStart and ColEnd.
                var cellsToBeIterated = holder.Worksheet.Elements<SheetData>().FirstOrDefault().Descendants<Cell>()
                    .Where(c => ToColumnName(ToColumnNumber(GetColumnIndex(c.CellReference.Value))) == ToColumnName(holder.ColStart) || ToColumnName(ToColumnNumber(GetColumnIndex(c.CellReference.Value))) == ToColumnName(holder.ColEnd));
                // ToList fixes the set of cells before any StyleIndex is changed.
                foreach (Cell c in cellsToBeIterated.ToList())
                {
                    if (c.StyleIndex != null)
                        c.StyleIndex = null;
                }
                var cols = holder.Worksheet.Elements<Columns>().FirstOrDefault();
                // Count() here counts the child Column elements. Only column definitions that lie
                // wholly between ColStart and ColEnd lose their Style; a definition that reaches
                // past either end is kept.
                if (cols != null && cols.Count() > 0)
                {
                    var colsToBeIterated = holder.Worksheet.Elements<Columns>().FirstOrDefault().Descendants<DocumentFormat.OpenXml.Spreadsheet.Column>()
                        .Where(c => c.Min >= holder.ColStart && c.Max <= holder.ColEnd);
                    colsToBeIterated.ToList().ForEach(c => c.Style = null);
                }
            }
        }
        #endregion
    }
}
