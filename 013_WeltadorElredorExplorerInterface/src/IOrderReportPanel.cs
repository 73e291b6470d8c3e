namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Provides functionality to be able to search on a report panel.
   /// </summary>
   public interface IOrderReportPanel
   {
      /// <summary>
      /// Searches control within the panel with equals name parameter
      /// </summary>
      /// <param name="paramName"></param>
      /// <returns></returns>
      IReportParamField FindParameterField(string paramName);
      /// <summary>
      /// Creates a Where statement from the specified <see cref="ElredorClientSearch"/> object.
      /// </summary>
      /// <returns></returns>
      string CreateWhereStatement(ElredorClientSearch clientSearch,Weltador.Elredor.Data.ElredorDataColumnCollection meta, bool useBinds);
   }
}
