/*
 * Pairs an image key's stored pixel size with the size it is to be drawn at. It copies the source
 * key's fields and reports whether both dimensions differ.
 */
namespace Weltador.Elredor.ThemeManager
{
   internal class DPIMatchedImageResourceKey : ImageResourceKey
   {
      public DPIMatchedImageResourceKey( ImageResourceKey source, float renderWidth, float renderHeight )
         : this( source.Key, source.Name, source.Width, source.Height, renderWidth, renderHeight )
      {
      }

      public DPIMatchedImageResourceKey( string key, string name, int width, int height, float renderWidth, float renderHeight )
         : base( key, name, width, height )
      {
         RenderWidth = renderWidth;
         RenderHeight = renderHeight;
      }

      public float RenderWidth
      {
         get;
         private set;
      }

      public float RenderHeight
      {
         get;
         private set;
      }

      public bool ShouldScale
      {
         get
         {
            // Both dimensions must differ. A 16x16 image rendered at 20x20 gives true, but
            // rendered at 16x20 it gives false because the widths match.
            return ( ( Width != RenderWidth ) && ( Height != RenderHeight ) );
         }
      }

      public override string ToString()
      {
         return string.Format( "({0}x{1}) - [{2}] - Render at: ({3}x{4})", Width, Height, Key, RenderWidth, RenderHeight );
      }
   }
}
