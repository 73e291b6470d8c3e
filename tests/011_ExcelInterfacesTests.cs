using System;
using System.IO;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Weltador.Application.Br.ExcelInterface;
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
        const string ChartXml =
            "<c:chartSpace xmlns:c=\"http://schemas.openxmlformats.org/drawingml/2006/chart\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\">" +
            "<c:chart><c:plotArea><c:layout/><c:barChart><c:barDir val=\"col\"/><c:grouping val=\"clustered\"/>" +
            "<c:ser><c:idx val=\"0\"/><c:order val=\"0\"/><c:tx><c:strRef><c:f>Data!$B$1</c:f></c:strRef></c:tx>" +
            "<c:cat><c:strRef><c:f>Data!$A$2:$A$3</c:f></c:strRef></c:cat><c:val><c:numRef><c:f>Data!$B$2:$B$3</c:f></c:numRef></c:val></c:ser>" +
            "<c:axId val=\"1\"/><c:axId val=\"2\"/></c:barChart></c:plotArea></c:chart></c:chartSpace>";

        const string CacheXml =
            "<pivotCacheDefinition xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" recordCount=\"2\">" +
            "<cacheSource type=\"worksheet\"><worksheetSource ref=\"A1:B3\" sheet=\"Data\"/></cacheSource>" +
            "<cacheFields count=\"2\"><cacheField name=\"Region\" numFmtId=\"0\"><sharedItems/></cacheField>" +
            "<cacheField name=\"Sales\" numFmtId=\"0\"><sharedItems containsNumber=\"1\"/></cacheField></cacheFields></pivotCacheDefinition>";

        const string PivotXml =
            "<pivotTableDefinition xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" name=\"SalesPivot\" cacheId=\"1\" dataCaption=\"Values\">" +
            "<location ref=\"E1:F4\" firstHeaderRow=\"1\" firstDataRow=\"1\" firstDataCol=\"1\"/>" +
            "<pivotFields count=\"2\"><pivotField showAll=\"0\"/><pivotField dataField=\"1\" showAll=\"0\"/></pivotFields></pivotTableDefinition>";

        public static string Create()
        {
            string path = Path.Combine(Path.GetTempPath(), "weltador-011-" + Guid.NewGuid().ToString("N") + ".xlsx");
            using (var doc = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart wbPart = doc.AddWorkbookPart();
                wbPart.Workbook = new Workbook();
                var styles = wbPart.AddNewPart<WorkbookStylesPart>();
                styles.Stylesheet = new Stylesheet(
                    new Fonts(new Font()) { Count = 1 },
                    new Fills(new Fill(new PatternFill { PatternType = PatternValues.None })) { Count = 1 },
                    new Borders(new Border()) { Count = 1 },
                    new CellStyleFormats(new CellFormat()) { Count = 1 },
                    new CellFormats(new CellFormat()) { Count = 1 });

                WorksheetPart sheetPart = wbPart.AddNewPart<WorksheetPart>();
                sheetPart.Worksheet = new Worksheet(new SheetDimension { Reference = "A1:B3" }, new SheetData(
                    Row(1, Text("A1", "Region"), Text("B1", "Sales")),
                    Row(2, Text("A2", "North"), Number("B2", 10)),
                    Row(3, Text("A3", "South"), Number("B3", 20))));

                wbPart.Workbook.Append(new BookViews(new WorkbookView()),
                    new Sheets(new Sheet { Id = wbPart.GetIdOfPart(sheetPart), SheetId = 1, Name = "Data" }),
                    new CalculationProperties { CalculationId = 191029 });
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
                    sheetPart.Worksheet.Append(new Drawing { Id = sheetPart.GetIdOfPart(drawings) });

                    PivotTableCacheDefinitionPart cachePart = wbPart.AddNewPart<PivotTableCacheDefinitionPart>();
                    Feed(cachePart, CacheXml);
                    PivotTablePart pivotPart = sheetPart.AddNewPart<PivotTablePart>();
                    Feed(pivotPart, PivotXml);
                    pivotPart.AddPart(cachePart);
                    wbPart.Workbook.Append(new PivotCaches(new PivotCache { CacheId = 1, Id = wbPart.GetIdOfPart(cachePart) }));
                }
                wbPart.Workbook.Save();
                sheetPart.Worksheet.Save();
            }
            return path;
        }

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
            return new Cell { CellReference = reference, DataType = CellValues.InlineString, InlineString = new InlineString(new Text(text)) };
        }

        static Cell Number(string reference, double value)
        {
            return new Cell { CellReference = reference, CellValue = new CellValue(value.ToString(System.Globalization.CultureInfo.InvariantCulture)) };
        }
    }

    /// <summary>
    /// 007: the Open XML implementation of the Excel interfaces works on the file itself.
    /// </summary>
    public class OoxmlWorkbookTests
    {
        static object Cell(IExcelWorksheet sheet, string address)
        {
            return ((object[,])sheet.GetRange(address).Value2)[1, 1];
        }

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
                    sheet.GetRange("C2").Value2 = 5.0;
                    sheet.GetRange("C3").Formula = "=B3*2";
                    book.Names.Add("SalesTotal", "=Data!$B$2:$B$3");
                    sheet.GetRange("B2").NumberFormat = "0.00";
                    IExcelChartObject chartObject = sheet.ChartObjects.Cast<IExcelChartObject>().Single();
                    chartObject.Chart.SeriesCollection(1).Formula = "=SERIES(Data!$C$1,Data!$A$2:$A$3,Data!$C$2:$C$3,1)";
                    IExcelPivotTable pivot = ((IExcelPivotTables)sheet.PivotTables).Cast<IExcelPivotTable>().Single();
                    pivot.SourceData = "Data!A1:C3";
                }

                using (var doc = SpreadsheetDocument.Open(path, false))
                {
                    var app = new Ooxml.ExcelApplication(doc, path);
                    IExcelWorkbook book = app.ExecWb;
                    IExcelWorksheet sheet = book.GetWorkSheet("Data");
                    Assert.Equal(5.0, Convert.ToDouble(Cell(sheet, "C2")));
                    Assert.Equal("=B3*2", ((object[,])sheet.GetRange("C3").Formula)[1, 1]);
                    Assert.Equal("North", Cell(sheet, "A2"));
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
    }

    /// <summary>
    /// 031: the Excel object-model implementation of the same interfaces, run on the Excel stand-in.
    /// </summary>
    public class VstoWorkbookTests
    {
        static object Cell(IExcelWorksheet sheet, string address)
        {
            return sheet.GetRange(address).Value2;
        }

        /// <summary>What the workbook holds when the add-in starts: a table, a chart over it and a pivot table.</summary>
        static Excel.Application OpenReport()
        {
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
                IExcelWorkbook book = new Vsto.ExcelApplication(excel).ExecWb;
                IExcelWorksheet sheet = book.GetWorkSheet("Data");
                sheet.GetRange("C2").Value2 = 5.0;
                sheet.GetRange("C3").Formula = "=B3*2";
                book.Names.Add("SalesTotal", "=Data!$B$2:$B$3");
                sheet.GetRange("B2").NumberFormat = "0.00";
                IExcelChartObject chartObject = sheet.ChartObjects.Cast<IExcelChartObject>().Single();
                chartObject.Chart.SeriesCollection(1).Formula = "=SERIES(Data!$C$1,Data!$A$2:$A$3,Data!$C$2:$C$3,1)";
                IExcelPivotTable pivot = ((IExcelPivotTables)sheet.PivotTables).Cast<IExcelPivotTable>().Single();
                pivot.SourceData = "Data!A1:C3";

                Assert.Equal("0.00", sheet.GetRange("B2").NumberFormat);
                Assert.Equal("=SERIES(Data!$C$1,Data!$A$2:$A$3,Data!$C$2:$C$3,1)", chartObject.Chart.SeriesCollection(1).Formula);
                Assert.Equal("SalesPivot", pivot.Name);
                Assert.Equal("Data!A1:C3", pivot.SourceData);
                excel.ActiveWorkbook.SaveAs(path);
                excel.Quit();

                var reopened = new Excel.Application();
                reopened.Workbooks.Open(path);
                book = new Vsto.ExcelApplication(reopened).ExecWb;
                sheet = book.GetWorkSheet("Data");
                Assert.Equal(5.0, Convert.ToDouble(Cell(sheet, "C2")));
                Assert.Equal("=B3*2", sheet.GetRange("C3").Formula);
                Assert.Equal("North", Cell(sheet, "A2"));
                Assert.Equal("=Data!$B$2:$B$3", book.Names.Item("SalesTotal").RefersTo);
                Assert.Equal("B2:B3", book.Names.Item("SalesTotal").RefersToRange.Address.Replace("$", ""));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
