using System.Windows.Markup;
using System.Windows.Media;

namespace Weltador.Elredor.ThemeManager
{
   /// <summary>
   /// Markup extension that supplies a themed WPF Color by style name.
   /// </summary>
   [MarkupExtensionReturnType(typeof(Color))]
   [System.ComponentModel.DesignTimeVisible(true)]
   public class ThemedColorExtension : ThemedStyleExtension<Color>
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="ThemedColorExtension" /> class.
      /// </summary>
      public ThemedColorExtension()
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="ThemedColorExtension" /> class.
      /// </summary>
      /// <param name="name">The name of the style (e.g. &quot;ElredorThemedStyles.Body.Background&quot;).</param>
      public ThemedColorExtension(string name)
      {
         Name = name;
      }

      internal override WPFStyleAdapter<Color> CreateAdapter(WinFormsStyle source)
      {
         return new ThemedColorAdapter(source);
      }

      private class ThemedColorAdapter : WPFStyleAdapter<Color>
      {
         public ThemedColorAdapter(WinFormsStyle source) :
            base(source)
         {
         }

         protected override Color GetWpfValue(object winFormsValue)
         {
            // A missing value or one that is not a System.Drawing.Color falls back to the default
            // Background palette color, so the binding never receives a null or wrong-typed value.
            if ((winFormsValue == null) ||
                !(winFormsValue is System.Drawing.Color))
            {
               winFormsValue = ElredorThemedStyles.GetDefaultPaletteColor(PaletteColors.Background);
            }

            return ElredorThemeManager.ColorToMediaColor((System.Drawing.Color)winFormsValue);
         }
      }
   }
}
