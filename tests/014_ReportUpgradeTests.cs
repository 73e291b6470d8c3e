/*
 * Tests for the report upgrade in its three forms, plus the installer custom action and the add-in
 * automation object. OldReport builds an old customized workbook and reads its formulas back.
 * LocalUpgradeTests pass that file to FileProcessor directly and check the rewritten formulas, the
 * custom properties and the backup copy. ServerUpgradeTests start an application server and a
 * sign-in server for each test, seed a report, and drive ReportUpgradeWizard through its private
 * fields and methods while a timer fills in the login form. InstallerTests run install and
 * uninstall through an in-process installutil host and check registry keys, files and the
 * shortcut. The tests share the machine registry, and each test works in its own temporary folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.CustomProperties;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.VariantTypes;
using Weltador.Application.BAReportUpgradeUtility;
using Weltador.Application.Br.Authenticator;
using Weltador.Application.Br.Authenticator.Enumerations;
using Weltador.Application.Br.Server.BrClientFrameworkServicesHandler;
using Weltador.Application.Br.Server.BrClientUpgradeHandler;
using Weltador.Application.Br.Server.Impl;
using Weltador.Application.Br.Server.Interfaces;
using Weltador.Stubs.AppServer;
using Weltador.Stubs.SignIn;
using Xunit;

namespace Weltador.Tests.Part014
{
    /// <summary>Old-version report files as the upgrade wizard meets them.</summary>
    static class OldReport
    {
        /// <summary>
        /// Default value for the "Solution ID" property, which is also embedded in
        /// "_AssemblyLocation". A report written with any other id is rejected as NotABAReport by
        /// the second local test.
        /// </summary>
        public const string BaSolution = "{36eb6792-3a29-43b3-8cd0-f67d266fb426}";

        /// <summary>An old report: a customized workbook (VSTO properties, BA solution id) with old formula names.</summary>
        public static void Write(string path, string solutionId = BaSolution)
        {
            // Disposing the document at the end of the using block writes the package to path, so
            // callers read the file only after Write returns.
            using (var doc = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook))
            {
                var wb = doc.AddWorkbookPart();
                wb.Workbook = new Workbook();
                var ws = wb.AddNewPart<WorksheetPart>();
                // A single row 1 holds two formulas: A1 uses the old item function and B1 the old
                // parameter function. The upgrade tests expect exactly these two texts, in this
                // order, before and after the rewrite.
                ws.Worksheet = new Worksheet(new SheetData(new Row(
                    new Cell { CellReference = "A1", CellFormula = new CellFormula("WELTADOR(\"Sales.Amount\")") },
                    new Cell { CellReference = "B1", CellFormula = new CellFormula("WELTADORParameter(\"Year\")") }) { RowIndex = 1 }));
                // The Sheets entry ties the sheet name to the worksheet part through its
                // relationship id; without it the workbook would list no sheet.
                wb.Workbook.AppendChild(new Sheets(new Sheet { Name = "Report", SheetId = 1, Id = wb.GetIdOfPart(ws) }));
                var custom = doc.AddCustomFilePropertiesPart();
                custom.Properties = new DocumentFormat.OpenXml.CustomProperties.Properties();
                // Property ids are numbered from 2 upward, one per property, so "Solution ID" gets
                // 2, "_AssemblyName" gets 3 and "_AssemblyLocation" gets 4.
                int pid = 2;
                // Each inner array is a name followed by its value. With the default id,
                // "_AssemblyLocation" becomes "BA.vsto|" + BaSolution + "|vstolocal".
                foreach (var p in new[] { new[] { "Solution ID", solutionId }, new[] { "_AssemblyName", "*" }, new[] { "_AssemblyLocation", "BA.vsto|" + solutionId + "|vstolocal" } })
                {
                    // Every property is stored as a wide-string variant under the same FormatId,
                    // so GetCustomProperty can read each one back as text.
                    custom.Properties.AppendChild(new CustomDocumentProperty(new VTLPWSTR(p[1])) { FormatId = "{D5CDD505-2E9C-101B-9397-08002B2CF9AE}", PropertyId = pid++, Name = p[0] });
                }
            }
        }

        /// <summary>
        /// Returns the text of every formula in the first worksheet part, in document order. The
        /// file is opened read-only, so comparing a report's formulas never changes it.
        /// </summary>
        public static string[] Formulas(string path)
        {
            using (var doc = SpreadsheetDocument.Open(path, false))
            {
                return doc.WorkbookPart.WorksheetParts.First().Worksheet.Descendants<CellFormula>().Select(f => f.Text).ToArray();
            }
        }

        /// <summary>
        /// Each call makes a new folder named with a GUID in "N" form (32 hex digits, no dashes),
        /// so tests never see each other's files.
        /// </summary>
        public static string Temp()
        {
            string dir = Path.Combine(Path.GetTempPath(), "t014-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }

    public class LocalUpgradeTests
    {
        [Fact]
        public void OldReportIsBackedUpAndGetsNewFormulasAndVersionProperties()
        {
            // The installed client's version, as the installer (017) records it.
            using (var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\WELTADOR\WeltadorBusinessAnalytics\Product"))
            {
                key.SetValue("PRODUCT_VERSION", "8.2.0.0");
            }
            string dir = OldReport.Temp(), backup = Path.Combine(dir, "backup");
            Directory.CreateDirectory(backup);
            string report = Path.Combine(dir, "Sales.xlsx");
            OldReport.Write(report);

            // The report is upgraded in place, and the untouched original is copied into the
            // backup folder.
            Assert.Equal(UpgradeStatus.Done, FileProcessor.UpgradeReport(report, backup));

            // Only the function names change: the old item and parameter functions get their new
            // names, and the quoted arguments stay as they were.
            Assert.Equal(new[] { "IFSREPITEM(\"Sales.Amount\")", "IFSREPPARAM(\"Year\")" }, OldReport.Formulas(report));
            // Both customization properties read back as empty strings after the upgrade, which
            // detaches the workbook from the old customization.
            Assert.Equal("", OpenXmlFileProcessor.GetCustomProperty(report, "_AssemblyName"));
            Assert.Equal("", OpenXmlFileProcessor.GetCustomProperty(report, "_AssemblyLocation"));
            Assert.Equal("TRUE", OpenXmlFileProcessor.GetCustomProperty(report, "WELTADOR BA Client New Formula"));
            Assert.Equal("8.2.0.0", OpenXmlFileProcessor.GetCustomProperty(report, FileProcessor.BA_CLIENT_VER_PARAM));
            // The backup folder holds exactly one file, and it still has the old formula names, so
            // the copy was made before the formulas were rewritten.
            string saved = Assert.Single(Directory.GetFiles(backup));
            Assert.Equal(new[] { "WELTADOR(\"Sales.Amount\")", "WELTADORParameter(\"Year\")" }, OldReport.Formulas(saved));
            // A second run finds the report upgraded and leaves it alone.
            Assert.Equal(UpgradeStatus.AlreadyUpgraded, FileProcessor.UpgradeReport(report, backup));
            // No second backup is written by the repeated run: the count stays at one.
            Assert.Single(Directory.GetFiles(backup));
            // The machine's registry is left as it was (a recorded client stops 016 at its start).
            Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\WELTADOR", false);
        }

        /// <summary>
        /// Each way a file can be skipped maps to its own status: another solution id, a file that
        /// is not an Open XML workbook, and a path that does not exist.
        /// </summary>
        [Fact]
        public void ReportsOfOtherSolutionsAndOldFormatsAreSkipped()
        {
            string dir = OldReport.Temp();
            string other = Path.Combine(dir, "Other.xlsx"), xls = Path.Combine(dir, "Old.xls");
            OldReport.Write(other, "{00000000-0000-0000-0000-000000000001}");
            // The .xls file holds plain text, and it is still reported as an unsupported format,
            // not as a failure.
            File.WriteAllText(xls, "binary workbook");

            Assert.Equal(UpgradeStatus.NotABAReport, FileProcessor.UpgradeReport(other, dir));
            Assert.Equal(UpgradeStatus.NotSupportedFileFormat, FileProcessor.UpgradeReport(xls, dir));
            Assert.Equal(UpgradeStatus.FileNotFound, FileProcessor.UpgradeReport(Path.Combine(dir, "none.xlsx"), dir));
            // The report of the other solution keeps its old formulas, so a skipped file is left
            // unchanged.
            Assert.Equal(new[] { "WELTADOR(\"Sales.Amount\")", "WELTADORParameter(\"Year\")" }, OldReport.Formulas(other));
        }

        [Fact]
        public void PropertySetOnAWorkbookWithoutPropertiesCanBeOpenedAndRead()
        {
            // The workbook has only a workbook part, with no sheets and no custom properties part,
            // so SetCustomProperty must create the part before it can add the property.
            string report = Path.Combine(OldReport.Temp(), "Plain.xlsx");
            using (var doc = SpreadsheetDocument.Create(report, SpreadsheetDocumentType.Workbook))
            {
                doc.AddWorkbookPart().Workbook = new Workbook();
            }

            Assert.True(OpenXmlFileProcessor.SetCustomProperty(report, "WELTADOR BA Client Version", "8.2.0.0", PropertyTypes.Text));
            using (var doc = SpreadsheetDocument.Open(report, false))
            {
                // Single fails if the set added no property or more than one; InnerText is the
                // stored string value.
                Assert.Equal("8.2.0.0", doc.CustomFilePropertiesPart.Properties.Elements<CustomDocumentProperty>().Single().InnerText);
            }
        }
    }

    /// <summary>The wizard's server mode against the application server stand-in behind the sign-in stand-in.</summary>
    public class ServerUpgradeTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own servers, because xUnit builds a new class instance for
        /// every test and calls Dispose after it.
        /// </summary>
        readonly AppServer appServer;
        readonly SignInServer signIn;

        public ServerUpgradeTests()
        {
            // Port 0 lets the system choose a free port; the servers' Url properties carry the
            // chosen address.
            appServer = AppServer.Start(0);
            signIn = SignInServer.Start(0, "weltador", appServer.Url, true);
            signIn.AddUser("alice", "pw");
            // The two-argument grants open whole projections. The four-argument ones add an access
            // kind and an entity set: read access to XlrUpgReport, full access to
            // XlrUpgradedReport and to FileContentsVirtual.
            signIn.Grant("alice", "BrClientUpgradeHandler");
            signIn.Grant("alice", "BrClientFrameworkServicesHandler");
            signIn.Grant("alice", "BrClientUpgradeHandler", "_CRUD_READ_", "XlrUpgReport");
            signIn.Grant("alice", "BrClientUpgradeHandler", "_CRUD_ALL_", "XlrUpgradedReport");
            signIn.Grant("alice", "BrClientFrameworkServicesHandler", "", "FileContentsVirtual");
            signIn.Grant("alice", "BrClientFrameworkServicesHandler", "_CRUD_ALL_", "FileContentsVirtual");
        }

        public void Dispose()
        {
            // UserInput is static, so clearing it keeps one test's typed credentials out of the
            // next. The sign-in server stops before the application server it points to.
            Microsoft.Web.WebView2.WinForms.WebView2.UserInput.Clear();
            signIn.Stop();
            appServer.Stop();
        }

        /// <summary>
        /// Routes continuations to the owner control's thread: Post uses BeginInvoke and does not
        /// wait, Send uses Invoke and blocks. CreateCopy returns the same instance, so every copy
        /// posts to the same control.
        /// </summary>
        sealed class FormContext : System.Threading.SynchronizationContext
        {
            readonly System.Windows.Forms.Control owner;
            public FormContext(System.Windows.Forms.Control owner) { this.owner = owner; }
            public override void Post(System.Threading.SendOrPostCallback d, object state) { owner.BeginInvoke(d, state); }
            public override void Send(System.Threading.SendOrPostCallback d, object state) { owner.Invoke(d, state); }
            public override System.Threading.SynchronizationContext CreateCopy() { return this; }
        }

        /// <summary>
        /// Walks the control tree depth-first, yielding each control before its children, so nested
        /// text boxes and buttons are found as well.
        /// </summary>
        static IEnumerable<System.Windows.Forms.Control> AllControls(System.Windows.Forms.Control parent)
        {
            foreach (System.Windows.Forms.Control c in parent.Controls)
            {
                yield return c;
                foreach (var child in AllControls(c)) yield return child;
            }
        }

        /// <summary>
        /// Looks up a private instance method by name only and invokes it with args; the wizard's
        /// step methods are called this way because they are not public.
        /// </summary>
        static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        [Fact]
        public void ServerReportsAreListedDownloadedUpgradedAndUploaded()
        {
            string dir = OldReport.Temp(), file = Path.Combine(dir, "Sales.xlsx");
            OldReport.Write(file);
            // Seeds the server through the upgrade projection. The entity is saved first, because
            // a media stream can only be attached to an entity that exists on the server.
            var other = new Weltador.Application.Br.Server.BrClientUpgradeHandler.DefaultContainer(new Uri(appServer.Url + "main/ifsapplications/projection/v1/BrClientUpgradeHandler.svc"));
            var old = new XlrUpgReport { SourceTableName = "XLR_TEMPLATE_FILE_TAB", SourceObjid = "7", SourceRowVersion = "3", FileName = "Sales.xlsx" };
            other.AddToXlrUpgReportSet(old);
            other.SaveChanges();
            // The second SaveChanges uploads the old report's bytes as the entity's FileObject
            // stream. The true argument lets the client close the memory stream after sending.
            other.SetSaveStream(old, "FileObject", new MemoryStream(File.ReadAllBytes(file)), true, "application/octet-stream");
            other.SaveChanges();

            // The person at the screen: 002's login form asks for the server, the sign-in page for user and password.
            Microsoft.Web.WebView2.WinForms.WebView2.UserInput["username"] = "alice";
            Microsoft.Web.WebView2.WinForms.WebView2.UserInput["password"] = "pw";
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // The culture is switched for the wizard run so that the texts compared later ("OK",
            // "Done") are the en-US ones. It is restored after the wizard is disposed.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            // A WinForms timer ticks on the UI thread every 200 ms. It fires while WizardNext
            // pumps messages during logon, which is when the login form is shown.
            var typist = new System.Windows.Forms.Timer { Interval = 200 };
            typist.Tick += async delegate
            {
                var login = System.Windows.Forms.Application.OpenForms.OfType<Weltador.Application.Br.Authenticator.Interactive.EndUserLoginForm>().FirstOrDefault(f => f.Visible);
                // A null result means the login form is not visible yet. A set Tag marks a form
                // that was already handled, so later ticks don't type into it or click OK twice.
                if (login == null || login.Tag != null) return;
                login.Tag = "typed";
                // Mono hands awaits of every WinForms thread to the first one of the process; this form's come back through it.
                System.Threading.SynchronizationContext.SetSynchronizationContext(new FormContext(login));
                // The login form has exactly one text box, for the server address; Single throws
                // if that changes.
                AllControls(login).OfType<System.Windows.Forms.TextBox>().Single().Text = signIn.Url;
                // OK takes https addresses only: the sign-in stand-in serves https here.
                AllControls(login).OfType<System.Windows.Forms.Button>().Single(b => b.Text == "OK").PerformClick();
            };
            typist.Start();

            using (var wizard = new ReportUpgradeWizard())
            {
                // Reads a private field of the wizard by name; every control and the step counter
                // are reached this way.
                var controls = new Func<string, object>(name => wizard.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(wizard));
                ((System.Windows.Forms.RadioButton)controls("rbModeServer")).Checked = true;
                // Next needs a report source: each box in turn is the last one ticked, then the last one unticked.
                var sources = new[] { "chkArchivedInfoSrv", "chkPublishedReports", "chkExpArc" }.Select(n => (System.Windows.Forms.CheckBox)controls(n)).ToArray();
                var next = (System.Windows.Forms.Button)controls("btnNext");
                foreach (var last in sources)
                {
                    // Each pass starts with all three boxes ticked, because switching back to
                    // server mode at the end of the previous pass ticks them again.
                    foreach (var box in sources.Where(b => b != last)) box.Checked = false;
                    Assert.True(next.Enabled);
                    last.Checked = false;
                    Assert.False(next.Enabled);
                    // Local mode needs no source: choosing it now enables Next; server mode ticks all three again.
                    ((System.Windows.Forms.RadioButton)controls("rbModeLocal")).Checked = true;
                    Assert.True(next.Enabled);
                    ((System.Windows.Forms.RadioButton)controls("rbModeServer")).Checked = true;
                }
                ((System.Windows.Forms.TextBox)controls("txtBackupLocation")).Text = dir;
                Call(wizard, "WizardNext");   // step 2 logs on and lists the server's reports, all checked
                // Logon has completed by the time WizardNext returns, so the timer is no longer
                // needed.
                typist.Dispose();
                var listed = (System.Windows.Forms.ListView)controls("reportsView");
                // The server holds one seeded report, so the list must show exactly that file
                // name.
                Assert.Equal("Sales.xlsx", Assert.Single(listed.Items.Cast<System.Windows.Forms.ListViewItem>()).Text);
                Call(wizard, "WizardNext");   // step 3 upgrades the checked reports on the wizard's worker
                var messages = new List<string>();
                // The upgrade runs on the wizard's worker, so the test polls the private step
                // field for up to 60 seconds, until it reaches 4. DoEvents lets the worker's UI
                // callbacks run in between.
                var until = DateTime.Now.AddSeconds(60);
                while ((int)controls("step") != 4 && DateTime.Now < until)
                {
                    System.Windows.Forms.Application.DoEvents();
                    // Any form other than the wizard is taken as a message box: its text is
                    // recorded and it is closed, so a popup cannot stall the loop. ToList copies
                    // OpenForms, because closing forms changes that collection.
                    foreach (var box in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f != wizard).ToList())
                    {
                        box.BeginInvoke(new Action(() => { lock (messages) messages.Add(string.Join(" ", box.Controls.Cast<System.Windows.Forms.Control>().Select(c => c.Text))); box.Close(); }));
                    }
                    System.Threading.Thread.Sleep(50);
                }
                // An empty list means no message box appeared during the upgrade.
                Assert.Empty(messages);
                // The result view has one row: column 0 is the file name and sub-item 1 is the
                // status text.
                var result = Assert.Single(((System.Windows.Forms.ListView)controls("reportsResultView")).Items.Cast<System.Windows.Forms.ListViewItem>());
                Assert.Equal("Sales.xlsx", result.Text);
                Assert.Equal("Done", result.SubItems[1].Text);
            }
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;

            // A new container reads the server state again, without the entities tracked by the
            // seeding container.
            var check = new Weltador.Application.Br.Server.BrClientUpgradeHandler.DefaultContainer(new Uri(appServer.Url + "main/ifsapplications/projection/v1/BrClientUpgradeHandler.svc"));
            // The upgraded record points back to the seeded row: UpgRowid matches SourceObjid "7",
            // SourceType the table name, and UpgObjversion the row version "3".
            var done = check.XlrUpgradedReportSet.ToList().Single(r => r.UpgRowid == "7");
            Assert.Equal("XLR_TEMPLATE_FILE_TAB", done.SourceType);
            Assert.Equal("3", done.UpgObjversion);
            var files = new Weltador.Application.Br.Server.BrClientFrameworkServicesHandler.DefaultContainer(new Uri(appServer.Url + "main/ifsapplications/projection/v1/BrClientFrameworkServicesHandler.svc"));
            // The uploaded file is found through the FileDataObjKey of the upgraded record, and
            // its FileData stream is downloaded into back.xlsx.
            var upload = files.FileContentsVirtualSet.ToList().Single(f => f.Objkey == done.FileDataObjKey);
            string back = Path.Combine(dir, "back.xlsx");
            File.WriteAllBytes(back, new System.Net.WebClient().DownloadData(files.GetReadStreamUri(upload, "FileData")));
            Assert.Equal(new[] { "IFSREPITEM(\"Sales.Amount\")", "IFSREPPARAM(\"Year\")" }, OldReport.Formulas(back));
            Assert.Equal("", OpenXmlFileProcessor.GetCustomProperty(back, "_AssemblyName"));
            // The backup location was dir, and the single "Sales_*.xlsx" there is the backup.
            // Neither Sales.xlsx nor back.xlsx matches the pattern.
            Assert.Single(Directory.GetFiles(dir, "Sales_*.xlsx"));
        }
    }

    /// <summary>The installer custom action of the report client, run by an installutil in place of the Windows Installer.</summary>
    public class InstallerTests
    {
        /// <summary>
        /// Key under which install records PRODUCT_VERSION and uninstall clears it.
        /// </summary>
        const string ProductKey = @"SOFTWARE\WELTADOR\WeltadorBusinessAnalytics\Product";

        /// <summary>
        /// Minimal config with an empty useRoamingProfiles setting; install with
        /// /useRoamingProfiles=1 must turn it into "True".
        /// </summary>
        static void Config(string path)
        {
            File.WriteAllText(path, "<?xml version=\"1.0\"?><configuration><appSettings><add key=\"useRoamingProfiles\" value=\"\" /></appSettings></configuration>");
        }

        static int RunInstallUtil(params string[] args)
        {
            // The installer host (stubs/InstallUtil: Mono's installutil gives installers no parameters and keeps no state) runs
            // in this process, from the folder that stands for the Start menu here: Mono has no Programs folder, so the
            // shortcut folder lands at the root.
            string cwd = Environment.CurrentDirectory;
            try
            {
                // The host runs with "/" as its working directory, and the previous directory is
                // restored in finally even if Main throws.
                Environment.CurrentDirectory = "/";
                return global::InstallUtil.Main(args);
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }
        }

        [Fact]
        public void InstallThenUninstallOnPreparedFolder()
        {
            // target and src end in "/", because the test and the installer append file names to
            // them directly.
            string root = OldReport.Temp(), target = Path.Combine(root, "BR") + "/", src = Path.Combine(root, "media") + "/";
            // Folder of the test assembly, where the launcher and the regasm copy are taken from.
            string bin = Path.GetDirectoryName(new Uri(typeof(InstallerTests).Assembly.CodeBase).LocalPath);
            Directory.CreateDirectory(target);
            // Builds the COM-visible formula assembly in the target folder, so install can
            // register it and the test can read its CodeBase.
            FormulaAddIn(target);
            // The Office key is what an installed Office holds: the test does the host's part.
            Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Office").Close();
            // The satellite resource under src/Assemblies/de must be copied to target/de by
            // install and removed by uninstall.
            Directory.CreateDirectory(src + "Assemblies/de");
            File.WriteAllText(src + "Assemblies/de/Weltador.Application.BusinessAnalytics.resources.dll", "satellite");
            string document = target + "WELTADORBusinessReporter.xltx";
            // An empty one-sheet template that install customizes and that uninstall leaves in
            // place.
            using (var doc = SpreadsheetDocument.Create(document, SpreadsheetDocumentType.Template))
            {
                var wb = doc.AddWorkbookPart();
                wb.Workbook = new Workbook();
                var ws = wb.AddNewPart<WorksheetPart>();
                ws.Worksheet = new Worksheet(new SheetData());
                wb.Workbook.AppendChild(new Sheets(new Sheet { Name = "Sheet1", SheetId = 1, Id = wb.GetIdOfPart(ws) }));
            }
            // Placeholder manifest and assembly files, present only so the install steps find them
            // in the folder.
            File.WriteAllText(target + "Weltador.Application.BusinessAnalytics.vsto", "<assembly />");
            File.WriteAllText(target + "Weltador.Application.BusinessAnalytics.dll", "");
            Config(target + "Weltador.Application.BusinessAnalytics.dll.config");
            Config(target + "BusinessAnalyticsAddIn.dll.config");
            File.Copy(Path.Combine(bin, "WELTADORBusinessAnalyticsLauncher.exe"), target + "WELTADORBusinessAnalyticsLauncher.exe");
            // The .NET Framework's regasm, which the installer runs from the runtime's folder: Mono has none, so its stand-in goes there.
            string regasm = Path.Combine(System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory(), "regasm.exe");
            // placed is true only when the test copied regasm itself, so finally deletes only a
            // file the test added.
            bool placed = !File.Exists(regasm);
            if (placed) File.Copy(Path.Combine(bin, "regasm.exe"), regasm);
            try
            {
                InstallAndUninstall(target, src, document);
            }
            finally
            {
                if (placed) File.Delete(regasm);
            }
        }

        [Fact]
        public void ConfigWithACommentAmongItsSettingsIsUpdated()
        {
            string target = Path.Combine(OldReport.Temp(), "BR") + "/";
            Directory.CreateDirectory(target);
            // The XML comment sits inside appSettings before the add element, so writing the
            // setting must get past a comment node on its way to the element.
            File.WriteAllText(target + "BusinessAnalyticsAddIn.dll.config", "<?xml version=\"1.0\"?><configuration><appSettings><!-- roaming --><add key=\"useRoamingProfiles\" value=\"\" /></appSettings></configuration>");
            var installer = new ManifestCustomActions.UpdateApplicationManifest();
            installer.Context = new System.Configuration.Install.InstallContext();
            // targetDir ends in a doubled separator, as install receives it.
            installer.Context.Parameters["targetDir"] = target + "/";
            installer.Context.Parameters["useRoamingProfiles"] = "1";

            // The private method takes the assembly name, and the file it updates is that name
            // plus ".config".
            typeof(ManifestCustomActions.UpdateApplicationManifest).GetMethod("WriteToConfigFile", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(installer, new object[] { "BusinessAnalyticsAddIn.dll" });

            // The value "1" given for useRoamingProfiles is written as "True".
            Assert.Contains("value=\"True\"", File.ReadAllText(target + "BusinessAnalyticsAddIn.dll.config"));
        }

        [Fact]
        public void RollbackOfAnInstallFailingBeforeItsSavedKeysUnregistersTheFormulaAddIn()
        {
            string target = Path.Combine(OldReport.Temp(), "BR") + "/";
            Directory.CreateDirectory(target);
            FormulaAddIn(target);
            // The InprocServer32 key is created first, as if the formula class were already
            // registered, so Rollback must remove the whole CLSID key.
            Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(FormulaClsid + @"\InprocServer32").Close();
            var installer = new ManifestCustomActions.UpdateApplicationManifest();
            installer.Context = new System.Configuration.Install.InstallContext();
            installer.Context.Parameters["productVersion"] = "8.2.0.0";
            installer.Context.Parameters["targetDir"] = target + "/";
            installer.Context.Parameters["deploymentManifest"] = "Weltador.Application.BusinessAnalytics.vsto";
            // no template in the folder: the document customization fails
            installer.Context.Parameters["document"] = "WELTADORBusinessReporter.xltx";
            installer.Context.Parameters["assembly"] = "Weltador.Application.BusinessAnalytics.dll";
            // The same state table goes to Install and to Rollback, so Rollback sees whatever
            // Install recorded before it failed.
            var state = new Hashtable();
            // The missing template makes Install throw InstallException; the rollback that follows
            // must still unregister the formula add-in.
            Assert.Throws<System.Configuration.Install.InstallException>(() => installer.Install(state));
            string regasm = Path.Combine(System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory(), "regasm.exe");
            bool placed = !File.Exists(regasm);
            if (placed) File.Copy(Path.Combine(Path.GetDirectoryName(new Uri(typeof(InstallerTests).Assembly.CodeBase).LocalPath), "regasm.exe"), regasm);
            try
            {
                installer.Rollback(state);
            }
            finally
            {
                if (placed) File.Delete(regasm);
            }
            // A null key shows that Rollback removed the CLSID registration.
            Assert.Null(Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(FormulaClsid));
        }

        /// <summary>
        /// The prefix "CLSID\{" is 7 characters long, so Substring(7, 36) yields the 36-character
        /// GUID without braces for the Guid attribute.
        /// </summary>
        const string FormulaClsid = @"CLSID\{5B1F0C2E-7A4D-4E3B-9C61-2F8D0A4B7E19}";

        /// <summary>The formula add-in in the install folder: a COM-visible class, as regasm registers it.</summary>
        static void FormulaAddIn(string target)
        {
            var name = new AssemblyName("Weltador.Application.BaFormula");
            // AssemblyBuilderAccess.Save makes a file-only assembly that is written to target, not
            // loaded for running.
            var assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(name, System.Reflection.Emit.AssemblyBuilderAccess.Save, target);
            var type = assembly.DefineDynamicModule(name.Name, name.Name + ".dll").DefineType("Weltador.Application.BaFormula.Functions", TypeAttributes.Public);
            type.SetCustomAttribute(new System.Reflection.Emit.CustomAttributeBuilder(typeof(System.Runtime.InteropServices.ComVisibleAttribute).GetConstructor(new[] { typeof(bool) }), new object[] { true }));
            // ComVisible and Guid make regasm register this class under FormulaClsid.
            type.SetCustomAttribute(new System.Reflection.Emit.CustomAttributeBuilder(typeof(System.Runtime.InteropServices.GuidAttribute).GetConstructor(new[] { typeof(string) }), new object[] { FormulaClsid.Substring(7, 36) }));
            type.DefineDefaultConstructor(MethodAttributes.Public);
            // CreateType completes the type; it must come before Save, or the type would not be
            // written to the file.
            type.CreateType();
            // The file name matches the module file name, Weltador.Application.BaFormula.dll,
            // which the CodeBase assertion expects.
            assembly.Save(name.Name + ".dll");
        }

        static void InstallAndUninstall(string target, string src, string document)
        {
            // Path of the installer assembly, passed as the last installutil argument for both
            // install and uninstall.
            string dll = new Uri(typeof(ManifestCustomActions.UpdateApplicationManifest).Assembly.CodeBase).LocalPath;

            // The Windows Installer hands the folder on with its separator doubled ("[TARGETDIR]\" in the custom action data).
            Assert.Equal(0, RunInstallUtil("/productVersion=8.2.0.0", "/targetDir=" + target + "/", "/deploymentManifest=Weltador.Application.BusinessAnalytics.vsto",
                "/document=WELTADORBusinessReporter.xltx", "/assembly=Weltador.Application.BusinessAnalytics.dll", "/addinName=BusinessAnalyticsAddIn.dll",
                "/useRoamingProfiles=1", "/allUsers=1", "/SrcDir=" + src, dll));

            using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(ProductKey))
            {
                Assert.Equal("8.2.0.0", key.GetValue("PRODUCT_VERSION"));
            }
            // The environment variable equals target with a single trailing "/", although "/" was
            // appended once more: the doubled separator is reduced.
            Assert.Equal(target, Environment.GetEnvironmentVariable("WELTADOR_BUSINESS_ANALYTICS_HOME_PROCESS"));
            Assert.True(Microsoft.VisualStudio.Tools.Applications.ServerDocument.IsCustomized(document));
            // _AssemblyLocation is set to manifest name, id and "vstolocal" joined by "|".
            Assert.Equal("Weltador.Application.BusinessAnalytics.vsto|5c725371-594a-4917-a85d-314b1921bf18|vstolocal", OpenXmlFileProcessor.GetCustomProperty(document, "_AssemblyLocation"));
            Assert.Equal("8.2.0.0", OpenXmlFileProcessor.GetCustomProperty(document, "WELTADOR BA Client Version"));
            Assert.Equal("TRUE", OpenXmlFileProcessor.GetCustomProperty(document, "WELTADOR BA Client New Formula"));
            Assert.Contains("value=\"True\"", File.ReadAllText(target + "BusinessAnalyticsAddIn.dll.config"));
            Assert.True(File.Exists(target + "de/Weltador.Application.BusinessAnalytics.resources.dll"));
            // CreateShortcut on an existing .lnk path loads that file, so TargetPath shows what
            // install wrote.
            var shortcut = (IWshRuntimeLibrary.IWshShortcut)new IWshRuntimeLibrary.WshShell().CreateShortcut("/WELTADOR Business Reporter/WELTADOR Business Reporter.lnk");
            Assert.Equal(document, shortcut.TargetPath);
            using (var addIn = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Office\Excel\Addins\BusinessAnalyticsAddIn"))
            {
                // LoadBehavior 3 makes Office load the add-in at startup.
                Assert.Equal(3, Convert.ToInt32(addIn.GetValue("LoadBehavior")));
                // The manifest path joins target, without its trailing "/", to the add-in manifest
                // with a backslash, and appends "|vstolocal".
                Assert.Equal(target.TrimEnd('/') + "\\Weltador.Application.BusinessAnalyticsAddIn.vsto|vstolocal", addIn.GetValue("Manifest"));
            }
            using (var formula = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(FormulaClsid + @"\InprocServer32"))
            {
                // regasm records the generated assembly as a file URI in CodeBase.
                Assert.Equal(new Uri(target + "Weltador.Application.BaFormula.dll").AbsoluteUri, formula.GetValue("CodeBase"));
            }

            // Uninstall receives only the /uninstall switch and the assembly path, none of the
            // install parameters.
            Assert.Equal(0, RunInstallUtil("/uninstall", dll));

            using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(ProductKey))
            {
                // Uninstall leaves the product key in place and sets PRODUCT_VERSION to an empty
                // string.
                Assert.Equal("", key.GetValue("PRODUCT_VERSION"));
            }
            Assert.Null(Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Office\Excel\Addins\BusinessAnalyticsAddIn"));
            Assert.Null(Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(FormulaClsid));
            Assert.False(Directory.Exists(target + "de"));
            Assert.False(Directory.Exists("/WELTADOR Business Reporter"));
            // The customized template is not deleted by uninstall.
            Assert.True(File.Exists(document));
        }
    }

    /// <summary>The companion add-in's automation object as the workbook client (032's AddInManager) reaches it in Excel.</summary>
    public class AddInTests
    {
        [Fact]
        public void WorkbookClientReadsAndWritesPropertiesOfTheAddInsObject()
        {
            // The host's part: Excel loads the add-in and publishes the object the add-in hands out.
            var excel = new Microsoft.Office.Interop.Excel.ApplicationClass();
            var addIn = new Weltador.Application.BusinessAnalyticsAddIn.ThisAddIn();
            // The automation object is registered with the host's COMAddIns, where the workbook
            // client looks for it.
            excel.COMAddIns.Register("Weltador.Application.BusinessAnalyticsAddIn", addIn.RequestComAddInAutomationService());
            // Second handle on the automation service, cast to its interface, so the test can set
            // and read properties directly.
            var utilities = (Weltador.Application.BusinessAnalyticsAddIn.IAddinUtilities)addIn.RequestComAddInAutomationService();
            Assembly client = Assembly.Load("032_WeltadorApplication");
            Type controller = client.GetType("Weltador.Application.ExcelReporter.ReportDesigner.ReportController", true);
            const BindingFlags all = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            // Application is set on the controller through a property if there is one, otherwise
            // through a static field of that name.
            PropertyInfo application = controller.GetProperty("Application", all);
            if (application != null) application.SetValue(null, excel);
            else controller.GetField("Application", all).SetValue(null, excel);
            Type manager = client.GetType("Weltador.Application.ExcelReporter.AddInManager", true);
            // Invokes a static method of AddInManager by name, public or not, with the given
            // arguments.
            Func<string, object[], object> call = (name, args) => manager.GetMethod(name, all).Invoke(null, args);

            // Each value is wrapped in an object array, which is the form
            // SetConnectionAddInProperty takes.
            call("SetConnectionAddInProperty", new object[] { "TemplateId", new object[] { "T-42" } });
            call("SetConnectionAddInProperty", new object[] { "SessionTokens", new object[] { "tokens" } });
            // Validate is set directly on the interface, so the client must read it back through
            // the host's object.
            utilities.Validate = true;

            Assert.Equal("T-42", utilities.TemplateId);
            // Authenticated reads true after SessionTokens is set, without being set itself.
            Assert.True(utilities.Authenticated);
            // The second argument is the default given to GetConnectionAddInProperty; true, not
            // false, comes back because the add-in holds the value.
            Assert.Equal(true, call("GetConnectionAddInProperty", new object[] { "Validate", false }));
            Assert.Equal("tokens", call("GetConnectionAddInProperty", new object[] { "SessionTokens", null }));
            Assert.Equal(true, call("IsConnectionAddInConnected", new object[0]));
        }
    }
}
