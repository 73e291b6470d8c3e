/// <summary>
/// Definition of customer/internal theme names
/// </summary>
namespace Weltador.Elredor.ThemeManager
{
    public enum ThemeNamesEnum
    {
        /// <summary>
        /// Theme names as listed here, with the WELTADOR member in upper case and the others in
        /// Pascal case.
        /// </summary>
        WELTADOR, Aurora, Glacier, Lavender, Spring, Starlight, Sunset
    }
}
