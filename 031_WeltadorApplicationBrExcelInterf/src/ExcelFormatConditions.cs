/*
 * Wraps a FormatConditions collection behind IExcelFormatConditions. Count, Delete and the indexer
 * forward to the interop collection. The indexer wraps its item in ExcelFormatCondition, while
 * enumeration returns the raw interop items. Interop calls sit in try blocks that rethrow
 * COMException as ExcelException.
 */
using System.Collections;
using System.Collections.Generic;


namespace Weltador.Application.Br.ExcelInterface.Vsto
{
    public class ExcelFormatConditions : IExcelFormatConditions
    {
        private Microsoft.Office.Interop.Excel.FormatConditions vstoObject;

        public ExcelFormatConditions(Microsoft.Office.Interop.Excel.FormatConditions vstoObject)
        {
            try
            {
                this.vstoObject = vstoObject;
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

        /// <summary>
        /// Calls Delete on the whole interop collection, which removes all of its conditions at
        /// once rather than a single entry.
        /// </summary>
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
        /// Items are copied into a list before the enumerator is returned, so COM errors surface
        /// from this call. Unlike the indexer, the list holds the raw interop objects, not
        /// ExcelFormatCondition wrappers; a caller that needs the interface must wrap them itself.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            List<object> list = new List<object>();
            try
            {
                foreach (object item in vstoObject)
                {
                    list.Add(item);
                }
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                throw new ExcelException(comEx);
            }
            return list.GetEnumerator();
        }

        /// <summary>
        /// The key goes straight to the interop indexer, where Excel collections count from 1. So
        /// this[1] is the first condition and this[Count] is the last.
        /// </summary>
        public IExcelFormatCondition this[int key]
        {
            get
            {
                try
                {
                    return new ExcelFormatCondition(vstoObject[key]);
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }
    }
}
