namespace Weltador.Application.ExcelReporter.Writeback
{
    partial class WriteBackSetup
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.CheckBox checkBoxWriteBack;
        private System.Windows.Forms.Label labelFact;
        private System.Windows.Forms.DataGridView dataGridViewFields;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnField;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnValue;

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
            this.panelTop = new System.Windows.Forms.Panel();
            this.checkBoxWriteBack = new System.Windows.Forms.CheckBox();
            this.labelFact = new System.Windows.Forms.Label();
            this.dataGridViewFields = new System.Windows.Forms.DataGridView();
            this.ColumnField = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSource = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFields)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.labelFact);
            this.panelTop.Controls.Add(this.checkBoxWriteBack);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Height = 48;
            this.panelTop.Name = "panelTop";
            // 
            // checkBoxWriteBack
            // 
            this.checkBoxWriteBack.AutoSize = true;
            this.checkBoxWriteBack.Location = new System.Drawing.Point(6, 6);
            this.checkBoxWriteBack.Name = "checkBoxWriteBack";
            this.checkBoxWriteBack.Text = "Write back";
            this.checkBoxWriteBack.UseVisualStyleBackColor = true;
            // 
            // labelFact
            // 
            this.labelFact.AutoSize = true;
            this.labelFact.Location = new System.Drawing.Point(6, 28);
            this.labelFact.Name = "labelFact";
            // 
            // dataGridViewFields
            // 
            this.dataGridViewFields.AllowUserToAddRows = false;
            this.dataGridViewFields.AllowUserToDeleteRows = false;
            this.dataGridViewFields.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewFields.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnField,
            this.ColumnSource,
            this.ColumnValue});
            this.dataGridViewFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewFields.Name = "dataGridViewFields";
            this.dataGridViewFields.RowHeadersVisible = false;
            this.dataGridViewFields.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewFields_CellValueChanged);
            // 
            // ColumnField
            // 
            this.ColumnField.HeaderText = "Field";
            this.ColumnField.Name = "ColumnField";
            this.ColumnField.ReadOnly = true;
            // 
            // ColumnSource
            // 
            this.ColumnSource.FillWeight = 60F;
            this.ColumnSource.HeaderText = "Source";
            this.ColumnSource.Name = "ColumnSource";
            this.ColumnSource.ReadOnly = true;
            // 
            // ColumnValue
            // 
            this.ColumnValue.HeaderText = "Value";
            this.ColumnValue.Name = "ColumnValue";
            // 
            // WriteBackSetup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridViewFields);
            this.Controls.Add(this.panelTop);
            this.Name = "WriteBackSetup";
            this.Size = new System.Drawing.Size(300, 240);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFields)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
