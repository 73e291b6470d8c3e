/*
 * Provides a base dialog window that lays out one of several fixed sets of command buttons,
 * records which button closed it, and saves size and profile values through the application.
 * Construction builds the designer controls, then binds each of eight buttons to a command, a
 * result value and a name, and registers for every button style an ordered button list and an
 * accept/cancel pair. Any change to style, size, alignment or panel visibility re-runs
 * ShowDialogButtons, which removes all eight buttons and re-adds and positions those of the
 * current style. A button click or CloseDialog stores the result before Close, and OnClosing falls
 * back to the Windows Forms result only when none was stored.
 */
using Weltador.Elredor.Core;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Windows.Forms.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// Subclasses choose a ButtonStyle and fill panelBase; the dialog supplies the caption suffix,
   /// button layout, default buttons, help handling, theming and profile persistence around them.
   /// </summary>
   [ComVisible(false)]
   [DesignTimeVisible(true)]
   public class ElredorDialog : ElredorLocalizedForm, IElredorCommandManager, IElredorThemedContainer, IElredorThemeable
   {
      #region Class Members

      /// <summary>
      /// These margins start at 3 and 6 but are overwritten in the private constructor with
      /// DPI-scaled values, which readonly allows there; SetButtonLocation and HorizontalAlignment
      /// read them.
      /// </summary>
      private readonly int Button_L_Margin = 3;
      private readonly int Button_R_Margin = 3;
      private readonly int Button_T_Margin = 6;
      private readonly int Button_B_Margin = 6;
      /// <summary>
      /// Button size is a fixed constant and is not scaled like the margins; SetButtonProperties
      /// gives it to every button, and the panel sizes are derived from it.
      /// </summary>
      private const int Button_Width = 80;
      private const int Button_Height = 23;
      /// <summary>
      /// Layout and visibility flags read by ShowDialogButtons; each setter re-runs that method so
      /// a change takes effect at once.
      /// </summary>
      private bool horizontalAlignButtons = true;
      private bool showButtonPanel = true;
      private bool showPanelBase = true;
      /// <summary>
      /// Maps each public ElredorDialogButton to its button instance. This is used by RenameButton,
      /// ButtonEnabled and ShowDialogButtons.
      /// </summary>
      private Dictionary<ElredorDialogButton, ElredorCommandButton> dialogButtons = new Dictionary<ElredorDialogButton, ElredorCommandButton>();
      /// <summary>
      /// Maps each button style to its ordered buttons. The int is the button's order index, which
      /// ShowDialogButtons turns into both the TabIndex and the slot in the row or column.
      /// RegisterButtonSets fills it once.
      /// </summary>
      private readonly Dictionary<ElredorButtonStyle, List<KeyValuePair<ElredorCommandButton, int>>> dialogTypes =
         new Dictionary<ElredorButtonStyle, List<KeyValuePair<ElredorCommandButton, int>>>();
      /// <summary>
      /// Maps a button's Name, one of the DialogConstants.ButtonNames values, to the result it
      /// produces; ButtonClickHandler looks the clicked button up here.
      /// </summary>
      private readonly Dictionary<string, ElredorDialogResult> dialogButtonResult = new Dictionary<string, ElredorDialogResult>();
      /// <summary>
      /// Accept and cancel buttons per style, applied by SetActionButtons on Load when the subclass
      /// has set neither.
      /// </summary>
      private readonly Dictionary<ElredorButtonStyle, ActionPair> defaultActionButtons = new Dictionary<ElredorButtonStyle, ActionPair>();
      /// <summary>
      /// Dialog buttons get TabIndex 1000 plus their order index, which orders them among
      /// themselves, e.g. OK 1000 and Cancel 1001.
      /// </summary>
      private const int TabIndexOffset = 1000;
      /// <summary>
      /// Appended by the Text setter to any caption that does not already carry it.
      /// </summary>
      private const string DialogTextSuffix = " - WELTADOR Applications";

      /// <summary>
      ///  Constant string names to be used as keys in Dictionary.
      ///  </summary>
      private static class DialogConstants
      {
         /// <summary>
         /// These strings become each button's Name in SetButtonProperties, replacing the designer
         /// names, and are the keys of dialogButtonResult.
         /// </summary>
         public static class ButtonNames
         {
            public const string OKButton = "OkButton"; //Constant used as the Key to the corresponding Dictionary
            public const string YesToAllButton = "YesToAllButton"; //Constant used as the Key to the corresponding Dictionary
            public const string NoButton = "NoButton"; //Constant used as the Key to the corresponding Dictionary
            public const string NoToAllButton = "NoToAllButton"; //Constant used as the Key to the corresponding Dictionary
            public const string ContinueButton = "ContinueButton"; //Constant used as the Key to the corresponding Dictionary
            public const string YesButton = "YesButton"; //Constant used as the Key to the corresponding Dictionary
            public const string CancelButton = "CancelButton"; //Constant used as the Key to the corresponding Dictionary
            public const string AbortButton = "AbortButton"; //Constant used as the Key to the corresponding Dictionary
         }
      }

      /// <summary>
      /// Translates the Windows Forms result into ElredorDialogResult in OnClosing when no button
      /// stored a result; InitializeDialogResultMappings fills it.
      /// </summary>
      private Dictionary<DialogResult, ElredorDialogResult> dialogResultMappings = new Dictionary<DialogResult, ElredorDialogResult>();

      #endregion

      #region Properties
      /// <summary>
      /// A reference to the <see cref="ElredorCommandManager"/> instance for this dialog. Use
      /// this instance to add application specific <see cref="ElredorCommand">ElredorCommands</see>
      /// or Buttons.
      /// </summary>
      public ElredorCommandManager CommandManager
      {
         // Created in InitializeComponent with the eight commands in its Commands;
         // InitializeCommands adds the eight dialog buttons to its Components.
         get { return elredorDialogCommandManager; }
      }

      /// <summary>
      /// Centralized place to show or hide base panel
      /// </summary>
      [DefaultValue(true)]
      [Category("Buttons")]
      [Browsable(true)]
      public bool ShowPanelBase
      {
         get { return showPanelBase; }
         set
         {
            // ShowDialogButtons applies the flag, since it sets panelBase.Visible at its end.
            showPanelBase = value;
            ShowDialogButtons(this.ButtonStyle);
         }
      }
      /// <summary>
      /// Sets or gets the alignment of the dialog buttons.
      /// </summary>
      /// <value>true if the buttons should be horizontally aligned, false if vertically.</value>
      [Category("Buttons")]
      public bool HorizontalAlignment
      {
         get { return horizontalAlignButtons; }
         set
         {
            horizontalAlignButtons = value;
            // The panel is sized to hold one row or one column of buttons. With margins 3 and 6
            // and 23-pixel buttons the bottom panel is 6 + 6 + 23 = 35 high and the right panel is
            // 2*3 + 3*3 + 80 = 95 wide; docking overrides the other dimension.
            if (horizontalAlignButtons)
            {
               this.dialogButtonsPanel.Dock = DockStyle.Bottom;
               this.dialogButtonsPanel.Size = new Size(100, Button_T_Margin + Button_B_Margin + Button_Height);
            }
            else
            {
               this.dialogButtonsPanel.Dock = DockStyle.Right;
               this.dialogButtonsPanel.Size = new Size(2 * Button_L_Margin + 3 * Button_R_Margin + Button_Width, 100);
            }
            // Buttons are positioned again because the two modes use different formulas and
            // anchors.
            ShowDialogButtons(this.ButtonStyle);
         }
      }

      /// <summary>
      /// The caption of the dialog window.
      /// </summary>
      public new string Text
      {
         get
         {
            return base.Text;
         }
         set
         {
            // A null value is not equal to String.Empty and reaches value.Contains, which throws
            // NullReferenceException.
            if (value == String.Empty)
            {
               // An empty caption becomes the suffix without its leading " - ", so the window
               // reads just "WELTADOR Applications".
               base.Text = DialogTextSuffix.Substring(3);
            }
            else if (!value.Contains(DialogTextSuffix) && !value.Equals(DialogTextSuffix.Substring(3)))
            {
               // A caption without the suffix gets it, e.g. "Options" becomes "Options - WELTADOR
               // Applications"; a caption already containing it, or equal to the bare name, is
               // kept, so assigning Text again does not stack suffixes.
               base.Text = value + DialogTextSuffix;
            }
            else
            {
               base.Text = value;
            }
         }
      }
      /// <summary>
      /// The result of the dialog that was closed by the user. 
      /// </summary>
      [Browsable(false)]
      public ElredorDialogResult DialogResult
      {
         // Holds the result stored by a button click, CloseDialog or the OnClosing fallback; it
         // hides Form.DialogResult, which the class reads separately as base.DialogResult.
         get { return elredorDialogResult; }
         set { elredorDialogResult = value; }
      }

      /// <summary>
      /// Whether the dialog can be resized.
      /// </summary>
      [DefaultValue(false)]
      [Description]
      [Category("Layout")]
      public bool IsResizable
      {
         get { return isResizable; }
         set
         {
            // SetFormResizable also sets border, maximize box and size grip, and turns both boxes
            // off while the help button is shown.
            isResizable = value;
            this.SetFormResizable(isResizable);      // Is the same as FormBorderStyle.Sizable
         }
      }

      [Description]
      [Category("Layout")]
      public new Size Size
      {
         get
         {
            return base.Size;
         }
         set
         {
            base.Size = value;

            // Button x positions are computed from ClientSize.Width, so the buttons are laid out
            // again after the size changes.
            ShowDialogButtons(elredorButtonStyle);
         }
      }

      /// <summary>
      /// Default buttons visible in dialog.
      /// </summary>
      [RefreshProperties(RefreshProperties.All)]
      [Description]
      [Category("Buttons")]
      public ElredorButtonStyle ButtonStyle
      {
         get { return elredorButtonStyle; }
         set
         {
            // Only the visible buttons change here; AcceptButton and CancelButton are taken from
            // the style once, on Load.
            elredorButtonStyle = value;
            ShowDialogButtons(elredorButtonStyle);
         }
      }

      /// <summary>
      /// Centralized place to show or hide button panel
      /// </summary>
      [DefaultValue(true)]
      [RefreshProperties(RefreshProperties.All)]
      [Description]
      [Category("Buttons")]
      public bool ShowButtonPanel
      {
         get { return showButtonPanel; }
         set
         {
            // Applied through ShowDialogButtons, which sets dialogButtonsPanel.Visible.
            showButtonPanel = value;
            ShowDialogButtons(this.ButtonStyle);
         }
      }

      /// <summary>
      /// Specifies the border and title bar of the form.
      /// </summary>
      [Browsable(false)]
      public new FormBorderStyle FormBorderStyle
      {
         get { return base.FormBorderStyle; }
         set { base.FormBorderStyle = value; }
      }

      /// <summary>
      /// Specifies if an icon will be shown in the dialog caption
      /// </summary>
      [DefaultValue(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Browsable(false)]
      public new bool ShowIcon
      {
         // Read-only through this type; InitializeForm sets the value through base and turns the
         // icon off.
         get
         {
            return base.ShowIcon;
         }
      }

      /// <summary>
      /// Icon.
      /// </summary>
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public new Icon Icon
      {
         // No setter here, so callers typed as this class cannot assign an icon.
         get
         {
            return base.Icon;
         }
      }

      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Browsable(false)]
      public new bool ShowInTaskbar
      {
         // InitializeForm sets base.ShowInTaskbar to false, and this value also gates MinimizeBox
         // in the HelpButton setter.
         get
         {
            return base.ShowInTaskbar;
         }
      }

      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [DefaultValue(SizeGripStyle.Show)]
      [Browsable(false)]
      public new SizeGripStyle SizeGripStyle
      {
         get { return base.SizeGripStyle; }
         set
         {
         }
      }

      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Browsable(false)]
      public new FormStartPosition StartPosition
      {
         // InitializeForm sets this to CenterParent, so ShowDialog with an owner centers the
         // dialog on that owner.
         get { return base.StartPosition; }
      }

      [Browsable(false)]
      public new bool MaximizeBox
      {
         get
         {
            return base.MaximizeBox;
         }
         set
         {
            base.MaximizeBox = value;
         }
      }

      [DefaultValue(false)]
      [Browsable(false)]
      public new bool MinimizeBox
      {
         get
         {
            return base.MinimizeBox;
         }
         set
         {
            base.MinimizeBox = value;
         }
      }

      /// <summary>
      /// Whether the dialog have a What's This button. Please Note! If set
      /// to True, you will not be able to add an Icon  to the title bar.
      /// </summary>
      [DefaultValue(true)]
      public new bool HelpButton
      {
         get
         {
            return base.HelpButton;
         }
         set
         {
            base.HelpButton = value;

            // Turning help on removes the maximize and minimize boxes. Turning it off restores
            // maximize only for a resizable dialog, and minimize also needs ShowInTaskbar, which
            // InitializeForm sets to false.
            MaximizeBox = !value && this.isResizable;
            MinimizeBox = !value && this.isResizable && this.ShowInTaskbar;
         }
      }

      /// <summary>
      /// The Explorer
      /// </summary>
      [Browsable(false)]
      public virtual Weltador.Elredor.Explorer.Interfaces.IElredorExplorer Explorer
      {
         get
         {
            return this.explorer;
         }
         set
         {
            // The Explorer supplies the help service; while it is null, F1 help and What's This
            // only write a trace line.
            this.explorer = value;
         }
      }
      #endregion

      #region Protecteds
      /// <summary>
      /// Pointer to a panel used by the controls within the WeltadorDialog
      /// object
      /// </summary>
      protected ElredorPanel panelBase;

      /// <summary>
      /// Pointer to a panel used by the dialog buttons
      /// </summary>
      protected ElredorPanel dialogButtonsPanel;

      #endregion

      #region Privates

      #region Variables
      private IElredorExplorer explorer = null;
      private bool isResizable;
      private ElredorDialogResult elredorDialogResult;
      private ElredorButtonStyle elredorButtonStyle;
      /// <summary>
      /// Created in InitializeComponent with the eight commands; SetButtonProperties binds each
      /// command to one button, and the command supplies that button's caption.
      /// </summary>
      protected ElredorCommandManager elredorDialogCommandManager;
      protected ElredorCommand commandOk;
      protected ElredorCommand commandContinue;
      protected ElredorCommand commandCancel;
      protected ElredorCommand commandAbort;
      protected ElredorCommand commandNo;
      protected ElredorCommand commandNoToAll;
      protected ElredorCommand commandYes;
      protected ElredorCommand commandYesToAll;
      private System.ComponentModel.IContainer components;
      /// <summary>
      /// The eight dialog buttons, created in InitializeComponent and all kept in dialogButtons;
      /// ShowDialogButtons decides which of them sit in the panel.
      /// </summary>
      ElredorCommandButton btnYes;
      ElredorCommandButton btnYesToAll;
      ElredorCommandButton btnNo;
      ElredorCommandButton btnNoToAll;
      ElredorCommandButton btnContinue;
      ElredorCommandButton btnOk;
      ElredorCommandButton btnCancel;
      ElredorCommandButton btnAbort;
      #endregion

      #region Constructors

      /// <summary>
      /// Private, so subclasses must go through the protected constructor that takes an Explorer.
      /// InitializeComponent must run before InitializeDialog, which uses the buttons and commands
      /// it creates.
      /// </summary>
      private ElredorDialog()
      {
         // The margins are replaced before InitializeComponent so that any layout computed
         // afterwards uses the scaled values.
         Button_L_Margin = DPIValue.S3;
         Button_R_Margin = DPIValue.S3;
         Button_T_Margin = DPIValue.S6;
         Button_B_Margin = DPIValue.S6;

         InitializeComponent();

         InitializeDialog();

         // Cancel and the button panel skip validation, so the user can leave with Cancel while a
         // control in panelBase fails validation.
         btnCancel.CausesValidation = false;
         dialogButtonsPanel.CausesValidation = false;
      }

      /// <summary>
      /// Construct a WeltadorDialog window object
      /// </summary>
      /// <param name="explorer">The Explorer</param>
      protected ElredorDialog(IElredorExplorer explorer) : this()
      {
         // Runs after the private constructor, so the Explorer is still null during
         // InitializeDialog.
         this.explorer = explorer;
      }
      #endregion

      #region Initialization Methods
      private void InitializeDialog()
      {
         // Order matters: InitializeButtons reads command captions and fills dialogButtons,
         // InitializeCommands registers those buttons, and RegisterButtonSets needs the buttons
         // before any ShowDialogButtons call.
         InitializeForm();
         InitializeButtons();
         InitializeCommands();
         InitializeDialogResultMappings();
         RegisterButtonSets();
      }

      private void InitializeCommands()
      {
         // The buttons go into the manager's Components; the commands were already put into its
         // Commands in InitializeComponent.
         CommandManager.Components.Add(btnOk);
         CommandManager.Components.Add(btnContinue);
         CommandManager.Components.Add(btnCancel);
         CommandManager.Components.Add(btnAbort);
         CommandManager.Components.Add(btnNo);
         CommandManager.Components.Add(btnNoToAll);
         CommandManager.Components.Add(btnYes);
         CommandManager.Components.Add(btnYesToAll);

      }

      private void InitializeDialogResultMappings()
      {
         // OnClosing indexes this map directly with base.DialogResult.
         dialogResultMappings.Add(System.Windows.Forms.DialogResult.Abort, ElredorDialogResult.Abort);
         dialogResultMappings.Add(System.Windows.Forms.DialogResult.Cancel, ElredorDialogResult.Cancel);
         dialogResultMappings.Add(System.Windows.Forms.DialogResult.Ignore, ElredorDialogResult.Ignore);
         dialogResultMappings.Add(System.Windows.Forms.DialogResult.No, ElredorDialogResult.No);
         dialogResultMappings.Add(System.Windows.Forms.DialogResult.OK, ElredorDialogResult.OK);
         dialogResultMappings.Add(System.Windows.Forms.DialogResult.Retry, ElredorDialogResult.Retry);
         dialogResultMappings.Add(System.Windows.Forms.DialogResult.Yes, ElredorDialogResult.Yes);
         dialogResultMappings.Add(System.Windows.Forms.DialogResult.None, ElredorDialogResult.None);
      }

      private void ElredorDialog_Load(object sender, EventArgs e)
      {
         // Lays out the buttons again now that the subclass constructor has set style, size and
         // alignment.
         ShowDialogButtons(this.ButtonStyle);

         // A subclass that set AcceptButton or CancelButton keeps its choice; the defaults from
         // defaultActionButtons apply only when both are unset and not in the designer.
         if (!DesignMode && AcceptButton == null && CancelButton == null)
         {
            SetActionButtons(this.ButtonStyle);
         }

         // Applies the fixed border again for a non-resizable dialog in case it was changed after
         // construction.
         if (!isResizable)
         {
            FormBorderStyle = FormBorderStyle.FixedSingle;
         }

         if (!DesignMode && IElredorApplication.ElredorApplication != null)
         {
            // The saved size is applied before profile values are loaded and set on the dialog.
            // Both are keyed by the feature and the dialog's full type name, so each subclass has
            // its own profile.
            IElredorApplication.ElredorApplication.UserProfileOptions.ApplySavedDialogSize(this);

            IElredorUserProfileAutomationService userProfileAutomationService = IElredorApplication.ElredorApplication.Services.GetServiceProvider<IElredorUserProfileAutomationService>();

            if (userProfileAutomationService != null)
            {
               userProfileAutomationService.LoadUserProfile(ElredorControlHost.FEATURE, this.GetType().FullName);
               userProfileAutomationService.SetProfileValues(this, ElredorControlHost.FEATURE, this.GetType().FullName);
            }
         }
      }

      #endregion

      #region Dialog controls

      /// <summary>
      /// Shows the Dialog to the user without any parent window just like dialogForm.Show().
      /// This method works the same as dialogForm.Show().
      /// </summary>
      /// <returns>The DialogResult closed by the user</returns>
      public ElredorDialogResult Show()
      {
         // Show is modeless and returns at once, so the value returned is the result held at that
         // moment, not the one the user later chooses.
         base.Show();
         return DialogResult;
      }

      /// <summary>
      /// Shows the Dialog to the user with the given owner window just like dialogForm.Show(owner).
      /// </summary>
      /// <param name="owner">Any object that implement IWin32Window. You can use Dialogs.GetWindowFromControl to find 
      /// a dialog's Windows Form handle.</param>
      /// <returns>The DialogResult closed by the user</returns>
      public ElredorDialogResult Show(IWin32Window owner)
      {
         base.Show(owner);
         return DialogResult;
      }

      /// <summary>
      /// Shows the Dialog to the user just like dialogForm.ShowDialog().
      /// </summary>
      /// <returns>The DialogResult closed by the user</returns>
      public ElredorDialogResult ShowDialog()
      {
         // Resetting first keeps a result from an earlier showing from leaking. ShowDialog blocks
         // until the form closes, and the value read afterwards is the one a button or OnClosing
         // stored.
         elredorDialogResult = ElredorDialogResult.None;
         base.ShowDialog();
         return this.DialogResult;
      }

      /// <summary>
      /// Shows the Dialog to the user just like dialogForm.ShowDialog().
      /// This method works the same as dialogForm.ShowDialog().
      /// </summary>
      /// <param name="owner">Any object that implement IWin32Window. You can use Dialogs.GetWindowFromControl to find 
      /// a dialog's Windows Form handle.</param>
      /// <returns>The DialogResult closed by the user by the user</returns>
      public ElredorDialogResult ShowDialog(IWin32Window owner)
      {
         // Same as ShowDialog() but owned by the given window, which the dialog centers on.
         elredorDialogResult = ElredorDialogResult.None;
         base.ShowDialog(owner);
         return this.DialogResult;
      }
      #endregion Dialog controls

      #region Events

      protected override void OnClosing(CancelEventArgs e)
      {
         // Base handlers run first. A result stored by a button or CloseDialog is kept; only None
         // falls back to the mapped Windows Forms result, e.g. closing a modal dialog with the
         // title bar close box gives DialogResult.Cancel and so ElredorDialogResult.Cancel.
         base.OnClosing(e);

         if (DialogResult == ElredorDialogResult.None)
            DialogResult = dialogResultMappings[base.DialogResult];

         if (IElredorApplication.ElredorApplication != null)
         {
            // Saves the size and writes profile values under the same feature and type-name keys
            // that Load reads.
            IElredorApplication.ElredorApplication.UserProfileOptions.SaveDialogSize(this);

            IElredorUserProfileAutomationService userProfileAutomationService = IElredorApplication.ElredorApplication.Services.GetServiceProvider<IElredorUserProfileAutomationService>();

            if (userProfileAutomationService != null)
            {
               userProfileAutomationService.WriteProfileValues(this, ElredorControlHost.FEATURE, this.GetType().FullName);
            }
         }
      }

      protected override void OnHandleCreated(EventArgs e)
      {
         base.OnHandleCreated(e);

         // The theme is applied once the window handle exists, and not in the designer.
         if (!DesignMode)
         {
            ElredorThemeManager.ApplyThemeOnControl(this);
         }
      }

      protected override void OnShown(EventArgs e)
      {
         base.OnShown(e);

         // With the system snap-to-default setting on, the pointer moves to the accept button, but
         // only when that button sits in dialogButtonsPanel; an accept button elsewhere is left
         // alone.
         if (SystemInformation.IsSnapToDefaultEnabled
               && this.AcceptButton != null
               && this.AcceptButton is Control)
         {
            Control defaultButton = this.AcceptButton as Control;

            if (defaultButton.Parent == this.dialogButtonsPanel)
            {
               // The center is taken in the panel's client coordinates, e.g. Left 222, Width 80,
               // Top 6 and Height 23 give (262, 17); PointToScreen on the panel converts it before
               // the cursor moves.
               Point point = new Point(
                  defaultButton.Left + (defaultButton.Width / 2),
                  defaultButton.Top + (defaultButton.Height / 2)
               );

               Point location = defaultButton.Parent.PointToScreen(point);
               Cursor.Position = location;
            }
         }
      }

      #endregion Events

      #region Private Methods
      private void InitializeForm()
      {

         // panelBase comes before the button panel in tab order.
         dialogButtonsPanel.TabIndex = 1;
         panelBase.TabIndex = 0;

         DialogResult = ElredorDialogResult.None;

         // Sets help through base, which bypasses the HelpButton setter, so the minimize box is
         // set explicitly below.
         base.HelpButton = true;
         this.HelpRequested += new HelpEventHandler(ElredorDialog_HelpRequested);
         this.HelpButtonClicked += new CancelEventHandler(ElredorDialog_HelpButtonClicked);
         base.ShowIcon = false;
         MinimizeBox = false;
         // Assigns the current flag again only to run SetFormResizable, so border and maximize box
         // match it from the start.
         IsResizable = isResizable;
         base.StartPosition = FormStartPosition.CenterParent;
         base.ShowInTaskbar = false;
         base.SizeGripStyle = SizeGripStyle.Show;
      }

      private void InitializeButtons()
      {
         // Each call binds a button to its name, result value and command. The names must be
         // unique because dialogButtonResult.Add throws on a duplicate key.
         SetButtonProperties(btnOk, DialogConstants.ButtonNames.OKButton, ElredorDialogResult.OK, commandOk);
         SetButtonProperties(btnContinue, DialogConstants.ButtonNames.ContinueButton, ElredorDialogResult.Continue, commandContinue);
         SetButtonProperties(btnCancel, DialogConstants.ButtonNames.CancelButton, ElredorDialogResult.Cancel, commandCancel);
         SetButtonProperties(btnAbort, DialogConstants.ButtonNames.AbortButton, ElredorDialogResult.Abort, commandAbort);
         SetButtonProperties(btnNo, DialogConstants.ButtonNames.NoButton, ElredorDialogResult.No, commandNo);
         SetButtonProperties(btnNoToAll, DialogConstants.ButtonNames.NoToAllButton, ElredorDialogResult.NoToAll, commandNoToAll);
         SetButtonProperties(btnYes, DialogConstants.ButtonNames.YesButton, ElredorDialogResult.Yes, commandYes);
         SetButtonProperties(btnYesToAll, DialogConstants.ButtonNames.YesToAllButton, ElredorDialogResult.YesToAll, commandYesToAll);

         // Clears earlier entries so the Adds below do not throw on existing keys.
         if (dialogButtons.Count > 0)
            dialogButtons.Clear();

         dialogButtons.Add(ElredorDialogButton.ButtonOK, btnOk);
         dialogButtons.Add(ElredorDialogButton.ButtonContinue, btnContinue);
         dialogButtons.Add(ElredorDialogButton.ButtonCancel, btnCancel);
         dialogButtons.Add(ElredorDialogButton.ButtonAbort, btnAbort);
         dialogButtons.Add(ElredorDialogButton.ButtonNo, btnNo);
         dialogButtons.Add(ElredorDialogButton.ButtonNoToAll, btnNoToAll);
         dialogButtons.Add(ElredorDialogButton.ButtonYes, btnYes);
         dialogButtons.Add(ElredorDialogButton.ButtonYesToAll, btnYesToAll);
      }

      private void RegisterButtonSets()
      {
         // None maps to an empty list and a null pair, so ShowDialogButtons shows no buttons and
         // SetActionButtons clears both default buttons.
         dialogTypes.Add(ElredorButtonStyle.None, new List<KeyValuePair<ElredorCommandButton, int>>());
         defaultActionButtons.Add(ElredorButtonStyle.None, new ActionPair(null, null));

         List<KeyValuePair<ElredorCommandButton, int>> buttonSet = new List<KeyValuePair<ElredorCommandButton, int>>();
         // The int is the order: Yes is 0 and No is 1, so Yes comes first in tab order and sits
         // left of No in a row.
         buttonSet.Add(new KeyValuePair<ElredorCommandButton, int>(btnYes, 0));
         buttonSet.Add(new KeyValuePair<ElredorCommandButton, int>(btnNo, 1));
         dialogTypes.Add(ElredorButtonStyle.YesNo, buttonSet);
         defaultActionButtons.Add(ElredorButtonStyle.YesNo, new ActionPair(btnYes, btnNo));

         buttonSet = new List<KeyValuePair<ElredorCommandButton, int>>();
         buttonSet.Add(new KeyValuePair<ElredorCommandButton, int>(btnYes, 0));
         buttonSet.Add(new KeyValuePair<ElredorCommandButton, int>(btnNo, 1));
         buttonSet.Add(new KeyValuePair<ElredorCommandButton, int>(btnCancel, 2));
         dialogTypes.Add(ElredorButtonStyle.YesNoCancel, buttonSet);
         defaultActionButtons.Add(ElredorButtonStyle.YesNoCancel, new ActionPair(btnYes, btnCancel));

         buttonSet = new List<KeyValuePair<ElredorCommandButton, int>>();
         buttonSet.Add(new KeyValuePair<ElredorCommandButton, int>(btnYes, 0));
         buttonSet.Add(new KeyValuePair<ElredorCommandButton, int>(btnYesToAll, 1));
         buttonSet.Add(new KeyValuePair<ElredorCommandButton, int>(btnNo, 2));
         buttonSet.Add(new KeyValuePair<ElredorCommandButton, int>(btnNoToAll, 3));
         buttonSet.Add(new KeyValuePair<ElredorCommandButton, int>(btnCancel, 4));
         dialogTypes.Add(ElredorButtonStyle.YesNoToAllCancel, buttonSet);
         defaultActionButtons.Add(ElredorButtonStyle.YesNoToAllCancel, new ActionPair(btnYes, btnCancel));

         buttonSet = new List<KeyValuePair<ElredorCommandButton, int>>();
         buttonSet.Add(new KeyValuePair<ElredorCommandButton, int>(btnOk, 0));
         buttonSet.Add(new KeyValuePair<ElredorCommandButton, int>(btnCancel, 1));
         dialogTypes.Add(ElredorButtonStyle.OKCancel, buttonSet);
         defaultActionButtons.Add(ElredorButtonStyle.OKCancel, new ActionPair(btnOk, btnCancel));

         buttonSet = new List<KeyValuePair<ElredorCommandButton, int>>();
         buttonSet.Add(new KeyValuePair<ElredorCommandButton, int>(btnOk, 0));
         dialogTypes.Add(ElredorButtonStyle.OKOnly, buttonSet);
         // OK is both accept and cancel, so Enter and Escape both click it and close with OK.
         defaultActionButtons.Add(ElredorButtonStyle.OKOnly, new ActionPair(btnOk, btnOk));

         buttonSet = new List<KeyValuePair<ElredorCommandButton, int>>();
         buttonSet.Add(new KeyValuePair<ElredorCommandButton, int>(btnContinue, 0));
         buttonSet.Add(new KeyValuePair<ElredorCommandButton, int>(btnAbort, 1));
         dialogTypes.Add(ElredorButtonStyle.ContinueAbort, buttonSet);
         defaultActionButtons.Add(ElredorButtonStyle.ContinueAbort, new ActionPair(btnContinue, btnAbort));

         buttonSet = new List<KeyValuePair<ElredorCommandButton, int>>();
         buttonSet.Add(new KeyValuePair<ElredorCommandButton, int>(btnYes, 0));
         buttonSet.Add(new KeyValuePair<ElredorCommandButton, int>(btnYesToAll, 1));
         buttonSet.Add(new KeyValuePair<ElredorCommandButton, int>(btnNo, 2));
         buttonSet.Add(new KeyValuePair<ElredorCommandButton, int>(btnNoToAll, 3));
         dialogTypes.Add(ElredorButtonStyle.YesNoToAll, buttonSet);
         // No serves as the cancel button because this style has no Cancel button.
         defaultActionButtons.Add(ElredorButtonStyle.YesNoToAll, new ActionPair(btnYes, btnNo));
      }

      /// <summary>
      /// Private method to decide which ButtonSet that should be
      /// displayed according to the users choice
      /// </summary>
      /// <param name="buttonStyle">The button style to display.</param>

      private void ShowDialogButtons(ElredorButtonStyle buttonStyle)
      {
         // Every dialog button is removed first, so buttons of an earlier style do not remain.
         foreach (KeyValuePair<ElredorDialogButton, ElredorCommandButton> pair in this.dialogButtons)
         {
            if (dialogButtonsPanel.Controls.Contains(pair.Value))
            {
               dialogButtonsPanel.Controls.Remove(pair.Value);
            }
         }

         // The style must be one registered in RegisterButtonSets. Otherwise the lookup throws.
         // ElredorButtonStyle.None shows no buttons.
         int buttonCount = dialogTypes[buttonStyle].Count;
         // In horizontal mode the slot counts from the right as buttonCount minus the order index,
         // so the last button is rightmost; in vertical mode the order index counts down from the
         // top.
         foreach (KeyValuePair<ElredorCommandButton, int> button in dialogTypes[buttonStyle])
         {
            ElredorCommandButton buttonValue = button.Key;
            buttonValue.TabIndex = TabIndexOffset + button.Value;
            if (horizontalAlignButtons)
            {
               SetButtonLocation(buttonValue, buttonCount - button.Value, true);
            }
            else
            {
               SetButtonLocation(buttonValue, button.Value, false);
            }
            dialogButtonsPanel.Controls.Add(buttonValue);
         }

         // Panel visibility is applied again on every layout, even for style None.
         panelBase.Visible = showPanelBase;
         dialogButtonsPanel.Visible = showButtonPanel;
      }

      private void SetActionButtons(ElredorButtonStyle style)
      {
         // A style not registered in RegisterButtonSets throws here.
         ActionPair actionButtonSet = this.defaultActionButtons[style];
         base.AcceptButton = actionButtonSet.AcceptButton;
         base.CancelButton = actionButtonSet.CancelButton;
      }

      private void SetButtonLocation(ElredorCommandButton button, int position, bool horizontalMode)
      {
         if (horizontalMode)
         {
            // x is the client width minus (R + (2L + width) * position) minus R. With width 400,
            // margins 3 and 80-pixel buttons, position 1 gives 400 - 89 - 3 = 308 and position 2
            // gives 222, leaving 6 pixels between buttons. The bottom-right anchor keeps the row
            // at the right edge when the dialog resizes.
            button.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            button.Location = new System.Drawing.Point(ClientSize.Width - ((Button_R_Margin + (2 * Button_L_Margin + button.Width) * position)) - Button_R_Margin,
														  Button_T_Margin);
         }
         else
         {
            // y is 2T + (B + height) * position; with T and B 6 and height 23, order indexes 0 and
            // 1 give y 12 and 41.
            button.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
            button.Location = new System.Drawing.Point(Button_L_Margin,
                                                          Button_T_Margin * 2 + (Button_B_Margin + button.Height) * position);
         }
      }

      private void SetButtonProperties(ElredorCommandButton button, string name, ElredorDialogResult resultValue, ElredorCommand command)
      {
         // Add throws if the name is already registered, so this runs once per button.
         dialogButtonResult.Add(name, resultValue);
         // The caption comes from the command, which got its text from resources in
         // InitializeComponent.
         button.Text = command.Caption;
         // This name is the dialogButtonResult key that ButtonClickHandler reads back, so it must
         // stay unchanged afterwards.
         button.Name = name;
         button.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
         button.FlatStyle = FlatStyle.System;
         button.ImeMode = ImeMode.NoControl;
         // ShowDialogButtons replaces this tab index with the real one.
         button.TabIndex = TabIndexOffset;
         button.Visible = true;
         button.Size = new System.Drawing.Size(Button_Width, Button_Height);
         button.Click += new EventHandler(ButtonClickHandler);
         button.Command = command;
      }

      /// <summary>
      /// Renames a Dialog button
      /// </summary>
      /// <param name="button"></param>
      /// <param name="text"></param>
      protected void RenameButton(ElredorDialogButton button, string text)
      {
         // A button not in dialogButtons is ignored. Only the text changes, not the Name used to
         // find the result.
         if (dialogButtons.ContainsKey(button))
            dialogButtons[button].Text = text;
      }

      /// <summary>
      /// Enables or disables a button
      /// </summary>
      /// <param name="button"></param>
      /// <param name="enabled"></param>
      protected void ButtonEnabled(ElredorDialogButton button, bool enabled)
      {
         // An unknown button is ignored; a disabled button keeps its place in the layout.
         if (dialogButtons.ContainsKey(button))
            dialogButtons[button].Enabled = enabled;
      }

      protected bool IsButtonEnabled(ElredorDialogButton button)
      {
         // Returns false for a button that is not registered.
         return dialogButtons.ContainsKey(button) && dialogButtons[button].Enabled;
      }

      private void SetFormResizable(bool value)
      {
         // Maximize follows the flag, then is turned off again below while the help button is
         // shown.
         this.MaximizeBox = value;
         if (value)
         {
            this.FormBorderStyle = FormBorderStyle.Sizable;

            // The what's this add 16 pixels to each border, overlapping with the maximize and minimize buttons.
            // If to disable when what's this buttons is on.
            if (HelpButton)
            {
               MaximizeBox = false;
               MinimizeBox = false;
            }
            base.SizeGripStyle = SizeGripStyle.Show;
         }
         else
         {
            // A non-resizable dialog gets a fixed border and no size grip.
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.SizeGripStyle = SizeGripStyle.Hide;
         }
      }

      protected void CloseDialog(ElredorDialogResult result)
      {
         // The result is stored before Close so OnClosing sees a value other than None and keeps
         // it instead of mapping the Windows Forms result.
         elredorDialogResult = result;
         Close();
      }

      #endregion

      #region EventHandlers

      private void ButtonClickHandler(object sender, EventArgs e)
      {
         // The sender's Name selects the result, e.g. the OK button, named "OkButton", yields
         // ElredorDialogResult.OK; Close then runs OnClosing, which keeps it.
         elredorDialogResult = GetDialogResult((sender as ElredorButton).Name);
         Close();
      }
      #endregion

      #region Open What's this
      private ElredorDialogResult GetDialogResult(string buttonName)
      {
         // Throws KeyNotFoundException for a name not registered by SetButtonProperties.
         return dialogButtonResult[buttonName];
      }

      private void ShowWhatsThis()
      {
         // What's This needs an Explorer. The help cursor is set, and an ElredorWhatsThis is
         // created for this dialog with its Capture set to true.
         if (this.Explorer != null)
         {
            Cursor = Cursors.Help;
            ElredorWhatsThis help = new ElredorWhatsThis(this, this);
            help.Capture = true;
         }
         else
         {
            ElredorTrace.WriteLine("Help", "Explorer not set in Dialog, can't show What's This.");
         }
      }

      private void ElredorDialog_HelpButtonClicked(object sender, CancelEventArgs e)
      {
         ShowWhatsThis();
      }

      private void ElredorDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
      {
         // Shift+F1 opens What's This; plain F1 opens the help page whose context is this dialog's
         // full type name.
         if ((ModifierKeys & Keys.Shift) == Keys.Shift)
         {
            ShowWhatsThis();
         }
         else if (this.Explorer != null)
         {
            IElredorHelpService helpService = this.Explorer.Services.GetServiceProvider<IElredorHelpService>();
            Dictionary<ElredorHelpParameterType, object> boolmarks = new Dictionary<ElredorHelpParameterType, object>();
            boolmarks.Add(ElredorHelpParameterType.Context, this.GetType().FullName);
            helpService.ShowElredorHelp(ElredorHelpType.Page, boolmarks);
         }
         else
         {
            ElredorTrace.WriteLine("Help", "Explorer not set in Dialog, can't show help.");
         }
         // The event is marked handled in every branch so it does not reach a parent.
         hlpevent.Handled = true;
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::Weltador.Elredor.Windows.Forms.ElredorDialog));
         this.dialogButtonsPanel = new Weltador.Elredor.Windows.Forms.ElredorPanel();
         this.btnYes = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
         this.btnYesToAll = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
         this.btnNo = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
         this.btnNoToAll = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
         this.btnContinue = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
         this.btnOk = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
         this.btnCancel = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
         this.btnAbort = new Weltador.Elredor.Windows.Forms.ElredorCommandButton();
         this.panelBase = new Weltador.Elredor.Windows.Forms.ElredorPanel();
         this.elredorDialogCommandManager = new Weltador.Elredor.Windows.Forms.ElredorCommandManager(this.components);
         this.commandOk = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.commandContinue = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.commandCancel = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.commandAbort = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.commandNo = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.commandNoToAll = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.commandYes = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.commandYesToAll = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.dialogButtonsPanel.SuspendLayout();
         this.SuspendLayout();
         // 
         // dialogButtonsPanel
         // 
         this.dialogButtonsPanel.BackColor = System.Drawing.Color.Transparent;
         this.dialogButtonsPanel.Controls.Add(this.btnYes);
         this.dialogButtonsPanel.Controls.Add(this.btnYesToAll);
         this.dialogButtonsPanel.Controls.Add(this.btnNo);
         this.dialogButtonsPanel.Controls.Add(this.btnNoToAll);
         this.dialogButtonsPanel.Controls.Add(this.btnContinue);
         this.dialogButtonsPanel.Controls.Add(this.btnOk);
         this.dialogButtonsPanel.Controls.Add(this.btnCancel);
         this.dialogButtonsPanel.Controls.Add(this.btnAbort);
         resources.ApplyResources(this.dialogButtonsPanel, "dialogButtonsPanel");
         this.dialogButtonsPanel.Name = "dialogButtonsPanel";
         // 
         // btnYes
         // 
         resources.ApplyResources(this.btnYes, "btnYes");
         this.btnYes.Name = "btnYes";
         // 
         // btnYesToAll
         // 
         resources.ApplyResources(this.btnYesToAll, "btnYesToAll");
         this.btnYesToAll.Name = "btnYesToAll";
         // 
         // btnNo
         // 
         resources.ApplyResources(this.btnNo, "btnNo");
         this.btnNo.Name = "btnNo";
         // 
         // btnNoToAll
         // 
         resources.ApplyResources(this.btnNoToAll, "btnNoToAll");
         this.btnNoToAll.Name = "btnNoToAll";
         // 
         // btnContinue
         // 
         resources.ApplyResources(this.btnContinue, "btnContinue");
         this.btnContinue.Name = "btnContinue";
         // 
         // btnOk
         // 
         resources.ApplyResources(this.btnOk, "btnOk");
         this.btnOk.Name = "btnOk";
         // 
         // btnCancel
         // 
         resources.ApplyResources(this.btnCancel, "btnCancel");
         this.btnCancel.Name = "btnCancel";
         // 
         // btnAbort
         // 
         resources.ApplyResources(this.btnAbort, "btnAbort");
         this.btnAbort.Name = "btnAbort";
         // 
         // panelBase
         // 
         this.panelBase.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.panelBase, "panelBase");
         this.panelBase.Name = "panelBase";
         // 
         // elredorDialogCommandManager
         // 
         this.elredorDialogCommandManager.Commands.Add(this.commandOk);
         this.elredorDialogCommandManager.Commands.Add(this.commandContinue);
         this.elredorDialogCommandManager.Commands.Add(this.commandCancel);
         this.elredorDialogCommandManager.Commands.Add(this.commandAbort);
         this.elredorDialogCommandManager.Commands.Add(this.commandNo);
         this.elredorDialogCommandManager.Commands.Add(this.commandNoToAll);
         this.elredorDialogCommandManager.Commands.Add(this.commandYes);
         this.elredorDialogCommandManager.Commands.Add(this.commandYesToAll);
         this.elredorDialogCommandManager.ImageList = null;
         this.elredorDialogCommandManager.Parent = this;
         // 
         // commandOk
         // 
         resources.ApplyResources(this.commandOk, "commandOk");
         this.commandOk.Name = "commandOk";
         // 
         // commandContinue
         // 
         resources.ApplyResources(this.commandContinue, "commandContinue");
         this.commandContinue.Name = "commandContinue";
         // 
         // commandCancel
         // 
         resources.ApplyResources(this.commandCancel, "commandCancel");
         this.commandCancel.Name = "commandCancel";
         // 
         // commandAbort
         // 
         resources.ApplyResources(this.commandAbort, "commandAbort");
         this.commandAbort.Name = "commandAbort";
         // 
         // commandNo
         // 
         resources.ApplyResources(this.commandNo, "commandNo");
         this.commandNo.Name = "commandNo";
         // 
         // commandNoToAll
         // 
         resources.ApplyResources(this.commandNoToAll, "commandNoToAll");
         this.commandNoToAll.Name = "commandNoToAll";
         // 
         // commandYes
         // 
         resources.ApplyResources(this.commandYes, "commandYes");
         this.commandYes.Name = "commandYes";
         // 
         // commandYesToAll
         // 
         resources.ApplyResources(this.commandYesToAll, "commandYesToAll");
         this.commandYesToAll.Name = "commandYesToAll";
         // 
         // ElredorDialog
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
         this.Controls.Add(this.panelBase);
         this.Controls.Add(this.dialogButtonsPanel);
         this.Name = "ElredorDialog";
         this.Load += new System.EventHandler(this.ElredorDialog_Load);
         this.Layout += new System.Windows.Forms.LayoutEventHandler(this.ElredorDialog_Layout);
         this.dialogButtonsPanel.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion

      #endregion Private Methods

      #region Implementation of IThemeable

      /// <summary>
      /// Sets the theme for the Dialog and all its child controls.
      /// </summary>
      public virtual void SetTheme()
      {
         // The dialog and both panels get the feature background before the primary controls are
         // themed.
         if (this.UseThemes)
         {
            this.BackColor = ElredorThemedStyles.Feature.Background;
            this.panelBase.BackColor = ElredorThemedStyles.Feature.Background;
            this.dialogButtonsPanel.BackColor = ElredorThemedStyles.Feature.Background;

            // set the Prime Control, this will set its parent (this) to transparent, and then set the theme, using the theme color as BackColor
            ElredorThemeManager.ApplyThemeToPrimaryControls(this);
         }
      }

      /// <summary>
      /// Gets and Sets if the control should use themes.
      /// </summary>
      [DefaultValue(true)]
      public Boolean UseThemes
      {
         get { return this.useThemes; }
         set
         {
            // Children are updated only on a real change, so assigning the same value again does
            // nothing.
            if (this.useThemes != value)
            {
               this.useThemes = value;
               ElredorThemeManager.SetUseThemesForChildren(this, this.useThemes);
            }
         }
      }

      private bool useThemes = true;

      /// <summary>
      /// The accept/cancel pair for one button style. Either may be null, as for style None, which
      /// then clears the form's AcceptButton or CancelButton.
      /// </summary>
      class ActionPair
      {
         private Button firstValue;
         public Button AcceptButton
         {
            get { return firstValue; }
            set
            {
               firstValue = value;
            }
         }

         private Button secondValue;
         public Button CancelButton
         {
            get { return secondValue; }
            set
            {
               secondValue = value;
            }
         }

         public ActionPair(Button acceptButton, Button cancelButton)
         {
            this.firstValue = acceptButton;
            this.secondValue = cancelButton;
         }
      }

      private void ElredorDialog_Layout(object sender, LayoutEventArgs e)
      {
      }

      #endregion
   }
}
