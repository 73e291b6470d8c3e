/*
 * Shows the product name and the executing assembly's version in a fixed modal dialog that OK
 * closes. Assigning Translator localizes its texts; a null translator is accepted and keeps the
 * English ones.
 */
using System;
using System.Windows.Forms;
using Weltador.Application.PlantDesign.XmlLocalization;

namespace Weltador.Application.PlantDesign.Migration.Manager
{
    /// <summary>
    /// The About dialog: product name and version of the program.
    /// </summary>
    public class About : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelProduct;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Button buttonOK;
        private LocalizeEngine translator;

        public About()
        {
            InitializeComponent();
            // The version text is built at construction from the assembly that contains this form,
            // not from the calling program.
            labelVersion.Text = "Version " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        private void InitializeComponent()
        {
            this.labelProduct = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.labelProduct.Location = new System.Drawing.Point(12, 12);
            this.labelProduct.Name = "labelProduct";
            this.labelProduct.Size = new System.Drawing.Size(360, 20);
            this.labelProduct.Text = "WELTADOR Asset Information Integration Manager";
            this.labelVersion.Location = new System.Drawing.Point(12, 40);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(360, 20);
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(296, 72);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Text = "OK";
            this.AcceptButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(384, 108);
            this.Controls.Add(this.labelProduct);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.ResumeLayout(false);
        }

        public LocalizeEngine Translator
        {
            set
            {
                translator = value;
                if (translator != null)
                {
                    translator.TranslateForm("About", this);
                }
            }
        }
    }
}
