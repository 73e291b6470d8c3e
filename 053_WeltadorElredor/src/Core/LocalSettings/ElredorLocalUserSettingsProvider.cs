/*
 * Serves application settings from one file read and written through ElredorStorage, holding
 * setting names mapped to serialized values. Each read and each save loads the whole file; a save
 * merges the given values into what is stored, so settings not in the collection are kept.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Runtime.Serialization;

namespace Weltador.Elredor.Core.LocalSettings
{
    /// <summary>
    /// Settings provider that keeps the settings local to the client in one file of isolated
    /// storage (through ElredorStorage), as a dictionary of setting name to serialized value.
    /// </summary>
    public class ElredorLocalUserSettingsProvider : SettingsProvider
    {
        private const string SettingsFileName = "ElredorLocalUserSettings.dat";

        /// <summary>
        /// The stored settings: setting name to serialized value.
        /// </summary>
        [Serializable]
        public class SettingsDictionary : Dictionary<string, object>
        {
            public SettingsDictionary()
            {
            }

            protected SettingsDictionary(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
            }
        }

        public override string ApplicationName { get; set; }

        public override void Initialize(string name, NameValueCollection config)
        {
            // A provider with no name is registered under its type name.
            base.Initialize(ElredorString.HasValue(name) ? name : GetType().Name, config);
        }

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            // A null result is treated as no stored settings at all.
            SettingsDictionary stored = ElredorStorage.Deserialize(SettingsFileName) ?? new SettingsDictionary();
            SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();
            foreach (SettingsProperty property in collection)
            {
                SettingsPropertyValue value = new SettingsPropertyValue(property);
                object serialized;
                // A setting absent from the file keeps SerializedValue unset, so the property
                // falls back to its default value.
                if (stored.TryGetValue(property.Name, out serialized))
                {
                    value.SerializedValue = serialized;
                }
                // Values just loaded are marked unchanged so that loading alone does not count as
                // a change to save.
                value.IsDirty = false;
                values.Add(value);
            }
            return values;
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            // Reads before writing so that entries not in this collection survive the save.
            SettingsDictionary stored = ElredorStorage.Deserialize(SettingsFileName) ?? new SettingsDictionary();
            foreach (SettingsPropertyValue value in collection)
            {
                // An existing name is overwritten, and a new name is added.
                stored[value.Name] = value.SerializedValue;
            }
            ElredorStorage.Serialize(stored, SettingsFileName);
        }
    }
}
