namespace Weltador.Elredor.AccessProvider.Interactive.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new PlainResourceManager();
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string AccountLocked
        {
            get
            {
                return ResourceManager.GetString("AccountLocked", resourceCulture);
            }
        }

        internal static global::System.Drawing.Bitmap Corporate_Layer_Connect_To
        {
            get
            {
                object obj = ResourceManager.GetObject("Corporate_Layer_Connect_To", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static string CreateLocalCopyOfServerConfiguration
        {
            get
            {
                return ResourceManager.GetString("CreateLocalCopyOfServerConfiguration", resourceCulture);
            }
        }

        internal static string CredentialsUsed
        {
            get
            {
                return ResourceManager.GetString("CredentialsUsed", resourceCulture);
            }
        }

        internal static string EmptyPasswordNotAllowed
        {
            get
            {
                return ResourceManager.GetString("EmptyPasswordNotAllowed", resourceCulture);
            }
        }

        internal static string EnterCredentials
        {
            get
            {
                return ResourceManager.GetString("EnterCredentials", resourceCulture);
            }
        }

        internal static string IdleMessage
        {
            get
            {
                return ResourceManager.GetString("IdleMessage", resourceCulture);
            }
        }

        internal static string IdleTitle
        {
            get
            {
                return ResourceManager.GetString("IdleTitle", resourceCulture);
            }
        }

        internal static string WELTADORApplication
        {
            get
            {
                return ResourceManager.GetString("WELTADORApplication", resourceCulture);
            }
        }

        internal static string WELTADORApplications
        {
            get
            {
                return ResourceManager.GetString("WELTADORApplications", resourceCulture);
            }
        }

        internal static string InvalidUsernamePassword
        {
            get
            {
                return ResourceManager.GetString("InvalidUsernamePassword", resourceCulture);
            }
        }

        internal static string LanguageSwitched
        {
            get
            {
                return ResourceManager.GetString("LanguageSwitched", resourceCulture);
            }
        }

        internal static string LayoutDirectionChanged
        {
            get
            {
                return ResourceManager.GetString("LayoutDirectionChanged", resourceCulture);
            }
        }

        internal static string Login
        {
            get
            {
                return ResourceManager.GetString("Login", resourceCulture);
            }
        }

        internal static string PasswordCannotBeReused
        {
            get
            {
                return ResourceManager.GetString("PasswordCannotBeReused", resourceCulture);
            }
        }

        internal static string PasswordChangedNotificationText
        {
            get
            {
                return ResourceManager.GetString("PasswordChangedNotificationText", resourceCulture);
            }
        }

        internal static string PasswordChangeFailedNotificationText
        {
            get
            {
                return ResourceManager.GetString("PasswordChangeFailedNotificationText", resourceCulture);
            }
        }

        internal static string PasswordChangeNotEnabled
        {
            get
            {
                return ResourceManager.GetString("PasswordChangeNotEnabled", resourceCulture);
            }
        }

        internal static string PasswordChangeRequired
        {
            get
            {
                return ResourceManager.GetString("PasswordChangeRequired", resourceCulture);
            }
        }

        internal static string PassWordExpired
        {
            get
            {
                return ResourceManager.GetString("PassWordExpired", resourceCulture);
            }
        }

        internal static string PasswordWillExpireNotification
        {
            get
            {
                return ResourceManager.GetString("PasswordWillExpireNotification", resourceCulture);
            }
        }

        internal static string PasswordWillExpireSoonNotification
        {
            get
            {
                return ResourceManager.GetString("PasswordWillExpireSoonNotification", resourceCulture);
            }
        }

        internal static string SavedPassword
        {
            get
            {
                return ResourceManager.GetString("SavedPassword", resourceCulture);
            }
        }

        internal static string SecurityErrorDialogTitle
        {
            get
            {
                return ResourceManager.GetString("SecurityErrorDialogTitle", resourceCulture);
            }
        }

        internal static string ServerConfigurationFile
        {
            get
            {
                return ResourceManager.GetString("ServerConfigurationFile", resourceCulture);
            }
        }
    }
}
