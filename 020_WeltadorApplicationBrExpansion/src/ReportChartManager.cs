/*
 * Keeps the shapes and chart series of a report worksheet in step with the row and column
 * expansion of its design. StoreShapeSizes records each shape's width and height on the
 * VirtualExcelSheet. RepositionShapes later uses that record to restore sizes, moves shapes
 * through the row and column expansion maps, and deletes any shape that was not recorded, so the
 * two must run in that order on the same VirtualExcelSheet. IncreaseLastRowCol widens a used-area
 * bound so the design sheet's shapes fall inside it. UpdateChartSeries rewrites a series formula's
 * name, label, value and order references to their expanded addresses through GetNewRange and
 * GetAddress. When a one-dimensional name range lines up with as many value rows or columns, it
 * queues one new series per row or column instead of editing the original.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.ExcelInterface.BRBusinessLogic;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.ExcelInterface.Structs;
using Weltador.Application.Br.Util;
using Weltador.Application.Br.Util.Common;

namespace Weltador.Application.Br.Expansion
{
    /// <summary>
    /// Call the methods of this interface to manipulate the image shapes according to the expansion sheet sizes.
    /// </summary>
    public class ReportChartManager : IBRReportChartManager
    {
        private const bool MultiplyShapeObjects = false;
        private const bool KeepOriginalShapeSize = true;

        /// <summary>
        /// This function reposition the shapes on the correct cells when expanding the report.
        /// </summary>
        /// <param name="excelReportSheet"></param>
        /// <param name="vSheet"></param>
        /// <param name="rowExpMap"></param>
        /// <param name="colExpMap"></param>
        public static void RepositionShapes(IExcelWorksheet excelReportSheet, VirtualExcelSheet vSheet, List<CellRef>[] rowExpMap, List<CellRef>[] colExpMap)
        {
            IExcelShapes shapes = excelReportSheet.Shapes;

            // Walks shapes from Count down to 1, since the collection is 1-based; going backwards
            // means a deleted shape does not shift the index of any shape still to be visited.
            for (int i = shapes.Count; i > 0; --i)
            {
                IExcelShape shape = shapes.Item(i);
                
                // Only shapes whose ID was recorded by StoreShapeSizes are kept; a shape with no
                // stored size goes to the else branch and is deleted.
                if (vSheet.ShapeObjectSizes.ContainsKey(shape.ID))
                {
                    Tuple<float, float> shapeSize = vSheet.ShapeObjectSizes[shape.ID];

                    // Restores the size stored before expansion, so the top and left moves and the
                    // later increases start from the design size; each property is written only
                    // when it differs from the stored value.
                    if (shape.Width != shapeSize.Item1)
                    {
                        shape.Width = shapeSize.Item1;
                    }
                    if (shape.Height != shapeSize.Item2)
                    {
                        shape.Height = shapeSize.Item2;
                    }
                    // Top moves through the row expansion map and left through the column map,
                    // each against the virtual sheet.
                    shape.AdjstShapeTop(excelReportSheet, rowExpMap, vSheet);
                    shape.AdjustShapeLeft(excelReportSheet, colExpMap, vSheet);

                    /////  Picture shapes should kept the original size and Image should draw the full aspect ratio.
                    //  For Other Autoshapes the width and height should be increased after expand.
                    if (shape.GetType().Name.Equals("ExcelPictureShape") == false)       
                    {
                        shape.IncreaseShapeHight(vSheet);
                        shape.IncreaseShapeWidth(vSheet);
                    }
                }
                else
                {
                    // Shape is not available in the virtual sheet
                    shape.Delete();
                }
                // Each shape wrapper, deleted or kept, is released inside the loop, and the
                // collection is released once every index has been visited.
                shape.ReleaseComObject();
            }
            shapes.ReleaseComObject();
        }

        /// <summary>
        /// Save original shape height and width.
        /// </summary>
        /// <param name="vSheet"></param>
        /// <param name="excelReportSheet"></param>
        public static void StoreShapeSizes(VirtualExcelSheet vSheet, IExcelWorksheet excelReportSheet)
        {
            // A new dictionary replaces any sizes stored on this VirtualExcelSheet before;
            // Dictionary.Add throws if two shapes report the same ID.
            Dictionary<int, Tuple<float, float>> shapeObjectSizes = new Dictionary<int, Tuple<float, float>>();
            IExcelShapes shapes = excelReportSheet.Shapes;

            for (int i = 1; i <= shapes.Count; i++)
            {
                IExcelShape shape = shapes.Item(i);
                shapeObjectSizes.Add(shape.ID, Tuple.Create(shape.Width, shape.Height));
                shape.ReleaseComObject();
            }

            shapes.ReleaseComObject();
            vSheet.ShapeObjectSizes = shapeObjectSizes;
        }

        /// <summary>
        /// Raises lastRow and lastCol to include the bottom-right cell of every shape on the design
        /// sheet and never lowers them; for example, lastRow 10 and a shape ending in row 14 give
        /// 14, while a shape ending in row 8 leaves 10.
        /// </summary>
        public void IncreaseLastRowCol(IExcelWorksheet excelDesignSheet, ref int lastRow, ref int lastCol)
        {
            IExcelShapes shapes = excelDesignSheet.Shapes;
            for (int i = 1; i <= shapes.Count; i++)
            {
                IExcelShape shape = shapes.Item(i);

                // A shape whose bottom-right cell cannot be read only logs a debug message and
                // leaves both bounds unchanged, so one shape does not stop the scan of the rest.
                try
                {
                    int shapeRow = shape.BottomRightCell.Row;
                    int shapeCol = shape.BottomRightCell.Column;

                    if (lastRow < shapeRow)
                    {
                        lastRow = shapeRow;
                    }
                    if (lastCol < shapeCol)
                    {
                        lastCol = shapeCol;
                    }
                }
                catch (Exception ex)
                {
                    ExecutionLogger.LogDebugMessage($"Error for shape: {shape.TypeAsString}-{shape.Name}\r\nMessage: {ex.Message}\r\nStack Trace: {ex.StackTrace}");
                }
                finally
                {
                    // Runs whether or not the read failed, so every shape wrapper is released.
                    if (shape != null && shape.IsComObject())
                    {
                        shape.ReleaseComObject();
                    }
                }
            }
            shapes.ReleaseComObject();
        }

        /// <summary>
        /// Update range for formula series within charts. If the range is a 2D range it is split into multiple series, otherwise simple update.
        /// 
        /// Returns a bool indicating if the series formula was updated directly.
        /// </summary>
        /// <param name="originalSeriesFormula"></param>
        /// <param name="series"></param>
        /// <param name="worksheet"></param>
        /// <param name="seriesToCreate"></param>
        public bool UpdateChartSeries(string originalSeriesFormula, IExcelSeries series, IExcelWorksheet worksheet, ref Dictionary<ChartSeries, IExcelSeries> seriesToCreate)
        {
            // Parses the current formula and builds its expanded version; if they are equal, no
            // reference moved, so false is returned and nothing is queued.
            ChartSeries possibleSeries = new ChartSeries(originalSeriesFormula);
            ChartSeries potentialNewSeries = CreateNewSeriesObject(worksheet.Name, possibleSeries);

            if (possibleSeries.Equals(potentialNewSeries))
            {
                return false;
            }

            IExcelRange range = null;
            bool hasMultipleRanges = false;

            // The name is resolved as a range only when it is present and is not a quoted text
            // literal; otherwise range stays null and the expanded formula is written directly in
            // the final branch.
            if (!string.IsNullOrWhiteSpace(potentialNewSeries.Name) && !potentialNewSeries.Name.Contains("\""))
            {
                try
                {
                    List<string> names = ReportExpandUtil.Instance.MakeShortRanges(potentialNewSeries.Name);

                    // A sheet-qualified name is looked up on the sheet named before the '!', with
                    // surrounding single quotes removed, in place of the worksheet passed in.
                    if (potentialNewSeries.Name.Contains("!"))
                    {
                        string sheetName = potentialNewSeries.Name.Split('!')[0];

                        if (sheetName.StartsWith("'") && sheetName.EndsWith("'"))
                        {
                            sheetName = sheetName.Substring(1, sheetName.Length - 2);
                        }

                        worksheet = BrSystemTemplate.Instance.ExcelApplication.ExecWb.GetWorkSheet(sheetName);
                    }

                    // If getting the range throws ExcelException, range stays null and the
                    // expanded formula is set directly in the final branch.
                    range = worksheet.GetOutputRange(worksheet, names);
                }
                catch (ExcelException)
                {
                    // error - likely on Mac where range containing multiple areas cannot be retrieved
                    hasMultipleRanges = true;
                }
            }

            if (range != null)
            {
                // Distinct sorted row and column numbers describe the name range: one of each
                // means a single cell, and one of either means a line of cells.
                int[] nameRows = GetUniqueRows(range);
                int[] nameCols = GetUniqueCols(range);

                if (nameRows.Length == 1 && nameCols.Length == 1)
                {
                    // A single-cell name needs no splitting, so the expanded formula replaces the
                    // original and true reports the direct update.
                    series.SetChartFormula(potentialNewSeries);
                    return true;
                }
                else
                {
                    // So, Name is one-dimensional, now check the Values.
                    if (nameRows.Length == 1 || nameCols.Length == 1)
                    {
                        // Values that hold several areas can be wrapped in parentheses; trimming
                        // them lets the text split into short ranges, and the first part decides
                        // which sheet the values are read from.
                        string testString = potentialNewSeries.Values.Trim('(', ')');

                        List<string> values = ReportExpandUtil.Instance.MakeShortRanges(testString);

                        IExcelWorksheet valuesSheet = worksheet.Application.GetRange(values[0]).Worksheet;
                        IExcelRange valuesRange = worksheet.GetOutputRange(valuesSheet, values);

                        int[] valueRows = GetUniqueRows(valuesRange);
                        int[] valueCols = GetUniqueCols(valuesRange);

                        // Splitting needs the names to span more than one row or column and the
                        // values to cover the same number of rows or columns; for example, names
                        // B1,E1,H1 give columns 2,5,8, and values B2:B5,E2:E5,H2:H5 also give
                        // three columns, so three series are made.
                        if (((nameRows.Length > 1) && (nameRows.Length == valueRows.Length)) || ((nameCols.Length > 1) && (nameCols.Length == valueCols.Length)))
                        {
                            ChartSeries[] createdSeries = CreateNewSeriesObjects(valuesRange, range, valuesSheet.Name, nameRows, nameCols, valueRows, valueCols,
                                potentialNewSeries.Labels, potentialNewSeries.Order, series.ChartType);

                            if (hasMultipleRanges)
                            {
                                for (int i = 0; i < createdSeries.Length; i++)
                                {
                                    createdSeries[i].Name = potentialNewSeries.Name;
                                }
                            }

                            // Reversing the array as series are added to the collection in a LIFO manner, so to maintain series order they need to be reversed before insert. 
                            Array.Reverse(createdSeries);

                            // Each new series is mapped to the series it came from, and false
                            // tells the caller the original formula was not updated directly.
                            foreach (ChartSeries s in createdSeries)
                            {
                                seriesToCreate.Add(s, series);
                            }

                            return false;
                        }
                        else
                        {
                            // no change needed to chart
                            return false;
                        }
                    }
                    else
                    {
                        // no change needed to chart
                        return false;
                    }
                }
            }
            else
            {
                // Reached when the name was empty, a quoted literal or could not be resolved as a
                // range, so the expanded formula is written directly.
                series.SetChartFormula(potentialNewSeries);
                return true;
            }
        }

        /// <summary>
        /// Get unique columns in range.
        /// </summary>
        /// <param name="rng"></param>
        /// <returns></returns>
        private static int[] GetUniqueCols(IExcelRange rng)
        {
            // A HashSet drops repeated numbers across areas and the result is sorted ascending;
            // for example, areas B1:B3 and E1:E3 give [2, 5].
            HashSet<int> collection = new HashSet<int>();

            if (rng.Areas.Count == 1)
            {
                foreach (IExcelRange column in rng.Columns)
                {
                    collection.Add(column.Column);
                }
            }
            else
            {
                // Each area is walked separately because the Columns of a multi-area Excel range
                // cover only its first area.
                foreach (IExcelRange area in rng.Areas)
                {
                    foreach (IExcelRange column in area.Columns)
                    {
                        collection.Add(column.Column);
                    }
                }
            }

            int[] array = new int[collection.Count];
            collection.CopyTo(array);
            Array.Sort(array);

            return array;
        }

        /// <summary>
        /// Get unique rows in range.
        /// </summary>
        /// <param name="rng"></param>
        /// <returns></returns>
        private static int[] GetUniqueRows(IExcelRange rng)
        {
            // Same method as GetUniqueCols, applied to rows; for example, areas B1:B3 and E1:E3
            // give [1, 2, 3].
            HashSet<int> collection = new HashSet<int>();

            if (rng.Areas.Count == 1)
            {
                foreach (IExcelRange row in rng.Rows)
                {
                    collection.Add(row.Row);
                }
            }
            else
            {
                foreach (IExcelRange area in rng.Areas)
                {
                    foreach (IExcelRange row in area.Rows)
                    {
                        collection.Add(row.Row);
                    }
                }
            }

            int[] array = new int[collection.Count];
            collection.CopyTo(array);
            Array.Sort(array);

            return array;
        }

        /// <summary>
        /// Update the series ranges. Will also attempt to update range names to a subsection of the range names (if possible).
        /// </summary>
        /// <param name="worksheetName"></param>
        /// <param name="oldSeries"></param>
        /// <returns></returns>
        private static ChartSeries CreateNewSeriesObject(string worksheetName, ChartSeries oldSeries)
        {
            // Every reference (name, labels, values, order) goes through GetNewRange, and the
            // chart type is copied unchanged.
            return new ChartSeries()
            {
                Name = GetNewRange(oldSeries.Name, worksheetName),
                Labels = GetNewRange(oldSeries.Labels, worksheetName),
                Values = GetNewRange(oldSeries.Values, worksheetName),
                Order = GetNewRange(oldSeries.Order, worksheetName),
                ChartType = oldSeries.ChartType
            };
        }

        /// <summary>
        /// Function to update range as required.
        /// </summary>
        /// <param name="oldRng"></param>
        /// <param name="worksheetName"></param>
        /// <returns></returns>
        private static string GetNewRange(string oldRng, string worksheetName)
        {
            // Only sheet-qualified references are translated; a reference without '!', such as a
            // text literal, is returned unchanged.
            if (oldRng.Contains("!"))
            {
                string[] data = oldRng.Split('!');
                string sheetName = data[0];
                sheetName = sheetName.Trim('\'');
                IReportSheet templateSheet = null;

                // Sheets with 'Hidden_' in their name are looked up by hidden name, and if that
                // sheet repeats, the report sheet named worksheetName is used instead.
                if (!sheetName.Contains("Hidden_"))
                {
                    templateSheet = BrDesignTemplate.Instance.ReportBook.GetReportSheet(sheetName);
                }
                else
                {
                    templateSheet = BrDesignTemplate.Instance.ReportBook.GetReportSheetByHiddenName(sheetName);

                    if (templateSheet.IsRepeatingSheet)
                    {
                        templateSheet = BrDesignTemplate.Instance.ReportBook.GetReportSheet(worksheetName);
                    }
                }

                // The address after the '!' is read on the template sheet's Excel sheet and mapped
                // through that sheet's VirtualExcelSheet to its expanded range.
                IExcelWorksheet sheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(templateSheet.SheetName);
                IExcelRange dataRange = sheet.GetRange(data[1]);
                IReportExpandUtil expandUtil = (IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil));
                IExcelRange expdRange = expandUtil.GetExpandedRange(dataRange, templateSheet.VirtualExcelSheet, sheet);

                // When no expanded range is found, the original reference is returned at the end.
                if (expdRange != null)
                {
                    string newAddress = GetAddress(sheet.Name, expdRange.Address);
                    return newAddress;
                }
            }

            return oldRng;
        }

        /// <summary>
        /// Build an address as required. Prefixes each comma-separated part of the address with the sheet name and joins them with a comma.
        /// </summary>
        /// <param name="sheetName"></param>
        /// <param name="address"></param>
        /// <returns></returns>
        private static string GetAddress(string sheetName, string address)
        {
            // Only names containing a space are quoted; for example, My Sheet with $B$1,$E$1
            // returns 'My Sheet'!$B$1,'My Sheet'!$E$1.
            if (sheetName.Contains(" "))
            {
                sheetName = "'" + sheetName + "'";
            }

            if (address.Contains(","))
            {
                string[] data = address.Split(',');
                System.Text.StringBuilder newString = new System.Text.StringBuilder();

                for (int i = 0; i < data.Length; i++)
                {
                    if (i != 0)
                    {
                        newString.Append(",");
                    }

                    newString.Append(sheetName + "!" + data[i]);
                }

                return newString.ToString();
            }
            else
            {
                return sheetName + "!" + address;
            }
        }

        /// <summary>
        /// Create multiple ChartSeries objects based on the range passed. Area objects separated by comma so that the Chart Refresh fills the chart correctly.
        /// E.G. "'Sheet1'!$B$1,'Sheet1'!$E$1,'Sheet1'!$H$1".
        /// Also "'Sheet1'!$B$1:$B$5,'Sheet1'!$E$1:$E$5,'Sheet1'!$H$1:$H$5" when dealing with 2D ranges where the column is constant.
        /// </summary>
        /// <param name="seriesValuesRange"></param>
        /// <param name="seriesNamesRange"></param>
        /// <param name="sheetName"></param>
        /// <param name="nameRows"></param>
        /// <param name="nameCols"></param>
        /// <param name="valueRows"></param>
        /// <param name="valueCols"></param>
        /// <param name="labels"></param>
        /// <param name="order"></param>
        /// <param name="chartType"></param>
        /// <returns></returns>
        private static ChartSeries[] CreateNewSeriesObjects(IExcelRange seriesValuesRange, IExcelRange seriesNamesRange, string sheetName, int[] nameRows, int[] nameCols, int[] valueRows, int[] valueCols, string labels, string order, XlChartType chartType)
        {
            // defs stays null if neither nameRows nor nameCols has more than one entry;
            // UpdateChartSeries calls this only when one of them does.
            ChartSeries[] defs = null;
            System.Text.StringBuilder newString = new System.Text.StringBuilder();

            // Rows are tested first: with several name rows, series i takes the name cells in
            // nameRows[i] and the value cells in valueRows[i], so names and values pair by
            // position in their sorted lists.
            if (nameRows.Length > 1)
            {
                defs = new ChartSeries[nameRows.Length];

                for (int i = 0; i < nameRows.Length; i++)
                {
                    // Labels, order and chart type are shared by every created series, and name
                    // and values are filled in below.
                    ChartSeries possibleSeries = new ChartSeries(null, labels, null, order, chartType);
                    newString.Clear();

                    // Each matching cell is listed on its own and joined with commas; for example,
                    // names in B1:B3 and values in C1:E3 give series 0 the name Sheet1!$B$1 and
                    // values Sheet1!$C$1,Sheet1!$D$1,Sheet1!$E$1.
                    foreach (IExcelRange cell in seriesNamesRange.Cells)
                    {
                        if (cell.Row == nameRows[i])
                        {
                            if (newString.Length != 0)
                            {
                                newString.Append(",");
                            }

                            newString.Append(cell.Address);
                        }
                    }
                    // Both the name and the values addresses are prefixed with sheetName, which is
                    // the values sheet passed in by the caller.
                    possibleSeries.Name = GetAddress(sheetName, newString.ToString());
                    newString.Clear();

                    foreach (IExcelRange cell in seriesValuesRange.Cells)
                    {
                        if (cell.Row == valueRows[i])
                        {
                            if (newString.Length != 0)
                            {
                                newString.Append(",");
                            }

                            newString.Append(cell.Address);
                        }
                    }
                    possibleSeries.Values = GetAddress(sheetName, newString.ToString());

                    defs[i] = possibleSeries;
                }
            }
            else if (nameCols.Length > 1)
            {
                // Same pairing by column: series i takes the name cells in nameCols[i] and the
                // value cells in valueCols[i].
                defs = new ChartSeries[nameCols.Length];

                for (int i = 0; i < nameCols.Length; i++)
                {
                    ChartSeries possibleSeries = new ChartSeries(null, labels, null, order, chartType);
                    newString.Clear();

                    foreach (IExcelRange cell in seriesNamesRange.Cells)
                    {
                        if (cell.Column == nameCols[i])
                        {
                            if (newString.Length != 0)
                            {
                                newString.Append(",");
                            }

                            newString.Append(cell.Address);
                        }
                    }
                    possibleSeries.Name = GetAddress(sheetName, newString.ToString());
                    newString.Clear();

                    foreach (IExcelRange cell in seriesValuesRange.Cells)
                    {
                        if (cell.Column == valueCols[i])
                        {
                            if (newString.Length != 0)
                            {
                                newString.Append(",");
                            }

                            newString.Append(cell.Address);
                        }
                    }
                    possibleSeries.Values = GetAddress(sheetName, newString.ToString());

                    defs[i] = possibleSeries;
                }
            }

            return defs;
        }
    }
}
