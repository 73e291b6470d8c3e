using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace Weltador.Application.Biserv.Common
{
   /// <summary>
   /// Checks the entered user, password and connect string; true when they may log in, else the
   /// reason in errorMessage.
   /// </summary>
   public delegate bool AuthenticateHandler(string userName, string password, string connectionString, out string errorMessage);

   /// <summary>
   /// Log-in dialog of the Business Reporter Execution Server console: connect string, user and
   /// password, checked through the caller's authenticate handler before the dialog closes with OK.
   /// The last connect string and user (and the password when SavePassword is set, protected for
   /// the current user) are kept in the user's application data.
   /// </summary>
   public class LoginDialog : Form
   {
      private const string SETTINGS_FILE = "LoginSettings.txt";
      private static readonly byte[] entropy = Encoding.Unicode.GetBytes("Weltador.Application.Biserv.Common.LoginDialog");

      private TextBox textBoxConnectionString;
      private TextBox textBoxUserName;
      private TextBox textBoxPassword;
      private CheckBox checkBoxSavePassword;
      private Label labelError;
      private Button buttonOk;
      private Button buttonCancel;
      private AuthenticateHandler authenticate;

      public LoginDialog()
      {
         this.Text = "Log On";
         this.FormBorderStyle = FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.StartPosition = FormStartPosition.CenterParent;
         this.ClientSize = new Size(360, 190);
         this.textBoxConnectionString = this.AddField("Connect string:", 12);
         this.textBoxUserName = this.AddField("User:", 40);
         this.textBoxPassword = this.AddField("Password:", 68);
         this.textBoxPassword.UseSystemPasswordChar = true;
         this.checkBoxSavePassword = new CheckBox() { Text = "Save password", Location = new Point(110, 96), AutoSize = true };
         this.labelError = new Label() { Location = new Point(12, 122), Size = new Size(336, 30), ForeColor = Color.Red };
         this.buttonOk = new Button() { Text = "OK", Location = new Point(192, 156), Size = new Size(75, 23) };
         this.buttonCancel = new Button() { Text = "Cancel", Location = new Point(273, 156), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };
         this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
         this.Controls.AddRange(new Control[] { this.checkBoxSavePassword, this.labelError, this.buttonOk, this.buttonCancel });
         this.AcceptButton = this.buttonOk;
         this.CancelButton = this.buttonCancel;
      }

      private TextBox AddField(string caption, int top)
      {
         TextBox textBox = new TextBox() { Location = new Point(110, top), Size = new Size(238, 20) };
         this.Controls.Add(new Label() { Text = caption, Location = new Point(12, top + 3), AutoSize = true });
         this.Controls.Add(textBox);
         return textBox;
      }

      public string ConnectionString
      {
         get { return this.textBoxConnectionString.Text; }
         set { this.textBoxConnectionString.Text = value; }
      }

      public string UserName
      {
         get { return this.textBoxUserName.Text; }
         set { this.textBoxUserName.Text = value; }
      }

      public string Password
      {
         get { return this.textBoxPassword.Text; }
         set { this.textBoxPassword.Text = value; }
      }

      public bool SavePassword
      {
         get { return this.checkBoxSavePassword.Checked; }
         set { this.checkBoxSavePassword.Checked = value; }
      }

      /// <summary>
      /// The last error the authenticate handler gave, empty when none.
      /// </summary>
      public string ErrorMessage
      {
         get { return this.labelError.Text; }
      }

      /// <summary>
      /// Shows the dialog; OK closes it only when authenticate accepts the values. With autoLogon
      /// and stored values that authenticate accepts, it returns OK without showing.
      /// </summary>
      public DialogResult ShowDialog(AuthenticateHandler authenticate, bool autoLogon)
      {
         this.authenticate = authenticate;
         if (autoLogon && this.UserName.Length > 0 && this.TryAuthenticate())
         {
            return DialogResult.OK;
         }
         return this.ShowDialog();
      }

      private bool TryAuthenticate()
      {
         string errorMessage = string.Empty;
         bool ok = this.authenticate == null || this.authenticate(this.UserName, this.Password, this.ConnectionString, out errorMessage);
         this.labelError.Text = ok ? string.Empty : errorMessage;
         return ok;
      }

      private void buttonOk_Click(object sender, EventArgs e)
      {
         if (this.TryAuthenticate())
         {
            this.DialogResult = DialogResult.OK;
         }
      }

      private static string SettingsFilePath
      {
         get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WELTADOR", "BRES", SETTINGS_FILE); }
      }

      /// <summary>
      /// Fills connect string, user and (when saved) password from the last StoreCredentialsAndSettings.
      /// </summary>
      public void FetchCredentialsAndSettings()
      {
         if (!File.Exists(SettingsFilePath))
         {
            return;
         }
         string[] lines = File.ReadAllLines(SettingsFilePath);
         this.ConnectionString = lines.Length > 0 ? lines[0] : string.Empty;
         this.UserName = lines.Length > 1 ? lines[1] : string.Empty;
         this.SavePassword = lines.Length > 2 && lines[2].Length > 0;
         this.Password = string.Empty;
         if (this.SavePassword)
         {
            try
            {
               this.Password = Encoding.Unicode.GetString(ProtectedData.Unprotect(Convert.FromBase64String(lines[2]), entropy, DataProtectionScope.CurrentUser));
            }
            catch (CryptographicException)
            {
            }
         }
      }

      /// <summary>
      /// Keeps connect string and user, and the password only when SavePassword is set.
      /// </summary>
      public void StoreCredentialsAndSettings()
      {
         string password = this.SavePassword ? Convert.ToBase64String(ProtectedData.Protect(Encoding.Unicode.GetBytes(this.Password), entropy, DataProtectionScope.CurrentUser)) : string.Empty;
         Directory.CreateDirectory(Path.GetDirectoryName(SettingsFilePath));
         File.WriteAllLines(SettingsFilePath, new string[] { this.ConnectionString, this.UserName, password });
      }
   }
}
