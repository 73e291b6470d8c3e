/*
 * Wraps an Excel interop Shapes collection, giving its count and single shapes as ExcelShape
 * wrappers. ContextObject returns the raw collection, and IsComObject and ReleaseComObject
 * delegate to ExcelUtilVsto. COM errors from the interop calls are rethrown as ExcelException.
 */
using System;

using VSTOApps = Microsoft.Office.Interop.Excel;

namespace Weltador.Application.Br.ExcelInterface.Vsto
{
    class ExcelShapes : IExcelShapes
    {
        private VSTOApps.Shapes vstoObject;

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

        public ExcelShapes(VSTOApps.Shapes shapes)
        {
            try
            {
                vstoObject = shapes;
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                throw new ExcelException(ex);
            }
        }

        /// <summary>
        /// Asks Excel on each read, so shapes added to or deleted from the workbook show up at
        /// once.
        /// </summary>
        public int Count
        {
            get
            {
                try
                {
                    return vstoObject.Count;
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    throw new ExcelException(ex);
                }
            }
        }

        /// <summary>
        /// Passes Index straight to the interop Item, which accepts a 1-based position or a shape
        /// name, and wraps the result in a new ExcelShape on every call. Releasing that shape's COM
        /// object is left to the caller.
        /// </summary>
        public IExcelShape Item(Object Index)
        {
            try
            {
                return new ExcelShape(vstoObject.Item(Index));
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
    }
}
