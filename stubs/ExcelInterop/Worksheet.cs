// Stand-in for Microsoft Excel's object model (Microsoft.Office.Interop.Excel.Worksheet, Sheets, Outline, Tab):
// Excel is a host program that can't be had here; a sheet keeps its cells and sheet objects in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Excel
{
    public class _Worksheet
    {
        internal Workbook workbook;
        internal string name;
        internal readonly Dictionary<Tuple<int, int>, Cell> cells = new Dictionary<Tuple<int, int>, Cell>();
        internal readonly Dictionary<int, double> rowHeight = new Dictionary<int, double>();
        internal readonly Dictionary<int, double> columnWidth = new Dictionary<int, double>();
        internal readonly HashSet<int> hiddenRows = new HashSet<int>();
        internal readonly HashSet<int> hiddenColumns = new HashSet<int>();
        internal readonly Dictionary<int, int> rowOutline = new Dictionary<int, int>();
        internal readonly Dictionary<int, int> columnOutline = new Dictionary<int, int>();
        internal readonly List<Area> merged = new List<Area>();
        internal readonly List<ChartObject> chartObjects = new List<ChartObject>();
        internal readonly List<Shape> shapes = new List<Shape>();
        internal readonly List<PivotTable> pivotTables = new List<PivotTable>();
        internal readonly List<Slicer> slicers = new List<Slicer>();
        internal readonly List<FormatCondition> formatConditions = new List<FormatCondition>();
        internal Range autoFilter;
        internal string password;

        internal Worksheet Self { get { return (Worksheet)this; } }

        public Application Application { get { return workbook.Application; } }
        public Workbook Workbook { get { return workbook; } }
        public dynamic Parent { get { return workbook; } }

        public string Name
        {
            get { return name; }
            set
            {
                if (workbook.sheets.Any(s => s != this && string.Equals(s.name, value, StringComparison.OrdinalIgnoreCase)))
                    throw new System.Runtime.InteropServices.COMException("Cannot rename a sheet to the same name as another sheet.");
                workbook.Names.RenameSheet(name, value);
                name = value;
            }
        }
        /// <summary>
        /// CodeName always equals the current sheet name in this stub, so it follows renames,
        /// unlike Excel, where the code name is set separately and is not changed by renaming the
        /// sheet.
        /// </summary>
        public string CodeName { get { return name; } }
        /// <summary>
        /// Index and Previous count only worksheets here, unlike Excel, where both count chart
        /// sheets in tab order too.
        /// </summary>
        public int Index { get { return workbook.sheets.IndexOf(Self) + 1; } }
        public dynamic Previous { get { return Index > 1 ? workbook.sheets[Index - 2] : null; } }
        private XlSheetVisibility visible = XlSheetVisibility.xlSheetVisible;
        // hiding the active sheet activates the first visible one, as in Excel
        public XlSheetVisibility Visible
        {
            get { return visible; }
            set
            {
                // Hiding the last visible sheet is allowed here, and the active sheet then stays
                // hidden, unlike Excel, which raises an error.
                visible = value;
                if (value != XlSheetVisibility.xlSheetVisible && workbook.activeSheet == (object)Self)
                    workbook.activeSheet = workbook.sheets.FirstOrDefault(s => s.Visible == XlSheetVisibility.xlSheetVisible) ?? Self;
            }
        }
        public XlSheetType Type { get { return XlSheetType.xlWorksheet; } }
        /// <summary>
        /// Fixed at 15 in this stub, unlike Excel, where the standard row height follows the
        /// workbook's default font.
        /// </summary>
        public double StandardHeight { get { return 15; } }
        public double StandardWidth { get; set; } = 8.43;
        public XlEnableSelection EnableSelection { get; set; } = XlEnableSelection.xlNoRestrictions;
        public bool EnableOutlining { get; set; }
        public bool EnableCalculation { get; set; } = true;
        public bool EnableAutoFilter { get; set; }
        public bool DisplayPageBreaks { get; set; }
        public bool DisplayRightToLeft { get; set; }
        public bool AutoFilterMode { get { return autoFilter != null; } set { if (!value) autoFilter = null; } }
        public bool ProtectContents { get; private set; }
        public bool ProtectDrawingObjects { get; private set; }
        public bool ProtectScenarios { get; private set; }
        public bool ProtectionMode { get; private set; }
        public Outline Outline { get; } = new Outline();
        public PageSetup PageSetup { get; } = new PageSetup();
        public Tab Tab { get; } = new Tab();
        public Names Names { get { return workbook.Names; } }
        public CustomProperties CustomProperties { get; } = new CustomProperties();
        public Protection Protection { get; } = new Protection();

        public Range Cells { get { return new Range(Self, 1, 1, Range.MaxRows, Range.MaxColumns); } }
        public Range Rows { get { return new Range(Self, new[] { new Area(1, 1, Range.MaxRows, Range.MaxColumns) }, RangeKind.Rows); } }
        public Range Columns { get { return new Range(Self, new[] { new Area(1, 1, Range.MaxRows, Range.MaxColumns) }, RangeKind.Columns); } }

        /// <summary>Range[cell1, cell2]: Excel's indexed property, read through the whole-sheet range.</summary>
        public Range Range { get { return Cells; } }
        public Range get_Range(object Cell1, object Cell2 = null) { return Cells.get_Range(Cell1, Cell2); }

        public Range UsedRange
        {
            get
            {
                var keys = cells.Where(kv => kv.Value.HasContent || kv.Value.Props.Count > 0).Select(kv => kv.Key).ToList();
                if (keys.Count == 0) return new Range(Self, 1, 1, 1, 1);
                return new Range(Self, keys.Min(k => k.Item1), keys.Min(k => k.Item2), keys.Max(k => k.Item1), keys.Max(k => k.Item2));
            }
        }

        internal Cell GetCell(int r, int c, bool create)
        {
            Cell cell;
            var key = Tuple.Create(r, c);
            if (!cells.TryGetValue(key, out cell) && create) { cell = new Cell(); cells[key] = cell; }
            return cell;
        }

        internal double RowHeightOf(int r) { double h; return hiddenRows.Contains(r) ? 0 : rowHeight.TryGetValue(r, out h) ? h : StandardHeight; }
        internal double ColumnWidthOf(int c) { double w; return hiddenColumns.Contains(c) ? 0 : columnWidth.TryGetValue(c, out w) ? w : StandardWidth; }
        internal double RowTop(int r) { double t = 0; for (int i = 1; i < r && i < 100000; i++) t += RowHeightOf(i); return t; }
        internal double ColumnLeft(int c) { double l = 0; for (int i = 1; i < c; i++) l += ColumnWidthOf(i) * 7.5; return l; }

        internal void SetLineProp(Range range, string name, object value) { }

        internal FormatConditions FormatConditionsOf(Range range) { return new FormatConditions(Self, range); }

        /// <summary>Parses "A1", "$A$1:$B$2", "A:A", "1:3", "Sheet!A1", R1C1 forms and defined names.</summary>
        internal Range Parse(string address)
        {
            address = address.Trim();
            var parts = new List<Area>();
            Worksheet sheet = Self;
            foreach (string raw in address.Split(','))
            {
                string part = raw.Trim();
                int bang = part.LastIndexOf('!');
                if (bang >= 0)
                {
                    string sn = part.Substring(0, bang).Trim('\'');
                    if (sn.StartsWith("[")) sn = sn.Substring(sn.IndexOf(']') + 1);
                    sheet = workbook.FindSheet(sn) ?? throw new System.Runtime.InteropServices.COMException("Unknown sheet " + sn);
                    part = part.Substring(bang + 1);
                }
                Area a = ParseArea(part.Replace("$", ""));
                if (a == null)
                {
                    NameObject n = workbook.Names.Find(part, sheet);
                    if (n == null) throw new System.Runtime.InteropServices.COMException("Exception from HRESULT: 0x800A03EC");
                    Range rr = n.RefersToRange;
                    sheet = rr.ws; parts.AddRange(rr.areas); continue;
                }
                parts.Add(a);
            }
            return new Range(sheet, parts);
        }

        private static readonly Regex CellRx = new Regex(@"^([A-Za-z]{1,3})(\d+)$");
        private static readonly Regex R1C1Rx = new Regex(@"^[Rr](\d+)[Cc](\d+)$");

        internal static Area ParseArea(string s)
        {
            string[] ends = s.Split(':');
            if (ends.Length > 2 || s.Length == 0) return null;
            int[] a = ParseEnd(ends[0]), b = ends.Length == 2 ? ParseEnd(ends[1]) : a;
            if (a == null || b == null) return null;
            int r1 = a[0], c1 = a[1], r2 = b[0], c2 = b[1];
            if (r1 == 0) { r1 = 1; r2 = Range.MaxRows; }
            if (c1 == 0) { c1 = 1; c2 = Range.MaxColumns; }
            return new Area(r1, c1, r2, c2);
        }

        private static int[] ParseEnd(string s)
        {
            Match m = CellRx.Match(s);
            if (m.Success) return new[] { int.Parse(m.Groups[2].Value), ColumnNumber(m.Groups[1].Value) };
            m = R1C1Rx.Match(s);
            if (m.Success) return new[] { int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value) };
            int row;
            if (int.TryParse(s, out row)) return new[] { row, 0 };
            if (Regex.IsMatch(s, "^[A-Za-z]{1,3}$")) return new[] { 0, ColumnNumber(s) };
            return null;
        }

        internal static int ColumnNumber(string letters)
        {
            int n = 0;
            foreach (char ch in letters.ToUpperInvariant()) n = n * 26 + (ch - 'A' + 1);
            return n;
        }

        /// <summary>Moves cells at or below row 'at' by 'count' rows (negative: up), within columns c1..c2; names follow.</summary>
        internal void ShiftRows(int at, int count, int c1, int c2)
        {
            var moved = cells.Where(kv => kv.Key.Item1 >= at && kv.Key.Item2 >= c1 && kv.Key.Item2 <= c2).ToList();
            foreach (var kv in moved) cells.Remove(kv.Key);
            foreach (var kv in moved) if (kv.Key.Item1 + count >= at || count > 0) cells[Tuple.Create(kv.Key.Item1 + count, kv.Key.Item2)] = kv.Value;
            if (c1 == 1 && c2 == Range.MaxColumns)
            {
                ShiftMap(rowHeight, at, count); ShiftMap(rowOutline, at, count);
                var hidden = hiddenRows.ToList(); hiddenRows.Clear();
                foreach (int r in hidden) if (r < at) hiddenRows.Add(r); else if (r + count >= at || count > 0) hiddenRows.Add(r + count);
            }
            foreach (Area m in merged.Where(m => m.R1 >= at && m.C1 >= c1 && m.C2 <= c2)) { m.R1 += count; m.R2 += count; }
            workbook.Names.Shift(Self, true, at, count, c1, c2);
        }

        internal void ShiftColumns(int at, int count, int r1, int r2)
        {
            var moved = cells.Where(kv => kv.Key.Item2 >= at && kv.Key.Item1 >= r1 && kv.Key.Item1 <= r2).ToList();
            foreach (var kv in moved) cells.Remove(kv.Key);
            foreach (var kv in moved) if (kv.Key.Item2 + count >= at || count > 0) cells[Tuple.Create(kv.Key.Item1, kv.Key.Item2 + count)] = kv.Value;
            if (r1 == 1 && r2 == Range.MaxRows)
            {
                ShiftMap(columnWidth, at, count); ShiftMap(columnOutline, at, count);
                var hidden = hiddenColumns.ToList(); hiddenColumns.Clear();
                foreach (int c in hidden) if (c < at) hiddenColumns.Add(c); else if (c + count >= at || count > 0) hiddenColumns.Add(c + count);
            }
            foreach (Area m in merged.Where(m => m.C1 >= at && m.R1 >= r1 && m.R2 <= r2)) { m.C1 += count; m.C2 += count; }
            workbook.Names.Shift(Self, false, at, count, r1, r2);
        }

        private static void ShiftMap<T>(Dictionary<int, T> map, int at, int count)
        {
            var moved = map.Where(kv => kv.Key >= at).ToList();
            foreach (var kv in moved) map.Remove(kv.Key);
            foreach (var kv in moved) if (kv.Key + count >= at || count > 0) map[kv.Key + count] = kv.Value;
        }

        public void Activate() { workbook.activeSheet = Self; workbook.Application.activeWorkbook = workbook; }
        /// <summary>
        /// Replace is ignored here, unlike Excel, where passing false adds the sheet to the current
        /// selection instead of replacing it.
        /// </summary>
        public void Select(object Replace = null) { Activate(); }
        /// <summary>
        /// Does nothing in this stub, unlike Excel, which recalculates the sheet's formulas.
        /// </summary>
        public void Calculate() { }

        public void Delete()
        {
            if (workbook.sheets.Count == 1) throw new System.Runtime.InteropServices.COMException("A workbook must contain at least one visible worksheet.");
            workbook.sheets.Remove(Self);
            workbook.Names.RemoveSheet(Self);
            if (workbook.activeSheet == this) workbook.activeSheet = workbook.sheets.FirstOrDefault();
        }

        /// <summary>Copies the sheet, its cells and sheet objects, before or after a sheet (of this or another workbook).</summary>
        public void Copy(object Before = null, object After = null)
        {
            Worksheet anchor = (Before as Worksheet) ?? (After as Worksheet);
            Workbook workbook = anchor != null ? anchor.workbook : this.workbook;
            Worksheet copy = workbook.NewSheet(workbook.UniqueName(name));
            foreach (var kv in cells) copy.cells[kv.Key] = kv.Value.Clone();
            foreach (var kv in rowHeight) copy.rowHeight[kv.Key] = kv.Value;
            foreach (var kv in columnWidth) copy.columnWidth[kv.Key] = kv.Value;
            foreach (var kv in rowOutline) copy.rowOutline[kv.Key] = kv.Value;
            foreach (var kv in columnOutline) copy.columnOutline[kv.Key] = kv.Value;
            copy.hiddenRows.UnionWith(hiddenRows); copy.hiddenColumns.UnionWith(hiddenColumns);
            copy.merged.AddRange(merged.Select(m => m.Clone()));
            copy.Visible = Visible;
            foreach (ChartObject co in chartObjects) copy.chartObjects.Add(co.CloneTo(copy));
            workbook.Place(copy, Before, After);
            workbook.Names.CopyLocal(Self, copy);
            copy.Activate();
        }

        /// <summary>
        /// With neither Before nor After, Excel moves the sheet into a new workbook, while this
        /// stub only hands the call to Place on the same workbook.
        /// </summary>
        public void Move(object Before = null, object After = null) { workbook.Place(Self, Before, After); }

        public void Protect(object Password = null, object DrawingObjects = null, object Contents = null, object Scenarios = null, object UserInterfaceOnly = null, object AllowFormattingCells = null, object AllowFormattingColumns = null, object AllowFormattingRows = null, object AllowInsertingColumns = null, object AllowInsertingRows = null, object AllowInsertingHyperlinks = null, object AllowDeletingColumns = null, object AllowDeletingRows = null, object AllowSorting = null, object AllowFiltering = null, object AllowUsingPivotTables = null)
        {
            password = Range.IsMissing(Password) ? null : Convert.ToString(Password);
            ProtectContents = Range.IsMissing(Contents) || Convert.ToBoolean(Contents);
            ProtectDrawingObjects = Range.IsMissing(DrawingObjects) || Convert.ToBoolean(DrawingObjects);
            ProtectScenarios = Range.IsMissing(Scenarios) || Convert.ToBoolean(Scenarios);
            ProtectionMode = !Range.IsMissing(UserInterfaceOnly) && Convert.ToBoolean(UserInterfaceOnly);
            Func<object, bool> flag = o => !Range.IsMissing(o) && Convert.ToBoolean(o);
            Protection.AllowFormattingCells = flag(AllowFormattingCells); Protection.AllowFormattingColumns = flag(AllowFormattingColumns); Protection.AllowFormattingRows = flag(AllowFormattingRows);
            Protection.AllowInsertingColumns = flag(AllowInsertingColumns); Protection.AllowInsertingRows = flag(AllowInsertingRows); Protection.AllowInsertingHyperlinks = flag(AllowInsertingHyperlinks);
            Protection.AllowDeletingColumns = flag(AllowDeletingColumns); Protection.AllowDeletingRows = flag(AllowDeletingRows);
            Protection.AllowSorting = flag(AllowSorting); Protection.AllowFiltering = flag(AllowFiltering); Protection.AllowUsingPivotTables = flag(AllowUsingPivotTables);
            EnableOutlining = false;
        }

        public void Unprotect(object Password = null)
        {
            string given = Range.IsMissing(Password) ? null : Convert.ToString(Password);
            if (!string.IsNullOrEmpty(password) && password != given) throw new System.Runtime.InteropServices.COMException("The password you supplied is not correct.");
            ProtectContents = ProtectDrawingObjects = ProtectScenarios = ProtectionMode = false;
            password = null;
        }

        public dynamic ChartObjects(object Index = null)
        {
            var all = new ChartObjects(Self);
            return Range.IsMissing(Index) ? (object)all : all.Item(Index);
        }

        public dynamic PivotTables(object Index = null)
        {
            var all = new PivotTables(Self);
            return Range.IsMissing(Index) ? (object)all : all.Item(Index);
        }

        public dynamic Pictures(object Index = null)
        {
            var all = new Pictures(Self);
            return Range.IsMissing(Index) ? (object)all : all.Item(Index);
        }

        public Shapes Shapes { get { return new Shapes(Self); } }

        /// <summary>
        /// Link is ignored here, unlike Excel, where it pastes a link to the copied data.
        /// </summary>
        public void Paste(object Destination = null, object Link = null)
        {
            Range dest = Destination as Range ?? workbook.Application.selection as Range ?? new Range(Self, 1, 1, 1, 1);
            if (workbook.Application.clipboard != null) dest.PasteFrom(workbook.Application.clipboard, XlPasteType.xlPasteAll);
        }

        /// <summary>
        /// Does nothing in this stub, unlike Excel, which shows the rows hidden by an active
        /// filter.
        /// </summary>
        public void ShowAllData() { }
    }

    public class Worksheet : _Worksheet
    {
        internal Worksheet(Workbook wb, string name) { workbook = wb; this.name = name; }
    }

    public class Protection
    {
        public bool AllowFormattingCells { get; set; }
        public bool AllowFormattingColumns { get; set; }
        public bool AllowFormattingRows { get; set; }
        public bool AllowInsertingColumns { get; set; }
        public bool AllowInsertingRows { get; set; }
        public bool AllowInsertingHyperlinks { get; set; }
        public bool AllowDeletingColumns { get; set; }
        public bool AllowDeletingRows { get; set; }
        public bool AllowSorting { get; set; }
        public bool AllowFiltering { get; set; }
        public bool AllowUsingPivotTables { get; set; }
    }

    public class Outline
    {
        public XlSummaryRow SummaryRow { get; set; } = XlSummaryRow.xlSummaryBelow;
        public XlSummaryColumn SummaryColumn { get; set; } = XlSummaryColumn.xlSummaryOnRight;
        public bool AutomaticStyles { get; set; }
        /// <summary>
        /// Returns true and changes no rows or columns, unlike Excel, which collapses or expands
        /// outline groups to the levels given.
        /// </summary>
        public dynamic ShowLevels(object RowLevels = null, object ColumnLevels = null) { return true; }
    }

    public class Tab
    {
        public dynamic Color { get; set; } = false;
        public dynamic ColorIndex { get; set; } = XlColorIndex.xlColorIndexNone;
        public dynamic ThemeColor { get; set; }
        public dynamic TintAndShade { get; set; }
    }

    public class CustomProperty
    {
        public string Name { get; set; }
        public dynamic Value { get; set; }
        public void Delete() { owner.items.Remove(this); }
        internal CustomProperties owner;
    }

    public class CustomProperties : IEnumerable
    {
        internal readonly List<CustomProperty> items = new List<CustomProperty>();
        public int Count { get { return items.Count; } }
        public CustomProperty Add(string Name, object Value)
        {
            var p = new CustomProperty { Name = Name, Value = Value, owner = this };
            items.Add(p);
            return p;
        }
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public CustomProperty this[object Index] { get { return Index is string ? items.First(p => p.Name == (string)Index) : items[Convert.ToInt32(Index) - 1]; } }
        public CustomProperty get_Item(object Index) { return this[Index]; }
        public CustomProperty Item(object Index) { return this[Index]; }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>The sheets of a workbook (worksheets and chart sheets).</summary>
    public class Sheets : IEnumerable
    {
        private readonly Workbook wb;
        private readonly bool chartsOnly;
        private readonly bool worksheetsOnly;
        internal Sheets(Workbook wb, bool chartsOnly = false, bool worksheetsOnly = false) { this.wb = wb; this.chartsOnly = chartsOnly; this.worksheetsOnly = worksheetsOnly; }

        private List<object> List
        {
            get
            {
                if (chartsOnly) return wb.chartSheets.Cast<object>().ToList();
                if (worksheetsOnly) return wb.sheets.Cast<object>().ToList();
                // Chart sheets always come after all worksheets here, unlike Excel, where Sheets
                // lists both kinds in tab order.
                return wb.sheets.Cast<object>().Concat(wb.chartSheets).ToList();
            }
        }

        public int Count { get { return List.Count; } }
        public Application Application { get { return wb.Application; } }
        public dynamic Parent { get { return wb; } }

        [System.Runtime.CompilerServices.IndexerName("_Default")]

        public dynamic this[object Index]
        {
            get
            {
                string n = Index as string;
                if (n != null)
                {
                    object hit = List.FirstOrDefault(s => string.Equals(SheetName(s), n, StringComparison.OrdinalIgnoreCase));
                    if (hit == null) throw new System.Runtime.InteropServices.COMException("Invalid index. (Exception from HRESULT: 0x8002000B (DISP_E_BADINDEX))");
                    return hit;
                }
                int i = Convert.ToInt32(Index);
                if (i < 1 || i > Count) throw new System.Runtime.InteropServices.COMException("Invalid index. (Exception from HRESULT: 0x8002000B (DISP_E_BADINDEX))");
                return List[i - 1];
            }
        }
        public dynamic get_Item(object Index) { return this[Index]; }
        public dynamic Item(object Index) { return this[Index]; }

        private static string SheetName(object s) { return s is Worksheet ? ((Worksheet)s).Name : ((Chart)s).Name; }

        public dynamic Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            // For chart sheets, Before, After and Count are ignored and the chart is not
            // activated, unlike Excel, which places and activates the new sheet.
            if (chartsOnly || (!Range.IsMissing(Type) && Convert.ToInt32(Type) == (int)XlSheetType.xlChart))
            {
                var ch = new Chart(wb, wb.UniqueName("Chart1"));
                wb.chartSheets.Add(ch);
                return ch;
            }
            // Count is ignored and one sheet is added, unlike Excel, which adds that many sheets.
            Worksheet ws = wb.NewSheet(wb.UniqueName("Sheet" + (wb.sheets.Count + 1)));
            wb.Place(ws, Before, After);
            ws.Activate();
            return ws;
        }

        public dynamic Add2(object Before = null, object After = null, object Count = null, object NewLayout = null) { return Add(Before, After, Count, XlSheetType.xlChart); }

        public void Delete() { foreach (object s in List) if (s is Worksheet) ((Worksheet)s).Delete(); else wb.chartSheets.Remove((Chart)s); }

        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }
}
