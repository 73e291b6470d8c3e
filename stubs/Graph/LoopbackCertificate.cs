// Part of the HTTPS stand-ins (Graph, and SignIn in its https mode): the certificate for 127.0.0.1 that the real
// services' public certificates stand for. One certificate serves every port: made once with openssl, trusted in the
// user's Mono store (new-certs/Trust), and copied to where Mono's HttpListener looks for a port's certificate.
using System;
using System.Diagnostics;
using System.IO;

namespace Weltador.Stubs
{
    internal static class LoopbackCertificate
    {
        private static readonly string Mono = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono");

        public static void Install(int port)
        {
            string own = Path.Combine(Mono, "standin-graph");
            string pem = Path.Combine(own, "cert.pem"), pvk = Path.Combine(own, "key.pvk"), der = Path.Combine(own, "cert.cer");
            if (!File.Exists(der))
            {
                Directory.CreateDirectory(own);
                string keyPem = Path.Combine(own, "key.pem");
                // Mono's TLS fails the handshake with a key whose numbers come out a byte short (a leading zero): make another
                do OpenSsl("genrsa -out \"" + keyPem + "\" 2048");
                while (!FullLength(OpenSsl("rsa -in \"" + keyPem + "\" -noout -text")));
                OpenSsl("req -x509 -key \"" + keyPem + "\" -out \"" + pem + "\" -subj /CN=127.0.0.1 -days 3650"
                    + " -addext subjectAltName=IP:127.0.0.1,DNS:127.0.0.1,DNS:localhost -addext basicConstraints=critical,CA:TRUE");
                OpenSsl("rsa -in \"" + keyPem + "\" -outform PVK -pvk-none -out \"" + pvk + "\"");
                OpenSsl("x509 -in \"" + pem + "\" -outform DER -out \"" + der + "\"");
                string trust = Path.Combine(Mono, "new-certs", "Trust");
                Directory.CreateDirectory(trust);
                File.Copy(pem, Path.Combine(trust, OpenSsl("x509 -in \"" + pem + "\" -noout -subject_hash").Trim() + ".0"), true);
            }
            string listenerDir = Path.Combine(Mono, "httplistener");
            Directory.CreateDirectory(listenerDir);
            File.Copy(der, Path.Combine(listenerDir, port + ".cer"), true);
            File.Copy(pvk, Path.Combine(listenerDir, port + ".pvk"), true);
        }

        /// <summary>Takes the port's copy away again when the stand-in stops.</summary>
        public static void Remove(int port)
        {
            string listenerDir = Path.Combine(Mono, "httplistener");
            File.Delete(Path.Combine(listenerDir, port + ".cer"));
            File.Delete(Path.Combine(listenerDir, port + ".pvk"));
        }

        /// <summary>Whether the private exponent is as long as the modulus and the CRT numbers half as long.</summary>
        private static bool FullLength(string text)
        {
            var lengths = new System.Collections.Generic.Dictionary<string, int>();
            string name = null;
            foreach (string line in text.Split('\n'))
            {
                if (line.Length > 0 && !char.IsWhiteSpace(line[0])) name = line.TrimEnd(':', ' ', '\r');
                else if (name != null)
                    foreach (string b in line.Trim().Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries))
                        if (lengths.ContainsKey(name) || b != "00") lengths[name] = (lengths.ContainsKey(name) ? lengths[name] : 0) + 1;
            }
            int n = lengths["modulus"];
            return lengths["privateExponent"] == n && lengths["prime1"] == n / 2 && lengths["prime2"] == n / 2
                && lengths["exponent1"] == n / 2 && lengths["exponent2"] == n / 2 && lengths["coefficient"] == n / 2;
        }

        private static string OpenSsl(string arguments)
        {
            var start = new ProcessStartInfo("openssl", arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0) throw new InvalidOperationException("openssl " + arguments + ": " + error);
                return output;
            }
        }
    }
}
