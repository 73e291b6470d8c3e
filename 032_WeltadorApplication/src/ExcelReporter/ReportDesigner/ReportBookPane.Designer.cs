namespace Weltador.Application.ExcelReporter.ReportDesigner
{
    partial class ReportBookPane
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportBookPane));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.selectionViewDisplayFields = new Weltador.Application.ExcelReporter.CommonControls.SelectionViewDisplayFields();
            this.panelButtonTop = new System.Windows.Forms.Panel();
            this.titleButtonInformationSources = new Weltador.Application.ExcelReporter.UIControls.TitleButton(this.components);
            this.buttonUndock = new Weltador.Application.ExcelReporter.UIControls.TitleButton(this.components);
            this.mFilterCriteriaTabs = new Weltador.Application.ExcelReporter.CommonControls.FilterCriteriaTabs();
            this.titleButtonBookOptions = new Weltador.Application.ExcelReporter.UIControls.TitleButton(this.components);
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.parameters1 = new Weltador.Application.ExcelReporter.CommonControls.ParametersParentPane();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.recentTemplates1 = new Weltador.Application.ExcelReporter.CommonControls.RecentTemplates();
            this.options = new Weltador.Application.ExcelReporter.CommonControls.Options();
            this.headerToolStrip = new Weltador.Application.ExcelReporter.CommonControls.HeaderToolStrip(this.components);
            this.toolStripLabelTitle = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButtonFilterCriteria = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonParameters = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.panelButtonTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.headerToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer3);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            // 
            // splitContainer3
            // 
            resources.ApplyResources(this.splitContainer3, "splitContainer3");
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.selectionViewDisplayFields);
            this.splitContainer3.Panel1.Controls.Add(this.panelButtonTop);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.mFilterCriteriaTabs);
            this.splitContainer3.Panel2.Controls.Add(this.titleButtonBookOptions);
            this.splitContainer3.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer3_SplitterMoved);
            // 
            // selectionViewDisplayFields
            // 
            resources.ApplyResources(this.selectionViewDisplayFields, "selectionViewDisplayFields");
            this.selectionViewDisplayFields.Name = "selectionViewDisplayFields";
            // 
            // panelButtonTop
            // 
            this.panelButtonTop.Controls.Add(this.titleButtonInformationSources);
            this.panelButtonTop.Controls.Add(this.buttonUndock);
            resources.ApplyResources(this.panelButtonTop, "panelButtonTop");
            this.panelButtonTop.Name = "panelButtonTop";
            // 
            // titleButtonInformationSources
            // 
            resources.ApplyResources(this.titleButtonInformationSources, "titleButtonInformationSources");
            this.titleButtonInformationSources.Name = "titleButtonInformationSources";
            this.titleButtonInformationSources.UseVisualStyleBackColor = false;
            this.titleButtonInformationSources.Click += new System.EventHandler(this.titleButtonInformationSources_Click);
            // 
            // buttonUndock
            // 
            this.buttonUndock.BackColor = System.Drawing.Color.SlateBlue;
            resources.ApplyResources(this.buttonUndock, "buttonUndock");
            this.buttonUndock.FlatAppearance.BorderSize = 0;
            this.buttonUndock.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.buttonUndock.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.new_window;
            this.buttonUndock.Name = "buttonUndock";
            this.buttonUndock.UseVisualStyleBackColor = false;
            this.buttonUndock.Click += new System.EventHandler(this.buttonUndock_Click);
            // 
            // mFilterCriteriaTabs
            // 
            resources.ApplyResources(this.mFilterCriteriaTabs, "mFilterCriteriaTabs");
            this.mFilterCriteriaTabs.Name = "mFilterCriteriaTabs";
            // 
            // titleButtonBookOptions
            // 
            resources.ApplyResources(this.titleButtonBookOptions, "titleButtonBookOptions");
            this.titleButtonBookOptions.Name = "titleButtonBookOptions";
            this.titleButtonBookOptions.UseVisualStyleBackColor = false;
            this.titleButtonBookOptions.Click += new System.EventHandler(this.titleButtonBookOptions_Click);
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.parameters1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer4);
            // 
            // parameters1
            // 
            resources.ApplyResources(this.parameters1, "parameters1");
            this.parameters1.Name = "parameters1";
            // 
            // splitContainer4
            // 
            resources.ApplyResources(this.splitContainer4, "splitContainer4");
            this.splitContainer4.Name = "splitContainer4";
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.recentTemplates1);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.options);
            // 
            // recentTemplates1
            // 
            resources.ApplyResources(this.recentTemplates1, "recentTemplates1");
            this.recentTemplates1.Name = "recentTemplates1";
            // 
            // options
            // 
            resources.ApplyResources(this.options, "options");
            this.options.Name = "options";
            // 
            // headerToolStrip
            // 
            this.headerToolStrip.BackColor = System.Drawing.Color.White;
            this.headerToolStrip.CanOverflow = false;
            resources.ApplyResources(this.headerToolStrip, "headerToolStrip");
            this.headerToolStrip.ForeColor = System.Drawing.Color.Black;
            this.headerToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.headerToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelTitle,
            this.toolStripButtonFilterCriteria,
            this.toolStripSeparator1,
            this.toolStripButtonParameters});
            this.headerToolStrip.Name = "headerToolStrip";
            this.headerToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // toolStripLabelTitle
            // 
            resources.ApplyResources(this.toolStripLabelTitle, "toolStripLabelTitle");
            this.toolStripLabelTitle.ForeColor = System.Drawing.Color.Black;
            this.toolStripLabelTitle.Name = "toolStripLabelTitle";
            this.toolStripLabelTitle.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolStripButtonFilterCriteria
            // 
            this.toolStripButtonFilterCriteria.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonFilterCriteria.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.filterCriteria;
            resources.ApplyResources(this.toolStripButtonFilterCriteria, "toolStripButtonFilterCriteria");
            this.toolStripButtonFilterCriteria.Name = "toolStripButtonFilterCriteria";
            this.toolStripButtonFilterCriteria.Click += new System.EventHandler(this.toolStripButtonFilterCriteria_Click);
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
            // ReportBookPane
            // 
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.headerToolStrip);
            this.Name = "ReportBookPane";
            resources.ApplyResources(this, "$this");
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.panelButtonTop.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
            this.splitContainer4.ResumeLayout(false);
            this.headerToolStrip.ResumeLayout(false);
            this.headerToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Weltador.Application.ExcelReporter.CommonControls.HeaderToolStrip headerToolStrip;
        private System.Windows.Forms.ToolStripLabel toolStripLabelTitle;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private Weltador.Application.ExcelReporter.CommonControls.ParametersParentPane parameters1;
        private System.Windows.Forms.ToolStripButton toolStripButtonParameters;
        private System.Windows.Forms.ToolStripButton toolStripButtonFilterCriteria;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private Weltador.Application.ExcelReporter.CommonControls.SelectionViewDisplayFields selectionViewDisplayFields;
        private Weltador.Application.ExcelReporter.CommonControls.FilterCriteriaTabs mFilterCriteriaTabs;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private Weltador.Application.ExcelReporter.CommonControls.RecentTemplates recentTemplates1;
        private Weltador.Application.ExcelReporter.CommonControls.Options options;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private Weltador.Application.ExcelReporter.UIControls.TitleButton titleButtonBookOptions;
        private System.Windows.Forms.Panel panelButtonTop;
        private Weltador.Application.ExcelReporter.UIControls.TitleButton titleButtonInformationSources;
        private Weltador.Application.ExcelReporter.UIControls.TitleButton buttonUndock;
    }
}
