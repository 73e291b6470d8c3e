namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Supplies search hints keyed by view name.
   /// </summary>
   public interface IElredorSearchHints
   {
      /// <summary>
      /// Return search hints for requested view
      /// </summary>
      /// <param name="viewName">View Name.(This is the name used when opening new views for each entity)</param>
      /// <returns>Search hints.</returns>
      SearchHints GetSearchHints(string viewName);
   }
}
