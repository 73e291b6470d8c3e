using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Server.BrClientReportExecutionHandler;
using Weltador.Application.ExcelReporter.CommonControls;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

// a run of its own (build.sh runs one process per namespace): the report context is static
namespace Weltador.Tests.Part015Order
{
    /// <summary>
    /// Ordering a report from the ribbon: the user picks a published template in the order dialog,
    /// the workbook client fetches the template file from the application server stand-in and opens
    /// it, and the opened workbook's customization runs the report on the server with the parameter
    /// values the user confirms.
    /// </summary>
    public class OrderReportTests : Weltador.Tests.Part015Server.StartedWorkbook, IClassFixture<Weltador.Tests.Part015Server.ReportServerFixture>
    {
        public OrderReportTests(Weltador.Tests.Part015Server.ReportServerFixture fixture) : base(fixture)
        {
        }

        [Fact]
        public void OrderedReportRunsOnTheServerWithTheGivenParameters()
        {
            // The designer's report: the Sales repeater, three parameters and the sheet's criterion on one, saved and published.
            SalesSource();
            StartWorkbook("excel");
            using (var window = new Form { Width = 1200, Height = 800, Tag = "answered" })
            {
                ReportDesignPane pane = ShowWindow(window);
                Excel.Worksheet sheet = DesignSalesRepeater(pane);
                // Opening the book's Parameters section offers New in its definition.
                DefineParameters parameters = ParametersPane(pane);
                Assert.True(parameters.Controls.Find("buttonNew", true).Single().Enabled);
                DefineParameter(parameters, "YEAR", 2, "2024");
                DefineParameter(parameters, "DAY", 3, "2024-01-31");
                MinimumAmount(parameters);
                Answering(Ribbon<RibbonButton>("buttonSave").PerformClick, SalesReport);
                // A title added, and the report saved over itself (the user confirms the overwrite) before it is published.
                sheet.Range["A1"].Value2 = "Sales by region";
                Assert.Contains("MessageBoxForm: Version V1 of report SALES already exists. Do you want to replace it? ", Answering(Ribbon<RibbonButton>("buttonSave").PerformClick, SalesReport));
                Answering(Ribbon<RibbonButton>("buttonPublish").PerformClick, SalesReport);

                // Ordering is offered in report mode: the user leaves the designer first.
                Answering(Ribbon<RibbonToggleButton>("toggleButtonChangeMode").PerformClick);
            }
            var order = Ribbon<RibbonButton>("buttonOrderReport");
            Assert.True(order.Enabled && order.Visible);
            int logged = fixture.Server.Log.Count;
            // Excel starts the customization the ordered workbook carries while Order opens it; the
            // user confirms the parameters' values.
            List<string> started = null;
            fixture.Excel.WorkbookOpen += opened =>
            {
                started = StartOn(opened);
            };
            List<string> seen = Answering(order.PerformClick, SalesReport);
            Assert.Contains(fixture.Server.Log.Skip(logged), l => l.Contains("XlrTemplateFileSet(") && l.Contains("/TemplateFile"));
            Excel.Workbook opened = fixture.Excel.Workbooks.Cast<Excel.Workbook>().Single(b => b.Name == "SALES_V1.xlsx");
            Assert.Same(opened, workbook);
            seen.AddRange(started);
            Assert.Contains("SaveReportDialog: Order Report ", seen);
            Assert.Contains(seen, s => s.StartsWith("ParameterValues"));
            Assert.DoesNotContain(seen, s => s.StartsWith("MessageForm"));

            // The order reached the server: its parameter values, and the run of the template.
            var server = new DefaultContainer(new Uri(fixture.Server.Url + "main/ifsapplications/projection/v1/BrClientReportExecutionHandler.svc"));
            Assert.Equal(new[] { "DAY=2024-01-31 00:00:00", "MINAMT=5", "YEAR=2024" }, server.XlrTemplateParamValueSet.ToList().Select(v => v.ParameterName + "=" + v.ParameterValue).OrderBy(v => v).ToArray());
            Assert.Contains(server.XlrReportResultSet.ToList(), r => r.TemplateId == "SALES_V1");
            // ... and its rendering queue, as the execution server (016) takes it: the report handed out
            // with the published template's file and the run's result with the two parameter values.
            var queue = new Weltador.Application.Br.Server.BrClientBrExecutionServerHandler.DefaultContainer(new Uri(fixture.Server.Url + "main/ifsapplications/projection/v1/BrClientBrExecutionServerHandler.svc"));
            string handed = queue.GetReportToRender(Environment.MachineName, "BAExecutionServer").GetValue();
            var member = queue.XlrBresReportQueueMemberSet.ToList().Single(m => m.ParentObjkey == handed);
            var report = queue.XlrBresReportInfoSet.ToList().Single(r => r.ReportId == member.ReportId && r.ResultKey == member.ResultKey);
            Assert.Equal(new object[] { "SALES_V1", "SALES_V1.xlsx", true }, new object[] { report.TemplateId, report.FileName, report.CompressResult });
            using (var web = new System.Net.WebClient())
            {
                string link = queue.BaseUri + "/XlrBresReportInfoSet(ReportId='" + report.ReportId + "',ResultKey=" + report.ResultKey + ")/";
                Assert.Equal("PK", System.Text.Encoding.ASCII.GetString(web.DownloadData(link + "TemplateFile"), 0, 2));
                using (var dsrd = new StreamReader(new System.IO.Compression.GZipStream(new MemoryStream(web.DownloadData(link + "CompressedReportData")), System.IO.Compression.CompressionMode.Decompress)))
                    Assert.Contains("<PARAMETER_NAME>YEAR</PARAMETER_NAME><PARAMETER_VALUE>2024</PARAMETER_VALUE>", dsrd.ReadToEnd());
            }
            // The ordered workbook shows the result: the amounts of at least MINAMT summed (North's 2.5 left out).
            Assert.Equal(new[] { "Sales by region", "North", "10", "South", "7" }, Cells((Excel.Worksheet)opened.Worksheets["Sheet1"], "A1", "A2", "B2", "A3", "B3"));
            File.Delete(opened.FullName);
        }
    }
}
