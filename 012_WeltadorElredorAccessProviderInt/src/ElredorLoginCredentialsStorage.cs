using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.AccessProvider.Interactive
{
    /// <summary>
    /// Stores and retrieves login credentials.
    /// </summary>
    internal sealed class ElredorLoginCredentialsStorage
    {
        /// <summary>
        /// The same file name is used in both the per-user store and the machine store.
        /// </summary>
        private const String SETTINGS_FILE = "login_settings.txt";

        // Constructor is private since no instances of this class are to be created.
        private ElredorLoginCredentialsStorage()
        {
        }

        #region Credentials 

        /// <summary>
        /// Retrieve stored credentials. 
        /// </summary>
        /// <returns></returns>
        public static ElredorLoginCredentials RetrieveValues()
        {
            return RetrieveValues(false);
        }

        /// <summary>
        /// Retrieve stored credentials. 
        /// </summary>
        /// <returns></returns>
        public static ElredorLoginCredentials RetrieveValues(bool useMachineStore)
        {
            // Stays the result if reading the user store fails with one of the two exceptions
            // caught below.
            ElredorLoginCredentials loginCredentials=new ElredorLoginCredentials();
            Object o;

            try
            {
                //read from isolated storage of the current user
                o = ElredorStorage.Deserialize(SETTINGS_FILE, false);

                loginCredentials = o as ElredorLoginCredentials;

                // The machine store is only a fallback. It is read only when the caller asks for
                // it and the user store has no server address. Its copy replaces the user's only
                // when it has an address itself, and the replacement is whole, user name and
                // encrypted password included.
                if (useMachineStore)
                {
                    //if not enough credentials available, look at machine storage
                    if (loginCredentials == null || !ElredorString.HasValue(loginCredentials.ConnectTo))
                    {
                        o = ElredorStorage.Deserialize(SETTINGS_FILE, true);
                        ElredorLoginCredentials temp = o as ElredorLoginCredentials;
                        if (temp != null && ElredorString.HasValue(temp.ConnectTo))
                            loginCredentials = temp;
                    }
                }

                // Decrypt the password
                if (loginCredentials != null)
                {
                    //set password if available
                    if (ElredorString.HasValue(loginCredentials.Data))
                    {
                        // An invalid Base64 string throws FormatException, which is caught below.
                        byte[] encryptedData = Convert.FromBase64String(loginCredentials.Data);
                        byte[] decryptedData = ProtectData.DecryptData(encryptedData, DataProtectionScope.CurrentUser);

                        // A null result leaves Password unset, so the user has to type it again.
                        if (decryptedData != null)
                        {
                            loginCredentials.Password = Encoding.Unicode.GetString(decryptedData);
                        }
                    }
                }
                else
                {
                    loginCredentials = new ElredorLoginCredentials();
                }

                // Policy overrides what was stored: values saved before a disable setting was
                // switched on are not handed out.
                if (loginCredentials.RememberPasswordDisabled)
                {
                    loginCredentials.Password = string.Empty;
                }

                if (loginCredentials.RememberUserDisabled)
                {
                    loginCredentials.UserName = string.Empty;
                }
            }
            catch (ArgumentNullException ane)
            {
                // Only these two exception types are handled; any other failure propagates to the
                // caller.
                ElredorTrace.WriteLine ("Error while reading " + SETTINGS_FILE + ": " + ane.Message);
                //fall through to the default constructor
            }
            catch (FormatException fe)
            {
                ElredorTrace.WriteLine ("Error while reading " + SETTINGS_FILE + ": " + fe.Message);
                //fall through to the default constructor
            }

            return loginCredentials;
        }

        /// <summary>
        /// Store given credentials. 
        /// </summary>
        /// <param name="loginCredentials"></param>
        public static void StoreValues(ElredorLoginCredentials loginCredentials)
        {
            StoreValues(loginCredentials, false);
        }

        /// <summary>
        /// Store given credentials. 
        /// </summary>
        /// <param name="loginCredentials"></param>
        public static void StoreValues(ElredorLoginCredentials loginCredentials, bool useMachineStore)
        {
            try
            {
                // Encrypt the password
                loginCredentials.Data = "";
                // RememberPassword already reads false when the feature is disabled, so no Data is
                // produced then. Data must be built here, before Password is blanked below.
                if (loginCredentials.RememberPassword && ElredorString.HasValue(loginCredentials.Password))
                {
                    //encrypt password if user requested remember password
                    Byte[] data = Encoding.Unicode.GetBytes(loginCredentials.Password);
                    byte[] encryptedData = ProtectData.EncryptData(data, DataProtectionScope.CurrentUser);

                    if (encryptedData != null)
                    {
                        loginCredentials.Data = Convert.ToBase64String(encryptedData);
                    }
                }
                else
                {
                    loginCredentials.Data = string.Empty;   // no data if remember password is false
                }

                // Save the password and user name temporarily
                String password = loginCredentials.Password;
                // Kept so the caller's object gets its password and user name back after
                // serialization.
                String user = loginCredentials.UserName;
                // Serialize the object, without the password
                loginCredentials.Password = String.Empty;

                // The user name is withheld from both stores when remembering users is disabled.
                if (loginCredentials.RememberUserDisabled)
                {
                    loginCredentials.UserName = string.Empty;
                }

                //save to isolated storage for current user
                ElredorStorage.Serialize(loginCredentials, SETTINGS_FILE, false);

                //save to application machine storage
                if (useMachineStore)
                    ElredorStorage.Serialize(loginCredentials, SETTINGS_FILE, true);

                // Restore the password
                loginCredentials.Password = password;
                loginCredentials.UserName = user;
            }
            catch (ArgumentNullException ane)
            {
                // Only these two exception types are handled; others propagate to the caller.
                ElredorTrace.WriteLine("Error while reading " + SETTINGS_FILE + ": " + ane.Message);
            }
            catch (FormatException fe)
            {
                ElredorTrace.WriteLine("Error while reading " + SETTINGS_FILE + ": " + fe.Message);
            }
        }

        #endregion 
    }
}
