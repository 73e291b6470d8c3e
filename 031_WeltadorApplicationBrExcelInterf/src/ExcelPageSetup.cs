/*
 * Wraps an Excel PageSetup behind IExcelPageSetup, exposing as strings the print area and the rows
 * and columns repeated on each printed page. Every getter and setter forwards directly to the
 * interop PageSetup and rethrows COMException as ExcelException. None of them parse or check the
 * range text, so whatever a caller supplies is judged by Excel alone.
 */
namespace Weltador.Application.Br.ExcelInterface.Vsto
{
    public class ExcelPageSetup : IExcelPageSetup
    {
        /// <summary>
        /// Assigned only in the constructor; ContextObject hands out this same reference.
        /// </summary>
        private Microsoft.Office.Interop.Excel.PageSetup vstoObject = null;

        public ExcelPageSetup(Microsoft.Office.Interop.Excel.PageSetup pageSetup)
        {
            try
            {
                vstoObject = pageSetup;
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
        /// Delegates to ExcelUtilVsto, returns its result unchanged and leaves the field as it was.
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
        /// The range text passes through in both directions untouched. Building a valid reference
        /// is left to the caller, and checking it is left to Excel.
        /// </summary>
        public string PrintArea
        {
            get
            {
                try
                {
                    return vstoObject.PrintArea;
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
            set
            {
                try
                {
                    vstoObject.PrintArea = value;
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        /// <summary>
        /// Columns repeated at the left of each printed page, passed through in both directions as
        /// Excel's range text.
        /// </summary>
        public string PrintTitleColumns
        {
            get
            {
                try
                {
                    return vstoObject.PrintTitleColumns;
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
            set
            {
                try
                {
                    vstoObject.PrintTitleColumns = value;
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        /// <summary>
        /// Rows repeated at the top of each printed page; as with PrintTitleColumns, the text is
        /// forwarded unchanged.
        /// </summary>
        public string PrintTitleRows
        {
            get
            {
                try
                {
                    return vstoObject.PrintTitleRows;
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
            set
            {
                try
                {
                    vstoObject.PrintTitleRows = value;
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }
    }
}
