/*
 * Defines one operation: producing a design object from a dynamically typed model.
 */
namespace Weltador.Application.Br.Expansion.Interfaces
{
      public interface IReportExpansion
      {
        object GenerateDesign(dynamic designModel);
      }
}
