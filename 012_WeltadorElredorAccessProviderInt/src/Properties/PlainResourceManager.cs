using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Text;

namespace Weltador.Elredor.AccessProvider.Interactive.Properties
{
    /// <summary>
    /// No .resx data exists for this assembly: each text is made from its resource name
    /// ("InvalidUsernamePassword" gives "Invalid username password") and each image is blank.
    /// </summary>
    internal class PlainResourceManager : ResourceManager
    {
        public override string GetString(string name, CultureInfo culture)
        {
            StringBuilder text = new StringBuilder();
            foreach (char c in name.Replace('_', ' '))
            {
                if (char.IsUpper(c) && text.Length > 0 && char.IsLower(text[text.Length - 1]))
                    text.Append(' ').Append(char.ToLowerInvariant(c));
                else
                    text.Append(c);
            }
            return text.ToString();
        }

        public override object GetObject(string name, CultureInfo culture)
        {
            return new Bitmap(16, 16);
        }
    }
}
