// Plainest form of the missing Resources.resx: no resource data ships with this part, so every string resource is
// looked up as its own name.
namespace Weltador.Application.Br.Bres.Ooxml.OoxmlAddin.Properties
{
    using System.Globalization;
    using System.Resources;

    internal class NameResourceManager : ResourceManager
    {
        public override string GetString(string name)
        {
            return name;
        }

        public override string GetString(string name, CultureInfo culture)
        {
            return name;
        }
    }
}
