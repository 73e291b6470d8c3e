using System.Runtime.InteropServices;

namespace Weltador.Application.Br.ExcelInterface.Vsto
{
    /// <summary>
    /// Thin static pass-through to Marshal so that every wrapper releases and tests COM objects the
    /// same way.
    /// </summary>
    public class ExcelUtilVsto
    {
        /// <summary>
        /// Passing an object that is not a COM object throws ArgumentException, which the wrappers
        /// do not catch.
        /// </summary>
        public static int ReleaseComObject(object o)
        {
            return Marshal.ReleaseComObject(o);
        }

        public static bool IsComObject(object o)
        {
            return Marshal.IsComObject(o);
        }
    }
}
