/*
 * Chart contract covering the chart's pivot layout, chart objects and series, deletion, refresh,
 * moving, relocation and sheet visibility. It can clone itself under a given chart sheet name, and
 * it has an Equals overload that compares against another IExcelChart.
 */
using Weltador.Application.Br.ExcelInterface.Enumerations;

namespace Weltador.Application.Br.ExcelInterface
{
   /// <summary>
   /// Excel Chart interface
   /// </summary>
   public interface IExcelChart : IExcelBase
   {
      IExcelPivotLayout PivotLayout { get; }
      IExcelChartObjects ChartObjects { get; }
      string Name { get; set; }

      /// <summary>
      /// The indexed overload returns one series; the parameterless overload below returns the
      /// whole collection.
      /// </summary>
      IExcelSeries SeriesCollection( int index );

      IExcelSeriesCollection SeriesCollection();
      void Unprotect();
      void Delete();
      void Refresh();
      void Move( IExcelChart chart );
      XlSheetVisibility Visible { get; set; }
      void SetChartProperties( IExcelPivotTable endUserPivot, IExcelWorksheet excelSheet, IExcelChart designChart );
      IExcelChart Location( XlChartLocation location, string name );

      bool Equals(IExcelChart other);
      IExcelChart CloneExcelChart(string chartSheetName);
   }
}
