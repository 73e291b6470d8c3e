using System.ComponentModel;

namespace Weltador.Elredor.ThemeManager
{
  /// <summary>
  /// Class providing type safe access to the ElredorPaletteColor class.
  /// </summary>
  [TypeConverterAttribute(typeof(ElredorPaletteElementTypeConverter<ElredorPaletteColor>))]
  public class ElredorPaletteColor : ElredorPaletteElement
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="name"></param>
    public ElredorPaletteColor(string name) : base(name)
    {
    }

  }
}
