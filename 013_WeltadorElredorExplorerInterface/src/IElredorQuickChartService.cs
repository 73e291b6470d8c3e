/*
 * Service contract with one call that takes a feature name.
 */
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Explorer.Interfaces
{
   public interface IElredorQuickChartService
   {
      void QuickChart(string featureName);
   }
}
