/*
 * Wraps LinearGradientBrush construction so that degenerate input still yields a brush. When the
 * two points coincide, or the rectangle has zero width or height, the brush constructor is never
 * called with that input, and a one-pixel solid brush in color1 is returned instead.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Weltador.Elredor.Windows.Forms.Interfaces
{
   public static class ElredorLinearGradientBrushFactory
   {
      public static LinearGradientBrush CreateLinearGradientBrush(Point p1, Point p2, Color color1, Color color2)
      {
         if( p1.Equals( p2 ) )
         {
            return GetSafeLinearBrush( ref color1 );
         }
         return new LinearGradientBrush( p1, p2, color1, color2 );
      }

      public static LinearGradientBrush CreateLinearGradientBrush(PointF p1, PointF p2, Color color1, Color color2)
      {
         if( p1.Equals( p2 ) )
         {
            return GetSafeLinearBrush( ref color1 );
         }
         return new LinearGradientBrush( p1, p2, color1, color2 );
      }

      public static LinearGradientBrush CreateLinearGradientBrush(Rectangle rect, Color color1, Color color2, LinearGradientMode linearGradientMode)
      {
         if( rect.Width == 0 || rect.Height == 0 )
         {
            return GetSafeLinearBrush( ref color1 );
         }
         return new LinearGradientBrush( rect, color1, color2, linearGradientMode );
      }

      /// <summary>
      /// Builds a gradient from (0,0) to (1,0) with color1 at both ends, which paints plain color1.
      /// In the degenerate cases color2 and the gradient mode are not used.
      /// </summary>
      private static LinearGradientBrush GetSafeLinearBrush(ref Color color1)
      {
         Point p2 = Point.Empty;
         p2.Offset( 1, 0 );
         return new LinearGradientBrush( Point.Empty, p2, color1, color1 );
      }
   } 
}
