/*
 * Gives callers one object for device-code sign-in and OneDrive file work. The constructor stores
 * the cache path and message delegate in the static TokenCacheHelper, then builds one token helper
 * and passes that same helper, the delegate and the retry settings to the OneDriveWorker. Failures
 * in StoreAndDownloadFiles are printed and returned as false, while DeleteFiles lets exceptions
 * reach the caller.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;


namespace Weltador.Application.Br.NonInteractiveApi
{
   public class CloudExecutor
   {


      internal PublicClientAppUsingDeviceCode TokenAcquisitionHelper;
      internal OneDriveWorker OneDriveWorker;
      internal Delegate MessageOutputDelegate;
      internal string CredentialCachePath;
      /// <summary>
      /// Default used when the constructor gets a retry count of zero or less.
      /// </summary>
      internal int RetryCount = 1 ;
      internal int RetryIntervalMilliseconds = 1000;

      public CloudExecutor(string clientId, string authority, string[] scopes, Delegate messageOutputDelegate,
         string credentialCachePath, int retryCount, int retryIntervalMilliseconds)
      {
         CredentialCachePath = credentialCachePath;
         // These members are static, so every executor shares the values set by whichever instance
         // was constructed last.
         TokenCacheHelper.CacheFilePath = CredentialCachePath;
         TokenCacheHelper.MessageOutputDelegate = messageOutputDelegate;

         TokenAcquisitionHelper = new PublicClientAppUsingDeviceCode(clientId, authority, scopes, messageOutputDelegate);
         // Values of zero or less keep the defaults: retryCount 0 leaves 1, and an interval of -5
         // leaves 1000.
         if (retryCount > 0)
         { 
            RetryCount = retryCount; 
         }
         if (retryIntervalMilliseconds > 0)
         { 
            RetryIntervalMilliseconds = retryIntervalMilliseconds; 
         }
        // Built after both retry checks, so the worker receives the effective values, not the raw
        // arguments.
        OneDriveWorker = new OneDriveWorker(TokenAcquisitionHelper, messageOutputDelegate, RetryCount,RetryIntervalMilliseconds);
         MessageOutputDelegate = messageOutputDelegate;
      }

      public bool TokenExistsInCache()
      {
         TokenAcquisitionHelper.AcquireAuthenticationTokenFromCache();
         // True only if the cache lookup left a result with an access token that is not blank.
         return TokenAcquisitionHelper.AuthenticationResult != null && !string.IsNullOrWhiteSpace(TokenAcquisitionHelper.AuthenticationResult.AccessToken);
      }

      public void AcquireTokensUsingDeviceCode()
      {
         TokenAcquisitionHelper.AcquireAuthenticationTokenFromCacheOrToken();
      }

      public async Task<bool> StoreAndDownloadFiles(string resultKey, string filePath, string fileName,
         string firstSheetName, bool downloadPdf, string exportFilePath, string exportFilePdfPath, string additionalFolderName,
         Delegate messageOutputDelegateForReport = null)
      {
         // Any exception becomes false, with its message and stack trace sent to both delegates.
         try
         {
            return await OneDriveWorker.StoreAndDownloadFiles(resultKey, filePath, fileName, firstSheetName, downloadPdf, exportFilePath, exportFilePdfPath, additionalFolderName, messageOutputDelegateForReport);
         }
         catch (Exception ex)
         {
            PrintMessage(ex.Message, messageOutputDelegateForReport);
            PrintMessage(ex.StackTrace, messageOutputDelegateForReport);

            // For an HTTP error, the server's response body, read as UTF-8, is printed in place of
            // the inner exception's message. If reading it fails, that message is printed instead.
            if (ex.InnerException is System.Net.WebException webEx)
            {
               if (webEx.Response is System.Net.HttpWebResponse httpWebResponse)
               {
                  using (var stream = httpWebResponse.GetResponseStream())
                  {
                     string response = ex.InnerException.Message;
                     try
                     {
                        response = new System.IO.StreamReader(stream, System.Text.Encoding.UTF8).ReadToEnd();
                     }
                     catch (Exception)
                     {
                        // would't print the response details :)
                     }
                     PrintMessage(response, messageOutputDelegateForReport);
                  }
               }
            }
            return false;
         }
      }

      public async Task<bool> DeleteFiles(DateTime modifiedBefore, string additionalFolder)
      {
         // Unlike the upload path, exceptions are not caught here.
         return await OneDriveWorker.DeleteFiles(modifiedBefore, additionalFolder);
      }


      public void SignOut()
      {
         TokenAcquisitionHelper.SignOut();
      }

      /// <summary>
      /// DynamicInvoke passes the message as the only argument, so each delegate must accept a
      /// single string parameter.
      /// </summary>
      void PrintMessage(string message, Delegate messageOutputDelegateForReport = null)
      {
         if (MessageOutputDelegate != null)
         {
            MessageOutputDelegate.DynamicInvoke(message);
         }
         if (messageOutputDelegateForReport != null)
         {
            messageOutputDelegateForReport.DynamicInvoke(message);
         }
      }
   }
}
