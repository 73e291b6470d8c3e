/*
 * Registers the expansion layer's implementations in BrExecutionContext under the types they are
 * looked up by, such as IDsrdUtil, which DsrdUtil.Instance resolves. It must run before any of
 * those lookups.
 */
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Expansion.ContainerObjects;

namespace Weltador.Application.Br.Expansion
{
   public class ExecutionContextInitiator : IExecutionContextInitiator
   {
      public static void InitContext()
      {
         // Container Objects
         BrExecutionContext.SetContextObject(typeof(BrExpansionTemplate), new BrExpansionTemplateExp(), false);

         // Interfaces
         BrExecutionContext.SetContextObject(typeof(IReportExpandUtil), new ReportExpandUtil(), false);
         BrExecutionContext.SetContextObject(typeof(IDsrdUtil), new DsrdUtil(), false);
      }
   }
}
