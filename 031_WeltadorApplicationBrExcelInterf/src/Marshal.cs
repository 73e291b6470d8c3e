namespace Weltador.Application.Br.ExcelInterface.Vsto
{
    /// <summary>
    /// Releases the Excel references of the wrappers. With Excel present they are COM objects and
    /// go to System.Runtime.InteropServices.Marshal as before; Excel's stand-in hands out plain
    /// objects, which hold no COM reference to release.
    /// </summary>
    internal static class Marshal
    {
        public static int ReleaseComObject(object o)
        {
            if (System.Runtime.InteropServices.Marshal.IsComObject(o))
                return System.Runtime.InteropServices.Marshal.ReleaseComObject(o);
            return 0;
        }

        public static int FinalReleaseComObject(object o)
        {
            if (System.Runtime.InteropServices.Marshal.IsComObject(o))
                return System.Runtime.InteropServices.Marshal.FinalReleaseComObject(o);
            return 0;
        }

        public static bool IsComObject(object o)
        {
            return System.Runtime.InteropServices.Marshal.IsComObject(o);
        }
    }
}
