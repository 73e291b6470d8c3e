using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Weltador.Application.ExcelReporter.ReportDesigner.Controls;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

// a run of its own (build.sh runs one process per namespace): the report context is static
namespace Weltador.Tests.Part015Find
{
    /// <summary>
    /// The ribbon's Find on a designed report: every cell and criterion that uses the item is listed,
    /// each once and at its sheet and design row, also with two repeater rows; after a Replace, a Find
    /// for the new item lists the replaced criteria too.
    /// </summary>
    public class FindTests : Weltador.Tests.Part015Server.StartedWorkbook, IClassFixture<Weltador.Tests.Part015Server.ReportServerFixture>
    {
        public FindTests(Weltador.Tests.Part015Server.ReportServerFixture fixture) : base(fixture)
        {
        }

        [Fact]
        public void FindListsTheCellAndTheCriteriaUsingTheItemAtTheirSheetAndDesignRow()
        {
            SalesSource();
            StartWorkbook("excel");
            using (var window = new Form { Width = 1200, Height = 800, Tag = "answered" })
            {
                ReportDesignPane pane = ShowWindow(window);
                Excel.Worksheet excelSheet = DesignSalesRepeater(pane);
                // The sheet's and the repeater row's criteria on the amount, as the panes write them.
                IReportSheet sheet = BrDesignTemplate.Instance.ReportBook.ReportSheets.Single();
                sheet.Criterias.Rows.Add(
                    (ICriteriaRow)CoreUtil.CreateSerializableObject(typeof(ICriteriaRow), new CriteriaRowConstructorArgs("SALES.AMOUNT", "> 5")));
                IDesignRow designRow = sheet.DesignSectionRows.DesignRows.Single();
                designRow.Criterias.Rows.Add(
                    (ICriteriaRow)CoreUtil.CreateSerializableObject(typeof(ICriteriaRow), new CriteriaRowConstructorArgs("SALES.AMOUNT", "< 20")));
                // A second repeater row below it, row 4: the sheet's lines outside the repeater rows are
                // scanned apart from theirs, so each cell is listed once.
                SalesRepeaterRow(pane, excelSheet, 4);

                // The window is Excel's main window, the owner of the dialog.
                fixture.Excel.Hwnd = window.Handle.ToInt32();
                FindDialog find = Find("buttonFindSub", "SALES.AMOUNT");

                Assert.Equal(new[] { LocationType.DisplayItem, LocationType.DisplayItem, LocationType.CriteriaSheet, LocationType.CriteriaDesignRow }, ReportController.SearchResultItems.Select(r => r.LocationType).ToArray());
                Assert.Equal(new[] { 2, 2 }, new[] { ReportController.SearchResultItems[0].Location.RowIndex, ReportController.SearchResultItems[0].Location.ColIndex });
                // The Location column names the sheet of each hit and the design row of the row's criterion.
                Assert.NotEmpty(designRow.Name);
                Assert.Equal(new[] { "Sheet1!B2", "Sheet1!B4", "Sheet1", "Sheet1: Design Row: " + designRow.Name },
                    ((DataGridView)find.Controls.Find("dataGridViewResultTable", true).Single()).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[3].Value).ToArray());
                find.Close();

                // The amount replaced by the region (whose text value '> 5' no longer parses) everywhere.
                FindDialog replace = Find("buttonReplace", "SALES.AMOUNT");
                replace.Tag = "answered";
                replace.Controls.Find("textBoxDataItemReplaceWith", true).Single().Text = "REGION.NAME";
                Answering(() => ((Button)replace.Controls.Find("buttonReplace", true).Single()).PerformClick());
                replace.Close();
                find = Find("buttonFindSub", "REGION.NAME");
                Assert.Equal(new[] { LocationType.DisplayItem, LocationType.DisplayItem, LocationType.DisplayItem, LocationType.DisplayItem, LocationType.CriteriaSheet, LocationType.CriteriaDesignRow, LocationType.RepeaterRow, LocationType.RepeaterRow },
                    ReportController.SearchResultItems.Select(r => r.LocationType).ToArray());
                find.Close();
            }
        }

        /// <summary>Opens the dialog with the ribbon's button and finds the item in it.</summary>
        private FindDialog Find(string ribbonButton, string item)
        {
            Ribbon<RibbonButton>(ribbonButton).PerformClick();
            FindDialog find = System.Windows.Forms.Application.OpenForms.OfType<FindDialog>().Single();
            find.Controls.Find("textBoxDataItem", true).Single().Text = item;
            ((Button)find.Controls.Find("buttonFind", true).Single()).PerformClick();
            return find;
        }
    }
}
