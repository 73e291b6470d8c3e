using System;
using System.Windows.Markup;

namespace Weltador.Elredor.ThemeManager
{
   /// <summary>
   /// Markup extension that supplies the size of a themed font as a WPF double.
   /// </summary>
   [System.ComponentModel.DesignTimeVisible(true)]
   [MarkupExtensionReturnType(typeof(Double))]
   public class ThemedFontSizeExtension : ThemedStyleExtension<double>
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="ThemedFontSizeExtension" /> class.
      /// </summary>
      public ThemedFontSizeExtension()
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="ThemedFontSizeExtension" /> class.
      /// </summary>
      /// <param name="name">The name of the style (e.g. &quot;ElredorThemedStyles.Body.FontSize&quot;).</param>
      public ThemedFontSizeExtension(string name)
      {
         Name = name;
      }

      internal override WPFStyleAdapter<double> CreateAdapter(WinFormsStyle source)
      {
         return new ThemedFontSizeAdapter(source);
      }

      private class ThemedFontSizeAdapter : WPFStyleAdapter<double>
      {
         public ThemedFontSizeAdapter(WinFormsStyle source) :
            base(source)
         {
         }

         protected override double GetWpfValue(object winFormsValue)
         {
            // Any value that is not a System.Drawing.Font, including null, falls back to the
            // default Normal palette font. Only its Size is used, converted by ToWpfFontSize.
            if ((winFormsValue == null) ||
                !(winFormsValue is System.Drawing.Font))
            {
               winFormsValue = ElredorThemedStyles.GetDefaultPaletteFont(PaletteFonts.Normal);
            }

            return ElredorThemeManager.ToWpfFontSize(((System.Drawing.Font)winFormsValue).Size);
         }
      }
   }
}
