/*
 * Hands the engine the Excel application held by the ReportLoaderOperations given to the
 * constructor, while the report version lookup gives null.
 */
namespace Weltador.Application.Br.Bres.Ooxml.OoxmlAddin
{
    using Weltador.Application.Br.Core.Interfaces;
    using Weltador.Application.Br.ExcelInterface;

    public class ExcelFactory : IExcelFactory
    {
        private ReportLoaderOperations ops;

        public IExcelApplication GetExcelApplication()
        {
            // Read on each call, so this is null once ReleaseMemory has run.
            return ops.Application;
        }

        public ExcelFactory(ReportLoaderOperations ops)
        {
            this.ops = ops;
        }

        public string GetWeltadorBaReportVer()
        {
            return null;
        }
    }
}
