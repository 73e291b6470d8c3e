namespace Weltador.Elredor.Windows.Forms.Interfaces
{
   /// <summary>
   /// Implementers of this interface expose the objects that may be
   /// translated by clients.
   /// </summary>
   public interface IElredorTranslatables
   {
      /// <summary>
      /// Returns array of translatables. 
      /// </summary>
      object[] Translatables { get; }
   }
}
