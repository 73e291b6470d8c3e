// Stand-in for the .NET Framework's assembly registration tool (regasm.exe), which Mono does not ship. Installers find it
// in the runtime's folder (RuntimeEnvironment.GetRuntimeDirectory()). It registers the COM-visible classes of an
// assembly under HKEY_CLASSES_ROOT (CLSID\{guid}\InprocServer32 and the ProgId) or, with /unregister, removes them.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

internal static class Regasm
{
    private static int Main(string[] args)
    {
        bool silent = args.Contains("/silent"), codebase = args.Contains("/codebase"), unregister = args.Contains("/unregister");
        string file = args.FirstOrDefault(a => !a.StartsWith("/"));
        if (file == null || !File.Exists(file))
        {
            Console.Error.WriteLine("RegAsm : error RA0000 : Unable to locate input assembly '" + file + "' or one of its dependencies.");
            return 100;
        }
        Assembly assembly = Assembly.LoadFrom(Path.GetFullPath(file));
        foreach (Type type in assembly.GetExportedTypes().Where(t => t.IsClass && !t.IsAbstract && Marshal.IsTypeVisibleFromCom(t)))
        {
            string clsid = "CLSID\\" + Marshal.GenerateGuidForType(type).ToString("B").ToUpperInvariant();
            string progId = Marshal.GenerateProgIdForType(type);
            if (unregister)
            {
                Registry.ClassesRoot.DeleteSubKeyTree(clsid, false);
                Registry.ClassesRoot.DeleteSubKeyTree(progId, false);
                continue;
            }
            using (RegistryKey server = Registry.ClassesRoot.CreateSubKey(clsid + "\\InprocServer32"))
            {
                server.SetValue("", "mscoree.dll");
                server.SetValue("Class", type.FullName);
                server.SetValue("Assembly", assembly.FullName);
                if (codebase)
                {
                    server.SetValue("CodeBase", new Uri(assembly.Location).AbsoluteUri);
                }
            }
            using (RegistryKey prog = Registry.ClassesRoot.CreateSubKey(progId + "\\CLSID"))
            {
                prog.SetValue("", Marshal.GenerateGuidForType(type).ToString("B").ToUpperInvariant());
            }
        }
        if (!silent)
        {
            Console.WriteLine(unregister ? "Types un-registered successfully" : "Types registered successfully");
        }
        return 0;
    }
}
