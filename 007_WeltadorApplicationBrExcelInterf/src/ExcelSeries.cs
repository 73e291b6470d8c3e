/*
 * Wraps one OpenXML chart series element and reads or rewrites its reference formulas in the shape
 * of an Excel SERIES formula: name, labels, values and plot order. The element is given at
 * construction, and every member looks up its descendants on demand, so no chart data is cached.
 * Series take one of two shapes: XValues and YValues with no Values, as in scatter or bubble
 * charts, or Values with optional CategoryAxisData. The Formula getter, the Formula setter and
 * SetChartFormula all branch on the same shape test, and GetValues supplies the value element on
 * the category path.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using DocumentFormat.OpenXml;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.ExcelInterface.Structs;
using drawingCharts = DocumentFormat.OpenXml.Drawing.Charts;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
   public class ExcelSeries : IExcelSeries, IExcelBase
   {
      /// <summary>
      /// The series element itself; Formula reads its Index property by reflection, so the
      /// element's type must expose a property with that name that returns a drawingCharts.Index.
      /// </summary>
      private OpenXmlElement ooxmlObject;

      /// <summary>
      /// Clustered bar is the default when the one-argument constructor is used; only ChartType
      /// reads or writes this field.
      /// </summary>
      private XlChartType chartType = XlChartType.XlBarClustered;
      public ExcelSeries(OpenXmlElement element, XlChartType chartType)
      {
         ooxmlObject = element;
         this.chartType = chartType;
      }

      public ExcelSeries(OpenXmlElement element)
      {
         ooxmlObject = element;
      }

      #region IExcelBase Members

      public object ContextObject
      {
         get
         {
            try
            {
               return ooxmlObject;
            }
            catch (Exception ex)
            {
               throw new ExcelException(ex);
            }
         }
      }

      /// <summary>
      /// Nothing is released because the wrapped object is an OpenXML element; the method just
      /// returns 1, and IsComObject reports false.
      /// </summary>
      public Int32 ReleaseComObject()
      {
         return 1;
      }

      public bool IsComObject()
      {
         return false;
      }

      public string Formula
      {
         get
         {
            string formula = "";
            // OpenXmlElement has no common Index member, so the property is fetched by name; if
            // the property is absent, GetProperty returns null and the call throws. The order
            // argument written below is Val plus one, so Val 0 appears as 1.
            var index = ooxmlObject.GetType().GetProperty("Index").GetValue(ooxmlObject, null) as drawingCharts.Index;
            // Shape test: no Values but some XValues means the scatter-style branch; every other
            // series takes the category branch.
            if (ooxmlObject.Descendants<drawingCharts.Values>().FirstOrDefault() == null && ooxmlObject.Descendants<drawingCharts.XValues>().FirstOrDefault() != null)
            {
               var xValues = ooxmlObject.Descendants<drawingCharts.XValues>().FirstOrDefault();
               var yValues = ooxmlObject.Descendants<drawingCharts.YValues>().FirstOrDefault();
               var seriesText = ooxmlObject.Descendants<drawingCharts.SeriesText>().FirstOrDefault();

               // The labels come from the string reference if the x values have one, otherwise
               // from their number reference.
               string labels = xValues.StringReference != null ? xValues.StringReference.Formula.Text : xValues.NumberReference.Formula.Text;
               if (seriesText != null && seriesText.StringReference != null)
               {
                  // Example: name Sheet1!$B$1, labels Sheet1!$A$2:$A$5, values Sheet1!$B$2:$B$5
                  // and Val 0 give =SERIES(Sheet1!$B$1,Sheet1!$A$2:$A$5,Sheet1!$B$2:$B$5,1).
                  formula = string.Format("=SERIES({0},{1},{2},{3})", seriesText.StringReference.Formula.Text, labels, yValues.NumberReference.Formula.Text, index.Val + 1);
               }
               else
               {
                  // Without a name reference the first argument is left empty.
                  formula = string.Format("=SERIES(,{0},{1},{2})", labels, yValues.NumberReference.Formula.Text, index.Val + 1);
               }
            }
            else
            {
               var values = GetValues();
               var seriesText = ooxmlObject.Descendants<drawingCharts.SeriesText>().FirstOrDefault();
               var catAxisData = ooxmlObject.Descendants<drawingCharts.CategoryAxisData>().FirstOrDefault();

               if (catAxisData != null)
               {
                  string labels = catAxisData.StringReference != null ? catAxisData.StringReference.Formula.Text : catAxisData.NumberReference.Formula.Text;
                  if (seriesText != null && seriesText.StringReference != null)
                  {
                     formula = string.Format("=SERIES({0},{1},{2},{3})", seriesText.StringReference.Formula.Text, labels, values.NumberReference.Formula.Text, index.Val + 1);
                  }
                  else
                  {
                     formula = string.Format("=SERIES(,{0},{1},{2})", labels, values.NumberReference.Formula.Text, index.Val + 1);
                  }
               }
               else if(seriesText != null && seriesText.StringReference != null)
               {
                  // With no category data the labels slot stays empty, e.g.
                  // =SERIES(Sheet1!$B$1,,Sheet1!$B$2:$B$5,1).
                  formula = string.Format("=SERIES({0},,{1},{2})", seriesText.StringReference.Formula.Text, values.NumberReference.Formula.Text, index.Val + 1);
               }
               else
               {
                  formula = string.Format("=SERIES(,,{0},{1})", values.NumberReference.Formula.Text, index.Val + 1);
               }
            }

            return formula;
         }
         set
         {
            // Takes the text between the first '(' and the last ')' and splits it on every comma,
            // so at least four parts are needed and no argument may contain a comma. The fourth
            // part, the order, is read but never written back.
            int argsStart = value.IndexOf('(') + 1;
            int argsEnd = value.LastIndexOf(')');
            string[] parts = value.Substring(argsStart, argsEnd - argsStart).Split(',');
            // Empty arguments become empty strings: =SERIES(,,Sheet1!$B$2:$B$5,1) yields an empty
            // name and empty labels, and both are written as empty formula text.
            var serName = parts[0];
            var xValues = parts[1];
            var yValues = parts[2];
            var index = parts[3];
            var seriesText = ooxmlObject.Descendants<drawingCharts.SeriesText>().FirstOrDefault();
            // The name is written only when the series already has a SeriesText; if that
            // SeriesText lacks a string reference, one is added first.
            if(seriesText != null)
            {
               if(seriesText.StringReference == null)
               {
                  seriesText.StringReference = new drawingCharts.StringReference(new drawingCharts.Formula());
               }
               seriesText.StringReference.Formula.Text = serName;
            }

            if (ooxmlObject.Descendants<drawingCharts.Values>().FirstOrDefault() == null && ooxmlObject.Descendants<drawingCharts.XValues>().FirstOrDefault() != null)
            {
               var xValuesElement = ooxmlObject.Descendants<drawingCharts.XValues>().FirstOrDefault();
               // When neither reference exists, as on a new series, a string reference is added.
               if (xValuesElement.StringReference != null || xValuesElement.NumberReference == null)
               {
                  if (xValuesElement.StringReference == null)
                  {
                     xValuesElement.StringReference = new drawingCharts.StringReference(new drawingCharts.Formula());
                  }
                  xValuesElement.StringReference.Formula.Text = xValues;
               }
               else
               {
                  xValuesElement.NumberReference.Formula.Text = xValues;
               }
               // The y values go into an existing number reference; none is created here.
               ooxmlObject.Descendants<drawingCharts.YValues>().FirstOrDefault().NumberReference.Formula.Text = yValues;
            }
            else
            {
               // On the category branch the values argument goes to Values, or to YValues when
               // Values is absent.
               GetValues().NumberReference.Formula.Text = yValues;
               var catAxisData = ooxmlObject.Descendants<drawingCharts.CategoryAxisData>().FirstOrDefault();
               // A series without category data keeps none, and the labels argument is dropped.
               if (catAxisData != null)
               {
                  if (catAxisData.StringReference == null && catAxisData.NumberReference != null)
                  {
                     // A category series with only a number reference keeps that reference kind.
                     catAxisData.NumberReference.Formula.Text = xValues;
                  }
                  else
                  {
                     if (catAxisData.StringReference == null)
                     {
                        catAxisData.StringReference = new drawingCharts.StringReference(new drawingCharts.Formula());
                     }
                     catAxisData.StringReference.Formula.Text = xValues;
                  }
               }
            }

         }
      }
      #endregion

      #region IExcelSeriesMembers
      /// <summary>
      /// Setting this changes only the stored field; the chart XML is untouched.
      /// </summary>
      public XlChartType ChartType { get { return chartType; } set { chartType = value; } }
      public void Delete()
      {
         // Detaches the element from its parent in the chart XML; this wrapper keeps pointing at
         // the detached element.
         ooxmlObject.Remove();
      }

      /// <summary>
      /// The values element of the series: its values, or its y values on a scatter or bubble chart.
      /// </summary>
      private drawingCharts.NumberDataSourceType GetValues()
      {
         // The cast gives both operands of ?? the common NumberDataSourceType base, so Values wins
         // when present and YValues is the fallback.
         return (drawingCharts.NumberDataSourceType)ooxmlObject.Descendants<drawingCharts.Values>().FirstOrDefault() ?? ooxmlObject.Descendants<drawingCharts.YValues>().FirstOrDefault();
      }

      /// <summary>
      /// Copies the ChartSeries Name, Labels and Values into existing references and creates none,
      /// unlike the Formula setter. A name without a string reference, or y values without a number
      /// reference, are skipped; labels go to whichever reference kind exists, preferring the
      /// string one.
      /// </summary>
      public void SetChartFormula(ChartSeries series)
      {
         var seriesText = ooxmlObject.Descendants<drawingCharts.SeriesText>().FirstOrDefault();
         if (seriesText != null && seriesText.StringReference != null)
         {
            seriesText.StringReference.Formula.Text = series.Name;
         }

         if (ooxmlObject.Descendants<drawingCharts.Values>().FirstOrDefault() == null && ooxmlObject.Descendants<drawingCharts.XValues>().FirstOrDefault() != null)
         {
            var xValues = ooxmlObject.Descendants<drawingCharts.XValues>().FirstOrDefault();
            if (xValues.StringReference != null)
            {
               xValues.StringReference.Formula.Text = series.Labels;
            }
            else
            {
               xValues.NumberReference.Formula.Text = series.Labels;
            }
            var yValues = ooxmlObject.Descendants<drawingCharts.YValues>().FirstOrDefault();
            if (yValues.NumberReference != null)
            {
               yValues.NumberReference.Formula.Text = series.Values;
            }
         }
         else
         {
            GetValues().NumberReference.Formula.Text = series.Values;
            var catAxisData = ooxmlObject.Descendants<drawingCharts.CategoryAxisData>().FirstOrDefault();
            if (catAxisData != null)
            {
               if (catAxisData.StringReference != null)
               {
                  catAxisData.StringReference.Formula.Text = series.Labels;
               }
               else
               {
                  catAxisData.NumberReference.Formula.Text = series.Labels;
               }
            }  
         }
      }

      #endregion
   }
}
