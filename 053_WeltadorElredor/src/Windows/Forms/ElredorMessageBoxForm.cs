/*
 * Shows a message box as a WinForms dialog. Every public or internal constructor chains to shared
 * setup, then adds buttons, sizes the form and starts the optional countdown, in that order. The
 * message is kept in a field and painted into the bounds of a hidden label, labelDummy. SetSize
 * sizes that label from text measurement, and the Resize handler stretches it so its gaps to the
 * client edges stay fixed. Buttons go into a right-to-left flow panel in reverse order, so indexes
 * into Buttons run opposite to the visible order, and the accept, cancel, custom-result and
 * clipboard code all convert between the two. The chosen custom button and the checkbox state are
 * exposed through CustomDialogResult and Checked.
 */
using Weltador.Elredor.Core.Properties;
using Weltador.Elredor.Windows.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Media;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Windows.Forms
{
   [ToolboxItem(false)]
   internal class ElredorMessageBoxForm : Form
   {
      #region FIELDS

      /// <summary>
      /// System-menu command id of Close, grayed by DisableCloseButton through EnableMenuItem.
      /// </summary>
      private const Int32 SC_CLOSE = 0xF060;

      private const Int32 MF_BYCOMMAND = 0x00000000;
      private const Int32 MF_GRAYED = 0x00000001;
      private const Int32 MF_ENABLED = 0x00000000;

      private EventHandler customButtonClicked;

      /// <summary>
      /// Flags used when painting the message: tabs expand, lines wrap at word breaks, and a small
      /// padding is added on the left and right.
      /// </summary>
      private TextFormatFlags flags = TextFormatFlags.ExpandTabs | TextFormatFlags.WordBreak | TextFormatFlags.LeftAndRightPadding;

      /// <summary>
      /// The text currently painted. It holds the message alone, or the message plus details while
      /// the details are shown.
      /// </summary>
      private string message = String.Empty;

      /// <summary>
      /// Zero-based index of the clicked custom button, in caption order. It stays -1 until a
      /// custom button is clicked, unless a cancel index was given, and FormClosing treats -1 as
      /// "no custom result".
      /// </summary>
      private Int32 customDialogResult = -1;

      /// <summary>
      /// The countdown timer. It is non-null only while a timeout is running, and KillTimer resets
      /// it to null.
      /// </summary>
      private Timer timeoutTimer;

      private string messageDetails;
      /// <summary>
      /// While the details are shown this holds the message without them. Null means the details
      /// are hidden, which is the flag ToggleMessageDetails switches on.
      /// </summary>
      private string originalMessage;

      // Mono leaves a hidden control out of anchoring, so labelDummy would keep its designer size while
      // the form narrows or grows. Its gaps to the right and bottom of the client area are kept here as
      // anchoring keeps them: taken when the code places it, held when the form is resized.
      private Size labelDummyGap;
      /// <summary>
      /// Set only while the Resize handler changes labelDummy's size, so labelDummy_Placed does not
      /// take that change as a new gap.
      /// </summary>
      private bool anchoringLabelDummy;

      private IContainer components;
      private PictureBox pictureBox1;
      private Panel panel1;
      private CheckBox checkBox1;
      private LinkLabel linkLabelMessageDetails;
      private FlowLayoutPanel flowLayoutPanel1;
      private Label labelDummy;
      private Panel panelTitleShadowLine;
      private Label labelTitle;
      private PictureBox pictureBox2;
      private PictureBox pbTitle;

      #endregion

      #region NATIVE METHODS

      [DllImport("user32.dll", EntryPoint = "GetSystemMenu")]
      private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

      [DllImport("user32.dll", EntryPoint = "EnableMenuItem")]
      private static extern bool EnableMenuItem(IntPtr hMenu, UInt32 uIDEnableItem, UInt32 uEnable);

      /// <summary>
      /// Returns the dialog base units. The low word is the horizontal unit, and GetBoxSize uses it
      /// to turn a dialog-unit width into pixels.
      /// </summary>
      [DllImport("user32.dll", EntryPoint = "GetDialogBaseUnits")]
      private static extern Int32 GetDialogBaseUnits();

      #endregion

      #region CONSTRUCTORS

      
      private ElredorMessageBoxForm()
      {

         InitializeComponent();
         // Takes labelDummy's designer gaps before any code moves it. With the designer values
         // that is 394-382 = 12 px on the right and 189-118 = 71 px below.
         this.labelDummy_Placed(labelDummy, EventArgs.Empty);
         // From here on, any later move or resize of labelDummy (SetIcon, the Top shift below)
         // takes the gaps again.
         labelDummy.LocationChanged += new EventHandler(this.labelDummy_Placed);
         labelDummy.SizeChanged += new EventHandler(this.labelDummy_Placed);
         this.Resize += new EventHandler(this.ElredorMessageBoxForm_Resize);
         ElredorRightToLeftUtilities.ApplyDirection(this);   
         // The message is drawn by ElredorMessageBoxForm_Paint rather than by a visible label.
         this.SetStyle(ControlStyles.UserPaint, true);
         if (ElredorMessageBox.UseTheming)
         {
            labelTitle.ForeColor = ElredorMessageBox.ForegroundColor;
         }
         else
         {
            // Without theming the 70 px title band is hidden. The form, its minimum size and the
            // controls placed under the band are shifted or shrunk to match: minimum 400x210
            // becomes 200x140, and the width is halved.
            pictureBox2.Visible = panelTitleShadowLine.Visible = pbTitle.Visible = labelTitle.Visible = false;
            this.MinimumSize = new Size(this.MinimumSize.Width / 2, this.MinimumSize.Height - pbTitle.Height);
            this.Height -= pbTitle.Height;
            this.Width /= 2;

            pictureBox1.Top -= pbTitle.Height;
            labelDummy.Top -= pbTitle.Height;

         }
         // Must run before SetSize, because GetBoxSize measures the message with this.Font.
         SetOSDependentFont();
         // Runs in both branches. It happens after the Top shift of labelDummy, so only the
         // checkbox is affected here.
         checkBox1.Top -= pbTitle.Height;
         // CreateButton numbers buttons down from this value (99, 98, ...), and
         // customButtonClicked_Click reverses that numbering. It must be set before any button is
         // created.
         checkBox1.TabIndex = 100;
         linkLabelMessageDetails.Text = Resources.ShowDetails;
      }

      private ElredorMessageBoxForm(string message, string title, MessageBoxIcon icon, ElredorMessageBoxIconEx iconEx, string checkBoxMessage)
         : this()
      {
         this.message = message ?? String.Empty;
         // Trailing spaces are removed per line so they do not widen the measured text.
         this.message = this.TrimEndPerLine(this.message);
         if (!String.IsNullOrEmpty(title))
         {
            this.Text = title;
            // The application name is appended once. A title that already ends with it is left as
            // given.
            if (!title.EndsWith(Resources.WELTADORApplication))
            {
               this.Text = Text + " - " + Resources.WELTADORApplication;
            }
         }
         if (ElredorMessageBox.UseTheming)
         {
            // Only the themed layout shows the title band, so labelTitle is filled only then.
            this.SetPanelTitle(icon, iconEx);
         }
         // Picks the icon and plays the matching system sound. When no picture lands in
         // pictureBox1, the message area is widened to its left.
         this.SetIcon(icon, iconEx);         
         if (!String.IsNullOrEmpty(checkBoxMessage))
         {
            checkBox1.Text = checkBoxMessage;
            checkBox1.Visible = true;
         }
      }

      /// <summary>
      /// Custom buttons with text captions
      /// </summary>
      public ElredorMessageBoxForm(string message, string title, string[] customButtons, MessageBoxIcon icon, int defaultButton, int cancelButton, string checkBoxMessage, Int32 timeout)
         : this(message, title, icon, ElredorMessageBoxIconEx.None, checkBoxMessage)
      {
         // Buttons must exist before SetSize sums their widths. AcceptButton must be set before
         // InitializeTimeout, which does nothing without it.
         this.AddButtons(customButtons, defaultButton, cancelButton);
         this.SetSize();
         this.InitializeTimeout(timeout);
      }

      /// <summary>
      /// Custom buttons with text captions and extended icons
      /// </summary>
      internal ElredorMessageBoxForm(string message, string title, string[] customButtons, ElredorMessageBoxIconEx iconEx, int defaultButton, int cancelButton, string checkBoxMessage, Int32 timeout)
         : this(message, title, MessageBoxIcon.None, iconEx, checkBoxMessage)
      {
         this.AddButtons(customButtons, defaultButton, cancelButton);
         this.SetSize();
         this.InitializeTimeout(timeout);
      }

      /// <summary>
      /// Predefined buttons with icons
      /// </summary>
      public ElredorMessageBoxForm(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, string checkBoxMessage, Int32 timeout)
         : this(message, title, icon, ElredorMessageBoxIconEx.None, checkBoxMessage)
      {
         this.AddButtons(buttons, defaultButton);
         this.SetSize();
         this.InitializeTimeout(timeout);
      }

      /// <summary>
      /// Predefined captions/buttons with icons and Details link
      /// </summary>
      internal ElredorMessageBoxForm(string message, string title, MessageBoxButtons buttons, ElredorMessageBoxIconEx iconEx, MessageBoxDefaultButton defaultButton, ElredorMessageBoxDetails messageDetails, string checkBoxMessage, Int32 timeout)
         : this(message, title, MessageBoxIcon.None, iconEx, checkBoxMessage)
      {
         this.AddButtons(buttons, defaultButton);
         // The details link is wired before SetSize, so the first sizing still uses the short
         // message.
         this.ShowDetailsLink(messageDetails);
         this.SetSize();
         this.InitializeTimeout(timeout);
      }

      /// <summary>
      /// Predefined buttons with owner window
      /// </summary>
      public ElredorMessageBoxForm(IWin32Window owner, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, string checkBoxMessage, Int32 timeout)
         : this(message, title, icon, ElredorMessageBoxIconEx.None, checkBoxMessage)
      {
         // The owner parameter is not used in this constructor.
         this.AddButtons(buttons, defaultButton);
         this.SetSize();
         this.InitializeTimeout(timeout);
      }

      #endregion

      #region HELPERS

      /// <summary>
      /// Splits only on Environment.NewLine and trims only spaces. For example, with CRLF newlines
      /// "a  \r\nb " becomes "a\r\nb", while tabs and a lone \n are kept.
      /// </summary>
      private string TrimEndPerLine(string s)
      {
         StringBuilder sb = new StringBuilder(s.Length);
         String[] splittedByLine = s.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
         int index = 0;
         foreach (String part in splittedByLine)
         {
            sb.Append(part.TrimEnd(' '));
            // The separator is added between parts only, so a string ending in a newline keeps
            // exactly that final newline.
            if (++index < splittedByLine.Length)
            {
               sb.Append(Environment.NewLine);
            }
         }
         return sb.ToString();
      }

      private void SetOSDependentFont()
      {
         // Major version 6 and above get Segoe UI 9 pt. Older systems keep the designer's Tahoma
         // 8.25 pt.
         if (Environment.OSVersion.Version.Major >= 6)
         {
            this.Font = new Font("Segoe UI", 9.0F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         }
         this.BackColor = SystemColors.ControlLightLight;
      }

      private void SetPanelTitle(MessageBoxIcon icon, ElredorMessageBoxIconEx iconEx)
      {
         labelTitle.Text = GetPanelTitle(icon, iconEx);
      }

      private void SetIcon(MessageBoxIcon icon, ElredorMessageBoxIconEx iconEx)
      {
         if (ElredorMessageBox.UseTheming)
         {
            pictureBox2.Image = GetIconThemed(icon, iconEx);
         }
         else
         {
            pictureBox1.Image = GetIcon(icon, iconEx);
         }

         // With theming the icon goes to pictureBox2, so pictureBox1 stays empty and is always
         // hidden in that layout.
         if (pictureBox1.Image == null)
         {
            pictureBox1.Visible = false;
            labelDummy.Left = pictureBox1.Left;
            Int32 indentDx = 5;
            checkBox1.Left = labelDummy.Left + indentDx;
#pragma warning disable CSE0007
            // The label takes over the icon column. With a 32 px box and 3 px margins, Left moves
            // to 21 and Width grows by 32+3+3 = 38.
            labelDummy.Width += pictureBox1.Width + pictureBox1.Margin.Right + labelDummy.Margin.Left;
         }

#pragma warning restore CSE0007
      }

      /// <summary>
      /// Also plays the system sound that matches the icon. An extended icon other than None takes
      /// precedence over icon, and None with no standard icon gives a beep and no image.
      /// </summary>
      private Image GetIconThemed(MessageBoxIcon icon, ElredorMessageBoxIconEx iconEx)
      {
         switch (iconEx)
         {
            case ElredorMessageBoxIconEx.Security:
            case ElredorMessageBoxIconEx.License:
               SystemSounds.Exclamation.Play();
#pragma warning disable CSE0007
               return Resources.MB_Security;
#pragma warning restore CSE0007
            case ElredorMessageBoxIconEx.Server:
               SystemSounds.Hand.Play();
#pragma warning disable CSE0007
               return Resources.MB_Error;
#pragma warning restore CSE0007
            case ElredorMessageBoxIconEx.Validation:
               SystemSounds.Asterisk.Play();
#pragma warning disable CSE0007
               return Resources.MB_Validation;
#pragma warning restore CSE0007
            case ElredorMessageBoxIconEx.None:
            default:
               switch (icon)
               {
                  case MessageBoxIcon.Asterisk:
                     SystemSounds.Asterisk.Play();
#pragma warning disable CSE0007
                     return Resources.MB_Information;
#pragma warning restore CSE0007
                  case MessageBoxIcon.Question:
                     SystemSounds.Question.Play();
#pragma warning disable CSE0007
                     return Resources.MB_Question;
#pragma warning restore CSE0007
                  case MessageBoxIcon.Hand:
                     SystemSounds.Hand.Play();
#pragma warning disable CSE0007
                     return Resources.MB_Error;
#pragma warning restore CSE0007
                  case MessageBoxIcon.Exclamation:
                     SystemSounds.Exclamation.Play();
#pragma warning disable CSE0007
                     return Resources.MB_Exclamation;
#pragma warning restore CSE0007
                  case MessageBoxIcon.None:
                  default:
                     SystemSounds.Beep.Play();
                     return null;
               }
         }
      }

      /// <summary>
      /// Same mapping and sounds as GetIconThemed, but it returns the stock system icons as bitmaps
      /// for the non-themed layout.
      /// </summary>
      private Image GetIcon(MessageBoxIcon icon, ElredorMessageBoxIconEx iconEx)
      {
         switch (iconEx)
         {
            case ElredorMessageBoxIconEx.Security:
            case ElredorMessageBoxIconEx.License:
               SystemSounds.Exclamation.Play();
               return SystemIcons.Warning.ToBitmap();
            case ElredorMessageBoxIconEx.Server:
               SystemSounds.Hand.Play();
               return SystemIcons.Error.ToBitmap();
            case ElredorMessageBoxIconEx.Validation:
               SystemSounds.Asterisk.Play();
               return SystemIcons.Information.ToBitmap();
            case ElredorMessageBoxIconEx.None:
            default:
               switch (icon)
               {
                  case MessageBoxIcon.Asterisk:
                     SystemSounds.Asterisk.Play();
                     return SystemIcons.Information.ToBitmap();
                  case MessageBoxIcon.Question:
                     SystemSounds.Question.Play();
                     return SystemIcons.Question.ToBitmap();
                  case MessageBoxIcon.Hand:
                     SystemSounds.Hand.Play();
                     return SystemIcons.Error.ToBitmap();
                  case MessageBoxIcon.Exclamation:
                     SystemSounds.Exclamation.Play();
                     return SystemIcons.Warning.ToBitmap();
                  case MessageBoxIcon.None:
                  default:
                     SystemSounds.Beep.Play();
                     return null;
               }
         }
      }

      /// <summary>
      /// Title-band text for the extended or standard icon. A plain message with no icon gets an
      /// empty title.
      /// </summary>
      private string GetPanelTitle(MessageBoxIcon icon, ElredorMessageBoxIconEx iconEx)
      {
         switch (iconEx)
         {
            case ElredorMessageBoxIconEx.Security:
               return Resources.SecurityError;
            case ElredorMessageBoxIconEx.Server:
               return Resources.MBError;
            case ElredorMessageBoxIconEx.Validation:
               return Resources.ValidationError;
            case ElredorMessageBoxIconEx.License:
               return Resources.LicenseError;
            case ElredorMessageBoxIconEx.None:
            default:
               switch (icon)
               {
                  case MessageBoxIcon.Asterisk:
                     return Resources.MBInformation;
                  case MessageBoxIcon.Question:
                     return Resources.MBQuestion;
                  case MessageBoxIcon.Hand:
                     return Resources.MBError;
                  case MessageBoxIcon.Exclamation:
                     return Resources.MBWarning;
                  case MessageBoxIcon.None:
                  default:
                     return string.Empty;
               }
         }
      }

      #endregion

      #region BUTTONS

      /// <summary>
      /// Buttons are added right to left, so the rightmost button is added first. SetAcceptButton
      /// converts the default-button number back from the visible order. For OKCancel, Cancel is
      /// index 0 and OK is index 1, and Button1 resolves to OK.
      /// </summary>
      private void AddButtons(MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
      {
         switch (buttons)
         {
            case MessageBoxButtons.OK:
               this.Buttons.Add(this.CreateButton(Resources.OK, DialogResult.OK));
               this.SetAcceptButton(defaultButton);
               // With a single OK button, that button also serves as the cancel button, so Esc and
               // the close box give OK.
               this.SetCancelButton(0);
               break;
            case MessageBoxButtons.OKCancel:
               this.Buttons.Add(this.CreateButton(Resources.Cancel, DialogResult.Cancel));
               this.Buttons.Add(this.CreateButton(Resources.OK, DialogResult.OK));
               this.SetCancelButton(0);
               this.SetAcceptButton(defaultButton);
               break;
            case MessageBoxButtons.YesNo:
               this.Buttons.Add(this.CreateButton(Resources.No, DialogResult.No));
               this.Buttons.Add(this.CreateButton(Resources.Yes, DialogResult.Yes));
               this.SetAcceptButton(defaultButton);
               // Yes/No and Abort/Retry/Ignore have no cancel result. The close box is grayed, and
               // ElredorMessageBoxForm_FormClosing refuses a close that would report Cancel.
               this.DisableCloseButton(this);
               break;
            case MessageBoxButtons.YesNoCancel:
               this.Buttons.Add(this.CreateButton(Resources.Cancel, DialogResult.Cancel));
               this.Buttons.Add(this.CreateButton(Resources.No, DialogResult.No));
               this.Buttons.Add(this.CreateButton(Resources.Yes, DialogResult.Yes));
               this.SetCancelButton(0);
               this.SetAcceptButton(defaultButton);
               break;
            case MessageBoxButtons.RetryCancel:
               this.Buttons.Add(this.CreateButton(Resources.Cancel, DialogResult.Cancel));
               this.Buttons.Add(this.CreateButton(Resources.Retry, DialogResult.Retry));
               this.SetCancelButton(0);
               this.SetAcceptButton(defaultButton);
               break;
            case MessageBoxButtons.AbortRetryIgnore:
               this.Buttons.Add(this.CreateButton(Resources.Ignore, DialogResult.Ignore));
               this.Buttons.Add(this.CreateButton(Resources.Retry, DialogResult.Retry));
               this.Buttons.Add(this.CreateButton(Resources.Abort, DialogResult.Abort));
               this.SetAcceptButton(defaultButton);
               this.DisableCloseButton(this);
               break;
            default:
               break;
         }
      }

      /// <summary>
      /// The link stays hidden unless there is non-empty detail text, so ToggleMessageDetails can
      /// only add details when this has stored them.
      /// </summary>
      private void ShowDetailsLink(ElredorMessageBoxDetails messageDetails)
      {
         if (messageDetails == null || String.IsNullOrEmpty(messageDetails.Text))
         {
            return;
         }
         this.messageDetails = messageDetails.Text;
         linkLabelMessageDetails.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabelMessageDetails_LinkClicked);
         linkLabelMessageDetails.Visible = true;
      }

      void linkLabelMessageDetails_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         this.ToggleMessageDetails();
      }

      private void ToggleMessageDetails()
      {
         if (originalMessage != null)
         {
            message = originalMessage;
            originalMessage = null;
            linkLabelMessageDetails.Text = Resources.ShowDetails;
         }
         else if (messageDetails != null)
         {
            originalMessage = message;
            // Details follow the message after one blank line. SetSize then regrows the form to
            // fit the longer text.
            message = message + Environment.NewLine + Environment.NewLine + messageDetails;
            linkLabelMessageDetails.Text = Resources.HideDetails;
         }
         // Repaint after resizing, because the message is drawn by the Paint handler and not by a
         // control.
         this.SetSize();
         Invalidate();
      }

      /// <summary>
      /// Adds buttons with custom captions
      /// </summary>
      private void AddButtons(string[] customCaptions, int defaultButton, int cancelButton)
      {
         // Must be assigned before CreateButton runs, because custom buttons attach this handler
         // when they are created.
         this.customButtonClicked = new EventHandler(this.customButtonClicked_Click);
         // Captions are added last to first. In the right-to-left panel, caption 0 then shows
         // leftmost, and caption i sits at control index Length-1-i.
         for (int i = customCaptions.Length - 1; i >= 0; i--)
         {
            Buttons.Add(this.CreateButton(customCaptions[i], DialogResult.None));
         }
         // Converts a caption index to a control index. With 3 captions, default 0 gives control
         // 2.
         SetAcceptButton(customCaptions.Length - 1 - defaultButton);
         if (cancelButton >= 0)
         {
            SetCancelButton(customCaptions.Length - 1 - cancelButton);
            // Pre-sets the result to the cancel caption index, so closing by Esc or the close box
            // reports that button.
            this.customDialogResult = cancelButton;
         }
         else
         {
            // Without a cancel caption the close box is grayed, and customDialogResult stays -1 so
            // FormClosing refuses a plain close.
            this.DisableCloseButton(this);
         }
      }

      #endregion

      /// <summary>
      /// Buttons is the flow panel's control collection, in insertion order and not visible order.
      /// </summary>
      private Control.ControlCollection Buttons
      {
         get { return this.flowLayoutPanel1.Controls; }
      }

      private void SetAcceptButton(MessageBoxDefaultButton defaultButton)
      {
         Int32 index = 0;
         switch (defaultButton)
         {
            case MessageBoxDefaultButton.Button1:
               index = 0;
               break;
            case MessageBoxDefaultButton.Button2:
               index = 1;
               break;
            case MessageBoxDefaultButton.Button3:
               index = 2;
               break;
         }
         // For example, with three buttons, Button2 gives index 1 and control 3-1-1 = 1.
         // Unrecognized values fall back to Button1.
         this.SetAcceptButton(this.Buttons.Count - 1 - index);
      }

      private void SetAcceptButton(Int32 index)
      {
         // Out-of-range indexes are ignored, so a default beyond the button count leaves no accept
         // button.
         if (index < 0 || index >= this.Buttons.Count)
         {
            return;
         }
         this.AcceptButton = this.Buttons[index] as IButtonControl;
         // Gives the default button the focus.
         this.Buttons[index].Select();
      }

      private void SetCancelButton(Int32 index)
      {
         if (index < 0 || index > this.Buttons.Count)
         {
            return;
         }
         this.CancelButton = this.Buttons[index] as IButtonControl;
      }

      /// <summary>
      /// Builds one auto-sized system-style button. DialogResult.None marks a custom button, which
      /// closes the form through customButtonClicked_Click and not through its own result.
      /// </summary>
      private Button CreateButton(string caption, DialogResult dialogResult)
      {
         Button button = new Button();
         button.Text = caption;
         if (dialogResult == DialogResult.None)
         {                  // Custom buttons
            button.Click += this.customButtonClicked;
         }
         button.DialogResult = dialogResult;
         button.AutoSize = true;
         button.FlatStyle = FlatStyle.System;
         button.UseVisualStyleBackColor = true;

         // Buttons get tab indexes 99, 98, ... in insertion order. Tab order therefore runs
         // visually left to right, and the checkbox at 100 comes after them.
         button.TabIndex = checkBox1.TabIndex - 1 - Buttons.Count;

         return button;
      }

      /// <summary>
      /// On OS versions prior to Vista this centers the buttons horizontally
      /// by increasing the right padding.
      /// </summary>
      private void CenterButtonsOnXP()
      {
         // Only on systems before major version 6. The Left of the last control, which is the
         // leftmost button, grows the right padding by half of itself minus 6 px. For example,
         // Left 200 adds 94 px.
         if (Environment.OSVersion.Version.Major < 6)
         {
            Int32 lastButtonLeft = flowLayoutPanel1.Controls[flowLayoutPanel1.Controls.Count - 1].Left;
            flowLayoutPanel1.Padding = new Padding(flowLayoutPanel1.Padding.Left, flowLayoutPanel1.Padding.Top, flowLayoutPanel1.Padding.Right + (lastButtonLeft / 2 - 6), flowLayoutPanel1.Padding.Bottom);
         }
      }

      /// <summary>
      /// Sets the size of the form according to max window size and message text height/width
      /// </summary>
      private void SetSize()
      {
         // The form's maximum size is capped to the working area of its screen, and the message is
         // measured against it.
         Size defaultWorkAreaSize = this.MaximumSize = Screen.FromHandle(this.Handle).WorkingArea.Size;
         Size workAreaSize = GetBoxSize(defaultWorkAreaSize, message);

         // Get the width needed by the buttons in the flowLayoutPanel
         Int32 width;
         Padding paddingLabel = flowLayoutPanel1.Padding;
         // The width the button row needs starts from the panel padding, then adds button widths
         // and margins.
         width = paddingLabel.Horizontal;

         Int32 buttonIndex = 0;
         foreach (Control button in this.Buttons)
         {
            if (buttonIndex == 0)
            {
               width += button.Margin.Right;
            }
            // Width of buttons
            width += button.Width;
            // Left/Right margins
            width += button.Margin.Horizontal + button.Margin.Left;
         }
         // Get the original size of current message box size
         Size originalSize = labelDummy.Size;
         // labelDummy stays invisible. ElredorMessageBoxForm_Paint draws the message into its bounds.
         labelDummy.Text = message;
         Size newSize = workAreaSize;
         newSize.Width += labelDummy.Margin.Horizontal;
         newSize.Height += labelDummy.Margin.Vertical;
         // The difference between the measured text size (plus label margins) and the label's
         // current size. Growing ClientSize by it lets the Resize handler give labelDummy exactly
         // that size.
         Size diff = newSize - originalSize;

         ClientSize += diff;
         // get the checkbox right boundary
         Int32 checkBoxWidth = 0;
         // a few px wont hurt around checkbox
         checkBoxWidth = checkBox1.Left + checkBox1.Width + checkBox1.Margin.Right;
         // measure title
#pragma warning disable CSE0007
         Size titleSize = TextRenderer.MeasureText(this.Text, this.Font, this.MaximumSize,
              TextFormatFlags.SingleLine);
#pragma warning restore CSE0007
         // The form must be at least as wide as the title text, measured on a single line.
         int titlePseodoWidth = titleSize.Width;

         //return biggest width by comparing buttons,lable,checkbox,title
         ClientSize = new Size(Math.Max(Math.Max(Math.Max(width, ClientSize.Width), checkBoxWidth),
            titlePseodoWidth),
            ClientSize.Height + ExtraVerticalSpaceForCheckbox);

         // Wrap the buttons to more rows if they don't fit in the window width
         int rowCount = 1;         
         // If the button row is wider than the form, wrapping is switched on. The row count is
         // width divided by form width, rounded up. For example, 900/400 gives 3 rows and adds two
         // button heights plus their bottom margins.
         if (width > this.Width)
         {
            flowLayoutPanel1.AutoSize = false;
            flowLayoutPanel1.WrapContents = true;
            int extraHeight = 0;
            rowCount = (Int32)Math.Ceiling((Double)width / this.Width);
            if (rowCount > 1)
            {
               extraHeight = (Buttons[0].Height + Buttons[0].Margin.Bottom) * (rowCount - 1);
            }
            this.Height += extraHeight;
            panel1.Height += extraHeight;
            // The checkbox is moved back above the taller button panel.
            checkBox1.Top = panel1.Top - checkBox1.Height - checkBox1.Margin.Bottom;

         }
         // CenterButtonsOnXP is applied only to a single row.
         if (rowCount == 1)
         {
            this.CenterButtonsOnXP();
         }
      }

      private Int32 ExtraVerticalSpaceForCheckbox
      {
         get
         {
            // Extra room is added only when a checkbox caption was set, and then only before major
            // version 6 or with theming. It is twice the checkbox's vertical margin: with default
            // 3 px margins, 12 px.
            if (!String.IsNullOrEmpty(this.checkBox1.Text))
            {
               if (Environment.OSVersion.Version.Major < 6 || ElredorMessageBox.UseTheming)
               {
                  return this.checkBox1.Margin.Vertical * 2;
               }
            }
            return 0;
         }
      }

      private void DisableCloseButton(Form form)
      {
         // Any failure here, for example when user32 is not available, is swallowed, and the close
         // box simply stays enabled.
         try
         {
            // Get the system menu.
            IntPtr hSystemMenu = GetSystemMenu(form.Handle, false);
            // Disable the close button's menu item.
            EnableMenuItem(hSystemMenu, SC_CLOSE, MF_BYCOMMAND | MF_GRAYED);
         }
         catch (Exception)
         { }
      }

      /// <summary>
      /// Tries wrapping the message at widening widths and returns the first measured size whose
      /// height fits the work area. If none fits, it returns the whole work area.
      /// </summary>
      private Size GetBoxSize(Size workAreaSize, string message)
      {
         Int32 baseLine;
         try
         {
            // The low word is the horizontal dialog base unit in pixels.
            baseLine = GetDialogBaseUnits() & 0xFFFF;
            GetDialogBaseUnits();
         }
         catch (Exception)
         {
            // A host without user32 (Mono on Linux): 8, the base unit of the default dialog font.
            baseLine = 8;
         }

         // format it for the default size, if it's greater try wider portions of the work area
         Int32 desiredSize = 227 * baseLine / 4;
         // The wider tries are 62.5%, 75% and 87.5% of the work area. On a 1920 px wide area that
         // gives 1200, 1440 and 1680 px.
         Int32 width62 = (int)(workAreaSize.Width * 0.625);
         Int32 width75 = (int)(workAreaSize.Width * 0.75);
         Int32 width87 = (int)(workAreaSize.Width * 0.875);
         Size size = workAreaSize;
         TextFormatFlags sizeFlags = TextFormatFlags.WordBreak | TextFormatFlags.NoPadding;
#pragma warning disable CSE0007
         size = TextRenderer.MeasureText(message, this.Font, new Size(desiredSize, workAreaSize.Height), sizeFlags);
         if (size.Height <= workAreaSize.Height)
         {
            return size;
         }
         size = TextRenderer.MeasureText(message, this.Font, new Size(width62, workAreaSize.Height), sizeFlags);
         if (size.Height <= workAreaSize.Height)
         {
            return size;
         }
         size = TextRenderer.MeasureText(message, this.Font, new Size(width75, workAreaSize.Height), sizeFlags);
         if (size.Height <= workAreaSize.Height)
         {
            return size;
         }
         size = TextRenderer.MeasureText(message, this.Font, new Size(width87, workAreaSize.Height), sizeFlags);
         if (size.Height <= workAreaSize.Height)
         {
            return size;
         }
#pragma warning restore CSE0007

         return workAreaSize;
      }

      private void InitializeTimeout(Int32 timeout)
      {
         // A countdown needs a button to press when it ends, so a timeout without an accept button
         // is ignored. A timeout of zero or less means none.
         if (timeout > 0 && this.AcceptButton != null)
         {
            Timer timer = new Timer();
            // Interval 1 makes the first tick, and the first label update, come at once. Tag
            // carries the remaining milliseconds.
            timer.Interval = 1;
            timer.Tick += new EventHandler(this.timer_Tick);
            timer.Tag = timeout * 1000;
            if (timeoutTimer != null)
            {
               // Any running countdown is stopped and disposed before the new one replaces it.
               this.KillTimer();
            }
            this.timeoutTimer = timer;
            timer.Start();
         }
      }

      /// <summary>
      /// Each tick shows the remaining whole seconds on the accept button, then counts down one
      /// interval. For a 5 s timeout the label reads 5, 4, 3, 2, 1, 0, and the button is pressed on
      /// the tick that shows 0.
      /// </summary>
      private void timer_Tick(object sender, EventArgs e)
      {
         Timer timer = sender as Timer;
         Int32 millisec = (Int32)timer.Tag;
         if (timer.Interval == 1)
         {               // the first tick comes right away, after that tick every second
            // Set before the division below, so the first tick shows 5000/1000 = 5 and not
            // milliseconds.
            timer.Interval = 1000;
         }
         string s = (millisec / timer.Interval).ToString();
         this.UpdateTimerLabel(s);
         if (millisec <= 0)
         {
            this.KillTimer();
            // Presses the default button as if the user had clicked it.
            AcceptButton.PerformClick();
         }
         millisec -= timer.Interval;
         timer.Tag = millisec;
      }

      private void KillTimer()
      {
         if (timeoutTimer != null)
         {
            timeoutTimer.Stop();
            // Unhooks the handler, stops and disposes the timer. The null field then lets later
            // calls and InitializeTimeout tell that no countdown runs.
            timeoutTimer.Tick -= new EventHandler(timer_Tick);
            timeoutTimer.Dispose();
            timeoutTimer = null;
         }
      }

      private void UpdateTimerLabel(String s)
      {
         // The button's Tag caches its original caption on first use. An empty string restores it,
         // and any other value is appended in parentheses, as in "OK (5)".
         Control c = AcceptButton as Control;
         if (c.Tag == null)
         {
            c.Tag = c.Text;
         }
         if (string.IsNullOrEmpty(s))
         {
            c.Text = c.Tag as string;
         }
         else
         {
            c.Text = (c.Tag as string) + " (" + s + ")";
         }
      }


      protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
      {
         // Any command key stops the countdown and restores the accept button's caption.
         bool retVal = base.ProcessCmdKey(ref msg, keyData);
         // Any ProcessCmdKey event will cancel our timer event
         if (this.timeoutTimer != null)
         {
            this.KillTimer();
            this.UpdateTimerLabel(string.Empty);
         }
         // Keys.RButton | Keys.ShiftKey is key code 18 (Keys.Menu). Combined with Alt, it is
         // reported as handled here, so it is not processed further.
         if (keyData == (Keys.RButton | Keys.ShiftKey | Keys.Alt))
         {
            return true;
         }
         return retVal;
      }

      private void ElredorMessageBoxForm_Paint(object sender, PaintEventArgs e)
      {
         // labelDummy is hidden, but its bounds are the area that SetSize sized for the text.
         Rectangle measuredLabelRect = labelDummy.Bounds;
#pragma warning disable CSE0007
         TextRenderer.DrawText(e.Graphics, this.message, this.Font, measuredLabelRect, SystemColors.WindowText, this.flags);
#pragma warning restore CSE0007
      }

      /// <summary>
      /// Records the right and bottom gaps from labelDummy to the client edges, except while the
      /// Resize handler itself is resizing it.
      /// </summary>
      private void labelDummy_Placed(object sender, EventArgs e)
      {
         if (!anchoringLabelDummy)
         {
            labelDummyGap = ClientSize - new Size(labelDummy.Right, labelDummy.Bottom);
         }
      }

      private void ElredorMessageBoxForm_Resize(object sender, EventArgs e)
      {
         anchoringLabelDummy = true;
         // Keeps the recorded gaps and clamps at zero. For example, a client width of 500 with a
         // 12 px gap and Left 59 gives a width of 429.
         labelDummy.Size = new Size(Math.Max(0, ClientSize.Width - labelDummyGap.Width - labelDummy.Left),
            Math.Max(0, ClientSize.Height - labelDummyGap.Height - labelDummy.Top));
         anchoringLabelDummy = false;
      }

      private void ElredorMessageBoxForm_FormClosing(object sender, FormClosingEventArgs e)
      {
         // Refuses a close that would report Cancel when there is no cancel button and no custom
         // result. This is what makes the grayed close box and Alt+F4 ineffective for Yes/No,
         // Abort/Retry/Ignore and custom boxes without a cancel caption.
         if (this.customDialogResult == -1 && this.DialogResult == DialogResult.Cancel && CancelButton == null)
         {
            e.Cancel = true;
         }
      }

      private void customButtonClicked_Click(object sender, EventArgs e)
      {
         // Turns the tab index back into the caption index. With 3 buttons, the middle one has
         // TabIndex 98, and 98-99+3-1 = 1.
         customDialogResult = (sender as Control).TabIndex - (checkBox1.TabIndex - 1) + Buttons.Count - 1;
         // Custom buttons carry DialogResult.None.
         DialogResult = (sender as IButtonControl).DialogResult;
         Close();
      }

      /// <summary>
      /// Gets the DialogResult of the custom button pushed (0,1,2..etc)
      /// </summary>
      public Int32 CustomDialogResult
      {
         // -1 when no custom button was chosen and no cancel caption was given.
         get { return this.customDialogResult; }
      }

      /// <summary>
      /// Sets/gets bool value indicating message box buttons checkbox
      /// </summary>
      public bool Checked
      {
         // Reads and writes the optional checkbox, which stays hidden unless a checkbox caption
         // was given.
         get { return checkBox1.Checked; }
         set { checkBox1.Checked = value; }
      }

      protected override void OnKeyDown(KeyEventArgs e)
      {
         // KeyPreview lets the form see Ctrl+C before the focused button does. It copies the
         // title, the current message (with details if shown) and the visible captions, with "&"
         // removed. The captions are listed from the last control to the first, which is left to
         // right on screen.
         if (e.Control && e.KeyCode == Keys.C)
         {
            StringBuilder sb = new StringBuilder();
            sb.Append("---------------------------" + Environment.NewLine);
            sb.Append(Text + Environment.NewLine);
            sb.Append("---------------------------" + Environment.NewLine);
            sb.Append(message + Environment.NewLine);
            sb.Append("---------------------------" + Environment.NewLine);
            for (var i = flowLayoutPanel1.Controls.Count - 1; i >= 0; i--)
            {
               if (flowLayoutPanel1.Controls[i].Visible)
               {
                  sb.Append("[" + flowLayoutPanel1.Controls[i].Text.Replace("&", "") + "]" + "\t");
               }
            }
            sb.Append(Environment.NewLine + "---------------------------" + Environment.NewLine);
            Clipboard.SetText(sb.ToString());
         }
         base.OnKeyDown(e);
      }

      protected override void OnShown(EventArgs e)
      {
         base.OnShown(e);
         // When the system's snap-to-default-button setting is on, the cursor is placed on the
         // center of the default button. This is done only if that button is in the button panel.
         if (SystemInformation.IsSnapToDefaultEnabled)
         {
            if (AcceptButton != null && AcceptButton is Control)
            {
               Control c = AcceptButton as Control;
               if (c.Parent == flowLayoutPanel1)
               {
                  Point p = new Point(c.Left + c.Width / 2, c.Top + c.Height / 2);
                  // The point is computed in the panel's coordinates, so it is converted through
                  // the panel and not the form.
                  Point sp = c.Parent.PointToScreen(p);
                  Cursor.Position = sp;
               }
            }
         }
      }

      private void pbTitle_Paint(object sender, PaintEventArgs e)
      {
         // The band is filled only at run time and only with theming, because the non-themed
         // layout hides it.
         if (DesignMode || !ElredorMessageBox.UseTheming)
         {
            return;
         }
         using (Brush b = new SolidBrush(ElredorMessageBox.BackgroundColor))
         {
            e.Graphics.FillRectangle(b, pbTitle.ClientRectangle);
         }
      }

      #region Dispose

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #endregion

      #region Windows Form Designer generated code

      /// <summary>
      /// Designer layout. The title band is docked at the top and is 70 px high. The button strip
      /// is docked at the bottom and holds the hidden details link and a right-to-left,
      /// non-wrapping flow panel. The message label is hidden and anchored on all sides. The form
      /// is a fixed dialog with key preview, centered on screen, with no taskbar entry and no
      /// maximize or minimize box.
      /// </summary>
      private void InitializeComponent()
      {
         this.pictureBox1 = new PictureBox();
         this.panel1 = new Panel();
         this.linkLabelMessageDetails = new LinkLabel();
         this.flowLayoutPanel1 = new FlowLayoutPanel();
         this.checkBox1 = new CheckBox();
         this.labelDummy = new Label();
         this.panelTitleShadowLine = new Panel();
         this.labelTitle = new Label();
         this.pictureBox2 = new PictureBox();
         this.pbTitle = new PictureBox();
         ((ISupportInitialize)(this.pictureBox1)).BeginInit();
         this.panel1.SuspendLayout();
         ((ISupportInitialize)(this.pictureBox2)).BeginInit();
         ((ISupportInitialize)(this.pbTitle)).BeginInit();
         this.pbTitle.SuspendLayout();
         this.SuspendLayout();
         // 
         // pictureBox1
         // 
         this.pictureBox1.Location = new Point(21, 86);
         this.pictureBox1.Name = "pictureBox1";
         this.pictureBox1.Size = new Size(32, 32);
         this.pictureBox1.TabIndex = 0;
         this.pictureBox1.TabStop = false;
         // 
         // panel1
         // 
         this.panel1.BackColor = SystemColors.Control;
         this.panel1.Controls.Add(this.linkLabelMessageDetails);
         this.panel1.Controls.Add(this.flowLayoutPanel1);
         this.panel1.Dock = DockStyle.Bottom;
         this.panel1.Location = new Point(0, 149);
         this.panel1.Name = "panel1";
         this.panel1.Size = new Size(394, 40);
         this.panel1.TabIndex = 2;
         // 
         // linkLabelMessageDetails
         // 
         this.linkLabelMessageDetails.AutoSize = true;
         this.linkLabelMessageDetails.Location = new Point(10, 10);
         this.linkLabelMessageDetails.Name = "linkLabelMessageDetails";
         this.linkLabelMessageDetails.TabIndex = 0;
         this.linkLabelMessageDetails.TabStop = true;
         this.linkLabelMessageDetails.Text = "Show details";
         this.linkLabelMessageDetails.Visible = false;
         // 
         // flowLayoutPanel1
         // 
         this.flowLayoutPanel1.AutoSize = true;
         this.flowLayoutPanel1.Dock = DockStyle.Fill;
         this.flowLayoutPanel1.FlowDirection = FlowDirection.RightToLeft;
         this.flowLayoutPanel1.Location = new Point(0, 0);
         this.flowLayoutPanel1.Name = "flowLayoutPanel1";
         this.flowLayoutPanel1.Padding = new Padding(5);
         this.flowLayoutPanel1.Size = new Size(394, 40);
         this.flowLayoutPanel1.TabIndex = 0;
         this.flowLayoutPanel1.WrapContents = false;
         // 
         // checkBox1
         // 
         this.checkBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
         this.checkBox1.AutoSize = true;
         this.checkBox1.Location = new Point(21, 199);
         this.checkBox1.Name = "checkBox1";
         this.checkBox1.Size = new Size(15, 14);
         this.checkBox1.TabIndex = 1000;
         this.checkBox1.UseVisualStyleBackColor = true;
         this.checkBox1.Visible = false;
         // 
         // labelDummy
         // 
         this.labelDummy.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         this.labelDummy.Location = new Point(59, 93);
         this.labelDummy.Name = "labelDummy";
         this.labelDummy.Size = new Size(323, 25);
         this.labelDummy.TabIndex = 9999;
         this.labelDummy.UseCompatibleTextRendering = true;
         this.labelDummy.Visible = false;
         // 
         // panelTitleShadowLine
         // 
         this.panelTitleShadowLine.BackColor = Color.FromArgb(200, 200, 200);
         this.panelTitleShadowLine.Dock = DockStyle.Bottom;
         this.panelTitleShadowLine.Location = new Point(0, 69);
         this.panelTitleShadowLine.Name = "panelTitleShadowLine";
         this.panelTitleShadowLine.Size = new Size(394, 1);
         this.panelTitleShadowLine.TabIndex = 4;
         // 
         // labelTitle
         // 
         this.labelTitle.AutoSize = true;
         this.labelTitle.BackColor = Color.Transparent;
         this.labelTitle.Font = new Font("Franklin Gothic Demi Cond", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         this.labelTitle.Location = new Point(12, 24);
         this.labelTitle.Name = "labelTitle";
         this.labelTitle.Size = new Size(0, 30);
         this.labelTitle.TabIndex = 0;
         // 
         // pictureBox2
         // 
         this.pictureBox2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         this.pictureBox2.BackColor = Color.Transparent;
         this.pictureBox2.Location = new Point(334, 10);
         this.pictureBox2.Name = "pictureBox2";
         this.pictureBox2.Size = new Size(48, 48);
         this.pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
         this.pictureBox2.TabIndex = 1;
         this.pictureBox2.TabStop = false;
         // 
         // pbTitle
         // 
         this.pbTitle.Controls.Add(this.pictureBox2);
         this.pbTitle.Controls.Add(this.labelTitle);
         this.pbTitle.Controls.Add(this.panelTitleShadowLine);
         this.pbTitle.Dock = DockStyle.Top;
         this.pbTitle.Location = new Point(0, 0);
         this.pbTitle.Name = "pbTitle";
         this.pbTitle.Size = new Size(394, 70);
         this.pbTitle.TabIndex = 10000;
         this.pbTitle.TabStop = false;
         this.pbTitle.Paint += new PaintEventHandler(this.pbTitle_Paint);
         // 
         // ElredorMessageBoxForm
         // 
         this.AutoScaleDimensions = new SizeF(96F, 96F);
         this.AutoScaleMode = AutoScaleMode.Dpi;
         this.ClientSize = new Size(394, 189);
         this.Controls.Add(this.pbTitle);
         this.Controls.Add(this.labelDummy);
         this.Controls.Add(this.checkBox1);
         this.Controls.Add(this.panel1);
         this.Controls.Add(this.pictureBox1);
         this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         this.FormBorderStyle = FormBorderStyle.FixedDialog;
         this.KeyPreview = true;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.MinimumSize = new Size(400, 210);
         this.Name = "ElredorMessageBoxForm";
         this.ShowIcon = false;
         this.ShowInTaskbar = false;
         this.StartPosition = FormStartPosition.CenterScreen;
         this.FormClosing += new FormClosingEventHandler(this.ElredorMessageBoxForm_FormClosing);
         this.Paint += new PaintEventHandler(this.ElredorMessageBoxForm_Paint);
         ((ISupportInitialize)(this.pictureBox1)).EndInit();
         this.panel1.ResumeLayout(false);
         this.panel1.PerformLayout();
         ((ISupportInitialize)(this.pictureBox2)).EndInit();
         ((ISupportInitialize)(this.pbTitle)).EndInit();
         this.pbTitle.ResumeLayout(false);
         this.pbTitle.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion
   }
}
