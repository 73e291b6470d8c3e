/*
 * Writes and removes the files that hold connection details for this service. One path protects
 * the connection string and the credential string with the Windows data protection API for the
 * current user. It Base64-encodes each and writes them, with three empty cloud settings, to an
 * isolated storage file kept per user and per assembly. The other path writes the connection
 * string, the user name and a fixed marker line to a text file beside this assembly, which the
 * delete method removes. Both of those swallow every exception.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.IsolatedStorage;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Weltador.Elredor.AccessProvider;

namespace Weltador.Application.BusinessAnalytics.BARenderingServer
{
    /// <summary>
    /// Provides helper methods used within the BR Execution Server service.
    /// </summary>
    public static class Util
    {
        public const string BRES_FOLDER = "BR Execution Server";
        public const string TEST_FILE = "CloudTestFile.xlsx";
        public const string MSG_LOG_SEARCH = "Type here to search in event log messages...";

        public const string ENCODED_CRED               = "encodedcredentials";
        public const string BAES_CONNECTION_FILE       = "BAESStore.txt";
        public const string CONNECT_STRING             = "connectstring";
        public const string CLOUD_ADDITIONAL_FOLDER    = "cloudadditionalfolder";
        public const string CLOUD_CLIENT_ID            = "cloudclientid";
        public const string CLOUD_AUTHORITY_URI        = "cloudauthorityuri";
        public const string BAES_CONNECTION_DATA       = "BAESConn.txt";

        /// <summary>
        /// Stores encoded credentials in isolated storage
        /// </summary>
        /// <param name="connection">Instance of ElredorConnection</param>
        public static void StoreConnectionCredentialsInIsolatedStorage(ElredorConnection connection)
        {
            // Character code 11 joins each label to its value inside one protected blob: label,
            // then separator, then the whole connection string or credential string.
            char separater = Convert.ToChar(11);
            string appName = Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);
            // The extra entropy is the UTF-16 bytes of the running executable's file name.
            // Unprotecting therefore needs the same Windows user and a process whose main module
            // has the same file name, because another host executable gives different entropy.
            byte[] extraEntropy = System.Text.Encoding.Unicode.GetBytes(appName);
            IsolatedStorageFile isoStore = IsolatedStorageFile.GetUserStoreForAssembly();

            // Each record is one Base64 string of the protected bytes, and Base64 holds no line
            // break, so WriteLine keeps one record per line. The credential record below is built
            // the same way.
            string encCString = Convert.ToBase64String(ProtectedData.Protect(System.Text.Encoding.Unicode.GetBytes(CONNECT_STRING + separater + connection.ConnectionString), extraEntropy, DataProtectionScope.CurrentUser));

            string encCred = Convert.ToBase64String(ProtectedData.Protect(System.Text.Encoding.Unicode.GetBytes(ENCODED_CRED + separater + connection.GetConnectionCredentials().GetCredentials()), extraEntropy, DataProtectionScope.CurrentUser));

            // FileMode.Create replaces any earlier file, so each call leaves exactly five lines:
            // two protected records and three cloud settings.
            using (IsolatedStorageFileStream isoStream = new IsolatedStorageFileStream(BAES_CONNECTION_FILE, FileMode.Create, isoStore))
            {
                using (StreamWriter writer = new StreamWriter(isoStream))
                {
                    writer.WriteLine(encCString);
                    writer.WriteLine(encCred);
                    // Each cloud setting is written as its key followed by "=" with nothing after
                    // the equals sign.
                    writer.WriteLine(CLOUD_ADDITIONAL_FOLDER+"="+string.Empty);
                    writer.WriteLine(CLOUD_CLIENT_ID+"="+string.Empty);
                    writer.WriteLine(CLOUD_AUTHORITY_URI+"="+string.Empty);
                }
            }
        }

        /// <summary>
        /// Creates an encoded text file in the application folder containing the db details.
        /// </summary>
        /// <param name="connectionString">Instance of connection string</param>
        /// <param name="username">Instance of user name</param>
        public static void StoreConnectionDetailsInAppDir(string connectionString, string username)
        {
            // Any failure, for example no write permission in the install folder, ends the method
            // without a trace, so callers can't tell whether the file was written.
            try
            {
                // This is the directory of the assembly that holds this class.
                // DeleteConnectionDetailsInAppDir resolves the same directory, so the two methods
                // agree on the file path.
                string appDir = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName;

                if (Directory.Exists(appDir))
                {
                    // A StreamWriter opened on a path overwrites an existing file rather than
                    // appending. The values are written as given, one per line, with the literal
                    // "silent" last.
                    using (StreamWriter writer = new StreamWriter(Path.Combine(appDir, BAES_CONNECTION_DATA)))
                    {
                        writer.WriteLine(connectionString);
                        writer.WriteLine(username);
                        writer.WriteLine("silent");
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Deletes the encoded file in application directory
        /// </summary>
        public static void DeleteConnectionDetailsInAppDir()
        {
            try
            {
                string directory = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName;
                string file = Path.Combine(directory,BAES_CONNECTION_DATA);
                // Checking first makes a missing file a no-op. Other errors, such as a locked
                // file, fall to the catch and are ignored.
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
            }
            catch(Exception)
            { }
        }
    }
}
