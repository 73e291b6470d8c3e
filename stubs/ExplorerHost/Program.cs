// Stand-in for the Explorer client program that hosts feature pages (not in the code base): it logs
// on to the application server, creates the application object and an explorer window, shows one
// feature page in it and, when the user asked for it at log-on, the Debug Console.
//
// Start (the application server stand-in running on 127.0.0.1:8765 with user alice:secret):
//   MONO_IOMAP=all xvfb-run -a mono stubs/ExplorerHost/bin/Debug/ExplorerHost.exe server=http://127.0.0.1:8765/ user=alice:secret [feature="Namespace.Type, Assembly"] [debugconsole]
// The page shown by default is the example data page (ExampleFeature.cs).
// Without user= the log-on dialog (012) asks for the user; its debug console switch starts the console.
using System;
using System.Windows.Forms;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Interactive;
using Weltador.Elredor.Diagnostics;
using Weltador.Elredor.Feature;

namespace Weltador.Stubs.ExplorerHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            string server = "http://127.0.0.1:8765/", user = null, featureType = "Weltador.Stubs.ExplorerHost.ExampleFeature";
            bool debugConsole = false;
            foreach (string arg in args)
            {
                int eq = arg.IndexOf('=');
                string name = eq < 0 ? arg : arg.Substring(0, eq), value = eq < 0 ? "" : arg.Substring(eq + 1);
                switch (name.ToLowerInvariant())
                {
                    case "server": server = value; break;
                    case "user": user = value; break;
                    case "feature": featureType = value; break;
                    case "debugconsole": debugConsole = true; break;
                    default:
                        Console.Error.WriteLine("usage: ExplorerHost.exe server=URL user=NAME:PASSWORD [feature=\"Type, Assembly\"] [debugconsole]");
                        return 2;
                }
            }

            System.Windows.Forms.Application.EnableVisualStyles();
            ElredorConnection connection = new ElredorConnection(server);
            if (user != null)
            {
                int colon = user.IndexOf(':');
                connection.SetCredentials(colon < 0 ? user : user.Substring(0, colon), colon < 0 ? "" : user.Substring(colon + 1));
            }
            else
            {
                using (ElredorLoginDialog login = new ElredorLoginDialog(connection))
                {
                    if (login.ShowDialog(new ElredorLoginCredentials(), false) != DialogResult.OK || !login.Authenticated)
                        return 1;
                    debugConsole = login.StartDebugConsole;
                }
            }

            HostApplication application = new HostApplication(connection);
            if (debugConsole && ElredorDebugMonitor.IsDebugMonitorEnabledInSettings)
                ElredorDebugMonitor.StartDebugMonitor(connection, null);
            try
            {
                HostExplorer explorer = application.CreateExplorer();
                IElredorFeature feature = (IElredorFeature)Activator.CreateInstance(Type.GetType(featureType, true));
                explorer.Shown += delegate { if (!explorer.Open(feature)) explorer.Close(); };
                System.Windows.Forms.Application.Run(explorer);
            }
            finally
            {
                ElredorDebugMonitor.StopDebugMonitor();
            }
            return 0;
        }
    }
}
