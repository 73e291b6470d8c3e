/*
 * Loads and saves ElredorLoginCredentials through ElredorStorage under a single file name, in the
 * user store and, when asked, in the machine store. When saving, the password is encrypted with
 * ProtectData under the CurrentUser scope and stored as Base64 in Data, and the plain Password is
 * blanked for the duration of serialization. Loading reverses this step. On both paths the
 * remember-user and remember-password policies blank the user name and password. Only
 * ArgumentNullException and FormatException are caught and traced; any other exception reaches the
 * caller.
 */
namespace Weltador.Elredor.AccessProvider.Interactive
{
   using Weltador.Elredor.Core;
   using System;

   internal sealed class ElredorLoginCredentialsStorage
   {
      const string SETTINGS_FILE = "login_settings.txt";

      /// <summary>
      /// A private constructor with only static members, so the type is never instantiated.
      /// </summary>
      private ElredorLoginCredentialsStorage() { }

      //=======================================================
      // Read from storage
      //=======================================================
      static public ElredorLoginCredentials RetrieveValues()
      {
         return RetrieveValues(false);
      }

      static public ElredorLoginCredentials RetrieveValues(bool useMachineStore)
      {
         // Returned unchanged if a caught exception is thrown before the first Deserialize result
         // is assigned.
         ElredorLoginCredentials loginCredentials = new ElredorLoginCredentials();
         try
         {
            // first retrieve user store
            loginCredentials = ElredorStorage.Deserialize(SETTINGS_FILE, false) as ElredorLoginCredentials;

            //if machine store should also be checked
            if (useMachineStore)
            {
               // use machine store only if userstore don't have values or user store don't contain any ConnectTo value
               if (loginCredentials == null || !ElredorString.HasValue(loginCredentials.ConnectTo))
               {
                  // The machine store is read only when the user store is missing or has no
                  // ConnectTo. It replaces the user store's object only if it has a ConnectTo
                  // itself. For example, an empty user ConnectTo and a machine ConnectTo of "srvA"
                  // select the machine object, including its Data.
                  ElredorLoginCredentials tempMachineStore = ElredorStorage.Deserialize(SETTINGS_FILE, true) as ElredorLoginCredentials;

                  // use machine store only if machine store contain ConnectTo value
                  if (tempMachineStore != null && ElredorString.HasValue(tempMachineStore.ConnectTo))
                     loginCredentials = tempMachineStore;
               }
            }

            if (loginCredentials != null)
            {
               //decrypt the password
               if (ElredorString.HasValue(loginCredentials.Data))
               {
                  // A Data string that is not valid Base64 throws FormatException here; the catch
                  // then returns the loaded object with no Password and without the policy
                  // clearing below.
                  byte[] data = Convert.FromBase64String(loginCredentials.Data);
                  byte[] decryptedData = ProtectData.DecryptData(data, System.Security.Cryptography.DataProtectionScope.CurrentUser);
                  if (decryptedData != null)
                  {
                     // Decodes the bytes as UTF-16, the same encoding StoreValues uses before
                     // encrypting.
                     loginCredentials.Password = System.Text.Encoding.Unicode.GetString(decryptedData);
                  }
               }
            }
            else
            {
               // Neither store had values, so the caller still gets an object with default fields
               // instead of null.
               loginCredentials = new ElredorLoginCredentials();
            }

            // The policies are applied after loading, so they override whatever either store
            // contained.
            if (loginCredentials.RememberPasswordDisabled)
            {
               loginCredentials.Password = string.Empty;
            }
            if (loginCredentials.RememberUserDisabled)
            {
               loginCredentials.UserName = string.Empty;
            }
         }
         catch (ArgumentNullException e)
         {
            ElredorTrace.WriteLine("Error while reading " + SETTINGS_FILE + ": " + e.Message);
         }
         catch (FormatException e)
         {
            ElredorTrace.WriteLine("Error while reading " + SETTINGS_FILE + ": " + e.Message);
         }

         return loginCredentials;
      }

      //=======================================================
      // Write to storage
      //=======================================================
      static public void StoreValues(ElredorLoginCredentials loginCredentials)
      {
         StoreValues(loginCredentials, false);
      }

      static public void StoreValues(ElredorLoginCredentials loginCredentials, bool useMachineStore)
      {
         try
         {
            // Data is reset first so an earlier ciphertext is not written again when remembering
            // is off or the password is empty.
            loginCredentials.Data = string.Empty;
            // RememberPassword already returns false under either disabling policy, so those
            // policies always leave Data empty.
            if (loginCredentials.RememberPassword && ElredorString.HasValue(loginCredentials.Password))
            {
               // encrypt the password
               byte[] data = ProtectData.EncryptData(System.Text.Encoding.Unicode.GetBytes(loginCredentials.Password), System.Security.Cryptography.DataProtectionScope.CurrentUser);
               if (data != null)
               {
                  loginCredentials.Data = Convert.ToBase64String(data);
               }
            }
            else
            {
               loginCredentials.Data = string.Empty;
            }

            // The password is kept locally and blanked on the object, so the plain text is not
            // present while it is serialized; the user name is handled the same way when its
            // policy applies.
            string password = loginCredentials.Password;
            loginCredentials.Password = string.Empty;

            string username = loginCredentials.UserName;
            if (loginCredentials.RememberUserDisabled)
            {
               loginCredentials.UserName = string.Empty;
            }

            ElredorStorage.Serialize(loginCredentials, SETTINGS_FILE, false);
            if (useMachineStore)
            {
               // The same prepared object goes to the machine store, so it gets the same Data and
               // blanked fields as the user store.
               ElredorStorage.Serialize(loginCredentials, SETTINGS_FILE, true);
            }

            // Restores the caller's values after saving. If a caught exception occurs earlier,
            // this is skipped and the object keeps the blanked Password and the updated Data.
            loginCredentials.Password = password;
            loginCredentials.UserName = username;
         }
         catch (ArgumentNullException e)
         {
            ElredorTrace.WriteLine("Error while reading " + SETTINGS_FILE + ": " + e.Message);
         }
         catch (FormatException e)
         {
            ElredorTrace.WriteLine("Error while reading " + SETTINGS_FILE + ": " + e.Message);
         }
      }
   }
}
