/*
 * Persists an MSAL user token cache to a file encrypted with DPAPI for the current Windows user,
 * so a sign-in survives restarts. EnableSerialization hooks both notifications into a cache: MSAL
 * calls BeforeAccess to load the file and AfterAccess to write it back when the contents changed.
 * CacheFilePath must be set before the cache is used; an empty path turns persistence off.
 * FileLock keeps reads and writes from overlapping across threads.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Identity.Client;

namespace Weltador.Application.Br.NonInteractiveApi
{
   /// <summary>
   /// Keeps the user token cache in a file protected for the current user, so a sign-in outlives
   /// the process.
   /// </summary>
   internal static class TokenCacheHelper
   {
      public static string CacheFilePath;
      public static Delegate MessageOutputDelegate;
      private static readonly object FileLock = new object();

      public static void EnableSerialization(ITokenCache tokenCache)
      {
         tokenCache.SetBeforeAccess(BeforeAccessNotification);
         tokenCache.SetAfterAccess(AfterAccessNotification);
      }

      private static void BeforeAccessNotification(TokenCacheNotificationArgs args)
      {
         lock (FileLock)
         {
            // With no path or no file yet, the cache is left as it is.
            if (string.IsNullOrEmpty(CacheFilePath) || !File.Exists(CacheFilePath))
               return;
            try
            {
               // The bytes are decrypted for the current user and then read in MSAL v3 format.
               args.TokenCache.DeserializeMsalV3(ProtectedData.Unprotect(File.ReadAllBytes(CacheFilePath), null, DataProtectionScope.CurrentUser));
            }
            catch (Exception ex)
            {
               // A file that cannot be decrypted or parsed is only reported; the delegate must
               // take one string argument.
               MessageOutputDelegate?.DynamicInvoke("Token cache could not be read: " + ex.Message);
            }
         }
      }

      private static void AfterAccessNotification(TokenCacheNotificationArgs args)
      {
         // Nothing is written unless MSAL reports a change and a path is set.
         if (!args.HasStateChanged || string.IsNullOrEmpty(CacheFilePath))
            return;
         lock (FileLock)
         {
            // The whole file is replaced with the newly encrypted cache.
            File.WriteAllBytes(CacheFilePath, ProtectedData.Protect(args.TokenCache.SerializeMsalV3(), null, DataProtectionScope.CurrentUser));
         }
      }
   }
}
