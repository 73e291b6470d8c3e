/*
 * Turns the data sets in mDataSets into laid-out report sheets and writes their cell formulas to a
 * worksheet. CalcLayout clears the repeater caches and rebuilds repeaterCache. It then runs
 * IdentifySections on leaf, empty and local data sets before non-leaf ones, matching each data row
 * to row and column report sections through the keys that ReadKeys reads along the cached
 * repeaters, and finally sorts and sizes the sections. PrintReport walks the section trees with
 * PrintDisplayItems, builds each cell's text in PrintDisplayItem from direct values or range
 * references (named ranges for large ones), fills a virtual sheet from row 1, column 1, and then
 * adds server-generated-cell comments and data validation. GenerateRepeatingSheets and
 * AddSheetSlicerValues read the same data sets to make one sheet copy per repeating value and to
 * collect slicer value lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.Generation.BusinessObjects;
using Weltador.Application.Br.Util;
using Weltador.Application.Br.Util.Common;
using Weltador.Application.Br.Core;

namespace Weltador.Application.Br.Generation
{
    /// <summary>
    ///     Handles the generation of the report( offline)
    /// </summary>
    public class ReportGenerator : ReportGeneratorBase
    {
        /// <summary>
        /// Maps a key of (data set Id, design type as int, sheet name) to the repeaters that read
        /// that data set on that axis of that sheet. CalcLayout replaces it wholesale with
        /// GetRepeaterCache() before any identification. DefineSections and
        /// AddLeafValuesForStructureAllOption only look keys up, so a data set with no entry for an
        /// axis yields no sections on that axis.
        /// </summary>
        private Dictionary<Tuple<int, int, string>, List<IDesignSectionRepeater>> repeaterCache =
            new Dictionary<Tuple<int, int, string>, List<IDesignSectionRepeater>>();

        #region Constructors

        /// <summary>
        /// Does not assign mDataSets. CalcLayout, IdentifyFacts, GenerateRepeatingSheets and
        /// AddSheetSlicerValues all enumerate it, so it has to hold the data sets by the time any
        /// of them runs.
        /// </summary>
        public ReportGenerator()
        {
        }

        /// <summary>
        /// The dictionary is stored by reference, so data sets the caller adds or removes later are
        /// seen by every method that enumerates mDataSets.
        /// </summary>
        public ReportGenerator(Dictionary<int, IDataSet> sourceDataSets)
        {
            mDataSets = sourceDataSets;
        }

        #endregion Constructors

        #region Identification and Layout

        /// <summary>
        /// Appends one cell or one block to ranges as an int array in row-first order. The array is
        /// {row, col} when cellsInRange is 1 and {startRow, startCol, stopRow, stopCol} when it is
        /// above 1. A count of 0 or less adds nothing, which lets DefineRange call it before any
        /// run has started. Example: a run of 3 cells on row 5 from column 2 to column 4 arrives as
        /// (5, 2, 5, 4, 3) and becomes {5, 2, 5, 4}.
        /// </summary>
        private void AddRange(int startRow, int startCol, int stopRow, int stopCol, int cellsInRange, List<int[]> ranges)
        {
            // The limit checks run before cellsInRange is looked at, so an empty call made with
            // the -1 sentinels still passes: negative indexes are below any positive maximum.
            if (startCol > BrSystemTemplate.Instance.MaxColumns || stopCol > BrSystemTemplate.Instance.MaxColumns)
            {
                throw new ReportException(string.Format(Translations.Instance.MSGMAXCOLUMNS,
                    BrSystemTemplate.Instance.MaxColumns));
            }

            if (startRow > BrSystemTemplate.Instance.MaxRows || stopRow > BrSystemTemplate.Instance.MaxRows)
            {
                throw new ReportException(string.Format(Translations.Instance.MSGMAXROWS,
                    BrSystemTemplate.Instance.MaxRows));
            }

            // A single cell keeps the two-element form so that both DefineFormula overloads write
            // a lone cell address instead of a range from a cell to itself.
            if (cellsInRange == 1)
            {
                int[] range = { startRow, startCol };
                ranges.Add(range);
            }
            else if (cellsInRange > 1)
            {
                int[] range = { startRow, startCol, stopRow, stopCol };
                ranges.Add(range);
            }
        }

        /// <summary>
        /// Resets the per-repeater caches on both axes. Each design row and repeater is cast to its
        /// concrete DesignRow and DesignSectionRepeater class, so any other implementation of the
        /// interfaces makes this throw InvalidCastException.
        /// </summary>
        public void ClearCachedRepeaterInfo(IReportSheet reportSheet)
        {
            // Clear cache in repeaters so new values are identified during calculations.
            foreach (IDesignRow designRow in reportSheet.DesignSectionRows.DesignRows)
            {
                foreach (IDesignSectionRepeater repeater in ((DesignRow) designRow).Repeaters)
                {
                    ((DesignSectionRepeater) repeater).ResetRepeaterCache();
                }
            }

            foreach (IDesignRow designRow in reportSheet.DesignSectionColumns.DesignRows)
            {
                foreach (IDesignSectionRepeater repeater in ((DesignRow) designRow).Repeaters)
                {
                    ((DesignSectionRepeater) repeater).ResetRepeaterCache();
                }
            }
        }

        /// <summary>
        /// Runs the three layout phases in a fixed order, each timed: identify sections, sort them,
        /// then compute their sizes. Sorting and layout use the sections created in the first
        /// phase, so running them earlier would lay out an incomplete tree.
        /// </summary>
        public void CalcLayout(ReportSheet reportSheet)
        {
            ReportTimer.Instance.Start("Identify Sections:" + reportSheet.SheetName, "LogRender");

            // Repeater caches are cleared first so that GetCachedPrecedingRepeaters and similar
            // calls made during identification recompute their results instead of returning those
            // from an earlier run.
            ClearCachedRepeaterInfo(reportSheet);

            // The field is replaced, not merged, so entries from a previous sheet or run are not
            // kept.
            repeaterCache = GetRepeaterCache();

            // Populate repeating section -> iterate over the leaf data sets first.
            // Only then would all the repeaters and the leaf dataset be clear to have order_id parent logic.
            foreach (IDataSet dataSet in mDataSets.Values)
            {
                // Empty and LocalData sets are handled in this first pass together with the leaf
                // sets. A LocalData set may contain null rows, which IdentifySections skips.
                if (dataSet.Type == DatasetType.LeafNode ||
                    dataSet.Type == DatasetType.Empty ||
                    dataSet.Type == DatasetType.LocalData)
                {
                    IdentifySections(dataSet, reportSheet);
                }
            }

            // Populate repeating section.
            foreach (IDataSet dataSet in mDataSets.Values)
            {
                // Non-leaf sets are handled only after every leaf-level set, so the sections that
                // leaf rows created already exist when the aggregated rows are attached.
                if (dataSet.Type == DatasetType.NonLeafNode)
                {
                    IdentifySections(dataSet, reportSheet);
                }
            }

            // Inherit the row sections from the column sections (e.g. def of expandable rows)
            // to optimize the row and column axis expansion.
            reportSheet.ReportSectionRows.InheritRows(reportSheet.ReportSectionColumns);

            // Each ReportTimer.Start is paired with a ReportTime call, so every phase is timed on
            // its own.
            ReportTimer.Instance.ReportTime();

            ReportTimer.Instance.Start("Sort Design Section: " + reportSheet.SheetName, "LogRender");

            // Sort columns and rows sections so that they can be laid out horizontally and vertically.
            reportSheet.ReportSectionColumns.Sort();
            reportSheet.ReportSectionRows.Sort();

            ReportTimer.Instance.ReportTime();

            ReportTimer.Instance.Start("Calculate Report Sheet Layout: " + reportSheet.SheetName, "LogRender");

            // Calculate the size of each group column and row.
            reportSheet.ReportSectionRows.CalcLayout();
            // Rows are laid out before columns. Cell positions that PrintDisplayItems later reads
            // through CalcPosition come from this phase, so a sheet goes through CalcLayout before
            // PrintReport.
            reportSheet.ReportSectionColumns.CalcLayout();

            ReportTimer.Instance.ReportTime();
        }

        /// <summary>
        /// Builds the reference text for an Indirect segment that addresses cells inside repeating
        /// sections. It returns "0" when there is no referred sheet or no cells. With fewer than 9
        /// ranges on the same sheet it returns a plain relative list. With lastCellOnly it returns
        /// a sheet-qualified absolute formula for the last cell. Otherwise it registers workbook
        /// names and returns them. rangeId is passed on so each name created gets a new number.
        /// </summary>
        protected string CreateRange(
            ReportSection rowSection, ReportSection columnSection, ref int rangeId, FormulaFragment segment,
            bool lastCellOnly)
        {
            // The referred sheet is the sheet of the segment's FromRowRepeater. The 'as' cast
            // gives null when that sheet is not a ReportSheet, which leads to the "0" result
            // below.
            ReportSheet referredSheet = segment.FromRowRepeater.ReportSheet as ReportSheet;

            // On a repeating sheet, rows are resolved against the sheet being printed. On any
            // other sheet, selfSheet is the referred sheet itself.
            ReportSheet selfSheet = rowSection.Definition.ReportSheet.IsRepeatingSheet
                ? rowSection.Definition.ReportSheet as ReportSheet
                : referredSheet;

            if (referredSheet == null)
            {
                return "0";
            }

            ArrayList rows;
            ArrayList columns;

            // When the reference stays on the current sheet, the current row and column sections
            // resolve it, so repeater offsets count from the cell being printed. For another
            // sheet, rows come from selfSheet's root and columns from the referred sheet's root.
            if (rowSection.Definition.ReportSheet == referredSheet)
            {
                rows = rowSection.GetRange(
                    segment.FromRowRepeater, segment.FromRowOffset, segment.FromRowFixed,
                    segment.ToRowRepeater, segment.ToRowOffset, segment.ToRowFixed);
                columns = columnSection.GetRange(
                    segment.FromColRepeater, segment.FromColOffset, segment.FromColFixed,
                    segment.ToColRepeater, segment.ToColOffset, segment.ToColFixed);
            }
            else
            {
                rows = selfSheet.ReportSectionRows.GetRange(
                    segment.FromRowRepeater, segment.FromRowOffset, segment.FromRowFixed,
                    segment.ToRowRepeater, segment.ToRowOffset, segment.ToRowFixed);
                columns = referredSheet.ReportSectionColumns.GetRange(
                    segment.FromColRepeater, segment.FromColOffset, segment.FromColFixed,
                    segment.ToColRepeater, segment.ToColOffset, segment.ToColFixed);
            }

            List<int[]> ranges = new List<int[]>();

            // When ToRowRepeater is set, GetRange returns [first, last] int pairs, which
            // DefineRange2 crosses into blocks. Otherwise it returns single indexes, which
            // DefineRange merges into runs. The two element types are cast differently, so the
            // choice has to match what GetRange returned.
            if (segment.ToRowRepeater != null)
            {
                DefineRange2(rows, columns, ranges);
            }
            else
            {
                DefineRange(rows, columns, ranges);
            }

            // For the last cell only, the final range is kept, and a four-element block is cut
            // down to its end cell. Example: {5, 2, 9, 4} becomes {9, 4}, meaning row 9, column 4.
            if (lastCellOnly && ranges.Count > 0)
            {
                int[] range = ranges[ranges.Count - 1];
                if (range.Length > 2)
                {
                    range = new[] { range[2], range[3] };
                }
                ranges = new List<int[]> { range };
            }

            if (ranges.Count == 0)
            {
                return "0";
            }

            // A short reference on the same sheet is written inline as relative, unqualified
            // addresses joined by the current culture's list separator, with no leading "=" and no
            // workbook name.
            if (ranges.Count < 9 && rowSection.Definition.ReportSheet == referredSheet)
            {
                return DefineFormula(ranges);
            }

            // A last-cell reference is qualified with selfSheet's name and written with a leading
            // "=". No workbook name is created for it.
            if (lastCellOnly)
            {
                return DefineFormula(selfSheet.SheetName, ranges, 0, ranges.Count);
            }

            // Everything else becomes one or more workbook names. The returned text is the list of
            // names, which the calling formula uses in place of the addresses.
            StringBuilder builder = new StringBuilder();
            CreateRange(builder, referredSheet.SheetName, ranges, 0, ranges.Count, ref rangeId);

            return builder.ToString();
        }

        /// <summary>
        /// Registers the ranges between start (inclusive) and stop (exclusive) as workbook names
        /// "ifsrange&lt;rangeId&gt;" and appends those names to builder. After n names are created,
        /// rangeId has moved on by n, so the next call starts with an unused number.
        /// </summary>
        private void CreateRange(
            StringBuilder builder, string sheetName, List<int[]> ranges, int start, int stop, ref int rangeId)
        {
            string formula = DefineFormula(sheetName, ranges, start, stop);
            string name = "ifsrange" + rangeId;
            string listSeparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            // In Buffer mode, DefineFormula joins ranges with ",", so splitting on "," gives one
            // address per item. Only the first item carries the leading "=", and later chunks get
            // it added when the name is registered.
            if (BrSystemTemplate.Instance.ExcelApplication.RenderingMode == RenderingMode.Buffer)
            {
                List<string> rangeList = new List<string>();
                rangeList = formula.Split(new string[] { "," }, StringSplitOptions.None).ToList();
                List<string> rangeFormulaList = new List<string>();

                string result = string.Empty;
                string prefix = string.Empty;

                // Formulas over 1000 characters are packed into several chunks of at most 1000
                // characters each, and each chunk gets its own name. When adding the next item
                // would pass 1000, the chunk built so far is saved without its trailing comma and
                // a new chunk starts with that item.
                if (formula.Length > 1000)
                {
                    foreach (string str in rangeList)
                    {
                        prefix = $"{str},";
                        if ((result.Length + prefix.Length) > 1000)
                        {
                            rangeFormulaList.Add(result.Substring(0, result.Length - 1));
                            result = prefix;
                        }
                        else
                        {
                            result += prefix;
                        }
                    }
                    // Every item was appended with a trailing comma, so the last chunk is stored
                    // without its final character.
                    rangeFormulaList.Add(result.Substring(0, result.Length - 1));
                }
                else
                {
                    rangeFormulaList.Add(formula);
                }

                List<string> rangeNameList = new List<string>();
                foreach (string str in rangeFormulaList)
                {
                    BrSystemTemplate.Instance.ExcelApplication.ExecWb.Names.Add(name, str.StartsWith("=") ? str : "=" + str);
                    rangeNameList.Add(name);
                    // The name is advanced only after it has been recorded, so the returned list
                    // and rangeId stay in step: two chunks starting at rangeId 7 give
                    // "ifsrange7,ifsrange8", and rangeId ends at 9.
                    name = "ifsrange" + ++rangeId;
                }
                builder.Append(string.Join(",", rangeNameList));
            }
            else
            {
                // Outside Buffer mode, the whole interval is first tried as a single name. A
                // failed Add is handled by splitting the interval in half and retrying each half.
                try
                {
                    BrSystemTemplate.Instance.ExcelApplication.ExecWb.Names.Add(name, formula);

                    // Recursive halves append in order, and every half except the one starting at
                    // index 0 prefixes the list separator, so the names come out joined by the
                    // current list separator.
                    if (start > 0)
                    {
                        builder.Append(listSeparator);
                    }

                    builder.Append(name);
                    rangeId++;
                }
                catch (Exception)
                {
                    // A single range that still cannot be added is an error no split can solve, so
                    // the original exception is rethrown to the caller.
                    if (stop - start == 1)
                    {
                        throw;
                    }
                    else
                    {
                        // Example: 10 ranges that fail together are retried as [0, 5) and [5, 10).
                        // If [0, 5) fails again it becomes [0, 2) and [2, 5), and so on, until
                        // each piece is accepted or a one-range piece fails.
                        int half = (start + stop) / 2;
                        if (start < half)
                        {
                            CreateRange(builder, sheetName, ranges, start, half, ref rangeId);
                        }
                        if (half < stop)
                        {
                            CreateRange(builder, sheetName, ranges, half, stop, ref rangeId);
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Merges individual cells into runs. Rows form the outer loop and columns the inner loop,
        /// and a cell continues the current run only when it is directly right of, or directly
        /// below, the previous cell visited. Example: rows [5] with columns [2, 3, 4] give {5, 2,
        /// 5, 4}. Rows [5, 6] with column [2] give {5, 2, 6, 2}. Rows [5, 6] with columns [2, 3]
        /// give {5, 2, 5, 3} and {6, 2, 6, 3}, because (6, 2) does not follow (5, 3).
        /// </summary>
        private void DefineRange(ArrayList rows, ArrayList columns, List<int[]> ranges)
        {
            int cellCount = 0;
            int lastRow = -1;
            int firstRow = -1;
            int lastColumn = -1;
            int firstColumn = -1;

            foreach (int row in rows)
            {
                foreach (int col in columns)
                {
                    // For the first cell the -1 sentinels fail the test when the indexes are
                    // positive, so AddRange is called with a count of 0. That adds nothing and
                    // opens the first run.
                    if (!IsContiguousCell(lastRow, lastColumn, row, col))
                    {
                        AddRange(firstRow, firstColumn, lastRow, lastColumn, cellCount, ranges);
                        firstRow = row;
                        firstColumn = col;
                        cellCount = 1;
                    }
                    else
                    {
                        cellCount++;
                    }

                    lastRow = row;
                    lastColumn = col;
                }
            }

            // Flushes the run still open. With an empty rows or columns list this is the only
            // AddRange call, its count is 0, and ranges stays empty.
            AddRange(firstRow, firstColumn, lastRow, lastColumn, cellCount, ranges);
        }

        /// <summary>
        /// Crosses every [first, last] row pair with every [first, last] column pair into one block
        /// each. The fixed count of 2 forces the four-element form even when a pair spans a single
        /// row or column. Example: rows {3, 7} and columns {2, 4} give {3, 2, 7, 4}.
        /// </summary>
        private void DefineRange2(ArrayList rows, ArrayList columns, List<int[]> ranges)
        {
            foreach (int[] row in rows)
            {
                foreach (int[] col in columns)
                {
                    AddRange(row[0], col[0], row[1], col[1], 2, ranges);
                }
            }
        }

        /// <summary>
        /// Writes the ranges as relative, unqualified addresses: the column name from
        /// FormulaUtil.ToColumnName(range[1]) followed by the row number range[0], with ":" and the
        /// end cell for four-element blocks. Items are joined by the current culture's list
        /// separator, and there is no leading "=".
        /// </summary>
        private string DefineFormula(List<int[]> ranges)
        {
            var formula = new StringBuilder();
            bool first = true;

            foreach (int[] range in ranges)
            {
                if (first)
                {
                    first = false;
                }
                else
                {
                    formula.Append(CultureInfo.CurrentCulture.TextInfo.ListSeparator);
                }

                formula.Append(FormulaUtil.ToColumnName(range[1]));
                formula.Append(range[0]);
                if (range.Length == 4)
                {
                    formula.Append(":");
                    formula.Append(FormulaUtil.ToColumnName(range[3]));
                    formula.Append(range[2]);
                }
            }

            return formula.ToString();
        }

        /// <summary>
        /// Writes ranges[start..stop) as absolute addresses qualified by the quoted sheet name,
        /// with "=" before the first item only. A row index of 0 leaves out the row part, so a
        /// block whose rows are both 0 comes out as a column-only reference such as
        /// $&lt;col&gt;:$&lt;col&gt;.
        /// </summary>
        private string DefineFormula(
            string sheetName, List<int[]> ranges, int start, int stop)
        {
            string separator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            // Buffer mode always uses "," so that CreateRange can split the text back into single
            // addresses however the current culture separates lists.
            if (BrSystemTemplate.Instance.ExcelApplication.RenderingMode.Equals(RenderingMode.Buffer))
            {
                separator = ",";
            }

            var formula = new StringBuilder();
            for (int i = start; i < stop; i++)
            {
                int[] range = ranges[i];

                if (i == start)
                {
                    formula.Append("=");
                }
                else
                {
                    formula.Append(separator);
                }

                formula.Append("'" + sheetName + "'!");
                formula.Append("$" + FormulaUtil.ToColumnName(range[1]));
                if (range[0] != 0)
                {
                    formula.Append("$" + range[0]);
                }

                if (range.Length == 4)
                {
                    formula.Append(":");
                    formula.Append("$" + FormulaUtil.ToColumnName(range[3]));
                    if (range[2] != 0)
                    {
                        formula.Append("$" + range[2]);
                    }
                }
            }

            return formula.ToString();
        }

        /// <summary>
        /// True only when the second cell is exactly one column to the right in the same row, or
        /// exactly one row below in the same column. Example: (5, 2) to (5, 3) is contiguous, but
        /// (5, 3) to (5, 2) and (5, 2) to (6, 3) are not.
        /// </summary>
        private bool IsContiguousCell(int firstRow, int firstColumn, int secondRow, int secondColumn)
        {
            if (
                (secondRow == firstRow) &&
                ((secondColumn - firstColumn) == 1))
            {
                return true;
            }

            if (
                (secondColumn == firstColumn) &&
                ((secondRow - firstRow) == 1))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Looks up the cached repeaters of this data set for the root's design type and sheet. For
        /// each repeater directly under designRoot, it collects into a local list the MItem of
        /// every preceding repeater flagged as a structure repeater.
        /// </summary>
        private void AddLeafValuesForStructureAllOption(IDataSet dataSet, DesignSectionRoot designRoot)
        {
            Tuple<int, int, string> key = new Tuple<int, int, string>(
                dataSet.Id, (int) designRoot.DesignType, designRoot.ReportSheet.SheetName);

            if (repeaterCache.ContainsKey(key))
            {
                List<IDesignSectionRepeater> repeaters = repeaterCache[key];
                List<MetaDataItem> keys = new List<MetaDataItem>();

                foreach (DesignSectionRepeater repeater in repeaters)
                {
                    if (repeater.DesignRow.Parent == designRoot)
                    {
                        foreach (DesignSectionRepeater preceedingRepeater in
                            repeater.GetCachedPrecedingRepeaters())
                        {
                            if (preceedingRepeater.IsStructureRepeater)
                            {
                                keys.Add(preceedingRepeater.MItem);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For one data row and one axis, finds the report sections the row belongs to. Each cached
        /// repeater directly under designRoot reads the row's keys along its preceding repeaters,
        /// and the root then places or finds the matching sections, which are appended to the
        /// result. An empty list means the row has no place on this axis.
        /// </summary>
        private List<ReportSection> DefineSections(IDataSet dataSet, int row,
            ReportSectionRoot root, DesignSectionRoot designRoot,
            List<int> rowsToRemove)
        {
            List<ReportSection> result = new List<ReportSection>();

            Tuple<int, int, string> key = new Tuple<int, int, string>(
                dataSet.Id, (int) designRoot.DesignType, designRoot.ReportSheet.SheetName);

            if (repeaterCache.ContainsKey(key))
            {
                foreach (DesignSectionRepeater repeater in repeaterCache[key])
                {
                    if (repeater.DesignRow.Parent == designRoot)
                    {
                        // Rows added by hand are only treated specially when the template has
                        // writeback sets.
                        if (BrDesignTemplate.Instance.NumberOfWritebackSets > 0)
                        {
                            IDataSetRow dataSetRow = dataSet.Rows[row];
                            if (dataSetRow.ManualyAddedRow)
                            {
                                if (!BrStateUtil.AutoExecutionForInsertWb)
                                {
                                    // When automatic execution for inserted rows is off, a
                                    // hand-added row is queued for removal and skipped for every
                                    // repeater. The Contains check matters because this runs once
                                    // per repeater on both axes, and a duplicate index would
                                    // remove a second, unrelated row.
                                    if (!rowsToRemove.Contains(row))
                                    {
                                        rowsToRemove.Add(row);
                                    }
                                    continue;
                                }
                                else if (dataSetRow.RepeaterId != repeater.Id &&
                                         (!repeater.ReportSheet.IsRepeatingSheet ||
                                         (dataSetRow.ParentRepeaterId == repeater.ParentId &&
                                           !dataSet.GetData(row, ((ReportSheet) repeater.ReportSheet).RepeatingItem).ToString()
                                               .Equals(((ReportSheet) repeater.ReportSheet).RepeatingValue))))
                                {
                                    // A hand-added row is skipped for a repeater that did not
                                    // create it (RepeaterId differs) when the sheet is not
                                    // repeating, or when the row shares this repeater's parent but
                                    // its repeating-item value, compared as a string, differs from
                                    // the sheet's RepeatingValue.
                                    continue;
                                }
                            }
                        }

                        // A null result means ReadKeys filtered the row out for this repeater,
                        // whether by repeating value, slicer selection or a missing key, so no
                        // section is defined for it.
                        object[] keys = ReadKeys(dataSet,
                            row, repeater.GetCachedPrecedingRepeaters());

                        if (keys != null)
                        {
                            root.DefineSections(repeater.DesignRowNo, keys,
                                dataSet.Type, result, dataSet.Rows[row].ManualyAddedRow);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Attaches every row of one data set to its row and column sections on this sheet. Columns
        /// are resolved before rows, and every row section is paired with every column section
        /// through AddDataRow. Example: 2 row sections and 1 column section give 2 AddDataRow
        /// calls. Rows queued by DefineSections are removed only after the loop, since the loop
        /// still uses their indexes.
        /// </summary>
        private void IdentifySections(IDataSet source, ReportSheet reportSheet)
        {
            List<int> rowsToRemove = new List<int>();
            AddLeafValuesForStructureAllOption(source, reportSheet.DesignSectionColumns as DesignSectionRoot);
            AddLeafValuesForStructureAllOption(source, reportSheet.DesignSectionRows as DesignSectionRoot);
            for (int row = 0; row < source.RowCount; row++)
            {
                // Local data sets can hold null rows. These are skipped before anything reads
                // their fields.
                if (source.Type == DatasetType.LocalData && source.Rows[row] == null)
                {
                    continue;
                }

                // Columns.
                List<ReportSection> columns = DefineSections(source, row,
                    reportSheet.ReportSectionColumns,
                    reportSheet.DesignSectionColumns as DesignSectionRoot, rowsToRemove);

                List<ReportSection> rows = DefineSections(source, row,
                    reportSheet.ReportSectionRows,
                    reportSheet.DesignSectionRows as DesignSectionRoot, rowsToRemove);

                // A row with sections on neither axis is dropped. When only one axis has sections,
                // the other axis's root stands in, so the value attaches across that whole axis.
                if (columns.Count == 0)
                {
                    if (rows.Count == 0)
                    {
                        continue;
                    }

                    columns.Add(reportSheet.ReportSectionColumns);
                }
                else if (rows.Count == 0)
                {
                    rows.Add(reportSheet.ReportSectionRows);
                }

                foreach (ReportSection rowSection in rows)
                {
                    foreach (ReportSection columnSection in columns)
                    {
                        rowSection.AddDataRow(columnSection, source, row);
                    }
                }
            }

            RemoveManuallyAddedRows(rowsToRemove, source);
            rowsToRemove.Clear();
        }

        /// <summary>
        /// Builds one key per repeater, in the order of the list, from one data row. Null means the
        /// row is excluded. For each repeater the checks run in order: repeating-sheet value, book
        /// slicer, sheet slicer, and then the key itself. Both key branches at the end overwrite
        /// keys[i], so the slicer steps act only as filters.
        /// </summary>
        private object[] ReadKeys(IDataSet dataSet, int row, List<DesignSectionRepeater> repeaters)
        {
            bool first = true;
            object[] keys = new object[repeaters.Count];
            for (int i = 0; i < repeaters.Count; i++)
            {
                DesignSectionRepeater repeater = repeaters[i];

                // On a generated repeating sheet, a row counts only when the field holding the
                // sheet's repeating item is present and its value matches the sheet's
                // RepeatingValue as a string. Example: a row value of 10 matches a RepeatingValue
                // of "10".
                if (!repeater.ReportSheet.IsOriginalSheet)
                {
                    MetaDataItem repeatingItem = ((ReportSheet) repeater.ReportSheet).RepeatingItem;
                    if (repeatingItem != null && dataSet.IsFieldExist(repeatingItem))
                    {
                        keys[i] = dataSet.GetData(row, repeatingItem);
                        if (keys[i] == null || !keys[i].ToString().Equals(((ReportSheet) repeater.ReportSheet).RepeatingValue.ToString()))
                        {
                            return null;
                        }
                    }
                }

                // Every book slicer item present in the data set must have its row value among the
                // selected values whenever a selection exists for that item. Items with no entry
                // in the selection map do not filter.
                if (BrDesignTemplate.Instance.ReportBook.BookSlicerEnabled)
                {
                    foreach (MetaDataItem item in BrDesignTemplate.Instance.ReportBook.SlicerItemList)
                    {
                        if (dataSet.IsFieldExist(item))
                        {
                            keys[i] = dataSet.GetData(row, item);
                            if (BrExecutionTemplate.Instance.BookSlicerSelectedValues.ContainsKey(item) &&
                            !BrExecutionTemplate.Instance.BookSlicerSelectedValues[item].Contains(keys[i]))
                            {
                                return null;
                            }
                        }
                    }
                }

                // The same rule is applied with the sheet's own slicer items and selections.
                if (((ReportSheet)repeater.ReportSheet).SheetSlicerEnabled)
                {
                    foreach (MetaDataItem item in ((ReportSheet)repeater.ReportSheet).SlicerItemList)
                    {
                        if (dataSet.IsFieldExist(item))
                        {
                            keys[i] = dataSet.GetData(row, item);
                            if (((ReportSheet)repeater.ReportSheet).SheetSlicerSelectedValues.ContainsKey(item) &&
                            !((ReportSheet)repeater.ReportSheet).SheetSlicerSelectedValues[item].Contains(keys[i]))
                            {
                                return null;
                            }
                        }
                    }
                }

                // For a structure dimension item, the row's value is read from the structure's
                // code key item and then mapped by the repeater to the item's value. A null result
                // excludes the row.
                if (repeater.Field is DimensionItem &&
                    ((DimensionItem) repeater.Field).IsStructureItem())
                {
                    DimensionItem item = (DimensionItem) repeater.Field;
                    string structure = item.Parent.Id;
                    MetaDataItem keyItem = BrSystemTemplate.Instance.GetDimensionCodeKeyItem(structure);
                    object value = dataSet.GetData(row, keyItem);
                    keys[i] = repeater.GetStructureItemValue(item, value);

                    // When ShowOnlyConnectedToStructure is set, only the first structure repeater
                    // turns an empty-string key into null, which excludes rows that are not
                    // connected to the structure. Empty keys of later structure repeaters are
                    // kept.
                    if (repeater.DesignRow.ShowOnlyConnectedToStructure && first)
                    {
                        if (keys[i] != null && keys[i].ToString() == "")
                        {
                            keys[i] = null;
                        }

                        first = false;
                    }

                    if (keys[i] == null)
                    {
                        return null;
                    }
                }
                else
                {
                    DesignSectionRepeater currentRepeater = repeaters[i];
                    // A repeater with virtual repeaters reads the field mapped to the data set's
                    // source name when there is one, and its own Field otherwise.
                    if (currentRepeater.VirtualRepeaters.Count > 0)
                    {
                        if (currentRepeater.VirtualRepeaters.ContainsKey(dataSet.DataSourceName))
                        {
                            keys[i] = dataSet.GetData(row, currentRepeater.VirtualRepeaters[dataSet.DataSourceName]);
                        }
                        else
                        {
                            keys[i] = dataSet.GetData(row, currentRepeater.Field);
                        }
                    }
                    else
                    {
                        keys[i] = dataSet.GetData(row, currentRepeater.Field);
                    }

                    // A missing key does not exclude number or date fields: numbers get the fixed
                    // key -0.091 and dates get 0, so the row still lands in a section. A missing
                    // key of any other type excludes the row.
                    if (keys[i] == null)
                    {
                        if (repeater.Field.Type == Datatype.TypeNumber)
                        {
                            keys[i] = -0.091;
                        }
                        else if (repeater.Field.Type == Datatype.TypeDate)
                        {
                            keys[i] = 0d;
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
            }

            return keys;
        }

        /// <summary>
        /// Indexes are sorted in descending order so that each RemoveAt leaves the positions still
        /// to be removed unchanged. Example: [7, 2] is sorted to [2, 7], reversed to [7, 2], and
        /// removes row 7 before row 2.
        /// </summary>
        private void RemoveManuallyAddedRows(List<int> rowsToRemove, IDataSet dataSet)
        {
            if (rowsToRemove.Count > 0)
            {
                rowsToRemove.Sort();
                rowsToRemove.Reverse();

                foreach (int row in rowsToRemove)
                {
                    dataSet.Rows.RemoveAt(row);
                }
            }
        }

        /// <summary>
        /// For each sheet that uses a data set for facts, adds every row of that data set to the
        /// row root paired with the column root. No keys are read, so these rows are not placed
        /// into repeating sections.
        /// </summary>
        public void IdentifyFacts()
        {
            foreach (IDataSet dataSet in mDataSets.Values)
            {
                foreach (ReportSheet reportSheet in
                    BrExecutionTemplate.Instance.GetFactsUsing(dataSet))
                {
                    for (int row = 0; row < dataSet.RowCount; row++)
                    {
                        reportSheet.ReportSectionRows.AddDataRow(
                            reportSheet.ReportSectionColumns, dataSet, row);
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the repeater definition behind a cell. The row group is taken when the row
        /// section is a group, and the column group otherwise; the result is null when neither is a
        /// group. When both are groups, later checks override earlier ones:
        /// IsStructureRepeaterUsed2 first (row before column), then StructureItem (row before
        /// column). Example: a plain row group crossed with a column group that has a StructureItem
        /// returns the column's repeater.
        /// </summary>
        private DesignSectionRepeater GetRepeaterFromReportSection(ReportSection rowSection,
            ReportSection columnSection)
        {
            DesignSectionRepeater designSectionRepeater = null;
            if (rowSection is ReportSectionGroup)
            {
                designSectionRepeater = (DesignSectionRepeater) rowSection.Definition;
            }
            else if (columnSection is ReportSectionGroup)
            {
                designSectionRepeater = (DesignSectionRepeater) columnSection.Definition;
            }

            if (rowSection is ReportSectionGroup && columnSection is ReportSectionGroup)
            {
                DesignSectionRepeater rowDesignSectionRepeater = (DesignSectionRepeater) rowSection.Definition;
                DesignSectionRepeater columnDesignSectionRepeater = (DesignSectionRepeater) columnSection.Definition;

                if (((DesignRow) rowDesignSectionRepeater.DesignRow).IsStructureRepeaterUsed2)
                {
                    designSectionRepeater = (DesignSectionRepeater) rowSection.Definition;
                }
                else if (((DesignRow) columnDesignSectionRepeater.DesignRow).IsStructureRepeaterUsed2)
                {
                    designSectionRepeater = (DesignSectionRepeater) columnSection.Definition;
                }

                if (rowDesignSectionRepeater.StructureItem != null)
                {
                    designSectionRepeater = (DesignSectionRepeater) rowSection.Definition;
                }
                else if (columnDesignSectionRepeater.StructureItem != null)
                {
                    designSectionRepeater = (DesignSectionRepeater) columnSection.Definition;
                }
            }

            return designSectionRepeater;
        }

        /// <summary>
        /// Returns true only when the segment's item and the repeater's field are both structure
        /// items. In that case any values read are produced here, and the caller skips its normal
        /// read. On the same structure, the value is read through the structure's code key item and
        /// then mapped back to the requested item. On different structures, minValue is set to
        /// null.
        /// </summary>
        private bool CheckAndReturnStructureValues(SectionDataSource dataSource, FormulaFragment segment, DesignSectionRepeater designSectionRepeater, ReportSheet reportSheet, ref IComparable minValue, ref IComparable maxValue)
        {
            bool result = segment.Item is DimensionItem && segment.Item.IsStructureItem() && designSectionRepeater != null && designSectionRepeater.Field.IsStructureItem();
            if (result)
            {
                string structureId = ((DimensionItem)designSectionRepeater.Field).Parent.Id;
                string dataSetStructureId = ((DimensionItem)segment.Item).Parent.Id;
                if (structureId == dataSetStructureId)
                {
                    DimensionItem dimensionItem = segment.Item as DimensionItem;
                    MetaDataItem keyItem = BrSystemTemplate.Instance.GetDimensionCodeKeyItem(dataSetStructureId);
                    // The segment's Item is swapped for the key item only for this read, and set
                    // back below, so later uses of the segment see the original item again.
                    segment.Item = keyItem;

                    dataSource.GetValue(segment, ref minValue, ref maxValue, false, null, reportSheet, 0, 0);

                    if (minValue != null)
                    {
                        minValue = designSectionRepeater.GetStructureItemValue(dimensionItem, minValue.ToString());
                    }
                    if (maxValue != null)
                    {
                        maxValue = designSectionRepeater.GetStructureItemValue(dimensionItem, maxValue.ToString());
                    }

                    // Equal bounds collapse to a single value, so the printers write one value
                    // instead of "x - x".
                    if (minValue != null && minValue.Equals(maxValue))
                    {
                        maxValue = null;
                    }

                    segment.Item = dimensionItem;
                }
                else
                {
                    minValue = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the text of one cell from the item's segments. Each segment adds its prefix and
        /// then either a looked-up value (Direct) or a reference (Indirect). A null number defers a
        /// "0": it is emitted before the next segment or at the end. Example: prefixes "=SUM(" and
        /// ")" around a null number give "=SUM(0)". A lone "=" with a null number is reduced to an
        /// empty string.
        /// </summary>
        private string PrintDisplayItem(ReportSection rowSection, ReportSection columnSection,
            DisplayItem item, IExcelWorksheet realSheet, ref int id,
            SectionDataSource dataSource, int currentRow, int currentCol, ReportSheet reportSheet, bool lastCellOnly)
        {
            var buf = new StringBuilder();
            bool numberNull = false, addZeroValue = false;

            foreach (FormulaFragment segment in item.Segments)
            {
                if (addZeroValue)
                {
                    buf.Append("0");
                    addZeroValue = false;
                }

                // The prefix is dropped only for absolute-display segments whose item is not a
                // number.
                if (segment.DisplayAbsolute == false || segment.Item.Type == Datatype.TypeNumber)
                {
                    buf.Append(segment.Prefix);
                }

                switch (segment.Type)
                {
                    case SegmentType.Direct:
                        {
                            // Without a data source the cell gets the unknown-data-source message
                            // as plain text.
                            if (dataSource == null)
                            {
                                buf.Append(Translations.Instance.MSGRPTGENERATORUNKNOWNDS);
                                break;
                            }

                            IComparable maxValue = null, minValue = null;
                            GetMinMaxValuesFromDataSource(rowSection, columnSection, dataSource, reportSheet, ref maxValue, ref minValue, segment, currentRow, currentCol);

                            if (minValue == null)
                            {
                                WhenMinValueIsNull(buf, ref numberNull, ref addZeroValue, segment);
                            }
                            else if (minValue is double)
                            {
                                // The sign swap applies only to number items. Dates also arrive as
                                // doubles but are not negated.
                                if (segment.SwapNumbericSign && segment.Item.Type == Datatype.TypeNumber)
                                {
                                    minValue = ((double)minValue) * -1;
                                }

                                WhenMinValueIsDouble(realSheet, currentRow, currentCol, maxValue, minValue, buf, segment);
                            }
                            else if (minValue is string)
                            {
                                WhenMinValueIsString(maxValue, minValue, buf, segment);
                            }
                            else
                            {
                                // Values of any other type are written as a quoted message literal
                                // instead of the value.
                                buf.Append("\"" + Translations.Instance.MSGRPTCNTRLUNKNOWNTYPE + "\"");
                            }
                        }

                        break;

                    case SegmentType.Indirect:
                        string rangeFormula = CreateRangeForFormula(rowSection, columnSection, ref id, segment, currentRow, currentCol, lastCellOnly);
                        // Named ranges may have been joined with the culture's list separator, and
                        // this rewrites every such separator to ",".
                        rangeFormula = rangeFormula.Replace(CultureInfo.CurrentCulture.TextInfo.ListSeparator, ",");
                        buf.Append(rangeFormula);
                        break;
                }
            }

            // "=" as the whole buffer means the only content was a deferred null number. Removing
            // it leaves an empty cell instead of a bare "=".
            if (numberNull && buf.ToString() == "=")
            {
                buf.Remove(0, 1);
            }
            else if (addZeroValue)
            {
                buf.Append("0");
            }

            return buf.ToString();
        }

        /// <summary>
        /// Reads the cell's min/max values. The structure path runs first. If it does not apply, a
        /// repeater whose design row uses structure repeaters is passed to GetValue with row and
        /// column 0; otherwise the cell position is passed. For dimension items, an empty result
        /// falls back to the repeater's default value. The row is also tracked: any cell with data
        /// moves the row into DataValueRowsList and out of DefaultValueRowsList.
        /// </summary>
        private void GetMinMaxValuesFromDataSource(ReportSection rowSection, ReportSection columnSection, SectionDataSource dataSource, ReportSheet reportSheet, ref IComparable maxValue, ref IComparable minValue, FormulaFragment segment, int row, int col)
        {
            DesignSectionRepeater designSectionRepeater = GetRepeaterFromReportSection(rowSection, columnSection);
            if (CheckAndReturnStructureValues(dataSource, segment, designSectionRepeater, reportSheet, ref minValue, ref maxValue) is false)
            {
                if (designSectionRepeater != null && ((DesignRow) designSectionRepeater.DesignRow).IsStructureRepeaterUsed2)
                {
                    dataSource.GetValue(segment, ref minValue, ref maxValue, true, designSectionRepeater, reportSheet, 0, 0);
                }
                else
                {
                    dataSource.GetValue(segment, ref minValue, ref maxValue, false, null, reportSheet, row, col);
                }
            }
            if (segment.Item is DimensionItem)
            {
                if ((minValue == null || minValue.ToString() == string.Empty) &&
                    (maxValue == null || maxValue.ToString() == string.Empty))
                {
                    if (designSectionRepeater != null)
                    {
                        // The default is a string (empty when no matching repeater is found), so
                        // the caller then takes the string path.
                        minValue = GetDefaultValueForItem(designSectionRepeater, segment.Item);
                        if (segment.Item.IsStructureItem() &&
                            !(reportSheet.DataValueRowsList.Contains(row) || reportSheet.DefaultValueRowsList.Contains(row)))
                        {
                            reportSheet.DefaultValueRowsList.Add(row);
                        }
                    }
                }
                else
                {
                    if (!reportSheet.DataValueRowsList.Contains(row))
                        reportSheet.DataValueRowsList.Add(row);
                    if (reportSheet.DefaultValueRowsList.Contains(row))
                        reportSheet.DefaultValueRowsList.Remove(row);
                }
            }
        }

        /// <summary>
        /// When Min Value is Of Type String
        /// <list type="bullet">
        /// <item> if <paramref name="segment"/> is not display absolute</term>
        /// <description>Needed append "" with string and replace double inverted comma in string</description>
        /// </item>
        /// <item>
        /// <term>Else</term>
        /// <description>Needed Remove double inverted comma in String</description>
        /// </item>
        /// </list>
        /// </summary>
        /// <param name="maxValue">As <see cref="IComparable"/>.</param>
        /// <param name="minValue">As <see cref="IComparable"/>.</param>
        /// <param name="buf">As <see cref="StringBuilder"/>.</param>
        /// <param name="segment">As <see cref="FormulaFragment"/>.</param>
        private static void WhenMinValueIsString(IComparable maxValue, IComparable minValue, StringBuilder buf,
            FormulaFragment segment)
        {
            if (!segment.DisplayAbsolute)
            {
                StringBuilder returnString = new StringBuilder();
                // Double quotes are doubled because the text is placed inside a formula string
                // literal.
                returnString.Append(((string)minValue).Replace("\"", "\"\""));
                if (maxValue != null)
                {
                    returnString.Append(" - ");
                    returnString.Append(((string)maxValue).Replace("\"", "\"\""));
                }

                string should = returnString.ToString();
                // The literal is cut into quoted chunks of at most 255 characters joined with "&".
                // Example: 600 characters give chunks of 255, 255 and 90, written as "…"&"…"&"…".
                int incrementVal = 255;
                int length = should.Length;
                int begin = 0;
                int end = incrementVal;

                if (length > 0)
                {
                    while (begin < length)
                    {
                        buf.Append("\"");

                        if (begin + end > length)
                        {
                            end = length - begin;
                        }

                        buf.Append(should, begin, end);

                        begin = begin + end;
                        buf.Append("\"");

                        if (begin < length)
                        {
                            buf.Append("&");
                        }
                    }
                }
                else
                {
                    buf.Append("\"");
                    buf.Append("\"");
                }
            }
            else
            {
                // In absolute display the text is appended raw, with no quotes and no escaping.
                buf.Append((string)minValue);
                if (maxValue != null)
                {
                    buf.Append(" - ");
                    buf.Append((string)maxValue);
                }
            }
        }

        /// <summary>
        /// When Min Value is of Type Double
        /// <list type="bullet">
        /// <item> if <paramref name="maxValue"/> is null and Type For Item is Date</term>
        /// <description>Needed Move to Convert Date Value</description>
        /// </item>
        /// <item>
        /// <term>Else if <paramref name="maxValue"/> Is not null and Type For Item is Date</term>
        /// <description>Needed to Convert Date Value and Append to Buffer</description>
        /// </item>
        /// <item>
        /// <term>Else if <paramref name="maxValue"/> is NULL</term>
        /// <description>Needed append Value in Format To Buffer</description>
        /// </item>
        /// <item>
        /// <term>Else </term>
        /// <description>Needed append "" with Value in format to buffer</description>
        /// </item>
        /// </list>
        /// </summary>
        /// <param name="realSheet">As <see cref="IExcelWorksheet"/>.</param>
        /// <param name="currentRow">As <see cref="int"/>.</param>
        /// <param name="currentCol">As <see cref="int"/>.</param>
        /// <param name="maxValue">As <see cref="IComparable"/>.</param>
        /// <param name="minValue">As <see cref="IComparable"/>.</param>
        /// <param name="buf">As <see cref="StringBuilder"/>.</param>
        /// <param name="segment">As <see cref="FormulaFragment"/>.</param>
        private static void WhenMinValueIsDouble(IExcelWorksheet realSheet, int currentRow, int currentCol, IComparable maxValue, IComparable minValue, StringBuilder buf,
            FormulaFragment segment)
        {
            if (maxValue == null)
            {
                if (segment.Item.Type == Datatype.TypeDate)
                {
                    // For a single date after a bare "=" prefix, the buffer is cleared, so the
                    // cell receives the plain serial number instead of a formula.
                    if (segment.Prefix == "=" && buf.Length == 1)
                    {
                        buf.Clear();
                    }
                    ConvertFromDoubleToDate(realSheet.Cells(currentRow, currentCol), minValue, null, buf);
                }
                else
                {
                    // Invariant formatting keeps "." as the decimal separator whatever the current
                    // culture.
                    buf.Append(((double)minValue).ToString(CultureInfo.InvariantCulture.NumberFormat));
                }
            }
            else if (segment.Item.Type == Datatype.TypeDate)
            {
                ConvertFromDoubleToDate(null, minValue, maxValue, buf);
            }
            else
            {
                // A number range becomes a quoted text literal such as "1.5 - 3".
                buf.Append("\"");
                buf.Append(((double)minValue).ToString(CultureInfo.InvariantCulture.NumberFormat));
                buf.Append(" - ");
                buf.Append(((double)maxValue).ToString(CultureInfo.InvariantCulture.NumberFormat));
                buf.Append("\"");
            }
        }

        /// <summary>
        /// Convert From Double To Date
        /// <list type="bullet">
        /// <item> if <paramref name="maxValue"/> is null</term>
        /// <description>Needed append "" with <paramref name="minValue"/> in ToString</description>
        /// </item>
        /// <item>
        /// <term>Else if <paramref name="minValue"/> And <paramref name="maxValue"/> are Floored and Equals to each other</term>
        /// <description>Needed to append in short date format</description>
        /// </item>
        /// <item>
        /// <term>Else</term>
        /// <description> Needed to append in Local format</description>
        /// </item>
        /// </list>
        /// </summary>
        /// <param name="range">As <see cref="IExcelRange"/>.</param>
        /// <param name="minValue">As <see cref="IComparable"/>.</param>
        /// <param name="maxValue">As <see cref="IComparable"/>.</param>
        /// <param name="buf">As <see cref="StringBuilder"/>.</param>
        private static void ConvertFromDoubleToDate(IExcelRange range, IComparable minValue, IComparable maxValue, StringBuilder buf)
        {
            // A single value is written as the plain serial number. A range is written as quoted
            // text. When both ends are whole numbers (dates without a time), they use the
            // culture's short date; otherwise the full date and time is written in the current
            // culture.
            if (maxValue == null)
            {
                buf.Append(((double)minValue).ToString(CultureInfo.InvariantCulture.NumberFormat));
            }
            else
            {
                buf.Append("\"");
                if (Math.Floor((double)minValue) == (double)minValue && Math.Floor((double)maxValue) == (double)maxValue)
                {
                    DateTime dt = DateTime.FromOADate((double)minValue);
                    buf.Append(dt.ToShortDateString());
                    buf.Append(" - ");
                    dt = DateTime.FromOADate((double)maxValue);
                    buf.Append(dt.ToShortDateString());
                }
                else
                {
                    DateTime dt = DateTime.FromOADate((double)minValue);
                    buf.Append(dt.ToString(CultureInfo.CurrentCulture));
                    buf.Append(" - ");
                    dt = DateTime.FromOADate((double)maxValue);
                    buf.Append(dt.ToString(CultureInfo.CurrentCulture));
                }

                buf.Append("\"");
            }
        }

        /// <summary>
        /// When Min Value is NULL
        /// <list type="bullet">
        /// <item> 
        /// <term>if <paramref name="numberNull"/> is true</term>
        /// <description>Needed not to append to Buffer</description>
        /// </item>
        /// <item>
        /// <term>Else if <paramref name="addZeroValue"/> is true</term>
        /// <description>Needed set numberNull as true</description>
        /// </item>
        /// <item>
        /// <term>Else </term>
        /// <description>Append "" Value in format to buffer</description>
        /// </item>
        /// </list>
        /// </summary>
        /// <param name="buf">As <see cref="StringBuilder"/>.</param>
        /// <param name="numberNull">As <see cref="Boolean"/>.</param>
        /// <param name="addZeroValue">As <see cref="Boolean"/>.</param>
        /// <param name="segment">As <see cref="FormulaFragment"/>.</param>
        private static void WhenMinValueIsNull(StringBuilder buf, ref bool numberNull, ref bool addZeroValue,
            FormulaFragment segment)
        {
            // Non-number items write an empty literal "". Numbers write 0 when the book treats
            // null as zero. Otherwise both flags are set, so PrintDisplayItem defers the zero or
            // clears a bare "=".
            if (segment.Item.Type != Datatype.TypeNumber)
            {
                buf.Append("\"\"");
            }
            else if (BrDesignTemplate.Instance.ReportBook.TreatNullAsZero)
            {
                buf.Append("0");
            }
            else
            {
                numberNull = true;
                addZeroValue = true;
            }
        }

        /// <summary>
        /// Prints all display items of one row/column section pair into the virtual sheet, then
        /// recurses into the expandable children. Column children are paired with the current row
        /// section, and row children with the current column section. The original sheet of a
        /// repeating set gets only the prefix skeleton of its visible items and no data. Items that
        /// are writeback display items but not pivot items produce no output here.
        /// </summary>
        private void PrintDisplayItems(ReportSheet reportSheet, ReportSection rowSection,
            ReportSection colSection, IExcelWorksheet realSheet, VirtualSheet sheet, ref int rangeId)
        {
            List<DisplayItem> items = reportSheet.GetDisplayItems(rowSection.Definition as DesignSection,
                colSection.Definition as DesignSection);

            if (reportSheet.IsRepeatingSheet && reportSheet.IsOriginalSheet)
            {
                foreach (DisplayItem item in items)
                {
                    // Offsets from the design are turned into sheet positions by the sections, so
                    // the same item lands on a different cell in each expanded section.
                    int row = rowSection.CalcPosition(item.RowOffset);
                    int col = colSection.CalcPosition(item.ColOffset);

                    string formula = null;

                    if (!(item is PivotDisplayItem || item is WritebackDisplayItem) && item.Visible)
                    {
                        formula = AddZeroValueToFormula(item);
                        // Items whose skeleton is blank are not set, so their cells are left
                        // untouched.
                        if (!string.IsNullOrWhiteSpace(formula))
                        {
                            sheet.Set(row, col, formula);
                        }
                    }
                }
            }
            else if (items.Count > 0)
            {
                // One data source is taken per section pair and shared by every item printed for
                // that pair.
                SectionDataSource dataSource = rowSection.GetCommonDataRows(colSection);

                foreach (DisplayItem item in items)
                {
                    int row = rowSection.CalcPosition(item.RowOffset);
                    int col = colSection.CalcPosition(item.ColOffset);

                    string formula = null;

                    if (!(item is PivotDisplayItem || item is WritebackDisplayItem))
                    {
                        if (item.Visible)
                        {
                            formula = PrintDisplayItem(rowSection, colSection, item,
                               realSheet, ref rangeId, dataSource, row, col, reportSheet, false);

                            sheet.Set(row, col, formula);

                            // Zoom-in, writeback and related bookkeeping run only for visible
                            // non-pivot items, after the formula has been placed.
                            reportSheet.ProcessNonPivotDisplayItem(row, col, rowSection, colSection, dataSource, item);
                            reportSheet.AddWritebackTransations(item, row, col, dataSource);
                        }
                    }
                    else if (item is PivotDisplayItem)
                    {
                        // Pivot items are built with lastCellOnly, so their reference points at a
                        // single cell. That formula is not written to the sheet; it is only used
                        // to adjust the pivot's source range.
                        formula = PrintDisplayItem(rowSection, colSection, item,
                            realSheet, ref rangeId, dataSource, row, col, reportSheet, true);

                        ProcessPivotDisplayItem(formula, reportSheet, realSheet, item);
                    }
                }

                dataSource = null;
            }

            items = null;

            //Currently we do no support two levels of expandable rows or columns -> No need to expand further.
            foreach (ReportSectionGroup section in colSection.ExpandableChildren.Values)
            {
                // A child flagged with a writeback compare sum is printed only when it actually
                // has a sum.
                if (!section.MWritebackCompareSumExists || section.SumExists())
                {
                    PrintDisplayItems(reportSheet, rowSection, section, realSheet, sheet, ref rangeId);
                }
            }

            //Currently we do no support two levels of expandable rows or columns -> No need to expand further.
            foreach (ReportSectionGroup section in rowSection.ExpandableChildren.Values)
            {
                if (!section.MWritebackCompareSumExists || section.SumExists())
                {
                    PrintDisplayItems(reportSheet, section, colSection, realSheet, sheet, ref rangeId);
                }
            }
        }

        /// <summary>
        /// Method that remove unwanted output in excel
        /// This method replace 0 when formula contains () Then remove the 
        /// collecion where all element is prefix
        /// </summary>
        /// <param name="item"> Type of <see cref="DisplayItem"/>.</param>
        /// <returns>A String without consider unwanted zero.</returns>
        private string AddZeroValueToFormula(DisplayItem item)
        {
            // Keeps only the prefixes that end with "(" or ")", putting a "0" between an opening
            // prefix and the next kept prefix. Prefixes ending in anything else, such as a lone
            // "=", are dropped. Example: "=SUM(" followed by ")" gives "=SUM(0)".
            var buf = new StringBuilder();
            bool addZeroValue = false;

            foreach (FormulaFragment segment in item.Segments)
            {
                if (!String.IsNullOrWhiteSpace(segment.Prefix))
                {
                    // If there is a zero value still pending to be appended then it needs to be 
                    // appended before append the next content.
                    if (addZeroValue)
                    {
                        buf.Append("0");
                        addZeroValue = false;
                    }

                    if (segment.Prefix.EndsWith("("))
                    {
                        // Append the value last part of prefix "(" to avoid 0 directly 
                        // after it. Need to find the final prefix in the set.
                        buf.Append(segment.Prefix);
                        addZeroValue = true;
                    }
                    else if (segment.Prefix.EndsWith(")"))
                    {
                        // Prefix ends with ")" which indicates that we have reached the end
                        // of the segment and zero value is no longer required.
                        buf.Append(segment.Prefix);
                        addZeroValue = false;
                    }
                }
            }
            return buf.ToString();
        }

        private void ProcessPivotDisplayItem(string formula, ReportSheet reportSheet,
            IExcelWorksheet realSheet, DisplayItem item)
        {
            // The cast holds because PrintDisplayItems calls this only for PivotDisplayItem
            // instances.
            PivotDisplayItem pivot = (PivotDisplayItem)item;

            if (!string.IsNullOrEmpty(formula))
            {
                // Everything up to the last "=" is dropped, and the rest is read as A1 and written
                // as A1 with relative columns and absolute rows.
                formula = formula.LastIndexOf('=') != -1 ? formula.Substring(formula.LastIndexOf('=') + 1) : formula;
                // After conversion the reference is made local-language so it can be spliced into
                // the pivot source, which is localized the same way below.
                formula = BrSystemTemplate.Instance.ExcelApplication.ConvertFormula(formula, XlReferenceStyle.A1, XlReferenceStyle.A1, XlReferenceType.RelativeColAbsoluteRow);
                formula = BrSystemTemplate.Instance.ExcelApplication.ReFormatAddressForLocalLanguage(formula);

                if (realSheet.PivotTables is IExcelPivotTables)
                {
                    // The helper is first looked up by the display item's pivot name and
                    // afterwards by the pivot table's name. Each entry is cast to
                    // NonBaDesignPivotHelper.
                    IExcelPivotTable pt = ((NonBaDesignPivotHelper)reportSheet.NonBaDesignPivotHelperCollection[pivot.PivotName]).DesignPivot;
                    if (pt != null)
                    {
                        try
                        {
                            string arrYDataSource = (((NonBaDesignPivotHelper)reportSheet.NonBaDesignPivotHelperCollection[pt.Name]).DesignPivot.SourceData);
                            arrYDataSource = BrSystemTemplate.Instance.ExcelApplication.ReFormatAddressForLocalLanguage(arrYDataSource);
                            ((NonBaDesignPivotHelper)reportSheet.NonBaDesignPivotHelperCollection[pt.Name]).EndUserDataSource = arrYDataSource;
                            if (!FormulaUtil.IsExternalWorkBook(BrSystemTemplate.Instance.ExcelApplication.ActiveWorkbook.Name, pt.SourceData))
                            {
                                // Only the first bracketed part is removed. In an A1 reference
                                // that part is a workbook name, which a same-workbook source does
                                // not carry.
                                if (formula.Contains("["))
                                {
                                    int istartPos = formula.IndexOf("[", StringComparison.Ordinal);
                                    int iendPos = formula.IndexOf("]", StringComparison.Ordinal);
                                    formula = formula.Remove(istartPos, iendPos - istartPos + 1);
                                }
                                // The cell reference replaces either the start or the end of the
                                // source block. Example: with source S!$A$1:$D$20 and reference
                                // S!A$5, a start reference gives S!A$5:$D$20 and an end reference
                                // gives S!$A$1:A$5.
                                if (pivot.PivotSourceStart)
                                {
                                    arrYDataSource = formula.Substring(0, formula.IndexOf('!') + 1) +
                                                     formula.Substring(formula.IndexOf('!') + 1) +
                                                     arrYDataSource.Substring(arrYDataSource.IndexOf(':'));
                                }
                                else
                                {
                                    arrYDataSource = formula.Substring(0, formula.IndexOf('!') + 1) +
                                                     arrYDataSource.Substring(arrYDataSource.IndexOf('!') + 1, arrYDataSource.IndexOf(':') - arrYDataSource.IndexOf('!')) +
                                                     formula.Substring(formula.IndexOf('!') + 1);
                                }
                            }
                            ((NonBaDesignPivotHelper)reportSheet.NonBaDesignPivotHelperCollection[(pt.Name)]).EndUserDataSource = arrYDataSource;
                        }
                        catch (ExcelException)
                        {
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Return Default Value For Item
        /// <list type="bullet">
        /// <item >
        /// <term> if <paramref name="item"/> is with in the list <paramref name="repeater"/> sub Tree </term>
        /// <description> Needed to return the Default Value of Item</description>
        /// </item>
        /// <item>
        /// <term> Else </term>
        /// <description> Needed return "" </description>
        /// </item>
        /// </list>
        /// </summary>
        /// <param name="repeater">As <see cref="DesignSectionRepeater"/>.</param>
        /// <param name="item">As <see cref="MetaDataItem"/>.</param>
        /// <returns>As String.</returns>
        private string GetDefaultValueForItem(DesignSectionRepeater repeater, MetaDataItem item)
        {
            // Returns the DefaultRepeaterValue of the first repeater on the same design row with a
            // level not above this one, the same Field (compared with ==) and the same first and
            // last lines. When none matches it returns an empty string, which the caller treats as
            // the value.
            int level = repeater.Level;

            foreach (DesignSectionRepeater currentRepeater in repeater.DesignRow.Repeaters)
            {
                if (currentRepeater.Level <= level && currentRepeater.Field == item &&
                    currentRepeater.FirstLine == repeater.FirstLine &&
                    currentRepeater.LastLine == repeater.LastLine)
                {
                    return currentRepeater.DefaultRepeaterValue;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Create Range For Formula
        /// <list type="bullet">
        /// <item >
        /// <term> if <paramref name="segment"/>  has link to other sheet</term>
        /// <description> Needed to create Range for Format</description>
        /// </item>
        /// <item>
        /// <term> Else </term>
        /// <description> Needed Create Range</description>
        /// </item>
        /// </list>
        /// </summary>
        /// <param name="rowSection">As <see cref="ReportSection"/>.</param>
        /// <param name="columnSection">As <see cref="ReportSection"/>.</param>
        /// <param name="rangeId">As <see cref="int"/>.</param>
        /// <param name="segment">As <see cref="FormulaFragment"/>.</param>
        /// <param name="currentRow">As <see cref="int"/>.</param>
        /// <param name="currentCol">As <see cref="int"/>.</param>
        /// <param name="lastCellOnly">As <see cref="Boolean"/>.</param>
        /// <returns>As String.</returns>
        private string CreateRangeForFormula(ReportSection rowSection, ReportSection columnSection, ref int rangeId, FormulaFragment segment, int currentRow, int currentCol, bool lastCellOnly)
        {
            // Builds an A1 reference directly when the segment is an external link, or lies
            // outside repeating sections, and has a design cell row. The test reduces to
            // IsExternalLink || !IsInsideRepeatingSection. Every other segment goes through
            // CreateRange.
            ArrayList rows;
            ArrayList columns;

            ReportSection refRowSection = rowSection;
            ReportSection refColSection = columnSection;

            if (segment.IsExternalLink || (!segment.IsInsideRepeatingSection && !segment.IsExternalLink))
            {
                if (segment.DesignCellRow != 0)
                {
                    var buf = new StringBuilder();

                    ReportSheet externalSheet = null;

                    // External links get no sheet here, so refSheet stays false and no sheet name
                    // is written.
                    if (segment.IsExternalLink == false)
                        externalSheet = segment.FromRowRepeater.ReportSheet as ReportSheet;

                    bool externalRef = segment.IsExternalLink;
                    bool refSheet = false;

                    bool firstRowFixed = segment.FromRowFixed;
                    bool lastRowFixed = segment.ToRowFixed;
                    bool firstColFixed = segment.FromColFixed;
                    bool lastColFixed = segment.ToColFixed;

                    int currentDesignCellRepeaterRowFirstLine = 0;
                    int currentDesignCellRepeaterColFirstLine = 0;

                    int lineNo = segment.DesignCellRow;
                    int colNo = segment.DesignCellCol;

                    ((DesignSectionRoot)((ReportSheet)rowSection.Definition.ReportSheet).DesignSectionRows).
                        FindDesignSection(segment.DesignCellRow);
                    ((DesignSectionRoot)((ReportSheet)rowSection.Definition.ReportSheet).DesignSectionColumns).
                        FindDesignSection(segment.DesignCellCol);

                    // The design row and column are moved to their printed positions through the
                    // current sections, so lineNo and colNo are positions in the output sheet.
                    if (segment.DesignCellRow != 0)
                    {
                        lineNo = rowSection.CalcPosition(segment.DesignCellRowOffset);
                    }

                    if (segment.DesignCellCol != 0)
                    {
                        colNo = columnSection.CalcPosition(segment.DesignCellColOffset);
                    }

                    if (segment.IsDesignRowInsideRepeatingSection)
                    {
                        if (segment.DesignCellRepeaterRowFirstLine != 0 &&
                            segment.DesignCellRepeaterRowFirstLineDesignRowNo != -1)
                        {
                            if (rowSection is ReportSectionRoot)
                            {
                                if (rowSection.ExpandableChildren.Count > 0)
                                {
                                    currentDesignCellRepeaterRowFirstLine =
                                        ((ReportSectionGroup)((ReportSectionRoot)rowSection).GetSections(segment.DesignCellRepeaterRowFirstLineDesignRowNo, true)
                                        [0]).FirstLine + (segment.DesignCellRow - segment.DesignCellRepeaterRowFirstLine);
                                }
                            }
                            else if (rowSection is ReportSectionGroup)
                            {
                                // From a nested group, the walk climbs to the topmost group under
                                // the root, because only the root can look sections up by design
                                // row number.
                                int parentRowSectionDesignRowNo = segment.DesignCellRepeaterRowFirstLineDesignRowNo;
                                ReportSection parentRepeaterSection = rowSection;

                                while (((ReportSectionGroup)parentRepeaterSection).Parent is ReportSectionGroup)
                                {
                                    parentRepeaterSection = ((ReportSectionGroup)parentRepeaterSection).Parent as ReportSection;
                                }

                                currentDesignCellRepeaterRowFirstLine =
                                    ((ReportSectionGroup)((ReportSectionRoot)((ReportSectionGroup)parentRepeaterSection).Parent).GetSections(parentRowSectionDesignRowNo, true)[0])
                                    .FirstLine + (segment.DesignCellRow - segment.DesignCellRepeaterRowFirstLine);
                            }
                        }
                        else
                        {
                            currentDesignCellRepeaterRowFirstLine = segment.DesignCellRepeaterRowFirstLine + (segment.DesignCellRow - segment.DesignCellRepeaterRowFirstLine);
                        }
                    }

                    // The column base follows the same rules as the row base, using the column
                    // fields.
                    if (segment.IsDesignColInsideRepeatingSection)
                    {
                        if (segment.DesignCellRepeaterColFirstLine != 0 &&
                            segment.DesignCellRepeaterColFirstLineDesignRowNo != -1)
                        {
                            if (columnSection is ReportSectionRoot)
                            {
                                if (columnSection.ExpandableChildren.Count > 0)
                                {
                                    currentDesignCellRepeaterColFirstLine =
                                        ((ReportSectionGroup)((ReportSectionRoot)columnSection).GetSections(segment.DesignCellRepeaterColFirstLineDesignRowNo, true)[0]).FirstLine +
                                        (segment.DesignCellCol - segment.DesignCellRepeaterColFirstLine);
                                }
                            }
                            else if (columnSection is ReportSectionGroup)
                            {
                                int parentColSectionDesignRowNo = segment.DesignCellRepeaterColFirstLineDesignRowNo;
                                ReportSection parentRepeaterSection = columnSection;

                                while (((ReportSectionGroup)parentRepeaterSection).Parent is ReportSectionGroup)
                                {
                                    parentRepeaterSection = ((ReportSectionGroup)parentRepeaterSection).Parent as ReportSection;
                                }

                                currentDesignCellRepeaterColFirstLine =
                                    ((ReportSectionGroup)
                                        ((ReportSectionRoot)((ReportSectionGroup)parentRepeaterSection).Parent).GetSections(parentColSectionDesignRowNo, true)[0])
                                    .FirstLine + (segment.DesignCellCol - segment.DesignCellRepeaterColFirstLine);
                            }
                        }
                        else
                        {
                            currentDesignCellRepeaterColFirstLine = segment.DesignCellRepeaterColFirstLine + (segment.DesignCellCol - segment.DesignCellRepeaterColFirstLine);
                        }
                    }

                    // A reference to another sheet is resolved against that sheet's roots and is
                    // written qualified by its name.
                    if (externalSheet != null && rowSection.Definition.ReportSheet != externalSheet)
                    {
                        refSheet = true;
                        refRowSection = externalSheet.ReportSectionRows;
                        refColSection = externalSheet.ReportSectionColumns;
                    }

                    // GetRangeForFormula may change the fixed flags passed by ref, and those flags
                    // decide where "$" markers are written below.
                    rows = refRowSection.GetRangeForFormula(segment.FromRowRepeater, segment.FromRow, segment.FromRowOffset, ref firstRowFixed,
                        segment.ToRowRepeater, segment.ToRow, segment.ToRowOffset, ref lastRowFixed, currentRow, lineNo,
                        externalRef, segment.IsInsideRepeatingSection, currentDesignCellRepeaterRowFirstLine, refSheet,
                        segment.IsDesignRowInsideRepeatingSection);

                    columns = refColSection.GetRangeForFormula(segment.FromColRepeater, segment.FromCol, segment.FromColOffset, ref firstColFixed,
                        segment.ToColRepeater, segment.ToCol, segment.ToColOffset, ref lastColFixed, currentCol, colNo,
                        externalRef, segment.IsInsideRepeatingSection, currentDesignCellRepeaterColFirstLine, refSheet,
                        segment.IsDesignColInsideRepeatingSection);

                    // Only the start cell is checked here. The end cell is checked before it is
                    // written.
                    if ((int)columns[0] > BrSystemTemplate.Instance.MaxColumns)
                    {
                        throw new ReportException(string.Format(Translations.Instance.MSGMAXCOLUMNS,
                            BrSystemTemplate.Instance.MaxColumns));
                    }

                    if ((int)rows[0] > BrSystemTemplate.Instance.MaxRows)
                    {
                        throw new ReportException(string.Format(Translations.Instance.MSGMAXROWS,
                            BrSystemTemplate.Instance.MaxRows));
                    }

                    if (refSheet)
                    {
                        buf.Append("'" + externalSheet.SheetName + "'");
                        buf.Append("!");
                    }

                    if (firstColFixed)
                    {
                        buf.Append("$");
                    }

                    // A 0 index leaves that part out, so a reference whose row is 0 has only a
                    // column name, and one whose column is 0 has only a row number.
                    if ((int)columns[0] != 0)
                    {
                        buf.Append(FormulaUtil.ToColumnName((int)columns[0]));
                    }

                    if (firstRowFixed)
                    {
                        buf.Append("$");
                    }

                    if ((int)rows[0] != 0)
                    {
                        buf.Append(rows[0]);
                    }

                    // The end part is written only when a second column entry exists and the end
                    // row or column is not 0. Otherwise the result is a single-cell reference.
                    if (columns.Count > 1 && columns[1] != null)
                    {
                        if ((int)columns[1] != 0 || (int)rows[1] != 0)
                        {
                            if ((int)columns[1] > BrSystemTemplate.Instance.MaxColumns)
                            {
                                throw new ReportException(string.Format(Translations.Instance.MSGMAXCOLUMNS,
                                    BrSystemTemplate.Instance.MaxColumns));
                            }

                            if ((int)rows[1] > BrSystemTemplate.Instance.MaxRows)
                            {
                                throw new ReportException(string.Format(Translations.Instance.MSGMAXROWS,
                                    BrSystemTemplate.Instance.MaxRows));
                            }

                            buf.Append(":");

                            if (lastColFixed)
                            {
                                buf.Append("$");
                            }

                            if ((int)columns[1] != 0)
                            {
                                buf.Append(FormulaUtil.ToColumnName((int)columns[1]));
                            }

                            if (lastRowFixed)
                            {
                                buf.Append("$");
                            }

                            if ((int)rows[1] != 0)
                            {
                                buf.Append(rows[1]);
                            }
                        }
                    }

                    return buf.ToString();
                }
            }

            return CreateRange(rowSection, columnSection, ref rangeId, segment, lastCellOnly);
        }

        /// <summary>
        /// Print Report
        /// <list type="bullet">
        /// <item >
        /// <term> Print report of the sheet
        /// <para> 1. Create a virtual sheet </para>
        /// <para> 2. Print the Display item to virtual sheet  </para>
        /// <para> 3. Print the virtual sheet to excel sheet </para>
        /// <para> 4. Define the data table location </para>
        /// </term>
        /// </item>
        /// </list>
        /// </summary>
        /// <param name="excelSheet">As <see cref="IExcelWorksheet"/>.</param>
        /// <param name="reportSheet">As <see cref="ReportSheet"/>.</param>
        /// <param name="rangeId">As <see cref="int"/>.</param>
        public void PrintReport(IExcelWorksheet excelSheet,
            ReportSheet reportSheet, ref int rangeId)
        {
            // Prints one report sheet in order: build the virtual sheet, print the display items
            // into it, copy it to the worksheet, add comments for server-generated cells, then
            // process data tables and data validation.
            ReportTimer.Instance.Start("Copy to Virtual Sheet:" + reportSheet.SheetName, "LogRender");

            // With expansion optimization on and a sheet that is not sized by design repeaters,
            // the virtual sheet starts from the sheet's formula array; otherwise it is built from
            // the worksheet itself.
            VirtualSheet virtualSheet = BrDesignTemplate.Instance.ReportBook.OptimizeExpansion
                                        && !reportSheet.IsDesignSizeRepeaterBased
                ? new VirtualSheet(excelSheet, reportSheet.SheetFormulaArray)
                : new VirtualSheet(excelSheet, true);

            ReportTimer.Instance.ReportTime();

            ReportTimer.Instance.Start("Print Display Item to Virtual Sheet:" + reportSheet.SheetName, "LogRender");

            // Reset zoom in information in the sheet.
            reportSheet.ZoomInReportItems.ReportDesignItems.Clear();
            // Per-print collections are emptied so that entries from an earlier print of the same
            // sheet do not carry over into this one.
            reportSheet.WritebackTransactionCellKeys.Clear();
            reportSheet.CellListValuesGenInServer.Clear();

            PrintDisplayItems(reportSheet,
                reportSheet.ReportSectionRows, reportSheet.ReportSectionColumns,
                excelSheet, virtualSheet, ref rangeId);

            ReportTimer.Instance.ReportTime();

            ReportTimer.Instance.Start("Copy Virtual Sheet to Excel:" + reportSheet.SheetName, "LogRender");

            // The virtual sheet is written from row 1, column 1, which is what the row and column
            // positions computed by the sections count from.
            virtualSheet.Print(excelSheet, 1, 1);

            // Runs after Print because it clears the contents of the server-generated cells, and
            // they must stay clear after the values are written.
            AddExcelCellCommentForServerGenItems(reportSheet, excelSheet);

            ReportTimer.Instance.ReportTime();

            ProcessExcelDataTable(reportSheet, excelSheet);
            ProcessDataValidation(reportSheet, excelSheet);
        }

        /// <summary>
        /// Process Data Validation
        /// <list type="bullet">
        /// <item >
        /// <term> Calucalte data validation range
        /// <para> if <paramref name="IReportExpandUtil.GetExpandedRange"/> is not null add to excel list </para>
        /// <para> Invoke <paramref name="excelSheet.SetDataValidationSqref"/> to set Data Validation Ranges </para>
        /// </term>
        /// </item>
        /// </list>
        /// </summary>
        /// <param name="reportSheet">As <see cref="ReportSheet"/>.</param>
        /// <param name="excelSheet">As <see cref="IExcelWorksheet"/>.</param>
        private void ProcessDataValidation(ReportSheet reportSheet, IExcelWorksheet excelSheet)
        {
            // Each existing data-validation range is mapped to its expanded area in the printed
            // sheet. Ranges that cannot be mapped are dropped. The ranges are replaced only when
            // at least one mapped, so otherwise the sheet keeps its current validation.
            List<IExcelRange> dataValidationSqref = excelSheet.GetDataValidationSqref();
            List<IExcelRange> outputRangeAddresses = new List<IExcelRange>();
            if (dataValidationSqref != null && dataValidationSqref.Count != 0)
            {
                foreach (IExcelRange outputRange in dataValidationSqref)
                {
                    IExcelRange expandedRange = ((IReportExpandUtil) BrExecutionContext.GetContextObject(typeof(IReportExpandUtil))).GetExpandedRange(outputRange, reportSheet.VirtualExcelSheet, excelSheet);

                    if (expandedRange != null)
                    {
                        outputRangeAddresses.Add(expandedRange);
                    }
                }

                if (outputRangeAddresses.Count != 0)
                {
                    excelSheet.SetDataValidationSqref(outputRangeAddresses);
                }
            }
        }

        /// <summary>
        /// Adds excel cell comments highlighting the buttons to execute server generated cells
        /// </summary>
        /// <param name="reportSheet">
        /// The current report sheet being processed
        /// </param>
        /// <param name="workSheet">
        /// The excel sheet where the element is to be commented
        /// </param>
        public void AddExcelCellCommentForServerGenItems(IReportSheet reportSheet, IExcelWorksheet workSheet)
        {
            IExcelRange exRange = null;
            IExcelRange outputRange = default(IExcelRange);
            int count = 0;
            // Fixed sheets and sheets with an empty list get no comments. A null list skips the
            // loop and goes straight to releasing the COM objects.
            if (reportSheet.IsFixedSheet )
            {
                return;
            }
            if(reportSheet.CellListValuesGenInServer != null && reportSheet.CellListValuesGenInServer.Count == 0)
            {
                return;
            }

            List<CellRef> outputRangeAddresses = new List<CellRef>();

            if (reportSheet.CellListValuesGenInServer != null)
            {
                foreach (CellKey cellKey in reportSheet.CellListValuesGenInServer)
                {
                    //NOTE: For some reason the cell comment rows and cols have a offest of 1 to 
                    //left and top, hence subsdatructing here with -1 to get desired position
                    CellRef cellRef = CoreUtil.CreateObject(typeof(CellRef), new CellRefConstructorArgs(cellKey.RowIndex - 1, cellKey.ColIndex - 1)) as CellRef;
                    // The CellRef list is built from every cell and later merged into ranges,
                    // while only the first cell is touched directly.
                    outputRangeAddresses.Add(cellRef);

                    // Only the first cell gets a real comment. When there are more cells, that
                    // comment is copied to all of them in a single paste.
                    if (count == 0)
                    {
                        try
                        {
                            exRange = workSheet.Cells(cellKey.RowIndex, cellKey.ColIndex);
                            exRange.ClearContents();
                            exRange.AddComment(Translations.Instance.MSGVALUEGENINSVR);
                            exRange.Comment.Shape.ExcelTextFrame.AutoSize = true;
                        }
                        catch (COMException)
                        {
                            //Avoid override
                        }
                    }

                    count++;
                }

                // With more than one cell, the addresses are merged into simplified and shortened
                // ranges, cleared, and then the first cell's comment is pasted onto them. A
                // COMException leaves the cells without comments instead of stopping the print.
                if (reportSheet.CellListValuesGenInServer.Count > 1)
                {
                    //Note: For overlapping ranges need to simplify the ranges as else an exception is thrown
                    string addresses = ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil))).GetSimplifiedRangeString(outputRangeAddresses);
                    List<string> tempRange = ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil))).MakeShortRanges(addresses);
                    try
                    {
                        outputRange = ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil))).GetOutputRange(workSheet, tempRange);
                        outputRange.ClearContents();
                        if (exRange != null)
                        {
                            exRange.Copy();
                            outputRange.PasteComments();
                        }
                    }
                    catch (COMException)
                    {
                        //Avoid override
                    }
                }
            }

            // Both COM wrappers are released whether or not the paste succeeded.
            if (exRange != null)
            {
                exRange.ReleaseComObject();
            }

            if (outputRange != null)
            {
                outputRange.ReleaseComObject();
            }
        }

        /// <summary>
        /// Read all first level repeaters in the report sheet.
        /// If there is a repeater for a leaf, copy the sheet and configure repeating section.
        /// </summary>
        /// <param name="reportSheet">
        /// The <see cref="ReportSheet"/> being processed to check for repeaters
        /// </param>
        /// <param name="sheetNames">
        /// List of excel sheet names for the generated repeating sheets
        /// </param>
        /// <param name="stopSheetGeneration">
        /// Flag to indicate the maximum number of repeating sheets has been already reached and no more sheets must to be generated
        /// </param>
        /// <returns>As <see cref="List{IReportSheet}"/></returns>
        public List<IReportSheet> GenerateRepeatingSheets(ReportSheet reportSheet, List<string> sheetNames, ref bool stopSheetGeneration, List<string> designAndTobeKeptSheetNames)
        {
            // Values seen so far, across all data sets, so that a value found in several leaf or
            // local data sets produces just one sheet.
            ArrayList repeatingItemValues = new ArrayList();
            int row = 0;

            // Need to populate StoredValue hash map based on available leaf repeaters -> just executed
            // first big hit leaf data.
            foreach (IDataSet dataSet in mDataSets.Values)
            {
                if (dataSet.Type == DatasetType.LeafNode || dataSet.Type == DatasetType.LocalData)
                {
                    bool repeatFound = false;
                    bool structTree = false;

                    // If any design row uses dynamic structure repeaters, the sheet's repeater is
                    // looked for among the cloned repeaters instead of the plain ones.
                    foreach (IDesignRow designRow in reportSheet.DesignSectionRows.DesignRows)
                    {
                        if (((DesignRow)designRow).DynamicStructureRepeatersUsed)
                        {
                            structTree = true;
                        }
                    }

                    if (structTree)
                    {
                        foreach (DesignSectionRepeater repeater in BrDesignTemplate.Instance.GetClonedRepeatersUsingSet(dataSet))
                        {
                            // Found a repeater for a sheet -> Assume one repeater exists per sheet, not checking for more.
                            if (repeater.ReportSheet == reportSheet)
                            {
                                repeatFound = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        foreach (DesignSectionRepeater repeater in BrDesignTemplate.Instance.GetRepeatersUsing(dataSet))
                        {
                            // Found a repeater for a sheet -> Assume one repeater exists per sheet, not checking for more.
                            if (repeater.ReportSheet == reportSheet)
                            {
                                repeatFound = true;
                                break;
                            }
                        }
                    }

                    if (repeatFound)
                    {
                        // Every row's repeating-item value is read, and each new non-null value
                        // becomes one generated sheet copy.
                        for (row = 0; row < dataSet.RowCount; row++)
                        {
                            object itemValue = dataSet.GetData(row, reportSheet.RepeatingItem);

                            if (itemValue != null && !repeatingItemValues.Contains(itemValue))
                            {
                                //Prevent an endless loop
                                if ((sheetNames.Count == BrDesignTemplate.Instance.ReportBook.RepeatingSheetLimit) && !BrStateUtil.RenderedThroughBars)
                                {
                                    // The break leaves only this data set's row loop. The next
                                    // data set hits the same check at its first new value.
                                    // sheetNames counts every name the caller passes in, and
                                    // rendering through bars skips the limit.
                                    stopSheetGeneration = true;
                                    break;
                                }

                                if(BrDesignTemplate.Instance.ReportBook.BookSlicerEnabled && BrDesignTemplate.Instance.ReportBook.SlicerItemList.Contains(reportSheet.RepeatingItem) && BrExecutionTemplate.Instance.BookSlicerSelectedValues.ContainsKey(reportSheet.RepeatingItem) && !BrExecutionTemplate.Instance.BookSlicerSelectedValues[reportSheet.RepeatingItem].Contains(itemValue))
                                {
                                    // A value outside the book slicer selection gets no sheet.
                                    // Because it is not added to repeatingItemValues, later rows
                                    // with that value are checked again.
                                    continue;
                                }

                                // The copy gets its own design roots pointed at itself. The parent
                                // ids point at the original roots, so sections of the copy can be
                                // traced back to the template.
                                ReportSheet repeatingSheet = new ReportSheet(reportSheet.ExcelDesignSheet);
                                repeatingSheet.CopyFrom(reportSheet, true, true);

                                ((DesignSectionRoot) repeatingSheet.DesignSectionColumns).SetReportSheet(repeatingSheet);
                                ((DesignSectionRoot) repeatingSheet.DesignSectionRows).SetReportSheet(repeatingSheet);

                                // In addSheet the parentId of designcolumn is set as repeater design number.  This is not true for repeating sheets.
                                ((DesignSectionRoot)repeatingSheet.DesignSectionColumns).ParentId = ((DesignSectionRoot)reportSheet.DesignSectionColumns).Id;
                                ((DesignSectionRoot)repeatingSheet.DesignSectionRows).ParentId = ((DesignSectionRoot)reportSheet.DesignSectionRows).Id;

                                repeatingSheet.IsRepeatingSheet = true;
                                repeatingSheet.IsOriginalSheet = false;
                                repeatingSheet.RepeatingItem = reportSheet.RepeatingItem;
                                repeatingSheet.RepeatingValue = itemValue;
                                repeatingSheet.ParentSheet = reportSheet;
                                // The name is added to sheetNames straight away, so later values
                                // in the same run see it and get a numbered suffix on a clash.
                                string sheetName = GetGeneratingSheetName(reportSheet.RepeatingItem.ItemName, itemValue, reportSheet.IsCustomSheetName, reportSheet.SheetNamePrefix, sheetNames, designAndTobeKeptSheetNames);
                                repeatingSheet.SheetName = sheetName;
                                repeatingSheet.HiddenSheetName = sheetName;
                                sheetNames.Add(repeatingSheet.SheetName);
                                // A slicer selection saved under the same sheet name is restored
                                // onto the new copy.
                                if(BrExecutionTemplate.Instance.SlicerSelectionBackup.ContainsKey(repeatingSheet.SheetName))
                                {
                                    repeatingSheet.SheetSlicerSelectedValues = BrExecutionTemplate.Instance.SlicerSelectionBackup[repeatingSheet.SheetName];
                                }

                                //Next we will loop thorugh the values and add only if not exists
                                repeatingItemValues.Add(itemValue);
                                reportSheet.GeneratedSheetList.Add(repeatingSheet);
                                reportSheet.GeneratedSheetsCount++;
                            }
                        }
                    }
                }
            }

            return reportSheet.GeneratedSheetList;
        }

        /// <summary>
        /// Collects the distinct non-null values of every book slicer item into the shared
        /// BookSlicerValues and of every sheet slicer item into the sheet's SheetSlicerValues. Only
        /// leaf and local data sets that feed a repeater on this sheet are read; for a generated
        /// repeating sheet, repeaters of its parent sheet are matched. Every row contributes,
        /// regardless of the sheet's RepeatingValue.
        /// </summary>
        public void AddSheetSlicerValues(ReportSheet reportSheet)
        {
            foreach (IDataSet dataSet in mDataSets.Values)
            {
                if (dataSet.Type == DatasetType.LeafNode || dataSet.Type == DatasetType.LocalData)
                {
                    bool repeatFound = false;

                    foreach (DesignSectionRepeater repeater in BrDesignTemplate.Instance.GetRepeatersUsing(dataSet))
                    {
                        if (reportSheet.IsRepeatingSheet && !reportSheet.IsOriginalSheet)
                        {
                            if (repeater.ReportSheet != reportSheet.ParentSheet)
                            {
                                continue;
                            }
                            else
                            {
                                repeatFound = true;
                                break;
                            }
                        }
                        else if (repeater.ReportSheet == reportSheet)
                        {
                            repeatFound = true;
                            break;
                        }
                    }

                    if (repeatFound)
                    {
                        for (int row = 0; row < dataSet.RowCount; row++)
                        {
                            foreach (MetaDataItem item in BrDesignTemplate.Instance.ReportBook.SlicerItemList)
                            {
                                object slicerItemValue = dataSet.GetData(row, item);
                                List<object> slicerItemValues;

                                if (BrExecutionTemplate.Instance.BookSlicerValues.ContainsKey(item))
                                {
                                    slicerItemValues = BrExecutionTemplate.Instance.BookSlicerValues[item];
                                }
                                else
                                {
                                    // An empty list is registered for each slicer item even when
                                    // all of its values are null, so the item always has an entry
                                    // afterwards.
                                    slicerItemValues = new List<object>();
                                    BrExecutionTemplate.Instance.BookSlicerValues.Add(item, slicerItemValues);
                                }

                                if (slicerItemValue != null && !slicerItemValues.Contains(slicerItemValue))
                                {
                                    slicerItemValues.Add(slicerItemValue);
                                }
                            }

                            foreach (MetaDataItem item in reportSheet.SlicerItemList)
                            {
                                object slicerItemValue = dataSet.GetData(row, item);
                                List<object> slicerItemValues;

                                if (reportSheet.SheetSlicerValues.ContainsKey(item))
                                {
                                    slicerItemValues = reportSheet.SheetSlicerValues[item];
                                }
                                else
                                {
                                    slicerItemValues = new List<object>();
                                    reportSheet.SheetSlicerValues.Add(item, slicerItemValues);
                                }

                                if (slicerItemValue != null && !slicerItemValues.Contains(slicerItemValue))
                                {
                                    slicerItemValues.Add(slicerItemValue);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a sheet name from the custom prefix, or from the item name, plus a space and the
        /// value. An empty value is written as "&lt;NULL&gt;". The name is cut to 26 characters
        /// before the clash check. Callers pass only non-null values, since GenerateRepeatingSheets
        /// skips null.
        /// </summary>
        private string GetGeneratingSheetName(string itemName, object repeatingItemValue, bool isCustomName, string customPrefix, List<string> sheetNames, List<string> designAndTobeKeptSheetNames)
        {
            string sName;
            if (isCustomName)
            {
                if (repeatingItemValue.ToString() == "")
                {
                    sName = customPrefix + " <NULL>";
                }
                else
                {
                    sName = customPrefix + " " + repeatingItemValue;
                }
            }
            else
            {
                if (repeatingItemValue.ToString() == "")
                {
                    sName = itemName + " <NULL>";
                }
                else
                {
                    sName = itemName + " " + repeatingItemValue;
                }
            }
            //Excel has a limitation when the more than 26 chars than Excel 2000 acts on the workbook uncontrolably
            //otherwise we don't know how to fix this out
            if (sName.Length > 26)
            {
                sName = sName.Substring(0, 26);
            }
            // On a clash with a generated or kept design name, the first suffix "(n)" from 2
            // upward that is not already in sheetNames is appended. Example: with "Item 5" and
            // "Item 5(2)" taken, the result is "Item 5(3)".
            if (sheetNames.Contains(sName) || designAndTobeKeptSheetNames.Contains(sName))
            {
                //add the next appropriate index
                //the code is a bit dirty to add appropriate index to the sheet name so that
                //we don't write excel sheet as sheetName and sheetName(2) instead use
                //proper indices
                bool newSheet = true;
                int n = 2;
                while (newSheet)
                {
                    if (!sheetNames.Contains(sName + "(" + n + ")"))
                    {
                        sName = sName + "(" + n + ")";
                        newSheet = false;
                        break;
                    }
                    n++;
                }
            }

            return sName;
        }
        /// <summary>
        /// Runs the two data-table steps after the virtual sheet has been copied to the worksheet:
        /// first ExpandExcelDataTable, then RedefineExcelDataTable.
        /// </summary>
        private void ProcessExcelDataTable(ReportSheet reportSheet, IExcelWorksheet excelSheet)
        {
            ExpandExcelDataTable(reportSheet, excelSheet);
            RedefineExcelDataTable(reportSheet, excelSheet);
        }

        private void ExpandExcelDataTable(ReportSheet reportSheet, IExcelWorksheet excelSheet)
        {
        }

        private void RedefineExcelDataTable(ReportSheet reportSheet, IExcelWorksheet excelSheet)
        {
        }
    }
}
#endregion Printing
