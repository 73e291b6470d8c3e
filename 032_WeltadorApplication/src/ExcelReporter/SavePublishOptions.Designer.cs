namespace Weltador.Application.ExcelReporter
{
    partial class SavePublishOptions
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SavePublishOptions));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblIntro = new System.Windows.Forms.Label();
            this.checkBoxViewWithPDF = new System.Windows.Forms.CheckBox();
            this.textBoxSavePublishOptions = new System.Windows.Forms.TextBox();
            this.checkBoxPublish = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.ErrorImage = global::Weltador.Application.ExcelReporter.Properties.Resources.save_to_database;
            this.pictureBox1.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.save_to_database;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // lblIntro
            // 
            resources.ApplyResources(this.lblIntro, "lblIntro");
            this.lblIntro.Name = "lblIntro";
            // 
            // checkBoxViewWithPDF
            // 
            resources.ApplyResources(this.checkBoxViewWithPDF, "checkBoxViewWithPDF");
            this.checkBoxViewWithPDF.Name = "checkBoxViewWithPDF";
            this.checkBoxViewWithPDF.UseVisualStyleBackColor = true;
            this.checkBoxViewWithPDF.Click += new System.EventHandler(this.checkBoxViewWithPDF_Click);
            // 
            // textBoxSavePublishOptions
            // 
            resources.ApplyResources(this.textBoxSavePublishOptions, "textBoxSavePublishOptions");
            this.textBoxSavePublishOptions.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.textBoxSavePublishOptions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxSavePublishOptions.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.textBoxSavePublishOptions.Name = "textBoxSavePublishOptions";
            // 
            // checkBoxPublish
            // 
            resources.ApplyResources(this.checkBoxPublish, "checkBoxPublish");
            this.checkBoxPublish.Name = "checkBoxPublish";
            this.checkBoxPublish.UseVisualStyleBackColor = true;
            this.checkBoxPublish.Click += new System.EventHandler(this.checkBoxPublish_Click);
            // 
            // SavePublishOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.checkBoxViewWithPDF);
            this.Controls.Add(this.textBoxSavePublishOptions);
            this.Controls.Add(this.checkBoxPublish);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblIntro);
            this.Name = "SavePublishOptions";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblIntro;
        private System.Windows.Forms.CheckBox checkBoxViewWithPDF;
        private System.Windows.Forms.TextBox textBoxSavePublishOptions;
        private System.Windows.Forms.CheckBox checkBoxPublish;
    }
}
