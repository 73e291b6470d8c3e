using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.Enumerations;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

// a run of its own (build.sh runs one process per namespace): the report context is static
namespace Weltador.Tests.Part015Param
{
    /// <summary>
    /// A report parameter defined in the designer's parameter pane and shown in a cell through the
    /// parameter formula; the report is saved and run from the ribbon.
    /// </summary>
    public class ParameterCellTests : Weltador.Tests.Part015Server.StartedWorkbook, IClassFixture<Weltador.Tests.Part015Server.ReportServerFixture>
    {
        public ParameterCellTests(Weltador.Tests.Part015Server.ReportServerFixture fixture) : base(fixture)
        {
        }

        private Control PaneControl(string name)
        {
            return All(customization.ActionsPane).Single(c => c.Name == "defineParameters1").Controls.Find(name, true).Single();
        }

        [Fact]
        public void ParameterCellIsSavedAndRunWithTheEnteredValue()
        {
            StartWorkbook("excel");
            // The parameter YEAR (a number, 2024 by default) defined in the pane the ribbon opens.
            Ribbon<RibbonButton>("buttonParameters").PerformClick();
            Weltador.Tests.Part015.ParametersTests.Click(PaneControl("buttonNew"));
            PaneControl("textBoxName").Text = "YEAR";
            PaneControl("textBoxPrompt").Text = "Year";
            ((ComboBox)PaneControl("comboBoxType")).SelectedIndex = 2;
            PaneControl("textBoxDefault").Text = "2024";
            Weltador.Tests.Part015.ParametersTests.Click(PaneControl("buttonSave"));
            // The parameter's value typed into a cell as its formula.
            var sheet = (Excel.Worksheet)workbook.Worksheets["Sheet1"];
            sheet.Range["C1"].Formula = "=IFSREPPARAM(\"YEAR.Value\")";
            customization.RaiseSheetChange(sheet, sheet.Range["C1"]);

            List<string> seen = Answering(Ribbon<RibbonButton>("buttonSave").PerformClick, SalesReport);
            seen.AddRange(Answering(Ribbon<RibbonButton>("buttonRun").PerformClick));

            Assert.DoesNotContain(seen, s => s.StartsWith("MessageForm"));
            Assert.Contains(seen, s => s.StartsWith("ParameterValues"));
            Assert.Equal(ReportMode.Report, BrSystemTemplate.Instance.Mode);
            Assert.Equal("2024", System.Convert.ToString(((Excel.Worksheet)workbook.Worksheets["Sheet1"]).Range["C1"].Value2));
        }
    }
}
