using System.Collections.Generic;

namespace Weltador.Application.PlantDesign.Driver
{
    /// <summary>
    /// Selects which analysis messages produce a notification. The "Only" values limit it to the
    /// named states, and All includes every state.
    /// </summary>
    public enum NotificationOption
    {
        WarningOnly,
        ModifiedOnly,
        NewOnly,
        NewModifiedOnly,
        All
    }
}

/// <summary>
/// Holds column sequence numbers by column name, kept separately for insert and update statements.
/// </summary>
class StatementColumnSequences
{
    /// <summary>
    /// Used for getting seq for insert statement columns purpose.
    /// </summary>
    internal static Dictionary<string, int> dictInsertStatementColumns;
    /// <summary>
    /// Used for getting seq for update statement columns purpose.
    /// </summary>
    internal static Dictionary<string, int> dictUpdateStatementColumns;
}
