using System.Resources;

namespace Weltador.Application.PlantDesign.XmlLocalization
{
	/// <summary>
	/// General language class.
	/// </summary>
	public class LanguageGeneral
    {
        public LanguageGeneral()
        { 
        }

        /// <summary>
        /// Builds a manager over the resources embedded under this type's name, used as the
        /// built-in fallback text. Keys are looked up ignoring case: enumerations hold names that
        /// differ only in case (Class and CLASS, Imported and IMPORTED), and compiled resources
        /// keep one text for each such pair.
        /// </summary>
        public ResourceManager GetResources()
        {
            return new ResourceManager(typeof(LanguageGeneral)) { IgnoreCase = true };
        }   
	}
}
