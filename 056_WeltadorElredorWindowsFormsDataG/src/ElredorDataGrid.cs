/*
 * Builds a user-drawn data grid control from one master ElredorDataGridComponent plus helper
 * objects: editor, selection, printing, profile and marker child controls. Most public properties
 * read or write masterGrid.properties. Some also update the base control value, and some then
 * repaint or call _Refresh so layout is worked out again. Because those setters forward to
 * masterGrid, the constructor has to create masterGrid before it assigns any of them. Several
 * WinForms timers and a cached Graphics object are created here and released in Dispose. Dispose
 * also unsubscribes the grid from user-profile changes.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections;
using System.Data.SqlTypes;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Threading;
using Weltador.Elredor.Windows.Forms.Commands;
using Weltador.Elredor.Windows.Forms;
using Weltador.Elredor.Windows.Forms.CommonControls;
using Weltador.Elredor.Windows.Forms.Interfaces;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Data;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
   public partial class ElredorDataGrid : ElredorLocalizedUserControl,
      ISupportInitialize,
      IElredorDataSourceAccessor,
      IElredorThemeable,
      IElredorWhatsThisContainerControl,
      ICustomTypeDescriptor,
      IElredorUISecurity,
      IElredorListCommand,
      IElredorFrameworkControlContainer
   {
      #region Fields

      #region Internal fields

      /// <summary>
      /// These internal fields are shared with the grid's other partial-class parts and helper
      /// classes in the assembly. The boolean feature flags below all start out enabled.
      /// </summary>
      internal bool rowsDefaultVisible = true;
      internal bool multilineSelect = true;
      internal bool singleClickEdit = true;
      internal bool rowHeaders = true;
      internal bool rowHeaderSeparators = true;
      internal bool contextMenuVisible = true;
      internal bool columnHeaders = true;
      internal bool columnOrderingEnable = true;
      internal bool columnRepositionEnable = true;
      internal bool keyboardInsert = true;
      internal bool keyboardDelete = true;
      internal bool horizontalGridLines = true;
      internal bool headerLineBottom = true;
      internal bool headerSeparator = true;
      internal bool summeryValuesAlign = true;
      internal bool detailsBackColorGradiant = true;
      internal bool detailsAlwaysSelected = true;
      internal bool masterDetailAutoSize = true;
      internal bool masterDetailGradiantToolbar = true;
      internal short masterDetailGradiantBorderWidth = 5;

      /// <summary>
      /// This is only the declared start value. The constructor later sets it to 18.
      /// </summary>
      internal int minimumColumnWidth = 20;
      /// <summary>
      /// rowOnEdit and colOnEdit use -1 to mean that no cell is being edited. Assigning a different
      /// DataSource resets both to -1 after the refresh.
      /// </summary>
      internal int rowOnEdit = -1;
      internal int colOnEdit = -1;
      internal int colOnMenu = -1;
      internal int dropDownOnMouseHoverCol = -1;
      internal int dropDownOnMouseHoverRow = -1;
      internal int rowStartPosInBmp = 3;
      internal int colStartPosInBmp = 3;
      internal int rowMouseMove = -1;
      internal int colMouseMove = -1;
      internal int highGraphicsHeaderBottomRowHeight = 5;
      internal int treeOffset = 3;
      internal int treeExpandImageWidth = 9;
      internal int treeDistTextAndImage = 6;
      internal int prevPointResize = -1;
      internal int shiftCol = -5;
      internal int shiftRow = -5;
      internal int captionHeight = 30;
      internal int headerAlpha = 255;
      internal int backgroundAlpha = 255;
      internal int prevMRowColor = -1;
      internal int prevMColColor = -1;
      internal int rowHeaderWidthR = 20;
      internal int masterDetailExpandImageWidth = 10;

      /// <summary>
      /// The row heights come from the theme's DataGrid row height, scaled for the current DPI when
      /// the control is built, then narrowed to short.
      /// </summary>
      internal short rowHeight = (short)ElredorDPIUtilities.Scale(ElredorThemedStyles.DataGrid.RowHeight);
      internal short rowHeaderHeight = (short)ElredorDPIUtilities.Scale(ElredorThemedStyles.DataGrid.RowHeight);
      internal short gridCaptionTopMargin = 5;
      internal short headerVLineMargin = 2;
      internal short columnWidth = 90;
      internal short detailDefaultHeight = 145;
      internal short newRowHeight = (short)ElredorDPIUtilities.Scale(ElredorThemedStyles.DataGrid.RowHeight);

      internal string memberPath = "";
      internal string errorUnknownSeparator = "\x6" + "\x3";
      internal string errorSeparator = "\x5" + "\x2";

      internal Rectangle prevClickRect = Rectangle.Empty;

      internal Color detailsBackColor = ColorEx.DetailsBackColor;
      internal Color detailsBackColorGradiantDark = ColorEx.DetailsBackColor;
      internal Color detailsBackColorGradiantLight = ColorEx.DetailsBackColor;
      internal Color selectedBorderColor = ColorEx.GridSelectedBorderColor;
      internal Color nodeForeColor = ColorEx.NodeForeColor;
      internal Color groupSummeryForeColor = ColorEx.GroupSummeryForeColor;
      internal Color captionBackColor = ColorEx.CaptionBackColor;
      internal Color captionBorderColorLight = Color.Empty;
      internal Color captionBorderColorDark = Color.Empty;
      internal Color captionForeColor = ColorEx.CaptionForeColor;

      /// <summary>
      /// One StringFormat is shared for cell text. The ColumnWordWrapping setter rewrites its wrap
      /// and trimming settings, and Dispose releases it.
      /// </summary>
      internal StringFormat fieldTextFormat = new StringFormat();

      internal ExtendMode extendMode = ExtendMode.Copy;

      internal DetailNavigate detailNavigate = new DetailNavigate();
      internal ElredorDataGridComponentPropertiesCollection detailGridSettings = new ElredorDataGridComponentPropertiesCollection();

      internal ElredorDataGridMasterDetailStyle masterDetailStyle = ElredorDataGridMasterDetailStyle.TreeWithVerticalBar;

      internal Font captionFont = FontEx.StandardBoldFont;

      /// <summary>
      /// These are untyped ArrayList and Hashtable collections, so any code reading them must cast
      /// the elements itself.
      /// </summary>
      internal ArrayList visibleEditors = new ArrayList();
      internal ArrayList exportPathStack = new ArrayList();
      internal ArrayList allExpandedDetails = new ArrayList();
      internal Hashtable masterDetails = new Hashtable();
      internal Hashtable editorsHash = new Hashtable();

      /// <summary>
      /// The constructor sets delayedEvents.ctrl to this grid, so the collection can reach the
      /// control it belongs to.
      /// </summary>
      internal DelayedEventCollection delayedEvents = new DelayedEventCollection();

      /// <summary>
      /// Created here but set up in the constructor with a 1 ms interval and left disabled. Dispose
      /// sets it to null, so any code that can run after disposal must check for null before using
      /// it.
      /// </summary>
      internal System.Windows.Forms.Timer timerManagerPosChange = new System.Windows.Forms.Timer();
      internal FindAttributes findAttributes = new FindAttributes();

      #endregion

      #region Private fields

      private bool selectRowsOnly = true;
      private bool findDialogEnabled = true;
      private bool replaceDialogEnabled = true;
      private bool runtimeColumnFunctionEnable = true;
      private bool runtimeColumnGroupping = true;
      private bool saveInProfile = true;
      private bool useControlN = true;

      private string pressedChars = "";
      /// <summary>
      /// Starts empty and is replaced in the constructor with GridConstant.AllThemeableProperties.
      /// </summary>
      private string themeableProperties = "";

      private Color selectedColor = ColorEx.SelectionBackColor;
      private Color borderColor = ColorEx.BorderColor;
      private Color selectedForeColor = ColorEx.GridForeColor;

      /// <summary>
      /// Declared as Fixed3D, but the constructor switches it to Flat, so Flat is the effective
      /// starting mode.
      /// </summary>
      private ElredorDataGridGraphicMode graphicModeTheme = ElredorDataGridGraphicMode.Fixed3D;

      private ArrayList dataSourceAccessorControls = new ArrayList();
      private ArrayList controlsTmp = new ArrayList();

      /// <summary>
      /// The constructor sets the intervals and wires the Tick handlers: 500 ms for the highlight
      /// reset, 300 ms for list key presses and 100 ms for control adds. Dispose releases each
      /// timer and sets it to null.
      /// </summary>
      private System.Windows.Forms.Timer timerResetHilight = new System.Windows.Forms.Timer();
      private System.Windows.Forms.Timer timerListKeyPress = new System.Windows.Forms.Timer();
      private System.Windows.Forms.Timer timerControlAdd = new System.Windows.Forms.Timer();

      private ToolTipInfo toolTipStyle = new ToolTipInfo();

      #endregion

      #endregion

      #region Constructors

      public ElredorDataGrid()
      {
         // Turns on owner drawing with double buffering. AllPaintingInWmPaint makes the background
         // and foreground paint in one pass, which cuts flicker. SupportsTransparentBackColor
         // allows back colours with alpha below 255.
         SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

         // InitializeComponent runs first so that components exists before the context menu strip
         // below is created with it.
         InitializeComponent();

         // Layout sizes are set again after InitializeComponent. minimumColumnWidth becomes 18
         // here, which replaces the 20 from its declaration.
         minimumColumnWidth = 18;
         highGraphicsHeaderBottomRowHeight = 5;
         gridCaptionTopMargin = 5;
         headerVLineMargin = 2;
         rowHeaderHLineMargin = 0;
         columnWidth = 90;
         detailDefaultHeight = 145;

         // The three marker child controls have TabStop turned off, so tabbing never lands on
         // them.
         dirtyClueCtrl = new DirtyClueCtrl();
         dirtyClueCtrl.Name = "uiClueCtrl";
         dirtyClueCtrl.TabStop = false;

         mandatoryCtrl = new MandatoryCtrl();
         mandatoryCtrl.BackColor = Color.Transparent;
         mandatoryCtrl.Name = "mandatoryCtrl";
         mandatoryCtrl.TabStop = false;

         uiClueCtrl = new UiClueCtrl();
         uiClueCtrl.BackColor = Color.Transparent;
         uiClueCtrl.Name = "uiClueCtrl";
         uiClueCtrl.TabStop = false;
         // uiClueCtrl keeps a back-reference to this grid through its ctrl field.
         uiClueCtrl.ctrl = this;

         themeableProperties = GridConstant.AllThemeableProperties;

         printing = new ElredorDataGridPrinting(this);

         delayedEvents.ctrl = this;

         // Each helper object gets this grid in its constructor. They are created before
         // masterGrid, except the profile, which is created after the master component has been
         // set up.
         treeEditor = new ElredorDataGridEditor(this);
         base.ContextMenuStrip = new ElredorContextMenuStrip(this.components);
         selection = new ElredorDataGridSelection(this);
         // masterGrid must exist before the property assignments that follow. BackColor,
         // CaptionBackColor, ReadOnly, SelectionBackColor and others write into
         // masterGrid.properties and would fail on a null masterGrid.
         masterGrid = new ElredorDataGridComponent(this);

         // The master component starts out as the current grid. CurrentGrid is what the
         // column-change handler looks up columns in.
         currentGrid = masterGrid;

         // The BackColor override stores the colour in both the base control and
         // masterGrid.properties. The later base.BackColor assignment sets only the base value.
         this.BackColor = ColorEx.GridBackColor;
         CaptionBackColor = captionBackColor;
         cursor = Cursor;

         treeEditor.EditorType = ElredorDataGridEditorType.TextBox;

         base.BackColor = ColorEx.GridBackColor;
         base.ForeColor = ColorEx.GridForeColor;

         // Assigning the field's own value runs the setter. That configures fieldTextFormat,
         // giving NoWrap with ellipsis trimming when wrapping is off.
         ColumnWordWrapping = columnWordWrapping;

         timerControlAdd.Interval = 100;
         timerControlAdd.Tick += new EventHandler(timerControlAdd_Tick);

         timerListKeyPress.Interval = 300;
         timerListKeyPress.Tick += new EventHandler(timerListKeyPress_Tick);

         // The 1 ms timer stays disabled here. It only fires after other code enables it.
         timerManagerPosChange.Interval = 1;
         timerManagerPosChange.Enabled = false;
         timerManagerPosChange.Tick += new EventHandler(timerManagerPosChange_Tick);

         timerResetHilight.Interval = 500;
         timerResetHilight.Tick += new EventHandler(timerResetHilight_Tick);

         massUpdateDropDown.OptionClick += new UpdateOptionClickHandler(massUpdateDropDown_OptionClick);

         // The master component gets the current client rectangle before InitGrid, so the first
         // layout uses the real control size.
         masterGrid._ClientRectangle = this.ClientRectangle;

         masterGrid.InitGrid(this);

         // Assigning ReadOnly to itself pushes the current value through the setter, so the
         // setter's side effects run once at construction.
         ReadOnly = ReadOnly;

         profile = new ElredorDataGridProfile(this);

         SelectionBackColor = selectedColor;
         BorderColor = borderColor;
         DetailsBackColor = ColorEx.DetailsBackColor;
         // Overrides the field initializer, which leaves Flat as the active graphic mode after
         // construction.
         graphicModeTheme = ElredorDataGridGraphicMode.Flat;

         // Wired last, after masterGrid and currentGrid exist, because the handler reads
         // CurrentGrid.DisplayingColumns.
         this.CurrentColumnIndexChanging += new ElredorSelectionChangeEventHandler(ElredorDataGrid_CurrentColumnIndexChanging);
      }

      /// <summary>
      /// When the current column is about to change and the target column index maps to a non-null
      /// DisplayingColumns entry, records that column as the explorer's LastActiveFrameworkControl.
      /// The explorer is fetched for the calling thread. The cast requires the column object to
      /// implement IElredorFrameworkControl.
      /// </summary>
      private void ElredorDataGrid_CurrentColumnIndexChanging(object sender, ElredorSelectionChangeEventArgs e)
      {
         if (CurrentGrid.DisplayingColumns[e.Column] != null)
         {
            IElredorExplorer explorer = IElredorApplication.GetExplorerFromCurrentThread();
            explorer.FeatureSupport.LastActiveFrameworkControl = (IElredorFrameworkControl)CurrentGrid.DisplayingColumns[e.Column];
         }
      }

      #region Properties

      /// <summary>
      /// Hides the base TabIndex with new only to re-declare designer attributes. The value is
      /// still stored by the base control.
      /// </summary>
      [Browsable(true)]
      [Category("Behavior")]
      [DefaultValue(0)]
      [Description("Gets or sets a value indicating whether the grid can be editable.")]
      public new int TabIndex
      {
         get
         {
            return base.TabIndex;
         }

         set
         {
            base.TabIndex = value;
         }
      }

      #endregion

      #region Implemented interfaces

      #region IElredorThemeable

      /// <summary>
      /// The theme is applied only once a window handle exists. It runs again whenever the handle
      /// is recreated, and it is skipped in the designer.
      /// </summary>
      protected override void OnHandleCreated(EventArgs e)
      {
         base.OnHandleCreated(e);

         if (!this.DesignMode)
            ElredorThemeManager.ApplyThemeOnControl(this);
      }

      #endregion

      #endregion
      #endregion

      #region Overrides

      #region Protected

      /// <summary>
      /// RemoveComponents runs whether or not disposing is true. Managed resources are released
      /// only when disposing. Any exception from either step is caught and ignored so that
      /// base.Dispose always runs.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         try
         {
            this.RemoveComponents();

            if (disposing)
            {
               IElredorExplorer explorer = IElredorApplication.GetExplorerFromCurrentThread();

               // Unsubscribes only when profile saving is on and a user profile exists. The
               // explorer is passed as ISynchronizeInvoke, so the cast must succeed for the
               // unsubscribe to happen.
               if (SaveInProfile && userProfile != null)
               {
                  userProfile.UnsubscribeActiveProfileChanging((ISynchronizeInvoke)explorer, ResetConditionalFormattingInProfile);
               }

               // Each timer is disposed and then set to null, so a second Dispose call skips it
               // instead of disposing it twice.
               if (timerRefresh != null)
               {
                  timerRefresh.Dispose();
                  timerRefresh = null;
               }

               if (timerManagerPosChange != null)
               {
                  timerManagerPosChange.Dispose();
                  timerManagerPosChange = null;
               }

               if (timerResetHilight != null)
               {
                  timerResetHilight.Dispose();
                  timerResetHilight = null;
               }

               if (timerListKeyPress != null)
               {
                  timerListKeyPress.Dispose();
                  timerListKeyPress = null;
               }

               if (timerControlAdd != null)
               {
                  timerControlAdd.Dispose();
                  timerControlAdd = null;
               }

               if (components != null)
                  components.Dispose();

               // Releases the Graphics object that the gGrid property created and cached.
               if (_gGrid != null)
                  _gGrid.Dispose();

               if (fieldTextFormat != null)
                  fieldTextFormat.Dispose();

               if (treeEditor != null)
                  treeEditor.Dispose();
               if (masterGrid != null)
                  masterGrid.Dispose();
            }
         }
         catch
         {
         }

         base.Dispose(disposing);
      }

      #endregion

      #region Internal

      /// <summary>
      /// Creates a Graphics for this control's window on first access and caches it. Reading Handle
      /// forces the window handle to be created if it does not exist yet. The same object is
      /// returned until Dispose releases it, so callers should not dispose it themselves.
      /// </summary>
      internal Graphics gGrid
      {
         get
         {
            if (_gGrid == null)
            {
               _gGrid = Graphics.FromHwnd(this.Handle);
            }

            return _gGrid;
         }
      }

      #endregion

      #endregion

      #region Public

      #region Misc

      [DefaultValue(typeof(ColorEx), "DetailsBackColor")]
      [Category("Appearance")]
      [Description("Gets or sets a value indicating the back color of the master detail background.")]
      [Browsable(true)]
      public Color DetailsBackColor
      {
         get
         {
            return detailsBackColor;
         }

         // Works out the light and dark ends of the details gradient from luminosity bands: above
         // 205, above 180, above 120, and everything else. For example, a colour with luminosity
         // 190 falls in the second band and gets light = ColorFromHLS(210) and dark =
         // ColorFromHLS(170). Only the lightest band uses pure white for the light end.
         set
         {
            detailsBackColor = value;
            HLSColor hlsColor = new HLSColor(detailsBackColor);
            if (hlsColor.luminosity > 205)
            {
               detailsBackColorGradiantLight = Color.White;
               detailsBackColorGradiantDark = hlsColor.ColorFromHLS(180);
            }
            else if (hlsColor.luminosity > 180)
            {
               detailsBackColorGradiantLight = hlsColor.ColorFromHLS(210);
               detailsBackColorGradiantDark = hlsColor.ColorFromHLS(170);
            }
            else if (hlsColor.luminosity > 120)
            {
               detailsBackColorGradiantLight = hlsColor.ColorFromHLS(200);
               detailsBackColorGradiantDark = hlsColor.ColorFromHLS(110);
            }
            else
            {
               detailsBackColorGradiantLight = hlsColor.ColorFromHLS(150);
               detailsBackColorGradiantDark = hlsColor.ColorFromHLS(70);
            }
         }
      }

      [Description("Gets or sets a value indicating the back color of the details is gradiant.")]
      [Browsable(true)]
      [DefaultValue(true)]
      [Category("Appearance")]
      public bool DetailsBackColorGradiant
      {
         get
         {
            return detailsBackColorGradiant;
         }

         set
         {
            // Only stores the flag. It does not repaint, so the change shows on the next paint.
            detailsBackColorGradiant = value;
         }
      }

      [Category("Appearance")]
      [Description("Indicates the rendering mode used when applying back color in the grid. Note: use ''None'' value for best performance.")]
      [DefaultValue(typeof(ElredorDataGridBackColorRenderingMode), "Default")]
      public ElredorDataGridBackColorRenderingMode BackColorRenderingMode
      {
         get
         {
            // The getter reads the backColorStyle field directly. The setter goes through the
            // BackColorRenderingMode property of the properties object, so any side effects of
            // that property run only on set.
            return masterGrid.properties.backColorStyle;
         }

         set
         {
            masterGrid.properties.BackColorRenderingMode = value;
         }
      }

      #endregion

      #region Colors and fonts

      [Category("Colors")]
      [Description("Indicates the grid line color.")]
      [DefaultValue(typeof(ColorEx), "GridLineColor")]
      [Themeable]
      public Color GridLineColor
      {
         get
         {
            return masterGrid.properties.GridLineColor;
         }
         set
         {
            masterGrid.properties.GridLineColor = value;
         }
      }

      [Category("Colors")]
      [Description("Indicates the background color used to display text in the grid.")]
      [DefaultValue(typeof(ColorEx), "GridBackColor")]
      [Themeable]
      public override Color BackColor
      {
         get
         {
            return base.BackColor;
         }

         set
         {
            // Keeps the base control colour and the master component's colour in step, since
            // painting may read either one.
            base.BackColor = value;
            masterGrid.properties.BackColor = value;
         }
      }

      [Category("Colors")]
      [Description("Indicates the background color of alternating rows for a ledger appearance.")]
      [DefaultValue(typeof(ColorEx), "Empty")]
      public Color AlternatingBackColor
      {
         get
         {
            return masterGrid.properties.AlternatingBackColor;
         }
         set
         {
            // Transparent alternating colours are rejected only in the designer and only outside
            // BeginInit/EndInit. Run-time assignments and designer-generated initialisation code
            // are not checked. Any alpha below 255 counts as transparent.
            if (this.DesignMode && !this.beginInit && value.A < 255)
            {
               throw new ArgumentException("The DataGrid control does not support transparent AlternatingBackColor.");
            }

            masterGrid.properties.AlternatingBackColor = value;
         }
      }

      [Description("The foreground color used to display text in the grid.")]
      [DefaultValue(typeof(ColorEx), "GridForeColor")]
      [Themeable]
      [Category("Colors")]
      public override Color ForeColor
      {
         get
         {
            return base.ForeColor;
         }

         set
         {
            base.ForeColor = value;
            // Writes the component's foreColor field directly rather than going through a property
            // setter.
            masterGrid.properties.foreColor = value;
         }
      }

      [Category("Colors")]
      [Description("Indicates the color of the text in the column and row headers.")]
      [DefaultValue(typeof(ColorEx), "HeaderForeColor")]
      [Themeable]
      public Color HeaderForeColor
      {
         get
         {
            return masterGrid.properties.headerForeColor;
         }
         set
         {
            masterGrid.properties.headerForeColor = value;
            // Invalidate(false) repaints only this control and not its child controls, because the
            // grid paints its own headers.
            Invalidate(false);
         }
      }

      [DefaultValue(typeof(ColorEx), "HeaderBackColor")]
      [Description("Indicates the background color of the column and row headers.")]
      [Themeable]
      [Category("Colors")]
      public Color HeaderBackColor
      {
         get
         {
            return masterGrid.properties.headerBack;
         }
         set
         {
            // Goes through the HeaderBackColor property of the properties object and then repaints
            // the grid surface.
            masterGrid.properties.HeaderBackColor = value;
            Invalidate(false);
         }
      }

      [DefaultValue(typeof(ColorEx), "RowHeaderBackColor")]
      [Themeable]
      [Category("Colors")]
      [Description("Indicates the background color of the column and row headers.")]
      public Color RowHeaderBackColor
      {
         get
         {
            return masterGrid.properties.headerBack;
         }
         set
         {
            masterGrid.properties.RowHeaderBackColor = value;
            Invalidate(false);
         }
      }

      [Category("Colors")]
      [Themeable]
      [Description("Indicates the gradient begin background color of the column and row headers.")]
      [DefaultValue(typeof(ColorEx), "Empty")]
      public Color HeaderBackColorGradientBegin
      {
         get
         {
            return masterGrid.properties.HeaderBackColorGradientBegin;
         }
         set
         {
            // Does not invalidate, so the new gradient colour appears on the next paint.
            masterGrid.properties.HeaderBackColorGradientBegin = value;
         }
      }

      [Category("Colors")]
      [Themeable]
      [DefaultValue(typeof(ColorEx), "Empty")]
      [Description("Indicates the gradient end background color of the column and row headers.")]

      public Color HeaderBackColorGradientEnd
      {
         get
         {
            return masterGrid.properties.HeaderBackColorGradientEnd;
         }
         set
         {
            masterGrid.properties.HeaderBackColorGradientEnd = value;
         }
      }

      [Themeable]
      [DefaultValue(typeof(ColorEx), "TreeBackColor")]
      [Category("Colors")]
      [Description("Gets or sets a back color of the tree column.")]
      public Color TreeBackColor
      {
         get
         {
            return masterGrid.properties.treeBackColor;
         }
         set
         {
            masterGrid.properties.treeBackColor = value;
            Invalidate(false);
         }
      }

      #endregion

      #region Appearance

      [Description("Indicates whether the top caption is visible.")]
      [Category("Appearance")]
      [DefaultValue(typeof(ElredorDataGridCaptionMode), "None")]
      public ElredorDataGridCaptionMode CaptionMode
      {
         get
         {
            return captionMode;
         }

         set
         {
            // If the mode's numeric value is 0, the column area starts at the top with no caption
            // space. Any other mode reserves captionHeight pixels, 30 by default. SetClientHeight
            // then recomputes the client height before the repaint.
            captionMode = value;
            masterGrid.properties.columnsCaptionTop = (int)value == 0 ? 0 : captionHeight;
            masterGrid.SetClientHeight();
            Invalidate();
         }
      }

      [DefaultValue("")]
      [Description("Indicates the text displayed in the top caption.")]
      [Category("Appearance")]
      public string Caption
      {
         get
         {
            return masterGrid.properties.Caption;
         }

         set
         {
            // The flags tell the master component to recompute the caption height and reset both
            // scroll bars during the _Refresh that follows, because new caption text can change
            // the caption's height.
            masterGrid.properties.Caption = value;
            masterGrid.setGridCaptionHeight = true;
            masterGrid.bBothScrollReset = true;
            _Refresh();
         }
      }

      [Themeable]
      [Category("Appearance")]
      [Description("Indicates the font of the top caption.")]
      [DefaultValue(typeof(FontEx), "StandardBoldFont")]
      public Font CaptionFont
      {
         get
         {
            return captionFont;
         }

         set
         {
            // A new font changes the measured caption height, so the same recompute flags are set
            // before _Refresh.
            captionFont = value;
            masterGrid.setGridCaptionHeight = true;
            masterGrid.bBothScrollReset = true;
            _Refresh();
         }
      }

      [Description("Enable alignment of the summery in tree style groupping")]
      [Category("Display")]
      [Browsable(true)]
      [DefaultValue(typeof(ElredorDataGridSummeryAlign), "Vertical")]
      public ElredorDataGridSummeryAlign SummeryAlign
      {
         get
         {
            return masterGrid.properties.SummeryAlign;
         }
         set
         {
            masterGrid.properties.SummeryAlign = value;
         }
      }

      #endregion

      #region Behavior

      [Category("Behavior")]
      [Description("Indicates whether the column widths will be incresed/decreased automatically to fill the entire width of the grid.")]
      [RefreshProperties(RefreshProperties.All)]
      [DefaultValue(true)]
      public bool AutoFillColumns
      {
         get
         {
            return masterGrid.properties.AutoFillColumns;
         }

         set
         {
            // RefreshProperties.All makes the designer re-read every property after this one
            // changes.
            masterGrid.properties.AutoFillColumns = value;
         }
      }

      [DefaultValue(false)]
      [Category("Behavior")]
      [Description("Indicates whether word wrapping in the column")]
      public bool ColumnWordWrapping
      {
         get
         {
            return columnWordWrapping;
         }

         set
         {
            // Clears NoWrap and trimming first, then adds NoWrap and ellipsis trimming back only
            // when wrapping is off. That way the format reflects only the new value, whatever it
            // was before. Both header heights are flagged for recompute because wrapping changes
            // how header text is measured.
            columnWordWrapping = value;
            fieldTextFormat.Trimming = StringTrimming.None;
            fieldTextFormat.FormatFlags &= ~StringFormatFlags.NoWrap;
            if (!value)
            {
               fieldTextFormat.FormatFlags |= StringFormatFlags.NoWrap;
               fieldTextFormat.Trimming = StringTrimming.EllipsisCharacter;
            }
            this.masterGrid.setColumnHeaderHeight = true;
            this.masterGrid.setColumnCaptionHeaderHeight = true;
            this._Refresh();
         }
      }

      [Category("Data")]
      [Description("Indicates the source of data for the DataGrid.")]
      [RefreshProperties(RefreshProperties.All)]
      [DefaultValue(null)]
      [TypeConverter("System.Windows.Forms.Design.DataSourceConverter,System.Design")]
      public object DataSource
      {
         get
         {
            return masterGrid.properties.DataSource;
         }

         set
         {
            // Assigning the same object returns early, so reassigning the current list does not
            // reset sorting or the edit position.
            if (value == masterGrid.properties.DataSource)
               return;

            // In the designer, if no resize has happened yet, OnResize(null) is forced so the grid
            // has a layout before data is attached.
            if (!resized && DesignMode)
               this.OnResize(null);

            // Clears the sorted column and sets the attribute path to "MasterView" before the new
            // list is attached.
            masterGrid.properties.Columns.sortedColumn = null;
            masterGrid.properties.AttributePath = "MasterView";

            // Only ElredorBindingListBase values are kept. Any other type is stored as null.
            masterGrid.properties.DataSource = value as ElredorBindingListBase;
            // The designer shows this notice only for a non-null value, and only after EndInit, so
            // loading a form's designer code does not trigger it.
            if (value != null && GridDesignMode && endInit)
               ElredorMessageBox.Show("Please make sure the value of ActivityDataAdapter property is a correct ActivityDataAdapter.", "Properties Window", MessageBoxButtons.OK,
                                  MessageBoxIcon.Asterisk, (IWin32Window)null);

            _Refresh();

            // The edit position is cleared after the refresh, so no cell is treated as being
            // edited once the new list is attached.
            colOnEdit = -1;
            rowOnEdit = -1;
         }
      }

      [Category("Behavior")]
      [Description("Indicates whether the rows in the grid can be edited.\r\nNote that setting this to true has only effect if ReadOnly property is set to false, that is if the data grid is not in read-only mode.")]
      [Browsable(true)]
      [DefaultValue(true)]
      public bool AllowEdit
      {
         get
         {
            return masterGrid.properties.AllowEdit;
         }

         set
         {
            // Turning editing off while a mass update is running also ends the mass update.
            // Turning it on leaves massUpdating unchanged.
            masterGrid.properties.AllowEdit = value;
            if (massUpdating)
            {
               massUpdating = value;
            }
         }
      }

      [Description("Indicates whether the rows in the grid can be edited, added or deleted.")]
      [RefreshProperties(RefreshProperties.All)]
      [Category("Behavior")]
      [Browsable(true)]
      [DefaultValue(false)]
      public bool ReadOnly
      {
         get
         {
            return masterGrid.properties.ReadOnly;
         }

         set
         {
            masterGrid.properties.ReadOnly = value;
            if (massUpdating)
            {
               massUpdating = value;
            }
         }
      }

      [RefreshProperties(RefreshProperties.All)]
      [Description("Indicates whether the server prepare new method is called when new rows are added to the grid.")]
      [Category("Behavior")]
      [Browsable(true)]
      [DefaultValue(false)]
      public bool CallsPrepareNewMethod
      {
         get
         {
            return masterGrid.properties.CallsPrepareNewMethod;
         }

         set
         {
            masterGrid.properties.CallsPrepareNewMethod = value;
         }
      }

      [Category("Behavior")]
      [Browsable(true)]
      [Description("Indicates the edit mode applied when editing new rows in the grid.")]
      [DefaultValue(typeof(ElredorDataGridNewRowEditMode), "Default")]
      public ElredorDataGridNewRowEditMode NewRowEditMode
      {
         get
         {
            return masterGrid.properties.NewRowEditMode;
         }

         set
         {
            masterGrid.properties.NewRowEditMode = value;
         }
      }

      [Category("Behavior")]
      [DefaultValue(true)]
      [Description("Indicates whether the rows in the grid can be deleted.\r\nNote that setting this to true has only effect if ReadOnly property is set to false, that is if the data grid is not in read-only mode.")]
      [Browsable(true)]
      public bool AllowDelete
      {
         // The getter reads the lowercase allowDelete field, while the setter goes through the
         // AllowDelete property of the properties object. AllowUnmark and AllowAdd follow the same
         // pattern.
         get
         {
            return masterGrid.properties.allowDelete;
         }

         set
         {
            masterGrid.properties.AllowDelete = value;
         }
      }

      [DefaultValue(false)]
      [Category("Behavior")]
      [Description("Indicates whether the rows in the grid can be unmark(deleted).\r\nNote that setting this to true has only effect if ReadOnly property is set to false, that is if the data grid is not in read-only mode.")]
      [Browsable(true)]
      public bool AllowUnmark
      {
         get
         {
            return masterGrid.properties.allowUnmark;
         }

         set
         {
            masterGrid.properties.AllowUnmark = value;
         }
      }

      [DefaultValue(true)]
      [Category("Behavior")]
      [Description("Indicates whether new rows can be added in the grid.\r\nNote that setting this to true has only effect if ReadOnly property is set to false, that is if the data grid is not in read-only mode.")]
      [RefreshProperties(RefreshProperties.All)]
      [Browsable(true)]
      public bool AllowAdd
      {
         get
         {
            return masterGrid.properties.allowAddNew;
         }

         set
         {
            masterGrid.properties.AllowAdd = value;
         }
      }

      [Description("Gets or sets a value indicating a style of grid lines.")]
      [Themeable]
      [Category("Behavior")]
      [RefreshProperties(RefreshProperties.All)]
      [Browsable(true)]
      [Editor("Weltador.Elredor.Windows.Forms.CommonControls.Design.EnumEditor,Weltador.Elredor.Windows.Forms.CommonControls.Design", "System.Drawing.Design.UITypeEditor")]
      [DefaultValue(typeof(ElredorDataGridHeaderLines), "HeaderSeparator")]
      public ElredorDataGridHeaderLines HeaderLines
      {
         // Starts from None and combines each enabled line into the result through SetLine. For
         // example, with the default flags (headerLineBottom and headerSeparator on, headerLineTop
         // not set), the result holds HeaderLineBottom and HeaderSeparator.
         get
         {
            ElredorDataGridHeaderLines ret = ElredorDataGridHeaderLines.None;

            if (headerLineTop)
               ret = SetLine(ret, ElredorDataGridHeaderLines.HeaderLineTop);

            if (headerLineBottom)
               ret = SetLine(ret, ElredorDataGridHeaderLines.HeaderLineBottom);

            if (headerSeparator)
               ret = SetLine(ret, ElredorDataGridHeaderLines.HeaderSeparator);

            return ret;
         }

         // Decodes each flag into its own boolean field by masking the value and comparing the
         // result with that flag.
         set
         {
            headerLineTop = ((value & ElredorDataGridHeaderLines.HeaderLineTop) == ElredorDataGridHeaderLines.HeaderLineTop);
            headerLineBottom = ((value & ElredorDataGridHeaderLines.HeaderLineBottom) == ElredorDataGridHeaderLines.HeaderLineBottom);
            headerSeparator = ((value & ElredorDataGridHeaderLines.HeaderSeparator) == ElredorDataGridHeaderLines.HeaderSeparator);

            if ((value & ElredorDataGridHeaderLines.None) == ElredorDataGridHeaderLines.None)
            {
               headerLineTop = headerLineBottom = headerSeparator = false;
            }
         }
      }

      #endregion

      #endregion
   }
}
