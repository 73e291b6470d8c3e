namespace Weltador.Application.ExcelReporter.EndUserPane
{
    partial class EndUserReportBook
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EndUserReportBook));
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.endUserHome = new EndUserHome();
            this.splitContainerSub = new System.Windows.Forms.SplitContainer();
            this.splitContainerSub3 = new System.Windows.Forms.SplitContainer();
            this.parameterView = new Weltador.Application.ExcelReporter.EndUserPane.ParameterView();
            this.usedInformationSources = new Weltador.Application.ExcelReporter.EndUserPane.UsedInformationSources();
            this.splitContainerSub2 = new System.Windows.Forms.SplitContainer();
            this.writeBackForm = new Weltador.Application.ExcelReporter.ReportDesigner.WriteBackForm();
            this.options1 = new Weltador.Application.ExcelReporter.CommonControls.Options();
            this.headerToolStrip1 = new Weltador.Application.ExcelReporter.CommonControls.HeaderToolStrip(this.components);
            this.toolStripButtonOptions = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonWriteBacks = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonParameters = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonHome = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSourceTypes = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonImport = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerSub)).BeginInit();
            this.splitContainerSub.Panel1.SuspendLayout();
            this.splitContainerSub.Panel2.SuspendLayout();
            this.splitContainerSub.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerSub3)).BeginInit();
            this.splitContainerSub3.Panel1.SuspendLayout();
            this.splitContainerSub3.Panel2.SuspendLayout();
            this.splitContainerSub3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerSub2)).BeginInit();
            this.splitContainerSub2.Panel1.SuspendLayout();
            this.splitContainerSub2.Panel2.SuspendLayout();
            this.splitContainerSub2.SuspendLayout();
            this.headerToolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerMain
            // 
            resources.ApplyResources(this.splitContainerMain, "splitContainerMain");
            this.splitContainerMain.Name = "splitContainerMain";
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.endUserHome);
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.splitContainerSub);
            // 
            // endUserHome
            // 
            resources.ApplyResources(this.endUserHome, "endUserHome");
            this.endUserHome.Name = "endUserHome";
            // 
            // splitContainerSub
            // 
            resources.ApplyResources(this.splitContainerSub, "splitContainerSub");
            this.splitContainerSub.Name = "splitContainerSub";
            // 
            // splitContainerSub.Panel1
            // 
            this.splitContainerSub.Panel1.Controls.Add(this.splitContainerSub3);
            // 
            // splitContainerSub.Panel2
            // 
            this.splitContainerSub.Panel2.Controls.Add(this.splitContainerSub2);
            // 
            // splitContainerSub3
            // 
            resources.ApplyResources(this.splitContainerSub3, "splitContainerSub3");
            this.splitContainerSub3.Name = "splitContainerSub3";
            // 
            // splitContainerSub3.Panel1
            // 
            this.splitContainerSub3.Panel1.Controls.Add(this.parameterView);
            // 
            // splitContainerSub3.Panel2
            // 
            this.splitContainerSub3.Panel2.Controls.Add(this.usedInformationSources);
            // 
            // parameterView
            // 
            resources.ApplyResources(this.parameterView, "parameterView");
            this.parameterView.Name = "parameterView";
            // 
            // usedInformationSources
            // 
            resources.ApplyResources(this.usedInformationSources, "usedInformationSources");
            this.usedInformationSources.Name = "usedInformationSources";
            // 
            // splitContainerSub2
            // 
            resources.ApplyResources(this.splitContainerSub2, "splitContainerSub2");
            this.splitContainerSub2.Name = "splitContainerSub2";
            // 
            // splitContainerSub2.Panel1
            // 
            this.splitContainerSub2.Panel1.Controls.Add(this.writeBackForm);
            // 
            // splitContainerSub2.Panel2
            // 
            this.splitContainerSub2.Panel2.Controls.Add(this.options1);
            // 
            // writeBackForm
            // 
            resources.ApplyResources(this.writeBackForm, "writeBackForm");
            this.writeBackForm.Name = "writeBackForm";
            // 
            // options1
            // 
            resources.ApplyResources(this.options1, "options1");
            this.options1.Name = "options1";
            // 
            // headerToolStrip1
            // 
            this.headerToolStrip1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.headerToolStrip1, "headerToolStrip1");
            this.headerToolStrip1.ForeColor = System.Drawing.Color.Black;
            this.headerToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.headerToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonHome,
            this.toolStripButtonSourceTypes,
            this.toolStripButtonExport,
            this.toolStripButtonImport,
            this.toolStripButtonOptions,
            this.toolStripSeparator2,
            this.toolStripButtonWriteBacks,
            this.toolStripSeparator1,
            this.toolStripButtonParameters});
            this.headerToolStrip1.Name = "headerToolStrip1";
            this.headerToolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // toolStripButtonOptions
            // 
            this.toolStripButtonOptions.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonOptions.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.debug;
            resources.ApplyResources(this.toolStripButtonOptions, "toolStripButtonOptions");
            this.toolStripButtonOptions.Name = "toolStripButtonOptions";
            this.toolStripButtonOptions.Click += new System.EventHandler(this.toolStripButtonOptions_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripButtonWriteBacks
            // 
            this.toolStripButtonWriteBacks.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonWriteBacks.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.writeback_16x16;
            resources.ApplyResources(this.toolStripButtonWriteBacks, "toolStripButtonWriteBacks");
            this.toolStripButtonWriteBacks.Name = "toolStripButtonWriteBacks";
            this.toolStripButtonWriteBacks.Click += new System.EventHandler(this.toolStripButtonWriteBacks_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripButtonParameters
            // 
            this.toolStripButtonParameters.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonParameters.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.parameters;
            resources.ApplyResources(this.toolStripButtonParameters, "toolStripButtonParameters");
            this.toolStripButtonParameters.Name = "toolStripButtonParameters";
            this.toolStripButtonParameters.Click += new System.EventHandler(this.toolStripButtonParameters_Click);
            // 
            // toolStripButtonHome
            // 
            this.toolStripButtonHome.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.HomePage16x16;
            this.toolStripButtonHome.Name = "toolStripButtonHome";
            this.toolStripButtonHome.ToolTipText = "Home";
            this.toolStripButtonHome.Click += new System.EventHandler(this.toolStripButtonHome_Click);
            // 
            // toolStripButtonSourceTypes
            // 
            this.toolStripButtonSourceTypes.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.Dataset;
            this.toolStripButtonSourceTypes.Name = "toolStripButtonSourceTypes";
            this.toolStripButtonSourceTypes.ToolTipText = "Information sources";
            this.toolStripButtonSourceTypes.Click += new System.EventHandler(this.toolStripButtonSourceTypes_Click);
            // 
            // toolStripButtonExport
            // 
            this.toolStripButtonExport.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.ExportToExcelFile16x16;
            this.toolStripButtonExport.Name = "toolStripButtonExport";
            this.toolStripButtonExport.ToolTipText = "Export to Excel";
            this.toolStripButtonExport.Click += new System.EventHandler(this.toolStripButtonExport_Click);
            // 
            // toolStripButtonImport
            // 
            this.toolStripButtonImport.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.import_from_excel;
            this.toolStripButtonImport.Name = "toolStripButtonImport";
            this.toolStripButtonImport.ToolTipText = "Import from Excel";
            this.toolStripButtonImport.Click += new System.EventHandler(this.toolStripButtonImport_Click);
            // 
            // EndUserReportBook
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.headerToolStrip1);
            this.Name = "EndUserReportBook";
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            this.splitContainerSub.Panel1.ResumeLayout(false);
            this.splitContainerSub.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerSub)).EndInit();
            this.splitContainerSub.ResumeLayout(false);
            this.splitContainerSub3.Panel1.ResumeLayout(false);
            this.splitContainerSub3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerSub3)).EndInit();
            this.splitContainerSub3.ResumeLayout(false);
            this.splitContainerSub2.Panel1.ResumeLayout(false);
            this.splitContainerSub2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerSub2)).EndInit();
            this.splitContainerSub2.ResumeLayout(false);
            this.headerToolStrip1.ResumeLayout(false);
            this.headerToolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Weltador.Application.ExcelReporter.CommonControls.HeaderToolStrip headerToolStrip1;
        private System.Windows.Forms.SplitContainer splitContainerMain;        
        private System.Windows.Forms.ToolStripButton toolStripButtonParameters;
        private System.Windows.Forms.ToolStripButton toolStripButtonHome;
        private System.Windows.Forms.ToolStripButton toolStripButtonSourceTypes;
        private System.Windows.Forms.ToolStripButton toolStripButtonExport;
        private System.Windows.Forms.ToolStripButton toolStripButtonImport;
        private System.Windows.Forms.ToolStripButton toolStripButtonWriteBacks;
        private EndUserHome endUserHome;
        private System.Windows.Forms.SplitContainer splitContainerSub;            
        private ParameterView parameterView;
        private System.Windows.Forms.SplitContainer splitContainerSub2;
        private Weltador.Application.ExcelReporter.ReportDesigner.WriteBackForm writeBackForm;
        private Weltador.Application.ExcelReporter.CommonControls.Options options1;
        private System.Windows.Forms.ToolStripButton toolStripButtonOptions;
        private System.Windows.Forms.SplitContainer splitContainerSub3;
        private UsedInformationSources usedInformationSources;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

    }
}
