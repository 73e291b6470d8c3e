using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Weltador.Application.AiimJobManagement;
using Weltador.Application.PlantDesign.Driver;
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
        private readonly AppServer server = AppServer.Start(0);
        private readonly string dataPath = Path.Combine(Path.GetTempPath(), "aiim017_" + Guid.NewGuid().ToString("N"));

        public PlantDesignProgramTests()
        {
            server.AddUser("alice", "secret");
            Directory.CreateDirectory(dataPath);
        }

        public void Dispose()
        {
            server.Stop();
            try { Directory.Delete(dataPath, true); } catch (IOException) { }
        }

        /// <summary>
        /// Shows the log-on dialog as MainForm does and types the user's values once it is shown.
        /// </summary>
        private static LogIn RunLogIn(string dataPath, string host, string user, string password)
        {
            LogIn logIn = new LogIn(dataPath);
            logIn.Shown += delegate
            {
                logIn.Controls.Find("comboBoxServer", true).Single().Text = host;
                logIn.Controls.Find("textBoxUser", true).Single().Text = user;
                logIn.Controls.Find("textBoxPassword", true).Single().Text = password;
                ((Button)logIn.Controls.Find("buttonOK", true).Single()).PerformClick();
            };
            Assert.Equal(DialogResult.OK, logIn.ShowDialog());
            return logIn;
        }

        [Fact]
        public void LogOnConnectsAndKeepsTheServerInServerXml()
        {
            LogIn logIn = RunLogIn(dataPath, server.Url, "alice", "secret");

            Assert.Equal(1, logIn.CheckUserErrorStatus);
            Assert.NotNull(logIn.connection);
            Assert.Equal("alice", logIn.User);
            Assert.Contains(server.Log, l => l.StartsWith("INVOKE alice ClientApplication.IdentifyCurrentUser"));

            ConfigurationData saved;
            using (FileStream stream = File.OpenRead(Path.Combine(dataPath, "Server.xml")))
            {
                saved = (ConfigurationData)new XmlSerializer(typeof(ConfigurationData)).Deserialize(stream);
            }
            Assert.Equal(server.Url, saved.DefaultServer);
            Assert.Equal("alice", saved.Username);

            // The next dialog offers the saved user and server.
            LogIn again = new LogIn(dataPath);
            Assert.Equal("alice", again.Controls.Find("textBoxUser", true).Single().Text);
            Assert.Equal(server.Url, again.Controls.Find("comboBoxServer", true).Single().Text);
        }

        [Fact]
        public void LogOnWithEmptyHostIsRefusedWithoutACall()
        {
            LogIn logIn = RunLogIn(dataPath, "", "alice", "secret");

            Assert.Equal(0, logIn.CheckUserErrorStatus);
            Assert.Null(logIn.connection);
            Assert.NotEqual("", logIn.CheckUserErrorInfo);
            Assert.Empty(server.Log);
            Assert.False(File.Exists(Path.Combine(dataPath, "Server.xml")));
        }

        [Fact]
        public void LogOnStatusTellsWrongPasswordAndExpiredPassword()
        {
            LogIn wrong = RunLogIn(dataPath, server.Url, "alice", "wrong");
            Assert.Equal(-2, wrong.CheckUserErrorStatus);
            Assert.Null(wrong.connection);

            server.SetActivityAnswer("AnonymousAccess", "GetPasswordExpiration", new Dictionary<string, object> { { "STATUS", "-1" } });
            LogIn expired = RunLogIn(dataPath, server.Url, "alice", "secret");
            Assert.Equal(-1, expired.CheckUserErrorStatus);
            Assert.Null(expired.connection);
        }

        private const string HelpBaseSelect = "SELECT VALUE FROM Elredor_setting where PARAMETER like 'URL_HELP_BASE'";
        private const string ObjectCountSelect = "SELECT count(*) FROM PLANT_OBJECT where std_sq = 7 and plt_sq = 1";

        /// <summary>
        /// What the server holds before a run: the help setting, job J1 with its export properties
        /// (plant P1 and its design objects), plant P1 and two of its objects, saved through the
        /// program's own client proxies (034, 038, 046).
        /// </summary>
        private void SetUpJobWithPlantObjects()
        {
            server.SetPlsqlRows(HelpBaseSelect, new Dictionary<string, object> { { "VALUE", "http://127.0.0.1:1/help/" } });
            server.SetPlsqlRows(ObjectCountSelect, new Dictionary<string, object> { { "COUNT(*)", 2 } });
            ElredorConnection connection = new ElredorConnection(server.Url, "alice", "secret");
            connection.CatchExceptions = false;
            ElredorActivityContext context = new ElredorActivityContext(connection, "");

            AiimJob job = new AiimJob();
            job.JobId.SetValue("J1");
            job.Description.SetValue("Pumps of P1");
            job.CreatedBy.SetValue("ALICE");
            job.CreatedDay.SetValue(DateTime.Now);
            job.PluginName.SetValue("");
            new Weltador.Application.AiimJobManagement.ServerInterface(context).AiimJobManagement.SaveAiimJob(ref job);
            JobPropertyDriver properties = new JobPropertyDriver();
            properties.Connection = connection;
            properties.SaveJobProperty("J1", "EXPORT", "MAIN", "ACTIVE", "True");
            properties.SaveJobProperty("J1", "EXPORT", "Plant", "CHECKED", "True");
            properties.SaveJobProperty("J1", "EXPORT", "PLANT", "PLANT_NAME", "P1");
            properties.SaveJobProperty("J1", "EXPORT", "PLANT", "PLANT", "1");
            properties.SaveJobProperty("J1", "EXPORT", "DesignObject", "CHECKED", "True");

            Weltador.Application.PlantDesignManagement.ServerInterface plantDesign = new Weltador.Application.PlantDesignManagement.ServerInterface(context);
            PlantPlant plant = new PlantPlant();
            plant.PltSq.SetValue(1);
            plant.StdSq.SetValue(7);
            plant.PltName.SetValue("P1");
            plantDesign.PlantPlantManagement.SavePlantPlant(ref plant);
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

        /// <summary>
        /// Copies the program (045's exe, the libraries beside it, its schema and help) into a folder
        /// of its own, as an installation holds it, with an empty plugins folder.
        /// </summary>
        private static string InstallProgram(string folder)
        {
            string from = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(from, "*.dll").Concat(Directory.GetFiles(from, "045_*.exe*")))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            foreach (string sub in new[] { "schema", "help" })
            {
                Directory.CreateDirectory(Path.Combine(folder, sub));
                foreach (string file in Directory.GetFiles(Path.Combine(from, sub)))
                    File.Copy(file, Path.Combine(folder, sub, Path.GetFileName(file)));
            }
            Directory.CreateDirectory(Path.Combine(folder, "plugins"));
            return Path.Combine(folder, "045_WeltadorApplicationPlantDesignMi.exe");
        }

        [Fact]
        public void ScratchH17()
        {
            AiimJobDataSet ds = new AiimJobDataSet();
            var bl = new Weltador.Elredor.Data.ElredorMasterBindingList();
            bl.DataSet = ds;
            var pdc = ((System.ComponentModel.ITypedList)bl).GetItemProperties(null);
            Console.WriteLine("count " + pdc.Count + " find " + pdc.Find("CreatedDay", true) + " names " + string.Join(",", pdc.Cast<System.ComponentModel.PropertyDescriptor>().Select(p => p.Name)));
        }

        [Fact]
        public void UnattendedRunExportsTheJobAndWritesTheScheduledTaskLog()
        {
            string exe = InstallProgram(Path.Combine(dataPath, "program"));
            SetUpJobWithPlantObjects();
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" \"username=alice;password=secret;host=" + server.Url + ";job=J1;task=Export\"")
            {
                UseShellExecute = false,
                WorkingDirectory = Path.GetDirectoryName(exe)
            };
            using (Process program = Process.Start(start))
            {
                bool ended = program.WaitForExit(20000);
                if (!ended) program.Kill();
                Console.WriteLine(string.Join("\n", server.Log));
                Assert.True(ended, "the unattended run did not end");
            }
            string log = File.ReadAllText(Path.Combine(dataPath, "program", "logs", "ScheduledTaskLog.txt"));
            Console.WriteLine(log);
            Console.WriteLine(string.Join("\n", server.Log));
            foreach (string f in Directory.GetFiles(Path.Combine(dataPath, "program"), "*", SearchOption.AllDirectories).Where(f => !f.EndsWith(".dll") && !f.EndsWith(".pdb")))
                Console.WriteLine(f + " " + new FileInfo(f).Length + (f.EndsWith(".log") ? File.ReadAllText(f) : ""));
        }
    }
}
