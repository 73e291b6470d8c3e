/*
 * Drives the report engine on a temporary workbook file. The constructor writes a one-sheet
 * workbook with a title in A1 and two IFSREPITEM formulas on row 2. Open reopens that file through
 * the Open XML ExcelApplication, registers the host factory, the throwing error callback and the
 * parameter utility in BrExecutionContext, and then initializes the shared BrDesignTemplate. Most
 * tests then call DesignRegionRepeater to add metadata and a row design, and exercise one stage:
 * DSOD building, criteria parsing, write-back keys, DSRD reading, cached expansion, saving the
 * design, or range simplification. BrDesignTemplate, BrSystemTemplate and BrExecutionTemplate are
 * shared Instance objects, so Dispose releases their memory after each test that opened the
 * workbook.
 */
using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.DesignModel.Dsod;
using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Core.Operations;
using Weltador.Application.Br.Core.DesignModel.DataStructures;
using Weltador.Application.Br.Expansion;
using Weltador.Application.Br.Util.Common;
using System.Collections.Generic;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.Rendering;
using Xunit;
using OoxmlApplication = Weltador.Application.Br.ExcelInterface.Ooxml.ExcelApplication;

namespace Weltador.Tests.Part010
{
    /// <summary>
    /// The report engine (023 core, 001 generation, 020 expansion, 011 rendering) driven on a
    /// workbook file through the 007 Open XML implementation of the 022 interfaces. The test plays
    /// the headless host's part: it registers the Excel factory and error callback, then lets
    /// BrExecutionContext.InitContext find the engine's own initiators.
    /// </summary>
    public class ReportEngineTests : IDisposable
    {
        /// <summary>
        /// A new file name for each test instance keeps test runs from sharing a workbook; the
        /// .xlsx extension matches the package type created.
        /// </summary>
        private readonly string path = Path.Combine(Path.GetTempPath(), "br010_" + Guid.NewGuid().ToString("N") + ".xlsx");
        /// <summary>
        /// Set only by Open; Dispose uses null here to tell whether engine state was built and must
        /// be released.
        /// </summary>
        private SpreadsheetDocument document;
        private OoxmlApplication application;

        /// <summary>
        /// Hands the engine the one application built in Open every time it asks for Excel.
        /// </summary>
        private class Host : IExcelFactory
        {
            private readonly IExcelApplication app;
            public Host(IExcelApplication app) { this.app = app; }
            public IExcelApplication GetExcelApplication() { return app; }
            public string GetWeltadorBaReportVer() { return "1"; }
        }

        /// <summary>
        /// Throws on every reported message, warnings included, so an engine error fails the test
        /// where it happens instead of being logged and passed over.
        /// </summary>
        private class Errors : IErrorCallback
        {
            public void Report(string fullMsg, string message, string details, bool isWarning)
            {
                throw new Exception(fullMsg);
            }
        }

        /// <summary>
        /// Writes the smallest workbook the engine needs: a workbook part with one worksheet part,
        /// a sheet view, a book view, the Sheets entry and calculation properties.
        /// </summary>
        private static void CreateWorkbook(string file)
        {
            using (var doc = SpreadsheetDocument.Create(file, SpreadsheetDocumentType.Workbook))
            {
                var wbPart = doc.AddWorkbookPart();
                wbPart.Workbook = new Workbook();
                var wsPart = wbPart.AddNewPart<WorksheetPart>();
                var row = new Row { RowIndex = 1 };
                row.Append(new Cell { CellReference = "A1", DataType = CellValues.String, CellValue = new CellValue("Title") });
                var row2 = new Row { RowIndex = 2 };
                // The item ids in these formulas are the ids DesignRegionRepeater registers: the
                // region in A2 and the amount in B2.
                row2.Append(new Cell { CellReference = "A2", CellFormula = new CellFormula("IFSREPITEM(\"DIM_REGION.REGION\")") });
                row2.Append(new Cell { CellReference = "B2", CellFormula = new CellFormula("IFSREPITEM(\"SALES.AMOUNT\")") });
                // SheetViews is placed before SheetData because the worksheet schema fixes the
                // order of these children.
                wsPart.Worksheet = new Worksheet(new SheetViews(new SheetView { WorkbookViewId = 0U }), new SheetData(row, row2));
                // The workbook children are appended in the schema order bookViews, sheets,
                // calcPr; the Sheet entry links to the worksheet part through its relationship id.
                wbPart.Workbook.AppendChild(new BookViews(new WorkbookView { ActiveTab = 0U }));
                wbPart.Workbook.AppendChild(new Sheets(new Sheet { Id = wbPart.GetIdOfPart(wsPart), SheetId = 1, Name = "Report" }));
                wbPart.Workbook.AppendChild(new CalculationProperties { CalculationId = 191029U });
                wbPart.Workbook.Save();
            }
        }

        /// <summary>
        /// Can run twice in one test (the save-and-reload tests). RemoveAllFactories and
        /// RemoveContextObjects clear what an earlier call registered before the same kinds are set
        /// again.
        /// </summary>
        private void Open()
        {
            // Opened editable. Disposing the document writes changes back to the file, and the
            // reload tests rely on that.
            document = SpreadsheetDocument.Open(path, true);
            application = new OoxmlApplication(document, path);
            BrExecutionContext.RemoveAllFactories();
            BrExecutionContext.RemoveContextObjects();
            BrExecutionContext.SetFactory(typeof(IExcelFactory), new Host(application));
            BrExecutionContext.SetContextObject(typeof(IErrorCallback), new Errors());
            BrExecutionContext.SetParameterUtil(new ParameterUtil());
            RenderingDependencyLoader.Init();
            BrExecutionContext.InitContext();
            // ExecWb is assigned to the report book before Initialize gets the same workbook.
            BrDesignTemplate.Instance.ReportBook.ExecWb = application.ExecWb;
            BrDesignTemplate.Instance.Initialize(application, application.ExecWb);
        }

        /// <summary>
        /// Joins the column-A values of the hidden design sheet from row 1 to the last used row.
        /// That last row is used.Row + rows - 1, so a used range starting at row 3 with 2 rows
        /// reads rows 1 to 4. Empty cells add nothing, because Convert.ToString of null gives an
        /// empty string.
        /// </summary>
        private static string DesignText()
        {
            IExcelWorksheet sheet = BrDesignTemplate.Instance.DesignSerializedSheet;
            var used = sheet.UsedRange;
            return string.Concat(Enumerable.Range(1, used.Row + used.GetRowCount() - 1)
                .Select(r => Convert.ToString(sheet.GetRange(sheet.Cells(r, 1), sheet.Cells(r, 1)).Value2)));
        }

        /// <summary>
        /// Only writes the file; engine state is built later by Open, so each test chooses when,
        /// and how often, it opens the workbook.
        /// </summary>
        public ReportEngineTests()
        {
            CreateWorkbook(path);
        }

        public void Dispose()
        {
            // Without Open there is no engine state to release, only the file to delete.
            if (document != null)
            {
                // What the headless host does after each workbook: drop this thread's engine state.
                BrDesignTemplate.Instance.ReportBook.ReleaseMemory();
                BrSystemTemplate.Instance.ReleaseMemory();
                BrExecutionContext.Context.ReleaseMemory();
                // The engine memory is released before the document is closed; the file is deleted
                // in every case.
                document.Dispose();
            }
            File.Delete(path);
        }

        /// <summary>
        /// What the designer and the server's metadata give the engine: a fact map SALES with the
        /// dimension item REGION and the fact item AMOUNT, and on sheet Report a row design over
        /// line 2 with a repeater on REGION (A2 shows REGION, B2 shows AMOUNT).
        /// </summary>
        private IReportSheet DesignRegionRepeater()
        {
            // Design mode is set before any metadata or design rows are created.
            BrSystemTemplate.Instance.Mode = ReportMode.Design;
            var source = new DataSource("Sales", 1);
            var factMap = new FactMap("Sales", "SALES");
            source.Add(factMap);
            var dimension = new Weltador.Application.Br.Core.DesignModel.MetaDataModel.Dimension("Region", "DIM_REGION");
            factMap.Add(dimension);
            var region = new DimensionItem("Region", "DIM_REGION.REGION", Datatype.TypeString);
            dimension.AddChild(region);
            var amount = new FactItem("Amount", "SALES.AMOUNT", Datatype.TypeNumber);
            factMap.FactItems.AddChild(amount);
            // The source is registered both in DataSources and under its LongId in AllFactNames,
            // and each item below through AddMetaDataItem. Later lookups by id, such as
            // GetMetaDataItem in the write-back test, find them only through these calls.
            BrSystemTemplate.Instance.DataSources.Add(source);
            BrSystemTemplate.Instance.AllFactNames.Add(source.LongId, source);
            foreach (MetaDataItem item in new MetaDataItem[] { factMap, dimension, region, amount })
            {
                BrSystemTemplate.Instance.AddMetaDataItem(item);
            }

            // UpdateSheets builds the report sheets from the workbook. The assertion message lists
            // the report sheets and every worksheet with its visibility, to show why "Report" is
            // missing.
            BrDesignTemplate.Instance.UpdateSheets();
            IReportSheet sheet = BrDesignTemplate.Instance.ReportBook.ReportSheets.FirstOrDefault(s => s.SheetName == "Report");
            Assert.True(sheet != null, string.Join(",", BrDesignTemplate.Instance.ReportBook.ReportSheets.Select(s => s.SheetName)) + "|" + string.Join(",", application.ExecWb.WorkSheets.Cast<IExcelWorksheet>().Select(w => w.Name + ":" + w.Visible)));
            var designRow = (IDesignRow)CoreUtil.CreateSerializableObject(typeof(IDesignRow), new DesignRowConstructorArgs(0, null, sheet.DesignSectionRows, 2, false, 2));
            sheet.DesignSectionRows.Add(designRow);
            // A new design row comes with one repeater over its lines; the designer picks its item.
            designRow.Repeaters[0].Field = region;
            // Calc recomputes the section layout; the line-segment test reads "0-1" right after
            // this method returns.
            sheet.DesignSectionRows.Calc();
            return sheet;
        }

        [Fact]
        public void DsodOfARepeaterDesignGroupsByTheRepeatedItemAndAsksForTheFact()
        {
            Open();
            DesignRegionRepeater();
            List<IDataSetDefinitionGeneric> physicalSets = null;
            int setCount = 0;
            // Starts with a null set list and a count of zero. On a null result, the assertion
            // message lists every ErrorManager message with its location and item id.
            DesignDsodTemplate dsod = BrDesignTemplate.Instance.BuildDsodTemplate(ref physicalSets, false, ref setCount, BrExecutionTemplate.Instance, true, null);
            Assert.True(dsod != null, string.Join("; ", Weltador.Application.Br.Core.ErrorHandling.ErrorManager.ErrorMessages.Select(m => m.Message + "@" + m.Location.Type + "/" + m.Location.LocationTypeDetail + "/" + m.Location.RowIndex + "," + m.Location.ColIndex + "/" + m.Location.DataItemId)));
            // The one repeater and one fact item give exactly one set across all DSODs.
            DesignDsodSet set = Assert.Single(dsod.Dsods.SelectMany(d => d.Sets));
            Assert.Contains(set.Groupings, g => g.DimensionItemId == "DIM_REGION.REGION");
            Assert.Contains(set.DisplayItems, d => d.FactItemId == "SALES.AMOUNT");
        }

        [Fact]
        public void StructureWhoseRootLevelHasNoParentLevelIsRead()
        {
            Open();
            // RequestId 7 is also the key under which the structure is read back from
            // AnalyticalStructureSet.
            var response = new DsrdStructResponse { RequestId = 7, StructureItemId = "ACC.ACCOUNT", StructureItemValue = "TOTAL", StructureIdDescription = "Total" };
            // The root level ALL has a null ParentLevelId; REGION names ALL as its parent, and the
            // NORTH node hangs under TOTAL.
            response.Levels.Add(new DsrdStructResponseLevel { LevelId = "ALL", LevelIdDescription = "All", ParentLevelId = null });
            response.Levels.Add(new DsrdStructResponseLevel { LevelId = "REGION", LevelIdDescription = "Region", ParentLevelId = "ALL" });
            response.Nodes.Add(new DsrdStructResponseNode { NodeId = "TOTAL", NodeIdDescription = "Total", LevelId = "ALL" });
            response.Nodes.Add(new DsrdStructResponseNode { NodeId = "NORTH", NodeIdDescription = "North", ParentNodeId = "TOTAL", LevelId = "REGION" });
            var dsrd = new Dsrd();
            dsrd.XlrStructResponses.Add(response);
            Weltador.Application.Br.Generation.StructureControllerUtil.AnalyzeDsrdStructureResponse(dsrd);
            var structure = (Weltador.Application.Br.Core.DesignModel.AnalyticalStructure)BrDesignTemplate.Instance.AnalyticalStructureSet[7];
            // The level below ALL is found through REGION's parent link, which works even though
            // ALL has no parent of its own.
            Assert.Equal("REGION", Weltador.Application.Br.Generation.StructureControllerUtil.GetLevelBelow(structure, "ALL"));
        }

        [Fact]
        public void TwoSetsComparingAnItemWithTheSameAttributeAreCombined()
        {
            Open();
            DesignRegionRepeater();
            var code = new DimensionItem("Code", "DIM_REGION.CODE", Datatype.TypeString);
            BrSystemTemplate.Instance.AddMetaDataItem(code);
            var combined = new Weltador.Application.Br.Generation.BusinessObjects.CombinedCriteria();
            // The basic data filter is the Code item that both sets compare against.
            combined.SetBasicDataFilter(code);
            // Adds two identical sets, each with the row REGION "= DIM_REGION.CODE"; Build then
            // has to combine sets that compare an item with the same attribute.
            for (int i = 0; i < 2; i++)
            {
                var set = new Weltador.Application.Br.Generation.BusinessObjects.Criterias();
                set.Add((ICriteriaRow)CoreUtil.CreateSerializableObject(typeof(ICriteriaRow), new CriteriaRowConstructorArgs("DIM_REGION.REGION", "= DIM_REGION.CODE")));
                combined.Add(set);
            }
            Assert.True(combined.Build(null));
        }

        [Fact]
        public void AdvancedCriteriaWithNotBeforeAndOrInsideParenthesesParse()
        {
            Open();
            DesignRegionRepeater();
            foreach (string text in new[] { "NOT DIM_REGION.REGION = 'North' AND DIM_REGION.REGION = 'South'", "(NOT DIM_REGION.REGION = 'North')" })
            {
                var set = new Weltador.Application.Br.Generation.BusinessObjects.Criterias { UseAdvancedCriteria = true, AdvancedCriteria = text };
                Assert.True(set.NotifyChange(), text);
                // The expected text trims parentheses only at the ends: the second text prints as
                // "NOT DIM_REGION.REGION = 'North'", and the first prints unchanged.
                Assert.Equal(text.Trim('(', ')'), set.ToString());
            }
        }

        [Fact]
        public void AdvancedCriteriaKeepTheBracketsOfAnOrUnderAnAnd()
        {
            Open();
            DesignRegionRepeater();
            string text = "DIM_REGION.REGION = 'North' AND (DIM_REGION.REGION = 'South' OR DIM_REGION.REGION = 'East')";
            var set = new Weltador.Application.Br.Generation.BusinessObjects.Criterias { UseAdvancedCriteria = true, AdvancedCriteria = text };
            Assert.True(set.NotifyChange());
            // The parentheses around the OR are part of the expected output, because dropping them
            // would let AND bind tighter and change the meaning.
            Assert.Equal(text, set.ToString());
        }

        [Fact]
        public void RootLineSegmentsFollowADesignRowRemovedOrAddedAfterAnEarlierCalc()
        {
            Open();
            IReportSheet sheet = DesignRegionRepeater();
            var root = (Weltador.Application.Br.Generation.BusinessObjects.DesignSectionRoot)sheet.DesignSectionRows;
            // Formats each segment's first two entries as "start-end", joined with ";".
            Func<string> segments = () => string.Join(";", root.LineSegments.Select(s => s[0] + "-" + s[1]));
            Assert.Equal("0-1", segments());
            IDesignRow row = root.DesignRows.Single();
            // The designer's Remove Row, then the row made again.
            root.DesignRows.Remove(row);
            root.Calc();
            // With no design row left, the root has one segment "0-0".
            Assert.Equal("0-0", segments());
            root.DesignRows.Add(row);
            root.Calc();
            // Adding the same row object back and recalculating gives "0-1" again.
            Assert.Equal("0-1", segments());
        }

        [Fact]
        public void AdvancedCriteriaNotParsedYetOrNotParsingPrint()
        {
            Open();
            DesignRegionRepeater();
            var set = new Weltador.Application.Br.Generation.BusinessObjects.Criterias { UseAdvancedCriteria = true, AdvancedCriteria = "DIM_REGION.REGION = 'North'" };
            // Before NotifyChange has parsed it, ToString returns the raw text.
            Assert.Equal("DIM_REGION.REGION = 'North'", set.ToString());
            set = new Weltador.Application.Br.Generation.BusinessObjects.Criterias { UseAdvancedCriteria = true, AdvancedCriteria = "(DIM_REGION.REGION = 'North'" };
            // The unbalanced parenthesis makes NotifyChange fail, and the set then prints as
            // empty.
            Assert.False(set.NotifyChange());
            Assert.Equal("", set.ToString());
        }

        [Fact]
        public void GroupValuesSkipARowWithoutAnItem()
        {
            Open();
            DesignRegionRepeater();
            var set = new Weltador.Application.Br.Generation.BusinessObjects.Criterias();
            // A row built with no item comes first; it must be skipped rather than break the
            // collection of group values.
            set.Add((ICriteriaRow)CoreUtil.CreateSerializableObject(typeof(ICriteriaRow), new CriteriaRowConstructorArgs()));
            var north = (ICriteriaRow)CoreUtil.CreateSerializableObject(typeof(ICriteriaRow), new CriteriaRowConstructorArgs("DIM_REGION.REGION", "= 'North'"));
            // ParseRaw is called before the row is added, so its value "North" is available as a
            // group value.
            north.ParseRaw();
            set.Add(north);
            Assert.Equal(new object[] { "North" }, set.GetDataSetGroupValues("DIM_REGION.REGION").ToArray());
        }

        /// <summary>
        /// Two write-back groups, one with Region North and no Code, the other with no Region and
        /// Code North, are different groups.
        /// </summary>
        [Fact]
        public void WriteBackGroupsWithTheSameValueInDifferentKeyItemsHaveDifferentKeys()
        {
            Open();
            IReportSheet sheet = DesignRegionRepeater();
            // The Code item is registered so that GetMetaDataItem can find it below.
            BrSystemTemplate.Instance.AddMetaDataItem(new DimensionItem("Code", "DIM_REGION.CODE", Datatype.TypeString));
            // Builds two groups with the same two key items. The first has REGION = "North" and
            // CODE = null; the second has REGION = null and CODE = "North".
            var keys = new[] { "DIM_REGION.REGION", "DIM_REGION.CODE" }.Select(filled =>
            {
                var group = new Weltador.Application.Br.Generation.BusinessObjects.WriteBackGroup((Weltador.Application.Br.Generation.BusinessObjects.ReportSheet)sheet,
                    (Weltador.Application.Br.Generation.BusinessObjects.DesignSection)sheet.DesignSectionRows, (Weltador.Application.Br.Generation.BusinessObjects.DesignSection)sheet.DesignSectionColumns, "SALES");
                foreach (string id in new[] { "DIM_REGION.REGION", "DIM_REGION.CODE" })
                {
                    group.UniqueItems.Add(id);
                    group.OtherWritebackFields[id] = new Weltador.Application.Br.Core.DesignModel.KeyValue(BrSystemTemplate.Instance.GetMetaDataItem(id)) { UserValue = id == filled ? "North" : null };
                }
                return new Weltador.Application.Br.Generation.BusinessObjects.WriteBackGroupKey(group);
            }).ToList();
            // The two groups hold the same values {"North", null} in different items, so their
            // keys must differ.
            Assert.NotEqual(keys[0], keys[1]);
        }

        [Fact]
        public void ADisplayItemChangedInACloneOfTheDrillDownDesignLeavesTheSourceAsItWas()
        {
            // Runs without Open: the drill-down design classes need no workbook or context.
            var design = new Weltador.Application.Br.Core.DesignModel.DesignElements.DrillDownDesignItems();
            var item = new Weltador.Application.Br.Core.DesignModel.DesignElements.DrillDownDesignItem { DrillDownFromFactId = "SALES", Enabled = true };
            item.DrillDownItemList.Add("SALES.QTY", new Weltador.Application.Br.Core.DesignModel.DesignElements.DetailDisplayItem("SALES.QTY"));
            design.AddDrillDownDisplayItems(2, 2, item);
            // Changes a display item only in the clone. The source's item must still be enabled
            // afterwards, so Clone must copy the items and not share them.
            design.Clone().GetDrillDownDisplayItems(2, 2, false).DrillDownItemList["SALES.QTY"].Enabled = false;
            Assert.True(design.GetDrillDownDisplayItems(2, 2, false).DrillDownItemList["SALES.QTY"].Enabled);
        }

        /// <summary>
        /// A minimal loader that only exposes the workbook and application; its other steps do
        /// nothing, and ConstructDsrd reports success.
        /// </summary>
        private class Operations : IReportLoaderOperations
        {
            private readonly IExcelApplication app;
            public Operations(IExcelApplication app) { this.app = app; }
            public IExcelWorkbook Workbook => app.ExecWb;
            public IExcelApplication Application => app;
            public void InitContext() { }
            public bool ConstructDsrd() { return true; }
            public void PostProcessFixedSheets() { }
            public void PreProcessFixedSheets() { }
        }

        [Fact]
        public void CachedResultIsExpandedIntoOneLinePerRegionOnTheReportSheet()
        {
            Open();
            IReportSheet design = DesignRegionRepeater();
            BrDesignTemplate.Instance.GetHiddenSheet(design);
            string file = Path.ChangeExtension(path, ".dsrd.xml");
            // One Sum result set for set id 0, with item 1 as the region and item 2 as the amount,
            // and two rows: North 12.5 and South 7.
            File.WriteAllText(file,
                "<DSRD><TEMPLATE_ID></TEMPLATE_ID><DSOD_ID>0</DSOD_ID><MIN_MAX_SEPARATOR>~~</MIN_MAX_SEPARATOR><RESULT_SETS><DSRD_RESULT_SET>" +
                "<RESULT_SET_ID>1</RESULT_SET_ID><SET_ID>0</SET_ID><RESULT_CATEGORY>Sum</RESULT_CATEGORY><RESULT_ITEMS>" +
                "<DSRD_RESULT_ITEM><ITEM_NO>1</ITEM_NO><DIMENSION_ITEM_ID>DIM_REGION.REGION</DIMENSION_ITEM_ID></DSRD_RESULT_ITEM>" +
                "<DSRD_RESULT_ITEM><ITEM_NO>2</ITEM_NO><FACT_ITEM_ID>SALES.AMOUNT</FACT_ITEM_ID></DSRD_RESULT_ITEM></RESULT_ITEMS><RESULT_ROWS>" +
                "<DSRD_RESULT_ROW><ROW_ID>1</ROW_ID><RESULT_VALUES><DSRD_RESULT_VALUE><ITEM_NO>1</ITEM_NO><VALUE>North</VALUE></DSRD_RESULT_VALUE>" +
                "<DSRD_RESULT_VALUE><ITEM_NO>2</ITEM_NO><VALUE>12.5</VALUE></DSRD_RESULT_VALUE></RESULT_VALUES></DSRD_RESULT_ROW>" +
                "<DSRD_RESULT_ROW><ROW_ID>2</ROW_ID><RESULT_VALUES><DSRD_RESULT_VALUE><ITEM_NO>1</ITEM_NO><VALUE>South</VALUE></DSRD_RESULT_VALUE>" +
                "<DSRD_RESULT_VALUE><ITEM_NO>2</ITEM_NO><VALUE>7</VALUE></DSRD_RESULT_VALUE></RESULT_VALUES></DSRD_RESULT_ROW>" +
                "</RESULT_ROWS><NUMBER_OF_ROWS>2</NUMBER_OF_ROWS></DSRD_RESULT_SET></RESULT_SETS></DSRD>");
            try
            {
                // The parsed result is kept in DsrdCache. The file is deleted in the finally block
                // even if reading it throws.
                BrExecutionTemplate.Instance.DsrdCache = ((IDsrdUtil)BrExecutionContext.GetContextObject(typeof(IDsrdUtil))).CreateDsrd(file);
            }
            finally
            {
                File.Delete(file);
            }

            // The designer's run: executed from design mode with the result the server sent.
            BrExecutionTemplate.Instance.ExecuteWithCachedDsrd(new Operations(application), null);
            IExcelWorksheet sheet = application.ExecWb.GetWorkSheet("Report");
            // Formula comes back as an enumerable for the one-cell range, and Single takes its
            // only element.
            Func<int, int, object> formula = (r, c) => ((System.Collections.IEnumerable)sheet.GetRange(sheet.Cells(r, c), sheet.Cells(r, c)).Formula).Cast<object>().Single();
            Assert.Equal("=\"North\"", formula(2, 1));
            Assert.Equal("=12.5", formula(2, 2));
            Assert.Equal("=\"South\"", formula(3, 1));
            Assert.Equal("=7", formula(3, 2));
        }

        [Fact]
        public void DesignSavedToHiddenSheetLoadsAndSavesBackUnchanged()
        {
            Open();
            BrSystemTemplate.Instance.Mode = ReportMode.Design;
            // Writes the design to the hidden serialized sheet, and DesignText snapshots it.
            BrDesignTemplate.Instance.SaveReport(BrDesignTemplate.Instance.DesignSerializedSheet, "design", ExcelFileVersion.XLS2003, null);
            string saved = DesignText();
            Assert.False(string.IsNullOrEmpty(saved));
            // Disposing saves the file and closes it, so the next Open reads the saved design from
            // disk.
            document.Dispose();

            Open();
            Assert.Equal(saved, DesignText());
            // After the reload shows the same text, LoadReport and a second save must reproduce it
            // exactly, which proves the round trip.
            Assert.True(BrDesignTemplate.Instance.LoadReport(null, false));
            BrDesignTemplate.Instance.SaveReport(BrDesignTemplate.Instance.DesignSerializedSheet, "design", ExcelFileVersion.XLS2003, null);
            Assert.Equal(saved, DesignText());
        }

        [Fact]
        public void SheetQualifiedNameAlsoKeptOnItsSheetLoadsOnce()
        {
            Open();
            BrSystemTemplate.Instance.Mode = ReportMode.Design;
            BrDesignTemplate.Instance.UpdateSheets();
            // The same range is kept both on the sheet as "Total" and at book level as
            // "Report!Total".
            BrDesignTemplate.Instance.ReportBook.GetReportSheet("Report").DesignModeRanges.Add("Total", "='Report'!$B$2");
            BrDesignTemplate.Instance.ReportBook.DesignModeRanges.Add("Report!Total", "='Report'!$B$2");
            BrDesignTemplate.Instance.SaveReport(BrDesignTemplate.Instance.DesignSerializedSheet, "design", ExcelFileVersion.XLS2003, null);
            document.Dispose();

            Open();
            Assert.True(BrDesignTemplate.Instance.LoadReport(null, false));
            // After reload, the sheet has one "Total" entry with the original reference.
            // LoadReport returning true shows the duplicate did not fail the load.
            Assert.Equal("='Report'!$B$2", BrDesignTemplate.Instance.ReportBook.GetReportSheet("Report").DesignModeRanges["Total"]);
        }

        [Fact]
        public void DsrdResultFileIsReadIntoResultSetsRowsAndValues()
        {
            Open();
            string file = Path.ChangeExtension(path, ".dsrd.xml");
            File.WriteAllText(file,
                "<DSRD><TEMPLATE_ID>T1</TEMPLATE_ID><DSOD_ID>7</DSOD_ID><RESULT_SETS><DSRD_RESULT_SET>" +
                "<RESULT_SET_ID>1</RESULT_SET_ID><SET_ID>3</SET_ID><RESULT_CATEGORY>Sum</RESULT_CATEGORY>" +
                "<RESULT_ITEMS><DSRD_RESULT_ITEM><ITEM_NO>1</ITEM_NO><DIMENSION_ITEM_ID>REGION</DIMENSION_ITEM_ID></DSRD_RESULT_ITEM>" +
                "<DSRD_RESULT_ITEM><ITEM_NO>2</ITEM_NO><FACT_ITEM_ID>AMOUNT</FACT_ITEM_ID></DSRD_RESULT_ITEM></RESULT_ITEMS>" +
                "<RESULT_ROWS><DSRD_RESULT_ROW><ROW_ID>1</ROW_ID><RESULT_VALUES>" +
                "<DSRD_RESULT_VALUE><ITEM_NO>1</ITEM_NO><VALUE>North</VALUE></DSRD_RESULT_VALUE>" +
                "<DSRD_RESULT_VALUE><ITEM_NO>2</ITEM_NO><VALUE>12.5</VALUE></DSRD_RESULT_VALUE></RESULT_VALUES></DSRD_RESULT_ROW>" +
                "<DSRD_RESULT_ROW><ROW_ID>2</ROW_ID><RESULT_VALUES><DSRD_RESULT_VALUE><ITEM_NO>1</ITEM_NO><VALUE/></DSRD_RESULT_VALUE>" +
                "</RESULT_VALUES></DSRD_RESULT_ROW></RESULT_ROWS><NUMBER_OF_ROWS>2</NUMBER_OF_ROWS></DSRD_RESULT_SET></RESULT_SETS></DSRD>");
            try
            {
                Dsrd dsrd = ((IDsrdUtil)BrExecutionContext.GetContextObject(typeof(IDsrdUtil))).CreateDsrd(file);
                Assert.Equal("T1", dsrd.TemplateId);
                // DsodId is read as a long.
                Assert.Equal(7L, dsrd.DsodId);
                DsrdResultSet set = Assert.Single(dsrd.ResultSets);
                // ResultItems is zero-based, so index 1 is item 2, the amount.
                Assert.Equal("AMOUNT", set.ResultItems[1].FactItemId);
                Assert.Equal(2, set.ResultRows.Count);
                Assert.Equal("12.5", set.ResultRows[0].ResultValues[1].Value);
                // An empty VALUE element reads as an empty string; the second row has only that
                // one value.
                Assert.Equal(string.Empty, set.ResultRows[1].ResultValues[0].Value);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void EmptyRowListOfAResultSetLeavesItsFieldsAndTheNextSetRead()
        {
            Open();
            string file = Path.ChangeExtension(path, ".dsrd.xml");
            File.WriteAllText(file,
                "<DSRD><DSOD_ID>7</DSOD_ID><RESULT_SETS><DSRD_RESULT_SET><RESULT_SET_ID>1</RESULT_SET_ID><RESULT_ROWS/>" +
                "<TOO_MANY_ROWS>true</TOO_MANY_ROWS><NUMBER_OF_ROWS>0</NUMBER_OF_ROWS></DSRD_RESULT_SET>" +
                "<DSRD_RESULT_SET><RESULT_SET_ID>2</RESULT_SET_ID></DSRD_RESULT_SET></RESULT_SETS></DSRD>");
            try
            {
                Dsrd dsrd = ((IDsrdUtil)BrExecutionContext.GetContextObject(typeof(IDsrdUtil))).CreateDsrd(file);
                Assert.Equal(new[] { 1L, 2L }, dsrd.ResultSets.Select(s => s.ResultSetId));
                Assert.True(dsrd.ResultSets[0].TooManyRows);
                Assert.Empty(dsrd.ResultSets[0].ResultRows);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ExpandedCellsAreJoinedIntoRectanglesAndMappedBackToTheReportSheet()
        {
            Open();
            // Cast to the concrete ReportExpandUtil to reach its range helpers.
            var util = (ReportExpandUtil)BrExecutionContext.GetContextObject(typeof(IReportExpandUtil));
            // CellRef takes a zero-based row, then a column. The four cells at rows and columns
            // 0-1 join into A1:B2, and (4,3) becomes D5.
            var cells = new List<CellRef> { new CellRef(0, 0), new CellRef(1, 0), new CellRef(0, 1), new CellRef(1, 1), new CellRef(4, 3) };
            string sep = util.Listseperator;
            Assert.Equal("A1:B2" + sep + "D5", util.GetSimplifiedRangeString(cells));
            // A1 to A100 joined with a one-character separator is 391 characters long, which is
            // over the 255 limit and forces a split.
            string many = string.Join(sep, Enumerable.Range(1, 100).Select(r => "A" + r));
            List<string> pieces = util.MakeShortRanges(many);
            Assert.True(pieces.Count > 1);
            Assert.All(pieces, p => Assert.True(p.Length <= 255));
            // Joining the pieces with the separator must give back the input, so splits happen
            // only at separators.
            Assert.Equal(many, string.Join(sep, pieces));
        }
    }
}
