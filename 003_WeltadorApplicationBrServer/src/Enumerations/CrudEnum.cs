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

        /// <summary>
        /// Read through a modifier projection
        /// </summary>
        ReadModifier,

        /// <summary>
        /// Get through a modifier projection
        /// </summary>
        GetModifier,

        /// <summary>
        /// Create through a modifier projection
        /// </summary>
        CreateModifier,

        /// <summary>
        /// Update through a modifier projection
        /// </summary>
        UpdateModifier,

        /// <summary>
        /// Update of a stream property
        /// </summary>
        UpdateStream,

        /// <summary>
        /// Execution of a function
        /// </summary>
        ExecuteFunction,

        /// <summary>
        /// Custom operation
        /// </summary>
        Custom,

        /// <summary>
        /// Query operation
        /// </summary>
        Query,

        /// <summary>
        /// Save operation
        /// </summary>
        Save,
    }
}
