/*
 * Wraps a collection of embedded chart objects behind IExcelChartObjects. Count and Visible
 * forward to the interop collection. Enumeration copies the collection into a list of
 * ExcelChartObject wrappers. AddChartObject creates a new embedded chart placed from an existing
 * chart's area, and DeleteChartObject hands deletion to the wrapper itself. Interop calls made
 * inside a try block rethrow COMException as ExcelException.
 */
using System.Collections;
using System.Collections.Generic;


namespace Weltador.Application.Br.ExcelInterface.Vsto
{
    public class ExcelChartObjects : IExcelChartObjects
    {
        private Microsoft.Office.Interop.Excel.ChartObjects vstoObject = null;

        public ExcelChartObjects(Microsoft.Office.Interop.Excel.ChartObjects vstoChartObjects)
        {
            try
            {
                vstoObject = vstoChartObjects;
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }

        public int Count
        {
            get
            {
                try
                {
                    return vstoObject.Count;
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        public int ReleaseComObject()
        {
            try
            {
                return ExcelUtilVsto.ReleaseComObject(vstoObject);
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }

        public bool IsComObject()
        {
            try
            {
                return ExcelUtilVsto.IsComObject(vstoObject);
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }

        /// <summary>
        /// The whole collection is walked here, before the enumerator is returned. As a result, COM
        /// errors surface from this call rather than during the caller's loop, and an enumerator
        /// already obtained does not see later changes to the charts.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            List<IExcelChartObject> list = new List<IExcelChartObject>();
            try
            {
                foreach (Microsoft.Office.Interop.Excel.ChartObject item in vstoObject)
                {
                    ExcelChartObject chartObject = new ExcelChartObject(item);
                    list.Add(chartObject);
                }
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                throw new ExcelException(comEx);
            }
            return list.GetEnumerator();
        }

        public bool Visible
        {
            get
            {
                try
                {
                    return vstoObject.Visible;
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new ExcelException(comEx);
                }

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
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        public IExcelChartObject AddChartObject(IExcelChart chart)
        {
            try
            {
                // Only a wrapper whose ContextObject is an interop Chart can be used. Anything
                // else, including a null ContextObject, makes the method return null instead of
                // throwing.
                if (chart.ContextObject is Microsoft.Office.Interop.Excel.Chart)
                {                    
                    Microsoft.Office.Interop.Excel.Chart _chart = chart.ContextObject as Microsoft.Office.Interop.Excel.Chart;
                    // Only the Left, Top, Width and Height of the source chart's ChartArea are
                    // passed to Add, so the new chart object covers the same rectangle. None of
                    // the source chart's content is passed on.
                    return new ExcelChartObject(vstoObject.Add(_chart.ChartArea.Left, _chart.ChartArea.Top, _chart.ChartArea.Width, _chart.ChartArea.Height));
                }
                else
                {
                    return null;
                }
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }

        /// <summary>
        /// The argument must be an ExcelChartObject instance; for any other IExcelChartObject the
        /// cast gives null and the call throws NullReferenceException. COM errors are converted
        /// inside ExcelChartObject.Delete.
        /// </summary>
        public void DeleteChartObject(IExcelChartObject chartObject)
        {
            (chartObject as ExcelChartObject).Delete();
        }
    }
}
