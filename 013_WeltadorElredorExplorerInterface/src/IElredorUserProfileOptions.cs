using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Provides read/write methods for user profiles, held by a ElredorUserProfile
   /// object.
   /// </summary>
   /// <remarks>
   /// Wildcard character in entry id should be supported.
   /// </remarks>
   public interface IElredorUserProfileOptions
   {
      #region Options
      /// <summary>
      /// Options regarding record selector column label text collapsment.
      /// True if the column labels are collapsed false if modified.
      /// </summary>
      bool DockedRecordSelectorLabelsCollapsed { get; set; }
      /// <summary>
      /// Options regarding docked record selector hidden columns.
      /// They are kept in a semi-colon separated string, all charachters
      /// not normaly allowed in a column name i.e. ".", "*" etc.
      /// </summary>
      string DockedRecordSelectorHiddenColumns { get; set; }
      /// <summary>
      /// Options regarding toolbar alignment (true = left).
      /// </summary>
      bool FrameworkPageToolbarLeftAligned { get; set; }
      /// <summary>
      /// Options regaring toolbar dynamic highlight.
      /// </summary>
      bool FrameworkPageToolbarAlwaysHighlight { get; set; }
      /// <summary>
      /// Options regarding the retrieval of previous search session upon open.
      /// </summary>
      bool RetrievePreviousSessionOnOpen { get; set; }
      /// <summary>
      /// Options to retrieve or change the mark color of values that the user has change,
      /// but not executed the underlying operation i.e. values in an intermediate record.
      /// </summary>
      Color EditedTextColor { get; set; }
      /// <summary>
      /// Options to retrieve or change the color of read only text fields.
      /// </summary>
      Color ReadOnlyTextColor { get; set; }
      /// <summary>
      /// Options to retrieve the background color of note fields.
      /// </summary>
      Color NotesBackgroundColor { get; set; }
      /// <summary>
      /// Flag to enable/disable Abort option (Focusons, Reports etc)
      /// </summary>
      bool EnableAbortRequest { get; set; }
      #endregion
      #region Methods
      /// <summary>
      /// Formats a double to a currency formatted string depending on the client language and currency format.
      /// </summary>
      /// <param name="value"></param>
      /// <returns></returns>
      string ToCurrencyFormattedString(double value);
      /// <summary>
      /// Applies saved dialog size to the specified application dialog.
      /// </summary>
      /// <param name="form"></param>
      void ApplySavedDialogSize(Form form);
      /// <summary>
      /// Saves the current dialog size in the profile.
      /// </summary>
      /// <param name="form"></param>
      void SaveDialogSize(Form form);
      /// <summary>
      /// Reads a typed value by entry id. Entry ids may contain wildcards.
      /// </summary>
      T GetProfileValue<T>(ElredorProfileEntryId entryId);
      /// <summary>
      /// Writes a typed value; the result tells whether the write was accepted.
      /// </summary>
      bool SetProfileValue<T>(ElredorProfileEntryId entryId, T value);

      /// <summary>
      /// Saves calendar week rule in the profile.
      /// </summary>
      /// <param name="rule">E.g.: "FirstDay" </param>
      void SaveCalendarWeekRule(string rule);

      /// <summary>
      /// Gets calendar week rule from profile.
      /// </summary>
      /// <param name="culture">The specific culture to get the calendar week rule from.</param>
      /// <returns>A CalendarWeekRule if any is saved in the profile for specified culture, else CalendarWeekRule.FirstDay</returns>
      CalendarWeekRule GetCalendarWeekRule(string culture = null);
      #endregion
   }
}
