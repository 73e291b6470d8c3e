using System.Windows.Markup;
using System.Windows.Media;

namespace Weltador.Elredor.ThemeManager
{
   /// <summary>
   /// Markup extension that supplies the WPF FontFamily of a themed font by style name.
   /// </summary>
   [System.ComponentModel.DesignTimeVisible(true)]
   [MarkupExtensionReturnType(typeof(FontFamily))]
   public class ThemedFontFamilyExtension : ThemedStyleExtension<FontFamily>
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="ThemedFontFamilyExtension" /> class.
      /// </summary>
      public ThemedFontFamilyExtension()
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="ThemedFontFamilyExtension" /> class.
      /// </summary>
      /// <param name="name">The name of the style (e.g. &quot;ElredorThemedStyles.Body.FontFamily&quot;).</param>
      public ThemedFontFamilyExtension(string name)
      {
         Name = name;
      }

      internal override WPFStyleAdapter<FontFamily> CreateAdapter(WinFormsStyle source)
      {
         return new ThemedFontFamilyAdapter(source);
      }

      private class ThemedFontFamilyAdapter : WPFStyleAdapter<FontFamily>
      {
         public ThemedFontFamilyAdapter(WinFormsStyle source) :
            base(source)
         {
         }

         protected override FontFamily GetWpfValue(object winFormsValue)
         {
            // Any value that is not a System.Drawing.Font, including null, falls back to the
            // default Normal palette font. The font's family is then converted, and its size and
            // style are ignored.
            if ((winFormsValue == null) ||
                !(winFormsValue is System.Drawing.Font))
            {
               winFormsValue = ElredorThemedStyles.GetDefaultPaletteFont(PaletteFonts.Normal);
            }

            return ElredorThemeManager.ToWpfFontFamily(((System.Drawing.Font)winFormsValue).FontFamily);
         }
      }
   }
}
