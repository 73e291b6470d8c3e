/*
 * A settings panel of three radio-button groups that choose how an export job handles document
 * files: which files are exported, where they are placed and how they are named. Each button maps
 * to a fixed string stored under EXPORT / DocumentFile, using the keys ExportFiles,
 * ExportFileLocations and ExportFileName. InitializePropertyValues reads the three values with
 * save off, checks the matching buttons, and writes a default back for any value it does not
 * recognize. After that, each CheckedChanged event goes through SetJobProperties, which picks the
 * value to store from the sender's Name. JobDriver must be set before initialization, and setting
 * Translator replaces the designer texts.
 */
using System.Windows.Forms;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesign.XmlSerialization;

namespace Weltador.Application.PlantDesign.Migration.BusinessObjectConfiguration
{
    /// <summary>
    /// Export configuration. 
    /// </summary>
    public class ExportDocumentFileConfiguration : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.RadioButton rbOnlyOriginal;
        private System.Windows.Forms.RadioButton rbAllFiles;

        private JobDriver jobDriver;
        private LocalizeEngine translator;
        /// <summary>
        /// False while InitializePropertyValues checks buttons from code, so those changes are not
        /// written back to the job.
        /// </summary>
        private bool save;
        private System.Windows.Forms.RadioButton rbSameFolder;
        private System.Windows.Forms.RadioButton rbSubFolderDoc;
        private System.Windows.Forms.RadioButton rbSubFolderClass;
        private System.Windows.Forms.GroupBox groupBoxFiles;
        private System.Windows.Forms.GroupBox groupBoxFileLoc;
        private System.Windows.Forms.GroupBox groupBoxFileName;
        private System.Windows.Forms.RadioButton rbDocFileName;
        private System.Windows.Forms.RadioButton rbOriginalFileName;
        private System.Windows.Forms.RadioButton rbTitleAndRepoName;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Creates a new instance of ExportDocumentFileConfiguration 
        /// </summary>
        public ExportDocumentFileConfiguration()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.rbOnlyOriginal = new System.Windows.Forms.RadioButton();
            this.rbAllFiles = new System.Windows.Forms.RadioButton();
            this.groupBoxFiles = new System.Windows.Forms.GroupBox();
            this.groupBoxFileLoc = new System.Windows.Forms.GroupBox();
            this.rbSubFolderClass = new System.Windows.Forms.RadioButton();
            this.rbSubFolderDoc = new System.Windows.Forms.RadioButton();
            this.rbSameFolder = new System.Windows.Forms.RadioButton();
            this.groupBoxFileName = new System.Windows.Forms.GroupBox();
            this.rbTitleAndRepoName = new System.Windows.Forms.RadioButton();
            this.rbDocFileName = new System.Windows.Forms.RadioButton();
            this.rbOriginalFileName = new System.Windows.Forms.RadioButton();
            this.groupBoxFiles.SuspendLayout();
            this.groupBoxFileLoc.SuspendLayout();
            this.groupBoxFileName.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbOnlyOriginal
            // 
            this.rbOnlyOriginal.Checked = true;
            this.rbOnlyOriginal.Location = new System.Drawing.Point(24, 24);
            this.rbOnlyOriginal.Name = "rbOnlyOriginal";
            this.rbOnlyOriginal.Size = new System.Drawing.Size(360, 24);
            this.rbOnlyOriginal.TabIndex = 0;
            this.rbOnlyOriginal.TabStop = true;
            this.rbOnlyOriginal.Text = "Export only original files";
            this.rbOnlyOriginal.CheckedChanged += new System.EventHandler(radioButton_CheckedChanged);
            // 
            // rbAllFiles
            // 
            this.rbAllFiles.Location = new System.Drawing.Point(24, 56);
            this.rbAllFiles.Name = "rbAllFiles";
            this.rbAllFiles.Size = new System.Drawing.Size(360, 24);
            this.rbAllFiles.TabIndex = 1;
            this.rbAllFiles.Text = "Export all files";
            this.rbAllFiles.CheckedChanged += new System.EventHandler(radioButton_CheckedChanged);
            // 
            // groupBoxFiles
            // 
            this.groupBoxFiles.Controls.Add(rbOnlyOriginal);
            this.groupBoxFiles.Controls.Add(rbAllFiles);
            this.groupBoxFiles.Location = new System.Drawing.Point(8, 8);
            this.groupBoxFiles.Name = "groupBoxFiles";
            this.groupBoxFiles.Size = new System.Drawing.Size(424, 88);
            this.groupBoxFiles.TabIndex = 2;
            this.groupBoxFiles.TabStop = false;
            this.groupBoxFiles.Text = "Files to export";
            // 
            // groupBoxFileLoc
            // 
            this.groupBoxFileLoc.Controls.Add(this.rbSubFolderClass);
            this.groupBoxFileLoc.Controls.Add(this.rbSubFolderDoc);
            this.groupBoxFileLoc.Controls.Add(this.rbSameFolder);
            this.groupBoxFileLoc.Location = new System.Drawing.Point(8, 104);
            this.groupBoxFileLoc.Name = "groupBoxFileLoc";
            this.groupBoxFileLoc.Size = new System.Drawing.Size(424, 144);
            this.groupBoxFileLoc.TabIndex = 3;
            this.groupBoxFileLoc.TabStop = false;
            this.groupBoxFileLoc.Text = "Export files to";
            // 
            // rbSubFolderClass
            // 
            this.rbSubFolderClass.Location = new System.Drawing.Point(24, 80);
            this.rbSubFolderClass.Name = "rbSubFolderClass";
            this.rbSubFolderClass.Size = new System.Drawing.Size(392, 48);
            this.rbSubFolderClass.TabIndex = 2;
            this.rbSubFolderClass.Text = "a sub-folder named after the document\'s class in the \"Documents\" folder";
            this.rbSubFolderClass.CheckedChanged += new System.EventHandler(radioButton_CheckedChanged);
            // 
            // rbSubFolderDoc
            // 
            this.rbSubFolderDoc.Checked = true;
            this.rbSubFolderDoc.Location = new System.Drawing.Point(24, 56);
            this.rbSubFolderDoc.Name = "rbSubFolderDoc";
            this.rbSubFolderDoc.Size = new System.Drawing.Size(392, 24);
            this.rbSubFolderDoc.TabIndex = 1;
            this.rbSubFolderDoc.TabStop = true;
            this.rbSubFolderDoc.Text = "a sub-folder \"Documents\" in the same folder as the XML-file";
            this.rbSubFolderDoc.CheckedChanged += new System.EventHandler(radioButton_CheckedChanged);
            // 
            // rbSameFolder
            // 
            this.rbSameFolder.Location = new System.Drawing.Point(24, 24);
            this.rbSameFolder.Name = "rbSameFolder";
            this.rbSameFolder.Size = new System.Drawing.Size(392, 24);
            this.rbSameFolder.TabIndex = 0;
            this.rbSameFolder.Text = "the same folder as the XML-file (i.e. the integration package)";
            this.rbSameFolder.CheckedChanged += new System.EventHandler(radioButton_CheckedChanged);
            //
            // groupBoxFileName
            //
            this.groupBoxFileName.Controls.Add(this.rbTitleAndRepoName);
            this.groupBoxFileName.Controls.Add(this.rbDocFileName);
            this.groupBoxFileName.Controls.Add(this.rbOriginalFileName);
            this.groupBoxFileName.Location = new System.Drawing.Point(8, 263);
            this.groupBoxFileName.Name = "groupBoxFileName";
            this.groupBoxFileName.Size = new System.Drawing.Size(424, 125);
            this.groupBoxFileName.TabIndex = 4;
            this.groupBoxFileName.TabStop = false;
            this.groupBoxFileName.Text = "Downloaded file name";
            //
            // rbTitleAndRepoName
            //
            this.rbTitleAndRepoName.AutoSize = true;
            this.rbTitleAndRepoName.Checked = true;
            this.rbTitleAndRepoName.Location = new System.Drawing.Point(24, 30);
            this.rbTitleAndRepoName.Name = "rbTitleAndRepoName";
            this.rbTitleAndRepoName.Size = new System.Drawing.Size(233, 17);
            this.rbTitleAndRepoName.TabIndex = 2;
            this.rbTitleAndRepoName.TabStop = true;
            this.rbTitleAndRepoName.Text = "Use document title and repository file name";
            this.rbTitleAndRepoName.UseVisualStyleBackColor = true;
            this.rbTitleAndRepoName.CheckedChanged += new System.EventHandler(radioButton_CheckedChanged);
            //
            // rbDocFileName
            //
            this.rbDocFileName.AutoSize = true;
            this.rbDocFileName.Location = new System.Drawing.Point(24, 94);
            this.rbDocFileName.Name = "rbDocFileName";
            this.rbDocFileName.Size = new System.Drawing.Size(141, 17);
            this.rbDocFileName.TabIndex = 1;
            this.rbDocFileName.Text = "Use repository file name";
            this.rbDocFileName.UseVisualStyleBackColor = true;
            this.rbDocFileName.CheckedChanged += new System.EventHandler(radioButton_CheckedChanged);
            //
            // rbOriginalFileName
            //
            this.rbOriginalFileName.AutoSize = true;
            this.rbOriginalFileName.Location = new System.Drawing.Point(24, 62);
            this.rbOriginalFileName.Name = "rbOriginalFileName";
            this.rbOriginalFileName.Size = new System.Drawing.Size(126, 17);
            this.rbOriginalFileName.TabIndex = 0;
            this.rbOriginalFileName.Text = "Use original file name";
            this.rbOriginalFileName.UseVisualStyleBackColor = true;
            this.rbOriginalFileName.CheckedChanged += new System.EventHandler(radioButton_CheckedChanged);
            //
            // ExportDocumentFileConfiguration
            //
            this.Controls.Add(this.groupBoxFileName);
            this.Controls.Add(this.groupBoxFileLoc);
            this.Controls.Add(this.groupBoxFiles);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ExportDocumentFileConfiguration";
            this.Size = new System.Drawing.Size(448, 399);
            this.groupBoxFiles.ResumeLayout(false);
            this.groupBoxFileLoc.ResumeLayout(false);
            this.groupBoxFileName.ResumeLayout(false);
            this.groupBoxFileName.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region - Event handling -
        /// <summary>
        /// Raised both for the button that becomes checked and for the one that becomes unchecked.
        /// SetJobProperties ignores the Checked state, so a key holds whichever sender's value was
        /// written last.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            if (save) SetJobProperties(sender);
        }

        private void SetJobProperties(object sender)
        {
            // Matches on the designer Name strings. Renaming a button makes it fall through the
            // switch silently, because there is no default case. For example, rbSubFolderClass
            // stores "Class" under ExportFileLocations.
            RadioButton rb = (RadioButton)sender;
            switch (rb.Name)
            {
                case "rbOnlyOriginal":
                    jobDriver.SetJobPropertyValue("EXPORT", "DocumentFile", "ExportFiles", 
                         "OriginalFiles");
                    break;
                case "rbAllFiles":
                    jobDriver.SetJobPropertyValue("EXPORT", "DocumentFile", "ExportFiles", 
                        "AllFiles");
                    break;
                case "rbSameFolder":
                    jobDriver.SetJobPropertyValue("EXPORT", "DocumentFile", "ExportFileLocations", 
                        "Same");
                    break;
                case "rbSubFolderDoc":
                    jobDriver.SetJobPropertyValue("EXPORT", "DocumentFile", "ExportFileLocations", 
                        "Documents");
                    break;
                case "rbSubFolderClass":
                    jobDriver.SetJobPropertyValue("EXPORT", "DocumentFile", "ExportFileLocations", 
                        "Class");
                    break;
                // The original-file-name choice is stored as "User", not as a name derived from
                // the button.
                case "rbOriginalFileName":
                    jobDriver.SetJobPropertyValue("EXPORT", "DocumentFile", "ExportFileName", 
                        "User");
                    break;
                case "rbDocFileName":
                    jobDriver.SetJobPropertyValue("EXPORT", "DocumentFile", "ExportFileName", 
                        "DocFile");
                    break;
                case "rbTitleAndRepoName":
                    jobDriver.SetJobPropertyValue("EXPORT", "DocumentFile", "ExportFileName", 
						"TitleAndRepoName");
                    break;
            }
        }
        #endregion

        #region - Initialize page -
        //
        // Initializes configuration parameters
        //
        public void InitializePropertyValues(bool editable)
        {
            // Checking buttons below raises CheckedChanged, and clearing the flag keeps that event
            // from writing during the load.
            save = false;

            if (editable)
            {
                groupBoxFiles.Enabled = true;
                groupBoxFileLoc.Enabled = true;
				groupBoxFileName.Enabled = true;

                string exportFiles = jobDriver.GetJobPropertyValue("EXPORT", "DocumentFile", "ExportFiles");
                string exportFileLocations = jobDriver.GetJobPropertyValue("EXPORT", "DocumentFile", "ExportFileLocations");
                string exportFileName = jobDriver.GetJobPropertyValue("EXPORT", "DocumentFile", "ExportFileName");

                // Each of the three blocks handles a known value by checking its button. Any other
                // value, such as an empty string, checks the default button and stores the
                // default, so ExportFileLocations "" becomes "Documents" with rbSubFolderDoc
                // checked.
                if (exportFiles.Equals("AllFiles"))
                {
                    rbAllFiles.Checked = true;
                }
                else if (exportFiles.Equals("OriginalFiles"))
                {
                    rbOnlyOriginal.Checked = true;
                }
                else // default
                {
                    rbOnlyOriginal.Checked = true;
                    // Written directly because save is false here, so checking the button does not
                    // store the default.
                    jobDriver.SetJobPropertyValue("EXPORT", "DocumentFile", "ExportFiles", "OriginalFiles");
                }

                if (exportFileLocations.Equals("Same"))
                {
                    rbSameFolder.Checked = true;
                }
                else if (exportFileLocations.Equals("Documents"))
                {
                    rbSubFolderDoc.Checked = true;
                }
                else if (exportFileLocations.Equals("Class"))
                {
                    rbSubFolderClass.Checked = true;
                }
                else // default
                {
                    // Stores the default explicitly for the same reason, since the CheckedChanged
                    // handler is gated off during loading.
                    jobDriver.SetJobPropertyValue("EXPORT", "DocumentFile", "ExportFileLocations", "Documents");
                    rbSubFolderDoc.Checked = true;
                }

                if (exportFileName.Equals("User"))
                {
                    rbOriginalFileName.Checked = true;
                }
                else if (exportFileName.Equals("DocFile"))
                {
                    rbDocFileName.Checked = true;
                }
				else if (exportFileName.Equals("TitleAndRepoName"))
				{
					rbTitleAndRepoName.Checked = true;
				}
				else // default
                {
					rbTitleAndRepoName.Checked = true;
					// Same default write-back for the file-name key, so a missing or unknown value
					// becomes "TitleAndRepoName".
					jobDriver.SetJobPropertyValue("EXPORT", "DocumentFile", "ExportFileName", "TitleAndRepoName");
                }
            }
            else
            {
                // In read-only mode nothing is read from the job. The buttons keep whatever state
                // they already have, and only their groups are disabled.
                groupBoxFiles.Enabled = false;
                groupBoxFileLoc.Enabled = false;
				groupBoxFileName.Enabled = false;
            }
            // From here on, user clicks are written to the job.
            save = true;
        }
        #endregion

        public JobDriver JobDriver
        {
            set
            {
                // Only stored here. It is first used by InitializePropertyValues and by the click
                // handler.
                jobDriver = value;
            }
            get { return jobDriver; }
        }

        public LocalizeEngine Translator
        {
            set
            {
                translator = value;
                // Applies the localized texts registered under this control's name. The two
                // sub-folder buttons are then overwritten below.
                translator.TranslateForm("ExportDocumentFileConfiguration", this);

                // The text is loaded under the key ending rbSameFolderDoc, formatted with the
                // separately loaded TEXT_DOC_FILE_CONFIG string. The next line does the same for
                // the class sub-folder button under the key ending rbSameFolderClass.
                rbSubFolderDoc.Text = translator.LoadString("ExportDocumentFileConfiguration.rbSameFolderDoc", new string[] { translator.LoadString("TEXT_DOC_FILE_CONFIG") });
                rbSubFolderClass.Text = translator.LoadString("ExportDocumentFileConfiguration.rbSameFolderClass", new string[] { translator.LoadString("TEXT_DOC_FILE_CONFIG") });
            }
            get { return translator; }
        }
    }
}
