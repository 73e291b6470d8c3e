namespace Weltador.Application.ExcelReporter
{
    /// <summary>
    /// Releases the Excel references of the report client the way 031's wrappers do: COM objects
    /// (Excel present) go to System.Runtime.InteropServices.Marshal as before; Excel's stand-in hands
    /// out plain objects, which hold no COM reference to release.
    /// </summary>
    internal static class Marshal
    {
        public static int ReleaseComObject(object o)
        {
            return Weltador.Application.Br.ExcelInterface.Vsto.ExcelUtilVsto.ReleaseComObject(o);
        }
    }
}
