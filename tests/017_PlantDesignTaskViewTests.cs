using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Weltador.Application.PlantDesign.CommonControls.Log;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.Migration;
using Weltador.Application.PlantDesign.XmlLocalization;
using Xunit;

namespace Weltador.Tests.Part017
{
    /// <summary>
    /// The plant-design program's task views, which run their task on a worker thread.
    /// </summary>
    public class PlantDesignTaskViewTests
    {
        [Fact]
        public void ExportRunEndsWithItsLinksSetOnTheFormsThread()
        {
            // no server: the run ends at its first call, through the same end as a finished export
            string dir = Path.Combine(Path.GetTempPath(), "aiim017v_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string madeHelp = InstallHelp();
            ExecuteOutboundIntegrationPackage view = new ExecuteOutboundIntegrationPackage(null);
            view.JobDriver = new JobDriver(dir) { ExportPath = dir, ImportPath = dir, LogPath = dir };
            view.Translator = new LocalizeEngine("en");
            List<Thread> writers = new List<Thread>();
            using (Form form = new Form())
            {
                form.Controls.Add(view);
                form.Show();
                LinkLabel start = (LinkLabel)view.Controls.Find("llStart", true).Single();
                LinkLabel stop = (LinkLabel)view.Controls.Find("llStop", true).Single();
                start.EnabledChanged += delegate { writers.Add(Thread.CurrentThread); };
                stop.EnabledChanged += delegate { writers.Add(Thread.CurrentThread); };
                typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(start, new object[] { new LinkLabelLinkClickedEventArgs(start.Links[0]) });
                for (DateTime until = DateTime.Now.AddSeconds(30); !start.Enabled && DateTime.Now < until; Thread.Sleep(20))
                    System.Windows.Forms.Application.DoEvents();
                Assert.True(start.Enabled);
                Assert.False(stop.Enabled);
            }
            Directory.Delete(dir, true);
            if (madeHelp != null)
                Directory.Delete(madeHelp, true);
            Assert.Equal(4, writers.Count);
            Assert.All(writers, t => Assert.Same(Thread.CurrentThread, t));
        }

        /// <summary>
        /// The views read their help links from the program's folder, as in an installation: puts
        /// them there and gives the folder when it was made here (for the caller to delete), else null.
        /// </summary>
        private static string InstallHelp()
        {
            string help = Path.Combine(System.Windows.Forms.Application.StartupPath, "help");
            bool madeHelp = !Directory.Exists(help);
            if (madeHelp)
                Directory.CreateDirectory(help);
            if (!File.Exists(Path.Combine(help, "AIIMHelpLinks.xml")))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "help", "AIIMHelpLinks.xml"), Path.Combine(help, "AIIMHelpLinks.xml"));
            return madeHelp ? help : null;
        }

        /// <summary>
        /// Shows the view with a job over an empty folder (no package: its run ends at its first
        /// step, through the same end as a finished run), calls its unattended start and gives
        /// its Start and Stop links' states.
        /// </summary>
        private static string LinksAfterUnattendedStart<T>(Func<T> make, Action<T> start) where T : UserControl
        {
            string dir = Path.Combine(Path.GetTempPath(), "aiim017v_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string madeHelp = InstallHelp();
            T view = make();
            view.GetType().GetProperty("JobDriver").SetValue(view, new JobDriver(dir) { ExportPath = dir, ImportPath = dir, LogPath = dir });
            view.GetType().GetProperty("Translator").SetValue(view, new LocalizeEngine("en"));
            string links;
            using (Form form = new Form())
            {
                form.Controls.Add(view);
                form.Show();
                start(view);
                links = "Start " + view.Controls.Find("llStart", true).Single().Enabled + ", Stop " + view.Controls.Find("llStop", true).Single().Enabled;
            }
            Directory.Delete(dir, true);
            if (madeHelp != null)
                Directory.Delete(madeHelp, true);
            return links;
        }

        [Fact]
        public void ScheduledImportEndsWithStartOnAndStopOff()
        {
            Assert.Equal("Start True, Stop False", LinksAfterUnattendedStart(() => new ExecuteInboundIntegrationPackage(null), view => view.ToStartImport()));
        }

        [Fact]
        public void ImportStoppedAfterItsLastAbortCheckLeavesTheLogOn()
        {
            // no package: Stop is pressed as the run logs its error, and the run ends as a finished one does
            string dir = Path.Combine(Path.GetTempPath(), "aiim017v_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string madeHelp = InstallHelp();
            ExecuteInboundIntegrationPackage view = new ExecuteInboundIntegrationPackage(null);
            view.JobDriver = new JobDriver(dir) { ExportPath = dir, ImportPath = dir, LogPath = dir };
            view.Translator = new LocalizeEngine("en");
            bool pressed = false;
            using (Form form = new Form())
            {
                form.Controls.Add(view);
                form.Show();
                LinkLabel start = (LinkLabel)view.Controls.Find("llStart", true).Single();
                LinkLabel stop = (LinkLabel)view.Controls.Find("llStop", true).Single();
                LogWrittenHandler pressStop = delegate
                {
                    if (pressed)
                        return;
                    pressed = true;
                    form.Invoke((MethodInvoker)delegate { PlantDesignProgramTests.ClickLink(stop); });
                };
                LogManager.Instance().LogWritten += pressStop;
                PlantDesignProgramTests.ClickLink(start);
                for (DateTime until = DateTime.Now.AddSeconds(30); !start.Enabled && DateTime.Now < until; Thread.Sleep(20))
                    System.Windows.Forms.Application.DoEvents();
                LogManager.Instance().LogWritten -= pressStop;
            }
            bool logOn = LogManager.Instance().LogWritingEnable;
            LogManager.Instance().LogWritingEnable = true;
            Directory.Delete(dir, true);
            if (madeHelp != null)
                Directory.Delete(madeHelp, true);
            Assert.True(pressed);
            Assert.True(logOn);
        }

        [Fact]
        public void UnattendedPlugInRunsEndWithStartOnAndStopOff()
        {
            // these runs start no worker for Stop to abort
            Assert.Equal("Start True, Stop False", LinksAfterUnattendedStart(() => new ExecuteOutboundPluginPackage(null), view => view.ToStartExportPlugin()));
            Assert.Equal("Start True, Stop False", LinksAfterUnattendedStart(() => new ExecuteInboundPluginPackage(null), view => view.ToStartImportPlugin()));
        }
    }
}
