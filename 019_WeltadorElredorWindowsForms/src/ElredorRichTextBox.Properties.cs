/*
 * Presents an inner rich text box as this user control's own editing surface, and stores a few
 * values used by its toolbar and dialogs. Most properties read and write straight through to
 * richTextBoxObject, so the inner box holds their state and this class keeps no copy. Font and
 * ForeColor differ: they keep the base control in step and change the inner box only when it is
 * editable or, for colour, when themes are off. The toolbar floater and find/replace dialog
 * coordinates are marked for user-profile persistence and kept in plain fields. The event
 * accessors at the end only add or remove handlers on private delegate fields, and nothing in this
 * part raises them.
 */
using System;
using System.Windows.Forms;
using Weltador.Elredor.Windows.Forms.Interfaces;
using Weltador.Elredor.Explorer.Interfaces;
using System.Drawing;
using System.ComponentModel;

namespace Weltador.Elredor.Windows.Forms
{
    public partial class ElredorRichTextBox : ElredorLocalizedUserControl, IElredorUpdatable, IElredorThemeable, IElredorFrameworkControl, IElredorLabelConnectedControl
    {
        /// <summary>
        /// Backing value for EditWindowToolBarVisibility. The setter only stores it and triggers no
        /// relayout or redraw here.
        /// </summary>
        private ElredorRichTextBoxToolBarVisibility editWindowToolbarVisibility_;

        /// <summary>
        /// Declared without override, so this hides the inherited AutoSize instead of overriding
        /// it. Code holding the control as a Control or UserControl reads and writes the base
        /// value, not the inner box's.
        /// </summary>
        [DefaultValue(false)]
        [Category("Behavior")]
        [Description("Enables automatic resizing based on font size for single-line edit controls.")]
        [Browsable(true)]
        public bool AutoSize
        {
            get { return this.richTextBoxObject.AutoSize; }
            set { this.richTextBoxObject.AutoSize = value; }
        }

        /// <summary>
        /// Designer serialization is hidden for these selection properties because they describe
        /// the inner box's current caret and selection, which has no meaning at design time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string SelectedRtf
        {
            get { return this.richTextBoxObject.SelectedRtf; }
            set { this.richTextBoxObject.SelectedRtf = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string SelectedText
        {
            get { return this.richTextBoxObject.SelectedText; }
            set { this.richTextBoxObject.SelectedText = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public HorizontalAlignment SelectionAlignment
        {
            get { return this.richTextBoxObject.SelectionAlignment; }
            set { this.richTextBoxObject.SelectionAlignment = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool SelectionBullet
        {
            get { return this.richTextBoxObject.SelectionBullet; }
            set { this.richTextBoxObject.SelectionBullet = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int SelectionCharOffset
        {
            get { return this.richTextBoxObject.SelectionCharOffset; }
            set { this.richTextBoxObject.SelectionCharOffset = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Color SelectionColor
        {
            get { return this.richTextBoxObject.SelectionColor; }
            set { this.richTextBoxObject.SelectionColor = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Font SelectionFont
        {
            get { return this.richTextBoxObject.SelectionFont; }
            set
            {

                // A rich text box reports a null SelectionFont when the selection spans more than
                // one font. The null test therefore always re-applies the font to a mixed
                // selection, while Equals skips the work when the whole selection already has that
                // font. For example, a selection covering Arial and Times text yields null, so
                // ChangeFont runs.
                if (this.richTextBoxObject.SelectionFont == null || !this.richTextBoxObject.SelectionFont.Equals(value))
                {
                    // ChangeFont receives the target box as a parameter, so the font change goes
                    // to richTextBoxObject rather than to the user control.
                    ChangeFont(value, this.richTextBoxObject);
                }               
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int SelectionHangingIndent
        {
            get { return this.richTextBoxObject.SelectionHangingIndent; }
            set { this.richTextBoxObject.SelectionHangingIndent = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int SelectionIndent
        {
            get { return this.richTextBoxObject.SelectionIndent; }
            set { this.richTextBoxObject.SelectionIndent = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int SelectionLength
        {
            get { return this.richTextBoxObject.SelectionLength; }
            set { this.richTextBoxObject.SelectionLength = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(false)]
        [Browsable(false)]
        public bool SelectionProtected
        {
            get { return this.richTextBoxObject.SelectionProtected; }
            set { this.richTextBoxObject.SelectionProtected = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int SelectionRightIndent
        {
            get { return this.richTextBoxObject.SelectionRightIndent; }
            set { this.richTextBoxObject.SelectionRightIndent = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int SelectionStart
        {
            get { return this.richTextBoxObject.SelectionStart; }
            set { this.richTextBoxObject.SelectionStart = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int[] SelectionTabs
        {
            // Forwards the tab-stop array as given, with no copy or check made here.
            get { return this.richTextBoxObject.SelectionTabs; }
            set { this.richTextBoxObject.SelectionTabs = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public RichTextBoxSelectionTypes SelectionType
        {
            // Read-only, because the selection type follows from the content and cannot be set
            // directly.
            get { return this.richTextBoxObject.SelectionType; }
        }

		[Category("Behavior")]
        [Description("Turns on/off the selection margin.")]
        [DefaultValue(false)]
		[Browsable(true)]
        public bool ShowSelectionMargin
        {
            get { return this.richTextBoxObject.ShowSelectionMargin; }
            set { this.richTextBoxObject.ShowSelectionMargin = value; }
        }

        [Browsable(false)]
        public int TextLength
        {
            get { return this.richTextBoxObject.TextLength; }
        }

        [Browsable(true)]
        [Description("Indicates if lines are automatically word-wrapped for multi-line edit controls.")]
        [Category("Behavior")]
        [DefaultValue(true)]
        public bool WordWrap
        {
            get { return this.richTextBoxObject.WordWrap; }
            set { this.richTextBoxObject.WordWrap = value; }
        }

        [Browsable(true)]
        [Description("Indicates if TAB characters are accepted as input for multi-line edit controls.")]
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool AcceptsTab
        {
            get { return this.richTextBoxObject.AcceptsTab; }
            set { this.richTextBoxObject.AcceptsTab = value; }
        }

        [Browsable(true)]
        [Description("Turns on/off automatic word selection.")]
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool AutoWordSelection
        {
            get { return this.richTextBoxObject.AutoWordSelection; }
            set { this.richTextBoxObject.AutoWordSelection = value; }
        }

        [Browsable(true)]
        [Description("Defines the indent for the bullets in the control.")]
        [Category("Behavior")]
        [DefaultValue(0)]
        public int BulletIndent
        {
            get { return this.richTextBoxObject.BulletIndent; }
            set { this.richTextBoxObject.BulletIndent = value; }
        }

        [Browsable(false)]
        public bool CanRedo
        {
            get { return this.richTextBoxObject.CanRedo; }
        }

        [Browsable(false)]
        public bool CanUndo
        {
            get { return this.richTextBoxObject.CanUndo; }
        }

        /// <summary>
        /// Hides the inherited Font. At run time a read-only box keeps its current font. In the
        /// designer, or when editable, the new font reaches the inner box.
        /// </summary>
        public new Font Font
        {
            get { return this.richTextBoxObject.Font; }
            set
            {
                if (!ReadOnly || DesignMode)
                {
                    this.richTextBoxObject.Font = value;
                }
                // The base font is always copied back from the inner box, even when the assignment
                // was skipped, so the two never drift apart. Setting Font on a read-only box at
                // run time therefore leaves both fonts unchanged.
                base.Font = this.richTextBoxObject.Font;
            }
        }

        public override Color ForeColor
        {
            get
            {
                // Reads the inner box, not base.ForeColor. After a skipped assignment (read-only
                // with themes on), the getter does not return the value just set.
                return this.richTextBoxObject.ForeColor;
            }
            set
            {                
                base.ForeColor = value;
                // Keeps the requested colour in enabledBoxObjectForeColor even when the inner box
                // is not updated, so the colour is still on hand once the box is editable again.
                enabledBoxObjectForeColor = value;
                // The inner colour changes if the box is editable or themes are off. Example:
                // ReadOnly true and useThemes true means the inner box keeps its current colour,
                // while base.ForeColor and enabledBoxObjectForeColor take the new one.
                if (!ReadOnly || !useThemes)
                {
                    this.richTextBoxObject.ForeColor = value;
                }
            }
        }

        [DefaultValue(Int32.MaxValue)]
        [Description("Maximum number of characters that can be entered into the control.")]
        [Category("Behavior")]
        [Browsable(true)]
        public int MaxLength
        {
            get { return this.richTextBoxObject.MaxLength; }
            set { this.richTextBoxObject.MaxLength = value; }
        }

        /// <summary>
        /// Exposes the inner box's dirty flag. Setting it to false after a save lets later edits be
        /// detected again.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        public bool Modified
        {
            get { return this.richTextBoxObject.Modified; }
            set { this.richTextBoxObject.Modified = value; }
        }

        [Description("Controls whether the text of the edit control can span more than one line.")]
        [Browsable(true)]
        [Category("Behavior")]
        [DefaultValue(true)]
        public bool Multiline
        {
            get { return this.richTextBoxObject.Multiline; }
            set { this.richTextBoxObject.Multiline = value; }
        }

        [Browsable(false)]
        public int PreferredHeight
        {
            get { return this.richTextBoxObject.PreferredHeight; }
        }

        [Browsable(false)]
        public string RedoActionName
        {
            get { return this.richTextBoxObject.RedoActionName; }
        }

        [DefaultValue(0)]
        [Description("Defines the right margin dimension.")]
        [Category("Behavior")]
        [Browsable(true)]
        public int RightMargin
        {
            get { return this.richTextBoxObject.RightMargin; }
            set { this.richTextBoxObject.RightMargin = value; }
        }

        [Description("Defines the behavior of the scroll bars of the control.")]
        [Browsable(true)]
        [Category("Appearance")]
        [DefaultValue(RichTextBoxScrollBars.Both)]
        public RichTextBoxScrollBars ScrollBars
        {
            get { return this.richTextBoxObject.ScrollBars; }
            set { this.richTextBoxObject.ScrollBars = value; }
        }

        [Browsable(false)]
        public string UndoActionName
        {
            get { return this.richTextBoxObject.UndoActionName; }
        }

        /// <summary>
        /// Hidden from both the property grid and serialization, so a zoom level chosen at run time
        /// is never written into designer code.
        /// </summary>
        [Description("Defines the current scaling factor of the RichTextBox display; 1.0 is normal viewing.")]
        [Browsable(false)]
        [Category("Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public float ZoomFactor
        {
            get { return this.richTextBoxObject.ZoomFactor; }
            set { this.richTextBoxObject.ZoomFactor = value; }
        }

        /// <summary>
        /// Four position values are marked UserProfilePersistent so they can be saved per user.
        /// They only read and write fields here and do not move any window when set. The 0 default
        /// means no stored position.
        /// </summary>
        [Weltador.Elredor.Windows.Forms.Interfaces.UserProfilePersistent]
        [Browsable(false)]
        [DefaultValue(0)]
        public int ToolBarFloaterTop
        {
            // Top maps to the Y field and Left maps to the X field.
            get { return this.toolBarFloaterLocation_Y; }
            set { this.toolBarFloaterLocation_Y = value; }
        }

        [Weltador.Elredor.Windows.Forms.Interfaces.UserProfilePersistent]
        [Browsable(false)]
        [DefaultValue(0)]
        public int ToolBarFloaterLeft
        {
            get { return this.toolBarFloaterLocation_X; }
            set { this.toolBarFloaterLocation_X = value; }
        }

        [Weltador.Elredor.Windows.Forms.Interfaces.UserProfilePersistent]
        [Browsable(false)]
        [DefaultValue(0)]
        public int SearchReplaceDialogTop
        {
            // The property names say SearchReplaceDialog while the fields say findReplaceDialog.
            // Both name the same values.
            get { return this.findReplaceDialogLocation_Y; }
            set { this.findReplaceDialogLocation_Y = value; }
        }

        [Weltador.Elredor.Windows.Forms.Interfaces.UserProfilePersistent]
        [Browsable(false)]
        [DefaultValue(0)]
        public int SearchReplaceDialogLeft
        {
            get { return this.findReplaceDialogLocation_X; }
            set { this.findReplaceDialogLocation_X = value; }
        }

        [Description("Indicates if the control should display a hint when the mouse hovers over a link.")]
        [Browsable(true)]
        [Category("Behavior")]
        [DefaultValue(true)]
        public bool EnableUrlTip
        {
            // Stores only the flag, so turning it off does not hide a tip that is already showing.
            get { return this.isUrlTipEnabled; }
            set { this.isUrlTipEnabled = value; }
        }

        /// <summary>
        /// Has no Browsable attribute, so it uses the default and is listed in the property grid.
        /// The "Edit Window" default only controls designer serialization and does not set the
        /// field.
        /// </summary>
        [Description("Gets or sets edit window title")]
        [Category("Appearance")]
        [DefaultValue("Edit Window")]
        public string EditWindowTitle
        {
            get { return this.editWindowTitle; }
            set { this.editWindowTitle = value; }
        }

        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Gets or sets the value indicating if the font picker combobox will be displayed on the toolbar.")]
        public bool ShowFontPicker
        {
            get { return this.fontpickerEnabled; }
            set
            {
                // The flag is stored first so EnableFontPicker can read the new value.
                this.fontpickerEnabled = value;
                // At design time only the flag is kept. Building or showing the picker is left to
                // run time.
                if (!DesignMode)
                {
                    this.EnableFontPicker();
                }
            }
        }

        
        [Description("Gets or sets the toolbar visibility of the edit window.")]
        [Category("Appearance")]
        [DefaultValue(ElredorRichTextBoxToolBarVisibility.Always)]
        public ElredorRichTextBoxToolBarVisibility EditWindowToolBarVisibility
        {
            // Plain stored value. The Always default applies to designer serialization only and
            // does not set the field.
            get { return this.editWindowToolbarVisibility_; }
            set { this.editWindowToolbarVisibility_ = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool EditWindowMenuItemVisible 
        {
            // Another stored flag, hidden from the designer and from serialization.
            get { return this.editWindowMenuItemVisibility_; }
            set { this.editWindowMenuItemVisibility_ = value; }
        }
        
        /// <summary>
        /// A null command does not clear elredorMenuFont.Command. It only hides commandFont, and the
        /// getter can still return the previously assigned command.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ElredorCommand FontCommand
        {   
            set
            {
                if (value == null)
                {
                    this.commandFont.Visible = false;
                    return;
                }
                this.elredorMenuFont.Command = value;
                // Each non-null command is made visible as soon as it is assigned, whatever
                // Visible was before.
                this.elredorMenuFont.Command.Visible = true;
            }
            // The getter has no null guard on elredorMenuFont, so that menu must exist before this
            // property is read or set with a non-null value.
            get { return this.elredorMenuFont.Command; }

        }

        
        [Category("Behavior")]
        [Description("Indicates whether the control can accept data that the user drags onto it.")]
        [Browsable(true)]
        [DefaultValue(true)]
        public override bool AllowDrop
        {
            // Overrides AllowDrop so drag-and-drop goes to the inner box. base.AllowDrop is never
            // changed by this property.
            get { return this.richTextBoxObject.AllowDrop; }
            set { this.richTextBoxObject.AllowDrop = value; }
        }
        

        /// <summary>
        /// Serialized as Content: the designer writes each button into the existing collection
        /// instead of replacing it, which is why no setter exists.
        /// </summary>
        [Category("Behavior")]
        [Description("Specifies a collection of toolbar buttons which can be assigned externally.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [RefreshProperties(RefreshProperties.All)]
        public ElredorRTBButtonCollection ExternalToolbarButtons
        {
            get
            {
                // Returns the same collection instance every time, so callers add and remove
                // buttons in place.
                return this.externalToolbarButtons;
            }
        }

        [Category("Behavior")]
        [Description("Specifies a collection of images to be used with the external toolbar buttons.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [RefreshProperties(RefreshProperties.All)]
        public ElredorRTBImageCollection ExternalToolbarImages
        {
            // Like the button collection, exposed get-only and serialized by content, so images
            // are added to this one instance.
            get { return this.externalToolbarImageCollection; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IElredorExplorer Explorer
        {
            // Plain stored reference with no event or refresh when it changes, and null is
            // accepted.
            get { return this.explorer; }
            set
            {
                this.explorer = value;
            }
        }

        /// <summary>
        /// Private multicast delegates behind the public events below. Each starts null until a
        /// handler is added, so any code raising them must check for null first.
        /// </summary>
        private LinkClickedEventHandler linkClicked;
        private EventHandler readonlyChanged;
        private EventHandler selectionChanged;
        private EventHandler modifiedChanged;
        private EventHandler multilineChanged;
        /// <summary>
        /// Backs the Protected event, not the SelectionProtected property.
        /// </summary>
        private EventHandler selectionProtected;
        private EventHandler extNativeHideSelectionChanged;
        private EventHandler extNativeAutoSizeChanged;
        private EventHandler extNativeAcceptsTabChanged;
        private EventHandler enter;
        private EventHandler extNativeBackColorChanged;
        private EventHandler extNativeForeColorChanged;
        private KeyEventHandler keyDown;
        private KeyEventHandler keyUp;
        private KeyPressEventHandler keyPress;

        /// <summary>
        /// Each accessor combines or removes handlers on its field. Removing a handler that was
        /// never added leaves the field unchanged.
        /// </summary>
        public event LinkClickedEventHandler LinkClicked
        {
            add { linkClicked += value; }
            remove { linkClicked -= value; }
        }

        public event EventHandler ReadOnlyChanged
        {
            add { readonlyChanged += value; }
            remove { readonlyChanged -= value; }
        }

        public event EventHandler SelectionChanged
        {
            add { selectionChanged += value; }
            remove { selectionChanged -= value; }
        }

        public event EventHandler ModifiedChanged
        {
            add { modifiedChanged += value; }
            remove { modifiedChanged -= value; }
        }

        public event EventHandler MultilineChanged
        {
            add { multilineChanged += value; }
            remove { multilineChanged -= value; }
        }

        public event EventHandler Protected
        {
            add { selectionProtected += value; }
            remove { selectionProtected -= value; }
        }

        public event EventHandler HideSelectionChanged
        {
            add { extNativeHideSelectionChanged += value; }
            remove { extNativeHideSelectionChanged -= value; }
        }

        public event EventHandler AutoSizeChanged
        {
            add { extNativeAutoSizeChanged += value; }
            remove { extNativeAutoSizeChanged -= value; }
        }

        public event EventHandler AcceptsTabChanged
        {
            add { extNativeAcceptsTabChanged += value; }
            remove { extNativeAcceptsTabChanged -= value; }
        }

        /// <summary>
        /// Enter, the colour-changed events, AutoSizeChanged and the key events use the names of
        /// events inherited from Control but are not overrides, so they hide them. A handler added
        /// through a Control-typed reference goes to the base event and never reaches these fields.
        /// </summary>
        public event EventHandler Enter
        {
            add { enter += value; }
            remove { enter -= value; }
        }

        /// <summary>
        /// Stored in a field named for the native box. Subscribers here receive only what is raised
        /// through this field, separate from base BackColorChanged.
        /// </summary>
        public event EventHandler BackColorChanged
        {
            add { extNativeBackColorChanged += value; }
            remove { extNativeBackColorChanged -= value; }
        }

        public event EventHandler ForeColorChanged
        {
            add { extNativeForeColorChanged += value; }
            remove { extNativeForeColorChanged -= value; }
        }

        /// <summary>
        /// The three key events keep separate fields. Down, press and up handlers are therefore
        /// added and removed independently.
        /// </summary>
        public event KeyEventHandler KeyDown
        {
            add { keyDown += value; }
            remove { keyDown -= value; }
        }

        public event KeyEventHandler KeyUp
        {
            add { keyUp += value; }
            remove { keyUp -= value; }
        }

        public event KeyPressEventHandler KeyPress
        {
            add { keyPress += value; }
            remove { keyPress -= value; }
        }
    }
}
