using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.Migration.Manager;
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
    }
}
