/*
 * Runs a login flow against a server connection. ShowDialog loops until authentication succeeds or
 * the user quits, and on each pass it either shows the login form or silently authenticates the
 * given credentials. Before the loop, GetAuthenticationStatus probes the server over HTTP to learn
 * whether the credentials get a response and whether Negotiate/NTLM is offered, which decides
 * Windows-integrated logon. AuthenticateCredentials configures the shared connection and runs
 * ValidateCredentials for password expiry and change prompts, then asks the server for the current
 * user's name and ids. Static helpers read and write stored credentials and query languages and
 * password settings through anonymous server calls; with commandLineLoginDialogDisabled set,
 * failures end the process with a ConnectionStatus code.
 */
namespace Weltador.Elredor.AccessProvider.Interactive
{
    using System;
    using System.Collections.Generic;
    using Weltador.Elredor.Data;
    using System.IO;
    using System.Windows.Forms;
    using System.Diagnostics;
    using Weltador.Elredor.Core;
    using Weltador.Elredor.Windows.Forms;
    using System.Net;
    using Microsoft.Win32;
    using System.Security.Authentication;
    using System.Net.NetworkInformation;
    using System.Runtime.Remoting;
    using System.ComponentModel;

    /// *INDENT-OFF*
    public partial class ElredorLoginDialog : IDisposable
    {
        /// <summary>
        /// Connection that ShowDialog reads and AuthenticateCredentials reconfigures (connection
        /// string, auto logon, credentials); it is set by the constructor or once through
        /// COMConnection and must be non-null before ShowDialog, which dereferences it immediately.
        /// </summary>
        private ElredorConnection connection;           // The connection to connect.
        /// <summary>
        /// Set true on an offline OK or after IdentifyCurrentUser succeeds, and false on failed
        /// authentication; ShowDialog does not reset it at the start, and its local variable of the
        /// same name drives the retry loop separately.
        /// </summary>
        private bool authenticated;                 // Physically connected flag.
        /// <summary>
        /// Reset to false at the start of ShowDialog; set when the form closes with anything but OK
        /// or Retry, or when silent authentication fails with the dialog disabled; it ends the loop
        /// and makes ShowDialog return Cancel.
        /// </summary>
        private bool quitRequested;                 // Quit the application instead of connecting.
        /// <summary>
        /// Copied from the form's OfflineMode each time the form closes with OK.
        /// </summary>
        private bool offline;                       // Is running in offline mode
        /// <summary>
        /// Copied from the form on OK; the form decides whether the console was requested.
        /// </summary>
        private bool startDebugConsole;             // Is it requested to start debug console.
        /// <summary>
        /// Only set by the public Dispose; the summary there says the instance can still be reused.
        /// </summary>
        private bool disposed;                      // Dispose called.

        // Vars.
        private string userName;
        /// <summary>
        /// First set to the identity typed for a non-auto logon, then overwritten by the server's
        /// DIRECTORY_ID column when that column is returned.
        /// </summary>
        private string userDirectoryId;
        /// <summary>
        /// Filled from the IDENTITY column of IdentifyCurrentUser; keeps its old value if the
        /// column is absent.
        /// </summary>
        private string userId;
        /// <summary>
        /// Connection string of the last successful authentication, with "/fndext/clientgateway/"
        /// removed.
        /// </summary>
        private string connectionString;
        /// <summary>
        /// Form kept across passes of ShowDialog's inner loop, rebuilt after a language change and
        /// disposed in ShowDialog's finally block; ActivateWindow works on it only while it exists.
        /// </summary>
        private frmLogin loginDialog;
        /// <summary>
        /// Static, so it affects every instance; when true, incomplete credentials, failed password
        /// checks and invoke failures end the process through Environment.Exit with a
        /// ConnectionStatus code instead of prompting.
        /// </summary>
        public static bool commandLineLoginDialogDisabled;
        /// <summary>
        /// Initialize a new instance of the ElredorLoginDialog class.
        /// </summary>
        public ElredorLoginDialog()
        {
        }


        /// <summary>
        /// Initialize a new instance of the ElredorLoginDialog class.
        /// </summary>
        /// <param name="connection">The connection to login.  The URL has to be set in the connection instance passed.</param>
        public ElredorLoginDialog(ElredorConnection connection)
        {
            // ShowDialog reads this connection's ConnectionString and AuthenticateCredentials
            // changes its settings, so an instance built with the parameterless constructor needs
            // COMConnection set first.
            this.connection = connection;
            this.disposed = false;
        }


        /// <summary>
        /// Get stored credentials used for logon.
        /// </summary>
        public static ElredorLoginCredentials GetStoredCredentials()
        {
            // Uses the user-specific store.
            return GetStoredCredentials(false);
        }


        /// <summary>
        /// Get stored credentials used for logon.
        /// </summary>
        /// <param name="useMachineStore">False = User specific store. True = Machine specific store.</param>
        public static ElredorLoginCredentials GetStoredCredentials(bool useMachineStore)
        {
            // All storage details live in ElredorLoginCredentialsStorage; this only selects user
            // or machine store.
            return ElredorLoginCredentialsStorage.RetrieveValues(useMachineStore);
        }


        /// <summary>
        /// Set store used credentials used when session is activated.
        /// </summary>
        /// <param name="credentials">The credentials to store.</param>
        public static void StoreCredentials(ElredorLoginCredentials credentials)
        {
            // Writes to the user-specific store, the same one GetStoredCredentials() reads and the
            // password-change helpers update.
            StoreCredentials(credentials, false);
        }


        /// <summary>
        /// Set store used credentials used when session is activated.
        /// </summary>
        /// <param name="credentials">The credentials to store.</param>
        /// <param name="useMachineStore">False = User specific store. True = Machine specific store.</param>
        public static void StoreCredentials(ElredorLoginCredentials credentials, bool useMachineStore)
        {
            ElredorLoginCredentialsStorage.StoreValues(credentials, useMachineStore);
        }


        /// <summary>
        /// Determines if change/expired password is enable in the server.
        /// </summary>
        /// <param name="connection">The connection object to use</param>
        /// <returns>Indicates whether change/expired password is enable in the server</returns>
        public static bool IsChangePasswordEnabled(ElredorConnection connection)
        {
            // Anonymous server call whose boolean answer comes back in the "__RESULT" attribute of
            // the row passed in. A server fault yields false. ValidateCredentials treats false as
            // "skip expiry checks", so a failing check still lets a login through.
            try
            {
                ElredorDataRow row = new ElredorDataRow();
                connection.Invoke("AnonymousAccess", "IsChangePasswordEnabled", row);
                return ((ElredorBoolAttribute)row["__RESULT"]).GetValue();
            }
            catch (ElredorServerFaultException err)
            {
                ElredorTrace.WriteLine("Error during password enable check.\r\n" + err.Message);
                return false;
            }
            catch (ElredorSystemException err)
            {
                ElredorTrace.WriteLine("Error during password enable check.\r\n" + err.Message);

                // With the dialog disabled, a system error on this check ends the process with
                // INVOKE_FAILURE (-42) before any rethrow.
                if (commandLineLoginDialogDisabled)
                {
                    Environment.ExitCode = ConnectionStatus.INVOKE_FAILURE;
                    Environment.Exit(ConnectionStatus.INVOKE_FAILURE);
                }

                // Authentication failures propagate so callers can treat them as bad credentials;
                // every other system error becomes false.
                if (err.InnerException is AuthenticationException)
                {
                    throw;
                }
                return false;
            }
        }

        /// <summary>
        /// Requests a new password
        /// </summary>
        /// <param name="username">The username to request password for</param>
        /// <param name="owner">The window owner or null</param>
        /// <param name="connectionString">The connection string</param>
        /// <param name="newPassword">Password entered by the user is returned in this param when successful otherwise null</param>
        /// <returns>Indicates the result</returns>
        public static bool ChangePassword(string username, IWin32Window owner, string connectionString, ref string newPassword)
        {
            // The second argument is true only when an owner window is supplied.
            frmChangePassword dlg = new frmChangePassword(username, owner != null, connectionString);
            dlg.ShowDialog(owner);
            if (dlg.DialogResult == DialogResult.OK)
            {
                // newPassword is assigned only on OK; otherwise it keeps whatever the caller
                // passed in.
                newPassword = dlg.NewPassword;
            }
            return dlg.DialogResult == DialogResult.OK;
        }


        /// <summary>
        /// Get used languages in the installation.
        /// </summary>
        /// <param name="connection">The connection to use</param>
        /// <returns>A list of language codes</returns>
        public static List<LanguageCode> GetUsedLanguages(ElredorConnection connection)
        {
            // get enabled languages in server
            //
            List<LanguageCode> enabledLanguages = ElredorLoginDialog.GetEnabledLanguages(connection);

            // Null means the server query failed for a non-authentication reason, so the locally
            // installed languages are used instead.
            if (enabledLanguages == null)
            {
                return ElredorTranslationUtilities.GetInstalledLanguages(null);
            }

            List<LanguageCode> usedLanguages = new List<LanguageCode>();
            bool defaultLanguageCodeFound = false;

            // Each server-enabled language is kept only if installed locally:
            // IsLanguageInstalled's result is stored as the Description, and "UndefinedLanguage"
            // marks a missing one. Example: server enables A and B, only A installed, neither is
            // the default, so the result is [A, default].
            foreach (LanguageCode langCode in enabledLanguages)
            {
                // check installed state
                langCode.Description = ElredorTranslationUtilities.IsLanguageInstalled(langCode.Code);

                if (!langCode.Description.Equals("UndefinedLanguage"))
                {
                    usedLanguages.Add(langCode);

                    // see if default language is here
                    if (langCode.Code == LanguageCode.DefaultLanguageCode.Code)
                    {
                        defaultLanguageCodeFound = true;
                    }
                }
            }
            // The default language is appended at the end when absent, so the returned list is
            // never empty.
            if (defaultLanguageCodeFound == false)
            {
                usedLanguages.Add(LanguageCode.DefaultLanguageCode);
            }

            return usedLanguages;
        }


        /// <summary>
        /// Get enabled languages in the server.
        /// </summary>
        /// <param name="connection">The connection to use</param>
        /// <returns>A list of language codes</returns>
        public static List<LanguageCode> GetEnabledLanguages(ElredorConnection connection)
        {
            try
            {
                // Create list of languages with code and description
                List<LanguageCode> enabledLanguages = new List<LanguageCode>();

                ElredorDataRow row = new ElredorDataRow();
                // The server's answer is an array attribute in "__RESULT"; its rows are read
                // below.
                connection.Invoke("AnonymousAccess", "ListEnabledForLogin", row);
                Weltador.Elredor.Data.ElredorDataRowCollection rows = ((ElredorArrayAttribute)row["__RESULT"]).GetValue().Rows;

                // Column index 3 of each row is taken as the language code; the description is
                // left empty here and filled by GetUsedLanguages.
                for (int i = 0; i < rows.Count; i++)
                {
                    enabledLanguages.Add(new LanguageCode(rows[i][3].ToString(), ""));
                }

                return enabledLanguages;
            }
            catch (ElredorException err)
            {
                // Authentication failures propagate; every other ElredorException becomes null so the
                // caller falls back to installed languages.
                if (err.InnerException is AuthenticationException)
                {
                    throw;
                }
                ElredorTrace.WriteLine("Error during getting enabled languages.\r\n" + err.Message);
                return null;
            }
        }


        /// <summary>
        /// Set the COM connection.
        /// This used to make it possible to use this component from legacy code (COM components);
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced)]
        public ElredorConnection COMConnection
        {
            set
            {
                // Null may be assigned at any time, and a non-null value only while no connection
                // is held; replacing an existing connection with another throws, so set null first
                // to swap.
                if (value != null && this.connection != null)
                {
                    throw new InvalidOperationException("Cannot change the ElredorConnection object once it is set");
                }
                else
                {
                    this.connection = value;
                }
            }
        }


        /// <summary>
        /// Gets whether connection to a server has been completed and validated.
        /// </summary>
        public bool Authenticated
        {
            // Reflects the outcome of the last ShowDialog or authentication attempt on this
            // instance.
            get
            {
                return this.authenticated;
            }
        }

        /// <summary>
        /// Indicates whether debug console has requested to be opened.
        /// </summary>
        public bool StartDebugConsole
        {
            get
            {
                return this.startDebugConsole;
            }
        }


        /// <summary>
        /// Gets whether user has requested to quit the application.
        /// </summary>
        public bool QuitRequested
        {
            get
            {
                // True when ShowDialog ended because the user cancelled or silent authentication
                // failed with the dialog disabled.
                return this.quitRequested;
            }
        }


        /// <summary>
        /// Indicates whether to work in offline mode or not.
        /// </summary>
        public bool Offline
        {
            get
            {
                return this.offline;
            }
        }


        /// <summary>
        /// Gets the user name.
        /// </summary>
        public string UserName
        {
            get
            {
                // Filled from the DESCRIPTION column returned by IdentifyCurrentUser.
                return this.userName;
            }
        }


        /// <summary>
        /// Gets the user directory id.
        /// </summary>
        public string UserDirectoryId
        {
            get
            {
                return this.userDirectoryId;
            }
        }


        /// <summary>
        /// Gets the user_id.
        /// </summary>
        public string UserId
        {
            get
            {
                return this.userId;
            }
        }


        /// <summary>
        /// The connect string which was used when connecting to the server.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return this.connectionString;
            }
        }


        /// <summary>
        /// Show login dialog and make connection if login information is specified.
        /// </summary>
        /// <returns></returns>
        public DialogResult ShowDialog(ElredorLoginCredentials defaultCredentials, bool hideConnectTo)
        {
            // Passes showDialogAlways = true, so the form is shown on the first pass even when
            // stored credentials would allow a silent logon.
            return ShowDialog(defaultCredentials, hideConnectTo, true);
        }

        /// <summary>
        /// Returns true the specified credentials use WIA (i.e. pass-through AD authentication)
        /// </summary>
        /// <param name="credentials"></param>
        /// <returns></returns>
        public static bool IsWIA(ElredorLoginCredentials credentials)
        {
            // Makes a live HTTP request to ConnectTo; the WIA bit is set when the Authorization or
            // WWW-Authenticate header starts with negotiate or ntlm, whether or not the request
            // succeeded.
            AuthenticationStatus status = GetAuthenticationStatus(credentials);
            return (status & AuthenticationStatus.WIA) == AuthenticationStatus.WIA;
        }

        /// <summary>
        /// Show login dialog and make connection if login information is specified.
        /// </summary>
        /// <returns></returns>
        public DialogResult ShowDialog(ElredorLoginCredentials defaultCredentials, bool hideConnectTo, bool showDialogAlways, string optionalAssemblyPath = "")
        {

            // Re-chosen on every pass: only when exactly one form is open does it become the
            // owner.
            Form owner = null;

            bool showLoginDialog = defaultCredentials.ShowLoginDialog;
            bool authenticated = false;

            // Holds the credentials for the next authentication attempt; after an OK it is
            // replaced by the form's credentials.
            ElredorLoginCredentials credentials = defaultCredentials;

            // A connection string already on the connection overrides ConnectTo in the caller's
            // credentials object, which is modified in place.
            if (!ElredorString.IsEmpty(this.connection.ConnectionString))
            {
                defaultCredentials.ConnectTo = this.connection.ConnectionString;
            }

            // The server is probed once before the loop; status and WIA are reused on every pass
            // unless the user replaces WIA credentials with explicit ones.
            AuthenticationStatus status = GetAuthenticationStatus(defaultCredentials);
            bool WIA = (status & AuthenticationStatus.WIA) == AuthenticationStatus.WIA;
            
            // Exit if the login dialog is disabled and the credentials are incomplete.
            if (commandLineLoginDialogDisabled && (ElredorString.IsEmpty(defaultCredentials.UserName) || ElredorString.IsEmpty(defaultCredentials.Password) || ElredorString.IsEmpty(defaultCredentials.ConnectTo)))
            {
                // Any empty user name, password or ConnectTo ends the process with
                // INCOMPLETE_CREDENTIALS (-4); Environment.Exit does not return.
                Environment.ExitCode = ConnectionStatus.INCOMPLETE_CREDENTIALS;
                Environment.Exit(ConnectionStatus.INCOMPLETE_CREDENTIALS);
            }

            // Example: no user name, so default Windows credentials are sent; the probe succeeds
            // and the server challenges with Negotiate, giving
            // Succeeded|WithDefaultCredentials|WIA = 13, so WIA is true and savedCredsValid is
            // true without a password.
            bool savedCredsValid = ((status & AuthenticationStatus.Succeeded) == AuthenticationStatus.Succeeded) && (WIA || (!ElredorString.IsEmpty(defaultCredentials.UserName) && !ElredorString.IsEmpty(defaultCredentials.Password)));

            quitRequested = false;

            loginDialog = null;

            bool retry = false;
            try
            {
                int tries = 0;
                do
                {
                    // tries is 1 on the first pass, so retry is false; from the second pass on it
                    // is true, which forces the form when the dialog is allowed.
                    retry = ++tries > 1;
                    // The form is shown when showDialogAlways is set, even with the dialog
                    // disabled; otherwise only if the dialog is allowed and ShowLoginDialog is
                    // set, the credentials are neither externally identified nor valid, or this is
                    // a retry. Otherwise authentication is attempted silently.
                    if (showDialogAlways || (!commandLineLoginDialogDisabled && (showLoginDialog || (!showLoginDialog && !(credentials.IdentifiedExternally || savedCredsValid) || retry))))
                    {
                        ElredorLoginCredentials loginCredentials = null;
                        DialogResult result = DialogResult.Cancel;
                        // Repeats only when the form returns Retry after a language change,
                        // rebuilding the form each time.
                        do
                        {
                            result = DialogResult.Cancel;

                            // A form is built on the first pass and after each Retry;
                            // ForcedShowChangePassword is cleared after first use so rebuilt forms
                            // do not force it again.
                            if (loginDialog == null)
                            {
                                loginDialog = new frmLogin(showDialogAlways, defaultCredentials.ForcedShowChangePassword, optionalAssemblyPath, defaultCredentials.IdleRestart);
                                defaultCredentials.ForcedShowChangePassword = false;
                                loginDialog.HideConnectTo = hideConnectTo;
                            }

                            if (Application.OpenForms != null)
                            {
                                if (Application.OpenForms.Count == 1)
                                {
                                    owner = Application.OpenForms[0];
                                }
                            }

                            // After a language change the previous form's entries are restored
                            // into the new form instead of the original credentials.
                            if (loginCredentials != null)
                            {
                                loginDialog.RestoreStateAfterLanguageChange = true;
                                loginDialog.LoginCredentials = loginCredentials;
                            }
                            else
                            {
                                loginDialog.LoginCredentials = credentials;
                            }
                            
                            result = loginDialog.ShowDialog(owner);

                            // The owner is refreshed and cleared so the next pass picks it again
                            // from the open forms.
                            if (owner != null)
                            {
                                owner.Refresh();
                                owner = null;
                            }

                            switch (result)
                            {
                                case DialogResult.OK:
                                    // Offline mode skips server authentication entirely but still
                                    // marks both flags as authenticated.
                                    offline = loginDialog.OfflineMode;
                                    // The proxy choice is applied to the connection before any
                                    // authentication request.
                                    connection.UseDefaultProxy = loginDialog.LoginCredentials.UseProxy;
                                    if (loginDialog.OfflineMode)
                                    {
                                        this.authenticated = true;
                                        authenticated = true;
                                    }
                                    else
                                    {
                                        credentials = loginDialog.LoginCredentials;

                                        // WIA was detected but the user entered explicit
                                        // credentials: the server is probed again with them,
                                        // AuthenticateCredentials runs only if that probe
                                        // succeeds, and otherwise the invalid-credentials message
                                        // is shown and the loop repeats.
                                        if (WIA && !credentials.IdentifiedExternally)
                                        {
                                            // We were in WIA mode, but the credentials are now changed (user login / password instead of WIAuthentication)
                                            status = GetAuthenticationStatus(credentials);
                                            if ((status & AuthenticationStatus.Succeeded) == AuthenticationStatus.Succeeded)
                                            {
                                                authenticated = AuthenticateCredentials(credentials, true); // True = forceWIA since we were in WIA mode
                                            }
                                            else
                                            {
                                                ElredorMessageBox.Show(Properties.Resources.InvalidUsernamePassword, Properties.Resources.SecurityErrorDialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            }
                                        }
                                        else
                                        {
                                            // The isWIA flag is false here;
                                            // AuthenticateCredentials still uses auto logon when
                                            // the credentials are externally identified.
                                            authenticated = AuthenticateCredentials(credentials, false);
                                        }
                                    }
                                    // Read on every OK, including offline mode.
                                    startDebugConsole = loginDialog.StartDebugConsole;
                                    break;

                                case DialogResult.Retry:
                                    // language changed, restart the loop with settings
                                    // restore state after language change
                                    loginCredentials = loginDialog.LoginCredentials;
                                    // The form reference is dropped so the next inner pass builds
                                    // a form in the newly chosen language.
                                    loginDialog = null;
                                    break;

                                // Cancel, Abort or any other result ends the outer loop as a quit.
                                default:
                                    quitRequested = true;
                                    break;

                            }
                        } while (result == DialogResult.Retry);
                    }
                    else
                    {
                        // Silent path: the WIA result of the probe decides between auto logon and
                        // explicit credentials.
                        authenticated = AuthenticateCredentials(credentials, WIA);
                        // Without this, a failed silent attempt with the dialog disabled would
                        // loop forever, since the form can never appear.
                        if (!authenticated && commandLineLoginDialogDisabled)
                        {
                            quitRequested = true;
                        }
                    }

                    if (connection == null)
                    {
                        credentials.ShowLoginDialog = true;
                    }
                } while (!authenticated && !quitRequested);

                // Any exit other than a quit means authentication succeeded or offline mode was
                // chosen.
                return quitRequested ? DialogResult.Cancel : DialogResult.OK;

            }
            catch (Exception err)
            {
                // Any unexpected exception is shown to the user wrapped in a system exception, and
                // the caller gets Abort.
                ElredorSystemException weltadorErr = new ElredorSystemException("Failed to create application", err);
                weltadorErr.Show();
                return DialogResult.Abort;
            }
            finally
            {
                // Need cleanup to be able to recreate ElredorLoginDialog object from same object.
                if (loginDialog != null)
                {
                    // Disposing here lets the same instance run ShowDialog again, since a fresh
                    // form is then built.
                    loginDialog.Dispose();
                    loginDialog = null;
                }
            }
        }


        /// <summary>
        /// Validates the given credentials. PreCondition: Connection must not be null
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        private static bool ValidateCredentials(ElredorConnection connection)
        {
            // Filled by GetPasswordExpiration and used below as the warning window in days.
            double days;
            double status = -1;
            string statusMessage;
            bool successful = false;

            // An empty password is rejected before any server call, so no exit code is set for
            // this case.
            if (string.IsNullOrEmpty(connection.Credential.Password))
            {
                ElredorMessageBox.Show(Properties.Resources.EmptyPasswordNotAllowed, Properties.Resources.SecurityErrorDialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            
            // If the server does not report password change as enabled, or the check failed,
            // expiry is not checked and the login is accepted.
            if (!IsChangePasswordEnabled(connection))
            {
                ElredorTrace.WriteLine("Authentication method is not database, not checking password expiration.");
                return true;
            }

            // status receives a ConnectionStatus code as a double, statusMessage a text used only
            // in traces.
            DateTime passwordExpiration = GetPasswordExpiration(connection.Credential.UserName, connection.Credential.Password, out days, out status, out statusMessage, connection);

            Console.WriteLine("Connection status : " + status);
            Console.WriteLine("1 - SUCCESS \n0 - FAILURE \n-1 - PASSWORD_EXPIRED"+
                              "-2 - INVALID_CREDENTIALS" +
                              "-3 - ACCOUNT_LOCKED" +
                              "-42 - INVOKE_FAILURE");

            // The process exit code is set for every status, even in interactive mode; with the
            // dialog disabled any non-success ends the process right away.
            Environment.ExitCode = (int)status;

            if (commandLineLoginDialogDisabled && status != ConnectionStatus.SUCCESS)
            {
                Environment.Exit((int)status);
            }
                    
            // Cast to int so the double status matches the ConnectionStatus constants.
            switch ((int)status)
            {
                case ConnectionStatus.SUCCESS:

                    // Example: days = 7 and expiry 3 days away, so now + 7 is later than the
                    // expiry and the user is offered a change; the login succeeds whatever they
                    // answer.
                    if (DateTime.Now.AddDays(days) > passwordExpiration)
                    {
                        if (ElredorMessageBox.Show(String.Format(Properties.Resources.PasswordWillExpireNotification, days), Properties.Resources.SecurityErrorDialogTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            ChangingPassword(connection);
                        }
                    }
                    else if (days == 0.0 && passwordExpiration == DateTime.MaxValue)
                    {
                        // The second notice applies when days is zero and the expiry is
                        // DateTime.MaxValue, a combination the status code alone does not
                        // distinguish.
                        if (ElredorMessageBox.Show(Properties.Resources.PasswordWillExpireSoonNotification, Properties.Resources.SecurityErrorDialogTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            ChangingPassword(connection);
                        }
                    }

                    successful = true;
                    break;
                // Failures of the expiry call itself are traced and treated as success, so the
                // login proceeds.
                case ConnectionStatus.FAILURE:

                    ElredorTrace.WriteLine("Failure: Error during invokation of GetPasswordExpiration: " + statusMessage);
                    successful = true;
                    break;

                case ConnectionStatus.PASSWORD_EXPIRED:
                    // An expired password passes only if the user actually changes it.
                    successful = ChangeExpiredPassword(connection);
                    break;

                // Invalid credentials and locked accounts leave successful false, so the caller
                // keeps looping.
                case ConnectionStatus.INVALID_CREDENTIALS:
                    ElredorMessageBox.Show(Properties.Resources.InvalidUsernamePassword, Properties.Resources.SecurityErrorDialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;

                case ConnectionStatus.ACCOUNT_LOCKED:                    
                    ElredorMessageBox.Show(Properties.Resources.AccountLocked, Properties.Resources.SecurityErrorDialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);                    
                    break;

                case ConnectionStatus.INVOKE_FAILURE:

                    ElredorTrace.WriteLine("Invoke_Failure: Error during invokation of GetPasswordExpiration: " + statusMessage);
                    // Treated like FAILURE: traced, and the login proceeds.
                    successful = true;
                    break;

                default:
                    ElredorTrace.WriteLine("Unhandled_Status: Error during invokation of GetPasswordExpiration: " + statusMessage);
                    successful = true;
                    break;
            }
            return successful;
        }

        /// <summary>
        /// Optional change offered after an expiry warning. On OK the new password goes into the
        /// connection's credential object and into SetCredentials, and into the user store only if
        /// the stored record has RememberPassword; a cancel changes nothing.
        /// </summary>
        private static void ChangingPassword(ElredorConnection connection)
        {
            string newPassword = "";
            if (ChangePassword(connection.Credential.UserName, null, connection.ConnectionString, ref newPassword))
            {
                connection.Credential.Password = newPassword;
                connection.SetCredentials(connection.Credential.UserName, newPassword);
                ElredorLoginCredentials savedCreds = GetStoredCredentials();
                if (savedCreds.RememberPassword)
                {
                    savedCreds.Password = newPassword;
                    StoreCredentials(savedCreds);
                }
            }
        }

        /// <summary>
        /// Changs user's expired password
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        private static bool ChangeExpiredPassword(ElredorConnection connection)
        {
            // Unlike the optional change, the user must change the password here to succeed; if
            // the server does not allow changing expired passwords, only a message is shown and
            // false is returned.
            if (IsChangeExpiredPasswordEnabled(connection))
            {
                ElredorMessageBox.Show(Properties.Resources.PasswordChangeRequired, Properties.Resources.SecurityErrorDialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                string newPassword = "";
                if (ChangePassword(connection.Credential.UserName, null, connection.ConnectionString, ref newPassword))
                {
                    connection.Credential.Password = newPassword;
                    connection.SetCredentials(connection.Credential.UserName, newPassword);
                    // The stored password is updated only when the user chose to remember it, so
                    // the next silent logon uses the new one.
                    ElredorLoginCredentials savedCreds = GetStoredCredentials();
                    if (savedCreds.RememberPassword)
                    {
                        savedCreds.Password = newPassword;
                        StoreCredentials(savedCreds);
                    }
                    return true;
                }

                return false;                
            }
            else
            {
                ElredorMessageBox.Show(Properties.Resources.PassWordExpired, Properties.Resources.SecurityErrorDialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// Determines if change/expired password is enable in the server
        /// </summary>
        /// <param name="connection">The connection object to use</param>
        /// <returns>Indicates whether change/expired password is enable in the server</returns>
        internal static bool IsChangeExpiredPasswordEnabled(ElredorConnection connection)
        {
            // Unlike IsChangePasswordEnabled, errors here never exit or rethrow; any server or
            // system fault yields false, which sends the user to the "password expired" message.
            try
            {
                ElredorDataRow row = new ElredorDataRow();
                connection.Invoke("AnonymousAccess", "isChangeExpiredPasswordEnabled", row);
                return ((ElredorBoolAttribute)row["__RESULT"]).GetValue();
            }
            catch (ElredorServerFaultException err)
            {
                ElredorTrace.WriteLine("Error during expired password enable check.\r\n" + err.Message);
                return false;
            }
            catch (ElredorSystemException err)
            {
                ElredorTrace.WriteLine("Error during expired password enable check.\r\n" + err.Message);
                return false;
            }
        }


        /// <summary>
        /// Activates window even tough user attended to close it.
        /// </summary>
        public void ActivateWindow()
        {
            // Does nothing when no form is currently held, e.g. before or after ShowDialog.
            if (loginDialog != null)
            {
                loginDialog.WindowState = FormWindowState.Normal;
                loginDialog.Activate();
            }
        }

        /// <summary>
        /// Bit flags that combine: a result holds Succeeded or NotSucceeded, optionally
        /// WithDefaultCredentials, and either WIA or Other; None is returned alone when no request
        /// could be built. Example: 1 | 4 | 8 = 13.
        /// </summary>
        [Flags]
        private enum AuthenticationStatus
        {
            Succeeded = 1,
            NotSucceeded = 2,
            WithDefaultCredentials = 4,
            WIA = 8,
            Other = 16,
            None = 32
        };

        /// <summary>
        /// Sends one HTTP request to ConnectTo with either explicit or default Windows credentials
        /// and reads the authentication headers to decide whether Windows-integrated logon is
        /// available.
        /// </summary>
        private static AuthenticationStatus GetAuthenticationStatus(ElredorLoginCredentials loginCredentials)
        {
            HttpWebRequest myRequest;
            try
            {
                Uri uri;
                if (loginCredentials.ConnectTo.StartsWith(Uri.UriSchemeHttp))
                {
                    uri = new Uri(loginCredentials.ConnectTo);
                }
                else
                {
                    uri = new Uri(Uri.UriSchemeHttp + Uri.SchemeDelimiter + loginCredentials.ConnectTo);
                }

                myRequest = ElredorConnectionUtil.CreateWebRequest(uri, loginCredentials.UseProxy);
            }
            catch
            {
                // None has neither Succeeded nor WIA set, so callers treat it as a failed, non-WIA
                // probe.
                return AuthenticationStatus.None;   // Happens when ConnectTo is not set.
            }
            if (myRequest == null)
            {
                // happens when the URI is invalid
                return AuthenticationStatus.None;
            }

            // return values
            AuthenticationStatus returnStatus = AuthenticationStatus.Succeeded;
            WebHeaderCollection headerCollection = null;

            try
            {
                // AD Authentication
                if (!ElredorString.IsEmpty(loginCredentials.UserName) && loginCredentials.RememberPassword)
                {
                    // Explicit credentials are sent only when a user name exists and
                    // RememberPassword is set; otherwise the default Windows credentials are used.
                    string user = loginCredentials.UserName;
                    string domain = loginCredentials.Domain;
                    string split = "";
                    if (user.Contains("//"))
                    {
                        split = "//";
                    }
                    else if (user.Contains(@"\"))
                    {
                        split = @"\";
                    }

                    if (!ElredorString.IsEmpty(split))
                    {
                        string[] tokens = user.Split(new string[] { split }, StringSplitOptions.None);
                        domain = tokens[0];
                        user = tokens[1];
                    }

                    myRequest.Credentials = new NetworkCredential(user, loginCredentials.Password, domain);
                }
                else
                {
                    // WIA Authentication
                    myRequest.Credentials = CredentialCache.DefaultCredentials;
                    // Marks that the probe ran with the process's own Windows credentials.
                    returnStatus |= AuthenticationStatus.WithDefaultCredentials;
                }

                // get the response
                WebResponse myResponse = myRequest.GetResponse();
                // The body is read and discarded; only whether the request succeeds and which
                // headers appear matter.
                StreamReader sr = new StreamReader(myResponse.GetResponseStream());
                sr.ReadToEnd();
                sr.Close();
                // On success the request's own headers are inspected, where the Authorization
                // header that was sent appears.
                headerCollection = myRequest.Headers;
            }
            catch (WebException ex)
            {
                // A WebException with a response, such as an authentication challenge, supplies
                // the server's WWW-Authenticate header.
                if (ex.Response != null)
                {
                    headerCollection = ex.Response.Headers;
                }
                // Replaces Succeeded and drops WithDefaultCredentials; only the WIA or Other bit
                // is added afterwards.
                returnStatus = AuthenticationStatus.NotSucceeded;
            }
            catch
            {
                headerCollection = myRequest.Headers;
                returnStatus = AuthenticationStatus.NotSucceeded;
            }

            // get the Authorization or WWW-Authenticate header
            String header = null;
            if (headerCollection != null)
            {
                // The Authorization header is preferred, with WWW-Authenticate as fallback when it
                // is empty.
                header = headerCollection.Get("Authorization");
                if (ElredorString.IsEmpty(header))
                {
                    header = headerCollection.Get("WWW-Authenticate");
                }
            }

            // Case-insensitive prefix match on "negotiate" or "ntlm"; any other scheme, or no
            // header, gives Other.
            if (!ElredorString.IsEmpty(header) && (header.ToLower().StartsWith("negotiate") || header.ToLower().StartsWith("ntlm")))
            {
                // Supports WIA
                returnStatus |= AuthenticationStatus.WIA;
            }
            else
            {
                returnStatus |= AuthenticationStatus.Other;
            }

            return returnStatus;
        }

        private bool AuthenticateCredentials(ElredorLoginCredentials loginCreds, bool isWIA)
        {
            // The connection's interactive and exception settings are saved, forced off so
            // failures throw into the catch below, and restored in finally.
            bool interactiveMode = connection.InteractiveMode;
            bool catchExceptions = connection.CatchExceptions;
           
            try
            {
                connection.InteractiveMode = false;
                connection.CatchExceptions = false;

                // The connection's string is replaced by the credentials' ConnectTo before any
                // call.
                connection.ConnectionString = loginCreds.ConnectTo;

                // Externally identified credentials always use auto logon; otherwise the isWIA
                // flag decides.
                connection.AutoLogon = loginCreds.IdentifiedExternally ? true : isWIA;

                if (!connection.AutoLogon)
                {
                    // Identity, not UserName, is sent as the logon name and remembered as the
                    // directory id.
                    connection.SetCredentials(loginCreds.Identity, loginCreds.Password);
                    userDirectoryId = loginCreds.Identity;
                    // Check for if user password expired 
                    if (!ValidateCredentials(connection)) // if user password needs to be changed
                    {
                        this.authenticated = false;
                        return this.authenticated;
                    }
                }

                ElredorDataRow row = new ElredorDataRow();
                // A successful call proves the logon; each user field below is updated only if its
                // column is present.
                connection.Invoke("ClientApplication", "IdentifyCurrentUser", row);

                if (row.Columns.AttributeExist("DESCRIPTION"))
                {
                    userName = ((ElredorAlphaAttribute)row["DESCRIPTION"]).GetValue();
                }

                if (row.Columns.AttributeExist("IDENTITY"))
                {
                    userId = ((ElredorAlphaAttribute)row["IDENTITY"]).GetValue();
                }

                if (row.Columns.AttributeExist("DIRECTORY_ID"))
                {
                    userDirectoryId = ((ElredorAlphaAttribute)row["DIRECTORY_ID"]).GetValue();
                }

                // The stored connection string has the client gateway path removed, e.g. for
                // display or reuse.
                connectionString = connection.ConnectionString.Replace("/fndext/clientgateway/", "");
                this.authenticated = true;
            }
            catch (Exception err)
            {
                ElredorException elredorErr = err as ElredorException;
                // Connection-failed exceptions are shown as they are; other exceptions whose inner
                // exception is an AuthenticationException return false silently so the loop can
                // prompt again.
                if (elredorErr == null || !(elredorErr is ElredorConnectionFailedException))
                {
                    if (err.InnerException is AuthenticationException)
                    {
                        this.authenticated = false;
                        return this.authenticated;
                    }
                    if (err.InnerException == null)
                    {
                        // Without an inner exception the error is replaced by a generic
                        // access-denied message naming the server and user.
                        elredorErr = new ElredorSystemException("There is currently a problem connecting to '" + loginCreds.ConnectTo + "'. User " + loginCreds.UserName + " is not allowed access.\r\nMost likely causes:\r\n * User not set Active.\r\n * User is not granted connect privileges.\r\n\r\nContact your system administrator if this condition persists.");
                    }
                    else
                    {
                        // Otherwise the message and stack trace are shown, keeping the inner
                        // exception.
                        elredorErr = new ElredorSystemException(err.Message + "\r\n\r\n" + err.StackTrace, err.InnerException);
                    }
                }
                elredorErr.Show();
                this.authenticated = false;
            }
            finally
            {
                // Restored on every path, including the early returns.
                connection.InteractiveMode = interactiveMode;
                connection.CatchExceptions = catchExceptions;
            }
            return this.authenticated;
        }


        /// <summary>
        /// Dispose resources used by the component.
        /// The component can be resued after this operation.
        /// </summary>
        public void Dispose()
        {
            // Dispose all allocated resources.
            Dispose(true);
            // No finalizer is shown, so suppressing finalization here has no further effect in
            // this code.
            GC.SuppressFinalize(this);
            disposed = true;
        }

        /// <summary>
        /// Dispose the object.
        /// </summary>
        /// <param name="disposing">True indicates that the component shall dispose it's resources.</param>
        protected virtual void Dispose(bool disposing)
        {

            // The form is disposed and released only if not already disposed; an already-disposed
            // form stays referenced.
            if (disposing && loginDialog != null)
            {
                if (!loginDialog.IsDisposed)
                {
                    loginDialog.Dispose();
                    loginDialog = null;
                }
            }
        }


        /// <summary>
        /// Is the ElredorLoginDialog component disposed.
        /// </summary>
        public bool IsDisposed
        {
            get { return this.disposed; }
        }

        /// <summary>
        /// Connection Status codes used when validating password on invoke
        /// </summary>
        private static class ConnectionStatus
        {
            /// <summary>
            /// Status codes returned by the password-expiry check and used as process exit codes;
            /// INCOMPLETE_CREDENTIALS is used only by ShowDialog's pre-check.
            /// </summary>
            public const int SUCCESS = 1;
            public const int FAILURE = 0;
            public const int PASSWORD_EXPIRED = -1;
            public const int INVALID_CREDENTIALS = -2;
            public const int ACCOUNT_LOCKED = -3;
            public const int INVOKE_FAILURE = -42;
            public const int INCOMPLETE_CREDENTIALS = -4;
        }

    }
    /// *INDENT-ON*
}
