/*
 * Wraps an Excel SeriesCollection and keeps its own list of ExcelSeries wrappers, filled once in
 * the constructor by walking the interop collection. NewSeries asks Excel for a new series and
 * appends its wrapper to the same list. Count and enumeration therefore reflect the constructor
 * snapshot plus any series created through this object. Series that are added or removed in Excel
 * by other means do not show up in the list.
 */
using System.Collections;
using System.Collections.Generic;

using VSTOApps = Microsoft.Office.Interop.Excel;

namespace Weltador.Application.Br.ExcelInterface.Vsto
{
    public class ExcelSeriesCollection : IExcelSeriesCollection
    {
        private VSTOApps.SeriesCollection vstoObject;
        /// <summary>
        /// Cached wrappers, in the interop enumeration order, followed by any series added through
        /// NewSeries.
        /// </summary>
        private List<ExcelSeries> seriesCollectionList = new List<ExcelSeries>();

        public ExcelSeriesCollection(VSTOApps.SeriesCollection seriesCollection)
        {
            vstoObject = seriesCollection;
            try
            {
                foreach (VSTOApps.Series series in seriesCollection)
                {
                    ExcelSeries excelSeries = new ExcelSeries(series);
                    seriesCollectionList.Add(excelSeries);
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                throw new ExcelException(ex);
            }
        }

        public object ContextObject
        {
            get
            {
                try
                {
                    return vstoObject;
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    throw new ExcelException(ex);
                }
            }
        }

        /// <summary>
        /// Counts the cached list instead of asking Excel, so a series removed with
        /// ExcelSeries.Delete is still counted.
        /// </summary>
        public int Count
        {
            get
            {
                try
                {
                    return seriesCollectionList.Count;
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    throw new ExcelException(ex);
                }
            }
        }

        public IEnumerator GetEnumerator()
        {
            return seriesCollectionList.GetEnumerator();
        }

        public bool IsComObject()
        {
            try
            {
                return ExcelUtilVsto.IsComObject(vstoObject);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                throw new ExcelException(ex);
            }
        }

        /// <summary>
        /// Creates the series in Excel first. The wrapper joins the list only if that call
        /// succeeds, because a COMException skips the Add.
        /// </summary>
        public IExcelSeries NewSeries()
        {
            try
            {
                ExcelSeries excelNewSeries = new ExcelSeries(vstoObject.NewSeries());
                seriesCollectionList.Add(excelNewSeries);

                return excelNewSeries;
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                throw new ExcelException(ex);
            }
        }

        public int ReleaseComObject()
        {
            try
            {
                return ExcelUtilVsto.ReleaseComObject(vstoObject);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                throw new ExcelException(ex);
            }
        }
    }
}
