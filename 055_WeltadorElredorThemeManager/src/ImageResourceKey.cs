/*
 * Describes an image resource by key, name and pixel size. It also offers a check for sized
 * entries, a filter for supported paths, and a comparer that orders keys from widest to narrowest.
 */
using System;
using System.Collections.Generic;

namespace Weltador.Elredor.ThemeManager
{
   internal class ImageResourceKey
   {
      public ImageResourceKey( string key, string name, int width, int height )
      {
         Key = key;
         Name = name;
         Width = width;
         Height = height;
      }

      public static readonly IComparer<ImageResourceKey> DescendingComparer = new DescendingComparerImpl();

      public string Key
      {
         get;
         private set;
      }

      public string Name
      {
         get;
         private set;
      }

      public int Width
      {
         get;
         private set;
      }

      public int Height
      {
         get;
         private set;
      }

      public static bool IsKnownImageResource( string path )
      {
         // Only the ending is tested, without regard to case, so "icon.PNG" qualifies.
         return path.EndsWith( "png", StringComparison.OrdinalIgnoreCase );
      }

      public bool HasSize
      {
         get
         {
            // A zero or negative value in either dimension counts as unsized.
            return ( ( Width > 0 ) && ( Height > 0 ) );
         }
      }

      public override string ToString()
      {
         return string.Format( "[{0}] - ({1}x{2})", Key, Width, Height );
      }

      private class DescendingComparerImpl : IComparer<ImageResourceKey>
      {
         public int Compare( ImageResourceKey x, ImageResourceKey y )
         {
            // Subtracting x from y puts wider keys first: with x at width 16 and y at 32 the
            // result is 16, so 32 sorts ahead. Height is ignored.
            return y.Width - x.Width;
         }
      }
   }
}
