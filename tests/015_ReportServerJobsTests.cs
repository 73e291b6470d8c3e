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
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
using Weltador.Application.BusinessAnalyticsAddIn;
using Weltador.Application.ExcelReporter;
using Weltador.Application.ExcelReporter.CommonControls;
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
            "GetNewTemplateId", "GetServerVersion", "PerformPermissionModification", "PerformWriteback" };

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

        /// <summary>The user's answer in the save, publish and load dialogs: report SALES V1 in folder Reports.</summary>
        protected static void SalesReport(Form form)
        {
            if (form.Text == "Save Report")
            {
                form.Controls.Find("textBoxReportDefinitionId", true).Single().Text = "SALES";
                form.Controls.Find("textBoxReportName", true).Single().Text = "Sales by region";
                form.Controls.Find("textBoxVersion", true).Single().Text = "V1";
                form.Controls.Find("textBoxLocation", true).Single().Text = "Reports";
            }
            // Publish, load and order: the user clicks the report's folder and then the report in the tree.
            foreach (TreeView tree in All(form).OfType<TreeView>())
            {
                TreeNode report = Nodes(tree.Nodes).FirstOrDefault(n => (n.GetType().GetProperty("Template")?.GetValue(n) as Weltador.Application.Br.Server.BrClientReportExecutionHandler.XlrTemplate)?.TemplateId == "SALES_V1");
                if (report != null)
                {
                    tree.SelectedNode = report.Parent;
                    tree.SelectedNode = report;
                }
            }
        }

        /// <summary>
        /// A customization started by Excel for a workbook it opened (Load or Order Report), after
        /// the one before it was closed: one customization per process, as each has its own domain.
        /// </summary>
        protected List<string> StartOn(Excel.Workbook opened)
        {
            // Its Excel interface works on the opened workbook (a static of the customization's own domain).
            BrSystemTemplate.Instance.ExcelApplication.ExecWb = new Weltador.Application.Br.ExcelInterface.Vsto.ExcelWorkbook(opened);
            customization.RaiseShutdown();
            LogOff();
            BrDesignTemplate.Instance.ReportBook.ReleaseMemory();
            BrSystemTemplate.Instance.ReleaseMemory();
            Weltador.Application.Br.Core.BrExecutionContext.Context.ReleaseMemory();
            Weltador.Application.Br.Core.BrExecutionContext.RemoveAllFactories();
            Weltador.Application.Br.Core.BrExecutionContext.RemoveContextObjects();
            workbook = opened;
            customization = new MainWorkbook(new Microsoft.Office.Tools.Excel.Factory(), new Host(fixture.Excel, workbook));
            return Answering(() => customization.RaiseStartup());
        }

        /// <summary>A control as the user finds it on the ribbon (which Office loads after the start-up).</summary>
        protected T Ribbon<T>(string name) where T : RibbonControl
        {
            BARibbon ribbon = customization.Ribbons.OfType<BARibbon>().Single();
            if (ribbon.RibbonUI == null)
                ribbon.PerformLoad();
            // Also the items of split buttons (their drop-down part).
            IEnumerable<RibbonControl> items = ribbon.Tabs.SelectMany(t => t.Groups).SelectMany(g => g.Items);
            items = items.Concat(items.OfType<RibbonSplitButton>().SelectMany(b => b.Items));
            return items.OfType<T>().Single(c => c.Name == name);
        }

        /// <summary>
        /// The information source Sales on the stand-in (a region dimension, an amount fact; write-back
        /// of the amount by region when asked) and its rows North 10, South 7, North 2.5.
        /// </summary>
        protected void SalesSource(bool writeBack = false)
        {
            const string design = "BrClientReportDesignHandler";
            string wb = writeBack ? "true" : "false";
            fixture.Post(design, "XlrSourceNavigatorSet", "{\"Id\":1,\"Name\":\"Finance\",\"IsFolder\":true}");
            fixture.Post(design, "XlrSourceNavigatorSet", "{\"Id\":2,\"ParentId\":1,\"Name\":\"Sales\",\"IsFolder\":false,\"FactId\":\"SALES\"}");
            fixture.Post(design, "XlrFactMapSet", "{\"FactId\":\"SALES\",\"UserDefinedName\":\"Sales\",\"EnabledSourceType\":\"OnLine\",\"DefaultSourceType\":\"OnLine\",\"WriteBackSupported\":" + wb + ",\"ZoomInSupported\":false,\"DrillDownSupported\":false,\"SupportedWbAggrLevel\":\"Aggregated\"}");
            fixture.Post(design, "XlrFactMapSourceSet", "{\"FactId\":\"SALES\",\"SourceType\":\"OnLine\",\"DefaultSourceType\":true}");
            fixture.Post(design, "XlrFactMapItemSet", "{\"FactId\":\"SALES\",\"FactItemId\":\"SALES.AMOUNT\",\"UserDefinedName\":\"Amount\",\"DataType\":\"NUMBER\",\"IsFact\":true,\"WriteBackType\":\"" + (writeBack ? "Mandatory" : "NoWriteBack") + "\"}");
            fixture.Post(design, "XlrFactMapDimSet", "{\"FactId\":\"SALES\",\"DimensionId\":\"REGION\",\"UserDefinedName\":\"Region\"}");
            fixture.Post(design, "XlrFactMapDimItemSet", "{\"FactId\":\"SALES\",\"DimensionId\":\"REGION\",\"DimensionItemId\":\"REGION.NAME\",\"UserDefinedName\":\"Region\",\"DataType\":\"TEXT\",\"WriteBackType\":\"" + (writeBack ? "KeyItem" : "NoWriteBack") + "\",\"StructureItemType\":\"OrdinaryItem\"}");
            FactTables.Set(fixture.Server, "SALES",
                new Dictionary<string, object> { { "REGION.NAME", "North" }, { "SALES.AMOUNT", 10m } },
                new Dictionary<string, object> { { "REGION.NAME", "South" }, { "SALES.AMOUNT", 7m } },
                new Dictionary<string, object> { { "REGION.NAME", "North" }, { "SALES.AMOUNT", 2.5m } });
        }

        /// <summary>Excel's window: the document actions pane beside the sheet; the designer's pane in it.</summary>
        protected ReportDesignPane ShowWindow(Form window)
        {
            Control actionsPane = customization.ActionsPane;
            actionsPane.Dock = DockStyle.Right;
            actionsPane.Width = 400;
            window.Controls.Add(actionsPane);
            window.Show();
            return ((Weltador.Application.ExcelReporter.ActionsPane)actionsPane.Controls["ActionsPane"]).ReportDesignPane;
        }

        /// <summary>The user's selection of a range, as Excel raises it.</summary>
        protected void Select(Excel.Worksheet sheet, Excel.Range range)
        {
            range.Select();
            Answering(() => customization.RaiseSheetSelectionChange(sheet, range));
        }

        /// <summary>
        /// In the designer's grid view the information source Sales is chosen, the region and the
        /// amount dragged from its tree into Sheet1's row 2 (a drop writes the item's formula into
        /// the cell), and row 2 made a repeater in the pane.
        /// </summary>
        protected Excel.Worksheet DesignSalesRepeater(ReportDesignPane pane)
        {
            All(pane.Parent).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Text == "Grid").PerformClick();
            Button select = All(pane).OfType<Button>().First(b => b.Text == "Select Information Sources..." && b.Visible);
            Answering(() => select.PerformClick(), form =>
            {
                foreach (TreeView tree in form.Controls.Find("treeViewFactMaps", true).OfType<TreeView>())
                    foreach (TreeNode node in Nodes(tree.Nodes))
                        if (node.Tag as string == "SALES") node.Checked = true;
            });
            var sheet = (Excel.Worksheet)workbook.Worksheets["Sheet1"];
            sheet.Activate();
            customization.RaiseSheetActivate(sheet);
            SalesRepeaterRow(pane, sheet, 2);
            return sheet;
        }

        /// <summary>The region and the amount in the sheet's row (column A and B), the row made a repeater in the pane.</summary>
        protected void SalesRepeaterRow(ReportDesignPane pane, Excel.Worksheet sheet, int row)
        {
            sheet.Range["A" + row].Formula = "=IFSREPITEM(\"REGION.NAME\")";
            customization.RaiseSheetChange(sheet, sheet.Range["A" + row]);
            sheet.Range["B" + row].Formula = "=IFSREPITEM(\"SALES.AMOUNT\")";
            customization.RaiseSheetChange(sheet, sheet.Range["B" + row]);
            Select(sheet, sheet.Range["A" + row].EntireRow);
            Control newRepeater = pane.ReportGridPane.RowColumnDesignRow.Controls.Find("buttonNewDesignColumn", true).Single();
            Answering(() => ((Button)newRepeater).PerformClick());
        }

        /// <summary>The book view's Parameters section of the designer.</summary>
        protected static DefineParameters ParametersPane(ReportDesignPane pane)
        {
            All(pane.Parent).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Text == "Book").PerformClick();
            ReportBookPane book = All(pane).OfType<ReportBookPane>().Single();
            ((ToolStripButton)typeof(ReportBookPane).GetField("toolStripButtonParameters", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(book)).PerformClick();
            return All(pane).OfType<DefineParameters>().Single();
        }

        private static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>A report parameter defined in the designer's book view.</summary>
        protected static void DefineParameter(DefineParameters pane, string name, int type, string value)
        {
            Click(pane.Controls.Find("buttonNew", true).Single());
            pane.Controls.Find("textBoxName", true).Single().Text = name;
            pane.Controls.Find("textBoxPrompt", true).Single().Text = name;
            ((ComboBox)pane.Controls.Find("comboBoxType", true).Single()).SelectedIndex = type;
            pane.Controls.Find("textBoxDefault", true).Single().Text = value;
            Click(pane.Controls.Find("buttonSave", true).Single());
        }

        /// <summary>Parameter MINAMT (a number, default 5) and Sheet1's criterion on it: amounts of at least MINAMT.</summary>
        protected static void MinimumAmount(DefineParameters pane)
        {
            DefineParameter(pane, "MINAMT", 2, "5");
            BrDesignTemplate.Instance.ReportBook.ReportSheets.Single().Criterias.Rows.Add(
                (ICriteriaRow)CoreUtil.CreateSerializableObject(typeof(ICriteriaRow), new CriteriaRowConstructorArgs("SALES.AMOUNT", ">= &MINAMT")));
        }

        /// <summary>The cells' values as shown (the stand-in does not calculate the rendered formulas).</summary>
        protected static string[] Cells(Excel.Worksheet sheet, params string[] cells)
        {
            return cells.Select(cell => (string)Convert.ToString(sheet.Range[cell].Value2)).ToArray();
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

            Assert.Contains(seen, s => s.Contains("has not been granted access"));
            Assert.False(BrSystemTemplate.Instance.AccessDesignReport);
            Assert.False(ReportController.IsDataLoaded());
        }

        [Fact]
        public void EachMessageTextIsTheTextOfItsOwnKey()
        {
            // The texts the customization's start-up gives the report tool (the fixture's LoadTranslations).
            IDictionary<string, string> texts = Weltador.Application.Br.Util.Translations.TranslationValues;
            foreach (FieldInfo field in typeof(Weltador.Application.Br.Util.Translations).GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.FieldType == typeof(string)))
            {
                string text;
                texts.TryGetValue(field.Name, out text);
                Assert.True(text == (string)field.GetValue(Weltador.Application.Br.Util.Translations.Instance), field.Name);
            }
        }

        [Fact]
        public void ValidateThatCannotReachTheServerEnablesTheCallbacksAgain()
        {
            StartWorkbook("excel");
            RibbonButton validate = Ribbon<RibbonButton>("buttonValidate");
            // The server is out of reach (a port nothing listens on) when the user validates.
            var closed = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            closed.Stop();
            object accessor = typeof(Weltador.Application.ExcelReporter.ServerAccess.ServerAccessor).GetProperty("Instance", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            ((SessionContext)((Weltador.Application.ExcelReporter.ServerAccess.ServerAccessor)accessor).SessionContext).ConnectString = new Uri("http://" + closed.LocalEndpoint + "/");

            Assert.NotNull(Record.Exception(() => Answering(validate.PerformClick)));

            Assert.False(ReportController.DisableCallbacks);
            Assert.True(fixture.Excel.EnableEvents);
        }
    }
}
