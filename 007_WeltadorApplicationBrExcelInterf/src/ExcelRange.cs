/*
 * Wraps a rectangular block of worksheet cells, held as an ExcelRangeOoxmlHolder (worksheet, row
 * and column bounds, optional cell address), behind the IExcelRange interface. Most reads and
 * edits go straight to ExcelRangeUtilOoxml, which works on the OpenXML worksheet held in that
 * holder. A range is either one area, or a composite built from a list of ranges; when that list
 * is non-empty, addresses, merging, enumeration, copying and the entire-row and entire-column
 * views work area by area. Copy picks a whole-row, whole-column or cell path from the
 * destination's CopyMode, and the whole-row and whole-column paths rebuild the sheet's rows in
 * ascending order. The last three mapping methods place design-sheet cells, rows or columns in an
 * expanded report, using an expansion map inside its bounds and a size offset beyond them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.ExcelInterface.Ooxml;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml;
using Weltador.Application.Br.ExcelInterface.Ooxml.Range;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Util.Common;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
    /// <summary>
    /// One instance serves as a single cell, a block, whole rows or columns, or a multi-area
    /// selection, depending on the holder's RangeType and CopyMode and on whether RangeList is
    /// filled.
    /// </summary>
    public class ExcelRange : IExcelRange, IEnumerable, IExcelBase
    {
        /// <summary>
        /// Holds the sheet and the 1-based bounds that every delegated call reads, so changing
        /// these bounds moves the range for all members at once.
        /// </summary>
        private ExcelRangeOoxmlHolder ooxmlRangeHolder;
        /// <summary>
        /// An empty list marks a single-area range, and many members test Count &gt; 0 to choose
        /// the multi-area path. A non-empty list makes this range a composite of the listed areas.
        /// </summary>
        private List<ExcelRange> rangeList = new List<ExcelRange>();

        /// <summary>
        /// Keeps the caller's holder by reference, so later changes to that holder also show up in
        /// this range.
        /// </summary>
        public ExcelRange(ExcelRangeOoxmlHolder ooxmlRangeHolder)
        {
            this.ooxmlRangeHolder = ooxmlRangeHolder;
        }

        /// <summary>
        /// Builds a composite whose bounds run from the first area's top-left to the last area's
        /// bottom-right, so the list is expected in reading order and must hold at least one range,
        /// since list[0] is read. For example, areas A1:B2 then D5:E6 give rows 1 to 6 and columns
        /// 1 to 5.
        /// </summary>
        public ExcelRange(List<ExcelRange> list)
        {
            // Stores the caller's list itself, not a copy, so areas added to that list later also
            // become part of this range.
            RangeList = list;
            ooxmlRangeHolder = new ExcelRangeOoxmlHolder
            {
                Worksheet = list[0].ooxmlRangeHolder.Worksheet,
                RowStart = list[0].ooxmlRangeHolder.RowStart,
                RowEnd = list[list.Count - 1].ooxmlRangeHolder.RowEnd,
                ColStart = list[0].ooxmlRangeHolder.ColStart,
                ColEnd = list[list.Count - 1].ooxmlRangeHolder.ColEnd
            };

            // Collects only the areas that carry a cell address; areas known only by their bounds
            // add nothing to the joined address.
            List<string> cellAddressList = new List<string>();
            foreach(ExcelRange r in list)
            {
                if(!string.IsNullOrEmpty(r.ooxmlRangeHolder.CellAddress))
                    cellAddressList.Add(r.ooxmlRangeHolder.CellAddress);
            }
            // When no area has an address, the composite's CellAddress stays unset rather than
            // becoming an empty joined string.
            if (cellAddressList.Count > 0)
                ooxmlRangeHolder.CellAddress = string.Join(StringUtil.ReportExpandListSep, cellAddressList);
        }

        /// <summary>
        /// Row and Column are the 1-based top-left corner; for a composite they come from the first
        /// area.
        /// </summary>
        public int Row { get { return ooxmlRangeHolder.RowStart; } }

        public int Column { get { return ooxmlRangeHolder.ColStart; } }

        public void RemoveInvalidWeltadorFunction()
        {

        }

        public object Value2
        {
            get
            {
                // Reads the values of the whole block through the holder; the shape of the result
                // is decided by ExcelRangeUtilOoxml.
                return ExcelRangeUtilOoxml.ReadItems(ooxmlRangeHolder, ExcelValueMode.Value2);
            }

            set
            {
                // A single string or number is spread to every cell of the block. The array is 1-based in
                // both dimensions, like the arrays the spreadsheet program exchanges. For example,
                // a 2x3 block gets six copies, at [1,1] through [2,3].
                if (value is string || value is ValueType)
                {
                    int rows = ooxmlRangeHolder.RowEnd - ooxmlRangeHolder.RowStart + 1;
                    int cols = ooxmlRangeHolder.ColEnd - ooxmlRangeHolder.ColStart + 1;
                    var items = Array.CreateInstance(typeof(object), new int[] { rows, cols }, new int[] { 1, 1 });
                    for(int i = 1; i <= rows; ++i)
                    {
                        for(int j = 1; j <= cols; ++j)
                        {
                            items.SetValue(value, i, j);
                        }
                    }
                    // The 1-based array is cast to object[,] so the same two-dimensional overload
                    // of SetItems is used as for arrays passed in directly.
                    ExcelRangeUtilOoxml.SetItems(ooxmlRangeHolder, (object[,])items);
                }
                else
                    ExcelRangeUtilOoxml.SetItems(ooxmlRangeHolder, (dynamic)value);
            }
        }
        public object Formula
        {
            get
            {
                return ExcelRangeUtilOoxml.ReadItems(ooxmlRangeHolder, ExcelValueMode.Formula);
            }

            set
            {
                // Only a string is spread to every cell here. A number or any other value is
                // passed through unchanged, so it must already be in a shape that a SetItems
                // overload accepts.
                if (value is string)
                {
                    int rows = ooxmlRangeHolder.RowEnd - ooxmlRangeHolder.RowStart + 1;
                    int cols = ooxmlRangeHolder.ColEnd - ooxmlRangeHolder.ColStart + 1;
                    var items = Array.CreateInstance(typeof(object), new int[] { rows, cols }, new int[] { 1, 1 });
                    for (int i = 1; i <= rows; ++i)
                    {
                        for (int j = 1; j <= cols; ++j)
                        {
                            items.SetValue(value, i, j);
                        }
                    }
                    ExcelRangeUtilOoxml.SetItems(ooxmlRangeHolder, (object[,])items);
                }
                else
                    ExcelRangeUtilOoxml.SetItems(ooxmlRangeHolder, (dynamic)value);
            }
        }
        public string NumberFormat
        {
            get
            {
                return ExcelRangeUtilOoxml.GetNumberFormat(ooxmlRangeHolder);
            }

            set
            {
                ExcelRangeUtilOoxml.SetNumberFormat(ooxmlRangeHolder, value);
            }
        }

        /// <summary>
        /// Each call builds a new ExcelAreas from the list of sub-ranges that ExcelRangeUtilOoxml
        /// derives from the holder.
        /// </summary>
        public IExcelAreas Areas
        {
            get
            {
                return new ExcelAreas(ExcelRangeUtilOoxml.GetExcelRangeList(ooxmlRangeHolder));
            }
        }

        /// <summary>
        /// The result is what AddRowRangeToOutput enumerates, one range per row.
        /// </summary>
        public IExcelRange Rows
        {
            get
            {

                // Copy and return as ExcelRange
                return ExcelRangeUtilOoxml.GetRowsColumns(ooxmlRangeHolder, RangeType.Rows);
            }
        }

        /// <summary>
        /// The setter also dispatches through dynamic, so the height's run-time type picks the
        /// SetRowHeight overload.
        /// </summary>
        public object RowHeight
        {
            get
            {
                return ExcelRangeUtilOoxml.GetRowHeight(ooxmlRangeHolder);
            }

            set
            {
                ExcelRangeUtilOoxml.SetRowHeight(ooxmlRangeHolder, (dynamic)value);
            }
        }

        public IExcelRange Columns
        {
            get
            {
                // Copy and return as ExcelRange
                return ExcelRangeUtilOoxml.GetRowsColumns(ooxmlRangeHolder, RangeType.Columns);
            }
        }

        public void UnMerge()
        {
            ExcelRangeUtilOoxml.UnMergeCells(ooxmlRangeHolder);
        }

        public void ClearFormats()
        {
            ExcelRangeUtilOoxml.ClearFormats(ooxmlRangeHolder);
        }

        /// <summary>
        /// Passing true asks Ungroup to clear outlines at this level and below, while Ungroup()
        /// passes false.
        /// </summary>
        public void ClearOutline()
        {
            // Clear outline on same level or below
            ExcelRangeUtilOoxml.Ungroup(ooxmlRangeHolder, true);
        }

        /// <summary>
        /// Finds the sheet's MergeCells element or creates one, merges each area (or the single
        /// area) into a dictionary, and then writes that dictionary back as the element's whole
        /// content.
        /// </summary>
        public void Merge()
        {
            //Create the MergeCells to which we will add the ranges.
            MergeCells mergeCells = ooxmlRangeHolder.Worksheet.Elements<MergeCells>().FirstOrDefault();
            Dictionary<string, string> mergeDictionary = new Dictionary<string, string>();

            // A new MergeCells element must sit after the elements listed below and before the
            // later ones in the worksheet schema order. GetPreceedingElement picks the element it
            // goes after, from the types listed.
            if (mergeCells == null)
            {
                mergeCells = new MergeCells();

                //We need to insert the MergeCells at the appropriate location.
                var elements = new List<Type>() {
                        typeof(CustomSheetViews),
                        typeof(DataConsolidate),
                        typeof(SortState),
                        typeof(AutoFilter),
                        typeof(Scenarios),
                        typeof(ProtectedRanges),
                        typeof(SheetProtection),
                        typeof(SheetCalculationProperties),
                        typeof(SheetData) };
                var preceedingElement = ExcelRangeUtilOoxml.GetPreceedingElement(ooxmlRangeHolder.Worksheet.WorksheetPart, elements);
                ooxmlRangeHolder.Worksheet.InsertAfter(mergeCells, preceedingElement);
            }

            // For a composite, each area is merged on its own, so A1:B1,A3:B3 gives two merges and
            // not one block spanning rows 1 to 3.
            if (rangeList.Count > 0)
            {
                foreach (ExcelRange r in rangeList)
                    ExcelRangeUtilOoxml.MergeCells(r.ContextObject as ExcelRangeOoxmlHolder, mergeDictionary);
            }
            else
                ExcelRangeUtilOoxml.MergeCells(ooxmlRangeHolder, mergeDictionary);

            // The element's old children are replaced by the dictionary's XML strings, joined with
            // no separator, so the merges written are exactly those the dictionary holds after the
            // calls above.
            mergeCells.InnerXml = string.Join(string.Empty, mergeDictionary.Values);
        }

        public void AutoFit()
        {
        }

        /// <summary>
        /// Builds a composite whose RangeList holds the cells that GetCells returns.
        /// AddCellRangeToOutput enumerates that list to visit cells one by one.
        /// </summary>
        public IExcelRange Cells
        {
            get
            {
                return new ExcelRange(ExcelRangeUtilOoxml.GetCells(this));
            }
        }

        /// <summary>
        /// Keeps the row bounds and widens the columns to 1 through MaxColCount. The EntireRow
        /// CopyMode makes a later Copy on the result take the whole-row path.
        /// </summary>
        public IExcelRange EntireRow
        {
            get
            {
                ExcelRangeOoxmlHolder entireRowHolder = null;
                // A composite gives one entire-row area per sub-range, joined again through the
                // list constructor, so rows 2 and 5 of a two-area range stay separate areas.
                if (RangeList.Count > 0)
                {
                    List<ExcelRange> list = new List<ExcelRange>();
                    foreach (ExcelRange range in RangeList)
                    {
                        entireRowHolder = new ExcelRangeOoxmlHolder()
                        {
                            RowStart = range.ooxmlRangeHolder.RowStart,
                            RowEnd = range.ooxmlRangeHolder.RowEnd,
                            CopyMode = CopyMode.EntireRow,
                            RangeType = RangeType.EntireRow,
                            ColStart = 1,
                            ColEnd = ExcelRangeUtilOoxml.MaxColCount,
                            Worksheet = range.ooxmlRangeHolder.Worksheet
                        };

                        list.Add(new ExcelRange(entireRowHolder));

                    }

                    return new ExcelRange(list);
                }
                else
                {
                    entireRowHolder = new ExcelRangeOoxmlHolder()
                    {
                        RowStart = ooxmlRangeHolder.RowStart,
                        RowEnd = ooxmlRangeHolder.RowEnd,
                        CopyMode = CopyMode.EntireRow,
                        RangeType = RangeType.EntireRow,
                        ColStart = 1,
                        ColEnd = ExcelRangeUtilOoxml.MaxColCount,
                        Worksheet = ooxmlRangeHolder.Worksheet
                    };

                    return new ExcelRange(entireRowHolder);
                }
            }
        }

        public IExcelWorksheet Worksheet
        {
            get
            {
                return new ExcelWorksheet(ooxmlRangeHolder.Worksheet);
            }
        }

        /// <summary>
        /// A composite's address is each area's address joined with commas, for example
        /// "A1:B2,D5:E6".
        /// </summary>
        public string Address
        {
            get
            {
                if (RangeList.Count > 0)
                {
                    List<string> addressList = new List<string>();
                    RangeList.ForEach(range => addressList.Add(ExcelRangeUtilOoxml.GetAddress(range.ooxmlRangeHolder)));
                    return string.Join(",", addressList);
                }
                else
                    return ExcelRangeUtilOoxml.GetAddress(ooxmlRangeHolder);
            }
        }

        /// <summary>
        /// Gives the same result as Address, built the same way.
        /// </summary>
        public string AddressLocal
        {
            get
            {
                if (RangeList.Count > 0)
                {
                    List<string> addressList = new List<string>();
                    RangeList.ForEach(range => addressList.Add(ExcelRangeUtilOoxml.GetAddress(range.ooxmlRangeHolder)));
                    return string.Join(",", addressList);
                }
                else
                    return ExcelRangeUtilOoxml.GetAddress(ooxmlRangeHolder);
            }
        }

        /// <summary>
        /// Puts the worksheet name and StringUtil.PrintAreaSheetNameSeparator before each area's
        /// address, and joins the areas with commas.
        /// </summary>
        public string AddressNameRange
        {
            get
            {
                var worksheetName = ((IExcelWorksheet)this.Parent).Name;
                // The name is quoted only when it holds whitespace, so "My Sheet" becomes "'My
                // Sheet'" while "Data" stays bare; a null name stays null.
                var sheetName = worksheetName != null && worksheetName.Any(char.IsWhiteSpace) ? "'" + worksheetName + "'" : worksheetName;
                var sheetNameWithSeparator = sheetName + StringUtil.PrintAreaSheetNameSeparator;
                if (RangeList.Count > 0)
                {
                    List<string> addressList = new List<string>();
                    RangeList.ForEach(range => addressList.Add(sheetNameWithSeparator + ExcelRangeUtilOoxml.GetAddress(range.ooxmlRangeHolder)));
                    return string.Join(",", addressList);
                }
                else
                    return sheetNameWithSeparator + ExcelRangeUtilOoxml.GetAddress(ooxmlRangeHolder);
            }
        }

        /// <summary>
        /// Each call wraps the worksheet in a new ExcelWorksheet, so two reads give different
        /// objects over the same sheet.
        /// </summary>
        public object Parent
        {
            get
            {
                return new ExcelWorksheet(ooxmlRangeHolder.Worksheet);
            }
        }

        public string Name
        {
            get
            {
                return ExcelRangeUtilOoxml.GetWorksheetName(ooxmlRangeHolder);
            }
        }

        public int Count
        {
            get
            {
                return ExcelRangeUtilOoxml.GetCount(ooxmlRangeHolder);
            }
        }

        /// <summary>
        /// Keeps the column bounds and widens the rows to 1 through MaxRowCount, one area per
        /// sub-range for a composite. The EntireColumn CopyMode sends a later Copy down the column
        /// path.
        /// </summary>
        public IExcelRange EntireColumn
        {
            get
            {
                ExcelRangeOoxmlHolder holder = null;
                if (RangeList.Count > 0)
                {
                    List<ExcelRange> list = new List<ExcelRange>();

                    foreach (ExcelRange range in RangeList)
                    {
                        holder = new ExcelRangeOoxmlHolder()
                        {
                            RowStart = 1,
                            RowEnd = ExcelRangeUtilOoxml.MaxRowCount,
                            CopyMode = CopyMode.EntireColumn,
                            RangeType = RangeType.EntireColumn,
                            ColStart = range.ooxmlRangeHolder.ColStart,
                            ColEnd = range.ooxmlRangeHolder.ColEnd,
                            Worksheet = range.ooxmlRangeHolder.Worksheet
                        };
                        list.Add(new ExcelRange(holder));

                    }

                    return new ExcelRange(list);
                }
                else
                {
                    holder = new ExcelRangeOoxmlHolder()
                    {
                        RowStart = 1,
                        RowEnd = ExcelRangeUtilOoxml.MaxRowCount,
                        CopyMode = CopyMode.EntireColumn,
                        RangeType = RangeType.EntireColumn,
                        ColStart = ooxmlRangeHolder.ColStart,
                        ColEnd = ooxmlRangeHolder.ColEnd,
                        Worksheet = ooxmlRangeHolder.Worksheet
                    };
                    return new ExcelRange(holder);
                }
            }
        }

        public IExcelInterior Interior
        {
            get { throw new NotSupportedException(); }
        }

        public IExcelBorders Borders
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Callers such as Copy, Merge and FindNext cast this back to ExcelRangeOoxmlHolder to
        /// reach another range's sheet and bounds.
        /// </summary>
        public object ContextObject
        {
            get
            {
                return ooxmlRangeHolder;
            }
        }

        public object Top
        {
            get
            {
                return ExcelRangeUtilOoxml.GetTopCordinate(ooxmlRangeHolder);
            }
        }

        /// <summary>
        /// Estimates the horizontal offset in points of the range's first column by adding the
        /// widths of the columns to its left. For example, with Column 5 and one custom-width
        /// element for columns 2 to 3 of width 10, that element adds 10*2*5.251 = 105.02. The two
        /// columns left uncovered add 2*48 = 96, giving 201.02.
        /// </summary>
        public object Left
        {
            get
            {
                double width = 0;
                double DefaultWidthToPointConversion = 5.251;
                double DefaultHeight = 48;
                // Only columns 1 to Column-1 count, so a range starting in column 1 gives 0.
                int remainingColumns = Column - 1;
                int calculatedColumns = 0;
                int endColumn = Column;

                // Get the columns from the worksheet
                var columns = ooxmlRangeHolder.Worksheet.Elements<Columns>().FirstOrDefault()?.Elements<DocumentFormat.OpenXml.Spreadsheet.Column>();
                if (columns != null)
                {
                    foreach (var column in columns)
                    {
                        // Elements without a custom width are skipped, and their columns fall into
                        // the 48-point share added after the loop.
                        if (column.CustomWidth != null && column.CustomWidth.Value)
                        {
                            // Covers elements that lie wholly left of the range's first column.
                            if ((uint)column.Min < endColumn && (uint)column.Max < endColumn)
                            {
                                if (column.Min.Equals(column.Max))
                                {
                                    // Add the width of the column
                                    width += ((double)column.Width) * DefaultWidthToPointConversion;
                                    calculatedColumns++;
                                }
                                else
                                {
                                    // An element covering a span of columns counts each one; Min 2
                                    // and Max 4 give a repeat count of 3.
                                    int repeatCount = Convert.ToInt32(column.Max.Value) - Convert.ToInt32(column.Min.Value) + 1;
                                    width += ((double)column.Width) * repeatCount * DefaultWidthToPointConversion;
                                    calculatedColumns += repeatCount;
                                }
                            }
                            else if ((uint)column.Min < endColumn && (uint)column.Max >= endColumn)
                            {
                                // Covers an element that starts left of the range and runs into or
                                // past it. Only its columns before endColumn count, so Min 3 with
                                // endColumn 5 counts columns 3 and 4.
                                int repeatCount = endColumn - Convert.ToInt32(column.Min.Value);
                                width += ((double)column.Width) * repeatCount * DefaultWidthToPointConversion;
                                calculatedColumns += repeatCount;
                            }
                        }

                    }
                }
                // Calculate width for remaining columns
                width += ((remainingColumns - calculatedColumns) * DefaultHeight);

                return width;
            }
        }

        /// <summary>
        /// XlShiftUp deletes the rows of the range. Every other direction deletes the columns.
        /// </summary>
        public void Delete(XlDeleteShiftDirection direction)
        { 
           if(direction == XlDeleteShiftDirection.XlShiftUp )
                ExcelRangeUtilOoxml.DeleteRows(ooxmlRangeHolder);
           else
                ExcelRangeUtilOoxml.DeleteColumns(ooxmlRangeHolder);
        }

        /// <summary>
        /// Writes an empty string into every cell through the Value2 setter, so values are cleared
        /// while the cells themselves stay in place.
        /// </summary>
        public void Delete()
        {
            Value2 = "";
        }

        public IExcelRange Find(string formula)
        {
            return ExcelRangeUtilOoxml.Find(ooxmlRangeHolder, formula);
        }

        /// <summary>
        /// The cell to continue from must be backed by an ExcelRangeOoxmlHolder; any other
        /// ContextObject reaches FindNext as null.
        /// </summary>
        public IExcelRange FindNext(IExcelRange nextCell)
        {
            return ExcelRangeUtilOoxml.FindNext(ooxmlRangeHolder, (nextCell.ContextObject as ExcelRangeOoxmlHolder));
        }

        public int GetColumnCount()
        {
            return ooxmlRangeHolder.ColEnd - ooxmlRangeHolder.ColStart + 1;
        }

        /// <summary>
        /// Enumerates the sub-ranges, so a single-area range with an empty list yields nothing,
        /// while a RangeList set to null throws.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            if (RangeList == null)
            {
                throw new InvalidOperationException();
            }

            return RangeList.GetEnumerator();
        }

        /// <summary>
        /// The index is read as a row number for a Rows range and as a column number for a Columns
        /// range; the new holder sets only those bounds. Any other RangeType gives null.
        /// </summary>
        public object GetItem(int row)
        {
            if(ooxmlRangeHolder.RangeType == RangeType.Rows)
            {
                return new ExcelRange(new ExcelRangeOoxmlHolder
                {
                    Worksheet = ooxmlRangeHolder.Worksheet,
                    RowStart = row,
                    RowEnd = row,
                    RangeType = RangeType.Rows,
                    CopyMode = CopyMode.EntireRow
                });
            }
            else if(ooxmlRangeHolder.RangeType == RangeType.Columns)
            {
                return new ExcelRange(new ExcelRangeOoxmlHolder
                {
                    Worksheet = ooxmlRangeHolder.Worksheet,
                    ColStart = row,
                    ColEnd = row,
                    RangeType = RangeType.Columns,
                    CopyMode = CopyMode.EntireColumn
                });
            }
            return null;
        }

        public void Clear()
        {
            ExcelRangeUtilOoxml.ClearAll(ooxmlRangeHolder);
        }

        public object Insert(XlInsertShiftDirection direction)
        {
            if (direction == XlInsertShiftDirection.XlShiftDown)
            {
                return ExcelRangeUtilOoxml.InsertRows(ooxmlRangeHolder);
            }
            else
                return ExcelRangeUtilOoxml.InsertColumns(ooxmlRangeHolder);
        }

        /// <summary>
        /// This range is the destination and the argument is the source, which must be an
        /// ExcelRange because its RangeList is read directly.
        /// </summary>
        public void Copy(IExcelRange range, bool autoGenStructRepeaters = false)
        {
            if (ooxmlRangeHolder.CopyMode == CopyMode.EntireRow)
            {
                // Rows produced by the copy are gathered in a SortedDictionary keyed by uint, so
                // they can be written back in ascending key order.
                var updatedPartsDict = new SortedDictionary<uint, Row>();
                List<ExcelRange> srcRangeList = (range as ExcelRange).RangeList;
                bool areRowsUpdated = false;
                if (srcRangeList.Count > 0)
                {
                    foreach (ExcelRange rr in srcRangeList)
                        ExcelRangeUtilOoxml.CopyEntireRow(ooxmlRangeHolder
                            , rr.ContextObject as ExcelRangeOoxmlHolder
                            , updatedPartsDict
                            , autoGenStructRepeaters
                            , ref areRowsUpdated);
                }
                else
                    ExcelRangeUtilOoxml.CopyEntireRow(ooxmlRangeHolder
                        , range.ContextObject as ExcelRangeOoxmlHolder
                        , updatedPartsDict
                        , autoGenStructRepeaters
                        , ref areRowsUpdated);

                // The sheet's Row elements are all removed and then replaced by the gathered rows
                // in key order. Spreadsheet rows must appear in ascending order, so this puts rows
                // inserted in the middle back into their place.
                OpenXmlElement sheetData = (range.ContextObject as ExcelRangeOoxmlHolder).Worksheet.Elements<SheetData>().FirstOrDefault();
                sheetData.RemoveAllChildren<Row>();
                sheetData.Append(updatedPartsDict.Values);
            }
            else if (ooxmlRangeHolder.CopyMode == CopyMode.EntireColumn)
            {
                var updatedPartsDict = new SortedDictionary<uint, Row>();
                List<ExcelRange> srcRangeList = (range as ExcelRange).RangeList;
                if (srcRangeList.Count > 0)
                {
                    foreach (ExcelRange rr in srcRangeList)
                    {
                        // Column width definitions are carried over for each source area before
                        // its cells are copied.
                        ApplyEntireColumnStyle(this.ooxmlRangeHolder, rr.ContextObject as ExcelRangeOoxmlHolder);
                        ExcelRangeUtilOoxml.CopyEntireColumn(ooxmlRangeHolder
                            , rr.ContextObject as ExcelRangeOoxmlHolder
                            , updatedPartsDict);
                    }
                }
                else
                {
                    ApplyEntireColumnStyle(this.ooxmlRangeHolder, range.ContextObject as ExcelRangeOoxmlHolder);
                    ExcelRangeUtilOoxml.CopyEntireColumn(ooxmlRangeHolder
                        , range.ContextObject as ExcelRangeOoxmlHolder
                        , updatedPartsDict);
                }

                OpenXmlElement sheetData = (range.ContextObject as ExcelRangeOoxmlHolder).Worksheet.Elements<SheetData>().FirstOrDefault();
                sheetData.RemoveAllChildren<Row>();
                sheetData.Append(updatedPartsDict.Values);
            }
            else
            {
                // The cell path chooses its copy routine from the shapes of the source and
                // destination blocks.
                ExcelRangeOoxmlHolder srcHolder = range.ContextObject as ExcelRangeOoxmlHolder;
                // Copy data to given destination
                int destRows = ooxmlRangeHolder.RowEnd - ooxmlRangeHolder.RowStart + 1;
                int destCols = ooxmlRangeHolder.ColEnd - ooxmlRangeHolder.ColStart + 1;

                // Source Values
                int srcRows = srcHolder.RowEnd - srcHolder.RowStart + 1;
                int srcCols = srcHolder.ColEnd - srcHolder.ColStart + 1;

                // A single row on both sides takes the column-wise routine, and a single column on
                // both sides the row-wise one. For example, destination A1:D1 with source A5:C5
                // gives 1 row and 4 columns against 1 row and 3 columns, so CopyCellsColumnwise
                // runs. Any other shape, such as a 2x2 block, goes to CopyArea.
                if (destRows == 1 && destCols > 1 && srcRows == 1 && srcCols > 1) // Copy, copyrowwise for repeat col structures
                    ExcelRangeUtilOoxml.CopyCellsColumnwise(ooxmlRangeHolder, range.ContextObject as ExcelRangeOoxmlHolder);
                else if (destRows > 1 && destCols == 1 && srcRows > 1 && srcCols == 1) // Copy, copycolwise for repeat row structures
                    ExcelRangeUtilOoxml.CopyCellsRowwise(ooxmlRangeHolder, range.ContextObject as ExcelRangeOoxmlHolder);
                else
                    ExcelRangeUtilOoxml.CopyArea(ooxmlRangeHolder, range.ContextObject as ExcelRangeOoxmlHolder);
            }
        }

        /// <summary>
        /// Clones the Column definitions of the first holder's column span onto the second holder's
        /// columns. Each clone keeps its offset from the start of the span.
        /// </summary>
        internal void ApplyEntireColumnStyle(ExcelRangeOoxmlHolder srcHolder, ExcelRangeOoxmlHolder destHolder)
        {
            UInt32Value colStart = new UInt32Value((uint)destHolder.ColStart);
            UInt32Value colEnd = new UInt32Value((uint)destHolder.ColEnd);

            Columns srcColumnsElement = srcHolder.Worksheet.Elements<Columns>().FirstOrDefault();
            Columns destColumnsElement = destHolder.Worksheet.Elements<Columns>().FirstOrDefault();

            // Only Column elements lying wholly inside the source span are taken; an element that
            // reaches past either edge is not copied.
            if (srcColumnsElement != null && srcColumnsElement.Count() > 0)
            {
                List<DocumentFormat.OpenXml.Spreadsheet.Column> columnsToAppend =
                    srcColumnsElement.Descendants<Column>()
                    .Where(c => c.Min.Value >= srcHolder.ColStart && c.Max.Value <= srcHolder.ColEnd)
                    .ToList();

                foreach (Column column in columnsToAppend)
                {
                    var newColumnElement = column.CloneNode(true) as Column;

                    // With a source starting at column 2, an element for columns 3 to 4 has
                    // offsets 1 and 2. With colStart 7 it becomes 8 to 9.
                    int offsetColStart = Convert.ToInt32(newColumnElement.Min.Value) - srcHolder.ColStart;
                    int offsetColEnd = Convert.ToInt32(newColumnElement.Max.Value) - srcHolder.ColStart;

                    newColumnElement.Min = colStart + (uint)offsetColStart;
                    newColumnElement.Max = colStart + (uint)offsetColEnd;

                    destColumnsElement.AppendChild<DocumentFormat.OpenXml.Spreadsheet.Column>(newColumnElement);
                }

                columnsToAppend.Clear();
            }
        }

        public bool MergeCells
        {
            get
            {
                return ExcelRangeUtilOoxml.IsMergedCell(ooxmlRangeHolder);
            }
        }

        /// <summary>
        /// Looks up the merge that holds this range's cell address. If there is one, the returned
        /// range carries only the worksheet and the merge reference, with no row or column bounds;
        /// an unmerged cell gives null.
        /// </summary>
        public IExcelRange MergeArea
        {
            get
            {
                MergeCell mergeCell = ExcelRangeUtilOoxml.IsMergedCell(ooxmlRangeHolder.CellAddress, ooxmlRangeHolder.Worksheet);
                if (mergeCell != null)
                    return new ExcelRange(new ExcelRangeOoxmlHolder { Worksheet = ooxmlRangeHolder.Worksheet, CellAddress = mergeCell.Reference.Value });

                return null;
            }
        }

        public IExcelPivotTable Table(Object rowInput, Object colInput)
        {
            throw new NotSupportedException();
        }

        public void Ungroup()
        {
            ExcelRangeUtilOoxml.Ungroup(ooxmlRangeHolder,false);
        }

        public void Copy()
        {
            throw new NotSupportedException();
        }

        public void PasteFormats()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Rows and Columns ranges clear their whole rows or columns; every other RangeType clears
        /// only the cells of the block.
        /// </summary>
        public void ClearContents()
        { 
            if (ooxmlRangeHolder.RangeType == RangeType.Rows)
            {
                ExcelRangeUtilOoxml.ClearEntireRowContents(ooxmlRangeHolder);
            }
            else if (ooxmlRangeHolder.RangeType == RangeType.Columns)
            {
                ExcelRangeUtilOoxml.ClearEntireColumnContents(ooxmlRangeHolder);
            }
            else
                ExcelRangeUtilOoxml.ClearCellContents(ooxmlRangeHolder);
        }

        public IExcelComment AddComment(string comment)
        {
            throw new NotSupportedException();
        }

        public IExcelComment Comment { get { throw new NotSupportedException(); } }

        public void PasteComments()
        {
            throw new NotSupportedException();
        }

        public int GetRowCount()
        {
            return ooxmlRangeHolder.RowEnd - ooxmlRangeHolder.RowStart + 1;
        }

        /// <summary>
        /// For a composite, each area's address is built with the same arguments and joined with
        /// commas. Each area takes the single-area path, since its own list is empty.
        /// </summary>
        public string GetAddress(int row, int column, XlReferenceStyle referenceStyle)
        {
            if (rangeList.Count > 0)
            {
                var combinedAddress = "";
                var isFirst = true;
                foreach (var r in rangeList)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                        combinedAddress = r.GetAddress(row, column, referenceStyle);
                    }
                    else
                    {
                        combinedAddress += "," + r.GetAddress(row, column, referenceStyle);
                    }
                }

                return combinedAddress;
            }

            return ExcelRangeUtilOoxml.GetAddress(row, column, referenceStyle, ooxmlRangeHolder);
        }

        public bool IsComObject()
        {
            return false;
        }

        public bool IsPivotCell()
        {
            return ExcelRangeUtilOoxml.IsPivotCell(ooxmlRangeHolder);
        }

        public IExcelPivotTable PivotTable
        {
            get
            {
                return new ExcelPivotTable(ExcelRangeUtilOoxml.GetPivotTable(ooxmlRangeHolder));
            }
        }

        /// <summary>
        /// Returns and replaces the list itself; no copy is made in either direction.
        /// </summary>
        public List<ExcelRange> RangeList
        {
            get
            {
                return rangeList;
            }
            set
            {
                rangeList = value;
            }
        }

        /// <summary>
        /// Returns 1 and releases nothing, matching IsComObject returning false for this
        /// workbook-file wrapper.
        /// </summary>
        public int ReleaseComObject()
        {
            return 1;
        }

        public int GetLastNonEmptyCell()
        {
            return ExcelRangeUtilOoxml.GetLastNonEmptyCell(ooxmlRangeHolder);
        }

        /// <summary>
        /// Takes the cell that carries the named style on the report book's hidden style sheet and
        /// copies its style onto this range. An unknown style name leaves the range unchanged.
        /// </summary>
        public void SetStyle(string styleName)
        {
            var styledRange = BrDesignTemplate.Instance.ReportBook.GetHiddenStyleSheet().GetStyledCell(styleName);
            if (styledRange is null)
                return;
            var styleHolder = styledRange.ContextObject as ExcelRangeOoxmlHolder;
            ExcelRangeUtilOoxml.CopyCellStyle(styleHolder, ooxmlRangeHolder);
        }

        public void InsertIndent(int indent)
        {
            ExcelRangeUtilOoxml.SetIndentation(ooxmlRangeHolder, indent);
        }

        public void SetOutlineLevel(int i)
        {
            ExcelRangeUtilOoxml.SetOutlineLevel(this.ooxmlRangeHolder, i);
            // Need to save to get updated content to the worksheet element.
            this.ooxmlRangeHolder.Worksheet.Save();
        }

        public void Group()
        {

        }

        public int GetFirstNonEmptyCell()
        {
            return ExcelRangeUtilOoxml.GetFirstNonEmptyCell(ooxmlRangeHolder);
        }

        /// <summary>
        /// A null style name only sets the indentation. An unknown name changes nothing at all, not
        /// even the indentation.
        /// </summary>
        public void SetStyleAndIndentation(string styleName, int indentation)
        {
            if (styleName == null)
            {
                InsertIndent(indentation);
                return;
            }

            var hiddenRange = BrDesignTemplate.Instance.ReportBook.GetHiddenStyleSheet().GetStyledCell(styleName);
            if (hiddenRange is null)
                return;

            var styleHolder = hiddenRange.ContextObject as ExcelRangeOoxmlHolder;
            ExcelRangeUtilOoxml.CopyCellStyle(styleHolder, ooxmlRangeHolder);

            // The style index of the style cell's first cell is passed on, so the indentation is
            // set together with that style on this range's first cell.
            var cell = ExcelRangeUtilOoxml.GetFirstCell(styleHolder);

            ExcelRangeUtilOoxml.SetIndentationForFirstCell(ooxmlRangeHolder, (int)cell.StyleIndex.Value, indentation);
            // Saving writes the changed cells back into the worksheet part, as in SetOutlineLevel.
            ooxmlRangeHolder.Worksheet.Save();
        }

        public void SetMissingStyleAndIndentation(string styleName, int indentation)
        {
        }

        /// <summary>
        /// Converts each cell of this design range to 0-based report positions and adds them to
        /// outputCellList. A cell inside the map's bounds takes the cell list stored in
        /// styleExpMap, or its own position when that entry is null.
        /// </summary>
        public void AddCellRangeToOutput(IVirtualExcelSheet vsheet, int mapRows, int mapCols, List<CellRef>[][] styleExpMap, List<CellRef> outputCellList)
        {
            foreach (var cell in (IEnumerable)this.Cells)
            {
                // Row and Column are 1-based while the map is 0-based, so row 1 reads index 0. A
                // cell must be inside the map in both dimensions to use it.
                if (((ExcelRange)cell).Row - 1 < mapRows && ((ExcelRange)cell).Column - 1 < mapCols)
                {
                    var mapLists = styleExpMap[((ExcelRange)cell).Row - 1][((ExcelRange)cell).Column - 1];
                    if (mapLists != null)
                        outputCellList.AddRange(mapLists);
                    else
                        outputCellList.Add(new CellRef(((ExcelRange)cell).Row - 1, ((ExcelRange)cell).Column - 1));
                }
                else
                {
                    // Report is expanding and design cell lies outside map size
                    var cellRef = new CellRef((((ExcelRange)cell).Row - 1) + (((ExcelRange)cell).Row - 1 < mapRows ? 0 : vsheet.ReportRowCount - vsheet.DesignRowCount), (((ExcelRange)cell).Column - 1) + (((ExcelRange)cell).Column - 1 < mapCols ? 0 : vsheet.ReportColCount - vsheet.DesignColCount));
                    // With mapRows 10, design 10 rows and report 25 rows, a 0-based cell at row
                    // 11, column 2 lies below the map. Its row is shifted by 25-10 to 26, while
                    // its column stays 2 because it is inside mapCols.
                    outputCellList.Add(cellRef);
                }
            }
        }

        /// <summary>
        /// Does the same for each row of this.Rows, using a per-row map. Every position has column
        /// 0.
        /// </summary>
        public void AddRowRangeToOutput(IVirtualExcelSheet vsheet, List<CellRef>[] rowExpMap, List<CellRef> outputCellList)
        {
            foreach (var row in (IEnumerable)this.Rows)
            {
                // With a map of 8 rows, design 8 rows and report 20, row 10 (index 9) is past the
                // map and becomes 9 + 12 = 21.
                if (((ExcelRange)row).Row - 1 < rowExpMap.Length)
                {
                    var mapLists = rowExpMap[((ExcelRange)row).Row - 1];
                    if (mapLists != null)
                        outputCellList.AddRange(mapLists);
                    else
                        outputCellList.Add(new CellRef(((ExcelRange)row).Row - 1, 0));
                }
                else
                {
                    // Report is expanding and design cell lies outside map size
                    var cellRef = new CellRef((((ExcelRange)row).Row - 1) + (vsheet.ReportRowCount - vsheet.DesignRowCount), 0);
                    outputCellList.Add(cellRef);
                }
            }
        }

        /// <summary>
        /// Does the same for each column of this.Columns, using a per-column map. Every position
        /// has row 0, and a column past the map is shifted by the report's extra column count.
        /// </summary>
        public void AddColRangeToOutput(IVirtualExcelSheet vsheet, List<CellRef>[] colExpMap, List<CellRef> outputCellList)
        {
            foreach (var column in (IEnumerable)this.Columns)
            {
                if (((ExcelRange)column).Column - 1 < colExpMap.Length)
                {
                    var mapLists = colExpMap[((ExcelRange)column).Column - 1];
                    if (mapLists != null)
                        outputCellList.AddRange(mapLists);
                    else
                        outputCellList.Add(new CellRef(0, ((ExcelRange)column).Column - 1));
                }
                else
                {
                    // Report is expanding and design cell lies outside map size
                    var cellRef = new CellRef(0, (((ExcelRange)column).Column - 1) + (vsheet.ReportColCount - vsheet.DesignColCount));
                    outputCellList.Add(cellRef);
                }
            }
        }

        public void Select()
        {
            
        }
    }
}
