/*
 * Wraps one entry of a FormatConditions collection behind IExcelFormatCondition. The entry is held
 * as plain object, so AppliesTo is read by late binding through reflection instead of a typed
 * interop member. The resulting Range is then wrapped in ExcelRange. COMException is rethrown as
 * ExcelException throughout.
 */
using System;
using System.Reflection;

namespace Weltador.Application.Br.ExcelInterface.Vsto
{
    public class ExcelFormatCondition : IExcelFormatCondition
    {
        /// <summary>
        /// Typed as object because the FormatConditions indexer hands back its items as object, and
        /// ExcelFormatConditions passes that value straight in.
        /// </summary>
        private object vstoObject;

        public ExcelFormatCondition(object vstoObject)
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

        public IExcelRange AppliesTo
        {
            get
            {
                try
                {
                    // InvokeMember with GetProperty reads the property by name on whatever runtime
                    // type the entry has, so any condition object that exposes AppliesTo works. If
                    // the returned value is not a Range, the as cast gives null and ExcelRange
                    // receives null.
                    var valueMember = ContextObject.GetType().InvokeMember("AppliesTo", BindingFlags.GetProperty, null, ContextObject, null);
                    return new ExcelRange(valueMember as Microsoft.Office.Interop.Excel.Range);
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
            }
        }
    }
}
