/*
 * Wraps an Excel interop Sheets collection so callers can walk its chart sheets as IExcelChart
 * wrappers. The constructor only stores the reference, ContextObject hands back the raw interop
 * object, and IsComObject and ReleaseComObject delegate to ExcelUtilVsto. Enumerating builds new
 * ExcelChart wrappers on every call. COM errors from interop access are rethrown as
 * ExcelException.
 */
using System.Collections;
using System.Collections.Generic;

using VSTOApps = Microsoft.Office.Interop.Excel;

namespace Weltador.Application.Br.ExcelInterface.Vsto
{
    public class ExcelChartSheets : IExcelChartSheets
    {
        private VSTOApps.Sheets vstoObject;

        public ExcelChartSheets(VSTOApps.Sheets sheets)
        {
            try
            {
                vstoObject = sheets;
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

        /// <summary>
        /// Builds a new snapshot list on every call, so sheets added later are seen only by a new
        /// enumeration. The loop casts each element to Chart, so the wrapped collection is expected
        /// to hold chart sheets only.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            List<IExcelChart> chartSheetList = new List<IExcelChart>();
            try
            {
                foreach (VSTOApps.Chart chart in vstoObject)
                {
                    chartSheetList.Add(new ExcelChart(chart));
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                throw new ExcelException(ex);
            }

            return chartSheetList.GetEnumerator();
        }
    }
}
