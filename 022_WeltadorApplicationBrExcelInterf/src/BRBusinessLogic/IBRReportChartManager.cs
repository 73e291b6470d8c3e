/*
 * Callback contract passed into IExcelWorksheet.ReportExpansionSetChartEquations; both members
 * return their results through ref arguments.
 */
namespace Weltador.Application.Br.ExcelInterface.BRBusinessLogic
{
   /// <summary>
   /// Interface to manage Report Chart
   /// </summary>
   public interface IBRReportChartManager
   {
      /// <summary>
      /// The dictionary keys are ChartSeries values holding name, labels, values, order and chart
      /// type.
      /// </summary>
      bool UpdateChartSeries( string originalSeriesFormula, IExcelSeries series, IExcelWorksheet worksheet, ref System.Collections.Generic.Dictionary<Structs.ChartSeries, IExcelSeries> seriesToCreate );
      void IncreaseLastRowCol( IExcelWorksheet excelDesignSheet, ref int lastRow, ref int lastCol );
   }
}
