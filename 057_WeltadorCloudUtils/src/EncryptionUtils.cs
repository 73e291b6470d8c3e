/*
 * Encrypts strings with the public key of a certificate found by subject in the local machine's
 * personal store, and decrypts them with a private key loaded by container name from the machine
 * key store. Text is encoded as UTF-16, padded with OAEP and carried as Base64. A round trip works
 * only if that container holds the private key that matches the certificate.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Weltador.Cloud.Utils
{
    public static class EncryptionUtils
    {
        private const string ITAS_KEY_CONTAINER_NAME = "WELTADOR_TOUCHAPPS_SERVER";
        /// <summary>
        /// The value is wrapped in literal double quotes; GetITASCertificate strips the first and
        /// last characters, so it matches a Subject of CN=WELTADOR TouchApps Server Certificate.
        /// </summary>
        private const string ITAS_CERT_SUBJECT_NAME = @"""CN=WELTADOR TouchApps Server Certificate""";

        /// <summary>
        /// Returns the first certificate whose Subject equals the unquoted name exactly, or null
        /// when none matches.
        /// </summary>
        public static X509Certificate2 GetITASCertificate()
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadOnly);
            foreach (X509Certificate2 cert in store.Certificates)
            {
                if (cert.Subject == ITAS_CERT_SUBJECT_NAME.Substring(1, ITAS_CERT_SUBJECT_NAME.Length - 2))
                {
                    return cert;
                }               
            }
            return null;
        }

        public static string EncryptStringWithTASCert(string value)
        {
            X509Certificate2 itasCertificate = GetITASCertificate();
            // Requires a matching certificate whose RSA key is exposed as
            // RSACryptoServiceProvider; the true argument selects OAEP padding, which both Decrypt
            // overloads also use.
            RSACryptoServiceProvider rsaEncryptor = (RSACryptoServiceProvider)(itasCertificate.PublicKey.Key);
            return Convert.ToBase64String(rsaEncryptor.Encrypt(Encoding.Unicode.GetBytes(value), true));
        }

        public static string DecryptStringWithTASCert(string base64Value)
        {
            // Reverses EncryptStringWithTASCert: Asymetric.Decrypt decodes the Base64, and the
            // result is read back as UTF-16.
            return Encoding.Unicode.GetString(Asymetric.Decrypt(ITAS_KEY_CONTAINER_NAME, base64Value));
        }

        public static bool AreArraysEqual(byte[] a, byte[] b)
        {
            int count = a.Length;
            // Different lengths return false at once; otherwise the loop stops at the first byte
            // that differs.
            if (count != b.Length) return false;
            for (int i = 0; i < count; i++)
            {
                if (a[i] != b[i])
                    return false;
            }
            return true;
        }

        public static class Asymetric
        {
            public static byte[] Decrypt(string keyContainer, string valueToDecrypt)
            {
                CspParameters cspParameters = new CspParameters();
                cspParameters.Flags = CspProviderFlags.UseMachineKeyStore;
                cspParameters.KeyContainerName = keyContainer;
                RSACryptoServiceProvider myRsaService =
                    new RSACryptoServiceProvider(cspParameters);
                byte[] valueToDecryptBytes = Convert.FromBase64String(valueToDecrypt);
                byte[] decryptedBytes = myRsaService.Decrypt(valueToDecryptBytes, true);
                myRsaService.Dispose();
                return decryptedBytes;
            }

            /// <summary>
            /// Does the same as the string overload, for input that is already decoded from Base64.
            /// </summary>
            public static byte[] Decrypt(string keyContainer, byte[] encryptedValue)
            {
                CspParameters cspParameters = new CspParameters();
                cspParameters.Flags = CspProviderFlags.UseMachineKeyStore;
                cspParameters.KeyContainerName = keyContainer;
                RSACryptoServiceProvider myRsaService =
                    new RSACryptoServiceProvider(cspParameters);
                byte[] decryptedBytes = myRsaService.Decrypt(encryptedValue, true);
                myRsaService.Dispose();
                return decryptedBytes;
            }
        }
    }
}
