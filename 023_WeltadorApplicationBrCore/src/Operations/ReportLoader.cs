/*
 * Runs the load sequence for a report workbook through the given IReportLoaderOperations and the
 * shared template singletons. The context is set up first. The workbook is then migrated and
 * unprotected before the design is initialised, loaded and its sheets updated. It is protected
 * again before the report is executed.
 */
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Util;

namespace Weltador.Application.Br.Core.Operations
{
    public class ReportLoader
    {
        public static bool LoadReport(IReportLoaderOperations operations)
        {
            //Initialize BR master model object
            operations.InitContext();
            
            //Check the protection framework type of the current workbook and migrate to the new protection framework js.
            ProtectionUtil.MigrateToNewProtectionFramework(operations.Workbook);
            // The workbook stays unprotected from here until WorkbookProtect below, a span that
            // covers the design load and sheet updates.
            ProtectionUtil.WorkbookUnprotect(operations.Workbook);

            operations.ConstructDsrd();

            if (BrSystemTemplate.Instance.EnableDebugConsole)
            {
                ReportTimer.Instance.Initialize(true);
            }

            BrDesignTemplate.Instance.Initialize(operations.Application, operations.Workbook);
            BrDesignTemplate.Instance.LoadReport(null, false);
            BrDesignTemplate.Instance.UpdateSheets();
            ProtectionUtil.WorkbookProtect(operations.Workbook);

            BrExecutionTemplate.Instance.ExecuteReportOnLoad(null, operations);

            // Only in this mode is the design saved and the backed-up sheets for dynamic
            // structures restored; the connection is removed as well if the system template asks
            // for it.
            if (BrStateUtil.RenderedThroughBars)
            {
                BrDesignTemplate.Instance.SaveReport(null);
                BrExecutionTemplate.Instance.RestoreFromBackedUpSheetForDynamicStructures();
                if (BrSystemTemplate.Instance.RemoveBaConnection)
                {
                    BrSystemTemplate.Instance.ExcelApplication.RemoveBaConnection();
                }
            }

            // Returns true whenever it completes; failures surface only as exceptions.
            return true; // continue with report processing
        }
    }
}
