/*
 * Exposes the series of an Open XML chart through the IExcelSeriesCollection interface by working
 * directly on the chart's element tree. Count and enumeration read the ExcelSeries list given to
 * the constructor, while NewSeries and CloneSeries edit the chart XML. NewSeries finds the first
 * plot-area element whose type name ends in "Chart" and appends an empty series of the matching
 * series class. CloneSeries deep-copies an existing series, gives it the next free idx and order,
 * shifts its theme accent colour and inserts it right after the source. Neither method touches the
 * stored list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Drawing.Charts;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.ExcelInterface.Enumerations;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{   
    public class ExcelSeriesCollection : IExcelSeriesCollection
    {
        /// <summary>
        /// Root chart element whose PlotArea both series-adding paths search and modify.
        /// </summary>
        private DocumentFormat.OpenXml.Drawing.Charts.Chart chart;
        /// <summary>
        /// Holds the very list passed to the constructor, not a copy, so changes the caller makes
        /// to that list show up in Count and enumeration.
        /// </summary>
        private List<ExcelSeries> seriesList = new List<ExcelSeries>();

        public ExcelSeriesCollection(DocumentFormat.OpenXml.Drawing.Charts.Chart chart, List<ExcelSeries> seriesList)
        {
            this.seriesList = seriesList;
            this.chart = chart;
        }
        public IEnumerator GetEnumerator()
        {
            return seriesList.GetEnumerator();
        }

        /// <summary>
        /// Get-only and not assigned in the constructor, so it stays null for the collection.
        /// </summary>
        public object ContextObject { get; }

        /// <summary>
        /// No COM object backs this collection, so there is nothing to release; it returns 1, and
        /// IsComObject reports false.
        /// </summary>
        public int ReleaseComObject()
        {
            return 1;
        }

        public bool IsComObject()
        {
            return false;
        }

        public int Count => seriesList.Count;

        /// <summary>
        /// Tags the new series as clustered bar whatever the chart's real type is; if the chart has
        /// no plot area, the wrapped element is null.
        /// </summary>
        public IExcelSeries NewSeries()
        {
            return new ExcelSeries(AddNewSeries(null, null), XlChartType.xlBarClustered);
        }
        public IExcelSeries CloneSeries(IExcelSeries seriesToClone)
        {
            // Takes the first plot-area descendant whose inner XML holds a "<c:ser" tag, or else
            // the parent of the series to clone, as the element holding the series.
            var plotAreaSeriesParent = chart.PlotArea.Descendants()
                .Where(d => d.InnerXml.Contains("<c:ser"))
                .FirstOrDefault() ?? ((OpenXmlElement)seriesToClone.ContextObject).Parent;

            // Only elements whose type name ends in "ChartSeries" are counted as series elements.
            var chartSeriesElements = plotAreaSeriesParent.Descendants()
                 .Where(d => d.GetType().Name.EndsWith("ChartSeries"));

            // Highest idx and order among the existing series, plus their count. The clone gets
            // max + 1, so idx values 0, 1 and 4 give the clone idx 5, which no existing series
            // holds. The count later sets how far the colour is shifted.
            uint lastIndex = 0;
            uint lastOrder = 0;
            int capacity = 0;
            foreach (var ser in chartSeriesElements)
            {
                var index = ser.Descendants()
                    .Where(d => d.OuterXml.Contains("<c:idx"))
                    .FirstOrDefault();
                var order = ser.Descendants()
                    .Where(d => d.OuterXml.Contains("<c:order"))
                    .FirstOrDefault();

                if ((uint)((Index)index).Val > lastIndex)
                {
                    lastIndex = (uint)((Index)index).Val;
                }
                if ((uint)((Order)order).Val > lastOrder)
                {
                    lastOrder = (uint)((Order)order).Val;
                }
                capacity++;
            }

            var seriesElementToClone = (OpenXmlElement)seriesToClone.ContextObject;
            // CloneNode(true) copies the whole subtree, so the clone keeps the source's text, data
            // references and formatting until idx, order and colour are rewritten below.
            var newSeriesElement = seriesElementToClone.CloneNode(true);
             var newIndex = newSeriesElement.Descendants()
                    .Where(d => d.OuterXml.Contains("<c:idx"))
                    .FirstOrDefault();
            var newOrder = newSeriesElement.Descendants()
                .Where(d => d.OuterXml.Contains("<c:order"))
                .FirstOrDefault();

            ((Order)newOrder).Val = (lastOrder + 1);
            ((Index)newIndex).Val = (lastIndex + 1);

            // Runs before insertion and uses the series count found above as the shift for the
            // theme accent number.
            SetColorScheme(seriesElementToClone, newSeriesElement, capacity);

            // InsertAfter needs the source series to be a direct child of plotAreaSeriesParent;
            // the clone then sits directly after it.
            plotAreaSeriesParent.InsertAfter(newSeriesElement, seriesElementToClone);

            return new ExcelSeries(newSeriesElement);           
        }

        /// <summary>
        /// Moves the new series' theme colour r slots past the old one by rewriting the digit at
        /// the end of the enum name. Only the first solid fill in each series is considered.
        /// </summary>
        private static void SetColorScheme(OpenXmlElement oldSeries, OpenXmlElement newSeries, int r)
        {
            var oldFill = oldSeries.Descendants<SolidFill>().FirstOrDefault();
            var newFill = newSeries.Descendants<SolidFill>().FirstOrDefault();
            // Series coloured with an explicit RGB value, or with no solid fill, keep the colour
            // they were cloned with.
            if (oldFill?.SchemeColor == null || newFill?.SchemeColor == null)
            {
                return;
            }
            var oldColorSchemeValue = (SchemeColorValues)oldFill.SchemeColor.Val;
            try
            {
                // The last character of the enum name is read as the slot number. For example,
                // Accent2 with r = 3 becomes "Accent" + 5, that is Accent5.
                string oldColor = oldColorSchemeValue.ToString();
                int oldIndex = 1;
                if (Int32.TryParse(oldColor.Substring(oldColor.Length - 1), out oldIndex))
                {
                    var keyString = oldColor.Substring(0, oldColor.Length - 1);
                    keyString = keyString + (oldIndex + r);
                    oldColorSchemeValue = (SchemeColorValues)Enum.Parse(typeof(SchemeColorValues), keyString);
                }
                else
                {
                    // Names not ending in a digit, such as Hyperlink, fall back to the Accent
                    // family. TryParse has left oldIndex at 0, so r = 3 gives Accent3.
                    oldColor = "Accent1";
                    var keyString = oldColor.Substring(0, oldColor.Length - 1);
                    keyString = keyString + (oldIndex + r);
                    oldColorSchemeValue = (SchemeColorValues)Enum.Parse(typeof(SchemeColorValues), keyString);
                }
            }
            catch (ArgumentException)
            {}

            // If the shifted name is not an enum member, for example Accent2 with r = 5 giving
            // Accent7, Enum.Parse throws ArgumentException. The old value is then kept, so the
            // clone reuses the source colour.
            if (newFill != null)
            {
                newFill.SchemeColor.Val = oldColorSchemeValue;
            }
        }
       
        /// <summary>
        /// Counts the series already under the first plot-area element whose type name ends in
        /// "Chart" to choose the new index. Returns null when the chart has no plot area.
        /// </summary>
        private OpenXmlElement AddNewSeries(string seriesText, string seriesTitle)
        {
            OpenXmlElement result = null;
            if (chart.PlotArea != null)
            {
                var workingChartElement = chart.PlotArea.Descendants()
                    .Where(d => d.GetType().Name.EndsWith("Chart"))
                    .FirstOrDefault();

                var chartSeriesElements = workingChartElement.Descendants()
                     .Where(d => d.GetType().Name.EndsWith("ChartSeries"));

                // i ends as the series count, or -1 when there are none. AddChartSeries adds 1, so
                // an empty chart gets index 0, and three existing series give index 4.
                int i = 0;
                if (chartSeriesElements.Count() == 0)
                {
                    i = -1;
                }
                foreach (var ser in chartSeriesElements)
                {
                    i++;
                }

                result = AddChartSeries(workingChartElement, i);
            }
            return result;
        }

        /// <summary>
        /// Picks the series class from the chart element's type and gives idx and order the same
        /// value plus a series text with an empty numeric value. For a chart type not listed here,
        /// nothing is appended and null is returned.
        /// </summary>
        private OpenXmlElement AddChartSeries(OpenXmlElement chartType, int i)
        {
            // Callers pass i of at least -1, so i + 1 is never negative and the conversion to uint
            // cannot overflow.
            var index = Convert.ToUInt32(i + 1);
            OpenXmlElement newSeries = null;

            if (chartType is Line3DChart || chartType is LineChart)
            {
                newSeries = chartType.AppendChild(new LineChartSeries(new Index() { Val = new UInt32Value(index) },
                new Order() { Val = new UInt32Value(index) },
                new SeriesText(new NumericValue(null))));
            }
            else if (chartType is BarChart || chartType is Bar3DChart)
            {
                
                newSeries = chartType.AppendChild(new BarChartSeries(new Index() { Val = new UInt32Value(index) },
                new Order() { Val = new UInt32Value(index) },
                new SeriesText(new NumericValue(null))));
            }
            else if (chartType is DoughnutChart || chartType is Pie3DChart || chartType is PieChart )
            {
                newSeries = chartType.AppendChild(new PieChartSeries(new Index() { Val = new UInt32Value(index) },
                new Order() { Val = new UInt32Value(index) },
                new SeriesText(new NumericValue(null))));
            }
            else if (chartType is BubbleChart)
            {
                newSeries = chartType.AppendChild(new BubbleChartSeries(new Index() { Val = new UInt32Value(index) },
                new Order() { Val = new UInt32Value(index) },
                new SeriesText(new NumericValue(null))));
            }
            else if (chartType is AreaChart || chartType is Area3DChart)
            {
                newSeries = chartType.AppendChild(new AreaChartSeries(new Index() { Val = new UInt32Value(index) },
                new Order() { Val = new UInt32Value(index) },
                new SeriesText(new NumericValue(null))));
            }
            else if (chartType is ScatterChart)
            {
                newSeries = chartType.AppendChild(new ScatterChartSeries(new Index() { Val = new UInt32Value(index) },
                new Order() { Val = new UInt32Value(index) },
                new SeriesText(new NumericValue(null))));
            }
            else if (chartType is RadarChart)
            {
                newSeries = chartType.AppendChild(new RadarChartSeries(new Index() { Val = new UInt32Value(index) },
                new Order() { Val = new UInt32Value(index) },
                new SeriesText(new NumericValue(null))));
            }
            else if (chartType is Surface3DChart || chartType is SurfaceChart)
            {
                newSeries = chartType.AppendChild(new SurfaceChartSeries(new Index() { Val = new UInt32Value(index) },
                new Order() { Val = new UInt32Value(index) },
                new SeriesText(new NumericValue(null))));
            }
            if (newSeries != null)
            {
                // Each new series gets a one-point string literal with no value as its category
                // (x values for scatter and bubble), and an empty formula as its values (y values).
                bool xy = newSeries is ScatterChartSeries || newSeries is BubbleChartSeries;
                var cashAF = newSeries.AppendChild(xy ? (OpenXmlElement)new XValues() : new CategoryAxisData()).AppendChild(new StringLiteral());
                cashAF.Append(new PointCount() { Val = new UInt32Value((uint)1) });
                cashAF.AppendChild(new StringPoint() { Index = new UInt32Value((uint)0) }).Append(new NumericValue(null));
                // The formula is appended empty, so the values reference points at no cells until
                // something fills it in.
                newSeries.AppendChild(xy ? (OpenXmlElement)new YValues() : new Values()).AppendChild(new NumberReference()).AppendChild(new Formula()); 
            }
            return newSeries;
        }
    }
}
