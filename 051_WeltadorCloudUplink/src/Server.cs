/*
 * Runs the uplink side of a link to WELTADOR Cloud: it authenticates with the cloud, then decrypts
 * incoming scripts, runs them and encrypts the results. Create builds the instance and
 * InitializeUplink must then succeed before any script or file call, because it creates the AES
 * instance that every encrypt and decrypt helper uses. AuthenticateUplink does a challenge and
 * response: it decrypts a cloud token with the private key from KeyContainerName, sends the bytes
 * back and receives an encrypted session key and IV. InitializeApplicationServer registers this
 * uplink with the application server under a fresh token, which SendNotification later requires on
 * every push call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Threading;
using Weltador.Elredor.AccessProvider;
using Weltador.Cloud.Scripting;
using Weltador.Cloud.Scripting.Execution;
using ExecutionContext = Weltador.Cloud.Scripting.Execution.ExecutionContext;
using Weltador.Elredor.Data;
using System.Net;
using System.IO;
using Weltador.Cloud.Utils;
using Weltador.Cloud.Uplink.Interface;
using Weltador.Cloud.ObjectModel;
using System.ServiceModel;
using System.Reflection;

namespace Weltador.Cloud.Uplink
{
    public class Server : IDisposable, IUplinkConfiguration, IFtsConfiguration, IUplinkMinimal, Weltador.Cloud.Uplink.Interface.IUplinkInterface
    {
        /// <summary>
        /// Read once from the executing assembly's version; it is passed to the parser and set on
        /// each parsed command collection.
        /// </summary>
        private static readonly string customerUplinkVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        private const string uplinkVersion = "2";

        /// <summary>
        /// Session AES instance, null until AuthenticateUplink succeeds; every encrypt and decrypt
        /// helper below dereferences it, so authentication must come first.
        /// </summary>
        private SymmetricAlgorithm mCrypto;
        /// <summary>
        /// Source of every forwarded configuration property below; the constructor guarantees it is
        /// not null.
        /// </summary>
        private IUplinkConfiguration mConfig;
        /// <summary>
        /// Null when the configuration could not build an FTS client; GetFtsFile and PutFtsFile
        /// check for this and throw a FaultException.
        /// </summary>
        private FtsClient mFts;

        // Runtime values
        private String mAuthenticatorToken;
        /// <summary>
        /// Set only after a successful RegisterUplinkURL call; SendNotification accepts a call only
        /// when its token equals this value.
        /// </summary>
        private string mAppServerToken;
        /// <summary>
        /// Cloud base address that AuthenticateUplink derives from the downlink URL;
        /// SendNotification reuses it to open its own connection.
        /// </summary>
        private String mHostUrl;

        // IUplinkConfiguration Implementation. Forwarded to mConfig
        public string SystemID { get { return mConfig.SystemID; } }
        public string SystemName { get { return mConfig.SystemName; } }
        public string AppServerURL { get { return mConfig.AppServerURL; } }
        public string UplinkURL { get { return mConfig.UplinkURL; } }
        public string ExternalUplinkURL { get { return mConfig.ExternalUplinkURL; } }
        public string WELTADORCloudDownlinkURL { get { return mConfig.WELTADORCloudDownlinkURL; } }
        public string KeyContainerName { get { return mConfig.KeyContainerName; } }
        public string EncodedWeltadorUserForPushRegister { get { return mConfig.EncodedWeltadorUserForPushRegister; } }
        public string EncodedWeltadorPasswordForPushRegister { get { return mConfig.EncodedWeltadorPasswordForPushRegister; } }
        public Weltador.Cloud.ObjectModel.ApplicationVersion ApplicationVersion { get { return mConfig.ApplicationVersion; } }
        public int MaxConcurrentCalls { get { return mConfig.MaxConcurrentCalls; } }

        // IFtsConfiguration Implementation. Forwarded to mConfig
        public Uri FtsServerURL { get { return mConfig.FtsServerURL; } }
        public int FtsOptions { get { return mConfig.FtsOptions; } }
        public int FtsTimeout { get { return mConfig.FtsTimeout; } }
        
        //
        // Constructors and Destructors
        //

        private Server(IUplinkConfiguration configuration)
        {
            // A null configuration is rejected at once, since every property forwards to it.
            if (configuration == null) throw new ArgumentNullException("configuration");

            this.mConfig = configuration;

            // Stays null if InitializeApplicationServer is never called, skips registration or
            // fails, so SendNotification then refuses every push.
            this.mAppServerToken = null;    // Uplink initialize using InitializeUplink() -> AuthenticateUplink()

            // Create FTS client or return null if there is a configuration problem.
            this.mFts = configuration.CreateFtsClient();
            // A missing FTS client does not stop construction; the uplink still runs scripts and
            // only the FTS calls fail.
            if (this.mFts == null)
            {
                DebugUtil.TraceMessage("App Server URL is invalid format : " + configuration.AppServerURL);
            }
        }

        /// <summary>
        /// Runs only if Dispose was never called; Dispose(false) releases nothing, because the AES
        /// instance is a managed object.
        /// </summary>
        ~Server()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // The AES instance is already released, so the finalizer does not need to run.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {

                // Swapping the field to null before disposing means a second or concurrent Dispose
                // sees null and disposes the instance at most once.
                SymmetricAlgorithm crypto = Interlocked.Exchange(ref this.mCrypto, null);
                if (crypto != null)
                {
                    crypto.Dispose();
                }
            }
        }

        //
        // Static Methods
        //

        public static Server Create(IUplinkConfiguration configuration)
        {
            // The only way to get an instance, since the constructor is private.
            return new Server(configuration);
        }


        //
        // Private and Protected Methods and Properties
        //
        public bool InitializeUplink()
        {

            DebugUtil.TraceMessage("Authenticating Uplink");

            // Returns true only when session keys were received and the AES instance is set up.
            return AuthenticateUplink();
        }

        public bool PingApplicationServer(EventLog log)
        {
            DebugUtil.TraceMessage(String.Format("Checking Application Server availability: '{0}'", AppServerURL));

            String message;
            // The extension method fills message with the failure detail, which is then written to
            // the event log or the trace.
            if (UplinkConfigurationExtensions.PingApplicationServer(this, out message))
            {
                DebugUtil.TraceMessage("WELTADOR Application Server is responding.");
                return true;
            }
            else
            {
                // Uses the event log when the caller gives one, and otherwise falls back to the
                // debug trace.
                if (log != null)
                    log.WriteEntry(String.Format("Failed to connect to WELTADOR Application Server: '{0}'.", AppServerURL) + Environment.NewLine + message, EventLogEntryType.Warning);
                else
                    DebugUtil.TraceError("Failed to connect to WELTADOR Application Server." + Environment.NewLine + message);

                return false;
            }
        }

        public bool InitializeApplicationServer(EventLog log)
        {
            // Returns true without registering when no user is configured, so mAppServerToken
            // stays null and SendNotification rejects every push.
            String username = this.WeltadorUser();

            if (String.IsNullOrEmpty(username))
                return true;

            try
            {
                DebugUtil.TraceMessage(String.Format("Registering Uplink '{0}' with Application Server '{1}' running as '{2}'", UplinkURL, AppServerURL, username));

                String password = this.WeltadorPassword();

                // Format "N" gives 32 hex digits with no hyphens; the token changes on every call
                // and so on every new registration.
                String token = Guid.NewGuid().ToString("N");


                ElredorConnection connection = new ElredorConnection(AppServerURL, username, password);
                // CatchExceptions is false, so a failed Invoke throws into the catch below instead
                // of being handled inside the connection.
                connection.CatchExceptions = false;
                connection.InteractiveMode = false;

                ElredorDataRow parameters = new ElredorDataRow("UPLINKSERVICES_REGISTERUPLINKURL");
                parameters.Add("SYSTEM_ID", new ElredorTextAttribute(SystemID));
                parameters.Add("TOKEN", new ElredorTextAttribute(token));
                parameters.Add("PUSH_U_R_L", new ElredorTextAttribute(UplinkURL));
                parameters.Add("USE_DOWNLINK_INTERFACE", new ElredorBoolAttribute(false));
                // Sends this uplink's system ID, the token and UplinkURL to the application
                // server, so the server can later call SendNotification with the same token.
                connection.Invoke("UplinkServices", "RegisterUplinkURL", parameters);

                // Set only after Invoke returns; if it throws, the token from any earlier
                // registration is kept.
                mAppServerToken = token;

                return true;
            }
            catch (Exception e)
            {
                // Only the top-level exception message is reported; the method returns false and
                // does not throw.
                string message = String.Format("Error registering Uplink '{0}' with WELTADOR Application Server '{1}' running as '{2}'.\n\n{3}", UplinkURL, AppServerURL, username, (e.Message));

                if (log != null)
                    log.WriteEntry(message, EventLogEntryType.Warning);
                else
                    DebugUtil.TraceError(message);

                return false;
            }
        }

        // Check if the response is OK. Otherwise returns false.
        private Boolean CheckResponse(HttpWebResponse response)
        {
            if (response == null)
            {
                DebugUtil.TraceMessage("HTTP Response is null.");
                return false;
            }

            if (response.StatusCode != HttpStatusCode.OK)
            {
                DebugUtil.TraceMessage("HTTP Error occured: " + response.StatusCode.ToString());
                return false;
            }

            return true;
        }

        // Requests AuthenticatorToken from WELTADOR Cloud. The requested authentication token is decrypted and a response is submitted
        private Boolean AuthenticateUplink()
        {
            mHostUrl = WELTADORCloudDownlinkURL.Substring(0, WELTADORCloudDownlinkURL.IndexOf("/Downlink.svc"));

            // The connection has no authenticator token yet, because this call is what obtains
            // one.
            Weltador.Cloud.Downlink.Interface.CloudConnection connection = new Weltador.Cloud.Downlink.Interface.CloudConnection(SystemID, mHostUrl, null);


            // Get Authentication Token
            Weltador.Cloud.BaseResources.UplinkAuthenticatorToken token = new Weltador.Cloud.BaseResources.UplinkAuthenticatorToken()
            {
                CustomerShortName = SystemID
            };

            String errorMessage = "Received an exception while trying to get Authentication token.\n";
            List<Weltador.Cloud.BaseResources.UplinkAuthenticatorToken> result = null; 
            try
            {
                // The cloud must return exactly one token for this system ID; zero or several
                // results end authentication with false.
                result = connection.Get(token, 0, 0);
                if (result == null || result.Count != 1)
                {
                    DebugUtil.TraceError(errorMessage + "No result returned.");
                    return false;
                }
            }
            catch (Exception ex)
            {
                DebugUtil.TraceError(errorMessage + ex.Message + (ex.InnerException != null ? " " + ex.InnerException.Message : ""));
                return false;
            }

            //Decrypt Authentication Token
            String authToken = Convert.ToBase64String(result[0].AuthenticationToken);
            if (authToken == null)
            {
                DebugUtil.TraceError("Authentication token null.");
                return false;
            }

            DebugUtil.TraceMessage("Decrypting authentication token.");
            DebugUtil.TraceMessage("Authentication Token: " + authToken);


            Byte[] authenticationCode;
            String authenticatorToken;
            try
            {
                // Decrypts with the asymmetric key in KeyContainerName; authenticatorToken keeps
                // the same plain bytes as Base64 for later cloud calls.
                authenticationCode = EncryptionUtils.Asymetric.Decrypt(KeyContainerName, authToken);
                authenticatorToken = Convert.ToBase64String(authenticationCode);
            }
            catch (Exception e)
            {
                DebugUtil.TraceError("Decryption failed.");
                DebugUtil.TraceMessage(e.Message);
                return false;
            }
            DebugUtil.TraceMessage("Generated Response.");

            // Respond to challenge
            DebugUtil.TraceMessage("Responding to challenge.");

            // The reply to the challenge carries the decrypted bytes as proof that this uplink
            // holds the private key, plus the address and version where the cloud can reach it.
            Weltador.Cloud.BaseResources.UplinkAuthenticator authenticator = new Weltador.Cloud.BaseResources.UplinkAuthenticator();
            authenticator.CustomerShortName = SystemID;
            authenticator.AuthenticationCode = authenticationCode;
            authenticator.UplinkURL = this.GetExternalUrl();
            // This is the same assembly version string that is stored in customerUplinkVersion.
            authenticator.UplinkVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // Get Session Keys
            errorMessage = "Received an error while responding to challenge.\n";
            List<Weltador.Cloud.BaseResources.UplinkAuthenticator> authenticatorResult = null;
            try
            {
                // The cloud answers the challenge response with exactly one record that holds the
                // session ID, key and IV.
                authenticatorResult = connection.Put(authenticator);
                if (authenticatorResult == null || authenticatorResult.Count != 1)
                {
                    DebugUtil.TraceError(errorMessage + "No result returned.");
                    return false;
                }
            }
            catch (Exception ex)
            {
                DebugUtil.TraceError(errorMessage + ex.Message);
                return false;
            }

            String sessionId = authenticatorResult[0].SessionID;
            // Key and IV arrive as byte arrays encrypted with this uplink's public key; an empty
            // array gives an empty Base64 string, which the check below rejects.
            String sessionKey = Convert.ToBase64String(authenticatorResult[0].SessionKey);
            String sessionIV = Convert.ToBase64String(authenticatorResult[0].IV);
            if (string.IsNullOrEmpty(sessionId) || string.IsNullOrEmpty(sessionKey) || string.IsNullOrEmpty(sessionIV))
            {
                DebugUtil.TraceError("Didn't receive session keys.");
                return false;
            }

            // The session key and IV are decrypted with the same private key, and they set up the
            // AES instance used for all later script and file traffic.
            mCrypto = new AesCryptoServiceProvider();
            mCrypto.Key = EncryptionUtils.Asymetric.Decrypt(KeyContainerName, sessionKey);
            mCrypto.IV = EncryptionUtils.Asymetric.Decrypt(KeyContainerName, sessionIV);

            if (string.IsNullOrEmpty(sessionId))
                return false;

            // The authenticator token is stored only on full success, and SendNotification passes
            // it to its cloud connection.
            mAuthenticatorToken = authenticatorToken;

            return true;
        }

        // Decrypts the regquested script and returns result
        private String DecryptScript(String script)
        {
            // The input must be Base64 of bytes encrypted with the session key and IV; bad Base64
            // throws FormatException, and StreamReader decodes the plain bytes as UTF-8 by
            // default.
            byte[] bytes = Convert.FromBase64String(script);
            String decryptedScript = null;

            using (ICryptoTransform decryptor = mCrypto.CreateDecryptor())
            using (MemoryStream memoryStream = new MemoryStream(bytes))
            using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
            using (StreamReader streamReader = new StreamReader(cryptoStream))
            {
                decryptedScript = streamReader.ReadToEnd();
            }

            return decryptedScript;
        }

        // Encrypts the command results
        private String EncryptScript(String script)
        {
            // Each call builds a fresh encryptor from the shared key and IV, so every result is
            // encrypted from the same starting IV.
            using (ICryptoTransform encryptor = mCrypto.CreateEncryptor())
            using (MemoryStream memoryStream = new MemoryStream())
            using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
            {
                // The writer must be closed before ToArray: closing it closes the CryptoStream,
                // which writes the final padded block. Without that the last block would be
                // missing.
                using (StreamWriter streamWriter = new StreamWriter(cryptoStream))
                {
                    streamWriter.Write(script);
                }

                byte[] bytes = memoryStream.ToArray();
                string encryptedScript = Convert.ToBase64String(bytes);

                return encryptedScript;
            }
        }

        /// <summary>
        /// Works like EncryptScript, but wraps the ciphertext in a new MemoryStream, because the
        /// one used for writing is disposed when its using block ends.
        /// </summary>
        private Stream EncryptScriptAsStream(String script)
        {
            using (ICryptoTransform encryptor = mCrypto.CreateEncryptor())
            using (MemoryStream memoryStream = new MemoryStream())
            using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
            {
                using (StreamWriter streamWriter = new StreamWriter(cryptoStream))
                {
                    streamWriter.Write(script);
                }

                byte[] bytes = memoryStream.ToArray();

                return new MemoryStream(bytes);
            }
        }

        // Encrypts stream - returns the encrypted stream
        private Stream EncryptStream(Stream s)
        {
            // Encrypts lazily: each read from the returned stream pulls plain bytes from s and
            // hands back ciphertext, and the caller owns both streams.
            return new CryptoStream(s, mCrypto.CreateEncryptor(), CryptoStreamMode.Read);
        }

        // Decyrpts stream - returns the decrypted stream
        private Stream DecryptStream(Stream s)
        {
            // Decrypts lazily as the stream is read, so a bad key or padding surfaces while the
            // consumer reads, not here.
            return new CryptoStream(s, mCrypto.CreateDecryptor(), CryptoStreamMode.Read);
        }

        // Uploads file to fts. File data in Stream
        private void PutFtsFile(String fileName, String ticket, Stream data)
        {
            // Without an FTS client the caller gets a sender FaultException with code NoFTS.
            if (this.mFts == null)
            {
                DebugUtil.TraceError("FTS not configured successfully");
                throw new FaultException(new FaultReason(new FaultReasonText("File Transfer Service not configured successfully", "en")), FaultCode.CreateSenderFaultCode("NoFTS", "Weltador.Cloud.Uplink"), "PutFtsFile");
            }

            try
            {
                DebugUtil.TraceMessage("Put FTS file - decrypting");
                // The file name and ticket arrive as Base64 ciphertext; the data is decrypted only
                // while UploadFile reads it.
                string file = DecryptScript(fileName);
                String plainTicket = DecryptScript(ticket);
                Stream plainData = DecryptStream(data);
                DebugUtil.TraceMessage("Send file to FTS");
                mFts.UploadFile(file, plainData, plainTicket);
            }
            catch
            {
                DebugUtil.TraceError("Put FTS file exception");
                throw new FaultException(new FaultReason(new FaultReasonText("File Transfer Service failed", "en")), FaultCode.CreateSenderFaultCode("FailedFTS", "Weltador.Cloud.Uplink"), "PutFtsFile");
            }

        }

        /// <summary>
        /// Takes a Base64 session-encrypted script, decrypts, parses and runs it, and returns the
        /// encrypted result. Any failure comes back as an encrypted "TRANSACTION_FAILED" string,
        /// not an exception.
        /// </summary>
        public String ExecuteScript(String script)
        {
            try
            {
                DebugUtil.TraceMessage("Recieved Script");
                DebugUtil.TraceMessage("Decrypting...");
                // The parameter is overwritten with the plain text, so the catch below logs the
                // plain script if decryption succeeded and the ciphertext if it did not.
                script = DecryptScript(script);
                DebugUtil.TraceMessage("Decrypted Script");
                DebugUtil.TraceRequestScript(script);

                Parser parser = new Parser();
                ServerCommandCollection commands = parser.ParseScript(script, customerUplinkVersion);
                commands.CustomerUplinkVersion = customerUplinkVersion;
                DebugUtil.TraceMessage("Parsing Script...");
                DebugUtil.TraceRequestScript(commands.ToScript(true));
                DebugUtil.TraceMessage("Executing Script...");

                // Execute commands
                ServerCommandsExecutor executor = new ServerCommandsExecutor(commands);
                // The run-as user and client locale come from the parsed script itself, while the
                // key container, server URL and application version come from this uplink's
                // configuration.
                ExecutionContext context = new ExecutionContext(commands.RunAs, commands.ClientLocale, this.KeyContainerName, this.AppServerURL, commands, ApplicationVersion);
                try
                {
                    // An abort is not a failure: the commands executed so far still give a normal
                    // result script, and any other exception goes to the outer catch.
                    executor.TryExecute(context);
                }
                catch (ExecutionAbortException)
                {
                    DebugUtil.TraceMessage("Execution aborted.");
                }

                // Create result
                String resultScript = executor.Call.ToScript(false);
                DebugUtil.TraceMessage("Executed Result Script");
                DebugUtil.TraceResponseScript(executor.Call.ToScript(true));

                DebugUtil.TraceMessage("Encrypting Result Script.");
                resultScript = EncryptScript(resultScript);
                DebugUtil.TraceMessage("Responding to WELTADOR Cloud.");

                // result
                return resultScript;
            }
            catch (Exception e)
            {
                DebugUtil.TraceError("Uncaught exception:");
                DebugUtil.TraceError(e.Message);
                if (e.InnerException != null)
                {
                    DebugUtil.TraceError("Inner exception:");
                    DebugUtil.TraceError(e.InnerException.Message);
                    DebugUtil.TraceError("Failing script:");
                    DebugUtil.TraceError(script);
                }
                // The fixed failure marker is encrypted with the session key like a normal result,
                // so the cloud can decrypt every reply the same way.
                return EncryptScript("TRANSACTION_FAILED");
            }
        }

        public string Echo(string message)
        {
            // The custom format groups the length by threes with spaces, so a length of 1234567 is
            // traced as "1 234 567".
            DebugUtil.TraceMessage(string.Format("Recieved Echo message with the length: {0:### ### ###}.", message.Length));

            return message;
        }

        /// <summary>
        /// Streamed form of ExecuteScript: the request is decrypted while the parser reads it, and
        /// any failure returns an encrypted error script instead of an exception.
        /// </summary>
        public Stream ExecuteStreamedScript(Stream script)
        {
            ServerCommandCollection commands = null;

            try
            {
                DebugUtil.TraceMessage("Recieved Streamed Script");
                DebugUtil.TraceMessage("Decrypting and parsing");
                ICryptoTransform decryptor = mCrypto.CreateDecryptor();
                CryptoStream cryptoStream = new CryptoStream(script, decryptor, CryptoStreamMode.Read);
                Parser parser = new Parser();
                // The parser reads straight from the decrypting stream, so decryption errors and
                // parse errors both surface here and land in the same catch.
                commands = parser.ParseScript(cryptoStream, customerUplinkVersion);
                commands.CustomerUplinkVersion = customerUplinkVersion;
                DebugUtil.TraceMessage("Parsing Script...");
                DebugUtil.TraceRequestScript(commands.ToScript(true));
                DebugUtil.TraceMessage("Executing Script...");

                // Execute commands
                ServerCommandsExecutor executor = new ServerCommandsExecutor(commands);
                // The execution context is built the same way as in ExecuteScript.
                ExecutionContext context = new ExecutionContext(commands.RunAs, commands.ClientLocale, KeyContainerName, AppServerURL, commands, ApplicationVersion);
                try
                {
                    executor.TryExecute(context);
                }
                catch (ExecutionAbortException)
                {
                    DebugUtil.TraceMessage("Execution aborted.");
                }

                // Create result
                String resultScript = executor.Call.ToScript(false);
                DebugUtil.TraceMessage("Executed Result Script");
                DebugUtil.TraceResponseScript(executor.Call.ToScript(true));

                DebugUtil.TraceMessage("Encrypting Result Script.");
                Stream resultStream = EncryptScriptAsStream(resultScript);
                DebugUtil.TraceMessage("Responding to WELTADOR Cloud.");

                return resultStream;
            }
            catch (Exception e)
            {
                // GetBaseException gives the innermost exception, whose message is more specific
                // than that of any wrapper.
                Exception baseException = e.GetBaseException();
                DebugUtil.TraceError("Uncaught exception:");
                DebugUtil.TraceError(baseException.Message);
                DebugUtil.TraceError("Failing script:");
                // commands is still null when decryption or parsing failed, so only a placeholder
                // text can be logged.
                DebugUtil.TraceError(commands != null ? commands.ToScript(true) : "Script not available.");

                // The error reply is an "UnknownError" command collection with one ServerException
                // that holds the base message, so the caller parses it like any result script.
                ServerBase unknownCommand = new ServerBase();
                ServerException serverException = new ServerException(unknownCommand, ServerException.StatusType.Error, baseException.Message);
                ServerCommandCollection errorCommands = new ServerCommandCollection("UnknownError");
                errorCommands.AddServerCall(serverException);

                return EncryptScriptAsStream(errorCommands.ToScript(false));
            }
        }

        /// <summary>
        /// Decrypts the file name and ticket and returns the downloaded file as a stream that
        /// encrypts while the caller reads it. Errors raised during that later reading are not
        /// caught here.
        /// </summary>
        public Stream GetFtsFile(String fileName, String ticket)
        {
            if (this.mFts == null)
            {
                DebugUtil.TraceError("FTS not configured successfully");
                throw new FaultException(new FaultReason(new FaultReasonText("File Transfer Service not configured successfully", "en")), FaultCode.CreateSenderFaultCode("NoFTS", "Weltador.Cloud.Uplink"), "GetFtsFile");
            }
            try
            {
                DebugUtil.TraceMessage("Get FTS file - decrypting");
                string file = DecryptScript(fileName);
                string plainTicket = DecryptScript(ticket);
                DebugUtil.TraceMessage("Get file from FTS");
                Stream download = mFts.DownloadFile(file, plainTicket);
                DebugUtil.TraceMessage("Send Encrypted bytes");
                // Encryption is lazy, so the downloaded file is never buffered in full.
                return EncryptStream(download);
            }
            catch
            {
                DebugUtil.TraceError("Get FTS file exception");
                throw new FaultException(new FaultReason(new FaultReasonText("File Transfer Service failed", "en")), FaultCode.CreateSenderFaultCode("FailedFTS", "Weltador.Cloud.Uplink"), "GetFtsFile");
            }
        }

        /// <summary>
        /// Entry point for the message-contract form of the upload; it unpacks the request into the
        /// private overload.
        /// </summary>
        public PutFtsFileResponse PutFtsFile(PutFtsFileRequest message)
        {
            if (message == null) throw new ArgumentNullException("message");
            // Any FaultException from the private overload reaches the caller unchanged, and an
            // empty response means the upload completed.
            this.PutFtsFile(message.FileName, message.Ticket, message.Data);
            return new PutFtsFileResponse();
        }

        // Interface towards WELTADOR Cloud push callback. Token must mach teh registered value in the pus module or call will fail.
        public Weltador.Cloud.ObjectModel.NotificationResult SendNotification(string token, Weltador.Cloud.ObjectModel.PushContent content, String appName, String appVersion, String targetOs, String tag)
        {
            // Stays null on every failure path (no token, wrong token or a failed cloud call), so
            // callers must treat null as failure.
            Weltador.Cloud.ObjectModel.NotificationResult result = null;

            // There is no token when registration was skipped, failed or never ran.
            if (string.IsNullOrEmpty(this.mAppServerToken))
            {
                DebugUtil.TraceError("No Token configured for this Uplink");
            }
            else if (token == this.mAppServerToken)
            {
                // Unlike during authentication, this connection carries the authenticator token
                // stored by AuthenticateUplink.
                Weltador.Cloud.Downlink.Interface.CloudConnection connection = new Weltador.Cloud.Downlink.Interface.CloudConnection(SystemID, mHostUrl, mAuthenticatorToken);
                Weltador.Cloud.BaseResources.PushNotification notification = new Weltador.Cloud.BaseResources.PushNotification()
                {
                    Content = content,
                    AppName = appName,
                    Version = appVersion,
                    TargetOs = targetOs,
                    Tag = tag
                };

                try
                {
                    // Single throws unless the cloud returns exactly one record; the catch below
                    // then only traces the error, and result stays null.
                    notification = connection.Put<Weltador.Cloud.BaseResources.PushNotification>(notification).Single();

                    result = new Weltador.Cloud.ObjectModel.NotificationResult()
                    {
                        Success = notification.Success,
                        Failure = notification.Failure
                    };

                    // Success and Failure come from the record the cloud returns, not from the
                    // request that was sent.
                    DebugUtil.TraceMessage("SendNotification " + result.ToString());
                }
                catch (Exception e)
                {
                    DebugUtil.TraceError("SendNotification Exception: " + e.Message);
                }
            }
            else
            {
                DebugUtil.TraceError("SendNotification not called from Application Server (token mismatch)");
            }

            return result;
        }
    }
}
