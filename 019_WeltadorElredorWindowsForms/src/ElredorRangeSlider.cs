namespace Weltador.Elredor.Windows.Forms
{
   using System;
   using System.ComponentModel;
   using System.Drawing;
   using System.Drawing.Drawing2D;
   using System.Windows.Forms;

   using Weltador.Elredor.ThemeManager;
   using Weltador.Elredor.Windows.Forms.Interfaces;

   /// <summary>
   /// ElredorRangeSlider.
   /// </summary>
   [ToolboxBitmap(typeof(ElredorRangeSlider), "ElredorRangeSlider.gif")]
   [ToolboxItem(true)]
   public class ElredorRangeSlider : UserControl, IElredorThemeable, ISupportInitialize
   {
      /// <summary>
      /// Pixel tolerance on each side of a slider edge within which the CESStyle hover and click
      /// tests treat the pointer as being on that edge; with the left edge at x = 50 this band is x
      /// = 47 to 53.
      /// </summary>
      private const int mouseSensitivity = 3;
      /// <summary>
      /// Thickness in pixels across the slider direction: the height of a horizontal control or the
      /// width of a vertical one, enforced by SetBoundsCore, SetHeightBasedOnOrientation and the
      /// SliderOrientation setter, and also the designer default height.
      /// </summary>
      private const int maxHeight = 20;

      /// <summary>
      /// Backing delegate for RangeSliderChanged; the add and remove accessors update it with
      /// compare-exchange, and OnRangeSliderChanged invokes it.
      /// </summary>
      private ElredorRangeSliderChangedEventHandler rangeSliderChanged;

      /// <summary>
      /// True between BeginInit and EndInit; while it is set, SetBoundsCore passes sizes through
      /// unchanged and changing SliderOrientation does not swap width and height.
      /// </summary>
      private bool initialising = false;
      private bool drawBorder = true;
      private bool useThemes = true;
      private bool zoomEnabled = true;

      /// <summary>
      /// Second background color; RedrawBackground draws a gradient from BackColor to this color
      /// and fills a solid color when the two are equal.
      /// </summary>
      private Color backColor2 = Color.FromArgb(224, 228, 232);
      private Color foreColorLight = Color.FromArgb(250, 250, 250);

      /// <summary>
      /// The slider body is filled with sliderColor1, and the axis bar is filled with
      /// sliderBackColor in RepaintDrawingArea.
      /// </summary>
      private Color sliderColor1 = Color.FromArgb(155, 173, 193);
      private Color sliderColor2 = Color.FromArgb(224, 228, 232);
      private Color sliderBackColor = Color.Black;
      private Color sliderBorderColor = Color.Black;

      /// <summary>
      /// Bounds and selection used when sliderMode is DateTime; drawing and mouse code convert them
      /// to ticks, so the default 200-year span is about 6.3e16 ticks.
      /// </summary>
      private DateTime maxDate = new DateTime(2100, 1, 1);
      private DateTime minDate = new DateTime(1900, 1, 1);
      private DateTime selectedMaxDate = new DateTime(2100, 1, 1);
      private DateTime selectedMinDate = new DateTime(1900, 1, 1);

      /// <summary>
      /// Fraction of the control's thickness taken by the axis bar; with 0.7 and a height of 20 the
      /// axis is (int)14 pixels high and starts at y = 3.
      /// </summary>
      private double axisHeightRatio = 0.7;
      /// <summary>
      /// Numeric bounds and selection. The setters keep minValue &lt;= selectedMinValue and
      /// selectedMaxValue &lt;= maxValue: changing a bound pulls the selection inward, and changing
      /// a selected value pushes the bound outward.
      /// </summary>
      private double maxValue = 1;
      /// <summary>
      /// Smallest gap allowed between the selected ends in numeric mode; CalculateDrawingValues
      /// also uses it to decide when the slider reaches minSliderSize.
      /// </summary>
      private double minimumRange = 0.01;
      private double minValue;
      private double selectedMaxValue = 1;
      private double selectedMinValue;
      /// <summary>
      /// Fraction of the control's thickness taken by the slider; CalculateMinSize also uses it to
      /// scale the button images.
      /// </summary>
      private double sliderHeightRatio = 0.5;


      /// <summary>
      /// Chooses which field set, the doubles or the dates, drives drawing and mouse handling;
      /// DateTime mode works in ticks.
      /// </summary>
      private ElredorRangeSliderMode sliderMode = ElredorRangeSliderMode.Numerical;
      /// <summary>
      /// Both gradient modes start at the enum default, Horizontal.
      /// </summary>
      private LinearGradientMode backgroundGradientMode;
      private LinearGradientMode sliderGradientMode;
      /// <summary>
      /// XPStyle draws image buttons on the slider and uses their width as the edge hit area;
      /// CESStyle uses the mouseSensitivity band around each edge and draws no buttons.
      /// </summary>
      private ElredorRangeSliderStyle sliderStyle = ElredorRangeSliderStyle.XPStyle;
      /// <summary>
      /// Pixels left free at each end of the axis along the slider direction.
      /// </summary>
      private int borderSize = 10;
      /// <summary>
      /// Pixel length of the slider when the selected span equals minimumRange; CalculateMinSize
      /// replaces this starting value with one derived from the button images.
      /// </summary>
      private int minSliderSize = 30;
      /// <summary>
      /// Starts at the enum default, Horizontal.
      /// </summary>
      private Orientation sliderOrientation;

      /// <summary>
      /// Pen for the light highlight lines on the axis and the button separators; the
      /// ForeColorLight setter replaces it and Dispose releases it.
      /// </summary>
      private Pen foregroundLightPen = new Pen(Color.FromArgb(250, 250, 250));

      /// <summary>
      /// Pointer position at mouse-down; OnMouseMove measures every drag from this point rather
      /// than from the previous move.
      /// </summary>
      private Point clickLocation = new Point(0, 0);
      /// <summary>
      /// Pixel rectangles of the slider and the axis, recomputed by CalculateDrawingValues on each
      /// paint and resize and used for hit tests in the mouse handlers.
      /// </summary>
      private Rectangle sliderRectangle = new Rectangle(0, 0, 100, 100);
      private Rectangle axisRectangle = new Rectangle(0, 0, 1, 1);
      /// <summary>
      /// DateTime-mode counterpart of minimumRange, compared in ticks; one second is 10,000,000
      /// ticks.
      /// </summary>
      private TimeSpan minimumDateRange = new TimeSpan(0, 0, 0, 1);

      /// <summary>
      /// Container that owns timerChangeEvent; Dispose releases it.
      /// </summary>
      private IContainer components;
      /// <summary>
      /// Set from the pressed button in OnMouseDown and cleared in OnMouseUp; a held left button
      /// drags and a held right button zooms in OnMouseMove.
      /// </summary>
      private bool leftMouseClicked = false;
      private bool rightMouseClicked = false;

      /// <summary>
      /// Selected ends at mouse-down, as values or ticks; each drag result is the original value
      /// plus the total offset, so rounding does not build up across moves.
      /// </summary>
      private double originalMinValue;
      private double originalMaxValue;

      /// <summary>
      /// Pixels per value unit (or per tick); pixel distances divided by it give value distances.
      /// </summary>
      private double unitDistance;

      /// <summary>
      /// Button images by index: 0 is drawn at an end that is not at its bound, 1 at an end that
      /// sits on its bound, and 2 in the middle; indexes 0 and 2 also size minSliderSize, and index
      /// 0 sets the XPStyle edge hit width.
      /// </summary>
      private Image[] buttonImages;
      /// <summary>
      /// Raises RangeSliderChanged on its tick; OnMouseMove enables it after each drag step.
      /// </summary>
      private Timer timerChangeEvent;
      /// <summary>
      /// Part of the slider hit at mouse-down; it selects which branch OnMouseMove runs.
      /// </summary>
      private ClickRegion clickRegion;
      /// <summary>
      /// Left and Right are the edges of a horizontal slider; Top and Bottom are the edges of a
      /// vertical one, where Top is the maximum end because values grow upward.
      /// </summary>
      private enum ClickRegion
      {
         SliderLeft,
         SliderRight,
         SliderTop,
         SliderBottom,
         SliderInside,
         SliderOutside
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="ElredorRangeSlider"/> class.
      /// </summary>
      public ElredorRangeSlider()
      {
         // InitializeComponent runs first so the components container and the timer exist before
         // the rest of construction.
         InitializeComponent();

         // The control paints everything itself in OnPaint; double buffering avoids flicker during
         // drags, and ResizeRedraw repaints when the size changes.
         SetStyle(ControlStyles.UserPaint    |
                  ControlStyles.ResizeRedraw |
                  ControlStyles.SupportsTransparentBackColor |
                  ControlStyles.AllPaintingInWmPaint |
                  ControlStyles.DoubleBuffer, true);

         // Replaces the SystemColors.Control background set in InitializeComponent with the
         // default that matches backColor2.
         this.BackColor = Color.FromArgb(224, 228, 232);
         this.ForeColor = Color.Black;

         // Images must be loaded before CalculateMinSize, which derives minSliderSize from their
         // proportions.
         this.InitialiseImages();

         this.CalculateMinSize();
      }

      /// <summary>
      /// Occurs when Range Slider Changed.
      /// </summary>
      public event ElredorRangeSliderChangedEventHandler RangeSliderChanged
      {
         // Lock-free subscribe: it combines the handler with the value last read and stores the
         // result only if the field still holds that value, retrying otherwise so concurrent
         // subscriptions are not lost.
         add
         {
            ElredorRangeSliderChangedEventHandler handler = this.rangeSliderChanged;
            ElredorRangeSliderChangedEventHandler compareHandler;

            do
            {
               compareHandler = handler;
               ElredorRangeSliderChangedEventHandler val = compareHandler + value;
               handler = System.Threading.Interlocked.CompareExchange(ref this.rangeSliderChanged, val, compareHandler);
            }
            while ((object)handler != (object)compareHandler);
         }
         // Same compare-exchange loop as add, but removes the handler.
         remove
         {
            ElredorRangeSliderChangedEventHandler handler = this.rangeSliderChanged;
            ElredorRangeSliderChangedEventHandler compareHandler;

            do
            {
               compareHandler = handler;
               ElredorRangeSliderChangedEventHandler val = compareHandler - value;
               handler = System.Threading.Interlocked.CompareExchange(ref this.rangeSliderChanged, val, compareHandler);
            }
            while ((object)handler != (object)compareHandler);
         }
      }

      /// <summary>
      /// Releases all resources used by this <see cref="ElredorRangeSlider"/>.
      /// </summary>
      /// <param name="disposing">
      /// True to release both managed and unmanaged resources; false to release
      ///only unmanaged resources.
      /// </param>
      protected override void Dispose(bool disposing)
      {
         // Managed cleanup runs only when disposing: unhook the timer, release the pen, then the
         // container that owns the timer.
         if (disposing)
         {
            this.UnwireEvents();

            // Setting the field to null after disposal lets a second Dispose call skip the pen.
            if (this.foregroundLightPen != null)
            {
               // Release GDI resources
               this.foregroundLightPen.Dispose();
               this.foregroundLightPen = null;
            }

            if (this.components != null)
            {
               this.components.Dispose();
            }
         }

         base.Dispose(disposing);
      }

      /// <summary>
      /// Gets a clipboard image.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      [Browsable(false)]
      [Description("Gets a clipboard image.")]
      public Bitmap ClipboardImage
      {
         // Renders the control into a new bitmap of its current size, using the same two drawing
         // steps as OnPaint; each read creates a new bitmap that the caller owns.
         get
         {
            Bitmap clipboardImage = new Bitmap(this.Width, this.Height);
            Graphics g = Graphics.FromImage(clipboardImage);

            // Redraw the control
            this.RedrawBackground(g);
            this.RepaintDrawingArea(g);

            // Release all resources
            g.Dispose();

            // Return the graph image
            return clipboardImage;
         }
      }

      /// <summary>
      /// Gets or sets a value indicating whether  to draw the border.
      /// </summary>
      [DefaultValue(true)]
      [Description("Specifies whether or not to draw the border")]
      [Category("Behavior")]
      public bool DrawBorder
      {
         get
         {
            return this.drawBorder;
         }

         // Setters in this class compare before assigning, so assigning the current value causes
         // no repaint.
         set
         {
            if (this.drawBorder != value)
            {
               this.drawBorder = value;
               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// Gets or sets a value indicating whether  to use the theming functionality.
      /// </summary>
      [DefaultValue(true)]
      [Description("Specifies whether or not to use WELTADOR themeing functionality.")]
      [Category("Behavior")]
      public bool UseThemes
      {
         get
         {
            return this.useThemes;
         }

         // Only SetThemeVariables reads this flag, so changing it does not reapply or remove a
         // theme by itself.
         set
         {
            if (this.useThemes != value)
            {
               this.useThemes = value;
            }
         }
      }

      /// <summary>
      /// Gets or sets a value indicating whether  to provide zooming functionality.
      /// </summary>
      [DefaultValue(true)]
      [Description("Specifies whether or not to provide zooming functionality")]
      [Category("Behavior")]
      public bool ZoomEnabled
      {
         get
         {
            return this.zoomEnabled;
         }

         // When false, OnMouseDown never picks an edge region, so any click on the slider counts
         // as SliderInside, and right-button zooming in OnMouseMove is off.
         set
         {
            if (this.zoomEnabled != value)
            {
               this.zoomEnabled = value;
            }
         }
      }

      /// <summary>
      /// Gets or sets Graph second background color.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      [Browsable(false)]
      [Description("Specifies the second background color")]
      [Category("Appearance")]
      [Themeable]
      [DefaultValue(typeof(Color), "224, 228, 232")]
      public Color BackColor2
      {
         get
         {
            return this.backColor2;
         }

         set
         {
            if (this.backColor2 != value)
            {
               this.backColor2 = value;
               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// Gets or sets Graph Light foreground color.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      [Browsable(false)]
      [Description("Specifies the Light shade of the foreground color")]
      [Category("Appearance")]
      [Themeable]
      [DefaultValue(typeof(Color), "250, 250, 250")]
      public Color ForeColorLight
      {
         get
         {
            return this.foreColorLight;
         }

         // A new pen is created so the highlight lines drawn with foregroundLightPen pick up the
         // new color.
         set
         {
            if (this.foreColorLight != value)
            {
               this.foreColorLight = value;
               this.foregroundLightPen = new Pen(foreColorLight);
               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// Gets or sets the first color of the slider.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      [Browsable(false)]
      [Description("The first color of the slider")]
      [Category("Appearance")]
      [Themeable]
      [DefaultValue(typeof(Color), "155, 173, 193")]
      public Color SliderColor1
      {
         get
         {
            return this.sliderColor1;
         }

         set
         {
            if (this.sliderColor1 != value)
            {
               this.sliderColor1 = value;
               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// Gets or sets the second color of the slider.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      [Browsable(false)]
      [Description("The second color of the slider")]
      [Category("Appearance")]
      [Themeable]
      [DefaultValue(typeof(Color), "224, 228, 232")]
      public Color SliderColor2
      {
         get
         {
            return this.sliderColor2;
         }

         set
         {
            if (this.sliderColor2 != value)
            {
               this.sliderColor2 = value;
               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// Gets or sets the maximum date to be displayed in the Range Slider.
      /// </summary>
      [DefaultValue(typeof(DateTime), "01/01/2100")]
      [Description("The Last date to be used in the Range Slider")]
      [Category("Behavior")]
      public DateTime MaxDate
      {
         get
         {
            return this.maxDate;
         }

         set
         {
            // Pulls the selected maximum down to the new bound if it now lies above it; for
            // example, a bound of 2000 with a selection ending in 2050 moves the selection end to
            // 2000.
            if (this.maxDate != value)
            {
               this.maxDate = value;
               this.selectedMaxDate = this.selectedMaxDate > this.maxDate ? this.maxDate : this.selectedMaxDate;
               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// Gets or sets the minimum date to be displayed in the Range Slider.
      /// </summary>
      [DefaultValue(typeof(DateTime), "01/01/1900")]
      [Description("The First date to be used in the Range Slider")]
      [Category("Behavior")]
      public DateTime MinDate
      {
         get
         {
            return this.minDate;
         }

         set
         {
            // Raises the selected minimum to the new bound if it now lies below it.
            if (this.minDate != value)
            {
               this.minDate = value;
               this.selectedMinDate = this.selectedMinDate < this.minDate ? this.minDate : this.selectedMinDate;
               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// Gets or sets the selected maximum date to be displayed in the Range Slider.
      /// </summary>
      [DefaultValue(typeof(DateTime), "01/01/2100")]
      [Description("The Last selected date in the Range Slider")]
      [Category("Behavior")]
      public DateTime SelectedMaxDate
      {
         get
         {
            return this.selectedMaxDate;
         }

         set
         {
            // Widens maxDate instead of clamping the value; unlike SelectedMaxValue this setter
            // raises no event, so in DateTime mode subscribers hear of drags through the timer
            // tick.
            if (this.selectedMaxDate != value)
            {
               this.selectedMaxDate = value;

               if (this.selectedMaxDate > this.maxDate)
               {
                  this.maxDate = this.selectedMaxDate;
               }

               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// Gets or sets the selected minimum date to be displayed in the Range Slider.
      /// </summary>
      [DefaultValue(typeof(DateTime), "01/01/1900")]
      [Description("The First selected date in the Range Slider")]
      [Category("Behavior")]
      public DateTime SelectedMinDate
      {
         get
         {
            return this.selectedMinDate;
         }

         // Widens minDate if the new selected minimum lies below it; it raises no event.
         set
         {
            if (this.selectedMinDate != value)
            {
               this.selectedMinDate = value;
               if (this.selectedMinDate < this.minDate)
               {
                  this.minDate = this.selectedMinDate;
               }

               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// Gets or sets the minimum range that can be zoomed with the slider.
      /// </summary>
      [DefaultValue(0.01)]
      [Description("Gets or sets the minimum range that can be zoomed with the slider.")]
      [Category("Behavior")]
      public double MinimumRange
      {
         get
         {
            return this.minimumRange;
         }

         // No validation is applied; CalculateDrawingValues divides by (max - min - minimumRange)
         // and OnMouseMove compares against this value in numeric mode.
         set
         {
            if (this.minimumRange != value)
            {
               this.minimumRange = value;
               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// Gets or sets the minimum value to be displayed in the Range Slider.
      /// </summary>
      [DefaultValue(0d)]
      [Description("The minimum value to be used in the Range Slider")]
      [Category("Behavior")]
      public double MinValue
      {
         get
         {
            return this.minValue;
         }

         // Raises the lower bound and pulls the selection up to it if needed; for example, with a
         // selected minimum of 0.2, setting the minimum to 0.3 makes the selected minimum 0.3. No
         // event is raised.
         set
         {
            if (this.minValue != value)
            {
               this.minValue = value;
               this.selectedMinValue = Math.Max(this.minValue, this.selectedMinValue);
               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// Gets or sets the maximum value to be displayed in the Range Slider.
      /// </summary>
      [DefaultValue(1d)]
      [Description("The maximum value to be used in the Range Slider")]
      [Category("Behavior")]
      public double MaxValue
      {
         get
         {
            return this.maxValue;
         }

         // Lowers or raises the upper bound and pulls the selection down to it if needed; no event
         // is raised.
         set
         {
            if (this.maxValue != value)
            {
               this.maxValue = value;
               this.selectedMaxValue = Math.Min(this.maxValue, this.selectedMaxValue);
               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// Gets or sets the Height Ratio of the axis.
      /// </summary>
      [DefaultValue(0.3)]
      [Description("Specifies the Height Ratio of the axis")]
      [Category("Appearance")]
      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public double AxisHeightRatio
      {
         get
         {
            return this.axisHeightRatio;
         }

         set
         {
            if (this.axisHeightRatio != value)
            {
               this.axisHeightRatio = value;
               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// Gets or sets the Height Ratio of the slider.
      /// </summary>
      [Description("Specifies the Height Ratio of the slider")]
      [Category("Appearance")]
      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      [DefaultValue(0.5)]
      public double SliderHeightRatio
      {
         get
         {
            return this.sliderHeightRatio;
         }

         set
         {
            if (this.sliderHeightRatio != value)
            {
               this.sliderHeightRatio = value;
               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// Gets or sets the selected maximum value to be displayed in the Range Slider.
      /// </summary>
      [DefaultValue(1d)]
      [Description("The selected maximum value to be displayed in the Range Slider")]
      [Category("Behavior")]
      public double SelectedMaxValue
      {
         get
         {
            return this.selectedMaxValue;
         }

         // Pushes maxValue outward if it is exceeded, raises RangeSliderChanged at once, then
         // repaints; a numeric drag calls this on every mouse move.
         set
         {
            if (this.selectedMaxValue != value)
            {
               this.selectedMaxValue = value;

               this.maxValue = Math.Max(this.maxValue, this.selectedMaxValue);

               this.OnRangeSliderChanged();

               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// Gets or sets the selected minimum value to be displayed in the Range Slider.
      /// </summary>
      [DefaultValue(0d)]
      [Description("The selected minimum value to be displayed in the Range Slider")]
      [Category("Behavior")]
      public double SelectedMinValue
      {
         get
         {
            return this.selectedMinValue;
         }

         // Pushes minValue outward if needed, then raises the event and repaints, like
         // SelectedMaxValue.
         set
         {
            if (this.selectedMinValue != value)
            {
               this.selectedMinValue = value;

               this.minValue = Math.Min(this.minValue, this.selectedMinValue);

               this.OnRangeSliderChanged();

               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// Gets or sets the mode of the range slider.
      /// </summary>
      [DefaultValue(ElredorRangeSliderMode.Numerical)]
      [Description("Sets the mode of the range slider")]
      [Category("Appearance")]
      public ElredorRangeSliderMode SliderMode
      {
         get
         {
            return this.sliderMode;
         }

         // Changing the mode only repaints; the numeric and date fields are kept separately and
         // neither set is converted into the other.
         set
         {
            if (this.sliderMode != value)
            {
               this.sliderMode = value;

               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// Gets or sets the display style of the range slider.
      /// </summary>
      [DefaultValue(ElredorRangeSliderStyle.XPStyle)]
      [Description("Sets the display style of the range slider")]
      [Category("Appearance")]
      public ElredorRangeSliderStyle SliderStyle
      {
         get
         {
            return this.sliderStyle;
         }

         set
         {
            if (this.sliderStyle != value)
            {
               this.sliderStyle = value;

               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// Gets or sets the Border Size.
      /// </summary>
      [DefaultValue(10)]
      [Description("Specifies the Border Size")]
      [Category("Appearance")]
      public int BorderSize
      {
         get
         {
            return this.borderSize;
         }

         // The value is used the next time CalculateDrawingValues runs, on paint or resize.
         set
         {
            if (this.borderSize != value)
            {
               this.borderSize = value;

               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// Gets the minimum slider size.
      /// </summary>
      [DefaultValue(8)]
      [Description("Specifies the minimum slider size")]
      [Category("Appearance")]
      public int MinSliderSize
      {
         // Read-only; CalculateMinSize sets the value from the button images and the control's
         // thickness.
         get
         {
            return this.minSliderSize;
         }
      }

      /// <summary>
      /// Gets or sets Graph Linear gradient mode for the background.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      [Browsable(false)]
      [Description("Specifies the Linear gradient mode for the background")]
      [Category("Appearance")]
      [Themeable]
      [DefaultValue(typeof(LinearGradientMode), "Horizontal")]
      public LinearGradientMode BackgroundGradientMode
      {
         get
         {
            return this.backgroundGradientMode;
         }

         set
         {
            if (this.backgroundGradientMode != value)
            {
               this.backgroundGradientMode = value;
               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// Gets or sets Graph Linear gradient mode for the background.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      [Browsable(false)]
      [Description("Specifies the Linear gradient mode for the background")]
      [Category("Appearance")]
      [Themeable]
      [DefaultValue(typeof(LinearGradientMode), "Horizontal")]
      public LinearGradientMode SliderGradientMode
      {
         get
         {
            return this.sliderGradientMode;
         }

         set
         {
            if (this.sliderGradientMode != value)
            {
               this.sliderGradientMode = value;
               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// Gets or sets the orientation of the slider.
      /// </summary>
      [DefaultValue(Orientation.Horizontal)]
      [Description("Orientation of the slider")]
      [Category("Appearance")]
      public Orientation SliderOrientation
      {
         get
         {
            return this.sliderOrientation;
         }

         // Outside initialisation the long dimension is kept when the orientation changes: a
         // vertical 20x200 control becomes horizontal 200x20. Each size assignment goes through
         // SetBoundsCore, which already uses the new orientation, so the thickness is forced to
         // maxHeight.
         set
         {
            if (this.sliderOrientation != value)
            {
               this.sliderOrientation = value;

               if (!this.initialising)
               {
                  if (this.sliderOrientation == Orientation.Horizontal)
                  {
                     this.Width  = this.Height;
                     this.Height = ElredorRangeSlider.maxHeight;
                  }
                  else
                  {
                     this.Height = this.Width;
                     this.Width  = ElredorRangeSlider.maxHeight;
                  }
               }

               // minSliderSize depends on the thickness, which changes with orientation, so it is
               // recomputed.
               this.CalculateMinSize();

               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// Gets or sets the minimum range that can be zoomed with the slider.
      /// </summary>
      [DefaultValue(typeof(TimeSpan), "00:00:01")]
      [Description("Gets or sets the minimum range that can be zoomed with the slider")]
      [Category("Behavior")]
      public TimeSpan MinimumDateRange
      {
         get
         {
            return this.minimumDateRange;
         }

         set
         {
            // Used in OnMouseMove as realMinimumRange in DateTime mode.
            if (this.minimumDateRange != value)
            {
               this.minimumDateRange = value;
               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// Gets or sets Graph slider background color.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      [Browsable(false)]
      [Description("Specifies the slider background color")]
      [Category("Appearance")]
      [Themeable]
      [DefaultValue(typeof(Color), "0, 0, 0")]
      public Color SliderBackColor
      {
         get
         {
            return this.sliderBackColor;
         }

         set
         {
            if (this.sliderBackColor != value)
            {
               this.sliderBackColor = value;
               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// Gets or sets Graph slider border color.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      [Browsable(false)]
      [Description("Specifies the slider border color")]
      [Category("Appearance")]
      [Themeable]
      [DefaultValue(typeof(Color), "0, 0, 0")]
      public Color SliderBorderColor
      {
         get
         {
            return this.sliderBorderColor;
         }

         set
         {
            if (this.sliderBorderColor != value)
            {
               this.sliderBorderColor = value;
               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// Sets the component style from the loaded Theme.
      /// </summary>
      protected void SetThemeVariables()
      {
         // Applies the theme only at run time and only when themes are enabled; both gradient
         // colors are set equal, so RedrawBackground takes the solid-fill path.
         if (this.useThemes && !this.DesignMode)
         {
            // Each property setter below invalidates the control; suspending layout groups the
            // changes.
            this.SuspendLayout();

            this.BackColor = ElredorThemedStyles.Graph.BackColor;
            this.BackColor2 = ElredorThemedStyles.Graph.BackColor;
            this.ForeColor = ElredorThemedStyles.Graph.ForeColor;
            this.ForeColorLight = ElredorThemedStyles.Graph.ForeColor;

            this.SliderColor1 = ElredorThemedStyles.Graph.SliderColor;
            this.SliderColor2 = ElredorThemedStyles.Graph.SliderColor;
            this.SliderBackColor = ElredorThemedStyles.Graph.SliderBackColor;
            this.SliderBorderColor = ElredorThemedStyles.Graph.SliderBorderColor;

            this.ResumeLayout(false);
         }
      }

      /// <summary>
      /// Retrieves a GraphicsPath that represents a rectangle with rounded corners.
      /// Curve Radius is specified as percentage of the minimum height of the main rectangle.
      /// </summary>
      /// <param name="x">Number of pixels for the x offset of the main rectangle.</param>
      /// <param name="y">Number of pixels for the y offset of the main rectangle.</param>
      /// <param name="width">Number of pixels for the width of the main rectangle.</param>
      /// <param name="height">Number of pixels for the height of the main rectangle.</param>
      /// <param name="radius">Number of pixels specifying the radius of the angles.</param>
      /// <returns>
      /// Returns the rounded corners rectangle/>.
      /// </returns>
      private GraphicsPath GetRoundedRect(int x, int y, int width, int height, int radius)
      {
         // Traces a closed outline clockwise from the top-left: top edge, top-right arc, right
         // edge and so on, with each arc drawn in a radius-by-radius box at the corner. It returns
         // null when the height or radius is not positive.
         GraphicsPath path = null;
         if (height > 0 && radius > 0)
         {
            path = new GraphicsPath();
            path.AddLine(x + radius, y, x + width - radius, y);
            path.AddArc(x + width - radius, y, radius, radius, 270, 90);
            path.AddLine(x + width, y + radius, x + width, y + height - radius);
            path.AddArc(x + width - radius, y + height - radius, radius, radius, 0, 90);
            path.AddLine(x + width - radius, y + height, x + radius, y + height);
            path.AddArc(x, y + height - radius, radius, radius, 90, 90);
            path.AddLine(x, y + height - radius, x, y + radius);
            path.AddArc(x, y, radius, radius, 180, 90);
            path.CloseFigure();
         }

         return path;
      }

      /// <summary>
      /// Gets the triangle.
      /// </summary>
      /// <param name="x1">The X1.</param>
      /// <param name="y1">The Y1.</param>
      /// <param name="x2">The X2.</param>
      /// <param name="y2">The y2.</param>
      /// <param name="x3">The X3.</param>
      /// <param name="y3">The Y3.</param>
      /// <returns>Graphics path.</returns>
      private GraphicsPath GetTriangle(int x1, int y1, int x2, int y2, int x3, int y3)
      {
         // Two lines from p1 to p2 and from p2 to p3; CloseFigure adds the side from p3 back to
         // p1.
         GraphicsPath arrow = new GraphicsPath();
         arrow.AddLine(x1, y1, x2, y2);
         arrow.AddLine(x2, y2, x3, y3);
         arrow.CloseFigure();

         return arrow;
      }

      /// <summary>
      /// Calculates the values required to draw the slider and the axis.
      /// </summary>
      private void CalculateDrawingValues()
      {
         int axisWidth;
         int axisHeight;
         int axisX;
         int axisY;
         int sliderWidth;
         int sliderHeight;
         int sliderX;
         int sliderY;
         double min, max, selectedMin, selectedMax;

         // Dates become tick counts so that a single formula positions the slider in both modes.
         if (this.sliderMode == ElredorRangeSliderMode.DateTime)
         {
             max = this.MaxDate.Ticks;
             min = this.MinDate.Ticks;
             selectedMax = this.SelectedMaxDate.Ticks;
             selectedMin = this.SelectedMinDate.Ticks;
         }
         else
         {
             max = this.MaxValue;
             min = this.MinValue;
             selectedMax = this.SelectedMaxValue;
             selectedMin = this.SelectedMinValue;
         }

         if (this.sliderOrientation == Orientation.Horizontal)
         {
            // Example: Width 200, Height 20, border 10 and ratio 0.7 give an axis of 180x14 at
            // (10, 3).
            axisHeight = (int)(this.axisHeightRatio * this.Height);
            axisWidth  = this.Width - (2 * this.borderSize);
            axisX      = this.borderSize;
            axisY      = (this.Height - axisHeight) / 2;
            this.axisRectangle  = new Rectangle(axisX, axisY, axisWidth, axisHeight);

            sliderHeight    = (int)(this.sliderHeightRatio * this.Height);
            // Linear in the selected span: a full span gives axisWidth, and a span equal to
            // minimumRange gives minSliderSize. For example, axis 180, minSliderSize 30, range
            // 0..1, minimumRange 0.01 and selection 0.25..0.75 give round(150 * -0.5 / 0.99 + 180)
            // = 104.
            sliderWidth     = (int)Math.Round(((axisWidth - this.minSliderSize) * (selectedMax - selectedMin - (max - min)) / (max - min - this.minimumRange) + axisWidth));

            // Pixels available for positioning divided by the value span; in the example, (180 -
            // 30) / 1 = 150 pixels per unit. A zero span would divide by zero, hence the guard.
            if (max - min != 0)
            {
               this.unitDistance = (double)(axisRectangle.Width - this.minSliderSize) / (max - min);
            }
            else
            {
               // The value is irrelevant since the unit distance will not be used in calculations or drawings
               this.unitDistance = 1;
            }

            // The left edge follows selectedMin: (int)(150 * 0.25) + 10 = 47 in the example.
            sliderX         = (int)(this.unitDistance * (selectedMin - min)) + this.borderSize;
            sliderY         = (this.Height - sliderHeight) / 2;
            this.sliderRectangle= new Rectangle(sliderX, sliderY, sliderWidth, sliderHeight);
         }
         else if (this.sliderOrientation == Orientation.Vertical)
         {
            // Here the axis length comes from Height and its thickness from Width, so the
            // rectangle is built with width and height swapped.
            axisHeight = (int)(this.axisHeightRatio * this.Width);
            axisWidth  = this.Height - (2 * this.borderSize);
            axisX      = (this.Width - axisHeight) / 2;
            axisY      = this.borderSize;
            this.axisRectangle  = new Rectangle(axisX, axisY, axisHeight, axisWidth);

            sliderHeight    = (int)(this.sliderHeightRatio * this.Width);
            sliderWidth     = (int)Math.Round(((axisWidth - this.minSliderSize) * (selectedMax - selectedMin - (max - min)) / (max - min - this.minimumRange) + axisWidth));

            if (max - min != 0)
            {
               // Same pixels-per-unit calculation as the horizontal case, using the axis height as
               // its length.
               this.unitDistance = (double)(this.axisRectangle.Height - this.minSliderSize) / (max - min);
            }
            else
            {
               // The value is irrelevant since the unit distance will not be used in calculations or drawings
               this.unitDistance = 1;
            }


            sliderX = (this.Width - sliderHeight) / 2;
            // Values grow upward, so the slider's top is placed by the distance of selectedMax
            // below max; when selectedMax equals max the top sits at borderSize.
            sliderY = (int)(this.unitDistance * (max - selectedMax)) + this.borderSize;
            this.sliderRectangle = new Rectangle(sliderX, sliderY, sliderHeight, sliderWidth);
         }
      }

      /// <summary>
      /// Calculates the min size of the control.
      /// </summary>
      private void CalculateMinSize()
      {
         // minSliderSize is two end buttons plus the middle grip, each scaled to the slider
         // thickness while keeping its aspect ratio, plus 4 pixels. With Height 20, ratio 0.5 and
         // 16x10 images this is 2 * 16 + 16 + 4 = 52.
         if (this.buttonImages != null && this.buttonImages.Length > 0)
         {
            Image leftButtonImage = (Image)this.buttonImages[0].Clone();     // width 16 height 10+
            Image middleButtonImage = (Image)this.buttonImages[2].Clone();   // width 16+ height 10
            if (this.sliderOrientation == Orientation.Horizontal)
            {
               this.minSliderSize = 2 * (int)Math.Round(this.Height * this.sliderHeightRatio   // double buttons
                                       * leftButtonImage.Width / leftButtonImage.Height)
                                    + (int)Math.Round(this.Height * this.sliderHeightRatio
                                      * middleButtonImage.Width / middleButtonImage.Height)
                                    + 4; // the width of the middle part
            }
            else
            {
               // Clones are rotated to match the vertical layout; reading Height / Width
               // afterwards gives the same ratio as the horizontal branch.
               leftButtonImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
               middleButtonImage.RotateFlip(RotateFlipType.Rotate90FlipNone);

               this.minSliderSize = 2 * (int)Math.Round(this.Width * this.sliderHeightRatio     // double buttons
                                         * leftButtonImage.Height / leftButtonImage.Width)
                                    + (int)Math.Round(this.Width * this.sliderHeightRatio
                                      * middleButtonImage.Height / middleButtonImage.Width)
                                    + 4; // the width of the middle part
            }
         }
         else
         {
            // Without images minSliderSize stays as it is, and the slider rectangle is reset to
            // 1x1 until the next CalculateDrawingValues.
            this.sliderRectangle = new Rectangle(0, 0, 1, 1);
         }
      }

      /// <summary>
      /// Draws the slider arrows.
      /// </summary>
      /// <param name="g">The graphics object for drawing.</param>
      /// <param name="sliderRectangle">The slider rectangle/>.</param>
      private void DrawArrows(Graphics g, Rectangle sliderRectangle)
      {
         bool isMin;
         Image img;
         int width;
         if (this.sliderOrientation == Orientation.Horizontal)
         {
            isMin = (this.sliderMode == ElredorRangeSliderMode.Numerical && this.minValue == this.SelectedMinValue) || (this.sliderMode == ElredorRangeSliderMode.DateTime && this.minDate == this.SelectedMinDate);
            img = isMin ? (Image)this.buttonImages[1].Clone() : (Image)this.buttonImages[0].Clone();
            // For a slider 10 pixels high and a 16x10 image, the end button is drawn 16 pixels
            // wide.
            width = (int)Math.Round((double)sliderRectangle.Height * img.Width / img.Height);
            g.DrawImage(img, new Rectangle(sliderRectangle.Left + 1, sliderRectangle.Top + ((sliderRectangle.Height / 2) - (img.Height / 2)), width, img.Height));
            g.DrawLine(this.foregroundLightPen, new Point(sliderRectangle.Left + width + 2, sliderRectangle.Top), new Point(sliderRectangle.Left + width + 2, sliderRectangle.Bottom));

            isMin = (this.sliderMode == ElredorRangeSliderMode.Numerical && this.maxValue == this.SelectedMaxValue) || (this.sliderMode == ElredorRangeSliderMode.DateTime && this.maxDate == this.SelectedMaxDate);
            img = isMin ? (Image)this.buttonImages[1].Clone() : (Image)this.buttonImages[0].Clone();
            // The right end uses the same image mirrored horizontally.
            img.RotateFlip(RotateFlipType.RotateNoneFlipX);
            g.DrawImage(img, new Rectangle(sliderRectangle.Right - width - 1, sliderRectangle.Top + ((sliderRectangle.Height / 2) - (img.Height / 2)), width, img.Height));
            g.DrawLine(this.foregroundLightPen, new Point(sliderRectangle.Right - width - 2, sliderRectangle.Top), new Point(sliderRectangle.Right - width - 2, sliderRectangle.Bottom));

            // The middle grip keeps its own size plus 2 pixels of width and is centred in the
            // slider.
            img = (Image)this.buttonImages[2].Clone();
            width = img.Width + 2;
            g.DrawImage(img, new Rectangle(sliderRectangle.Left + ((sliderRectangle.Width / 2) - ((img.Width + 2) / 2)), sliderRectangle.Top + ((sliderRectangle.Height / 2) - (img.Height / 2)), width, img.Height));
         }
         else
         {
            // In the vertical layout the top end is the maximum, so it is tested against maxValue
            // or maxDate.
            isMin = (this.sliderMode == ElredorRangeSliderMode.Numerical && this.maxValue == this.SelectedMaxValue) || (this.sliderMode == ElredorRangeSliderMode.DateTime && this.maxDate == this.SelectedMaxDate);
            img = isMin ? (Image)this.buttonImages[1].Clone() : (Image)this.buttonImages[0].Clone();
            img.RotateFlip(RotateFlipType.Rotate90FlipNone);
            int height = (int)Math.Round((double)sliderRectangle.Width * img.Height / img.Width);
            g.DrawImage(img, new Rectangle(sliderRectangle.Left + ((sliderRectangle.Width / 2) - (img.Width / 2)), sliderRectangle.Top + 1, img.Width, height));
            g.DrawLine(this.foregroundLightPen, new Point(sliderRectangle.Left, sliderRectangle.Top + height + 2), new Point(sliderRectangle.Right, sliderRectangle.Top + height + 2));

            isMin = (this.sliderMode == ElredorRangeSliderMode.Numerical && this.minValue == this.SelectedMinValue) || (this.sliderMode == ElredorRangeSliderMode.DateTime && this.minDate == this.SelectedMinDate);
            img = isMin ? (Image)this.buttonImages[1].Clone() : (Image)this.buttonImages[0].Clone();
            // The bottom end image is rotated and flipped so that it mirrors the top one.
            img.RotateFlip(RotateFlipType.Rotate270FlipX);
            g.DrawImage(img, new Rectangle(sliderRectangle.Left + ((sliderRectangle.Width / 2) - (img.Width / 2)), sliderRectangle.Bottom - height - 1, img.Width, height));
            g.DrawLine(this.foregroundLightPen, new Point(sliderRectangle.Left, sliderRectangle.Bottom - height - 2), new Point(sliderRectangle.Right, sliderRectangle.Bottom - height - 2));

            img = (Image)this.buttonImages[2].Clone();
            img.RotateFlip(RotateFlipType.Rotate90FlipNone);
            height = img.Height + 2;
            g.DrawImage(img, new Rectangle(sliderRectangle.Left + ((sliderRectangle.Width / 2) - ((img.Width + 2) / 2)), sliderRectangle.Top + ((sliderRectangle.Height - img.Height) / 2), img.Width, height));
         }
      }

      /// <summary>
      /// Initialise images.
      /// </summary>
      private void InitialiseImages()
      {
         // The order fixes the indexes that DrawArrows, CalculateMinSize and OnMouseDown use.
         this.buttonImages = new Image[]
         {
            (Image)ElredorThemeManager.GetResource("FNDWIN/RangeSliderResize_16x10"),
            (Image)ElredorThemeManager.GetResource("FNDWIN/RangeSliderLeft_16x10"),
            (Image)ElredorThemeManager.GetResource("FNDWIN/RangeSliderMiddle_16x10")
         };
      }

      /// <summary>
      /// Redraws the background.
      /// </summary>
      /// <param name="g">The graphics object for drawing.</param>
      private void RedrawBackground(Graphics g)
      {
         // With a border the rectangle shrinks by one pixel, because DrawRectangle covers Width +
         // 1 by Height + 1 pixels and would otherwise reach past the client area.
         Rectangle backgroundRect;

         if (this.drawBorder)
         {
            backgroundRect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
         }
         else
         {
            backgroundRect = new Rectangle(0, 0, this.Width, this.Height);
         }

         if (this.BackgroundImage != null)
         {
            g.DrawImage(this.BackgroundImage, backgroundRect);
         }
         else
         {
            // A gradient is used only when the two colors differ; equal colors get a solid fill.
            if (this.BackColor != this.backColor2)
            {
               using (LinearGradientBrush bkgBrush = new LinearGradientBrush(backgroundRect, this.BackColor, this.BackColor2, this.BackgroundGradientMode))
               {
                  g.FillRectangle(bkgBrush, backgroundRect);
               }
            }
            else
            {
               using (SolidBrush bkgBrush = new SolidBrush(this.backColor2))
               {
                  g.FillRectangle(bkgBrush, backgroundRect);
               }
            }
         }

         if (this.drawBorder)
         {
            // Dark outline in ForeColor; the light lines that follow add a second edge along the
            // bottom and right.
            using (Pen foregroundPen = new Pen(this.ForeColor))
            {
               g.DrawRectangle(foregroundPen, backgroundRect);
            }

            using (Pen foregroundPen = new Pen(this.ForeColorLight))
            {
               // Draw bottom right light border
               g.DrawLine(foregroundPen, backgroundRect.X + 1, backgroundRect.Bottom + 1, backgroundRect.Right + 1, backgroundRect.Bottom + 1);
               g.DrawLine(foregroundPen, backgroundRect.Right + 1, backgroundRect.Top + 1, backgroundRect.Right + 1, backgroundRect.Bottom + 1);
            }
         }
      }

      /// <summary>
      /// Repaints the drawing area (axis, slider).
      /// </summary>
      /// <param name="g">The graphics object for drawing.</param>
      private void RepaintDrawingArea(Graphics g)
      {
         // Rectangles and unitDistance are recomputed on every paint, so they always reflect the
         // current values and size; the mouse handlers hit-test against the results of the last
         // paint or resize.
         this.CalculateDrawingValues();

         // Nothing is drawn for an axis with no area, for example when the control is shorter than
         // twice borderSize along the slider.
         if (this.axisRectangle.Width > 0 && this.axisRectangle.Height > 0)
         {
            // Draw axis
            g.DrawLine(this.foregroundLightPen, new Point(this.axisRectangle.X + this.axisRectangle.Width + 1, this.axisRectangle.Y + 1), new Point(this.axisRectangle.X + this.axisRectangle.Width + 1, this.axisRectangle.Y + this.axisRectangle.Height + 1));
            g.DrawLine(this.foregroundLightPen, new Point(this.axisRectangle.X + 1, this.axisRectangle.Y + this.axisRectangle.Height + 1), new Point(this.axisRectangle.X + this.axisRectangle.Width + 1, this.axisRectangle.Y + this.axisRectangle.Height + 1));
            g.FillRectangle(new Pen(this.sliderBackColor).Brush, this.axisRectangle);
         }

         if (this.sliderRectangle.Width > 0 && this.sliderRectangle.Height > 0)
         {
            // Draw slider
            this.GetRoundedRect(this.sliderRectangle.Left + 1, this.sliderRectangle.Top + 1, this.sliderRectangle.Width, this.sliderRectangle.Height, (int)Math.Round(Math.Min(this.sliderRectangle.Width, this.sliderRectangle.Height) * 0.2));
            this.GetRoundedRect(this.sliderRectangle.Left, this.sliderRectangle.Top, this.sliderRectangle.Width, this.sliderRectangle.Height, (int)Math.Round(Math.Min(this.sliderRectangle.Width, this.sliderRectangle.Height) * 0.2));
            // The slider body is a filled rectangle in sliderColor1; XPStyle then draws the button
            // images on top.
            g.FillRectangle(new SolidBrush(sliderColor1), this.sliderRectangle);

            if (this.sliderStyle == ElredorRangeSliderStyle.XPStyle)
            {
               this.DrawArrows(g, this.sliderRectangle);
            }
         }
      }

      /// <summary>
      /// Sets the form control height based on slider orientation.
      /// </summary>
      private void SetHeightBasedOnOrientation()
      {
         // Called from EndInit to apply the fixed thickness that SetBoundsCore did not enforce
         // during initialisation.
         if (this.sliderOrientation == Orientation.Horizontal)
         {
            this.Height = ElredorRangeSlider.maxHeight;
         }
         else
         {
            this.Width = ElredorRangeSlider.maxHeight;
         }
      }

      /// <summary>
      /// Fires the range slider changed event.
      /// </summary>
      private void OnRangeSliderChanged()
      {
         // Event arguments are built from the numeric fields: bounds first, then the selected
         // ends.
         if (this.rangeSliderChanged != null)
         {
            ElredorRangeSliderChangedEventArgs arg = new ElredorRangeSliderChangedEventArgs(this.minValue, this.maxValue, this.selectedMinValue, this.selectedMaxValue);
            this.rangeSliderChanged(this, arg);
         }
      }

      /// <summary>
      /// Removes any event handlers attached to this object.
      /// </summary>
      private void UnwireEvents()
      {
         // Detaches the timer handler before the container disposes the timer.
         this.timerChangeEvent.Tick -= this.timerChangeEvent_Tick;
      }

      /// <summary>
      /// Handles the changes on time range.
      /// </summary>
      /// <param name="sender">An object that contains the event data.</param>
      /// <param name="e">The Event Arguments.</param>
      private void timerChangeEvent_Tick(object sender, EventArgs e)
      {
         // The timer is disabled first, so each enable gives one event; while OnMouseMove keeps
         // enabling it during a drag, the event repeats at most once per interval, plus once after
         // the drag stops.
         this.timerChangeEvent.Enabled = false;
         this.OnRangeSliderChanged();
      }

      /// <summary>
      /// Sets the slider range.
      /// </summary>
      /// <param name="selectedMinValue">The selected minimum value.</param>
      /// <param name="selectedMaxValue">The selected maximum value.</param>
      public void SetSelectedRange(double selectedMinValue, double selectedMaxValue)
      {
         // Sets both ends and then raises a single event, whereas setting SelectedMinValue and
         // SelectedMaxValue one after the other would raise two. Bounds are widened to contain the
         // new ends. This method works on numeric values only.
         if (this.selectedMinValue != selectedMinValue || this.selectedMaxValue != selectedMaxValue)
         {
            this.selectedMinValue = selectedMinValue;
            this.minValue = Math.Min(this.minValue, this.selectedMinValue);

            this.selectedMaxValue = selectedMaxValue;
            this.maxValue = Math.Max(this.maxValue, this.selectedMaxValue);

            this.OnRangeSliderChanged();
            this.Invalidate();
         }
      }

      /// <summary>
      /// Gets or sets Graph background first color.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      [Browsable(false)]
      [Description("Specifies the first background color")]
      [Category("Appearance")]
      [Themeable]
      [DefaultValue(typeof(Color), "224, 228, 232")]
      public override Color BackColor
      {
         get
         {
            return base.BackColor;
         }

         set
         {
            // Only a real change reaches the base property and triggers a repaint.
            if (base.BackColor != value)
            {
               base.BackColor = value;
               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// Gets or sets Graph foreground color.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      [Browsable(false)]
      [Description("Specifies the foreground color")]
      [Category("Appearance")]
      [Themeable]
      [DefaultValue(typeof(Color), "0, 0, 0")]
      public override Color ForeColor
      {
         get
         {
            return base.ForeColor;
         }

         set
         {
            // Only a real change reaches the base property and triggers a repaint.
            if (base.ForeColor != value)
            {
               base.ForeColor = value;
               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// Handles HandleCreatedEvent.
      /// </summary>
      /// <param name="e">The Event Arguments/>.</param>
      protected override void OnHandleCreated(EventArgs e)
      {
         // Theming waits until a window handle exists and is skipped in the designer.
         base.OnHandleCreated(e);

         if (!this.DesignMode)
         {
            // Themeing functionality
            ElredorThemeManager.ApplyThemeOnControl(this);
         }
      }

      /// <summary>
      /// Handles OnPaint event.
      /// </summary>
      /// <param name="e">The Event Arguments/>.</param>
      protected override void OnPaint(PaintEventArgs e)
      {
         // Background first, then axis and slider, so the slider is drawn over the background.
         base.OnPaint(e);

         this.RedrawBackground(e.Graphics);

         this.RepaintDrawingArea(e.Graphics);
      }

      /// <summary>
      /// Handles OnMouseMove event.
      /// </summary>
      /// <param name="e">The Event Arguments/>.</param>
      protected override void OnMouseMove(MouseEventArgs e)
      {
         base.OnMouseMove(e);

         // Works in "real" units, which are values in numeric mode and ticks in DateTime mode, so
         // every branch below serves both modes.
         double realMax;
         double realMinimum;
         double realSelectedMin;
         double realSelectedMax;
         double realMinimumRange;

         // Use the slider's min max values
         if (this.sliderMode == ElredorRangeSliderMode.DateTime)
         {
            realMinimum = this.minDate.Ticks;
            realMax = this.maxDate.Ticks;
            realSelectedMin = this.selectedMinDate.Ticks;
            realSelectedMax = this.selectedMaxDate.Ticks;
            realMinimumRange = this.minimumDateRange.Ticks;
         }
         else
         {
            realMinimum = this.minValue;
            realMax = this.maxValue;
            realSelectedMin = this.selectedMinValue;
            realSelectedMax = this.selectedMaxValue;
            realMinimumRange = this.minimumRange;
         }

         // Ends that a branch does not touch keep their current values, so writing them back below
         // changes nothing.
         double currentSelectedMin = realSelectedMin;
         double currentSelectedMax = realSelectedMax;

         bool changed = false;

         if (this.leftMouseClicked)
         {
            changed = true;
            switch (this.clickRegion)
            {
               case ClickRegion.SliderLeft:
               {
                  // The new minimum is the original value plus the pixel offset divided by
                  // unitDistance: dragging 15 pixels right at 150 pixels per unit adds 0.1. If
                  // that would leave no more than the minimum range below the current maximum, the
                  // end stays where it is; below the lower bound it is clamped to that bound.
                  double newSelectedMin = this.originalMinValue + ((e.X - this.clickLocation.X) / this.unitDistance);
                  newSelectedMin = (realSelectedMax - newSelectedMin <= realMinimumRange) ? realSelectedMin : newSelectedMin;
                  currentSelectedMin = (newSelectedMin >= realMinimum) ? newSelectedMin : realMinimum;

                  break;
               }

               case ClickRegion.SliderRight:
               {
                  // Mirror of SliderLeft for the maximum end: the end stays put if the minimum
                  // range would be violated, and it is clamped to the upper bound.
                  double newSelectedMax = this.originalMaxValue + ((e.X - this.clickLocation.X) / this.unitDistance);
                  newSelectedMax = (newSelectedMax - realSelectedMin <= realMinimumRange) ? realSelectedMax : newSelectedMax;
                  currentSelectedMax = (newSelectedMax <= realMax) ? newSelectedMax : realMax;

                  break;
               }

               case ClickRegion.SliderTop:
               {
                  // Screen Y grows downward while values grow upward, so the offset is subtracted.
                  double newSelectedMax = this.originalMaxValue - ((e.Y - this.clickLocation.Y) / this.unitDistance);
                  newSelectedMax = (newSelectedMax - realSelectedMin <= realMinimumRange) ? realSelectedMax : newSelectedMax;
                  currentSelectedMax = (newSelectedMax <= realMax) ? newSelectedMax : realMax;

                  break;
               }

               case ClickRegion.SliderBottom:
               {
                  // Vertical counterpart of SliderLeft for the minimum end, with the Y offset
                  // negated.
                  double newSelectedMin = this.originalMinValue - ((e.Y - this.clickLocation.Y) / this.unitDistance);
                  newSelectedMin = (realSelectedMax - newSelectedMin <= realMinimumRange) ? realSelectedMin : newSelectedMin;
                  currentSelectedMin = (newSelectedMin >= realMinimum) ? newSelectedMin : realMinimum;

                  break;
               }

               case ClickRegion.SliderInside:
               {
                  // Moves both ends by the same amount, clamped so that neither leaves the bounds,
                  // which keeps the span fixed. For example, 0.6..0.9 with a maximum of 1 dragged
                  // by +0.2 is limited to +0.1, giving 0.7..1.0.
                  double stepsMoved = this.sliderOrientation == Orientation.Horizontal ? ((e.X - this.clickLocation.X) / this.unitDistance) : ((this.clickLocation.Y - e.Y) / this.unitDistance);

                  stepsMoved = this.originalMinValue + stepsMoved < realMinimum ? (realMinimum - this.originalMinValue) : stepsMoved;
                  stepsMoved = this.originalMaxValue + stepsMoved > realMax ? (realMax - this.originalMaxValue) : stepsMoved;

                  currentSelectedMin = this.originalMinValue + stepsMoved;
                  currentSelectedMax = this.originalMaxValue + stepsMoved;

                  break;
               }
            }

            // Arms the timer so a change event follows this drag step.
            this.timerChangeEvent.Enabled = true;
         }
         else if (this.rightMouseClicked && this.zoomEnabled && (this.clickRegion == ClickRegion.SliderInside || this.clickRegion == ClickRegion.SliderLeft || this.clickRegion == ClickRegion.SliderRight || this.clickRegion == ClickRegion.SliderTop || this.clickRegion == ClickRegion.SliderBottom))
         {
            changed = true;
            double stepsMoved = this.sliderOrientation == Orientation.Horizontal ? ((e.X - this.clickLocation.X) / this.unitDistance) : ((this.clickLocation.Y - e.Y) / this.unitDistance);
            stepsMoved = this.clickRegion == ClickRegion.SliderLeft || this.clickRegion == ClickRegion.SliderBottom ? -stepsMoved : stepsMoved;

            // Each bound check caps stepsMoved at the room left on that side; when both apply, the
            // second check decides.
            if (this.originalMinValue - stepsMoved < realMinimum)
            {
               stepsMoved = this.originalMinValue - realMinimum;
            }

            if (this.originalMaxValue + stepsMoved > realMax)
            {
               stepsMoved = realMax - this.originalMaxValue;
            }

            // If the resulting span would not exceed the minimum range, stepsMoved is recomputed
            // to land exactly on it. For example, 0.4..0.6 with a minimum range of 0.01 shrunk by
            // 0.2 per side gives stepsMoved = (0.01 - 0.2) / 2 = -0.095, so the selection becomes
            // 0.495..0.505.
            if (this.originalMaxValue - this.originalMinValue + (2 * stepsMoved) > realMinimumRange)
            {
               currentSelectedMin = this.originalMinValue - stepsMoved;
               currentSelectedMax = this.originalMaxValue + stepsMoved;
            }
            else
            {
               stepsMoved = (realMinimumRange - this.originalMaxValue + this.originalMinValue) / 2;

               currentSelectedMin = this.originalMinValue - stepsMoved;
               currentSelectedMax = this.originalMaxValue + stepsMoved;
            }

            this.timerChangeEvent.Enabled = true;
         }
         else
         {
            // With no button held, only the cursor changes: a resize cursor near a CESStyle edge
            // when zooming is on, a hand over the slider, and an arrow elsewhere.
            if (this.zoomEnabled && this.sliderOrientation == Orientation.Horizontal
                && this.sliderStyle == ElredorRangeSliderStyle.CESStyle
                && ((e.X >= this.sliderRectangle.Left - ElredorRangeSlider.mouseSensitivity
                     && e.X <= this.sliderRectangle.Left + ElredorRangeSlider.mouseSensitivity) // left cursor
                    || (e.X >= this.sliderRectangle.Right - ElredorRangeSlider.mouseSensitivity
                        && e.X <= this.sliderRectangle.Right + ElredorRangeSlider.mouseSensitivity))) // right cursor
            {
               this.Cursor = Cursors.SizeWE;
            }
            else if (this.zoomEnabled && this.sliderOrientation == Orientation.Vertical
                     && this.sliderStyle == ElredorRangeSliderStyle.CESStyle
                     && ((e.Y >= this.sliderRectangle.Top - ElredorRangeSlider.mouseSensitivity
                          && e.Y <= this.sliderRectangle.Top + ElredorRangeSlider.mouseSensitivity) // top cursor
                         || (e.Y >= this.sliderRectangle.Bottom - ElredorRangeSlider.mouseSensitivity
                             && e.Y <= this.sliderRectangle.Bottom + ElredorRangeSlider.mouseSensitivity))) // bottom cursor
            {
               this.Cursor = Cursors.SizeNS;
            }
            else if (this.sliderRectangle.Contains(e.X, e.Y))
            {
               this.Cursor = Cursors.Hand;
            }
            else if (this.axisRectangle.Contains(e.X, e.Y))
            {
               this.Cursor = Cursors.Arrow;
            }
            else
            {
               this.Cursor = Cursors.Arrow;
            }
         }

         // Results are written through the properties, which widen the bounds if needed; in
         // numeric mode each setter raises its own event, so a whole-slider move raises two, the
         // first with the new minimum and the previous maximum.
         if (changed)
         {
            this.SuspendLayout();
            if (this.sliderMode == ElredorRangeSliderMode.DateTime)
            {
               // Ticks are rounded and clamped to the range DateTime accepts, since its tick
               // constructor throws ArgumentOutOfRangeException outside that range.
               long currentSelectedMinFixedForMinValue = Math.Max(DateTime.MinValue.Ticks, (long)Math.Round(currentSelectedMin));
               currentSelectedMinFixedForMinValue = Math.Min(DateTime.MaxValue.Ticks, currentSelectedMinFixedForMinValue);

               long currentSelectedMaxFixedForMinValue = Math.Max(DateTime.MinValue.Ticks, (long)Math.Round(currentSelectedMax));
               currentSelectedMaxFixedForMinValue = Math.Min(DateTime.MaxValue.Ticks, currentSelectedMaxFixedForMinValue);

               this.SelectedMinDate = new DateTime(currentSelectedMinFixedForMinValue);
               this.SelectedMaxDate = new DateTime(currentSelectedMaxFixedForMinValue);
            }
            else
            {
               this.SelectedMinValue = currentSelectedMin;
               this.SelectedMaxValue = currentSelectedMax;
            }

            this.ResumeLayout(false);

            // Perform an instant update
            this.Update();
         }
      }

      /// <summary>
      /// Handles OnMouseDown event.
      /// </summary>
      /// <param name="e">The Event Arguments/>.</param>
      protected override void OnMouseDown(MouseEventArgs e)
      {
         // Remembers the button, the press point and the current selection; OnMouseMove measures
         // every later drag against these.
         base.OnMouseDown(e);

         this.leftMouseClicked = e.Button == MouseButtons.Left;
         this.rightMouseClicked = e.Button == MouseButtons.Right;

         this.clickLocation = new Point(e.X, e.Y);
         double selectedMin;
         double selectedMax;
         if (this.sliderMode == ElredorRangeSliderMode.DateTime)
         {
            this.originalMinValue = this.selectedMinDate.Ticks;
            this.originalMaxValue = this.selectedMaxDate.Ticks;
            selectedMin = this.selectedMinDate.Ticks;
            selectedMax = this.selectedMaxDate.Ticks;
         }
         else
         {
            this.originalMinValue = this.selectedMinValue;
            this.originalMaxValue = this.selectedMaxValue;
            selectedMin = this.selectedMinValue;
            selectedMax = this.selectedMaxValue;
         }

         // The XPStyle edge hit area is as long as the end button drawn by DrawArrows: thickness *
         // width / height in integer arithmetic, so 10 * 16 / 10 = 16 pixels for a 16x10 image.
         Image leftImg = this.buttonImages[0];

         // The first matching test wins: edges, then the slider interior, then the axis. On a
         // slider narrow enough for both edge areas to overlap, a click there counts as the left
         // or top edge.
         if (this.zoomEnabled && this.sliderOrientation == Orientation.Horizontal && this.sliderStyle == ElredorRangeSliderStyle.CESStyle && e.X >= this.sliderRectangle.Left - ElredorRangeSlider.mouseSensitivity && e.X <= this.sliderRectangle.Left + ElredorRangeSlider.mouseSensitivity)
         {
            this.clickRegion = ClickRegion.SliderLeft;
         }
         else if (this.zoomEnabled && this.sliderOrientation == Orientation.Horizontal && this.sliderStyle == ElredorRangeSliderStyle.CESStyle && e.X >= this.sliderRectangle.Right - ElredorRangeSlider.mouseSensitivity && e.X <= this.sliderRectangle.Right + ElredorRangeSlider.mouseSensitivity)
         {
            this.clickRegion = ClickRegion.SliderRight;
         }
         else if (this.zoomEnabled && this.sliderOrientation == Orientation.Horizontal && this.sliderStyle == ElredorRangeSliderStyle.XPStyle && e.X >= this.sliderRectangle.Left && e.X <= this.sliderRectangle.Left + this.sliderRectangle.Height * leftImg.Width / leftImg.Height)
         {
            this.clickRegion = ClickRegion.SliderLeft;
         }
         else if (this.zoomEnabled && this.sliderOrientation == Orientation.Horizontal && this.sliderStyle == ElredorRangeSliderStyle.XPStyle && e.X >= this.sliderRectangle.Right - this.sliderRectangle.Height * leftImg.Width / leftImg.Height && e.X <= this.sliderRectangle.Right)
         {
            this.clickRegion = ClickRegion.SliderRight;
         }
         else if (this.zoomEnabled && this.sliderOrientation == Orientation.Vertical && this.sliderStyle == ElredorRangeSliderStyle.CESStyle && e.Y >= this.sliderRectangle.Top - ElredorRangeSlider.mouseSensitivity && e.Y <= this.sliderRectangle.Top + ElredorRangeSlider.mouseSensitivity)
         {
            this.clickRegion = ClickRegion.SliderTop;
         }
         else if (this.zoomEnabled && this.sliderOrientation == Orientation.Vertical && this.sliderStyle == ElredorRangeSliderStyle.CESStyle && e.Y >= this.sliderRectangle.Bottom - ElredorRangeSlider.mouseSensitivity && e.Y <= this.sliderRectangle.Bottom + ElredorRangeSlider.mouseSensitivity)
         {
            this.clickRegion = ClickRegion.SliderBottom;
         }
         else if (this.zoomEnabled && this.sliderOrientation == Orientation.Vertical && this.sliderStyle == ElredorRangeSliderStyle.XPStyle && e.Y >= this.sliderRectangle.Top && e.Y <= this.sliderRectangle.Top + this.sliderRectangle.Width * leftImg.Width / leftImg.Height)
         {
            this.clickRegion = ClickRegion.SliderTop;
         }
         else if (this.zoomEnabled && this.sliderOrientation == Orientation.Vertical && this.sliderStyle == ElredorRangeSliderStyle.XPStyle && e.Y >= this.sliderRectangle.Bottom - this.sliderRectangle.Width * leftImg.Width / leftImg.Height && e.Y <= this.sliderRectangle.Bottom)
         {
            this.clickRegion = ClickRegion.SliderBottom;
         }
         else if (this.sliderRectangle.Contains(e.X, e.Y))
         {
            this.clickRegion = ClickRegion.SliderInside;
         }
         else if (this.axisRectangle.Contains(e.X, e.Y))
         {
            // A click on the axis outside the slider shifts the whole selection so that the nearer
            // edge lands on the click. With the left edge at 47, a click at 17 and 150 pixels per
            // unit, both ends move down by 0.2.
            if (this.sliderOrientation == Orientation.Horizontal && e.X <= this.sliderRectangle.Left)
            {
               selectedMin = selectedMin - ((this.sliderRectangle.Left - e.X) / this.unitDistance);
               selectedMax = selectedMax - ((this.sliderRectangle.Left - e.X) / this.unitDistance);
            }
            else if (this.sliderOrientation == Orientation.Horizontal && e.X >= this.sliderRectangle.Right)
            {
               // Right - X is negative here, so subtracting it moves both ends up.
               selectedMin = selectedMin - ((this.sliderRectangle.Right - e.X) / this.unitDistance);
               selectedMax = selectedMax - ((this.sliderRectangle.Right - e.X) / this.unitDistance);
            }
            else if (this.sliderOrientation == Orientation.Vertical && e.Y <= this.sliderRectangle.Top)
            {
               // Above a vertical slider means larger values, so the offset is added.
               selectedMin = selectedMin + ((this.sliderRectangle.Top - e.Y) / this.unitDistance);
               selectedMax = selectedMax + ((this.sliderRectangle.Top - e.Y) / this.unitDistance);
            }
            else if (this.sliderOrientation == Orientation.Vertical && e.Y >= this.sliderRectangle.Bottom)
            {
               selectedMin = selectedMin + ((this.sliderRectangle.Bottom - e.Y) / this.unitDistance);
               selectedMax = selectedMax + ((this.sliderRectangle.Bottom - e.Y) / this.unitDistance);
            }

            // Dates go through the properties after clamping the ticks; the numeric branch assigns
            // the fields directly, so only the single event below is raised.
            if (this.sliderMode == ElredorRangeSliderMode.DateTime)
            {
               long selectedMinFixedForMinValue = Math.Max(DateTime.MinValue.Ticks, (long)Math.Round(selectedMin));
               selectedMinFixedForMinValue = Math.Min(DateTime.MaxValue.Ticks, selectedMinFixedForMinValue);

               long selectedMaxFixedForMinValue = Math.Max(DateTime.MinValue.Ticks, (long)Math.Round(selectedMax));
               selectedMaxFixedForMinValue = Math.Min(DateTime.MaxValue.Ticks, selectedMaxFixedForMinValue);

               this.SelectedMinDate = new DateTime(selectedMinFixedForMinValue);
               this.SelectedMaxDate = new DateTime(selectedMaxFixedForMinValue);
            }
            else
            {
               this.selectedMinValue = selectedMin;
               this.selectedMaxValue = selectedMax;
            }

            this.OnRangeSliderChanged();

            this.Invalidate();
         }
         else
         {
            // Presses outside both rectangles leave the selection as it is; the mouse-move
            // branches have no case for this region.
            this.clickRegion = ClickRegion.SliderOutside;
         }
      }

      /// <summary>
      /// Handles OnMouseUp event.
      /// </summary>
      /// <param name="e">The Event Arguments.</param>
      protected override void OnMouseUp(MouseEventArgs e)
      {
         // Clearing both flags means later moves only update the cursor.
         base.OnMouseUp(e);
         this.leftMouseClicked  = false;
         this.rightMouseClicked = false;
      }

      /// <summary>
      /// Handles OnResize event.
      /// </summary>
      /// <param name="e">The Event Arguments.</param>
      protected override void OnResize(EventArgs e)
      {
         // Rectangles are recomputed so hit tests match the new size before the next paint, and
         // minSliderSize is recomputed because it depends on the thickness.
         base.OnResize(e);

         this.CalculateDrawingValues();
         this.CalculateMinSize();
      }

      /// <summary>
      /// Handles OnDoubleClick event.
      /// </summary>
      /// <param name="e">The Event Arguments.</param>
      protected override void OnDoubleClick(EventArgs e)
      {
         base.OnDoubleClick(e);

         // A double-click on the slider selects the whole range in both modes, repaints, and
         // raises one event.
         if (this.sliderRectangle.Contains(this.PointToClient(Control.MousePosition)))
         {
            this.selectedMinValue = this.minValue;
            this.selectedMaxValue = this.maxValue;
            this.selectedMinDate = this.minDate;
            this.selectedMaxDate = this.maxDate;
            this.Invalidate();

            this.OnRangeSliderChanged();
         }
      }

      /// <summary>
      /// Sets the core Bounds.
      /// </summary>
      /// <param name="x">The X left/>.</param>
      /// <param name="y">The Y top.</param>
      /// <param name="width">The Width/>.</param>
      /// <param name="height">The Height bottom.</param>
      /// <param name="specified">The Specified.</param>
      protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
      {
         // During initialisation the designer's stored bounds apply unchanged; afterwards the
         // thickness is forced to maxHeight, so a horizontal request for 300x50 becomes 300x20.
         if (this.initialising)
         {
            base.SetBoundsCore(x, y, width, height, specified);
         }
         else if (this.sliderOrientation == Orientation.Horizontal)
         {
            base.SetBoundsCore(x, y, width, ElredorRangeSlider.maxHeight, specified);
         }
         else
         {
            base.SetBoundsCore(x, y, maxHeight, height, specified);
         }
      }

      /// <summary>
      /// From Interface IElredorThemeable: // Themeing functionality.
      /// </summary>
      public void SetTheme()
      {
         // Entry point for the theming interface; it applies the theme colors through
         // SetThemeVariables.
         this.SetThemeVariables();
      }

      #region ISupportInitialize Members

      /// <summary>
      /// Signals the object that initialization is starting.
      /// </summary>
      public void BeginInit()
      {
         // Suspends layout here and resumes it in EndInit; the two calls must come in pairs.
         this.initialising = true;
         this.SuspendLayout();
      }

      /// <summary>
      /// Signals the object that initialization is complete.
      /// </summary>
      public void EndInit()
      {
         // Clears the flag first so that SetHeightBasedOnOrientation is clamped by SetBoundsCore,
         // then resumes layout.
         this.initialising = false;
         this.SetHeightBasedOnOrientation();
         this.ResumeLayout(false);
      }

      #endregion

      #region Component Designer generated code

      /// <summary>
      /// Initialize Component.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new Container();
         this.timerChangeEvent = new Timer(this.components);
         this.SuspendLayout();

         this.timerChangeEvent.Enabled = true;
         this.timerChangeEvent.Interval = 50;
         this.timerChangeEvent.Tick += this.timerChangeEvent_Tick;
         this.BackColor = SystemColors.Control;
         this.Name = "ElredorRangeSlider";
         this.Size = new Size(200, ElredorRangeSlider.maxHeight);
         this.ResumeLayout(false);
      }

      #endregion
   }
}
