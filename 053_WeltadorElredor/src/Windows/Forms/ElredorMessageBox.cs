using Weltador.Elredor.Core.Properties;
using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// Displays a message box that can contain text, buttons, and symbols that inform and instruct the user. You cannot create a MessageBox using the constructor. 
   /// To display a message box, call the <see cref="Show(string)"/> or <see cref="Show(String, String, MessageBoxButtons, MessageBoxIcon)"/> static methods. These methods
   /// display a modal message box, which must be closed by the user before the application continues. 
   /// </summary>
   public abstract class ElredorMessageBox
   {
      /// <summary>
      /// This constructor is protected and generally should not be called. To display a message box, call the static Show method. 
      /// </summary>
      protected ElredorMessageBox()
      {
      }


      #region Public members

      /// <summary>
      /// These are static, so the values are shared by every dialog in the process. They are hidden
      /// from the designer and from IntelliSense.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      [Browsable(false)]
      public static bool UseTheming
      { get { return useTheming; } set { useTheming = value; } }

      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public static Color BackgroundColor
      { get { return backgroundColor; } set { backgroundColor = value; } }

      [EditorBrowsable(EditorBrowsableState.Never)]
      [Browsable(false)]
      public static Color ForegroundColor
      { get { return foregroundColor; } set { foregroundColor = value; } }

      /// <summary>
      /// Displays a message window that has a message and returns a result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <returns>One of the System.Windows.Forms.DialogResult values.</returns>
      public static DialogResult Show(string message, IWin32Window owner = null)
      {
         // With no title given, this overload uses an empty title. The overloads that take buttons
         // and an icon without a title use the application-name resource instead.
         return Show(message, string.Empty, owner);
      }

      /// <summary>
      /// Displays a message window that has a message and title and returns a result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="title">The text to display in the title bar of the message box.</param>
      /// <returns>One of the System.Windows.Forms.DialogResult values.</returns>
      public static DialogResult Show(string message, string title, IWin32Window owner = null)
      {
         // Defaults to a single OK button.
         return Show(message, title, MessageBoxButtons.OK, owner);
      }

      /// <summary>
      /// Displays a message window that has a message, title, and buttons and returns a result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="title">The text to display in the title bar of the message box.</param>
      /// <param name="buttons">One of the System.Windows.Forms.MessageBoxButtons values that specifies which buttons to display in the message box.</param>
      /// <returns>One of the System.Windows.Forms.DialogResult values.</returns>
      public static DialogResult Show(string message, string title, MessageBoxButtons buttons, IWin32Window owner = null)
      {
         // Defaults to no icon.
         return Show(message, title, buttons, MessageBoxIcon.None, owner);
      }

      /// <summary>
      /// Displays a message window that has a message, title, and buttons and returns a result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="buttons">One of the System.Windows.Forms.MessageBoxButtons values that specifies which buttons to display in the message box.</param>
      /// <returns>One of the System.Windows.Forms.DialogResult values.</returns>
      public static DialogResult Show(string message, MessageBoxButtons buttons, IWin32Window owner = null)
      {
         // With no title, the chain continues to the overload that uses the application-name
         // resource as the title.
         return Show(message, buttons, MessageBoxIcon.None, owner);
      }

      /// <summary>
      /// Displays a message window that has a message, title, buttons, and icon and returns a result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="title">The text to display in the title bar of the message box.</param>
      /// <param name="buttons">One of the System.Windows.Forms.MessageBoxButtons values that specifies which buttons to display in the message box.</param>
      /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
      /// <returns>One of the System.Windows.Forms.DialogResult values.</returns>
      public static DialogResult Show(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon, IWin32Window owner = null)
      {
         // Button1 is the default button when the caller does not choose one.
         return Show(message, title, buttons, icon, MessageBoxDefaultButton.Button1, owner);
      }

      /// <summary>
      /// Displays a message window that has a message, title, buttons, and icon and returns a result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="buttons">One of the System.Windows.Forms.MessageBoxButtons values that specifies which buttons to display in the message box.</param>
      /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
      /// <returns>One of the System.Windows.Forms.DialogResult values.</returns>
      public static DialogResult Show(string message, MessageBoxButtons buttons, MessageBoxIcon icon, IWin32Window owner = null)
      {
         // Button1 is the default; the title comes from the application-name resource further down
         // the chain.
         return Show(message, buttons, icon, MessageBoxDefaultButton.Button1, owner);
      }

      /// <summary>
      /// Displays a message window that has a message, title, buttons, icon, and default button and returns a result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="title">The text to display in the title bar of the message box.</param>
      /// <param name="buttons">One of the System.Windows.Forms.MessageBoxButtons values that specifies which buttons to display in the message box.</param>
      /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
      /// <param name="defaultButton">One of the System.Windows.Forms.MessageBoxDefaultButton values that specifies the default button for the message box.</param>
      /// <returns>One of the System.Windows.Forms.DialogResult values.</returns>
      public static DialogResult Show(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, IWin32Window owner = null)
      {
         bool checkedValue = false;
         // Passing null as the checkbox message hides the checkbox. The local checkedValue exists
         // only to satisfy the ref parameter, and its result is discarded.
         return Show(message, title, buttons, icon, defaultButton, null, ref checkedValue, owner);
      }

      public static DialogResult Show(String message, String title, MessageBoxButtons buttons,
                                      MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, int timeout, IWin32Window owner = null)
      {
         // checkedValue is a throwaway for the ref parameter. The checkbox is hidden because its
         // message is null.
         bool checkedValue = false;

         return Show(message,
                     title,
                     buttons,
                     icon,
                     defaultButton,
                     null,
                     ref checkedValue,
                     timeout, owner);
      }

      /// <summary>
      /// Displays a message window that has a message, title, buttons, icon, and default button and returns a result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="buttons">One of the System.Windows.Forms.MessageBoxButtons values that specifies which buttons to display in the message box.</param>
      /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
      /// <param name="defaultButton">One of the System.Windows.Forms.MessageBoxDefaultButton values that specifies the default button for the message box.</param>
      /// <returns>One of the System.Windows.Forms.DialogResult values.</returns>
      public static DialogResult Show(string message, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, IWin32Window owner = null)
      {
         // Dummy ref target; the checkbox stays hidden.
         bool checkedValue = false;
         return Show(message, buttons, icon, defaultButton, null, ref checkedValue, owner);
      }


      /// <summary>
      /// Displays a message window that has a message, title, buttons, icon, and default button and returns a result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="buttons">One of the System.Windows.Forms.MessageBoxButtons values that specifies which buttons to display in the message box.</param>
      /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
      /// <param name="defaultButton">One of the System.Windows.Forms.MessageBoxDefaultButton values that specifies the default button for the message box.</param>
      /// <returns>One of the System.Windows.Forms.DialogResult values.</returns>
      public static DialogResult Show(IWin32Window owner, string message, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
      {
         // Dummy ref target for the owner-first overload.
         bool checkedValue = false;
         // This overload always uses the application-name resource as the title, no checkbox and
         // timeout 0, and takes the owner-first path with no thread-window fallback.
         return Show(owner, message, Resources.WELTADORApplication, buttons, icon, defaultButton, null, ref checkedValue, 0);
      }

      public static DialogResult Show(string message, MessageBoxButtons buttons, MessageBoxIcon icon,
                                      MessageBoxDefaultButton defaultButton, int timeout, IWin32Window owner = null)
      {
         // Dummy ref target; the checkbox stays hidden and the timeout is passed on.
         bool checkedValue = false;
         return Show(message,
                     buttons,
                     icon,
                     defaultButton,
                     null,
                     ref checkedValue,
                     timeout, owner);
      }

      /// <summary>
      /// Displays a message window that has a message, title, buttons, icon, and default button and returns a result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="title">The text to display in the title bar of the message box.</param>
      /// <param name="buttons">One of the System.Windows.Forms.MessageBoxButtons values that specifies which buttons to display in the message box.</param>
      /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
      /// <param name="defaultButton">One of the System.Windows.Forms.MessageBoxDefaultButton values that specifies the default button for the message box.</param>
      /// <param name="checkBoxMessage">A non-empty string shows the checkbox with the given message; set it to null or empty to hide the checkbox.</param>
      /// <param name="checkedValue">Default value of the check box if it is shown and the initial state of the check box when the message box is opened; on output receives
      /// the value of checkbox on closing it.</param>
      /// <returns>One of the System.Windows.Forms.DialogResult values.</returns>
      public static DialogResult Show(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton,
                                      string checkBoxMessage, ref bool checkedValue, IWin32Window owner = null)
      {
         // Timeout 0 is what every overload without a timeout parameter passes down to the form.
         return Show(message, title, buttons, icon, defaultButton, checkBoxMessage, ref checkedValue, 0, owner);
      }

      /// <summary>
      /// Displays a message window that has a message, title, buttons, icon, and default button and returns a result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="buttons">One of the System.Windows.Forms.MessageBoxButtons values that specifies which buttons to display in the message box.</param>
      /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
      /// <param name="defaultButton">One of the System.Windows.Forms.MessageBoxDefaultButton values that specifies the default button for the message box.</param>
      /// <param name="checkBoxMessage">A non-empty string shows the checkbox with the given message; set it to null or empty to hide the checkbox.</param>
      /// <param name="checkedValue">Default value of the check box if it is shown and the initial state of the check box when the message box is opened; on output receives
      /// the value of checkbox on closing it.</param>
      /// <returns>One of the System.Windows.Forms.DialogResult values.</returns>
      public static DialogResult Show(string message, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, string checkBoxMessage, ref bool checkedValue, IWin32Window owner = null)
      {
         // With no title given, the application-name resource is used as the title.
         return Show(message, Resources.WELTADORApplication, buttons, icon, defaultButton, checkBoxMessage, ref checkedValue, owner);
      }

      public static DialogResult Show(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon,
                                      MessageBoxDefaultButton defaultButton, string checkBoxMessage, ref bool checkedValue,
                                      int timeout, IWin32Window owner = null)
      {
         // Every overload without an explicit owner that uses standard buttons and a
         // MessageBoxIcon ends here. The owner is not passed to the form; it is used only by
         // ShowDialog.
         ElredorMessageBoxForm ElredorMessageBoxForm = new ElredorMessageBoxForm(message,
                                                           title,
                                                           buttons,
                                                           icon,
                                                           defaultButton,
                                                           checkBoxMessage,
                                                           timeout);

         // The initial checkbox state is set before ShowDialog so the dialog opens with the
         // caller's value. It is read back afterward whatever button closed the dialog.
         ElredorMessageBoxForm.Checked = checkedValue;

         // When owner is null, the window found on the current thread becomes the owner. If none
         // is found, ShowDialog(null) shows the dialog with no owner.
         DialogResult result = ElredorMessageBoxForm.ShowDialog(owner ?? GetExplorerFromCurrentThread());

         // Assign value back to the output variable (do it even if the user clicked ok button)
         checkedValue = ElredorMessageBoxForm.Checked;

         return result;
      }

      /// <summary>
      /// Displays a message window that has a message, title, buttons, icon, and default button and returns a result.
      /// </summary>
      /// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window and represents the top-level window that will own the modal dialog box.</param>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="title">The text to display in the title bar of the message box.</param>
      /// <param name="buttons">One of the System.Windows.Forms.MessageBoxButtons values that specifies which buttons to display in the message box.</param>
      /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
      /// <param name="defaultButton">One of the System.Windows.Forms.MessageBoxDefaultButton values that specifies the default button for the message box.</param>
      /// <param name="checkBoxMessage">A non-empty string shows the checkbox with the given message; set it to null or empty to hide the checkbox.</param>
      /// <param name="checkedValue">Default value of the check box if it is shown and the initial state of the check box when the message box is opened; on output receives
      /// the value of checkbox on closing it.</param>
      /// <returns>One of the System.Windows.Forms.DialogResult values.</returns>
      public static DialogResult Show(IWin32Window owner, string message, string title, MessageBoxButtons buttons,
                                      MessageBoxIcon icon, MessageBoxDefaultButton defaultButton,
                                      string checkBoxMessage, ref bool checkedValue, int timeout)
      {
         ElredorMessageBoxForm ElredorMessageBoxForm = new ElredorMessageBoxForm(owner, message, title, buttons, icon, defaultButton, checkBoxMessage, timeout);

         // Set before showing so the dialog opens with the caller's checkbox state.
         ElredorMessageBoxForm.Checked = checkedValue;

         // Unlike the other overloads, a null owner is passed straight through and the thread
         // window is never looked up. The owner also goes to the form constructor.
         DialogResult result = ElredorMessageBoxForm.ShowDialog(owner);

         // Assign value back to the output variable (do it even if the user clicked ok button)
         checkedValue = ElredorMessageBoxForm.Checked;

         return result;
      }

      /// <summary>
      /// Displays a message window that has a message, title, buttons, icon, and default button and returns a result.
      /// </summary>
      /// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window and represents the top-level window that will own the modal dialog box.</param>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="buttons">One of the System.Windows.Forms.MessageBoxButtons values that specifies which buttons to display in the message box.</param>
      /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
      /// <param name="defaultButton">One of the System.Windows.Forms.MessageBoxDefaultButton values that specifies the default button for the message box.</param>
      /// <param name="checkBoxMessage">A non-empty string shows the checkbox with the given message; set it to null or empty to hide the checkbox.</param>
      /// <param name="checkedValue">Default value of the check box if it is shown and the initial state of the check box when the message box is opened; on output receives
      /// the value of checkbox on closing it.</param>
      /// <returns>One of the System.Windows.Forms.DialogResult values.</returns>
      public static DialogResult Show(string message, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton,
                                      string checkBoxMessage, ref bool checkedValue, int timeout, IWin32Window owner)
      {
         // The owner has no default in this overload. It still routes through the path that falls
         // back to the thread window when owner is null.
         return Show(message, Resources.WELTADORApplication, buttons, icon, defaultButton, checkBoxMessage, ref checkedValue, timeout, owner);
      }

      /// <summary>
      /// Displays a message window that has a message, title, custom buttons, custom icon and custom default result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="title">The text to display in the title bar of the message box.</param>
      /// <param name="customButtons">One or more strings that specifies custom-captions to set as button names in the message box.</param>
      /// <returns>Index of the button clicked or -1 if the Esc key is used to close the window (cancellation).</returns>
      public static int Show(string message, string title, string[] customButtons, IWin32Window owner)
      {
         // Owner has no default in this overload, unlike its siblings; the icon defaults to none.
         return Show(message, title, customButtons, MessageBoxIcon.None, owner);
      }

      /// <summary>
      /// Displays a message window that has a message, title, custom buttons, custom icon and custom default result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="customButtons">One or more strings that specifies custom-captions to set as button names in the message box.</param>
      /// <returns>Index of the button clicked or -1 if the Esc key is used to close the window (cancellation).</returns>
      public static int Show(string message, string[] customButtons, IWin32Window owner = null)
      {
         return Show(message, customButtons, MessageBoxIcon.None, owner);
      }

      /// <summary>
      /// Displays a message window that has a message, title, custom buttons, custom icon and custom default result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="title">The text to display in the title bar of the message box.</param>
      /// <param name="customButtons">One or more strings that specifies custom-captions to set as button names in the message box.</param>
      /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
      /// <returns>Index of the button clicked or -1 if the Esc key is used to close the window (cancellation).</returns>
      public static int Show(string message, string title, string[] customButtons, MessageBoxIcon icon, IWin32Window owner = null)
      {
         // Index 0, the first caption, is the default button.
         return Show(message, title, customButtons, icon, 0, owner);
      }

      /// <summary>
      /// Displays a message window that has a message, title, custom buttons, custom icon and custom default result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="customButtons">One or more strings that specifies custom-captions to set as button names in the message box.</param>
      /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
      /// <returns>Index of the button clicked or -1 if the Esc key is used to close the window (cancellation).</returns>
      public static int Show(string message, string[] customButtons, MessageBoxIcon icon, IWin32Window owner = null)
      {
         // Index 0, the first caption, is the default button.
         return Show(message, customButtons, icon, 0, owner);
      }

      /// <summary>
      /// Displays a message window that has a message, title, custom buttons, custom icon and custom default result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="title">The text to display in the title bar of the message box.</param>
      /// <param name="customButtons">One or more strings that specifies custom-captions to set as button names in the message box.</param>
      /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
      /// <param name="defaultButton">Index of the default result for the message box.</param>
      /// <returns>Index of the button clicked or -1 if the Esc key is used to close the window (cancellation).</returns>
      public static int Show(string message, string title, string[] customButtons, MessageBoxIcon icon, int defaultButton, IWin32Window owner = null)
      {
         // cancelButton -1 is passed when no cancel button is given; per the docs, Esc then
         // returns -1.
         return Show(message, title, customButtons, icon, defaultButton, -1, owner);
      }

      /// <summary>
      /// Displays a message window that has a message, title, custom buttons, custom icon and custom default result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="customButtons">One or more strings that specifies custom-captions to set as button names in the message box.</param>
      /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
      /// <param name="defaultButton">Index of the default result for the message box.</param>
      /// <returns>Index of the button clicked or -1 if the Esc key is used to close the window (cancellation).</returns>
      public static int Show(string message, string[] customButtons, MessageBoxIcon icon, int defaultButton, IWin32Window owner = null)
      {
         // With no cancel index given, -1 is passed.
         return Show(message, customButtons, icon, defaultButton, -1, owner);
      }

      /// <summary>
      /// Displays a message window that has a message, title, custom buttons, custom icon and custom default result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="title">The text to display in the title bar of the message box.</param>
      /// <param name="customButtons">One or more strings that specifies custom-captions to set as button names in the message box.</param>
      /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
      /// <param name="defaultButton">Index of the default result for the message box.</param>
      /// <param name="cancelButton">Index of the cancel-result (Esc returns it) for the message box.</param>
      /// <returns>Index of the button clicked or -1 if the Esc key is used to close the window (cancellation).</returns>
      public static int Show(string message, string title, string[] customButtons, MessageBoxIcon icon, int defaultButton, int cancelButton, IWin32Window owner = null)
      {
         bool checkedValue = false;
         // The checkbox is hidden because its message is null; checkedValue is only a ref
         // placeholder.
         return Show(message, title, customButtons, icon, defaultButton, cancelButton, null, ref checkedValue, owner);
      }

      /// <summary>
      /// Displays a message window that has a message, title, custom buttons, custom icon and custom default result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="title">The text to display in the title bar of the message box.</param>
      /// <param name="customButtons">One or more strings that specifies custom-captions to set as button names in the message box.</param>
      /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
      /// <param name="defaultButton">Index of the default result for the message box.</param>
      /// <param name="cancelButton">Index of the cancel-result (Esc returns it) for the message box.</param>
      /// <returns>Index of the button clicked or -1 if the Esc key is used to close the window (cancellation).</returns>
      public static int Show(string message, string title, string[] customButtons, ElredorMessageBoxIconEx icon, int defaultButton, int cancelButton, IWin32Window owner = null)
      {
         bool checkedValue = false;
         // The ElredorMessageBoxIconEx path is kept separate because the form is built with that icon
         // type.
         return Show(message, title, customButtons, icon, defaultButton, cancelButton, null, ref checkedValue, owner);
      }

      public static int Show(String message, String title, String[] customButtons,
                                MessageBoxIcon icon, int defaultButton, int cancelButton, int timeout, IWin32Window owner = null)
      {
         bool checkedValue = false;
         // The checkbox is hidden; the timeout is forwarded.
         return Show(message,
                     title,
                     customButtons,
                     icon,
                     defaultButton,
                     cancelButton,
                     null,
                     ref checkedValue,
                     timeout, owner);
      }

      /// <summary>
      /// Displays a message window that has a message, title, custom buttons, custom icon and custom default result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="customButtons">One or more strings that specifies custom-captions to set as button names in the message box.</param>
      /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
      /// <param name="defaultButton">Index of the default result for the message box.</param>
      /// <returns>Index of the button clicked or -1 if the Esc key is used to close the window (cancellation). </returns>
      public static int Show(string message, string[] customButtons, MessageBoxIcon icon, int defaultButton, int cancelButton, IWin32Window owner = null)
      {
         bool checkedValue = false;
         // The title is added further down the chain from the application-name resource.
         return Show(message, customButtons, icon, defaultButton, cancelButton, null, ref checkedValue, owner);
      }

      /// <summary>
      /// Displays a message window that has a message, title, custom buttons, custom icon and custom default result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="customButtons">One or more strings that specifies custom-captions to set as button names in the message box.</param>
      /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
      /// <param name="defaultButton">Index of the default result for the message box.</param>
      /// <returns>Index of the button clicked or -1 if the Esc key is used to close the window (cancellation). </returns>
      public static int Show(string message, string[] customButtons, ElredorMessageBoxIconEx icon, int defaultButton, int cancelButton, IWin32Window owner = null)
      {
         bool checkedValue = false;
         // Resolves to the private ElredorMessageBoxIconEx overload, which supplies the
         // application-name title.
         return Show(message, customButtons, icon, defaultButton, cancelButton, null, ref checkedValue, owner);
      }

      public static int Show(string message, string[] customButtons,
                                MessageBoxIcon icon, int defaultButton, int cancelButton, int timeout, IWin32Window owner = null)
      {
         bool checkedValue = false;
         // The checkbox is hidden; the title is added further down the chain.
         return Show(message,
                     customButtons,
                     icon,
                     defaultButton,
                     cancelButton,
                     null,
                     ref checkedValue,
                     timeout,
                     owner);
      }

      public static int Show(string message, string title, string[] customButtons,
                                ElredorMessageBoxIconEx icon, int defaultButton, int cancelButton,
                                int timeout, IWin32Window owner = null)
      {
         bool checkedValue = false;
         // Forwards to the private ElredorMessageBoxIconEx overload that shows the dialog.
         return Show(message,
                     title,
                     customButtons,
                     icon,
                     defaultButton,
                     cancelButton,
                     null,
                     ref checkedValue,
                     timeout,
                     owner);
      }

      /// <summary>
      /// Displays a message window that has a message, title, custom buttons, custom icon and custom default result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="title">The text to display in the title bar of the message box.</param>
      /// <param name="customButtons">One or more strings that specifies custom-captions to set as button names in the message box.</param>
      /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
      /// <param name="defaultButton">Index of the default result for the message box.</param>
      /// <param name="cancelButton">Index of the cancel-result (Esc returns it) for the message box.</param>
      /// <param name="checkBoxMessage">A non-empty string shows the checkbox with the given message; set it to null or empty to hide the checkbox.</param>
      /// <param name="checkedValue">Default value of the check box if it is shown and the initial state of the check box when the message box is opened; on output receives
      /// the value of checkbox on closing it.</param>
      /// <returns>Index of the button clicked or -1 if the Esc key is used to close the window (cancellation).</returns>
      public static int Show(string message, string title, string[] customButtons,
                             MessageBoxIcon icon, int defaultButton, int cancelButton,
                             string checkBoxMessage, ref bool checkedValue, IWin32Window owner = null)
      {
         // Timeout 0 is passed when the caller gives none.
         return Show(message, title, customButtons, icon, defaultButton, cancelButton, checkBoxMessage, ref checkedValue, 0, owner);
      }

      private static int Show(string message, string title, string[] customButtons,
                              ElredorMessageBoxIconEx icon, int defaultButton, int cancelButton,
                              string checkBoxMessage, ref bool checkedValue, IWin32Window owner)
      {
         // Timeout 0 is passed when the caller gives none.
         return Show(message, title, customButtons, icon, defaultButton, cancelButton, checkBoxMessage, ref checkedValue, 0, owner);
      }

      /// <summary>
      /// Displays a message window that has a message, title, custom buttons, custom icon and custom default result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="customButtons">One or more strings that specifies custom-captions to set as button names in the message box.</param>
      /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
      /// <param name="defaultButton">Index of the default result for the message box.</param>
      /// <param name="cancelButton">Index of the cancel-result (Esc returns it) for the message box.</param>
      /// <param name="checkBoxMessage">A non-empty string shows the checkbox with the given message; set it to null or empty to hide the checkbox.</param>
      /// <param name="checkedValue">Default value of the check box if it is shown and the initial state of the check box when the message box is opened; on output receives
      /// the value of checkbox on closing it.</param>
      /// <returns>Index of the button clicked or -1 if the Esc key is used to close the window (cancellation).</returns>
      public static int Show(string message, string[] customButtons,
                             MessageBoxIcon icon, int defaultButton, int cancelButton,
                             string checkBoxMessage, ref bool checkedValue, IWin32Window owner = null)
      {
         // The application-name resource is used as the title.
         return Show(message, Resources.WELTADORApplication, customButtons, icon, defaultButton, cancelButton, checkBoxMessage, ref checkedValue, owner);
      }

      private static int Show(string message, string[] customButtons,
                              ElredorMessageBoxIconEx icon, int defaultButton, int cancelButton,
                              string checkBoxMessage, ref bool checkedValue, IWin32Window owner)
      {
         // The application-name resource is used as the title.
         return Show(message, Resources.WELTADORApplication, customButtons, icon, defaultButton, cancelButton, checkBoxMessage, ref checkedValue, owner);
      }

      /// <summary>
      /// Displays a message window that has a message, title, custom buttons, custom icon and custom default result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="title">The text to display in the title bar of the message box.</param>
      /// <param name="customButtons">One or more strings that specifies custom-captions to set as button names in the message box.</param>
      /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
      /// <param name="defaultButton">Index of the default result for the message box.</param>
      /// <param name="cancelButton">Index of the cancel-result (Esc returns it) for the message box.</param>
      /// <param name="checkBoxMessage">A non-empty string shows the checkbox with the given message; set it to null or empty to hide the checkbox.</param>
      /// <param name="checkedValue">Default value of the check box if it is shown and the initial state of the check box when the message box is opened; on output receives
      /// the value of checkbox on closing it.</param>
      /// <returns>Index of the button clicked or -1 if the Esc key is used to close the window (cancellation).</returns>
      public static int Show(string message, string title, string[] customButtons,
                             MessageBoxIcon icon, int defaultButton, int cancelButton,
                             string checkBoxMessage, ref bool checkedValue,
                             int timeout, IWin32Window owner = null)
      {

         // An empty caption array is rejected before the form is built. A null array is not
         // checked and throws NullReferenceException here instead of ArgumentException.
         if (customButtons.Length <= 0)
         {
            throw new ArgumentOutOfRangeException("customButtons",
                                                  "Array of custom captions cannot be empty");
         }

         // Every overload with custom buttons and a MessageBoxIcon ends here. An index outside the
         // caption array is handed to the form unchecked.
         ElredorMessageBoxForm ElredorMessageBoxForm = new ElredorMessageBoxForm(message,
                                                           title,
                                                           customButtons,
                                                           icon,
                                                           defaultButton,
                                                           cancelButton,
                                                           checkBoxMessage,
                                                           timeout);
         // Set before showing; checkedValue is written back after the dialog closes whatever index
         // was chosen.
         ElredorMessageBoxForm.Checked = checkedValue;

         // The DialogResult from ShowDialog is ignored for custom buttons. The caller gets the
         // index that the form records in CustomDialogResult.
         ElredorMessageBoxForm.ShowDialog(owner ?? GetExplorerFromCurrentThread());

         // Get the index of the clicked button (-1 for Esc cancel)
         int result = ElredorMessageBoxForm.CustomDialogResult;

         // Assign value back to the output variable (do it even if the user clicked ok button)
         checkedValue = ElredorMessageBoxForm.Checked;

         return result;
      }

      private static int Show(string message, string title, string[] customButtons,
                              ElredorMessageBoxIconEx icon, int defaultButton, int cancelButton,
                              string checkBoxMessage, ref bool checkedValue,
                              int timeout, IWin32Window owner)
      {

         // Same guard as the public custom-button overload. A null array throws
         // NullReferenceException rather than ArgumentException.
         if (customButtons.Length <= 0)
         {
            throw new ArgumentOutOfRangeException("customButtons",
                                                  "Array of custom captions cannot be empty");
         }

         ElredorMessageBoxForm ElredorMessageBoxForm = new ElredorMessageBoxForm(message,
                                                           title,
                                                           customButtons,
                                                           icon,
                                                           defaultButton,
                                                           cancelButton,
                                                           checkBoxMessage,
                                                           timeout);
         // Set before showing, the same as in the public custom-button overload.
         ElredorMessageBoxForm.Checked = checkedValue;

         // As in the public overload, only CustomDialogResult is returned and the DialogResult is
         // dropped.
         ElredorMessageBoxForm.ShowDialog(owner ?? GetExplorerFromCurrentThread());

         // Get the index of the clicked button (-1 for Esc cancel)
         int result = ElredorMessageBoxForm.CustomDialogResult;

         // Assign value back to the output variable (do it even if the user clicked ok button)
         checkedValue = ElredorMessageBoxForm.Checked;

         return result;
      }

      /// <summary>
      /// Displays a message window that has a message, title, custom buttons, custom icon and custom default result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="customButtons">One or more strings that specifies custom-captions to set as button names in the message box.</param>
      /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
      /// <param name="defaultButton">Index of the default result for the message box.</param>
      /// <param name="cancelButton">Index of the cancel-result (Esc returns it) for the message box.</param>
      /// <param name="checkBoxMessage">A non-empty string shows the checkbox with the given message; set it to null or empty to hide the checkbox.</param>
      /// <param name="checkedValue">Default value of the check box if it is shown and the initial state of the check box when the message box is opened; on output receives
      /// the value of checkbox on closing it.</param>
      /// <returns>Index of the button clicked or -1 if the Esc key is used to close the window (cancellation). </returns>
      public static int Show(string message, string[] customButtons,
                             MessageBoxIcon icon, int defaultButton, int cancelButton,
                             string checkBoxMessage, ref bool checkedValue,
                             int timeout, IWin32Window owner = null)
      {
         // The application-name resource is used as the title; the timeout and owner are passed on
         // unchanged.
         return Show(message, Resources.WELTADORApplication, customButtons, icon, defaultButton, cancelButton, checkBoxMessage, ref checkedValue, timeout, owner);
      }

      /// <summary>
      /// Displays a message window that has a message, title, buttons, icon, and default button and returns a result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="title">The text to display in the title bar of the message box.</param>
      /// <param name="buttons">One of the System.Windows.Forms.MessageBoxButtons values that specifies which buttons to display in the message box.</param>
      /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
      /// <returns>One of the System.Windows.Forms.DialogResult values.</returns>
      public static DialogResult Show(string message, string title, MessageBoxButtons buttons, ElredorMessageBoxIconEx icon, IWin32Window owner = null)
      {
         // Button1 is the default; the chain continues through the ElredorMessageBoxIconEx overloads.
         return Show(message, title, buttons, icon, MessageBoxDefaultButton.Button1, owner);
      }

      /// <summary>
      /// Displays a message window that has a message, title, buttons, messageDetails, icon, and default button and returns a result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="title">The text to display in the title bar of the message box.</param>
      /// <param name="buttons">One of the System.Windows.Forms.MessageBoxButtons values that specifies which buttons to display in the message box.</param>
      /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
      /// <param name="messageDetails">A ElredorMessageBoxDetails object that contains callstack text of the exception.</param>
      /// <returns>One of the System.Windows.Forms.DialogResult values.</returns>
      public static DialogResult Show(string message, string title, MessageBoxButtons buttons, ElredorMessageBoxIconEx icon, ElredorMessageBoxDetails messageDetails, IWin32Window owner = null)
      {
         // Button1 is the default; the details object is passed down to the form.
         return Show(message, title, buttons, icon, MessageBoxDefaultButton.Button1, messageDetails, owner);
      }


      /// <summary>
      /// Displays a message window that has a message, title, buttons, icon, and default button and returns a result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="title">The text to display in the title bar of the message box.</param>
      /// <param name="buttons">One of the System.Windows.Forms.MessageBoxButtons values that specifies which buttons to display in the message box.</param>
      /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
      /// <param name="defaultButton">One of the System.Windows.Forms.MessageBoxDefaultButton values that specifies the default button for the message box.</param>
      /// <returns>One of the System.Windows.Forms.DialogResult values.</returns>
      private static DialogResult Show(string message, string title, MessageBoxButtons buttons, ElredorMessageBoxIconEx icon, MessageBoxDefaultButton defaultButton, IWin32Window owner)
      {
         bool checkedValue = false;
         // Null details and a hidden checkbox.
         return Show(message, title, buttons, icon, defaultButton, null, ref checkedValue, owner);
      }

      /// <summary>
      /// Displays a message window that has a message, title, buttons, icon, and default button and returns a result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="title">The text to display in the title bar of the message box.</param>
      /// <param name="buttons">One of the System.Windows.Forms.MessageBoxButtons values that specifies which buttons to display in the message box.</param>
      /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
      /// <param name="defaultButton">One of the System.Windows.Forms.MessageBoxDefaultButton values that specifies the default button for the message box.</param>
      /// <param name="messageDetails">A ElredorMessageBoxDetails object that contains callstack text of the exception.</param>
      /// <returns>One of the System.Windows.Forms.DialogResult values.</returns>
      private static DialogResult Show(string message, string title, MessageBoxButtons buttons, ElredorMessageBoxIconEx icon, MessageBoxDefaultButton defaultButton, ElredorMessageBoxDetails messageDetails, IWin32Window owner)
      {
         bool checkedValue = false;
         // The checkbox is hidden; the details are kept.
         return Show(message, title, buttons, icon, defaultButton, messageDetails, null, ref checkedValue, owner);
      }

      /// <summary>
      /// Displays a message window that has a message, title, buttons, icon, and default button and returns a result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="title">The text to display in the title bar of the message box.</param>
      /// <param name="buttons">One of the System.Windows.Forms.MessageBoxButtons values that specifies which buttons to display in the message box.</param>
      /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
      /// <param name="defaultButton">One of the System.Windows.Forms.MessageBoxDefaultButton values that specifies the default button for the message box.</param>
      /// <param name="checkBoxMessage">A non-empty string shows the checkbox with the given message; set it to null or empty to hide the checkbox.</param>
      /// <param name="checkedValue">Default value of the check box if it is shown and the initial state of the check box when the message box is opened; on output receives
      /// the value of checkbox on closing it.</param>
      /// <returns>One of the System.Windows.Forms.DialogResult values.</returns>
      private static DialogResult Show(string message, string title, MessageBoxButtons buttons, ElredorMessageBoxIconEx icon, MessageBoxDefaultButton defaultButton, string checkBoxMessage, ref bool checkedValue, IWin32Window owner)
      {
         // The cast picks the overload that takes details, with no details given; without the
         // cast, a bare null could not choose between the two string-or-details overloads.
         return Show(message, title, buttons, icon, defaultButton, (ElredorMessageBoxDetails)null, checkBoxMessage, ref checkedValue, 0, owner);
      }

      /// <summary>
      /// Displays a message window that has a message, title, buttons, icon, and default button and returns a result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="title">The text to display in the title bar of the message box.</param>
      /// <param name="buttons">One of the System.Windows.Forms.MessageBoxButtons values that specifies which buttons to display in the message box.</param>
      /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
      /// <param name="defaultButton">One of the System.Windows.Forms.MessageBoxDefaultButton values that specifies the default button for the message box.</param>
      /// <param name="messageDetails">A ElredorMessageBoxDetails object that contains callstack text of the exception.</param>
      /// <param name="checkBoxMessage">A non-empty string shows the checkbox with the given message; set it to null or empty to hide the checkbox.</param>
      /// <param name="checkedValue">Default value of the check box if it is shown and the initial state of the check box when the message box is opened; on output receives
      /// the value of checkbox on closing it.</param>
      /// <returns>One of the System.Windows.Forms.DialogResult values.</returns>
      private static DialogResult Show(string message, string title, MessageBoxButtons buttons, ElredorMessageBoxIconEx icon, MessageBoxDefaultButton defaultButton, ElredorMessageBoxDetails messageDetails, string checkBoxMessage, ref bool checkedValue, IWin32Window owner)
      {
         // Timeout 0 is passed when the caller gives none.
         return Show(message, title, buttons, icon, defaultButton, messageDetails, checkBoxMessage, ref checkedValue, 0, owner);
      }

      /// <summary>
      /// Displays a message window that has a message, title, buttons, icon, and default button and returns a result.
      /// </summary>
      /// <param name="message">The text to display in the message box.</param>
      /// <param name="title">The text to display in the title bar of the message box.</param>
      /// <param name="buttons">One of the System.Windows.Forms.MessageBoxButtons values that specifies which buttons to display in the message box.</param>
      /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
      /// <param name="defaultButton">One of the System.Windows.Forms.MessageBoxDefaultButton values that specifies the default button for the message box.</param>
      /// <param name="messageDetails">A ElredorMessageBoxDetails object that contains callstack text of the exception.</param>
      /// <param name="checkBoxMessage">A non-empty string shows the checkbox with the given message; set it to null or empty to hide the checkbox.</param>
      /// <param name="checkedValue">Default value of the check box if it is shown and the initial state of the check box when the message box is opened; on output receives
      /// the value of checkbox on closing it.</param>
      /// <returns>One of the System.Windows.Forms.DialogResult values.</returns>
      private static DialogResult Show(string message, string title, MessageBoxButtons buttons, ElredorMessageBoxIconEx icon, MessageBoxDefaultButton defaultButton, ElredorMessageBoxDetails messageDetails, string checkBoxMessage, ref bool checkedValue, int timeout, IWin32Window owner)
      {
         // Every overload that uses ElredorMessageBoxIconEx with standard buttons ends here. This is
         // the only path that gives the form a details object.
         ElredorMessageBoxForm ElredorMessageBoxForm = new ElredorMessageBoxForm(message,
                                                           title,
                                                           buttons,
                                                           icon,
                                                           defaultButton,
                                                           messageDetails,
                                                           checkBoxMessage,
                                                           timeout);

         // Set before showing; the checkbox value is copied back after close.
         ElredorMessageBoxForm.Checked = checkedValue;

         // A null owner falls back to the thread's window, as in the standard-button path.
         DialogResult result = ElredorMessageBoxForm.ShowDialog(owner ?? GetExplorerFromCurrentThread());

         // Assign value back to the output variable (do it even if the user clicked ok button)
         checkedValue = ElredorMessageBoxForm.Checked;

         return result;
      }


      /// <summary>
      /// Finds the window to own a dialog when the caller passes no owner. The window comes from a
      /// named per-thread data slot that holds a WeakReference, so a thread that never stored one,
      /// or whose stored window has been collected, gets null, and the dialog is then shown with no
      /// owner.
      /// </summary>
      private static Form GetExplorerFromCurrentThread()
      {
         // The slot name must match the one used by whatever stores the window on this thread.
         // Each thread has its own data, so a dialog shown from a worker thread finds nothing
         // here.
         LocalDataStoreSlot elredorExplorer = System.Threading.Thread.GetNamedDataSlot("ElredorExplorer");

         WeakReference weakReference = System.Threading.Thread.GetData(elredorExplorer) as WeakReference;
         // we must retrieve the form using reflection rather than using
         // Owner property so that ElredorMessageBoxForm does not have a direct reference to the Explorer.Form;
         if (weakReference != null && weakReference.IsAlive)
         {
            // Target is read after the IsAlive check, so the object may be collected in between;
            // Target would then be null and GetType would throw.
            Type t = weakReference.Target.GetType();
            // The property is looked up by its explicit-interface name with NonPublic binding
            // because an explicit interface implementation is private on the type. If the type
            // behind the reference does not implement that interface, GetProperty returns null and
            // this line throws NullReferenceException.
            Form explorerForm = t.GetProperty("Weltador.Elredor.Explorer.Interfaces.IElredorExplorer.ExplorerForm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(weakReference.Target) as Form;
            return explorerForm;
         }
         else
         {
            return null;
         }
      }
      #endregion



      #region Private members

      private static bool useTheming = false;

      /// <summary>
      /// The defaults follow the system colors, and they are read when the class is first used.
      /// </summary>
      private static Color backgroundColor = SystemColors.Control, foregroundColor = SystemColors.WindowText;
      #endregion
   }
}
