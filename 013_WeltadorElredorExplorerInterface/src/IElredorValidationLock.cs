namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Used to retrieve the value of the <see cref="Validated"/> property even when it is protected.
   /// </summary>
   public interface IElredorValidationLock
   {
      /// <summary>
      /// Indicates if the control has been validated.
      /// </summary>
      /// <returns></returns>
      bool IsValidated();
   }
}
