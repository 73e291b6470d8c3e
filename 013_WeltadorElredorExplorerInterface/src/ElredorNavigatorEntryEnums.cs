using System;

namespace Weltador.Elredor.Explorer.Interfaces
{
  /// <summary>
  /// Where a navigator entry is inserted.
  /// </summary>
  public enum ElredorNavigatorEntryInsertPosition
  {
    /// <summary>
    /// Gives the side of the reference entry where a new entry goes.
    /// </summary>
    Before = 0,
    After = 1
  }

  /// <summary>
  /// How navigator entries are matched.
  /// </summary>
  public enum ElredorNavigatorEntryMatchType
  {
    Exact = 0,
    Partial = 1,
    Base = 2,
    /// <summary>
    /// TryAll tries every match mode.
    /// </summary>
    TryAll = 3
  }

  /// <summary>
  /// Types of navigator entries.
  /// </summary>
  public enum ElredorNavigatorEntryType
  {
    /// <summary>
    /// This is kept so stored value 0 still maps to a member.
    /// </summary>
    [Obsolete]
    None = 0,
    StartProgram = 1,
    ProcessModel = 2,
    Report = 3,
    /// <summary>
    /// This is kept for stored values; numbers must not shift.
    /// </summary>
    [Obsolete]
    ExecuteSAL = 4,
    ScheduledTask = 5,
    Task = 6,
    Url = 7,
    DialogBox = 8,
    FormWindow = 9,
    TableWindow = 10,
    CustomFormWindow = 11,
    CustomTableWindow = 12,
    QuickReport = 13,
    Feature = 14,
    Explore = 15,
    Folder = 16,
    Selection = 17,
    SavedSearch = 18
  }
}
