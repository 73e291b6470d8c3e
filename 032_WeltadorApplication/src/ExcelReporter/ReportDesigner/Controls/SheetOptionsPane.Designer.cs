namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls
{
    partial class SheetOptionsPane
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SheetOptionsPane));
            this.checkBoxFixedSheet = new System.Windows.Forms.CheckBox();
            this.groupBoxFixedSheet = new System.Windows.Forms.GroupBox();
            this.checkBoxAutoRefreshPivot = new System.Windows.Forms.CheckBox();
            this.groupBoxGneral = new System.Windows.Forms.GroupBox();
            this.checkBoxDisableSheet = new System.Windows.Forms.CheckBox();
            this.groupBoxFixedSheet.SuspendLayout();
            this.groupBoxGneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxFixedSheet
            // 
            resources.ApplyResources(this.checkBoxFixedSheet, "checkBoxFixedSheet");
            this.checkBoxFixedSheet.Name = "checkBoxFixedSheet";
            this.checkBoxFixedSheet.UseVisualStyleBackColor = true;
            this.checkBoxFixedSheet.CheckedChanged += new System.EventHandler(this.checkBoxFixedSheet_CheckedChanged);
            // 
            // groupBoxFixedSheet
            // 
            this.groupBoxFixedSheet.Controls.Add(this.checkBoxAutoRefreshPivot);
            this.groupBoxFixedSheet.Controls.Add(this.checkBoxFixedSheet);
            resources.ApplyResources(this.groupBoxFixedSheet, "groupBoxFixedSheet");
            this.groupBoxFixedSheet.Name = "groupBoxFixedSheet";
            this.groupBoxFixedSheet.TabStop = false;
            // 
            // checkBoxAutoRefreshPivot
            // 
            resources.ApplyResources(this.checkBoxAutoRefreshPivot, "checkBoxAutoRefreshPivot");
            this.checkBoxAutoRefreshPivot.Name = "checkBoxAutoRefreshPivot";
            this.checkBoxAutoRefreshPivot.UseVisualStyleBackColor = true;
            this.checkBoxAutoRefreshPivot.CheckedChanged += new System.EventHandler(this.checkBoxAutoRefreshPivot_CheckedChanged);
            // 
            // groupBoxGneral
            // 
            this.groupBoxGneral.Controls.Add(this.checkBoxDisableSheet);
            resources.ApplyResources(this.groupBoxGneral, "groupBoxGneral");
            this.groupBoxGneral.Name = "groupBoxGneral";
            this.groupBoxGneral.TabStop = false;
            // 
            // checkBoxDisableSheet
            // 
            resources.ApplyResources(this.checkBoxDisableSheet, "checkBoxDisableSheet");
            this.checkBoxDisableSheet.Name = "checkBoxDisableSheet";
            this.checkBoxDisableSheet.UseVisualStyleBackColor = true;
            this.checkBoxDisableSheet.CheckedChanged += new System.EventHandler(this.checkBoxDisableSheet_CheckedChanged);
            // 
            // SheetOptionsPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxGneral);
            this.Controls.Add(this.groupBoxFixedSheet);
            this.Name = "SheetOptionsPane";
            this.groupBoxFixedSheet.ResumeLayout(false);
            this.groupBoxFixedSheet.PerformLayout();
            this.groupBoxGneral.ResumeLayout(false);
            this.groupBoxGneral.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.CheckBox checkBoxFixedSheet;
        private System.Windows.Forms.GroupBox groupBoxFixedSheet;
        private System.Windows.Forms.CheckBox checkBoxAutoRefreshPivot;
        private System.Windows.Forms.GroupBox groupBoxGneral;
        private System.Windows.Forms.CheckBox checkBoxDisableSheet;
    }
}
