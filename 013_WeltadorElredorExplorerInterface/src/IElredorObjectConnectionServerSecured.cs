namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Interface to signal security permissions has been granted.
   /// </summary>
   public interface IElredorObjectConnectionServerSecured
   {
      /// <summary>
      /// Signals if security permissions has been granted.
      /// </summary>
      /// <returns>return true if security permissions has been granted.</returns>
      bool SecurityPermissionsGranted();
   }
}
