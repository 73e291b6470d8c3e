/*
 * Registers the rendering implementations in BrExecutionContext: a new BrExecutionTemplateExe
 * under BrExecutionTemplate and a new ReportExecutionUtil under IReportExecutionUtil.
 */
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Rendering.ContainerObjects;

namespace Weltador.Application.Br.Rendering
{
    class ExecutionContextInitiator : IExecutionContextInitiator
    {
        /// <summary>
        /// Must run before any code reads these two types from BrExecutionContext.
        /// </summary>
        public static void InitContext()
        {
            BrExecutionContext.SetContextObject(typeof(BrExecutionTemplate), new BrExecutionTemplateExe(), false);
            BrExecutionContext.SetContextObject(typeof(IReportExecutionUtil), new ReportExecutionUtil(), true);
        }
    }
}
