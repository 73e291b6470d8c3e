using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
	/// Provides information repository services for the navigator.  Both shortcuts and history lists
	/// are handled by this service.  Implementations should be persistent, so that shortcuts and history will be recalled between sessions.
	/// 
	/// Shortcuts and navigator entries both support grouping - an entry contains zero or more child entries.  There are limits to the depth
	/// of nesting allowable for groups.  All shortcuts and history entries appear within the root object - the entries appear as direct children.
     /// </summary> 
	public interface IElredorNavigatorStorageService
    {
        /// <summary>
        /// Triggered when the Navigator is changed. Used by the XtraNavigators in Record Based Explorers.
        /// If the name of the XtraNavigator is changed, this will not trigger since the NavigatorSucceeded triggers.
        /// </summary>
        /// <param name="explorer">configured Explorer instance</param>
        /// <param name="callback">Action for a Navigator Change. Will be executed when EntryChanged event is fired</param>
        void SubscribeNavigatorEntryChanged(ISynchronizeInvoke explorer, EventHandler<ElredorNavigatorEntryEventArgs> callback);

        /// <summary>
        /// Triggered when a Shortcut Changed. Used by the Shortcut Bar.
        /// </summary>
        /// <param name="explorer">configured Explorer instance</param>
        /// <param name="callback">Action when a Shortcut has changed. Will be executed when ShortcutItemChanged is fired.</param>
        void SubscribeShortcutItemChanged(ISynchronizeInvoke explorer, EventHandler<ElredorShortcutItemEventArgs> callback);

        /// <summary>
        /// Unsubscribes from the Navigator Changed event.
        /// </summary>
        /// <param name="explorer">configured Explorer instance</param>
        /// <param name="callback">Action for a Navigator Change. Will be executed when EntryChanged event is fired</param>
        void UnsubscribeNavigatorEntryChanged(ISynchronizeInvoke explorer, EventHandler<ElredorNavigatorEntryEventArgs> callback);

        /// <summary>
        /// Unsubscribes from the Shortcut Changed event.
        /// </summary>
        /// <param name="explorer">configured Explorer instance</param>
        /// <param name="callback">Action when a Shortcut has changed. Will be executed when ShortcutItemChanged is fired.</param>
        void UnsubscribeShortcutItemChanged(ISynchronizeInvoke explorer, EventHandler<ElredorShortcutItemEventArgs> callback);


        /// <summary>
		/// Reference to the root entry of the entry tree.
		/// </summary>
        ElredorNavigatorEntry NavigatorRoot { get; }

        /// <summary>
        /// Write-only: callers can set the selection, but the interface gives no way to read it
        /// back.
        /// </summary>
        ElredorNavigatorEntry SelectedEntry { set; }

        /// <summary>
		/// Reference to the collection of ElredorNavigatorEntries. These are read only.
		/// </summary>
        ReadOnlyCollection<ElredorNavigatorEntry> NavigatorEntries { get; }

        /// <summary>
        /// Expects a collection of ElredorShortcutBarItems. These are read only
        /// </summary>
        ReadOnlyCollection<ElredorShortcutItem> ShortcutItems { get; }

        /// <summary>
        /// Resets the navigation history and navigator entries.
        /// </summary>
        void ResetNavigator();

        /// <summary>
        /// Reloads the navigator entries from the server Navigator. This will
        /// effectively replace the the current ElredorNavigatorEntries.
        /// </summary>
        void ReloadNavigator();

        /// <summary>
		/// Adds a new ElredorNavigatorEntry
		/// </summary>
        bool AddEntry(String name, String url, String imageResource, String tag, ElredorNavigatorEntryType type);

        /// <summary>
        /// Gets navigator entry that matches criteria
        /// </summary>
        /// <param name="key">Display name</param>
        /// <returns>Matching navigator entry or null</returns>
        ElredorNavigatorEntry GetEntry(string key);

        /// <summary>
        /// Gets navigator entry that matches criteria
        /// </summary>
        /// <param name="key">Display name</param>
        /// <param name="includeNonVisible">Included entries that have been marked invisible (isvisible = false)</param>
        /// <returns>Matching navigator entry or null</returns>
        ElredorNavigatorEntry GetEntry(string key, bool includeNonVisible);

        /// <summary>
        /// Gets navigator entry with matching explorer XtraNavigator Tag
        /// </summary>
        /// <param name="tag">The tag</param>
        /// <param name="includeNonVisible">Included entries that have been marked invisible (isvisible = false)</param>
        /// <returns>Matching navigator entry or null</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        ElredorNavigatorEntry GetEntryByTag(string tag, bool includeNonVisible);

        /// <summary>
        /// Checks whether the parent of a given entry is invisible and returns the first visible parent
        /// </summary>
        /// <param name="key">Display name</param>
        /// <returns>Navigator entry or null</returns>
        ElredorNavigatorEntry GetFirstHiddenParent(string key);

        /// <summary>
        /// Gets navigator entry that matches criteria
        /// </summary>
        /// <param name="urlAddress">Url to match</param>
        /// <returns>Matching navigator entry or null</returns>
        ElredorNavigatorEntry GetEntry(ElredorUrlAddress urlAddress);

        /// <summary>
        /// Gets navigator entry that matches criteria
        /// </summary>
        /// <param name="urlAddress">Url to match</param>
        /// <param name="matchType">Type of match</param>
        /// <param name="includeHiddenEntries">Include items hidden from navigator</param>
        /// <returns>Matching navigator entry or null</returns>
        ElredorNavigatorEntry GetEntry(ElredorUrlAddress urlAddress, ElredorNavigatorEntryMatchType matchType, bool includeHiddenEntries);

        /// <summary>
        /// Gets navigator entry that matches criteria. 
        /// </summary>
        /// <param name="urlAddress">Url to match</param>
        /// <param name="matchType">Type of match</param>
        /// <param name="includeHiddenEntries">Include items hidden from navigator</param>
        /// <param name="givePriorityToVisibleEntry">Set to true if the method should first try to find a visible navigator entry.</param>
        /// <returns>Matching navigator entry or null</returns>
        ElredorNavigatorEntry GetEntry(ElredorUrlAddress urlAddress, ElredorNavigatorEntryMatchType matchType, bool includeHiddenEntries, bool givePriorityToVisibleEntry = false);
        
        /// <summary>
        /// Checks if the logged user is granted to see the navigator entry based on access 
        /// parameters configured in server navigator structures.
        /// </summary>
        /// <param name="entry">The navigator entry</param>
        /// <returns>True if granted</returns>
        bool IsEntryGranted(ElredorNavigatorEntry entry);

		/// <summary>
		/// Resets the <see cref="IElredorNavigatorStorageService"/> shortcut bar items.
		/// </summary>
		void ResetShortcuts();
		
		/// <summary>
		/// Removes the specified shortcut.
		/// </summary>
		/// <param name="shortcutItem">The shortcut item to remove.</param>
		void Delete(ElredorShortcutItem shortcutItem);
		
		/// <summary>
		/// Adds the specified navigator entry.
		/// </summary>
		/// <param name="entry">The navigator entry to add.</param>
		/// <param name="imageResource">The image resource to use as shortcut.</param>
		void Add(ElredorNavigatorEntry entry, string imageResource);

		/// <summary>
		/// Overloaded method to pass a color to add
		/// </summary>
		/// <param name="entry">entry to add</param>
		/// <param name="imageResource">image to associate</param>
		/// <param name="coloring">color to use</param>
		void Add(ElredorNavigatorEntry entry, string imageResource, System.Drawing.Color coloring);

		/// <summary>
		/// Adds the specified shortcut.
		/// </summary>
		/// <param name="displayName">Display name of the shortcut.</param>
		/// <param name="url">Url of the shortcut.</param>
		/// <param name="imageResource">Image resource identifier of the image to use for the icon.</param>
        void Add(string displayName, string url, string imageResource);

		/// <summary>
		/// Overloaded method to pass a color to add
		/// </summary>
		/// <param name="displayName">display name to use</param>
		/// <param name="url">associated url</param>
		/// <param name="imageResource">image to use</param>
		/// <param name="coloring">color to use</param>
		void Add(string displayName, string url, string imageResource, System.Drawing.Color coloring);

		/// <summary>
		/// Inserts a navigator entry in the list of shortcuts.
		/// </summary>
		/// <param name="index">Index position to insert the new shortcut into.</param>
		/// <param name="entry">The navigator entry to insert.</param>
		void Insert(int index, ElredorNavigatorEntry entry);
		
		/// <summary>
		/// Inserts a shortcut item in the list of shortcuts.
		/// </summary>
		/// <param name="index">Index position to insert the new shortcut into.</param>
		/// <param name="displayName">Display name of the shortcut.</param>
		/// <param name="url">Url of the shortcut.</param>
		/// <param name="imageResource">Image resource identifier of the image to use for the icon.</param>
		void Insert(int index, string displayName, string url, string imageResource);

		/// <summary>
		/// Moves an entry under a new parent group. Group nesting has a depth limit, so not every
		/// parent is allowed.
		/// </summary>
		void Move(ElredorNavigatorEntry movedEntry, ElredorNavigatorEntry newParent);

    }
}
