// Stand-in for the WELTADOR Cloud's Downlink service (a cloud service that can't be had here): authenticates an
// uplink by challenge and answer, hands it the session's AES key and IV, takes its push notifications, and plays the
// cloud's part towards the uplink (scripts, files, echo) through IUplinkInterface with that session key.
// Protocol (051 CloudConnection): XML resources over HTTP on 127.0.0.1, system id and token as headers.
//   POST /Downlink.svc/UplinkAuthenticatorToken/Get  -> the challenge encrypted with the customer's certificate
//   PUT  /Downlink.svc/UplinkAuthenticator           -> the answered challenge -> session id, key and IV (encrypted)
//   PUT  /Downlink.svc/PushNotification              -> needs the session's token; Success = devices of the app
// Start: mono stubs/CloudDownlink/bin/Debug/CloudDownlink.exe port=8790 customer=ACME
//        (setup user=NAME password=PW first makes the key container and certificate and prints the encoded user/password)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Threading;
using System.Xml.Serialization;
using Weltador.Cloud.BaseResources;
using Weltador.Cloud.Downlink.Interface;
using Weltador.Cloud.Uplink;
using Weltador.Cloud.Uplink.Interface;
using Weltador.Cloud.Utils;

namespace Weltador.Stubs.CloudDownlink
{
    /// <summary>
    /// Serves a downlink on the loopback address through HttpListener, with each request handled on
    /// a pool thread. A customer added by AddCustomer asks for a token and gets 32 random bytes
    /// encrypted with its certificate's public key. Only when it sends those same bytes back does
    /// it get a fresh AES key and IV, also RSA-encrypted. The base64 of the challenge then becomes
    /// the token that PushNotification requires. The uplink URL from that answer is where
    /// RunScript, GetFile, PutFile and Echo each open a one-off channel, so those calls need a
    /// finished authentication first.
    /// </summary>
    public sealed class CloudDownlink : IDisposable
    {
        private sealed class Customer
        {
            public RSA PublicKey;
            public byte[] Challenge;
            public string Token;
            public string UplinkUrl;
            public byte[] Key;
            public byte[] IV;
        }

        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, Customer> customers = new Dictionary<string, Customer>(StringComparer.OrdinalIgnoreCase);
        private readonly List<KeyValuePair<string, string>> devices = new List<KeyValuePair<string, string>>();
        private readonly List<PushNotification> notifications = new List<PushNotification>();

        public int Port { get; private set; }
        public string Url { get { return "http://127.0.0.1:" + Port + "/Downlink.svc"; } }

        public static CloudDownlink Start(int port)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            CloudDownlink cloud = new CloudDownlink { Port = port };
            cloud.listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            cloud.listener.Start();
            new Thread(cloud.Serve) { IsBackground = true, Name = "CloudDownlink" }.Start();
            return cloud;
        }

        public static void Main(string[] args)
        {
            Dictionary<string, string> a = args.Where(x => x.Contains("=")).ToDictionary(x => x.Substring(0, x.IndexOf('=')), x => x.Substring(x.IndexOf('=') + 1));
            if (args.Length > 0 && args[0] == "setup")
            {
                ServerCertificate.Create();
                Console.WriteLine("Key container " + ServerCertificate.KeyContainerName + " and certificate '" + ServerCertificate.Subject + "' made.");
                if (a.ContainsKey("user"))
                    Console.WriteLine("EncodedWeltadorUserForPushRegister=" + EncryptionUtils.EncryptStringWithTASCert(a["user"]));
                if (a.ContainsKey("password"))
                    Console.WriteLine("EncodedWeltadorPasswordForPushRegister=" + EncryptionUtils.EncryptStringWithTASCert(a["password"]));
                return;
            }
            string customer = a.ContainsKey("customer") ? a["customer"] : "ACME";
            CloudDownlink cloud = Start(a.ContainsKey("port") ? int.Parse(a["port"]) : 8790);
            cloud.AddCustomer(customer, EncryptionUtils.GetITASCertificate());
            Console.WriteLine("Downlink stand-in at " + cloud.Url + " for " + customer + "; each line read is a script run on its uplink, an empty line stops.");
            string line;
            while (!string.IsNullOrEmpty(line = Console.ReadLine()))
                Console.WriteLine(cloud.RunScript(customer, line));
            cloud.Dispose();
        }

        /// <summary>The cloud knows each customer by short name and certificate.</summary>
        public void AddCustomer(string shortName, X509Certificate2 certificate)
        {
            lock (customers) customers[shortName] = new Customer { PublicKey = (RSA)certificate.PublicKey.Key };
        }

        /// <summary>A device that gets the push notifications of an app.</summary>
        public void AddDevice(string appName, string targetOs)
        {
            lock (devices) devices.Add(new KeyValuePair<string, string>(appName, targetOs));
        }

        public IList<PushNotification> Notifications
        {
            get { lock (notifications) return notifications.ToList(); }
        }

        public string UplinkUrl(string customer)
        {
            return Find(customer).UplinkUrl;
        }

        // The cloud's side of the uplink: every value goes encrypted with the session key.

        public string RunScript(string customer, string script)
        {
            Customer c = Find(customer);
            return Decrypt(c, Uplink(c, u => u.ExecuteScript(Encrypt(c, script))));
        }

        public byte[] GetFile(string customer, string fileName, string ticket)
        {
            Customer c = Find(customer);
            return Uplink(c, u =>
            {
                using (Aes aes = Aes.Create())
                using (CryptoStream plain = new CryptoStream(u.GetFtsFile(Encrypt(c, fileName), Encrypt(c, ticket)), aes.CreateDecryptor(c.Key, c.IV), CryptoStreamMode.Read))
                using (MemoryStream data = new MemoryStream())
                {
                    plain.CopyTo(data);
                    return data.ToArray();
                }
            });
        }

        public void PutFile(string customer, string fileName, string ticket, byte[] data)
        {
            Customer c = Find(customer);
            Uplink(c, u =>
            {
                using (Aes aes = Aes.Create())
                using (CryptoStream encrypted = new CryptoStream(new MemoryStream(data), aes.CreateEncryptor(c.Key, c.IV), CryptoStreamMode.Read))
                    return u.PutFtsFile(new PutFtsFileRequest { FileName = Encrypt(c, fileName), Ticket = Encrypt(c, ticket), Data = encrypted });
            });
        }

        public string Echo(string customer, string message)
        {
            return Uplink(Find(customer), u => u.Echo(message));
        }

        public void Dispose()
        {
            listener.Stop();
            listener.Close();
        }

        private Customer Find(string customer)
        {
            lock (customers) return customers[customer];
        }

        private static T Uplink<T>(Customer c, Func<IUplinkInterface, T> call)
        {
            ChannelFactory<IUplinkInterface> factory = new ChannelFactory<IUplinkInterface>(UplinkHost.CreateBinding(), new EndpointAddress(c.UplinkUrl));
            try
            {
                return call(factory.CreateChannel());
            }
            finally
            {
                factory.Abort();
            }
        }

        private static string Encrypt(Customer c, string text)
        {
            using (Aes aes = Aes.Create())
            using (MemoryStream result = new MemoryStream())
            {
                using (CryptoStream crypto = new CryptoStream(result, aes.CreateEncryptor(c.Key, c.IV), CryptoStreamMode.Write))
                using (StreamWriter writer = new StreamWriter(crypto))
                    writer.Write(text);
                return Convert.ToBase64String(result.ToArray());
            }
        }

        private static string Decrypt(Customer c, string base64)
        {
            using (Aes aes = Aes.Create())
            using (CryptoStream crypto = new CryptoStream(new MemoryStream(Convert.FromBase64String(base64)), aes.CreateDecryptor(c.Key, c.IV), CryptoStreamMode.Read))
            using (StreamReader reader = new StreamReader(crypto))
                return reader.ReadToEnd();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            try
            {
                string path = ctx.Request.Url.AbsolutePath;
                string system = ctx.Request.Headers[CloudConnection.SystemIdHeader];
                Customer c;
                lock (customers) customers.TryGetValue(system ?? "", out c);
                if (c == null)
                    Reply(ctx, 404, (object)null);
                else if (path.EndsWith("/UplinkAuthenticatorToken/Get"))
                {
                    Read<UplinkAuthenticatorToken>(ctx);
                    c.Challenge = new byte[32];
                    using (RandomNumberGenerator random = RandomNumberGenerator.Create()) random.GetBytes(c.Challenge);
                    Reply(ctx, 200, new List<UplinkAuthenticatorToken> { new UplinkAuthenticatorToken { CustomerShortName = system, AuthenticationToken = c.PublicKey.Encrypt(c.Challenge, RSAEncryptionPadding.OaepSHA1) } });
                }
                else if (path.EndsWith("/UplinkAuthenticator"))
                {
                    UplinkAuthenticator answer = Read<UplinkAuthenticator>(ctx);
                    if (c.Challenge == null || answer.AuthenticationCode == null || !c.Challenge.SequenceEqual(answer.AuthenticationCode))
                    {
                        Reply(ctx, 403, (object)null);
                        return;
                    }
                    using (Aes aes = Aes.Create())
                    {
                        c.Key = aes.Key;
                        c.IV = aes.IV;
                    }
                    c.Token = Convert.ToBase64String(c.Challenge);
                    c.Challenge = null;
                    c.UplinkUrl = answer.UplinkURL;
                    Reply(ctx, 200, new List<UplinkAuthenticator> { new UplinkAuthenticator { CustomerShortName = system, SessionID = Guid.NewGuid().ToString("N"),
                        SessionKey = c.PublicKey.Encrypt(c.Key, RSAEncryptionPadding.OaepSHA1), IV = c.PublicKey.Encrypt(c.IV, RSAEncryptionPadding.OaepSHA1) } });
                }
                else if (path.EndsWith("/PushNotification"))
                {
                    PushNotification notification = Read<PushNotification>(ctx);
                    if (c.Token == null || ctx.Request.Headers[CloudConnection.AuthenticatorTokenHeader] != c.Token)
                    {
                        Reply(ctx, 403, (object)null);
                        return;
                    }
                    lock (devices)
                        notification.Success = devices.Count(d => d.Key == notification.AppName && (string.IsNullOrEmpty(notification.TargetOs) || d.Value == notification.TargetOs));
                    lock (notifications) notifications.Add(notification);
                    Reply(ctx, 200, new List<PushNotification> { notification });
                }
                else
                    Reply(ctx, 404, (object)null);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Downlink stand-in: " + e.Message);
                try { ctx.Response.StatusCode = 500; ctx.Response.Close(); } catch (Exception) { }
            }
        }

        private static T Read<T>(HttpListenerContext ctx)
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(ctx.Request.InputStream);
        }

        private static void Reply<T>(HttpListenerContext ctx, int status, T result)
        {
            ctx.Response.StatusCode = status;
            if (result != null)
            {
                ctx.Response.ContentType = "text/xml; charset=utf-8";
                new XmlSerializer(typeof(T)).Serialize(ctx.Response.OutputStream, result);
            }
            ctx.Response.Close();
        }
    }
}
