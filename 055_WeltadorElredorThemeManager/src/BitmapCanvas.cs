/*
 * Paints a System.Drawing bitmap onto a WPF canvas at the bitmap's own pixel size, converting it
 * to a WPF image source on every render pass.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Controls;

namespace Weltador.Elredor.ThemeManager
{
   internal class BitmapCanvas : Canvas
   {
      private Bitmap source;

      public BitmapCanvas(Bitmap source)
      {
         this.source = source;
         // The canvas takes the bitmap's dimensions so layout reserves exactly the area drawn.
         this.Width = source.Width;
         this.Height = source.Height;
      }

      protected override void OnRender(System.Windows.Media.DrawingContext dc)
      {
         var bitmap = ElredorThemeManager.ConvertFromBitmapToBitmapSource(source, false);
         dc.DrawImage(bitmap, new Rect(0, 0, source.Width, source.Height));
      }
   }
}
