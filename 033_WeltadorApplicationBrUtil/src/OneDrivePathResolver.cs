/*
 * Maps an http or https document URL to the file's local path inside a synced OneDrive folder,
 * using the account entries kept under the current user's registry. GetUserFolderPath is the entry
 * point and hands the URL to ResolveOneDrivePath. That method picks the account whose endpoint
 * hosts match the URL host, and MapSharePointUrlToLocalPath then rebuilds the path under that
 * account's user folder. When no mapping is found or anything throws, the caller gets the original
 * URL back.
 */
using System;
using Microsoft.Win32;
using System.IO;

namespace Weltador.Application.Br.Util
{
    public static class OneDrivePathResolver
    {
        private const string LibraryMarker = "/Documents/"; // SharePoint library root always named "Documents" in URL
        private const string RegKey = @"Software\Microsoft\OneDrive\Accounts";
        private const string SpoResourceIdKey = "SPOResourceId";
        private const string ServiceEndpointUriKey = "ServiceEndpointUri";
        private const string UserFolderKey = "UserFolder";

        public static string GetUserFolderPath(string fileUrl)
        {
            try
            {
                // Local paths, relative strings and other schemes such as file: are returned as
                // given, so any path can be passed through.
                if (!Uri.TryCreate(fileUrl, UriKind.Absolute, out Uri uri) ||
                    (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                {
                    return fileUrl;
                }

                var localPath = ResolveOneDrivePath(fileUrl);

                // A null or blank result, such as one from an account without a UserFolder value,
                // falls back to the URL.
                return string.IsNullOrWhiteSpace(localPath) ? fileUrl : localPath;
            }
            catch (Exception)
            {
                return fileUrl;
            }
        }

        /// <summary>
        /// Returns null for blank or non-absolute input, so an account that lacks a value never
        /// matches the URL host.
        /// </summary>
        private static string ExtractHostname(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
                return null;

            // If input is a full URL, convert to hostname
            if (Uri.TryCreate(input, UriKind.Absolute, out var uri))
                return uri.Host;

            return null;
        }

        private static string MapSharePointUrlToLocalPath(string sharePointUrl, string userFolder)
        {
            // 1. Extract the path portion of the SharePoint URL
            var uri = new Uri(sharePointUrl, UriKind.Absolute);
            var spPath = uri.AbsolutePath; // e.g. /personal/user_domain.com/Documents/MyTest/Test_Sample_Template.xlsx

            // 2. Strip anything up to & including "/Documents/"
            var markerIndex = spPath.IndexOf(LibraryMarker, StringComparison.OrdinalIgnoreCase);
            if (markerIndex < 0)
            {
                return userFolder;
            }

            // Example: "/personal/u/Documents/My%20Test/a.xlsx" with user folder "C:\Sync" yields
            // "My%20Test/a.xlsx", and on Windows that becomes "C:\Sync\My Test\a.xlsx". The marker
            // search ignores case and uses the first occurrence.
            var relPath = spPath.Substring(markerIndex + LibraryMarker.Length).TrimStart('/');
            if (relPath.Length == 0)
            {
                return userFolder;
            }

            // 3. Decode any URL-encoded chars (%20 → space, etc.)
            var decodedRel = Uri.UnescapeDataString(relPath).Replace('/', Path.DirectorySeparatorChar);

            // 4. Compose the final absolute path under sync root
            return Path.Combine(userFolder, decodedRel);
        }

        private static string ResolveOneDrivePath(string fileUrl)
        {
            var hostname = ExtractHostname(fileUrl);
            if (string.IsNullOrWhiteSpace(hostname))
                return null;

            using (var accountKey = Registry.CurrentUser.OpenSubKey(RegKey))
            {
                if (accountKey != null)
                {
                    foreach (var accName in accountKey.GetSubKeyNames())
                    {
                        using (var sub = accountKey.OpenSubKey(accName))
                        {
                            if (sub == null) continue;

                            var spoResourceId = sub.GetValue(SpoResourceIdKey)?.ToString();
                            var serviceUri = sub.GetValue(ServiceEndpointUriKey)?.ToString();
                            var userFolder = sub.GetValue(UserFolderKey)?.ToString();

                            // Both the service endpoint and the resource id must share the URL's
                            // host, ignoring case. The first matching account in GetSubKeyNames
                            // order wins; if none matches, the method returns null.
                            if (hostname.Equals(ExtractHostname(serviceUri), StringComparison.OrdinalIgnoreCase) &&
                                hostname.Equals(ExtractHostname(spoResourceId), StringComparison.OrdinalIgnoreCase))
                            {
                                return MapSharePointUrlToLocalPath(fileUrl, userFolder);
                            }
                        }
                    }
                }
            }

            return null;
        }
    }
}
