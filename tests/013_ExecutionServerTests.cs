/*
 * Runs the built service executable as a real process under mono-service against an AppServer and
 * a SignInServer. It checks the rendered workbook it fetches over HTTP and the text of Mono's
 * file-based event log. Each render test first builds a template workbook with the OpenXml SDK and
 * the BR core model. It then posts the machine settings, the report, its template and a gzip
 * result set to the projection, queues the report, starts the service and polls until the rendered
 * file appears or a design error is logged. The service is always stopped through the pid in
 * mono-service's lock file, and its stop message is asserted afterwards. Other tests cover the
 * Excel rendering mode through a copied and reconfigured executable, the refusal to start when the
 * client's registry key exists, and the executable's installers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
using Weltador.Application.Br.Core.Operations;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.Rendering;
using Weltador.Application.Br.Util.Common;
using Weltador.Stubs.AppServer;
using Weltador.Stubs.SignIn;
using Xunit;
using Dimension = Weltador.Application.Br.Core.DesignModel.MetaDataModel.Dimension;
using OoxmlApplication = Weltador.Application.Br.ExcelInterface.Ooxml.ExcelApplication;

namespace Weltador.Tests.Part013
{
    /// <summary>
    /// The Execution Server (016 BAExecutionServer.exe) as it runs here: under mono-service against the
    /// sign-in and application server stand-ins, and under Mono's installutil.
    /// </summary>
    public class ExecutionServerTests : IDisposable
    {
        /// <summary>
        /// Relative path of the projection; it is joined to the app server's URL as the HttpClient
        /// base, so the request URIs below are entity set names.
        /// </summary>
        private const string Projection = "main/ifsapplications/projection/v1/BrClientBrExecutionServerHandler.svc/";
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bres013_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The service executable is expected beside the test assembly.
        /// </summary>
        private readonly string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BAExecutionServer.exe");

        public ExecutionServerTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// Gives the OOXML application to the BR execution context as its Excel factory while the
        /// template is built.
        /// </summary>
        private class Host : IExcelFactory
        {
            private readonly IExcelApplication app;
            public Host(IExcelApplication app) { this.app = app; }
            public IExcelApplication GetExcelApplication() { return app; }
            public string GetWeltadorBaReportVer() { return "1"; }
        }

        private class Errors : IErrorCallback
        {
            /// <summary>
            /// Any error reported while the template is built becomes an exception, so a broken
            /// template fails the test at once.
            /// </summary>
            public void Report(string fullMsg, string message, string details, bool isWarning) { throw new Exception(fullMsg); }
        }

        /// <summary>
        /// The designer's part: a template T1.xlsx whose sheet Report repeats REGION with its AMOUNT on
        /// line 2, published as the workbook client publishes it (in execute mode, the design sheet shown;
        /// after a run, the executed sheet shown and the design in its very hidden twin), with the
        /// sheet's criterion on criterionField where one is given.
        /// </summary>
        private string CreateTemplate(bool afterRun, string criterionField)
        {
            // The first step writes a plain workbook: row 1 holds a title, and row 2 holds report
            // item formulas that name the dimension item and the fact item registered below.
            string path = Path.Combine(dir, "T1.xlsx");
            using (var doc = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook))
            {
                var wbPart = doc.AddWorkbookPart();
                var wsPart = wbPart.AddNewPart<WorksheetPart>();
                var row2 = new Row { RowIndex = 2 };
                row2.Append(new Cell { CellReference = "A2", CellFormula = new CellFormula("IFSREPITEM(\"DIM_REGION.REGION\")") });
                row2.Append(new Cell { CellReference = "B2", CellFormula = new CellFormula("IFSREPITEM(\"SALES.AMOUNT\")") });
                var row1 = new Row { RowIndex = 1 };
                row1.Append(new Cell { CellReference = "A1", DataType = CellValues.String, CellValue = new CellValue("Title") });
                // Row 1 is built after row 2, but SheetData receives them as row1, row2, in the
                // ascending order the spreadsheet format requires.
                wsPart.Worksheet = new Worksheet(new SheetViews(new SheetView { WorkbookViewId = 0U }), new SheetData(row1, row2));
                wbPart.Workbook = new Workbook(new BookViews(new WorkbookView { ActiveTab = 0U }),
                    new Sheets(new Sheet { Id = wbPart.GetIdOfPart(wsPart), SheetId = 1, Name = "Report" }), new CalculationProperties { CalculationId = 191029U });
            }

            // The second step reopens the file for editing through the BR model. That model needs
            // the static execution context reset and filled first, which the calls from
            // RemoveAllFactories to InitContext do.
            using (var doc = SpreadsheetDocument.Open(path, true))
            {
                var application = new OoxmlApplication(doc, path);
                // Clearing the factories and context objects first removes anything an earlier
                // test left in the static context.
                BrExecutionContext.RemoveAllFactories();
                BrExecutionContext.RemoveContextObjects();
                BrExecutionContext.SetFactory(typeof(IExcelFactory), new Host(application));
                BrExecutionContext.SetContextObject(typeof(IErrorCallback), new Errors());
                BrExecutionContext.SetParameterUtil(new ParameterUtil());
                RenderingDependencyLoader.Init();
                BrExecutionContext.InitContext();
                BrDesignTemplate.Instance.ReportBook.ExecWb = application.ExecWb;
                BrDesignTemplate.Instance.Initialize(application, application.ExecWb);
                // Metadata and design rows are added in Design mode; Execute mode is set only just
                // before saving, so the template is published in execute mode.
                BrSystemTemplate.Instance.Mode = ReportMode.Design;
                // Builds the source Sales with fact map SALES, dimension DIM_REGION with its item
                // REGION, and fact item SALES.AMOUNT. These ids match the formulas in row 2 and
                // the items in the compressed result.
                var source = new DataSource("Sales", 1);
                var factMap = new FactMap("Sales", "SALES");
                source.Add(factMap);
                var dimension = new Dimension("Region", "DIM_REGION");
                factMap.Add(dimension);
                var region = new DimensionItem("Region", "DIM_REGION.REGION", Datatype.TypeString);
                dimension.AddChild(region);
                var amount = new FactItem("Amount", "SALES.AMOUNT", Datatype.TypeNumber);
                factMap.FactItems.AddChild(amount);
                BrSystemTemplate.Instance.DataSources.Add(source);
                BrSystemTemplate.Instance.AllFactNames.Add(source.LongId, source);
                foreach (MetaDataItem item in new MetaDataItem[] { factMap, dimension, region, amount })
                {
                    BrSystemTemplate.Instance.AddMetaDataItem(item);
                }

                // Picks up the workbook's sheets so that Report can be found by name on the next
                // line.
                BrDesignTemplate.Instance.UpdateSheets();
                IReportSheet sheet = BrDesignTemplate.Instance.ReportBook.ReportSheets.Single(s => s.SheetName == "Report");
                var designRow = (IDesignRow)CoreUtil.CreateSerializableObject(typeof(IDesignRow), new DesignRowConstructorArgs(0, null, sheet.DesignSectionRows, 2, false, 2));
                sheet.DesignSectionRows.Add(designRow);
                designRow.Repeaters[0].Field = region;
                sheet.DesignSectionRows.Calc();
                if (criterionField != null)
                {
                    // The criterion is given the value "5"; a criterionField missing from Sales is
                    // expected to make the service log a design error.
                    sheet.Criterias.Rows.Add((ICriteriaRow)CoreUtil.CreateSerializableObject(typeof(ICriteriaRow), new CriteriaRowConstructorArgs(criterionField, "5")));
                }
                if (afterRun)
                {
                    // For a workbook published after a run, the hidden twin takes the design
                    // sheet's name and becomes visible, and the design sheet becomes very hidden,
                    // so Report names the executed sheet.
                    IExcelWorksheet twin = BrDesignTemplate.Instance.GetHiddenSheet(sheet);
                    BrDesignTemplate.Instance.SwapNames(sheet.ExcelDesignSheet, twin);
                    twin.Visible = Weltador.Application.Br.ExcelInterface.Enumerations.XlSheetVisibility.xlSheetVisible;
                    sheet.ExcelDesignSheet.Visible = Weltador.Application.Br.ExcelInterface.Enumerations.XlSheetVisibility.xlSheetVeryHidden;
                }
                BrSystemTemplate.Instance.Mode = ReportMode.Execute;
                BrDesignTemplate.Instance.SaveReport(null);
                // The model's memory is released before the using block closes the document.
                BrDesignTemplate.Instance.ReportBook.ReleaseMemory();
                BrSystemTemplate.Instance.ReleaseMemory();
                BrExecutionContext.Context.ReleaseMemory();
            }

            return path;
        }

        /// <summary>The server's result for the template's one data set: two regions with their amounts.</summary>
        private static byte[] CompressedResult()
        {
            // One result set in which item 1 is the region and item 2 the amount, with two rows:
            // North 12.5 and South 7. The render tests expect these values in A2:B3.
            string dsrd = "<DSRD><TEMPLATE_ID>T1</TEMPLATE_ID><DSOD_ID>0</DSOD_ID><MIN_MAX_SEPARATOR>~~</MIN_MAX_SEPARATOR><RESULT_SETS><DSRD_RESULT_SET>" +
                "<RESULT_SET_ID>1</RESULT_SET_ID><SET_ID>0</SET_ID><RESULT_CATEGORY>Sum</RESULT_CATEGORY><RESULT_ITEMS>" +
                "<DSRD_RESULT_ITEM><ITEM_NO>1</ITEM_NO><DIMENSION_ITEM_ID>DIM_REGION.REGION</DIMENSION_ITEM_ID></DSRD_RESULT_ITEM>" +
                "<DSRD_RESULT_ITEM><ITEM_NO>2</ITEM_NO><FACT_ITEM_ID>SALES.AMOUNT</FACT_ITEM_ID></DSRD_RESULT_ITEM></RESULT_ITEMS><RESULT_ROWS>" +
                "<DSRD_RESULT_ROW><ROW_ID>1</ROW_ID><RESULT_VALUES><DSRD_RESULT_VALUE><ITEM_NO>1</ITEM_NO><VALUE>North</VALUE></DSRD_RESULT_VALUE>" +
                "<DSRD_RESULT_VALUE><ITEM_NO>2</ITEM_NO><VALUE>12.5</VALUE></DSRD_RESULT_VALUE></RESULT_VALUES></DSRD_RESULT_ROW>" +
                "<DSRD_RESULT_ROW><ROW_ID>2</ROW_ID><RESULT_VALUES><DSRD_RESULT_VALUE><ITEM_NO>1</ITEM_NO><VALUE>South</VALUE></DSRD_RESULT_VALUE>" +
                "<DSRD_RESULT_VALUE><ITEM_NO>2</ITEM_NO><VALUE>7</VALUE></DSRD_RESULT_VALUE></RESULT_VALUES></DSRD_RESULT_ROW>" +
                "</RESULT_ROWS><NUMBER_OF_ROWS>2</NUMBER_OF_ROWS></DSRD_RESULT_SET></RESULT_SETS></DSRD>";
            using (var ms = new MemoryStream())
            {
                // The gzip stream is disposed before ToArray so that its final block and trailer
                // are already in ms.
                using (var gz = new GZipStream(ms, CompressionMode.Compress))
                {
                    byte[] b = Encoding.UTF8.GetBytes(dsrd);
                    gz.Write(b, 0, b.Length);
                }
                return ms.ToArray();
            }
        }

        private static void Send(HttpClient http, HttpMethod method, string uri, HttpContent content)
        {
            var response = http.SendAsync(new HttpRequestMessage(method, uri) { Content = content }).Result;
            // A failing call asserts with the method, the URI, the status and the response body.
            Assert.True(response.IsSuccessStatusCode, method + " " + uri + ": " + response.StatusCode + " " + response.Content.ReadAsStringAsync().Result);
        }

        private static StringContent Json(string json) { return new StringContent(json, Encoding.UTF8, "application/json"); }

        /// <summary>Starts the service under mono-service; returns the lock file that holds its process id.</summary>
        private string StartService(string serviceExe, Dictionary<string, string> environment, params string[] args)
        {
            // mono-service writes the service's process id into this lock file, which StopService
            // later reads.
            string lockFile = Path.Combine(dir, "bres.lock");
            // -l names the lock file and -d the working directory; the remaining arguments go to
            // the service.
            var start = new ProcessStartInfo("mono-service", "-l:" + lockFile + " -d:" + Path.GetDirectoryName(serviceExe) + " " + serviceExe + " " + string.Join(" ", args)) { UseShellExecute = false };
            start.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + Path.Combine(dir, "eventlog");
            foreach (var e in environment) start.EnvironmentVariables[e.Key] = e.Value;
            // Only the launcher is waited for; the service keeps running and is found later
            // through the lock file.
            Process.Start(start).WaitForExit();
            return lockFile;
        }

        private static void StopService(string lockFile)
        {
            // Without a lock file there is no pid to signal, so nothing is done.
            if (!File.Exists(lockFile)) return;
            string pid = File.ReadAllText(lockFile).Trim();
            Process.Start("kill", pid).WaitForExit();
            // Waits up to 300 × 100 ms, 30 seconds, for /proc/pid to disappear, so the process has
            // exited and its stop message is logged before the log is read.
            for (int i = 0; i < 300 && Directory.Exists("/proc/" + pid); i++) Thread.Sleep(100);
        }

        private string EventLogText()
        {
            string log = Path.Combine(dir, "eventlog");
            // Joins every .log file under the event log folder, or returns empty when nothing has
            // been logged yet.
            return Directory.Exists(log) ? string.Join("\n", Directory.GetFiles(log, "*.log", SearchOption.AllDirectories).Select(File.ReadAllText)) : string.Empty;
        }

        private static bool WaitFor(Func<bool> condition, int seconds)
        {
            // Checks four times a second; seconds = 30 gives 120 tries, about 30 seconds plus the
            // time the checks take.
            for (int i = 0; i < seconds * 4; i++)
            {
                if (condition()) return true;
                Thread.Sleep(250);
            }
            return false;
        }

        /// <summary>
        /// Queues report R1 (template T1 and its result) on the stand-ins, runs the service from
        /// serviceExe until the rendered workbook is saved back (or the template's design errors are
        /// logged), stops it and returns that workbook.
        /// </summary>
        private byte[] RenderQueuedReport(string serviceExe, bool afterRun = false, string criterionField = null, bool pausedFirst = false)
        {
            byte[] template = File.ReadAllBytes(CreateTemplate(afterRun, criterionField));
            using (AppServer app = AppServer.Start(0))
            using (SignInServer signIn = SignInServer.Start(0, "weltador", app.Url))
            {
                signIn.AddUser("BRES", "secret");
                // The grants of the README's start: each projection, and per entity what the service reads and writes (uploading
                // the rendered file is checked as the file entity's stream update, named by no action).
                foreach (string grant in new[] { "BrClientBrExecutionServerHandler", "BrClientBrExecutionServerHandler:_CRUD_READ_:XlrBaes",
                    "BrClientBrExecutionServerHandler:_CRUD_READ_:XlrBresReportInfo", "BrClientBrExecutionServerHandler:_CRUD_ALL_:XlrBresServerLog",
                    "BrClientFrameworkServicesHandler", "BrClientFrameworkServicesHandler:_CRUD_ALL_:FileContentsVirtual", "BrClientFrameworkServicesHandler::FileContentsVirtual" })
                {
                    string[] g = grant.Split(':');
                    // Each grant is a projection, then an access kind and an entity, separated by
                    // ':'. A bare projection passes single spaces for the other two. The last
                    // grant has an empty middle, so g[1] is empty and g[2] is FileContentsVirtual.
                    signIn.Grant("BRES", g[0], g.Length > 1 ? g[1] : " ", g.Length > 1 ? g[2] : " ");
                }

                var http = new HttpClient { BaseAddress = new Uri(app.Url + Projection) };
                // Key of report R1_REP with result key 1; it is appended to entity set names to
                // address that record.
                string key = "(ReportId='R1_REP',ResultKey=1)";
                // The ordering client's part: this machine's settings, the report with its template and
                // result, and the report put in the rendering queue.
                Send(http, HttpMethod.Post, "XlrBaesSet", Json("{\"MachineName\":\"" + Environment.MachineName + "\",\"WorkingFolder\":\"" + Path.Combine(dir, "work").Replace("\\", "\\\\") +
                    "\",\"PollingInterval\":1,\"MaxExcelApplications\":1,\"LogEnabled\":true}"));
                // The report record names template T1 and file T1.xlsx and marks its result as
                // compressed, which matches the gzip data uploaded below.
                Send(http, HttpMethod.Post, "XlrBresReportInfoSet", Json("{\"ReportId\":\"R1_REP\",\"ResultKey\":1,\"TemplateId\":\"T1\",\"FileName\":\"T1.xlsx\",\"CompressResult\":true,\"ShowWithPdf\":false}"));
                // The template and the result are stored as stream properties of the record by
                // PUT.
                Send(http, HttpMethod.Put, "XlrBresReportInfoSet" + key + "/TemplateFile", new ByteArrayContent(template));
                Send(http, HttpMethod.Put, "XlrBresReportInfoSet" + key + "/CompressedReportData", new ByteArrayContent(CompressedResult()));
                // Queueing is deferred in the paused case, so the report enters the queue only
                // after the service has been paused and continued.
                Action queue = () => Send(http, HttpMethod.Post, "SetReportStatusToReadyForRendering", Json("{\"ReportId\":\"R1_REP\",\"ResultKey\":1}"));
                if (!pausedFirst) queue();

                // MONO_REGISTRY_PATH keeps the registry the service reads inside dir; the
                // parallel-run test writes its product key under the same path.
                string lockFile = StartService(serviceExe, new Dictionary<string, string> { ["MONO_REGISTRY_PATH"] = Path.Combine(dir, "registry") },
                    "connectstring=" + signIn.Url.TrimEnd('/'), "userid=BRES", "password=secret");
                byte[] rendered = null;
                try
                {
                    if (pausedFirst)
                    {
                        // The report is queued after the started service was paused and continued
                        // (mono-service's signals USR1 and USR2).
                        Assert.True(WaitFor(() => EventLogText().Contains("Initializing rendering queue completed"), 30), EventLogText());
                        string pid = File.ReadAllText(lockFile).Trim();
                        // The 2-second gap between USR1 and USR2 gives the pause time to take
                        // effect before continuing.
                        Process.Start("kill", "-USR1 " + pid).WaitForExit();
                        Thread.Sleep(2000);
                        Process.Start("kill", "-USR2 " + pid).WaitForExit();
                        queue();
                    }
                    Assert.True(WaitFor(() =>
                    {
                        // A logged design error ends the wait while rendered is still null, so the
                        // method then returns null.
                        if (EventLogText().Contains(" has design errors")) return true;
                        // Polls the archive record's ReportFile stream; any status other than 200
                        // OK means the rendered file has not been saved yet.
                        var response = http.GetAsync("ExcelReportArchiveSet" + key + "/ReportFile").Result;
                        if (response.StatusCode != System.Net.HttpStatusCode.OK) return false;
                        rendered = response.Content.ReadAsByteArrayAsync().Result;
                        return true;
                    }, 90), EventLogText());
                }
                finally
                {
                    // Stopped in finally so that a failed wait does not leave the service running.
                    StopService(lockFile);
                }

                // Checked only after StopService has waited for the process to end.
                Assert.Contains("BR Execution Server was stopped", EventLogText());
                return rendered;
            }
        }

        private static Dictionary<string, string> ReportSheetCells(byte[] workbook)
        {
            using (var doc = SpreadsheetDocument.Open(new MemoryStream(workbook), false))
            {
                var sheet = doc.WorkbookPart.Workbook.Descendants<Sheet>().Single(s => s.Name == "Report");
                // Maps each cell reference to its formula text, or to its inner text when it has
                // no formula. The expected "North" with quotes is thus a formula holding a string
                // literal.
                return ((WorksheetPart)doc.WorkbookPart.GetPartById(sheet.Id)).Worksheet.Descendants<Cell>()
                    .ToDictionary(c => c.CellReference.Value, c => c.CellFormula != null ? c.CellFormula.Text : c.InnerText);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ServiceRendersAQueuedReportAndSavesTheWorkbookBack(bool publishedAfterRun)
        {
            // Runs once with the template published in execute mode and once published after a
            // run; both must give North 12.5 and South 7 on rows 2 and 3.
            var cells = ReportSheetCells(RenderQueuedReport(exe, publishedAfterRun));
            Assert.Equal("\"North\"", cells["A2"]);
            Assert.Equal("12.5", cells["B2"]);
            Assert.Equal("\"South\"", cells["A3"]);
            Assert.Equal("7", cells["B3"]);
        }

        [Fact]
        public void ServicePausedAndContinuedRendersAReportQueuedAfterwards()
        {
            // B3 holds the second row's amount, 7, so both result rows were rendered.
            Assert.Equal("7", ReportSheetCells(RenderQueuedReport(exe, pausedFirst: true))["B3"]);
        }

        [Fact]
        public void ServiceLogsATemplatesDesignErrorInWordsWithItsValues()
        {
            // The sheet's criterion names a field that the template's information source lacks.
            RenderQueuedReport(exe, criterionField: "SALES.NOSUCH");
            // The logged message names the missing field given to the criterion and the source
            // Sales.
            Assert.Contains("The field 'SALES.NOSUCH' does not exist in the information source 'Sales'.", EventLogText());
        }

        [Fact]
        public void ServiceSetToExcelOpensTheTemplateInExcelAndSavesItBack()
        {
            // A copy of the service whose setting chooses the Excel path (the Excel stand-in here).
            string copy = Path.Combine(dir, "service");
            Directory.CreateDirectory(copy);
            // Copies every file beside the executable so that the copy runs with a configuration
            // file of its own.
            foreach (string file in Directory.GetFiles(Path.GetDirectoryName(exe)))
                File.Copy(file, Path.Combine(copy, Path.GetFileName(file)));
            string config = Path.Combine(copy, "BAExecutionServer.exe.config");
            // Only RenderingMode changes, from OOXML to VSTO; the replacement relies on that exact
            // attribute text being in the file.
            File.WriteAllText(config, File.ReadAllText(config).Replace("\"RenderingMode\" value=\"OOXML\"", "\"RenderingMode\" value=\"VSTO\""));

            var cells = ReportSheetCells(RenderQueuedReport(Path.Combine(copy, "BAExecutionServer.exe")));
            // Both messages come from the Excel path: the Excel version is logged, and then the
            // template is uploaded.
            Assert.Contains("Excel Application version - ", EventLogText());
            Assert.Contains("Template file T1(1) uploaded to server", EventLogText());
            // Rendering in Excel is the BR customization's work, which Excel runs on open; the
            // service's part is to open, save and upload the workbook.
            Assert.Equal("Title", cells["A1"]);
        }

        [Fact]
        public void ServiceStopsAtStartWhenTheReporterClientIsInstalledOnTheHost()
        {
            // The client's installer leaves its product version in the machine registry (Mono keeps
            // that registry in files under MONO_REGISTRY_PATH).
            string key = Path.Combine(dir, "registry", "LocalMachine", "software", "weltador", "weltadorbusinessanalytics", "product");
            // Creates the key's folder under the same MONO_REGISTRY_PATH that StartService passes,
            // with PRODUCT_VERSION written in Mono's values.xml form.
            Directory.CreateDirectory(key);
            File.WriteAllText(Path.Combine(key, "values.xml"), "<values>\n<value name=\"PRODUCT_VERSION\"\ntype=\"string\">8.2</value>\n</values>");

            // Port 1 on loopback is never contacted if the service stops first, which the missing
            // "connected to" message confirms.
            string lockFile = StartService(exe, new Dictionary<string, string> { ["MONO_REGISTRY_PATH"] = Path.Combine(dir, "registry") },
                "connectstring=http://127.0.0.1:1", "userid=BRES", "password=secret");
            try
            {
                // Waits up to 30 seconds for both the refusal and the stop message.
                Assert.True(WaitFor(() => EventLogText().Contains("cannot run in parallel") && EventLogText().Contains("BR Execution Server was stopped"), 30), EventLogText());
                Assert.DoesNotContain("connected to", EventLogText());
            }
            finally
            {
                StopService(lockFile);
            }
        }

        [Fact]
        public void InstallUtilInstallsTheServiceAndUninstallRemovesTheConnectionDetails()
        {
            // installutil reads a path that starts with '/' as an option: it is run in the executable's folder.
            var install = new ProcessStartInfo("mono", "/usr/lib/mono/4.5/installutil.exe " + Path.GetFileName(exe)) { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = Path.GetDirectoryName(exe) };
            using (Process process = Process.Start(install))
            {
                // Output is read to the end before WaitForExit, so a full pipe cannot block the
                // child process.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
                // Both of the executable's installers ran: the service's and the custom actions.
                Assert.Equal(2, output.Split('\n').Count(l => l.Trim() == "M: OnAfterInstall"));
                Assert.Equal(2, output.Split('\n').Count(l => l.Trim() == "M: OnCommitted"));
            }

            // The console leaves the server's address and user beside the executable.
            Weltador.Application.BusinessAnalytics.BARenderingServer.Util.StoreConnectionDetailsInAppDir("http://127.0.0.1:8764", "BRES");
            string details = Path.Combine(Path.GetDirectoryName(typeof(Weltador.Application.BusinessAnalytics.BARenderingServer.Util).Assembly.Location), "BAESConn.txt");
            Assert.True(File.Exists(details), details);

            // Uninstall as installutil /u does it on Windows (Mono's installutil runs Install for /u):
            // every installer the executable marks with RunInstaller, with the state of the install.
            var state = new System.Collections.Hashtable();
            // Only types marked with RunInstaller are taken, each with a fresh InstallContext.
            foreach (Type type in System.Reflection.Assembly.LoadFrom(exe).GetTypes().Where(t => t.GetCustomAttributes(typeof(System.ComponentModel.RunInstallerAttribute), false).Length > 0))
            {
                using (var installer = (System.Configuration.Install.Installer)Activator.CreateInstance(type))
                {
                    installer.Context = new System.Configuration.Install.InstallContext();
                    installer.Uninstall(state);
                }
            }

            // The file is gone only if one of the installers' Uninstall removed it.
            Assert.False(File.Exists(details));
        }
    }
}
