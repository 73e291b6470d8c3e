namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
    /// Service for providing access to the custom parameter sheets
    /// </summary>
    public interface IElredorCustomParameterSheetService
    {
        /// <summary>
        /// Returns the <see cref="IElredorCustomParameterSheet"/> for a given info object
        /// </summary>
        /// <param name="info">Information object for the custom parameter sheet</param>
        /// <param name="setTheme">Whether to set the theme</param>
        /// <returns>An <see cref="IElredorCustomParameterSheet"/> object that was created</returns>
        IElredorCustomParameterSheet GetCustomParameterSheet(ElredorCustomParameterSheetInfo info, bool setTheme);
    }
}
