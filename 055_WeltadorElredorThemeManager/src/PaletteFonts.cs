namespace Weltador.Elredor.ThemeManager
{
   /// <summary>
   /// Named palette fonts. Normal is the fallback used by every font extension when a themed font
   /// is missing or has the wrong type.
   /// </summary>
   internal enum PaletteFonts
   {
      /// <summary>
      /// The standard font.
      /// </summary>
      Title,
      /// <summary>
      /// The standard font.
      /// </summary>
      Normal,
      /// <summary>
      /// The standard font.
      /// </summary>
      NormalStrong,
      /// <summary>
      /// The standard font.
      /// </summary>
      LargeStrong,
      /// <summary>
      /// The standard font.
      /// </summary>
      NormalStrikeout
   }
}
