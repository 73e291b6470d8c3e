using Weltador.Cloud.ObjectModel;

namespace Weltador.Cloud.BaseResources
{
    /// <summary>
    /// The cloud's challenge: AuthenticationToken is encrypted with the public key of the customer's certificate.
    /// </summary>
    public class UplinkAuthenticatorToken
    {
        public string CustomerShortName { get; set; }
        public byte[] AuthenticationToken { get; set; }
    }

    /// <summary>
    /// The uplink's answer to the challenge; the cloud answers with the session, its AES key and IV
    /// encrypted with the public key of the customer's certificate.
    /// </summary>
    public class UplinkAuthenticator
    {
        public string CustomerShortName { get; set; }
        public byte[] AuthenticationCode { get; set; }
        public string UplinkURL { get; set; }
        public string UplinkVersion { get; set; }
        public string SessionID { get; set; }
        public byte[] SessionKey { get; set; }
        public byte[] IV { get; set; }
    }

    /// <summary>
    /// A notification the cloud pushes to the devices of an app; the cloud fills in Success and Failure.
    /// </summary>
    public class PushNotification
    {
        public PushContent Content { get; set; }
        public string AppName { get; set; }
        public string Version { get; set; }
        public string TargetOs { get; set; }
        public string Tag { get; set; }
        public int Success { get; set; }
        public int Failure { get; set; }
    }
}
