/*
 * Wraps a single-selection MonthCalendar with Today and None buttons in a bottom panel, and keeps
 * its own list of the chosen days in selectedDates. Every user choice (a clicked day, Today, or
 * Return through SendProcessKey) goes through Select. Select compares the new range with
 * selectedDates to see which ends moved, updates the calendar and the list, clears isNull and
 * raises DateSelected. None sets isNull and raises the event without touching the selection, and
 * ReadOnly turns both paths into no-ops. Most other properties pass straight through to the inner
 * calendar, and the control's size follows the calendar's.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Windows.Forms.Interfaces;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// Month calendar with a Today and a None button below it. None marks the date as empty (IsNull);
   /// a chosen day or Today clears it. DateSelected reports the chosen range.
   /// </summary>
   [ToolboxItem(false)]
   public class ElredorMonthCalendar : UserControl, IElredorThemeable
   {
      /// <summary>
      /// Border choices offered by BorderStyle; each maps to exactly one
      /// System.Windows.Forms.BorderStyle value in that setter.
      /// </summary>
      public enum CalendarBorderStyle
      {
         None,
         Flat,
         Fixed3D
      }

      /// <summary>
      /// Signature of DateSelected. When raised from Select, the arguments also tell whether each
      /// end of the range differs from the previous selection.
      /// </summary>
      public delegate void DateRangeEventHandler(object sender, ElredorSelectedDateRangeEventArgs e);

      /// <summary>
      /// Occurs when the user chooses a date, presses Today or None, or commits with Return.
      /// </summary>
      public event DateRangeEventHandler DateSelected;

      private readonly MonthCalendar calendar;
      private readonly Panel buttonPanel;
      internal readonly Button buttonToday;
      internal readonly Button buttonNone;
      /// <summary>
      /// Every day from the last committed start through end, one entry per day. Select, the
      /// read-only restore and the SelectedDates setter treat element 0 and the last element as the
      /// range ends.
      /// </summary>
      private SelectedDateCollection selectedDates = new SelectedDateCollection();
      private CalendarBorderStyle borderStyle = CalendarBorderStyle.Flat;
      private Color scrollButtonColor = Color.Black;
      /// <summary>
      /// Set by None or the IsNull setter, and cleared by every Select that is not blocked by
      /// ReadOnly.
      /// </summary>
      private bool isNull;
      private bool readOnly;
      private bool showNone = true;
      private bool showToday = true;

      public ElredorMonthCalendar()
      {
         calendar = new MonthCalendar();
         // One day at a time unless MaxSelectionCount raises it.
         calendar.MaxSelectionCount = 1;
         // The built-in today label is hidden; the Today button below takes its place.
         calendar.ShowToday = false;
         calendar.Dock = DockStyle.Fill;
         calendar.DateSelected += new System.Windows.Forms.DateRangeEventHandler(calendar_DateSelected);
         // Keys, focus loss and double clicks in the inner calendar are re-raised as this
         // control's own events.
         calendar.KeyDown += delegate (object s, KeyEventArgs e) { OnKeyDown(e); };
         // Reported only when focus has left the whole control, so moving from the calendar to
         // Today or None does not count as losing focus.
         calendar.LostFocus += delegate (object s, EventArgs e) { if (!ContainsFocus) OnLostFocus(e); };
         calendar.MouseDoubleClick += delegate (object s, MouseEventArgs e) { OnMouseDoubleClick(e); };

         buttonToday = new Button();
         buttonToday.Text = "Today";
         buttonToday.FlatStyle = FlatStyle.Flat;
         buttonToday.Dock = DockStyle.Left;
         buttonToday.Click += new EventHandler(buttonToday_Click);

         buttonNone = new Button();
         buttonNone.Text = "None";
         buttonNone.FlatStyle = FlatStyle.Flat;
         buttonNone.Dock = DockStyle.Right;
         buttonNone.Click += new EventHandler(buttonNone_Click);

         buttonPanel = new Panel();
         buttonPanel.Dock = DockStyle.Bottom;
         // The panel is one button high; the two buttons dock to its left and right edges.
         buttonPanel.Height = buttonToday.Height;
         buttonPanel.Controls.Add(buttonToday);
         buttonPanel.Controls.Add(buttonNone);

         Controls.Add(calendar);
         Controls.Add(buttonPanel);
         // Starting size is the calendar's preferred size plus the button strip.
         Size = new Size(calendar.PreferredSize.Width, calendar.PreferredSize.Height + buttonPanel.Height);
         // The calendar sizes itself to whole months (a new font changes it); the control follows it.
         calendar.SizeChanged += delegate (object s, EventArgs e) { ClientSize = new Size(calendar.Width, calendar.Height + buttonPanel.Height); };
      }

      // The size it has (the drop-down's host lays the control out at its preferred size).
      public override Size GetPreferredSize(Size proposedSize)
      {
         return Size;
      }

      private void calendar_DateSelected(object sender, DateRangeEventArgs e)
      {
         // A day picked in the calendar takes the same path as Today and Return.
         Select(e.Start, e.End);
      }

      /// <summary>
      /// Selects the range as the user's choice: clears IsNull and raises DateSelected. Ignored when
      /// read only.
      /// </summary>
      private void Select(DateTime start, DateTime end)
      {
         // In read-only mode the calendar may already show the clicked day, so the last committed
         // range is pushed back onto it. If nothing was ever committed, the calendar keeps the
         // click.
         if (readOnly)
         {
            // Put the previous selection back.
            if (selectedDates.Count > 0)
               calendar.SetSelectionRange(selectedDates[0], selectedDates[selectedDates.Count - 1]);
            return;
         }
         // Each end counts as changed when it differs from the stored list, or when the list is
         // empty. Example: stored {5th}; picking the 5th gives false/false, picking the 6th gives
         // true/true.
         bool startChanged = start.Date != calendar.SelectionStart.Date || selectedDates.Count == 0 || selectedDates[0] != start.Date;
         bool endChanged = selectedDates.Count == 0 || selectedDates[selectedDates.Count - 1] != end.Date;
         // Needed for Today, whose date the calendar has not selected itself.
         calendar.SetSelectionRange(start, end);
         SetSelectedDates(start.Date, end.Date);
         isNull = false;
         OnDateSelected(new ElredorSelectedDateRangeEventArgs(start.Date, end.Date, startChanged, endChanged));
      }

      private void SetSelectedDates(DateTime start, DateTime end)
      {
         selectedDates.Clear();
         // Inclusive loop: 3rd to 5th stores three entries. A start later than the end leaves the
         // list empty.
         for (DateTime d = start; d <= end; d = d.AddDays(1))
            selectedDates.Add(d);
      }

      protected virtual void OnDateSelected(ElredorSelectedDateRangeEventArgs e)
      {
         // No subscribers means nothing happens.
         if (DateSelected != null)
            DateSelected(this, e);
      }

      private void buttonToday_Click(object sender, EventArgs e)
      {
         // Goes through Select, so ReadOnly blocks it and it clears IsNull like a picked day.
         Select(TodayDate.Date, TodayDate.Date);
      }

      private void buttonNone_Click(object sender, EventArgs e)
      {
         if (readOnly)
            return;
         isNull = true;
         // The selection is left as it was and the event still carries the calendar's current
         // range. Listeners tell None apart from a real choice by IsNull.
         OnDateSelected(new ElredorSelectedDateRangeEventArgs(calendar.SelectionStart, calendar.SelectionEnd));
      }

      /// <summary>
      /// Handles a key as if it had been pressed in the calendar; Return commits the current selection.
      /// </summary>
      public void SendProcessKey(Keys keyData)
      {
         // Return re-commits whatever the calendar shows, with the change flags worked out as for
         // a click.
         if (keyData == Keys.Return)
         {
            Select(calendar.SelectionStart, calendar.SelectionEnd);
         }
         else
         {
            // Any other key goes through the control's command-key processing with a blank
            // message.
            Message m = new Message();
            ProcessCmdKey(ref m, keyData);
         }
      }

      public void SetTheme()
      {
         // Each theme lookup falls back to the colour the calendar already has.
         calendar.TitleBackColor = ElredorThemeManager.GetColor("ElredorMonthCalendar", "TitleBackColor", calendar.TitleBackColor);
         calendar.TitleForeColor = ElredorThemeManager.GetColor("ElredorMonthCalendar", "TitleForeColor", calendar.TitleForeColor);
      }

      [DefaultValue(false)]
      public bool IsNull
      {
         get { return isNull; }
         // Only the flag changes; the calendar and selectedDates are not touched.
         set { isNull = value; }
      }

      [DefaultValue(false)]
      public bool ReadOnly
      {
         get { return readOnly; }
         set { readOnly = value; }
      }

      [DefaultValue(CalendarBorderStyle.Flat)]
      public new CalendarBorderStyle BorderStyle
      {
         get { return borderStyle; }
         set
         {
            borderStyle = value;
            // None becomes None, Flat becomes FixedSingle, and Fixed3D stays Fixed3D.
            base.BorderStyle = value == CalendarBorderStyle.None ? System.Windows.Forms.BorderStyle.None
               : value == CalendarBorderStyle.Flat ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.Fixed3D;
         }
      }

      public DateTime[] AnnuallyBoldedDates
      {
         get { return calendar.AnnuallyBoldedDates; }
         set { calendar.AnnuallyBoldedDates = value; }
      }

      public DateTime[] BoldedDates
      {
         get { return calendar.BoldedDates; }
         set { calendar.BoldedDates = value; }
      }

      public DateTime[] MonthlyBoldedDates
      {
         get { return calendar.MonthlyBoldedDates; }
         set { calendar.MonthlyBoldedDates = value; }
      }

      public DateTime MinDate
      {
         get { return calendar.MinDate; }
         set { calendar.MinDate = value; }
      }

      public DateTime MaxDate
      {
         get { return calendar.MaxDate; }
         set { calendar.MaxDate = value; }
      }

      [DefaultValue(1)]
      public int MaxSelectionCount
      {
         get { return calendar.MaxSelectionCount; }
         set { calendar.MaxSelectionCount = value; }
      }

      public Color ScrollButtonColor
      {
         get { return scrollButtonColor; }
         set { scrollButtonColor = value; }
      }

      public Color TitleForeColor
      {
         get { return calendar.TitleForeColor; }
         set { calendar.TitleForeColor = value; }
      }

      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public SelectedDateCollection SelectedDates
      {
         get { return selectedDates; }
         set
         {
            // Null is replaced by an empty collection. A non-empty list moves the calendar to its
            // first and last days, while an empty one leaves the calendar's selection as it is.
            selectedDates = value ?? new SelectedDateCollection();
            if (selectedDates.Count > 0)
               calendar.SetSelectionRange(selectedDates[0], selectedDates[selectedDates.Count - 1]);
         }
      }

      public DateTime SelectionStart
      {
         get { return calendar.SelectionStart; }
         set { calendar.SelectionStart = value; }
      }

      public DateTime SelectionEnd
      {
         get { return calendar.SelectionEnd; }
         set { calendar.SelectionEnd = value; }
      }

      [DefaultValue(true)]
      public bool ShowNone
      {
         get { return showNone; }
         set { showNone = value; buttonNone.Visible = value; }
      }

      [DefaultValue(true)]
      public bool ShowToday
      {
         get { return showToday; }
         set { showToday = value; buttonToday.Visible = value; }
      }

      [DefaultValue(false)]
      public bool ShowWeekNumbers
      {
         get { return calendar.ShowWeekNumbers; }
         set { calendar.ShowWeekNumbers = value; }
      }

      public DateTime TodayDate
      {
         get { return calendar.TodayDate; }
         set { calendar.TodayDate = value; }
      }

      public new bool Focused
      {
         // True while the control itself or any child (calendar or button) has focus.
         get { return base.Focused || ContainsFocus; }
      }

      public new bool Focus()
      {
         // Focus goes into the inner calendar, and its result is returned.
         return calendar.Focus();
      }
   }
}
