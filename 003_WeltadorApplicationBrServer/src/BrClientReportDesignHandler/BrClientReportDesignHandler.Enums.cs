namespace Weltador.Application.Br.Server.BrClientReportDesignHandler
{
    /// <summary>
    /// Possible actions when passing view variables handling rules
    /// </summary>
    public enum XlrViewHandlingType
    {
        /// <summary>
        /// Standard action
        /// </summary>
        Standard,
        /// <summary>
        /// Use for optional dimensions
        /// </summary>
        UseOptional,
    }
    /// <summary>
    /// Determines aggregation level of writeback
    /// </summary>
    public enum XlrWriteBackAggrLevel
    {
        /// <summary>
        /// Values are merged to one row
        /// </summary>
        Aggregated,
        /// <summary>
        /// Each source value will appear on separate rows
        /// </summary>
        Transaction,
        /// <summary>
        /// Only allowed for COMPANY dimension
        /// </summary>
        All,
    }
    /// <summary>
    /// Gets valid values for writeback category
    /// </summary>
    public enum XlrWriteBackCategory
    {
        /// <summary>
        /// Advanced write back
        /// </summary>
        AdvancedWriteBack,
        /// <summary>
        /// General write back
        /// </summary>
        GeneralWriteBack,
    }
    /// <summary>
    /// Gets valid values for writeback type
    /// </summary>
    public enum XlrWriteBackType
    {
        /// <summary>
        /// No write back
        /// </summary>
        NoWriteBack,
        /// <summary>
        /// Mandatory
        /// </summary>
        Mandatory,
        /// <summary>
        /// Optional
        /// </summary>
        Optional,
        /// <summary>
        /// Key item
        /// </summary>
        KeyItem,
    }
}
