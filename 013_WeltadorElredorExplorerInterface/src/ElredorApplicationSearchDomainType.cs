namespace Weltador.Elredor.Explorer.Interfaces
{
   ///<summary>
   /// Types of search domain.
   ///</summary>
   public enum ElredorApplicationSearchDomainType
   {
      /// <summary>
      /// Normal domain.
      /// </summary>
      Normal = 0,
      /// <summary>
      /// Grouping domain.
      /// </summary>
      Group = 1
   }
}
