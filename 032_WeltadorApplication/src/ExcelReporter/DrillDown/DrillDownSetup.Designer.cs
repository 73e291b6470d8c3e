namespace Weltador.Application.ExcelReporter.DrillDown
{
    partial class DrillDownSetup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripDrillDown;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSetAll;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRemoveAll;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox checkBoxDrillDown;
        private System.Windows.Forms.DataGridView dataGridViewDrillDownItems;
        private System.Windows.Forms.DataGridViewTextBoxColumn DrillDownItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemName;
        private System.Windows.Forms.DataGridViewCheckBoxColumn DrillDownAllowed;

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
            this.contextMenuStripDrillDown = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemSetAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRemoveAll = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBoxDrillDown = new System.Windows.Forms.CheckBox();
            this.dataGridViewDrillDownItems = new System.Windows.Forms.DataGridView();
            this.DrillDownItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DrillDownAllowed = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.contextMenuStripDrillDown.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDrillDownItems)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStripDrillDown
            // 
            this.contextMenuStripDrillDown.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemSetAll,
            this.toolStripMenuItemRemoveAll});
            this.contextMenuStripDrillDown.Name = "contextMenuStripDrillDown";
            this.contextMenuStripDrillDown.Size = new System.Drawing.Size(130, 48);
            // 
            // toolStripMenuItemSetAll
            // 
            this.toolStripMenuItemSetAll.Name = "toolStripMenuItemSetAll";
            this.toolStripMenuItemSetAll.Size = new System.Drawing.Size(129, 22);
            this.toolStripMenuItemSetAll.Text = "Select All";
            this.toolStripMenuItemSetAll.Click += new System.EventHandler(this.toolStripMenuItemSetAll_Click);
            // 
            // toolStripMenuItemRemoveAll
            // 
            this.toolStripMenuItemRemoveAll.Name = "toolStripMenuItemRemoveAll";
            this.toolStripMenuItemRemoveAll.Size = new System.Drawing.Size(129, 22);
            this.toolStripMenuItemRemoveAll.Text = "Clear All";
            this.toolStripMenuItemRemoveAll.Click += new System.EventHandler(this.toolStripMenuItemRemoveAll_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.checkBoxDrillDown);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(300, 28);
            this.panel1.TabIndex = 0;
            // 
            // checkBoxDrillDown
            // 
            this.checkBoxDrillDown.AutoSize = true;
            this.checkBoxDrillDown.Location = new System.Drawing.Point(6, 6);
            this.checkBoxDrillDown.Name = "checkBoxDrillDown";
            this.checkBoxDrillDown.Size = new System.Drawing.Size(110, 17);
            this.checkBoxDrillDown.TabIndex = 0;
            this.checkBoxDrillDown.Text = "Enable drill-down";
            this.checkBoxDrillDown.UseVisualStyleBackColor = true;
            this.checkBoxDrillDown.Click += new System.EventHandler(this.checkBoxDrillDown_Click);
            // 
            // dataGridViewDrillDownItems
            // 
            this.dataGridViewDrillDownItems.AllowUserToAddRows = false;
            this.dataGridViewDrillDownItems.AllowUserToDeleteRows = false;
            this.dataGridViewDrillDownItems.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewDrillDownItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDrillDownItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DrillDownItem,
            this.ItemName,
            this.DrillDownAllowed});
            this.dataGridViewDrillDownItems.ContextMenuStrip = this.contextMenuStripDrillDown;
            this.dataGridViewDrillDownItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewDrillDownItems.Location = new System.Drawing.Point(0, 28);
            this.dataGridViewDrillDownItems.Name = "dataGridViewDrillDownItems";
            this.dataGridViewDrillDownItems.RowHeadersVisible = false;
            this.dataGridViewDrillDownItems.Size = new System.Drawing.Size(300, 222);
            this.dataGridViewDrillDownItems.TabIndex = 1;
            this.dataGridViewDrillDownItems.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDrillDownItems_CellValueChanged);
            this.dataGridViewDrillDownItems.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewDrillDownItems_CurrentCellDirtyStateChanged);
            // 
            // DrillDownItem
            // 
            this.DrillDownItem.HeaderText = "Item";
            this.DrillDownItem.Name = "DrillDownItem";
            this.DrillDownItem.ReadOnly = true;
            this.DrillDownItem.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DrillDownItem.Visible = false;
            // 
            // ItemName
            // 
            this.ItemName.HeaderText = "Name";
            this.ItemName.Name = "ItemName";
            this.ItemName.ReadOnly = true;
            this.ItemName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DrillDownAllowed
            // 
            this.DrillDownAllowed.HeaderText = "Show";
            this.DrillDownAllowed.Name = "DrillDownAllowed";
            this.DrillDownAllowed.FillWeight = 30F;
            // 
            // DrillDownSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridViewDrillDownItems);
            this.Controls.Add(this.panel1);
            this.Name = "DrillDownSetup";
            this.Size = new System.Drawing.Size(300, 250);
            this.contextMenuStripDrillDown.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDrillDownItems)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
