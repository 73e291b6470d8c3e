/*
 * Checks two implementations of the add-in's Excel interfaces against the same report scenario:
 * one edits the .xlsx package directly through the Open XML SDK, and the other drives Excel
 * through its COM object model. ReportFixture writes a temporary workbook with a Data sheet
 * (Region and Sales in A1:B3), a column chart over B2:B3 and a pivot table whose cache reads
 * A1:B3. Each Open XML test opens that file, edits it through the interfaces, asserts, and deletes
 * the file in a finally block. The write-then-read tests close and reopen the workbook so that
 * every value must survive a save. The render test publishes a report into the fixture, leaves a
 * gzipped result file beside it and checks what rendering wrote.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Weltador.Application.Br.Bres.Ooxml.OoxmlAddin;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.Rendering;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;
using Ooxml = Weltador.Application.Br.ExcelInterface.Ooxml;
using Vsto = Weltador.Application.Br.ExcelInterface.Vsto;

namespace Weltador.Tests.Part011
{
    /// <summary>
    /// Builds the small report workbook the tests start from: a "Data" sheet with a table, a bar chart over
    /// its sales column and a pivot table whose cache reads the table.
    /// </summary>
    internal static class ReportFixture
    {
        /// <summary>
        /// A clustered column chart with one series whose name comes from Data!$B$1, whose
        /// categories come from A2:A3 and whose values come from B2:B3. The two axId values are the
        /// only axis data written.
        /// </summary>
        const string ChartXml =
            "<c:chartSpace xmlns:c=\"http://schemas.openxmlformats.org/drawingml/2006/chart\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\">" +
            "<c:chart><c:plotArea><c:layout/><c:barChart><c:barDir val=\"col\"/><c:grouping val=\"clustered\"/>" +
            "<c:ser><c:idx val=\"0\"/><c:order val=\"0\"/><c:tx><c:strRef><c:f>Data!$B$1</c:f></c:strRef></c:tx>" +
            "<c:cat><c:strRef><c:f>Data!$A$2:$A$3</c:f></c:strRef></c:cat><c:val><c:numRef><c:f>Data!$B$2:$B$3</c:f></c:numRef></c:val></c:ser>" +
            "<c:axId val=\"1\"/><c:axId val=\"2\"/></c:barChart></c:plotArea></c:chart></c:chartSpace>";

        /// <summary>
        /// Reads worksheet range A1:B3 of Data. The two cache fields match the two header cells,
        /// and recordCount 2 matches the two data rows below them.
        /// </summary>
        const string CacheXml =
            "<pivotCacheDefinition xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" recordCount=\"2\">" +
            "<cacheSource type=\"worksheet\"><worksheetSource ref=\"A1:B3\" sheet=\"Data\"/></cacheSource>" +
            "<cacheFields count=\"2\"><cacheField name=\"Region\" numFmtId=\"0\"><sharedItems/></cacheField>" +
            "<cacheField name=\"Sales\" numFmtId=\"0\"><sharedItems containsNumber=\"1\"/></cacheField></cacheFields></pivotCacheDefinition>";

        /// <summary>
        /// cacheId 1 must equal the CacheId of the PivotCache entry that Create appends to the
        /// workbook, because that entry is what ties this table to its cache part. The second pivot
        /// field is marked as the data field, so Sales is the field being summed.
        /// </summary>
        const string PivotXml =
            "<pivotTableDefinition xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" name=\"SalesPivot\" cacheId=\"1\" dataCaption=\"Values\">" +
            "<location ref=\"E1:F4\" firstHeaderRow=\"1\" firstDataRow=\"1\" firstDataCol=\"1\"/>" +
            "<pivotFields count=\"2\"><pivotField showAll=\"0\"/><pivotField dataField=\"1\" showAll=\"0\"/></pivotFields></pivotTableDefinition>";

        public static string Create()
        {
            // A fresh GUID in the name keeps tests that run in parallel from writing to the same
            // temporary file.
            string path = Path.Combine(Path.GetTempPath(), "weltador-011-" + Guid.NewGuid().ToString("N") + ".xlsx");
            // Disposing the document at the end of the using block flushes the package, so the
            // returned path holds a complete workbook.
            using (var doc = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart wbPart = doc.AddWorkbookPart();
                wbPart.Workbook = new Workbook();
                var styles = wbPart.AddNewPart<WorkbookStylesPart>();
                // Holds one font, fill, border, style format and cell format, with each Count set
                // to match. NumberFormat writes in the tests have this stylesheet to extend.
                styles.Stylesheet = new Stylesheet(
                    new Fonts(new Font()) { Count = 1 },
                    new Fills(new Fill(new PatternFill { PatternType = PatternValues.None })) { Count = 1 },
                    new Borders(new Border()) { Count = 1 },
                    new CellStyleFormats(new CellFormat()) { Count = 1 },
                    new CellFormats(new CellFormat()) { Count = 1 });

                WorksheetPart sheetPart = wbPart.AddNewPart<WorksheetPart>();
                // The dimension A1:B3 matches the three rows. Every text cell is an inline string
                // and no shared string table exists, which one later test changes on purpose.
                sheetPart.Worksheet = new Worksheet(new SheetDimension { Reference = "A1:B3" }, new SheetData(
                    Row(1, Text("A1", "Region"), Text("B1", "Sales")),
                    Row(2, Text("A2", "North"), Number("B2", 10)),
                    Row(3, Text("A3", "South"), Number("B3", 20))));

                // BookViews, Sheets and CalculationProperties are appended in the child order the
                // SpreadsheetML schema requires. The PivotCaches element appended later lands
                // after calcPr, which is where the schema places it.
                wbPart.Workbook.Append(new BookViews(new WorkbookView()),
                    new Sheets(new Sheet { Id = wbPart.GetIdOfPart(sheetPart), SheetId = 1, Name = "Data" }),
                    new CalculationProperties { CalculationId = 191029 });

                // The chart part is created and filled before the drawing XML is written, because
                // the drawing's c:chart r:id must carry the chart's relationship id from
                // drawings.GetIdOfPart. Anchor columns and rows are zero-based, so the frame spans
                // D6 to I16.
                DrawingsPart drawings = sheetPart.AddNewPart<DrawingsPart>();
                ChartPart chartPart = drawings.AddNewPart<ChartPart>();
                Feed(chartPart, ChartXml);
                Feed(drawings,
                    "<xdr:wsDr xmlns:xdr=\"http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" xmlns:c=\"http://schemas.openxmlformats.org/drawingml/2006/chart\">" +
                    "<xdr:twoCellAnchor><xdr:from><xdr:col>3</xdr:col><xdr:colOff>0</xdr:colOff><xdr:row>5</xdr:row><xdr:rowOff>0</xdr:rowOff></xdr:from>" +
                    "<xdr:to><xdr:col>8</xdr:col><xdr:colOff>0</xdr:colOff><xdr:row>15</xdr:row><xdr:rowOff>0</xdr:rowOff></xdr:to>" +
                    "<xdr:graphicFrame macro=\"\"><xdr:nvGraphicFramePr><xdr:cNvPr id=\"2\" name=\"SalesChart\"/><xdr:cNvGraphicFramePr/></xdr:nvGraphicFramePr>" +
                    "<xdr:xfrm><a:off x=\"0\" y=\"0\"/><a:ext cx=\"0\" cy=\"0\"/></xdr:xfrm><a:graphic><a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/chart\">" +
                    "<c:chart r:id=\"" + drawings.GetIdOfPart(chartPart) + "\"/></a:graphicData></a:graphic></xdr:graphicFrame><xdr:clientData/></xdr:twoCellAnchor></xdr:wsDr>");
                // The Drawing element is appended after SheetData and links the sheet to its
                // drawing part through the relationship id.
                sheetPart.Worksheet.Append(new Drawing { Id = sheetPart.GetIdOfPart(drawings) });

                // The cache part hangs off the workbook. AddPart then gives the pivot part a
                // relationship to that same existing cache, and the PivotCache entry maps CacheId
                // 1 to the workbook's relationship id for it.
                PivotTableCacheDefinitionPart cachePart = wbPart.AddNewPart<PivotTableCacheDefinitionPart>();
                Feed(cachePart, CacheXml);
                PivotTablePart pivotPart = sheetPart.AddNewPart<PivotTablePart>();
                Feed(pivotPart, PivotXml);
                pivotPart.AddPart(cachePart);
                wbPart.Workbook.Append(new PivotCaches(new PivotCache { CacheId = 1, Id = wbPart.GetIdOfPart(cachePart) }));
                // Writes the workbook and worksheet trees, which were built as objects in memory,
                // into their parts before the document is disposed.
                wbPart.Workbook.Save();
                sheetPart.Worksheet.Save();
            }
            return path;
        }

        /// <summary>
        /// Replaces a part's content with the UTF-8 bytes of a raw XML string. It serves the chart,
        /// drawing and pivot parts, which are written as text rather than as typed elements.
        /// </summary>
        static void Feed(OpenXmlPart part, string xml)
        {
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
            {
                part.FeedData(stream);
            }
        }

        static Row Row(uint index, params Cell[] cells)
        {
            return new Row(cells) { RowIndex = index };
        }

        static Cell Text(string reference, string text)
        {
            // Stores the text inline, so reading it back needs no shared string lookup.
            return new Cell { CellReference = reference, DataType = CellValues.InlineString, InlineString = new InlineString(new Text(text)) };
        }

        static Cell Number(string reference, double value)
        {
            // Formats with the invariant culture so the stored text always uses a dot, whatever
            // the thread culture is. For example, 10 becomes "10" and 2.5 becomes "2.5".
            return new Cell { CellReference = reference, CellValue = new CellValue(value.ToString(System.Globalization.CultureInfo.InvariantCulture)) };
        }
    }

    /// <summary>
    /// 007: the Open XML implementation of the Excel interfaces works on the file itself.
    /// </summary>
    public class OoxmlWorkbookTests
    {
        /// <summary>
        /// The Open XML range returns Value2 as a one-based two-dimensional array even for a single
        /// cell, so [1, 1] picks that cell.
        /// </summary>
        static object Cell(IExcelWorksheet sheet, string address)
        {
            return ((object[,])sheet.GetRange(address).Value2)[1, 1];
        }

        /// <summary>
        /// The first using block writes and saves on disposal. The second opens read-only with a
        /// new application object, so every assertion reads what actually reached the file.
        /// </summary>
        [Fact]
        public void WritesValuesFormulasNamesStylesChartAndPivotSourceAndReadsThemBack()
        {
            string path = ReportFixture.Create();
            try
            {
                using (var doc = SpreadsheetDocument.Open(path, true))
                {
                    var app = new Ooxml.ExcelApplication(doc, path);
                    IExcelWorkbook book = app.ExecWb;
                    IExcelWorksheet sheet = book.GetWorkSheet("Data");
                    // C2 lies right of B2 and outside the fixture's A1:B3 dimension, so the write
                    // has to add a cell to an existing row.
                    sheet.GetRange("C2").Value2 = 5.0;
                    sheet.GetRange("C3").Formula = "=B3*2";
                    book.Names.Add("SalesTotal", "=Data!$B$2:$B$3");
                    sheet.GetRange("B2").NumberFormat = "0.00";
                    IExcelChartObject chartObject = sheet.ChartObjects.Cast<IExcelChartObject>().Single();
                    // Switches the series to column C: name from C1, categories still from A2:A3,
                    // values from C2:C3, plot order 1.
                    chartObject.Chart.SeriesCollection(1).Formula = "=SERIES(Data!$C$1,Data!$A$2:$A$3,Data!$C$2:$C$3,1)";
                    IExcelPivotTable pivot = ((IExcelPivotTables)sheet.PivotTables).Cast<IExcelPivotTable>().Single();
                    // Widens the pivot source to take in the new column C.
                    pivot.SourceData = "Data!A1:C3";
                }

                using (var doc = SpreadsheetDocument.Open(path, false))
                {
                    var app = new Ooxml.ExcelApplication(doc, path);
                    IExcelWorkbook book = app.ExecWb;
                    IExcelWorksheet sheet = book.GetWorkSheet("Data");
                    Assert.Equal(5.0, Convert.ToDouble(Cell(sheet, "C2")));
                    // Formula is read as a one-based array here, just like Value2.
                    Assert.Equal("=B3*2", ((object[,])sheet.GetRange("C3").Formula)[1, 1]);
                    Assert.Equal("North", Cell(sheet, "A2"));
                    // Goes past the interfaces to the raw row 2. The new C2 cell must follow B2,
                    // because cells within a row have to stay in column order.
                    Row row2 = ((WorksheetPart)doc.WorkbookPart.GetPartById(doc.WorkbookPart.Workbook.Descendants<Sheet>().Single().Id)).Worksheet.Descendants<Row>().Single(r => r.RowIndex == 2);
                    Assert.Equal(new[] { "A2", "B2", "C2" }, row2.Elements<Cell>().Select(c => c.CellReference.Value));
                    // TrimStart lets the assertion pass whether or not RefersTo comes back with a
                    // leading equals sign.
                    Assert.Equal("Data!$B$2:$B$3", book.Names.Item("SalesTotal").RefersTo.ToString().TrimStart('='));
                    Assert.Equal("0.00", sheet.GetRange("B2").NumberFormat);
                    IExcelChartObject chartObject = sheet.ChartObjects.Cast<IExcelChartObject>().Single();
                    Assert.Equal("=SERIES(Data!$C$1,Data!$A$2:$A$3,Data!$C$2:$C$3,1)", chartObject.Chart.SeriesCollection(1).Formula);
                    IExcelPivotTable pivot = ((IExcelPivotTables)sheet.PivotTables).Cast<IExcelPivotTable>().Single();
                    Assert.Equal("SalesPivot", pivot.Name);
                    Assert.Equal("Data!A1:C3", pivot.SourceData);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// With A1:A3 deleted and cells shifted left, column B moves to A and column C to B. So A2
        /// then holds 10 (from B2) and B2 holds 5 (from C2).
        /// </summary>
        [Fact]
        public void DeletingAColumnMovesTheCellsRightOfItLeft()
        {
            string path = ReportFixture.Create();
            try
            {
                using (var doc = SpreadsheetDocument.Open(path, true))
                {
                    IExcelWorksheet sheet = new Ooxml.ExcelApplication(doc, path).ExecWb.GetWorkSheet("Data");
                    sheet.GetRange("C2").Value2 = 5.0;
                    sheet.GetRange("A1:A3").Delete(Weltador.Application.Br.ExcelInterface.Enumerations.XlDeleteShiftDirection.xlShiftToLeft);
                    Assert.Equal(10.0, Convert.ToDouble(Cell(sheet, "A2")));
                    Assert.Equal(5.0, Convert.ToDouble(Cell(sheet, "B2")));
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void CopyingAColumnKeepsItsEmptyCellInPlaceAndLeavesTheTargetRangeWhereItWas()
        {
            string path = ReportFixture.Create();
            try
            {
                using (var doc = SpreadsheetDocument.Open(path, true))
                {
                    // Removing A2 from the XML leaves a gap in the source column. The copy must
                    // keep that gap at D2 rather than pulling "South" up.
                    doc.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<Cell>().Single(c => c.CellReference == "A2").Remove();
                    IExcelWorksheet sheet = new Ooxml.ExcelApplication(doc, path).ExecWb.GetWorkSheet("Data");
                    IExcelRange target = sheet.GetRange("D1:D3");
                    sheet.GetRange("A1:A3").Copy(target);
                    // Copy must not change the target range object itself; its address stays
                    // $D$1:$D$3.
                    Assert.Equal("$D$1:$D$3", target.Address);
                    object[,] values = (object[,])target.Value2;
                    Assert.Equal(new object[] { "Region", null, "South" }, new[] { values[1, 1], values[2, 1], values[3, 1] });
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void CopyingARowKeepsItsEmptyCellInPlace()
        {
            string path = ReportFixture.Create();
            try
            {
                using (var doc = SpreadsheetDocument.Open(path, true))
                {
                    // With A2 gone, copying A2:B2 to G2:H2 must leave G2 empty and put 10 from B2
                    // into H2.
                    doc.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<Cell>().Single(c => c.CellReference == "A2").Remove();
                    IExcelWorksheet sheet = new Ooxml.ExcelApplication(doc, path).ExecWb.GetWorkSheet("Data");
                    sheet.GetRange("A2:B2").Copy(sheet.GetRange("G2:H2"));
                    Assert.Null(Cell(sheet, "G2"));
                    Assert.Equal(10.0, Convert.ToDouble(Cell(sheet, "H2")));
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void CopyingABlockOntoOneCellKeepsItsEmptyRowAndLeavesTheTargetWhereItWas()
        {
            string path = ReportFixture.Create();
            try
            {
                using (var doc = SpreadsheetDocument.Open(path, true))
                {
                    // Deleting the whole row 2 element leaves an empty row in the middle of the
                    // source block.
                    doc.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<Row>().Single(r => r.RowIndex == 2).Remove();
                    IExcelWorksheet sheet = new Ooxml.ExcelApplication(doc, path).ExecWb.GetWorkSheet("Data");
                    IExcelRange target = sheet.GetRange("H1");
                    // A one-cell target receives the full 3-by-2 block at H1:I3, with row 2 of the
                    // block landing at H2 and staying empty. The target range object still reports
                    // $H$1 afterwards.
                    sheet.GetRange("A1:B3").Copy(target);
                    Assert.Equal("$H$1", target.Address);
                    Assert.Null(Cell(sheet, "H2"));
                    Assert.Equal("South", Cell(sheet, "H3"));
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// The fixture writes no calculation chain part, so ClearContents has to work without one.
        /// B3 is checked to show that only B2 was cleared.
        /// </summary>
        [Fact]
        public void ClearContentsWorksInAWorkbookWithoutACalculationChain()
        {
            string path = ReportFixture.Create();
            try
            {
                using (var doc = SpreadsheetDocument.Open(path, true))
                {
                    IExcelWorksheet sheet = new Ooxml.ExcelApplication(doc, path).ExecWb.GetWorkSheet("Data");
                    sheet.GetRange("B2").ClearContents();
                    Assert.Null(Cell(sheet, "B2"));
                    Assert.Equal(20.0, Convert.ToDouble(Cell(sheet, "B3")));
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ACellAddressWithoutASheetPartIsReadFromTheActiveSheet()
        {
            string path = ReportFixture.Create();
            try
            {
                using (var doc = SpreadsheetDocument.Open(path, true))
                {
                    var app = new Ooxml.ExcelApplication(doc, path);
                    // An address without a sheet name resolves against the active sheet, and the
                    // application-level GetRange also accepts a leading equals sign, as in "=B3".
                    Assert.Equal("North", ((object[,])app.GetRange("A2").Value2)[1, 1]);
                    Assert.Equal(20.0, Convert.ToDouble(((object[,])app.GetRange("=B3").Value2)[1, 1]));
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// The fixture has no custom file properties part, and RemoveBaConnection must not create
        /// one.
        /// </summary>
        [Fact]
        public void RemovingTheBaConnectionFromAWorkbookWithoutCustomPropertiesLeavesItAsItIs()
        {
            string path = ReportFixture.Create();
            try
            {
                using (var doc = SpreadsheetDocument.Open(path, true))
                {
                    new Ooxml.ExcelApplication(doc, path).RemoveBaConnection();
                    Assert.Null(doc.CustomFilePropertiesPart);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void NewSeriesOfAScatterChartTakesXAndYValues()
        {
            // The chart is built in memory with an empty scatter chart and no series, so the
            // collection starts with an empty list.
            var chart = new DocumentFormat.OpenXml.Drawing.Charts.Chart(new DocumentFormat.OpenXml.Drawing.Charts.PlotArea(new DocumentFormat.OpenXml.Drawing.Charts.ScatterChart()));
            IExcelSeries series = new Ooxml.ExcelSeriesCollection(chart, new System.Collections.Generic.List<Ooxml.ExcelSeries>()).NewSeries();
            // On a scatter chart the SERIES formula's categories become xVal and its values become
            // yVal. The expected child order is idx, order, tx, xVal, yVal, and the same formula
            // must read back unchanged.
            series.Formula = "=SERIES(Data!$C$1,Data!$A$2:$A$3,Data!$C$2:$C$3,1)";
            Assert.Equal(new[] { "idx", "order", "tx", "xVal", "yVal" }, ((OpenXmlElement)series.ContextObject).Elements().Select(e => e.LocalName));
            Assert.Equal("=SERIES(Data!$C$1,Data!$A$2:$A$3,Data!$C$2:$C$3,1)", series.Formula);
        }

        [Fact]
        public void SlicerSortOrderIsWrittenAsChosenAndReadBack()
        {
            var definition = new DocumentFormat.OpenXml.Office2010.Excel.SlicerCacheDefinition(
                new DocumentFormat.OpenXml.Office2010.Excel.SlicerCacheData(new DocumentFormat.OpenXml.Office2010.Excel.TabularSlicerCache()));
            // Built in memory over a definition holding one tabular slicer cache; the first
            // argument is passed as null.
            IExcelSlicerCache cache = new Ooxml.ExcelSlicerCache(null, definition);

            cache.SortItems = Weltador.Application.Br.ExcelInterface.Enumerations.XlSlicerSort.ItemsDescending;
            // The sort order is stored as the sortOrder attribute with an empty namespace, and
            // descending is written as "descending".
            Assert.Equal("descending", definition.Descendants<DocumentFormat.OpenXml.Office2010.Excel.TabularSlicerCache>().Single().GetAttribute("sortOrder", "").Value);
            Assert.Equal(Weltador.Application.Br.ExcelInterface.Enumerations.XlSlicerSort.ItemsDescending, cache.SortItems);

            // Setting ascending after descending checks that the attribute is rewritten, not just
            // written the first time.
            cache.SortItems = Weltador.Application.Br.ExcelInterface.Enumerations.XlSlicerSort.ItemsAscending;
            Assert.Equal(Weltador.Application.Br.ExcelInterface.Enumerations.XlSlicerSort.ItemsAscending, cache.SortItems);
        }

        [Fact]
        public void SlicerShowAllItemsCanBeTurnedBackOn()
        {
            var definition = new DocumentFormat.OpenXml.Office2010.Excel.SlicerCacheDefinition(
                new DocumentFormat.OpenXml.Office2010.Excel.SlicerCacheData(new DocumentFormat.OpenXml.Office2010.Excel.TabularSlicerCache()));
            IExcelSlicerCache cache = new Ooxml.ExcelSlicerCache(null, definition);

            // Turning ShowAllItems off adds a slicer cache definition extension, and the test
            // checks that extension's Uri. Turning it back on must read true again.
            cache.ShowAllItems = false;
            Assert.False(cache.ShowAllItems);
            Assert.Equal("{470722E0-AACD-4C17-9CDC-17EF765DBC7E}", definition.Descendants<SlicerCacheDefinitionExtension>().Single().Uri?.Value);
            cache.ShowAllItems = true;
            Assert.True(cache.ShowAllItems);
        }

        /// <summary>
        /// A number written over a cell holding a shared string reads back as that number.
        /// </summary>
        [Fact]
        public void ANumberWrittenOverASharedStringReadsBackAsTheNumber()
        {
            string path = ReportFixture.Create();
            try
            {
                using (var doc = SpreadsheetDocument.Open(path, true))
                {
                    // The table's only item, "East", sits at index 0. A3 is then switched from an
                    // inline string to a shared string cell that points at that index.
                    doc.WorkbookPart.AddNewPart<SharedStringTablePart>().SharedStringTable = new SharedStringTable(new SharedStringItem(new Text("East")));
                    Cell a3 = doc.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<Cell>().Single(c => c.CellReference == "A3");
                    a3.InlineString = null;
                    a3.DataType = CellValues.SharedString;
                    a3.CellValue = new CellValue("0");
                    IExcelWorksheet sheet = new Ooxml.ExcelApplication(doc, path).ExecWb.GetWorkSheet("Data");
                    Assert.Equal("East", Cell(sheet, "A3"));

                    // The write has to drop the shared-string type as well. Otherwise the stored 7
                    // would be read back as an index into the one-item table instead of as a
                    // number.
                    sheet.GetRange("A3").Value2 = 7.0;
                    Assert.Equal(7.0, Convert.ToDouble(Cell(sheet, "A3")));
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// A fraction written under a culture whose decimal mark is a comma reads back as itself.
        /// </summary>
        [Fact]
        public void AFractionWrittenUnderACommaCultureReadsBackAsItself()
        {
            string path = ReportFixture.Create();
            // The thread culture is saved here and restored in finally, so that the de-DE culture
            // set below cannot leak into other tests.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                using (var doc = SpreadsheetDocument.Open(path, true))
                {
                    IExcelWorksheet sheet = new Ooxml.ExcelApplication(doc, path).ExecWb.GetWorkSheet("Data");
                    // de-DE uses a comma as its decimal mark, so 2.5 has to be stored as "2.5",
                    // not "2,5", for the cell to read back as 2.5.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                    sheet.GetRange("B3").Value2 = 2.5;
                    // Assert.Equal compares against the boxed value, so the read must yield the
                    // double 2.5, not a string.
                    Assert.Equal(2.5, Cell(sheet, "B3"));
                }
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                File.Delete(path);
            }
        }
    }

    /// <summary>
    /// 031: the Excel object-model implementation of the same interfaces, run on the Excel stand-in.
    /// </summary>
    public class VstoWorkbookTests
    {
        /// <summary>
        /// Through the object model a single cell's Value2 is the value itself rather than an
        /// array, so there is no [1, 1] index.
        /// </summary>
        static object Cell(IExcelWorksheet sheet, string address)
        {
            return sheet.GetRange(address).Value2;
        }

        /// <summary>The add-in's view of Excel, working on the given workbook.</summary>
        static IExcelWorkbook Book(Excel.Application excel)
        {
            // The application wrapper is created first, and its ExecWb is then pointed at Excel's
            // active workbook explicitly.
            var app = new Vsto.ExcelApplication(excel);
            app.ExecWb = new Vsto.ExcelWorkbook(excel.ActiveWorkbook);
            return app.ExecWb;
        }

        /// <summary>What the workbook holds when the add-in starts: a table, a chart over it and a pivot table.</summary>
        static Excel.Application OpenReport()
        {
            // Builds the same report as ReportFixture through Excel: A1:B3 filled in one array
            // write, a chart from B1:B3 placed at left 200, top 80, 300 wide and 200 tall, and a
            // pivot table named SalesPivot at E1 over Data!A1:B3.
            var excel = new Excel.Application();
            Excel.Workbook book = excel.Workbooks.Add();
            Excel.Worksheet data = (Excel.Worksheet)book.Worksheets[1];
            data.Name = "Data";
            data.Range["A1", "B3"].Value2 = new object[,] { { "Region", "Sales" }, { "North", 10.0 }, { "South", 20.0 } };
            Excel.ChartObject chart = ((Excel.ChartObjects)data.ChartObjects()).Add(200, 80, 300, 200);
            chart.Chart.SetSourceData(data.Range["B1", "B3"]);
            book.PivotCaches().Create(Excel.XlPivotTableSourceType.xlDatabase, "Data!A1:B3").CreatePivotTable(data.Range["E1"], "SalesPivot");
            return excel;
        }

        [Fact]
        public void WritesValuesFormulasNamesStylesChartAndPivotSourceAndReadsThemBack()
        {
            string path = Path.Combine(Path.GetTempPath(), "weltador-011-vsto-" + Guid.NewGuid().ToString("N") + ".xlsx");
            try
            {
                Excel.Application excel = OpenReport();
                IExcelWorkbook book = Book(excel);
                IExcelWorksheet sheet = book.GetWorkSheet("Data");
                sheet.GetRange("C2").Value2 = 5.0;
                sheet.GetRange("C3").Formula = "=B3*2";
                book.Names.Add("SalesTotal", "=Data!$B$2:$B$3");
                sheet.GetRange("B2").NumberFormat = "0.00";
                IExcelChartObject chartObject = sheet.ChartObjects.Cast<IExcelChartObject>().Single();
                chartObject.Chart.SeriesCollection(1).Formula = "=SERIES(Data!$C$1,Data!$A$2:$A$3,Data!$C$2:$C$3,1)";
                IExcelPivotTable pivot = ((IExcelPivotTables)sheet.PivotTables).Cast<IExcelPivotTable>().Single();
                pivot.SourceData = "Data!A1:C3";

                // The number format, series formula and pivot source are asserted in the live
                // session before saving.
                Assert.Equal("0.00", sheet.GetRange("B2").NumberFormat);
                Assert.Equal("=SERIES(Data!$C$1,Data!$A$2:$A$3,Data!$C$2:$C$3,1)", chartObject.Chart.SeriesCollection(1).Formula);
                Assert.Equal("SalesPivot", pivot.Name);
                Assert.Equal("Data!A1:C3", pivot.SourceData);
                // Saves under the temporary path and quits. A second Excel instance then opens the
                // file, so the values, formula and name are read back from disk.
                excel.ActiveWorkbook.SaveAs(path);
                excel.Quit();

                var reopened = new Excel.Application();
                reopened.Workbooks.Open(path);
                book = Book(reopened);
                sheet = book.GetWorkSheet("Data");
                Assert.Equal(5.0, Convert.ToDouble(Cell(sheet, "C2")));
                // Here Formula of a single cell comes back as a plain string, where the Open XML
                // test reads it as an array.
                Assert.Equal("=B3*2", sheet.GetRange("C3").Formula);
                Assert.Equal("North", Cell(sheet, "A2"));
                Assert.Equal("=Data!$B$2:$B$3", book.Names.Item("SalesTotal").RefersTo);
                // Removing the dollar signs makes the address comparison independent of absolute
                // or relative form.
                Assert.Equal("B2:B3", book.Names.Item("SalesTotal").RefersToRange.Address.Replace("$", ""));
            }
            finally
            {
                File.Delete(path);
            }
        }
        [Fact]
        public void ANameAddedWithItsWorksheetIsOfThatSheetAndLeavesTheWorkbookNameAlone()
        {
            Excel.Application excel = OpenReport();
            IExcelWorkbook book = Book(excel);
            IExcelWorksheet sheet = book.GetWorkSheet("Data");
            // Adds a workbook-level Total for B2, then a sheet-level Total for B3 created through
            // the sheet's Names with the sheet passed in.
            book.Names.Add("Total", "=Data!$B$2");
            IExcelName local = sheet.Names.Add("Total", "=Data!$B$3", sheet);
            Assert.Equal("Data", local.LocalSheetName);
            Assert.Equal("=Data!$B$3", local.RefersTo);
            // The workbook-level lookup of Total must still return B2, so adding the sheet-level
            // name did not overwrite it.
            Assert.Equal("=Data!$B$2", book.Names.Item("Total").RefersTo);
        }

        [Fact]
        public void AddInProtectionMarksFollowTheSheetWhenCopiedAndAreRemovedFromAnUnprotectedSource()
        {
            Excel.Application excel = OpenReport();
            Excel.Workbook workbook = excel.ActiveWorkbook;
            // Adds two more sheets next to Data. target is the first sheet not named Data and
            // plain is the last, and plain is never protected.
            workbook.Worksheets.Add();
            workbook.Worksheets.Add();
            IExcelWorkbook book = Book(excel);
            IExcelWorksheet source = book.GetWorkSheet("Data");
            IExcelWorksheet target = book.WorkSheets.First(w => w.Name != "Data");
            IExcelWorksheet plain = book.WorkSheets.Last(w => w.Name != "Data");
            // Marks the source with the add-in's custom property, then protects it with no
            // password and with drawing objects and contents protected but scenarios not.
            source.AddCustomProperty("ifsbametadata2", "1");
            ((Excel.Worksheet)source.ContextObject).Protect(Type.Missing, true, true, false);

            // Copying to target should carry the same protection flags. Because no password was
            // given, there is no encrypted password to copy.
            Weltador.Application.Br.Core.ProtectionUtil.CopyProtection(source, target);
            Assert.True(target.IsProtectionSet());
            Assert.Null(target.GetEncryptedPassword());
            Assert.True(target.ProtectDrawingObjects);
            Assert.False(target.ProtectScenarios);

            // Copying from the unprotected sheet removes target's protection, after which
            // RemoveProtection returns false.
            Weltador.Application.Br.Core.ProtectionUtil.CopyProtection(plain, target);
            Assert.False(target.IsProtectionSet());
            Assert.False(target.RemoveProtection());
        }
    }

    /// <summary>
    /// 014: the execution server's Open XML add-in renders a published report in place, from the result
    /// set the server left beside it.
    /// </summary>
    public class BresOoxmlRenderTests
    {
        /// <summary>
        /// A factory that hands out one fixed application and reports version "1", so the execution
        /// context works on the test workbook.
        /// </summary>
        class DesignHost : IExcelFactory
        {
            readonly IExcelApplication app;
            public DesignHost(IExcelApplication app) { this.app = app; }
            public IExcelApplication GetExcelApplication() { return app; }
            public string GetWeltadorBaReportVer() { return "1"; }
        }

        /// <summary>What publishing leaves in the file: the report's design, saved for report mode.</summary>
        static void Publish(string path)
        {
            // Clears the shared execution context first so nothing registered by an earlier test
            // carries over. Factory, parameter utility and rendering dependencies are all set
            // before InitContext, and the template gets its workbook before Initialize.
            using (var doc = SpreadsheetDocument.Open(path, true))
            {
                var app = new Ooxml.ExcelApplication(doc, path);
                BrExecutionContext.RemoveAllFactories();
                BrExecutionContext.RemoveContextObjects();
                BrExecutionContext.SetFactory(typeof(IExcelFactory), new DesignHost(app));
                BrExecutionContext.SetParameterUtil(new ParameterUtil());
                RenderingDependencyLoader.Init();
                BrExecutionContext.InitContext();
                BrDesignTemplate.Instance.ReportBook.ExecWb = app.ExecWb;
                BrDesignTemplate.Instance.Initialize(app, app.ExecWb);
                BrSystemTemplate.Instance.Mode = ReportMode.Report;
                // In report mode, the design sheet is saved into the file as "report" in XLSX
                // format while the document is still open for writing.
                BrDesignTemplate.Instance.SaveReport(BrDesignTemplate.Instance.DesignSerializedSheet, "report", ExcelFileVersion.XLSX2007, null);
            }
            // Clears the context again after the document is closed, so later tests start from an
            // empty registry.
            BrExecutionContext.RemoveAllFactories();
            BrExecutionContext.RemoveContextObjects();
        }

        static string CellText(SpreadsheetDocument doc, string sheetName, string reference)
        {
            Sheet sheet = doc.WorkbookPart.Workbook.Descendants<Sheet>().Single(s => s.Name == sheetName);
            var part = (WorksheetPart)doc.WorkbookPart.GetPartById(sheet.Id);
            Cell cell = part.Worksheet.Descendants<Cell>().Single(c => c.CellReference == reference);
            // Returns the inline string text when there is one and the raw cell value text
            // otherwise. A missing sheet or cell makes Single throw.
            return cell.InlineString != null ? cell.InlineString.InnerText : cell.CellValue.Text;
        }

        [Fact]
        public void RendersTheReportFromItsResultFileAndMarksItRendered()
        {
            string path = ReportFixture.Create();
            // The result file sits next to the workbook with the same name and the .dsrd.gz
            // extension.
            string results = Path.ChangeExtension(path, ".dsrd.gz");
            try
            {
                Publish(path);
                // Writes a gzipped, empty DSRD result set, so rendering runs with no result data.
                using (var gzip = new System.IO.Compression.GZipStream(File.Create(results), System.IO.Compression.CompressionMode.Compress))
                {
                    byte[] xml = Encoding.UTF8.GetBytes("<DSRD></DSRD>");
                    gzip.Write(xml, 0, xml.Length);
                }

                // Opens the package read-write through System.IO.Packaging and wraps it as a
                // spreadsheet document, so the loader edits the file in place.
                using (var package = System.IO.Packaging.Package.Open(path, FileMode.Open, FileAccess.ReadWrite))
                using (var doc = SpreadsheetDocument.Open(package))
                {
                    var app = new Ooxml.ExcelApplication(doc, path);
                    // The loader gets the workbook's root element and the folder that holds the
                    // result file.
                    var loader = new ReportLoaderOperations(app, ((IExcelBase)app.ExecWb).ContextObject as Workbook, Path.GetDirectoryName(path));
                    Assert.True(loader.LoadReportOOXML());
                    loader.RemoveAllContexts();
                }

                using (var doc = SpreadsheetDocument.Open(path, false))
                {
                    // After rendering, A1 of _DSRD__ holds the text "ReportRenderd", the Data
                    // sheet keeps its values, and the design sheet is very hidden.
                    Assert.Equal("ReportRenderd", CellText(doc, "_DSRD__", "A1"));
                    Assert.Equal("North", CellText(doc, "Data", "A2"));
                    Assert.Equal(SheetStateValues.VeryHidden, doc.WorkbookPart.Workbook.Descendants<Sheet>().Single(s => s.Name == "_DesignSerializedSheet_").State.Value);
                }
            }
            finally
            {
                // File.Delete does nothing when a file is absent, so each derived file name is
                // removed whether or not this run created it.
                File.Delete(path);
                File.Delete(results);
                File.Delete(Path.ChangeExtension(path, ".dsrd"));
                File.Delete(Path.ChangeExtension(path, ".dsrd") + ".temp");
            }
        }
    }
}
