/*
 * Wraps an Excel interop Areas collection behind IExcelAreas and keeps the interop object in one
 * field that every member reads. Count, the enumerator and the COM helpers each forward to that
 * object. Members with try blocks rethrow any COMException as an ExcelException, so callers see
 * one exception type. Enumeration hands out a new ExcelRange around each area, and
 * ReleaseComObject passes the held object to a shared helper.
 */
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;
namespace Weltador.Application.Br.ExcelInterface.Vsto
{
    public class ExcelAreas : IExcelAreas
    {
        /// <summary>
        /// Set once by the constructor and never replaced; ContextObject exposes it and
        /// ReleaseComObject hands it off.
        /// </summary>
        private Excel.Areas vstoObject;

        public ExcelAreas(Excel.Areas vstoObject)
        {
            try
            {
                this.vstoObject = vstoObject;
            }
            catch (COMException cex)
            {
                throw new ExcelException(cex);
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
                catch (COMException cex)
                {
                    throw new ExcelException(cex);
                }
            }
        }

        /// <summary>
        /// Each area comes back wrapped as an ExcelRange.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            // The iterator is lazy, so each area is wrapped only when the caller advances,
            // creating a fresh ExcelRange per step.
            foreach (Excel.Range area in vstoObject)
            {
                yield return new ExcelRange(area);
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
                catch (COMException cex)
                {
                    throw new ExcelException(cex);
                }
            }
        }

        public bool IsComObject()
        {
            try
            {
                return ExcelUtilVsto.IsComObject(vstoObject);
            }
            catch (COMException cex)
            {
                throw new ExcelException(cex);
            }
        }

        public int ReleaseComObject()
        {
            try
            {
                return ExcelUtilVsto.ReleaseComObject(vstoObject);
            }
            catch (COMException cex)
            {
                throw new ExcelException(cex);
            }
        }
    }
}
