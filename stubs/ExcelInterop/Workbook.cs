// Stand-in for Microsoft Excel's object model (Microsoft.Office.Interop.Excel.Application, Workbooks, Workbook,
// Window): Excel is a host program that can't be had here. Workbooks live in memory and are opened from and saved to
// .xlsx files through Open XML (see OpenXmlIo).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public delegate void AppEvents_WorkbookOpenEventHandler(Workbook Wb);
    public delegate void AppEvents_NewWorkbookEventHandler(Workbook Wb);

    public class _Application
    {
        internal readonly List<Workbook> workbooks = new List<Workbook>();
        internal Workbook activeWorkbook;
        internal Range clipboard;
        internal object selection;
        /// <summary>The last Find's settings (what, whole, match case, formulas, by columns), which FindNext goes on with.</summary>
        internal Tuple<string, bool, bool, bool, bool> lastFind;

        public Application Application { get { return (Application)this; } }
        public Workbooks Workbooks { get { return new Workbooks((Application)this); } }
        public Workbook ActiveWorkbook { get { return activeWorkbook; } }
        public Workbook ThisWorkbook { get { return activeWorkbook; } }
        public dynamic ActiveSheet { get { return activeWorkbook == null ? null : activeWorkbook.ActiveSheet; } }
        public Sheets Worksheets { get { return activeWorkbook == null ? null : activeWorkbook.Worksheets; } }
        public Sheets Sheets { get { return Worksheets; } }
        public Sheets Charts { get { return activeWorkbook == null ? null : activeWorkbook.Charts; } }
        public Names Names { get { return activeWorkbook == null ? null : activeWorkbook.Names; } }
        public Window ActiveWindow { get { return activeWorkbook == null ? null : activeWorkbook.Window; } }
        public dynamic Selection { get { return selection; } }
        public Microsoft.Office.Core.CommandBars CommandBars { get; } = new Microsoft.Office.Core.CommandBars();
        public Microsoft.Office.Core.COMAddIns COMAddIns { get; } = new Microsoft.Office.Core.COMAddIns();
        public Range ActiveCell { get { Range r = selection as Range; return r == null ? null : new Range(r.ws, r.Row, r.Column, r.Row, r.Column); } }
        public Range Cells { get { Worksheet ws = ActiveSheet as Worksheet; return ws == null ? null : ws.Cells; } }
        public Range Rows { get { Worksheet ws = ActiveSheet as Worksheet; return ws == null ? null : ws.Rows; } }
        public Range Columns { get { Worksheet ws = ActiveSheet as Worksheet; return ws == null ? null : ws.Columns; } }
        public Range get_Range(object Cell1, object Cell2 = null) { return ((Worksheet)ActiveSheet).get_Range(Cell1, Cell2); }
        /// <summary>Range[cell1, cell2] on the active sheet.</summary>
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public Range this[object Cell1, object Cell2 = null] { get { return get_Range(Cell1, Cell2); } }

        public string Name { get { return "Microsoft Excel"; } }
        /// <summary>
        /// Version is fixed here, while Excel reports the version that is installed.
        /// </summary>
        public string Version { get { return "16.0"; } }
        public string Build { get { return "0"; } }
        public string OperatingSystem { get { return Environment.OSVersion.ToString(); } }
        public string DecimalSeparator { get; set; } = ".";
        public string ThousandsSeparator { get; set; } = ",";
        public bool UseSystemSeparators { get; set; } = true;
        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; } = true;
        public bool UserControl { get; set; }
        public bool ScreenUpdating { get; set; } = true;
        public bool EnableEvents { get; set; } = true;
        public bool Interactive { get; set; } = true;
        /// <summary>False while a cell is being edited; the stand-in has no cell editor, so it is always ready.</summary>
        public bool Ready { get { return true; } }
        /// <summary>Whether the document actions task pane is shown.</summary>
        public bool DisplayDocumentActionTaskPane { get; set; }
        public bool DisplayStatusBar { get; set; } = true;
        public bool DisplayFormulaBar { get; set; } = true;
        /// <summary>0 when nothing is copied, else xlCopy (the stand-in only copies).</summary>
        public XlCutCopyMode CutCopyMode { get { return clipboard != null ? XlCutCopyMode.xlCopy : 0; } set { if (value == 0) clipboard = null; } }
        public dynamic StatusBar { get; set; } = false;
        public string Caption { get; set; } = "Microsoft Excel";
        public string UserName { get; set; } = Environment.UserName;
        public XlMousePointer Cursor { get; set; } = XlMousePointer.xlDefault;
        public XlCalculation Calculation { get; set; } = XlCalculation.xlCalculationAutomatic;
        public XlReferenceStyle ReferenceStyle { get; set; } = XlReferenceStyle.xlA1;
        public bool AskToUpdateLinks { get; set; } = true;
        public bool IgnoreRemoteRequests { get; set; }
        /// <summary>Excel's main window: the host sets the handle of the window it shows.</summary>
        public int Hwnd { get; set; }
        public string DefaultFilePath { get; set; } = Path.GetTempPath();
        public string PathSeparator { get { return Path.DirectorySeparatorChar.ToString(); } }
        /// <summary>
        /// Only the decimal and list separators are answered here, and the list separator is always
        /// a comma; Excel answers every index from its regional settings.
        /// </summary>
        public dynamic International(XlApplicationInternational Index) { return Index == XlApplicationInternational.xlDecimalSeparator ? DecimalSeparator : Index == XlApplicationInternational.xlListSeparator ? "," : (object)null; }

        /// <summary>
        /// Calculate and CalculateFull do nothing in this stub, while Excel recalculates formulas.
        /// </summary>
        public void Calculate() { }
        public void CalculateFull() { }
        public void Quit() { workbooks.Clear(); activeWorkbook = null; }
        /// <summary>
        /// Run returns null without running anything, while Excel runs the named macro and returns
        /// its result.
        /// </summary>
        public dynamic Run(object Macro, params object[] args) { return null; }
        public void Goto(object Reference = null, object Scroll = null) { Range r = Reference as Range; if (r != null) r.Select(); }

        /// <summary>Union of ranges on one sheet (Excel requires one sheet too).</summary>
        public Range Union(Range Arg1, Range Arg2, params object[] more)
        {
            var all = new List<Range> { Arg1, Arg2 };
            all.AddRange(more.OfType<Range>());
            if (all.Any(r => r.ws != Arg1.ws)) throw new System.Runtime.InteropServices.COMException("Method 'Union' of object '_Application' failed");
            return new Range(Arg1.ws, all.SelectMany(r => r.areas.Select(a => a.Clone())));
        }

        /// <summary>
        /// Only the first area of the first two ranges is intersected, and the extra arguments are
        /// ignored; Excel intersects every argument and all their areas.
        /// </summary>
        public Range Intersect(Range Arg1, Range Arg2, params object[] more)
        {
            Area a = Arg1.First, b = Arg2.First;
            int r1 = Math.Max(a.R1, b.R1), c1 = Math.Max(a.C1, b.C1), r2 = Math.Min(a.R2, b.R2), c2 = Math.Min(a.C2, b.C2);
            if (Arg1.ws != Arg2.ws || r1 > r2 || c1 > c2) return null;
            return new Range(Arg1.ws, r1, c1, r2, c2);
        }

        /// <summary>
        /// The formula comes back unchanged, whatever the reference styles; Excel converts its
        /// references between A1 and R1C1.
        /// </summary>
        public dynamic ConvertFormula(object Formula, XlReferenceStyle FromReferenceStyle, object ToReferenceStyle = null, object ToAbsolute = null, object RelativeTo = null)
        {
            return Formula;
        }

        public dynamic Evaluate(object Name)
        {
            Worksheet ws = ActiveSheet as Worksheet;
            return ws == null ? null : ws.Parse(Convert.ToString(Name));
        }

        /// <summary>Raised when a workbook file is opened; the add-in runtime starts the customization that it carries.</summary>
        public event AppEvents_WorkbookOpenEventHandler WorkbookOpen;
        internal void OnWorkbookOpen(Workbook wb) { if (WorkbookOpen != null) WorkbookOpen(wb); }

        /// <summary>Raised when a new workbook is made (from a template: the runtime starts the customization the template carries).</summary>
        public event AppEvents_NewWorkbookEventHandler NewWorkbook;
        internal void OnNewWorkbook(Workbook wb) { if (NewWorkbook != null) NewWorkbook(wb); }

        /// <summary>
        /// Returns false at once without showing a dialog, while Excel shows one and returns false
        /// only when it is cancelled.
        /// </summary>
        public dynamic InputBox(string Prompt, object Title = null, object Default = null, object Left = null, object Top = null, object HelpFile = null, object HelpContextID = null, object Type = null) { return false; }
    }

    public class Application : _Application
    {
    }

    /// <summary>Excel's creatable application class.</summary>
    public class ApplicationClass : Application
    {
    }

    public class Workbooks : IEnumerable
    {
        private readonly Application app;
        internal Workbooks(Application app) { this.app = app; }
        public int Count { get { return app.workbooks.Count; } }
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public Workbook this[object Index]
        {
            get
            {
                string n = Index as string;
                return n != null ? app.workbooks.First(w => string.Equals(w.Name, n, StringComparison.OrdinalIgnoreCase)) : app.workbooks[Convert.ToInt32(Index) - 1];
            }
        }
        public Workbook get_Item(object Index) { return this[Index]; }
        public Workbook Item(object Index) { return this[Index]; }

        public Workbook Add(object Template = null)
        {
            string path = Template as string;
            // As Excel: a template that isn't there is an error; the new workbook is named after its template.
            if (path != null && !File.Exists(path)) throw new System.Runtime.InteropServices.COMException("Sorry, we couldn't find '" + path + "'.");
            var wb = new Workbook(app, (path != null ? Path.GetFileNameWithoutExtension(path) : "Book") + (app.workbooks.Count + 1));
            if (path != null) OpenXmlIo.Load(wb, path);
            else wb.NewSheet("Sheet1");
            app.workbooks.Add(wb);
            wb.Activate();
            app.OnNewWorkbook(wb);
            return wb;
        }

        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null, object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null, object Delimiter = null, object Editable = null, object Notify = null, object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
        {
            if (!File.Exists(Filename)) throw new System.Runtime.InteropServices.COMException("'" + Filename + "' could not be found.");
            var wb = new Workbook(app, Path.GetFileName(Filename)) { fullName = Path.GetFullPath(Filename) };
            OpenXmlIo.Load(wb, Filename);
            wb.ReadOnly = !Range.IsMissing(ReadOnly) && Convert.ToBoolean(ReadOnly);
            app.workbooks.Add(wb);
            wb.Activate();
            app.OnWorkbookOpen(wb);
            return wb;
        }

        public void Close() { app.workbooks.Clear(); app.activeWorkbook = null; }
        public IEnumerator GetEnumerator() { return app.workbooks.ToList().GetEnumerator(); }
    }

    public class _Workbook
    {
        internal Application app;
        internal string name;
        internal string fullName;
        internal readonly List<Worksheet> sheets = new List<Worksheet>();
        internal readonly List<Chart> chartSheets = new List<Chart>();
        internal readonly List<SlicerCache> slicerCaches = new List<SlicerCache>();
        internal readonly List<PivotCache> pivotCaches = new List<PivotCache>();
        internal object activeSheet;
        internal string password;
        internal Names names;
        internal Styles styles;
        internal Window window;

        internal Workbook Self { get { return (Workbook)this; } }

        public Application Application { get { return app; } }
        public dynamic Parent { get { return app; } }
        public string Name { get { return name; } }
        public string FullName { get { return fullName ?? name; } }
        public string Path { get { return fullName == null ? "" : System.IO.Path.GetDirectoryName(fullName); } }
        public bool Saved { get; set; } = true;
        public bool ReadOnly { get; internal set; }
        public bool ProtectStructure { get; private set; }
        public bool ProtectWindows { get; private set; }
        public XlFileFormat FileFormat { get; private set; } = XlFileFormat.xlOpenXMLWorkbook;
        public Sheets Worksheets { get { return new Sheets(Self, false, true); } }
        public Sheets Sheets { get { return new Sheets(Self); } }
        public Sheets Charts { get { return new Sheets(Self, true); } }
        public Names Names { get { return names; } }
        public Styles Styles { get { return styles; } }
        public dynamic ActiveSheet { get { return activeSheet; } }
        public Chart ActiveChart { get { return activeSheet as Chart; } }
        public Window Window { get { return window; } }
        public Windows Windows { get { return new Windows(window); } }
        public SlicerCaches SlicerCaches { get { return new SlicerCaches(Self); } }
        public PivotCaches PivotCaches() { return new PivotCaches(Self); }
        public dynamic CustomDocumentProperties { get; } = new Microsoft.Office.Core.DocumentProperties();
        public dynamic BuiltinDocumentProperties { get; } = new Microsoft.Office.Core.DocumentProperties();
        public dynamic CustomXMLParts { get; } = new Microsoft.Office.Core.CustomXMLParts();
        public bool HasVBProject { get { return false; } }

        internal Worksheet NewSheet(string sheetName)
        {
            var ws = new Worksheet(Self, sheetName);
            sheets.Add(ws);
            if (activeSheet == null) activeSheet = ws;
            return ws;
        }

        internal Worksheet FindSheet(string sheetName) { return sheets.FirstOrDefault(s => string.Equals(s.Name, sheetName, StringComparison.OrdinalIgnoreCase)); }

        internal string UniqueName(string wanted)
        {
            if (FindSheet(wanted) == null && !chartSheets.Any(c => c.Name == wanted)) return wanted;
            string stem = wanted;
            int p = wanted.LastIndexOf(" (");
            if (p > 0 && wanted.EndsWith(")")) stem = wanted.Substring(0, p);
            for (int i = 2; ; i++)
            {
                string n = stem + " (" + i + ")";
                if (FindSheet(n) == null) return n;
            }
        }

        internal void Place(Worksheet ws, object before, object after)
        {
            Worksheet b = before as Worksheet, a = after as Worksheet;
            if (b == null && a == null) return;
            sheets.Remove(ws);
            int at = b != null ? sheets.IndexOf(b) : sheets.IndexOf(a) + 1;
            sheets.Insert(Math.Max(0, Math.Min(at, sheets.Count)), ws);
        }

        public void Activate() { app.activeWorkbook = Self; }

        public void Save()
        {
            if (fullName == null) fullName = System.IO.Path.Combine(app.DefaultFilePath, name + ".xlsx");
            OpenXmlIo.Save(Self, fullName);
            Saved = true;
        }

        /// <summary>
        /// FileFormat, Password and the other options are ignored here, and the file is always
        /// written as Open XML; Excel uses FileFormat to pick the file type.
        /// </summary>
        public void SaveAs(object Filename = null, object FileFormat = null, object Password = null, object WriteResPassword = null, object ReadOnlyRecommended = null, object CreateBackup = null, XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange, object ConflictResolution = null, object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null, object Local = null)
        {
            string file = System.IO.Path.GetFullPath(Convert.ToString(Filename));
            OpenXmlIo.Save(Self, file);
            fullName = file;
            name = System.IO.Path.GetFileName(file);
            Saved = true;
        }

        public void SaveCopyAs(object Filename = null) { OpenXmlIo.Save(Self, System.IO.Path.GetFullPath(Convert.ToString(Filename))); }

        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            if (!Range.IsMissing(SaveChanges) && Convert.ToBoolean(SaveChanges))
            {
                if (!Range.IsMissing(Filename)) SaveAs(Filename); else Save();
            }
            app.workbooks.Remove(Self);
            if (app.activeWorkbook == this) app.activeWorkbook = app.workbooks.LastOrDefault();
        }

        /// <summary>Writes a plain PDF listing each visible sheet's values (the stand-in has no renderer).</summary>
        public void ExportAsFixedFormat(XlFixedFormatType Type, object Filename = null, object Quality = null, object IncludeDocProperties = null, object IgnorePrintAreas = null, object From = null, object To = null, object OpenAfterPublish = null, object FixedFormatExtClassPtr = null)
        {
            var lines = new List<string>();
            foreach (Worksheet ws in sheets.Where(s => s.Visible == XlSheetVisibility.xlSheetVisible))
            {
                lines.Add(ws.Name);
                foreach (var row in ws.cells.Where(kv => kv.Value.Value != null).GroupBy(kv => kv.Key.Item1).OrderBy(g => g.Key))
                    lines.Add(string.Join("  ", row.OrderBy(kv => kv.Key.Item2).Select(kv => Convert.ToString(kv.Value.Value))));
            }
            SimplePdf.Write(Convert.ToString(Filename), lines);
        }

        public void Protect(object Password = null, object Structure = null, object Windows = null)
        {
            password = Range.IsMissing(Password) ? null : Convert.ToString(Password);
            ProtectStructure = Range.IsMissing(Structure) || Convert.ToBoolean(Structure);
            ProtectWindows = !Range.IsMissing(Windows) && Convert.ToBoolean(Windows);
        }

        public void Unprotect(object Password = null)
        {
            string given = Range.IsMissing(Password) ? null : Convert.ToString(Password);
            if (!string.IsNullOrEmpty(password) && password != given) throw new System.Runtime.InteropServices.COMException("The password you supplied is not correct.");
            ProtectStructure = ProtectWindows = false;
            password = null;
        }

        /// <summary>
        /// Does nothing in this stub, while Excel refreshes every external data range and pivot
        /// table in the workbook.
        /// </summary>
        public void RefreshAll() { }
    }

    public class Workbook : _Workbook
    {
        internal Workbook(Application app, string name)
        {
            this.app = app; this.name = name;
            names = new Names(this); styles = new Styles(this); window = new Window(this);
        }
    }

    public class Window
    {
        private readonly Workbook wb;
        internal Window(Workbook wb) { this.wb = wb; }
        public bool FreezePanes { get; set; }
        public bool Split { get; set; }
        public int SplitRow { get; set; }
        public int SplitColumn { get; set; }
        public int ScrollRow { get; set; } = 1;
        public int ScrollColumn { get; set; } = 1;
        public bool DisplayGridlines { get; set; } = true;
        public bool DisplayHeadings { get; set; } = true;
        public bool DisplayWorkbookTabs { get; set; } = true;
        public bool DisplayFormulas { get; set; }
        public bool DisplayZeros { get; set; } = true;
        public bool Visible { get; set; } = true;
        public dynamic Zoom { get; set; } = 100;
        /// <summary>
        /// Setting the caption is ignored here, while Excel changes the window's title.
        /// </summary>
        public string Caption { get { return wb.Name; } set { } }
        public XlWindowView View { get; set; } = XlWindowView.xlNormalView;
        public XlWindowState WindowState { get; set; } = XlWindowState.xlNormal;
        public dynamic ActiveSheet { get { return wb.ActiveSheet; } }
        public Range ActiveCell { get { return wb.app.ActiveCell; } }
        /// <summary>Closes the window, and with it the workbook it shows.</summary>
        public bool Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null) { wb.Close(SaveChanges, Filename, RouteWorkbook); return true; }
        /// <summary>
        /// The visible range is always 41 rows by 21 columns from the scroll position; Excel's
        /// depends on the window's size and zoom.
        /// </summary>
        public Range VisibleRange { get { Worksheet ws = wb.ActiveSheet as Worksheet; return ws == null ? null : new Range(ws, ScrollRow, ScrollColumn, ScrollRow + 40, ScrollColumn + 20); } }
        public dynamic Selection { get { return wb.app.selection; } }
        /// <summary>
        /// Always 0 here, while Excel returns the window's handle.
        /// </summary>
        public int Hwnd { get { return 0; } }
        public bool Activate() { wb.Activate(); return true; }
        /// <summary>
        /// Always null in this stub, while Excel returns the cell range under the given screen
        /// point.
        /// </summary>
        public Range RangeFromPoint(int x, int y) { return null; }
        /// <summary>
        /// Only scales points by 4/3 and ignores the window's position and zoom, which Excel takes
        /// into account to give screen coordinates.
        /// </summary>
        public int PointsToScreenPixelsX(int Points) { return Points * 4 / 3; }
        public int PointsToScreenPixelsY(int Points) { return Points * 4 / 3; }
        public bool ScrollIntoView(int Left, int Top, int Width, int Height, object Start = null) { return true; }
    }

    public class Windows : IEnumerable
    {
        private readonly Window w;
        internal Windows(Window w) { this.w = w; }
        /// <summary>
        /// Always one window per workbook in this stub, while Excel can show several windows of one
        /// workbook.
        /// </summary>
        public int Count { get { return 1; } }
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public Window this[object Index] { get { return w; } }
        public IEnumerator GetEnumerator() { yield return w; }
    }
}
