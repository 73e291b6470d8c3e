/*
 * Wraps an Elredor connection and its login credentials so they can be serialized and rebuilt, and
 * lets only callers whose assembly has the same public key token as this one create the wrapper or
 * read the raw connection. The first constructor and the Connection getter compare both tokens as
 * hex strings and throw on a mismatch. GetObjectData writes the connection settings, credentials
 * and access token. The serialization constructor reads them back into a new connection.
 */
using System;
using Weltador.Elredor.AccessProvider.Interactive;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Security;
using System.Reflection;
using Weltador.Elredor.AccessProvider;
using System.Security.Principal;
using System.Text;
using System.Security.Policy;
using System.Security.Cryptography.X509Certificates;

namespace Weltador.Application.ExcelReporter.Connection
{
    [Serializable]
    public class BAConnection : ISerializable
    {
        private ElredorConnection connection;
        private ElredorLoginCredentials credentials;
        private byte[] callingAssemblyPKToken;
        private byte[] executingAssemblyPKToken;
        private String accessToken;

        /// <summary>
        /// Shared message for both caller-token checks.
        /// </summary>
        private string securityViolationException = "Can not create BAConncetion object or cast to type BAConncetion";

        public BAConnection(ElredorLoginCredentials credentials, ElredorConnection connection, bool autoLogon)
        {
            // GetCallingAssembly gives the assembly of the code that called this constructor, so
            // the check below compares that caller's token with this class's own assembly token.
            callingAssemblyPKToken = Assembly.GetCallingAssembly().GetName().GetPublicKeyToken();
            executingAssemblyPKToken = Assembly.GetAssembly(typeof(BAConnection)).GetName().GetPublicKeyToken();

            if (!GetPublicKeyTokenString(executingAssemblyPKToken).Equals(GetPublicKeyTokenString(callingAssemblyPKToken)))
            {
                throw new Exception(this.securityViolationException);
            }
            this.credentials = credentials;
            // The token is copied once here, and AccessToken returns this copy rather than reading
            // the connection again.
            accessToken = connection.AuthenticationToken.AccessToken;
            this.connection = connection;
        }

        public BAConnection(SerializationInfo info, StreamingContext context)
        {

            string connStr = info.GetString("ConnectionString");
            bool autoLogon = info.GetBoolean("AutoLogon");
            bool adminGateway = info.GetBoolean("AdminGateway");
            credentials = (ElredorLoginCredentials)info.GetValue("ElredorLoginCredentials", typeof(ElredorLoginCredentials));
            String token = info.GetString("AccessToken");

            // The connection is rebuilt from the credentials' ConnectTo value, not from the
            // serialized connection string.
            connection = new ElredorConnection(this.credentials.ConnectTo);
            connection.AdminGateway = adminGateway;
            // A null or empty token is not applied, so accessToken stays null and AccessToken
            // returns null.
            if (!string.IsNullOrEmpty(token))
            {
                connection.SetToken(token);
                accessToken = token;
            }
            // A timeout of -1 is set on every rebuilt connection.
            connection.ConnectionTimeout = -1;
            connection.AutoLogon = autoLogon;

        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ConnectionString", connection.ConnectionString);
            info.AddValue("AutoLogon", connection.AutoLogon);
            info.AddValue("AdminGateway", connection.AdminGateway);
            info.AddValue("ElredorLoginCredentials", credentials);
            info.AddValue("AccessToken", AccessToken);
            // SetType makes deserialization come back through this class's serialization
            // constructor.
            info.SetType(typeof(BAConnection));
        }

        public ElredorConnection Connection
        {
            get
            {
                // The caller is checked again on every read, and both token fields are overwritten
                // each time.
                callingAssemblyPKToken = Assembly.GetCallingAssembly().GetName().GetPublicKeyToken();
                executingAssemblyPKToken = Assembly.GetAssembly(typeof(BAConnection)).GetName().GetPublicKeyToken();

                if (GetPublicKeyTokenString(executingAssemblyPKToken).Equals(GetPublicKeyTokenString(callingAssemblyPKToken)))
                {
                    return connection;
                }
                else
                {
                    throw new Exception(this.securityViolationException);
                }
            }
        }

        public string AccessToken
        {
            get
            {
                return accessToken;
            }
        }

        private string GetPublicKeyTokenString(byte[] pkToken)
        {
            // Each byte becomes two lowercase hex digits, for example 0x0A becomes "0a", so an
            // 8-byte token gives 16 characters.
            StringBuilder sb = new StringBuilder(16);

            foreach (Byte b in pkToken)
            {
                sb.Append(b.ToString("x2"));
            }

            return sb.ToString();

        }


        public string LanguageCode()
        {
            // Falls back to en-US when the credentials are null or their language is empty.
            if (this.credentials != null && !string.IsNullOrEmpty(this.credentials.Language))
            {
                return this.credentials.Language.ToString();
            }
            else
            {
                return "en-US";
            }
        }
    }

}
