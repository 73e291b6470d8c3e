namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// UI Object Security
   /// </summary>
   public interface IElredorUISecurity
   {
      /// <summary>
      /// Perform security processing to the fields based
      /// on user access security.
      /// </summary>
      void ApplyUISecurity();
   }
}
