using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Weltador.Application.Br.Server.BrClientReportExecutionHandler;
using Weltador.Application.ExcelReporter;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

// a run of its own (build.sh runs one process per namespace): the report context is static
namespace Weltador.Tests.Part015Save
{
    /// <summary>
    /// Save, publish and load through the ribbon: the designer saves the workbook as report SALES V1
    /// to the application server stand-in, publishes it, and loads it back from the server.
    /// </summary>
    public class SaveLoadTests : Weltador.Tests.Part015Server.StartedWorkbook, IClassFixture<Weltador.Tests.Part015Server.ReportServerFixture>
    {
        public SaveLoadTests(Weltador.Tests.Part015Server.ReportServerFixture fixture) : base(fixture)
        {
        }

        /// <summary>The user's answer in the save, publish and load dialogs.</summary>
        internal static void SalesReport(Form form)
        {
            if (form.Text == "MSGPUBLISHREPORTSAVETEXT")
            {
                form.Controls.Find("textBoxReportDefinitionId", true).Single().Text = "SALES";
                form.Controls.Find("textBoxReportName", true).Single().Text = "Sales by region";
                form.Controls.Find("textBoxVersion", true).Single().Text = "V1";
                form.Controls.Find("textBoxLocation", true).Single().Text = "Reports";
            }
            // Publish and load: the user clicks the report's folder and then the report in the tree.
            foreach (TreeView tree in All(form).OfType<TreeView>())
            {
                TreeNode report = Nodes(tree.Nodes).SingleOrDefault(n => (n.GetType().GetProperty("Template")?.GetValue(n) as XlrTemplate)?.TemplateId == "SALES_V1");
                if (report != null)
                {
                    tree.SelectedNode = report.Parent;
                    tree.SelectedNode = report;
                }
            }
        }

        [Fact]
        public void ReportSavedToTheServerIsPublishedAndLoadedBack()
        {
            StartWorkbook("excel");
            ((Excel.Worksheet)workbook.Worksheets[1]).Range["A1"].Value2 = "Sales by region";

            List<string> seen = Answering(Ribbon<RibbonButton>("buttonSave").PerformClick, SalesReport);
            seen.AddRange(Answering(Ribbon<RibbonButton>("buttonPublish").PerformClick, SalesReport));
            seen.AddRange(Answering(Ribbon<RibbonSplitButton>("splitButtonLoadReport").PerformClick, SalesReport));

            // No error window (ErrorManager's) came up on the way.
            Assert.DoesNotContain(seen, s => s.StartsWith("MessageForm"));
            var server = new DefaultContainer(new Uri(fixture.Server.Url + "main/ifsapplications/projection/v1/BrClientReportExecutionHandler.svc"));
            XlrTemplate saved = server.XlrTemplateSet.ToList().Single();
            Assert.Equal(new object[] { "SALES_V1", "SALES", "V1", "Sales by region", true }, new object[] { saved.TemplateId, saved.ReportDefinitionId, saved.ReportVersionId, saved.Description, saved.Published });
            Excel.Workbook loaded = fixture.Excel.Workbooks.Cast<Excel.Workbook>().Single(b => b != workbook);
            Assert.Equal("SALES_V1.xlsx", loaded.Name);
            Assert.Equal("Sales by region", ((Excel.Worksheet)loaded.Worksheets[1]).Range["A1"].Value2);
        }
    }
}
