/*
 * Uploads a local workbook to a OneDrive folder through Microsoft Graph, sends a one-cell update
 * to A1 of a named worksheet, and then downloads the workbook, plus an optional PDF conversion, to
 * local paths; it also deletes older files from that folder. StoreAndDownloadFiles runs the chain:
 * GetBrFolderJs finds or creates the folder, StoreExcelFileJs creates or reuses the file entry and
 * uploads it in fragments, and DownloadFilesJs edits the range and streams the results to disk.
 * Every HTTP call goes through InitAuthRequest, which attaches a bearer token read from the token
 * cache for each request, and then through RetryGetResponse. The static BrFolderId and
 * _brFolderIdPath cache the resolved folder id across instances. AdditionalFolder and BrFolderPath
 * are per-instance fields that each public call overwrites, so calls that overlap on one instance
 * share them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Weltador.Application.Br.NonInteractiveApi
{
    /// <summary>
    /// Holds the retry settings, the message delegates and the folder path for one worker; the
    /// resolved folder id is shared across all workers through static fields.
    /// </summary>
    public class OneDriveWorker
    {
        /// <summary>
        /// Graph address of the signed-in user; the setting OneDriveApiRoot (application settings,
        /// else the environment) points it elsewhere.
        /// </summary>
        static readonly string OneDriveApiRoot = System.Configuration.ConfigurationManager.AppSettings["OneDriveApiRoot"] ?? Environment.GetEnvironmentVariable("OneDriveApiRoot") ?? "https://graph.microsoft.com/v1.0/me/";
        /// <summary>
        /// Top-level folder under the drive root; every folder and file path built here starts with
        /// "/" plus this name.
        /// </summary>
        const string BrFolder = "WELTADOR BR Execution Server";
        /// <summary>
        /// Static, so an id resolved by any instance is shared by all of them, and GetBrFolderJs
        /// returns it without any lookup while the folder path stays the same.
        /// </summary>
        internal static string BrFolderId;
        /// <summary>
        /// The BrFolderPath for which GetBrFolderJs last resolved a folder. The cached BrFolderId
        /// is reused only while the current path equals this value.
        /// </summary>
        private static string _brFolderIdPath;
        /// <summary>
        /// Optional subfolder under BrFolder. Each public entry point sets it before the folder
        /// lookup, and a blank value means the top folder itself.
        /// </summary>
        internal string AdditionalFolder;
        /// <summary>
        /// Recomputed by GetBrFolderJs from AdditionalFolder with a leading slash, for example
        /// "/WELTADOR BR Execution Server/Extra". StoreAndDownloadFiles reads it after that call to
        /// build the file's drive path.
        /// </summary>
        internal string BrFolderPath;
        /// <summary>
        /// Invoked through DynamicInvoke with one string argument, so the delegate must accept a
        /// single parameter that a string can be passed to.
        /// </summary>
        internal Delegate MessageOutputDelegate;
        /// <summary>
        /// Stays 0 unless the constructor receives a positive value, and 0 means no pause between
        /// attempts.
        /// </summary>
        internal int RetryIntervalMilliseconds;
        /// <summary>
        /// Holds the last token read. Its blank state on the first request is what makes the
        /// sign-in message print once per instance.
        /// </summary>
        private string _authenticationToken;
        internal PublicClientAppUsingDeviceCode TokenAcquisitionHelper;
        /// <summary>
        /// Counts attempts, not retries: the default of 1 means a single try.
        /// </summary>
        internal int RetryCount = 1;

        internal OneDriveWorker(PublicClientAppUsingDeviceCode tokenAcquisitionHelper, Delegate messageOutputDelegate, int retryCount, int retryIntervalMilliseconds)
        {
            ProtectedApiCallHelper = new ProtectedApiCallHelper(new HttpClient());
            this.TokenAcquisitionHelper = tokenAcquisitionHelper;
            this.MessageOutputDelegate = messageOutputDelegate;
            // Raises the per-host connection limit for the Graph host to 50 for HttpWebRequest
            // traffic. The setting lives on the process-wide service point for that host, so other
            // code that talks to the same host shares it.
            System.Net.ServicePointManager.FindServicePoint(new Uri(OneDriveApiRoot)).ConnectionLimit = 50;

            // Non-positive arguments keep the defaults: retryCount 0 still gives one attempt, and
            // an interval of -5 still gives no pause.
            if (retryCount > 0)
            {
                RetryCount = retryCount;
            }
            if (retryIntervalMilliseconds > 0)
            {
                RetryIntervalMilliseconds = retryIntervalMilliseconds;
            }
        }

        internal ProtectedApiCallHelper ProtectedApiCallHelper;

        /// <summary>
        /// Returns true on success; on any failure it prints the message and stack trace and
        /// rethrows. The PDF is produced only when exportPdfPath is non-blank, a check made in
        /// DownloadFilesJs.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> StoreAndDownloadFiles(string resultKey, string filePath, string fileName, string firstSheetName, bool downloadPdf, string exportFilePath, string exportPdfPath, string additionalFolderName, Delegate messageOutputDelegateForReport = null)
        {
            // Must be assigned before GetBrFolderJs, because that method derives BrFolderPath and
            // the cache check from it.
            AdditionalFolder = additionalFolderName;
            string excelSessionId = null;
            string xlsxDriveItemId = null;

            try
            {
                PrintMessage("Fetching BR folder ID", messageOutputDelegateForReport);
                // If the lookup fails but an earlier call already stored a folder id in the static
                // cache, the run continues with that cached id and rethrows only when no id is
                // known yet.
                try
                {
                    BrFolderId = await GetBrFolderJs(messageOutputDelegateForReport);
                }
                catch (Exception)
                {
                    if (string.IsNullOrEmpty(BrFolderId))
                    {
                        throw;
                    }
                }

                PrintMessage("BR Folder ID (OneDrive): " + BrFolderId, messageOutputDelegateForReport);
                // Parent id for the file entry; CreateFileJs posts to this folder's children when
                // the file does not exist yet.
                string rootItemId = BrFolderId;
                // The drive item is named resultKey + "_" + fileName. For example, "R1" and
                // "a.xlsx" give "R1_a.xlsx" under BrFolderPath, such as "/WELTADOR BR Execution
                // Server/Extra/R1_a.xlsx".
                xlsxDriveItemId = await StoreExcelFileJs(resultKey + "_" + fileName, filePath, BrFolderPath + "/" + resultKey + "_" + fileName, rootItemId, BrFolderPath, messageOutputDelegateForReport);

                PrintMessage("Report stored to OneDrive successfully", messageOutputDelegateForReport);

                // excelSessionId is still null here, so the range edit and downloads pass a null
                // session id.
                await DownloadFilesJs(xlsxDriveItemId, firstSheetName, exportFilePath, excelSessionId, exportPdfPath, messageOutputDelegateForReport);
                // Clearing the id after a successful download makes the finally block skip the
                // session close.
                excelSessionId = null;
            }
            catch (Exception ex)
            {
                // Failures go only to the instance delegate, because no report delegate is passed
                // here; the bare throw keeps the original stack trace.
                PrintMessage(ex.Message);
                PrintMessage(ex.StackTrace);
                throw;
            }
            finally
            {
                // A workbook session is closed only while excelSessionId holds a value; the close
                // runs on both the success and the failure path.
                if (excelSessionId != null)
                {
                    await CloseExcelSession(xlsxDriveItemId, excelSessionId);
                }

            }
            
            return true;
        }

        /// <summary>
        /// Deletes file items directly inside the resolved folder whose last-modified time,
        /// compared in local time, is earlier than modifiedBefore. Every error is swallowed: a
        /// failed lookup ends the run with nothing deleted, and a failed single delete is skipped.
        /// The method always returns true.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> DeleteFiles(DateTime modifiedBefore, string additionalFolder)
        {
            AdditionalFolder = additionalFolder;
            var count = 0;
            try
            {
                string folderId = await GetBrFolderJs();
                // Stores the id in the static cache so a later call with the same path skips the
                // lookup.
                BrFolderId = folderId;
                var childs = await GetChildrenJs(folderId);
                foreach (var child in childs)
                {
                    if ((child is JObject childObject))
                    {
                        JToken temp = null;
                        // The "file" facet separates files from folders, so subfolders are never
                        // deleted. Both lookups write to temp, so after the condition temp holds
                        // lastModifiedDateTime.
                        if (childObject.TryGetValue("file", out temp) && childObject.TryGetValue("lastModifiedDateTime", out temp))
                        {
                            // Json.NET reads the ISO timestamp as a DateTime. Converting to UTC
                            // and then to local time makes the comparison use local time, so
                            // modifiedBefore is meant as a local time; for example,
                            // DateTime.Now.AddDays(-7) removes files older than a week.
                            DateTime fileTime = temp.Value<DateTime>();
                            fileTime = fileTime.ToUniversalTime();
                            // temp is reused once more, now for the item's "id", which is needed
                            // only for files that pass the age test.
                            if (fileTime.ToLocalTime() < modifiedBefore && childObject.TryGetValue("id", out temp))
                            {
                                try
                                {
                                    await DeleteItemJs(temp.Value<string>());
                                    // Incremented only after the delete returns, so count reports
                                    // successful deletions only.
                                    count++;
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Printed even when the folder or child lookup failed, in which case the count covers
            // only the deletions made before the failure.
            PrintMessage($"Delete operation completed successfully. {count} files were deleted from OneDrive.");

            return true;
        }

        #region Base

        /// <summary>
        /// Called for every request. The helper refreshes its result from the token cache, and the
        /// access token is then read from AuthenticationResult, so that result must be non-null
        /// after the refresh. The username message prints only while no token has been stored on
        /// this instance.
        /// </summary>
        private string GetAuthToken()
        {
            TokenAcquisitionHelper.AcquireAuthenticationTokenFromCache();
            if (String.IsNullOrWhiteSpace(_authenticationToken))
            {
                PrintMessage("User authentication: Successful. Username: " + TokenAcquisitionHelper.AuthenticationResult.Account.Username);
            }
            _authenticationToken = TokenAcquisitionHelper.AuthenticationResult.AccessToken;
            
            return _authenticationToken;
        }

        /// <summary>
        /// Sends the same text to the per-call report delegate and to the instance delegate. An
        /// exception thrown inside either delegate reaches the caller wrapped in a
        /// TargetInvocationException, because DynamicInvoke is used.
        /// </summary>
        private void PrintMessage(string message, Delegate messageOutputDelegateForReport = null)
        {
            // Use both of these because not sure if the BR generates the obj from this call, or the interface....
            if (messageOutputDelegateForReport != null)
            {
                messageOutputDelegateForReport.DynamicInvoke(message);
            }
            if (MessageOutputDelegate != null)
            {
                MessageOutputDelegate.DynamicInvoke(message);
            }
        }

        /// <summary>
        /// Strips exactly one leading slash: "/a/b" becomes "a/b", "/" becomes an empty string, and
        /// "//a" becomes "/a". Null or whitespace input is returned unchanged.
        /// </summary>
        private string RemoveLeadingSlash(string value)
        {
            if (!string.IsNullOrWhiteSpace(value) && value.IndexOf("/", StringComparison.Ordinal) == 0)
            {
                value = value.Length > 1 ? value.Substring(1) : string.Empty;
            }
            return value;
        }

        #endregion

        /// <summary>
        /// Builds BrFolderPath first, then returns the cached id when it was resolved for this same
        /// path. Otherwise it ensures the top folder and, if AdditionalFolder is set, the subfolder
        /// inside it, each by lookup-or-create, and returns the id of the deepest folder. This
        /// method never sets BrFolderId itself; callers store the returned id.
        /// </summary>
        private async System.Threading.Tasks.Task<string> GetBrFolderJs(Delegate messageOutputDelegateForReport = null)
        {
            if (!string.IsNullOrWhiteSpace(AdditionalFolder))
            {
                BrFolderPath = "/" + BrFolder + "/" + AdditionalFolder;
            }
            else
            {
                BrFolderPath = "/" + BrFolder;
            }
            // For example, a call with "Extra" records "/WELTADOR BR Execution Server/Extra". A
            // later call with "Other" no longer matches, so the folders are looked up again even
            // though BrFolderId is still set.
            if (!string.IsNullOrWhiteSpace(BrFolderId) && BrFolderPath == _brFolderIdPath)
            {
                return BrFolderId;
            }

            string output = null;
            // A null parent makes CreateFolderJs post to the drive root's children when the top
            // folder is missing.
            output = await CreateFolderJs(null, BrFolder, "/" + BrFolder, messageOutputDelegateForReport);
            if (!string.IsNullOrWhiteSpace(AdditionalFolder))
            {
                // The top folder's id becomes the parent, so the subfolder is created inside it.
                output = await CreateFolderJs(output, AdditionalFolder, BrFolderPath, messageOutputDelegateForReport);

            }
            // Recorded only after both folders resolved without throwing, so a failed lookup
            // leaves the old path pairing in place.
            _brFolderIdPath = BrFolderPath;
            return output;

        }


        /// <summary>
        /// Reuses an existing item found at fullFolderPath; only a missing path leads to a POST of
        /// the name with an empty "folder" facet. Returns the id of either the existing or the new
        /// item.
        /// </summary>
        private async System.Threading.Tasks.Task<string> CreateFolderJs(string parentId, string folderName, string fullFolderPath, Delegate messageOutputDelegateForReport = null)
        {
            var existing = await GetItem(fullFolderPath, messageOutputDelegateForReport);
            if (!string.IsNullOrWhiteSpace(existing))
            {
                return existing;
            }
            var requestObject = new JObject(
                new JProperty("name", folderName ?? string.Empty),
                new JProperty("folder", new JObject()));
            JObject responseObject;
            // A blank parentId would give "drive/items//children", so the next check switches to
            // the root's children endpoint instead.
            string requestUri = OneDriveApiRoot + "drive/items/" + parentId + "/children";
            if (string.IsNullOrWhiteSpace(parentId))
            {
                requestUri = OneDriveApiRoot + "drive/root/children";
            }
            responseObject = await ExecuteJsonRequest(requestObject, requestUri, HttpMethod.Post, true, null, messageOutputDelegateForReport);
            return responseObject.SelectToken("id").Value<string>();

        }

        /// <summary>
        /// GetChildrenJs
        /// </summary>
        /// <param name="parentId">If nothing is provided we get the root, otherwise children of the specified folder Id.</param>
        /// <returns></returns>
        private async System.Threading.Tasks.Task<JToken> GetChildrenJs(string parentId, Delegate messageOutputDelegateForReport = null)
        {
            // The path through ExecuteJsonRequest for GET sends no body and no extra headers.
            var requestObject = new JObject(new JProperty("file", new JObject()));
            string requestUri = OneDriveApiRoot + "drive/items/" + parentId + "/children";
            if (string.IsNullOrWhiteSpace(parentId))
            {
                requestUri = OneDriveApiRoot + "drive/root/children";
            }

            var response = await ExecuteJsonRequest(requestObject, requestUri, HttpMethod.Get, true, null, messageOutputDelegateForReport);
            // Returns the "value" array of child items from the response, or null when the
            // response has no such property.
            return response.GetValue("value");
        }

        /// <summary>
        /// Mirrors CreateFolderJs with a "file" facet. An existing item at fullFilePath is reused,
        /// so a second upload under the same name writes into the same item.
        /// </summary>
        private async System.Threading.Tasks.Task<string> CreateFileJs(string parentId, string fileName, string fullFilePath, Delegate messageOutputDelegateForReport = null)
        {
            var existing = await GetItem(fullFilePath, messageOutputDelegateForReport);
            if (!string.IsNullOrWhiteSpace(existing))
            {
                return existing;
            }
            var requestObject = new JObject(
                new JProperty("name", fileName ?? string.Empty),
                new JProperty("file", new JObject()));
            JObject responseObject;
            string requestUri = OneDriveApiRoot + "drive/items/" + parentId + "/children";
            if (string.IsNullOrWhiteSpace(parentId))
            {
                requestUri = OneDriveApiRoot + "drive/root/children";
            }
            responseObject = await ExecuteJsonRequest(requestObject, requestUri, HttpMethod.Post, true, null, messageOutputDelegateForReport);

            return responseObject.SelectToken("id").Value<string>();
        }


        /// <summary>
        /// Looks an item up by its path under the drive root, for example "drive/root:/WELTADOR BR
        /// Execution Server/R1_a.xlsx". Returns its id, or an empty string when it does not exist.
        /// Any other failure is rethrown.
        /// </summary>
        private async System.Threading.Tasks.Task<string> GetItem(string itemPath, Delegate messageOutputDelegateForReport = null)
        {
            // The path is appended after "drive/root:/", so a leading slash would produce a double
            // slash in the address.
            itemPath = RemoveLeadingSlash(itemPath);
            try
            {
                string requestUri = OneDriveApiRoot + "drive/root:/" + itemPath;
                var responseObject = await ExecuteJsonRequest(new JObject(), requestUri, HttpMethod.Get, true, null, messageOutputDelegateForReport);
                return responseObject.SelectToken("id").Value<string>();

            }
            catch (Exception ex)
            {
                // RetryGetResponse throws an AggregateException, whose InnerException is its first
                // collected error. A 404 is not retried there, so for a missing item that first
                // error is the WebException checked here.
                if (ex.InnerException is WebException we)
                {
                    if (we.Response is HttpWebResponse response)
                    {
                        if (response.StatusCode == HttpStatusCode.NotFound)
                        {
                            // Closing the 404 response releases its connection before an empty
                            // string is returned as "not found".
                            response.Close();
                            return string.Empty;
                        }
                    }
                }
                throw;
            }
        }

        /// <summary>
        /// Sends a real DELETE and also the X-HTTP-Method-Override header. The session header is
        /// added only when a session id is given. Returns true, or throws after the retries.
        /// </summary>
        private async System.Threading.Tasks.Task<bool> DeleteItemJs(string itemId, string excelSessionId = null, Delegate messageOutputDelegateForReport = null)
        {
            Dictionary<string, string> additionalHeaders = new Dictionary<string, string>();
            if (excelSessionId != null)
            {
                additionalHeaders.Add("workbook-session-id", excelSessionId);
            }
            additionalHeaders.Add("X-HTTP-Method-Override", "DELETE");
            string requestUri = OneDriveApiRoot + "drive/items/" + itemId;
            await ExecuteJsonRequest(new JObject(), requestUri, HttpMethod.Delete, true, additionalHeaders, messageOutputDelegateForReport);
            return true;
        }

        /// <summary>
        /// Creates or reuses the file entry, then uploads the local file into it. The returned id
        /// comes from the final upload response, not from the entry creation.
        /// </summary>
        private async System.Threading.Tasks.Task<string> StoreExcelFileJs(string fileName, string filePath, string oneDriveFilePath, string parentId, string parentPath, Delegate messageOutputDelegateForReport = null)
        {
            PrintMessage("Creating BR report file entry", messageOutputDelegateForReport);
            string uploadId = await CreateFileJs(parentId, fileName, oneDriveFilePath, messageOutputDelegateForReport);
            PrintMessage("Uploading BR report file", messageOutputDelegateForReport);
            uploadId = await UploadFileAsync(filePath, uploadId, messageOutputDelegateForReport);
            return uploadId;
        }

        /// <summary>
        /// Sends a 1x1 values array holding null for the single cell A1 of firstWorksheetName, then
        /// downloads the workbook. The range edit has to finish before the downloads start.
        /// </summary>
        async System.Threading.Tasks.Task<bool> DownloadFilesJs(string fileId, string firstWorksheetName, string exportFilePath, string excelSessionId, string exportFilePdfPath = null, Delegate messageOutputDelegateForReport = null)
        {
            var cell_Content = new JObject(
                        new JProperty("values", new JArray { new JArray { null } }));

            PrintMessage("Modifying BR report file", messageOutputDelegateForReport);
            //Use cell address $1, because all API parameters are saved in column A.. or else will get overwritten with the values from consequtive cells.
            var resizeResult = await ModifyExcelRangeJs(fileId, firstWorksheetName, "$A$1", cell_Content, excelSessionId, messageOutputDelegateForReport);

            PrintMessage("Modified report in One Drive successfully", messageOutputDelegateForReport);
            PrintMessage("Downloading BR report file - Excel", messageOutputDelegateForReport);

            await DownloadFileJs(fileId, exportFilePath, excelSessionId, null, messageOutputDelegateForReport);
            PrintMessage("Downloaded report to local folder " + exportFilePath + " successfully", messageOutputDelegateForReport);

            // The PDF uses the same content endpoint with "?format=pdf", so Graph converts the
            // stored workbook.
            if (!String.IsNullOrWhiteSpace(exportFilePdfPath))
            {
                PrintMessage("Downloading BR report file - PDF", messageOutputDelegateForReport);
                await DownloadFileJs(fileId, exportFilePdfPath, excelSessionId, "pdf", messageOutputDelegateForReport);
                PrintMessage("Downloaded pdf to local folder " + exportFilePdfPath + " successfully", messageOutputDelegateForReport);
            }
            return true;
        }

        /// <summary>
        /// Opens a workbook session with persistChanges true and returns the session id from the
        /// response's "id".
        /// </summary>
        private async System.Threading.Tasks.Task<string> GetExcelSession(string itemId, Delegate messageOutputDelegateForReport = null)
        {
            //Create session
            var requestObject = new JObject(
                new JProperty("persistChanges", true));
            string requestUri = OneDriveApiRoot + "drive/items/" + itemId + @"/workbook/createSession";
            var responseObject = await ExecuteJsonRequest(requestObject, requestUri, HttpMethod.Post, true, null, messageOutputDelegateForReport);
            return responseObject.SelectToken("id").Value<string>();
        }

        /// <summary>
        /// Uses the non-parsing request path, because closeSession is posted with an empty JSON
        /// body and its reply is not read as JSON.
        /// </summary>
        private async System.Threading.Tasks.Task<bool> CloseExcelSession(string itemId, string excelSessionId)
        {
            Dictionary<string, string> additionalHeaders = new Dictionary<string, string> { { "workbook-session-id", excelSessionId } };
            var requestObject = new JObject();
            string requestUri = OneDriveApiRoot + "drive/items/" + itemId + @"/workbook/closeSession";
            await ExecuteJsonRequestDoNotParse(requestObject, requestUri, HttpMethod.Post, true, additionalHeaders);
            return true;
        }

        /// <summary>
        /// Builds an address such as ".../workbook/worksheets/Sheet1/range(address='$A$1')" with
        /// the sheet name and range inserted as given. The update is sent as PATCH, and the
        /// override header says PATCH too.
        /// </summary>
        private async System.Threading.Tasks.Task<JObject> ModifyExcelRangeJs(string itemId, string sheetId, string range, JContainer value, string excelSessionId, Delegate messageOutputDelegateForReport = null)
        {
            // Add session ID to the request:
            Dictionary<string, string> additionalHeaders = new Dictionary<string, string> { { "workbook-session-id", excelSessionId }, { "X-HTTP-Method-Override", "PATCH" } };

            string requestUri = OneDriveApiRoot + "drive/items/" + itemId + @"/workbook/worksheets/" + sheetId + @"/range(address='" + range + @"')";
            var responseObject = await ExecuteJsonRequest(value, requestUri, HttpMethod.Patch, true, additionalHeaders, messageOutputDelegateForReport);
            return responseObject;
        }

        /// <summary>
        /// Streams the item content to localDownloadFilePath. File.Create replaces any existing
        /// file at that path, and the using blocks dispose both the response stream and the file.
        /// </summary>
        private async System.Threading.Tasks.Task<bool> DownloadFileJs(string itemId, string localDownloadFilePath, string excelSessionId, string format = null, Delegate messageOutputDelegateForReport = null)
        {
            //Use optional "format=pdf"
            Dictionary<string, string> additionalHeaders = new Dictionary<string, string> { { "workbook-session-id", excelSessionId } };
            string requestUri = OneDriveApiRoot + "drive/items/" + itemId + @"/content";
            if (!String.IsNullOrWhiteSpace(format))
            {
                requestUri = OneDriveApiRoot + "drive/items/" + itemId + @"/content?format=" + format;
            }
            using (var dataStream = await AuthRequestToStreamAsync(requestUri, HttpMethod.Get, null, "application/json", true, additionalHeaders, messageOutputDelegateForReport))
            {
                byte[] buffer = new byte[1024];
                using (FileStream fileStream = System.IO.File.Create(localDownloadFilePath))
                {
                    // ReadAsync returns 0 only at the end of the stream, so the loop copies up to
                    // 1 KB per pass until then.
                    int size = await dataStream.ReadAsync(buffer, 0, buffer.Length);
                    while (size > 0)
                    {
                        fileStream.Write(buffer, 0, size);
                        size = await dataStream.ReadAsync(buffer, 0, buffer.Length);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Opens an upload session and PUTs the file in 10 MB fragments, each as a separate request
        /// with a Content-Range header. The item id is parsed from the last fragment's response,
        /// which is the one that carries the finished item. For example, a 26214400-byte file is
        /// sent as three fragments: 10485760, 10485760 and 5242880 bytes.
        /// </summary>
        public async System.Threading.Tasks.Task<string> UploadFileAsync(string filePath, string itemId, Delegate messageOutputDelegateForReport = null)
        {
            string uploadUri = await GetUploadSession(itemId, messageOutputDelegateForReport);

            var curPosition = 0L;
            var totalLength = 0L;
            string responseStr = string.Empty;
            using (System.IO.FileStream stream = System.IO.File.OpenRead(filePath))
            {
                curPosition = 0;
                totalLength = stream.Length;
                var blockSize = 10 * 1024 * 1024;
                while (true)
                {
                    // The read happens before the end check; once curPosition reaches totalLength,
                    // the read returns null and the loop stops without sending anything more.
                    byte[] bytes = await ReadFileFragmentAsync(stream, curPosition, blockSize);
                    if (curPosition >= totalLength) { break; }
                    responseStr = await UploadFileFragmentAsync(bytes, uploadUri, curPosition, totalLength);
                    // Advances by the bytes actually read, so the shorter last fragment moves
                    // curPosition exactly to totalLength.
                    curPosition = curPosition + bytes.Length;
                }
            }
            return JObject.Parse(responseStr).SelectToken("id").Value<string>();
        }

        /// <summary>
        /// Returns null for a start at or past the end, a negative start or a non-positive count.
        /// The last block is clipped to what remains: a start of 20971520 with a count of 10485760
        /// on a 26214400-byte file gives 5242880 bytes.
        /// </summary>
        async System.Threading.Tasks.Task<byte[]> ReadFileFragmentAsync(FileStream stream, long startPos, int count)
        {
            if (startPos >= stream.Length || startPos < 0 || count <= 0)
            {
                return null;
            }
            var blockSize = startPos + count > stream.Length ? stream.Length - startPos : count;
            var retBytes = new byte[blockSize];
            stream.Seek(startPos, SeekOrigin.Begin);
            await stream.ReadAsync(retBytes, 0, (int)blockSize);
            return retBytes;
        }

        /// <summary>
        /// Asks for "replace" on name conflicts, so the upload overwrites the content of the entry
        /// CreateFileJs found or made. Returns the session's uploadUrl, which the fragments are
        /// then sent to.
        /// </summary>
        async System.Threading.Tasks.Task<string> GetUploadSession(string itemId, Delegate messageOutputDelegateForReport = null)
        {
            var requestObject = new JObject(
                new JProperty("@microsoft.graph.conflictBehavior", "replace"));
            string requestUri = OneDriveApiRoot + "drive/items/" + itemId + @"/createUploadSession";
            JObject responseObject = await ExecuteJsonRequest(requestObject, requestUri, HttpMethod.Post, true, null, messageOutputDelegateForReport);

            var linkNode = responseObject.SelectToken("uploadUrl");

            return linkNode.Value<string>();
        }


        /// <summary>
        /// The Content-Range end is inclusive: the first fragment of a 26214400-byte file sends
        /// "bytes 0-10485759/26214400". The request factory goes through the retry loop, so a retry
        /// rebuilds the PUT with the same bytes and range.
        /// </summary>
        private async System.Threading.Tasks.Task<string> UploadFileFragmentAsync(byte[] datas, string uploadUri, long position, long totalLength)
        {
            return await GetResponseStringAsync(async () =>
            {
                HttpWebRequest request = await InitAuthRequest(uploadUri, HttpMethod.Put, datas, null);
                request.Headers.Add("Content-Range", string.Format("bytes {0}-{1}/{2}", position, position + datas.Length - 1, totalLength));
                return request;
            });
        }

        /// <summary>
        /// Executes the API operation and handles the response. Returns the entire response object.
        /// </summary>
        private async System.Threading.Tasks.Task<JObject> ExecuteJsonRequest(JContainer requestJObject, string uri, HttpMethod httpMethod, bool autoRedirect = true, Dictionary<string, string> additionalHeaders = null, Delegate messageOutputDelegateForReport = null)
        {
            // POST and PATCH send the JSON as a UTF-8 body and parse the reply. DELETE sends no
            // body and returns null, so callers must not read its result. Every other method is
            // sent without a body and without additionalHeaders.
            if (httpMethod == HttpMethod.Post)
            {
                var data = new UTF8Encoding().GetBytes(requestJObject.ToString());
                return JObject.Parse(await AuthRequestToStringAsync(uri, httpMethod, data, "application/json", autoRedirect, additionalHeaders, messageOutputDelegateForReport));
            }
            else if (httpMethod == HttpMethod.Patch) // Only one supported atm..
            {
                var data = new UTF8Encoding().GetBytes(requestJObject.ToString());
                return JObject.Parse(await AuthRequestToStringAsync(uri, httpMethod, data, "application/json", autoRedirect, additionalHeaders, messageOutputDelegateForReport));
            }
            else if (httpMethod == HttpMethod.Delete) 
            {
                await AuthRequestToStringAsync(uri, httpMethod, null, "application/json", autoRedirect, additionalHeaders, messageOutputDelegateForReport);

                // THESE APIs do not return an actual response object, i.e. no need to parse
                return null;
            }
            else
            {
                // HttpMethod.Get is default here for now
                return JObject.Parse(await AuthRequestToStringAsync(uri, httpMethod, null, "application/json", autoRedirect, null, messageOutputDelegateForReport));
            }
        }

        /// <summary>
        /// Takes the same branches as ExecuteJsonRequest but returns the raw reply text, or null
        /// for DELETE. No report delegate is passed, so messages from its retries reach only the
        /// instance delegate.
        /// </summary>
        private async System.Threading.Tasks.Task<string> ExecuteJsonRequestDoNotParse(JContainer requestJObject, string uri, HttpMethod httpMethod, bool autoRedirect = true, Dictionary<string, string> additionalHeaders = null)
        {
            if (httpMethod == HttpMethod.Post)
            {
                var data = new UTF8Encoding().GetBytes(requestJObject.ToString());
                return await AuthRequestToStringAsync(uri, httpMethod, data, "application/json", autoRedirect, additionalHeaders);
            }
            else if (httpMethod == HttpMethod.Patch) // Only one supported atm..
            {
                var data = new UTF8Encoding().GetBytes(requestJObject.ToString());
                return await AuthRequestToStringAsync(uri, httpMethod, data, "application/json", autoRedirect, additionalHeaders);
            }
            else if (httpMethod == HttpMethod.Delete)
            {
                await AuthRequestToStringAsync(uri, httpMethod, null, "application/json", autoRedirect, additionalHeaders);
                // THESE APIs do not return an actual response object, i.e. no need to parse
                return null;
            }
            else
            {
                // HttpMethod.Get is default here for now
                return await AuthRequestToStringAsync(uri, httpMethod, null, "application/json", autoRedirect);
            }
        }

        /// <summary>
        /// Initiates a web request and returns a request object.
        /// </summary>
        /// <param name="uri">Uri string.</param>
        /// <param name="method">Web request method.</param>
        /// <param name="data">The data in bytes.</param>
        /// <param name="contentType">Media content type for contents.</param>
        public HttpWebRequest ApiRequest(string uri, HttpMethod method, byte[] data = null, string contentType = null)
        {
            // The method string is the HttpMethod value's name in upper case, so Patch becomes
            // "PATCH". A body, when given, is written right away. Without one, ContentLength is
            // set to 0, so bodyless POST and DELETE requests still declare their length.
            var request = WebRequest.Create(uri) as HttpWebRequest;
            request.Method = method.ToString().ToUpper();
            if (!string.IsNullOrEmpty(contentType))
            {
                request.ContentType = contentType;
            }
            if (null != data)
            {
                using (var requestStream = request.GetRequestStream())
                    requestStream.Write(data, 0, data.Length);
            }
            else
            {
                request.ContentLength = 0;
            }
            return request;
        }

        /// <summary>
        /// Passes a factory rather than a ready request, so each retry gets a new request with a
        /// fresh token. With autoRedirect false, redirects are returned instead of followed; the
        /// callers shown all pass true.
        /// </summary>
        protected async System.Threading.Tasks.Task<string> AuthRequestToStringAsync(string uri, HttpMethod httpMethod = HttpMethod.Get, byte[] data = null, string contentType = null, bool autoRedirect = true, Dictionary<string, string> additionalHeaders = null, Delegate messageOutputDelegateForReport = null)
        {
            return await GetResponseStringAsync(async () =>
            {
                var request = await InitAuthRequest(uri, httpMethod, data, contentType, additionalHeaders);

                if (!autoRedirect)
                {
                    request.AllowAutoRedirect = false;
                }
                return request;
            }, messageOutputDelegateForReport);
        }

        // Responses are typically large, so we don't want to convert to a string because they can get very large and cause bad things will happen with .Net (LargeObjectHeap OutOfMemory) and garbage collection.
        protected async System.Threading.Tasks.Task<Stream> AuthRequestToStreamAsync(string uri, HttpMethod httpMethod = HttpMethod.Get, byte[] data = null, string contentType = null, bool autoRedirect = true, Dictionary<string, string> additionalHeaders = null, Delegate messageOutputDelegateForReport = null)
        {
            // Returns the open response stream, and the caller owns it and must dispose it, as
            // DownloadFileJs does with a using block.
            return await GetResponseStream(async () =>
            {
                var request = await InitAuthRequest(uri, httpMethod, data, contentType, additionalHeaders);

                if (!autoRedirect)
                {
                    request.AllowAutoRedirect = false;
                }
                return request;
            }, messageOutputDelegateForReport);
        }

        /// <summary>
        /// Runs once per attempt: it builds the request, reads the token from the cache and adds
        /// the Authorization header only when the token is non-empty. The extra headers are added
        /// last, in dictionary order.
        /// </summary>
        protected async System.Threading.Tasks.Task<HttpWebRequest> InitAuthRequest(string uri, HttpMethod httpMethod, byte[] data, string contentType, Dictionary<string, string> additionalHeaders = null)
        {
            var request = ApiRequest(uri, httpMethod, data, contentType);
            var accessTokenString = GetAuthToken();
            if (!string.IsNullOrEmpty(accessTokenString))
            {
                request.Headers.Add("Authorization", "bearer " + accessTokenString);
            }

            if (additionalHeaders != null)
            {
                foreach (var additionalHeader in additionalHeaders)
                {
                    request.Headers.Add(additionalHeader.Key, additionalHeader.Value);
                }
            }

            return request;
        }

        /// <summary>
        /// Reads the whole response body as UTF-8 text. The response stream is disposed once the
        /// text has been read.
        /// </summary>
        public async System.Threading.Tasks.Task<string> GetResponseStringAsync(Func<System.Threading.Tasks.Task<HttpWebRequest>> createRequest, Delegate messageOutputDelegateForReport = null)
        {
            using (var dataStream = (await RetryGetResponse(createRequest, messageOutputDelegateForReport)).GetResponseStream())
            {
                return await new StreamReader(dataStream, Encoding.UTF8).ReadToEndAsync();
            }
        }

        /// <summary>
        /// Returns the live stream without disposing it. Failures from the retry loop, including
        /// the AggregateException, pass through to the caller.
        /// </summary>
        public async System.Threading.Tasks.Task<Stream> GetResponseStream(Func<System.Threading.Tasks.Task<HttpWebRequest>> createRequest, Delegate messageOutputDelegateForReport = null)
        {
            try 
            {
                // We cannot dispose the stream, it will cause exceptions further down the line.
                return (await RetryGetResponse(createRequest, messageOutputDelegateForReport)).GetResponseStream();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Each request gets up to RetryCount attempts, each with a request made anew by
        /// createRequest (a sent request cannot be sent again), with a blocking sleep of
        /// RetryIntervalMilliseconds before every attempt after the first. Every failure is
        /// collected, and the caller receives one AggregateException holding all of them. With
        /// RetryCount 3 and an interval of 2000, there are at most three attempts and two waits, so
        /// at least 4 seconds pass before the final failure.
        /// </summary>
        private async System.Threading.Tasks.Task<WebResponse> RetryGetResponse(Func<System.Threading.Tasks.Task<HttpWebRequest>> createRequest, Delegate messageOutputDelegateForReport = null)
        {
            // Building the request sits outside the try, so a failure while creating it, such as a
            // token error, escapes at once without a retry or aggregation.
            var exceptions = new List<Exception>();
            int retry = 0;

            while (retry < RetryCount)
            {
                HttpWebRequest request = await createRequest();
                try
                {
                    if (retry > 0)
                    {
                        System.Threading.Thread.Sleep(this.RetryIntervalMilliseconds);
                    }

                    return await request.GetResponseAsync();
                }
                catch (Exception ex)
                {
                    exceptions.Add(ex);
                    // A WebException that carries an HTTP response other than 404 is retried after
                    // printing the body of the error response. A 404, or a failure with no
                    // response at all, falls through to the next check.
                    if (ex is WebException we)
                    {
                        if (we.Response is HttpWebResponse response)
                        {
                            //Not found should not be retried
                            if (response.StatusCode != HttpStatusCode.NotFound)
                            {
                                using (var dataStream = response.GetResponseStream())
                                {
                                    string errorMsg = ex.Message;
                                    try
                                    {
                                        errorMsg = new StreamReader(dataStream, Encoding.UTF8).ReadToEnd();
                                    }
                                    catch (Exception) { }
                                    // retry is printed before it is incremented, so the first
                                    // failure with RetryCount 3 reads "Retry 0 of 3".
                                    PrintMessage($"Waited {RetryIntervalMilliseconds} milliseconds. Retry {retry} of {RetryCount} ... after error: {Environment.NewLine}{errorMsg}", messageOutputDelegateForReport);
                                    retry++;
                                    continue;
                                }
                            }
                        }
                    }
                    // Covers errors that wrap a WebException. Unlike the check above, this path
                    // retries whatever status the wrapped response has, including 404.
                    if (ex.InnerException is WebException innerWe)
                    {
                        if (innerWe.Response is HttpWebResponse response)
                        {
                            using (var dataStream = response.GetResponseStream())
                            {
                                string errorMsg = ex.InnerException.Message;
                                try
                                {
                                    errorMsg = new StreamReader(dataStream, Encoding.UTF8).ReadToEnd();
                                }
                                catch (Exception) { }
                                PrintMessage($"Waited {RetryIntervalMilliseconds} milliseconds. Retry {retry} of {RetryCount} ... after error: {Environment.NewLine}{errorMsg}", messageOutputDelegateForReport);
                                retry++;
                                continue;
                            }
                        }
                    }
                    // A failure that neither check retries ends the loop at once; every error
                    // collected so far goes into the AggregateException.
                    throw new AggregateException(exceptions);
                }
            }
            // Reached once all RetryCount attempts have failed with retryable errors. With
            // RetryCount 1, one failed attempt prints the retry message and lands here.
            throw new AggregateException(exceptions);
        }
    }
}
