/*
 * Shows a fixed-size modal dialog with three masked boxes and sends the user name, current
 * password and new password to the server's AnonymousAccess ChangePassword operation. The
 * constructor lays out the rows and buttons and wires OK to buttonOk_Click. That handler first
 * rejects an empty new password or a confirmation that differs, and each time leaves the dialog
 * open. Only when the server call returns without an ElredorException does it set NewPassword and
 * DialogResult to OK, which closes the dialog; Cancel or Escape close it with Cancel and leave
 * NewPassword null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.Data;
using Weltador.Elredor.Windows.Forms;

namespace Weltador.Elredor.AccessProvider.Interactive
{
    /// <summary>
    /// Asks for the current and the new password (twice) and changes the password on the server
    /// (AnonymousAccess.ChangePassword). NewPassword holds the new password after OK.
    /// </summary>
    internal class frmChangePassword : Form
    {
        private readonly string userName;
        private readonly string connectionString;
        internal TextBox txtOldPassword = new TextBox();
        internal TextBox txtNewPassword = new TextBox();
        internal TextBox txtConfirmPassword = new TextBox();
        internal Button buttonOk = new Button();
        private Button buttonCancel = new Button();

        public frmChangePassword(string userName, bool hasOwner, string connectionString)
        {
            this.userName = userName;
            this.connectionString = connectionString;
            Text = "Change Password - " + userName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // A dialog shown over an owner is centred on it; without one it is centred on the
            // screen.
            StartPosition = hasOwner ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(330, 150);
            AddRow("Current password", txtOldPassword, 10);
            AddRow("New password", txtNewPassword, 40);
            AddRow("Confirm password", txtConfirmPassword, 70);
            buttonOk.Text = "OK";
            buttonOk.SetBounds(160, 110, 75, 25);
            buttonOk.Click += new EventHandler(buttonOk_Click);
            buttonCancel.Text = "Cancel";
            // Cancel closes the dialog through its DialogResult alone, while OK has none and
            // closes only when its handler assigns DialogResult.OK.
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(245, 110, 75, 25);
            Controls.Add(buttonOk);
            Controls.Add(buttonCancel);
            // Enter triggers the OK handler and Escape the Cancel button.
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// Stays null unless the server accepted the change.
        /// </summary>
        public string NewPassword { get; private set; }

        private void AddRow(string text, TextBox box, int top)
        {
            Label label = new Label();
            label.Text = text;
            label.SetBounds(10, top + 3, 110, 20);
            box.SetBounds(120, top, 200, 20);
            // All three boxes pass through here, so every password entry is masked.
            box.UseSystemPasswordChar = true;
            Controls.Add(label);
            Controls.Add(box);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // An empty new password is refused before any server call; the dialog stays open.
            if (string.IsNullOrEmpty(txtNewPassword.Text))
            {
                ElredorMessageBox.Show(Properties.Resources.EmptyPasswordNotAllowed, Properties.Resources.SecurityErrorDialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The comparison is exact and case-sensitive.
            if (txtNewPassword.Text != txtConfirmPassword.Text)
            {
                ElredorMessageBox.Show("The new passwords do not match.", Properties.Resources.SecurityErrorDialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                ElredorConnection connection = new ElredorConnection(connectionString);
                // CatchExceptions is turned off before Invoke; the catch below handles
                // ElredorException by showing its message and keeping the dialog open.
                connection.CatchExceptions = false;
                ElredorDataRow row = new ElredorDataRow();
                row.Add("USER_NAME", new ElredorTextAttribute(userName));
                row.Add("OLD_PASSWORD", new ElredorTextAttribute(txtOldPassword.Text));
                row.Add("NEW_PASSWORD", new ElredorTextAttribute(txtNewPassword.Text));
                // The server receives one row whose three text attributes are the user name, the
                // old password and the new password.
                connection.Invoke("AnonymousAccess", "ChangePassword", row);
            }
            catch (ElredorException err)
            {
                ElredorMessageBox.Show(Properties.Resources.PasswordChangeFailedNotificationText + "\r\n" + err.Message, Properties.Resources.SecurityErrorDialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Reached only after Invoke returned, so NewPassword is set only on success.
            NewPassword = txtNewPassword.Text;
            ElredorMessageBox.Show(Properties.Resources.PasswordChangedNotificationText, Properties.Resources.SecurityErrorDialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            DialogResult = DialogResult.OK;
        }
    }
}
