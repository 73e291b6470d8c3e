namespace Weltador.Application.Br.Server.Enumerations
{
    /// <summary>
    /// Create Read Update Delete
    /// </summary>
    public enum CrudEnum
    {
        /// <summary>
        /// Create operation
        /// </summary>
        Create,

        /// <summary>
        /// Read operation
        /// </summary>
        Read,

        /// <summary>
        /// Update operation
        /// </summary>
        Update,

        /// <summary>
        /// Delete operation
        /// </summary>
        Delete,

        /// <summary>
        /// Other operation
        /// </summary>
        Other,
    }
}
