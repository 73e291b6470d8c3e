/*
 * Wraps an Excel Interior object behind IExcelInterior, chiefly to read and set its colour index.
 * ColorIndex converts between Excel's value and the program's own XlColorIndex enumeration through
 * EnumUtil in both directions, so callers of that property work only with the program's
 * enumeration. Each member forwards to the held interop Interior and rethrows COMException as
 * ExcelException.
 */
namespace Weltador.Application.Br.ExcelInterface.Vsto
{
    public class ExcelInterior : IExcelInterior
    {
        /// <summary>
        /// Set only by the constructor; every member forwards to it.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Interior vstoObject = null;

        public ExcelInterior(Microsoft.Office.Interop.Excel.Interior vstoInterior)
        {
            try
            {
                vstoObject = vstoInterior;
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                throw new ExcelException(comEx);
            }
        }

        public Weltador.Application.Br.ExcelInterface.Enumerations.XlColorIndex ColorIndex
        {
            get
            {
                try
                {
                    // The raw Excel value is passed to EnumUtil.ToInterfaceXlColorIndex, and the
                    // result is cast to the program's enumeration. The setter runs the reverse
                    // mapping with ToVstoXlColorIndex, so a value read here and written back goes
                    // through both conversions.
                    return (Weltador.Application.Br.ExcelInterface.Enumerations.XlColorIndex)Weltador.Application.Br.ExcelInterface.Vsto.Enumerations.EnumUtil.ToInterfaceXlColorIndex(vstoObject.ColorIndex);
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
                    vstoObject.ColorIndex = Weltador.Application.Br.ExcelInterface.Vsto.Enumerations.EnumUtil.ToVstoXlColorIndex(value);
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new ExcelException(comEx);
                }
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
    }
}
