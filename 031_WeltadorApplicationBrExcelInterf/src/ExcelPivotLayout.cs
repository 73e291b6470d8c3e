/*
 * Wraps an Excel PivotLayout behind IExcelPivotLayout, mainly to reach the pivot table behind a
 * pivot chart through the PivotTable property. Members forward to the interop object and rethrow
 * COMException as ExcelException.
 */
namespace Weltador.Application.Br.ExcelInterface.Vsto
{
    public class ExcelPivotLayout : IExcelPivotLayout
    {
        /// <summary>
        /// Set only by the constructor; every member forwards to it.
        /// </summary>
        private Microsoft.Office.Interop.Excel.PivotLayout vstoObject = null;

        public ExcelPivotLayout(Microsoft.Office.Interop.Excel.PivotLayout pivotLayout)
        {
            try
            {
                vstoObject = pivotLayout;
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

        /// <summary>
        /// Builds a new ExcelPivotTable around the interop PivotTable on every read, so a caller
        /// that needs one stable wrapper should keep the first result.
        /// </summary>
        public IExcelPivotTable PivotTable
        {
            get
            {
                try
                {
                    return new ExcelPivotTable(vstoObject.PivotTable);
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
    }
}
