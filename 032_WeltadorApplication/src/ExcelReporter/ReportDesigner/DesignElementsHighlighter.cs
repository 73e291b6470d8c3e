/*
 * Highlights the design elements of a report sheet in Excel by adding conditional format rules
 * whose formula, =LEN("marker")>=0, is always true. Each rule therefore simply paints its
 * applies-to range, and the marker text inside the formula tags the rule so it can be found again
 * later. Each Highlight method gathers cells or row/column spans from the report sheet model and
 * creates one rule anchored at the first location. It then widens that rule's applies-to range
 * through the IReportExpandUtil service. ModifyColorSettings, ClearFormatConditions and
 * SetPriority scan a sheet's rules and match them by marker substring. Colours live in static
 * fields that LoadSettings and SaveSettings read from and write to a text file under the user's
 * application data folder.
 */
using Excel = Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Util.Common;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Util;
using System.Drawing;
namespace Weltador.Application.ExcelReporter.ReportDesigner
{
    public static class DesignElementsHighlighter
    {
        /// <summary>
        /// Each marker is embedded verbatim in a rule's formula, and other methods find rules with
        /// Contains on Formula1. Changing a value here orphans rules already saved in existing
        /// workbooks under the old text.
        /// </summary>
        public const string DesignRow = "WELTADOR_BR_DESIGN_ROW";
        public const string DesignCol = "WELTADOR_BR_DESIGN_COL";
        public const string CellCritera = "WELTADOR_BR_CELL_CRITERA";
        public const string ZoomInCell = "WELTADOR_BR_ZOOM_IN";
        public const string DrillDownCell = "WELTADOR_BR_DRILL_DOWN";
        public const string WritebackCell = "WELTADOR_BR_WRITE_BACK";
        public const string CellOptions = "WELTADOR_BR_CELL_OPTIONS";

        public static bool IsBrDesignItemsHighlighted = false;

        //default color setting...
        public static Color DefaultColorDesignRow = Color.FromArgb(226, 239, 218);
        public static Color DefaultColorDesignCol = Color.FromArgb(217, 225, 242);
        public static Color DefaultColorZoomInDrillDownCell = Color.FromArgb(225, 204, 240);
        public static Color DefaultColorWbCell = Color.FromArgb(255, 230, 153);
        public static Color DefaultColorCellCritera = Color.FromArgb(225, 194, 163);
        public static Color DefaultColorCellOptions = Color.FromArgb(236, 253, 125);

        //user settings...
        public static Color ColorDesignRow = System.Drawing.Color.FromArgb(226, 239, 218);
        public static Color ColorDesignCol = System.Drawing.Color.FromArgb(217, 225, 242);
        public static Color ColorZoomInDrillDownCell = System.Drawing.Color.FromArgb(225, 204, 240);
        public static Color ColorWbCell = System.Drawing.Color.FromArgb(255, 230, 153);
        public static Color ColorCellCritera = System.Drawing.Color.FromArgb(225, 194, 163);
        public static Color ColorCellOptions = System.Drawing.Color.FromArgb(236, 253, 125);
        /// <summary>
        /// This is the roaming application data folder of the current user. Both LoadSettings and
        /// SaveSettings build the settings file path from it.
        /// </summary>
        private static string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

        /// <summary>
        /// Reads six lines in a fixed order: design row, design column, zoom-in/drill-down, cell
        /// options, write-back, cell criteria. This order matches what SaveSettings writes. Only
        /// the part after '^' on each line is used, so the leading name is ignored and the position
        /// of each line alone decides which colour it sets. When the file does not exist, the
        /// current colour values stay as they are.
        /// </summary>
        public static void LoadSettings()
        {
            string dirPath = Path.Combine(Path.Combine(appData, @"WELTADOR\WELTADOR Business Reporter"), "ColorSettings.txt");

            if (File.Exists(dirPath))
            {
                string[] allcolors = File.ReadAllLines(dirPath);

                // Each value is a signed ARGB integer that includes the alpha byte. For example, a
                // line "DesignRow^-1904678" is 0xFFE2EFDA, which gives an opaque colour of (226,
                // 239, 218). A line without '^', a non-numeric value or fewer than six lines
                // throws here, and any colours already assigned earlier in this method keep their
                // new values.
                ColorDesignRow = Color.FromArgb(Convert.ToInt32(allcolors[0].Split('^')[1]));
                ColorDesignCol = Color.FromArgb(Convert.ToInt32(allcolors[1].Split('^')[1]));
                ColorZoomInDrillDownCell = Color.FromArgb(Convert.ToInt32(allcolors[2].Split('^')[1]));
                ColorCellOptions = Color.FromArgb(Convert.ToInt32(allcolors[3].Split('^')[1]));
                ColorWbCell = Color.FromArgb(Convert.ToInt32(allcolors[4].Split('^')[1]));
                ColorCellCritera = Color.FromArgb(Convert.ToInt32(allcolors[5].Split('^')[1]));
            }
        }

        /// <summary>
        /// Writes the six current colours as "name^argb" lines so that LoadSettings can restore
        /// them in the same order.
        /// </summary>
        public static void SaveSettings()
        {
            // Path.Combine with a single argument returns that argument unchanged, so fp is just
            // the settings folder.
            string fp = Path.Combine(Path.Combine(appData, @"WELTADOR\WELTADOR Business Reporter"));
            string path = Path.Combine(fp, "ColorSettings.txt");

            // File.WriteAllLines does not create missing folders, so the folder is created first.
            if (!Directory.Exists(fp)) { Directory.CreateDirectory(fp); }

            // The array index of each line must match the index LoadSettings reads for the same
            // colour. The HighlightMode prefix is written for readability only and is never read
            // back.
            string[] allcolor = new string[]
            {
                $"{HighlightMode.DesignRow}^{ColorDesignRow.ToArgb()}",
                $"{HighlightMode.DesignCol}^{ColorDesignCol.ToArgb()}",
                $"{HighlightMode.ZoomInDrillDownCell}^{ColorZoomInDrillDownCell.ToArgb()}",
                $"{HighlightMode.CellOptions}^{ColorCellOptions.ToArgb()}",
                $"{HighlightMode.WritebackCell}^{ColorWbCell.ToArgb()}",
                $"{HighlightMode.CellCriteria}^{ColorCellCritera.ToArgb()}"
            };

            File.WriteAllLines(path, allcolor);
        }

        /// <summary>
        /// Stores the toggle state of a highlight mode on the sheet. It adds the entry on first use
        /// and overwrites it afterwards, so repeated calls never throw on a duplicate key.
        /// </summary>
        public static void CacheButtonState(IReportSheet repSheet, HighlightMode mode, bool buttonState)
        {
            if (!repSheet.ButtonStates.ContainsKey(mode))
            {
                repSheet.ButtonStates.Add(mode, buttonState);
                return;
            }
            repSheet.ButtonStates[mode] = buttonState;
        }

        /// <summary>
        /// Recolours existing highlight rules on every non-fixed sheet without rebuilding them.
        /// Each settings key is a marker string, and for each key only the first rule whose formula
        /// contains it gets the new fill colour. The static colour fields are not updated here.
        /// </summary>
        public static void ModifyColorSettings(Dictionary<string, Color> settings)
        {
            foreach (var item in BrDesignTemplate.Instance.ReportBook.ReportSheets)
            {
                if (item.IsFixedSheet) continue;

                int sheetCount = (item.ExcelDesignSheet.ContextObject as Excel.Worksheet).UsedRange.FormatConditions.Count;
                // The range spans from A1 to the last row and column of the sheet, so it covers
                // every rule on the sheet.
                Excel.Range range = (item.ExcelDesignSheet.ContextObject as Excel.Worksheet)
                        .Range[(item.ExcelDesignSheet.ContextObject as Excel.Worksheet).Cells[1, 1],
                         (item.ExcelDesignSheet.ContextObject as Excel.Worksheet).Cells[item.ExcelDesignSheet.Rows.Count,
                            item.ExcelDesignSheet.Columns.Count]];

                // Cast is deferred, so each FirstOrDefault below enumerates the sheet's format
                // conditions again through COM.
                var allConditions = range.FormatConditions.Cast<Excel.FormatCondition>();

                foreach (var keyVal in settings)
                {
                    Excel.FormatCondition condition = allConditions
                        .FirstOrDefault(f => f.Formula1.Contains(keyVal.Key));
                    if (condition != null)
                    {
                        condition.Interior.Color = keyVal.Value;
                    }
                }
                // This releases the runtime callable wrapper for the full-sheet range before
                // moving on to the next sheet.
                if (range != null) Marshal.ReleaseComObject(range);
                range = null;
            }
        }

        /// <summary>
        /// Runs the criteria, design row and design column highlights in that order, then renumbers
        /// rule priorities. Write-back, zoom-in, drill-down and cell option highlights are not part
        /// of this sequence.
        /// </summary>
        public static void HighlightDesignItems(IReportSheet repSheet)
        {
            HighlightCellCriterias(repSheet);
            HighlightDesignRows(repSheet);
            HighlightDesignCols(repSheet);
            SetPriority(repSheet.ExcelDesignSheet.ContextObject as Excel.Worksheet);
        }

        /// <summary>
        /// Paints every cell that has cell criteria. A criteria entry counts only if it has at
        /// least one row or uses advanced criteria. When none qualify, no rule is created.
        /// </summary>
        public static void HighlightCellCriterias(IReportSheet repSheet)
        {
            if (repSheet.IsFixedSheet) return;
            if (repSheet.CellCriteria.Count == 0)
                return;

            // CellCriteria is a non-generic dictionary, so its DictionaryEntry items are cast into
            // a typed dictionary keyed by CellKey.
            Dictionary<CellKey, ICriterias> repSheetCellCriteria = repSheet.CellCriteria.Cast<System.Collections.DictionaryEntry>()
                .ToDictionary(kvp => (CellKey)kvp.Key, kvp => (ICriterias)kvp.Value);
            repSheetCellCriteria = repSheetCellCriteria
                .Where(kvp => kvp.Value.Rows.Count > 0 || kvp.Value.UseAdvancedCriteria)
                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

            if (repSheetCellCriteria.Count == 0)
                return;
            List<CellKey> cellCriteriaKeys = repSheetCellCriteria.Keys.Cast<CellKey>().ToList();
            // The rule is first created on the single cell of the first key, because a rule needs
            // a range to be added to. It is then widened to cover all keys. Which key comes first
            // depends on the enumeration order of the source dictionary.
            var range = (repSheet.ExcelDesignSheet.ContextObject as Excel.Worksheet)
                .Cells[cellCriteriaKeys[0].RowIndex, cellCriteriaKeys[0].ColIndex];
            Excel.FormatCondition condition = CreateConditionalFormating(range, CellCritera, ColorCellCritera);

            List<CellRef> cells = new List<CellRef>();
            foreach (CellKey cellKey in cellCriteriaKeys)
            {
                // CellKey indexes are used 1-based with Cells above, while CellRef receives them
                // minus one. For example, key (3, 2) anchors at B3 and becomes CellRef(2, 1).
                cells.Add(new CellRef(cellKey.RowIndex - 1, cellKey.ColIndex - 1));
            }
            // The utility turns the cell list into a range string. Its shortened list is then
            // turned by GetOutputRange into one Excel range on the design sheet.
            string allRanges = ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil))).GetSimplifiedRangeString(cells);
            List<string> shortedRanges = ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil))).MakeShortRanges(allRanges);
            Excel.Range appliesTo = ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil)))
                .GetOutputRange(repSheet.ExcelDesignSheet, shortedRanges).ContextObject as Excel.Range;
            // ModifyAppliesToRange replaces the anchor cell with the full set of criteria cells,
            // so the whole set ends up as one rule and one marker.
            condition.ModifyAppliesToRange(appliesTo);
            if (appliesTo != null) Marshal.ReleaseComObject(appliesTo);
            appliesTo = null;
        }

        /// <summary>
        /// Paints cells that have a write-back item with a non-empty ItemId, following the same
        /// anchor-then-widen steps as HighlightCellCriterias.
        /// </summary>
        public static void HighlightWritebackCells(IReportSheet repSheet)
        {
            if (repSheet.IsFixedSheet) return;
            if (repSheet.WriteBackItems.Count == 0)
                return;
            Dictionary<CellKey, IWriteBackItem> repSheetWritebackCellCriteria = repSheet.WriteBackItems.Cast<System.Collections.DictionaryEntry>()
                .ToDictionary(kvp => (CellKey)kvp.Key, kvp => (IWriteBackItem)kvp.Value);
            repSheetWritebackCellCriteria = repSheetWritebackCellCriteria
                .Where(kvp => !string.IsNullOrEmpty(kvp.Value.ItemId))
                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

            if (repSheetWritebackCellCriteria.Count == 0)
                return;
            List<CellKey> writebackCellKeys = repSheetWritebackCellCriteria.Keys.Cast<CellKey>().ToList();
            var range = (repSheet.ExcelDesignSheet.ContextObject as Excel.Worksheet)
                .Cells[writebackCellKeys[0].RowIndex, writebackCellKeys[0].ColIndex];
            Excel.FormatCondition condition = CreateConditionalFormating(range, WritebackCell, ColorWbCell);

            List<CellRef> cells = new List<CellRef>();
            foreach (CellKey cellKey in writebackCellKeys)
            {
                // This uses the same 1-based to 0-based shift as the other cell highlights.
                cells.Add(new CellRef(cellKey.RowIndex - 1, cellKey.ColIndex - 1));
            }
            string allRanges = ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil))).GetSimplifiedRangeString(cells);
            List<string> shortedRanges = ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil))).MakeShortRanges(allRanges);
            Excel.Range appliesTo = ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil)))
                .GetOutputRange(repSheet.ExcelDesignSheet, shortedRanges).ContextObject as Excel.Range;
            condition.ModifyAppliesToRange(appliesTo);
            if (appliesTo != null) Marshal.ReleaseComObject(appliesTo);
            appliesTo = null;
        }

        /// <summary>
        /// Paints enabled zoom-in cells. The colour is shared with drill-down cells, but the
        /// separate marker lets ClearFormatConditions remove either highlight on its own.
        /// </summary>
        public static void HighlightZoomInCells(IReportSheet repSheet)
        {
            if (repSheet.IsFixedSheet) return;
            if (repSheet.ZoomInDesign.ZoomInItems.Count == 0)
                return;
            Dictionary<CellKey, ZoomInDesignItem> repSheetZoomInCellCriteria = repSheet.ZoomInDesign.ZoomInItems.Cast<System.Collections.DictionaryEntry>()
                .ToDictionary(kvp => (CellKey)kvp.Key, kvp => (ZoomInDesignItem)kvp.Value);
            repSheetZoomInCellCriteria = repSheetZoomInCellCriteria
                .Where(kvp => kvp.Value.Enabled)
                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

            if (repSheetZoomInCellCriteria.Count == 0)
                return;
            List<CellKey> zoomInCellKeys = repSheetZoomInCellCriteria.Keys.Cast<CellKey>().ToList();
            var range = (repSheet.ExcelDesignSheet.ContextObject as Excel.Worksheet)
                .Cells[zoomInCellKeys[0].RowIndex, zoomInCellKeys[0].ColIndex];
            // The ZoomInCell marker goes into the formula, so this rule is distinct from the
            // drill-down rule even though the colour is the same.
            Excel.FormatCondition condition = CreateConditionalFormating(range, ZoomInCell, ColorZoomInDrillDownCell);

            List<CellRef> cells = new List<CellRef>();
            foreach (CellKey cellKey in zoomInCellKeys)
            {
                cells.Add(new CellRef(cellKey.RowIndex - 1, cellKey.ColIndex - 1));
            }
            string allRanges = ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil))).GetSimplifiedRangeString(cells);
            List<string> shortedRanges = ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil))).MakeShortRanges(allRanges);
            Excel.Range appliesTo = ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil)))
                .GetOutputRange(repSheet.ExcelDesignSheet, shortedRanges).ContextObject as Excel.Range;
            condition.ModifyAppliesToRange(appliesTo);
            if (appliesTo != null) Marshal.ReleaseComObject(appliesTo);
            appliesTo = null;
        }

        /// <summary>
        /// Paints enabled drill-down cells, using the same steps and colour as HighlightZoomInCells
        /// but with the DrillDownCell marker.
        /// </summary>
        public static void HighlightDrillDownCells(IReportSheet repSheet)
        {
            if (repSheet.IsFixedSheet) return;
            if (repSheet.DrillDownDesign.DrillDownItems.Count == 0)
                return;
            Dictionary<CellKey, DrillDownDesignItem> repSheetZoomInCellCriteria = repSheet.DrillDownDesign.DrillDownItems.Cast<System.Collections.DictionaryEntry>()
                .ToDictionary(kvp => (CellKey)kvp.Key, kvp => (DrillDownDesignItem)kvp.Value);
            repSheetZoomInCellCriteria = repSheetZoomInCellCriteria
                .Where(kvp => kvp.Value.Enabled)
                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

            if (repSheetZoomInCellCriteria.Count == 0)
                return;
            List<CellKey> drillDownCellKeys = repSheetZoomInCellCriteria.Keys.Cast<CellKey>().ToList();
            var range = (repSheet.ExcelDesignSheet.ContextObject as Excel.Worksheet)
                .Cells[drillDownCellKeys[0].RowIndex, drillDownCellKeys[0].ColIndex];
            // The DrillDownCell marker is what ClearFormatConditions and SetPriority look for to
            // find this rule.
            Excel.FormatCondition condition = CreateConditionalFormating(range, DrillDownCell, ColorZoomInDrillDownCell);

            List<CellRef> cells = new List<CellRef>();
            foreach (CellKey cellKey in drillDownCellKeys)
            {
                cells.Add(new CellRef(cellKey.RowIndex - 1, cellKey.ColIndex - 1));
            }
            string allRanges = ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil))).GetSimplifiedRangeString(cells);
            List<string> shortedRanges = ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil))).MakeShortRanges(allRanges);
            Excel.Range appliesTo = ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil)))
                .GetOutputRange(repSheet.ExcelDesignSheet, shortedRanges).ContextObject as Excel.Range;
            condition.ModifyAppliesToRange(appliesTo);
            if (appliesTo != null) Marshal.ReleaseComObject(appliesTo);
            appliesTo = null;
        }

        /// <summary>
        /// Paints whole worksheet rows for each design row section. Each IDesignRow gives a span
        /// "FirstLine:LastLine". For example, sections 5–8 and 12–12 become "5:8" and "12:12".
        /// </summary>
        public static void HighlightDesignRows(IReportSheet repSheet)
        {
            if (repSheet.IsFixedSheet) return;
            if (repSheet.DesignSectionRows.DesignRows.Count == 0)
                return;
            List<string> allDesignRow = new List<string>();
            foreach (Br.Core.DesignModel.Interfaces.SerializeableObjects.IDesignRow element in repSheet.DesignSectionRows.DesignRows)
            {
                allDesignRow.Add($"{element.FirstLine}:{element.LastLine}");
            }
            // An A1 row span such as "5:8" addresses entire rows, so the anchor rule covers the
            // first section across all columns.
            var range = (repSheet.ExcelDesignSheet.ContextObject as Excel.Worksheet).Range[allDesignRow[0],
                Type.Missing];

            Excel.FormatCondition condition = CreateConditionalFormating(range, DesignRow, ColorDesignRow);

            // The spans are joined with the utility's list separator into one string before they
            // are shortened, because here there are no CellRef cells to simplify.
            string allRanges = string.Join(((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil))).Listseperator,
                                            allDesignRow.ToArray());
            List<string> shortedRanges = ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil))).MakeShortRanges(allRanges);
            Excel.Range appliesTo = ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil)))
                .GetOutputRange(repSheet.ExcelDesignSheet, shortedRanges).ContextObject as Excel.Range;
            condition.ModifyAppliesToRange(appliesTo);
            if (appliesTo != null) Marshal.ReleaseComObject(appliesTo);
            appliesTo = null;
        }

        /// <summary>
        /// Paints whole worksheet columns for each design column section. The numeric FirstLine and
        /// LastLine values are converted with FormulaUtil.ToColumnName into a column span that the
        /// A1-style Range lookup below can address.
        /// </summary>
        public static void HighlightDesignCols(IReportSheet repSheet)
        {
            if (repSheet.IsFixedSheet) return;
            if (repSheet.DesignSectionColumns.DesignRows.Count == 0)
                return;
            List<string> allDesignCol = new List<string>();
            foreach (Br.Core.DesignModel.Interfaces.SerializeableObjects.IDesignRow element in repSheet.DesignSectionColumns.DesignRows)
            {
                allDesignCol.Add($"{FormulaUtil.ToColumnName(element.FirstLine)}:{FormulaUtil.ToColumnName(element.LastLine)}");
            }
            // The first column span anchors the rule, which is then widened to all spans.
            var range = (repSheet.ExcelDesignSheet.ContextObject as Excel.Worksheet).Range[allDesignCol[0],
                Type.Missing];

            Excel.FormatCondition condition = CreateConditionalFormating(range, DesignCol, ColorDesignCol);

            string allRanges = string.Join(((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil))).Listseperator,
                                            allDesignCol.ToArray());
            List<string> shortedRanges = ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil))).MakeShortRanges(allRanges);
            Excel.Range appliesTo = ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil)))
                .GetOutputRange(repSheet.ExcelDesignSheet, shortedRanges).ContextObject as Excel.Range;
            condition.ModifyAppliesToRange(appliesTo);
            if (appliesTo != null) Marshal.ReleaseComObject(appliesTo);
            appliesTo = null;
        }

        /// <summary>
        /// Adds an expression rule with the formula =LEN("parameter")&gt;=0. Convert.ToChar(34)
        /// supplies the double quote, and { 0} interpolates the number 0. LEN of a constant text is
        /// never negative, so the rule is true for every cell it applies to. For example,
        /// WELTADOR_BR_WRITE_BACK gives =LEN("WELTADOR_BR_WRITE_BACK")&gt;=0.
        /// </summary>
        private static Excel.FormatCondition CreateConditionalFormating(Excel.Range range, string parameter, Color color)
        {
            string formula1 = $"=LEN({Convert.ToChar(34)}{parameter}{Convert.ToChar(34)})>={ 0}";
            Excel.FormatCondition formatCondition = range.FormatConditions.Add(
                Excel.XlFormatConditionType.xlExpression, Type.Missing, formula1,
                Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            // With StopIfTrue off, Excel keeps evaluating lower-priority rules on the same cells,
            // so other formats there still apply.
            formatCondition.StopIfTrue = false;
            formatCondition.Interior.Color = color;
            return formatCondition;
        }

        /// <summary>
        /// When all is true, parameters must be a List&lt;string&gt; and every rule whose formula
        /// contains any of those markers is deleted. Otherwise parameters must be a string and only
        /// one matching rule is deleted. Passing the other type throws an InvalidCastException.
        /// </summary>
        private static void DeleteFormatCondition(IReportSheet repSheet, bool all, object parameters)
        {

            int sheetCount = (repSheet.ExcelDesignSheet.ContextObject as Excel.Worksheet).UsedRange.FormatConditions.Count;
            Excel.Range range = (repSheet.ExcelDesignSheet.ContextObject as Excel.Worksheet)
                    .Range[(repSheet.ExcelDesignSheet.ContextObject as Excel.Worksheet).Cells[1, 1],
                     (repSheet.ExcelDesignSheet.ContextObject as Excel.Worksheet).Cells[repSheet.ExcelDesignSheet.Rows.Count,
                         repSheet.ExcelDesignSheet.Columns.Count]];

            // The loop runs from the last index down to 1. Deleting a rule shifts the indexes of
            // the rules after it, and walking backwards keeps the indexes still to be visited
            // valid.
            for (int i = sheetCount; i >= 1; i--)
            {
                if (all)
                {
                    if (range.FormatConditions[i] is Excel.FormatCondition)
                    {
                        Excel.FormatCondition condition = range.FormatConditions[i];
                        if (((List<string>)parameters).Any(s => condition.Formula1.Contains(s)))
                        {
                            condition.Delete();
                        }
                    }
                }
                else
                {
                    if (range.FormatConditions[i] is Excel.FormatCondition)
                    {
                        Excel.FormatCondition condition = range.FormatConditions[i];
                        if (condition.Formula1.Contains((string)parameters))
                        {
                            condition.Delete();
                            // Because the scan runs backwards, the single rule deleted is the
                            // matching rule with the highest index.
                            break;
                        }
                    }
                }
            }

            if (range != null) Marshal.ReleaseComObject(range);
            range = null;
        }

        /// <summary>
        /// Maps a mode to the markers to delete. All deletes every rule carrying any of the seven
        /// markers. ZoomInDrillDownCell deletes one zoom-in rule and one drill-down rule. Any other
        /// mode value deletes nothing.
        /// </summary>
        public static void ClearFormatConditions(IReportSheet repSheet, HighlightMode mode = HighlightMode.All)
        {
            switch (mode)
            {
                case HighlightMode.All:
                    List<string> allParams = new List<string> { DesignRow, DesignCol, CellCritera, ZoomInCell, DrillDownCell, WritebackCell, CellOptions };
                    DeleteFormatCondition(repSheet, true, allParams);
                    break;
                case HighlightMode.DesignRow:
                    DeleteFormatCondition(repSheet, false, DesignRow);
                    break;
                case HighlightMode.DesignCol:
                    DeleteFormatCondition(repSheet, false, DesignCol);
                    break;
                case HighlightMode.ZoomInCell:
                    DeleteFormatCondition(repSheet, false, ZoomInCell);
                    break;
                case HighlightMode.DrillDownCell:
                    DeleteFormatCondition(repSheet, false, DrillDownCell);
                    break;
                case HighlightMode.WritebackCell:
                    DeleteFormatCondition(repSheet, false, WritebackCell);
                    break;
                case HighlightMode.CellCriteria:
                    DeleteFormatCondition(repSheet, false, CellCritera);
                    break;
                case HighlightMode.CellOptions:
                    DeleteFormatCondition(repSheet, false, CellOptions);
                    break;
                case HighlightMode.ZoomInDrillDownCell:
                    DeleteFormatCondition(repSheet, false, ZoomInCell);
                    DeleteFormatCondition(repSheet, false, DrillDownCell);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Renumbers the highlight rules in the order they are listed in the dictionary below:
        /// criteria, write-back, cell options, zoom-in, drill-down, design row, design column. In
        /// Excel a lower priority number is evaluated first. Only markers actually found get a
        /// number, and the numbers are consecutive from 1. For example, if only criteria, design
        /// row and design column rules exist, they get 1, 2 and 3.
        /// </summary>
        public static void SetPriority(Excel.Worksheet workSheet)
        {
            int priority = 1;
            int sheetCount = workSheet.UsedRange.FormatConditions.Count;
            Excel.Range range = workSheet.Range[workSheet.Cells[1, 1],
                     workSheet.Cells[workSheet.Rows.Count,
                         workSheet.Columns.Count]];
            // This dictionary only has entries added and then reassigned, so enumerating it gives
            // the initializer order. That order is the priority order used below.
            Dictionary<string, Excel.FormatCondition> allConditions = new Dictionary<string, Excel.FormatCondition>()
            {
                {CellCritera,null },
                {WritebackCell,null },
                {CellOptions,null },
                {ZoomInCell,null },
                {DrillDownCell,null },
                {DesignRow,null },
                {DesignCol,null }
            };

            for (int i = 1; i <= sheetCount; i++)
            {
                if (range.FormatConditions[i] is Excel.FormatCondition)
                {
                    Excel.FormatCondition condition = range.FormatConditions[i];
                    if (allConditions.Keys.Any(s => condition.Formula1.Contains(s)))
                    {
                        // Splitting on (" and ") takes the text between them, e.g.
                        // =LEN("WELTADOR_BR_DESIGN_ROW")>=0 gives WELTADOR_BR_DESIGN_ROW at index
                        // 1; this depends on the exact shape built by CreateConditionalFormating.
                        string highlightType = condition.Formula1.Split(new[] { "(\"", "\")" }, StringSplitOptions.None)[1];
                        // If several rules carry the same marker, the last one scanned replaces
                        // the earlier ones, and only that rule is reprioritised.
                        if (allConditions.ContainsKey(highlightType))
                        {
                            allConditions[highlightType] = condition;
                        }
                    }
                }
            }

            foreach (var item in allConditions)
            {
                if (item.Value != null)
                {
                    item.Value.Priority = priority;
                    priority++;
                }
            }
            // Only the full-sheet range is released here.
            if (range != null) Marshal.ReleaseComObject(range);
            range = null;
        }

        /// <summary>
        /// Writing this separate method because addin crash without cleaning previous highlights
        /// </summary>
        /// <param name="repSheet">report sheet object</param>
        public static void HighlightCellOptions(IReportSheet repSheet)
        {
            // Scans the formulas in the used range for the two listed texts. It creates one rule
            // on the first matching cell and widens that rule to every matching cell. A used range
            // of a single cell returns a scalar instead of a 2D array, so the method returns
            // without highlighting.
            var usedRange = (repSheet.ExcelDesignSheet.ContextObject as Excel.Worksheet).UsedRange;

            if (!(usedRange.Formula is object[,])) return;
            Object[,] designRangeDescription = (Object[,])repSheet.ExcelDesignSheet.UsedRange.Formula;

            // The Formula array is 1-based in both dimensions, so its bounds run from 1 to the row
            // and column counts of the used range.
            int firstRow = designRangeDescription.GetLowerBound(0);
            int firstCol = designRangeDescription.GetLowerBound(1);
            int countRow = designRangeDescription.GetUpperBound(0);
            int countCol = designRangeDescription.GetUpperBound(1);
            List<string> cellOptions = new List<string>() { "IFSREPITEMABS", "IFSREPITEMSWITCHSIGN" };
            bool isHighlightCreated = false;
            Excel.FormatCondition formatCondition = null;
            List<Br.Util.Common.CellRef> cells = new List<Br.Util.Common.CellRef>();

            for (int row = firstRow; row <= countRow; row++)
            {
                for (int col = firstCol; col <= countCol; col++)
                {
                    // Blank cells come back as empty strings, which the check below skips.
                    string formula = (string)designRangeDescription[row, col];

                    if (!string.IsNullOrEmpty(formula))
                    {
                        bool isMatchedWithCellOptions = cellOptions.Any(s => formula.Contains(s));
                        if (isMatchedWithCellOptions)
                        {
                            if (isMatchedWithCellOptions && !isHighlightCreated)
                            {
                                //Create highlight if not isHighlightCreated
                                formatCondition = CreateConditionalFormating((repSheet.ExcelDesignSheet.ContextObject as
                                    Excel.Worksheet).Cells[row + usedRange.Row - 1, col + usedRange.Column - 1],
                                    CellOptions, ColorCellOptions);
                                isHighlightCreated = true;
                            }

                            // The shift is one less than the Cells index because CellRef is
                            // zero-based. In the C5 example, element [1,1] becomes CellRef(4, 2).
                            cells.Add(new Br.Util.Common.CellRef(row + usedRange.Row - 2,
                                col + usedRange.Column - 2));
                        }
                    }
                }
            }
            //Apply Conditional formatting at range
            if (cells.Count > 0)
            {
                // The cells are only non-empty when a rule was created, so formatCondition is set
                // before ModifyAppliesToRange is called on it.
                string allRanges = ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil))).GetSimplifiedRangeString(cells);
                List<string> shortedRanges = ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil))).MakeShortRanges(allRanges);
                Excel.Range applyConditionsToRange = ((IReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil)))
                    .GetOutputRange(repSheet.ExcelDesignSheet, shortedRanges).ContextObject as Excel.Range;

                formatCondition.ModifyAppliesToRange(applyConditionsToRange);
                if (applyConditionsToRange != null) Marshal.ReleaseComObject(applyConditionsToRange);
                applyConditionsToRange = null;
            }
        }
    }
}
