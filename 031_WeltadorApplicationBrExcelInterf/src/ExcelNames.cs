/*
 * Wraps an Excel Names collection behind IExcelNames. Item and the two-argument Add forward to the
 * interop collection, fill the unused optional COM arguments with Type.Missing, and wrap each
 * result in a new ExcelName. A third Add overload builds a sheet-scoped name from a worksheet and
 * delegates to the two-argument Add. Both enumerators copy the collection into a list of ExcelName
 * wrappers. COM failures inside the try blocks are rethrown as ExcelException.
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace Weltador.Application.Br.ExcelInterface.Vsto
{
    public class ExcelNames : IExcelNames
    {
        private Microsoft.Office.Interop.Excel.Names vstoObject = null;

        public ExcelNames(Microsoft.Office.Interop.Excel.Names vstoNames)
        {
            try
            {
                vstoObject = vstoNames;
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

        public IExcelName Item(string index)
        {
            try
            {
                // The string is passed as the Index argument, so the lookup is by name. The other
                // two lookup arguments are left as Type.Missing so that Excel applies its
                // defaults.
                return new ExcelName(vstoObject.Item(index, Type.Missing, Type.Missing));
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }

    
        public IExcelName Add(string name, string refersTo)
        {
            try
            {
                // Only the name and its RefersTo text are supplied. The other nine optional
                // arguments of the interop Add are Type.Missing, so Excel uses its defaults for
                // them.
                return new ExcelName(vstoObject.Add(name, refersTo, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing));
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }


        /// <summary>
        /// The name is given the worksheet's quoted name as its prefix, which makes it a name of
        /// that sheet's scope.
        /// </summary>
        public IExcelName Add(string name, string refersTo, IExcelWorksheet workSheet)
        {
            // Quotes inside the sheet name are doubled before the whole sheet name is wrapped in
            // quotes. Sheet Bob's with name Total gives 'Bob''s'!Total, and Sheet1 gives
            // 'Sheet1'!Total.
            return Add("'" + workSheet.Name.Replace("'", "''") + "'!" + name, refersTo);
        }

        /// <summary>
        /// Implements the generic interface explicitly so that the public non-generic GetEnumerator
        /// can keep the plain name. The whole collection is walked up front, so COM errors surface
        /// at this call and the returned enumerator does not follow later changes.
        /// </summary>
        IEnumerator<IExcelName> IEnumerable<IExcelName>.GetEnumerator()
        {
            List<IExcelName> list = new List<IExcelName>();
            try
            {
                foreach (Microsoft.Office.Interop.Excel.Name item in vstoObject)
                {
                    list.Add(new ExcelName(item));
                }
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                throw new ExcelException(comEx);
            }
            return list.GetEnumerator();
        }

        /// <summary>
        /// Yields the same ExcelName wrappers as the generic version, typed as object.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            List<IExcelName> list = new List<IExcelName>();
            try
            {
                foreach (Microsoft.Office.Interop.Excel.Name item in vstoObject)
                {
                    list.Add(new ExcelName(item));
                }
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                throw new ExcelException(comEx);
            }
            return list.GetEnumerator();
        }
    }
}
