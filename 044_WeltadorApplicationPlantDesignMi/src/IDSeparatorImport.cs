/*
 * Asks one fixed yes/no question modally. The Yes and No buttons carry DialogResult.Yes and
 * DialogResult.No, so ShowDialog returns the answer without any handler code, and Enter or Escape
 * give the same two answers. Setting Translator after construction replaces the built-in English
 * texts with localized ones.
 */
using System;
using System.Windows.Forms;
using Weltador.Application.PlantDesign.XmlLocalization;

namespace Weltador.Application.PlantDesign.Migration
{
    /// <summary>
    /// Asks whether an import goes on although the package's ID separators differ from those in the
    /// database: Yes goes on, No stops the import.
    /// </summary>
    public class IDSeparatorImport : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label txtMsg1;
        private System.Windows.Forms.Label txtMsg2;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Button btnNo;
        private LocalizeEngine translator;

        public IDSeparatorImport()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.txtMsg1 = new System.Windows.Forms.Label();
            this.txtMsg2 = new System.Windows.Forms.Label();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.txtMsg1.Location = new System.Drawing.Point(12, 12);
            this.txtMsg1.Name = "txtMsg1";
            this.txtMsg1.Size = new System.Drawing.Size(360, 32);
            this.txtMsg1.Text = "The ID separators of the package differ from the ID separators in the database.";
            this.txtMsg2.Location = new System.Drawing.Point(12, 48);
            this.txtMsg2.Name = "txtMsg2";
            this.txtMsg2.Size = new System.Drawing.Size(360, 32);
            this.txtMsg2.Text = "Do you want to continue the import?";
            this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnYes.Location = new System.Drawing.Point(216, 88);
            this.btnYes.Name = "btnYes";
            this.btnYes.Text = "Yes";
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnNo.Location = new System.Drawing.Point(297, 88);
            this.btnNo.Name = "btnNo";
            this.btnNo.Text = "No";
            this.AcceptButton = this.btnYes;
            this.CancelButton = this.btnNo;
            this.ClientSize = new System.Drawing.Size(384, 122);
            this.Controls.Add(this.txtMsg1);
            this.Controls.Add(this.txtMsg2);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnNo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IDSeparatorImport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ID separators";
            this.ResumeLayout(false);
        }

        public LocalizeEngine Translator
        {
            get { return translator; }
            set
            {
                translator = value;
                translator.TranslateForm("IDSeparatorImport", this);
            }
        }
    }
}
