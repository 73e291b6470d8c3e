/*
 * Provides a ToolStripDropDown that hosts a month calendar and, when built with the format
 * "DateTime", a time clock placed below the calendar inside one container control. The constructor
 * builds the calendar, adds the clock and container when needed, then wires handlers that Dispose
 * later removes. A date picked in the calendar is stored in SelectedDate and SelectedDateIsNull
 * and raises DateChanged, and a clock selection raises TimeChanged. AutoClose is off, so the
 * drop-down closes only through its focus, key, double-click and None-button handlers. A second
 * drop-down lists times at a fixed interval and commits the chosen entry on click or Return.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Weltador.Elredor.Windows.Forms.CommonControls.MonthCalendar;
using Weltador.Elredor.Core;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.ThemeManager;

namespace Weltador.Elredor.Windows.Forms
{
    public partial class ElredorMonthCalendarDropDown : ToolStripDropDown
    {
        #region Events

        /// <summary>
        /// Raised after SelectedDate and SelectedDateIsNull have been updated from the calendar,
        /// with this drop-down as sender.
        /// </summary>
        public event EventHandler DateChanged;
        /// <summary>
        /// The sender is the clock, not this drop-down; raised on a clock selection and on Return
        /// pressed outside the calendar.
        /// </summary>
        public event EventHandler TimeChanged;

        #endregion

        #region Class Member Declarations

        private string currentDate;
        private bool selectedDateIsNull;
        private Container components;
        /// <summary>
        /// Written only by the calendar's DateSelected handler; SetCurrentDate moves the calendar
        /// selection but leaves this field alone.
        /// </summary>
        private DateTime selectedDate;
        private DateTime minDate;
        /// <summary>
        /// Hosts the bare calendar in date-only mode, or the calendar-plus-clock container in
        /// "DateTime" mode.
        /// </summary>
        private ToolStripControlHost monthCalendarHost;
        private ElredorMonthCalendar elredorMonthCalendar1;
        /// <summary>
        /// Stays null unless the format is "DateTime"; Dispose, BindEvents, ProcessCmdKey and the
        /// Opened handler test for that.
        /// </summary>
        private ElredorTimeClock elredorTimeClock1;
        /// <summary>
        /// Empty by default, so the parameterless constructor takes the date-only branches in
        /// InitializeMonthCalendar.
        /// </summary>
        private string format=string.Empty;
        private DateTime maxDate;


        CustomControl CompositeControl;
        #endregion

        #region constructortr

        
        /// <summary>
        /// format must be set before InitializeMonthCalendar, which uses it to decide whether to
        /// host the calendar alone. The clock must exist before InitializeDropdown sizes the
        /// container and before BindEvents, so that its handlers get wired. Only the exact,
        /// case-sensitive string "DateTime" adds the clock.
        /// </summary>
        public ElredorMonthCalendarDropDown(string getFormat) 
        {
            this.format = getFormat;
            InitializeComponent();
            InitializeMonthCalendar();
            if (format == "DateTime")
            {
                InitializeClock();
                InitializeDropdown();
            }
            BindEvents();
        }

        public ElredorMonthCalendarDropDown()
        {
            InitializeComponent();
            InitializeMonthCalendar();
            BindEvents();

        }

        #endregion
        #region Member functions

        /// <summary>
        /// Removes the same handlers BindEvents attached; new delegate instances still match
        /// because delegate equality compares target and method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                elredorMonthCalendar1.DateSelected -= new ElredorMonthCalendar.DateRangeEventHandler(elredorMonthCalendar1_DateSelected);
                elredorMonthCalendar1.KeyDown -= new KeyEventHandler(elredorMonthCalendar1_KeyDown);
                elredorMonthCalendar1.buttonNone.Click -= new EventHandler(buttonNone_Click);
                elredorMonthCalendar1.buttonToday.Click -= new EventHandler(buttonToday_Click);
                elredorMonthCalendar1.buttonNone.KeyDown -= new KeyEventHandler(buttonNone_KeyDown);
                elredorMonthCalendar1.buttonToday.KeyDown -= new KeyEventHandler(buttonToday_KeyDown);
                elredorMonthCalendar1.LostFocus -= new EventHandler(elredorMonthCalendar1_LostFocus);
                elredorMonthCalendar1.MouseDoubleClick -= new MouseEventHandler(elredorMonthCalendar1_MouseDoubleClick);

                if (elredorTimeClock1 != null)
                {
                    elredorTimeClock1.TimeSelected -= new ElredorTimeClock.EventHandler(elredorTimeClock1_TimeSelected);
                    elredorTimeClock1.PickerLostFocus -= new ElredorTimeClock.EventHandler(elredorTimeClock1_PickerLostFocus);
                    elredorTimeClock1.LostFocus -= new EventHandler(elredorTimeClock1_LostFocus);
                    elredorTimeClock1.Click -= new EventHandler(elredorTimeClock1_Click);
                    elredorTimeClock1.MouseDoubleClick -= new MouseEventHandler(elredorTimeClock1_MouseDoubleClick);
                    elredorTimeClock1.PickerKeyDown -= new KeyEventHandler(elredorTimeClock1_PickerKeyDown);
                }

                if (components != null)
                {

                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        internal string CurrentDate
        {
            get { return currentDate; }
            set { currentDate = value; }
        }

        public SelectedDateCollection SelectedDates
        {
            get { return elredorMonthCalendar1.SelectedDates; }
            set {  elredorMonthCalendar1.SelectedDates=value; }
        }

        public DateTime SelectedDate
        {
            get { return selectedDate; }
            set { selectedDate = value; }
        }

        internal System.Drawing.Font MonthCalendarFont
        {
            get { return elredorMonthCalendar1.Font; }
            set { elredorMonthCalendar1.Font = value; }
        }

        public bool SelectedDateIsNull
        {
            get { return selectedDateIsNull; }
            set { selectedDateIsNull = value; }
        }

        public DateTime MinDate
        {
            get { return minDate; }
            // In a chained assignment the field receives value itself, not a re-read of the
            // calendar's property.
            set { minDate = elredorMonthCalendar1.MinDate = value; }
        }

        public DateTime MaxDate
        {
            get { return maxDate; }
            set { maxDate = elredorMonthCalendar1.MaxDate = value; }
        }

        public bool ReadOnly
        {
            get { return elredorMonthCalendar1.ReadOnly; }
            set { elredorMonthCalendar1.ReadOnly = value; }
        }
        /// <summary>
        /// The theme is applied before showing, and pending window messages are processed before
        /// the call returns.
        /// </summary>
        public void ShowMonthCalendar(Control parent, int x, int y)
        {
            elredorMonthCalendar1.SetTheme();
            base.Show(parent, x, y);
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Aligns the drop-down's right edge with the parent's client width and places it at the
        /// parent's bottom; e.g. parent 200 wide and drop-down 145 wide gives x = 55.
        /// </summary>
        public void ShowMonthCalendar(Control parent)
        {
            ShowMonthCalendar(parent, parent.DisplayRectangle.Width - DisplayRectangle.Width, parent.DisplayRectangle.Bottom);
        }

        /// <summary>
        /// DBNull selects today. Any other value is cast to DateTime, so null or a non-DateTime
        /// object throws. Start and end are set equal, giving a one-day selection.
        /// </summary>
        public void SetCurrentDate(Object dt)
        {
            if (dt != DBNull.Value)
            {
                elredorMonthCalendar1.SelectionStart = (DateTime)dt;
                elredorMonthCalendar1.SelectionEnd = (DateTime)dt;
            }
            else
            {
                elredorMonthCalendar1.SelectionStart = DateTime.Today.Date;
                elredorMonthCalendar1.SelectionEnd = DateTime.Today.Date;
            }
        }
       
        /// <summary>
        /// Needs "DateTime" mode, because the clock is null otherwise.
        /// </summary>
        public void SetCurrentTime(System.TimeSpan ts)
        {
            elredorTimeClock1.SelectedTime = ts;
        }

        /// <summary>
        /// Pushes the time only while the calendar has focus. The date part is always today, and
        /// only the hours, minutes and seconds of ts are used; a 26:30:00 span has Hours 2, so it
        /// becomes 02:30 today.
        /// </summary>
        public void UpdateCurrentTime(System.TimeSpan ts)
        {
            if (elredorMonthCalendar1.Focused)
            {
                DateTime dt ;
                dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, ts.Hours, ts.Minutes, ts.Seconds);
                elredorTimeClock1.UpdateTime(dt);
            }
            
        }
        
        public bool ShowWeekNumbers
        {
            get{ return elredorMonthCalendar1.ShowWeekNumbers;}
            set { elredorMonthCalendar1.ShowWeekNumbers = value; }

        }

        /// <summary>
        /// The clock handlers are attached only if the clock already exists, so this must run after
        /// InitializeClock.
        /// </summary>
        private void BindEvents()
        {
            elredorMonthCalendar1.DateSelected  += new ElredorMonthCalendar.DateRangeEventHandler(elredorMonthCalendar1_DateSelected);
            elredorMonthCalendar1.KeyDown += new KeyEventHandler(elredorMonthCalendar1_KeyDown);
            elredorMonthCalendar1.buttonNone.Click += new EventHandler(buttonNone_Click);
            elredorMonthCalendar1.buttonToday.Click += new EventHandler(buttonToday_Click);
            elredorMonthCalendar1.buttonNone.KeyDown += new KeyEventHandler(buttonNone_KeyDown);
            elredorMonthCalendar1.buttonToday.KeyDown += new KeyEventHandler(buttonToday_KeyDown);
            elredorMonthCalendar1.LostFocus += new EventHandler(elredorMonthCalendar1_LostFocus);
            elredorMonthCalendar1.MouseDoubleClick += new MouseEventHandler(elredorMonthCalendar1_MouseDoubleClick);
            
            if (elredorTimeClock1 != null)
            {
                elredorTimeClock1.TimeSelected += new ElredorTimeClock.EventHandler(elredorTimeClock1_TimeSelected);
                elredorTimeClock1.PickerLostFocus += new ElredorTimeClock.EventHandler(elredorTimeClock1_PickerLostFocus);
                elredorTimeClock1.LostFocus += new EventHandler(elredorTimeClock1_LostFocus);
                elredorTimeClock1.Click += new EventHandler(elredorTimeClock1_Click);
                elredorTimeClock1.MouseDoubleClick += new MouseEventHandler(elredorTimeClock1_MouseDoubleClick);
                elredorTimeClock1.PickerKeyDown += new KeyEventHandler(elredorTimeClock1_PickerKeyDown);

            }
        }

        /// <summary>
        /// Sizes the container to the calendar's width and to the calendar height plus the clock
        /// height, with the calendar at the top and the clock directly below it. For example, a
        /// 145×135 calendar and a 40-high clock give 145×175. Tab order is calendar, then clock.
        /// </summary>
        private void InitializeDropdown()
        {
            /*
             * ArrangeCompositeControl 
             *  elredorMonthCalendar1 Top
             *  elredorTimeClock1 Top - elredorMonthCalendar1.Height
             * Toolstrip height - elredorMonthCalendar1.Height + elredorTimeClock1.Height
             *  */
            CompositeControl = new CustomControl(elredorMonthCalendar1.Width, elredorMonthCalendar1.Height + elredorTimeClock1.Height);
            elredorMonthCalendar1.Location = new System.Drawing.Point(0, 0);
            elredorTimeClock1.Location = new System.Drawing.Point(0, elredorMonthCalendar1.Height);
            elredorMonthCalendar1.TabIndex = 1;
            elredorTimeClock1.TabIndex = 2;
            CompositeControl.Controls.Add(elredorMonthCalendar1);
            CompositeControl.Controls.Add(elredorTimeClock1);
            monthCalendarHost = new ToolStripControlHost(CompositeControl);
            monthCalendarHost.Margin = new Padding(0);
            Items.Add(monthCalendarHost);
            this.Size = new System.Drawing.Size(monthCalendarHost.Width, monthCalendarHost.Height);
            // With AutoClose off, closing depends on the focus, key and click handlers of this
            // class.
            this.AutoClose = false;

        }

        private void InitializeClock()
        {
            elredorTimeClock1 = new ElredorTimeClock();

        }
        /// <summary>
        /// Sets up a one-day calendar that starts on today, with None and Today buttons and empty
        /// bold-date lists.
        /// </summary>
        private void InitializeMonthCalendar()
        {
            elredorMonthCalendar1 = new ElredorMonthCalendar();
            elredorMonthCalendar1.AnnuallyBoldedDates = new DateTime[0];
            elredorMonthCalendar1.BoldedDates = new DateTime[0];
            elredorMonthCalendar1.BorderStyle = ElredorMonthCalendar.CalendarBorderStyle.Flat;
            elredorMonthCalendar1.IsNull = false;
            elredorMonthCalendar1.Location = new System.Drawing.Point(0, 0);
            elredorMonthCalendar1.MaxSelectionCount = 1;
            elredorMonthCalendar1.MonthlyBoldedDates = new DateTime[0];
            elredorMonthCalendar1.Name = "elredorMonthCalendar1";
            elredorMonthCalendar1.ScrollButtonColor = System.Drawing.Color.FromArgb(0, 0, 0);
            elredorMonthCalendar1.SelectedDates.Add(System.DateTime.Today);
            elredorMonthCalendar1.SelectionEnd = System.DateTime.Today;
            elredorMonthCalendar1.SelectionStart = System.DateTime.Today;
            elredorMonthCalendar1.ShowNone = true;
            elredorMonthCalendar1.ShowToday = true;
            // The 145×135 base size goes through the DPI scaling helper so that the calendar grows
            // with the display scale.
            elredorMonthCalendar1.Size = new System.Drawing.Size(ElredorDPIUtilities.Scale(145),ElredorDPIUtilities.Scale(135));
            elredorMonthCalendar1.TabIndex = 0;
            elredorMonthCalendar1.TitleForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            elredorMonthCalendar1.TodayDate = System.DateTime.Today;
            elredorMonthCalendar1.MaxSelectionCount = 1;
            // In date-only mode the calendar is hosted directly; in "DateTime" mode
            // InitializeDropdown builds the host around the container instead.
            if (format != "DateTime")
            {
                monthCalendarHost = new ToolStripControlHost(elredorMonthCalendar1);
                monthCalendarHost.Margin = new Padding(0);
            }
            
            // The week-number setting is read from the profile only when both the application and
            // its profile exist, with false as the default value; otherwise the calendar keeps its
            // own setting.
            if(IElredorApplication.ElredorApplication != null && IElredorApplication.ElredorApplication.Profile != null)
                this.ShowWeekNumbers = (bool)IElredorApplication.ElredorApplication.Profile.GetValue(IElredorApplication.ElredorApplication.Profile.GetGeneralSection("Regional Settings"), "Show Calendar Week Numbers", typeof(bool), false);
            

            // Copies the calendar's state into the wrapper; the MinDate and MaxDate setters write
            // the same values back to the calendar.
            SelectedDateIsNull = elredorMonthCalendar1.IsNull;
            MinDate = elredorMonthCalendar1.MinDate;
            MaxDate = elredorMonthCalendar1.MaxDate;

            // Adding the host and sizing happen here only in date-only mode; InitializeDropdown
            // does both for "DateTime" mode.
            if (format != "DateTime")
            {
                Items.Add(monthCalendarHost);
                this.Size = new System.Drawing.Size(monthCalendarHost.Width, monthCalendarHost.Height);
                this.AutoClose = false;
            }
        }

        /// <summary>
        /// Only returns focus to the calendar; any change of selection made by the Today button is
        /// left to the calendar.
        /// </summary>
        private void buttonToday_Click(object sender, EventArgs e)
        {
            elredorMonthCalendar1.Focus();
            
        }

        /// <summary>
        /// Closes without touching SelectedDate; the null state is read from the calendar's IsNull
        /// in the DateSelected handler.
        /// </summary>
        private void buttonNone_Click(object sender, EventArgs e)
        {
            this.Close();

        }

        /// <summary>
        /// The ContainsFocus check keeps the drop-down open when focus moves between the calendar
        /// and the clock inside it.
        /// </summary>
        private void elredorMonthCalendar1_LostFocus(object sender, EventArgs e)
        {
            if (!this.ContainsFocus)
            {
                Close();
            }
        }

        private void elredorTimeClock1_Click(object sender, EventArgs e)
        {
            elredorTimeClock1.Focus();
            
        }

        /// <summary>
        /// Applies the same rule as the calendar: the drop-down closes only when focus has left all
        /// of it.
        /// </summary>
        private void elredorTimeClock1_PickerLostFocus(object sender, EventArgs e)
        {
             if(!this.ContainsFocus && this != null)
             {
                 this.Close();
             }
        }

        private void elredorTimeClock1_LostFocus(object sender, EventArgs e)
        {
            if (!this.ContainsFocus)
            {
                Close();
            }
        }

        /// <summary>
        /// IsNull is read before the event is raised, so subscribers see the state and the start
        /// date together.
        /// </summary>
        private void elredorMonthCalendar1_DateSelected(object sender, ElredorSelectedDateRangeEventArgs e)
        {
            SelectedDateIsNull = elredorMonthCalendar1.IsNull;
            SelectedDate = e.Start;
            if (DateChanged != null)
                DateChanged(this, EventArgs.Empty);
        }

        private void elredorTimeClock1_TimeSelected(object sender, EventArgs e)
        {
            if (TimeChanged != null)
                TimeChanged(elredorTimeClock1, EventArgs.Empty);
        }

        /// <summary>
        /// Only double-clicks more than 18 scaled pixels below the drop-down's top close it;
        /// double-clicks in the strip above leave it open.
        /// </summary>
        private void elredorMonthCalendar1_MouseDoubleClick(object sender, EventArgs e)
        {
            if (this.PointToClient(System.Windows.Forms.Cursor.Position).Y > ElredorDPIUtilities.Scale(18))
                Close();
        }
        
        private void elredorTimeClock1_MouseDoubleClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs before child controls see the key. The two Alt combinations are swallowed. In
        /// "DateTime" mode Tab moves focus between the calendar and the clock's picker. Return
        /// outside the calendar is forwarded to the calendar and raises TimeChanged.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message m, Keys keyData)
        {
            // Returning true marks the key as handled, so the base processing never sees these
            // combinations.
            if (keyData == (Keys.RButton | Keys.MButton | Keys.Space | Keys.Alt))
            {
                return true;
            }
            if (keyData == (Keys.Back | Keys.Space | Keys.Alt))
            {
                return true;
            }
            
            
            // Without a clock, or when neither part has focus, Tab falls through to base
            // processing.
            if (keyData == Keys.Tab && keyData != Keys.Return)
            {
                if (elredorTimeClock1 != null)
                {
                    if (elredorMonthCalendar1.Focused)
                    {
                        elredorTimeClock1.timePicker_Focus();
                        return true;
                    }
                }

                if (elredorTimeClock1 != null)
                {
                    if (elredorTimeClock1.Focused || elredorTimeClock1.timePicker_GotFocus())
                    {
                        elredorMonthCalendar1.Focus();
                        return true;
                    }
                }
            }

            // The calendar gets the Return key through SendProcessKey, and then the key still goes
            // on to base processing.
            if (keyData == Keys.Return)
            {
                if (!elredorMonthCalendar1.Focused)
                {
                    if (elredorTimeClock1 != null)
                    {
                        elredorMonthCalendar1.SendProcessKey(keyData);
                        if (TimeChanged != null)
                            TimeChanged(elredorTimeClock1, EventArgs.Empty);
                    }
                }
            }
                        
            return base.ProcessCmdKey(ref m, keyData);
        }


        private void elredorMonthCalendar1_KeyDown(object sender, KeyEventArgs e)
        {
            ShortCutKeyHandler(e);
        }

        private void buttonNone_KeyDown(object sender, KeyEventArgs e)
        {
            ShortCutKeyHandler(e);
        }

        private void buttonToday_KeyDown(object sender, KeyEventArgs e)
        {
            ShortCutKeyHandler(e);
        }

        private void elredorTimeClock1_PickerKeyDown(object sender, KeyEventArgs e)
        {
            ShortCutKeyHandler(e);
        }

        /// <summary>
        /// Shared by the calendar, its two buttons and the clock's picker. Escape, Alt+Up and
        /// Return each close the drop-down.
        /// </summary>
        private void ShortCutKeyHandler(System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
                return;
            }

            if (e.Alt && e.KeyCode == Keys.Up)
            {
                Close();
                return;
            }
            if (e.KeyCode == Keys.Return)
            {
                Close();
            }
        }

        /// <summary>
        /// ReadOnly disables the clock as well, and focus goes to the calendar so that keys reach
        /// it right away.
        /// </summary>
        private void ElredorMonthCalendarDropDown_Opened(object sender, EventArgs e)
        {
            if (ReadOnly && elredorTimeClock1 != null)
            {
                elredorTimeClock1.Enabled = false;
            }

            elredorMonthCalendar1.Focus();
        }
        #endregion

        /// <summary>
        /// A plain container whose size is fixed at construction to fit the calendar and clock
        /// stacked one above the other.
        /// </summary>
        private class CustomControl : Control
        {
            public CustomControl(int width, int height)
            {
                Width = width;
                Height = height;
            }
        }
    }

    internal partial class ElredorTimePickerDropDown : ToolStripDropDown
    {
        #region Events

        /// <summary>
        /// Raised on every index change, including keyboard movement, before any entry is
        /// committed.
        /// </summary>
        internal event EventHandler SelectionChanged;
        /// <summary>
        /// Raised only after an entry is committed by click or Return and its text has been parsed.
        /// </summary>
        internal event EventHandler TimeSelected;

        #endregion


        #region Class Member Declarations

        private ListBox listBoxTimeInterval;
        private ToolStripControlHost timePickerHost;

        /// <summary>
        /// CurrentTime holds the committed item text; SelectedTime holds its parsed value.
        /// </summary>
        private string currentTime;
        private int intHours = 0;
        private int intMinutes = 0;
        /// <summary>
        /// Stays DateTime.MinValue until a committed entry parses successfully.
        /// </summary>
        private DateTime selectedTime = new DateTime();
        #endregion

        #region Constructor

        /// <summary>
        /// With AutoSize off, the host keeps the list box's own size, and the drop-down takes that
        /// size.
        /// </summary>
        internal ElredorTimePickerDropDown()
        {
            InitializeComponent();
            timePickerHost = new ToolStripControlHost(listBoxTimeInterval);
            timePickerHost.Margin = new Padding(0);
            listBoxTimeInterval.KeyDown += new KeyEventHandler(listBoxTimeInterval_KeyDown);
            listBoxTimeInterval.Click += new EventHandler(listBoxTimeInterval_Click);
            listBoxTimeInterval.LostFocus += new EventHandler(listBoxTimeInterval_LostFocus);
            timePickerHost.AutoSize = false;
            Items.Add(timePickerHost);
            this.Size = new System.Drawing.Size(timePickerHost.Width, timePickerHost.Height);
            this.Opened += new EventHandler(ElredorTimePickerDropDown_Opened);
        }

        #endregion

        #region Member functions

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                listBoxTimeInterval.KeyDown -= new KeyEventHandler(listBoxTimeInterval_KeyDown);
                listBoxTimeInterval.Click -= new EventHandler(listBoxTimeInterval_Click);
                listBoxTimeInterval.LostFocus -= new EventHandler(listBoxTimeInterval_LostFocus);
            }
            base.Dispose(disposing);
        }
        [Category("Behavior")]
        [Description("Gets or Sets the Current Time in the Format of string")]
        public string CurrentTime
        {
            get { return currentTime; }
            set { currentTime = value; }
        }
        [Description("Gets or Sets the Current Time in the Format of DateTime")]
        [Category("Behavior")]
        public DateTime SelectedTime
        {
            get { return selectedTime; }
            set { selectedTime = value; }
        }
        internal int Hour
        {
            get { return intHours; }
            set { intHours = value; }
        }
        internal int Minutes
        {
            get { return intMinutes; }
            set { intMinutes = value; }
        }
        public void SetTheme()
        {
            listBoxTimeInterval.BackColor = ElredorThemedStyles.Common.Background;
            listBoxTimeInterval.ForeColor = ElredorThemedStyles.Common.Foreground;
        }

        /// <summary>
        /// timeInterval is in hours, and the entry count is (int)(24 / timeInterval). For example,
        /// 0.5 gives 48 entries, 0:00, 0:30 and so on up to 23:30, while 5 gives 4.8, truncated to
        /// 4 entries: 0:00, 5:00, 10:00 and 15:00. The list is cleared first and themed at the end.
        /// </summary>
        internal void PopulateListBox(double timeInterval, DateFormat format, string timeFormat)
        {
            double NoofHours = 24;
            double timeValue = NoofHours / timeInterval;
            string strTime;
            DateTime dt;
            int interval = 0;
            int quotient = 0;
            int remainder = 0;
            listBoxTimeInterval.Items.Clear();

            // The interval in hours becomes minutes for the loop step, so 2 yields 0:00, 2:00,
            // and so on.
            timeInterval = timeInterval * 60;

            for (int i = 0; i < (int)timeValue; i++)
            {
                Hours(interval, out quotient, out remainder);
                // The fixed 9999-09-09 date only carries the time for formatting. An hour of 24 or
                // more is not a valid DateTime hour, so that branch keeps only the minutes at hour
                // 0.
                if (quotient < 24) 
                {
                    dt = new DateTime(9999, 9, 9, quotient, remainder, 0);
                    strTime = FormatTimeString(format, dt, timeFormat);
                    listBoxTimeInterval.Items.Add(strTime);
                }  
                else
                {
                    dt = new DateTime(9999, 9, 9, 0, remainder, 0);
                    strTime = FormatTimeString(format, dt, timeFormat);
                    listBoxTimeInterval.Items.Add(strTime);
                }
                // The cast truncates the step to whole minutes; 0.3 hours gives 18-minute steps.
                interval = interval + (int)timeInterval;
            }
            SetTheme();
        }

        /// <summary>
        /// Long formats give the long time and short formats the short time, both in the current
        /// culture. Custom uses timeFormat, and any other format adds the literal "Invalid Format"
        /// as a list entry.
        /// </summary>
        private string FormatTimeString(DateFormat format, DateTime dt, string timeFormat)
        {
            DateFormat ? tmpVar = format; 
            if (tmpVar == DateFormat.Long)
            {
                return dt.ToLongTimeString();
            }
            else if (tmpVar == DateFormat.LongDateTime)
            {
                return dt.ToLongTimeString();
            }
            else if (tmpVar == DateFormat.Short)
            {
                return dt.ToShortTimeString();
            }
            else if (tmpVar == DateFormat.ShortDateTime)
            {
                return dt.ToShortTimeString();
            }
            else if (tmpVar == DateFormat.Custom)
                return ToCustomDateString(dt , timeFormat);
            else if (tmpVar == DateFormat.ShortTime)
            {
                return dt.ToShortTimeString();
            }
            else if (tmpVar == DateFormat.LongTime)
            {
                return dt.ToLongTimeString();
            }
            else
                return "Invalid Format";
        }

        /// <summary>
        /// Splits minutes into hours and the remainder; for example, 150 gives 2 and 30.
        /// </summary>
        private void Hours(int interval, out int quotient, out int remainder)
        {
            quotient = Math.DivRem(interval, 60, out remainder);
        }

        /// <summary>
        /// An empty custom format falls back to the short time.
        /// </summary>
        private string ToCustomDateString(DateTime dt, string timeFormat)
        {
            if (ElredorString.IsEmpty(timeFormat))
                return dt.ToShortTimeString();

            return dt.ToString(timeFormat);
        }

        /// <summary>
        /// Parses in the current culture. A time-only string parses onto the current date, not the
        /// 9999 carrier date. On FormatException, SelectedTime keeps its old value and the error
        /// goes to the console. Callers check SelectedItem for null first.
        /// </summary>
        private void TextToTime()
        {
            try
            {
                DateTime dtTime = DateTime.Parse(listBoxTimeInterval.SelectedItem.ToString());
                SelectedTime = dtTime;
            }
            catch (FormatException e)
            {
                System.Console.WriteLine(e.ToString());
            }
        }

        private void listBoxTimeInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectionChanged != null)
                SelectionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Return commits in this order: text, hide, parse, then TimeSelected. Alt+Up and Escape
        /// only hide the drop-down, leaving CurrentTime and SelectedTime unchanged.
        /// </summary>
        private void listBoxTimeInterval_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && listBoxTimeInterval.SelectedItem != null)
            {
                // Return with nothing selected is ignored.
                CurrentTime = listBoxTimeInterval.SelectedItem.ToString();
                Visible = false;
                TextToTime();

                if (listBoxTimeInterval.SelectedItem != null)
                    if (TimeSelected != null)
                        TimeSelected(this, EventArgs.Empty);

            }

            if (e.Alt && e.KeyCode == Keys.Up)
            {
                this.Hide();
                return;
            }
            if (e.KeyCode == Keys.Escape)
                this.Hide();
        }

        private void listBoxTimeInterval_Click(object sender, EventArgs e)
        {
            // Clicking empty space with no selection is ignored.
            if (listBoxTimeInterval.SelectedItem == null)
                return;
            // Uses the same commit order as Return in the KeyDown handler.
            CurrentTime = listBoxTimeInterval.SelectedItem.ToString();
            Visible = false;
            TextToTime();

            if (listBoxTimeInterval.SelectedItem != null)
                if (TimeSelected != null)
                    TimeSelected(this, EventArgs.Empty);

        }

        private void ElredorTimePickerDropDown_Opened(object sender, EventArgs e)
        {
            listBoxTimeInterval.Focus();
        }

        /// <summary>
        /// Pending messages are processed before the drop-down closes; it stays open while focus is
        /// still inside it.
        /// </summary>
        private void listBoxTimeInterval_LostFocus(object sender, EventArgs e)
        {
            if (!this.ContainsFocus)
            {
                Application.DoEvents();
                this.Close();
            }
        }
        #endregion
    }
}
