namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls.ReportAdmin
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Text.RegularExpressions;
    using System.ComponentModel;

    /// <summary>
    /// Summary description for NewFolderDialog.
    /// </summary>
    public class NewFolderDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// components required for designer support.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// To store folder Name
        /// </summary>
        private string folderName = "";
        /// <summary>
        /// Get and set folder name
        /// </summary>
        public string FolderName
        {
            get
            {
                return folderName;
            }
            set
            {
                folderName = value;
            }
        }
        /// <summary>
        /// Labelfolder name
        /// </summary>
        private System.Windows.Forms.Label labelFolderName;
        /// <summary>
        /// Textbox fro entering folder name
        /// </summary>
        private System.Windows.Forms.TextBox textBoxFolderName;
        /// <summary>
        /// Cancel button
        /// </summary>
        private System.Windows.Forms.Button buttonCancel;
        /// <summary>
        /// OK button
        /// </summary>
        private System.Windows.Forms.Button buttonOk;
        /// <summary>
        /// NewFolderDialog
        /// </summary>
        public NewFolderDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// NewFolderDialog
        /// </summary>
        /// <param name="title">title</param>
        public NewFolderDialog(string title)
        {
            InitializeComponent();
            this.Text = title;
        }

        /// <summary>
        /// Setting text to Folder name
        /// </summary>
        /// <param name="text">text</param>
        public void SetText(string text)
        {
            // This only fills the text box; FolderName stays unchanged until OK succeeds.
            textBoxFolderName.Text = text ;
        }

        /// <summary>
        ///  On click of the OK button Validate text and assign it to the folder name
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            // On failure the dialog stays open for correction. The OK button has no DialogResult
            // of its own, so Enter, through AcceptButton, also runs this check.
            if (!ValidateFolderName())
                return;

            // FolderName changes only after validation passes; Cancel leaves it at its earlier
            // value, which starts as an empty string.
            folderName = textBoxFolderName.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// validate the folder name 
        /// </summary>
        /// <returns>bool</returns>
        private bool ValidateFolderName()
        {
            // The empty check comes first because the character pattern below never matches an
            // empty string.
            if (string.IsNullOrEmpty(textBoxFolderName.Text))
            {
                MessageBox.Show(Properties.Resources.MSGEMPTYFOLDERNAME, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // This matches any character other than ASCII letters, digits, underscore, hyphen or
            // space. "Q1 Sales-2" passes, while "Q1/Sales" and "Résumé" fail. A name of only
            // spaces passes both checks.
            Regex nameCheckPattern = new Regex(@"[^A-Za-z0-9_\-\ ]");

            if (nameCheckPattern.IsMatch(textBoxFolderName.Text))
            {
                MessageBox.Show(Properties.Resources.MSGVALIDATEFOLDERNAME, ReportController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxFolderName.Focus();
                return false;
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewFolderDialog));
            this.labelFolderName = new System.Windows.Forms.Label();
            this.textBoxFolderName = new System.Windows.Forms.TextBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelFolderName
            // 
            resources.ApplyResources(this.labelFolderName, "labelFolderName");
            this.labelFolderName.Name = "labelFolderName";
            // 
            // textBoxFolderName
            // 
            resources.ApplyResources(this.textBoxFolderName, "textBoxFolderName");
            this.textBoxFolderName.Name = "textBoxFolderName";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // NewFolderDialog
            // 
            this.AcceptButton = this.buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.textBoxFolderName);
            this.Controls.Add(this.labelFolderName);
            this.Name = "NewFolderDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }        
    }
}
