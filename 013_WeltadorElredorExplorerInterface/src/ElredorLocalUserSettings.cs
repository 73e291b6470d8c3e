using System.Configuration;

using Weltador.Elredor.Core.LocalSettings;

namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
    /// Provides access to the settings which are local to the client.
    /// </summary>
    [SettingsProvider(typeof(ElredorLocalUserSettingsProvider))]
    public class ElredorLocalUserSettings : ApplicationSettingsBase
    {
        /// <summary>
        /// One wrapped instance shared process-wide so concurrent reads and writes of settings are
        /// synchronized.
        /// </summary>
        private static ElredorLocalUserSettings instance = (ElredorLocalUserSettings)Synchronized(new ElredorLocalUserSettings());

        /// <summary>
        /// Gets the shared, synchronized instance of the local user settings.
        /// </summary>
        public static ElredorLocalUserSettings Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Gets or sets a list of device identifiers as a comma separated string.
        /// This is used when checking software properties.
        /// </summary>
        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string DeviceIdentifiers
        {
            get
            {
                return (string)this["DeviceIdentifiers"];
            }
            set
            {
                this["DeviceIdentifiers"] = value;
            }
        }

        [DefaultSettingValue("false")]
        [UserScopedSetting()]
        public bool OpenLinkInNewInstance
        {
            get
            {
                return (bool)this["OpenLinkInNewInstance"];
            }
            set
            {
                // Both branches assign deliberately: writing the same value still marks the
                // settings as changed so a save persists it.
                if ((bool)this["OpenLinkInNewInstance"] != value)
                {
                    this["OpenLinkInNewInstance"] = value;
                }
                else
                {
                    //just to make the settings "dirty" flag set to dirty
                    this["OpenLinkInNewInstance"] = value;
                }
            }
        }
    }
}
