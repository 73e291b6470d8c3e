/*
 * Presents a fixed-size login dialog where the user enters an https server address and picks a
 * display language, then signs in through OpenID in an embedded WebView2 browser. On construction
 * the form loads saved preferences from an XML file in the roaming application data folder into
 * the application settings. It then builds the language list from culture-named folders beside the
 * executing assembly and enables OK only for https addresses. Clicking OK checks for the WebView2
 * runtime, saves the preferences to both stores, and calls Authenticate, which builds a new
 * session context and keeps it only if sign-in succeeds. AuthenticationUiHelper supplies the
 * sign-in window and a dispatcher loop that keeps message pumping and awaits working on its
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Weltador.Application.Br.Authenticator.Enumerations;
using System.Xml.Serialization;
using Weltador.Application.Br.Authenticator.Interactive.Properties;
using Enums = Weltador.Application.Br.Authenticator.Enumerations;
using Microsoft.Web.WebView2.Core;

namespace Weltador.Application.Br.Authenticator.Interactive
{
    /// <summary>
    /// Exposes the outcome of a login through SessionContext and Authenticated, which this form
    /// sets after a sign-in attempt.
    /// </summary>
    public class EndUserLoginForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelConnectStringGreenHouse;
        private System.Windows.Forms.TextBox textBoxConnectionString;
        private System.Windows.Forms.PictureBox pictureBoxSplash;
        private System.Windows.Forms.CheckBox checkBoxShowDialogAtStartup;
        private System.Windows.Forms.Label labelLanguage;
        private System.Windows.Forms.ComboBox comboBoxLanguage;

        /// <summary>
        /// Gets the SessionContext instance for the interactive end user login flow
        /// </summary>
        public Interfaces.ISessionContext SessionContext { get; internal set; }

        /// <summary>
        /// Becomes true only on the OK path after a successful sign-in; nothing in this form sets
        /// it back to false.
        /// </summary>
        public bool Authenticated { get; internal set; }

        /// <summary>
        /// Gets the clientId to be used for generating login requests
        /// </summary>
        public string ClientId { get; } = "WELTADOR_business_reporter";

        /// <summary>
        /// Gets the scope to be used for generating login requests
        /// </summary>
        public string Scope { get; } = "openid microprofile-jwt";

        /// <summary>
        /// Relative path segments that Authenticate appends to the normalised connect string to
        /// form the redirect and realm URIs.
        /// </summary>
        readonly string redirect = "redirect";
        readonly string authority = "auth/realms/";

        /// <summary>
        /// gets or sets the AlwaysShowSettingsDialog user setting
        /// </summary>
        public bool AlwaysShowSettingsDialog
        {
            get
            {
                return Interactive.Properties.Settings.Default.ALWAYSSHOWSETTINGSDIALOG;
            }
            // Saves at once, so the checkbox handler persists each change without waiting for OK.
            set
            {
                Interactive.Properties.Settings.Default.ALWAYSSHOWSETTINGSDIALOG = value;
                Interactive.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Language code read by Authenticate; it matches the combo only after
        /// StoreCredentialsAndSettings has copied the selection into the settings.
        /// </summary>
        public string SelectedLanguageCode
        {
            get
            {
                return Interactive.Properties.Settings.Default.SELECTEDLANGUAGE;
            }
            set
            {
                Interactive.Properties.Settings.Default.SELECTEDLANGUAGE = value;
                Interactive.Properties.Settings.Default.Save();
            }
        }
        public EndUserLoginForm()
        {
            InitializeComponent();

            SetPicture();//Select a splash picture randomly

            // Must run before PopulateLanguageCombo, because it loads the saved language from the
            // XML file into the settings that the combo selection reads.
            FetchCredentialsAndSettings();

            List<LanguageCode> languages = GetLanguageList();
            PopulateLanguageCombo(languages);

            // Sets the first OK state from the loaded address; after that the TextChanged handler
            // keeps it current.
            ValidateConnectStringAndSetOkButtonState();

            StartPosition = FormStartPosition.CenterScreen;
        }

        private async void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (!EnsureWebView2RuntimeInstalled())
                {
                    return;
                }
                // Disabled while the sign-in awaits, so a second click or Enter press cannot start
                // another attempt; the finally block re-enables it on every path, including the
                // early return.
                this.buttonOk.Enabled = false;
                // Preferences are saved before signing in, so they persist even when
                // authentication fails.
                StoreCredentialsAndSettings();

                // On failure the dialog stays open for another try, and Authenticate has already
                // shown any error.
                if (await Authenticate())
                {
                    Authenticated = true;
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            finally
            {
                this.buttonOk.Enabled = true;
            }
        }

        /// <summary>
        /// Shows an error box and returns false when no runtime is found, so the OK handler stops
        /// before saving or signing in.
        /// </summary>
        private bool EnsureWebView2RuntimeInstalled()
        {
            if (AuthenticationUiHelper.IsWebView2RuntimeInstalled())
            {
                return true;
            }

            MessageBox.Show(
                "This application requires the Microsoft Edge WebView2 Runtime. Please install it from https://go.microsoft.com/fwlink/p/?LinkId=2124703",
                "WELTADOR Cloud - End User Login",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);

            return false;
        }

        private void SetPicture()
        {
            Random random = new Random();
            // Next(1, 6) yields 1 to 5, one case per splash image, so the switch always assigns an
            // image.
            int rand = random.Next(1, 6);

            switch (rand)
            {

                case 1:

                    pictureBoxSplash.Image = Interactive.Properties.Resources.Corporate_Layer_Connect_To1;
                    break;

                case 2:
                    pictureBoxSplash.Image = Interactive.Properties.Resources.Corporate_Layer_Connect_To2;
                    break;

                case 3:
                    pictureBoxSplash.Image = Interactive.Properties.Resources.Corporate_Layer_Connect_To3;
                    break;

                case 4:
                    pictureBoxSplash.Image = Interactive.Properties.Resources.Corporate_Layer_Connect_To4;
                    break;

                case 5:
                    pictureBoxSplash.Image = Interactive.Properties.Resources.Corporate_Layer_Connect_To;
                    break;

            }

        }

        /// <summary>
        /// Authenticates if the corresponding server is an WELTADOR/11 (Authentication) instance
        /// </summary>
        /// <returns>boolean result representing success or failure</returns>
        public async Task<bool> Authenticate()
        {
            try
            {
                // Kept so the form's current context survives a failed attempt.
                var oldContext = this.SessionContext;
                var connectString = this.textBoxConnectionString.Text.Trim();
                // Normalises to a trailing slash so the appended segments join cleanly: an address
                // S becomes S/, giving realm URI S/auth/realms/R and redirect URI S/redirect for
                // realm R.
                if (!connectString.EndsWith("/"))
                {
                    connectString += "/";
                }

                // The new context is built on the side and becomes SessionContext only after
                // success.
                SessionContext nextContext = new SessionContext(AuthTypeEnum.OpenIdAuthType, EndpointTypeEnum.ReportingEngine, new Uri(connectString), "v1");
                // The realm is looked up from the server first; if that throws, the catch block
                // runs and SessionContext is left unchanged.
                var realm = await OidcUtil.GetRealmFromConnectString(new HttpClient(), connectString);
                string realmUriString = connectString + authority + realm;
                string redirectUriString = connectString + redirect;
                nextContext.SetSessionProperty(SessionPropertyNamesEnum.ClientId, ClientId);
                nextContext.SetSessionProperty(SessionPropertyNamesEnum.Scope, Scope);
                nextContext.SetSessionProperty(SessionPropertyNamesEnum.KeyCloakRealmUri, realmUriString);
                nextContext.SetSessionProperty(SessionPropertyNamesEnum.KeyCloakRedirectUri, redirectUriString);
                nextContext.SetSessionProperty(SessionPropertyNamesEnum.Language, this.SelectedLanguageCode);
                nextContext.SetSessionProperty(SessionPropertyNamesEnum.ServerLanguage, LanguageCode.GetServerLang(this.SelectedLanguageCode));

                var uiHelper = new AuthenticationUiHelper();
                var openIdUi = new AuthenticationWebViewUi(uiHelper);

                // Opens the WebView2 sign-in UI through the helper and awaits the result.
                var authenticated = await nextContext.AuthenticationService.Authenticate(openIdUi);

                this.SessionContext = authenticated ? nextContext : oldContext;

                return authenticated;
            }
            catch (Exception e)
            {
                // Joins the messages from the outermost exception down its InnerException chain,
                // one per line; a wrapper with one inner cause gives two lines.
                string exceptionMessage = string.Empty;
                var content = 0;
                Exception innerException = e;
                while (innerException != null)
                {
                    exceptionMessage += string.IsNullOrEmpty(exceptionMessage) ? innerException.Message : Environment.NewLine + innerException.Message;
                    innerException = innerException.InnerException;
                    content += 1;
                }

                MessageBox.Show(exceptionMessage, "WELTADOR Cloud - End User Login", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Validates the Connect string and sets the 
        /// OK button's enabled-state based on the validity of the connect string
        /// </summary>
        private bool ValidateConnectStringAndSetOkButtonState()
        {
            try
            {
                // Only an absolute URI with the https scheme enables OK. Empty or relative text
                // makes the Uri constructor throw, and http or other schemes fall through; both
                // cases end with OK disabled.
                var uri = new Uri(textBoxConnectionString.Text.Trim());
                if (uri.Scheme.Equals("https", StringComparison.InvariantCultureIgnoreCase))
                {
                    this.buttonOk.Enabled = true;
                    return true;
                }
            }
            catch (Exception)
            {
                //Nothing to do
            }
            this.buttonOk.Enabled = false;
            return false;
        }

        private void PopulateLanguageCombo(List<LanguageCode> languages)
        {
            LanguageCode currentCultureMatch = null;
            LanguageCode oneOfCurrentCulturesMatch = null;
            LanguageCode defaultCultureMatch = null;
            LanguageCode lastSelectedLanguage = null;

            // Each language is added once, and the combo is sorted, so list order does not affect
            // display.
            foreach (LanguageCode language in languages)
            {
                if (!comboBoxLanguage.Items.Contains(language))
                    comboBoxLanguage.Items.Add(language);

                // The else-if chain puts each language into at most one slot, tested in priority
                // order: saved code, exact current culture name, same two-letter prefix, then the
                // default code. For a current culture of de-AT, an entry de-DE fills the prefix
                // slot.
                if (language.Code == Interactive.Properties.Settings.Default.SELECTEDLANGUAGE)
                    lastSelectedLanguage = language;
                else if (language.Code == CultureInfo.CurrentCulture.Name)
                    currentCultureMatch = language;
                else if (language.Code.Substring(0, 2) == CultureInfo.CurrentCulture.Name.Substring(0, 2))
                    oneOfCurrentCulturesMatch = language;
                else if (language.Code.Equals(LanguageCode.DefaultLanguageCode.Code))
                    defaultCultureMatch = language;
            }


            // Selection follows the same priority; if the default slot is empty too, SelectedItem
            // is set to null and nothing is selected.
            if (lastSelectedLanguage != null)
                comboBoxLanguage.SelectedItem = lastSelectedLanguage;
            else if (currentCultureMatch != null)
                comboBoxLanguage.SelectedItem = currentCultureMatch;
            else if (oneOfCurrentCulturesMatch != null)
                comboBoxLanguage.SelectedItem = oneOfCurrentCulturesMatch;
            else
                comboBoxLanguage.SelectedItem = defaultCultureMatch;
        }


        private List<LanguageCode> GetLanguageList()
        {
            List<LanguageCode> languages = new List<LanguageCode>();
            // Resolves the folder of the executing assembly from its CodeBase URI; culture-named
            // resource folders are looked for there.
            string assemblyLocation = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);

            HashSet<string> languageAndRegionalLanguageSet = new HashSet<string>();
            HashSet<string> regionalLanguageOverLappingLanguages = new HashSet<string>();

            List<CultureInfo> regionalLanguages = new List<CultureInfo>();

            // The default entry always comes first, and en is pre-seeded as a seen parent, so any
            // en-XX folder counts as overlapping and keeps its regional name.
            languages.Add(LanguageCode.DefaultLanguageCode);
            languageAndRegionalLanguageSet.Add("en");

            List<string> CultureDirectories = new List<string>();

            if (Directory.Exists(assemblyLocation))
            {
                // Only subfolders whose names contain a hyphen are considered.
                string[] folders = Directory.EnumerateDirectories(assemblyLocation, "*-*").ToArray();
                foreach (string folder in folders)
                {
                    CultureDirectories.Add(Path.GetFileName(folder));
                }
            }

            foreach (string culture in CultureDirectories)
            {
                // A folder named like the default code is skipped because that entry is already in
                // the list; the fictive code is added as is, without a culture lookup.
                if (!LanguageCode.DefaultLanguageCode.Code.Equals(culture))
                {
                    if (LanguageCode.FictiveLanguageCode.Code.Equals(culture))
                    {
                        languages.Add(LanguageCode.FictiveLanguageCode);
                        continue;
                    }
                    try
                    {
                        // Names the runtime does not know throw CultureNotFoundException and are
                        // dropped.
                        CultureInfo specificCulture = CultureInfo.CreateSpecificCulture(culture);
                        regionalLanguages.Add(specificCulture);
                        var parent = specificCulture.Parent;
                        // A parent language seen a second time is marked as overlapping, meaning
                        // two or more regional variants of it are present.
                        if (languageAndRegionalLanguageSet.Contains(parent.Name))
                        {
                            if (!regionalLanguageOverLappingLanguages.Contains(parent.Name))
                            {
                                regionalLanguageOverLappingLanguages.Add(parent.Name);
                            }
                        }
                        else
                        {
                            languageAndRegionalLanguageSet.Add(parent.Name);
                        }
                    }
                    catch (CultureNotFoundException)
                    {
                        // Do Nothing
                    }
                }
            }

            // Overlapping languages are listed under each culture's own native name so the
            // variants stay distinguishable; a lone variant is shown under its parent language's
            // native name. For example, folders de-DE and de-AT both show regional names, while a
            // single fr-FR shows only the language.
            foreach (CultureInfo culture in regionalLanguages)
            {
                if (regionalLanguageOverLappingLanguages.Contains(culture.Parent.Name))
                {
                    languages.Add(new LanguageCode(culture.Name, culture.NativeName));
                }
                else
                {
                    // zh-CN, when it has no sibling variant, gets a fixed display string instead
                    // of its parent's native name.
                    if (culture.Name.Equals("zh-CN"))
                    {
                        languages.Add(new LanguageCode(culture.Name, "中文(简体)"));
                    }
                    else
                    {
                        languages.Add(new LanguageCode(culture.Name, culture.Parent.NativeName));
                    }
                }
            }
            return languages;
        }

        /// <summary>
        /// Hides Form.ShowDialog, so it only runs when called through an EndUserLoginForm
        /// reference. After the modal loop ends, it reloads the address, checkbox and language text
        /// from the settings, so the next showing starts from saved values rather than unsaved
        /// edits.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            var result = base.ShowDialog();
            textBoxConnectionString.Text = Interactive.Properties.Settings.Default.CONNECTIONSTRING;
            checkBoxShowDialogAtStartup.Checked = Interactive.Properties.Settings.Default.ALWAYSSHOWSETTINGSDIALOG;
            comboBoxLanguage.Text = Interactive.Properties.Settings.Default.SELECTEDLANGUAGE;
            return result;
        }

        /// <summary>
        /// Stores the Connect String, selected language, and always shows settings dialog 
        /// preferences in Settings
        /// </summary>
        public void StoreCredentialsAndSettings()
        {
            // Settings are written first because SaveSerializeSettings reads its values back from
            // them.
            Interactive.Properties.Settings.Default.CONNECTIONSTRING = textBoxConnectionString.Text;
            Interactive.Properties.Settings.Default.ALWAYSSHOWSETTINGSDIALOG = checkBoxShowDialogAtStartup.Checked;
            // With no LanguageCode selected, this stores null.
            Interactive.Properties.Settings.Default.SELECTEDLANGUAGE = (comboBoxLanguage.SelectedItem as LanguageCode)?.Code;
            Interactive.Properties.Settings.Default.Save();
            SaveSerializeSettings();
        }

        /// <summary>
        /// Fetches the Connect string along with settings preferences
        /// </summary>
        public void FetchCredentialsAndSettings()
        {
            // Overwrites the settings with the XML file's values when the file can be read;
            // otherwise the existing settings stay in use.
            GetSerializedSettings();
            textBoxConnectionString.Text = Interactive.Properties.Settings.Default.CONNECTIONSTRING;
            // Changing Checked here raises CheckedChanged when the value differs, and its handler
            // saves the value again through AlwaysShowSettingsDialog.
            checkBoxShowDialogAtStartup.Checked = Interactive.Properties.Settings.Default.ALWAYSSHOWSETTINGSDIALOG;
            var lang = Interactive.Properties.Settings.Default.SELECTEDLANGUAGE;
            comboBoxLanguage.Text = Interactive.Properties.Settings.Default.SELECTEDLANGUAGE;
            comboBoxLanguage.SelectedItem = lang;
        }

        /// <summary>
        /// Paths of the XML copy of the preferences, under a fixed folder in the roaming
        /// application data directory; they are static, so every form instance uses the same file.
        /// </summary>
        private static string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        private static string dir = Path.Combine(appData, "WELTADOR\\WELTADOR Business Reporter");
        private static string file = Path.Combine(dir, "settings.xml");

        /// <summary>
        /// Saves the login user settings (ConnectString, ShowSettingsDialog, SelectedLanguage)
        /// </summary>
        private bool SaveSerializeSettings()
        {
            // Snapshot of the three settings; FileMode.Create below replaces any earlier file.
            LoginSettings loginSettings = new LoginSettings()
            {
                ConnectString = Interactive.Properties.Settings.Default.CONNECTIONSTRING,
                ShowSettingsDialog = Interactive.Properties.Settings.Default.ALWAYSSHOWSETTINGSDIALOG,
                SelectedLanguage = Interactive.Properties.Settings.Default.SELECTEDLANGUAGE
            };
            try
            {
                // Creates the folder if it is missing; any IO or serialization error is swallowed
                // and reported only by returning false.
                System.IO.Directory.CreateDirectory(dir);
                using (Stream writer = File.Open(file, FileMode.Create))
                {
                    XmlSerializer ser = new XmlSerializer(loginSettings.GetType());
                    ser.Serialize(writer, loginSettings);
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the login preferences(ConnectString,ShowSettingsDialog and SelectedLanguage) from login user settings
        /// </summary>
        private bool GetSerializedSettings()
        {
            try
            {
                LoginSettings loginSettings = new LoginSettings();
                // FileMode.Open throws when the file does not exist; that is caught and returns
                // false with the settings untouched.
                using (Stream reader = File.Open(file, FileMode.Open))
                {
                    XmlSerializer serializer = new XmlSerializer(loginSettings.GetType());
                    loginSettings = (LoginSettings)serializer.Deserialize(reader);
                    // All three values replace the settings, but nothing here calls Save on the
                    // settings store.
                    Interactive.Properties.Settings.Default.CONNECTIONSTRING = loginSettings.ConnectString;
                    Interactive.Properties.Settings.Default.ALWAYSSHOWSETTINGSDIALOG = loginSettings.ShowSettingsDialog;
                    Interactive.Properties.Settings.Default.SELECTEDLANGUAGE = loginSettings.SelectedLanguage;
                    var lang = Interactive.Properties.Settings.Default.SELECTEDLANGUAGE;
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void checkBoxShowDialogAtStartup_CheckedChanged(object sender, EventArgs e)
        {
            // Persists at once through the property setter, even if the dialog is later cancelled.
            AlwaysShowSettingsDialog = checkBoxShowDialogAtStartup.Checked;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Sets Cancel explicitly; the designer also assigns DialogResult.Cancel to this
            // button.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void textBoxConnectionString_TextChanged(object sender, EventArgs e)
        {
            ValidateConnectStringAndSetOkButtonState();
        }

        /// <summary>
        /// Method to disable Language ComboBox on Re-Login
        /// </summary>
        public void EnableDisableLanguageCombo(bool reloginClicked)
        {
            // True locks the language choice; false makes it selectable again.
            if (reloginClicked)
                comboBoxLanguage.Enabled = false;
            else
                comboBoxLanguage.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes designer components before the base form releases its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. OK is the AcceptButton and Cancel the CancelButton, so Enter and Esc
        /// trigger them. The checkbox starts checked and disabled, and the language combo is a
        /// sorted drop-down list that accepts no typed text.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EndUserLoginForm));
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelConnectStringGreenHouse = new System.Windows.Forms.Label();
            this.textBoxConnectionString = new System.Windows.Forms.TextBox();
            this.pictureBoxSplash = new System.Windows.Forms.PictureBox();
            this.checkBoxShowDialogAtStartup = new System.Windows.Forms.CheckBox();
            this.labelLanguage = new System.Windows.Forms.Label();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSplash)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(156, 242);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(85, 25);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(247, 242);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(85, 25);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelConnectStringGreenHouse
            // 
            this.labelConnectStringGreenHouse.AutoSize = true;
            this.labelConnectStringGreenHouse.Location = new System.Drawing.Point(9, 164);
            this.labelConnectStringGreenHouse.Name = "labelConnectStringGreenHouse";
            this.labelConnectStringGreenHouse.Size = new System.Drawing.Size(66, 13);
            this.labelConnectStringGreenHouse.TabIndex = 12;
            this.labelConnectStringGreenHouse.Text = "Connect To:";
            // 
            // textBoxConnectionString
            // 
            this.textBoxConnectionString.Location = new System.Drawing.Point(81, 161);
            this.textBoxConnectionString.Name = "textBoxConnectionString";
            this.textBoxConnectionString.Size = new System.Drawing.Size(251, 20);
            this.textBoxConnectionString.TabIndex = 13;
            this.textBoxConnectionString.TextChanged += new System.EventHandler(this.textBoxConnectionString_TextChanged);
            // 
            // pictureBoxSplash
            // 
            this.pictureBoxSplash.Image = Interactive.Properties.Resources.Corporate_Layer_Connect_To;
            this.pictureBoxSplash.Location = new System.Drawing.Point(-1, -1);
            this.pictureBoxSplash.Name = "pictureBoxSplash";
            this.pictureBoxSplash.Size = new System.Drawing.Size(345, 150);
            this.pictureBoxSplash.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxSplash.TabIndex = 22;
            this.pictureBoxSplash.TabStop = false;
            // 
            // checkBoxShowDialogAtStartup
            // 
            this.checkBoxShowDialogAtStartup.AutoSize = true;
            this.checkBoxShowDialogAtStartup.Checked = true;
            this.checkBoxShowDialogAtStartup.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowDialogAtStartup.Enabled = false;
            this.checkBoxShowDialogAtStartup.Location = new System.Drawing.Point(12, 219);
            this.checkBoxShowDialogAtStartup.Name = "checkBoxShowDialogAtStartup";
            this.checkBoxShowDialogAtStartup.Size = new System.Drawing.Size(175, 17);
            this.checkBoxShowDialogAtStartup.TabIndex = 23;
            this.checkBoxShowDialogAtStartup.Text = "Always show the settings dialog";
            this.checkBoxShowDialogAtStartup.UseVisualStyleBackColor = true;
            this.checkBoxShowDialogAtStartup.CheckedChanged += new System.EventHandler(this.checkBoxShowDialogAtStartup_CheckedChanged);
            // 
            // labelLanguage
            // 
            this.labelLanguage.AutoSize = true;
            this.labelLanguage.Location = new System.Drawing.Point(9, 191);
            this.labelLanguage.Name = "labelLanguage";
            this.labelLanguage.Size = new System.Drawing.Size(58, 13);
            this.labelLanguage.TabIndex = 24;
            this.labelLanguage.Text = "Language:";
            // 
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.FormattingEnabled = true;
            this.comboBoxLanguage.Location = new System.Drawing.Point(81, 188);
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.comboBoxLanguage.Size = new System.Drawing.Size(251, 21);
            this.comboBoxLanguage.Sorted = true;
            this.comboBoxLanguage.TabIndex = 25;
            // 
            // EndUserLoginForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(344, 277);
            this.Controls.Add(this.comboBoxLanguage);
            this.Controls.Add(this.labelLanguage);
            this.Controls.Add(this.checkBoxShowDialogAtStartup);
            this.Controls.Add(this.pictureBoxSplash);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.labelConnectStringGreenHouse);
            this.Controls.Add(this.textBoxConnectionString);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EndUserLoginForm";
            this.Text = "Connect To - WELTADOR Cloud";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSplash)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// XmlSerializer writes and reads these public fields, and the initialisers are the values kept
    /// when the file lacks an element.
    /// </summary>
    public class LoginSettings
    {
        public bool ShowSettingsDialog = true;
        public string ConnectString = string.Empty;
        public string SelectedLanguage = string.Empty;
    }

    /// <summary>
    /// Implements the Interfaces.IUiHelper hooks. It creates the sign-in window and browser
    /// control, and it queues work on, runs and shuts down a WPF dispatcher that is passed around
    /// as object.
    /// </summary>
    internal class AuthenticationUiHelper : Interfaces.IUiHelper
    {
        /// <summary>
        /// True only when a non-empty installed runtime version string is found; a missing runtime
        /// or any other error yields false.
        /// </summary>
        public static bool IsWebView2RuntimeInstalled()
        {
            try
            {
                return !string.IsNullOrEmpty(CoreWebView2Environment.GetAvailableBrowserVersionString());
            }
            catch (Microsoft.Web.WebView2.Core.WebView2RuntimeNotFoundException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public Interfaces.IUi InvokeUi()
        {
            // Captured before the form is constructed, because creating a control replaces the
            // thread's context; it is put back right after.
            var context = System.Threading.SynchronizationContext.Current;
            var dialog = new FormUi()
            {
                Name = "OpenIdAuthentication",
                Text = "WELTADOR Business Reporter - Authenticating...",
                Width = 1024,
                Height = 768
            };
            // Mono's WindowsFormsSynchronizationContext, which a new control sets on its thread,
            // sends every await on to the first UI thread, which may be waiting for this one.
            System.Threading.SynchronizationContext.SetSynchronizationContext(context);
            return dialog;
        }

        public Interfaces.IBrowserUi GetBrowserUi()
        {
            // Uses the same save-and-restore of the context as InvokeUi around creating the
            // browser control, which fills its parent.
            var context = System.Threading.SynchronizationContext.Current;
            var result = new BrowserUi();
            result.Dock = DockStyle.Fill;
            System.Threading.SynchronizationContext.SetSynchronizationContext(context);
            return result;
        }

        /// <summary>
        /// Queues the callback at Normal priority and returns true at once without waiting; the
        /// callback's return value is discarded. The object must be a Dispatcher, such as one from
        /// GetCurrentDispatcher, or the cast throws.
        /// </summary>
        public bool InvokeAsync<TResult>(Func<TResult> callback, object currentDispatcher)
        {
            ((System.Windows.Threading.Dispatcher)currentDispatcher).BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, callback);
            return true;
        }

        /// <summary>
        /// Queued rather than called directly, so work posted earlier at the same priority runs
        /// before the shutdown ends Run's frame.
        /// </summary>
        public void BeginInvokeShutdown(object currentDispatcher)
        {
            var dispatcher = (System.Windows.Threading.Dispatcher)currentDispatcher;
            dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)dispatcher.InvokeShutdown);
        }

        /// <summary>
        /// Blocks the calling thread, pumping messages, until BeginInvokeShutdown runs on this
        /// dispatcher. Mono's dispatcher differs from .NET's in three ways, which this makes up for:
        /// its Run pushes one frame shared by every thread (a second thread running at the same
        /// time throws), so each call pushes a frame of its own; it pumps no window messages, so an
        /// operation that comes back pumps those of the sign-in window this thread may show; and it
        /// sets no synchronization context, so the awaits of the work queued here come back to it
        /// through DispatcherContext.
        /// </summary>
        public void Run()
        {
            var dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
            var context = new DispatcherContext(dispatcher);
            // Declared before it is assigned so the lambda can requeue itself.
            Action pump = null;
            pump = () =>
            {
                // Each pass pumps window messages, restores the context in case a control created
                // during DoEvents replaced it, and sleeps 10 ms to limit busy looping. It then
                // requeues at Background priority, so Normal-priority work from InvokeAsync or
                // posts runs between passes.
                System.Windows.Forms.Application.DoEvents();
                System.Threading.SynchronizationContext.SetSynchronizationContext(context);
                System.Threading.Thread.Sleep(10);
                dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, pump);
            };
            System.Threading.SynchronizationContext.SetSynchronizationContext(context);
            dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, pump);
            // Blocks here, running queued work, until the dispatcher shuts down through
            // BeginInvokeShutdown.
            System.Windows.Threading.Dispatcher.PushFrame(new System.Windows.Threading.DispatcherFrame());
        }

        /// <summary>
        /// Posts to the dispatcher it was made for (Mono's DispatcherSynchronizationContext throws
        /// NotImplementedException).
        /// </summary>
        private sealed class DispatcherContext : System.Threading.SynchronizationContext
        {
            private readonly System.Windows.Threading.Dispatcher dispatcher;

            public DispatcherContext(System.Windows.Threading.Dispatcher dispatcher)
            {
                this.dispatcher = dispatcher;
            }

            /// <summary>
            /// Only Post is overridden; Send keeps the base behaviour of calling the delegate
            /// directly on the calling thread.
            /// </summary>
            public override void Post(System.Threading.SendOrPostCallback d, object state)
            {
                dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, d, state);
            }
        }

        /// <summary>
        /// Returns the calling thread's dispatcher, creating one if the thread has none; this is
        /// the object that InvokeAsync and BeginInvokeShutdown cast back to a Dispatcher.
        /// </summary>
        public object GetCurrentDispatcher()
        {
            return System.Windows.Threading.Dispatcher.CurrentDispatcher;
        }
    }
}
