using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using Weltador.Elredor;

using Weltador.Elredor.Core;

namespace Weltador.Elredor.AccessProvider.Interactive
{
    /// <summary>
    /// The login options/settings saved between two invocations of the application loginn screen.
    /// </summary>

    [Serializable]
    [XmlRoot("ElredorLoginCredentials", Namespace = "Weltador.Elredor.AccessProvider.Interactive", IsNullable=false)]
    public sealed class ElredorLoginCredentials
    {
        /// <summary>
        /// Read from the settings once per process and then cached for every instance, so a changed
        /// setting only takes effect after a restart.
        /// </summary>
        private static bool? rememberPasswordDisabled = null;
        private static bool? rememberUserDisabled = null;
        private const string ULTIMATE_FALLBACK_LANGUAGE = "en-US";

        #region Constructors 

        /// <summary>
        /// Every new instance starts with IdentifiedExternally taken from the "sso" setting,
        /// including the empty instances RetrieveValues falls back to.
        /// </summary>
        public ElredorLoginCredentials()
        {
            identifiedExternally = ElredorSettingsReader.GetBoolValue("sso");
        }

        #endregion 

        /// <summary>
        /// The username of the credentials.
        /// </summary>
        public string UserName
        {
            set { userName = value; }
            get { return userName; }
        }

        /// <summary>
        /// The password of the credentials.
        /// </summary>
        [XmlIgnore]
        [DefaultValue(false)]
        public string Password
        {
            // XmlIgnore keeps the plain password out of XML output. The stored form is the
            // encrypted Data string that ElredorLoginCredentialsStorage fills in.
            set { password = value; }
            get { return password; }
        }

        /// <summary>
        /// The server to connect to, if any. Typically a URL.
        /// </summary>
        public string ConnectTo
        {
            set { connectTo = value; }
            get { return connectTo; }
        }

        /// <summary>
        /// The system name.
        /// </summary>
        
        public string SystemName
        {
            set { systemName = value; }
            get { return systemName; }
        }

        /// <summary>
        /// If true, the <see cref="Password"/> is remembered for future invocations of the application.
        /// </summary>
        [DefaultValue(false)]
        public bool RememberPassword
        {
            set { rememberPassword = value; }
            // Reads false whenever the remember-password feature is disabled, whatever value was
            // stored, so callers need not check the setting themselves.
            get { return !RememberPasswordDisabled && rememberPassword; }
        }

        /// <summary>
        /// If true, the remember password feature is disabled
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DefaultValue(false)]
        public bool RememberPasswordDisabled
        {
            get
            {
                if (!rememberPasswordDisabled.HasValue)
                {
                    rememberPasswordDisabled = ElredorSettingsReader.GetBoolValue("disableRememberPassword");
                }
                // Disabling remembered user names also counts as disabling remembered passwords,
                // which in turn forces RememberPassword to false.
                return rememberPasswordDisabled.Value || RememberUserDisabled;
            }
        }
        
        public bool RememberUserDisabled
        {
            get
            {
                if (!rememberUserDisabled.HasValue)
                {
                    rememberUserDisabled = ElredorSettingsReader.GetBoolValue("disableRememberUser");
                }
                return rememberUserDisabled.Value;
            }
        }

        /// <summary>
        /// If true, the web browsers proxy settings will be used.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DefaultValue(false)]
        public bool UseProxy
        {
            set { useProxy = value; }
            get 
            {
                // Null means the value was never set, and each read falls back to the
                // "proxyAutodetect" setting. Once a value is assigned, it wins.
                if (!useProxy.HasValue)
                    return ElredorSettingsReader.GetBoolValue("proxyAutodetect");

                return useProxy.Value; 
            }

        }

        /// <summary>
        /// If true, the login dialog will be shown.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowLoginDialog
        {
            set { showLoginDialog = value; }
            get { return showLoginDialog; }
        }

        /// <summary>
        /// If true, the login dialog will be forced to by displayed even when answer to autologon is success.
        /// </summary>
        [DefaultValue(false)]
        public bool ForcedShow
        {
            set { forcedShow = value; }
            get { return forcedShow; }
        }

        /// <summary>
        /// If true, the login dialog will be displayed, usually after idle restart.
        /// </summary>
        [DefaultValue(false)]
        public bool IdleRestart
        {
            set { idleRestart = value; }
            get { return idleRestart; }
        }

        /// <summary>
        /// If true, the login dialog will be forced to by displayed and change password will be retrived.
        /// </summary>
        [DefaultValue(false)]
        public bool ForcedShowChangePassword
        {
            set { forcedShowChangePassword = value; }
            get { return forcedShowChangePassword; }
        }

        /// <summary>
        /// If true, the user is identified externally (single sign-on).
        /// </summary>
        public bool IdentifiedExternally
        {
            set { identifiedExternally = value; }
            get { return identifiedExternally; }
        }

        /// <summary>
        /// If true, Options will be displayed and expanded.
        /// </summary>
        public bool ShowOptions
        {
            set { showOptions = value; }
            get { return showOptions; }
        }

		/// <summary>
		/// Returns Identity
		/// </summary>
		public string Identity
        {
            // Same value as UserName; there is no separate identity field.
            get { return UserName; }
        }

        internal static string GetDomainDisplayName(string configurationString)
        {
            // Example: "<domain><display-name>Main</display-name></domain>" gives "Main".
            return GetDomainValue(configurationString, "display-name");
        }

        internal static string GetDomainConfiguration(string configurationString)
        {
            return GetDomainValue(configurationString, "configuration");
        }

        /// <summary>
        /// configurationString must not be null; only the empty string skips parsing. FirstChild
        /// must be the element holding the field, so a leading XML declaration or comment makes the
        /// lookup fail. Any parse failure or missing field yields an empty string instead of an
        /// exception.
        /// </summary>
        private static string GetDomainValue(string configurationString,string configFiledName)
        {
            string returnString;
            if (configurationString.Length > 0)
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(configurationString);

                    // InnerXml returns markup, so escaped characters such as &amp; come back still
                    // escaped.
                    returnString = doc.FirstChild.SelectSingleNode(configFiledName).InnerXml;
                }
                catch { returnString = string.Empty; }
            }
            else 
                return string.Empty;

            return returnString;
        }

        private bool showLoginDialog;   // Should login dialog be displayed even if credentials are valid.
        private bool forcedShow;    // Should login dialog be always displayed even if all are success.
        private bool forcedShowChangePassword;    // Should login dialog be always displayed even if all are success. Plus display Change Password
        private bool idleRestart;    // Should login dialog be displayed after idle restart. Will display message box before login
        private bool identifiedExternally;  // Is the user identified externally (single sign-on)
        private bool showOptions;
        private string userName=string.Empty, data=string.Empty;

        /// <summary>
        /// NonSerialized covers binary serialization and XmlIgnore on the property covers XML, so
        /// neither writes the password out.
        /// </summary>
        [NonSerialized]
        private string password;    // Password is not saved as plain text; see Data.
        private bool rememberPassword;
        private string connectTo=string.Empty;       // Sever URL

        private string systemName=string.Empty;       // System Name
        private string language=string.Empty;        // Culture Name. E.g. "en-US".
        private bool? useProxy=null; // Use proxy

        public string Data
        {
            // Base64 of the UTF-16 password, encrypted with current-user scope. It is empty when
            // no password is remembered. Only a process running as the same Windows user can turn
            // it back into Password.
            set { data = value; }
            get { return data; }
        }

        public string Language
        {
            set { language = value; }
            get { return language; }
        }
    }
}
