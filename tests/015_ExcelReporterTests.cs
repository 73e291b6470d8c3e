/*
 * Tests the options dialog opened from the designer. Each test gets a new Excel instance with one
 * workbook and a freshly rebuilt report context. The dialog is built with a button name, which
 * picks the tab it opens on. Clicks go through Control.OnClick by reflection, so check boxes
 * toggle and Click handlers run as they would for a user.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.ExcelReporter;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace Weltador.Tests.Part015
{
    public class ExcelReporterOptionsTests
    {
        public ExcelReporterOptionsTests()
        {
            // The report context as ReportLoaderOperations.InitContext sets it up for an open workbook.
            var excel = new Excel.Application();
            excel.Workbooks.Add();
            ReportController.Application = excel;
            // The context is static and shared, so factories and context objects are cleared first
            // to drop an earlier test's registrations. InitContext comes last so that it sees the
            // factory and parameter util set here.
            BrExecutionContext.RemoveAllFactories();
            BrExecutionContext.RemoveContextObjects();
            BrExecutionContext.SetFactory(typeof(IExcelFactory), new ExcelFactory(), false);
            BrExecutionContext.SetParameterUtil(new ParameterUtil());
            Weltador.Application.Br.Rendering.RenderingDependencyLoader.Init();
            BrExecutionContext.InitContext();
        }

        private static void Click(Control control)
        {
            // What a user's click does: the control's OnClick (a check box toggles, then Click is raised).
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { System.EventArgs.Empty });
        }

        [Fact]
        public void OptionsDialogSavesTheDebugOptionsOnlyOnOk()
        {
            BrSystemTemplate.Instance.Mode = ReportMode.Design;
            BrSystemTemplate.Instance.ShowDsrd = false;

            using (var dialog = new BAOptionsDialog("buttonSettings"))
            {
                Assert.Equal("DebugOptions", dialog.SelectedTab);
                var showDsrd = (CheckBox)dialog.Controls.Find("checkBoxShowDsrd", true).Single();
                Click(showDsrd);
                // Toggling the box does not yet change the template; the value is written only
                // when OK is clicked.
                Assert.False(BrSystemTemplate.Instance.ShowDsrd);

                // Finds OK by its caption among the buttons of the dialog's flow layout panels;
                // Single fails unless exactly one button matches.
                Click(dialog.Controls.OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<Button>()).Single(b => b.Text == "OK"));
            }

            Assert.True(BrSystemTemplate.Instance.ShowDsrd);
        }

        [Fact]
        public void OptionsDialogFromReportOptionsOpensTheSaveAndPublishPage()
        {
            using (var dialog = new BAOptionsDialog("buttonReportOptions"))
            {
                Assert.Equal("SavePublishOptions", dialog.SelectedTab);
            }
        }
    }
}
