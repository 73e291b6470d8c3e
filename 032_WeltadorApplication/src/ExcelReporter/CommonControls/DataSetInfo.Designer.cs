namespace Weltador.Application.ExcelReporter.CommonControls
{
   partial class DataSetInfo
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataSetInfo));
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
         this.splitContainer1 = new System.Windows.Forms.SplitContainer();
         this.dataGridViewPhysicalSets = new System.Windows.Forms.DataGridView();
         this.ColumnSetId = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnEnabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
         this.ColumnCached = new System.Windows.Forms.DataGridViewCheckBoxColumn();
         this.ColumnSubSets = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnDuration = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnStmt = new System.Windows.Forms.DataGridViewButtonColumn();
         this.panel1 = new System.Windows.Forms.Panel();
         this.linkDiableAll = new System.Windows.Forms.LinkLabel();
         this.linkEnableAll = new System.Windows.Forms.LinkLabel();
         this.label1 = new System.Windows.Forms.Label();
         this.dataGridViewReferenceSets = new System.Windows.Forms.DataGridView();
         this.ColumnSetId1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnSheet1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnCellReference = new System.Windows.Forms.DataGridViewLinkColumn();
         this.ColumnStmt1 = new System.Windows.Forms.DataGridViewButtonColumn();
         this.panel2 = new System.Windows.Forms.Panel();
         this.labelRowRef = new System.Windows.Forms.Label();
         this.panelBottom = new System.Windows.Forms.Panel();
         this.buttonClose = new System.Windows.Forms.Button();
         this.buttonCencel = new System.Windows.Forms.Button();
         this.buttonContinue = new System.Windows.Forms.Button();
         ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
         this.splitContainer1.Panel1.SuspendLayout();
         this.splitContainer1.Panel2.SuspendLayout();
         this.splitContainer1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPhysicalSets)).BeginInit();
         this.panel1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.dataGridViewReferenceSets)).BeginInit();
         this.panel2.SuspendLayout();
         this.panelBottom.SuspendLayout();
         this.SuspendLayout();
         // 
         // splitContainer1
         // 
         resources.ApplyResources(this.splitContainer1, "splitContainer1");
         this.splitContainer1.Name = "splitContainer1";
         // 
         // splitContainer1.Panel1
         // 
         this.splitContainer1.Panel1.Controls.Add(this.dataGridViewPhysicalSets);
         this.splitContainer1.Panel1.Controls.Add(this.panel1);
         // 
         // splitContainer1.Panel2
         // 
         this.splitContainer1.Panel2.Controls.Add(this.dataGridViewReferenceSets);
         this.splitContainer1.Panel2.Controls.Add(this.panel2);
         // 
         // dataGridViewPhysicalSets
         // 
         this.dataGridViewPhysicalSets.AllowUserToAddRows = false;
         this.dataGridViewPhysicalSets.AllowUserToDeleteRows = false;
         this.dataGridViewPhysicalSets.AllowUserToResizeRows = false;
         this.dataGridViewPhysicalSets.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.dataGridViewPhysicalSets.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnSetId,
            this.ColumnEnabled,
            this.ColumnCached,
            this.ColumnSubSets,
            this.ColumnDuration,
            this.ColumnStmt});
         resources.ApplyResources(this.dataGridViewPhysicalSets, "dataGridViewPhysicalSets");
         this.dataGridViewPhysicalSets.Name = "dataGridViewPhysicalSets";
         this.dataGridViewPhysicalSets.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewPhysicalSets_CellContentClick);
         this.dataGridViewPhysicalSets.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewPhysicalSets_RowEnter);
         this.dataGridViewPhysicalSets.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewPhysicalSets_RowHeaderMouseClick);
         // 
         // ColumnSetId
         // 
         resources.ApplyResources(this.ColumnSetId, "ColumnSetId");
         this.ColumnSetId.Name = "ColumnSetId";
         this.ColumnSetId.ReadOnly = true;
         // 
         // ColumnEnabled
         // 
         this.ColumnEnabled.FalseValue = "False";
         resources.ApplyResources(this.ColumnEnabled, "ColumnEnabled");
         this.ColumnEnabled.Name = "ColumnEnabled";
         this.ColumnEnabled.Resizable = System.Windows.Forms.DataGridViewTriState.True;
         this.ColumnEnabled.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
         this.ColumnEnabled.TrueValue = "True";
         // 
         // ColumnCached
         // 
         resources.ApplyResources(this.ColumnCached, "ColumnCached");
         this.ColumnCached.Name = "ColumnCached";
         this.ColumnCached.ReadOnly = true;
         // 
         // ColumnSubSets
         // 
         resources.ApplyResources(this.ColumnSubSets, "ColumnSubSets");
         this.ColumnSubSets.Name = "ColumnSubSets";
         this.ColumnSubSets.ReadOnly = true;
         // 
         // ColumnDuration
         // 
         this.ColumnDuration.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
         resources.ApplyResources(this.ColumnDuration, "ColumnDuration");
         this.ColumnDuration.Name = "ColumnDuration";
         this.ColumnDuration.ReadOnly = true;
         // 
         // ColumnStmt
         // 
         this.ColumnStmt.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
         dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
         dataGridViewCellStyle1.NullValue = "...";
         this.ColumnStmt.DefaultCellStyle = dataGridViewCellStyle1;
         resources.ApplyResources(this.ColumnStmt, "ColumnStmt");
         this.ColumnStmt.Name = "ColumnStmt";
         // 
         // panel1
         // 
         this.panel1.Controls.Add(this.linkDiableAll);
         this.panel1.Controls.Add(this.linkEnableAll);
         this.panel1.Controls.Add(this.label1);
         resources.ApplyResources(this.panel1, "panel1");
         this.panel1.Name = "panel1";
         // 
         // linkDiableAll
         // 
         resources.ApplyResources(this.linkDiableAll, "linkDiableAll");
         this.linkDiableAll.Name = "linkDiableAll";
         this.linkDiableAll.TabStop = true;
         this.linkDiableAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDiableAll_LinkClicked);
         // 
         // linkEnableAll
         // 
         resources.ApplyResources(this.linkEnableAll, "linkEnableAll");
         this.linkEnableAll.Name = "linkEnableAll";
         this.linkEnableAll.TabStop = true;
         this.linkEnableAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkEnableAll_LinkClicked);
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // dataGridViewReferenceSets
         // 
         this.dataGridViewReferenceSets.AllowUserToAddRows = false;
         this.dataGridViewReferenceSets.AllowUserToDeleteRows = false;
         this.dataGridViewReferenceSets.AllowUserToResizeRows = false;
         this.dataGridViewReferenceSets.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.dataGridViewReferenceSets.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnSetId1,
            this.ColumnSheet1,
            this.ColumnCellReference,
            this.ColumnStmt1});
         resources.ApplyResources(this.dataGridViewReferenceSets, "dataGridViewReferenceSets");
         this.dataGridViewReferenceSets.Name = "dataGridViewReferenceSets";
         this.dataGridViewReferenceSets.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewReferenceSets_CellContentClick);
         // 
         // ColumnSetId1
         // 
         resources.ApplyResources(this.ColumnSetId1, "ColumnSetId1");
         this.ColumnSetId1.Name = "ColumnSetId1";
         this.ColumnSetId1.ReadOnly = true;
         // 
         // ColumnSheet1
         // 
         resources.ApplyResources(this.ColumnSheet1, "ColumnSheet1");
         this.ColumnSheet1.Name = "ColumnSheet1";
         this.ColumnSheet1.ReadOnly = true;
         // 
         // ColumnCellReference
         // 
         this.ColumnCellReference.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
         resources.ApplyResources(this.ColumnCellReference, "ColumnCellReference");
         this.ColumnCellReference.Name = "ColumnCellReference";
         this.ColumnCellReference.ReadOnly = true;
         this.ColumnCellReference.Resizable = System.Windows.Forms.DataGridViewTriState.True;
         // 
         // ColumnStmt1
         // 
         this.ColumnStmt1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
         dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
         dataGridViewCellStyle2.NullValue = "...";
         this.ColumnStmt1.DefaultCellStyle = dataGridViewCellStyle2;
         resources.ApplyResources(this.ColumnStmt1, "ColumnStmt1");
         this.ColumnStmt1.Name = "ColumnStmt1";
         this.ColumnStmt1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
         // 
         // panel2
         // 
         this.panel2.Controls.Add(this.labelRowRef);
         resources.ApplyResources(this.panel2, "panel2");
         this.panel2.Name = "panel2";
         // 
         // labelRowRef
         // 
         resources.ApplyResources(this.labelRowRef, "labelRowRef");
         this.labelRowRef.Name = "labelRowRef";
         // 
         // panelBottom
         // 
         this.panelBottom.Controls.Add(this.buttonClose);
         this.panelBottom.Controls.Add(this.buttonCencel);
         this.panelBottom.Controls.Add(this.buttonContinue);
         resources.ApplyResources(this.panelBottom, "panelBottom");
         this.panelBottom.Name = "panelBottom";
         // 
         // buttonClose
         // 
         resources.ApplyResources(this.buttonClose, "buttonClose");
         this.buttonClose.Name = "buttonClose";
         this.buttonClose.UseVisualStyleBackColor = true;
         this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
         // 
         // buttonCencel
         // 
         resources.ApplyResources(this.buttonCencel, "buttonCencel");
         this.buttonCencel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.buttonCencel.Name = "buttonCencel";
         this.buttonCencel.UseVisualStyleBackColor = true;
         this.buttonCencel.Click += new System.EventHandler(this.buttonCencel_Click);
         // 
         // buttonContinue
         // 
         resources.ApplyResources(this.buttonContinue, "buttonContinue");
         this.buttonContinue.Name = "buttonContinue";
         this.buttonContinue.UseVisualStyleBackColor = true;
         this.buttonContinue.Click += new System.EventHandler(this.buttonContinue_Click);
         // 
         // DataSetInfo
         // 
         this.AcceptButton = this.buttonContinue;
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.buttonCencel;
         this.Controls.Add(this.splitContainer1);
         this.Controls.Add(this.panelBottom);
         this.Name = "DataSetInfo";
         this.ShowIcon = false;
         this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DataSetInfo_FormClosed);
         this.splitContainer1.Panel1.ResumeLayout(false);
         this.splitContainer1.Panel2.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
         this.splitContainer1.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPhysicalSets)).EndInit();
         this.panel1.ResumeLayout(false);
         this.panel1.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.dataGridViewReferenceSets)).EndInit();
         this.panel2.ResumeLayout(false);
         this.panel2.PerformLayout();
         this.panelBottom.ResumeLayout(false);
         this.ResumeLayout(false);

      }

      #endregion
      private System.Windows.Forms.SplitContainer splitContainer1;
      private System.Windows.Forms.Panel panel1;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Panel panel2;
      private System.Windows.Forms.Label labelRowRef;
      private System.Windows.Forms.DataGridView dataGridViewPhysicalSets;
      private System.Windows.Forms.DataGridView dataGridViewReferenceSets;
      private System.Windows.Forms.Panel panelBottom;

      private System.Windows.Forms.Button buttonCencel;
      private System.Windows.Forms.Button buttonContinue;
      private System.Windows.Forms.Button buttonClose;
      private System.Windows.Forms.LinkLabel linkDiableAll;
      private System.Windows.Forms.LinkLabel linkEnableAll;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSetId;
      private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnEnabled;
      private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnCached;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSubSets;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDuration;
      private System.Windows.Forms.DataGridViewButtonColumn ColumnStmt;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSetId1;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSheet1;
      private System.Windows.Forms.DataGridViewLinkColumn ColumnCellReference;
      private System.Windows.Forms.DataGridViewButtonColumn ColumnStmt1;
   }
}
