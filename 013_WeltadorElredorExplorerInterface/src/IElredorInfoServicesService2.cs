/*
 * Declares a service contract with one void operation that takes a quick report id string.
 */
namespace Weltador.Elredor.Explorer.Interfaces
{
   public interface IElredorInfoServicesService2
   {
      void RenderExcelDocument(string quickReportId);
   }
}
