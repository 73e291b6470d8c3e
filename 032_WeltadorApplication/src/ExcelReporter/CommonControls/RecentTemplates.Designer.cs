namespace Weltador.Application.ExcelReporter.CommonControls
{
    partial class RecentTemplates
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelLoginInfo;
        private System.Windows.Forms.Label labelRecentTemplates;
        private System.Windows.Forms.ListView listViewTemplates;
        private System.Windows.Forms.ColumnHeader columnHeaderTemplate;
        private System.Windows.Forms.ColumnHeader columnHeaderDescription;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.LinkLabel linkLabelRefresh;
        private System.Windows.Forms.Button buttonOpen;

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
            this.labelLoginInfo = new System.Windows.Forms.Label();
            this.labelRecentTemplates = new System.Windows.Forms.Label();
            this.listViewTemplates = new System.Windows.Forms.ListView();
            this.columnHeaderTemplate = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDescription = new System.Windows.Forms.ColumnHeader();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.linkLabelRefresh = new System.Windows.Forms.LinkLabel();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelLoginInfo
            // 
            this.labelLoginInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelLoginInfo.Location = new System.Drawing.Point(0, 0);
            this.labelLoginInfo.Name = "labelLoginInfo";
            this.labelLoginInfo.Padding = new System.Windows.Forms.Padding(3);
            this.labelLoginInfo.Size = new System.Drawing.Size(300, 36);
            this.labelLoginInfo.TabIndex = 0;
            // 
            // labelRecentTemplates
            // 
            this.labelRecentTemplates.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelRecentTemplates.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelRecentTemplates.Location = new System.Drawing.Point(0, 36);
            this.labelRecentTemplates.Name = "labelRecentTemplates";
            this.labelRecentTemplates.Padding = new System.Windows.Forms.Padding(3);
            this.labelRecentTemplates.Size = new System.Drawing.Size(300, 22);
            this.labelRecentTemplates.TabIndex = 1;
            this.labelRecentTemplates.Text = "Recent templates";
            // 
            // listViewTemplates
            // 
            this.listViewTemplates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderTemplate,
            this.columnHeaderDescription});
            this.listViewTemplates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewTemplates.FullRowSelect = true;
            this.listViewTemplates.HideSelection = false;
            this.listViewTemplates.Location = new System.Drawing.Point(0, 58);
            this.listViewTemplates.MultiSelect = false;
            this.listViewTemplates.Name = "listViewTemplates";
            this.listViewTemplates.Size = new System.Drawing.Size(300, 212);
            this.listViewTemplates.TabIndex = 2;
            this.listViewTemplates.UseCompatibleStateImageBehavior = false;
            this.listViewTemplates.View = System.Windows.Forms.View.Details;
            this.listViewTemplates.SelectedIndexChanged += new System.EventHandler(this.listViewTemplates_SelectedIndexChanged);
            this.listViewTemplates.DoubleClick += new System.EventHandler(this.listViewTemplates_DoubleClick);
            // 
            // columnHeaderTemplate
            // 
            this.columnHeaderTemplate.Text = "Template";
            this.columnHeaderTemplate.Width = 120;
            // 
            // columnHeaderDescription
            // 
            this.columnHeaderDescription.Text = "Description";
            this.columnHeaderDescription.Width = 170;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.linkLabelRefresh);
            this.panelBottom.Controls.Add(this.buttonOpen);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 270);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(300, 30);
            this.panelBottom.TabIndex = 3;
            // 
            // linkLabelRefresh
            // 
            this.linkLabelRefresh.AutoSize = true;
            this.linkLabelRefresh.Location = new System.Drawing.Point(3, 9);
            this.linkLabelRefresh.Name = "linkLabelRefresh";
            this.linkLabelRefresh.Size = new System.Drawing.Size(44, 13);
            this.linkLabelRefresh.TabIndex = 0;
            this.linkLabelRefresh.TabStop = true;
            this.linkLabelRefresh.Text = "Refresh";
            this.linkLabelRefresh.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRefresh_LinkClicked);
            // 
            // buttonOpen
            // 
            this.buttonOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOpen.Location = new System.Drawing.Point(222, 4);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(75, 23);
            this.buttonOpen.TabIndex = 1;
            this.buttonOpen.Text = "Open";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // RecentTemplates
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listViewTemplates);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.labelRecentTemplates);
            this.Controls.Add(this.labelLoginInfo);
            this.Name = "RecentTemplates";
            this.Size = new System.Drawing.Size(300, 300);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
