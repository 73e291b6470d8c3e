// Stand-in for Microsoft Excel's object model (charts, series, axes, shapes, pictures, pivot tables, slicers,
// conditional formats, page setup): Excel is a host program that can't be had here. These objects keep what is set on
// them in memory; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>Base of sheet objects that sit on a sheet at a position.</summary>
    public abstract class SheetObject
    {
        internal Worksheet ws;
        public string Name { get; set; }
        public double Top { get; set; }
        public double Left { get; set; }
        public double Width { get; set; } = 360;
        public double Height { get; set; } = 216;
        public bool Visible { get; set; } = true;
        public bool Locked { get; set; } = true;
        public dynamic Placement { get; set; } = XlPlacement.xlMoveAndSize;
        public Application Application { get { return ws.Application; } }
        public dynamic Parent { get { return ws; } }
        public Range TopLeftCell { get { int r = RowAt(Top), c = ColumnAt(Left); return new Range(ws, r, c, r, c); } }
        public Range BottomRightCell { get { int r = RowAt(Top + Height), c = ColumnAt(Left + Width); return new Range(ws, r, c, r, c); } }
        internal int RowAt(double y) { int r = 1; double t = 0; while (r < Range.MaxRows && t + ws.RowHeightOf(r) <= y) { t += ws.RowHeightOf(r); r++; } return r; }
        internal int ColumnAt(double x) { int c = 1; double l = 0; while (c < Range.MaxColumns && l + ws.ColumnWidthOf(c) * 7.5 <= x) { l += ws.ColumnWidthOf(c) * 7.5; c++; } return c; }
        public dynamic Select(object Replace = null) { ws.Application.selection = this; return true; }
    }

    public class ChartObject : SheetObject
    {
        internal ChartObject(Worksheet ws, string name) { this.ws = ws; Name = name; Chart = new Chart(ws.Workbook, name) { host = this }; }
        public Chart Chart { get; private set; }
        public int Index { get { return ws.chartObjects.IndexOf(this) + 1; } }
        public dynamic Delete() { ws.chartObjects.Remove(this); return true; }
        public dynamic Activate() { ws.Workbook.activeSheet = ws; return true; }
        public dynamic Copy() { ws.Application.selection = this; return true; }
        public ShapeRange ShapeRange { get { return new ShapeRange(new Shape(ws, Name, Microsoft.Office.Core.MsoShapeType.msoChart) { Top = (float)Top, Left = (float)Left, Width = (float)Width, Height = (float)Height }); } }
        internal ChartObject CloneTo(Worksheet other)
        {
            var co = new ChartObject(other, Name) { Top = Top, Left = Left, Width = Width, Height = Height, Visible = Visible };
            co.Chart.CopyFrom(Chart, other);
            return co;
        }
    }

    public class ChartObjects : IEnumerable
    {
        private readonly Worksheet ws;
        internal ChartObjects(Worksheet ws) { this.ws = ws; }
        public int Count { get { return ws.chartObjects.Count; } }
        public bool Visible { get { return ws.chartObjects.All(c => c.Visible); } set { ws.chartObjects.ForEach(c => c.Visible = value); } }
        public ChartObject Add(double Left, double Top, double Width, double Height)
        {
            var co = new ChartObject(ws, "Chart " + (ws.chartObjects.Count + ws.shapes.Count + 1)) { Left = Left, Top = Top, Width = Width, Height = Height };
            ws.chartObjects.Add(co);
            return co;
        }
        public dynamic Item(object Index)
        {
            string n = Index as string;
            // An index below 1 throws ArgumentOutOfRangeException here, not the COMException that
            // Excel raises.
            ChartObject co = n != null ? ws.chartObjects.FirstOrDefault(c => c.Name == n) : Convert.ToInt32(Index) <= ws.chartObjects.Count ? ws.chartObjects[Convert.ToInt32(Index) - 1] : null;
            if (co == null) throw new System.Runtime.InteropServices.COMException("Unable to get the ChartObjects property of the Worksheet class");
            return co;
        }
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public dynamic this[object Index] { get { return Item(Index); } }
        public dynamic Delete() { ws.chartObjects.Clear(); return true; }
        public IEnumerator GetEnumerator() { return ws.chartObjects.ToList().GetEnumerator(); }
    }

    public class _Chart
    {
        internal Workbook wb;
        internal ChartObject host;
        internal readonly List<Series> series = new List<Series>();
        internal readonly Dictionary<string, Axis> axes = new Dictionary<string, Axis>();
        internal Range source;

        public string Name { get; set; }
        public Application Application { get { return wb.Application; } }
        public dynamic Parent { get { return (object)host ?? wb; } }
        public XlChartType ChartType { get; set; } = XlChartType.xlColumnClustered;
        public dynamic ChartStyle { get; set; } = 201;
        public dynamic ChartColor { get; set; } = 10;
        public bool AutoScaling { get; set; }
        public XlBarShape BarShape { get; set; } = XlBarShape.xlBox;
        public int DepthPercent { get; set; } = 100;
        public int GapDepth { get; set; } = 150;
        public dynamic Elevation { get; set; } = 15;
        public dynamic Rotation { get; set; } = 20;
        public int DisplayBlanksAs { get; set; } = (int)XlDisplayBlanksAs.xlNotPlotted;
        public bool HasTitle { get; set; }
        public bool HasLegend { get; set; } = true;
        public bool HasDataTable { get; set; }
        public bool ShowAllFieldButtons { get; set; } = true;
        public bool ShowAxisFieldButtons { get; set; } = true;
        public bool ShowDataLabelsOverMaximum { get; set; }
        public bool ShowLegendFieldButtons { get; set; } = true;
        public bool ShowReportFilterFieldButtons { get; set; } = true;
        public bool ShowValueFieldButtons { get; set; } = true;
        public bool ProtectContents { get; private set; }
        public XlSheetVisibility Visible { get; set; } = XlSheetVisibility.xlSheetVisible;
        public ChartTitle ChartTitle { get; } = new ChartTitle();
        public Legend Legend { get; } = new Legend();
        public DataTable DataTable { get; } = new DataTable();
        public ChartArea ChartArea { get { return new ChartArea(this); } }
        public PlotArea PlotArea { get; } = new PlotArea();
        public PivotLayout PivotLayout { get { return source != null && source.PivotTable != null ? new PivotLayout(source.PivotTable) : null; } }
        public Tab Tab { get; } = new Tab();
        public int Index { get { return host != null ? host.Index : wb.chartSheets.IndexOf((Chart)this) + 1; } }

        public void SetSourceData(Range Source, object PlotBy = null)
        {
            source = Source;
            series.Clear();
            Area a = Source.First;
            // With PlotBy left out every column becomes a series here, and no header becomes a
            // series name or category; Excel picks rows or columns from the range's shape and
            // takes text headers as names and categories.
            bool byRows = !Range.IsMissing(PlotBy) && Convert.ToInt32(PlotBy) == (int)XlRowCol.xlRows;
            int n = byRows ? a.Rows : a.Cols;
            for (int i = 0; i < n; i++)
            {
                var s = new Series(this);
                Area v = byRows ? new Area(a.R1 + i, a.C1, a.R1 + i, a.C2) : new Area(a.R1, a.C1 + i, a.R2, a.C1 + i);
                s.Formula = "=SERIES(," + "," + Name_(Source.ws) + "!" + Range.AreaAddress(v, true, true) + "," + (i + 1) + ")";
                series.Add(s);
            }
        }

        private static string Name_(Worksheet ws) { return NameObject.Quote(ws.Name); }

        public dynamic SeriesCollection(object Index = null)
        {
            var all = new SeriesCollection(this);
            return Range.IsMissing(Index) ? (object)all : all.Item(Index);
        }
        public dynamic FullSeriesCollection(object Index = null) { return SeriesCollection(Index); }

        public dynamic Axes(object Type = null, XlAxisGroup AxisGroup = XlAxisGroup.xlPrimary)
        {
            // With a null Type this gives one Axis stored under type 0, whereas Excel returns the
            // whole Axes collection.
            string key = Convert.ToInt32(Type) + "/" + (int)AxisGroup;
            Axis ax;
            if (!axes.TryGetValue(key, out ax)) { ax = new Axis(); axes[key] = ax; }
            return ax;
        }

        public dynamic ChartObjects(object Index = null)
        {
            if (host == null) throw new System.Runtime.InteropServices.COMException("The chart holds no chart objects.");
            return host.ws.ChartObjects(Index);
        }

        /// <summary>
        /// Does nothing here, so HasTitle and HasLegend are not changed by it; in Excel it shows or
        /// hides the given element, such as the title or legend.
        /// </summary>
        public void SetElement(Microsoft.Office.Core.MsoChartElementType Element) { }
        public void Refresh() { }
        public void Activate() { wb.activeSheet = this; }
        public dynamic Select(object Replace = null) { return true; }
        public void Delete() { if (host != null) host.Delete(); else wb.chartSheets.Remove((Chart)this); }
        public void Unprotect(object Password = null) { ProtectContents = false; }
        public void Protect(object Password = null, object DrawingObjects = null, object Contents = null, object Scenarios = null, object UserInterfaceOnly = null) { ProtectContents = true; }
        /// <summary>
        /// Move and Copy do nothing here; Excel moves or copies the chart sheet, or puts it in a
        /// new workbook when both arguments are left out.
        /// </summary>
        public void Move(object Before = null, object After = null) { }
        public void Copy(object Before = null, object After = null) { }
        /// <summary>
        /// Only Source and PlotBy are used here; Excel also applies Gallery, Title, HasLegend and
        /// the axis titles.
        /// </summary>
        public void ChartWizard(object Source = null, object Gallery = null, object Format = null, object PlotBy = null, object CategoryLabels = null, object SeriesLabels = null, object HasLegend = null, object Title = null, object CategoryTitle = null, object ValueTitle = null, object ExtraTitle = null)
        {
            if (Source is Range) SetSourceData((Range)Source, PlotBy);
        }

        /// <summary>Moves a chart sheet onto a worksheet as an embedded chart, or back to a chart sheet.</summary>
        public Chart Location(XlChartLocation Where, object Name = null)
        {
            if (Where == XlChartLocation.xlLocationAsObject)
            {
                Worksheet target = wb.FindSheet(Convert.ToString(Name));
                ChartObject co = target.ChartObjects().Add(0, 0, 360, 216);
                co.Chart.CopyFrom(this, target);
                Delete();
                return co.Chart;
            }
            var sheet = new Chart(wb, Range.IsMissing(Name) ? wb.UniqueName("Chart1") : Convert.ToString(Name));
            sheet.CopyFrom(this, null);
            wb.chartSheets.Add(sheet);
            Delete();
            return sheet;
        }

        internal void CopyFrom(_Chart other, Worksheet sheet)
        {
            // Only the type, the title, the legend flag, the source and the series carry over when
            // a chart moves or is cloned here; Excel keeps all of the chart's settings, such as
            // axes and style.
            ChartType = other.ChartType; HasTitle = other.HasTitle; ChartTitle.Text = other.ChartTitle.Text; HasLegend = other.HasLegend;
            source = other.source == null ? null : new Range(sheet ?? other.source.ws, other.source.areas.Select(a => a.Clone()));
            foreach (Series s in other.series) series.Add(new Series(this) { Formula = s.Formula, ChartType = s.ChartType, Name = s.Name, HasDataLabels = s.HasDataLabels });
        }
    }

    public class Chart : _Chart
    {
        internal Chart(Workbook wb, string name) { this.wb = wb; Name = name; }
    }

    public class ChartTitle { public string Text { get; set; } = ""; public dynamic Caption { get { return Text; } set { Text = value; } } }
    public class AxisTitle { public string Text { get; set; } = ""; }
    public class Legend { public XlLegendPosition Position { get; set; } = XlLegendPosition.xlLegendPositionRight; }
    public class DataTable
    {
        public bool HasBorderHorizontal { get; set; } = true;
        public bool HasBorderOutline { get; set; } = true;
        public bool HasBorderVertical { get; set; } = true;
        public bool ShowLegendKey { get; set; }
    }
    public class PlotArea { public double Top { get; set; } public double Left { get; set; } public double Width { get; set; } public double Height { get; set; } }

    public class ChartArea
    {
        private readonly _Chart chart;
        internal ChartArea(_Chart chart) { this.chart = chart; }
        public double Top { get { return chart.host == null ? 0 : chart.host.Top; } set { if (chart.host != null) chart.host.Top = value; } }
        public double Left { get { return chart.host == null ? 0 : chart.host.Left; } set { if (chart.host != null) chart.host.Left = value; } }
        public double Width { get { return chart.host == null ? 720 : chart.host.Width; } set { if (chart.host != null) chart.host.Width = value; } }
        public double Height { get { return chart.host == null ? 432 : chart.host.Height; } set { if (chart.host != null) chart.host.Height = value; } }
    }

    public class Axis
    {
        public bool HasTitle { get; set; }
        public AxisTitle AxisTitle { get; } = new AxisTitle();
        public bool HasMajorGridlines { get; set; }
        public bool HasMinorGridlines { get; set; }
        public double MinimumScale { get; set; }
        public double MaximumScale { get; set; }
        public bool MinimumScaleIsAuto { get; set; } = true;
        public bool MaximumScaleIsAuto { get; set; } = true;
    }

    public class Series
    {
        private readonly _Chart chart;
        internal Series(_Chart chart) { this.chart = chart; ChartType = chart.ChartType; }
        public string Name { get; set; }
        public string Formula { get; set; }
        public string FormulaLocal { get { return Formula; } set { Formula = value; } }
        public XlChartType ChartType { get; set; }
        public bool HasDataLabels { get; set; }
        /// <summary>
        /// Nothing fills Values or XValues from the series formula here; in Excel they read back as
        /// the plotted numbers and categories.
        /// </summary>
        public dynamic Values { get; set; }
        public dynamic XValues { get; set; }
        public int PlotOrder { get { return chart.series.IndexOf(this) + 1; } }
        public dynamic Delete() { chart.series.Remove(this); return true; }
    }

    public class SeriesCollection : IEnumerable
    {
        private readonly _Chart chart;
        internal SeriesCollection(_Chart chart) { this.chart = chart; }
        public int Count { get { return chart.series.Count; } }
        public Series NewSeries() { var s = new Series(chart); chart.series.Add(s); return s; }
        public Series Item(object Index)
        {
            string n = Index as string;
            // A name that no series has throws InvalidOperationException here, as do the name
            // lookups of SlicerCaches and Slicers, where Excel raises a COMException.
            return n != null ? chart.series.First(s => s.Name == n) : chart.series[Convert.ToInt32(Index) - 1];
        }
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public Series this[object Index] { get { return Item(Index); } }
        public IEnumerator GetEnumerator() { return chart.series.ToList().GetEnumerator(); }
    }

    public class Shape : SheetObject
    {
        /// <summary>
        /// ID counts up for every Shape built, and charts and slicers get a new Shape on each read,
        /// so one chart shows a new ID each time, unlike Excel, where a shape keeps its ID.
        /// </summary>
        internal Shape(Worksheet ws, string name, Microsoft.Office.Core.MsoShapeType type) { this.ws = ws; Name = name; Type = type; ID = ++lastId; }
        private static int lastId;
        public int ID { get; private set; }
        public new float Top { get { return (float)base.Top; } set { base.Top = value; } }
        public new float Left { get { return (float)base.Left; } set { base.Left = value; } }
        public new float Width { get { return (float)base.Width; } set { base.Width = value; } }
        public new float Height { get { return (float)base.Height; } set { base.Height = value; } }
        public Microsoft.Office.Core.MsoShapeType Type { get; private set; }
        public TextFrame TextFrame { get; } = new TextFrame();
        public string AlternativeText { get; set; }
        public bool HasChart { get { return Type == Microsoft.Office.Core.MsoShapeType.msoChart; } }
        public Chart Chart { get { var co = ws.chartObjects.FirstOrDefault(c => c.Name == Name); return co == null ? null : co.Chart; } }
        public int ZOrderPosition { get { return ws.shapes.IndexOf(this) + 1; } }
        public void Delete()
        {
            ws.shapes.Remove(this);
            ws.chartObjects.RemoveAll(c => c.Name == Name);
            ws.slicers.RemoveAll(s => s.Name == Name);
        }
    }

    public class ShapeRange : IEnumerable
    {
        private readonly List<Shape> items;
        internal ShapeRange(params Shape[] items) { this.items = items.ToList(); }
        public int Count { get { return items.Count; } }
        public Shape Item(object Index) { return items[Convert.ToInt32(Index) - 1]; }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class TextFrame
    {
        public bool AutoSize { get; set; }
        /// <summary>
        /// Start and Length are ignored and the same object is always returned here, while Excel
        /// gives just that part of the text.
        /// </summary>
        public Characters Characters(object Start = null, object Length = null) { return chars; }
        private readonly Characters chars = new Characters();
    }

    /// <summary>
    /// Font is always null here, so setting bold or size through it fails; Excel gives the
    /// characters' Font object.
    /// </summary>
    public class Characters { public string Text { get; set; } = ""; public Font Font { get { return null; } } }

    /// <summary>All shapes of a sheet: free shapes, then one per embedded chart and slicer.</summary>
    public class Shapes : IEnumerable
    {
        private readonly Worksheet ws;
        internal Shapes(Worksheet ws) { this.ws = ws; }
        private List<Shape> All
        {
            get
            {
                var all = ws.shapes.ToList();
                // The shapes for charts and slicers are new copies on each read, so setting their
                // position, size or name leaves the chart or slicer unchanged, unlike Excel, where
                // the shape moves its chart.
                all.AddRange(ws.chartObjects.Select(c => new Shape(ws, c.Name, Microsoft.Office.Core.MsoShapeType.msoChart) { Top = (float)c.Top, Left = (float)c.Left, Width = (float)c.Width, Height = (float)c.Height }));
                all.AddRange(ws.slicers.Select(s => new Shape(ws, s.Name, Microsoft.Office.Core.MsoShapeType.msoSlicer) { Top = (float)s.Top, Left = (float)s.Left, Width = (float)s.Width, Height = (float)s.Height }));
                return all;
            }
        }
        public int Count { get { return All.Count; } }
        public Shape Item(object Index)
        {
            string n = Index as string;
            Shape s = n != null ? All.FirstOrDefault(x => x.Name == n) : All.ElementAtOrDefault(Convert.ToInt32(Index) - 1);
            if (s == null) throw new System.Runtime.InteropServices.COMException("The item with the specified name wasn't found.");
            return s;
        }
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public Shape this[object Index] { get { return Item(Index); } }
        public Shape AddShape(Microsoft.Office.Core.MsoAutoShapeType Type, float Left, float Top, float Width, float Height)
        {
            var s = new Shape(ws, "Shape " + (ws.shapes.Count + 1), Microsoft.Office.Core.MsoShapeType.msoAutoShape) { Left = Left, Top = Top, Width = Width, Height = Height };
            ws.shapes.Add(s);
            return s;
        }
        /// <summary>
        /// The file is never opened here, so a missing file still gives a shape, where Excel raises
        /// an error.
        /// </summary>
        public Shape AddPicture(string Filename, Microsoft.Office.Core.MsoTriState LinkToFile, Microsoft.Office.Core.MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height)
        {
            var s = new Shape(ws, "Picture " + (ws.shapes.Count + 1), Microsoft.Office.Core.MsoShapeType.msoPicture) { Left = Left, Top = Top, Width = Width, Height = Height };
            ws.shapes.Add(s);
            return s;
        }
        public ShapeRange get_Range(object Index) { return new ShapeRange(Item(Index)); }
        public IEnumerator GetEnumerator() { return All.GetEnumerator(); }
    }

    public class Picture : SheetObject
    {
        internal Shape shape;
        public dynamic Delete() { ws.shapes.Remove(shape); return true; }
    }

    public class Pictures : IEnumerable
    {
        private readonly Worksheet ws;
        internal Pictures(Worksheet ws) { this.ws = ws; }
        /// <summary>
        /// Each Picture is a copy made on read, so setting its position, size or visibility leaves
        /// the picture shape unchanged, unlike Excel.
        /// </summary>
        private List<Picture> All { get { return ws.shapes.Where(s => s.Type == Microsoft.Office.Core.MsoShapeType.msoPicture).Select(s => new Picture { ws = ws, shape = s, Name = s.Name, Top = s.Top, Left = s.Left, Width = s.Width, Height = s.Height, Visible = s.Visible }).ToList(); } }
        public int Count { get { return All.Count; } }
        public bool Visible { get { return All.All(p => p.Visible); } set { foreach (Shape s in ws.shapes.Where(s => s.Type == Microsoft.Office.Core.MsoShapeType.msoPicture)) s.Visible = value; } }
        public dynamic Item(object Index) { string n = Index as string; return n != null ? All.First(p => p.Name == n) : All[Convert.ToInt32(Index) - 1]; }
        public Picture Insert(string Filename, object Converter = null)
        {
            var s = new Shape(ws, "Picture " + (ws.shapes.Count + 1), Microsoft.Office.Core.MsoShapeType.msoPicture);
            ws.shapes.Add(s);
            return new Picture { ws = ws, shape = s, Name = s.Name };
        }
        public dynamic Delete() { ws.shapes.RemoveAll(s => s.Type == Microsoft.Office.Core.MsoShapeType.msoPicture); return true; }
        public IEnumerator GetEnumerator() { return All.GetEnumerator(); }
    }

    #region Pivot tables and slicers

    public class PivotCache
    {
        internal Workbook wb;
        public int Index { get { return wb.pivotCaches.IndexOf(this) + 1; } }
        public dynamic SourceData { get; set; }
        public XlPivotTableSourceType SourceType { get; set; } = XlPivotTableSourceType.xlDatabase;
        public dynamic Refresh() { return true; }
        public PivotTable CreatePivotTable(object TableDestination, object TableName = null, object ReadData = null, object DefaultVersion = null)
        {
            Range dest = TableDestination as Range;
            if (dest == null) dest = wb.sheets[0].Parse(Convert.ToString(TableDestination));
            var pt = new PivotTable(dest.ws, Range.IsMissing(TableName) ? "PivotTable" + (dest.ws.pivotTables.Count + 1) : Convert.ToString(TableName), this, dest.Row, dest.Column);
            dest.ws.pivotTables.Add(pt);
            return pt;
        }
    }

    public class PivotCaches : IEnumerable
    {
        private readonly Workbook wb;
        internal PivotCaches(Workbook wb) { this.wb = wb; }
        public int Count { get { return wb.pivotCaches.Count; } }
        public PivotCache Item(object Index) { return wb.pivotCaches[Convert.ToInt32(Index) - 1]; }
        public PivotCache Create(XlPivotTableSourceType SourceType, object SourceData = null, object Version = null)
        {
            // The sheet name is stored unquoted with an A1 address here, while Excel's SourceData
            // reads back in R1C1 form.
            var pc = new PivotCache { wb = wb, SourceType = SourceType, SourceData = SourceData is Range ? ((Range)SourceData).ws.Name + "!" + ((Range)SourceData).get_Address() : SourceData };
            wb.pivotCaches.Add(pc);
            return pc;
        }
        public PivotCache Add(XlPivotTableSourceType SourceType, object SourceData = null) { return Create(SourceType, SourceData); }
        public IEnumerator GetEnumerator() { return wb.pivotCaches.ToList().GetEnumerator(); }
    }

    public class PivotTable
    {
        internal readonly Worksheet ws;
        internal PivotCache cache;
        internal int row, col;
        internal PivotTable(Worksheet ws, string name, PivotCache cache, int row, int col) { this.ws = ws; Name = name; this.cache = cache; this.row = row; this.col = col; }
        public string Name { get; set; }
        public dynamic Parent { get { return ws; } }
        public Application Application { get { return ws.Application; } }
        public dynamic SourceData { get { return cache.SourceData; } set { cache.SourceData = value; } }
        public int CacheIndex { get { return cache.Index; } set { cache = ws.Workbook.pivotCaches[value - 1]; } }
        public PivotCache PivotCache() { return cache; }
        /// <summary>The table covers as many rows and columns as its source data.</summary>
        public Range TableRange1
        {
            get
            {
                // The table here takes the size of its source data, or 2 rows by 1 column when the
                // source can't be read; in Excel its size depends on the fields laid out and on
                // the data.
                int rows = 2, cols = 1;
                try { Range src = ws.Parse(Convert.ToString(cache.SourceData)); rows = src.First.Rows; cols = src.First.Cols; } catch (Exception) { }
                return new Range(ws, row, col, row + rows - 1, col + cols - 1);
            }
        }
        public Range TableRange2 { get { return TableRange1; } }
        public Range DataBodyRange { get { Range t = TableRange1; return new Range(ws, t.Row + 1, t.Column, t.First.R2, t.First.C2); } }
        internal bool Covers(int r, int c) { Area a = TableRange1.First; return r >= a.R1 && r <= a.R2 && c >= a.C1 && c <= a.C2; }
        public dynamic RefreshTable() { return true; }
        public dynamic PivotCacheRefresh() { return true; }
        public bool ManualUpdate { get; set; }
        public bool EnableDrilldown { get; set; } = true;
        /// <summary>
        /// Every call gives a new field whose Orientation and Position change nothing, and with no
        /// index this gives one field, not the collection that Excel returns.
        /// </summary>
        public dynamic PivotFields(object Index = null) { return new PivotField { Name = Convert.ToString(Index) }; }
        /// <summary>
        /// The whole table is removed here; Excel's ClearTable empties its fields and filters but
        /// keeps the table.
        /// </summary>
        public void ClearTable() { ws.pivotTables.Remove(this); }
        public dynamic Location { get { return TableRange1.get_Address(); } set { Range r = ws.Parse(Convert.ToString(value)); row = r.Row; col = r.Column; } }
    }

    public class PivotField
    {
        public string Name { get; set; }
        public dynamic Orientation { get; set; }
        public dynamic Position { get; set; }
    }

    public class PivotCell
    {
        private readonly PivotTable pt;
        private readonly Range cell;
        internal PivotCell(PivotTable pt, Range cell) { this.pt = pt; this.cell = cell; }
        public PivotTable PivotTable { get { return pt; } }
        public Range Range { get { return cell; } }
        public XlPivotCellType PivotCellType { get { return cell.Row == pt.TableRange1.Row ? XlPivotCellType.xlPivotCellPivotField : XlPivotCellType.xlPivotCellValue; } }
    }

    public class PivotTables : IEnumerable
    {
        private readonly Worksheet ws;
        internal PivotTables(Worksheet ws) { this.ws = ws; }
        public int Count { get { return ws.pivotTables.Count; } }
        public dynamic Item(object Index)
        {
            string n = Index as string;
            PivotTable pt = n != null ? ws.pivotTables.FirstOrDefault(p => p.Name == n) : ws.pivotTables.ElementAtOrDefault(Convert.ToInt32(Index) - 1);
            if (pt == null) throw new System.Runtime.InteropServices.COMException("Unable to get the PivotTables property of the Worksheet class");
            return pt;
        }
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public PivotTable this[object Index] { get { return Item(Index); } }
        public PivotTable Add(PivotCache PivotCache, object TableDestination, object TableName = null, object ReadData = null, object DefaultVersion = null) { return PivotCache.CreatePivotTable(TableDestination, TableName); }
        public IEnumerator GetEnumerator() { return ws.pivotTables.ToList().GetEnumerator(); }
    }

    public class PivotLayout
    {
        internal PivotLayout(PivotTable pt) { PivotTable = pt; }
        public PivotTable PivotTable { get; private set; }
    }

    public class SlicerCache
    {
        internal Workbook wb;
        internal readonly List<PivotTable> pivots = new List<PivotTable>();
        internal readonly List<Slicer> slicers = new List<Slicer>();
        public string Name { get; set; }
        public string SourceName { get; set; }
        public int Index { get { return wb.slicerCaches.IndexOf(this) + 1; } }
        public XlSlicerSort SortItems { get; set; } = XlSlicerSort.xlSlicerSortAscending;
        public bool SortUsingCustomLists { get; set; } = true;
        public bool ShowAllItems { get; set; } = true;
        public dynamic Parent { get { return wb; } }
        public Slicers Slicers { get { return new Slicers(this); } }
        public SlicerPivotTables PivotTables { get { return new SlicerPivotTables(this); } }
        public void ClearManualFilter() { }
        public void Delete()
        {
            foreach (Slicer s in slicers.ToList()) s.Delete();
            wb.slicerCaches.Remove(this);
        }
    }

    public class SlicerCaches : IEnumerable
    {
        private readonly Workbook wb;
        internal SlicerCaches(Workbook wb) { this.wb = wb; }
        public int Count { get { return wb.slicerCaches.Count; } }
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public SlicerCache this[object Index] { get { string n = Index as string; return n != null ? wb.slicerCaches.First(c => c.Name == n) : wb.slicerCaches[Convert.ToInt32(Index) - 1]; } }
        public SlicerCache Item(object Index) { return this[Index]; }
        public SlicerCache Add(object Source, object SourceField, object Name = null)
        {
            string field = Convert.ToString(SourceField);
            var sc = new SlicerCache { wb = wb, SourceName = field, Name = Range.IsMissing(Name) ? "Slicer_" + field.Replace(' ', '_') : Convert.ToString(Name) };
            PivotTable pt = Source as PivotTable;
            if (pt != null) sc.pivots.Add(pt);
            wb.slicerCaches.Add(sc);
            return sc;
        }
        public SlicerCache Add2(object Source, object SourceField, object Name = null, object SlicerCacheType = null) { return Add(Source, SourceField, Name); }
        public IEnumerator GetEnumerator() { return wb.slicerCaches.ToList().GetEnumerator(); }
    }

    public class Slicer
    {
        internal SlicerCache cache;
        internal Worksheet ws;
        public string Name { get; set; }
        public string Caption { get; set; }
        public double Top { get; set; }
        public double Left { get; set; }
        public double Width { get; set; } = 144;
        public double Height { get; set; } = 198;
        public double RowHeight { get; set; } = 19.5;
        public double ColumnWidth { get; set; } = 130;
        public int NumberOfColumns { get; set; } = 1;
        public bool DisplayHeader { get; set; } = true;
        public bool DisableMoveResizeUI { get; set; }
        public bool Locked { get; set; } = true;
        public dynamic Style { get; set; } = "SlicerStyleLight1";
        public SlicerCache SlicerCache { get { return cache; } }
        public dynamic Parent { get { return ws; } }
        public Shape Shape { get { return new Shape(ws, Name, Microsoft.Office.Core.MsoShapeType.msoSlicer) { Top = (float)Top, Left = (float)Left, Width = (float)Width, Height = (float)Height }; } }
        public void Delete() { cache.slicers.Remove(this); ws.slicers.Remove(this); }
    }

    public class Slicers : IEnumerable
    {
        private readonly SlicerCache cache;
        internal Slicers(SlicerCache cache) { this.cache = cache; }
        public int Count { get { return cache.slicers.Count; } }
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public Slicer this[object Index] { get { string n = Index as string; return n != null ? cache.slicers.First(s => s.Name == n) : cache.slicers[Convert.ToInt32(Index) - 1]; } }
        public Slicer Item(object Index) { return this[Index]; }
        public Slicer Add(object SlicerDestination, object Level = null, object Name = null, object Caption = null, object Top = null, object Left = null, object Width = null, object Height = null)
        {
            Worksheet ws = SlicerDestination as Worksheet ?? cache.wb.FindSheet(Convert.ToString(SlicerDestination));
            var s = new Slicer
            {
                cache = cache, ws = ws,
                Name = Range.IsMissing(Name) ? cache.SourceName : Convert.ToString(Name),
                Caption = Range.IsMissing(Caption) ? cache.SourceName : Convert.ToString(Caption),
            };
            if (!Range.IsMissing(Top)) s.Top = Convert.ToDouble(Top);
            if (!Range.IsMissing(Left)) s.Left = Convert.ToDouble(Left);
            if (!Range.IsMissing(Width)) s.Width = Convert.ToDouble(Width);
            if (!Range.IsMissing(Height)) s.Height = Convert.ToDouble(Height);
            cache.slicers.Add(s); ws.slicers.Add(s);
            return s;
        }
        public IEnumerator GetEnumerator() { return cache.slicers.ToList().GetEnumerator(); }
    }

    public class SlicerPivotTables : IEnumerable
    {
        private readonly SlicerCache cache;
        internal SlicerPivotTables(SlicerCache cache) { this.cache = cache; }
        public int Count { get { return cache.pivots.Count; } }
        public PivotTable Item(object Index) { return cache.pivots[Convert.ToInt32(Index) - 1]; }
        public void AddPivotTable(PivotTable PivotTable) { if (!cache.pivots.Contains(PivotTable)) cache.pivots.Add(PivotTable); }
        public void RemovePivotTable(object PivotTable) { PivotTable pt = PivotTable as PivotTable; cache.pivots.RemoveAll(p => p == pt || p.Name == Convert.ToString(PivotTable)); }
        public IEnumerator GetEnumerator() { return cache.pivots.ToList().GetEnumerator(); }
    }

    #endregion

    #region Conditional formats and page setup

    public class FormatCondition
    {
        internal Worksheet ws;
        internal Range applies;
        public XlFormatConditionType Type { get; internal set; }
        public dynamic Operator { get; internal set; }
        public string Formula1 { get; internal set; }
        public string Formula2 { get; internal set; }
        public bool StopIfTrue { get; set; }
        public int Priority { get; set; } = 1;
        public Range AppliesTo { get { return applies; } }
        private readonly Dictionary<string, object> props = new Dictionary<string, object>();
        internal class Bag : IPropertyBag { public Dictionary<string, object> d; public object Get(string k) { object v; return d.TryGetValue(k, out v) ? v : null; } public void Set(string k, object v) { d[k] = v; } }
        public Interior Interior { get { return new Interior(new Bag { d = props }); } }
        public Font Font { get { return new Font(new Bag { d = props }); } }
        public Borders Borders { get { return new Borders(new Bag { d = props }); } }
        public void Delete() { ws.formatConditions.Remove(this); }
        public void ModifyAppliesToRange(Range Range) { applies = Range; }
    }

    public class FormatConditions : IEnumerable
    {
        private readonly Worksheet ws;
        private readonly Range range;
        internal FormatConditions(Worksheet ws, Range range) { this.ws = ws; this.range = range; }
        private List<FormatCondition> Mine { get { return ws.formatConditions.Where(f => f.applies.areas.Any(a => range.areas.Any(b => a.R1 <= b.R2 && b.R1 <= a.R2 && a.C1 <= b.C2 && b.C1 <= a.C2))).ToList(); } }
        public int Count { get { return Mine.Count; } }
        public dynamic Item(object Index) { return Mine[Convert.ToInt32(Index) - 1]; }
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public dynamic this[object Index] { get { return Item(Index); } }
        public dynamic Add(XlFormatConditionType Type, object Operator = null, object Formula1 = null, object Formula2 = null, object String = null, object TextOperator = null, object DateOperator = null, object ScopeType = null)
        {
            var f = new FormatCondition { ws = ws, applies = range, Type = Type, Operator = Operator, Formula1 = Range.IsMissing(Formula1) ? null : Convert.ToString(Formula1), Formula2 = Range.IsMissing(Formula2) ? null : Convert.ToString(Formula2) };
            ws.formatConditions.Add(f);
            return f;
        }
        public void Delete() { foreach (FormatCondition f in Mine) ws.formatConditions.Remove(f); }
        public IEnumerator GetEnumerator() { return Mine.GetEnumerator(); }
    }

    public class PageSetup
    {
        /// <summary>
        /// PrintArea reads back exactly as it was set here, whereas Excel gives it back as an
        /// absolute address ($A$1:$C$5 for A1:C5).
        /// </summary>
        public string PrintArea { get; set; } = "";
        public string PrintTitleRows { get; set; } = "";
        public string PrintTitleColumns { get; set; } = "";
        public XlPageOrientation Orientation { get; set; } = XlPageOrientation.xlPortrait;
        public dynamic Zoom { get; set; } = 100;
        public dynamic FitToPagesWide { get; set; } = 1;
        public dynamic FitToPagesTall { get; set; } = 1;
        public string CenterHeader { get; set; } = "";
        public string CenterFooter { get; set; } = "";
        public string LeftHeader { get; set; } = "";
        public string LeftFooter { get; set; } = "";
        public string RightHeader { get; set; } = "";
        public string RightFooter { get; set; } = "";
        public XlPaperSize PaperSize { get; set; } = XlPaperSize.xlPaperA4;
    }

    #endregion
}
