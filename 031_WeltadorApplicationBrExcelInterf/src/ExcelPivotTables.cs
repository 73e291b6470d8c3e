/*
 * Wraps an Excel interop PivotTables collection behind the add-in's own interfaces and turns every
 * COMException raised while using it into an ExcelException. Count, ContextObject, IsComObject and
 * ReleaseComObject all read or pass along the one held collection, so they act on whatever object
 * the constructor was given. Enumeration wraps each pivot table in an ExcelPivotTable before any
 * item is handed to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Excel = Microsoft.Office.Interop.Excel;

namespace Weltador.Application.Br.ExcelInterface.Vsto
{
    /// <summary>
    /// Class definition ExcelPivotTables.
    /// </summary>

    public class ExcelPivotTables : IExcelPivotTables, IEnumerable, IExcelBase
    {
        /// <summary>
        /// The wrapped COM collection that every member of this class reads.
        /// </summary>
        private Microsoft.Office.Interop.Excel.PivotTables vstoObject;

        /// <summary>
        /// Constructor which takes a VSTO object of type Microsoft.Office.Interop.Excel.PivotTables as input
        /// </summary>
        /// <param name="vstoPivotTablles">Type: Microsoft.Office.Interop.Excel.PivotTables  </param> 

        public ExcelPivotTables(Excel.PivotTables vstoPivotTablles)
        {
            try
            {
            vstoObject = vstoPivotTablles;
            }
            catch(System.Runtime.InteropServices.COMException comEx)
            {
              throw new ExcelException(comEx);
            }
        }


        #region IExcelPivotTables Members

        /// <summary>
        /// Reads Count from the collection on each call, so the value reflects the workbook at the
        /// time it is read.
        /// </summary>
        public int Count
        {
            get
            {
                try
                {
                   return vstoObject.Count;
                }
                catch(System.Runtime.InteropServices.COMException comEx)
                {
                  throw new ExcelException(comEx);
                }
            }
        }

        #endregion

        #region IExcelBase Members

        /// <summary>
        /// Returns the raw interop object, letting callers reach Excel members that the wrapper
        /// interfaces do not expose.
        /// </summary>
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

        /// <summary>
        /// Passes the wrapped collection to ExcelUtilVsto and returns its result unchanged. The
        /// field still refers to the collection afterwards.
        /// </summary>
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
        #endregion






        #region IEnumerable implementation

        /// <summary>
        /// Builds the whole list before returning its enumerator, so the caller walks a snapshot.
        /// If a COMException occurs partway through, the partial list is discarded and only the
        /// ExcelException reaches the caller.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
           List<IExcelPivotTable> enumerabletypelist = new List<IExcelPivotTable>();

           try
           {
                foreach (object item in vstoObject)
                {
                    enumerabletypelist.Add(new ExcelPivotTable((Microsoft.Office.Interop.Excel.PivotTable)item));
                }
           }
           catch (System.Runtime.InteropServices.COMException comEx)
           {
               throw new ExcelException(comEx);
           }
           return enumerabletypelist.GetEnumerator();
        }

        #endregion
    }
}
