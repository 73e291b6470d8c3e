namespace Weltador.Application.ExcelReporter.CommonControls
{
    partial class DataAccessTypeSelector
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelAll;
        private System.Windows.Forms.ComboBox comboBoxAll;
        private System.Windows.Forms.DataGridView dataGridViewFactMaps;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFactMap;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnAccessType;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;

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
            this.labelAll = new System.Windows.Forms.Label();
            this.comboBoxAll = new System.Windows.Forms.ComboBox();
            this.dataGridViewFactMaps = new System.Windows.Forms.DataGridView();
            this.ColumnFactMap = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAccessType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFactMaps)).BeginInit();
            this.SuspendLayout();
            // 
            // labelAll
            // 
            this.labelAll.AutoSize = true;
            this.labelAll.Location = new System.Drawing.Point(12, 15);
            this.labelAll.Name = "labelAll";
            this.labelAll.Size = new System.Drawing.Size(140, 13);
            this.labelAll.TabIndex = 0;
            this.labelAll.Text = "Access type for all sources:";
            // 
            // comboBoxAll
            // 
            this.comboBoxAll.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAll.FormattingEnabled = true;
            this.comboBoxAll.Location = new System.Drawing.Point(170, 12);
            this.comboBoxAll.Name = "comboBoxAll";
            this.comboBoxAll.Size = new System.Drawing.Size(150, 21);
            this.comboBoxAll.TabIndex = 1;
            this.comboBoxAll.SelectedIndexChanged += new System.EventHandler(this.comboBoxAll_SelectedIndexChanged);
            // 
            // dataGridViewFactMaps
            // 
            this.dataGridViewFactMaps.AllowUserToAddRows = false;
            this.dataGridViewFactMaps.AllowUserToDeleteRows = false;
            this.dataGridViewFactMaps.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewFactMaps.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewFactMaps.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewFactMaps.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnFactMap,
            this.ColumnAccessType});
            this.dataGridViewFactMaps.Location = new System.Drawing.Point(12, 42);
            this.dataGridViewFactMaps.Name = "dataGridViewFactMaps";
            this.dataGridViewFactMaps.RowHeadersVisible = false;
            this.dataGridViewFactMaps.Size = new System.Drawing.Size(400, 220);
            this.dataGridViewFactMaps.TabIndex = 2;
            // 
            // ColumnFactMap
            // 
            this.ColumnFactMap.HeaderText = "Information Source";
            this.ColumnFactMap.Name = "ColumnFactMap";
            this.ColumnFactMap.ReadOnly = true;
            // 
            // ColumnAccessType
            // 
            this.ColumnAccessType.HeaderText = "Access Type";
            this.ColumnAccessType.Name = "ColumnAccessType";
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(256, 270);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 3;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(337, 270);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // DataAccessTypeSelector
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(424, 305);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.dataGridViewFactMaps);
            this.Controls.Add(this.comboBoxAll);
            this.Controls.Add(this.labelAll);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataAccessTypeSelector";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Access Type";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFactMaps)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
