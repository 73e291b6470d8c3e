namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls
{
    partial class ReportFolderStructure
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportFolderStructure));
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.folderTreeView1 = new Weltador.Application.ExcelReporter.ReportDesigner.Controls.FolderTreeView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.listViewReportVersions = new System.Windows.Forms.ListView();
            this.columnHeaderRepId = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderRepName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPublishedOn = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.buttonFilter = new System.Windows.Forms.Button();
            this.textBoxCriteria = new System.Windows.Forms.TextBox();
            this.comboBoxFilter = new System.Windows.Forms.ComboBox();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.linkLabelAddRoot = new System.Windows.Forms.LinkLabel();
            this.checkBoxViewType = new System.Windows.Forms.CheckBox();
            this.contextMenuStripOptions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.publishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unpublishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.contextMenuStripOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Controls.Add(this.panelBottom);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.folderTreeView1);
            this.splitContainer1.Panel1.Controls.Add(this.panel2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.listViewReportVersions);
            this.splitContainer1.Panel2.Controls.Add(this.panel3);
            // 
            // folderTreeView1
            // 
            resources.ApplyResources(this.folderTreeView1, "folderTreeView1");
            this.folderTreeView1.Name = "folderTreeView1";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // listViewReportVersions
            // 
            this.listViewReportVersions.AllowDrop = true;
            this.listViewReportVersions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderRepId,
            this.columnHeaderRepName,
            this.columnHeaderPublishedOn});
            resources.ApplyResources(this.listViewReportVersions, "listViewReportVersions");
            this.listViewReportVersions.FullRowSelect = true;
            this.listViewReportVersions.HideSelection = false;
            this.listViewReportVersions.MultiSelect = false;
            this.listViewReportVersions.Name = "listViewReportVersions";
            this.listViewReportVersions.ShowItemToolTips = true;
            this.listViewReportVersions.SmallImageList = this.imageList1;
            this.listViewReportVersions.UseCompatibleStateImageBehavior = false;
            this.listViewReportVersions.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewReportVersions_ColumnClick);
            this.listViewReportVersions.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listViewReportVersions_MouseClick);
            this.listViewReportVersions.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewReportVersions_MouseDoubleClick);
            // 
            // columnHeaderRepId
            // 
            resources.ApplyResources(this.columnHeaderRepId, "columnHeaderRepId");
            // 
            // columnHeaderRepName
            // 
            resources.ApplyResources(this.columnHeaderRepName, "columnHeaderRepName");
            // 
            // columnHeaderPublishedOn
            // 
            resources.ApplyResources(this.columnHeaderPublishedOn, "columnHeaderPublishedOn");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "folder1.png");
            this.imageList1.Images.SetKeyName(1, "report.png");
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.buttonFilter);
            this.panel3.Controls.Add(this.textBoxCriteria);
            this.panel3.Controls.Add(this.comboBoxFilter);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // buttonFilter
            // 
            resources.ApplyResources(this.buttonFilter, "buttonFilter");
            this.buttonFilter.Image = global::Weltador.Application.ExcelReporter.Properties.Resources.filterCriteria;
            this.buttonFilter.Name = "buttonFilter";
            this.buttonFilter.UseVisualStyleBackColor = true;
            this.buttonFilter.Click += new System.EventHandler(this.buttonFilter_Click);
            // 
            // textBoxCriteria
            // 
            resources.ApplyResources(this.textBoxCriteria, "textBoxCriteria");
            this.textBoxCriteria.Name = "textBoxCriteria";
            // 
            // comboBoxFilter
            // 
            this.comboBoxFilter.Items.AddRange(new object[] {
            resources.GetString("comboBoxFilter.Items"),
            resources.GetString("comboBoxFilter.Items1")});
            resources.ApplyResources(this.comboBoxFilter, "comboBoxFilter");
            this.comboBoxFilter.Name = "comboBoxFilter";
            this.comboBoxFilter.SelectedIndexChanged += new System.EventHandler(this.comboBoxFilter_SelectedIndexChanged);
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.SystemColors.Control;
            this.panelBottom.Controls.Add(this.linkLabelAddRoot);
            this.panelBottom.Controls.Add(this.checkBoxViewType);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // linkLabelAddRoot
            // 
            resources.ApplyResources(this.linkLabelAddRoot, "linkLabelAddRoot");
            this.linkLabelAddRoot.Name = "linkLabelAddRoot";
            this.linkLabelAddRoot.TabStop = true;
            this.linkLabelAddRoot.VisitedLinkColor = System.Drawing.Color.Blue;
            this.linkLabelAddRoot.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAddRoot_LinkClicked);
            // 
            // checkBoxViewType
            // 
            resources.ApplyResources(this.checkBoxViewType, "checkBoxViewType");
            this.checkBoxViewType.Name = "checkBoxViewType";
            this.checkBoxViewType.UseVisualStyleBackColor = true;
            this.checkBoxViewType.CheckedChanged += new System.EventHandler(this.checkBoxViewType_CheckedChanged);
            // 
            // contextMenuStripOptions
            // 
            this.contextMenuStripOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.publishToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.unpublishToolStripMenuItem});
            this.contextMenuStripOptions.Name = "contextMenuStripOptions";
            resources.ApplyResources(this.contextMenuStripOptions, "contextMenuStripOptions");
            // 
            // publishToolStripMenuItem
            // 
            this.publishToolStripMenuItem.Name = "publishToolStripMenuItem";
            resources.ApplyResources(this.publishToolStripMenuItem, "publishToolStripMenuItem");
            this.publishToolStripMenuItem.Click += new System.EventHandler(this.publishToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // unpublishToolStripMenuItem
            // 
            this.unpublishToolStripMenuItem.Name = "unpublishToolStripMenuItem";
            resources.ApplyResources(this.unpublishToolStripMenuItem, "unpublishToolStripMenuItem");
            this.unpublishToolStripMenuItem.Click += new System.EventHandler(this.unpublishToolStripMenuItem_Click);
            // 
            // ReportFolderStructure
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "ReportFolderStructure";
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.contextMenuStripOptions.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListView listViewReportVersions;
        private System.Windows.Forms.ColumnHeader columnHeaderRepId;
        private System.Windows.Forms.ColumnHeader columnHeaderRepName;
        private System.Windows.Forms.ColumnHeader columnHeaderPublishedOn;
        private System.Windows.Forms.TextBox textBoxCriteria;
        private System.Windows.Forms.ComboBox comboBoxFilter;
        private System.Windows.Forms.Button buttonFilter;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.CheckBox checkBoxViewType;
        private System.Windows.Forms.LinkLabel linkLabelAddRoot;
        private System.Windows.Forms.Panel panel2;
        private FolderTreeView folderTreeView1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripOptions;
        private System.Windows.Forms.ToolStripMenuItem publishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unpublishToolStripMenuItem;
    }
}
