// Stand-in for issuing the customer's server certificate (done by the cloud's provisioning, not here): makes the
// machine key container and a self-signed certificate with its public key in LocalMachine\My, which the uplink
// (057 EncryptionUtils) reads. Mono has no CertificateRequest, so the certificate is written here in DER.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Weltador.Stubs.CloudDownlink
{
    /// <summary>
    /// Makes or reopens a persisted 2048-bit RSA key in the machine key store and builds a
    /// self-signed DER certificate over its public key by hand with Tag, Seq, Int and Time. Tag
    /// writes lengths in short or long form, and Int adds a sign byte where needed. The certificate
    /// then replaces any certificate with the same subject in LocalMachine\My.
    /// </summary>
    public static class ServerCertificate
    {
        public const string KeyContainerName = "WELTADOR_TOUCHAPPS_SERVER";
        public const string Subject = "CN=WELTADOR TouchApps Server Certificate";

        /// <summary>Opens (or makes) the key container and puts a certificate of its key into LocalMachine\My.</summary>
        public static X509Certificate2 Create()
        {
            CspParameters csp = new CspParameters { KeyContainerName = KeyContainerName, Flags = CspProviderFlags.UseMachineKeyStore };
            byte[] der;
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(2048, csp))
            {
                rsa.PersistKeyInCsp = true;
                RSAParameters key = rsa.ExportParameters(false);
                byte[] sha256Rsa = Seq(new byte[] { 0x06, 0x09, 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x01, 0x0B }, new byte[] { 0x05, 0x00 });
                byte[] name = Seq(Tag(0x31, Seq(new byte[] { 0x06, 0x03, 0x55, 0x04, 0x03 }, Tag(0x0C, Encoding.UTF8.GetBytes(Subject.Substring(3))))));
                byte[] validity = Seq(Time(DateTime.UtcNow.AddDays(-1)), Time(DateTime.UtcNow.AddYears(10)));
                byte[] publicKey = Seq(Seq(new byte[] { 0x06, 0x09, 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x01, 0x01 }, new byte[] { 0x05, 0x00 }),
                    Tag(0x03, new byte[] { 0 }.Concat(Seq(Int(key.Modulus), Int(key.Exponent))).ToArray()));
                byte[] tbs = Seq(Tag(0xA0, Int(new byte[] { 2 })), Int(BitConverter.GetBytes(DateTime.UtcNow.Ticks)), sha256Rsa, name, validity, name, publicKey);
                byte[] signature = rsa.SignData(tbs, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                der = Seq(tbs, sha256Rsa, Tag(0x03, new byte[] { 0 }.Concat(signature).ToArray()));
            }
            X509Certificate2 certificate = new X509Certificate2(der);
            X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadWrite);
            foreach (X509Certificate2 old in store.Certificates.Cast<X509Certificate2>().Where(c => c.Subject == Subject).ToList())
                store.Remove(old);
            store.Add(certificate);
            store.Close();
            return certificate;
        }

        private static byte[] Tag(byte tag, byte[] content)
        {
            List<byte> result = new List<byte> { tag };
            if (content.Length < 0x80)
                result.Add((byte)content.Length);
            else
            {
                byte[] length = BitConverter.GetBytes(content.Length).Reverse().SkipWhile(b => b == 0).ToArray();
                result.Add((byte)(0x80 | length.Length));
                result.AddRange(length);
            }
            result.AddRange(content);
            return result.ToArray();
        }

        private static byte[] Seq(params byte[][] parts)
        {
            return Tag(0x30, parts.SelectMany(p => p).ToArray());
        }

        /// <summary>An unsigned big-endian number as a DER INTEGER.</summary>
        private static byte[] Int(byte[] value)
        {
            byte[] trimmed = value.SkipWhile(b => b == 0).DefaultIfEmpty((byte)0).ToArray();
            return Tag(0x02, (trimmed[0] & 0x80) != 0 ? new byte[] { 0 }.Concat(trimmed).ToArray() : trimmed);
        }

        private static byte[] Time(DateTime utc)
        {
            return Tag(0x17, Encoding.ASCII.GetBytes(utc.ToString("yyMMddHHmmss") + "Z"));
        }
    }
}
