// Stand-in for the Explorer client program's service manager and user profile (013's
// IElredorServiceManager, IElredorUserProfileService): services are kept by type or name, profile
// values and a page's entity tables (SetValues/GetValues) in memory for the run. Profile members
// no page here calls are not offered.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Weltador.Elredor.Data;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Stubs.ExplorerHost
{
    public sealed class HostServiceManager : IElredorServiceManager
    {
        private readonly Dictionary<string, object> providers = new Dictionary<string, object>();

        public T RequestService<T>(ServiceAcquiredEventHandler<T> onServiceAquiredDelegate = null)
        {
            T service = GetServiceProvider<T>();
            if (onServiceAquiredDelegate != null && service != null)
                onServiceAquiredDelegate(service);
            return service;
        }

        public void AddServiceProvider<T>(T serviceProviderInstance, bool threadSafe = false)
        {
            AddServiceProvider(typeof(T).FullName, serviceProviderInstance, threadSafe);
        }

        public T GetServiceProvider<T>()
        {
            object provider = GetServiceProvider(typeof(T).FullName);
            return provider is T ? (T)provider : default(T);
        }

        public void AddServiceProvider(string serviceName, object serviceProviderInstance, bool threadSafe = false)
        {
            lock (providers)
                providers[serviceName] = serviceProviderInstance;
        }

        public object GetServiceProvider(string serviceName)
        {
            object provider;
            lock (providers)
                providers.TryGetValue(serviceName, out provider);
            return provider;
        }
    }

    public sealed class HostProfile : IElredorUserProfileService
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, object> entities = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        private static NotSupportedException NotInStandIn(string member)
        {
            return new NotSupportedException(member + " is not offered by the Explorer stand-in.");
        }

        private static string Key(string section, string entry)
        {
            return section + "/" + entry;
        }

        public string GetStringValue(string section, string entry, string defaultValue)
        {
            string value;
            GetStringValue(section, entry, defaultValue, out value);
            return value;
        }

        public ProfileValueStatus GetStringValue(string section, string entry, string defaultValue, out string value)
        {
            lock (values)
            {
                if (values.TryGetValue(Key(section, entry), out value))
                    return ProfileValueStatus.ValueFoundInPersonal;
            }
            value = defaultValue;
            return ProfileValueStatus.ValueNotFound;
        }

        public ProfileValueStatus GetStringValue(string section, string entry, string defaultValue, ProfileType profileType, out string value)
        {
            return GetStringValue(section, entry, defaultValue, out value);
        }

        public bool SetStringValue(string section, string entry, string profileValue, bool force = false)
        {
            lock (values)
                values[Key(section, entry)] = profileValue;
            return true;
        }

        public T GetValue<T>(string section, string entry, T defaultValue)
        {
            return (T)GetValue(section, entry, typeof(T), defaultValue);
        }

        public object GetValue(string section, string entry, Type propertyType, object defaultValue)
        {
            string text;
            if (GetStringValue(section, entry, null, out text) == ProfileValueStatus.ValueNotFound)
                return defaultValue;
            return TypeDescriptor.GetConverter(propertyType).ConvertFromInvariantString(text);
        }

        public void SetValue(string section, string entry, object propertyValue)
        {
            SetStringValue(section, entry, propertyValue == null ? null : TypeDescriptor.GetConverter(propertyValue.GetType()).ConvertToInvariantString(propertyValue));
        }

        public void RemoveEntry(string section, string entry)
        {
            lock (values)
                values.Remove(Key(section, entry));
        }

        public void RemoveSection(string section)
        {
            lock (values)
            {
                foreach (string key in new List<string>(values.Keys))
                    if (key.StartsWith(section + "/", StringComparison.OrdinalIgnoreCase))
                        values.Remove(key);
            }
        }

        public bool EntryExistsInActiveProfile(string section, string entry)
        {
            lock (values)
                return values.ContainsKey(Key(section, entry));
        }

        public bool EntryExistsInBaseProfile(string section, string entry) { return false; }

        public string GetFeatureSection(string featureName) { return "User/Windows/" + featureName; }
        public string GetFeatureSection(string featureName, string mySection) { return GetFeatureSection(featureName) + "/" + mySection; }
        public string GetApplicationDataSection() { return "User/ApplicationData"; }
        public string GetApplicationDataSection(string mySection) { return GetApplicationDataSection() + "/" + mySection; }
        public string GetApplicationSection() { return "User/Application"; }
        public string GetApplicationSection(string mySection) { return GetApplicationSection() + "/" + mySection; }
        public string GetGeneralSection() { return "User/General"; }
        public string GetGeneralSection(string mySection) { return GetGeneralSection() + "/" + mySection; }

        // The stand-in's profile is never switched or ended, so no subscriber is ever called back.
        public void SubscribeEndAllCurrentChanges(ISynchronizeInvoke explorer, EventHandler<EventArgs> callback) { }
        public void UnsubscribeEndAllCurrentChanges(ISynchronizeInvoke explorer, EventHandler<EventArgs> callback) { }
        public void SubscribeActiveProfileChanged(ISynchronizeInvoke explorer, EventHandler<EventArgs> callback) { }
        public void UnsubscribeActiveProfileChanged(ISynchronizeInvoke explorer, EventHandler<EventArgs> callback) { }
        public void SubscribeProfileValuesChanged(ISynchronizeInvoke explorer, EventHandler<ElredorProfileEventArgs> callback, string profileSection) { }
        public void UnsubscribeProfileValuesChanged(ISynchronizeInvoke explorer, EventHandler<ElredorProfileEventArgs> callback, string profileSection) { }
        public void SubscribeActiveProfileChanging(ISynchronizeInvoke explorer, EventHandler<EventArgs> callback) { }
        public void UnsubscribeActiveProfileChanging(ISynchronizeInvoke explorer, EventHandler<EventArgs> callback) { }

        public void Save(string section, string entry, ElredorDataRow row) { throw NotInStandIn("Save(row)"); }
        public ElredorDataRow Get(string section, string entry, ElredorDataColumnCollection meta) { throw NotInStandIn("Get(row)"); }
        public void Save(string section, string entry, ElredorDataRow row, bool preserveRowState) { throw NotInStandIn("Save(row)"); }
        public ElredorDataRow Get(string section, string entry, ElredorDataColumnCollection meta, bool preserveRowState) { throw NotInStandIn("Get(row)"); }
        public void GetChildren(string section, string entry, ElredorDataTable destination) { throw NotInStandIn("GetChildren"); }
        public string[] GetSubSections(string section) { throw NotInStandIn("GetSubSections"); }
        public string[] GetSubSections(string section, ProfileType profileType) { throw NotInStandIn("GetSubSections"); }
        public void SetValues<T>(Dictionary<string, T> entityTable, string section, string entityName) where T : IElredorUserProfileEntity
        {
            lock (entities)
                entities[Key(section, entityName)] = new Dictionary<string, T>(entityTable);
        }

        /// <summary>
        /// The entities kept with SetValues under the section and name; none kept gives an empty table.
        /// </summary>
        public Dictionary<string, T> GetValues<T>(string section, string entityName) where T : IElredorUserProfileEntity
        {
            object kept;
            lock (entities)
                entities.TryGetValue(Key(section, entityName), out kept);
            Dictionary<string, T> table = kept as Dictionary<string, T>;
            return table == null ? new Dictionary<string, T>() : new Dictionary<string, T>(table);
        }

        public void SetUrls<T>(Dictionary<string, T> entityTable, string section, string entityName) where T : IElredorUserProfileEntity { throw NotInStandIn("SetUrls"); }
        public string[] GetEntries(string section, ProfileType profileType) { throw NotInStandIn("GetEntries"); }
        public string[] GetEntries(string section) { throw NotInStandIn("GetEntries"); }
        public IElredorDeviceSpecificSettings DeviceSpecificSettings { get { throw NotInStandIn("DeviceSpecificSettings"); } }
        public bool SaveAdministratorEditedProfile { get; set; }
    }
}
