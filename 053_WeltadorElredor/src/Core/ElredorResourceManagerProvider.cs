using System;
using System.Globalization;

namespace Weltador.Elredor.Core
{
    /// <summary>
    /// Gives the resource classes of Weltador assemblies a resource manager whose strings go
    /// through the translation events (context: the resource class, name: the resource name),
    /// with the assembly's own string as default.
    /// </summary>
    public static class ElredorResourceManagerProvider
    {
        public static System.Resources.ResourceManager GetResourceManager(Type resourceType)
        {
            return new ElredorResourceManager(resourceType);
        }

        private class ElredorResourceManager : System.Resources.ResourceManager
        {
            private string context;

            public ElredorResourceManager(Type resourceType)
                : base(resourceType.FullName, resourceType.Assembly)
            {
                context = resourceType.FullName;
            }

            public override string GetString(string name, CultureInfo culture)
            {
                string text = base.GetString(name, culture);
                string translation = ElredorTranslation.GetDisplayName(context, name, text);
                return ElredorString.HasValue(translation) ? translation : text;
            }
        }
    }
}
