namespace Weltador.Application.ExcelReporter
{
    partial class BADebugOptions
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BADebugOptions));
            this.textBoxDebugOptions = new System.Windows.Forms.TextBox();
            this.checkBoxShowDataSet = new System.Windows.Forms.CheckBox();
            this.checkBoxShowDsrd = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblIntro = new System.Windows.Forms.Label();
            this.checkBoxDisplayDataSetInfo = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxDebugOptions
            // 
            resources.ApplyResources(this.textBoxDebugOptions, "textBoxDebugOptions");
            this.textBoxDebugOptions.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.textBoxDebugOptions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxDebugOptions.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.textBoxDebugOptions.Name = "textBoxDebugOptions";
            // 
            // checkBoxShowDataSet
            // 
            resources.ApplyResources(this.checkBoxShowDataSet, "checkBoxShowDataSet");
            this.checkBoxShowDataSet.Name = "checkBoxShowDataSet";
            this.checkBoxShowDataSet.UseVisualStyleBackColor = true;
            this.checkBoxShowDataSet.Click += new System.EventHandler(this.checkBoxShowDataSet_Click);
            // 
            // checkBoxShowDsrd
            // 
            resources.ApplyResources(this.checkBoxShowDsrd, "checkBoxShowDsrd");
            this.checkBoxShowDsrd.Name = "checkBoxShowDsrd";
            this.checkBoxShowDsrd.UseVisualStyleBackColor = true;
            this.checkBoxShowDsrd.Click += new System.EventHandler(this.checkBoxShowDsrd_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.debug_32x32;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // lblIntro
            // 
            resources.ApplyResources(this.lblIntro, "lblIntro");
            this.lblIntro.Name = "lblIntro";
            // 
            // checkBoxDisplayDataSetInfo
            // 
            resources.ApplyResources(this.checkBoxDisplayDataSetInfo, "checkBoxDisplayDataSetInfo");
            this.checkBoxDisplayDataSetInfo.Name = "checkBoxDisplayDataSetInfo";
            this.checkBoxDisplayDataSetInfo.UseVisualStyleBackColor = true;
            this.checkBoxDisplayDataSetInfo.Click += new System.EventHandler(this.checkBoxDisplayDataSetInfo_Click);
            // 
            // BADebugOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.checkBoxDisplayDataSetInfo);
            this.Controls.Add(this.textBoxDebugOptions);
            this.Controls.Add(this.checkBoxShowDataSet);
            this.Controls.Add(this.checkBoxShowDsrd);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblIntro);
            this.Name = "BADebugOptions";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox textBoxDebugOptions;
        private System.Windows.Forms.CheckBox checkBoxShowDataSet;
        private System.Windows.Forms.CheckBox checkBoxShowDsrd;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblIntro;
        private System.Windows.Forms.CheckBox checkBoxDisplayDataSetInfo;
    }
}
