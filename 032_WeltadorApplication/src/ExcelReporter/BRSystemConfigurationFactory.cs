/*
 * Gives the core its system configuration through ReportController. System parameters come from a
 * SystemParameterController kept in a static ReportController property and created on first use,
 * and fact maps are loaded by id.
 */
using System.Windows.Forms;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Util;
using Weltador.Application.ExcelReporter.ReportDesigner;

namespace Weltador.Application.ExcelReporter
{
    public class BRSystemConfigurationFactory : IBrSystemConfigurationFactory
    {
        public SystemParameters GetSystemParameters()
        {
            // The instance is created once and then reused by every later call.
            if (ReportController.SystemParameterControllerObject == null)
            {
                ReportController.SystemParameterControllerObject = new SystemParameterController();
            }
            return ReportController.SystemParameterControllerObject;
        }

        public FactMap LoadFactMap(string id)
        {
            return ReportController.LoadFactMap(id);
        }
    }
}
