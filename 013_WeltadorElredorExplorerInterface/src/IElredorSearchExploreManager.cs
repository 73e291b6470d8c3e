using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Explorer.Interfaces
{  
   /// <summary>
   /// Contains several WELTADOR Search Explore global methods
   /// </summary>
   public interface IElredorSearchExploreManager
   {
      /// <summary>
      /// Registers a specified job source.
      /// </summary>
      /// <param name="sourceName"></param>
      /// <param name="source"></param>
      void RegisterSearchExploreSource(string sourceName, IElredorSearchExploreSource source);

      /// <summary>
      ///Unregisters the specified source.
      /// </summary>
      /// <param name="sourceName"></param>
      void UnregisterSearchExploreSource(string sourceName);

      /// <summary>
      /// Creates a elredor formtype search source from the specified row.
      /// </summary>
      /// <param name="row"></param>
      /// <returns></returns>
      IElredorSearchExploreSource CreateApplicationFormsSearchExploreSource(ElredorDataRow row);

      /// <summary>
      /// Creates a standard elredor search source from the specified row.
      /// </summary>
      /// <param name="row"></param>
      /// <returns></returns>
      IElredorSearchExploreSource CreateStandardSearchExploreSource(ElredorDataRow row);

      /// <summary>
      /// register a custom elredor search explore ui provider to a specified entity.
      /// </summary>
      /// <param name="entity"></param>
      /// <param name="customUIProvider"></param>
      void RegisterCustomExploreUIProvider(string entity, IElredorExploreUIProvider customUIProvider);

      /// <summary>
      /// Retrieves the explore uiproviders
      /// </summary>
      IDictionary ExploreUIProviders { get; }

      /// <summary>
      /// Shows a search dialog and returns the result.
      /// </summary>
      /// <param name="settings">The settings used by the search dialog.</param>
      /// <param name="clientSearch">The specified search used by the search dialog.</param>
      /// <returns>Returns the dialog result.</returns>
      DialogResult ShowSearchDialog(ElredorSearchDialogSettings settings, ref ElredorClientSearch clientSearch);

      /// <summary>
      /// Also returns search info, and lets the caller choose an owner form; with null, no owner is
      /// given.
      /// </summary>
      DialogResult ShowSearchDialog(ElredorSearchDialogSettings settings, ref ElredorClientSearch clientSearch, out ElredorSearchInfo searchInfo, Form owner = null);

      /// <summary>
      /// Retrieves the explorers corresponding search panel.
      /// </summary>
      /// <param name="explorer"></param>
      /// <returns></returns>
      IElredorSearchFieldPanel GetSearchFieldPanel(IElredorExplorer explorer);

      /// <summary>
      /// Retrieves all search sources.
      /// </summary>
      IEnumerable<IElredorSearchExploreSource> GetSearchSources();
      /// <summary>
      /// Retrieves all selected search sources.
      /// </summary>
      /// <returns></returns>
      IEnumerable<IElredorSearchExploreSource> GetSelectedSearchSources();

      /// <summary>
      /// Shows the result of a search.
      /// </summary>
      /// <param name="explorer"></param>
      /// <param name="newWindow"></param>
      /// <param name="source"></param>
      /// <param name="condition"></param>
      /// <param name="appSearch"></param>
      void ShowResult(IElredorExplorer explorer, bool newWindow, IElredorSearchExploreSource source, ElredorDataRow condition, string appSearch);

      /// <summary>
      /// Shows the resul of a search
      /// </summary>
      /// <param name="explorer"></param>
      /// <param name="newWindow"></param>
      /// <param name="source"></param>
      /// <param name="clientCondition"></param>
      void ShowResult(IElredorExplorer explorer, bool newWindow, IElredorSearchExploreSource source, ElredorClientSearch clientCondition);

      /// <summary>
      /// Finds a source. 
      /// </summary>
      /// <param name="sourceName"></param>
      IElredorSearchExploreSource FindSource(string sourceName);
   }
}
