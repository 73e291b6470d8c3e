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
        /// Goes through this assembly's Marshal: an object that is not a COM object holds nothing to
        /// release and gives 0.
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
