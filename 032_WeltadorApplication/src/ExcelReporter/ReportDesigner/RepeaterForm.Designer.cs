namespace Weltador.Application.ExcelReporter.ReportDesigner
{
   /// <summary>
   /// 
   /// </summary>
   partial class RepeaterForm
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
         if(disposing && (components != null))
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RepeaterForm));
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
         this.repeaterFormContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
         this.insertRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.repeaterFormToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
         this.changeOrderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.panelStructure = new System.Windows.Forms.Panel();
         this.linkLabelColorScheme = new System.Windows.Forms.LinkLabel();
         this.checkBoxDynamicStructures = new System.Windows.Forms.CheckBox();
         this.linkLabelStructure = new System.Windows.Forms.LinkLabel();
         this.groupBoxDynamicStructures = new System.Windows.Forms.GroupBox();
         this.mRepeaterTable = new Weltador.Application.ExcelReporter.CommonControls.CustomDataGridView(this.components);
         this.mItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.mButton = new System.Windows.Forms.DataGridViewButtonColumn();
         this.mStart = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.mStop = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.colBasicData = new System.Windows.Forms.DataGridViewCheckBoxColumn();
         this.mSort = new System.Windows.Forms.DataGridViewComboBoxColumn();
         this.emptyLabel = new System.Windows.Forms.DataGridViewButtonColumn();
         this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.dataGridViewButtonColumn1 = new System.Windows.Forms.DataGridViewButtonColumn();
         this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
         this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
         this.dataGridViewButtonColumn2 = new System.Windows.Forms.DataGridViewButtonColumn();
         this.repeaterFormContextMenuStrip.SuspendLayout();
         this.panelStructure.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.mRepeaterTable)).BeginInit();
         this.SuspendLayout();
         // 
         // repeaterFormContextMenuStrip
         // 
         this.repeaterFormContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertRowToolStripMenuItem,
            this.removeToolStripMenuItem,
            this.repeaterFormToolStripSeparator1,
            this.changeOrderToolStripMenuItem});
         this.repeaterFormContextMenuStrip.Name = "contextMenuStrip1";
         resources.ApplyResources(this.repeaterFormContextMenuStrip, "repeaterFormContextMenuStrip");
         this.repeaterFormContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.repeaterFormContextMenuStrip_Opening);
         // 
         // insertRowToolStripMenuItem
         // 
         this.insertRowToolStripMenuItem.Name = "insertRowToolStripMenuItem";
         resources.ApplyResources(this.insertRowToolStripMenuItem, "insertRowToolStripMenuItem");
         this.insertRowToolStripMenuItem.Click += new System.EventHandler(this.insertRowToolStripMenuItem_Click);
         // 
         // removeToolStripMenuItem
         // 
         this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
         resources.ApplyResources(this.removeToolStripMenuItem, "removeToolStripMenuItem");
         this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
         // 
         // repeaterFormToolStripSeparator1
         // 
         this.repeaterFormToolStripSeparator1.Name = "repeaterFormToolStripSeparator1";
         resources.ApplyResources(this.repeaterFormToolStripSeparator1, "repeaterFormToolStripSeparator1");
         // 
         // changeOrderToolStripMenuItem
         // 
         this.changeOrderToolStripMenuItem.Name = "changeOrderToolStripMenuItem";
         resources.ApplyResources(this.changeOrderToolStripMenuItem, "changeOrderToolStripMenuItem");
         this.changeOrderToolStripMenuItem.Click += new System.EventHandler(this.changeOrderToolStripMenuItem_Click);
         // 
         // panelStructure
         // 
         this.panelStructure.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.panelStructure.Controls.Add(this.linkLabelColorScheme);
         this.panelStructure.Controls.Add(this.checkBoxDynamicStructures);
         this.panelStructure.Controls.Add(this.linkLabelStructure);
         this.panelStructure.Controls.Add(this.groupBoxDynamicStructures);
         resources.ApplyResources(this.panelStructure, "panelStructure");
         this.panelStructure.Name = "panelStructure";
         // 
         // linkLabelColorScheme
         // 
         resources.ApplyResources(this.linkLabelColorScheme, "linkLabelColorScheme");
         this.linkLabelColorScheme.Name = "linkLabelColorScheme";
         this.linkLabelColorScheme.TabStop = true;
         this.linkLabelColorScheme.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelColorScheme_LinkClicked);
         // 
         // checkBoxDynamicStructures
         // 
         resources.ApplyResources(this.checkBoxDynamicStructures, "checkBoxDynamicStructures");
         this.checkBoxDynamicStructures.Name = "checkBoxDynamicStructures";
         this.checkBoxDynamicStructures.UseVisualStyleBackColor = true;
         this.checkBoxDynamicStructures.CheckedChanged += new System.EventHandler(this.checkBoxDynamicStructures_CheckedChanged);
         // 
         // linkLabelStructure
         // 
         resources.ApplyResources(this.linkLabelStructure, "linkLabelStructure");
         this.linkLabelStructure.Name = "linkLabelStructure";
         this.linkLabelStructure.TabStop = true;
         this.linkLabelStructure.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelStructure_LinkClicked);
         // 
         // groupBoxDynamicStructures
         // 
         resources.ApplyResources(this.groupBoxDynamicStructures, "groupBoxDynamicStructures");
         this.groupBoxDynamicStructures.Name = "groupBoxDynamicStructures";
         this.groupBoxDynamicStructures.TabStop = false;
         // 
         // mRepeaterTable
         // 
         this.mRepeaterTable.AllowDrop = true;
         dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
         this.mRepeaterTable.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
         resources.ApplyResources(this.mRepeaterTable, "mRepeaterTable");
         this.mRepeaterTable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
         dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(135)))), ((int)(((byte)(193)))));
         dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
         dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(135)))), ((int)(((byte)(193)))));
         dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
         dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
         this.mRepeaterTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
         this.mRepeaterTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.mRepeaterTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.mItem,
            this.mButton,
            this.mStart,
            this.mStop,
            this.colBasicData,
            this.mSort,
            this.emptyLabel});
         this.mRepeaterTable.ContextMenuStrip = this.repeaterFormContextMenuStrip;
         dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
         dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
         dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
         dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.MenuBar;
         dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
         dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
         this.mRepeaterTable.DefaultCellStyle = dataGridViewCellStyle3;
         this.mRepeaterTable.EnableHeadersVisualStyles = false;
         this.mRepeaterTable.GridColor = System.Drawing.Color.Gainsboro;
         this.mRepeaterTable.Name = "mRepeaterTable";
         this.mRepeaterTable.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
         dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
         dataGridViewCellStyle4.BackColor = System.Drawing.Color.WhiteSmoke;
         dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
         dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.MenuBar;
         dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
         dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
         this.mRepeaterTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
         this.mRepeaterTable.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
         this.mRepeaterTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
         this.mRepeaterTable.ShowEditingIcon = false;
         this.mRepeaterTable.ShowRowErrors = false;
         this.mRepeaterTable.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.mRepeaterTable_CellContentClick);
         this.mRepeaterTable.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.mRepeaterTable_CellFormatting);
         this.mRepeaterTable.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.mRepeaterTable_CellMouseDown);
         this.mRepeaterTable.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.mRepeaterTable_CellValidated);
         this.mRepeaterTable.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.mRepeaterTable_CellValueChanged);
         this.mRepeaterTable.SelectionChanged += new System.EventHandler(this.mRepeaterTable_SelectionChanged);
         this.mRepeaterTable.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.mRepeaterTable_UserAddedRow);
         this.mRepeaterTable.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.mRepeaterTable_UserDeletedRow);
         this.mRepeaterTable.DragDrop += new System.Windows.Forms.DragEventHandler(this.mRepeaterTable_DragDrop);
         this.mRepeaterTable.DragOver += new System.Windows.Forms.DragEventHandler(this.mRepeaterTable_DragOver);
         this.mRepeaterTable.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mRepeaterTable_KeyUp);
         this.mRepeaterTable.Validating += new System.ComponentModel.CancelEventHandler(this.mRepeaterTable_Validating);
         // 
         // mItem
         // 
         this.mItem.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
         resources.ApplyResources(this.mItem, "mItem");
         this.mItem.MaxInputLength = 1000;
         this.mItem.Name = "mItem";
         this.mItem.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
         // 
         // mButton
         // 
         this.mButton.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
         dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
         dataGridViewCellStyle5.NullValue = "...";
         this.mButton.DefaultCellStyle = dataGridViewCellStyle5;
         this.mButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
         resources.ApplyResources(this.mButton, "mButton");
         this.mButton.Name = "mButton";
         this.mButton.Resizable = System.Windows.Forms.DataGridViewTriState.False;
         this.mButton.Text = "...";
         this.mButton.UseColumnTextForButtonValue = true;
         // 
         // mStart
         // 
         this.mStart.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
         dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
         this.mStart.DefaultCellStyle = dataGridViewCellStyle6;
         resources.ApplyResources(this.mStart, "mStart");
         this.mStart.MaxInputLength = 5;
         this.mStart.Name = "mStart";
         this.mStart.Resizable = System.Windows.Forms.DataGridViewTriState.False;
         this.mStart.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
         // 
         // mStop
         // 
         this.mStop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
         dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
         this.mStop.DefaultCellStyle = dataGridViewCellStyle8;
         resources.ApplyResources(this.mStop, "mStop");
         this.mStop.MaxInputLength = 5;
         this.mStop.Name = "mStop";
         this.mStop.Resizable = System.Windows.Forms.DataGridViewTriState.False;
         this.mStop.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
         // 
         // colBasicData
         // 
         this.colBasicData.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
         this.colBasicData.FillWeight = 30F;
         resources.ApplyResources(this.colBasicData, "colBasicData");
         this.colBasicData.Name = "colBasicData";
         this.colBasicData.Resizable = System.Windows.Forms.DataGridViewTriState.False;
         // 
         // mSort
         // 
         this.mSort.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
         this.mSort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         resources.ApplyResources(this.mSort, "mSort");
         this.mSort.Items.AddRange(new object[] {
            "Asc",
            "Desc"});
         this.mSort.Name = "mSort";
         this.mSort.Resizable = System.Windows.Forms.DataGridViewTriState.False;
         // 
         // emptyLabel
         // 
         this.emptyLabel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
         dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
         dataGridViewCellStyle10.NullValue = "...";
         this.emptyLabel.DefaultCellStyle = dataGridViewCellStyle10;
         this.emptyLabel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
         resources.ApplyResources(this.emptyLabel, "emptyLabel");
         this.emptyLabel.Name = "emptyLabel";
         this.emptyLabel.Text = "...";
         // 
         // dataGridViewTextBoxColumn1
         // 
         this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
         resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
         this.dataGridViewTextBoxColumn1.MaxInputLength = 1000;
         this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
         this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
         // 
         // dataGridViewButtonColumn1
         // 
         this.dataGridViewButtonColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
         dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
         dataGridViewCellStyle12.NullValue = "...";
         this.dataGridViewButtonColumn1.DefaultCellStyle = dataGridViewCellStyle12;
         this.dataGridViewButtonColumn1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         resources.ApplyResources(this.dataGridViewButtonColumn1, "dataGridViewButtonColumn1");
         this.dataGridViewButtonColumn1.Name = "dataGridViewButtonColumn1";
         this.dataGridViewButtonColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
         this.dataGridViewButtonColumn1.Text = "...";
         this.dataGridViewButtonColumn1.UseColumnTextForButtonValue = true;
         // 
         // dataGridViewTextBoxColumn2
         // 
         this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
         dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
         this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle13;
         resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
         this.dataGridViewTextBoxColumn2.MaxInputLength = 5;
         this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
         this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
         this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
         // 
         // dataGridViewTextBoxColumn3
         // 
         this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
         dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
         this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle14;
         resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
         this.dataGridViewTextBoxColumn3.MaxInputLength = 5;
         this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
         this.dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
         this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
         // 
         // dataGridViewCheckBoxColumn1
         // 
         this.dataGridViewCheckBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
         this.dataGridViewCheckBoxColumn1.FillWeight = 30F;
         resources.ApplyResources(this.dataGridViewCheckBoxColumn1, "dataGridViewCheckBoxColumn1");
         this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
         this.dataGridViewCheckBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
         // 
         // dataGridViewComboBoxColumn1
         // 
         this.dataGridViewComboBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
         this.dataGridViewComboBoxColumn1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         resources.ApplyResources(this.dataGridViewComboBoxColumn1, "dataGridViewComboBoxColumn1");
         this.dataGridViewComboBoxColumn1.Items.AddRange(new object[] {
            "Asc",
            "Desc"});
         this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
         this.dataGridViewComboBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
         // 
         // dataGridViewButtonColumn2
         // 
         this.dataGridViewButtonColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
         dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
         dataGridViewCellStyle15.NullValue = "...";
         this.dataGridViewButtonColumn2.DefaultCellStyle = dataGridViewCellStyle15;
         this.dataGridViewButtonColumn2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         resources.ApplyResources(this.dataGridViewButtonColumn2, "dataGridViewButtonColumn2");
         this.dataGridViewButtonColumn2.Name = "dataGridViewButtonColumn2";
         this.dataGridViewButtonColumn2.Text = "...";
         // 
         // RepeaterForm
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.panelStructure);
         this.Controls.Add(this.mRepeaterTable);
         this.Name = "RepeaterForm";
         this.repeaterFormContextMenuStrip.ResumeLayout(false);
         this.panelStructure.ResumeLayout(false);
         this.panelStructure.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.mRepeaterTable)).EndInit();
         this.ResumeLayout(false);

      }

      #endregion

      private Weltador.Application.ExcelReporter.CommonControls.CustomDataGridView mRepeaterTable;
      private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
      private System.Windows.Forms.DataGridViewButtonColumn dataGridViewButtonColumn1;
      private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
      private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
      private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
      private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
      private System.Windows.Forms.DataGridViewButtonColumn dataGridViewButtonColumn2;
      private System.Windows.Forms.Panel panelStructure;
      private System.Windows.Forms.LinkLabel linkLabelStructure;
      private System.Windows.Forms.ContextMenuStrip repeaterFormContextMenuStrip;
      private System.Windows.Forms.ToolStripMenuItem insertRowToolStripMenuItem;
      private System.Windows.Forms.ToolStripSeparator repeaterFormToolStripSeparator1;
      private System.Windows.Forms.ToolStripMenuItem changeOrderToolStripMenuItem;
      private System.Windows.Forms.LinkLabel linkLabelColorScheme;
      private System.Windows.Forms.CheckBox checkBoxDynamicStructures;
      private System.Windows.Forms.GroupBox groupBoxDynamicStructures;
      private System.Windows.Forms.DataGridViewTextBoxColumn mItem;
      private System.Windows.Forms.DataGridViewButtonColumn mButton;
      private System.Windows.Forms.DataGridViewTextBoxColumn mStart;
      private System.Windows.Forms.DataGridViewTextBoxColumn mStop;
      private System.Windows.Forms.DataGridViewCheckBoxColumn colBasicData;
      private System.Windows.Forms.DataGridViewComboBoxColumn mSort;
      private System.Windows.Forms.DataGridViewButtonColumn emptyLabel;
      private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
   }
}
