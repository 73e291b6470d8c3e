using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Weltador.Application.Br.Authenticator;
using Weltador.Application.Br.Authenticator.Enumerations;
using Weltador.Application.Br.Connectioninfo.Interfaces;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.BusinessAnalyticsAddIn;
using Weltador.Application.ExcelReporter;
using Weltador.Application.ExcelReporter.ReportDesigner;
using Weltador.Stubs.AppServer;
using Weltador.Stubs.SignIn;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

// a run of its own (build.sh runs one process per namespace): its log-ons reset the shared report context
namespace Weltador.Tests.Part015Server
{
    /// <summary>
    /// The application server and the sign-in service on 127.0.0.1 (stand-ins), a signed-in
    /// service account with the report grants ("excel") and one without any ("visitor"), and Excel
    /// with the connection add-in, as a user's desktop has them.
    /// </summary>
    public sealed class ReportServerFixture : IDisposable
    {
        public readonly AppServer Server = AppServer.Start(0);
        public readonly SignInServer SignIn;
        public readonly Excel.Application Excel = new Excel.ApplicationClass();
        public readonly AddinUtilities AddIn;

        /// <summary>Checks of the server implementation (028) beside the projection and CRUD ones.</summary>
        private static readonly string[] Actions = { "_CRUD_ALL_", "", "CreateXlrTemplateParamInputVirtual", "DeleteTemplate", "Execute", "ExecuteDrillDown",
            "ExecuteLov", "ExecuteZoomIn", "GenerateExportInsFile", "GetContextSubstitutionVarValue", "GetCurrentUsername", "GetCurrentUserDescription",
            "GetNewTemplateId", "GetServerVersion", "PerformPermissionModification" };

        public ReportServerFixture()
        {
            SignIn = SignInServer.Start(0, "weltador", Server.Url);
            SignIn.AddClient("excel", "s3cret");
            SignIn.AddClient("visitor", "s3cret");
            // Every projection of the report server (003), and each of its entities.
            foreach (Type type in typeof(Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplate).Assembly.GetTypes()
                .Where(t => t.Namespace != null && t.Namespace.StartsWith("Weltador.Application.Br.Server.BrClient")))
            {
                string projection = type.Namespace.Substring(type.Namespace.LastIndexOf('.') + 1);
                SignIn.Grant("service-account-excel", projection);
                if (type.IsSubclassOf(typeof(Microsoft.OData.Client.BaseEntityType)))
                    foreach (string action in Actions)
                        SignIn.Grant("service-account-excel", projection, action, type.Name);
            }
            Post("BrClientFrameworkServicesHandler", "AvailableLanguageSet", "{\"LangCodeRfc3066\":\"en-US\"}");
            // The customization's start-up gives the process's one Translations its texts; in this
            // test process another test may have built them empty before.
            ReportController.LoadTranslations();
            if (Weltador.Application.Br.Util.Translations.Instance.MSGSOURCETYPE == null)
            {
                Type translations = typeof(Weltador.Application.Br.Util.Translations);
                ConstructorInfo create = translations.GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic).Single();
                var texts = Weltador.Application.Br.Util.Translations.TranslationValues;
                translations.GetField("lazy", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null,
                    new Lazy<Weltador.Application.Br.Util.Translations>(() => (Weltador.Application.Br.Util.Translations)create.Invoke(new object[] { texts })));
                Weltador.Application.Br.Util.Translations.Instance.Utilities = new TranslateHelper();
            }
            AddIn = (AddinUtilities)new ThisAddIn().RequestComAddInAutomationService();
            Excel.COMAddIns.Register("Weltador.Application.BusinessAnalyticsAddIn", AddIn);
        }

        /// <summary>Posts the JSON to a projection's entity set or action on the application server stand-in.</summary>
        public void Post(string handler, string path, string json)
        {
            using (var client = new WebClient())
            {
                client.Headers["Content-Type"] = "application/json";
                client.UploadString(Server.Url + "main/ifsapplications/projection/v1/" + handler + ".svc/" + path, json);
            }
        }

        /// <summary>Signs the account in, as the add-in's log-on window does, and hands back its tokens.</summary>
        public ISessionTokens SignedIn(string account)
        {
            Weltador.Application.Br.Authenticator.AuthenticatorDependencyLoader.Init();
            var session = new SessionContext(AuthTypeEnum.OpenIdResourceOwner, EndpointTypeEnum.Main, new Uri(SignIn.Url), "v1");
            session.SetSessionProperty(SessionPropertyNamesEnum.ClientId, account);
            session.SetSessionProperty(SessionPropertyNamesEnum.AuthOpenIdClientSecret, "s3cret");
            session.SetSessionProperty(SessionPropertyNamesEnum.AuthorityUrl, SignIn.Authority);
            Assert.True(session.AuthenticationService.Authenticate());
            session.GetSessionTokens().ClientLang = "en-US";
            return session.GetSessionTokens();
        }

        public void Dispose()
        {
            SignIn.Stop();
            Server.Stop();
        }
    }

    /// <summary>
    /// The workbook customization started by its host for a new workbook, with the log-on taken
    /// from the connection add-in; the tests then click the ribbon's report buttons.
    /// </summary>
    public abstract class StartedWorkbook : IDisposable
    {
        protected readonly ReportServerFixture fixture;
        protected MainWorkbook customization;
        protected Excel.Workbook workbook;

        protected StartedWorkbook(ReportServerFixture fixture)
        {
            this.fixture = fixture;
            // Each customization starts in a report context of its own, as in its own domain.
            Weltador.Application.Br.Core.BrExecutionContext.RemoveAllFactories();
            Weltador.Application.Br.Core.BrExecutionContext.RemoveContextObjects();
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            // A new Excel session: no log-on of an earlier workbook is left in the customization.
            LogOff();
        }

        private static void LogOff()
        {
            object accessor = typeof(Weltador.Application.ExcelReporter.ServerAccess.ServerAccessor).GetProperty("Instance", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            ((Weltador.Application.ExcelReporter.ServerAccess.ServerAccessor)accessor).SessionContext = null;
        }

        public void Dispose()
        {
            if (customization != null)
                customization.RaiseShutdown();
            foreach (Excel.Workbook book in fixture.Excel.Workbooks.Cast<Excel.Workbook>().ToList())
                book.Close(false);
            LogOff();
            Weltador.Application.Br.Core.BrExecutionContext.RemoveAllFactories();
            Weltador.Application.Br.Core.BrExecutionContext.RemoveContextObjects();
        }

        private sealed class Host : IServiceProvider
        {
            private readonly Excel.Application excel;
            private readonly Excel.Workbook book;
            public Host(Excel.Application excel, Excel.Workbook book) { this.excel = excel; this.book = book; }
            public object GetService(Type serviceType)
            {
                if (serviceType == typeof(Excel.Workbook)) return book;
                if (serviceType == typeof(Excel.Application)) return excel;
                return null;
            }
        }

        /// <summary>
        /// Runs what the user started; each window that opens meanwhile is answered as a user does:
        /// filled in (answer) and confirmed with its default button. Returns the window texts seen.
        /// </summary>
        protected static List<string> Answering(Action started, Action<Form> answer = null)
        {
            var seen = new List<string>();
            // The user's eye and hand: a timer of the thread that shows the windows, so it ticks
            // inside their modal loops (also inside a message box opened by a button it pressed).
            var user = new System.Windows.Forms.Timer { Interval = 300 };
            user.Tick += delegate
            {
                Form top = System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Visible).LastOrDefault();
                if (top == null || top.Tag as string == "answered")
                    return;
                top.Tag = "answered";
                FieldInfo text = top.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                string boxes = string.Join(" | ", top.Controls.OfType<TextBox>().Select(t => t.Text));
                seen.Add(top.GetType().Name + ": " + (text != null ? text.GetValue(top) : top.Text) + " " + boxes);
                // Pressed after the tick, so the timer goes on ticking in a window the press opens.
                top.BeginInvoke((Action)(() =>
                {
                    answer?.Invoke(top);
                    if (top.AcceptButton != null) top.AcceptButton.PerformClick(); else top.Close();
                }));
            };
            user.Start();
            try
            {
                started();
            }
            finally
            {
                user.Dispose();
            }
            return seen;
        }

        protected List<string> StartWorkbook(string account)
        {
            fixture.AddIn.SessionTokens = fixture.SignedIn(account);
            workbook = fixture.Excel.Workbooks.Add();
            customization = new MainWorkbook(new Microsoft.Office.Tools.Excel.Factory(), new Host(fixture.Excel, workbook));
            return Answering(() => customization.RaiseStartup());
        }

        /// <summary>A control as the user finds it on the ribbon (which Office loads after the start-up).</summary>
        protected T Ribbon<T>(string name) where T : RibbonControl
        {
            BARibbon ribbon = customization.Ribbons.OfType<BARibbon>().Single();
            if (ribbon.RibbonUI == null)
                ribbon.PerformLoad();
            return ribbon.Tabs.SelectMany(t => t.Groups).SelectMany(g => g.Items).OfType<T>().Single(c => c.Name == name);
        }

        protected static IEnumerable<Control> All(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control inner in All(child)) yield return inner;
            }
        }

        protected static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode inner in Nodes(node.Nodes)) yield return inner;
            }
        }
    }

    public class ReportServerJobsTests : StartedWorkbook, IClassFixture<ReportServerFixture>
    {
        public ReportServerJobsTests(ReportServerFixture fixture) : base(fixture)
        {
        }

        [Fact]
        public void LogOnWithTheAddInsSessionGrantsDesignAndLoadsTheInformationSources()
        {
            StartWorkbook("excel");

            Assert.True(BrSystemTemplate.Instance.AccessDesignReport);
            Assert.True(ReportController.IsDataLoaded());
            // The ribbon names the user the server knows for the session.
            Assert.Equal("service-account-excel", Ribbon<RibbonSplitButton>("splitButtonLogIn").Label);
        }

        [Fact]
        public void SessionWhoseTokenRunsOutSignsInAgain()
        {
            // Tokens due at once (as after a long design session): each call signs the account in again.
            fixture.SignIn.AccessTokenLifetime = 10;
            try
            {
                StartWorkbook("excel");
            }
            finally
            {
                fixture.SignIn.AccessTokenLifetime = 300;
            }

            Assert.True(ReportController.IsDataLoaded());
        }

        [Fact]
        public void LogOnOfAUserWithoutTheGrantIsRefused()
        {
            List<string> seen = StartWorkbook("visitor");

            Assert.Contains(seen, s => s.Contains("MSGACCESSNOTGRANTED"));
            Assert.False(BrSystemTemplate.Instance.AccessDesignReport);
            Assert.False(ReportController.IsDataLoaded());
        }
    }
}
