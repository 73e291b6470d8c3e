namespace Weltador.Application.ExcelReporter.ReportDesigner
{
   partial class ReportValidation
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
      /// Required method for Designer support.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportValidation));
         System.Windows.Forms.DataGridViewCellStyle fixCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle selectionCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle buttonColumn1CellStyle = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle buttonColumn2CellStyle = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle comboBoxColumnCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
         this.imageListStatus = new System.Windows.Forms.ImageList(this.components);
         this.dataGridViewError = new System.Windows.Forms.DataGridView();
         this.ColumnStatus = new System.Windows.Forms.DataGridViewImageColumn();
         this.ColumnCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnFix = new System.Windows.Forms.DataGridViewButtonColumn();
         this.ColumnSelection = new System.Windows.Forms.DataGridViewButtonColumn();
         this.buttonClose = new System.Windows.Forms.Button();
         this.contextMenuStripAction = new System.Windows.Forms.ContextMenuStrip(this.components);
         this.replaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.lblValidateStatus = new System.Windows.Forms.Label();
         this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
         this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.dataGridViewButtonColumn1 = new System.Windows.Forms.DataGridViewButtonColumn();
         this.dataGridViewButtonColumn2 = new System.Windows.Forms.DataGridViewButtonColumn();
         this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
         ((System.ComponentModel.ISupportInitialize)(this.dataGridViewError)).BeginInit();
         this.contextMenuStripAction.SuspendLayout();
         this.SuspendLayout();
         // 
         // imageListStatus
         // 
         this.imageListStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListStatus.ImageStream")));
         this.imageListStatus.TransparentColor = System.Drawing.Color.Transparent;
         this.imageListStatus.Images.SetKeyName(0, "error");
         this.imageListStatus.Images.SetKeyName(1, "ok");
         this.imageListStatus.Images.SetKeyName(2, "fix");
         this.imageListStatus.Images.SetKeyName(3, "warning");
         // 
         // dataGridViewError
         // 
         this.dataGridViewError.AllowUserToAddRows = false;
         this.dataGridViewError.AllowUserToDeleteRows = false;
         this.dataGridViewError.AllowUserToResizeRows = false;
         resources.ApplyResources(this.dataGridViewError, "dataGridViewError");
         this.dataGridViewError.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.dataGridViewError.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnStatus,
            this.ColumnCategory,
            this.ColumnDescription,
            this.ColumnFix,
            this.ColumnSelection});
         this.dataGridViewError.MultiSelect = false;
         this.dataGridViewError.Name = "dataGridViewError";
         this.dataGridViewError.RowHeadersVisible = false;
         this.dataGridViewError.RowTemplate.Height = 25;
         this.dataGridViewError.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
         this.dataGridViewError.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewError_CellContentClick);
         // 
         // ColumnStatus
         // 
         this.ColumnStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
         this.ColumnStatus.Frozen = true;
         resources.ApplyResources(this.ColumnStatus, "ColumnStatus");
         this.ColumnStatus.Name = "ColumnStatus";
         this.ColumnStatus.ReadOnly = true;
         this.ColumnStatus.Resizable = System.Windows.Forms.DataGridViewTriState.False;
         // 
         // ColumnCategory
         // 
         this.ColumnCategory.Frozen = true;
         resources.ApplyResources(this.ColumnCategory, "ColumnCategory");
         this.ColumnCategory.Name = "ColumnCategory";
         this.ColumnCategory.ReadOnly = true;
         // 
         // ColumnDescription
         // 
         this.ColumnDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
         resources.ApplyResources(this.ColumnDescription, "ColumnDescription");
         this.ColumnDescription.Name = "ColumnDescription";
         this.ColumnDescription.ReadOnly = true;
         // 
         // ColumnFix
         // 
         fixCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
         fixCellStyle.NullValue = "Replace";
         this.ColumnFix.DefaultCellStyle = fixCellStyle;
         resources.ApplyResources(this.ColumnFix, "ColumnFix");
         this.ColumnFix.Name = "ColumnFix";
         this.ColumnFix.ReadOnly = true;
         this.ColumnFix.Resizable = System.Windows.Forms.DataGridViewTriState.False;
         this.ColumnFix.Text = "";
         // 
         // ColumnSelection
         // 
         selectionCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
         selectionCellStyle.NullValue = " Actions ▾";
         this.ColumnSelection.DefaultCellStyle = selectionCellStyle;
         resources.ApplyResources(this.ColumnSelection, "ColumnSelection");
         this.ColumnSelection.Name = "ColumnSelection";
         this.ColumnSelection.Resizable = System.Windows.Forms.DataGridViewTriState.False;
         // 
         // buttonClose
         // 
         resources.ApplyResources(this.buttonClose, "buttonClose");
         this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.buttonClose.Name = "buttonClose";
         this.buttonClose.UseVisualStyleBackColor = true;
         this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
         // 
         // contextMenuStripAction
         // 
         this.contextMenuStripAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.replaceToolStripMenuItem,
            this.removeToolStripMenuItem});
         this.contextMenuStripAction.Name = "contextMenuStripAction";
         resources.ApplyResources(this.contextMenuStripAction, "contextMenuStripAction");
         // 
         // replaceToolStripMenuItem
         // 
         this.replaceToolStripMenuItem.Name = "replaceToolStripMenuItem";
         resources.ApplyResources(this.replaceToolStripMenuItem, "replaceToolStripMenuItem");
         this.replaceToolStripMenuItem.Click += new System.EventHandler(this.replaceToolStripMenuItem_Click);
         // 
         // removeToolStripMenuItem
         // 
         this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
         resources.ApplyResources(this.removeToolStripMenuItem, "removeToolStripMenuItem");
         this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
         // 
         // lblValidateStatus
         // 
         resources.ApplyResources(this.lblValidateStatus, "lblValidateStatus");
         this.lblValidateStatus.Name = "lblValidateStatus";
         // 
         // dataGridViewImageColumn1
         // 
         this.dataGridViewImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
         this.dataGridViewImageColumn1.Frozen = true;
         resources.ApplyResources(this.dataGridViewImageColumn1, "dataGridViewImageColumn1");
         this.dataGridViewImageColumn1.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
         this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
         this.dataGridViewImageColumn1.ReadOnly = true;
         this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
         // 
         // dataGridViewTextBoxColumn1
         // 
         this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
         this.dataGridViewTextBoxColumn1.Frozen = true;
         resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
         this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
         this.dataGridViewTextBoxColumn1.ReadOnly = true;
         // 
         // dataGridViewTextBoxColumn2
         // 
         this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
         this.dataGridViewTextBoxColumn2.Frozen = true;
         resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
         this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
         this.dataGridViewTextBoxColumn2.ReadOnly = true;
         // 
         // dataGridViewButtonColumn1
         // 
         this.dataGridViewButtonColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
         buttonColumn1CellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
         buttonColumn1CellStyle.NullValue = "FIX";
         this.dataGridViewButtonColumn1.DefaultCellStyle = buttonColumn1CellStyle;
         this.dataGridViewButtonColumn1.Frozen = true;
         resources.ApplyResources(this.dataGridViewButtonColumn1, "dataGridViewButtonColumn1");
         this.dataGridViewButtonColumn1.Name = "dataGridViewButtonColumn1";
         this.dataGridViewButtonColumn1.ReadOnly = true;
         this.dataGridViewButtonColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
         this.dataGridViewButtonColumn1.Text = "FIX";
         this.dataGridViewButtonColumn1.UseColumnTextForButtonValue = true;
         // 
         // dataGridViewButtonColumn2
         // 
         buttonColumn2CellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
         buttonColumn2CellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         buttonColumn2CellStyle.NullValue = "ˬ";
         this.dataGridViewButtonColumn2.DefaultCellStyle = buttonColumn2CellStyle;
         resources.ApplyResources(this.dataGridViewButtonColumn2, "dataGridViewButtonColumn2");
         this.dataGridViewButtonColumn2.Name = "dataGridViewButtonColumn2";
         this.dataGridViewButtonColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
         // 
         // dataGridViewComboBoxColumn1
         // 
         this.dataGridViewComboBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
         comboBoxColumnCellStyle.NullValue = "Replace";
         this.dataGridViewComboBoxColumn1.DefaultCellStyle = comboBoxColumnCellStyle;
         this.dataGridViewComboBoxColumn1.Frozen = true;
         resources.ApplyResources(this.dataGridViewComboBoxColumn1, "dataGridViewComboBoxColumn1");
         this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
         this.dataGridViewComboBoxColumn1.ReadOnly = true;
         this.dataGridViewComboBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
         // 
         // ReportValidation
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.buttonClose;
         this.Controls.Add(this.lblValidateStatus);
         this.Controls.Add(this.buttonClose);
         this.Controls.Add(this.dataGridViewError);
         this.Name = "ReportValidation";
         this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ReportValidator_FormClosed);
         this.Load += new System.EventHandler(this.ReportValidation_Load);
         ((System.ComponentModel.ISupportInitialize)(this.dataGridViewError)).EndInit();
         this.contextMenuStripAction.ResumeLayout(false);
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion

      private System.Windows.Forms.ImageList imageListStatus;
      private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
      private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
      private System.Windows.Forms.DataGridView dataGridViewError;
      private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
      private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
      private System.Windows.Forms.DataGridViewButtonColumn dataGridViewButtonColumn1;
      private System.Windows.Forms.Button buttonClose;
      private System.Windows.Forms.ContextMenuStrip contextMenuStripAction;
      private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem replaceToolStripMenuItem;
      private System.Windows.Forms.DataGridViewButtonColumn dataGridViewButtonColumn2;
      private System.Windows.Forms.DataGridViewImageColumn ColumnStatus;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCategory;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDescription;
      private System.Windows.Forms.DataGridViewButtonColumn ColumnFix;
      private System.Windows.Forms.DataGridViewButtonColumn ColumnSelection;
      private System.Windows.Forms.Label lblValidateStatus;
   }
}
