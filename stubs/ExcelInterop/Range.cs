// Stand-in for Microsoft Excel's object model (Microsoft.Office.Interop.Excel.Range): Excel is a host program that
// can't be had here, so a range is a plain in-memory view of cells kept by a Worksheet.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>One rectangular block of a range (1-based, inclusive).</summary>
    internal class Area
    {
        public int R1, C1, R2, C2;
        public Area(int r1, int c1, int r2, int c2)
        {
            R1 = Math.Min(r1, r2); R2 = Math.Max(r1, r2); C1 = Math.Min(c1, c2); C2 = Math.Max(c1, c2);
        }
        public int Rows { get { return R2 - R1 + 1; } }
        public int Cols { get { return C2 - C1 + 1; } }
        public Area Clone() { return new Area(R1, C1, R2, C2); }
    }

    internal enum RangeKind { Cells, Rows, Columns }

    public class Range : IEnumerable
    {
        public const int MaxRows = 1048576;
        public const int MaxColumns = 16384;

        internal readonly Worksheet ws;
        internal readonly List<Area> areas;
        internal readonly RangeKind kind;

        internal Range(Worksheet sheet, IEnumerable<Area> parts, RangeKind kind = RangeKind.Cells)
        {
            ws = sheet; areas = parts.ToList(); this.kind = kind;
        }

        internal Range(Worksheet sheet, int r1, int c1, int r2, int c2) : this(sheet, new[] { new Area(r1, c1, r2, c2) }) { }

        internal Area First { get { return areas[0]; } }

        internal IEnumerable<Tuple<int, int>> AllCells()
        {
            foreach (Area a in areas)
                for (int r = a.R1; r <= a.R2; r++)
                    for (int c = a.C1; c <= a.C2; c++)
                        yield return Tuple.Create(r, c);
        }

        /// <summary>Cells that hold something, inside this range (whole rows/columns stay cheap).</summary>
        internal IEnumerable<KeyValuePair<Tuple<int, int>, Cell>> UsedCells()
        {
            return ws.cells.Where(kv => areas.Any(a => kv.Key.Item1 >= a.R1 && kv.Key.Item1 <= a.R2 && kv.Key.Item2 >= a.C1 && kv.Key.Item2 <= a.C2)).ToList();
        }

        internal Cell FirstCell(bool create) { return ws.GetCell(First.R1, First.C1, create); }

        #region Position and shape

        public Application Application { get { return ws.Application; } }
        public Worksheet Worksheet { get { return ws; } }
        public dynamic Parent { get { return ws; } }
        public int Row { get { return First.R1; } }
        public int Column { get { return First.C1; } }

        public int Count
        {
            get
            {
                if (kind == RangeKind.Rows) return areas.Sum(a => a.Rows);
                if (kind == RangeKind.Columns) return areas.Sum(a => a.Cols);
                return areas.Sum(a => a.Rows * a.Cols);
            }
        }
        public long CountLarge { get { return Count; } }

        public Range Cells { get { return new Range(ws, areas, RangeKind.Cells); } }
        public Range Rows { get { return new Range(ws, areas, RangeKind.Rows); } }
        public Range Columns { get { return new Range(ws, areas, RangeKind.Columns); } }
        public Range EntireRow { get { return new Range(ws, areas.Select(a => new Area(a.R1, 1, a.R2, MaxColumns)), RangeKind.Rows); } }
        public Range EntireColumn { get { return new Range(ws, areas.Select(a => new Area(1, a.C1, MaxRows, a.C2)), RangeKind.Columns); } }
        public Areas Areas { get { return new Areas(this); } }
        public Range MergeArea
        {
            get
            {
                Area m = ws.merged.FirstOrDefault(a => First.R1 >= a.R1 && First.R1 <= a.R2 && First.C1 >= a.C1 && First.C1 <= a.C2);
                return m != null ? new Range(ws, new[] { m.Clone() }) : new Range(ws, First.R1, First.C1, First.R1, First.C1);
            }
        }
        public dynamic MergeCells
        {
            get { return ws.merged.Any(m => areas.Any(a => a.R1 <= m.R2 && m.R1 <= a.R2 && a.C1 <= m.C2 && m.C1 <= a.C2)); }
            set { if ((bool)value) Merge(); else UnMerge(); }
        }

        /// <summary>Item(row, column) relative to this range; with a single index the n-th cell, row or column.</summary>
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public dynamic this[object rowIndex, object columnIndex = null]
        {
            get
            {
                // Rows["2:3"] (Columns["B:C"]) stays a collection of rows (columns), as in Excel.
                if (rowIndex is string || rowIndex is Range || columnIndex is string || columnIndex is Range)
                    return kind == RangeKind.Cells ? get_Range(rowIndex, columnIndex) : new Range(ws, get_Range(rowIndex, columnIndex).areas, kind);
                int i = Convert.ToInt32(rowIndex);
                if (columnIndex == null || columnIndex == Type.Missing || columnIndex is System.Reflection.Missing)
                {
                    Area a = First;
                    if (kind == RangeKind.Rows) return new Range(ws, new[] { new Area(a.R1 + i - 1, a.C1, a.R1 + i - 1, a.C2) }, RangeKind.Rows);
                    if (kind == RangeKind.Columns) return new Range(ws, new[] { new Area(a.R1, a.C1 + i - 1, a.R2, a.C1 + i - 1) }, RangeKind.Columns);
                    int w = a.Cols;
                    int r = a.R1 + (i - 1) / w, c = a.C1 + (i - 1) % w;
                    return new Range(ws, r, c, r, c);
                }
                int row = First.R1 + i - 1, col = First.C1 + Convert.ToInt32(columnIndex) - 1;
                return new Range(ws, row, col, row, col);
            }
            set { Range target = this[rowIndex, columnIndex]; target.Formula = value is Range ? ((Range)value).Value2 : value; }
        }

        public dynamic Item(object rowIndex, object columnIndex = null) { return this[rowIndex, columnIndex]; }
        public dynamic get_Item(object rowIndex, object columnIndex = null) { return this[rowIndex, columnIndex]; }

        /// <summary>Range(cell1, cell2) relative to this range's top-left cell, as Excel's Range.Range does.</summary>
        public Range get_Range(object cell1, object cell2 = null)
        {
            Range a = Resolve(cell1);
            if (cell2 == null || cell2 == Type.Missing || cell2 is System.Reflection.Missing) return a;
            Range b = Resolve(cell2);
            var all = a.areas.Concat(b.areas).ToList();
            return new Range(ws, all.Min(x => x.R1), all.Min(x => x.C1), all.Max(x => x.R2), all.Max(x => x.C2));
        }

        private Range Resolve(object cell)
        {
            Range r = cell as Range;
            if (r != null) return r;
            Range parsed = ws.Parse(Convert.ToString(cell, CultureInfo.InvariantCulture));
            if (First.R1 == 1 && First.C1 == 1) return parsed;
            return new Range(parsed.ws, parsed.areas.Select(x => new Area(x.R1 + First.R1 - 1, x.C1 + First.C1 - 1, x.R2 + First.R1 - 1, x.C2 + First.C1 - 1)));
        }

        public Range Offset(object RowOffset = null, object ColumnOffset = null)
        {
            int dr = ToInt(RowOffset), dc = ToInt(ColumnOffset);
            return new Range(ws, areas.Select(a => new Area(a.R1 + dr, a.C1 + dc, a.R2 + dr, a.C2 + dc)), kind);
        }
        public Range get_Offset(object RowOffset = null, object ColumnOffset = null) { return Offset(RowOffset, ColumnOffset); }

        public Range Resize(object RowSize = null, object ColumnSize = null)
        {
            Area a = First;
            int rows = IsMissing(RowSize) ? a.Rows : ToInt(RowSize), cols = IsMissing(ColumnSize) ? a.Cols : ToInt(ColumnSize);
            return new Range(ws, a.R1, a.C1, a.R1 + rows - 1, a.C1 + cols - 1);
        }
        public Range get_Resize(object RowSize = null, object ColumnSize = null) { return Resize(RowSize, ColumnSize); }

        public Range End(XlDirection direction)
        {
            int r = First.R1, c = First.C1;
            var used = ws.cells.Where(kv => kv.Value.HasContent).Select(kv => kv.Key).ToList();
            switch (direction)
            {
                case XlDirection.xlDown: r = used.Where(k => k.Item2 == c && k.Item1 > r).Select(k => k.Item1).DefaultIfEmpty(MaxRows).Max(); break;
                case XlDirection.xlUp: r = used.Where(k => k.Item2 == c && k.Item1 < r).Select(k => k.Item1).DefaultIfEmpty(1).Max(); break;
                case XlDirection.xlToRight: c = used.Where(k => k.Item1 == r && k.Item2 > c).Select(k => k.Item2).DefaultIfEmpty(MaxColumns).Max(); break;
                case XlDirection.xlToLeft: c = used.Where(k => k.Item1 == r && k.Item2 < c).Select(k => k.Item2).DefaultIfEmpty(1).Max(); break;
            }
            return new Range(ws, r, c, r, c);
        }
        public Range get_End(XlDirection direction) { return End(direction); }

        public string get_Address(object RowAbsolute = null, object ColumnAbsolute = null, XlReferenceStyle ReferenceStyle = XlReferenceStyle.xlA1, object External = null, object RelativeTo = null)
        {
            bool ra = IsMissing(RowAbsolute) || Convert.ToBoolean(RowAbsolute), ca = IsMissing(ColumnAbsolute) || Convert.ToBoolean(ColumnAbsolute);
            bool ext = !IsMissing(External) && Convert.ToBoolean(External);
            string body = string.Join(",", areas.Select(a => AreaAddress(a, ra, ca, ReferenceStyle)));
            return ext ? "[" + ws.Workbook.Name + "]" + ws.Name + "!" + body : body;
        }
        public string Address { get { return get_Address(); } }
        public string get_AddressLocal(object RowAbsolute = null, object ColumnAbsolute = null, XlReferenceStyle ReferenceStyle = XlReferenceStyle.xlA1, object External = null, object RelativeTo = null)
        {
            return get_Address(RowAbsolute, ColumnAbsolute, ReferenceStyle, External, RelativeTo);
        }
        public string AddressLocal { get { return get_Address(); } }

        internal static string AreaAddress(Area a, bool ra, bool ca, XlReferenceStyle style = XlReferenceStyle.xlA1)
        {
            if (style == XlReferenceStyle.xlR1C1)
            {
                string one = "R" + a.R1 + "C" + a.C1;
                return a.R1 == a.R2 && a.C1 == a.C2 ? one : one + ":R" + a.R2 + "C" + a.C2;
            }
            string rp = ra ? "$" : "", cp = ca ? "$" : "";
            if (a.C1 == 1 && a.C2 == MaxColumns) return rp + a.R1 + ":" + rp + a.R2;
            if (a.R1 == 1 && a.R2 == MaxRows) return cp + ColumnName(a.C1) + ":" + cp + ColumnName(a.C2);
            string first = cp + ColumnName(a.C1) + rp + a.R1;
            return a.R1 == a.R2 && a.C1 == a.C2 ? first : first + ":" + cp + ColumnName(a.C2) + rp + a.R2;
        }

        internal static string ColumnName(int column)
        {
            var sb = new StringBuilder();
            while (column > 0) { int m = (column - 1) % 26; sb.Insert(0, (char)('A' + m)); column = (column - 1) / 26; }
            return sb.ToString();
        }

        public double Top { get { return ws.RowTop(First.R1); } }
        public double Left { get { return ws.ColumnLeft(First.C1); } }
        public double Height { get { double h = 0; for (int r = First.R1; r <= First.R2 && r < First.R1 + 10000; r++) h += ws.RowHeightOf(r); return h; } }
        public double Width { get { double w = 0; for (int c = First.C1; c <= First.C2 && c < First.C1 + 10000; c++) w += ws.ColumnWidthOf(c) * 7.5; return w; } }

        #endregion

        #region Values and formulas

        public dynamic Value2
        {
            get { return GetMatrix(c => c == null ? null : c.Value); }
            // As in Excel, a text that begins with "=" is entered as a formula.
            set { Formula = value; }
        }

        public dynamic get_Value(object RangeValueDataType = null) { return Value2; }
        public void set_Value(object RangeValueDataType, object value) { Value2 = value; }
        public dynamic Value { get { return Value2; } set { Value2 = value; } }

        public dynamic Formula
        {
            get { return GetMatrix(c => c == null ? "" : (object)(c.Formula ?? Convert.ToString(c.Value, CultureInfo.InvariantCulture) ?? "")); }
            set
            {
                SetMatrix((object)value, (c, v) => SetFormula(c, v));
                // Excel calculates what was entered: each formula's value, once the whole block is in.
                var written = areas.Sum(a => (long)a.Rows * a.Cols) <= ws.cells.Count ? AllCells().Select(k => ws.GetCell(k.Item1, k.Item2, false)) : UsedCells().Select(kv => kv.Value);
                foreach (Cell c in written.ToList()) if (c != null && c.Formula != null) c.Value = FormulaValue.Of(ws, c);
            }
        }
        public dynamic FormulaLocal { get { return Formula; } set { Formula = value; } }
        public dynamic FormulaR1C1 { get { return Formula; } set { Formula = value; } }
        public dynamic FormulaArray { get { return Formula; } set { Formula = value; } }

        public dynamic HasFormula
        {
            get
            {
                var all = AllCells().Select(k => ws.GetCell(k.Item1, k.Item2, false)).Select(c => c != null && c.Formula != null).Distinct().ToList();
                return all.Count == 1 ? (object)all[0] : null;
            }
        }

        public dynamic Text
        {
            get
            {
                Cell c = FirstCell(false);
                return c == null || c.Value == null ? "" : Convert.ToString(c.Value, CultureInfo.CurrentCulture);
            }
        }

        private static void SetFormula(Cell c, object v)
        {
            string s = v as string;
            if (s != null && s.StartsWith("=")) { c.Formula = s; c.Value = null; }
            else { c.Formula = null; c.Value = Normalize(v); }
        }

        /// <summary>Numbers are kept as double, as Excel does; dates as OLE automation dates.</summary>
        internal static object Normalize(object v)
        {
            double d;
            string text = v as string;
            if (text != null && text.Length > 0 && !char.IsWhiteSpace(text[0]) && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
            if (v == null || v is string || v is bool || v is double) return v;
            if (v is DateTime) return ((DateTime)v).ToOADate();
            if (v is int || v is long || v is short || v is decimal || v is float || v is byte || v is uint || v is ulong) return Convert.ToDouble(v, CultureInfo.InvariantCulture);
            return v;
        }

        private object GetMatrix(Func<Cell, object> read)
        {
            Area a = First;
            if (a.Rows == 1 && a.Cols == 1) return read(ws.GetCell(a.R1, a.C1, false));
            object[,] m = (object[,])Array.CreateInstance(typeof(object), new[] { a.Rows, a.Cols }, new[] { 1, 1 });
            for (int r = 0; r < a.Rows; r++)
                for (int c = 0; c < a.Cols; c++)
                    m[r + 1, c + 1] = read(ws.GetCell(a.R1 + r, a.C1 + c, false));
            return m;
        }

        private void SetMatrix(object value, Action<Cell, object> write)
        {
            Array arr = value as Array;
            if (arr != null && arr.Rank == 2)
            {
                int lr = arr.GetLowerBound(0), lc = arr.GetLowerBound(1);
                Area a = First;
                for (int r = 0; r < a.Rows; r++)
                    for (int c = 0; c < a.Cols; c++)
                    {
                        object v = r < arr.GetLength(0) && c < arr.GetLength(1) ? arr.GetValue(lr + r, lc + c) : null;
                        write(ws.GetCell(a.R1 + r, a.C1 + c, true), v);
                    }
                return;
            }
            if (arr != null && arr.Rank == 1)
            {
                Area a = First;
                for (int c = 0; c < a.Cols; c++)
                    write(ws.GetCell(a.R1, a.C1 + c, true), c < arr.Length ? arr.GetValue(arr.GetLowerBound(0) + c) : null);
                return;
            }
            // Emptying touches only the cells that hold something; a value on whole rows or columns
            // fills their used part.
            if (value == null || "".Equals(value))
            {
                foreach (var kv in UsedCells()) write(kv.Value, value);
                return;
            }
            foreach (var k in AllCellsCapped()) write(ws.GetCell(k.Item1, k.Item2, true), value);
        }

        #endregion

        #region Formats

        internal object GetProp(string name)
        {
            var values = AllCellsCapped().Select(k => { Cell c = ws.GetCell(k.Item1, k.Item2, false); object v; return c != null && c.Props.TryGetValue(name, out v) ? v : null; }).Distinct().Take(2).ToList();
            return values.Count == 1 ? values[0] : null;
        }

        internal void SetProp(string name, object value)
        {
            foreach (var k in AllCellsCapped()) ws.GetCell(k.Item1, k.Item2, true).Props[name] = value;
            if (IsWhole) ws.SetLineProp(this, name, value);
        }

        private bool IsWhole { get { return areas.Any(a => a.R2 == MaxRows || a.C2 == MaxColumns); } }

        /// <summary>Whole rows or columns are limited to the used part of the sheet.</summary>
        private IEnumerable<Tuple<int, int>> AllCellsCapped()
        {
            if (!IsWhole) return AllCells();
            int maxR = Math.Max(1, ws.cells.Keys.Select(k => k.Item1).DefaultIfEmpty(1).Max()), maxC = Math.Max(1, ws.cells.Keys.Select(k => k.Item2).DefaultIfEmpty(1).Max());
            return new Range(ws, areas.Select(a => new Area(a.R1, a.C1, Math.Min(a.R2, maxR), Math.Min(a.C2, maxC)))).AllCells();
        }

        public dynamic NumberFormat { get { return GetProp("NumberFormat") ?? "General"; } set { SetProp("NumberFormat", value); } }
        public dynamic NumberFormatLocal { get { return NumberFormat; } set { NumberFormat = value; } }
        public dynamic Style { get { object n = GetProp("Style"); return n == null ? null : ws.Workbook.Styles.Get(Convert.ToString(n)); } set { SetProp("Style", value is Style ? ((Style)value).Name : Convert.ToString(value)); } }
        public dynamic Locked { get { return GetProp("Locked") ?? true; } set { SetProp("Locked", value); } }
        public dynamic FormulaHidden { get { return GetProp("FormulaHidden") ?? false; } set { SetProp("FormulaHidden", value); } }
        public dynamic HorizontalAlignment { get { return GetProp("HorizontalAlignment"); } set { SetProp("HorizontalAlignment", value); } }
        public dynamic VerticalAlignment { get { return GetProp("VerticalAlignment"); } set { SetProp("VerticalAlignment", value); } }
        public dynamic WrapText { get { return GetProp("WrapText") ?? false; } set { SetProp("WrapText", value); } }
        public dynamic IndentLevel { get { return GetProp("IndentLevel") ?? 0; } set { SetProp("IndentLevel", value); } }
        public dynamic Orientation { get { return GetProp("Orientation"); } set { SetProp("Orientation", value); } }
        public Font Font { get { return new Font(this); } }
        public Interior Interior { get { return new Interior(this); } }
        public Borders Borders { get { return new Borders(this); } }
        public FormatConditions FormatConditions { get { return ws.FormatConditionsOf(this); } }

        public void InsertIndent(int InsertAmount)
        {
            foreach (var k in AllCellsCapped()) { Cell c = ws.GetCell(k.Item1, k.Item2, true); object v; c.Props["IndentLevel"] = Convert.ToInt32(c.Props.TryGetValue("IndentLevel", out v) ? v : 0) + InsertAmount; }
        }

        public dynamic RowHeight
        {
            get { return ws.RowHeightOf(First.R1); }
            set { foreach (Area a in areas) for (int r = a.R1; r <= a.R2; r++) ws.rowHeight[r] = Convert.ToDouble(value); }
        }
        public dynamic ColumnWidth
        {
            get { return ws.ColumnWidthOf(First.C1); }
            set { foreach (Area a in areas) for (int c = a.C1; c <= a.C2; c++) ws.columnWidth[c] = Convert.ToDouble(value); }
        }
        public dynamic Hidden
        {
            get { return kind == RangeKind.Columns || (First.R1 == 1 && First.R2 == MaxRows) ? ws.hiddenColumns.Contains(First.C1) : ws.hiddenRows.Contains(First.R1); }
            set
            {
                bool h = Convert.ToBoolean(value);
                bool cols = kind == RangeKind.Columns || (First.R1 == 1 && First.R2 == MaxRows);
                foreach (Area a in areas)
                    if (cols) for (int c = a.C1; c <= a.C2; c++) { if (h) ws.hiddenColumns.Add(c); else ws.hiddenColumns.Remove(c); }
                    else for (int r = a.R1; r <= a.R2; r++) { if (h) ws.hiddenRows.Add(r); else ws.hiddenRows.Remove(r); }
            }
        }
        public dynamic OutlineLevel
        {
            get { int l; bool cols = kind == RangeKind.Columns; return (cols ? ws.columnOutline : ws.rowOutline).TryGetValue(cols ? First.C1 : First.R1, out l) ? l : 1; }
            set { bool cols = kind == RangeKind.Columns; foreach (Area a in areas) for (int i = cols ? a.C1 : a.R1; i <= (cols ? a.C2 : a.R2); i++) (cols ? ws.columnOutline : ws.rowOutline)[i] = Convert.ToInt32(value); }
        }

        public dynamic AutoFit() { return true; }

        public dynamic Group(object Start = null, object End = null, object By = null, object Periods = null)
        {
            bool cols = kind == RangeKind.Columns || (First.R1 == 1 && First.R2 == MaxRows);
            var map = cols ? ws.columnOutline : ws.rowOutline;
            foreach (Area a in areas)
                for (int i = cols ? a.C1 : a.R1; i <= (cols ? a.C2 : a.R2); i++) { int l; map[i] = (map.TryGetValue(i, out l) ? l : 1) + 1; }
            return true;
        }

        public dynamic Ungroup()
        {
            bool cols = kind == RangeKind.Columns || (First.R1 == 1 && First.R2 == MaxRows);
            var map = cols ? ws.columnOutline : ws.rowOutline;
            foreach (Area a in areas)
                for (int i = cols ? a.C1 : a.R1; i <= (cols ? a.C2 : a.R2); i++) { int l; if (map.TryGetValue(i, out l) && l > 1) map[i] = l - 1; }
            return true;
        }

        public void ClearOutline()
        {
            foreach (Area a in areas) { for (int r = a.R1; r <= a.R2 && r <= a.R1 + 100000; r++) ws.rowOutline.Remove(r); for (int c = a.C1; c <= a.C2; c++) ws.columnOutline.Remove(c); }
        }

        public void Merge(object Across = null) { ws.merged.RemoveAll(m => areas.Any(a => a.R1 <= m.R2 && m.R1 <= a.R2 && a.C1 <= m.C2 && m.C1 <= a.C2)); ws.merged.AddRange(areas.Select(a => a.Clone())); }
        public void UnMerge() { ws.merged.RemoveAll(m => areas.Any(a => a.R1 <= m.R2 && m.R1 <= a.R2 && a.C1 <= m.C2 && m.C1 <= a.C2)); }

        #endregion

        #region Editing

        public dynamic Clear() { foreach (var kv in UsedCells()) ws.cells.Remove(kv.Key); return true; }
        public dynamic ClearContents() { foreach (var kv in UsedCells()) { kv.Value.Value = null; kv.Value.Formula = null; } return true; }
        public dynamic ClearFormats() { foreach (var kv in UsedCells()) kv.Value.Props.Clear(); return true; }
        public void ClearComments() { foreach (var kv in UsedCells()) kv.Value.Comment = null; }

        public dynamic Insert(object Shift = null, object CopyOrigin = null)
        {
            bool down = IsMissing(Shift) ? kind != RangeKind.Columns && !(First.R1 == 1 && First.R2 == MaxRows) : Convert.ToInt32(Shift) == (int)XlInsertShiftDirection.xlShiftDown;
            Area a = First;
            if (down) ws.ShiftRows(a.R1, a.Rows, a.C1, a.C2); else ws.ShiftColumns(a.C1, a.Cols, a.R1, a.R2);
            return true;
        }

        public dynamic Delete(object Shift = null)
        {
            Area a = First;
            bool up = IsMissing(Shift) ? kind != RangeKind.Columns && !(First.R1 == 1 && First.R2 == MaxRows) : Convert.ToInt32(Shift) == (int)XlDeleteShiftDirection.xlShiftUp;
            foreach (var kv in UsedCells()) ws.cells.Remove(kv.Key);
            if (up) ws.ShiftRows(a.R1, -a.Rows, a.C1, a.C2); else ws.ShiftColumns(a.C1, -a.Cols, a.R1, a.R2);
            return true;
        }

        /// <summary>Copies cells (values, formulas, formats, comments) to Destination, or to the stand-in's clipboard.</summary>
        public dynamic Copy(object Destination = null)
        {
            Application.clipboard = this;
            Range dest = Destination as Range;
            if (dest != null) dest.PasteFrom(this, XlPasteType.xlPasteAll);
            return true;
        }

        public dynamic Cut(object Destination = null)
        {
            Range dest = Destination as Range;
            if (dest == null) { Application.clipboard = this; return true; }
            dest.PasteFrom(this, XlPasteType.xlPasteAll);
            var moved = new HashSet<Tuple<int, int>>(dest.AllCells());
            if (dest.ws != ws) moved.Clear();
            foreach (var kv in UsedCells()) if (!moved.Contains(kv.Key)) ws.cells.Remove(kv.Key);
            return true;
        }

        public dynamic PasteSpecial(XlPasteType Paste = XlPasteType.xlPasteAll, XlPasteSpecialOperation Operation = XlPasteSpecialOperation.xlPasteSpecialOperationNone, object SkipBlanks = null, object Transpose = null)
        {
            if (Application.clipboard != null) PasteFrom(Application.clipboard, Paste);
            return true;
        }

        internal void PasteFrom(Range source, XlPasteType what)
        {
            Area s = source.First, d = First;
            int rows = s.Rows, cols = s.Cols;
            if (rows >= MaxRows || cols >= MaxColumns)
            {
                var used = source.UsedCells().ToList();
                foreach (var kv in used) CopyCell(kv.Value, ws.GetCell(kv.Key.Item1 - s.R1 + d.R1, kv.Key.Item2 - s.C1 + d.C1, true), what);
                return;
            }
            var copies = new List<Tuple<int, int, Cell>>();
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < cols; c++)
                    copies.Add(Tuple.Create(r, c, source.ws.GetCell(s.R1 + r, s.C1 + c, false)));
            foreach (var t in copies)
            {
                if (t.Item3 == null) { if (what == XlPasteType.xlPasteAll) ws.cells.Remove(Tuple.Create(d.R1 + t.Item1, d.C1 + t.Item2)); continue; }
                CopyCell(t.Item3.Clone(), ws.GetCell(d.R1 + t.Item1, d.C1 + t.Item2, true), what);
            }
        }

        private static void CopyCell(Cell from, Cell to, XlPasteType what)
        {
            bool all = what == XlPasteType.xlPasteAll || what == XlPasteType.xlPasteAllExceptBorders || what == XlPasteType.xlPasteAllUsingSourceTheme;
            if (all || what == XlPasteType.xlPasteValues || what == XlPasteType.xlPasteValuesAndNumberFormats || what == XlPasteType.xlPasteFormulas || what == XlPasteType.xlPasteFormulasAndNumberFormats)
            { to.Value = from.Value; to.Formula = what == XlPasteType.xlPasteValues || what == XlPasteType.xlPasteValuesAndNumberFormats ? null : from.Formula; }
            if (all || what == XlPasteType.xlPasteFormats) { to.Props.Clear(); foreach (var p in from.Props) to.Props[p.Key] = p.Value; }
            if (all || what == XlPasteType.xlPasteComments) to.Comment = from.Comment;
        }

        public dynamic Select() { ws.Workbook.Application.selection = this; ws.Activate(); return true; }
        public dynamic Activate() { return Select(); }

        public Range Find(object What, object After = null, object LookIn = null, object LookAt = null, object SearchOrder = null, XlSearchDirection SearchDirection = XlSearchDirection.xlNext, object MatchCase = null, object MatchByte = null, object SearchFormat = null)
        {
            string what = Convert.ToString(What, CultureInfo.InvariantCulture);
            bool whole = !IsMissing(LookAt) && Convert.ToInt32(LookAt) == (int)XlLookAt.xlWhole;
            bool matchCase = !IsMissing(MatchCase) && Convert.ToBoolean(MatchCase);
            bool byColumns = !IsMissing(SearchOrder) && Convert.ToInt32(SearchOrder) == (int)XlSearchOrder.xlByColumns;
            bool formulas = IsMissing(LookIn) || Convert.ToInt32(LookIn) == (int)XlFindLookIn.xlFormulas;
            var hits = UsedCells().Where(kv => Matches(kv.Value, what, whole, matchCase, formulas)).Select(kv => kv.Key);
            hits = byColumns ? hits.OrderBy(k => k.Item2).ThenBy(k => k.Item1) : hits.OrderBy(k => k.Item1).ThenBy(k => k.Item2);
            var list = hits.ToList();
            if (list.Count == 0) return null;
            var hit = SearchDirection == XlSearchDirection.xlPrevious ? list.Last() : list.First();
            Range after = After as Range;
            if (after != null)
            {
                Func<Tuple<int, int>, long> key = k => byColumns ? (long)k.Item2 * MaxRows + k.Item1 : (long)k.Item1 * MaxColumns + k.Item2;
                long at = key(Tuple.Create(after.Row, after.Column));
                var next = SearchDirection == XlSearchDirection.xlPrevious ? list.Where(k => key(k) < at).LastOrDefault() : list.Where(k => key(k) > at).FirstOrDefault();
                hit = next ?? hit;
            }
            ws.Workbook.Application.lastFind = Tuple.Create(what, whole, matchCase, formulas, byColumns);
            return new Range(ws, hit.Item1, hit.Item2, hit.Item1, hit.Item2);
        }

        /// <summary>As Excel: goes on with the application's last Find, in this range, after the given cell.</summary>
        public Range FindNext(object After = null)
        {
            var lastFind = ws.Workbook.Application.lastFind;
            if (lastFind == null) return null;
            return Find(lastFind.Item1, After, lastFind.Item4 ? XlFindLookIn.xlFormulas : XlFindLookIn.xlValues, lastFind.Item2 ? XlLookAt.xlWhole : XlLookAt.xlPart, lastFind.Item5 ? XlSearchOrder.xlByColumns : XlSearchOrder.xlByRows, XlSearchDirection.xlNext, lastFind.Item3);
        }

        private static bool Matches(Cell c, string what, bool whole, bool matchCase, bool formulas)
        {
            string text = formulas && c.Formula != null ? c.Formula : Convert.ToString(c.Value, CultureInfo.InvariantCulture);
            if (string.IsNullOrEmpty(text)) return false;
            if (what == "*") return true;
            var cmp = matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            return whole ? string.Equals(text, what, cmp) : text.IndexOf(what, cmp) >= 0;
        }

        public bool Replace(object What, object Replacement, object LookAt = null, object SearchOrder = null, object MatchCase = null, object MatchByte = null, object SearchFormat = null, object ReplaceFormat = null)
        {
            string what = Convert.ToString(What), with = Convert.ToString(Replacement);
            bool matchCase = !IsMissing(MatchCase) && Convert.ToBoolean(MatchCase);
            bool whole = !IsMissing(LookAt) && Convert.ToInt32(LookAt) == (int)XlLookAt.xlWhole;
            var opts = matchCase ? RegexOptions.None : RegexOptions.IgnoreCase;
            foreach (var kv in UsedCells())
            {
                Cell c = kv.Value;
                if (c.Formula != null) c.Formula = whole ? (string.Equals(c.Formula, what, matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase) ? with : c.Formula) : Regex.Replace(c.Formula, Regex.Escape(what), with.Replace("$", "$$"), opts);
                else if (c.Value is string) c.Value = whole ? (string.Equals((string)c.Value, what, matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase) ? with : c.Value) : Regex.Replace((string)c.Value, Regex.Escape(what), with.Replace("$", "$$"), opts);
            }
            return true;
        }

        /// <summary>A data table (What-If): the inner cells get Excel's TABLE(row input, column input) formula.</summary>
        public dynamic Table(object RowInput = null, object ColumnInput = null)
        {
            Func<object, string> addr = o => o is Range ? ((Range)o).get_Address(false, false) : "";
            string formula = "=TABLE(" + addr(RowInput) + "," + addr(ColumnInput) + ")";
            Area a = First;
            for (int r = a.R1 + 1; r <= a.R2; r++)
                for (int c = a.C1 + 1; c <= a.C2; c++)
                    ws.GetCell(r, c, true).Formula = formula;
            return true;
        }

        public dynamic AutoFilter(object Field = null, object Criteria1 = null, XlAutoFilterOperator Operator = XlAutoFilterOperator.xlAnd, object Criteria2 = null, object VisibleDropDown = null)
        {
            ws.autoFilter = this;
            return true;
        }

        public Range SpecialCells(XlCellType Type, object Value = null)
        {
            var keys = UsedCells().Where(kv => Type == XlCellType.xlCellTypeFormulas ? kv.Value.Formula != null : Type == XlCellType.xlCellTypeConstants ? kv.Value.Formula == null && kv.Value.Value != null : kv.Value.HasContent).Select(kv => new Area(kv.Key.Item1, kv.Key.Item2, kv.Key.Item1, kv.Key.Item2)).ToList();
            if (keys.Count == 0) throw new System.Runtime.InteropServices.COMException("No cells were found.");
            return new Range(ws, keys);
        }

        #endregion

        #region Comments

        public Comment Comment { get { Cell c = FirstCell(false); return c == null || c.Comment == null ? null : new Comment(this); } }

        public Comment AddComment(object Text = null)
        {
            Cell c = FirstCell(true);
            if (c.Comment != null) throw new System.Runtime.InteropServices.COMException("The cell already has a comment.");
            c.Comment = IsMissing(Text) ? "" : Convert.ToString(Text);
            return new Comment(this);
        }

        #endregion

        #region Names and sheet objects

        public dynamic Name
        {
            get { return ws.Workbook.Names.All().FirstOrDefault(n => n.Refers(this)); }
            set { ws.Workbook.Names.Add(Convert.ToString(value), this); }
        }

        public PivotTable PivotTable { get { return ws.pivotTables.FirstOrDefault(p => p.Covers(First.R1, First.C1)); } }

        public PivotCell PivotCell
        {
            get
            {
                PivotTable pt = PivotTable;
                if (pt == null) throw new System.Runtime.InteropServices.COMException("The cell is not in a pivot table.");
                return new PivotCell(pt, this);
            }
        }

        public dynamic ShowDetail { get; set; }

        #endregion

        #region Sorting

        public dynamic Sort(object Key1 = null, XlSortOrder Order1 = XlSortOrder.xlAscending, object Key2 = null, object Type = null, XlSortOrder Order2 = XlSortOrder.xlAscending, object Key3 = null, XlSortOrder Order3 = XlSortOrder.xlAscending, XlYesNoGuess Header = XlYesNoGuess.xlNo, object OrderCustom = null, object MatchCase = null, XlSortOrientation Orientation = XlSortOrientation.xlSortColumns, XlSortMethod SortMethod = XlSortMethod.xlPinYin, XlSortDataOption DataOption1 = XlSortDataOption.xlSortNormal, XlSortDataOption DataOption2 = XlSortDataOption.xlSortNormal, XlSortDataOption DataOption3 = XlSortDataOption.xlSortNormal)
        {
            Area a = First;
            int keyCol = Key1 is Range ? ((Range)Key1).Column : a.C1;
            int start = Header == XlYesNoGuess.xlYes ? a.R1 + 1 : a.R1;
            var rows = Enumerable.Range(start, a.R2 - start + 1).Select(r => Enumerable.Range(a.C1, a.Cols).Select(c => ws.GetCell(r, c, false)).ToList()).ToList();
            Func<List<Cell>, object> key = row => { Cell c = row[keyCol - a.C1]; return c == null ? null : c.Value; };
            var cmp = Comparer<object>.Create((x, y) => x == null ? (y == null ? 0 : 1) : y == null ? -1 : (x is double && y is double) ? ((double)x).CompareTo((double)y) : string.Compare(Convert.ToString(x), Convert.ToString(y), StringComparison.CurrentCultureIgnoreCase));
            var sorted = Order1 == XlSortOrder.xlDescending ? rows.OrderByDescending(key, cmp).ToList() : rows.OrderBy(key, cmp).ToList();
            for (int i = 0; i < sorted.Count; i++)
                for (int c = 0; c < a.Cols; c++)
                {
                    var k = Tuple.Create(start + i, a.C1 + c);
                    if (sorted[i][c] == null) ws.cells.Remove(k); else ws.cells[k] = sorted[i][c];
                }
            return true;
        }

        #endregion

        public IEnumerator GetEnumerator()
        {
            if (kind == RangeKind.Rows) { foreach (Area a in areas) for (int r = a.R1; r <= a.R2; r++) yield return new Range(ws, new[] { new Area(r, a.C1, r, a.C2) }, RangeKind.Rows); yield break; }
            if (kind == RangeKind.Columns) { foreach (Area a in areas) for (int c = a.C1; c <= a.C2; c++) yield return new Range(ws, new[] { new Area(a.R1, c, a.R2, c) }, RangeKind.Columns); yield break; }
            foreach (var k in AllCells()) yield return new Range(ws, k.Item1, k.Item2, k.Item1, k.Item2);
        }

        internal static bool IsMissing(object o) { return o == null || o is System.Reflection.Missing; }
        private static int ToInt(object o) { return IsMissing(o) ? 0 : Convert.ToInt32(o); }

        public override bool Equals(object obj)
        {
            Range r = obj as Range;
            return r != null && r.ws == ws && r.get_Address() == get_Address();
        }
        public override int GetHashCode() { return get_Address().GetHashCode(); }
    }

    /// <summary>One cell's content and formats.</summary>
    internal class Cell
    {
        public object Value;
        public string Formula;
        public string Comment;
        public Dictionary<string, object> Props = new Dictionary<string, object>();
        public bool HasContent { get { return Formula != null || (Value != null && !"".Equals(Value)); } }
        public Cell Clone()
        {
            var c = new Cell { Value = Value, Formula = Formula, Comment = Comment };
            foreach (var p in Props) c.Props[p.Key] = p.Value;
            return c;
        }
    }

    public class Areas : IEnumerable
    {
        private readonly Range range;
        internal Areas(Range range) { this.range = range; }
        public int Count { get { return range.areas.Count; } }
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public Range this[int index] { get { return new Range(range.ws, new[] { range.areas[index - 1].Clone() }); } }
        public Range get_Item(int index) { return this[index]; }
        public Range Item(int index) { return this[index]; }
        public IEnumerator GetEnumerator() { for (int i = 1; i <= Count; i++) yield return this[i]; }
    }
}
