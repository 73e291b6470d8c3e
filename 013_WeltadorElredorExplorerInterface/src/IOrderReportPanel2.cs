
/*
 * Exposes a single read-write report identifier string.
 */
namespace Weltador.Elredor.Explorer.Interfaces
{
   public interface IOrderReportPanel2
   {
      string ReportId { get; set; }
   }
}
