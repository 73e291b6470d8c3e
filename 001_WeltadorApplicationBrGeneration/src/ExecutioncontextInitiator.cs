/*
 * Registers the generation layer's design-object factory, design template and report-generation
 * utility with BrExecutionContext, so later lookups under IDesignObjectFactory, BrDesignTemplate
 * or IReportGenerationUtil return these objects.
 */
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Generation.Containers;

namespace Weltador.Application.Br.Generation
{
    public class ExecutionContextInitiator : IExecutionContextInitiator
    {
        public static void InitContext()
        {
            BrExecutionContext.SetFactory(typeof(IDesignObjectFactory), new DesignObjectFactory(), true);
            BrExecutionContext.SetContextObject(typeof(BrDesignTemplate), new BrDesignTemplateGen(), false);
            // ReportGenerationUtil.Instance reads this entry back, so InitContext must run before
            // that property is used.
            BrExecutionContext.SetContextObject(typeof(IReportGenerationUtil), new ReportGenerationUtil(), false);

        }
    }


}
