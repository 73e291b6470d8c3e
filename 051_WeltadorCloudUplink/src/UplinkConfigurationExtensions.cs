using System;
using Weltador.Cloud.Utils;

namespace Weltador.Cloud.Uplink
{
    public static class UplinkConfigurationExtensions
    {
        /// <summary>
        /// FtsServerURL may be relative to the application server; null when AppServerURL is no absolute URL.
        /// </summary>
        public static FtsClient CreateFtsClient(this IUplinkConfiguration configuration)
        {
            Uri appServer;
            if (configuration.FtsServerURL == null || !Uri.TryCreate(configuration.AppServerURL, UriKind.Absolute, out appServer))
                return null;
            return new FtsClient(new Uri(appServer, configuration.FtsServerURL), (FtsOption)configuration.FtsOptions, configuration.FtsTimeout);
        }

        public static bool PingApplicationServer(this IUplinkConfiguration configuration, out string message)
        {
            return ApplicationServerUtils.PingApplicationServer(configuration.AppServerURL.TrimEnd('/'), out message);
        }

        /// <summary>
        /// The user that registers the uplink with the application server; the configuration holds it encrypted with the
        /// server certificate (EncryptionUtils.EncryptStringWithTASCert). Null when none is configured.
        /// </summary>
        public static string WeltadorUser(this IUplinkMinimal configuration)
        {
            return Decode(configuration.EncodedWeltadorUserForPushRegister);
        }

        public static string WeltadorPassword(this IUplinkMinimal configuration)
        {
            return Decode(configuration.EncodedWeltadorPasswordForPushRegister);
        }

        /// <summary>
        /// The URL the cloud calls: ExternalUplinkURL when set (the uplink behind a proxy), else UplinkURL.
        /// </summary>
        public static string GetExternalUrl(this IUplinkMinimal configuration)
        {
            return String.IsNullOrEmpty(configuration.ExternalUplinkURL) ? configuration.UplinkURL : configuration.ExternalUplinkURL;
        }

        private static string Decode(string encoded)
        {
            return String.IsNullOrEmpty(encoded) ? null : EncryptionUtils.DecryptStringWithTASCert(encoded);
        }
    }
}
