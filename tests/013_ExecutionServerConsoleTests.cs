/*
 * Drives the console form through Windows Forms on a UI thread of its own and checks what it
 * shows: the service status label after a refused login and after start and stop cycles, and the
 * version and build labels in its status strip. Private members of the form are reached by
 * reflection, so handlers such as buttonStart_Click run as if clicked. The handler blocks while a
 * modal dialog is open, so a Windows Forms timer on the same UI thread answers those dialogs. The
 * start and stop test runs ConsoleRun in a separate AppDomain that uses the console's
 * configuration file, and the test compares the strings it returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Weltador.Application.Biserv.Common;
using Weltador.Application.BusinessAnalytics.BARenderingServerConsole;
using Weltador.Stubs.AppServer;
using Weltador.Stubs.SignIn;
using Xunit;

namespace Weltador.Tests.Part013
{
    /// <summary>
    /// The Execution Server console (026 frmConsole) against the application server stand-in.
    /// </summary>
    public class ExecutionServerConsoleTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets a fresh folder under the temp path, named with a GUID in N
        /// format (32 hex digits, no dashes), so repeated or parallel runs never share files.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bresconsole013_" + Guid.NewGuid().ToString("N"));

        public ExecutionServerConsoleTests()
        {
            Directory.CreateDirectory(dir);
            // Points Mono's event log at a folder inside dir, so any entries the console writes
            // land in files that are deleted with the folder; this is set before any form is
            // created.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Path.Combine(dir, "eventlog"));
        }

        public void Dispose()
        {
            // Deleting can fail with IOException while a file is still open; the error is
            // swallowed so that cleanup never fails a test.
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>Runs the console on a UI thread of its own; once it is shown, runs the given steps and closes it.</summary>
        private static void RunConsole(Action<frmConsole> shown)
        {
            // Captured by the thread lambda, written on the UI thread and read only after Join,
            // which orders the write before the read.
            Exception failure = null;
            var ui = new Thread(() =>
            {
                try
                {
                    var console = new frmConsole();
                    console.Shown += delegate
                    {
                        shown(console);
                        // Closing the form ends Application.Run, which lets the thread finish and
                        // Join return.
                        console.Close();
                    };
                    System.Windows.Forms.Application.Run(console);
                }
                catch (Exception e)
                {
                    // An exception on the UI thread would otherwise never reach the test; it is
                    // carried back and asserted null on the test thread.
                    failure = e;
                }
            });
            // Windows Forms needs a single-threaded apartment for the form and the dialogs it
            // opens.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // Waits at most 60 seconds; a dialog left open keeps Application.Run going, and this
            // assert reports it instead of hanging.
            Assert.True(ui.Join(TimeSpan.FromSeconds(60)), "console did not finish");
            Assert.Null(failure);
        }

        private static T Field<T>(frmConsole console, string name)
        {
            // Throws NullReferenceException if no private instance field has this name, and
            // InvalidCastException if its value is not a T.
            return (T)typeof(frmConsole).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(console);
        }

        [Fact]
        public void StartWithWrongPasswordKeepsLoginOpenWithServerRefusalAndStartsNothing()
        {
            using (AppServer app = AppServer.Start(0))
            {
                app.AddUser("BRES", "secret");
                string loginError = null;
                string status = null;
                RunConsole(console =>
                {
                    // The timer ticks on the UI thread's message loop, which keeps pumping while
                    // the login dialog runs modally inside buttonStart_Click.
                    var timer = new System.Windows.Forms.Timer { Interval = 200 };
                    timer.Tick += delegate
                    {
                        var login = System.Windows.Forms.Application.OpenForms.OfType<LoginDialog>().FirstOrDefault();
                        // Ticks that come before the dialog appears, or while it is hidden, do
                        // nothing.
                        if (login == null || !login.Visible) return;
                        // On the first visible tick, enters a wrong password and accepts; the
                        // dialog is expected to stay open and hold the server's refusal in
                        // ErrorMessage.
                        if (loginError == null)
                        {
                            login.ConnectionString = app.Url.TrimEnd('/');
                            login.UserName = "BRES";
                            login.Password = "wrong";
                            login.AcceptButton.PerformClick();
                            loginError = login.ErrorMessage;
                        }
                        else
                        {
                            // Once the refusal has been recorded, cancelling closes the dialog and
                            // returns control to buttonStart_Click.
                            login.CancelButton.PerformClick();
                        }
                    };
                    timer.Start();
                    // Invoked by reflection with a null sender; the call returns only after the
                    // login dialog has closed.
                    typeof(frmConsole).GetMethod("buttonStart_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(console, new object[] { null, EventArgs.Empty });
                    timer.Stop();
                    // Read after the handler has returned: because the login was cancelled,
                    // nothing was started and the label must still read [Stopped].
                    status = Field<Control>(console, "labelServiceStatusValue").Text;
                });
                Assert.False(string.IsNullOrEmpty(loginError));
                Assert.Equal("[Stopped]", status);
            }
        }

        [Fact]
        public void StatusStripShowsTheFileVersionAndBuildDate()
        {
            string version = null, built = null;
            RunConsole(console =>
            {
                version = Field<ToolStripItem>(console, "toolStripStatusLabelVersion").Text;
                built = Field<ToolStripItem>(console, "toolStripStatusLabelBuildDate").Text;
            });
            Assert.Equal("File Version: 8.2.0.0", version);
            // The build time in the executable's header: a date of this era, not a hash.
            DateTime date = DateTime.Parse(built.Substring("Build Date: ".Length));
            // The upper bound allows one minute past the current UTC time.
            Assert.InRange(date, new DateTime(2020, 1, 1), DateTime.UtcNow.AddMinutes(1));
        }

        [Fact]
        public void StartWithGrantedUserRunsServiceAndStopStopsIt()
        {
            using (AppServer app = AppServer.Start(0))
            using (SignInServer signIn = SignInServer.Start(0, "weltador", app.Url))
            {
                app.AddUser("BRES", "secret");
                // The service signs in through the sign-in stand-in and reads its projection.
                signIn.AddUser("BRES", "secret");
                signIn.Grant("BRES", "BrClientBrExecutionServerHandler");
                app.SetActivityAnswer("UserGrants", "GetActivityGrants", new Dictionary<string, object> { { "Granted", true } });
                // The console runs with its own settings (the service manager stand-in finds the service's exe there).
                string bin = AppDomain.CurrentDomain.BaseDirectory;
                // The console takes its settings from the configuration file named here; a
                // separate domain lets it use that file instead of the test host's own
                // configuration.
                AppDomain domain = AppDomain.CreateDomain("console013", null, new AppDomainSetup { ApplicationBase = bin, ConfigurationFile = Path.Combine(bin, "026_WeltadorApplicationManageExcelRe.exe.config") });
                try
                {
                    // Because ConsoleRun derives from MarshalByRefObject, this is a proxy and
                    // StartAndStop runs inside the new domain; only the string array comes back.
                    var run = (ConsoleRun)domain.CreateInstanceAndUnwrap(typeof(ConsoleRun).Assembly.FullName, typeof(ConsoleRun).FullName);
                    // Started again after the stop, which leaves mono-service's lock file behind.
                    Assert.Equal(new[] { "[Running]", "[Stopped]", "[Running]", "[Stopped]" }, run.StartAndStop(signIn.Url.TrimEnd('/'), "BRES", "secret"));
                }
                finally
                {
                    // Unloading in finally frees the domain even when the assert fails.
                    AppDomain.Unload(domain);
                }
                // The service's grant check shows up in the app server's request log.
                Assert.Contains(app.Log, l => l.Contains("UserGrants.GetActivityGrants"));
            }
        }
    }

    /// <summary>Starts the service from the console (logging in), then stops it, twice; gives the status shown after each.</summary>
    public class ConsoleRun : MarshalByRefObject
    {
        public string[] StartAndStop(string url, string user, string password)
        {
            // Collects one label text per wait, in order, followed at the end by any failure text.
            var states = new List<string>();
            // Kept as a string rather than as the exception, so it can be returned across the
            // domain boundary.
            string failure = null;
            var ui = new Thread(() =>
            {
                try
                {
                    var console = new frmConsole();
                    MethodInfo update = typeof(frmConsole).GetMethod("UpdateBARSStatus", BindingFlags.NonPublic | BindingFlags.Instance);
                    Control label = (Control)typeof(frmConsole).GetField("labelServiceStatusValue", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(console);
                    // Polls up to 150 times at 200 ms each, 30 seconds in all, and calls
                    // UpdateBARSStatus each time to refresh the label. It returns whatever the
                    // label last shows, so a timeout appears as the wrong state in the result.
                    Func<string, string> waitFor = wanted =>
                    {
                        for (int i = 0; i < 150 && label.Text != wanted; i++)
                        {
                            Thread.Sleep(200);
                            update.Invoke(console, null);
                        }
                        return label.Text;
                    };
                    var timer = new System.Windows.Forms.Timer { Interval = 200 };
                    timer.Tick += delegate
                    {
                        // Only a visible login dialog is filled in and accepted; the ticks keep
                        // coming after it closes.
                        var login = System.Windows.Forms.Application.OpenForms.OfType<LoginDialog>().FirstOrDefault(f => f.Visible);
                        if (login != null)
                        {
                            login.ConnectionString = url;
                            login.UserName = user;
                            login.Password = password;
                            login.AcceptButton.PerformClick();
                        }
                        // Any other visible form besides the console and the login dialog is taken
                        // as a question and answered Yes; setting DialogResult closes a modal
                        // form.
                        Form question = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f != console && !(f is LoginDialog));
                        if (question != null)
                            question.DialogResult = DialogResult.Yes;
                    };
                    console.Shown += delegate
                    {
                        timer.Start();
                        // Two full cycles; the second start shows that the service starts again
                        // after the first stop.
                        for (int run = 0; run < 2; run++)
                        {
                            typeof(frmConsole).GetMethod("buttonStart_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(console, new object[] { null, EventArgs.Empty });
                            states.Add(waitFor("[Running]"));
                            typeof(frmConsole).GetMethod("buttonStop_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(console, new object[] { null, EventArgs.Empty });
                            states.Add(waitFor("[Stopped]"));
                        }
                        timer.Stop();
                        console.Close();
                    };
                    System.Windows.Forms.Application.Run(console);
                }
                catch (Exception e)
                {
                    failure = e.ToString();
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // 90 seconds bounds both cycles, and a stuck dialog ends the wait as a failure entry.
            if (!ui.Join(TimeSpan.FromSeconds(90)))
                failure = "console did not finish";
            // The failure is appended after the states, so the caller's array comparison fails and
            // shows it.
            if (failure != null)
                states.Add(failure);
            return states.ToArray();
        }
    }
}
