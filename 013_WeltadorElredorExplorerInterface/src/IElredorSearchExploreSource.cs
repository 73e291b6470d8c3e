using System;

using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Explorer.Interfaces
{  
   /// <summary>
   /// Describes one searchable source: its meta columns, its categories, how its search fields are
   /// built and where results are shown.
   /// </summary>
   public interface IElredorSearchExploreSource
   {
      /// <summary>
      /// Retrieves the search explore type. (The meta corresponding the search explore source).
      /// </summary>
      ElredorDataColumnCollection SearchExploreType { get; }

      /// <summary>
      /// Retrieves the ui datasource name.
      /// </summary>
      string SearchSourceDisplayName { get; }

      /// <summary>
      /// The meta dictionary corresponding the search explore explore source.
      /// </summary>
      ElredorSearchExploreMetaDictionary MetaDictionary { get; }

      /// <summary>
      /// The Search Explore Categories corresponding the search explore explore source.
      /// </summary>
      ElredorSearchExploreCategoryCollection ExploreCategories { get; }

      /// <summary>
      /// Retrieves and sets default search columns.
      /// </summary>
      string[] DefaultSearchColumns { get; set; }

      /// <summary>
      /// Retrieves the result explore explore Uri. (Usually "show.weltador")
      /// </summary>
      string ExploreResultFeatureUrl { get; }
      /// <summary>
      /// Retrieves the result search Uri. (Usually "show.weltador")
      /// </summary>
      string SearchResultFeatureUrl { get; }

      /// <summary>
      /// Retrieves and sets the search field factory. This factory is used to create the corresponding <see cref="ISearchField"/>>s for the search panel.
      /// </summary>
      IElredorSearchFieldFactory SearchFieldFactory { get; set; }

      /// <summary>
      /// Retrieves and sets the context.
      /// </summary>
      ElredorActivityContext Context { get; set; }

      /// <summary>
      /// Turns group and sum support on or off for this source.
      /// </summary>
      bool EnableGroupSum { get; set; }
   }
}
