using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Weltador.Application.ExcelReporter;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

// a run of its own (build.sh runs one process per namespace): the report context is static
namespace Weltador.Tests.Part015Order
{
    /// <summary>
    /// Ordering a report from the ribbon: the user picks a published template in the order dialog,
    /// and the workbook client fetches the template file from the application server stand-in and
    /// opens it in report mode.
    /// </summary>
    public class OrderReportTests : Weltador.Tests.Part015Server.StartedWorkbook, IClassFixture<Weltador.Tests.Part015Server.ReportServerFixture>
    {
        public OrderReportTests(Weltador.Tests.Part015Server.ReportServerFixture fixture) : base(fixture)
        {
        }

        /// <summary>A template saved and published on the server (its file, the template, the publish action).</summary>
        private void PublishedTemplate(string templateId, string fileName, byte[] content)
        {
            const string execution = "BrClientReportExecutionHandler";
            fixture.Post(execution, "XlrTemplateFileSet", "{\"FileId\":71,\"TemplateId\":\"" + templateId + "\",\"FileName\":\"" + fileName + "\",\"RevisionComment\":\"first\"}");
            using (var client = new WebClient())
            {
                client.Headers["Content-Type"] = "application/octet-stream";
                client.UploadData(fixture.Server.Url + "main/ifsapplications/projection/v1/" + execution + ".svc/XlrTemplateFileSet(71)/TemplateFile", "PUT", content);
            }
            fixture.Post(execution, "XlrTemplateSet", "{\"TemplateId\":\"" + templateId + "\",\"ReportDefinitionId\":\"SALES\",\"ReportVersionId\":\"V1\",\"Description\":\"Sales by region\",\"FolderPath\":\"Root\"}");
            fixture.Post(execution, "XlrTemplateSet('" + templateId + "')/WeltadorApp.BrClientReportExecutionHandler.XlrTemplate_Publish", "{}");
        }

        [Fact]
        public void OrderedTemplateIsFetchedFromTheServerAndOpened()
        {
            string saved = Path.Combine(Path.GetTempPath(), "weltador-015-order-" + Guid.NewGuid().ToString("N") + ".xlsx");
            Excel.Workbook design = fixture.Excel.Workbooks.Add();
            ((Excel.Worksheet)design.Worksheets[1]).Range["A1"].Value2 = "Sales by region";
            design.SaveCopyAs(saved);
            design.Close(false);
            PublishedTemplate("SALES_V1", "SALES.xlsx", File.ReadAllBytes(saved));
            StartWorkbook("excel");

            var order = Ribbon<RibbonButton>("buttonOrderReport");
            var changeMode = Ribbon<RibbonToggleButton>("toggleButtonChangeMode");
            // Ordering is offered in report mode: the user leaves the designer first.
            Answering(() => changeMode.PerformClick());
            Assert.True(order.Enabled && order.Visible);
            int logged = fixture.Server.Log.Count;
            List<string> seen = Answering(() => order.PerformClick(), form =>
            {
                // The user picks the report in the dialog's folder tree.
                TreeView tree = form.Controls.Find("treeViewFolders", true).OfType<TreeView>().FirstOrDefault();
                TreeNode report = tree == null ? null : Nodes(tree.Nodes).FirstOrDefault(n => n.Text == "Sales by region");
                if (report != null) tree.SelectedNode = report;
            });

            Assert.Equal(new[] { "SaveReportDialog: RBNSCNTPORDERREPORT " }, seen);
            Assert.Contains(fixture.Server.Log.Skip(logged), l => l.Contains("XlrTemplateFileSet(71") && l.Contains("/TemplateFile"));
            Excel.Workbook opened = fixture.Excel.Workbooks.Cast<Excel.Workbook>().Single(b => b.Name == "SALES.xlsx");
            Assert.Equal("Sales by region", ((Excel.Worksheet)opened.Worksheets[1]).Range["A1"].Value2);
            Assert.True(fixture.AddIn.IsReportMode);
            File.Delete(saved);
            File.Delete(opened.FullName);
        }
    }
}
