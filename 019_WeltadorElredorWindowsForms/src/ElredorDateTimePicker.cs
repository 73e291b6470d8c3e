/*
 * Edits a date, a time or both in two rich text boxes. Each box has a drop-down button that opens
 * a month calendar or a time list, and the two sit in panels split by a splitter. Typed text
 * reaches CurrentDate through TextConverter, in ChangeValue and SetCurrentDate. That happens on
 * Enter, Tab, losing focus, validation, or a 200 ms timer that each keystroke restarts.
 * SetFormattedDateTime then rewrites the boxes from CurrentDate according to DateFormat and
 * DisplayMode. DateTime.MinValue marks a null date everywhere. Typing also filters the converter's
 * keywords into a suggestion combo, whose use counts are kept sorted and can be saved as text.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Globalization;

using Weltador.Elredor.Windows.Forms;
using Weltador.Elredor.Windows.Forms.CommonControls.Properties;

using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Windows.Forms.Interfaces;   
using Weltador.Elredor.ThemeManager;
namespace Weltador.Elredor.Windows.Forms
{
    /// <summary>
    /// This class provides a time picker and a calendar for inputting times and dates
    /// </summary>
    /// 
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(ElredorDateTimePicker), "ElredorDateTimePicker.gif")]
    [Designer("Weltador.Elredor.Windows.Forms.CommonControls.Design.ElredorDateTimePickerDesigner, Weltador.Elredor.Windows.Forms.CommonControls.Design")]
    public class ElredorDateTimePicker : System.Windows.Forms.UserControl,
        IElredorUpdatable, IElredorThemeable, IElredorLabelConnectedControl, IElredorFrameworkControl
    {
        /// <summary>
        /// Raised from OnCurrentDateChanged, and only when currentDate differs in ticks from
        /// prevDate. Time-of-day changes count too.
        /// </summary>
        [Category("Action")]
        public event EventHandler CurrentDateChanged;

        /// <summary>
        /// Declared with the same name as Control.TextChanged, so it hides the inherited event. In
        /// this class it is raised only by the TextIsNull setter; base.OnTextChanged in the date
        /// box handler raises the inherited one instead.
        /// </summary>
        [Category("Action")]
        public event EventHandler TextChanged;

        /// <summary>
        /// Raised through OnReadOnlyChanged, and only when the ReadOnly setter actually changes the
        /// value.
        /// </summary>
        public event EventHandler ReadOnlyChanged;

        /// <summary>
        /// Height key for the cached drop-down image in ButtonDownImage; -1 makes the first call
        /// build the bitmap.
        /// </summary>
        private int prevHeight = -1;
        /// <summary>
        /// When true, Font and AutoSize changes make ResetHeight copy a standard TextBox height for
        /// the current font.
        /// </summary>
        private bool autoSize = true;
        /// <summary>
        /// Read by the color setters and SetThemeVariables to decide whether read-only colors come
        /// from the theme or from the remembered enabled colors.
        /// </summary>
        private bool useThemes = true;

        /// <summary>
        /// Starts as Date to match the Short dateFormat below. The DateFormat setter changes it
        /// through SetDateTimePickerFormats.
        /// </summary>
        private DateTimePickerMode displayMode = DateTimePickerMode.Date;
        private Alignment dropDownAlign = Alignment.Right;

        /// <summary>
        /// Short maps to Date mode in SetDateTimePickerFormats, so by default only the date box is
        /// shown.
        /// </summary>
        private DateFormat dateFormat = Weltador.Elredor.Windows.Forms.DateFormat.Short;


        /// <summary>
        /// Together with DesignerAdjustments, decides whether a width given at design time is
        /// pushed straight onto pnlDate.
        /// </summary>
        [DefaultValue(false)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ControlLayoutChanged
        {
            get
            {
                return layoutChanged;
            }
            set
            {
                layoutChanged = value;
            }
        }

        [DefaultValue(0)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int DesignerAdjustments
        {
            get
            {
                return designAdjustments;
            }
            set
            {
                designAdjustments = value;
                // The stored width is applied at once only in DateTime mode with the layout flag
                // set. Otherwise it is kept and ControlResize uses it whenever it is nonzero.
                if (this.DisplayMode == DateTimePickerMode.DateTime && this.ControlLayoutChanged)
                {
                    this.pnlDate.Width = this.DesignerAdjustments;
                }
            }
        }


        #region Control Enhancements
        /// <summary>
        /// BackColor is remembered in enabledBackColor so that leaving read-only can restore it.
        /// </summary>
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                enabledBackColor = value;
                // While read-only with themes on, the visible color stays the themed read-only one
                // and only the remembered value changes.
                if (!readOnly || !useThemes)
                    base.BackColor = value;
            }
        }
        /// <summary>
        /// Kept out of the property grid and IntelliSense; the value still passes through to the
        /// base control.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Image BackgroundImage
        {
            get
            {
                return base.BackgroundImage;
            }
            set
            {
                base.BackgroundImage = value;
            }
        }

        /// <summary>
        /// Only the getter is overridden, to carry attributes that hide scrolling from the
        /// designer. The inner panels fill the control, so scrolling plays no part in its layout.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool AutoScroll
        {
            get
            {
                return base.AutoScroll;
            }
        }

        /// <summary>
        /// Hides the base member only to attach designer and serialization attributes; it returns
        /// the base value unchanged.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Size AutoScrollMargin
        {
            get
            {
                return base.AutoScrollMargin;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Size AutoScrollMinSize
        {
            get
            {
                return base.AutoScrollMinSize;
            }
        }

        /// <summary>
        /// Hidden from the grid like the other scrolling and padding members; it just returns the
        /// base value.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ScrollableControl.DockPaddingEdges DockPadding
        {
            get
            {
                return base.DockPadding;
            }
        }

        /// <summary>
        /// Works like BackColor: the value is always stored in enabledForeColor, but shown only
        /// when editable or when themes are off.
        /// </summary>
        [Category("Appearance"), Description("Overrides the ForeColor Property of the UserControl")]
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                enabledForeColor = value;
                if (!readOnly || !useThemes)
                    base.ForeColor = value;
            }

        }

        [Category("Behavior")]
        [Description("Specifies the Font being used in RichTextBoxes.")]
        public override Font Font
        {
            get
            {
                return base.Font;
            }

            set
            {
                // The same font goes to both editors and both panels, so measuring in
                // ValidateWidth and ValidateDateWidth uses the font that is drawn.
                base.Font = value;
                this.richTextBoxDate.Font = base.Font;
                this.richTextBoxTime.Font = base.Font;
                this.pnlDate.Font = base.Font;
                this.pnlTime.Font = base.Font;
                // A larger font grows the control height to match a standard text box, and a
                // smaller one shrinks it.
                if (autoSize)
                {
                    ResetHeight();
                }
            }
        }

        [Category("Behavior")]
        [Description("Gets or sets a value indicating whether the height of the control automatically adjusts when the font assigned to the control is changed.")]
        protected bool AutoSize
        {
            get
            {
                return this.autoSize;
            }
            set
            {
                // Turning AutoSize on resizes at once. Turning it off leaves the current height,
                // because ResetHeight does nothing then.
                autoSize = value;
                ResetHeight();
            }
        }

        /// <summary>
        /// Builds a throwaway TextBox with this control's font and copies its Height. The picker
        /// then stands as tall as a single-line text box with that font would.
        /// </summary>
        private void ResetHeight()
        {
            if (autoSize)
            {
                TextBox tb = new TextBox();
                tb.Font = this.Font;
                this.Height = tb.Height;
            }
        }

        #endregion

        /// <summary>
        /// The setter shows or hides the panels through MakeVisbleFields, which also recomputes
        /// panel widths, and then repaints.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(DateTimePickerMode.DateTime)]
        [Description("Specifies the Fields to be displayed.")]
        [Category("Behavior")]
        public DateTimePickerMode DisplayMode
        {
            get
            {
                return displayMode;
            }
            set
            {
                displayMode = value;
                this.MakeVisbleFields();
                this.Invalidate();
            }
        }


        /// <summary>
        /// Gets/Sets the Dropdown Control allignment. I.e whether the UIs would be positioned relative to the control.
        /// </summary>
        [Category("Appearance"),Description("Specifies whether or not to draw the border")]
        [DefaultValue(typeof(Alignment),"Right")]

        public Alignment DropDownAlign
        {
            get
            {
                return dropDownAlign;
            }
            set
            {
                // Only stored. ShowMonthCalendarDropDown and ShowTimePickerDropDown place their
                // lists from RightToLeft and the splitter position, not from this value.
                dropDownAlign = value;
            }

        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Behavior")]
        [Description("Get or Sets the Selected Date in the Format of string")]
        [Browsable(true)]
        public bool CurrentDateIsNull
        {
            // True exactly when CurrentDate holds DateTime.MinValue, the null marker set by
            // SetCurrentDate for MinValue and MaxValue input.
            get
            {
                return CurrentDate.Ticks == DateTime.MinValue.Ticks;
            }
            set
            {
                if (value)
                    CurrentDate = DateTime.MinValue;

                // Runs for both true and false. With false the date is left untouched, and the
                // event fires only if currentDate changed since the last time it was raised.
                OnCurrentDateChanged();
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Bindable(true)]
        [Category("Behavior")]
        [Description("Get or Sets the Selected Date in the Format of string")]
        public DateTime CurrentDate
        {
            get
            {
                return currentDate;
            }

            set
            {
                // DateAndTime rewrites both editors, and resetFormat true forces that rewrite even
                // when the value is unchanged.
                SetCurrentDate(value, DateTimeUI.DateAndTime, true);

            }
        }

        private void SetCurrentDate(DateTime val, DateTimeUI dtUI, bool resetFormat)
        {
            // Set only when a value in range is stored in a time mode. Then the time of day is
            // later re-read from the formatted text.
            bool timeField = false;
            //Set the minimum or maximum value defined for the controls.
            if (val.Ticks == DateTime.MinValue.Ticks || val.Ticks == DateTime.MaxValue.Ticks)
            {
                // MaxValue is folded into the same null marker as MinValue, and Checked is cleared
                // so DateTimeValue reports DBNull.
                currentDate = DateTime.MinValue;
                Checked = false;
            }
            else
            {
                // Out-of-range values are clamped to the day of MaxDate or MinDate but keep their
                // time. The value goes through short date and short time strings in the current
                // culture, so seconds are dropped. A value two days past MaxDate at 14:30 becomes
                // MaxDate's day at 14:30. Clamped values leave Checked as it was.
                if (val.Ticks > MaxDate.Ticks)
                    currentDate = DateTime.Parse(MaxDate.ToShortDateString() + " " + val.ToShortTimeString());
                else
                    if (val.Ticks < MinDate.Ticks)
                        currentDate = DateTime.Parse(MinDate.ToShortDateString() + " " + val.ToShortTimeString());
                    else
                    {
                        //Set the appropriate date to the CurrentDate.
                        if (DisplayMode == DateTimePickerMode.DateTime || DisplayMode == DateTimePickerMode.Time)
                        {
                            // In DateTime and Time modes the full value is kept. In Date mode the
                            // round trip through the short date string drops the time of day.
                            currentDate = val;
                            timeField = true;
                        }
                        else
                            currentDate = Convert.ToDateTime(val.ToShortDateString());

                        //set the checkbox value as true to indicate the CurrentDate has been set.
                        Checked = true;
                    }
            }

            //Format the date for display if the 
            //previous date is not same as the current date.
            //This is needed because the CurrentValueChanged will not let 
            //the user select the same date twice.
            if (this.prevDate.Ticks != this.currentDate.Ticks || resetFormat)
            {
                // The editors are rewritten and the combined text comes back. In time modes the
                // time of day is parsed back out of that text, so currentDate keeps only the
                // precision shown. With Short format, 14:30:45 becomes 14:30:00 in cultures whose
                // short time has no seconds.
                string sDate = SetFormattedDateTime(this.currentDate, dtUI);
                if (timeField && sDate != "")
                    this.currentDate = this.currentDate.Date + Convert.ToDateTime(sDate, CultureInfo.CurrentCulture.DateTimeFormat).TimeOfDay;
            }

            //Raise the event handler.
            OnCurrentDateChanged(); 
        }

        /// <summary>
        /// Forwards to a field on the TextConverter, so the converter decides when its messages
        /// appear.
        /// </summary>
        protected bool ShowErrorMessages
        {
            get
            {
                return this.textConverter.showErrorMessages;
            }
            set
            {
                this.textConverter.showErrorMessages = value;
            }
        }

        /// <summary>
        /// The value last raised through CurrentDateChanged. Subclasses can reset it to make the
        /// next store raise the event again.
        /// </summary>
        protected DateTime PreviousDate
        {
            get
            {
                return this.prevDate;
            }
            set
            {
                this.prevDate = value;
            }
        }

        /// <summary>
        /// Occurs when the Selected Date is Changed.
        /// </summary>
        protected virtual void OnCurrentDateChanged()
        {
            // prevDate is updated before raising the event, so setting the same value again raises
            // nothing. SetCurrentDate's reformat check also sees this as the previous value.
            if (this.prevDate.Ticks != this.currentDate.Ticks)
            {
                this.prevDate = this.currentDate;
                //Raises the Event Handler.
                if (CurrentDateChanged != null)
                    CurrentDateChanged(this, EventArgs.Empty);
            }

        }

        /// <summary>
        /// The designer writes CurrentDate only when it differs from the day of serialization;
        /// ResetCurrentDate puts it back to today.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeCurrentDate()
        {
            return (this.CurrentDate != DateTime.Today);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetCurrentDate()
        {
            this.CurrentDate = DateTime.Today;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Get or Sets the Selected Date in the Format of string")]
        [Category("Behavior")]
        [Browsable(true)]
        public bool TextIsNull
        {
            // Same test as CurrentDateIsNull. Setting false does not touch the date and only
            // raises this class's TextChanged.
            get
            {
                return (CurrentDate.Ticks == DateTime.MinValue.Ticks);
            }
            set
            {
                //If TextIsNull is set to true, it indicates that the dates are nulled out, so the CurrentDate 
                //is assigned DateTimeMinvalue; else TextIsNull is invoked from Text Property
                if (value == true)
                    CurrentDate = DateTime.MinValue;
                //Raise the TextChanged Event Handler.
                if (TextChanged != null)
                    TextChanged(this, EventArgs.Empty);
            }

        }

        [Category("Behavior")]
        [Description("Overridden. Gets or sets the text associated with this control")]
        [Bindable(true)]
        [Localizable(false)]
        public override string Text
        {
            get
            {
                // Uses DateTime.ToString in the current culture. A null date yields MinValue's
                // text, not an empty string.
                return CurrentDate.ToString();
            }

            set
            {
                // Null or empty text nulls the value through the MinValue marker.
                if (value == null || value.Length == 0)
                {
                    this.CurrentDate = DateTime.MinValue;
                    return;
                }

                // DateTime.Parse throws FormatException for text it cannot read; the CurrentDate
                // clamping then applies to parsed values.
                this.CurrentDate = DateTime.Parse(value);
            }

        }

        /// <summary>
        /// Sets the string to be shown in the date or time editor.
        /// </summary>
        /// <param name="val"></param>
        protected void SetEditorString(object val)
        {
            // Null input clears the editor. Date and DateTime modes write the date box, and Time
            // mode writes the time box. The write fires the box's TextChanged handler, which
            // restarts the commit timer.
            string str = (val == null) ? "" : val.ToString();
            bool fDate = (this.DisplayMode == DateTimePickerMode.DateTime ||
                this.DisplayMode == DateTimePickerMode.Date);

            if (fDate)
                this.richTextBoxDate.Text = str;
            else
                this.richTextBoxTime.Text = str;
        }

        /// <summary>
        /// Called by RefreshIncorrectData with the rejected date text, plus the time text in time
        /// modes. It does nothing here, so subclasses can react.
        /// </summary>
        protected virtual void OnIncorrectTextChange(string text)
        {
        }

        [DefaultValue(Weltador.Elredor.Windows.Forms.DateFormat.Short)]
        [Description("Gets or sets the format of the date and time displayed in the control.")]
        [Category("Appearance")]
        public DateFormat DateFormat
        {
            get
            {
                return this.dateFormat;
            }
            set
            {
                // Order matters: the display mode is switched first, so SetFormattedDateTime fills
                // the fields of the new mode, and the buttons are realigned last. Custom keeps the
                // current mode, because SetDateTimePickerFormats has no case for it.
                this.dateFormat = value;
                SetDateTimePickerFormats();
                this.SetFormattedDateTime(this.CurrentDate, DateTimeUI.DateAndTime);
                this.SetEditorsOfsset();
            }
        }

        /// <summary>
        /// Selects what SetFormattedDateTime does with its result. None only returns text,
        /// DateAndTime writes both editors, TimeOnly writes only the time box, and CalcTime returns
        /// only the time text for width measuring.
        /// </summary>
        private enum DateTimeUI
        {
            None,
            DateAndTime,
            TimeOnly,
            CalcTime
        }

        [Browsable(false), DefaultValue(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Checked
        {
            get
            {
                // Set true by SetCurrentDate for stored values in range and false for the null
                // marker. DateTimeValue reads it to choose between the date and DBNull.
                return this.valid;
            }
            set
            {
                this.valid = value;
            }
        }

        [DefaultValue(null)]
        [Description("Gets or sets the custom Time format string.")]
        [Category("Behavior")]
        public string CustomTimeFormat
        {
            get
            {
                return customTimeFormat;
            }
            set
            {
                // Applied at once. It takes effect only when DateFormat is Custom. The time list
                // was filled in the constructor with the value current then.
                customTimeFormat = value;
                this.SetFormattedDateTime(this.CurrentDate, DateTimeUI.DateAndTime);
            }
        }

        [DefaultValue(null)]
        [Description("Gets or sets the custom Date format string.")]
        [Category("Behavior")]
        public string CustomDateFormat
        {
            get
            {
                return customDateFormat;
            }
            set
            {
                // Applied at once, under the same Custom-only rule as CustomTimeFormat.
                customDateFormat = value;
                this.SetFormattedDateTime(this.CurrentDate, DateTimeUI.DateAndTime);
            }
        }


        [Description("Gets or sets the starting point of text selected in the text box.")]
        [DefaultValue(0)]
        [Category("Misc")]
        public int SelectionStart
        {
            get
            {
                return richTextBoxDate.SelectionStart;
            }
            set
            {
                // Acts on the date box only; negative positions are clamped to 0.
                if (value > 0)
                {
                    richTextBoxDate.SelectionStart = value;
                }
                else
                {
                    richTextBoxDate.SelectionStart = 0;
                }
            }
        }

        [Description("Gets or sets the number of characters selected in control.")]
        [DefaultValue(0)]
        [Category("Misc")]
        public int SelectionLength
        {
            get
            {
                return richTextBoxDate.SelectionLength;
            }
            set
            {
                // Acts on the date box only; negative lengths are clamped to 0.
                if (value > 0)
                {
                    richTextBoxDate.SelectionLength = value;
                }
                else
                {
                    richTextBoxDate.SelectionLength = 0;
                }
            }
        }


        [Category("Behaviour")]
        [Description("Holds KeyWords and their frquencies in the format of string")]
        [UserProfilePersistent]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FrequencyList
        {
            // Text form of KeyWordList as "keyword#count," entries, built and read by
            // ArrayToString and StringToArray for profile persistence.
            get
            {
                return ArrayToString();
            }
            set
            {
                StringToArray(value);
            }
        }

        [DefaultValue(4)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [UserProfilePersistent]
        public StructKeyWord[] KeyWordList
        {
            get
            {
                // Shared with the date box's type-ahead list. The constructor and UpdateList
                // reassign it to the box after rebuilding or sorting.
                return keyWordList;
            }
            set
            {
                keyWordList = value;
            }
        }

        [Category("Behavior")]
        [DefaultValue(false)]
        [RefreshProperties(RefreshProperties.All)]
        [Description("Controls whether the text in the ElredorDateTimePicker can be changed or not")]
        public bool ReadOnly
        {
            // Mirrors the flag into both editors and the calendar and hides the drop-down buttons.
            get { return readOnly; }
            set
            {
                // A no-op when unchanged, so the colors and the event are not reapplied
                // needlessly.
                if (readOnly != value)
                {
                    readOnly = value;

                    richTextBoxDate.ReadOnly = value;
                    richTextBoxTime.ReadOnly = value;

                    buttonDate.Visible = !value;
                    buttonTime.Visible = !value;

                    monthCalendarDropDown.ReadOnly = value;

                    // A hidden button lets the box run to the button's right edge instead of its
                    // left. With the designer sizes (button at 28, width 15, box at 2), the time
                    // box is 41 wide when read-only and 26 when editable.
                    richTextBoxTime.Width = (buttonTime.Visible ? buttonTime.Left : buttonTime.Right) - richTextBoxTime.Left;
                    richTextBoxDate.Width = (buttonDate.Visible ? buttonDate.Left : buttonDate.Right) - richTextBoxDate.Left;

                    // Read-only colors come from the theme logic. Leaving read-only restores the
                    // colors remembered by the BackColor and ForeColor setters.
                    if (readOnly)
                        SetTheme();
                    else
                    {
                        // readOnly is already false here, so the BackColor setter shows the color
                        // and stores it back into enabledBackColor.
                        this.BackColor = enabledBackColor;
                        richTextBoxDate.BackColor = enabledBackColor;
                        richTextBoxTime.BackColor = enabledBackColor;

                        this.ForeColor = enabledForeColor;
                        richTextBoxDate.ForeColor = enabledForeColor;
                        richTextBoxTime.ForeColor = enabledForeColor;
                    }

                    // Invalidate(true) repaints the children as well, so the new colors and the
                    // hidden buttons show at once.
                    this.OnReadOnlyChanged(EventArgs.Empty);
                    this.Invalidate(true);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected System.Drawing.Image ButtonDownImage(int height)
        {
            // The image is three pixels shorter than the requested height; a height of 23 gives
            // 20. Heights of 3 or less are used as they are.
            int buttonHeight = (height > 3) ? height - 3 : height;

            if (prevHeight != buttonHeight)
            {
                // The button is shrunk only to paint it into the offscreen bitmap. Its real height
                // is restored after, so the visible button does not change.
                int savedHeight = buttonDate.Height; ;
                buttonDate.Height = buttonHeight;
                dropImage = new Bitmap(buttonDate.Width, buttonHeight);
                gDropImage = Graphics.FromImage(dropImage);
                Rectangle rect = new Rectangle(0, 0, dropImage.Width, dropImage.Height);
                buttonDate.PaintButton(gDropImage, rect);
                buttonDate.Height = savedHeight;

                // The bitmap and its Graphics stay in fields for later calls. Dispose releases the
                // bitmap.
                prevHeight = height;
            }

            return dropImage;
        }

        [Browsable(false)]
        [DefaultValue(false)]
        protected bool ShowZeroTime
        {
            get
            {
                // When set, time modes with no time text still get ToShortTimeString appended in
                // SetFormattedDateTime, so midnight shows as a time.
                return showZeroTime;
            }
            set
            {
                showZeroTime = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(BorderStyle.Fixed3D)]
        [Browsable(false)]
        protected new BorderStyle BorderStyle
        {
            get
            {
                return borderStyle;
            }
            // Hides UserControl.BorderStyle. The border is drawn by the inner systemPanel1, and
            // SetBorderStyle also changes the button look and insets.
            set
            {
                borderStyle = value;
                SetBorderStyle(value);
                this.Invalidate(true);
            }
        }

        [Bindable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [DefaultValue(null)]
        protected object DateTimeValue
        {
            get
            {
                // Checked decides the result, not CurrentDateIsNull. Data binding therefore sees
                // DBNull for values SetCurrentDate marked as unset.
                if (Checked)
                    return currentDate;
                return DBNull.Value;
            }
            set
            {
                // Null and DBNull both clear the value through CurrentDateIsNull, which stores
                // MinValue.
                if (value == null || value == DBNull.Value)
                {
                    Checked = false;
                    CurrentDateIsNull = true;
                    return;
                }
                // Any other value must be a DateTime, or the cast throws InvalidCastException.
                // Checked is then forced true, after whatever SetCurrentDate set, and
                // CurrentDateIsNull = false only raises the change event if the value changed.
                CurrentDate = (DateTime)value;
                Checked = true;
                CurrentDateIsNull = false;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShowDropDown
        {
            get
            {
                return showDropDown;
            }
            set
            {
                // Opens the calendar at the computed position or closes it. The flag is recorded
                // after, so a getter read during opening still sees the old state.
                if (value)
                    ShowMonthCalendarDropDown();
                else
                    monthCalendarDropDown.Close();
                showDropDown = value;
            }
        }

        [Browsable(false)]
        [DefaultValue(4)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int GapInBetween
        {
            get
            {
                return gapInBetween;
            }
            set
            {
                // Only stored and repainted; the layout methods here do not read it.
                gapInBetween = value;
                this.Invalidate(true);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(4)]
        [Browsable(false)]
        private int FieldSpacing
        {
            get
            {
                return fieldSpacing;
            }
            set
            {
                // Reapplies the mode-based panel widths and repaints.
                fieldSpacing = value;
                ControlResize();
                this.Invalidate(true);
            }
        }

        private DateTime MinDate
        {
            get
            {
                return minDate;
            }
            set
            {
                // Copied from the calendar in InitializeControl. SetCurrentDate clamps stored
                // values to the day range between MinDate and MaxDate.
                minDate = value;
            }
        }

        private DateTime MaxDate
        {
            get
            {
                return maxdate;
            }
            set
            {
                maxdate = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("ControlBindingContextDescription")]
        [Browsable(false)]
        public override BindingContext BindingContext
        {
            get
            {
                // Uses the parent's binding context when there is a parent, so bindings on this
                // control share the form's currency managers.
                if (this.Parent != null)
                    return this.Parent.BindingContext;
                return base.BindingContext;
            }
            set
            {
                if (this.Parent != null)
                {
                    this.Parent.BindingContext = value;
                    return;
                }
                base.BindingContext = value;
            }
        }

        [Description("The collection containing all the child controls of this object")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Control.ControlCollection Controls
        {
            // Hidden from serialization so the designer does not write the inner panels and
            // editors into the host form.
            get
            {
                return base.Controls;
            }
        }

        /// <summary>
        /// Offscreen drop-down image and its Graphics, cached by ButtonDownImage and kept for
        /// reuse.
        /// </summary>
        private Bitmap dropImage = null;
        private Graphics gDropImage = null;
        private System.ComponentModel.IContainer components = null;
        private bool showZeroTime = false;
        private bool readOnly = false;
        private bool valid = false;
        /// <summary>
        /// First mouse-up after focus enters an editor selects all its text. ChangeValue and the
        /// time box's Leave reset these flags.
        /// </summary>
        private bool richTextBoxDateTextSelected = false;
        private bool richTextBoxTimeTextSelected = false;
        private bool showDropDown = false;
        private bool update = false;
        private bool layoutChanged = false;
        /// <summary>
        /// Re-entry guard. Setting splitter1.SplitPosition raises SplitterMoved and layout, which
        /// call ValidateWidth again.
        /// </summary>
        private bool inValidateWidth = false;
        private string customTimeFormat;
        private string customDateFormat;

        /// <summary>
        /// Stored by GapInBetween only.
        /// </summary>
        private int gapInBetween;
        private int fieldSpacing;
        private int designAdjustments = 0;
        /// <summary>
        /// Set while ChangeValue copies a suggestion into the date box, so the TextChanged handlers
        /// neither refilter nor restart the timer.
        /// </summary>
        private bool onValue = false; 
        /// <summary>
        /// Set while a commit runs on Tab, losing focus or validation. Editor rewrites during the
        /// commit then do not restart the commit timer.
        /// </summary>
        private bool onExit = false;
        /// <summary>
        /// Set by the first ChangeValue. OnValidating shows the format message only after this, so
        /// an untouched control never complains.
        /// </summary>
        private bool vlaueChangedInitially = false;
 
        private BorderStyle borderStyle;

        /// <summary>
        /// DateTime.MinValue here means no date. CurrentDateIsNull, TextIsNull and
        /// SetFormattedDateTime all test for it.
        /// </summary>
        private DateTime currentDate;
        private DateTime minDate;
        private DateTime maxdate;
        /// <summary>
        /// Last value raised through CurrentDateChanged, compared by ticks.
        /// </summary>
        private DateTime prevDate;


        /// <summary>
        /// Turns editor text into a DateTime. After each ConvertText its ValidComponent tells which
        /// part parsed. Callers set ValidComponent to None before converting, and a None left over
        /// means the text has not been committed.
        /// </summary>
        private TextConverter textConverter;

        private ElredorMonthCalendarDropDown monthCalendarDropDown;

        private ElredorTimePickerDropDown timePicker;

        /// <summary>
        /// SuggestBox
        /// </summary>
        private System.Windows.Forms.ComboBox ComboList;
        private System.Windows.Forms.RichTextBox richTextBoxTime;

        /// <summary>
        /// Date box contains a RichTextBox for entering date
        /// </summary>
        private Weltador.Elredor.Windows.Forms.TypeAheadTextBox richTextBoxDate;

        /// <summary>
        /// Date Button contains a down arrow
        /// </summary>
        private Weltador.Elredor.Windows.Forms.ElredorLovButton buttonDate;

        /// <summary>
        /// Time Button contains a down arrow
        /// </summary>
        private Weltador.Elredor.Windows.Forms.ElredorLovButton buttonTime;
        private StructKeyWord[] keyWordList;

        private Weltador.Elredor.Windows.Forms.ElredorPanel pnlDate;
        private Weltador.Elredor.Windows.Forms.SystemPanel systemPanel1;
        private System.Windows.Forms.Splitter splitter1;
        private Weltador.Elredor.Windows.Forms.ElredorPanel pnlTime;

        private bool autoHandleUpdatable = true;

        /// <summary>
        /// Colors chosen by the user. They are restored when leaving read-only or when themes are
        /// off while read-only.
        /// </summary>
        private Color enabledBackColor = Color.Empty;
        private Color enabledForeColor = Color.Empty;
        /// <summary>
        /// Commit timer: every keystroke restarts it, and its Tick parses the text once typing
        /// pauses for 200 ms.
        /// </summary>
        private Timer changeTimer = new Timer();

        /// <summary>
        /// Set on the first label search in WhatsThisControlId, so a missing label is looked up
        /// only once.
        /// </summary>
        private bool findConnectedLabel = false;

        #region Constructor & Ctor helper functions
        /// <summary>
        /// Construction order matters. Child controls must exist before the BorderStyle setter
        /// touches them. The drop-downs and the converter must exist before SetFormattedDateTime
        /// and InitializeControl use them.
        /// </summary>
        public ElredorDateTimePicker()
        {
            //Set the control style.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // Creates the child controls and panels that every later step assigns to.
            InitializeComponent();
            this.BorderStyle = BorderStyle.Fixed3D;
            // Base colors captured after InitializeComponent become the colors restored when
            // leaving read-only.
            enabledBackColor = base.BackColor;
            enabledForeColor = base.ForeColor;
            //Bind events to the event handlers
            this.BindEvents();
            //Create the Drop down TimePicker object.
            timePicker = new ElredorTimePickerDropDown();
            // Created before InitializeControl, which copies the calendar's MinDate and MaxDate
            // into this control's bounds.
            monthCalendarDropDown = new ElredorMonthCalendarDropDown();
            //Create the Text Converter object that converts a string to a date time object.
            textConverter = new TextConverter();
            //Populate the time picker
            timePicker.PopulateListBox(1 / 2.0,DateFormat, CustomTimeFormat);
            //Bind events to the event handlers
            timePicker.TimeSelected += new EventHandler(timePicker_TimeSelected);
            monthCalendarDropDown.DateChanged += new EventHandler(monthCalendar_DateChanged);
            //Set the formatted date and time in the editors.
            this.SetFormattedDateTime(this.CurrentDate, DateTimeUI.DateAndTime);
            // Sets the border, turns off tab stops and reads the date bounds. The first keyword
            // list is built here.
            this.InitializeControl();
            this.MakeVisbleFields();
            this.richTextBoxDate.KeyWordList = this.keyWordList;
            this.richTextBoxDate.Focus();
            this.pnlDate.Cursor = Cursors.Arrow;
            this.pnlTime.Cursor = Cursors.Arrow;
            this.ResetHeight();

            // Each keystroke restarts this 200 ms interval, so parsing waits until the user
            // pauses.
            changeTimer.Interval = 200;
            changeTimer.Tick += new EventHandler(changeTimer_Tick);
            // Refreshes the converter's value arrays and rebuilds the keyword list. The next line
            // hands the new array to the date box, because the earlier assignment held the old
            // one.
            this.PopulateKeyWords();

            this.richTextBoxDate.KeyWordList = keyWordList;
        }

        void changeTimer_Tick(object sender, EventArgs e)
        {
            // Disabled first so it fires once per pause; the next keystroke starts it again.
            changeTimer.Enabled = false ;

            // None parses and stores without rewriting the editors. resetFormat false also skips
            // reformatting when the value is unchanged, so the text under the caret stays put
            // while typing.
            ChangeValue(DateTimeUI.None, false);
        }

        private void PopulateKeyWords()
        {
            // Refreshing first makes TranslatedValues current before the list is built.
            this.textConverter.RefreshValueArrays();
            string[] arr = this.textConverter.TranslatedValues;
            // Sorted alphabetically with all counts at zero. SortArray later moves often-used
            // keywords to the front, and equal counts keep this order.
            Array.Sort(arr);
            this.keyWordList = new StructKeyWord[arr.Length];
            for (int i = 0; i < arr.Length; i++)
            {
                this.keyWordList[i] = new StructKeyWord(arr[i], 0);
            }
        }

        /// <summary>
        /// Bind the events for the date and time editors
        /// </summary>
        private void BindEvents()
        {
            // Every subscription here is removed again in Dispose. Keep the two lists matching
            // when adding handlers.
            this.GotFocus += new EventHandler(ElredorDateTimePicker_GotFocus);
            //Date events
            pnlDate.MouseDown += new MouseEventHandler(control_MouseDown);
            pnlTime.MouseDown += new MouseEventHandler(control_MouseDown);
            richTextBoxDate.Leave += new System.EventHandler(this.richTextBoxDate_Leave);
            this.richTextBoxDate.LostFocus += new EventHandler(this.richTextBoxDate_LostFocus);
            this.richTextBoxDate.KeyDown += new KeyEventHandler(this.richTextBoxDate_KeyDown);
            this.richTextBoxDate.GotFocus += new EventHandler(this.richTextBoxDate_GotFocus);
            this.richTextBoxDate.MouseUp += new MouseEventHandler(richTextBoxDate_MouseUp);
            this.richTextBoxDate.TextChanged +=new EventHandler(richTextBoxDate_TextChanged);
            this.richTextBoxDate.MouseDown += new MouseEventHandler(control_MouseDown);
            this.buttonDate.KeyDown += new KeyEventHandler(this.buttonDate_KeyDown);
            this.buttonDate.Click += new EventHandler(this.buttonDate_Click);
            //Time events
            this.richTextBoxTime.Leave += new EventHandler(this.richTextBoxTime_Leave);
            this.richTextBoxTime.KeyDown += new KeyEventHandler(this.richTextBoxTime_KeyDown);
            this.richTextBoxTime.MouseUp += new MouseEventHandler(this.richTextBoxTime_MouseUp);
            this.richTextBoxTime.GotFocus += new EventHandler(this.richTextBoxTime_GotFocus);
            this.richTextBoxTime.MouseDown += new MouseEventHandler(control_MouseDown);
            this.richTextBoxTime.TextChanged += new EventHandler(richTextBoxTime_TextChanged);
            this.buttonTime.KeyDown += new KeyEventHandler(this.buttonTime_KeyDown);
            this.buttonTime.Click += new EventHandler(this.buttonTime_Click);
            //List box events
            ComboList.KeyDown += new KeyEventHandler(ComboList_KeyDown);
        }

        #endregion

        /// <summary>
        /// The handlers are detached with new delegate instances. That works because delegates
        /// compare equal when they have the same target and method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.GotFocus -= new EventHandler(ElredorDateTimePicker_GotFocus);
                pnlDate.MouseDown -= new MouseEventHandler(control_MouseDown);
                pnlTime.MouseDown -= new MouseEventHandler(control_MouseDown);
                //Date events
                this.richTextBoxDate.Leave -= new System.EventHandler(this.richTextBoxDate_Leave);
                this.richTextBoxDate.LostFocus -= new EventHandler(this.richTextBoxDate_LostFocus);
                this.richTextBoxDate.KeyDown -= new KeyEventHandler(this.richTextBoxDate_KeyDown);
                this.richTextBoxDate.GotFocus -= new EventHandler(this.richTextBoxDate_GotFocus);
                this.richTextBoxDate.MouseUp -= new MouseEventHandler(richTextBoxDate_MouseUp);
                this.richTextBoxDate.TextChanged -= new EventHandler(richTextBoxDate_TextChanged);
                this.richTextBoxDate.MouseDown -= new MouseEventHandler(control_MouseDown);
                this.buttonDate.KeyDown -= new KeyEventHandler(this.buttonDate_KeyDown);
                this.buttonDate.Click -= new EventHandler(this.buttonDate_Click);
                //Time events
                this.richTextBoxTime.Leave -= new EventHandler(this.richTextBoxTime_Leave);
                this.richTextBoxTime.KeyDown -= new KeyEventHandler(this.richTextBoxTime_KeyDown);
                this.richTextBoxTime.MouseUp -= new MouseEventHandler(this.richTextBoxTime_MouseUp);
                this.richTextBoxTime.GotFocus -= new EventHandler(this.richTextBoxTime_GotFocus);
                this.richTextBoxTime.MouseDown -= new MouseEventHandler(control_MouseDown);
                this.richTextBoxTime.TextChanged -= new EventHandler(richTextBoxTime_TextChanged);
                this.buttonTime.KeyDown -= new KeyEventHandler(this.buttonTime_KeyDown);
                this.buttonTime.Click -= new EventHandler(this.buttonTime_Click);
                //List box events
                ComboList.KeyDown -= new KeyEventHandler(ComboList_KeyDown);
                timePicker.TimeSelected -= new EventHandler(timePicker_TimeSelected);
                monthCalendarDropDown.DateChanged -= new EventHandler(monthCalendar_DateChanged);             
                
                // The timer is stopped by disposal, so no Tick can call ChangeValue on a disposed
                // control.
                if (changeTimer != null)
                    changeTimer.Dispose();

                if (components != null)
                {
                    components.Dispose();   
                }
                // The cached drop-down bitmap from ButtonDownImage is released here.
                if (dropImage != null)
                {
                    dropImage.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Event Handlers
        /// <summary>
        /// Event raised when the Validation occurs
        /// </summary>
        /// <param name="e">CancelEventArgs Object</param>
        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);

            // A ValidComponent of None means the last edit was never converted. It is committed
            // now with the timer stopped. onExit keeps the editor rewrites from restarting the
            // timer.
            if (textConverter.ValidComponent == ValidField.None)
            {
                onExit = true;
                this.changeTimer.Stop();

                this.ChangeValue(DateTimeUI.DateAndTime, true);
                onExit = false;
            }


            // Date mode accepts a Date or DateTime result, while Time and DateTime modes accept
            // only DateTime. In Time mode ChangeValue supplies the current day, so a full DateTime
            // is expected there too.
            bool isDateError =
                (DisplayMode == DateTimePickerMode.Date && textConverter.ValidComponent != ValidField.Date &&
                textConverter.ValidComponent != ValidField.DateTime);

            bool isTimeError =
                (DisplayMode == DateTimePickerMode.Time && textConverter.ValidComponent != ValidField.DateTime);

            bool isBothError =
                (DisplayMode == DateTimePickerMode.DateTime && textConverter.ValidComponent != ValidField.DateTime);

            bool isFormatError = (textConverter.ValidComponent == ValidField.None);

            // Only non-empty editors are checked, and only after the first ChangeValue. The
            // message is shown and focus returns to the first visible editor, but e.Cancel is not
            // set.
            if (!Weltador.Elredor.ElredorString.IsEmpty(this.richTextBoxDate.Text) ||
                !Weltador.Elredor.ElredorString.IsEmpty(this.richTextBoxTime.Text))
            {
                if (isDateError || isTimeError || isBothError || isFormatError)
                {
                    if (vlaueChangedInitially)
                    {
                        ElredorMessageBox.Show(Resources.ElredorDateTimePickerInvalidDateTimeFormat, MessageBoxButtons.OK, MessageBoxIcon.Information, null);
                        this.Focus();
                    }
                }
            }

        }

        /// <summary>
        /// Set the width according to the DisplayMode
        /// </summary>
        /// <param name="e">The EventArgs object</param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Panel widths for the mode come first. ValidateWidth then moves the splitter so the
            // time panel fits its text.
            ControlResize();
            this.ValidateWidth();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // Layout can change panel sizes, so the time panel width is checked again.
            this.ValidateWidth();
        }

        private void splitter1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            this.ValidateWidth();
        }

        private void ValidateWidth()
        {
            // The guard stops the nested calls that setting SplitPosition causes through
            // SplitterMoved and layout.
            if (!inValidateWidth)
            {
                using (Graphics g = this.CreateGraphics())
                {
                    // Measures the current time, formatted as the time box would show it, using
                    // CalcTime with DateTime.Now.
                    Size textSize = g.MeasureString(GetFormattedTime(), richTextBoxTime.Font).ToSize();
                    // The text width, plus the button when visible, plus 20 px of slack, is the
                    // width the time panel needs.
                    int requiredWidth = textSize.Width +
                        ((buttonTime.Visible) ? buttonTime.Width : 0) + 20;

                    // Only a time panel at least that wide gets trimmed. In a 200 px control with
                    // a 50 px time text and a 15 px button, the needed width is 85 and
                    // SplitPosition becomes 200 - 85 - 4 = 111.
                    if (pnlTime.Width >= requiredWidth)
                    {
                        inValidateWidth = true;
                        // For a splitter, SplitPosition is the size of the control it resizes,
                        // which here is pnlDate docked Left. The time panel fills the rest.
                        splitter1.SplitPosition = this.Width - requiredWidth - splitter1.Width;
                        inValidateWidth = false;
                    }
                }
            }
        }

        private void ValidateDateWidth()
        {
            // Only the two combined formats are resized to fit the date text.
            if(this.DateFormat == DateFormat.ShortDateTime || this.DateFormat == DateFormat.LongDateTime)
            {
                if (!inValidateWidth)
                {
                    using (Graphics g = this.CreateGraphics())
                    {
                        // Measures the current date box text in its own font.
                        Size textSize = g.MeasureString(richTextBoxDate.Text, richTextBoxDate.Font).ToSize();
                        int padding = 0;
                        if (this.DateFormat == DateFormat.ShortDateTime)
                        {
                            // ShortDateTime gets 5 px of extra room; LongDateTime gets none.
                            padding = 5;
                        }

                        int requiredWidth = textSize.Width +
                            ((buttonDate.Visible) ? buttonDate.Width : 0) + padding;
                        inValidateWidth = true;
                        // SplitPosition is pnlDate's width, so the date panel becomes exactly the
                        // text plus button plus padding.
                        splitter1.SplitPosition = requiredWidth; 
                        inValidateWidth = false;
                    }
                }

            }
        }

        private void ControlResize()
        {
            if (this.DisplayMode == DateTimePickerMode.DateTime)
            {
                // DateTime mode gives the date panel two-thirds of the inner panel unless a
                // designer width is set. A 120 px inner panel gives 80.
                pnlDate.Width = (DesignerAdjustments == 0) ? (this.systemPanel1.Width * 2) / 3 : DesignerAdjustments; ;
            }
            else if (this.DisplayMode == DateTimePickerMode.Date)
            {
                // Date mode fills the inner panel less 4 px for the border, or all of it when the
                // border is None.
                pnlDate.Width = this.systemPanel1.Width - ((this.borderStyle == BorderStyle.None) ? 0 : 4);
            }
            else if (this.DisplayMode == DateTimePickerMode.Time)
            {
                // Time mode puts the time panel at the left edge across the whole inner panel.
                pnlTime.Left = 0;
                pnlTime.Width = this.systemPanel1.Width;
            }
        }

        private void SetEditorsOfsset()
        {
            // Both buttons sit flush with the right edge of their panel; the time button is one
            // pixel further in.
            buttonDate.Left = pnlDate.Width - buttonDate.Width;
            buttonTime.Left = pnlTime.Width - buttonTime.Width - 1;

            bool timeDisplayMode = (this.DisplayMode == DateTimePickerMode.DateTime) 
                || (this.DisplayMode == DateTimePickerMode.Time);

            // Moves the date button one pixel left when a time panel sits beside it or there is no
            // border, and the time button one pixel right in time modes.
            if(timeDisplayMode || (this.borderStyle == BorderStyle.None))
            {
                buttonDate.Left = buttonDate.Left - 1;

                if(timeDisplayMode)
                {
                    buttonTime.Left = buttonTime.Left + 1;
                }
            }
        }

        private void SetBorderStyle(BorderStyle style)
        {
            // The border is drawn by the inner panel, not the UserControl itself.
            this.systemPanel1.BorderStyle = style;
            // Setting the Button Appearence
            if (style == BorderStyle.Fixed3D)
            {
                buttonDate.Appearance = Weltador.Elredor.Windows.Forms.ElredorLovButton.ButtonAppearance.Fixed3D;
                buttonTime.Appearance = Weltador.Elredor.Windows.Forms.ElredorLovButton.ButtonAppearance.Fixed3D;
            }
            else if (style == BorderStyle.FixedSingle || style == BorderStyle.None)
            {
                buttonDate.Appearance = Weltador.Elredor.Windows.Forms.ElredorLovButton.ButtonAppearance.Flat;
                buttonTime.Appearance = Weltador.Elredor.Windows.Forms.ElredorLovButton.ButtonAppearance.Flat;
            }

            this.SetEditorsOfsset();
            // With no border the buttons are inset one pixel at top and bottom. Otherwise they
            // fill the panel height.
            if (style == BorderStyle.None)
            {
                buttonDate.Top = 1;
                buttonDate.Height = pnlDate.Height - 2;
                buttonTime.Top = 1;
                buttonTime.Height = pnlTime.Height - 2;
            }
            else
            {
                buttonDate.Top = 0;
                buttonDate.Height = pnlDate.Height;
                buttonTime.Top = 0;
                buttonTime.Height = pnlTime.Height;
            }
            //Resizing the data entry fields after the visibility is ensured.
            richTextBoxDate.Width = pnlDate.Width - richTextBoxDate.Left - buttonDate.Width - 1;
            // The suggestion combo spans the whole date panel, so its list opens under the full
            // field.
            ComboList.Width = pnlDate.Width;
            // The splitter is reset to 4 px, the width ValidateWidth subtracts.
            splitter1.Width = 4;

        }

        /// <summary>
        /// Sets the visible controls;
        /// The controls are compressed/visible on the basis of the DisplayMode.
        /// </summary>
        private void MakeVisbleFields()
        {
            // Modes other than these three leave visibility unchanged.
            if (this.DisplayMode == DateTimePickerMode.DateTime)
            {
                this.MakeVisibleControls(true, true);
            }
            else if (this.DisplayMode == DateTimePickerMode.Date)
            {
                this.MakeVisibleControls(true, false);
            }
            else if (this.DisplayMode == DateTimePickerMode.Time)
            {
                this.MakeVisibleControls(false, true);
            }
        }

        private void MakeVisibleControls(bool dateDisply, bool timeDisplay)
        {
            this.pnlDate.Visible = dateDisply;
            this.pnlTime.Visible = timeDisplay;
            // The splitter only shows when both panels are visible, since there is nothing to
            // split otherwise.
            this.splitter1.Visible = (dateDisply && timeDisplay);

            // Widths are recomputed after visibility changes, so the remaining panel gets its
            // mode's size.
            this.ControlResize();
        }

#endregion

        /// <summary>
        /// Hides Control.Focus with a void method. Focus goes to the date box if visible, else the
        /// time box, else the control. Calls through a Control reference still reach the base
        /// method.
        /// </summary>
        public void Focus()
        {
            if (richTextBoxDate.Visible)
            {
                richTextBoxDate.Focus();
            }
            else if (richTextBoxTime.Visible)
            {
                richTextBoxTime.Focus();
            }
            else
                base.Focus();

        }

        /// <summary>
        /// if text is valid return true, otherwise false
        /// </summary>
        protected bool IsValidComponent
        {
            get
            {
                // True once the last conversion recognised some part of the text. Key handlers
                // reset it to None on every keystroke.
                return (this.textConverter.ValidComponent != ValidField.None);
            }
        }

        /// <summary>
        /// Gets the FormattedDateTime string
        /// </summary>
        /// <param name="date">The date-time object which is to be converted</param>
        /// <returns>Returns the converted string</returns>
        protected string GetFormattedDateTime(DateTime date)
        {
            // None only builds the text and does not touch the editors. Midnight times are omitted
            // unless ShowZeroTime is set.
            return SetFormattedDateTime(date, DateTimeUI.None);
        }

        private string GetFormattedTime()
        {
            // Formats the current time with CalcTime, so ValidateWidth can measure a typical time
            // string without writing either editor.
            return SetFormattedDateTime(DateTime.Now, DateTimeUI.CalcTime);
        }

        /// <summary>
        /// Set the formatted time string
        /// </summary>
        private string SetFormattedDateTime(DateTime date, DateTimeUI uiType)
        {
            // Builds the date and time text for the current DateFormat and DisplayMode, writes the
            // editors for editor-targeted calls, and returns the combined text. dateField and
            // timeField decide which parts exist. excludeUI is true when time is shown and the
            // call targets the editors, and then the time is produced even at midnight. For None
            // calls a zero time of day is left out.
            bool timeField = (this.DisplayMode == DateTimePickerMode.DateTime) ||
                (this.DisplayMode == DateTimePickerMode.Time);

            bool excludeUI = (timeField && uiType != DateTimeUI.None);

            bool dateField = (this.DisplayMode == DateTimePickerMode.DateTime ||
                this.DisplayMode == DateTimePickerMode.Date);

            string longTime = "";
            string shortDate = "";
            //Set the date and/or time strings to the Displays.
            if (date.Ticks != DateTime.MinValue.Ticks)
            {
                // The six standard formats differ only in Long or Short conversions. The display
                // mode chosen by SetDateTimePickerFormats decides which parts reach the boxes. In
                // Date mode with a DateAndTime call, a 14:30 value still returns date and time
                // text, but only the date box is written.
                switch (this.DateFormat)
                {
                    case DateFormat.Long:
                        if (dateField)
                            shortDate = date.ToLongDateString();
                        // Midnight is skipped only for None calls, so a plain query on a date-only
                        // value returns just the date.
                        if (!excludeUI && date.TimeOfDay.Ticks == 0)
                            break;
                        longTime = date.ToLongTimeString();
                        break;

                    case DateFormat.LongTime:
                        if (dateField)
                            shortDate = date.ToLongDateString();
                        if (!excludeUI && date.TimeOfDay.Ticks == 0)
                            break;
                        longTime = date.ToLongTimeString();
                        break;


                    case DateFormat.LongDateTime:
                        if (dateField)
                            shortDate = date.ToLongDateString();
                        if (!excludeUI && date.TimeOfDay.Ticks == 0)
                            break;
                        longTime = date.ToLongTimeString();
                        break;

                    case DateFormat.Short:
                        if (dateField)
                            shortDate = date.ToShortDateString();
                        if (!excludeUI && date.TimeOfDay.Ticks == 0)
                            break;
                        longTime = date.ToShortTimeString();
                        break;

                    case DateFormat.ShortTime:
                        if (dateField)
                            shortDate = date.ToShortDateString();
                        if (!excludeUI && date.TimeOfDay.Ticks == 0)
                            break;
                        longTime = date.ToShortTimeString();
                        break;

                    case DateFormat.ShortDateTime:
                        if (dateField)
                            shortDate = date.ToShortDateString();
                        if (!excludeUI && date.TimeOfDay.Ticks == 0)
                            break;
                        longTime = date.ToShortTimeString();
                        break;

                    // Custom accepts CustomTimeFormat only without the date letters M, y and d,
                    // and CustomDateFormat only without the time letters h, H, m, s and f.
                    // Otherwise an editor-targeted call shows a message and both strings stay
                    // empty, so the boxes are cleared.
                    case DateFormat.Custom:
                        if (!DateComponentExist())
                        {
                            if (!TimeComponentExist())
                            {

                                // With both custom formats set, the time is produced only for
                                // editor-targeted calls. A None call then returns the date alone,
                                // even at 14:30.
                                if (!Weltador.Elredor.ElredorString.IsEmpty(CustomDateFormat) && !Weltador.Elredor.ElredorString.IsEmpty(CustomTimeFormat))
                                {
                                    if (dateField)
                                        shortDate = date.ToString(CustomDateFormat);
                                    if (excludeUI)
                                        longTime = date.ToString(CustomTimeFormat);
                                }
                                else if (Weltador.Elredor.ElredorString.IsEmpty(CustomDateFormat) && !Weltador.Elredor.ElredorString.IsEmpty(CustomTimeFormat))
                                {
                                    if (dateField)
                                        shortDate = date.ToShortDateString();
                                    if (excludeUI)
                                        longTime = date.ToString(CustomTimeFormat);
                                }
                                else if (!Weltador.Elredor.ElredorString.IsEmpty(CustomDateFormat) && Weltador.Elredor.ElredorString.IsEmpty(CustomTimeFormat))
                                {
                                    if (dateField)
                                        shortDate = date.ToString(CustomDateFormat);
                                    if (!excludeUI && date.TimeOfDay.Ticks == 0)
                                        break;
                                    longTime = date.ToShortTimeString();
                                }
                                else if (Weltador.Elredor.ElredorString.IsEmpty(CustomDateFormat) && Weltador.Elredor.ElredorString.IsEmpty(CustomTimeFormat))
                                {
                                    if (dateField)
                                        shortDate = date.ToShortDateString();
                                    if (excludeUI || date.TimeOfDay.Ticks != 0)
                                        longTime = date.ToShortTimeString();
                                }

                            }
                            else
                            {
                                if (uiType != DateTimeUI.None)
                                    ElredorMessageBox.Show(Resources.TimeComponentNotAllowed, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Information, null);
                            }
                        }
                        else
                        {
                            if (uiType != DateTimeUI.None)
                                ElredorMessageBox.Show(Resources.DateComponentNotAllowed, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Information, null);
                        }
                        break;
                }
            }

            //Finally set the Display Texts for the Editors.
            if (uiType == DateTimeUI.CalcTime)
                return longTime;

            if (uiType != DateTimeUI.None)
            {
                // The date box is written only for DateAndTime and only when its text differs.
                // This avoids a TextChanged that would reopen suggestions and restart the timer.
                // The color is reset because the new text is valid.
                if (dateField && (uiType == DateTimeUI.DateAndTime && richTextBoxDate.Text != shortDate))
                {
                    richTextBoxDate.ForeColor = this.ForeColor;
                    richTextBoxDate.Text = shortDate;
                }

                // The time box is written for DateAndTime and TimeOnly alike, whenever time is
                // shown and its text differs.
                if (excludeUI && (richTextBoxTime.Text != longTime))
                {
                    richTextBoxTime.ForeColor = this.ForeColor;
                    richTextBoxTime.Text = longTime;
                }
            }

            // Date and time are joined by one space. With no time text, ShowZeroTime in time modes
            // still appends the short time, so midnight reads as a date followed by the culture's
            // short time for midnight.
            if (!Weltador.Elredor.ElredorString.IsEmpty(longTime))
                if (!Weltador.Elredor.ElredorString.IsEmpty(shortDate))
                    return shortDate + " " + longTime;
                else
                    return longTime;
            else
                if ((DisplayMode == DateTimePickerMode.DateTime || DisplayMode == DateTimePickerMode.Time) && showZeroTime)
                    return shortDate + " " + date.ToShortTimeString();
                else
                    return shortDate;
        }

        private bool TimeComponentExist()
        {
            // Looks for time format letters (h, H, m, s, f) in the custom date format. A null
            // format counts as none found.
            string str = "hHmsf";
            return (this.CustomDateFormat == null) ? false : (this.CustomDateFormat.IndexOfAny(str.ToCharArray()) != -1);
        }

        private bool DateComponentExist()
        {
            // Looks for date format letters (M, y, d) in the custom time format. Case matters
            // here: capital M is month, lowercase m is minutes.
            string str = "Myd";
            return (this.CustomTimeFormat == null) ? false : (this.CustomTimeFormat.IndexOfAny(str.ToCharArray()) != -1);
        }

        /// <summary>
        /// Hides the years,days,months or mins,hours fields depending upon the DateFormat.
        /// </summary>
        private void SetDateTimePickerFormats()
        {
            // Long and Short map to Date, the two DateTime formats to DateTime, and the two Time
            // formats to Time. Custom keeps the current mode. Each assignment goes through
            // DisplayMode, which re-lays out the panels.
            switch (this.DateFormat)
            {
                case DateFormat.Long:
                    this.DisplayMode = DateTimePickerMode.Date;
                    break;

                case DateFormat.Short:
                    this.DisplayMode = DateTimePickerMode.Date;
                    break;

                case DateFormat.ShortDateTime:
                    this.DisplayMode = DateTimePickerMode.DateTime;
                    break;

                case DateFormat.LongDateTime:
                    this.DisplayMode = DateTimePickerMode.DateTime;
                    break;

                case DateFormat.ShortTime:
                    this.DisplayMode = DateTimePickerMode.Time;
                    break;

                case DateFormat.LongTime:
                    this.DisplayMode = DateTimePickerMode.Time;
                    break;
            }
        }

        private void ShowTimePickerDropDown()
        {
            // Read-only controls never open the time list, even from the keyboard.
            if (!this.ReadOnly)
            {
                // The list opens below the control. Left-to-right aligns its right edge with the
                // control's right edge, and right-to-left places it from the splitter.
                if (this.RightToLeft == RightToLeft.Yes)
                {
                    timePicker.Show(this, splitter1.Left + timePicker.Width, this.DisplayRectangle.Bottom);
                }
                else
                {
                    timePicker.Show(this, this.Width - timePicker.Width, this.DisplayRectangle.Bottom);
                }
            }
        }

        private void ShowMonthCalendarDropDown()
        {
            // A null value opens the calendar on today instead of the MinValue marker.
            if (this.CurrentDateIsNull)
            {
                monthCalendarDropDown.SetCurrentDate(DateTime.Today.Date);
            }
            else
            {
                monthCalendarDropDown.SetCurrentDate(CurrentDate);
            }

            int xPosition = 0;
            // With the time box visible, the calendar's right edge lines up with the splitter,
            // under the date panel. Otherwise it lines up with the control's right edge.
            if (richTextBoxTime.Visible)
            {
                xPosition = splitter1.Left;
            }
            else
            {
                Rectangle r = this.DisplayRectangle;
                xPosition = r.Width;
            }

            // This is not skipped when read-only. The calendar's own ReadOnly flag, set by the
            // ReadOnly property, limits changes instead.
            if (this.RightToLeft == RightToLeft.Yes)
            {
                monthCalendarDropDown.ShowMonthCalendar(this, this.Left + monthCalendarDropDown.DisplayRectangle.Width, this.DisplayRectangle.Bottom);
            }
            else
            {
                monthCalendarDropDown.ShowMonthCalendar(this, xPosition - monthCalendarDropDown.DisplayRectangle.Width, this.DisplayRectangle.Bottom);
            }
        }

        /// <summary>
        /// Event Handler that gets invoked 
        /// when the Month Calendar Button is clicked.
        /// Display Month Calendar for setting the date
        /// </summary>
        /// <param name="sender">Event Source Object</param>
        /// <param name="e">EventArgs Object</param>
        private void buttonDate_Click(object sender, System.EventArgs e)
        {
            this.ShowMonthCalendarDropDown();
            // Re-enables the date box after opening the calendar.
            richTextBoxDate.Enabled = true;
        }

        /// <summary>
        /// Event Handler that gets invoked 
        /// when the Time Picker Button is clicked.
        /// Display the Time Pocker for setting the Time
        /// </summary>
        /// <param name="sender">Event Source Object</param>
        /// <param name="e">EventArgs Object</param>
        private void buttonTime_Click(object sender, System.EventArgs e)
        {
            this.ShowTimePickerDropDown();
        }

        private void monthCalendar_DateChanged(object sender, System.EventArgs e)
        {
            // Read-only controls ignore the selection but still close the calendar and refocus.
            if (!this.ReadOnly)
            {
                // Cleared so that ValidComponent afterwards reflects only this conversion, which
                // SetTextBoxForeColor uses for coloring.
                textConverter.ValidComponent = ValidField.None;
                // A cleared calendar nulls the value. Otherwise this only raises the change event
                // if needed.
                this.CurrentDateIsNull = this.monthCalendarDropDown.SelectedDateIsNull;
                if (!monthCalendarDropDown.SelectedDateIsNull)
                {
                    textConverter.IsDateTimeNull = CurrentDateIsNull;
                    // The picked day is combined with the typed time, so choosing a day keeps the
                    // time already in the time box.
                    CurrentDate = textConverter.ConvertText(monthCalendarDropDown.SelectedDate.ToShortDateString(), richTextBoxTime.Text.Trim(), CurrentDate);
                    SetTextBoxForeColor(textConverter.ValidComponent);
                    SetFormattedDateTime(CurrentDate, DateTimeUI.DateAndTime);
                }
            }
            this.Focus();
            monthCalendarDropDown.Close();
        }

        #region Initialize the control
        private void InitializeControl()
        {
            // Applied again here so button look and insets match once the control is built.
            BorderStyle = BorderStyle.Fixed3D;
            // The buttons are kept out of tab order, so Tab moves between the editors through
            // ProcessCmdKey.
            this.buttonDate.TabStop = false;
            this.buttonTime.TabStop = false;

            // Get the translated key words from the DateTimeParser class
            string[] arr = textConverter.TranslatedValues;
            Array.Sort(arr);
            keyWordList = new StructKeyWord[arr.Length];
            for (int i = 0; i < arr.Length; i++)
            {
                keyWordList[i] = new StructKeyWord(arr[i], 0);
            }
            richTextBoxDate.KeyWordList = keyWordList;
            // The calendar's range becomes the clamp range used by SetCurrentDate.
            MinDate = monthCalendarDropDown.MinDate;
            MaxDate = monthCalendarDropDown.MaxDate;
        }
        #endregion
        #region Keyboard & mouse events

        /// <summary>
        /// Assign the highlight cursor to the date field
        /// </summary>
        /// <param name="e">he EventArgs object</param>
        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // Any key reaching the control itself selects the whole date text, ready to be
            // overtyped.
            base.OnKeyDown(e);
            // Assing the focus to the date field
            richTextBoxDate.SelectAll();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Tab out of the date box with an uncommitted edit commits first, with the timer
            // stopped and onExit set, so the value is current before focus moves.
            if (keyData == Keys.Tab && richTextBoxDate.Focused &&
                (textConverter.ValidComponent == ValidField.None))
            {
                onExit = true;
                this.changeTimer.Stop();

                this.ChangeValue(DateTimeUI.DateAndTime, true);
                onExit = false;
            }

            //If Tab was pressed open a new dropdown.
            if (keyData == Keys.Tab && richTextBoxDate.Focused && pnlTime.Visible)
            {
                richTextBoxTime.Focus();
                return true;
            }
            else if (keyData == (Keys.Tab | Keys.Shift) && richTextBoxTime.Focused && pnlDate.Visible)
            {
                richTextBoxDate.Focus();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        public override bool Focused
        {
            get
            {
                // While an editor is visible, the control counts as focused when either editor has
                // focus; the UserControl itself rarely holds it.
                if (richTextBoxDate.Visible || richTextBoxTime.Visible)
                    return (richTextBoxDate.Focused || richTextBoxTime.Focused);
                else
                    return base.Focused;
            }
        }

        /// <summary>
        /// Event handler for both a Key down press as well as mouse button press
        /// Handles closing the drop downs when a date is selected and opening the
        /// month calendar drop dowm
        /// </summary>
        /// <param name="sender">Event Source for the event</param>
        /// <param name="e">KeyEventArgs Object</param>
        private void richTextBoxDate_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Every key marks the text as not converted. Losing focus, Tab and validation then
            // commit it.
            textConverter.ValidComponent = ValidField.None;

            // Enter takes the selected suggestion if the list is open. Otherwise it counts keyword
            // use and parses the text at once.
            if (e.KeyCode == Keys.Return)
            {
                if (ComboList.DroppedDown)
                {
                    richTextBoxDate.Text = ComboList.SelectedItem.ToString();
                    ComboList.DroppedDown = false;
                }
                else
                {
                    UpdateList();
                    ManipulateDates();
                }
            }

            // Alt+Up or Esc closes both the calendar and the suggestion list.
            if ((e.Alt && e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Escape))
            {
                monthCalendarDropDown.Close();
                ComboList.DroppedDown = false;
            }

            // Alt+Down or F4 opens the calendar. The return skips the arrow-key handling below.
            if ((e.Alt && e.KeyCode == Keys.Down) || (!e.Alt && e.KeyCode == Keys.F4))
            {
                ShowMonthCalendarDropDown();
                return;
            }

            // Up and Down move through open suggestions; with the list closed they step the date
            // by a day.
            if (ComboList.DroppedDown)
            {
                NavigateCombo(e.KeyCode);
            }
            else
            {
                AdjustDates(e.KeyCode);
            }

        }

        private void UpdateList()
        {
            // Only an exact, case-sensitive match with the box text counts. The list is re-sorted
            // and handed back to the box, so frequent keywords are listed first.
            for (int i = 0; i < KeyWordList.Length; ++i)
            {
                if (richTextBoxDate.Text == KeyWordList[i].KeyWord)
                {
                    KeyWordList[i].Count = KeyWordList[i].Count + 1;
                    SortArray();
                    richTextBoxDate.KeyWordList = KeyWordList;
                }
            }
        }

        private void ManipulateDates()
        {
            // An empty box is nulled inside IsDateFieldEmpty; the else branch then clears the
            // editors and resets colors.
            if (!IsDateFieldEmpty())
            {
                textConverter.IsDateTimeNull = CurrentDateIsNull;
                // The current value is passed as the base, so partial input is resolved against
                // it.
                DateTime date = textConverter.ConvertText(richTextBoxDate.Text.Trim(), richTextBoxTime.Text.Trim(), currentDate);

                // A valid parse is stored and the editors are reformatted. An invalid one only
                // turns the date red and leaves CurrentDate unchanged.
                if (textConverter.ValidComponent != ValidField.None)
                {
                    CurrentDate = date;
                    richTextBoxDate.ForeColor = this.ForeColor;
                    richTextBoxTime.ForeColor = this.ForeColor;
                    this.SetFormattedDateTime(CurrentDate, DateTimeUI.DateAndTime);
                }
                else
                    richTextBoxDate.ForeColor = Color.Red;
            }
            else
            {
                CurrentDateIsNull = true;
                SetTextBoxForeColor(ValidField.DateTime);
                this.SetFormattedDateTime(CurrentDate, DateTimeUI.DateAndTime);
            }
        }

        private void NavigateCombo(System.Windows.Forms.Keys keyPressed)
        {
            // Both directions wrap. With three items, Down at index 2 goes to 0 and Up at index 0
            // goes to 2.
            if (keyPressed == Keys.Down)
            {
                if (ComboList.SelectedIndex < (ComboList.Items.Count - 1))
                {
                    ComboList.SelectedIndex = ComboList.SelectedIndex + 1;
                }
                else
                {
                    ComboList.SelectedIndex = 0;
                }
            }
            else if (keyPressed == Keys.Up)
            {
                if (ComboList.SelectedIndex > 0)
                {
                    ComboList.SelectedIndex = ComboList.SelectedIndex - 1;
                }
                else
                {
                    ComboList.SelectedIndex = ComboList.Items.Count - 1;
                }
            }
        }

        private void richTextBoxDate_Leave(object sender, System.EventArgs e)
        {
            // Raises the control's own Leave when the date box is left.
            base.OnLeave(e);
        }

        private void richTextBoxDate_LostFocus(object sender, System.EventArgs e)
        {
            // Commits an uncommitted edit when the date box loses focus, with the timer stopped
            // and onExit set as in OnValidating.
            if (textConverter.ValidComponent == ValidField.None)
            {
                onExit = true;
                this.changeTimer.Stop();

                this.ChangeValue(DateTimeUI.DateAndTime, true);
                onExit = false;
            }
        }

        /// <summary>
        /// Central commit path for the timer, Tab, losing focus and validation. It takes a pending
        /// suggestion or counts keyword use, builds date and time text for the mode, parses it,
        /// then stores the value or flags the error. If nothing is left to parse, it nulls the
        /// value.
        /// </summary>
        private void ChangeValue(DateTimeUI uiType, bool resetFormat)
        {
            textConverter.ValidComponent = ValidField.None;
            // From now on OnValidating may show its format message.
            vlaueChangedInitially = true;
            // With no suggestion list open, an exact keyword match counts one more use.
            if (!ComboList.DroppedDown)
            {
                //This if block is used to increment the count when a user use Drop down options
                for (int i = 0; i < KeyWordList.Length; ++i)
                {
                    if (richTextBoxDate.Text == KeyWordList[i].KeyWord)
                    {
                        KeyWordList[i].Count = KeyWordList[i].Count + 1;
                        SortArray();
                        richTextBoxDate.KeyWordList = KeyWordList;
                    }

                }
            }
            else
            {
                // onValue stops the TextChanged handler from refiltering while the chosen
                // suggestion is copied in. Timer-driven calls (None) leave the list open.
                onValue = true;
                richTextBoxDate.Text = ComboList.SelectedItem.ToString();
                if(uiType != DateTimeUI.None)
                    ComboList.DroppedDown = false;
                onValue = false;
            }

            bool timeField = (this.DisplayMode == DateTimePickerMode.DateTime)
                || (this.DisplayMode == DateTimePickerMode.Time);

            bool dateField = (this.DisplayMode == DateTimePickerMode.DateTime) ||
                (this.DisplayMode == DateTimePickerMode.Date);

            string dateText = richTextBoxDate.Text.Trim();
            string timeText = richTextBoxTime.Text.Trim();

            // When the date is shown but empty, the time is ignored too. A lone time in DateTime
            // mode therefore nulls the value instead of being parsed.
            if (dateField && Weltador.Elredor.ElredorString.IsEmpty(dateText))
                timeText = "";
            
            if (!Weltador.Elredor.ElredorString.IsEmpty(dateText) || (timeField && !Weltador.Elredor.ElredorString.IsEmpty(timeText)))
            {
                //the date and/or time can be converted to DateTime Object.
                textConverter.IsDateTimeNull = CurrentDateIsNull;

                // In Time mode the date box is hidden and empty. The current day is supplied so
                // that only the time changes.
                if (!this.CurrentDateIsNull 
                    && this.DisplayMode == DateTimePickerMode.Time &&
                    Weltador.Elredor.ElredorString.IsEmpty(dateText))
                {
                    dateText = (this.CurrentDate.ToShortDateString()).Trim();
                }

                // Time text is passed only in modes that show the time box.
                DateTime date = textConverter.ConvertText(dateText, (timeField) ? timeText : "", currentDate);

                if (textConverter.ValidComponent != ValidField.None)
                {
                    //Set the new date and/or time 
                    if (!readOnly)
                    {
                        SetCurrentDate(date, uiType, resetFormat);
                    }

                    //Reset the Text colors for both controls.
                    richTextBoxDate.ForeColor = this.ForeColor;
                    richTextBoxTime.ForeColor = this.ForeColor;
                }
                else
                {
                    //either date or time or both are invalid
                    richTextBoxDate.ForeColor = Color.Red;
                    this.RefreshIncorrectData(dateText, timeText);
                }

                // Clearing the flags makes the next click in either box select all its text again.
                richTextBoxDateTextSelected = false;
                richTextBoxTimeTextSelected = false;
                return;
            }

            // Reached only when there is nothing to parse.
            CurrentDateIsNull = true;
        }

        private void richTextBoxTime_Leave(object sender, System.EventArgs e)
        {
            // In date modes the time is parsed with the date box. In Time mode the hidden date box
            // first gets CurrentDate's day, so the converter sees both parts. An empty time box
            // nulls the value.
            if (DisplayMode != DateTimePickerMode.Time)
            {
                UpdateTime();
            }
            else if (!Weltador.Elredor.ElredorString.IsEmpty(this.richTextBoxTime.Text))
            {
                this.richTextBoxDate.Text = this.CurrentDate.Date.ToShortDateString();
                this.UpdateTime();
            }
            else
            {
                CurrentDateIsNull = true;
            }

            richTextBoxDateTextSelected = false;
            richTextBoxTimeTextSelected = false;
            // Raises the control's own Leave after the time edit is committed.
            base.OnLeave(e);
        }

        private void richTextBoxTime_LostFocus(object sender, System.EventArgs e)
        {
            base.OnLostFocus(e);
        }

        private void richTextBoxTime_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
        }

        private void richTextBoxTime_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {

            // Enter commits the time like leaving the box does. The one exception is date modes
            // with an empty date box: that nulls the value and clears both editors.
            if (e.KeyCode == Keys.Return)
            {
                if (DisplayMode != DateTimePickerMode.Time)
                    if (!IsDateFieldEmpty())
                        UpdateTime();
                    else
                    {
                        CurrentDateIsNull = true;
                        SetFormattedDateTime(CurrentDate, DateTimeUI.DateAndTime);
                        SetTextBoxForeColor(ValidField.DateTime);
                    }
                else if (!Weltador.Elredor.ElredorString.IsEmpty(this.richTextBoxTime.Text))
                {
                    this.richTextBoxDate.Text = this.CurrentDate.Date.ToShortDateString();
                    this.UpdateTime();
                }
                else
                {
                    CurrentDateIsNull = true;
                }
            }

            // Alt+Down or F4 opens the time list, and Alt+Up closes it.
            if ((e.Alt && e.KeyCode == Keys.Down) || (!e.Alt && e.KeyCode == Keys.F4))
            {
                this.ShowTimePickerDropDown();
            }

            if (e.Alt && e.KeyCode == Keys.Up)
            {
                timePicker.Close();
            }

        }

        private void UpdateTime()
        {
            //If the time string cannot be converted to a TimeSpan object, then the 
            //text in the Date and Time fields are invalid.
            textConverter.ValidComponent = ValidField.None;
            DateTime date;

            string timeText = richTextBoxTime.Text.Trim();
            // In date modes a time cannot stand alone. With no date, the time turns red and
            // nothing is stored.
            if (this.CurrentDateIsNull && this.DisplayMode != DateTimePickerMode.Time)
            {
                richTextBoxTime.ForeColor = Color.Red;
                return;
            }

            string dateText = richTextBoxDate.Text.Trim();
            // CurrentDate is the base, so a time-only result keeps the current day.
            date = textConverter.ConvertText(dateText, timeText, CurrentDate);

            // A Date-only result is rejected here because this path commits a time.
            if (textConverter.ValidComponent == ValidField.DateTime ||
                textConverter.ValidComponent == ValidField.Time)
            {
                if (!readOnly)
                    CurrentDate = date;

                // Valid time text is drawn in black rather than ForeColor, and only the time box
                // is rewritten (TimeOnly).
                richTextBoxTime.ForeColor = Color.Black;
                this.SetFormattedDateTime(CurrentDate, DateTimeUI.TimeOnly);
            }
            else
            {
                richTextBoxTime.ForeColor = Color.Red;
                this.RefreshIncorrectData(dateText, timeText);
            }
        }

        private void RefreshIncorrectData(string dateText, string timeText)
        {
            bool timeField = (this.DisplayMode == DateTimePickerMode.DateTime)
                || (this.DisplayMode == DateTimePickerMode.Time);

            string text = dateText;
            // The time is appended only in time modes when it is not empty. Date "abc" with time
            // "25:99" gives "abc 25:99".
            if (timeField && !Weltador.Elredor.ElredorString.IsEmpty(timeText))
                text += (Weltador.Elredor.ElredorString.IsEmpty(timeText)) ? "" : " " + timeText;

            OnIncorrectTextChange(text);
        }

        private void timePicker_TimeSelected(object sender, System.EventArgs e)
        {
            textConverter.ValidComponent = ValidField.None;
            // With a date, the picked time is combined with the date box text. In Time mode it
            // goes with CurrentDate's day. With a null date in date modes nothing is stored and
            // the list just closes.
            if (!CurrentDateIsNull && DisplayMode != DateTimePickerMode.Time)
            {
                CurrentDate = textConverter.ConvertText(richTextBoxDate.Text.Trim(), (timePicker.CurrentTime).Trim(), CurrentDate);
            }
            else if(DisplayMode == DateTimePickerMode.Time)
            {
                CurrentDate = textConverter.ConvertText((CurrentDate.ToShortDateString()).Trim(), (timePicker.CurrentTime).Trim(), CurrentDate);
            }
            timePicker.Close();
        }

        private void buttonTime_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Alt && e.KeyCode == Keys.Down)
            {
                this.ShowTimePickerDropDown();
            }

            if (e.Alt && e.KeyCode == Keys.Up)
            {
                timePicker.Close();
            }
        }

        private void buttonDate_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Alt && e.KeyCode == Keys.Down)
            {
                this.ShowMonthCalendarDropDown();
            }

            if (e.Alt && e.KeyCode == Keys.Up)
            {
                monthCalendarDropDown.Close();
            }
            // Any key on the date button also closes the time list.
            timePicker.Close();
        }



        /// <summary>
        /// Checks whether the date field is empty or not
        /// </summary>
        /// <returns>True if the Contents of RichTextBoxDate is String.Empty</returns>

        private bool IsDateFieldEmpty()
        {
            // Not a pure check: an empty date box also nulls CurrentDate, which can raise
            // CurrentDateChanged.
            if (Weltador.Elredor.ElredorString.IsEmpty(richTextBoxDate.Text))
            {
                CurrentDateIsNull = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets the ForeColor for all the texts in the texteditors to be red or black as appropriate.
        /// </summary>
        /// <param name="validField">Enumeration instance indicating which text is invalid.</param>
        private void SetTextBoxForeColor(ValidField validField)
        {
            // The valid part keeps ForeColor and the other part turns red. ValidField.DateTime
            // means both parts are valid.
            if (validField == ValidField.DateTime)
            {
                richTextBoxDate.ForeColor = this.ForeColor;
                richTextBoxTime.ForeColor = this.ForeColor;
            }
            else if (validField == ValidField.Date)
            {
                richTextBoxDate.ForeColor = this.ForeColor;
                richTextBoxTime.ForeColor = Color.Red;
            }
            else if (validField == ValidField.Time)
            {
                richTextBoxDate.ForeColor = Color.Red;
                richTextBoxTime.ForeColor = this.ForeColor;
            }
            else if (validField == ValidField.None)
            {
                richTextBoxDate.ForeColor = Color.Red;
                richTextBoxTime.ForeColor = Color.Red;
            }
        }

        private void ElredorDateTimePicker_GotFocus(object sender, System.EventArgs e)
        {
            // Focus on the control is passed to the date box, or to the time box in Time mode.
            if (DisplayMode != DateTimePickerMode.Time)
            {
                richTextBoxDate.Focus();
            }
            else
            {
                richTextBoxTime.Focus();
            }
        }

        private void control_MouseDown(object sender, MouseEventArgs e)
        {
            // Clicks on the panels and editors are raised as this control's MouseDown. The
            // coordinates stay relative to the child that was clicked.
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Increases or decreases the current date by one day.
        /// </summary>
        /// <param name="key"></param>
        private void AdjustDates(System.Windows.Forms.Keys key)
        {
            // Ignored when read-only or disabled, and also when the value is null.
            if (this.ReadOnly || !this.Enabled)
                return;

            // Down adds a day and Up subtracts one. The result goes through the CurrentDate
            // setter, so it is clamped to MinDate and MaxDate.
            if (key == Keys.Down)
            {
                if (!CurrentDateIsNull)
                {
                    CurrentDate = CurrentDate.AddDays(1);
                    SetFormattedDateTime(CurrentDate, DateTimeUI.DateAndTime);
                }
            }
            else if (key == Keys.Up)
            {
                if (!CurrentDateIsNull)
                {
                    CurrentDate = CurrentDate.AddDays(-1);
                    SetFormattedDateTime(CurrentDate, DateTimeUI.DateAndTime);
                }
            }

        }

        #endregion



        /// <summary>
        /// Event handler for the date field receiving focus
        /// Selects all text on focus
        /// </summary>
        /// <param name="sender">The focus event source</param>
        /// <param name="e">The EventArgs object</param>
        private void richTextBoxDate_GotFocus(object sender, System.EventArgs e)
        {
            // Records this control with the current thread's explorer as its last active framework
            // control, then selects the date text.
            IElredorApplication.GetExplorerFromCurrentThread().FeatureSupport.LastActiveFrameworkControl = this;
            richTextBoxDate.SelectAll();
        }

        /// <summary>
        /// Event handler for the date field Mouse up event Selects all text on focus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void richTextBoxDate_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only the first mouse-up after entering the box selects all; later clicks place the
            // caret normally.
            if (!richTextBoxDateTextSelected)
            {
                richTextBoxDate.SelectAll();
                richTextBoxDateTextSelected = true;
            }
        }
        /// <summary>
        /// Event handler for the time field Mouse up event Selects all text on focus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void richTextBoxTime_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!richTextBoxTimeTextSelected)
            {
                richTextBoxTime.SelectAll();
                richTextBoxTimeTextSelected = true;
            }
        }

        private void richTextBoxTime_GotFocus(object sender, System.EventArgs e)
        {
            IElredorApplication.GetExplorerFromCurrentThread().FeatureSupport.LastActiveFrameworkControl = this;
            richTextBoxTime.SelectAll();
        }

        private void richTextBoxTime_TextChanged(object sender, System.EventArgs e)
        {
            // Ignored while a suggestion is copied in. Edits made during a commit do not restart
            // the timer either.
            if (onValue)
                return;
            if (!onExit)
            {
                changeTimer.Stop();
                changeTimer.Start();
            }
        }

        /// <summary>
        /// This function will sort out the array and give out the Desending order of keyword
        /// according to the lovFrequency.
        /// </summary>
        private void SortArray()
        {
            // Bubble sort by descending Count. Swaps happen only when strictly smaller, so equal
            // counts keep their alphabetical order. Counts 0, 2, 1 become 2, 1, 0.
            for (int j = keyWordList.Length - 1; j >= 0; j--)
            {
                for (int count = 1; count <= j; count++)
                {
                    if (keyWordList[count - 1].Count < keyWordList[count].Count)
                    {
                        StructKeyWord temp = keyWordList[count - 1];
                        keyWordList[count - 1] = keyWordList[count];
                        keyWordList[count] = temp;
                    }
                }
            }
        }

        /// <summary>
        /// Convert the frequencyList string and load in to the KeyWordList
        /// </summary>
        /// <param name="frequencyList">KeyWords with their frequencies in a string format</param>
        private void StringToArray(string frequencyList)
        {
            int i = 0;
            // Fills existing KeyWordList slots in order from "keyword#count," entries.
            // "May#3,June#1," sets slot 0 to May with count 3 and slot 1 to June with count 1.
            // Parsing stops when no '#' remains or an entry starts with '#'. A keyword containing
            // ',' or '#' splits wrongly. More entries than slots throws IndexOutOfRangeException.
            while (frequencyList.IndexOf("#") > 0)
            {
                KeyWordList[i].KeyWord = frequencyList.Substring(0, frequencyList.IndexOf(",")).Substring(0, frequencyList.Substring(0, frequencyList.IndexOf(",")).IndexOf("#"));
                KeyWordList[i].Count = Convert.ToInt32(frequencyList.Substring(0, frequencyList.IndexOf(",")).Substring(frequencyList.Substring(0, frequencyList.IndexOf(",")).IndexOf("#") + 1));
                frequencyList = frequencyList.Substring(frequencyList.IndexOf(",") + 1);
                i++;
            }
        }

        /// <summary>
        /// Convert the KeyWordList in to a string which containes KeyWords with their lovFrequency.
        /// </summary>
        /// <returns>The converted string list</returns>
        private string ArrayToString()
        {
            // Every entry ends with a comma, so the text ends with one; StringToArray relies on
            // that to cut each entry.
            string frequencyList = "";
            for (int i = 0; i < keyWordList.Length; i++)
            {
                frequencyList += keyWordList[i].KeyWord + "#" + keyWordList[i].Count + ",";
            }
            return frequencyList;
        }

        /// <summary>
        /// Filers KeyWords when a letter is typed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void richTextBoxDate_TextChanged(object sender, System.EventArgs e)
        {
            if (onValue)
                return;
            ComboList.Cursor = System.Windows.Forms.Cursors.Arrow;
            // Only the text before the caret is matched, upper-cased, so matching ignores case.
            string strTypedText = richTextBoxDate.Text.Substring(0, richTextBoxDate.SelectionStart).ToUpper();
            ComboList.Items.Clear();
            // An empty prefix raises the inherited TextChanged, refits the date panel for the
            // combined formats and closes the list.
            if (Weltador.Elredor.ElredorString.IsEmpty(strTypedText) || update == true)
            {
                base.OnTextChanged(e);
                ValidateDateWidth();
                ComboList.DroppedDown = false;
            }
            else
            {
                IEnumerator iEnum = richTextBoxDate.KeyWordList.GetEnumerator();
                bool done = false;

                //Loop trough KeyWordList and add them to the ComboBox
                while (iEnum.MoveNext() && !done)
                {
                    string strKeyWord;
                    StructKeyWord structKeyWord = (StructKeyWord)iEnum.Current;
                    strKeyWord = structKeyWord.KeyWord;

                    // A keyword is listed when it starts with the prefix but is not already fully
                    // typed. Keywords come in KeyWordList order, most used first after SortArray.
                    if ((strKeyWord.ToUpper().IndexOf(strTypedText) == 0) &&
                        !Weltador.Elredor.ElredorString.EqualsIgnoreCase(strKeyWord, strTypedText))
                    {
                        ComboList.Items.Add(((StructKeyWord)iEnum.Current).KeyWord);
                    }
                }

                // The list opens only for two or more matches, with the first one selected. A
                // single match is not offered.
                if (ComboList.Items.Count > 1)
                {
                    ComboList.DroppedDown = true;
                    ComboList.SelectedIndex = 0;
                    System.Windows.Forms.Cursor.Current = Cursors.Arrow;
                }
                else
                {
                    ComboList.DroppedDown = false;
                }
            }
            // Each keystroke restarts the 200 ms commit timer unless a commit is already running.
            if (!onExit)
            {
                changeTimer.Stop();
                changeTimer.Start();
            }
        }

        private void ComboList_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            richTextBoxDate.Text = ComboList.SelectedText;
        }

        private void ComboList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter copies the combo's SelectedText, the highlighted part of its edit text, into
            // the date box and returns focus there.
            if (e.KeyCode == Keys.Return)
            {
                richTextBoxDate.Text = ComboList.SelectedText;
                richTextBoxDate.Focus();
            }
        }

        #region Theme related methods

        private void SetThemeVariables()
        {
            // Nothing is themed until an application instance exists.
            if (IElredorApplication.ElredorApplication != null)
            {
                this.SuspendLayout();
                if (this.ReadOnly)
                {
                    // Read-only colors are set through the base setters, so enabledBackColor and
                    // enabledForeColor keep the user's colors for later restoring.
                    if (useThemes)
                    {
                        base.BackColor = ElredorColors.ReadOnlyControl;
                        richTextBoxDate.BackColor = base.BackColor;
                        richTextBoxTime.BackColor = base.BackColor;

                        base.ForeColor = IElredorApplication.ElredorApplication.UserProfileOptions.ReadOnlyTextColor;
                        richTextBoxDate.ForeColor = this.ForeColor;
                        richTextBoxTime.ForeColor = this.ForeColor;
                    }
                    else
                    {
                        base.BackColor = enabledBackColor;
                        richTextBoxDate.BackColor = enabledBackColor;
                        richTextBoxTime.BackColor = enabledBackColor;

                        base.ForeColor = enabledForeColor;
                        richTextBoxDate.ForeColor = enabledForeColor;
                        richTextBoxTime.ForeColor = enabledForeColor;
                    }
                }
                else if (useThemes)
                {
                    // Editable with themes: the theme colors go through this class's setters,
                    // which also store them as the enabled colors. Editable without themes changes
                    // nothing.
                    this.BackColor = this.richTextBoxTime.BackColor = this.richTextBoxDate.BackColor =
                        ElredorThemedStyles.Common.Background;
                    this.ForeColor = ElredorThemedStyles.Common.Foreground;
                    if (timePicker != null)
                        timePicker.SetTheme();
                }
                this.ResumeLayout(false);
            }
        }

        protected virtual void OnReadOnlyChanged(EventArgs e)
        {
            if (ReadOnlyChanged != null)
                ReadOnlyChanged(this, e);
        }

        protected override void OnCreateControl()
        {
            // Themes and height are applied once the control is created.
            base.OnCreateControl();
            SetTheme();
            ResetHeight();
        }

        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(true)]
        [Category("Behavior")]
        [Description("Determines whether the controls is updatable or not.\r\nNote that this has no effect when the control is data bound as the framework will override the value set at design time, provided AutoHandleUpdatable is set to true.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Updatable
        {
            // The inverse of ReadOnly. The setter acts only when it would change the state.
            get { return !this.ReadOnly; }
            set
            {
                if (this.ReadOnly == value)
                {
                    this.ReadOnly = !value;
                }
            }
        }

        [DefaultValue(true)]
        [Category("Behavior")]
        [Description("Determines whether the updatable state of the control is automatically handled or not.\r\nNote that this is only valid when the control is data bound.")]
        public bool AutoHandleUpdatable
        {
            get { return autoHandleUpdatable; }
            set
            {
                // Only stored here.
                if (value != autoHandleUpdatable)
                {
                    autoHandleUpdatable = value;
                }
            }
        }

        [Category("Appearance"), Description("Specifies whether the theming should  be used with this control.")]
        [DefaultValue(true)]
        public bool UseThemes
        {
            get
            {
                return useThemes;
            }
            set
            {
                // Colors are reapplied only when the flag changes.
                if (useThemes != value)
                {
                    useThemes = value;
                    SetTheme();
                }
            }
        }

        public void SetTheme()
        {
            // Skipped at design time, so the designer shows the raw colors.
            if (this.DesignMode)
                return;
            SetThemeVariables();
        }
        #endregion
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ComboList = new System.Windows.Forms.ComboBox();
            this.buttonDate = new Weltador.Elredor.Windows.Forms.ElredorLovButton();
            this.richTextBoxDate = new Weltador.Elredor.Windows.Forms.TypeAheadTextBox(this.components);
            this.buttonTime = new Weltador.Elredor.Windows.Forms.ElredorLovButton();
            this.richTextBoxTime = new System.Windows.Forms.RichTextBox();
            this.pnlDate = new Weltador.Elredor.Windows.Forms.ElredorPanel();
            this.systemPanel1 = new Weltador.Elredor.Windows.Forms.SystemPanel();
            this.pnlTime = new Weltador.Elredor.Windows.Forms.ElredorPanel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlDate.SuspendLayout();
            this.systemPanel1.SuspendLayout();
            this.pnlTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // ComboList
            // 
            this.ComboList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ComboList.Location = new System.Drawing.Point(2, 1);
            this.ComboList.Name = "ComboList";
            this.ComboList.Size = new System.Drawing.Size(72, 21);
            this.ComboList.TabIndex = 1;
            this.ComboList.TabStop = false;
            this.ComboList.Visible = false;
            // 
            // buttonDate
            // 
            this.buttonDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDate.BackColor = System.Drawing.SystemColors.Control;
            this.buttonDate.IconOffset = new System.Drawing.Point(1, 4);
            this.buttonDate.Location = new System.Drawing.Point(60, 0);
            this.buttonDate.Name = "buttonDate";
            this.buttonDate.Size = new System.Drawing.Size(15, 20);
            this.buttonDate.TabIndex = 0;
            this.buttonDate.TabStop = false;

            // 
            // richTextBoxDate
            // 
            this.richTextBoxDate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBoxDate.BackColor = System.Drawing.SystemColors.Window;
            this.richTextBoxDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBoxDate.KeyWordList = new StructKeyWord[0];
            this.richTextBoxDate.Location = new System.Drawing.Point(2, 1);
            this.richTextBoxDate.Multiline = false;
            this.richTextBoxDate.Name = "richTextBoxDate";
            this.richTextBoxDate.Size = new System.Drawing.Size(58, 18);
            this.richTextBoxDate.TabIndex = 0;
            this.richTextBoxDate.TabStop = false;
            this.richTextBoxDate.Text = "";
            // 
            // buttonTime
            // 
            this.buttonTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTime.BackColor = System.Drawing.SystemColors.Control;
            this.buttonTime.IconOffset = new System.Drawing.Point(1, 4);
            this.buttonTime.Location = new System.Drawing.Point(28, 0);
            this.buttonTime.Name = "buttonTime";
            this.buttonTime.Size = new System.Drawing.Size(15, 20);
            this.buttonTime.TabIndex = 2;
            this.buttonTime.TabStop = false;
            // 
            // richTextBoxTime
            // 
            this.richTextBoxTime.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBoxTime.BackColor = System.Drawing.Color.White;
            this.richTextBoxTime.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBoxTime.Location = new System.Drawing.Point(2, 1);
            this.richTextBoxTime.Multiline = false;
            this.richTextBoxTime.Name = "richTextBoxTime";
            this.richTextBoxTime.Size = new System.Drawing.Size(26, 18);
            this.richTextBoxTime.TabIndex = 1;
            this.richTextBoxTime.TabStop = false;
            this.richTextBoxTime.Text = "";
            // 
            // pnlDate
            // 
            this.pnlDate.Controls.Add(this.buttonDate);
            this.pnlDate.Controls.Add(this.richTextBoxDate);
            this.pnlDate.Controls.Add(this.ComboList);
            this.pnlDate.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlDate.Location = new System.Drawing.Point(0, 0);
            this.pnlDate.Name = "pnlDate";
            this.pnlDate.Size = new System.Drawing.Size(76, 20);
            this.pnlDate.TabIndex = 2;
            // 
            // systemPanel1
            // 
            this.systemPanel1.Controls.Add(this.pnlTime);
            this.systemPanel1.Controls.Add(this.splitter1);
            this.systemPanel1.Controls.Add(this.pnlDate);
            this.systemPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.systemPanel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.systemPanel1.Location = new System.Drawing.Point(0, 0);
            this.systemPanel1.Name = "systemPanel1";
            this.systemPanel1.Size = new System.Drawing.Size(128, 24);
            this.systemPanel1.TabIndex = 0;
            this.systemPanel1.TabStop = false;
            // 
            // pnlTime
            // 
            this.pnlTime.Controls.Add(this.richTextBoxTime);
            this.pnlTime.Controls.Add(this.buttonTime);
            this.pnlTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTime.Location = new System.Drawing.Point(80, 0);
            this.pnlTime.Name = "pnlTime";
            this.pnlTime.Size = new System.Drawing.Size(44, 20);
            this.pnlTime.TabIndex = 0;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.splitter1.Location = new System.Drawing.Point(76, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(4, 20);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
            // 
            // ElredorDateTimePicker
            // 
            this.Controls.Add(this.systemPanel1);
            this.Name = "ElredorDateTimePicker";
            this.Size = new System.Drawing.Size(128, 24);
            this.pnlDate.ResumeLayout(false);
            this.systemPanel1.ResumeLayout(false);
            this.pnlTime.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code

        #region IElredorLabelConnectedControl Members

        /// <summary>
        /// Label found by WhatsThisControlId, or set from outside.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ElredorLabel ConnectedLabel { get; set; }

        public string DisplayText
        {
            get
            {
                // Falls back to a fixed placeholder text when no label is connected.
                if (ConnectedLabel != null)
                    return ConnectedLabel.Text;
                else
                    return "NotAvaliable";
            }
        }

        public string WhatsThisControlId
        {
            get
            {
                // A connected label's name is the id. Otherwise the first call searches for one
                // and recurses once. If still none is found, that inner call returns the control's
                // Name. Later calls skip the search because the flag stays set.
                if (ConnectedLabel != null)
                {
                    return ConnectedLabel.Name;
                }
                else
                {
                    if (findConnectedLabel)
                        return this.Name;
                    else
                        findConnectedLabel = true;

                    ConnectedLabel = ElredorWhatsThis.FindConnectedLabel(this);
                    return WhatsThisControlId;
                }
            }
        }

        #endregion
        #region IElredorFrameworkControl Members

        [Browsable(false)]
        public ElredorControlInfo Info
        {
            get
            {
                // No control info is supplied by this control.
                return null;
            }
        }

        /// <summary>
        /// Explicit interface member that gives the framework the WinForms parent.
        /// </summary>
        Control IElredorFrameworkControl.Parent
        {
            get
            {
                return this.Parent;
            }
        }
        #endregion
    }
}
