/*
 * Supplies the grid's default fonts and converts between a Font and its invariant string form,
 * using the Font type's registered converter. Each standard font property parses a fixed invariant
 * string, so every read creates a new Font. The TypeConverter attribute routes name lookups to
 * FontConverterEx, which caches one instance per property.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    [TypeConverter(typeof(FontConverterEx))]
    public struct FontEx
    {
        /// <summary>
        /// Converts a string into a Font.
        /// </summary>
        /// <param name="font">The font to convert.</param>
        /// <returns>The converted Font.</returns>
        public static Font ToFont(string font)
        {
            // Parsing uses the invariant culture, so a string like "Tahoma, 8.25pt, style=Bold"
            // reads the same on any machine; ToString produces strings in that same form.
            Font stdFont = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString(font);
            return stdFont;
        }

        /// <summary>
        /// Converts a Font into a string.
        /// </summary>
        /// <param name="font">The font to convert.</param>
        /// <returns>The converted string.</returns>
        public static string ToString(Font font)
        {
            return TypeDescriptor.GetConverter(typeof(Font)).ConvertToInvariantString(font);
        }

        public static Font MenuFont
        {
            get
            {
                return SystemInformation.MenuFont;
            }
        }
        public static Font StandardFont
        {
            get
            {
                // 8.25pt with no style gives regular Tahoma; StandardBoldFont adds style=Bold at
                // the same size, and StandardPrintTitleFont uses bold at 10pt.
                Font stdFont = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString("Tahoma, 8.25pt");
                return stdFont;
            }
        }

        public static Font StandardBoldFont
        {
            get
            {
                Font stdBoldFont = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString("Tahoma, 8.25pt, style=Bold");
                return stdBoldFont;
            }
        }

        public static Font StandardPrintTitleFont
        {
            get
            {
                Font printTitleFont = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString("Tahoma, 10pt, style=Bold");
                return printTitleFont;
            }
        }
    }
}
