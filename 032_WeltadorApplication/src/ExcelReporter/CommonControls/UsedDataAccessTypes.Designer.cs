namespace Weltador.Application.ExcelReporter.CommonControls
{
    partial class UsedDataAccessTypes
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dataGridViewFactMaps;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFactMap;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAccessType;
        private System.Windows.Forms.Button buttonClose;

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
            this.dataGridViewFactMaps = new System.Windows.Forms.DataGridView();
            this.ColumnFactMap = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAccessType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFactMaps)).BeginInit();
            this.SuspendLayout();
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
            this.dataGridViewFactMaps.Location = new System.Drawing.Point(12, 12);
            this.dataGridViewFactMaps.Name = "dataGridViewFactMaps";
            this.dataGridViewFactMaps.ReadOnly = true;
            this.dataGridViewFactMaps.RowHeadersVisible = false;
            this.dataGridViewFactMaps.Size = new System.Drawing.Size(400, 250);
            this.dataGridViewFactMaps.TabIndex = 0;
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
            this.ColumnAccessType.ReadOnly = true;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Location = new System.Drawing.Point(337, 270);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // UsedDataAccessTypes
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(424, 305);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.dataGridViewFactMaps);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UsedDataAccessTypes";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Access Type";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFactMaps)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
