using System;
using System.Windows.Forms;
using Weltador.Elredor.Data;

using Weltador.Elredor.AccessProvider.Activity;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// The UI panel holding a source's search fields. Set Source and call ConfigureSearch before
   /// reading or loading conditions.
   /// </summary>
   public interface IElredorSearchFieldPanel
   {
      /// <summary>
      /// Raised when at least one of the search fields raise its change event.
      /// </summary>
      event EventHandler Changed;
      /// <summary>
      /// Retrieves and sets the search source,
      /// </summary>
      IElredorSearchExploreSource Source { get; set; }
      /// <summary>
      /// Clears all search fields
      /// </summary>
      void ClearAllSearchFields();
      /// <summary>
      /// Configures the search <see cref="Source"/>.
      /// </summary>
      void ConfigureSearch(IElredorExplorer explorer);
      /// <summary>
      /// Creates a <see cref="ElredorClientSearch"/> from the current data contained in the panel.
      /// </summary>
      /// <returns></returns>
      ElredorClientSearch CreateCondition();
      /// <summary>
      /// Retrieves if the search panel has a value.
      /// </summary>
      bool HasValue { get; }
      /// <summary>
      /// Retrieves the Panel.
      /// </summary>
      Control Panel { get;}
      /// <summary>
      /// Loads a <see cref="ElredorClientSearch"/> search.
      /// </summary>
      /// <param name="condition"></param>
      void LoadCondition(ElredorClientSearch condition);
      /// <summary>
      /// Toggles case sensitive search.
      /// </summary>
      bool CaseSensitive { get; set; }
      /// <summary>
      /// Find search field.
      /// </summary>
      /// <param name="name"></param>
      /// <returns></returns>
      ISearchField FindSearchField(string name);
      /// <summary>
      /// Focus first field.
      /// </summary>
      void FocusOnFirstField();
      /// <summary>
      /// Data source name
      /// </summary>
      string DataSourceName { get; set; }
   }
}
