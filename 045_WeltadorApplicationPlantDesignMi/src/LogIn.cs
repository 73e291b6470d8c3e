/*
 * Shows a log-on dialog that fills the user name and a server list from Server.xml in the
 * application data folder. When OK is pressed, CheckUser tests the entered server, user and
 * password in two steps. First it asks the server to identify the user, then it asks for the
 * password status. Only when neither step rejects the log-on is the connection published and the
 * host and user written back to Server.xml. The dialog closes with OK whatever the outcome, so the
 * caller reads CheckUserErrorStatus and CheckUserErrorInfo to learn whether the log-on worked.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Data;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.XmlLocalization;

namespace Weltador.Application.PlantDesign.Migration.Manager
{
    /// <summary>
    /// Log-on dialog: server (from Server.xml), user name and password. OK connects to the server and
    /// checks the user; MainForm reads connection, User, CheckUserErrorStatus and CheckUserErrorInfo.
    /// Status: 1 success, 0 failure, -1 password expired, -2 invalid credentials, -3 account locked.
    /// </summary>
    public class LogIn : System.Windows.Forms.Form
    {
        /// <summary>
        /// These are the codes set by this class itself. A negative STATUS from the server is
        /// stored unchanged, so the status can also be -1 or -3.
        /// </summary>
        private const int SUCCESS = 1;
        private const int FAILURE = 0;
        private const int INVALID_CREDENTIALS = -2;

        private System.Windows.Forms.Label labelServer;
        private System.Windows.Forms.Label labelUser;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.ComboBox comboBoxServer;
        private System.Windows.Forms.TextBox textBoxUser;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        private string applicationDataPath;
        private LocalizeEngine translator;
        private string user = "";
        /// <summary>
        /// Starts at FAILURE, so reading the status after Cancel, or before OK was pressed, reports
        /// failure.
        /// </summary>
        private int checkUserErrorStatus = FAILURE;
        private string checkUserErrorInfo = "";

        /// <summary>
        /// Holds a connection only after a fully successful CheckUser and is null after any failed
        /// one.
        /// </summary>
        public ElredorConnection connection;

        public LogIn(string applicationDataPath)
        {
            // The path is stored first because LoadServerData builds the file name from it.
            // InitializeComponent must run before LoadServerData, since that method writes into
            // the controls.
            this.applicationDataPath = applicationDataPath;
            InitializeComponent();
            LoadServerData();
        }

        private void InitializeComponent()
        {
            this.labelServer = new System.Windows.Forms.Label();
            this.labelUser = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.comboBoxServer = new System.Windows.Forms.ComboBox();
            this.textBoxUser = new System.Windows.Forms.TextBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.labelUser.Location = new System.Drawing.Point(12, 15);
            this.labelUser.Name = "labelUser";
            this.labelUser.Size = new System.Drawing.Size(90, 16);
            this.labelUser.Text = "User name:";
            this.textBoxUser.Location = new System.Drawing.Point(108, 12);
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new System.Drawing.Size(220, 21);
            this.textBoxUser.TabIndex = 0;
            this.labelPassword.Location = new System.Drawing.Point(12, 42);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(90, 16);
            this.labelPassword.Text = "Password:";
            this.textBoxPassword.Location = new System.Drawing.Point(108, 39);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(220, 21);
            this.textBoxPassword.TabIndex = 1;
            this.labelServer.Location = new System.Drawing.Point(12, 69);
            this.labelServer.Name = "labelServer";
            this.labelServer.Size = new System.Drawing.Size(90, 16);
            this.labelServer.Text = "Server:";
            this.comboBoxServer.Location = new System.Drawing.Point(108, 66);
            this.comboBoxServer.Name = "comboBoxServer";
            this.comboBoxServer.Size = new System.Drawing.Size(220, 21);
            this.comboBoxServer.TabIndex = 2;
            this.buttonOK.Location = new System.Drawing.Point(172, 100);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(253, 100);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(340, 135);
            this.Controls.Add(this.labelUser);
            this.Controls.Add(this.textBoxUser);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.labelServer);
            this.Controls.Add(this.comboBoxServer);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogIn";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Log on";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Fills user and servers from Server.xml: the default server first, then the others.
        /// </summary>
        private void LoadServerData()
        {
            string serverDataPath = applicationDataPath + "\\Server.xml";
            if (File.Exists(serverDataPath))
            {
                XmlSerializer deserializer = new XmlSerializer(typeof(ConfigurationData));
                ConfigurationData currentServerData;
                using (FileStream fstream = new FileStream(serverDataPath, FileMode.Open))
                {
                    currentServerData = (ConfigurationData)deserializer.Deserialize(fstream);
                }

                textBoxUser.Text = currentServerData.Username;
                // The default server goes in first so that selecting index 0 below picks it. An
                // empty default is not listed as a blank entry.
                if (currentServerData.DefaultServer != "")
                {
                    comboBoxServer.Items.Add(currentServerData.DefaultServer);
                }
                foreach (object server in currentServerData.ConnectString)
                {
                    comboBoxServer.Items.Add(server);
                }
                if (comboBoxServer.Items.Count > 0)
                {
                    comboBoxServer.SelectedIndex = 0;
                }
            }
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // The server and user are trimmed, but the password is passed exactly as typed.
            CheckUser(comboBoxServer.Text.Trim(), textBoxUser.Text.Trim(), textBoxPassword.Text);
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Connects to the server as the user and sets the check status; a working log-on is kept
        /// in Server.xml as user and default server.
        /// </summary>
        private void CheckUser(string host, string userName, string password)
        {
            // Cleared first, so a failed retry never leaves the connection from an earlier success
            // in place.
            connection = null;
            user = userName;

            // Only an empty server is rejected here; an empty user name still goes to the server.
            if (host == "")
            {
                checkUserErrorStatus = FAILURE;
                checkUserErrorInfo = LoadString("TEXT_INFO_NO_SERVER", "No server is given.");
                return;
            }

            ElredorConnection newConnection = new ElredorConnection(host, userName, password);
            newConnection.CatchExceptions = false;
            try
            {
                ElredorDataRow row = new ElredorDataRow();
                // Any exception from this call is caught below and becomes INVALID_CREDENTIALS
                // (-2), with the exception's message as the info text.
                newConnection.Invoke("ClientApplication", "IdentifyCurrentUser", row);
            }
            catch (Exception ex)
            {
                checkUserErrorStatus = INVALID_CREDENTIALS;
                checkUserErrorInfo = ex.Message;
                return;
            }

            checkUserErrorStatus = SUCCESS;
            checkUserErrorInfo = "";
            try
            {
                // The server answers STATUS for the password: expired (-1) and locked (-3) stop the log-on.
                ElredorDataRow row = new ElredorDataRow();
                row.Add("USER_NAME", new ElredorTextAttribute(userName));
                row.Add("PASSWORD", new ElredorTextAttribute(password));
                newConnection.Invoke("AnonymousAccess", "GetPasswordExpiration", row);
                // The status is parsed with the invariant culture. For example, STATUS "-3" stores
                // -3 and returns without keeping the connection, while 0 or any positive value
                // lets the log-on continue.
                int status = Convert.ToInt32(row["STATUS"].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                if (status < 0)
                {
                    checkUserErrorStatus = status;
                    // STATUS_MESSAGE is optional; when it is absent, the info text stays empty.
                    checkUserErrorInfo = row.Columns.AttributeExist("STATUS_MESSAGE") ? row["STATUS_MESSAGE"].ToString() : "";
                    return;
                }
            }
            catch (Exception)
            {
                // A server without the password check lets the log-on pass.
            }

            // The password is never passed on to SaveServerData, so it is not written to the file.
            connection = newConnection;
            SaveServerData(host, userName);
        }

        /// <summary>
        /// Re-reads Server.xml and makes host the default server. Example: the file has default A
        /// and list [B, C], and the log-on is to C. A is appended, giving [B, C, A]. C is then
        /// removed, giving [B, A], and C becomes the default.
        /// </summary>
        private void SaveServerData(string host, string userName)
        {
            string serverDataPath = applicationDataPath + "\\Server.xml";
            XmlSerializer serializer = new XmlSerializer(typeof(ConfigurationData));
            ConfigurationData currentServerData = new ConfigurationData();
            if (File.Exists(serverDataPath))
            {
                using (FileStream fstream = new FileStream(serverDataPath, FileMode.Open))
                {
                    currentServerData = (ConfigurationData)serializer.Deserialize(fstream);
                }
            }

            if (currentServerData.DefaultServer != "" && currentServerData.DefaultServer != host && !currentServerData.ConnectString.Contains(currentServerData.DefaultServer))
            {
                currentServerData.ConnectString.Add(currentServerData.DefaultServer);
            }
            // Removing the host keeps it out of the list, so LoadServerData shows it only once, as
            // the default. Nothing changes if it was not in the list.
            currentServerData.ConnectString.Remove(host);
            currentServerData.DefaultServer = host;
            currentServerData.Username = userName;

            if (!Directory.Exists(applicationDataPath))
            {
                Directory.CreateDirectory(applicationDataPath);
            }
            using (TextWriter textWriter = new StreamWriter(serverDataPath, false))
            {
                serializer.Serialize(textWriter, currentServerData);
            }
        }

        /// <summary>
        /// Falls back to the built-in text when no translator is set or the key yields null or an
        /// empty string.
        /// </summary>
        private string LoadString(string key, string fallback)
        {
            string text = translator != null ? translator.LoadString(key) : null;
            return string.IsNullOrEmpty(text) ? fallback : text;
        }

        /// <summary>
        /// Write-only. Setting a translator translates this form under the key "LogIn". Setting
        /// null only makes LoadString use its fallbacks.
        /// </summary>
        public LocalizeEngine Translator
        {
            set
            {
                translator = value;
                if (translator != null)
                {
                    translator.TranslateForm("LogIn", this);
                }
            }
        }

        public string User
        {
            get { return user; }
        }

        public int CheckUserErrorStatus
        {
            get { return checkUserErrorStatus; }
        }

        public string CheckUserErrorInfo
        {
            get { return checkUserErrorInfo; }
        }
    }
}
