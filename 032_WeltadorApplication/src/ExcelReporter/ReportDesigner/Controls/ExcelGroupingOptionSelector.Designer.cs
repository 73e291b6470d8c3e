namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls
{
    partial class ExcelGroupingOptionSelector
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region Instance Variable declaration
        private System.Windows.Forms.GroupBox groupBoxSettings;
        private System.Windows.Forms.Label labelSettings;
        private System.Windows.Forms.CheckBox checkBoxSummaryBelow;
        private System.Windows.Forms.CheckBox checkBoxSummaryRight;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.CheckBox checkBoxDontShow;
        #endregion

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExcelGroupingOptionSelector));
            this.groupBoxSettings = new System.Windows.Forms.GroupBox();
            this.labelSettings = new System.Windows.Forms.Label();
            this.checkBoxSummaryBelow = new System.Windows.Forms.CheckBox();
            this.checkBoxSummaryRight = new System.Windows.Forms.CheckBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.checkBoxDontShow = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // groupBoxSettings
            // 
            resources.ApplyResources(this.groupBoxSettings, "groupBoxSettings");
            this.groupBoxSettings.Name = "groupBoxSettings";
            this.groupBoxSettings.TabStop = false;
            // 
            // labelSettings
            // 
            resources.ApplyResources(this.labelSettings, "labelSettings");
            this.labelSettings.Name = "labelSettings";
            // 
            // checkBoxSummaryBelow
            // 
            resources.ApplyResources(this.checkBoxSummaryBelow, "checkBoxSummaryBelow");
            this.checkBoxSummaryBelow.Name = "checkBoxSummaryBelow";
            this.checkBoxSummaryBelow.UseVisualStyleBackColor = true;
            // 
            // checkBoxSummaryRight
            // 
            resources.ApplyResources(this.checkBoxSummaryRight, "checkBoxSummaryRight");
            this.checkBoxSummaryRight.Name = "checkBoxSummaryRight";
            this.checkBoxSummaryRight.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // checkBoxDontShow
            // 
            resources.ApplyResources(this.checkBoxDontShow, "checkBoxDontShow");
            this.checkBoxDontShow.Name = "checkBoxDontShow";
            this.checkBoxDontShow.UseVisualStyleBackColor = true;
            // 
            // ExcelGroupingOptionSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxDontShow);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.checkBoxSummaryRight);
            this.Controls.Add(this.checkBoxSummaryBelow);
            this.Controls.Add(this.labelSettings);
            this.Controls.Add(this.groupBoxSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ExcelGroupingOptionSelector";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
