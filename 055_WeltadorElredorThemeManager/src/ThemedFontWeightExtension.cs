using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;

namespace Weltador.Elredor.ThemeManager
{
   /// <summary>
   /// Markup extension that supplies the WPF FontWeight derived from a themed font's style flags.
   /// </summary>
   [MarkupExtensionReturnType(typeof(FontWeight))]
   [System.ComponentModel.DesignTimeVisible(true)]
   public class ThemedFontWeightExtension : ThemedStyleExtension<FontWeight>
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="ThemedFontWeightExtension" /> class.
      /// </summary>
      public ThemedFontWeightExtension()
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="ThemedFontWeightExtension" /> class.
      /// </summary>
      /// <param name="name">The name of the style (e.g. &quot;ElredorThemedStyles.Body.FontStyle&quot;).</param>
      public ThemedFontWeightExtension(string name)
      {
         Name = name;
      }

      internal override WPFStyleAdapter<FontWeight> CreateAdapter(WinFormsStyle source)
      {
         return new ThemedFontWeightAdapter(source);
      }

      private class ThemedFontWeightAdapter : WPFStyleAdapter<FontWeight>
      {
         public ThemedFontWeightAdapter(WinFormsStyle source) :
            base(source)
         {
         }

         protected override FontWeight GetWpfValue(object winFormsValue)
         {
            // Any value that is not a System.Drawing.Font, including null, falls back to the
            // default Normal palette font. Only its Style flags decide the weight.
            if ((winFormsValue == null) ||
                !(winFormsValue is System.Drawing.Font))
            {
               winFormsValue = ElredorThemedStyles.GetDefaultPaletteFont(PaletteFonts.Normal);
            }

            return ElredorThemeManager.ToWpfFontWeight(((System.Drawing.Font)winFormsValue).Style);
         }
      }
   }
}
