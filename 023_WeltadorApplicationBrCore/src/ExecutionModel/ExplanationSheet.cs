/*
 * Pairs an Excel worksheet, fixed at construction, with the report sheet it explains and its URL
 * items. BrExecutionTemplate finds these by worksheet name and by report sheet.
 */
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.ExcelInterface;

namespace Weltador.Application.Br.Core.ExecutionModel
{
   public class ExplanationSheet
   {
      public UrlItems UrlItems { get; } = new UrlItems();

      public ExplanationSheet(IExcelWorksheet worksheet) {
         ExcelSheet = worksheet;
      }

      public IExcelWorksheet ExcelSheet { get; }

      public DesignModel.Interfaces.DesignElements.IReportSheet ReportSheet { get; set; }
   }
}
