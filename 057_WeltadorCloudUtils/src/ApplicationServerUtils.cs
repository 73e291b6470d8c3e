/*
 * Checks whether an application server answers a test request, returning true only for the exact
 * expected body and otherwise false with the reason in error.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Authentication;

namespace Weltador.Cloud.Utils
{
    public static class ApplicationServerUtils
    {
        public static bool PingApplicationServer(string applicationServerUrl, out string error)
        {
            error = string.Empty;
            string connectorName = "fndext";

            string url = string.Format("{0}/{1}/soapgateway?test=true", applicationServerUrl, connectorName);

            try
            {
                // This setting is process-wide, so every later request in the process is also
                // limited to TLS 1.1 and 1.2.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                WebRequest pingRequest = WebRequest.Create(url);
                using (WebResponse response = pingRequest.GetResponse())
                {
                    string responseText = string.Empty;

                    using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    { 
                        responseText = reader.ReadToEnd();
                    }
                    response.Close();

                    // The match is exact and case-sensitive, so whitespace around the marker
                    // counts as a failure.
                    if ("<OK/>".Equals(responseText))
                    {
                        return true;
                    }
                    else
                    {
                        error = "Unexpected response: " + responseText;
                        return false;  
                    }
                }
            }
            catch (Exception e)
            {
                // Network, TLS and HTTP error statuses all land here and are reported by the
                // innermost exception's message.
                error = e.GetBaseException().Message;
                return false;
            }
        }
    }
}
