namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls
{
   partial class RecentReports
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecentReports));
         this.listView1 = new System.Windows.Forms.ListView();
         this.columnReportId = new System.Windows.Forms.ColumnHeader();
         this.columnReportName = new System.Windows.Forms.ColumnHeader();
         this.panel1 = new System.Windows.Forms.Panel();
         this.buttonCancel = new System.Windows.Forms.Button();
         this.buttonOpen = new System.Windows.Forms.Button();
         this.panel1.SuspendLayout();
         this.SuspendLayout();
         // 
         // listView1
         // 
         this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnReportId,
            this.columnReportName});
         resources.ApplyResources(this.listView1, "listView1");
         this.listView1.FullRowSelect = true;
         this.listView1.Name = "listView1";
         this.listView1.UseCompatibleStateImageBehavior = false;
         this.listView1.View = System.Windows.Forms.View.Details;
         this.listView1.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView1_ItemSelectionChanged);
         this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
         // 
         // columnReportId
         // 
         resources.ApplyResources(this.columnReportId, "columnReportId");
         // 
         // columnReportName
         // 
         resources.ApplyResources(this.columnReportName, "columnReportName");
         // 
         // panel1
         // 
         this.panel1.Controls.Add(this.buttonCancel);
         this.panel1.Controls.Add(this.buttonOpen);
         resources.ApplyResources(this.panel1, "panel1");
         this.panel1.Name = "panel1";
         // 
         // buttonCancel
         // 
         resources.ApplyResources(this.buttonCancel, "buttonCancel");
         this.buttonCancel.Name = "buttonCancel";
         this.buttonCancel.UseVisualStyleBackColor = true;
         this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
         // 
         // buttonOpen
         // 
         resources.ApplyResources(this.buttonOpen, "buttonOpen");
         this.buttonOpen.Name = "buttonOpen";
         this.buttonOpen.UseVisualStyleBackColor = true;
         this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
         // 
         // RecentReports
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.listView1);
         this.Controls.Add(this.panel1);
         this.Name = "RecentReports";
         this.Load += new System.EventHandler(this.RecentReports_Load);
         this.panel1.ResumeLayout(false);
         this.ResumeLayout(false);
      }

      #endregion

      private System.Windows.Forms.ListView listView1;
      private System.Windows.Forms.Panel panel1;
      private System.Windows.Forms.Button buttonCancel;
      private System.Windows.Forms.Button buttonOpen;
      private System.Windows.Forms.ColumnHeader columnReportId;
      private System.Windows.Forms.ColumnHeader columnReportName;
   }
}
