namespace Weltador.Application.ExcelReporter.EndUserPane
{
    partial class EndUserHome
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.labelReportName = new System.Windows.Forms.Label();
            this.labelReportDescription = new System.Windows.Forms.Label();
            this.labelLoginInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBoxLogo.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.WeltadorLogoLarge;
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(250, 64);
            this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxLogo.TabStop = false;
            // 
            // labelReportName
            // 
            this.labelReportName.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelReportName.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this.labelReportName.Name = "labelReportName";
            this.labelReportName.Padding = new System.Windows.Forms.Padding(6, 6, 6, 0);
            this.labelReportName.Size = new System.Drawing.Size(250, 28);
            // 
            // labelReportDescription
            // 
            this.labelReportDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelReportDescription.Name = "labelReportDescription";
            this.labelReportDescription.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
            this.labelReportDescription.Size = new System.Drawing.Size(250, 48);
            // 
            // labelLoginInfo
            // 
            this.labelLoginInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelLoginInfo.Name = "labelLoginInfo";
            this.labelLoginInfo.Padding = new System.Windows.Forms.Padding(6);
            this.labelLoginInfo.Size = new System.Drawing.Size(250, 40);
            // 
            // EndUserHome
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelLoginInfo);
            this.Controls.Add(this.labelReportDescription);
            this.Controls.Add(this.labelReportName);
            this.Controls.Add(this.pictureBoxLogo);
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Name = "EndUserHome";
            this.Size = new System.Drawing.Size(250, 400);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.Label labelReportName;
        private System.Windows.Forms.Label labelReportDescription;
        private System.Windows.Forms.Label labelLoginInfo;
    }
}
