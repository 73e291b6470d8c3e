/*
 * Tests of the designer's dialogs and panes, run against the static report context. xUnit builds a
 * new instance for each test, so the constructor rebuilds that context before every test. Each
 * test creates a control without showing it, sets child controls found by name and raises their
 * Click through the helpers below. It then checks the template's shared state
 * (BrSystemTemplate.Instance) or the design objects handed to the control. Because that state is
 * static, the constructor must clear anything an earlier test left behind.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.ExcelReporter.CommonControls;
using Weltador.Application.ExcelReporter.DrillDown;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Weltador.Application.ExcelReporter.ReportDesigner.Controls;
using Xunit;
using XlrTemplate = Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplate;

namespace Weltador.Tests.Part015
{
    /// <summary>
    /// The designer's information-source dialogs, the drill-down tab of a fact cell, the sheet
    /// repeater tab and the report list's filter.
    /// </summary>
    public class DesignerTabsTests
    {
        public DesignerTabsTests()
        {
            // The report context as ReportLoaderOperations.InitContext sets it up for an open workbook.
            var excel = new Microsoft.Office.Interop.Excel.Application();
            // A workbook is added so that ActiveWorkbook exists; the sheet-repeater and design-row
            // tests read its first worksheet.
            excel.Workbooks.Add();
            ReportController.Application = excel;
            // Factories and context objects are removed before they are set again, so a factory
            // from an earlier test cannot remain; InitContext runs only after the factory and
            // parameter utility are in place.
            BrExecutionContext.RemoveAllFactories();
            BrExecutionContext.RemoveContextObjects();
            BrExecutionContext.SetFactory(typeof(Weltador.Application.Br.Core.Interfaces.IExcelFactory), new Weltador.Application.ExcelReporter.ExcelFactory(), false);
            BrExecutionContext.SetParameterUtil(new ParameterUtil());
            Weltador.Application.Br.Rendering.RenderingDependencyLoader.Init();
            BrExecutionContext.InitContext();
            // The used fact maps persist across tests; the access-type and information-source
            // tests add entries and assert on the exact set.
            BrSystemTemplate.Instance.UsedFactMaps.Clear();
        }

        /// <summary>
        /// Searches the whole control tree; Single throws when the name matches no control or more
        /// than one, so a renamed or duplicated control fails the test at once.
        /// </summary>
        private static T Find<T>(Control owner, string name) where T : Control
        {
            return (T)owner.Controls.Find(name, true).Single();
        }

        private static void Click(Control control)
        {
            // Invokes the protected OnClick by reflection, which raises the Click handlers
            // directly, whether or not the form is shown.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { System.EventArgs.Empty });
        }

        [Fact]
        public void AccessTypeForAllIsStoredOnlyWhereTheFactMapEnablesIt()
        {
            // Sales enables the All source type and Stock enables only OnLine; both start as
            // OnLine.
            var sales = new FactMap("Sales", "FM_SALES") { EnabledSourceType = "All", SelectedSourceType = "OnLine" };
            var stock = new FactMap("Stock", "FM_STOCK") { EnabledSourceType = "OnLine", SelectedSourceType = "OnLine" };
            BrSystemTemplate.Instance.UsedFactMaps.Add(sales.Id, sales);
            BrSystemTemplate.Instance.UsedFactMaps.Add(stock.Id, stock);

            using (var dialog = new DataAccessTypeSelector())
            {
                // Index 1 of the All box is expected to become DataMart on the fact maps that
                // allow it.
                Find<ComboBox>(dialog, "comboBoxAll").SelectedIndex = 1;
                Click(Find<Button>(dialog, "buttonOk"));
            }

            Assert.Equal("DataMart", sales.SelectedSourceType);
            // Stock keeps OnLine because its enabled source type is not All.
            Assert.Equal("OnLine", stock.SelectedSourceType);
        }

        [Fact]
        public void SelectedInformationSourcesBecomeTheUsedFactMaps()
        {
            // A root folder (parent -1) with two information sources below it, each naming its
            // fact map id.
            var root = new DataSource("Root", 1) { ParentId = -1 };
            var byId = new Dictionary<long, DataSource>
            {
                { 1, root },
                { 2, new DataSource("Sales", 2) { ParentId = 1, FactId = "FM_SALES" } },
                { 3, new DataSource("Orders", 3) { ParentId = 1, FactId = "FM_ORDERS" } },
            };
            // SetParent resolves each source's ParentId through the dictionary, which links the
            // tree before the dialog reads it.
            foreach (DataSource source in byId.Values)
                source.SetParent(byId);
            BrSystemTemplate.Instance.AllFactNames = byId;
            BrSystemTemplate.Instance.DataSources.Clear();
            BrSystemTemplate.Instance.DataSources.Add(root);
            BrSystemTemplate.Instance.UsedFactMaps.Add("FM_SALES", new FactMap("Sales", "FM_SALES"));
            new FactMap("Orders", "FM_ORDERS");

            using (var dialog = new SelectFactMaps())
            {
                TreeNode folder = Find<TreeView>(dialog, "treeViewFactMaps").Nodes[0];
                TreeNode sales = folder.Nodes.Cast<TreeNode>().Single(n => n.Text == "Sales");
                // Sales starts checked because FM_SALES is already among the used fact maps.
                Assert.True(sales.Checked);
                sales.Checked = false;
                folder.Nodes.Cast<TreeNode>().Single(n => n.Text == "Orders").Checked = true;
                folder.Checked = true;
                // The dialog does not keep a check on the folder node itself; only leaf sources
                // can be selected.
                Assert.False(folder.Checked);
                Click(Find<Button>(dialog, "buttonOk"));
            }

            // On OK the used fact maps are rebuilt from the checked leaves: Sales is dropped and
            // only Orders remains.
            Assert.Equal(new[] { "FM_ORDERS" }, BrSystemTemplate.Instance.UsedFactMaps.Keys.ToArray());
        }

        [Fact]
        public void ReportFilterOfAPercentSignAloneListsEveryReport()
        {
            using (var folders = new ReportFolderStructure())
            {
                // The report list is read through the non-public TemplateStructure property and
                // filled directly, without a server call.
                var reports = (Dictionary<string, List<XlrTemplate>>)folders.GetType().GetProperty("TemplateStructure", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(folders);
                reports.Add("SALES", new List<XlrTemplate> { new XlrTemplate { ReportDefinitionId = "SALES", Description = "Sales by region" } });
                // A criterion of only "%" matches every report; the single list row shows the
                // definition id in its second column.
                Find<TextBox>(folders, "textBoxCriteria").Text = "%";
                Click(Find<Button>(folders, "buttonFilter"));
                Assert.Equal("SALES", folders.ListViewReportVersions.Items.Cast<ListViewItem>().Single().SubItems[1].Text);
            }
        }

        [Fact]
        public void SheetRepeaterKeepsTheSortOrderOfTheSheetShownWhenItsPrefixChanges()
        {
            var region = new DimensionItem("Region", "REGION.NAME", Datatype.TypeString);
            BrSystemTemplate.Instance.AddMetaDataItem(region);
            var excelSheet = (Microsoft.Office.Interop.Excel.Worksheet)ReportController.Application.ActiveWorkbook.Worksheets[1];
            var sheet = new Weltador.Application.Br.Generation.BusinessObjects.ReportSheet(new Weltador.Application.Br.ExcelInterface.Vsto.ExcelWorksheet(excelSheet)) { IsRepeatingSheet = true, RepeatingItem = region };
            object descending;
            using (var pane = new SheetRepeaterPane())
            {
                // A sheet repeating in descending order, as the designer shows it when the sheet is activated.
                descending = ((DataGridViewComboBoxColumn)Find<DataGridView>(pane, "dataGridViewRepeater").Columns[2]).Items[1];
                sheet.SheetSorting = (string)descending;
                // The pane writes its edits to BrStateUtil.CurrentReportSheet, so the sheet is set
                // before the pane is filled and cleared once editing ends.
                BrStateUtil.CurrentReportSheet = sheet;
                pane.SetRepeaterValues(sheet);
                Find<CheckBox>(pane, "checkBoxCustomSheetName").Checked = true;
                Find<TextBox>(pane, "textBoxSheetPrefix").Text = "Region ";
                BrStateUtil.CurrentReportSheet = null;
            }

            // Changing the prefix with a custom sheet name must store the prefix and leave the
            // sort order as it was.
            Assert.Equal(new object[] { "Region ", descending }, new object[] { sheet.SheetNamePrefix, sheet.SheetSorting });
        }

        [Fact]
        public void ValidRepeaterRowsOfTwoDesignRowsGatherInOneDictionary()
        {
            // Repeater formulas in rows 2 and 5 make those lines candidates for design rows.
            var excelSheet = (Microsoft.Office.Interop.Excel.Worksheet)ReportController.Application.ActiveWorkbook.Worksheets[1];
            ((Microsoft.Office.Interop.Excel.Range)excelSheet.Cells[2, 1]).Formula = "=IFSREPITEM(\"REGION.NAME\")";
            ((Microsoft.Office.Interop.Excel.Range)excelSheet.Cells[5, 1]).Formula = "=IFSREPITEM(\"SALES.AMOUNT\")";
            var section = new Weltador.Application.Br.Generation.BusinessObjects.ReportSheet(new Weltador.Application.Br.ExcelInterface.Vsto.ExcelWorksheet(excelSheet)).DesignSectionRows;
            var rows = new Dictionary<int, int>();
            foreach (var lines in new[] { new[] { 2, 3 }, new[] { 5, 5 } })
            {
                var designRow = (IDesignRow)CoreUtil.CreateSerializableObject(typeof(IDesignRow), new DesignRowConstructorArgs(0, null, section, lines[0], false, lines[1]));
                ReportController.AddToValidRepeaterRow(designRow, DesignType.DesignRows, ref rows);
            }

            // One dictionary entry is expected for each design row, keyed by its first line: 2 and
            // 5.
            Assert.Equal(new[] { 2, 5 }, rows.Keys.OrderBy(k => k).ToArray());
        }

        [Fact]
        public void DrillDownTabTakesTheFactMapItemsOnlyForFactsThatDrillDown()
        {
            // The fact map and the fact both allow drill-down, and the map offers one enabled
            // drill-down item, F_QTY.
            var factMap = new FactMap("Sales", "FM_DRILL") { DrillDownSupported = true };
            var amount = new FactItem("Amount", "F_AMOUNT") { SupportsDrillDown = true };
            factMap.Add(amount);
            factMap.AddDrillDownItem(new DetailDisplayItem("F_QTY", DetailDisplayItemType.DrillDownItem) { Enabled = true });
            var item = new DrillDownDesignItem { DrillDownFromFactId = "FM_DRILL", Enabled = true };

            using (var tab = new DrillDownSetup())
            {
                tab.SetDrillDownItems(item, new ArrayList(), amount);
                Assert.True(item.DrillDownItemList["F_QTY"].Enabled);
                // The design item gets its own copy of F_QTY, so later edits in the tab do not
                // change the fact map's entry.
                Assert.NotSame(factMap.DrillDownItems["F_QTY"], item.DrillDownItemList["F_QTY"]);

                Find<DataGridView>(tab, "dataGridViewDrillDownItems").Rows[0].Cells[2].Value = false;
                Find<CheckBox>(tab, "checkBoxDrillDown").Checked = false;
                // SaveGui writes the grid's Enabled cell and the drill-down check box back to the
                // design item.
                tab.SaveGui();
                Assert.False(item.DrillDownItemList["F_QTY"].Enabled);
                Assert.False(item.Enabled);

                tab.SetDrillDownItems(new DrillDownDesignItem { DrillDownFromFactId = "FM_DRILL" }, new ArrayList(), new FactItem("Cost", "F_COST"));
                // A fact that does not support drill-down disables the whole tab.
                Assert.False(tab.Enabled);
            }
        }

        [Fact]
        public void ZoomInLabelsOfNamesRepeatedAfterADisabledItemNameTheirOwnParents()
        {
            // Three dimensions each have a child item named Name; only Area's item is disabled.
            var items = new ArrayList();
            foreach (string parent in new[] { "Area", "Region", "Site" })
            {
                var dimension = new Dimension(parent, "ZD_" + parent);
                var name = new DimensionItem("Name", "ZD_" + parent + ".NAME", Datatype.TypeString);
                dimension.AddChild(name);
                BrSystemTemplate.Instance.AddMetaDataItem(name);
                items.Add(new DetailDisplayItem(name.Id) { Enabled = parent != "Area" });
            }

            // The private static label builder is called by reflection with the detail items.
            var labels = (ArrayList)typeof(ReportController).GetMethod("PrepareZoomInDrillDownItemNameList", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { items });
            // The disabled Area item gets no label, and each remaining "Name" is prefixed with its
            // parent dimension, which keeps the repeated names apart.
            Assert.Equal(new[] { "Region-Name", "Site-Name" }, labels.Cast<string>());
        }

    }
}
