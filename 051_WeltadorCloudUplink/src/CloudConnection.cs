using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml.Serialization;

namespace Weltador.Cloud.Downlink.Interface
{
    /// <summary>
    /// Connection to the WELTADOR Cloud Downlink service ({host}/Downlink.svc). Resources travel as XML
    /// (XmlSerializer); the system id and, once authenticated, the authenticator token go as headers.
    ///   Get:  POST {host}/Downlink.svc/{ResourceType}/Get?skip=S&amp;take=T   body: the example resource
    ///   Put:  PUT  {host}/Downlink.svc/{ResourceType}                        body: the resource
    /// Both answer the list of resulting resources.
    /// </summary>
    public class CloudConnection
    {
        public const string SystemIdHeader = "X-Weltador-SystemID";
        public const string AuthenticatorTokenHeader = "X-Weltador-AuthenticatorToken";

        private readonly string mSystemId;
        private readonly string mHostUrl;
        private readonly string mAuthenticatorToken;

        public CloudConnection(string systemId, string hostUrl, string authenticatorToken)
        {
            mSystemId = systemId;
            mHostUrl = hostUrl.TrimEnd('/');
            mAuthenticatorToken = authenticatorToken;
        }

        public List<T> Get<T>(T example, int skip, int take)
        {
            return Send(example, "POST", typeof(T).Name + "/Get?skip=" + skip + "&take=" + take);
        }

        public List<T> Put<T>(T resource)
        {
            return Send(resource, "PUT", typeof(T).Name);
        }

        private List<T> Send<T>(T resource, string method, string path)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(mHostUrl + "/Downlink.svc/" + path);
            request.Method = method;
            request.ContentType = "text/xml; charset=utf-8";
            request.Headers[SystemIdHeader] = mSystemId;
            if (mAuthenticatorToken != null)
                request.Headers[AuthenticatorTokenHeader] = mAuthenticatorToken;
            using (Stream body = request.GetRequestStream())
                new XmlSerializer(typeof(T)).Serialize(body, resource);
            using (WebResponse response = request.GetResponse())
            using (Stream answer = response.GetResponseStream())
                return (List<T>)new XmlSerializer(typeof(List<T>)).Deserialize(answer);
        }
    }
}
