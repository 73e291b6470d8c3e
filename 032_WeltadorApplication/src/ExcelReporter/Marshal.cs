namespace Weltador.Application.ExcelReporter
{
    /// <summary>
    /// Releases the Excel references of the report client. With Excel present they are COM objects
    /// and go to System.Runtime.InteropServices.Marshal as before; Excel's stand-in hands out plain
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
    }
}
