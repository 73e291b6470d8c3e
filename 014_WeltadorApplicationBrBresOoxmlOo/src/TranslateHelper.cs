/*
 * Maps the name of an EnabledSourceType value to a fixed label: OnLine and DataMart keep their
 * names, Backup becomes "Default", and any other string gives null.
 */
namespace Weltador.Application.Br.Bres.Ooxml.OoxmlAddin
{
    using Weltador.Application.Br.Core.Enumerations;
    using Weltador.Application.Br.Util;

    public class TranslateHelper : ITranslateHelper
    {
        public string GetTranslatedUsedSourceType(string enumSourceType)
        {
            // Equals is called on the argument, so a null input throws instead of returning null.
            if (enumSourceType.Equals(EnabledSourceType.OnLine.ToString()))
            {
                return "OnLine";
            }
            else if (enumSourceType.Equals(EnabledSourceType.DataMart.ToString()))
            {
                return "DataMart";
            }
            else if (enumSourceType.Equals(EnabledSourceType.Backup.ToString()))
            {
                return "Default";
            }

            return null;
        }
    }
}
