using System;
using System.Runtime.Serialization;

namespace Weltador.Cloud.ObjectModel
{
    /// <summary>
    /// Version of the application server the uplink serves, as the configuration names it (e.g. "10").
    /// </summary>
    [DataContract]
    public class ApplicationVersion
    {
        public ApplicationVersion(string version)
        {
            Version = version;
        }

        [DataMember]
        public string Version { get; set; }

        public override string ToString()
        {
            return Version;
        }
    }

    /// <summary>
    /// What the application server pushes to the devices of an app.
    /// </summary>
    [DataContract]
    public class PushContent
    {
        [DataMember]
        public string Message { get; set; }
    }

    /// <summary>
    /// Number of devices the cloud reached and failed to reach with a notification.
    /// </summary>
    [DataContract]
    public class NotificationResult
    {
        [DataMember]
        public int Success { get; set; }

        [DataMember]
        public int Failure { get; set; }

        public override string ToString()
        {
            return String.Format("Success: {0}, Failure: {1}", Success, Failure);
        }
    }
}
