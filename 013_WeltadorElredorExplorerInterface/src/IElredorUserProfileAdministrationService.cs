using Weltador.Elredor.Data;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Manages personal and base profiles. The parameterless RestoreUserProfile restores every part,
   /// while the boolean overload picks parts one by one: navigator, form data, appearance, links,
   /// options, saved searches, selections and templates, in that order. SetActiveProfile is for
   /// administrator editing only and must not be used for normal profile switching; use
   /// ChangePersonalProfile for that. ChangeToUserProfile throws when the user's profile does not
   /// exist. SaveProfile is meant to be called at session end. DefaultProfileId is settable, but
   /// only for service use. IsEditingPersonalProfileAsAdmin tells when an administrator is editing
   /// their own personal profile as administrator, where changes need extra care.
   /// EndAllCurrentChanges ends the pending changes made through a series of ProfileValuesChanged
   /// events. Creating a profile with applyNow set makes the new profile the active one.
   /// </summary>
   public interface IElredorUserProfileAdministrationService
   {
      /// <summary>
      /// Will order the service to clear active profile and continue with the base profile.
      /// .
      /// Paramterless version of <see cref="RestoreUserProfile(bool, bool, bool, bool, bool, bool, bool, bool)"/>.
      /// </summary>
      void RestoreUserProfile();
      /// <summary>
      /// Will order the service to clear active profile and continue with the base profile.
      /// .
      /// Version of <see cref="RestoreUserProfile(bool, bool, bool, bool, bool, bool, bool, bool)"/> that allows to restore only some active profile parts (eg. Links). 
      /// </summary>
      void RestoreUserProfile(bool navigator, bool formData, bool appearance, bool links, bool options, bool savedSearches, bool selections, bool templates);

      /// <summary>
      /// Name of active profile.
      /// </summary>
      string ActiveProfileName { get; }

      /// <summary>
      /// Id of active profile, 
      /// </summary>
      string ActiveProfileId { get; }

      /// <summary>
      /// Will set the Id of personal profile selected as default profile. (For Service use only).
      /// </summary>
      string DefaultProfileId { get; set; }

      /// <summary>
      /// Returns is current profile is base profile.
      /// </summary>
      bool BaseProfileIsActive { get; }

      /// <summary>
      /// Determine if we are editing administrator's personal profile
      /// as administrator (do not mess up things :)
      /// </summary>
      bool IsEditingPersonalProfileAsAdmin { get; }

      /// <summary>
      /// Workaround method that order profiles to be changed (when Administrator edits profile). Do not use to change profiles in regular UI!
      /// </summary>
      /// <param name="profileId"></param>
      /// <param name="readOnly"></param>
      void SetActiveProfile(string profileId, bool readOnly);

      /// <summary>
      /// Will return true if current profile is dirty (has unsaved changes).
      /// </summary>
      /// <returns></returns>
      bool IsDirty();

      /// <summary>
      /// Will return true if current profile is readonly. 
      /// </summary>
      /// <returns></returns>
      bool IsReadOnly();

      /// <summary>
      /// Will save profile.
      /// This method is intended to be called on session end.
      /// </summary>
      void SaveProfile();

      /// <summary>
      /// Will end all active (dirty) profile changes that has been done on series of ProfileValuesChanged events.
      /// </summary>
      void EndAllCurrentChanges();

      /// <summary>
      /// Will change current active profile to another personal profile.
      /// </summary>
      /// <param name="profileId">ProfileId of new active profile.</param>
      /// <param name="useAsDefault">Will also flag lower profile as a default profile for next login.</param>
      void ChangePersonalProfile(string profileId, bool useAsDefault);

      /// <summary>
      /// Will change current active profile to another personal profile. (Extended version that allows to open it in different Read/Write mode).
      /// </summary>
      /// <param name="profileId">ProfileId of new active profile.</param>
      /// <param name="useAsDefault">Will also flag lower profile as a default profile for next login.</param>
      /// <param name="isAdmin">Will open profile as editable as an profile administator.</param>
      /// <param name="isReadOnly">Will open profile just for browsing (reading data without the posibility to edit).</param>
      void ChangePersonalProfile(string profileId, bool useAsDefault, bool isAdmin, bool isReadOnly);

      /// <summary>
      /// Shortcut method that will change current active profile to another Users profile. Method will throw an exception if Users Profile does not exist,
      /// etc. (As method itself is some kind of the shortcut of ChangePersonalProfile() that actually executes).
      /// </summary>
      /// <param name="userId"> UserId</param>
      /// <param name="readOnly">For administrator purposes - will open profile as readonly.</param>
      void ChangeToUserProfile(string userId, bool readOnly);
      /// <summary>
      /// Retrieves all personal profiles.
      /// </summary>
      ElredorDataTable ListPersonalProfiles();
      /// <summary>
      /// Checks if personal profiling is enabled.
      /// </summary>
      bool PersonalProfileEnabled { get; }

      /// <summary>
      /// Creates a new personal profile.
      /// </summary>
      /// <param name="profileName"></param>
      /// <param name="defaultProfile"></param>
      /// <param name="applyNow"></param>
      ElredorDataRow CreateNewPersonalProfile(string profileName, bool defaultProfile, bool applyNow);

      /// <summary>
      /// Creates a new Base profile.
      /// </summary>
      /// <param name="profileName"></param>
      /// <param name="applyNow"></param>
      ElredorDataRow CreateNewBaseProfile(string profileName, bool applyNow);
      /// <summary>
      /// Deletes Personal Profile with the given Id.
      /// </summary>
      /// <param name="profileId"></param>
      void DeletePersonalProfile(string profileId);
   }
}
