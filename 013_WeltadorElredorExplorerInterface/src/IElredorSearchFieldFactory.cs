using Weltador.Elredor.Data;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Builds search fields and the SQL clauses for a search source. useBinds chooses bind variables
   /// over inline values in the where text.
   /// </summary>
   public interface IElredorSearchFieldFactory
   {
      /// <summary>
      /// Create a search control based on the meta data.
      /// </summary>
      /// <param name="col"></param>
      /// <param name="source"></param>
      /// <returns></returns>
      ISearchField CreateSearchField(ElredorDataColumn col, IElredorSearchExploreSource source);
      /// <summary>
      /// Creates a Where statement from the specified <see cref="ElredorClientSearch"/> object.
      /// </summary>
      /// <param name="clientSearch"></param>
      /// <param name="meta"></param>
      /// <param name="useBinds"></param>
      string CreateWhereStatement(ElredorClientSearch clientSearch, ElredorDataColumnCollection meta, bool useBinds);
      /// <summary>
      /// Creates a Order By statement from the specified <see cref="ElredorClientSearch"/> object.
      /// </summary>
      /// <param name="clientSearch"></param>
      string CreateOrderByStatement(ElredorClientSearch clientSearch);

      /// <summary>
      /// Creates a Group By statement from the specified <see cref="ElredorClientSearch"/> object.
      /// </summary>
      /// <param name="clientSearch"></param>
      /// <returns></returns>
      string CreateGroupByStatement(ElredorClientSearch clientSearch);


      /// <summary>
      /// Retrieves if the factory supports a custom where clause.
      /// </summary>
      bool SupportCustomWhere { get; }

      /// <summary>
      /// Creates a Sum and Group By columns encode string from the specified <see cref="ElredorClientSearch"/> object.
      /// </summary>
      /// <param name="clientSearch"></param>
      /// <returns></returns>
      string GroupAndSumActionsEncode(ElredorClientSearch clientSearch);
   }
}
