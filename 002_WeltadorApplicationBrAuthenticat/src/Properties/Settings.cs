/*
 * Typed accessors over user-scoped application settings; each property reads and writes the base
 * indexer under its own key and casts the stored value.
 */
namespace Weltador.Application.Br.Authenticator.Interactive.Properties
{
    /// <summary>
    /// The login dialog's user settings: last connect string, chosen language and whether the
    /// dialog is shown at every start.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// A single synchronized instance, made when the type initializes, is shared through
        /// Default so every caller sees the same values.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CONNECTIONSTRING
        {
            get { return ((string)(this["CONNECTIONSTRING"])); }
            // Assigning only changes the in-memory value; writing it to the user's settings store
            // takes a Save call on the instance.
            set { this["CONNECTIONSTRING"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ALWAYSSHOWSETTINGSDIALOG
        {
            // Unboxing expects a stored boolean; when nothing has been saved, the attribute's
            // default makes this true.
            get { return ((bool)(this["ALWAYSSHOWSETTINGSDIALOG"])); }
            set { this["ALWAYSSHOWSETTINGSDIALOG"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SELECTEDLANGUAGE
        {
            get { return ((string)(this["SELECTEDLANGUAGE"])); }
            set { this["SELECTEDLANGUAGE"] = value; }
        }
    }
}
