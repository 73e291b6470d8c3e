using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Saved search manager.
   /// </summary>
   public interface IElredorSavedSearchManager
   {
      #region Methods
      
      /// <summary>
      /// Removed the specified search.
      /// </summary>
      /// <param name="name"></param>
      /// <param name="datasourceName"></param>
      void RemoveSearch(string name, string datasourceName);

      /// <summary>
      /// Creates a <see cref="ElredorClientSearch"/> object from the SavedSearch found in the explorer manager if the save search is present.
      /// saved search is referenced by name and save sourcename. If not found returns null.
      /// If the explorer manager is not available returnes null too.
      /// </summary>
      /// <param name="savedSearch"></param>
      /// <returns></returns>
      ElredorClientSearch LoadSavedSearch(SavedSearch savedSearch);

      /// <summary>
      /// Checks if previous search exists in user profile if it does not exists and version is not 35 it tries to get previous search from old location of user profile
      /// </summary>
      /// <param name="sourceName">source which searches are related to.</param>
      bool HasPreviousSeach(string sourceName, IElredorExplorer explorer);

      /// <summary>
      /// Retrieves the previous search for the specified source from user profile. 
      /// </summary>
      /// <param name="sourceName"></param>
      /// <param name="explorer">Container</param>
      /// <returns></returns>
      ElredorClientSearch LoadPreviousSearch(string sourceName, IElredorExplorer explorer);


      /// <summary>
      /// Saves the previous search in user profile.
      /// </summary>
      /// <param name="explorer">Container</param>
      /// <param name="clientSearch">Search to be saved.</param>
      /// <param name="mode"> Search mode</param>
      /// <param name="dataSourceName">Name of the data source.</param>
      bool SavePreviousSearch(IElredorExplorer explorer, ElredorClientSearch clientSearch, string mode, string dataSourceName);

      /// <summary>
      /// Creates a <see cref="ElredorClientSearch"/> object from the <see cref="SavedSearch"/> found in the explorer manager if the saved search is present.
      /// Saved search is referenced by name and save sourcename.
      /// </summary>
      /// <param name="name">Name of the search.</param>
      /// <param name="sourceName">Name of the data source.</param>
      SavedSearch LoadSavedSearch(string name, string sourceName);


      /// <summary>
      /// Gets the previously saved searches from the personal profile.
      /// </summary>
      /// <param name="dataSourceName">Name of the data source which the seraches aimed at.</param>
      List<string> ListSearches(string dataSourceName);

      /// <summary>
      /// Lists saved searches filtered by entity.
      /// </summary>
      List<SavedSearch> ListSavedSearchesForEntity(string entity, IElredorExplorer explorer);

      /// <summary>
      /// Lists saved searches filtered by data source name.
      /// </summary>
      List<SavedSearch> ListSavedSearchesForDataSource(string dataSourceName, IElredorExplorer explorer);

      /// <summary>
      /// Lists every saved search, with no filter.
      /// </summary>
      List<SavedSearch> ListAllSearches();

      /// <summary>
      /// The callback is raised through the given ISynchronizeInvoke, so it runs on that object's
      /// thread; use the same pair to unsubscribe.
      /// </summary>
      void SubscribeSavedSearchesChanged(ISynchronizeInvoke explorer, EventHandler<EventArgs> callback);

      /// <summary>
      /// Pass the same invoker and callback that were used to subscribe.
      /// </summary>
      void UnsubscribeSavedSearchesChanged(ISynchronizeInvoke explorer, EventHandler<EventArgs> callback);

      /// <summary>
      /// Checks if a search with the specified name for the specified data source exists
      /// </summary>
      /// <param name="name"></param>
      /// <param name="dataSourceName"></param>
      /// <returns></returns>
      bool SavedSearchExists(string name, string dataSourceName);

      /// <summary>
      /// Saves a search.
      /// </summary>
      /// <param name="clientSearch">the clientsearch to saver</param>
      /// <param name="name">woksheet name</param>
      /// <param name="note">worksheet information</param>
      /// <param name="mode">search mode Search or Sort</param>
      /// <param name="replace">replace existing worksheet</param>
      bool SaveSearch(IElredorExplorer explorer, ElredorClientSearch clientSearch, string name, string dataSourceName, string entity, string note, string mode, bool replace, bool global);
      /// <summary>
      /// The name is passed by ref, so the implementation may change it, for example to the name it
      /// was finally stored under.
      /// </summary>
      bool SaveSearch(IElredorExplorer explorer, ElredorClientSearch clientSearch, ref string name, string dataSourceName, string entity, string note, string mode, bool replace, bool global);
      /// <summary>
      /// Also records the source of the search.
      /// </summary>
      bool SaveSearch(IElredorExplorer explorer, ElredorClientSearch clientSearch, ref string name, string dataSourceName, string entity, string note, string mode, bool replace, bool global, ElredorSearchSource searchSource);
      /// <summary>
      /// Also attaches published-condition info; the widest overload.
      /// </summary>
      bool SaveSearch(IElredorExplorer explorer, ElredorClientSearch clientSearch, ref string name, string dataSourceName, string entity, string note, string mode, bool replace, bool global,
         ElredorSearchSource searchSource, PublishedConditionInfo publishedConditionInfo);

      /// <summary>
      /// Shows the navigator nodes connected to the named saved search.
      /// </summary>
      void ShowConnectedNavigatorNodes(IElredorExplorer explorer, string name, string datasource, string entity);

      /// <summary>
      /// Check a name with this before passing it to SaveSearch.
      /// </summary>
      bool ValidateName(string name);

      #endregion
   }
}
