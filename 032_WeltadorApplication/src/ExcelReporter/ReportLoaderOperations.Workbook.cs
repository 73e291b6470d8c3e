namespace Weltador.Application.ExcelReporter
{
    using Weltador.Application.Br.ExcelInterface;
    using Weltador.Application.Br.ExcelInterface.Vsto;

    /// <summary>
    /// The workbook part of ReportLoaderOperations: the customized workbook it loads the report into.
    /// </summary>
    public partial class ReportLoaderOperations
    {
        /// <summary>The workbook customization whose report is loaded.</summary>
        private MainWorkbook workbook;

        /// <summary>Gets the report workbook as the core sees it.</summary>
        public IExcelWorkbook Workbook
        {
            get { return new ExcelWorkbook(this.workbook.InnerObject); }
        }
    }
}
