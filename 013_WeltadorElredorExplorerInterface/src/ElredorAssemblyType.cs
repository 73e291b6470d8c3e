namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// FNDTYPE values in service definition
   /// </summary>
   public enum ElredorAssemblyType
   {
      /// <summary>
      /// A feature assembly.
      /// </summary>
      Feature = 0,
      /// <summary>
      /// A plugin assembly.
      /// </summary>
      Plugin = 1,
      /// <summary>
      /// A portlet assembly.
      /// </summary>
      Portlet = 2
   };
}
