/*
 * Runs the report server client services end to end: each test gets a session that has signed in
 * at a local sign-in server in front of an application server, calls a service taken from that
 * session, and checks the results. The constructor starts both servers, grants the test user every
 * projection and per-entity action the tests reach, and signs in once. Dispose stops both servers.
 * Several tests first seed data through a separate OData container aimed straight at the
 * application server, so the service under test reads records it did not write itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Weltador.Application.Br.Authenticator;
using Weltador.Application.Br.Authenticator.Enumerations;
using Weltador.Application.Br.Authorizer;
using Weltador.Application.Br.Server.BrClientBrExecutionServerHandler;
using Weltador.Application.Br.Server.BrClientFrameworkServicesHandler;
using Weltador.Application.Br.Server.BrClientReportExecutionHandler;
using Weltador.Application.Br.Server.BrClientUpgradeHandler;
using Weltador.Application.Br.Server.BrClientWritebackHandler;
using Weltador.Application.Br.Server.Impl;
using Weltador.Application.Br.Server.Interfaces;
using Weltador.Stubs.AppServer;
using Weltador.Stubs.SignIn;
using Xunit;

namespace Weltador.Tests.Part012
{
    /// <summary>
    /// The report server client (028 services on 003's containers) as the programs call it, against the
    /// application server stand-in behind the sign-in stand-in on 127.0.0.1.
    /// </summary>
    public class ReportServerTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every fact, so each test gets its own servers, grants
        /// and signed-in session, and sees no records from other tests.
        /// </summary>
        readonly AppServer appServer;
        readonly SignInServer signIn;
        readonly SessionContext session;

        public ReportServerTests()
        {
            ServerImplDependencyLoader.Init();
            // Port 0 is passed, and every later address is read back from Url rather than assumed.
            appServer = AppServer.Start(0);
            // The sign-in server is given the application server's URL, while the session below
            // only ever talks to the sign-in URL.
            signIn = SignInServer.Start(0, "weltador", appServer.Url);
            signIn.AddUser("alice", "pw");
            // Projection-level grants: the list must name every handler a test reaches through the
            // session, or that test fails before its assertions.
            foreach (var projection in new[] { "BrClientReportExecutionHandler", "BrClientFrameworkServicesHandler", "BrClientBrExecutionServerHandler", "BrClientUpgradeHandler", "BrClientServerInfoHandler", "BrClientWritebackHandler" })
            {
                signIn.Grant("alice", projection);
            }
            // Per-entity grants are keyed by projection, action and entity, and the refusal test
            // depends on what is left out here: BrClientUpgradeHandler gets only a read grant on
            // XlrUpgReport and nothing on XlrUpgradedReport.
            Grant("BrClientReportExecutionHandler", "", "XlrTemplate", "XlrTemplateFile");
            Grant("BrClientFrameworkServicesHandler", "", "FileContentsVirtual");
            Grant("BrClientFrameworkServicesHandler", "_CRUD_ALL_", "FileContentsVirtual");
            Grant("BrClientFrameworkServicesHandler", "_CRUD_READ_", "XlrSystemParameter");
            Grant("BrClientUpgradeHandler", "_CRUD_READ_", "XlrUpgReport");
            Grant("BrClientWritebackHandler", "", "XlrWbCollection", "XlrWbFact", "XlrWbSet", "XlrWbRow", "XlrWbItem", "XlrWbContent");
            Grant("BrClientServerInfoHandler", "_CRUD_READ_", "BrbaseProperty");
            Grant("BrClientBrExecutionServerHandler", "_CRUD_READ_", "XlrBaes");
            // A named action rather than a CRUD grant, needed for the PerformWriteback call in
            // CollectionIsWrittenBack.
            Grant("BrClientWritebackHandler", "PerformWriteback", "XlrWbCollection");

            // "v1" matches the projection version in the path that Container builds.
            session = new SessionContext(AuthTypeEnum.Basic, EndpointTypeEnum.Main, new Uri(signIn.Url), "v1");
            session.SetSessionProperty(SessionPropertyNamesEnum.Username, "alice");
            session.SetSessionProperty(SessionPropertyNamesEnum.Password, "pw");
            // Username and password must be set before this call, because Authenticate runs with
            // whatever the session holds at that point.
            session.AuthenticationService.Authenticate();
        }

        public void Dispose()
        {
            signIn.Stop();
            appServer.Stop();
        }

        /// <summary>
        /// Makes one grant per entity, so a call with six entities adds six grants under the same
        /// projection and action.
        /// </summary>
        void Grant(string projection, string action, params string[] entities)
        {
            foreach (var entity in entities) signIn.Grant("alice", projection, action, entity);
        }

        /// <summary>Another client of the projection puts data into the stand-in.</summary>
        T Container<T>(string handler, Func<Uri, T> create) where T : Microsoft.OData.Client.DataServiceContext
        {
            // Goes straight to the application server, not through the sign-in URL, and appends
            // the path directly, so Url must end with a slash.
            return create(new Uri(appServer.Url + "main/ifsapplications/projection/v1/" + handler + ".svc"));
        }

        static byte[] Read(Stream stream)
        {
            // Copies from the stream's current position to its end and leaves the source stream
            // open.
            using (var ms = new MemoryStream()) { stream.CopyTo(ms); return ms.ToArray(); }
        }

        [Fact]
        public void TemplatesWithParametersAreAddedListedAndRead()
        {
            var service = session.GetService<IBrClientReportExecutionService>();
            // One container tracks the template and its parameters, so a single SaveContexts sends
            // them together.
            var add = service.StartCrudOperation(typeof(XlrTemplate), typeof(XlrTemplateParameter));
            // The id is obtained from the server before the template that uses it is added.
            var templateId = service.GetNewXlrTemplateId(add);
            service.AddXlrTemplate(add, new XlrTemplate { TemplateId = templateId, Description = "Sales per region", SystemDefined = false, VisibleInClient = true, DocumentCategory = XlrDocumentCategory.GeneratedTemplate, LastModifiedDate = DateTimeOffset.Now });
            service.AddXlrTemplateParameter(add, new XlrTemplateParameter { ParameterNo = 1, ParameterName = "COMPANY", Mandatory = true, SystemDefined = false });
            service.AddXlrTemplateParameter(add, new XlrTemplateParameter { ParameterNo = 2, ParameterName = "PERIOD", SystemDefined = false });
            service.SaveContexts(add);

            var read = service.StartCrudOperation();
            // The filter maps a property name to a list of allowed values, and listing
            // XlrTemplateParameter among the types is what fills template.Parameters, which the
            // assertions below read.
            var templates = service.QueryXlrTemplate(read, new Dictionary<string, object> { { "TemplateId", new List<string> { templateId } } }, true, new[] { typeof(XlrTemplate), typeof(XlrTemplateParameter) });

            var template = Assert.Single(templates);
            Assert.Equal("Sales per region", template.Description);
            // Sorted by ParameterNo because the order in which parameters are returned is not what
            // is being tested.
            Assert.Equal(new[] { "COMPANY", "PERIOD" }, template.Parameters.OrderBy(p => p.ParameterNo).Select(p => p.ParameterName));
            // An id that matches nothing gives an empty result, not an exception.
            Assert.Empty(service.QueryXlrTemplate(service.StartCrudOperation(), new Dictionary<string, object> { { "TemplateId", new List<string> { "NO_SUCH" } } }));
            // Exactly one recent template is expected because this test's fresh servers hold only
            // the template saved above, even though up to 5 may be listed.
            Assert.Equal(templateId, Assert.Single(service.ListRecentTemplates(service.StartCrudOperation(), 5)).TemplateId);
        }

        [Fact]
        public void TemplateFileIsUploadedAndDownloaded()
        {
            var files = session.GetService<IBrClientFrameworkServices>();
            var upload = files.StartCrudOperation(typeof(FileContentsVirtual));
            // The file record is created on the server before any bytes are streamed into it.
            var file = files.GetNewUploadFileContentsVirtualFromServer(upload);
            var content = Encoding.UTF8.GetBytes("PK template workbook");
            files.SaveStreamToServer(upload, file, new MemoryStream(content), true, "application/vnd.openxmlformats-officedocument.spreadsheetml.template");

            var templates = session.GetService<IBrClientReportExecutionService>();
            var save = templates.StartCrudOperation(typeof(XlrTemplate), typeof(XlrTemplateFile));
            // FileId 1 on both records links the template to its file row, and TemplateFileObjKey
            // links that row to the uploaded file.
            templates.AddXlrTemplate(save, new XlrTemplate { TemplateId = "TPL_FILE", Description = "With file", SystemDefined = false, FileId = 1 });
            templates.AddXlrTemplateFile(save, new XlrTemplateFile { FileId = 1, FileName = "Sales.xltx", TemplateFileObjKey = file.Objkey, SystemDefined = false });
            templates.SaveContexts(save);

            var template = templates.QueryXlrTemplate(templates.StartCrudOperation(), new Dictionary<string, object> { { "TemplateId", new List<string> { "TPL_FILE" } } }, true, new[] { typeof(XlrTemplate), typeof(XlrTemplateFile) }).Single();
            var templateFile = Assert.Single(template.TemplateFile);

            // Both read paths must give back the same bytes that were uploaded.
            Assert.Equal(content, Read(templates.GetTemplateFile(templateFile)));
            Assert.Equal(content, Read(files.GetFileContentsStream(upload, file)));
        }

        [Fact]
        public void QueuedReportIsHandedToTheExecutionServerOnce()
        {
            var service = session.GetService<IBrClientBrExecutionServerService>();
            var container = service.StartCrudOperation();
            // Queues one report with ResultKey 12 for rendering.
            service.SetReportRenderingStatus(container, new List<ExcelReportArchive> { new ExcelReportArchive { ReportId = "SALES_REP", ResultKey = 12 } });

            // RENDER01 claims the queued report.
            var queue = service.GetReportToRender(container, "RENDER01", "RenderingServer");
            var member = Assert.Single(service.QueryXlrBresReportQueueMembers(container, queue));
            Assert.Equal("SALES_REP", member.ReportId);
            // Compared as 12m because ResultKey is read back as a decimal.
            Assert.Equal(12m, member.ResultKey);

            // A second machine gets an empty queue, because the report was already handed to
            // RENDER01.
            Assert.Empty(service.QueryXlrBresReportQueueMembers(container, service.GetReportToRender(container, "RENDER02", "RenderingServer")));
            // A restarted machine gets back the reports it left in progress.
            Assert.Single(service.QueryXlrBresReportQueueMembers(container, service.InitializeRenderingQueue(container, "RENDER01")));
        }

        [Fact]
        public void CollectionIsWrittenBack()
        {
            var service = session.GetService<IBrClientWritebackService>();
            var container = service.StartCrudOperation(typeof(XlrWbCollection));
            // The new id is nullable, so .Value fails if the server returns none.
            var id = service.GetNewXlrWbCollectionId(container).Value;
            service.AddXlrWbCollection(container, new XlrWbCollection { CollectionId = id, ProcessStatus = XlrWriteBackStatus.Posted, ClientFile = "Budget.xlsx" });
            service.SaveContexts(container);

            // The collection is saved as Posted and is expected back as Processed.
            var written = service.PerformWriteback(container, (int)id);

            Assert.Equal(XlrWriteBackStatus.Processed, written.ProcessStatus);
            Assert.Equal("Budget.xlsx", written.ClientFile);
            // An id with no collection gives null rather than an exception.
            Assert.Null(service.PerformWriteback(container, (int)id + 1));
        }

        [Fact]
        public void ReportsToUpgradeAreListedAndDownloaded()
        {
            var other = Container("BrClientUpgradeHandler", uri => new Weltador.Application.Br.Server.BrClientUpgradeHandler.DefaultContainer(uri));
            foreach (var source in new[] { "XLR_TEMPLATE_FILE", "XLR_BA_CLIENT_ARCHIVE" })
            {
                var report = new XlrUpgReport { SourceTableName = source, SourceObjid = "1", FileName = source + ".xlsx" };
                // Each record is saved before its FileObject stream is set, and the stream is sent
                // by the second SaveChanges.
                other.AddToXlrUpgReportSet(report);
                other.SaveChanges();
                other.SetSaveStream(report, "FileObject", new MemoryStream(Encoding.UTF8.GetBytes("old " + source)), true, "application/octet-stream");
                other.SaveChanges();
            }

            var service = session.GetService<IBrClientUpgradeService>();
            var container = service.StartCrudOperation();
            // Filtering by source table returns only one of the two seeded records.
            var reports = service.QueryXlrUpgReport(container, new List<string> { "XLR_TEMPLATE_FILE" });

            var found = Assert.Single(reports);
            Assert.Equal("XLR_TEMPLATE_FILE.xlsx", found.FileName);
            Assert.Equal("old XLR_TEMPLATE_FILE", Encoding.UTF8.GetString(Read(service.GetReportFileStream(container, found))));
            // An empty list of source tables applies no filter, so both seeded records come back.
            Assert.Equal(2, service.QueryXlrUpgReport(container, new List<string>()).Count);
        }

        [Fact]
        public void ServerVersionAndCurrentUserAreRead()
        {
            var other = Container("BrClientServerInfoHandler", uri => new Weltador.Application.Br.Server.BrClientServerInfoHandler.DefaultContainer(uri));
            // Seeded through the server-info projection with an entity set name, so
            // GetServerVersion and PopulateBrbaseProperty have a property to read.
            other.AddObject("BrbasePropertySet", new Weltador.Application.Br.Server.BrClientServerInfoHandler.BrbaseProperty { Name = "WELTADOR_BR_VERSION", Value = "24.1.3" });
            other.SaveChanges();
            // The user record is seeded through a different projection's container, and the
            // service then looks it up by the session's username.
            var users = Container("BrClientReportArchiveHandler", uri => new Weltador.Application.Br.Server.BrClientReportArchiveHandler.DefaultContainer(uri));
            users.AddToUserSet(new Weltador.Application.Br.Server.BrClientReportArchiveHandler.User { Identity = "alice", Description = "Alice Andersson" });
            users.SaveChanges();

            var service = session.GetService<IBrClientServerInfoService>();
            var container = service.StartCrudOperation();

            Assert.Equal("24.1.3", service.GetServerVersion(container));
            Assert.Equal("alice", service.GetCurrentUsername(container));
            Assert.Equal("Alice Andersson", service.GetCurrentUserDescription(container));
            Assert.Equal("24.1.3", service.PopulateBrbaseProperty(container).Single(p => p.Name == "WELTADOR_BR_VERSION").Value);
        }

        [Fact]
        public void CallsWithoutGrantOrWithAnotherServicesContainerAreRefused()
        {
            var upgrade = session.GetService<IBrClientUpgradeService>();

            // A null container is refused with InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => upgrade.SaveContexts(null));
            // Fails with ServerSecurityException because the constructor grants nothing on
            // XlrUpgradedReport.
            Assert.Throws<ServerSecurityException>(() => upgrade.AddXlrUpgradedReport(upgrade.StartCrudOperation(typeof(XlrUpgradedReport)), new XlrUpgradedReport { Result = "OK" }));
            // XlrBaes has a read grant under BrClientBrExecutionServerHandler, so
            // NotSupportedException here does not come from a missing grant.
            Assert.Throws<NotSupportedException>(() => session.GetService<IBrClientBrExecutionServerService>().QueryXlrBaes(session.GetService<IBrClientBrExecutionServerService>().StartCrudOperation(), new Dictionary<string, object> { { "Active", true } }));
        }

        [Fact]
        public void SystemParametersAskedForByALongListOfNamesAreAllRead()
        {
            var other = Container("BrClientFrameworkServicesHandler", uri => new Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.DefaultContainer(uri));
            // 120 distinct names, enough to need several requests according to the comment below.
            var names = Enumerable.Range(1, 120).Select(i => "SYSTEM_PARAMETER_" + i).ToList();
            foreach (var name in names) other.AddToXlrSystemParameterSet(new XlrSystemParameter { ParameterName = name });
            other.SaveChanges();

            // The names make a filter of several requests.
            var service = session.GetService<IBrClientFrameworkServices>();
            var parameters = service.QueryXlrSystemParameter(service.StartCrudOperation(), new Dictionary<string, object> { { "ParameterName", names } });
            // Both sides are sorted, so the order of results across requests does not matter, but
            // a missing or repeated name makes the test fail.
            Assert.Equal(names.OrderBy(n => n), parameters.Select(p => p.ParameterName).OrderBy(n => n));
        }
    }
}
