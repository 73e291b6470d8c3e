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

        /// <summary>Ticks the information source in the dialog that chooses them.</summary>
        private static void Tick(Form form, string factId)
        {
            foreach (TreeView tree in form.Controls.Find("treeViewFactMaps", true).OfType<TreeView>())
                foreach (TreeNode node in Nodes(tree.Nodes))
                    if (node.Tag as string == factId) node.Checked = true;
        }

        /// <summary>The cells' values as shown (the stand-in does not calculate the rendered formulas).</summary>
        private static string[] Cells(Excel.Worksheet sheet, params string[] cells)
        {
            return cells.Select(cell => (string)Convert.ToString(sheet.Range[cell].Value2).Trim('=', '"')).ToArray();
        }

        [Fact]
        public void RepeaterAndFactDesignedInThePaneShowTheServersValuesInTheSheet()
        {
            const string design = "BrClientReportDesignHandler";
            fixture.Post(design, "XlrSourceNavigatorSet", "{\"Id\":1,\"Name\":\"Finance\",\"IsFolder\":true}");
            fixture.Post(design, "XlrSourceNavigatorSet", "{\"Id\":2,\"ParentId\":1,\"Name\":\"Sales\",\"IsFolder\":false,\"FactId\":\"SALES\"}");
            fixture.Post(design, "XlrFactMapSet", "{\"FactId\":\"SALES\",\"UserDefinedName\":\"Sales\",\"EnabledSourceType\":\"OnLine\",\"DefaultSourceType\":\"OnLine\",\"WriteBackSupported\":false,\"ZoomInSupported\":false,\"DrillDownSupported\":false,\"SupportedWbAggrLevel\":\"Aggregated\"}");
            fixture.Post(design, "XlrFactMapSourceSet", "{\"FactId\":\"SALES\",\"SourceType\":\"OnLine\",\"DefaultSourceType\":true}");
            fixture.Post(design, "XlrFactMapItemSet", "{\"FactId\":\"SALES\",\"FactItemId\":\"SALES.AMOUNT\",\"UserDefinedName\":\"Amount\",\"DataType\":\"NUMBER\",\"IsFact\":true,\"WriteBackType\":\"NoWriteBack\"}");
            fixture.Post(design, "XlrFactMapDimSet", "{\"FactId\":\"SALES\",\"DimensionId\":\"REGION\",\"UserDefinedName\":\"Region\"}");
            fixture.Post(design, "XlrFactMapDimItemSet", "{\"FactId\":\"SALES\",\"DimensionId\":\"REGION\",\"DimensionItemId\":\"REGION.NAME\",\"UserDefinedName\":\"Region\",\"DataType\":\"TEXT\",\"WriteBackType\":\"NoWriteBack\",\"StructureItemType\":\"OrdinaryItem\"}");
            FactTables.Set(fixture.Server, "SALES",
                new Dictionary<string, object> { { "REGION.NAME", "North" }, { "SALES.AMOUNT", 10m } },
                new Dictionary<string, object> { { "REGION.NAME", "South" }, { "SALES.AMOUNT", 7m } },
                new Dictionary<string, object> { { "REGION.NAME", "North" }, { "SALES.AMOUNT", 2.5m } });

            StartWorkbook("excel");
            // A new workbook opens in design mode; Excel's window shows the designer's pane beside the sheet.
            Assert.Equal(ReportMode.Design, BrSystemTemplate.Instance.Mode);
            using (var window = new Form { Width = 1200, Height = 800, Tag = "answered" })
            {
                Control actionsPane = customization.ActionsPane;
                actionsPane.Dock = DockStyle.Right;
                actionsPane.Width = 400;
                window.Controls.Add(actionsPane);
                window.Show();
                ReportDesignPane pane = ((Weltador.Application.ExcelReporter.ActionsPane)actionsPane.Controls["ActionsPane"]).ReportDesignPane;

                // The designer's grid view; the information source Sales chosen for its tree.
                All(pane.Parent).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Text == "Grid").PerformClick();
                Button select = All(pane).OfType<Button>().First(b => b.Text == "Select Information Sources..." && b.Visible);
                Answering(() => select.PerformClick(), form => Tick(form, "SALES"));

                // The region and the amount dragged from the tree into row 2 (a drop writes the tree
                // item's formula into the cell), row 2 selected and made a repeater in the pane.
                var sheet = (Excel.Worksheet)workbook.Worksheets["Sheet1"];
                sheet.Activate();
                customization.RaiseSheetActivate(sheet);
                sheet.Range["A2"].Formula = "=IFSREPITEM(\"REGION.NAME\")";
                customization.RaiseSheetChange(sheet, sheet.Range["A2"]);
                sheet.Range["B2"].Formula = "=IFSREPITEM(\"SALES.AMOUNT\")";
                customization.RaiseSheetChange(sheet, sheet.Range["B2"]);
                Excel.Range row = sheet.Range["A2"].EntireRow;
                row.Select();
                Answering(() => customization.RaiseSheetSelectionChange(sheet, row));
                Control newRepeater = pane.ReportGridPane.RowColumnDesignRow.Controls.Find("buttonNewDesignColumn", true).Single();
                Answering(() => ((Button)newRepeater).PerformClick());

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

                // The ribbon's toggle goes back to the design and again to the executed report.
                Answering(() => Ribbon<RibbonToggleButton>("toggleButtonChangeMode").PerformClick());
                Assert.Equal(ReportMode.Design, BrSystemTemplate.Instance.Mode);
                Answering(() => Ribbon<RibbonToggleButton>("toggleButtonChangeMode").PerformClick());
                Assert.Equal(ReportMode.Report, BrSystemTemplate.Instance.Mode);
                Assert.Equal(new[] { "North", "12.5" }, Cells((Excel.Worksheet)workbook.Worksheets["Sheet1"], "A2", "B2"));
            }
        }
    }
}
