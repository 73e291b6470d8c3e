// Stand-in for the .NET Framework's assembly registration tool (regasm.exe), which Mono does not ship. Installers find it
// in the runtime's folder (RuntimeEnvironment.GetRuntimeDirectory()). It registers the COM-visible classes of an
// assembly under HKEY_CLASSES_ROOT (CLSID\{guid}\InprocServer32 and the ProgId) or, with /unregister, removes them.
// Mono implements neither Marshal.IsTypeVisibleFromCom nor a generated GUID for a class without a Guid attribute, so the
// stand-in reads ComVisible itself and derives a GUID from the class and assembly names.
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
        foreach (Type type in assembly.GetExportedTypes().Where(IsVisibleFromCom))
        {
            string guid = ClassGuid(type).ToString("B").ToUpperInvariant(), clsid = "CLSID\\" + guid;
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
                prog.SetValue("", guid);
            }
        }
        if (!silent)
        {
            Console.WriteLine(unregister ? "Types un-registered successfully" : "Types registered successfully");
        }
        return 0;
    }

    /// <summary>A public class with a public default constructor, visible unless ComVisible(false) marks it or else its assembly.</summary>
    private static bool IsVisibleFromCom(Type type)
    {
        if (!type.IsClass || type.IsAbstract || type.IsGenericTypeDefinition || type.GetConstructor(Type.EmptyTypes) == null)
        {
            return false;
        }
        var visible = (ComVisibleAttribute)Attribute.GetCustomAttribute(type, typeof(ComVisibleAttribute), false)
            ?? (ComVisibleAttribute)Attribute.GetCustomAttribute(type.Assembly, typeof(ComVisibleAttribute));
        return visible == null || visible.Value;
    }

    /// <summary>The class's Guid attribute, or a GUID made from the class and assembly names (the same on every run).</summary>
    private static Guid ClassGuid(Type type)
    {
        if (type.GUID != Guid.Empty)
        {
            return type.GUID;
        }
        using (var md5 = System.Security.Cryptography.MD5.Create())
        {
            return new Guid(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(type.FullName + ", " + type.Assembly.GetName().Name)));
        }
    }
}
