using System;
using System.Collections.Generic;
using System.Linq;

using Weltador.Application.Br.Generation.BusinessObjects;
using Weltador.Application.Br.Util.Common;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.ExcelInterface.BRBusinessLogic;
using Weltador.Application.Br.Util;

namespace Weltador.Application.Br.Expansion
{
    /// <summary>
    /// In-memory report sheet with two parallel jagged grids: ValueMap holds cell values and ExpMap
    /// holds, per report cell, the design cell it was copied from. Both are sized once to the
    /// maximum report extent and never grow.
    /// </summary>
    public class VirtualExcelSheet : IVirtualExcelSheet
    {
        private const int DesignCheckSize = 600;
        /// <summary>
        /// Extra rows added past the last repeater when the used range is over DesignCheckSize
        /// rows.
        /// </summary>
        private const int LastRepeaterOffset = 100;
        #region "Fields & Properties"
        public object[][] ValueMap;
        public CellRef[][] ExpMap;

        /// <summary>
        /// Built lazily from ExpMap on first access and never rebuilt, so later CopyInsert or
        /// Delete calls are not reflected once it exists.
        /// </summary>
        private List<CellRef>[][] styleExpMap;
        public List<CellRef>[][] StyleExpMap
        {
            get
            {
                if (styleExpMap == null)
                {
                    styleExpMap = GetStyleExpMap();
                }
                return styleExpMap;
            }
            
        }

        public int ReportRowCount { get; private set; }
        public int ReportColCount { get; private set; }
        public int DesignRowCount { get; private set; }
        public int DesignColCount { get; private set; }

        private int DesignContentRowCount { get; set; }
        private int DesignContentColCount { get; set; }

        /// <summary>
        /// Zero-based index of the last occupied row and column. Starts at design size minus one;
        /// shifted by inserts and deletes.
        /// </summary>
        private int edgeRow;
        private int edgeCol;

        public int CurrentEdgeRow { get { return edgeRow; } }
        public int CurrentEdgeCol { get { return edgeCol; } }

        /// <summary>
        /// List of merged ranges in design
        /// </summary>
        public HashSet<CellRange> MergedRanges { get; private set; }

        public Dictionary<int, Tuple<float, float>> ShapeObjectSizes { get; set; }
        #endregion
        #region "Constructor"



        /// <summary>
        /// Initializes a new instance of VirtualExcel using maximum possible size of Requested Report
        /// </summary>
        /// <param name="reportRowCount"> Maximum possible RowCount Of Report </param>
        /// <param name="reportColCount"> Maximum possible ColCount Of Report </param>
        /// <param name="designRowCount"> Row Count In Design Section</param>
        /// <param name="designColCount"> Col Count In Design Section</param>
        /// <param name="designContentRowCount"> Size of the Design in Rows including the repeating sections (Used Range) </param>
        /// <param name="designContentColCount"> Size of the Design in Cols including the repeating sections (Used Range) </param>
        
        public VirtualExcelSheet(int reportRowCount,int reportColCount, int designRowCount,
            int designColCount, int designContentRowCount, int designContentColCount, HashSet<CellRange> mergedRanges)
        {
            MergedRanges = mergedRanges;
            // Create valueMap
            ValueMap = new object[reportRowCount][];
            for (int i = 0; i < reportRowCount; i++)
            {
                ValueMap[i] = new object[reportColCount];
            }
            
            // Create Expansion Buffer
            ExpMap = new CellRef[reportRowCount][];
            for (int i = 0; i < reportRowCount; i++)
            {
                ExpMap[i]=new CellRef[reportColCount];
            }
            // Set expansion references for design sheet area
            // Note that this doesn't have any other purpose than beeing a
            // starting point for copy operations.
            for (int row = 0; row < designRowCount; row++)
            {
                for (int col = 0; col < designColCount; col++)
                {
                    // Expansion reference is just a copy of index
                    ExpMap[row][col] = new CellRef(row, col);
                }
            }
            // A zero design size gives -1, meaning nothing is occupied yet.
            edgeRow = designRowCount - 1;
            edgeCol = designColCount - 1;

            DesignRowCount = designRowCount;
            DesignColCount = designColCount;
            ReportRowCount = reportRowCount;
            ReportColCount = reportColCount;
            DesignContentRowCount = designContentRowCount;
            DesignContentColCount = designContentColCount;
        }
        #endregion
        #region Operations


        /// <summary>
        /// Insert new section to the virtual excel.
        /// </summary>
        /// <param name="r1"> start Row</param>
        /// <param name="c1"> start Col</param>
        /// <param name="r2"> stop Row </param>
        /// <param name="c2"> stop Col </param>
        /// <param name="r3"> Insert row position</param>
        /// <param name="c3"> Insert col position</param>
        /// <param name="isVertical"> Is vertical expansion </param>
        /// 
        public void CopyInsert(int r1, int c1, int r2, int c2, int r3, int c3, bool isVertical)
        {
            // Only columns c1..c2 (or rows r1..r2 when horizontal) are shifted, so cells outside
            // the copied band stay put. There is no bounds check: edgeRow + shift must stay below
            // ReportRowCount, or the index is out of range.
            if (isVertical)
            {
                //move the section down from edge to insert position..
                int shift = r2 - r1 + 1;
                // Runs bottom-up so no row is overwritten before it has been moved. For rows 2..4
                // inserted at 5, shift is 3 and row 5 moves to 8.
                for (int row = edgeRow; row >= r3; row--)
                {
                    for (int col = c1; col <= c2; col++)
                    {
                        ValueMap[row + shift][col] = ValueMap[row][col];
                        ExpMap[row + shift][col] = ExpMap[row][col];
                    }
                }
                // Copy the chosen area to correct position
                for (int row = r1; row <= r2; row++)
                {
                    for (int col = c1; col <= c2; col++)
                    {
                        ValueMap[r3 + row - r1][col] = ValueMap[row][col];
                        ExpMap[r3 + row - r1][col] = ExpMap[row][col];
                    }
                }
                // The sheet now ends shift rows lower. Delete reverses this.
                edgeRow += shift;
                return;
            }
            // Horizontal insert
            //move the section right from edge to insert position..
            int move = c2 - c1 + 1;
            // Runs right to left for the same reason as the vertical case; edgeCol + move must
            // stay below ReportColCount.
            for (int col = edgeCol; col >= c3; col--)
            {
                for (int row = r1; row <= r2; row++)
                {
                    ValueMap[row][col + move] = ValueMap[row][col];
                    ExpMap[row][col + move] = ExpMap[row][col];
                }
            }
            // Copy the chosen area to correct position
            for (int col = c1; col <= c2; col++)
            {
                for (int row = r1; row <= r2; row++)
                {
                    ValueMap[row][c3 + col - c1] = ValueMap[row][col];
                    ExpMap[row][c3 + col - c1] = ExpMap[row][col];
                }
            }
            edgeCol += move;
        }

        public void Delete(int r1, int c1, int r2, int c2, bool isVertical, object defaultValue = null)
        {
            if (isVertical)
            {
                int del = r2 - r1 + 1;
                // Pulls up rows below the block, top-down, so each source is read before it is
                // overwritten.
                for (int row = r2 + 1; row <= edgeRow; row++)
                {
                    for (int col = c1; col <= c2; col++)
                    {
                        ValueMap[row - del][col] = ValueMap[row][col];
                        ExpMap[row - del][col] = ExpMap[row][col];
                    }
                }
                edgeRow -= del;
                // Delete from the end of the Sheet
                for (int row = edgeRow + 1; row <= edgeRow + del; row++)
                {
                    for (int col = c1; col <= c2; col++)
                    {
                        ValueMap[row][col] = defaultValue;
                        ExpMap[row][col] = null;
                    }
                }
                return;
            }
            int move = c2 - c1 + 1;
            for (int col = c2 + 1; col <= edgeCol; col++)
            {
                for (int row = r1; row <= r2; row++)
                {
                    ValueMap[row][col - move] = ValueMap[row][col];
                    ExpMap[row][col - move] = ExpMap[row][col];
                }
            }
            edgeCol -= move;
            for (int col = edgeCol + 1; col <= edgeCol + move; col++)
            {
                for (int row = r1; row <= r2; row++)
                {
                    ValueMap[row][col] = defaultValue;
                    ExpMap[row][col] = null;
                }
            }
        }
        /// <summary>
        /// Clear the given cell range
        /// </summary>
        /// <param name="cr"></param>
        /// <param name="includeFormulas"></param>
        public void Clear(CellRange cr, bool includeFormulas = false)
        {
            // Parts of the range outside the report grid are skipped rather than raising an error.
            for (long i = cr.Start.Row; i <= cr.Stop.Row; i++)
            {
                for (long j = cr.Start.Col; j <= cr.Stop.Col; j++)
                {
                    if (i < ReportRowCount && j < ReportColCount)
                    {
                        if (ValueMap[i][j] == null)
                        {
                            continue;
                        }
                        String currentValue = ValueMap[i][j].ToString();
                        // A value whose text starts with "=" is treated as a formula and kept
                        // unless includeFormulas is true.
                        if (includeFormulas || !currentValue.StartsWith("="))
                        {
                            ValueMap[i][j] = null;
                        }
                    }
                }
            }
        }

        #endregion

        #region "Styling"
        /// <summary>
        /// Get the matrix of cells that contain a reference to given design cell.
        /// </summary>
        /// <returns></returns>
        private List<CellRef>[][] GetStyleExpMap()
        {
            List<CellRef>[][] res = new List<CellRef>[DesignRowCount][];
            for (int c = 0; c < DesignRowCount; c++)
            {
                res[c] = new List<CellRef>[DesignColCount];
                for (int x = 0; x < DesignColCount; x++)
                {
                    res[c][x] = new List<CellRef>();
                }
            }

            CellRef tmp = null;
            for (int x = 0; x < ExpMap.Length; x++)
            {
                for (int c = 0; c < ExpMap[x].Length; c++)
                {
                    tmp = ExpMap[x][c];
                    if(tmp != null)
                    {
                        res[tmp.Row][tmp.Col].Add(new CellRef(x, c));
                    }
                }
            }
            return res;
        }
        #endregion

        /// <summary>
        /// Adds to the caller's row count rather than resetting it, so pass zero. Counts rows and
        /// distinct columns that hold any non-null value; gaps are not counted, so this is not a
        /// bounding box.
        /// </summary>
        public void GetActualReportSize(ref int actReportRowCount, ref int actReportColCount)
        {
            HashSet<int> colIndex = new HashSet<int>();
            
            for (int row = 0; row < ReportRowCount; row++)
            {
                bool currentRowHasContent = false;
                for (int col = 0; col < ReportColCount; col++)
                {
                    if (ValueMap[row][col] != null)
                    {
                        currentRowHasContent = true;
                        colIndex.Add(col);
                    }
                }
                if (currentRowHasContent)
                {
                    actReportRowCount += 1;
                }
            }
            actReportColCount = colIndex.Count;
        }

        /// <summary>
        /// Sizes the sheet: the design extent comes from the used range or the repeaters, and
        /// estimated expansion is added to get the report extent. The new sheet is also stored on
        /// reportSheet.
        /// </summary>
        public static VirtualExcelSheet Create(ReportSheet reportSheet, IBRReportChartManager reportChartManager, IReportExpandCalc reportExpandCalc   )
        {
           

            IExcelWorksheet excelDesignSheet = reportSheet.ExcelDesignSheet;
            int designRepRowEdge = 0;
            int designRepColEdge = 0;
            // Last used row and column as 1-based Excel indexes. A used range starting at row 3
            // with 10 rows gives 12.
            int designUsedRows = excelDesignSheet.UsedRange.Row + excelDesignSheet.UsedRange.Rows.Count - 1;
            int designUsedCols = excelDesignSheet.UsedRange.Column + excelDesignSheet.UsedRange.Columns.Count - 1;

            // get repeater based largest row and column index
            int repWiseRowEdge = GetLastRepeaterEnd(reportSheet, Direction.Vertical);
            int repWiseColEdge = GetLastRepeaterEnd(reportSheet, Direction.Horizontal);

            //Add offset from complex merged cell, which is not repeater based. So it will not count in previous calculation.
            reportSheet.ExcelDesignSheet.UpdateDesignForMergedCells(ref repWiseRowEdge, ref repWiseColEdge);

            // Calc design size by repeater based size if any of previously calculated label based are line
            // greater than maximum. Otherwise take that label based size as a design
            // size
            if (repWiseRowEdge == 0)
            {
                repWiseRowEdge = designUsedRows;
            }
            if (repWiseColEdge == 0)
            {
                repWiseColEdge = designUsedCols;
            }
            // Compare excel bases with repeater base and find the max
            if (designUsedRows > DesignCheckSize ||
                designUsedCols > DesignCheckSize ||
                designUsedRows < repWiseRowEdge ||
                designUsedCols < repWiseColEdge)
            {
                // At least one of used range exceeded 600 lines or one
                // of repeaters given dimensions overflow useful range.

                // Take design row count from repeater if greater than 600
                if (designUsedRows > DesignCheckSize)
                {
                    // A used range of 5000 rows with the last repeater ending at 40 gives 140
                    // design rows.
                    designRepRowEdge = repWiseRowEdge + LastRepeaterOffset;
                }
                else
                {
                    designRepRowEdge = Math.Max(designUsedRows, repWiseRowEdge);
                }

                // Check if repeaters have more room than given columns
                designRepColEdge = getDesignColumnCount(designUsedCols, repWiseColEdge);


                reportSheet.IsDesignSizeRepeaterBased = true;
            }
            else
            {
                // Sheets design size is smaller than 600 lines
                designRepRowEdge = designUsedRows;
                designRepColEdge = designUsedCols;
                reportSheet.IsDesignSizeRepeaterBased = false;
            }
            HashSet<CellRange> mergedRangeList = reportSheet.ExcelDesignSheet.GetMergedRangeList(designRepRowEdge, designRepColEdge); 
            int designContentRowCount = designRepRowEdge;
            int designContentColCount = designRepColEdge;
            // Charts can enlarge the content extent only, not the design or report grid sizes.
            reportChartManager.IncreaseLastRowCol(excelDesignSheet, ref designContentRowCount, ref designContentColCount);
            int estimatedRowCount = 0;
            int estimatedColCount = 0;


            reportExpandCalc.ExpandLayout(reportSheet, ref estimatedRowCount,
                ref estimatedColCount);

            // Negative estimates are ignored, so the report is never smaller than the design.
            int repReportRowEdge = designRepRowEdge + ((estimatedRowCount > 0) ? estimatedRowCount : 0);
            int repReportColEdge = designRepColEdge + ((estimatedColCount > 0) ? estimatedColCount : 0);

            VirtualExcelSheet virtualExcelSheet = new VirtualExcelSheet(repReportRowEdge, repReportColEdge, designRepRowEdge, designRepColEdge, designContentRowCount, designContentColCount, mergedRangeList);

            ExecutionLogger.LogDebugMessage(string.Format("Created VirtualExcelSheet for '{0}' with size Design={1}X{2}, Report={3}X{4}, DesignContents={5}X{6}",
                reportSheet.SheetName, 
                designRepRowEdge, 
                designRepColEdge, 
                repReportRowEdge, 
                repReportColEdge, 
                designContentRowCount, 
                designContentColCount));
            reportSheet.VirtualExcelSheet = virtualExcelSheet;

            return virtualExcelSheet;
        }

        /// <summary>
        /// Calculates design column count based on the repeater sizes and design boundaries.
        /// </summary>
        /// <param name="designCellsColumnCount">number of columns in design based on cells</param>
        /// <param name="designReapetersColumnCount">number of columns in design based on repeaters</param>
        /// <returns>the larger of the two column counts</returns>
        private static int getDesignColumnCount(int designCellsColumnCount, int designReapetersColumnCount)
        {
            int designColumnCount;
            if (designCellsColumnCount < designReapetersColumnCount)
            {
                designColumnCount = designReapetersColumnCount;
            }
            else
            {
                designColumnCount = designCellsColumnCount;
            }
            return designColumnCount;
        }

        /// <summary>
        /// Returns the largest LastLine over all repeaters in the direction, or 0 when there are
        /// none, which Create treats as "use the used range".
        /// </summary>
        private static int GetLastRepeaterEnd(ReportSheet reportSheet, Direction dir)
        {
            int result = 0;
            if (dir == Direction.Vertical)
            {
                foreach (DesignRow designRow in reportSheet.DesignSectionRows.DesignRows)
                {
                    foreach (DesignSectionRepeater rep in designRow.Repeaters)
                    {
                        if (rep.LastLine > result)
                        {
                            result = rep.LastLine;
                        }
                    }
                }
            }
            else
            {
                foreach (DesignRow designRow in reportSheet.DesignSectionColumns.DesignRows)
                {
                    foreach (DesignSectionRepeater rep in designRow.Repeaters)
                    {
                        if (rep.LastLine > result)
                        {
                            result = rep.LastLine;
                        }
                    }
                }
            }
            return result;
        }
    }
}
