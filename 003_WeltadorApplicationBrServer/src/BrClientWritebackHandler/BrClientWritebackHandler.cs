namespace Weltador.Application.Br.Server.BrClientWritebackHandler
{
    /// <summary>
    /// ElredorBoolean is an enumeration class that defines WELTADOR's true or false values
    /// </summary>
    public enum ElredorBoolean
    {
        /// <summary>
        /// False
        /// </summary>
        False,
        /// <summary>
        /// True
        /// </summary>
        True,
    }
    /// <summary>
    /// XlrWriteBackStatus is an enumeration class that defines valid values for write back status
    /// </summary>
    public enum XlrWriteBackStatus
    {
        /// <summary>
        /// Posted
        /// </summary>
        Posted,
        /// <summary>
        /// Processed
        /// </summary>
        Processed,
        /// <summary>
        /// Processed With Error
        /// </summary>
        ProcessedWithError,
    }
}
