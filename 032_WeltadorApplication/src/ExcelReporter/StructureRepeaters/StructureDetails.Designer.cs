namespace Weltador.Application.ExcelReporter.StructureRepeaters
{
    partial class StructureDetails
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dataGridViewStructures;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnRepeater;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStructure;
        private System.Windows.Forms.DataGridViewButtonColumn ColumnStructureLov;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNodeLevel;
        private System.Windows.Forms.DataGridViewButtonColumn ColumnNodeLevelSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDefault;
        private System.Windows.Forms.Panel panelButtons;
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
            this.dataGridViewStructures = new System.Windows.Forms.DataGridView();
            this.ColumnRepeater = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStructure = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStructureLov = new System.Windows.Forms.DataGridViewButtonColumn();
            this.ColumnNodeLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNodeLevelSelect = new System.Windows.Forms.DataGridViewButtonColumn();
            this.ColumnDefault = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStructures)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewStructures
            // 
            this.dataGridViewStructures.AllowUserToAddRows = false;
            this.dataGridViewStructures.AllowUserToDeleteRows = false;
            this.dataGridViewStructures.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewStructures.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnRepeater,
            this.ColumnStructure,
            this.ColumnStructureLov,
            this.ColumnNodeLevel,
            this.ColumnNodeLevelSelect,
            this.ColumnDefault});
            this.dataGridViewStructures.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewStructures.Name = "dataGridViewStructures";
            this.dataGridViewStructures.RowHeadersVisible = false;
            this.dataGridViewStructures.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewStructures_CellContentClick);
            // 
            // ColumnRepeater
            // 
            this.ColumnRepeater.HeaderText = "Repeater";
            this.ColumnRepeater.Name = "ColumnRepeater";
            this.ColumnRepeater.ReadOnly = true;
            // 
            // ColumnStructure
            // 
            this.ColumnStructure.HeaderText = "Structure";
            this.ColumnStructure.Name = "ColumnStructure";
            this.ColumnStructure.ReadOnly = true;
            // 
            // ColumnStructureLov
            // 
            this.ColumnStructureLov.FillWeight = 15F;
            this.ColumnStructureLov.HeaderText = "";
            this.ColumnStructureLov.Name = "ColumnStructureLov";
            this.ColumnStructureLov.Text = "...";
            this.ColumnStructureLov.UseColumnTextForButtonValue = true;
            // 
            // ColumnNodeLevel
            // 
            this.ColumnNodeLevel.HeaderText = "Node / Level";
            this.ColumnNodeLevel.Name = "ColumnNodeLevel";
            this.ColumnNodeLevel.ReadOnly = true;
            // 
            // ColumnNodeLevelSelect
            // 
            this.ColumnNodeLevelSelect.FillWeight = 15F;
            this.ColumnNodeLevelSelect.HeaderText = "";
            this.ColumnNodeLevelSelect.Name = "ColumnNodeLevelSelect";
            this.ColumnNodeLevelSelect.Text = "...";
            this.ColumnNodeLevelSelect.UseColumnTextForButtonValue = true;
            // 
            // ColumnDefault
            // 
            this.ColumnDefault.HeaderText = "Default Value";
            this.ColumnDefault.Name = "ColumnDefault";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonOk);
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Height = 36;
            this.panelButtons.Name = "panelButtons";
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(396, 6);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(477, 6);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // StructureDetails
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(560, 240);
            this.Controls.Add(this.dataGridViewStructures);
            this.Controls.Add(this.panelButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "StructureDetails";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStructures)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
