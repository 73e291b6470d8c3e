/*
 * Edits the settings kept in Server.xml under DefaultFilePath: language, language only in the
 * client, time-out, maximum records and three folder paths. Options_Load reads the file into
 * serverData and fills the controls from it. OK writes the edited values back into that same
 * object, so fields the dialog does not show keep their loaded values when the object is
 * serialized again. DefaultFilePath must be set before the form is shown. After saving, PathChange
 * is always raised, and LanguageChange is raised only when the chosen language differs from the
 * loaded one.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.XmlLocalization;

namespace Weltador.Application.PlantDesign.Migration.Manager
{
    /// <summary>
    /// Options dialog: language, language only in the client, server time-out, maximum records and
    /// the export, import and log folders, all kept in Server.xml under DefaultFilePath. OK saves
    /// and raises PathChange, and LanguageChange when the language was changed.
    /// </summary>
    public class Options : System.Windows.Forms.Form
    {
        /// <summary>
        /// Both events are raised only after Server.xml has been written, so handlers see the saved
        /// values in the file.
        /// </summary>
        public event EventHandler LanguageChange;
        public event EventHandler PathChange;

        private System.Windows.Forms.Label labelLanguage;
        private System.Windows.Forms.ComboBox comboBoxLanguage;
        private System.Windows.Forms.CheckBox checkBoxClientLanguage;
        private System.Windows.Forms.Label labelTimeout;
        private System.Windows.Forms.TextBox textBoxTimeout;
        private System.Windows.Forms.Label labelMaxRecords;
        private System.Windows.Forms.TextBox textBoxMaxRecords;
        private System.Windows.Forms.Label labelExportPath;
        private System.Windows.Forms.TextBox textBoxExportPath;
        private System.Windows.Forms.Label labelImportPath;
        private System.Windows.Forms.TextBox textBoxImportPath;
        private System.Windows.Forms.Label labelLogPath;
        private System.Windows.Forms.TextBox textBoxLogPath;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        private JobDriver jobDriver;
        private LocalizeEngine translator;
        private string defaultFilePath;
        /// <summary>
        /// A fresh object, so the dialog works with its defaults when no Server.xml exists.
        /// Options_Load replaces it with the file's content.
        /// </summary>
        private ConfigurationData serverData = new ConfigurationData();

        public Options()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelLanguage = new System.Windows.Forms.Label();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.checkBoxClientLanguage = new System.Windows.Forms.CheckBox();
            this.labelTimeout = new System.Windows.Forms.Label();
            this.textBoxTimeout = new System.Windows.Forms.TextBox();
            this.labelMaxRecords = new System.Windows.Forms.Label();
            this.textBoxMaxRecords = new System.Windows.Forms.TextBox();
            this.labelExportPath = new System.Windows.Forms.Label();
            this.textBoxExportPath = new System.Windows.Forms.TextBox();
            this.labelImportPath = new System.Windows.Forms.Label();
            this.textBoxImportPath = new System.Windows.Forms.TextBox();
            this.labelLogPath = new System.Windows.Forms.Label();
            this.textBoxLogPath = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            AddRow(this.labelLanguage, "labelLanguage", "Language:", this.comboBoxLanguage, "comboBoxLanguage", 0);
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.checkBoxClientLanguage.Location = new System.Drawing.Point(128, 38);
            this.checkBoxClientLanguage.Name = "checkBoxClientLanguage";
            this.checkBoxClientLanguage.Size = new System.Drawing.Size(300, 20);
            this.checkBoxClientLanguage.Text = "Apply language only in the client";
            this.Controls.Add(this.checkBoxClientLanguage);
            AddRow(this.labelTimeout, "labelTimeout", "Time-out (s):", this.textBoxTimeout, "textBoxTimeout", 2);
            AddRow(this.labelMaxRecords, "labelMaxRecords", "Maximum records:", this.textBoxMaxRecords, "textBoxMaxRecords", 3);
            AddRow(this.labelExportPath, "labelExportPath", "Export root path:", this.textBoxExportPath, "textBoxExportPath", 4);
            AddRow(this.labelImportPath, "labelImportPath", "Import root path:", this.textBoxImportPath, "textBoxImportPath", 5);
            AddRow(this.labelLogPath, "labelLogPath", "Log files:", this.textBoxLogPath, "textBoxLogPath", 6);
            this.buttonOK.Location = new System.Drawing.Point(272, 204);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(353, 204);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Text = "Cancel";
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(440, 238);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Options";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.Load += new System.EventHandler(this.Options_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Places a label and its field on a grid with 27 pixels per row, the field 3 pixels above
        /// its label. Row 2 puts the label at y = 15 + 54 = 69 and the field at y = 66. Row 1 is
        /// left free for the check box placed by hand at y 38.
        /// </summary>
        private void AddRow(Label label, string labelName, string text, Control field, string fieldName, int row)
        {
            label.Location = new System.Drawing.Point(12, 15 + row * 27);
            label.Name = labelName;
            label.Size = new System.Drawing.Size(110, 16);
            label.Text = text;
            field.Location = new System.Drawing.Point(128, 12 + row * 27);
            field.Name = fieldName;
            field.Size = new System.Drawing.Size(300, 21);
            this.Controls.Add(label);
            this.Controls.Add(field);
        }

        /// <summary>
        /// Reads Server.xml and lists "en" plus every language file found in the program's language folder.
        /// </summary>
        private void Options_Load(object sender, EventArgs e)
        {
            // The file is read on each load, so the dialog shows the last saved values, including
            // the user and server list that LogIn writes to the same file.
            string serverDataPath = defaultFilePath + "\\Server.xml";
            if (File.Exists(serverDataPath))
            {
                XmlSerializer deserializer = new XmlSerializer(typeof(ConfigurationData));
                using (FileStream fstream = new FileStream(serverDataPath, FileMode.Open))
                {
                    serverData = (ConfigurationData)deserializer.Deserialize(fstream);
                }
            }

            // The list is rebuilt from scratch: "en" first, then one entry for each language file.
            comboBoxLanguage.Items.Clear();
            comboBoxLanguage.Items.Add("en");
            string languageFolder = System.Windows.Forms.Application.StartupPath + "\\language";
            const string prefix = "WELTADORAssetInformationIntegrationManagerTrans";
            if (Directory.Exists(languageFolder))
            {
                foreach (string file in Directory.GetFiles(languageFolder, prefix + "*.xml"))
                {
                    // The language code is the file name after the prefix. For example, prefix +
                    // "fr.xml" gives "fr". A file named exactly prefix + ".xml" gives "" and is
                    // skipped, and a file for "en" is not listed twice.
                    string lang = Path.GetFileNameWithoutExtension(file).Substring(prefix.Length);
                    if (lang != "" && !comboBoxLanguage.Items.Contains(lang))
                    {
                        comboBoxLanguage.Items.Add(lang);
                    }
                }
            }
            // The saved language is added even without a file for it, so that selecting it below
            // works in the DropDownList.
            if (!comboBoxLanguage.Items.Contains(serverData.CurrentLanguage))
            {
                comboBoxLanguage.Items.Add(serverData.CurrentLanguage);
            }
            comboBoxLanguage.SelectedItem = serverData.CurrentLanguage;
            // Stored as the text "TRUE" or "FALSE" and compared case-sensitively, so any other
            // spelling reads as unchecked.
            checkBoxClientLanguage.Checked = serverData.ApplyLanguageOnlyInClient.Equals("TRUE");
            textBoxTimeout.Text = serverData.Timeout;
            textBoxMaxRecords.Text = serverData.MaxRecords;
            // Paths are matched by their FileType text. Entries of other types are not shown, and
            // OK replaces the whole array with the three shown entries.
            foreach (FileLocation location in serverData.Paths)
            {
                if (location.FileType.Equals("Export Root Path"))
                    textBoxExportPath.Text = location.Location;
                else if (location.FileType.Equals("Import Root Path"))
                    textBoxImportPath.Text = location.Location;
                else if (location.FileType.Equals("Log Files"))
                    textBoxLogPath.Text = location.Location;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            int number;
            // Only checks that both texts parse as whole numbers. For example, "30" passes, while
            // "30.5" or an empty field fails. The text itself is saved, not the parsed number.
            if (!int.TryParse(textBoxTimeout.Text, out number) || !int.TryParse(textBoxMaxRecords.Text, out number))
            {
                MessageBox.Show(this, LoadString("TEXT_ERROR_NUMBER", "Time-out and maximum records must be whole numbers."), LoadString("TEXT_ERROR_MSG", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // With nothing selected, the loaded language is kept, so languageChanged is false.
            string newLanguage = (string)comboBoxLanguage.SelectedItem ?? serverData.CurrentLanguage;
            bool languageChanged = !newLanguage.Equals(serverData.CurrentLanguage);

            serverData.CurrentLanguage = newLanguage;
            serverData.ApplyLanguageOnlyInClient = checkBoxClientLanguage.Checked ? "TRUE" : "FALSE";
            serverData.Timeout = textBoxTimeout.Text;
            serverData.MaxRecords = textBoxMaxRecords.Text;
            // A new array, so Server.xml always ends up with exactly these three path entries, in
            // this order.
            serverData.Paths = new FileLocation[] {
                new FileLocation("Export Root Path", textBoxExportPath.Text),
                new FileLocation("Import Root Path", textBoxImportPath.Text),
                new FileLocation("Log Files", textBoxLogPath.Text) };

            if (!Directory.Exists(defaultFilePath))
            {
                Directory.CreateDirectory(defaultFilePath);
            }
            XmlSerializer serializer = new XmlSerializer(typeof(ConfigurationData));
            // Overwrites the whole file. Any fields loaded in Options_Load that this dialog does
            // not edit are written back unchanged.
            using (TextWriter textWriter = new StreamWriter(defaultFilePath + "\\Server.xml", false))
            {
                serializer.Serialize(textWriter, serverData);
            }

            // Raised on every OK, even when no path was edited.
            if (PathChange != null)
            {
                PathChange(this, EventArgs.Empty);
            }
            if (languageChanged && LanguageChange != null)
            {
                LanguageChange(this, EventArgs.Empty);
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Uses the fallback text when no translator is set or the key yields null or an empty
        /// string.
        /// </summary>
        private string LoadString(string key, string fallback)
        {
            string text = translator != null ? translator.LoadString(key) : null;
            return string.IsNullOrEmpty(text) ? fallback : text;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public JobDriver JobDriver
        {
            get { return jobDriver; }
            set { jobDriver = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LocalizeEngine Translator
        {
            get { return translator; }
            // The value must not be null, because TranslateForm is called on it directly, with the
            // key "Options".
            set
            {
                translator = value;
                translator.TranslateForm("Options", this);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DefaultFilePath
        {
            get { return defaultFilePath; }
            set { defaultFilePath = value; }
        }
    }
}
