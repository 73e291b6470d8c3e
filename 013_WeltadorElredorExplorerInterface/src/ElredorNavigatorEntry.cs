using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Weltador.Elredor.Core;
using Weltador.Elredor.Data;
using Weltador.Elredor.Windows.Forms;

namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
    /// Base of a navigator tree node. Subclasses own the child list, visibility and persistence;
    /// this class holds shared state and builds launch URLs from saved searches.
    /// </summary>
    public abstract class ElredorNavigatorEntry
    {
        private string name = string.Empty;
        private const string urlAttribute_ClientSearch = "CLIENTSEARCH";
        private const string urlAttribute_ClientSearchZip = "CLIENTSEARCHGZIP";

        private ElredorNavigatorEntryType type;

        private string url;

        private string tag;
        
        private string key;
        
        private string entryModule;
        
        private bool hidden;

        private bool highlighted;
        
        private bool granted;
        
        private ElredorNavigatorEntryStatus status = ElredorNavigatorEntryStatus.Default;
        
        private string imageResource;
        
        private string selectedImageResource;
        
        private string description;

        private List<ElredorNavigatorEntry> navigatorEntries;
        
        private ElredorNavigatorEntry parentEntry;

        private string translatedText;
        
        private bool nameOverriden;

        /// <summary>
        /// Length of the base64 condition above which it is compressed into CLIENTSEARCHGZIP
        /// instead of sent as CLIENTSEARCH. A 2000-character condition is zipped, while a
        /// 1900-character one is sent plain.
        /// </summary>
        private int compressionThreshold = 1900;

        /// <summary>
        /// Returns wether this item is hidden through its parent Node
        /// </summary>
        /// <returns></returns>
        public abstract bool HiddenByParent { get; }

        /// <summary>
        /// Returns the siblings of this node. If the provided node has no parent, it returns all the nodes without parents (ie, all the root nodes)
        /// </summary>
        /// <param name="entry"></param>
        /// <returns></returns>
        public abstract ReadOnlyCollection<ElredorNavigatorEntry> GetSiblings(ElredorNavigatorEntry entry);

        public virtual IReadOnlyCollection<string> PObjects
        {
            // A new empty list on every call; subclasses override to report the objects the entry
            // uses.
            get { return new List<string>().AsReadOnly(); }
        }

        public virtual IReadOnlyCollection<string> Reports
        {
            get { return new List<string>().AsReadOnly(); }
        }

        public abstract void AddChild(ElredorNavigatorEntry entry);

        public abstract ElredorNavigatorEntry AddChild(string name, string url, string imageResource, ElredorNavigatorEntryType type, bool hidden);

        public abstract ElredorNavigatorEntry AddChild(string name, string url, string tag, string imageResource, ElredorNavigatorEntryType type);

        public abstract bool Remove(ElredorNavigatorEntry child);

        public abstract bool Update(string name, string url, string tag, bool hidden);

        /// <summary>
        /// Copies entry into the new Parent, returns the new entry
        /// </summary>
        /// <param name="newParent"></param>
        /// <returns></returns>
        public abstract ElredorNavigatorEntry Copy(ElredorNavigatorEntry newParent);

        public abstract void Hide();

        public abstract void Unhide();

        public abstract void Reset();

        public abstract void Move(ElredorNavigatorEntry childEntry, ElredorNavigatorEntry newParent);

        /// <summary>
        /// Repositions this item relative to its siblings
        /// </summary>
        /// <param name="sibling"></param>
        /// <param name="position"></param>
        public abstract void Reposition(ElredorNavigatorEntry sibling, ElredorNavigatorEntryInsertPosition position);

        public abstract void SortChildrenAlphabetically(bool keepFoldersTogether);

        /// <summary>
        /// Name of this NavigatorItem
        /// </summary>
        public string Name
        {
            get { return name; }
            protected set { name = value; }
        }

        /// <summary>
        /// Flag specifying if this navigator items name is overriden by the native name (Header)
        /// or not. Overriden name can be used for a form/window with tachyon setup for browser/client.
        /// </summary>
        public bool NameOverriden
        {
            get { return nameOverriden; }
            protected set { nameOverriden = value; }
        }

        /// <summary>
        /// Translated text for the item
        /// </summary>
        public string TranslatedText
        {
            get { return translatedText; }
            set { translatedText = value; }
        }

        /// <summary>
        /// The displayname of the navigator item returns the translated text
        /// if the translated text is not null or empty. Otherwise it returns
        /// the name without the objects name if the name of the NavigatorItem
        /// follows this pattern: ObjectName:Description (Customize Tachyon forms and windows).
        /// If none of the above it returns the NavigatorItem Name
        /// </summary>
        public string DisplayName
        {
            get
            {
                var itemName = string.Empty;
                // Translated text wins unless NameOverriden is set, in which case the name is used
                // even when a translation exists.
                if (!string.IsNullOrEmpty(translatedText) && !NameOverriden)
                    itemName = translatedText;
                else if (!string.IsNullOrEmpty(name))
                {
                    // Only the text after the first colon is kept, trimmed. "Order: Customer
                    // Orders" displays as "Customer Orders"; a name without a colon is shown
                    // whole.
                    itemName = Name.IndexOf(":") < 0 ? Name : Name.Substring(Name.IndexOf(":") + 1).Trim();
                }
                else
                    itemName = translatedText;

                return itemName;
            }
        }

        /// <summary>
        /// Key of this NavigatorItem
        /// </summary>
        public string Key
        {
            get { return key; }
            protected set { key = value; }
        }

        /// <summary>
        /// Module to which the entry corresponds to
        /// </summary>
        public string EntryModule
        {
            get { return entryModule; }
            set { entryModule = value; }
        }

        /// <summary>
        /// Resource name of the image (icon) that can be associated with this NavigatorItem
        /// </summary>
        public string ImageResource
        {
            get { return imageResource; }
            protected set { imageResource = value; }
        }

        /// <summary>
        /// Resource name of the image (icon) that will be used when the user selects this NavigatorItem
        /// </summary>
        public string SelectedImageResource
        {
            get { return selectedImageResource; }
            protected set { selectedImageResource = value; }
        }

        /// <summary>
        /// Url of this NavigatorItem
        /// </summary>
        public string Url
        {
            get { return url; }
            // Every assignment is routed through DispatchToCustomizedForm, so the stored Url can
            // differ from the value set.
            protected set 
            {
                // Look for an instance name that corresponds `value` and, where available, substitute
                // it with the customized name
                var modUrl = DispatchToCustomizedForm(value);
                
                url = modUrl;
            }
        }

        /// <summary>
        /// Returns the url with its instance path swapped for the active customized instance. Null,
        /// empty, unparsable or path-less urls, and those with no distinct instance, come back
        /// unchanged.
        /// </summary>
        private static string DispatchToCustomizedForm(string url)
        {
            // Do not (try to) format invalid urls
            if (string.IsNullOrEmpty(url) || !ElredorUrlAddress.TryParseUrl(url))
                return url;

            var tempUri = new ElredorUrlAddress(url);

            // Do not format non Tachyon urls
            if (string.IsNullOrEmpty(tempUri.LocalPath))
                return url;

            // Atempts to find a more specific instance of the LocalPath instance
            var instanceName = IElredorApplication.ElredorApplication.Dictionary.FindActiveInstanceName(tempUri.LocalPath);
            
            // The same name means no customization is active, so no rewrite or trace happens.
            if (instanceName == tempUri.LocalPath)
                return url;

            ElredorTrace.WriteLine("Customization", string.Format(
                "{0}: Instance of '{1}' replaced with customized '{2}'",
                "ElredorNavigatorEntry.DispatchToCustomizedForm",
                tempUri.LocalPath,
                instanceName
            ));

            // Scheme and colon are matched together so a path that appears elsewhere in the url,
            // such as in a parameter, is not replaced. The Replace still changes every occurrence
            // of "scheme:path".
            var instanceLocation = String.Format("{0}:{1}", tempUri.Scheme, tempUri.LocalPath);
            var instanceReplacement = String.Format("{0}:{1}", tempUri.Scheme, instanceName);

            return url.Replace(instanceLocation, instanceReplacement);
        }

        /// <summary>
        /// Tag of this NavigatorItem
        /// </summary>
        public string Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        /// <summary>
        /// Description of this NavigatorItem
        /// </summary>
        public string Description
        {
            get { return description; }
            protected set { description = value; }
        }

        /// <summary>
        /// Type of this NavigatorItem
        /// </summary>
        public ElredorNavigatorEntryType Type
        {
            get { return type; }
            protected set { type = value; }
        }

        /// <summary>
        /// Wether this NavigatorItem is hidden (meaning "disabled")
        /// </summary>
        public bool Hidden
        {
            get { return hidden; }
            protected set { hidden = value; }
        }

        /// <summary>
        /// Wether this NavigatorItem is to be highlighted in the Navigator tree
        /// </summary>
        public bool Highlighted
        {
            get { return highlighted; }
            set { highlighted = value; }
        }

        /// <summary>
        /// Wether the current user has access rights to this NavigatorItem
        /// </summary>
        public bool Granted
        {
            get { return granted; }
            // Granting propagates up the parent chain so every ancestor of an accessible entry
            // becomes reachable. Revoking does not propagate.
            protected set
            {
                granted = value;
                if (granted && parentEntry != null)
                {
                    parentEntry.Granted = true;
                }
            }
        }

        /// <summary>
        /// The status of this NavigatorItem, is it new?
        /// </summary>
        public ElredorNavigatorEntryStatus Status
        {
            get { return status; }
            protected set { status = value; }
        }

        /// <summary>
        /// The child entries, unmodifiable
        /// </summary>
        public ReadOnlyCollection<ElredorNavigatorEntry> ChildEntries
        {
            get
            {
                // Each call returns a fresh snapshot copy; changes to the tree after the call do
                // not show in it, and callers cannot change the internal list.
                if (navigatorEntries == null)
                    return new List<ElredorNavigatorEntry>().AsReadOnly();
                else
                    return new List<ElredorNavigatorEntry>(this.navigatorEntries).AsReadOnly();
            }
        }

        /// <summary>
        /// The parent of the entry, null if not child
        /// </summary>
        public ElredorNavigatorEntry Parent
        {
            get { return parentEntry; }
            protected set { parentEntry = value; }
        }

        /// <summary>
        /// Returns a string containing the key and name of the entry
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Key + " - " + Name;
        }

        /// <summary>
        /// Lazily creates the backing list so subclasses can add children without a null check.
        /// </summary>
        protected List<ElredorNavigatorEntry> ChildList
        {
            get
            {
                if (navigatorEntries == null)
                    navigatorEntries = new List<ElredorNavigatorEntry>();
                return navigatorEntries;
            }
            set { navigatorEntries = value; }
        }

        protected ElredorNavigatorEntry()
        {
        }

        /// <summary>
        /// If this item is a saved search or feature, this property will return
        /// a new Url made of Url + saved search, otherwise the plain Url will be returned
        /// </summary>
        /// <returns></returns>
        public ElredorUrlAddress TotalUrl()
        {
            // Tachyon form
            if (Type == ElredorNavigatorEntryType.SavedSearch ||
                Type == ElredorNavigatorEntryType.Feature ||
                Type == ElredorNavigatorEntryType.FormWindow ||
                Type == ElredorNavigatorEntryType.CustomFormWindow ||
                Type == ElredorNavigatorEntryType.CustomTableWindow ||
                Type == ElredorNavigatorEntryType.TableWindow)
            {
                // Is this entry referencing a saved search?
                if (!String.IsNullOrEmpty(Tag))
                {
                    // Saved searches are read from the profile at "<Search section>/<Tag>" under
                    // the CONDITION key.
                    string dataSection = IElredorApplication.ElredorApplication.Profile.GetApplicationDataSection("Search");
                    ElredorDataRow savedSearchRow =
                        IElredorApplication.ElredorApplication.Profile.Get(dataSection + "/" + Tag, "CONDITION", null);
                    // The saved search could not be found, possibly because it is not
                    // readable by the current user
                    if (savedSearchRow == null && Type == ElredorNavigatorEntryType.SavedSearch)
                    {
                        if (ElredorMessageBox.Show(Explorer.Interfaces.Properties.Resources.SavedSearchNotFound,
                            System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question,
                            System.Windows.Forms.MessageBoxDefaultButton.Button2, null) == System.Windows.Forms.DialogResult.Yes)
                        {
                            // Removal goes through the parent, so only an entry that has a
                            // parent is removed here.
                            if (this.Parent != null)
                                this.Parent.Remove(this);
                           
                        }
                        return null;
                    }
                    if (savedSearchRow != null)
                    {
                        SavedSearch savedSearch = SavedSearch.Deserialize(savedSearchRow);
                        
                        //Remove any old Search parameters. Remove CLIENTSEARCH and CLIENTSEARCHGZIP.
                        ElredorUrlAddress totalUrl = RemoveSearchParameters(new ElredorUrlAddress(Url));

                        totalUrl.SetParameter("action", "search");
                        var clientSearch = savedSearch.Condition;
                        // Context substitution variables are resolved into the condition only for
                        // the ifswin scheme; other schemes get the condition as saved.
                        if (totalUrl.Scheme == "ifswin")
                        {
                            clientSearch.Condition = IElredorApplication.ElredorApplication.ContextSubstitutionVariables
                                .ReplaceCondition(clientSearch.Condition);
                        }
                        //Get serialized, base64encoded and maybe compressed condition to add to Url.
                        string base64EncodedCondition = clientSearch.SerializeBase64();
                        if (base64EncodedCondition.Length > compressionThreshold)
                        {
                            // The base64 text is decoded to raw bytes before compression and
                            // re-encoded afterwards, so the compressor sees the serialized bytes,
                            // not their base64 form.
                            string zippedCondition =
                                Convert.ToBase64String(
                                    ElredorCompressionUtil.Compress(
                                        Convert.FromBase64String(base64EncodedCondition)));

                            totalUrl.SetParameter(urlAttribute_ClientSearchZip,
                                zippedCondition);
                        }
                        else
                        {
                            totalUrl.SetParameter(urlAttribute_ClientSearch,
                                base64EncodedCondition);
                        }

                        // PROCESS is added only for saved-search entries that sit under a parent
                        // and have a non-empty process name.
                        if (this.Type == ElredorNavigatorEntryType.SavedSearch && this.Parent != null)
                        {
                            var processName = savedSearch.Process;
                            if (processName != null && !processName.Equals(""))
                            {
                                totalUrl.SetParameter("PROCESS", processName);
                            }
                        }

                        return totalUrl;
                    }
                }
            }

            return new ElredorUrlAddress(Url);
        }

        /// <summary>
        /// Returns a new url without any search parameters(CLIENTSEARCH or CLIENTSEARCHGZIP) 
        /// if they were present
        /// </summary>
        /// <returns></returns>
        private ElredorUrlAddress RemoveSearchParameters(ElredorUrlAddress url)
        {
            var newUrl = url.Clone();
            if (newUrl.Parameters.Contains(urlAttribute_ClientSearch))
            {
                newUrl.Parameters.Remove(urlAttribute_ClientSearch);
            }
            if (newUrl.Parameters.Contains(urlAttribute_ClientSearchZip))
            {
                newUrl.Parameters.Remove(urlAttribute_ClientSearchZip);
            }

            return newUrl;
        }
    }
}
