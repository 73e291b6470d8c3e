namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Used for storing profiles in the user profile.
   /// </summary>
   public interface IElredorUserProfileEntity
   {
      /// <summary>
      /// The key this entity is stored under in the profile.
      /// </summary>
      string ProfileEntityKey { get; }
      /// <summary>
      /// A dictionary key kept apart from ProfileEntityKey.
      /// </summary>
      string CustomDictionaryKey { get; }
   }
}
