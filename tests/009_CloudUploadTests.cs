/*
 * Runs the cloud executor against an in-process Graph server that is started once for the whole
 * process. The first test writes a small workbook and signs in by device code, performing the
 * sign-in from the output callback as soon as the code prompt arrives. It then uploads and
 * downloads the workbook and checks the stored path, the cell contents and the PDF header. The
 * second test answers a raw PUT on a local HttpListener with 503 and then 200, and checks that the
 * same body came twice and that the second answer was returned. Each test instance owns a
 * temporary folder holding the workbook, the token cache and the downloads.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Weltador.Application.Br.NonInteractiveApi;
using Weltador.Stubs.Graph;
using Xunit;

namespace Weltador.Tests.Part009
{
    /// <summary>
    /// 018's cloud step against the Graph stand-in: device code sign-in, upload of a rendered
    /// workbook and download of it as .xlsx and PDF.
    /// </summary>
    public class CloudUploadTests : IDisposable
    {
        // One server for the process: the client reads the Graph address once.
        static readonly GraphServer Graph = StartGraph();
        /// <summary>
        /// The Guid gives every test instance its own folder, since xUnit builds a new instance per
        /// test and Dispose deletes the whole tree.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "br009-" + Guid.NewGuid().ToString("N"));

        static GraphServer StartGraph()
        {
            // Port 0 lets the server choose a free port, and ApiRoot then carries the address
            // actually bound.
            var graph = GraphServer.Start(0);
            graph.AddUser("renderer@weltador.test");
            // This runs inside the static initializer, so the variable is set before either test
            // constructs a CloudExecutor.
            Environment.SetEnvironmentVariable("OneDriveApiRoot", graph.ApiRoot);
            // The static server outlives every test's Dispose, so it is only stopped when the
            // domain unloads.
            AppDomain.CurrentDomain.DomainUnload += delegate { graph.Stop(); };
            return graph;
        }

        public CloudUploadTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// One sheet named "Report", the same name passed to StoreAndDownloadFiles, with an inline
        /// string in A1 and the number 42 in B1.
        /// </summary>
        static void WriteWorkbook(string path)
        {
            using (var document = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook))
            {
                var workbook = document.AddWorkbookPart();
                workbook.Workbook = new Workbook();
                var sheetPart = workbook.AddNewPart<WorksheetPart>();
                sheetPart.Worksheet = new Worksheet(new SheetData(
                    new Row(new Cell { CellReference = "A1", DataType = CellValues.InlineString, InlineString = new InlineString(new Text("api parameters")) },
                            new Cell { CellReference = "B1", CellValue = new CellValue("42") }) { RowIndex = 1 }));
                workbook.Workbook.AppendChild(new Sheets(new Sheet { Id = workbook.GetIdOfPart(sheetPart), SheetId = 1, Name = "Report" }));
            }
        }

        /// <summary>The person at the device: opens the page from the message and enters the code.</summary>
        static void SignInAtPage(string message)
        {
            // The page is the first https URL in the message, and the code is the token that
            // follows "code ".
            var page = Regex.Match(message, @"https://\S+").Value;
            var code = Regex.Match(message, @"code (\S+)").Groups[1].Value;
            using (var client = new WebClient())
                client.UploadValues(page, new NameValueCollection { { "code", code }, { "username", "renderer@weltador.test" } });
        }

        [Fact]
        public void RenderedReportIsUploadedAndDownloadedAsWorkbookAndPdf()
        {
            string source = Path.Combine(folder, "rendered.xlsx");
            WriteWorkbook(source);
            var messages = new List<string>();
            // Every message is kept so that a failed store assert can print them all, and the
            // sign-in happens synchronously inside the callback.
            Action<string> output = m =>
            {
                messages.Add(m);
                if (m.Contains("enter the code"))
                    SignInAtPage(m);
            };
            var executor = new CloudExecutor("br-execution-server", Graph.Authority, new[] { "Files.ReadWrite" }, output, Path.Combine(folder, "cache.bin"), 1, 10);

            Assert.False(executor.TokenExistsInCache());
            executor.AcquireTokensUsingDeviceCode();
            Assert.True(executor.TokenExistsInCache());

            string xlsx = Path.Combine(folder, "out.xlsx"), pdf = Path.Combine(folder, "out.pdf");
            // The stored path below shows how these arguments combine: "Nightly" becomes the
            // folder and "R1" prefixes the file name as "R1_rendered.xlsx".
            bool stored = executor.StoreAndDownloadFiles("R1", source, "rendered.xlsx", "Report", true, xlsx, pdf, "Nightly").GetAwaiter().GetResult();

            Assert.True(stored, string.Join(Environment.NewLine, messages));
            Assert.NotNull(Graph.GetFile("/WELTADOR BR Execution Server/Nightly/R1_rendered.xlsx"));
            // After the round trip, A1 has neither a cell value nor an inline string, while B1
            // keeps 42.
            using (var document = SpreadsheetDocument.Open(xlsx, false))
            {
                var cells = document.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<Cell>().ToList();
                Assert.Null(cells.Single(c => c.CellReference == "A1").CellValue);
                Assert.Null(cells.Single(c => c.CellReference == "A1").InlineString);
                Assert.Equal("42", cells.Single(c => c.CellReference == "B1").CellValue.Text);
            }
            Assert.StartsWith("%PDF", File.ReadAllText(pdf));
        }

        [Fact]
        public void RequestRefusedForAMomentIsSentAgainAndAnswered()
        {
            // Binding to port 0 and stopping again finds a free port for the HttpListener prefix.
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/upload/";
            probe.Stop();
            var bodies = new List<string>();
            using (var server = new HttpListener())
            {
                server.Prefixes.Add(url);
                server.Start();
                var serving = System.Threading.Tasks.Task.Run(() =>
                {
                    // Exactly two requests are served: the first gets 503 "busy" and the second
                    // 200 "stored", and each body is recorded.
                    for (int i = 0; i < 2; i++)
                    {
                        var context = server.GetContext();
                        bodies.Add(new StreamReader(context.Request.InputStream).ReadToEnd());
                        context.Response.StatusCode = i == 0 ? 503 : 200;
                        var answer = System.Text.Encoding.UTF8.GetBytes(i == 0 ? "busy" : "stored");
                        context.Response.OutputStream.Write(answer, 0, answer.Length);
                        context.Response.Close();
                    }
                });
                var executor = new CloudExecutor("br-execution-server", Graph.Authority, new[] { "Files.ReadWrite" }, (Action<string>)(m => { }), Path.Combine(folder, "cache.bin"), 2, 10);
                // The worker is a private instance field, so it is read through reflection in
                // order to call it directly.
                var worker = (OneDriveWorker)typeof(CloudExecutor).GetField("OneDriveWorker", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(executor);

                string result = worker.GetResponseStringAsync(() => System.Threading.Tasks.Task.FromResult(worker.ApiRequest(url, HttpMethod.Put, System.Text.Encoding.UTF8.GetBytes("part")))).GetAwaiter().GetResult();

                // Waiting on the serving task makes sure both requests were handled before bodies
                // is compared.
                Assert.True(serving.Wait(5000));
                Assert.Equal("stored", result);
                Assert.Equal(new[] { "part", "part" }, bodies);
            }
        }
    }
}
