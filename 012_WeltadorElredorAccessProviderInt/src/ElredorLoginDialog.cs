/*
 * Runs the interactive login for a server connection: ShowDialog decides from the supplied
 * credentials and the static commandLineLoginDialogDisabled switch whether to show the frmLogin
 * form or log in silently. It then passes the chosen credentials to AuthenticateCredentials, which
 * configures the shared connection, calls the server's IdentifyCurrentUser and records the user
 * fields read by the public properties. Successful logins are saved through
 * ElredorLoginCredentialsStorage, which keeps the password only in encrypted form. A connection
 * must be given through the constructor or COMConnection before ShowDialog, because ShowDialog and
 * AuthenticateCredentials dereference it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security;
using System.Security.Authentication;

using Weltador.Elredor;
using Weltador.Elredor.Core;
using Weltador.Elredor.Data;
using Weltador.Elredor.AccessProvider.PLSQL;
using Weltador.Elredor.Windows.Forms;
using Weltador.Elredor.AccessProvider.Interactive.Properties;
namespace Weltador.Elredor.AccessProvider.Interactive
{
    /// <summary>
    /// This class is used when interaction with the end-user is needed. It is a dialog for interaction with the Server Framework. 
    /// </summary>
    public class ElredorLoginDialog : IDisposable
    {
        /// <summary>
        /// Locale the client falls back to: AuthenticateCredentials skips the server language check
        /// for it, and checkLanguage switches to it when the requested locale is not enabled for
        /// login.
        /// </summary>
        private const string ULTIMATE_FALLBACK_LANGUAGE = "en-US";

        /// <summary>
        /// Shared with the login flow: AuthenticateCredentials writes its connection string, locale
        /// and logon settings before each server call, and ShowDialog sets its proxy use.
        /// </summary>
        ElredorConnection connection;
        /// <summary>
        /// Result of the last AuthenticateCredentials call, or true in offline mode; ShowDialog
        /// also declares a local of the same name that shadows this field.
        /// </summary>
        bool authenticated;
        /// <summary>
        /// Set when the user cancels or closes the form, or when the server names no user;
        /// ShowDialog then returns Cancel.
        /// </summary>
        bool quitRequested;
        bool offline;
        bool startDebugConsole;
        
        // User information
        string userName;
        /// <summary>
        /// These user fields, like userName, come from the IdentifyCurrentUser row and keep their
        /// earlier values when that row lacks the matching column.
        /// </summary>
        string userDirectoryId;
        string userId;
        /// <summary>
        /// Server address after a successful login, with the client gateway path removed.
        /// </summary>
        string connectionString;

        bool disposed;

        [Flags]
        private enum AuthenticationStatus
        {
            Succeeded = 1,           // If all attempted methods succeded
            NotSucceeded = 2,        // At least one attempted method failed
            WithDefaultCredentials = 4,  // Used default credentials
            Other = 16,               // None of the attempted methods succeeded, 
            None = 32
        };

        /// <summary>
        /// Values written to Environment.ExitCode so a caller running the client without a dialog
        /// can read the outcome: 1 or 0 after a silent attempt, -4 when command-line mode lacks a
        /// user name, password or server.
        /// </summary>
        private static class ConnectionStatus
        {
            public const int SUCCESS = 1;
            public const int FAILURE = 0;
            public const int PASSWORD_EXPIRED = -1;
            public const int INVALID_CREDENTIALS = -2;
            public const int ACCOUNT_LOCKED = -3;
            public const int INVOKE_FAILURE = -42;
            public const int INCOMPLETE_CREDENTIALS = -4;
        }

        /// <summary>
        /// When true, no login form or error box appears: ShowDialog exits the process with an exit
        /// code instead, and AuthenticateCredentials does not show its errors. Being static, it
        /// affects every instance.
        /// </summary>
        public static bool commandLineLoginDialogDisabled = false;

        /// <summary>
        /// Kept in a field so ActivateWindow and Dispose can reach the form while ShowDialog runs;
        /// ShowDialog disposes it and sets it back to null when it finishes.
        /// </summary>
        frmLogin loginDialog = null;

        #region Constructors 

        /// <summary>
        /// Create a new login dialog.
        /// </summary>
        public ElredorLoginDialog()
            : base()
        {
        }

        /// <summary>
        /// Create a new login dialog with a elredor connection object.
        /// </summary>
        public ElredorLoginDialog(ElredorConnection connection)
            : this()
        {
            this.connection = connection;
            this.disposed = false;
        }

        #endregion 

        #region Login credentials 

        public static ElredorLoginCredentials GetStoredCredentials()
        {
            // Reads only the current user's stored settings, never the machine-wide copy.
            return GetStoredCredentials(false);
        }

        public static ElredorLoginCredentials GetStoredCredentials(Boolean useMachineStore)
        {
            // With useMachineStore true, the machine-wide copy is used only when the user's copy
            // is missing or has no server address; a stored password comes back decrypted unless
            // remembering it is disabled.
            return ElredorLoginCredentialsStorage.RetrieveValues(useMachineStore);
        }

        public static void StoreCredentials(ElredorLoginCredentials credentials)
        {
            StoreCredentials(credentials, false);
        }

        public static void StoreCredentials(ElredorLoginCredentials credentials, Boolean useMachineStore)
        {
            // The password is saved only when RememberPassword is set, encrypted for the current
            // user; the user name is blanked in the file when remembering users is disabled, and
            // the object gets its values back after saving.
            ElredorLoginCredentialsStorage.StoreValues(credentials, useMachineStore);
        }
        #endregion 

        /// <summary>
        /// Check if change password is enabled
        /// </summary>
        public static bool IsChangePasswordEnabled(ElredorConnection connection)
        {
            // Asks the server anonymously, so it works before login; the answer comes back in the
            // __RESULT column of the row passed as argument. Server faults and system errors are
            // traced and give false, while any other exception, such as a failed cast, reaches the
            // caller.
            try
            {
                ElredorDataRow result = new ElredorDataRow();
                connection.Invoke("AnonymousAccess", "IsChangePasswordEnabled", new object[] { result });
                ElredorBoolAttribute retVal = (ElredorBoolAttribute)result["__RESULT"];
                return retVal.GetValue();
            }
            catch (ElredorServerFaultException exc)
            {
                ElredorTrace.WriteLine("Error during password enable check.\r\n" + exc.Message);
            }
            catch (ElredorSystemException exc)
            {
                ElredorTrace.WriteLine("Error during password enable check.\r\n" + exc.Message);
            }
            return false;
        }

		public static bool ChangePassword(string username, IWin32Window owner, string connectionString, ref string newPassword)
        {
            // The second argument tells the form whether an owner window was supplied.
            frmChangePassword changePasswordDialog = new frmChangePassword(username, owner != null, connectionString);
            changePasswordDialog.ShowDialog(owner);
            // newPassword stays unchanged unless the user confirms with OK.
            if (changePasswordDialog.DialogResult == DialogResult.OK)
                newPassword = changePasswordDialog.NewPassword;
            return changePasswordDialog.DialogResult == DialogResult.OK;
        }

        /// <summary>
        /// Populate a list of languages that has been installed
        /// </summary>
        public static List<LanguageCode> GetUsedLanguages(ElredorConnection connection)
        {
            return ElredorTranslationUtilities.GetInstalledLanguages(null);
        }
        
        #region Properties 

        /// <summary>
        /// Set connection object.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ElredorConnection COMConnection
        {
            set
            {
                // A non-null connection can be set only while none is held; assigning null is
                // always allowed, so a caller can clear it and then set another.
                if ((value != null) && (connection != null))
                    throw new System.InvalidOperationException("Cannot change the ElredorConnection object once it is set");
                connection = value;
            }
        }

        /// <summary>
        /// True if the user was successfully authenticated, otherwise false.
        /// </summary>
        public bool Authenticated
        {
            get { return authenticated; }
        }

        public bool StartDebugConsole
        {
            get { return startDebugConsole; }
        }

        /// <summary>
        /// True if user requested a quit of application, otherwise false.
        /// </summary>
        public bool QuitRequested
        {
            get { return quitRequested; }
        }

        /// <summary>
        /// True if offline mode is chosen, otherwise false.
        /// </summary>
        public bool Offline
        {
            get { return offline; }
        }

        /// <summary>
        /// The name of the user, if succeeded.
        /// </summary>
        public string UserName
        {
            get { return userName; }
        }

        /// <summary>
        /// The directory Id of the user, if succeeded.
        /// </summary>
        public string UserDirectoryId
        {
            get { return userDirectoryId; }
        }

        /// <summary>
        /// The id of the user, if succeeded.
        /// </summary>
        public string UserId
        {
            get { return userId; }
        }

        /// <summary>
        /// The connection string of the server, if succeeded.
        /// </summary>
        public string ConnectionString
        {
            get { return connectionString; }
        }

        #endregion 


        #region ShowDialog 

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <param name="defaultCredentials">The default credential, used when first shown.</param>
        /// <param name="hideConnectTo">If true, the server connection field is hidden.</param>
        /// <returns>OK if the dialog finished, Abort if the application must be aborted (unable to start), Cancel if user requested quit.</returns>
        public DialogResult ShowDialog(ElredorLoginCredentials defaultCredentials, Boolean hideConnectTo)
        {
            // Passes showDialogAlways as true, so the form is always shown.
            return this.ShowDialog(defaultCredentials, hideConnectTo, true,"");
        }

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <param name="defaultCredentials">The default credential, used when first shown.</param>
        /// <param name="hideConnectTo">If true, the server connection field is hidden.</param>
        /// <param name="showDialogAlways">If false, the dialog will be shown only if user credentials are invalid and no login setting says otherwise.</param>
        /// <returns>OK if the dialog finished, Abort if the application must be aborted (unable to start), Cancel if user requested quit.</returns>
        public DialogResult ShowDialog(ElredorLoginCredentials defaultCredentials, Boolean hideConnectTo, Boolean showDialogAlways, string optionalAssemblyPath = "")
        {
            // Owner for the login form; taken only when exactly one form is open, then refreshed
            // and dropped after the form closes.
            Form activeForm = null;

            // Captured before the loop so the show-or-skip decision uses the caller's setting.
            var tmpShowLoginDialog=defaultCredentials.ShowLoginDialog;

            bool authenticated = false;
            // get values supplied on the command line
            ElredorLoginCredentials newCredentials = defaultCredentials;

            // override server connection string with public key server connect string
            if (!ElredorString.IsEmpty(connection.ConnectionString))
            {
                // A connection string already held by the connection wins over the stored or
                // command-line server address.
                defaultCredentials.ConnectTo = connection.ConnectionString;
            }

            // In command-line mode a missing user name, password or server ends the process with
            // exit code -4 before any server contact.
            if (commandLineLoginDialogDisabled)
                if (ElredorString.IsEmpty(defaultCredentials.UserName) ||
                    ElredorString.IsEmpty(defaultCredentials.Password) ||
                    ElredorString.IsEmpty(defaultCredentials.ConnectTo))
                {
                    System.Environment.ExitCode = ConnectionStatus.INCOMPLETE_CREDENTIALS;
                    System.Environment.Exit(ConnectionStatus.INCOMPLETE_CREDENTIALS);
                }

            // Complete means both user name and password are present; the server address is not
            // part of this test.
            bool isCredentialsComplete = (!ElredorString.IsEmpty(defaultCredentials.UserName) && !ElredorString.IsEmpty(defaultCredentials.Password));
            quitRequested = false;
            loginDialog = null;
            try
            {
                //Two iterations: First try to autologin, then prompt login dialog
                //if all settings don't exist
                bool secondIteration = false;
                int withLoginDialog = 0;
                secondIteration = ++withLoginDialog > 1;
                // The loop runs when showDialogAlways is set, or, outside command-line mode, when
                // the caller asked for the form or the credentials are incomplete without single
                // sign-on. Example: showDialogAlways false, ShowLoginDialog false,
                // IdentifiedExternally false and an empty password enter the loop; the same with
                // IdentifiedExternally true goes straight to AuthenticateCredentials.
                if (showDialogAlways || 
                    (!commandLineLoginDialogDisabled) &&
                        (tmpShowLoginDialog ||
                        (!tmpShowLoginDialog && (!newCredentials.IdentifiedExternally && !isCredentialsComplete) || secondIteration)))
                {
                    //Login dialog loop; shown if: requested by user (tmpShowLoginDialog), invalid user credentials and no automatic logon, or user credentials invalid
                    ElredorLoginCredentials credentialsFromPreviousLogin = null;
                    DialogResult dialogResult;
                    // Repeats while the result is Retry: after a language change the form is
                    // rebuilt from the entries it held, and after a failed login with a visible
                    // form the same form is shown again.
                    do
                    {
                        dialogResult = DialogResult.Cancel;

                        // Null on the first pass and after a Retry from the form; the
                        // change-password flag is cleared so only the first form created starts
                        // with it.
                        if (loginDialog == null)
                        {
                            //re-create the login dialog
                            loginDialog = new frmLogin(showDialogAlways, defaultCredentials.ForcedShowChangePassword, optionalAssemblyPath, defaultCredentials.IdleRestart);
                            defaultCredentials.ForcedShowChangePassword = false;

                            loginDialog.HideConnectTo = hideConnectTo;
                        }

                        if (Application.OpenForms != null && Application.OpenForms.Count == 1)
                        {
                            activeForm = Application.OpenForms[0];
                        }

                        
                        // After a language change the new form restores the entries made in the
                        // previous one instead of the caller's credentials.
                        if (credentialsFromPreviousLogin != null)
                        {
                            loginDialog.RestoreStateAfterLanguageChange = true;
                            loginDialog.LoginCredentials = credentialsFromPreviousLogin;
                        }
                        else
                        {
                            loginDialog.LoginCredentials = newCredentials;
                        }

                        // Without a server address nothing can be tried silently, so the form is
                        // forced visible with the server field shown.
                        if (String.IsNullOrEmpty(newCredentials.ConnectTo))
                        {
                            showDialogAlways = true;
                            loginDialog.HideConnectTo = false;
                        }

                        if (showDialogAlways)
                        {
                            dialogResult = loginDialog.ShowDialog(activeForm);
                        }
                        else
                        {
                            // Silent path: the form is not shown, a warning box appears first
                            // after an idle restart, and the credentials already set on the form
                            // are used as if OK were pressed.
                            if (defaultCredentials.IdleRestart)
                            {
                                ElredorMessageBox.Show(Resources.IdleMessage, Resources.IdleTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }

                            // no password change expected here so just continue
                            dialogResult = DialogResult.OK;
                        }

                        if (activeForm != null)
                        {
                            activeForm.Refresh();
                            activeForm = null;
                        }

                        switch (dialogResult)
                        {
                            case DialogResult.OK:
                                offline = loginDialog.OfflineMode;
                                connection.UseDefaultProxy = loginDialog.LoginCredentials.UseProxy;

                                // Offline mode marks both the field and the local as authenticated
                                // and makes no server call.
                                if (loginDialog.OfflineMode)
                                {
                                    this.authenticated = true;
                                    authenticated = true; //skip authentication in offline mode
                                }
                                else
                                {
                                    newCredentials = loginDialog.LoginCredentials;

                                    // If this fails with the form visible, or the connection asks
                                    // for a restart after a license error, dialogResult becomes
                                    // Retry; loginDialog stays set and
                                    // credentialsFromPreviousLogin stays null, so the next pass
                                    // shows the same form with these credentials.
                                    authenticated = AuthenticateCredentials(newCredentials);

                                    if (authenticated)
                                    {
                                        // Saved only after the server accepted them, and only to
                                        // the user store.
                                        ElredorLoginCredentialsStorage.StoreValues(newCredentials);
                                    }
                                    else if ((showDialogAlways && !quitRequested) || (connection.LicenseErrorRestart && !quitRequested))
                                    {
                                        // try again ie login dialog still showing
                                        dialogResult = DialogResult.Retry;
                                    }
                                }
                                // Read for both offline and online results, so StartDebugConsole
                                // reflects the last form accepted.
                                startDebugConsole = loginDialog.StartDebugConsole;
                                break;
                            case DialogResult.Retry:
                                // This Retry comes from the form itself after a language change;
                                // the form is dropped so the next pass rebuilds it.
                                credentialsFromPreviousLogin = loginDialog.LoginCredentials;
                                loginDialog = null; // force a new login dialog to be shown (due to changed language)
                                break;
                            case DialogResult.Cancel:
                                quitRequested = true;
                                break;
                            // Any other result, such as Abort, counts as a quit.
                            default:
                                quitRequested = true;
                                break;
                        }
                    }
                    while (dialogResult == DialogResult.Retry);
                }
                else
                {
                    // Silent path for single sign-on or complete credentials; the outcome is also
                    // published as exit code 1 or 0, and command-line mode ends the process with
                    // it.
                    authenticated = AuthenticateCredentials(newCredentials);
                    if (authenticated)
                        System.Environment.ExitCode = ConnectionStatus.SUCCESS;
                    else
                        System.Environment.ExitCode = ConnectionStatus.FAILURE;

                    if (commandLineLoginDialogDisabled)
                        System.Environment.Exit(System.Environment.ExitCode);
                }

                if (connection == null)
                {
                    newCredentials.ShowLoginDialog = true;
                }

                // OK does not mean authenticated: a failed silent login still returns OK, so
                // callers check Authenticated and QuitRequested.
                return quitRequested ? DialogResult.Cancel : DialogResult.OK;
            }
            catch(Exception anyEx)
            {
                // Any exception from the flow, including from form creation, is shown to the user
                // and turns the result into Abort.
                ElredorSystemException exc = new ElredorSystemException("Failed to create application", anyEx);
                exc.Show();
            }
            finally
            {
                // Runs on every exit path, so the form does not outlive this call.
                if (loginDialog != null)
                {
                    loginDialog.Dispose();
                    loginDialog = null;
                }
            }

            return DialogResult.Abort;
        }

        #endregion 

        /// <summary>
        /// Used when a password has expired: the user sets a new one in an ownerless
        /// change-password form, the connection switches to it, and the stored copy is updated only
        /// if the user had chosen to remember the password. Returns false when the user cancels.
        /// </summary>
        private static bool ChangeExpiredPassword(ElredorConnection connection)
        {
            ElredorMessageBox.Show(Resources.PasswordChangeRequired, Resources.SecurityErrorDialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            string newPassword = "";
            if (ChangePassword(connection.Credential.UserName, null, connection.ConnectionString, ref newPassword))
            {
                connection.Credential.Password = newPassword;
                connection.SetCredentials(connection.Credential.UserName, newPassword);
                ElredorLoginCredentials persistedCredentials = GetStoredCredentials();
                if (persistedCredentials.RememberPassword)
                {
                    persistedCredentials.Password = newPassword;
                    StoreCredentials(persistedCredentials);
                }
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Restores window size if hetting minimized while login dialog is shown
        /// </summary>
        public void ActivateWindow()
        {
            // Does nothing when no form is showing.
            if(loginDialog != null)
            {
                loginDialog.WindowState = FormWindowState.Normal;
                loginDialog.Activate();
            }
        }

        /// <summary>
        /// Try to authenticate with the supplied credentials.
        /// </summary>
        /// <param name="loginCreds">The credentials.</param>
        /// <returns><code>true</code> if successful, otherwise <code>false</code>.</returns>
        bool AuthenticateCredentials(ElredorLoginCredentials loginCreds)
        {
            // Both connection flags are saved and restored in finally, so the caller's settings
            // survive any result.
            bool previousSilent = connection.InteractiveMode;
            bool previousPristine = connection.CatchExceptions;

            try
            {
                // Turned off so server errors arrive here as exceptions and reach the catch below.
                connection.CatchExceptions = false;

                connection.ConnectionString = loginCreds.ConnectTo;

                connection.Locale = loginCreds.Language;
                // Single sign-on credentials make the connection log on automatically.
                connection.AutoLogon = loginCreds.IdentifiedExternally;

                // Any locale other than en-US is checked against the languages enabled for login
                // on the server.
                if (loginCreds.Language != ULTIMATE_FALLBACK_LANGUAGE) { checkLanguage(loginCreds); }



                ElredorDataRow row = new ElredorDataRow();
                // First server call with these credentials; authentication failures surface here
                // as exceptions.
                connection.Invoke("ClientApplication", "IdentifyCurrentUser", new object[] { row });

                // Each column is optional; a missing one leaves the matching field as it was.
                if (row.Columns.AttributeExist("DESCRIPTION"))
                {
                    userName = (row["DESCRIPTION"] as ElredorAlphaAttribute).GetValue();
                }
                if (row.Columns.AttributeExist("IDENTITY"))
                {
                    userId = (row["IDENTITY"] as ElredorAlphaAttribute).GetValue();
                }
                if (row.Columns.AttributeExist("DIRECTORY_ID"))
                {
                    userDirectoryId = (row["DIRECTORY_ID"] as ElredorAlphaAttribute).GetValue();
                }

                this.connectionString = connection.ConnectionString;

                // remove the connect ending from the name.
                this.connectionString = this.connectionString.Replace("/fndext/clientgateway/", "");

                authenticated = true;

                // No DESCRIPTION from this or an earlier call means no usable user, which is
                // treated as a quit request.
                if (userName == null)
                {
                    quitRequested = true;
                    authenticated = false;
                }
            }
            catch(Exception exception)
            {
                // Connection-failed exceptions are shown as they are; every other exception either
                // ends quietly or is rewrapped as an ElredorSystemException before display.
                ElredorException elredorException = exception as ElredorException;
                if (elredorException == null || !(elredorException is ElredorConnectionFailedException))
                {
                    // A cancel reported through the inner exception, or an authentication failure,
                    // returns false without any message.
                    if (exception.InnerException != null && exception.InnerException.Message == "UserCancel")
                    {
                        authenticated = false;
                        return this.authenticated;
                    }

                    if (exception.InnerException is System.Security.Authentication.AuthenticationException)
                    {
                        authenticated = false;
                        return this.authenticated;
                    }

                    if (exception.InnerException == null)
                    {
                        elredorException = new ElredorSystemException("There is currently a problem connecting to '" + loginCreds.ConnectTo + "'. User " + loginCreds.UserName + " is not allowed access.\r\n" +
                        "Most likely causes:\r\n"
                        + " * User not set Active.\r\n"
                        + " * User is not granted connect privileges.\r\n"
                        + "\r\n"
                        + "Contact your system administrator if this condition persists.");
                    }

                    // For web errors the WWW-Authenticate header may carry a readable reason.
                    // Example: a header containing error_description: "token expired" is cut from
                    // error_description, skipped past the colon and the following space, and
                    // stripped of quotes, giving token expired.
                    if (exception.InnerException is System.Net.WebException)
                    {
                        System.Net.WebException webEx = ((System.Net.WebException)exception.InnerException);

                        string webExMessage = string.Empty;
                        if (webEx.Response != null)
                        {
                            webExMessage = webEx.Response.Headers["WWW-Authenticate"];
                        }

                        if (!string.IsNullOrEmpty(webExMessage) && webExMessage.IndexOf("error_description") >= 0)
                        {
                            int indexOfErrDesc = webExMessage.IndexOf("error_description");
                            string errDescription = webExMessage.Substring(indexOfErrDesc);
                            int indexOfFirstSemiColan = errDescription.IndexOf(":");
                            string formattedMsg = errDescription.Substring(indexOfFirstSemiColan + 2);
                            formattedMsg = formattedMsg.Replace("\"", "");
                            elredorException = new ElredorSystemException(formattedMsg + "\r\n\r\n" + ((System.Net.WebException)exception.InnerException).StackTrace);
                        }
                        else
                        {
                            elredorException = new ElredorSystemException(exception.Message + "\r\n\r\n" + exception.StackTrace, exception.InnerException);
                        }
                    }
                    else
                    {
                        elredorException = new ElredorSystemException(exception.Message + "\r\n\r\n" + exception.StackTrace, exception.InnerException);
                    }
                }

                // suppress in case of commandline parameters
                if (!commandLineLoginDialogDisabled)
                    elredorException.Show();
                // Any failure leaves the field false, which is what the method returns.
                authenticated = false;
            }
            finally
            {
                connection.InteractiveMode = previousSilent;
                connection.CatchExceptions = previousPristine;
            }
            return this.authenticated;
        }

        private void checkLanguage(ElredorLoginCredentials loginCreds)
        {
            // Lists the RFC 3066 codes of languages that are installed and enabled for login.
            string languageSQLCommand = "select lang_code_rfc3066 from &AO.language_code where installed_db ='TRUE' AND enabled_for_login_db = 'TRUE'";
            var selectAllUsedLanguage = new ElredorPLSQLSelectCommand(connection,languageSQLCommand);
            var resultTable = selectAllUsedLanguage.ExecuteReader();
            if (resultTable != null)
            {
                // A null or empty result leaves the requested language unchanged.
                if (resultTable.Count == 0)
                {
                    return;
                }
                bool langExists = false;
                foreach (ElredorDataRow row in resultTable)
                {
                    string laguage = ((ElredorTextAttribute)row["lang_code_rfc3066"]).GetValue().ToString();
                    // Exact, case-sensitive string comparison.
                    if (laguage == loginCreds.Language)
                    {
                        langExists = true;
                        break;
                    }
                }
                // The user is told, and en-US is written back onto the credentials.
                if (!langExists)
                {
                    string msg = "Client has requested to run in invalid locale '" + loginCreds.Language + "'." + Environment.NewLine + "English, 'en-US' will be used instead.";
                    ElredorMessageBox.Show(msg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    loginCreds.Language = ULTIMATE_FALLBACK_LANGUAGE;
                }
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            // Set after the form is released; IsDisposed reports it.
            this.disposed = true;
        }

        protected virtual void Dispose(bool disposing)
        {
            // Disposes the form only when called from Dispose and the form is still live; the
            // field is cleared so later calls do nothing.
            if (disposing && loginDialog != null && !loginDialog.IsDisposed)
            {
                loginDialog.Dispose();
                loginDialog = null;
            }
        }
        
        public bool IsDisposed
        {
            get { return disposed; }
        }

        #endregion
    }
}
