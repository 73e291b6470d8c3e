namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Use refresh succession:
   /// 
   /// 1. Refresh methods for explore nodes 
   /// 2. Refresh for explore preview
   /// </summary>
   public interface IElredorQuickReportExploreNode
   {
      /// <summary>
      /// Refresh all explore nodes for datasource
      /// </summary>
      void Refresh();
      /// <summary>
      /// Refresh explore nodes for personal (personal nodes + root node + personal group sum nodes)
      /// </summary>
      void RefreshPersonal();                 
   }
}
