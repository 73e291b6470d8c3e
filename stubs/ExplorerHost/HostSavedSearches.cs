// Stand-in for the Explorer client program's saved-search manager (013's IElredorSavedSearchManager),
// which data pages look up when loaded and subscribe to when activated. The stand-in keeps no saved or
// previous searches for the run (nothing here saves one), so the lists are empty and no subscriber is
// ever called back. Also the record templates (none kept) and the signed-in user
// (IElredorApplicationUser, 013) the application hands out. Members no page here calls are not offered.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Stubs.ExplorerHost
{
    public sealed class HostSavedSearchManager : IElredorSavedSearchManager
    {
        private readonly List<SavedSearch> searches = new List<SavedSearch>();
        private readonly Dictionary<string, ElredorClientSearch> previousSearches = new Dictionary<string, ElredorClientSearch>(StringComparer.OrdinalIgnoreCase);

        private static NotSupportedException NotInStandIn(string member)
        {
            return new NotSupportedException(member + " is not offered by the Explorer stand-in.");
        }

        public ElredorClientSearch LoadSavedSearch(SavedSearch savedSearch) { return null; }

        public bool HasPreviousSeach(string sourceName, IElredorExplorer explorer)
        {
            return sourceName != null && previousSearches.ContainsKey(sourceName);
        }

        public ElredorClientSearch LoadPreviousSearch(string sourceName, IElredorExplorer explorer)
        {
            ElredorClientSearch search;
            return sourceName != null && previousSearches.TryGetValue(sourceName, out search) ? search : null;
        }

        public List<SavedSearch> ListSavedSearchesForEntity(string entity, IElredorExplorer explorer)
        {
            return searches.FindAll(s => string.Equals(s.Entity, entity, StringComparison.OrdinalIgnoreCase));
        }

        public List<SavedSearch> ListSavedSearchesForDataSource(string dataSourceName, IElredorExplorer explorer)
        {
            return searches.FindAll(s => string.Equals(s.DataSourceName, dataSourceName, StringComparison.OrdinalIgnoreCase));
        }

        public void SubscribeSavedSearchesChanged(ISynchronizeInvoke explorer, EventHandler<EventArgs> callback) { }
        public void UnsubscribeSavedSearchesChanged(ISynchronizeInvoke explorer, EventHandler<EventArgs> callback) { }

        public void RemoveSearch(string name, string datasourceName) { throw NotInStandIn("RemoveSearch"); }
        public bool SavePreviousSearch(IElredorExplorer explorer, ElredorClientSearch clientSearch, string mode, string dataSourceName) { throw NotInStandIn("SavePreviousSearch"); }
        public SavedSearch LoadSavedSearch(string name, string sourceName) { throw NotInStandIn("LoadSavedSearch(name)"); }
        public List<string> ListSearches(string dataSourceName) { throw NotInStandIn("ListSearches"); }
        public List<SavedSearch> ListAllSearches() { throw NotInStandIn("ListAllSearches"); }
        public bool SavedSearchExists(string name, string dataSourceName) { throw NotInStandIn("SavedSearchExists"); }
        public bool SaveSearch(IElredorExplorer explorer, ElredorClientSearch clientSearch, string name, string dataSourceName, string entity, string note, string mode, bool replace, bool global) { throw NotInStandIn("SaveSearch"); }
        public bool SaveSearch(IElredorExplorer explorer, ElredorClientSearch clientSearch, ref string name, string dataSourceName, string entity, string note, string mode, bool replace, bool global) { throw NotInStandIn("SaveSearch"); }
        public bool SaveSearch(IElredorExplorer explorer, ElredorClientSearch clientSearch, ref string name, string dataSourceName, string entity, string note, string mode, bool replace, bool global, ElredorSearchSource searchSource) { throw NotInStandIn("SaveSearch"); }
        public bool SaveSearch(IElredorExplorer explorer, ElredorClientSearch clientSearch, ref string name, string dataSourceName, string entity, string note, string mode, bool replace, bool global,
            ElredorSearchSource searchSource, PublishedConditionInfo publishedConditionInfo) { throw NotInStandIn("SaveSearch"); }
        public void ShowConnectedNavigatorNodes(IElredorExplorer explorer, string name, string datasource, string entity) { throw NotInStandIn("ShowConnectedNavigatorNodes"); }
        public bool ValidateName(string name) { throw NotInStandIn("ValidateName"); }
    }

    /// <summary>
    /// The Explorer's record templates (013's ITemplateManagerService), which data pages ask for their
    /// New command: the stand-in keeps none (saving one needs the EE_TEMPLATES_CONFIG grant and the
    /// Explorer's template store), so no page has a default template.
    /// </summary>
    public sealed class HostTemplateManager : ITemplateManagerService
    {
        private static NotSupportedException NotInStandIn(string member)
        {
            return new NotSupportedException(member + " is not offered by the Explorer stand-in.");
        }

        public bool GetDefaultTemplate(ref string templateTitle, ref string templateId, string name = null, string entity = null) { return false; }
        public List<ElredorTemplate> GetTemplates(string entity, string dataSourceName) { return new List<ElredorTemplate>(); }
        public void AddStandardTemplateMenuItems(System.Windows.Forms.ToolStripItemCollection items) { }
        public bool NewFromDefaultTemplate() { return false; }
        public ElredorDataRow GetTemplate(string templateId, ElredorDataRow row) { throw NotInStandIn("GetTemplate"); }
        public void SaveTemplate(IElredorExplorer explorer, ElredorDataTable dataTable, string entity, string defaultTitle, string featureName) { throw NotInStandIn("SaveTemplate"); }
        public void ApplyTemplate(string templateId) { throw NotInStandIn("ApplyTemplate"); }
        public void SetDefaultTemplate(string entity = null, string dataSourceName = null) { throw NotInStandIn("SetDefaultTemplate"); }
    }

    /// <summary>
    /// The signed-in user: the user name the application's connection logs on with.
    /// </summary>
    public sealed class HostUser : IElredorApplicationUser
    {
        private readonly string id;

        public HostUser(string id)
        {
            this.id = id;
        }

        private static NotSupportedException NotInStandIn(string member)
        {
            return new NotSupportedException(member + " is not offered by the Explorer stand-in.");
        }

        public string Id { get { return id; } }
        public string DirectoryId { get { throw NotInStandIn("DirectoryId"); } }
        public string Name { get { return id; } }
        public string HomePage { get { throw NotInStandIn("HomePage"); } set { throw NotInStandIn("HomePage"); } }
        public byte[] Picture { get { throw NotInStandIn("Picture"); } set { throw NotInStandIn("Picture"); } }
    }
}
