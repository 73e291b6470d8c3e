/*
 * Rebuilds the series of an Excel chart for a generated report. ScanFormulas must run first: it
 * parses every existing series formula into a DesignChartSeries kept in seriesList. SetEquations
 * then deletes the chart's current series. For each stored series it writes either one new series,
 * or one per repeated section group when the series name comes from a repeater, numbering them
 * through a shared counter. GetSeriesNames picks those groups from the row or column sections.
 */
using System.Collections;
using System.Collections.Generic;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.Generation.BusinessObjects;

namespace Weltador.Application.Br.Generation.Charts
{
   internal class DesignChart
   {
      private string orginalName;
      private string id;
      private List<DesignChartSeries> seriesList = new List<DesignChartSeries>();

      public DesignChart(IExcelChartObject chart, int id)
      {
         // The number becomes a label, e.g. 3 gives "Chart #3".
         this.id = "Chart #" + id;
         ExcelChart = chart.Chart;
         orginalName = ExcelChart.Name;
      }

      public DesignChart(IExcelChart chart, int id)
      {
         this.id = "Chart #" + id;
         ExcelChart = chart;
         orginalName = ExcelChart.Name;
      }

      public IExcelChart ExcelChart { get; }

      public DesignSection ColSection { get; set; }
      public DesignSection RowSection { get; set; }

      /// <summary>
      /// Used to return data
      /// </summary>
      /// <param name="repeatBy"></param>
      /// <param name="reportSectionRow"></param>
      /// <param name="reportSectionColumn"></param>
      /// <returns></returns>
      private ArrayList GetSeriesNames(DesignSectionRepeater repeatBy,
                                       ReportSection reportSectionRow,
                                       ReportSection reportSectionColumn)
      {
         // A repeater on a SuperColumnHeader row repeats across columns, so its groups come from
         // the column sections, and otherwise from the row sections; if the repeater belongs to a
         // different sheet from the passed section, that sheet's own section list is searched
         // instead.
         if (repeatBy.DesignRow.DesignType ==
             DesignType.SuperColumnHeader)
         {
            // normal
            if (repeatBy.ReportSheet == reportSectionColumn.Definition.ReportSheet)
            {
               return reportSectionColumn.GetReportSections(repeatBy);
            }
            // right side
            return ((ReportSheet)repeatBy.ReportSheet).ReportSectionColumns
               .GetReportSections(repeatBy);
         }
         // normal horiozontal
         if (repeatBy.ReportSheet == reportSectionRow.Definition.ReportSheet)
         {
            return reportSectionRow.GetReportSections(repeatBy);
         }
         // right side
         return ((ReportSheet)repeatBy.ReportSheet).ReportSectionRows
            .GetReportSections(repeatBy);
      }

      /// <summary>
      /// This builds the list of all formulas
      /// </summary>
      /// <param name="reportSheet"></param>
      /// <returns></returns>
      public bool ScanFormulas(ReportSheet reportSheet)
      {
         // Stops at the first series without a values reference and returns false; series already
         // parsed stay in seriesList.
         foreach (object o in ExcelChart.SeriesCollection())
         {
            string formula = ((IExcelSeries)o).Formula;
            DesignChartSeries series = new DesignChartSeries(reportSheet, formula);
            if (!series.IsValid())
            {
               return false;
            }
            seriesList.Add(series);
         }
         return true;
      }

      /// <summary>
      /// This rebuild the formulas after a repeater has changed
      /// </summary>
      /// <param name="reportSectionRow"></param>
      /// <param name="reportSectionColumn"></param>
      public void SetEquations(ReportSection reportSectionRow, ReportSection reportSectionColumn)
      {
         //
         // This is where we create the output excel chart !!!
         //
         IExcelSeriesCollection seriesCollection = ExcelChart.SeriesCollection();
         // Every existing series is removed first, so the chart ends up holding only the series
         // written below.
         foreach (object existing in seriesCollection)
         {
            ((IExcelSeries)existing).Delete();
         }

         // One counter is shared by reference across all series; BuildEquation uses it as the last
         // SERIES argument and advances it only when it returns a formula, so three written series
         // get 1, 2, 3 even if one in between fails.
         int id = 1;
         foreach (DesignChartSeries series in seriesList)
         {
            DesignSectionRepeater repeater = series.GetSeriesRepeater();
            if (repeater == null)
            {
               // without repeater
               string formula = series.BuildEquation(reportSectionRow,
                                  reportSectionColumn, ref id);
               // A null formula means a reference could not be resolved, so that series is left
               // out.
               if (formula != null) seriesCollection.NewSeries().Formula = formula;
            }
            else
            {
               // with repeater
               foreach (ReportSectionGroup rsg in GetSeriesNames(repeater, reportSectionRow, reportSectionColumn))
               {
                  string formula;
                  if (repeater.DesignRow.DesignType ==
                      DesignType.SuperColumnHeader)
                  {
                     // x axis series repeated horizontally
                     formula = series.BuildEquation(reportSectionRow, rsg, ref id);
                  }
                  else
                  {
                     // x axis series repeated vertically
                     formula = series.BuildEquation(rsg, reportSectionColumn, ref id);
                  }
                  if (formula != null) 
                     seriesCollection.NewSeries().Formula = formula;
               }
            }
         }
      }
   }
}
