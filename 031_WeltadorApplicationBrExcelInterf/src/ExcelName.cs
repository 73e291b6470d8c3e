/*
 * Wraps a single Excel defined name behind IExcelName. Most members forward to the interop Name
 * and rethrow COMException as ExcelException, and RefersToRange also wraps its target in
 * ExcelRange. IsWorkSheetScope and LocalSheetName instead parse the name text, treating '!' as the
 * separator between a sheet name and the local name. These two have no try block, so a COM error
 * from them reaches the caller as COMException.
 */
using System;


namespace Weltador.Application.Br.ExcelInterface.Vsto
{
    public class ExcelName : IExcelName
    {
        private Microsoft.Office.Interop.Excel.Name vstoObject = null;

        public ExcelName(Microsoft.Office.Interop.Excel.Name vstoName)
        {
            try
            {
                vstoObject = vstoName;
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
        /// Removes the name through the interop Delete. The wrapper still holds the same interop
        /// reference after the call.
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

    

        public string Name
        {
            get
            {
                try
                {
                    return vstoObject.Name;
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        /// <summary>
        /// RefersTo, RefersToR1C1Local and RefersToLocal return the definition as object, unchanged
        /// from the interop property, so callers cast or convert the value themselves.
        /// </summary>
        public object RefersTo
        {
            get
            {
                try
                {
                    return vstoObject.RefersTo;
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

      
        public object RefersToR1C1Local
        {
            get
            {
                try
                {
                    return vstoObject.RefersToR1C1Local;
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

 
        /// <summary>
        /// A new ExcelRange is built on each read, around the range Excel reports for the name.
        /// </summary>
        public IExcelRange RefersToRange
        {
            get
            {
                try
                {
                    return new ExcelRange(vstoObject.RefersToRange);
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }


        public object RefersToLocal
        {
            get
            {
                try
                {
                    return vstoObject.RefersToLocal;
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
                    vstoObject.RefersToLocal = value;
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }

        /// <summary>
        /// The test is only whether the name text contains '!'. For example, Sheet1!Total gives
        /// true and Total gives false.
        /// </summary>
        public bool IsWorkSheetScope
        {
            get
            {
                return vstoObject.Name.Contains("!");
            }
        }
        public string LocalSheetName
        {
            get
            {
                // Precondition: the name must contain '!', as IsWorkSheetScope checks; otherwise
                // IndexOf returns -1 and Substring throws ArgumentOutOfRangeException. For 'Sheet
                // 1'!Total, the text before '!' is 'Sheet 1' with its quotes, and Trim strips
                // leading and trailing quote characters to give Sheet 1. Doubled quotes inside
                // stay doubled, so 'Bob''s'!X gives Bob''s.
                return vstoObject.Name.Substring(0, vstoObject.Name.IndexOf('!')).Trim(new char[] { '\'' });              
            }
            set
            {}
        }

        public string NameLocal
        {
            get
            {
                try
                {
                    return vstoObject.NameLocal;
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }
    }
}
