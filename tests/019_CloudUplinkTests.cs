/*
 * Integration tests that start the uplink relay between in-process application, file-transfer and
 * downlink servers, then check the cloud handshake, encrypted script runs, file relay, push
 * notification and echo, plus two TOTP checks. Each instance starts its three servers in field
 * initializers, and the constructor makes the server certificate and seeds two users. Each test
 * calls StartUplink before driving the relay through the downlink object. Dispose closes the
 * uplink before the servers it depends on. The push test reads the registration token back from
 * the application server and calls the uplink directly over WCF.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using Weltador.Cloud.ObjectModel;
using Weltador.Cloud.Uplink;
using Weltador.Cloud.Uplink.Interface;
using Weltador.Cloud.Utils;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Data;
using Weltador.Stubs.AppServer;
using Weltador.Stubs.CloudDownlink;
using Weltador.Stubs.FileTransfer;
using Xunit;

namespace Weltador.Tests.Part019
{
    /// <summary>
    /// The Cloud Uplink relay started as its host starts it, between the Downlink stand-in, the application server
    /// stand-in and the file-transfer stand-in, all on 127.0.0.1. The key container and certificate are made here.
    /// </summary>
    public class CloudUplinkTests : IDisposable
    {
        /// <summary>
        /// Port 0 lets each server choose a free port, so the tests reach them only through their
        /// Url values.
        /// </summary>
        private readonly AppServer appServer = AppServer.Start(0);
        private readonly FileTransferServer fts = FileTransferServer.Start(0);
        private readonly CloudDownlink cloud = CloudDownlink.Start(0);
        private readonly string uplinkUrl;
        /// <summary>
        /// Null until StartUplink runs, and tests that never start it leave it null, which is why
        /// Dispose checks it.
        /// </summary>
        private ServiceHost uplink;

        public CloudUplinkTests()
        {
            // Must run before StartUplink, which hands ServerCertificate.KeyContainerName to the
            // host.
            ServerCertificate.Create();
            appServer.AddUser("alice", "secret");
            // Account whose encrypted credentials StartUplink passes for push registration, and
            // which RegisteredToken later uses to read the token back.
            appServer.AddUser("pushuser", "pushpw");
            // Computed once per instance, so the same URL goes to the host and is compared with
            // what the cloud recorded.
            uplinkUrl = "http://127.0.0.1:" + FreePort() + "/Uplink.svc";
        }

        public void Dispose()
        {
            if (uplink != null)
                uplink.Close();
            cloud.Dispose();
            fts.Stop();
            appServer.Stop();
        }

        private static int FreePort()
        {
            // Binding to port 0 makes the OS pick an unused port, and stopping the listener
            // releases it for the uplink host.
            System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private void StartUplink()
        {
            // The customer must be registered with the cloud before the uplink starts, since the
            // unknown-system test shows start-up fails otherwise.
            cloud.AddCustomer("ACME", EncryptionUtils.GetITASCertificate());
            // Settings are Name=Value strings, and the push credentials are encrypted with the
            // same certificate the customer is registered with.
            uplink = UplinkHost.Start("SystemID=ACME", "AppServerURL=" + appServer.Url, "UplinkURL=" + uplinkUrl,
                "WELTADORCloudDownlinkURL=" + cloud.Url, "KeyContainerName=" + ServerCertificate.KeyContainerName, "FtsServerURL=" + fts.Url,
                "EncodedWeltadorUserForPushRegister=" + EncryptionUtils.EncryptStringWithTASCert("pushuser"),
                "EncodedWeltadorPasswordForPushRegister=" + EncryptionUtils.EncryptStringWithTASCert("pushpw"));
        }

        private static string Script(string password, string customerId)
        {
            // Only the password is encrypted, while the customer ID is placed into the XML
            // verbatim.
            return "<Call Name=\"CustomerInfo\" RunAs=\"alice\" Password=\"" + EncryptionUtils.EncryptStringWithTASCert(password) + "\" Locale=\"en\">"
                + "<Invoke Interface=\"CustomerHandling\" Operation=\"GetCustomer\"><Attribute Name=\"CUSTOMER_ID\">" + customerId + "</Attribute></Invoke></Call>";
        }

        [Fact]
        public void UplinkAuthenticatesWithTheCloudByChallengeAndAnswer()
        {
            StartUplink();
            // A completed handshake shows up as the cloud having stored this uplink's URL for the
            // customer.
            Assert.Equal(uplinkUrl, cloud.UplinkUrl("ACME"));
        }

        [Fact]
        public void UplinkUnknownToTheCloudDoesNotStart()
        {
            cloud.AddCustomer("ACME", EncryptionUtils.GetITASCertificate());
            // The customer is registered under a different ID from the one the host starts with,
            // so Start throws instead of returning a host.
            Assert.Throws<InvalidOperationException>(() => UplinkHost.Start("SystemID=UNKNOWN", "AppServerURL=" + appServer.Url,
                "UplinkURL=" + uplinkUrl, "WELTADORCloudDownlinkURL=" + cloud.Url, "KeyContainerName=" + ServerCertificate.KeyContainerName));
        }

        [Fact]
        public void EncryptedScriptRunsAgainstTheApplicationServer()
        {
            // Canned reply that the result must echo back as a NAME attribute.
            appServer.SetActivityAnswer("CustomerHandling", "GetCustomer", new Dictionary<string, object> { { "NAME", "Ann" } });
            StartUplink();

            string result = cloud.RunScript("ACME", Script("secret", "C1"));

            Assert.Contains("<Attribute Name=\"NAME\">Ann</Attribute>", result);
            Assert.Contains("<Attribute Name=\"CUSTOMER_ID\">C1</Attribute>", result);
            // The log entry shows the call reached the server as the RunAs user, not only that the
            // XML came back.
            Assert.Contains(appServer.Log, l => l.StartsWith("INVOKE alice CustomerHandling.GetCustomer"));
        }

        [Fact]
        public void FailingServerCommandIsReportedInTheResult()
        {
            StartUplink();

            // With the wrong password the command fails, and the result holds an Exception element
            // for Invoke instead of an Invoke element.
            string result = cloud.RunScript("ACME", Script("wrong", "C1"));

            Assert.Contains("<Exception Status=\"Error\" Command=\"Invoke\">", result);
            Assert.DoesNotContain("<Invoke", result);
        }

        [Fact]
        public void FilesAreRelayedToAndFromTheFileTransferService()
        {
            StartUplink();
            byte[] data = Encoding.UTF8.GetBytes("drawing 4711");

            // Each transfer direction is given its own ticket from the file server.
            cloud.PutFile("ACME", "drawing.txt", fts.IssueTicket(), data);

            Assert.Equal(data, fts.GetFile("drawing.txt"));
            Assert.Equal(data, cloud.GetFile("ACME", "drawing.txt", fts.IssueTicket()));
        }

        [Fact]
        public void NotificationWithTheRegisteredTokenIsPushedThroughTheCloud()
        {
            StartUplink();
            cloud.AddDevice("Inspections", "iOS");
            // Read only after StartUplink, since the token exists once the uplink has registered.
            string token = RegisteredToken();

            NotificationResult wrong = Notify(u => u.SendNotification("not-the-token", new PushContent { Message = "x" }, "Inspections", "1", "iOS", null));
            NotificationResult result = Notify(u => u.SendNotification(token, new PushContent { Message = "Work order 17" }, "Inspections", "1", "iOS", null));

            // A wrong token yields null, and the Single call below also proves nothing was pushed
            // for it.
            Assert.Null(wrong);
            Assert.Equal(1, result.Success);
            Assert.Equal("Work order 17", cloud.Notifications.Single().Content.Message);
        }

        [Fact]
        public void EchoAnswersTheMessage()
        {
            StartUplink();
            Assert.Equal("ping", cloud.Echo("ACME", "ping"));
        }

        /// <summary>The token the uplink registered with the application server (kept there as a row).</summary>
        private string RegisteredToken()
        {
            ElredorConnection connection = new ElredorConnection(appServer.Url, "pushuser", "pushpw");
            // Failures propagate to the test instead of being caught, and no interactive prompt is
            // shown.
            connection.CatchExceptions = false;
            connection.InteractiveMode = false;
            ElredorDataRow condition = new ElredorDataRow("UPLINKSERVICES_REGISTERUPLINKURL");
            condition.Columns.Add("TOKEN", ElredorAttributeType.Text);
            ElredorDataTable rows = new ElredorDataTable("UPLINKSERVICES_REGISTERUPLINKURL");
            // The condition carries only the TOKEN column with query options 0 and 0, and Single
            // then requires exactly one registration row.
            new ElredorActivityCommand(new ElredorActivityContext(connection, appServer.Url), "UplinkServices.QueryUplinkURL")
                .ExecuteReader(new ElredorActivityQueryRow(condition, new ElredorQueryOptions(0, 0), rows));
            return rows.Rows.Cast<ElredorDataRow>().Single()["TOKEN"].ToString();
        }

        private NotificationResult Notify(Func<IUplinkInterface, NotificationResult> call)
        {
            // Uses the host's own binding so the client matches the service endpoint.
            ChannelFactory<IUplinkInterface> factory = new ChannelFactory<IUplinkInterface>(UplinkHost.CreateBinding(), new EndpointAddress(uplinkUrl));
            // Abort in finally tears the factory down whether the call returned or threw.
            try { return call(factory.CreateChannel()); }
            finally { factory.Abort(); }
        }
    }

    public class TotpTests
    {
        [Fact]
        public void CodesMatchTheRfc6238TestVector()
        {
            // RFC 6238, appendix B: SHA-1, key "12345678901234567890", T = 59 s, 8 digits.
            TotpClient client = new TotpClient(HashMethod.HmacSha1, 30, 8);
            // GetInterval and GetCode are non-public, so they are reached through reflection.
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            // With a 30-second step, 59 seconds after the epoch gives interval 59 / 30 = 1.
            ulong interval = (ulong)typeof(TotpClient).GetMethod("GetInterval", flags).Invoke(client, new object[] { new DateTime(1970, 1, 1, 0, 0, 59, DateTimeKind.Utc) });
            string code = (string)typeof(TotpClient).GetMethod("GetCode", flags).Invoke(client, new object[] { Encoding.ASCII.GetBytes("12345678901234567890"), interval, null });
            Assert.Equal("94287082", code);
        }

        [Fact]
        public void OneTimeCodeIsRefusedWhenUsedAgain()
        {
            TotpAuthenticator authenticator = new TotpAuthenticator(HashMethod.HmacSha256, 30, 6, 20, true);
            byte[] key = authenticator.GenerateKey();
            byte[] data = KeyServices.GetData(authenticator, key, "1234");
            string code = authenticator.GetCode(key, "1234");

            // The first check of a fresh code succeeds.
            Assert.True(authenticator.CheckCode(data, code, 1, "app", "ann", "device"));
            // The same code with the same arguments is then refused.
            Assert.False(authenticator.CheckCode(data, code, 1, "app", "ann", "device"));
        }
    }
}
