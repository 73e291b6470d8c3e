/*
 * Runs an interactive login dialog that collects a user name, password, connect string, language
 * and login options, and writes them back into an ElredorLoginCredentials object. The caller hands
 * in credentials through LoginCredentials before the form loads. Load copies them into the
 * controls, and Activated then sets focus and layout once. The OK button copies the control values
 * back into the same object. Panels are stacked vertically: every show/hide toggle recomputes
 * panel tops, then UpdateDialogSize resizes the form and moves the buttons below the lowest
 * visible panel. Changing the language re-applies the localized resources in place. If the new
 * language flips the text direction, the form instead closes with DialogResult.Retry, with the
 * current input saved in LoginCredentials.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using Weltador.Elredor.Core;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Windows.Forms;
using Weltador.Elredor.AccessProvider.Interactive.Properties;
using System.Collections.Generic;
using Weltador.Elredor.Data;
 
namespace Weltador.Elredor.AccessProvider.Interactive
{
   internal class frmLogin : ElredorLocalizedForm
   {
      /// <summary>
      /// Unscaled vertical gap between stacked panels. Every use passes it through
      /// ElredorDPIUtilities.Scale, except inside DialogHeightUnscaled.
      /// </summary>
      private const int CONTROL_DISTANCE = 8;
      /// <summary>
      /// Shared with the caller through LoginCredentials. It is read in Load and written by
      /// buttonOk_Click and ValidateLayoutDirection, which create it when it is null.
      /// </summary>
      private ElredorLoginCredentials loginCredentials;
      private System.Windows.Forms.Button buttonOk;
      private bool bHideConnectTo;
      /// <summary>
      /// True while txtPassword shows the italic saved-password placeholder instead of real input.
      /// </summary>
      private bool bStoredPasswordUsed;
      /// <summary>
      /// True when a remembered password came with the credentials and has not been replaced. It is
      /// cleared once the user leaves the field with typed text.
      /// </summary>
      private bool bStoredPasswordExists;
      /// <summary>
      /// The remembered password taken from the credentials. buttonOk_Click replaces it with the
      /// textbox contents only when no stored password is in play.
      /// </summary>
      private string password;
      private string systemName;
      private bool bShowOptions;
      /// <summary>
      /// Set by any key press in the password box. It is never reset, so once set the typed text
      /// always wins over the stored password.
      /// </summary>
      private bool passwordChanged;
      private bool offlineMode;
      private bool startDebugConsole;
      private string optionalAssemblyPath;
      private System.Windows.Forms.Button buttonCancel;
      private System.Windows.Forms.Button buttonOptions;
      private System.Windows.Forms.TextBox txtUserName;
      private System.Windows.Forms.TextBox txtPassword;
      private RTLPanel panelCredentials;
      private System.Windows.Forms.Label labelPassword;
      private System.Windows.Forms.GroupBox gbExtendedOptions;
      private System.Windows.Forms.CheckBox checkBoxRememberPassword;
      private RTLPanel panelOptions;
      private RTLPanel panelConnectTo;
      private System.Windows.Forms.TextBox txtConnectTo;
      private System.Windows.Forms.Label labelInfo;
      private System.Windows.Forms.ToolTip toolTip1;
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.PictureBox pictureBoxConnectTo;
      private System.Windows.Forms.RadioButton obtnShowDialog;
      private System.Windows.Forms.RadioButton obtnDefault;
      private System.Windows.Forms.RadioButton obtnIdentifiedExternaly;
      private System.Windows.Forms.Label labelDebugInfo;
      private System.Windows.Forms.Label labelUserName;
      private System.Windows.Forms.ComboBox cmbLanguage;
      private RTLPanel panelLanguage;
      private System.Windows.Forms.Button changePasswordButton;
      private System.Windows.Forms.Label labelLanguage;
      private System.Windows.Forms.CheckBox checkBoxUseProxy;
      private bool showPasswordDialogOnStartUp;
      private bool showIdleMessage;
      private System.Windows.Forms.Label lblConnect;
      private RTLPanel panelOptionsOpenId;
      private System.Windows.Forms.CheckBox checkBoxSso;
      private bool formLoaded;
      private bool formActivated;
      private bool restoreStateAfterLanguageChange;
      /// <summary>
      /// Base form size in unscaled units. DialogHeight and DialogHeightUnscaled subtract the
      /// heights of hidden panels from DIALOG_HEIGHT.
      /// </summary>
      private int DIALOG_WIDTH = 329;
      private int DIALOG_HEIGHT = 519;

      public frmLogin()
      {
         InitializeComponent();
         txtPassword.Tag = "[" + Resources.SavedPassword + "]";  // sets point of interest in password field
         labelInfo.Tag = Resources.EnterCredentials;
         pictureBoxConnectTo.Image = Resources.Corporate_Layer_Connect_To;
      }

      public frmLogin(string optionalAssemblyPath) : this()
      {
         this.optionalAssemblyPath = optionalAssemblyPath;
      }

      /// <summary>
      /// When showDialogAlways is true, the "default" option is disabled. obtnShowDialog then
      /// becomes a tab stop, so keyboard users can still reach the option group.
      /// </summary>
      public frmLogin(bool showDialogAlways, bool showPasswordDialogOnStartUp)
         : this()
      {
         this.showPasswordDialogOnStartUp = showPasswordDialogOnStartUp;
         obtnDefault.Enabled = !showDialogAlways;
         if (!obtnDefault.Enabled)
         {
            obtnShowDialog.TabStop = true;
         }
      }

      public frmLogin(bool showDialogAlways, bool showPasswordDialogOnStartUp, string optionalAssemblyPath)
         : this(showDialogAlways, showPasswordDialogOnStartUp)
      {
         this.optionalAssemblyPath = optionalAssemblyPath;
      }

      public frmLogin(bool showDialogAlways, bool showPasswordDialogOnStartUp, string optionalAssemblyPath, bool showIdleMessage)
         : this(showDialogAlways, showPasswordDialogOnStartUp, optionalAssemblyPath)
      {
         this.showIdleMessage = showIdleMessage;
      }

      /// <summary>
      /// Designer-built layout. checkBoxUseProxy starts inside panelOptions and is moved into
      /// panelOptionsOpenId on first Load. The numeric Tag strings on panelLanguage, panelConnectTo
      /// and panelOptions are read back as unscaled Top positions by ToggleIdentifiedExternaly.
      /// </summary>
      private void InitializeComponent()
      {
         components = new System.ComponentModel.Container();
         ComponentResourceManager resources = new ComponentResourceManager(typeof(frmLogin));
         buttonCancel = new System.Windows.Forms.Button();
         buttonOk = new System.Windows.Forms.Button();
         pictureBoxConnectTo = new System.Windows.Forms.PictureBox();
         buttonOptions = new System.Windows.Forms.Button();
         labelInfo = new System.Windows.Forms.Label();
         toolTip1 = new System.Windows.Forms.ToolTip(components);
         labelDebugInfo = new System.Windows.Forms.Label();
         panelOptionsOpenId = new RTLPanel();
         checkBoxSso = new System.Windows.Forms.CheckBox();
         panelLanguage = new RTLPanel();
         cmbLanguage = new System.Windows.Forms.ComboBox();
         labelLanguage = new System.Windows.Forms.Label();
         panelConnectTo = new RTLPanel();
         txtConnectTo = new System.Windows.Forms.TextBox();
         lblConnect = new System.Windows.Forms.Label();
         panelCredentials = new RTLPanel();
         txtUserName = new System.Windows.Forms.TextBox();
         txtPassword = new System.Windows.Forms.TextBox();
         labelUserName = new System.Windows.Forms.Label();
         labelPassword = new System.Windows.Forms.Label();
         panelOptions = new RTLPanel();
         checkBoxUseProxy = new System.Windows.Forms.CheckBox();
         changePasswordButton = new System.Windows.Forms.Button();
         gbExtendedOptions = new System.Windows.Forms.GroupBox();
         obtnIdentifiedExternaly = new System.Windows.Forms.RadioButton();
         obtnShowDialog = new System.Windows.Forms.RadioButton();
         obtnDefault = new System.Windows.Forms.RadioButton();
         checkBoxRememberPassword = new System.Windows.Forms.CheckBox();
         ((ISupportInitialize)pictureBoxConnectTo).BeginInit();
         panelOptionsOpenId.SuspendLayout();
         panelLanguage.SuspendLayout();
         panelConnectTo.SuspendLayout();
         panelCredentials.SuspendLayout();
         panelOptions.SuspendLayout();
         gbExtendedOptions.SuspendLayout();
         SuspendLayout();
         // 
         // buttonCancel
         // 
         buttonCancel.BackColor = SystemColors.Control;
         buttonCancel.DialogResult = DialogResult.Cancel;
         resources.ApplyResources(buttonCancel, "buttonCancel");
         buttonCancel.Name = "buttonCancel";
         buttonCancel.UseVisualStyleBackColor = false;
         buttonCancel.Click += new EventHandler(buttonCancel_Click);
         // 
         // buttonOk
         // 
         buttonOk.BackColor = SystemColors.Control;
         buttonOk.DialogResult = DialogResult.OK;
         resources.ApplyResources(buttonOk, "buttonOk");
         buttonOk.Name = "buttonOk";
         buttonOk.UseVisualStyleBackColor = false;
         buttonOk.Click += new EventHandler(buttonOk_Click);
         // 
         // pictureBoxConnectTo
         // 
         pictureBoxConnectTo.BackColor = Color.Black;
         resources.ApplyResources(pictureBoxConnectTo, "pictureBoxConnectTo");
         pictureBoxConnectTo.Name = "pictureBoxConnectTo";
         pictureBoxConnectTo.TabStop = false;
         pictureBoxConnectTo.DoubleClick += new EventHandler(pictureBoxConnectTo_DoubleClick);
         // 
         // buttonOptions
         // 
         buttonOptions.BackColor = SystemColors.Control;
         resources.ApplyResources(buttonOptions, "buttonOptions");
         buttonOptions.Name = "buttonOptions";
         buttonOptions.UseVisualStyleBackColor = false;
         buttonOptions.Click += new EventHandler(buttonOptions_Click);
         // 
         // labelInfo
         // 
         labelInfo.AutoEllipsis = true;
         resources.ApplyResources(labelInfo, "labelInfo");
         labelInfo.Name = "labelInfo";
         labelInfo.Tag = Resources.EnterCredentials;
         // 
         // labelDebugInfo
         // 
         labelDebugInfo.ForeColor = Color.Red;
         resources.ApplyResources(labelDebugInfo, "labelDebugInfo");
         labelDebugInfo.Name = "labelDebugInfo";
         labelDebugInfo.Tag = "";
         // 
         // panelOptionsOpenId
         // 
         panelOptionsOpenId.Controls.Add(checkBoxSso);
         resources.ApplyResources(panelOptionsOpenId, "panelOptionsOpenId");
         panelOptionsOpenId.Name = "panelOptionsOpenId";
         // 
         // checkBoxSso
         // 
         resources.ApplyResources(checkBoxSso, "checkBoxSso");
         checkBoxSso.Checked = false;
         checkBoxSso.CheckState = CheckState.Checked;
         checkBoxSso.Name = "checkBoxSso";
         checkBoxSso.UseVisualStyleBackColor = true;
         // 
         // panelLanguage
         // 
         panelLanguage.Controls.Add(cmbLanguage);
         panelLanguage.Controls.Add(labelLanguage);
         resources.ApplyResources(panelLanguage, "panelLanguage");
         panelLanguage.Name = "panelLanguage";
         panelLanguage.Tag = "233";
         // 
         // cmbLanguage
         // 
         cmbLanguage.DisplayMember = "Description";
         cmbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
         resources.ApplyResources(cmbLanguage, "cmbLanguage");
         cmbLanguage.Name = "cmbLanguage";
         cmbLanguage.Sorted = true;
         cmbLanguage.SelectedIndexChanged += new EventHandler(cmbLanguage_SelectedIndexChanged);
         // 
         // labelLanguage
         // 
         resources.ApplyResources(labelLanguage, "labelLanguage");
         labelLanguage.Name = "labelLanguage";
         // 
         // panelConnectTo
         // 
         panelConnectTo.Controls.Add(txtConnectTo);
         panelConnectTo.Controls.Add(lblConnect);
         resources.ApplyResources(panelConnectTo, "panelConnectTo");
         panelConnectTo.Name = "panelConnectTo";
         panelConnectTo.Tag = "265";
         // 
         // txtConnectTo
         // 
         resources.ApplyResources(txtConnectTo, "txtConnectTo");
         txtConnectTo.Name = "txtConnectTo";
         txtConnectTo.TextChanged += new EventHandler(txtConnectTo_TextChanged);
         // 
         // lblConnect
         // 
         resources.ApplyResources(lblConnect, "lblConnect");
         lblConnect.Name = "lblConnect";
         // 
         // panelCredentials
         // 
         panelCredentials.Controls.Add(txtUserName);
         panelCredentials.Controls.Add(txtPassword);
         panelCredentials.Controls.Add(labelUserName);
         panelCredentials.Controls.Add(labelPassword);
         resources.ApplyResources(panelCredentials, "panelCredentials");
         panelCredentials.Name = "panelCredentials";
         // 
         // txtUserName
         // 
         resources.ApplyResources(txtUserName, "txtUserName");
         txtUserName.Name = "txtUserName";
         txtUserName.TextChanged += new EventHandler(txtUserName_TextChanged);
         // 
         // txtPassword
         // 
         resources.ApplyResources(txtPassword, "txtPassword");
         txtPassword.Name = "txtPassword";
         txtPassword.Tag = "[To change the saved password, click here]";
         txtPassword.TextChanged += new EventHandler(txtPassword_TextChanged);
         txtPassword.Enter += new EventHandler(txtPassword_Enter);
         txtPassword.KeyDown += new KeyEventHandler(txtPassword_KeyDown);
         txtPassword.KeyPress += new KeyPressEventHandler(txtPassword_KeyPress);
         txtPassword.Leave += new EventHandler(txtPassword_Leave);
         // 
         // labelUserName
         // 
         resources.ApplyResources(labelUserName, "labelUserName");
         labelUserName.Name = "labelUserName";
         // 
         // labelPassword
         // 
         resources.ApplyResources(labelPassword, "labelPassword");
         labelPassword.Name = "labelPassword";
         // 
         // panelOptions
         // 
         panelOptions.Controls.Add(checkBoxUseProxy);
         panelOptions.Controls.Add(changePasswordButton);
         panelOptions.Controls.Add(gbExtendedOptions);
         panelOptions.Controls.Add(checkBoxRememberPassword);
         resources.ApplyResources(panelOptions, "panelOptions");
         panelOptions.Name = "panelOptions";
         panelOptions.Tag = "295";
         // 
         // checkBoxUseProxy
         // 
         resources.ApplyResources(checkBoxUseProxy, "checkBoxUseProxy");
         checkBoxUseProxy.Name = "checkBoxUseProxy";
         // 
         // changePasswordButton
         // 
         resources.ApplyResources(changePasswordButton, "changePasswordButton");
         changePasswordButton.BackColor = SystemColors.Control;
         changePasswordButton.Name = "changePasswordButton";
         changePasswordButton.UseVisualStyleBackColor = false;
         changePasswordButton.Click += new EventHandler(changePasswordButton_Click);
         // 
         // gbExtendedOptions
         // 
         gbExtendedOptions.Controls.Add(obtnIdentifiedExternaly);
         gbExtendedOptions.Controls.Add(obtnShowDialog);
         gbExtendedOptions.Controls.Add(obtnDefault);
         resources.ApplyResources(gbExtendedOptions, "gbExtendedOptions");
         gbExtendedOptions.Name = "gbExtendedOptions";
         gbExtendedOptions.TabStop = false;
         // 
         // obtnIdentifiedExternaly
         // 
         resources.ApplyResources(obtnIdentifiedExternaly, "obtnIdentifiedExternaly");
         obtnIdentifiedExternaly.Name = "obtnIdentifiedExternaly";
         obtnIdentifiedExternaly.TabStop = true;
         obtnIdentifiedExternaly.CheckedChanged += new EventHandler(checkBoxIdentifiedExternaly_CheckedChanged);
         // 
         // obtnShowDialog
         // 
         resources.ApplyResources(obtnShowDialog, "obtnShowDialog");
         obtnShowDialog.Name = "obtnShowDialog";
         obtnShowDialog.TabStop = true;
         // 
         // obtnDefault
         // 
         obtnDefault.Checked = true;
         resources.ApplyResources(obtnDefault, "obtnDefault");
         obtnDefault.Name = "obtnDefault";
         obtnDefault.TabStop = true;
         obtnDefault.CheckedChanged += new EventHandler(obtnDefault_CheckedChanged);
         // 
         // checkBoxRememberPassword
         // 
         resources.ApplyResources(checkBoxRememberPassword, "checkBoxRememberPassword");
         checkBoxRememberPassword.Name = "checkBoxRememberPassword";
         toolTip1.SetToolTip(checkBoxRememberPassword, resources.GetString("checkBoxRememberPassword.ToolTip"));
         // 
         // frmLogin
         // 
         AcceptButton = buttonOk;
         resources.ApplyResources(this, "$this");
         AutoScaleMode = AutoScaleMode.Dpi;
         BackColor = Color.White;
         CancelButton = buttonCancel;
         Controls.Add(panelOptionsOpenId);
         Controls.Add(panelLanguage);
         Controls.Add(labelDebugInfo);
         Controls.Add(panelConnectTo);
         Controls.Add(panelCredentials);
         Controls.Add(labelInfo);
         Controls.Add(buttonOptions);
         Controls.Add(pictureBoxConnectTo);
         Controls.Add(buttonOk);
         Controls.Add(buttonCancel);
         Controls.Add(panelOptions);
         FormBorderStyle = FormBorderStyle.FixedSingle;
         MaximizeBox = false;
         MinimizeBox = false;
         Name = "frmLogin";
         Activated += new EventHandler(frmLogin_Activated);
         Load += new EventHandler(frmLogin_Load);
         Shown += new EventHandler(frmLogin_Shown);
         ((ISupportInitialize)pictureBoxConnectTo).EndInit();
         panelOptionsOpenId.ResumeLayout(false);
         panelOptionsOpenId.PerformLayout();
         panelLanguage.ResumeLayout(false);
         panelConnectTo.ResumeLayout(false);
         panelConnectTo.PerformLayout();
         panelCredentials.ResumeLayout(false);
         panelCredentials.PerformLayout();
         panelOptions.ResumeLayout(false);
         panelOptions.PerformLayout();
         gbExtendedOptions.ResumeLayout(false);
         ResumeLayout(false);
      }

      #region Control & View event handling

      /// <summary>
      /// Handles one-shot startup actions. Each flag is cleared after use so a later Shown event
      /// does not repeat the action. After a language-change restart, focus returns to the language
      /// combo.
      /// </summary>
      private void frmLogin_Shown(object sender, EventArgs e)
      {
         Activate();
         if (RestoreStateAfterLanguageChange)
         {
            RestoreStateAfterLanguageChange = false;
            cmbLanguage.Focus();
         }
         if (showPasswordDialogOnStartUp)
         {
            showPasswordDialogOnStartUp = false;
            ShowChangePasswordDialog();
         }
         if (showIdleMessage)
         {
            ElredorMessageBox.Show(Resources.IdleMessage, Resources.IdleTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning, null);
            showIdleMessage = false;
         }
      }

      /// <summary>
      /// The formLoaded guard makes the control setup run only once, even if Load fires again.
      /// </summary>
      private void frmLogin_Load(object sender, EventArgs e)
      {
         if (formLoaded)
            return;
         formLoaded = true;
         // Moves the proxy checkbox into the OpenId options panel, which is the panel
         // ToggleOptions actually shows.
         panelOptionsOpenId.Controls.Add(checkBoxUseProxy);
         if (loginCredentials != null)
         {
            txtUserName.Text = loginCredentials.UserName;
            //txtPassword's tag is already set to "[Saved password]" but should be translated to the current culture
            txtPassword.Tag = "[" + Resources.SavedPassword + "]";
            txtConnectTo.Text = loginCredentials.ConnectTo;
            password = loginCredentials.Password;
            checkBoxRememberPassword.Checked = loginCredentials.RememberPassword;
            checkBoxRememberPassword.Enabled = !loginCredentials.RememberPasswordDisabled;
            checkBoxRememberPassword.Tag = checkBoxRememberPassword.Checked;
            obtnIdentifiedExternaly.Checked = loginCredentials.IdentifiedExternally;
            checkBoxSso.Checked = loginCredentials.IdentifiedExternally;
            obtnShowDialog.Checked = loginCredentials.ShowLoginDialog;
            checkBoxUseProxy.Checked = loginCredentials.UseProxy;

            // Selecting a language here raises SelectedIndexChanged, which runs
            // TranslateLoginDialog while the form is still loading.
            UpdateLanguagesCombo();

            obtnDefault.Checked = !loginCredentials.IdentifiedExternally && !loginCredentials.ShowLoginDialog;
            // Pre-inverted on purpose: ToggleOptions flips bShowOptions back to ShowOptions and
            // applies the matching layout.
            bShowOptions = !loginCredentials.ShowOptions;
            ToggleOptions();
         }
         else
         {
            checkBoxSso.Checked = ElredorSettingsReader.GetBoolValue("sso");
            checkBoxUseProxy.Checked = ElredorSettingsReader.GetBoolValue("proxyAutodetect");
         }
         // Shows the placeholder only on a fresh start. After a language change,
         // TranslateLoginDialog has already put the real password text into the box.
         if (!RestoreStateAfterLanguageChange && loginCredentials != null && loginCredentials.RememberPassword && password != null)
         {
            bStoredPasswordExists = true;
            ShowStoredPassword();
         }

         HideOrShowConnectTo();
         UpdateDialogSize();
      }

      /// <summary>
      /// Fills the combo without duplicates and picks one entry by priority: the saved language,
      /// then an exact match of the current culture, then a match on the first two letters, then
      /// the default code. Example: with current culture "de-AT" and the entries "de-DE" and
      /// "en-US", nothing matches exactly, so "de-DE" wins on its "de" prefix. When several entries
      /// share the prefix, the last one in the list is kept.
      /// </summary>
      private void UpdateLanguagesCombo()
      {
         try
         {
            List<LanguageCode> languages = GetLanguages();
            LanguageCode lc = null, lcs = null, defaultLanguageCode = null, lcLanguage = null;
            foreach (var elem in languages)
            {
               if (!cmbLanguage.Items.Contains(elem))
               {
                  cmbLanguage.Items.Add(elem);
               }
               if (loginCredentials != null && !string.IsNullOrEmpty(loginCredentials.Language) && elem.Code == loginCredentials.Language)
               {
                  lcLanguage = elem;
               }


               if (elem.Code == CultureInfo.CurrentCulture.Name)
               {
                  lc = elem;
               }
               else if (elem.Code.Substring(0, 2) == CultureInfo.CurrentCulture.Name.Substring(0, 2))
               {
                  lcs = elem;
               }
               else if (Weltador.Elredor.Core.LanguageCode.DefaultLanguageCode.Code.Equals(elem.Code))
               {
                  defaultLanguageCode = elem;
               }
            }
            if (lcLanguage != null)
            {
               cmbLanguage.SelectedItem = lcLanguage;
            }
            else if (lc != null)
            {
               cmbLanguage.SelectedItem = lc;
            }
            else if (lcs != null)
            {
               cmbLanguage.SelectedItem = lcs;
            }
            else
            {
               cmbLanguage.SelectedItem = defaultLanguageCode;
            }
         }
         catch (ElredorException)
         {
            // If the language list cannot be read, the connect-to field is forced visible and
            // emptied so the user must enter a connect string.
            bHideConnectTo = false;
            HideOrShowConnectTo();
            txtConnectTo.Clear();
         }
      }


      private List<LanguageCode> GetLanguages()
      {
         return ElredorLoginDialog.GetUsedLanguages(null);
      }

      /// <summary>
      /// The stored SystemName is used only while the connect text still equals the saved
      /// ConnectTo. Any edit switches the title to the typed text. Without credentials, systemName
      /// is left unchanged.
      /// </summary>
      private void UpdateTitle()
      {
         if (loginCredentials != null)  // Use the credentials
         {
            if (!string.IsNullOrEmpty(loginCredentials.SystemName) && txtConnectTo.Text.Equals(loginCredentials.ConnectTo))
            {
               systemName = loginCredentials.SystemName;
            }
            else
            {
               systemName = txtConnectTo.Text;
            }
         }
         if (string.IsNullOrEmpty(systemName))
         {
            Text = Resources.Login + " - WELTADOR Applications";
         }
         else
         {
            Text = systemName + " - WELTADOR Applications";
         }
      }

      /// <summary>
      /// Only the connect-to text decides whether OK is enabled; user name and password do not
      /// affect it.
      /// </summary>
      private void EnableOkButton()
      {
         buttonOk.Enabled = txtConnectTo.Text.Length > 0;
      }

      /// <summary>
      /// Places panelConnectTo below the language panel. When the connect panel is hidden, the
      /// options panels take its slot; otherwise they sit right under it.
      /// </summary>
      private void HideOrShowConnectTo()
      {
         panelConnectTo.Top = panelLanguage.Bottom + ElredorDPIUtilities.Scale(CONTROL_DISTANCE);
         if (bHideConnectTo)
         {
            panelConnectTo.Visible = false;
            panelConnectTo.Enabled = false;
            panelOptions.Top = panelConnectTo.Top;
            panelOptionsOpenId.Top = panelConnectTo.Top; 
         }
         else
         {
            panelConnectTo.Visible = true;
            panelConnectTo.Enabled = true;
            panelOptions.Top = panelConnectTo.Bottom;
            panelOptionsOpenId.Top = panelConnectTo.Bottom; 
         }
         UpdateDialogSize();
      }

      /// <summary>
      /// Runs only when the "enableDebugMonitorOnStartUp" setting is true, which is its default.
      /// The suffix is appended or removed, and the label is hidden when its text ends up empty.
      /// </summary>
      private void ToggleDebugConsoleTitle()
      {
         if (!ElredorSettingsReader.GetBoolValue("enableDebugMonitorOnStartUp", true))
            return;
         string DEBUG_CONSOLE = " (DebugConsole)";
         if (startDebugConsole)
            labelDebugInfo.Text = labelDebugInfo.Text + DEBUG_CONSOLE;
         else
            labelDebugInfo.Text = labelDebugInfo.Text.Replace(DEBUG_CONSOLE, "");
         labelDebugInfo.Visible = !string.IsNullOrEmpty(labelDebugInfo.Text);
      }

      /// <summary>
      /// A password box showing the saved-password placeholder counts as filled. The connect field
      /// is skipped while it is hidden. If nothing is empty, focus falls back to the user name.
      /// </summary>
      private void SetFocusToFirstEmptyField()
      {
         // Sets focus to the first empty field of username, password, connect to 
         Control focusFirstEmptyField;
         if (txtUserName.Text.Length == 0)
            focusFirstEmptyField = txtUserName;
         else if (txtPassword.Text.Length == 0)
            focusFirstEmptyField = txtPassword;
         else if (!bHideConnectTo && txtConnectTo.Text.Length == 0)
            focusFirstEmptyField = txtConnectTo;
         else
            focusFirstEmptyField = txtUserName;
         focusFirstEmptyField.Focus();
      }

      /// <summary>
      /// Switches the box back to masked, regular text. With a stored password the placeholder is
      /// wiped so the user starts typing fresh; otherwise the existing text is selected for
      /// overwrite.
      /// </summary>
      private void txtPassword_Enter(object sender, EventArgs e)
      {
         txtPassword.PasswordChar = '*';
         txtPassword.Font = new Font(Font.FontFamily, Font.Size);
         if (bStoredPasswordExists)
            txtPassword.Text = "";
         else
            txtPassword.SelectAll();
         bStoredPasswordUsed = false;
      }

      /// <summary>
      /// If the user left without typing, the placeholder returns and the stored password stays in
      /// force. Otherwise the stored password is dropped so buttonOk_Click reads the textbox.
      /// </summary>
      private void txtPassword_Leave(object sender, EventArgs e)
      {
         if (!passwordChanged && bStoredPasswordExists && txtPassword.Text.Length == 0)
            ShowStoredPassword();
         else
            bStoredPasswordExists = false;
      }

      /// <summary>
      /// Covers a placeholder shown while the box already had focus, for example after
      /// TranslateLoginDialog. The first key removes the placeholder text before the character is
      /// entered.
      /// </summary>
      private void txtPassword_KeyDown(object sender, KeyEventArgs e)
      {
         if (bStoredPasswordUsed)
         {
            txtPassword.Text = "";
            bStoredPasswordUsed = false;
         }
         txtPassword.PasswordChar = '*';
         txtPassword.Font = new Font(Font.FontFamily, Font.Size);
      }

      /// <summary>
      /// Shows the Tag text unmasked and in italics as a visible hint; the real password stays in
      /// the password field.
      /// </summary>
      private void ShowStoredPassword()
      {
         bStoredPasswordUsed = true;
         txtPassword.PasswordChar = '\0';
         txtPassword.Text = (string)txtPassword.Tag;
         txtPassword.Font = new Font(Font.FontFamily, Font.Size, FontStyle.Italic);
      }

      /// <summary>
      /// buttonOk already has DialogResult.OK, so the form closes after this handler unless the
      /// code changes DialogResult. The typed password is taken only when neither the placeholder
      /// is showing nor an unchanged stored password exists; otherwise the stored value is kept.
      /// </summary>
      private void buttonOk_Click(object sender, EventArgs e)
      {
         try
         {
            if (!bStoredPasswordUsed && !(bStoredPasswordExists && !passwordChanged))
            {
               password = txtPassword.Text;
            }
            if (loginCredentials == null)
            {
               loginCredentials = new ElredorLoginCredentials();
            }
            loginCredentials.UserName = txtUserName.Text;
            loginCredentials.Password = password;
            loginCredentials.ConnectTo = txtConnectTo.Text;
            loginCredentials.SystemName = systemName;
            loginCredentials.RememberPassword = RememberPassword;
            loginCredentials.ShowLoginDialog = obtnShowDialog.Checked;
            loginCredentials.IdentifiedExternally = checkBoxSso.Checked;
            loginCredentials.ShowOptions = bShowOptions;
            loginCredentials.Language = Language;
            if (loginCredentials.UseProxy != checkBoxUseProxy.Checked)
            {
               loginCredentials.UseProxy = checkBoxUseProxy.Checked;

            }
            // Clears user name and password if login is identified externely
            if (obtnIdentifiedExternaly.Checked)
            {
               loginCredentials.UserName = "";
               loginCredentials.Password = "";
            }
         }
         catch (PathTooLongException)
         {
            ElredorValidationException exc = new ElredorValidationException(string.Format("The specified connect string '{0}'" +
                "is too long. \r\n\r\nPlease contact your system administrator for the correct connect string.", loginCredentials.ConnectTo));
            exc.Show();
            // Closes the dialog as cancelled instead of OK after the error is shown.
            this.DialogResult = DialogResult.Cancel;
         }
         catch (ElredorException exc)
         {
            exc.Show();
         }
      }

      private void buttonCancel_Click(object sender, EventArgs e)
      {
         Close();
      }

      /// <summary>
      /// Runs its body on the first activation after Load only. Focus and panel positions are set
      /// here, once the form is on screen.
      /// </summary>
      private void frmLogin_Activated(object sender, EventArgs e)
      {
         if (!formLoaded || formActivated)
            return;
         formActivated = true;
         SetFocusToFirstEmptyField();
         // Change of location of ConnectTo will reposition visible controls
         HideOrShowConnectTo();
         EnableOkButton();
      }

      private void txtUserName_TextChanged(object sender, EventArgs e)
      {
         EnableOkButton();
      }

      private void txtPassword_TextChanged(object sender, EventArgs e)
      {
         EnableOkButton();
      }

      /// <summary>
      /// Removes every space from the connect string and moves the caret back by the number of
      /// removed characters. Example: " ab c" with the caret at 5 becomes "abc" with the caret at
      /// 3. Setting Text raises this handler again, but the nested call finds nothing to remove.
      /// </summary>
      private void txtConnectTo_TextChanged(object sender, EventArgs e)
      {
         int selectionStart = txtConnectTo.SelectionStart;
         string nonTrimmedConnectToString = txtConnectTo.Text;
         txtConnectTo.Text = txtConnectTo.Text.Trim();
         txtConnectTo.Text = txtConnectTo.Text.Replace(" ", "");
         if (!nonTrimmedConnectToString.Equals(txtConnectTo.Text))
         {
            selectionStart = selectionStart > 0 ? (selectionStart - (nonTrimmedConnectToString.Length - txtConnectTo.Text.Length)) : selectionStart;
            txtConnectTo.SelectionStart = selectionStart < 0 ? 0 : selectionStart;
         }
         UpdateTitle();
         EnableOkButton();
         changePasswordButton.Enabled = txtConnectTo.Text.Length > 0;
      }

      /// <summary>
      /// When switched on, the credentials panel is hidden and the lower panels move up. The gaps
      /// between them come from the differences of their Tag positions, for example 265 - 233 = 32
      /// units between language and connect-to. The remember-password state is parked in its Tag
      /// and restored when the option is switched off.
      /// </summary>
      private void ToggleIdentifiedExternaly()
      {
         if (obtnIdentifiedExternaly.Checked)
         {
            changePasswordButton.Enabled = false;
            labelInfo.Text = Resources.CredentialsUsed;
            panelCredentials.Visible = false;
            panelCredentials.Enabled = false;
            panelLanguage.Top = panelCredentials.Top;
            panelConnectTo.Top = panelLanguage.Top + ElredorDPIUtilities.Scale(System.Convert.ToInt16(panelConnectTo.Tag) - System.Convert.ToInt16(panelLanguage.Tag));

            if (bHideConnectTo)
            {

               panelOptions.Top = panelConnectTo.Top;
            }
            else
            {

               panelOptions.Top = panelConnectTo.Top + ElredorDPIUtilities.Scale(System.Convert.ToInt16(panelOptions.Tag) - System.Convert.ToInt16(panelConnectTo.Tag));
            }
            panelOptionsOpenId.Top = panelOptions.Top;
            checkBoxRememberPassword.Enabled = false;
            checkBoxRememberPassword.Tag = checkBoxRememberPassword.Checked;
            checkBoxRememberPassword.Checked = false;
         }
         else
         {
            changePasswordButton.Enabled = true;
            labelInfo.Text = Convert.ToString(labelInfo.Tag);
            panelCredentials.Enabled = true;
            panelCredentials.Visible = true;
            // Switched off: every panel returns to its absolute Tag position, scaled for DPI.
            panelLanguage.Top = ElredorDPIUtilities.Scale(System.Convert.ToInt16(panelLanguage.Tag)); ;
            panelConnectTo.Top = ElredorDPIUtilities.Scale(System.Convert.ToInt16(panelConnectTo.Tag)); ;
            if (bHideConnectTo)
            {
               panelOptions.Top = panelConnectTo.Top;
            }
            else
            {

               panelOptions.Top = ElredorDPIUtilities.Scale(System.Convert.ToInt16(panelOptions.Tag)); ;
            }
            panelOptionsOpenId.Top = panelOptions.Top;

            // Without credentials the checkbox is left enabled.
            checkBoxRememberPassword.Enabled = loginCredentials == null || !loginCredentials.RememberPasswordDisabled;
            checkBoxRememberPassword.Checked = System.Convert.ToBoolean(checkBoxRememberPassword.Tag);
         }
         UpdateDialogSize();
      }

      private void obtnDefault_CheckedChanged(object sender, EventArgs e)
      {
         EnableOkButton();
      }

      private void checkBoxIdentifiedExternaly_CheckedChanged(object sender, EventArgs e)
      {
         ToggleIdentifiedExternaly();
         EnableOkButton();
      }

      private void txtPassword_KeyPress(object sender, KeyPressEventArgs e)
      {
         passwordChanged = true;
      }

      /// <summary>
      /// Flips bShowOptions and applies it. Showing options reveals only panelOptionsOpenId, with
      /// the proxy checkbox placed under the SSO checkbox; hiding disables both option panels. The
      /// button text gets "&lt;&lt;" or "&gt;&gt;" after any existing arrows are stripped.
      /// </summary>
      private void ToggleOptions()
      {
         bShowOptions = !bShowOptions;
         if (bShowOptions)
         {
            checkBoxUseProxy.Left = checkBoxSso.Left;
            checkBoxUseProxy.Top = checkBoxSso.Bottom;
            panelOptionsOpenId.Enabled = true;
            panelOptionsOpenId.Visible = true;
            buttonOptions.Text = "<<" + buttonOptions.Text.Trim('<', '>');
         }
         else
         {
            panelOptions.Visible = false;
            panelOptions.Enabled = false;
            panelOptionsOpenId.Enabled = false;
            panelOptionsOpenId.Visible = false;
            buttonOptions.Text = (buttonOptions.Text.Trim('>', '<') + ">>");
         }
         UpdateDialogSize();
      }

      /// <summary>
      /// Resizes the form from DialogHeight, then puts all three buttons one scaled gap below the
      /// lowest visible panel: the OpenId options, the connect-to panel, or the language panel.
      /// </summary>
      private void UpdateDialogSize()
      {
         Size = new Size(ElredorDPIUtilities.Scale(DIALOG_WIDTH), DialogHeight);
         int yButtonPosition;
         if (bShowOptions)
         {
            yButtonPosition = panelOptionsOpenId.Bottom;
         }
         else if (!bHideConnectTo)
         {
            yButtonPosition = panelConnectTo.Bottom;
         }
         else
         {
            yButtonPosition = panelLanguage.Bottom;
         }
         yButtonPosition += ElredorDPIUtilities.Scale(CONTROL_DISTANCE);
         buttonCancel.Top = yButtonPosition;
         buttonOptions.Top = yButtonPosition;
         buttonOk.Top = yButtonPosition;
      }

      private void buttonOptions_Click(object sender, EventArgs e)
      {
         ToggleOptions();
      }

      /// <summary>
      /// Hidden gestures on the picture. A right-button double click toggles the connect-to panel;
      /// a Shift double click toggles the debug console flag and its label.
      /// </summary>
      private void pictureBoxConnectTo_DoubleClick(object sender, EventArgs e)
      {
         if (Control.MouseButtons == MouseButtons.Right)
         {
            bHideConnectTo = !bHideConnectTo; // Toggle hide ConnectTo
            HideOrShowConnectTo();
         }
         else if (Control.ModifierKeys == Keys.Shift)
         {
            startDebugConsole = !startDebugConsole; // Toggle start DebugConsole
            ToggleDebugConsoleTitle();
         }
      }

      private void cmbLanguage_SelectedIndexChanged(object sender, EventArgs e)
      {
         TranslateLoginDialog();
      }

      /// <summary>
      /// Returns true when the text direction does not change. On Cancel, the combo text reverts to
      /// the current UI language. On OK, the current input is saved into loginCredentials, and the
      /// form closes with Retry before the new culture is set for the thread and as default. Both
      /// of those paths return false, so TranslateLoginDialog stops.
      /// </summary>
      private bool ValidateLayoutDirection(CultureInfo cultureInfo)
      {
         if (Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft != cultureInfo.TextInfo.IsRightToLeft)
         {
            if (ElredorMessageBox.Show(Resources.LayoutDirectionChanged, Resources.WELTADORApplications,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question, null) == DialogResult.Cancel)
            {
               cmbLanguage.Text = Weltador.Elredor.Core.ElredorTranslationUtilities.GetDescriptionForLanguageCode(Thread.CurrentThread.CurrentUICulture.Name);
               return false;
            }

            if (loginCredentials == null)
            {
               loginCredentials = new ElredorLoginCredentials();
            }
            loginCredentials.UserName = txtUserName.Text;
            // An unchanged stored password is carried over as is; otherwise whatever is in the box
            // is saved, which may be the placeholder text.
            if (bStoredPasswordExists && !passwordChanged)
            {
               loginCredentials.Password = password;
            }
            else
            { 
               loginCredentials.Password = txtPassword.Text;
            }

            loginCredentials.ConnectTo = txtConnectTo.Text;
            loginCredentials.SystemName = systemName;
            loginCredentials.RememberPassword = RememberPassword;
            loginCredentials.ShowLoginDialog = obtnShowDialog.Checked;
            loginCredentials.IdentifiedExternally = checkBoxSso.Checked;
            loginCredentials.ShowOptions = bShowOptions;
            loginCredentials.Language = Language;

            DialogResult = DialogResult.Retry;
            Close();

            CultureInfo.DefaultThreadCurrentUICulture = Thread.CurrentThread.CurrentUICulture = cultureInfo;
            return false;
         }
         return true;
      }

      /// <summary>
      /// Switches the thread UI culture and re-applies localized resources to the form, its
      /// controls and their direct children. The size is first set in unscaled units;
      /// AutoScaleDimensions is then reset to 96 DPI so the form can rescale. Afterwards every
      /// layout step runs again so panel positions match the current toggles.
      /// </summary>
      private void TranslateLoginDialog()
      {
         var cultureInfo = new CultureInfo(Language);
         if (!ValidateLayoutDirection(cultureInfo))
            return;
         CultureInfo.DefaultThreadCurrentUICulture = Thread.CurrentThread.CurrentUICulture = cultureInfo;

         ComponentResourceManager resources = new ComponentResourceManager(typeof(frmLogin));

         resources.ApplyResources(this, "$this");
         Size = new Size(DIALOG_WIDTH, DialogHeightUnscaled);

         foreach (Control control in Controls)
         {
            resources.ApplyResources(control, control.Name);
            if (control.Name.Equals("labelInfo") && !obtnIdentifiedExternaly.Checked)
               labelInfo.Tag = Resources.EnterCredentials;

            if (control.HasChildren)
            {
               foreach (Control ctrl in control.Controls)
               {
                  if (ctrl.Name.Equals("txtPassword"))
                  {
                     // After a restart from a direction change, the saved input is put back in as
                     // real, masked text rather than as a placeholder.
                     if (RestoreStateAfterLanguageChange)
                     {
                        bStoredPasswordExists = false;
                        txtPassword.PasswordChar = '*';
                        txtPassword.Font = new Font(Font.FontFamily, Font.Size);
                        txtPassword.Text = loginCredentials.Password;
                        continue;
                     }
                     else if (loginCredentials != null && loginCredentials.RememberPassword && password != null)
                     {
                        txtPassword.Tag = "[" + Resources.SavedPassword + "]";
                        bStoredPasswordExists = true;
                        ShowStoredPassword();
                        continue;
                     }
                  }
                  else if (ctrl.Name.Equals("labelDomain"))
                  {
                     toolTip1.SetToolTip(ctrl, resources.GetString("labelDomain.ToolTip"));
                  }
                  else if (ctrl.Name.Equals("checkBoxRememberPassword"))
                  {
                     toolTip1.SetToolTip(ctrl, resources.GetString("checkBoxRememberPassword.ToolTip"));
                  }
                  else if (ctrl.Name.Equals("gbExtendedOptions") && ctrl.HasChildren)
                  {
                     foreach (Control control2 in ctrl.Controls)
                     {
                        resources.ApplyResources(control2, control2.Name);
                     }
                  }
                  resources.ApplyResources(ctrl, ctrl.Name);
               }
            }
         }
         AutoScaleDimensions = new SizeF(96f, 96f);
         EnableOkButton();
         ToggleIdentifiedExternaly();
         HideOrShowConnectTo();
         checkBoxRememberPassword.Tag = checkBoxRememberPassword.Checked;
         // Pre-inverted so ToggleOptions restores the current options state and its layout.
         bShowOptions = !bShowOptions;
         ToggleOptions();
      }
      #endregion Control & View event handling

      #region Properties

      private bool RememberPassword
      {
         get { return checkBoxRememberPassword.Checked; }
      }

      /// <summary>
      /// The same height rule as DialogHeight but in unscaled units, for use before DPI scaling.
      /// Example: with options hidden and an unscaled panelOptions height of 120, the height is 519
      /// - (120 + 8) = 391. A hidden connect-to panel of 30 then removes 38 more, giving 353.
      /// </summary>
      private int DialogHeightUnscaled
      {
         get {
            return DIALOG_HEIGHT - (!bShowOptions ? ElredorDPIUtilities.UnScale(panelOptions.Height) + CONTROL_DISTANCE : ElredorDPIUtilities.UnScale(panelOptions.Height - panelOptionsOpenId.Height))
                                  - (bHideConnectTo ? ElredorDPIUtilities.UnScale(panelConnectTo.Height) + CONTROL_DISTANCE : 0)
                                  - (panelCredentials.Visible ? 0 : ElredorDPIUtilities.UnScale(panelCredentials.Height) + CONTROL_DISTANCE);
         }
      }

      /// <summary>
      /// Starts from the scaled base height and subtracts what is not shown. With options hidden,
      /// the whole options panel plus one gap goes. With options shown, only the part of
      /// panelOptions taller than panelOptionsOpenId goes. A hidden connect-to panel or hidden
      /// credentials each remove their height plus one gap.
      /// </summary>
      private int DialogHeight
      {
         get
         {
            return ElredorDPIUtilities.Scale(DIALOG_HEIGHT)- (!bShowOptions ? panelOptions.Height + ElredorDPIUtilities.Scale(CONTROL_DISTANCE) : panelOptions.Height - panelOptionsOpenId.Height)
                                 - (bHideConnectTo ? panelConnectTo.Height + ElredorDPIUtilities.Scale(CONTROL_DISTANCE) : 0)
                                 - (panelCredentials.Visible ? 0 : panelCredentials.Height + ElredorDPIUtilities.Scale(CONTROL_DISTANCE));
         }
      }

      public ElredorLoginCredentials LoginCredentials
      {
         get { return loginCredentials; }
         set { loginCredentials = value; }
      }

      public bool RestoreStateAfterLanguageChange
      {
         get { return restoreStateAfterLanguageChange; }
         set { restoreStateAfterLanguageChange = value; }
      }

      /// <summary>
      /// Must be set before the form loads, since the value is only read by the layout steps that
      /// run from Load onward.
      /// </summary>
      public bool HideConnectTo
      {
         set { bHideConnectTo = value; }
      }

      public bool IdentifiedExternaly
      {
         get { return obtnIdentifiedExternaly.Checked; }
         set { obtnIdentifiedExternaly.Checked = value; }
      }

      public bool OfflineMode
      {
         get { return offlineMode; }
      }

      public bool StartDebugConsole
      {
         get { return startDebugConsole; }
      }
      /// <summary>
      /// The code of the selected LanguageCode entry, or null when nothing is selected.
      /// </summary>
      public string Language
      {
         get
         {
            if (cmbLanguage.SelectedItem != null && cmbLanguage.SelectedItem is LanguageCode)
               return ((LanguageCode)cmbLanguage.SelectedItem).Code;
            return null;
         }
      }
      #endregion Properties

      /// <summary>
      /// Builds a connection from the current connect string only to ask whether password change is
      /// available. If it is not, the user gets a message instead of the dialog.
      /// </summary>
      private void changePasswordButton_Click(object sender, EventArgs e)
      {
         ElredorConnection elredorConnection = new ElredorConnection();
         elredorConnection.CatchExceptions = false;
         elredorConnection.InteractiveMode = true;
         elredorConnection.ConnectionString = txtConnectTo.Text;
         elredorConnection.SuppressFeedbackMessages = true;

         if (ElredorLoginDialog.IsChangePasswordEnabled(elredorConnection))
         {
            ShowChangePasswordDialog();
         }
         else
            ElredorMessageBox.Show(Resources.PasswordChangeNotEnabled, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
      }

      /// <summary>
      /// On a successful change, the old password input is cleared and focused so the new password
      /// can be typed for this login.
      /// </summary>
      private void ShowChangePasswordDialog()
      {
         string errorMessage = "";
         if (ElredorLoginDialog.ChangePassword(txtUserName.Text, this, txtConnectTo.Text, ref errorMessage))
         {
            this.txtPassword.Clear();
            this.txtPassword.Focus();
         }
      }

   }
}
