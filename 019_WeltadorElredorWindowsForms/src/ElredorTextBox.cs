/*
 * Two Windows Forms components that follow the application theme. ElredorTextBox is a text box
 * that takes theme colors, shows a separate read-only look, and keeps a most-recently-used
 * suggestion list: on Enter, InitiateMru uses ActivateMru to decide whether suggestions apply,
 * switches autocomplete on or off, and loads terms from the MRU object. On Validated, the trimmed
 * text is added to the MRU object or the custom source, and a pending Tab may be sent again.
 * ElredorThemeResourceList maps integer indexes to theme resource keys and rebuilds an ImageList
 * from them, backing up the old images so any image whose resource cannot be loaded keeps its
 * original.
 */
namespace Weltador.Elredor.Windows.Forms {
   using System;
   using System.Drawing;
   using System.Windows.Forms;
   using System.Collections;
   using System.ComponentModel;
   using System.Security.Permissions;

   using Weltador.Elredor.Data;
   using Weltador.Elredor.Explorer.Interfaces;
   using Weltador.Elredor.Windows.Forms.Interfaces;
   using Weltador.Elredor.ThemeManager;

   /// <summary> Elredor version of the control. </summary>
   [ToolboxItem(true)]
   [ToolboxBitmap(typeof(ElredorTextBox), "ElredorTextBox.gif")]
   public class ElredorTextBox : TextBox, IElredorUpdatable, IElredorThemeable, IElredorSupportMRUList, IElredorLabelConnectedControl, IElredorFrameworkControl {

      #region Member Variables

      private bool isValid;                                     // Determines if the data is valid or not
      private bool autoHandleUpdatable = true;
      private bool useThemes = true;

      /// <summary>
      /// These colors hold the last values set through the BackColor and ForeColor overrides and
      /// are restored when the box leaves read-only or themes are off. Theme code writes
      /// base.BackColor and base.ForeColor directly, so theming never overwrites them.
      /// </summary>
      private Color enabledBackColor = Color.Empty;
      private Color enabledForeColor = Color.Empty;

      private System.ComponentModel.Container components;       // Required designer variable
      /// <summary>
      /// Activation mode read by ActivateMru: Enabled forces suggestions on, Default decides from
      /// the bound column, and any other value leaves them off.
      /// </summary>
      private ElredorMruActivationType mru;
      private UserProfileMruType mruBehaviour;
      private IElredorUserProfileMru mruObject;
      private string mruGlobalTerm;

      /// <summary>
      /// Reused as the AutoCompleteCustomSource; ResetMRUList clears and refills this same
      /// instance, so the text box sees new terms without a second assignment.
      /// </summary>
      private AutoCompleteStringCollection autoTexts = new AutoCompleteStringCollection();
      private ArrayList mruArray;
      /// <summary>
      /// Set while this control changes its own autocomplete settings or lists; InitiateMru and
      /// OnValidated skip their MRU work while it is set.
      /// </summary>
      private bool mruPropertyChanged;
      private bool mruListChanged = true;    // Set mruListChanged in order to initialize list on startup.
      /// <summary>
      /// Set by ProcessDialogKey when the most recent dialog key was a plain Tab; OnValidated reads
      /// it to decide whether to send the Tab again.
      /// </summary>
      private bool tabKeyPressed;
      /// <summary>
      /// Set after OnValidated sends its own Tab, so any validation raised by that keystroke adds
      /// nothing; cleared by OnEnter.
      /// </summary>
      private bool isTabbingOut;
      /// <summary>
      /// Set by OnTextChanged and cleared on Enter and after each validation, so the MRU object
      /// only receives text that was edited during the current focus.
      /// </summary>
      private bool valueChanged;
      private bool alwaysShowDefaultForeColor;
      private bool autoInitializeMru = true;
      /// <summary>
      /// Marks that WhatsThisControlId has already searched for a label, so the search runs at most
      /// once.
      /// </summary>
      private bool findConnectedLabel;
      /// <summary>
      /// Border captured from the base control; used again for read-only boxes when the theme is
      /// not dark.
      /// </summary>
      private BorderStyle defaultBorderStyle = BorderStyle.Fixed3D;
      #endregion

      public ElredorTextBox() : base() {
         // Required designer variable.
         InitializeComponent();

         // The getters return the base values here, so the initial base colors and border become
         // the restore values.
         enabledBackColor = BackColor; 
         enabledForeColor = ForeColor;

         isValid = true;

         defaultBorderStyle = this.BorderStyle;
      }

      /// <summary> Clean up any resources being used. </summary>
      protected override void Dispose(bool disposing) {
         if (disposing && components != null) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code
      /// <summary> Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         this.SuspendLayout();
         this.ResumeLayout(false);

      }
      #endregion

      /// <summary>
      /// False whenever GetApplication finds no application, so suggestions stay off for a box
      /// outside an explorer window.
      /// </summary>
      private bool ApplicationMruEnabled {
         get {
            IElredorApplication app = GetApplication();
            if (app == null)
               return false;
            else
               return app.AutoCompleteEnabled;
         }
      }

      #region Public Properties

      [
      DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
      Browsable(false)
      ]
      public bool AlwaysShowDefaultForeColor {
         get { return alwaysShowDefaultForeColor; }
         // Reapplies the theme at once; when true, a read-only box gets the normal themed colors
         // instead of the read-only ones.
         set {
         alwaysShowDefaultForeColor = value;
         SetTheme();
         }
      }

      /// <summary>
      /// Show the TextBox as a readonly text box. The following properties are changed when set to true: BorderStyle, Backcolor, Cursor, TabStop Setting this to false will 
      /// reset it to the original properties - except Text.
      /// </summary>
      [RefreshProperties(RefreshProperties.All)]
      public new bool ReadOnly {
         get { return base.ReadOnly; }
         // Setting true goes through SetTheme, which does nothing in design mode; setting false
         // restores the enabled colors through the overrides, which store them again unchanged.
         set {
         base.ReadOnly = value;
         if (ReadOnly) {
            SetTheme();
         } else {
            BackColor = enabledBackColor;
            ForeColor = enabledForeColor;
         }
         }
      }

      [
         DefaultValue(true),
         Browsable(false)
      ]
      public bool TextIsValid {
         get { return isValid; }
         set { isValid = value; }
      }

      [
         Category("MostRecentlyUsed"),
         DefaultValue(ElredorMruActivationType.Default)
      ]
      public ElredorMruActivationType Mru {
         get { return mru; }
         set {
         if (value != mru)
            mru = value;
         }
      }

      [
         Category("MostRecentlyUsed"),
         DefaultValue(UserProfileMruType.Local)
      ]
      public UserProfileMruType MruBehaviour {
         get { return mruBehaviour; }
         // Ignored while Mru is Disabled, so Mru must be set first.
         set {
         if (this.mru != ElredorMruActivationType.Disabled)
            mruBehaviour = value;
         }
      }

      [
      Category("MostRecentlyUsed"),
      DefaultValue(null)
      ]
      public string MruGlobalTerm {
         get { return mruGlobalTerm; }
         set {
         // A global term is kept only for Global behaviour. Any other behaviour stores null, so set
         // MruBehaviour before this.
         if (mruBehaviour == UserProfileMruType.Global)
            mruGlobalTerm = value;
         else
            mruGlobalTerm = null;
         }
      }

      [
         UserProfilePersistent(UserProfileAttributeType.Mru),
         Category("MostRecentlyUsed"),
         DefaultValue(null),
         Browsable(false)
      ]
      public IElredorUserProfileMru MruObject {
         get { return mruObject; }
         // Once a non-null object is held, later assignments are ignored; a null assignment leaves
         // the field open for the next value.
         set { if (mruObject == null) mruObject = value; }
      }

      [
      Category("MostRecentlyUsed"),
      Browsable(false)
      ]
      public bool MruListDroppedDown {
         // Reports whether autocomplete is switched on (both mode and source not None), not
         // whether a drop-down is visible.
         get {
         if (AutoCompleteMode == AutoCompleteMode.None || AutoCompleteSource == AutoCompleteSource.None)
            return false;
         else
            return true;
         }
      }

      #endregion

      #region Private Methods

      /// <summary>
      /// Picks one of four color sets from ReadOnly, AlwaysShowDefaultForeColor and useThemes.
      /// Themed branches write to base so the enabled colors survive; unthemed branches go back to
      /// those enabled colors.
      /// </summary>
      private void SetThemeVariables() {
         SuspendLayout();

         if (ReadOnly && !AlwaysShowDefaultForeColor) {
            if (useThemes) {
                  base.BackColor = ElredorColors.ReadOnlyControl;
                  // The read-only text color comes from the user profile when both the application
                  // and its options exist, else from the default palette.
                  if (Explorer.Interfaces.IElredorApplication.ElredorApplication != null && Explorer.Interfaces.IElredorApplication.ElredorApplication.UserProfileOptions != null)
                  {
                     base.ForeColor = Explorer.Interfaces.IElredorApplication.ElredorApplication.UserProfileOptions.ReadOnlyTextColor;
                  }
                  else
                  {
                     base.ForeColor = ElredorColors.ReadOnlyControlText;
                  }
                  // A borderless box stays borderless; others get FixedSingle in a dark theme and
                  // the captured default border otherwise.
                  if (BorderStyle != System.Windows.Forms.BorderStyle.None)
                  {
                     BorderStyle = ElredorThemeManager.IsDarkTheme ? BorderStyle.FixedSingle : defaultBorderStyle;
                  }               
            } else {
               BackColor = enabledBackColor;
               ForeColor = enabledForeColor;
            }
         } else {
            if (useThemes) {
               base.BackColor = ElredorThemedStyles.Common.Background;
               base.ForeColor = ElredorThemedStyles.Common.Foreground;
            } else {
               BackColor = enabledBackColor;
               ForeColor = enabledForeColor;
            }
         }

         ResumeLayout(false);
      }

      /// <summary>
      /// Returns false for a read-only box or when the application has autocomplete off. In Default
      /// mode, a Text binding to a string column gives true, as does an Int64 column that is part
      /// of the primary key; an Int64 column outside the key gives false. Enabled mode gives true
      /// with or without a binding.
      /// </summary>
      private bool ActivateMru() {
         bool activate = false;
         if (!ReadOnly && ApplicationMruEnabled) {
            if (mru == ElredorMruActivationType.Default) {
               // The binding for the Text property supplies the column whose type decides the
               // Default mode.
               ElredorBinding binding = ElredorBindingManager.GetBinding(this, "Text");
               if (binding != null && binding.Column != null)
               {
                  // String columns, or Int64 columns that are part of the primary key
                  if (Type.GetTypeCode(binding.Column.PropertyType) == System.TypeCode.String || (Type.GetTypeCode(binding.Column.PropertyType) == System.TypeCode.Int64 && binding.DataSource.AllColumns.IsPrimaryKey(binding.Column)))
                  {
                     activate = true;
                  }
               }
            } else if (mru == ElredorMruActivationType.Enabled) {
             activate = true;
            }
         }
         return activate;
      }

      private void ToggleAutoComplete(bool activate) {
         // You need to block ValueChange in order to stop it from updating the MRU History once again.
         // If you don't you always have got 2 items in MRU List when using textchanged event.
         mruPropertyChanged = true; // Don't update UserProfile.
         // Suggest mode with a custom source; the source becomes autoTexts only when an MRU object
         // exists, otherwise the current custom source stays in place.
         if (activate) {
            this.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.AutoCompleteSource = AutoCompleteSource.CustomSource;
            if (this.MruObject != null) {
               this.AutoCompleteCustomSource = this.autoTexts;
            }
         } else {
            this.AutoCompleteMode = AutoCompleteMode.None;
            this.AutoCompleteSource = AutoCompleteSource.None;
         }
         mruPropertyChanged = false;
      }

      /// <summary>
      /// Reloads only when the list is marked changed (true at startup, later the result of Add)
      /// and an MRU object exists. An empty prefix asks for all suggestions, and autoTexts is
      /// refilled in place.
      /// </summary>
      private void ResetMRUList() {
         if (mruListChanged && this.mruObject != null) {
            mruPropertyChanged = true; // Don't update UserProfile.
            this.mruArray = this.mruObject.GetTextSuggestions(string.Empty);
            this.autoTexts.Clear();
            // ArrayList.ToArray with typeof(string) requires every element to be a string and
            // throws InvalidCastException otherwise.
            string[] s = (string[])this.mruArray.ToArray(typeof(string));
            this.autoTexts.AddRange(s);
            mruListChanged = false;
            mruPropertyChanged = false;
         }
      }

      private IElredorApplication GetApplication() {
         // The application is found through the top-level explorer form, or else through the owner
         // of a top-level ElredorForm. Deeper owner chains are not searched.
         IElredorExplorerForm explorerForm = this.TopLevelControl as IElredorExplorerForm;
         IElredorExplorer explorer = null;
         if (explorerForm != null) {
            explorer = explorerForm.Explorer;
         } else {
            ElredorForm elredorForm = this.TopLevelControl as ElredorForm;
            if (elredorForm != null && elredorForm.Owner != null) {
               explorerForm = elredorForm.Owner as IElredorExplorerForm;
               if (explorerForm != null) {
                  explorer = explorerForm.Explorer;
               }
            }
         }
         if (explorer == null || explorer.Application == null) {
            return null;
         }
         // There is an active explorer, so try to get the application.
         return explorer.Application;
      }

#endregion

#region Public properties / Methods

      /// <summary>
      /// These three properties are hidden from the designer and editor; ToggleAutoComplete and
      /// OnValidated set their values.
      /// </summary>
      [
      EditorBrowsable(EditorBrowsableState.Never),
      Browsable(false)
      ]
      new public AutoCompleteMode AutoCompleteMode {
         get { return base.AutoCompleteMode; }
         set { base.AutoCompleteMode = value; }
      }

      [
      Browsable(false),
      EditorBrowsable(EditorBrowsableState.Never)
      ]
      new public AutoCompleteSource AutoCompleteSource {
         get { return base.AutoCompleteSource; }
         set { base.AutoCompleteSource = value; }
      }

      [
      Browsable(false),
      EditorBrowsable(EditorBrowsableState.Never)
      ]
      new public AutoCompleteStringCollection AutoCompleteCustomSource {
         get { return base.AutoCompleteCustomSource; }
         set { base.AutoCompleteCustomSource = value; }
      }

      /// <summary>
      /// Every assignment here also becomes the restore color; code that colors the box without
      /// changing that value writes base.BackColor.
      /// </summary>
      public override Color BackColor {
         get { return base.BackColor; }
         set {
         enabledBackColor = value;
         base.BackColor = value;
         }
      }

      public override Color ForeColor {
         get { return base.ForeColor; }
         set {
         enabledForeColor = value;
         base.ForeColor = value;
         }
      }

      /// <summary>
      /// TextBox has got focus
      /// </summary>
      protected override void OnEnter(EventArgs e) {
         // Re-evaluates suggestions on each focus unless AutoInitializeMRU is false, then clears
         // the tab-out and change flags so only this focus session counts.
         if (autoInitializeMru) {
            InitiateMru();
         }
         isTabbingOut = false;
         valueChanged = false;
         base.OnEnter(e);
      }

      [
      Browsable(false),
      EditorBrowsable(EditorBrowsableState.Never)
      ]
      public void InitiateMru() {
         // Skipped while the control is changing its own autocomplete state. The list is reloaded
         // only when suggestions are switched on; when AutoInitializeMRU is false, this runs only
         // when called directly.
         if (!this.mruPropertyChanged) {
            bool activate = ActivateMru();
            ToggleAutoComplete(activate);

            if (activate) {
               ResetMRUList();
            }
         }
      }

      [
      Browsable(false),
      EditorBrowsable(EditorBrowsableState.Never)
      ]
      public bool AutoInitializeMRU {
         set { autoInitializeMru = value;}
      }

      /// <summary>
      /// The TextBox has been validated
      /// </summary>
      protected override void OnValidated (EventArgs e) {
         // Example: text " abc " edited in a suggestion box becomes "abc". With an MRU object, Add
         // returns whether the list changed, which marks it for reload and counts as added.
         // Without one, "abc" goes into the custom source only if absent. If the last dialog key
         // was Tab and a term was added, one Tab is sent again.
         bool addedToMruList = false;

         if (!mruPropertyChanged && !isTabbingOut && isValid && ActivateMru()) {
            string mruTerm = Text.Trim();
            if (ElredorString.HasValue(mruTerm)) {
               if (this.mruObject != null) {
                  if (this.valueChanged) {
                     // The MRU object is only updated when the text changed during this focus, so
                     // leaving an untouched box adds nothing.
                     mruListChanged = this.mruObject.Add(mruTerm);
                     addedToMruList = mruListChanged;
                     ResetMRUList();
                  }
               } else if (this.AutoCompleteCustomSource != null) {
                  if (!this.AutoCompleteCustomSource.Contains(mruTerm)) {
                     // Raising the flag keeps this list change from being treated as a user edit.
                     mruPropertyChanged = true;  // Don't update UserProfile.
                     this.AutoCompleteCustomSource.Add(mruTerm);
                     addedToMruList = true;
                     mruPropertyChanged = false;
                  } else
                     addedToMruList = false;
               }
            }
            if (tabKeyPressed) {
               if (addedToMruList) {
                  tabKeyPressed = false;
                  this.isTabbingOut = true;
                  // SendWait blocks until the keystroke is processed; isTabbingOut, set just
                  // before, keeps any validation it raises from adding the term again.
                  System.Windows.Forms.SendKeys.SendWait("{TAB}");
               }
            }
         }
         valueChanged = false;
         base.OnValidated(e);
      }

      /// <summary>
      /// Key was pressed
      /// </summary>
      protected override bool ProcessDialogKey(Keys keyData) {
         // Only a plain Tab sets the flag; Shift+Tab has a different key value and clears it.
         if (keyData == Keys.Tab)
            tabKeyPressed = true;
         else
            tabKeyPressed = false;
         return base.ProcessDialogKey (keyData);
      }

      protected override void OnHandleCreated(System.EventArgs e) {
         base.OnHandleCreated (e);
         // The theme is applied once the window handle exists and never in the designer.
         if (!DesignMode)
            ElredorThemeManager.ApplyThemeOnControl(this);
      }

      protected override void OnTextChanged(EventArgs e) {
         base.OnTextChanged(e);
         // Set after the base raises TextChanged; OnValidated needs this flag before it passes
         // text to the MRU object.
         valueChanged = true;
      }

      [
      Category("Behavior"),
      DefaultValue(true),
      Description("Determines whether the controls is updatable or not.\r\n" +
      "Note that this has no effect when the control is data bound as the framework will override the value set at design time, provided AutoHandleUpdatable is set to true."),
      DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
      RefreshProperties(RefreshProperties.All)
      ]
      public bool Updatable {
         // Updatable is the inverse of ReadOnly.
         get { return (!ReadOnly); }
         set
         {
            // ReadOnly is written only when it must change, e.g. Updatable = false while ReadOnly
            // is false sets ReadOnly to true, so repeated values do not rerun theming.
            if (ReadOnly == value)
            {
               ReadOnly = !value;
            }
         }
      }

      [Category("Behavior"),
      DefaultValue(true),
      Description("Determines whether the updatable state of the control is automatically handled or not.\r\n" +
      "Note that this is only valid when the control is data bound.")
      ]
      public bool AutoHandleUpdatable {
         get { return autoHandleUpdatable; }
         set { 
            if (value != autoHandleUpdatable) {
               autoHandleUpdatable = value;
            }
        }
      }

      [
      Category("Appearance"),
      DefaultValue(true),
      Description("Specifies whether the theming should  be used with this control.")
      ]
      public bool UseThemes {
         get { return useThemes; }
         set {
         // A change reapplies the theme; false brings back the enabled colors.
         if (useThemes != value) {
            useThemes = value;
            SetTheme();
         }
         }
      }

      public void SetTheme() {
         // Skipped in design mode, so colors set in the designer are not replaced by theme colors.
         if (!DesignMode) {
            SetThemeVariables();
         }
      }

      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public ElredorLabel ConnectedLabel { get; set; }

      public string DisplayText {
         get {
         // Uses the connected label's text, or a fixed fallback string when there is no label.
         if (ConnectedLabel != null) {
            return ConnectedLabel.Text;
         } else {
            return "NotAvaliable";
         }
         }
      }

      public string WhatsThisControlId {
         get {
         // The first call without a label searches once with ElredorWhatsThis.FindConnectedLabel,
         // stores the result and calls itself once more: a found label gives its Name, and
         // otherwise the set flag returns the control's own Name.
         if (ConnectedLabel != null) {
            return ConnectedLabel.Name;
         } else if (findConnectedLabel) {
            return Name;
         } else {
            findConnectedLabel = true;
            ConnectedLabel = ElredorWhatsThis.FindConnectedLabel(this);
            return WhatsThisControlId;
         }
         }
      }

      [Browsable(false)]
      public ElredorControlInfo Info {
         get {
         return null;
         }
      }

      /// <summary>
      /// Explicit interface member that hands the control's Parent to framework code.
      /// </summary>
      Control IElredorFrameworkControl.Parent {
         get { return Parent; }
      }

      #endregion
   }

	/// <summary>
	/// Holds integer index to theme resource key pairs and writes matching images into an ImageList
	/// when the theme is set.
	/// </summary>
	public class ElredorThemeResourceList : Component, IElredorThemeable {

		#region Events
		/// <summary>
		/// Raised only by SetResource.
		/// </summary>
		public event EventHandler ThemeResourceChanged;
		#endregion

		#region Member Variables
		private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Keys are int indexes and values are resource key strings; indexes can have gaps.
      /// </summary>
      private System.Collections.Specialized.HybridDictionary items = null;

      private String[] imageListResources;
      /// <summary>
      /// Target list themed by SetTheme and loaded by the ImageListResources setter.
      /// </summary>
      private ImageList imageList;
		/// <summary>
		/// 16x16 32-bit list holding copies of the target's images, used for fallbacks during a
		/// copy.
		/// </summary>
		private ImageList internalImageList;
      #endregion

		#region Constructors
		/// <summary>
		/// Adding to the container lets the container dispose this component; a null container
		/// throws ArgumentNullException.
		/// </summary>
		public ElredorThemeResourceList(System.ComponentModel.IContainer container) : this() {
			if (container == null) {
				throw new ArgumentNullException("container");
			}

			container.Add(this);
		}

      // Design Mode
		public ElredorThemeResourceList() {
			// Creates the internal backup list before the dictionary is made.
			InitializeComponent();
			items = new System.Collections.Specialized.HybridDictionary();
		}

		#endregion

		#region Clean up any resources being used.
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region ImageListResources
		[RefreshProperties(RefreshProperties.All)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor("Weltador.Elredor.Windows.Forms.CommonControls.Design.ElredorThemeResourceEditor, Weltador.Elredor.Windows.Forms.CommonControls.Design", typeof(System.Drawing.Design.UITypeEditor))]
		public String[] ImageListResources {
			get {
				return imageListResources;
			}
			// Rebuilds the dictionary from the array and, if ImageList is already assigned,
			// reloads it, so ImageList must be set first for images to load here. Example: ["a",
			// null, "c"] gives keys 0 and 2; the image list receives the images for "a" and "c" at
			// positions 0 and 1. Resources that are missing or neither Bitmap nor Icon add no
			// image.
			set {
				imageListResources = value;

				// First, clear all items.
				items.Clear();
				if (imageList != null) {
					imageList.Images.Clear();
				}

				// Then, read new values
            for (int i = 0; i < imageListResources.GetLength(0); i++) {
					if (imageListResources[i] != null) {
						items.Add(i, imageListResources[i]);
						if (imageList != null) {
							object res = ElredorThemeManager.GetResource(imageListResources[i]);
							if (res != null) {
								if (res is Bitmap) {
									imageList.Images.Add((Image)res);
								} else if (res is Icon) {
									imageList.Images.Add((Icon)res);
								}
							}
						}
					}
				}
			}
		}
		#endregion

		#region ImageList
		public ImageList ImageList {
			get {
				return imageList;
			}
			set {
				imageList = value;
			}
		}
		#endregion

		#region Clear
		/// <summary>
		/// Clears only the index map; images already in the ImageList stay.
		/// </summary>
		public void Clear() {
			items.Clear();
		}
		#endregion

		#region Add
		public void Add(int index, String resourceKey) {
			// The indexer replaces an existing key instead of throwing as Add would on a
			// duplicate.
			items[index] = resourceKey;
		}
		#endregion

		#region SetResource
		// Sets the resource and fires the change event.
		public void SetResource(int index, String resourceKey) {
			// The event fires only when a handler is attached, after the key is stored.
			Add(index, resourceKey);
			if (ThemeResourceChanged != null) {
				ThemeResourceChanged(this, new EventArgs());
			}
		}
		#endregion

		#region Remove
		public void Remove(int index) {
			// Removing an index that is not present leaves the map unchanged.
			items.Remove(index);
		}
		#endregion

		#region Copy Resources To ImageList
      /// <summary>
      /// Themes the list passed in, not the stored ImageList. Example: a list of 3 images with map
      /// keys 0, 1 and 2 gets each replaced by its theme resource; a map with only 2 entries
      /// throws. The check compares counts only, so keys 0, 2 and 5 pass for 3 images and index 1
      /// falls back to its backup.
      /// </summary>
      public void CopyResourcesToImageList(ImageList imageList) {
			if (imageList != null) {

				// The backup must be taken before the list is cleared, since fallbacks are read
				// from it by position.
				BackupImageList(imageList);

				int imgCount = imageList.Images.Count;

				// Each existing image needs a resource entry. This throws before the list is
				// cleared, so it keeps its images.
				if (imgCount > items.Count) {
					throw new ArgumentException("There aren't enough images in themes to theme the images in the ImageList");
				}
				imageList.Images.Clear();

				for (int i = 0; i < imgCount; i++) {
					// A missing key, such as a gap left by a null entry in ImageListResources,
					// throws inside the try, so that image keeps its original too.
					try {
						SetImageIndex(imageList, items[i].ToString(), i);
					} catch {
						imageList.Images.Add(internalImageList.Images[i]);
					}
				}
			}
		}

      /// <summary>
      /// Same steps as the public overload, applied to the stored ImageList; SetTheme calls this.
      /// </summary>
      private void CopyResourcesToImageList() {
			if (imageList != null) {

				BackupImageList(imageList);

				int imgCount = imageList.Images.Count;

				if (imgCount > items.Count) {
					throw new ArgumentException("There aren't enough images in themes to theme the images in the ImageList");
				}
				imageList.Images.Clear();

				for (int i = 0; i < imgCount; i++) {
					try {
						SetImageIndex(imageList, items[i].ToString(), i);
					} catch {
						imageList.Images.Add(internalImageList.Images[i]);
					}
				}
			}
		}

		#endregion

		#region Set Image index
      /// <summary>
      /// The resource type is read from the resource file path; anything other than Bitmap or Icon
      /// takes the backup image at the same position, so every slot is filled in order.
      /// </summary>
      private void SetImageIndex(ImageList imageList, String resourceKey, int backupImageIndex) {
			String resourcePath = ElredorThemeManager.GetResourceFilePath(resourceKey);
			ElredorResourceType type = ElredorResource.GetResourceType(resourcePath);
			if (type == ElredorResourceType.Bitmap) {
				imageList.Images.Add(ElredorThemeManager.GetBitmap(resourceKey, true));
			} else if (type == ElredorResourceType.Icon) {
				imageList.Images.Add(ElredorThemeManager.GetIcon(resourceKey));
			} else {
				imageList.Images.Add(internalImageList.Images[backupImageIndex]);
			}
		}
		#endregion

		#region BackupImageList
		private void BackupImageList(ImageList imageList) {
			// Previous backups are dropped, so the internal list only mirrors the list being
			// themed now.
			internalImageList.Images.Clear();
			for (int i = 0; i < imageList.Images.Count; i++) {
				// Images are stored at the internal list's 16x16 size, so fallbacks come from
				// those copies.
				internalImageList.Images.Add(imageList.Images[i]);
			}
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			internalImageList = new ImageList(components);
			internalImageList.ColorDepth = ColorDepth.Depth32Bit;
			internalImageList.ImageSize = new Size(16, 16);
			internalImageList.TransparentColor = System.Drawing.Color.Transparent;
		}
		#endregion

		#region SetTheme
		public void SetTheme() {
			// Throws ArgumentException when the stored ImageList has more images than mapped
			// entries; a null ImageList is skipped.
			CopyResourcesToImageList();
		}
		#endregion
	}
}
