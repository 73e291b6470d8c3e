namespace Weltador.Application.Br.Core.Enumerations
{
    /// <summary>
    /// Which cached data a refresh reloads.
    /// </summary>
    public enum RefreshType
    {
        /// <summary>
        /// Selects refresh all
        /// </summary>
        All,
        /// <summary>
        /// Datasource that you're connected with.
        /// </summary>
        InformationSources,
        /// <summary>
        /// Variable for Global Parameters
        /// </summary>
        GlobalVarables,
        /// <summary>
        /// BA Settings Configuration
        /// </summary>
        BASettings
    }
}
