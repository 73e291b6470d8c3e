/*
 * Lists the entries of the user profile as an enum whose members carry explicit, contiguous values
 * from 0 to 34, so each member's number is fixed by its declaration and not by its position in the
 * list.
 */
namespace Weltador.Elredor.Explorer.Interfaces
{
  /// <summary>
  /// Identifies the entries of the user profile.
  /// </summary>
  public enum ElredorProfileEntryId
  {
    NotesBackgroundColor = 0,
    ReadOnlyTextColor = 1,
    EditedTextColor = 2,
    FrameworkPageToolbarLeftAligned = 3,
    ShowProgressInformation = 4,
    CurrencyFormat = 5,
    EnableAbortRequest = 6,
    HomePageUrl = 7,
    ShowVerticalGridLines = 8,
    OpenZoomTargetsProfileEntry = 9,
    HideDisabledMenuItems = 10,
    UseServerCallGroupingProfileEntry = 11,
    DateTemplate = 12,
    TimeTemplate = 13,
    DateAndTimeTemplate = 14,
    AutomaticallyAddUsedSearchFileds = 15,
    ShowPreviousSearch = 16,
    DownloadAttachments = 17,
    DownloadNotes = 18,
    DownloadPictures = 19,
    ShowCalendarWeekNumbers = 20,
    ColumnSortMaxRows = 21,
    FindAndReplaceMaxRows = 22,
    OutputChannelMaxRows = 23,
    ShowUserPicture = 24,
    HideOpenInNewInstanceWarning = 25,
    SelectedTheme = 26,
    FrameworkPageToolbarAlwaysHighlight = 27,
    RetrievePreviousSession = 28,
    DockRecordSelectorLocation = 29,
    DockedRecordSelectorHiddenColumns = 30,
    DockedRecordSelectorLabelsCollapsed = 31,
    DownloadLobbyInContext = 32,
    ShowCompanyIndicator = 33,
    /// <summary>
    /// CalendarWeekRules holds the highest value, 34, so a new entry appended after it takes 35 to
    /// keep the numbering contiguous.
    /// </summary>
    CalendarWeekRules = 34
  }
}
