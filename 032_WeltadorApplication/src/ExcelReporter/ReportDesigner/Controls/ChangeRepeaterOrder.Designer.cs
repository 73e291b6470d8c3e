namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls
{
    partial class ChangeRepeaterOrder
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dataGridViewRepeaters;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnField;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnItem;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnBasicData;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSortOrder;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonUp;
        private System.Windows.Forms.Button buttonDown;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dataGridViewRepeaters = new System.Windows.Forms.DataGridView();
            this.ColumnField = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBasicData = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnSortOrder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonUp = new System.Windows.Forms.Button();
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRepeaters)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewRepeaters
            // 
            this.dataGridViewRepeaters.AllowUserToAddRows = false;
            this.dataGridViewRepeaters.AllowUserToDeleteRows = false;
            this.dataGridViewRepeaters.AllowUserToOrderColumns = false;
            this.dataGridViewRepeaters.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewRepeaters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnField,
            this.ColumnItem,
            this.ColumnBasicData,
            this.ColumnSortOrder});
            this.dataGridViewRepeaters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewRepeaters.MultiSelect = false;
            this.dataGridViewRepeaters.Name = "dataGridViewRepeaters";
            this.dataGridViewRepeaters.ReadOnly = true;
            this.dataGridViewRepeaters.RowHeadersVisible = false;
            this.dataGridViewRepeaters.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewRepeaters.CurrentCellChanged += new System.EventHandler(this.dataGridViewRepeaters_CurrentCellChanged);
            this.dataGridViewRepeaters.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewRepeaters_CellFormatting);
            // 
            // ColumnField
            // 
            this.ColumnField.HeaderText = "Field";
            this.ColumnField.Name = "ColumnField";
            this.ColumnField.Visible = false;
            // 
            // ColumnItem
            // 
            this.ColumnItem.HeaderText = "Repeater";
            this.ColumnItem.Name = "ColumnItem";
            // 
            // ColumnBasicData
            // 
            this.ColumnBasicData.FillWeight = 40F;
            this.ColumnBasicData.HeaderText = "Basic Data";
            this.ColumnBasicData.Name = "ColumnBasicData";
            // 
            // ColumnSortOrder
            // 
            this.ColumnSortOrder.FillWeight = 40F;
            this.ColumnSortOrder.HeaderText = "Sort Order";
            this.ColumnSortOrder.Name = "ColumnSortOrder";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonUp);
            this.panelButtons.Controls.Add(this.buttonDown);
            this.panelButtons.Controls.Add(this.buttonOk);
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Height = 36;
            this.panelButtons.Name = "panelButtons";
            // 
            // buttonUp
            // 
            this.buttonUp.Location = new System.Drawing.Point(6, 6);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(60, 23);
            this.buttonUp.Text = "Up";
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // buttonDown
            // 
            this.buttonDown.Location = new System.Drawing.Point(72, 6);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(60, 23);
            this.buttonDown.Text = "Down";
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(216, 6);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(297, 6);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ChangeRepeaterOrder
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(380, 260);
            this.Controls.Add(this.dataGridViewRepeaters);
            this.Controls.Add(this.panelButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeRepeaterOrder";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRepeaters)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
