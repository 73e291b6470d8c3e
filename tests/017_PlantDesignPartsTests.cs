using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DocumentFile = Weltador.Application.DocumentManagement.DocumentFile;
using DocumentIssue = Weltador.Application.DocumentManagement.DocumentIssue;
using DocumentTitle = Weltador.Application.DocumentManagement.DocumentTitle;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.Migration;
using Weltador.Application.PlantDesignManagement;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Stubs.FileTransfer;
using Xunit;

namespace Weltador.Tests.Part017
{
    /// <summary>
    /// The Export tab's Parts, Objects and Documents branches of 045, each exported and its package analysed and imported back.
    /// </summary>
    public class PlantDesignPartsTests : IDisposable
    {
        private readonly PlantDesignProgramTests program = new PlantDesignProgramTests();
        private ElredorConnection connection;

        public void Dispose()
        {
            program.Dispose();
        }

        /// <summary>
        /// Job J1 exporting P1's pumps with the given branches ticked, for export and import.
        /// </summary>
        private ServerInterface SetUp(params string[] branches)
        {
            program.SetUpJob();
            program.SetUpPlantObjects();
            connection = new ElredorConnection(program.server.Url, "alice", "secret");
            connection.CatchExceptions = false;
            JobPropertyDriver properties = new JobPropertyDriver();
            properties.Connection = connection;
            foreach (string process in new[] { "EXPORT", "IMPORT" })
                foreach (string branch in branches)
                    properties.SaveJobProperty("J1", process, branch, "CHECKED", "True");
            return new ServerInterface(new ElredorActivityContext(connection, ""));
        }

        /// <summary>
        /// Exports J1 in the program, checks the package, then analyses and imports it; gives the analysis' report.
        /// </summary>
        private string ExportAnalyseImport(Action<XElement> package)
        {
            string report = null;
            program.RunMainForm(form =>
            {
                PlantDesignProgramTests.Field<JobDriver>(form, "jobDriver").SetDefaultJobForUser("J1");
                PlantDesignProgramTests.Invoke(form, "LoadControl", "ExportOIP");
                PlantDesignProgramTests.Field<ExecuteOutboundIntegrationPackage>(form, "executeOutboundIntegrationPackage").ToStartExport();
                package(XElement.Load(Path.Combine(form.DefaultApplicationFilePath, "xml", "J1", "Export.xml")));
                PlantDesignProgramTests.Invoke(form, "LoadControl", "AnalyzeIIP");
                report = PlantDesignProgramTests.Field<AnalyzeInboundIntegrationPackage>(form, "analyzeInboundIntegrationPackage").ToStartAnalyze();
                PlantDesignProgramTests.Invoke(form, "LoadControl", "ImportIIP");
                PlantDesignProgramTests.Field<ExecuteInboundIntegrationPackage>(form, "executeInboundIntegrationPackage").ToStartImport();
                Assert.DoesNotContain("Fatal", File.ReadAllText(Directory.GetFiles(Path.Combine(form.DefaultApplicationFilePath, "logs"), "J1_Import_*.log").Single()));
            }, dialog => false);
            Assert.DoesNotContain("Object reference", report);
            return report;
        }

        [Fact]
        public void DocumentsExportWithTheirFileStructureAndObjectConnectionAndAreReadBack()
        {
            SetUp("Documents", "DocumentTitle", "DocumentIssue", "DocumentFile", "DocumentStructure", "DocumentObjectConn", "DesignObjectDocConn");
            Weltador.Application.DocumentManagement.ServerInterface documents = new Weltador.Application.DocumentManagement.ServerInterface(new ElredorActivityContext(connection, ""));
            foreach (string number in new[] { "D-1000", "D-1001" })
            {
                DocumentTitle title = new DocumentTitle();
                title.DocClass.SetValue("DWG");
                title.DocNo.SetValue(number);
                title.Title.SetValue("Pump drawing " + number);
                documents.DocumentTitleManagement.SaveDocumentTitle(ref title);
                DocumentIssue issue = new DocumentIssue();
                issue.DocClass.SetValue("DWG");
                issue.DocNo.SetValue(number);
                issue.DocSheet.SetValue("1");
                issue.DocRev.SetValue("A1");
                issue.RevNo.SetValue(1);
                issue.SheetOrder.SetValue(1);
                issue.FormatSize.SetValue("A3");
                documents.DocumentIssueManagement.SaveDocumentRevision(ref issue);
            }
            // the drawing's file on the file-transfer server, its reference on the application server
            FileTransferServer files = FileTransferServer.Start(0);
            string ticket = files.IssueTicket();
            string drawing = Path.Combine(Path.GetTempPath(), "D-1000.txt");
            File.WriteAllText(drawing, "Pump assembly, sheet 1");
            new Weltador.Application.Docman.FileManagement.FileTransfer(files.Url).UploadFile(drawing, ticket);
            File.Delete(drawing);
            program.server.SetActivityAnswer("DocumentFileManagement", "GetCurrentLocation", new Dictionary<string, object> { { "__RESULT", files.Url } });
            program.server.SetActivityAnswer("DocumentFileManagement", "GetFileTransferTicket", new Dictionary<string, object> { { "__RESULT", ticket } });
            program.server.SetActivityAnswer("DocumentIssueManagement", "GetLatestRevision", new Dictionary<string, object> { { "__RESULT", "A1" } });
            DocumentFile reference = new DocumentFile();
            reference.DocClass.SetValue("DWG");
            reference.DocNo.SetValue("D-1000");
            reference.DocSheet.SetValue("1");
            reference.DocRev.SetValue("A1");
            reference.DocType.SetValue("ORIGINAL");
            reference.FileNo.SetValue(1);
            reference.FileName.SetValue("D-1000.txt");
            documents.DocumentFileManagement.SaveDocumentFileReference(ref reference);
            // the structure and the pump's connection, selected by the issues and pumps the export holds, in either order
            foreach (string[] pair in new[] { new[] { "0", "1" }, new[] { "1", "0" } })
            {
                program.server.SetPlsqlRows("SELECT * FROM DOC_STRUCTURE WHERE ((DOC_NO = 'D-100" + pair[0] + "' AND DOC_REV = 'A1') OR (DOC_NO = 'D-100" + pair[1] + "' AND DOC_REV = 'A1'))",
                    new Dictionary<string, object> { { "DOC_CLASS", "DWG" }, { "DOC_NO", "D-1000" }, { "DOC_SHEET", "1" }, { "DOC_REV", "A1" },
                        { "SUB_DOC_CLASS", "DWG" }, { "SUB_DOC_NO", "D-1001" }, { "SUB_DOC_SHEET", "1" }, { "SUB_DOC_REV", "A1" }, { "RELATIVE_PATH", "impeller" } });
                program.server.SetPlsqlRows("SELECT * FROM DOC_REFERENCE_OBJECT WHERE LU_NAME like 'Plant%' AND LU_NAME != 'PlantArticle' AND KEY_REF like '%^PLT_SQ=1^%'"
                    + " AND (KEY_REF = 'KEYA=PUMP-0" + (1 + int.Parse(pair[0])) + "^' OR KEY_REF = 'KEYA=PUMP-0" + (1 + int.Parse(pair[1])) + "^' OR (DOC_CLASS, DOC_NO, DOC_SHEET, DOC_REV) IN"
                    + " (SELECT doc_class, doc_no, doc_sheet, doc_rev FROM doc_issue WHERE (doc_class, doc_no, doc_sheet, rev_no) IN (select doc_class, doc_no, doc_sheet, latest_rev from"
                    + " (select t.doc_class, t.doc_no, t.doc_sheet, Max(t.rev_no) as latest_rev from doc_issue t group by t.doc_class, t.doc_no, t.doc_sheet))))",
                    new Dictionary<string, object> { { "DOC_CLASS", "DWG" }, { "DOC_NO", "D-1000" }, { "DOC_SHEET", "1" }, { "DOC_REV", "A1" }, { "LU_NAME", "PlantObject" },
                        { "KEY_REF", "KEYA=PUMP-01^" }, { "KEY_VALUE", "1^101^1^" }, { "CATEGORY", "Design" }, { "COPY_FLAG", "Ok" }, { "KEEP_LAST_DOC_REV", "Fixed" },
                        { "SURVEY_LOCKED_FLAG", "Unlocked" }, { "DOC_OBJECT_DESC", "Pump 1" } });
            }

            string report = ExportAnalyseImport(package =>
            {
                Func<string, string> issue = number => (string)package.Elements("DocumentIssue").Single(i => (string)i.Element("Number") == number).Attribute("ID");
                Assert.Equal("Pump drawing D-1001", (string)package.Elements("DocumentTitle").Single(t => (string)t.Element("Number") == "D-1001").Element("Title"));
                XElement file = package.Elements("DocumentIssue").Single(i => (string)i.Attribute("ID") == issue("D-1000")).Element("Files").Element("DocumentFile");
                Assert.Equal("D-1000.txt", (string)file.Element("Name"));
                Assert.Equal("Pump assembly, sheet 1", File.ReadAllText(Path.Combine(System.Windows.Forms.Application.StartupPath, "xml", "J1", (string)file.Element("Path"), "D-1000.txt")));
                XElement structure = package.Elements("DocumentStructure").Single();
                Assert.Equal(issue("D-1000"), (string)structure.Element("SuperDocumentIssue"));
                Assert.Equal(issue("D-1001"), (string)structure.Element("SubDocumentIssue"));
                XElement pumpConnection = package.Elements("DocumentObjectConnection").Single();
                Assert.Equal(issue("D-1000"), (string)pumpConnection.Element("DocumentIssue"));
                Assert.Equal((string)package.Elements("Object").Single(o => (string)o.Element("KeyA") == "PUMP-01").Attribute("ID"), (string)pumpConnection.Element("Object"));
            });
            files.Stop();
            Assert.Contains("'Document title' - 2 ", report);
            Assert.Contains("'Document issue' - 2 ", report);
            Assert.Contains("'Document structure' - 1 ", report);
            Assert.Contains("'Document object connection' - 1 ", report);
        }
    }
}
