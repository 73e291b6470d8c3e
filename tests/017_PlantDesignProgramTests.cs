/*
 * Runs the plant-design program end to end against an AppServer that each test starts with user
 * alice, and gives each test a private temporary folder; Dispose stops that server and deletes the
 * folder. Helpers put a job, its properties, plant P1 and two pump objects on the server through
 * the program's own client proxies. Tests then drive the log-on dialog directly, run the copied
 * exe as a separate mono process, or host MainForm in this process through RunMainForm, whose
 * timer answers the dialogs that appear. Private members are reached by reflection, and results
 * are checked in the files the program writes, in server.Log lines and by querying the server
 * back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Weltador.Application.AiimJobManagement;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.Migration;
using Weltador.Application.PlantDesignManagement;
using Weltador.Application.PlantDesign.Migration.Manager;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Stubs.AppServer;
using Xunit;

namespace Weltador.Tests.Part017
{
    /// <summary>
    /// The plant-design integration program (045) against the application server stand-in on 127.0.0.1.
    /// </summary>
    public class PlantDesignProgramTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test gets its own
        /// server; the empty-host test relies on its Log holding nothing before the test acts.
        /// </summary>
        internal readonly AppServer server = AppServer.Start(0);
        /// <summary>
        /// The "N" format gives 32 hex digits with no dashes, so every test has its own folder;
        /// LogIn keeps Server.xml here and InstallProgram copies the program beneath it.
        /// </summary>
        private readonly string dataPath = Path.Combine(Path.GetTempPath(), "aiim017_" + Guid.NewGuid().ToString("N"));

        public PlantDesignProgramTests()
        {
            // alice/secret is the account every log-on in these tests uses; the wrong-password
            // test depends on "wrong" not matching it.
            server.AddUser("alice", "secret");
            // LogIn reads its saved values from this folder and writes Server.xml into it, so the
            // folder must exist before the first dialog is built.
            Directory.CreateDirectory(dataPath);
        }

        public void Dispose()
        {
            server.Stop();
            // A delete that fails with IOException is skipped so that cleanup does not replace the
            // test's own result; other exception types still propagate.
            try { Directory.Delete(dataPath, true); } catch (IOException) { }
        }

        /// <summary>
        /// Shows the log-on dialog as MainForm does and types the user's values once it is shown.
        /// </summary>
        private static LogIn RunLogIn(string dataPath, string host, string user, string password)
        {
            // The constructor alone fills the boxes from a Server.xml already in dataPath, as the
            // check on the second dialog in the first test shows.
            LogIn logIn = new LogIn(dataPath);
            // ShowDialog blocks this thread until the dialog closes, so the values can only be
            // typed from an event raised inside its modal loop; clicking OK is what ends that
            // loop.
            logIn.Shown += delegate
            {
                // Single() throws when a control of that name is missing or found twice, so a
                // renamed designer control fails here rather than in a later assertion.
                logIn.Controls.Find("comboBoxServer", true).Single().Text = host;
                logIn.Controls.Find("textBoxUser", true).Single().Text = user;
                logIn.Controls.Find("textBoxPassword", true).Single().Text = password;
                ((Button)logIn.Controls.Find("buttonOK", true).Single()).PerformClick();
            };
            // Refused log-ons, such as an empty host or a wrong password, also close with OK; they
            // report their outcome through CheckUserErrorStatus instead.
            Assert.Equal(DialogResult.OK, logIn.ShowDialog());
            // The closed dialog is returned so that callers can read connection, User and the
            // status fields it left behind.
            return logIn;
        }

        [Fact]
        public void LogOnConnectsAndKeepsTheServerInServerXml()
        {
            // server.Url is used as the host, exactly as a user would type it into the server box.
            LogIn logIn = RunLogIn(dataPath, server.Url, "alice", "secret");

            // Status 1 marks the accepted log-on; the tests below read 0 for input refused before
            // any call, -2 for a wrong password and -1 for an expired password.
            Assert.Equal(1, logIn.CheckUserErrorStatus);
            Assert.NotNull(logIn.connection);
            Assert.Equal("alice", logIn.User);
            // The server logs each call as "INVOKE user Activity.Method", so this line shows the
            // dialog reached the server as alice rather than only checking the input locally.
            Assert.Contains(server.Log, l => l.StartsWith("INVOKE alice ClientApplication.IdentifyCurrentUser"));

            ConfigurationData saved;
            // Server.xml is the XmlSerializer form of ConfigurationData, so reading it back with
            // the same serializer checks what the next start would load.
            using (FileStream stream = File.OpenRead(Path.Combine(dataPath, "Server.xml")))
            {
                saved = (ConfigurationData)new XmlSerializer(typeof(ConfigurationData)).Deserialize(stream);
            }
            Assert.Equal(server.Url, saved.DefaultServer);
            Assert.Equal("alice", saved.Username);

            // The next dialog offers the saved user and server.
            LogIn again = new LogIn(dataPath);
            // This dialog is never shown; its constructor has already copied the saved user and
            // server into the boxes.
            Assert.Equal("alice", again.Controls.Find("textBoxUser", true).Single().Text);
            Assert.Equal(server.Url, again.Controls.Find("comboBoxServer", true).Single().Text);
        }

        [Fact]
        public void LogOnWithEmptyHostIsRefusedWithoutACall()
        {
            // An empty string for the server box is the only difference from the successful
            // log-on.
            LogIn logIn = RunLogIn(dataPath, "", "alice", "secret");

            // Status 0 with a non-empty CheckUserErrorInfo is the dialog's own refusal, given
            // before anything is sent.
            Assert.Equal(0, logIn.CheckUserErrorStatus);
            Assert.Null(logIn.connection);
            Assert.NotEqual("", logIn.CheckUserErrorInfo);
            // AddUser leaves nothing in the Log, so an empty Log proves the dialog sent no request
            // at all.
            Assert.Empty(server.Log);
            // Server.xml is written only after an accepted log-on, so a refused one leaves
            // dataPath without it.
            Assert.False(File.Exists(Path.Combine(dataPath, "Server.xml")));
        }

        [Fact]
        public void LogOnStatusTellsWrongPasswordAndExpiredPassword()
        {
            LogIn wrong = RunLogIn(dataPath, server.Url, "alice", "wrong");
            // With the wrong password the dialog keeps no connection and reports -2.
            Assert.Equal(-2, wrong.CheckUserErrorStatus);
            Assert.Null(wrong.connection);

            // Makes the anonymous GetPasswordExpiration call answer STATUS "-1"; a correct
            // password is then refused with status -1 and no connection.
            server.SetActivityAnswer("AnonymousAccess", "GetPasswordExpiration", new Dictionary<string, object> { { "STATUS", "-1" } });
            LogIn expired = RunLogIn(dataPath, server.Url, "alice", "secret");
            Assert.Equal(-1, expired.CheckUserErrorStatus);
            Assert.Null(expired.connection);
        }

        /// <summary>
        /// The program's help-base lookup; tests that get MainForm past log-on register a VALUE row
        /// for this statement first, either directly or through SetUpJob.
        /// </summary>
        private const string HelpBaseSelect = "SELECT VALUE FROM Elredor_setting where PARAMETER like 'URL_HELP_BASE'";

        /// <summary>
        /// What the server holds before a run: the help setting and job J1 with export active, saved
        /// through the program's own client proxies (034, 038).
        /// </summary>
        internal void SetUpJob(string jobId = "J1", string description = "Pumps of P1")
        {
            // The help row is registered with the job, so every test that calls SetUpJob also
            // covers the help lookup.
            server.SetPlsqlRows(HelpBaseSelect, new Dictionary<string, object> { { "VALUE", "http://127.0.0.1:1/help/" } });
            // The setup uses its own connection as alice, separate from any connection the program
            // opens, so the data exists before the UI starts.
            ElredorConnection connection = new ElredorConnection(server.Url, "alice", "secret");
            connection.CatchExceptions = false;
            ElredorActivityContext context = new ElredorActivityContext(connection, "");

            // jobId and description default to J1 and "Pumps of P1"; the search test calls this a
            // second time with J2 to hold two jobs.
            AiimJob job = new AiimJob();
            job.JobId.SetValue(jobId);
            job.Description.SetValue(description);
            job.CreatedBy.SetValue("ALICE");
            job.CreatedDay.SetValue(DateTime.Now);
            job.PluginName.SetValue("");
            // SaveAiimJob takes the job by ref, so the method may replace the job object with the
            // row as saved.
            new Weltador.Application.AiimJobManagement.ServerInterface(context).AiimJobManagement.SaveAiimJob(ref job);
            // Job properties are keyed by job, direction, section and name; EXPORT/MAIN/ACTIVE
            // True is what lets the export screens run, since a job saved from the detail starts
            // with export off.
            JobPropertyDriver properties = new JobPropertyDriver();
            properties.Connection = connection;
            properties.SaveJobProperty(jobId, "EXPORT", "MAIN", "ACTIVE", "True");
            properties.SaveJobProperty(jobId, "IMPORT", "MAIN", "ACTIVE", "True");
            // The import's target plant; the test that imports to an unknown plant overwrites this
            // value with P9.
            properties.SaveJobProperty(jobId, "IMPORT", "PLANT", "PLANT_NAME", "P1");
        }

        /// <summary>
        /// Plant P1 (standard 7) with two design objects on the server, and job J1 exporting them.
        /// </summary>
        internal void SetUpPlantObjects()
        {
            // Answers the object count for plant 1 of standard 7 with 2, matching the two pumps
            // saved below; the outbound analysis reports this count as its "' - 2 " line.
            server.SetPlsqlRows("SELECT count(*) FROM PLANT_OBJECT where std_sq = 7 and plt_sq = 1"
                + " and (OBJSTATE = 'UnderDesign' OR OBJSTATE = 'ReDesign' OR OBJSTATE = 'PlannedForScrap' OR OBJSTATE = 'Completed')"
                + " and (OPERATIONAL_STATUS_DB = 'PLANNED_FOR_OP' OR OPERATIONAL_STATUS_DB = 'IN_OPERATION' OR OPERATIONAL_STATUS_DB = 'OUT_OF_OPERATION'"
                + " OR OPERATIONAL_STATUS_DB = 'SCRAPPED' OR OPERATIONAL_STATUS_DB = 'NOT_APPLICABLE')", new Dictionary<string, object> { { "COUNT(*)", 2 } });
            ElredorConnection connection = new ElredorConnection(server.Url, "alice", "secret");
            connection.CatchExceptions = false;
            JobPropertyDriver properties = new JobPropertyDriver();
            properties.Connection = connection;
            // CHECKED on Plant and DesignObject selects both types for export and for import, and
            // EXPORT/PLANT/PLANT "1" matches the PltSq given to the plant below.
            properties.SaveJobProperty("J1", "EXPORT", "Plant", "CHECKED", "True");
            properties.SaveJobProperty("J1", "EXPORT", "PLANT", "PLANT_NAME", "P1");
            properties.SaveJobProperty("J1", "EXPORT", "PLANT", "PLANT", "1");
            properties.SaveJobProperty("J1", "EXPORT", "DesignObject", "CHECKED", "True");
            properties.SaveJobProperty("J1", "IMPORT", "Plant", "CHECKED", "True");
            properties.SaveJobProperty("J1", "IMPORT", "DesignObject", "CHECKED", "True");
            Weltador.Application.PlantDesignManagement.ServerInterface plantDesign = new Weltador.Application.PlantDesignManagement.ServerInterface(new ElredorActivityContext(connection, ""));
            // The plant gets PltSq 1 and StdSq 7, the numbers the registered count statement
            // filters on.
            PlantPlant plant = new PlantPlant();
            plant.PltSq.SetValue(1);
            plant.StdSq.SetValue(7);
            plant.PltName.SetValue("P1");
            plantDesign.PlantPlantManagement.SavePlantPlant(ref plant);
            // i = 1 gives ObjectSq 101, Keya PUMP-01 and Denom1 "Pump 1"; i = 2 gives 102, PUMP-02
            // and "Pump 2". The export and import assertions check these keys and descriptions.
            for (int i = 1; i <= 2; i++)
            {
                PlantObject pump = new PlantObject();
                pump.PltSq.SetValue(1);
                pump.StdSq.SetValue(7);
                pump.ObjectSq.SetValue(100 + i);
                pump.ObjectRevision.SetValue("1");
                pump.KeyRef.SetValue("KEYA=PUMP-0" + i + "^");
                pump.Keya.SetValue("PUMP-0" + i);
                pump.Denom1.SetValue("Pump " + i);
                plantDesign.PlantObjectManagement.SavePlantObject(ref pump);
            }
        }

        internal static void Invoke(MainForm form, string method, params object[] args)
        {
            // GetMethod returns null for a missing name, and the call then fails with a
            // NullReferenceException; an exception thrown inside the method arrives wrapped in a
            // TargetInvocationException.
            typeof(MainForm).GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, args);
        }

        private IList<string> HistoryActions(string jobId = "J1")
        {
            // Reads the history through a fresh connection, after the program's actions, so the
            // rows are those the program saved.
            ElredorConnection connection = new ElredorConnection(server.Url, "alice", "secret");
            connection.CatchExceptions = false;
            AiimJobHistory condition = new AiimJobHistory();
            condition.JobId.SetValue(jobId);
            AiimJobHistoryTable history = new Weltador.Application.AiimJobManagement.ServerInterface(new ElredorActivityContext(connection, "")).AiimJobHistoryManagement
                .QueryAiimJobHistory(condition, new Weltador.Elredor.Data.ElredorQueryOptions(-1, -1));
            // The Action values keep the order in which the server returns the rows, and the tests
            // compare them to ordered arrays; each run in these tests leaves two rows with the
            // same action.
            return Enumerable.Range(0, history.Count).Select(i => history[i].Action.GetValue()).ToList();
        }

        /// <summary>
        /// Copies the program (045's exe, the libraries beside it, its schema and help) into a folder
        /// of its own, as an installation holds it, with an empty plugins folder.
        /// </summary>
        private static string InstallProgram(string folder)
        {
            // The runner's folder holds the built program, its libraries and the schema and help
            // folders.
            string from = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(folder);
            // The pattern "045_*.exe*" also takes files named after the exe with a further
            // extension. File.Copy does not overwrite, so the target folder must be new, which the
            // per-test dataPath ensures.
            foreach (string file in Directory.GetFiles(from, "*.dll").Concat(Directory.GetFiles(from, "045_*.exe*")))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            foreach (string sub in new[] { "schema", "help" })
            {
                Directory.CreateDirectory(Path.Combine(folder, sub));
                foreach (string file in Directory.GetFiles(Path.Combine(from, sub)))
                    File.Copy(file, Path.Combine(folder, sub, Path.GetFileName(file)));
            }
            // An empty plugins folder is created, so the run starts with no plugin present.
            Directory.CreateDirectory(Path.Combine(folder, "plugins"));
            // The returned name must be the exe copied above; the mono command line in the
            // unattended test starts this file.
            return Path.Combine(folder, "045_WeltadorApplicationPlantDesignMi.exe");
        }

        [Fact]
        public void UnattendedRunExportsThePlantObjectsAndWritesTheScheduledTaskLog()
        {
            // With the copy under dataPath, the run's logs and xml folders land where the test
            // reads them and are deleted by Dispose.
            string exe = InstallProgram(Path.Combine(dataPath, "program"));
            SetUpJob();
            SetUpPlantObjects();
            // The program gets a single quoted argument of semicolon-separated key=value pairs
            // with user, password, host, job and task, and runs without any dialog; the working
            // directory is the copy's folder.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" \"username=alice;password=secret;host=" + server.Url + ";job=J1;task=Export\"")
            {
                UseShellExecute = false,
                WorkingDirectory = Path.GetDirectoryName(exe)
            };
            using (Process program = Process.Start(start))
            {
                // If the run has not ended after 60000 ms it is killed before the assertion, so a
                // hung run does not outlive the test.
                bool ended = program.WaitForExit(60000);
                if (!ended) program.Kill();
                Assert.True(ended, "the unattended run did not end");
            }
            // The log sits in the copy's logs folder; it must open with "Started :", include
            // "Finished :" and contain no "Failed".
            string log = File.ReadAllText(Path.Combine(dataPath, "program", "logs", "ScheduledTaskLog.txt"));
            Assert.StartsWith("Started :", log);
            Assert.Contains("Finished :", log);
            Assert.DoesNotContain("Failed", log);
            System.Xml.Linq.XElement package = System.Xml.Linq.XElement.Load(Path.Combine(dataPath, "program", "xml", "J1", "Export.xml"));
            // The package must hold exactly one Plant element, named P1.
            System.Xml.Linq.XElement plant = package.Elements("Plant").Single();
            Assert.Equal("P1", (string)plant.Element("Name"));
            // The keys are sorted before comparison, so the order of the Object elements in the
            // file does not matter.
            Assert.Equal(new[] { "PUMP-01", "PUMP-02" }, package.Elements("Object").Select(o => (string)o.Element("KeyA")).OrderBy(k => k).ToArray());
            // Every object refers to its plant by the plant element's ID attribute rather than by
            // its name.
            Assert.All(package.Elements("Object"), o => Assert.Equal((string)plant.Attribute("ID"), (string)o.Element("Plant")));
            // The run records J1 as alice's default job through a user property, which the server
            // logs in this form.
            Assert.Contains(server.Log, l => l == "  USER PROPERTY alice/DEFAULTJOB=J1");
            Assert.Contains(server.Log, l => l.EndsWith("AiimJobHistoryManagement.SaveAiimJobHistory"));
        }
        /// <summary>
        /// Starts MainForm in this process as the program does (its folder is the runner's start-up
        /// folder, where it keeps Server.xml), logs on through its dialog and runs the given steps.
        /// Dialogs the steps open go to answerDialog; any other (an error message box) and any still
        /// open after 30 s is closed and fails the test, so nothing is left waiting.
        /// </summary>
        internal void RunMainForm(Action<MainForm> steps, Func<Form, bool> answerDialog)
        {
            // StartupPath is the test runner's own folder; MainForm keeps Server.xml and its
            // working folders there.
            string home = System.Windows.Forms.Application.StartupPath;
            List<string> made = new List<string>();
            // Only folders that did not exist are recorded in made, so cleanup removes what this
            // run created and leaves folders that were already there.
            foreach (string sub in new[] { "schema", "help", "plugins", "xml", "logs" })
                if (!Directory.Exists(Path.Combine(home, sub)))
                    made.Add(Directory.CreateDirectory(Path.Combine(home, sub)).FullName);
            // The schema and help files are copied only when absent; a copy inside a folder
            // created here is removed when that folder is deleted.
            foreach (string file in new[] { "schema/WELTADORAssetInformationSchema.xml", "help/AIIMHelpLinks.xml" })
                if (!File.Exists(Path.Combine(home, file)))
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(home, file));
            // Server.xml is not created here; when it is absent, the one MainForm writes at log-on
            // is recorded so it is deleted afterwards, while an existing file is left in place.
            if (!File.Exists(Path.Combine(home, "Server.xml")))
                made.Add(Path.Combine(home, "Server.xml"));
            List<string> unexpected = new List<string>();
            // System.Windows.Forms.Timer ticks on this thread from the message loop, so it keeps
            // running while a modal dialog, message box or DoEvents pumps messages; that is how
            // dialogs opened inside steps get answered.
            Timer timer = new Timer { Interval = 100 };
            // The deadline is fixed once, 30 seconds from this point; after it, any dialog that
            // has not been answered is closed and recorded whatever answerDialog would say.
            DateTime until = DateTime.Now.AddSeconds(30);
            timer.Tick += delegate
            {
                // The list is copied first because closing a form changes OpenForms during the
                // loop.
                foreach (Form open in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
                {
                    // Tag marks a dialog that has already been handled, so later ticks do not
                    // answer it again while it is still closing.
                    if (open is MainForm || !open.Visible || open.Tag != null)
                        continue;
                    // A LogIn dialog is always answered with alice/secret on server.Url;
                    // answerDialog never sees it.
                    if (open is LogIn)
                    {
                        // The tag is set before the click, because the click may close the form.
                        open.Tag = "answered";
                        open.Controls.Find("comboBoxServer", true).Single().Text = server.Url;
                        open.Controls.Find("textBoxUser", true).Single().Text = "alice";
                        open.Controls.Find("textBoxPassword", true).Single().Text = "secret";
                        ((Button)open.Controls.Find("buttonOK", true).Single()).PerformClick();
                    }
                    else if (DateTime.Now > until || !answerDialog(open))
                    {
                        // a message box (an error the program shows) or a dialog left open
                        unexpected.Add(open.Text + ": " + open.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(open));
                        // Closing lets the modal call that opened the dialog return, so steps can
                        // finish; the failure is reported only by the assertion after cleanup.
                        open.Close();
                    }
                    else
                        open.Tag = "answered";
                }
            };
            // The timer starts before MainForm is built, so dialogs opened during its
            // construction, Load or Show are handled as well.
            timer.Start();
            MainForm form = new MainForm();
            try
            {
                // MainForm's Load runs within Show; dialogs it opens there are modal, and their
                // message loops keep the timer ticking.
                form.Show();
                // The steps run on this thread once Show returns, and any dialog they open is
                // answered by the timer.
                steps(form);
            }
            finally
            {
                // The timer is stopped before the form is disposed so that no tick acts on forms
                // that are going away.
                timer.Stop();
                form.Hide();
                form.Dispose();
                foreach (string path in made)
                    if (Directory.Exists(path)) Directory.Delete(path, true); else File.Delete(path);
            }
            // This is checked after cleanup so that a failing run still removes its files; if
            // steps threw, that exception is reported instead and this line is not reached.
            Assert.Empty(unexpected);
        }

        internal static T Field<T>(MainForm form, string name)
        {
            // The cast fails with InvalidCastException when T does not match the field's value,
            // and a missing field name gives a NullReferenceException.
            return (T)typeof(MainForm).GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// Clicks the link as the user does.
        /// </summary>
        internal static void ClickLink(LinkLabel link)
        {
            // Calling the protected OnLinkClicked with the first link raises the LinkClicked
            // handlers as a mouse click would; a label with no links fails at Links[0].
            typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }

        /// <summary>
        /// Clicks the job detail's tool bar button with the given tag, as the user does.
        /// </summary>
        private static void ClickToolBar(JobDetail detail, string tag)
        {
            // The button is chosen by its string Tag, and Single fails when no button or more than
            // one button has that tag; OnButtonClick raises the ButtonClick handlers.
            ToolBar toolBar = (ToolBar)detail.Controls.Find("toolBar1", true).Single();
            typeof(ToolBar).GetMethod("OnButtonClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(toolBar, new object[] { new ToolBarButtonClickEventArgs(toolBar.Buttons.Cast<ToolBarButton>().Single(b => (string)b.Tag == tag)) });
        }

        [Fact]
        public void OptionsDialogKeepsTheTimeOutAndPathsInServerXml()
        {
            // This test does not call SetUpJob, so it registers the help row itself.
            server.SetPlsqlRows(HelpBaseSelect, new Dictionary<string, object> { { "VALUE", "http://127.0.0.1:1/help/" } });
            ConfigurationData saved = null;
            RunMainForm(form =>
            {
                Assert.Equal("alice", form.User);
                // PerformClick opens Options modally, and the call returns after the timer has
                // filled the dialog and clicked OK.
                Field<MenuItem>(form, "menuItemOptions").PerformClick();
                // Server.xml is read inside steps because RunMainForm may delete it once steps
                // end.
                using (FileStream stream = File.OpenRead(Path.Combine(form.DefaultApplicationFilePath, "Server.xml")))
                    saved = (ConfigurationData)new XmlSerializer(typeof(ConfigurationData)).Deserialize(stream);
            }, dialog =>
            {
                // Any dialog other than Options is refused, so it is recorded as unexpected and
                // fails the test.
                if (!(dialog is Options))
                    return false;
                dialog.Controls.Find("textBoxTimeout", true).Single().Text = "120";
                // The {ApplicationRoot} placeholder is typed literally, and the check below shows
                // it is saved unexpanded.
                dialog.Controls.Find("textBoxExportPath", true).Single().Text = "{ApplicationRoot}\\out";
                ((Button)dialog.Controls.Find("buttonOK", true).Single()).PerformClick();
                return true;
            });

            Assert.Equal("120", saved.Timeout);
            // The export root is kept as the Paths entry whose FileType is "Export Root Path".
            Assert.Equal("{ApplicationRoot}\\out", saved.Paths.Single(p => p.FileType == "Export Root Path").Location);
        }

        [Fact]
        public void ServerLanguageIsEnglishWhereTheServerHasNoRowForTheClientLanguage()
        {
            server.SetPlsqlRows(HelpBaseSelect, new Dictionary<string, object> { { "VALUE", "http://127.0.0.1:1/help/" } });
            RunMainForm(form =>
            {
                string path = Path.Combine(form.DefaultApplicationFilePath, "Server.xml");
                // The file is kept as bytes and restored in finally, because the Options dialog
                // rewrites it and a Server.xml that existed before the test is not removed by
                // RunMainForm.
                byte[] before = File.ReadAllBytes(path);
                Field<MenuItem>(form, "menuItemOptions").PerformClick();
                try
                {
                    // what the program does at log-on once "Apply language only in the client" is off
                    Invoke(form, "ChangeServerLanguage");
                    // The fallback shows on the form's private connection as Locale en-US.
                    Assert.Equal("en-US", Field<ElredorConnection>(form, "connection").Locale);
                }
                finally
                {
                    File.WriteAllBytes(path, before);
                }
            }, dialog =>
            {
                if (!(dialog is Options))
                    return false;
                ((CheckBox)dialog.Controls.Find("checkBoxClientLanguage", true).Single()).Checked = false;
                ((Button)dialog.Controls.Find("buttonOK", true).Single()).PerformClick();
                return true;
            });
        }
            [Fact]
        public void AnalyseReportsAPackageAndRecordsItInTheJobHistory()
        {
            SetUpJob();
            SetUpPlantObjects();
            string report = null;
            RunMainForm(form =>
            {
                // Making J1 alice's default job on the form's own JobDriver selects the job that
                // the views loaded next work on.
                Field<JobDriver>(form, "jobDriver").SetDefaultJobForUser("J1");
                // The package is written by hand in the job's xml folder, where the analysis looks
                // for Export.xml.
                string package = Path.Combine(form.DefaultApplicationFilePath, "xml", "J1", "Export.xml");
                Directory.CreateDirectory(Path.GetDirectoryName(package));
                // One added object, PUMP-03, whose Plant element holds the ID of the P1 plant
                // element that follows it; the plant reference is resolved by ID regardless of
                // element order.
                File.WriteAllText(package, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><AIInstances schema=\"WELTADOR Asset Information\" version=\"1.0\">"
                    + "<Object ID=\"7b0c55d4-5a43-4c43-9d57-1f1f0e2b0a03\" State=\"Added\" ImportState=\"NotImported\"><KeyA>PUMP-03</KeyA><Description>Pump 3</Description><Plant>5e7f2a10-3c5b-4f4e-8d0a-6a1b2c3d4e01</Plant></Object>"
                    + "<Plant ID=\"5e7f2a10-3c5b-4f4e-8d0a-6a1b2c3d4e01\" State=\"Added\" ImportState=\"NotImported\"><Name>P1</Name></Plant></AIInstances>");
                // LoadControl with "AnalyzeIIP" builds the inbound analysis view into the
                // analyzeInboundIntegrationPackage field read next.
                Invoke(form, "LoadControl", "AnalyzeIIP");
                // ToStartAnalyze returns its report text directly, so no waiting is needed here.
                report = Field<AnalyzeInboundIntegrationPackage>(form, "analyzeInboundIntegrationPackage").ToStartAnalyze();
            }, dialog => false);

            // The package validated against the schema; its plant and objects were looked up on the server.
            Assert.DoesNotContain(Environment.NewLine + "Object reference", report);
            // each type's line names it in words
            Assert.Contains("Importing 'Class' - 0 rows", report);
            // Every type line carries a readable name, including types with no rows.
            Assert.Contains("Importing 'Class design part key model' - 0 rows", report);
            Assert.DoesNotContain("Importing '' ", report);
            // The plant named in the package was looked up on the server by name and found once.
            Assert.Contains("  QUERY PlantPlantManagement PLT_NAME=P1 -> 1 row(s)", server.Log);
            Assert.Contains("INVOKE alice PlantObjectManagement.GetKeyAValuesForObjects", server.Log);
            // The analysis saved two history rows, both with the action Analyze2.
            Assert.Equal(new[] { "Analyze2", "Analyze2" }, HistoryActions());
        }

        [Fact]
        public void OutboundAnalyseStartedFromItsLinkCountsThePlantObjects()
        {
            string log = null;
            SetUpJob();
            SetUpPlantObjects();
            RunMainForm(form =>
            {
                Field<JobDriver>(form, "jobDriver").SetDefaultJobForUser("J1");
                // The outbound analysis view is loaded for J1, the default job just set.
                Invoke(form, "LoadControl", "AnalyzeOIP");
                AnalyzeOutboundIntegrationPackage analyse = Field<AnalyzeOutboundIntegrationPackage>(form, "analyzeOutboundIntegrationPackage");
                LinkLabel start = (LinkLabel)analyse.Controls.Find("llStart", true).Single();
                ClickLink(start);
                // the run's worker hands its writes to the form's thread, which the wait keeps pumping
                RichTextBox text = (RichTextBox)analyse.Controls.Find("richTextBox1", true).Single();
                // The loop waits for the start link to be enabled again, pumping messages every 20
                // ms for at most 30 seconds; if time runs out, the loop ends and the assertions
                // report what was written.
                for (DateTime until = DateTime.Now.AddSeconds(30); !start.Enabled && DateTime.Now < until; System.Threading.Thread.Sleep(20))
                    System.Windows.Forms.Application.DoEvents();
                // A last DoEvents handles writes that were queued just before the link was enabled
                // again.
                System.Windows.Forms.Application.DoEvents();
                log = text.Text;
            }, dialog => false);

            // The plant is counted once, and the objects give the count of 2 registered in
            // SetUpPlantObjects.
            Assert.Contains("'Plant' - 1 ", log);
            Assert.Contains("' - 2 ", log);
            Assert.Contains("--- Export analysis completed", log);
        }

        [Fact]
        public void OutboundAnalyseOfATreeWhoseObjectsLocateEachOtherEnds()
        {
            string log = null;
            SetUpJob();
            SetUpPlantObjects();
            JobPropertyDriver properties = new JobPropertyDriver { Connection = new ElredorConnection(server.Url, "alice", "secret") };
            // Tree export walks down from the top object, PUMP-01, through the objects located in
            // it.
            properties.SaveJobProperty("J1", "EXPORT", "OBJECT", "TREE_EXPORT", "True");
            properties.SaveJobProperty("J1", "EXPORT", "OBJECT", "TOP_OBJECT", "PUMP-01");
            // PUMP-02 is located in PUMP-01 and PUMP-01 in PUMP-02
            string select = "SELECT * FROM PLANT_OBJECT WHERE (OBJSTATE = 'UnderDesign' OR OBJSTATE = 'ReDesign' OR OBJSTATE = 'PlannedForScrap' OR OBJSTATE = 'Completed')"
                + " and (OPERATIONAL_STATUS_DB = 'PLANNED_FOR_OP' OR OPERATIONAL_STATUS_DB = 'IN_OPERATION' OR OPERATIONAL_STATUS_DB = 'OUT_OF_OPERATION' OR OPERATIONAL_STATUS_DB = 'SCRAPPED' OR OPERATIONAL_STATUS_DB = 'NOT_APPLICABLE') and (";
            // Three answers: the top object lookup returns PUMP-01, the objects located in PUMP-01
            // give PUMP-02, and those in PUMP-02 give PUMP-01 again, which closes a loop.
            foreach (string[] row in new[] { new[] { "KEYA like 'PUMP-01'", "PUMP-01" }, new[] { "LOCATION_KEYA like 'PUMP-01'", "PUMP-02" }, new[] { "LOCATION_KEYA like 'PUMP-02'", "PUMP-01" } })
                server.SetPlsqlRows(select + row[0] + ")", new Dictionary<string, object> { { "KEYA", row[1] } });
            RunMainForm(form =>
            {
                Field<JobDriver>(form, "jobDriver").SetDefaultJobForUser("J1");
                Invoke(form, "LoadControl", "AnalyzeOIP");
                AnalyzeOutboundIntegrationPackage analyse = Field<AnalyzeOutboundIntegrationPackage>(form, "analyzeOutboundIntegrationPackage");
                LinkLabel start = (LinkLabel)analyse.Controls.Find("llStart", true).Single();
                ClickLink(start);
                for (DateTime until = DateTime.Now.AddSeconds(30); !start.Enabled && DateTime.Now < until; System.Threading.Thread.Sleep(20))
                    System.Windows.Forms.Application.DoEvents();
                System.Windows.Forms.Application.DoEvents();
                log = ((RichTextBox)analyse.Controls.Find("richTextBox1", true).Single()).Text;
            }, dialog => false);
            // The run must end within the wait and report a count of 2, the two distinct keys,
            // despite the loop.
            Assert.Contains("' - 2 ", log);
            Assert.Contains("--- Export analysis completed", log);
        }

        [Fact]
        public void UnreadableSettingsAtTheStartShowTheErrorAndCloseTheProgram()
        {
            // This file sits in the runner's folder and holds a root element that is never closed,
            // so reading the settings fails; it existed before RunMainForm, so only the finally
            // below deletes it.
            string settings = Path.Combine(System.Windows.Forms.Application.StartupPath, "Server.xml");
            File.WriteAllText(settings, "<?xml version=\"1.0\"?><ConfigurationData>");
            List<string> shown = new List<string>();
            Exception closed;
            try
            {
                // Every dialog is recorded by title and accepted with OK; Record.Exception
                // captures anything RunMainForm throws, including its own assertion.
                closed = Record.Exception(() => RunMainForm(form => { }, dialog => { shown.Add(dialog.Text); dialog.DialogResult = DialogResult.OK; return true; }));
            }
            finally
            {
                File.Delete(settings);
            }
            // the error, then the close's question; Mono disposes a form closed in its Load before Show ends
            Assert.Equal(new[] { "Application Close - Error in Language File", "Information" }, shown);
            // When the check fails, the captured exception's text becomes the failure message.
            Assert.True(closed == null || closed is ObjectDisposedException, Convert.ToString(closed));
        }

        [Fact]
        public void ImportSiteViewShowsNoDefaultSiteWhenTheServerGivesNone()
        {
            SetUpJob();
            RunMainForm(form =>
            {
                Field<JobDriver>(form, "jobDriver").SetDefaultJobForUser("J1");
                // The handler is called with the form as sender; it opens the job detail into the
                // jobDetail field.
                Invoke(form, "jobPortlet1_DetailClicked", form, EventArgs.Empty);
                JobDetail detail = Field<JobDetail>(form, "jobDetail");
                Control import = detail.Controls.Find("tabPageImport", true).Single();
                ((TabControl)import.Parent).SelectedTab = (TabPage)import;
                TreeView tree = (TreeView)import.Controls.Find("treeView", true).Single();
                // the first node, the site handling: the server's failure is logged and the view shows no default site
                tree.SelectedNode = tree.Nodes[0];
                // Selecting the first node runs the site handling; with no site answer from the
                // server the label reads "none".
                Assert.Equal("none", import.Controls.Find("lbDefaultSite", true).Single().Text);
            }, dialog => false);
        }

        [Fact]
        public void ImportReadsThePackageBackAndRecordsItInTheJobHistory()
        {
            SetUpJob();
            SetUpPlantObjects();
            RunMainForm(form =>
            {
                Field<JobDriver>(form, "jobDriver").SetDefaultJobForUser("J1");
                // ToStartExport writes xml/J1/Export.xml before returning, so the package can be
                // edited straight away.
                Invoke(form, "LoadControl", "ExportOIP");
                Field<ExecuteOutboundIntegrationPackage>(form, "executeOutboundIntegrationPackage").ToStartExport();
                // the user's edits of the exported package: one description changed, one object added
                string package = Path.Combine(form.DefaultApplicationFilePath, "xml", "J1", "Export.xml");
                System.Xml.Linq.XElement xml = System.Xml.Linq.XElement.Load(package);
                System.Xml.Linq.XElement first = xml.Elements("Object").Single(o => (string)o.Element("KeyA") == "PUMP-01");
                first.Element("Description").Value = "Pump 1, resealed";
                // The copy keeps the Plant element of PUMP-01, so the added object belongs to P1
                // too; it gets a new ID and its own key and description.
                System.Xml.Linq.XElement added = new System.Xml.Linq.XElement(first);
                added.SetAttributeValue("ID", Guid.NewGuid().ToString());
                added.Element("KeyA").Value = "PUMP-03";
                added.Element("Description").Value = "Pump 3";
                first.AddAfterSelf(added);
                xml.Save(package);
                // Manage Integration Package shows the edited package: each object's plant by its name
                Invoke(form, "LoadControl", "ManageInstances");
                Control view = Field<InstanceView>(form, "instanceView");
                LinkLabel loadCurrent = (LinkLabel)view.Controls.Find("llLoadCurrent", true).Single();
                // llLoadCurrent loads the edited package from disk into the view.
                ClickLink(loadCurrent);
                TreeView tree = (TreeView)view.Controls.Find("treeView1", true).Single();
                // The type nodes sit two levels down, and "Object(3)" shows the two exported
                // objects plus the added one.
                tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Object(3)");
                ListView objects = (ListView)view.Controls.Find("listViewData", true).Single();
                int plantColumn = objects.Columns.Cast<ColumnHeader>().Single(c => c.Text == "Plant").Index;
                // Each row's Plant column shows the plant's name resolved from the ID reference,
                // so all three rows read P1.
                Assert.Equal(new[] { "P1", "P1", "P1" }, objects.Items.Cast<ListViewItem>().Select(i => i.SubItems[plantColumn].Text).ToArray());
                Invoke(form, "LoadControl", "ImportIIP");
                Field<ExecuteInboundIntegrationPackage>(form, "executeInboundIntegrationPackage").ToStartImport();
                // Exactly one import log for J1 must exist, and none of its tab-separated lines
                // may be an Error line.
                Assert.DoesNotContain("\tError\t", File.ReadAllText(Directory.GetFiles(Path.Combine(form.DefaultApplicationFilePath, "logs"), "J1_Import_*.log").Single()));
            }, dialog => false);

            // The package's three objects went back to the server in one import call (one row each, not the call's row).
            int import = server.Log.IndexOf("INVOKE alice PlantObjectManagement.ImportPlantObjects");
            // The import call must be present; the KEEP lines that follow it directly are counted
            // next.
            Assert.True(import >= 0);
            // Three KEEP lines, one per object in the package, follow the single import call.
            Assert.Equal(3, server.Log.Skip(import + 1).TakeWhile(l => l.StartsWith("  KEEP PlantObjectManagement")).Count());
            ElredorConnection connection = new ElredorConnection(server.Url, "alice", "secret");
            connection.CatchExceptions = false;
            PlantObject condition = new PlantObject();
            condition.Denom1.SetValue("Pump 1, resealed");
            IPlantObjectManagement objects = new Weltador.Application.PlantDesignManagement.ServerInterface(new ElredorActivityContext(connection, "")).PlantObjectManagement;
            // The changed description now belongs to PUMP-01 on the server.
            Assert.Equal("PUMP-01", objects.QueryPlantObject(condition, new Weltador.Elredor.Data.ElredorQueryOptions(-1, -1))[0].Keya.GetValue());
            condition = new PlantObject();
            condition.Keya.SetValue("PUMP-03");
            // The added key now exists on the server with its description.
            Assert.Equal("Pump 3", objects.QueryPlantObject(condition, new Weltador.Elredor.Data.ElredorQueryOptions(-1, -1))[0].Denom1.GetValue());
            // The export and the import each saved two history rows for J1, in that order.
            Assert.Equal(new[] { "Export", "Export", "Import", "Import" }, HistoryActions());
        }

        [Fact]
        public void ImportToAPlantTheServerDoesNotHoldEndsWithoutError()
        {
            SetUpJob();
            SetUpPlantObjects();
            ElredorConnection connection = new ElredorConnection(server.Url, "alice", "secret");
            connection.CatchExceptions = false;
            JobPropertyDriver properties = new JobPropertyDriver();
            properties.Connection = connection;
            // P9 is never saved as a plant, so the import's target plant is unknown to the server.
            properties.SaveJobProperty("J1", "IMPORT", "PLANT", "PLANT_NAME", "P9");
            RunMainForm(form =>
            {
                Field<JobDriver>(form, "jobDriver").SetDefaultJobForUser("J1");
                Invoke(form, "LoadControl", "ExportOIP");
                Field<ExecuteOutboundIntegrationPackage>(form, "executeOutboundIntegrationPackage").ToStartExport();
                Invoke(form, "LoadControl", "ImportIIP");
                Field<ExecuteInboundIntegrationPackage>(form, "executeInboundIntegrationPackage").ToStartImport();
                Assert.DoesNotContain("\tError\t", File.ReadAllText(Directory.GetFiles(Path.Combine(form.DefaultApplicationFilePath, "logs"), "J1_Import_*.log").Single()));
            }, dialog => false);
            // The import ends without sending any objects to the server.
            Assert.DoesNotContain("INVOKE alice PlantObjectManagement.ImportPlantObjects", server.Log);
        }

        [Fact]
        public void NewJobTypedInTheJobDetailIsSavedWithItsIdAndExported()
        {
            server.SetPlsqlRows(HelpBaseSelect, new Dictionary<string, object> { { "VALUE", "http://127.0.0.1:1/help/" } });
            RunMainForm(form =>
            {
                // No default job is set, so the detail opens without a job loaded.
                Invoke(form, "jobPortlet1_DetailClicked", form, EventArgs.Empty);
                JobDetail detail = Field<JobDetail>(form, "jobDetail");
                // A shorthand for clicking the detail's tool bar buttons by their tags.
                Action<string> click = tag => ClickToolBar(detail, tag);
                click("NEW");
                detail.Controls.Find("tbJob", true).Single().Text = "J2";
                detail.Controls.Find("tbDesc", true).Single().Text = "Valves of P2";
                // The first SAVE stores the new job under the typed id J2.
                click("SAVE");
                // a saved job starts with export off: the user turns it on and saves again
                ((CheckBox)detail.Controls.Find("chkExportActive", true).Single()).Checked = true;
                click("SAVE");
                Invoke(form, "LoadControl", "ExportOIP");
                Field<ExecuteOutboundIntegrationPackage>(form, "executeOutboundIntegrationPackage").ToStartExport();
                // The export writes its package in a folder named after the new job's id.
                Assert.True(File.Exists(Path.Combine(form.DefaultApplicationFilePath, "xml", "J2", "Export.xml")));
            }, dialog => false);

            ElredorConnection connection = new ElredorConnection(server.Url, "alice", "secret");
            connection.CatchExceptions = false;
            AiimJob condition = new AiimJob();
            condition.JobId.SetValue("J2");
            AiimJobTable jobs = new Weltador.Application.AiimJobManagement.ServerInterface(new ElredorActivityContext(connection, "")).AiimJobManagement
                .QueryAiimJob(condition, new Weltador.Elredor.Data.ElredorQueryOptions(-1, -1));
            // The job row reached the server under the typed id, and the export was recorded for it.
            Assert.Equal(1, jobs.Count);
            Assert.Equal("Valves of P2", jobs[0].Description.GetValue());
            // The export saved two history rows under J2.
            Assert.Equal(new[] { "Export", "Export" }, HistoryActions("J2"));
        }

        [Fact]
        public void DeletingANewJobWhenNoJobIsLeftTurnsDeleteOff()
        {
            server.SetPlsqlRows(HelpBaseSelect, new Dictionary<string, object> { { "VALUE", "http://127.0.0.1:1/help/" } });
            RunMainForm(form =>
            {
                Invoke(form, "jobPortlet1_DetailClicked", form, EventArgs.Empty);
                JobDetail detail = Field<JobDetail>(form, "jobDetail");
                ClickToolBar(detail, "NEW");
                // DELETE removes the new, unsaved job while the server holds no job at all.
                ClickToolBar(detail, "DELETE");
                ToolBar toolBar = (ToolBar)detail.Controls.Find("toolBar1", true).Single();
                // With no job left to delete, the Delete button ends up disabled.
                Assert.False(toolBar.Buttons.Cast<ToolBarButton>().Single(b => (string)b.Tag == "DELETE").Enabled);
            }, dialog => false);
        }

        [Fact]
        public void SearchInTheJobDetailOpensTheJobFound()
        {
            SetUpJob();
            // A second job, J2, lets the search move away from the job the detail opens with.
            SetUpJob("J2", "Valves of P2");
            RunMainForm(form =>
            {
                // The detail opens on J2, so finding J1 shows that the search changed the job.
                Field<JobDriver>(form, "jobDriver").SetDefaultJobForUser("J2");
                Invoke(form, "jobPortlet1_DetailClicked", form, EventArgs.Empty);
                JobDetail detail = Field<JobDetail>(form, "jobDetail");
                // SEARCH opens the QueryJob dialog modally; the timer answers it before this call
                // returns.
                ClickToolBar(detail, "SEARCH");
                Assert.Equal("J1", Field<JobDriver>(form, "jobDriver").DefaultJob);
                Assert.Equal("J1", detail.Controls.Find("tbJob", true).Single().Text);
            }, dialog =>
            {
                // the query dialog: the job's id in the value column of its first row
                if (!(dialog is QueryJob))
                    return false;
                // The DataGrid indexer takes row then column, so this sets the value column of the
                // first row to J1.
                dialog.Controls.OfType<DataGrid>().Single()[0, 1] = "J1";
                ((Button)dialog.Controls.Find("btnOK", true).Single()).PerformClick();
                return true;
            });

            // The search queried jobs by JOB_ID J1 and got one row back.
            Assert.Contains("  QUERY AiimJobManagement JOB_ID=J1 -> 1 row(s)", server.Log);
            // Opening the job found also makes J1 alice's default job on the server.
            Assert.Contains("  USER PROPERTY alice/DEFAULTJOB=J1", server.Log);
        }
    }
}
