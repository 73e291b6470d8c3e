using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Weltador.Application.Br.Authenticator;
using Weltador.Application.Br.Authenticator.Enumerations;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
using Weltador.Application.Br.Core.Operations;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.Server.BrClientWritebackHandler;
using Weltador.Application.Br.Server.Impl;
using Weltador.Application.ExcelReporter;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Weltador.Stubs.AppServer;
using Weltador.Stubs.SignIn;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

// a run of its own (build.sh runs one process per namespace): the report it runs leaves the shared report context set up
namespace Weltador.Tests.Part015Writeback
{
    /// <summary>
    /// Write-back from the end user's write-back pane: a report with a writeback cell is run from a
    /// cached result, the user changes a value in the sheet, collects the sets and commits them to the
    /// application server stand-in. The test begins behind the log-on: the session is signed in at the
    /// sign-in stand-in with the write-back grants.
    /// </summary>
    public class WritebackTests : IDisposable
    {
        readonly AppServer appServer;
        readonly SignInServer signIn;
        /// <summary>
        /// Result file for the cached run; a fresh GUID per instance keeps parallel runs apart, and
        /// Dispose deletes it.
        /// </summary>
        readonly string dsrdFile = Path.Combine(Path.GetTempPath(), "weltador-015-wb-" + Guid.NewGuid().ToString("N") + ".xml");

        /// <summary>
        /// Minimal loader hooks handed to ExecuteWithCachedDsrd: it supplies the workbook and
        /// application, and the remaining hooks do nothing because the context and design are
        /// already built by RunReport before the run.
        /// </summary>
        private class Operations : IReportLoaderOperations
        {
            private readonly IExcelApplication app;
            public Operations(IExcelApplication app) { this.app = app; }
            /// <summary>
            /// Read on each access, so it returns whatever ExecWb RunReport assigned just before
            /// the run.
            /// </summary>
            public IExcelWorkbook Workbook => app.ExecWb;
            public IExcelApplication Application => app;
            public void InitContext() { }
            /// <summary>
            /// Returning true reports the result as constructed; the result itself comes from the
            /// DSRD cache set before the run.
            /// </summary>
            public bool ConstructDsrd() { return true; }
            public void PostProcessFixedSheets() { }
            public void PreProcessFixedSheets() { }
        }

        /// <summary>
        /// Builds the signed-in state that a user would reach after logging on, so the tests can
        /// call the write-back service without a log-on dialog.
        /// </summary>
        public WritebackTests()
        {
            ServerImplDependencyLoader.Init();
            appServer = AppServer.Start(0);
            signIn = SignInServer.Start(0, "weltador", appServer.Url);
            signIn.AddUser("alice", "pw");
            // Three levels of grant: the service itself, then each write-back entity with no named
            // operation, then the PerformWriteback action on the collection, which the commit in
            // the first test calls.
            signIn.Grant("alice", "BrClientWritebackHandler");
            foreach (var entity in new[] { "XlrWbCollection", "XlrWbFact", "XlrWbSet", "XlrWbRow", "XlrWbItem", "XlrWbContent" })
            {
                signIn.Grant("alice", "BrClientWritebackHandler", "", entity);
            }
            signIn.Grant("alice", "BrClientWritebackHandler", "PerformWriteback", "XlrWbCollection");
            // Basic authentication against the sign-in URL; the credentials must match the user
            // added above, or Authenticate fails and the constructor throws.
            var session = new SessionContext(AuthTypeEnum.Basic, EndpointTypeEnum.Main, new Uri(signIn.Url), "v1");
            session.SetSessionProperty(SessionPropertyNamesEnum.Username, "alice");
            session.SetSessionProperty(SessionPropertyNamesEnum.Password, "pw");
            session.AuthenticationService.Authenticate();
            // The accessor is reached by reflection: its Instance property is static and
            // non-public, and SessionContext is set on that one instance, so every server call the
            // add-in makes in these tests uses this session.
            Type accessor = typeof(ReportController).Assembly.GetType("Weltador.Application.ExcelReporter.ServerAccess.ServerAccessor");
            accessor.GetProperty("SessionContext").SetValue(accessor.GetProperty("Instance", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null), session);
        }

        /// <summary>
        /// Undoes the constructor in reverse: first the session is cleared from the accessor, then
        /// the static report, system and execution state are released, and only then are the
        /// servers stopped and the result file deleted.
        /// </summary>
        public void Dispose()
        {
            Type accessor = typeof(ReportController).Assembly.GetType("Weltador.Application.ExcelReporter.ServerAccess.ServerAccessor");
            accessor.GetProperty("SessionContext").SetValue(accessor.GetProperty("Instance", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null), null);
            BrDesignTemplate.Instance.ReportBook.ReleaseMemory();
            BrSystemTemplate.Instance.ReleaseMemory();
            BrExecutionContext.Context.ReleaseMemory();
            signIn.Stop();
            appServer.Stop();
            File.Delete(dsrdFile);
        }

        /// <summary>
        /// The report as designed and run: a row repeater on the region over line 2, the amount in B2
        /// made a writeback cell, and the server's result North 12.5, South 7 expanded into the sheet.
        /// </summary>
        private static Excel.Worksheet RunReport(string dsrdFile)
        {
            // Each run starts its own Excel application and workbook; the sheet is renamed
            // "Report", and the write-back references checked later are built from that name, such
            // as Report!B3.
            var excel = new Excel.Application();
            Excel.Workbook book = excel.Workbooks.Add();
            var sheet = (Excel.Worksheet)book.Worksheets[1];
            sheet.Name = "Report";
            sheet.Range["A2"].Formula = "=IFSREPITEM(\"WB_REGION.REGION\")";
            sheet.Range["B2"].Formula = "=IFSREPITEM(\"WB_SALES.AMOUNT\")";
            // The execution context is static and shared, so its factories and context objects are
            // cleared and set up again before InitContext; leftovers from an earlier run would
            // otherwise serve this one.
            ReportController.Application = excel;
            ReportController.LoadTranslations();
            BrExecutionContext.RemoveAllFactories();
            BrExecutionContext.RemoveContextObjects();
            BrExecutionContext.SetFactory(typeof(IExcelFactory), new ExcelFactory(), false);
            BrExecutionContext.SetParameterUtil(new ParameterUtil());
            Weltador.Application.Br.Rendering.RenderingDependencyLoader.Init();
            BrExecutionContext.InitContext();
            IExcelApplication app = BrSystemTemplate.Instance.ExcelApplication;
            // The workbook is wrapped once, and the same wrapper is handed to the report book and
            // to Initialize so all three refer to one workbook.
            app.ExecWb = new Weltador.Application.Br.ExcelInterface.Vsto.ExcelWorkbook(book);
            BrDesignTemplate.Instance.ReportBook.ExecWb = app.ExecWb;
            BrDesignTemplate.Instance.Initialize(app, app.ExecWb);

            // Metadata and the design are built in design mode; the cached run below then expands
            // them.
            BrSystemTemplate.Instance.Mode = ReportMode.Design;
            var source = new DataSource("Sales", 15);
            // Write-back has to be allowed on the fact map, the region marked as the key item and
            // the amount as mandatory; the write-back item set on B2 below uses this amount and
            // fact map.
            var factMap = new FactMap("Sales", "WB_SALES") { WriteBackSupported = true };
            source.Add(factMap);
            var dimension = new Weltador.Application.Br.Core.DesignModel.MetaDataModel.Dimension("Region", "WB_REGION");
            factMap.Add(dimension);
            var region = new DimensionItem("Region", "WB_REGION.REGION", Datatype.TypeString) { WriteBackType = Writebacktype.KeyItem };
            dimension.AddChild(region);
            var amount = new FactItem("Amount", "WB_SALES.AMOUNT", Datatype.TypeNumber) { WriteBackType = Writebacktype.Mandatory };
            factMap.FactItems.AddChild(amount);
            BrSystemTemplate.Instance.DataSources.Add(source);
            // The source is registered twice: in the list of data sources and by its LongId in the
            // fact-name lookup.
            BrSystemTemplate.Instance.AllFactNames.Add(source.LongId, source);
            // Each item is registered in the system template, which later lets CacheTransactions
            // look the region and amount up by their ids.
            foreach (MetaDataItem item in new MetaDataItem[] { factMap, dimension, region, amount })
            {
                BrSystemTemplate.Instance.AddMetaDataItem(item);
            }
            // UpdateSheets makes the report sheet known to the report book, which the Single
            // lookup below needs.
            BrDesignTemplate.Instance.UpdateSheets();
            IReportSheet reportSheet = BrDesignTemplate.Instance.ReportBook.ReportSheets.Single(s => s.SheetName == "Report");
            var designRow = (IDesignRow)CoreUtil.CreateSerializableObject(typeof(IDesignRow), new DesignRowConstructorArgs(0, null, reportSheet.DesignSectionRows, 2, false, 2));
            reportSheet.DesignSectionRows.Add(designRow);
            // The design row's first repeater gets the region, so each result row becomes one
            // Excel row: North on row 2, South on row 3.
            designRow.Repeaters[0].Field = region;
            reportSheet.DesignSectionRows.Calc();
            // Row 2, column 2 is B2, the amount cell; it becomes a write-back item for the amount
            // of the Sales fact map.
            reportSheet.GetWriteBackItem(2, 2, true).Set(amount, factMap, false, null);
            BrDesignTemplate.Instance.ReportBook.AllowAllWriteback = true;
            // Creates the hidden design sheet for the report sheet, as a designed report has
            // before it runs.
            BrDesignTemplate.Instance.GetHiddenSheet(reportSheet);

            // Result set 1 has item 1 for the region and item 2 for the amount, and two rows:
            // North 12.5 and South 7. Expanded, they fill A2:B3, and the tests read South in A3
            // and the amounts in B2 and B3.
            File.WriteAllText(dsrdFile,
                "<DSRD><TEMPLATE_ID></TEMPLATE_ID><DSOD_ID>0</DSOD_ID><MIN_MAX_SEPARATOR>~~</MIN_MAX_SEPARATOR><RESULT_SETS><DSRD_RESULT_SET>" +
                "<RESULT_SET_ID>1</RESULT_SET_ID><SET_ID>0</SET_ID><RESULT_CATEGORY>Sum</RESULT_CATEGORY><RESULT_ITEMS>" +
                "<DSRD_RESULT_ITEM><ITEM_NO>1</ITEM_NO><DIMENSION_ITEM_ID>WB_REGION.REGION</DIMENSION_ITEM_ID></DSRD_RESULT_ITEM>" +
                "<DSRD_RESULT_ITEM><ITEM_NO>2</ITEM_NO><FACT_ITEM_ID>WB_SALES.AMOUNT</FACT_ITEM_ID></DSRD_RESULT_ITEM></RESULT_ITEMS><RESULT_ROWS>" +
                "<DSRD_RESULT_ROW><ROW_ID>1</ROW_ID><RESULT_VALUES><DSRD_RESULT_VALUE><ITEM_NO>1</ITEM_NO><VALUE>North</VALUE></DSRD_RESULT_VALUE>" +
                "<DSRD_RESULT_VALUE><ITEM_NO>2</ITEM_NO><VALUE>12.5</VALUE></DSRD_RESULT_VALUE></RESULT_VALUES></DSRD_RESULT_ROW>" +
                "<DSRD_RESULT_ROW><ROW_ID>2</ROW_ID><RESULT_VALUES><DSRD_RESULT_VALUE><ITEM_NO>1</ITEM_NO><VALUE>South</VALUE></DSRD_RESULT_VALUE>" +
                "<DSRD_RESULT_VALUE><ITEM_NO>2</ITEM_NO><VALUE>7</VALUE></DSRD_RESULT_VALUE></RESULT_VALUES></DSRD_RESULT_ROW>" +
                "</RESULT_ROWS><NUMBER_OF_ROWS>2</NUMBER_OF_ROWS></DSRD_RESULT_SET></RESULT_SETS></DSRD>");
            // The file is read into the DSRD cache, and the run takes its data from there instead
            // of querying the server.
            BrExecutionTemplate.Instance.DsrdCache = ((IDsrdUtil)BrExecutionContext.GetContextObject(typeof(IDsrdUtil))).CreateDsrd(dsrdFile);
            BrExecutionTemplate.Instance.ExecuteWithCachedDsrd(new Operations(app), null);
            // Looked up again by name in the same workbook after the run, where the expanded
            // values now are.
            return (Excel.Worksheet)book.Worksheets["Report"];
        }

        /// <summary>
        /// WinForms creates native handles lazily; reading Handle on every control down the tree
        /// makes them exist before the pane's tool-strip buttons are clicked.
        /// </summary>
        private static void CreateHandles(Control control)
        {
            IntPtr handle = control.Handle;
            foreach (Control child in control.Controls)
            {
                CreateHandles(child);
            }
        }

        /// <summary>
        /// End-to-end commit: South's amount in B3 goes from 7 to 9, the pane collects the changed
        /// sets and then commits them, and the server's write-back collection is checked.
        /// </summary>
        [Fact]
        public void ChangedValueIsCollectedAndWrittenBackFromTheWritebackPane()
        {
            Excel.Worksheet sheet = RunReport(dsrdFile);
            Assert.Equal("South", Convert.ToString(sheet.Range["A3"].Value2));

            using (var host = new Form())
            {
                var pane = new WriteBackForm { Dock = DockStyle.Fill };
                host.Controls.Add(pane);
                host.Show();
                CreateHandles(host);

                sheet.Range["B3"].Value2 = 9.0;
                ToolStrip toolStrip = (ToolStrip)pane.Controls.Find("headerToolStrip", true).Single();
                // Collecting must come first, since the commit sends the sets gathered here.
                toolStrip.Items["toolStripButtonCollectDataSets"].PerformClick();
                toolStrip.Items["toolStripButtonCollectiveWriteback"].PerformClick();
            }

            var container = new DefaultContainer(new Uri(appServer.Url + "main/ifsapplications/projection/v1/BrClientWritebackHandler.svc"));
            // One collection on the server after a single commit, marked Processed as the amount
            // rule accepts 9.
            XlrWbCollection collection = container.XlrWbCollectionSet.ToList().Single();
            Assert.Equal(XlrWriteBackStatus.Processed, collection.ProcessStatus);
            // The write-back file is stored in parts; they are joined in PartNo order to restore
            // it before the change to Report!B3 is searched for.
            string content = string.Concat(container.XlrWbContentSet.ToList().Where(c => c.CollectionId == collection.CollectionId).OrderBy(c => c.PartNo).Select(c => c.WbFile));
            Assert.Contains("reference=\"Report!B3\"><value new=\"9\"", content);
        }

        /// <summary>
        /// A new North row in the insert dialog, whose design row also repeats two server-generated
        /// items: the dialog fills those with temporary values.
        /// </summary>
        [Fact]
        public void InsertedRowGetsTemporaryValuesForItemsGeneratedOnTheServer()
        {
            RunReport(dsrdFile);
            IReportSheet reportSheet = BrDesignTemplate.Instance.ReportBook.ReportSheets.Single(s => s.SheetName == "Report");
            // North's row; under its region the design row repeats a line number and a note, both generated on the server.
            IReportSectionGroup north = reportSheet.GetReportSectionPerExcelRow(2, DesignType.DesignRows);
            var designRow = (Weltador.Application.Br.Generation.BusinessObjects.DesignRow)((IDesignSectionRepeater)north.Definition).DesignRow;
            var lineNo = new DimensionItem("Line", "WB_REGION.LINE_NO", Datatype.TypeNumber) { WbValGenInServer = true };
            var note = new FactItem("Note", "WB_SALES.NOTE", Datatype.TypeString) { WbValGenInServer = true };
            // Levels continue after the region's repeater: the line number gets level 2 and the
            // note level 3.
            int level = 2;
            foreach (MetaDataItem item in new MetaDataItem[] { lineNo, note })
            {
                BrSystemTemplate.Instance.AddMetaDataItem(item);
                designRow.Repeaters.Add(new Weltador.Application.Br.Generation.BusinessObjects.DesignSectionRepeater(2, 2) { MLevel = level++, MDesignRow = designRow, Field = item });
            }

            using (var dialog = new Weltador.Application.ExcelReporter.Writeback.WriteBackInsertNewValues(north))
            {
                dialog.Show();
                ((Button)dialog.Controls.Find("buttonOk", true).Single()).PerformClick();
            }

            // The last repeater's list holds a single new row, in repeater order: region North,
            // then the line number and note, each asserted as a negative temporary value; the
            // note's comes back as a string holding a number.
            System.Collections.ArrayList row = (System.Collections.ArrayList)designRow.Repeaters.Last().WbNewRowValueList.Cast<object>().Single();
            Assert.Equal("North", row[0]);
            Assert.True((double)row[1] < 0);
            Assert.True(double.Parse((string)row[2]) < 0);
        }

        /// <summary>
        /// The transaction rows a run that skips the group by caches for the write-back cell B2, as its
        /// transactions window reads them: rows of region, amount and note, the cell showing the given item.
        /// </summary>
        private static IDataSet CacheTransactions(IReportSheet reportSheet, string displayItemId, params object[][] rows)
        {
            var note = new FactItem("Note", "WB_SALES.NOTE", Datatype.TypeString) { WriteBackType = Writebacktype.Mandatory };
            BrSystemTemplate.Instance.AddMetaDataItem(note);
            var set = new Weltador.Application.Br.Generation.BusinessObjects.DataSetGen(1, DatasetType.Transaction);
            set.AddField(BrSystemTemplate.Instance.GetMetaDataItem("WB_REGION.REGION"), 0);
            set.AddField(BrSystemTemplate.Instance.GetMetaDataItem("WB_SALES.AMOUNT"), 1);
            set.AddField(note, 2);
            var key = new Weltador.Application.Br.Generation.BusinessObjects.WritebackTransactionCellKey { WritebackItemCellKey = new CellKey(2, 2), EndUserCellKey = new CellKey(2, 2), DataSetId = 1, DisplayItemId = displayItemId };
            foreach (object[] row in rows)
            {
                set.AddRow(row, WritebackRowCrud.Update);
                key.Rows.Add(set.RowCount - 1, 1);
            }
            BrExecutionTemplate.Instance.CachedDataSets[1] = set;
            reportSheet.WritebackTransactionCellKeys.Add(key);
            return set;
        }

        /// <summary>
        /// The data set behind B2 is still cached, but the cell is no longer a write-back item, so
        /// loading its transactions is refused.
        /// </summary>
        [Fact]
        public void TransactionsWindowIsRefusedForACellWhoseWriteBackWasTakenOff()
        {
            Excel.Worksheet sheet = RunReport(dsrdFile);
            IReportSheet reportSheet = BrDesignTemplate.Instance.ReportBook.ReportSheets.Single(s => s.SheetName == "Report");
            CacheTransactions(reportSheet, "WB_SALES.AMOUNT", new object[] { "North", 12.5, "" });
            reportSheet.WriteBackItems.Remove(new CellKey(2, 2));

            using (var window = new Weltador.Application.ExcelReporter.Writeback.WritebackTransactions())
            {
                window.Show();
                Assert.False(window.LoadTransationEntries(reportSheet, sheet.Range["B2"]));
            }
        }

        /// <summary>
        /// Of North's two rows, the second was deleted at the last write-back, so the grid shows
        /// one. After Add and Populate there is still one row and B2 keeps the first row's 12.5,
        /// with the deleted 4.0 not brought back.
        /// </summary>
        [Fact]
        public void UndoInTheTransactionsWindowKeepsRowsDeletedAtTheLastWriteBackHidden()
        {
            Excel.Worksheet sheet = RunReport(dsrdFile);
            IReportSheet reportSheet = BrDesignTemplate.Instance.ReportBook.ReportSheets.Single(s => s.SheetName == "Report");
            // North's second row was deleted and written back.
            IDataSet set = CacheTransactions(reportSheet, "WB_SALES.AMOUNT", new object[] { "North", 12.5, "" }, new object[] { "North", 4.0, "" });
            set.Rows[1].PreviousWritebackRowCrud = WritebackRowCrud.Delete;

            using (var window = new Weltador.Application.ExcelReporter.Writeback.WritebackTransactions())
            {
                window.Show();
                window.LoadTransationEntries(reportSheet, sheet.Range["B2"]);
                var grid = (DataGridView)window.Controls.Find("dataGridViewTransations", true).Single();
                Assert.Equal(1, grid.RowCount);
                ((Button)window.Controls.Find("buttonAdd", true).Single()).PerformClick();
                ((Button)window.Controls.Find("buttonPopulate", true).Single()).PerformClick();
                Assert.Equal(1, grid.RowCount);
                Assert.Equal(12.5, sheet.Range["B2"].Value2);
            }
        }

        /// <summary>
        /// The cell shows the note, a text item; its only row was created in the window and not
        /// written back, so deleting it leaves no row, and B2 becomes empty.
        /// </summary>
        [Fact]
        public void DeletingTheOnlyNewRowOfACellShowingTextEmptiesTheCell()
        {
            Excel.Worksheet sheet = RunReport(dsrdFile);
            IReportSheet reportSheet = BrDesignTemplate.Instance.ReportBook.ReportSheets.Single(s => s.SheetName == "Report");
            // B2 shows the note of its one row, a row added in the window before and not yet written back.
            IDataSet set = CacheTransactions(reportSheet, "WB_SALES.NOTE", new object[] { "North", 3.0, "first" });
            set.Rows[0].WritebackRowCrud = WritebackRowCrud.Create;

            using (var window = new Weltador.Application.ExcelReporter.Writeback.WritebackTransactions())
            {
                window.Show();
                window.LoadTransationEntries(reportSheet, sheet.Range["B2"]);
                var grid = (DataGridView)window.Controls.Find("dataGridViewTransations", true).Single();
                grid.Rows[0].Selected = true;
                ((Button)window.Controls.Find("buttonDelete", true).Single()).PerformClick();
                Assert.Equal(0, grid.RowCount);
                Assert.Equal("", Convert.ToString(sheet.Range["B2"].Value2));
            }
        }

        /// <summary>
        /// Of the two columns, only the region allows new values; its value-list button column
        /// appears as the blank header between Region and the read-only, server-generated Line.
        /// </summary>
        [Fact]
        public void InsertDialogGivesOnlyTheEditableColumnAValueListButton()
        {
            RunReport(dsrdFile);
            IReportSectionGroup north = BrDesignTemplate.Instance.ReportBook.ReportSheets.Single(s => s.SheetName == "Report").GetReportSectionPerExcelRow(2, DesignType.DesignRows);
            var designRow = (Weltador.Application.Br.Generation.BusinessObjects.DesignRow)((IDesignSectionRepeater)north.Definition).DesignRow;
            // The region (new values allowed) followed by a line number the server generates (read-only).
            ((IDesignSectionRepeater)north.Definition).WbInsertNewValue = true;
            var lineNo = new DimensionItem("Line", "WB_REGION.LINE_NO", Datatype.TypeNumber) { WbValGenInServer = true };
            BrSystemTemplate.Instance.AddMetaDataItem(lineNo);
            designRow.Repeaters.Add(new Weltador.Application.Br.Generation.BusinessObjects.DesignSectionRepeater(2, 2) { MLevel = 2, MDesignRow = designRow, Field = lineNo });

            using (var dialog = new Weltador.Application.ExcelReporter.Writeback.WriteBackInsertNewValues(north))
            {
                var grid = (DataGridView)dialog.Controls.Find("dataGridViewInsertNewValues", true).Single();
                Assert.Equal(new[] { "Region", "", "Line" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
            }
        }

    }
}
