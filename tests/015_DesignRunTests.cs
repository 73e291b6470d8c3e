using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.ExcelReporter;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Weltador.Stubs.AppServer;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

// a run of its own (build.sh runs one process per namespace): the report context is static
namespace Weltador.Tests.Part015Design
{
    /// <summary>
    /// Design a report in the designer's pane and run it: the information source Sales (a region
    /// dimension, an amount fact) and its data are on the application server stand-in.
    /// </summary>
    public class DesignRunTests : Weltador.Tests.Part015Server.StartedWorkbook, IClassFixture<Weltador.Tests.Part015Server.ReportServerFixture>
    {
        public DesignRunTests(Weltador.Tests.Part015Server.ReportServerFixture fixture) : base(fixture)
        {
        }

        [Fact]
        public void RepeaterAndFactDesignedInThePaneShowTheServersValuesInTheSheet()
        {
            SalesSource();

            StartWorkbook("excel");
            // A new workbook opens in design mode; Excel's window shows the designer's pane beside the sheet.
            Assert.Equal(ReportMode.Design, BrSystemTemplate.Instance.Mode);
            using (var window = new Form { Width = 1200, Height = 800, Tag = "answered" })
            {
                DesignSalesRepeater(ShowWindow(window));
                // The ribbon's Shortcuts group opens the sheet pane's tabs; its slicer tab offers the item the repeater made.
                var tabs = ((Weltador.Application.ExcelReporter.CommonControls.FilterCriteriaTabs)ReportController.DesignPane.ReportSheetPane.Controls.Find("mFilterCriteriaTabs", true).Single()).TabControl;
                var opened = new List<string>();
                foreach (string shortcut in new[] { "buttonSheetRepeaters", "buttonSheetCriteria", "buttonSheetSlicers" })
                {
                    Answering(Ribbon<RibbonButton>(shortcut).PerformClick);
                    opened.Add(tabs.SelectedTab.Text);
                }
                Assert.Equal(new[] { "Sheet Repeater", "Criteria", "Sheet Slicer" }, opened);
                var items = (CheckedListBox)tabs.SelectedTab.Controls.Find("checkedListBoxItems", true).Single();
                Assert.Equal(new[] { "Region-Region" }, items.Items.Cast<object>().Select(i => i.ToString()));

                // The debug options: the request and response shown in the debug console.
                Answering(Ribbon<RibbonButton>("buttonSettings").PerformClick, form => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form.Controls.Find("checkBoxShowDsrd", true).Single(), new object[] { EventArgs.Empty }));
                List<string> seen = Answering(() => Ribbon<RibbonButton>("buttonRun").PerformClick());
                Assert.DoesNotContain(seen, s => s.StartsWith("Message"));
                // The end user's pane's debug console shows the run's request and response (the DSRD's properties).
                Control console = All(customization.ActionsPane.Controls["StartPane"]).OfType<Weltador.Application.ExcelReporter.CommonControls.DebugConsole>().Single();
                Assert.Contains("DesignDsodTemplate", All(console).Single(c => c.Name == "richTextBoxDSOD").Text);
                Assert.Contains("=Dsrd=", All(console).Single(c => c.Name == "richTextBoxDSRD").Text);

                // The executed report (its own Sheet1): the regions' summed amounts from the server, one line each.
                Assert.Equal(ReportMode.Report, BrSystemTemplate.Instance.Mode);
                Assert.Equal(new[] { "North", "12.5", "South", "7" }, Cells((Excel.Worksheet)workbook.Worksheets["Sheet1"], "A2", "B2", "A3", "B3"));

                // Run again twice in report mode: the sums again on the report sheet, the design kept in its hidden sheet.
                for (int run = 0; run < 2; run++)
                {
                    Assert.DoesNotContain(Answering(Ribbon<RibbonButton>("buttonRun").PerformClick), s => s.StartsWith("Message"));
                    Assert.Equal(new[] { "North", "12.5", "South", "7" }, Cells((Excel.Worksheet)workbook.Worksheets["Sheet1"], "A2", "B2", "A3", "B3"));
                    var design = (Excel.Worksheet)BrDesignTemplate.Instance.ReportBook.ReportSheets.Single().ExcelDesignSheet.ContextObject;
                    Assert.Equal(new object[] { "Hidden_Sheet1", Excel.XlSheetVisibility.xlSheetVeryHidden, "=IFSREPITEM(\"SALES.AMOUNT\")" }, new object[] { design.Name, design.Visible, design.Range["B2"].Formula });
                }

                // The ribbon's toggle goes back to the design and again to the executed report.
                Answering(() => Ribbon<RibbonToggleButton>("toggleButtonChangeMode").PerformClick());
                Assert.Equal(ReportMode.Design, BrSystemTemplate.Instance.Mode);
                Assert.Equal("=IFSREPITEM(\"SALES.AMOUNT\")", ((Excel.Worksheet)workbook.Worksheets["Sheet1"]).Range["B2"].Formula);
                // Document Actions hides the pane, and again shows it with its content.
                Ribbon<RibbonToggleButton>("toggleButtonActionsPane").PerformClick();
                Assert.False(customization.ActionsPane.CanFocus);
                Ribbon<RibbonToggleButton>("toggleButtonActionsPane").PerformClick();
                Assert.True(customization.ActionsPane.CanFocus && customization.ActionsPane.Controls["StartPane"] != null);
                Answering(() => Ribbon<RibbonToggleButton>("toggleButtonChangeMode").PerformClick());
                Assert.Equal(ReportMode.Report, BrSystemTemplate.Instance.Mode);
                Assert.Equal(new[] { "North", "12.5" }, Cells((Excel.Worksheet)workbook.Worksheets["Sheet1"], "A2", "B2"));

                // Refresh Information Sources in report mode reads them again from the server.
                int logged = fixture.Server.Log.Count;
                seen = Answering(() => Ribbon<RibbonButton>("buttonRefreshIs").PerformClick());
                Assert.Equal(new[] { "MessageBoxForm: The information sources have been refreshed. " }, seen);
                Assert.Contains(fixture.Server.Log.Skip(logged), l => l.Contains("XlrFactMapItemSet"));
            }
        }
    }
}

namespace Weltador.Tests.Part015DesignRows
{
    /// <summary>Design rows made in the pane (a run of its own, as above).</summary>
    public class DesignRowsTests : Weltador.Tests.Part015Server.StartedWorkbook, IClassFixture<Weltador.Tests.Part015Server.ReportServerFixture>
    {
        public DesignRowsTests(Weltador.Tests.Part015Server.ReportServerFixture fixture) : base(fixture)
        {
        }

        [Fact]
        public void TwoRepeaterRowsGetTheirOwnNamesAndTheReportRuns()
        {
            SalesSource();
            StartWorkbook("excel");
            using (var window = new Form { Width = 1200, Height = 800, Tag = "answered" })
            {
                ReportDesignPane pane = ShowWindow(window);
                SalesRepeaterRow(pane, DesignSalesRepeater(pane), 4);

                var rows = BrDesignTemplate.Instance.ReportBook.ReportSheets.Single().DesignSectionRows.DesignRows;
                Assert.Equal(new[] { "Row #1", "Row #2" }, rows.Select(r => r.Name).OrderBy(n => n));
                Assert.DoesNotContain(Answering(Ribbon<RibbonButton>("buttonRun").PerformClick), s => s.StartsWith("Message"));
                // Each design row expands in place into the regions' lines; the rows below it move down.
                Assert.Equal(new[] { "North", "12.5", "South", "7", "", "North", "12.5", "South", "7", null },
                    Cells((Excel.Worksheet)workbook.Worksheets["Sheet1"], "A2", "B2", "A3", "B3", "A4", "A5", "B5", "A6", "B6", "A7"));
            }
        }
    }
}
