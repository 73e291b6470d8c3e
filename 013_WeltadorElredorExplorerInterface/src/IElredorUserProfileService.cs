using System;
using System.ComponentModel;
using System.Collections.Generic;

using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Provides read/write methods for user profiles, held by a ElredorUserProfile
   /// object.
   /// </summary>
   /// <remarks>
   /// Wildcard character in entry id should be supported.
   /// </remarks>
   public interface IElredorUserProfileService
   {
      #region ElredorUserProfile
      /// <summary>
      /// Stores a whole row under section and entry.
      /// </summary>
      void Save(string section, string entry, ElredorDataRow row);
      /// <summary>
      /// Rebuilds the row using the meta given.
      /// </summary>
      ElredorDataRow Get(string section, string entry, ElredorDataColumnCollection meta);
      /// <summary>
      /// preserveRowState keeps the row's state as it is instead of resetting it.
      /// </summary>
      void Save(string section, string entry, ElredorDataRow row, bool preserveRowState);
      /// <summary>
      /// Pass the same preserveRowState that was used when saving.
      /// </summary>
      ElredorDataRow Get(string section, string entry, ElredorDataColumnCollection meta, bool preserveRowState);

      /// <summary>
      /// Fills destination with the child rows of the entry.
      /// </summary>
      void GetChildren(string section, string entry, ElredorDataTable destination);
      #endregion

      #region ElredorUserSimpleProfile
      /// <summary>
      /// Returns defaultValue when the entry is missing.
      /// </summary>
      T GetValue<T>(string section, string entry, T defaultValue);
      /// <summary>
      /// Untyped form of GetValue for callers that only know the property type at run time.
      /// </summary>
      object GetValue(string section, string entry, Type propertyType, object defaultValue);
      /// <summary>
      /// The untyped write that goes with GetValue.
      /// </summary>
      void SetValue(string section, string entry, object propertyValue);
      /// <summary>
      /// Removes one entry from the section.
      /// </summary>
      void RemoveEntry(string section, string entry);
      /// <summary>
      /// Removes the whole section, with all of its entries.
      /// </summary>
      void RemoveSection(string section);
      #endregion

      /// <summary>
      /// Returns the section id for the specified feature name.
      /// </summary>
      /// <param name="featureName">feature name</param>
      /// <returns>section id</returns>
      string GetFeatureSection(string featureName);
      /// <summary>
      /// Returns the section id for the specified feature name and my section.
      /// </summary>
      /// <param name="featureName">feature name</param>
      /// <param name="mySection">my section</param>
      /// <returns>section id</returns>
      string GetFeatureSection(string featureName, string mySection);
      /// <summary>
      /// Returns the section id for application data.
      /// </summary>
      /// <returns>section id</returns>
      string GetApplicationDataSection();
      /// <summary>
      /// Returns the section id for application data based on the my section.
      /// </summary>
      /// <param name="mySection">my section</param>
      /// <returns>section id</returns>
      string GetApplicationDataSection(string mySection);
      /// <summary>
      /// Returns the section id for profile specific.
      /// </summary>
      /// <returns>section id</returns>
      string GetApplicationSection();
      /// <summary>
      /// Returns the section id for profile specific based on my section.
      /// </summary>
      /// <param name="mySection">my section</param>
      /// <returns>section id</returns>
      string GetApplicationSection(string mySection);
      /// <summary>
      /// Returns the section id for general profile.
      /// </summary>
      /// <returns>section id</returns>
      string GetGeneralSection();
      /// <summary>
      /// Returns the section id for general profile based on my section.
      /// </summary>
      /// <returns>section id</returns>
      string GetGeneralSection(string mySection);
      /// <summary>
      /// Checks if the specified section and entry exists in the personal profile.
      /// </summary>
      /// <param name="section">The section to check</param>
      /// <param name="entry">The entry to check</param>
      /// <returns>True if the pair exists in the active profile.</returns>
      bool EntryExistsInActiveProfile(string section, string entry);
      /// <summary>
      /// Checks if the specified section and entry exists in the base profile.
      /// </summary>
      /// <param name="section">The section to check</param>
      /// <param name="entry">The entry to check.</param>
      /// <returns>True if the pair exists in the base profile.</returns>
      bool EntryExistsInBaseProfile(string section, string entry);
      /// <summary>
      /// Returns an array containing all sub sections for the specified section.
      /// </summary>
      /// <param name="section"></param>
      /// <returns></returns>
      string[] GetSubSections(string section);
      /// <summary>
      /// Limits the result to the given profile type.
      /// </summary>
      string[] GetSubSections(string section, ProfileType profileType);


      /// <summary>
      /// Subscribes callbacks for the EndAllCurrentChanges event.
      /// </summary>
      /// <param name="explorer"></param>
      /// <param name="callback"></param>
      void SubscribeEndAllCurrentChanges(ISynchronizeInvoke explorer, EventHandler<EventArgs> callback);
      /// <summary>
      /// Unsubscribes callbacks for the EndAllCurrentChanges event.
      /// </summary>
      /// <param name="explorer"></param>
      /// <param name="callback"></param>
      void UnsubscribeEndAllCurrentChanges(ISynchronizeInvoke explorer, EventHandler<EventArgs> callback);

      /// <summary>
      /// Subscribes callbacks for the HasChanges event.
      /// </summary>
      /// <param name="explorer"></param>
      /// <param name="callback"></param>
      void SubscribeActiveProfileChanged(ISynchronizeInvoke explorer, EventHandler<EventArgs> callback);
      /// <summary>
      /// Unsubscribes callbacks for the HasChanges event.
      /// </summary>
      /// <param name="explorer"></param>
      /// <param name="callback"></param>
      void UnsubscribeActiveProfileChanged(ISynchronizeInvoke explorer, EventHandler<EventArgs> callback);
      /// <summary>
      /// Subscribes to the ProfileValueChanged event.
      /// </summary>
      /// <param name="explorer"></param>
      /// <param name="callback"></param>
      /// <param name="profileSection"></param>
      void SubscribeProfileValuesChanged(ISynchronizeInvoke explorer, EventHandler<ElredorProfileEventArgs> callback, string profileSection);
      /// <summary>
      /// Unscubscribes to the ProfileValueChanged event.
      /// </summary>
      /// <param name="explorer"></param>
      /// <param name="callback"></param>
      /// <param name="profileSection"></param>
      void UnsubscribeProfileValuesChanged(ISynchronizeInvoke explorer, EventHandler<ElredorProfileEventArgs> callback, string profileSection);

      /// <summary>
      /// Gets a string value from the profile, if the specified entry does not exist in 
      /// the profile, the defaultvalue is returned.
      /// </summary>
      /// <param name="section"></param>
      /// <param name="entry"></param>
      /// <param name="defaultValue"></param>
      /// <returns></returns>
      string GetStringValue(string section, string entry, string defaultValue);
      /// <summary>
      /// Also returns where the value was found; ValueNotFound means the default was returned.
      /// </summary>
      ProfileValueStatus GetStringValue(string section, string entry, string defaultValue, out string value);
      /// <summary>
      /// Limits the lookup to one profile type.
      /// </summary>
      ProfileValueStatus GetStringValue(string section, string entry, string defaultValue, ProfileType profileType, out string value);
      /// <summary>
      /// force defaults to false.
      /// </summary>
      bool SetStringValue(string section, string entry, string profileValue, bool force = false);

      /// <summary>
      /// Stores entities keyed by name, each one under its ProfileEntityKey.
      /// </summary>
      void SetValues<T>(Dictionary<string, T> entityTable, string section, string entityName) where T : IElredorUserProfileEntity;
      /// <summary>
      /// Stores the URLs of entities, keyed in the same way as SetValues.
      /// </summary>
      void SetUrls<T>(Dictionary<string, T> entityTable, string section, string entityName) where T : IElredorUserProfileEntity;

      /// <summary>
      /// Reads back entities stored with SetValues.
      /// </summary>
      Dictionary<string, T> GetValues<T>(string section, string entityName) where T : IElredorUserProfileEntity;



      /// <summary>
      /// Entry names in the section, limited to the given profile type.
      /// </summary>
      string[] GetEntries(string section, ProfileType profileType);
      /// <summary>
      /// Entry names in the section.
      /// </summary>
      string[] GetEntries(string section);

      /// <summary>
      /// Settings for this device only.
      /// </summary>
      IElredorDeviceSpecificSettings DeviceSpecificSettings { get; }

      /// <summary>
      /// Raised before the active profile changes; ActiveProfileChanged is raised after it.
      /// </summary>
      void SubscribeActiveProfileChanging(ISynchronizeInvoke explorer, EventHandler<EventArgs> callback);
      /// <summary>
      /// Pass the same invoker and callback that were used to subscribe.
      /// </summary>
      void UnsubscribeActiveProfileChanging(ISynchronizeInvoke explorer, EventHandler<EventArgs> callback);

      /// <summary>
      /// Determine if administrator is allowed to fully edits profiles of users. (Normally we do this only in administrator's UI for * personal profiles). It is very dangerous to turn it ON and edit user profiles).
      /// </summary>
      bool SaveAdministratorEditedProfile { get; set; }
   }
}
