/*
 * Wraps one embedded Excel chart object so callers work through IExcelChartObject instead of the
 * interop type. Every member that touches the held COM object does so inside a try block that
 * turns a COMException into an ExcelException carrying the original. Other exception types pass
 * through unchanged. ContextObject hands back the raw interop object for code that needs it, and
 * Chart builds a fresh ExcelChart wrapper on each read.
 */
namespace Weltador.Application.Br.ExcelInterface.Vsto
{
    public class ExcelChartObject : IExcelChartObject
    {
        /// <summary>
        /// The interop object that every member forwards to; it is set only by the constructor.
        /// </summary>
        private Microsoft.Office.Interop.Excel.ChartObject vstoObject = null;

        public ExcelChartObject(Microsoft.Office.Interop.Excel.ChartObject chartObject)
        {
            try
            {
                vstoObject = chartObject;
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                throw new ExcelException(comEx);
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

        public void Delete()
        {
            try
            {
                vstoObject.Delete();
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }


        /// <summary>
        /// Each read creates a new ExcelChart around Excel's Chart, so two reads give two distinct
        /// wrapper instances.
        /// </summary>
        public IExcelChart Chart
        {
            get
            {
                try
                {
                    return new ExcelChart(vstoObject.Chart);
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }
    }
}
