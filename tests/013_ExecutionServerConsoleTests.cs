using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Weltador.Application.Biserv.Common;
using Weltador.Application.BusinessAnalytics.BARenderingServerConsole;
using Weltador.Stubs.AppServer;
using Xunit;

namespace Weltador.Tests.Part013
{
    /// <summary>
    /// The Execution Server console (026 frmConsole) against the application server stand-in.
    /// </summary>
    public class ExecutionServerConsoleTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bresconsole013_" + Guid.NewGuid().ToString("N"));

        public ExecutionServerConsoleTests()
        {
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Path.Combine(dir, "eventlog"));
        }

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        [Fact]
        public void StartWithWrongPasswordKeepsLoginOpenWithServerRefusalAndStartsNothing()
        {
            using (AppServer app = AppServer.Start(0))
            {
                app.AddUser("BRES", "secret");
                string loginError = null;
                string status = null;
                Exception failure = null;
                var ui = new Thread(() =>
                {
                    try
                    {
                        var console = new frmConsole();
                        var timer = new System.Windows.Forms.Timer { Interval = 200 };
                        timer.Tick += delegate
                        {
                            var login = System.Windows.Forms.Application.OpenForms.OfType<LoginDialog>().FirstOrDefault();
                            if (login == null || !login.Visible) return;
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
                                login.CancelButton.PerformClick();
                            }
                        };
                        console.Shown += delegate
                        {
                            timer.Start();
                            typeof(frmConsole).GetMethod("buttonStart_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(console, new object[] { null, EventArgs.Empty });
                            timer.Stop();
                            status = ((Control)typeof(frmConsole).GetField("labelServiceStatusValue", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(console)).Text;
                            console.Close();
                        };
                        System.Windows.Forms.Application.Run(console);
                    }
                    catch (Exception e)
                    {
                        failure = e;
                    }
                });
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                Assert.True(ui.Join(TimeSpan.FromSeconds(60)), "console did not finish");
                Assert.Null(failure);
                Assert.False(string.IsNullOrEmpty(loginError));
                Assert.Equal("[Stopped]", status);
            }
        }

        [Fact]
        public void StartWithGrantedUserRunsServiceAndStopStopsIt()
        {
            // What the service's installation gives the service manager: the exe behind "RenderingServer".
            NameValueCollection settings = ConfigurationManager.AppSettings;
            typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(settings, false);
            settings["RenderingServer.Executable"] = "BAExecutionServer.exe";
            using (AppServer app = AppServer.Start(0))
            {
                app.AddUser("BRES", "secret");
                app.SetActivityAnswer("UserGrants", "GetActivityGrants", new Dictionary<string, object> { { "Granted", true } });
                var states = new List<string>();
                Exception failure = null;
                var ui = new Thread(() =>
                {
                    try
                    {
                        var console = new frmConsole();
                        MethodInfo update = typeof(frmConsole).GetMethod("UpdateBARSStatus", BindingFlags.NonPublic | BindingFlags.Instance);
                        Control label = (Control)typeof(frmConsole).GetField("labelServiceStatusValue", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(console);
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
                            var login = System.Windows.Forms.Application.OpenForms.OfType<LoginDialog>().FirstOrDefault(f => f.Visible);
                            if (login != null)
                            {
                                login.ConnectionString = app.Url.TrimEnd('/');
                                login.UserName = "BRES";
                                login.Password = "secret";
                                login.AcceptButton.PerformClick();
                            }
                            Form question = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f != console && !(f is LoginDialog));
                            if (question != null)
                                question.DialogResult = DialogResult.Yes;
                        };
                        console.Shown += delegate
                        {
                            timer.Start();
                            typeof(frmConsole).GetMethod("buttonStart_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(console, new object[] { null, EventArgs.Empty });
                            states.Add(waitFor("[Running]"));
                            typeof(frmConsole).GetMethod("buttonStop_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(console, new object[] { null, EventArgs.Empty });
                            timer.Stop();
                            states.Add(waitFor("[Stopped]"));
                            console.Close();
                        };
                        System.Windows.Forms.Application.Run(console);
                    }
                    catch (Exception e)
                    {
                        failure = e;
                    }
                });
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                Assert.True(ui.Join(TimeSpan.FromSeconds(90)), "console did not finish");
                Assert.Null(failure);
                Assert.Equal(new[] { "[Running]", "[Stopped]" }, states);
                Assert.Contains(app.Log, l => l.Contains("UserGrants.GetActivityGrants"));
            }
        }
    }
}
