namespace Weltador.Elredor.ThemeManager
{
   /// <summary>
   /// Named palette slots. Background is the fallback used by ThemedColorExtension when a themed
   /// color is missing or has the wrong type.
   /// </summary>
   internal enum PaletteColors
   {
      /// <summary>
      /// The standard color.
      /// </summary>
      Background,

      /// <summary>
      /// The standard color.
      /// </summary>
      Foreground,

      /// <summary>
      /// The standard color.
      /// </summary>
      Transparent,

      /// <summary>
      /// The standard color.
      /// </summary>
      Primary,

      /// <summary>
      /// The standard color.
      /// </summary>
      PrimaryLight,
      /// <summary>
      /// The standard color.
      /// </summary>
      PrimaryVeryLight,
      /// <summary>
      /// The standard color.
      /// </summary>
      PrimaryDark,
      /// <summary>
      /// The standard color.
      /// </summary>
      PrimaryForeground,
      /// <summary>
      /// The standard color.
      /// </summary>
      PrimaryForegroundDark,
      /// <summary>
      /// The standard color.
      /// </summary>
      Secondary,
      /// <summary>
      /// The standard color.
      /// </summary>
      SecondaryLight,
      /// <summary>
      /// The standard color.
      /// </summary>
      SecondaryDark,
      /// <summary>
      /// The standard color.
      /// </summary>
      Tertiary,
      /// <summary>
      /// The standard color.
      /// </summary>
      Neutral,
      /// <summary>
      /// The standard color.
      /// </summary>
      NeutralLight,
      /// <summary>
      /// The standard color.
      /// </summary>
      NeutralVeryLight,
      /// <summary>
      /// The standard color.
      /// </summary>
      NeutralDark,
      /// <summary>
      /// The standard color.
      /// </summary>
      NeutralVeryDark,
      /// <summary>
      /// The standard color.
      /// </summary>
      NeutralExtraDark,
      /// <summary>
      /// The standard color.
      /// </summary>
      Alert,
      /// <summary>
      /// The standard color.
      /// </summary>
      Highlight,
      /// <summary>
      /// The standard color.
      /// </summary>
      SignalAlarmBackground,
      /// <summary>
      /// The standard color.
      /// </summary>
      SignalAlarmForeground,
      /// <summary>
      /// The standard color.
      /// </summary>
      Disabled,
      /// <summary>
      /// The standard color.
      /// </summary>
      DisabledLight,
      /// <summary>
      /// The standard color.
      /// </summary>
      WindowActiveShadow,
      /// <summary>
      /// The standard color.
      /// </summary>
      WindowInactiveShadow
   }
}
