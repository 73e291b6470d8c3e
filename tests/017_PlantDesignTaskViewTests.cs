/*
 * Checks that the outbound integration view, whose task runs on a worker thread, changes its start
 * and stop links only on the UI thread. No server is reachable, so starting the export ends at its
 * first call, through the same end as a finished export. The test clicks start and pumps messages
 * until start is enabled again. It then checks the final link states and that every EnabledChanged
 * event was raised on the test's own thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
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
            // the view reads its help links from the program's folder, as in an installation
            string help = Path.Combine(System.Windows.Forms.Application.StartupPath, "help");
            // Records whether the help folder was missing, so cleanup deletes it only when this
            // test created it.
            bool madeHelp = !Directory.Exists(help);
            if (madeHelp)
                Directory.CreateDirectory(help);
            // The links file is copied from the test output folder only when absent, so a file
            // already in place is left untouched.
            if (!File.Exists(Path.Combine(help, "AIIMHelpLinks.xml")))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "help", "AIIMHelpLinks.xml"), Path.Combine(help, "AIIMHelpLinks.xml"));
            ExecuteOutboundIntegrationPackage view = new ExecuteOutboundIntegrationPackage(null);
            view.JobDriver = new JobDriver(dir) { ExportPath = dir, ImportPath = dir, LogPath = dir };
            view.Translator = new LocalizeEngine("en");
            // Holds the raising thread of each EnabledChanged event; it is read only after the
            // form is disposed.
            List<Thread> writers = new List<Thread>();
            using (Form form = new Form())
            {
                form.Controls.Add(view);
                form.Show();
                LinkLabel start = (LinkLabel)view.Controls.Find("llStart", true).Single();
                LinkLabel stop = (LinkLabel)view.Controls.Find("llStop", true).Single();
                // A link change made directly from the worker thread would add a different thread
                // to the list and fail the last assertion.
                start.EnabledChanged += delegate { writers.Add(Thread.CurrentThread); };
                stop.EnabledChanged += delegate { writers.Add(Thread.CurrentThread); };
                // OnLinkClicked is protected, so reflection raises the click as a user would, and
                // the view's start handler runs on this thread.
                typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(start, new object[] { new LinkLabelLinkClickedEventArgs(start.Links[0]) });
                // Polls every 20 ms for up to 30 seconds; the worker's end reaches the links
                // through the message queue, so without DoEvents start would never be enabled
                // again.
                for (DateTime until = DateTime.Now.AddSeconds(30); !start.Enabled && DateTime.Now < until; Thread.Sleep(20))
                    System.Windows.Forms.Application.DoEvents();
                Assert.True(start.Enabled);
                Assert.False(stop.Enabled);
            }
            Directory.Delete(dir, true);
            if (madeHelp)
                Directory.Delete(help, true);
            // Exactly four changes in all across both links, each on the thread that owns the
            // form.
            Assert.Equal(4, writers.Count);
            Assert.All(writers, t => Assert.Same(Thread.CurrentThread, t));
        }
    }
}
