// Stand-in for the Windows Installer's custom-action host, working as the .NET Framework's installutil.exe does: Mono's
// installutil (/usr/lib/mono/4.5/installutil.exe) gives installers no Context, so no parameters, and keeps no saved state.
// Usage: InstallUtil.exe [/u] [/name=value ...] assembly.dll
//   Each [RunInstaller(true)] Installer of the assembly gets a Context holding the /name=value parameters. Install runs
//   Install then Commit, or Rollback when Install throws; the saved state goes to <assembly>.InstallState and is handed
//   back to Uninstall (/u), which deletes the file afterwards.
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

public static class InstallUtil
{
    public static int Main(string[] args)
    {
        bool uninstall = args.Any(a => a.Equals("/u", StringComparison.OrdinalIgnoreCase) || a.Equals("/uninstall", StringComparison.OrdinalIgnoreCase));
        // On Linux a path starts with '/' as an option does: the assembly is the argument that names a file.
        string path = args.LastOrDefault(a => !a.Contains("=") && File.Exists(a));
        if (path == null)
        {
            Console.Error.WriteLine("Usage: InstallUtil.exe [/u] [/name=value ...] assembly.dll");
            return 2;
        }
        string stateFile = Path.ChangeExtension(Path.GetFullPath(path), ".InstallState");
        // The parameters keep their values as given and are named without their '/' or '-', as the .NET Framework's
        // InstallContext parses them (Mono's keeps the '/' in the name and lower-cases the value).
        string[] options = args.Where(a => a != path && (a.StartsWith("/") || a.StartsWith("-"))).Select(a => a.Substring(1)).ToArray();
        Hashtable states = uninstall && File.Exists(stateFile) ? Load(stateFile) : new Hashtable();
        var installers = Assembly.LoadFrom(Path.GetFullPath(path)).GetTypes()
            .Where(t => typeof(Installer).IsAssignableFrom(t) && !t.IsAbstract
                && t.GetCustomAttributes(typeof(RunInstallerAttribute), false).Cast<RunInstallerAttribute>().Any(r => r.RunInstaller))
            .ToList();
        foreach (Type type in installers)
        {
            var installer = (Installer)Activator.CreateInstance(type);
            installer.Context = new InstallContext();
            foreach (string option in options)
            {
                int eq = option.IndexOf('=');
                installer.Context.Parameters[eq < 0 ? option : option.Substring(0, eq)] = eq < 0 ? "true" : option.Substring(eq + 1);
            }
            var state = (states[type.FullName] as Hashtable) ?? new Hashtable();
            states[type.FullName] = state;
            try
            {
                if (uninstall)
                {
                    installer.Uninstall(state);
                    continue;
                }
                try
                {
                    installer.Install(state);
                }
                catch (Exception ex)
                {
                    Write(type, ex);
                    Console.Error.WriteLine("An exception occurred during the Install phase; the Rollback phase runs.");
                    installer.Rollback(state);
                    return 1;
                }
                installer.Commit(state);
            }
            catch (Exception ex)
            {
                Write(type, ex);
                return 1;
            }
        }
        if (uninstall)
        {
            File.Delete(stateFile);
        }
        else
        {
            using (var file = File.Create(stateFile))
            {
                new BinaryFormatter().Serialize(file, states);
            }
        }
        Console.WriteLine("The " + (uninstall ? "Uninstall" : "Install") + " phase completed successfully (" + installers.Count + " installer(s)).");
        return 0;
    }

    private static void Write(Type type, Exception ex)
    {
        for (Exception e = ex; e != null; e = e.InnerException)
        {
            Console.Error.WriteLine(type.FullName + ": " + e.GetType().Name + ": " + e.Message);
        }
    }

    private static Hashtable Load(string stateFile)
    {
        using (var file = File.OpenRead(stateFile))
        {
            return (Hashtable)new BinaryFormatter().Deserialize(file);
        }
    }
}
