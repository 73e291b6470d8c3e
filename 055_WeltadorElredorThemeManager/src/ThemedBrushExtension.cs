using System.Windows.Markup;
using System.Windows.Media;
using System.ComponentModel;
using WinForms = System.Windows.Forms;
using Media = System.Windows.Media;

namespace Weltador.Elredor.ThemeManager
{
   /// <summary>
   /// WPF style extension that provides themed style for Brush
   /// For using this extension on WPF elements need to have a namespace with 
   /// xmlns:Themed="clr-namespace:Weltador.Elredor.ThemeManager;assembly=Weltador.Elredor.ThemeManager"
   /// For internal usages need to refer xmlns:Themed="clr-namespace:Weltador.Elredor.ThemeManager;assembly=Weltador.Elredor.ThemeManager"
   /// in the resource dictionary.
   /// 
   /// Name is the name of a NativeStyle defined in ThemedStyles class that uses PaletteColor as its underlying style.
   /// </summary>
   [DesignTimeVisible(true)]
   [MarkupExtensionReturnType(typeof(Brush))]
   public class ThemedBrushExtension : ThemedStyleExtension<Brush>
   {
      public ThemedBrushExtension()
      {
      }

      public ThemedBrushExtension(string name) 
      {
         this.Name = name;
      }

      internal override WPFStyleAdapter<Media.Brush> CreateAdapter(WinFormsStyle source)
      {
         return new ThemedBrushAdapter(source);
      }

      private class ThemedBrushAdapter : WPFStyleAdapter<Brush>
      {
         public ThemedBrushAdapter(WinFormsStyle source) 
            : base(source)
         {
         }

         protected override Media.Brush GetWpfValue(object winFormsValue)
         {
             // A missing or non-colour value falls back to the default Background palette colour,
             // so the brush is never null.
             if (winFormsValue == null || !(winFormsValue is System.Drawing.Color))
             {
                 // get the default value instead of having a null value
                 winFormsValue = ElredorThemedStyles.GetDefaultPaletteColor(PaletteColors.Background);
             }

             SolidColorBrush wpfBrush = new SolidColorBrush(ElredorThemeManager.ColorToMediaColor((System.Drawing.Color)winFormsValue));

            // Freezing makes the brush read-only, so it can be shared across threads and costs
            // less to render.
            if (wpfBrush.CanFreeze)
               wpfBrush.Freeze();
            
            return wpfBrush;
         }
      }
   }
}
