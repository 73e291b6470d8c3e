using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Weltador.Application.Br.Server.BrClientWritebackHandler;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

// a run of its own (build.sh runs one process per namespace): the report context is static
namespace Weltador.Tests.Part015WritebackDesign
{
    /// <summary>
    /// Write-back as designed and used: the designer ticks write-back for the amount cell of the
    /// Sales repeater, runs the report, the user changes two amounts and writes them back from the
    /// ribbon to the application server stand-in, which refuses the one its write-back rules don't take.
    /// </summary>
    public class WritebackDesignTests : Weltador.Tests.Part015Server.StartedWorkbook, IClassFixture<Weltador.Tests.Part015Server.ReportServerFixture>
    {
        public WritebackDesignTests(Weltador.Tests.Part015Server.ReportServerFixture fixture) : base(fixture)
        {
        }

        [Fact]
        public void AmountsChangedInTheReportAreWrittenBackAsTheDesignerTickedThem()
        {
            SalesSource(writeBack: true);
            StartWorkbook("excel");
            using (var window = new Form { Width = 1200, Height = 800, Tag = "answered" })
            {
                ReportDesignPane pane = ShowWindow(window);
                Excel.Worksheet sheet = DesignSalesRepeater(pane);

                // The amount cell selected, write-back ticked in the cell's tab, and another cell selected.
                Select(sheet, sheet.Range["B2"]);
                CheckBox tick = All(pane).OfType<CheckBox>().Single(c => c.Name == "checkBoxWriteBack");
                Assert.True(tick.Enabled);
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tick, new object[] { EventArgs.Empty });
                Select(sheet, sheet.Range["A5"]);

                List<string> seen = Answering(Ribbon<RibbonButton>("buttonRun").PerformClick);
                Assert.DoesNotContain(seen, s => s.StartsWith("Message"));
                var report = (Excel.Worksheet)workbook.Worksheets["Sheet1"];
                Assert.Equal(new[] { "North", "12.5", "South", "7" }, Cells(report, "A2", "B2", "A3", "B3"));

                // The user changes both amounts, the second to a text the amount's write-back rules refuse, and writes them back.
                foreach (var change in new Dictionary<string, object> { { "B2", 20.0 }, { "B3", "eight" } })
                {
                    report.Range[change.Key].Value2 = change.Value;
                    customization.RaiseSheetChange(report, report.Range[change.Key]);
                }
                RibbonButton writeback = Ribbon<RibbonButton>("buttonWriteback");
                Assert.True(writeback.Enabled);
                seen = Answering(writeback.PerformClick);
                Assert.Equal(new[] { "MessageBoxForm: The write-back finished with errors.\n\nDo you want to see the write-back details? " }, seen);
                // The pane shows its write-back view, whose results tell the user, and per row: B2 taken, B3 refused by the amount's rule (a number).
                var results = All(window).OfType<SplitContainer>().Single(c => c.Name == "splitContainerWbStatus");
                Assert.True(results.Visible);
                Assert.False(results.Panel1Collapsed);
                Assert.Equal("'eight' is not a number: Amount takes numbers.", results.Panel1.Controls.Find("labelWbMessage", true).Single().Text);
                var rows = All(window).OfType<DataGridView>().Single(g => g.Name == "dataGridWriteBack").Rows.Cast<DataGridViewRow>()
                    .Select(r => string.Join(" | ", r.Cells.Cast<DataGridViewCell>().Skip(2).Select(c => c.Value))).ToList();
                Assert.Equal(new[] { "Processed | Sheet1!B2 | 20 | North",
                    "Processed with error: 'eight' is not a number: Amount takes numbers. | Sheet1!B3 | eight | South" }, rows);
            }

            var container = new DefaultContainer(new Uri(fixture.Server.Url + "main/ifsapplications/projection/v1/BrClientWritebackHandler.svc"));
            XlrWbCollection collection = container.XlrWbCollectionSet.ToList().Single();
            Assert.Equal(XlrWriteBackStatus.ProcessedWithError, collection.ProcessStatus);
            string content = string.Concat(container.XlrWbContentSet.ToList().OrderBy(c => c.PartNo).Select(c => c.WbFile));
            Assert.Contains("reference=\"Sheet1!B2\"><value new=\"20\"", content);
            Assert.Contains("reference=\"Sheet1!B3\"><value new=\"eight\"", content);
        }
    }
}

// a run of its own, as above
namespace Weltador.Tests.Part015WritebackRun
{
    /// <summary>Run again over amounts changed and not yet written back: the user keeps them.</summary>
    public class WritebackPendingRunTests : Weltador.Tests.Part015Server.StartedWorkbook, IClassFixture<Weltador.Tests.Part015Server.ReportServerFixture>
    {
        public WritebackPendingRunTests(Weltador.Tests.Part015Server.ReportServerFixture fixture) : base(fixture)
        {
        }

        [Fact]
        public void RunDeclinedOverUnsavedWritebackKeepsTheChangedAmount()
        {
            SalesSource(writeBack: true);
            StartWorkbook("excel");
            using (var window = new Form { Width = 1200, Height = 800, Tag = "answered" })
            {
                ReportDesignPane pane = ShowWindow(window);
                Excel.Worksheet sheet = DesignSalesRepeater(pane);
                Select(sheet, sheet.Range["B2"]);
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(All(pane).OfType<CheckBox>().Single(c => c.Name == "checkBoxWriteBack"), new object[] { EventArgs.Empty });
                Select(sheet, sheet.Range["A5"]);
                Answering(Ribbon<RibbonButton>("buttonRun").PerformClick);
                var report = (Excel.Worksheet)workbook.Worksheets["Sheet1"];
                report.Range["B2"].Value2 = 20.0;
                customization.RaiseSheetChange(report, report.Range["B2"]);

                // Run again: asked whether to leave the unsaved write-back data, the user answers No.
                List<string> seen = Answering(Ribbon<RibbonButton>("buttonRun").PerformClick, box => box.AcceptButton = All(box).OfType<Button>().FirstOrDefault(b => b.Text == "No") ?? box.AcceptButton);
                Assert.Equal(new[] { "MessageBoxForm: There is write-back data that has not been saved. Do you want to close anyway? " }, seen);
                Assert.Equal(new[] { "North", "20" }, Cells(report, "A2", "B2"));
            }
        }
    }
}
