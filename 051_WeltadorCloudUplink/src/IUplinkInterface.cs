using System.IO;
using System.ServiceModel;
using Weltador.Cloud.ObjectModel;

namespace Weltador.Cloud.Uplink.Interface
{
    /// <summary>
    /// What the cloud (scripts, files, echo) and the application server (notifications) call on the uplink.
    /// </summary>
    [ServiceContract(Namespace = "http://weltador.com/cloud/uplink")]
    public interface IUplinkInterface
    {
        [OperationContract]
        string ExecuteScript(string script);

        [OperationContract]
        Stream ExecuteStreamedScript(Stream script);

        [OperationContract]
        Stream GetFtsFile(string fileName, string ticket);

        [OperationContract]
        PutFtsFileResponse PutFtsFile(PutFtsFileRequest message);

        [OperationContract]
        NotificationResult SendNotification(string token, PushContent content, string appName, string appVersion, string targetOs, string tag);

        [OperationContract]
        string Echo(string message);
    }

    /// <summary>
    /// An encrypted file for the File Transfer Service: name and ticket travel as headers, the data streams as the body.
    /// </summary>
    [MessageContract]
    public class PutFtsFileRequest
    {
        [MessageHeader]
        public string FileName;

        [MessageHeader]
        public string Ticket;

        [MessageBodyMember]
        public Stream Data;
    }

    [MessageContract]
    public class PutFtsFileResponse
    {
    }
}
