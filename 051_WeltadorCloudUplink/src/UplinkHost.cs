/*
 * Starts the uplink: builds a Server from settings and, in order, pings the application server,
 * initializes the uplink with WELTADOR Cloud (disposing the server and throwing if that fails) and
 * initializes the application server. Only then is the one Server instance hosted as a WCF
 * singleton that serves IUplinkInterface over a streamed basic HTTP binding at UplinkURL. Settings
 * come from appSettings, with name=value command-line arguments taking precedence, and empty
 * values count as absent. Main runs until Enter is pressed, then closes the host before disposing
 * the server.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Threading;
using Weltador.Cloud.ObjectModel;
using Weltador.Cloud.Uplink.Interface;

namespace Weltador.Cloud.Uplink
{
    /// <summary>
    /// Start of the relay (its Windows service host is not in the code base): reads the configuration (appSettings,
    /// overridden by name=value arguments), authenticates with WELTADOR Cloud, registers with the application server
    /// and serves IUplinkInterface at UplinkURL.
    /// </summary>
    public static class UplinkHost
    {
        public static void Main(string[] args)
        {
            ServiceHost host = Start(args);
            Console.WriteLine("Uplink serving at " + host.BaseAddresses[0] + "; press Enter to stop.");
            // ReadLine returns null when standard input is closed or redirected from an empty
            // source; the host then serves until the process is ended instead of stopping at once.
            if (Console.ReadLine() == null)
                Thread.Sleep(Timeout.Infinite);
            // Closing the host first stops new calls from reaching the server before it is
            // disposed.
            host.Close();
            ((Server)host.SingletonInstance).Dispose();
        }

        /// <summary>
        /// Starts the relay with the settings of the configuration file, overridden by name=value arguments.
        /// </summary>
        public static ServiceHost Start(params string[] args)
        {
            return Start(new UplinkSettings(args));
        }

        public static ServiceHost Start(IUplinkConfiguration configuration)
        {
            Server server = Server.Create(configuration);
            server.PingApplicationServer(null);
            // A false result means the uplink did not come up with WELTADOR Cloud, so the already
            // created server is disposed before throwing and no host is opened.
            if (!server.InitializeUplink())
            {
                server.Dispose();
                throw new InvalidOperationException("The uplink could not authenticate with WELTADOR Cloud at " + configuration.WELTADORCloudDownlinkURL);
            }
            server.InitializeApplicationServer(null);

            // Passing the server object makes every call use this one instance; with the
            // concurrency mode set below, calls may run on it in parallel.
            ServiceHost host = new ServiceHost(server, new Uri(configuration.UplinkURL));
            ServiceBehaviorAttribute behavior = host.Description.Behaviors.Find<ServiceBehaviorAttribute>();
            behavior.InstanceContextMode = InstanceContextMode.Single;
            behavior.ConcurrencyMode = ConcurrencyMode.Multiple;
            // A setting that is 0, missing or not a number keeps WCF's default throttling.
            if (configuration.MaxConcurrentCalls > 0)
                host.Description.Behaviors.Add(new ServiceThrottlingBehavior { MaxConcurrentCalls = configuration.MaxConcurrentCalls });
            host.AddServiceEndpoint(typeof(IUplinkInterface), CreateBinding(), "");
            host.Open();
            return host;
        }

        /// <summary>
        /// The binding of IUplinkInterface, for the host and its callers: SOAP over HTTP, files and scripts streamed.
        /// </summary>
        public static Binding CreateBinding()
        {
            // Streamed transfer with int.MaxValue limits lets large files and scripts pass without
            // being buffered or cut off by the default quotas.
            BasicHttpBinding binding = new BasicHttpBinding { TransferMode = TransferMode.Streamed, MaxReceivedMessageSize = int.MaxValue };
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            return binding;
        }

        private sealed class UplinkSettings : IUplinkConfiguration
        {
            /// <summary>
            /// Keys compare case-insensitively, so an argument like maxconcurrentcalls=16 overrides
            /// the appSettings key MaxConcurrentCalls.
            /// </summary>
            private readonly Dictionary<string, string> mValues = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            public UplinkSettings(string[] args)
            {
                // appSettings are loaded first so that arguments, applied after, replace them.
                foreach (string key in ConfigurationManager.AppSettings.AllKeys)
                    mValues[key] = ConfigurationManager.AppSettings[key];
                foreach (string arg in args)
                {
                    int at = arg.IndexOf('=');
                    // Splits at the first '=', e.g. MaxConcurrentCalls=16 gives at 18, key
                    // MaxConcurrentCalls and value 16; arguments with no '=' or starting with '='
                    // are skipped, and a value may itself contain '='.
                    if (at > 0)
                        mValues[arg.Substring(0, at)] = arg.Substring(at + 1);
                }
            }

            private string Get(string name)
            {
                string value;
                // Missing and empty values both come back as null, so an empty entry cannot
                // override a default.
                return mValues.TryGetValue(name, out value) && value.Length > 0 ? value : null;
            }

            private int GetInt(string name)
            {
                int value;
                // int.TryParse fails on null or non-numeric text, so a missing or malformed number
                // reads as 0.
                return int.TryParse(Get(name), out value) ? value : 0;
            }

            public string SystemID { get { return Get("SystemID"); } }
            public string SystemName { get { return Get("SystemName"); } }
            public string AppServerURL { get { return Get("AppServerURL"); } }
            public string KeyContainerName { get { return Get("KeyContainerName"); } }
            public string WELTADORCloudDownlinkURL { get { return Get("WELTADORCloudDownlinkURL"); } }
            public ApplicationVersion ApplicationVersion { get { return new ApplicationVersion(Get("ApplicationVersion")); } }
            public string UplinkURL { get { return Get("UplinkURL"); } }
            public string ExternalUplinkURL { get { return Get("ExternalUplinkURL"); } }
            public int MaxConcurrentCalls { get { return GetInt("MaxConcurrentCalls"); } }
            public string EncodedWeltadorUserForPushRegister { get { return Get("EncodedWeltadorUserForPushRegister"); } }
            public string EncodedWeltadorPasswordForPushRegister { get { return Get("EncodedWeltadorPasswordForPushRegister"); } }
            /// <summary>
            /// RelativeOrAbsolute accepts a relative value as well as a full URL; an absent setting
            /// gives null.
            /// </summary>
            public Uri FtsServerURL { get { return Get("FtsServerURL") == null ? null : new Uri(Get("FtsServerURL"), UriKind.RelativeOrAbsolute); } }
            public int FtsOptions { get { return GetInt("FtsOptions"); } }
            public int FtsTimeout { get { return GetInt("FtsTimeout"); } }
        }
    }
}
