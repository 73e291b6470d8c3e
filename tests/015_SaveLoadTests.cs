using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Server.BrClientReportExecutionHandler;
using Weltador.Application.ExcelReporter;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

// a run of its own (build.sh runs one process per namespace): the report context is static
namespace Weltador.Tests.Part015Save
{
    /// <summary>
    /// Save, publish and load through the ribbon: the designer saves the workbook as report SALES V1 (with a
    /// parameter) to the application server stand-in, publishes it, loads it back from the server and saves it over itself.
    /// </summary>
    public class SaveLoadTests : Weltador.Tests.Part015Server.StartedWorkbook, IClassFixture<Weltador.Tests.Part015Server.ReportServerFixture>
    {
        public SaveLoadTests(Weltador.Tests.Part015Server.ReportServerFixture fixture) : base(fixture)
        {
        }

        [Fact]
        public void ReportSavedToTheServerIsPublishedAndLoadedBack()
        {
            SalesSource();
            StartWorkbook("excel");
            List<string> seen;
            using (var window = new Form { Width = 1200, Height = 800, Tag = "answered" })
            {
                // A repeater designed, run, and the designer back to the design before saving.
                ReportDesignPane pane = ShowWindow(window);
                DesignSalesRepeater(pane).Range["A1"].Value2 = "Sales by region";
                // ... with a parameter on which the amounts are filtered
                MinimumAmount(ParametersPane(pane));
                seen = Answering(Ribbon<RibbonButton>("buttonRun").PerformClick);
                seen.AddRange(Answering(Ribbon<RibbonToggleButton>("toggleButtonChangeMode").PerformClick));

                // A first report: the server has no folder yet, so the user makes one with the Save dialog's
                // "Add root folder" link (which must lie inside its bottom panel to be seen) and clicks it in the tree.
                int linkBottom = -1, panelHeight = 0;
                seen.AddRange(Answering(Ribbon<RibbonButton>("buttonSave").PerformClick, form =>
                {
                    if (form.Text != "Save Report")
                    {
                        // the new folder's name (other windows, such as "saved", are only confirmed)
                        foreach (Control name in form.Controls.Find("textBoxFolderName", true))
                            name.Text = "Reports";
                        return;
                    }
                    var link = (LinkLabel)form.Controls.Find("linkLabelAddRoot", true).Single();
                    linkBottom = link.Bottom;
                    panelHeight = link.Parent.ClientSize.Height;
                    typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                    TreeView tree = All(form).OfType<TreeView>().Single(t => t.Nodes.Count > 0);
                    tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Reports");
                    form.Controls.Find("textBoxReportDefinitionId", true).Single().Text = "SALES";
                    form.Controls.Find("textBoxReportName", true).Single().Text = "Sales by region";
                    form.Controls.Find("textBoxVersion", true).Single().Text = "V1";
                }));
                Assert.InRange(linkBottom, 1, panelHeight);
                seen.AddRange(Answering(Ribbon<RibbonButton>("buttonPublish").PerformClick, SalesReport));
                seen.AddRange(Answering(Ribbon<RibbonSplitButton>("splitButtonLoadReport").PerformClick, SalesReport));
            }

            // No error window (ErrorManager's) came up on the way.
            Assert.DoesNotContain(seen, s => s.StartsWith("MessageForm"));
            var server = new DefaultContainer(new Uri(fixture.Server.Url + "main/ifsapplications/projection/v1/BrClientReportExecutionHandler.svc"));
            XlrTemplate saved = server.XlrTemplateSet.ToList().Single(t => t.ReportDefinitionId == "SALES");
            Assert.Equal(new object[] { "SALES_V1", "SALES", "V1", "Sales by region", true, "Reports" }, new object[] { saved.TemplateId, saved.ReportDefinitionId, saved.ReportVersionId, saved.Description, saved.Published, saved.FolderPath });
            Excel.Workbook loaded = fixture.Excel.Workbooks.Cast<Excel.Workbook>().Single(b => b != workbook);
            Assert.Equal("SALES_V1.xlsx", loaded.Name);

            // The loaded workbook in a fresh start is the saved report: its sheet, repeater and items. As
            // Excel opens the saved file by itself (not from Load Report), it opens in execute mode.
            fixture.AddIn.LoadReportInDesignMode = false;
            Assert.DoesNotContain(StartOn(loaded), s => s.StartsWith("MessageForm"));
            Assert.Equal(ReportMode.Execute, BrSystemTemplate.Instance.Mode);
            Assert.Equal("SALES_V1", BrDesignTemplate.Instance.ReportBook.TemplateId);
            IReportSheet sheet = BrDesignTemplate.Instance.ReportBook.ReportSheets.Single();
            Assert.Equal("Sheet1", sheet.SheetName);
            Assert.Single(sheet.DesignSectionRows.DesignRows);
            var design = (Excel.Worksheet)sheet.ExcelDesignSheet.ContextObject;
            Assert.Same(loaded, design.Parent);
            Assert.Equal(new object[] { "Sales by region", "=IFSREPITEM(\"REGION.NAME\")", "=IFSREPITEM(\"SALES.AMOUNT\")" }, new[] { design.Range["A1"].Value2, design.Range["A2"].Formula, design.Range["B2"].Formula });
            // It runs as the saved report: the regions with their amounts, the design kept in its hidden sheet.
            Answering(Ribbon<RibbonButton>("buttonRun").PerformClick);
            Assert.Equal(new[] { "North", "10", "South", "7" }, Cells((Excel.Worksheet)loaded.Worksheets["Sheet1"], "A2", "B2", "A3", "B3"));
            Assert.Same(design, sheet.ExcelDesignSheet.ContextObject);
            Assert.Equal(new object[] { "Hidden_Sheet1", Excel.XlSheetVisibility.xlSheetVeryHidden, "=IFSREPITEM(\"SALES.AMOUNT\")" }, new object[] { design.Name, design.Visible, design.Range["B2"].Formula });

            // Changed in the designer, the published report is saved over itself, its parameter as published, but not
            // with another default (a refused save leaves the Save dialog open, and the user closes it).
            Form dialog = null;
            Action<Form> saveOver = form =>
            {
                SalesReport(form);
                if (form.Text == "Save Report") dialog = form;
                else if (form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form).ToString().StartsWith("The parameters")) dialog.BeginInvoke((Action)dialog.Close);
            };
            Answering(Ribbon<RibbonToggleButton>("toggleButtonChangeMode").PerformClick);
            design.Range["A1"].Value2 = "Sales";
            seen = Answering(Ribbon<RibbonButton>("buttonSave").PerformClick, saveOver);
            Assert.Equal(new[] { "MessageBoxForm: Version V1 of report SALES is published. Do you want to overwrite it? ", "MessageBoxForm: The report has been saved. " }, seen.Skip(1));
            BrExecutionContext.ParameterUtil.AllParameters.Single().DefaultValue = "6";
            Assert.Contains("MessageBoxForm: The parameters of the report do not match those of the published report. ", Answering(Ribbon<RibbonButton>("buttonSave").PerformClick, saveOver));
        }
    }
}
