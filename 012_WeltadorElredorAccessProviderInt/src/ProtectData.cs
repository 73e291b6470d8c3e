using Weltador.Elredor;
using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace Weltador.Elredor.AccessProvider.Interactive
{
   /// <summary>
   /// The class ProtectData is the place where encrypt and decrypt are made 
   /// of the cached passwords, to avoid it to be visible directly in the memory
   /// </summary>
   internal static class ProtectData
   {
      //The entropy is the full name of the executing assembly, added to improve the encryption
      private static byte[] CreateEntropy()
      {
         //The same entropy must be used in encryption and decryption
         return Encoding.Unicode.GetBytes(Assembly.GetExecutingAssembly().GetName().FullName);
      }
      /// <summary>
      /// A method to encrypt some data with a defined scope.
      /// </summary>
      /// <param name="data">An array of bytes containing the data to be encrypted</param>
      /// <param name="Scope">The scope, specifying if the data will be encrypted with <see cref="DataProtectionScope.CurrentUser"/> 
      /// or the machine <see cref="DataProtectionScope.LocalMachine"/></param> 
      /// <returns>An array of bytes containing the encrypted data, or null if the encryption failed</returns>
      internal static byte[] EncryptData(byte[] data, DataProtectionScope Scope)
      {
         // Stays null unless Protect succeeds, so every caught failure returns null to the caller.
         byte[] enc_data = null;
         try
         {
            //construct optional entropy as required
            byte[] additionalEntropy = CreateEntropy();

            //check for invalid null
            if (data == null || data.Length <= 0)
                throw new ArgumentNullException("The data to encrypt cannot be null. ");

            //check for invalid null
            if (additionalEntropy == null || additionalEntropy.Length <= 0)
                throw new ArgumentNullException("The entropy cannot be null");

            // The entropy is the executing assembly's full name, version included, so data
            // protected by one build cannot be unprotected by a build with a different assembly
            // name or version.
            enc_data = ProtectedData.Protect(data, additionalEntropy, Scope);

         }
         catch (ArgumentNullException AE)
         {
            // Failures are traced and swallowed; callers must treat a null result as failure.
            ElredorTrace.WriteLine("Error while trying to encrypt the data: " + AE.Message);
         }
         catch (CryptographicException CE)
         {
            ElredorTrace.WriteLine("Error while trying to encrypt the data: " + CE.Message);
         }
         catch (PlatformNotSupportedException PNSE)
         {
            ElredorTrace.WriteLine("Error while trying to encrypt the data: " + PNSE.Message);
         }
         catch (OutOfMemoryException OME)
         {
            ElredorTrace.WriteLine("Error while trying to encrypt the data: " + OME.Message);
         }
         return enc_data;
      }
      /// <summary>
      /// A method to decrypt data that was encrypted with <see cref="EncryptData(Byte[], DataProtectionScope)"/>.
      /// </summary>
      /// <param name="data">The byte array that contains the encrypted data</param>
      /// <param name="Scope">The <see cref="DataProtectionScope"/> that was used when the data was encrypted.</param>
      /// <returns>An array of bytes containing the decrypted data, or null if the decryption failed</returns>
      internal static byte[] DecryptData(byte[] data, DataProtectionScope Scope)
      {
         // Stays null unless Unprotect succeeds; data from another user, another machine, another
         // scope or another assembly version ends here as null.
         byte[] aux_cached_password_encrypt = null;
         //
         // We will try to decrypt the data, if something goes wrong, (like the data was not encrypted by
         // the user that asks for the data), the returned data would be null.
         //
         try
         {
            //construct optional entropy as required
            byte[] additionalEntropy = CreateEntropy();

            //check for invalid null
            if (data == null || data.Length <= 0)
               throw new ArgumentNullException("The data to encrypt cannot be null. ");

            //check for invalid null
            if (additionalEntropy == null || additionalEntropy.Length <= 0)
               throw new ArgumentNullException("The entropy cannot be null");

            // Scope must match the one used in EncryptData, or Unprotect throws a
            // CryptographicException and null is returned.
            aux_cached_password_encrypt = ProtectedData.Unprotect(data, additionalEntropy, Scope);

         }
         catch (ArgumentNullException AE)
         {
            ElredorTrace.WriteLine("Error while trying to decrypt the data: " + AE.Message);
         }
         catch (CryptographicException CE)
         {
            ElredorTrace.WriteLine("Error while trying to decrypt the data: " + CE.Message);
         }
         catch (PlatformNotSupportedException PNSE)
         {
            ElredorTrace.WriteLine("Error while trying to decrypt the data: " + PNSE.Message);
         }
         catch (OutOfMemoryException OME)
         {
            ElredorTrace.WriteLine("Error while trying to decrypt the data: " + OME.Message);
         }

         // Null also covers null or empty input, which is rejected above before Unprotect is
         // called.
         return aux_cached_password_encrypt;
      }

   }
}
