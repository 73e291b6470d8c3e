namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   ///   Interface for service <see cref="IElredorUserProfileService"/>
   /// </summary>
   public interface IElredorUserProfileService3 : IElredorUserProfileService
   {
      /// <summary>
      /// Gets or sets a value indicating whether SaveAdministratorEditedProfile is enabled.
      /// </summary>
      bool SaveAdministratorEditedProfile { get; set; }
   }
}
