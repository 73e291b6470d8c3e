namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls.ReportAdmin
{
    partial class ManageReportStructure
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageReportStructure));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.label2 = new System.Windows.Forms.Label();
            this.treeViewFolders = new MutliSelectTreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.treeViewReportList = new MutliSelectTreeView();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.labelMain = new System.Windows.Forms.Label();
            this.linkLabelAddRoot = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Window;
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.treeViewFolders);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.splitContainer1.Panel2.Controls.Add(this.treeViewReportList);
            this.splitContainer1.Panel2.Controls.Add(this.label3);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // treeViewFolders
            // 
            this.treeViewFolders.AllowDrop = true;
            resources.ApplyResources(this.treeViewFolders, "treeViewFolders");
            this.treeViewFolders.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeViewFolders.HideSelection = false;
            this.treeViewFolders.ImageList = this.imageList1;
            this.treeViewFolders.Name = "treeViewFolders";
            this.treeViewFolders.SelectedNodes = ((System.Collections.ArrayList)(resources.GetObject("treeViewFolders.SelectedNodes")));
            this.treeViewFolders.ShowNodeToolTips = true;
            this.treeViewFolders.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewFolders_ItemDrag);
            this.treeViewFolders.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewFolders_NodeMouseClick);
            this.treeViewFolders.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewFolders_DragDrop);
            this.treeViewFolders.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeViewFolders_DragEnter);
            this.treeViewFolders.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewFolders_DragOver);
            this.treeViewFolders.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.treeViewFolders_GiveFeedback);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "folder1.png");
            this.imageList1.Images.SetKeyName(1, "folder1.png");
            this.imageList1.Images.SetKeyName(2, "report.png");
            // 
            // treeViewReportList
            // 
            this.treeViewReportList.AllowDrop = true;
            resources.ApplyResources(this.treeViewReportList, "treeViewReportList");
            this.treeViewReportList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeViewReportList.HideSelection = false;
            this.treeViewReportList.ImageList = this.imageList1;
            this.treeViewReportList.Name = "treeViewReportList";
            this.treeViewReportList.SelectedNodes = ((System.Collections.ArrayList)(resources.GetObject("treeViewReportList.SelectedNodes")));
            this.treeViewReportList.ShowNodeToolTips = true;
            this.treeViewReportList.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewReportList_ItemDrag);
            this.treeViewReportList.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewReportList_NodeMouseClick);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonSave
            // 
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // labelMain
            // 
            resources.ApplyResources(this.labelMain, "labelMain");
            this.labelMain.Name = "labelMain";
            // 
            // linkLabelAddRoot
            // 
            resources.ApplyResources(this.linkLabelAddRoot, "linkLabelAddRoot");
            this.linkLabelAddRoot.Name = "linkLabelAddRoot";
            this.linkLabelAddRoot.TabStop = true;
            this.linkLabelAddRoot.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAddRoot_LinkClicked);
            // 
            // ManageReportStructure
            // 
            this.AcceptButton = this.buttonSave;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.linkLabelAddRoot);
            this.Controls.Add(this.labelMain);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.splitContainer1);
            this.Name = "ManageReportStructure";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private MutliSelectTreeView treeViewFolders;
        private MutliSelectTreeView treeViewReportList;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.MenuItem menuItemNewFolder = new System.Windows.Forms.MenuItem(Properties.Resources.TITLEMENUITEMNEWFOLDER);
        private System.Windows.Forms.MenuItem menuItemRemove = new System.Windows.Forms.MenuItem(Properties.Resources.RBNSCNTPREMOVE);
        private System.Windows.Forms.MenuItem menuItemRename = new System.Windows.Forms.MenuItem(Properties.Resources.TITLEMENUITEMRENAME);
        private System.Windows.Forms.MenuItem menuItemDeleteReport = new System.Windows.Forms.MenuItem(Properties.Resources.TITLEDELETEREPORT);
        private System.Windows.Forms.MenuItem menuItemMoveToRoot = new System.Windows.Forms.MenuItem(Properties.Resources.TITLEMENUITEMMOVETOROOT);
        private System.Windows.Forms.MenuItem menuItemDeleteUnconnected = new System.Windows.Forms.MenuItem(Properties.Resources.TITLEDELETEREPORT);
        private System.Windows.Forms.ContextMenu menuReportStructure = new System.Windows.Forms.ContextMenu();
        private System.Windows.Forms.ContextMenu menuUnconnected = new System.Windows.Forms.ContextMenu();
        private System.Windows.Forms.Label labelMain;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel linkLabelAddRoot;
    }
}
