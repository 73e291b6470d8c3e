namespace Weltador.Application.ExcelReporter
{
    partial class SheetImportDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelFileName = new System.Windows.Forms.Label();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.radioButtonAllSheets = new System.Windows.Forms.RadioButton();
            this.radioButtonSelectedSheets = new System.Windows.Forms.RadioButton();
            this.checkedListBoxSheets = new System.Windows.Forms.CheckedListBox();
            this.checkBoxWritebackCellsOnly = new System.Windows.Forms.CheckBox();
            this.buttonImport = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelFileName
            // 
            this.labelFileName.Location = new System.Drawing.Point(12, 9);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new System.Drawing.Size(360, 18);
            this.labelFileName.Text = "Import from file:";
            // 
            // textBoxFileName
            // 
            this.textBoxFileName.Location = new System.Drawing.Point(12, 30);
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.Size = new System.Drawing.Size(326, 20);
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(344, 28);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(28, 23);
            this.buttonBrowse.Text = "...";
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // radioButtonAllSheets
            // 
            this.radioButtonAllSheets.Location = new System.Drawing.Point(12, 60);
            this.radioButtonAllSheets.Name = "radioButtonAllSheets";
            this.radioButtonAllSheets.Size = new System.Drawing.Size(170, 20);
            this.radioButtonAllSheets.Text = "All sheets";
            // 
            // radioButtonSelectedSheets
            // 
            this.radioButtonSelectedSheets.Location = new System.Drawing.Point(188, 60);
            this.radioButtonSelectedSheets.Name = "radioButtonSelectedSheets";
            this.radioButtonSelectedSheets.Size = new System.Drawing.Size(184, 20);
            this.radioButtonSelectedSheets.Text = "Selected sheets";
            this.radioButtonSelectedSheets.CheckedChanged += new System.EventHandler(this.radioButtonSelectedSheets_CheckedChanged);
            // 
            // checkedListBoxSheets
            // 
            this.checkedListBoxSheets.CheckOnClick = true;
            this.checkedListBoxSheets.Enabled = false;
            this.checkedListBoxSheets.Location = new System.Drawing.Point(12, 86);
            this.checkedListBoxSheets.Name = "checkedListBoxSheets";
            this.checkedListBoxSheets.Size = new System.Drawing.Size(360, 109);
            // 
            // checkBoxWritebackCellsOnly
            // 
            this.checkBoxWritebackCellsOnly.Location = new System.Drawing.Point(12, 202);
            this.checkBoxWritebackCellsOnly.Name = "checkBoxWritebackCellsOnly";
            this.checkBoxWritebackCellsOnly.Size = new System.Drawing.Size(360, 20);
            this.checkBoxWritebackCellsOnly.Text = "Copy write-back cells only";
            // 
            // buttonImport
            // 
            this.buttonImport.Location = new System.Drawing.Point(216, 232);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(75, 23);
            this.buttonImport.Text = "&Import";
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(297, 232);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "&Cancel";
            // 
            // SheetImportDialog
            // 
            this.AcceptButton = this.buttonImport;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(384, 267);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.checkBoxWritebackCellsOnly);
            this.Controls.Add(this.checkedListBoxSheets);
            this.Controls.Add(this.radioButtonSelectedSheets);
            this.Controls.Add(this.radioButtonAllSheets);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.textBoxFileName);
            this.Controls.Add(this.labelFileName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SheetImportDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import from Excel";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelFileName;
        private System.Windows.Forms.TextBox textBoxFileName;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.RadioButton radioButtonAllSheets;
        private System.Windows.Forms.RadioButton radioButtonSelectedSheets;
        private System.Windows.Forms.CheckedListBox checkedListBoxSheets;
        private System.Windows.Forms.CheckBox checkBoxWritebackCellsOnly;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.Button buttonCancel;
    }
}
