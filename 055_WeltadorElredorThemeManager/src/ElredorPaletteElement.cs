using System;
using System.ComponentModel;
using System.Globalization;

namespace Weltador.Elredor.ThemeManager
{
  /// <summary>
  /// A reference to a named entry of the theme palette (for example "Primary"), stored in a theme in
  /// place of a fixed value. The theme manager resolves it against the palette of the current theme.
  /// </summary>
  public abstract class ElredorPaletteElement
  {
    private string name;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="name">Name of the palette entry.</param>
    protected ElredorPaletteElement(string name)
    {
      this.name = name;
    }

    /// <summary>
    /// Gets the name of the palette entry.
    /// </summary>
    public string Name
    {
      get { return name; }
    }

    /// <summary>
    /// The name is the element's text form in the theme XML.
    /// </summary>
    public override string ToString()
    {
      return name;
    }
  }

  /// <summary>
  /// Converts a palette element to and from the palette entry name written in the theme XML.
  /// </summary>
  public class ElredorPaletteElementTypeConverter<T> : TypeConverter where T : ElredorPaletteElement
  {
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
      return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
    }

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
      string name = value as string;
      if (name != null)
      {
        return (T)Activator.CreateInstance(typeof(T), name.Trim());
      }
      return base.ConvertFrom(context, culture, value);
    }
  }
}
