/*
 * Drives the ribbon's structure slicer on a workbook started through the StartedWorkbook base,
 * with the ReportServerFixture shared by the class. RunReportWithStructureRepeater writes a design
 * into the shared static templates: a data source, fact map, dimension, structure item and a
 * design row with one repeater. It then runs that design from a hand-built cached DSRD that
 * carries one structure response. The tests click the ribbon button and inspect either the
 * StructureSelectionDialog it opens or the messages collected by Answering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.DataStructures;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.DesignModel.StructureRepeaters;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
using Weltador.Application.ExcelReporter;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Weltador.Tests.Part015Server;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

// a run of its own (build.sh runs one process per namespace): the report context is static
namespace Weltador.Tests.Part015Slicer
{
    /// <summary>
    /// The ribbon's structure slicer on a report run from its cached result: the node picked in
    /// the dialog slices the structure repeater when the report is run again (no server call, the
    /// cached result is used).
    /// </summary>
    public class StructureSlicerTests : StartedWorkbook, IClassFixture<ReportServerFixture>
    {
        public StructureSlicerTests(ReportServerFixture fixture) : base(fixture)
        {
        }

        private static DsrdStructResponseNode Node(string id, string parent, string level)
        {
            // The description is set to the id, so the tree shows each node by its id, for example
            // NORTH.
            return new DsrdStructResponseNode { NodeId = id, NodeIdDescription = id, ParentNodeId = parent, LevelId = level };
        }

        /// <summary>
        /// The report as designed and run from its cached result: a row repeater over line 2 on the
        /// account structure (dynamic structure repeaters), whose structure TOTAL has the nodes
        /// NORTH and SOUTH below it.
        /// </summary>
        private IDesignSectionRepeater RunReportWithStructureRepeater()
        {
            var sheet = (Excel.Worksheet)workbook.Worksheets["Sheet1"];
            sheet.Activate();
            sheet.Range["A2"].Formula = "=IFSREPITEM(\"ACC.ACCOUNT\")";
            BrSystemTemplate.Instance.Mode = ReportMode.Design;
            var source = new DataSource("Accounts", 16);
            var factMap = new FactMap("Accounts", "ACC_FACT");
            source.Add(factMap);
            var dimension = new Dimension("Account", "ACC");
            factMap.Add(dimension);
            var account = new DimensionItem("Account", "ACC.ACCOUNT", Datatype.TypeString) { StructureItemType = StructureItemType.NodeItem };
            dimension.AddChild(account);
            BrSystemTemplate.Instance.DataSources.Add(source);
            // The indexer sets the entry even if the key already exists, where Add would throw.
            BrSystemTemplate.Instance.AllFactNames[source.LongId] = source;
            foreach (MetaDataItem item in new MetaDataItem[] { factMap, dimension, account })
            {
                BrSystemTemplate.Instance.AddMetaDataItem(item);
            }
            // UpdateSheets makes the report book pick up Sheet1, so the lookup below finds its
            // report sheet by name.
            BrDesignTemplate.Instance.UpdateSheets();
            IReportSheet reportSheet = BrDesignTemplate.Instance.ReportBook.ReportSheets.Single(s => s.SheetName == sheet.Name);
            var designRow = (IDesignRow)CoreUtil.CreateSerializableObject(typeof(IDesignRow), new DesignRowConstructorArgs(0, null, reportSheet.DesignSectionRows, 2, false, 2));
            reportSheet.DesignSectionRows.Add(designRow);
            IDesignSectionRepeater repeater = designRow.Repeaters[0];
            repeater.Field = account;
            repeater.StructureItem = account;
            repeater.StructureValue = "TOTAL";
            // Request identity 7 pairs the repeater with the structure response below, whose
            // RequestId is also 7.
            repeater.StructureRequestIdentity = 7;
            // With dynamic structure repeaters on, the run adds rows for the structure levels,
            // which the restored-design case below takes out again.
            designRow.SetDynamicStructureRepeatersUsed(true);
            reportSheet.DesignSectionRows.Calc();

            var response = new DsrdStructResponse { RequestId = 7, StructureItemId = "ACC.ACCOUNT", StructureItemValue = "TOTAL", StructureIdDescription = "Total" };
            // ParentLevelId chains ALL to REGION, and the nodes put NORTH and SOUTH under TOTAL,
            // giving the tree one root with two children.
            response.Levels.Add(new DsrdStructResponseLevel { LevelId = "ALL", LevelIdDescription = "All", ParentLevelId = "" });
            response.Levels.Add(new DsrdStructResponseLevel { LevelId = "REGION", LevelIdDescription = "Region", ParentLevelId = "ALL" });
            response.Nodes.Add(Node("TOTAL", null, "ALL"));
            response.Nodes.Add(Node("NORTH", "TOTAL", "REGION"));
            response.Nodes.Add(Node("SOUTH", "TOTAL", "REGION"));
            var dsrd = new Dsrd { TemplateId = "", MinMaxSeparator = "~~" };
            dsrd.XlrStructResponses.Add(response);
            BrExecutionTemplate.Instance.DsrdCache = dsrd;
            // Flagging the cache makes the run, and the refresh later, take their data from
            // DsrdCache. The controller's loader operations tie the run to the active workbook.
            BrStateUtil.DsrdCached = true;
            BrExecutionTemplate.Instance.ExecuteWithCachedDsrd(ReportController.ReportLoaderOperationsObject, null);
            return repeater;
        }

        [Fact]
        public void SelectedStructureNodeSlicesTheStructureRepeaterOnRefresh()
        {
            StartWorkbook("excel");
            IDesignSectionRepeater repeater = RunReportWithStructureRepeater();

            Ribbon<RibbonButton>("buttonStructureSlicer").PerformClick();

            // PerformClick returns while the dialog stays open, so the dialog is found among the
            // open forms; Single fails if none or several are open.
            Form dialog = System.Windows.Forms.Application.OpenForms.OfType<Weltador.Application.ExcelReporter.EndUserPane.StructureSelectionDialog>().Single();
            Control selector = dialog.Controls.Find("structureSelector1", true).Single();
            var tree = (TreeView)selector.Controls.Find("structureTreeView", true).Single();
            Assert.Equal(new[] { "TOTAL" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            // Picking NORTH and ticking node selection asks for that node alone, which the
            // SelectedNodeOnly assert confirms.
            tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "NORTH");
            ((CheckBox)selector.Controls.Find("checkBoxNodeSelection", true).Single()).Checked = true;
            // The report is run again from its cached result (the use-cache question answered yes).
            Answering(((Button)dialog.Controls.Find("buttonRefresh", true).Single()).PerformClick);
            dialog.Close();

            // The selection is stored in the report book under the repeater's id and carried onto
            // the repeater as NodeLevelValue with Node criteria.
            TreeSelection selection = BrDesignTemplate.Instance.ReportBook.StructureSelectionInfo[repeater.Id];
            Assert.Equal("NORTH", selection.SelectedNode);
            Assert.True(selection.SelectedNodeOnly);
            Assert.Equal("NORTH", repeater.NodeLevelValue);
            Assert.Equal(StructureRepeaterCriteria.Node, repeater.NodeCriteria);
        }

        [Fact]
        public void StructureSlicerIsRefusedOnceTheDesignIsRestored()
        {
            StartWorkbook("excel");
            // What a return to design leaves after a run: the rows added for the structure levels
            // were taken out of the design again.
            BrDesignTemplate.Instance.DynamicStructuresDesginRestored = true;

            // With the restored flag set, the button only shows the restored-design message and
            // opens no dialog.
            List<string> seen = Answering(Ribbon<RibbonButton>("buttonStructureSlicer").PerformClick);

            Assert.Contains(seen, s => s.Contains("The dynamic structure design has been restored."));
            Assert.Empty(System.Windows.Forms.Application.OpenForms.OfType<Weltador.Application.ExcelReporter.EndUserPane.StructureSelectionDialog>());
        }
    }
}
