/*
 * Supplies WPF TextDecorationCollection values from a named themed style. The style name comes
 * from the constructor argument or the Name property. CreateAdapter wraps the matching
 * WinFormsStyle in a nested adapter, and that adapter's GetWpfValue passes the stored
 * System.Drawing.Font to ElredorThemeManager.ToWpfTextDecorations.
 */
using System.Windows;
using System.Windows.Markup;

namespace Weltador.Elredor.ThemeManager
{
   [System.ComponentModel.DesignTimeVisible(true)]
   [MarkupExtensionReturnType(typeof(TextDecorationCollection))]
   public class ThemedTextDecorationsExtension : ThemedStyleExtension<TextDecorationCollection>
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="ThemedTextDecorationsExtension" /> class.
      /// </summary>
      public ThemedTextDecorationsExtension()
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="ThemedTextDecorationsExtension" /> class.
      /// </summary>
      /// <param name="name">The name of the style (e.g. &quot;ElredorThemedStyles.Body.FontStyle&quot;).</param>
      public ThemedTextDecorationsExtension(string name)
      {
         Name = name;
      }

      internal override WPFStyleAdapter<TextDecorationCollection> CreateAdapter(WinFormsStyle source)
      {
         return new ThemedTextDecorationsAdapter(source);
      }

      private class ThemedTextDecorationsAdapter : WPFStyleAdapter<TextDecorationCollection>
      {
         public ThemedTextDecorationsAdapter(WinFormsStyle source) : base(source)
         {
         }

         protected override TextDecorationCollection GetWpfValue(object winFormsValue)
         {
            // A missing source or a value that is not a Font (for example a Color stored under
            // that name) falls back to the Normal palette font, so the cast below cannot fail.
            if ((winFormsValue == null) ||
                !(winFormsValue is System.Drawing.Font))
            {
               winFormsValue = ElredorThemedStyles.GetDefaultPaletteFont(PaletteFonts.Normal);
            }

            return ElredorThemeManager.ToWpfTextDecorations((System.Drawing.Font)winFormsValue);
         }
      }
   }
}
