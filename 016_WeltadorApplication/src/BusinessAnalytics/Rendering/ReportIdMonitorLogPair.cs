namespace Weltador.Application.BusinessAnalytics.Rendering
{
   /// <summary>
   /// The report an opened Excel process belongs to, and whether the frozen-process monitor has
   /// already logged it.
   /// </summary>
   public class ReportIdMonitorLogPair
   {
      public string ReportId { get; set; }

      public int ResultKey { get; set; }

      public bool HasLoggedToMonitor { get; set; }
   }
}
