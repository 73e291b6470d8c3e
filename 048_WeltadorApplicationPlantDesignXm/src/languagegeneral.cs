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
        /// built-in fallback text.
        /// </summary>
        public ResourceManager GetResources()
        {
            return new ResourceManager(typeof(LanguageGeneral));
        }   
	}
}
