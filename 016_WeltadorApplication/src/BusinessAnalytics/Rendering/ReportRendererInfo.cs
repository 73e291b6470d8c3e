/*
 * Groups a report renderer with a thread and an integer result key in one settable holder.
 */
namespace Weltador.Application.BusinessAnalytics.Rendering
{
   using System.Threading;

   /// <summary>
   /// ReportRendererInfo.
   /// </summary>
   internal class ReportRendererInfo
   {
      public ReportRenderer Renderer { get; set; }

      public Thread Thread { get; set; }

      public int ResultKey { get; set; }
   }
}
