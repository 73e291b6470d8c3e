/*
 * Holds the login settings that are written to and read from storage: user name, domain, target,
 * language and UI flags, plus an encrypted copy of the password in Data, while the plain Password
 * is excluded from serialization. Two policy switches, read once from ElredorSettingsReader into
 * static fields shared by every instance, override the stored flags. RememberPassword reports
 * false whenever either switch is on. Domain holds an XML fragment, and Identity expands its
 * configuration template with the user name.
 */
namespace Weltador.Elredor.AccessProvider.Interactive
{
   using Weltador.Elredor.Core;
   using System;
   using System.ComponentModel;
   using System.Xml;
   using System.Xml.Serialization;

   [Serializable()]
   [XmlRootAttribute("ElredorLoginCredentials", Namespace = "Weltador.Elredor.AccessProvider.Interactive", IsNullable = false)]
   public sealed class ElredorLoginCredentials
   {
      const string ULTIMATE_FALLBACK_LANGUAGE = "en-US";

      private string userName = string.Empty;

      /// <summary>
      /// Marked NonSerialized here and XmlIgnore on the property, so neither binary nor XML
      /// serialization writes the plain password; only Data carries it, in encrypted form.
      /// </summary>
      [NonSerialized()]
      private string password;

      private string domain = string.Empty;
      private string connectTo = string.Empty;
      private string systemName = string.Empty;
      private bool rememberPassword;
      /// <summary>
      /// Static and nullable: null means the setting has not been read yet. After the first read
      /// the value is cached for all instances.
      /// </summary>
      private static bool? rememberPasswordDisabled;
      private String data = string.Empty;
      private string language = string.Empty;
      /// <summary>
      /// Nullable so an unset value can fall back to the proxyAutodetect setting; assigning either
      /// true or false stops that fallback.
      /// </summary>
      private Nullable<bool> useProxy;
      private bool showLoginDialog;
      private bool forcedShow;
      private bool forcedShowChangePassword;
      private static bool? rememberUserDisabled;
      private bool idleRestart;
      private bool identifiedExternally;
      private bool showOptions;

      /// <summary>
      /// Initializes a new instance of the ElredorLoginCredentials class.
      /// </summary>
      public ElredorLoginCredentials()
      {
      }

      //properties
      public string UserName
      {
          get { return userName; }
          set { userName = value; }
      }

      [XmlIgnore()]
      [DefaultValue(false)]
      public string Password
      {
         get { return password; }
         set { password = value; }
      }

      public string Domain
      {
         get { return domain; }
         set { domain = value; }
      }

      public string ConnectTo
      {
         get { return connectTo; }
         set { connectTo = value; }
      }

      public string SystemName
      {
         get { return systemName; }
         set { systemName = value; }
      }

      [DefaultValue(false)]
      public bool RememberPassword
      {
          // Masks the stored flag, so a policy that disables remembering makes this read false
          // even though the field keeps its value.
          get { return RememberPasswordDisabled ? false : rememberPassword; }
          set { rememberPassword = value; }
      }

      // Remember password will be disabled if remember user name option is disabled
      [DefaultValue(false)]
      [EditorBrowsable(EditorBrowsableState.Advanced)]
      public bool RememberPasswordDisabled
      {
         get
         {
            if (rememberPasswordDisabled == null)
            {
               // Read lazily on the first access and never refreshed, so later changes to the
               // setting are not seen by the running process.
               rememberPasswordDisabled = ElredorSettingsReader.GetBoolValue("disableRememberPassword");
            }
            // Also true when remembering the user is disabled, because a password cannot be
            // remembered without its user name.
            return rememberPasswordDisabled.Value || RememberUserDisabled;
         }
      }

      public bool RememberUserDisabled
      {
         get
         {
            if (rememberUserDisabled == null)
            {
               rememberUserDisabled = ElredorSettingsReader.GetBoolValue("disableRememberUser");
            }
            return rememberUserDisabled.Value;
         }
      }

      [DefaultValue(false)]
      [EditorBrowsable(EditorBrowsableState.Advanced)]
      public bool UseProxy
      {
         get
         {
            if (useProxy == null)
            {
               // Not cached, unlike the two Disabled flags, so every read while unset queries the
               // setting again.
               return ElredorSettingsReader.GetBoolValue("proxyAutodetect");
            }
            else
            {
               return useProxy.Value;
            }
         }
         set { useProxy = value; }
      }

      [DefaultValue(false)]
      public bool ShowLoginDialog
      {
         get { return showLoginDialog; }
         set { showLoginDialog = value; }
      }

      [DefaultValue(false)]
      public bool ForcedShow
      {
         get { return forcedShow; }
         set { forcedShow = value; }
      }

      [DefaultValue(false)]
      public bool IdleRestart
      {
         get { return idleRestart; }
         set { idleRestart = value; }
      }

      [DefaultValue(false)]
      public bool ForcedShowChangePassword
      {
         get { return forcedShowChangePassword; }
         set { forcedShowChangePassword = value; }
      }

      public bool IdentifiedExternally
      {
         get { return identifiedExternally; }
         set { identifiedExternally = value; }
      }

      public bool ShowOptions
      {
         get { return showOptions; }
         set { showOptions = value; }
      }

      public string Identity
      {
         get
         {
            // With a Domain such as
            // "<d><display-name>Corp</display-name><configuration>${user}@corp</configuration></d>"
            // and UserName "ann", Identity is "ann@corp"; with an empty Domain it is just "ann".
            if (ElredorString.IsEmpty(this.Domain))
               return this.UserName;
            else
               return ElredorLoginCredentials.GetDomainConfiguration((this.Domain)).Replace("${user}", this.UserName);
         }
      }

      public String Data
      {
          get { return data; }
          set { data = value; }
      }

      public string Language
      {
          get { return language; }
          set { this.language = value; }
      }

      //methods

      internal static String GetDomainDisplayName(String configurationString)
      {
         String displayName;
         // A zero-length string returns an empty string at once, without building an XmlDocument.
         if (configurationString.Length > 0)
         {
            try
            {
               XmlDocument configurationDocument = new XmlDocument();
               // A null resolver stops the parser from fetching external DTDs or entities named in
               // the string.
               configurationDocument.XmlResolver = null;
               configurationDocument.LoadXml(configurationString);
               // Looks for display-name only as a direct child of the document's first node; a
               // parse error or a missing node ends in the catch and yields an empty string.
               displayName = configurationDocument.FirstChild.SelectSingleNode("display-name").InnerXml;
            }
            catch
            {
               displayName = "";
            }
         }
         else
         {
            return String.Empty;
         }
         return displayName;
      }

      internal static String GetDomainConfiguration(String configurationString)
      {
         String configuration;
         if (configurationString.Length > 0)
         {
            try
            {
               XmlDocument configurationDocument = new XmlDocument();
               configurationDocument.XmlResolver = null;
               configurationDocument.LoadXml(configurationString);
               // Same lookup as GetDomainDisplayName but for the configuration element; InnerXml
               // keeps any markup inside it and returns it as text, including the ${user}
               // placeholder that Identity replaces.
               configuration = configurationDocument.FirstChild.SelectSingleNode("configuration").InnerXml;
            }
            catch
            {
               configuration = "";
            }
         }
         else
         {
            return String.Empty;
         }
         return configuration;
      }
   }
}
