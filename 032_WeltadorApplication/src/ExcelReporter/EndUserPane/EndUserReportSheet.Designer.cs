namespace Weltador.Application.ExcelReporter.EndUserPane
{
    partial class EndUserReportSheet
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EndUserReportSheet));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.headerToolStrip1 = new Weltador.Application.ExcelReporter.CommonControls.HeaderToolStrip(this.components);
            this.toolStripLabelReportSheet = new System.Windows.Forms.ToolStripLabel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.SuspendLayout();
            this.headerToolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // headerToolStrip1
            // 
            this.headerToolStrip1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.headerToolStrip1, "headerToolStrip1");
            this.headerToolStrip1.ForeColor = System.Drawing.Color.Black;
            this.headerToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.headerToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelReportSheet});
            this.headerToolStrip1.Name = "headerToolStrip1";
            // 
            // toolStripLabelReportSheet
            // 
            resources.ApplyResources(this.toolStripLabelReportSheet, "toolStripLabelReportSheet");
            this.toolStripLabelReportSheet.Name = "toolStripLabelReportSheet";
            // 
            // EndUserReportSheet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.headerToolStrip1);
            this.Name = "EndUserReportSheet";
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.headerToolStrip1.ResumeLayout(false);
            this.headerToolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private Weltador.Application.ExcelReporter.CommonControls.HeaderToolStrip headerToolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabelReportSheet;

    }
}
