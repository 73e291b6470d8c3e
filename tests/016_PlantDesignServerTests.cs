/*
 * Calls the AiimJobManagement and PlantDesignManagement client interfaces against an AppServer
 * started for each test with one user account. Context builds an ElredorActivityContext on a
 * connection to the server's Url. Each test saves records through one management interface and
 * queries them back, passing an empty record as the example.
 */
using System;
using System.Linq;
using Weltador.Application.AiimJobManagement;
using Weltador.Application.PlantDesignManagement;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Data;
using Weltador.Stubs.AppServer;
using Xunit;

namespace Weltador.Tests.Part016
{
   /// <summary>
   /// The generated client proxies (034, 046) against the application server stand-in on 127.0.0.1.
   /// </summary>
   public class PlantDesignServerTests : IDisposable
   {
      private readonly AppServer server = AppServer.Start(0);

      public PlantDesignServerTests()
      {
         server.AddUser("aiim", "secret");
      }

      public void Dispose()
      {
         server.Stop();
      }

      private ElredorActivityContext Context()
      {
         ElredorConnection connection = new ElredorConnection(server.Url, "aiim", "secret");
         // With CatchExceptions off, a server error reaches the test as an exception instead of
         // being handled inside the connection.
         connection.CatchExceptions = false;
         connection.InteractiveMode = false;
         return new ElredorActivityContext(connection, server.Url);
      }

      [Fact]
      public void SavesAiimJobsAndQueriesThemBack()
      {
         IAiimJobManagement jobs = new Weltador.Application.AiimJobManagement.ServerInterface(Context()).AiimJobManagement;
         foreach (string id in new[] { "J1", "J2" })
         {
            AiimJob job = new AiimJob();
            job.JobId.SetValue(id);
            job.Description.SetValue("Job " + id);
            job.ExportActive.SetValue(1);
            // The job is passed by ref, so the service can hand back the saved record in its
            // place.
            jobs.SaveAiimJob(ref job);
         }

         AiimJobTable result = jobs.QueryAiimJob(new AiimJob(), new ElredorQueryOptions(0, 0));

         // Rows come back in the order they were saved.
         Assert.Equal(new[] { "J1", "J2" }, Enumerable.Range(0, result.Rows.Count).Select(i => result[i].JobId.GetValue()).ToArray());
         Assert.Equal("Job J2", result[1].Description.GetValue());
         // The server log records each call with its service and method names.
         Assert.Contains(server.Log, l => l.Contains("AiimJobManagement") && l.Contains("SaveAiimJob"));
      }

      [Fact]
      public void SavesPlantObjectsAndQueriesThemBack()
      {
         IPlantObjectManagement objects = new Weltador.Application.PlantDesignManagement.ServerInterface(Context()).PlantObjectManagement;
         PlantObject pump = new PlantObject();
         pump.Keya.SetValue("PUMP-01");
         objects.SavePlantObject(ref pump);

         PlantObjectTable result = objects.QueryPlantObject(new PlantObject(), new ElredorQueryOptions(0, 0));

         Assert.Equal(1, result.Rows.Count);
         Assert.Equal("PUMP-01", result[0].Keya.GetValue());
      }
   }
}
