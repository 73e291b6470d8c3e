using System.Windows.Forms;
using System;
namespace Weltador.Elredor.Diagnostics
{
    partial class DownloadAllFileGroups
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes resources used by the form.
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadAllFileGroups));
            this.panel1 = new System.Windows.Forms.Panel();
            this.elredorLabelMessage = new System.Windows.Forms.Label();
            this.elredorLabelHeader = new System.Windows.Forms.Label();
            this.pictureBoxClickOnceLogo = new System.Windows.Forms.PictureBox();
            this.elredorButtonCancel = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.elredorLabelProgress = new System.Windows.Forms.Label();
            this.elredorLabelFileGroup = new System.Windows.Forms.Label();
            this.progressBarTotal = new System.Windows.Forms.ProgressBar();
            this.labelTotalProgress = new System.Windows.Forms.Label();
            this.labelTimeRemaining = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClickOnceLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.elredorLabelMessage);
            this.panel1.Controls.Add(this.elredorLabelHeader);
            this.panel1.Controls.Add(this.pictureBoxClickOnceLogo);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // elredorLabelMessage
            // 
            this.elredorLabelMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.elredorLabelMessage, "elredorLabelMessage");
            this.elredorLabelMessage.Name = "elredorLabelMessage";
            // 
            // elredorLabelHeader
            // 
            resources.ApplyResources(this.elredorLabelHeader, "elredorLabelHeader");
            this.elredorLabelHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.elredorLabelHeader.Name = "elredorLabelHeader";
            // 
            // pictureBoxClickOnceLogo
            // 
            resources.ApplyResources(this.pictureBoxClickOnceLogo, "pictureBoxClickOnceLogo");
            this.pictureBoxClickOnceLogo.Name = "pictureBoxClickOnceLogo";
            this.pictureBoxClickOnceLogo.TabStop = false;
            // 
            // elredorButtonCancel
            // 
            resources.ApplyResources(this.elredorButtonCancel, "elredorButtonCancel");
            this.elredorButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.elredorButtonCancel.Name = "elredorButtonCancel";
            this.elredorButtonCancel.UseVisualStyleBackColor = true;
            this.elredorButtonCancel.Click += new System.EventHandler(this.elredorButtonCancel_Click);
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // elredorLabelProgress
            // 
            this.elredorLabelProgress.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.elredorLabelProgress, "elredorLabelProgress");
            this.elredorLabelProgress.Name = "elredorLabelProgress";
            // 
            // elredorLabelFileGroup
            // 
            resources.ApplyResources(this.elredorLabelFileGroup, "elredorLabelFileGroup");
            this.elredorLabelFileGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.elredorLabelFileGroup.Name = "elredorLabelFileGroup";
            // 
            // progressBarTotal
            // 
            resources.ApplyResources(this.progressBarTotal, "progressBarTotal");
            this.progressBarTotal.Name = "progressBarTotal";
            // 
            // labelTotalProgress
            // 
            this.labelTotalProgress.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelTotalProgress, "labelTotalProgress");
            this.labelTotalProgress.Name = "labelTotalProgress";
            // 
            // labelTimeRemaining
            // 
            this.labelTimeRemaining.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelTimeRemaining, "labelTimeRemaining");
            this.labelTimeRemaining.Name = "labelTimeRemaining";
            // 
            // DownloadAllFileGroups
            // 
            this.AcceptButton = this.elredorButtonCancel;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.elredorButtonCancel;
            this.Controls.Add(this.labelTimeRemaining);
            this.Controls.Add(this.labelTotalProgress);
            this.Controls.Add(this.progressBarTotal);
            this.Controls.Add(this.elredorLabelFileGroup);
            this.Controls.Add(this.elredorLabelProgress);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.elredorButtonCancel);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "DownloadAllFileGroups";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.DownloadFileGroup_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DownloadFileGroup_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClickOnceLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Panel panel1;
        private PictureBox pictureBoxClickOnceLogo;
        private Label elredorLabelHeader;
        private Label elredorLabelMessage;
        /// <summary>
        /// This button is both AcceptButton and CancelButton, so Enter and Esc click it. Its
        /// DialogResult of Cancel is given to the form before the Click handler runs, and the
        /// handler may replace it with No.
        /// </summary>
        private Button elredorButtonCancel;
        private ProgressBar progressBar1;
        private Label elredorLabelProgress;
        private Label elredorLabelFileGroup;
        private ProgressBar progressBarTotal;
        private Label labelTotalProgress;
        private Label labelTimeRemaining;

    }
}
