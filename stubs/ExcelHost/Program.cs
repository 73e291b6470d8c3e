// Example host of the workbook customization: does Excel's part (Excel with the Office add-in runtime) with the
// stand-ins stubs/ExcelInterop and stubs/OfficeTools, and no more. It opens a workbook in the Excel stand-in, loads
// the installed connection add-in, creates the customization MainWorkbook for the workbook and raises its start-up,
// then shows the ribbon, the document actions pane and the sheet in a window whose buttons can be clicked. A workbook
// opened later or made from a template that carries the customization (its custom property _AssemblyName) gets its
// own, which the window then shows.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Weltador.Application.Br.Authenticator;
using Weltador.Application.Br.Authenticator.Enumerations;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.ExcelInterface.Vsto;
using Weltador.Application.Br.Connectioninfo.Interfaces;
using Weltador.Application.ExcelReporter;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;

namespace Weltador.Stubs.ExcelHost
{
    internal static class Program
    {
        /// <summary>
        /// Usage: ExcelHost.exe [workbook.xlsx] [signin=URL [realm=REALM] account=NAME secret=SECRET] — without a file a new
        /// workbook is opened. With signin= the connection add-in is signed in first (what its own log-on window
        /// does), so the customization's start-up logs on with the add-in's session; else it asks in its log-on dialog.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            // The customization reads a fact map with some twenty server queries at once, each waited for through a
            // registered wait and sent as a synchronous request; Mono holds a pool thread for each of these and adds
            // threads only slowly, so the OK of Select Information Sources took some fifteen seconds to close.
            ThreadPool.SetMinThreads(64, 64);
            string file = args.FirstOrDefault(a => !a.Contains("="));
            Excel.Application excel = new Excel.ApplicationClass { Visible = true, UserControl = true };
            Excel.Workbook workbook = file != null && File.Exists(file)
                ? excel.Workbooks.Open(Path.GetFullPath(file))
                : excel.Workbooks.Add(Type.Missing);

            // Office loads the installed connection add-in and publishes its automation object.
            var connectionAddIn = (Weltador.Application.BusinessAnalyticsAddIn.AddinUtilities)new Weltador.Application.BusinessAnalyticsAddIn.ThisAddIn().RequestComAddInAutomationService();
            excel.COMAddIns.Register("Weltador.Application.BusinessAnalyticsAddIn", connectionAddIn);
            string signIn = Argument(args, "signin");
            if (signIn != null)
            {
                connectionAddIn.SessionTokens = SignIn(signIn, Argument(args, "realm") ?? "weltador", Argument(args, "account"), Argument(args, "secret"));
            }

            // The runtime records the customization in the workbook it attaches it to, and so in the copies saved of it.
            if (!Carries(workbook))
                workbook.CustomDocumentProperties.Add(CustomizationProperty, false, Office.MsoDocProperties.msoPropertyTypeString, "*");
            MainWorkbook customization = Start(excel, workbook);
            using (HostWindow window = new HostWindow(excel, customization))
            {
                // A workbook opened later that carries the customization (a report that Order or Load Report opens)
                // or made from a template that carries it (New Report) gets its own, started while it opens. Office
                // gives each its own domain; here they share this one's statics, so the customization before it ends
                // first and its report context and log-on go with it (the next start-up logs on with the add-in's
                // session and reads what the add-in hands on); the Excel interface takes the opened workbook, as on a
                // domain's first use.
                Excel.AppEvents_WorkbookOpenEventHandler started = opened =>
                {
                    if (Carries(opened))
                        window.Attach(() =>
                        {
                            object serverAccess = typeof(MainWorkbook).Assembly.GetType("Weltador.Application.ExcelReporter.ServerAccess.ServerAccessor")
                                .GetProperty("Instance", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                            serverAccess.GetType().GetProperty("SessionContext").SetValue(serverAccess, null);
                            BrDesignTemplate.Instance.ReportBook.ReleaseMemory();
                            BrSystemTemplate.Instance.ReleaseMemory();
                            BrExecutionContext.Context.ReleaseMemory();
                            BrExecutionContext.RemoveAllFactories();
                            BrExecutionContext.RemoveContextObjects();
                            new ExcelApplication(excel).ExecWb = new ExcelWorkbook(opened);
                            return Start(excel, opened);
                        });
                };
                excel.WorkbookOpen += started;
                excel.NewWorkbook += book => started(book);
                System.Windows.Forms.Application.Run(window);
            }
            return 0;
        }

        private const string CustomizationProperty = "_AssemblyName";

        private static bool Carries(Excel.Workbook workbook)
        {
            return ((Office.DocumentProperties)workbook.CustomDocumentProperties).Cast<Office.DocumentProperty>().Any(p => p.Name == CustomizationProperty);
        }

        /// <summary>The add-in runtime creates the document customization for the opened workbook and starts it.</summary>
        private static MainWorkbook Start(Excel.Application excel, Excel.Workbook workbook)
        {
            var customization = new MainWorkbook(new Microsoft.Office.Tools.Excel.Factory(), new HostServices(excel, workbook));
            try
            {
                customization.RaiseStartup();
                customization.RaiseActivate();
            }
            catch (Exception ex)
            {
                // As Office does, an exception of the customization's start-up is reported; the
                // window still opens with what was created (the ribbon).
                Console.Error.WriteLine("Customization start-up: " + ex);
                MessageBox.Show(ex.ToString(), "Excel host - customization start-up", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return customization;
        }

        private static string Argument(string[] args, string name)
        {
            string argument = args.FirstOrDefault(a => a.StartsWith(name + "=", StringComparison.OrdinalIgnoreCase));
            return argument == null ? null : argument.Substring(name.Length + 1);
        }

        /// <summary>Signs the account in at the sign-in service, as the add-in's log-on window does.</summary>
        private static ISessionTokens SignIn(string signInUrl, string realm, string account, string secret)
        {
            AuthenticatorDependencyLoader.Init();
            var session = new SessionContext(AuthTypeEnum.OpenIdResourceOwner, EndpointTypeEnum.Main, new Uri(signInUrl), "v1");
            session.SetSessionProperty(SessionPropertyNamesEnum.ClientId, account);
            session.SetSessionProperty(SessionPropertyNamesEnum.AuthOpenIdClientSecret, secret);
            session.SetSessionProperty(SessionPropertyNamesEnum.AuthorityUrl, signInUrl.TrimEnd('/') + "/auth/realms/" + realm);
            try
            {
                if (!session.AuthenticationService.Authenticate())
                {
                    Console.Error.WriteLine("Sign-in of " + account + " at " + signInUrl + " refused.");
                    return null;
                }
            }
            catch (Exception ex)
            {
                // A refused sign-in is shown as the log-on window shows it; the start-up then asks in its log-on dialog.
                Console.Error.WriteLine("Sign-in of " + account + " at " + signInUrl + " refused: " + ex.Message);
                MessageBox.Show(ex.Message, "WELTADOR Cloud - End User Login", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            session.GetSessionTokens().ClientLang = "en-US";
            return session.GetSessionTokens();
        }
    }

    /// <summary>What the runtime hands the customization: the Excel application and the opened workbook.</summary>
    internal sealed class HostServices : IServiceProvider
    {
        private readonly Excel.Application excel;
        private readonly Excel.Workbook workbook;

        public HostServices(Excel.Application excel, Excel.Workbook workbook)
        {
            this.excel = excel;
            this.workbook = workbook;
        }

        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(Excel.Workbook))
                return workbook;
            if (serviceType == typeof(Excel.Application))
                return excel;
            return null;
        }
    }
}
