/// <summary>
/// Specifies the available Resource Types.
/// </summary>
namespace Weltador.Elredor.ThemeManager
{
   public enum ElredorResourceType
   {
      /// <summary>
      /// The comments list the file kinds each member covers.
      /// </summary>
      Bitmap, /* bitmap, dib,png,jpg,gif */
      Icon,/* icon, ico */
      Avi, /* windows media layer, avi,wmv,asf */
      FlashObject, /* SWF File, SWF */
      VectorImage, /* SVG File, svg */
      Unknown
   }
}
