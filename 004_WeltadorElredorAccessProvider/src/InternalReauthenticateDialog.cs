/*
 * Builds a fixed-size dialog in code with three labelled text boxes stacked 30 pixels apart and OK
 * and Cancel buttons. The buttons carry their DialogResult, so ShowDialog returns OK or Cancel,
 * and Enter and Esc trigger them through AcceptButton and CancelButton. The text boxes are
 * internal, so the caller reads the entered values after the dialog closes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Weltador.Elredor.AccessProvider
{
  /// <summary>
  /// Asks for identification, password and a comment when the server wants the user to sign again.
  /// </summary>
  internal class InternalReauthenticateDialog : Form
  {
    internal TextBox textBoxIdentification = new TextBox();
    internal TextBox textBoxPassword = new TextBox();
    internal TextBox textBoxUserComment = new TextBox();
    internal Button buttonOK = new Button();
    internal Button buttonCancel = new Button();

    public InternalReauthenticateDialog()
    {
      FormBorderStyle = FormBorderStyle.FixedDialog;
      StartPosition = FormStartPosition.CenterScreen;
      MinimizeBox = MaximizeBox = false;
      ClientSize = new Size(320, 150);
      AddRow("Identification", textBoxIdentification, 10, 0);
      AddRow("Password", textBoxPassword, 40, 1);
      AddRow("Comment", textBoxUserComment, 70, 2);
      // The password is masked with the system password character.
      textBoxPassword.UseSystemPasswordChar = true;
      buttonOK.Text = "OK";
      buttonOK.DialogResult = DialogResult.OK;
      buttonOK.SetBounds(150, 110, 75, 25);
      buttonOK.TabIndex = 3;
      buttonCancel.Text = "Cancel";
      buttonCancel.DialogResult = DialogResult.Cancel;
      buttonCancel.SetBounds(235, 110, 75, 25);
      buttonCancel.TabIndex = 4;
      Controls.Add(buttonOK);
      Controls.Add(buttonCancel);
      AcceptButton = buttonOK;
      CancelButton = buttonCancel;
    }

    /// <summary>
    /// The label is placed 3 pixels lower than its box so its text lines up with the box text. The
    /// tab indexes 0 to 2 put the fields ahead of OK (3) and Cancel (4).
    /// </summary>
    private void AddRow(string text, TextBox box, int top, int tabIndex)
    {
      Label label = new Label();
      label.Text = text;
      label.SetBounds(10, top + 3, 95, 20);
      box.SetBounds(110, top, 200, 20);
      box.TabIndex = tabIndex;
      Controls.Add(label);
      Controls.Add(box);
    }
  }
}
