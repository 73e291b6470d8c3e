namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls
{
    partial class SheetRepeaterPane
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SheetRepeaterPane));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelMain = new System.Windows.Forms.Panel();
            this.dataGridViewRepeater = new Weltador.Application.ExcelReporter.CommonControls.CustomDataGridView(this.components);
            this.ColumnItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLOV = new System.Windows.Forms.DataGridViewButtonColumn();
            this.ColumnSort = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.dToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelRemove = new System.Windows.Forms.Panel();
            this.buttonRemoveSheetRepeaters = new System.Windows.Forms.Button();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxSheetPrefix = new System.Windows.Forms.TextBox();
            this.checkBoxCustomSheetName = new System.Windows.Forms.CheckBox();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewButtonColumn1 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRepeater)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panelRemove.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.dataGridViewRepeater);
            this.panelMain.Controls.Add(this.panelRemove);
            this.panelMain.Controls.Add(this.panelBottom);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // dataGridViewRepeater
            // 
            this.dataGridViewRepeater.AllowDrop = true;
            this.dataGridViewRepeater.AllowUserToAddRows = false;
            this.dataGridViewRepeater.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(0, 135, 193);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(0, 135, 193);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewRepeater.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewRepeater.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewRepeater.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnItem,
            this.ColumnLOV,
            this.ColumnSort});
            this.dataGridViewRepeater.ContextMenuStrip = this.contextMenuStrip1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.MenuBar;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewRepeater.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dataGridViewRepeater, "dataGridViewRepeater");
            this.dataGridViewRepeater.EnableHeadersVisualStyles = false;
            this.dataGridViewRepeater.GridColor = System.Drawing.Color.Gainsboro;
            this.dataGridViewRepeater.Name = "dataGridViewRepeater";
            this.dataGridViewRepeater.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.MenuBar;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewRepeater.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewRepeater.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewRepeater.ShowEditingIcon = false;
            this.dataGridViewRepeater.ShowRowErrors = false;
            this.dataGridViewRepeater.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRepeater_CellContentClick);
            this.dataGridViewRepeater.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRepeater_CellValidated);
            this.dataGridViewRepeater.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRepeater_CellValueChanged);
            this.dataGridViewRepeater.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewRepeater_EditingControlShowing);
            this.dataGridViewRepeater.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridViewRepeater_RowsRemoved);
            this.dataGridViewRepeater.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridViewRepeater_UserDeletedRow);
            this.dataGridViewRepeater.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridViewRepeater_DragDrop);
            this.dataGridViewRepeater.DragOver += new System.Windows.Forms.DragEventHandler(this.dataGridViewRepeater_DragOver);
            // 
            // ColumnItem
            // 
            this.ColumnItem.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnItem, "ColumnItem");
            this.ColumnItem.Name = "ColumnItem";
            this.ColumnItem.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ColumnLOV
            // 
            this.ColumnLOV.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = "...";
            this.ColumnLOV.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.ColumnLOV, "ColumnLOV");
            this.ColumnLOV.Name = "ColumnLOV";
            this.ColumnLOV.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnLOV.Text = "...";
            // 
            // ColumnSort
            // 
            resources.ApplyResources(this.ColumnSort, "ColumnSort");
            this.ColumnSort.Name = "ColumnSort";
            this.ColumnSort.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // dToolStripMenuItem
            // 
            this.dToolStripMenuItem.Name = "dToolStripMenuItem";
            resources.ApplyResources(this.dToolStripMenuItem, "dToolStripMenuItem");
            this.dToolStripMenuItem.Click += new System.EventHandler(this.dToolStripMenuItem_Click);
            // 
            // panelRemove
            // 
            this.panelRemove.Controls.Add(this.buttonRemoveSheetRepeaters);
            resources.ApplyResources(this.panelRemove, "panelRemove");
            this.panelRemove.Name = "panelRemove";
            // 
            // buttonRemoveSheetRepeaters
            // 
            this.buttonRemoveSheetRepeaters.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonRemoveSheetRepeaters, "buttonRemoveSheetRepeaters");
            this.buttonRemoveSheetRepeaters.Image = Weltador.Application.ExcelReporter.Properties.Resources.remove;
            this.buttonRemoveSheetRepeaters.Name = "buttonRemoveSheetRepeaters";
            this.buttonRemoveSheetRepeaters.UseVisualStyleBackColor = true;
            this.buttonRemoveSheetRepeaters.Click += new System.EventHandler(this.buttonRemoveSheetRepeaters_Click);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.label1);
            this.panelBottom.Controls.Add(this.textBoxSheetPrefix);
            this.panelBottom.Controls.Add(this.checkBoxCustomSheetName);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBoxSheetPrefix
            // 
            resources.ApplyResources(this.textBoxSheetPrefix, "textBoxSheetPrefix");
            this.textBoxSheetPrefix.Name = "textBoxSheetPrefix";
            this.textBoxSheetPrefix.TextChanged += new System.EventHandler(this.textBoxSheetPrefix_TextChanged);
            // 
            // checkBoxCustomSheetName
            // 
            resources.ApplyResources(this.checkBoxCustomSheetName, "checkBoxCustomSheetName");
            this.checkBoxCustomSheetName.Name = "checkBoxCustomSheetName";
            this.checkBoxCustomSheetName.UseVisualStyleBackColor = true;
            this.checkBoxCustomSheetName.CheckedChanged += new System.EventHandler(this.checkBoxItemToSheetName_CheckedChanged);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewButtonColumn1
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.NullValue = "...";
            this.dataGridViewButtonColumn1.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.dataGridViewButtonColumn1, "dataGridViewButtonColumn1");
            this.dataGridViewButtonColumn1.Name = "dataGridViewButtonColumn1";
            this.dataGridViewButtonColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewButtonColumn1.Text = "...";
            // 
            // dataGridViewComboBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewComboBoxColumn1, "dataGridViewComboBoxColumn1");
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            this.dataGridViewComboBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // SheetRepeaterPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Name = "SheetRepeaterPane";
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRepeater)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panelRemove.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelMain;
        private Weltador.Application.ExcelReporter.CommonControls.CustomDataGridView dataGridViewRepeater;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.CheckBox checkBoxCustomSheetName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxSheetPrefix;
        private System.Windows.Forms.DataGridViewButtonColumn dataGridViewButtonColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnItem;
        private System.Windows.Forms.DataGridViewButtonColumn ColumnLOV;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnSort;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem dToolStripMenuItem;
        private System.Windows.Forms.Panel panelRemove;
        private System.Windows.Forms.Button buttonRemoveSheetRepeaters;
    }
}
