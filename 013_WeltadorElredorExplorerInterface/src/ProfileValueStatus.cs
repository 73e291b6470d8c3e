namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Status codes for the <see cref="GetActiveProfileStringValue"/> method.
   /// </summary>
   public enum ProfileValueStatus
   {
      /// <summary>
      /// The first member, value zero, and so the default.
      /// </summary>
      ValueFoundInPersonal,
      /// <summary>
      /// Value one.
      /// </summary>
      ValueFoundInBase,
      /// <summary>
      /// Value two.
      /// </summary>
      ValueFoundInActiveBase,
      /// <summary>
      /// Value three: no value was found, so the default applies.
      /// </summary>
      ValueNotFound
   }
}
