/*
 * Chart series contract: formula text, chart type, deletion, and SetChartFormula, which takes a
 * ChartSeries; ChartSeries' string constructor parses "=SERIES(...)" text.
 */
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.ExcelInterface.Structs;

namespace Weltador.Application.Br.ExcelInterface
{
   /// <summary>
   /// Excel Series interface
   /// </summary>
   public interface IExcelSeries : IExcelBase
   {
      string Formula { get; set; }
      XlChartType ChartType { get; set; }

      void Delete();
      void SetChartFormula( ChartSeries series );
   }
}
