using System.Collections.Generic;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// The application search service
   /// </summary>
   public interface IElredorApplicationSearchService
   {
      /// <summary>
      /// Converts the entered user criteria to actual search criteria
      /// </summary>
      /// <param name="criteria"> User criteria</param>
      /// <returns>Actual criteria</returns>
      string ConvertSearchCriteria(string criteria);

      /// <summary>
      /// Check if the Hybrid search service is available(Elastic search)
      /// </summary>
      /// <returns>True/False</returns>
      bool IsHybridSearchAvailable();

      /// <summary>
      /// Gets a snippet of the search result related to a particular search domain and a document.
      /// </summary>
      /// <param name="searchDomain"></param>
      /// <param name="primaryKey"></param>
      /// <param name="criteria"></param>
      /// <returns></returns>
      string GetSnippet(string searchDomain, string primaryKey, string criteria);

      /// <summary>
      /// The list of all search domains retrieved from ApplicationSearch.
      /// </summary>
      IDictionary<string, ElredorApplicationSearchDomain> AvailableSearchDomains { get; }

      /// <summary>
      /// Fetches the translated indexed fields of each individual document as a list
      /// </summary>
      Dictionary<string, Dictionary<string, string>> TranslatedIndexedFieldsDictionary { get; }

      /// <summary>
      /// Gets the search domains selected by the user
      /// </summary>
      /// <returns></returns>
      List<string> GetUserSelectedSearchDomains();

      /// <summary>
      /// Sets the search domains selected by the user
      /// </summary>
      /// <param name="selectedDomains"></param>
      void SetUserSelectedSearchDomains(List<string> selectedDomains);

      /// <summary>
      /// Gets the most recently used search domains
      /// </summary>
      /// <returns></returns>
      List<string> GetSearchDomainsMRUUsage();

      /// <summary>
      /// Updates the most recently used list with a search domain
      /// </summary> 
      /// <param name="searchDomainId"></param>
      void UpdateSearchDomainMRU(string searchDomainId);

      /// <summary>
      /// Gets the indexed attributes of a search domain
      /// </summary>
      /// <param name="searchDomain"></param>
      /// <returns></returns>
      string GetIndexedAttributes(string searchDomain);

      /// <summary>
      /// Gets the indexed attributes of several search domains
      /// </summary>
      /// <param name="searchDomains"></param>
      /// <returns></returns>
      string[] GetAllIndexedAttributes(string[] searchDomains);

      /// <summary>
      /// Gets the indexed locations of a group domain
      /// </summary>
      /// <param name="domain"></param>
      /// <returns></returns>
      string GetGroupIndexedLocations(string domain);

      /// <summary>
      /// Gets the indexed location fields of a domain
      /// </summary>
      /// <param name="domain"></param>
      /// <returns></returns>
      string GetIndexedLocationFields(string domain);

      /// <summary>
      /// Performs a search
      /// </summary>
      /// <param name="criteria"></param>
      /// <param name="indexedLocations"></param>
      /// <param name="openInNewWindow"></param>
      void Search(string criteria, IList<string> indexedLocations, bool openInNewWindow);

      /// <summary>
      /// Show the advanced search options dialog
      /// </summary>
      /// <param name="snippets">User selected value for Show snippets</param>
      /// <param name="maxRows">User selected value for Maximum shown rows</param>
      /// <returns></returns>
      System.Windows.Forms.DialogResult ShowSearchOptionsDialog(out bool snippets, out int maxRows);

   }
}
