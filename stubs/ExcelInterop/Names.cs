// Stand-in for Microsoft Excel's object model (Microsoft.Office.Interop.Excel.Names, Name, Styles, Style, Font,
// Interior, Borders, Border, Comment): Excel is a host program that can't be had here; these keep their data in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public class Names : IEnumerable
    {
        internal readonly Workbook wb;
        internal readonly List<NameObject> items = new List<NameObject>();
        internal Names(Workbook wb) { this.wb = wb; }

        internal IEnumerable<NameObject> All() { return items; }
        public int Count { get { return items.Count; } }
        public Application Application { get { return wb.Application; } }
        public dynamic Parent { get { return wb; } }

        public Name Add(object Name = null, object RefersTo = null, object Visible = null, object MacroType = null, object ShortcutKey = null, object Category = null, object NameLocal = null, object RefersToLocal = null, object CategoryLocal = null, object RefersToR1C1 = null, object RefersToR1C1Local = null)
        {
            string full = Convert.ToString(Range.IsMissing(Name) ? NameLocal : Name);
            object refers = !Range.IsMissing(RefersTo) ? RefersTo : !Range.IsMissing(RefersToLocal) ? RefersToLocal : !Range.IsMissing(RefersToR1C1) ? RefersToR1C1 : RefersToR1C1Local;
            Worksheet scope = null;
            int bang = full.IndexOf('!');
            if (bang > 0) { scope = wb.FindSheet(full.Substring(0, bang).Trim('\'')); full = full.Substring(bang + 1); }
            // The name's form is not checked here, unlike Excel, which rejects names with spaces
            // or names that look like cell references.
            NameObject n = items.FirstOrDefault(x => x.Scope == scope && string.Equals(x.ShortName, full, StringComparison.OrdinalIgnoreCase));
            if (n == null) { n = new NameObject(this, full, scope); items.Add(n); }
            n.Set(refers);
            n.Visible = Range.IsMissing(Visible) || Convert.ToBoolean(Visible);
            return n;
        }

        internal Name Add(string name, Range range) { return Add(name, range, true); }

        [System.Runtime.CompilerServices.IndexerName("_Default")]

        public Name this[object Index]
        {
            get
            {
                string s = Index as string;
                if (s == null) return items[Convert.ToInt32(Index) - 1];
                Name n = Find(s, null);
                if (n == null) throw new System.Runtime.InteropServices.COMException("Exception from HRESULT: 0x800A03EC");
                return n;
            }
        }
        public Name Item(object Index = null, object IndexLocal = null, object RefersTo = null) { return this[Range.IsMissing(Index) ? IndexLocal : Index]; }
        public Name get_Item(object Index = null, object IndexLocal = null, object RefersTo = null) { return Item(Index, IndexLocal, RefersTo); }

        /// <summary>Finds "Name" or "Sheet!Name"; a sheet-level name wins on its own sheet.</summary>
        internal NameObject Find(string name, Worksheet sheet)
        {
            int bang = name.IndexOf('!');
            if (bang > 0) { sheet = wb.FindSheet(name.Substring(0, bang).Trim('\'')); name = name.Substring(bang + 1); return items.FirstOrDefault(x => x.Scope == sheet && string.Equals(x.ShortName, name, StringComparison.OrdinalIgnoreCase)); }
            return items.FirstOrDefault(x => sheet != null && x.Scope == sheet && string.Equals(x.ShortName, name, StringComparison.OrdinalIgnoreCase))
                ?? items.FirstOrDefault(x => x.Scope == null && string.Equals(x.ShortName, name, StringComparison.OrdinalIgnoreCase));
        }

        internal void Shift(Worksheet ws, bool rows, int at, int count, int lo, int hi)
        {
            foreach (NameObject n in items) n.Shift(ws, rows, at, count, lo, hi);
        }

        internal void RenameSheet(string oldName, string newName) { }
        internal void RemoveSheet(Worksheet ws)
        {
            items.RemoveAll(n => n.Scope == ws);
            foreach (NameObject n in items.Where(n => n.Target != null && n.Target.ws == ws)) { n.Target = null; n.formula = "=#REF!"; }
        }

        internal void CopyLocal(Worksheet from, Worksheet to)
        {
            foreach (NameObject n in items.Where(n => n.Scope == from || (n.Target != null && n.Target.ws == from && n.Scope == null)).ToList())
            {
                var copy = new NameObject(this, n.ShortName, to) { Visible = n.Visible };
                if (n.Target != null) copy.Target = new Range(n.Target.ws == from ? to : n.Target.ws, n.Target.areas.Select(a => a.Clone()));
                else copy.formula = n.formula;
                items.Add(copy);
            }
        }

        public IEnumerator GetEnumerator() { return items.ToList().GetEnumerator(); }
    }

    /// <summary>A defined name (an interface, as in Excel, so that it can carry a Name property).</summary>
    public interface Name
    {
        Application Application { get; }
        dynamic Parent { get; }
        string Name { get; set; }
        string NameLocal { get; set; }
        bool Visible { get; set; }
        int Index { get; }
        dynamic RefersTo { get; set; }
        dynamic RefersToLocal { get; set; }
        dynamic RefersToR1C1 { get; set; }
        dynamic RefersToR1C1Local { get; set; }
        dynamic Value { get; set; }
        Range RefersToRange { get; }
        void Delete();
    }

    internal class NameObject : Name
    {
        private readonly Names owner;
        internal string ShortName;
        internal Worksheet Scope;
        internal Range Target;
        internal string formula;

        internal NameObject(Names owner, string name, Worksheet scope) { this.owner = owner; ShortName = name; Scope = scope; }

        internal void Set(object refers)
        {
            Range r = refers as Range;
            if (r != null) { Target = new Range(r.ws, r.areas.Select(a => a.Clone())); formula = null; return; }
            string s = Convert.ToString(refers);
            Target = null; formula = s;
            if (s != null && s.StartsWith("="))
            {
                try
                {
                    // An unqualified reference is read against the name's own sheet or the
                    // workbook's first sheet here, while Excel reads it against the active sheet.
                    Worksheet any = Scope ?? owner.wb.sheets.FirstOrDefault();
                    if (any != null) { Target = any.Parse(s.Substring(1)); formula = null; }
                }
                catch (Exception) { }
            }
        }

        internal bool Refers(Range r) { return Target != null && Target.ws == r.ws && Target.get_Address() == r.get_Address(); }

        internal void Shift(Worksheet ws, bool rows, int at, int count, int lo, int hi)
        {
            if (Target == null || Target.ws != ws) return;
            foreach (Area a in Target.areas)
            {
                // Deleting every row of a target leaves a one-row range at the deletion point here
                // (rows 5 to 5 with row 5 deleted, count -1, stay 5 to 5), where Excel turns the
                // name's reference into #REF!.
                if (rows && a.C1 >= lo && a.C2 <= hi) { if (a.R1 >= at) a.R1 = Math.Max(at, a.R1 + count); if (a.R2 >= at) a.R2 = Math.Max(a.R1, a.R2 + count); }
                if (!rows && a.R1 >= lo && a.R2 <= hi) { if (a.C1 >= at) a.C1 = Math.Max(at, a.C1 + count); if (a.C2 >= at) a.C2 = Math.Max(a.C1, a.C2 + count); }
            }
        }

        public Application Application { get { return owner.Application; } }
        public dynamic Parent { get { return (object)Scope ?? owner.Parent; } }
        public string Name { get { return Scope == null ? ShortName : Quote(Scope.Name) + "!" + ShortName; } set { ShortName = value; } }
        public string NameLocal { get { return Name; } set { Name = value; } }
        public bool Visible { get; set; } = true;
        public int Index { get { return owner.items.IndexOf(this) + 1; } }

        public dynamic RefersTo
        {
            get { return Target != null ? "=" + Quote(Target.ws.Name) + "!" + Target.get_Address() : formula; }
            set { Set(value); }
        }
        public dynamic RefersToLocal { get { return RefersTo; } set { Set(value); } }
        public dynamic RefersToR1C1 { get { return Target != null ? "=" + Quote(Target.ws.Name) + "!" + string.Join(",", Target.areas.Select(a => Range.AreaAddress(a, true, true, XlReferenceStyle.xlR1C1))) : formula; } set { Set(value); } }
        public dynamic RefersToR1C1Local { get { return RefersToR1C1; } set { Set(value); } }
        public dynamic Value { get { return RefersTo; } set { Set(value); } }

        public Range RefersToRange
        {
            get
            {
                if (Target == null) throw new System.Runtime.InteropServices.COMException("Exception from HRESULT: 0x800A03EC");
                return new Range(Target.ws, Target.areas.Select(a => a.Clone()));
            }
        }

        public void Delete() { owner.items.Remove(this); }

        /// <summary>
        /// Only sheet names holding a character other than letters, digits, _ and . are quoted
        /// here; Excel also quotes others, such as a name starting with a digit ('2020'!A1).
        /// </summary>
        internal static string Quote(string sheet) { return sheet.Any(ch => !char.IsLetterOrDigit(ch) && ch != '_' && ch != '.') ? "'" + sheet.Replace("'", "''") + "'" : sheet; }
    }

    public class Styles : IEnumerable
    {
        private readonly Workbook wb;
        internal readonly List<Style> items = new List<Style>();
        /// <summary>
        /// Normal is the only built-in style here, while an Excel workbook also holds others such
        /// as Good, Bad, Heading 1, Currency and Percent.
        /// </summary>
        internal Styles(Workbook wb) { this.wb = wb; items.Add(new Style(this, "Normal", true)); }
        public int Count { get { return items.Count; } }
        internal Style Get(string name) { return items.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)); }
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public Style this[object Index]
        {
            get
            {
                string n = Index as string;
                Style s = n != null ? Get(n) : items[Convert.ToInt32(Index) - 1];
                if (s == null) throw new System.Runtime.InteropServices.COMException("Exception from HRESULT: 0x800A03EC");
                return s;
            }
        }
        public Style get_Item(object Index) { return this[Index]; }
        public Style Item(object Index) { return this[Index]; }
        /// <summary>
        /// BasedOn is ignored here; in Excel a range given there supplies the new style's formats.
        /// </summary>
        public Style Add(string Name, object BasedOn = null)
        {
            if (Get(Name) != null) throw new System.Runtime.InteropServices.COMException("Exception from HRESULT: 0x800A03EC");
            var s = new Style(this, Name, false);
            items.Add(s);
            return s;
        }
        public void Merge(object Workbook) { foreach (Style s in ((Workbook)Workbook).Styles.items) if (Get(s.Name) == null) items.Add(new Style(this, s.Name, false) { props = new Dictionary<string, object>(s.props) }); }
        public IEnumerator GetEnumerator() { return items.ToList().GetEnumerator(); }
    }

    public class Style : IPropertyBag
    {
        private readonly Styles owner;
        internal Dictionary<string, object> props = new Dictionary<string, object>();
        internal Style(Styles owner, string name, bool builtIn) { this.owner = owner; Name = name; BuiltIn = builtIn; }
        object IPropertyBag.Get(string key) { object v; return props.TryGetValue(key, out v) ? v : null; }
        void IPropertyBag.Set(string key, object value) { props[key] = value; }
        public string Name { get; private set; }
        public string NameLocal { get { return Name; } }
        public bool BuiltIn { get; private set; }
        public dynamic Value { get { return Name; } }
        public dynamic NumberFormat { get { return ((IPropertyBag)this).Get("NumberFormat") ?? "General"; } set { props["NumberFormat"] = value; } }
        public dynamic NumberFormatLocal { get { return NumberFormat; } set { NumberFormat = value; } }
        public dynamic HorizontalAlignment { get { return ((IPropertyBag)this).Get("HorizontalAlignment"); } set { props["HorizontalAlignment"] = value; } }
        public dynamic VerticalAlignment { get { return ((IPropertyBag)this).Get("VerticalAlignment"); } set { props["VerticalAlignment"] = value; } }
        public dynamic WrapText { get { return ((IPropertyBag)this).Get("WrapText") ?? false; } set { props["WrapText"] = value; } }
        public dynamic Locked { get { return ((IPropertyBag)this).Get("Locked") ?? true; } set { props["Locked"] = value; } }
        public dynamic IndentLevel { get { return ((IPropertyBag)this).Get("IndentLevel") ?? 0; } set { props["IndentLevel"] = value; } }
        public bool IncludeNumber { get; set; } = true;
        public bool IncludeFont { get; set; } = true;
        public bool IncludeAlignment { get; set; } = true;
        public bool IncludeBorder { get; set; } = true;
        public bool IncludePatterns { get; set; } = true;
        public bool IncludeProtection { get; set; } = true;
        public Font Font { get { return new Font(this); } }
        public Interior Interior { get { return new Interior(this); } }
        public Borders Borders { get { return new Borders(this); } }
        public void Delete() { if (!BuiltIn) owner.items.Remove(this); }
    }

    /// <summary>Where format properties are kept: cells of a range, or a style.</summary>
    internal interface IPropertyBag
    {
        object Get(string key);
        void Set(string key, object value);
    }

    internal class RangeBag : IPropertyBag
    {
        private readonly Range r;
        public RangeBag(Range r) { this.r = r; }
        public object Get(string key) { return r.GetProp(key); }
        public void Set(string key, object value) { r.SetProp(key, value); }
    }

    public abstract class FormatPart
    {
        internal readonly IPropertyBag bag;
        internal readonly string prefix;
        internal FormatPart(object owner, string prefix)
        {
            bag = owner as IPropertyBag ?? new RangeBag((Range)owner);
            this.prefix = prefix;
        }
        internal object Get(string key, object dflt = null) { return bag.Get(prefix + key) ?? dflt; }
        internal void Set(string key, object value) { bag.Set(prefix + key, value); }
    }

    public class Font : FormatPart
    {
        internal Font(object owner) : base(owner, "Font.") { }
        public dynamic Name { get { return Get("Name", "Calibri"); } set { Set("Name", value); } }
        public dynamic Size { get { return Get("Size", 11.0); } set { Set("Size", value); } }
        public dynamic Bold { get { return Get("Bold", false); } set { Set("Bold", value); } }
        public dynamic Italic { get { return Get("Italic", false); } set { Set("Italic", value); } }
        public dynamic Underline { get { return Get("Underline", XlUnderlineStyle.xlUnderlineStyleNone); } set { Set("Underline", value); } }
        public dynamic Strikethrough { get { return Get("Strikethrough", false); } set { Set("Strikethrough", value); } }
        public dynamic Color { get { return Get("Color", 0.0); } set { Set("Color", value); } }
        public dynamic ColorIndex { get { return Get("ColorIndex", XlColorIndex.xlColorIndexAutomatic); } set { Set("ColorIndex", value); } }
        public dynamic FontStyle { get { return Get("FontStyle", "Regular"); } set { Set("FontStyle", value); } }
        public dynamic ThemeColor { get { return Get("ThemeColor"); } set { Set("ThemeColor", value); } }
    }

    public class Interior : FormatPart
    {
        internal Interior(object owner) : base(owner, "Interior.") { }
        public dynamic Color { get { return Get("Color", 16777215.0); } set { Set("Color", value); } }
        public dynamic ColorIndex { get { return Get("ColorIndex", XlColorIndex.xlColorIndexNone); } set { Set("ColorIndex", value); } }
        public dynamic Pattern { get { return Get("Pattern", XlPattern.xlPatternNone); } set { Set("Pattern", value); } }
        public dynamic PatternColor { get { return Get("PatternColor"); } set { Set("PatternColor", value); } }
        public dynamic PatternColorIndex { get { return Get("PatternColorIndex"); } set { Set("PatternColorIndex", value); } }
        public dynamic ThemeColor { get { return Get("ThemeColor"); } set { Set("ThemeColor", value); } }
        public dynamic TintAndShade { get { return Get("TintAndShade", 0.0); } set { Set("TintAndShade", value); } }
    }

    public class Borders : FormatPart, IEnumerable
    {
        internal Borders(object owner) : base(owner, "Border.") { }
        private static readonly XlBordersIndex[] Edges = { XlBordersIndex.xlEdgeLeft, XlBordersIndex.xlEdgeTop, XlBordersIndex.xlEdgeBottom, XlBordersIndex.xlEdgeRight };
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public Border this[XlBordersIndex Index] { get { return new Border(this, Index); } }
        public Border get_Item(XlBordersIndex Index) { return this[Index]; }
        public Border Item(XlBordersIndex Index) { return this[Index]; }
        public int Count { get { return Edges.Length; } }
        public dynamic LineStyle
        {
            get { var v = Edges.Select(e => this[e].LineStyle).Distinct().ToList(); return v.Count == 1 ? v[0] : null; }
            set { foreach (var e in Edges) this[e].LineStyle = value; }
        }
        public dynamic Weight { get { return this[XlBordersIndex.xlEdgeTop].Weight; } set { foreach (var e in Edges) this[e].Weight = value; } }
        public dynamic Color { get { return this[XlBordersIndex.xlEdgeTop].Color; } set { foreach (var e in Edges) this[e].Color = value; } }
        public dynamic ColorIndex { get { return this[XlBordersIndex.xlEdgeTop].ColorIndex; } set { foreach (var e in Edges) this[e].ColorIndex = value; } }
        public IEnumerator GetEnumerator() { return Edges.Select(e => this[e]).GetEnumerator(); }
    }

    public class Border
    {
        private readonly Borders owner;
        private readonly string key;
        internal Border(Borders owner, XlBordersIndex index) { this.owner = owner; key = index + "."; }
        public dynamic LineStyle { get { return owner.Get(key + "LineStyle", XlLineStyle.xlLineStyleNone); } set { owner.Set(key + "LineStyle", value); } }
        public dynamic Weight { get { return owner.Get(key + "Weight", XlBorderWeight.xlThin); } set { owner.Set(key + "Weight", value); } }
        public dynamic Color { get { return owner.Get(key + "Color", 0.0); } set { owner.Set(key + "Color", value); } }
        public dynamic ColorIndex { get { return owner.Get(key + "ColorIndex", XlColorIndex.xlColorIndexAutomatic); } set { owner.Set(key + "ColorIndex", value); } }
        public dynamic ThemeColor { get { return owner.Get(key + "ThemeColor"); } set { owner.Set(key + "ThemeColor", value); } }
    }

    public class Comment
    {
        private readonly Range cell;
        internal Comment(Range cell) { this.cell = cell; }
        public Range Parent { get { return cell; } }
        /// <summary>
        /// The author is read from the current user name on each call here, whereas Excel keeps the
        /// author recorded when the comment was made.
        /// </summary>
        public string Author { get { return cell.Application.UserName; } }
        public bool Visible { get; set; }
        public string Text(object Text = null, object Start = null, object Overwrite = null)
        {
            Cell c = cell.FirstCell(true);
            // With Start given and Overwrite false the text is appended at the end here, while
            // Excel places it at the character position Start.
            if (!Range.IsMissing(Text)) c.Comment = Range.IsMissing(Overwrite) || Convert.ToBoolean(Overwrite) || Range.IsMissing(Start) ? Convert.ToString(Text) : c.Comment + Convert.ToString(Text);
            return c.Comment;
        }
        public Shape Shape { get { return new Shape(cell.ws, "Comment " + cell.get_Address(false, false), Microsoft.Office.Core.MsoShapeType.msoComment); } }
        public void Delete() { Cell c = cell.FirstCell(false); if (c != null) c.Comment = null; }
    }
}
