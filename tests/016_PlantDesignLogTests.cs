/*
 * Checks that a LogControl lists only the entries logged through the shared LogManager instance
 * between its Start and Stop. It also checks that Stop saves those entries to a file named after
 * the job and process in the given folder.
 */
using System;
using System.IO;
using Weltador.Application.PlantDesign.CommonControls.Log;
using Xunit;

namespace Weltador.Tests.Part016
{
   public class PlantDesignLogTests : IDisposable
   {
      private readonly string dir = Path.Combine(Path.GetTempPath(), "aiimlog-" + Guid.NewGuid().ToString("N"));

      public PlantDesignLogTests()
      {
         Directory.CreateDirectory(dir);
      }

      public void Dispose()
      {
         // LogManager is one shared instance, so the writing switch is turned back on for whatever
         // runs next.
         LogManager.Instance().LogWritingEnable = true;
         Directory.Delete(dir, true);
      }

      [Fact]
      public void LogControlShowsTheRunsEntriesAndSavesThemAtStop()
      {
         using (var control = new LogControl())
         {
            LogManager.Instance().LogInformation("before the run");
            control.Start();
            LogManager.Instance().LogError(LogFlow.Import, LogType.File, "Class C1", new Exception("not saved"));
            LogManager.Instance().LogWritingEnable = false;
            LogManager.Instance().LogWarning(LogFlow.Import, LogType.File, "dropped while writing is off");
            LogManager.Instance().LogWritingEnable = true;
            LogManager.Instance().LogWarning(LogFlow.FromInterface, LogType.File, "import aborted");
            control.Stop("J1", "Import", dir);
            LogManager.Instance().LogInformation("after the run");

            // The entries from before Start and after Stop are absent, as is the one logged while
            // writing was off, which leaves the error and the last warning.
            Assert.Equal(2, control.Items.Count);
            Log error = (Log)control.Items[0].Tag;
            Assert.Equal(LogLevel.Error, error.Level);
            Assert.Equal("Class C1", error.Message);
            Assert.Equal("not saved", error.LongMessage);
            string[] files = Directory.GetFiles(dir, "J1_Import_*.log");
            Assert.Single(files);
            // There are two lines for the two entries, and the warning is second, with its level,
            // flow, type and message separated by tabs.
            string[] lines = File.ReadAllLines(files[0]);
            Assert.Equal(2, lines.Length);
            Assert.Contains("\tWarning\tFromInterface\tFile\timport aborted\t", lines[1]);
         }
      }
   }
}
