namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Different types of profiles.
   /// </summary>
   public enum ProfileType
   {
      /// <summary>
      /// The first member, value zero, and so the default.
      /// </summary>
      Personal,
      /// <summary>
      /// Value one.
      /// </summary>
      Base,
      /// <summary>
      /// Value two.
      /// </summary>
      Active,
      /// <summary>
      /// Value three.
      /// </summary>
      Unspecified
   }
}
