using System.ComponentModel;

namespace Weltador.Elredor.ThemeManager
{
  /// <summary>
  /// Class providing type safe access to the ElredorPaletteFont class.
  /// </summary>
  [TypeConverterAttribute(typeof(ElredorPaletteElementTypeConverter<ElredorPaletteFont>))]
  public class ElredorPaletteFont : ElredorPaletteElement
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="name"></param>
    public ElredorPaletteFont(string name): base(name)
    {
    }
  }
}
