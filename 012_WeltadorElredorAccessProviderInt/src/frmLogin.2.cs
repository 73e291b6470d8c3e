/*
 * Runs a Windows Forms login dialog that collects a user name, password, domain, connect string,
 * language and login options, and turns them into an ElredorLoginCredentials object. Values from
 * LoginCredentials, if set before showing, prefill the controls on the first Load. Typing a
 * connect string drives the window title, the language list fetched through a connection built
 * from that text, and the domain list read from the server's LDAP domain file the first time the
 * domain combo is opened. Showing or hiding the credentials, connect-to and options panels
 * restacks them, resizes the window and moves the buttons below the lowest visible panel. OK
 * writes the fields back into the credentials and stores them; a language whose text direction
 * differs closes the dialog with Retry after saving the current input.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Weltador.Elredor;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Interactive.Properties;
using Weltador.Elredor.Core;
using Weltador.Elredor.Windows.Forms;

namespace Weltador.Elredor.AccessProvider.Interactive
{
    class frmLogin : ElredorLocalizedForm
    {

        /// <summary>
        /// Gap in unscaled pixels between stacked panels, and between the last panel and the button
        /// row.
        /// </summary>
        private const int CONTROL_DISTANCE = 8;

        private ElredorLoginCredentials loginCredentials = null;
        /// <summary>
        /// True when the connect-to panel is collapsed, so the options panel takes its slot.
        /// </summary>
        private bool bHideConnectTo;
        /// <summary>
        /// True while the password box shows the unmasked saved-password placeholder instead of
        /// typed text.
        /// </summary>
        private bool bStoredPasswordUsed;
        /// <summary>
        /// True while a remembered password from the credentials is still the one that OK will
        /// submit.
        /// </summary>
        private bool bStoredPasswordExists;
        /// <summary>
        /// Password that OK submits; it starts as the stored password and is replaced by the box
        /// text once the user types.
        /// </summary>
        private string password;
        private string systemName;
        private bool bShowOptions;
        /// <summary>
        /// Set by any key press in the password box, so a remembered password is no longer used.
        /// </summary>
        private bool passwordChanged;
        /// <summary>
        /// Cleared on every connect-string edit, so the next drop-down or key press in the domain
        /// combo queries the new host.
        /// </summary>
        private bool domainComboboxPopulated;
        private bool offlineMode;
        private bool startDebugConsole;
        /// <summary>
        /// Raw domain entries kept at the same indexes as the display names in cmbDomain, so a
        /// selected index can be mapped back to its entry.
        /// </summary>
        private ArrayList domainEntries;
        private string optionalAssemblyPath;
        private Button buttonCancel;
        private Button buttonOk;
        private ComboBox cmbDomain;
        private PictureBox pictureBoxConnectTo;
        private Button buttonOptions;
        private RadioButton obtnShowDialog;
        private RadioButton obtnDefault;
        private RadioButton obtnIdentifiedExternaly;
        private TextBox txtUserName;
        private TextBox txtPassword;
        private RTLPanel panelCredentials;
        private Label labelPassword;
        private Label labelDomain;
        private GroupBox gbExtendedOptions;
        private Label labelDebugInfo;
        private CheckBox checkBoxRememberPassword;
        private RTLPanel panelOptions;
        private RTLPanel panelConnectTo;
        private TextBox txtConnectTo;
        private Label lblConnect;
        private Label labelInfo;
        private Label labelUserName;
        private ToolTip toolTip1;
        private IContainer components;
        private ComboBox cmbLanguage;
        private RTLPanel panelLanguage;
        private Button changePasswordButton;
        private Label labelLanguage;
        private CheckBox checkBoxUseProxy;

        /// <summary>
        /// Full unscaled dialog size with every panel visible; DialogHeight and
        /// DialogHeightUnscaled subtract the hidden panels.
        /// </summary>
        private int DIALOG_WIDTH = 329;
        private int DIALOG_HEIGHT = 549;
        private List<LanguageCode> installedLanguages = new List<LanguageCode>();
        /// <summary>
        /// One-shot flag read in frmLogin_Shown to open the change-password dialog right after the
        /// form first appears.
        /// </summary>
        private bool showPasswordDialogOnStartUp=false;
        private bool showIdleMessage = false;
        /// <summary>
        /// Language chosen before the connect string was last validated, kept so the rebuilt
        /// language list can reselect it.
        /// </summary>
        private LanguageCode selectedLanguage;
        /// <summary>
        /// Load and Activated run their setup only once, so a later Load or activation does not
        /// reset what the user already changed.
        /// </summary>
        private bool formLoaded = false;
        private bool formActivated = false;
        private bool restoreStateAfterLanguageChange;

        public frmLogin()
        {        
            InitializeComponent();

            // The Tag holds the placeholder text that ShowStoredPassword puts in the password box.
            txtPassword.Tag = "[" + Properties.Resources.SavedPassword + "]";
            // Tag keeps the normal prompt so it can be restored when leaving externally identified
            // mode.
            labelInfo.Tag = Properties.Resources.EnterCredentials;

            pictureBoxConnectTo.Image = Properties.Resources.Corporate_Layer_Connect_To;
        }

        public frmLogin(string optionalAssemblyPath)
            : this()
        {
            this.optionalAssemblyPath = optionalAssemblyPath;
        }

        public frmLogin(bool showDialogAlways, bool showPasswordDialogOnStartUp)
            : this()
        {
            this.showPasswordDialogOnStartUp = showPasswordDialogOnStartUp;
            // When the dialog must always be shown, the default option is disabled; the
            // show-dialog radio then gets a tab stop so the option group stays reachable from the
            // keyboard.
            obtnDefault.Enabled = !showDialogAlways;
            if (!obtnDefault.Enabled)
                obtnShowDialog.TabStop = true;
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

        #region Form code
        /// <summary>
        /// Builds the controls from resources; panelLanguage, panelConnectTo and panelOptions carry
        /// their unscaled top positions (264, 296, 328) in Tag, which ToggleIdentifiedExternaly
        /// reads to restack them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogin));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.pictureBoxConnectTo = new System.Windows.Forms.PictureBox();
            this.buttonOptions = new System.Windows.Forms.Button();
            this.labelInfo = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.labelDebugInfo = new System.Windows.Forms.Label();
            this.panelLanguage = new Weltador.Elredor.AccessProvider.Interactive.RTLPanel();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.labelLanguage = new System.Windows.Forms.Label();
            this.panelConnectTo = new Weltador.Elredor.AccessProvider.Interactive.RTLPanel();
            this.txtConnectTo = new System.Windows.Forms.TextBox();
            this.lblConnect = new System.Windows.Forms.Label();
            this.panelCredentials = new Weltador.Elredor.AccessProvider.Interactive.RTLPanel();
            this.cmbDomain = new System.Windows.Forms.ComboBox();
            this.labelDomain = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.labelUserName = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.panelOptions = new Weltador.Elredor.AccessProvider.Interactive.RTLPanel();
            this.checkBoxUseProxy = new System.Windows.Forms.CheckBox();
            this.changePasswordButton = new System.Windows.Forms.Button();
            this.gbExtendedOptions = new System.Windows.Forms.GroupBox();
            this.obtnIdentifiedExternaly = new System.Windows.Forms.RadioButton();
            this.obtnShowDialog = new System.Windows.Forms.RadioButton();
            this.obtnDefault = new System.Windows.Forms.RadioButton();
            this.checkBoxRememberPassword = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConnectTo)).BeginInit();
            this.panelLanguage.SuspendLayout();
            this.panelConnectTo.SuspendLayout();
            this.panelCredentials.SuspendLayout();
            this.panelOptions.SuspendLayout();
            this.gbExtendedOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.BackColor = System.Drawing.SystemColors.Control;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = false;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // pictureBoxConnectTo
            // 
            this.pictureBoxConnectTo.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.pictureBoxConnectTo, "pictureBoxConnectTo");
            this.pictureBoxConnectTo.Name = "pictureBoxConnectTo";
            this.pictureBoxConnectTo.TabStop = false;
            this.pictureBoxConnectTo.DoubleClick += new System.EventHandler(this.pictureBoxConnectTo_DoubleClick);
            // 
            // buttonOptions
            // 
            this.buttonOptions.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.buttonOptions, "buttonOptions");
            this.buttonOptions.Name = "buttonOptions";
            this.buttonOptions.UseVisualStyleBackColor = false;
            this.buttonOptions.Click += new System.EventHandler(this.buttonOptions_Click);
            // 
            // labelInfo
            // 
            this.labelInfo.AutoEllipsis = true;
            resources.ApplyResources(this.labelInfo, "labelInfo");
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Tag = Properties.Resources.EnterCredentials;
            // 
            // labelDebugInfo
            // 
            this.labelDebugInfo.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.labelDebugInfo, "labelDebugInfo");
            this.labelDebugInfo.Name = "labelDebugInfo";
            this.labelDebugInfo.Tag = "";
            // 
            // panelLanguage
            // 
            this.panelLanguage.Controls.Add(this.cmbLanguage);
            this.panelLanguage.Controls.Add(this.labelLanguage);
            resources.ApplyResources(this.panelLanguage, "panelLanguage");
            this.panelLanguage.Name = "panelLanguage";
            this.panelLanguage.Tag = "264";
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.DisplayMember = "Description";
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbLanguage, "cmbLanguage");
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.Sorted = true;
            this.cmbLanguage.SelectedIndexChanged += new System.EventHandler(this.cmbLanguage_SelectedIndexChanged);
            // 
            // labelLanguage
            // 
            resources.ApplyResources(this.labelLanguage, "labelLanguage");
            this.labelLanguage.Name = "labelLanguage";
            // 
            // panelConnectTo
            // 
            this.panelConnectTo.Controls.Add(this.txtConnectTo);
            this.panelConnectTo.Controls.Add(this.lblConnect);
            resources.ApplyResources(this.panelConnectTo, "panelConnectTo");
            this.panelConnectTo.Name = "panelConnectTo";
            this.panelConnectTo.Tag = "296";
            // 
            // txtConnectTo
            // 
            resources.ApplyResources(this.txtConnectTo, "txtConnectTo");
            this.txtConnectTo.Name = "txtConnectTo";
            this.txtConnectTo.TextChanged += new System.EventHandler(this.txtConnectTo_TextChanged);
            this.txtConnectTo.Validating += new System.ComponentModel.CancelEventHandler(this.txtConnectTo_Validating);
            // 
            // lblConnect
            // 
            resources.ApplyResources(this.lblConnect, "lblConnect");
            this.lblConnect.Name = "lblConnect";
            // 
            // panelCredentials
            // 
            this.panelCredentials.Controls.Add(this.cmbDomain);
            this.panelCredentials.Controls.Add(this.labelDomain);
            this.panelCredentials.Controls.Add(this.txtUserName);
            this.panelCredentials.Controls.Add(this.txtPassword);
            this.panelCredentials.Controls.Add(this.labelUserName);
            this.panelCredentials.Controls.Add(this.labelPassword);
            resources.ApplyResources(this.panelCredentials, "panelCredentials");
            this.panelCredentials.Name = "panelCredentials";
            // 
            // cmbDomain
            // 
            this.cmbDomain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbDomain, "cmbDomain");
            this.cmbDomain.Name = "cmbDomain";
            this.cmbDomain.DropDown += new System.EventHandler(this.cmbDomain_DropDown);
            this.cmbDomain.SelectedIndexChanged += new System.EventHandler(this.cmbDomain_SelectedIndexChanged);
            this.cmbDomain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbDomain_KeyDown);
            this.cmbDomain.Leave += new System.EventHandler(this.cmbDomain_Leave);
            // 
            // labelDomain
            // 
            resources.ApplyResources(this.labelDomain, "labelDomain");
            this.labelDomain.Name = "labelDomain";
            this.toolTip1.SetToolTip(this.labelDomain, resources.GetString("labelDomain.ToolTip"));
            // 
            // txtUserName
            // 
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.TextChanged += new System.EventHandler(this.txtUserName_TextChanged);
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Tag = "[To change the saved password, click here]";
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            this.txtPassword.Enter += new System.EventHandler(this.txtPassword_Enter);
            this.txtPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPassword_KeyDown);
            this.txtPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPassword_KeyPress);
            this.txtPassword.Leave += new System.EventHandler(this.txtPassword_Leave);
            // 
            // labelUserName
            // 
            resources.ApplyResources(this.labelUserName, "labelUserName");
            this.labelUserName.Name = "labelUserName";
            // 
            // labelPassword
            // 
            resources.ApplyResources(this.labelPassword, "labelPassword");
            this.labelPassword.Name = "labelPassword";
            // 
            // panelOptions
            // 
            this.panelOptions.Controls.Add(this.checkBoxUseProxy);
            this.panelOptions.Controls.Add(this.changePasswordButton);
            this.panelOptions.Controls.Add(this.gbExtendedOptions);
            this.panelOptions.Controls.Add(this.checkBoxRememberPassword);
            resources.ApplyResources(this.panelOptions, "panelOptions");
            this.panelOptions.Name = "panelOptions";
            this.panelOptions.Tag = "328";
            // 
            // checkBoxUseProxy
            // 
            resources.ApplyResources(this.checkBoxUseProxy, "checkBoxUseProxy");
            this.checkBoxUseProxy.Name = "checkBoxUseProxy";
            // 
            // changePasswordButton
            // 
            resources.ApplyResources(this.changePasswordButton, "changePasswordButton");
            this.changePasswordButton.BackColor = System.Drawing.SystemColors.Control;
            this.changePasswordButton.Name = "changePasswordButton";
            this.changePasswordButton.UseVisualStyleBackColor = false;
            this.changePasswordButton.Click += new System.EventHandler(this.changePasswordButton_Click);
            // 
            // gbExtendedOptions
            // 
            this.gbExtendedOptions.Controls.Add(this.obtnIdentifiedExternaly);
            this.gbExtendedOptions.Controls.Add(this.obtnShowDialog);
            this.gbExtendedOptions.Controls.Add(this.obtnDefault);
            resources.ApplyResources(this.gbExtendedOptions, "gbExtendedOptions");
            this.gbExtendedOptions.Name = "gbExtendedOptions";
            this.gbExtendedOptions.TabStop = false;
            // 
            // obtnIdentifiedExternaly
            // 
            resources.ApplyResources(this.obtnIdentifiedExternaly, "obtnIdentifiedExternaly");
            this.obtnIdentifiedExternaly.Name = "obtnIdentifiedExternaly";
            this.obtnIdentifiedExternaly.TabStop = true;
            this.obtnIdentifiedExternaly.CheckedChanged += new System.EventHandler(this.checkBoxIdentifiedExternaly_CheckedChanged);
            // 
            // obtnShowDialog
            // 
            resources.ApplyResources(this.obtnShowDialog, "obtnShowDialog");
            this.obtnShowDialog.Name = "obtnShowDialog";
            this.obtnShowDialog.TabStop = true;
            // 
            // obtnDefault
            // 
            this.obtnDefault.Checked = true;
            resources.ApplyResources(this.obtnDefault, "obtnDefault");
            this.obtnDefault.Name = "obtnDefault";
            this.obtnDefault.TabStop = true;
            this.obtnDefault.CheckedChanged += new System.EventHandler(this.obtnDefault_CheckedChanged);
            // 
            // checkBoxRememberPassword
            // 
            resources.ApplyResources(this.checkBoxRememberPassword, "checkBoxRememberPassword");
            this.checkBoxRememberPassword.Name = "checkBoxRememberPassword";
            this.toolTip1.SetToolTip(this.checkBoxRememberPassword, resources.GetString("checkBoxRememberPassword.ToolTip"));
            // 
            // frmLogin
            // 
            this.AcceptButton = this.buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.panelLanguage);
            this.Controls.Add(this.labelDebugInfo);
            this.Controls.Add(this.panelConnectTo);
            this.Controls.Add(this.panelCredentials);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.buttonOptions);
            this.Controls.Add(this.pictureBoxConnectTo);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.panelOptions);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogin";
            this.Activated += new System.EventHandler(this.frmLogin_Activated);
            this.Load += new System.EventHandler(this.frmLogin_Load);
            this.Shown += new System.EventHandler(this.frmLogin_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConnectTo)).EndInit();
            this.panelLanguage.ResumeLayout(false);
            this.panelConnectTo.ResumeLayout(false);
            this.panelConnectTo.PerformLayout();
            this.panelCredentials.ResumeLayout(false);
            this.panelCredentials.PerformLayout();
            this.panelOptions.ResumeLayout(false);
            this.panelOptions.PerformLayout();
            this.gbExtendedOptions.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void frmLogin_Shown(object sender, System.EventArgs e)
        {
            Activate();

            // After a restart for a language change, focus goes back to the language combo the
            // user was using.
            if (restoreStateAfterLanguageChange)
            {
                restoreStateAfterLanguageChange = false;
                cmbLanguage.Focus();
            }
            // The flag is cleared before the dialog opens, so later Shown events do not open it
            // again.
            if (showPasswordDialogOnStartUp)
            {
                showPasswordDialogOnStartUp = false;
                ShowChangePasswordDialog();
            }
            // The idle notice is shown once, after the dialog is visible, and then its flag is
            // cleared.
            if (showIdleMessage)
            {
                ElredorMessageBox.Show(Properties.Resources.IdleMessage, Properties.Resources.IdleTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                showIdleMessage = false;
            }
        }

        private void frmLogin_Load(object sender, System.EventArgs e)
        {
            if (formLoaded) // This is needed so the language selection will be retained if the user cancels the server connect string dialog
            {
                return;
            }
            formLoaded = true;

            // Prefill from the supplied credentials; setting the radio buttons raises their
            // CheckedChanged handlers, which restack the panels.
            if (loginCredentials != null)
            {
                txtUserName.Text = loginCredentials.UserName;
                if (!ElredorString.IsEmpty(loginCredentials.Domain))
                {
                    // Only the stored domain is added here and selected at index 0; the full list
                    // is loaded lazily when the combo is opened or typed into.
                    if (domainEntries == null)
                        domainEntries = new ArrayList();
                    string displayName = ElredorLoginCredentials.GetDomainDisplayName(loginCredentials.Domain);
                    if (!domainEntries.Contains(loginCredentials.Domain))
                    {
                        cmbDomain.Items.Add(displayName);
                        domainEntries.Add(loginCredentials.Domain);
                        cmbDomain.SelectedIndex = 0;
                    }
                }
                txtPassword.Tag = "[" + Properties.Resources.SavedPassword + "]";

                txtConnectTo.Text = loginCredentials.ConnectTo;
                password = loginCredentials.Password;
                checkBoxRememberPassword.Checked = loginCredentials.RememberPassword;
                checkBoxRememberPassword.Enabled = !loginCredentials.RememberPasswordDisabled;
                // The Tag remembers the checkbox state so leaving externally identified mode can
                // restore it.
                checkBoxRememberPassword.Tag = checkBoxRememberPassword.Checked;
                obtnIdentifiedExternaly.Checked = loginCredentials.IdentifiedExternally;
                obtnShowDialog.Checked = loginCredentials.ShowLoginDialog;
                checkBoxUseProxy.Checked = loginCredentials.UseProxy;

                // The language list is built only after the connect string is in place, because
                // the languages are fetched through a connection made from that text.
                UpdateLanguagesCombo();

                // Default is set last and is checked only when neither of the other two options
                // was stored.
                obtnDefault.Checked = !loginCredentials.IdentifiedExternally &&
                    !loginCredentials.ShowLoginDialog;

                // ToggleOptions inverts bShowOptions before applying it, so the stored value is
                // inverted here first; for ShowOptions true it becomes false, then true again with
                // the panel shown.
                bShowOptions = !loginCredentials.ShowOptions;
                ToggleOptions();
            }
            else checkBoxUseProxy.Checked = ElredorSettingsReader.GetBoolValue("proxyAutodetect");

            // The saved-password placeholder is shown only when a remembered password exists and
            // the form is not reopening after a language change, in which case
            // TranslateLoginDialog puts the typed password back.
            if (!restoreStateAfterLanguageChange && loginCredentials != null && loginCredentials.RememberPassword && password != null)
            {
                bStoredPasswordExists = true;
                ShowStoredPassword();
            }
        }

        private void UpdateLanguagesCombo()
        {         
            try
            {
                List<LanguageCode> languages = GetLanguages();
                LanguageCode currCultureLanguage = null;
                LanguageCode sameLanguage = null;
                LanguageCode defaultLanguage = null;
                LanguageCode appliedLanguage = null;
                LanguageCode userLanguage = null;

                // Items already in the combo are not added twice, since the list is rebuilt on
                // each connect-string validation.
                foreach (LanguageCode language in languages)
                {
                    if (!cmbLanguage.Items.Contains(language))
                        cmbLanguage.Items.Add(language);
                    
                    // Preselect previously selected language
                    if (selectedLanguage != null && language.Code.Equals(selectedLanguage.Code))
                    {
                        appliedLanguage = language;
                    }

                    // Preselect previously used language
                    else if (loginCredentials != null && !string.IsNullOrEmpty(loginCredentials.Language) && language.Code == loginCredentials.Language)
                    {
                        userLanguage = language;
                    }

                    // A language is tested against the current culture separately from the checks
                    // above, so one item can be both the applied language and the culture match.
                    if (language.Code == CultureInfo.CurrentCulture.Name)
                        currCultureLanguage = language;

                    else if (language.Code.Substring(0, 2) == CultureInfo.CurrentCulture.Name.Substring(0, 2))
                        sameLanguage = language;

                    else if (language.Code.Equals(LanguageCode.DefaultLanguageCode.Code))
                        defaultLanguage = language;
                }
                // Setting SelectedItem raises SelectedIndexChanged when the index changes, which
                // re-translates the dialog into the chosen language.
                if (appliedLanguage != null)
                    cmbLanguage.SelectedItem = appliedLanguage;
                else if (userLanguage != null)
                    cmbLanguage.SelectedItem = userLanguage;
                else if (currCultureLanguage != null)
                    cmbLanguage.SelectedItem = currCultureLanguage;
                else if (sameLanguage != null)
                    cmbLanguage.SelectedItem = sameLanguage;
                else
                    cmbLanguage.SelectedItem = defaultLanguage;

                // The user is told which language was used when the one picked earlier is not
                // offered by the newly validated connection.
                if (selectedLanguage != null && appliedLanguage == null)
                    ElredorMessageBox.Show(this, string.Format(Properties.Resources.LanguageSwitched, ((LanguageCode)cmbLanguage.SelectedItem).Code), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            catch (ElredorException)
            {
                // Connection string was not valid show language selection but not connect to 
               
                bHideConnectTo = false;
                // The connect-to panel is forced visible and emptied so the user can enter a new
                // connect string.
                HideOrShowConnectTo();
                txtConnectTo.Clear();
            }
        }

        /// <summary>
        /// A new connection is made from the current connect-to text on each call; any exception
        /// propagates to the caller, where only ElredorException is caught.
        /// </summary>
        private List<LanguageCode> GetLanguages()
        {
            ElredorConnection connection = new ElredorConnection();
            connection.CatchExceptions = false;
            connection.InteractiveMode = true;
            connection.ConnectionString = txtConnectTo.Text;
            connection.SuppressFeedbackMessages = true;


            return ElredorLoginDialog.GetUsedLanguages(connection);
        }

        private void UpdateTitle()
        {
            // Without credentials, systemName is never assigned here, so the title shows the
            // generic login text.
            if (loginCredentials != null)
            {
                // The stored system name applies only while the connect string still equals the
                // stored one; after any edit the typed text becomes the name.
                if (!String.IsNullOrEmpty(loginCredentials.SystemName) && txtConnectTo.Text.Equals(loginCredentials.ConnectTo))
                {
                    systemName = loginCredentials.SystemName;
                }
                else
                {
                    systemName = txtConnectTo.Text;
                }
            }

            if (String.IsNullOrEmpty(systemName))
            {
                this.Text = Properties.Resources.Login + " - WELTADOR Applications";
            }
            else
            {
                this.Text = systemName + " - WELTADOR Applications";
            }
        }

        private void ReadLDAPDomainConfiguration()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Without a scheme in the connect string, http is used.
                string head = Uri.UriSchemeHttp + Uri.SchemeDelimiter;
                string indata = txtConnectTo.Text;
                string host = indata.Split(new char[] { ';' })[0];
                if (host.IndexOf(Uri.SchemeDelimiter) > 0)
                {
                    head = host.Substring(0, host.IndexOf(Uri.SchemeDelimiter) + Uri.SchemeDelimiter.Length);
                    host = host.Substring(host.IndexOf(Uri.SchemeDelimiter) + Uri.SchemeDelimiter.Length);
                }
                host = host.Substring(0, host.IndexOf('/') > -1 ? host.IndexOf('/') : host.Length);
                host = host.Substring(0, host.IndexOf('?') > -1 ? host.IndexOf('?') : host.Length);
                HttpWebRequest webReq = ElredorConnectionUtil.CreateWebRequest(head + host + "/" + "fndext/clientgateway/ldap-domain-config.xml", checkBoxUseProxy.Checked);
                // A one-second timeout keeps the dialog from hanging on an unreachable host while
                // the wait cursor is shown.
                webReq.Timeout = 1000;

                WebResponse webRes = webReq.GetResponse();
                Stream stream = webRes.GetResponseStream();
                byte[] buffer = new byte[10000];
                string response = String.Empty;
                // Starts at 1 so the loop runs at least once; it ends when Read returns 0 at the
                // end of the stream.
                int readLength = 1;
                while (readLength > 0)
                {
                    readLength = stream.Read(buffer, 0, buffer.Length);
                    response += Encoding.ASCII.GetString(buffer, 0, readLength);
                }
                stream.Close();

                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external references in the downloaded XML are not fetched
                // while it is parsed.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(new StringReader(response));
                XmlNodeList nl = xmlDoc.GetElementsByTagName("domain");

                // Both lists are replaced together so their indexes stay aligned.
                domainEntries = new ArrayList();

                cmbDomain.Items.Clear();
                // With no domain elements, the combo stays empty and its enabled state is left
                // unchanged.
                if (nl.Count == 0)
                {
                    this.Cursor = Cursors.Default;
                    return;
                }
                cmbDomain.Enabled = true;
                for (int i = 0; i < nl.Count; i++)
                {
                    // The whole domain element is kept as the entry, and only its display name is
                    // shown in the combo.
                    domainEntries.Add(nl[i].OuterXml);
                    cmbDomain.Items.Add(ElredorLoginCredentials.GetDomainDisplayName(nl[i].OuterXml));
                    // Preselects the stored domain when the credentials hold one.
                    if (loginCredentials != null && !string.IsNullOrEmpty(loginCredentials.Domain) && loginCredentials.Domain.Equals(nl[i].OuterXml))
                    {
                        cmbDomain.SelectedIndex = i;
                    }
                }
                // A trailing empty entry lets the user choose no domain; the Back key in the combo
                // selects it.
                cmbDomain.Items.Add("");
                domainEntries.Add("");
            }
            catch
            {
                cmbDomain.Items.Clear();
            }
            this.Cursor = Cursors.Default;
        }

        private void EnableOkButton()
        {
            // When identified externally, no user name is needed, only a connect string.
            if (obtnIdentifiedExternaly.Checked)
            {
                buttonOk.Enabled = (txtConnectTo.Text.Length > 0);
                return;
            }

            // A user name made only of spaces does not count; the password may be empty.
            buttonOk.Enabled = ((txtUserName.Text.Trim().Length > 0) &&
                (txtConnectTo.Text.Length > 0));
        }

        private void HideOrShowConnectTo()
        {
            if (bHideConnectTo)
            {
                panelConnectTo.Visible = false;
                panelConnectTo.Enabled = false;

                // The options panel moves up into the slot of the hidden connect-to panel.
                panelOptions.Top = panelConnectTo.Top;
            }
            else
            {
                panelConnectTo.Visible = true;
                panelConnectTo.Enabled = true;

                panelOptions.Top = panelConnectTo.Bottom;
            }

            UpdateDialogSize();
        }

        private void ToggleDebugConsoleTitle()
        {
            // The debug-console suffix is shown only when the setting enableDebugMonitorOnStartUp
            // is true, which it is by default when missing.
            if (!ElredorSettingsReader.GetBoolValue("enableDebugMonitorOnStartUp", true))
            {
                return;
            }
            string debugConsoleTitle = " (DebugConsole)";
            if (startDebugConsole)
            {
                labelDebugInfo.Text = labelDebugInfo.Text + debugConsoleTitle;
            }
            else
            {
                labelDebugInfo.Text = labelDebugInfo.Text.Replace(debugConsoleTitle, "");
            }
            // The red label is hidden whenever it has no text left.
            labelDebugInfo.Visible = labelDebugInfo.Text.Length != 0;
        }

        private void SetFocusToFirstEmptyField()
        {
            Control ctrlFocus;

            // Focus goes to the first empty field among user name, password and a visible connect
            // string, and falls back to the user name when none is empty.
            if (txtUserName.Text.Length == 0)
                ctrlFocus = txtUserName;
            else if (txtPassword.Text.Length == 0)
                ctrlFocus = txtPassword;
            else if (!bHideConnectTo && txtConnectTo.Text.Length == 0)
                ctrlFocus = txtConnectTo;
            else
                ctrlFocus = txtUserName;

            ctrlFocus.Focus();
        }

        private void txtPassword_Enter(object sender, System.EventArgs e)
        {
            // Entering the box always masks it again; a shown placeholder is erased so the user
            // starts typing a new password.
            txtPassword.PasswordChar = '*';
            txtPassword.Font = new Font(this.Font.FontFamily, this.Font.Size);
            if (bStoredPasswordExists)
                txtPassword.Text = "";
            else
                txtPassword.SelectAll();

            // After this, OK uses the stored password only while bStoredPasswordExists holds and
            // nothing has been typed.
            bStoredPasswordUsed = false;
        }

        private void txtPassword_Leave(object sender, System.EventArgs e)
        {
            // Leaving an empty box without typing brings back the placeholder; anything else drops
            // the stored password so OK takes the box text.
            if (!passwordChanged && bStoredPasswordExists && txtPassword.Text.Length == 0)
                ShowStoredPassword();
            else
                bStoredPasswordExists = false;
        }

        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // A key press on a placeholder that is still shown clears it before the character is
            // inserted.
            if (bStoredPasswordUsed)
            {
                txtPassword.Text = "";
                bStoredPasswordUsed = false;
            }
            txtPassword.PasswordChar = '*';
            txtPassword.Font = new Font(this.Font.FontFamily, this.Font.Size);
        }

        private void ShowStoredPassword()
        {
            bStoredPasswordUsed = true;
            // The placeholder is shown unmasked and in italics so it cannot be mistaken for the
            // real password.
            txtPassword.PasswordChar = '\0';
            txtPassword.Text = (string)txtPassword.Tag;
            txtPassword.Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Italic);
        }

        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The box text is ignored while the placeholder is shown or while a stored
                // password is still unchanged; in those cases the password from the credentials is
                // submitted.
                if (!bStoredPasswordUsed && !(bStoredPasswordExists && !passwordChanged))
                    password = txtPassword.Text;

                if (loginCredentials == null)
                    loginCredentials = new ElredorLoginCredentials();

                loginCredentials.UserName = txtUserName.Text;
                loginCredentials.Password = password;

                if (cmbDomain.SelectedIndex > -1)
                {
                    // The selected index is mapped through domainEntries, so the whole stored
                    // entry is submitted rather than its display name.
                    loginCredentials.Domain = domainEntries[cmbDomain.SelectedIndex].ToString();
                }
                else
                {
                    loginCredentials.Domain = string.Empty;
                }
                loginCredentials.ConnectTo = txtConnectTo.Text;
                loginCredentials.SystemName = systemName;
                loginCredentials.RememberPassword = RememberPassword;
                loginCredentials.ShowLoginDialog = obtnShowDialog.Checked;
                loginCredentials.IdentifiedExternally = obtnIdentifiedExternaly.Checked;
                loginCredentials.ShowOptions = bShowOptions;
                loginCredentials.Language = Language;
                // UseProxy is assigned only when it differs from the current value.
                if (loginCredentials.UseProxy != checkBoxUseProxy.Checked)
                {
                    loginCredentials.UseProxy = checkBoxUseProxy.Checked;
                }

                // Values are stored before the external-identification fields are blanked, so the
                // stored record keeps the user name and domain while the returned credentials hold
                // empty strings.
                ElredorLoginCredentialsStorage.StoreValues(loginCredentials);

                if (obtnIdentifiedExternaly.Checked)
                {
                    loginCredentials.UserName = "";
                    loginCredentials.Password = "";
                    loginCredentials.Domain = "";
                }
            }
            catch (PathTooLongException)
            {
                ElredorException se = new ElredorValidationException(String.Format("The specified connect string '{0}'is too long. " +
                                                                           "\r\n\r\nPlease contact your system administrator for the correct connect string.", loginCredentials.ConnectTo));
                se.Show();
                // A connect string that is too long ends the dialog with Cancel after the message.
                this.DialogResult = DialogResult.Cancel;
            }
            catch (ElredorException fe)
            {
                fe.Show();
            }
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        #endregion

        #region Event Callbacks
        private void frmLogin_Activated(object sender, System.EventArgs e)
        {
            // Setup runs on the first activation only, so switching windows does not move focus or
            // reset the layout.
            if (formActivated) // This is needed so the language selection will be retained if the user cancels the server connect string dialog
            {
                return;
            }
            formActivated = true;

            // Focus is placed before the panels are laid out and the OK button is enabled.
            SetFocusToFirstEmptyField();
            HideOrShowConnectTo();
            EnableOkButton();
        }

        private void txtUserName_TextChanged(object sender, System.EventArgs e)
        {
            EnableOkButton();
        }

        private void txtPassword_TextChanged(object sender, System.EventArgs e)
        {
            EnableOkButton();
        }

        private void txtConnectTo_TextChanged(object sender, System.EventArgs e)
        {
            // Spaces are removed anywhere in the connect string; the caret moves left by the
            // number of characters removed, so for "ab c" with the caret at 4 it lands at 3 in
            // "abc".
            int oldPos = txtConnectTo.SelectionStart;
            string textBefore = txtConnectTo.Text;
            txtConnectTo.Text = txtConnectTo.Text.Trim();
            txtConnectTo.Text = txtConnectTo.Text.Replace(" ", "");
            if(!textBefore.Equals(txtConnectTo.Text))
            {
                oldPos = oldPos > 0? oldPos - (textBefore.Length - txtConnectTo.Text.Length): oldPos;
                txtConnectTo.SelectionStart = oldPos < 0 ? 0 : oldPos;            
            }
            UpdateTitle();
            EnableOkButton();
            // Changing the password needs a connect string to ask the server.
            changePasswordButton.Enabled = txtConnectTo.Text.Length>0;
            // A new connect string may point to another host, so the domain list is fetched again
            // on next use.
            domainComboboxPopulated = false;
        }

        private void ToggleIdentifiedExternaly()
        {
            if (obtnIdentifiedExternaly.Checked)
            {
                // In externally identified mode the credentials panel is removed and the panels
                // below move up into its space.
                changePasswordButton.Enabled = false;
                labelInfo.Text = Properties.Resources.CredentialsUsed;

                panelCredentials.Visible = false;
                panelCredentials.Enabled = false;

                panelLanguage.Top = panelCredentials.Top;
                // Spacing comes from the difference of the unscaled tops in Tag: 296 - 264 = 32,
                // scaled, between the language and connect-to panels.
                panelConnectTo.Top = panelLanguage.Top + ElredorDPIUtilities.Scale(Convert.ToInt16(panelConnectTo.Tag) - Convert.ToInt16(panelLanguage.Tag));
                if (bHideConnectTo)
                {
                    panelOptions.Top = panelConnectTo.Top;
                }
                else
                {
                    panelOptions.Top = panelConnectTo.Top + ElredorDPIUtilities.Scale(Convert.ToInt16(panelOptions.Tag) - Convert.ToInt16(panelConnectTo.Tag));
                }

                // Remember-password is unchecked and disabled, and its previous state is kept in
                // Tag for when this mode is left.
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

                // Back in normal mode the panels return to their unscaled tops in Tag, scaled for
                // the current DPI.
                panelLanguage.Top = ElredorDPIUtilities.Scale((int)Convert.ToInt16(panelLanguage.Tag));
                panelConnectTo.Top = ElredorDPIUtilities.Scale((int)Convert.ToInt16(panelConnectTo.Tag));
                if (bHideConnectTo)
                {
                    panelOptions.Top = panelConnectTo.Top;
                }
                else panelOptions.Top = ElredorDPIUtilities.Scale((int)Convert.ToInt16(panelOptions.Tag));

                // Without credentials the checkbox is left enabled.
                checkBoxRememberPassword.Enabled = loginCredentials == null || !loginCredentials.RememberPasswordDisabled;
                // Restores the state stashed in Tag, either by Load or by entering externally
                // identified mode.
                checkBoxRememberPassword.Checked = Convert.ToBoolean(checkBoxRememberPassword.Tag);
            }
            UpdateDialogSize();
        }

        private void obtnDefault_CheckedChanged(object sender, System.EventArgs e)
        {
            EnableOkButton();
        }

        private void checkBoxIdentifiedExternaly_CheckedChanged(object sender, System.EventArgs e)
        {
            ToggleIdentifiedExternaly();
            EnableOkButton();
        }

        private void txtPassword_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            this.passwordChanged = true;
        }

        private void cmbDomain_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            EnableOkButton();
        }

        private void cmbDomain_Leave(object sender, System.EventArgs e)
        {
            // When no item is selected, typed text is matched against the display names of the
            // stored entries, and the first match is selected.
            if (cmbDomain.SelectedIndex < 0)
            {
                for (int i = 0; i < cmbDomain.Items.Count; i++)
                {
                    if (ElredorLoginCredentials.GetDomainDisplayName(domainEntries[i].ToString()).Equals(cmbDomain.Text))
                    {
                        cmbDomain.SelectedIndex = i;
                        return;
                    }
                }
            }
        }

        private void cmbDomain_DropDown(object sender, System.EventArgs e)
        {
            // Domains are loaded on first use, and again after a connect-string change or while
            // the list is still empty.
            if (!domainComboboxPopulated || cmbDomain.Items.Count == 0)
            {
                ReadLDAPDomainConfiguration();
                domainComboboxPopulated = true;
            }
        }

        private void cmbDomain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (!domainComboboxPopulated || cmbDomain.Items.Count == 0)
            {
                ReadLDAPDomainConfiguration();
                domainComboboxPopulated = true;
            }
            // Backspace selects the empty trailing entry, so the domain is cleared instead of text
            // being deleted.
            if (e.KeyCode == Keys.Back)
            {
                cmbDomain.SelectedItem = "";
                e.Handled = true;
            }
        }

        private void ToggleOptions()
        {
            bShowOptions = !bShowOptions;

            if (bShowOptions)
            {
                panelOptions.Enabled = true;
                panelOptions.Visible = true;

                // The << or >> marker is stripped and put back on the side that matches the new
                // state.
                buttonOptions.Text = "<<" + buttonOptions.Text.Trim(new char[] { '<', '>' });
            }
            else
            {
                panelOptions.Visible = false;
                panelOptions.Enabled = false;

                buttonOptions.Text = buttonOptions.Text.Trim(new char[] { '>', '<' }) + ">>";
            }

            UpdateDialogSize();
        }

        private void UpdateDialogSize()
        {
            // Width is fixed; height is the full height minus each hidden panel and its gap.
            Size = new Size(ElredorDPIUtilities.Scale(DIALOG_WIDTH), this.DialogHeight);

            int bottom;
            // Buttons go below the options panel when it is shown, otherwise below the connect-to
            // panel, otherwise below the language panel.
            if (bShowOptions)
            {
                bottom = panelOptions.Bottom;
            }
            else if (!bHideConnectTo)
            {
                bottom = panelConnectTo.Bottom;
            }
            else
            {
                bottom = panelLanguage.Bottom;
            }

            bottom += ElredorDPIUtilities.Scale(CONTROL_DISTANCE);
            buttonCancel.Top = bottom;
            buttonOptions.Top = bottom;
            buttonOk.Top = bottom;
        }

        private void buttonOptions_Click(object sender, System.EventArgs e)
        {
            ToggleOptions();
        }

        private void pictureBoxConnectTo_DoubleClick(object sender, System.EventArgs e)
        {
            // Double-clicking the picture with the right button toggles the connect-to panel; with
            // Shift held it toggles the debug-console flag.
            if (Control.MouseButtons == MouseButtons.Right)
            {
                bHideConnectTo = !bHideConnectTo;
                HideOrShowConnectTo();
            }
            else if (Control.ModifierKeys == Keys.Shift)
            {
                startDebugConsole = !startDebugConsole;
                ToggleDebugConsoleTitle();
            }
        }
        #endregion

        #region Language Code
        /// <summary>
        /// Every change of the language selection, including programmatic ones, re-translates the
        /// dialog.
        /// </summary>
        private void cmbLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            TranslateLoginDialog();
        }

        private bool ValidateLayoutDirection(CultureInfo cultureInfo)
        {
            // Check if the layout direction changes
            if (Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft != cultureInfo.TextInfo.IsRightToLeft)
            {
                DialogResult result = ElredorMessageBox.Show(Properties.Resources.LayoutDirectionChanged,
                    Properties.Resources.WELTADORApplications, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                if (result == DialogResult.Cancel)
                {
                    // On Cancel the combo is set back to the description of the current UI
                    // culture.
                    cmbLanguage.Text = ElredorTranslationUtilities.GetDescriptionForLanguageCode(Thread.CurrentThread.CurrentUICulture.Name);
                    return false;
                }

                // Save current values on control
                if (loginCredentials == null)
                    loginCredentials = new ElredorLoginCredentials();

                loginCredentials.UserName = txtUserName.Text;
                // A remembered password the user did not change is saved as-is; otherwise the
                // typed text is saved.
                if (this.bStoredPasswordExists && !passwordChanged)
                {
                    loginCredentials.Password = password;
                }
                else
                {
                    loginCredentials.Password = txtPassword.Text;
                }

                if (cmbDomain.SelectedIndex > -1)
                {
                    loginCredentials.Domain = domainEntries[cmbDomain.SelectedIndex].ToString();
                }
                else
                {
                    loginCredentials.Domain = string.Empty;
                }
                loginCredentials.ConnectTo = txtConnectTo.Text;
                loginCredentials.SystemName = systemName;
                loginCredentials.RememberPassword = RememberPassword;
                loginCredentials.ShowLoginDialog = obtnShowDialog.Checked;
                loginCredentials.IdentifiedExternally = obtnIdentifiedExternaly.Checked;
                loginCredentials.ShowOptions = bShowOptions;
                loginCredentials.Language = Language;

                DialogResult = DialogResult.Retry;
                Close();

                // The new culture is set after Close, and false keeps TranslateLoginDialog from
                // translating a closing form.
                CultureInfo.DefaultThreadCurrentUICulture = Thread.CurrentThread.CurrentUICulture = cultureInfo;

                return false;
            }

            return true;
        }

        private void TranslateLoginDialog()
        {

            // Language comes from the selected combo item.
            CultureInfo culture = new CultureInfo(Language);
            if (!ValidateLayoutDirection(culture))
                return;

            // Both the thread culture and the default for new threads are set, so resources load
            // in the chosen language.
            CultureInfo.DefaultThreadCurrentUICulture = Thread.CurrentThread.CurrentUICulture = culture;

            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmLogin));
            // The form itself is re-translated first, then each control in turn.
            resources.ApplyResources(this, "$this");

            //
            // Unscale the dialog
            //
            Size = new Size(DIALOG_WIDTH, this.DialogHeightUnscaled);

            foreach (Control ctrl in Controls)
            {
                resources.ApplyResources(ctrl, ctrl.Name);
                // The prompt kept in Tag is refreshed only in normal mode; in externally
                // identified mode the label keeps its other text.
                if (ctrl.Name.Equals("labelInfo") && !obtnIdentifiedExternaly.Checked)
                    labelInfo.Tag = Properties.Resources.EnterCredentials;

                if (ctrl.HasChildren)
                {
                    foreach (Control child in ctrl.Controls)
                    {
                        if (child.Name.Equals("txtPassword"))
                        {
                            // After a restart for a language change, the password typed before is
                            // put back masked instead of the placeholder, and resource text for
                            // the box is skipped.
                            if (restoreStateAfterLanguageChange)
                            {
                                bStoredPasswordExists = false;
                                txtPassword.PasswordChar = '*';
                                txtPassword.Font = new Font(this.Font.FontFamily, this.Font.Size);
                                txtPassword.Text = loginCredentials.Password;
                                continue;
                            }
                            else if (loginCredentials != null && loginCredentials.RememberPassword && password != null)
                            {
                                txtPassword.Tag = "[" + Properties.Resources.SavedPassword + "]";
                                bStoredPasswordExists = true;
                                ShowStoredPassword();
                                continue;
                            }
                        }
                        else if (child.Name.Equals("labelDomain"))
                        {
                            toolTip1.SetToolTip(child, resources.GetString("labelDomain.ToolTip"));
                        }
                        else if (child.Name.Equals("checkBoxRememberPassword"))
                        {
                            toolTip1.SetToolTip(child, resources.GetString("checkBoxRememberPassword.ToolTip"));
                        }
                        else if (child.Name.Equals("gbExtendedOptions"))
                        {
                            if (child.HasChildren)
                            {
                                // Radio buttons sit one level deeper, inside the group box, so
                                // they are translated here.
                                foreach (Control radio in child.Controls)
                                {
                                    resources.ApplyResources(radio, radio.Name);
                                }
                            }
                        }
                        resources.ApplyResources(child, child.Name);
                    }
                }
            }

            // After resources are applied, the panels are restacked and the window is resized for
            // the current modes.
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            HideOrShowConnectTo();
            EnableOkButton();
            ToggleIdentifiedExternaly();

            // ToggleOptions flips bShowOptions before applying it, so it is flipped here first to
            // give the show/hide controls the current state.
            bShowOptions = !bShowOptions;
            ToggleOptions();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Set before the dialog is shown to prefill it; read after OK or Retry to get the entered
        /// values.
        /// </summary>
        public ElredorLoginCredentials LoginCredentials
        {
            get { return loginCredentials; }
            set { loginCredentials = value; }
        }

        /// <summary>
        /// Set when the dialog is reopened after a language change that altered the text direction.
        /// </summary>
        public bool RestoreStateAfterLanguageChange
        {
            get { return restoreStateAfterLanguageChange; }
            set { restoreStateAfterLanguageChange = value; }
        }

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
        /// Null when nothing is selected or the selection is not a LanguageCode.
        /// </summary>
        public string Language
        {
            get
            {
                if (cmbLanguage.SelectedItem != null && cmbLanguage.SelectedItem is LanguageCode)
                    return (cmbLanguage.SelectedItem as LanguageCode).Code;
                return null;
            }
        }

        private bool RememberPassword
        {
            get { return checkBoxRememberPassword.Checked; }
        }

        //
        // Dialog height WITHOUT over zealous DPI scaling
        // This gets unscaled again on dialog load
        //
        private int DialogHeightUnscaled
        {
            get
            {
                // Same subtraction as DialogHeight, using unscaled panel heights; with options
                // hidden it is 549 minus the unscaled options height minus 8.
                return DIALOG_HEIGHT
                    - (bShowOptions ? 0 : ElredorDPIUtilities.UnScale(panelOptions.Height) + CONTROL_DISTANCE)
                    - (obtnIdentifiedExternaly.Checked ? ElredorDPIUtilities.UnScale(panelCredentials.Height) + CONTROL_DISTANCE : 0)
                    - (bHideConnectTo ? ElredorDPIUtilities.UnScale(panelConnectTo.Height) + CONTROL_DISTANCE : 0);
            }
        }

        //
        // Dialog height WITH over zealous DPI scaling
        // This gets un-scaled again on dialog load
        //
        private int DialogHeight
        {
            get
            {
                // The scaled full height minus each hidden panel's current height and the scaled
                // gap.
                return ElredorDPIUtilities.Scale(DIALOG_HEIGHT)
                    - (bShowOptions ? 0 : panelOptions.Height + ElredorDPIUtilities.Scale(CONTROL_DISTANCE))
                    - (obtnIdentifiedExternaly.Checked ? panelCredentials.Height + ElredorDPIUtilities.Scale(CONTROL_DISTANCE) : 0)
                    - (bHideConnectTo ? panelConnectTo.Height + ElredorDPIUtilities.Scale(CONTROL_DISTANCE) : 0);
            }
        }

        #endregion

        private void changePasswordButton_Click(object sender, System.EventArgs e)
        {
            // The server is asked through the connect string whether password changes are allowed
            // before the dialog opens.
            ElredorConnection connection = new ElredorConnection();
            connection.CatchExceptions = false;
            connection.InteractiveMode = true;
            connection.ConnectionString = txtConnectTo.Text;
            connection.SuppressFeedbackMessages = true;

            if (ElredorLoginDialog.IsChangePasswordEnabled(connection))
            {
                ShowChangePasswordDialog();
            }
            else
            {
                ElredorMessageBox.Show(Properties.Resources.PasswordChangeNotEnabled, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void ShowChangePasswordDialog()
        {
            string errorMessage = "";
            // After a successful change, the old password text is cleared and focus returns to the
            // box for the new one.
            if (ElredorLoginDialog.ChangePassword(txtUserName.Text, this, txtConnectTo.Text, ref errorMessage))
            {
                txtPassword.Clear();
                txtPassword.Focus();
            }
        }

        private void txtConnectTo_Validating(object sender, CancelEventArgs e)
        {
            // The current choice is kept before the list is cleared, so UpdateLanguagesCombo can
            // reselect it for the new connect string or report the fallback.
            selectedLanguage = (LanguageCode)cmbLanguage.SelectedItem;
            cmbLanguage.Items.Clear();
            UpdateLanguagesCombo();
        }

    }
}
