namespace Weltador.Application.ExcelReporter.CommonControls
{
    partial class CreateParamResultDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateParamResultDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.linkLabelAddBookFilter = new System.Windows.Forms.LinkLabel();
            this.linkLabelNavigateToParam = new System.Windows.Forms.LinkLabel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.groupBoxAsSeperator = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBoxApplyFilter = new System.Windows.Forms.PictureBox();
            this.pictureBoxNavigateToParam = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxApplyFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNavigateToParam)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // linkLabelAddBookFilter
            // 
            resources.ApplyResources(this.linkLabelAddBookFilter, "linkLabelAddBookFilter");
            this.linkLabelAddBookFilter.Name = "linkLabelAddBookFilter";
            this.linkLabelAddBookFilter.TabStop = true;
            this.linkLabelAddBookFilter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAddBookFilter_LinkClicked);
            // 
            // linkLabelNavigateToParam
            // 
            resources.ApplyResources(this.linkLabelNavigateToParam, "linkLabelNavigateToParam");
            this.linkLabelNavigateToParam.Name = "linkLabelNavigateToParam";
            this.linkLabelNavigateToParam.TabStop = true;
            this.linkLabelNavigateToParam.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelNavigateToParam_LinkClicked);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // groupBoxAsSeperator
            // 
            resources.ApplyResources(this.groupBoxAsSeperator, "groupBoxAsSeperator");
            this.groupBoxAsSeperator.Name = "groupBoxAsSeperator";
            this.groupBoxAsSeperator.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // pictureBoxApplyFilter
            // 
            this.pictureBoxApplyFilter.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.parameter_value;
            resources.ApplyResources(this.pictureBoxApplyFilter, "pictureBoxApplyFilter");
            this.pictureBoxApplyFilter.Name = "pictureBoxApplyFilter";
            this.pictureBoxApplyFilter.TabStop = false;
            // 
            // pictureBoxNavigateToParam
            // 
            this.pictureBoxNavigateToParam.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.parameter_value;
            resources.ApplyResources(this.pictureBoxNavigateToParam, "pictureBoxNavigateToParam");
            this.pictureBoxNavigateToParam.Name = "pictureBoxNavigateToParam";
            this.pictureBoxNavigateToParam.TabStop = false;
            // 
            // CreateParamResultDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBoxNavigateToParam);
            this.Controls.Add(this.pictureBoxApplyFilter);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.linkLabelNavigateToParam);
            this.Controls.Add(this.linkLabelAddBookFilter);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBoxAsSeperator);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateParamResultDialog";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxApplyFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNavigateToParam)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel linkLabelAddBookFilter;
        private System.Windows.Forms.LinkLabel linkLabelNavigateToParam;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.GroupBox groupBoxAsSeperator;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBoxApplyFilter;
        private System.Windows.Forms.PictureBox pictureBoxNavigateToParam;
    }
}
