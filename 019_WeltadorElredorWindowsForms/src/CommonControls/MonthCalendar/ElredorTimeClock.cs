/*
 * A themed control that hosts one time-only DateTimePicker with spin buttons and exposes the
 * chosen time as SelectedTime. The constructor runs InitializeComponent, then
 * InitializeThemeVariables, then InitializeClock; the theme step must come first because
 * InitializeClock copies TitleBackColor into BackColor. When the picker's value changes, its
 * handler stores the time of day in getTime, raises TimeSelected and refocuses the picker. Focus
 * loss and key presses on the picker are forwarded through PickerLostFocus and PickerKeyDown.
 * UpdateTime sets the picker without passing through that handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Weltador.Elredor.ThemeManager;
using System.ComponentModel;
namespace Weltador.Elredor.Windows.Forms.CommonControls.MonthCalendar
{
    public class ElredorTimeClock : ElredorLocalizedControl
    {
        /// <summary>
        /// Logical 145 x 30 size, scaled for the current DPI and applied in InitializeClock.
        /// </summary>
        private int clockHeight = Weltador.Elredor.Core.ElredorDPIUtilities.Scale(30);
        private int clockWidth = Weltador.Elredor.Core.ElredorDPIUtilities.Scale(145);
        /// <summary>
        /// The same RGB text feeds the DefaultValue attribute on TitleBackColor and the theme
        /// fallback in InitializeThemeVariables, so both agree with titleBackColor's initial value.
        /// </summary>
        private const string defTitleBackColor = @"158, 190, 245";
        private Color titleBackColor = Color.FromArgb(158, 190, 245);
        private Font font = new Font("Tahoma", 8.25f);
        private TimeSpan getTime = new TimeSpan();
        private DateTimePicker timePicker = new DateTimePicker();
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Order matters: InitializeClock reads TitleBackColor, so the themed colour has to be
        /// loaded before it runs.
        /// </summary>
        public ElredorTimeClock() : base()
        {
            InitializeComponent();
            InitializeThemeVariables();
            InitializeClock();
        }
        public TimeSpan SelectedTime
        {
            get { return getTime; }
            // Only hours, minutes and seconds are kept and combined with today's date, so days and
            // milliseconds are dropped: 1.02:30:15 shows as 02:30:15. Assigning a different picker
            // Value raises ValueChanged, which rewrites getTime from the picker and raises
            // TimeSelected.
            set
            {
                getTime = value;
                timePicker.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, getTime.Hours, getTime.Minutes, getTime.Seconds);
            }
        }
        // Summary:
        //      Initialize the clock and insert the datepicker with up and down button
        private void InitializeClock()
        {
            // Every handler below is attached to this instance, and the rest of the class only
            // uses the picker created here.
            timePicker = new DateTimePicker();
            timePicker.Format = DateTimePickerFormat.Time;
            timePicker.ShowUpDown = true;
            timePicker.Location = new Point(Weltador.Elredor.Core.ElredorDPIUtilities.Scale(22), Weltador.Elredor.Core.ElredorDPIUtilities.Scale(3));
            timePicker.Width = Weltador.Elredor.Core.ElredorDPIUtilities.Scale(101);

            timePicker.LostFocus += new System.EventHandler(timePicker_LostFocus);
            timePicker.ValueChanged += new System.EventHandler(timePicker_ValueChanged);
            timePicker.KeyDown += new KeyEventHandler(timePicker_KeyDown);
            timePicker.Font = font;
            this.Size = new Size(clockWidth, clockHeight);
            this.Controls.Add(timePicker);
            this.BackColor = TitleBackColor;
        }

        // Summary:
        //      Initialize the theme variables.
        private void InitializeThemeVariables()
        {
            // The colour converter parses the "158, 190, 245" text with the invariant culture. The
            // result is passed to the theme manager together with the
            // ElredorMonthCalendar/TitleBackColor keys.
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(Color));

            this.TitleBackColor = ElredorThemeManager.GetColor("ElredorMonthCalendar", "TitleBackColor", (Color)converter.ConvertFrom(null, System.Globalization.CultureInfo.InvariantCulture, defTitleBackColor));
            this.Invalidate();
        }

        /// <summary>
        /// These backing delegates are null until someone subscribes, so each raise point checks
        /// them before invoking.
        /// </summary>
        private EventHandler timeSelected;
        private EventHandler pickerLostFocus;


        /// <summary>
        /// This nested type hides System.EventHandler in this class, so every unqualified EventHandler
        /// here uses this delegate; the picker wiring names System.EventHandler.
        /// </summary>
        public delegate void EventHandler(object sender, EventArgs e);

        /// <summary>
        /// Each accessor reads the current list, builds the combined list and stores it only if the
        /// field is unchanged; otherwise it loops and retries, so concurrent subscribers cannot
        /// overwrite each other.
        /// </summary>
        public event EventHandler TimeSelected
        {
            add
            {
                while (true)
                {
                    EventHandler current = this.timeSelected;
                    EventHandler updated;
                    EventHandler expected;
                    updated = (EventHandler)Delegate.Combine(current, value);
                    if (((object)(System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.timeSelected, updated, expected = current))) ==
                      expected)
                        break;
                }
            }
            remove
            {
                while (true)
                {
                    EventHandler current = this.timeSelected;
                    EventHandler updated;
                    EventHandler expected;
                    updated = (EventHandler)Delegate.Remove(current, value);
                    if ((object)(System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.timeSelected, updated, expected = current)) ==
                      expected)
                        break;
                }
            }
        }

        public event EventHandler PickerLostFocus
        {
            add
            {
                while (true)
                {
                    EventHandler current = this.pickerLostFocus;
                    EventHandler updated;
                    EventHandler expected;
                    updated = (EventHandler)Delegate.Combine(current, value);
                    if ((object)(System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.pickerLostFocus, updated, expected = current)) ==
                      expected)
                        break;
                }
            }
            remove
            {
                while (true)
                {
                    EventHandler current = this.pickerLostFocus;
                    EventHandler updated;
                    EventHandler expected;
                    updated = (EventHandler)Delegate.Remove(current, value);
                    if ((object)(System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.pickerLostFocus, updated, expected = current)) ==
                      expected)
                        break;
                }
            }
        }

        /// <summary>
        /// The DoubleClick event hides the base event and wraps each handler in a
        /// System.EventHandler on the base control. Null handlers are ignored.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public new event EventHandler DoubleClick
        {
            add
            {
                if (value != null)
                    base.DoubleClick += new System.EventHandler(value);
            }
            remove
            {
                if (value != null)
                    base.DoubleClick -= new System.EventHandler(value);
            }
        }

        private KeyEventHandler pickerKeyDown;
        public event KeyEventHandler PickerKeyDown
        {
            add
            {
                while (true)
                {
                    KeyEventHandler current = this.pickerKeyDown;
                    KeyEventHandler updated;
                    KeyEventHandler expected;
                    updated = (KeyEventHandler)Delegate.Combine(current, value);
                    if (((object)(System.Threading.Interlocked.CompareExchange<KeyEventHandler>(ref this.pickerKeyDown, updated, expected = current))) ==
                      expected)
                        break;
                }
            }
            remove
            {
                while (true)
                {
                    KeyEventHandler current = this.pickerKeyDown;
                    KeyEventHandler updated;
                    KeyEventHandler expected;
                    updated = (KeyEventHandler)Delegate.Remove(current, value);
                    if ((object)(System.Threading.Interlocked.CompareExchange<KeyEventHandler>(ref this.pickerKeyDown, updated, expected = current)) ==
                      expected)
                        break;
                }
            }
        }

        /// <summary>
        /// Uses this control as the sender and does nothing when there are no subscribers.
        /// </summary>
        public virtual void OnTimeSelected(System.EventArgs e)
        {
            if (timeSelected != null)
            {
                timeSelected(this, e);
            }
        }

  

        public void timePicker_Focus()
        {
            timePicker.Focus();
        }

        public bool timePicker_GotFocus()
        {
            if (timePicker.Focused)
                return true;
            else
                return false;
        }

        /// <summary>
        /// The sender passed on is the inner picker, not this control; the same holds for
        /// PickerKeyDown.
        /// </summary>
        private void timePicker_LostFocus(object sender, EventArgs e)
        {
            if (this.pickerLostFocus != null)
                this.pickerLostFocus(sender, e);
        }

        /// <summary>
        /// Refocusing the picker after each change keeps keyboard input on the spin control.
        /// </summary>
        private void timePicker_ValueChanged(object sender, EventArgs e)
        {
            getTime = timePicker.Value.TimeOfDay;
            this.OnTimeSelected(new System.EventArgs());
            timePicker.Focus();
        }

        private void timePicker_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.pickerKeyDown != null)
                this.pickerKeyDown(sender, e);
        }


        /// <summary>
        /// The handler is detached while Value is set, so neither getTime nor TimeSelected reacts.
        /// SelectedTime keeps its previous value until the picker next changes.
        /// </summary>
        public void UpdateTime(DateTime timeToUpdate)
        {
            timePicker.ValueChanged -= new System.EventHandler(timePicker_ValueChanged);
            timePicker.Value = timeToUpdate;
            timePicker.ValueChanged += new System.EventHandler(timePicker_ValueChanged);
        }


        //Summary:
        //      colour of the title background
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(typeof(Color), defTitleBackColor)]
        [ThemeableAttribute()]
        [Category("Appearance")]
        public Color TitleBackColor
        {
            get
            {
                return titleBackColor;
            }
            set
            {
                // Repaints the control and its children only when the colour actually differs.
                // BackColor is copied from this value once, in InitializeClock.
                if (this.titleBackColor != value)
                {
                    this.titleBackColor = value;
                    this.Invalidate(true);
                }
            }
        }

        // Release all system resources used
        protected override void Dispose(bool disposing)
        {
            // Handler removal and font disposal run only on explicit disposal; components is
            // disposed in both paths.
            if (disposing) 
            {
                timePicker.LostFocus -= new System.EventHandler(timePicker_LostFocus);
                timePicker.ValueChanged -= new System.EventHandler(timePicker_ValueChanged);
                timePicker.KeyDown -= new KeyEventHandler(timePicker_KeyDown);
                font.Dispose();           
            }
            if (components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "ElredorMonthTimeCalendar";
            this.ResumeLayout(false);
        }
    }
}
